/*
 * Builds the ZUS registration XML documents for one insured person: ZUA (registration or change of
 * registration), ZIUA (change of identity data), ZWUA (deregistration) and ZCNA (family members
 * for health insurance). Each TworzFormularz first stores the document date in dataDokumentu. It
 * then fills the t_* section objects from the item's internal fields. Finally it passes the result
 * to the inherited Zapisz, together with the matching ItemsChoiceType1 value and a file name made
 * of the form name and the trimmed surname and first name. Optional dates always receive a value,
 * and the paired *Specified flag decides whether they are written. ZUS_ZUA_Item carries the
 * person's data from its constructor into ZUS_ZUA, and the generic Adres<T> fills the address
 * sections.
 */
using System;
using System.Xml;
using ZUSKedu_2_10;
using Infra.XInfra;
using Infra.KP.ExportZUS;
using Infra.KP.FormularzeZUS_2_1;

namespace Infra.KP.FormularzeZUS_2_10
{
    /// <summary>ZUS ZUA - zgłoszenie do ubezpieczeń (albo zgłoszenie zmiany) jednej osoby, plik ZUS_ZUA_nazwisko_imię.XML</summary>
    public class ZUS_ZUA : FormularzZUS
    {
        public ZUS_ZUA(XOkresy okres) : base(okres) { }

        /// <summary>
        /// parNumerIdFormularza goes into id_dokumentu unchanged. parZgloszenieDoUb and
        /// parZgloszenieZmiany fill section I, and section III comes from the item's DAU.
        /// </summary>
        public XmlDocument TworzFormularz(ZUS_ZUA_Item p, string parNumerIdFormularza, bool parZgloszenieDoUb, string parZgloszenieZmiany, int nrKolejny, DateTime parDataDokumentu)
        {
            // Set before any section is built, so any inherited helper called later on this
            // instance reads this call's date.
            dataDokumentu = parDataDokumentu;
            // In section V, p7 is dobrEmerytalneRentowe, which the constructor computes as the OR
            // of the two voluntary flags. p8 takes the voluntary pension date, or else the
            // disability date, and is written only when one of them exists: with only
            // dataDobrRentowe set, p8 gets that date and p8Specified is true. In section VII the
            // NFZ code is written only together with its date. VIII always goes through Adres. IX
            // and X stay null unless the address exists and reports CzyAdresWypelniony. X strips
            // hyphens from the postal code, treats a null code as empty, and sets p1-p5 and p7-p9
            // directly.
            t_ZUA zua = new t_ZUA
            {
                id_dokumentu = parNumerIdFormularza,
                I = new t_DOZUA { p1 = parZgloszenieDoUb, p1Specified = true, p2 = DajStr(parZgloszenieZmiany) },
                II = DIPL(),
                III = p.DAU,
                IV = new t_DEOZ { p1 = DajStr(p.imieDrugie), p2 = DajStr(p.nazwiskoRodowe), p3 = DajStr(p.obywatelstwo), p4 = Plec(DajStr(p.plec), p.imiePierwsze) },
                V = new t_ZGUB
                {
                    p1 = KodTytuluUbezpieczenia(p.kodTytuluUb),
                    p2 = p.dataPowstaniaObowiazku.Date, p2Specified = true,
                    p3 = p.ubEmerytalne, p4 = p.ubRentowe, p5 = p.ubChorobowe, p6 = p.ubWypadkowe,
                    p7 = p.dobrEmerytalneRentowe,
                    p8 = (p.dataDobrEmerytalne ?? p.dataDobrRentowe ?? DateTime.MinValue).Date, p8Specified = (p.dataDobrEmerytalne ?? p.dataDobrRentowe).HasValue,
                    p9 = p.dobrChorobowe,
                    p10 = (p.dataDobrChorobowe ?? DateTime.MinValue).Date, p10Specified = p.dataDobrChorobowe.HasValue,
                    p11 = DajStr(p.kodWykonywanegoZawodu)
                },
                VI = new t_DOOU { p1 = (p.dataObowZdrowotne ?? DateTime.MinValue).Date, p1Specified = p.dataObowZdrowotne.HasValue, p2 = DajStr(p.kodNFZObow) },
                VII = new t_DODU { p1 = (p.dataDobrZdrowotne ?? DateTime.MinValue).Date, p1Specified = p.dataDobrZdrowotne.HasValue, p2 = p.dataDobrZdrowotne.HasValue ? DajStr(p.kodNFZDobr) : null },
                VIII = Adres<t_ADZMAP>(p.adresStaly),
                IX = p.adresZamieszkania != null && p.adresZamieszkania.CzyAdresWypelniony ? Adres<t_ADKRAP>(p.adresZamieszkania) : null,
                X = p.adresKorespondencyjny != null && p.adresKorespondencyjny.CzyAdresWypelniony ? new t_ADKB
                {
                    p1 = DajStr((p.adresKorespondencyjny.KodPocztowy ?? "").Replace("-", ""), 5), p2 = DajStr(p.adresKorespondencyjny.Miejscowosc),
                    p3 = DajStr(p.adresKorespondencyjny.Ulica), p4 = DajStr(p.adresKorespondencyjny.NrDomu), p5 = DajStr(p.adresKorespondencyjny.NrLokalu),
                    p7 = DajStr(p.adresKorespondencyjny.NrTelefonu, 12), p8 = DajStr(p.adresKorespondencyjny.SymbolPanstwa), p9 = DajStr(p.adresKorespondencyjny.AdresEmail)
                } : null,
                XI = OPL1()
            };
            // A null nazwisko or imiePierwsze throws on Trim here. The single form object is
            // wrapped in a one-element array for Zapisz.
            return Zapisz(ItemsChoiceType1.ZUSZUA, new object[] { zua }, "ZUS_ZUA_" + p.nazwisko.Trim() + "_" + p.imiePierwsze.Trim() + ".XML");
        }

