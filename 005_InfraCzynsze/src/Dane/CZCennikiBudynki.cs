using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.Czynsze
{
    /// <summary>
    /// Cena składnika w cenniku budynku od dnia (tabela CZCennikiBudynki), klucz: numer cennika, kod budynku, kod
    /// składnika i data ceny. Cennik podstawowy ma pusty kod budynku: jego cena obowiązuje w budynkach bez własnej.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class CZCennikiBudynki
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? nrCennika;
        public string kodBudynku = "";
        public string kodSkladnika = "";
        public DateTime? dataCeny;
        public decimal? cena;
        public string oper = "";
        public DateTime? dataCzas;

        const string Klucz = " where NrCennika=@0 and KodBudynku=@1 and KodSkladnika=@2 and DataCeny=@3";

        /// <summary>Ceny cennika dla budynku (pusty kod: cennik podstawowy) z nazwą składnika, w tabeli CZCennikiBudynki zbioru</summary>
        public static DataSet DajWszystko(int nrCennika, string kodBudynku, DataSet ds)
        {
            return baza.PolDajDS_DA("select c.NrCennika, c.KodBudynku, c.KodSkladnika, s.NazwaSkladnika, c.DataCeny, c.Cena, c.Oper, c.DataCzas"
                + " from CZCennikiBudynki c left join CZSkladniki s on s.KodSkladnika = c.KodSkladnika"
                + " where c.NrCennika=@0 and c.KodBudynku=@1 order by c.KodSkladnika, c.DataCeny desc",
                "CZCennikiBudynki", ds, CZPola.Par(nrCennika, kodBudynku));
        }

        /// <summary>Numery cenników, którymi wyceniane są składniki (tabela Cenniki, kolumna NrCennika)</summary>
        public static DataSet DajNumeryCennikow(DataSet ds)
        {
            return baza.PolDajDS_DA("select distinct NrCennika from CZSkladniki where NrCennika is not null order by NrCennika", "Cenniki", ds);
        }

        public static CZCennikiBudynki DajObiekt(int nrCennika, string kodBudynku, string kodSkladnika, DateTime dataCeny)
        {
            DataTable dt = baza.PolDajDT_DA("select NrCennika, KodBudynku, KodSkladnika, DataCeny, Cena, Oper, DataCzas from CZCennikiBudynki" + Klucz,
                CZPola.Par(nrCennika, kodBudynku, kodSkladnika, dataCeny));
            return dt.Rows.Count == 0 ? null : DataRow2CZCennikiBudynki(dt.Rows[0]);
        }

        public static CZCennikiBudynki DataRow2CZCennikiBudynki(DataRow dr)
        {
            return new CZCennikiBudynki
            {
                nrCennika = CZPola.Int(dr, "NrCennika"),
                kodBudynku = CZPola.Str(dr, "KodBudynku"),
                kodSkladnika = CZPola.Str(dr, "KodSkladnika"),
                dataCeny = CZPola.Dat(dr, "DataCeny"),
                cena = CZPola.Dec(dr, "Cena"),
                oper = CZPola.Str(dr, "Oper"),
                dataCzas = CZPola.Dat(dr, "DataCzas")
            };
        }

        /// <summary>
        /// Cena składnika obowiązująca w budynku w dniu: najpóźniejsza cena cennika budynku z datą nie późniejszą,
        /// a gdy budynek jej nie ma, cena cennika podstawowego; null, gdy ceny nie ma
        /// </summary>
        public static decimal? DajCene(int nrCennika, string kodBudynku, string kodSkladnika, DateTime dzien)
        {
            DataTable dt = baza.PolDajDT_DA("select top 1 Cena from CZCennikiBudynki where NrCennika=@0 and KodSkladnika=@1 and KodBudynku in (@2, '') and DataCeny<=@3 order by KodBudynku desc, DataCeny desc",
                CZPola.Par(nrCennika, kodSkladnika, kodBudynku, dzien));
            return dt.Rows.Count == 0 ? null : CZPola.Dec(dt.Rows[0], "Cena");
        }

        public void Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            baza.PolBezW("insert into CZCennikiBudynki (NrCennika, KodBudynku, KodSkladnika, DataCeny, Cena, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6)",
                CZPola.Par(nrCennika.Value, kodBudynku, kodSkladnika, dataCeny.Value, cena, oper, dataCzas.Value));
        }

        public void Modyfikuj()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            baza.PolBezW("update CZCennikiBudynki set Cena=@4, Oper=@5, DataCzas=@6" + Klucz,
                CZPola.Par(nrCennika.Value, kodBudynku, kodSkladnika, dataCeny.Value, cena, oper, dataCzas.Value));
        }

        public void Usun()
        {
            baza.PolBezW("delete from CZCennikiBudynki" + Klucz, CZPola.Par(nrCennika.Value, kodBudynku, kodSkladnika, dataCeny.Value));
        }
    }
}
