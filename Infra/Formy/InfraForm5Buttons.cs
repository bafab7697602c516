/*
 * Same pattern as the four-button strip, with a fifth button, Drukuj, for dictionary windows; each
 * Click is forwarded as an event of the strip. The lowercase properties return the same Button
 * objects as the Btn properties. InfraBindingNavigator is a BindingNavigator built without its
 * standard items.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>
    /// Pasek przycisków okna słownika: OK, Dopisz, Zmień, Usuń, Drukuj, każdy z własnym zdarzeniem.
    /// </summary>
    public class InfraForm5Buttons : UserControl
    {
        public Button BtnOk { get; } = new Button { Name = "btnOk", Text = "&OK", Size = new Size(75, 23) };
        public Button BtnDopisz { get; } = new Button { Name = "btnDopisz", Text = "&Dopisz", Size = new Size(75, 23) };
        public Button BtnZmien { get; } = new Button { Name = "btnZmien", Text = "&Zmień", Size = new Size(75, 23) };
        public Button BtnUsun { get; } = new Button { Name = "btnUsun", Text = "&Usuń", Size = new Size(75, 23) };
        /// <summary>
        /// R is the access key because D is already taken by Dopisz.
        /// </summary>
        public Button BtnDrukuj { get; } = new Button { Name = "btnDrukuj", Text = "D&rukuj", Size = new Size(75, 23) };

        public event EventHandler OkClick, DopiszClick, ZmienClick, UsunClick, DrukujClick;

        /// <summary>Przyciski pod nazwami kontrolek (jak je wołają okna)</summary>
        public Button btnDopisz => BtnDopisz;
        /// <summary>
        /// Like btnDopisz, these return the very same Button instances as the Btn properties, so
        /// changes made through either name act on one button.
        /// </summary>
        public Button btnZmien => BtnZmien;
        public Button btnUsun => BtnUsun;

        public InfraForm5Buttons()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, Margin = new Padding(0) };
            panel.Controls.AddRange(new Control[] { BtnOk, BtnDopisz, BtnZmien, BtnUsun, BtnDrukuj });
            Controls.Add(panel);
            Size = new Size(398, 24);
            // Handlers are attached once, in the constructor; without a subscriber, a click is a
            // no-op.
            BtnOk.Click += (s, e) => OkClick?.Invoke(this, e);
            BtnDopisz.Click += (s, e) => DopiszClick?.Invoke(this, e);
            BtnZmien.Click += (s, e) => ZmienClick?.Invoke(this, e);
            BtnUsun.Click += (s, e) => UsunClick?.Invoke(this, e);
            BtnDrukuj.Click += (s, e) => DrukujClick?.Invoke(this, e);
        }

        /// <summary>Czy przycisk OK jest widoczny (okno w trybie wyboru).</summary>
        public bool BtnOkVisible
        {
            get { return BtnOk.Visible; }
            set { BtnOk.Visible = value; }
        }

        /// <summary>Pokazuje przycisk OK (okno w trybie wyboru).</summary>
        public void _PokazOK()
        {
            // Only shows the button; BtnOkVisible works in both directions.
            BtnOk.Visible = true;
        }
    }

    /// <summary>Nawigator rekordów listy okna.</summary>
    public class InfraBindingNavigator : BindingNavigator
    {
        /// <summary>
        /// false: the navigator starts empty, without the standard move, add and delete items.
        /// </summary>
        public InfraBindingNavigator() : base(false)
        {
        }
    }
}
