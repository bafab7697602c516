/*
 * Helpers for tests of the 007 windows: they find controls by name through Okna, click, type, tick
 * and select grid rows. They also run scalar SQL through the database access of Srodowisko.Upr,
 * passing parameters as flat triples of value, type and length.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;

namespace Infra.Tests.P007_XInfra
{
    /// <summary>Obsługa okien słowników 007 w testach</summary>
    static class Pomoc
    {
        /// <summary>
        /// Taken anew from Srodowisko.Upr on each use.
        /// </summary>
        public static DostepBd Db => Srodowisko.Upr.DajDostepBd();
        public static void Klik(Form f, string przycisk) => Okna.Kontrolka<Button>(f, przycisk).PerformClick();
        /// <summary>
        /// Sets Text directly, without keyboard messages, so key handling on the control does not
        /// run.
        /// </summary>
        public static void Wpisz(Form f, string pole, string tekst) => Okna.Kontrolka<Control>(f, pole).Text = tekst;
        /// <summary>Wpisuje tekst w pole znak po znaku, jak klawiatura (WM_CHAR); zaznaczony dotychczasowy tekst zastępuje</summary>
        public static void Pisz(TextBox pole, string tekst)
        {
            pole.Focus();
            // Selecting all makes the first typed character replace the old text.
            pole.SelectAll();
            // WndProc is protected, so it is called by reflection. Each character is sent as the
            // wParam of a WM_CHAR message.
            foreach (char z in tekst)
                typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(pole, new object[] { Message.Create(pole.Handle, 0x0102, (System.IntPtr)z, System.IntPtr.Zero) });
        }
        public static void Zaznacz(Form f, bool wartosc, string pole) => Okna.Kontrolka<CheckBox>(f, pole).Checked = wartosc;
        /// <summary>
        /// Throws if the grid is bound to anything other than a DataTable.
        /// </summary>
        public static DataTable Tabela(Form f, string siatka = "grid") => (DataTable)Okna.Kontrolka<DataGridView>(f, siatka).DataSource;

        /// <summary>Ustawia siatkę na wierszu, w którym kolumna ma podaną wartość</summary>
        public static void Wiersz(Form f, string kolumna, object wartosc, string siatka = "grid")
        {
            DataGridView g = Okna.Kontrolka<DataGridView>(f, siatka);
            // Compares text forms, so an int key such as 1466 matches the cell. First throws if no
            // row matches.
            DataGridViewRow r = g.Rows.Cast<DataGridViewRow>().First(x => Equals(((DataRowView)x.DataBoundItem)[kolumna].ToString(), wartosc.ToString()));
            // CurrentCell must be a visible cell, so the first visible one is used.
            g.CurrentCell = r.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
        }

        public static int Ile(string sql, params object[] p) => Db.PolDajInt(sql, p);
        public static string Str(string sql, params object[] p) => Db.PolDajStr(sql, p);
        /// <summary>
        /// One parameter triple: the value, the AnsiString type and the string's length as the
        /// size.
        /// </summary>
        public static object[] T(string s) => new object[] { s, DbType.AnsiString, s.Length };
    }
}
