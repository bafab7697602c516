/*
 * Dialog that adds or changes one subsidy. Pokaz builds the fields from the entity; the contractor
 * list is refilled whenever a different dictionary is chosen. Zapisz requires the chosen
 * contractor to occupy a premises and copies the premises and the tenant's lp from that tenant's
 * record. It checks the period and the amount, writes the entity, and leaves it in the
 * controller's czDoplaty.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy.KatalogKth;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Dopisanie lub zmiana dopłaty: najemca (słownik kontrahentów i kontrahent; musi zajmować lokal - z niego lokal i lp
    /// lokatora), okres dopłaty (koniec nie przed początkiem), miesięczna kwota (większa od zera), numer decyzji, uwagi
    /// </summary>
    public class FrmCZDoplatyDM : FrmCZEdycja
    {
        private CtrlCZDoplaty cntrl;
        private CZDoplaty ent;
        /// <summary>
        /// Holds both the dictionaries (XNagObEw) and the contractors of the chosen one (XSlKth);
        /// only XSlKth is refilled.
        /// </summary>
        private DSLokatorzy dsKth = new DSLokatorzy();
        private ComboBox cmbSlownik, cmbKontrahent;
        private TextBox txtKwota, txtNrDecyzji, txtUwagi;
        private DateTimePicker dtpDataOd, dtpDataDo;

        internal FrmCZDoplatyDM(Uprawnienia upr, CtrlCZDoplaty cntrl, XOkresy okres)
        {
            this.cntrl = cntrl;
            Size = new System.Drawing.Size(480, 340);
        }

        public CZDoplaty Dodaj(IWin32Window oknoRodzica)
        {
            CZLokatorzy l = cntrl.czLokator;
            // Without a controller tenant the contractor codes start empty; the start date is
            // today and a null dataDo means no end.
            return Pokaz(new CZDoplaty { najemcaSySlow = l?.najemcaSySlow ?? "", najemcaSyKth = l?.najemcaSyKth ?? "", dataOd = DateTime.Today }, true, oknoRodzica);
        }

        public CZDoplaty Modyfikuj(CZDoplaty ent, IWin32Window oknoRodzica)
        {
            return Pokaz(ent, false, oknoRodzica);
        }

        CZDoplaty Pokaz(CZDoplaty ent, bool nowy, IWin32Window oknoRodzica)
        {
            this.ent = ent;
            this.nowy = nowy;
            Text = "Dopłata" + (nowy ? " - dopisywanie" : " - zmiana");
            cntrl.DajKontrahentow(dsKth);
            cmbSlownik = Lista("cmbSlownik", "Słownik kontrahentów", dsKth.XNagObEw, "SySlow", "NzSlow", ent.najemcaSySlow);
            cmbKontrahent = Lista("cmbKontrahent", "Najemca", dsKth.XSlKth, "SyKth", "NaSkrKth", null);
            // The contractors are loaded before the stored najemcaSyKth is selected, so it can be
            // found; the handler is attached afterwards, so this first fill runs only once.
            UstawKontrahentow();
            cmbKontrahent.SelectedValue = ent.najemcaSyKth ?? "";
            cmbSlownik.SelectedIndexChanged += (s, e) => UstawKontrahentow();
            dtpDataOd = Data("dtpDataOd", "Dopłata od", ent.dataOd, false);
            // The picker with a checkbox allows an empty end date, read back through
            // Data(dtpDataDo).
            dtpDataDo = Data("dtpDataDo", "Dopłata do", ent.dataDo, true);
            // A new subsidy starts with an empty amount; an existing one shows two decimals.
            txtKwota = Tekst("txtKwota", "Kwota miesięczna", nowy ? "" : ent.kwotaDoplaty.Value.ToString("0.00"), 15);
            txtNrDecyzji = Tekst("txtNrDecyzji", "Nr decyzji", ent.nrDecyzji, 40);
            txtUwagi = Tekst("txtUwagi", "Uwagi", ent.uwagi, 255);
            return ShowDialog(oknoRodzica) == DialogResult.OK ? ent : null;
        }

        /// <summary>Kontrahenci wybranego słownika</summary>
        void UstawKontrahentow()
        {
            dsKth.XSlKth.Clear();
            // A missing or empty dictionary leaves the contractor list empty.
            if (cmbSlownik.SelectedValue != null && cmbSlownik.SelectedValue.ToString() != "")
                XSlKth.DajWszystkoDlaSlownika(dsKth, cmbSlownik.SelectedValue.ToString());
        }

        protected override bool Zapisz()
        {
            if (cmbKontrahent.SelectedValue == null)
                return Blad("Wybierz najemcę", cmbKontrahent);
            // The tenant lookup supplies the building, house, premises and tenant lp stored below.
            CZLokatorzy lokator = cntrl.CzyLokatorMaLokal(new Kontrahent { SySlow = cmbSlownik.SelectedValue.ToString(), SyKth = cmbKontrahent.SelectedValue.ToString() });
            if (lokator == null)
                return Blad("Kontrahent nie zajmuje lokalu - dopłata przysługuje tylko lokatorowi", cmbKontrahent);
            DateTime? dataDo = Data(dtpDataDo);
            // A subsidy that starts and ends on the same day is allowed.
            if (dataDo != null && dataDo < dtpDataOd.Value.Date)
                return Blad("Koniec dopłaty przed jej początkiem", dtpDataDo);
            decimal kwota;
            if (!Liczba(txtKwota, out kwota) || kwota <= 0)
                return Blad("Podaj kwotę dopłaty większą od zera", txtKwota);
            ent.kodBudynku = lokator.kodBudynku;
            ent.nrDomu = lokator.nrDomu;
            ent.nrLokalu = lokator.nrLokalu;
            ent.lpLokatora = lokator.lpLokatora;
            // The tenant codes are taken from the lokator record returned by the lookup.
            ent.najemcaSySlow = lokator.najemcaSySlow;
            ent.najemcaSyKth = lokator.najemcaSyKth;
            ent.dataOd = dtpDataOd.Value.Date;
            ent.dataDo = dataDo;
            // decimal Math.Round rounds half to even: 150.456 gives 150.46 and 150.125 gives
            // 150.12.
            ent.kwotaDoplaty = Math.Round(kwota, 2);
            ent.nrDecyzji = txtNrDecyzji.Text.Trim();
            ent.uwagi = txtUwagi.Text.Trim();
            if (nowy) ent.Dopisz();
            else ent.Modyfikuj();
            // The saved subsidy stays in the controller for its caller.
            cntrl.czDoplaty = ent;
            return true;
        }
    }
}
