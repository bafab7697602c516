/*
 * Loads, checks and saves kasa report rows of KASARaportyObroty, whose key is period, register,
 * report number, dictionary code and analytic code. DajOstatni finds the highest-numbered report
 * of a register in a period, and ZWiersza turns that row into an object. CzyIstnieje tests a full
 * key, and Dopisz or Modyfikuj write an object back. All database work goes through the static
 * connection set by SetBaza, and both writes share one ordered parameter list built by Wartosci.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;
using static Infra.Kasa.ParametryKasy;

namespace Infra.Kasa
{
    /// <summary>
    /// Raport kasowy kasy (tabela KASARaportyObroty), klucz: okres, kasa, numer kolejny raportu, słownik i analityka
    /// (podrejestr); daty otwarcia i zamknięcia, waluta, saldo początkowe, obroty przychodów (Wn) i rozchodów (Ma)
    /// </summary>
    [InitDb]
    public class KASARaportyObroty
    {
        private static DostepBd baza;
        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public int okresO;
        public string syRejestru = "";
        public int? nrKolejnyRK;
        public string sySlowObEw = "";
        public string syAnalObEw = "";
        public DateTime? dataOtwarcia;
        public DateTime? dataZamkniecia;
        public string syWaluty = "";
        /// <summary>
        /// The amounts start at 0, so a new report inserts zeros rather than NULL unless a caller
        /// clears them.
        /// </summary>
        public decimal? saldoPoczatkowe = 0;
        public decimal? obrotyWn = 0;
        public decimal? obrotyMa = 0;

        private const string Kolumny = "select OkresO, SyRejestru, NrKolejnyRK, SySlowObEw, SyAnalObEw, DataOtwarcia, DataZamkniecia, SyWaluty, SaldoPoczatkowe, ObrotyWn, ObrotyMa from KASARaportyObroty";

        /// <summary>Ostatni (o najwyższym numerze) raport kasy w okresie albo null</summary>
        public static KASARaportyObroty DajOstatni(int okresO, string syRejestru)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where OkresO=@0 and SyRejestru=@1 order by NrKolejnyRK desc", L(S(okresO), T(syRejestru)));
            // Because of the descending sort, the first row holds the largest NrKolejnyRK, and an
            // empty result gives null.
            return dt.Rows.Count == 0 ? null : ZWiersza(dt.Rows[0]);
        }

        static KASARaportyObroty ZWiersza(DataRow r)
        {
            // Null text codes become empty strings, except SyRejestru, which stays null. Null
            // amounts become 0 and null dates stay null.
            return new KASARaportyObroty
            {
                okresO = I(r, "OkresO") ?? 0, syRejestru = T(r, "SyRejestru"), nrKolejnyRK = I(r, "NrKolejnyRK"), sySlowObEw = T(r, "SySlowObEw") ?? "",
                syAnalObEw = T(r, "SyAnalObEw") ?? "", dataOtwarcia = Dt(r, "DataOtwarcia"), dataZamkniecia = Dt(r, "DataZamkniecia"), syWaluty = T(r, "SyWaluty") ?? "",
                saldoPoczatkowe = D(r, "SaldoPoczatkowe") ?? 0, obrotyWn = D(r, "ObrotyWn") ?? 0, obrotyMa = D(r, "ObrotyMa") ?? 0
            };
        }

        public static bool CzyIstnieje(int okresO, string syRejestru, int nrKolejnyRK, string sySlowObEw, string syAnalObEw)
        {
            // Null dictionary and analytic codes are sent as empty strings, which matches how
            // Wartosci stores them.
            return baza.PolDajInt("select count(*) from KASARaportyObroty where OkresO=@0 and SyRejestru=@1 and NrKolejnyRK=@2 and SySlowObEw=@3 and SyAnalObEw=@4",
                L(S(okresO), T(syRejestru), I(nrKolejnyRK), T(sySlowObEw ?? ""), T(syAnalObEw ?? ""))) > 0;
        }

        private object[] Wartosci()
        {
            // This order fixes the placeholder numbers: the five key fields are @0 to @4 and the
            // data fields are @5 to @10. Reordering them breaks both Dopisz and Modyfikuj.
            return L(S(okresO), T(syRejestru), I(nrKolejnyRK), T(sySlowObEw ?? ""), T(syAnalObEw ?? ""), Dt(dataOtwarcia), Dt(dataZamkniecia), T(syWaluty),
                D(saldoPoczatkowe), D(obrotyWn), D(obrotyMa));
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into KASARaportyObroty (OkresO, SyRejestru, NrKolejnyRK, SySlowObEw, SyAnalObEw, DataOtwarcia, DataZamkniecia, SyWaluty, SaldoPoczatkowe, ObrotyWn, ObrotyMa) " +
                "values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10)", Wartosci());
            return true;
        }

        public bool Modyfikuj()
        {
            // Only the data fields @5 to @10 change here; the key fields @0 to @4 serve only to
            // find the row.
            baza.PolBezW("update KASARaportyObroty set DataOtwarcia=@5, DataZamkniecia=@6, SyWaluty=@7, SaldoPoczatkowe=@8, ObrotyWn=@9, ObrotyMa=@10 " +
                "where OkresO=@0 and SyRejestru=@1 and NrKolejnyRK=@2 and SySlowObEw=@3 and SyAnalObEw=@4", Wartosci());
            return true;
        }
    }
}
