/*
 * A dialog that hosts UcWyborDokumentow with OK and Anuluj buttons, which close it with the
 * matching DialogResult. The constructor only stores the rows and the currency. The Load handler
 * hands them, with SortString, to the control. The flag properties pass straight through to the
 * control, and some of them are read only while the grid is filled. So the caller sets them and
 * SortString after construction and before showing the form, then reads DaneWprowadzone once the
 * form returns OK.
 */
using System;
using System.Windows.Forms;

using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.WprowadzanieDokumentow.WyborDokumentow
{
    /// <summary>Okno wyboru rozrachunków do rozliczenia (UcWyborDokumentow); DaneWprowadzone po zatwierdzeniu</summary>
    public partial class FrmWyborDokumentow : Form
    {
        readonly Uprawnienia upr;
        readonly XOkresy okres;
        readonly DSWyborDokumentowRD.FKRDekretyDataTable dane;
        readonly string syWaluty;

        public FrmWyborDokumentow(Uprawnienia upr, DSWyborDokumentowRD.FKRDekretyDataTable dane, string syWaluty, XOkresy okres)
        {
            this.upr = upr;
            this.dane = dane;
            this.syWaluty = syWaluty;
            this.okres = okres;
            InitializeComponent();
        }

        /// <summary>
        /// These forward to the control created in InitializeComponent. CzyDomyslnieZaznaczone,
        /// CzyWieleKontrahentow and RK act only when Load fills the grid, so setting them after the
        /// form is shown changes nothing already listed.
        /// </summary>
        public bool WyborWielokrotny { get { return ucWyborDokumentow.WyborWielokrotny; } set { ucWyborDokumentow.WyborWielokrotny = value; } }
        public bool RK { get { return ucWyborDokumentow.RK; } set { ucWyborDokumentow.RK = value; } }
        public bool PokazKwotePozostala { get { return ucWyborDokumentow.PokazKwotePozostala; } set { ucWyborDokumentow.PokazKwotePozostala = value; } }
        public decimal? KwotaCalkowita { get { return ucWyborDokumentow.KwotaCalkowita; } set { ucWyborDokumentow.KwotaCalkowita = value; } }
        public bool CzyDomyslnieZaznaczone { get { return ucWyborDokumentow.CzyDomyslnieZaznaczone; } set { ucWyborDokumentow.CzyDomyslnieZaznaczone = value; } }
        public bool CzyWieleKontrahentow { get { return ucWyborDokumentow.CzyWieleKontrahentow; } set { ucWyborDokumentow.CzyWieleKontrahentow = value; } }
        /// <summary>Kolejność wierszy (nazwy kolumn, np. "Analityka, NrKontaBanku")</summary>
        public string SortString { get; set; }

        /// <summary>Wiersze z zaznaczeniem (DoRaportu) i kwotą rozliczenia</summary>
        public DSWyborDokumentowRD.WybraneDokumentyDataTable DaneWprowadzone
        {
            // Each read builds a new table from the grid's current ticks and amounts.
            get { return ucWyborDokumentow.DaneWprowadzone; }
        }

        private void FrmWyborDokumentow_Load(object sender, EventArgs e)
        {
            // Filling happens on Load rather than in the constructor, so SortString and flags set
            // after construction are applied.
            ucWyborDokumentow.UstawDane(dane, syWaluty, SortString);
        }
    }
}
