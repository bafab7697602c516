using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.KP.ListaPlac;
using Infra.Typy;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P006
{
    /// <summary>Wycofanie etapów listy płac (CntrlListaPlac.KPLPRejestr_Cofnij) na liście rejestru P za maj 2031 zrobionej w teście</summary>
    public class ListaPlacWycofanieTests
    {
        static Bazy.DostepBd Baza => Srodowisko.Upr.DajDostepBd();

        static void Sql(string sql, params object[] p) => Baza.PolBezW(sql, p);

        const int NrEwid = 6403, NrListy = 9;

        static DataTable Wiersze(string tabela, string kolumny) => Baza.PolDajDT_DA("select " + kolumny + " from " + tabela +
            " where RokObrach=2031 and McObrach=5 and NrListy=" + NrListy);

        static string Etap(string tabela) => Wiersze(tabela, "Etap").Rows.Cast<DataRow>().Select(r => r[0].ToString().Trim()).SingleOrDefault();

        static decimal Skladnik(string kod) => Wiersze("KPWyplatySkladniki", "KodSkPl, WartoscWalutyLP").Rows.Cast<DataRow>()
            .Where(r => r["KodSkPl"].ToString().Trim() == kod).Sum(r => Convert.ToDecimal(r["WartoscWalutyLP"]));

        static void Cofnij(CntrlListaPlac cntrl, string pytanie) =>
            Okna.Obsluz(() => { cntrl.KPLPRejestr_Cofnij('P', new RokMiesiac(2031, 5), NrListy); return true; },
                Okna.Odpowiedz(DialogResult.Yes, t => Assert.Contains(pytanie, t)));

        /// <summary>
        /// Osoba 6403 po obliczeniach (etap 30): netto 5000 (X1N) gotówką (X2G), rachunek z kwotą stałą 1500; etap przelewów (40) z okna generowania,
        /// potem kolejne wycofania: przelewy (jeden przekazany do HB - odmowa), obliczenia, na końcu usunięcie pustej listy
        /// </summary>
        [Fact]
        public void WycofanieEtapowPrzelewowObliczenIUsuniecieListy()
        {
            foreach (var t in new[] { "KPWyplatySkladniki", "KPWyplatyOsoby", "KPWyplatyRejestr", "KPWyplatyPrzelewy", "KPWyplatyRaport" })
                Sql("delete from " + t + " where RokObrach=2031 and McObrach=5 and NrListy=" + NrListy);
            Sql("delete from XKOPBank where SySlow='XKP' and NrEwid=@0", NrEwid, DbType.Int32, 4);
            Sql("insert into XKOPBank (SySlow, NrEwid, Lp, Rachunek, NrBanku, SyWaluty, ZlStKwota, ZlStProc) values ('XKP', @0, 1, '11102010260000010200006403', '10201026', 'PLN', 1500, 0), " +
                "('XKP', @0, 2, '22102010260000010200006403', '10201026', 'PLN', 0, 10)", NrEwid, DbType.Int32, 4);
            Sql("insert into KPWyplatyRejestr (OkresO, RejestrLP, RokObrach, McObrach, NrListy, TytulListy, DataWyplaty, Etap) values (1, 'P', 2031, 5, @0, 'Płace maj', '2031-05-28', '30')",
                NrListy, DbType.Int32, 4);
            Sql("insert into KPWyplatyOsoby (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, TypUmowy, PodsDodat, Etap) values (1, 'P', 2031, 5, @0, @1, 'UP/6403', '1', 'P', '30')",
                NrListy, DbType.Int32, 4, NrEwid, DbType.Int32, 4);
            foreach (var s in new[] { ("X1N", 1), ("X2G", 2) })
                Sql("insert into KPWyplatySkladniki (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, KodSkPl, WartoscBilansowa, WartoscWalutyLP, " +
                    "WartoscLP, KursDoWalutyBilansowej, KursDoWalutyLP, IdPozycjiLP, PochodzenieEtap, SyWaluty) values (1, 'P', 2031, 5, @0, @1, 'UP/6403', @2, 5000, 5000, 5000, 1, 1, @3, '30', 'PLN')",
                    NrListy, DbType.Int32, 4, NrEwid, DbType.Int32, 4, s.Item1, DbType.AnsiString, 3, s.Item2, DbType.Int32, 4);
            var cntrl = new CntrlListaPlac(Srodowisko.Upr, XOkresy.DajXOkres(1));
            Okna.Obsluz(() => { cntrl.KPLP_Przelew_Generuj(1, 'P', 2031, 5, NrListy, null); return true; },
                f =>
                {
                    Okna.K<ComboBox>(f, "cmbRachunek").SelectedItem = "12102010260000010200000000";
                    Okna.K<Button>(f, "btnOK").PerformClick();
                },
                f => f.Close());
            Assert.Equal(2, Wiersze("KPWyplatyPrzelewy", "Lp").Rows.Count);
            Assert.Equal(new object[] { 2000m, 3000m, "40" }, new object[] { Skladnik("X3P"), Skladnik("X2G"), Etap("KPWyplatyRejestr") });

            // przelew przekazany do HB: wycofania nie ma, lista bez zmian
            Sql("update KPWyplatyPrzelewy set PrzekazanyDoHB=true where NrEwid=@0 and Lp=1", NrEwid, DbType.Int32, 4);
            Okna.Obsluz(() => { cntrl.KPLPRejestr_Cofnij('P', new RokMiesiac(2031, 5), NrListy); return true; },
                Okna.Odpowiedz(DialogResult.OK, t => Assert.Contains("zrealizowane", t)));
            Assert.Equal(2, Wiersze("KPWyplatyPrzelewy", "Lp").Rows.Count);
            Assert.Equal("40", Etap("KPWyplatyRejestr"));

            // przelewy nieprzekazane (etap 41): usunięte, bez składnika przelewu, gotówką znowu całe netto, lista i osoba z powrotem na etapie 30
            Sql("update KPWyplatyPrzelewy set PrzekazanyDoHB=false where NrEwid=@0", NrEwid, DbType.Int32, 4);
            Cofnij(cntrl, "programu bankowego");
            Assert.Empty(Wiersze("KPWyplatyPrzelewy", "Lp").Rows);
            Assert.Equal(new object[] { 0m, 5000m, 5000m, "30", "30" },
                new object[] { Skladnik("X3P"), Skladnik("X2G"), Skladnik("X1N"), Etap("KPWyplatyRejestr"), Etap("KPWyplatyOsoby") });

            // etap obliczeń (30): składniki obliczone usunięte, osoba i lista bez etapu
            Cofnij(cntrl, "automatycznych obliczeń");
            Assert.Empty(Wiersze("KPWyplatySkladniki", "KodSkPl").Rows);
            Assert.Equal(new[] { "", "" }, new[] { Etap("KPWyplatyRejestr"), Etap("KPWyplatyOsoby") });

            // lista bez składników: usunięta z rejestru razem z osobą
            Cofnij(cntrl, "Czy usunąć listę o numerze 2031/05/9 z rejestru P");
            Assert.Empty(Wiersze("KPWyplatyRejestr", "Etap").Rows);
            Assert.Equal(new[] { "Wycofany etap: dopuszczenie przelewów do HB", "Wycofany etap obliczeń", "Lista usunięta z rejestru" },
                Baza.PolDajDT_DA("select Opis from KPWyplatyRaport where RokObrach=2031 and McObrach=5 and NrListy=" + NrListy + " order by IdRaportu")
                    .Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray());
            Sql("delete from KPWyplatyRaport where RokObrach=2031 and McObrach=5 and NrListy=" + NrListy);
            Sql("delete from KPWyplatyOsoby where RokObrach=2031 and McObrach=5 and NrListy=" + NrListy);
            Sql("delete from XKOPBank where SySlow='XKP' and NrEwid=@0", NrEwid, DbType.Int32, 4);
        }

        /// <summary>
        /// Lista rejestru C za czerwiec 2031 po etapie generowania (10): osoba 6405 z wypłatą rachunku nr 17 do umowy (rachunek oznaczony jako wypłacony) i ratą
        /// pożyczki z programu pożyczek (parametr ProgPS 'T') pobraną na tę listę; wycofanie etapu zdejmuje oba
        /// </summary>
        [Fact]
        public void WycofanieEtapuGenerowaniaZdejmujeWyplateRachunkuIRatePozyczki()
        {
            const int nrEwid = 6405, nrListy = 10;
            Func<string, string> lista = t => " from " + t + " where RokObrach=2031 and McObrach=6 and NrListy=" + nrListy;
            foreach (var t in new[] { "KPWyplatySkladniki", "KPWyplatyOsoby", "KPWyplatyRejestr", "KPWyplatyRaport" })
                Sql("delete" + lista(t));
            Sql("delete from KPUCRachunki where NrEwid=@0", nrEwid, DbType.Int32, 4);
            Sql("delete from KdPotrPM where NrEwid=@0", nrEwid, DbType.Int32, 4);
            Sql("delete from KPParGlob where OkresO=0 and SyParam='ProgPS'");
            Sql("insert into KPParGlob (OkresO, SyParam, TekstParam) values (0, 'ProgPS', 'T')");
            Sql("insert into KPWyplatyRejestr (OkresO, RejestrLP, RokObrach, McObrach, NrListy, TytulListy, DataWyplaty, Etap) values (1, 'C', 2031, 6, @0, 'Rachunki czerwiec', '2031-06-28', '10')",
                nrListy, DbType.Int32, 4);
            Sql("insert into KPWyplatyOsoby (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, TypUmowy, PodsDodat, Etap) values (1, 'C', 2031, 6, @0, @1, 'UC/6405', '2', 'P', '10')",
                nrListy, DbType.Int32, 4, nrEwid, DbType.Int32, 4);
            foreach (var s in new[] { ("TLCRACH", "17", 1), ("TLCRATA", "2031/00005", 2) })
                Sql("insert into KPWyplatySkladniki (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, KodSkPl, TypUmowy, NrUmowy, WartoscBilansowa, WartoscWalutyLP, " +
                    "WartoscLP, IdPozycjiLP, PochodzenieEtap, NrDokumZrodlo) values (1, 'C', 2031, 6, @0, @1, 'UC/6405', @2, '2', 'UC/6405', 300, 300, 300, @3, '10', @4)",
                    nrListy, DbType.Int32, 4, nrEwid, DbType.Int32, 4, s.Item1, DbType.AnsiString, 7, s.Item3, DbType.Int32, 4, s.Item2, DbType.AnsiString, s.Item2.Length);
            Sql("insert into KPUCRachunki (NrEwid, TypUmowy, NrUmowy, NrRachunku, DataRachunku, WskWyplaty) values (@0, '2', 'UC/6405', 17, '2031-06-15', true)", nrEwid, DbType.Int32, 4);
            Sql("insert into KdPotrPM (Rok, NrDyspozycji, NrEwid, Lp, Skl_KwotaRaty, KwotaRaty, RokObrach, MiesiacObrach, NrListy, DataListyPlac, OperatorPlac) " +
                "values (2031, 5, @0, 1, 'TLCRATA', 300, 2031, 6, @1, '20310628', 'ADMIN')", nrEwid, DbType.Int32, 4, nrListy, DbType.Int32, 4);

            Okna.Obsluz(() => { new CntrlListaPlac(Srodowisko.Upr, XOkresy.DajXOkres(1)).KPLPRejestr_Cofnij('C', new RokMiesiac(2031, 6), nrListy); return true; },
                Okna.Odpowiedz(DialogResult.Yes, t => Assert.Contains("etap generowania", t)));

            Assert.Empty(Baza.PolDajDT_DA("select KodSkPl" + lista("KPWyplatySkladniki")).Rows);
            Assert.False(Convert.ToBoolean(Baza.PolDajDT_DA("select WskWyplaty from KPUCRachunki where NrEwid=@0", nrEwid, DbType.Int32, 4).Rows[0][0]));
            Assert.Equal(DBNull.Value, Baza.PolDajDT_DA("select NrListy from KdPotrPM where NrEwid=@0", nrEwid, DbType.Int32, 4).Rows[0][0]);
            Assert.Equal(new[] { "", "" }, new[] { Baza.PolDajDT_DA("select Etap" + lista("KPWyplatyRejestr")).Rows[0][0].ToString().Trim(),
                Baza.PolDajDT_DA("select Etap" + lista("KPWyplatyOsoby")).Rows[0][0].ToString().Trim() });
            Assert.Equal("Wycofany etap generowania", Baza.PolDajDT_DA("select Opis" + lista("KPWyplatyRaport")).Rows[0][0]);

            foreach (var t in new[] { "KPWyplatyOsoby", "KPWyplatyRejestr", "KPWyplatyRaport" })
                Sql("delete" + lista(t));
            Sql("delete from KPUCRachunki where NrEwid=@0", nrEwid, DbType.Int32, 4);
            Sql("delete from KdPotrPM where NrEwid=@0", nrEwid, DbType.Int32, 4);
            Sql("delete from KPParGlob where OkresO=0 and SyParam='ProgPS'");
        }
    }
}
