/*
 * Reads and inserts one price list item of table FAPozCen, keyed by price list code and item code.
 * DajObiekt looks an item up by both codes and passes the resulting table to RekordFA.Pierwszy.
 * Dopisz stamps the operator login and the current time, then inserts the item through RekordFA.
 * Both paths use the static baza, and Dopisz also uses upr, so both must be set first through
 * SetBaza and SetUprawnienia.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Faktura
{
    /// <summary>
    /// Pozycja cennika (tabela FAPozCen), klucz: kod cennika i kod pozycji
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FAPozCen
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string kodCennika = "";
        public string kodPozycjiCennikowej = "";
        public string nazwaPozycji1 = "";
        public string nazwaPozycji2 = "";
        public string nazwaPozycji3 = "";
        public string nazwaPozycji4 = "";
        public string nazwaPozycji5 = "";
        public string jednostkaMiary = "";
        public decimal? vatProcent = 0m;
        public string sWW = "";
        public int? wyrCen = 0;
        public decimal? cenaJednostkowa = 0m;
        public int? syZak = 0;
        public int? syMag = 0;
        public decimal? cenaZakupu = 0m;
        public decimal? marza = 0m;
        public string oper = "";
        public DateTime? dataCzas;

        /// <summary>
        /// Leaves every field at its initial value: empty strings, zero amounts and a null
        /// dataCzas.
        /// </summary>
        public FAPozCen()
        {
        }

        /// <summary>
        /// Copies every argument to the field of the same name, including oper and dataCzas. Dopisz
        /// replaces those two before inserting, so they matter only for objects that are not
        /// inserted.
        /// </summary>
        public FAPozCen(string kodCennika, string kodPozycjiCennikowej, string nazwaPozycji1, string nazwaPozycji2,
            string nazwaPozycji3, string nazwaPozycji4, string nazwaPozycji5, string jednostkaMiary, decimal? vatProcent,
            string sWW, int? wyrCen, decimal? cenaJednostkowa, int? syZak, int? syMag, decimal? cenaZakupu, decimal? marza,
            string oper, DateTime? dataCzas)
        {
            this.kodCennika = kodCennika;
            this.kodPozycjiCennikowej = kodPozycjiCennikowej;
            this.nazwaPozycji1 = nazwaPozycji1;
            this.nazwaPozycji2 = nazwaPozycji2;
            this.nazwaPozycji3 = nazwaPozycji3;
            this.nazwaPozycji4 = nazwaPozycji4;
            this.nazwaPozycji5 = nazwaPozycji5;
            this.jednostkaMiary = jednostkaMiary;
            this.vatProcent = vatProcent;
            this.sWW = sWW;
            this.wyrCen = wyrCen;
            this.cenaJednostkowa = cenaJednostkowa;
            this.syZak = syZak;
            this.syMag = syMag;
            this.cenaZakupu = cenaZakupu;
            this.marza = marza;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public static FAPozCen DajObiekt(string kodCennika, string kodPozycjiCennikowej)
        {
            // Both codes are sent as AnsiString parameters sized to the string's own length, or to
            // 1 when the argument is null. For example, kodCennika "C01" is sent with size 3.
            return RekordFA.Pierwszy<FAPozCen>(baza.PolDajDT_DA("select * from FAPozCen where KodCennika=@0 and KodPozycjiCennikowej=@1",
                kodCennika, DbType.AnsiString, kodCennika == null ? 1 : kodCennika.Length,
                kodPozycjiCennikowej, DbType.AnsiString, kodPozycjiCennikowej == null ? 1 : kodPozycjiCennikowej.Length));
        }

        public bool Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            // The return value is true whenever RekordFA.Dopisz returns without throwing; oper and
            // dataCzas set by the caller are replaced just above.
            RekordFA.Dopisz(baza, "FAPozCen", this);
            return true;
        }
    }
}
