/*
 * A selection-only dictionary form for choosing a CAS tag for one account and tag number. The
 * caller sets NrZnacznika, Konto and optionally DaneWprowadzone after construction. Wczytaj asks
 * the controller for the matching tags, and Obiekt stores the chosen row in DaneWprowadzone, where
 * the caller reads it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.GarmeTor
{
    /// <summary>Wybór znacznika CAS dla konta (numer znacznika 1..3 decyduje o dostępnych znacznikach)</summary>
    public class CasTagForm : FrmSlownikBaza
    {
        readonly CasTagController cntrl;
        readonly CasTagDataSet ds = new CasTagDataSet();

        public CasTagForm(Uprawnienia upr, CasTagController cntrl, XOkresy okres) : base("Słownik znaczników CAS")
        {
            this.cntrl = cntrl;
            // Add, change and delete are hidden, leaving only choosing, which Enter triggers.
            btnDodaj.Visible = btnZmien.Visible = btnUsun.Visible = false;
            btnWybierz.Visible = true;
            AcceptButton = btnWybierz;
            // Deferred to Shown because the properties it reads are set after the constructor
            // returns.
            Shown += (s, e) => UstawNaWybranym();
        }

        /// <summary>Numer znacznika (1..3)</summary>
        public int NrZnacznika { get; set; }
        /// <summary>Konto, dla którego wybiera się znacznik</summary>
        public XTPKOpis Konto { get; set; }
        /// <summary>Znacznik wskazany na początku i wybrany</summary>
        public CasTag DaneWprowadzone { get; set; }

        void UstawNaWybranym()
        {
            Text = "Znacznik CAS " + NrZnacznika + " konta " + Konto?.konto;
            if (DaneWprowadzone == null) return;
            foreach (DataGridViewRow r in grid.Rows)
                if (((DataRowView)r.DataBoundItem)["ZnacznikCAS"].ToString() == DaneWprowadzone.znacznikCAS) grid.CurrentCell = r.Cells[0];
        }

        protected override DataTable Wczytaj()
        {
            cntrl.DajDane(ds, NrZnacznika, Konto);
            return ds.XSlZnacznikiCAS;
        }

        protected override object Obiekt(DataRow wiersz)
        {
            DaneWprowadzone = CasTag.DataRow2XSlZnacznikiCAS(wiersz);
            return DaneWprowadzone;
        }
    }
}
