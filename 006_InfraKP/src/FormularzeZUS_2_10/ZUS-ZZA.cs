/*
 * Builds one ZUS ZZA registration form as XML, saves it to disk and returns it. TworzFormularz
 * first stores the person item and the flags in instance fields, then ZZA() assembles a t_ZZA
 * record from eleven section builders (ZZA_I to ZZA_XI) that read those fields. The record is
 * placed in the inherited Kedu envelope, serialized, and reloaded into an XmlDocument. That
 * document goes through WalidacjaXML().DajPoprawneStringi before it is written. ZUS_ZZA_Item
 * carries the person's data; its constructor removes hyphens from the three postal codes so that
 * the address sections receive digits only.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.IO;
using ZUSKedu_2_10;
using Infra.XInfra;



namespace Infra.KP.FormularzeZUS_2_10
{
    public class ZUS_ZZA : FormularzZUS
    {
        /// <summary>
        /// Per-call input shared by the section builders; every call to TworzFormularz overwrites
        /// all four values.
        /// </summary>
        private ZUS_ZZA_Item pozycjaFormularza;
        private string numerIdFormularza;
        private bool ZgloszenieDoUb;
        private string ZgloszenieZmiany;

        public ZUS_ZZA(XOkresy okres) : base(okres) { }
        /// <summary>
        /// The fields and dataDokumentu are assigned before ZZA() runs because every section
        /// builder reads them instead of taking parameters. Kedu.Items and Kedu.ItemsElementName
        /// are parallel arrays for XmlSerializer's choice mapping: the single ZUSZZA name pairs
        /// with the single record returned by ZZA(), so both arrays must keep the same length and
        /// order.
        /// </summary>
        public XmlDocument TworzFormularz(ZUS_ZZA_Item parPozycjaFormularza, string parNumerIdFormularza, bool parZgloszenieDoUb, string parZgloszenieZmiany, int nrKolejny, DateTime parDataDokumentu)
        {
            pozycjaFormularza = (ZUS_ZZA_Item)parPozycjaFormularza;
            numerIdFormularza = parNumerIdFormularza;
            ZgloszenieDoUb = parZgloszenieDoUb;
            ZgloszenieZmiany = parZgloszenieZmiany;

            dataDokumentu = parDataDokumentu;
            Kedu.Items = ZZA();
            Kedu.ItemsElementName = new ItemsChoiceType1[] { ItemsChoiceType1.ZUSZZA }; //w plikach mogą być dania różnych formularzy (ZUA, RCA i inne)
            
            XmlSerializer Serializer_Zgloszenie = new XmlSerializer(typeof(t_KEDU));
            XmlDocument docZAS = new XmlDocument();
            using (MemoryStream memoryStream = new MemoryStream())
            {
                Serializer_Zgloszenie.Serialize(memoryStream, Kedu);
                // Serialize leaves the stream positioned at its end, so it is rewound; without
                // this the reader would start at the end and Load would find no XML.
                memoryStream.Position = 0;
                using (XmlReader reader = XmlReader.Create(memoryStream)) // disable the XXE vulnerability
                {
                    docZAS.Load(reader);
                    reader.Close();
                }
                memoryStream.Close();
            }
            // The returned document replaces docZAS, so both the saved file and the return value
            // are the processed version.
            docZAS = new WalidacjaXML().DajPoprawneStringi(docZAS);
            // katalogZapisu is concatenated directly, so it must already end with a path
            // separator. For a surname " X " and first name "Y", the file is named
            // "ZUS_ZZA_X_Y.XML". A null surname or first name throws here, after the document has
            // already been built.
            docZAS.Save(katalogZapisu + "ZUS_ZZA_" + pozycjaFormularza.nazwisko.Trim() + "_" + pozycjaFormularza.imiePierwsze.Trim() + ".XML");
            return docZAS;
        }

        /// <summary>
        /// Wraps the record in a one-element object array so that it fits Kedu.Items. The order of
        /// the section calls does not matter, because each builder only reads the stored fields.
        /// </summary>
        private object[] ZZA()
        {
            t_ZZA zzaRecords = new t_ZZA();

            zzaRecords.id_dokumentu = numerIdFormularza;
            zzaRecords.I = ZZA_I();
            zzaRecords.II = ZZA_II();
            zzaRecords.III = ZZA_III();
            zzaRecords.IV = ZZA_IV();
            zzaRecords.V = ZZA_V();
            zzaRecords.VI = ZZA_VI();
            zzaRecords.VII = ZZA_VII();
            zzaRecords.VIII = ZZA_VIII();
            zzaRecords.IX = ZZA_IX();
            zzaRecords.X = ZZA_X();
            zzaRecords.XI = ZZA_XI();

            return new object[] { zzaRecords };
        }

        /// <summary>
        /// p1Specified is set to true so that XmlSerializer always emits p1, including when p1 is
        /// false. Otherwise a false p1 would be left out of the XML.
        /// </summary>
        private t_DOZZA ZZA_I()
        {
            t_DOZZA dozzaRecords = new t_DOZZA()
            {
                p1 = ZgloszenieDoUb, //true - zgłoszenie do ubezpieczeń
                p2 = DajStr(ZgloszenieZmiany) //ewentualne rodzaje zmian  w identyfikatorze płatnika oraz jego danych osobowych zgłaszanej osoby
            };

            dozzaRecords.p1Specified = true;

            return dozzaRecords;
        }

        private t_DIPL ZZA_II()
        {
            return DIPL();
        }

        /// <summary>
        /// Section III is taken unchanged from the item's DAU, so whatever the caller put there is
        /// serialized as is.
        /// </summary>
        private t_DAU ZZA_III()
        {
            return pozycjaFormularza.DAU;
        }

        /// <summary>
        /// The first name is passed to Plec together with the stored sex value.
        /// </summary>
        private t_DEOZ ZZA_IV()
        {
            ZUS_ZZA_Item zzaPozycjaFormularza =  pozycjaFormularza;
            t_DEOZ deozRecords = new t_DEOZ()
            {
                p1 = DajStr(zzaPozycjaFormularza.imieDrugie),
                p2 = DajStr(zzaPozycjaFormularza.nazwiskoRodowe),
                p3 = DajStr(zzaPozycjaFormularza.obywatelstwo),
                p4 = Plec(DajStr(zzaPozycjaFormularza.plec), zzaPozycjaFormularza.imiePierwsze)
            };

            return deozRecords;
        }

        private t_TYUBZ ZZA_V()
        {
            t_TYUBZ tyubzRecords = new t_TYUBZ()
            {
                p1 = KodTytuluUbezpieczenia(pozycjaFormularza.kodTytuluUb),
                p2 = pozycjaFormularza.kodWykonywanegoZawodu
            };

            return tyubzRecords;
        }

        /// <summary>
        /// Sections VI and VII are mutually exclusive and are chosen by the same test. A title code
        /// such as "240000" leaves VI empty with p1 unspecified and fills VII, while any other code
        /// fills VI and leaves VII empty. A null kodTytuluUb throws here.
        /// </summary>
        private t_DOOU ZZA_VI()
        {
            ZUS_ZZA_Item zzaPozycjaFormularza = pozycjaFormularza;
            t_DOOU doouRecord = new t_DOOU();
            if (pozycjaFormularza.kodTytuluUb.StartsWith("24"))
            {   //Umowa uaktywniająca ubezpieczenie zdrowotne, tylko dla definicji formularza ZZA
                doouRecord.p1Specified = false;
                return doouRecord;
            }
            // If the constructor received no date, dataPowstaniaObowUBZdrow holds DateTime's
            // default value, and it is still marked as specified below.
            doouRecord.p1 = zzaPozycjaFormularza.dataPowstaniaObowUBZdrow;
            doouRecord.p2 = zzaPozycjaFormularza.kodNFZObow;
            doouRecord.p1Specified = true;

            return doouRecord;
        }
        private t_DODU ZZA_VII()
        {
            ZUS_ZZA_Item zzaPozycjaFormularza = pozycjaFormularza;
            t_DODU dodouRecord = new t_DODU();
            if (!pozycjaFormularza.kodTytuluUb.StartsWith("24"))
            {   //Nie umowa uaktywniająca ubezpieczenie zdrowotne, tylko dla definicji formularza ZZA
                dodouRecord.p1Specified = false;
                return dodouRecord;
            }
            dodouRecord.p1 = zzaPozycjaFormularza.dataPowstaniaDobrUBZdrow;
            dodouRecord.p2 = zzaPozycjaFormularza.kodNFZDobr;
            dodouRecord.p1Specified = true;

            return dodouRecord;
        }

        /// <summary>
        /// Permanent address section. The postal code arrives without its hyphen, so "XX-XXX"
        /// becomes five characters, which matches the 5 passed to DajStr. The phone number is
        /// passed with 12.
        /// </summary>
        private t_ADZMAP ZZA_VIII()
        {
            ZUS_ZZA_Item zzaPozycjaFormularza = pozycjaFormularza;
            t_ADZMAP adzmapRecords = new t_ADZMAP()
            {
                p1 = DajStr(zzaPozycjaFormularza.kodPocztowySt, 5),
                p2 = DajStr(zzaPozycjaFormularza.miejscowoscSt),
                p3 = DajStr(zzaPozycjaFormularza.gminaSt),
                p4 = DajStr(zzaPozycjaFormularza.ulicaSt),
                p5 = DajStr(zzaPozycjaFormularza.nrDomuSt),
                p6 = DajStr(zzaPozycjaFormularza.nrLokaluSt),
                p7 = DajStr(zzaPozycjaFormularza.nrTelefonuSt, 12),
                p8 = DajStr(zzaPozycjaFormularza.symbolPanstwa_KodSt)
            };

            return adzmapRecords;
        }

        /// <summary>
        /// Residence address section, with the same layout and the same DajStr arguments as section
        /// VIII.
        /// </summary>
        private t_ADKRAP ZZA_IX()
        {
            ZUS_ZZA_Item zzaPozycjaFormularza = pozycjaFormularza;
            t_ADKRAP adkrapRecords = new t_ADKRAP()
            {
                p1 = DajStr(zzaPozycjaFormularza.kodPocztowyZam, 5),
                p2 = DajStr(zzaPozycjaFormularza.miejscowoscZam),
                p3 = DajStr(zzaPozycjaFormularza.gminaZam),
                p4 = DajStr(zzaPozycjaFormularza.ulicaZam),
                p5 = DajStr(zzaPozycjaFormularza.nrDomuZam),
                p6 = DajStr(zzaPozycjaFormularza.nrLokaluZam),
                p7 = DajStr(zzaPozycjaFormularza.nrTelefonuZam, 12),
                p8 = DajStr(zzaPozycjaFormularza.symbolPanstwa_KodZam)
            };

            return adkrapRecords;
        }
        /// <summary>
        /// The correspondence section has no municipality field. Its fields run p1 to p5, skip p6,
        /// and continue with p7 to p9, where p9 carries the e-mail address.
        /// </summary>
        private t_ADKB ZZA_X()
        {
            ZUS_ZZA_Item zzaPozycjaFormularza = pozycjaFormularza;
            t_ADKB adkbRecord = new t_ADKB()
            {
                p1 = DajStr(zzaPozycjaFormularza.kodPocztowyKor, 5),
                p2 = DajStr(zzaPozycjaFormularza.miejscowoscKor),
                p3 = DajStr(zzaPozycjaFormularza.ulicaKor),
                p4 = DajStr(zzaPozycjaFormularza.nrDomuKor),
                p5 = DajStr(zzaPozycjaFormularza.nrLokaluKor),
                p7 = DajStr(zzaPozycjaFormularza.nrTelefonuKor, 12),
                p8 = DajStr(zzaPozycjaFormularza.symbolPanstwa_KodKor),
                p9 = DajStr(zzaPozycjaFormularza.adresEmail)
            };

            return adkbRecord;
        }

        private t_OPL1 ZZA_XI()
        {
            return OPL1();
        }
    }

    /// <summary>
    /// Holds one person's data for a ZZA form. The fields are internal, so they are filled only
    /// through the constructor and read by ZUS_ZZA's section builders.
    /// </summary>
    public class ZUS_ZZA_Item : FormularzZUS_Osoba
    {
        internal string imieDrugie, nazwiskoRodowe, obywatelstwo, plec;
        internal string kodTytuluUb, kodWykonywanegoZawodu;
        internal DateTime dataPowstaniaObowUBZdrow; internal string kodNFZObow;
        internal DateTime dataPowstaniaDobrUBZdrow; internal string kodNFZDobr;
        /// <summary>
        /// Three address groups share one layout: the St suffix is the permanent address, Zam the
        /// residence address, and Kor the correspondence address.
        /// </summary>
        internal string kodPocztowySt, miejscowoscSt, gminaSt, ulicaSt, nrDomuSt, nrLokaluSt, nrTelefonuSt, symbolPanstwa_KodSt;
        internal string kodPocztowyZam, miejscowoscZam, gminaZam, ulicaZam, nrDomuZam, nrLokaluZam, nrTelefonuZam, symbolPanstwa_KodZam;
        internal string kodPocztowyKor, miejscowoscKor, ulicaKor, nrDomuKor, nrLokaluKor, nrTelefonuKor, symbolPanstwa_KodKor, adresEmail;

        /// <summary>
        /// The strings are stored as given, except the postal codes. A null postal code throws
        /// NullReferenceException at Replace, so callers must pass an empty string when there is
        /// none.
        /// </summary>
        public ZUS_ZZA_Item(string parPesel, string parNip, string parRodzajDokumentu, string parSeria_nrdokumentu, string parNazwisko, string parImiepierwsze,
                        DateTime parDataUrodzenia, string parImiedrugie, string parNazwiskoRodowe, string parObywatelstwo, string parPlec,
                        string parKodTytuluUb, string parKodWykonywanegoZawodu, DateTime? parDataPowstaniaObowUBZdrow, string parKodNFZObow, DateTime? parDataPowstaniaDobrUBZdrow, string parKodNFZDobrow,
                        string parKodPocztowyStaly, string parMiejscowoscStaly, string parGminaStaly, string parUlicaStaly, string parNrDomuStaly, string parNrLokaluStaly, string parNrTelefonuStaly, string parSymbolPanstwa_KodStaly,
                        string parKodPocztowyZamieszkania, string parMiejscowoscZamieszkania, string parGminaZamieszkania, string parUlicaZamieszkania, string parNrDomuZamieszkania, string parNrLokaluZamieszkania, string parNrTelefonuZamieszkania, string parSymbolPanstwa_KodZamieszkania,
                        string parKodPocztowyKorespondencja, string parMiejscowoscKorespondencja, string parUlicaKorespondencja, string parNrDomuKorespondencja, string parNrLokaluKorespondencja, string parNrTelefonuKorespondencja, string parSymbolPanstwa_KodKorespondencja, string parAdresEmail)
        {
            pesel = parPesel; nip = parNip; rodzajDokumentu = parRodzajDokumentu; seria_nrDokumentu = parSeria_nrdokumentu; nazwisko = parNazwisko; imiePierwsze = parImiepierwsze;
            dataUrodzenia = parDataUrodzenia; imieDrugie = parImiedrugie; nazwiskoRodowe = parNazwiskoRodowe; obywatelstwo = parObywatelstwo; plec = parPlec;

            kodTytuluUb = parKodTytuluUb; kodWykonywanegoZawodu = parKodWykonywanegoZawodu;
            // A null date leaves the field at DateTime's default value, because the field is not
            // nullable.
            if (parDataPowstaniaObowUBZdrow != null) { dataPowstaniaObowUBZdrow = parDataPowstaniaObowUBZdrow.Value; }
            kodNFZObow = parKodNFZObow;
            if (parDataPowstaniaDobrUBZdrow != null) { dataPowstaniaDobrUBZdrow = parDataPowstaniaDobrUBZdrow.Value; }
            kodNFZDobr = parKodNFZDobrow;

            // "00-950" is stored as "00950", the hyphen-free form expected by the DajStr calls
            // with length 5.
            kodPocztowySt = parKodPocztowyStaly.Replace("-", ""); miejscowoscSt = parMiejscowoscStaly; gminaSt = parGminaStaly; ulicaSt = parUlicaStaly; nrDomuSt = parNrDomuStaly;
            nrLokaluSt = parNrLokaluStaly; nrTelefonuSt = parNrTelefonuStaly; symbolPanstwa_KodSt = parSymbolPanstwa_KodStaly;

            kodPocztowyZam = parKodPocztowyZamieszkania.Replace("-", ""); miejscowoscZam = parMiejscowoscZamieszkania; gminaZam = parGminaZamieszkania; ulicaZam = parUlicaZamieszkania;
            nrDomuZam = parNrDomuZamieszkania; nrLokaluZam = parNrLokaluZamieszkania; nrTelefonuZam = parNrTelefonuZamieszkania;
            symbolPanstwa_KodZam = parSymbolPanstwa_KodZamieszkania;

            kodPocztowyKor = parKodPocztowyKorespondencja.Replace("-", ""); miejscowoscKor = parMiejscowoscKorespondencja; ulicaKor = parUlicaKorespondencja; nrDomuKor = parNrDomuKorespondencja;
            nrLokaluKor = parNrLokaluKorespondencja; nrTelefonuKor = parNrTelefonuKorespondencja; symbolPanstwa_KodKor = parSymbolPanstwa_KodKorespondencja;

            adresEmail = parAdresEmail;
        }
    }
}
