/*
 * Maps one correction line of table FAKorPoz. It reads all lines of a correction into a DataSet,
 * turns a row into an object, or inserts one line stamped with the operator and the time. The
 * static baza and upr must be set through SetBaza and SetUprawnienia before any query or insert;
 * until then they are null and the calls fail. Row mapping and insert both go through RekordFA,
 * which works from the public fields below.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Faktura
{
    /// <summary>
    /// Pozycja korekty (tabela FAKorPoz): różnice ilości i wartości względem pozycji faktury o tym samym lp
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FAKorPoz
    {
        /// <summary>
        /// Shared by every instance and set once through SetBaza; upr below is set the same way
        /// through SetUprawnienia.
        /// </summary>
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string rejestrKorekt = "";
        public int? nrKorekty = 0;
        public int? rokKorekty = 0;
        public int? miesiacKorekty = 0;
        public int? lp = 0;
        public string kodCennika = "";
        public string nazwaCennika = "";
        public string kodPozycjiCennikowej = "";
        public string nazwaPozycji1 = "";
        public string nazwaPozycji2 = "";
        public string nazwaPozycji3 = "";
        public string nazwaPozycji4 = "";
        public string nazwaPozycji5 = "";
        public string jednostkaMiary = "";
        public decimal? ilosc = 0m;
        public decimal? cena = 0m;
        public decimal? nettoWartosc = 0m;
        /// <summary>
        /// Has no initializer, so it stays null unless read from a row or set by the caller.
        /// </summary>
        public string pozVat;
        public decimal? vatProcent = 0m;
        public decimal? vatWartosc = 0m;
        public string sWW = "";
        public int? syZak = 0;
        public int? syMag = 0;
        public string syMat = "";
        public int? wyrCen = 0;
        public string oper = "";
        public DateTime? dataCzas;

        /// <summary>Pozycje korekty (według lp) dopisane do tabeli FAKorPoz zbioru ds</summary>
        public static DataSet DajPozycjeKorekty(string rejestrKorekt, int nrKorekty, int rokKorekty, int miesiacKorekty, DataSet ds)
        {
            // The filter text and its parameter values both come from FAKorNag, so lines are
            // selected by the same key columns as the correction header. Ordering by Lp keeps
            // lines in numbering order. The rows are added to ds under the table name FAKorPoz.
            return baza.PolDajDS_DA("select * from FAKorPoz" + FAKorNag.Klucz + " order by Lp", "FAKorPoz", ds,
                FAKorNag.ParKlucza(rejestrKorekt, nrKorekty, rokKorekty, miesiacKorekty));
        }

        public static FAKorPoz DataRow2FAKorPoz(DataRow dr)
        {
            return RekordFA.ZWiersza<FAKorPoz>(dr);
        }

        public bool Dopisz()
        {
            // oper and dataCzas are overwritten here, so values the caller put in them are never
            // written. The method returns true whenever RekordFA.Dopisz returns without throwing.
            oper = upr.Login;
            dataCzas = DateTime.Now;
            RekordFA.Dopisz(baza, "FAKorPoz", this);
            return true;
        }
    }
}
