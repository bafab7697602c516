/*
 * Maintains the voivodeship dictionary XSlWoj. It offers a full list by symbol, a symbol-and-name
 * list sorted by name for picking, reading one voivodeship by SyWoj, an existence check, and
 * insert, update and delete. Writes are stamped with upr.Login and server time. SetBaza and
 * SetUprawnienia must run before any call.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Słownik województw (tabela XSlWoj): symbol, nazwa, kod GUS
    /// </summary>
    [InitDb, InitUpr]
    public class XSlWoj
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string syWoj;
        public string nWojew;
        public string kodGus;
        public string oper;
        public DateTime? dataCzas;

        const string Kolumny = "select SyWoj, NWojew, KodGus, Oper, DataCzas from XSlWoj";

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA(Kolumny + " order by SyWoj", "XSlWoj", ds);
            return ds;
        }

        /// <summary>Symbole i nazwy województw (do wyboru województwa)</summary>
        public static DataSet DajWszystkoNazwaSymbol(DataSet ds)
        {
            // Sorted by name, unlike DajWszystko, which sorts by symbol.
            baza.PolDajDS_DA("select SyWoj, NWojew from XSlWoj order by NWojew", "XSlWoj", ds);
            return ds;
        }

        public static XSlWoj DajObiekt(string syWoj)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where SyWoj = @0", Par.T(syWoj));
            return dt.Rows.Count > 0 ? DataRow2XSlWoj(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(string syWoj)
        {
            return baza.PolDajInt("select count(*) from XSlWoj where SyWoj = @0", Par.T(syWoj)) > 0;
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into XSlWoj(SyWoj, NWojew, KodGus, Oper, DataCzas) values (@0, @1, @2, @3, GetDate())",
                Par.L(Par.T(syWoj), Par.T(nWojew), Par.T(kodGus), Par.T(upr.Login)));
            return true;
        }

        public bool Modyfikuj()
        {
            // Changing KodGus here does not touch counties. XSlPow.ModyfikujGUSWoj must also be
            // called with the old and new code to move their GUS prefixes.
            baza.PolBezW("update XSlWoj set NWojew=@1, KodGus=@2, Oper=@3, DataCzas=GetDate() where SyWoj=@0",
                Par.L(Par.T(syWoj), Par.T(nWojew), Par.T(kodGus), Par.T(upr.Login)));
            return true;
        }

        public bool Usun()
        {
            // Only the XSlWoj row is deleted. Counties with this SyWoj stay, and
            // XSlPow.DajWszystkoWojewodztwo then shows them with a NULL NWojew.
            baza.PolBezW("delete from XSlWoj where SyWoj = @0", Par.T(syWoj));
            return true;
        }

        public static XSlWoj DataRow2XSlWoj(DataRow dr)
        {
            return new XSlWoj { syWoj = Kol.T(dr, "SyWoj"), nWojew = Kol.T(dr, "NWojew"), kodGus = Kol.T(dr, "KodGus"), oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas") };
        }
    }
}
