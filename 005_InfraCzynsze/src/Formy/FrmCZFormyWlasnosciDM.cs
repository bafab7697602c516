/*
 * Edits one ownership form in a modal dialog. Dodaj starts from an empty entity and Modyfikuj from
 * an existing one, and both go through Pokaz, which builds the fields and returns the same entity
 * after OK or null after cancel. Zapisz is the check-and-save step: it trims the input, refuses an
 * empty code and, only when adding, a code that already exists, then writes the entity to the
 * database.
 */
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Dopisanie lub zmiana formy własności: kod (wymagany, przy dopisaniu nowy) i nazwa; OK zapisuje w bazie
    /// </summary>
    public class FrmCZFormyWlasnosciDM : FrmCZEdycja
    {
        private CZFormyWlasnosci ent;
        private TextBox txtKodFormy, txtNazwaFormy;

        public FrmCZFormyWlasnosciDM(Uprawnienia upr, CntrlCZFormyWlasnosci cntrl, XOkresy okres) { }

        public CZFormyWlasnosci Dodaj(IWin32Window oknoRodzica)
        {
            return Pokaz(new CZFormyWlasnosci(), true, oknoRodzica);
        }

        public CZFormyWlasnosci Modyfikuj(CZFormyWlasnosci ent, IWin32Window oknoRodzica)
        {
            return Pokaz(ent, false, oknoRodzica);
        }

        CZFormyWlasnosci Pokaz(CZFormyWlasnosci ent, bool nowy, IWin32Window oknoRodzica)
        {
            this.ent = ent;
            this.nowy = nowy;
            Text = nowy ? "Forma własności - dopisywanie" : "Forma własności - zmiana";
            txtKodFormy = Tekst("txtKodFormy", "Kod formy", ent.kodFormy, 5);
            // The code identifies the form, so it can be typed only when adding.
            txtKodFormy.ReadOnly = !nowy;
            txtNazwaFormy = Tekst("txtNazwaFormy", "Nazwa", ent.nazwaFormy, 60);
            return ShowDialog(oknoRodzica) == DialogResult.OK ? ent : null;
        }

        protected override bool Zapisz()
        {
            string kod = txtKodFormy.Text.Trim();
            if (kod.Length == 0)
                return Blad("Podaj kod formy własności", txtKodFormy);
            // The duplicate check runs only on add, because the code field is read-only when
            // changing.
            if (nowy && CZFormyWlasnosci.DajObiekt(kod) != null)
                return Blad("Forma własności o kodzie " + kod + " już istnieje", txtKodFormy);
            ent.kodFormy = kod;
            ent.nazwaFormy = txtNazwaFormy.Text.Trim();
            if (nowy) ent.Dopisz();
            else ent.Modyfikuj();
            return true;
        }
    }
}
