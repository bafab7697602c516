using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.FunkcjeSerwisowe;
using Infra.NFK.OkresySprawozdawcze;
using Infra.Standardy;
using Infra.Testy;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.Wspolne;
using System.Linq;

namespace Infra.NFK.FunkcjeSerwisowe
{
    /// <summary>
    /// Klasa kontrolna grupy funkcji serwisowych.
    /// </summary>
    [InfraExecutable("Infra", "Funkcje serwisowe")]
    public class CntrlFunkcjeSerwisowe
    {
        /// <summary>
        /// Uchwyt informacji o uprawnieniach.
        /// </summary>
        private Infra.Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// Uchwyt informacji o okresie.
        /// </summary>
        private Infra.XInfra.XOkresy okres;

        /// <summary>
        /// Konstruktor ustawiający wartości wewnętrzne.
        /// </summary>
        /// <param name="upr">Uchwyt informacji o uprawnieniach.</param>
        /// <param name="okres">Uchwyt informacji o okresie.</param>
        public CntrlFunkcjeSerwisowe(Uprawnienia upr, XOkresy okres)
        {
            // Neither handle is checked here; a null upr fails only later, on the first permission
            // check.
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Metoda która daje referencję do klasy kontrolnej Funkcji serwisowych.
        /// Ponieważ może istnieć kilka takich klas, to ich stworzenie jest poprzez wywołanie tej metody.
        /// Uwaga: Takie tworzenie klasy ma sens jeżeli tworzone parametry mają być cachowane w ramach jednej roboczej części systemu.
        /// </summary>
        /// <param name="upr">Uchwyt informacji o uprawnieniach.</param>
        /// <param name="okres">Uchwyt informacji o okresie.</param>
        /// <returns>Uchwyt do klasy kontrolnej.</returns>
        public static CntrlFunkcjeSerwisowe DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            // Every call returns a new instance, so nothing is shared or cached between callers.
            return new CntrlFunkcjeSerwisowe(upr, okres);
        }


        /// <summary>
        /// Metoda wywołujące formę funkcji serwisowych.
        /// </summary>
        [InfraExecutable("NFK", "Funkcje serwisowe")]
        [InfraPerm("FK", "ADM", "FUNSERWISOWE")]
        public void PokazFunkcjeSerwisowe()
        {
            // The same permission triple is declared in the InfraPerm attribute; keep the two in
            // step when changing it.
            if (this.upr.CzyUprawniony("FK", "ADM", "FUNSERWISOWE"))
            {
                using(FrmFunkcjeSerwisowe frm = new FrmFunkcjeSerwisowe(this, this.upr, this.okres))
                {
                    frm.ShowDialog();
                }
            }
            else
            {
                Infra.Standardy.OknaDialogowe.BrakUprawnieniaDoFunkcji();
            }
        }

