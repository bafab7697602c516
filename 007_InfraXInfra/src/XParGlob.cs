using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Parametr globalny systemu w okresie (tabela XParGlob): symbol, tekst, aktywność; okres -1: parametr wszystkich okresów
    /// </summary>
    [InitDb, InitUpr]
    public class XParGlob
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int okresO;
        public string syParam = "";
        public string tekstParam = "";
        public bool aktywna;

        /// <summary>Parametr okresu (a gdy go tam nie ma, wspólny z okresu -1) albo null, gdy go nie ma</summary>
        public static XParGlob DajObiekt(int okresO, string syParam)
        {
            DataTable dt = baza.PolDajDT_DA("select OkresO, SyParam, TekstParam, Aktywna from XParGlob where SyParam = @0 and (OkresO = @1 or OkresO = -1) order by OkresO desc",
                Par.L(Par.T(syParam), Par.I(okresO)));
            if (dt.Rows.Count == 0) return null;
            DataRow dr = dt.Rows[0];
            return new XParGlob { okresO = Kol.I(dr, "OkresO") ?? 0, syParam = Kol.T(dr, "SyParam"), tekstParam = Kol.T(dr, "TekstParam") ?? "", aktywna = Kol.B(dr, "Aktywna") ?? false };
        }

        /// <summary>Zapisuje tekst i aktywność parametru (jego okresu)</summary>
        public void Modyfikuj()
        {
            baza.PolBezW("update XParGlob set TekstParam = @0, Aktywna = @1, Oper = @2, DataCzas = @3 where OkresO = @4 and SyParam = @5",
                Par.L(Par.T(tekstParam), Par.B(aktywna), Par.T(upr?.Login), Par.Dt(DateTime.Now), Par.I(okresO), Par.T(syParam)));
        }
    }
}
