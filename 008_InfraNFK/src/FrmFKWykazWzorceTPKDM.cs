/*
 * Collects the name and description of a TPK template. Edytuj reads the two text boxes directly
 * after OK, and the template number is assigned by the dictionary, not here.
 */
using System.Windows.Forms;

namespace Infra.NFK
{
    /// <summary>Dane wzorca TPK: nazwa i opis (numer wzorca nadaje słownik)</summary>
    public class FrmFKWykazWzorceTPKDM : FrmDaneNFK
    {
        internal readonly TextBox txtNazwa = new TextBox { Name = "txtNazwa", MaxLength = 100 };
        internal readonly TextBox txtOpis = new TextBox { Name = "txtOpis", MaxLength = 512 };

        public FrmFKWykazWzorceTPKDM(FKWykazWzorceTPK ent)
        {
            Text = "Wzorzec TPK - " + (ent == null ? "dopisywanie" : "modyfikacja");
            Pole("Nazwa wzorca:", txtNazwa);
            Pole("Opis:", txtOpis, false);
            // Only when modifying are the current values copied into the fields. A new template
            // starts with empty fields.
            if (ent != null)
            {
                txtNazwa.Text = ent.nzWzorca;
                txtOpis.Text = ent.opis512;
            }
        }
    }
}
