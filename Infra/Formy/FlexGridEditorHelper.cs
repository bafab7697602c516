using System;
using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>
    /// Opakowanie kontrolki (Edytor) używanej jako edytor komórki siatki (C1FlexGrid.Editor): panel, który siatka
    /// układa nad komórką; tekst panelu to wartość dla komórki (ustawiony jawnie albo tekst edytora).
    /// DostosujSzerokoscDoKolumny = false: panel zachowuje swoją szerokość.
    /// </summary>
    public class FlexGridEditorHelper : Panel
    {
        Control edytor;
        string tekst;

        public FlexGridEditorHelper()
        {
            AutoSize = true;
        }

        /// <summary>Kontrolka edytująca wartość komórki</summary>
        public Control Edytor
        {
            get { return edytor; }
            set
            {
                edytor = value;
                if (edytor == null) return;
                if (edytor.Parent != this) Controls.Add(edytor);
                edytor.Dock = DockStyle.Fill;
            }
        }

        /// <summary>Czy panel przyjmuje szerokość kolumny komórki</summary>
        public bool DostosujSzerokoscDoKolumny { get; set; } = true;

        /// <summary>Wartość dla komórki: ustawiona jawnie albo tekst edytora</summary>
        public override string Text
        {
            get { return tekst ?? edytor?.Text ?? ""; }
            set { tekst = value; }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible) { tekst = null; edytor?.Focus(); }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            edytor?.Focus();
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (!DostosujSzerokoscDoKolumny && (specified & BoundsSpecified.Width) != 0 && Width > 0)
                width = Width;
            base.SetBoundsCore(x, y, width, height, specified);
        }
    }
}
