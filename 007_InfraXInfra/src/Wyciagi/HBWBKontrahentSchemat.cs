using System;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Formy;
using Infra.Typy;

namespace Infra.XInfra
{
    /// <summary>
    /// Konto księgowe albo schemat dekretacji dla kontrahenta (SySlow, SyKth) i kodu operacji po stronie (C, D) wyciągów konta bankowego
    /// w okresie (tabela HBWBKontrahentSchemat); ma pierwszeństwo przed schematem kodu operacji (HBWBOperacjaSchemat).
    /// </summary>
    [InitDb]
    public partial class HBWBKontrahentSchemat
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        const string Kolumny = "OkresO, KontoKlucz, Strona, SySlow, SyKth, KodOperacji, KontoKsiegowe, Schemat, Oper, DataCzas";

        public int? okresO;
        public string kontoKlucz;
        public char strona;
        public string sySlow;
        public string syKth;
        public string kodOperacji;
        public string kontoKsiegowe;
        public string schemat;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>Obiekt z wiersza tabeli HBWBKontrahentSchemat (kolumn, których wiersz nie ma, nie ustawia)</summary>
        public static HBWBKontrahentSchemat DataRow2HBWBKontrahentSchemat(DataRow dr)
        {
            return new HBWBKontrahentSchemat
            {
                okresO = Kol.I(dr, "OkresO"), kontoKlucz = Kol.T(dr, "KontoKlucz"), strona = ParWB.Z(dr, "Strona"),
                sySlow = Kol.T(dr, "SySlow"), syKth = Kol.T(dr, "SyKth"), kodOperacji = Kol.T(dr, "KodOperacji"),
                kontoKsiegowe = Kol.T(dr, "KontoKsiegowe"), schemat = Kol.T(dr, "Schemat"), oper = Kol.T(dr, "Oper"),
                dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }

        object[] Wartosci() => Par.L(Par.S(okresO), Par.T(kontoKlucz), ParWB.PZ(strona), Par.T(sySlow), Par.T(syKth), Par.T(kodOperacji), Par.T(kontoKsiegowe),
            Par.T(schemat), Par.T(oper), Par.Dt(DateTime.Now));

        const string Klucz = "OkresO = @0 and KontoKlucz = @1 and Strona = @2 and SySlow = @3 and SyKth = @4 and KodOperacji = @5";

        /// <summary>Dopisuje wiersz</summary>
        public void Dopisz()
        {
            baza.PolBezW("insert into HBWBKontrahentSchemat (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9)", Wartosci());
        }

        /// <summary>Zapisuje wiersz (wg klucza)</summary>
        public void Modyfikuj()
        {
            baza.PolBezW("update HBWBKontrahentSchemat set KontoKsiegowe = @6, Schemat = @7, Oper = @8, DataCzas = @9 where " + Klucz, Wartosci());
        }

        /// <summary>Schematy konta bankowego w okresie do tabeli HBWBKontrahentSchemat zbioru</summary>
        public static DataSet DajWszystkoDlaKonta(int okresO, string kontoKlucz, DataSet ds)
        {
            return baza.PolDajDS_DA("select " + Kolumny + " from HBWBKontrahentSchemat where OkresO = @0 and KontoKlucz = @1 order by KodOperacji, Strona, SySlow, SyKth", "HBWBKontrahentSchemat", ds,
                Par.L(Par.S(okresO), Par.T(kontoKlucz)));
        }

        /// <summary>Schematy wszystkich kont okresu do tabeli HBWBKontrahentSchemat zbioru</summary>
        public static DataSet DajWszystkoOkresO(int okresO, DataSet ds)
        {
            return baza.PolDajDS_DA("select " + Kolumny + " from HBWBKontrahentSchemat where OkresO = @0 order by KontoKlucz, KodOperacji, Strona, SySlow, SyKth", "HBWBKontrahentSchemat", ds, Par.L(Par.S(okresO)));
        }
    }
}
