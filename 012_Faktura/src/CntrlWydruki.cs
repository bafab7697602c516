/*
 * Builds the invoicing module's reports. DajSprzedazWgMiesiecy fills the SumyRejestrMiesiac table
 * of a DSAnalizy set with net, VAT and gross totals per register and month, merging invoice lines
 * and correction lines in one query. DrukujKorekte prints the correction held in the faKorNag
 * field through a grid print preview, then saves it as printed, so faKorNag must be assigned
 * before the call. Database access comes from the Uprawnienia object passed to the constructor.
 */
using System;
using System.Data;
using System.Windows.Forms;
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
            // Parameters @0 and @1 switch each union branch on or off: with czyFaktury true and
            // czyKorekty false, the FAKorPoz branch matches nothing and only invoice lines are
            // summed. Registers are compared with string between. Parameter sizes are taken from
            // rejestrOd and rejestrDo, so both must be non-null. Brutto is computed here as the
            // sum of Netto plus the sum of Vat.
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

        /// <summary>Korekta do wydruku (DrukujKorekte)</summary>
        public FAKorNag faKorNag;

        /// <summary>
        /// Wydruk korekty faktury: numer, data i przyczyna korekty, faktura korygowana i płatnik nad pozycjami korekty
        /// (zmiany ilości, cen i wartości); potem korekta jest oznaczona jako wydrukowana
        /// </summary>
        public void DrukujKorekte(IWin32Window okno)
        {
            // The invoice may not be found; the subtitle then shows the invoice register and
            // number taken from the correction itself.
            FAFaktNag faktura = FAFaktNag.DajObiekt(faKorNag.rejestrFaktur, faKorNag.nrFaktury, faKorNag.rokSprzedazy, faKorNag.miesiacSprzedazy);
            // The Value reads throw if the correction's number, year or month is unset.
            DataTable pozycje = FAKorPoz.DajPozycjeKorekty(faKorNag.rejestrKorekt, faKorNag.nrKorekty.Value, faKorNag.rokKorekty.Value, faKorNag.miesiacKorekty.Value, new DataSet()).Tables["FAKorPoz"];
            BindingSource dane = new BindingSource(pozycje, "");
            using (C1.Win.C1FlexGrid.C1FlexGrid grid = new C1.Win.C1FlexGrid.C1FlexGrid { DataSource = dane })
            {
                // Only these eight columns stay visible, matched by exact column name.
                foreach (C1.Win.C1FlexGrid.Column k in grid.Cols)
                    k.Visible = Array.IndexOf(new[] { "Lp", "NazwaPozycji1", "JednostkaMiary", "Ilosc", "Cena", "NettoWartosc", "PozVat", "VatWartosc" }, k.Name) >= 0;
                new Wydruki.Generic.DrukowanieGrida(grid, dane)
                {
                    // If dataKorekty is null, the title ends with "z dnia " and no date.
                    Tytul = "Faktura korygująca nr " + faKorNag.DajNrKorText() + " z dnia " + faKorNag.dataKorekty?.ToShortDateString(),
                    Podtytul = "Do faktury " + (faktura == null ? faKorNag.rejestrFaktur + " " + faKorNag.nrFaktury : faktura.DajNrDokum()) + "; nabywca: " + faKorNag.platnikNaSkrKth +
                        (string.IsNullOrEmpty(faKorNag.platnikNIP) ? "" : ", NIP " + faKorNag.platnikNIP) + "; przyczyna: " + faKorNag.przyczynaKorekty
                }.PokazPodgladWydruku(okno);
            }
            // The flag is set and saved once the preview call returns; its result is not checked.
            faKorNag.wydrukowano = true;
            faKorNag.Modyfikuj();
        }
    }
}
