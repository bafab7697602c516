using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Konto przeciwstawne konta planu kont okresu (tabela XTPKPrzeciwstawne): w zestawie SyKPrzec (grupa 110KPrzec
    /// parametrów FKParGlob) do konta Konto należy konto KontoPrzeciwstawne.
    /// </summary>
    [InitDb]
    public class XTPKPrzeciwstawne
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        const string Kolumny = "OkresO, SyKPrzec, Konto, KontoPrzeciwstawne, Oper, DataCzas";

        public int okresO;
        public string syKPrzec;
        public string konto;
        public string kontoPrzeciwstawne;
        public string oper;
        public DateTime? dataCzas;

        private object[] Parametry()
        {
            return new object[] {
                okresO, DbType.Int32, 4, syKPrzec, DbType.AnsiString, 30, konto, DbType.AnsiString, 100,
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
            baza.PolBezW("delete from XTPKPrzeciwstawne where OkresO=@0 and SyKPrzec=@1 and Konto=@2 and KontoPrzeciwstawne=@3", Parametry());
            return true;
        }

        /// <summary>Konta przeciwstawne okresu do tabeli "XTPKPrzeciwstawne" zbioru.</summary>
        public static DataSet DajWszystko(int okresO, DataSet ds)
        {
            baza.PolDajDS_DA("select " + Kolumny + " from XTPKPrzeciwstawne where OkresO=@0 order by SyKPrzec, Konto, KontoPrzeciwstawne",
                "XTPKPrzeciwstawne", ds, okresO, DbType.Int32, 4);
            return ds;
        }

        /// <summary>
        /// Konta przeciwstawne okresu do tabeli "XTPKPrzeciwstawne" zbioru kartotek; przy wyborze kont tylko wiersze kont
        /// z tabeli #WybraneKonta.
        /// </summary>
        public static void DajXTPKPrzeciwstawneDlaKontaDoKartoteki(int okresO, bool wyborKont, DataSet ds)
        {
            string sql = "select " + Kolumny + " from XTPKPrzeciwstawne P where P.OkresO=@0";
            if (wyborKont)
                sql += " and P.Konto in (select KontoTPK from #WybraneKonta)";
            baza.PolDajDS_DA(sql + " order by SyKPrzec, Konto, KontoPrzeciwstawne", "XTPKPrzeciwstawne", ds, okresO, DbType.Int32, 4);
        }

        public static XTPKPrzeciwstawne DataRow2XTPKPrzeciwstawne(DataRow dr)
        {
            return new XTPKPrzeciwstawne {
                okresO = Convert.ToInt32(dr["OkresO"]),
                syKPrzec = dr["SyKPrzec"].ToString(),
                konto = dr["Konto"].ToString(),
                kontoPrzeciwstawne = dr["KontoPrzeciwstawne"].ToString(),
                oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(),
                dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : (DateTime)dr["DataCzas"] };
        }
    }
}
