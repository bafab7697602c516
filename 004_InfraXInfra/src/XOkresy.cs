using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Okres obrachunkowy firmy (tabela XOkresy)
    /// </summary>
    [InitDb]
    [InitUpr]
    public class XOkresy
    {
        static DostepBd baza;
        static Uprawnienia upr;

        /// <summary>Numer okresu</summary>
        public int okresO;
        /// <summary>Pierwszy dzień okresu</summary>
        public DateTime dataOd;
        /// <summary>Ostatni dzień okresu</summary>
        public DateTime dataDo;
        /// <summary>Opis okresu do nagłówków okien: daty od - do</summary>
        public string opis { get { return dataOd.ToShortDateString() + " - " + dataDo.ToShortDateString(); } }
        public string oper;
        public DateTime dataCzas;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

        public XOkresy(int okresO, DateTime dataOd, DateTime dataDo)
        {
            this.okresO = okresO;
            this.dataOd = dataOd;
            this.dataDo = dataDo;
        }

        XOkresy(DataRow r) : this(Convert.ToInt32(r["OkresO"]), Convert.ToDateTime(r["DataOd"]), Convert.ToDateTime(r["DataDo"]))
        {
            oper = r["Oper"] as string;
            if (r["DataCzas"] != DBNull.Value) dataCzas = Convert.ToDateTime(r["DataCzas"]);
        }

        /// <summary>Rok pierwszego dnia okresu</summary>
        public int rok => dataOd.Year;

        /// <summary>Miesiąc pierwszego dnia okresu</summary>
        public int mies => dataOd.Month;

        const string Kolumny = "select OkresO, DataOd, DataDo, Oper, DataCzas from XOkresy";

        static XOkresy Pierwszy(DataTable dt) => dt.Rows.Count == 0 ? null : new XOkresy(dt.Rows[0]);

        /// <summary>Okres o podanym numerze albo null</summary>
        public static XOkresy DajXOkres(int okresO)
        {
            return Pierwszy(baza.PolDajDT_DA(Kolumny + " where OkresO=@0", okresO, DbType.Int32, 4));
        }

        /// <summary>
        /// Okres, do którego należy data, albo null. Bez pominięcia godziny (pominGodzine=false) data z
        /// godziną ostatniego dnia okresu nie należy już do niego.
        /// </summary>
        public static XOkresy DajOkresDlaDaty(DateTime data, bool pominGodzine)
        {
            if (pominGodzine) data = data.Date;
            return Pierwszy(baza.PolDajDT_DA(Kolumny + " where DataOd<=@0 and DataDo>=@0", data, DbType.DateTime, 8));
        }

        /// <summary>Numer okresu poprzedzającego podany (największy mniejszy numer) albo null</summary>
        public static int? DajPoprzedniOkresO(int okresO)
        {
            int n = baza.PolDajInt("select count(*) from XOkresy where OkresO<@0", okresO, DbType.Int32, 4);
            if (n == 0) return null;
            return baza.PolDajInt("select max(OkresO) from XOkresy where OkresO<@0", okresO, DbType.Int32, 4);
        }

        /// <summary>Czy jest zdefiniowany choć jeden okres</summary>
        public static bool CzyZdefiniowanoOkresy()
        {
            return baza.PolDajInt("select count(*) from XOkresy") > 0;
        }

        /// <summary>Wczytuje wszystkie okresy do zbioru danych</summary>
        public static void DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA(Kolumny + " order by OkresO", "XOkresy", ds);
        }

        /// <summary>Kolejny wolny numer okresu</summary>
        public static int DajNastepnyNumer()
        {
            return baza.PolDajInt("select isnull(max(OkresO), 0) + 1 from XOkresy");
        }

        /// <summary>Ostatni dzień ostatniego zdefiniowanego okresu (DateTime.MinValue, gdy okresów nie ma)</summary>
        public static DateTime DajOstatniaDate()
        {
            DataTable dt = baza.PolDajDT_DA("select max(DataDo) as DataDo from XOkresy");
            return dt.Rows[0]["DataDo"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dt.Rows[0]["DataDo"]);
        }

        /// <summary>Od pierwszego dnia pierwszego do ostatniego dnia ostatniego zdefiniowanego okresu (bez okresów: brak granic)</summary>
        public static Infra.Typy.PrzedzialCzasu DajPierwszaIOstatniaDate()
        {
            DataTable dt = baza.PolDajDT_DA("select min(DataOd) as DataOd, max(DataDo) as DataDo from XOkresy");
            return new Infra.Typy.PrzedzialCzasu(dt.Rows[0]["DataOd"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(dt.Rows[0]["DataOd"]),
                dt.Rows[0]["DataDo"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(dt.Rows[0]["DataDo"]));
        }

        /// <summary>Czy data jest ostatnim dniem ostatniego okresu</summary>
        public static bool CzyOstatniOkres(DateTime dataDo)
        {
            return dataDo.Date == DajOstatniaDate().Date;
        }

        static DataTable Kolidujace(DateTime od, DateTime @do, int okresO)
        {
            return baza.PolDajDT_DA(Kolumny + " where OkresO<>@0 and DataOd<=@2 and DataDo>=@1 order by OkresO",
                okresO, DbType.Int32, 4, od.Date, DbType.DateTime, 8, @do.Date, DbType.DateTime, 8);
        }

        /// <summary>Czy data należy do okresu innego niż wskazany</summary>
        public static bool CzyDataKolidujeZInnymOkresem(DateTime data, int okresO)
        {
            return Kolidujace(data, data, okresO).Rows.Count > 0;
        }

        /// <summary>Czy zakres okresu zachodzi na inny okres</summary>
        public static bool CzyDataKolidujeZInnymOkresem(XOkresy okres)
        {
            return Kolidujace(okres.dataOd, okres.dataDo, okres.okresO).Rows.Count > 0;
        }

        static string Zakres(DataTable dt)
        {
            if (dt.Rows.Count == 0) return "";
            XOkresy o = new XOkresy(dt.Rows[0]);
            return o.dataOd.ToShortDateString() + " - " + o.dataDo.ToShortDateString();
        }

        /// <summary>Zakres dat okresu innego niż wskazany, do którego należy data ("" gdy brak)</summary>
        public static string DajZakresKolidujacegoOkresu(DateTime data, int okresO)
        {
            return Zakres(Kolidujace(data, data, okresO));
        }

        /// <summary>Zakres dat okresu, na który zachodzi zakres okresu ("" gdy brak)</summary>
        public static string DajZakresKolidujacegoOkresu(XOkresy okres)
        {
            return Zakres(Kolidujace(okres.dataOd, okres.dataDo, okres.okresO));
        }

        /// <summary>Dopisuje okres do bazy</summary>
        public void Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            baza.PolBezW("insert into XOkresy (OkresO, DataOd, DataDo, Oper, DataCzas) values (@0, @1, @2, @3, @4)",
                okresO, DbType.Int32, 4, dataOd, DbType.DateTime, 8, dataDo, DbType.DateTime, 8,
                oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 8);
        }

        /// <summary>Zapisuje zmiany okresu w bazie</summary>
        public void Modyfikuj()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            baza.PolBezW("update XOkresy set DataOd=@1, DataDo=@2, Oper=@3, DataCzas=@4 where OkresO=@0",
                okresO, DbType.Int32, 4, dataOd, DbType.DateTime, 8, dataDo, DbType.DateTime, 8,
                oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 8);
        }

        /// <summary>Usuwa okres z bazy</summary>
        public void Usun()
        {
            baza.PolBezW("delete from XOkresy where OkresO=@0", okresO, DbType.Int32, 4);
        }

        public override string ToString()
        {
            return okresO + ": " + dataOd.ToShortDateString() + " - " + dataDo.ToShortDateString();
        }
    }
}
