/*
 * Brings a client database up to the structure version held in AnalizaBazySql, and first sends a
 * best-effort diagnostic record to a web endpoint. The diagnostic names the firm by the first
 * non-blank of NIP, REGON, name or a credential-free connection string, plus the machine name and
 * OS version. The update relies on static flags and last-message fields shared with
 * ZmianaStruktur, AnalizaBazySql and DaneInstalacyjne.
 */
using System;
using Infra.Bazy;
using System.Text;
using System.Data;
using System.Data.Common;
using InfraAktualizacjaContracts;
using Infra.Narzedzia;
using System.Collections.Specialized;
using System.Net;

namespace SylaVan
{
	/// <summary>
	/// Deriving from MarshalByRefObject means a caller in another application domain gets a proxy,
	/// and the calls run in this object's domain.
	/// </summary>
	[Serializable]
	public class AktualizacjaSystemu:MarshalByRefObject, IAktualizacjaSystemu  
	{
		public void AktualizujBaze(string connectionString)
		{
            DostepBd baza;
            try
            {
                baza = FabrykaDostepu.DajDostepBd(connectionString);
            }catch (NieRozpoznanoBazyException)
            {
                // An unrecognised connection falls back to SQL Server access rather than failing.
                baza = new SqlServSQL(connectionString);
            }
            //wyślij diagnostykę serwera
            try
            {
                // Everything up to the posted request is best effort: any exception is swallowed
                // by the outer catch so the structure update below still runs.
                string nip = "";
                string regon = "";
                string nazwa = "";
                try
                {
                    // Only the row with the highest okreso is read; a NULL cell comes back as
                    // DBNull, which `as string` turns into null, so that field counts as blank
                    // below.
                    var dane2 = baza.PolDajDT_DA("select TOP(1) NIP, REGON + REGON2 + REGON3 as REGON, NaSkrFirmy from xfirmacechy order by okreso desc");
                    if(dane2.Rows.Count>0)
                    {
                        nip = dane2.Rows[0][0] as string;
                        regon = dane2.Rows[0][1] as string;
                        nazwa = dane2.Rows[0][2] as string;
                    }
                }
                catch
                {
                    
                }
                // Priority example: nip blank and regon "123" gives "REGON:123".
                String frmId = "";
                if (!string.IsNullOrWhiteSpace(nip))
                {
                    frmId = "NIP:" + nip;
                }
                else if (!string.IsNullOrWhiteSpace(regon))
                {
                    frmId = "REGON:" + regon;
                }
                else if (!string.IsNullOrWhiteSpace(nazwa))
                {
                    frmId = "NAZWA: " + nazwa;
                }
                else
                {
                    frmId = "CS:" + BezPoswiadczen(connectionString);
                }
                frmId = frmId.Left(256);

                var coId = "Nieznany";
                try
                {
                    coId = System.Environment.MachineName;
                }
                catch
                {

                }
                var systId = "Nieznany";
                try
                {
                    systId = System.Environment.OSVersion.VersionString;
                }
                catch
                {

                }
                // The diagnostics address comes from the host program's settings when it sets one.
                String apiUrl = System.Configuration.ConfigurationManager.AppSettings["DiagnostykaSerwerowUrl"] ?? "http://webapi.vendor.example/api/DiagSerweryKlienckie/";
                using (var wc = new WebClient())
                {
                    var values = new NameValueCollection();
                    // Each value is escaped before becoming a URL path segment, and the form body
                    // is empty.
                    var resp = wc.UploadValues(apiUrl + frmId.ToEscapedString() + "/"+ coId.ToEscapedString()+ "/" +systId.ToEscapedString(), values);
                    var responseString = Encoding.Default.GetString(resp);
                }
            }
            catch
            {

            }
            //dawaj aktualizacje...
            Infra.Narzedzia.ZmianaStruktur.pokazujKomunikaty = false;
            // These flags are static, so turning messages off here also affects every other user
            // of these classes in the process.
            Infra.Narzedzia.AnalizaBazySql.pokazujKomunikaty = false;
            Infra.Narzedzia.DaneInstalacyjne.pokazujKomunikaty = false;
            if (!ZmianaStruktur.ZmianaStruktury(AnalizaBazySql.WERSJAL1, AnalizaBazySql.WERSJAL2, AnalizaBazySql.WERSJAL3, baza))
            {
                 // The error joins the last message from each of the three classes, because any of
                 // them may have recorded the failure.
                 throw new ApplicationException("Wystąpił błąd przy zmianie struktur bazy danych:"+ZmianaStruktur.ostatniKomunikat+"; "+AnalizaBazySql.ostatniKomunikat+";"+DaneInstalacyjne.ostatniKomunikat);
            }

		}

       
        /// <summary>
        /// Removing a key that is not present does nothing; for example, "Server=a;User
        /// Id=u;Password=p" keeps only the Server entry. An unparsable string gives "", so the id
        /// becomes just "CS:".
        /// </summary>
        private static string BezPoswiadczen(string connectionString)
        {
            try
            {
                var csb = new DbConnectionStringBuilder { ConnectionString = connectionString };
                foreach (var klucz in new[] { "password", "pwd", "user id", "uid", "user", "username" })
                {
                    csb.Remove(klucz);
                }
                return csb.ConnectionString;
            }
            catch (ArgumentException)
            {
                return "";
            }
        }

		/// <summary>
		/// Returns true for every version.
		/// </summary>
		public bool CzyWersjaLoginManagerWspierana(Version wersjaLM)
		{
			return true; //nie używane
		}

		#region IAktualizacjaSystemu Members

		/// <summary>
		/// Only the first two version parts are reported; WERSJAL3 is left out.
		/// </summary>
		public Version DajWersjeBazy()
		{
            return new Version(Infra.Narzedzia.AnalizaBazySql.WERSJAL1, Infra.Narzedzia.AnalizaBazySql.WERSJAL2);
		}
        #endregion

        /// <summary>
        /// Unlike AktualizujBaze, this has no SQL Server fallback, so NieRozpoznanoBazyException
        /// from FabrykaDostepu reaches the caller.
        /// </summary>
        public void WczytajDaneInstalacyjne(string connectionString)
        {
            DaneInstalacyjne.pokazujKomunikaty = false;
            DaneInstalacyjne.ostatniKomunikat = "";
            DaneInstalacyjne.WpiszDaneInstalacyjneWszystkieOkresy(Infra.Bazy.FabrykaDostepu.DajDostepBd(connectionString));
        }
	}
}
