/*
 * Holds the settings for one journal report as a plain, mutable object: shared filters such as
 * period, document statuses, account and document selection, operators, date ranges and account
 * level, plus four parallel groups of per-journal settings for the kinds "DEKRETY", "DOWODY",
 * "REJESTRY" and "RDREJESTRU". Callers that work on one journal kind at a time use the
 * switch-based Daj and Ustaw methods. They pass the kind as a string, and the methods read or
 * write the matching property of that group. No property is validated, and any kind string outside
 * the four cases throws ArgumentException. Clone produces a shallow copy, so array properties stay
 * shared between copies.
 */
using System;
using Infra.Typy;
using Infra.NFK.Pomocnicze;
using Infra.NFK.ZarzadzanieRaportami;

namespace Infra.NFK.ZarzadzanieRaportami
{
    public class ParametryDziennikow : ICloneable
    {
        /// <summary>
        /// Kept as given; nothing in this class reads or checks it.
        /// </summary>
        public string FunkcjaSymbol { get; set; }
        public string WzorzecPrezentacjiDekrety { get; set; }
        /// <summary>
        /// Each Prywatny flag is stored next to the value declared just before it and has no effect
        /// inside this class; it defaults to false.
        /// </summary>
        public bool WzorzecPrezentacjiDekretyPrywatny { get; set; }
        public string WzorzecPrezentacjiDowody { get; set; }
        public bool WzorzecPrezentacjiDowodyPrywatny { get; set; }
        public string WzorzecPrezentacjiRejestry { get; set; }
        public bool WzorzecPrezentacjiRejestryPrywatny { get; set; }
        public string WzorzecPrezentacjiRdRejestru { get; set; }
        public bool WzorzecPrezentacjiRdRejestruPrywatny { get; set; }
        /// <summary>
        /// Both period bounds are nullable, so either end may be left open; nothing here checks
        /// that OkresOd precedes OkresDo.
        /// </summary>
        public RokMiesiac? OkresOd { get; set; }
        public RokMiesiac? OkresDo { get; set; }
        /// <summary>
        /// Array properties start as null rather than empty, so readers must handle null as well as
        /// a zero-length array.
        /// </summary>
        public StatusDokumentowEnum[] StatusDokumentow { get; set; }
        /// <summary>
        /// A null selection method is distinct from every enum member, including the enum's zero
        /// value.
        /// </summary>
        public WyborKontMetodaEnum? WyborKontMetoda { get; set; }
        public string WyborKontSymbol { get; set; }
        public bool WyborKontSymbolPrywatny { get; set; }
        public FKWyborKontDef[] WyborKontWprowadzanyDefinicja { get; set; }
        public WyborDokumentowMetodaEnum? WyborDokMetoda { get; set; }
        public string WyborDokSymbol { get; set; }
        public bool WyborDokSymbolPrywatny { get; set; }
        public FKWyborDokDef[] WyborDokWprowadzanyDefinicja { get; set; }
        /// <summary>
        /// Stored as handed in; the class neither copies nor deduplicates the keys.
        /// </summary>
        public KluczDowodu[] WyborDokListaDowodow { get; set; }
        public string KontaPrzeciwstawneSymbol { get; set; }
        public string[] WybraniOperatorzySymbole { get; set; }
        /// <summary>
        /// The booking-date and issue-date ranges are independent nullable pairs with no ordering
        /// check; a null bound means that side is not set.
        /// </summary>
        public DateTime? DataKsiegowaniaOd { get; set; }
        public DateTime? DataKsiegowaniaDo { get; set; }
        public DateTime? DataWystawieniaOd { get; set; }
        public DateTime? DataWystawieniaDo { get; set; }
        /// <summary>
        /// Unlike most selection settings, the level kind is not nullable, so a new object starts
        /// with the enum's zero value and PoziomKontPoziom starts at 0.
        /// </summary>
        public PoziomKontEnum PoziomKontRodzaj { get; set; }
        public int PoziomKontPoziom { get; set; }
        /// <summary>
        /// The ordering settings repeat as four groups of method, int symbol, private flag and
        /// entered definition, one group per journal kind, and the accessor methods below select a
        /// group by kind string.
        /// </summary>
        public UporzadkowanieMetodaEnum? UporzadkowanieDekretyMetoda { get; set; }
        /// <summary>
        /// Here the symbol is an int, while the account and document selection symbols are strings;
        /// an unset value reads as 0.
        /// </summary>
        public int UporzadkowanieDekretySymbol { get; set; }
        public bool UporzadkowanieDekretySymbolPrywatny { get; set; }
        public string UporzadkowanieDekretyWprowadzanyDefinicja { get; set; }
        public UporzadkowanieMetodaEnum? UporzadkowanieDowodyMetoda { get; set; }
        public int UporzadkowanieDowodySymbol { get; set; }
        public bool UporzadkowanieDowodySymbolPrywatny { get; set; }
        public string UporzadkowanieDowodyWprowadzanyDefinicja { get; set; }
        public UporzadkowanieMetodaEnum? UporzadkowanieRejestryMetoda { get; set; }
        public int UporzadkowanieRejestrySymbol { get; set; }
        public bool UporzadkowanieRejestrySymbolPrywatny { get; set; }
        public string UporzadkowanieRejestryWprowadzanyDefinicja { get; set; }
        public UporzadkowanieMetodaEnum? UporzadkowanieRdRejestruMetoda { get; set; }
        public int UporzadkowanieRdRejestruSymbol { get; set; }
        public bool UporzadkowanieRdRejestruSymbolPrywatny { get; set; }
        public string UporzadkowanieRdRejestruWprowadzanyDefinicja { get; set; }
        /// <summary>
        /// Extra-sum column numbers are kept as strings, one array per journal kind, reached by
        /// kind through DodatkoweSumyNrKolumn and UstawDodatkoweSumyNrKolumn.
        /// </summary>
        public string[] DodatkoweSumyNrKolumnDekrety { get; set; }
        public string[] DodatkoweSumyNrKolumnDowody { get; set; }
        public string[] DodatkoweSumyNrKolumnRejestry { get; set; }
        public string[] DodatkoweSumyNrKolumnRdRejestru { get; set; }
        /// <summary>
        /// The totals-only flags default to false, so full detail is the starting state for every
        /// journal kind.
        /// </summary>
        public bool PokazTylkoSumyDekrety { get; set; }
        public bool PokazTylkoSumyDowody { get; set; }
        public bool PokazTylkoSumyRejestry { get; set; }
        public bool PokazTylkoSumyRdRejestru { get; set; }