        /// <summary>
        /// Fills an address section of any type T by reflection, writing eight values in order to
        /// the public fields p1 to p8: postal code, town, gmina, street, house number, flat number,
        /// phone, country symbol. Returns default(T), which is null for a class, when the address
        /// is null.
        /// </summary>
        private static T Adres<T>(ZusAdres a) where T : new()
        {
            if (a == null)
                return default(T);
            T adres = new T();
            // Hyphens are removed from the postal code, and a null code becomes an empty string
            // before DajStr with 5. The phone goes through DajStr with 12.
            string[] pola = { DajStr((a.KodPocztowy ?? "").Replace("-", ""), 5), DajStr(a.Miejscowosc), DajStr(a.Gmina), DajStr(a.Ulica), DajStr(a.NrDomu),
                DajStr(a.NrLokalu), DajStr(a.NrTelefonu, 12), DajStr(a.SymbolPanstwa) };
            // T must declare public fields p1 to p8 that accept a string. GetField returns null
            // for a missing name, and SetValue then throws NullReferenceException. A field of
            // another type makes SetValue throw ArgumentException.
            for (int i = 0; i < pola.Length; i++)
                typeof(T).GetField("p" + (i + 1)).SetValue(adres, pola[i]);
            return adres;
        }
    }

    /// <summary>Osoba zgłaszana na ZUS ZUA: dane ewidencyjne, tytuł i zakres ubezpieczeń, zdrowotne, trzy adresy</summary>
    public class ZUS_ZUA_Item : FormularzZUS_Osoba
    {
        /// <summary>
        /// Identity data such as pesel, nip, nazwisko, imiePierwsze and dataUrodzenia come from
        /// FormularzZUS_Osoba; the fields here hold what only the ZUA form needs.
        /// </summary>
        internal string imieDrugie, nazwiskoRodowe, obywatelstwo, plec, kodTytuluUb;
        internal DateTime dataPowstaniaObowiazku;
        internal bool ubEmerytalne, ubRentowe, ubChorobowe, ubWypadkowe;
        internal DateTime? dataObowZdrowotne;
        internal string kodNFZObow;
        /// <summary>
        /// A single flag covers both voluntary pension and voluntary disability insurance. The two
        /// dates stay separate so that section V p8 can fall back from one to the other.
        /// </summary>
        internal bool dobrEmerytalneRentowe, dobrChorobowe;
        internal DateTime? dataDobrEmerytalne, dataDobrRentowe, dataDobrChorobowe, dataDobrZdrowotne;
        internal string kodNFZDobr, kodWykonywanegoZawodu, prawoDoEmeryturyRenty, stopienNiepelnosprawnosci, kodPokrewienstwa;
        /// <summary>
        /// adresStaly feeds section VIII, adresZamieszkania section IX and adresKorespondencyjny
        /// section X.
        /// </summary>
        internal ZusAdres adresStaly, adresZamieszkania, adresKorespondencyjny;

