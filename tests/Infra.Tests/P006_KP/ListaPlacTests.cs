using System;
using System.Data;
using System.Linq;
using Infra.KP.ListaPlac;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P006
{
    /// <summary>Etapy listy płac (CntrlListaPlac) na liście rejestru P za marzec 2031 zrobionej w teście</summary>
    public class ListaPlacTests
    {
        static Bazy.DostepBd Baza => Srodowisko.Upr.DajDostepBd();

        static void Sql(string sql, params object[] p) => Baza.PolBezW(sql, p);

        const int NrEwid = 6401, NrListy = 7;

        static decimal Potracenie() => Convert.ToDecimal(Baza.PolDajDT_DA("select WartoscBilansowa from KPWyplatySkladniki where NrEwid=@0 and KodSkPl='TLPKOM'",
            NrEwid, DbType.Int32, 4).Rows[0][0]);

        /// <summary>
        /// Osoba (pełny etat) z wynagrodzeniem 5000 (klucze 0000002, wolny od limitu, podstawa ZUS) i potrąceniem pierwszej kolejności
        /// (komornik) na liście; płaca minimalna 4000, stopa podatku 12%
        /// </summary>
        static void Lista(decimal potracenie)
        {
            foreach (var t in new[] { "KPWyplatySkladniki", "KPWyplatyRejestr", "KPWyplatyRaport" })
                Sql("delete from " + t + " where RokObrach=2031 and McObrach=3 and NrListy=" + NrListy);
            Sql("delete from KPKHP where NrEwid=@0", NrEwid, DbType.Int32, 4);
            Sql("insert into KPKHP (NrEwid, TypUmowy, NrUmowy, DataZmiany, TypZmiany, DataUmowy, Etat) values (@0, '1', 'UP/6401', '2031-01-01', 'U', '2031-01-01', '01L01M')",
                NrEwid, DbType.Int32, 4);
            Sql("insert into XSlSkPl (SySlowSkPl, KodSkl, NazwaSkr, TypSkPl, RodzMiEw, KolejnoscPotrac) values ('W', 'TLPW', 'Płaca', 'W', 'W', 0), " +
                "('P', 'TLPKOM', 'Komornik', 'P', 'W', 1) on conflict do nothing");
            Sql("insert into KPOpisKlZal (KodKlucza, KodSkl) values ('0000002', 'TLPW'), ('TLBEZ', 'TLPW'), ('TLZUS', 'TLPW') on conflict do nothing");
            Sql("delete from KPParGlob where OkresO=0 and SyParam in ('GFKZUSCW', 'GFKBEZLIMPOT')");
            Sql("insert into KPParGlob (OkresO, SyParam, TekstParam) values (0, 'GFKZUSCW', 'TLZUS'), (0, 'GFKBEZLIMPOT', 'TLBEZ')");
            Sql("insert into KPLimityMc (LposL, DataOd, MinMc, MaxMc) values (17, '2031-01-01', 4000, 0) on conflict do nothing");
            Sql("insert into KPLimityRok (LposL, DataOd, Kwota, Stopa, Lp) values (1, '2031-01-01', 0, 12, 1) on conflict do nothing");
            Sql("insert into KPWyplatyRejestr (OkresO, RejestrLP, RokObrach, McObrach, NrListy, TytulListy, DataWyplaty) values (1, 'P', 2031, 3, @0, 'Płace marzec', '2031-03-28')",
                NrListy, DbType.Int32, 4);
            foreach (var s in new[] { ("TLPW", 5000m, 1), ("TLPKOM", potracenie, 2) })
                Sql("insert into KPWyplatySkladniki (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, KodSkPl, WartoscBilansowa, WartoscWalutyLP, " +
                    "WartoscLP, KursDoWalutyBilansowej, KursDoWalutyLP, IdPozycjiLP) values (1, 'P', 2031, 3, @0, @1, 'UP/6401', @2, @3, @3, @3, 1, 1, @4)",
                    NrListy, DbType.Int32, 4, NrEwid, DbType.Int32, 4, s.Item1, DbType.AnsiString, s.Item1.Length, s.Item2, DbType.Decimal, 9, s.Item3, DbType.Int32, 4);
        }

        static bool Etap30() => new CntrlListaPlac(Srodowisko.Upr, XOkresy.DajXOkres(1))
            .KPLPEtap30_KwotyWolneOdPotr('P', 1, 2031, 3, NrListy, NrEwid, '1', 'P', new DateTime(2031, 3, 28), "UP/6401");

        [Fact]
        public void Etap30KorygujePotracenieOPrzekroczenieKwotyWolnej()
        {
            // kwota wolna 5000 - 12% = 4400: potrącenie 1000 mieści się w niej
            Lista(1000m);
            Assert.True(Etap30());
            Assert.Equal(1000m, Potracenie());

            // potrącenie 5000: nadwyżka 600 ponad kwotę wolną, z niej ponad 60% z 600 (360) - korekta o 240
            Lista(5000m);
            Assert.False(Etap30());
            Assert.Equal(4760m, Potracenie());
            DataTable raport = Baza.PolDajDT_DA("select Etap, NrEwid, Kwota, Opis from KPWyplatyRaport where RokObrach=2031 and McObrach=3 and NrListy=" + NrListy);
            Assert.Single(raport.Rows);
            Assert.Equal(new object[] { 30, NrEwid, 240m }, new object[] { Convert.ToInt32(raport.Rows[0]["Etap"]), Convert.ToInt32(raport.Rows[0]["NrEwid"]),
                Convert.ToDecimal(raport.Rows[0]["Kwota"]) });
            Assert.Contains("kolejności=1", raport.Rows[0]["Opis"].ToString());
        }

        /// <summary>
        /// Osoba 6402 na liście za kwiecień 2031 po obliczeniach (etap 30): netto 5000 (X1N) do wypłaty gotówką (X2G), rachunki: kwota
        /// stała 1500 i 10% netto; przelewy z głównego rachunku firmy
        /// </summary>
        [Fact]
        public void PrzelewyListyPlacNaRachunkiOsoby()
        {
            const int nrEwid = 6402, nrListy = 8;
            foreach (var t in new[] { "KPWyplatySkladniki", "KPWyplatyOsoby", "KPWyplatyRejestr", "KPWyplatyPrzelewy" })
                Sql("delete from " + t + " where RokObrach=2031 and McObrach=4 and NrListy=" + nrListy);
            Sql("delete from XKOPBank where SySlow='XKP' and NrEwid=@0", nrEwid, DbType.Int32, 4);
            Sql("insert into XKOPBank (SySlow, NrEwid, Lp, Rachunek, NrBanku, SyWaluty, ZlStKwota, ZlStProc) values ('XKP', @0, 1, '11102010260000010200006402', '10201026', 'PLN', 1500, 0), " +
                "('XKP', @0, 2, '22102010260000010200006402', '10201026', 'PLN', 0, 10)", nrEwid, DbType.Int32, 4);
            Sql("insert into KPWyplatyRejestr (OkresO, RejestrLP, RokObrach, McObrach, NrListy, TytulListy, DataWyplaty, Etap) values (1, 'P', 2031, 4, @0, 'Płace kwiecień', '2031-04-28', '30')",
                nrListy, DbType.Int32, 4);
            Sql("insert into KPWyplatyOsoby (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, TypUmowy, PodsDodat, Etap) values (1, 'P', 2031, 4, @0, @1, 'UP/6402', '1', 'P', '30')",
                nrListy, DbType.Int32, 4, nrEwid, DbType.Int32, 4);
            foreach (var s in new[] { ("X1N", 1), ("X2G", 2) })
                Sql("insert into KPWyplatySkladniki (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, KodSkPl, WartoscBilansowa, WartoscWalutyLP, " +
                    "WartoscLP, KursDoWalutyBilansowej, KursDoWalutyLP, IdPozycjiLP, PochodzenieEtap, SyWaluty) values (1, 'P', 2031, 4, @0, @1, 'UP/6402', @2, 5000, 5000, 5000, 1, 1, @3, '30', 'PLN')",
                    nrListy, DbType.Int32, 4, nrEwid, DbType.Int32, 4, s.Item1, DbType.AnsiString, 3, s.Item2, DbType.Int32, 4);
            var cntrl = new CntrlListaPlac(Srodowisko.Upr, XOkresy.DajXOkres(1));
            int wierszy = -1;
            Okna.Obsluz(() => { cntrl.KPLP_Przelew_Generuj(1, 'P', 2031, 4, nrListy, null); return true; },
                f =>
                {
                    var rachunek = Okna.K<System.Windows.Forms.ComboBox>(f, "cmbRachunek");
                    rachunek.SelectedItem = "12102010260000010200000000";
                    Okna.K<System.Windows.Forms.Button>(f, "btnOK").PerformClick();
                },
                f => { wierszy = Okna.K<System.Windows.Forms.DataGridView>(f, "dgvPrzelewy").Rows.Count; f.Close(); });

            Assert.Equal(2, wierszy);
            DataTable przelewy = Baza.PolDajDT_DA("select RachunekOdbiorcy, Kwota, RachunekPlatnika, TytulPrzelewu from KPWyplatyPrzelewy where NrEwid=@0 order by Lp", nrEwid, DbType.Int32, 4);
            Assert.Equal(new[] { "11102010260000010200006402:1500", "22102010260000010200006402:500" },
                przelewy.Rows.Cast<DataRow>().Select(r => r["RachunekOdbiorcy"] + ":" + Convert.ToDecimal(r["Kwota"]).ToString("0")).ToArray());
            Assert.Equal("12102010260000010200000000", przelewy.Rows[0]["RachunekPlatnika"]);
            Assert.StartsWith("Lista płac nr P/2031/4/8", przelewy.Rows[0]["TytulPrzelewu"].ToString());
            Func<string, decimal> skladnik = kod => Convert.ToDecimal(Baza.PolDajDT_DA("select sum(WartoscWalutyLP) from KPWyplatySkladniki where NrEwid=@0 and KodSkPl=@1",
                nrEwid, DbType.Int32, 4, kod, DbType.AnsiString, 3).Rows[0][0]);
            Assert.Equal(2000m, skladnik("X3P"));
            Assert.Equal(3000m, skladnik("X2G"));
            Assert.Equal("40", Baza.PolDajDT_DA("select Etap from KPWyplatyRejestr where RokObrach=2031 and McObrach=4 and NrListy=" + nrListy).Rows[0][0].ToString().Trim());

            // przelewy obliczone: ponowne generowanie pyta o przeglądanie, "nie" niczego nie zmienia
            Okna.Obsluz(() => { cntrl.KPLP_Przelew_Generuj(1, 'P', 2031, 4, nrListy, null); return true; }, Okna.Odpowiedz(System.Windows.Forms.DialogResult.No));
            Assert.Equal(2000m, skladnik("X3P"));
        }
    }
}
