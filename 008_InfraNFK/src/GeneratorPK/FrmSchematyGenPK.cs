/*
 * Lists the generator schemes of the current period. It allows deleting but not adding or
 * changing, and with the OK button turned on it acts as a picker. Wczytaj reloads the dataset
 * through CntrlGeneratorPK and puts the cursor on the scheme given in DaneWprowadzone. When the
 * form closes with OK, the row held in the base class's wybrany is converted back into
 * DaneWprowadzone.
 */
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.NFK.Pomocnicze;
using Infra.XInfra;

namespace Infra.NFK.GeneratorPK
{
    /// <summary>
    /// Wykaz schematów generatora PK okresu: przegląd i usunięcie schematu; z dostępnym przyciskiem OK także wybór schematu
    /// </summary>
    public class FrmSchematyGenPK : FrmSlownikNFK
    {
        readonly Uprawnienia upr;
        readonly CntrlGeneratorPK cntrl;
        readonly XOkresy okres;
        readonly DSSchematyGenPK ds = new DSSchematyGenPK();

        public FrmSchematyGenPK(Uprawnienia upr, CntrlGeneratorPK cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            Text = "Schematy generatora PK";
            // The scheme list here is view-and-delete only, so the add and change buttons are
            // hidden.
            btnDodaj.Visible = false;
            btnZmien.Visible = false;
            // DaneWprowadzone is replaced only after an OK close with a row chosen. Otherwise it
            // keeps the scheme given before opening.
            FormClosed += (s, e) => { if (DialogResult == DialogResult.OK && wybrany != null) DaneWprowadzone = FKGeneratorPKWykaz.DataRow2FKGeneratorPKWykaz(wybrany); };
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        /// <summary>Czy okno służy do wyboru schematu (przycisk OK)</summary>
        public bool PrzyciskOKDostepny
        {
            get { return btnWybierz.Visible; }
            // Showing the OK button also makes it the default button, so Enter picks the current
            // scheme. Hiding it removes that default.
            set { btnWybierz.Visible = value; AcceptButton = value ? btnWybierz : null; }
        }

        /// <summary>Schemat zaznaczony przy otwarciu, a po OK schemat wybrany</summary>
        public FKGeneratorPKWykaz DaneWprowadzone { get; set; }

        protected override void Wczytaj()
        {
            // The dataset is cleared first, so reloading does not add the rows a second time.
            ds.Clear();
            cntrl.DajDaneWykazIDefinicjaSchematu(okres.okresO, ds);
            grid.DataSource = ds.FKGeneratorPKWykaz;
            // The cursor moves to the row whose PKSymbol matches the preset scheme. If several
            // rows match, the last one wins, and with no match the grid keeps its default
            // position.
            if (DaneWprowadzone != null)
                foreach (DataGridViewRow w in grid.Rows)
                    if ((string)w.Cells["PKSymbol"].Value == DaneWprowadzone.pKSymbol)
                        grid.CurrentCell = w.Cells["PKSymbol"];
        }

        protected override void Usun(DataRow r)
        {
            cntrl.UsunWykazSchematu(FKGeneratorPKWykaz.DataRow2FKGeneratorPKWykaz(r));
        }
    }
}
