// Stand-in for the shop's web API that CRM's Quavalin integration (QuavalinClient) calls: a small HTTP server on
// 127.0.0.1 answering GET api/orders/frontend/orders/GetOrders?create_date=yyyy-MM-dd. The orders of a day are
// kept in the folder as <yyyy-MM-dd>.json, a JSON array of orders; the answer is
// {"success":{"message":"OK","rows":[...],"count":n}}, with no rows for a day without a file. A request without
// the AuthToken header given to the constructor gets 401, any other path 404.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace Stubs.Quavalin
{
	public class SerwerQuavalin : IDisposable
	{
		const string Sciezka = "/api/orders/frontend/orders/GetOrders";
		readonly string token;
		HttpListener sluchacz;
		Thread watek;

		public string Folder { get; private set; }
		public int Port { get; private set; }
		public string Adres => "http://127.0.0.1:" + Port + "/";

		/// <summary>Serwer zamówień z folderu; port 0 - wolny port; token - wymagany nagłówek AuthToken</summary>
		public SerwerQuavalin(string folder, int port, string token)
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
			this.token = token;
		}

		/// <summary>Zapisuje zamówienia dnia (tablica JSON)</summary>
		public void ZapiszZamowienia(DateTime dzien, string json)
		{
			File.WriteAllText(Path.Combine(Folder, dzien.ToString("yyyy-MM-dd") + ".json"), json);
		}

		public void Start()
		{
			sluchacz = new HttpListener();
			sluchacz.Prefixes.Add(Adres);
			sluchacz.Start();
			watek = new Thread(Obsluguj) { IsBackground = true, Name = "SerwerQuavalin" };
			watek.Start();
		}

		void Obsluguj()
		{
			while (sluchacz != null && sluchacz.IsListening)
			{
				HttpListenerContext k;
				try { k = sluchacz.GetContext(); }
				catch (Exception) { return; }
				try { Odpowiedz(k); }
				catch (Exception e) { Wyslij(k.Response, 500, "{\"error\":" + JToken.FromObject(e.Message) + "}"); }
			}
		}

		void Odpowiedz(HttpListenerContext k)
		{
			if (k.Request.HttpMethod != "GET" || k.Request.Url.AbsolutePath != Sciezka)
			{
				Wyslij(k.Response, 404, "{\"error\":\"not found\"}");
				return;
			}
			if (k.Request.Headers["AuthToken"] != token)
			{
				Wyslij(k.Response, 401, "{\"error\":\"unauthorized\"}");
				return;
			}
			DateTime dzien;
			if (!DateTime.TryParseExact(k.Request.QueryString["create_date"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dzien))
			{
				Wyslij(k.Response, 400, "{\"error\":\"create_date\"}");
				return;
			}
			string plik = Path.Combine(Folder, dzien.ToString("yyyy-MM-dd") + ".json");
			JArray wiersze = File.Exists(plik) ? JArray.Parse(File.ReadAllText(plik)) : new JArray();
			JObject wynik = new JObject(new JProperty("success", new JObject(
				new JProperty("message", "OK"), new JProperty("rows", wiersze), new JProperty("count", wiersze.Count))));
			Wyslij(k.Response, 200, wynik.ToString());
		}

		static void Wyslij(HttpListenerResponse odp, int status, string json)
		{
			byte[] b = Encoding.UTF8.GetBytes(json);
			odp.StatusCode = status;
			odp.ContentType = "application/json; charset=utf-8";
			odp.ContentLength64 = b.Length;
			odp.OutputStream.Write(b, 0, b.Length);
			odp.Close();
		}

		public void Dispose()
		{
			HttpListener s = sluchacz;
			sluchacz = null;
			if (s != null) s.Close();
		}
	}
}
