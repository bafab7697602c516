using System;
using System.Data;
using Infra.Formy;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using System.Windows.Forms;

namespace Infra.XInfra
{
    /// <summary>
    /// Kontroler słownika okresów obrachunkowych firmy
    /// </summary>
    [InfraExecutable("Infra", "Obsługa słownika okresów obrachunkowych")]
    [DbVersion(1, 11)]
    public class CntrlXOkresy
    {
        #region Zmienne

        FrmXOkresy frmMain;
        Infra.Bezpieczenstwo.Uprawnienia upr;
        public static string[] licencje;
        public static string licencjaIdLicencji;
        public static string licencjaIdKth;
        public static string licencjaNazwaKth;

        /// <summary>
        /// Lista modułów biznesowych działających w okresie obrachunkowym
        /// </summary>
        static string[] okresyModuly;

        /// <summary>
        /// Okres obrachunkowy firmy
        /// </summary>
        static XOkresy okresFirmy;

        /// <summary>
        /// Okres obrachunkowy
        /// </summary>
        XOkresy okres;
        #endregion

        #region Metody

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="upr">OSoba logująca do systemu</param>
        public CntrlXOkresy(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Funkcja pozwalająca pobrać uchwyt tego kontrolera
        /// </summary>
        /// <param name="upr">osoba logująca się do systemu</param>
        /// <param name="okres">Okres obrachunkowy</param>
        /// <returns>Kontroler</returns>
        public static CntrlXOkresy DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlXOkresy(upr, okres);
        }

        /// <summary>
        /// Funkcja pozwala pokazać słownik okresów obrachunkowych
        /// </summary>
        [InfraExecutable("Infra", "Słownik okresów obrachunkowych")]
        [InfraPerm("XX", "ADMIN", "XOKRESO")]
        public void PokazSlownik()
        {
            frmMain = new FrmXOkresy(upr, this, okres);
            frmMain.ShowDialog();
        }

        /// <summary>
        /// Funkcja ustawia okres na ten stosowany w momencie rozpoczęcia pracy z firmą
        /// </summary>
        public static void UstawOkresStartowy()
        {
            // The active period is set only once; later calls keep whatever was chosen, including
            // a period picked by the user.
            if (okresFirmy != null) return;

            if (!XOkresy.CzyZdefiniowanoOkresy())
            {
                OknaDialogowe.AsteriskSzablon("Nie zdefiniowany pierwszy okres obrachunkowy firmy." +
                    " Okres może zdefiniować uprawniona osoba wybierając funkcję \"Okresy obrachunkowe\"",
                    "Nie zdefioniwano okresów obrachunkowych");
                // Left null so that the next call to DajOkresFirmy tries again, for example after
                // someone has defined the first period.
                okresFirmy = null;
                return;
            }
            // The period is looked up for today's date; the module list is then loaded for that
            // same period so the two stay in step.
            okresFirmy = XOkresy.DajOkresDlaDaty(DateTime.Today, true);
            // If DajOkresDlaDaty returns null here, reading okresO throws, so this line relies on
            // a period covering today existing once any periods are defined.
            okresyModuly = XOkresyModuly.DajModulyDlaOkresu(okresFirmy.okresO);
        }
        /// <summary>
        /// Funkcja ustawia okres wybrany przez użytkownika
        /// </summary>
        public static void UstawOkresUzytkownika(XOkresy okres)
        {
            // A null choice leaves both the active period and its module list unchanged.
            if (okres == null) return;
            
            okresFirmy = okres;
            // The module list must be reloaded with every change of period, otherwise
            // CzyModulDostepnyWOkresie would answer for the previous period.
            okresyModuly = XOkresyModuly.DajModulyDlaOkresu(okresFirmy.okresO);
        }

        /// <summary>
        /// Funkcja pokazuje formę pozwalającą wskazać okres w ktorym ma działać użytkownik
        /// </summary>
        [InfraExecutable("Infra", "Zmiana okresu obrachunkowego")]
        [InfraPerm("XX", "ADMIN", "XOKRESO")]
        public void ZmienOkres()
        {
            // A separate controller is used only to open the search form; a null result means the
            // user cancelled and the active period stays as it was.
            CntrlXOkresy c = new CntrlXOkresy(upr, okres);
            XOkresy xo = c.Szukaj(null);
            if (xo == null)
            {
                return;
            }
            UstawOkresUzytkownika(xo);
        }

