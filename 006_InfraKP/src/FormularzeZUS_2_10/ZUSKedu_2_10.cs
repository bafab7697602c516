using System;
using System.Xml.Serialization;

// Typy dokumentów KEDU (Kolekcja Elektronicznych Dokumentów Ubezpieczeniowych ZUS, schemat 2.10): nazwy elementów
// dokumentów (ZUSZUA, ZUSRCA, …), ich części (I, II, …, A, B, …) i pól (p1, p2, …) jak w schemacie, w tym zakresie,
// w jakim wypełnia je program.
namespace ZUSKedu_2_10
{
    /// <summary>Przestrzeń nazw schematu KEDU 2.10</summary>
    public static class KEDU
    {
        public const string Ns = "http://www.zus.pl/2010/KEDU_2_10";
    }

    /// <summary>Rodzaj dokumentu w kolekcji (nazwa elementu)</summary>
    [XmlType(IncludeInSchema = false, Namespace = KEDU.Ns)]
    public enum ItemsChoiceType1
    {
        ZUSRCA, ZUSRPA, ZUSRSA, ZUSRZA, ZUSZCNA, ZUSZIUA, ZUSZSWA, ZUSZUA, ZUSZWUA, ZUSZZA
    }

    /// <summary>Kolekcja dokumentów: nagłówek i dokumenty</summary>
    [XmlRoot("KEDU", Namespace = KEDU.Ns, IsNullable = false)]
    [XmlType(Namespace = KEDU.Ns)]
    public class t_KEDU
    {
        [XmlElement("naglowek.KEDU")] public t_naglowekKEDU naglowekKEDU;

        [XmlElement("ZUSRCA", typeof(t_RCA))]
        [XmlElement("ZUSRPA", typeof(t_RPA))]
        [XmlElement("ZUSRSA", typeof(t_RSA))]
        [XmlElement("ZUSRZA", typeof(t_RZA))]
        [XmlElement("ZUSZCNA", typeof(t_ZCNA))]
        [XmlElement("ZUSZIUA", typeof(t_ZIUA))]
        [XmlElement("ZUSZSWA", typeof(t_ZSWA))]
        [XmlElement("ZUSZUA", typeof(t_ZUA))]
        [XmlElement("ZUSZWUA", typeof(t_ZWUA))]
        [XmlElement("ZUSZZA", typeof(t_ZZA))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;

        [XmlIgnore] public ItemsChoiceType1[] ItemsElementName;

        [XmlAttribute] public string wersja_schematu = "1";
    }

    public class t_naglowekKEDU
    {
        public t_program program;
    }

    /// <summary>Program, który utworzył kolekcję</summary>
    public class t_program
    {
        public string producent;
        public string symbol;
        public string wersja;
    }

    /// <summary>Dokument kolekcji: numer dokumentu w kolekcji</summary>
    public abstract class t_dokument
    {
        [XmlAttribute] public string id_dokumentu;
    }

    /// <summary>Dane identyfikacyjne płatnika składek</summary>
    public class t_DIPL
    {
        public string p1, p2, p3, p4, p5, p6, p7, p8;
        [XmlElement(DataType = "date")] public DateTime p9;
        [XmlIgnore] public bool p9Specified;
    }

    /// <summary>Dane identyfikacyjne osoby ubezpieczonej</summary>
    public class t_DAU
    {
        public string p1, p2, p3, p4, p5, p6;
        [XmlElement(DataType = "date")] public DateTime p7;
        [XmlIgnore] public bool p7Specified;
    }

    /// <summary>Dane identyfikacyjne osoby w raporcie imiennym: nazwisko, imię, typ i identyfikator</summary>
    public class t_DAUR
    {
        public string p1, p2, p3, p4;
    }

    /// <summary>Kod tytułu ubezpieczenia: kod (4 znaki), prawo do emerytury lub renty, stopień niepełnosprawności</summary>
    public class t_KTU
    {
        public string p1, p2, p3;
    }

    /// <summary>Oświadczenie płatnika: data wypełnienia</summary>
    public class t_OPL1
    {
        [XmlElement(DataType = "date")] public DateTime p1;
        [XmlIgnore] public bool p1Specified;
    }

    /// <summary>Identyfikator raportu: numer i okres (MM-RRRR)</summary>
    public class t_IDRA
    {
        public string p1, p2;
    }

    public class t_NRA
    {
        public t_IDRA p1;
    }

    /// <summary>Dane ewidencyjne osoby: imię drugie, nazwisko rodowe, obywatelstwo, płeć</summary>
    public class t_DEOZ
    {
        public string p1, p2, p3, p4;
    }

    /// <summary>Zgłoszenie do ubezpieczenia zdrowotnego (ZZA): zgłoszenie albo zmiana danych</summary>
    public class t_DOZZA
    {
        public bool p1;
        [XmlIgnore] public bool p1Specified;
        public string p2;
    }

    /// <summary>Tytuł ubezpieczenia zdrowotnego i kod wykonywanego zawodu</summary>
    public class t_TYUBZ
    {
        public t_KTU p1;
        public string p2;
    }

