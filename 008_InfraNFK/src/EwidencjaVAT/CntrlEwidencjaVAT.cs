/*
 * Builds VAT register data and VAT summary totals for one accounting period. DajDanePozycji reads
 * document VAT positions into the DanePozycji table, filtered by month range and by proof status.
 * For summary totals, the expected order is: DajDaneSumyZbiorczeVAT fills the positions,
 * UtworzKolumnyWartosciSumyZbiorczeVAT adds netto, VAT and brutto columns for each month, quarter
 * or single overall period, and OdswiezWartosciZDanychSumyZbiorczeVAT adds each matching position
 * into those columns. The template's selection rules decide which positions belong to each sum,
 * and every amount is traced to its document in ZrodlaDanych and DaneDokumenty.
 * DajKolumneZWartosciaSumyZbiorczej then finds a column by period and amount kind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.EwidencjaVAT
{
    /// <summary>
    /// Ewidencja VAT (rejestry VAT) i sumy zbiorcze VAT: pozycje VAT dokumentów dowodów księgowych okresu
    /// obrachunkowego (FKDokPoz z nagłówkiem dokumentu, dowodem i rejestrem) wybrane wg okresu obrachunkowego
    /// albo podatkowego i statusu dowodu, zestawione w rejestr dokumentów, sumy rejestrów i rodzajów rejestrów
    /// oraz w sumy zbiorcze wzorca sum (FKVatSumy z wyborem dokumentów FKRejVatSumy i podsumowaniami wg stawek
    /// FKRejVatSumyStawki).
    /// </summary>
    [InitDb]
    public partial class CntrlEwidencjaVAT
    {
        /// <summary>
        /// Shared by all instances; SetBaza must have been called before any method that queries
        /// positions.
        /// </summary>
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        private Uprawnienia upr;
        /// <summary>
        /// Supplies okresO, which limits the position query and selects the VAT rate table.
        /// </summary>
        private XOkresy okres;

        public CntrlEwidencjaVAT(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        #region Okres zestawienia

        /// <summary>Miesiące od i do zestawienia: miesiące z parametrów albo miesiące kwartału</summary>
        public void DajRokMiesiacOdIDo(ParametryEwVAT parametry, out RokMiesiac miesiacOd, out RokMiesiac miesiacDo)
        {
            DajRokMiesiacOdIDo(parametry.OkresRodzaj, parametry.OkresOkres, parametry.OkresKwartal, parametry.OkresMiesiacOd, parametry.OkresMiesiacDo, out miesiacOd, out miesiacDo);
        }

        /// <summary>Miesiące od i do zestawienia: miesiące z parametrów albo miesiące kwartału</summary>
        public void DajRokMiesiacOdIDo(ParametrySumyZbiorczeVAT parametry, out RokMiesiac miesiacOd, out RokMiesiac miesiacDo)
        {
            DajRokMiesiacOdIDo(parametry.OkresRodzaj, parametry.OkresOkres, parametry.OkresKwartal, parametry.OkresMiesiacOd, parametry.OkresMiesiacDo, out miesiacOd, out miesiacDo);
        }

        /// <summary>
        /// Checks in priority order: a chosen quarter, then explicit months, then the unbounded
        /// range when no period is chosen; anything else throws.
        /// </summary>
        private static void DajRokMiesiacOdIDo(OkresVATRodzajEnum rodzaj, OkresVATOkresEnum okresOkres, RokKwartal? kwartal, RokMiesiac? od, RokMiesiac? @do,
            out RokMiesiac miesiacOd, out RokMiesiac miesiacDo)
        {
            if (okresOkres == OkresVATOkresEnum.Kwartal && kwartal.HasValue)
            {
                // Quarter 3 of 2024 gives months 7 to 9 (2024/07 to 2024/09).
                miesiacOd = new RokMiesiac(kwartal.Value.Rok, (kwartal.Value.Kwartal - 1) * 3 + 1);
                miesiacDo = new RokMiesiac(kwartal.Value.Rok, kwartal.Value.Kwartal * 3);
            }
            else if (od.HasValue || @do.HasValue)
            {
                // A one-sided range becomes a single month: only od = 2024/05 gives 2024/05 to
                // 2024/05.
                miesiacOd = od ?? @do.Value;
                miesiacDo = @do ?? od.Value;
            }
            else if (rodzaj == OkresVATRodzajEnum.BezWyboruOkresu)
            {
                // Wide enough that every real year/month key falls between 190001 and 999912.
                miesiacOd = new RokMiesiac(1900, 1);
                miesiacDo = new RokMiesiac(9999, 12);
            }
            else
                throw new ArgumentException("Nie podano okresu zestawienia VAT");
        }

        /// <summary>
        /// Year and month as one sortable number, e.g. 2024/03 gives 202403; the SQL filters build
        /// the same number, so both sides compare alike.
        /// </summary>
        private static int Klucz(int rok, int miesiac) => rok * 100 + miesiac;

        private static int Klucz(RokMiesiac m) => Klucz(m.Rok, m.Miesiac);

        /// <summary>
        /// Display text, e.g. 2024 and 3 give "2024/03".
        /// </summary>
        private static string Opis(int rok, int miesiac) => rok.ToString("0000") + "/" + miesiac.ToString("00");

        #endregion

        #region Dane z bazy

        /// <summary>Pozycje VAT dokumentów: dokument, dowód, rejestr VAT dokumentu (FKDokVat; bez niego rejestr VAT rejestru dowodu), kontrahent, stawka, kwoty, okresy VAT</summary>
        const string PozycjeSql =
            "select p.OkresO, p.Rok, p.Mies, p.DowodNr, p.DokLp, p.DokLpPoz, d.SyRejestru, isnull(v.SyRejestruVat, isnull(r.SyRejestruVat, d.SyRejestru)) SyRejestruVat," +
            " isnull(rv.RdRejestru, r.RdRejestru) RdRejestruVat, d.DowodStatus, n.SyDokumentu, n.DokNr, n.NrKsef, n.RodzajKsef, n.RodzajFaktury, n.DokDtWys, n.DokDtSp," +
            " n.DokDtWp, n.DokTermZapl, n.JakKth, n.SySlow, n.Analityka, k.NaKth1 NazwaKth, k.NIP, n.DokTresc, p.PozVat, p.PozEwVat, p.SyFunKwVat," +
            " p.KwotaPozNetto, p.KwotaPozVat, p.KwotaPozBrutto, p.CzyVatNalezny, p.RokVatNalezny, p.MiesiacVatNalezny, p.DataObVatNalezny," +
            " p.CzyVatNaliczony, p.RokVatNaliczony, p.MiesiacVatNaliczony, p.DataObVatNaliczony, p.TrescPozycji, d.OperRejestrujacy" +
            " from FKDokPoz p" +
            " join FKDokNag n on n.OkresO = p.OkresO and n.Rok = p.Rok and n.Mies = p.Mies and n.DowodNr = p.DowodNr and n.DokLp = p.DokLp" +
            " join FKDowNag d on d.OkresO = p.OkresO and d.Rok = p.Rok and d.Mies = p.Mies and d.DowodNr = p.DowodNr" +
            " left outer join FKRejestry r on r.OkresO = d.OkresO and r.SyRejestru = d.SyRejestru" +
            " left outer join FKDokVat v on v.OkresO = n.OkresO and v.Rok = n.Rok and v.Mies = n.Mies and v.DowodNr = n.DowodNr and v.DokLp = n.DokLp" +
            " left outer join FKRejestry rv on rv.OkresO = p.OkresO and rv.SyRejestru = v.SyRejestruVat" +
            " left outer join FKDokKontrahenci k on k.OkresO = n.OkresO and k.Rok = n.Rok and k.Mies = n.Mies and k.DowodNr = n.DowodNr and k.DokLp = n.DokLp" +
            " where p.OkresO = @0";

        /// <summary>
        /// Pozycje VAT dokumentów okresu obrachunkowego do tabeli DanePozycji: z miesięcy zestawienia (okres
        /// obrachunkowy: miesiąc księgowania, podatkowy: miesiąc VAT należnego albo naliczonego) i dowodów
        /// o wybranych statusach.
        /// </summary>
        private void DajDanePozycji(OkresVATRodzajEnum okresRodzaj, RokMiesiac miesiacOd, RokMiesiac miesiacDo, StatusDokumentowEnum[] statusy, DSEwidencjaVAT ds)
        {
            // Parameters go in triples of value, DbType and size: @0 is the accounting period, @1
            // and @2 are the from and to month keys.
            var parametry = new List<object> { okres.okresO, DbType.Int16, 2, Klucz(miesiacOd), DbType.Int32, 4, Klucz(miesiacDo), DbType.Int32, 4 };
            string sql = PozycjeSql;
            // Accounting period filters by booking month. Tax period keeps a position whose due or
            // deductible VAT month lies in range. With no period choice, no month condition is
            // added and @1 and @2 go unused.
            if (okresRodzaj == OkresVATRodzajEnum.OkresObrachunkowy)
                sql += " and p.Rok * 100 + p.Mies between @1 and @2";
            else if (okresRodzaj == OkresVATRodzajEnum.OkresPodatkowy)
                sql += " and ((p.CzyVatNalezny = 1 and p.RokVatNalezny * 100 + p.MiesiacVatNalezny between @1 and @2)" +
                       " or (p.CzyVatNaliczony = 1 and p.RokVatNaliczony * 100 + p.MiesiacVatNaliczony between @1 and @2))";
            // A null or empty status list means proofs of every status are read.
            if (statusy != null && statusy.Length > 0)
            {
                var nazwy = new List<string>();
                foreach (StatusDokumentowEnum s in statusy)
                {
                    // Each triple gives one parameter, so the next name is the triple count: the
                    // first status is @3 after the three fixed triples, the second @4.
                    nazwy.Add("@" + parametry.Count / 3);
                    string kod = s.DajKod();
                    parametry.AddRange(new object[] { kod, DbType.AnsiString, kod.Length });
                }
                sql += " and d.DowodStatus in (" + string.Join(", ", nazwy) + ")";
            }
            // Cleared first so that a repeated call replaces the rows rather than adding to them.
            ds.DanePozycji.Clear();
            // Rows come back in booking month, proof, document and position order, which the
            // summary loop keeps when it meets documents.
            baza.PolDajDS_DA(sql + " order by p.Rok, p.Mies, p.DowodNr, p.DokLp, p.DokLpPoz", ds.DanePozycji.TableName, ds, parametry.ToArray());
        }

        #endregion

        #region Sumy zbiorcze VAT

        /// <summary>Okres kolumn kwot sum zbiorczych: klucz, opis i zakres dat</summary>
        private class OkresSumy
        {
            public string Kod;
            public string Opis;
            public PrzedzialCzasu Przedzial;
            /// <summary>
            /// Inclusive key range (year*100+month) that a position's period key must fall into for
            /// this column set.
            /// </summary>
            public int KluczOd;
            public int KluczDo;
        }

        /// <summary>Okresy kolumn sum: każdy miesiąc albo kwartał zestawienia; bez wyboru okresu jeden okres</summary>
        private List<OkresSumy> DajOkresySum(ParametrySumyZbiorczeVAT parametry)
        {
            var wynik = new List<OkresSumy>();
            if (parametry.OkresRodzaj == OkresVATRodzajEnum.BezWyboruOkresu)
            {
                // One overall column set; keys 0 to 999999 accept any period key, and the open
                // date range marks it for DajKolumneZWartosciaSumyZbiorczej.
                wynik.Add(new OkresSumy { Kod = "Razem", Opis = "Razem", Przedzial = new PrzedzialCzasu(null, null), KluczOd = 0, KluczDo = 999999 });
                return wynik;
            }
            DajRokMiesiacOdIDo(parametry, out RokMiesiac od, out RokMiesiac @do);
            if (parametry.OkresOkres == OkresVATOkresEnum.Kwartal)
            {
                // Starts at the quarter holding the first month and runs while that quarter's
                // first month is not past the last month. For 2024/02 to 2024/07 this yields Q1,
                // Q2 and Q3 of 2024; Q4 starts at 202410 and stops the loop.
                for (var k = new RokKwartal(od.Rok, (od.Miesiac - 1) / 3 + 1); Klucz(k.Rok, (k.Kwartal - 1) * 3 + 1) <= Klucz(@do);
                     k = k.Kwartal == 4 ? new RokKwartal(k.Rok + 1, 1) : new RokKwartal(k.Rok, k.Kwartal + 1))
                    wynik.Add(new OkresSumy
                    {
                        Kod = k.Rok + "K" + k.Kwartal, Opis = k.ToString(), Przedzial = k.JakoPrzedzialCzasu(),
                        KluczOd = Klucz(k.Rok, (k.Kwartal - 1) * 3 + 1), KluczDo = Klucz(k.Rok, k.Kwartal * 3)
                    });
            }
            else
            {
                // One column set per month, with year rollover after December.
                for (var m = od; Klucz(m) <= Klucz(@do); m = m.Miesiac == 12 ? new RokMiesiac(m.Rok + 1, 1) : new RokMiesiac(m.Rok, m.Miesiac + 1))
                {
                    // The date range runs from the first day to the day before the next month,
                    // e.g. February 2024 gives 1 to 29 February.
                    var poczatek = new DateTime(m.Rok, m.Miesiac, 1);
                    wynik.Add(new OkresSumy
                    {
                        Kod = m.Rok + "M" + m.Miesiac.ToString("00"), Opis = Opis(m.Rok, m.Miesiac),
                        Przedzial = new PrzedzialCzasu(poczatek, poczatek.AddMonths(1).AddDays(-1)), KluczOd = Klucz(m), KluczDo = Klucz(m)
                    });
                }
            }
            return wynik;
        }

        /// <summary>Pozycje VAT dokumentów do sum zbiorczych (tabela DanePozycji)</summary>
        public void DajDaneSumyZbiorczeVAT(ParametrySumyZbiorczeVAT parametry, DSEwidencjaVAT ds)
        {
            RokMiesiac od, @do;
            // Forced to the full range here so the read matches DajOkresySum's single overall
            // period, whatever months the parameters still hold.
            if (parametry.OkresRodzaj == OkresVATRodzajEnum.BezWyboruOkresu)
            {
                od = new RokMiesiac(1900, 1);
                @do = new RokMiesiac(9999, 12);
            }
            else
                DajRokMiesiacOdIDo(parametry, out od, out @do);
            DajDanePozycji(parametry.OkresRodzaj, od, @do, parametry.StatusDokumentow, ds);
        }

        /// <summary>
        /// Wzorzec sum do tabeli FKVatSumyWzorzec i kolumny kwot FKVatSumy: dla każdego okresu zestawienia
        /// netto, VAT i brutto (nazwa: okres_N/V/B).
        /// </summary>
        public void UtworzKolumnyWartosciSumyZbiorczeVAT(ParametrySumyZbiorczeVAT parametry, DSSumyZbiorczeVAT ds)
        {
            ds.FKVatSumy.Clear();
            // Copied to a list first because removing columns while enumerating the collection is
            // not allowed; only columns marked as dynamic by earlier calls are removed.
            foreach (DataColumn c in ds.FKVatSumy.Columns.Cast<DataColumn>().Where(c => c.ExtendedProperties.ContainsKey(DSSumyZbiorczeVAT.KluczKolumnaDynamiczna)).ToList())
                ds.FKVatSumy.Columns.Remove(c);

            FKVatSumyWzorzec w = parametry.WzorzecSumyVAT;
            // The template row is added only when its key is missing, so repeated calls do not
            // duplicate it.
            if (w != null && ds.FKVatSumyWzorzec.FindByOkresORokObOdMcObOdWzorzecSumyVat((short)w.okresO.Value, (short)w.rokObOd.Value, (short)w.mcObOd.Value, w.wzorzecSumyVat) == null)
                ds.FKVatSumyWzorzec.AddFKVatSumyWzorzecRow((short)w.okresO.Value, (short)w.rokObOd.Value, (short)w.mcObOd.Value, w.wzorzecSumyVat, w.nzWzorca,
                    w.czyWpisInstalacyjny ?? false, w.operZaloz, w.dataCzasZaloz ?? DateTime.Now, w.oper, w.dataCzas ?? DateTime.Now, null);

            foreach (OkresSumy o in DajOkresySum(parametry))
            {
                foreach (string rodzaj in new[] { DSSumyZbiorczeVAT.WartoscNetto, DSSumyZbiorczeVAT.WartoscVat, DSSumyZbiorczeVAT.WartoscBrutto })
                {
                    // Named from the period code and the kind, e.g. "2024M03_" followed by the
                    // netto constant; OdswiezWartosciZDanychSumyZbiorczeVAT writes amounts by this
                    // exact name.
                    DataColumn c = ds.FKVatSumy.Columns.Add(o.Kod + "_" + rodzaj, typeof(decimal));
                    // New rows start at zero, so periods without positions show 0 instead of null.
                    c.DefaultValue = 0m;
                    c.ExtendedProperties[DSSumyZbiorczeVAT.KluczKolumnaDynamiczna] = true;
                    c.ExtendedProperties[DSSumyZbiorczeVAT.KluczOpisOkresu] = o.Opis;
                    c.ExtendedProperties[DSSumyZbiorczeVAT.KluczNettoVatBrutto] = rodzaj;
                    c.ExtendedProperties[DSSumyZbiorczeVAT.KluczPrzedzialCzasu] = o.Przedzial;
                }
            }
        }

        /// <summary>Kolumna kwot sum zbiorczych okresu i rodzaju (netto, VAT, brutto) albo null, gdy jej nie ma</summary>
        public DataColumn DajKolumneZWartosciaSumyZbiorczej(DSSumyZbiorczeVAT ds, PrzedzialCzasu przedzial, string nettoVatBrutto)
        {
            foreach (DataColumn c in ds.FKVatSumy.Columns)
            {
                // Only dynamic columns of the requested kind are candidates.
                if (!c.ExtendedProperties.ContainsKey(DSSumyZbiorczeVAT.KluczKolumnaDynamiczna)
                    || (string)c.ExtendedProperties[DSSumyZbiorczeVAT.KluczNettoVatBrutto] != nettoVatBrutto)
                    continue;
                var p = (PrzedzialCzasu)c.ExtendedProperties[DSSumyZbiorczeVAT.KluczPrzedzialCzasu];
                // The overall column (no dates) matches any requested range, including null.
                if (p.DataOd == null && p.DataDo == null)
                    return c;
                // Otherwise the range must match exactly; a quarter range does not match a month
                // column.
                if (przedzial != null && p.DataOd == przedzial.DataOd && p.DataDo == przedzial.DataDo)
                    return c;
            }
            return null;
        }

        /// <summary>Czy wartość spełnia definicję wyboru: maska ('*', '?'), przedział od-do albo lista (',', ';', '|')</summary>
        private static bool CzySpelniaWybor(string wartosc, FKRejVatSumy wybor)
        {
            // A null value is compared as empty text.
            wartosc = wartosc ?? "";
            switch (wybor.wyborDokRodzDef)
            {
                case "M":
                    // Mask: the key is escaped, then '*' and '?' become regex wildcards and the
                    // pattern is anchored, so "23*" matches "23" and "23ZW" but not "8".
                    string wzor = "^" + System.Text.RegularExpressions.Regex.Escape(wybor.wyborDokKlucz ?? "").Replace("\\*", ".*").Replace("\\?", ".") + "$";
                    return System.Text.RegularExpressions.Regex.IsMatch(wartosc, wzor, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                case "P":
                    // Range, inclusive and case-insensitive by ordinal text order: from "A" to "C"
                    // keeps "B" and "C" but not "CA", which sorts after "C".
                    return string.Compare(wartosc, wybor.wyborDokKluczOd ?? "", StringComparison.OrdinalIgnoreCase) >= 0
                        && string.Compare(wartosc, wybor.wyborDokKluczDo ?? "", StringComparison.OrdinalIgnoreCase) <= 0;
                default:
                    // List: the key "23; 8 |5" gives 23, 8 and 5 after trimming; an empty key
                    // matches nothing.
                    return (wybor.wyborDokKlucz ?? "").Split(new[] { ',', ';', '|' }, StringSplitOptions.RemoveEmptyEntries)
                        .Any(k => string.Equals(k.Trim(), wartosc.Trim(), StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>Wartość pozycji, wg której wybiera się dokumenty danego rodzaju wyboru</summary>
        private static string WartoscDoWyboru(DSEwidencjaVAT.DanePozycjiRow p, WybDokPozDokVatWgEnum wg)
        {
            switch (wg)
            {
                // Each kind of selection reads one position column; null stays null and is then
                // compared as empty text.
                case WybDokPozDokVatWgEnum.RodzajuRejestrow: return p.IsRdRejestruVatNull() ? null : p.RdRejestruVat;
                case WybDokPozDokVatWgEnum.WykazuRejestrow: return p.IsSyRejestruVatNull() ? null : p.SyRejestruVat;
                case WybDokPozDokVatWgEnum.PozycjeEwidencjiVAT: return p.IsPozEwVatNull() ? null : p.PozEwVat;
                default: return p.IsPozVatNull() ? null : p.PozVat;
            }
        }

        /// <summary>
        /// Czy pozycja należy do sumy: dla każdego rodzaju wyboru sumy (rodzaje rejestrów, rejestry, pozycje
        /// ewidencji, stawki) spełnia co najmniej jedną definicję tego rodzaju.
        /// </summary>
        private static bool CzyPozycjaWSumie(DSEwidencjaVAT.DanePozycjiRow p, FKVatSumy suma, List<FKRejVatSumy> wybory)
        {
            // Kinds are combined with AND, and the definitions within one kind with OR.
            foreach (WybDokPozDokVatWgEnum wg in Enum.GetValues(typeof(WybDokPozDokVatWgEnum)))
            {
                string kod = wg.DajKod();
                // The sum lists its kinds as codes inside one text, so a kind applies when its
                // code occurs in it; a sum listing no kinds accepts every position.
                if (!(suma.wyborDokWgJakie ?? "").Contains(kod))
                    continue;
                string wartosc = WartoscDoWyboru(p, wg);
                // A listed kind with no definition of that kind rejects every position.
                if (!wybory.Any(w => w.wyborDokWg == kod && CzySpelniaWybor(wartosc, w)))
                    return false;
            }
            return true;
        }

        /// <summary>Rok i miesiąc, w którym pozycja jest w zestawieniu sumy należnego ('A') albo naliczonego VAT, albo null</summary>
        private static int? KluczOkresuPozycji(DSEwidencjaVAT.DanePozycjiRow p, bool vatNalezny, OkresVATRodzajEnum okresRodzaj)
        {
            // A position counts only on the side (due 'A' or deductible) it is flagged for;
            // otherwise it is in no column.
            bool czyVat = vatNalezny ? (!p.IsCzyVatNaleznyNull() && p.CzyVatNalezny) : (!p.IsCzyVatNaliczonyNull() && p.CzyVatNaliczony);
            if (!czyVat)
                return null;
            // Accounting period uses the booking month for both sides.
            if (okresRodzaj == OkresVATRodzajEnum.OkresObrachunkowy)
                return Klucz(p.Rok, p.Mies);
            // Tax period and no period choice use the VAT month, so a flagged position without its
            // VAT year or month is left out.
            if (vatNalezny)
                return p.IsRokVatNaleznyNull() || p.IsMiesiacVatNaleznyNull() ? (int?)null : Klucz(p.RokVatNalezny, p.MiesiacVatNalezny);
            return p.IsRokVatNaliczonyNull() || p.IsMiesiacVatNaliczonyNull() ? (int?)null : Klucz(p.RokVatNaliczony, p.MiesiacVatNaliczony);
        }

        /// <summary>
        /// Sumy zbiorcze wzorca z pozycji VAT: dla każdej sumy (FKVatSumy wzorca) wiersz sumy (CustLpPrezentacji 0)
        /// i wiersze podsumowań wg stawek (wszystkich albo wybranych grup stawek) z kwotami netto, VAT i brutto
        /// w kolumnach okresów; ZrodlaDanych i DaneDokumenty - udział dokumentów w kolumnach sum.
        /// kasujPolaKolSumyZbiorczych: wyliczenie od nowa (wiersze poprzedniego wyliczenia są usuwane).
        /// </summary>
        public void OdswiezWartosciZDanychSumyZbiorczeVAT(ParametrySumyZbiorczeVAT parametry, DSEwidencjaVAT dsSumyVAT, DSSumyZbiorczeVAT dsSumyZbiorczeVAT,
            bool kasujPolaKolSumyZbiorczych, bool aktualizujWyboryReferencjiWBazie)
        {
            DSSumyZbiorczeVAT ds = dsSumyZbiorczeVAT;
            // Without clearing, amounts add onto rows and source rows already present.
            if (kasujPolaKolSumyZbiorczych)
            {
                ds.ZrodlaDanych.Clear();
                ds.DaneDokumenty.Clear();
                ds.FKVatSumy.Clear();
            }
            FKVatSumyWzorzec w = parametry.WzorzecSumyVAT;
            // With no template, the method stops after the optional clearing.
            if (w == null)
                return;

            DataSet dsDef = new DataSet();
            // Definitions are read for the whole accounting period and then narrowed to this
            // template by its start year, start month and symbol.
            FKVatSumy.DajWszystkoOkresO(w.okresO.Value, dsDef);
            FKRejVatSumy.DajWszystkoOkresO(w.okresO.Value, dsDef);
            FKRejVatSumyStawki.DajWszystkoOkresO(w.okresO.Value, dsDef);
            Func<string, IEnumerable<DataRow>> wzorca = t => dsDef.Tables[t].Rows.Cast<DataRow>().Where(r =>
                Convert.ToInt32(r["RokObOd"]) == w.rokObOd && Convert.ToInt32(r["McObOd"]) == w.mcObOd && (string)r["WzorzecSumyVat"] == w.wzorzecSumyVat);
            List<FKVatSumy> sumy = wzorca("FKVatSumy").Select(FKVatSumy.DataRow2FKVatSumy).ToList();
            List<FKRejVatSumy> wybory = wzorca("FKRejVatSumy").Select(FKRejVatSumy.DataRow2FKRejVatSumy).ToList();
            List<FKRejVatSumyStawki> grupyStawek = wzorca("FKRejVatSumyStawki").Select(FKRejVatSumyStawki.DataRow2FKRejVatSumyStawki).ToList();

            List<OkresSumy> okresy = DajOkresySum(parametry);
            // stawki w kolejności tabeli VAT okresu (od najwyższej); stawki spoza tabeli na końcu wg nazwy
            List<string> stawkiTabeli = new List<string>();
            DataSet dsTabVat = new DataSet();
            // Rate order follows the period's rate table. Rates outside it go last by name, e.g.
            // table 23, 8, 5 and data 8, zw, 23 give 23, 8, zw. A rate's row number is its
            // position plus one, so 0 stays free for the sum row.
            XTabVat.DajWszystkoFrmXTabVatOkresO(dsTabVat, okres.okresO);
            if (dsTabVat.Tables.Contains("XTabVat"))
                stawkiTabeli = dsTabVat.Tables["XTabVat"].Rows.Cast<DataRow>().Select(r => r["PozVat"].ToString()).ToList();
            List<string> stawkiDanych = dsSumyVAT.DanePozycji.Where(p => !p.IsPozVatNull()).Select(p => p.PozVat).Distinct()
                .OrderBy(s => stawkiTabeli.Contains(s) ? stawkiTabeli.IndexOf(s) : int.MaxValue).ThenBy(s => s).ToList();

            var idDanych = new Dictionary<string, int>();
            // This order fixes the order in which sum rows are created: due before deductible,
            // then display number, then symbol.
            foreach (FKVatSumy suma in sumy.OrderBy(s => s.jakiVat).ThenBy(s => s.lpSumyKolPrezent).ThenBy(s => s.sySumyVat))
            {
                // Only 'A' means due VAT; any other value, null included, is handled as
                // deductible.
                bool vatNalezny = suma.jakiVat == 'A';
                List<FKRejVatSumy> wyborySumy = wybory.Where(x => x.sySumyVat == suma.sySumyVat).ToList();
                DSSumyZbiorczeVAT.FKVatSumyRow wierszSumy = DodajWierszSumy(ds, suma, 0, null, null);

                foreach (DSEwidencjaVAT.DanePozycjiRow p in dsSumyVAT.DanePozycji)
                {
                    int? kluczOkresu = KluczOkresuPozycji(p, vatNalezny, parametry.OkresRodzaj);
                    // Positions whose period key falls outside every column set are skipped.
                    OkresSumy o = kluczOkresu == null ? null : okresy.FirstOrDefault(x => kluczOkresu >= x.KluczOd && kluczOkresu <= x.KluczDo);
                    if (o == null || !CzyPozycjaWSumie(p, suma, wyborySumy))
                        continue;

                    var wiersze = new List<DSSumyZbiorczeVAT.FKVatSumyRow> { wierszSumy };
                    string stawka = p.IsPozVatNull() ? null : p.PozVat;
                    // All rates: one extra row per rate. Selected: one row per rate group
                    // containing this rate, so a position may enter several groups. Positions
                    // without a rate reach the sum row only.
                    if (suma.jakSumyWgStawekVat == JakSumyWgStawekVATEnum.SumujWszystkie.DajKod() && stawka != null)
                        wiersze.Add(DodajWierszSumy(ds, suma, stawkiDanych.IndexOf(stawka) + 1, stawka, "w tym stawka " + stawka));
                    else if (suma.jakSumyWgStawekVat == JakSumyWgStawekVATEnum.SumujWybrane.DajKod() && stawka != null)
                        foreach (FKRejVatSumyStawki g in grupyStawek.Where(g => g.sySumyVat == suma.sySumyVat
                                 && (g.wybraneStawkiVat ?? "").Split('|').Contains(stawka)))
                            wiersze.Add(DodajWierszSumy(ds, suma, g.lpSumyWgStawek.Value, g.wybraneStawkiVat, "w tym stawki " + g.wybraneStawkiVat.Replace("|", ", ")));

                    // The key is per document, not per position, so all positions of a document
                    // share one id across every sum.
                    string kluczDok = p.OkresO + "|" + p.Rok + "|" + p.Mies + "|" + p.DowodNr + "|" + p.DokLp;
                    if (!idDanych.TryGetValue(kluczDok, out int id))
                    {
                        // Ids are given from 1 in first-seen order, and each document gets one
                        // DaneDokumenty row.
                        id = idDanych.Count + 1;
                        idDanych.Add(kluczDok, id);
                        DodajDaneDokumentu(ds, id, p);
                    }
                    // Null amounts add 0; each row receives the same three amounts in the period's
                    // columns, which must already exist.
                    foreach (var wiersz in wiersze)
                    {
                        DodajDoKolumny(ds, wiersz, o.Kod + "_" + DSSumyZbiorczeVAT.WartoscNetto, p.IsKwotaPozNettoNull() ? 0 : p.KwotaPozNetto, id, p);
                        DodajDoKolumny(ds, wiersz, o.Kod + "_" + DSSumyZbiorczeVAT.WartoscVat, p.IsKwotaPozVatNull() ? 0 : p.KwotaPozVat, id, p);
                        DodajDoKolumny(ds, wiersz, o.Kod + "_" + DSSumyZbiorczeVAT.WartoscBrutto, p.IsKwotaPozBruttoNull() ? 0 : p.KwotaPozBrutto, id, p);
                    }
                }
            }
            // All added and changed rows are marked unchanged.
            ds.AcceptChanges();
        }

        /// <summary>Wiersz sumy (lp 0) albo podsumowania wg stawek; istniejący wiersz o tym kluczu jest zwracany</summary>
        private DSSumyZbiorczeVAT.FKVatSumyRow DodajWierszSumy(DSSumyZbiorczeVAT ds, FKVatSumy suma, int lpPrezentacji, string pozVat, string nazwa)
        {
            // The key includes the row number, so the sum row (0) and each rate row are found
            // again and reused across positions.
            var r = ds.FKVatSumy.FindByOkresOCustLpPrezentacjiSySumyVatWzorzecSumyVatMcObOdRokObOd((short)suma.okresO.Value, lpPrezentacji, suma.sySumyVat,
                suma.wzorzecSumyVat, (short)suma.mcObOd.Value, (short)suma.rokObOd.Value);
            if (r != null)
                return r;
            r = ds.FKVatSumy.NewFKVatSumyRow();
            r.OkresO = (short)suma.okresO.Value;
            r.RokObOd = (short)suma.rokObOd.Value;
            r.McObOd = (short)suma.mcObOd.Value;
            r.WzorzecSumyVat = suma.wzorzecSumyVat;
            r.SySumyVat = suma.sySumyVat;
            r.CustLpPrezentacji = lpPrezentacji;
            r.JakiVat = suma.jakiVat?.ToString();
            // Any value other than 'A' is labelled as deductible.
            r.ExprJakiVat = suma.jakiVat == 'A' ? "Należny" : "Naliczony";
            if (suma.lpSumyKolPrezent.HasValue) r.LpSumyKolPrezent = (short)suma.lpSumyKolPrezent.Value;
            r.NzSumy = suma.nzSumy;
            r.WyborDokWgJakie = suma.wyborDokWgJakie;
            r.JakSumyWgStawekVat = suma.jakSumyWgStawekVat;
            r.CzyWpisInstalacyjny = suma.czyWpisInstalacyjny ?? false;
            // A sum row shows the sum's number, symbol and name; a rate row shows only the "w tym"
            // name.
            if (pozVat == null)
            {
                // wiersz sumy ma pustą stawkę: czytający sprawdzają ją przez string.IsNullOrEmpty(CustPozVat)
                r.CustPozVat = "";
                r.CustPrezLp = suma.lpSumyKolPrezent?.ToString();
                r.CustPrezSymbol = suma.sySumyVat;
                r.CustPrezNazwa = suma.nzSumy;
            }
            else
            {
                r.CustPozVat = pozVat;
                r.CustPrezLp = "";
                r.CustPrezSymbol = "";
                r.CustPrezNazwa = nazwa;
            }
            // Trimmed so rate rows, which have an empty symbol, show just the name.
            r.CustPrezSymbolINazwa = (r.CustPrezSymbol + " " + r.CustPrezNazwa).Trim();
            ds.FKVatSumy.AddFKVatSumyRow(r);
            return r;
        }

        private static void DodajDaneDokumentu(DSSumyZbiorczeVAT ds, int id, DSEwidencjaVAT.DanePozycjiRow p)
        {
            var d = ds.DaneDokumenty.NewDaneDokumentyRow();
            d.IdDanych = id;
            d.OkresO = p.OkresO;
            d.Rok = p.Rok;
            d.Mies = p.Mies;
            d.DowodNr = p.DowodNr;
            d.DokLp = p.DokLp;
            // A null in a text column becomes empty text; nulls in columns of other types are
            // copied as null.
            foreach (string k in new[] { "DokNr", "DokDtWys", "DokDtSp", "DokDtWp", "DokTermZapl", "JakKth", "SySlow", "Analityka", "RodzajFaktury", "RodzajKsef", "NrKsef" })
                // brak tekstu jako pusty tekst: czytający (pliki JPK) sprawdzają go IsNullOrWhiteSpace
                d[k] = p.IsNull(k) && d.Table.Columns[k].DataType == typeof(string) ? "" : p[k];
            d.NzDokumentu = p.IsDokTrescNull() ? null : p.DokTresc;
            ds.DaneDokumenty.AddDaneDokumentyRow(d);
        }

        private static void DodajDoKolumny(DSSumyZbiorczeVAT ds, DSSumyZbiorczeVAT.FKVatSumyRow wiersz, string kolumna, decimal kwota, int idDanych, DSEwidencjaVAT.DanePozycjiRow p)
        {
            // A null cell counts as 0 before the amount is added.
            wiersz[kolumna] = (wiersz.IsNull(kolumna) ? 0m : (decimal)wiersz[kolumna]) + kwota;
            // One source row per document, row number, sum symbol and column, found by a linear
            // search over all source rows.
            var z = ds.ZrodlaDanych.FirstOrDefault(x => x.IdDanych == idDanych && x.CustLpPrezentacji == wiersz.CustLpPrezentacji
                && x.SySumyVat == wiersz.SySumyVat && x.CustNazwaKolumnyWartosciDtFKVatSumy == kolumna);
            if (z == null)
            {
                z = ds.ZrodlaDanych.NewZrodlaDanychRow();
                z.IdDanych = idDanych;
                z.OkresO = wiersz.OkresO;
                z.RokObOd = wiersz.RokObOd;
                z.McObOd = wiersz.McObOd;
                z.WzorzecSumyVat = wiersz.WzorzecSumyVat;
                z.SySumyVat = wiersz.SySumyVat;
                z.CustLpPrezentacji = wiersz.CustLpPrezentacji;
                z.CustNazwaKolumnyWartosciDtFKVatSumy = kolumna;
                z.Rok = p.Rok;
                z.Mies = p.Mies;
                z.DowodNr = p.DowodNr;
                z.DokLp = p.DokLp;
                z.WartoscDoSumy = 0;
                ds.ZrodlaDanych.AddZrodlaDanychRow(z);
            }
            // Positions of one document add into the same source row: netto 100 and 50 give
            // WartoscDoSumy 150.
            z.WartoscDoSumy += kwota;
        }

        #endregion
    }
}
