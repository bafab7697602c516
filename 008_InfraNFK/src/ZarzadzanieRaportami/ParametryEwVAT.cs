/*
 * Holds the settings for a VAT records printout, grouped as period choice, document selection and
 * print variant, plus a presentation template, ordering and extra sums for each of three record
 * kinds. The kinds are addressed by the string keys "VatFaktury", "VatRej" and "VatRdRej". The
 * Daj… and Ustaw… methods switch on that key to read or write the matching property, so a caller
 * can handle all three kinds with one code path. An unknown or null key throws ArgumentException.
 * Clone returns a shallow copy.
 */
using System;
using Infra.Typy;

namespace Infra.NFK.ZarzadzanieRaportami
{
    public class ParametryEwVAT : ICloneable
    {
        public string FunkcjaSymbol { get; set; }
        /// <summary>
        /// There is one presentation template per record kind, each with a …Prywatny flag beside
        /// it; both are read back through DajWzorzecPrezentacji and DajWzorzecPrezentacjiPrywatny.
        /// </summary>
        public string WzorzecPrezentacjiFaktury { get; set; }
        public bool  WzorzecPrezentacjiFakturyPrywatny { get; set; }
        public string WzorzecPrezentacjiRejestry { get; set; }
        public bool WzorzecPrezentacjiRejestryPrywatny { get; set; }
        public string WzorzecPrezentacjiRdRejestru  { get; set; }
        public bool WzorzecPrezentacjiRdRejestruPrywatny { get; set; }

        /// <summary>
        /// Period selection: OkresRodzaj and OkresOkres are plain enums, while the quarter and
        /// month-range fields are nullable and can be left unset.
        /// </summary>
        public OkresVATRodzajEnum OkresRodzaj { get; set; }
        public OkresVATOkresEnum OkresOkres { get; set; }
        public RokKwartal? OkresKwartal { get; set; }
        public RokMiesiac? OkresMiesiacOd { get; set; }
        public RokMiesiac? OkresMiesiacDo { get; set; }

        public RejestrSZEnum RejestrSprzedazyZakupu { get; set; }
        /// <summary>
        /// This array, like the others below, is held by reference; Clone copies only the
        /// reference, so a clone and its source share the same array contents.
        /// </summary>
        public StatusDokumentowEnum[] StatusDokumentow { get; set; }
        public WyborDokumentowMetodaEnum? WyborDokMetoda { get; set; }
        public string WyborDokSymbol { get; set; }
        public bool WyborDokSymbolPrywatny { get; set; }
        public FKWyborDokDef[] WyborDokWprowadzanyDefinicja { get; set; }

        public WariantWydrukuVATEnum WariantWydruku { get; set; }
        public bool PrezentacjaSumZbiorczych { get; set; }
        public string[] WybraniOperatorzySymbole { get; set; }

        /// <summary>
        /// Ordering settings come in three parallel groups (Faktury, Rejestry, RdRejestru), each
        /// with a method, symbol, private flag and entered definition; the key-based methods below
        /// pick one group.
        /// </summary>
        public UporzadkowanieMetodaEnum? UporzadkowanieFakturyMetoda { get; set; }
        public int UporzadkowanieFakturySymbol { get; set; }
        public bool UporzadkowanieFakturySymbolPrywatny { get; set; }
        public String UporzadkowanieFakturyWprowadzanyDefinicja { get; set; }

        public UporzadkowanieMetodaEnum? UporzadkowanieRejestryMetoda { get; set; }
        public int UporzadkowanieRejestrySymbol { get; set; }
        public bool UporzadkowanieRejestrySymbolPrywatny { get; set; }
        public String UporzadkowanieRejestryWprowadzanyDefinicja { get; set; }

        public UporzadkowanieMetodaEnum? UporzadkowanieRdRejestruMetoda { get; set; }
        public int UporzadkowanieRdRejestruSymbol { get; set; }
        public bool UporzadkowanieRdRejestruSymbolPrywatny { get; set; }
        public String UporzadkowanieRdRejestruWprowadzanyDefinicja { get; set; }

