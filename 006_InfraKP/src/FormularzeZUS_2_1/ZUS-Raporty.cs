/*
 * Builds ZUS report documents as XML from prepared per-person items: the monthly RCA, RSA, RZA and
 * RPA, and the yearly ZSWA. Each report class inherits from FormularzZUS, and each item class
 * inherits from FormularzZUS_Osoba, whose identity fields the item constructors fill.
 * TworzFormularz stores the document date in the inherited dataDokumentu, then assembles the typed
 * parts from ZUSKedu_2_10: identification, the payer from DIPL, one entry per person or group, and
 * the statement from OPL1. It passes the root object and a file name to Zapisz and returns
 * Zapisz's XmlDocument. Items only carry values; all mapping to form positions happens in
 * TworzFormularz.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ZUSKedu_2_10;
using Infra.XInfra;

namespace Infra.KP.FormularzeZUS_2_1
{
    /// <summary>ZUS RCA (do 2013) - imienny raport miesięczny o należnych składkach, plik ZUS_RCA_MM_RRRR_nr.XML</summary>
    public class ZUS_RCA : FormularzZUS
    {
        /// <summary>
        /// Passes okres to FormularzZUS and keeps no state of its own.
        /// </summary>
        public ZUS_RCA(XOkresy okres) : base(okres) { }

        /// <summary>
        /// pozycje and parMiesiac must not be null, since Select and PadLeft are called on them.
        /// Each item yields exactly one part III entry, in input order, and an empty array gives a
        /// report with no persons.
        /// </summary>
        public XmlDocument TworzFormularz(ZUS_RCA_Item[] pozycje, string parNrRaportu, string parMiesiac, string parRok, DateTime parDataDokumentu)
        {
            // Stored before the parts are built, and every call overwrites the previous value, so
            // one instance can produce several reports in turn.
            dataDokumentu = parDataDokumentu;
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
                        p4 = p.podstawaER, p5 = p.podstawaCW, p7 = p.ubE, p8 = p.ubR, p9 = p.ubC, p11 = p.plE, p12 = p.plR, p14 = p.plW,
                        p15 = p.obnizenie, p29 = p.lacznaKwotaSkladek
                    },
                    C = new t_ZSNZ { p1 = p.podstawaZ, p4 = p.zdrowotna },
                    D = new t_ZSWS { p1 = p.swiadczenie1, p2 = p.swiadczenie2, p3 = p.swiadczenie3, p4 = p.swiadczenie4 }
                }).ToArray(),
                IV = OPL1()
            };
            // Only the file name pads the month: month "3" with number "01" gives ZUS_RCA_03_,
            // then the year, then _01.XML. The year and the number appear exactly as passed.
            return Zapisz(ItemsChoiceType1.ZUSRCA, new object[] { rca }, "ZUS_RCA_" + parMiesiac.PadLeft(2, '0') + "_" + parRok + "_" + parNrRaportu + ".XML");
        }
    }

    /// <summary>Osoba w RCA (do 2013): podstawy, składki ubezpieczonego i płatnika, zdrowotna, łączna kwota, świadczenia</summary>
    public class ZUS_RCA_Item : FormularzZUS_Osoba
    {
        internal string kodTytuluUb, kodPrzekroczenia, wymiarCzasuPracy;
        /// <summary>
        /// Mapped by TworzFormularz as follows: podstawaER goes to B.p4 and podstawaCW to B.p5;
        /// ubE, ubR and ubC go to p7..p9; plE, plR and plW go to p11, p12 and p14; obnizenie goes
        /// to p15 and lacznaKwotaSkladek to p29. podstawaZ and zdrowotna go to C.p1 and C.p4, and
        /// the four swiadczenie values go to D.p1..p4.
        /// </summary>
        internal decimal podstawaER, podstawaCW, podstawaZ, ubE, ubR, ubC, zdrowotna, plE, plR, plW, obnizenie, lacznaKwotaSkladek,
            swiadczenie1, swiadczenie2, swiadczenie3, swiadczenie4;

        /// <summary>
        /// Fills the inherited nazwisko, imiePierwsze, typIdentyfikatora and identyfikator, then
        /// copies every other argument into its field unchanged, with no validation or rounding.
        /// </summary>
        public ZUS_RCA_Item(string parNazwisko, string parImiepierwsze, string parTypIdentyfikatora, string parIdentyfikator,
            string parKodTytuluUb, string parKodPrzekroczenia, string parWymiarCzasuPracy,
            decimal parPodstawaER, decimal parPodstawaCW, decimal parPodstawaZ,
            decimal parUbE, decimal parUbR, decimal parUbC, decimal parZdrowotna, decimal parPlE, decimal parPlR, decimal parPlW, decimal parObnizenie,
            decimal parLacznaKwotaSkladek, decimal parSwiadczenie1, decimal parSwiadczenie2, decimal parSwiadczenie3, decimal parSwiadczenie4)
        {
            nazwisko = parNazwisko; imiePierwsze = parImiepierwsze; typIdentyfikatora = parTypIdentyfikatora; identyfikator = parIdentyfikator;
            kodTytuluUb = parKodTytuluUb; kodPrzekroczenia = parKodPrzekroczenia; wymiarCzasuPracy = parWymiarCzasuPracy;
            podstawaER = parPodstawaER; podstawaCW = parPodstawaCW; podstawaZ = parPodstawaZ;
            ubE = parUbE; ubR = parUbR; ubC = parUbC; zdrowotna = parZdrowotna; plE = parPlE; plR = parPlR; plW = parPlW; obnizenie = parObnizenie;
            lacznaKwotaSkladek = parLacznaKwotaSkladek;
            swiadczenie1 = parSwiadczenie1; swiadczenie2 = parSwiadczenie2; swiadczenie3 = parSwiadczenie3; swiadczenie4 = parSwiadczenie4;
        }
    }

    /// <summary>ZUS RSA - imienny raport o wypłaconych świadczeniach i przerwach; pozycje tej samej osoby w jednej części III</summary>
    public class ZUS_RSA : FormularzZUS
    {
        public ZUS_RSA(XOkresy okres) : base(okres) { }

        /// <summary>
        /// Unlike RCA, several items may belong to one person, and they need not be adjacent in the
        /// array.
        /// </summary>
        public XmlDocument TworzFormularz(ZUS_RSA_Item[] pozycje, string parNrRaportu, string parMiesiac, string parRok, DateTime parDataDokumentu)
        {
            dataDokumentu = parDataDokumentu;
            // Items are grouped by identifier type, identifier, surname and first name joined with
            // '|'. Each group gives one part III entry: A comes from the group's first item, and B
            // holds one t_SWPR per item in input order. For example, three items where the first
            // and third share all four values give two entries, and the first entry has two B
            // rows. Any difference in those four strings makes a separate entry.
            t_RSA rsa = new t_RSA
            {
                id_dokumentu = "1",
                I = IdentyfikatorRaportu(parNrRaportu, parMiesiac, parRok),
                II = DIPL(),
                III = pozycje.GroupBy(p => p.typIdentyfikatora + "|" + p.identyfikator + "|" + p.nazwisko + "|" + p.imiePierwsze).Select(g => new t_UBRSA
                {
                    A = g.First().DAUR,
                    B = g.Select(p => new t_SWPR
                    {
                        p1 = KodTytuluUbezpieczenia(p.kodTytuluUb_B_P1), p2 = DajStr(p.kodSwiadczeniaPrzerwy_B_P2), p3 = p.okresOd_B_P3.Date, p4 = p.okresDo_B_P4.Date,
                        p5 = DajStr(p.liczbaDni_B_P5), p6 = p.kwota_B_P6
                    }).ToArray()
                }).ToArray(),
                IV = OPL1()
            };
            // The month is padded as in RCA, so "3" becomes "03" while "11" stays "11". The report
            // number goes into the name unpadded.
            return Zapisz(ItemsChoiceType1.ZUSRSA, new object[] { rsa }, "ZUS_RSA_" + parMiesiac.PadLeft(2, '0') + "_" + parRok + "_" + parNrRaportu + ".XML");
        }
    }

    /// <summary>Świadczenie albo przerwa osoby w RSA: tytuł, kod świadczenia (przerwy), okres, liczba dni, kwota</summary>
    public class ZUS_RSA_Item : FormularzZUS_Osoba
    {
        /// <summary>
        /// liczbaDni is kept as text and passed through DajStr. Both dates are cut to whole days
        /// with .Date when the form is built.
        /// </summary>
        internal string kodTytuluUb_B_P1, kodSwiadczeniaPrzerwy_B_P2, liczbaDni_B_P5;
        internal DateTime okresOd_B_P3, okresDo_B_P4;
        internal decimal kwota_B_P6;

        public ZUS_RSA_Item(string parNazwisko, string parImiepierwsze, string parTypIdentyfikatora, string parIdentyfikator, string parKodTytuluUb,
            string parKodSwiadczeniaPrzerwy, DateTime parOkresOd, DateTime parOkresDo, string parLiczbaDni, decimal parKwota)
        {
            // Identity goes to the inherited fields; the rest is copied as given.
            nazwisko = parNazwisko; imiePierwsze = parImiepierwsze; typIdentyfikatora = parTypIdentyfikatora; identyfikator = parIdentyfikator;
            kodTytuluUb_B_P1 = parKodTytuluUb; kodSwiadczeniaPrzerwy_B_P2 = parKodSwiadczeniaPrzerwy; okresOd_B_P3 = parOkresOd; okresDo_B_P4 = parOkresDo;
            liczbaDni_B_P5 = parLiczbaDni; kwota_B_P6 = parKwota;
        }
    }

    /// <summary>ZUS RZA - imienny raport o należnych składkach na ubezpieczenie zdrowotne</summary>
    public class ZUS_RZA : FormularzZUS
    {
        public ZUS_RZA(XOkresy okres) : base(okres) { }

        /// <summary>
        /// Each item gives one part III entry with no grouping, so a person with two items appears
        /// twice.
        /// </summary>
        public XmlDocument TworzFormularz(ZUS_RZA_Item[] pozycje, string parNrRaportu, string parMiesiac, string parRok, DateTime parDataDokumentu)
        {
            dataDokumentu = parDataDokumentu;
            // B.p1 is the title code from KodTytuluUbezpieczenia, p2 is podstawa and p3 is
            // kwotaSkladki, copied unchanged.
            t_RZA rza = new t_RZA
            {
                id_dokumentu = "1",
                I = IdentyfikatorRaportu(parNrRaportu, parMiesiac, parRok),
                II = DIPL(),
                III = pozycje.Select(p => new t_UBRZA { A = p.DAUR, B = new t_ZSPK { p1 = KodTytuluUbezpieczenia(p.kodTytuluUb), p2 = p.podstawa, p3 = p.kwotaSkladki } }).ToArray(),
                IV = OPL1()
            };
            // The file name follows the RCA pattern with the ZUS_RZA_ prefix and a month padded to
            // two digits.
            return Zapisz(ItemsChoiceType1.ZUSRZA, new object[] { rza }, "ZUS_RZA_" + parMiesiac.PadLeft(2, '0') + "_" + parRok + "_" + parNrRaportu + ".XML");
        }
    }

    /// <summary>Osoba w RZA: tytuł, podstawa i składka na ubezpieczenie zdrowotne</summary>
    public class ZUS_RZA_Item : FormularzZUS_Osoba
    {
        internal string kodTytuluUb;
        /// <summary>
        /// Read only by ZUS_RZA.TworzFormularz for B.p2 and B.p3.
        /// </summary>
        internal decimal podstawa, kwotaSkladki;

        public ZUS_RZA_Item(string parNazwisko, string parImiepierwsze, string parTypIdentyfikatora, string parIdentyfikator, string parKodTytuluUb,
            decimal parPodstawa, decimal parKwotaSkladki)
        {
            nazwisko = parNazwisko; imiePierwsze = parImiepierwsze; typIdentyfikatora = parTypIdentyfikatora; identyfikator = parIdentyfikator;
            kodTytuluUb = parKodTytuluUb; podstawa = parPodstawa; kwotaSkladki = parKwotaSkladki;
        }
    }

    /// <summary>ZUS RPA - imienny raport o składkach emerytalnej i rentowej finansowanych z budżetu państwa</summary>
    public class ZUS_RPA : FormularzZUS
    {
        public ZUS_RPA(XOkresy okres) : base(okres) { }

        /// <summary>
        /// Same flow as RZA: the part III entries reuse t_UBRZA and t_ZSPK, with p3 holding
        /// skladkaEmerytalna and p4 holding skladkaRentowa.
        /// </summary>
        public XmlDocument TworzFormularz(ZUS_RPA_Item[] pozycje, string parNrRaportu, string parMiesiac, string parRok, DateTime parDataDokumentu)
        {
            dataDokumentu = parDataDokumentu;
            t_RPA rpa = new t_RPA
            {
                id_dokumentu = "1",
                I = IdentyfikatorRaportu(parNrRaportu, parMiesiac, parRok),
                II = DIPL(),
                III = pozycje.Select(p => new t_UBRZA
                {
                    A = p.DAUR, B = new t_ZSPK { p1 = KodTytuluUbezpieczenia(p.kodTytuluUb), p2 = p.podstawa, p3 = p.skladkaEmerytalna, p4 = p.skladkaRentowa }
                }).ToArray(),
                IV = OPL1()
            };
            // The file name gets the ZUS_RPA_ prefix, and the month is padded to two digits.
            return Zapisz(ItemsChoiceType1.ZUSRPA, new object[] { rpa }, "ZUS_RPA_" + parMiesiac.PadLeft(2, '0') + "_" + parRok + "_" + parNrRaportu + ".XML");
        }
    }

    /// <summary>Osoba w RPA: tytuł, podstawa, składki emerytalna i rentowa finansowane z budżetu</summary>
    public class ZUS_RPA_Item : FormularzZUS_Osoba
    {
        internal string kodTytuluUb;
        internal decimal podstawa, skladkaEmerytalna, skladkaRentowa;

        public ZUS_RPA_Item(string parNazwisko, string parImiepierwsze, string parTypIdentyfikatora, string parIdentyfikator, string parKodTytuluUb,
            decimal parPodstawa, decimal parSkladkaEmerytalna, decimal parSkladkaRentowa)
        {
            nazwisko = parNazwisko; imiePierwsze = parImiepierwsze; typIdentyfikatora = parTypIdentyfikatora; identyfikator = parIdentyfikator;
            // Copies the title code and the three amounts unchanged.
            kodTytuluUb = parKodTytuluUb; podstawa = parPodstawa; skladkaEmerytalna = parSkladkaEmerytalna; skladkaRentowa = parSkladkaRentowa;
        }
    }

    /// <summary>ZUS ZSWA - dane o pracy w szczególnych warunkach lub o szczególnym charakterze za rok</summary>
    public class ZUS_ZSWA : FormularzZUS
    {
        public ZUS_ZSWA(XOkresy okres) : base(okres) { }

        /// <summary>
        /// Takes no month, because the report is identified by year and number. Part III trims the
        /// number and pads it, turning null into "", so "1" becomes 01 inside the XML. The file
        /// name uses parNrRaportu and parRok exactly as passed.
        /// </summary>
        public XmlDocument TworzFormularz(ZUS_ZSWA_Item[] pozycje, string parNrRaportu, string parRok, DateTime parDataDokumentu)
        {
            dataDokumentu = parDataDokumentu;
            t_ZSWA zswa = new t_ZSWA
            {
                id_dokumentu = "1",
                I = new t_DOZSWA { p1 = pozycje.Length > 0 && pozycje[0].zgloszenie, p2 = pozycje.Length > 0 && pozycje[0].korekta },
                II = DIPL(),
                III = new t_NRA { p1 = new t_IDRA { p1 = (parNrRaportu ?? "").Trim().PadLeft(2, '0'), p2 = parRok } },
                IV = pozycje.Select(p => new t_UBZSWA
                {
                    A = p.DAU,
                    B = KodTytuluUbezpieczenia(p.kodTytuluUb),
                    C = p.okresy.Where(o => !string.IsNullOrWhiteSpace(o.kodPracy) && o.od > DateTime.MinValue)
                        .Select(o => new t_OPSW { p1 = o.kodPracy.Trim(), p2 = o.od.Date, p3 = o.@do.Date, p4 = DajStr(o.wymiar) }).ToArray()
                }).ToArray(),
                V = OPL1()
            };
            // The file name is ZUS_ZSWA_, then the year, an underscore, the unpadded number and
            // .XML.
            return Zapisz(ItemsChoiceType1.ZUSZSWA, new object[] { zswa }, "ZUS_ZSWA_" + parRok + "_" + parNrRaportu + ".XML");
        }
    }

    /// <summary>Osoba w ZSWA: tytuł ubezpieczenia i do czterech okresów pracy (kod pracy, od, do, wymiar czasu pracy)</summary>
    public class ZUS_ZSWA_Item : FormularzZUS_Osoba
    {
        /// <summary>
        /// One slot of work periods. A blank kodPracy, or an od equal to DateTime.MinValue, marks
        /// the slot as empty, and TworzFormularz skips it.
        /// </summary>
        internal class Okres
        {
            internal string kodPracy, wymiar;
            internal DateTime od, @do;
        }

        /// <summary>
        /// Read only from the first item of a report, to set part I.
        /// </summary>
        internal bool zgloszenie, korekta;
        internal string kodTytuluUb;
        /// <summary>
        /// Always holds exactly four slots, added by the constructor in argument order, including
        /// empty ones.
        /// </summary>
        internal List<Okres> okresy = new List<Okres>();

        /// <summary>
        /// Fills pesel, nip, rodzajDokumentu, seria_nrDokumentu and dataUrodzenia rather than
        /// typIdentyfikatora and identyfikator. Unused slots can be passed as an empty code and
        /// default DateTime values.
        /// </summary>
        public ZUS_ZSWA_Item(bool parZgloszenie, bool parKorekta, string parPesel, string parNip, string parRodzajDokumentu, string parSeria_nrdokumentu,
            string parNazwisko, string parImiepierwsze, DateTime parDataUrodzenia, string parKodTytuluUb,
            string parKodPracy1, DateTime parOd1, DateTime parDo1, string parWymiar1, string parKodPracy2, DateTime parOd2, DateTime parDo2, string parWymiar2,
            string parKodPracy3, DateTime parOd3, DateTime parDo3, string parWymiar3, string parKodPracy4, DateTime parOd4, DateTime parDo4, string parWymiar4)
        {
            zgloszenie = parZgloszenie; korekta = parKorekta;
            pesel = parPesel; nip = parNip; rodzajDokumentu = parRodzajDokumentu; seria_nrDokumentu = parSeria_nrdokumentu;
            nazwisko = parNazwisko; imiePierwsze = parImiepierwsze; dataUrodzenia = parDataUrodzenia; kodTytuluUb = parKodTytuluUb;
            okresy.Add(new Okres { kodPracy = parKodPracy1, od = parOd1, @do = parDo1, wymiar = parWymiar1 });
            okresy.Add(new Okres { kodPracy = parKodPracy2, od = parOd2, @do = parDo2, wymiar = parWymiar2 });
            okresy.Add(new Okres { kodPracy = parKodPracy3, od = parOd3, @do = parDo3, wymiar = parWymiar3 });
            okresy.Add(new Okres { kodPracy = parKodPracy4, od = parOd4, @do = parDo4, wymiar = parWymiar4 });
        }
    }
}