        /// <summary>
        /// Funkcja pobiera dane o okresach obrachunkowych i modułach
        /// </summary>
        /// <param name="ds">Ramka danych</param>
        /// <returns>Ramka danych z wczytanymi informacjami o okresach i modułach</returns>
        internal DataSet DajDane(DSXOkresy ds)
        {
            // czyszcznie tabel XModuly, XOkresyModuly, XOkresy
            ds.XModuly.Clear();
            // All three tables are emptied before loading so that a repeated call does not add
            // duplicate rows to the same DataSet.
            ds.XOkresyModuly.Clear();
            ds.XOkresy.Clear();
            // pobieranie całych tabel z bazy danych
            XModuly.DajWszystko(ds);
            // Periods are loaded after modules and before the period-module links, which refer to
            // both tables.
            XOkresy.DajWszystko(ds);
            XOkresyModuly.DajWszystko(ds);
            return ds;
        }

        /// <summary>
        /// Funkcja pobiera następny numer dla nowego okresu
        /// </summary>
        /// <returns>Kolejny numer dla okresu obrachunkowego</returns>
        internal int DajNumerKolejny()
        {
            return XOkresy.DajNastepnyNumer();
        }

        /// <summary>
        /// Zwraca informację czy wprowadzona data koliduje z okresami innymi niż wskazany
        /// </summary>
        /// <param name="data">data określająca okres firmy</param>
        /// <param name="okresO">numer wskazanego okresu</param>
        /// <returns>Wartość logiczna prawda lub fałsz</returns>
        internal bool CzyDataKolidujeZInnymOkresem(DateTime data, int okresO)
        {
            return XOkresy.CzyDataKolidujeZInnymOkresem(data, okresO);
        }

        /// <summary>
        /// Zwraca informację czy wprowadzona data koliduje z okresami innymi niż wskazany
        /// </summary>
        /// <param name="data">data określająca okres firmy</param>
        /// <returns>Wartość logiczna prawda lub fałsz</returns>
        internal bool CzyDataKolidujeZInnymOkresem(XOkresy data)
        {
            return XOkresy.CzyDataKolidujeZInnymOkresem(data);
        }

        /// <summary>
        /// Zwraca informację jaki zakres koliduje z wprowadzanym zakresem
        /// </summary>
        /// <param name="data">data określająca okres firmy</param>
        /// <param name="okresO">numer wskazanego okresu</param>
        /// <returns>Zakres kolidujący</returns>
        internal string DajZakresKolidujacegoOkresu(DateTime data, int okresO)
        {
            return XOkresy.DajZakresKolidujacegoOkresu(data, okresO);
        }

        /// <summary>
        /// Zwraca informację jaki zakres koliduje z wprowadzanym zakresem
        /// </summary>
        /// <param name="data">data określająca okres firmy</param>
        /// <returns>Zakres kolidujący</returns>
        internal string DajZakresKolidujacegoOkresu(XOkresy data)
        {
            return XOkresy.DajZakresKolidujacegoOkresu(data);
        }

        /// <summary>
        /// Funkcja zwraca date od której są zdefiniowane okresy.
        /// </summary>
        /// <returns>Dataa</returns>
        internal DateTime DajOstatniaDate()
        {
            return XOkresy.DajOstatniaDate();
        }

        /// <summary>
        /// Funkcja zwraca czy wprowadzona data koowa jest datą końca ostatniego okresu obrachunkowego.
        /// </summary>
        /// <param name="dataDo">data ewentualnego nowego okresu</param>
        /// <returns>Prawda lub fałsz</returns>
        internal bool CzyOstatniOkres(DateTime dataDo)
        {
            return XOkresy.CzyOstatniOkres(dataDo);
        }

        /// <summary>
        /// Funkcja wywołuje odpowiednia formę pozwalająca dodać nowy okres
        /// </summary>
        /// <returns>Nowy okres lub NULL jeżeli został anulowany</returns>
        internal XOkresy Dodaj(IWin32Window oknoRodzica)
        {
            // The form is disposed as soon as the dialog returns; the method returns the period it
            // produced, or null when the user cancelled.
            using (FrmXOkresyDM f = new FrmXOkresyDM(this, upr, okres))
            {
                return f.UstawDodawanie(oknoRodzica);
            }
        }

        /// <summary>
        /// Funkcja wywołuje odpowiednia formę pozwalająca modyfikować okres
        /// </summary>
        /// <returns>Zmodyfikowany okres lub NULL jeżeli został anulowany</returns>
        internal XOkresy Modyfikuj(XOkresy xOkresy, IWin32Window oknoRodzica)
        {
            using (FrmXOkresyDM f = new FrmXOkresyDM(this, upr, okres))
            {
                return f.UstawModyfikacje(xOkresy, oknoRodzica);
            }
        }

        /// <summary>
        /// Funkcja szuka okres obrachunkowy o danym numerze
        /// </summary>
        /// <param name="numer">Numer okresu</param>
        /// <returns>Okres o takim numerze</returns>
        internal XOkresy DajXOkresy(int numer)
        {
            return XOkresy.DajXOkres(numer);
        }

