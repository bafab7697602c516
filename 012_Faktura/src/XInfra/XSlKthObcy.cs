using System;
using System.Data;
using Faktura;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Kontrahent spoza kartoteki (tabela XSlKthObcy), klucz: symbol słownika (rdAnalityk) i klucz analityki.
    /// Napisana tu dla 012 (Faktura), wewnętrzna, by nie zasłaniać innym częściom klasy Infra.XInfra o tej nazwie; jej miejsce
    /// jest w Infra.XInfra, gdy ta część będzie ją mieć.
    /// </summary>
    [InitDb]
    [InitUpr]
    internal class XSlKthObcy
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string rdAnalityk = "";
        public string analitykaKlucz = "";
        public string nazwaSkr = "";
        public string nazwa1 = "";
        public string nazwa2 = "";
        public string nazwa3 = "";
        public string nazwa4 = "";
        public string nIP = "";
        public string pesel = "";
        public string regon = "";
        public string syKraj = "";
        public string kodPocztowy = "";
        public string miejscowosc = "";
        public string ulica = "";
        public string telefon = "";
        public string email = "";
        public string bank1 = "";
        public string bank2 = "";
        public string kontoBankowe = "";
        public string grupaNumeracjiKth = "";
        public string oper = "";
        public DateTime? dataCzas;

        public static bool CzyIstnieje(string rdAnalityk, string analitykaKlucz)
        {
            return baza.PolDajInt("select count(*) from XSlKthObcy where RdAnalityk=@0 and AnalitykaKlucz=@1",
                rdAnalityk, DbType.AnsiString, rdAnalityk == null ? 1 : rdAnalityk.Length,
                analitykaKlucz, DbType.AnsiString, analitykaKlucz == null ? 1 : analitykaKlucz.Length) > 0;
        }

        public bool Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            RekordFA.Dopisz(baza, "XSlKthObcy", this);
            return true;
        }
    }
}
