/*
 * Builds a permissions object with wildcard rights and a password taken from an encrypted ini file
 * in the user's application data folder. The first non-test build is kept in a static field, so
 * later calls return it whatever login they pass. Each fresh build also reads a setting from
 * UtilParams through that object's database access and stores it in the static sySlow. If that
 * setting is blank, sySlow falls back to the ini file's first line.
 */
using System;
using System.IO;
using Infra.Bezpieczenstwo;
using System.Data;
using Infra.Kryptografia;

namespace Infra.XInfra.Integracje
{
    public class IntegracjeBaseClass
    {
        #region Uprawnienia
        /// <summary>
        /// Rewritten on every uncached build; it stays null when the ini file is missing and the
        /// query returns nothing.
        /// </summary>
        public static string sySlow = "";

        /// <summary>
        /// Do testowania działania formularza a nie uprawnień
        /// </summary>
        /// <returns></returns>
        public Uprawnienia DajUprawnieniaTestowe()
        {
            return DajUprawnienia("RSAINSTALACJA", true);
        }

        public Uprawnienia DajUprawnienia(string rs_login)
        {
            // A null login takes the test path, which still returns the cached object if one
            // exists.
            if (rs_login == null)
                return DajUprawnieniaTestowe();

            return DajUprawnienia(rs_login, false);
        }

        private static Uprawnienia uprUtworzone = null; // przechowuje
        public Uprawnienia DajUprawnienia(string rs_login, bool testowe)
        {
            Uprawnienia upr = uprUtworzone;
            if (upr == null)
            {
                // Upewnij się, że login ma nie więcej niż 10 znaków
                // Przycinamy do 10 znaków
                if (rs_login.Length > 10)
                    rs_login = rs_login.Left(10);


                DataTable utu = new DataTable("Uprawnienia");
                utu.Columns.Add("Permission", Type.GetType("System.String"));
                utu.Columns.Add("ExpiryDate", Type.GetType("System.DateTime"));
                utu.Columns.Add("Given", Type.GetType("System.String"));
                utu.Columns.Add("InfraSpecyfic", Type.GetType("System.String"));
                utu.Columns.Add("Description", Type.GetType("System.String"));

                // Wszystkie prawa
                utu.Rows.Add("*-*-*", DateTime.Today.AddDays(2), "True", "False", "");
                utu.Rows.Add("*-*-*-*", DateTime.Today.AddDays(2), "True", "False", "");

                string haslo = "";

                
                var test = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NorreVio.dll.ini");
                FileInfo myFile = new FileInfo(test);
                string kodSlowa = null;
                // If the file is missing or reading fails, the password stays empty, but the first
                // line may already be in kodSlowa.
                if (myFile.Exists)
                {
                    try
                    {
                        using (StreamReader sr = myFile.OpenText())

                        {
                            kodSlowa = sr.ReadLine();
                            string slowosl = sr.ReadLine();
                            haslo = CryptoStringHelper.Decrypt(slowosl, HiddenText);
                        }
                    }
                    catch
                    {
                        haslo = "";
                    }
                }

                string hs = haslo;

                var wyw = new DataTable("Uzytkownicy");
                wyw.Columns.Add("Login", Type.GetType("System.String"));
                wyw.Columns.Add("Description", Type.GetType("System.String"));
                upr = new Uprawnienia(utu, hs, rs_login, rs_login, wyw);
                // Test builds are never cached, so each test call builds again until a non-test
                // call fills the cache.
                if(!testowe)
                    uprUtworzone = upr;

                // @0 gets RSAQUA_PAR and @1 gets SYSLOWKTH, each followed by its DbType and
                // length.
                var sl = upr.DajDostepBd().PolDajStr("SELECT Wartosc FROM UtilParams WHERE login = @0 AND Parametr=@1",
                    new object[] { "RSAQUA_PAR", DbType.AnsiString, "RSAQUA_PAR".Length, "SYSLOWKTH", DbType.AnsiString, "SYSLOWKTH".Length });
                // A result of only whitespace counts as missing.
                if (!string.IsNullOrWhiteSpace(sl))
                {
                    sySlow = sl;
                }
                else
                {
                    sySlow = kodSlowa;
                }
            }

            return upr;
        }
        #endregion

        private string HiddenText => "<encryption-key-placeholder>";
    }

}
