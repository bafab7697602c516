using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Formy;
using Xunit;

namespace Infra.Tests.P006
{
    /// <summary>Raport błędów (006): weryfikacja danych kadrowych i jej widok</summary>
    public class AlertyTests
    {
        public AlertyTests() => Assert.Equal("ADMIN", Srodowisko.Upr.Login);

        static Bazy.DostepBd Baza => Srodowisko.Upr.DajDostepBd();

        static string[] Komentarze(Form f, int nrEwid)
        {
            InfraFlexGrid g = Okna.K<InfraFlexGrid>(f, "grid");
            return Enumerable.Range(g.Rows.Fixed, g.Rows.Count - g.Rows.Fixed).Where(r => (int)g[r, "NrEwid"] == nrEwid).Select(r => (string)g[r, "Komentarz256"]).ToArray();
        }

        [Fact]
        public void RaportBledowWykrywaBrakiWUmowieIKoniecUmowy()
        {
            Baza.PolBezW("insert into XKOP (SySlow, NrEwid, Nazwisko, Imie1, DataUrodz, Plec) values ('XKP', 3, 'Wiśniewski', 'Piotr', @0, 'M')", new DateTime(1970, 1, 1), DbType.DateTime, 8);
            Baza.PolBezW("insert into KPKUPiC (NrEwid, TypUmowy, NrUmowy, PodstDodat, KodUmowy, DataUmowyOd, DataUmowyDo) values (3, '1', 'UP/3', 'P', '02', @0, @1)",
                DateTime.Today.AddDays(-300), DbType.DateTime, 8, DateTime.Today.AddDays(5), DbType.DateTime, 8);
            string[] alerty = null;
            Srodowisko.Uruchom("Raport błędów", Okna.Odpowiedz(DialogResult.Yes), f =>
            {
                alerty = Komentarze(f, 3);
                f.Close();
            });
            Assert.Contains(alerty, a => a.StartsWith("Niekompletne dane w umowie:UP/3"));
            Assert.Contains("Brak wskazania kalendarza lub etatu w umowie o pracę", alerty);
            Assert.Contains("Brak limitu urlopu do umowy o pracę w roku " + DateTime.Today.Year, alerty);
            Assert.Contains("Termin umowy upływa za 5 dni", alerty);
            Assert.Contains("Brak kodu ubezpieczenia ZUS", alerty);
            Assert.Equal(DateTime.Today, Convert.ToDateTime(Baza.PolDajDT_DA("select DataAktual from XWersjaDb where Symbol='KPALERT'").Rows[0][0]));
        }
    
        [Fact]
        public void PoprawienieUmowyUsuwaJejBledyZRaportu()
        {
            Baza.PolBezW("insert into XKOP (SySlow, NrEwid, Nazwisko, Imie1, DataUrodz, Plec) values ('XKP', 4, 'Zieliński', 'Adam', @0, 'M')", new DateTime(1975, 3, 3), DbType.DateTime, 8);
            Baza.PolBezW("insert into KPKUPiC (NrEwid, TypUmowy, NrUmowy, PodstDodat, KodUmowy, DataUmowyOd) values (4, '1', 'UP/4', 'P', '01', @0)", DateTime.Today.AddYears(-1), DbType.DateTime, 8);
            string[] po = null;
            Srodowisko.Uruchom("Raport błędów", Okna.Odpowiedz(DialogResult.Yes), f =>
            {
                InfraFlexGrid g = Okna.K<InfraFlexGrid>(f, "grid");
                g.Row = Enumerable.Range(g.Rows.Fixed, g.Rows.Count - g.Rows.Fixed).First(r => (int)g[r, "NrEwid"] == 4 && (int)g[r, "NrProcedury"] == 1);
                Okna.K<Button>(f, "btnPopraw").PerformClick();
                po = Komentarze(f, 4);
                f.Close();
            }, edycja =>
            {
                DataTable t = (DataTable)Okna.K<DataGridView>(edycja, "grid").DataSource;
                DataRow r = t.NewRow();
                r["DataZmiany"] = DateTime.Today.AddYears(-1);
                r["TypZmiany"] = "U";
                r["DataUmowy"] = DateTime.Today.AddYears(-1);
                foreach (string k in new[] { "KodUmowy", "Zaklad", "Komorka", "StanowPr", "SysWynagr", "MiejsceWypl", "MiejscePracy", "Etat" })
                    r[k] = "X1";
                r["Kalendarz"] = 1;
                t.Rows.Add(r);
                Okna.K<Button>(edycja, "btnZapisz").PerformClick();
                edycja.Close();
            });
            Assert.DoesNotContain(po, a => a.StartsWith("Niekompletne dane"));
            Assert.DoesNotContain("Brak wskazania kalendarza lub etatu w umowie o pracę", po);
            Assert.Contains("Brak kodu ubezpieczenia ZUS", po);
        }
    }
}
