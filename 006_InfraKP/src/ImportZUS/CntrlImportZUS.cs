/*
 * Reads e-ZLA sick-leave certificate CSV files from a folder into a DSImportZus dataset, matches
 * each certificate to a person and a contract, and writes the new rows to the database. It also
 * fills display columns for the disposition form. The import runs KPIMPZUS_ZLA, then
 * WczytajPlikiEZLA (which calls ZapiszDoDSet, WczytajRekordyEZLA and PrzepiszRekordDoWiersza for
 * each file), then PrzypiszOsobyiUmowyEZLA, then ZapiszDSetDoBazy. Each stage runs only if the one
 * before it returned true. Stage failures are caught, shown in a message box and turned into a
 * false result instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;


using Infra.Typy;

using Infra.Narzedzia;
using Infra.Bazy;
using Infra.Formy;
using Infra.Bezpieczenstwo;
using Infra.NFK;
using Infra.XInfra;
using Infra.KP;

using CsvHelper.Configuration;
using System.Windows.Forms;
using Infra.XInfra.XKP;


namespace Infra.KP.ImportZUS
{
    /// <summary>
    /// Instances come only from DajUchwyt, and the private constructor enforces this. Each instance
    /// keeps the permissions and period it was built with. The operator login from upr is stamped
    /// on every imported certificate row and contract link row.
    /// </summary>
    [InfraExecutable("Infra", "e-ZLA - Import dokumentów ZUS")]
    public class CntrlImportZUS
    {
        /// <summary>
        /// Source of the operator login written to OperPobiera and OperRejestruje. It is also
        /// handed to the disposition form.
        /// </summary>
        private Infra.Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// Static, so every instance shares one database access object, and SetBaza replaces it for
        /// all of them.
        /// </summary>
        private static Infra.Bazy.DostepBd baza;
        /// <summary>
        /// Only passed on to FrmEZLA_Dysponowanie.
        /// </summary>
        private Infra.XInfra.XOkresy okres;

        private CntrlImportZUS(Infra.Bezpieczenstwo.Uprawnienia upr, XOkresy okres)
        {
            this.okres = okres;
            this.upr = upr;

        }

        /// <summary>
        /// Builds a new controller on every call; nothing is cached.
        /// </summary>
        public static CntrlImportZUS DajUchwyt(Infra.Bezpieczenstwo.Uprawnienia upr, XOkresy okres)
        {
            return new CntrlImportZUS(upr, okres);
        }

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        #region eZLA - pobieranie z CSV i zapisywanie do bazy

        /// <summary>
        /// Wczytywanie plików CSV do bazy
        /// </summary>
        [InfraExecutable("NKP", "e-ZLA - Import zwolnień lekarskich z ZUS")]
        public void KPIMPZUS_ZLA()
        {
            // A fresh dataset, so each run from the menu starts with empty tables and duplicate
            // checks see only this run's files.
            var ds = new DSImportZus();
            KPIMPZUS_ZLA(ds);
        }
            
        /// <summary>
        /// After a successful run, ds holds every certificate read. The count in the final message
        /// is ds.KPImportZLA.Count, so it also includes rows that ZapiszDSetDoBazy skipped because
        /// they were already in the database.
        /// </summary>
        public void KPIMPZUS_ZLA(DSImportZus ds)
        {
            #region Ustalenie folderu do pobrania
            // Takes the folder from the global parameter DIR_eZLA. A configured path that does not
            // exist is cleared, so the user is asked for a folder instead.
            var folder = Infra.XInfra.XKP.Dziedzinowa.KPParGlob.DajWartosc(0, "DIR_eZLA");
            if(folder != null)
            {
                if (!Directory.Exists(folder))
                    folder = null;
            }

            if(string.IsNullOrEmpty(folder))
            {
                // The dialog starts in the user's Downloads folder. Cancelling ends the import
                // with an error message before any file is read.
                var frmFolder = new FrmFolder("Wskaż folder zawierający pliki e-ZLA", null, "Wybierz folder");
                frmFolder.Folder = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), "Downloads");
                if (frmFolder.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    System.Windows.Forms.MessageBox.Show("Nieprawidłowy folder", "Wystapił błąd");
                    return;
                }
                folder = frmFolder.Folder;
            }
            #endregion

            // Only the top folder is searched. An empty result stops here, before the dataset is
            // touched.
            var plikiCSV = Directory.GetFiles(folder, "*.csv", SearchOption.TopDirectoryOnly);
            if (plikiCSV.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show($"Brak plików spełniających warunki w folderze {folder}", "Wystapił błąd");
                return;
            }

            // Stages are chained through wynik. A read failure skips person matching and saving
            // entirely, and a matching failure skips saving.
            var wynik = WczytajPlikiEZLA(folder, ds);
            if (wynik)
                wynik = PrzypiszOsobyiUmowyEZLA(ds);
            if (wynik)
                wynik = ZapiszDSetDoBazy(ds);

            if (wynik)
                System.Windows.Forms.MessageBox.Show($"Pomyślnie dopisanych pozycji: {ds.KPImportZLA.Count}", "Koniec funkcji");
            else 
                System.Windows.Forms.MessageBox.Show("Nie udało się pobrać danych", "Wystapił błąd");
        }

        #region pobieranie zwolnień z CSV

        /// <summary>
        /// Loads every CSV file in the folder into ds and renames each file after it is parsed. The
        /// first file that fails stops all further parsing.
        /// </summary>
        private bool WczytajPlikiEZLA(string folder, DSImportZus ds)
        {
            var wynik = true;

            var files = Directory.GetFiles(folder, "*.csv", SearchOption.TopDirectoryOnly).ToList();
            foreach(var plik in files)
            {
                // Directory.GetFiles with a three-character extension pattern also returns longer
                // extensions that start with it. For example, an already processed "x.csv_OK"
                // matches "*.csv", and this check drops it.
                if (plik.ToUpper().EndsWith(".CSV"))
                {
                    try
                    {                        
                        // Short-circuit evaluation: once a file has failed, ZapiszDoDSet is not
                        // called for the remaining files, and they are not renamed.
                        wynik = wynik && ZapiszDoDSet(plik, ds);
                        if (wynik)
                        {
                            try
                            {
                                // Copy plus delete renames the file to name + "_OK", overwriting
                                // any earlier copy, so a later run does not read it again. This
                                // happens right after parsing, before matching and the database
                                // save. Errors here are ignored, so a file that could not be
                                // deleted is read again next time and its rows are then filtered
                                // out by key.
                                File.Copy(plik, plik + "_OK", true);
                                File.Delete(plik);
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        wynik = false;
                        return wynik;
                    }
                }
            }

            return wynik;
        }

        /// <summary>
        /// Parses one file and appends its certificates to ds.KPImportZLA. The key is Seria, Numer
        /// and Pesel, and the first row with a given key wins, both within the file and across
        /// files already read. Returns false only on an exception.
        /// </summary>
        private bool ZapiszDoDSet(string plik, DSImportZus ds)
        {
            var wynik = true;

            try
            {
                var lstRekordow = WczytajRekordyEZLA(plik);
                // A file without the e-ZLA header counts as success, so it is still renamed to
                // _OK.
                if (lstRekordow == null) 
                    //plik nie zawiera nagłówka z eZLA - mimo to plik nie powinien wywoływać błędu
                    return true;

                foreach(var rekord in lstRekordow)
                {
                    var rw = ds.KPImportZLA.NewKPImportZLARow();

                    PrzepiszRekordDoWiersza(rekord, rw);

                    // An empty or missing relationship code is stored as a single space.
                    if (string.IsNullOrEmpty(rw.Pokrew)) 
                        rw.Pokrew = " ";
                    rw.OperPobiera = upr.Login;
                    rw.DataPobrania = DateTime.Now;

                    // A row whose key is already in the table is never added; the new row object
                    // is simply dropped.
                    if(ds.KPImportZLA.FindBySeriaNumerPesel(rw.Seria, rw.Numer, rw.Pesel)==null)
                    {
                        ds.KPImportZLA.AddKPImportZLARow(rw);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
                wynik = false;
                return wynik;
            }

            return wynik;
            
        }

        /// <summary>
        /// Returns null unless the first line starts with "SERIA" in any letter case; for example,
        /// "Seria,Numer,PESEL,..." passes. The file is opened twice: once to read the header line
        /// and once for CsvHelper. Both readers detect a byte order mark.
        /// </summary>
        private List<ZaswiadczenieZUSzCSV> WczytajRekordyEZLA(string plik)
        {
            var header = "";
            //header niestety nie jest dostepny bezposrednio z CsvReadera. Czytam sobie reczenie wiec poczatek pliku
            using (TextReader csvn = new StreamReader(plik, Encoding.UTF8, true))
            {
                header = csvn.ReadLine();
            }

            if (header == null || !header.ToUpper().StartsWith("SERIA"))
                return null;

            // Fields are comma-separated with a header row, and columns are bound by header name
            // through the class map. A missing column leaves its property at its default instead
            // of throwing.
            var cfg = new CsvHelper.Configuration.CsvConfiguration();
            cfg.Delimiter = ",";
            cfg.HasHeaderRecord = true;
            cfg.WillThrowOnMissingField = false;
            cfg.RegisterClassMap<ZaswiadczenieZUSzCSVClassMap>();
            using (TextReader csv = new StreamReader(plik, Encoding.UTF8, true))
            {
                using (var csvReader = new CsvHelper.CsvReader(csv, cfg))
                {
                    // ToList materializes the lazy GetRecords sequence while the reader and stream
                    // are still open; enumerating it after the using blocks would fail.
                    return csvReader.GetRecords<ZaswiadczenieZUSzCSV>().ToList();
                }
            }
        }

        /// <summary>
        /// Copies one parsed record into a typed row. Nullable dates and the doctor id are assigned
        /// only when present, so missing values leave the column unset, and later Is...Null checks
        /// such as IsDataUrodzNull and IsSzpiOdDniaNull rely on that.
        /// </summary>
        private void PrzepiszRekordDoWiersza(ZaswiadczenieZUSzCSV rekord, DSImportZus.KPImportZLARow zlarow)
        {
            zlarow.Seria            = rekord.Seria;
            zlarow.Numer            = rekord.Numer;
            zlarow.Pesel            = rekord.Pesel;
            zlarow.Imie             = rekord.ImieUbezpieczonego;
            zlarow.Nazwisko         = rekord.NazwiskoUbezpieczonego;
            zlarow.Ubezpieczony     = rekord.MiejsceUbezpieczenia;
            zlarow.Paszport         = rekord.SeriaINumerPaszportu;
            if (rekord.DataUrodzenia != null)
                zlarow.DataUrodz    = (DateTime)rekord.DataUrodzenia;

            zlarow.KodPoczt         = rekord.KodPocztowy;
            zlarow.Miejscowosc      = rekord.Miejscowosc;
            zlarow.Ulica            = rekord.Ulica;
            zlarow.NrDomu           = rekord.NumerDomu;
            zlarow.NrLokalu         = rekord.NumerLokalu;

            if (rekord.DataPoczatkuNiezdolnosci != null)
                zlarow.OdDnia       = rekord.DataPoczatkuNiezdolnosci.Value;
            if (rekord.DataKoncaNiezdolnosci != null)
                zlarow.DoDnia       = (DateTime)rekord.DataKoncaNiezdolnosci;
            if (rekord.DataPoczatkuPobytuWSzpitalu != null)
                zlarow.SzpiOdDnia   = (DateTime)rekord.DataPoczatkuPobytuWSzpitalu;
            if (rekord.DataKoncaPobytuWSzpitalu != null)
                zlarow.SzpiDoDnia   = (DateTime)rekord.DataKoncaPobytuWSzpitalu;

            zlarow.Wskazanie        = rekord.WskazanieLekarskie;
            zlarow.Kodych           = rekord.KodyLiteroweChoroby;
            zlarow.NrStatCh         = rekord.NumerStatystycznyChoroby;
            zlarow.Pokrew           = rekord.KodPokrewienstwa;
            if (rekord.DataUrodzeniaOsobyPodOpieka != null)
                zlarow.DataUrodzCzR = (DateTime)rekord.DataUrodzeniaOsobyPodOpieka;

            zlarow.RodzIdPlatnika   = rekord.RodzajIdentyfikatoraPlatnika;
            zlarow.IdPlatnika       = rekord.IdentyfikatorPlatnika;
            zlarow.PrzychNazwa      = rekord.NazwaZOZ;
            zlarow.PrzychKodPoczt   = rekord.KodPocztowyZOZ;
            zlarow.PrzychMiasto     = rekord.MiejscowoscZOZ;
            zlarow.PrzychUlica      = rekord.UlicaZOZ;
            zlarow.PrzychNrDomu     = rekord.NumerDomuZOZ;
            zlarow.PrzychNrLokalu   = rekord.NumerLokaluZOZ;
            // The doctor id is stored as an int only when the CSV cell parsed to a number.
            if (rekord.IdentyfikatorLekarza != null)
                zlarow.NrLekarza    = (int)rekord.IdentyfikatorLekarza;
            zlarow.ImieLekarza      = rekord.ImieLekarza;
            zlarow.NazwiskoLekarza  = rekord.NazwiskoLekarza;
            if (rekord.DataWystawieniaZaswiadczenia != null)
                zlarow.DataWystawienia = rekord.DataWystawieniaZaswiadczenia.Value;
        }
        #endregion

        #region Przypisanie osoby i umów

        /// <summary>
        /// Loads all persons into ds.XKOP and resolves NrEwid for each certificate, first by PESEL
        /// and then by name and birth date. It then attaches a contract. NrBledu records the
        /// outcome: 1 means no person found, 2 means matched by name but the PESEL differs, 3 means
        /// no employment contract, and 4 means no contract of either type. Code 3 stays on the row
        /// even when a mandate contract is then found and attached.
        /// </summary>
        private bool PrzypiszOsobyiUmowyEZLA(DSImportZus ds)
        {
            var wynik = true;

            try
            {
                //Pobranie danych osoby do DS "XKP"
                Infra.XInfra.XKP.XKOP.DajWszystko(ds, "XKP");

                //Dla każdego rekordu w zwolnieniach zapisuje numer ewidencyjny pracownika
                foreach (var zlarow in ds.KPImportZLA)
                {
                    #region Identyfikacja osoby
                    // W pierwszej kolejności po numerze PESEL
                    IEnumerable<int> lstRekOsoby = ds.XKOP.Where(xk => (xk.PESEL == zlarow.Pesel)).Select(xk => xk.NrEwid);
                    // When several persons share the PESEL, the first one in ds.XKOP is taken.
                    if (lstRekOsoby.Count() > 0)
                    {
                        zlarow.NrEwid = lstRekOsoby.FirstOrDefault();
                    }
                    else
                    {
                        //lub po imieniu, nazwisku i dacie urodzenia
                        lstRekOsoby = ds.XKOP.Where(xk => (xk.Imie1.ToUpper() == zlarow.Imie.ToUpper())
                                                              && (xk.Nazwisko.ToUpper() == zlarow.Nazwisko.ToUpper())
                                                              && !xk.IsDataUrodzNull()
                                                              && !zlarow.IsDataUrodzNull()
                                                              && xk.DataUrodz.Date == zlarow.DataUrodz.Date).Select(xk => xk.NrEwid);
                        if (lstRekOsoby.Count() > 0)
                        {
                            zlarow.NrEwid = lstRekOsoby.FirstOrDefault();
                            zlarow.NrBledu = 2;
                            zlarow.TrescBledu = $"Niezgodny numer PESEL u osoby: {zlarow.Imie} {zlarow.Nazwisko}";
                        }
                        else
                        {
                            zlarow.NrBledu = 1;
                            zlarow.TrescBledu = $"Nie można zidentyfikować osoby: {zlarow.Imie} {zlarow.Nazwisko}";
                        }
                    }
                    #endregion

                    // Rows with NrBledu 1 have no NrEwid and get no contract link.
                    if (!zlarow.IsNrEwidNull())
                    {
                        #region Identyfikacja umowy
                        // Asks for the default employment contract covering the sick-leave period
                        // OdDnia–DoDnia.
                        var umowa = Infra.KP.Dziedzinowa.KPKUPiC.DajDomyslnaUmowe(
                            zlarow.NrEwid, 
                            XInfra.XKP.StrukturyDanychKP.TypUmowyEnum.UmowaOPrace, 
                            null,
                            new PrzedzialCzasu(zlarow.OdDnia, zlarow.DoDnia));
                        if (umowa != null)
                        {
                            //Sprawdzenie daty zakonczenia umowy
                            bool zakonczona = ((zlarow.OdDnia.Date >= umowa.DataUmowyOd) && (umowa.DataZakoncz == null || umowa.DataZakoncz >= zlarow.OdDnia.Date));

                            //Dopisanie umowy do pozycji
                            Dopisz_Umowe(zlarow, umowa, zakonczona, ds);
                        }
                        else
                        {
                            zlarow.NrBledu = 3;
                            zlarow.TrescBledu = "Brak ważnej umowy o pracę";

                            // Falls back to a mandate contract for the same period.
                            umowa = Infra.KP.Dziedzinowa.KPKUPiC.DajDomyslnaUmowe(
                                zlarow.NrEwid, 
                                XInfra.XKP.StrukturyDanychKP.TypUmowyEnum.UmowaZlecenie, 
                                null,
                                new PrzedzialCzasu(zlarow.OdDnia, zlarow.DoDnia));
                            if (umowa != null)
                            {
                                bool zakonczona = ((zlarow.OdDnia.Date >= umowa.DataUmowyOd) && (umowa.DataZakoncz == null || umowa.DataZakoncz >= zlarow.OdDnia.Date));

                                //Dopisanie umowy do pozycji
                                Dopisz_Umowe(zlarow, umowa, zakonczona, ds);
                            }
                            else
                            {
                                zlarow.NrBledu = 4;
                                zlarow.TrescBledu = "Brak jakiejkolwiek umowy do której można przypisać okres zwolnienia";
                            }
                        }
                        #endregion
                    }
                }

                // Marks every row as Unchanged. ZapiszDSetDoBazy walks the rows directly and does
                // not use RowState.
                ds.AcceptChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                wynik = false;
                return wynik;
            }

            return wynik;
        }

        /// <summary>
        /// Adds one link row keyed by Seria, Numer, Pesel and NrUmowy; a duplicate key is skipped.
        /// Exceptions are shown and swallowed, so the matching stage still reports success.
        /// </summary>
        private void Dopisz_Umowe(DSImportZus.KPImportZLARow zlarow, Infra.KP.Wspolne.Model.KrotkieDaneUmowy umowa, bool zakonczona, DSImportZus ds)
        {
            try
            {
                DSImportZus.KPImportZLAUmowyRow umowaRow = ds.KPImportZLAUmowy.NewKPImportZLAUmowyRow();
                umowaRow.Seria = zlarow.Seria;
                umowaRow.Numer = zlarow.Numer;
                umowaRow.Pesel = zlarow.Pesel;
                umowaRow.TypUmowy = umowa.TypUmowy.ToString();
                umowaRow.NrUmowy = umowa.NrUmowy;
                umowaRow.PodstDodat = umowa.PodstDodat.ToString();
                umowaRow.Zakonczona = zakonczona;
                umowaRow.DataRejestracji = DateTime.Now;
                umowaRow.OperRejestruje = upr.Login;

                if (ds.KPImportZLAUmowy.FindBySeriaNumerPeselNrUmowy(umowaRow.Seria, umowaRow.Numer, umowaRow.Pesel, umowaRow.NrUmowy) == null)
                {
                    ds.KPImportZLAUmowy.AddKPImportZLAUmowyRow(umowaRow);
                }
            }
            catch (Exception excp)
            {
                MessageBox.Show(excp.Message);
                return;
            }

        }
        #endregion


        /// <summary>
        /// Writes only certificates and contract links not yet in the database, so repeated imports
        /// do not duplicate rows. The first exception stops the loop, and rows after it are not
        /// attempted.
        /// </summary>
        private bool ZapiszDSetDoBazy(DSImportZus ds)
        {
            var wynik = true;

            try
            {
                foreach (DSImportZus.KPImportZLARow zlarow in ds.KPImportZLA)
                    if (!Infra.KP.Dziedzinowa.KPImportZLA.CzyIstnieje(zlarow.Seria, zlarow.Numer, zlarow.Pesel))
                    {
                        var ezlarow = Infra.KP.Dziedzinowa.KPImportZLA.DataRow2KPImportZLA(zlarow);
                        // A missing indication is saved as the character '0'.
                        if (!ezlarow.wskazanie.HasValue) ezlarow.wskazanie = '0';
                        ezlarow.Dopisz();
                    }

                foreach (DSImportZus.KPImportZLAUmowyRow zushrow in ds.KPImportZLAUmowy)
                    if (!Infra.KP.Dziedzinowa.KPImportZLAUmowy.CzyIstnieje(zushrow.Seria, zushrow.Numer, zushrow.Pesel, zushrow.NrUmowy))
                        Infra.KP.Dziedzinowa.KPImportZLAUmowy.DataRow2KPImportZLAUmowy(zushrow).Dopisz();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                wynik = false;
                return wynik;
            }

            return wynik;
        }
        #endregion

        #region eZLA - Dysponowanie danych i wnioskowanie

        [InfraExecutable("NKP", "e-ZLA - Dysponowanie zwolnień lekarskich z ZUS")]
        public void KPIMPZUS_DysponowanieZLA()
        {
            // The form receives this controller so that it can call WczytajDaneDoDS.
            using (var frm = new FrmEZLA_Dysponowanie(upr,this,okres))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Fills ds from the database, passing czyZarejestrowane through as the registration filter
        /// (null is passed as is). It then computes the two-line display columns for every
        /// certificate and contract row.
        /// </summary>
        internal DSImportZus WczytajDaneDoDS(DSImportZus ds, bool? czyZarejestrowane = null)
        {
            Infra.KP.Dziedzinowa.KPImportZLA.DajWszystkoStatusZarejestrowane(ds, czyZarejestrowane);
            Infra.KP.Dziedzinowa.KPImportZLAUmowy.DajWszystkoStatusZarejestrowane(ds, czyZarejestrowane);


            ds.KPImportZLA.ToList().ForEach(rw =>
            {
                UstawWierszZLA(rw);
            });

            ds.KPImportZLAUmowy.ToList().ForEach(rw =>
            {      
                UstawWierszZLAUmowy(rw);
            });

            return ds;
        }

        private void UstawWierszZLA(DSImportZus.KPImportZLARow rw)
        {
            // PESEL, then the age in whole years on OdDnia. The age comes from the person's birth
            // date, otherwise from the cared-for person's birth date, and is 0 when neither
            // exists.
            rw.CustPeselWiek = $"{rw.Pesel}{Environment.NewLine}{IleLat((rw.IsDataUrodzNull()) ? (!rw.IsDataUrodzCzRNull()) ? new DateTime?(rw.DataUrodzCzR) : null : new DateTime?(rw.DataUrodz), rw.OdDnia).ToString()}";
            rw.CustNazwiskoImie = $"{rw.Nazwisko}{Environment.NewLine}{rw.Imie}";
            rw.CustOkres = $"{rw.OdDnia.ToShortDateString()}{Environment.NewLine}{rw.DoDnia.ToShortDateString()}";
            rw.CustOkresSzpital =$"{(rw.IsSzpiOdDniaNull() ? "": rw.SzpiOdDnia.ToShortDateString())}{Environment.NewLine}{(rw.IsSzpiDoDniaNull() ? "" : rw.SzpiDoDnia.ToShortDateString())}";
            rw.CustWskazanie = $"{rw.Kodch1.Trim()} {rw.Kodch2.Trim()} {rw.Kodch3.Trim()} {rw.Kodch4.Trim()}";
            // For example, street "Lipowa", house "5" and apartment "3" give "Lipowa 5/3". Without
            // an apartment the result is "Lipowa 5", with no slash.
            rw.CustPrzychAdres = $"{rw.PrzychUlica} {rw.PrzychNrDomu}{(string.IsNullOrEmpty(rw.PrzychNrLokalu) ? "" : "/")}{(string.IsNullOrEmpty(rw.PrzychNrLokalu) ? "" : rw.PrzychNrLokalu)}";
            rw.CustDaneLekarza = $"Nr {rw.NrLekarza}: {rw.NazwiskoLekarza} {rw.ImieLekarza}";
        }

        private void UstawWierszZLAUmowy(DSImportZus.KPImportZLAUmowyRow rw)
        {
            rw.CustNrUmowy = $"{rw.PodstDodat} {rw.NrUmowy}";
        }
        /// <summary>
        /// Whole years from start to end. Start one year less than the year difference, then add 1
        /// if end's month and day have reached start's. For example, with a year difference of 30
        /// and a start on month 5, day 20: an end of month 5, day 19 gives 29 + 0 = 29, and an end
        /// of day 20 gives 29 + 1 = 30. A missing start gives 0.
        /// </summary>
        private int IleLat(DateTime? start, DateTime end)
        {
            if (start.HasValue)
            {
                int r = (end.Year - start.Value.Year) - 1;
                var g = !(end.Month > start.Value.Month || end.Month == start.Value.Month && end.Day >= start.Value.Day) ? 0 : 1;
                return r + g;
            }
            return 0;
        }
        #endregion   

    }
}
