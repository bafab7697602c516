/*
 * Covers CRM document templates and e-mail payment reminders. The template test adds, reads back
 * and deletes template PSMC. Reminder tests go through Przypomnienie, which seeds one contractor
 * and its data and points a sending mailbox at a local SMTP stub. It then runs the reminder window
 * with any expected message handlers, deletes the created documents and passes the one message
 * received for the address to the test. The Rozrachunki collection keeps xUnit from running these
 * tests in parallel with other tests of that collection.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infra.Tests.P008;
using Stubs.Smtp;
using Xunit;

namespace Infra.Tests.P003
{
    /// <summary>CRM: wzorce dokumentów (moduł dokumentów, kategoria CRM, typ ZLECENIE) i przypomnienia o zapłacie e-mailem</summary>
    [Collection("Rozrachunki")]
    public class PrzypomnieniaTests
    {
        static Bazy.DostepBd Baza => Srodowisko.Upr.DajDostepBd();
        static int Ile(string sql) => Baza.PolDajInt(sql);
        static void Sql(string sql) => Baza.PolBezW(sql);
        static void Klik(Form f, string przycisk) => Okna.Kontrolka<Button>(f, przycisk).PerformClick();

        /// <summary>Wzorzec zlecenia PSMC dopisany w oknie wzorców, z treścią ze znacznikiem kontrahenta, i usunięty</summary>
        [Fact]
        public void DefinicjeWzorcowDokumentow()
        {
            // The shared FROM ... WHERE tail is reused for delete, select and count, so all three
            // always address the same template.
            const string wzorzec = "from DOKWzorce where Kategoria = 'CRM' and Typ = 'ZLECENIE' and Kod = 'PSMC'";
            // Removes leftovers first, so the add creates the only PSMC row and SingleOrDefault
            // sees at most one.
            Sql("delete " + wzorzec);
            string tresc = null;
            int poUsunieciu = -1;
            // Handler order: main window, the add dialog with code and name, the content editor,
            // then Yes to the delete question.
            Srodowisko.Uruchom("CRM: Definicje wzorców dokumentów",
                f =>
                {
                    Klik(f, "btnDopisz");
                    tresc = Baza.PolDajDT_DA("select Tresc " + wzorzec).Rows.Cast<DataRow>().Select(r => r[0].ToString()).SingleOrDefault();
                    var g = Okna.Kontrolka<DataGridView>(f, "grid");
                    // Makes the PSMC row current, so btnUsun deletes this template and no other.
                    g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["Kod"].Value.ToString() == "PSMC").Cells[0];
                    Klik(f, "btnUsun");
                    poUsunieciu = Ile("select count(*) " + wzorzec);
                    f.Close();
                },
                f =>
                {
                    Okna.Kontrolka<TextBox>(f, "txtKod").Text = "PSMC";
                    Okna.Kontrolka<TextBox>(f, "txtNazwa").Text = "Zlecenie klienta";
                    Klik(f, "btnOK");
                },
                f =>
                {
                    Okna.Kontrolka<TextBox>(f, "txtTresc").Text = "Zlecenie dla <<XKTH1001>>";
                    Klik(f, "btnZapisz");
                },
                Okna.Odpowiedz(DialogResult.Yes));
            Assert.Equal("Zlecenie dla <<XKTH1001>>", tresc);
            Assert.Equal(0, poUsunieciu);
        }

        /// <summary>
        /// Kontrahent słownika PSK z należnością 900 zł po terminie i adresem e-mail, wybrany z listy: przypomnienie wg wzorca
        /// (kontrahent i tabela faktur przeterminowanych) dochodzi do serwera pocztowego nadawcy, raport liczy jeden e-mail
        /// </summary>
        [Fact]
        public void PrzypomnienieOZaplacie()
        {
            // No extra preparation is needed here: only the default overdue 900 zł invoice exists.
            string raport = Przypomnienie("PSM", "PSM05", "Dluznik PSM", "dluznik@odbiorca.example", () => { }, w =>
            {
                Assert.Contains("<p>Dla PSK PSM05 - Dluznik PSM:</p>", w.Tresc);
                Assert.Contains("FV/PSM/5", w.Tresc);
                Assert.Contains("Faktury przeterminowane", w.Tresc);
            });
            Assert.Contains("Razem wysłano 1 emaili", raport);
            Assert.Contains("PSM05", raport);
        }

        /// <summary>Należność bez terminu zapłaty jest pominięta (komunikat przy wyborze), e-mail o pozostałych idzie</summary>
        [Fact]
        public void PrzypomnieniePomijaNaleznoscBezTerminu()
        {
            // A second invoice, FV/PSM/7, gets its payment term cleared. A message naming document
            // TPSM06-2 is expected twice, and both handlers check for it. The e-mail must then
            // mention only FV/PSM/6.
            string raport = Przypomnienie("PSM6", "PSM06", "Dluznik PSM6", "dluznik6@odbiorca.example", () =>
            {
                RozrachunkiTests.Dowod("PSM06", 2, 1, 11, "201-PSM06", "700", 100m, "NA", "FV/PSM/7");
                Sql("update FKRDekrety set DekretTermZapl = null where DowodNr = 'TPSM06-2'");
            }, w =>
            {
                Assert.Contains("FV/PSM/6", w.Tresc);
                Assert.DoesNotContain("FV/PSM/7", w.Tresc);
            },
            Okna.Odpowiedz(DialogResult.OK, t => Assert.Contains("TPSM06-2", t)),
            Okna.Odpowiedz(DialogResult.OK, t => Assert.Contains("TPSM06-2", t)));
            Assert.Contains("Razem wysłano 1 emaili", raport);
        }

        /// <summary>
        /// Kontrahent kth słownika PSK z należnością 900 zł (FV/PSM/n, n = ostatnia cyfra kth) i adresem email, wzorzec i poczta
        /// nazwane prefiksem; przygotuj dopisuje resztę danych. Przypomnienie wysłane z okna (komunikaty, potem wybór wszystkich
        /// kontrahentów) do serwera pocztowego; sprawdz dostaje jedyną wiadomość do email. Zwraca raport okna.
        /// </summary>
        static string Przypomnienie(string prefiks, string kth, string nazwa, string email, Action przygotuj, Action<OdebranaWiadomosc> sprawdz,
            params Action<Form>[] komunikaty)
        {
            // The ON CONFLICT clauses make the seeding repeatable across runs and across tests
            // that share dictionary PSK.
            Sql("insert into XNagObEw (SySlow, NzSlow, Tabela, Kategoria, Oper, DataCzas) values ('PSK', 'Kontrahenci przypomnień', 'XSlKth', 'K', 'ADMIN', now()) on conflict do nothing");
            RozrachunkiTests.Kontrahent(kth, nazwa);
            // Assigns the contractor's settlement account 201-kth to dictionary PSK in period 1.
            Sql("update XTPKOpis set SySlow = 'PSK' where OkresO = 1 and Konto = '201-" + kth + "'");
            Sql("insert into XSlKth (SySlow, SyKth, NaSkrKth, NaKth1) values ('PSK', '" + kth + "', '" + nazwa + "', '" + nazwa + "') on conflict do nothing");
            // The invoice number ends in the last character of kth. For example, PSM05 gives
            // FV/PSM/5, which is what PrzypomnienieOZaplacie looks for.
            RozrachunkiTests.Dowod(kth, 1, 1, 10, "201-" + kth, "700", 900m, "NA", "FV/PSM/" + kth.Last());
            przygotuj();
            // Delete-then-insert keeps exactly one e-mail entry for this contractor.
            Sql("delete from XMedia where SySlow = 'PSK' and SyKlucz = '" + kth + "'");
            Sql("insert into XMedia (SySlow, SyKlucz, IdMedia, GrMedia, SyMedia, Zawartosc, SyKth) values ('PSK', '" + kth + "', '1', '40EMAIL', 'EMAIL', '" + email + "', '" + kth + "')");
            Sql("delete from XWzoryMaile where Nazwa = '" + prefiks + " przypomnienie'");
            // |KONTRAHENT| and |TABELA| are template markers. The reminder test shows the first
            // becoming "PSK PSM05 - Dluznik PSM" and the second the overdue-invoice table.
            Sql("insert into XWzoryMaile (Modul, Funkcja, Nazwa, Tresc) values ('POZ', 'POZ', '" + prefiks + " przypomnienie', '<p>Dla |KONTRAHENT|:</p>|TABELA|')");
            string folder = Path.Combine(Path.GetTempPath(), "smtp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string raport = null;
            // Port 0 lets the stub pick a free port. serwer.Port is then written into the mailbox
            // row.
            using (var serwer = new SerwerSmtp(folder, 0))
            {
                serwer.Start();
                Sql("delete from XNaszaPoczta where Nazwa = '" + prefiks + " poczta'");
                Sql("insert into XNaszaPoczta (Nazwa, AdresEmail, SerwerSMTP, PortSMTP, PolaczenieSSL, Domyslny) values ('" + prefiks + " poczta', 'windykacja@firma.example', '127.0.0.1', " +
                    serwer.Port + ", false, false)");
                int idWzoru = Ile("select IdWzoru from XWzoryMaile where Nazwa = '" + prefiks + " przypomnienie'");
                int idPoczty = Ile("select IdPoczty from XNaszaPoczta where Nazwa = '" + prefiks + " poczta'");
                // Main-window handler first, then the caller's message handlers, then the
                // contractor selection dialog, where all contractors are chosen. The report is
                // read only after btnWykonaj returns, so the messages and the selection dialog
                // come up during that click.
                var kroki = new Action<Form>[]
                {
                    f =>
                    {
                        Okna.Kontrolka<ComboBox>(f, "cmbSySlow").SelectedValue = "PSK";
                        Okna.Kontrolka<ComboBox>(f, "cmbWzor").SelectedValue = idWzoru;
                        Okna.Kontrolka<ComboBox>(f, "cmbPoczta").SelectedValue = idPoczty;
                        Okna.Kontrolka<CheckBox>(f, "chkWyborKth").Checked = true;
                        Klik(f, "btnWykonaj");
                        raport = Okna.Kontrolka<TextBox>(f, "txtRaport").Text;
                        f.Close();
                    }
                }.Concat(komunikaty).Concat(new Action<Form>[]
                {
                    f =>
                    {
                        Klik(f, "btnWszystkie");
                        Klik(f, "btnOK");
                    }
                });
                Srodowisko.Uruchom("CRM: Przypomnienie o zapłacie", kroki.ToArray());
                // Cleanup runs before sprawdz, so a failing check still leaves no mailbox row or
                // test documents. The pattern 'T' + kth + '-%' matches document numbers such as
                // TPSM06-2.
                Sql("delete from XNaszaPoczta where Nazwa = '" + prefiks + " poczta'");
                foreach (string t in new[] { "FKRDekrety", "FKDekrety", "FKDowNag" })
                    Sql("delete from " + t + " where DowodNr like 'T" + kth + "-%'");
                // Assert.Single fails when no message, or more than one, went to this address.
                sprawdz(Assert.Single(serwer.Odebrane, m => m.Odbiorcy.Contains(email)));
            }
            return raport;
        }
    }
}
