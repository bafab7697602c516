/*
 * Maps the payroll tables for component rows, person rows and list headers to plain objects. Each
 * class runs its queries through a static database access object that it receives through SetBaza
 * before first use. Component reads either fill a named table of a caller's DataSet or return
 * objects, and DopiszAutoLP inserts a row after computing its next position numbers. The summing
 * region builds one SQL statement in Suma from three parts: an expression for the value, a
 * condition on components (code, key or income type) and a condition on lists (one list, a
 * payment, accounting or due month, or a year). Suma always binds person, currency flag and
 * register as @0 to @2, so every caller numbers its own parameters from @3 and must pass them in
 * that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.KP.ListaPlac;
using Infra.Typy;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Składnik wypłaty osoby na liście płac (tabela KPWyplatySkladniki): klucz paska listy płac (okres, rejestr 'P' umowy o
    /// pracę / 'C' cywilnoprawne, rok i miesiąc obrachunkowy, numer listy, osoba, umowa wypłaty), kod składnika (XSlSkPl) i
    /// pozycja; wartość w walucie listy (WartoscWalutyLP), w walucie bilansowej (WartoscBilansowa) i w mierze składnika
    /// (WartoscLP: kwota, godziny, dni), godziny, absencja i jej okres, opis pozycji, etap listy, który ją dopisał.
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public partial class KPWyplatySkladniki
    {
        public int? okresO;
        public char? rejestrLP;
        public int? rokObrach;
        public int? mcObrach;
        public int? nrListy;
        public int? nrEwid;
        public string nrUmowyWyplaty;
        public char? typUmowy;
        public string kodSkPl;
        public int? lp;
        public int? indeksK;
        public string nrUmowy;
        public char? podstDodat;
        public decimal? wartoscLP;
        public decimal? wartoscBilansowa;
        public decimal? wartoscWalutyLP;
        public decimal? godzRobAbsencji;
        public int? nrAbsencji;
        public DateTime? okresAbsOd;
        public DateTime? okresAbsDo;
        public string opisPozycji;
        public string pochodzenieEtap;
        public int? rokNalezny;
        public int? mcNalezny;
        public int? kwartalNalezny;
        public decimal? kursDoWalutyBilansowej;
        public decimal? kursDoWalutyLP;
        public int? kolejnoscObliczania;
        public int? kolejnoscPotracania;
        public decimal? iloscDniPracy;
        public decimal? dniRobAbsencji;
        public string nrDokumZrodlo;
        public int? nrZasilku;
        public string symbDokPlac;
        public string syWaluty;
        public int? idPozycjiLP;
        public DateTime? dataCzas;

        /// <summary>
        /// Shared by every static method of the class. Any query throws a NullReferenceException
        /// until SetBaza has set it.
        /// </summary>
        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// Column list for the DataSet readers below. It holds the key, the three values, absence
        /// data, description and stage, but not the due month, the rates or the ordering columns.
        /// </summary>
        internal const string Kolumny = "S.OkresO, S.RejestrLP, S.RokObrach, S.McObrach, S.NrListy, S.NrEwid, S.NrUmowyWyplaty, S.TypUmowy, S.KodSkPl, S.Lp, " +
            "S.IndeksK, S.NrUmowy, S.PodstDodat, S.WartoscLP, S.WartoscBilansowa, S.WartoscWalutyLP, S.GodzRobAbsencji, S.NrAbsencji, S.OkresAbsOd, S.OkresAbsDo, " +
            "S.OpisPozycji, S.OpisPozycji OpisPzycji, S.PochodzenieEtap";

        public static KPWyplatySkladniki DataRow2KPWyplatySkladniki(DataRow r)
        {
            return new KPWyplatySkladniki
            {
                okresO = Kol.I(r, "OkresO"), rejestrLP = Kol.C(r, "RejestrLP"), rokObrach = Kol.I(r, "RokObrach"), mcObrach = Kol.I(r, "McObrach"),
                nrListy = Kol.I(r, "NrListy"), nrEwid = Kol.I(r, "NrEwid"), nrUmowyWyplaty = Kol.T(r, "NrUmowyWyplaty"), typUmowy = Kol.C(r, "TypUmowy"),
                kodSkPl = Kol.T(r, "KodSkPl"), lp = Kol.I(r, "Lp"), indeksK = Kol.I(r, "IndeksK"), nrUmowy = Kol.T(r, "NrUmowy"), podstDodat = Kol.C(r, "PodstDodat"),
                wartoscLP = Kol.D(r, "WartoscLP"), wartoscBilansowa = Kol.D(r, "WartoscBilansowa"), wartoscWalutyLP = Kol.D(r, "WartoscWalutyLP"),
                godzRobAbsencji = Kol.D(r, "GodzRobAbsencji"), nrAbsencji = Kol.I(r, "NrAbsencji"), okresAbsOd = Kol.Dt(r, "OkresAbsOd"), okresAbsDo = Kol.Dt(r, "OkresAbsDo"),
                opisPozycji = Kol.T(r, "OpisPozycji"), pochodzenieEtap = Kol.T(r, "PochodzenieEtap"), rokNalezny = Kol.I(r, "RokNalezny"), mcNalezny = Kol.I(r, "McNalezny"),
                kwartalNalezny = Kol.I(r, "KwartalNalezny"), kursDoWalutyBilansowej = Kol.D(r, "KursDoWalutyBilansowej"), kursDoWalutyLP = Kol.D(r, "KursDoWalutyLP"),
                kolejnoscObliczania = Kol.I(r, "KolejnoscObliczania"), kolejnoscPotracania = Kol.I(r, "KolejnoscPotracania"), iloscDniPracy = Kol.D(r, "IloscDniPracy"),
                dniRobAbsencji = Kol.D(r, "DniRobAbsencji"), nrDokumZrodlo = Kol.T(r, "NrDokumZrodlo"), nrZasilku = Kol.I(r, "NrZasilku"), symbDokPlac = Kol.T(r, "SymbDokPlac"),
                syWaluty = Kol.T(r, "SyWaluty"), idPozycjiLP = Kol.I(r, "IdPozycjiLP"), dataCzas = Kol.Dt(r, "DataCzas")
            };
        }

        /// <summary>Czy na pasku osoby (umowa wypłaty) listy jest składnik o kodzie</summary>
        public static bool CzyIstnieje(int okresO, char rejestrLP, int rokObrach, int mcObrach, int nrListy, int nrEwid, string nrUmowyWyplaty, string kodSkPl)
        {
            // Returns true as soon as one row matches, with Lp selected only so there is something
            // to count. A null contract or code is bound as empty text.
            return baza.PolDajDT_DA("select S.Lp from KPWyplatySkladniki S where S.OkresO=@0 and S.RejestrLP=@1 and S.RokObrach=@2 and S.McObrach=@3 and S.NrListy=@4 " +
                "and S.NrEwid=@5 and S.NrUmowyWyplaty=@6 and S.KodSkPl=@7", Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrListy),
                Par.I(nrEwid), Par.T(nrUmowyWyplaty ?? ""), Par.T(kodSkPl ?? ""))).Rows.Count > 0;
        }

        /// <summary>
        /// Dopisuje składnik z kolejną pozycją (Lp) składnika na pasku; bez numeru pozycji listy (IdPozycjiLP 0) - z kolejnym
        /// numerem pozycji listy; zwraca numer pozycji listy
        /// </summary>
        public int DopiszAutoLP()
        {
            // Binds the strip key and the code as @0 to @7, and the list-wide query below reuses
            // the same array but reads only @0 to @4. The .Value calls throw
            // InvalidOperationException when any of the six key fields is null, so the caller must
            // fill them all first.
            object[] klucz = Par.L(Par.I(okresO.Value), Par.C(rejestrLP.Value), Par.I(rokObrach.Value), Par.I(mcObrach.Value), Par.I(nrListy.Value), Par.I(nrEwid.Value),
                Par.T(nrUmowyWyplaty ?? ""), Par.T(kodSkPl ?? ""));
            string lista = "S.OkresO=@0 and S.RejestrLP=@1 and S.RokObrach=@2 and S.McObrach=@3 and S.NrListy=@4";
            // Next position for this person, contract and code. If Lp 1 and 2 exist it gives 3,
            // and if there are none it gives 1. The result is stored in the object's lp field.
            lp = baza.PolDajInt("select isnull(max(S.Lp), 0) + 1 from KPWyplatySkladniki S where " + lista + " and S.NrEwid=@5 and S.NrUmowyWyplaty=@6 and S.KodSkPl=@7", klucz);
            // A list position already set by the caller is kept, so several components can share
            // one position. Only a null or 0 value takes the list-wide maximum plus one.
            if ((idPozycjiLP ?? 0) == 0)
                idPozycjiLP = baza.PolDajInt("select isnull(max(S.IdPozycjiLP), 0) + 1 from KPWyplatySkladniki S where " + lista, klucz);
            // The timestamp is stored on the object, so after the call the caller sees the value
            // that was written.
            dataCzas = dataCzas ?? DateTime.Now;
            // Nulls become defaults here: type '1', PodstDodat 'P', zero for values, rates, order
            // and days, and empty text for strings. The absence number, absence dates, due year,
            // month and quarter, and NrZasilku are bound without a default.
            baza.PolBezW("insert into KPWyplatySkladniki (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, KodSkPl, Lp, TypUmowy, NrUmowy, " +
                "PodstDodat, IndeksK, WartoscLP, WartoscBilansowa, WartoscWalutyLP, GodzRobAbsencji, NrAbsencji, OkresAbsOd, OkresAbsDo, OpisPozycji, PochodzenieEtap, " +
                "RokNalezny, McNalezny, KwartalNalezny, KursDoWalutyBilansowej, KursDoWalutyLP, KolejnoscObliczania, KolejnoscPotracania, IloscDniPracy, DniRobAbsencji, " +
                "NrDokumZrodlo, NrZasilku, SymbDokPlac, SyWaluty, IdPozycjiLP, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, " +
                "@17, @18, @19, @20, @21, @22, @23, @24, @25, @26, @27, @28, @29, @30, @31, @32, @33, @34, @35, @36)",
                Par.L(Par.I(okresO.Value), Par.C(rejestrLP.Value), Par.I(rokObrach.Value), Par.I(mcObrach.Value), Par.I(nrListy.Value), Par.I(nrEwid.Value),
                    Par.T(nrUmowyWyplaty ?? ""), Par.T(kodSkPl ?? ""), Par.I(lp.Value), Par.C(typUmowy ?? '1'), Par.T(nrUmowy ?? ""), Par.C(podstDodat ?? 'P'),
                    Par.I(indeksK ?? 0), Par.D(wartoscLP ?? 0), Par.D(wartoscBilansowa ?? 0), Par.D(wartoscWalutyLP ?? 0), Par.D(godzRobAbsencji ?? 0),
                    Par.I(nrAbsencji), Par.Dt(okresAbsOd), Par.Dt(okresAbsDo), Par.T(opisPozycji ?? ""), Par.T(pochodzenieEtap ?? ""),
                    Par.I(rokNalezny), Par.I(mcNalezny), Par.I(kwartalNalezny), Par.D(kursDoWalutyBilansowej ?? 0), Par.D(kursDoWalutyLP ?? 0),
                    Par.I(kolejnoscObliczania ?? 0), Par.I(kolejnoscPotracania ?? 0), Par.D(iloscDniPracy ?? 0), Par.D(dniRobAbsencji ?? 0),
                    Par.T(nrDokumZrodlo ?? ""), Par.I(nrZasilku), Par.T(symbDokPlac ?? ""), Par.T(syWaluty ?? ""), Par.I(idPozycjiLP.Value), Par.Dt(dataCzas.Value)));
            // Returns the list position (IdPozycjiLP), not the Lp computed above.
            return idPozycjiLP.Value;
        }

        /// <summary>Składniki list okresu, roku i miesiąca obrachunkowego, rejestru i numeru o kodach z listy kodów (rozdzielonych przecinkami), do tabeli "KpWyplatySkladniki" zbioru</summary>
        public static DataSet DajWszystkoOkresORokMiesRejestrLPNrListyKodSkl(DataSet ds, int okresO, int rokObrach, int mcObrach, char rejestrLP, int nrListy, string kodySkl)
        {
            // Codes arrive as one comma-separated text, which DajSkladnikiListy splits and binds.
            return DajSkladnikiListy(ds, okresO, rokObrach, mcObrach, rejestrLP, nrListy, kodySkl, false);
        }

        /// <summary>Jak wyżej, bez składników absencji anulowanych</summary>
        public static DataSet DajWszystkoOkresORokMiesRejestrLPNrListyKodSklBezAnulowanychAbsencji(DataSet ds, int okresO, int rokObrach, int mcObrach, char rejestrLP, int nrListy, string kodySkl)
        {
            return DajSkladnikiListy(ds, okresO, rokObrach, mcObrach, rejestrLP, nrListy, kodySkl, true);
        }

        /// <summary>
        /// Shared body of the two readers above. When bezAnulowanych is true, it adds the
        /// absence-cancellation filter.
        /// </summary>
        private static DataSet DajSkladnikiListy(DataSet ds, int okresO, int rokObrach, int mcObrach, char rejestrLP, int nrListy, string kodySkl, bool bezAnulowanych)
        {
            // " A, B,,C " gives A, B and C. Surrounding spaces are trimmed and blank entries are
            // dropped.
            string[] kody = (kodySkl ?? "").Split(',').Select(k => k.Trim()).Where(k => k.Length > 0).ToArray();
            // With no codes, the DataSet is returned unchanged and no query runs, so no empty
            // in-list ever reaches SQL.
            if (kody.Length == 0)
                return ds;
            // In this query the register is @3, after year and month, unlike the key order used by
            // the other readers.
            List<object[]> p = new List<object[]> { Par.I(okresO), Par.I(rokObrach), Par.I(mcObrach), Par.C(rejestrLP), Par.I(nrListy) };
            // Each code is added to p as it is named, so code i gets @(5+i) and three codes give
            // "@5, @6, @7". This side effect relies on string.Join running before p.ToArray below.
            string lista = string.Join(", ", kody.Select((k, i) => { p.Add(Par.T(k)); return "@" + (5 + i); }));
            // The cancellation filter removes a row only when KPAbsenc has the same type, person
            // and absence number with Anulowanie 'T'. Rows without an absence number can never
            // match it and are kept.
            baza.PolDajDS_DA("select " + Kolumny + " from KPWyplatySkladniki S where S.OkresO=@0 and S.RokObrach=@1 and S.McObrach=@2 and S.RejestrLP=@3 and S.NrListy=@4 " +
                "and S.KodSkPl in (" + lista + ")" + (bezAnulowanych ? " and not exists (select 1 from KPAbsenc A where A.TypUmowy=S.TypUmowy and A.NrEwid=S.NrEwid " +
                "and A.NrAbsencji=S.NrAbsencji and isnull(A.Anulowanie, 'N')='T')" : "") + " order by S.NrEwid, S.KodSkPl, S.Lp", "KpWyplatySkladniki", ds, Par.L(p.ToArray()));
            return ds;
        }

        /// <summary>Składniki o kodzie z list wypłaconych w roku (data wypłaty listy), do tabeli "KPWyplatySkladniki" zbioru</summary>
        public static DataSet DajWszystkoRokWyplatyKodSkl(DataSet ds, int rokWyplaty, string kodSkl)
        {
            // Filters by the year of the list's payment date, across all periods and both
            // registers. Lists without a payment date drop out because year(null) matches nothing.
            baza.PolDajDS_DA("select " + Kolumny + " from KPWyplatySkladniki S join KPWyplatyRejestr R on R.OkresO=S.OkresO and R.RejestrLP=S.RejestrLP and R.RokObrach=S.RokObrach " +
                "and R.McObrach=S.McObrach and R.NrListy=S.NrListy where year(R.DataWyplaty)=@0 and S.KodSkPl=@1 order by S.NrEwid", "KPWyplatySkladniki", ds,
                Par.L(Par.I(rokWyplaty), Par.T(kodSkl ?? "")));
            return ds;
        }

        /// <summary>Składniki absencji (z numerem absencji) listy do tabeli "KpWyplatySkladniki" zbioru: te, których kod ma kod świadczenia ZUS</summary>
        public static DataSet DajWierszeDlaAbsencji_ExportZusRaportRSA5(DataSet ds, int okresO, char rejestrLP, int rokObrach, int mcObrach, int nrListy)
        {
            // Inner join to XSlSkPl: components whose code has no entry there, or whose entry has
            // an empty KodZusP, are left out.
            baza.PolDajDS_DA("select " + Kolumny + ", S.NrUmowyWyplaty from KPWyplatySkladniki S join XSlSkPl K on K.KodSkl=S.KodSkPl " +
                "where S.OkresO=@0 and S.RejestrLP=@1 and S.RokObrach=@2 and S.McObrach=@3 and S.NrListy=@4 and isnull(K.KodZusP, '')<>'' " +
                "order by S.NrEwid, S.KodSkPl, S.Lp", "KpWyplatySkladniki", ds, Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrListy)));
            return ds;
        }

        #region Sumy składników, kluczy, rodzajów przychodu i godzin absencji

        /// <summary>Wartość składnika: w mierze składnika, gdy nie jest kwotą (rodzaj miary inny niż 'W'), inaczej w walucie bilansowej ('B') albo walucie listy</summary>
        private const string Wartosc = "case when isnull(K.RodzMiEw, 'W')<>'W' then S.WartoscLP when @1='B' then S.WartoscBilansowa else S.WartoscWalutyLP end";

        /// <summary>
        /// Suma wartości składników osoby (@0) w rejestrze (@2) - zapytanie z warunkiem na składniki (kod, klucz, rodzaj przychodu)
        /// i na listy (lista, miesiąc wypłaty, obrachunkowy, należny, rok); @1 waluta sumowania
        /// </summary>
        private static decimal Suma(string wyrazenie, int nrEwid, char walutaSumowania, char rejestr, string warunek, params object[][] parametry)
        {
            // Fixed parameters come first: person @0, currency flag @1, register @2. The caller's
            // values follow from @3 in the order they are given.
            object[] p = Par.L(new[] { Par.I(nrEwid), Par.C(walutaSumowania), Par.C(rejestr) }.Concat(parametry).ToArray());
            // The register join supplies payment and due dates. The left join to KPWyplatyOsoby
            // keeps components that have no person row; O.DataWyplaty is then null, so the
            // per-person month falls back to the list date. The left join to XSlSkPl makes a code
            // missing there count as an amount in Wartosc.
            DataTable dt = baza.PolDajDT_DA("select isnull(sum(" + wyrazenie + "), 0) from KPWyplatySkladniki S join KPWyplatyRejestr R on R.OkresO=S.OkresO and R.RejestrLP=S.RejestrLP " +
                "and R.RokObrach=S.RokObrach and R.McObrach=S.McObrach and R.NrListy=S.NrListy left join KPWyplatyOsoby O on O.OkresO=S.OkresO and O.RejestrLP=S.RejestrLP " +
                "and O.RokObrach=S.RokObrach and O.McObrach=S.McObrach and O.NrListy=S.NrListy and O.NrEwid=S.NrEwid and O.NrUmowyWyplaty=S.NrUmowyWyplaty " +
                "left join XSlSkPl K on K.KodSkl=S.KodSkPl where S.NrEwid=@0 and S.RejestrLP=@2 and " + warunek, p);
            // isnull makes the sum 0 when nothing matches, so the single cell read here is never
            // DBNull.
            return Convert.ToDecimal(dt.Rows[0][0]);
        }

        /// <summary>Składnik o kodzie @3</summary>
        private const string Skladnik = "S.KodSkPl=@3";
        /// <summary>Składniki klucza podliczenia @3; składniki klucza "0000003" (odchylenia czasu) o mierze kwotowej odejmowane</summary>
        private const string Klucz = "S.KodSkPl in (select KodSkl from KPOpisKlZal where KodKlucza=@3)";
        /// <summary>
        /// For example, an amount of 100 under a code that belongs to key 0000003 adds -100, while
        /// the same code measured in hours adds +100. The sign depends on the code's membership in
        /// that key, not on which key is being summed, so such a code is negated in every key sum
        /// it appears in.
        /// </summary>
        private const string WartoscKlucza = "(" + Wartosc + ") * case when isnull(K.RodzMiEw, 'W')='W' and S.KodSkPl in (select KodSkl from KPOpisKlZal where KodKlucza='0000003') then -1 else 1 end";
        /// <summary>Składniki rodzaju przychodu @3 (kwoty w walucie bilansowej)</summary>
        private const string Przychod = "K.KodPrzych=@3";

        private const string Lista = "S.RokObrach=@4 and S.McObrach=@5 and S.NrListy=@6";
        private const string MiesiacObrach = "S.RokObrach=@4 and S.McObrach=@5";
        /// <summary>
        /// The due month falls back to the accounting month when the list has no due year or month.
        /// </summary>
        private const string MiesiacNalezny = "isnull(R.RokNalezny, R.RokObrach)=@4 and isnull(R.McNalezny, R.McObrach)=@5";
        private const string RokObrach = "S.RokObrach=@4";
        private const string RokNalezny = "isnull(R.RokNalezny, R.RokObrach)=@4";
        /// <summary>
        /// Lists without a payment date never match this condition.
        /// </summary>
        private const string RokWyplaty = "year(R.DataWyplaty)=@4";

        /// <summary>Miesiąc wypłaty (kalendarzowy) @4, @5: data wypłaty listy albo, według osoby, data wypłaty osoby</summary>
        private static string MiesiacWyplaty(bool wgOsoby)
        {
            // Per person, the person's own payment date is used and falls back to the list date
            // when it is null.
            string data = wgOsoby ? "isnull(O.DataWyplaty, R.DataWyplaty)" : "R.DataWyplaty";
            return "year(" + data + ")=@4 and month(" + data + ")=@5";
        }

        /// <summary>Pomija pasek (listę osoby) o kluczu; parametry @7 … @11</summary>
        private static string BezPaska(KluczPaskaLP pasek, out object[][] parametry)
        {
            if (pasek == null)
            {
                // Five placeholders keep @7 to @11 bound even when no strip is skipped, so the
                // caller's array has the same shape either way. The skip condition itself is not
                // added.
                parametry = new object[][] { Par.I(0), Par.I(0), Par.I(0), Par.I(0), Par.I(0) };
                return "";
            }
            parametry = new object[][] { Par.I(pasek.OkresO), Par.I(pasek.RokObrach), Par.I(pasek.McObrach), Par.I(pasek.NrListy), Par.T(pasek.NrUmowyWyplaty ?? "") };
            // Skips only the one strip identified by period, accounting month, list and contract.
            // Person and register are already fixed by Suma.
            return " and not (S.OkresO=@7 and S.RokObrach=@8 and S.McObrach=@9 and S.NrListy=@10 and S.NrUmowyWyplaty=@11)";
        }

        private static object[][] Miesiac(RokMiesiac rm) => new[] { Par.I(rm.Rok), Par.I(rm.Miesiac) };

        public static decimal SumujSkladnikZJednejListy_SS_LP(int nrEwid, char rejestr, RokMiesiac rokMiesiac, int nrListy, string kodSkl, char walutaSumowania)
        {
            // Through Wartosc, a component whose measure is not 'W' (for example hours) sums
            // WartoscLP whatever the flag. An amount sums WartoscBilansowa for flag 'B' and
            // WartoscWalutyLP for any other flag.
            return Suma(Wartosc, nrEwid, walutaSumowania, rejestr, Skladnik + " and " + Lista, Par.T(kodSkl), Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac), Par.I(nrListy));
        }

        public static decimal SumujSkladnikZJednejListy_SS_LP(int nrEwid, char rejestr, RokMiesiac rokMiesiac, int nrListy, string kodSkl, char walutaSumowania, char podstDodat)
        {
            // PodstDodat goes to @7, right after the three list values.
            return Suma(Wartosc, nrEwid, walutaSumowania, rejestr, Skladnik + " and " + Lista + " and S.PodstDodat=@7", Par.T(kodSkl), Par.I(rokMiesiac.Rok),
                Par.I(rokMiesiac.Miesiac), Par.I(nrListy), Par.C(podstDodat));
        }

        /// <summary>Jak wyżej, tylko z umowy wypłaty (pusty numer - wszystkie umowy)</summary>
        public static decimal SumujSkladnikZJednejListy_SS_LP(int nrEwid, char rejestr, RokMiesiac rokMiesiac, int nrListy, string kodSkl, char walutaSumowania, char podstDodat, string nrUmowyWyplaty)
        {
            // An empty contract number turns the contract filter off, because '' = '' is true for
            // every row.
            return Suma(Wartosc, nrEwid, walutaSumowania, rejestr, Skladnik + " and " + Lista + " and S.PodstDodat=@7 and (@8='' or S.NrUmowyWyplaty=@8)", Par.T(kodSkl),
                Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac), Par.I(nrListy), Par.C(podstDodat), Par.T(nrUmowyWyplaty ?? ""));
        }

        public static decimal SumujSkladnikZMcaKal_SS_MK(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodSkl, char walutaSumowania, KluczPaskaLP listaDoPominiecia, bool etapWgOsoby)
        {
            object[][] pp;
            string bez = BezPaska(listaDoPominiecia, out pp);
            // @6 is bound to 0 and tested against 0 only so that the strip values from BezPaska
            // land at @7 to @11, where its condition expects them.
            return Suma(Wartosc, nrEwid, walutaSumowania, rejestr, Skladnik + " and " + MiesiacWyplaty(etapWgOsoby) + " and @6=0" + bez,
                new[] { Par.T(kodSkl) }.Concat(Miesiac(rokMiesiac)).Concat(new[] { Par.I(0) }).Concat(pp).ToArray());
        }

        /// <summary>Suma składnika z miesięcy wypłaty od - do</summary>
        public static decimal SumujSkladnikZMcaKal_SS_OK(int nrEwid, char rejestr, RokMiesiac rokMiesiacOd, RokMiesiac rokMiesiacDo, string kodSkl, char walutaSumowania, KluczPaskaLP listaDoPominiecia, bool etapWgOsoby)
        {
            object[][] pp;
            string bez = BezPaska(listaDoPominiecia, out pp);
            string data = etapWgOsoby ? "isnull(O.DataWyplaty, R.DataWyplaty)" : "R.DataWyplaty";
            // Months are compared as year*12+month so a range can cross a year end. From year Y
            // month 11 to year Y+1 month 2 covers Y*12+11 to Y*12+14. The end month goes last as
            // @12 because BezPaska's five values occupy @7 to @11.
            return Suma(Wartosc, nrEwid, walutaSumowania, rejestr, Skladnik + " and year(" + data + ")*12+month(" + data + ") between @4*12+@5 and @6*12+@12" + bez,
                new[] { Par.T(kodSkl), Par.I(rokMiesiacOd.Rok), Par.I(rokMiesiacOd.Miesiac), Par.I(rokMiesiacDo.Rok) }.Concat(pp).Concat(new[] { Par.I(rokMiesiacDo.Miesiac) }).ToArray());
        }

        /// <summary>Suma składnika z miesiąca wypłaty tylko z pozycji o opisie (pusty opis - wszystkie)</summary>
        public static decimal SumujSkladnikZMcaKal_SSO_MK(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodSkl, char walutaSumowania, string opisPozycji, KluczPaskaLP listaDoPominiecia, bool etapWgOsoby)
        {
            object[][] pp;
            string bez = BezPaska(listaDoPominiecia, out pp);
            // An empty description keeps all positions; otherwise only exact OpisPozycji matches
            // count. The description itself fills @6, so BezPaska's values still start at @7.
            return Suma(Wartosc, nrEwid, walutaSumowania, rejestr, Skladnik + " and " + MiesiacWyplaty(etapWgOsoby) + " and (@6='' or S.OpisPozycji=@6)" + bez,
                new[] { Par.T(kodSkl) }.Concat(Miesiac(rokMiesiac)).Concat(new[] { Par.T(opisPozycji ?? "") }).Concat(pp).ToArray());
        }

        public static decimal SumujSkladnikZMcaObrach_SS_MO(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodSkl, char walutaSumowania, int pListaDoPominiecia)
        {
            // The list number at @6 is excluded. To include every list of the month, pass a number
            // that no list has.
            return Suma(Wartosc, nrEwid, walutaSumowania, rejestr, Skladnik + " and " + MiesiacObrach + " and S.NrListy<>@6",
                new[] { Par.T(kodSkl) }.Concat(Miesiac(rokMiesiac)).Concat(new[] { Par.I(pListaDoPominiecia) }).ToArray());
        }

        public static decimal SumujSkladnikZMcaObrach_SS_MO(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodSkl, char walutaSumowania, int pListaDoPominiecia, char podstDodat)
        {
            // Same as the overload above, with PodstDodat added at @7.
            return Suma(Wartosc, nrEwid, walutaSumowania, rejestr, Skladnik + " and " + MiesiacObrach + " and S.NrListy<>@6 and S.PodstDodat=@7",
                new[] { Par.T(kodSkl) }.Concat(Miesiac(rokMiesiac)).Concat(new[] { Par.I(pListaDoPominiecia), Par.C(podstDodat) }).ToArray());
        }

        public static decimal SumujSkladnikZMcaNal_SS_MN(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodSkl, char walutaSumowania, int? nrListyDoPominiecia)
        {
            // A null list number keeps all lists; otherwise that one list is left out.
            return Suma(Wartosc, nrEwid, walutaSumowania, rejestr, Skladnik + " and " + MiesiacNalezny + " and (@6 is null or S.NrListy<>@6)",
                new[] { Par.T(kodSkl) }.Concat(Miesiac(rokMiesiac)).Concat(new[] { Par.I(nrListyDoPominiecia) }).ToArray());
        }

        public static decimal SumujSkladnikZMcaNal_SS_MN1(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodSkl, char walutaSumowania, char pPodstDodat)
        {
            // PodstDodat takes @6 because no list is skipped in this form.
            return Suma(Wartosc, nrEwid, walutaSumowania, rejestr, Skladnik + " and " + MiesiacNalezny + " and S.PodstDodat=@6",
                new[] { Par.T(kodSkl) }.Concat(Miesiac(rokMiesiac)).Concat(new[] { Par.C(pPodstDodat) }).ToArray());
        }

        public static decimal SumujSkladnikZRokuKal_SS_RK(int nrEwid, char rejestr, int rok, string kodSkl, char walutaSumowania)
        {
            // The three year forms differ in the date they use. RK uses the year of the list
            // payment date, RO the component's accounting year, and RN the due year with a
            // fallback to the accounting year.
            return Suma(Wartosc, nrEwid, walutaSumowania, rejestr, Skladnik + " and " + RokWyplaty, Par.T(kodSkl), Par.I(rok));
        }

        public static decimal SumujSkladnikZRokuObrach_SS_RO(int nrEwid, char rejestr, int rok, string kodSkl, char walutaSumowania)
        {
            return Suma(Wartosc, nrEwid, walutaSumowania, rejestr, Skladnik + " and " + RokObrach, Par.T(kodSkl), Par.I(rok));
        }

        public static decimal SumujSkladnikZRokuNal_SS_RN(int nrEwid, char rejestr, int rok, string kodSkl, char walutaSumowania)
        {
            return Suma(Wartosc, nrEwid, walutaSumowania, rejestr, Skladnik + " and " + RokNalezny, Par.T(kodSkl), Par.I(rok));
        }

        /// <summary>Suma składników klucza z listy (pusty numer umowy - wszystkie umowy wypłaty osoby)</summary>
        public static decimal SumujSkladnikNalDoKluczaListy_SK_LP(int nrEwid, char rejestr, RokMiesiac rokMiesiac, int nrListy, string kodKlucza, char walutaSumowania, string nrUmowyWyplaty)
        {
            // Uses WartoscKlucza, so amounts in key 0000003 enter with a minus sign. The contract
            // filter works as in the component sum, with empty text meaning all contracts.
            return Suma(WartoscKlucza, nrEwid, walutaSumowania, rejestr, Klucz + " and " + Lista + " and (@7='' or S.NrUmowyWyplaty=@7)", Par.T(kodKlucza),
                Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac), Par.I(nrListy), Par.T(nrUmowyWyplaty ?? ""));
        }

        public static decimal SumujSkladnikNalDoKluczaListy_SK_LP_PodstDodat(int nrEwid, char rejestr, RokMiesiac rokMiesiac, int nrListy, string kodKlucza, char walutaSumowania, char pPodstDodat)
        {
            return Suma(WartoscKlucza, nrEwid, walutaSumowania, rejestr, Klucz + " and " + Lista + " and S.PodstDodat=@7", Par.T(kodKlucza),
                Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac), Par.I(nrListy), Par.C(pPodstDodat));
        }

        public static decimal SumujSkladnikNalDoKluczaZMcaKal_SK_MK(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodKlucza, char walutaSumowania, KluczPaskaLP listaDoPominiecia, bool etapWgOsoby)
        {
            object[][] pp;
            string bez = BezPaska(listaDoPominiecia, out pp);
            // Same 0 filler at @6 as in the single-component form, so the strip skip lines up at
            // @7.
            return Suma(WartoscKlucza, nrEwid, walutaSumowania, rejestr, Klucz + " and " + MiesiacWyplaty(etapWgOsoby) + " and @6=0" + bez,
                new[] { Par.T(kodKlucza) }.Concat(Miesiac(rokMiesiac)).Concat(new[] { Par.I(0) }).Concat(pp).ToArray());
        }

        public static decimal SumujSkladnikNalDoKluczaZMcaKalPodstDodat_SK_MK(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodKlucza, char walutaSumowania, char podstDodat, int? nrListyDoPominiecia)
        {
            // Always uses the list payment date, never the person's. The skipped list is optional,
            // and null skips none.
            return Suma(WartoscKlucza, nrEwid, walutaSumowania, rejestr, Klucz + " and " + MiesiacWyplaty(false) + " and S.PodstDodat=@6 and (@7 is null or S.NrListy<>@7)",
                new[] { Par.T(kodKlucza) }.Concat(Miesiac(rokMiesiac)).Concat(new[] { Par.C(podstDodat), Par.I(nrListyDoPominiecia) }).ToArray());
        }

        /// <summary>Suma składników klucza z miesiąca obrachunkowego bez listy (-1 - żadnej) i bez pozycji o opisie (null - żadnej)</summary>
        public static decimal SumujSkladnikNalDoKluczaZMcaObrach_SK_MO(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodKlucza, char walutaSumowania, int pNrListyDoPominiecia, string pOpisPozycjiDoPominiecia)
        {
            // The description is compared after isnull. When the text to skip is empty, components
            // with a null description are skipped as well as those with an empty one.
            return Suma(WartoscKlucza, nrEwid, walutaSumowania, rejestr, Klucz + " and " + MiesiacObrach + " and S.NrListy<>@6 and (@7 is null or isnull(S.OpisPozycji, '')<>@7)",
                new[] { Par.T(kodKlucza) }.Concat(Miesiac(rokMiesiac)).Concat(new[] { Par.I(pNrListyDoPominiecia), Par.T(pOpisPozycjiDoPominiecia) }).ToArray());
        }

        public static decimal SumujSkladnikNalDoKluczaZMcaObrach_SK_MO(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodKlucza, char walutaSumowania, int pNrListyDoPominiecia, string pOpisPozycjiDoPominiecia, char podstDodat)
        {
            // Same as the overload above, with PodstDodat added at @8.
            return Suma(WartoscKlucza, nrEwid, walutaSumowania, rejestr, Klucz + " and " + MiesiacObrach + " and S.NrListy<>@6 and (@7 is null or isnull(S.OpisPozycji, '')<>@7) and S.PodstDodat=@8",
                new[] { Par.T(kodKlucza) }.Concat(Miesiac(rokMiesiac)).Concat(new[] { Par.I(pNrListyDoPominiecia), Par.T(pOpisPozycjiDoPominiecia), Par.C(podstDodat) }).ToArray());
        }

        public static decimal SumujSkladnikNalDoKluczaZMcaNal_SK_MN(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodKlucza, char walutaSumowania, int? nrListyDoPominiecia)
        {
            // The due month comes from the list, falling back to the accounting month. A null list
            // number skips nothing.
            return Suma(WartoscKlucza, nrEwid, walutaSumowania, rejestr, Klucz + " and " + MiesiacNalezny + " and (@6 is null or S.NrListy<>@6)",
                new[] { Par.T(kodKlucza) }.Concat(Miesiac(rokMiesiac)).Concat(new[] { Par.I(nrListyDoPominiecia) }).ToArray());
        }

        public static decimal SumujSkladnikNalDoKluczaZMcaNal_SK_MN(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodKlucza, char walutaSumowania, char podstDodat)
        {
            return Suma(WartoscKlucza, nrEwid, walutaSumowania, rejestr, Klucz + " and " + MiesiacNalezny + " and S.PodstDodat=@6",
                new[] { Par.T(kodKlucza) }.Concat(Miesiac(rokMiesiac)).Concat(new[] { Par.C(podstDodat) }).ToArray());
        }

        public static decimal SumujSkladnikNalDoKluczaZRokuKal_SK_RK(int nrEwid, char rejestr, int rok, string kodKlucza, char walutaSumowania, KluczPaskaLP listaDoPominiecia)
        {
            object[][] pp;
            string bez = BezPaska(listaDoPominiecia, out pp);
            // The year form uses only @4, so @5 and @6 are both fillers bound to 0, which makes
            // the strip values land at @7.
            return Suma(WartoscKlucza, nrEwid, walutaSumowania, rejestr, Klucz + " and " + RokWyplaty + " and @5=0 and @6=0" + bez,
                new[] { Par.T(kodKlucza), Par.I(rok), Par.I(0), Par.I(0) }.Concat(pp).ToArray());
        }

        public static decimal Sumuj_SK_RO(int nrEwid, char rejestr, int rok, string kodKlucza, char walutaSumowania)
        {
            // Key sum over the components' accounting year, with the same sign rule as the other
            // key sums.
            return Suma(WartoscKlucza, nrEwid, walutaSumowania, rejestr, Klucz + " and " + RokObrach, Par.T(kodKlucza), Par.I(rok));
        }

        public static decimal SumujSkladnikNalDoKluczaZRokuNal_SK_RN(int nrEwid, char rejestr, int rok, string kodKlucza, char walutaSumowania)
        {
            return Suma(WartoscKlucza, nrEwid, walutaSumowania, rejestr, Klucz + " and " + RokNalezny, Par.T(kodKlucza), Par.I(rok));
        }

        public static decimal SumujSkladnikZJednejListyKodPrzych_SP_LP(int nrEwid, char rejestr, RokMiesiac rokMiesiac, int nrListy, string kodPrzych)
        {
            // Income sums always use the balance-currency value. 'B' is passed as the currency
            // flag, but the expression never reads @1.
            return Suma("S.WartoscBilansowa", nrEwid, 'B', rejestr, Przychod + " and " + Lista, Par.T(kodPrzych), Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac), Par.I(nrListy));
        }

        public static decimal SumujSkladnikKodPrzychZMcaKal_SP_MK(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodPrzych, KluczPaskaLP listaDoPominiecia)
        {
            object[][] pp;
            string bez = BezPaska(listaDoPominiecia, out pp);
            // Same 0 filler at @6, and only the list payment date is used, never the person's.
            return Suma("S.WartoscBilansowa", nrEwid, 'B', rejestr, Przychod + " and " + MiesiacWyplaty(false) + " and @6=0" + bez,
                new[] { Par.T(kodPrzych) }.Concat(Miesiac(rokMiesiac)).Concat(new[] { Par.I(0) }).Concat(pp).ToArray());
        }

        public static decimal SumujSkladnikKodPrzychZMcaObrach_SP_MO(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodPrzych)
        {
            // The accounting month takes @4 and @5, and no list is skipped.
            return Suma("S.WartoscBilansowa", nrEwid, 'B', rejestr, Przychod + " and " + MiesiacObrach, new[] { Par.T(kodPrzych) }.Concat(Miesiac(rokMiesiac)).ToArray());
        }

        public static decimal SumujSkladnikKodPrzychZRokuKal_SP_RK(int nrEwid, char rejestr, int rok, string kodPrzych)
        {
            return Suma("S.WartoscBilansowa", nrEwid, 'B', rejestr, Przychod + " and " + RokWyplaty, Par.T(kodPrzych), Par.I(rok));
        }

        public static decimal SumujSkladnikKodPrzychZRokuObrach_SP_RO(int nrEwid, char rejestr, int rok, string kodPrzych)
        {
            return Suma("S.WartoscBilansowa", nrEwid, 'B', rejestr, Przychod + " and " + RokObrach, Par.T(kodPrzych), Par.I(rok));
        }

        /// <summary>Godziny absencji (składników klucza) z listy</summary>
        public static decimal SumujGodzinyAbsNalDoKluczaListy_SKA_LP(int nrEwid, char rejestr, RokMiesiac rokMiesiac, int nrListy, string kodKlucza)
        {
            // Sums hours rather than values, and only for rows with an absence number.
            // WartoscKlucza's sign flip does not apply, so the hours of every key component add
            // up.
            return Suma("S.GodzRobAbsencji", nrEwid, 'B', rejestr, Klucz + " and S.NrAbsencji is not null and " + Lista, Par.T(kodKlucza), Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac), Par.I(nrListy));
        }

        public static decimal SumujGodzinyAbsNalDoKluczaZMcaObrach_SKA_MO(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodKlucza, int? nrListyDoPominiecia)
        {
            // The month-based hour sums can skip one list. A null list number skips none.
            return Suma("S.GodzRobAbsencji", nrEwid, 'B', rejestr, Klucz + " and S.NrAbsencji is not null and " + MiesiacObrach + " and (@6 is null or S.NrListy<>@6)",
                new[] { Par.T(kodKlucza) }.Concat(Miesiac(rokMiesiac)).Concat(new[] { Par.I(nrListyDoPominiecia) }).ToArray());
        }

        public static decimal SumujGodzinyAbsNalDoKluczaZMcaKal_SKA_MK(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodKlucza, int? nrListyDoPominiecia)
        {
            // The month comes from the list payment date, not the person's own date.
            return Suma("S.GodzRobAbsencji", nrEwid, 'B', rejestr, Klucz + " and S.NrAbsencji is not null and " + MiesiacWyplaty(false) + " and (@6 is null or S.NrListy<>@6)",
                new[] { Par.T(kodKlucza) }.Concat(Miesiac(rokMiesiac)).Concat(new[] { Par.I(nrListyDoPominiecia) }).ToArray());
        }

        public static decimal SumujGodzinyAbsNalDoKluczaZMcaNal_SKA_MN(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodKlucza, int? nrListyDoPominiecia)
        {
            return Suma("S.GodzRobAbsencji", nrEwid, 'B', rejestr, Klucz + " and S.NrAbsencji is not null and " + MiesiacNalezny + " and (@6 is null or S.NrListy<>@6)",
                new[] { Par.T(kodKlucza) }.Concat(Miesiac(rokMiesiac)).Concat(new[] { Par.I(nrListyDoPominiecia) }).ToArray());
        }

        #endregion
    }

    /// <summary>
    /// Wypłata osoby na liście płac (tabela KPWyplatyOsoby): klucz paska listy płac (okres, rejestr, rok i miesiąc obrachunkowy,
    /// lista, osoba, umowa wypłaty), rodzaj umowy, podstawowa/dodatkowa (PodsDodat), data wypłaty osoby (gdy inna niż listy)
    /// </summary>
    [Infra.Formy.InitDb()]
    public partial class KPWyplatyOsoby
    {
        public int? okresO;
        public char? rejestrLP;
        public int? rokObrach;
        public int? mcObrach;
        public int? nrListy;
        public int? nrEwid;
        public string nrUmowyWyplaty;
        public char? typUmowy;
        public char? podsDodat;
        public DateTime? dataWyplaty;

        /// <summary>
        /// Static connection set by this class's own SetBaza, separate from the one in
        /// KPWyplatySkladniki, so each class needs its own call.
        /// </summary>
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        internal const string Kolumny = "OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, TypUmowy, PodsDodat, DataWyplaty";

        public static KPWyplatyOsoby DataRow2KPWyplatyOsoby(DataRow r)
        {
            return new KPWyplatyOsoby
            {
                okresO = Kol.I(r, "OkresO"), rejestrLP = Kol.C(r, "RejestrLP"), rokObrach = Kol.I(r, "RokObrach"), mcObrach = Kol.I(r, "McObrach"),
                nrListy = Kol.I(r, "NrListy"), nrEwid = Kol.I(r, "NrEwid"), nrUmowyWyplaty = Kol.T(r, "NrUmowyWyplaty"), typUmowy = Kol.C(r, "TypUmowy"),
                podsDodat = Kol.C(r, "PodsDodat"), dataWyplaty = Kol.Dt(r, "DataWyplaty"), etap = Kol.T(r, "Etap")
            };
        }

        /// <summary>Wypłaty osoby na liście rejestru z roku i miesiąca obrachunkowego</summary>
        public static DataTable DajWierszeRejestrRokMcNrEwidNrListy(char rejestrLP, int rokObrach, int mcObrach, int nrEwid, int nrListy)
        {
            // Filters by register, accounting month, person and list but not by period, so rows
            // from several periods can come back together.
            return baza.PolDajDT_DA("select " + Kolumny + " from KPWyplatyOsoby where RejestrLP=@0 and RokObrach=@1 and McObrach=@2 and NrEwid=@3 and NrListy=@4 order by NrUmowyWyplaty",
                Par.L(Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrEwid), Par.I(nrListy)));
        }

        /// <summary>Jak wyżej, tylko z umowy wypłaty</summary>
        public static DataTable DajWierszeRejestrRokMcNrEwidNrUmowyNrListy(char rejestrLP, int? rokObrach, int? mcObrach, int nrEwid, string nrUmowyWyplaty, int nrListy)
        {
            // Same filters as the method above, narrowed to one payment contract.
            return baza.PolDajDT_DA("select " + Kolumny + " from KPWyplatyOsoby where RejestrLP=@0 and RokObrach=@1 and McObrach=@2 and NrEwid=@3 and NrUmowyWyplaty=@4 and NrListy=@5",
                Par.L(Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrEwid), Par.T(nrUmowyWyplaty), Par.I(nrListy)));
        }

        /// <summary>Wypłaty osoby w rejestrze na listach, których data wypłaty przypada w roku i miesiącu</summary>
        public static DataTable DajWierszeRejestrRokMcNrEwid(char rejestrLP, int rok, int miesiac, int nrEwid)
        {
            // The month comes from the list payment date, not the person's own date. List 0 is
            // excluded, and rows are ordered by list number.
            return baza.PolDajDT_DA("select O.OkresO, O.RejestrLP, O.RokObrach, O.McObrach, O.NrListy, O.NrEwid, O.NrUmowyWyplaty, O.TypUmowy, O.PodsDodat, O.DataWyplaty " +
                "from KPWyplatyOsoby O join KPWyplatyRejestr R on R.OkresO=O.OkresO and R.RejestrLP=O.RejestrLP and R.RokObrach=O.RokObrach and R.McObrach=O.McObrach " +
                "and R.NrListy=O.NrListy where O.RejestrLP=@0 and year(R.DataWyplaty)=@1 and month(R.DataWyplaty)=@2 and O.NrEwid=@3 and O.NrListy<>0 order by O.NrListy",
                Par.L(Par.C(rejestrLP), Par.I(rok), Par.I(miesiac), Par.I(nrEwid)));
        }

        /// <summary>Osoby listy (wszystkie albo - gdy tylkoNaLiscie - te, które mają na niej składniki), do tabeli "KPWyplatyOsoby" zbioru</summary>
        public static DataSet DajWszystkoDlaRejestru(int okresO, char rejestrLP, RokMiesiac rokMiesiacObrach, int nrListy, bool tylkoNaLiscie, DataSet ds)
        {
            // @5 is 1 or 0. With 0 the first branch is true and every person on the list is
            // returned; with 1 only persons with at least one component under the same contract
            // are returned.
            baza.PolDajDS_DA("select O.OkresO, O.RejestrLP, O.RokObrach, O.McObrach, O.NrListy, O.NrEwid, O.NrUmowyWyplaty, O.TypUmowy, O.PodsDodat, O.DataWyplaty, O.Etap " +
                "from KPWyplatyOsoby O where O.OkresO=@0 and O.RejestrLP=@1 and O.RokObrach=@2 and O.McObrach=@3 and O.NrListy=@4 and (@5=0 or exists (select 1 " +
                "from KPWyplatySkladniki S where S.OkresO=O.OkresO and S.RejestrLP=O.RejestrLP and S.RokObrach=O.RokObrach and S.McObrach=O.McObrach " +
                "and S.NrListy=O.NrListy and S.NrEwid=O.NrEwid and S.NrUmowyWyplaty=O.NrUmowyWyplaty)) order by O.NrEwid, O.NrUmowyWyplaty", "KPWyplatyOsoby", ds,
                Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokMiesiacObrach.Rok), Par.I(rokMiesiacObrach.Miesiac), Par.I(nrListy), Par.I(tylkoNaLiscie ? 1 : 0)));
            return ds;
        }

        /// <summary>Wypłaty osoby na liście (we wszystkich umowach wypłaty); null, gdy osoby na liście nie ma</summary>
        public static KPWyplatyOsoby[] DajObiektBezTypuUmowyiNrUmowyWyplaty(int? okresO, char rejestrLP, int? rokObrach, int? mcObrach, int? nrListy, int nrEwid)
        {
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from KPWyplatyOsoby where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 and NrListy=@4 and NrEwid=@5 " +
                "order by PodsDodat desc, NrUmowyWyplaty", Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrListy), Par.I(nrEwid)));
            // Returns null, not an empty array, when the person is not on the list. Rows are
            // ordered by PodsDodat descending, then by contract.
            return dt.Rows.Count == 0 ? null : dt.AsEnumerable().Select(DataRow2KPWyplatyOsoby).ToArray();
        }
    }

    /// <summary>
    /// Lista płac w rejestrze (tabela KPWyplatyRejestr): okres, rejestr ('P' umowy o pracę, 'C' cywilnoprawne), rok i miesiąc
    /// obrachunkowy, numer listy (0 - lista robocza), tytuł, data wypłaty, waluta, rok i miesiąc należny
    /// </summary>
    [Infra.Formy.InitDb()]
    public partial class KPWyplatyRejestr
    {
        public int? okresO;
        public char? rejestrLP;
        public int? rokObrach;
        public int? mcObrach;
        public int? nrListy;
        public string tytulListy;
        public DateTime? dataWyplaty;
        public string syWaluty;
        public int? rokNalezny;
        public int? mcNalezny;
        public string etap;
        public DateTime? dataZamkniecia;

        /// <summary>
        /// Static connection set by this class's own SetBaza, used by every query of the register
        /// class in both files.
        /// </summary>
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>
        /// Kolumny lacks the stage and the close and handover columns. DajObiekt adds them, but the
        /// list readers do not.
        /// </summary>
        internal const string Kolumny = "OkresO, RejestrLP, RokObrach, McObrach, NrListy, TytulListy, DataWyplaty, WalutaLP, RokNalezny, McNalezny";

        public static KPWyplatyRejestr DataRow2KPWyplatyRejestr(DataRow r)
        {
            return new KPWyplatyRejestr
            {
                okresO = Kol.I(r, "OkresO"), rejestrLP = Kol.C(r, "RejestrLP"), rokObrach = Kol.I(r, "RokObrach"), mcObrach = Kol.I(r, "McObrach"),
                nrListy = Kol.I(r, "NrListy"), tytulListy = Kol.T(r, "TytulListy"), dataWyplaty = Kol.Dt(r, "DataWyplaty"), syWaluty = Kol.T(r, "WalutaLP"),
                rokNalezny = Kol.I(r, "RokNalezny"), mcNalezny = Kol.I(r, "McNalezny"), etap = Kol.T(r, "Etap"), dataZamkniecia = Kol.Dt(r, "DataZamkniecia"),
                operZamyka = Kol.T(r, "OperZamyka"), dataPrzekazFK = Kol.Dt(r, "DataPrzekazFK"), operPrzekazFK = Kol.T(r, "OperPrzekazFK")
            };
        }

        /// <summary>Lista płac o kluczu; null, gdy jej nie ma</summary>
        public static KPWyplatyRejestr DajObiekt(int? okresO, char? rejestrLP, int? rokObrach, int? mcObrach, int? nrListy)
        {
            // Selects the stage, close and handover columns on top of Kolumny so the mapper can
            // fill every field. Only the first row is mapped; the key is complete, so it matches
            // at most one row.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + ", Etap, DataZamkniecia, OperZamyka, DataPrzekazFK, OperPrzekazFK from KPWyplatyRejestr where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 and NrListy=@4",
                Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrListy)));
            return dt.Rows.Count == 0 ? null : DataRow2KPWyplatyRejestr(dt.Rows[0]);
        }

        private static void Daj(DataTable dt, string warunek, params object[][] parametry)
        {
            // Writes into the table of dt's own DataSet under dt's name, so dt must belong to a
            // DataSet. List 0 is always excluded, and rows are ordered by accounting month, then
            // list.
            baza.PolDajDS_DA("select " + Kolumny + " from KPWyplatyRejestr where NrListy<>0 and " + warunek + " order by RokObrach, McObrach, NrListy", dt.TableName, dt.DataSet,
                Par.L(parametry));
        }

        /// <summary>Listy rejestru (bez listy 0) wypłacone w miesiącu, do tabeli list (tabela RCA: wszystkie okresy)</summary>
        public static void DajListyPlacDlaRejestruMcaWyplatyBezListy0RCA(char rejestrLP, RokMiesiac rokMiesiacWyplaty, DataTable dt)
        {
            // The payment month comes from DataWyplaty, across all periods. Lists without a
            // payment date drop out.
            Daj(dt, "RejestrLP=@0 and year(DataWyplaty)=@1 and month(DataWyplaty)=@2", Par.C(rejestrLP), Par.I(rokMiesiacWyplaty.Rok), Par.I(rokMiesiacWyplaty.Miesiac));
        }

        /// <summary>Listy rejestru (bez listy 0) miesiąca obrachunkowego, do tabeli list</summary>
        public static void DajListyPlacDlaRejestruMcaWyplatyBezListy0RCA_McObrach(char rejestrLP, RokMiesiac rokMiesiacObrach, DataTable dt)
        {
            Daj(dt, "RejestrLP=@0 and RokObrach=@1 and McObrach=@2", Par.C(rejestrLP), Par.I(rokMiesiacObrach.Rok), Par.I(rokMiesiacObrach.Miesiac));
        }

        public static void DajListyPlacDlaRejestruMcaWyplatyBezListy0(char rejestrLP, RokMiesiac rokMiesiacWyplaty, DataTable dt)
        {
            // Gives the same result as the RCA variant, which it simply calls.
            DajListyPlacDlaRejestruMcaWyplatyBezListy0RCA(rejestrLP, rokMiesiacWyplaty, dt);
        }

        public static void DajListyPlacDlaRejestruWalutyMcaWyplatyBezListy0(char rejestrLP, RokMiesiac rokMiesiacWyplaty, string walutaLp, DataTable dt)
        {
            // Same as the payment-month reader, narrowed to one list currency bound as @3.
            Daj(dt, "RejestrLP=@0 and year(DataWyplaty)=@1 and month(DataWyplaty)=@2 and WalutaLP=@3", Par.C(rejestrLP), Par.I(rokMiesiacWyplaty.Rok),
                Par.I(rokMiesiacWyplaty.Miesiac), Par.T(walutaLp));
        }

        public static void DajListyPlacDlaRejestruWalutyMcaObrachBezListy0(char rejestrLP, RokMiesiac rokMiesiacObrach, string walutaLp, DataTable dt)
        {
            Daj(dt, "RejestrLP=@0 and RokObrach=@1 and McObrach=@2 and WalutaLP=@3", Par.C(rejestrLP), Par.I(rokMiesiacObrach.Rok), Par.I(rokMiesiacObrach.Miesiac), Par.T(walutaLp));
        }

        /// <summary>Listy (rejestru, null - wszystkich) o miesiącu należnym od - do</summary>
        public static void DajListyPlacDlaRejestruMcyNaleznychBezListy0(char? rejestrLP, RokMiesiac rokMiesiacNaleznyOd, RokMiesiac rokMiesiacNaleznyDo, DataTable dt)
        {
            // Months are compared as year*12+month, computed here in C#. From year Y month 11 to
            // year Y+1 month 2 gives Y*12+11 to Y*12+14. A null register turns the register filter
            // off, and the due year and month fall back to the accounting ones.
            Daj(dt, "(@0 is null or RejestrLP=@0) and isnull(RokNalezny, RokObrach)*12+isnull(McNalezny, McObrach) between @1 and @2", Par.C(rejestrLP),
                Par.I(rokMiesiacNaleznyOd.Rok * 12 + rokMiesiacNaleznyOd.Miesiac), Par.I(rokMiesiacNaleznyDo.Rok * 12 + rokMiesiacNaleznyDo.Miesiac));
        }

        /// <summary>Listy (obu rejestrów, bez listy 0) wypłacone w roku i miesiącu, do tabeli "KPWyplatyRejestr" zbioru</summary>
        public static DataSet DajWyplatyZaRokMiesiac_ExportZusRaportRSA2(DataSet ds, int rok, int miesiac)
        {
            // Needs a "KPWyplatyRejestr" table in ds. Both registers and all periods are read.
            Daj(ds.Tables["KPWyplatyRejestr"], "year(DataWyplaty)=@0 and month(DataWyplaty)=@1", Par.I(rok), Par.I(miesiac));
            return ds;
        }
    }
}
