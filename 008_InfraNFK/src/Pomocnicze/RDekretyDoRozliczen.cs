using System;

namespace Infra.NFK.Pomocnicze
{
    /// <summary>
    /// Klasa reprezentuje strukturę z pliku Dekrety_Do_Rozl.wb_rozl32.
    /// </summary>
    public class RDekretyDoRozliczen
    {
        /// <summary>
        /// Grupa kont dekretu określona symbolem.
        /// Gdy dekret nie należy do żadnej z grup zawiera pusty ciąg znaków.
        /// </summary>
        public string GrupaKont { get; set; }

        /// <summary>
        /// Grupa algorytmów rozliczeń dekretu określona symbolem.
        /// Gdy dekret nie należy do żadnej z grup zawiera pusty ciąg znaków.
        /// </summary>
        public string GrupaAlgRoz { get; set; }

        /// <summary>
        /// Grupa metod rozliczeń dekretu określona symbolem.
        /// Gdy dekret nie należy do żadnej z grup zawiera pusty ciąg znaków.
        /// </summary>
        public string GrupaMetRoz { get; set; }

        /// <summary>
        /// Settlement currency symbol; the WalWN and WalMA balances below are kept in this
        /// currency, while SaldoRozlWN and SaldoRozlMA are in the tax records currency.
        /// </summary>
        public string SyWalRozl { get; set; }

        /// <summary>
        /// Wskazuje dekrety istniejące na koncie "wzorcowym" określonym konstruktorem.
        /// </summary>
        public string OstatnieKonto { get; set; }

        /// <summary>
        /// Wskazuje czy utworzony został dekret rozliczany.
        /// </summary>
        public bool TrybEdycji { get; set; }

        // klucz należy do Infra.NFK.Rozrachunki.RdxPodstawa
        // okres obrachunkowy na którym znalazły się rozliczane dekrety
        public int OkresO { get; set; }

        // rok obrotowy dokumentu rozliczanego
        public int Rok { get; set; }

        // okres w roku obrotowym dokumentu rozliczanego
        public int Mies { get; set; }

        // numer dowodu dokumentu rozliczanego
        public string DowodNr { get; set; }

        // numer pozycji - identyfikuje pozycję dekretu
        public int NrPozycjiKs { get; set; }

        // numer kolejny dekretu
        public int NrDekretu { get; set; }

        // wskazuje która strona dekretu jest rozliczana
        public string ZStrony { get; set; }

        // numer pozycji w rozrachunku
        public int NrPozycjiRozr { get; set; }

        // saldo rozliczenia w walucie ewidencji podatkowej
        public decimal SaldoRozlWN { get; set; } //WN
        /// <summary>
        /// The debit (WN) and credit (MA) sides are held in separate fields rather than as one
        /// signed balance, so both can be non-zero at once; callers read both when netting.
        /// </summary>
        public decimal SaldoRozlMA { get; set; } //MA

        // saldo rozliczenia w walucie rozliczeń
        public decimal SaldoRozlWalWN { get; set; }
        /// <summary>
        /// Same split as above but in the settlement currency; with a rate-based algorithm these
        /// pair with KursRozl and KursJednPrzelRozl, e.g. 400 units at rate 4.0 per 1 unit gives
        /// 1600 in the tax records currency.
        /// </summary>
        public decimal SaldoRozlWalMA { get; set; }

        // symbol rozrachunku
        public string RozrachTran { get; set; }

        // data sporządzenia dokumentu odpowiadającego dekretowi
        public DateTime DowodDtSporzadzenia { get; set; }

        // data operacji dokumentu odpowiadającego dekretowi
        public DateTime DowodDtOperacji { get; set; }

        // kurs rozliczenia, tylko gdy algorytm rozliczenia Kurs Rozliczenia        
        public decimal KursRozl { get; set; }

        // przelicznik kursu waluty na waluty krajowe, tylko gdy algorytm rozliczenia Kurs Rozliczenia
        public int KursJednPrzelRozl { get; set; }

        // indentyfikator występującej pary, tylko gdy algorytm rozliczenia Kurs Rozliczenia
        public string NrPary { get; set; }

        // okres na którym powininny się znaleść zapisy do rozliczenia, tylko gdy algorytm rozliczenia Kurs Rozliczenia
        public int OstatniOkresO { get; set; }

        // numer okresu w pz_login gdy aplikacja została uruchomiona w trybie rozszerzonym
        // null - poziom firmy
        public int? DokKorOkresO { get; set; }

        // rok w której należy szukać pierwotnego dokumentu korygowanego (nie jest używane)
        public int? DokKorRok { get; set; }

        // okres w roku w którym należy szukać pierwotnego dokumentu korygowanego . Używane przy
        // rozliczeniach kursami - sprawdzanie nierealizowanego kursu
        public int? DokKorMies { get; set; }

        // oznaczenie dowodu dokumentu pierwotnego
        public string DokKorDowodNr { get; set; }

        // numer lp. dokumentu pierwotnego
        public int? DokKorDokLp { get; set; }

        // null - przy tworzeniu dekretu przekazana została wartośc null
        public DateTime? DekretTerminZapl { get; set; }

        // null - przy tworzeniu dekretu przekazana została wartośc null
        public DateTime? DekretDataZapl { get; set; }

        // wartość DataPhi ze ścieżki dostępu (xWB_Dekret.xWB_Ks.Data_Phi). null - brak dekretu
        public int? DokLp { get; set; }

        // używane sortowanie - data i czas utworzenia dekretu. Używane jest tak ze pole DekretZnacznikiNUM
        // - numery odwoań do dokumentów źródłowych, na które będzie istniała możliwość kliknięcia, zostaje
        // przepisane do nowego dekretu
        public DateTime DataCzasZaloz { get; set; }

        // przelicznik kursu walut - tylko używane przy rozliczeniu rniekrajowym
        public string RKursowa { get; set; }
    }
}
