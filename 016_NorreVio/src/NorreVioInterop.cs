/*
 * Forwards calls by reflection to two assemblies kept beside the executing assembly: nfk.dll for
 * the Kth operations and Faktura.dll for invoice and correction operations, so neither is
 * referenced at compile time. Each wrapper loads the file by path, looks up a fixed type by name,
 * creates an instance, finds the target method by an exact list of parameter types and invokes it
 * with the same arguments. The result is then cast to string or int. The constructor hooks
 * AssemblyResolve so those files' dependencies are found in the same folder. Create the object
 * before calling any wrapper and dispose it to remove the hook.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
namespace NorreVio
{
    /// <summary>
    /// Has no fields; its only lasting effect is the AssemblyResolve subscription, through which
    /// the AppDomain keeps a reference to the instance until Dispose runs.
    /// </summary>
    public class NorreVioInterop : IDisposable
    {
        public NorreVioInterop()
        {
            // Assemblies loaded with Assembly.LoadFile do not get their own dependencies probed
            // from their folder, so this handler is what lets the runtime find them next to this
            // assembly. Each new instance adds one more subscription.
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
        }

        Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string assemblyName = new AssemblyName(args.Name).Name;
            // Satellite resource lookups such as "X.resources" are declined with null, which tells
            // the runtime this handler cannot supply them. Any simple name that contains the
            // substring matches.
            if (assemblyName.Contains(".resources"))
            {
                return null;
            }
            // If the file is absent, LoadFile throws here rather than the handler returning null.
            return Assembly.LoadFile(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), assemblyName + ".dll"));
        }

        /// <summary>
        /// Shows a fixed message box, which blocks until the user closes it, and always returns
        /// true; neither external assembly is touched.
        /// </summary>
        public bool HelloERP()
        {
            MessageBox.Show("NORREVIO wita i pozdrawia");
            return true;
        }

        /// <summary>
        /// Returns whatever string XInfraIntegration.DopiszKth returns. All nine text arguments are
        /// turned from null into "" first, so the target never gets null strings from this wrapper;
        /// rs_ID passes through as is.
        /// </summary>
        public string DopiszKth(Int64 rs_ID, string numer, string nazwa1, string nazwa2, string adres1, string adres2, string nip, string pesel, string rsLogin, string email)
        {
            numer = numer.NotNullText();
            nazwa1 = nazwa1.NotNullText();
            nazwa2 = nazwa2.NotNullText();
            adres1 = adres1.NotNullText();
            adres2 = adres2.NotNullText();
            nip = nip.NotNullText();
            pesel = pesel.NotNullText();
            rsLogin = rsLogin.NotNullText();
            email = email.NotNullText();
            // The path is built from this assembly's Location, not the working directory, so the
            // file must sit beside the assembly that contains this class.
            var asmLoc = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "nfk.dll");
            var assembly = Assembly.LoadFile(asmLoc);
            // GetType returns null for an unknown name, and Activator.CreateInstance then throws
            // ArgumentNullException. The type also needs a public parameterless constructor.
            var type = assembly.GetType("Infra.NFK.Integracje.XInfraIntegration");
            // A fresh instance is created on every call and dropped afterwards, so the target
            // cannot carry instance state from one wrapper call to the next.
            var obj = Activator.CreateInstance(type);
            // The Type array selects the overload by exact parameter types and order. If no such
            // method exists, GetMethod returns null and the Invoke call throws
            // NullReferenceException. Exceptions thrown inside the target arrive wrapped in
            // TargetInvocationException.
            return (string)type.GetMethod("DopiszKth", new Type[] { typeof(Int64), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string) }).Invoke(obj, new object[] { rs_ID, numer, nazwa1, nazwa2, adres1, adres2, nip, pesel, rsLogin, email });
        }

        /// <summary>
        /// Unlike DopiszKth, infra_ID and rsLogin are passed without NotNullText, so a null reaches
        /// the target unchanged.
        /// </summary>
        public string ModyfikujKth(Int64 rs_ID, string infra_ID, string rsLogin)
        {
            var asmLoc = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "nfk.dll");
            var assembly = Assembly.LoadFile(asmLoc);
            var type = assembly.GetType("Infra.NFK.Integracje.XInfraIntegration");
            var obj = Activator.CreateInstance(type);
            return (string)type.GetMethod("ModyfikujKth", new Type[] { typeof(Int64), typeof(string), typeof(string) }).Invoke(obj, new object[] { rs_ID, infra_ID, rsLogin });
        }

        /// <summary>
        /// Unboxing to int requires the target to return exactly an int; a long or a null result
        /// throws at the cast.
        /// </summary>
        public int SprawdzKth(Int64 rs_ID)
        {
            var asmLoc = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "nfk.dll");
            var assembly = Assembly.LoadFile(asmLoc);
            var type = assembly.GetType("Infra.NFK.Integracje.XInfraIntegration");
            var obj = Activator.CreateInstance(type);
            return (int)type.GetMethod("SprawdzKth", new Type[] { typeof(Int64) }).Invoke(obj, new object[] { rs_ID });
        }
        /// <summary>
        /// Uses the same three-argument signature as ModyfikujKth, but the result is unboxed as int
        /// instead of cast to string.
        /// </summary>
        public int UsunKth(Int64 rs_ID, string infra_ID, string rsLogin)
        {
            var asmLoc = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "nfk.dll");
            var assembly = Assembly.LoadFile(asmLoc);
            var type = assembly.GetType("Infra.NFK.Integracje.XInfraIntegration");
            var obj = Activator.CreateInstance(type);
            return (int)type.GetMethod("UsunKth", new Type[] { typeof(Int64), typeof(string), typeof(string) }).Invoke(obj, new object[] { rs_ID, infra_ID, rsLogin });
        }
        /// <summary>
        /// Switches to Faktura.dll and FakturaIntegration. The eight string arguments are
        /// normalized with NotNullText, while the numbers, including kwota_w_groszach and the three
        /// Int64 ids, pass through with no scaling or range check here.
        /// </summary>
        public int DopiszFakturaNaglowek(
        Int64 rsIdFaktNag,
        string rejestr,
        int nrFaktury,
        int rok,
        int miesiac,
        string dataSprzedazy,
        string dataWystawienia,
        string terminZaplaty,
        Int64 kwota_w_groszach,
        Int64 rsIdKth,
        Int64 rsIdOdb,
        string rsLogin,
        string rsOpisFakt,
        string tekstDodatkowy,
        int rsUjecieID,
        string ujecieNazwa)
        {

            rejestr = rejestr.NotNullText();
            dataSprzedazy = dataSprzedazy.NotNullText();
            dataWystawienia = dataWystawienia.NotNullText();
            terminZaplaty = terminZaplaty.NotNullText();
            rsLogin = rsLogin.NotNullText();
            rsOpisFakt = rsOpisFakt.NotNullText();
            tekstDodatkowy = tekstDodatkowy.NotNullText();
            ujecieNazwa = ujecieNazwa.NotNullText();

            var asmLoc = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Faktura.dll");
            var assembly = Assembly.LoadFile(asmLoc);
            var type = assembly.GetType("Faktura.Integracje.FakturaIntegration");
            var obj = Activator.CreateInstance(type);
            // The sixteen entries of the Type array must mirror the object array position by
            // position. Reordering one without the other picks a different overload or none, or
            // fails with ArgumentException when a boxed value does not fit its parameter type.
            return (int)type.GetMethod("DopiszFakturaNaglowek", new Type[]{typeof(Int64), typeof(string),
	typeof(int),
	typeof(int),
	typeof(int),
	typeof(string),
	typeof(string),
	typeof(string),
	typeof(Int64),
	typeof(Int64),
	typeof(Int64),
	typeof(string),
	typeof(string),
	typeof(string),
	typeof(int),
	typeof(string)}).Invoke(obj, new object[]{rsIdFaktNag, rejestr,
	nrFaktury,
	rok,
	miesiac,
	dataSprzedazy,
	dataWystawienia,
	terminZaplaty,
	kwota_w_groszach,
	rsIdKth,
	rsIdOdb,
	rsLogin,
	rsOpisFakt,
	tekstDodatkowy,
	rsUjecieID,
	ujecieNazwa});
        }

        /// <summary>
        /// Adds a line tied to the header id rsIdNag. Amounts and quantity are forwarded exactly as
        /// the caller computed them; for example, ilosc_razy_100000 = 250000 reaches the target as
        /// 250000, with no division here.
        /// </summary>
        public int DopiszFakturaPozycja(
        Int64 rsIdNag,
        Int64 rsIdFaktPoz,
        Int64 wartVat_w_groszach,
        Int64 cenaJedn_w_groszach,
        Int64 wartoscNetto_w_groszach,
        Int64 ilosc_razy_100000,
        string jednMiary,
        string nazwa,
        int vat,
        string rsLogin,
        int rsUjecieID,
        string ujecieNazwa)
        {
            jednMiary = jednMiary.NotNullText();
            nazwa = nazwa.NotNullText();
            rsLogin = rsLogin.NotNullText();
            ujecieNazwa = ujecieNazwa.NotNullText();

            var asmLoc = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Faktura.dll");
            var assembly = Assembly.LoadFile(asmLoc);
            var type = assembly.GetType("Faktura.Integracje.FakturaIntegration");
            var obj = Activator.CreateInstance(type);
            return (int)type.GetMethod("DopiszFakturaPozycja", new Type[]{typeof(Int64),
	typeof(Int64),
	typeof(Int64),
	typeof(Int64),
	typeof(Int64),
	typeof(Int64),
	typeof(string),
	typeof(string),
	typeof(int),
	typeof(string),
	typeof(int),
	typeof(string)}).Invoke(obj, new object[]{rsIdNag,
	rsIdFaktPoz,
	wartVat_w_groszach,
	cenaJedn_w_groszach,
	wartoscNetto_w_groszach,
	ilosc_razy_100000,
	jednMiary,
	nazwa,
	vat,
	rsLogin,
	rsUjecieID,
	ujecieNazwa});
        }

        /// <summary>
        /// This overload identifies the header by rejestr, nrFaktury, rok and miesiac instead of
        /// rsIdNag. C# chooses between the two overloads by argument count and types.
        /// </summary>
        public int DopiszFakturaPozycja(
            Int64 rsIdFaktPoz,
            string rejestr,
            int nrFaktury,
            int rok,
            int miesiac,
            Int64 wartVat_w_groszach,
            Int64 cenaJedn_w_groszach,
            Int64 wartoscNetto_w_groszach,
            Int64 ilosc_razy_100000,
            string jednMiary,
            string nazwa,
            int vat,
            string rsLogin,
            int rsUjecieID,
            string ujecieNazwa)
        {
            rejestr = rejestr.NotNullText();
            jednMiary = jednMiary.NotNullText();
            nazwa = nazwa.NotNullText();
            rsLogin = rsLogin.NotNullText();
            ujecieNazwa = ujecieNazwa.NotNullText();

            var asmLoc = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Faktura.dll");
            var assembly = Assembly.LoadFile(asmLoc);
            var type = assembly.GetType("Faktura.Integracje.FakturaIntegration");
            var obj = Activator.CreateInstance(type);
            // This list differs from the other overload's by replacing the leading Int64 with
            // Int64, string, int, int, int. Because the counts differ (15 versus 12), each target
            // overload is found without ambiguity.
            return (int)type.GetMethod("DopiszFakturaPozycja", new Type[]{typeof(Int64),
	        typeof(string),
	        typeof(int),
	        typeof(int),
	        typeof(int),
	        typeof(Int64),
	        typeof(Int64),
	        typeof(Int64),
	        typeof(Int64),
	        typeof(string),
	        typeof(string),
	        typeof(int),
	        typeof(string),
	        typeof(int),
	        typeof(string)}).Invoke(obj, new object[]{rsIdFaktPoz,
	        rejestr,
	        nrFaktury,
	        rok,
	        miesiac,
	        wartVat_w_groszach,
	        cenaJedn_w_groszach,
	        wartoscNetto_w_groszach,
	        ilosc_razy_100000,
	        jednMiary,
	        nazwa,
	        vat,
	        rsLogin,
	        rsUjecieID,
        	ujecieNazwa});
        }
        /// <summary>
        /// Takes the same sixteen arguments in the same order as DopiszFakturaNaglowek and
        /// normalizes the same eight strings; only the target method name differs.
        /// </summary>
        public int ModyfikujFakturaNaglowek(
        Int64 rsIdFaktNag,
        string rejestr,
        int nrFaktury,
        int rok,
        int miesiac,
        string dataSprzedazy,
        string dataWystawienia,
        string terminZaplaty,
        Int64 kwota_w_groszach,
        Int64 rsIdKth,
        Int64 rsIdOdb,
        string rsLogin,
        string rsOpisFakt,
        string tekstDodatkowy,
        int rsUjecieID,
        string ujecieNazwa)
        {

            rejestr = rejestr.NotNullText();
            dataSprzedazy = dataSprzedazy.NotNullText();
            dataWystawienia = dataWystawienia.NotNullText();
            terminZaplaty = terminZaplaty.NotNullText();
            rsLogin = rsLogin.NotNullText();
            rsOpisFakt = rsOpisFakt.NotNullText();
            tekstDodatkowy = tekstDodatkowy.NotNullText();
            ujecieNazwa = ujecieNazwa.NotNullText();

            var asmLoc = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Faktura.dll");
            var assembly = Assembly.LoadFile(asmLoc);
            var type = assembly.GetType("Faktura.Integracje.FakturaIntegration");
            var obj = Activator.CreateInstance(type);
            return (int)type.GetMethod("ModyfikujFakturaNaglowek", new Type[]{typeof(Int64),
            typeof(string),
            typeof(int),
            typeof(int),
            typeof(int),
            typeof(string),
            typeof(string),
            typeof(string),
            typeof(Int64),
            typeof(Int64),
            typeof(Int64),
            typeof(string),
            typeof(string),
            typeof(string),
            typeof(int),
            typeof(string)}).Invoke(obj, new object[]{rsIdFaktNag,
            rejestr,
            nrFaktury,
            rok,
            miesiac,
            dataSprzedazy,
            dataWystawienia,
            terminZaplaty,
            kwota_w_groszach,
            rsIdKth,
            rsIdOdb,
            rsLogin,
            rsOpisFakt,
            tekstDodatkowy,
            rsUjecieID,
            ujecieNazwa});
        }

        /// <summary>
        /// rsLogin is not normalized here, so null is forwarded; the int result is whatever the
        /// target returns.
        /// </summary>
        public int UsunFaktura(
Int64 rsIdNag,
string rsLogin)
        {

            var asmLoc = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Faktura.dll");
            var assembly = Assembly.LoadFile(asmLoc);
            var type = assembly.GetType("Faktura.Integracje.FakturaIntegration");
            var obj = Activator.CreateInstance(type);
            return (int)type.GetMethod("UsunFaktura", new Type[] { typeof(Int64), typeof(string) }).Invoke(obj, new object[]{rsIdNag,
rsLogin});
        }
        /// <summary>
        /// Single-argument lookup; the target's int result is returned unchanged, and this class
        /// gives it no meaning.
        /// </summary>
        public int SprawdzFaktura(Int64 rsIdNag)
        {

            var asmLoc = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Faktura.dll");
            var assembly = Assembly.LoadFile(asmLoc);
            var type = assembly.GetType("Faktura.Integracje.FakturaIntegration");
            var obj = Activator.CreateInstance(type);
            return (int)type.GetMethod("SprawdzFaktura", new Type[] { typeof(Int64) }).Invoke(obj, new object[] { rsIdNag });
        }
        /// <summary>
        /// Same pattern as SprawdzFaktura, with rsIdPoz in place of the header id.
        /// </summary>
        public int SprawdzPozycja(Int64 rsIdPoz)
        {

            var asmLoc = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Faktura.dll");
            var assembly = Assembly.LoadFile(asmLoc);
            var type = assembly.GetType("Faktura.Integracje.FakturaIntegration");
            var obj = Activator.CreateInstance(type);
            return (int)type.GetMethod("SprawdzPozycja", new Type[] { typeof(Int64) }).Invoke(obj, new object[] { rsIdPoz });
        }
        /// <summary>
        /// Passes two Int64 ids, rsIdKorNag and rsIdFaktNag, ahead of the other fields. None of the
        /// six string arguments go through NotNullText, so nulls are forwarded as given.
        /// </summary>
        public int DopiszKorektaNaglowek(
                Int64 rsIdKorNag,
    Int64 rsIdFaktNag,
    string rejestr,
        int nrKorekty,
        int rok,
        int miesiac,
        string dataKorekty,
        string terminZaplaty,
        Int64 rsIdKth,
        string rsLogin,
        string rsOpisKor,
        string tekstDodatkowy,
        string przyczynaKorekty)
        {
            var asmLoc = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Faktura.dll");
            var assembly = Assembly.LoadFile(asmLoc);
            var type = assembly.GetType("Faktura.Integracje.FakturaIntegration");
            var obj = Activator.CreateInstance(type);
            // Thirteen types here must match the thirteen values below in order; dataKorekty and
            // terminZaplaty stay strings, so no date parsing happens in this class.
            return (int)type.GetMethod("DopiszKorektaNaglowek", new Type[]{typeof(Int64),
				            typeof(Int64),
				            typeof(string),
				            typeof(int),
				            typeof(int),
				            typeof(int),
				            typeof(string),
				            typeof(string),
				            typeof(Int64),
				            typeof(string),
				            typeof(string),
				            typeof(string),
				            typeof(string)}).Invoke(obj, new object[]{rsIdKorNag,
				            rsIdFaktNag,
				            rejestr,
				            nrKorekty,
				            rok,
				            miesiac,
				            dataKorekty,
				            terminZaplaty,
				            rsIdKth,
				            rsLogin,
				            rsOpisKor,
				            tekstDodatkowy,
				            przyczynaKorekty});
        }
        /// <summary>
        /// Carries three Int64 ids (rsIdKorNag, rsIdKorPoz, rsIdFaktPoz), then the same amount,
        /// quantity, unit, name and vat fields as an invoice line, but without rsUjecieID and
        /// ujecieNazwa. Strings are not normalized.
        /// </summary>
        public int DopiszKorektaPozycja(
        Int64 rsIdKorNag,
        Int64 rsIdKorPoz,
        Int64 rsIdFaktPoz,

        Int64 wartVat_w_groszach,
        Int64 cenaJedn_w_groszach,
        Int64 wartoscNetto_w_groszach,
        Int64 ilosc_razy_100000,
        string jednMiary,
        string nazwa,
        int vat,
        string rsLogin)
        {
            var asmLoc = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Faktura.dll");
            var assembly = Assembly.LoadFile(asmLoc);
            var type = assembly.GetType("Faktura.Integracje.FakturaIntegration");
            var obj = Activator.CreateInstance(type);
            return (int)type.GetMethod("DopiszKorektaPozycja", new Type[]{typeof(Int64),
				        typeof(Int64),
				        typeof(Int64),
				        typeof(Int64),
				        typeof(Int64),
				        typeof(Int64),
					    typeof(Int64),
					    typeof(string),
					    typeof(string),
					    typeof(int),
					    typeof(string)}).Invoke(obj, new object[]{rsIdKorNag,
				        rsIdKorPoz,
				        rsIdFaktPoz,
				        wartVat_w_groszach,
				        cenaJedn_w_groszach,
				        wartoscNetto_w_groszach,
					    ilosc_razy_100000,
					    jednMiary,
					    nazwa,
					    vat,
					    rsLogin});
        }
        /// <summary>
        /// Same thirteen parameters and order as DopiszKorektaNaglowek; only the target method name
        /// changes.
        /// </summary>
        public int ModyfikujKorektaNaglowek(
        Int64 rsIdKorNag,
        Int64 rsIdFaktNag,
        string rejestr,
            int nrKorekty,
            int rok,
            int miesiac,
            string dataKorekty,
            string terminZaplaty,
            Int64 rsIdKth,
            string rsLogin,
            string rsOpisKor,
            string tekstDodatkowy,
            string przyczynaKorekty)
        {
            var asmLoc = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Faktura.dll");
            var assembly = Assembly.LoadFile(asmLoc);
            var type = assembly.GetType("Faktura.Integracje.FakturaIntegration");
            var obj = Activator.CreateInstance(type);
            return (int)type.GetMethod("ModyfikujKorektaNaglowek", new Type[]{typeof(Int64),
				            typeof(Int64),
				            typeof(string),
				            typeof(int),
				            typeof(int),
				            typeof(int),
				            typeof(string),
				            typeof(string),
				            typeof(Int64),
				            typeof(string),
				            typeof(string),
				            typeof(string),
				            typeof(string)}).Invoke(obj, new object[]{rsIdKorNag,
				            rsIdFaktNag,
				            rejestr,
				            nrKorekty,
				            rok,
				            miesiac,
				            dataKorekty,
				            terminZaplaty,
				            rsIdKth,
				            rsLogin,
				            rsOpisKor,
				            tekstDodatkowy,
				            przyczynaKorekty});
        }

        /// <summary>
        /// Mirrors UsunFaktura with a correction header id; rsLogin is forwarded as given.
        /// </summary>
        public int UsunKorekta(

Int64 rsIdKorNag,
string rsLogin)
        {
            var asmLoc = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Faktura.dll");
            var assembly = Assembly.LoadFile(asmLoc);
            var type = assembly.GetType("Faktura.Integracje.FakturaIntegration");
            var obj = Activator.CreateInstance(type);
            return (int)type.GetMethod("UsunKorekta", new Type[] { typeof(Int64), typeof(string) }).Invoke(obj, new object[]{rsIdKorNag,
				            rsLogin});
        }
        /// <summary>
        /// Returns the target's int for a correction header id without interpreting it.
        /// </summary>
        public int SprawdzKorekta(Int64 rsIdKorNag)
        {
            var asmLoc = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Faktura.dll");
            var assembly = Assembly.LoadFile(asmLoc);
            var type = assembly.GetType("Faktura.Integracje.FakturaIntegration");
            var obj = Activator.CreateInstance(type);
            return (int)type.GetMethod("SprawdzKorekta", new Type[] { typeof(Int64) }).Invoke(obj, new object[] { rsIdKorNag });
        }
        /// <summary>
        /// Same as SprawdzKorekta but keyed by a correction line id.
        /// </summary>
        public int SprawdzKorektaPozycja(Int64 rsIdKorPoz)
        {
            var asmLoc = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Faktura.dll");
            var assembly = Assembly.LoadFile(asmLoc);
            var type = assembly.GetType("Faktura.Integracje.FakturaIntegration");
            var obj = Activator.CreateInstance(type);
            return (int)type.GetMethod("SprawdzKorektaPozycja", new Type[] { typeof(Int64) }).Invoke(obj, new object[] { rsIdKorPoz });
        }

        #region IDisposable Members

        /// <summary>
        /// Removes the resolve handler, so later failed loads no longer probe this folder and the
        /// AppDomain stops referencing this instance. Removing a handler that is not subscribed has
        /// no effect, so a second Dispose does nothing, and any exception during removal is
        /// ignored.
        /// </summary>
        public void Dispose()
        {
            try
            {
                AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
            }
            catch
            {
            }
        }

        #endregion


    }



    /// <summary>
    /// Holds the null-to-empty helper that the wrappers above use before forwarding strings.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Maps null to "" and returns any other string, including whitespace, as the same
        /// reference. Example: null gives "", while "  " stays "  ".
        /// </summary>
        public static string NotNullText(this string str)
        {
            return str == null ? "" : str;
        }
    }
}
