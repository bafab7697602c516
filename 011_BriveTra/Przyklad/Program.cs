// Przykład części wywołującego (tak jak 003 CRM): ustawienia skrzynki nadawcy -> Mailer ->
// jedna wiadomość HTML z obrazkiem w treści i kopią (CC), wysłana przez serwer SMTP na 127.0.0.1.
// mono bin/BriveTra.Przyklad.exe [port=2525]
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace BriveTra.Przyklad
{
	static class Program
	{
		static int Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 2525;

			// obrazek JPG wstawiany w treść wiadomości
			string obrazek = Path.Combine(Path.GetTempPath(), "brivetra-przyklad.jpg");
			using (Bitmap bitmapa = new Bitmap(120, 40))
			{
				using (Graphics g = Graphics.FromImage(bitmapa))
					g.Clear(Color.SteelBlue);
				bitmapa.Save(obrazek, ImageFormat.Jpeg);
			}

			Ustawienia ustawienia = new Ustawienia
			{
				serwerSMTP = "127.0.0.1",
				portSMTP = port,
				adresZwrotny = "biuro@firma.example",
				login = "",
				haslo = "",
				polaczenieSSL = false
			};
			Mailer mailer = new Mailer(ustawienia);

			Console.WriteLine("Wysyłka przez 127.0.0.1:" + port + ": od biuro@firma.example do klient@odbiorca.example, kopia (CC) ksiegowosc@firma.example, obrazek " + obrazek);
			string status = mailer.WyslijEMailHTML("klient@odbiorca.example", "Przypomnienie o zapłacie",
				"<p>Prosimy o zapłatę faktury <b>FV/1/2024</b>.</p>", obrazek,
				true, "", "ksiegowosc@firma.example", false);

			// pusty ciąg - wysłano, inaczej treść błędu
			Console.WriteLine(status == "" ? "Wysłano." : "Błąd wysyłki: " + status);
			return status == "" ? 0 : 1;
		}
	}
}
