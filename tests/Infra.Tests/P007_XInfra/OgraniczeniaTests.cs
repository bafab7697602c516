/*
 * Tests operator restriction areas. A theory adds one Wybor rule through each restriction window,
 * then checks that it is stored and flagged on the operator. A fact writes XSlowOperator rules
 * directly and checks how CntrlXSlowOperator resolves them. Rules rank by lp and priority, and the
 * first rule covering a symbol decides; an action with no rules allows everything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infra.XInfra;
using Xunit;
using static Infra.Tests.P007_XInfra.Pomoc;

namespace Infra.Tests.P007_XInfra
{
    public class OgraniczeniaTests
    {
        /// <summary>
        /// The third column is true only for contractors, whose symbol must be picked from the
        /// dictionary rather than typed.
        /// </summary>
        [Theory]
        [InlineData("Obszary uprawnień dla zakładów", "XSZ")]
        [InlineData("Obszary uprawnień dla stanowisk kosztów", "XST")]
        [InlineData("Obszary uprawnień dla kontrachentów", "K", true)]
        [InlineData("Obszary uprawnień dla list osobowych", "O")]
        [InlineData("Obszary uprawnień dla komórek organizacyjnych", "XSK")]
        [InlineData("Obszary uprawnień dla stanowisk pracy", "XSS")]
        [InlineData("Obszary uprawnień dla systemów wynagradzania", "XSW")]
        [InlineData("Obszary uprawnień dla segmentów struktury", "S")]
        [InlineData("Obszary uprawnień - przydział list osob. do pozostałych operatorów", "XKP")]
        public void Ograniczenia_operatora_zapisane_i_pokazane(string funkcja, string sySlow, bool szukaj = false)
        {
            // K, O, S: pierwszy wg symbolu słownik tej kategorii
            if (sySlow.Length == 1) sySlow = XNagObEw.DajPierwszyDlaKategorii(sySlow[0]);
            // szukaj: symbol (ostatni kontrahent słownika) wybrany w oknie słownika przyciskiem "Szukaj symbolu", nie wpisany;
            // wpisany wcześniej symbol spoza słownika jest odrzucony komunikatem i nie zapisany
            string kod = szukaj ? Str("select max(SyKth) from XSlKth where SySlow = @0", T(sySlow)) : "7";
            // segmenty struktury mają klasę dziedzinową (XSlowSO): wpisany symbol musi być segmentem słownika
            if (sySlow == "SSG") Db.PolBezW("insert into XSlowSO (SySlow, OkresO, Kod, NazwaSkr) values ('SSG', @0, '7', 'Segment 7') on conflict do nothing",
                CntrlXOkresy.DajOkresFirmy().okresO, System.Data.DbType.Int16, 2);
            // Handlers are consumed as windows open: the main list, the operator's restriction
            // list, then the rule dialog. For szukaj, the rejection message and the dictionary
            // picker are appended below.
            var kroki = new List<Action<Form>> { f =>
            {
                Wiersz(f, "Operator", "OPERATOR");
                Klik(f, "btnZmien");
                // Two T triples are concatenated, so @0 binds the dictionary and @1 the code.
                Assert.Equal(1, Ile("select count(*) from XSlowOperator where SySlow = @0 and Operator = 'OPERATOR' and Dzialanie = 'Wybor' and Kod32 = @1", T(sySlow).Concat(T(kod)).ToArray()));
                // The operator's row shows the Wybor flag once a rule exists.
                Assert.True((bool)Tabela(f).Rows.Find("OPERATOR")["Wybor"]);
                f.Close();
            },
            o => { Klik(o, "btnDodaj"); Assert.Contains(Tabela(o).Select(), r => r["Kod32"].Equals(kod)); o.Close(); },
            d =>
            {
                Okna.Kontrolka<ComboBox>(d, "dzialanie").SelectedValue = "Wybor";
                if (szukaj)
                {
                    // Pisz types through the control's own message handling, so any input
                    // filtering on kod32 applies, unlike setting Text.
                    Pisz(Okna.Kontrolka<TextBox>(d, "kod32"), "X999");
                    Klik(d, "btnOK");
                    // OK with a symbol missing from the dictionary saves nothing. The message it
                    // raises is answered by the handler appended below.
                    Assert.Equal(0, Ile("select count(*) from XSlowOperator where SySlow = @0 and Kod32 = 'X999'", T(sySlow)));
                    Klik(d, "btnSzukajSymbolu");
                    // Choosing the row in the dictionary window puts the chosen symbol into kod32.
                    Assert.Equal(kod, Okna.Kontrolka<Control>(d, "kod32").Text);
                }
                else Pisz(Okna.Kontrolka<TextBox>(d, "kod32"), "7");
                Klik(d, "btnOK");
            } };
            if (szukaj) kroki.Add(Okna.Odpowiedz(DialogResult.OK, t => Assert.Contains("Symbolu X999 nie ma w słowniku " + sySlow, t)));
            if (szukaj) kroki.Add(s => { Wiersz(s, "SyKth", kod); Klik(s, "btnWybierz"); });
            Srodowisko.Uruchom(funkcja, kroki.ToArray());
        }

        /// <summary>
        /// Appends an Edycja rule for OPERATOR on XSK, taking the next free lp and priority, so
        /// rules rank in call order. kod is an exact symbol, or a mask when maska is set. With an
        /// empty kod, od and do give a range.
        /// </summary>
        static void Regula(string kod, string od, string @do, bool maska, bool wolno)
        {
            new XSlowOperator
            {
                tabela = "XSKomorki", sySlow = "XSK", _operator = "OPERATOR", dzialanie = "Edycja", okresO = 1,
                lp = XSlowOperator.DajKolejnyNumerLP("XSKomorki", "XSK", "OPERATOR", "Edycja"),
                priorytet = XSlowOperator.DajKolejnyPriorytet("XSKomorki", "XSK", "OPERATOR", "Edycja"),
                kod32 = kod, zakresOd32 = od, zakresDo32 = @do, kodToMaska = maska, dozwolone = wolno
            }.Dopisz();
        }

        [Fact]
        public void Pierwsza_regula_obejmujaca_symbol_rozstrzyga_a_bez_regul_wolno()
        {
            var c = new CntrlXSlowOperator(Srodowisko.Upr, CntrlXOkresy.DajOkresFirmy());
            Db.PolBezW("delete from XSlowOperator where SySlow = 'XSK'");
            // With no rules, the symbol is allowed.
            Assert.True(c.CzyUprawniony("XSK", "OPERATOR", "Edycja", "K01"));
            Regula("K01", "", "", false, false);
            Regula("K0*", "", "", true, true);
            Regula("", "K10", "K20", false, true);
            // K01 hits the deny rule first, even though the later mask also covers it.
            Assert.False(c.CzyUprawniony("XSK", "OPERATOR", "Edycja", "K01"));
            // Lower-case k05 is expected to match the K0* mask.
            Assert.True(c.CzyUprawniony("XSK", "OPERATOR", "Edycja", "k05"));
            Assert.True(c.CzyUprawniony("XSK", "OPERATOR", "Edycja", "K15"));
            // Once rules exist, a symbol that no rule covers is denied; K21 lies past the range
            // end.
            Assert.False(c.CzyUprawniony("XSK", "OPERATOR", "Edycja", "K21"));
            // Filtering keeps K02 through the mask and K20 because the range end is inclusive; K01
            // and X are dropped.
            Assert.Equal(new[] { "K02", "K20" }, c.DajUprawnioneSymboleOperatora("XSK", "OPERATOR", "Edycja", new[] { "K01", "K02", "K20", "X" }));
            // Rules are kept per action, so Wybor, which has no rules, stays allowed.
            Assert.True(c.CzyUprawniony("XSK", "OPERATOR", "Wybor", "K01"));
            Db.PolBezW("delete from XSlowOperator where SySlow = 'XSK' and Dzialanie = 'Edycja'");
        }
    }
}
