using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Report;
using Infra.Bezpieczenstwo;

namespace Wydruki.Prezentacja
{
    /// <summary>
    /// Okno wydruku programu: pokazuje raport wyboru (teksty jego pól: warunki wydruku), wiersze raportu
    /// (źródło bsRaport) i wiersze, które drukuje raport szczegółów (txtWydruk), a "Drukuj" drukuje raport szczegółów (rptDetale) na wybranej drukarce.
    /// Anuluj mówi, że okno zrezygnowało z pokazania wydruku już przy tworzeniu (wtedy się go nie pokazuje).
    /// Język wydruku (SyJezyka) okno daje do wyboru spośród języków firmy, gdy wywołujący pierwszy raz o niego pyta.
    /// </summary>
    public class FrmWydruk : Form
    {
        private readonly C1Report rptDetale;
        private readonly IWin32Window oknoRodzica;
        private readonly Uprawnienia upr;
        private readonly TextBox txtRaportWyboru = new TextBox { Name = "txtRaportWyboru", Dock = DockStyle.Top, Height = 48, Multiline = true, ReadOnly = true };
        private readonly DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        private readonly TextBox txtWydruk = new TextBox { Name = "txtWydruk", Dock = DockStyle.Bottom, Height = 180, Multiline = true, ReadOnly = true,
            ScrollBars = ScrollBars.Both, WordWrap = false };
        private readonly Button btnDrukuj = new Button { Name = "btnDrukuj", Text = "&Drukuj" };
        private readonly Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

        /// <summary>Okno zrezygnowało z wydruku przy tworzeniu</summary>
        public bool Anuluj { get; private set; }

        /// <summary>Moduł i identyfikator operatu, do którego należy wydruk</summary>
        public string Modul { get; }
        public string IdOperatu { get; }

        /// <summary>Parametry raportu (nazwa, wartość)</summary>
        public Dictionary<string, string> Parametry { get; }

        /// <param name="okres">okres obrachunkowy (Infra.XInfra.XOkresy), za który się drukuje</param>
        public FrmWydruk(IWin32Window oknoRodzica, Uprawnienia upr, string modul, string idOperatu,
            C1Report rptRaportWyboru, C1Report rptLegenda, C1Report rptTabelaNaglowkow, C1Report rptTabelaNumerow,
            C1Report rptDetale, C1Report rptTabelaFiltra, C1Report rptSumaStrony, bool poziomo, Delegate parametrySkalowania,
            BindingSource bsRaport, Dictionary<string, string> parametry, object okres, params string[] kolumny)
        {
            this.rptDetale = rptDetale;
            this.oknoRodzica = oknoRodzica;
            this.upr = upr;
            Modul = modul;
            IdOperatu = idOperatu;
            Parametry = parametry ?? new Dictionary<string, string>();
            Text = (rptDetale == null || string.IsNullOrEmpty(rptDetale.ReportName) ? idOperatu : rptDetale.ReportName) + " (" + idOperatu + ")";
            Size = new Size(900, 550);
            StartPosition = FormStartPosition.CenterParent;
            if (rptRaportWyboru != null)
                txtRaportWyboru.Text = string.Join(Environment.NewLine, rptRaportWyboru.Fields
                    .Where(f => f.Visible && !string.IsNullOrEmpty(f.Text) && !f.Text.StartsWith("=")).Select(f => f.Text));
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            przyciski.Controls.AddRange(new Control[] { btnZamknij, btnDrukuj });
            Controls.Add(grid);
            Controls.Add(txtWydruk);
            Controls.Add(txtRaportWyboru);
            Controls.Add(przyciski);
            CancelButton = btnZamknij;
            // lista bez źródła danych niesie tylko filtr: okno pokazuje wtedy wiersze raportu szczegółów
            grid.DataSource = bsRaport;
            // nagłówki kolumn: opisy (Caption) kolumn danych raportu
            grid.DataBindingComplete += (s, e) =>
            {
                object lista = ListBindingHelper.GetList(grid.DataSource, grid.DataMember);
                DataTable tabela = ((lista as BindingSource)?.List as DataView ?? lista as DataView)?.Table;
                if (tabela != null)
                    foreach (DataGridViewColumn k in grid.Columns)
                        if (tabela.Columns.Contains(k.DataPropertyName))
                            k.HeaderText = tabela.Columns[k.DataPropertyName].Caption;
            };
            if (bsRaport != null && bsRaport.DataSource == null && rptDetale != null)
                Shown += (s, e) => { if (rptDetale.DataSource.Recordset != null) grid.DataSource = rptDetale.DataSource.Recordset; };
            // pod wierszami: to, co drukuje raport szczegółów (z tym, co jego podraporty drukują przy każdym wierszu)
            if (rptDetale != null)
                Shown += (s, e) => txtWydruk.Lines = rptDetale.Linie().Select(l => string.Join("\t", l)).ToArray();
            btnDrukuj.Enabled = rptDetale != null;
            btnDrukuj.Click += btnDrukuj_Click;
        }