        #region wlasciwosci zrzutowane dla dzienników szczegółowych do macierzystych właściwości

        /// <summary>
        /// Matching is exact and case-sensitive: "DOWODY" returns UporzadkowanieDowodyMetoda, while
        /// "dowody" or null falls to the default branch and throws. A group whose method was never
        /// set returns null.
        /// </summary>
        public UporzadkowanieMetodaEnum? DajUporzadkowanieMetoda(string rodzajDziennika)
        {
            switch (rodzajDziennika)
            {
                case "DEKRETY":
                    return UporzadkowanieDekretyMetoda;
                case "DOWODY":
                    return UporzadkowanieDowodyMetoda;
                case "REJESTRY":
                    return UporzadkowanieRejestryMetoda;
                case "RDREJESTRU":
                    return UporzadkowanieRdRejestruMetoda;
                default:
                    throw new ArgumentException("rodzajDziennika");
            }
        }

        /// <summary>
        /// The value parameter is not nullable, so this method cannot clear a group's method back
        /// to null; that takes a direct assignment to the property.
        /// </summary>
        public void UstawUporzadkowanieMetoda(string rodzajDziennika, UporzadkowanieMetodaEnum wartosc)
        {
            switch (rodzajDziennika)
            {
                case "DEKRETY":
                    UporzadkowanieDekretyMetoda = wartosc;
                    break;
                case "DOWODY":
                    UporzadkowanieDowodyMetoda = wartosc;
                    break;
                case "REJESTRY":
                    UporzadkowanieRejestryMetoda = wartosc;
                    break;
                case "RDREJESTRU":
                    UporzadkowanieRdRejestruMetoda = wartosc;
                    break;
                default:
                    throw new ArgumentException("rodzajDziennika");
            }
        }

