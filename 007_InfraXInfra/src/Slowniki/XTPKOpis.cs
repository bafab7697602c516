using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Konto planu kont (tabela XTPKOpis modułu FK): okres, konto i konto nadrzędne, nazwa, typ konta, poziom,
    /// analityka (słownik SySlow, symbol SyAnal)
    /// </summary>
    [InitDb, InitUpr]
    public class XTPKOpis
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? okresO;
        public int? poziom;
        public string sySlow;
        public string konto;
        public string nzKonta;
        public string kontoParent;
        public string syAnal;
        public string tpKonta;

        public static XTPKOpis DajObiekt(int okresO, string konto)
        {
            DataTable dt = baza.PolDajDT_DA("select OkresO, Poziom, SySlow, Konto, NzKonta, KontoParent, SyAnal, TpKonta from XTPKOpis where OkresO = @0 and Konto = @1", Par.L(Par.I(okresO), Par.T(konto)));
            if (dt.Rows.Count == 0) return null;
            DataRow dr = dt.Rows[0];
            return new XTPKOpis
            {
                okresO = Kol.I(dr, "OkresO"), poziom = Kol.I(dr, "Poziom"), sySlow = Kol.T(dr, "SySlow"), konto = Kol.T(dr, "Konto"),
                nzKonta = Kol.T(dr, "NzKonta"), kontoParent = Kol.T(dr, "KontoParent"), syAnal = Kol.T(dr, "SyAnal"), tpKonta = Kol.T(dr, "TpKonta")
            };
        }

        /// <summary>
        /// Po zmianie nazwy obiektu słownika: konta analityczne okresu prowadzone dla tego obiektu (SySlow, SyAnal = kod)
        /// dostają jego nazwę
        /// </summary>
        public static void AktualizujNazweAnalityki(int okresO, string sySlow, string kod, string nazwaSkr, string nazwaPelna)
        {
            baza.PolBezW("update XTPKOpis set NzKonta = @3 where OkresO = @0 and SySlow = @1 and SyAnal = @2",
                Par.L(Par.I(okresO), Par.T(sySlow), Par.T(kod), Par.T(string.IsNullOrEmpty(nazwaPelna) ? nazwaSkr : nazwaPelna)));
        }
    }
}
