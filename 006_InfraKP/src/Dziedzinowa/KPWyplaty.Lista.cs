/*
 * Data access for payroll lists: payslip components in KPWyplatySkladniki, the list register,
 * persons on a list, currency rates, report entries and bank transfers. A list is keyed by OkresO,
 * RejestrLP, RokObrach, McObrach and NrListy. A payslip adds NrEwid, and most rows also add
 * NrUmowyWyplaty. Every query repeats these conditions with numbered placeholders whose positions
 * follow the order of the values passed. Stages flow upward: UstawEtapWgSkladnikow sets a person's
 * Etap from component stages, and UstawEtapWgOsob sets the list's Etap from its persons, so after
 * components change the two run in that order.
 */
using System;
using System.Data;
using Infra.Bazy;
using System.Linq;
using Infra.Typy;

namespace Infra.KP.Dziedzinowa
{
    public partial class KPWyplatySkladniki
    {
        public string oper;

        public KPWyplatySkladniki()
        {
        }

        /// <summary>
        /// Copies every argument into the field of the same name; no value is checked or defaulted.
        /// </summary>
        public KPWyplatySkladniki(int? okresO, char? rejestrLP, int? rokObrach, int? mcObrach, int? nrListy, int? idPozycjiLP, int? nrEwid, string nrUmowyWyplaty,
            char? typUmowy, string nrUmowy, char? podstDodat, string kodSkPl, string opisPozycji, decimal? wartoscLP, int? nrAbsencji, int? nrZasilku,
            DateTime? okresAbsOd, DateTime? okresAbsDo, int? rokNalezny, int? mcNalezny, int? kwartalNalezny, string syWaluty, decimal? kursDoWalutyBilansowej,
            decimal? wartoscBilansowa, decimal? kursDoWalutyLP, decimal? wartoscWalutyLP, string symbDokPlac, string nrDokumZrodlo, string pochodzenieEtap,
            int? kolejnoscObliczania, int? kolejnoscPotracania, decimal? iloscDniPracy, decimal? dniRobAbsencji, decimal? godzRobAbsencji, int? indeksK,
            string oper, DateTime? dataCzas)
        {
            this.okresO = okresO; this.rejestrLP = rejestrLP; this.rokObrach = rokObrach; this.mcObrach = mcObrach; this.nrListy = nrListy;
            this.idPozycjiLP = idPozycjiLP; this.nrEwid = nrEwid; this.nrUmowyWyplaty = nrUmowyWyplaty; this.typUmowy = typUmowy; this.nrUmowy = nrUmowy;
            this.podstDodat = podstDodat; this.kodSkPl = kodSkPl; this.opisPozycji = opisPozycji; this.wartoscLP = wartoscLP; this.nrAbsencji = nrAbsencji;
            this.nrZasilku = nrZasilku; this.okresAbsOd = okresAbsOd; this.okresAbsDo = okresAbsDo; this.rokNalezny = rokNalezny; this.mcNalezny = mcNalezny;
            this.kwartalNalezny = kwartalNalezny; this.syWaluty = syWaluty; this.kursDoWalutyBilansowej = kursDoWalutyBilansowej;
            this.wartoscBilansowa = wartoscBilansowa; this.kursDoWalutyLP = kursDoWalutyLP; this.wartoscWalutyLP = wartoscWalutyLP;
            this.symbDokPlac = symbDokPlac; this.nrDokumZrodlo = nrDokumZrodlo; this.pochodzenieEtap = pochodzenieEtap;
            this.kolejnoscObliczania = kolejnoscObliczania; this.kolejnoscPotracania = kolejnoscPotracania; this.iloscDniPracy = iloscDniPracy;
            this.dniRobAbsencji = dniRobAbsencji; this.godzRobAbsencji = godzRobAbsencji; this.indeksK = indeksK; this.oper = oper; this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Kolumny is followed by the remaining component columns, read through the alias S.
        /// </summary>
        private const string KolumnyWszystkie = Kolumny + ", S.RokNalezny, S.McNalezny, S.KwartalNalezny, S.KursDoWalutyBilansowej, S.KursDoWalutyLP, " +
            "S.KolejnoscObliczania, S.KolejnoscPotracania, S.IloscDniPracy, S.DniRobAbsencji, S.NrDokumZrodlo, S.NrZasilku, S.SymbDokPlac, S.SyWaluty, S.IdPozycjiLP, S.DataCzas";

        private const string PasekOsoby = "S.OkresO=@0 and S.RejestrLP=@1 and S.RokObrach=@2 and S.McObrach=@3 and S.NrListy=@4 and S.NrEwid=@5";

        private static KPWyplatySkladniki[] DajObiekty(string warunek, params object[][] parametry)
        {
            // Each entry of parametry is one parameter. Rows come ordered by NrUmowyWyplaty,
            // IdPozycjiLP and Lp and are turned into objects by DataRow2KPWyplatySkladniki. No
            // match gives an empty array.
            return baza.PolDajDT_DA("select " + KolumnyWszystkie + " from KPWyplatySkladniki S where " + warunek + " order by S.NrUmowyWyplaty, S.IdPozycjiLP, S.Lp",
                Par.L(parametry)).AsEnumerable().Select(DataRow2KPWyplatySkladniki).ToArray();
        }

        /// <summary>Pierwsza pozycja składnika na pasku osoby; nrUmowyWyplaty pusty - z dowolnej umowy wypłaty; null, gdy jej nie ma</summary>
        public static KPWyplatySkladniki DajObiektDlaSkladnika(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy, int nrEwid, string kodSkPl, string nrUmowyWyplaty)
        {
            // An empty @7 switches the contract condition off. A null kodSkPl is sent as an empty
            // string, which matches only rows with an empty code. FirstOrDefault takes the first
            // row in DajObiekty's order, so when several contracts have the component, the one
            // sorted first by NrUmowyWyplaty is returned.
            return DajObiekty(PasekOsoby + " and S.KodSkPl=@6 and (@7='' or S.NrUmowyWyplaty=@7)", Par.I(okresO), Par.C(rejestrLP), Par.I(rokMiesiac.Rok),
                Par.I(rokMiesiac.Miesiac), Par.I(nrListy), Par.I(nrEwid), Par.T(kodSkPl ?? ""), Par.T(nrUmowyWyplaty ?? "")).FirstOrDefault();
        }

        /// <summary>Wszystkie pozycje składnika osoby na liście (ze wszystkich umów wypłaty)</summary>
        public static KPWyplatySkladniki[] DajObiektyDlaSkladnika(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy, int nrEwid, string kodSkPl)
        {
            // Returns every position for the code across all NrUmowyWyplaty values, or an empty
            // array when there are none.
            return DajObiekty(PasekOsoby + " and S.KodSkPl=@6", Par.I(okresO), Par.C(rejestrLP), Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac), Par.I(nrListy),
                Par.I(nrEwid), Par.T(kodSkPl ?? ""));
        }

