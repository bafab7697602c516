/*
 * Exercises the foreign-document windows through their UI: editing a documents group, importing
 * pipe-separated text files, and posting imported documents by schema from three different
 * windows. It also posts vouchers from the MagicDowNag and MagicDekrety tables.
 * GrupaZeSchematemIDokument prepares a separate group, schema and imported document for each
 * subgroup character, while Zadekretowany, Dekrety and UsunDowodyZrodla read back and then remove
 * the resulting FK vouchers. Dialogs are answered, in the order they appear, by the actions passed
 * to Srodowisko.Uruchom, and private fields are reached by reflection where no control exposes the
 * data.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Dokumenty z obcych systemów: grupy pobieranych dokumentów (dopisanie, zmiana, usunięcie w oknie wykazu) i import
    /// plików tekstowych (nagłówki IMPDOK i pozycje IMPPOZ) do dokumentów czekających na dekretację.
    /// </summary>
    public class ObceSystemyTests
    {
        static void Sql(string sql) => Srodowisko.Upr.DajDostepBd().PolBezW(sql);
        static DataTable Dt(string sql) => Srodowisko.Upr.DajDostepBd().PolDajDT_DA(sql);

        /// <summary>Zamyka okno komunikatu (MessageBox) odpowiedzią, oddając jego tekst</summary>
        static Action<Form> Komunikat(DialogResult odpowiedz, Action<string> sprawdz) => f =>
        {
            // Prefers the private msgbox_text field when the form type has one, and falls back to
            // the window's visible text otherwise.
            string tekst = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f) as string ?? Okna.Tekst(f);
            f.DialogResult = odpowiedz;
            // The window is closed before the check runs, so a failing assertion still leaves no
            // dialog open.
            f.Close();
            sprawdz(tekst);
        };

        static void Wpisz(Form f, string nazwa, string tekst) => Okna.Kontrolka<TextBox>(f, nazwa).Text = tekst;
        static void Klik(Form f, string nazwa) => Okna.Kontrolka<Button>(f, nazwa).PerformClick();

        /// <summary>
        /// Group T/9 belongs to the add, change and delete test only; T/8 is used by the empty-name
        /// test.
        /// </summary>
        static DataTable Grupa() => Dt("select NazwaGrupyDokumentow, SyDokumentuFK from XIDokObceGrupy where GrupaDokRodzSystemu = 'T' and PodgrupaNrSystemu = '9'");

        [Fact]
        public void GrupaDokumentowDopisanaZmienionaIUsunieta()
        {
            Sql("delete from XIDokObceGrupy where GrupaDokRodzSystemu = 'T' and PodgrupaNrSystemu = '9'");
            string poDopisaniu = null, poZmianie = null;
            Assert.True(Srodowisko.Uruchom("Wykaz grup pobieranych dokumentów i ich cech", f =>
            {
                Klik(f, "btnDopisz");
                Wpisz(f, "txtGrupa", "T");
                Wpisz(f, "txtPodgrupa", "9");
                Wpisz(f, "txtNazwa", "Grupa testowa");
                Wpisz(f, "txtSyDokumentuFK", "T9");
                Klik(f, "btnZapisz");
                // Reads the database straight after saving, so this proves the row was written and
                // not only shown in the grid.
                poDopisaniu = string.Join("|", Grupa().Rows.Cast<DataRow>().Select(r => r[0] + ";" + r[1]));

                // The list's BindingSource is private; positioning it on the T/9 row makes that
                // row current for Zmien. First throws if the new row is not in the list.
                var bs = (BindingSource)f.GetType().GetField("bs", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f);
                bs.Position = Enumerable.Range(0, bs.Count).First(i => ((DataRowView)bs[i])["GrupaDokRodzSystemu"].ToString() == "T"
                    && ((DataRowView)bs[i])["PodgrupaNrSystemu"].ToString() == "9");
                Klik(f, "btnZmien");
                // In edit mode the group code is read-only, so the key cannot be changed.
                Assert.True(Okna.Kontrolka<TextBox>(f, "txtGrupa").ReadOnly);
                Wpisz(f, "txtNazwa", "Grupa zmieniona");
                Klik(f, "btnZapisz");
                poZmianie = string.Join("|", Grupa().Rows.Cast<DataRow>().Select(r => r[0] + ";" + r[1]));

                // The binding source is fetched again after the save, and the row is selected anew
                // before deletion.
                bs = (BindingSource)f.GetType().GetField("bs", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f);
                bs.Position = Enumerable.Range(0, bs.Count).First(i => ((DataRowView)bs[i])["GrupaDokRodzSystemu"].ToString() == "T"
                    && ((DataRowView)bs[i])["PodgrupaNrSystemu"].ToString() == "9");
                Klik(f, "btnUsun");
                f.Close();
            }, Komunikat(DialogResult.Yes, t => Assert.Contains("Czy usunąć dane o grupie dokumentów T9", t))));
            Assert.Equal("Grupa testowa;T9", poDopisaniu);
            Assert.Equal("Grupa zmieniona;T9", poZmianie);
            Assert.Equal(0, Grupa().Rows.Count);
        }

        [Fact]
        public void GrupaDokumentowBezNazwyNieZapisana()
        {
            Sql("delete from XIDokObceGrupy where GrupaDokRodzSystemu = 'T' and PodgrupaNrSystemu = '8'");
            Assert.True(Srodowisko.Uruchom("Wykaz grup pobieranych dokumentów i ich cech", f =>
            {
                Klik(f, "btnDopisz");
                Wpisz(f, "txtGrupa", "T");
                Wpisz(f, "txtPodgrupa", "8");
                // Saving without a name must show a message and write nothing; the OK answer only
                // closes the message.
                Klik(f, "btnZapisz");
                f.Close();
            }, Komunikat(DialogResult.OK, t => Assert.Contains("Podaj rodzaj, numer systemu i nazwę", t))));
            Assert.Equal(0, Dt("select * from XIDokObceGrupy where GrupaDokRodzSystemu = 'T' and PodgrupaNrSystemu = '8'").Rows.Count);
        }

        [Fact]
        public void ImportPlikowTekstowychDopisujeDokumentyIOdrzucaWierszZaKrotki()
        {
            int rok = DateTime.Today.Year;
            Sql("delete from XIPozDoD where NrDokumentu like 'TXT/%'");
            Sql("delete from XIDokDoD where NrDokumentu like 'TXT/%'");
            string folder = Path.Combine(Path.GetTempPath(), "obce-import-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string d = rok + "-03-10";
            // IMPDOK lines are '|'-separated and use decimal commas; the second line stops after
            // five fields and is rejected as too short.
            File.WriteAllLines(Path.Combine(folder, "IMPDOK.TXT"), new[]
            {
                "S|7|" + rok + "|TXT/1|FV|||" + d + "|" + d + "|" + rok + "-03-24|K0001|TXT/1|Faktura testowa|123,00|R01|100,00|23|23,00",
                "S|7|" + rok + "|TXT/2|FV",
            });
            // The single position line for TXT/1 carries net 100,00 and VAT 23,00, which must come
            // back as Kwota1 and Kwota2.
            File.WriteAllLines(Path.Combine(folder, "IMPPOZ.TXT"), new[]
            {
                "S|7||TXT/1|FV|||TOWAR|100,00|23,00|0|0|0|0|0|0|0|0|0|" + rok,
            });
            string komunikat = null;
            try
            {
                Assert.True(Srodowisko.Uruchom("Import plików tekstowych z obcych systemów", f =>
                {
                    Wpisz(f, "txtFolder", folder);
                    Klik(f, "btnOK");
                }, Komunikat(DialogResult.OK, t => komunikat = t)));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
            Assert.Contains("Wiersz jest za krótki (DOK) S|7|" + rok + "|TXT/2|FV", komunikat);
            // komunikat is passed as the failure message, so a failed import shows its text in the
            // test output.
            Assert.True(Dt("select * from XIDokDoD where NrDokumentu like 'TXT/%'").Rows.Count > 0, komunikat);
            var dok = Dt("select NrDokumentu, KwotaBrutto, Netto1, ProcVAT1, Vat1, Analityka, CzyZaksFK from XIDokDoD where NrDokumentu like 'TXT/%'");
            Assert.Equal(new[] { "TXT/1|123.00|100.00|23|23.00|K0001|False" },
                dok.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(v => v is decimal m ? m.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) : v.ToString()))).ToArray());
            var poz = Dt("select Indeks, Kwota1, Kwota2, ProcVat from XIPozDoD where NrDokumentu = 'TXT/1'");
            Assert.Equal(1, poz.Rows.Count);
            Assert.Equal(100m, Convert.ToDecimal(poz.Rows[0]["Kwota1"]));
            Assert.Equal(23m, Convert.ToDecimal(poz.Rows[0]["Kwota2"]));
        }
            /// <summary>Usuwa dowody FK zaksięgowane z danego źródła (OBCE, MAGIC): numery dowodów PK01 powtarzają się co miesiąc</summary>
        static void UsunDowodyZrodla(string syDanych)
        {
            // All matching headers are read first. Then, for each one, the dependent tables are
            // cleared before FKDowNag, using the full OkresO, Rok, Mies and DowodNr key.
            foreach (DataRow d in Dt("select OkresO, Rok, Mies, DowodNr from FKDowNag where SyDanych = '" + syDanych + "'").Rows)
                foreach (string t in new[] { "FKRDekretyRozliczenia", "FKRDekrety", "FKDekretyWaluta", "FKDekrety", "FKDokPozWaluta", "FKDokPozObEw", "FKDokPoz", "FKDokNag", "FKDowObEw", "FKDowNag" })
                    Sql("delete from " + t + " where OkresO = " + d[0] + " and Rok = " + d[1] + " and Mies = " + d[2] + " and DowodNr = '" + d[3] + "'");
        }

        /// <summary>
        /// Grupa S+system (rejestr PK01, dokument PK, poziom dekretacji 1), kwoty netto i VAT stawki 1, schemat OB+system
        /// (kwota dokumentu WN 401, MA 700) dla Info1 = FV, i jeden dokument marca zaimportowany plikiem tekstowym
        /// </summary>
        static string GrupaZeSchematemIDokument(char system)
        {
            // Each caller passes its own subgroup character, so group S+system, schema OB+system
            // and document OB+system/1 never clash between tests: '6' gives OB6 and OB6/1.
            int rok = DateTime.Today.Year;
            string nr = "OB" + system + "/1", sch = "OB" + system, g = "GrupaDokRodzSystemu = 'S' and PodgrupaNrSystemu = '" + system + "'";
            Sql("delete from XIPozDoD where NrDokumentu = '" + nr + "'");
            Sql("delete from XIDokDoD where NrDokumentu = '" + nr + "'");
            // All setup rows are deleted first, including XIDokNagDoD rows of document type
            // S+system, so a rerun starts again from an unposted document.
            Sql("delete from XIDokNagDoD where SyDokumentu = 'S" + system + "'");
            foreach (string t in new[] { "XIDokObceRejestrySchematy", "XIDokObceKwoty", "XIDokObceGrupy" })
                Sql("delete from " + t + " where " + g);
            Sql("delete from FKSchematyDef where SySchematu = '" + sch + "'");
            Sql("delete from FKSchematyWykaz where SySchematu = '" + sch + "'");
            Sql("insert into XIDokObceGrupy (OkresO, GrupaDokRodzSystemu, PodgrupaNrSystemu, OdDnia, NazwaGrupyDokumentow, SyDokumentuFK, SySlowKth, PoziomDekretacji, RdRejestruFK, SyRejestru, " +
                "CzyDekretacjaWgPozycji, CzyDoJednegoDowodu, CzyNrDowoduWgNrDokum, CzyIndeksPozycjiKlasyfKwoty, Oper, DataCzas) " +
                "values (1, 'S', '" + system + "', '2000-01-01', 'Obce " + system + "', 'PK', 'KTH', '1', 'PK', 'PK01', false, false, false, false, 'ADMIN', now())");
            // Defines two header amounts: 101 classified as NETTO and 201 classified as VAT.
            Sql("insert into XIDokObceKwoty (OkresO, GrupaDokRodzSystemu, PodgrupaNrSystemu, OdDnia, NaglCzyPozycja, NrKwoty, OpisKwoty, SyKlasyfikacjiKwotyFK, Oper, DataCzas) " +
                "values (1, 'S', '" + system + "', '2000-01-01', 'N', 101, 'Netto', 'NETTO', 'ADMIN', now()), (1, 'S', '" + system + "', '2000-01-01', 'N', 201, 'VAT', 'VAT', 'ADMIN', now())");
            Sql("insert into FKSchematyWykaz (OkresO, SySchematu, RdRejestru, NzSchematu, CzyOkresWaz, CzySumaKonto, OperZaloz, DataCzasZaloz, Oper, DataCzas) " +
                "values (1, '" + sch + "', 'PK', 'Dokumenty obce', false, false, 'ADMIN', now(), 'ADMIN', now())");
            Sql("insert into FKSchematyDef (OkresO, SySchematu, NrPozycjiKs, NrDekretu, RdRejestru, KwotaAlg, KwotaKod, ProcKwoty, ZnakWN, KontoAlgWN, KontoWN, KontoObrazWN, " +
                "ZnakMA, KontoAlgMA, KontoMA, KontoObrazMA, TrescDekretu, OperZaloz, DataCzasZaloz, Oper, DataCzas) " +
                "values (1, '" + sch + "', 1, 1, 'PK', 'KW(NAG)', '10PK(KD)', 100, '+', 'K(TPK)', '401', '401', '+', 'K(TPK)', '700', '700', 'Obcy', 'ADMIN', now(), 'ADMIN', now())");
            // Links Info1 FV of this group to register PK01 and schema OB+system; the imported
            // document has Info1 FV, so this schema applies to it.
            Sql("insert into XIDokObceRejestrySchematy (OkresO, GrupaDokRodzSystemu, PodgrupaNrSystemu, OdDnia, Info1, Info2, Info3, SyRejestruFK, SySchematu, Oper, DataCzas) " +
                "values (1, 'S', '" + system + "', '2000-01-01', 'FV', '', '', 'PK01', '" + sch + "', 'ADMIN', now())");
            string folder = Path.Combine(Path.GetTempPath(), "obce-dekretacja-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string d = rok + "-03-10";
            // A document in month 3 with gross 123,00, net 100,00 and VAT 23,00; Zadekretowany
            // later looks for its voucher in month 3.
            File.WriteAllLines(Path.Combine(folder, "IMPDOK.TXT"), new[] { "S|" + system + "|" + rok + "|" + nr + "|FV|||" + d + "|" + d + "|" + rok + "-03-24|K0001|" + nr + "|Faktura obca|123,00|R01|100,00|23|23,00" });
            File.WriteAllLines(Path.Combine(folder, "IMPPOZ.TXT"), new[] { "S|" + system + "||" + nr + "|FV|||TOWAR|100,00|23,00|0|0|0|0|0|0|0|0|0|" + rok });
            try
            {
                Assert.True(Srodowisko.Uruchom("Import plików tekstowych z obcych systemów", f =>
                {
                    Wpisz(f, "txtFolder", folder);
                    Klik(f, "btnOK");
                }, Komunikat(DialogResult.OK, t => { })));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
            return nr;
        }

        /// <summary>Stan dokumentu po dekretacji: zaksięgowany, numer dowodu i dekrety tego dowodu (konta, kwota)</summary>
        static string[] Zadekretowany(string nr) => Dt("select d.CzyZaksFK, k.KontoWN, k.KontoMA, k.DekretKwotaWN from XIDokDoD d " +
            "join FKDekrety k on k.OkresO = 1 and k.Rok = d.Rok and k.Mies = 3 and k.DowodNr = d.NrDowodu where d.NrDokumentu = '" + nr + "'").Rows.Cast<DataRow>()
            .Select(r => string.Join("|", r.ItemArray.Select(v => v is decimal m ? m.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) : v.ToString()))).ToArray();

        [Fact]
        public void DokumentyDoDekretacjiDekretujeDokumentWedlugSchematuRazJeden()
        {
            string nr = GrupaZeSchematemIDokument('6');
            Action<Form> parametry = f =>
            {
                var cmb = Okna.Kontrolka<ComboBox>(f, "cmbGrupa");
                // Picks the first combo item whose text starts with "S6 "; the trailing space
                // keeps items such as S60 from matching.
                cmb.SelectedIndex = Enumerable.Range(0, cmb.Items.Count).First(i => cmb.Items[i].ToString().StartsWith("S6 "));
                Okna.Kontrolka<NumericUpDown>(f, "numRok").Value = DateTime.Today.Year;
                Okna.Kontrolka<NumericUpDown>(f, "numMies").Value = 3;
                Klik(f, "btnOK");
            };
            Assert.True(Srodowisko.Uruchom("Dokumenty do dekretacji", parametry, f =>
            {
                Klik(f, "btnDekretuj");
                f.Close();
            }));
            // The document is flagged as posted, and its voucher has one decree, WN 401 and MA
            // 700, for the full gross 123 (net 100 + VAT 23).
            Assert.Equal(new[] { "True|401|700|123.00" }, Zadekretowany(nr));

            // drugie wywołanie: nie ma już czego dekretować, dowód się nie powtarza
            Assert.True(Srodowisko.Uruchom("Dokumenty do dekretacji", parametry,
                Komunikat(DialogResult.OK, t => Assert.Contains("Nie znaleziono nowych dokumentów możliwych do dekretacji", t)), f => f.Close()));
            // The result is still the same single row, so the second run posted nothing new for
            // this document.
            Assert.Equal(new[] { "True|401|700|123.00" }, Zadekretowany(nr));
            // Removes every voucher from source OBCE, including any left by other tests.
            UsunDowodyZrodla("OBCE");
        }
        [Fact]
        public void DekretacjaZInnychSystemowWywolanieDekretujeDokumentyMiesiacaGrupy()
        {
            string nr = GrupaZeSchematemIDokument('5');
            Assert.True(Srodowisko.Uruchom("Dekretacja z innych systemów - wywołanie", f =>
            {
                var flagi = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                // Period and group are chosen by positioning private binding sources. The period
                // match checks only the month, so the first month-3 row is used.
                var okresy = (BindingSource)f.GetType().GetField("bdsOkresy", flagi).GetValue(f);
                okresy.Position = Enumerable.Range(0, okresy.Count).First(i => Convert.ToInt32(((DataRowView)okresy[i])["Mies"]) == 3);
                var grupy = (BindingSource)f.GetType().GetField("bdsGrupa", flagi).GetValue(f);
                grupy.Position = Enumerable.Range(0, grupy.Count).First(i => ((DataRowView)grupy[i])["GrupaDokRodzSystemu"].ToString() == "S"
                    && ((DataRowView)grupy[i])["PodgrupaNrSystemu"].ToString() == "5");
                Klik(f, "btnOK");
            }));
            Assert.Equal(new[] { "True|401|700|123.00" }, Zadekretowany(nr));
            UsunDowodyZrodla("OBCE");
        }
            [Fact]
        public void ListaDokumentowNowychIZadekretowanychDekretujeWidoczne()
        {
            string nr = GrupaZeSchematemIDokument('4');
            var flagi = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            // Reads DokNr|DowodNr pairs from the form's private dataset; an unposted document has
            // an empty voucher number, which gives "nr|".
            Func<Form, string[]> lista = f => ((Infra.NFK.ObceSystemy.DSObceSystemy)f.GetType().GetField("dsObceSystemyLista", flagi).GetValue(f))
                .XIDokNagDoD.Select(r => r.DokNr + "|" + r.DowodNr).ToArray();
            string[] nowe = null, zadekretowane = null;
            Assert.True(Srodowisko.Uruchom("Dokumenty do dekretacji i zadekretowane - lista", f =>
            {
                var okresy = (BindingSource)f.GetType().GetField("bdsOkresy", flagi).GetValue(f);
                okresy.Position = Enumerable.Range(0, okresy.Count).First(i => Convert.ToInt32(((DataRowView)okresy[i])["Mies"]) == 3
                    && Convert.ToInt32(((DataRowView)okresy[i])["Rok"]) == DateTime.Today.Year);
                var grupy = (BindingSource)f.GetType().GetField("bdsSystemy", flagi).GetValue(f);
                grupy.Position = Enumerable.Range(0, grupy.Count).First(i => ((DataRowView)grupy[i])["GrupaDokRodzSystemu"].ToString() == "S"
                    && ((DataRowView)grupy[i])["PodgrupaNrSystemu"].ToString() == "4");
                // Status index 0 lists new documents, and index 1 lists posted ones.
                Okna.Kontrolka<ComboBox>(f, "cmbStatusDokumentow").SelectedIndex = 0;
                Klik(f, "btnPokazDane");
                nowe = lista(f);
                // Posting all visible documents asks for a confirmation that states their count,
                // which is 1 here.
                Okna.Kontrolka<Infra.Formy.DropDownButton>(f, "btnDekretuj").PerformClick();
                Okna.Kontrolka<ComboBox>(f, "cmbStatusDokumentow").SelectedIndex = 1;
                Klik(f, "btnPokazDane");
                zadekretowane = lista(f);
                f.Close();
            }, Komunikat(DialogResult.OK, t => Assert.Contains("Czy zadekretować wszystkie widoczne dokumenty (liczba dokumentów: 1)", t)),
               Komunikat(DialogResult.OK, t => Assert.Contains("Nie znaleziono nowych dokumentów możliwych do dekretacji", t))));
            Assert.Equal(new[] { nr + "|" }, nowe);
            Assert.Equal(new[] { "True|401|700|123.00" }, Zadekretowany(nr));
            // After posting, the list shows the voucher number stored in XIDokDoD.NrDowodu.
            Assert.Equal(new[] { nr + "|" + Dt("select NrDowodu from XIDokDoD where NrDokumentu = '" + nr + "'").Rows[0][0] }, zadekretowane);
            UsunDowodyZrodla("OBCE");
        }
        /// <summary>Dowód w tabelach MAGIC (kwietniowy PK01, WN 401 / MA 700 na 50,00) przygotowany przez operatora; daty sprzed 1900 to brak daty</summary>
        static string DowodMagic(string oper, bool wyczysc = true)
        {
            int rok = DateTime.Today.Year;
            // An 8-character GUID fragment keeps voucher numbers unique across runs. brak fills
            // every date column that has no date, and d is the last day of month 4 of the current
            // year.
            string nr = "MG/" + Guid.NewGuid().ToString("N").Substring(0, 8), brak = "'1899-12-30'", d = "'" + rok + "-04-30'";
            // wyczysc clears all OkresO 1 rows from both tables; passing false adds a second
            // voucher next to an existing one.
            if (wyczysc) { Sql("delete from MagicDekrety where OkresO = 1"); Sql("delete from MagicDowNag where OkresO = 1"); }
            // The header is in month 4, from source MAGIC, with register PK01, document PK, status
            // Z and 50 on each side; the operator is stored as both the registering and the last
            // operator.
            Sql("insert into MagicDowNag (OkresO, Rok, Mies, DowodNr, SyDanych, OkresStatusRej, DowodStatus, SyRejestru, SyDokumentu, DowodLpDz, DowodLpDzKolWpr, " +
                "DowodDtSporzadzenia, DowodDtOperacji, DowodDtWpisuWKsiegach, DowodTresc, DowodOpis, DowodObWN, DowodObMA, OperRejestrujacy, DowodDtrejestracji, " +
                "OperZatwierdzajacy, DowodDtZatwierdzenia, OperKsiegujacy, DowodDtKsiegowania, TrybEdycji, OperEdycji, DowodDtEdycji, Korekta, DowKorOkresO, DowKorMies, " +
                "DowKorRok, DowKorDowodNr, DowodNrStos, BzBo, Oper, DataCzas) values (1, " + rok + ", 4, '" + nr + "', 'MAGIC', 0, 'Z', 'PK01', 'PK', 0, 0, " + d + ", " + d + ", " +
                brak + ", 'Amortyzacja', '', 50, 50, '" + oper + "', " + d + ", '', " + brak + ", '', " + brak + ", false, '', " + brak + ", false, 0, 0, 0, '', 0, false, '" + oper + "', now())");
            // One decree, WN 401 and MA 700, for 50 under the same voucher number.
            Sql("insert into MagicDekrety (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, DokLp, DekretLpDz, DekretDokNr, DekretDokDtWys, DekretTresc, DekretOpis, " +
                "KontoWN, DekretKwotaWN, KontoMA, DekretKwotaMA, PodatekWN, DataZobPodWN, PodatekMA, DataZobPodMA, RKursowaWN, RKursowaMA, OperZaloz, DataCzasZaloz, Oper, DataCzas) " +
                "values (1, " + rok + ", 4, '" + nr + "', 1, 1, 0, 0, '" + nr + "', " + d + ", 'Amortyzacja', '', '401', 50, '700', 50, 'N', " + brak + ", 'N', " + brak + ", 'N', 'N', '" +
                oper + "', now(), '" + oper + "', now())");
            return nr;
        }

        /// <summary>
        /// Filters only by OkresO, month 4 and voucher number; the GUID part makes the number alone
        /// enough.
        /// </summary>
        static string[] Dekrety(string nr) => Dt("select KontoWN, KontoMA, DekretKwotaWN from FKDekrety where OkresO = 1 and Mies = 4 and DowodNr = '" + nr + "'").Rows.Cast<DataRow>()
            .Select(r => r[0] + "|" + r[1] + "|" + Convert.ToDecimal(r[2]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)).ToArray();

        [Fact]
        public void DekretacjaZAmoraKsiegujeDowodZTabelWymianyIJeUsuwa()
        {
            string nr = DowodMagic("ADMIN");
            // This menu item opens no parameters window, and its only window is the result
            // message.
            Assert.True(Srodowisko.Uruchom("Dekretacja z AMORa", Komunikat(DialogResult.OK, t => Assert.Contains("Zaksięgowano", t))));
            Assert.Equal(new[] { "401|700|50.00" }, Dekrety(nr));
            // The header is removed from the exchange table once the voucher is posted.
            Assert.Equal(0, Dt("select * from MagicDowNag where DowodNr = '" + nr + "'").Rows.Count);
            UsunDowodyZrodla("MAGIC");
        }

        /// <summary>Dekretacja z tabel MAGIC księguje dowody operatora podanego przez program wywołujący; dowód innego operatora zostaje</summary>
        [Fact]
        public void DekretacjaZTabelMagicKsiegujeDowodyOperatora()
        {
            string inny = DowodMagic("INNY");
            // Passing false keeps the INNY voucher added just before.
            string nr = DowodMagic("ADMIN", false);
            // This static value is read as the calling program's argument, so it is reset in
            // finally to let later tests start without it.
            Infra.XInfra.CntrlXOkresyRefleksja.poZalogowaniuUruchomArg1 = "ADMIN";
            try
            {
                Assert.True(Srodowisko.Uruchom("Dekretacja z tabel MAGIC"));
            }
            finally
            {
                Infra.XInfra.CntrlXOkresyRefleksja.poZalogowaniuUruchomArg1 = null;
            }
            Assert.Equal(new[] { "401|700|50.00" }, Dekrety(nr));
            Assert.Empty(Dekrety(inny));
            // Only the other operator's voucher remains in MagicDowNag.
            Assert.Equal(new[] { inny }, Dt("select DowodNr from MagicDowNag where OkresO = 1").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray());
            UsunDowodyZrodla("MAGIC");
        }

        [Fact]
        public void DekretacjaZObcychSystemowNieDajeSieWywolacWprost()
        {
            // When started directly from the menu, the window only reports that direct invocation
            // is not allowed.
            Assert.True(Srodowisko.Uruchom("Dekretacja z obcych systemów", Komunikat(DialogResult.OK, t => Assert.Contains("Bezpośrednie wywołanie funkcji niedozwolone", t))));
        }
}
}
