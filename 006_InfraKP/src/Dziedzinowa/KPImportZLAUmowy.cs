/*
 * Stores which contracts a certificate from KPImportZLA has been assigned to, and which absence
 * each of them got. It checks for one row by key, lists rows by their certificate's registration
 * status, maps rows and inserts or updates them. Parameters are built by KPImportZLA.Parametry and
 * the status condition by KPImportZLA.WarunekStatusu, so both classes share the same typing and
 * status rule. The static baza and upr must be set before any database call.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Umowa, do której przypisano zaświadczenie e-ZLA (tabela KPImportZLAUmowy), klucz Seria, Numer, Pesel, NrUmowy;
    /// NrAbsencji - absencja zarejestrowana z zaświadczenia w tej umowie (null: jeszcze nie)
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public class KPImportZLAUmowy
    {
        public string seria, numer, pesel, typUmowy, nrUmowy, podstDodat;
        public bool? zakonczona;
        public DateTime? dataRejestracji;
        public string operRejestruje;
        public int? nrAbsencji;

        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

        private const string Kolumny = "Seria, Numer, Pesel, TypUmowy, NrUmowy, PodstDodat, Zakonczona, DataRejestracji, OperRejestruje, NrAbsencji";

        public static bool CzyIstnieje(string seria, string numer, string pesel, string nrUmowy)
        {
            // Null key parts are changed to "" before Parametry, so every key part is sent as a
            // string of size at least 1.
            return baza.PolDajInt("select count(*) from KPImportZLAUmowy where Seria=@0 and Numer=@1 and Pesel=@2 and NrUmowy=@3",
                KPImportZLA.Parametry(new object[] { seria ?? "", numer ?? "", pesel ?? "", nrUmowy ?? "" })) > 0;
        }

        /// <summary>Umowy zaświadczeń o statusie rejestracji (jak KPImportZLA.DajWszystkoStatusZarejestrowane)</summary>
        public static DataSet DajWszystkoStatusZarejestrowane(DataSet ds, bool? czyZarejestrowane)
        {
            // The inner query names the certificate table Z because WarunekStatusu refers to Z; a
            // contract row is returned when its certificate passes the status condition, ordered
            // by Seria, Numer and NrUmowy.
            baza.PolDajDS_DA("select " + Kolumny + " from KPImportZLAUmowy U where exists (select 1 from KPImportZLA Z where Z.Seria=U.Seria and Z.Numer=U.Numer and Z.Pesel=U.Pesel and "
                + KPImportZLA.WarunekStatusu(czyZarejestrowane) + ") order by Seria, Numer, NrUmowy", "KPImportZLAUmowy", ds);
            return ds;
        }

        public static KPImportZLAUmowy DataRow2KPImportZLAUmowy(DataRow r)
        {
            // Seria, Numer, Pesel and NrUmowy are read directly, and a DBNull there turns into "";
            // every column except NrAbsencji must be in the row, or the DataRow indexer and IsNull
            // throw ArgumentException.
            return new KPImportZLAUmowy
            {
                seria = r["Seria"].ToString(),
                numer = r["Numer"].ToString(),
                pesel = r["Pesel"].ToString(),
                typUmowy = r.IsNull("TypUmowy") ? null : r["TypUmowy"].ToString(),
                nrUmowy = r["NrUmowy"].ToString(),
                podstDodat = r.IsNull("PodstDodat") ? null : r["PodstDodat"].ToString(),
                zakonczona = r.IsNull("Zakonczona") ? (bool?)null : Convert.ToBoolean(r["Zakonczona"]),
                dataRejestracji = r.IsNull("DataRejestracji") ? (DateTime?)null : Convert.ToDateTime(r["DataRejestracji"]),
                operRejestruje = r.IsNull("OperRejestruje") ? null : r["OperRejestruje"].ToString(),
                nrAbsencji = !r.Table.Columns.Contains("NrAbsencji") || r.IsNull("NrAbsencji") ? (int?)null : Convert.ToInt32(r["NrAbsencji"])
            };
        }

        private object[] Wartosci() => new object[] { seria, numer, pesel, typUmowy, nrUmowy, podstDodat, zakonczona, dataRejestracji, operRejestruje ?? upr.Login, nrAbsencji };

        public bool Dopisz()
        {
            baza.PolBezW("insert into KPImportZLAUmowy (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9)", KPImportZLA.Parametry(Wartosci()));
            return true;
        }

        public bool Modyfikuj()
        {
            // Seria, Numer, Pesel and NrUmowy (@0, @1, @2, @4) only pick the row, while TypUmowy
            // @3 is updated. Null fields are written as DBNull, so saving with nrAbsencji null
            // clears the absence and WarunekStatusu counts the certificate as unregistered again.
            baza.PolBezW("update KPImportZLAUmowy set TypUmowy=@3, PodstDodat=@5, Zakonczona=@6, DataRejestracji=@7, OperRejestruje=@8, NrAbsencji=@9 where Seria=@0 and Numer=@1 and Pesel=@2 and NrUmowy=@4", KPImportZLA.Parametry(Wartosci()));
            return true;
        }
    }
}
