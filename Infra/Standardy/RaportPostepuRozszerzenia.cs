/*
 * Wraps progress-report calls so each first checks for a pending cancel request and throws
 * AnulujException. This makes every progress report a point where a long operation can be
 * cancelled.
 */
using Infra.Typy;

namespace Infra.Standardy
{
    /// <summary>
    /// Raportowanie postępu z przerwaniem: po żądaniu anulowania każda z metod zgłasza AnulujException
    /// </summary>
    public static class RaportPostepuRozszerzenia
    {
        /// <summary>
        /// A null raport is accepted everywhere: no check is made and the report call is skipped,
        /// so null can stand for no progress display.
        /// </summary>
        static void SprawdzAnulowanie(IRaportPostepu raport)
        {
            if (raport != null && raport.AnulowanieZadane)
                throw new AnulujException();
        }

        public static void RaportPoczatekPracyEx(this IRaportPostepu raport, int iloscElem)
        {
            SprawdzAnulowanie(raport);
            raport?.RaportPoczatekPracy(iloscElem);
        }

        public static void RaportPostepEx(this IRaportPostepu raport, int iloscWykonanychElem)
        {
            SprawdzAnulowanie(raport);
            raport?.RaportPostep(iloscWykonanychElem);
        }

        public static void RaportWiadomoscEx(this IRaportPostepu raport, string wiadomosc)
        {
            SprawdzAnulowanie(raport);
            raport?.RaportWiadomosc(wiadomosc);
        }

        /// <summary>Zgłasza AnulujException, gdy zażądano anulowania</summary>
        public static void SprawdzAnulujEx(this IRaportPostepu raport)
        {
            SprawdzAnulowanie(raport);
        }

        public static void RaportKoniecPracyEx(this IRaportPostepu raport)
        {
            // The check runs before the end report, so a cancel requested at the very end still
            // throws and RaportKoniecPracy is not called.
            SprawdzAnulowanie(raport);
            raport?.RaportKoniecPracy();
        }
    }
}
