// Stand-in for the MDF web service (WebAPI.asmx, SOAP 1.1 over HTTP) that Faktura's CntrlIntegracje calls:
// a small HTTP server on 127.0.0.1 answering the two operations the code uses.
// MDFDopiszModyfikujKontrahenta stores the contractor in kontrahenci.xml (keyed by Identyfikator) and answers
// "DOPISANO" or "ZMODYFIKOWANO"; MDFDajFakturyWystawioneWMiesiacu answers with the invoices of faktury.xml
// (MDFFaktura elements) of the register, month and year asked for. Both check the login given to the constructor.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Stubs.MDF
{
	/// <summary>
	/// Imitates a SOAP web service over HttpListener on the loopback address: a background thread
	/// takes each request, parses its body and treats the first element under soap:Body as the
	/// operation. When a login array was given, the four credential elements must match it in order
	/// before anything is done. Under one lock, a contractor is added or replaced by its
	/// Identyfikator in kontrahenci.xml, or invoices in faktury.xml are filtered by register, month
	/// and year. Exceptions come back as SOAP faults with status 500. DodajFakture and Kontrahenci
	/// let the host seed invoices and read stored contractors.
	/// </summary>
	public class SerwerMDF : IDisposable
	{
		public static readonly XNamespace Ns = "http://www.kontrahenci-webapi.example/WebAPI/";
		static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

		readonly object blokada = new object();
		readonly string[] login;
		HttpListener sluchacz;
		Thread watek;

		public string Folder { get; private set; }
		public int Port { get; private set; }
		public string Adres => "http://127.0.0.1:" + Port + "/WebAPI.asmx";
		public string PlikKontrahentow => Path.Combine(Folder, "kontrahenci.xml");
		public string PlikFaktur => Path.Combine(Folder, "faktury.xml");

		/// <summary>
		/// Serwer danych w folderze; port 0 - wolny port; login: MDFUser, MDFUserPassword, MDFAPIUser,
		/// MDFAPIUserPassword, jakich wymaga (null - każdy)
		/// </summary>
		public SerwerMDF(string folder, int port, string[] login = null)
		{
			Folder = folder;
			Directory.CreateDirectory(folder);
			if (port == 0)
			{
				TcpListener t = new TcpListener(IPAddress.Loopback, 0);
				t.Start();
				port = ((IPEndPoint)t.LocalEndpoint).Port;
				t.Stop();
			}
			Port = port;
			this.login = login;
		}

		public void Start()
		{
			sluchacz = new HttpListener();
			sluchacz.Prefixes.Add("http://127.0.0.1:" + Port + "/");
			sluchacz.Start();
			watek = new Thread(Obsluguj) { IsBackground = true, Name = "SerwerMDF" };
			watek.Start();
		}

		void Obsluguj()
		{
			while (sluchacz != null && sluchacz.IsListening)
			{
				HttpListenerContext k;
				try { k = sluchacz.GetContext(); }
				catch { return; }
				try { Odpowiedz(k); }
				catch (Exception ex) { Wyslij(k, 500, Blad(ex.Message)); }
			}
		}

		void Odpowiedz(HttpListenerContext k)
		{
			XDocument zadanie;
			using (StreamReader r = new StreamReader(k.Request.InputStream, Encoding.UTF8))
				zadanie = XDocument.Parse(r.ReadToEnd());
			XElement operacja = zadanie.Root.Element(Soap + "Body").Elements().First();
			string Par(string n) => (string)operacja.Element(Ns + n) ?? "";
			if (login != null && !login.SequenceEqual(new[] { Par("MDFUser"), Par("MDFUserPassword"), Par("MDFAPIUser"), Par("MDFAPIUserPassword") }))
			{
				if (operacja.Name.LocalName == "MDFDopiszModyfikujKontrahenta")
					Wyslij(k, 200, Wynik(operacja.Name.LocalName, "Błędny login lub hasło"));
				else
					Wyslij(k, 500, Blad("Błędny login lub hasło"));
				return;
			}
			lock (blokada)
			{
				switch (operacja.Name.LocalName)
				{
					case "MDFDopiszModyfikujKontrahenta":
						Wyslij(k, 200, Wynik(operacja.Name.LocalName, ZapiszKontrahenta(operacja.Element(Ns + "kontrah"))));
						break;
					case "MDFDajFakturyWystawioneWMiesiacu":
						Wyslij(k, 200, Wynik(operacja.Name.LocalName, DajFaktury(Par("rejestr"), int.Parse(Par("mies")), int.Parse(Par("rok")))));
						break;
					default:
						Wyslij(k, 500, Blad("Nieznana operacja " + operacja.Name.LocalName));
						break;
				}
			}
		}

		/// <summary>Dopisuje kontrahenta albo zmienia tego o tym samym identyfikatorze</summary>
		string ZapiszKontrahenta(XElement kontrah)
		{
			string id = (string)kontrah?.Element(Ns + "Identyfikator");
			if (string.IsNullOrWhiteSpace(id)) return "Brak identyfikatora kontrahenta";
			XDocument d = File.Exists(PlikKontrahentow) ? XDocument.Load(PlikKontrahentow) : new XDocument(new XElement(Ns + "Kontrahenci"));
			XElement nowy = new XElement(Ns + "MDFKontrahent", kontrah.Elements());
			XElement byly = d.Root.Elements(Ns + "MDFKontrahent").FirstOrDefault(e => (string)e.Element(Ns + "Identyfikator") == id);
			if (byly != null) byly.ReplaceWith(nowy); else d.Root.Add(nowy);
			d.Save(PlikKontrahentow);
			return byly != null ? "ZMODYFIKOWANO" : "DOPISANO";
		}

		/// <summary>Faktury rejestru wystawione w miesiącu (elementy MDFFaktura pliku faktur)</summary>
		object[] DajFaktury(string rejestr, int mies, int rok)
		{
			if (!File.Exists(PlikFaktur)) return new object[0];
			return XDocument.Load(PlikFaktur).Root.Elements(Ns + "MDFFaktura")
				.Where(f => (string)f.Element(Ns + "rejestr") == rejestr && (int?)f.Element(Ns + "miesSprzedazy") == mies
					&& (int?)f.Element(Ns + "rokSprzedazy") == rok)
				.Select(f => (object)new XElement(f)).ToArray();
		}

		/// <summary>Kontrahenci zapisani dotąd (elementy MDFKontrahent)</summary>
		public XElement[] Kontrahenci()
		{
			lock (blokada)
				return File.Exists(PlikKontrahentow) ? XDocument.Load(PlikKontrahentow).Root.Elements().ToArray() : new XElement[0];
		}

		/// <summary>Dopisuje fakturę (element MDFFaktura) do faktur, które serwer wydaje</summary>
		public void DodajFakture(XElement faktura)
		{
			lock (blokada)
			{
				XDocument d = File.Exists(PlikFaktur) ? XDocument.Load(PlikFaktur) : new XDocument(new XElement(Ns + "Faktury"));
				d.Root.Add(faktura);
				d.Save(PlikFaktur);
			}
		}

		static XDocument Koperta(object tresc) => new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", tresc)));

		static XDocument Wynik(string operacja, object wynik) =>
			Koperta(new XElement(Ns + (operacja + "Response"), new XElement(Ns + (operacja + "Result"), wynik)));

		static XDocument Blad(string komunikat) =>
			Koperta(new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", komunikat)));

		static void Wyslij(HttpListenerContext k, int status, XDocument odpowiedz)
		{
			byte[] b = Encoding.UTF8.GetBytes(odpowiedz.Declaration + odpowiedz.ToString(SaveOptions.DisableFormatting));
			k.Response.StatusCode = status;
			k.Response.ContentType = "text/xml; charset=utf-8";
			k.Response.ContentLength64 = b.Length;
			k.Response.OutputStream.Write(b, 0, b.Length);
			k.Response.Close();
		}

		public void Dispose()
		{
			HttpListener s = sluchacz;
			sluchacz = null;
			try { s?.Stop(); s?.Close(); } catch { }
		}
	}
}