        /// <summary>
        /// Metoda wywołująca funkcację naliczenia obrotów do celów sprawozdawczości.
        /// </summary>
        [InfraExecutable("NFK", "Naliczenie obrotów do CAS")]
        public void PokazNaliczenieObrotowDoCAS()
        {
            this.PokazNaliczenieObrotowDoCAS(true);
        }
        /// <summary>
        /// Metoda wywołująca funkcację naliczenia obrotów do celów sprawozdawczości.
        /// </summary>
        /// <param name="czyKomunikaty">Flaga mówaiąca czy pokazywać komunikaty.</param>
        public void PokazNaliczenieObrotowDoCAS(bool czyKomunikaty)
        {
            try
            {
                // Defaults to OK so that with messages turned off the work runs without asking.
                System.Windows.Forms.DialogResult dr = System.Windows.Forms.DialogResult.OK;
                if (czyKomunikaty)
                {
                    dr = System.Windows.Forms.MessageBox.Show("Czy wykonać naliczenie obrotów dla celów sprawozdawczości?",
                        "Naliczenie obrotów dla celów sprawozdawczości", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
                }

                if (dr == System.Windows.Forms.DialogResult.OK)
                {
                    // The form is not disposed here; it is used after ShowDialog to read
                    // DialogResult and Blad.
                    RaportPostepuDialog form = new RaportPostepuDialog();
                    form.InformacjaFormat = "Naliczanie obrotów, proszę czekać...";
                    form.Text = "Naliczanie obrotów dla celów sprawozdawczości";
                    form.InformacjaPoczatkowa = "Naliczanie obrotów, proszę czekać...";
                    form.StylPaskaPostepu = System.Windows.Forms.ProgressBarStyle.Blocks;
                    form.MoznaAnulowac = true;
                    form.Logika = delegate(Infra.Standardy.IRaportPostepu reporter)
                    {
                        try
                        {
                            // The period is read once so that every month below is processed
                            // against the same value.
                            int okresO = this.okres.okresO;

                            CntrlOkresySprawozdawcze cntrlOkresySprawozdawcze = new CntrlOkresySprawozdawcze(this.upr, this.okres);
                            DSOkresySprawozdawczeSkrot dskrot = new DSOkresySprawozdawczeSkrot();
                            cntrlOkresySprawozdawcze.DajOkresySkrot(okresO, dskrot);

                            // The total is the number of reporting months, matching the single
                            // progress step after each one.
                            RaportPostepuRozszerzenia.RaportPoczatekPracyEx(reporter, dskrot.FKOkresySprawozdawcze.Count);

                            foreach (var wiersz in dskrot.FKOkresySprawozdawcze)
                            {
                                // One transaction per month: a cancel or error keeps the months
                                // already committed and rolls back only the current one.
                                using (ITransakcjaBD tran = Infra.Testy.IoC.DajObiekt<ITransakcjaBD>())
                                {
                                    // Old totals are deleted before recalculation inside the same
                                    // transaction, so a failure leaves the month's previous totals
                                    // in place.
                                    cntrlOkresySprawozdawcze.UsuwanieObrotowTPKiTPKWaluta(okresO, wiersz.Rok, wiersz.Mies);
                                    cntrlOkresySprawozdawcze.NaliczenieObrotowOkres(okresO, (int)wiersz.Rok, (int)wiersz.Mies,true, false);
                                    tran.ZatwierdzPrzyDispose();
                                }
                                // Progress is reported after the transaction is disposed, so a
                                // cancel raised here never undoes a committed month.
                                RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);
                            }

                            RaportPostepuRozszerzenia.RaportKoniecPracyEx(reporter);
                        }
                        catch (Infra.Typy.AnulujException)
                        {
                            // Cancel is caught inside the delegate and marked as handled, so the
                            // form ends with Cancel and not Abort.
                            reporter.AnulowaniePrzetworzone = true;
                        }
                        return null;
                    };

                    form.ShowDialog();

                    // Abort means an exception escaped the delegate; the error text is taken from
                    // form.Blad.
                    if (form.DialogResult == DialogResult.Abort)
                    {
                        Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji", form.Blad);
                    }
                    else if (form.DialogResult == DialogResult.Cancel)
                    {
                        // Months handled before the cancel stay committed, hence the warning that
                        // only some were recalculated.
                        System.Windows.Forms.MessageBox.Show("Anulowano opracje. Dla niektórych miesięcy obroty mogły nie zostać naliczone.", 
                            "Naliczanie obrotów dla celów sprawozdawczości", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    }
                    else if (czyKomunikaty)
                    {
                        System.Windows.Forms.MessageBox.Show("Naliczenie wykonane poprawnie.", 
                            "Naliczenie obrotów dla celów sprawozdawczości", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }

                }
            }
            catch (Exception err)
            {
                Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas wykonywania funkcji naliczeń", "Błąd", err);
            }
        }

        /// <summary>
        /// Funkcja naprawcza mająca na celu naliczenie od nowa obrotów dla okresów  ZamkniętyKońcowo 
        /// (do tablic do celów sprawozdawczości);
        /// </summary>
        public void FunkcjaNaprawczaNaliczenieObrotowWszystkie()
        {
            DSWyborOkresu dsWybor = new DSWyborOkresu();

            //pobranie danych na temat okresów
            this.DajOkresyDoWyboru(dsWybor.FKOkresySprawozdawcze);
            foreach (DSWyborOkresu.FKOkresySprawozdawczeRow okres in dsWybor.FKOkresySprawozdawcze)
            {
                // Only finally closed periods ("ZK") are recalculated; CustKasowanie is left
                // unchanged for every other row.
                if (okres.Status == "ZK") // jeżeli okres jest zamknięty końcowo
                {
                    okres.CustWybor = true; //przepisz z obrotów na obroty do CAS
                    okres.CustKasowanie = true; //skasuj obroty w CAS
                }
                else
                {
                    okres.CustWybor = false; //nic nie rób
                }
            }

            // Reporting totals are rebuilt first, so current totals for "ZK" months are copied
            // from freshly computed data.
            this.FunkcjaNaprawczaNaliczenieObrotowOkres(dsWybor.FKOkresySprawozdawcze); //naliczenie obrotów wszystkich okresów oznaczonych w dataset jako do pobrania
            // Current totals are rebuilt only for the period held in this.okres.
            this.FunkcjaNaprawczaNaliczenieObrotowBiezacych();
        }

        /// <summary>
        /// Funkcja naprawcza mająca na celu naliczenie od nowa obrotów dla okresów  ZamkniętyKońcowo 
        /// (do tablic do celów sprawozdawczości);
        /// </summary>
        /// <param name="okresy">Okresy dla których należy wykonać naliczenia (kolumnę Wygenerować tabelę stanów końcowych sprawozdawczości ustawia na TRUE tylko dla okresów które mają być naliczane,
        /// kolumna Skasować tabelę stanów końcowych sprawozdawczości ustawiana na TRUE zawsze bo bodpowiadające wiersze są kasowane</param>
        public void FunkcjaNaprawczaNaliczenieObrotowOkres(DSWyborOkresu.FKOkresySprawozdawczeDataTable okresy)
        {
            // The query is deferred and runs while the loop below enumerates the table.
            var query =
                from okres in okresy.Cast<DSWyborOkresu.FKOkresySprawozdawczeRow>()
                where okres.CustWybor
                select okres;

            CntrlOkresySprawozdawcze cntrlOkresySprawozdawcze = new CntrlOkresySprawozdawcze(this.upr, this.okres);
            // A single transaction covers all selected months, so one failure rolls back every
            // month in the batch.
            using (Infra.XInfra.Wspolne.ITransakcjaBD tran = Infra.Testy.IoC.DajObiekt<Infra.XInfra.Wspolne.ITransakcjaBD>())
            {
                foreach (DSWyborOkresu.FKOkresySprawozdawczeRow okres in query)
                {
                    // Without CustKasowanie the new totals are added on top of existing rows, not
                    // replacing them.
                    if (okres.CustKasowanie) 
                        cntrlOkresySprawozdawcze.UsuwanieObrotowTPKiTPKWaluta(okres.OkresO, okres.Rok, okres.Mies);
                    cntrlOkresySprawozdawcze.NaliczenieObrotowOkres((int)okres.OkresO, (int)okres.Rok, (int)okres.Mies, true, true);
                }
                tran.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Funkcja naprawcza mająca na celu naliczenie od nowa obrotów dla obecnego okresu (do obrotów bieżących).
        /// </summary>
        /// <param name="reporter">opcjonalny obiekt raportujący postęp działania funkcji.</param>
        public void FunkcjaNaprawczaNaliczenieObrotowBiezacych(Infra.Standardy.IRaportPostepu reporter = null)
        {
            this.FunkcjaNaprawczaNaliczenieObrotowBiezacych(okres.okresO, reporter);
        }

        /// <summary>
        /// Funkcja naprawcza mająca na celu naliczenie od nowa obrotów dla wszystkich miesięcy w okresie obrachunkowym na okresie (do obrotów bieżących).
        /// </summary>
        /// <param name="okresO">identyfikator okresu obrachunkowego</param>
        /// <param name="reporter">opcjonalny obiekt raportujący postęp działania funkcji.</param>
        public void FunkcjaNaprawczaNaliczenieObrotowBiezacych(int okresO, Infra.Standardy.IRaportPostepu reporter = null)
        {
            try
            {
                DSWyborOkresu ds = new DSWyborOkresu();
                this.DajOkresyDoWyboru(okresO, ds.FKOkresySprawozdawcze);

                Infra.Standardy.RaportPostepuRozszerzenia.RaportPoczatekPracyEx(reporter, ds.FKOkresySprawozdawcze.Count);

                CntrlOkresySprawozdawcze cntrlOkresySprawozdawcze = new CntrlOkresySprawozdawcze(this.upr, this.okres);
                foreach (DSWyborOkresu.FKOkresySprawozdawczeRow okres in ds.FKOkresySprawozdawcze)
                {
                    // With a null reporter these extension calls take a null reporter; null
                    // handling belongs to the extension methods.
                    Infra.Standardy.RaportPostepuRozszerzenia.RaportWiadomoscEx(reporter, "Okres: " + new RokMiesiac((int)okres.Rok, (int)okres.Mies).ToString());

                    using (Infra.XInfra.Wspolne.ITransakcjaBD tran = Infra.Testy.IoC.DajObiekt<Infra.XInfra.Wspolne.ITransakcjaBD>())
                    {
                        // The deletes run in the transaction, so they are rolled back if the
                        // insert fails.
                        FKTPKObrotyBiezaceWaluta.UsunWszystkieWMiesiacu(okresO, okres.Rok, okres.Mies);
                        FKTPKObrotyBiezace.UsunWszystkieWMiesiacu(okresO, okres.Rok, okres.Mies);
                        // A finally closed month already has stored totals to copy; any other
                        // month is calculated from entries.
                        if (okres.Status == "ZK")
                        {
                            FKTPKObroty.PrzepiszDoObrotowBiezacych(okres.OkresO, okres.Rok, okres.Mies);
                            FKTPKObrotyWaluta.PrzepiszDoObrotowBiezacychWaluta(okres.OkresO, okres.Rok, okres.Mies);
                        }
                        else
                        {
                            // The first flag is false here, so the result is returned for
                            // insertion into current totals.
                            DSFKTPKObroty dsOb = cntrlOkresySprawozdawcze.NaliczenieObrotowOkres((int)okres.OkresO, (int)okres.Rok, (int)okres.Mies, false, true);
                            FKTPKObrotyBiezace.WstawDane(dsOb.FKTPKObroty);
                            FKTPKObrotyBiezaceWaluta.WstawDane(dsOb.FKTPKObrotyWaluta);
                        }
                        tran.ZatwierdzPrzyDispose();
                    }

                    Infra.Standardy.RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);
                }
            }
            catch (Infra.Typy.AnulujException)
            {
                // If reporter is null this line throws NullReferenceException in place of the
                // cancel.
                reporter.AnulowaniePrzetworzone = true;
            }
        }


        /// <summary>
        /// Funkcja serwisowa sprawdza spójność planu kont.
        /// Szukane są przypadki braku kont syntetycznych dla istniejących kont analitycznych i syntetycznych poziomu 2.
        /// </summary>
        /// <param name="okresO">Numer okresu obrachunkowego.</param>
        /// <returns>Wektor wykrytych błędów.</returns>
        public Infra.Typy.DziennikZdarzen FunkcjaNaprawczaSprawdzenieSpojnosciPlanuKont(int okresO)
        {
            DziennikZdarzen dziennik = new DziennikZdarzen();

            ZnakiSpecjalneKonta znakiSpecjalne = FKParGlob.DajZnakiSpecjalneKonta(okresO);

            XTPKOpisSkrot szukany = new XTPKOpisSkrot();
            // Accounts marked for deletion (-1) are excluded. BinarySearch below needs this array
            // sorted by the XTPKOpisSkrot comparer.
            XTPKOpisSkrot[] tablicaKont = XTPKOpis.DajWszystkoSkrot(okresO).Where(k => k.StatusDopisaniaInt != -1).ToArray();

            Stack<XTPKOpisSkrot> stosBrakujacych = new Stack<XTPKOpisSkrot>();

            // Going backwards reaches children before their parent, so a parent pushed on the
            // stack is popped when the scan reaches it.
            for (int idxScaleniaKont = tablicaKont.Length - 1; idxScaleniaKont >= 0; idxScaleniaKont--)
            {
                XTPKOpisSkrot opis = tablicaKont[idxScaleniaKont];
                if (opis.StatusDopisaniaInt != -1) //nie konta zaznaczone do usunięcia
                {
                    // Only a non-postable account can clear the stack top; one left unpopped means
                    // that parent is missing or out of order.
                    if (!opis.Ksiegowalny && stosBrakujacych.Count > 0 && 
                        stosBrakujacych.Peek().Konto == opis.Konto)
                    {
                        stosBrakujacych.Pop();
                    }
                    if (opis.Poziom > 0)
                    {
                        string kontoNadrzedne = XTPKOpis.DajKontoNadrzedne(opis.Konto, znakiSpecjalne);
                        szukany.Konto = kontoNadrzedne;
                        // A negative result means the parent account is absent from the set.
                        int idxKontaNadrzednegoWZbiorze = Array.BinarySearch(tablicaKont, szukany);

                        // Each child with a missing parent logs its own entry, so one missing
                        // parent can be reported several times.
                        if (idxKontaNadrzednegoWZbiorze < 0)
                        {
                            dziennik.DodajWpis("Brak konta: " + kontoNadrzedne + 
                                " a istnieją konta podrzędne", RodzajWpisuEnum.Blad);
                        }
                        XTPKOpisSkrot opisDuplikatu = null;
                        if (stosBrakujacych.Count > 0)
                        {
                            opisDuplikatu = stosBrakujacych.Peek();
                        }
                        // Consecutive children of the same parent push it once; the stack holds
                        // unresolved parents, innermost on top.
                        if (opisDuplikatu == null ||  opisDuplikatu.Konto != kontoNadrzedne)
                        {
                            if (idxKontaNadrzednegoWZbiorze >= 0)
                            {
                                opisDuplikatu = tablicaKont[idxKontaNadrzednegoWZbiorze];
                            }
                            else
                            {
                                opisDuplikatu = new XTPKOpisSkrot();
                                opisDuplikatu.Konto = kontoNadrzedne;
                                opisDuplikatu.Ksiegowalny = false;
                            }
                            stosBrakujacych.Push(opisDuplikatu);
                        }
                    }
                }
            }
            // Anything left on the stack is a parent never matched during the backward scan.
            if (stosBrakujacych.Count != 0)
            {
                System.Text.StringBuilder strBrakujacych = new StringBuilder();
                strBrakujacych.Append("Wykryto błędne konta: ");
                foreach (XTPKOpisSkrot brakujacy in stosBrakujacych)
                {
                    strBrakujacych.Append(brakujacy.Konto).Append(" ");
                }
                dziennik.DodajWpis(strBrakujacych.ToString(), RodzajWpisuEnum.Blad);
            }

            return dziennik;
        }

        /// <summary>
        /// Funkcja naprawcza mająca na celu ponowne naliczenie LP dziennika dokumentów w ramach miesięcy, gdy
        /// w parametrach modułu FK ustawiono numerację miesięczną dla LP dziennika.
        /// </summary>
        /// <exception cref="InvalidOperationException">Wyjątek rzucany w sytuacji gdy w parametrach modułu FK nie ustawiono
        /// numeracji miesięcznej dla LP dziennika.</exception>
        public void FunkcjaNaprawczaNaliczenieLpDziennikaOkresMiesieczny(DSWyborOkresu.FKOkresySprawozdawczeDataTable okresy, Infra.Standardy.IRaportPostepu reporter = null)
        {
            Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.CntrlObslugaDowodow cntrlObslugaDowodow = new Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.CntrlObslugaDowodow(this.upr, this.okres);
            // Only monthly numbering ('M') is allowed; any other setting throws before anything
            // changes.
            if (cntrlObslugaDowodow.DekretLpDzDajWartoscParametru04JakieLpDz() != 'M')
            {
                throw new InvalidOperationException("Tą metodę można wywołać tylko jeżeli w parametrach modułu FK wybrana jest numeracja Miesięczna dla LP dziennika.");
            }
            char kedyLpDzia = cntrlObslugaDowodow.DekretLpDzDajWartoscParametru02KiedyLpDz();

            string[] typeToFirstNumber;
            // The mapping is also in FunkcjaNaprawczaNaliczenieLpDziennikaOkresCiagly; change both
            // together. 'W' and unknown codes give null.
            switch (kedyLpDzia)
            {
                case 'K':
                    typeToFirstNumber = new string[] { "BK", "Z", "ZW" };
                    break;
                case 'Z':
                    typeToFirstNumber = new string[] { "Z", "ZW" };
                    break;
                case 'S':
                    typeToFirstNumber = new string[] { "BK", "Z", "ZW" };
                    break;
                case 'W':
                default:
                    typeToFirstNumber = null;
                    break;
            }
            try
            {

                var query =
                    from okres in okresy.Cast<DSWyborOkresu.FKOkresySprawozdawczeRow>()
                    where okres.CustWybor
                    select okres;

                // The array is built once so its length can serve as the progress total.
                DSWyborOkresu.FKOkresySprawozdawczeRow[] tablica = query.ToArray();
                if (tablica.Length > 0)
                {
                    // With no selected months progress is never started, but the end of work is
                    // still reported.
                    Infra.Standardy.RaportPostepuRozszerzenia.RaportPoczatekPracyEx(reporter, tablica.Length);
                    foreach (DSWyborOkresu.FKOkresySprawozdawczeRow okres in tablica)
                    {
                        Infra.Standardy.RaportPostepuRozszerzenia.RaportWiadomoscEx(reporter, "Nadawanie LP dziennika dla miesiąca: " + string.Format("{0:00}/{1:0000}", okres.Mies, okres.Rok));
                        // Each month is renumbered separately, so months done before a cancel keep
                        // their new numbers.
                        cntrlObslugaDowodow.NadajPonownieDekretLpDziennikaNumeracjaMiesieczna(okres.OkresO, okres.Rok, okres.Mies, typeToFirstNumber);
                        Infra.Standardy.RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);
                    }
                }
                Infra.Standardy.RaportPostepuRozszerzenia.RaportKoniecPracyEx(reporter);
            }
            catch (Infra.Typy.AnulujException)
            {
                //praca zanulowana - nie trzeba nic pisać w raporcie
            }
        }

        /// <summary>
        /// Funkcja naprawcza mająca na celu ponowne naliczenie LP dziennika dokumentów w ramach okresu, gdy
        /// w parametrach modułu FK ustawiono numerację ciągłą dla LP dziennika.
        /// </summary>
        /// <exception cref="InvalidOperationException">Wyjątek rzucany w sytuacji gdy w parametrach modułu FK nie ustawiono
        /// numeracji ciągłej dla LP dziennika.</exception>
        public void FunkcjaNaprawczaNaliczenieLpDziennikaOkresCiagly()
        {
            Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.CntrlObslugaDowodow cntrlObslugaDowodow = new Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.CntrlObslugaDowodow(this.upr, this.okres);
            // Only continuous numbering ('C') is allowed; otherwise it throws with no changes.
            if (cntrlObslugaDowodow.DekretLpDzDajWartoscParametru04JakieLpDz() != 'C')
            {
                throw new InvalidOperationException("Tą metodę można wywołać tylko jeżeli w parametrach modułu FK wybrana jest numeracja Ciągła dla LP dziennika.");
            }
            char kedyLpDzia = cntrlObslugaDowodow.DekretLpDzDajWartoscParametru02KiedyLpDz();

            string[] typeToFirstNumber;
            switch (kedyLpDzia)
            {
                case 'K':
                    typeToFirstNumber = new string[] { "BK", "Z", "ZW" };
                    break;
                case 'Z':
                    typeToFirstNumber = new string[] { "Z", "ZW" };
                    break;
                case 'S':
                    typeToFirstNumber = new string[] { "BK", "Z", "ZW" };
                    break;
                case 'W':
                default:
                    typeToFirstNumber = null;
                    break;
            }
            // Renumbers the whole period in this.okres; there is no period choice, progress or
            // cancellation here.
            cntrlObslugaDowodow.NadajPonownieDekretLpDziennikaNumeracjaCiagla(this.okres.okresO, typeToFirstNumber);
        }

        /// <summary>
        /// Metoda pobiera grupy i funkcje (do sekcji funkcji serwisowych).
        /// </summary>
        /// <param name="dt">Dane funkcji do pobrania.</param>
        internal void DajFunkcje(DSFunkcjeSerwisowe.FEldaNoGrupyDataTable dt)
        {
            // Cleared first so repeated calls replace the rows instead of appending to them.
            dt.Clear();
            FEldaNoGrupy.DajGrupyIFunkcje(dt);
        }

        /// <summary>
        /// Metoda pobiera okresy do wyboru w procedurze weryfikacji i naprawy bazy danych.
        /// </summary>
        /// <param name="dt">Kolekcja z informacjami o okresach.</param>
        internal void DajOkresyDoWyboru(DSWyborOkresu.FKOkresySprawozdawczeDataTable dt)
        {
            this.DajOkresyDoWyboru(this.okres.okresO, dt);
        }

        /// <summary>
        /// Metoda pobiera okresy do wyboru w procedurze weryfikacji i naprawy bazy danych.
        /// </summary>
        /// <param name="dt">Kolekcja z informacjami o okresach.</param>
        internal void DajOkresyDoWyboru(int okresO, DSWyborOkresu.FKOkresySprawozdawczeDataTable dt)
        {
            // Cleared first so a reused table does not collect duplicate period rows.
            dt.Clear();
            FKOkresySprawozdawcze.DajOkresyDoFunkcjiNaprawczych(okresO, dt);
        }

        /// <summary>
        /// Metoda wyboru okresów sprawozdawczych.
        /// </summary>
        /// <param name="tytulOkna">Przedrostek tytułu okna.</param>
        /// <param name="pokazKolumneKasowanie">Flaga ukrywania/pokazywania kolumny pokazującej czy należy po wykonaniu funkcji skasować dane okresu sprawozdawczego.</param>
        /// <param name="oknoRodzica">Okno rodzica dla wyświetlanej formy.</param>
        /// <returns>Lista wybranych okresów.</returns>
        internal DSWyborOkresu.FKOkresySprawozdawczeDataTable PokazWyborOkresowZK(string tytulOkna, bool pokazKolumneKasowanie, System.Windows.Forms.IWin32Window oknoRodzica)
        {
            DSWyborOkresu.FKOkresySprawozdawczeDataTable ret = null;
            //pokazujemy tylko okresy o statusie ZK
            using (FrmWyborOkresow frm = new FrmWyborOkresow(this.upr, this.okres))
            {
                frm.Text += " " + tytulOkna;
                frm.PokazKolumneKasowanie = pokazKolumneKasowanie;
                // The filter below compares Status with "ZK"; this text and that check must agree.
                frm.KomentarzDlaWyboru = "Dla funkcji można wybrać tylko okresy o statusie \"Zamnięty\" (nie wstępnie).";
                frm.SprawdzenieMozliwosciWyboruOkresu += delegate(object sender, WyborOkresuEventArgs args)
                {
                    // A period with any other status cannot be selected in the form.
                    args.MoznaWybrac = args.Okres.Status == "ZK";
                };
                if (frm.ShowDialog(oknoRodzica) == System.Windows.Forms.DialogResult.OK)
                {
                    // Stays null when the dialog is cancelled; callers must check for null.
                    ret = frm.Okresy;
                }
            }
            return ret;
        }

        /// <summary>
        /// Metoda wyboru okresów sprawozdawczych.
        /// </summary>
        /// <param name="tytulOkna">Przedrostek tytułu okna.</param>
        /// <param name="pokazKolumneKasowanie">Flaga ukrywania/pokazywania kolumny pokazującej czy należy po wykonaniu funkcji skasować dane okresu sprawozdawczego.</param>
        /// <param name="oknoRodzica">Okno rodzica dla wyświetlanej formy.</param>
        /// <returns>Lista wybranych okresów.</returns>
        internal DSWyborOkresu.FKOkresySprawozdawczeDataTable PokazWyborOkresowOtwarte(string tytulOkna, bool pokazKolumneKasowanie, System.Windows.Forms.IWin32Window oknoRodzica)
        {
            DSWyborOkresu.FKOkresySprawozdawczeDataTable ret = null;
            //pokazujemy tylko okresy o statusie O
            using (FrmWyborOkresow frm = new FrmWyborOkresow(this.upr, this.okres))
            {
                frm.Text += " " + tytulOkna;
                frm.PokazKolumneKasowanie = pokazKolumneKasowanie;
                frm.KomentarzDlaWyboru = "Dla funkcji można wybrać tylko okresy o statusie \"Otwarty\".";
                frm.SprawdzenieMozliwosciWyboruOkresu += delegate(object sender, WyborOkresuEventArgs args)
                {
                    // Only open periods ("O") can be selected.
                    args.MoznaWybrac = args.Okres.Status == "O";
                };
                if (frm.ShowDialog(oknoRodzica) == System.Windows.Forms.DialogResult.OK)
                {
                    ret = frm.Okresy;
                }
            }
            return ret;
        }

        /// <summary>
        /// Metoda pobiera maksymalny zbiór okresów.
        /// </summary>
        /// <param name="tytulOkna">Przedrostek tytułu okna.</param>
        /// <param name="pozwolNaZmiane">Określa czy można oznaczyć wybrane okresy.</param>
        /// <param name="oknoRodzica">Okno wywołujące.</param>
        /// <returns>Lista wybranych okresów.</returns>
        internal DSWyborOkresu.FKOkresySprawozdawczeDataTable PokazWyborOkresowWszystkie(string tytulOkna, bool pozwolNaZmiane, System.Windows.Forms.IWin32Window oknoRodzica)
        {
            DSWyborOkresu.FKOkresySprawozdawczeDataTable ret = null;
            //pokazujemy wszystkie okresy, zawsze oznaczone
            using (FrmWyborOkresow frm = new FrmWyborOkresow(this.upr, this.okres))
            {
                frm.Text += " " + tytulOkna;
                frm.PozwolNaWybieranie = pozwolNaZmiane;
                // Selection is reapplied after every refresh, so reloaded rows come back marked
                // for edit and deletion.
                frm.PoOdswiezeniuDanych += delegate(object sender, EventArgs args)
                {
                    frm.UstawWyborOkresowEdycja(true);
                    frm.UstawWyborOkresowKasowanie(true);
                };
                if (frm.ShowDialog(oknoRodzica) == System.Windows.Forms.DialogResult.OK)
                {
                    ret = frm.Okresy;
                }
            }
            return ret;
        }

    }
}
