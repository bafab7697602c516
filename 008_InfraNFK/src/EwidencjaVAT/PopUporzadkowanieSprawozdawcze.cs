/*
 * Adds a reporting-order checkbox to the ordering pop-up: the constructor puts the box among
 * pnlWartosci's controls, Przygotuj loads it from UporzadkowanieSprawozdawcze and shows
 * UporzadkowanieSprawozdawczeDefinicja as its tooltip, and closing with OK copies the box back, so
 * callers set both properties before showing the form and read the flag after it closes.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.XInfra;

namespace Infra.NFK.EwidencjaVAT
{
    /// <summary>
    /// Uporządkowanie rejestru VAT: sprawozdawcze (wg wariantu wydruku) albo, gdy je odznaczono,
    /// wprowadzone lub wg definicji jak w <see cref="PopUporzadkowanie"/>.
    /// </summary>
    public class PopUporzadkowanieSprawozdawcze : PopUporzadkowanie
    {
        private readonly CheckBox chkSprawozdawcze;

        public PopUporzadkowanieSprawozdawcze(XOkresy okres) : base(okres)
        {
            chkSprawozdawcze = new CheckBox { Text = "Uporządkowanie sprawozdawcze", AutoSize = true };
            pnlWartosci.Controls.Add(chkSprawozdawcze);
            // Child index 0 moves the box to the front of the panel's control collection, ahead of
            // the controls the base form added there.
            pnlWartosci.Controls.SetChildIndex(chkSprawozdawcze, 0);
        }

        /// <summary>Czy zastosować uporządkowanie sprawozdawcze</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UporzadkowanieSprawozdawcze { get; set; }

        /// <summary>Tekst sortowania uporządkowania sprawozdawczego (podpowiedź)</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string UporzadkowanieSprawozdawczeDefinicja { get; set; }

        protected override void Przygotuj()
        {
            base.Przygotuj();
            chkSprawozdawcze.Checked = UporzadkowanieSprawozdawcze;
            // A null definition gives an empty tooltip instead of none.
            new ToolTip().SetToolTip(chkSprawozdawcze, UporzadkowanieSprawozdawczeDefinicja ?? "");
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Any other result, such as Cancel, leaves the property as it was before the form
            // opened.
            if (DialogResult == DialogResult.OK)
                UporzadkowanieSprawozdawcze = chkSprawozdawcze.Checked;
        }
    }
}
