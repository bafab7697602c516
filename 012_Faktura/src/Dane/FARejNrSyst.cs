/*
 * Reads and inserts the row of table FARejNrSyst that links an invoice register to a system
 * number. DajObiekt looks the row up by register code, sent as an AnsiString sized to the code's
 * length (1 for null). Dopisz stamps the operator and time before inserting. The static baza and
 * upr must be set first.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Faktura
{
    /// <summary>
    /// Numer systemu (dziennika dokumentów w XIDokDoD) przypisany rejestrowi faktur (tabela FARejNrSyst)
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FARejNrSyst
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string rejestrFaktur = "";
        /// <summary>
        /// Holds a single character and stays null until read from a row or set by the caller.
        /// </summary>
        public char? nrSystemu;
        public string oper = "";
        public DateTime? dataCzas;
        public static FARejNrSyst DajObiekt(string rejestrFaktur)
        {
            return RekordFA.Pierwszy<FARejNrSyst>(baza.PolDajDT_DA("select * from FARejNrSyst where RejestrFaktur=@0",
                rejestrFaktur, DbType.AnsiString, rejestrFaktur == null ? 1 : rejestrFaktur.Length));
        }

        public bool Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            RekordFA.Dopisz(baza, "FARejNrSyst", this);
            return true;
        }
    }
}
