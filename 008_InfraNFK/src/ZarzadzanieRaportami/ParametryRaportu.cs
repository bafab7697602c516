using System;
using System.Linq;
using System.Collections.Generic;
using Infra.Typy;

namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// Parametry raportu
    /// </summary>
    public class ParametryRaportu
    {
        /// <summary>
        /// Function symbol that marks a CIT turnover report. CzyObrotowkaCit compares FunkcjaSymbol
        /// with it exactly.
        /// </summary>
        public const string FUNKCJA_OBROTOWKA_CIT = "FK-EWObrotyCIT-01";
        /// <summary>
        /// Marker level meaning "last level" rather than a number. It is the default of
        /// PoziomZnacznikaPoziom and lies well above POZIOM_ZNACZNIKA_MAX (8), so it stays apart
        /// from numbered levels up to that maximum.
        /// </summary>
        public const int POZIOM_ZNACZNIKA_OSTATNI = 99;
        public const int POZIOM_ZNACZNIKA_MAX = 8;
        public const string OPIS_POZIOM_ZNACZNIKA_OSTATNI = "Ostatni poziom";

        /// <summary>
        /// Identyfikator funkcji
        /// </summary>
        public string FunkcjaSymbol { get; set; }

        /// <summary>
        /// Symbol wzorca prezentacji
        /// </summary>
        public string WzorzecPrezentacji { get; set; }

        /// <summary>
        /// Czy wzorzec prezentacji jest ustawiany jako prywatny
        /// </summary>
        public bool WzorzecPrezentacjiPrywatny { get; set; }

        /// <summary>
        /// Okres raportu
        /// </summary>
        public OkresRaportuEnum OkresRaportu { get; set; }

        /// <summary>
        /// Tablica z definicją okresów pracy raportu
        /// </summary>
        public FKWartDomObrotyOkresy[] OkresyKolumny { get; set; }

        /// <summary>
        /// Rodzaj okresu
        /// Jeżeli OkresRodzaj == Dzien to należy wypełnić OkresDzien
        /// Jeżeli OkresRodzaj == Miesiac to należy wypełnić OkresMc
        /// </summary>
        public OkresRodzajEnum OkresRodzaj { get; set; }

        /// <summary>
        /// Okres datowy
        /// </summary>
        public RokMiesiac? OkresMc { get; set; }

        /// <summary>
        /// Data wybrana przez użytkownika
        /// </summary>
        public DateTime? OkresDzien { get; set; }

        /// <summary>
        /// Tablica z kodami opisującymi statu dokumetnów do raportu
        /// </summary>
        public StatusDokumentowEnum[] StatusDokumentow { get; set; }

        /// <summary>
        /// Rodzaje kont do raportu
        /// </summary>
        public RodzajKontEnum[] RodzajKont { get; set; } = new RodzajKontEnum[1];

        /// <summary>
        /// Rodzaj prezentowanych kont
        /// Jeżeli PoziomKontRodzaj == KontaDoPoziomu to
        ///   zakres raportu od głównego konta do wybranego poziomu (syntetyczne i analityczne)
        /// Jeżeli PoziomKontRodzaj == KontaTylkoZPoziomu to 
        ///   zakres raportu ograniczony do wybranego poziomu analitycznego
        /// </summary>
        public PoziomKontEnum PoziomKontRodzaj { get; set; }

        /// <summary>
        /// Poziom kont do raportu
        /// </summary>
        public int PoziomKontPoziom { get; set; }

        /// <summary>
        /// Rodzaj waluty do raportu
        /// </summary>
        public WalutaEnum Waluta { get; set; }

        /// <summary>
        /// Symbol waluty
        /// </summary>
        public string WalutaSymbol { get; set; }

        /// <summary>
        /// Poziom prezentacji waluty w raporcie
        /// </summary>
        public WalutaPozionPrezentacjiEnum? WalutaPoziomPrezentacji { get; set; }

        /// <summary>
        /// Starts at 1 unless set. AktualizujWgWzorcaSelekcji does not change it.
        /// </summary>
        public int NrZnacznikaCIT { get; set; } = 1;

        /// <summary>
        /// Wybór kont rozrachunkowych
        /// </summary>
        public RozrachunkoweEnum Rozrachunkowe { get; set; }

        /// <summary>
        /// Obiekt ewidencyjny dla kont rozrachunkowych
        /// </summary>
        public string RozrachunkoweObiekt { get; set; }

        /// <summary>
        /// Salda
        /// </summary>
        public SaldaEnum Salda { get; set; }

        /// <summary>
        /// Neither zero-filter setting has an initializer, so each starts at its enum's zero value.
        /// AktualizujWgWzorcaSelekcji copies both from the pattern.
        /// </summary>
        public BezZerowychKontEnum BezZerowychKont { get; set; }
        public BezZerowychOkresowEnum BezZerowychOkresow { get; set; }

        /// <summary>
        /// Symbol wzorca selekcji
        /// </summary>
        public string WzorzecSelekcjiSymbol { get; set; }

        /// <summary>
        /// Symbol wzorca selekcji jest prywatny
        /// </summary>
        public bool WzorzecSeleckjiSymbolPrywatny { get; set; }

        /// <summary>
        /// Reguła wyboru kont do zestawienia
        /// </summary>
        public WyborKontMetodaEnum? WyborKontMetoda { get; set; }

        /// <summary>
        /// Parametr wyboru konta T-konto / dekretacja
        /// </summary>
        public string WyborKontSymbol { get; set; }

        /// <summary>
        /// Symbol wyboru kont jest prywatny
        /// </summary>
        public bool WyborKontSymbolPrywatny { get; set; }

        /// <summary>
        /// Definicja wyboru kont
        /// </summary>
        public FKWyborKontDef[] WyborKontWprowadzanyDefinicja { get; set; }

        /// <summary>
        /// Reguła wyboru dokumetnów obiegów KPiR
        /// </summary>
        public WyborDokumentowMetodaEnum? WyborDokMetoda { get; set; }

        /// <summary>
        /// Parametr wyboru obiegów T-konto / dekretacja
        /// </summary>
        public string WyborDokSymbol { get; set; }

        /// <summary>
        /// Symbol wyboru dokumetnów jest prywatny
        /// </summary>
        public bool WyborDokSymbolPrywatny { get; set; }

        /// <summary>
        /// Definicja wyboru obiegów KPiR
        /// </summary>
        public FKWyborDokDef[] WyborDokWprowadzanyDefinicja { get; set; }

        /// <summary>
        /// Identyfikatory obiektów ewidencyjnych wybranych do raportu
        /// </summary>
        public string[] ObiektyEwidencyjneSymbole { get; set; } = new string[0];

        /// <summary>
        /// Rodzaj wyboru obiektów ewiednycjnych
        /// </summary>
        public ObiektyEwidencyjneEnum ObiektyEwidencyjne { get; set; } = ObiektyEwidencyjneEnum.Niezdefiniowane;

        /// <summary>
        /// Słowa klucze do ograniczenia wyboru obiektów ewidencyjnych
        /// </summary>
        public string SySlowObiektow { get; set; }

        /// <summary>
        /// True only for an exact, case-sensitive match with FUNKCJA_OBROTOWKA_CIT. A null
        /// FunkcjaSymbol gives false.
        /// </summary>
        public bool CzyObrotowkaCit => FunkcjaSymbol == FUNKCJA_OBROTOWKA_CIT;

        // obrotówka CIT
        public PoziomZnacznikaEnum PoziomZnacznikaRodzaj { get; set; }
        /// <summary>
        /// Starts at POZIOM_ZNACZNIKA_OSTATNI, so a new object means the last marker level until a
        /// number is set.
        /// </summary>
        public int PoziomZnacznikaPoziom { get; set; } = POZIOM_ZNACZNIKA_OSTATNI;
        public bool CzyPoziomZnacznikaOstatni => PoziomZnacznikaPoziom == POZIOM_ZNACZNIKA_OSTATNI;
        /// <summary>
        /// Zero-based tree position: level 1 gives 0 and level 3 gives 2. For the last-level value
        /// 99 it gives 98, so check CzyPoziomZnacznikaOstatni before using it.
        /// </summary>
        public int PoziomZnacznikaWDrzewie => PoziomZnacznikaPoziom - 1;
        /// <summary>
        /// Level 99 is shown as "Ostatni poziom"; any other level is shown as its number, e.g. 4 as
        /// "4".
        /// </summary>
        public string PoziomZnacznikaOpis => CzyPoziomZnacznikaOstatni ? OPIS_POZIOM_ZNACZNIKA_OSTATNI : PoziomZnacznikaPoziom.ToString();


        /// <summary>
        /// Kopiuje wartości z wzorca selekcji do bieżącego parametru raportu
        /// </summary>
        public void AktualizujWgWzorcaSelekcji(WzorzecSelekcjiRaportu wzorzec)
        {
            // Overwrites the selection settings with the pattern's values. The presentation
            // pattern, period fields, NrZnacznikaCIT, the marker level, SySlowObiektow and both
            // entered definition arrays are kept. A null pattern throws here, before anything
            // changes.
            FunkcjaSymbol = wzorzec.FunkcjaSymbol;
            WyborKontMetoda = wzorzec.WyborKontMetoda;
            WyborKontSymbol = wzorzec.WyborKontSymbol;
            WyborKontSymbolPrywatny = wzorzec.WyborKontSymbolPrywatny;
            WyborDokMetoda = wzorzec.WyborDokMetoda;
            WyborDokSymbol = wzorzec.WyborDokSymbol;
            WyborDokSymbolPrywatny = wzorzec.WyborDokSymbolPrywatny;

            BezZerowychKont = wzorzec.BezZerowychKont;
            ObiektyEwidencyjne = wzorzec.ObiektyEwidencyjne;
            // The arrays are taken as the pattern returns them; they are not cloned here.
            ObiektyEwidencyjneSymbole = wzorzec.ObiektyEwidencyjneSymbole;

            PoziomKontPoziom = wzorzec.PoziomKontPoziom;
            PoziomKontRodzaj = wzorzec.PoziomKontRodzaj;
            RodzajKont = wzorzec.RodzajKont;

            Rozrachunkowe = wzorzec.Rozrachunkowe;
            RozrachunkoweObiekt = wzorzec.RozrachunkoweObiekt;
            Salda = wzorzec.Salda;
            StatusDokumentow = wzorzec.StatusDokumentow;

            Waluta = wzorzec.Waluta;
            WalutaPoziomPrezentacji = wzorzec.WalutaPoziomPrezentacji;
            WalutaSymbol = wzorzec.WalutaSymbol;

            BezZerowychOkresow = wzorzec.BezZerowychOkresow;
        }

        /// <summary>
        /// Aktualizuje parametr wyboru kontw
        /// </summary>
        public void UstawWyborKontNaWskazaneKonta(int okresO, string[] konta)
        {
            // Builds one entry per account, in input order. Duplicates are kept as separate
            // entries, and an empty array yields an empty definition.
            var defs = new List<FKWyborKontDef>();
            // A null konta throws here, before either selection property is changed.
            foreach(var k in konta)
            {
                // Each entry adds ('+') an account of kind 'L', with empty mask and range.
                // defs.Count + 1 is read before the add, so entries are numbered 1, 2, 3...
                var def = new FKWyborKontDef
                {
                    okresO = okresO,
                    wyborKontDzialanie = '+',
                    wyborKontRodzDef = 'L',
                    wyborKontKontoZTPK = k,
                    wyborKontLpDef = defs.Count + 1,
                    wyborKontKluczMaska = "",
                    wyborKontPrzedzOd = "",
                    wyborKontPrzedzDo = ""
                };
                defs.Add(def);
            }
            // Switched only after the list is complete, so the method and its definition always
            // change together.
            WyborKontMetoda = WyborKontMetodaEnum.Wprowadzany;
            WyborKontWprowadzanyDefinicja = defs.ToArray();
        }

        public ParametryRaportu()
        {

        }

    }



}
