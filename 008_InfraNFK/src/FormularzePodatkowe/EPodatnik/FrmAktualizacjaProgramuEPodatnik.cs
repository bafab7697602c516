/*
 * Checks whether the installed ePodatnik program, reached through an ApiLoader, is new enough and
 * offers to update it; a second form tells the user when the program is not installed.
 * FrmAktualizacjaProgramuEPodatnik.ShowDialogIfNeeded asks the API for its update status, fills
 * the dialog as an optional or a mandatory update, and shows it modally. OK either starts a
 * background download through EPodatnikProgressReporterBGW or goes straight to installation.
 * Installation unloads the ePodatnik app domain, waits for the installer process while pumping
 * messages, and then loads the program back, so ShowDialogIfNeeded checks the version again once
 * the dialog closes. EPodatnikProgressReporterBGW turns the step counts reported by the API into
 * percentages for the progress bar.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using eDeklaracje.API.Client;

namespace Infra.NFK.FormularzePodatkowe.EPodatnik
{
    public class FrmAktualizacjaProgramuEPodatnik : Form
    {
        /// <summary>
        /// Set only by ShowDialogIfNeeded, so every handler and IsAPIVersionOK depend on that
        /// method having been called before the dialog is shown.
        /// </summary>
        ApiLoader apiLoader;
        /// <summary>
        /// Non-null only while InstalujAktualizacje waits for the installer; btnAnuluj_Click uses
        /// this to tell a running installation from a download or from idle.
        /// </summary>
        Process windowsInstallerProcess;
        /// <summary>
        /// Threshold compared by IsAPIVersionOK; the default applies to the parameterless
        /// constructor, and the other constructor replaces it.
        /// </summary>
        Version minimalnaWersjaApi = new Version(1,2,5);
        /// <summary>
        /// Used for the label text, the clickable LinkArea and Process.Start; the LinkArea is
        /// located with IndexOf, so this exact string must appear verbatim in the label text.
        /// </summary>
        const string UrlEPodatnika = "https://pobieranie.example";

        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblTytul;
        private Label lblStatusAktualizacji;
        private ProgressBar pbPobieranie;
        private TableLayoutPanel tableLayoutPanel2;
        private Button btnOK;
        private Button btnAnuluj;
        private EPodatnikProgressReporterBGW bgwPobieranieAktualizacji;
        private TableLayoutPanel tableLayoutPanel3;
        private PictureBox pbIkona;
        private LinkLabel lblTekst;

        public FrmAktualizacjaProgramuEPodatnik()
        {
            InitializeComponent();

            // With DialogResult None, clicking the cancel button no longer closes the modal form
            // by itself; btnAnuluj_Click decides whether to cancel a download, stop the installer
            // or close.
            btnAnuluj.DialogResult = DialogResult.None;
        }

        public FrmAktualizacjaProgramuEPodatnik(Version minimalnaWersjaAPIEPodatnika)
        {
            InitializeComponent();

            btnAnuluj.DialogResult = DialogResult.None;
            this.minimalnaWersjaApi = minimalnaWersjaAPIEPodatnika;

        }

        /// <summary>
        /// Returns true when the caller may go on. An optional update always yields true, whether
        /// or not the user installs it; a mandatory one yields the result of a fresh version check
        /// made after the dialog closes.
        /// </summary>
        public bool ShowDialogIfNeeded(ApiLoader apiLoader, IWin32Window parent)
        {
            bool zwrot;
            this.apiLoader = apiLoader;

            var apiGateway = apiLoader.ApiGateway;
            eDeklaracje.API.Contracts.IApplication application = null;

            // Prosta weryfikacja zgodności wersji API - dla wersji 1.2.5 lub niższej IApplication, a powyżej IApplication2
            if (apiGateway.ApiVersion <= new Version(1, 2, 5))
            {
                application = apiGateway.GetService("IApplication") as eDeklaracje.API.Contracts.IApplication;
            }
            else
            {
                application = apiGateway.GetService("IApplication2") as eDeklaracje.API.Contracts.IApplication;
            }

            eDeklaracje.API.Contracts.UpdateStatusEnum updateStatus;
            bool updateAvailable;

            // Any failure here, including a missing service, ends in the warning below, and the
            // flow carries on as if no online update were found.
            try
            {
                updateStatus = application.UpdateGetStatus();
                updateAvailable = application.UpdateIsUpdateAvailableOnLine();
            }
            catch(Exception ex)
            {
                MessageBox.Show(parent, "Uwaga: nie udało się sprawdzić, czy jest dostępna aktualizacja programu ePodatnik. Możliwe, że nie ma dostępu do Internetu." +
                    "\n\nSzczegóły błędu: " + ex.Message + "\n\nDokument nadal można przekazać.", "Sprawdzenie aktualizacji ePodatnika", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                updateAvailable = false;
                updateStatus = (eDeklaracje.API.Contracts.UpdateStatusEnum)0;
            }

            // Version is acceptable: the dialog appears only if an update is available, and the
            // caller may proceed either way.
            if (IsAPIVersionOK)
            {
                if ((updateStatus == eDeklaracje.API.Contracts.UpdateStatusEnum.USER_CAN_UPDATE ||
                    updateStatus == eDeklaracje.API.Contracts.UpdateStatusEnum.API_IS_OUTDATED) || updateAvailable)
                {
                    lblTytul.Text = "Aktualizacja programu ePodatnik jest dostępna";
                    // The heading label stays hidden; the same text goes into the window caption
                    // instead.
                    lblTytul.Visible = false;
                    this.Text = "Aktualizacja programu ePodatnik jest dostępna";

                    lblTekst.Text = "Wykryto aktulizację programu ePodatnik." + Environment.NewLine + "Czy chcesz ją zainstalować teraz?";
                    pbIkona.Image = SystemIcons.Information.ToBitmap();

                    this.ShowDialog(parent);

                    zwrot = true;
                }
                else
                {
                    zwrot = true;
                }
            }
            else
            {
                // Tu jest wymagana aktualizacja.
                lblTytul.Text = "Program ePodatnik wymaga aktualizacji";
                lblTytul.Visible = false;
                this.Text = "Program ePodatnik wymaga aktualizacji";
                pbIkona.Image = SystemIcons.Warning.ToBitmap();

                if ((updateStatus == eDeklaracje.API.Contracts.UpdateStatusEnum.USER_CAN_UPDATE ||
                    updateStatus == eDeklaracje.API.Contracts.UpdateStatusEnum.API_IS_OUTDATED) || updateAvailable)
                {

                    lblTekst.Text = "Zainstalowana wersja programu ePodatnik jest zbyt stara, aby można było przekazać formularz." + Environment.NewLine +
                        "Czy zaktualizować program ePodatnik?";
                }
                else
                {
                    // Jest potrzeba aktualizacji, ale nie udało się pobrać poprzez Internet

                    lblTekst.Text = "Zainstalowana wersja programu ePodatnik jest zbyt stara, aby można było automatycznie przekazać formularz. " +
                        "Proszę zaktualizować program ePodatnik. Aktualizację można pobrać ze strony " + UrlEPodatnika;

                    // Makes only the address clickable; in the other branches LinkArea stays at
                    // the designer's empty (0,0), so the label shows no link.
                    lblTekst.LinkArea = new LinkArea(lblTekst.Text.IndexOf(UrlEPodatnika), UrlEPodatnika.Length);

                    // Hiding OK leaves the renamed cancel button as the only way out, because
                    // there is nothing to install.
                    btnOK.Visible = false;
                    btnAnuluj.Text = "&Zamknij";
                }

                ShowDialog(parent);

                // Evaluated after the modal dialog returns, so a successful installation and
                // reload during the dialog can turn this into true.
                zwrot = IsAPIVersionOK;
                
            }

            return zwrot;
        }

        /// <summary>
        /// Reads the version from the loader's gateway on every call rather than caching it, so it
        /// reflects the program as currently loaded.
        /// </summary>
        private bool IsAPIVersionOK
        {
            get
            {
                return this.apiLoader.ApiGateway.ApiVersion >= this.minimalnaWersjaApi;
            }
        }


        /// <summary>
        /// Instaluje naraz. Blokuje UI.
        /// </summary>
        private void InstalujAktualizacje()
        {
            // Runs on the UI thread; the marquee bar is shown because the installer reports no
            // measurable progress.
            try
            {
                lblStatusAktualizacji.Text = "Instalowanie aktualizacji...";
                lblStatusAktualizacji.Visible = true;
                pbPobieranie.Style = ProgressBarStyle.Marquee;
                pbPobieranie.Visible = true;            

                eDeklaracje.API.Contracts.IApplication application = null;

                if (this.apiLoader.ApiGateway.ApiVersion <= new Version(1, 2, 5))
                {
                    application = this.apiLoader.ApiGateway.GetService("IApplication") as eDeklaracje.API.Contracts.IApplication;
                }
                else
                {
                    application = this.apiLoader.ApiGateway.GetService("IApplication2") as eDeklaracje.API.Contracts.IApplication;
                }

                // Returns the process id of the started installer. The app domain is unloaded
                // right after, so the program's files are no longer held by it while the installer
                // runs.
                int installerPid = application.UpdateBeginUpdateProgram();

                // W tym momencie nowy instalator ePodatnika został uruchomiony.
                // Moduł ePodatnik zamyka się, aby można go było aktualizować
                this.apiLoader.UnloadAppDomain();

                // Pobieramy proces windows installer-a, aby móc śledzić, kiedy on się zakończy
                windowsInstallerProcess = Process.GetProcessById(installerPid);

                // Errors inside the wait loop, such as a process killed from btnAnuluj_Click, are
                // swallowed so that the program is still reloaded below.
                try
                {
                    bool poleceniePowtorzenia = true;

                    Stopwatch stopwatch = new Stopwatch();

                    while (poleceniePowtorzenia)
                    {
                        stopwatch.Reset();
                        stopwatch.Start();
                        // WaitForExit returns at once when the process has ended, so a wait well
                        // under its 300 ms timeout shows the installer is gone. Example: a running
                        // installer takes about 300 ms, so the loop repeats; once it exits, the
                        // call returns in about 0 ms, which is under 200, so the loop stops.
                        windowsInstallerProcess.WaitForExit(300);
                        stopwatch.Stop();

                        if(stopwatch.ElapsedMilliseconds < 200)
                        {
                            poleceniePowtorzenia = false;
                        }

                        // Keeps the form responsive between waits, which lets the cancel button's
                        // handler run while windowsInstallerProcess is still set.
                        Application.DoEvents();
                    }
                }
                catch
                {

                }

                // Cleared before reloading so that the cancel button no longer offers to kill the
                // installer.
                windowsInstallerProcess = null;

                // Programf został zaktualizowany, więc można załadować go ponownie.
                this.apiLoader.LoadApplicationToAppDomain();
            }
            catch (Exception ex)
            {
                // Covers failures before or around the wait loop; the dialog then stays open or is
                // closed by the caller of this method.
                Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd przy instalacji aktualizacji. Upewnij się, że masz wystarczające uprawnienia " +
                    "aby instalować programy. Alternatywnie - można ręcznie zainstalować aktualizację " +
                    "ePodatnika, pobierając instalator ze strony " + UrlEPodatnika, "Błąd", this, ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread and hands the worker itself to UpdateDownload as the progress
        /// reporter, so the API's step reports arrive as ProgressChanged events on the UI thread.
        /// </summary>
        private void bgwPobieranieAktualizacji_DoWork(object sender, DoWorkEventArgs e)
        {
            eDeklaracje.API.Contracts.IApiGateway apiGateway = this.apiLoader.ApiGateway;
            eDeklaracje.API.Contracts.IApplication application = null;

            if (apiGateway.ApiVersion <= new Version(1, 2, 5))
            {
                application = apiGateway.GetService("IApplication") as eDeklaracje.API.Contracts.IApplication;
            }
            else
            {
                application = apiGateway.GetService("IApplication2") as eDeklaracje.API.Contracts.IApplication;
            }
            e.Result = application.UpdateDownload(bgwPobieranieAktualizacji);
        }

        private void bgwPobieranieAktualizacji_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Percentages come from WyslijRaport, which caps them at 100, matching the bar's
            // default range of 0 to 100.
            pbPobieranie.Value = e.ProgressPercentage;
        }

        private void bgwPobieranieAktualizacji_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bool czyBlad = e.Error != null;

            lblStatusAktualizacji.Visible = false;
            pbPobieranie.Visible = false;

            // On error the buttons disabled by btnOK_Click are re-enabled so the user can retry or
            // close; any completion without an exception goes on to installation.
            if (czyBlad)
            {
                Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd przy pobieraniu aktualizacji", "Błąd", this, e.Error);

                btnOK.Enabled = true;
                btnAnuluj.Enabled = true;
            }
            else
            {
                InstalujAktualizacje();
                this.Close();
            }
        }

        private void lblTekst_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(UrlEPodatnika);

            }
            catch (Exception ex)
            {
                Infra.Standardy.OknaDialogowe.ErrorSzablon("Nie można otworzyć strony, proszę otworzyć przeglądarkę i samemu przejść pod adres: " + UrlEPodatnika,
                    "Nie można otworzyć strony", this, ex);
            }
        }

        /// <summary>
        /// Both buttons are disabled first so that a second click cannot start a second download or
        /// installation.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            btnOK.Enabled = false;
            btnAnuluj.Enabled = false;

            var apiGateway = this.apiLoader.ApiGateway;
            eDeklaracje.API.Contracts.IApplication application = null;

            if (apiGateway.ApiVersion <= new Version(1, 2, 5))
            {
                application = apiGateway.GetService("IApplication") as eDeklaracje.API.Contracts.IApplication;
            }
            else
            {
                application = apiGateway.GetService("IApplication2") as eDeklaracje.API.Contracts.IApplication;
            }


            // If no online update is reported, installation starts at once with whatever
            // UpdateBeginUpdateProgram can use, skipping the download.
            if (application.UpdateIsUpdateAvailableOnLine())
            {
                lblStatusAktualizacji.Text = "Pobieranie aktualizacji...";
                lblStatusAktualizacji.Visible = true;
                pbPobieranie.Style = ProgressBarStyle.Continuous;
                pbPobieranie.Visible = true;

                bgwPobieranieAktualizacji.RunWorkerAsync();
            }
            else
            {
                InstalujAktualizacje();
                this.Close();
            }
        }

        /// <summary>
        /// Handles three states: installer running (confirm, then kill), download running (request
        /// cancellation only, the form stays open), or idle (close with Cancel).
        /// </summary>
        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            if (windowsInstallerProcess != null)
            {
                // The default button is No, so pressing Enter does not interrupt the installation.
                if (MessageBox.Show("Trwa instalacja aktualizacji programu ePodatnik. SILNIE zaleca się, aby dokończyć aktualizacje i nie przerywać jej." +
                    " Czy chcesz przerwać instalacje mimo to?", "Instalacja w toku", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) ==
                    DialogResult.Yes)
                {
                    try
                    {
                        windowsInstallerProcess.Kill();
                    }
                    catch(Exception ex)
                    {
                        Infra.Standardy.OknaDialogowe.ErrorSzablon("Nie udało się przerwać instalacji programu ePodatnik", "Błąd", this, ex);
                    }

                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
            }
            else
            {
                // Anulowanie pobierania
                if (this.bgwPobieranieAktualizacji.IsBusy)
                {
                    // Only sets CancellationPending; the download has to notice it through
                    // IsCancellationPending, and the form is not closed here.
                    this.bgwPobieranieAktualizacji.CancelAsync();
                }
                else
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Five-row layout in which only the message row stretches; the status label and progress
        /// bar start hidden, and the placeholder texts are replaced at runtime by
        /// ShowDialogIfNeeded.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.pbIkona = new PictureBox();
            this.lblTekst = new LinkLabel();
            this.lblTytul = new Label();
            this.lblStatusAktualizacji = new Label();
            this.pbPobieranie = new ProgressBar();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.btnOK = new Button();
            this.btnAnuluj = new Button();
            this.bgwPobieranieAktualizacji = new EPodatnikProgressReporterBGW();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((ISupportInitialize)(this.pbIkona)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblTytul, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblStatusAktualizacji, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pbPobieranie, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 4);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(582, 214);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.pbIkona, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblTekst, 1, 0);
            this.tableLayoutPanel3.Location = new Point(0, 35);
            this.tableLayoutPanel3.Margin = new Padding(0, 3, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new Size(582, 78);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // pbIkona
            // 
            this.pbIkona.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.pbIkona.Location = new Point(6, 3);
            this.pbIkona.Margin = new Padding(6, 3, 6, 3);
            this.pbIkona.Name = "pbIkona";
            this.pbIkona.Size = new Size(32, 32);
            this.pbIkona.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pbIkona.TabIndex = 2;
            this.pbIkona.TabStop = false;
            // 
            // lblTekst
            // 
            this.lblTekst.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblTekst.AutoSize = true;
            this.lblTekst.LinkArea = new LinkArea(0, 0);
            this.lblTekst.Location = new Point(47, 0);
            this.lblTekst.Name = "lblTekst";
            this.lblTekst.Padding = new Padding(6);
            this.lblTekst.Size = new Size(532, 78);
            this.lblTekst.TabIndex = 1;
            this.lblTekst.Text = "Wykryto aktulizacji programu ePodatnik. Czy chcesz ją zainstalować teraz ? / ";
            this.lblTekst.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblTekst_LinkClicked);
            // 
            // lblTytul
            // 
            this.lblTytul.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblTytul.AutoSize = true;
            this.lblTytul.BackColor = Color.White;
            this.lblTytul.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.lblTytul.ForeColor = Color.Black;
            this.lblTytul.Location = new Point(3, 0);
            this.lblTytul.Name = "lblTytul";
            this.lblTytul.Padding = new Padding(8);
            this.lblTytul.Size = new Size(576, 32);
            this.lblTytul.TabIndex = 0;
            this.lblTytul.Text = "Aktualizacja programu ePodatnik jest dostępna / Program ePodatnik wymaga aktualizacji";
            // 
            // lblStatusAktualizacji
            // 
            this.lblStatusAktualizacji.Anchor = AnchorStyles.Top;
            this.lblStatusAktualizacji.AutoSize = true;
            this.lblStatusAktualizacji.Location = new Point(230, 123);
            this.lblStatusAktualizacji.Margin = new Padding(3, 10, 3, 0);
            this.lblStatusAktualizacji.Name = "lblStatusAktualizacji";
            this.lblStatusAktualizacji.Size = new Size(121, 13);
            this.lblStatusAktualizacji.TabIndex = 2;
            this.lblStatusAktualizacji.Text = "Pobieranie aktualizacji...";
            this.lblStatusAktualizacji.Visible = false;
            // 
            // pbPobieranie
            // 
            this.pbPobieranie.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.pbPobieranie.Location = new Point(10, 146);
            this.pbPobieranie.Margin = new Padding(10);
            this.pbPobieranie.Name = "pbPobieranie";
            this.pbPobieranie.Size = new Size(562, 23);
            this.pbPobieranie.TabIndex = 3;
            this.pbPobieranie.Visible = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.btnOK, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnAnuluj, 1, 0);
            this.tableLayoutPanel2.Location = new Point(3, 182);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.Size = new Size(576, 29);
            this.tableLayoutPanel2.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnOK.Image = Infra.NFK.Properties.Resources.button_OK;
            this.btnOK.ImageAlign = ContentAlignment.MiddleRight;
            this.btnOK.Location = new Point(387, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(90, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnAnuluj
            // 
            this.btnAnuluj.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnAnuluj.Image = Infra.NFK.Properties.Resources.button_Anuluj;
            this.btnAnuluj.ImageAlign = ContentAlignment.MiddleRight;
            this.btnAnuluj.Location = new Point(483, 3);
            this.btnAnuluj.Name = "btnAnuluj";
            this.btnAnuluj.Size = new Size(90, 23);
            this.btnAnuluj.TabIndex = 1;
            this.btnAnuluj.Text = "&Anuluj";
            this.btnAnuluj.UseVisualStyleBackColor = true;
            this.btnAnuluj.Click += new EventHandler(this.btnAnuluj_Click);
            // 
            // bgwPobieranieAktualizacji
            // 
            this.bgwPobieranieAktualizacji.WorkerReportsProgress = true;
            this.bgwPobieranieAktualizacji.WorkerSupportsCancellation = true;
            this.bgwPobieranieAktualizacji.DoWork += new DoWorkEventHandler(this.bgwPobieranieAktualizacji_DoWork);
            this.bgwPobieranieAktualizacji.ProgressChanged += new ProgressChangedEventHandler(this.bgwPobieranieAktualizacji_ProgressChanged);
            this.bgwPobieranieAktualizacji.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwPobieranieAktualizacji_RunWorkerCompleted);
            // 
            // FrmAktualizacjaProgramuEPodatnik
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnAnuluj;
            this.ClientSize = new Size(582, 214);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAktualizacjaProgramuEPodatnik";
            this.StartPosition = FormStartPosition.CenterParent;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((ISupportInitialize)(this.pbIkona)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    public class FrmBrakProgramuEPodatnik : Form
    {
        private IContainer components = null;
        private RichTextBox txtInformacje;
        private Panel panel1;
        private Panel panel2;
        private Button btnOK;

        /// <summary>
        /// The RTF set below replaces the designer text loaded from resources and holds the notice
        /// together with a hyperlink field.
        /// </summary>
        public FrmBrakProgramuEPodatnik()
        {
            InitializeComponent();

            this.txtInformacje.Rtf = "{\\rtf1\\ansi\\ansicpg1250\\deff0\\nouicompat\\deflang1045{\\fonttbl{\\f0\\fnil\\fcharset0 Calibri;}{\\f1\\fnil\\fcharset238 Calibri;}}\r\n" +
                "{\\colortbl;\\red0\\green0\\blue255; }\r\n" +
                "            {\\*\\generator Riched20 10.0.19041}\\viewkind4\\uc1\r\n" +
                "\\pard\\sa200\\sl276\\slmult1\\b\\f0\\fs28\\lang21 Program ePodatnik nie jest zainstalowany na tym komputerze \\b0\\fs22\\par\r\n" +
                "Prosz\\f1\\'ea zainstalowa\\'e6 program ePodatnik, aby w \\'b3atwy spos\\f0\\lang1033\\'f3b przekazywa\\f1\\'e6 do niego formularze. Po przekazaniu formularze mo\\'bfna edytowa\\'e6, drukowa\\'e6, podpisywa\\'e6 i wysy\\'b3a\\'e6 do instytucji rz\\'b9dowych. \\par\r\n" +
                "Program ePodatnik mo\\'bfna pobra\\'e6 ze strony Internetowej {{\\field{\\*\\fldinst{HYPERLINK https://pobieranie.example }}{\\fldrslt{https://pobieranie.example\\ul0\\cf0}}}}\\f1\\fs22\\par\r\n" +
                "Je\\'bfeli w Twojej firmie jest ju\\'bf zainstalowany program ePodatnik, prosz\\'ea rozwa\\'bfy\\'e6 instalacj\\'ea r\\f0\\'f3wnie\\f1\\'bf na tym komputerze. ePodatnik mo\\'bfe przechowywa\\'e6 formularze w bazie danych i zapewnia\\'e6 do nich dost\\'eap z ka\\'bfdego komputera w firmie.\\par\r\n" +
                "W razie pyta\\'f1, prosz\\'ea skontaktowa\\'e6 si\\'ea z nasz\\'b9 pomoc\\'b9 techniczn\\'b9.\\f0\\lang21\\par\r\n" +
                "}\r\n";
        }

        private void txtInformacje_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                // Opens the fixed download page whichever link raised the event; e.LinkText is not
                // used.
                System.Diagnostics.Process.Start("https://pobieranie.example");
            }
            catch (Exception ex)
            {
                Infra.Standardy.OknaDialogowe.ErrorSzablon("Nie można otworzyć strony Internetowej: " + ex.Message, "Błąd", ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The single OK button returns Cancel and serves as both accept and cancel button, so
        /// Enter and Escape both close the notice.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmBrakProgramuEPodatnik));
            this.txtInformacje = new RichTextBox();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.btnOK = new Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtInformacje
            // 
            this.txtInformacje.Dock = DockStyle.Fill;
            this.txtInformacje.Location = new Point(8, 8);
            this.txtInformacje.Name = "txtInformacje";
            this.txtInformacje.ReadOnly = true;
            this.txtInformacje.Size = new Size(576, 347);
            this.txtInformacje.TabIndex = 0;
            this.txtInformacje.Text = resources.GetString("txtInformacje.Text");
            this.txtInformacje.LinkClicked += new LinkClickedEventHandler(this.txtInformacje_LinkClicked);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtInformacje);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(8);
            this.panel1.Size = new Size(592, 363);
            this.panel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 363);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(592, 36);
            this.panel2.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnOK.DialogResult = DialogResult.Cancel;
            this.btnOK.Location = new Point(505, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // FrmBrakProgramuEPodatnik
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(592, 399);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBrakProgramuEPodatnik";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Program ePodatnik nie jest zaintalowany";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// A BackgroundWorker that the API drives through IProgressReporter. Step counts are turned
    /// into a percentage and sent with a state object holding the counters, the DoWork argument and
    /// the last message.
    /// </summary>
    public class EPodatnikProgressReporterBGW : BackgroundWorker, eDeklaracje.API.Contracts.IProgressReporter
    {
        /// <summary>
        /// Captured in OnDoWork so that every progress report carries the argument passed to
        /// RunWorkerAsync.
        /// </summary>
        object argument;
        int maxLiczbaKrokow;
        int mineloKrokow;
        string ostatniaWiadomosc;

        public EPodatnikProgressReporterBGW()
        {
            // ReportProgress in the base class throws unless WorkerReportsProgress is true, so
            // these settings are required whatever the designer sets.
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            argument = e.Argument;
            base.OnDoWork(e);
        }

        /// <summary>
        /// Example: 10 of 40 steps gives 25%; 50 of 40 gives 125, capped at 100; a total of 0 gives
        /// 0, which avoids division by zero.
        /// </summary>
        private void WyslijRaport()
        {
            double procent;
            if (maxLiczbaKrokow > 0)
            {
                procent = 100.0 * mineloKrokow / maxLiczbaKrokow;
            }
            else
            {
                procent = 0;
            }


            // Calls the base two-argument overload, which marshals the report to the thread that
            // started the worker.
            ReportProgress((int)Math.Min(procent, 100), new RaportPostepuBGWDane(maxLiczbaKrokow, mineloKrokow, argument, ostatniaWiadomosc));
        }

        /// <summary>
        /// Resets the completed count, so a second call starts progress again from 0.
        /// </summary>
        public void ReportStartWork(int liczbaKrokow)
        {
            maxLiczbaKrokow = liczbaKrokow;
            mineloKrokow = 0;
            WyslijRaport();
        }

        /// <summary>
        /// Has the same signature as the base ReportProgress(int) and hides it: callers of this
        /// type add a number of steps rather than setting a percentage.
        /// </summary>
        public void ReportProgress(int kroki)
        {
            mineloKrokow += kroki;
            WyslijRaport();
        }

        /// <summary>
        /// Sends a report at the unchanged percentage so that the new message reaches the UI.
        /// </summary>
        public void ReportMessage(string wiadomosc)
        {
            ostatniaWiadomosc = wiadomosc;
            WyslijRaport();
        }

        /// <summary>
        /// Sends no report; the last percentage stays as it was until RunWorkerCompleted.
        /// </summary>
        public void ReportEndWork()
        {
            
        }

        /// <summary>
        /// Exposes the flag set by CancelAsync, which the API polls to stop a download.
        /// </summary>
        public bool IsCancellationPending()
        {
            return this.CancellationPending;
        }
    }

}
