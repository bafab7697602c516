using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Narzedzia;

namespace Infra.NFK.PlanKont.ObrotySalda.Wydruk
{
    /// <summary>
    /// Reprezenntuje pojedynczą kolumnę wydruku 
    /// Kolumna umożliwia pobranie wartości z przesłanego obiektu <see cref="WydrukKwotyWalutaDane"/>
    /// </summary>
    public class KolumnaWydrukObrotySaldaWaluta : KolumnaRaportu
    {
        /// <summary>
        /// Indeks kolumny
        /// </summary>
        private int indexKolumny;
        /// <summary>
        /// Parametry raportu Obroty i Salda
        /// </summary>
        private ParametryRaportu parametry;
        /// <summary>
        /// Funkcja używana do wydruku
        /// </summary>
        private DSObrotySalda.FKObrotySaldaWzorceSzablonyRow funkcja;

        /// <summary>
        /// Tekstowa reprezentacja wartości 0
        /// </summary>
        private string wartoscZero;

        /// <summary>
        /// Konstruktor kolumny wydruku
        /// </summary>
        /// <param name="nazwa">Nazwa</param>
        /// <param name="indexKolumny">Index kolumny</param>
        /// <param name="parametry">Parametry raportu</param>
        /// <param name="funkcja">Funkcja używana do wydruku</param>
        public KolumnaWydrukObrotySaldaWaluta(string nazwa, int indexKolumny, ParametryRaportu parametry, DSObrotySalda.FKObrotySaldaWzorceSzablonyRow funkcja)
            : base(nazwa)
        {
            this.indexKolumny = indexKolumny;
            this.parametry = parametry;
            this.funkcja = funkcja;
            poleWartosci.Calculated = false;
            decimal d = decimal.Zero;
            wartoscZero = d.ToString("n");
        }

        /// <summary>
        /// Metoda umożliwiająca wypełnienie kolumny na podstawie przesłanego w parametrze obiektu
        /// </summary>
        /// <param name="zrodloDanych">Objekt zawierający dane do wyświetlenia w kolumnie</param>
        public override void WypelnijWartosc(object zrodloDanych)
        {
            WydrukKwotyWalutaDane dane = (WydrukKwotyWalutaDane)zrodloDanych;
            if (dane != null)
                poleWartosci.Text = DajWartoscKolumny(dane);
            else
                poleWartosci.Text = String.Empty;
        }

        #region Metody pomocnicze
        /// <summary>
        /// Funkcja zwraca informację czy dla przesłanego konta należy wyswietlić dwa wiersze z wartościami w zestawieniu
        /// </summary>
        /// <param name="konto">Konto rozliczane w obrotach i saldach</param>
        /// <returns>Informację czy należy wyświetlić dwa wiersze dla danego konta</returns>
        private bool CzyWyswietlacPoDwaWierszeWartosci(KontaDoZestObrotySalda konto)
        {
            //konta typu T/P/Ki i salda D należy wyswietlić dwa wiersze z wartosciami
            return (parametry.Salda == SaldaEnum.TPKi && konto.DaneKonta.JakieSaldo == "D");
        }

        /// <summary>
        /// Funkcja zwraca wartość dla kolumny na podstawie przesłanego obiektu
        /// </summary>
        /// <param name="dane">Obiekt z danymi sum</param>
        /// <returns>Wartość dla kolumny</returns>
        private string DajWartoscKolumny(WydrukKwotyWalutaDane dane)
        {
            string wartosc = "";

            // In undetermined currency mode the currency column stays empty before any lookup is
            // made.
            if (parametry.Waluta == WalutaEnum.PLN)
                return wartosc;
            
            KwotyDoZestObrotySalda k = dane.Konto.Kwoty.FirstOrDefault(m => m.NrKolWiersza == (indexKolumny + 1));
            KwotyDoZestObrotySaldaWaluta kw = null;

            // The currency amount is searched only when the column has an amount; otherwise kw
            // stays null and the zero branch runs.
            if (k != null)
                kw = k.KwotyWaluta.FirstOrDefault(m => m.SyWaluty == dane.SyWaluty);

            bool czyTylkoSaldoKonta = (parametry.Salda == SaldaEnum.TPK && dane.Konto.DaneKonta.JakieSaldo == "D"
                && funkcja.FunObrSaldaSymb.Contains("Saldo"));

            //czy wyswietlic dwa wiersze dla danego rozliczenia
            bool czyWyswietlac2Wartosci = (CzyWyswietlacPoDwaWierszeWartosci(dane.Konto) && funkcja.FunObrSaldaSymb.Contains("Saldo"));

            if (kw != null)
            {
                if (dane.NrLinii == 1)
                {
                    // The same BO Ma/Dt rule as in the domestic column applies here: line 1 shows
                    // the second currency amount.
                    if(czyTylkoSaldoKonta)
                        wartosc = kw.KwotaZest2Wal.ToString("n").Replace("-", "-\u00A0");
                    else
                        wartosc = kw.KwotaZest1Wal.ToString("n").Replace("-", "-\u00A0");
                }
                else if (dane.NrLinii == 2)
                {
                    if (czyWyswietlac2Wartosci)
                        wartosc = kw.KwotaZest2Wal.ToString("n").Replace("-", "-\u00A0");
                }
            }
            else
            {
                // A missing currency amount prints zero on line 1, and on line 2 only for two-line
                // accounts.
                if (dane.NrLinii == 1)
                    wartosc = wartoscZero;
                else if (dane.NrLinii == 2 & czyWyswietlac2Wartosci)
                    wartosc = wartoscZero;
            }

            // The symbol is appended to every non-empty value, including the zero text, for
            // example "0.00 EUR"; empty cells stay empty.
            if (!String.IsNullOrEmpty(wartosc))
                wartosc = wartosc + " " + dane.SyWaluty;

            return wartosc;
        }
        #endregion
    }
}
