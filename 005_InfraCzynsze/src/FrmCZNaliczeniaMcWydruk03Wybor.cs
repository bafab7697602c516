/*
 * Collects the filters for a rent-charge summary printout: a month and year range, a component
 * group, a town, street and building cascade, and print options. The caller reads them through
 * read-only properties after the dialog closes. Load fills the group and town tables of the shared
 * dataset ds. Choosing a town reloads its streets, and choosing a street reloads its buildings.
 * Each narrower list is enabled only while the wider one is past its first entry.
 */
using System;
using System.Windows.Forms;

namespace Infra.Czynsze
{
    public partial class FrmCZNaliczeniaMcWydruk03Wybor : Form
    {
        /// <summary>
        /// Returns the form's own dataset, so the caller sees the lists that this form's handlers
        /// loaded.
        /// </summary>
        public DSCZNaliczeniaMcWydruk01 DaneWprowadzoneDS
        {
            get { return this.ds; }
        }

        public bool DaneWprowadzoneSumyNaBudynki
        {
            get { return this.chkSumyNaBudynki.Checked; }
        }

        public bool DaneWprowadzoneRbnOgolem
        {
            get { return this.rbnOgolem.Checked; }
        }

        public bool DaneWprowadzoneRbnSkladniki
        {
            get { return this.rbnSkladniki.Checked; }
        }

        /// <summary>
        /// Needs a selected group, because SelectedValue is dereferenced without a null check; Load
        /// selects index 0 for this reason.
        /// </summary>
        public string DaneWprowadzoneGrupaSkladnikow
        {
            get { return cmbGrupaSkladnikow.SelectedValue.ToString(); }
        }

        public int DaneWprowadzoneNrMiasta
        {
            get
            {
                // -1 is returned when no town is selected or the value is not an int, because the
                // failed cast is swallowed below.
                int nrMiasta = -1;

                try
                {
                    nrMiasta = (int)this.cmbMiasto.SelectedValue;
                }
                catch { }

                return nrMiasta;
            }
        }

        public int DaneWprowadzoneKodUlicy
        {
            get
            {
                // Same -1 fallback: after the first town entry is chosen, cmbUlica is set to index
                // -1, so this returns -1.
                int kodUlicy = -1;

                try
                {
                    kodUlicy = (int)this.cmbUlica.SelectedValue;
                }
                catch { }

                return kodUlicy;
            }
        }

        public string DaneWprowadzoneBudynek
        {
            get
            {
                string numerBudynku = "";

                try
                {
                    // Index 0 ("Wszystkie") yields an empty string, so entries from index 1 on
                    // pass a building code; no selection (-1) also yields an empty string.
                    if ((this.cmbBudynek.SelectedIndex <= 0))
                    {
                        numerBudynku = "";
                    }
                    else
                    {
                        numerBudynku = this.cmbBudynek.SelectedValue.ToString();
                    }
                }
                catch { }

                return numerBudynku;
            }
        }

        /// <summary>
        /// Year and month values come straight from the numeric editors, converted to int.
        /// </summary>
        public int DaneWprowadzoneRokOd
        {
            get { return Convert.ToInt32(this.nudRokOd.Value); }
        }

        public int DaneWprowadzoneRokDo
        {
            get { return Convert.ToInt32(this.nudRokDo.Value); }
        }
        
        public int DaneWprowadzoneMcOd
        {
            get { return Convert.ToInt32(this.nudMcOd.Value); }
        }

        public int DaneWprowadzoneMcDo
        {
            get { return Convert.ToInt32(this.nudMcDo.Value); }
        }

        public FrmCZNaliczeniaMcWydruk03Wybor()
        {
            InitializeComponent();
            // Both ends of the range start at today's year and month, so the default range covers
            // just the current month.
            nudRokOd.Value = DateTime.Today.Year;
            nudMcOd.Value = DateTime.Today.Month;
            nudRokDo.Value = DateTime.Today.Year;
            nudMcDo.Value = DateTime.Today.Month;
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            // Setting DialogResult is what makes ShowDialog return Cancel to the caller; Close
            // then ends the dialog.
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The caller uses the OK result to decide whether to read the properties.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void FrmCZNaliczeniaMcWydruk03Wybor_Load(object sender, EventArgs e)
        {
            // The order matters: each table is filled before its combo's index is set. Selecting
            // town index 0 fires cmbMiasto_SelectedValueChanged, which loads the streets.
            CZGrupySkladnikow.DajGrupyDlaTypu(
                'K',
                this.ds,
                this.ds.GrupySkladnikow.TableName);

            cmbGrupaSkladnikow.SelectedIndex = 0;

            CZBudynki.DajMiasta(this.ds, this.ds.Miasta.TableName);

            this.cmbMiasto.SelectedIndex = 0;
        }

        private void cmbMiasto_SelectedValueChanged(object sender, EventArgs e)
        {
            // Streets are reloaded for the new town before the street combo's state is changed, so
            // the selection below refers to the new list.
            CZSlUlic.DajUlice(
                this.ds,
                this.ds.Ulice.TableName,
                (int)this.cmbMiasto.SelectedValue);

            if (this.cmbMiasto.SelectedIndex == 0)
            {
                this.cmbUlica.SelectedIndex = -1;
                this.cmbUlica.Enabled = false;
                this.cmbBudynek.SelectedIndex = -1;
                this.cmbBudynek.Enabled = false;
            }
            else
            {
                this.cmbUlica.Enabled = true;
                // Selecting the first street fires cmbUlica_SelectedValueChanged, which loads the
                // buildings.
                this.cmbUlica.SelectedIndex = 0;
            }

        }

        private void cmbUlica_SelectedValueChanged(object sender, EventArgs e)
        {
            // A null value appears when the street selection was cleared to -1. The building list
            // is then disabled without a query.
            if (this.cmbUlica.SelectedValue == null)
            {
                this.cmbBudynek.SelectedIndex = -1;
                this.cmbBudynek.Enabled = false;
                return;
            }

            // The buildings are loaded for the selected town and street pair. The cast requires a
            // town to be selected at this point.
            CZBudynki.DajWszystkoDlaMiastaUlicyTylkoKody(
               (int)this.cmbMiasto.SelectedValue,
               (int)this.cmbUlica.SelectedValue,
               this.ds,
               this.ds.Budynki.TableName);

            if (this.cmbUlica.SelectedIndex == 0)
            {
                this.cmbBudynek.SelectedIndex = -1;
                this.cmbBudynek.Enabled = false;
            }
            else
            {
                this.cmbBudynek.Enabled = true;
                this.cmbBudynek.SelectedIndex = 0;
            }

        }
    }
}
