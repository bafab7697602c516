/*
 * Lets the user pick a group of downloaded documents, a month, a year and whether to take only
 * documents not yet posted, then exposes the choice through XidokObceGrupa, McRok and CzyNowe.
 * OtworzFrmFKDokObceDoDekretacjiParam fills the combo box from the groups of the given period in
 * the same order as the rows of ds, so a combo index is also a row index. Przyjmij relies on that
 * order to turn the selection into a group object. The caller should read the properties only
 * after an OK result.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.XInfra;

namespace Infra.NFK.ObceSystemy
{
    /// <summary>
    /// Wybór grupy pobieranych dokumentów, miesiąca i roku dokumentów do dekretacji, oraz czy tylko niezadekretowane.
    /// Grupa podana symbolem (rodzaj i numer systemu, np. "S1") jest wybrana od razu; z autoexecute okno się nie pokazuje.
    /// </summary>
    public partial class FrmDokObceDoDekretacjiParam : Form
    {
        private XOkresy okres;
        private DSObceSystemy ds;

        public XIDokObceGrupy XidokObceGrupa { get; private set; }
        public Formy.MiesiacRok McRok { get { return new Formy.MiesiacRok((int)numMies.Value, (int)numRok.Value); } }
        public bool CzyNowe { get { return chkNowe.Checked; } }

        public FrmDokObceDoDekretacjiParam(XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
        }

        /// <summary>
        /// The grupa symbol is compared with GrupaDokRodzSystemu followed by PodgrupaNrSystemu,
        /// e.g. "S" and "1" give "S1". With autoexecute and a match, the dialog is never shown and
        /// OK is returned at once.
        /// </summary>
        public DialogResult OtworzFrmFKDokObceDoDekretacjiParam(IWin32Window oknoRodzica, XOkresy okresO, CntrlObceSystemy cntrl, int mies, int rok, string grupa, bool autoexecute)
        {
            ds = new DSObceSystemy();
            XIDokObceGrupy.DajWszystkoOkresO(ds, okresO.okresO);
            foreach (DSObceSystemy.XIDokObceGrupyRow r in ds.XIDokObceGrupy)
                cmbGrupa.Items.Add(r.GrupaDokRodzSystemu + r.PodgrupaNrSystemu + " " + (r.IsNazwaGrupyDokumentowNull() ? "" : r.NazwaGrupyDokumentow));
            // FirstOrDefault gives null when no row matches, and IndexOf of null is -1, so an
            // unknown or null symbol falls back to the first item below.
            int indeks = grupa == null ? -1 : ds.XIDokObceGrupy.Rows.IndexOf(ds.XIDokObceGrupy.FirstOrDefault(r => r.GrupaDokRodzSystemu + r.PodgrupaNrSystemu == grupa));
            // With an empty list the selection stays at -1, and btnOK_Click then refuses to close.
            cmbGrupa.SelectedIndex = indeks >= 0 ? indeks : (cmbGrupa.Items.Count > 0 ? 0 : -1);
            // A zero or negative rok or mies falls back to today's year or month.
            numRok.Value = rok > 0 ? rok : DateTime.Today.Year;
            numMies.Value = mies > 0 ? mies : DateTime.Today.Month;
            chkNowe.Checked = true;
            if (autoexecute && indeks >= 0)
            {
                Przyjmij();
                return DialogResult.OK;
            }
            return ShowDialog(oknoRodzica);
        }

        private void Przyjmij()
        {
            // This is valid only while the combo items and the table rows share one order and
            // SelectedIndex is not -1.
            XidokObceGrupa = XIDokObceGrupy.DataRow2XIDokObceGrupy(ds.XIDokObceGrupy.Rows[cmbGrupa.SelectedIndex]);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cmbGrupa.SelectedIndex < 0)
            {
                MessageBox.Show(this, "Wybierz grupę dokumentów.", "Dokumenty do dekretacji");
                return;
            }
            Przyjmij();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
