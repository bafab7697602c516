using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Infra.Formy;
using Xunit;

namespace Infra.Tests.P012
{
    /// <summary>Funkcje modułu Faktura (012): plik JPK_FA, wymiana z MDF, integracja faktur</summary>
    public class FakturaTests
    {
        static readonly int Rok = DateTime.Today.Year;

        public FakturaTests() => Assert.Equal("ADMIN", Srodowisko.Upr.Login);

        /// <summary>Tytuł i treść okna komunikatu (treść komunikatu Mono trzyma w polu msgbox_text)</summary>
        static string Komunikat(Form m) => m.Text + ": " + (m.GetType().GetField("msgbox_text",
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(m) ?? Okna.Tekst(m));

        [Fact]
        public void PlikJPK_FAZaStyczenZgodnyZeSchematem()
        {
            string plik = Path.Combine(Path.GetTempPath(), "p012_jpk_fa.xml");
            File.Delete(plik);
            string komunikat = null;
            Srodowisko.Uruchom("FAKTURA: Plik JPK_FA", f =>
            {
                Okna.K<NumBox>(f, "nbxMiesiacOd").Wartosc = 1;
                Okna.K<NumBox>(f, "nbxMiesiacDo").Wartosc = 1;
                Okna.K<NumBox>(f, "nbxRokOd").Wartosc = Rok;
                Okna.K<NumBox>(f, "nbxRokDo").Wartosc = Rok;
                Okna.K<TxtBox>(f, "tbxPlik").Text = plik;
                Okna.K<Button>(f, "btnOk").PerformClick();
            }, m => { komunikat = Komunikat(m); m.Close(); });
            Assert.Equal("Komunikat: Plik JPK został utworzony.", komunikat);
            XmlDocument jpk = new XmlDocument();
            jpk.Load(plik);
            Assert.Empty(new ETw.Forms.XmlValidator().Validate(jpk, "JPK_FA_3.xsd"));
            XmlNamespaceManager ns = new XmlNamespaceManager(jpk.NameTable);
            ns.AddNamespace("j", jpk.DocumentElement.NamespaceURI);
            string W(string xpath) => jpk.SelectSingleNode(xpath, ns).InnerText;
            // dwie faktury i korekta ze stycznia; wiersze: 2 + 1 + 1
            Assert.Equal("3", W("//j:FakturaCtrl/j:LiczbaFaktur"));
            Assert.Equal(398.4m, decimal.Parse(W("//j:FakturaCtrl/j:WartoscFaktur"), System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal("4", W("//j:FakturaWierszCtrl/j:LiczbaWierszyFaktur"));
            Assert.Equal("1471", W("//j:Naglowek/j:KodUrzedu"));
            Assert.Equal("KOREKTA", W("//j:Faktura[j:P_2A='1/01/" + Rok + "' and j:RodzajFaktury='KOREKTA']/j:RodzajFaktury"));
        }
    }
}
