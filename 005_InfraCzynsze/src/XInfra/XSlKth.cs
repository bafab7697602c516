using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Kontrahenci (tabela XSlKth) w oknach czynszów, klucz: słownik i symbol kontrahenta. Napisana tu dla 005 (tylko
    /// to, co 005 woła); jej miejsce jest w Infra.XInfra, gdy ta część będzie ją mieć.
    /// </summary>
    [InitDb]
    internal class XSlKth
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public string sySlow = "";
        public string syKth = "";
        public char typKth = ' ';
        public string syKraj = "";
        public string naSkrKth = "";
        public string naKth1 = "";
        public string naKth2 = "";
        public string naKth3 = "";
        public string naKth4 = "";
        public string naKth5 = "";
        public string naKth6 = "";
        public string kodPoczt = "";
        public string ulica = "";
        public string nrDomu = "";
        public string nrLokalu = "";
        public string nIP = "";
        public int idPocztaMiejsc;
        public int idMiejscowosc;

        /// <summary>Kontrahent słownika o symbolu; null, gdy go nie ma</summary>
        public static XSlKth DajObiekt(string sySlow, string syKth)
        {
            DataTable dt = baza.PolDajDT_DA("select * from XSlKth where SySlow = @0 and SyKth = @1",
                sySlow, DbType.AnsiString, sySlow.Length == 0 ? 1 : sySlow.Length, syKth, DbType.AnsiString, syKth.Length == 0 ? 1 : syKth.Length);
            if (dt.Rows.Count == 0)
                return null;
            DataRow dr = dt.Rows[0];
            System.Func<string, string> t = k => dt.Columns.Contains(k) && !dr.IsNull(k) ? dr[k].ToString() : "";
            System.Func<string, int> i = k => dt.Columns.Contains(k) && !dr.IsNull(k) ? System.Convert.ToInt32(dr[k]) : 0;
            return new XSlKth
            {
                sySlow = t("SySlow"), syKth = t("SyKth"), typKth = t("TypKth").Length == 0 ? ' ' : t("TypKth")[0], syKraj = t("SyKraj"),
                naSkrKth = t("NaSkrKth"), naKth1 = t("NaKth1"), naKth2 = t("NaKth2"), naKth3 = t("NaKth3"), naKth4 = t("NaKth4"),
                naKth5 = t("NaKth5"), naKth6 = t("NaKth6"), kodPoczt = t("KodPoczt"), ulica = t("Ulica"), nrDomu = t("NrDomu"),
                nrLokalu = t("NrLokalu"), nIP = t("NIP"), idPocztaMiejsc = i("IdPocztaMiejsc"), idMiejscowosc = i("IdMiejscowosc")
            };
        }

        /// <summary>Kontrahenci słownika (SySlow, SyKth, NaSkrKth) w tabeli XSlKth zbioru, po symbolu</summary>
        public static DataSet DajWszystkoDlaSlownika(DataSet ds, string sySlow)
        {
            return baza.PolDajDS_DA("select SySlow, SyKth, NaSkrKth from XSlKth where SySlow = @0 order by SyKth", "XSlKth", ds,
                sySlow, DbType.AnsiString, sySlow.Length == 0 ? 1 : sySlow.Length);
        }
    }
}
