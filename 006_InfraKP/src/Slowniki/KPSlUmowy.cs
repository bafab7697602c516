using System;
using System.Data;
using Infra.Bazy;

namespace Infra.KP.Slowniki
{
    /// <summary>
    /// Słownik rodzajów umów (tabela KPSlUmowy), klucz TypUmowy, Kod; LimitIlosc - ile kolejnych umów tego rodzaju wolno
    /// zawrzeć (0: bez limitu)
    /// </summary>
    [Infra.Formy.InitDb()]
    public class KPSlUmowy
    {
        public char typUmowy;
        public string kod;
        public string nazwa;
        public int limitIlosc;

        private static DostepBd baza;
        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select TypUmowy, Kod, Nazwa, LimitIlosc from KPSlUmowy order by TypUmowy, Kod", "KPSlUmowy", ds);
            return ds;
        }

        /// <summary>Rodzaj umowy; gdy go nie ma - rodzaj bez limitu</summary>
        public static KPSlUmowy DajObiekt(char typUmowy, string kod)
        {
            DataTable dt = baza.PolDajDT_DA("select Nazwa, LimitIlosc from KPSlUmowy where TypUmowy=@0 and Kod=@1", typUmowy, DbType.AnsiStringFixedLength, 1, kod ?? "", DbType.AnsiString, Math.Max((kod ?? "").Length, 1));
            KPSlUmowy u = new KPSlUmowy { typUmowy = typUmowy, kod = kod, nazwa = "", limitIlosc = 0 };
            if (dt.Rows.Count > 0)
            {
                u.nazwa = dt.Rows[0].IsNull("Nazwa") ? "" : dt.Rows[0]["Nazwa"].ToString();
                u.limitIlosc = dt.Rows[0].IsNull("LimitIlosc") ? 0 : Convert.ToInt32(dt.Rows[0]["LimitIlosc"]);
            }
            return u;
        }
    }
}