        public ZUS_ZUA_Item(string parPesel, string parNip, string parRodzajDokumentu, string parSeria_nrdokumentu, string parNazwisko, string parImiepierwsze,
            DateTime parDataUrodzenia, string parImiedrugie, string parNazwiskoRodowe, string parObywatelstwo, string parPlec,
            string parKodTytuluUb, DateTime parDataPowstaniaObowiazku, bool parEmerytalne, bool parRentowe, bool parChorobowe, bool parWypadkowe,
            DateTime? parDataObowZdrowotne, string parKodNFZObow,
            bool parDobrEmerytalne, DateTime? parDataDobrEmerytalne, bool parDobrRentowe, DateTime? parDataDobrRentowe,
            bool parDobrChorobowe, DateTime? parDataDobrChorobowe, DateTime? parDataDobrZdrowotne, string parKodNFZDobr,
            string parKodWykonywanegoZawodu, string parPrawoDoEmeryturyRenty, string parStopienNiepelnosprawnosci, string parKodPokrewienstwa,
            ZusAdres parAdresStaly, ZusAdres parAdresZamieszkania, ZusAdres parAdresKorespondencyjny)
        {
            pesel = parPesel; nip = parNip; rodzajDokumentu = parRodzajDokumentu; seria_nrDokumentu = parSeria_nrdokumentu; nazwisko = parNazwisko;
            imiePierwsze = parImiepierwsze; dataUrodzenia = parDataUrodzenia; imieDrugie = parImiedrugie; nazwiskoRodowe = parNazwiskoRodowe;
            obywatelstwo = parObywatelstwo; plec = parPlec; kodTytuluUb = parKodTytuluUb; dataPowstaniaObowiazku = parDataPowstaniaObowiazku;
            ubEmerytalne = parEmerytalne; ubRentowe = parRentowe; ubChorobowe = parChorobowe; ubWypadkowe = parWypadkowe;
            dataObowZdrowotne = parDataObowZdrowotne; kodNFZObow = parKodNFZObow;
            // The two voluntary flags are merged with OR, so a person voluntarily insured in only
            // one of them still gets p7 set to true.
            dobrEmerytalneRentowe = parDobrEmerytalne || parDobrRentowe; dataDobrEmerytalne = parDataDobrEmerytalne; dataDobrRentowe = parDataDobrRentowe;
            dobrChorobowe = parDobrChorobowe; dataDobrChorobowe = parDataDobrChorobowe; dataDobrZdrowotne = parDataDobrZdrowotne; kodNFZDobr = parKodNFZDobr;
            kodWykonywanegoZawodu = parKodWykonywanegoZawodu; prawoDoEmeryturyRenty = parPrawoDoEmeryturyRenty;
            stopienNiepelnosprawnosci = parStopienNiepelnosprawnosci; kodPokrewienstwa = parKodPokrewienstwa;
            adresStaly = parAdresStaly; adresZamieszkania = parAdresZamieszkania; adresKorespondencyjny = parAdresKorespondencyjny;
        }
    }

    /// <summary>ZUS ZIUA - zmiana danych identyfikacyjnych osoby: dane zgłoszone dotąd i nowe</summary>
    public class ZUS_ZIUA : FormularzZUS
    {
        public ZUS_ZIUA(XOkresy okres) : base(okres) { }

        /// <summary>
        /// id_dokumentu is the running number nrKolejny as text. Section IV repeats the identity
        /// data held in the item's _IV_ fields. The birth date is written only when it is later
        /// than DateTime.MinValue, so an unset DateTime leaves p7 out. The file name uses the _IV_
        /// surname and first name.
        /// </summary>
        public XmlDocument TworzFormularz(ZUS_ZIUA_Item p, string parCelDokumentu, int nrKolejny, DateTime parDataDokumentu)
        {
            dataDokumentu = parDataDokumentu;
            t_ZIUA ziua = new t_ZIUA
            {
                id_dokumentu = nrKolejny.ToString(),
                I = new t_CEL { p1 = DajStr(parCelDokumentu) },
                II = DIPL(),
                III = p.DAU,
                IV = new t_DAU
                {
                    p1 = DajStr(p.pesel_IV_P1), p2 = DajStr(p.nip_IV_P2), p3 = DajStr(p.rodzajDokumentu_IV_P3), p4 = DajStr(p.seriaNrDokumentu_IV_P4),
                    p5 = DajStr(p.nazwisko_IV_P5), p6 = DajStr(p.imiePierwsze_IV_P6), p7 = p.dataUrodzenia_IV_P7.Date, p7Specified = p.dataUrodzenia_IV_P7 > DateTime.MinValue
                },
                V = OPL1()
            };
            return Zapisz(ItemsChoiceType1.ZUSZIUA, new object[] { ziua }, "ZUS_ZIUA_" + p.nazwisko_IV_P5.Trim() + "_" + p.imiePierwsze_IV_P6.Trim() + ".XML");
        }
    }

    /// <summary>ZUS ZWUA - wyrejestrowanie osoby z ubezpieczeń</summary>
    public class ZUS_ZWUA : FormularzZUS
    {
        public ZUS_ZWUA(XOkresy okres) : base(okres) { }

