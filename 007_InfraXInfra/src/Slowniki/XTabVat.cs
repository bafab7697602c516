using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Tabela stawek VAT okresu (tabela XTabVat), klucz: okres i pozycja ("23%", "8%", "0%", "ZW", "NO-S"); procent stawki
    /// (ZW -1, NO-S -2), czy pozycja jest czynna w sprzedaży i w zakupie
    /// </summary>
    [InitDb, InitUpr]
    public class XTabVat
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int okresO;
        public string pozVat = "";
        public double procVat;
        public bool? pozAktywnaSprzedaz;
        public bool? pozAktywnaZakup;

        const string Kolumny = "select OkresO, PozVat, ProcVat, PozAktywnaSprzedaz, PozAktywnaZakup, NzPozVat from XTabVat";

        /// <summary>Stawki okresu od najwyższej (tabela XTabVat zbioru): 23%, 8%, 5%, 4%, 0%, ZW, NO-S</summary>
        public static DataSet DajWszystkoOkresO(int okresO, DataSet ds)
        {
            return baza.PolDajDS_DA(Kolumny + " where OkresO = @0 order by ProcVat desc, PozVat", "XTabVat", ds, Par.I(okresO));
        }

        /// <summary>
        /// Stawki okresu od najwyższej, czynne w sprzedaży (sprzedaz = true) i/lub w zakupach (zakup = true); null nie
        /// zawęża. Stawki nie mają znacznika przychodowej, więc przychodowa nie zawęża wyboru.
        /// </summary>
        public static DataSet DajWszystkoOkresO(bool? sprzedaz, bool? zakup, bool? przychodowa, DataSet ds, int okresO)
        {
            return baza.PolDajDS_DA(Kolumny + " where OkresO = @0 and (@1 is null or PozAktywnaSprzedaz = @1) and (@2 is null or PozAktywnaZakup = @2) order by ProcVat desc, PozVat",
                "XTabVat", ds, Par.L(Par.I(okresO), Par.B(sprzedaz), Par.B(zakup)));
        }

        /// <summary>Stawki okresu czynne w sprzedaży (tabela XTabVat zbioru), od najwyższej</summary>
        public static DataSet DajWszystkoOkresSprzedaz(DataSet ds, int okresO)
        {
            return baza.PolDajDS_DA(Kolumny + " where OkresO = @0 and PozAktywnaSprzedaz = true order by ProcVat desc, PozVat", "XTabVat", ds, Par.I(okresO));
        }

        /// <summary>Stawki okresu do okien (tabela XTabVat zbioru), od najwyższej</summary>
        public static DataSet DajWszystkoFrmXTabVatOkresO(DataSet ds, int okresO)
        {
            return DajWszystkoOkresO(okresO, ds);
        }

        /// <summary>
        /// Stawki okresu do okien pozycji VAT (tabela XTabVat zbioru), od najwyższej: pozAktywnaSprzedaz / pozAktywnaZakup
        /// true - tylko czynne w sprzedaży / w zakupach (false nie zawęża). Stawki XTabVat nie mają blokady, więc blokada
        /// niczego nie zmienia.
        /// </summary>
        public static DataSet DajWszystkoFrmXTabVatOkresOPozAktywnaSprzedazBlokada(DataSet ds, bool pozAktywnaSprzedaz, bool blokada, int okresO, bool pozAktywnaZakup)
        {
            return DajWszystkoOkresO(pozAktywnaSprzedaz ? true : (bool?)null, pozAktywnaZakup ? true : (bool?)null, null, ds, okresO);
        }

        public static XTabVat DataRow2XTabVat(DataRow dr)
        {
            return new XTabVat
            {
                okresO = Kol.I(dr, "OkresO") ?? 0, pozVat = Kol.T(dr, "PozVat") ?? "", procVat = Convert.ToDouble(Kol.D(dr, "ProcVat") ?? 0),
                pozAktywnaSprzedaz = Kol.B(dr, "PozAktywnaSprzedaz"), pozAktywnaZakup = Kol.B(dr, "PozAktywnaZakup")
            };
        }

        static XTabVat Pierwszy(DataTable dt)
        {
            return dt.Rows.Count > 0 ? DataRow2XTabVat(dt.Rows[0]) : null;
        }

        /// <summary>Stawka okresu o pozycji albo null</summary>
        public static XTabVat DajObiekt(int okresO, string pozVat)
        {
            return Pierwszy(baza.PolDajDT_DA(Kolumny + " where OkresO = @0 and PozVat = @1", Par.L(Par.I(okresO), Par.T(pozVat))));
        }

        /// <summary>Stawka okresu o procencie (pierwsza wg pozycji) albo null</summary>
        public static XTabVat DajObiekt(int okresO, float procVat)
        {
            return Pierwszy(baza.PolDajDT_DA(Kolumny + " where OkresO = @0 and ProcVat = @1 order by PozVat",
                Par.L(Par.I(okresO), new object[] { (double)procVat, DbType.Double, 8 })));
        }

        /// <summary>Stawka okresu o procencie czynna w sprzedaży albo null</summary>
        public static XTabVat DajObiektSprzedaz(int okresO, int procVat)
        {
            return Pierwszy(baza.PolDajDT_DA(Kolumny + " where OkresO = @0 and ProcVat = @1 and PozAktywnaSprzedaz = true order by PozVat",
                Par.L(Par.I(okresO), Par.I(procVat))));
        }

        /// <summary>Stawka okresu o procencie czynna w zakupie albo null</summary>
        public static XTabVat DajObiektZakup(int okresO, int procVat)
        {
            return Pierwszy(baza.PolDajDT_DA(Kolumny + " where OkresO = @0 and ProcVat = @1 and PozAktywnaZakup = true order by PozVat",
                Par.L(Par.I(okresO), Par.I(procVat))));
        }
    }
}
