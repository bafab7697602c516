/*
 * Holds one mutable set of report parameters (dates, selection, accounts, documents, record
 * objects, settlement status, ordering, column sums) and gives short codes and display texts for
 * the enums those parameters use. Four groups of settings (presentation pattern, ordering, extra
 * column sums, sums-only flag) exist once per report kind. The string-keyed Daj/Ustaw methods pick
 * one group by the key "RAP_FAKTUR", "RAP_ZAPLAT", "KSIEGOWO" or "RAPORT", so callers can handle a
 * kind without naming its properties. The static extension classes map each listed enum member to
 * a code and a Polish label, and throw ArgumentException for anything else, so a new enum member
 * needs a case in both DajKod and DajOpis.
 */
using System;

namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// Every per-kind method below uses the same mapping: RAP_FAKTUR to the ...DekretyRozliczane
    /// properties, RAP_ZAPLAT to ...DekretyRozliczajace, KSIEGOWO to ...DekretyKsiegowo and RAPORT
    /// to ...DekretyRaportowo. A new report kind needs a property in each group and a case in every
    /// switch; otherwise its key falls to the default branch and throws.
    /// </summary>
    public class ParametryRozr : ICloneable
    {
        /// <summary>
        /// A single value for the whole parameter set, not split by report kind; no method here
        /// reads or changes it, and Clone copies it like every other property.
        /// </summary>
        public string FunkcjaSymbol { get; set; }

        /// <summary>
        /// Wzorzec prezentacji uporządkowania dekretów rozliczanych
        /// </summary>
        public string WzorzecPrezentacjiDekretyRozliczane { get; set; }

        /// <summary>
        /// Wskazuje, czy wzorzec prezentacji uporządkowania dekretów rozliczanych jest prywatny
        /// </summary>
        public bool WzorzecPrezentacjiDekretyRozliczanePrywatny { get; set; }

        /// <summary>
        /// Wzorzec prezentacji uporządkowania dekretów rozliczających
        /// </summary>
        public string WzorzecPrezentacjiDekretyRozliczajace { get; set; }

        /// <summary>
        /// Wskazuje, czy wzorzec prezentacji uporządkowania dekretów rozliczających jest prywatny
        /// </summary>
        public bool WzorzecPrezentacjiDekretyRozliczajacePrywatny { get; set; }

        /// <summary>
        /// Wzorzec prezentacji uporządkowania dekretów raportu księgowo-analitycznego
        /// </summary>
        public string WzorzecPrezentacjiDekretyKsiegowo { get; set; }

        /// <summary>
        /// Wskazuje, czy wzorzec prezentacji uporządkowania dekretów raportu księgowo-analitycznego jest prywatny
        /// </summary>
        public bool WzorzecPrezentacjiDekretyKsiegowoPrywatny { get; set; }

        /// <summary>
        /// Wzorzec prezentacji uporządkowania dekretów raportu rozrachunków
        /// </summary>
        public string WzorzecPrezentacjiDekretyRaportowo { get; set; }

        /// <summary>
        /// Wskazuje, czy wzorzec prezentacji uporządkowania dekretów raportu rozrachunków jest prywatny
        /// </summary>
        public bool WzorzecPrezentacjiDekretyRaportowoPrywatny { get; set; }

        /// <summary>
        /// Its short code comes from RodzajDatRozrEnumRozszerzenia.DajKod below: K, O or M.
        /// </summary>
        public RodzajDatRozrEnum RodzajDat { get; set; }

        /// <summary>
        /// Nullable, so an unset date stays null rather than DateTime.MinValue; Clone copies the
        /// value itself.
        /// </summary>
        public DateTime? StanNaDzien { get; set; }

        /// <summary>
        /// Translated to the code N, S or Z by WzorzecSelekcjiRozrEnumRozszerzenia.DajKod below.
        /// </summary>
        public WzorzecSelekcjiRozrEnum WzorzecSelekcji { get; set; }

        /// <summary>
        /// Nullable start of the DateTime range; stored independently of OkresDo.
        /// </summary>
        public DateTime? OkresOd { get; set; }

        /// <summary>
        /// Nullable end of the DateTime range; the class keeps it without comparing it to OkresOd.
        /// </summary>
        public DateTime? OkresDo { get; set; }

        /// <summary>
        /// Year-month bound of type Typy.RokMiesiac, a separate representation from the DateTime
        /// pair OkresOd/OkresDo; both pairs are stored side by side.
        /// </summary>
        public Typy.RokMiesiac? RokMiesiacOd { get; set; }

        /// <summary>
        /// Nullable struct, so Clone copies its value and the copy never shares it with the
        /// original.
        /// </summary>
        public Typy.RokMiesiac? RokMiesiacDo { get; set; }

        /// <summary>
        /// Array reference: Clone shares it with the copy, so changing an element through one
        /// instance is seen through the other.
        /// </summary>
        public StatusDokumentowEnum[] StatusDokumentow { get; set; }

        /// <summary>
        /// Metoda wyboru kont. Zdefiniowana tylko podczas wprowadzania.
        /// </summary>
        public WyborKontMetodaEnum? WyborKontMetoda { get; set; }

        /// <summary>
        /// Numer symbolu wyboru kont 
        /// </summary>
        public string WyborKontSymbol { get; set; }

        /// <summary>
        /// Wskazuje, czy wybór kont to symbol wyboru prywatny
        /// </summary>
        public bool WyborKontSymbolPrywatny { get; set; }

        /// <summary>
        /// Wprowadzana definicja wyboru kont.
        /// </summary>
        public FKWyborKontDef[] WyborKontWprowadzanyDefinicja { get; set; }

        /// <summary>
        /// Metoda wyboru dokumentów. Zdefiniowana tylko podczas wprowadzania.
        /// </summary>
        public WyborDokumentowMetodaEnum? WyborDokMetoda { get; set; }

        /// <summary>
        /// Numer symbolu wyboru dokumentów.
        /// </summary>
        public string WyborDokSymbol { get; set; }

        /// <summary>
        /// Wskazuje, czy wybór dokumentów to symbol wyboru prywatny.
        /// </summary>
        public bool WyborDokSymbolPrywatny { get; set; }

        /// <summary>
        /// Wprowadzana definicja wyboru dokumentów.
        /// </summary>
        public FKWyborDokDef[] WyborDokWprowadzanyDefinicja { get; set; }

        /// <summary>
        /// Metoda wyboru obiektów ewidencyjnych. Zdefiniowana tylko podczas wprowadzania.
        /// </summary>
        public WyborObEwMetodaEnum? WyborObEwMetoda { get; set; }

        /// <summary>
        /// Numer symbolu wyboru obiektów ewidencyjnych.
        /// </summary>
        public string WyborObEwSymbol { get; set; }

        /// <summary>
        /// Wskazuje, czy wybór obiektów ewidencyjnych to symbol wyboru prywatny.
        /// </summary>
        public bool WyborObEwSymbolPrywatny { get; set; }

        /// <summary>
        /// Wprowadzana definicja wyboru obiektów ewidencyjnych.
        /// </summary>
        public FKWyborObEwDef[] WyborObEwWprowadzanyDefinicja { get; set; }

        /// <summary>
        /// Each element has a code N, R or C through StatusRozliczeniaEnumRozszerzenia; like the
        /// other arrays, the reference is shared after Clone.
        /// </summary>
        public StatusRozliczeniaEnum[] StatusRozliczenia { get; set; }

        /// <summary>
        /// Kind of account level used together with the numeric PoziomKontPoziom.
        /// </summary>
        public PoziomKontEnum PoziomKontRodzaj { get; set; }

        /// <summary>
        /// Plain int, so it reads 0 until set.
        /// </summary>
        public int PoziomKontPoziom { get; set; }

        // Metoda uporządkowania
        public UporzadkowanieMetodaEnum? UporzadkowanieDekretyRozliczaneMetoda { get; set; }

        // Numer symbolu uporządkowania 
        public int UporzadkowanieDekretyRozliczaneSymbol { get; set; }

        // Symbol uporządkowania jest prywatny
        public bool UporzadkowanieDekretyRozliczaneSymbolPrywatny { get; set; }

        // Wprowadzana definicja sortowania
        public string UporzadkowanieDekretyRozliczaneWprowadzanyDefinicja { get; set; }

        // Metoda uporządkowania
        public UporzadkowanieMetodaEnum? UporzadkowanieDekretyRozliczajaceMetoda { get; set; }

        // Numer symbolu uporządkowania 
        public int UporzadkowanieDekretyRozliczajaceSymbol { get; set; }

        // Symbol uporządkowania jest prywatny
        public bool UporzadkowanieDekretyRozliczajaceSymbolPrywatny { get; set; }

        // Wprowadzana definicja sortowania
        public string UporzadkowanieDekretyRozliczajaceWprowadzanyDefinicja { get; set; }

        // Metoda uporządkowania
        public UporzadkowanieMetodaEnum? UporzadkowanieDekretyKsiegowoMetoda { get; set; }

        // Numer symbolu uporządkowania 
        public int UporzadkowanieDekretyKsiegowoSymbol { get; set; }

        // Symbol uporządkowania jest prywatny
        public bool UporzadkowanieDekretyKsiegowoSymbolPrywatny { get; set; }

        // Wprowadzana definicja sortowania
        public string UporzadkowanieDekretyKsiegowoWprowadzanyDefinicja { get; set; }

        // Metoda uporządkowania
        public UporzadkowanieMetodaEnum? UporzadkowanieDekretyRaportowoMetoda { get; set; }

        // Numer symbolu uporządkowania 
        public int UporzadkowanieDekretyRaportowoSymbol { get; set; }

        // Symbol uporządkowania jest prywatny
        public bool UporzadkowanieDekretyRaportowoSymbolPrywatny { get; set; }

        // Wprowadzana definicja sortowania
        public string UporzadkowanieDekretyRaportowoWprowadzanyDefinicja { get; set; }

        // Dodatkowe sumy dla kolumn w dekretach rozliczanych
        public string[] DodatkoweSumyNrKolumnDekretyRozliczane { get; set; }

        // Dodatkowe sumy dla kolumn w dekretach rozliczających
        public string[] DodatkoweSumyNrKolumnDekretyRozliczajace { get; set; }

        // Dodatkowe sumy dla kolumn w dekretach raportu księgowo-analitycznego
        public string[] DodatkoweSumyNrKolumnDekretyKsiegowo { get; set; }

        // Dodatkowe sumy dla kolumn w dekretach raportu rozrachunków
        public string[] DodatkoweSumyNrKolumnDekretyRaportowo { get; set; }

        // Prezentować tylko wiersze z sumami w raporcie rozliczeń, raport rozliczających, księgowo-analitycznym, rozrachunków
        public bool PokazTylkoSumyDekretyRozliczane { get; set; }

        // Prezentować tylko wiersze z sumami w raporcie rozliczeń, raport rozliczających, księgowo-analitycznym, rozrachunków
        public bool PokazTylkoSumyDekretyRozliczajace { get; set; }

        // Prezentować tylko wiersze z sumami w raporcie rozliczeń, raport rozliczających, księgowo-analitycznym, rozrachunków
        public bool PokazTylkoSumyDekretyKsiegowo { get; set; }

        // Prezentować tylko wiersze z sumami w raporcie rozliczeń, raport rozliczających, księgowo-analitycznym, rozrachunków
        public bool PokazTylkoSumyDekretyRaportowo { get; set; }


        /// <summary>
        /// Returns the ordering method for one report kind, or null if that kind's method was never
        /// set. Matching on the key is exact and case-sensitive, so "raport" or a null key throws
        /// ArgumentException.
        /// </summary>
        public UporzadkowanieMetodaEnum? DajUporzadkowanieMetoda(string rodzajRozr)
        {
            // A switch on a string compares by ordinal equality; a null key matches no case and
            // goes to default.
            switch (rodzajRozr)
            {
                case "RAP_FAKTUR":
                    return this.UporzadkowanieDekretyRozliczaneMetoda;
                case "RAP_ZAPLAT":
                    return this.UporzadkowanieDekretyRozliczajaceMetoda;
                case "KSIEGOWO":
                    return this.UporzadkowanieDekretyKsiegowoMetoda;
                case "RAPORT":
                    return this.UporzadkowanieDekretyRaportowoMetoda;
                default:
                    // The text "rodzajRozr" is passed as the exception message, not as the
                    // parameter name.
                    throw new ArgumentException("rodzajRozr");
            }
        }

        /// <summary>
        /// Takes a non-nullable value, so this method can set a method but never reset one back to
        /// null; that is only possible by assigning the property directly.
        /// </summary>
        public void UstawUporzadkowanieMetoda(string rodzajRozr, UporzadkowanieMetodaEnum wartosc)
        {
            switch (rodzajRozr)
            {
                case "RAP_FAKTUR":
                    this.UporzadkowanieDekretyRozliczaneMetoda = wartosc;
                    return;
                case "RAP_ZAPLAT":
                    this.UporzadkowanieDekretyRozliczajaceMetoda = wartosc;
                    return;
                case "KSIEGOWO":
                    this.UporzadkowanieDekretyKsiegowoMetoda = wartosc;
                    return;
                case "RAPORT":
                    this.UporzadkowanieDekretyRaportowoMetoda = wartosc;
                    return;
                default:
                    throw new ArgumentException("rodzajRozr");
            }
        }

        /// <summary>
        /// Returns an int, so a kind whose symbol was never set gives 0, whereas the account,
        /// document and record-object symbols above are strings and default to null.
        /// </summary>
        public int DajUporzadkowanieSymbol(string rodzajRozr)
        {
            switch (rodzajRozr)
            {
                case "RAP_FAKTUR":
                    return this.UporzadkowanieDekretyRozliczaneSymbol;
                case "RAP_ZAPLAT":
                    return this.UporzadkowanieDekretyRozliczajaceSymbol;
                case "KSIEGOWO":
                    return this.UporzadkowanieDekretyKsiegowoSymbol;
                case "RAPORT":
                    return this.UporzadkowanieDekretyRaportowoSymbol;
                default:
                    throw new ArgumentException("rodzajRozr");
            }
        }

        /// <summary>
        /// Returns false for a kind whose flag was never set.
        /// </summary>
        public bool DajUporzadkowanieSymbolPrywatny(string rodzajRozr)
        {
            switch (rodzajRozr)
            {
                case "RAP_FAKTUR":
                    return this.UporzadkowanieDekretyRozliczaneSymbolPrywatny;
                case "RAP_ZAPLAT":
                    return this.UporzadkowanieDekretyRozliczajaceSymbolPrywatny;
                case "KSIEGOWO":
                    return this.UporzadkowanieDekretyKsiegowoSymbolPrywatny;
                case "RAPORT":
                    return this.UporzadkowanieDekretyRaportowoSymbolPrywatny;
                default:
                    throw new ArgumentException("rodzajRozr");
            }
        }

        /// <summary>
        /// Returns the stored sort definition string as is, null when never set.
        /// </summary>
        public string DajUporzadkowanieWprowadzanyDefinicja(string rodzajRozr)
        {
            switch (rodzajRozr)
            {
                case "RAP_FAKTUR":
                    return this.UporzadkowanieDekretyRozliczaneWprowadzanyDefinicja;
                case "RAP_ZAPLAT":
                    return this.UporzadkowanieDekretyRozliczajaceWprowadzanyDefinicja;
                case "KSIEGOWO":
                    return this.UporzadkowanieDekretyKsiegowoWprowadzanyDefinicja;
                case "RAPORT":
                    return this.UporzadkowanieDekretyRaportowoWprowadzanyDefinicja;
                default:
                    throw new ArgumentException("rodzajRozr");
            }
        }

        /// <summary>
        /// Stores sort unchanged, null included, in the one property chosen by the key; the other
        /// three kinds keep their values.
        /// </summary>
        public void UstawUporzadkowanieWprowadzanyDefinicja(string rodzajRozr, string sort)
        {
            switch (rodzajRozr)
            {
                case "RAP_FAKTUR":
                    this.UporzadkowanieDekretyRozliczaneWprowadzanyDefinicja = sort;
                    return;
                case "RAP_ZAPLAT":
                    this.UporzadkowanieDekretyRozliczajaceWprowadzanyDefinicja = sort;
                    return;
                case "KSIEGOWO":
                    this.UporzadkowanieDekretyKsiegowoWprowadzanyDefinicja = sort;
                    return;
                case "RAPORT":
                    this.UporzadkowanieDekretyRaportowoWprowadzanyDefinicja = sort;
                    return;
                default:
                    throw new ArgumentException("rodzajRozr");
            }
        }

        /// <summary>
        /// Example: DajWzorzecPrezentacji("KSIEGOWO") returns WzorzecPrezentacjiDekretyKsiegowo;
        /// the pattern is read together with the flag from DajWzorzecPrezentacjiPrywatny for the
        /// same key.
        /// </summary>
        public string DajWzorzecPrezentacji(string rodzajRozr)
        {
            switch (rodzajRozr)
            {
                case "RAP_FAKTUR":
                    return this.WzorzecPrezentacjiDekretyRozliczane;
                case "RAP_ZAPLAT":
                    return this.WzorzecPrezentacjiDekretyRozliczajace;
                case "KSIEGOWO":
                    return this.WzorzecPrezentacjiDekretyKsiegowo;
                case "RAPORT":
                    return this.WzorzecPrezentacjiDekretyRaportowo;
                default:
                    throw new ArgumentException("rodzajRozr");
            }
        }

        /// <summary>
        /// Same key mapping as DajWzorzecPrezentacji; false when the flag was never set.
        /// </summary>
        public bool DajWzorzecPrezentacjiPrywatny(string rodzajRozr)
        {
            switch (rodzajRozr)
            {
                case "RAP_FAKTUR":
                    return this.WzorzecPrezentacjiDekretyRozliczanePrywatny;
                case "RAP_ZAPLAT":
                    return this.WzorzecPrezentacjiDekretyRozliczajacePrywatny;
                case "KSIEGOWO":
                    return this.WzorzecPrezentacjiDekretyKsiegowoPrywatny;
                case "RAPORT":
                    return this.WzorzecPrezentacjiDekretyRaportowoPrywatny;
                default:
                    throw new ArgumentException("rodzajRozr");
            }
        }

        /// <summary>
        /// Returns the stored array reference itself, or null if never set, so writing to its
        /// elements changes this object's state directly.
        /// </summary>
        public string[] DodatkoweSumyNrKolumn(string rodzajRozr)
        {
            switch (rodzajRozr)
            {
                case "RAP_FAKTUR":
                    return this.DodatkoweSumyNrKolumnDekretyRozliczane;
                case "RAP_ZAPLAT":
                    return this.DodatkoweSumyNrKolumnDekretyRozliczajace;
                case "KSIEGOWO":
                    return this.DodatkoweSumyNrKolumnDekretyKsiegowo;
                case "RAPORT":
                    return this.DodatkoweSumyNrKolumnDekretyRaportowo;
                default:
                    throw new ArgumentException("rodzajRozr");
            }
        }

        /// <summary>
        /// Stores the caller's array reference, so later element changes made by the caller show up
        /// here as well.
        /// </summary>
        public void UstawDodatkoweSumyNrKolumn(string rodzajRozr, string[] dodatkoweSumyNrKolumn)
        {
            switch (rodzajRozr)
            {
                case "RAP_FAKTUR":
                    this.DodatkoweSumyNrKolumnDekretyRozliczane = dodatkoweSumyNrKolumn;
                    return;
                case "RAP_ZAPLAT":
                    this.DodatkoweSumyNrKolumnDekretyRozliczajace = dodatkoweSumyNrKolumn;
                    return;
                case "KSIEGOWO":
                    this.DodatkoweSumyNrKolumnDekretyKsiegowo = dodatkoweSumyNrKolumn;
                    return;
                case "RAPORT":
                    this.DodatkoweSumyNrKolumnDekretyRaportowo = dodatkoweSumyNrKolumn;
                    return;
                default:
                    throw new ArgumentException("rodzajRozr");
            }
        }

        /// <summary>
        /// Reads the sums-only flag for one report kind; false by default.
        /// </summary>
        public bool PokazTylkoSumy(string rodzajRozr)
        {
            switch (rodzajRozr)
            {
                case "RAP_FAKTUR":
                    return this.PokazTylkoSumyDekretyRozliczane;
                case "RAP_ZAPLAT":
                    return this.PokazTylkoSumyDekretyRozliczajace;
                case "KSIEGOWO":
                    return this.PokazTylkoSumyDekretyKsiegowo;
                case "RAPORT":
                    return this.PokazTylkoSumyDekretyRaportowo;
                default:
                    throw new ArgumentException("rodzajRozr");
            }
        }

        /// <summary>
        /// Sets only the chosen kind's flag; unknown keys throw before anything is assigned.
        /// </summary>
        public void UstawPokazTylkoSumy(string rodzajRozr, bool pokazTylkoSumy)
        {
            switch (rodzajRozr)
            {
                case "RAP_FAKTUR":
                    this.PokazTylkoSumyDekretyRozliczane = pokazTylkoSumy;
                    return;
                case "RAP_ZAPLAT":
                    this.PokazTylkoSumyDekretyRozliczajace = pokazTylkoSumy;
                    return;
                case "KSIEGOWO":
                    this.PokazTylkoSumyDekretyKsiegowo = pokazTylkoSumy;
                    return;
                case "RAPORT":
                    this.PokazTylkoSumyDekretyRaportowo = pokazTylkoSumy;
                    return;
                default:
                    throw new ArgumentException("rodzajRozr");
            }
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy: numbers, flags, enums and nullable structs are
        /// copied, strings are shared but immutable, and arrays are shared. Example: setting
        /// copy.DodatkoweSumyNrKolumnDekretyRaportowo[0] also changes the original, while
        /// copy.UstawDodatkoweSumyNrKolumn("RAPORT", newArray) replaces only the copy's reference.
        /// The result is typed object and must be cast to ParametryRozr.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Code and label for RodzajDatRozrEnum; a value outside the three listed members, such as one
    /// cast from an arbitrary int, throws ArgumentException.
    /// </summary>
    public static class RodzajDatRozrEnumRozszerzenia
    {
        /// <summary>
        /// Maps booking date to K, operation date to O and RokMiesiac to M.
        /// </summary>
        public static string DajKod(this RodzajDatRozrEnum rodzaj)
        {
            switch (rodzaj)
            {
                case RodzajDatRozrEnum.WgDatyKsiegowej:
                    return "K";
                case RodzajDatRozrEnum.WgDatyOperacji:
                    return "O";
                case RodzajDatRozrEnum.RokMiesiac:
                    return "M";
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// The label for RokMiesiac is "Miesiąc obrachunkowy", not a literal rendering of the
        /// member name.
        /// </summary>
        public static string DajOpis(this RodzajDatRozrEnum rodzaj)
        {
            switch (rodzaj)
            {
                case RodzajDatRozrEnum.WgDatyKsiegowej:
                    return "Wg daty księgowej";
                case RodzajDatRozrEnum.WgDatyOperacji:
                    return "Wg daty operacji";
                case RodzajDatRozrEnum.RokMiesiac:
                    return "Miesiąc obrachunkowy";
                default:
                    throw new ArgumentException();
            }
        }
    }

    /// <summary>
    /// Code and label for StatusRozliczeniaEnum; partly settled maps to C.
    /// </summary>
    public static class StatusRozliczeniaEnumRozszerzenia
    {
        /// <summary>
        /// Nierozliczone gives N, the same letter WzorzecSelekcjiRozrEnum uses for
        /// RozrachunkiZOkresu, so a code alone does not tell which enum it came from.
        /// </summary>
        public static string DajKod(this StatusRozliczeniaEnum status)
        {
            switch (status)
            {
                case StatusRozliczeniaEnum.Nierozliczone:
                    return "N";
                case StatusRozliczeniaEnum.Rozliczone:
                    return "R";
                case StatusRozliczeniaEnum.RozliczoneCzesciowo:
                    return "C";
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Labels follow the same three cases as DajKod; any other value throws.
        /// </summary>
        public static string DajOpis(this StatusRozliczeniaEnum status)
        {
            switch (status)
            {
                case StatusRozliczeniaEnum.Nierozliczone:
                    return "Nierozliczone";
                case StatusRozliczeniaEnum.Rozliczone:
                    return "Rozliczone";
                case StatusRozliczeniaEnum.RozliczoneCzesciowo:
                    return "Rozliczone częściowo";
                default:
                    throw new ArgumentException();
            }
        }
    }

    /// <summary>
    /// Code and label for WyborObEwMetodaEnum, which has two handled members.
    /// </summary>
    public static class WyborObEwMetodaEnumRozszerzenia
    {
        /// <summary>
        /// WgDefinicji maps to R, not to a letter taken from its name, so code-to-member lookups
        /// must use this switch.
        /// </summary>
        public static string DajKod(this WyborObEwMetodaEnum metoda)
        {
            switch (metoda)
            {
                case WyborObEwMetodaEnum.Wprowadzany:
                    return "W";
                case WyborObEwMetodaEnum.WgDefinicji:
                    return "R";
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Polish labels for the two handled methods; other values throw ArgumentException.
        /// </summary>
        public static string DajOpis(this WyborObEwMetodaEnum metoda)
        {
            switch (metoda)
            {
                case WyborObEwMetodaEnum.Wprowadzany:
                    return "Wybór obiektów ewidencyjnych wprowadzany";
                case WyborObEwMetodaEnum.WgDefinicji:
                    return "Wybór obiektów ewidencyjnych według definicji";
                default:
                    throw new ArgumentException();
            }
        }
    }

    /// <summary>
    /// Code and label for WzorzecSelekcjiRozrEnum.
    /// </summary>
    public static class WzorzecSelekcjiRozrEnumRozszerzenia
    {
        /// <summary>
        /// Period-only settlements give N, balance within the period S, balance at the period end
        /// Z.
        /// </summary>
        public static string DajKod(this WzorzecSelekcjiRozrEnum wzorzec)
        {
            switch (wzorzec)
            {
                case WzorzecSelekcjiRozrEnum.RozrachunkiZOkresu:
                    return "N";
                case WzorzecSelekcjiRozrEnum.RozrachunkiZSaldemWOkresie:
                    return "S";
                case WzorzecSelekcjiRozrEnum.RozrachunkiZSaldemNaKoniec:
                    return "Z";
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Each label spells out the selection pattern; other values throw.
        /// </summary>
        public static string DajOpis(this WzorzecSelekcjiRozrEnum wzorzec)
        {
            switch (wzorzec)
            {
                case WzorzecSelekcjiRozrEnum.RozrachunkiZOkresu:
                    return "Rozrachunki z okresu";
                case WzorzecSelekcjiRozrEnum.RozrachunkiZSaldemWOkresie:
                    return "Rozrachunki z saldem w okresie";
                case WzorzecSelekcjiRozrEnum.RozrachunkiZSaldemNaKoniec:
                    return "Rozrachunki z saldem na koniec okresu";
                default:
                    throw new ArgumentException();
            }
        }
    }

    /// <summary>
    /// Code and label for BezZerowychKontEnum; unlike the one-letter codes above, these codes are
    /// short words.
    /// </summary>
    public static class BezZerowychKontEnumRozszerzenia
    {
        /// <summary>
        /// BezWyb and BezAll are also returned by BezZerowychOkresowEnumRozszerzenia, so these
        /// codes are unique only within one enum.
        /// </summary>
        public static string DajKod(this BezZerowychKontEnum status)
        {
            switch (status)
            {
                case BezZerowychKontEnum.NiezdefiniowanyWybor:
                    return "BezWyb";
                case BezZerowychKontEnum.BezKontZSaldamiZerowymi:
                    return "BezSald";
                case BezZerowychKontEnum.BezKontZWszystkimiWartosciamiZerowymi:
                    return "BezAll";
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// NiezdefiniowanyWybor is labelled "Niedefiniowany wybór"; the other two labels name which
        /// zero-valued accounts are left out.
        /// </summary>
        public static string DajOpis(this BezZerowychKontEnum status)
        {
            switch (status)
            {
                case BezZerowychKontEnum.NiezdefiniowanyWybor:
                    return "Niedefiniowany wybór";
                case BezZerowychKontEnum.BezKontZSaldamiZerowymi:
                    return "Bez kont z saldami zerowymi";
                case BezZerowychKontEnum.BezKontZWszystkimiWartosciamiZerowymi:
                    return "Bez kont z wszystkimi wartościami zerowymi";
                default:
                    throw new ArgumentException();
            }
        }
    }

    /// <summary>
    /// Code and label for BezZerowychOkresowEnum, following the same pattern as
    /// BezZerowychKontEnumRozszerzenia.
    /// </summary>
    public static class BezZerowychOkresowEnumRozszerzenia
    {
        /// <summary>
        /// BezOstatnich maps to BezOst; the other two codes match the account enum's codes for its
        /// first and last members.
        /// </summary>
        public static string DajKod(this BezZerowychOkresowEnum status)
        {
            switch (status)
            {
                case BezZerowychOkresowEnum.NiezdefiniowanyWybor:
                    return "BezWyb";
                case BezZerowychOkresowEnum.BezOstatnich:
                    return "BezOst";
                case BezZerowychOkresowEnum.BezWszystkichZerowych:
                    return "BezAll";
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Labels separate leaving out only the last zero-valued periods from leaving out all of
        /// them; other values throw ArgumentException.
        /// </summary>
        public static string DajOpis(this BezZerowychOkresowEnum status)
        {
            switch (status)
            {
                case BezZerowychOkresowEnum.NiezdefiniowanyWybor:
                    return "Niedefiniowany wybór";
                case BezZerowychOkresowEnum.BezOstatnich:
                    return "Bez ostatnich okresów z zerowymi wartościami";
                case BezZerowychOkresowEnum.BezWszystkichZerowych:
                    return "Bez wszystkich okresów z zerowymi wartościami";
                default:
                    throw new ArgumentException();
            }
        }
    }

}
