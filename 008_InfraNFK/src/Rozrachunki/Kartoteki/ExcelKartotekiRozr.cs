/*
 * Writes one kind of kartoteka table to an Excel workbook through C1Excel. The first sheet,
 * "Dane", gets a title row followed by one column for each column marked dynamic, with rows in the
 * table's DefaultView order. A second sheet lists the report parameters as name and value pairs.
 * The workbook is built in memory and saved to the file in a single step at the end.
 */
using System;
using System.Data;
using C1.C1Excel;
using Infra.Bezpieczenstwo;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.XInfra;

namespace Infra.NFK.Rozrachunki.Kartoteki
{
    /// <summary>Eksport kartotek rozrachunków do Excela: wiersze rodzaju rozrachunków (kolumny wzorca prezentacji) do arkusza danych,
    /// parametry raportu (nazwa i wartość parametru) do arkusza parametrów</summary>
    public class ExcelKartotekiRozr
    {
        private readonly Uprawnienia upr;
        private readonly CntrlKartotekiRozr cntrl;
        private readonly XOkresy okres;

        public ExcelKartotekiRozr(Uprawnienia upr, CntrlKartotekiRozr cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
        }

        public void EksportujParametryRaportuDlaEksportuZewnetrzengo(ParametryRozr parametry, FKWartDomyslnePar[] parametryTab, XLSheet arkusz, int kolumnaNazwy, int kolumnaWartosci)
        {
            // A null parameter array leaves the sheet empty.
            if (parametryTab == null)
                return;
            for (int i = 0; i < parametryTab.Length; i++)
            {
                // One row per parameter starting at row 0, with no header row. The name falls back
                // to the symbol when the name is null or empty.
                arkusz[i, kolumnaNazwy].Value = string.IsNullOrEmpty(parametryTab[i].wDomNzPar) ? parametryTab[i].wDomSymbPar : parametryTab[i].wDomNzPar;
                arkusz[i, kolumnaWartosci].Value = parametryTab[i].wDomWartPar;
            }
        }

        /// <summary>Zapisuje do pliku arkusz danych (kolumny wzorca tabeli rodzaju rozrachunków, z tytułami) i arkusz parametrów</summary>
        public void ZapiszDoExcela(string nazwaPliku, ParametryRozr parametry, FKWartDomyslnePar[] parametryTab, DSKartotekiRozr ds, string rodzajRozr, Infra.Standardy.IRaportPostepu reporter)
        {
            C1XLBook excel = new C1XLBook();
            XLSheet dane = excel.Sheets[0];
            dane.Name = "Dane";
            DataTable tabela = ds.DajTabeleDlaRodzajuRozr(rodzajRozr);
            int kolumna = 0;
            foreach (DataColumn c in tabela.Columns)
            {
                // Only columns marked dynamic are written. kolumna advances only for those, so the
                // sheet columns stay contiguous with no gaps for skipped columns.
                if (!c.ExtendedProperties.ContainsKey(DSKartotekiRozr.KluczKolumnaDynamiczna))
                    continue;
                // The title comes from the name property and falls back to the column name.
                dane[0, kolumna].Value = c.ExtendedProperties[DSKartotekiRozr.KluczKolumnaNazwa] as string ?? c.ColumnName;
                int wiersz = 1;
                // DefaultView is used, so the rows follow the view's current sort and filter. Data
                // starts at row 1, just below the title.
                foreach (DataRowView w in tabela.DefaultView)
                    dane[wiersz++, kolumna].Value = w.Row.IsNull(c) ? null : w.Row[c];
                kolumna++;
            }
            // The parameter names go to column 0 and their values to column 1 of the added sheet.
            EksportujParametryRaportuDlaEksportuZewnetrzengo(parametry, parametryTab, excel.Sheets.Add("Parametry"), 0, 1);
            excel.Save(nazwaPliku);
        }
    }
}
