using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Obiekty ewidencyjne (słownik i analityka) pozycji dokumentu obcego systemu (tabela XIPozDoDObEw, klucz pozycji XIPozDoD);
    /// przy dekretacji trafiają do obiektów pozycji dokumentu FK
    /// </summary>
    [InitDb]
    public class XIPozDoDObEw
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Obiekty pozycji dokumentu do tabeli XIPozDoDObEw zbioru</summary>
        public static DataSet DajWszystkoDlaPozycji(DataSet ds, int rok, char rodzajDokumentow, char nrSystemu, bool czyZaksFK, string info1, string info2, string info3,
            string nrDokumentu, string indeks, int lpPozDok, string kluczGlowny, string analityka)
        {
            return baza.PolDajDS_DA("select * from XIPozDoDObEw where Rok = @0 and RodzajDokumentow = @1 and NrSystemu = @2 and CzyZaksFK = @3 and Info1 = @4 " +
                "and Info2 = @5 and Info3 = @6 and NrDokumentu = @7 and Indeks = @8 and LpPozDok = @9 and coalesce(KluczGlowny, '') = @10 and coalesce(Analityka, '') = @11 order by SySlow",
                "XIPozDoDObEw", ds, Par.L(Par.I(rok), Par.C(rodzajDokumentow), Par.C(nrSystemu), Par.B(czyZaksFK), Par.T(info1), Par.T(info2), Par.T(info3), Par.T(nrDokumentu),
                    Par.T(indeks), Par.I(lpPozDok), Par.T(kluczGlowny ?? ""), Par.T(analityka ?? "")));
        }
    }
}
