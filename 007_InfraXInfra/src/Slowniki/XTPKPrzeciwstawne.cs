using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Konto przeciwstawne konta planu kont okresu (tabela XTPKPrzeciwstawne): w zestawie SyParam (grupa 110KPrzec
    /// parametrów FKParGlob) do konta Konto należy konto KontoPrzeciwstawne.
    /// </summary>
    [InitDb]
    public class XTPKPrzeciwstawne
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        const string Kolumny = "OkresO, SyParam, Konto, KontoPrzeciwstawne, Oper, DataCzas";

        public int okresO;
        public string syParam;
        public string konto;
        public string kontoPrzeciwstawne;
        public string oper;
        public DateTime? dataCzas;

        private object[] Parametry()
        {
            return new object[] {
                okresO, DbType.Int32, 4, syParam, DbType.AnsiString, 30, konto, DbType.AnsiString, 100,
                kontoPrzeciwstawne, DbType.AnsiString, 100, (object)oper ?? DBNull.Value, DbType.AnsiString, 30,
                (object)dataCzas ?? DateTime.Now, DbType.DateTime, 8 };
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into XTPKPrzeciwstawne(" + Kolumny + ") values (@0, @1, @2, @3, @4, @5)", Parametry());
            return true;
        }

        public bool Usun()
        {
            baza.PolBezW("delete from XTPKPrzeciwstawne where OkresO=@0 and SyParam=@1 and Konto=@2 and KontoPrzeciwstawne=@3", Parametry());
            return true;
        }

        /// <summary>Konta przeciwstawne okresu do tabeli "XTPKPrzeciwstawne" zbioru.</summary>
        public static DataSet DajWszystko(int okresO, DataSet ds)
        {
            baza.PolDajDS_DA("select " + Kolumny + " from XTPKPrzeciwstawne where OkresO=@0 order by SyParam, Konto, KontoPrzeciwstawne",
                "XTPKPrzeciwstawne", ds, okresO, DbType.Int32, 4);
            return ds;
        }

        /// <summary>
        /// Konta przeciwstawne okresu do tabeli "XTPKPrzeciwstawne" zbioru kartotek. Definicja dotyczy konta i kont, które
        /// się nim zaczynają, więc pobierane są wszystkie definicje okresu, także przy wyborze kont.
        /// </summary>
        public static void DajXTPKPrzeciwstawneDlaKontaDoKartoteki(int okresO, bool wyborKont, DataSet ds)
        {
            baza.PolDajDS_DA("select OkresO, SyParam, Konto, KontoPrzeciwstawne from XTPKPrzeciwstawne where OkresO=@0",
                "XTPKPrzeciwstawne", ds, okresO, DbType.Int32, 4);
        }

        public static XTPKPrzeciwstawne DataRow2XTPKPrzeciwstawne(DataRow dr)
        {
            return new XTPKPrzeciwstawne {
                okresO = Convert.ToInt32(dr["OkresO"]),
                syParam = dr["SyParam"].ToString(),
                konto = dr["Konto"].ToString(),
                kontoPrzeciwstawne = dr["KontoPrzeciwstawne"].ToString(),
                oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(),
                dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : (DateTime)dr["DataCzas"] };
        }
    }
}
