using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>
    /// Panel zwijany: u góry zawsze widoczna ZawartoscGora z przyciskiem zwijania/rozwijania z prawej,
    /// pod nią ZawartoscRozwinieta, widoczna, gdy panel jest rozwinięty (Rozwiniety). Zwinięty panel ma
    /// wysokość samej górnej części.
    /// </summary>
    public class InfraExpanderPanel : UserControl, ISupportInitialize
    {
        /// <summary>Górna część panelu: jej wysokość ustawiona w projektancie wyznacza wysokość nagłówka</summary>
        class PanelGorny : Panel
        {
            internal InfraExpanderPanel Wlasciciel;

            protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
            {
                if ((specified & BoundsSpecified.Height) != 0 && Wlasciciel != null && height > 0)
                    Wlasciciel.naglowek.Height = height;
                base.SetBoundsCore(x, y, width, height, specified);
            }
        }

        readonly Panel naglowek = new Panel { Dock = DockStyle.Top, Height = 30, Margin = Padding.Empty };
        readonly Button przycisk = new Button { Dock = DockStyle.Right, Width = 30, TabStop = false, FlatStyle = FlatStyle.Flat, Text = "\u25B2" };
        readonly PanelGorny gora = new PanelGorny { Dock = DockStyle.Fill, Margin = Padding.Empty, Name = "ZawartoscGora" };
        readonly Panel rozwinieta = new Panel { Dock = DockStyle.Fill, Margin = Padding.Empty, Name = "ZawartoscRozwinieta" };
        bool rozwiniety = true;
        bool pozwol = true;
        bool pokazPrzycisk = true;
        int wysokoscRozwinieta;

        public InfraExpanderPanel()
        {
            gora.Wlasciciel = this;
            przycisk.FlatAppearance.BorderSize = 0;
            przycisk.Click += (s, e) => { if (pozwol) Rozwiniety = !Rozwiniety; };
            naglowek.Controls.Add(gora);
            naglowek.Controls.Add(przycisk);
            Controls.Add(rozwinieta);
            Controls.Add(naglowek);
        }

        /// <summary>Zawsze widoczna górna część panelu</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Panel ZawartoscGora => gora;

        /// <summary>Część widoczna tylko w panelu rozwiniętym</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Panel ZawartoscRozwinieta => rozwinieta;

        /// <summary>Zmiana stanu rozwinięcia (nazwa jak w wywołujących)</summary>
        public event EventHandler RozwinietyChaged;

        /// <summary>Czy panel jest rozwinięty</summary>
        public bool Rozwiniety
        {
            get { return rozwiniety; }
            set
            {
                if (value == rozwiniety) return;
                rozwiniety = value;
                if (!value)
                {
                    wysokoscRozwinieta = Height;
                    rozwinieta.Visible = false;
                    Height = naglowek.Height;
                }
                else
                {
                    rozwinieta.Visible = true;
                    if (wysokoscRozwinieta > naglowek.Height) Height = wysokoscRozwinieta;
                }
                przycisk.Text = value ? "\u25B2" : "\u25BC";
                RozwinietyChaged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Czy użytkownik może zwijać i rozwijać panel</summary>
        public bool PozwolNaZwijanieRozwijanie
        {
            get { return pozwol; }
            set { pozwol = value; przycisk.Enabled = value; }
        }

        /// <summary>Czy widać przycisk zwijania/rozwijania</summary>
        public bool PokazPrzyciskZwijaniaRozwijania
        {
            get { return pokazPrzycisk; }
            set { pokazPrzycisk = value; przycisk.Visible = value; }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