        /// <summary>
        /// Extra-sum columns and the sums-only flag also come one per record kind, reached through
        /// DodatkoweSumyNrKolumn and PokazTylkoSumy and their Ustaw… counterparts.
        /// </summary>
        public string[] DodatkoweSumyNrKolumnVatFaktury { get; set; }
        public string[] DodatkoweSumyNrKolumnVatRej { get; set; }
        public string[] DodatkoweSumyNrKolumnVatRdRej { get; set; }
        public bool PokazTylkoSumyVatFaktury { get; set; }
        public bool PokazTylkoSumyVatRej { get; set; }
        public bool PokazTylkoSumyVatRdRej { get; set; }

        /// <summary>
        /// Backing field for StatusyVAT; the property reads and writes it directly, with no copy or
        /// check.
        /// </summary>
        private StatusVATEnum[] statusyVat;
        public StatusVATEnum[] StatusyVAT
        {
            get { return statusyVat; }
            set { statusyVat = value; }
        }

        public string StatusOperacji { get; set; }
        public FakturyDoParagonuEnum FakturyDoParagonu { get; set; }

        /// <summary>
        /// Returns the stored ordering method for the kind named by the key, which may be null if
        /// none has been set. Keys are matched ordinally and case-sensitively, so "vatrej" throws.
        /// </summary>
        public UporzadkowanieMetodaEnum? DajUporzadkowanieMetoda(string  rodzajEwVAT)
        {
            switch (rodzajEwVAT)
            {
                case "VatFaktury":
                    return UporzadkowanieFakturyMetoda;
                case "VatRej":
                    return UporzadkowanieRejestryMetoda;
                case "VatRdRej":
                    return UporzadkowanieRdRejestruMetoda;
            }
            throw new ArgumentException("rodzajEwVAT");
        }
        /// <summary>
        /// Takes a non-nullable value, so this method can set a method but cannot put the nullable
        /// property back to null.
        /// </summary>
        public void UstawUporzadkowanieMetoda(string  rodzajEwVAT, UporzadkowanieMetodaEnum wartosc)
        {
            switch (rodzajEwVAT)
            {
                case "VatFaktury":
                    UporzadkowanieFakturyMetoda = wartosc;
                    break;
                case "VatRej":
                    UporzadkowanieRejestryMetoda = wartosc;
                    break;
                case "VatRdRej":
                    UporzadkowanieRdRejestruMetoda = wartosc;
                    break;
                default:
                    throw new ArgumentException("rodzajEwVAT");
            }
        }
        /// <summary>
        /// Returns 0 for a kind whose symbol was never assigned, since the property is an int.
        /// </summary>
        public int  DajUporzadkowanieSymbol(string  rodzajEwVAT)
        {
            switch (rodzajEwVAT)
            {
                case "VatFaktury":
                    return UporzadkowanieFakturySymbol;
                case "VatRej":
                    return UporzadkowanieRejestrySymbol;
                case "VatRdRej":
                    return UporzadkowanieRdRejestruSymbol;
            }
            throw new ArgumentException("rodzajEwVAT");
        }
        public bool  DajUporzadkowanieSymbolPrywatny(string  rodzajEwVAT)
        {
            switch (rodzajEwVAT)
            {
                case "VatFaktury":
                    return UporzadkowanieFakturySymbolPrywatny;
                case "VatRej":
                    return UporzadkowanieRejestrySymbolPrywatny;
                case "VatRdRej":
                    return UporzadkowanieRdRejestruSymbolPrywatny;
            }
            throw new ArgumentException("rodzajEwVAT");
        }
        /// <summary>
        /// The getter and setter below use the same three keys, so a value written with "VatRej" is
        /// read back only with "VatRej".
        /// </summary>
        public String DajUporzadkowanieWprowadzanyDefinicja(string  rodzajEwVAT)
        {
            switch (rodzajEwVAT)
            {
                case "VatFaktury":
                    return UporzadkowanieFakturyWprowadzanyDefinicja;
                case "VatRej":
                    return UporzadkowanieRejestryWprowadzanyDefinicja;
                case "VatRdRej":
                    return UporzadkowanieRdRejestruWprowadzanyDefinicja;
            }
            throw new ArgumentException("rodzajEwVAT");
        }
        public void UstawUporzadkowanieWprowadzanyDefinicja(string  rodzajEwVAT, String  sort)
        {
            switch (rodzajEwVAT)
            {
                case "VatFaktury":
                    UporzadkowanieFakturyWprowadzanyDefinicja = sort;
                    break;
                case "VatRej":
                    UporzadkowanieRejestryWprowadzanyDefinicja = sort;
                    break;
                case "VatRdRej":
                    UporzadkowanieRdRejestruWprowadzanyDefinicja = sort;
                    break;
                default:
                    throw new ArgumentException("rodzajEwVAT");
            }
        }

