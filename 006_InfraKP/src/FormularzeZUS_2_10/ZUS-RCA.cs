using System;
using System.Linq;
using System.Xml;
using ZUSKedu_2_10;
using Infra.XInfra;

namespace Infra.KP.FormularzeZUS_2_10
{
    /// <summary>ZUS RCA (od 2019) - imienny raport miesięczny o należnych składkach, plik ZUS_RCA_MM_RRRR_nr.XML</summary>
    public class ZUS_RCA : FormularzZUS
    {
        public ZUS_RCA(XOkresy okres) : base(okres) { }

        /// <summary>
        /// pozycje must not be null, and an empty array gives a report with no part III entries.
        /// parMiesiac must not be null either, because PadLeft is called on it. For example, month
        /// "7" gives a file name starting ZUS_RCA_07_, followed by parRok, an underscore,
        /// parNrRaportu unpadded and .XML.
        /// </summary>
        public XmlDocument TworzFormularz(ZUS_RCA_Item[] pozycje, string parNrRaportu, string parMiesiac, string parRok, DateTime parDataDokumentu)
        {
            dataDokumentu = parDataDokumentu;
            // Every position from B.p1 to p29 is assigned. Codes go through KodTytuluUbezpieczenia
            // or DajStr, and amounts are copied unchanged with no rounding or summing, so
            // lacznaKwotaSkladek is reported as passed rather than recomputed. C.p1..p4 hold the
            // health base and the payer, budget and insured shares, and D.p1..p5 hold the five
            // benefits.
            t_RCA rca = new t_RCA
            {
                id_dokumentu = "1",
                I = IdentyfikatorRaportu(parNrRaportu, parMiesiac, parRok),
                II = DIPL(),
                III = pozycje.Select(p => new t_UBRCA
                {
                    A = p.DAUR,
                    B = new t_ZSNS
                    {
                        p1 = KodTytuluUbezpieczenia(p.kodTytuluUb), p2 = DajStr(p.kodPrzekroczenia), p3 = DajStr(p.wymiarCzasuPracy),
                        p4 = p.podstawaER, p5 = p.podstawaC, p6 = p.podstawaW,
                        p7 = p.ubE, p8 = p.ubR, p9 = p.ubC, p10 = p.ubW, p11 = p.plE, p12 = p.plR, p13 = p.plC, p14 = p.plW,
                        p15 = p.budzetE, p16 = p.budzetR, p17 = p.budzetC, p18 = p.budzetW, p19 = p.pfronE, p20 = p.pfronR, p21 = p.pfronC, p22 = p.pfronW,
                        p23 = p.fpE, p24 = p.fpR, p25 = p.fpC, p26 = p.fpW, p27 = p.kwotaSkladkiPPKUb, p28 = p.kwotaSkladkiPPKPl, p29 = p.lacznaKwotaSkladek
                    },
                    C = new t_ZSNZ { p1 = p.podstawaZ, p2 = p.zdrowotnaPl, p3 = p.zdrowotnaBudzet, p4 = p.zdrowotnaUb },
                    D = new t_ZSWS { p1 = p.swiadczenie1, p2 = p.swiadczenie2, p3 = p.swiadczenie3, p4 = p.swiadczenie4, p5 = p.swiadczenie5 }
                }).ToArray(),
                IV = OPL1()
            };
            return Zapisz(ItemsChoiceType1.ZUSRCA, new object[] { rca }, "ZUS_RCA_" + parMiesiac.PadLeft(2, '0') + "_" + parRok + "_" + parNrRaportu + ".XML");
        }
    }

