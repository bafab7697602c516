using System;
using System.Data;
using System.Linq;
using Infra.Bezpieczenstwo;
using Infra.KP.Dziedzinowa;
using Infra.KP.ListaPlac;
using Infra.KP.Slowniki;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.XKPSlowniki;

namespace Infra.KP.OkresyObrachunkowe
{
    /// <summary>Akcje okresów obrachunkowych kadr i płac</summary>
    public class CntrlKPOkresyObrachunkowe
    {
        private readonly Uprawnienia upr;
        private readonly XOkresy okres;

        /// <summary>Roczna podstawa wymiaru składek emerytalnej i rentowej (pozycja limitów miesięcznych: kwota maksymalna)</summary>
        public const int LposLRocznaPodstawaEmRen = 1;

        public CntrlKPOkresyObrachunkowe(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Akcja zbiorowa: oświadczenia o przekroczeniu rocznej podstawy składek emerytalnej i rentowej. Osobom z umową o pracę,
        /// których podstawa emerytalna z list wypłaconych od stycznia do miesiąca przekroczyła roczny limit, zapisuje się (gdy
        /// zapisz) oświadczenie roku rodzaju '2' z kodem przekroczenia "1"; zwraca liczbę takich osób
        /// </summary>
        public int KPPLAOswiadczeniaZusAkcjeZbiorowePrzekroczeniePodstawyEmRen(int rok, int miesiac, bool zapisz)
        {
            KPLimityMc limit = KPLimityMc.DajObiektNajstarszyDoDatyMinLp(LposLRocznaPodstawaEmRen, new DateTime(rok, miesiac, 1).AddMonths(1).AddDays(-1));
            if (limit == null || limit.maxMc <= 0)
                return 0;
            CntrlListaPlac lp = new CntrlListaPlac(upr, okres);
            int ile = 0;
            DataSet ds = new DataSet();
            KPKUPiCUZUS.DajUmowyZaOkresDo_ExportZusRaportyRCA2(ds, new DateTime(rok, miesiac, 1).AddMonths(1).AddDays(-1));
            if (ds.Tables.Count == 0)
                return 0;
            foreach (var osoba in ds.Tables[0].AsEnumerable().Where(r => r["TypUmowy"].ToString() == "1").GroupBy(r => Convert.ToInt32(r["NrEwid"])))
            {
                KPSlTytUZUSDef def = KPSlTytUZUSDef.DajObiektDoDaty(osoba.First()["KodUbZUS"].ToString(), "OE", new DateTime(rok, miesiac, 1));
                if (def == null || def.kluczPodstawy == "")
                    continue;
                decimal podstawa = Enumerable.Range(1, miesiac).Sum(m => lp.SK_MK(osoba.Key, 'P', new RokMiesiac(rok, m), def.kluczPodstawy, 'B'));
                if (podstawa <= limit.maxMc)
                    continue;
                ile++;
                if (zapisz && KPKOPOswiadczRok.DajObiekt(osoba.Key, '2', rok, 1) == null)
                    KPKOPOswiadczRok.Dopisz(osoba.Key, '2', rok, 1, "1");
            }
            return ile;
        }
    }
}
