/*
 * Prints chosen accounting documents, each followed by its postings. PokazWyborParametrow opens
 * the print window and stores the grid filter, and then one of the PokazWydruk overloads shows the
 * report. The key-list overload builds a DSDzienniki holding just those documents from the
 * installation print templates and passes it to the data-set overload. That overload flattens the
 * data into one table: a text row per document taken from the document template columns, then rows
 * copying the posting template columns, and a final row with the Wn and Ma totals. This table also
 * defines the report columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Report;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.Dzienniki.Wydruk;
using Infra.NFK.Pomocnicze;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Typy;
using Infra.XInfra;
using Wydruki.Prezentacja;

namespace Infra.NFK.Dzienniki.WydrukDowodow
{
    /// <summary>
    /// Wydruk dowodów: każdy dowód (wiersz dziennika dowodów) i pod nim jego dekrety (kolumny wzorca dziennika dekretów),
    /// na końcu suma dekretów Wn i Ma. Najpierw PokazWyborParametrow (okno wydruku), potem PokazWydruk.
    /// </summary>
    public class RptDziennikiDowody : Form
    {
        private readonly Uprawnienia upr;
        private readonly CntrlDzienniki cntrl;
        private readonly XOkresy okres;
        private readonly C1Report rptRaportWyboru = new C1Report { ReportName = "raportWyboru" };
        private readonly C1Report rptDetale = new C1Report { ReportName = "Wydruk dowodów" };
        private readonly BindingSource bds = new BindingSource();
        /// <summary>
        /// Null until PokazWyborParametrow runs; the data-set PokazWydruk throws while it is null.
        /// </summary>
        private FrmWydruk cWydruk;
        /// <summary>
        /// Grid filter written in the column names of the document table; it is applied to
        /// ds.Dowody in PokazWydruk.
        /// </summary>
        private string filtr;

        public RptDziennikiDowody(Uprawnienia upr, CntrlDzienniki cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
        }

        public bool PokazWyborParametrow(string filtrSiatki, Dictionary<string, string> tablicaNazwWTXZNazwami, IWin32Window oknoRodzica)
        {
            filtr = filtrSiatki;
            // "WYDRUK_DOWODOW" names the print definition here and is also the function symbol
            // that the key-list PokazWydruk puts into the parameters.
            cWydruk = new FrmWydruk(oknoRodzica, upr, "NFK", "WYDRUK_DOWODOW", rptRaportWyboru, null, null, null, rptDetale, null, bds, null, okres);
            if (cWydruk.Anuluj)
            {
                cWydruk.Dispose();
                return false;
            }
            return true;
        }

        /// <summary>Wydruk wskazanych dowodów wg instalacyjnych wzorców wydruku dowodów (dekrety, dowody)</summary>
        public void PokazWydruk(KluczDowodu[] dowody, IWin32Window oknoRodzica)
        {
            int okresO = okres.okresO;
            ParametryDziennikow parametry = new ParametryDziennikow();
            parametry.FunkcjaSymbol = "WYDRUK_DOWODOW";
            FKDziennikiWzorce wzDekrety = cntrl.DajWzorzecInstalacyjnegoWydrukuDowodow_Dekrety(okresO);
            FKDziennikiWzorce wzDowody = cntrl.DajWzorzecInstalacyjnegoWydrukuDowodow_Dowody(okresO);
            // A missing installation template leaves that side's template symbol null.
            parametry.WzorzecPrezentacjiDekrety = wzDekrety == null ? null : wzDekrety.wzrDzSymb;
            parametry.WzorzecPrezentacjiDowody = wzDowody == null ? null : wzDowody.wzrDzSymb;
            parametry.WyborDokMetoda = WyborDokumentowMetodaEnum.ListaDowodow;
            parametry.WyborDokListaDowodow = dowody;
            // With an empty list the period stays unset, and the header then falls back to the
            // bounds of okres.
            if (dowody.Length > 0)
            {
                // The period runs from the smallest to the largest RokMiesiac among the documents,
                // using RokMiesiac's own ordering.
                parametry.OkresOd = dowody.Select(d => new RokMiesiac(d.Rok, d.Mies)).Min();
                parametry.OkresDo = dowody.Select(d => new RokMiesiac(d.Rok, d.Mies)).Max();
            }
            DSDzienniki ds = new DSDzienniki();
            // Posting columns, then document columns, are created from the two templates before
            // any data is loaded, so DajDaneDzienniki has columns to fill.
            cntrl.UtworzKolumnyDzienniki(parametry, ds, "DEKRETY");
            cntrl.UtworzKolumnyDzienniki(parametry, ds, "DOWODY");
            cntrl.DajDaneDzienniki(parametry, ds, null);
            // No grid widths are passed here, so every column keeps its default width.
            PokazWydruk(parametry, ds, null, oknoRodzica);
        }

        /// <summary>Wydruk dowodów z dziennika dowodów ds (po filtrze operatora) z ich dekretami</summary>
        public void PokazWydruk(ParametryDziennikow parametry, DSDzienniki ds, Dictionary<string, int> szerokosciKolumn, IWin32Window oknoRodzica)
        {
            if (cWydruk == null)
                throw new InvalidOperationException("Przed wydrukowaniem trzeba wywołać PokazWyborParametrow!");
            // Only dynamic template columns take part in the printout, for both postings and
            // documents.
            DataColumn[] kolumnyDekretow = ds.Dekrety.Columns.Cast<DataColumn>()
                .Where(k => k.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDynamiczna)).ToArray();
            DataColumn[] kolumnyDowodow = ds.Dowody.Columns.Cast<DataColumn>()
                .Where(k => k.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDynamiczna)).ToArray();

            // Tabela wydruku: wiersz dowodu (opis z kolumn wzorca dowodów), pod nim jego dekrety.
            DataTable wydruk = new DataTable("WydrukDowodow");
            // "Dowod" holds the document text. Posting rows leave it empty and document rows leave
            // the posting columns empty, so a single table alternates both kinds of row.
            wydruk.Columns.Add("Dowod", typeof(string));
            foreach (DataColumn k in kolumnyDekretow)
                wydruk.Columns.Add(k.ColumnName, k.DataType).Caption = k.ExtendedProperties[DSDzienniki.KluczKolumnaNazwa] as string ?? k.ColumnName;

            // Takes only data rows (sum level 0) of the document table, narrowed by the operator
            // filter when one is set, ordered by year, month and number. For example, the filter
            // "X = 1" gives "CustPoziomSumy = 0 AND (X = 1)".
            DataView dowody = new DataView(ds.Dowody, "CustPoziomSumy = 0" + (string.IsNullOrEmpty(filtr) ? "" : " AND (" + filtr + ")"),
                "Rok, Mies, DowodNr", DataViewRowState.CurrentRows);
            decimal sumaWN = 0, sumaMA = 0;
            foreach (DataRowView dowod in dowody)
            {
                DataRow w = wydruk.NewRow();
                // Joins the document number and the document template values with single spaces,
                // dropping empty and repeated texts. Number "12/A" with column values "12/A", ""
                // and "Sale" prints "12/A Sale".
                w["Dowod"] = string.Join(" ", new[] { dowod["DowodNr"].ToString() }.Concat(kolumnyDowodow.Select(k => dowod[k.ColumnName].ToString()))
                    .Where(s => s.Length > 0).Distinct());
                wydruk.Rows.Add(w);
                // Totals come from the FKDekrety rows that match the document's period, year,
                // month and number, with null amounts counted as zero; the ordering does not
                // change the sums.
                foreach (DSDzienniki.FKDekretyRow dekret in ds.FKDekrety.Where(d => d.OkresO == Convert.ToInt32(dowod["OkresO"]) && d.Rok == Convert.ToInt32(dowod["Rok"])
                    && d.Mies == Convert.ToInt32(dowod["Mies"]) && d.DowodNr == dowod["DowodNr"].ToString()).OrderBy(d => d.NrPozycjiKs).ThenBy(d => d.NrDekretu))
                {
                    sumaWN += dekret.IsDekretKwotaWNNull() ? 0 : dekret.DekretKwotaWN;
                    sumaMA += dekret.IsDekretKwotaMANull() ? 0 : dekret.DekretKwotaMA;
                }
                // Printed posting rows come from the Dekrety journal table, data rows only,
                // matched on the same key. Single quotes in the number are doubled so that a
                // number such as O'K stays a valid filter literal.
                foreach (DataRow dekret in ds.Dekrety.Select("CustPoziomSumy = 0 AND OkresO = " + dowod["OkresO"] + " AND Rok = " + dowod["Rok"]
                    + " AND Mies = " + dowod["Mies"] + " AND DowodNr = '" + dowod["DowodNr"].ToString().Replace("'", "''") + "'"))
                {
                    DataRow d = wydruk.NewRow();
                    foreach (DataColumn k in kolumnyDekretow)
                        d[k.ColumnName] = dekret[k.ColumnName];
                    wydruk.Rows.Add(d);
                }
            }
            DataRow suma = wydruk.NewRow();
            // Format "n" prints group separators and two decimals in the current culture.
            suma["Dowod"] = "Razem Wn " + sumaWN.ToString("n") + ", Ma " + sumaMA.ToString("n");
            wydruk.Rows.Add(suma);

            MenedzerKolumnRaportu menDetale = new MenedzerKolumnRaportu(rptDetale, SectionTypeEnum.Detail);
            // Report columns are the document text first, then the posting template columns in
            // table order.
            menDetale.DodajKolumne(new KolumnaDziennika(wydruk.Columns["Dowod"], false));
            foreach (DataColumn k in kolumnyDekretow)
            {
                KolumnaDziennika kol = new KolumnaDziennika(wydruk.Columns[k.ColumnName], false);
                int szerokosc;
                // Widths are looked up by posting column name and multiplied by 15 where given;
                // with a null dictionary all columns keep their defaults.
                if (szerokosciKolumn != null && szerokosciKolumn.TryGetValue(k.ColumnName, out szerokosc))
                    kol.StylKolumny.Width = szerokosc * 15;
                menDetale.DodajKolumne(kol);
            }
            rptRaportWyboru.Fields.Add("lblTytul", "Wydruk dowodów", 0, 0, 8000, 300);
            rptRaportWyboru.Fields.Add("lblOkres", "Za okres " + (parametry.OkresOd.HasValue ? parametry.OkresOd.Value.ToString() : okres.dataOd.ToShortDateString())
                + " - " + (parametry.OkresDo.HasValue ? parametry.OkresDo.Value.ToString() : okres.dataDo.ToShortDateString()), 0, 300, 8000, 300);

            // The built table is bound directly with no sort or filter, so rows print in the order
            // they were added.
            bds.DataSource = wydruk;
            rptDetale.DataSource.Recordset = bds;
            cWydruk.PokazInformacjeOFiltrzeWStopce = false;
            cWydruk.ShowDialog(oknoRodzica);
            cWydruk.Dispose();
        }
    }
}
