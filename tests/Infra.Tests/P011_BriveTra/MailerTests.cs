/*
 * Sends mail through Mailer to a local SMTP server that records what it receives. The first test
 * sends HTML with an inline JPEG and a copy address. It checks the envelope recipients, the
 * headers and the base64 image body. The second test checks that a malformed recipient address
 * throws FormatException without reaching the port-1 server.
 */
using System;
using System.IO;
using BriveTra;
using Stubs.Smtp;
using Xunit;

namespace Infra.Tests.P011_BriveTra
{
	public class MailerTests
	{
		[Fact]
		public void Wiadomosc_HTML_z_obrazkiem_i_kopia_dochodzi_cala()
		{
			string folder = Path.Combine(Path.GetTempPath(), "smtp-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string jpg = Path.Combine(folder, "logo.jpg");
			// Just enough bytes to carry JPEG start and end markers; only the base64 form of these
			// bytes is compared later.
			File.WriteAllBytes(jpg, new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3, 0xFF, 0xD9 });

			// Created with port 0; the real port is read from serwer.Port after Start.
			using (SerwerSmtp serwer = new SerwerSmtp(folder, 0))
			{
				serwer.Start();
				Mailer mailer = new Mailer(new Ustawienia { serwerSMTP = "127.0.0.1", portSMTP = serwer.Port, adresZwrotny = "biuro@firma.example" });

				// An empty string return means success; the copy address is the last argument.
				Assert.Equal("", mailer.WyslijEMailHTML("klient@odbiorca.example", "Przypomnienie", "<p>Prosimy o zaplate</p>", jpg, true, "", "kopia@firma.example"));

				OdebranaWiadomosc w = Assert.Single(serwer.Odebrane);
				// The copy address is an envelope recipient as well as a Cc header.
				Assert.Equal(new[] { "klient@odbiorca.example", "kopia@firma.example" }, w.Odbiorcy);
				Assert.Matches("(?m)^Cc: .*kopia@firma.example", w.Tresc);
				Assert.Matches("(?mi)^Content-Type: text/html", w.Tresc);
				Assert.Contains("<p>Prosimy o zaplate</p>", w.Tresc);
				Assert.Matches("(?mi)^Content-Type: image/jpeg", w.Tresc);
				// The image is referenced as obrazek.jpg whatever its file is called.
				Assert.Matches("(?mi)^Content-ID: <obrazek.jpg>", w.Tresc);
				Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(jpg)), w.Tresc);
			}
		}

		[Fact]
		public void Zly_adres_daje_FormatException_przed_wysylka()
		{
			Mailer mailer = new Mailer(new Ustawienia { serwerSMTP = "127.0.0.1", portSMTP = 1, adresZwrotny = "biuro@firma.example" });

			Assert.Throws<FormatException>(() => mailer.WyslijEMailHTML("klient.odbiorca.example", "T", "<p>x</p>", "", false));
		}
	}
}