        /// <summary>
        /// Funkcja usuwa wskazany okres obrachunkowy
        /// </summary>
        /// <param name="xOkresy">Okres do usunięcia</param>
        internal void Usun(XOkresy xOkresy)
        {
            xOkresy.Usun();
        }

        /// <summary>
        /// Funkcja pozwala otworzyć formularz ułatwiający szukanie okresu
        /// </summary>
        /// <param name="oknoRodzica">okno do którego odniesiono funkcje</param>
        /// <param name="dodatkowytxtFormy">dodatkowy tekst w tytule</param>
        /// <returns>Znaleziony okres obrachunkowy lub null</returns>
        public XOkresy Szukaj(IWin32Window oknoRodzica, string dodatkowytxtFormy = "")
        {
            FrmXOkresy f = new FrmXOkresy(upr, this, okres);
            // The extra text is appended after a space only when it is not empty, e.g. title
            // "Okresy" with "2024" gives "Okresy 2024".
            if (dodatkowytxtFormy != "") f.Text = f.Text + " " + dodatkowytxtFormy;
            return f.Szukaj(oknoRodzica);
        }

        /// <summary>
        /// funkcja pozwala sprawdzić czy moduł o podanej nazwie jest dostępny w zalogowanym okresie obrachunkowym
        /// </summary>
        /// <param name="modul">nazwa modułu</param>
        /// <returns>true/false</returns>
        public static bool CzyModulDostepnyWOkresie(string modul)
        {
            bool r = false;

            // With no module list loaded (no active period yet, or none defined) every module is
            // reported as unavailable.
            if (okresyModuly != null)
            {
                for (int t = 0; t < okresyModuly.Length; t++)
                {
                    // The comparison ignores letter case, so "fk" matches "FK"; a null modul
                    // throws here.
                    if (modul.ToUpper() == okresyModuly[t].ToUpper())
                    {
                        r = true;
                        break;
                    }
                }
            }
            return r;
        }
        /// <summary>
        /// Właściwość zwracająca rok wynikający z aktualnej daty oraz okresu firmy
        /// </summary>
        public static int RokWgOkresFirmyDataBiez
        {
            get
            {
                // Today's date is clamped to the active period. For a period 2023-01-01 to
                // 2023-12-31, a current date in 2024 gives 2023, and one in 2022 also gives 2023.
                DateTime rok = DateTime.Now;

                // This assumes an active period is already set; a null okresFirmy throws here.
                if (rok > okresFirmy.dataDo) return okresFirmy.dataDo.Year;
                if (rok < okresFirmy.dataOd) return okresFirmy.dataOd.Year;
                return rok.Year;
            }
        }
        /// <summary>
        /// Właściwość zwracająca okres firmy
        /// </summary>
        public static XOkresy DajOkresFirmy()
        {
            // The first read sets the startup period, so it may show the "no periods defined"
            // message and still return null.
            if (okresFirmy == null) UstawOkresStartowy();
            return okresFirmy;
        }
        /// <summary>
        /// Właściwość okreslająca okres firmy
        /// </summary>
        public static void UstawOkresFirmy(XOkresy okres)
        {
            // Unlike UstawOkresUzytkownika, this sets the period without reloading the module
            // list, and it accepts null.
            okresFirmy = okres;
        }
        #endregion

        #region Metody do funkcji statycznej InfraFormExtender
        /// <summary>
        /// Metoda dokumentowana dla wszystkich formularzy
        /// </summary>
        /// <param name="okres">Okres biezacy przekazany do formularza</param>
        /// <param name="pominSprawdzanie">Nie sprawdzaj czy biezacy okres okna to okres firmy. Podaj true, jezeli w oknie okresy sa sprawdzane w inny sposob.</param>
        public static void ExtendForm(Form f, XOkresy okres, bool pominSprawdzanie = false)
        {
            // An existing extender on the form is reused, so calling this more than once adds no
            // second component.
            InfraFormExtender infComponent = Formy.Narzedzia.ZnajdzKontrolkeOTypie<InfraFormExtender>(f);
            if (infComponent == null)
            {
                infComponent = new InfraFormExtender();
                f.Controls.Add(infComponent);
            }

            // A null tooltip means no warning is shown.
            string toolTip = null;
            //Wyswietlamy komunikat, jezeli !pominSprawdzanie i okres w tym oknie jest rozny od okresu firmy
            if (!pominSprawdzanie && okres.okresO != CntrlXOkresy.DajOkresFirmy()?.okresO)
            {
                // The warning shows the window's period number and its date range, so the user can
                // see which period the data comes from.
                toolTip = $"Uwaga! Inny okres obrachunkowy okna: {okres.okresO} {okres.dataOd.ToShortDateString()}-{okres.dataDo.ToShortDateString()}";
            }

            // The extender is called even when there is no warning, so that it is always set up on
            // the form.
            infComponent.ExtendForm(f, toolTip);
        }
        #endregion
    }
}
