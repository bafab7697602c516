using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Słownik gmin (tabela XSlGmin): numer, nazwa, powiat, kod GUS (zaczyna się kodem GUS powiatu)
    /// </summary>
    [InitDb, InitUpr]
    public class XSlGmin
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int lpGmina;
        public string nGmina;
        public int? lpPow;
        public string kodGus;
        public string oper;
        public DateTime? dataCzas;

        public static XSlGmin DajObiekt(int? lpGmina)
        {
            DataTable dt = baza.PolDajDT_DA("select LpGmina, NGmina, LpPow, KodGus, Oper, DataCzas from XSlGmin where LpGmina = @0", Par.I(lpGmina));
            if (dt.Rows.Count == 0) return null;
            DataRow dr = dt.Rows[0];
            return new XSlGmin { lpGmina = Kol.I(dr, "LpGmina") ?? 0, nGmina = Kol.T(dr, "NGmina"), lpPow = Kol.I(dr, "LpPow"), kodGus = Kol.T(dr, "KodGus"), oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas") };
        }

        /// <summary>Zmiana kodu GUS powiatu: gminy z kodem zaczynającym się starym kodem dostają nowy początek</summary>
        public static void ModyfikujGUSPow(string staryGus, string nowyGus)
        {
            XSlPow.ZmienPoczatekGUS(baza, "XSlGmin", staryGus, nowyGus);
        }

        /// <summary>Zmiana kodu GUS województwa w kodach gmin</summary>
        public static void ModyfikujGUSWoj(string staryGus, string nowyGus)
        {
            XSlPow.ZmienPoczatekGUS(baza, "XSlGmin", staryGus, nowyGus);
        }
    }
}
