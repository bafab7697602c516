// Stand-in for the e-service portal where employees file leave requests, as the payroll part's CntrlEInfra
// (006, Infra.KP.Import.EInfra.Logika) calls it (address: KP parameter EUSLUGI_ADRES): a small HTTP server on 127.0.0.1 keeping the requests in
// wnioski.xml of its folder.
//   GET  wnioski-urlopowe                  -> <Wnioski><Wniosek Id NrEwid TypUmowy NrUmowy KodAbsencji DataOd DataDo
//                                              DataWniosku Opis/>…</Wnioski>, the requests not fetched yet (Status "N")
//   POST wnioski-urlopowe/{id}/pobrany     -> the request was taken into the program (Status "P")
//   POST wnioski-urlopowe/{id}/odrzucony   -> the request was refused, body: the reason (Status "B"); the portal
//                                              e-mails the employee: kept here in poczta.xml
//   POST wnioski-urlopowe/{id}/decyzja     -> body "T" accepted (Status "A") or "N" refused (Status "O")
//   POST poczta/{nrEwid}?temat=…           -> the portal e-mails the employee the body (kept in poczta.xml)
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Stubs.EUslugi
{
	public class SerwerEUslugi : IDisposable
	{
		readonly object blokada = new object();
		HttpListener sluchacz;
		Thread watek;

		public string Folder { get; private set; }
		public int Port { get; private set; }
		public string Adres => "http://127.0.0.1:" + Port + "/";
		public string PlikWnioskow => Path.Combine(Folder, "wnioski.xml");
		public string PlikPoczty => Path.Combine(Folder, "poczta.xml");

		/// <summary>Serwer danych w folderze; port 0 - wolny port</summary>
		public SerwerEUslugi(string folder, int port)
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
		}

		public void Start()
		{
			sluchacz = new HttpListener();
			sluchacz.Prefixes.Add(Adres);
			sluchacz.Start();
			watek = new Thread(Obsluguj) { IsBackground = true, Name = "SerwerEUslugi" };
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
				catch (Exception ex) { Wyslij(k, 500, ex.Message); }
			}
		}

		void Odpowiedz(HttpListenerContext k)
		{
			string[] czesci = k.Request.Url.AbsolutePath.Trim('/').Split('/');
			string tresc;
			using (StreamReader r = new StreamReader(k.Request.InputStream, Encoding.UTF8))
				tresc = r.ReadToEnd();
			lock (blokada)
			{
				if (czesci[0] == "poczta" && czesci.Length == 2 && k.Request.HttpMethod == "POST")
				{
					Poczta(czesci[1], k.Request.QueryString["temat"] ?? "", tresc);
					Wyslij(k, 200, "OK");
					return;
				}
				if (czesci[0] != "wnioski-urlopowe") { Wyslij(k, 404, "Nieznany adres"); return; }
				XDocument d = Wnioski();
				if (czesci.Length == 1 && k.Request.HttpMethod == "GET")
				{
					Wyslij(k, 200, new XElement("Wnioski", d.Root.Elements("Wniosek").Where(w => (string)w.Attribute("Status") == "N")
						.Select(w => new XElement("Wniosek", w.Attributes().Where(a => a.Name != "Status")))).ToString());
					return;
				}
				XElement wniosek = czesci.Length == 3 && k.Request.HttpMethod == "POST"
					? d.Root.Elements("Wniosek").FirstOrDefault(w => (string)w.Attribute("Id") == czesci[1]) : null;
				if (wniosek == null) { Wyslij(k, 404, "Brak wniosku"); return; }
				switch (czesci[2])
				{
					case "pobrany":
						wniosek.SetAttributeValue("Status", "P");
						break;
					case "odrzucony":
						wniosek.SetAttributeValue("Status", "B");
						wniosek.SetAttributeValue("Powod", tresc);
						Poczta((string)wniosek.Attribute("NrEwid"), "Wniosek urlopowy odrzucony", tresc);
						break;
					case "decyzja":
						wniosek.SetAttributeValue("Status", tresc == "T" ? "A" : "O");
						Poczta((string)wniosek.Attribute("NrEwid"), "Decyzja w sprawie wniosku urlopowego",
							tresc == "T" ? "Wniosek zaakceptowany" : "Wniosek odrzucony");
						break;
					default:
						Wyslij(k, 404, "Nieznana operacja " + czesci[2]);
						return;
				}
				d.Save(PlikWnioskow);
				Wyslij(k, 200, "OK");
			}
		}

		XDocument Wnioski() => File.Exists(PlikWnioskow) ? XDocument.Load(PlikWnioskow) : new XDocument(new XElement("Wnioski"));

		void Poczta(string nrEwid, string temat, string tresc)
		{
			XDocument p = File.Exists(PlikPoczty) ? XDocument.Load(PlikPoczty) : new XDocument(new XElement("Poczta"));
			p.Root.Add(new XElement("List", new XAttribute("NrEwid", nrEwid ?? ""), new XAttribute("Temat", temat), tresc));
			p.Save(PlikPoczty);
		}

		/// <summary>Dopisuje wniosek pracownika (Status "N": do pobrania); zwraca jego Id</summary>
		public string DodajWniosek(int nrEwid, string typUmowy, string nrUmowy, string kodAbsencji, DateTime dataOd, DateTime dataDo, string opis = "")
		{
			lock (blokada)
			{
				XDocument d = Wnioski();
				string id = (d.Root.Elements("Wniosek").Count() + 1).ToString();
				d.Root.Add(new XElement("Wniosek", new XAttribute("Id", id), new XAttribute("NrEwid", nrEwid), new XAttribute("TypUmowy", typUmowy),
					new XAttribute("NrUmowy", nrUmowy), new XAttribute("KodAbsencji", kodAbsencji), new XAttribute("DataOd", dataOd.ToString("yyyy-MM-dd")),
					new XAttribute("DataDo", dataDo.ToString("yyyy-MM-dd")), new XAttribute("DataWniosku", DateTime.Today.ToString("yyyy-MM-dd")),
					new XAttribute("Opis", opis ?? ""), new XAttribute("Status", "N")));
				d.Save(PlikWnioskow);
				return id;
			}
		}

		/// <summary>Status wniosku: N do pobrania, P pobrany, B odrzucony jako błędny, A zaakceptowany, O odrzucony</summary>
		public string Status(string id)
		{
			lock (blokada)
				return (string)Wnioski().Root.Elements("Wniosek").FirstOrDefault(w => (string)w.Attribute("Id") == id)?.Attribute("Status");
		}

		/// <summary>Listy wysłane pracownikom (elementy List: NrEwid, Temat, treść)</summary>
		public XElement[] Listy()
		{
			lock (blokada)
				return File.Exists(PlikPoczty) ? XDocument.Load(PlikPoczty).Root.Elements().ToArray() : new XElement[0];
		}

		static void Wyslij(HttpListenerContext k, int status, string odpowiedz)
		{
			byte[] b = Encoding.UTF8.GetBytes(odpowiedz);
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
