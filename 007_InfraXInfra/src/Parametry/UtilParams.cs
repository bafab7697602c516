/*
 * Stores and reads per-login parameters in UtilParams, keyed by the pair Login and Parametr.
 * DajObiekt and the list method read through the static DostepBd set by SetBaza, and a null
 * Wartosc or Oper is read back as an empty string. Dopisz and Modyfikuj write the instance's
 * fields, including Oper and DataCzas, so the caller has to fill those fields because neither
 * statement takes them from the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Typy;

namespace Infra.XInfra
{
    /// <summary>
    /// Parametr zapisany dla loginu (tabela UtilParams): login (operatora albo modułu, np. RSAQUA_PAR), symbol parametru,
    /// wartość, kto i kiedy go zapisał
    /// </summary>
    [InitDb, InitUpr]
    public class UtilParams
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string login = "";
        public string parametr = "";
        public string wartosc = "";
        public string oper = "";
        public DateTime? dataCzas;

        public UtilParams() { }

        public UtilParams(string login, string parametr, string wartosc, string oper, DateTime? dataCzas)
        {
            this.login = login;
            this.parametr = parametr;
            this.wartosc = wartosc;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>Parametr loginu albo null, gdy go nie zapisano</summary>
        public static UtilParams DajObiekt(string login, string parametr)
        {
            DataTable dt = baza.PolDajDT_DA("select Login, Parametr, Wartosc, Oper, DataCzas from UtilParams where Login = @0 and Parametr = @1",
                Par.L(Par.T(login), Par.T(parametr)));
            // Only the first row is used if several match, and no row gives null.
            return dt.Rows.Count == 0 ? null : ZWiersza(dt.Rows[0]);
        }

        /// <summary>Wszystkie parametry loginu jako pary symbol parametru - wartość</summary>
        public static List<KodOpis> DajWszystkoLoginJakoKodOpis(string login)
        {
            List<KodOpis> lista = new List<KodOpis>();
            foreach (DataRow dr in baza.PolDajDT_DA("select Parametr, Wartosc from UtilParams where Login = @0 order by Parametr", Par.T(login)).Rows)
                lista.Add(new KodOpis(Kol.T(dr, "Parametr"), Kol.T(dr, "Wartosc") ?? ""));
            return lista;
        }

        static UtilParams ZWiersza(DataRow dr)
        {
            return new UtilParams(Kol.T(dr, "Login"), Kol.T(dr, "Parametr"), Kol.T(dr, "Wartosc") ?? "", Kol.T(dr, "Oper") ?? "", Kol.Dt(dr, "DataCzas"));
        }

        public void Dopisz()
        {
            // dataCzas may be null and is written exactly as given, not replaced by the server
            // time.
            baza.PolBezW("insert into UtilParams (Login, Parametr, Wartosc, Oper, DataCzas) values (@0, @1, @2, @3, @4)",
                Par.L(Par.T(login), Par.T(parametr), Par.T(wartosc), Par.T(oper), Par.Dt(dataCzas)));
        }

        public void Modyfikuj()
        {
            // Takes the same five parameters as Dopisz. @0 and @1 only locate the row, so login
            // and parametr themselves are never changed.
            baza.PolBezW("update UtilParams set Wartosc = @2, Oper = @3, DataCzas = @4 where Login = @0 and Parametr = @1",
                Par.L(Par.T(login), Par.T(parametr), Par.T(wartosc), Par.T(oper), Par.Dt(dataCzas)));
        }
    }
}
