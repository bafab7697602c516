/*
 * Removes what payroll stages wrote and reads the figures a rollback needs. Each component row
 * stores the stage that added it as text. NumerEtapu turns that text into a number, and each
 * WycofajEtapListyPlac method passes a range of those numbers to UsunZEtapow. UsunZEtapow loads
 * the person's rows under one payment contract and deletes the matching ones one at a time by full
 * key. Whole-list removal covers components, persons and the register row in separate calls, each
 * keyed by period, register, year, month and list number bound as @0 to @4 in that order. The
 * transfer count splits a list's transfers into sent and unsent by the PrzekazanyDoHB flag.
 */
using System;
using System.Data;
using System.Linq;
using Infra.Typy;

namespace Infra.KP.Dziedzinowa
{
    // Wycofanie etapów listy płac (CntrlListaPlac.CofanieEtapu): usuwanie składników, osób, przelewów i listy

    public partial class KPWyplatySkladniki
    {
        private const string PasekListy = "S.OkresO=@0 and S.RejestrLP=@1 and S.RokObrach=@2 and S.McObrach=@3 and S.NrListy=@4";

        private static object[][] KluczListy(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy)
        {
            return new[] { Par.I(okresO), Par.C(rejestrLP), Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac), Par.I(nrListy) };
        }

        /// <summary>Numer etapu, z którego pochodzi składnik (PochodzenieEtap); tekst, który nie jest liczbą - 0</summary>
        public int NumerEtapu()
        {
            // Text such as "12" gives 12. An empty or non-numeric stage gives 0, which none of the
            // stage ranges below match, so such rows survive every stage rollback.
            int etap;
            return int.TryParse(pochodzenieEtap, out etap) ? etap : 0;
        }

        /// <summary>Najwyższy etap, z którego pochodzą składniki listy; "" - lista bez składników</summary>
        public static string DajMaksymalnyEtapListy(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy)
        {
            DataTable dt = baza.PolDajDT_DA("select distinct S.PochodzenieEtap from KPWyplatySkladniki S where " + PasekListy,
                Par.L(KluczListy(okresO, rejestrLP, rokMiesiac, nrListy)));
            if (dt.Rows.Count == 0)
                return "";
            // Each distinct text is wrapped in a temporary component so NumerEtapu parses it. The
            // maximum is numeric, so "9" and "10" give "10", not the text maximum "9". A list
            // whose stages are all non-numeric gives "0", unlike a list with no rows, which gives
            // "".
            return dt.AsEnumerable().Select(r => new KPWyplatySkladniki { pochodzenieEtap = Kol.T(r, "PochodzenieEtap") }.NumerEtapu()).Max().ToString();
        }

