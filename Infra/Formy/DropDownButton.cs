using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>Wybrane polecenie przycisku z listą poleceń (DropDownButton): jego numer na liście Commands</summary>
    public class DropDownClickEventArgs : EventArgs
    {
        public DropDownClickEventArgs(int akcja)
        {
            Akcja = akcja;
        }

        /// <summary>Numer polecenia (od 0) na liście Commands przycisku</summary>
        public int Akcja { get; }
    }

    /// <summary>
    /// Przycisk z listą poleceń: kliknięcie strzałki z prawej (albo całego przycisku, gdy ZawszeRozwijajMenu)
    /// rozwija listę Commands, kliknięcie przycisku wykonuje polecenie domyślne (AkcjaDomyslna).
    /// Wybrane polecenie zgłasza CommandClick z jego numerem.
    /// </summary>
    public class DropDownButton : Button
    {
        /// <summary>Obsługa wybranego polecenia</summary>
        public delegate void DropDownClick(object sender, DropDownClickEventArgs args);

        const int SzerokoscStrzalki = 16;
        readonly ContextMenuStrip menu = new ContextMenuStrip();
        string[] polecenia = new string[0];
        bool klikStrzalki;

        public DropDownButton()
        {
            menu.ItemClicked += (s, e) =>
            {
                int akcja = menu.Items.IndexOf(e.ClickedItem);
                menu.Close();
                if (akcja >= 0) OnCommandClick(new DropDownClickEventArgs(akcja));
            };
        }

        /// <summary>Wybór polecenia z listy albo polecenia domyślnego</summary>
        public event DropDownClick CommandClick;

        /// <summary>Napis przycisku</summary>
        public string ButtonText
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>Polecenia listy rozwijanej, w kolejności numerów akcji</summary>
        public string[] Commands
        {
            get { return polecenia; }
            set
            {
                polecenia = value ?? new string[0];
                menu.Items.Clear();
                foreach (string p in polecenia) menu.Items.Add(p);
                Invalidate();
            }
        }

        /// <summary>Numer polecenia wykonywanego kliknięciem przycisku (poza strzałką)</summary>
        public int AkcjaDomyslna { get; set; }

        /// <summary>Kliknięcie w dowolnym miejscu przycisku rozwija listę poleceń</summary>
        public bool ZawszeRozwijajMenu { get; set; }

        /// <summary>Włącza albo wyłącza polecenie listy o podanym numerze</summary>
        public void SetMenuItemEnabled(int akcja, bool wlaczone)
        {
            if (akcja >= 0 && akcja < menu.Items.Count) menu.Items[akcja].Enabled = wlaczone;
        }

        protected virtual void OnCommandClick(DropDownClickEventArgs e)
        {
            CommandClick?.Invoke(this, e);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            klikStrzalki = polecenia.Length > 0 && mevent.X >= Width - SzerokoscStrzalki;
            base.OnMouseDown(mevent);
        }

        protected override void OnClick(EventArgs e)
        {
            bool strzalka = klikStrzalki;
            klikStrzalki = false;
            base.OnClick(e);
            if (polecenia.Length == 0) return;
            if (ZawszeRozwijajMenu || strzalka || AkcjaDomyslna < 0 || AkcjaDomyslna >= polecenia.Length)
                menu.Show(this, new Point(0, Height));
            else if (menu.Items[AkcjaDomyslna].Enabled)
                OnCommandClick(new DropDownClickEventArgs(AkcjaDomyslna));
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (polecenia.Length == 0) return;
            int x = Width - SzerokoscStrzalki / 2 - 4, y = Height / 2 - 1;
            Color kolor = Enabled ? ForeColor : SystemColors.GrayText;
            using (SolidBrush pedzel = new SolidBrush(kolor))
                pevent.Graphics.FillPolygon(pedzel, new[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
            using (Pen pioro = new Pen(SystemColors.ControlDark))
                pevent.Graphics.DrawLine(pioro, Width - SzerokoscStrzalki, 4, Width - SzerokoscStrzalki, Height - 5);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) menu.Dispose();
            base.Dispose(disposing);
        }
    }
}
