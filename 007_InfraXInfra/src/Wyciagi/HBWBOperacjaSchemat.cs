using System;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Formy;
using Infra.Typy;

namespace Infra.XInfra
{
    /// <summary>
    /// Konto księgowe albo schemat dekretacji kodu operacji po stronie (C, D) wyciągów konta bankowego w okresie (tabela
    /// HBWBOperacjaSchemat), z klasyfikatorem kwoty operacji (kwota w schemacie) i treścią stałą.
    /// </summary>
    [InitDb]
    public partial class HBWBOperacjaSchemat
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        const string Kolumny = "OkresO, KontoKlucz, Strona, KodOperacji, SyKlasyfKwotyOperacji, KontoKsiegowe, Schemat, TrescStala, Oper, " +
            "DataCzas";

        public int? okresO;
        public string kontoKlucz;
        public char strona;
        public string kodOperacji;
        public string syKlasyfKwotyOperacji;
        public string kontoKsiegowe;
        public string schemat;
        public string trescStala;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>Obiekt z wiersza tabeli HBWBOperacjaSchemat (kolumn, których wiersz nie ma, nie ustawia)</summary>
        public static HBWBOperacjaSchemat DataRow2HBWBOperacjaSchemat(DataRow dr)
        {
            return new HBWBOperacjaSchemat
            {
                okresO = Kol.I(dr, "OkresO"), kontoKlucz = Kol.T(dr, "KontoKlucz"), strona = ParWB.Z(dr, "Strona"),
                kodOperacji = Kol.T(dr, "KodOperacji"), syKlasyfKwotyOperacji = Kol.T(dr, "SyKlasyfKwotyOperacji"), kontoKsiegowe = Kol.T(dr, "KontoKsiegowe"),
                schemat = Kol.T(dr, "Schemat"), trescStala = Kol.T(dr, "TrescStala"), oper = Kol.T(dr, "Oper"),
                dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }

        object[] Wartosci() => Par.L(Par.S(okresO), Par.T(kontoKlucz), ParWB.PZ(strona), Par.T(kodOperacji), Par.T(syKlasyfKwotyOperacji), Par.T(kontoKsiegowe),
            Par.T(schemat), Par.T(trescStala), Par.T(oper), Par.Dt(DateTime.Now));

        const string Klucz = "OkresO = @0 and KontoKlucz = @1 and Strona = @2 and KodOperacji = @3";

        /// <summary>Dopisuje wiersz; true, gdy dopisano</summary>
        public bool Dopisz()
        {
            return baza.PolBezW("insert into HBWBOperacjaSchemat (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9)", Wartosci()) > 0;
        }

        /// <summary>Zapisuje wiersz (wg klucza)</summary>
        public void Modyfikuj()
        {
            baza.PolBezW("update HBWBOperacjaSchemat set SyKlasyfKwotyOperacji = @4, KontoKsiegowe = @5, Schemat = @6, TrescStala = @7, Oper = @8, " +
                "DataCzas = @9 where " + Klucz, Wartosci());
        }

        /// <summary>Schematy konta bankowego w okresie do tabeli HBWBOperacjaSchemat zbioru</summary>
        public static DataSet DajWszystkoDlaKonta(int okresO, string kontoKlucz, DataSet ds)
        {
            return baza.PolDajDS_DA("select " + Kolumny + " from HBWBOperacjaSchemat where OkresO = @0 and KontoKlucz = @1 order by KodOperacji, Strona", "HBWBOperacjaSchemat", ds,
                Par.L(Par.S(okresO), Par.T(kontoKlucz)));
        }

        /// <summary>Schematy wszystkich kont okresu do tabeli HBWBOperacjaSchemat zbioru</summary>
        public static DataSet DajWszystkoOkresO(int okresO, DataSet ds)
        {
            return baza.PolDajDS_DA("select " + Kolumny + " from HBWBOperacjaSchemat where OkresO = @0 order by KontoKlucz, KodOperacji, Strona", "HBWBOperacjaSchemat", ds, Par.L(Par.S(okresO)));
        }
    }
}
