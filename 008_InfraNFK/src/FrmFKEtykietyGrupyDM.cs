/*
 * Edits one label group's code, type, name and description and returns them through Dane. The type
 * list comes from the controller. The starting type is the edited group's own type or, for a new
 * group, the list's filter, and the type is locked whenever a filter is set. For a change the code
 * is read-only.
 */
using System.Windows.Forms;
using Infra.Typy;

namespace Infra.NFK
{
    /// <summary>Dane grupy etykiet: kod (przy zmianie stały), typ, nazwa i opis</summary>
    public class FrmFKEtykietyGrupyDM : FrmDaneNFK
    {
        internal readonly TextBox txtGrupa = new TextBox { Name = "txtGrupa", MaxLength = 20, CharacterCasing = CharacterCasing.Upper };
        internal readonly ComboBox cmbTyp = new ComboBox { Name = "cmbTyp", DropDownStyle = ComboBoxStyle.DropDownList };
        internal readonly TextBox txtNazwa = new TextBox { Name = "txtNazwa", MaxLength = 150 };
        internal readonly TextBox txtOpis = new TextBox { Name = "txtOpis" };

        public FrmFKEtykietyGrupyDM(CntrlFKEtykietyGrupy cntrl, FKEtykietyGrupy grupa, char? filtrTypGrupy)
        {
            Text = "Grupa etykiet - " + (grupa == null ? "dopisywanie" : "modyfikacja");
            Pole("Grupa:", txtGrupa);
            Pole("Typ grupy:", cmbTyp);
            Pole("Nazwa:", txtNazwa);
            Pole("Opis:", txtOpis, false);
            cmbTyp.DataSource = cntrl.DajWszystkieTypyGrupy();
            cmbTyp.DisplayMember = "Opis";
            cmbTyp.ValueMember = "Kod";
            char? typ = grupa != null ? grupa.typGrEtykiet : filtrTypGrupy;
            Load += (s, e) =>
            {
                // SelectedValue is set as a string because the list's Kod values are strings, as
                // the cast in Dane also shows.
                if (typ != null) cmbTyp.SelectedValue = typ.Value.ToString();
                // typ słownika otwartego dla jednego typu grup jest stały
                cmbTyp.Enabled = filtrTypGrupy == null;
                if (grupa == null) return;
                txtGrupa.Text = grupa.grupaEtykiet;
                txtGrupa.ReadOnly = true;
                txtNazwa.Text = grupa.nzGrupy;
                txtOpis.Text = grupa.opisGrupy;
            };
        }

        /// <summary>Grupa z danymi okna (przy zmianie: zmieniona grupa)</summary>
        internal FKEtykietyGrupy Dane(FKEtykietyGrupy grupa)
        {
            FKEtykietyGrupy g = grupa ?? new FKEtykietyGrupy();
            g.grupaEtykiet = txtGrupa.Text.Trim();
            // Only the first character of the selected code is kept, since the group type is
            // stored as a single char.
            g.typGrEtykiet = ((string)cmbTyp.SelectedValue)[0];
            g.nzGrupy = txtNazwa.Text.Trim();
            g.opisGrupy = txtOpis.Text.Trim();
            return g;
        }
    }
}
