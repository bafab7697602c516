/*
 * Builds general-ledger account cards from the period's chart of accounts and its decrees.
 * PobierzKontaDoKartoteki chooses the accounts to show by level, by the optional account selection
 * and, unless zero cards are wanted, by whether decrees exist. PobierzDekretyKonta then loads one
 * account's decrees, expanding the account to its subtree through the parent map. It builds
 * turnover and balance sums in PLN and in each currency, fills a row per posting side with a
 * running balance and with the columns that UtworzKolumnyDekretyKonta created from the print
 * template, and sorts the rows. WyliczSumy inserts group-total rows at changes of chosen sort-key
 * columns, and WyznaczKontoPrzeciwstawne derives the opposite accounts of one decree row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.Pomocnicze;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.Kartoteki
{
    /// <summary>
    /// Kartoteki kont księgi głównej: konta do kartotek (plan kont okresu wg poziomu i wyboru kont), dekrety konta
    /// z kolumnami wzorca wydruku kartotek (kolumna = funkcja kartoteki FKKartotekiFunkcje.KartKol, jej wiersze =
    /// KartWiersz), sumy z przeniesienia / za okres / do przeniesienia, salda, sumy dodatkowe wg uporządkowania
    /// oraz konta przeciwstawne dekretu (wg definicji XTPKPrzeciwstawne symbolu z grupy parametrów 110KPrzec).
    /// </summary>
    [InitDb]
    public class CntrlKartoteki
    {
        /// <summary>
        /// Shared by all instances and set through SetBaza; the account and decree queries below
        /// read it, so SetBaza must run before they are used.
        /// </summary>
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>
        /// ObrotySaldo values that tell turnover rows in SumyKonta from the balance rows derived
        /// from them.
        /// </summary>
        private const string Obroty = "Obroty";
        private const string Salda = "Salda";

        private readonly Uprawnienia upr;
        private readonly XOkresy okres;

        public CntrlKartoteki(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        #region Konta przeciwstawne

        /// <summary>
        /// Konta przeciwstawne dekretu dekrety[indexDekretu] ze strony strona (konto konto): konto drugiej strony
        /// tego dekretu, a gdy dekret jest jednostronny - konta drugiej strony pozostałych dekretów tej pozycji
        /// księgowania (gdy ich nie ma: całego dowodu), z ich kwotami. Gdy dla konta są definicje kont
        /// przeciwstawnych symbolu (ds.XTPKPrzeciwstawne), konto przeciwstawne jest pokazane jako najdłuższe
        /// zdefiniowane konto, którym się zaczyna; kwoty tych samych opisów są sumowane.
        /// </summary>
        public void WyznaczKontoPrzeciwstawne(StronaEnum strona, string symbolKontPrzeciwstawnych, string konto, int indexDekretu,
            DSKartotekiKsiegaGlowna ds, DataTable dekrety, out List<string> opisy, out List<decimal> kwoty)
        {
            // The output lists are created before the guard, so a null account or an out-of-range
            // index yields empty lists rather than nulls.
            opisy = new List<string>();
            kwoty = new List<decimal>();
            if (konto == null || indexDekretu < 0 || indexDekretu >= dekrety.Rows.Count)
                return;

            // For a Wn-side account the opposite side is Ma, so the opposite account and amount
            // come from the Ma columns, and the reverse holds for Ma.
            string kolKontoPrzec = strona == StronaEnum.WN ? "KontoMA" : "KontoWN";
            string kolKwotaPrzec = strona == StronaEnum.WN ? "DekretKwotaMA" : "DekretKwotaWN";

            DataRow dekret = dekrety.Rows[indexDekretu];
            List<DataRow> przeciwstawne = new List<DataRow>();
            // A two-sided decree already names its opposite account and is used on its own.
            if (!dekret.IsNull(kolKontoPrzec))
            {
                przeciwstawne.Add(dekret);
            }
            else
            {
                // For a one-sided decree, candidates are the other decrees of the same document
                // (period, year, month, document number) that have an account on the opposite
                // side.
                DataRow[] dowodu = dekrety.Rows.Cast<DataRow>()
                    .Where(d => d != dekret && Equals(d["OkresO"], dekret["OkresO"]) && Equals(d["Rok"], dekret["Rok"])
                        && Equals(d["Mies"], dekret["Mies"]) && Equals(d["DowodNr"], dekret["DowodNr"]) && !d.IsNull(kolKontoPrzec))
                    .ToArray();
                // Decrees of the same posting position are preferred, and the whole document is
                // used only when that position has none.
                przeciwstawne.AddRange(dowodu.Where(d => Equals(d["NrPozycjiKs"], dekret["NrPozycjiKs"])));
                if (przeciwstawne.Count == 0)
                    przeciwstawne.AddRange(dowodu);
            }

            // Definitions apply when their account equals this account or is a prefix of it; the
            // longest come first so the most specific opposite-account prefix matches first.
            string[] definicje = ds.XTPKPrzeciwstawne
                .Where(p => p.SyParam == symbolKontPrzeciwstawnych && (konto == p.Konto || konto.StartsWith(p.Konto)))
                .Select(p => p.KontoPrzeciwstawne)
                .OrderByDescending(p => p.Length)
                .ToArray();

            foreach (DataRow d in przeciwstawne)
            {
                string kontoPrzec = (string)d[kolKontoPrzec];
                // With definitions 20 and 201, an opposite account 201-5 is shown as 201; with no
                // matching prefix the full account number is shown.
                string opis = definicje.FirstOrDefault(p => kontoPrzec.StartsWith(p)) ?? kontoPrzec;
                decimal kwota = d.IsNull(kolKwotaPrzec) ? 0 : Convert.ToDecimal(d[kolKwotaPrzec]);

                // Amounts for the same label are summed in order of first appearance, so rows of
                // 100 and 50 that both map to 201 give one entry of 150.
                int i = opisy.IndexOf(opis);
                if (i >= 0)
                {
                    kwoty[i] += kwota;
                }
                else
                {
                    opisy.Add(opis);
                    kwoty.Add(kwota);
                }
            }
        }

        #endregion

        #region Kolumny i uporządkowanie

        /// <summary>
        /// Kolumny dekretów konta wg wzorca wydruku kartotek z parametrów: jedna kolumna na funkcję (KartKol) o nazwie
        /// równej jej numerowi; kolumna kilku wierszy funkcji jest tekstem (wiersze rozdzielone znakiem nowej linii).
        /// Kolumny poprzedniego wzorca są usuwane.
        /// </summary>
        public void UtworzKolumnyDekretyKonta(ParametryKartotek parametry, DSKartotekiKsiegaGlowna ds)
        {
            DataTable dt = ds.DekretyKonta;
            // The column list is copied first because columns are removed while it is being
            // walked.
            foreach (DataColumn kolumna in dt.Columns.Cast<DataColumn>().ToArray())
            {
                // Only columns marked with the function-rows key, that is columns added by this
                // method, are removed; the fixed columns of the table stay.
                if (kolumna.ExtendedProperties.ContainsKey(DSKartotekiKsiegaGlowna.KluczDekretyKontaWierszeFunkcji))
                    dt.Columns.Remove(kolumna);
            }

            // With no template the table keeps only its fixed columns.
            if (parametry == null || string.IsNullOrEmpty(parametry.WzorzecPrezentacji))
                return;

            CntrlZarzadzanieRaportami cntrlZarzadRap = new CntrlZarzadzanieRaportami(upr, okres);
            DSWzorceWydrukowKartotek dsWzorzec = new DSWzorceWydrukowKartotek();
            cntrlZarzadRap.DajDefinicjeWzorcaWydrukowKartotek(parametry.WzorzecPrezentacji, parametry.WzorzecPrezentacjiPrywatny, dsWzorzec);

            // Template entries are grouped per function; a column's order is the smallest NrKolWyd
            // in its group and its rows follow KartWiersz.
            var kolumnyWzorca = dsWzorzec.FKKartotekiWzorceSzablony
                .GroupBy(s => s.KartKol)
                .Select(g => new { KartKol = g.Key, NrKolWyd = g.Min(s => s.NrKolWyd), Wiersze = g.OrderBy(s => s.KartWiersz).ToArray() })
                .OrderBy(k => k.NrKolWyd);

            foreach (var kolumnaWzorca in kolumnyWzorca)
            {
                Type typWartosci = cntrlZarzadRap.DajTypDanychDlaKolumnyKartoteki(kolumnaWzorca.KartKol);
                int iloscWierszy = kolumnaWzorca.Wiersze.Length;

                // The column name is the function number as text (function 60 gives column "60"),
                // which WypelnijKolumnyWzorca parses back; a column with several rows becomes text
                // because its values are joined as lines.
                DataColumn kolumna = new DataColumn(kolumnaWzorca.KartKol.ToString(), iloscWierszy == 1 ? typWartosci : typeof(string));
                kolumna.ExtendedProperties.Add(DSKartotekiKsiegaGlowna.KluczDekretyKontaNazwaKolumny,
                    string.Join(Environment.NewLine, kolumnaWzorca.Wiersze.Select(w => DajNaglowek(w))));
                kolumna.ExtendedProperties.Add(DSKartotekiKsiegaGlowna.KluczDekretyKontaTypDanychWartosci, typWartosci);
                kolumna.ExtendedProperties.Add(DSKartotekiKsiegaGlowna.KluczDekretyKontaIloscWierszy, iloscWierszy);
                // WypelnijKolumnyWzorca reads this array back with an as-cast to short[], and
                // columns for which the cast gives null are skipped there.
                kolumna.ExtendedProperties.Add(DSKartotekiKsiegaGlowna.KluczDekretyKontaWierszeFunkcji, kolumnaWzorca.Wiersze.Select(w => w.KartWiersz).ToArray());
                // A display format is stored only for decimal values.
                if (typWartosci == typeof(decimal))
                    kolumna.ExtendedProperties.Add(DSKartotekiKsiegaGlowna.KluczDekretyKontaFormatDecimalWartosci, cntrlZarzadRap.DajFormatDlaKolumnyDecimalKartoteki(kolumnaWzorca.KartKol));
                dt.Columns.Add(kolumna);
            }
        }

        private static string DajNaglowek(DSWzorceWydrukowKartotek.FKKartotekiWzorceSzablonyRow w)
        {
            // The non-blank report headers are trimmed and joined with spaces, so "Kwota", null
            // and " Wn " give "Kwota Wn".
            string naglowek = string.Join(" ", new[] { w.IsFKKartotekiFunkcjeKartKolNzRaport1Null() ? null : w.FKKartotekiFunkcjeKartKolNzRaport1,
                w.IsFKKartotekiFunkcjeKartKolNzRaport2Null() ? null : w.FKKartotekiFunkcjeKartKolNzRaport2,
                w.IsFKKartotekiFunkcjeKartKolNzRaport3Null() ? null : w.FKKartotekiFunkcjeKartKolNzRaport3 }
                .Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s.Trim()));
            // When all three report headers are blank the plain function name is used, and if that
            // is null too the header stays empty.
            if (naglowek.Length == 0 && !w.IsFKKartotekiFunkcjeKartKolNzNull())
                naglowek = w.FKKartotekiFunkcjeKartKolNz;
            return naglowek;
        }

        /// <summary>
        /// Sortowanie dekretów konta: uporządkowanie z parametrów (klucz złożony z numerów funkcji, czyli nazw kolumn),
        /// ograniczone do kolumn tabeli, a bez niego - chronologicznie; na końcu zawsze poziom sumy (wiersz sumy po
        /// swoich dekretach).
        /// </summary>
        public string DajSortowanieDoZastosowania(DSKartotekiKsiegaGlowna ds, ParametryKartotek parametry)
        {
            DSKartotekiKsiegaGlowna.DekretyKontaDataTable dt = ds.DekretyKonta;
            string sortString = null;
            // The sort comes from the parameters only when an ordering method is set; otherwise
            // the fallback below applies.
            if (parametry != null && parametry.UporzadkowanieMetoda.HasValue)
                sortString = new CntrlZarzadzanieRaportami(upr, okres).DajStosowaneUporzadkowanieKartotekiZParametrow(parametry);

            // Key columns missing from the table, for example functions not in the current
            // template, are dropped, and so is the sum-level column, which is appended once at the
            // end.
            KolumnaSortowania[] kolumny = SortZlozonyNarzedzia.DajKolumnySortowaniaZSortStringa(sortString)
                .Where(k => dt.Columns.Contains(k.Nazwa) && k.Nazwa != dt.CustPoziomSumyColumn.ColumnName)
                .ToArray();
            if (kolumny.Length == 0)
            {
                // Chronological fallback: year, month, document, posting position, decree number.
                kolumny = new[] { dt.RokColumn, dt.McColumn, dt.DowodNrColumn, dt.NrPozycjiKsColumn, dt.NrDekretuColumn }
                    .Select(c => new KolumnaSortowania { Nazwa = c.ColumnName, KierunekSortowania = SortOrder.Ascending })
                    .ToArray();
            }
            // With the level last and ascending, a decree (level 0) sorts before a sum row that
            // carries the same key values.
            kolumny = kolumny.Concat(new[] { new KolumnaSortowania { Nazwa = dt.CustPoziomSumyColumn.ColumnName, KierunekSortowania = SortOrder.Ascending } }).ToArray();
            return SortZlozonyNarzedzia.DajSortStringBindingSource(kolumny);
        }

        #endregion

        #region Konta

        /// <summary>
        /// Konta kartotek do ds.XTPKOpis: konta planu kont okresu tylko z poziomu albo do poziomu z parametrów (do poziomu:
        /// z tego poziomu i księgowalne płytsze), zawężone do wyboru kont (konto wybrane albo nadrzędne wybranego),
        /// a bez kartotek zerowych - do kont z dekretami do końca okresu kartoteki.
        /// </summary>
        public void PobierzKontaDoKartoteki(ParametryKartotek parametry, DSKartotekiKsiegaGlowna ds)
        {
            // parametry is read without a null check below, so callers must pass it.
            int okresO = okres.okresO;
            DataTable plan = baza.PolDajDT_DA("select Konto, KontoParent, NzKonta, Poziom, Ksiegowalny from XTPKOpis where OkresO = @0 order by Konto",
                okresO, DbType.Int32, 4);
            // ToDictionary needs each account to appear once in the period's plan; it maps each
            // account to its parent, or null for a root.
            Dictionary<string, string> rodzice = plan.Rows.Cast<DataRow>()
                .ToDictionary(r => (string)r["Konto"], r => r.IsNull("KontoParent") ? null : (string)r["KontoParent"]);

            HashSet<string> wybrane = null;
            string[] wybraneKonta = DajWybraneKonta(parametry);
            // Selected accounts are expanded with all their ancestors, so the parents of a chosen
            // account also pass the filter.
            if (wybraneKonta != null)
                wybrane = new HashSet<string>(wybraneKonta.SelectMany(k => DajKontoINadrzedne(k, rodzice)));

            HashSet<string> zDekretami = null;
            if (!parametry.UwzglednicKartotekiZerowe)
            {
                // The end month defaults to the month of the period's end date; union removes
                // accounts that appear on both sides.
                RokMiesiac doMiesiaca = parametry.OkresDo ?? new RokMiesiac(okres.dataDo);
                DataTable konta = baza.PolDajDT_DA("select KontoWN Konto from FKDekrety where OkresO = @0 and Rok * 100 + Mies <= @1 and KontoWN is not null " +
                    "union select KontoMA from FKDekrety where OkresO = @0 and Rok * 100 + Mies <= @1 and KontoMA is not null",
                    okresO, DbType.Int32, 4, doMiesiaca.Rok * 100 + doMiesiaca.Miesiac, DbType.Int32, 4);
                // Ancestors of posted accounts are added, so synthetic parent accounts whose
                // subtree has decrees are kept.
                zDekretami = new HashSet<string>(konta.Rows.Cast<DataRow>().SelectMany(r => DajKontoINadrzedne((string)r["Konto"], rodzice)));
            }

            int poziom = parametry.PoziomKontPoziom;
            ds.XTPKOpis.Clear();
            foreach (DataRow r in plan.Rows)
            {
                string konto = (string)r["Konto"];
                int poziomKonta = r.IsNull("Poziom") ? 0 : Convert.ToInt32(r["Poziom"]);
                bool ksiegowalne = !r.IsNull("Ksiegowalny") && Convert.ToBoolean(r["Ksiegowalny"]);
                // With level 3, KontaTylkoZPoziomu keeps only level-3 accounts; the other mode
                // also keeps postable accounts at levels 1 and 2, which are leaves above that
                // level. A null level counts as 0.
                bool wgPoziomu = parametry.PoziomKontRodzaj == PoziomKontEnum.KontaTylkoZPoziomu
                    ? poziomKonta == poziom
                    : poziomKonta == poziom || (ksiegowalne && poziomKonta < poziom);
                if (!wgPoziomu || (wybrane != null && !wybrane.Contains(konto)) || (zDekretami != null && !zDekretami.Contains(konto)))
                    continue;

                // The account number serves both as the presentation key and as the plan account;
                // a missing name becomes an empty string.
                ds.XTPKOpis.AddXTPKOpisRow(konto, konto, r.IsNull("NzKonta") ? "" : (string)r["NzKonta"], poziomKonta, null);
            }
        }

        private string[] DajWybraneKonta(ParametryKartotek parametry)
        {
            // A selection applies when a method is set and it is WgDefinicji or a non-empty typed
            // definition; otherwise null means no filter.
            bool wyborKont = parametry.WyborKontMetoda.HasValue && (parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.WgDefinicji
                || (parametry.WyborKontWprowadzanyDefinicja != null && parametry.WyborKontWprowadzanyDefinicja.Length > 0));
            if (!wyborKont)
                return null;

            CntrlZarzadzanieRaportami cntrlZarzadRap = new CntrlZarzadzanieRaportami(upr, okres);
            using (var tran = Testy.IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
            {
                cntrlZarzadRap.WyborKontTworzTabeleTymczasowa();
                // A private selection symbol is looked up with the user's login, and a shared one
                // with an empty login.
                if (parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.WgDefinicji)
                    cntrlZarzadRap.DajKontaWgDefinicjiDoTabeliTymczasowej(okres.okresO, parametry.WyborKontSymbol, parametry.WyborKontSymbolPrywatny ? upr.Login : "");
                else
                    cntrlZarzadRap.DajKontaWgDefinicjiDoTabeliTymczasowej(okres.okresO, parametry.WyborKontWprowadzanyDefinicja);

                DSWybKont dsWybKonta = new DSWybKont();
                cntrlZarzadRap.DajKontaWgDefinicjiZTabeliTymczasowej(dsWybKonta.FKWyborKontRozwiniecie);
                cntrlZarzadRap.WyborKontUsunTabeleTymczasowa();
                // The temporary table is created, filled, read and dropped inside the transaction,
                // and ZatwierdzPrzyDispose is reached only after all of these succeed.
                tran.ZatwierdzPrzyDispose();

                // Only rows that have an account and whose Dopisane flag is present and false are
                // kept; a null flag also excludes the row.
                return dsWybKonta.FKWyborKontRozwiniecie
                    .Where(k => !k.IsKontoTPKNull() && !k.IsDopisaneNull() && !k.Dopisane)
                    .Select(k => k.KontoTPK)
                    .Distinct().ToArray();
            }
        }

        /// <summary>
        /// Lazily yields the account and then each parent, so a plan chain 201-1, 201, 20 gives
        /// those three in that order. An account missing from the map yields only itself, and the
        /// visited set ends the walk if the parent links loop.
        /// </summary>
        private static IEnumerable<string> DajKontoINadrzedne(string konto, Dictionary<string, string> rodzice)
        {
            HashSet<string> odwiedzone = new HashSet<string>();
            while (konto != null && odwiedzone.Add(konto))
            {
                yield return konto;
                string rodzic;
                konto = rodzice.TryGetValue(konto, out rodzic) ? rodzic : null;
            }
        }

        #endregion

        #region Dekrety konta

        /// <summary>
        /// There is no lower month bound, so decrees before the card's start month also come back
        /// for the carried-forward sums; the currency table is left-joined, so PLN-only decrees
        /// keep null currency fields.
        /// </summary>
        private const string DekretySql = @"select d.OkresO, d.Rok, d.Mies, d.DowodNr, d.NrPozycjiKs, d.NrDekretu, d.DekretLpDz, d.DekretDokNr, d.NrKsef,
    d.DekretDokDtWys, d.DekretTresc, d.DekretOpis, d.KontoWN, d.DekretKwotaWN, d.KontoMA, d.DekretKwotaMA, d.DekretySySchematu,
    n.SyRejestru, n.SyDokumentu, n.DowodStatus, n.DowodDtOperacji, n.DowodDtKsiegowania, n.DowodTresc, n.DowodOpis, n.OperRejestrujacy, n.BzBo,
    w.SyWalWN, w.DekretKwotaWalWN, w.KursWN, w.SyWalMA, w.DekretKwotaWalMA, w.KursMA
from FKDekrety d
inner join FKDowNag n on n.OkresO = d.OkresO and n.Rok = d.Rok and n.Mies = d.Mies and n.DowodNr = d.DowodNr
left join FKDekretyWaluta w on w.OkresO = d.OkresO and w.Rok = d.Rok and w.Mies = d.Mies and w.DowodNr = d.DowodNr
    and w.NrPozycjiKs = d.NrPozycjiKs and w.NrDekretu = d.NrDekretu
where d.OkresO = @0 and d.Rok * 100 + d.Mies <= @1";

        /// <summary>
        /// Dekrety konta (kontaTPK z kontami podrzędnymi w planie kont) do końca okresu kartoteki: dekrety z okresu od-do
        /// do ds.DekretyKonta (strona Wn i Ma konta, waluta, kolumny wzorca, salda narastające od przeniesienia), dekrety
        /// sprzed okresu i z okresu do sum konta ds.SumyKonta (obroty i salda z przeniesienia, w tym BO, za okres i do
        /// przeniesienia; w PLN i w każdej walucie). Potem uporządkowanie i sumy dodatkowe z parametrów.
        /// </summary>
        public void PobierzDekretyKonta(string kontoPrezentacja, string[] kontaTPK, ParametryKartotek parametry, DSKartotekiKsiegaGlowna ds)
        {
            int okresO = okres.okresO;
            RokMiesiac od = parametry.OkresOd ?? new RokMiesiac(okres.dataOd);
            RokMiesiac doMiesiaca = parametry.OkresDo ?? new RokMiesiac(okres.dataDo);

            DataTable plan = baza.PolDajDT_DA("select Konto, KontoParent, StronaSalda from XTPKOpis where OkresO = @0", okresO, DbType.Int32, 4);
            Dictionary<string, string> rodzice = plan.Rows.Cast<DataRow>()
                .ToDictionary(r => (string)r["Konto"], r => r.IsNull("KontoParent") ? null : (string)r["KontoParent"]);
            HashSet<string> kontaKartoteki = new HashSet<string>(kontaTPK);
            // The balance side is taken from the first plan account, so kontaTPK must have at
            // least one element.
            string stronaSalda = plan.Rows.Cast<DataRow>().Where(r => (string)r["Konto"] == kontaTPK[0] && !r.IsNull("StronaSalda"))
                .Select(r => (string)r["StronaSalda"]).FirstOrDefault();

            // Parameters go in triples of value, type and size, so the next parameter index is
            // par.Count / 3; after the two fixed ones the statuses become @2, @3 and so on.
            List<object> par = new List<object> { okresO, DbType.Int32, 4, doMiesiaca.Rok * 100 + doMiesiaca.Miesiac, DbType.Int32, 4 };
            string sql = DekretySql;
            if (parametry.StatusDokumentow != null && parametry.StatusDokumentow.Length > 0)
            {
                List<string> nazwy = new List<string>();
                foreach (StatusDokumentowEnum s in parametry.StatusDokumentow)
                {
                    nazwy.Add("@" + par.Count / 3);
                    string kod = s.DajKod();
                    par.AddRange(new object[] { kod, DbType.AnsiString, kod.Length });
                }
                sql += " and n.DowodStatus in (" + string.Join(", ", nazwy) + ")";
            }
            // Months ascending puts all carried-forward decrees before the period's decrees, which
            // DajSaldoNarastajace relies on: it seeds the running balance from the carried-forward
            // sums when the first period decree arrives.
            DataTable dekrety = baza.PolDajDT_DA(sql + " order by d.Rok, d.Mies, n.DowodLpDz, d.DowodNr, d.NrPozycjiKs, d.NrDekretu", par.ToArray());

            DSKartotekiKsiegaGlowna.XTPKOpisRow konto = ds.XTPKOpis.FindByKontoPrezentacja(kontoPrezentacja);
            // When the account was not loaded by PobierzKontaDoKartoteki, its presentation row is
            // created here with an empty name.
            if (konto == null)
                konto = ds.XTPKOpis.AddXTPKOpisRow(kontoPrezentacja, kontaTPK[0], "", 0, null);

            // Results for the previously shown account are cleared; only one account's sums and
            // decrees are held at a time.
            ds.SumyKonta.Clear();
            ds.DekretyKonta.Clear();
            // Both dictionaries are keyed by currency code, with an empty string for PLN: turnover
            // rows in one and running Wn - Ma balances in the other.
            Dictionary<string, DSKartotekiKsiegaGlowna.SumyKontaRow> sumy = new Dictionary<string, DSKartotekiKsiegaGlowna.SumyKontaRow>();
            Dictionary<string, decimal[]> salda = new Dictionary<string, decimal[]>();
            int odKlucz = od.Rok * 100 + od.Miesiac;

            foreach (DataRow d in dekrety.Rows)
            {
                // A decree whose Wn and Ma accounts both belong to this subtree is processed twice
                // and gives one row per side.
                foreach (StronaEnum strona in new[] { StronaEnum.WN, StronaEnum.MA })
                {
                    string s = strona == StronaEnum.WN ? "WN" : "MA";
                    // A side counts when its account or any of its ancestors is one of the card's
                    // accounts, which takes in the whole subtree.
                    if (d.IsNull("Konto" + s) || !DajKontoINadrzedne((string)d["Konto" + s], rodzice).Any(kontaKartoteki.Contains))
                        continue;

                    decimal kwota = d.IsNull("DekretKwota" + s) ? 0 : Convert.ToDecimal(d["DekretKwota" + s]);
                    // An empty currency code is treated as no currency.
                    string waluta = d.IsNull("SyWal" + s) || (string)d["SyWal" + s] == "" ? null : (string)d["SyWal" + s];
                    decimal kwotaWal = waluta == null || d.IsNull("DekretKwotaWal" + s) ? 0 : Convert.ToDecimal(d["DekretKwotaWal" + s]);
                    bool bo = !d.IsNull("BzBo") && Convert.ToBoolean(d["BzBo"]);
                    // A decree from before the start month only adds to the carried-forward sums
                    // and never becomes a row.
                    bool zPrzeniesienia = Convert.ToInt32(d["Rok"]) * 100 + Convert.ToInt32(d["Mies"]) < odKlucz;

                    // Every amount goes to the PLN sums; a currency decree also adds its currency
                    // amount to that currency's row, so 400 PLN equal to 100 EUR on Wn adds 400 to
                    // PLN Wn and 100 to EUR Wn.
                    foreach (string w in waluta == null ? new string[] { null } : new[] { null, waluta })
                    {
                        decimal k = w == null ? kwota : kwotaWal;
                        DSKartotekiKsiegaGlowna.SumyKontaRow suma = DajSumeKonta(ds, sumy, konto, w);
                        if (zPrzeniesienia)
                        {
                            if (strona == StronaEnum.WN) suma.ZPrzeniesieniaWN += k; else suma.ZPrzeniesieniaMA += k;
                            // The opening-balance part is counted only among carried-forward
                            // decrees; opening-balance documents inside the period go into the
                            // period turnover.
                            if (bo)
                            {
                                if (strona == StronaEnum.WN) suma.ZPrzeniesieniaBOWN += k; else suma.ZPrzeniesieniaBOMA += k;
                            }
                        }
                        else
                        {
                            if (strona == StronaEnum.WN) suma.ZaOkresWN += k; else suma.ZaOkresMA += k;
                        }
                    }

                    if (zPrzeniesienia)
                        continue;

                    DSKartotekiKsiegaGlowna.DekretyKontaRow wiersz = ds.DekretyKonta.NewDekretyKontaRow();
                    wiersz.XTPKOpisRow = konto;
                    wiersz.KontoPrezentacja = kontoPrezentacja;
                    wiersz.KontoTPK = (string)d["Konto" + s];
                    wiersz.Rok = Convert.ToInt32(d["Rok"]);
                    wiersz.Mc = Convert.ToInt32(d["Mies"]);
                    wiersz.DowodNr = (string)d["DowodNr"];
                    wiersz.NrPozycjiKs = Convert.ToInt16(d["NrPozycjiKs"]);
                    wiersz.NrDekretu = Convert.ToInt16(d["NrDekretu"]);
                    wiersz.Znacznik = false;
                    wiersz.CustPoziomSumy = 0;
                    wiersz.DekretKwotaWN = strona == StronaEnum.WN ? kwota : 0;
                    wiersz.DekretKwotaMA = strona == StronaEnum.MA ? kwota : 0;
                    wiersz.DekretKwotaWalWN = strona == StronaEnum.WN ? kwotaWal : 0;
                    wiersz.DekretKwotaWalMA = strona == StronaEnum.MA ? kwotaWal : 0;
                    if (waluta != null)
                        wiersz.SyWaluty = waluta;

                    decimal[] saldo = DajSaldoNarastajace(salda, sumy, waluta);
                    // Example: carried forward Wn 1000 and Ma 300 starts the PLN balance at 700,
                    // and a Wn decree of 200 moves it to 900. The balance follows the order of the
                    // query, not the display sort.
                    saldo[0] = salda[""][0] += wiersz.DekretKwotaWN - wiersz.DekretKwotaMA;
                    if (waluta != null)
                        saldo[1] = salda[waluta][0] += wiersz.DekretKwotaWalWN - wiersz.DekretKwotaWalMA;

                    WypelnijKolumnyWzorca(wiersz, d, strona, kwota, kwotaWal, waluta, saldo, stronaSalda);
                    ds.DekretyKonta.AddDekretyKontaRow(wiersz);
                }
            }

            foreach (DSKartotekiKsiegaGlowna.SumyKontaRow suma in sumy.Values)
            {
                // The amount carried onward is the carried-forward amount plus the period amount,
                // computed per side.
                suma.DoPrzeniesieniaWN = suma.ZPrzeniesieniaWN + suma.ZaOkresWN;
                suma.DoPrzeniesieniaMA = suma.ZPrzeniesieniaMA + suma.ZaOkresMA;

                DSKartotekiKsiegaGlowna.SumyKontaRow saldo = ds.SumyKonta.NewSumyKontaRow();
                saldo.XTPKOpisRow = konto;
                saldo.KontoPrezentacja = kontoPrezentacja;
                saldo.ObrotySaldo = Salda;
                if (!suma.IsSyWalNull())
                    saldo.SyWal = suma.SyWal;
                // Each turnover row gets a matching balance row; with the balance side WN, Wn 1000
                // and Ma 300 carried forward become 700 on Wn and 0 on Ma.
                saldo.ZPrzeniesieniaWN = DajWartoscSalda(suma.ZPrzeniesieniaWN, suma.ZPrzeniesieniaMA, "WN", stronaSalda);
                saldo.ZPrzeniesieniaMA = DajWartoscSalda(suma.ZPrzeniesieniaWN, suma.ZPrzeniesieniaMA, "MA", stronaSalda);
                saldo.ZPrzeniesieniaBOWN = DajWartoscSalda(suma.ZPrzeniesieniaBOWN, suma.ZPrzeniesieniaBOMA, "WN", stronaSalda);
                saldo.ZPrzeniesieniaBOMA = DajWartoscSalda(suma.ZPrzeniesieniaBOWN, suma.ZPrzeniesieniaBOMA, "MA", stronaSalda);
                saldo.ZaOkresWN = DajWartoscSalda(suma.ZaOkresWN, suma.ZaOkresMA, "WN", stronaSalda);
                saldo.ZaOkresMA = DajWartoscSalda(suma.ZaOkresWN, suma.ZaOkresMA, "MA", stronaSalda);
                saldo.DoPrzeniesieniaWN = DajWartoscSalda(suma.DoPrzeniesieniaWN, suma.DoPrzeniesieniaMA, "WN", stronaSalda);
                saldo.DoPrzeniesieniaMA = DajWartoscSalda(suma.DoPrzeniesieniaWN, suma.DoPrzeniesieniaMA, "MA", stronaSalda);
                ds.SumyKonta.AddSumyKontaRow(saldo);
            }

            // The sort is set before WyliczSumy, which builds its group key from the same sort,
            // and old sum rows are removed first.
            ds.DekretyKonta.DefaultView.Sort = DajSortowanieDoZastosowania(ds, parametry);
            WyliczSumy(ds, parametry, true);
        }

        private static DSKartotekiKsiegaGlowna.SumyKontaRow DajSumeKonta(DSKartotekiKsiegaGlowna ds, Dictionary<string, DSKartotekiKsiegaGlowna.SumyKontaRow> sumy,
            DSKartotekiKsiegaGlowna.XTPKOpisRow konto, string waluta)
        {
            DSKartotekiKsiegaGlowna.SumyKontaRow suma;
            // The currency key is mapped to an empty string for PLN, and the row is added to the
            // table when it is created, so turnover rows come before the balance rows added later.
            if (!sumy.TryGetValue(waluta ?? "", out suma))
            {
                suma = ds.SumyKonta.NewSumyKontaRow();
                suma.XTPKOpisRow = konto;
                suma.KontoPrezentacja = konto.KontoPrezentacja;
                suma.ObrotySaldo = Obroty;
                if (waluta != null)
                    suma.SyWal = waluta;
                ds.SumyKonta.AddSumyKontaRow(suma);
                sumy.Add(waluta ?? "", suma);
            }
            return suma;
        }

        /// <summary>
        /// Saldo narastające (Wn - Ma) dekretów konta w PLN (salda[""]) i w walucie dekretu (salda[waluta]); zaczyna się
        /// od obrotów z przeniesienia (dekrety sprzed okresu są pobrane wcześniej niż dekrety z okresu).
        /// </summary>
        private static decimal[] DajSaldoNarastajace(Dictionary<string, decimal[]> salda, Dictionary<string, DSKartotekiKsiegaGlowna.SumyKontaRow> sumy, string waluta)
        {
            foreach (string klucz in new[] { "", waluta ?? "" })
            {
                if (!salda.ContainsKey(klucz))
                {
                    DSKartotekiKsiegaGlowna.SumyKontaRow suma = sumy[klucz];
                    salda.Add(klucz, new decimal[] { suma.ZPrzeniesieniaWN - suma.ZPrzeniesieniaMA });
                }
            }
            // A new array is returned; the caller writes the updated balances into it and also
            // into salda.
            return new decimal[] { salda[""][0], salda[waluta ?? ""][0] };
        }

        /// <summary>Wartości kolumn wzorca (funkcji kartoteki) dekretu; kolumna kilku wierszy: wiersze w osobnych liniach.</summary>
        private void WypelnijKolumnyWzorca(DSKartotekiKsiegaGlowna.DekretyKontaRow wiersz, DataRow d, StronaEnum strona, decimal kwota, decimal kwotaWal,
            string waluta, decimal[] saldo, string stronaSalda)
        {
            string s = strona == StronaEnum.WN ? "WN" : "MA";
            string przec = strona == StronaEnum.WN ? "MA" : "WN";
            foreach (DataColumn kolumna in wiersz.Table.Columns)
            {
                // Only columns that UtworzKolumnyDekretyKonta built from the template carry the
                // rows array; the fixed columns are skipped.
                short[] wiersze = kolumna.ExtendedProperties[DSKartotekiKsiegaGlowna.KluczDekretyKontaWierszeFunkcji] as short[];
                if (wiersze == null)
                    continue;

                short kartKol = short.Parse(kolumna.ColumnName);
                object[] wartosci = wiersze.Select(w => DajWartoscFunkcji(kartKol, w, d, s, przec, kwota, kwotaWal, waluta, saldo, stronaSalda)).ToArray();
                if (wartosci.Length == 1)
                {
                    // A single-row function that returns null leaves the cell at DBNull instead of
                    // writing a value.
                    if (wartosci[0] != null)
                        wiersz[kolumna] = wartosci[0];
                }
                else
                {
                    // In multi-row cells a null becomes an empty line, dates use the short date
                    // format and decimals the "n" format, which shows two decimals with the
                    // current culture's group separators.
                    wiersz[kolumna] = string.Join(Environment.NewLine, wartosci.Select(w => w == null ? "" : w is DateTime ? ((DateTime)w).ToShortDateString() : w is decimal ? ((decimal)w).ToString("n") : w.ToString()));
                }
            }
        }

        private object DajWartoscFunkcji(short kartKol, short kartWiersz, DataRow d, string s, string przec, decimal kwota, decimal kwotaWal,
            string waluta, decimal[] saldo, string stronaSalda)
        {
            // Rows 1 and below give the first field of a two-field function, and higher rows give
            // the second; unknown function numbers return null, so their cells stay empty.
            Func<string, object> pole = nazwa => d.IsNull(nazwa) ? null : d[nazwa];
            switch (kartKol)
            {
                case 10: return kartWiersz <= 1 ? pole("DowodNr") : pole("SyRejestru");
                case 20: return pole("DowodDtOperacji");
                case 25: return pole("DekretDokDtWys");
                case 30: return pole("DekretLpDz");
                case 31: return pole("DekretDokNr");
                case 40: return kartWiersz <= 1 ? pole("DekretTresc") : pole("DekretOpis");
                case 50: return kartWiersz <= 1 ? pole("DowodTresc") : pole("DowodOpis");
                case 60: return kwota;
                case 70: return pole("SyDokumentu");
                // The opposite-side account exists only for two-sided decrees; for one-sided ones
                // this gives null.
                case 80: return pole("Konto" + przec);
                case 90: return pole("SyRejestru");
                case 91: return pole("DowodStatus");
                case 100: return pole("DowodDtKsiegowania");
                case 110: return pole("OperRejestrujacy");
                case 120: return pole("NrKsef");
                case 130: return s == "WN" ? kwota : 0m;
                case 140: return s == "MA" ? kwota : 0m;
                // The running balance is split into a positive Wn part and a negative Ma part and
                // then shown by balance side, so a balance of -250 on a two-sided account gives Wn
                // 0 and Ma 250.
                case 150: return DajWartoscSalda(Math.Max(saldo[0], 0), Math.Max(-saldo[0], 0), "WN", stronaSalda);
                case 160: return DajWartoscSalda(Math.Max(saldo[0], 0), Math.Max(-saldo[0], 0), "MA", stronaSalda);
                case 170: return waluta;
                // A rate is given only for currency decrees and only when the side's rate is
                // present.
                case 180: return waluta == null || d.IsNull("Kurs" + s) ? (object)null : Convert.ToDecimal(d["Kurs" + s]);
                case 190: return s == "WN" ? kwotaWal : 0m;
                case 200: return s == "MA" ? kwotaWal : 0m;
                case 210: return waluta == null ? (object)null : DajWartoscSalda(Math.Max(saldo[1], 0), Math.Max(-saldo[1], 0), "WN", stronaSalda);
                case 220: return waluta == null ? (object)null : DajWartoscSalda(Math.Max(saldo[1], 0), Math.Max(-saldo[1], 0), "MA", stronaSalda);
                case 230: return pole("DekretySySchematu");
                case 235: return s;
                case 240: return pole("DowodOpis");
                default: return null;
            }
        }

        #endregion

        #region Salda i sumy

        /// <summary>
        /// Saldo obrotów wn/ma na stronie strona ("WN"/"MA"): konto o saldzie po stronie Wn ma saldo wn - ma po stronie Wn
        /// (po Ma zero), konto o saldzie po stronie Ma - ma - wn po stronie Ma; konto dwustronne (inna strona salda)
        /// ma saldo po tej stronie, po której jest nadwyżka.
        /// </summary>
        public decimal DajWartoscSalda(decimal wn, decimal ma, string strona, string stronaSalda)
        {
            // With Wn 500 and Ma 800, a Wn-balance account shows -300 on Wn; a Ma-balance account
            // shows 300 on Ma; any other side value shows 300 on Ma and 0 on Wn. Side names match
            // without regard to case.
            bool naWN = string.Equals(strona, "WN", StringComparison.OrdinalIgnoreCase);
            if (string.Equals(stronaSalda, "WN", StringComparison.OrdinalIgnoreCase))
                return naWN ? wn - ma : 0;
            if (string.Equals(stronaSalda, "MA", StringComparison.OrdinalIgnoreCase))
                return naWN ? 0 : ma - wn;
            if (naWN)
                return wn > ma ? wn - ma : 0;
            return ma > wn ? ma - wn : 0;
        }

        /// <summary>
        /// Sumy dodatkowe dekretów konta: na zmianie wartości kolumn parametry.DodatkoweSumyNrKolumn w kluczu
        /// uporządkowania wiersz sumy o poziomie (liczba kolumn klucza - pozycja kolumny w kluczu) z wartościami klucza
        /// grupy; jeden wiersz w PLN (wszystkie dekrety) i po jednym w każdej walucie grupy. Sumowane są kwoty
        /// (bez sald i kursu). Gdy usunPoprzednieSumy - wiersze sum (poziom 1-99) są najpierw usuwane.
        /// </summary>
        public void WyliczSumy(DSKartotekiKsiegaGlowna ds, ParametryKartotek parametry, bool usunPoprzednieSumy)
        {
            DSKartotekiKsiegaGlowna.DekretyKontaDataTable dt = ds.DekretyKonta;
            // Only levels 1 to 99 are removed: decrees at level 0 stay, and so do any rows at
            // level 100 or above.
            if (usunPoprzednieSumy)
            {
                foreach (var w in dt.Where(w => w.RowState != DataRowState.Deleted && w.CustPoziomSumy > 0 && w.CustPoziomSumy < 100).ToArray())
                    dt.RemoveDekretyKontaRow(w);
            }

            // With no extra sums configured, the method only removes old sum rows.
            if (parametry == null || parametry.DodatkoweSumyNrKolumn == null || parametry.DodatkoweSumyNrKolumn.Length == 0)
                return;

            // The group key is the display sort without the level column, so the sum rows line up
            // with the order the user sees.
            string[] kolumnySortowania = SortZlozonyNarzedzia.DajKolumnySortowaniaZSortStringa(DajSortowanieDoZastosowania(ds, parametry))
                .Where(k => k.Nazwa != dt.CustPoziomSumyColumn.ColumnName)
                .Select(k => k.Nazwa)
                .ToArray();
            // Each requested column is mapped to its position in the key; columns not in the key
            // are ignored, and the positions are sorted outer to inner.
            int[] pozycjeSum = parametry.DodatkoweSumyNrKolumn
                .Select(k => Array.IndexOf(kolumnySortowania, k))
                .Where(i => i >= 0)
                .Distinct().OrderBy(i => i).ToArray();
            if (pozycjeSum.Length == 0)
                return;

            // Summed are the four amount columns and the decimal template columns, apart from the
            // running balances (150, 160, 210, 220) and the rate (180), which cannot be added up.
            string[] kolumnySum = new[] { dt.DekretKwotaWNColumn, dt.DekretKwotaMAColumn, dt.DekretKwotaWalWNColumn, dt.DekretKwotaWalMAColumn }
                .Select(c => c.ColumnName)
                .Concat(dt.Columns.Cast<DataColumn>()
                    .Where(c => c.DataType == typeof(decimal) && c.ExtendedProperties.ContainsKey(DSKartotekiKsiegaGlowna.KluczDekretyKontaWierszeFunkcji)
                        && c.ColumnName != "150" && c.ColumnName != "160" && c.ColumnName != "180" && c.ColumnName != "210" && c.ColumnName != "220")
                    .Select(c => c.ColumnName))
                .ToArray();

            // Only decrees at level 0 are grouped, read in ascending key order.
            DataView widok = new DataView(dt, dt.CustPoziomSumyColumn.ColumnName + " = 0", SortZlozonyNarzedzia.DajSortStringBindingSource(
                kolumnySortowania.Select(k => new KolumnaSortowania { Nazwa = k, KierunekSortowania = SortOrder.Ascending })), DataViewRowState.CurrentRows);
            DSKartotekiKsiegaGlowna.DekretyKontaRow[] dekrety = widok.Cast<DataRowView>().Select(r => (DSKartotekiKsiegaGlowna.DekretyKontaRow)r.Row).ToArray();

            Dictionary<int, List<DSKartotekiKsiegaGlowna.DekretyKontaRow>> grupy = pozycjeSum.ToDictionary(p => p, p => new List<DSKartotekiKsiegaGlowna.DekretyKontaRow>());
            for (int i = 0; i < dekrety.Length; i++)
            {
                // Each decree joins every open group, and a group is emptied only when it is
                // closed.
                foreach (var grupa in grupy.Values)
                    grupa.Add(dekrety[i]);

                // zmiana is the first key column that differs from the next decree, or -1 when
                // none does; the last decree keeps 0, so every group closes at the end.
                int zmiana = 0;
                if (i < dekrety.Length - 1)
                {
                    zmiana = -1;
                    for (int j = 0; j < kolumnySortowania.Length && zmiana < 0; j++)
                    {
                        if (!Equals(dekrety[i][kolumnySortowania[j]], dekrety[i + 1][kolumnySortowania[j]]))
                            zmiana = j;
                    }
                    if (zmiana < 0)
                        continue;
                }

                // A change at position k closes every group at k or deeper, innermost first. With
                // the key Rok, Mc, DowodNr and sums on Rok and Mc, a month change closes only the
                // Mc group, while a year change closes Mc and then Rok.
                foreach (int pozycja in pozycjeSum.Where(p => p >= zmiana).OrderByDescending(p => p))
                {
                    List<DSKartotekiKsiegaGlowna.DekretyKontaRow> grupa = grupy[pozycja];
                    // One PLN row comes first, then one "w tym:" row for each distinct currency in
                    // the group.
                    foreach (string waluta in new string[] { null }.Concat(grupa.Where(g => !g.IsSyWalutyNull() && g.SyWaluty != "").Select(g => g.SyWaluty).Distinct()))
                    {
                        DSKartotekiKsiegaGlowna.DekretyKontaRow suma = dt.NewDekretyKontaRow();
                        DSKartotekiKsiegaGlowna.DekretyKontaRow ostatni = grupa[grupa.Count - 1];
                        suma.Rok = ostatni.Rok;
                        suma.Mc = ostatni.Mc;
                        suma.KontoPrezentacja = ostatni.KontoPrezentacja;
                        suma.KontoTPK = ostatni.KontoTPK;
                        suma.Znacznik = false;
                        // Key values up to the group's column are copied from its last decree so
                        // that the sum row sorts next to its group; read-only columns are skipped.
                        foreach (string kol in kolumnySortowania.Take(pozycja + 1))
                        {
                            if (!dt.Columns[kol].ReadOnly)
                                suma[kol] = ostatni[kol];
                        }
                        // With a 3-column key, a sum on the first column gets level 3 and one on
                        // the last gets level 1.
                        suma.CustPoziomSumy = kolumnySortowania.Length - pozycja;
                        var wiersze = waluta == null ? grupa : grupa.Where(g => !g.IsSyWalutyNull() && g.SyWaluty == waluta).ToList();
                        if (waluta != null)
                        {
                            suma.SyWaluty = waluta;
                            suma.CustNazwaSumy = "w tym:";
                        }
                        else
                        {
                            suma.SetSyWalutyNull();
                        }
                        foreach (string kol in kolumnySum)
                        {
                            bool walutowa = kol == dt.DekretKwotaWalWNColumn.ColumnName || kol == dt.DekretKwotaWalMAColumn.ColumnName || kol == "190" || kol == "200";
                            // The PLN row sums every decree but puts 0 in the currency amounts,
                            // which cannot be mixed across currencies; a currency row sums only
                            // its own decrees. Null cells are skipped.
                            suma[kol] = waluta == null && walutowa ? 0m : wiersze.Where(w => !w.IsNull(kol)).Sum(w => (decimal)w[kol]);
                        }
                        dt.AddDekretyKontaRow(suma);
                    }
                    grupa.Clear();
                }
            }
        }

        #endregion
    }
}
