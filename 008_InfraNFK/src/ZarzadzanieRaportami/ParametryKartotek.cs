/*
 * Holds one set of account-ledger print parameters as settable properties and can copy itself for
 * editing. Nullable members such as OkresOd or UporzadkowanieMetoda tell "not set" apart from a
 * chosen value. Clone gives a copy whose arrays can be changed without touching the source.
 */
using System;
using Infra.Typy;

namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// Parametry wydruku kartotek kont (funkcja grupy EWKartK) odczytane z wartości domyślnych (10EwKar01 … 80EwKar01).
    /// </summary>
    public class ParametryKartotek : ICloneable
    {
        public string FunkcjaSymbol { get; set; }
        /// <summary>Wzorzec wydruku kartoteki.</summary>
        public string WzorzecPrezentacji { get; set; }
        public bool WzorzecPrezentacjiPrywatny { get; set; }
        public RokMiesiac? OkresOd { get; set; }
        public RokMiesiac? OkresDo { get; set; }
        public StatusDokumentowEnum[] StatusDokumentow { get; set; }
        public WyborKontMetodaEnum? WyborKontMetoda { get; set; }
        public string WyborKontSymbol { get; set; }
        public bool WyborKontSymbolPrywatny { get; set; }
        public FKWyborKontDef[] WyborKontWprowadzanyDefinicja { get; set; }
        public PoziomKontEnum PoziomKontRodzaj { get; set; }
        public int PoziomKontPoziom { get; set; }
        /// <summary>Czy drukować kartoteki kont bez obrotów.</summary>
        public bool UwzglednicKartotekiZerowe { get; set; }
        /// <summary>Symbol kont przeciwstawnych (parametr FKParGlob).</summary>
        public string KontaPrzeciwstawneSymbol { get; set; }
        public ObiektyEwidencyjneEnum ObiektyEwidencyjne { get; set; }
        public string[] ObiektyEwidencyjneSymbole { get; set; }
        public UporzadkowanieMetodaEnum? UporzadkowanieMetoda { get; set; }
        /// <summary>Numer zestawu uporządkowania (XRaportySort.LpZestawu).</summary>
        public int UporzadkowanieSymbol { get; set; }
        public bool UporzadkowanieSymbolPrywatny { get; set; }
        /// <summary>Uporządkowanie wprowadzone (klucz sortowania złożonego).</summary>
        public string UporzadkowanieWprowadzanyDefinicja { get; set; }
        /// <summary>Kolumny, na zmianie których drukowane są sumy pośrednie.</summary>
        public string[] DodatkoweSumyNrKolumn { get; set; }
        public bool PokazTylkoSumy { get; set; }

        public object Clone()
        {
            // MemberwiseClone copies value and nullable fields and shares strings, which cannot
            // change; arrays would be shared too, so each one is cloned below.
            ParametryKartotek kopia = (ParametryKartotek)MemberwiseClone();
            // Array.Clone makes a new array but does not clone its elements; a null array stays
            // null.
            kopia.StatusDokumentow = StatusDokumentow == null ? null : (StatusDokumentowEnum[])StatusDokumentow.Clone();
            kopia.WyborKontWprowadzanyDefinicja = WyborKontWprowadzanyDefinicja == null ? null : (FKWyborKontDef[])WyborKontWprowadzanyDefinicja.Clone();
            kopia.ObiektyEwidencyjneSymbole = ObiektyEwidencyjneSymbole == null ? null : (string[])ObiektyEwidencyjneSymbole.Clone();
            kopia.DodatkoweSumyNrKolumn = DodatkoweSumyNrKolumn == null ? null : (string[])DodatkoweSumyNrKolumn.Clone();
            return kopia;
        }
    }
}
