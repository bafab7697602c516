using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Tabela kursów walut (tabela XTabKursowWalut): kurs średni waluty banku (np. NBP) obowiązujący od dnia, w okresie;
    /// przelicznik (kurs za jePrzelicz jednostek) i numer tabeli kursów
    /// </summary>
    [InitDb]
    public class XTabKursowWalut
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public int? okresO;
        public string tKursuBank;
        public string syWaluty;
        public DateTime? dataObOd;
        public decimal? kursSredni;
        public int? jePrzelicz;
        public string nrTabeli;

        /// <summary>Kurs waluty banku obowiązujący w dniu (ostatni od dnia nie późniejszego) albo null</summary>
        public static XTabKursowWalut DajObiekt(int okresO, string tKursuBank, string syWaluty, DateTime naDzien)
        {
            DataTable dt = baza.PolDajDT_DA("select top(1) OkresO, TKursuBank, SyWaluty, DataObOd, KursSredni, JePrzelicz, NrTabeli from XTabKursowWalut " +
                "where OkresO = @0 and TKursuBank = @1 and SyWaluty = @2 and DataObOd <= @3 order by DataObOd desc",
                Par.L(Par.I(okresO), Par.T(tKursuBank), Par.T(syWaluty), Par.Dt(naDzien.Date)));
            if (dt.Rows.Count == 0) return null;
            DataRow dr = dt.Rows[0];
            return new XTabKursowWalut
            {
                okresO = Kol.I(dr, "OkresO"), tKursuBank = Kol.T(dr, "TKursuBank"), syWaluty = Kol.T(dr, "SyWaluty"), dataObOd = Kol.Dt(dr, "DataObOd"),
                kursSredni = Kol.D(dr, "KursSredni"), jePrzelicz = Kol.I(dr, "JePrzelicz"), nrTabeli = Kol.T(dr, "NrTabeli")
            };
        }
    }

    /// <summary>Kontroler tabeli kursów walut</summary>
    public class CntrlXTabKursowWalut
    {
        Uprawnienia upr;
        XOkresy okres;

        public CntrlXTabKursowWalut(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Kurs waluty banku na dzień z tabeli kursów okresu. Pobierania kursu z serwera banku tu nie ma (serwer poza zasięgiem):
        /// kursu, którego nie ma w tabeli, nie ma - wyjątek
        /// </summary>
        public XTabKursowWalut DajKursZBazyLubInternetu(int okresO, string syWaluty, string tKursuBank, DateTime naDzien)
        {
            XTabKursowWalut kurs = XTabKursowWalut.DajObiekt(okresO, tKursuBank, syWaluty, naDzien);
            if (kurs == null)
                throw new InvalidOperationException("Brak kursu waluty " + syWaluty + " banku " + tKursuBank + " na dzień " + naDzien.ToString("yyyy-MM-dd") + " w tabeli kursów");
            return kurs;
        }
    }
}