        /// <summary>
        /// Returns 0 for a group whose symbol was never assigned, because the backing properties
        /// are plain ints.
        /// </summary>
        public int DajUporzadkowanieSymbol(string rodzajDziennika)
        {
            switch (rodzajDziennika)
            {
                case "DEKRETY":
                    return UporzadkowanieDekretySymbol;
                case "DOWODY":
                    return UporzadkowanieDowodySymbol;
                case "REJESTRY":
                    return UporzadkowanieRejestrySymbol;
                case "RDREJESTRU":
                    return UporzadkowanieRdRejestruSymbol;
                default:
                    throw new ArgumentException("rodzajDziennika");
            }
        }

        /// <summary>
        /// Reads the flag stored with the ordering symbol of the chosen group; false if never set.
        /// </summary>
        public bool DajUporzadkowanieSymbolPrywatny(string rodzajDziennika)
        {
            switch (rodzajDziennika)
            {
                case "DEKRETY":
                    return UporzadkowanieDekretySymbolPrywatny;
                case "DOWODY":
                    return UporzadkowanieDowodySymbolPrywatny;
                case "REJESTRY":
                    return UporzadkowanieRejestrySymbolPrywatny;
                case "RDREJESTRU":
                    return UporzadkowanieRdRejestruSymbolPrywatny;
                default:
                    throw new ArgumentException("rodzajDziennika");
            }
        }

        /// <summary>
        /// May return null when no definition was entered for the chosen kind.
        /// </summary>
        public string DajUporzadkowanieWprowadzanyDefinicja(string rodzajDziennika)
        {
            switch (rodzajDziennika)
            {
                case "DEKRETY":
                    return UporzadkowanieDekretyWprowadzanyDefinicja;
                case "DOWODY":
                    return UporzadkowanieDowodyWprowadzanyDefinicja;
                case "REJESTRY":
                    return UporzadkowanieRejestryWprowadzanyDefinicja;
                case "RDREJESTRU":
                    return UporzadkowanieRdRejestruWprowadzanyDefinicja;
                default:
                    throw new ArgumentException("rodzajDziennika");
            }
        }

        /// <summary>
        /// The sort text is stored unchanged, and null or empty strings are accepted without
        /// checks.
        /// </summary>
        public void UstawUporzadkowanieWprowadzanyDefinicja(string rodzajDziennika, string sort)
        {
            switch (rodzajDziennika)
            {
                case "DEKRETY":
                    UporzadkowanieDekretyWprowadzanyDefinicja = sort;
                    break;
                case "DOWODY":
                    UporzadkowanieDowodyWprowadzanyDefinicja = sort;
                    break;
                case "REJESTRY":
                    UporzadkowanieRejestryWprowadzanyDefinicja = sort;
                    break;
                case "RDREJESTRU":
                    UporzadkowanieRdRejestruWprowadzanyDefinicja = sort;
                    break;
                default:
                    throw new ArgumentException("rodzajDziennika");
            }
        }

        /// <summary>
        /// Returns the template of the chosen kind, which is null if it was never assigned.
        /// </summary>
        public string DajWzorzecPrezentacji(string rodzajDziennika)
        {
            switch (rodzajDziennika)
            {
                case "DEKRETY":
                    return WzorzecPrezentacjiDekrety;
                case "DOWODY":
                    return WzorzecPrezentacjiDowody;
                case "REJESTRY":
                    return WzorzecPrezentacjiRejestry;
                case "RDREJESTRU":
                    return WzorzecPrezentacjiRdRejestru;
                default:
                    throw new ArgumentException("rodzajDziennika");
            }
        }

