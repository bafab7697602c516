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
            string tekst = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f) as string ?? Okna.Tekst(f);
            f.DialogResult = odpowiedz;
            f.Close();
            sprawdz(tekst);
        };

        static void Wpisz(Form f, string nazwa, string tekst) => Okna.K<TextBox>(f, nazwa).Text = tekst;
        static void Klik(Form f, string nazwa) => Okna.K<Button>(f, nazwa).PerformClick();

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
                poDopisaniu = string.Join("|", Grupa().Rows.Cast<DataRow>().Select(r => r[0] + ";" + r[1]));

                var bs = (BindingSource)f.GetType().GetField("bs", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f);
                bs.Position = Enumerable.Range(0, bs.Count).First(i => ((DataRowView)bs[i])["GrupaDokRodzSystemu"].ToString() == "T"
                    && ((DataRowView)bs[i])["PodgrupaNrSystemu"].ToString() == "9");
                Klik(f, "btnZmien");
                Assert.True(Okna.K<TextBox>(f, "txtGrupa").ReadOnly);
                Wpisz(f, "txtNazwa", "Grupa zmieniona");
                Klik(f, "btnZapisz");
                poZmianie = string.Join("|", Grupa().Rows.Cast<DataRow>().Select(r => r[0] + ";" + r[1]));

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
            File.WriteAllLines(Path.Combine(folder, "IMPDOK.TXT"), new[]
            {
                "S|7|" + rok + "|TXT/1|FV|||" + d + "|" + d + "|" + rok + "-03-24|K0001|TXT/1|Faktura testowa|123,00|R01|100,00|23|23,00",
                "S|7|" + rok + "|TXT/2|FV",
            });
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
            Assert.True(Dt("select * from XIDokDoD where NrDokumentu like 'TXT/%'").Rows.Count > 0, komunikat);
            var dok = Dt("select NrDokumentu, KwotaBrutto, Netto1, ProcVAT1, Vat1, Analityka, CzyZaksFK from XIDokDoD where NrDokumentu like 'TXT/%'");
            Assert.Equal(new[] { "TXT/1|123.00|100.00|23|23.00|K0001|False" },
                dok.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(v => v is decimal m ? m.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) : v.ToString()))).ToArray());
            var poz = Dt("select Indeks, Kwota1, Kwota2, ProcVat from XIPozDoD where NrDokumentu = 'TXT/1'");
            Assert.Equal(1, poz.Rows.Count);
            Assert.Equal(100m, Convert.ToDecimal(poz.Rows[0]["Kwota1"]));
            Assert.Equal(23m, Convert.ToDecimal(poz.Rows[0]["Kwota2"]));
        }
    }
}
