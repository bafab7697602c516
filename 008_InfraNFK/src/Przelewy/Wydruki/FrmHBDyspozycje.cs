/*
 * Prints reports through FrmWydruk. DrukujZPodgladem binds the detail report to one binding source
 * and its sums subreport to a second, then passes the four designer reports to a FrmWydruk that is
 * disposed when the method returns. Report events copy the period text into the selection report
 * and, when the detail footer starts, hide the header report's header section and clear
 * FrmWydruk's ParamDrukNumeryKolumnStrN flag. Both event handlers use fields that DrukujZPodgladem
 * sets, so it must run first.
 */
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1Report;
using System.Data.OleDb;
using System.Xml.XPath;
using Wydruki.Prezentacja;

namespace Infra.NFK.Przelewy.Wydruki
{
    /// <summary>
    /// Formularz HB Dyspozycje;
    /// </summary>
    public partial class FrmHBDyspozycje : Form
    {
        Infra.Bezpieczenstwo.Uprawnienia upr;
        string zaklad; // zakład, dla którego ma być drukowany dokument
        private string txtOkresOdDO;
        MenedzerKolumnRaportu menDetale;
        C1Report rptDetale;
        C1Report rptNaglowek;
        C1Report rptTabelaNumerow;
        /// <summary>
        /// Kept in a field so repDetale_StartSection can reach the open print window; the using
        /// block in DrukujZPodgladem disposes it.
        /// </summary>
        FrmWydruk frmWydruk;
        XOkresy okres;

        #region Konstruktory

        /// <summary>
        /// Konstruktor
        /// </summary>

        public FrmHBDyspozycje(
            Infra.Bezpieczenstwo.Uprawnienia upr,
            XOkresy okres)
        {
            InitializeComponent();

            // dodatkowe opcje
            this.upr = upr;
            this.okres = okres;
        }
        #endregion Konstruktory


        #region Publiczne

        public void DrukujZPodgladem(BindingSource bds, BindingSource bdsSumy, string zaklad, string txtOkres,
            IWin32Window oknoRodzica)
        {
            this.zaklad = zaklad;

            menDetale = new Formy.MenedzerKolumnRaportu(repDetale, SectionTypeEnum.Detail);

            txtOkresOdDO = txtOkres;

            rptNaglowek = repNagl;
            rptTabelaNumerow = repNumery;
            rptDetale = repDetale;

            var rptRaportWyboru = repRaportWyboru;

            // źródło danych
            rptNaglowek.DataSource.RecordSource = null;
            // RecordSource is cleared on every report so the detail data comes only from the
            // Recordset assigned below.
            rptTabelaNumerow.DataSource.RecordSource = null;
            rptDetale.DataSource.RecordSource = null;
            rptDetale.DataSource.Recordset = bds;
            // The sums subreport sits in the detail report's SumySkl field and gets its own
            // binding source.
            PolePodraportSumy.Subreport.DataSource.Recordset = bdsSumy;

            // wyświetl
            using (var frm = frmWydruk = new FrmWydruk(oknoRodzica, upr,
                "NKP", "KP-ZUS-DRA-02",
                rptRaportWyboru,
                null, rptNaglowek, rptTabelaNumerow, rptDetale, null,
                bds, new Dictionary<string, string>(), okres))
            {
                // jeśli anulowano...
                if (frmWydruk.Anuluj)
                    return;  // przerwij drukowanie

                // pokaż jeszcze słownik
                frmWydruk.PokazSlownik();
            }
        }
        #endregion Publiczne


        private Field PolePodraportSumy
        {
            get { return rptDetale.Fields["SumySkl"]; }
        }

        private Field PoleRaportWyboru
        {
            get { return repRaportWyboru.Fields["txtRaportWyboru"]; }
        }

        private void repRaportWyboru_StartReport(object sender, EventArgs e)
        {
            // txtOkresOdDO is null until DrukujZPodgladem has set it.
            PoleRaportWyboru.Text = txtOkresOdDO;

        }

        private void repDetale_StartSection(object sender, ReportEventArgs e)
        {
            // Only the detail footer triggers this; other sections leave the header and the flag
            // unchanged.
            if (e.Section == SectionTypeEnum.Footer)
            {
                rptNaglowek.Sections[SectionTypeEnum.Header].Visible=false;
                frmWydruk.ParamDrukNumeryKolumnStrN = false;

            }
        }

    }
}