        /// <summary>Okno z ustawieniami wydruku (format wydruku i opcje: FrmWyborUstawien)</summary>
        public FrmWydruk(IWin32Window oknoRodzica, Uprawnienia upr, string modul, string idOperatu,
            C1Report rptRaportWyboru, C1Report rptLegenda, C1Report rptTabelaNaglowkow, C1Report rptTabelaNumerow,
            C1Report rptDetale, C1Report rptTabelaFiltra, C1Report rptSumaStrony, bool poziomo, Delegate parametrySkalowania,
            BindingSource bsRaport, Dictionary<string, string> parametry, FrmWyborUstawien wyborUstawien, bool wielostronicowy,
            object okres, params string[] kolumny)
            : this(oknoRodzica, upr, modul, idOperatu, rptRaportWyboru, rptLegenda, rptTabelaNaglowkow, rptTabelaNumerow,
                  rptDetale, rptTabelaFiltra, rptSumaStrony, poziomo, parametrySkalowania, bsRaport, parametry, okres, kolumny)
        {
            this.wyborUstawien = wyborUstawien;
        }

        private readonly FrmWyborUstawien wyborUstawien;

        /// <summary>Czy drukować opisy (nagłówki) kolumn i numery kolumn: na pierwszej stronie, na następnych stronach</summary>
        public bool ParamDrukOpisKolumnStr1 { get; set; } = true;
        public bool ParamDrukOpisKolumnStrN { get; set; } = true;
        public bool ParamDrukNumeryKolumnStr1 { get; set; } = true;
        public bool ParamDrukNumeryKolumnStrN { get; set; } = true;
        public bool ParamDrukOpisKolumnStr { get { return ParamDrukOpisKolumnStr1; } set { ParamDrukOpisKolumnStr1 = ParamDrukOpisKolumnStrN = value; } }
        public bool ParamDrukNumeryKolumnStr { get { return ParamDrukNumeryKolumnStr1; } set { ParamDrukNumeryKolumnStr1 = ParamDrukNumeryKolumnStrN = value; } }

        /// <summary>Szacowana wysokość (twipy) raportu sumy strony drukowanego w stopce każdej strony</summary>
        public double SzacunkowaWysokoscRaportuStopkaStrony { get; private set; }

        public void UstawSzacunkowaWysokoscRaportuStopkaStrony(double wysokosc)
        {
            SzacunkowaWysokoscRaportuStopkaStrony = wysokosc;
        }

        /// <summary>Wartość opcji wydruku z ustawień wydruku; null, gdy jej nie wybrano</summary>
        public string DajWartoscOpcji(string symbol) => DajWartoscOpcji(symbol, null);

        /// <summary>Wartość opcji wydruku z ustawień wydruku; wartoscDomyslna, gdy jej nie wybrano</summary>
        public string DajWartoscOpcji(string symbol, string wartoscDomyslna)
        {
            string wartosc;
            return wyborUstawien != null && wyborUstawien.Opcje.TryGetValue(symbol, out wartosc) ? wartosc : wartoscDomyslna;
        }

        /// <summary>Format wydruku z ustawień wydruku; null, gdy okno ich nie ma</summary>
        public Wydruki.Podstawy.XWydrukiFormaty DajFormatWydruku() => wyborUstawien?.DajFormatWydruku();

