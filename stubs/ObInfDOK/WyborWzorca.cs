// Stand-in for ObInfDOK's template chooser (Start.WybierzWzorzec): the templates of a category and type
// (table DOKWzorce) to pick one from; with the right to edit (Wzorce.BezPrawaDoEdycji false) templates are
// also added, changed in the template editor and deleted here.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ObInfDOK
{
    public class FrmWyborWzorca : Form
    {
        readonly string kategoria, typ;
        readonly DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
        readonly Button btnWybierz = new Button { Name = "btnWybierz", Text = "&Wybierz" };
        readonly Button btnDopisz = new Button { Name = "btnDopisz", Text = "&Dopisz" };
        readonly Button btnZmien = new Button { Name = "btnZmien", Text = "&Zmień" };
        readonly Button btnUsun = new Button { Name = "btnUsun", Text = "&Usuń" };
        readonly Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

        /// <summary>Kod wybranego wzorca; "" gdy nie wybrano</summary>
        public string Wybrany { get; private set; } = "";

        public FrmWyborWzorca(string kategoria, string typ)
        {
            this.kategoria = kategoria;
            this.typ = typ;
            Text = "Wzorce dokumentów: " + kategoria + " / " + typ;
            Size = new Size(600, 400);
            StartPosition = FormStartPosition.CenterParent;
            var przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            przyciski.Controls.AddRange(new Control[] { btnZamknij, btnUsun, btnZmien, btnDopisz, btnWybierz });
            Controls.Add(grid);
            Controls.Add(przyciski);
            CancelButton = btnZamknij;
            btnDopisz.Visible = btnZmien.Visible = btnUsun.Visible = !Wzorce.BezPrawaDoEdycji;
            btnWybierz.Click += (s, e) => { if (Kod() != null) { Wybrany = Kod(); DialogResult = DialogResult.OK; } };
            grid.CellDoubleClick += (s, e) => btnWybierz.PerformClick();
            btnDopisz.Click += (s, e) => Dopisz();
            btnZmien.Click += (s, e) => { if (Kod() != null && new WzorceCntrl().EdytujNowyLubIstniejacyWzorzec(kategoria, typ, Kod(), Nazwa(), 0, this)) Wczytaj(); };
            btnUsun.Click += (s, e) => Usun();
            Load += (s, e) => Wczytaj();
        }

        string Kod() => grid.CurrentRow == null ? null : grid.CurrentRow.Cells["Kod"].Value.ToString();
        string Nazwa() => grid.CurrentRow == null ? "" : grid.CurrentRow.Cells["Nazwa"].Value.ToString();

        void Wczytaj()
        {
            grid.DataSource = Start.Baza().PolDajDT_DA("select Kod, Nazwa from DOKWzorce where Kategoria=@0 and Typ=@1 order by Kod",
                kategoria, DbType.AnsiString, kategoria.Length, typ, DbType.AnsiString, typ.Length);
        }

        void Dopisz()
        {
            using (var okno = new Form { Text = "Nowy wzorzec", ClientSize = new Size(320, 100), StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                var txtKod = new TextBox { Name = "txtKod", Location = new Point(80, 10), Width = 220, MaxLength = 50 };
                var txtNazwa = new TextBox { Name = "txtNazwa", Location = new Point(80, 38), Width = 220, MaxLength = 200 };
                var btnOK = new Button { Name = "btnOK", Text = "&OK", Location = new Point(144, 68), DialogResult = DialogResult.OK };
                var btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", Location = new Point(225, 68), DialogResult = DialogResult.Cancel };
                okno.Controls.AddRange(new Control[] { new Label { Text = "Kod", Location = new Point(10, 13), AutoSize = true }, txtKod,
                    new Label { Text = "Nazwa", Location = new Point(10, 41), AutoSize = true }, txtNazwa, btnOK, btnAnuluj });
                okno.AcceptButton = btnOK;
                okno.CancelButton = btnAnuluj;
                if (okno.ShowDialog(this) != DialogResult.OK || txtKod.Text.Trim() == "")
                    return;
                if (Wzorce.DajTresc(kategoria, typ, txtKod.Text.Trim()) != null)
                {
                    MessageBox.Show(this, "Wzorzec o kodzie " + txtKod.Text.Trim() + " już istnieje", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (new WzorceCntrl().EdytujNowyLubIstniejacyWzorzec(kategoria, typ, txtKod.Text.Trim(), txtNazwa.Text.Trim(), 0, this))
                    Wczytaj();
            }
        }

        void Usun()
        {
            string kod = Kod();
            if (kod == null || MessageBox.Show(this, "Usunąć wzorzec " + kod + "?", "Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            Start.Baza().PolBezW("delete from DOKWzorce where Kategoria=@0 and Typ=@1 and Kod=@2",
                kategoria, DbType.AnsiString, kategoria.Length, typ, DbType.AnsiString, typ.Length, kod, DbType.AnsiString, kod.Length);
            Wczytaj();
        }
    }

    /// <summary>Ustawienia wydruku dokumentu (liczba egzemplarzy, drukarka)</summary>
    public class UstawieniaDrukowaniaWorda
    {
        public int NumCopies { get; set; } = 1;
        public string Printer { get; set; } = "";
    }
}
