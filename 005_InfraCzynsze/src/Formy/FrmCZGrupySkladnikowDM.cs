/*
 * Edits one component group in a modal dialog. Dodaj and Modyfikuj both go through Pokaz, which
 * builds the fields from the entity and returns it after OK or null after cancel. The type combo
 * is fed from a small in-memory table of the three types. Type and symbol together identify a
 * group, so both are locked when changing. Zapisz checks the input, fills the entity and writes
 * it.
 */
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Dopisanie lub zmiana grupy składników: typ (F, K, Z) i symbol (wymagane, przy dopisaniu nowe), nazwa
    /// </summary>
    public class FrmCZGrupySkladnikowDM : FrmCZEdycja
    {
        private CZGrupySkladnikow ent;
        private ComboBox cmbTypGrupy;
        private TextBox txtGrupaSkladnikow, txtNzGrupy;

        public FrmCZGrupySkladnikowDM(Uprawnienia upr, CntrlCZGrupySkladnikow cntrl, XOkresy okres) { }

        public CZGrupySkladnikow Dodaj(IWin32Window oknoRodzica)
        {
            // A new group starts as type K, so the combo opens on that entry.
            return Pokaz(new CZGrupySkladnikow { typGrupy = 'K' }, true, oknoRodzica);
        }

        public CZGrupySkladnikow Modyfikuj(CZGrupySkladnikow ent, IWin32Window oknoRodzica)
        {
            return Pokaz(ent, false, oknoRodzica);
        }

        CZGrupySkladnikow Pokaz(CZGrupySkladnikow ent, bool nowy, IWin32Window oknoRodzica)
        {
            this.ent = ent;
            this.nowy = nowy;
            Text = nowy ? "Grupa składników - dopisywanie" : "Grupa składników - zmiana";
            // The table exists only to feed the combo: Typ is the stored value and Opis is the
            // shown text.
            DataTable typy = new DataTable();
            typy.Columns.Add("Typ");
            typy.Columns.Add("Opis");
            typy.Rows.Add("F", "F - do faktur");
            typy.Rows.Add("K", "K - do kosztów");
            typy.Rows.Add("Z", "Z - do zawiadomień");
            cmbTypGrupy = Lista("cmbTypGrupy", "Typ grupy", typy, "Typ", "Opis", ent.typGrupy.ToString());
            cmbTypGrupy.Enabled = nowy;
            txtGrupaSkladnikow = Tekst("txtGrupaSkladnikow", "Grupa", ent.grupaSkladnikow, 5);
            txtGrupaSkladnikow.ReadOnly = !nowy;
            txtNzGrupy = Tekst("txtNzGrupy", "Nazwa", ent.nzGrupy, 60);
            return ShowDialog(oknoRodzica) == DialogResult.OK ? ent : null;
        }

        protected override bool Zapisz()
        {
            string grupa = txtGrupaSkladnikow.Text.Trim();
            // The combo's value is the one-letter Typ column, so its first character is the type;
            // when "F - do faktur" is shown, the value is "F".
            char typ = cmbTypGrupy.SelectedValue.ToString()[0];
            if (grupa.Length == 0)
                return Blad("Podaj symbol grupy", txtGrupaSkladnikow);
            // Uniqueness is checked on the pair, so a symbol such as A may exist once for each
            // type.
            if (nowy && CZGrupySkladnikow.DajObiekt(typ, grupa) != null)
                return Blad("Grupa " + grupa + " tego typu już istnieje", txtGrupaSkladnikow);
            ent.typGrupy = typ;
            ent.grupaSkladnikow = grupa;
            ent.nzGrupy = txtNzGrupy.Text.Trim();
            if (nowy) ent.Dopisz();
            else ent.Modyfikuj();
            return true;
        }
    }
}
