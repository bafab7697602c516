/*
 * Strip of four fixed-size buttons laid out left to right. Each button's Click is raised again as
 * the strip's own event, with the strip as sender, so a window subscribes to OkClick and the
 * others rather than to the buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>
    /// Pasek przycisków okna: OK, Dopisz, Zmień, Usuń, każdy z własnym zdarzeniem (jak InfraForm5Buttons bez Drukuj).
    /// </summary>
    public class InfraForm4Buttons : UserControl
    {
        /// <summary>
        /// Read-only properties: windows can change a button's text, Enabled or Visible, but cannot
        /// replace the button itself.
        /// </summary>
        public Button BtnOk { get; } = new Button { Name = "btnOk", Text = "&OK", Size = new Size(75, 23) };
        public Button BtnDopisz { get; } = new Button { Name = "btnDopisz", Text = "&Dopisz", Size = new Size(75, 23) };
        public Button BtnZmien { get; } = new Button { Name = "btnZmien", Text = "&Zmień", Size = new Size(75, 23) };
        public Button BtnUsun { get; } = new Button { Name = "btnUsun", Text = "&Usuń", Size = new Size(75, 23) };

        public event EventHandler OkClick, DopiszClick, ZmienClick, UsunClick;

        public InfraForm4Buttons()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, Margin = new Padding(0) };
            panel.Controls.AddRange(new Control[] { BtnOk, BtnDopisz, BtnZmien, BtnUsun });
            Controls.Add(panel);
            Size = new Size(320, 24);
            // The sender becomes the strip and the original EventArgs pass through; with no
            // subscriber, a click does nothing.
            BtnOk.Click += (s, e) => OkClick?.Invoke(this, e);
            BtnDopisz.Click += (s, e) => DopiszClick?.Invoke(this, e);
            BtnZmien.Click += (s, e) => ZmienClick?.Invoke(this, e);
            BtnUsun.Click += (s, e) => UsunClick?.Invoke(this, e);
        }

        /// <summary>Czy przycisk OK jest widoczny (okno w trybie wyboru).</summary>
        public bool BtnOkVisible
        {
            // Hiding OK lets the flow panel close the gap, so Dopisz moves to the left edge.
            get { return BtnOk.Visible; }
            set { BtnOk.Visible = value; }
        }
    }
}
