// Stand-in for the ComponentOne C1Input controls (C1.Win.C1Input): C1DropDownControl, C1DateEdit and
// C1NumericEdit, text boxes with drop-down, modal and up/down buttons at their right edge.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public class C1DropDownControl : C1TextBox
    {
        private readonly FlowLayoutPanel przyciski = new FlowLayoutPanel
        {
            Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false,
            Margin = Padding.Empty, Padding = Padding.Empty, FlowDirection = FlowDirection.LeftToRight
        };
        private DropDownControlButtonFlags visibleButtons;

        public C1DropDownControl()
        {
            ButtonImages = new DropDownControlButtonImages();
            ButtonImages.Zmiana += (s, e) => UtworzPrzyciski();
            Controls.Add(przyciski);
            VisibleButtons = DropDownControlButtonFlags.DropDown;
        }

        public DropDownControlButtonImages ButtonImages { get; }
        /// <summary>Name of the Form class shown under the control when its drop-down button is pressed.</summary>
        public string DropDownFormClassName { get; set; }

        public DropDownControlButtonFlags VisibleButtons
        {
            get => visibleButtons;
            set { visibleButtons = value; UtworzPrzyciski(); }
        }

        private void UtworzPrzyciski()
        {
            przyciski.Controls.Clear();
            if ((visibleButtons & DropDownControlButtonFlags.UpDown) != 0)
            {
                przyciski.Controls.Add(Przycisk("\u25B2", null, () => KrokWartosci(1)));
                przyciski.Controls.Add(Przycisk("\u25BC", null, () => KrokWartosci(-1)));
            }
            // Clicking the modal button does nothing here. In C1Input it raises the
            // ModalButtonClick event.
            if ((visibleButtons & DropDownControlButtonFlags.Modal) != 0)
                przyciski.Controls.Add(Przycisk("...", ButtonImages.ModalImage, () => { }));
            if ((visibleButtons & DropDownControlButtonFlags.DropDown) != 0)
                przyciski.Controls.Add(Przycisk("\u25BE", ButtonImages.DropImage, Rozwin));
        }

        private Button Przycisk(string tekst, Image obraz, Action akcja)
        {
            var b = new Button { Width = 16, Height = Math.Max(ClientSize.Height, 14), Margin = Padding.Empty, Padding = Padding.Empty, TabStop = false, FlatStyle = FlatStyle.Flat };
            b.FlatAppearance.BorderSize = 0;
            if (obraz != null && obraz.Width > 1) b.Image = obraz; else { b.Text = tekst; b.Font = new Font(FontFamily.GenericSansSerif, 6f); }
            b.Click += (s, e) => { if (!ReadOnly && Enabled) { Focus(); akcja(); } };
            return b;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            foreach (Control c in przyciski.Controls) c.Height = Math.Max(ClientSize.Height, 14);
        }

        /// <summary>Up/down buttons and arrow keys: a step of the value.</summary>
        protected virtual void KrokWartosci(int kierunek) { }

        /// <summary>Opens the drop-down: the form named by DropDownFormClassName, shown under the control.</summary>
        protected virtual void Rozwin()
        {
            if (string.IsNullOrEmpty(DropDownFormClassName)) return;
            var typ = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(DropDownFormClassName, false)).FirstOrDefault(t => t != null);
            if (typ == null || !typeof(Form).IsAssignableFrom(typ)) return;
            var f = (Form)Activator.CreateInstance(typ);
            f.StartPosition = FormStartPosition.Manual;
            f.Location = PointToScreen(new Point(0, Height));
            f.Tag = this;
            f.Show(FindForm());
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if ((visibleButtons & DropDownControlButtonFlags.UpDown) != 0 && !ReadOnly && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
            {
                KrokWartosci(e.KeyCode == Keys.Up ? 1 : -1);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down)) { if (!ReadOnly) Rozwin(); e.Handled = true; }
            base.OnKeyDown(e);
        }
    }

    public class C1DateEdit : C1DropDownControl
    {
        public C1DateEdit()
        {
            DataType = typeof(DateTime);
            FormatType = FormatTypeEnum.ShortDate;
        }

        public DropDownCalendar Calendar { get; } = new DropDownCalendar();

        protected override void KrokWartosci(int kierunek)
        {
            UpdateValueWithCurrentText();
            Value = (Value is DateTime d ? d : DateTime.Today).AddDays(kierunek);
        }

        /// <summary>A month calendar under the control; the chosen day becomes the value.</summary>
        protected override void Rozwin()
        {
            UpdateValueWithCurrentText();
            var kal = new MonthCalendar { MaxSelectionCount = 1, ShowToday = Calendar.ShowToday, FirstDayOfWeek = Calendar.FirstDayOfWeek };
            try { kal.MinDate = Calendar.MinDate; kal.MaxDate = Calendar.MaxDate; } catch (ArgumentException) { }
            if (Value is DateTime d && d >= kal.MinDate && d <= kal.MaxDate) kal.SetDate(d);
            var host = new ToolStripControlHost(kal) { Margin = Padding.Empty, Padding = Padding.Empty };
            var rozwijane = new ToolStripDropDown { Padding = Padding.Empty };
            rozwijane.Items.Add(host);
            kal.DateSelected += (s, e) => { Value = e.Start.Date; rozwijane.Close(); };
            rozwijane.Show(this, new Point(0, Height));
        }
    }

    public class C1NumericEdit : C1DropDownControl
    {
        public C1NumericEdit()
        {
            DataType = typeof(decimal);
            FormatType = FormatTypeEnum.NumericEdit;
            VisibleButtons = DropDownControlButtonFlags.UpDown;
            Value = 0m;
        }

        public decimal Increment { get; set; } = 1m;
        /// <summary>
        /// Stored only; OnKeyPress never reads it and filters keys by its own fixed set of
        /// characters. In C1Input these flags choose which special keys act on the number.
        /// </summary>
        public NumericInputKeyFlags NumericInputKeys { get; set; }

        protected override void KrokWartosci(int kierunek)
        {
            UpdateValueWithCurrentText();
            decimal v = Value == DBNull.Value || Value == null ? 0m : Convert.ToDecimal(Value);
            Value = v + kierunek * Increment;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && "-+.,".IndexOf(e.KeyChar) < 0 && !char.IsWhiteSpace(e.KeyChar)) e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
