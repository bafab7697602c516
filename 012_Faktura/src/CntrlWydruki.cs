using System;
using System.Data;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Faktura
{
    /// <summary>
    /// Zestawienia i wydruki modułu Faktura
    /// </summary>
    internal class CntrlWydruki
    {
        Uprawnienia upr;
        XOkresy okres;

        public CntrlWydruki(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Dopisuje do SumyRejestrMiesiac sumy netto, VAT i brutto pozycji faktur (czyFaktury) i korekt (czyKorekty)
        /// rejestrów od - do z miesięcy od - do roku, po jednym wierszu na rejestr i miesiąc
        /// </summary>
        public void DajSprzedazWgMiesiecy(bool czyFaktury, bool czyKorekty, int rok, int miesOd, int miesDo,
            string rejestrOd, string rejestrDo, DSAnalizy ds)
        {
            upr.DajDostepBd().PolDajDS_DA(
                "select Rok, Miesiac, Rejestr, sum(Netto) as Netto, sum(Vat) as Vat, sum(Netto) + sum(Vat) as Brutto from (" +
                " select RokSprzedazy as Rok, MiesiacSprzedazy as Miesiac, RejestrFaktur as Rejestr, NettoWartosc as Netto, VatWartosc as Vat" +
                " from FAFaktPoz where @0=1 and RokSprzedazy=@2 and MiesiacSprzedazy between @3 and @4 and RejestrFaktur between @5 and @6" +
                " union all" +
                " select RokKorekty, MiesiacKorekty, RejestrKorekt, NettoWartosc, VatWartosc" +
                " from FAKorPoz where @1=1 and RokKorekty=@2 and MiesiacKorekty between @3 and @4 and RejestrKorekt between @5 and @6" +
                ") s group by Rok, Miesiac, Rejestr",
                "SumyRejestrMiesiac", ds,
                czyFaktury ? 1 : 0, DbType.Int32, 4, czyKorekty ? 1 : 0, DbType.Int32, 4, rok, DbType.Int32, 4,
                miesOd, DbType.Int32, 4, miesDo, DbType.Int32, 4,
                rejestrOd, DbType.AnsiString, rejestrOd.Length, rejestrDo, DbType.AnsiString, rejestrDo.Length);
        }
    }
}
