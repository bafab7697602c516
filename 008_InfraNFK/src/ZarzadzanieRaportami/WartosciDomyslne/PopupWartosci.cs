/*
 * Base popup for editing one report-parameter value. Subclasses add radio options, check lists,
 * combo lists or number boxes to a vertical panel in their constructors, fill lists from the
 * database in Przygotuj, and expose the value through their own properties. PokazPopup stores the
 * permissions, calls Przygotuj, shows the window modally below a control and reports cancel or
 * error to a callback. The static Wybrany, Zaznacz and Zaznaczone helpers convert between controls
 * and KodOpis codes, and Czesci splits a value joined with '|'.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne
{
    /// <summary>
    /// Okno podręczne (popup) zmiany jednej wartości parametru raportu, otwierane pod klikniętą kontrolką:
    /// kontrolki wartości (wybór jednej z opcji, wielu, lista, liczba), OK i Anuluj. Po zamknięciu wołana jest
    /// podana metoda z PopupEventArgs (czy anulowano). Okna poszczególnych parametrów dziedziczą z niego.
    /// </summary>
    public class PopupWartosci : Form
    {
        /// <summary>
        /// Period that subclasses pass to their queries as okres.okresO.
        /// </summary>
        protected readonly XOkresy okres;
        /// <summary>
        /// Set only by PokazPopup, so it is null in constructors and available in Przygotuj.
        /// </summary>
        protected Uprawnienia upr;
        protected readonly FlowLayoutPanel pnlWartosci = new FlowLayoutPanel();
        private readonly Button btnOK = new Button();
        private readonly Button btnAnuluj = new Button();

        public PopupWartosci(XOkresy okres)
        {
            this.okres = okres;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // Manual placement lets the Location computed in PokazPopup take effect.
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlWartosci.FlowDirection = FlowDirection.TopDown;
            pnlWartosci.AutoSize = true;
            pnlWartosci.Dock = DockStyle.Top;
            pnlWartosci.Padding = new Padding(6);
            // The right-to-left flow puts the first added button, Anuluj, at the right edge, with
            // OK to its left.
            FlowLayoutPanel dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnAnuluj.Text = "Anuluj";
            btnAnuluj.DialogResult = DialogResult.Cancel;
            dol.Controls.Add(btnAnuluj);
            dol.Controls.Add(btnOK);
            Controls.Add(pnlWartosci);
            Controls.Add(dol);
            // Each button's DialogResult closes the modal window and becomes the ShowDialog
            // result; Enter and Esc trigger OK and Anuluj.
            AcceptButton = btnOK;
            CancelButton = btnAnuluj;
        }

        /// <summary>Pokazuje okno pod kontrolką; po zamknięciu woła zakonczenie (CzyAnulowano, gdy nie OK).</summary>
        public void PokazPopup(Uprawnienia upr, Control kontrolka, EventHandler<PopupEventArgs> zakonczenie)
        {
            // Stored before Przygotuj because subclass overrides read upr.Login to load the
            // operator's lists.
            this.upr = upr;
            Exception blad = null;
            // Starts as Cancel, so an exception from Przygotuj or ShowDialog is reported as
            // cancelled.
            DialogResult wynik = DialogResult.Cancel;
            try
            {
                Przygotuj();
                if (kontrolka != null)
                    Location = kontrolka.PointToScreen(new Point(0, kontrolka.Height));
                // The control's form becomes the owner; with no control the dialog gets no
                // explicit owner.
                wynik = ShowDialog(kontrolka == null ? null : kontrolka.FindForm());
            }
            catch (Exception exc)
            {
                blad = exc;
            }
            // A caught exception reaches the caller only through PopupEventArgs; without a
            // callback nothing reports it.
            if (zakonczenie != null)
                zakonczenie(this, new PopupEventArgs(wynik != DialogResult.OK, blad));
        }

        /// <summary>Wypełnienie kontrolek przed pokazaniem (np. wykazy z bazy); nadpisywane przez okna parametrów.</summary>
        protected virtual void Przygotuj()
        {
        }

        protected RadioButton[] DodajWybor(params KodOpis[] opcje)
        {
            RadioButton[] r = opcje.Select(o => new RadioButton { Text = o.Opis, Tag = o.Kod, AutoSize = true }).ToArray();
            pnlWartosci.Controls.AddRange(r);
            // Checking the first option gives Wybrany a code from the start; with no options
            // nothing is checked and it returns null.
            if (r.Length > 0) r[0].Checked = true;
            return r;
        }

        protected static string Wybrany(RadioButton[] opcje)
        {
            RadioButton r = opcje.FirstOrDefault(o => o.Checked);
            // Null when no option is checked, for example after Zaznacz with an unknown code.
            return r == null ? null : (string)r.Tag;
        }

        protected static void Zaznacz(RadioButton[] opcje, string kod)
        {
            // Every option is assigned, so an unknown or null code unchecks all of them.
            foreach (RadioButton r in opcje)
                r.Checked = (string)r.Tag == kod;
        }

        protected CheckedListBox DodajWiele(params KodOpis[] opcje)
        {
            // Height is 16 per item plus 8, capped at 200: 5 items give 88, and 15 items would
            // give 248 and are cut to 200.
            CheckedListBox l = new CheckedListBox { CheckOnClick = true, Width = 320, Height = Math.Min(16 * opcje.Length + 8, 200) };
            l.Items.AddRange(opcje.Cast<object>().ToArray());
            l.DisplayMember = "Opis";
            pnlWartosci.Controls.Add(l);
            return l;
        }

        protected static string[] Zaznaczone(CheckedListBox lista)
        {
            // Items must be KodOpis; codes come back in list order.
            return lista.CheckedItems.Cast<KodOpis>().Select(k => k.Kod).ToArray();
        }

        protected static void Zaznacz(CheckedListBox lista, string[] kody)
        {
            // kody must not be null; codes missing from the list are ignored, and every item not
            // named is unchecked.
            for (int i = 0; i < lista.Items.Count; i++)
                lista.SetItemChecked(i, kody.Contains(((KodOpis)lista.Items[i]).Kod));
        }

        protected ComboBox DodajListe(string etykieta, params KodOpis[] opcje)
        {
            pnlWartosci.Controls.Add(new Label { Text = etykieta, AutoSize = true });
            // DropDownList allows only listed items; every item must be KodOpis, because Wybrany
            // and Zaznacz cast them.
            ComboBox c = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 320, DisplayMember = "Opis", ValueMember = "Kod" };
            c.Items.AddRange(opcje.Cast<object>().ToArray());
            pnlWartosci.Controls.Add(c);
            return c;
        }

        protected static string Wybrany(ComboBox lista)
        {
            KodOpis k = lista.SelectedItem as KodOpis;
            return k == null ? null : k.Kod;
        }

        protected static void Zaznacz(ComboBox lista, string kod)
        {
            // When no item has the code, or the code is null, the selection is set to null and
            // cleared.
            lista.SelectedItem = lista.Items.Cast<KodOpis>().FirstOrDefault(k => k.Kod == kod);
        }

        protected NumericUpDown DodajLiczbe(string etykieta, int min, int max)
        {
            pnlWartosci.Controls.Add(new Label { Text = etykieta, AutoSize = true });
            NumericUpDown n = new NumericUpDown { Minimum = min, Maximum = max, Width = 80 };
            pnlWartosci.Controls.Add(n);
            return n;
        }

        /// <summary>Części wartości parametru rozdzielone '|'.</summary>
        protected static string[] Czesci(string wartosc)
        {
            // Null becomes empty text, so the result always has at least one element: null gives
            // one empty part, and WALW||N gives three parts with an empty middle one.
            return (wartosc ?? "").Split('|');
        }
    }
}