        /// <summary>Pierwsza pozycja składnika na pasku osoby i umowy wypłaty; null, gdy jej nie ma</summary>
        public static KPWyplatySkladniki DajObiekt(int okresO, char rejestrLP, int rokObrach, int mcObrach, int nrListy, int nrEwid, string nrUmowyWyplaty, string kodSkPl)
        {
            // Here nrUmowyWyplaty comes before kodSkPl, while DajObiektDlaSkladnika takes it
            // after; a null nrUmowyWyplaty becomes an empty string and so matches any contract.
            return DajObiektDlaSkladnika(okresO, rejestrLP, new RokMiesiac(rokObrach, mcObrach), nrListy, nrEwid, kodSkPl, nrUmowyWyplaty ?? "");
        }

        /// <summary>Składniki paska osoby dla umowy wypłaty i typu umowy</summary>
        public static DataTable DajWierszeOkresRejestrRokMiesNrEwidNrListyTypUmowyNrUmowy(int okresO, char rejestrLP, int rokObrach, int mcObrach, int nrEwid, int nrListy,
            char typUmowy, string nrUmowyWyplaty)
        {
            // TypUmowy and NrUmowyWyplaty must both match exactly, and a null nrUmowyWyplaty
            // matches only rows with an empty one. Rows come back as a DataTable ordered by
            // IdPozycjiLP and Lp, not as objects.
            return baza.PolDajDT_DA("select " + KolumnyWszystkie + " from KPWyplatySkladniki S where " + PasekOsoby + " and S.TypUmowy=@6 and S.NrUmowyWyplaty=@7 " +
                "order by S.IdPozycjiLP, S.Lp", Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrListy), Par.I(nrEwid),
                Par.C(typUmowy), Par.T(nrUmowyWyplaty ?? "")));
        }

        private object[] KluczPozycji()
        {
            // The six list and person values use .Value, so they must be set or
            // InvalidOperationException is thrown; a missing idPozycjiLP becomes 0. The nine
            // values fill @0..@8 of WarunekPozycji.
            return Par.L(Par.I(okresO.Value), Par.C(rejestrLP.Value), Par.I(rokObrach.Value), Par.I(mcObrach.Value), Par.I(nrListy.Value), Par.I(nrEwid.Value),
                Par.T(nrUmowyWyplaty ?? ""), Par.T(kodSkPl ?? ""), Par.I(idPozycjiLP ?? 0));
        }

        /// <summary>
        /// Lp is not part of the condition, so every row that shares these nine values is affected
        /// together.
        /// </summary>
        private const string WarunekPozycji = " where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 and NrListy=@4 and NrEwid=@5 and NrUmowyWyplaty=@6 " +
            "and KodSkPl=@7 and IdPozycjiLP=@8";

        /// <summary>Zapisuje wartości pozycji składnika (pozycja: pasek osoby, umowa wypłaty, kod, numer pozycji listy IdPozycjiLP)</summary>
        public bool Modyfikuj()
        {
            // The update values follow the nine key values, hence @9..@24. Unset fields are
            // written as defaults: TypUmowy '1', PodstDodat 'P', numbers 0 and text empty;
            // RokNalezny and McNalezny are passed as they are. This method never changes the key
            // columns, the code or IdPozycjiLP.
            baza.PolBezW("update KPWyplatySkladniki set TypUmowy=@9, NrUmowy=@10, PodstDodat=@11, IndeksK=@12, WartoscLP=@13, WartoscBilansowa=@14, WartoscWalutyLP=@15, " +
                "KursDoWalutyBilansowej=@16, KursDoWalutyLP=@17, SyWaluty=@18, RokNalezny=@19, McNalezny=@20, OpisPozycji=@21, PochodzenieEtap=@22, SymbDokPlac=@23, " +
                "NrDokumZrodlo=@24" + WarunekPozycji, KluczPozycji().Concat(Par.L(Par.C(typUmowy ?? '1'), Par.T(nrUmowy ?? ""), Par.C(podstDodat ?? 'P'),
                Par.I(indeksK ?? 0), Par.D(wartoscLP ?? 0), Par.D(wartoscBilansowa ?? 0), Par.D(wartoscWalutyLP ?? 0), Par.D(kursDoWalutyBilansowej ?? 0),
                Par.D(kursDoWalutyLP ?? 0), Par.T(syWaluty ?? ""), Par.I(rokNalezny), Par.I(mcNalezny), Par.T(opisPozycji ?? ""), Par.T(pochodzenieEtap ?? ""),
                Par.T(symbDokPlac ?? ""), Par.T(nrDokumZrodlo ?? ""))).ToArray());
            return true;
        }

        /// <summary>Usuwa pozycję składnika</summary>
        public bool Usun()
        {
            // Deletes every row matching the nine key values; a missing idPozycjiLP matches 0.
            baza.PolBezW("delete from KPWyplatySkladniki" + WarunekPozycji, KluczPozycji());
            return true;
        }
    }

    public partial class KPWyplatyRejestr
    {
        /// <summary>Ustawia etap listy: najwyższy etap osób na niej</summary>
        public static void UstawEtapWgOsob(int okresO, char rejestrLP, int rokObrach, int mcObrach, int nrListy)
        {
            // When no persons are on the list, the subquery is empty and isnull turns that into an
            // empty Etap. Person stages are read as stored, so UstawEtapWgSkladnikow should run
            // for them first.
            baza.PolBezW("update KPWyplatyRejestr set Etap=isnull((select max(O.Etap) from KPWyplatyOsoby O where O.OkresO=@0 and O.RejestrLP=@1 and O.RokObrach=@2 " +
                "and O.McObrach=@3 and O.NrListy=@4), '') where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 and NrListy=@4",
                Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrListy)));
        }

        /// <summary>Listy rejestru (bez listy 0) z datą wypłaty w przedziale od-do</summary>
        public static DataTable DajListyPlacDlaRejestruDatWyplatyBezListy0(char rejestrLP, DateTime dataOd, DateTime dataDo)
        {
            // The upper bound is the start of the day after dataDo minus 10 ticks, one microsecond
            // before the next midnight, so between includes a payout at any time on dataDo. List 0
            // is always left out.
            return baza.PolDajDT_DA("select " + Kolumny + " from KPWyplatyRejestr where NrListy<>0 and RejestrLP=@0 and DataWyplaty between @1 and @2 " +
                "order by RokObrach, McObrach, NrListy", Par.L(Par.C(rejestrLP), Par.Dt(dataOd.Date), Par.Dt(dataDo.Date.AddDays(1).AddTicks(-10))));
        }
    }

    public partial class KPWyplatySkladniki
    {
        /// <summary>Składniki paska osoby na liście, których składnik słownika (XSlSkPl) potrąca się w kolejności</summary>
        public static DataTable DajWierszeOkresRejestrRokMiesNrEwidNrListyKolejnoscPotrac(int okresO, char rejestrLP, int rokObrach, int mcObrach, int nrEwid, int nrListy,
            int kolejnoscPotrac)
        {
            // The inner join drops components whose code has no XSlSkPl entry, and a code with
            // several XSlSkPl rows returns its component once per row. @4 is NrListy and @5 is
            // NrEwid, as in PasekOsoby.
            return baza.PolDajDT_DA("select " + KolumnyWszystkie + " from KPWyplatySkladniki S join XSlSkPl X on X.KodSkl=S.KodSkPl where " + PasekOsoby +
                " and X.KolejnoscPotrac=@6 order by S.KodSkPl, S.IdPozycjiLP, S.Lp", Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach),
                Par.I(nrListy), Par.I(nrEwid), Par.I(kolejnoscPotrac)));
        }
    }

    /// <summary>Kursy walut listy płac (tabela KPWyplatyKursyWalut): kurs waluty do waluty bilansowej ustalony dla listy</summary>
    [Infra.Formy.InitDb()]
    public class KPWyplatyKursyWalut
    {
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Kurs waluty do waluty bilansowej na liście; 0, gdy go nie ustalono</summary>
        public static decimal DajKursDoWalutyBilansowej(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy, string syWaluty)
        {
            // The rate is looked up per list and currency code; a null syWaluty is sent as an
            // empty string.
            DataTable dt = baza.PolDajDT_DA("select KursDoWalutyBilansowej from KPWyplatyKursyWalut where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 " +
                "and NrListy=@4 and SyWaluty=@5", Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac), Par.I(nrListy), Par.T(syWaluty ?? "")));
            // A missing row and a NULL rate both give 0, so a 0 result means no usable rate. With
            // several rows, the first one returned is used.
            return dt.Rows.Count == 0 ? 0m : Kol.D(dt.Rows[0], "KursDoWalutyBilansowej") ?? 0m;
        }
    }

    /// <summary>Wpis raportu listy płac (tabela KPWyplatyRaport): etap obliczeń lub jego wycofanie, opis, osoba i kwota, operator</summary>
    [Infra.Formy.InitDb()]
    public class KPWyplatyRaport
    {
        public char rejestrLP;
        public int rokObrach;
        public int mcObrach;
        public int nrListy;
        public DateTime dataRaportu;
        public int etap;
        public string opis;
        public int nrEwid;
        public decimal kwota;
        public string oper;
        public DateTime dataCzas;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>
        /// Takes every value as given; only opis gets a default, and only in Dopisz.
        /// </summary>
        public KPWyplatyRaport(char rejestrLP, int rokObrach, int mcObrach, int nrListy, DateTime dataRaportu, int etap, string opis, int nrEwid, decimal kwota,
            string oper, DateTime dataCzas)
        {
            this.rejestrLP = rejestrLP; this.rokObrach = rokObrach; this.mcObrach = mcObrach; this.nrListy = nrListy; this.dataRaportu = dataRaportu;
            this.etap = etap; this.opis = opis; this.nrEwid = nrEwid; this.kwota = kwota; this.oper = oper; this.dataCzas = dataCzas;
        }

        public bool Dopisz()
        {
            // DataCzas and Oper are written exactly as the object holds them, not taken from a
            // clock or a login; only a null opis is replaced by an empty string.
            baza.PolBezW("insert into KPWyplatyRaport (RejestrLP, RokObrach, McObrach, NrListy, DataRaportu, Etap, Opis, NrEwid, Kwota, Oper, DataCzas) " +
                "values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10)", Par.L(Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrListy), Par.Dt(dataRaportu),
                Par.I(etap), Par.T(opis ?? ""), Par.I(nrEwid), Par.D(kwota), Par.T(oper), Par.Dt(dataCzas)));
            return true;
        }
    }

    public partial class KPWyplatyOsoby
    {
        /// <summary>
        /// The person's stage on the list, written by Dopisz and recomputed in the table by
        /// UstawEtapWgSkladnikow.
        /// </summary>
        public string etap;

        /// <summary>Czy osoba z umową wypłaty i typem umowy jest na liście</summary>
        public static bool CzyIstnieje(int okresO, char rejestrLP, int rokObrach, int mcObrach, int nrListy, int nrEwid, string nrUmowyWyplaty, char typUmowy)
        {
            // True when at least one person row matches all eight values, TypUmowy included.
            return baza.PolDajInt("select count(*) from KPWyplatyOsoby where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 and NrListy=@4 and NrEwid=@5 " +
                "and NrUmowyWyplaty=@6 and TypUmowy=@7", Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrListy), Par.I(nrEwid),
                Par.T(nrUmowyWyplaty ?? ""), Par.C(typUmowy))) > 0;
        }

        /// <summary>Osoba z umową wypłaty na liście (bez względu na typ umowy); null, gdy jej nie ma</summary>
        public static KPWyplatyOsoby DajObiektBezTypuUmowy(int okresO, char rejestrLP, int rokObrach, int mcObrach, int nrListy, int nrEwid, string nrUmowyWyplaty)
        {
            // There is no order by, so when the person has rows for several contract types, the
            // database decides which one comes first. Etap is selected in addition to Kolumny.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + ", Etap from KPWyplatyOsoby where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 " +
                "and NrListy=@4 and NrEwid=@5 and NrUmowyWyplaty=@6", Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrListy),
                Par.I(nrEwid), Par.T(nrUmowyWyplaty ?? "")));
            return dt.Rows.Count == 0 ? null : DataRow2KPWyplatyOsoby(dt.Rows[0]);
        }

        /// <summary>Ustawia etap osoby na liście: najwyższy etap, z którego pochodzą jej składniki</summary>
        public static void UstawEtapWgSkladnikow(int okresO, char rejestrLP, int rokObrach, int mcObrach, int nrListy, int nrEwid, string nrUmowyWyplaty)
        {
            // Takes the highest PochodzenieEtap among the person's components for this contract;
            // with no components, Etap becomes empty. Every person row for this contract is
            // updated, whatever its TypUmowy.
            baza.PolBezW("update KPWyplatyOsoby set Etap=isnull((select max(S.PochodzenieEtap) from KPWyplatySkladniki S where S.OkresO=@0 and S.RejestrLP=@1 " +
                "and S.RokObrach=@2 and S.McObrach=@3 and S.NrListy=@4 and S.NrEwid=@5 and S.NrUmowyWyplaty=@6), '') where OkresO=@0 and RejestrLP=@1 and RokObrach=@2 " +
                "and McObrach=@3 and NrListy=@4 and NrEwid=@5 and NrUmowyWyplaty=@6", Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach),
                Par.I(nrListy), Par.I(nrEwid), Par.T(nrUmowyWyplaty ?? "")));
        }

        /// <summary>Dopisuje osobę (umowę wypłaty) do listy</summary>
        public bool Dopisz()
        {
            // Kolumny plus Etap take eleven placeholders, so Kolumny names ten columns in the
            // order of the values below. The six list and person keys use .Value and must be set.
            // typUmowy defaults to '1', podsDodat to 'P' and etap to an empty string; dataWyplaty
            // is passed as it is.
            baza.PolBezW("insert into KPWyplatyOsoby (" + Kolumny + ", Etap) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10)",
                Par.L(Par.I(okresO.Value), Par.C(rejestrLP.Value), Par.I(rokObrach.Value), Par.I(mcObrach.Value), Par.I(nrListy.Value), Par.I(nrEwid.Value),
                    Par.T(nrUmowyWyplaty ?? ""), Par.C(typUmowy ?? '1'), Par.C(podsDodat ?? 'P'), Par.Dt(dataWyplaty), Par.T(etap ?? "")));
            return true;
        }
    }

    /// <summary>
    /// Przelew wypłaty osoby z listy płac (tabela KPWyplatyPrzelewy): rachunek odbiorcy (XKOPBank), kwota w walucie listy, data, tytuł,
    /// rachunek i bank płatnika, klasyfikacja budżetowa, czy przekazany do programu bankowego (HB)
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public partial class KPWyplatyPrzelewy
    {
        public int? okresO;
        public char? rejestrLP;
        public int? rokObrach;
        public int? mcObrach;
        public int? nrListy;
        public int? nrEwid;
        public string nrUmowyWyplaty;
        public char? typUmowy;
        public int? lp;
        public string kodSkPl;
        public string rachunekOdbiorcy;
        public string bankOdbiorcy;
        public string nazwaOdbiorcy;
        public decimal? kwota;
        public string syWaluty;
        public DateTime? dataPrzelewu;
        public string tytulPrzelewu;
        public string rachunekPlatnika;
        public string bankPlatnika;
        public string klasyfBudzet;
        public bool? przekazanyDoHB;

        private static DostepBd baza;
        private static Infra.Bezpieczenstwo.Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Infra.Bezpieczenstwo.Uprawnienia upr1) { upr = upr1; }

        private const string Kolumny = "OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, TypUmowy, Lp, KodSkPl, RachunekOdbiorcy, BankOdbiorcy, " +
            "NazwaOdbiorcy, Kwota, SyWaluty, DataPrzelewu, TytulPrzelewu, RachunekPlatnika, BankPlatnika, KlasyfBudzet, PrzekazanyDoHB";

        public static KPWyplatyPrzelewy DataRow2KPWyplatyPrzelewy(DataRow r)
        {
            // Fills each field from the column of the same name; Oper and DataCzas are not read.
            return new KPWyplatyPrzelewy
            {
                okresO = Kol.I(r, "OkresO"), rejestrLP = Kol.C(r, "RejestrLP"), rokObrach = Kol.I(r, "RokObrach"), mcObrach = Kol.I(r, "McObrach"),
                nrListy = Kol.I(r, "NrListy"), nrEwid = Kol.I(r, "NrEwid"), nrUmowyWyplaty = Kol.T(r, "NrUmowyWyplaty"), typUmowy = Kol.C(r, "TypUmowy"),
                lp = Kol.I(r, "Lp"), kodSkPl = Kol.T(r, "KodSkPl"), rachunekOdbiorcy = Kol.T(r, "RachunekOdbiorcy"), bankOdbiorcy = Kol.T(r, "BankOdbiorcy"),
                nazwaOdbiorcy = Kol.T(r, "NazwaOdbiorcy"), kwota = Kol.D(r, "Kwota"), syWaluty = Kol.T(r, "SyWaluty"), dataPrzelewu = Kol.Dt(r, "DataPrzelewu"),
                tytulPrzelewu = Kol.T(r, "TytulPrzelewu"), rachunekPlatnika = Kol.T(r, "RachunekPlatnika"), bankPlatnika = Kol.T(r, "BankPlatnika"),
                klasyfBudzet = Kol.T(r, "KlasyfBudzet"), przekazanyDoHB = Kol.B(r, "PrzekazanyDoHB")
            };
        }

        private const string Lista = "OkresO=@0 and RejestrLP=@1 and RokObrach=@2 and McObrach=@3 and NrListy=@4";

        private static object[][] KluczListy(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy)
        {
            // Returns five parameters in the order of Lista's placeholders; callers append further
            // parameters after them.
            return new[] { Par.I(okresO), Par.C(rejestrLP), Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac), Par.I(nrListy) };
        }

        /// <summary>Przelewy listy płac do tabeli "KPWyplatyPrzelewy" zbioru</summary>
        public static DataSet DajPrzelewyDlaListyPlac(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy, DataSet ds)
        {
            // Ordered by NrEwid, NrUmowyWyplaty and Lp, so each person's transfers stay together
            // in numbering order.
            return baza.PolDajDS_DA("select " + Kolumny + " from KPWyplatyPrzelewy where " + Lista + " order by NrEwid, NrUmowyWyplaty, Lp", "KPWyplatyPrzelewy", ds,
                Par.L(KluczListy(okresO, rejestrLP, rokMiesiac, nrListy)));
        }

        /// <summary>Przelewy osoby (umowa wypłaty i typ umowy) z listy płac do tabeli "KPWyplatyPrzelewy" zbioru</summary>
        public static DataSet DajPrzelewyDlaListyPlacOsobyPelna(int okresO, char rejestrLP, int nrEwid, RokMiesiac rokMiesiac, int nrListy, string nrUmowyWyplaty,
            char typUmowy, DataSet ds)
        {
            // @5..@7 narrow the rows to one person, contract and type; a null nrUmowyWyplaty
            // matches only an empty one.
            return baza.PolDajDS_DA("select " + Kolumny + " from KPWyplatyPrzelewy where " + Lista + " and NrEwid=@5 and NrUmowyWyplaty=@6 and TypUmowy=@7 order by Lp",
                "KPWyplatyPrzelewy", ds, Par.L(KluczListy(okresO, rejestrLP, rokMiesiac, nrListy).Concat(new[] { Par.I(nrEwid), Par.T(nrUmowyWyplaty ?? ""),
                Par.C(typUmowy) }).ToArray()));
        }

        /// <summary>Suma kwot przelewów osoby z listy płac (kodSkPl pusty - wszystkich przelewów)</summary>
        public static decimal DajSumeKwotPrzelewowDlaListyPlacOsobySkladnik(int okresO, char rejestrLP, int nrEwid, RokMiesiac rokMiesiac, int nrListy,
            string nrUmowyWyplaty, char typUmowy, string kodSkPl)
        {
            // isnull turns an empty sum into 0, so the aggregate always returns one row and the
            // conversion below never receives DBNull. An empty @8 removes the component condition.
            DataTable dt = baza.PolDajDT_DA("select isnull(sum(Kwota), 0) from KPWyplatyPrzelewy where " + Lista + " and NrEwid=@5 and NrUmowyWyplaty=@6 and TypUmowy=@7 " +
                "and (@8='' or KodSkPl=@8)", Par.L(KluczListy(okresO, rejestrLP, rokMiesiac, nrListy).Concat(new[] { Par.I(nrEwid), Par.T(nrUmowyWyplaty ?? ""),
                Par.C(typUmowy), Par.T(kodSkPl ?? "") }).ToArray()));
            return Convert.ToDecimal(dt.Rows[0][0]);
        }

        /// <summary>Usuwa przelewy osoby z listy płac, których nie przekazano do HB</summary>
        public static void UsunNieprzekazaneOsoby(int okresO, char rejestrLP, int nrEwid, RokMiesiac rokMiesiac, int nrListy, string nrUmowyWyplaty, char typUmowy)
        {
            baza.PolBezW("delete from KPWyplatyPrzelewy where " + Lista + " and NrEwid=@5 and NrUmowyWyplaty=@6 and TypUmowy=@7 and PrzekazanyDoHB=false",
                Par.L(KluczListy(okresO, rejestrLP, rokMiesiac, nrListy).Concat(new[] { Par.I(nrEwid), Par.T(nrUmowyWyplaty ?? ""), Par.C(typUmowy) }).ToArray()));
        }

        /// <summary>Dopisuje przelew z kolejnym numerem (Lp) przelewu osoby</summary>
        public bool Dopisz()
        {
            // Eight key values for @0..@7, reused by both statements; a null typUmowy defaults to
            // '1' in both.
            object[] klucz = Par.L(Par.I(okresO), Par.C(rejestrLP), Par.I(rokObrach), Par.I(mcObrach), Par.I(nrListy), Par.I(nrEwid), Par.T(nrUmowyWyplaty ?? ""),
                Par.C(typUmowy ?? '1'));
            // The next Lp is the highest Lp for this person, contract and type plus one, or 1 when
            // there is none; with Lp 1 and 2 stored, the new transfer gets 3. The value is kept in
            // lp, so the caller sees the number used.
            lp = baza.PolDajInt("select isnull(max(Lp), 0) + 1 from KPWyplatyPrzelewy where " + Lista + " and NrEwid=@5 and NrUmowyWyplaty=@6 and TypUmowy=@7", klucz);
            // The values after the eight key values fill @8..@22: Lp, then the transfer fields
            // with null text as empty, kwota as 0 and przekazanyDoHB as false, then the login,
            // which is null when upr is unset, and the client's current time as DataCzas.
            baza.PolBezW("insert into KPWyplatyPrzelewy (" + Kolumny + ", Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, " +
                "@16, @17, @18, @19, @20, @21, @22)", klucz.Concat(Par.L(Par.I(lp), Par.T(kodSkPl ?? ""), Par.T(rachunekOdbiorcy ?? ""), Par.T(bankOdbiorcy ?? ""),
                Par.T(nazwaOdbiorcy ?? ""), Par.D(kwota ?? 0), Par.T(syWaluty ?? ""), Par.Dt(dataPrzelewu), Par.T(tytulPrzelewu ?? ""), Par.T(rachunekPlatnika ?? ""),
                Par.T(bankPlatnika ?? ""), Par.T(klasyfBudzet ?? ""), Par.B(przekazanyDoHB ?? false), Par.T(upr?.Login), Par.Dt(DateTime.Now))).ToArray());
            return true;
        }
    }
}