        /// <summary>
        /// Section IV holds the insurance title code, the deregistration date and the reason code.
        /// The date is omitted when it equals DateTime.MinValue. Sections I, II, III and V are
        /// filled as in ZIUA.
        /// </summary>
        public XmlDocument TworzFormularz(ZUS_ZWUA_Item p, string parCelDokumentu, int nrKolejny, DateTime parDataDokumentu)
        {
            dataDokumentu = parDataDokumentu;
            t_ZWUA zwua = new t_ZWUA
            {
                id_dokumentu = nrKolejny.ToString(),
                I = new t_CEL { p1 = DajStr(parCelDokumentu) },
                II = DIPL(),
                III = p.DAU,
                IV = new t_WYUB
                {
                    p1 = KodTytuluUbezpieczenia(p.kodTytuluUb), p2 = p.dataWyrejestrowania.Date, p2Specified = p.dataWyrejestrowania > DateTime.MinValue,
                    p3 = DajStr(p.kodPrzyczynyWyrejestrowania)
                },
                V = OPL1()
            };
            return Zapisz(ItemsChoiceType1.ZUSZWUA, new object[] { zwua }, "ZUS_ZWUA_" + p.nazwisko.Trim() + "_" + p.imiePierwsze.Trim() + ".XML");
        }
    }

    /// <summary>ZUS ZCNA - zgłoszenie (wyrejestrowanie) członków rodziny osoby do ubezpieczenia zdrowotnego</summary>
    public class ZUS_ZCNA : FormularzZUS
    {
        public ZUS_ZCNA(XOkresy okres) : base(okres) { }

        /// <summary>Członkowie rodziny jednej osoby (pozycje o tych samych danych osoby) w jednym dokumencie</summary>
        public XmlDocument TworzFormularz(ZUS_ZCNA_Item[] pozycje, string parCelDokumentu, int nrKolejny, DateTime parDataDokumentu)
        {
            dataDokumentu = parDataDokumentu;
            // pozycje must hold at least one item, and an empty array throws
            // IndexOutOfRangeException here. The first item supplies section III, the address in
            // section V and the file name.
            ZUS_ZCNA_Item p = pozycje[0];
            t_CZRO[] czlonkowie = new t_CZRO[pozycje.Length];
            // Every item, the first included, becomes one t_CZRO row of section IV, in array
            // order.
            for (int i = 0; i < pozycje.Length; i++)
            {
                ZUS_ZCNA_Item c = pozycje[i];
                // Both dates follow the MinValue rule: p2 (date gained or lost) and p9 (birth
                // date) are omitted when unset.
                czlonkowie[i] = new t_CZRO
                {
                    p1 = DajStr(c.zgloszenie_wyrejestrowanie_A_P1), p2 = c.dataUzyskania_Utraty_A_P2.Date, p2Specified = c.dataUzyskania_Utraty_A_P2 > DateTime.MinValue,
                    p3 = DajStr(c.pesel_A_P3), p4 = DajStr(c.nip_A_P4), p5 = DajStr(c.rodzajDokumentu_A_P5), p6 = DajStr(c.seriaNrDokumentu_A_P6),
                    p7 = DajStr(c.nazwisko_A_P7), p8 = DajStr(c.imiePierwsze_A_P8), p9 = c.dataUrodzenia_A_P9.Date, p9Specified = c.dataUrodzenia_A_P9 > DateTime.MinValue,
                    p10 = DajStr(c.kodPokrewienstwa_A_P10), p11 = c.czyPozostajeWeWspolnymGospodarstwie_A_P11, p12 = DajStr(c.kodNiepelnosprawnosci_A_P12)
                };
            }
            // Section V, the person's address, is built directly from the first item rather than
            // through Adres. The postal code is passed to DajStr with 5 as stored.
            t_ZCNA zcna = new t_ZCNA
            {
                id_dokumentu = nrKolejny.ToString(),
                I = new t_CEL { p1 = DajStr(parCelDokumentu) },
                II = DIPL(),
                III = p.DAU,
                IV = czlonkowie,
                V = new t_ADZMAP
                {
                    p1 = DajStr(p.kodPocztowy_B_P1, 5), p2 = DajStr(p.miejscowosc_B_P2), p3 = DajStr(p.gmina_B_P3), p4 = DajStr(p.ulica_B_P4),
                    p5 = DajStr(p.nrDomu_B_P5), p6 = DajStr(p.nrLokalu_B_P6), p7 = DajStr(p.nrTelefonu_B_P7, 12), p8 = DajStr(p.symbolPanstwa_KodPocztowy_B_P8)
                },
                VI = OPL1()
            };
            return Zapisz(ItemsChoiceType1.ZUSZCNA, new object[] { zcna }, "ZUS_ZCNA_" + p.nazwisko.Trim() + "_" + p.imiePierwsze.Trim() + ".XML");
        }
    }
}