        /// <summary>Pierwsza pozycja paska osoby i umowy wypłaty, dopisana przez etap; null, gdy jej nie ma</summary>
        public static KPWyplatySkladniki DajObiektEtap(int? okresO, char? rejestrLP, int? rokObrach, int? mcObrach, int? nrListy, int? nrEwid, string nrUmowyWyplaty,
            string etap)
        {
            // Matches only rows whose stage text equals etap exactly, so "5" and "05" are
            // different stages. A null contract or stage is bound as empty text.
            return DajObiekty(PasekOsoby + " and S.NrUmowyWyplaty=@6 and S.PochodzenieEtap=@7", Par.I(okresO), Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach),
                Par.I(nrListy), Par.I(nrEwid), Par.T(nrUmowyWyplaty ?? ""), Par.T(etap ?? "")).FirstOrDefault();
        }

        /// <summary>Usuwa składniki paska osoby (umowa wypłaty), których etap spełnia warunek</summary>
        private static void UsunZEtapow(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy, int nrEwid, string nrUmowyWyplaty, Func<int, bool> etapy)
        {
            // Reads the whole strip first and filters the stage in memory, because the stage is
            // stored as text and the range test needs NumerEtapu. Each match is then deleted by
            // its own key, including KodSkPl and Lp, with one statement per row.
            foreach (KPWyplatySkladniki s in DajObiekty(PasekOsoby + " and S.NrUmowyWyplaty=@6", Par.I(okresO), Par.C(rejestrLP), Par.I(rokMiesiac.Rok),
                Par.I(rokMiesiac.Miesiac), Par.I(nrListy), Par.I(nrEwid), Par.T(nrUmowyWyplaty ?? "")).Where(s => etapy(s.NumerEtapu())))
                baza.PolBezW("delete from KPWyplatySkladniki where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 and NrListy=@4 and NrEwid=@5 " +
                    "and NrUmowyWyplaty=@6 and KodSkPl=@7 and Lp=@8", Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac),
                    Par.I(nrListy), Par.I(nrEwid), Par.T(s.nrUmowyWyplaty ?? ""), Par.T(s.kodSkPl), Par.I(s.lp)));
        }

        /// <summary>Wycofuje dane wprowadzone przez operatora: składniki osoby z etapów 1 - 9</summary>
        public static void WycofajEtapListyPlac0x(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy, int nrEwid, string nrUmowyWyplaty)
        {
            // The ranges used by these methods are disjoint: 1-9, 10, 11-19, 20-30, 31-39 and 40
            // upward. Each rollback therefore touches only its own stage group, and stage 0 falls
            // in none of them.
            UsunZEtapow(okresO, rejestrLP, rokMiesiac, nrListy, nrEwid, nrUmowyWyplaty, e => e > 0 && e < 10);
        }

        /// <summary>Wycofuje etap generowania: składniki osoby z etapu 10</summary>
        public static void WycofajEtapListyPlac10(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy, int nrEwid, string nrUmowyWyplaty)
        {
            UsunZEtapow(okresO, rejestrLP, rokMiesiac, nrListy, nrEwid, nrUmowyWyplaty, e => e == 10);
        }

        /// <summary>Wycofuje etap importu: składniki osoby z etapów 11 - 19</summary>
        public static void WycofajEtapListyPlac1x(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy, int nrEwid, string nrUmowyWyplaty)
        {
            UsunZEtapow(okresO, rejestrLP, rokMiesiac, nrListy, nrEwid, nrUmowyWyplaty, e => e > 10 && e < 20);
        }

        /// <summary>Wycofuje wyniki automatycznych obliczeń: składniki osoby z etapów 20 - 30</summary>
        public static void WycofajEtapListyPlac2x(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy, int nrEwid, string nrUmowyWyplaty)
        {
            // Unlike the other groups, this range is closed at both ends, with 20 and 30 both
            // included.
            UsunZEtapow(okresO, rejestrLP, rokMiesiac, nrListy, nrEwid, nrUmowyWyplaty, e => e >= 20 && e <= 30);
        }

        /// <summary>Wycofuje poprawki wyników algorytmów: składniki osoby z etapów 31 - 39</summary>
        public static void WycofajEtapListyPlac3x(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy, int nrEwid, string nrUmowyWyplaty)
        {
            UsunZEtapow(okresO, rejestrLP, rokMiesiac, nrListy, nrEwid, nrUmowyWyplaty, e => e > 30 && e < 40);
        }

        /// <summary>Wycofuje składniki przelewów osoby (etap 40 i dalsze)</summary>
        public static void WycofajEtapListyPlac4x(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy, int nrEwid, string nrUmowyWyplaty)
        {
            // Open-ended: every stage from 40 up is removed, however high its number.
            UsunZEtapow(okresO, rejestrLP, rokMiesiac, nrListy, nrEwid, nrUmowyWyplaty, e => e >= 40);
        }

        /// <summary>Usuwa wszystkie składniki listy</summary>
        public static void UsunWszystkieSkladnikiListyPlac(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy)
        {
            // Deletes every component of the list regardless of stage, person or contract.
            baza.PolBezW("delete from KPWyplatySkladniki where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 and NrListy=@4",
                Par.L(KluczListy(okresO, rejestrLP, rokMiesiac, nrListy)));
        }
    }

    public partial class KPWyplatyOsoby
    {
        /// <summary>Usuwa wszystkie osoby listy</summary>
        public static void UsunWszystkieOsobyListyPlac(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy)
        {
            baza.PolBezW("delete from KPWyplatyOsoby where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 and NrListy=@4",
                Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac), Par.I(nrListy)));
        }
    }

    public partial class KPWyplatyRejestr
    {
        /// <summary>
        /// Close and handover-to-FK data. DataRow2KPWyplatyRejestr fills these fields and Modyfikuj
        /// writes them back.
        /// </summary>
        public DateTime? dataPrzekazFK;
        public string operPrzekazFK;
        public string operZamyka;

        private object[] Klucz()
        {
            // Key bound as @0 to @4. Modyfikuj appends its column values after it, so they become
            // @5 onward.
            return Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrListy));
        }

        /// <summary>Zapisuje nagłówek listy (tytuł, data wypłaty, waluta, należny, etap, zamknięcie, przekazanie do FK)</summary>
        public bool Modyfikuj()
        {
            // Overwrites every header column at once. Text fields left null are stored as empty
            // text and a null currency as "PLN". To change only some columns, first load the full
            // object with DajObiekt.
            baza.PolBezW("update KPWyplatyRejestr set TytulListy=@5, DataWyplaty=@6, WalutaLP=@7, RokNalezny=@8, McNalezny=@9, Etap=@10, DataZamkniecia=@11, " +
                "OperZamyka=@12, DataPrzekazFK=@13, OperPrzekazFK=@14 where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 and NrListy=@4",
                Klucz().Concat(Par.L(Par.T(tytulListy ?? ""), Par.Dt(dataWyplaty), Par.T(syWaluty ?? "PLN"), Par.I(rokNalezny), Par.I(mcNalezny), Par.T(etap ?? ""),
                Par.Dt(dataZamkniecia), Par.T(operZamyka ?? ""), Par.Dt(dataPrzekazFK), Par.T(operPrzekazFK ?? ""))).ToArray());
            // Always returns true, whether or not a row with this key existed.
            return true;
        }

        /// <summary>Usuwa listę z rejestru</summary>
        public bool Usun()
        {
            baza.PolBezW("delete from KPWyplatyRejestr where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 and NrListy=@4", Klucz());
            // Always returns true, whether or not a row was deleted.
            return true;
        }
    }

    public partial class KPWyplatyPrzelewy
    {
        /// <summary>Liczba przelewów listy: wszystkich, nieprzekazanych i przekazanych do HB</summary>
        public static void DajInformacjeOPrzelewachDlaListy(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy, out int liczbaWszystkich,
            out int liczbaNiewyslane, out int liczbaWyslane)
        {
            object[] klucz = Par.L(KluczListy(okresO, rejestrLP, rokMiesiac, nrListy));
            liczbaWszystkich = baza.PolDajInt("select count(*) from KPWyplatyPrzelewy where " + Lista, klucz);
            // The sent count appends true as @5 to the same key. The unsent count is derived as
            // the difference, so 12 in all and 9 sent give 3 unsent.
            liczbaWyslane = baza.PolDajInt("select count(*) from KPWyplatyPrzelewy where " + Lista + " and PrzekazanyDoHB=@5", klucz.Concat(Par.B(true)).ToArray());
            liczbaNiewyslane = liczbaWszystkich - liczbaWyslane;
        }

        /// <summary>Usuwa wszystkie przelewy osoby z listy płac</summary>
        public static void UsunOsoby(int okresO, char rejestrLP, int nrEwid, RokMiesiac rokMiesiac, int nrListy, string nrUmowyWyplaty, char typUmowy)
        {
            // Deletes only the transfers of one person under one payment contract and contract
            // type. The method takes nrEwid before the year and month, unlike the key order.
            baza.PolBezW("delete from KPWyplatyPrzelewy where " + Lista + " and NrEwid=@5 and NrUmowyWyplaty=@6 and TypUmowy=@7",
                Par.L(KluczListy(okresO, rejestrLP, rokMiesiac, nrListy).Concat(new[] { Par.I(nrEwid), Par.T(nrUmowyWyplaty ?? ""), Par.C(typUmowy) }).ToArray()));
        }
    }
}
