// Stand-in for the mail (SMTP) server that BriveTra.Mailer sends through: a minimal SMTP server on
// 127.0.0.1 (EHLO/HELO, MAIL FROM, RCPT TO, DATA, RSET, NOOP, QUIT; STARTTLS and AUTH are not
// offered). Each message is stored whole, as received after DATA, in an .eml file, preceded by
// its envelope (X-Koperta-Od / X-Koperta-Do lines).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs.Smtp
{
	/// <summary>
	/// Jedna odebrana wiadomość: koperta (nadawca, odbiorcy z RCPT TO), treść po DATA i plik .eml.
	/// </summary>
	public class OdebranaWiadomosc
	{
		public string Nadawca { get; set; }
		public List<string> Odbiorcy { get; set; }
		public string Tresc { get; set; }
		public string Plik { get; set; }
	}

	/// <summary>
	/// Serwer SMTP na 127.0.0.1; port 0 - wolny port wybrany przez system (Port po Start()).
	/// </summary>
	public class SerwerSmtp : IDisposable
	{
		// ISO-8859-1 przenosi każdy bajt wiadomości bez zmian (treść 8-bitowa trafia do pliku tak, jak przyszła).
		static readonly Encoding Bajty = Encoding.GetEncoding("ISO-8859-1");

		TcpListener sluchacz;
		Thread watek;
		volatile bool dziala;
		int licznik;
		readonly List<OdebranaWiadomosc> odebrane = new List<OdebranaWiadomosc>();

		public string Folder { get; private set; }
		public int Port { get; private set; }

		/// <summary>
		/// Wołane po zapisaniu każdej wiadomości.
		/// </summary>
		public event Action<OdebranaWiadomosc> Odebrano;

		public SerwerSmtp(string folder, int port)
		{
			Folder = folder;
			Port = port;
		}

		public OdebranaWiadomosc[] Odebrane
		{
			get { lock (odebrane) return odebrane.ToArray(); }
		}

		public void Start()
		{
			Directory.CreateDirectory(Folder);
			sluchacz = new TcpListener(IPAddress.Loopback, Port);
			sluchacz.Start();
			Port = ((IPEndPoint)sluchacz.LocalEndpoint).Port;
			dziala = true;
			watek = new Thread(Przyjmuj) { IsBackground = true, Name = "SerwerSmtp" };
			watek.Start();
		}

		public void Dispose()
		{
			dziala = false;
			if (sluchacz != null)
				sluchacz.Stop();
		}

		void Przyjmuj()
		{
			while (dziala)
			{
				TcpClient klient;
				try
				{
					klient = sluchacz.AcceptTcpClient();
				}
				catch (SocketException)
				{
					return;
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				new Thread(() => Obsluz(klient)) { IsBackground = true }.Start();
			}
		}

		void Obsluz(TcpClient klient)
		{
			using (klient)
			using (NetworkStream strumien = klient.GetStream())
			{
				StreamReader czytnik = new StreamReader(strumien, Bajty, false);
				StreamWriter pisarz = new StreamWriter(strumien, Bajty) { NewLine = "\r\n", AutoFlush = true };
				string nadawca = null;
				List<string> odbiorcy = new List<string>();

				try
				{
					pisarz.WriteLine("220 127.0.0.1 SMTP (stand-in) gotowy");
					string linia;
					while ((linia = czytnik.ReadLine()) != null)
					{
						string polecenie = linia.Length >= 4 ? linia.Substring(0, 4).ToUpperInvariant() : linia.ToUpperInvariant();

						if (polecenie == "EHLO")
						{
							pisarz.WriteLine("250-127.0.0.1");
							pisarz.WriteLine("250 8BITMIME");
						}
						else if (polecenie == "HELO")
						{
							pisarz.WriteLine("250 127.0.0.1");
						}
						else if (linia.ToUpperInvariant().StartsWith("STARTTLS"))
						{
							pisarz.WriteLine("454 4.7.0 TLS not available");
						}
						else if (linia.ToUpperInvariant().StartsWith("MAIL FROM:"))
						{
							nadawca = Adres(linia.Substring(10));
							odbiorcy.Clear();
							pisarz.WriteLine("250 2.1.0 OK");
						}
						else if (linia.ToUpperInvariant().StartsWith("RCPT TO:"))
						{
							if (nadawca == null)
							{
								pisarz.WriteLine("503 5.5.1 MAIL FROM first");
							}
							else
							{
								odbiorcy.Add(Adres(linia.Substring(8)));
								pisarz.WriteLine("250 2.1.5 OK");
							}
						}
						else if (polecenie == "DATA")
						{
							if (nadawca == null || odbiorcy.Count == 0)
							{
								pisarz.WriteLine("503 5.5.1 RCPT TO first");
								continue;
							}
							pisarz.WriteLine("354 End data with <CR><LF>.<CR><LF>");
							StringBuilder tresc = new StringBuilder();
							while ((linia = czytnik.ReadLine()) != null && linia != ".")
							{
								// Kropka na początku linii jest podwajana przez nadawcę (RFC 5321 4.5.2).
								tresc.Append(linia.StartsWith(".") ? linia.Substring(1) : linia).Append("\r\n");
							}
							OdebranaWiadomosc wiadomosc = Zapisz(nadawca, odbiorcy, tresc.ToString());
							pisarz.WriteLine("250 2.0.0 OK " + Path.GetFileName(wiadomosc.Plik));
							nadawca = null;
							odbiorcy = new List<string>();
						}
						else if (polecenie == "RSET")
						{
							nadawca = null;
							odbiorcy.Clear();
							pisarz.WriteLine("250 2.0.0 OK");
						}
						else if (polecenie == "NOOP")
						{
							pisarz.WriteLine("250 2.0.0 OK");
						}
						else if (polecenie == "QUIT")
						{
							pisarz.WriteLine("221 2.0.0 Bye");
							return;
						}
						else
						{
							pisarz.WriteLine("502 5.5.2 Command not implemented");
						}
					}
				}
				catch (IOException)
				{
					// klient zerwał połączenie
				}
			}
		}

		/// <summary>
		/// "&lt;a@b.pl&gt; SIZE=10" -> "a@b.pl".
		/// </summary>
		static string Adres(string argument)
		{
			string a = argument.Trim();
			int od = a.IndexOf('<');
			int doZnaku = a.IndexOf('>');
			if (od >= 0 && doZnaku > od)
				return a.Substring(od + 1, doZnaku - od - 1);
			int spacja = a.IndexOf(' ');
			return spacja > 0 ? a.Substring(0, spacja) : a;
		}

		OdebranaWiadomosc Zapisz(string nadawca, List<string> odbiorcy, string tresc)
		{
			int nr = Interlocked.Increment(ref licznik);
			string plik = Path.Combine(Folder, DateTime.Now.ToString("yyyyMMdd-HHmmss") + "-" + Port + "-" + nr + ".eml");
			StringBuilder eml = new StringBuilder();
			eml.Append("X-Koperta-Od: <").Append(nadawca).Append(">\r\n");
			foreach (string odbiorca in odbiorcy)
				eml.Append("X-Koperta-Do: <").Append(odbiorca).Append(">\r\n");
			eml.Append(tresc);
			File.WriteAllText(plik, eml.ToString(), Bajty);

			OdebranaWiadomosc wiadomosc = new OdebranaWiadomosc { Nadawca = nadawca, Odbiorcy = new List<string>(odbiorcy), Tresc = tresc, Plik = plik };
			lock (odebrane)
				odebrane.Add(wiadomosc);
			Action<OdebranaWiadomosc> zdarzenie = Odebrano;
			if (zdarzenie != null)
				zdarzenie(wiadomosc);
			return wiadomosc;
		}
	}
}
