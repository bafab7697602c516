/*
 * Modal dialog for the yearly ZSWA export: year, report number, correction flag, document date,
 * and either one registered person or all of them. Before the layout is built, the constructor
 * fills the person list from the XKOP records of XKPConst.SymbolXNagObEw. After ShowDialog returns
 * OK the caller reads the properties, and Xkop loads the chosen person's object again on every
 * read.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.XInfra.XKP;

namespace Infra.KP.ExportZUS
{
    /// <summary>Warunki eksportu ZSWA: rok, numer raportu, korekta, data dokumentu, osoba (albo wszystkie osoby)</summary>
    public class FrmKPEXPZUS_ZSWA_Wybor : Form
    {
        private readonly Uprawnienia upr;
        private readonly XOkresy okres;
        private readonly NumericUpDown nudRok;
        private readonly TextBox txtNrRaportu = new TextBox { Name = "txtNrRaportu", Text = "01", Width = 60 };
        private readonly CheckBox chkKorekta = new CheckBox { Name = "chkKorekta", Text = "Korekta", AutoSize = true };
        private readonly DateTimePicker dtpDataDok = UkladOkna.Data("dtpDataDok", DateTime.Today);
        private readonly ComboBox cmbOsoba = new ComboBox { Name = "cmbOsoba", DropDownStyle = ComboBoxStyle.DropDownList, Width = 320 };
        private readonly Button btnOK = new Button { Name = "btnOK", Text = "OK" };
        private readonly Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj" };

        public FrmKPEXPZUS_ZSWA_Wybor(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
            // Created in the constructor rather than at the field, because the default year comes
            // from okres.dataOd, or from today when okres is null. A year outside 1990..2100 makes
            // the NumericUpDown throw.
            nudRok = UkladOkna.Liczba("nudRok", 1990, 2100, (okres?.dataOd ?? DateTime.Today).Year);
            Text = "Eksport dokumentów ZSWA";
            Width = 500;
            Height = 280;
            // The first entry has an empty code, which Xkop turns into null, meaning all persons.
            // SelectedIndex = 0 below makes it the default.
            cmbOsoba.Items.Add(new Infra.Typy.KodOpis("", "wszystkie osoby"));
            DataSet ds = XKOP.DajWszystko(new DataSet(), XKPConst.SymbolXNagObEw);
            foreach (DataRow r in ds.Tables["XKOP"].Rows)
                cmbOsoba.Items.Add(new Infra.Typy.KodOpis(r["NrEwid"].ToString(), (r["Nazwisko"] + " " + r["Imie1"]).Trim()));
            cmbOsoba.SelectedIndex = 0;
            UkladOkna.Wiersze(this, ("Rok:", nudRok), ("Numer raportu:", txtNrRaportu), ("", chkKorekta), ("Data dokumentu:", dtpDataDok), ("Osoba:", cmbOsoba));
            UkladOkna.Przyciski(this, btnOK, btnAnuluj);
        }

        /// <summary>
        /// Returns when OK or Anuluj closes the dialog. The properties below keep reading the
        /// controls afterwards.
        /// </summary>
        public DialogResult OtworzKPEXPZUS_ZSWA_Wybor(IWin32Window oknoRodzica) => ShowDialog(oknoRodzica);

        public int RokRaportu => (int)nudRok.Value;
        public string NrRaportu => txtNrRaportu.Text.Trim();
        public bool Korekta => chkKorekta.Checked;
        public DateTime DataDok => dtpDataDok.Value.Date;

        /// <summary>Wybrana osoba; null - wszystkie</summary>
        public XKOP Xkop
        {
            get
            {
                string nr = UkladOkna.Kod(cmbOsoba);
                // A non-empty code is NrEwid text turned back into an int for XKOP.DajObiekt.
                // int.Parse throws if that text is not a whole number.
                return nr == "" ? null : XKOP.DajObiekt(XKPConst.SymbolXNagObEw, int.Parse(nr));
            }
        }
    }
}
