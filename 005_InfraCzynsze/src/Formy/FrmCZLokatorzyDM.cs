/*
 * Edits one tenant of a premises in a modal dialog. Dodaj starts a new tenant in the controller's
 * building and house, dated today; Modyfikuj works on an existing tenant; both go through Pokaz.
 * Pokaz loads premises, contractor dictionaries and ownership forms through the controller and
 * builds the fields. The contractor combo depends on the chosen dictionary and is reloaded
 * whenever that changes. Zapisz checks the input, assigns the premises and next sequence number
 * only when adding, then writes the entity.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Dopisanie lub zmiana lokatora lokalu budynku i domu kontrolera: lokal (przy dopisaniu), najemca (słownik
    /// kontrahentów i kontrahent, wymagany), umowa, forma własności, okres zajmowania (koniec nie przed początkiem)
    /// </summary>
    public class FrmCZLokatorzyDM : FrmCZEdycja
    {
        private CntrlCZLokatorzy cntrl;
        private CZLokatorzy ent;
        private DSLokatorzy dsKth = new DSLokatorzy();
        private ComboBox cmbLokal, cmbSlownik, cmbKontrahent, cmbForma;
        private TextBox txtNrUmowy;
        private DateTimePicker dtpDataOd, dtpDataDo;

        public FrmCZLokatorzyDM(Uprawnienia upr, CntrlCZLokatorzy cntrl, XOkresy okres)
        {
            this.cntrl = cntrl;
            Size = new System.Drawing.Size(480, 380);
        }

        public CZLokatorzy Dodaj(IWin32Window oknoRodzica)
        {
            return Pokaz(new CZLokatorzy { kodBudynku = cntrl.kodBudynku, nrDomu = cntrl.nrDomu, dataOd = DateTime.Today }, true, oknoRodzica);
        }

        public CZLokatorzy Modyfikuj(CZLokatorzy ent, IWin32Window oknoRodzica)
        {
            return Pokaz(ent, false, oknoRodzica);
        }

        CZLokatorzy Pokaz(CZLokatorzy ent, bool nowy, IWin32Window oknoRodzica)
        {
            this.ent = ent;
            this.nowy = nowy;
            Text = "Lokator - budynek " + ent.kodBudynku + ", dom " + ent.nrDomu + (nowy ? " - dopisywanie" : " - zmiana");
            DSCZLokale dsLok = cntrl.DajLokale(new DSCZLokale());
            // The premises is fixed once a tenant exists; a new tenant starts with no premises
            // chosen.
            cmbLokal = Lista("cmbLokal", "Lokal", dsLok.CZLokale, "NrLokalu", "NrLokalu", nowy ? null : ent.nrLokalu);
            cmbLokal.Enabled = nowy;
            cntrl.DajKontrahentow(dsKth);
            cmbSlownik = Lista("cmbSlownik", "Słownik kontrahentów", dsKth.XNagObEw, "SySlow", "NzSlow", ent.najemcaSySlow);
            cmbKontrahent = Lista("cmbKontrahent", "Najemca", dsKth.XSlKth, "SyKth", "NaSkrKth", null);
            UstawKontrahentow();
            // The value is set after UstawKontrahentow has loaded the dictionary's contractors,
            // because before that the combo has no rows to match. A missing contractor becomes an
            // empty string.
            cmbKontrahent.SelectedValue = ent.najemcaSyKth ?? "";
            cmbSlownik.SelectedIndexChanged += (s, e) => UstawKontrahentow();
            txtNrUmowy = Tekst("txtNrUmowy", "Nr umowy", ent.nrUmowy, 20);
            cmbForma = Lista("cmbForma", "Forma własności", cntrl.DajFormyWlasnosci(new DSCZFormyWlasnosci()).CZFormyWlasnosci, "KodFormy", "NazwaFormy", ent.kodFormy);
            dtpDataOd = Data("dtpDataOd", "Zajmuje lokal od", ent.dataOd, false);
            dtpDataDo = Data("dtpDataDo", "Zajmuje lokal do", ent.dataDo, true);
            return ShowDialog(oknoRodzica) == DialogResult.OK ? ent : null;
        }

        /// <summary>Kontrahenci wybranego słownika</summary>
        void UstawKontrahentow()
        {
            // The table is cleared first so that contractors of a previously chosen dictionary do
            // not stay in the combo. With no dictionary chosen, it stays empty.
            dsKth.XSlKth.Clear();
            if (cmbSlownik.SelectedValue != null && cmbSlownik.SelectedValue.ToString() != "")
                XSlKth.DajWszystkoDlaSlownika(dsKth, cmbSlownik.SelectedValue.ToString());
        }

        protected override bool Zapisz()
        {
            if (cmbLokal.SelectedValue == null)
                return Blad("Wybierz lokal", cmbLokal);
            if (cmbKontrahent.SelectedValue == null)
                return Blad("Wybierz najemcę", cmbKontrahent);
            // An unset end date gives null and skips the order check. For example, an occupation
            // from 1 March to 28 February is refused, while the same day for both dates passes.
            DateTime? dataDo = Data(dtpDataDo);
            if (dataDo != null && dataDo < dtpDataOd.Value.Date)
                return Blad("Koniec zajmowania lokalu przed jego początkiem", dtpDataDo);
            if (nowy)
            {
                ent.nrLokalu = cmbLokal.SelectedValue.ToString();
                // The sequence number depends on the chosen premises, so it is fetched only after
                // nrLokalu is set.
                ent.lpLokatora = CZLokatorzy.DajNastLp(ent.kodBudynku, ent.nrDomu, ent.nrLokalu);
            }
            ent.najemcaSySlow = cmbSlownik.SelectedValue.ToString();
            ent.najemcaSyKth = cmbKontrahent.SelectedValue.ToString();
            ent.nrUmowy = txtNrUmowy.Text.Trim();
            // The form is optional; when none is chosen, an empty code is stored.
            ent.kodFormy = cmbForma.SelectedValue == null ? "" : cmbForma.SelectedValue.ToString();
            ent.dataOd = dtpDataOd.Value.Date;
            // A null end date is stored as null, so the occupation is saved without an end.
            ent.dataDo = dataDo;
            if (nowy) ent.Dopisz();
            else ent.Modyfikuj();
            return true;
        }
    }
}
