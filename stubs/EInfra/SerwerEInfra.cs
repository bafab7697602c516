// Stand-in for the EInfra web portal (the client's web page where invoices are issued), as 007's Infra.XInfra.EInfra.Import and
// .Eksport call it (UtilParams of EINFRA: ADRES, UZYTKOWNIK, HASLO, sent as HTTP Basic; a wrong login gets 401): a small HTTP server
// on 127.0.0.1 keeping its data in portal.xml of its folder (a DataSet with schema).
//   GET  kontrahenci      -> DataSet XML with schema, table Kontrahenci: the contractors added or changed on the page not handed out yet
//   GET  faktury          -> DataSet XML with schema, tables FaktNag and FaktPoz: the invoices not handed out yet, with their lines
//   POST eksport/{table}  -> the table sent by the program (body: WHERE line, column line, value lines), kept in {table}.txt
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs.EInfra
{
	public class SerwerEInfra : IDisposable
	{
		readonly object blokada = new object();
		readonly string konto;
		HttpListener sluchacz;
		Thread watek;

		public string Folder { get; private set; }
		public int Port { get; private set; }
		public string Adres => "http://127.0.0.1:" + Port + "/";
		public string PlikDanych => Path.Combine(Folder, "portal.xml");

		/// <summary>Portal w folderze; port 0 - wolny port; konto klienta na portalu</summary>
		public SerwerEInfra(string folder, int port, string uzytkownik, string haslo)
		{
			Folder = folder;
			Directory.CreateDirectory(folder);
			konto = Convert.ToBase64String(Encoding.UTF8.GetBytes(uzytkownik + ":" + haslo));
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
			watek = new Thread(Obsluguj) { IsBackground = true, Name = "SerwerEInfra" };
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
			if (k.Request.Headers["Authorization"] != "Basic " + konto) { Wyslij(k, 401, "Błędny użytkownik lub hasło"); return; }
			string[] czesci = k.Request.Url.AbsolutePath.Trim('/').Split('/');
			string tresc;
			using (StreamReader r = new StreamReader(k.Request.InputStream, Encoding.UTF8))
				tresc = r.ReadToEnd();
			lock (blokada)
			{
				DataSet d = Dane();
				if (k.Request.HttpMethod == "GET" && czesci.Length == 1 && (czesci[0] == "kontrahenci" || czesci[0] == "faktury"))
				{
					DataSet wynik = new DataSet("Portal");
					if (czesci[0] == "kontrahenci")
						Wydaj(d.Tables["Kontrahenci"], "Pobrany", wynik);
					else
					{
						DataRow[] nag = Wydaj(d.Tables["FaktNag"], "Pobrana", wynik);
						DataTable poz = wynik.Tables.Add("FaktPoz");
						foreach (DataColumn c in d.Tables["FaktPoz"].Columns) poz.Columns.Add(c.ColumnName, c.DataType);
						foreach (DataRow p in d.Tables["FaktPoz"].Rows)
							if (nag.Any(n => new[] { "Rejestr", "NrFaktury", "RokSprzedazy", "MiesSprzedazy", "Korekta" }.All(c => n[c].Equals(p[c]))))
								poz.Rows.Add(p.ItemArray);
					}
					d.WriteXml(PlikDanych, XmlWriteMode.WriteSchema);
					StringWriter w = new StringWriter();
					wynik.WriteXml(w, XmlWriteMode.WriteSchema);
					Wyslij(k, 200, w.ToString());
					return;
				}
				if (k.Request.HttpMethod == "POST" && czesci.Length == 2 && czesci[0] == "eksport")
				{
					File.WriteAllText(Path.Combine(Folder, Path.GetFileName(czesci[1]) + ".txt"), tresc, Encoding.UTF8);
					Wyslij(k, 200, "OK");
					return;
				}
				Wyslij(k, 404, "Nieznany adres");
			}
		}

		/// <summary>Wiersze tabeli jeszcze nie wydane (kolumna znacznika): kopiowane do zbioru wynik bez znacznika i oznaczane jako wydane</summary>
		static DataRow[] Wydaj(DataTable tab, string znacznik, DataSet wynik)
		{
			DataTable t = wynik.Tables.Add(tab.TableName);
			foreach (DataColumn c in tab.Columns)
				if (c.ColumnName != znacznik) t.Columns.Add(c.ColumnName, c.DataType);
			DataRow[] wiersze = tab.Rows.Cast<DataRow>().Where(r => !(bool)r[znacznik]).ToArray();
			foreach (DataRow r in wiersze)
			{
				t.Rows.Add(t.Columns.Cast<DataColumn>().Select(c => r[c.ColumnName]).ToArray());
				r[znacznik] = true;
			}
			return wiersze;
		}

		DataSet Dane()
		{
			DataSet d = new DataSet("Portal");
			if (File.Exists(PlikDanych))
			{
				d.ReadXml(PlikDanych, XmlReadMode.ReadSchema);
				return d;
			}
			DataTable k = d.Tables.Add("Kontrahenci");
			foreach (string c in new[] { "SySlowRdAnal", "SlAnal", "NazwaSkr", "Nazwa1", "Nazwa2", "Nazwa3", "Nazwa4", "Nazwa5", "Nazwa6", "Miasto", "Ulica",
				"KodPoczt", "Regon", "NIPNIPUE", "NIPKlucz", "PESEL" })
				k.Columns.Add(c, typeof(string)).DefaultValue = "";
			k.Columns.Add("Pobrany", typeof(bool)).DefaultValue = false;
			DataTable n = d.Tables.Add("FaktNag");
			n.Columns.Add("Rejestr", typeof(string));
			n.Columns.Add("NrFaktury", typeof(int));
			n.Columns.Add("RokSprzedazy", typeof(int));
			n.Columns.Add("MiesSprzedazy", typeof(int));
			n.Columns.Add("Korekta", typeof(bool));
			n.Columns.Add("Odbiera", typeof(string));
			n.Columns.Add("PlatnikKlucz", typeof(string));
			n.Columns.Add("DataWystawienia", typeof(DateTime));
			n.Columns.Add("DataSprzedazy", typeof(DateTime));
			n.Columns.Add("TerminZaplaty", typeof(DateTime));
			n.Columns.Add("Pobrana", typeof(bool)).DefaultValue = false;
			DataTable p = d.Tables.Add("FaktPoz");
			p.Columns.Add("Rejestr", typeof(string));
			p.Columns.Add("NrFaktury", typeof(int));
			p.Columns.Add("RokSprzedazy", typeof(int));
			p.Columns.Add("MiesSprzedazy", typeof(int));
			p.Columns.Add("Korekta", typeof(bool));
			p.Columns.Add("Lp", typeof(int));
			p.Columns.Add("Netto", typeof(decimal));
			p.Columns.Add("VAT", typeof(decimal));
			p.Columns.Add("Brutto", typeof(decimal));
			p.Columns.Add("ProcentVAT", typeof(decimal));
			p.Columns.Add("Zwolniona", typeof(bool)).DefaultValue = false;
			p.Columns.Add("NiePodlega", typeof(bool)).DefaultValue = false;
			return d;
		}

		/// <summary>Kontrahent dopisany albo zmieniony na stronie (kolumny tabeli Kontrahenci: nazwa - wartość)</summary>
		public void DodajKontrahenta(params string[] kolumnyWartosci)
		{
			lock (blokada)
			{
				DataSet d = Dane();
				DataRow r = d.Tables["Kontrahenci"].NewRow();
				for (int i = 0; i + 1 < kolumnyWartosci.Length; i += 2)
					r[kolumnyWartosci[i]] = kolumnyWartosci[i + 1];
				d.Tables["Kontrahenci"].Rows.Add(r);
				d.WriteXml(PlikDanych, XmlWriteMode.WriteSchema);
			}
		}

		/// <summary>Faktura wystawiona na stronie z pozycjami (netto, procent VAT; VAT i brutto liczone z nich, zaokrąglone do grosza)</summary>
		public void DodajFakture(string rejestr, int nr, DateTime dataWystawienia, string odbiera, string platnikKlucz, params decimal[] nettoProcent)
		{
			lock (blokada)
			{
				DataSet d = Dane();
				d.Tables["FaktNag"].Rows.Add(rejestr, nr, dataWystawienia.Year, dataWystawienia.Month, false, odbiera, platnikKlucz, dataWystawienia,
					dataWystawienia, dataWystawienia.AddDays(14), false);
				for (int i = 0; i + 1 < nettoProcent.Length; i += 2)
				{
					decimal vat = Math.Round(nettoProcent[i] * nettoProcent[i + 1] / 100, 2);
					d.Tables["FaktPoz"].Rows.Add(rejestr, nr, dataWystawienia.Year, dataWystawienia.Month, false, i / 2 + 1, nettoProcent[i], vat,
						nettoProcent[i] + vat, nettoProcent[i + 1], false, false);
				}
				d.WriteXml(PlikDanych, XmlWriteMode.WriteSchema);
			}
		}

		/// <summary>Tabela wysłana przez program (treść) albo null</summary>
		public string Wyslana(string tabela)
		{
			string plik = Path.Combine(Folder, tabela + ".txt");
			lock (blokada)
				return File.Exists(plik) ? File.ReadAllText(plik, Encoding.UTF8) : null;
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
