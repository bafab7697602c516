// Stand-in for ObInfDOK.WzorceCntrl: the template editor. Opens the template of the given category, type
// and code (or a new one under the given name), lets the user change it and saves it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObInfDOK
{
    public class WzorceCntrl
    {
        /// <summary>
        /// Edycja wzorca: istniejący wzorzec o kodzie wczytuje, nieistniejący zakłada pod nazwą; zapisuje po "Zapisz".
        /// Zwraca true, gdy wzorzec zapisano.
        /// </summary>
        public bool EdytujNowyLubIstniejacyWzorzec(string kategoria, string typ, string kod, string nazwa, int wersja = 0, IWin32Window wlasciciel = null)
        {
            string tresc = Wzorce.DajTresc(kategoria, typ, kod);
            using (var okno = new FrmWzorzec(nazwa, tresc ?? ""))
            {
                if (okno.ShowDialog(wlasciciel) != DialogResult.OK)
                    return false;
                Wzorce.Zapisz(kategoria, typ, kod, okno.Nazwa, okno.Tresc);
                return true;
            }
        }

        /// <summary>Okno wzorców kategorii i typu ustawionych w Wzorce (SetKategoria, SetTyp); zwraca kod wybranego albo ""</summary>
        public string Szukaj(IWin32Window wlasciciel)
        {
            return Start.WybierzWzorzec(Wzorce.Kategoria, Wzorce.Typ, wlasciciel);
        }
    }

    /// <summary>Okno edycji treści wzorca (znaczniki pisze się &lt;&lt;NAZWA&gt;&gt;)</summary>
    public class FrmWzorzec : Form
    {
        readonly TextBox txtNazwa = new TextBox { Name = "txtNazwa", Dock = DockStyle.Top };
        readonly TextBox txtTresc = new TextBox { Name = "txtTresc", Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, AcceptsReturn = true, AcceptsTab = true };
        readonly Button btnZapisz = new Button { Name = "btnZapisz", Text = "&Zapisz", DialogResult = DialogResult.OK };
        readonly Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel };

        public FrmWzorzec(string nazwa, string tresc)
        {
            Text = "Wzorzec: " + nazwa;
            Size = new Size(700, 500);
            StartPosition = FormStartPosition.CenterParent;
            txtNazwa.Text = nazwa;
            txtTresc.Text = tresc;
            var przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            przyciski.Controls.Add(btnAnuluj);
            przyciski.Controls.Add(btnZapisz);
            Controls.Add(txtTresc);
            Controls.Add(txtNazwa);
            Controls.Add(przyciski);
            AcceptButton = null;
            CancelButton = btnAnuluj;
        }

        public string Nazwa => txtNazwa.Text;
        public string Tresc => txtTresc.Text;
    }
}
