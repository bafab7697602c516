/*
 * Lets the operator tick months of a reporting period for a service function, optionally marking
 * each one for deletion of its existing data. On Load, Odswiez reads the months through a new
 * CntrlFunkcjeSerwisowe. It then asks the SprawdzenieMozliwosciWyboruOkresu handlers which months
 * may be chosen, clears all ticks, binds the grid and raises PoOdswiezeniuDanych. Cell editing is
 * refused for rows that cannot be chosen, or when choosing is switched off. After OK the caller
 * reads the ticks from Okresy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.FunkcjeSerwisowe
{
    /// <summary>
    /// Wybór okresów sprawozdawczych dla funkcji serwisowej: miesiące okresu obrachunkowego z zaznaczeniem wyboru
    /// (CustWybor) i kasowania dotychczasowych danych (CustKasowanie); które miesiące można wybrać, rozstrzyga
    /// zdarzenie SprawdzenieMozliwosciWyboruOkresu.
    /// </summary>
    public class FrmWyborOkresow : Form
    {
        readonly Uprawnienia upr;
        readonly XOkresy okres;
        readonly DSWyborOkresu ds = new DSWyborOkresu();
        readonly DataGridView dgOkresy = new DataGridView();
        readonly Label lblKomentarz = new Label();
        readonly Button btnOK = new Button();
        readonly Button btnAnuluj = new Button();
        /// <summary>
        /// Both flags start as true, so a default form shows the Kasowanie column and allows
        /// ticking.
        /// </summary>
        bool pokazKolumneKasowanie = true;
        bool pozwolNaWybieranie = true;

        /// <summary>Czy miesiąc można wybrać (ustawia MoznaWybrac)</summary>
        public event EventHandler<WyborOkresuEventArgs> SprawdzenieMozliwosciWyboruOkresu;
        /// <summary>Po wczytaniu miesięcy</summary>
        public event EventHandler PoOdswiezeniuDanych;

        public FrmWyborOkresow(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
            Text = "Wybór okresów";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(480, 420);
            lblKomentarz.SetBounds(8, 8, 464, 30);
            dgOkresy.Name = "dgOkresy";
            dgOkresy.SetBounds(8, 42, 464, 334);
            dgOkresy.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgOkresy.AllowUserToAddRows = dgOkresy.AllowUserToDeleteRows = false;
            dgOkresy.AutoGenerateColumns = false;
            dgOkresy.Columns.Add(Kolumna(new DataGridViewTextBoxColumn(), "Rok", "Rok", true));
            dgOkresy.Columns.Add(Kolumna(new DataGridViewTextBoxColumn(), "Mies", "Miesiąc", true));
            dgOkresy.Columns.Add(Kolumna(new DataGridViewTextBoxColumn(), "Status", "Status", true));
            dgOkresy.Columns.Add(Kolumna(new DataGridViewCheckBoxColumn(), "CustWybor", "Wybór", false));
            dgOkresy.Columns.Add(Kolumna(new DataGridViewCheckBoxColumn(), "CustKasowanie", "Kasowanie", false));
            // Editing is blocked for both check-box columns, either when choosing is switched off
            // or when the row's CustMoznaWybrac is false. The read-only text columns are not
            // editable anyway.
            dgOkresy.CellBeginEdit += (s, e) => e.Cancel = !pozwolNaWybieranie || !Wiersz(e.RowIndex).CustMoznaWybrac;
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.SetBounds(316, 386, 75, 23);
            btnOK.Anchor = btnAnuluj.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // EndEdit commits a check box that is still being edited, so the last click reaches
            // the row before the form closes with OK.
            btnOK.Click += (s, e) => { dgOkresy.EndEdit(); DialogResult = DialogResult.OK; };
            btnAnuluj.Text = "Anuluj";
            btnAnuluj.SetBounds(397, 386, 75, 23);
            btnAnuluj.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lblKomentarz, dgOkresy, btnOK, btnAnuluj });
            AcceptButton = btnOK;
            CancelButton = btnAnuluj;
            // The data is loaded in Load, not in the constructor, so event handlers attached after
            // construction still take part in Odswiez.
            Load += (s, e) => Odswiez();
        }

        /// <summary>
        /// Sets the column's name and data property to the same field name, which lets columns be
        /// found by name later, as the Kasowanie property does.
        /// </summary>
        static DataGridViewColumn Kolumna(DataGridViewColumn k, string pole, string naglowek, bool tylkoOdczyt)
        {
            k.Name = k.DataPropertyName = pole;
            k.HeaderText = naglowek;
            k.ReadOnly = tylkoOdczyt;
            return k;
        }

        /// <summary>
        /// Maps a grid row index to its typed data row through the bound DataRowView.
        /// </summary>
        DSWyborOkresu.FKOkresySprawozdawczeRow Wiersz(int i) => (DSWyborOkresu.FKOkresySprawozdawczeRow)((System.Data.DataRowView)dgOkresy.Rows[i].DataBoundItem).Row;

        public bool PokazKolumneKasowanie
        {
            get { return pokazKolumneKasowanie; }
            // Hiding the column does not clear CustKasowanie values that were already set.
            set { pokazKolumneKasowanie = value; dgOkresy.Columns["CustKasowanie"].Visible = value; }
        }

        public string KomentarzDlaWyboru
        {
            get { return lblKomentarz.Text; }
            set { lblKomentarz.Text = value; }
        }

        /// <summary>Czy operator może zmieniać zaznaczenia</summary>
        public bool PozwolNaWybieranie
        {
            get { return pozwolNaWybieranie; }
            set { pozwolNaWybieranie = value; }
        }

        /// <summary>Miesiące z zaznaczeniami</summary>
        public DSWyborOkresu.FKOkresySprawozdawczeDataTable Okresy => ds.FKOkresySprawozdawcze;

        /// <summary>
        /// Each month is selectable by default (args created with true), and a handler can turn
        /// that off. With no handler attached, every month is selectable. Ticks are reset on every
        /// refresh.
        /// </summary>
        void Odswiez()
        {
            new CntrlFunkcjeSerwisowe(upr, okres).DajOkresyDoWyboru(ds.FKOkresySprawozdawcze);
            foreach (DSWyborOkresu.FKOkresySprawozdawczeRow r in ds.FKOkresySprawozdawcze)
            {
                WyborOkresuEventArgs args = new WyborOkresuEventArgs(true, r);
                SprawdzenieMozliwosciWyboruOkresu?.Invoke(this, args);
                r.CustMoznaWybrac = args.MoznaWybrac;
                r.CustWybor = false;
                r.CustKasowanie = false;
            }
            // The grid is bound only after the flags are set, and PoOdswiezeniuDanych comes last,
            // so its handlers see the final rows and can call the UstawWyborOkresow methods.
            dgOkresy.DataSource = ds.FKOkresySprawozdawcze;
            PoOdswiezeniuDanych?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Zaznacza (albo odznacza) wybór wszystkich miesięcy, które można wybrać</summary>
        public void UstawWyborOkresowEdycja(bool wybor)
        {
            // Rows that cannot be chosen keep their current tick. PozwolNaWybieranie is not
            // checked here, so code can set ticks even when the operator cannot.
            foreach (DSWyborOkresu.FKOkresySprawozdawczeRow r in ds.FKOkresySprawozdawcze)
                if (r.CustMoznaWybrac) r.CustWybor = wybor;
        }

        /// <summary>Zaznacza (albo odznacza) kasowanie danych wszystkich miesięcy, które można wybrać</summary>
        public void UstawWyborOkresowKasowanie(bool kasowanie)
        {
            // Works like the choice method, but for the deletion flag, and only on rows that can
            // be chosen.
            foreach (DSWyborOkresu.FKOkresySprawozdawczeRow r in ds.FKOkresySprawozdawcze)
                if (r.CustMoznaWybrac) r.CustKasowanie = kasowanie;
        }
    }
}
