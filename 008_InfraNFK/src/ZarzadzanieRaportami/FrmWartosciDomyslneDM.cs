/*
 * Lets the user edit report parameter values in a grid with one row per parameter: symbol and name
 * are read-only, and only the value can be edited. The caller assigns DaneWprowadzone before
 * showing the dialog, which clones the given parameters and fills the rows in order. After OK it
 * reads DaneWprowadzone back, and the getter copies each row's value cell into the matching clone.
 * The three subclasses only forward their arguments to the base constructor.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// Zmiana wartości parametrów raportu (wartości domyślnych funkcji FKWartDomyslnePar): parametr, jego nazwa
    /// i wartość do zmiany. OK oddaje zmienione kopie parametrów w DaneWprowadzone (okresy kolumn bez zmian).
    /// </summary>
    public class FrmWartosciDomyslneDM : Form
    {
        protected readonly Uprawnienia upr;
        protected readonly CntrlZarzadzanieRaportami cntrl;
        protected readonly KodOpis funkcja;
        protected readonly bool parametryOperatora;
        protected readonly XOkresy okres;
        /// <summary>
        /// Starts as an empty array, so reading DaneWprowadzone before any assignment returns an
        /// empty array rather than null.
        /// </summary>
        private FKWartDomyslnePar[] dane = new FKWartDomyslnePar[0];
        private readonly DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };

        public FrmWartosciDomyslneDM(Uprawnienia upr, CntrlZarzadzanieRaportami cntrl, KodOpis funkcja, bool parametryOperatora, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.funkcja = funkcja;
            this.parametryOperatora = parametryOperatora;
            this.okres = okres;
            Text = "Parametry: " + funkcja.Kod + " " + funkcja.Opis;
            Size = new Size(720, 480);
            StartPosition = FormStartPosition.CenterParent;
            grid.Columns.Add("Symbol", "Parametr");
            grid.Columns.Add("Nazwa", "Nazwa");
            grid.Columns.Add("Wartosc", "Wartość");
            grid.Columns["Symbol"].ReadOnly = true;
            grid.Columns["Nazwa"].ReadOnly = true;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Right-to-left flow puts the first added button, Anuluj, at the right edge with OK to
            // its left.
            FlowLayoutPanel dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            Button btnAnuluj = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel };
            Button btnOK = new Button { Name = "btnOK", Text = "OK" };
            // EndEdit commits a cell still being edited, so the last typed value reaches the
            // cell's Value before the getter reads it. OK has no DialogResult of its own, so the
            // handler sets it and closes the form.
            btnOK.Click += (s, e) => { grid.EndEdit(); DialogResult = DialogResult.OK; Close(); };
            dol.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
            Controls.Add(grid);
            Controls.Add(dol);
            CancelButton = btnAnuluj;
        }

        /// <summary>Parametry raportu: na wejściu obecne, po OK zmienione (kopie).</summary>
        public FKWartDomyslnePar[] DaneWprowadzone
        {
            get
            {
                // Row i matches dane[i] because the setter adds rows in array order; the double
                // bound stops at the shorter of the two. Each read overwrites the clones' values.
                for (int i = 0; i < dane.Length && i < grid.Rows.Count; i++)
                    dane[i].wDomWartPar = (grid.Rows[i].Cells["Wartosc"].Value as string) ?? string.Empty;
                return dane;
            }
            set
            {
                // A null value becomes an empty array. Cloning keeps the caller's objects
                // unchanged, so Cancel leaves them as they were.
                dane = (value ?? new FKWartDomyslnePar[0]).Select(p => (FKWartDomyslnePar)p.Clone()).ToArray();
                // Clears the old rows so that assigning the array again replaces them instead of
                // appending to them.
                grid.Rows.Clear();
                foreach (FKWartDomyslnePar p in dane)
                    grid.Rows.Add(p.wDomSymbPar, p.wDomNzPar, p.wDomWartPar);
            }
        }

        /// <summary>Okresy kolumn raportu; okno ich nie zmienia.</summary>
        public FKWartDomObrotyOkresy[] DaneWprowadzoneOkresy { get; set; }
    }

    /// <summary>Parametry zestawień obrotów i sald 02 i 03.</summary>
    public class FrmWartosciDomyslne2i3DM : FrmWartosciDomyslneDM
    {
        public FrmWartosciDomyslne2i3DM(Uprawnienia upr, CntrlZarzadzanieRaportami cntrl, KodOpis funkcja, bool parametryOperatora, XOkresy okres)
            : base(upr, cntrl, funkcja, parametryOperatora, okres)
        {
        }
    }

    /// <summary>Parametry dziennika FK-EWDziennik-01.</summary>
    public class FrmWartosciDomyslneDziennikowDM : FrmWartosciDomyslneDM
    {
        public FrmWartosciDomyslneDziennikowDM(Uprawnienia upr, CntrlZarzadzanieRaportami cntrl, KodOpis funkcja, bool parametryOperatora, XOkresy okres)
            : base(upr, cntrl, funkcja, parametryOperatora, okres)
        {
        }
    }

    /// <summary>Parametry dziennika FK-EWDziennik-02.</summary>
    public class FrmWartosciDomyslneDziennikow02DM : FrmWartosciDomyslneDM
    {
        public FrmWartosciDomyslneDziennikow02DM(Uprawnienia upr, CntrlZarzadzanieRaportami cntrl, KodOpis funkcja, bool parametryOperatora, XOkresy okres)
            : base(upr, cntrl, funkcja, parametryOperatora, okres)
        {
        }
    }
}
