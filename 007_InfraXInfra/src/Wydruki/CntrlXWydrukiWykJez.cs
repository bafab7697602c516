/*
 * Builds a WinForms window in which a user translates the five title texts of one report, reading
 * and writing XWydrukiWykJez. DajOkno creates the grid and calls ZmienJezyk, which loads the PL
 * row and the chosen language's row side by side. Every finished cell edit calls Zapisz, which
 * writes all five translations together. Zapisz inserts a new language row copied from PL when
 * none exists, and updates the existing row otherwise.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Wydruki.Podstawy
{
    /// <summary>
    /// Tłumaczenie tekstów jednego wydruku modułu (XWydrukiWykJez): okno z tekstami wersji PL i ich tłumaczeniem
    /// w wybranym języku; zmiana tłumaczenia zapisuje się od razu (brak wersji języka: zakładana z wersji PL).
    /// </summary>
    public class CntrlXWydrukiWykJez
    {
        private readonly Uprawnienia upr;
        private readonly string symbolModulu;
        private readonly string symbolWydruku;
        private readonly XOkresy okres;
        private string jezyk;
        private DataGridView grid;

        /// <summary>
        /// The five row labels; their order matches the index mapping in DajTeksty and Zapisz (0..3
        /// to tytul1..tytul4, 4 to tytulSkrot).
        /// </summary>
        private static readonly string[] Teksty = { "Tytuł 1", "Tytuł 2", "Tytuł 3", "Tytuł 4", "Tytuł skrócony" };

        public CntrlXWydrukiWykJez(Uprawnienia upr, string symbolModulu, string symbolWydruku, XOkresy okres)
        {
            this.upr = upr;
            this.symbolModulu = symbolModulu;
            this.symbolWydruku = symbolWydruku;
            this.okres = okres;
        }

        /// <summary>Symbole wydruków modułu pasujące do maski (np. "FK-EW-DZIENNIK-%").</summary>
        public static string[] DajSymboleWydrukowZMaski(string symbolModulu, string maska)
        {
            return XWydrukiWykJez.DajSymbole(symbolModulu, maska);
        }

        /// <summary>Okno tłumaczenia tekstów wydruku na język.</summary>
        public Form DajOkno(string jezyk)
        {
            Form frm = new Form { Text = symbolWydruku, Size = new Size(640, 260) };
            // Users cannot add or delete rows, so the grid always holds exactly Teksty.Length
            // rows, which Zapisz reads by index.
            grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
            grid.Columns.Add("Tekst", "Tekst");
            grid.Columns.Add("PL", "PL");
            grid.Columns.Add("Tlumaczenie", "Tłumaczenie");
            grid.Columns["Tekst"].ReadOnly = true;
            grid.Columns["PL"].ReadOnly = true;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Each edit saves all five translations, not just the edited cell; the other two
            // columns are read-only, so only the translation column triggers real changes.
            grid.CellEndEdit += (s, e) => Zapisz();
            frm.Controls.Add(grid);
            ZmienJezyk(jezyk);
            return frm;
        }

        /// <summary>Pokazuje tłumaczenie na inny język.</summary>
        public void ZmienJezyk(string jezyk)
        {
            this.jezyk = jezyk;
            // Before DajOkno only the language is stored; the grid fills when DajOkno calls this
            // method.
            if (grid == null)
                return;
            string[] pl = DajTeksty(XWydrukiWykJez.DajObiekt("PL", symbolModulu, symbolWydruku));
            // When no row exists for the language, DajTeksty returns five nulls, so the
            // translation cells start empty.
            string[] tl = DajTeksty(XWydrukiWykJez.DajObiekt(jezyk, symbolModulu, symbolWydruku));
            grid.Rows.Clear();
            for (int i = 0; i < Teksty.Length; i++)
                grid.Rows.Add(Teksty[i], pl[i], tl[i]);
            grid.Columns["Tlumaczenie"].HeaderText = "Tłumaczenie (" + jezyk + ")";
        }

        private static string[] DajTeksty(XWydrukiWykJez w)
        {
            return w == null ? new string[5] : new[] { w.tytul1, w.tytul2, w.tytul3, w.tytul4, w.tytulSkrot };
        }

        private void Zapisz()
        {
            // The PL version is never written here; with PL selected, edits change only the grid.
            // The comparison ignores letter case.
            if (string.IsNullOrEmpty(jezyk) || jezyk.ToUpper() == "PL")
                return;
            string[] t = new string[Teksty.Length];
            for (int i = 0; i < t.Length; i++)
                t[i] = grid.Rows[i].Cells["Tlumaczenie"].Value as string;
            XWydrukiWykJez w = XWydrukiWykJez.DajObiekt(jezyk, symbolModulu, symbolWydruku);
            bool nowy = w == null;
            if (nowy)
            {
                // A new language row copies every PL field (description, version, method and so
                // on) before its language and creation time are set. Without a PL row, only the
                // module and report symbols are filled.
                w = XWydrukiWykJez.DajObiekt("PL", symbolModulu, symbolWydruku) ?? new XWydrukiWykJez { symbolModulu = symbolModulu, symbolWydruku = symbolWydruku };
                w.syJezyka = jezyk;
                w.dataCzasZaloz = DateTime.Now;
            }
            w.tytul1 = t[0]; w.tytul2 = t[1]; w.tytul3 = t[2]; w.tytul4 = t[3]; w.tytulSkrot = t[4];
            w.dataCzas = DateTime.Now;
            // The choice between insert and update comes only from whether DajObiekt found a row
            // at the start of this call.
            if (nowy) w.Dopisz(); else w.Modyfikuj();
        }
    }
}
