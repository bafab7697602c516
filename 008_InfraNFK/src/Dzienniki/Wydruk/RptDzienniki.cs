/*
 * Prints one journal table as a C1Report. The caller first opens the print window through one of
 * the two PokazWyborParametrowDzienniki methods, which store the grid filter, the column-name map
 * and the chosen language in fields. It then calls PokazWydruk with the data set. PokazWydruk
 * turns each dynamic column of the chosen table into a report column, with a Polish or translated
 * caption and the grid's width, and writes the title, period and filter lines onto the selection
 * report. The BindingSource copies the grid's sort and row filter, so the printed rows match what
 * the operator saw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Report;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.Dzienniki.TlumaczWydruku;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.XInfra;
using Wydruki.Prezentacja;

namespace Infra.NFK.Dzienniki.Wydruk
{
    /// <summary>
    /// Wydruk dziennika (FK-EWDziennik-01/-02): kolumny wzorca wydruku zakładki (dekrety, dowody, rejestry, rodzaje
    /// rejestrów) w szerokościach z siatki, wiersze dziennika z sumami w uporządkowaniu siatki, po filtrze operatora.
    /// Najpierw PokazWyborParametrowDzienniki01/02 (okno wydruku), potem PokazWydruk.
    /// </summary>
    public class RptDzienniki : Form
    {
        private readonly Uprawnienia upr;
        private readonly CntrlDzienniki cntrl;
        private readonly XOkresy okres;
        private readonly C1Report rptRaportWyboru = new C1Report { ReportName = "raportWyboru" };
        private readonly C1Report rptDetale = new C1Report { ReportName = "Dziennik" };
        private readonly BindingSource bds = new BindingSource();
        /// <summary>
        /// Print window created in PokazWyborParametrow. It stays null until then, which
        /// PokazWydruk checks, and it is disposed after a cancel or after the dialog closes.
        /// </summary>
        private FrmWydruk cWydruk;
        /// <summary>
        /// Raw grid filter with column names in brackets; it is rewritten through tablicaNazw only
        /// for the printed description.
        /// </summary>
        private string filtr;
        private Dictionary<string, string> tablicaNazw;
        /// <summary>
        /// Print language code; it stays "PL" unless the print window reports another one.
        /// </summary>
        private string syJezyka = "PL";

        public RptDzienniki(Uprawnienia upr, CntrlDzienniki cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
        }

        public bool PokazWyborParametrowDzienniki01(string filtrSiatki, Dictionary<string, string> tablicaNazwWTXZNazwami, IWin32Window oknoRodzica)
        {
            return PokazWyborParametrow("FK-EWDziennik-01", filtrSiatki, tablicaNazwWTXZNazwami, oknoRodzica);
        }

        public bool PokazWyborParametrowDzienniki02(string filtrSiatki, Dictionary<string, string> tablicaNazwWTXZNazwami, IWin32Window oknoRodzica)
        {
            return PokazWyborParametrow("FK-EWDziennik-02", filtrSiatki, tablicaNazwWTXZNazwami, oknoRodzica);
        }

        /// <summary>
        /// Shared body of both entry points; idOperatu selects which print definition the window
        /// opens. Returns false when the operator cancels, and by then the window has already been
        /// disposed.
        /// </summary>
        private bool PokazWyborParametrow(string idOperatu, string filtrSiatki, Dictionary<string, string> tablicaNazw, IWin32Window oknoRodzica)
        {
            filtr = filtrSiatki;
            // A null map becomes empty, so the Aggregate in PokazWydruk leaves the filter text
            // unchanged.
            this.tablicaNazw = tablicaNazw ?? new Dictionary<string, string>();
            cWydruk = new FrmWydruk(oknoRodzica, upr, "NFK", idOperatu, rptRaportWyboru, null, null, null, rptDetale, null, bds, null, okres);
            if (cWydruk.Anuluj)
            {
                cWydruk.Dispose();
                return false;
            }
            // opisy kolumn wzorca w języku wybranym w oknie wydruku
            syJezyka = cWydruk.SyJezyka;
            return true;
        }

        /// <summary>Pokazuje wydruk tabeli dziennika rodzaju rodzajDziennika (kolumny wzorca w szerokościach z siatki)</summary>
        public void PokazWydruk(ParametryDziennikow parametry, string rodzajDziennika, DSDzienniki ds, Dictionary<string, int> szerokosciKolumn, IWin32Window oknoRodzica)
        {
            // Enforces the call order: PokazWydruk needs the window and the stored filter set up
            // by PokazWyborParametrow.
            if (cWydruk == null)
                throw new InvalidOperationException("Przed wydrukowaniem trzeba wywołać PokazWyborParametrow!");
            DataTable dt = ds.DajTabeleDlaRodzajuDziennika(rodzajDziennika);

            // tłumaczenia nazw funkcji w języku wydruku (wiersz każdej funkcji: tłumaczenie albo puste i nazwy polskie)
            DSFKDziennikiTlum tlum = null;
            // Translations are loaded only for a language other than Polish. When tlum stays null,
            // each column later gets its plain Polish caption.
            if (syJezyka.ToUpper() != "PL")
            {
                tlum = new DSFKDziennikiTlum();
                cntrl.DajFunkcjeDoTlumaczeniaWJezyku(syJezyka, tlum);
            }
            MenedzerKolumnRaportu menDetale = new MenedzerKolumnRaportu(rptDetale, SectionTypeEnum.Detail);
            foreach (DataColumn kol in dt.Columns)
            {
                // Only columns flagged as dynamic are printed; every other column of the table is
                // left out of the report.
                if (!kol.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDynamiczna))
                    continue;
                kol.Caption = tlum == null ? (string)kol.ExtendedProperties[DSDzienniki.KluczKolumnaNazwa] : OpisKolumnyWJezyku(kol, rodzajDziennika, tlum);
                KolumnaDziennika k = new KolumnaDziennika(kol, false);
                int szerokosc;
                // Grid widths are looked up by column name and multiplied by 15, so 120 in the
                // grid becomes 1800 in the report style. A column missing from the dictionary, or
                // a null dictionary, keeps the default width of KolumnaDziennika.
                if (szerokosciKolumn != null && szerokosciKolumn.TryGetValue(kol.ColumnName, out szerokosc))
                    k.StylKolumny.Width = szerokosc * 15;
                menDetale.DodajKolumne(k);
            }

            // Raport wyboru: dziennik, zakres miesięcy i filtr operatora opisany nazwami kolumn.
            rptRaportWyboru.Fields.Add("lblTytul", "Dziennik - " + OpisRodzaju(rodzajDziennika), 0, 0, 8000, 300);
            // Each bound uses the chosen year-month when one is set, otherwise the start or end
            // date of okres.
            rptRaportWyboru.Fields.Add("lblOkres", "Za okres " + (parametry.OkresOd.HasValue ? parametry.OkresOd.Value.ToString() : okres.dataOd.ToShortDateString())
                + " - " + (parametry.OkresDo.HasValue ? parametry.OkresDo.Value.ToString() : okres.dataDo.ToShortDateString()), 0, 300, 8000, 300);
            if (!string.IsNullOrEmpty(filtr))
            {
                // Every "[key]" in the filter is replaced by "[value]", in the dictionary's
                // enumeration order. For example, "[K3] > 0" with K3 mapped to "Kwota" prints as
                // "[Kwota] > 0".
                string opisFiltra = tablicaNazw.Aggregate(filtr, (f, para) => f.Replace("[" + para.Key + "]", "[" + para.Value + "]"));
                rptRaportWyboru.Fields.Add("lblFiltr", "Filtr: " + opisFiltra, 0, 600, 8000, 300);
            }

            // The source reaches the table through the data set and copies the Sort and RowFilter
            // already set on its DefaultView, so the report follows the grid's order and filter.
            bds.DataSource = ds;
            bds.DataMember = dt.TableName;
            bds.Sort = dt.DefaultView.Sort;
            bds.Filter = dt.DefaultView.RowFilter;
            rptDetale.DataSource.Recordset = bds;
            // The footer filter note is turned off because the filter is already printed as
            // lblFiltr on the selection report.
            cWydruk.PokazInformacjeOFiltrzeWStopce = false;
            cWydruk.ShowDialog(oknoRodzica);
            // The window is disposed once the dialog closes; a later print starts again from
            // PokazWyborParametrow.
            cWydruk.Dispose();
        }

        /// <summary>
        /// Opis kolumny jak opis polski (wiersze funkcji kolumny), z nazwami funkcji przetłumaczonymi w języku wydruku;
        /// funkcja bez tłumaczenia - nazwa polska
        /// </summary>
        private static string OpisKolumnyWJezyku(DataColumn kol, string rodzajDziennika, DSFKDziennikiTlum tlum)
        {
            List<string> wiersze = new List<string>();
            // Builds the caption one line per function number stored on the column, finding each
            // by journal kind and function number in the translation table.
            foreach (short nr in (short[])kol.ExtendedProperties[DSDzienniki.KluczFunkcje])
            {
                DataRow f = tlum.FKDziennikiFunkcjeJez.Rows.Cast<DataRow>().FirstOrDefault(r => r["WzrDzRodz"].ToString() == rodzajDziennika && Convert.ToInt16(r["NrFunkcji"]) == nr);
                // If any function has no translation row, the whole column falls back to its
                // Polish caption instead of mixing the two languages.
                if (f == null)
                    return (string)kol.ExtendedProperties[DSDzienniki.KluczKolumnaNazwa];
                // When both translated name fields are null, the "PL" prefix reads
                // PLDzFunNzRaport1 and PLDzFunNzRaport2 of the same row, so the function prints
                // with its Polish name.
                string pl = f.IsNull("DzFunNzRaport1") && f.IsNull("DzFunNzRaport2") ? "PL" : "";
                // The two name parts are joined by a newline and trimmed, so a function that has
                // only the first part prints as a single line.
                wiersze.Add((f[pl + "DzFunNzRaport1"] + Environment.NewLine + f[pl + "DzFunNzRaport2"]).Trim());
            }
            return string.Join(Environment.NewLine, wiersze);
        }

        /// <summary>
        /// Title word for the journal kind; any other kind is printed as given.
        /// </summary>
        private static string OpisRodzaju(string rodzajDziennika)
        {
            switch (rodzajDziennika)
            {
                case "DEKRETY": return "dekrety";
                case "DOWODY": return "dowody";
                case "REJESTRY": return "rejestry";
                case "RDREJESTRU": return "rodzaje rejestrów";
                default: return rodzajDziennika;
            }
        }
    }
}
