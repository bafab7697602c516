using System.Data;
using Infra.Bazy;
using Infra.Formy;
using static Infra.Kasa.ParametryKasy;

namespace Infra.Kasa
{
    /// <summary>
    /// Rodzaj dokumentu kasowego kasy w okresie (tabela KASARodzajeDok): działanie (P przychód, R rozchód), własna numeracja
    /// z ostatnim numerem, czy pozycje mają klasyfikację (schemat dekretacji)
    /// </summary>
    [InitDb]
    public class KASARodzajeDok
    {
        private static DostepBd baza;
        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public int okresO;
        public string syRejestru = "";
        public string syRodzDokumentu = "";
        public char? dzialanie;
        public bool? numeracjaWlasna;
        public int? nrOstatniDokumentu;
        public bool? czySchematDekDoPozycji;

        private const string Kolumny = "select OkresO, SyRejestru, SyRodzDokumentu, Dzialanie, NumeracjaWlasna, NrOstatniDokumentu, CzySchematDekDoPozycji from KASARodzajeDok";

        /// <summary>Rodzaj dokumentu o symbolu w okresie albo null</summary>
        public static KASARodzajeDok DajObiekt(int okresO, string syRodzDokumentu)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where OkresO=@0 and SyRodzDokumentu=@1 order by SyRejestru", L(S(okresO), T(syRodzDokumentu)));
            if (dt.Rows.Count == 0) return null;
            DataRow r = dt.Rows[0];
            return new KASARodzajeDok
            {
                okresO = okresO, syRejestru = T(r, "SyRejestru"), syRodzDokumentu = T(r, "SyRodzDokumentu"), dzialanie = C(r, "Dzialanie"),
                numeracjaWlasna = B(r, "NumeracjaWlasna") ?? false, nrOstatniDokumentu = I(r, "NrOstatniDokumentu") ?? 0,
                czySchematDekDoPozycji = B(r, "CzySchematDekDoPozycji") ?? false
            };
        }

        /// <summary>Rodzaje dokumentów kasy w okresie (tabela KASARodzajeDok zbioru), po symbolu</summary>
        public static DataSet DajWszystkoDlaRejestru(DataSet ds, int okresO, string syRejestru)
        {
            return baza.PolDajDS_DA(Kolumny + " where OkresO=@0 and SyRejestru=@1 order by SyRodzDokumentu", "KASARodzajeDok", ds, L(S(okresO), T(syRejestru)));
        }

        public bool Modyfikuj()
        {
            baza.PolBezW("update KASARodzajeDok set NrOstatniDokumentu=@3 where OkresO=@0 and SyRejestru=@1 and SyRodzDokumentu=@2",
                L(S(okresO), T(syRejestru), T(syRodzDokumentu), I(nrOstatniDokumentu)));
            return true;
        }
    }

    /// <summary>Słownik rodzajów dokumentów kasowych (tabela KASASlowRodzajeDok): symbol i nazwa</summary>
    [InitDb]
    public class KASASlowRodzajeDok
    {
        private static DostepBd baza;
        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public string syRodzDokumentu = "";
        public string nazwaDokumentu = "";

        public static DataSet DajWszystko(DataSet ds)
        {
            return baza.PolDajDS_DA("select SyRodzDokumentu, NazwaDokumentu from KASASlowRodzajeDok order by SyRodzDokumentu", "KASASlowRodzajeDok", ds);
        }

        /// <summary>Rodzaj o symbolu; gdy go nie ma w słowniku - sam symbol bez nazwy</summary>
        public static KASASlowRodzajeDok DajObiekt(string syRodzDokumentu)
        {
            DataTable dt = baza.PolDajDT_DA("select SyRodzDokumentu, NazwaDokumentu from KASASlowRodzajeDok where SyRodzDokumentu=@0", T(syRodzDokumentu));
            return new KASASlowRodzajeDok { syRodzDokumentu = syRodzDokumentu, nazwaDokumentu = dt.Rows.Count == 0 ? "" : T(dt.Rows[0], "NazwaDokumentu") ?? "" };
        }
    }
}