        /// <summary>
        /// Mirrors DajWzorzecPrezentacji, returning the flag stored beside that kind's template.
        /// </summary>
        public bool DajWzorzecPrezentacjiPrywatny(string rodzajDziennika)
        {
            switch (rodzajDziennika)
            {
                case "DEKRETY":
                    return WzorzecPrezentacjiDekretyPrywatny;
                case "DOWODY":
                    return WzorzecPrezentacjiDowodyPrywatny;
                case "REJESTRY":
                    return WzorzecPrezentacjiRejestryPrywatny;
                case "RDREJESTRU":
                    return WzorzecPrezentacjiRdRejestruPrywatny;
                default:
                    throw new ArgumentException("rodzajDziennika");
            }
        }

        /// <summary>
        /// Returns the stored array reference itself, so a caller that changes its elements changes
        /// this object's state, and any clone that shares the array.
        /// </summary>
        public string[] DodatkoweSumyNrKolumn(string rodzajDziennika)
        {
            switch (rodzajDziennika)
            {
                case "DEKRETY":
                    return DodatkoweSumyNrKolumnDekrety;
                case "DOWODY":
                    return DodatkoweSumyNrKolumnDowody;
                case "REJESTRY":
                    return DodatkoweSumyNrKolumnRejestry;
                case "RDREJESTRU":
                    return DodatkoweSumyNrKolumnRdRejestru;
                default:
                    throw new ArgumentException("rodzajDziennika");
            }
        }

        /// <summary>
        /// Stores the caller's array reference without copying, so later edits to that array by the
        /// caller show up here.
        /// </summary>
        public void UstawDodatkoweSumyNrKolumn(string rodzajDziennika, string[] dodatkoweSumyNrKolumn)
        {
            switch (rodzajDziennika)
            {
                case "DEKRETY":
                    DodatkoweSumyNrKolumnDekrety = dodatkoweSumyNrKolumn;
                    break;
                case "DOWODY":
                    DodatkoweSumyNrKolumnDowody = dodatkoweSumyNrKolumn;
                    break;
                case "REJESTRY":
                    DodatkoweSumyNrKolumnRejestry = dodatkoweSumyNrKolumn;
                    break;
                case "RDREJESTRU":
                    DodatkoweSumyNrKolumnRdRejestru = dodatkoweSumyNrKolumn;
                    break;
                default:
                    throw new ArgumentException("rodzajDziennika");
            }
        }

        /// <summary>
        /// For example, "REJESTRY" returns PokazTylkoSumyRejestry, and an unrecognised kind throws
        /// before any flag is read.
        /// </summary>
        public bool PokazTylkoSumy(string rodzajDziennika)
        {
            switch (rodzajDziennika)
            {
                case "DEKRETY":
                    return PokazTylkoSumyDekrety;
                case "DOWODY":
                    return PokazTylkoSumyDowody;
                case "REJESTRY":
                    return PokazTylkoSumyRejestry;
                case "RDREJESTRU":
                    return PokazTylkoSumyRdRejestru;
                default:
                    throw new ArgumentException("rodzajDziennika");
            }
        }

        /// <summary>
        /// Writes exactly one of the four flags and leaves the other journal kinds untouched.
        /// </summary>
        public void UstawPokazTylkoSumy(string rodzajDziennika, bool pokazTylkoSumy)
        {
            switch (rodzajDziennika)
            {
                case "DEKRETY":
                    PokazTylkoSumyDekrety = pokazTylkoSumy;
                    break;
                case "DOWODY":
                    PokazTylkoSumyDowody = pokazTylkoSumy;
                    break;
                case "REJESTRY":
                    PokazTylkoSumyRejestry = pokazTylkoSumy;
                    break;
                case "RDREJESTRU":
                    PokazTylkoSumyRdRejestru = pokazTylkoSumy;
                    break;
                default:
                    throw new ArgumentException("rodzajDziennika");
            }
        }

        #endregion

        /// <summary>
        /// MemberwiseClone copies each property value once. Value types, nullables and immutable
        /// strings end up independent. Every array property, such as StatusDokumentow or
        /// DodatkoweSumyNrKolumnDekrety, stays shared. Replacing an array on the clone leaves the
        /// original alone, but changing an element inside a shared array affects both objects.
        /// </summary>
        public object Clone()
        {
        	return this.MemberwiseClone();
        }
    }
}