        /// <summary>Okno bez raportu sumy strony, pionowo, bez parametrów skalowania</summary>
        public FrmWydruk(IWin32Window oknoRodzica, Uprawnienia upr, string modul, string idOperatu,
            C1Report rptRaportWyboru, C1Report rptLegenda, C1Report rptTabelaNaglowkow, C1Report rptTabelaNumerow,
            C1Report rptDetale, C1Report rptTabelaFiltra, BindingSource bsRaport, Dictionary<string, string> parametry,
            object okres, params string[] kolumny)
            : this(oknoRodzica, upr, modul, idOperatu, rptRaportWyboru, rptLegenda, rptTabelaNaglowkow, rptTabelaNumerow,
                  rptDetale, rptTabelaFiltra, null, false, null, bsRaport, parametry, okres, kolumny)
        {
        }

        /// <summary>Czy stopka wydruku opisuje filtr danych (wyłączają ją raporty, które opisują filtr w raporcie wyboru)</summary>
        public bool PokazInformacjeOFiltrzeWStopce { get; set; } = true;

        private string syJezyka;

        /// <summary>
        /// Język wydruku (symbol XJezyki), w którym wywołujący czyta dane do wydruku. Przy pierwszym pytaniu okno daje go
        /// do wyboru spośród języków firmy (XJezyki; domyślnie polski), gdy firma ma inne języki niż polski; bez wyboru - polski.
        /// </summary>
        public string SyJezyka
        {
            get { return syJezyka ?? (syJezyka = WybierzJezyk()); }
            set { syJezyka = value; }
        }

        private string WybierzJezyk()
        {
            DataTable jezyki = upr == null ? null : upr.DajDostepBd().PolDajDT_DA("select SyJezyka, NzJezyka from XJezyki order by SyJezyka");
            if (jezyki == null || jezyki.Rows.Cast<DataRow>().All(r => r["SyJezyka"].ToString().ToUpper() == "PL"))
                return "PL";
            using (Form okno = new Form { Text = "Język wydruku", Size = new Size(300, 120), FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                ComboBox cmbJezyk = new ComboBox { Name = "cmbJezyk", DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top,
                    DataSource = jezyki, DisplayMember = "NzJezyka", ValueMember = "SyJezyka" };
                Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                okno.Controls.Add(cmbJezyk);
                okno.Controls.Add(btnOK);
                okno.AcceptButton = btnOK;
                okno.Load += (s, e) => cmbJezyk.SelectedValue = "PL";
                return okno.ShowDialog(oknoRodzica) == DialogResult.OK && cmbJezyk.SelectedValue != null ? cmbJezyk.SelectedValue.ToString() : "PL";
            }
        }

        /// <summary>Raport, który okno drukuje (raport szczegółów)</summary>
        public C1Report RaportGlowny => rptDetale;

        /// <summary>Teksty wydruku według numeru (nagłówki raportu wyboru); wypełnia je ten, kto tworzy okno</summary>
        public Dictionary<int, string> Teksty { get; } = new Dictionary<int, string>();

        /// <summary>Tekst wydruku o numerze nr; pusty, gdy okno go nie zna</summary>
        public string DajTekst(int nr)
        {
            string tekst;
            return Teksty.TryGetValue(nr, out tekst) ? tekst : "";
        }

        /// <summary>Wartość parametru wydruku o symbolu symbol (z Parametry); null, gdy parametru nie ma</summary>
        public string DajWartoscParametru(string symbol)
        {
            string wartosc;
            return Parametry.TryGetValue(symbol, out wartosc) ? wartosc : null;
        }

        /// <summary>Pokazuje okno wydruku modalnie nad oknem rodzica</summary>
        public void PokazSlownik()
        {
            ShowDialog(oknoRodzica);
        }

        private void btnDrukuj_Click(object sender, EventArgs e)
        {
            using (PrintDocument dok = rptDetale.Document)
            using (PrintDialog dlg = new PrintDialog { Document = dok, UseEXDialog = true })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    dok.Print();
            }
        }
    }
}