        /// <summary>
        /// Returns the template name for the kind, which is null if the property was never set.
        /// </summary>
        public string DajWzorzecPrezentacji(string rodzajEwVAT)
        {
            switch (rodzajEwVAT)
            {
                case "VatFaktury":
                    return WzorzecPrezentacjiFaktury;
                case "VatRej":
                    return WzorzecPrezentacjiRejestry;
                case "VatRdRej":
                    return WzorzecPrezentacjiRdRejestru;

            }
            throw new ArgumentException("rodzajEwVAT");
        }

        public bool DajWzorzecPrezentacjiPrywatny(string rodzajEwVAT)
        {
            switch (rodzajEwVAT)
            {
                case "VatFaktury":
                    return WzorzecPrezentacjiFakturyPrywatny;
                case "VatRej":
                    return WzorzecPrezentacjiRejestryPrywatny;
                case "VatRdRej":
                    return WzorzecPrezentacjiRdRejestruPrywatny;
            }
            throw new ArgumentException("rodzajEwVAT");
        }

        /// <summary>
        /// Returns the stored array itself, not a copy, so changes the caller makes to its elements
        /// show up in these settings.
        /// </summary>
        public string[] DodatkoweSumyNrKolumn(string rodzajEwVat)
        {
            switch (rodzajEwVat)
            {
                case "VatFaktury":
                    return DodatkoweSumyNrKolumnVatFaktury;
                case "VatRej":
                    return DodatkoweSumyNrKolumnVatRej;
                case "VatRdRej":
                    return DodatkoweSumyNrKolumnVatRdRej;
            }
            throw new ArgumentException("rodzajEwVat");
        }

        /// <summary>
        /// Stores the given array by reference; null is accepted and stored as is.
        /// </summary>
        public void UstawDodatkoweSumyNrKolumn(string rodzajEwVat, string[] dodatkoweSumyNrKolumn)
        {
            switch (rodzajEwVat)
            {
                case "VatFaktury":
                    DodatkoweSumyNrKolumnVatFaktury = dodatkoweSumyNrKolumn;
                    break;
                case "VatRej":
                    DodatkoweSumyNrKolumnVatRej = dodatkoweSumyNrKolumn;
                    break;
                case "VatRdRej":
                    DodatkoweSumyNrKolumnVatRdRej = dodatkoweSumyNrKolumn;
                    break;
                default:
                    throw new ArgumentException("rodzajEwVat");
            }
        }

        /// <summary>
        /// Sums-only flag for the given kind; it stays false until set.
        /// </summary>
        public bool PokazTylkoSumy(string rodzajEwVat)
        {
            switch (rodzajEwVat)
            {
                case "VatFaktury":
                    return PokazTylkoSumyVatFaktury;
                case "VatRej":
                    return PokazTylkoSumyVatRej;
                case "VatRdRej":
                    return PokazTylkoSumyVatRdRej;
            }
            throw new ArgumentException("rodzajEwVat");
        }

        public void UstawPokazTylkoSumy(string rodzajEwVat, bool pokazTylkoSumy)
        {
            switch (rodzajEwVat)
            {
                case "VatFaktury":
                    PokazTylkoSumyVatFaktury = pokazTylkoSumy;
                    break;
                case "VatRej":
                    PokazTylkoSumyVatRej = pokazTylkoSumy;
                    break;
                case "VatRdRej":
                    PokazTylkoSumyVatRdRej = pokazTylkoSumy;
                    break;
                default:
                    throw new ArgumentException("rodzajEwVat");
            }
        }

        /// <summary>
        /// MemberwiseClone copies each field. Strings, bools, enums and nullable structs are
        /// independent in the copy, but the arrays (StatusDokumentow, WyborDokWprowadzanyDefinicja,
        /// WybraniOperatorzySymbole, the extra-sum columns, StatusyVAT) are shared. Changing an
        /// element in one object therefore changes it in the other, while assigning a new array to
        /// a property does not.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