    /// <summary>Obowiązkowe ubezpieczenie zdrowotne: data powstania obowiązku, kod oddziału NFZ</summary>
    public class t_DOOU
    {
        [XmlElement(DataType = "date")] public DateTime p1;
        [XmlIgnore] public bool p1Specified;
        public string p2;
    }

    /// <summary>Dobrowolne ubezpieczenie zdrowotne: data objęcia, kod oddziału NFZ</summary>
    public class t_DODU
    {
        [XmlElement(DataType = "date")] public DateTime p1;
        [XmlIgnore] public bool p1Specified;
        public string p2;
    }

    /// <summary>Adres zameldowania na pobyt stały: kod, miejscowość, gmina, ulica, dom, lokal, telefon, kod kraju</summary>
    public class t_ADZMAP
    {
        public string p1, p2, p3, p4, p5, p6, p7, p8;
    }

    /// <summary>Adres zamieszkania</summary>
    public class t_ADKRAP
    {
        public string p1, p2, p3, p4, p5, p6, p7, p8;
    }

    /// <summary>Adres do korespondencji: kod, miejscowość, ulica, dom, lokal, skrytka, telefon, kod kraju, e-mail</summary>
    public class t_ADKB
    {
        public string p1, p2, p3, p4, p5, p6, p7, p8, p9;
    }

    /// <summary>ZUS ZZA - zgłoszenie do ubezpieczenia zdrowotnego</summary>
    public class t_ZZA : t_dokument
    {
        public t_DOZZA I;
        public t_DIPL II;
        public t_DAU III;
        public t_DEOZ IV;
        public t_TYUBZ V;
        public t_DOOU VI;
        public t_DODU VII;
        public t_ADZMAP VIII;
        public t_ADKRAP IX;
        public t_ADKB X;
        public t_OPL1 XI;
    }

    /// <summary>Zgłoszenie do ubezpieczeń albo zgłoszenie zmiany (kod zmiany)</summary>
    public class t_DOZUA
    {
        public bool p1;
        [XmlIgnore] public bool p1Specified;
        public string p2;
    }

    /// <summary>
    /// Zgłoszenie do ubezpieczeń (ZUA cz. V): tytuł, data powstania obowiązku, ubezpieczenia obowiązkowe (emerytalne,
    /// rentowe, chorobowe, wypadkowe), dobrowolne (emerytalne i rentowe, chorobowe) z datami, kod zawodu
    /// </summary>
    public class t_ZGUB
    {
        public t_KTU p1;
        [XmlElement(DataType = "date")] public DateTime p2;
        [XmlIgnore] public bool p2Specified;
        public bool p3, p4, p5, p6, p7;
        [XmlElement(DataType = "date")] public DateTime p8;
        [XmlIgnore] public bool p8Specified;
        public bool p9;
        [XmlElement(DataType = "date")] public DateTime p10;
        [XmlIgnore] public bool p10Specified;
        public string p11;
    }

    /// <summary>ZUS ZUA - zgłoszenie do ubezpieczeń</summary>
    public class t_ZUA : t_dokument
    {
        public t_DOZUA I;
        public t_DIPL II;
        public t_DAU III;
        public t_DEOZ IV;
        public t_ZGUB V;
        public t_DOOU VI;
        public t_DODU VII;
        public t_ADZMAP VIII;
        public t_ADKRAP IX;
        public t_ADKB X;
        public t_OPL1 XI;
    }

    /// <summary>Cel złożenia dokumentu (kod zmiany albo korekty)</summary>
    public class t_CEL
    {
        public string p1;
    }

    /// <summary>ZUS ZIUA - zgłoszenie zmiany danych identyfikacyjnych: dane dotychczasowe (III) i nowe (IV)</summary>
    public class t_ZIUA : t_dokument
    {
        public t_CEL I;
        public t_DIPL II;
        public t_DAU III;
        public t_DAU IV;
        public t_OPL1 V;
    }

    /// <summary>Wyrejestrowanie z ubezpieczeń: tytuł, data, kod przyczyny</summary>
    public class t_WYUB
    {
        public t_KTU p1;
        [XmlElement(DataType = "date")] public DateTime p2;
        [XmlIgnore] public bool p2Specified;
        public string p3;
    }

    /// <summary>ZUS ZWUA - wyrejestrowanie z ubezpieczeń</summary>
    public class t_ZWUA : t_dokument
    {
        public t_CEL I;
        public t_DIPL II;
        public t_DAU III;
        public t_WYUB IV;
        public t_OPL1 V;
    }

    /// <summary>
    /// Członek rodziny (ZCNA cz. IV): zgłoszenie ('Z') albo wyrejestrowanie ('W'), data, PESEL, NIP, dokument,
    /// nazwisko, imię, data urodzenia, kod stopnia pokrewieństwa, wspólne gospodarstwo, stopień niepełnosprawności
    /// </summary>
    public class t_CZRO
    {
        public string p1;
        [XmlElement(DataType = "date")] public DateTime p2;
        [XmlIgnore] public bool p2Specified;
        public string p3, p4, p5, p6, p7, p8;
        [XmlElement(DataType = "date")] public DateTime p9;
        [XmlIgnore] public bool p9Specified;
        public string p10;
        public bool p11;
        public string p12;
    }