    /// <summary>
    /// Osoba w RCA (od 2019): kod tytułu, przekroczenie, wymiar czasu pracy; podstawy (emerytalno-rentowa, chorobowa,
    /// wypadkowa); składki emerytalna, rentowa, chorobowa i wypadkowa finansowane przez ubezpieczonego, płatnika,
    /// budżet, PFRON i fundusze; składki PPK ubezpieczonego i płatnika; łączna kwota; zdrowotna (podstawa, płatnik,
    /// budżet, ubezpieczony); wypłacone świadczenia
    /// </summary>
    public class ZUS_RCA_Item : FormularzZUS_Osoba
    {
        internal string kodTytuluUb, kodPrzekroczenia, wymiarCzasuPracy;
        /// <summary>
        /// The field order follows B positions p4 to p29. It starts with the bases ER, C and W.
        /// Then come E, R, C and W for each group: ub in p7..p10, pl in p11..p14, budzet in
        /// p15..p18, pfron in p19..p22 and fp in p23..p26. After those come PPK for the insured in
        /// p27, PPK for the payer in p28, and the total in p29.
        /// </summary>
        internal decimal podstawaER, podstawaC, podstawaW, ubE, ubR, ubC, ubW, plE, plR, plC, plW, budzetE, budzetR, budzetC, budzetW,
            pfronE, pfronR, pfronC, pfronW, fpE, fpR, fpC, fpW, kwotaSkladkiPPKUb, kwotaSkladkiPPKPl, lacznaKwotaSkladek,
            podstawaZ, zdrowotnaPl, zdrowotnaBudzet, zdrowotnaUb, swiadczenie1, swiadczenie2, swiadczenie3, swiadczenie4, swiadczenie5;

        /// <summary>
        /// Arguments map one to one onto fields in declaration order, and nothing is validated. Two
        /// swapped decimal arguments would land silently in the wrong form positions.
        /// </summary>
        public ZUS_RCA_Item(string parNazwisko, string parImiepierwsze, string parTypIdentyfikatora, string parIdentyfikator,
            string parKodTytuluUb, string parKodPrzekroczenia, string parWymiarCzasuPracy,
            decimal parPodstawaER, decimal parPodstawaC, decimal parPodstawaW,
            decimal parUbE, decimal parUbR, decimal parUbC, decimal parUbW, decimal parPlE, decimal parPlR, decimal parPlC, decimal parPlW,
            decimal parBudzetE, decimal parBudzetR, decimal parBudzetC, decimal parBudzetW, decimal parPfronE, decimal parPfronR, decimal parPfronC, decimal parPfronW,
            decimal parFpE, decimal parFpR, decimal parFpC, decimal parFpW, decimal parSkladkaPPKUb, decimal parSkladkaPPKPl, decimal parLacznaKwotaSkladek,
            decimal parPodstawaZ, decimal parZdrowotnaPl, decimal parZdrowotnaBudzet, decimal parZdrowotnaUb,
            decimal parSwiadczenie1, decimal parSwiadczenie2, decimal parSwiadczenie3, decimal parSwiadczenie4, decimal parSwiadczenie5)
        {
            nazwisko = parNazwisko; imiePierwsze = parImiepierwsze; typIdentyfikatora = parTypIdentyfikatora; identyfikator = parIdentyfikator;
            kodTytuluUb = parKodTytuluUb; kodPrzekroczenia = parKodPrzekroczenia; wymiarCzasuPracy = parWymiarCzasuPracy;
            podstawaER = parPodstawaER; podstawaC = parPodstawaC; podstawaW = parPodstawaW;
            ubE = parUbE; ubR = parUbR; ubC = parUbC; ubW = parUbW; plE = parPlE; plR = parPlR; plC = parPlC; plW = parPlW;
            budzetE = parBudzetE; budzetR = parBudzetR; budzetC = parBudzetC; budzetW = parBudzetW; pfronE = parPfronE; pfronR = parPfronR; pfronC = parPfronC; pfronW = parPfronW;
            fpE = parFpE; fpR = parFpR; fpC = parFpC; fpW = parFpW; kwotaSkladkiPPKUb = parSkladkaPPKUb; kwotaSkladkiPPKPl = parSkladkaPPKPl;
            lacznaKwotaSkladek = parLacznaKwotaSkladek;
            podstawaZ = parPodstawaZ; zdrowotnaPl = parZdrowotnaPl; zdrowotnaBudzet = parZdrowotnaBudzet; zdrowotnaUb = parZdrowotnaUb;
            swiadczenie1 = parSwiadczenie1; swiadczenie2 = parSwiadczenie2; swiadczenie3 = parSwiadczenie3; swiadczenie4 = parSwiadczenie4; swiadczenie5 = parSwiadczenie5;
        }
    }
}
