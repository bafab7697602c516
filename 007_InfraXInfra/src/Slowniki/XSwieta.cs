/*
 * Checks and records public holidays in XSwieta by date. SetBaza must run first.
 */
using System;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>Słownik świąt (tabela XSwieta): dni ustawowo wolne od pracy</summary>
    [InitDb]
    public class XSwieta
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public DateTime? data;
        public string nazwa;
        public string oper;

        public static bool CzyIstnieje(DateTime data)
        {
            // Only the date part is compared, so a time of day in the argument does not prevent a
            // match.
            return baza.PolDajInt("select count(*) from XSwieta where Data = @0", Par.Dt(data.Date)) > 0;
        }

        public bool Dopisz()
        {
            // Oper is taken from the object, not from a login, while DataCzas comes from server
            // time.
            baza.PolBezW("insert into XSwieta(Data, Nazwa, Oper, DataCzas) values (@0, @1, @2, GetDate())", Par.L(Par.Dt(data), Par.T(nazwa), Par.T(oper)));
            return true;
        }
    }
}