    /// <summary>ZUS ZCNA - zgłoszenie danych o członkach rodziny</summary>
    public class t_ZCNA : t_dokument
    {
        public t_CEL I;
        public t_DIPL II;
        public t_DAU III;
        [XmlElement("IV")] public t_CZRO[] IV;
        public t_ADZMAP V;
        public t_OPL1 VI;
    }

    /// <summary>RCA cz. B: należne składki na ubezpieczenia społeczne (p1 tytuł, p2 przekroczenie, p3 wymiar czasu, p4… kwoty)</summary>
    public class t_ZSNS
    {
        public t_KTU p1;
        public string p2, p3;
        public decimal p4, p5, p6, p7, p8, p9, p10, p11, p12, p13, p14, p15, p16, p17, p18, p19, p20, p21, p22, p23, p24, p25, p26, p27, p28, p29;
    }

    /// <summary>RCA cz. C: należna składka na ubezpieczenie zdrowotne (podstawa, kwoty)</summary>
    public class t_ZSNZ
    {
        public decimal p1, p2, p3, p4, p5;
    }

    /// <summary>RCA cz. D: wypłacone świadczenia</summary>
    public class t_ZSWS
    {
        public decimal p1, p2, p3, p4, p5;
    }

    /// <summary>Osoba w raporcie RCA</summary>
    public class t_UBRCA
    {
        public t_DAUR A;
        public t_ZSNS B;
        public t_ZSNZ C;
        public t_ZSWS D;
    }

    /// <summary>ZUS RCA - imienny raport miesięczny o należnych składkach</summary>
    public class t_RCA : t_dokument
    {
        public t_NRA I;
        public t_DIPL II;
        [XmlElement("III")] public t_UBRCA[] III;
        public t_OPL1 IV;
    }

    /// <summary>RSA cz. B: świadczenie albo przerwa (tytuł, kod, od, do, liczba dni, kwota)</summary>
    public class t_SWPR
    {
        public t_KTU p1;
        public string p2;
        [XmlElement(DataType = "date")] public DateTime p3;
        [XmlElement(DataType = "date")] public DateTime p4;
        public string p5;
        public decimal p6;
    }

    public class t_UBRSA
    {
        public t_DAUR A;
        [XmlElement("B")] public t_SWPR[] B;
    }

    /// <summary>ZUS RSA - imienny raport miesięczny o wypłaconych świadczeniach i przerwach w opłacaniu składek</summary>
    public class t_RSA : t_dokument
    {
        public t_NRA I;
        public t_DIPL II;
        [XmlElement("III")] public t_UBRSA[] III;
        public t_OPL1 IV;
    }

    /// <summary>Należna składka: tytuł, podstawa, kwota (RZA: zdrowotna; RPA: emerytalna i rentowa z budżetu)</summary>
    public class t_ZSPK
    {
        public t_KTU p1;
        public decimal p2, p3, p4;
    }

    public class t_UBRZA
    {
        public t_DAUR A;
        public t_ZSPK B;
    }

    /// <summary>ZUS RZA - imienny raport miesięczny o należnych składkach na ubezpieczenie zdrowotne</summary>
    public class t_RZA : t_dokument
    {
        public t_NRA I;
        public t_DIPL II;
        [XmlElement("III")] public t_UBRZA[] III;
        public t_OPL1 IV;
    }

    /// <summary>ZUS RPA - imienny raport miesięczny o należnych składkach finansowanych z budżetu państwa</summary>
    public class t_RPA : t_dokument
    {
        public t_NRA I;
        public t_DIPL II;
        [XmlElement("III")] public t_UBRZA[] III;
        public t_OPL1 IV;
    }

    /// <summary>Zgłoszenie albo korekta ZSWA</summary>
    public class t_DOZSWA
    {
        public bool p1, p2;
    }

    /// <summary>Okres pracy w szczególnych warunkach: kod pracy, od, do, wymiar czasu pracy</summary>
    public class t_OPSW
    {
        public string p1;
        [XmlElement(DataType = "date")] public DateTime p2;
        [XmlElement(DataType = "date")] public DateTime p3;
        public string p4;
    }

    public class t_UBZSWA
    {
        public t_DAU A;
        public t_KTU B;
        [XmlElement("C")] public t_OPSW[] C;
    }

    /// <summary>ZUS ZSWA - zgłoszenie / korekta danych o pracy w szczególnych warunkach lub o szczególnym charakterze za rok</summary>
    public class t_ZSWA : t_dokument
    {
        public t_DOZSWA I;
        public t_DIPL II;
        public t_NRA III;
        [XmlElement("IV")] public t_UBZSWA[] IV;
        public t_OPL1 V;
    }
}
