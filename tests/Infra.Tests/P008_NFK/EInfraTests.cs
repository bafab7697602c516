/*
 * Runs the EInfra portal exchange end to end against a local SerwerEInfra. Each test starts the
 * server in a fresh temp folder and writes its address and login into UtilParams under login
 * EINFRA. It then seeds the portal with contractors or invoices, calls
 * CntrlEInfra.WyslijPobierzFaktKth once or twice, and reads back the tables the run filled. All
 * tests share one database through Srodowisko.Upr, so each finally block deletes every row the
 * test could have created, XIPozDoD lines before their XIDokDoD headers.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Infra.NFK.EInfra;
using Infra.XInfra;
using Stubs.EInfra;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Wymiana z portalem WWW EInfra (CntrlEInfra.WyslijPobierzFaktKth, zamiennik portalu stubs/EInfra): faktury ze strony do
    /// dokumentów XIDokDoD/XIPozDoD; kontrahenci ze strony do słownika (parametr 020SySlowKthFaktWWW) albo kontrahenci słownika na stronę
    /// </summary>
    public class EInfraTests
    {
        /// <summary>
        /// Nip is the contractor key on the portal (NIPKlucz). The run turns it into SyKth in
        /// XSlKth and Analityka in XIDokDoD. NrFaktury identifies the imported document both in the
        /// lookups and in the cleanup.
        /// </summary>
        const string Nip = "5260000097", NrFaktury = "AB/7/EINFRA";
        /// <summary>
        /// Invoices are dated in the current year, and the Rok read back from XIDokDoD is compared
        /// with this same value.
        /// </summary>
        static readonly int Rok = DateTime.Today.Year;

        /// <summary>
        /// Returns the whole result of a query as a DataTable; callers take Rows[0], so an empty
        /// result throws instead of passing silently.
        /// </summary>
        static DataTable Dt(string sql) => Srodowisko.Upr.DajDostepBd().PolDajDT_DA(sql);
        static void Sql(string sql) => Srodowisko.Upr.DajDostepBd().PolBezW(sql);

        /// <summary>
        /// The constructor runs before every test and fails it before any data is written unless
        /// the shared environment is logged in as ADMIN.
        /// </summary>
        public EInfraTests() => Assert.Equal("ADMIN", Srodowisko.Upr.Login);

        [Fact]
        public void FakturyIKontrahenciPortaluWymienione()
        {
            XOkresy okres = CntrlXOkresy.DajOkresFirmy();
            // A new GUID-named folder per run keeps the portal's data file apart from any other
            // run.
            string folder = Path.Combine(Path.GetTempPath(), "einfra-" + Guid.NewGuid().ToString("N"));
            // The port argument is 0, and the address is read only from portal.Adres after Start,
            // so the stored address always matches the running server; using disposes the server
            // after the finally block has cleaned the database.
            using (SerwerEInfra portal = new SerwerEInfra(folder, 0, "KOMINIARZE", "komin"))
            {
                portal.Start();
                // CntrlEInfra takes the portal address, user and password from these three
                // UtilParams rows; the user and password must match the ones the server was built
                // with.
                Sql("insert into UtilParams (Login, Parametr, Wartosc) values ('EINFRA', 'ADRES', '" + portal.Adres + "'), ('EINFRA', 'UZYTKOWNIK', 'KOMINIARZE'), " +
                    "('EINFRA', 'HASLO', 'komin')");
                // Setting 020SySlowKthFaktWWW to true for the firm's period makes the first run
                // bring contractors from the site into the dictionary; the second half of the test
                // deletes the row to reverse the direction.
                Sql("insert into FKParGlob (OkresO, SyParam, TekstParam) values (" + okres.okresO + ", '020SySlowKthFaktWWW', 'true')");
                try
                {
                    // kontrahent dopisany na stronie, potem zmieniony; faktura z pozycjami 23% i 8%
                    portal.DodajKontrahenta("SySlowRdAnal", "A", "SlAnal", "9999999", "NazwaSkr", "Kominek", "Nazwa1", "Kominek Sp. z o.o.",
                        "Miasto", "Kominowo Testowe", "KodPoczt", "05-998", "Ulica", "Dymna 3", "NIPNIPUE", "526-000-00-97", "NIPKlucz", Nip);
                    // Same key again with a different Nazwa1; the assertions expect "Kominek i
                    // Syn", so the later record on the portal wins.
                    portal.DodajKontrahenta("SySlowRdAnal", "A", "SlAnal", "0000001", "NazwaSkr", "Kominek", "Nazwa1", "Kominek i Syn",
                        "Miasto", "Kominowo Testowe", "KodPoczt", "05-998", "Ulica", "Dymna 3", "NIPNIPUE", "526-000-00-97", "NIPKlucz", Nip);
                    // Invoice 7 has netto 100 at 23% and netto 50 at 8%, so VAT is 23 and 4 and
                    // brutto is 100 + 23 + 50 + 4 = 177.
                    portal.DodajFakture("WWW", 7, new DateTime(Rok, 3, 10), NrFaktury, Nip, 100m, 23m, 50m, 8m);

                    new CntrlEInfra(Srodowisko.Upr, okres).WyslijPobierzFaktKth(null);

                    // The contractor is expected in dictionary KA under the plain NIP; the city
                    // name comes through a join to XSlMiast, where the run added the town from the
                    // portal's Miasto field.
                    DataRow k = Dt("select k.*, m.NMiasta from XSlKth k left join XSlMiast m on m.NrMiasta = k.IdMiejscowosc " +
                        "where k.SySlow = 'KA' and k.SyKth = '" + Nip + "'").Rows[0];
                    Assert.Equal(new object[] { "Kominek i Syn", "526-000-00-97", true, "Kominowo Testowe", "WWW" },
                        new[] { "NaKth1", "NIP", "PlaciVAT", "NMiasta", "OperOtw" }.Select(c => k[c]).ToArray());
                    DataRow d = Dt("select * from XIDokDoD where NrSystemu = '5' and NrDokumentu = '" + NrFaktury + "'").Rows[0];
                    // Before the comparison, decimals are kept, strings are trimmed (fixed-width
                    // columns come back padded) and everything else is converted to int, so Rok
                    // matches whatever numeric type the column has. Info6 "007" is portal invoice
                    // number 7 padded to three digits.
                    Assert.Equal(new object[] { Rok, "FS", "WWW", "007", Nip, 177m, 100m, 23m, 50m, 4m },
                        new[] { "Rok", "Info1", "Info2", "Info6", "Analityka", "KwotaBrutto", "Netto1", "Vat1", "Netto2", "Vat2" }
                        .Select(c => d[c] is decimal m ? m : d[c] is string s ? s.Trim() : (object)Convert.ToInt32(d[c])).ToArray());
                    // Two XIPozDoD lines, one per VAT rate line of the portal invoice.
                    Assert.Equal(2, Dt("select * from XIPozDoD where NrSystemu = '5' and NrDokumentu = '" + NrFaktury + "'").Rows.Count);
                    // While the parameter is on, nothing is uploaded to the FKKTH target.
                    Assert.Null(portal.Wyslana("FKKTH"));

                    // bez parametru kontrahenci słownika idą na stronę (u klienta KOMINIARZE ze słownikiem 'A'); faktura nie przychodzi drugi raz
                    Sql("delete from FKParGlob where SyParam = '020SySlowKthFaktWWW'");
                    // Second run on the same portal and database, now without the parameter.
                    new CntrlEInfra(Srodowisko.Upr, okres).WyslijPobierzFaktKth(null);
                    // The uploaded content is split into lines: the first is the WHERE filter,
                    // each following line is one quoted contractor row.
                    string[] wyslane = portal.Wyslana("FKKTH").Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                    // The filter covers dictionary KA and the client's own dictionary A.
                    Assert.Equal("WHERE SySlowRdAnal = 'KA' or SySlowRdAnal='A' ", wyslane[0]);
                    // The row for the key carries the updated name, the dashed NIP, the plain key
                    // and the town; empty fields are sent as '' and the street gets a trailing
                    // space.
                    Assert.Equal("'A','" + Nip + "','Kominek','Kominek i Syn','','','','','','','','','Kominowo Testowe','Dymna 3 ','05-998','','526-000-00-97','" + Nip + "','Kominowo Testowe'",
                        wyslane.Single(w => w.StartsWith("'A','" + Nip + "'")));
                    // Still exactly one document, so the invoice already imported is not imported
                    // again on the second run.
                    Assert.Equal(1, Dt("select * from XIDokDoD where NrSystemu = '5' and NrDokumentu = '" + NrFaktury + "'").Rows.Count);
                }
                finally
                {
                    // Cleanup runs even when an assertion fails; positions go before documents and
                    // the city row is removed by its test-only name.
                    Sql("delete from UtilParams where Login = 'EINFRA'");
                    Sql("delete from FKParGlob where SyParam = '020SySlowKthFaktWWW'");
                    Sql("delete from XIPozDoD where NrSystemu = '5' and NrDokumentu = '" + NrFaktury + "'");
                    Sql("delete from XIDokDoD where NrSystemu = '5' and NrDokumentu = '" + NrFaktury + "'");
                    Sql("delete from XSlKth where SySlow = 'KA' and SyKth = '" + Nip + "'");
                    Sql("delete from XSlMiast where NMiasta = 'Kominowo Testowe'");
                }
            }
        }

        /// <summary>Faktura bez daty sprzedaży i terminu zapłaty po fakturze z datami: dokument bez dat, nie z datami poprzedniej</summary>
        [Fact]
        public void FakturaBezDatPoFakturzeZDatami()
        {
            XOkresy okres = CntrlXOkresy.DajOkresFirmy();
            string folder = Path.Combine(Path.GetTempPath(), "einfra-" + Guid.NewGuid().ToString("N"));
            using (SerwerEInfra portal = new SerwerEInfra(folder, 0, "KOMINIARZE", "komin"))
            {
                portal.Start();
                Sql("insert into UtilParams (Login, Parametr, Wartosc) values ('EINFRA', 'ADRES', '" + portal.Adres + "'), ('EINFRA', 'UZYTKOWNIK', 'KOMINIARZE'), " +
                    "('EINFRA', 'HASLO', 'komin')");
                try
                {
                    // Two 23% invoices on consecutive days; the second then loses its dates
                    // directly in the portal's data file.
                    portal.DodajFakture("WWW", 8, new DateTime(Rok, 3, 10), "AB/8/EINFRA", Nip, 100m, 23m);
                    portal.DodajFakture("WWW", 9, new DateTime(Rok, 3, 11), "AB/9/EINFRA", Nip, 50m, 23m);
                    var d = new DataSet("Portal");
                    // The file is read with its schema and written back with it, so column types
                    // survive the edit and the portal can still load the data.
                    d.ReadXml(portal.PlikDanych, XmlReadMode.ReadSchema);
                    // Rows[1] is the second FaktNag row, which relies on the portal storing
                    // invoices in the order they were added (AB/9).
                    DataRow bezDat = d.Tables["FaktNag"].Rows[1];
                    bezDat["DataSprzedazy"] = DBNull.Value;
                    bezDat["TerminZaplaty"] = DBNull.Value;
                    d.WriteXml(portal.PlikDanych, XmlWriteMode.WriteSchema);

                    // One run imports both invoices; the dated one comes first, the undated one
                    // straight after it.
                    new CntrlEInfra(Srodowisko.Upr, okres).WyslijPobierzFaktKth(null);

                    DataRow z = Dt("select * from XIDokDoD where NrSystemu = '5' and NrDokumentu = 'AB/8/EINFRA'").Rows[0];
                    // The dated invoice keeps its payment term: 24 March, 14 days after the
                    // invoice date of 10 March.
                    Assert.Equal(new DateTime(Rok, 3, 24), z["TerminZaplaty"]);
                    DataRow b = Dt("select * from XIDokDoD where NrSystemu = '5' and NrDokumentu = 'AB/9/EINFRA'").Rows[0];
                    // The undated invoice must come out with both dates null, not with the dates
                    // of the invoice processed just before it.
                    Assert.Equal(new object[] { DBNull.Value, DBNull.Value }, new[] { b["DataSprzedazyWplywu"], b["TerminZaplaty"] });
                }
                finally
                {
                    Sql("delete from UtilParams where Login = 'EINFRA'");
                    Sql("delete from XIPozDoD where NrSystemu = '5' and NrDokumentu in ('AB/8/EINFRA', 'AB/9/EINFRA')");
                    Sql("delete from XIDokDoD where NrSystemu = '5' and NrDokumentu in ('AB/8/EINFRA', 'AB/9/EINFRA')");
                }
            }
        }
    }
}
