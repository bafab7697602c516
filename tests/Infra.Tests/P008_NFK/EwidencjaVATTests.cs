using System;
using System.Linq;
using Infra.NFK;
using Infra.NFK.FormularzePodatkowe;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>Ewidencja VAT i formularze podatkowe: definicje sum zbiorczych, słownik formularzy z definicjami pól</summary>
    public class EwidencjaVATTests
    {
        static int Ile(string sql) => Srodowisko.Upr.DajDostepBd().PolDajInt(sql);

        static void Sql(string sql) => Srodowisko.Upr.DajDostepBd().PolBezW(sql);

        /// <summary>
        /// Sumy zbiorcze wzorca: numer prezentacji liczy się osobno dla VAT należnego i naliczonego, zajęty numer
        /// nie liczy sumy, którą się zmienia; usunięcie sumy usuwa jej wybór dokumentów i podsumowania wg stawek.
        /// </summary>
        [Fact]
        public void SumyZbiorczeNumeracjaIUsuwanie()
        {
            var upr = Srodowisko.Upr;
            const string wzorzec = "TSTSUMY";
            Sql("delete from FKRejVatSumyStawki where WzorzecSumyVat='" + wzorzec + "'");
            Sql("delete from FKRejVatSumy where WzorzecSumyVat='" + wzorzec + "'");
            Sql("delete from FKVatSumy where WzorzecSumyVat='" + wzorzec + "'");
            Sql("delete from FKVatSumyWzorzec where WzorzecSumyVat='" + wzorzec + "'");
            new FKVatSumyWzorzec(1, 2024, 1, wzorzec, "Wzorzec testowy", false, null, null, null, null).Dopisz();

            Assert.Equal(1, FKVatSumy.DajNastepnyNrKolejnyPrez(1, 2024, 1, wzorzec, JakiVATEnum.VatNalezny));
            var s1 = new FKVatSumy { okresO = 1, rokObOd = 2024, mcObOd = 1, wzorzecSumyVat = wzorzec, sySumyVat = "SPRZ23", jakiVat = 'A',
                lpSumyKolPrezent = 1, nzSumy = "Sprzedaż 23%", wyborDokWgJakie = "10RRV", jakSumyWgStawekVat = "10ALL", czyWpisInstalacyjny = false };
            s1.Dopisz();
            new FKVatSumy { okresO = 1, rokObOd = 2024, mcObOd = 1, wzorzecSumyVat = wzorzec, sySumyVat = "ZAK", jakiVat = 'B',
                lpSumyKolPrezent = 1, nzSumy = "Zakupy", wyborDokWgJakie = "20SRV", jakSumyWgStawekVat = "30BEZ", czyWpisInstalacyjny = false }.Dopisz();

            Assert.Equal(2, FKVatSumy.DajNastepnyNrKolejnyPrez(1, 2024, 1, wzorzec, JakiVATEnum.VatNalezny));
            Assert.Equal(2, FKVatSumy.DajNastepnyNrKolejnyPrez(1, 2024, 1, wzorzec, JakiVATEnum.VatNaliczony));
            Assert.True(FKVatSumy.CzyIstniejeNrKolejnyPrez(1, 2024, 1, wzorzec, JakiVATEnum.VatNalezny, 1, "INNA"));
            Assert.False(FKVatSumy.CzyIstniejeNrKolejnyPrez(1, 2024, 1, wzorzec, JakiVATEnum.VatNalezny, 1, "SPRZ23"));
            Assert.True(FKVatSumy.CzyIstnieje(1, 2024, 1, wzorzec, "ZAK"));

            new FKRejVatSumy { okresO = 1, rokObOd = 2024, mcObOd = 1, wzorzecSumyVat = wzorzec, sySumyVat = "SPRZ23", wyborDokWg = "10RRV", wyborDokRodzDef = "L", wyborDokKlucz = "SP" }.Dopisz();
            new FKRejVatSumy { okresO = 1, rokObOd = 2024, mcObOd = 1, wzorzecSumyVat = wzorzec, sySumyVat = "SPRZ23", wyborDokWg = "40STV", wyborDokRodzDef = "M", wyborDokKlucz = "2*" }.Dopisz();
            new FKRejVatSumyStawki { okresO = 1, rokObOd = 2024, mcObOd = 1, wzorzecSumyVat = wzorzec, sySumyVat = "SPRZ23", wybraneStawkiVat = "23%|8%" }.Dopisz();
            Assert.Equal(2, Ile("select max(LpWyborDok) from FKRejVatSumy where WzorzecSumyVat='" + wzorzec + "'"));
            Assert.Equal("23%|8%", FKRejVatSumyStawki.DajObiekt(1, 2024, 1, wzorzec, "SPRZ23", 1).wybraneStawkiVat);

            s1.nzSumy = "Sprzedaż krajowa";
            s1.Modyfikuj();
            Assert.Equal("Sprzedaż krajowa", FKVatSumy.DajObiekt(1, 2024, 1, wzorzec, "SPRZ23").nzSumy);

            FKVatSumy.DajObiekt(1, 2024, 1, wzorzec, "SPRZ23").Usun();
            Assert.Equal(0, Ile("select count(*) from FKRejVatSumy where WzorzecSumyVat='" + wzorzec + "'"));
            Assert.Equal(0, Ile("select count(*) from FKRejVatSumyStawki where WzorzecSumyVat='" + wzorzec + "'"));
            Assert.Equal(1, Ile("select count(*) from FKVatSumy where WzorzecSumyVat='" + wzorzec + "'"));

            Sql("delete from FKVatSumy where WzorzecSumyVat='" + wzorzec + "'");
            Sql("delete from FKVatSumyWzorzec where WzorzecSumyVat='" + wzorzec + "'");
        }

        /// <summary>
        /// Słownik formularzy podatkowych okresu: najnowszy wzór symbolu i wzory z definicjami pól są oznaczone;
        /// zapis definicji pól dopisuje nowe i zmienia istniejące, a pola innego formularza odrzuca.
        /// </summary>
        [Fact]
        public void FormularzePodatkoweDefinicjePol()
        {
            const string symbol = "TEST-VAT";
            Sql("delete from FKFormularzePodatkowePozDef where SymbDeklaracji='" + symbol + "'");
            Sql("delete from XSlFormularzePodatkowe where SymbDeklaracji='" + symbol + "'");
            Sql("insert into XSlFormularzePodatkowe (SymbDeklaracji, Rok, NumerWzoru, NzFormularza) values ('" + symbol + "', 2020, 1, 'Test'), ('" + symbol + "', 2024, 2, 'Test')");
            XOkresy okres = XOkresy.DajXOkres(1);
            var cntrl = new CntrlFormularzePodatkowe(Srodowisko.Upr, okres);
            XSlFormularzePodatkowe wzor2 = XSlFormularzePodatkowe.DajObiekt(symbol, 2024, 2);
            Assert.Equal(symbol + " (2) 2024 - Test", CntrlFormularzePodatkowe.DajOpisFormularza(wzor2, true));

            var pole = new FKFormularzePodatkowePozDef { okresO = 1, symbDeklaracji = symbol, rok = 2024, numerWzoru = 2, nazwaPola = "P_10", numerPola = "10",
                opisPola = "Dostawa towarów zwolniona", typWartosci = 'Z', rdWartosci = 'N', rokObOd = 2024, mcObOd = 1, wzorzecSumyVat = "W1", sySumyVat = "ZW" };
            cntrl.ZapiszDefinicjePozycjiFormularza(wzor2, new[] { pole });
            pole.rdWartosci = 'V';
            cntrl.ZapiszDefinicjePozycjiFormularza(wzor2, new[] { pole });
            Assert.Equal('V', FKFormularzePodatkowePozDef.DajObiekt(1, symbol, 2024, 2, "P_10").rdWartosci);
            Assert.Equal(1, Ile("select count(*) from FKFormularzePodatkowePozDef where SymbDeklaracji='" + symbol + "'"));
            Assert.Throws<ArgumentException>(() => cntrl.ZapiszDefinicjePozycjiFormularza(XSlFormularzePodatkowe.DajObiekt(symbol, 2020, 1), new[] { pole }));

            var ds = new DSXSlFormularzePodatkoweFK();
            cntrl.DajDaneXSlFormularzePodatkoweICzySaPozycje(1, ds);
            var w1 = ds.XSlFormularzePodatkowe.FindBySymbDeklaracjiRokNumerWzoru(symbol, 2020, 1);
            var w2 = ds.XSlFormularzePodatkowe.FindBySymbDeklaracjiRokNumerWzoru(symbol, 2024, 2);
            Assert.False(w1.CustCzyNajnowszy);
            Assert.False(w1.CzyIstniejaPozDef);
            Assert.True(w2.CustCzyNajnowszy);
            Assert.True(w2.CzyIstniejaPozDef);

            Sql("delete from FKFormularzePodatkowePozDef where SymbDeklaracji='" + symbol + "'");
            Sql("delete from XSlFormularzePodatkowe where SymbDeklaracji='" + symbol + "'");
        }
    }
}
