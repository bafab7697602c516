/*
 * Builds a JPK_FA (3) document from the nested Jpk classes with XmlCreator and checks it against
 * JPK_FA_3.xsd with XmlValidator. Every nested class fills its fields with defaults, so new Jpk()
 * alone is a complete document. The first test expects no validation errors and reads the XML back
 * to check that the NIP survives. The second test breaks two fields and expects exactly two
 * errors.
 */
using System;
using System.Xml.Serialization;
using ETw.Forms;
using Xunit;

namespace Infra.Tests.P001_ETwForms
{
	public class ETwFormsTests
	{
		// Plik JPK_FA (3) w kształcie, jaki buduje 012 (tylko części wymagane przez schemat).
		[XmlRoot("JPK", Namespace = "http://jpk.mf.gov.pl/wzor/2019/09/27/09271/")]
		public class Jpk
		{
			public Nagl Naglowek = new Nagl();
			public Podm Podmiot1 = new Podm();
			public FaCtrl FakturaCtrl = new FaCtrl();
			public WCtrl FakturaWierszCtrl = new WCtrl();
		}
		public class Kod { [XmlAttribute] public string kodSystemowy = "JPK_FA (3)"; [XmlAttribute] public string wersjaSchemy = "1-0"; [XmlText] public string Wartosc = "JPK_FA"; }
		public class Nagl
		{
			public Kod KodFormularza = new Kod();
			public byte WariantFormularza = 3, CelZlozenia = 1;
			public DateTime DataWytworzeniaJPK = DateTime.Now;
			/// <summary>
			/// DataType "date" makes XmlSerializer write only the yyyy-MM-dd part, as the schema's
			/// date type needs. DataWytworzeniaJPK keeps its time part.
			/// </summary>
			[XmlElement(DataType = "date")] public DateTime DataOd = new DateTime(2024, 1, 1);
			[XmlElement(DataType = "date")] public DateTime DataDo = new DateTime(2024, 1, 31);
			public string KodUrzedu = "1471";
		}
		public class Podm { public Ident IdentyfikatorPodmiotu = new Ident(); public Adres AdresPodmiotu = new Adres(); }
		public class Ident { public string NIP = "5261040828", PelnaNazwa = "Firma Sp. z o.o."; }
		public class Adres { public string KodKraju = "PL", Wojewodztwo = "mazowieckie", Powiat = "Warszawa", Gmina = "Warszawa", Ulica = "Prosta", NrDomu = "1", Miejscowosc = "Warszawa", KodPocztowy = "00-001"; }
		public class FaCtrl { public string LiczbaFaktur = "0"; public decimal WartoscFaktur; }
		public class WCtrl { public string LiczbaWierszyFaktur = "0"; public decimal WartoscWierszyFaktur; }

		[Fact]
		public void PlikJPK_FA_z_XmlCreator_jest_zgodny_ze_schematem()
		{
			// tak, jak woła 012: Infra.Xml.XmlCreator (ETw.Forms pod nazwą części)
			var xml = new Infra.Xml.XmlCreator<Jpk>(false).Create(new Jpk());

			Assert.Empty(new XmlValidator().Validate(xml, "JPK_FA_3.xsd"));
			// The XML is turned back into a Jpk to show that a serialize and parse round trip
			// keeps the NIP.
			Assert.Equal("5261040828", new XmlCreator<Jpk>(false).Create(xml).Podmiot1.IdentyfikatorPodmiotu.NIP);
		}

		[Fact]
		public void Dokument_niezgodny_ze_schematem_jest_odrzucony()
		{
			var jpk = new Jpk();
			jpk.Podmiot1.IdentyfikatorPodmiotu.NIP = "123";
			// XmlSerializer leaves out a null string field, so the KodUrzedu element is missing
			// from the output. The NIP of "123" is the other fault.
			jpk.Naglowek.KodUrzedu = null;

			string[] bledy = new XmlValidator().Validate(new XmlCreator<Jpk>(false).Create(jpk), "JPK_FA_3.xsd");

			// Two errors are expected, one per broken field, so this relies on Validate collecting
			// every error and not stopping at the first.
			Assert.Equal(2, bledy.Length);
		}
	}
}
