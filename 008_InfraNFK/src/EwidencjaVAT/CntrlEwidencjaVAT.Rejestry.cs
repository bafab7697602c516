/*
 * Builds VAT registers in three tables of DSEwidencjaVAT: documents, register sums and
 * register-kind sums. DajDaneEwidencjaVAT loads the VAT positions of the chosen period and adds
 * one key row per document, register and kind. OdswiezWartosciZDanych then adds function columns
 * named by function number and fills them from the matching positions. UtworzKolumnyEwVATWgWzorca
 * adds "W" columns from the print template, each copying one function or joining several, and
 * PrzepiszWartosciDoKolumnZWzorca keeps them in step. ZastosujUporzadkowanieIDodatkoweSumyEwVAT
 * sets the view order and adds group sum rows, whose level is stored in CustPoziomSumy; data rows
 * keep level 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Typy;

namespace Infra.NFK.EwidencjaVAT
{
    /// <summary>
    /// Rejestry VAT: dokumenty (VatFaktury) z kwotami netto, VAT i brutto (razem i wg stawek), sumy rejestrów VAT
    /// (VatRej) i rodzajów rejestrów (VatRdRej) w okresie obrachunkowym i podatkowym. Kolumny funkcji mają nazwy
    /// numerów funkcji (FKVatFunkcje rodzaju).
    /// </summary>
    public partial class CntrlEwidencjaVAT
    {
        /// <summary>Rodzaje ewidencji VAT (tabele i rodzaje funkcji)</summary>
        private static readonly string[] RodzajeEwVAT = { "VatFaktury", "VatRej", "VatRdRej" };

        /// <summary>
        /// Fixed function numbers that OdswiezWartosciZDanych fills from the row itself. Other
        /// numbers without an amount kind are read from a position in WartoscDokumentu.
        /// </summary>
        private const short FunkcjaLp = 1, FunkcjaSyRejestruVat = 2, FunkcjaRdRejestruVat = 3, FunkcjaOkresObr = 4, FunkcjaOkresPodatkowy = 5;

        /// <summary>Kolumna liczby porządkowej rodzaju</summary>
        public short DajKolumneLp(string rodzajEwVAT) => FunkcjaLp;

        /// <summary>Kolumna symbolu rejestru VAT rodzaju (-1: rodzaj sum rodzajów rejestrów jej nie ma)</summary>
        public short DajKolumneSyRejestruVat(string rodzajEwVAT) => rodzajEwVAT == "VatRdRej" ? (short)-1 : FunkcjaSyRejestruVat;

        /// <summary>
        /// Every kind uses the same function number for this column.
        /// </summary>
        public short DajKolumneRdRejestruVat(string rodzajEwVAT) => FunkcjaRdRejestruVat;

        public short DajKolumneOkresObr(string rodzajEwVAT) => FunkcjaOkresObr;

        public short DajKolumneOkresPodatkowy(string rodzajEwVAT) => FunkcjaOkresPodatkowy;

        /// <summary>
        /// Function definitions per kind, loaded once through FKVatFunkcje and then reused for the
        /// life of this object.
        /// </summary>
        private Dictionary<string, DataTable> definicjeFunkcji = new Dictionary<string, DataTable>();

        private DataTable DajFunkcje(string rodzajEwVAT)
        {
            // The first request for a kind loads and stores its definition; later requests return
            // the same table.
            if (!definicjeFunkcji.TryGetValue(rodzajEwVAT, out DataTable dt))
                definicjeFunkcji[rodzajEwVAT] = dt = FKVatFunkcje.DajDefinicjeRodzaju(rodzajEwVAT);
            return dt;
        }

        /// <summary>Kolumny funkcji (nazwa: numer funkcji) w tabelach dokumentów, rejestrów i rodzajów rejestrów</summary>
        public void UtworzKolumnyFunkcji(DSEwidencjaVAT ds)
        {
            foreach (string rodzaj in RodzajeEwVAT)
            {
                DataTable tabela = ds.DajTabeleDlaRodzajuEwVat(rodzaj);
                foreach (DataRow f in DajFunkcje(rodzaj).Rows)
                {
                    // Column names are the function number as text, so function 7 becomes column
                    // "7". An existing column is kept, so repeated calls add only the missing
                    // ones.
                    string nazwa = Convert.ToInt32(f["NrFunkcji"]).ToString();
                    if (tabela.Columns.Contains(nazwa))
                        continue;
                    string typ = f["TypKol"].ToString();
                    // TypKol "D" gives DateTime and any value other than "N" gives string. "N"
                    // gives decimal when RodzajKwoty is set (an amount function) and int when it
                    // is not.
                    Type typDanych = typ == "D" ? typeof(DateTime) : typ != "N" ? typeof(string) : f["RodzajKwoty"] == DBNull.Value ? typeof(int) : typeof(decimal);
                    DataColumn c = tabela.Columns.Add(nazwa, typDanych);
                    c.Caption = f["VatFunFunkcjaNz"].ToString();
                }
            }
        }

        /// <summary>
        /// Pozycje VAT rejestru sprzedaży (VAT należny) albo zakupu (VAT naliczony) z miesięcy zestawienia i dowodów
        /// o wybranych statusach, a z nich dokumenty, sumy rejestrów i sumy rodzajów rejestrów (bez wartości funkcji:
        /// OdswiezWartosciZDanych). wyczysc: dane poprzedniego pobrania są usuwane.
        /// </summary>
        public void DajDaneEwidencjaVAT(ParametryEwVAT parametry, DSEwidencjaVAT ds, bool wyczysc)
        {
            // Without wyczysc the new rows are added to the earlier ones; the Any checks below
            // keep key rows from being duplicated.
            if (wyczysc)
            {
                ds.VatFaktury.Clear();
                ds.VatRej.Clear();
                ds.VatRdRej.Clear();
            }
            RokMiesiac od, @do;
            // When no period of any kind is chosen, the range from 1900/1 to 9999/12 takes every
            // month.
            if (parametry.OkresRodzaj == OkresVATRodzajEnum.BezWyboruOkresu && parametry.OkresMiesiacOd == null && parametry.OkresKwartal == null)
            {
                od = new RokMiesiac(1900, 1);
                @do = new RokMiesiac(9999, 12);
            }
            else
                DajRokMiesiacOdIDo(parametry, out od, out @do);
            // DajDanePozycji fills ds.DanePozycji, the only source of the rows built below.
            DajDanePozycji(parametry.OkresRodzaj, od, @do, parametry.StatusDokumentow, ds);

            // The flag is passed to KluczOkresuPozycji and WartoscDokumentu; in WartoscDokumentu
            // it selects DataObVatNalezny over DataObVatNaliczony.
            bool vatNalezny = parametry.RejestrSprzedazyZakupu == RejestrSZEnum.RejestrSprzedazy;
            foreach (DSEwidencjaVAT.DanePozycjiRow p in ds.DanePozycji)
            {
                int? kluczPodatkowy = KluczOkresuPozycji(p, vatNalezny, OkresVATRodzajEnum.OkresPodatkowy);
                // Positions without a tax-period key are left out of all three tables.
                if (kluczPodatkowy == null)
                    continue;
                // Only a tax-period selection checks the tax key against the range. The key is
                // read as year*100+month: below, /100 gives the year and %100 the month.
                if (parametry.OkresRodzaj == OkresVATRodzajEnum.OkresPodatkowy && (kluczPodatkowy < Klucz(od) || kluczPodatkowy > Klucz(@do)))
                    continue;
                string rokMcObrach = Opis(p.Rok, p.Mies);
                string rokMcPodat = Opis(kluczPodatkowy.Value / 100, kluczPodatkowy.Value % 100);
                // In the two "all other" variants, only positions whose tax month text differs
                // from their accounting month text are kept.
                if (parametry.WariantWydruku == WariantWydrukuVATEnum.ObrachunkowyWszystkieInneMiesiace
                    || parametry.WariantWydruku == WariantWydrukuVATEnum.PodatkowyWszystkieInneOkresy)
                {
                    if (rokMcObrach == rokMcPodat)
                        continue;
                }
                string syRejestruVat = p.IsSyRejestruVatNull() ? "" : p.SyRejestruVat;
                string rdRejestruVat = p.IsRdRejestruVatNull() ? "" : p.RdRejestruVat;

                // A document row is keyed by period, year, month, number, document index and tax
                // month. A document whose positions fall in two tax months therefore gets two
                // rows.
                if (!ds.VatFaktury.Any(f => f.OkresO == p.OkresO && f.Rok == p.Rok && f.Mies == p.Mies && f.DowodNr == p.DowodNr && f.DokLp == p.DokLp && f.RokMcPodat == rokMcPodat))
                {
                    var f = ds.VatFaktury.NewVatFakturyRow();
                    f.OkresO = p.OkresO; f.Rok = p.Rok; f.Mies = p.Mies; f.DowodNr = p.DowodNr; f.DokLp = p.DokLp;
                    f.SyRejestruVat = syRejestruVat; f.RdRejestruVat = rdRejestruVat; f.RokMcObrach = rokMcObrach; f.RokMcPodat = rokMcPodat;
                    f.CustPoziomSumy = 0;
                    ds.VatFaktury.AddVatFakturyRow(f);
                }
                // Register rows are keyed by symbol and both month texts, and kind rows by kind
                // and both month texts; a null symbol or kind counts as "".
                if (!ds.VatRej.Any(r => r.SyRejestruVat == syRejestruVat && r.RokMcObrach == rokMcObrach && r.RokMcPodat == rokMcPodat))
                    ds.VatRej.AddVatRejRow(syRejestruVat, rdRejestruVat, rokMcObrach, rokMcPodat, 0, null, null);
                if (!ds.VatRdRej.Any(r => r.RdRejestruVat == rdRejestruVat && r.RokMcObrach == rokMcObrach && r.RokMcPodat == rokMcPodat))
                    ds.VatRdRej.AddVatRdRejRow(rdRejestruVat, rokMcObrach, rokMcPodat, 0, null, null);
            }
            // All rows are marked unchanged, so later edits are tracked from this point.
            ds.AcceptChanges();
        }

        /// <summary>Pozycje VAT, z których wylicza się wiersz rodzaju (dokumentu, rejestru albo rodzaju rejestru)</summary>
        private IEnumerable<DSEwidencjaVAT.DanePozycjiRow> PozycjeWiersza(DSEwidencjaVAT ds, string rodzajEwVAT, DataRow wiersz, bool vatNalezny)
        {
            // Mirrors the grouping in DajDaneEwidencjaVAT. A position matches when its accounting
            // and tax month texts equal the row's and its document key, register symbol or kind
            // matches. Every call scans all positions.
            string rokMcObrach = wiersz["RokMcObrach"].ToString(), rokMcPodat = wiersz["RokMcPodat"].ToString();
            foreach (DSEwidencjaVAT.DanePozycjiRow p in ds.DanePozycji)
            {
                int? kluczPodatkowy = KluczOkresuPozycji(p, vatNalezny, OkresVATRodzajEnum.OkresPodatkowy);
                // Positions without a tax key never match any row, just as they were skipped when
                // the rows were built.
                if (kluczPodatkowy == null || Opis(p.Rok, p.Mies) != rokMcObrach || Opis(kluczPodatkowy.Value / 100, kluczPodatkowy.Value % 100) != rokMcPodat)
                    continue;
                bool nalezy;
                if (rodzajEwVAT == "VatFaktury")
                {
                    var f = (DSEwidencjaVAT.VatFakturyRow)wiersz;
                    nalezy = p.OkresO == f.OkresO && p.Rok == f.Rok && p.Mies == f.Mies && p.DowodNr == f.DowodNr && p.DokLp == f.DokLp;
                }
                else if (rodzajEwVAT == "VatRej")
                    nalezy = (p.IsSyRejestruVatNull() ? "" : p.SyRejestruVat) == wiersz["SyRejestruVat"].ToString();
                else
                    nalezy = (p.IsRdRejestruVatNull() ? "" : p.RdRejestruVat) == wiersz["RdRejestruVat"].ToString();
                if (nalezy)
                    yield return p;
            }
        }

        /// <summary>
        /// Wartości funkcji wierszy dokumentów, rejestrów i rodzajów rejestrów z pozycji VAT: kwoty netto, VAT, brutto
        /// (razem albo stawki funkcji), dane dokumentu, rejestr, okresy, liczba porządkowa.
        /// </summary>
        public void OdswiezWartosciZDanych(ParametryEwVAT parametry, DSEwidencjaVAT ds)
        {
            // Function columns are created first, so every function written below has a column to
            // receive it.
            bool vatNalezny = parametry.RejestrSprzedazyZakupu == RejestrSZEnum.RejestrSprzedazy;
            UtworzKolumnyFunkcji(ds);
            foreach (string rodzaj in RodzajeEwVAT)
            {
                DataTable tabela = ds.DajTabeleDlaRodzajuEwVat(rodzaj);
                DataTable funkcje = DajFunkcje(rodzaj);
                // lp counts data rows in Rows order (not the view order), starting at 1 in each
                // table.
                int lp = 0;
                // Only data rows are filled: rows that are not deleted and have a sum level that
                // is null or 0. ToList takes a snapshot, so the writes below do not disturb the
                // enumeration.
                foreach (DataRow wiersz in tabela.Rows.Cast<DataRow>().Where(w => w.RowState != DataRowState.Deleted
                         && (w.IsNull("CustPoziomSumy") || (int)w["CustPoziomSumy"] == 0)).ToList())
                {
                    List<DSEwidencjaVAT.DanePozycjiRow> pozycje = PozycjeWiersza(ds, rodzaj, wiersz, vatNalezny).ToList();
                    DSEwidencjaVAT.DanePozycjiRow pierwsza = pozycje.FirstOrDefault();
                    lp++;
                    foreach (DataRow f in funkcje.Rows)
                    {
                        short nr = Convert.ToInt16(f["NrFunkcji"]);
                        string kolumna = nr.ToString();
                        object wartosc;
                        // Amount functions use RodzajKwoty: "N" sums net, "V" sums VAT and any
                        // other value sums gross. With PozVat set, only positions at that rate
                        // count. For rate "23", net amounts of 100 at "23" and 50 at "8" give 100.
                        if (f["RodzajKwoty"] != DBNull.Value)
                        {
                            string rodzajKwoty = f["RodzajKwoty"].ToString(), stawka = f["PozVat"] == DBNull.Value ? null : f["PozVat"].ToString();
                            wartosc = pozycje.Where(p => stawka == null || (!p.IsPozVatNull() && p.PozVat == stawka))
                                .Sum(p => rodzajKwoty == "N" ? (p.IsKwotaPozNettoNull() ? 0 : p.KwotaPozNetto)
                                        : rodzajKwoty == "V" ? (p.IsKwotaPozVatNull() ? 0 : p.KwotaPozVat)
                                        : (p.IsKwotaPozBruttoNull() ? 0 : p.KwotaPozBrutto));
                        }
                        else if (nr == FunkcjaLp) wartosc = lp;
                        else if (nr == FunkcjaSyRejestruVat) wartosc = wiersz["SyRejestruVat"];
                        else if (nr == FunkcjaRdRejestruVat) wartosc = wiersz["RdRejestruVat"];
                        else if (nr == FunkcjaOkresObr) wartosc = wiersz["RokMcObrach"];
                        else if (nr == FunkcjaOkresPodatkowy) wartosc = wiersz["RokMcPodat"];
                        else
                            wartosc = pierwsza == null ? null : WartoscDokumentu(nr, pierwsza, vatNalezny);
                        // Null is written as DBNull.Value so that a typed column can store it.
                        wiersz[kolumna] = wartosc ?? DBNull.Value;
                    }
                    // The template columns of each row are refreshed as soon as its function
                    // values are set.
                    PrzepiszWartosciDoKolumnZWzorca(wiersz, null);
                }
                tabela.AcceptChanges();
            }
        }

        /// <summary>Wartość funkcji danych dokumentu (numery, daty, kontrahent, treść) z pozycji dokumentu</summary>
        private static object WartoscDokumentu(short nrFunkcji, DSEwidencjaVAT.DanePozycjiRow p, bool vatNalezny)
        {
            // Maps document function numbers to position fields; any other number returns null.
            switch (nrFunkcji)
            {
                case 10: return p.DowodNr;
                case 11: return p["DokNr"];
                case 12: return p["DokDtWys"];
                case 13: return p["DokDtSp"];
                case 14: return p["DokDtWp"];
                case 15: return vatNalezny ? p["DataObVatNalezny"] : p["DataObVatNaliczony"];
                case 20: return p["Analityka"];
                case 21: return p["NazwaKth"];
                case 22: return p["NIP"];
                // Prints the document text, or the position text when the document text is null.
                case 30: return p.IsDokTrescNull() ? p["TrescPozycji"] : p.DokTresc;
                case 31: return p["SyFunKwVat"];
            }
            return null;
        }
        #region Kolumny wzorca wydruku

        /// <summary>Symbol wzorca prezentacji rodzaju z parametrów i operator wzorca ("" - wzorzec wspólny)</summary>
        private void DajWzorzecPrezentacji(ParametryEwVAT parametry, string rodzajEwVAT, out string symbol, out string operat)
        {
            bool prywatny;
            switch (rodzajEwVAT)
            {
                case "VatFaktury": symbol = parametry.WzorzecPrezentacjiFaktury; prywatny = parametry.WzorzecPrezentacjiFakturyPrywatny; break;
                case "VatRej": symbol = parametry.WzorzecPrezentacjiRejestry; prywatny = parametry.WzorzecPrezentacjiRejestryPrywatny; break;
                default: symbol = parametry.WzorzecPrezentacjiRdRejestru; prywatny = parametry.WzorzecPrezentacjiRdRejestruPrywatny; break;
            }
            // A private template belongs to the current login; a shared one is stored under "".
            operat = prywatny ? upr.Login : "";
        }

        /// <summary>Kolumny wzorca wydruku rodzaju: numer kolumny i funkcje jej wierszy z nazwami</summary>
        private List<Tuple<int, short[], string>> DajKolumnyWzorca(ParametryEwVAT parametry, string rodzajEwVAT)
        {
            DajWzorzecPrezentacji(parametry, rodzajEwVAT, out string symbol, out string operat);
            var wynik = new List<Tuple<int, short[], string>>();
            // Without a template symbol there are no template columns and no template sort
            // columns.
            if (string.IsNullOrEmpty(symbol))
                return wynik;
            var dsWzorca = new DSWzorceWydrukowEwVAT();
            FKVatWzorceSzablony.DajWszystkoOkresOWzorzec(okres.okresO, symbol, operat, rodzajEwVAT, dsWzorca);
            // Template rows are grouped by print column number in ascending order, and each group
            // is sorted by row number. A column with rows (1, function 10) and (2, function 12)
            // yields [10, 12] and the title "name10 / name12"; numbers stand in for names when the
            // template data lacks VatFunFunkcjaNz.
            foreach (var kolumna in dsWzorca.FKVatWzorceSzablony.Cast<DataRow>().GroupBy(r => Convert.ToInt32(r["NrKolWyd"])).OrderBy(g => g.Key))
            {
                var wiersze = kolumna.OrderBy(r => Convert.ToInt32(r["NrWierszaWyd"])).ToList();
                wynik.Add(Tuple.Create(kolumna.Key, wiersze.Select(r => Convert.ToInt16(r["NrFunkcji"])).ToArray(),
                    string.Join(" / ", wiersze.Select(r => r.Table.Columns.Contains("VatFunFunkcjaNz") ? r["VatFunFunkcjaNz"].ToString() : r["NrFunkcji"].ToString()))));
            }
            return wynik;
        }

        /// <summary>
        /// Kolumny wzorca wydruku w tabeli rodzaju (nazwa "W" i numer kolumny): funkcje wierszy kolumny (KluczFunkcje),
        /// tytuł (KluczKolumnaNazwa); kolumna jednej funkcji ma jej typ, kolumna kilku funkcji - tekst z wartością
        /// każdej funkcji w osobnym wierszu. Wartości: PrzepiszWartosciDoKolumnZWzorca.
        /// </summary>
        public void UtworzKolumnyEwVATWgWzorca(ParametryEwVAT parametry, DSEwidencjaVAT ds, string rodzajEwVAT)
        {
            UtworzKolumnyFunkcji(ds);
            DataTable tabela = ds.DajTabeleDlaRodzajuEwVat(rodzajEwVAT);
            // Earlier template columns are removed first, so switching templates leaves no stale
            // columns. ToList lets the removal run over a snapshot.
            foreach (DataColumn c in tabela.Columns.Cast<DataColumn>().Where(c => c.ExtendedProperties.ContainsKey(DSEwidencjaVAT.KluczKolumnaDynamiczna)).ToList())
                tabela.Columns.Remove(c);
            foreach (var kolumna in DajKolumnyWzorca(parametry, rodzajEwVAT))
            {
                // Functions without a column in the table are dropped, and a column left with none
                // of them is not created.
                short[] funkcje = kolumna.Item2.Where(f => tabela.Columns.Contains(f.ToString())).ToArray();
                if (funkcje.Length == 0)
                    continue;
                // One function gives the column that function's type; several give text. The name
                // is "W" plus the print column number, such as "W2".
                Type typ = funkcje.Length == 1 ? tabela.Columns[funkcje[0].ToString()].DataType : typeof(string);
                DataColumn c = tabela.Columns.Add("W" + kolumna.Item1, typ);
                c.ExtendedProperties[DSEwidencjaVAT.KluczKolumnaDynamiczna] = true;
                c.ExtendedProperties[DSEwidencjaVAT.KluczFunkcje] = funkcje;
                c.ExtendedProperties[DSEwidencjaVAT.KluczKolumnaNazwa] = kolumna.Item3;
                // A multi-line column whose functions are all decimal is flagged for right
                // alignment.
                if (funkcje.Length > 1 && funkcje.All(f => tabela.Columns[f.ToString()].DataType == typeof(decimal)))
                    c.ExtendedProperties[DSEwidencjaVAT.KluczKolumnaWyrowanieDoPrawej] = true;
            }
            // Rows already in the table get their template values at once.
            foreach (DataRow w in tabela.Rows)
                PrzepiszWartosciDoKolumnZWzorca(w, null);
            tabela.AcceptChanges();
        }

        /// <summary>Wartości kolumn wzorca wiersza z kolumn ich funkcji (kolumny: tylko te kolumny wzorca; null - wszystkie)</summary>
        public void PrzepiszWartosciDoKolumnZWzorca(DataRow wiersz, string[] kolumny)
        {
            // Deleted rows are skipped because their values can no longer be read or written.
            if (wiersz.RowState == DataRowState.Deleted)
                return;
            foreach (DataColumn c in wiersz.Table.Columns)
            {
                if (!c.ExtendedProperties.ContainsKey(DSEwidencjaVAT.KluczFunkcje) || (kolumny != null && !kolumny.Contains(c.ColumnName)))
                    continue;
                short[] funkcje = (short[])c.ExtendedProperties[DSEwidencjaVAT.KluczFunkcje];
                if (funkcje.Length == 1)
                    wiersz[c] = wiersz[funkcje[0].ToString()];
                else
                    wiersz[c] = string.Join("\n", funkcje.Select(f => wiersz[f.ToString()]).Select(v => v is decimal d ? d.ToString("N2") : v is DateTime t ? t.ToString("yyyy-MM-dd") : v.ToString()));
            }
        }

        /// <summary>Kolumny wzorca prezentacji rodzaju do sortowania: numer pierwszej funkcji kolumny i jej tytuł</summary>
        public KolumnaSortowania[] DajKolumnyWzorcaJakoKolumnySort(ParametryEwVAT parametry, string rodzajEwVAT)
        {
            // The sort column name is the number of the column's first function, because the
            // function columns hold the values; the shown title comes from the template.
            return DajKolumnyWzorca(parametry, rodzajEwVAT)
                .Select(k => new KolumnaSortowania { Nazwa = k.Item2[0].ToString(), WyswietlanaNazwa = k.Item3, KierunekSortowania = SortOrder.None })
                .ToArray();
        }

        /// <summary>
        /// Uporządkowanie sprawozdawcze rejestru: rejestr VAT (przy rodzajach rejestrów - rodzaj), okres podatkowy
        /// (warianty obrachunkowe: okres obrachunkowy), przy dokumentach jeszcze numer dowodu
        /// </summary>
        public string DajUporzadkowanieSprawozdawcze(string rodzajEwVAT, WariantWydrukuVATEnum? wariant)
        {
            // Only the four accounting variants sort by accounting period; every other variant,
            // including null, sorts by tax period.
            bool obrachunkowy = wariant == WariantWydrukuVATEnum.ObrachunkowyWszystkie || wariant == WariantWydrukuVATEnum.ObrachunkowyWszystkieInneMiesiace
                || wariant == WariantWydrukuVATEnum.ObrachunkowyWybranyStatusVAT || wariant == WariantWydrukuVATEnum.ObrachunkowyWybranaOperacjaVAT;
            List<short> klucze = new List<short>();
            klucze.Add(rodzajEwVAT == "VatRdRej" ? FunkcjaRdRejestruVat : FunkcjaSyRejestruVat);
            klucze.Add(obrachunkowy ? FunkcjaOkresObr : FunkcjaOkresPodatkowy);
            if (rodzajEwVAT == "VatFaktury")
                klucze.Add(10);
            // For documents in an accounting variant this gives "[2] ASC, [4] ASC, [10] ASC"; for
            // register kinds in a tax variant it gives "[3] ASC, [5] ASC".
            return string.Join(", ", klucze.Select(k => "[" + k + "] ASC"));
        }

        /// <summary>Sortowanie tabeli rodzaju: suma całkowita na końcu, klucze sortowania, poziom sumy za wierszami grupy</summary>
        public string DajSortowanieDoZastosowania(string sortString)
        {
            // ExprSumaCalkowita and CustPoziomSumy are removed wherever they appear and put back
            // in fixed places: the grand-total column first, the sum level last.
            var klucze = SortZlozonyNarzedzia.DajKolumnySortowaniaZSortStringa(sortString).Where(k => k.Nazwa != "ExprSumaCalkowita" && k.Nazwa != "CustPoziomSumy");
            string sort = SortZlozonyNarzedzia.DajSortStringBindingSource(klucze);
            return "ExprSumaCalkowita" + (sort == "" ? "" : ", " + sort) + ", CustPoziomSumy";
        }

        /// <summary>
        /// Kolumny kluczy agregatów wiersza sumy: kolumny funkcji rejestru są addytywne (kwoty netto, VAT, brutto
        /// razem i wg stawek mają każda swoją kolumnę), więc suma kwot wierszy jest już ich wartością i nie ma
        /// kolumn kluczy do uzupełnienia.
        /// </summary>
        public void WypelnijWartosciKolumnKluczyAgregatowNaPodstawieWartosci(DSEwidencjaVAT ds, string rodzajEwVAT, bool tylkoSumy, bool nadpisz)
        {
        }

        /// <summary>Kolumny wyliczane z agregatów: w rejestrze VAT każda kwota jest sumowana wprost (zob. wyżej)</summary>
        public void WyliczWartosciKolumnAgregatow(DSEwidencjaVAT ds, string rodzajEwVAT, bool tylkoSumy)
        {
        }

        /// <summary>
        /// Sortowanie, które nie jest zgodne z kolumnami wzorca prezentacji rodzaju, jest zastępowane
        /// sortowaniem po kolumnach wzorca (wynik false).
        /// </summary>
        public bool SprawdzIPoprawSortStringWgWzorcaPrezentacji(ParametryEwVAT parametry, string rodzajEwVAT, ref string sortString)
        {
            KolumnaSortowania[] kolumny = DajKolumnyWzorcaJakoKolumnySort(parametry, rodzajEwVAT);
            // A sort that fits the template columns is kept and the method returns true. Otherwise
            // all template columns are sorted ascending, in template order.
            if (SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(sortString, kolumny))
                return true;
            foreach (KolumnaSortowania k in kolumny)
                k.KierunekSortowania = SortOrder.Ascending;
            sortString = SortZlozonyNarzedzia.DajSortStringBindingSource(kolumny);
            return false;
        }

        /// <summary>
        /// Porządek tabeli rodzaju (DefaultView.Sort: suma całkowita na końcu, klucze sortowania, poziom sumy)
        /// i wiersze dodatkowych sum: przy zmianie wartości klucza wybranego w DodatkoweSumyNrKolumn suma
        /// kwot wierszy dokumentów grupy (widocznych po filtrze dodatkowyFiltr), wiersz o poziomie liczba
        /// kluczy - numer klucza, z kluczami ostatniego wiersza grupy (stoi więc zaraz za nią).
        /// </summary>
        public void ZastosujUporzadkowanieIDodatkoweSumyEwVAT(ParametryEwVAT parametry, DSEwidencjaVAT ds, string rodzajEwVAT, bool usunPoprzednieSumy, string dodatkowyFiltr)
        {
            DataTable tabela = ds.DajTabeleDlaRodzajuEwVat(rodzajEwVAT);
            // The loop runs backwards so that RemoveAt does not shift rows not yet visited; only
            // rows with a sum level above 0 are removed.
            if (usunPoprzednieSumy)
                for (int i = tabela.Rows.Count - 1; i >= 0; i--)
                    if (!tabela.Rows[i].IsNull("CustPoziomSumy") && (int)tabela.Rows[i]["CustPoziomSumy"] > 0)
                        tabela.Rows.RemoveAt(i);

            // The requested order comes from the stored parameters and is then corrected to match
            // the template.
            string sortString = new CntrlZarzadzanieRaportami(upr, okres).DajStosowaneUporzadkowanieEwVATZParametrow(parametry, rodzajEwVAT);
            SprawdzIPoprawSortStringWgWzorcaPrezentacji(parametry, rodzajEwVAT, ref sortString);
            // Keys are the sort columns present in the table, excluding the two fixed ones. A
            // key's position in this array is the depth used for group sums.
            string[] klucze = SortZlozonyNarzedzia.DajKolumnySortowaniaZSortStringa(sortString)
                .Select(k => k.Nazwa).Where(k => tabela.Columns.Contains(k) && k != "CustPoziomSumy" && k != "ExprSumaCalkowita").ToArray();
            string sortKlucze = SortZlozonyNarzedzia.DajSortStringBindingSource(SortZlozonyNarzedzia.DajKolumnySortowaniaZSortStringa(sortString)
                .Where(k => klucze.Contains(k.Nazwa)));
            // Within equal keys, CustPoziomSumy puts data rows (level 0) before sums, and
            // lower-level sums before higher-level ones.
            tabela.DefaultView.Sort = "ExprSumaCalkowita" + (sortKlucze == "" ? "" : ", " + sortKlucze) + ", CustPoziomSumy";

            string[] wybrane = parametry.DodatkoweSumyNrKolumn(rodzajEwVAT);
            // Selects the indexes of the keys chosen for extra sums. With keys ["2", "5"] and
            // ["2"] chosen, the result is [0]; with none chosen the method ends after setting the
            // sort.
            int[] poziomy = Enumerable.Range(0, klucze.Length).Where(j => wybrane != null && wybrane.Contains(klucze[j])).ToArray();
            if (poziomy.Length == 0)
                return;

            // The extra filter applies only while data rows are collected; the original filter is
            // restored immediately afterwards.
            string oryginalnyFiltr = tabela.DefaultView.RowFilter;
            if (!string.IsNullOrEmpty(dodatkowyFiltr))
                tabela.DefaultView.RowFilter = string.IsNullOrEmpty(oryginalnyFiltr) ? dodatkowyFiltr : "(" + oryginalnyFiltr + ") AND (" + dodatkowyFiltr + ")";
            List<DataRow> wiersze = tabela.DefaultView.Cast<DataRowView>().Select(v => v.Row)
                .Where(r => r.IsNull("CustPoziomSumy") || (int)r["CustPoziomSumy"] == 0).ToList();
            tabela.DefaultView.RowFilter = oryginalnyFiltr;

            // Amounts are the decimal function columns; decimal template columns are excluded
            // because they are refilled from the function columns.
            string[] kwoty = DajKolumnyKtoreMoznaSumowacDodatkoweSumy(ds, rodzajEwVAT)
                .Where(k => !tabela.Columns[k].ExtendedProperties.ContainsKey(DSEwidencjaVAT.KluczKolumnaDynamiczna)).ToArray();
            // One accumulator array per chosen key index, with one slot for each amount column.
            Dictionary<int, decimal[]> sumy = poziomy.ToDictionary(j => j, j => new decimal[kwoty.Length]);
            List<DataRow> noweSumy = new List<DataRow>();
            for (int i = 0; i < wiersze.Count; i++)
            {
                DataRow w = wiersze[i];
                // Each data row adds to the accumulators of every chosen level; null counts as
                // zero.
                foreach (int j in poziomy)
                    for (int k = 0; k < kwoty.Length; k++)
                        sumy[j][k] += w.IsNull(kwoty[k]) ? 0m : (decimal)w[kwoty[k]];
                // pierwszy klucz, którego wartość zmienia się w następnym wierszu (po ostatnim wierszu: każdy)
                int zmiana = 0;
                // With keys ["2", "5"], a next row that keeps "2" and changes "5" gives zmiana =
                // 1, which closes only the sum on key index 1. After the last row zmiana stays 0
                // and every chosen sum closes.
                if (i < wiersze.Count - 1)
                {
                    zmiana = klucze.Length;
                    for (int j = 0; j < klucze.Length; j++)
                        if (!Equals(w[klucze[j]], wiersze[i + 1][klucze[j]])) { zmiana = j; break; }
                }
                // The deepest keys close first, and each closed accumulator is reset to zero for
                // the next group.
                foreach (int j in poziomy.Where(j => j >= zmiana).OrderByDescending(j => j))
                {
                    // Level is the key count minus the index. With two keys, index 1 gets level 1
                    // and index 0 gets level 2, so the view places the inner sum before the outer
                    // one.
                    DataRow suma = StworzWierszSumy(ds, rodzajEwVAT, klucze.Length - j, "", false);
                    // Set to DBNull.Value instead of the empty name from StworzWierszSumy, so a
                    // group sum does not sort as a named grand-total row.
                    suma["ExprSumaCalkowita"] = DBNull.Value;
                    // All keys are copied from the group's last row, so under the view sort the
                    // sum lands directly after that group.
                    foreach (string klucz in klucze)
                        suma[klucz] = w[klucz];
                    for (int k = 0; k < kwoty.Length; k++)
                    {
                        suma[kwoty[k]] = sumy[j][k];
                        sumy[j][k] = 0m;
                    }
                    // kolumny wzorca z kluczy do poziomu sumy i z kwot; głębsze klucze zostają puste
                    HashSet<string> funkcjeSumy = new HashSet<string>(klucze.Take(j + 1).Concat(kwoty));
                    // Only template columns whose functions are all among the keys up to this
                    // depth or the amounts are refreshed. Columns showing deeper keys or document
                    // data stay empty.
                    PrzepiszWartosciDoKolumnZWzorca(suma, tabela.Columns.Cast<DataColumn>()
                        .Where(c => c.ExtendedProperties.ContainsKey(DSEwidencjaVAT.KluczFunkcje)
                            && ((short[])c.ExtendedProperties[DSEwidencjaVAT.KluczFunkcje]).All(f => funkcjeSumy.Contains(f.ToString())))
                        .Select(c => c.ColumnName).ToArray());
                    noweSumy.Add(suma);
                }
            }
            // Sums are added only after the loop, so the collected rows are not affected; their
            // place in the output comes from the view sort.
            foreach (DataRow suma in noweSumy)
                tabela.Rows.Add(suma);
        }

        #endregion

        #region Sumy na wydrukach

        /// <summary>Kolumny kwot tabeli rodzaju, które sumuje się w wierszach sum</summary>
        public string[] DajKolumnyKtoreMoznaSumowacDodatkoweSumy(DSEwidencjaVAT ds, string rodzajEwVAT)
        {
            // Every decimal column counts, including decimal template columns.
            return ds.DajTabeleDlaRodzajuEwVat(rodzajEwVAT).Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(decimal)).Select(c => c.ColumnName).ToArray();
        }

        /// <summary>Wiersz sumy poziomu (CustPoziomSumy) z nazwą i zerowymi kwotami; dodaj - wiersz jest dodawany do tabeli</summary>
        public DataRow StworzWierszSumy(DSEwidencjaVAT ds, string rodzajEwVAT, int poziom, string nazwa, bool dodaj)
        {
            DataTable tabela = ds.DajTabeleDlaRodzajuEwVat(rodzajEwVAT);
            DataRow w = tabela.NewRow();
            // A new sum row carries its level, its name in both name fields and zero in every
            // summable column.
            w["CustPoziomSumy"] = poziom;
            w["CustNazwaSumy"] = nazwa;
            w["ExprSumaCalkowita"] = nazwa;
            foreach (string k in DajKolumnyKtoreMoznaSumowacDodatkoweSumy(ds, rodzajEwVAT))
                w[k] = 0m;
            if (dodaj)
                tabela.Rows.Add(w);
            return w;
        }

        /// <summary>Wiersz sumy (dodany do tabeli) kwot wierszy danych widocznych w źródle (bez wierszy sum)</summary>
        public DataRow WyliczSumeCalkowita(DSEwidencjaVAT ds, BindingSource zrodlo, string rodzajEwVAT, int poziom, string nazwa)
        {
            // Uses the rows as the binding source shows them, after its filter, and leaves out sum
            // rows.
            var wiersze = zrodlo.Cast<DataRowView>().Select(v => v.Row)
                .Where(r => r.IsNull("CustPoziomSumy") || (int)r["CustPoziomSumy"] == 0).ToList();
            DataRow suma = StworzWierszSumy(ds, rodzajEwVAT, poziom, nazwa, true);
            foreach (string k in DajKolumnyKtoreMoznaSumowacDodatkoweSumy(ds, rodzajEwVAT))
                suma[k] = wiersze.Sum(r => r.IsNull(k) ? 0m : (decimal)r[k]);
            PrzepiszWartosciDoKolumnZWzorca(suma, null);
            return suma;
        }

        #endregion

        #region Eksport do Excela

        /// <summary>Zapisuje rejestr VAT zakładki (rodzajEwVAT) do pliku Excela</summary>
        public void ZapiszDoExcela(string nazwaPliku, ParametryEwVAT parametry, FKWartDomyslnePar[] parametryTab, DSEwidencjaVAT ds, string rodzajEwVAT, Infra.Standardy.IRaportPostepu reporter)
        {
            // Export is delegated to ExcelEwidencjaVAT, which gets this controller, the
            // permissions and the period.
            new ExcelEwidencjaVAT(upr, this, okres).ZapiszDoExcela(nazwaPliku, parametry, parametryTab, ds, rodzajEwVAT, reporter);
        }

        /// <summary>Zapisuje sumy zbiorcze VAT do pliku Excela</summary>
        public void ZapiszDoExcelaSumyZbiorcze(string nazwaPliku, ParametrySumyZbiorczeVAT parametry, FKWartDomyslnePar[] parametryTab, DSSumyZbiorczeVAT ds, Infra.Standardy.IRaportPostepu reporter)
        {
            // Export of the summary totals is delegated in the same way to ExcelSumyZbiorczeVAT.
            new ExcelSumyZbiorczeVAT(upr, this, okres).ZapiszDoExcela(nazwaPliku, parametry, parametryTab, ds, reporter);
        }

        #endregion
    }
}
