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
    /// Kolumna umożliwia pobranie wartości z przesłanego obiektu <see cref="WydrukKwotyDane"/>
    /// </summary>
    public class KolumnaWydrukObrotySalda : KolumnaRaportu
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
        public KolumnaWydrukObrotySalda(string nazwa, int indexKolumny, ParametryRaportu parametry, DSObrotySalda.FKObrotySaldaWzorceSzablonyRow funkcja)
            : base(nazwa)
        {
            this.indexKolumny = indexKolumny;
            this.parametry = parametry;
            this.funkcja = funkcja;
            // The field takes its text from WypelnijWartosc and is not computed by the report
            // engine.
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
            // The cast expects WydrukKwotyDane; a different non-null type throws
            // InvalidCastException.
            WydrukKwotyDane dane = (WydrukKwotyDane)zrodloDanych;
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
            //konta typu T/P/Ki i salda D oraz na kontach nieksięgowanych należy wyswietlić dwa wiersze z wartosciami
            return (parametry.Salda == SaldaEnum.TPKi && konto.DaneKonta.JakieSaldo == "D" && konto.DaneKonta.Ksiegowalny==false);
        }

        /// <summary>
        /// Funkcja zwraca wartość dla kolumny na podstawie przesłanego obiektu
        /// </summary>
        /// <param name="dane">Obiekt z danymi sum</param>
        /// <returns>Wartość dla kolumny</returns>
        private string DajWartoscKolumny(WydrukKwotyDane dane)
        {
            string wartosc = "";
            // Amounts are matched by NrKolWiersza, which is one-based, so index 0 finds row column
            // 1.
            KwotyDoZestObrotySalda k = dane.Konto.Kwoty.FirstOrDefault(m => m.NrKolWiersza == (indexKolumny + 1));

            // For opening balance BO Ma/Dt on a "D" account, line 1 of a "Saldo" function shows
            // the second amount instead of the first.
            bool czyTylkoSaldoKonta = (parametry.Salda == SaldaEnum.TPK && dane.Konto.DaneKonta.JakieSaldo == "D" 
                && funkcja.FunObrSaldaSymb.Contains("Saldo"));

            //czy wyswietlic dwa wiersze dla danego rozliczenia
            bool czyWyswietlac2Wartosci = (CzyWyswietlacPoDwaWierszeWartosci(dane.Konto) && funkcja.FunObrSaldaSymb.Contains("Saldo"));

            // With no amount for this column the cell prints zero on line 1, and on line 2 only
            // when the account gets a second line.
            if (k != null)
            {
                //wartosci wyswietlane w walucie krajowej (nie walutowe)
                if (parametry.Waluta == WalutaEnum.PLN || parametry.Waluta == WalutaEnum.PLNIInne || parametry.Waluta == WalutaEnum.TylkoKontaWalutowe)
                {
                    // Amounts show only in these three currency modes; in any other mode an
                    // existing amount leaves the cell empty.
                    if (dane.NrLinii == 1)
                    {
                        if (czyTylkoSaldoKonta)
                            wartosc = k.KwotaZest2.ToString("n").Replace("-", "-\u00A0");
                        else
                            wartosc = k.KwotaZest1.ToString("n").Replace("-", "-\u00A0");
                    }
                    else if (dane.NrLinii == 2)
                    {
                        // Line 2 is filled only for two-line accounts and "Saldo" functions;
                        // otherwise it stays empty.
                        if (czyWyswietlac2Wartosci)
                            wartosc = k.KwotaZest2.ToString("n").Replace("-", "-\u00A0");
                    }
                }
            }
            else
            {
                // The zero branch ignores the currency mode, so a missing amount prints zero even
                // where a present one would print nothing.
                if (dane.NrLinii == 1)
                    wartosc = wartoscZero;
                else if (dane.NrLinii == 2 & czyWyswietlac2Wartosci)
                    wartosc = wartoscZero;
            }

            // Line numbers other than 1 and 2 always give an empty cell.
            return wartosc;
        }
        #endregion
    }
}
