using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Formy;
using Infra.NFK;
using Infra.NFK.SchematyDekretacji.WykonanieSchematow;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.XInfra;
using Infra.XInfra.KontrolkaKonto;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>Schematy dekretacji z menu: schemat (nagłówek), jego dekret z kontami i kwotą, zmiana dekretu, kopia, usunięcie</summary>
    public class SchematyDekretacjiTests
    {
        static int Ile(string sql) => Srodowisko.Upr.DajDostepBd().PolDajInt(sql);

        static void Klik(Form f, string przycisk) => Okna.K<Button>(f, przycisk).PerformClick();

        /// <summary>OK okna definicji: okno po zapisie się zamyka (błąd danych zostawia je otwarte)</summary>
        static void OK(Form f)
        {
            Klik(f, "btnOK");
            if (f.Visible) { f.Close(); throw new InvalidOperationException("Okno nie zamknięte: " + f.Text); }
        }

        static void Usun(string sy)
        {
            var bd = Srodowisko.Upr.DajDostepBd();
            foreach (string t in new[] { "FKSchematyDefDU", "FKSchematyDefKont", "FKSchematyDef", "FKSchematyWykaz" })
                bd.PolBezW("delete from " + t + " where SySchematu like '" + sy + "%'");
        }

        /// <summary>Nagłówek schematu kasowego: rodzaj rejestru KA, symbol, nazwa, treść z nagłówka dokumentu</summary>
        static void Naglowek(Form dm, string sy, string rd)
        {
            if (rd != null) Okna.K<InfraC1Combo>(dm, "cmbRdRejestru").SelectedValue = rd;
            Okna.K<InfraTextBox>(dm, "txtSySchematu").Text = sy;
            Okna.K<InfraTextBox>(dm, "txtNzSchematu").Text = "Wpłata do kasy";
            Okna.K<InfraCombo>(dm, "cmbTrescSAlg").SelectedIndex = 0;
            OK(dm);
        }

        /// <summary>Dekret: kwota z nagłówka (10KA(KD)), WN konto 100 z planu kont, MA konto 201</summary>
        static void Dekret(Form dm)
        {
            Okna.K<InfraCombo>(dm, "cmbKwotaAlg").SelectedIndex = 0;
            Okna.K<InfraCombo>(dm, "cmbKwotaKod").SelectedValue = "10KA(KD)";
            Okna.K<InfraTextBox>(dm, "txtProcentKwoty").Text = "100";
            Okna.K<CheckBox>(dm, "chkKontoWN").Checked = true;
            Okna.K<InfraCombo>(dm, "cmbAlgorytmWN").SelectedIndex = 0;
            Okna.K<KontrolkaKonto>(dm, "txtKontoWN").Konto = "100";
            Okna.K<InfraCombo>(dm, "cmbZnakWN").SelectedIndex = 0;
            Okna.K<CheckBox>(dm, "chkKontoMA").Checked = true;
            Okna.K<InfraCombo>(dm, "cmbAlgorytmMA").SelectedIndex = 0;
            Okna.K<KontrolkaKonto>(dm, "txtKontoMA").Konto = "201";
            Okna.K<InfraCombo>(dm, "cmbZnakMA").SelectedIndex = 0;
            OK(dm);
        }

        [Fact]
        public void SchematyDekretacji()
        {
            Usun("TSD");
            Srodowisko.Uruchom("FK - Schematy dekretacji", f =>
            {
                Klik(f, "btnDopisz");
                Okna.K<DropDownButton>(f, "btnDefinicjaDopiszPozycje").PerformClick();
                Assert.True(Okna.K<C1FlexDataTree>(f, "dg")._UstawNaWierszu(1, "SySchematu", "TSD1", "NrPozycjiKs", "1", "NrDekretu", "1"));
                Klik(f, "btnDefinicjaZmien");
                f.Close();
            }, dm => Naglowek(dm, "TSD1", "KA"), Dekret, dm =>
            {
                Okna.K<KontrolkaKonto>(dm, "txtKontoMA").Konto = "202";
                OK(dm);
            });
            Assert.Equal(1, Ile("select count(*) from FKSchematyWykaz where SySchematu='TSD1' and RdRejestru='KA' and NzSchematu='Wpłata do kasy' and TrescSAlg='TR-S(NAG)'"));
            Assert.Equal(1, Ile("select count(*) from FKSchematyDef where SySchematu='TSD1' and NrPozycjiKs=1 and NrDekretu=1 and KwotaAlg='KW(NAG)' and KwotaKod='10KA(KD)'" +
                " and KontoAlgWN='K(TPK)' and KontoWN='100' and ZnakWN='+' and KontoAlgMA='K(TPK)' and KontoMA='202' and ZnakMA='+'"));

            // wykonanie schematu na dowodzie kasy KA01: dekret z kwotą dokumentu, WN 100, MA 202 (po zmianie)
            XOkresy okres = XOkresy.DajXOkres(1);
            DSFKObslugaDowodu ds = new DSFKObslugaDowodu();
            DSFKObslugaDowodu.FKDowNagRow nag = ds.FKDowNag.NewFKDowNagRow();
            nag.OkresO = 1; nag.Rok = (short)okres.dataOd.Year; nag.Mies = 1; nag.DowodNr = "TSD/1"; nag.SyRejestru = "KA01";
            DateTime dzien = okres.dataOd;
            nag.DowodDtSporzadzenia = dzien;
            ds.FKDowNag.AddFKDowNagRow(nag);
            Generator g = new Generator(Srodowisko.Upr, okres);
            g.GeneratorBezOkna(ds, new DSWykonanieSchematow(), FKSchematyWykaz.DajObiekt(1, "TSD1"), false, false, "", 0, "", dzien,
                new VDaneWalutowe("PLN", dzien, 1m, 1, "PLN", 1m, 1), "KP 1", dzien, dzien, false, '\0', 123.45m, 123.45m, 123.45m, "");
            Assert.True(ds.FKDekrety.Count == 1, string.Join("; ", g.BledyWykonaniaSchematu));
            DSFKObslugaDowodu.FKDekretyRow d = ds.FKDekrety.Cast<DSFKObslugaDowodu.FKDekretyRow>().Single();
            Assert.Equal(new object[] { "100", 123.45m, "202", 123.45m, "TSD1", 1 },
                new object[] { d.KontoWN, d.DekretKwotaWN, d.KontoMA, d.DekretKwotaMA, d.DekretySySchematu, (int)d.NrPozycjiKs });

            // kwota stała wpisana z klawiatury (250,00, potem 80,50): po ponownym otwarciu dekretu pole ją pokazuje, OK ją zapisuje
            string[] pokazane = new string[2];
            Srodowisko.Uruchom("FK - Schematy dekretacji", f =>
            {
                for (int i = 0; i < 3; i++)
                {
                    Assert.True(Okna.K<C1FlexDataTree>(f, "dg")._UstawNaWierszu(1, "SySchematu", "TSD1", "NrPozycjiKs", "1", "NrDekretu", "1"));
                    Klik(f, "btnDefinicjaZmien");
                }
                f.Close();
            }, dm =>
            {
                Okna.K<InfraCombo>(dm, "cmbKwotaAlg").SelectedIndex = 2;   // Wartość stała
                Wpisz(Okna.K<ValidCharactersTextBox>(dm, "txtKwotaStala"), "250,00");
                OK(dm);
            }, dm =>
            {
                pokazane[0] = Okna.K<ValidCharactersTextBox>(dm, "txtKwotaStala").Text;
                Assert.Equal(250m, KwotaStala("select KwotaStala from FKSchematyDef where SySchematu='TSD1' and KwotaAlg='KW(STA)'"));
                Wpisz(Okna.K<ValidCharactersTextBox>(dm, "txtKwotaStala"), "80,50");
                OK(dm);
            }, dm =>
            {
                pokazane[1] = Okna.K<ValidCharactersTextBox>(dm, "txtKwotaStala").Text;
                OK(dm);
            });
            Assert.Equal(new[] { "250,00", "80,50" }, pokazane);
            Assert.Equal(80.50m, KwotaStala("select KwotaStala from FKSchematyDef where SySchematu='TSD1' and KwotaAlg='KW(STA)'"));
            Usun("TSD");
        }

        static decimal KwotaStala(string sql) => Convert.ToDecimal(Srodowisko.Upr.DajDostepBd().PolDajDT_DA(sql).Rows[0][0]);

        /// <summary>Wpisuje tekst w pole znak po znaku, jak klawiatura (WM_CHAR); zaznaczony dotychczasowy tekst zastępuje</summary>
        static void Wpisz(TextBox pole, string tekst)
        {
            pole.SelectAll();
            System.Reflection.MethodInfo wndProc = typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            foreach (char z in tekst)
                wndProc.Invoke(pole, new object[] { Message.Create(pole.Handle, 0x0102, (IntPtr)z, IntPtr.Zero) });
        }

        /// <summary>Schematy kasy: rodzaj rejestru KA z menu, dekret, kopia schematu z dekretami, usunięcie dekretu</summary>
        [Fact]
        public void SchematyDekretacjiKasy()
        {
            Usun("TSK");
            Srodowisko.Uruchom("Schematy dekretacji kasy", f =>
            {
                Klik(f, "btnDopisz");
                Okna.K<DropDownButton>(f, "btnDefinicjaDopiszPozycje").PerformClick();
                C1FlexDataTree dg = Okna.K<C1FlexDataTree>(f, "dg");
                Assert.True(dg._UstawNaWierszu(0, "SySchematu", "TSK1"));
                Klik(f, "btnWykazKopia");
                Assert.True(dg._UstawNaWierszu(1, "SySchematu", "TSK1", "NrPozycjiKs", "1", "NrDekretu", "1"));
                Klik(f, "btnDefinicjaUsun");
                f.Close();
            }, dm => Naglowek(dm, "TSK1", null), Dekret, k =>
            {
                Okna.K<InfraTextBox>(k, "txtNowySySchematu").Text = "TSK2";
                Okna.K<InfraTextBox>(k, "txtNowyNzSchematu").Text = "Kopia";
                Klik(k, "btnOK");
            }, Okna.Odpowiedz(DialogResult.Yes));
            Assert.Equal(2, Ile("select count(*) from FKSchematyWykaz where SySchematu in ('TSK1', 'TSK2') and RdRejestru='KA'"));
            Assert.Equal(0, Ile("select count(*) from FKSchematyDef where SySchematu='TSK1'"));
            Assert.Equal(1, Ile("select count(*) from FKSchematyDef where SySchematu='TSK2' and KwotaKod='10KA(KD)' and KontoWN='100' and KontoMA='201'"));
            Usun("TSK");
        }
    }
}
