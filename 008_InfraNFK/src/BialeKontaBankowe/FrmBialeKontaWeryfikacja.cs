/*
 * Lets the user check a list of bank accounts against the white list and print the result. All
 * steps work on one dataset, dsxBialeKontaRaport1, which the grid shows through bds. On load, the
 * optional title and input rows are copied into the form. The drop-down button runs the
 * controller's check on that dataset inside a progress dialog, then reads the result codes to
 * choose a toast. Printing passes the same dataset and the title text to RptBialeKonta.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;
using Infra.Bezpieczenstwo;
using Infra.Automaty;
using Infra.NFK.Properties;
using RaportPostepuBGW = Infra.Formy.RaportPostepuBGW;

namespace Infra.NFK.BialeKontaBankowe
{
    /// <summary>
    /// Okno weryfikacji kont bankowych z białą listą.
    /// </summary>
    public partial class FrmBialeKontaWeryfikacja : Form
    {
        private CntrlBialeKontaBankowe cntrl;
        private readonly Uprawnienia upr;
        private XOkresy okres;
        // Okno zezwala na dopisywanie nowych informacji.
        public bool ZezwolNaDopisywanie { get; set; } = true;
        // Weryfikuj początkowo konta po otwarciu okna.
        public bool WeryfikujKontaPoOtwariuOkna { get; set; } = true;

        /// <summary>
        /// Keeps the permissions, controller and period so that the check and print handlers can
        /// use them later.
        /// </summary>
        public FrmBialeKontaWeryfikacja(Uprawnienia upr, CntrlBialeKontaBankowe cntrl, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            CntrlXOkresy.ExtendForm(this, okres, false);
            this.upr = upr;
            this.cntrl = cntrl;
        }

        /// <summary>
        /// Nazwa raportu.
        /// </summary>
        public string DaneWprowadzoneNazwaRaportu { get; set; }
        /// <summary>
        /// Dane kont do weryfikacji.
        /// </summary>
        public DSXBialeKontaRaport DaneWprowadzoneDS { get; set; }



        private void PrzepiszDaneDoKontrolek()
        {
            txtTytul.Text = DaneWprowadzoneNazwaRaportu;
        }

        private bool CzyIstniejaNieznaneKonta()
        {
            // A row counts as unknown when its result is empty or equals the name of the blad enum
            // member. A row marked nieistnieja is not unknown, so "check unknown" does not check
            // it again.
            return dsxBialeKontaRaport1.XBialeKontaRaport.Where(k => string.IsNullOrEmpty(k.WynikSprawdzenia) || k.WynikSprawdzenia == XBialeKontaRaportKodEnum.blad.ToString()).Any();
        }
        
        
        /// <summary>
        /// Both input properties are read only here, so the caller must set them before the form is
        /// shown. Merge copies the supplied rows into the designer's dataset, which is the one
        /// bound to the grid.
        /// </summary>
        private void FrmBialaKsiegaWeryfikacja_Load(object sender, EventArgs e)
        {
            if (DaneWprowadzoneNazwaRaportu != null)
                PrzepiszDaneDoKontrolek();
            if (DaneWprowadzoneDS != null)
                dsxBialeKontaRaport1.Merge(DaneWprowadzoneDS);
            dgMain.AllowAddNew = ZezwolNaDopisywanie;
        }

        private void btnSprawdz_Click(object sender, EventArgs e)
        {
        }

        private void dbtnSprawdz_CommandClick(object sender, DropDownClickEventArgs args)
        {
            // Index 0 is the first entry of Commands ("Sprawdź nieznane"). Any other index checks
            // every account.
            bool sprawdzTylkoNieznane = args.Akcja == 0;
            if (sprawdzTylkoNieznane && !CzyIstniejaNieznaneKonta())
            {
                // Nie ma już nic do sprawdzenia.
                DialogResult czyKontynuowac = MessageBox.Show("Wszystkie konta z listy zostały już sprawdzone. Czy sprawdzić je ponownie?", "Sprawdzanie kont", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                // Yes switches to a full re-check. Any other answer leaves without checking
                // anything.
                if (czyKontynuowac == DialogResult.Yes || czyKontynuowac == DialogResult.OK)
                    sprawdzTylkoNieznane = false;
                else
                    return;
            }

            // Weryfikujemy konta z listą.
            using (RaportPostepuDialog r = new RaportPostepuDialog())
            {
                r.InformacjaPoczatkowa = "Sprawdzanie kont...";
                r.StylPaskaPostepu = ProgressBarStyle.Marquee;
                r.MoznaAnulowac = true;

                // Pracujemy z wtyczką BGW
                r.Logika = new RaportPostepuBGW.PracaZRaportem(reporter =>
                {
                    // Runs as the dialog's background work and receives the same dataset whose
                    // rows are scanned after the dialog closes. The returned null is not used.
                    cntrl.SprawdzKonta(dsxBialeKontaRaport1, sprawdzTylkoNieznane, reporter);

                    return null;
                });

                // Abort means the work threw an exception, held in r.Blad. A missing licence gets
                // its own message, with the exception text added to it. Every other dialog result
                // goes to the summary branch.
                if (r.ShowDialog(this) == DialogResult.Abort)
                {
                    if (r.Blad is BrakLicencjiNaSystemException)
                    {
                        OknaDialogowe.ErrorSzablon("Nie można sprawdzić listy kont bankowych z powodu braku licencji." + Environment.NewLine + r.Blad.Message, "Brak licencji", r.Blad.Message, r.Blad);
                    }
                    else
                    {
                        OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas sprawdzania kont", "Błąd", r.Blad);
                    }
                }
                else
                {
                    // Weryfikacja przebiegła pomyślnie. Możliwe że wszystkie konta są w porządku, lub są tutaj najrozmaitsze błędy. Musimy je wyłuskać i wyświetlić odpowiedni komunikat.
                    bool wynikWeryfikacji;

                    // True when any row is still unchecked (empty result) or is marked blad or
                    // nieistnieja. For example, rows with no result empty and none of those two
                    // codes give false and show the information toast, while a single nieistnieja
                    // row gives the warning.
                    wynikWeryfikacji = dsxBialeKontaRaport1.XBialeKontaRaport.Where(k => { bool wynik = false; if (!string.IsNullOrEmpty(k.WynikSprawdzenia)) wynik = k.WynikSprawdzenia == XBialeKontaRaportKodEnum.blad.ToString() || k.WynikSprawdzenia == XBialeKontaRaportKodEnum.nieistnieja.ToString(); else wynik = true; return wynik; }).Any();

                    // Wyładafka zaraportuje nam czy są jakieś błędy.
                    if (!wynikWeryfikacji)
                        InfraToastNotifier.Informacja("Zakończono sprawdzanie kont. Wszystkie kona są poprawne.", "");
                    else
                        InfraToastNotifier.Ostrzezenie("Zakończono sprawdzanie kont. UWAGA: występują błędne konta.", "");
                }
            }
        }
        
        
        /// <summary>
        /// The report is shown only when the user confirms the parameter dialog. It receives the
        /// current title text and the form's dataset, and any exception is shown as an error.
        /// </summary>
        private void btnDrukuj_Click(object sender, EventArgs e)
        {
            try
            {
                var raport = new RptBialeKonta(upr, cntrl, okres);
                if (raport.PokazWyborParametrow(this))   
                    raport.PokazRaport(null,null,null,null,null,null, txtTytul.Text, dsxBialeKontaRaport1, this);
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystapił błąd przy wydruku", "Błąd", ex);
            }
        }

        /// <summary>
        /// Disposes the designer container, which holds the binding source and the form extender.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
