/*
 * Sets up, for the company's period, three test accounts, two posted documents, an account
 * selection, a label function and a PK generator scheme, then runs the scheme on an empty document
 * and checks the entries it writes. The constructor first calls Dispose to clear rows left by an
 * earlier run, then inserts everything in dependency order and ends with the empty target document
 * TGPK/PK. All inserts go through Sql, which always binds the period number as @0, so every row
 * matches the period filter used by Dispose. The cached chart of accounts is dropped after setup
 * and after cleanup, so the generator sees exactly the rows the test wrote. xUnit creates a new
 * instance for each test, so setup and Dispose run around every test.
 */
using System;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.NFK;
using Infra.NFK.GeneratorPK;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Generator poleceń księgowań (PK): schemat TGPK z jedną definicją - kwota wg funkcji etykiet "saldo końcowe Wn" konta T851
    /// (wybór kont TGPK), przeksięgowana (Wn) na konto docelowe T853 z wyksięgowaniem (Ma) z konta podstawy T851.
    /// Dane: w październiku Wn T851 / Ma T852 300, w listopadzie Wn T851 / Ma T852 120 i Wn T852 / Ma T851 20.
    /// </summary>
    public class GeneratorPKTests : IDisposable
    {
        readonly DostepBd baza = Srodowisko.Upr.DajDostepBd();
        readonly XOkresy okres = CntrlXOkresy.DajOkresFirmy();
        /// <summary>
        /// Set once in the constructor; all document dates and the scheme's posting date use this
        /// year.
        /// </summary>
        readonly short rok;

        public GeneratorPKTests()
        {
            // The year comes from the period's reporting month 12 and is narrowed from int to
            // short; the dates built later (10 October, 10 November, 10 and 31 December) all use
            // it.
            rok = (short)baza.PolDajInt("select Rok from FKOkresySprawozdawcze where OkresO=@0 and Mies=12", okres.okresO, DbType.Int16, 2);
            // Starts from a state with no TGPK or T85x rows, so leftovers from an interrupted run
            // cannot add to the balance of 400 checked below.
            Dispose();
            // All three accounts get the same description and flags; only the symbol is bound, as
            // @1.
            foreach (string k in new[] { "T851", "T852", "T853" })
                Sql("insert into XTPKOpis (OkresO, Konto, NzKonta, Poziom, TpKonta, StronaSalda, Ksiegowalny, Rozrachunkowe, StatusDopisaniaInt) values (@0, @1, 'Konto testowe PK', 0, 'B', 'WM', true, false, 0)", k);
            // Dowod sets DowodLpDz to 900 + lpDz, so the three documents get 901, 902 and 903.
            Dowod(10, "TGPK/10", 1);
            Dekret(10, "TGPK/10", 1, "T851", "T852", 300m);
            Dowod(11, "TGPK/11", 2);
            Dekret(11, "TGPK/11", 1, "T851", "T852", 120m);
            Dekret(11, "TGPK/11", 2, "T852", "T851", 20m);
            // This selection has symbol TGPK, action '+' and mask T851, and the label function
            // below names it in WyborKontSymbDef.
            Sql("insert into FKWyborKontDef (OkresO, Operator, WyborKontSymbDef, WyborKontLpDef, WyborKontRodzDef, WyborKontDzialanie, WyborKontKluczMaska) values (@0, '', 'TGPK', 1, 'M', '+', 'T851')");
            Sql("insert into FKEtykietyGrupy (GrupaEtykiet, TypGrEtykiet, NzGrupy) values ('TGPK', 'P', 'Grupa testowa PK')");
            // Function SALDO851 uses selection TGPK with FunkcjaObrotySalda 'SaldoNarastWNzBO' at
            // 100 percent; its parameter rows follow, each pair bound as @1 and @2.
            Sql("insert into FKEtykietyFunkcjeWyk (OkresO, GrupaEtykiet, KodFunkcjiEtykiet, NzFunkcjiEtykiet, TypFunkcji, Precyzja, WyborKontSymbDef, WyborKontOperator," +
                " FunkcjaObrotySalda, ProcKwoty) values (@0, 'TGPK', 'SALDO851', 'Saldo końcowe Wn konta T851', 'O', 2, 'TGPK', '', 'SaldoNarastWNzBO', 100)");
            // parametry funkcji jak wartości domyślne zestawienia obrotów i sald; okres: grudzień (miesiąc/rok)
            foreach (string[] par in new[] { new[] { "20EwObr01", "Mc|12/" + rok }, new[] { "21EwObr01", "Mc|12/" + rok }, new[] { "30EwObr01", "BK|Z|BZ|B|N" },
                new[] { "40EwObr01", "Do|9" }, new[] { "60EwObr01", "Pln" }, new[] { "70EwObr01", "N" }, new[] { "80EwObr01", "W" }, new[] { "90EwObr01", "TPK" },
                new[] { "100EwObr01", "BezWyb" } })
                Sql("insert into FKEtykietyFunkcjeParam (OkresO, GrupaEtykiet, KodFunkcjiEtykiet, TypFunkcji, SymbParam, WartParam) values (@0, 'TGPK', 'SALDO851', 'O', @1, @2)",
                    par[0], par[1]);
            // Pairs base account T851 with target account T853 in the same period at 100 percent;
            // the test expects exactly this pair as Wn T853 and Ma T851.
            Sql("insert into FKEtykietyFunkcjeJakKonta (OkresO, GrupaEtykiet, KodFunkcjiEtykiet, Lp, KontoPodstawy, OkresODocelowy, KontoDocelowe, ProcKwoty) values (@0, 'TGPK', 'SALDO851', 1, 'T851', @0, 'T853', 100)");
            // Scheme TGPK reads labels of group TGPK from the same period; this symbol is what the
            // test passes to WykonajSchematGenPK.
            Sql("insert into FKGeneratorPKWykaz (OkresO, PKSymbol, Nazwa, Kolejnosc, OkresOEtykiet, GrupaEtykiet, CzyOkresWazn, CzySumaKonto) values (@0, 'TGPK', 'Przeksięgowanie testowe', 1, @0, 'TGPK', false, false)");
            // Single definition line: amount from function SALDO851 (KwotaAlg 'FUNKCJA', fixed
            // amount 0), text 'Przeksięgowanie salda' via 'NOWY', document number via 'PKSYMBOL';
            // the extra DateTime, 31 December of rok, becomes @1 and is bound as DateTime.
            Sql("insert into FKGeneratorPKDef (OkresO, PKSymbol, NrPozycjiKs, NrDekretu, Kolejnosc, OkresOEtykiety, GrupaEtykiet, KodFunkcjiEtykiet, KwotaAlg, KwotaStala," +
                " ZnakWN, PKPozycjaWN, PKPodatekWN, PKPodatekAlgWN, PKDataZobPodWN, ZnakMA, PKPozycjaMA, PKPodatekMA, PKPodatekAlgMA, PKDataZobPodMA," +
                " PKAlgTrescdekret, PKTrescDekret, PKAlgOpisDekret, PKOpisDekret, PKAlgDokNr, PKAlgDokDtWys, CzySumaKonto)" +
                " values (@0, 'TGPK', 1, 1, 1, @0, 'TGPK', 'SALDO851', 'FUNKCJA', 0, '+', 'PRZEKSIEG', 'N', 'NowaData', @1, '+', 'WYKSIEGOW', 'N', 'NowaData', @1," +
                " 'NOWY', 'Przeksięgowanie salda', 'NOWY', '', 'PKSYMBOL', 'DTOPER', false)", new DateTime(rok, 12, 31));
            // The target document is created empty in month 12, which is where the test looks it
            // up.
            Dowod(12, "TGPK/PK", 3);
            // Otherwise a chart cached before the T85x accounts existed could still be used for up
            // to a minute.
            ZapomnijPlanKont();
        }

        /// <summary>Plan kont zestawień jest w pamięci procesu przez minutę od ostatniego użycia: wczytany od nowa z kontami testowymi i bez nich</summary>
        static void ZapomnijPlanKont()
        {
            // Only entries whose key starts with CntrlObrotySalda| are removed; other cached data
            // stays.
            foreach (var klucz in System.Runtime.Caching.MemoryCache.Default.Select(p => p.Key).Where(x => x.StartsWith("CntrlObrotySalda|")).ToList())
                System.Runtime.Caching.MemoryCache.Default.Remove(klucz);
        }

        void Sql(string sql, params object[] dalsze)
        {
            var p = new System.Collections.Generic.List<object> { okres.okresO, DbType.Int16, 2 };
            foreach (object o in dalsze)
                p.AddRange(o is DateTime ? new object[] { o, DbType.DateTime, 8 } : new object[] { o, DbType.AnsiString, o.ToString().Length });
            baza.PolBezW(sql, p.ToArray());
        }

        /// <summary>Zaksięgowany dowód rejestru PK01 (nagłówek jak dowód wprowadzony w programie)</summary>
        void Dowod(int mies, string nr, int lpDz)
        {
            // Every document and entry is dated the 10th of its month, e.g. month 11 gives 10
            // November of rok.
            DateTime data = new DateTime(rok, mies, 10);
            // The date @4 fills every date column, @5 (900 + lpDz) fills both LpDz columns, and
            // status is 'BK' with ADMIN as every operator.
            baza.PolBezW("insert into FKDowNag (OkresO, Rok, Mies, DowodNr, SyDanych, SyRejestru, SyDokumentu, DowodStatus, DowodLpDz, DowodLpDzKolWpr, DowodDtSporzadzenia," +
                " DowodDtOperacji, DowodDtWpisuWKsiegach, DowodTresc, DowodOpis, DowodObWN, DowodObMA, OperRejestrujacy, DowodDtrejestracji, OperZatwierdzajacy," +
                " DowodDtZatwierdzenia, OperKsiegujacy, DowodDtKsiegowania, TrybEdycji, OperEdycji, Korekta, BzBo, Oper, DataCzas)" +
                " values (@0, @1, @2, @3, 'NFK', 'PK01', 'PK', 'BK', @5, @5, @4, @4, @4, 'Dowód testowy PK', '', 0, 0, 'ADMIN', @4, 'ADMIN', @4, 'ADMIN', @4, false, '', false, false, 'ADMIN', @4)",
                okres.okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, nr, DbType.AnsiString, nr.Length, data, DbType.DateTime, 8, 900 + lpDz, DbType.Int32, 4);
        }

        void Dekret(int mies, string nr, int nrDekretu, string wn, string ma, decimal kwota)
        {
            // The document number @3 also becomes DekretDokNr, nrDekretu @4 also fills DekretLpDz,
            // and the amount @8 is written on both the Wn and the Ma side; accounts are bound as
            // AnsiString of length 4, matching the T85x symbols.
            baza.PolBezW("insert into FKDekrety (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, DokLp, DekretLpDz, DekretDokNr, NrKsef, DekretDokDtWys, DekretTresc, DekretOpis," +
                " KontoWN, DekretKwotaWN, KontoMA, DekretKwotaMA, PodatekWN, PodatekMA) values (@0, @1, @2, @3, 1, @4, 1, @4, @3, '', @5, 'Dekret testowy', '', @6, @8, @7, @8, 'N', 'N')",
                okres.okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, nr, DbType.AnsiString, nr.Length, nrDekretu, DbType.Int16, 2,
                new DateTime(rok, mies, 10), DbType.DateTime, 8, wn, DbType.AnsiString, 4, ma, DbType.AnsiString, 4, kwota, DbType.Decimal, 9);
        }

        /// <summary>
        /// Also called from the constructor; every delete is limited to this period and to the TGPK
        /// symbols or T85 accounts, with entries deleted before their document headers.
        /// </summary>
        public void Dispose()
        {
            object[] k = { okres.okresO, DbType.Int16, 2 };
            baza.PolBezW("delete from FKDekrety where OkresO=@0 and DowodNr like 'TGPK/%'", k);
            baza.PolBezW("delete from FKDowNag where OkresO=@0 and DowodNr like 'TGPK/%'", k);
            baza.PolBezW("delete from XTPKOpis where OkresO=@0 and Konto like 'T85%'", k);
            foreach (string t in new[] { "FKGeneratorPKDef", "FKGeneratorPKWykaz" })
                baza.PolBezW("delete from " + t + " where OkresO=@0 and PKSymbol='TGPK'", k);
            foreach (string t in new[] { "FKEtykietyFunkcjeJakKonta", "FKEtykietyFunkcjeParam", "FKEtykietyFunkcjeWyk" })
                baza.PolBezW("delete from " + t + " where OkresO=@0 and GrupaEtykiet='TGPK'", k);
            // FKEtykietyGrupy has no period filter here, so group TGPK is removed whatever the
            // period.
            baza.PolBezW("delete from FKEtykietyGrupy where GrupaEtykiet='TGPK'");
            baza.PolBezW("delete from FKWyborKontDef where OkresO=@0 and WyborKontSymbDef='TGPK'", k);
            ZapomnijPlanKont();
        }

        /// <summary>Postęp pracy generatora bez okna</summary>
        class Postep : Infra.Standardy.IRaportPostepu
        {
            /// <summary>
            /// The four report methods do nothing, so the generator can run without a window.
            /// </summary>
            public void RaportPoczatekPracy(int iloscElem) { }
            public void RaportPostep(int iloscWykonanychElem) { }
            public void RaportWiadomosc(string wiadomosc) { }
            public void RaportKoniecPracy() { }
            /// <summary>
            /// Cancellation is never requested, so the generator always runs to the end.
            /// </summary>
            public bool AnulowanieZadane => false;
            public bool AnulowaniePrzetworzone { get; set; }
        }

        /// <summary>
        /// Wykonanie schematu PK na dowodzie TGPK/PK: saldo końcowe Wn konta T851 (300 + 120 - 20 = 400) przeksięgowane
        /// dekretem Wn T853 i wyksięgowane dekretem Ma T851, z treścią z definicji i numerem dokumentu - symbolem schematu
        /// </summary>
        [Fact]
        public void WykonanieSchematuPrzeksiegowujeSaldoNaKontoDocelowe()
        {
            FKDowNag dowod = FKDowNag.DajObiekt(okres.okresO, rok, 12, "TGPK/PK");
            // ile is the count returned by the generator; it must equal the number of entries read
            // back from the document.
            int ile = new CntrlGeneratorPK(Srodowisko.Upr, okres).WykonajSchematGenPK(okres.okresO, "TGPK", dowod, new Postep());
            DataTable dt = baza.PolDajDT_DA("select KontoWN, DekretKwotaWN, KontoMA, DekretKwotaMA, DekretTresc, DekretDokNr from FKDekrety" +
                " where OkresO=@0 and DowodNr='TGPK/PK' order by NrPozycjiKs, NrDekretu", okres.okresO, DbType.Int16, 2);
            // Each entry is formatted with the invariant culture, so a row with Wn T853 400 and Ma
            // T851 400 would read "T853:400.00/T851:400.00 Przeksięgowanie salda TGPK".
            string[] dekrety = dt.Rows.Cast<DataRow>().Select(r => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}:{1:0.00}/{2}:{3:0.00} {4} {5}",
                r["KontoWN"], r["DekretKwotaWN"], r["KontoMA"], r["DekretKwotaMA"], r["DekretTresc"], r["DekretDokNr"])).ToArray();
            Assert.Equal(ile, dekrety.Length);
            // Sums by account rather than expecting one row, so the 400 passes whether the
            // generator writes one combined entry or separate Wn and Ma entries.
            Assert.Equal(400m, dt.Rows.Cast<DataRow>().Where(r => (r["KontoWN"] as string) == "T853").Sum(r => Convert.ToDecimal(r["DekretKwotaWN"])));
            Assert.Equal(400m, dt.Rows.Cast<DataRow>().Where(r => (r["KontoMA"] as string) == "T851").Sum(r => Convert.ToDecimal(r["DekretKwotaMA"])));
            Assert.All(dekrety, d => Assert.EndsWith("Przeksięgowanie salda TGPK", d));
        }
    }
}
