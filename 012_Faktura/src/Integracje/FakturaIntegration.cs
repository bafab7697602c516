/*
 * Takes invoice and correction data as plain values (amounts in hundredths, quantities times
 * 100000, dates as dd-MM-yyyy text) and writes them as invoice headers, positions, correction
 * headers and correction positions, each with a link row keyed by the caller's numeric id. Most
 * public methods follow the same order: log the arguments to a temp file, build a permission
 * object from rsLogin, bind it to the data types through PrzygotujBazeIUprawnienia, read the
 * diagnostic flag, resolve the referenced records, then write inside a transaction. The link rows
 * tie calls together: positions find their header through FAFaktNagDodInfo, and corrections find
 * the invoice and its positions through the invoice link rows. A header must therefore be added
 * before its positions, and an invoice before its correction. The modify methods delete a header
 * and re-add it inside one transaction, so a failed re-add rolls back the deletion.
 */
using System;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using System.Globalization;
using Infra.Standardy;

namespace Faktura.Integracje
{
    /// <summary>
    /// Exposes integer-returning entry points. A write method returns 0 on success; a check method
    /// returns 1 when its link row exists and 0 when it does not. Negative values name the step
    /// that failed, with -1 for a failed setup and -100 for an exception during the write.
    /// DajUprawnienia and DajUprawnieniaTestowe come from IntegracjeBaseClass. The class declares
    /// no fields, so every call rebuilds its own context.
    /// </summary>
    public class FakturaIntegration : Infra.XInfra.Integracje.IntegracjeBaseClass
    {
        /// <summary>
        /// Opens an append-mode log in the user temp directory, first creating an empty file if
        /// none exists, and returns null if any step throws. Every caller wraps its use in a try
        /// with an empty catch. A null writer, whose WriteLine then throws, or a locked file
        /// therefore only loses the log line and never ends the integration call.
        /// </summary>
        private System.IO.StreamWriter GetTempLogWriter()
        {
            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo((System.IO.Path.Combine(System.IO.Path.GetTempPath(), "NorreVio_RSAquaIntegration.log")));
                if (!fi.Exists)
                {
                    // Create returns an open stream; closing it at once releases the handle before
                    // AppendText opens the same file again.
                    fi.Create().Close();
                }

                // The caller owns the returned writer and disposes it through its using block.
                return fi.AppendText();
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Checks every referenced record before building anything and returns at the first miss:
        /// -1 setup, -2 or -3 for the rsIdKth link or record, -4 register, -5 or -6 for the payment
        /// parameter or method, -7 or -8 for the rsIdOdb link or record, -9 for the place
        /// parameter. It then fills an FAFaktNag header and an FAFaktNagDodInfo link row and adds
        /// both together, returning -100 if that write throws. ModyfikujFakturaNaglowek calls this
        /// method after opening its own transaction and commits or rolls back from the returned
        /// code.
        /// </summary>
        public int DopiszFakturaNaglowek(long rsIdFaktNag, string rejestr, int nrFaktury, int rok, int miesiac,
            string dataSprzedazy, string dataWystawienia, string terminZaplaty, long kwota_w_groszach, long rsIdKth, long rsIdOdb,
            string rsLogin, string rsOpisFakt, string tekstDodatkowy, int rsUjecieID, string ujecieNazwa)
        {
            // A fixed factor of 1, stored as walutaPrzelwZl next to the fixed PLN currency symbol
            // set below.
            int przelicznik = 1;


            try
            {
                // The arguments are logged before any check, so the temp log shows the raw call
                // even when the method later returns an error code.
                using (System.IO.StreamWriter sw = GetTempLogWriter())
                {
                    sw.WriteLine(String.Format("Naglowek: rsIdFaktNag='{0}', rejestr='{1}', nrFaktury='{2}', rok='{3}', miesiac='{4}', dataSprzedazy='{5}', dataWystawienia='{6}', terminZaplaty='{7}', kwota_w_groszach='{8}', rsIdKth='{9}', rsIdOdb='{10}', rsLogin='{11}', rsOpisFakt='{12}', tekstDodatkowy='{13}', rsUjecieID='{14}', ujecieNazwa='{15}'", 
                        rsIdFaktNag, rejestr, nrFaktury, rok, miesiac, dataSprzedazy, dataWystawienia, terminZaplaty, kwota_w_groszach, rsIdKth, rsIdOdb, rsLogin, rsOpisFakt, tekstDodatkowy, rsUjecieID, ujecieNazwa));
                    sw.Close();
                }
            }
            catch
            {
            }

            // Amounts arrive as whole hundredths in a long. Dividing the decimal by 100 gives the
            // amount without floating-point rounding, for example 12345 becomes 123.45 and -50
            // becomes -0.50.
            decimal kwota = Convert.ToDecimal(kwota_w_groszach)/100;
            // A null ujecieNazwa becomes empty so that Split can run. Splitting empty text yields
            // one empty segment, so ujecieNazwaSz always has at least one element.
            if (ujecieNazwa == null)
                ujecieNazwa = "";
            // Segments are separated by '%'. Segment 0 feeds the description built further down;
            // the position method also uses segments 1 and 2.
            string[] ujecieNazwaSz = ujecieNazwa.Split('%');
            // The permission object is fetched for the literal "RSA" followed by rsLogin. A null
            // rsLogin makes the ToString call throw here, before the setup try block, so the
            // caller gets the exception and no code.
            Uprawnienia upr = DajUprawnienia("RSA" + rsLogin.ToString());
            try
            {
                // This must run before any DajObiekt or Dopisz call below, because it binds
                // database access and permissions to the types those calls use. Any exception it
                // raises ends the method with -1.
                PrzygotujBazeIUprawnienia(upr);
            }
            catch
            {
                return -1;
            }

            // The diagnostic switch is the XParGlob entry "000Diag" under key -1. It is on only
            // when that entry exists, is active and its text equals "True" ignoring case; an
            // exception while evaluating its fields leaves it off. When it is off, every failure
            // below returns its code without showing an error dialog.
            XParGlob parglTmp = XParGlob.DajObiekt(-1, "000Diag");
            bool diag = false;
            try
            {
                diag = parglTmp != null && parglTmp.aktywna && String.Equals(parglTmp.tekstParam, bool.TrueString, StringComparison.CurrentCultureIgnoreCase);
            }
            catch
            {
            }


            // The rsIdKth number is matched through XSlKthExtId by its decimal string with a
            // second argument of 1. The row found there supplies the sySlow and syKth pair used to
            // load the full XSlKth record, and both steps must succeed.
            XSlKthExtId x = XSlKthExtId.DajObiekt(rsIdKth.ToString(), 1);
            if (x == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Brak kontrahenta w systemie NORREVIO lub kontrahent ma błędne połączenie z kontrahentem systemu RSAqua", "Brak danych");
                }
                return -2;
            }


            XSlKth xSlKth = XSlKth.DajObiekt(x.sySlow, x.syKth);
            if (xSlKth == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Brak kontrahenta w systemie NORREVIO.", "Brak danych");
                }
                return -3;
            }

            // The register record supplies the stored register code, number format and separator
            // that are copied into the header.
            FARejFakt rejFakt = FARejFakt.DajObiekt(rejestr);
            if (rejFakt == null)
            {
                 if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Brak rejestru faktur '"+rejestr+"' w systemie NORREVIO", "Brak danych");
                }
                return -4;
            }

            // SPOSZAPSTART holds a payment-method symbol. It is trimmed before the XSposobyZaplaty
            // lookup, so padding in the stored parameter does not cause a miss.
            FAParGlob fapgSPOSZAPSTART = FAParGlob.DajObiekt("SPOSZAPSTART");
            if (fapgSPOSZAPSTART == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Brak parametru 'SPOSZAPSTART' w systemie NORREVIO - Faktura","Brak danych");
                }
                return -5;
            }

            XSposobyZaplaty xSpZapl = XSposobyZaplaty.DajObiekt(fapgSPOSZAPSTART.wartoscParam.Trim());
            if (xSpZapl == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Brak sposobu zapłaty '" + fapgSPOSZAPSTART.wartoscParam + "' zdefioniowanego w parametrze 'SPOSZAPSTART' w systemie NORREVIO - Faktura", "Brak danych");
                }
                return -6;
            }


            // The rsIdOdb number goes through the same two-step resolution as rsIdKth. The
            // resulting record fills every odbiorca field of the header.
            XSlKthExtId xO = XSlKthExtId.DajObiekt(rsIdOdb.ToString(), 1);
            if (xO == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Brak odbiorcy w systemie NORREVIO lub kontrahent ma błędne połączenie z odbiorcą systemu RSAqua", "Brak danych");
                }
                return -7;
            }

            XSlKth xSlKthO = XSlKth.DajObiekt(xO.sySlow, xO.syKth);
            if (xSlKthO == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Brak odbiorcy w systemie NORREVIO.", "Brak danych");
                }
                return -8;
            }

            // MIEJSCEFAK is required, and its value is copied unchanged into miejsceWystawienia.
            FAParGlob fapgMIEJFAK = FAParGlob.DajObiekt("MIEJSCEFAK");
            if (fapgMIEJFAK == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Brak parametru 'MIEJSCEFAK' w systemie NORREVIO - Faktura", "Brak danych");
                }
                return -9;
            }
            // City names are optional. Each XSlMiast lookup by a record's idPocztaMiejsc or
            // idMiejscowosc falls back to an empty string when nothing is found, so a missing city
            // never fails the call.
            XSlMiast xmiastPlatn = XSlMiast.DajObiekt(xSlKth.idPocztaMiejsc);
            string poczta = "";
            if (xmiastPlatn != null)
                poczta = xmiastPlatn.nMiasta;

            XSlMiast xmiastMiejsPlatn = XSlMiast.DajObiekt(xSlKth.idMiejscowosc);
            string miejscowosc = "";
            if (xmiastMiejsPlatn != null)
                miejscowosc = xmiastMiejsPlatn.nMiasta;

            XSlMiast xmiastOdb = XSlMiast.DajObiekt(xSlKthO.idPocztaMiejsc);
            string poczO = "";
            if (xmiastOdb != null)
                poczO = xmiastOdb.nMiasta;

            XSlMiast xmiastMiejsOdb = XSlMiast.DajObiekt(xSlKthO.idMiejscowosc);
            string miejscowoscO = "";
            if (xmiastMiejsOdb != null)
                miejscowoscO = xmiastMiejsOdb.nMiasta;


            // A null tekstDodatkowy becomes empty, so the header never stores null in that field.
            if (tekstDodatkowy == null)
                tekstDodatkowy = "";

            // The header key is the register record's code plus the caller's number, year and
            // month. DopiszFakturaPozycja and ModyfikujFakturaNaglowek later pass these same four
            // values to FAFaktNag.DajObiekt.
            FAFaktNag fn = new FAFaktNag();
            fn.rejestrFaktur = rejFakt.rejestrFaktur;
            fn.nrFaktury = nrFaktury;
            fn.formatNumeruFaktury = rejFakt.formatNumeruFaktury;
            fn.znakRozdzielajacy = rejFakt.znakRozdzielenia;
            fn.rokSprzedazy = rok;
            fn.miesiacSprzedazy = miesiac;
            // Dates must match dd-MM-yyyy exactly under the invariant culture. A mismatch throws
            // FormatException outside any try, so it reaches the caller instead of becoming a
            // negative code.
            fn.dataSprzedazy = DateTime.ParseExact(dataSprzedazy, "dd-MM-yyyy", CultureInfo.InvariantCulture);
            fn.dataWystawienia = DateTime.ParseExact(dataWystawienia, "dd-MM-yyyy", CultureInfo.InvariantCulture);
            fn.sposobZaplaty = xSpZapl.symbolZaplaty;
            fn.nazwaSposobuZaplaty = xSpZapl.nazwa;
            // czyTermin is read through Value, so it must be set on the payment method. True
            // stores "T" and false stores "G".
            fn.typZaplaty = xSpZapl.czyTermin.Value ? "T" : "G";
            fn.terminZaplaty = DateTime.ParseExact(terminZaplaty, "dd-MM-yyyy", CultureInfo.InvariantCulture);
            fn.wystawilUpowazniony = "";
            fn.wydrukowano = false;
            fn.zamowienieOferta = "";
            fn.srodekTransportu = "";
            fn.pole30 = "";
            fn.tekstDodatkowy = tekstDodatkowy;
            fn.walutaSymbol = "PLN";
            fn.walutaKwota =kwota;
            fn.walutaPrzelwZl = przelicznik;
            fn.nrTabeliKursow = "";
            fn.nrParag = 0;
            fn.nrKasyFis = "";
            fn.przetranDoFK = false;
            // The fields of both parties are copied one by one from the loaded XSlKth records, and
            // the city names come from the fallbacks resolved above.
            fn.platnikSySlow = xSlKth.sySlow;
            fn.platnikSyKth = xSlKth.syKth;
            fn.platnikTypKth = xSlKth.typKth;
            fn.platnikSyKraj = xSlKth.syKraj;
            fn.platnikNaSkrKth = xSlKth.naSkrKth;
            fn.platnikNaKth1 = xSlKth.naKth1;
            fn.platnikNaKth2 = xSlKth.naKth2;
            fn.platnikNaKth3 = xSlKth.naKth3;
            fn.platnikNaKth4 = xSlKth.naKth4;
            fn.platnikNaKth5 = xSlKth.naKth5;
            fn.platnikNaKth6 = xSlKth.naKth6;
            fn.platnikKodPoczt = xSlKth.kodPoczt;
            fn.platnikPoczta = poczta;
            fn.platnikMiejscowosc = miejscowosc;
            fn.platnikUlica = xSlKth.ulica;
            fn.platnikNrDomu = xSlKth.nrDomu;
            fn.platnikNrLokalu = xSlKth.nrLokalu;
            fn.platnikNIP = xSlKth.nIP;
            fn.odbiorcaSySlow = xSlKthO.sySlow;
            fn.odbiorcaSyKth = xSlKthO.syKth;
            fn.odbiorcaTypKth = xSlKthO.typKth;
            fn.odbiorcaSyKraj = xSlKthO.syKraj;
            fn.odbiorcaNaSkrKth = xSlKthO.naSkrKth;
            fn.odbiorcaNaKth1 = xSlKthO.naKth1;
            fn.odbiorcaNaKth2 = xSlKthO.naKth2;
            fn.odbiorcaNaKth3 = xSlKthO.naKth3;
            fn.odbiorcaNaKth4 = xSlKthO.naKth4;
            fn.odbiorcaNaKth5 = xSlKthO.naKth5;
            fn.odbiorcaNaKth6 = xSlKthO.naKth6;
            fn.odbiorcaKodPoczt = xSlKthO.kodPoczt;
            fn.odbiorcaPoczta = poczO;
            fn.odbiorcaMiejscowosc = miejscowoscO;
            fn.odbiorcaUlica = xSlKthO.ulica;
            fn.odbiorcaNrDomu = xSlKthO.nrDomu;
            fn.odbiorcaNrLokalu = xSlKthO.nrLokalu;
            fn.odbiorcaNIP = xSlKthO.nIP;
            fn.miejsceWystawienia = fapgMIEJFAK.wartoscParam;
            // The operator is taken from upr.Login, the login of the permission object built from
            // rsLogin.
            fn.oper = upr.Login;
            fn.dataCzas = DateTime.Now;

            // The link row gets the caller's rejestr together with the number, year and month.
            // Other methods use these values to turn the link row back into the header key.
            FAFaktNagDodInfo fnDodInfo = new FAFaktNagDodInfo();
            fnDodInfo.rejestrFaktur = rejestr;
            fnDodInfo.nrFaktury = nrFaktury;
            fnDodInfo.rokSprzedazy = rok;
            fnDodInfo.miesiacSprzedazy = miesiac;
            fnDodInfo.rozliczonaZaliczka = false;

            // Example: rsOpisFakt "Lokal 5", rsUjecieID 7 and ujecieNazwa "Woda%W01" give "Lokal
            // 5|Ujecie 7|Woda". With ujecieNazwa "%W01", segment 0 is empty, so the whole "%W01"
            // is appended instead. When rsUjecieID is 0 or negative, the text is rsOpisFakt alone.
            // The result then passes through Left(100).
            string rsOpisFaktEx = rsOpisFakt;
            if (rsUjecieID > 0)
            {
                rsOpisFaktEx += "|";
                rsOpisFaktEx += "Ujecie " + rsUjecieID.ToString();
                if (ujecieNazwaSz.Length > 0 && ujecieNazwaSz[0] != "")
                {
                    rsOpisFaktEx += "|";
                    rsOpisFaktEx += ujecieNazwaSz[0];
                }
                else if (ujecieNazwa != "")
                {
                    rsOpisFaktEx += "|";
                    rsOpisFaktEx += ujecieNazwa;
                }
            }
            rsOpisFaktEx = rsOpisFaktEx.Left(100);
            // czynszKlucz holds rsIdFaktNag as a decimal string. DopiszFakturaPozycja,
            // UsunFaktura, SprawdzFaktura and DopiszKorektaNaglowek pass that same string form to
            // FAFaktNagDodInfo.DajObiekt to find this invoice again.
            fnDodInfo.czynszKlucz = rsIdFaktNag.ToString();
            fnDodInfo.czynszAdres = rsOpisFaktEx;
            fnDodInfo.oper = upr.Login;
            fnDodInfo.dataCzas = DateTime.Now;

            // The connection is opened only when it is closed, and the two flags record what this
            // call opened. The method commits or rolls back only when OtworzTransakcje returned
            // true, and closes only a connection it opened itself. Otherwise the outcome is left
            // to the outer code, which is how ModyfikujFakturaNaglowek handles it.
            int wynik = 0;
            bool zamkncPol = false;
            if (!upr.DajDostepBd().CzyOtwarta())
            {
                upr.DajDostepBd().OtworzPolaczenie();
                zamkncPol = true;
            }
            bool zamkncTrans = upr.DajDostepBd().OtworzTransakcje();
            try
            {
                // The header and the link row are added in that order inside one transaction. If
                // either throws, the rollback below discards both and the method returns -100.
                fn.Dopisz();
                fnDodInfo.Dopisz();
                if (zamkncTrans)
                    upr.DajDostepBd().ZamknijTransakcje(true);

                if (zamkncPol)
                    upr.DajDostepBd().ZamknijPolaczenie();
            }
            catch (Exception ex)
            {
                if (zamkncTrans)
                    upr.DajDostepBd().ZamknijTransakcje(false);

                if (zamkncPol)
                    upr.DajDostepBd().ZamknijPolaczenie();

                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Błąd zapisu faktury z RSAqua", "Błąd zapisu", ex);
                }
                wynik = -100;
            }
            return wynik;
        }

        /// <summary>
        /// Passes upr's database access and upr itself to each data type used in this class,
        /// through static SetBaza and SetUprawnienia calls made in pairs. Every public method calls
        /// it before its first lookup. Any exception propagates to the caller, which turns it into
        /// -1.
        /// </summary>
        private static void PrzygotujBazeIUprawnienia(Uprawnienia upr)
        {
            XOkresy.SetBaza(upr.DajDostepBd());
            XOkresy.SetUprawnienia(upr);

            XParGlob.SetBaza(upr.DajDostepBd());
            XParGlob.SetUprawnienia(upr);

            XSlKth.SetBaza(upr.DajDostepBd());
            XSlKth.SetUprawnienia(upr);

            XSlKthExtId.SetBaza(upr.DajDostepBd());
            XSlKthExtId.SetUprawnienia(upr);

            XSposobyZaplaty.SetBaza(upr.DajDostepBd());
            XSposobyZaplaty.SetUprawnienia(upr);

            XSlMiast.SetBaza(upr.DajDostepBd());
            XSlMiast.SetUprawnienia(upr);

            XTabVat.SetBaza(upr.DajDostepBd());
            XTabVat.SetUprawnienia(upr);

            FARejFakt.SetBaza(upr.DajDostepBd());
            FARejFakt.SetUprawnienia(upr);

            FAParGlob.SetBaza(upr.DajDostepBd());
            FAParGlob.SetUprawnienia(upr);

            FAPozCen.SetBaza(upr.DajDostepBd());
            FAPozCen.SetUprawnienia(upr);

            FAFaktNag.SetBaza(upr.DajDostepBd());
            FAFaktNag.SetUprawnienia(upr);

            FAFaktNagDodInfo.SetBaza(upr.DajDostepBd());
            FAFaktNagDodInfo.SetUprawnienia(upr);

            FAFaktPoz.SetBaza(upr.DajDostepBd());
            FAFaktPoz.SetUprawnienia(upr);

            FAFaktPozDodInfo.SetBaza(upr.DajDostepBd());
            FAFaktPozDodInfo.SetUprawnienia(upr);



            FAKorNag.SetBaza(upr.DajDostepBd());
            FAKorNag.SetUprawnienia(upr);

            FAKorNagDodInfo.SetBaza(upr.DajDostepBd());
            FAKorNagDodInfo.SetUprawnienia(upr);

            FAKorPoz.SetBaza(upr.DajDostepBd());
            FAKorPoz.SetUprawnienia(upr);

            FAKorPozDodInfo.SetBaza(upr.DajDostepBd());
            FAKorPozDodInfo.SetUprawnienia(upr);
        }


        /// <summary>
        /// Resolves the invoice key from the FAFaktNagDodInfo row for rsIdNag and delegates to the
        /// key-based overload, which repeats the setup and the diagnostic read. It returns -1 on a
        /// failed setup, -2 when no link row matches, and otherwise whatever the other overload
        /// returns. The link row's number, year and month are read through Value, so a null in any
        /// of them throws instead of returning a code.
        /// </summary>
        public int DopiszFakturaPozycja(long rsIdNag, long rsIdFaktPoz, long wartVat_w_groszach, long cenaJedn_w_groszach, long wartoscNetto_w_groszach,
            long ilosc_razy_100000, string jednMiary, string nazwa, int vat, string rsLogin, int rsUjecieID, string ujecieNazwa)
        {
            try
            {
                using (System.IO.StreamWriter sw = GetTempLogWriter())
                {
                    sw.WriteLine(String.Format("Pozycja - wywolanie przeladowania: rsIdNag='{0}', rsIdFaktPoz='{1}', wartVat_w_groszach='{2}', cenaJedn_w_groszach='{3}', wartoscNetto_w_groszach='{4}', ilosc_razy_100000='{5}', jednMiary='{6}', nazwa='{7}', vat='{8}', rsLogin='{9}', rsUjecieID='{10}', ujecieNazwa='{11}'",
                        rsIdNag, rsIdFaktPoz, wartVat_w_groszach, cenaJedn_w_groszach, wartoscNetto_w_groszach, ilosc_razy_100000, jednMiary, nazwa, vat, rsLogin, rsUjecieID, ujecieNazwa));
                    sw.Close();
                }
            }
            catch
            {
            }
            {
                Uprawnienia upr = DajUprawnienia("RSA" + rsLogin.ToString());
                try
                {
                    PrzygotujBazeIUprawnienia(upr);
                }
                catch
                {
                    return -1;
                }

                XParGlob parglTmp = XParGlob.DajObiekt(-1, "000Diag");
                bool diag = false;
                try
                {
                    diag = parglTmp != null && parglTmp.aktywna && String.Equals(parglTmp.tekstParam, bool.TrueString, StringComparison.CurrentCultureIgnoreCase);
                }
                catch
                {
                }

                FAFaktNagDodInfo fndi = FAFaktNagDodInfo.DajObiekt(rsIdNag.ToString());
                if (fndi == null)
                {
                    if (diag)
                    {
                        OknaDialogowe.ErrorSzablon("Nie odnaleziono faktury lub brak powiązania faktury NORREVIO z RSAqua", "Błędna konfiguracja");
                    }
                    return -2;
                }
                return DopiszFakturaPozycja(rsIdFaktPoz, fndi.rejestrFaktur, fndi.nrFaktury.Value, fndi.rokSprzedazy.Value, fndi.miesiacSprzedazy.Value,
                    wartVat_w_groszach, cenaJedn_w_groszach, wartoscNetto_w_groszach,
            ilosc_razy_100000, jednMiary, nazwa, vat, rsLogin, rsUjecieID, ujecieNazwa);
            }
        }


        /// <summary>
        /// Adds one position to an existing header identified by register, number, year and month.
        /// It converts the scaled values, picks the VAT row for the period of the sale month,
        /// optionally creates a missing price-list entry, then fills FAFaktPoz and its
        /// FAFaktPozDodInfo link row and adds both in one transaction. Codes: -1 setup, -3 header
        /// missing, -4 VAT rate missing, -100 write failure, 0 success.
        /// </summary>
        public int DopiszFakturaPozycja(long rsIdFaktPoz, string rejestr, int nrFaktury, int rok, int miesiac,
          long wartVat_w_groszach, long cenaJedn_w_groszach, long wartoscNetto_w_groszach,
          long ilosc_razy_100000, string jednMiary, string nazwa, int vat, string rsLogin, int rsUjecieID, string ujecieNazwa)
        {
            try
            {
                using (System.IO.StreamWriter sw = GetTempLogWriter())
                {
                    sw.WriteLine(String.Format("Pozycja: rsIdFaktPoz='{0}', rejestr='{1}', nrFaktury='{2}', rok='{3}', miesiac='{4}', wartVat_w_groszach='{5}', cenaJedn_w_groszach='{6}', wartoscNetto_w_groszach='{7}', ilosc_razy_100000='{8}', jednMiary='{9}', nazwa='{10}', vat='{11}', rsLogin='{12}', rsUjecieID='{13}', ujecieNazwa='{14}'",
                        rsIdFaktPoz, rejestr, nrFaktury, rok, miesiac, wartVat_w_groszach, cenaJedn_w_groszach, wartoscNetto_w_groszach, ilosc_razy_100000, jednMiary, nazwa, vat, rsLogin, rsUjecieID, ujecieNazwa));
                    sw.Close();
                }
            }
            catch
            {
            }
            // Quantity arrives multiplied by 100000, which keeps five decimal places: 250000
            // becomes 2.5 and 1 becomes 0.00001. The three money values are hundredths divided by
            // 100, so 999 becomes 9.99.
            decimal iloscNum = Convert.ToDecimal(ilosc_razy_100000) / 100000;
            decimal wartoscnettoPoz = Convert.ToDecimal(wartoscNetto_w_groszach)/100;
            decimal cenajedn = Convert.ToDecimal(cenaJedn_w_groszach) / 100;
            decimal wartoscVat = Convert.ToDecimal(wartVat_w_groszach) / 100;

            if (ujecieNazwa == null)
                ujecieNazwa = "";
            // Segment 1, when present, becomes kodPozycjiCennikowej and is the key for the
            // FAPozCen lookup. Segment 2 is only passed to a newly created FAPozCen.
            string[] ujecieNazwaSz = ujecieNazwa.Split('%');
            Uprawnienia upr = DajUprawnienia("RSA" + rsLogin.ToString());
            {
                try
                {
                    PrzygotujBazeIUprawnienia(upr);
                }
                catch
                {
                    return -1;
                }

                XParGlob parglTmp = XParGlob.DajObiekt(-1, "000Diag");
                bool diag = false;
                try
                {
                    diag = parglTmp != null && parglTmp.aktywna && String.Equals(parglTmp.tekstParam, bool.TrueString, StringComparison.CurrentCultureIgnoreCase);
                }
                catch
                {
                }

                // The header must exist before any position is built; the position uses the same
                // four key values plus an ordinal.
                FAFaktNag faktNag = FAFaktNag.DajObiekt(rejestr, nrFaktury, rok, miesiac);
                if (faktNag == null)
                {
                    if (diag)
                    {
                        OknaDialogowe.ErrorSzablon("Nie odnaleziono faktury w systemie NORREVIO", "Błędna konfiguracja");
                    }
                    return -3;
                }
                // The VAT table is chosen for the period that contains the first day of the sale
                // month. new DateTime throws for a month outside 1 to 12, and that exception is
                // not caught here.
                XOkresy okr = XOkresy.DajOkresDlaDaty(new DateTime(rok, miesiac, 1), true);
                XTabVat tabvat = null;
                // The vat code becomes a rate symbol: -2 maps to "NO-S", -1 to "ZW", and any other
                // value to its number followed by '%', so 23 gives "23%" and 0 gives "0%". If no
                // symbol exists for the period, the method returns -4.
                switch (vat)
                {
                    case -2:
                        tabvat = XTabVat.DajObiekt(okr.okresO, "NO-S");
                        break;
                    case -1:
                        tabvat = XTabVat.DajObiekt(okr.okresO, "ZW");
                        break;
                    default:
                        tabvat = XTabVat.DajObiekt(okr.okresO, string.Format("{0}%", vat));
                        break;
                }

                if (tabvat == null)
                {
                    if (diag)
                    {
                        OknaDialogowe.ErrorSzablon("Brak stawki VAT w systemie NORREVIO", "Błędna konfiguracja");
                    }
                    return -4;
                }
 
                // A price-list entry is created only when segment 1 is non-empty and FAPozCen has
                // no entry for this register and code. For "Woda%W01%Woda zimna" the lookup uses
                // "W01", and the new entry receives "Woda zimna", the unit, the VAT percent and
                // the unit price. It is added before the position's connection and transaction are
                // opened, and any error from its Dopisz is swallowed, so the position is written
                // either way.
                if (ujecieNazwaSz.Length > 1 && ujecieNazwaSz[1] != "")
                {
                    var pz = FAPozCen.DajObiekt(rejestr, ujecieNazwaSz[1]);
                    if (pz == null)
                    {
                        pz = new FAPozCen(
                            rejestr, ujecieNazwaSz[1], ujecieNazwaSz.Length > 2 ? ujecieNazwaSz[2] : "", "", "", "", "",
                            jednMiary, Convert.ToDecimal(tabvat.procVat), "", 0, cenajedn, 0, 0, 0, 0, upr.Login, DateTime.Now);
                        try { pz.Dopisz(); }
                        catch { }
                    }
                }

                // The pieces from SplitWordWise(100) fill nazwaPozycji1 to nazwaPozycji5 in order.
                // Missing pieces become empty strings, and pieces beyond the fifth are not stored.
                string[] arrName = nazwa.SplitWordWise(100);
                FAFaktPoz fz = new FAFaktPoz();
                fz.rejestrFaktur = rejestr;
                fz.nrFaktury = nrFaktury;
                fz.rokSprzedazy = rok;
                fz.miesiacSprzedazy = miesiac;
                // The ordinal comes from FAFaktPoz.DajNastLp for this header key and is read
                // before the transaction opens. nrLinii and the link row reuse the same value.
                fz.lp = FAFaktPoz.DajNastLp(rejestr, nrFaktury, rok, miesiac);
                fz.kodCennika = rejestr;
                fz.nazwaCennika = "";
                fz.kodPozycjiCennikowej = ujecieNazwaSz.Length > 1 ? ujecieNazwaSz[1] : "";
                if (arrName.Length > 0)
                    fz.nazwaPozycji1 = arrName[0];
                else
                    fz.nazwaPozycji1 = "";

                if (arrName.Length > 1)
                    fz.nazwaPozycji2 = arrName[1];
                else
                    fz.nazwaPozycji2 = "";

                if (arrName.Length > 2)
                    fz.nazwaPozycji3 = arrName[2];
                else
                    fz.nazwaPozycji3 = "";

                if (arrName.Length > 3)
                    fz.nazwaPozycji4 = arrName[3];
                else
                    fz.nazwaPozycji4 = "";

                if (arrName.Length > 4)
                    fz.nazwaPozycji5 = arrName[4];
                else
                    fz.nazwaPozycji5 = "";

                fz.jednostkaMiary = jednMiary;
                fz.ilosc = iloscNum;
                fz.cenaJednostkowa = cenajedn;
                // No discount is applied: both discount fields are 0 and the price after discount
                // equals the unit price. Net and VAT values are stored as passed; they are not
                // recomputed from quantity, price or rate.
                fz.upustProcent = 0;
                fz.upustWartosc = 0;
                fz.cenaPoUpuscie = cenajedn;
                fz.nettoWartosc = wartoscnettoPoz;
                fz.pozVat = tabvat.pozVat;
                fz.vatProcent = Convert.ToDecimal(tabvat.procVat);
                fz.vatWartosc = wartoscVat;
                fz.sWW = "";
                fz.syZak = 0;
                fz.syMag = 0;
                fz.syMat = "";
                fz.wyrCen = 0;
                fz.pozycjaZaliczkowa = false;
                // Price precision is fixed at two decimal places, matching the hundredths
                // conversion above.
                fz.cenIleMiejscDzies = 2;
                fz.nrLinii = fz.lp;
                fz.tekst = "";
                fz.oper = upr.Login;
                fz.dataCzas = DateTime.Now;

                // The link row copies the position key from fz. Its advance-payment reference
                // fields are zero or empty, and rozliczonaZaliczka is false.
                FAFaktPozDodInfo pdodinfo = new FAFaktPozDodInfo();
                pdodinfo.dataCzas = DateTime.Now;
                pdodinfo.lp = fz.lp;
                pdodinfo.lpZal = 0;
                pdodinfo.miesiacSprzedazy = fz.miesiacSprzedazy;
                pdodinfo.miesiacSprzedazyZal = 0;
                pdodinfo.nrFaktury = fz.nrFaktury;
                pdodinfo.nrFakturyZal = 0;
                pdodinfo.oper = upr.Login;
                pdodinfo.rejestrFaktur = fz.rejestrFaktur;
                pdodinfo.rejestrFakturZal = "";
                pdodinfo.rokSprzedazy = fz.rokSprzedazy;
                pdodinfo.rokSprzedazyZal = 0;
                pdodinfo.rozliczonaZaliczka = false;
                // kluczInfo starts with rsIdFaktPoz as text. When rsUjecieID is positive it gains
                // the same suffix as the header description, so 4711 with ujecie 7 and "Woda%W01"
                // gives "4711|Ujecie 7|Woda". The result passes through Left(30).
                string rsOpisFaktEx = rsIdFaktPoz.ToString();
                if (rsUjecieID > 0)
                {
                    rsOpisFaktEx += "|";
                    rsOpisFaktEx += "Ujecie " + rsUjecieID.ToString();
                    if (ujecieNazwaSz.Length > 0 && ujecieNazwaSz[0] != "")
                    {
                        rsOpisFaktEx += "|";
                        rsOpisFaktEx += ujecieNazwaSz[0];
                    }
                    else if (ujecieNazwa != "")
                    {
                        rsOpisFaktEx += "|";
                        rsOpisFaktEx += ujecieNazwa;
                    }
                }
                rsOpisFaktEx = rsOpisFaktEx.Left(30);
                pdodinfo.kluczInfo = rsOpisFaktEx;
                // Unlike the header method, this one opens the connection and the transaction
                // unconditionally. It always closes both, on success and on failure.
                try
                {
                    upr.DajDostepBd().OtworzPolaczenie();
                    upr.DajDostepBd().OtworzTransakcje();
                    fz.Dopisz();
                    pdodinfo.Dopisz();
                    upr.DajDostepBd().ZamknijTransakcje(true);
                    upr.DajDostepBd().ZamknijPolaczenie();

                    return 0;

                }
                catch (Exception ex)
                {
                    upr.DajDostepBd().ZamknijTransakcje(false);
                    upr.DajDostepBd().ZamknijPolaczenie();

                    if (diag)
                    {
                        OknaDialogowe.ErrorSzablon("Błąd zapisu faktury z RSAqua", "Błąd zapisu", ex);
                    }

                    return -100;
                }
            }
        }




        /// <summary>
        /// Replaces an invoice header by deleting the existing FAFaktNag and re-adding it through
        /// DopiszFakturaNaglowek, both inside one connection and transaction opened here. A
        /// negative result rolls back the transaction that holds the deletion; a zero result
        /// commits. Codes: -1 setup, -4 register, -11 header missing, any code from
        /// DopiszFakturaNaglowek, and -100 on an exception. Each failure path also writes a short
        /// marker line to the temp log.
        /// </summary>
        public int ModyfikujFakturaNaglowek(long rsIdFaktNag, string rejestr, int nrFaktury, int rok, int miesiac,
                            string dataSprzedazy, string dataWystawienia, string terminZaplaty, long kwota_w_groszach, long rsIdKth, long rsIdOdb,
                            string rsLogin, string rsOpisFakt, string tekstDodatkowy, int rsUjecieID, string ujecieNazwa)
        {
            try
            {
                using (System.IO.StreamWriter sw = GetTempLogWriter())
                {
                    sw.WriteLine("ModyfikujFakturaNaglowek_");
                    sw.Close();
                }
            }
            catch
            {
            }
            Uprawnienia upr = DajUprawnienia("RSA" + rsLogin.ToString());
            {

                try
                {
                    PrzygotujBazeIUprawnienia(upr);
                }
                catch
                {
                    try
                    {
                        using (System.IO.StreamWriter sw = GetTempLogWriter())
                        {
                            sw.WriteLine("ModyfikujFakturaNaglowek, błąd -1");
                            sw.Close();
                        }
                    }
                    catch
                    {
                    }
                    return -1;
                }

                XParGlob parglTmp = XParGlob.DajObiekt(-1, "000Diag");
                bool diag = false;
                try
                {
                    diag = parglTmp != null && parglTmp.aktywna && String.Equals(parglTmp.tekstParam, bool.TrueString, StringComparison.CurrentCultureIgnoreCase);
                }
                catch
                {
                }


                FARejFakt rejFakt = FARejFakt.DajObiekt(rejestr);
                if (rejFakt == null)
                {
                    if (diag)
                    {
                        OknaDialogowe.ErrorSzablon("Brak rejestru faktur '" + rejestr + "' w systemie NORREVIO", "Brak danych");
                    }
                    try
                    {
                        using (System.IO.StreamWriter sw = GetTempLogWriter())
                        {
                            sw.WriteLine("ModyfikujFakturaNaglowek, błąd -4");
                            sw.Close();
                        }
                    }
                    catch
                    {
                    }
                    return -4;
                }

                // The header is looked up with rejFakt.rejestrFaktur. A miss here returns -11 with
                // a log line but shows no dialog, even in diagnostic mode.
                FAFaktNag fn = FAFaktNag.DajObiekt(rejFakt.rejestrFaktur, nrFaktury, rok, miesiac);
                if (fn == null)
                {
                    try
                    {
                        using (System.IO.StreamWriter sw = GetTempLogWriter())
                        {
                            sw.WriteLine("ModyfikujFakturaNaglowek, błąd -11");
                            sw.Close();
                        }
                    }
                    catch
                    {
                    }
                    return -11;
                }
                int wynik = 0;
                try
                {
                    try
                    {
                        using (System.IO.StreamWriter sw = GetTempLogWriter())
                        {
                            sw.WriteLine("ModyfikujFakturaNaglowek-usuniecie faktury");
                            sw.Close();
                        }
                    }
                    catch
                    {
                    }

                    upr.DajDostepBd().OtworzPolaczenie();
                    upr.DajDostepBd().OtworzTransakcje();
                    // The delete runs first and inside the open transaction, so a failing re-add
                    // can still roll it back.
                    fn.Usun(false);
                    try
                    {
                        using (System.IO.StreamWriter sw = GetTempLogWriter())
                        {
                            sw.WriteLine("ModyfikujFakturaNaglowek-dopisanie nowej faktury");
                            sw.Close();
                        }
                    }
                    catch
                    {
                    }

                    // DopiszFakturaNaglowek repeats the setup and opens a connection only if none
                    // is open. Its return value decides the commit or rollback that follows.
                    wynik = DopiszFakturaNaglowek(rsIdFaktNag, rejestr, nrFaktury, rok, miesiac,
                        dataSprzedazy, dataWystawienia, terminZaplaty, kwota_w_groszach, rsIdKth, rsIdOdb,
                        rsLogin, rsOpisFakt, tekstDodatkowy, rsUjecieID, ujecieNazwa);
                    if (wynik < 0)
                    {
                        upr.DajDostepBd().ZamknijTransakcje(false);
                        upr.DajDostepBd().ZamknijPolaczenie();
                    }
                    else
                    {
                        upr.DajDostepBd().ZamknijTransakcje(true);
                        upr.DajDostepBd().ZamknijPolaczenie();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the delete or the re-add is logged with its full text,
                    // rolled back and reported as -100.
                    try
                    {
                        using (System.IO.StreamWriter sw = GetTempLogWriter())
                        {
                            sw.WriteLine("ModyfikujFakturaNaglowek-błąd przy usunięciu / dopisaniu: " + ex.ToString()) ;
                            sw.Close();
                        }
                    }
                    catch
                    {
                    }

                    upr.DajDostepBd().ZamknijTransakcje(false);
                    upr.DajDostepBd().ZamknijPolaczenie();

                    if (diag)
                    {
                        OknaDialogowe.ErrorSzablon("Błąd zapisu faktury z RSAqua", "Błąd zapisu", ex);
                    }
                    wynik = -100;
                }
                return wynik;
            }
        }


        /// <summary>
        /// Deletes the invoice linked to rsIdNag. It finds the FAFaktNagDodInfo row by the id
        /// string, loads the header by its key, stamps operator and time, then calls Usun(true); no
        /// connection or transaction is opened here. A failed setup shows a configuration dialog
        /// whatever the diagnostic flag, which has not been read at that point. Codes -2 and -3
        /// mark a missing link row or header, and -100 a delete that threw.
        /// </summary>
        public int UsunFaktura(long rsIdNag, string rsLogin)
        {
            try
            {
                using (System.IO.StreamWriter sw = GetTempLogWriter())
                {
                    sw.WriteLine("UsunFaktura");
                    sw.Close();
                }
            }
            catch
            {
            }
            Uprawnienia upr = DajUprawnienia("RSA" + rsLogin.ToString());

            {

                try
                {
                    PrzygotujBazeIUprawnienia(upr);
                }
                catch
                {
                    OknaDialogowe.ErrorSzablon("Błędna konfiguracja bazy danych. Należy skonfigurować", "Błędna konfiguracja");
                    return -1;
                }

                XParGlob parglTmp = XParGlob.DajObiekt(-1, "000Diag");
                bool diag = false;
                try
                {
                    diag = parglTmp != null && parglTmp.aktywna && String.Equals(parglTmp.tekstParam, bool.TrueString, StringComparison.CurrentCultureIgnoreCase);
                }
                catch
                {
                }

                FAFaktNagDodInfo fndi = FAFaktNagDodInfo.DajObiekt(rsIdNag.ToString());
                if (fndi == null)
                {
                    if (diag)
                    {
                        OknaDialogowe.ErrorSzablon("Nie odnaleziono faktury lub brak powiązania faktury NORREVIO z RSAqua", "Błędna konfiguracja");
                    }
                    return -2;
                }


                FAFaktNag fn = FAFaktNag.DajObiekt(fndi.rejestrFaktur, fndi.nrFaktury, fndi.rokSprzedazy, fndi.miesiacSprzedazy);
                if (fn == null)
                {
                    return -3;
                }

                fn.oper = upr.Login;
                fn.dataCzas = DateTime.Now;
                try
                {
                    fn.Usun(true);

                    return 0;
                }
                catch (Exception ex)
                {
                    ex.ToString();
                    return -100;
                }
            }
        }

        /// <summary>
        /// Uses the base class test permissions instead of a login. It returns -1 on a failed setup
        /// and 0 when no link row exists for rsIdNag. Otherwise it runs
        /// FAFaktNag.SprawdzSumyWgStawek on the linked header and returns 1, whatever that check
        /// does.
        /// </summary>
        public int SprawdzFaktura(long rsIdNag)
        {
            Uprawnienia upr = base.DajUprawnieniaTestowe();
            try
            {
                PrzygotujBazeIUprawnienia(upr);
            }
            catch
            {
                return -1;
            }

            XParGlob parglTmp = XParGlob.DajObiekt(-1, "000Diag");
            bool diag = false;
            try
            {
                diag = parglTmp != null && parglTmp.aktywna && String.Equals(parglTmp.tekstParam, bool.TrueString, StringComparison.CurrentCultureIgnoreCase);
            }
            catch
            {
            }

            FAFaktNagDodInfo fndi = FAFaktNagDodInfo.DajObiekt(rsIdNag.ToString());
            if (fndi == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Nie odnaleziono faktury lub brak powiązania faktury NORREVIO z RSAqua", "Błędna konfiguracja");
                }
                return 0;
            }
            FAFaktNag.SprawdzSumyWgStawek(FAFaktNag.DajObiekt(fndi.rejestrFaktur, fndi.nrFaktury, fndi.rokSprzedazy, fndi.miesiacSprzedazy));
            return 1;
        }


        /// <summary>
        /// Returns 1 when an FAFaktPozDodInfo row is found for rsIdPoz as text, 0 when none is, and
        /// -1 on a failed setup. It reads nothing beyond that link row.
        /// </summary>
        public int SprawdzPozycja(long rsIdPoz)
        {
            Uprawnienia upr = base.DajUprawnieniaTestowe();
            try
            {
                PrzygotujBazeIUprawnienia(upr);
            }
            catch
            {
                return -1;
            }

            XParGlob parglTmp = XParGlob.DajObiekt(-1, "000Diag");
            bool diag = false;
            try
            {
                diag = parglTmp != null && parglTmp.aktywna && String.Equals(parglTmp.tekstParam, bool.TrueString, StringComparison.CurrentCultureIgnoreCase);
            }
            catch
            {
            }

            FAFaktPozDodInfo fndi = FAFaktPozDodInfo.DajObiekt(rsIdPoz.ToString());
            if (fndi == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Nie odnaleziono faktury lub brak powiązania faktury NORREVIO z RSAqua", "Błędna konfiguracja");
                }
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Adds a correction header for the invoice linked to rsIdFaktNag. It resolves the rsIdKth
        /// records (-2, -3), the register (-4), the payment method from SPOSZAPSTART (-5, -6) and
        /// the invoice link row (-7), then copies the invoice key into the correction. The header
        /// and its FAKorNagDodInfo link row are written with the same conditional connection and
        /// transaction handling as DopiszFakturaNaglowek. That handling lets
        /// ModyfikujKorektaNaglowek wrap this method in its own transaction.
        /// </summary>
        public int DopiszKorektaNaglowek(long rsIdKorNag, long rsIdFaktNag, string rejestr, int nrKorekty, int rok, int miesiac,
            string dataKorekty, string terminZaplaty, long rsIdKth, string rsLogin, string rsOpisKor, string tekstDodatkowy, string przyczynaKorekty)
        {

            // As in the other methods, logging here is guarded, so an exception from this
            // logging does not leave the method.
            try
            {
                using (System.IO.StreamWriter sw = GetTempLogWriter())
                {
                    sw.WriteLine(String.Format("Korekta Nagłówek: rsIdKorNag='{0}', rsIdFaktNag='{1}', rejestr='{2}', nrKorekty='{3}', rok='{4}', miesiac='{5}', dataKorekty='{6}', terminZaplaty='{7}', rsIdKth='{8}', rsLogin='{9}', rsOpisKor='{10}', tekstDodatkowy='{11}', przyczynaKorekty='{12}'",
                        rsIdKorNag, rsIdFaktNag, rejestr, nrKorekty, rok, miesiac, dataKorekty, terminZaplaty, rsIdKth, rsLogin, rsOpisKor, tekstDodatkowy, przyczynaKorekty));
                    sw.Close();
                }
            }
            catch
            {
            }

            Uprawnienia upr = DajUprawnienia("RSA" + rsLogin.ToString());
            try
            {
                PrzygotujBazeIUprawnienia(upr);
            }
            catch
            {
                return -1;
            }

            XParGlob parglTmp = XParGlob.DajObiekt(-1, "000Diag");
            bool diag = false;
            try
            {
                diag = parglTmp != null && parglTmp.aktywna && String.Equals(parglTmp.tekstParam, bool.TrueString, StringComparison.CurrentCultureIgnoreCase);
            }
            catch
            {
            }


            // The party is resolved exactly as in DopiszFakturaNaglowek, with the same codes. Here
            // only this one party is used.
            XSlKthExtId x = XSlKthExtId.DajObiekt(rsIdKth.ToString(), 1);
            if (x == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Brak kontrahenta w systemie NORREVIO lub kontrahent ma błędne połączenie z kontrahentem systemu RSAqua", "Brak danych");
                }
                return -2;
            }


            XSlKth xSlKth = XSlKth.DajObiekt(x.sySlow, x.syKth);
            if (xSlKth == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Brak kontrahenta w systemie NORREVIO.", "Brak danych");
                }
                return -3;
            }

            FARejFakt rejFakt = FARejFakt.DajObiekt(rejestr);
            if (rejFakt == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Brak rejestru faktur '" + rejestr + "' w systemie NORREVIO", "Brak danych");
                }
                return -4;
            }

            FAParGlob fapgSPOSZAPSTART = FAParGlob.DajObiekt("SPOSZAPSTART");
            if (fapgSPOSZAPSTART == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Brak parametru 'SPOSZAPSTART' w systemie NORREVIO - Faktura", "Brak danych");
                }
                return -5;
            }

            XSposobyZaplaty xSpZapl = XSposobyZaplaty.DajObiekt(fapgSPOSZAPSTART.wartoscParam.Trim());
            if (xSpZapl == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Brak sposobu zapłaty '" + fapgSPOSZAPSTART.wartoscParam + "' zdefioniowanego w parametrze 'SPOSZAPSTART' w systemie NORREVIO - Faktura", "Brak danych");
                }
                return -6;
            }

            // The invoice must already be linked by DopiszFakturaNaglowek, whose czynszKlucz holds
            // rsIdFaktNag as text.
            FAFaktNagDodInfo fndif = FAFaktNagDodInfo.DajObiekt(rsIdFaktNag.ToString());
            if (fndif == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Nie odnaleziono faktury lub brak powiązania faktury NORREVIO z RSAqua", "Błędna konfiguracja");
                }
                return -7;
            }

            FAFaktNag fn = FAFaktNag.DajObiekt(fndif.rejestrFaktur, fndif.nrFaktury, fndif.rokSprzedazy, fndif.miesiacSprzedazy);


            XSlMiast xmiastPlatn = XSlMiast.DajObiekt(xSlKth.idPocztaMiejsc);
            string poczta = "";
            if (xmiastPlatn != null)
                poczta = xmiastPlatn.nMiasta;

            XSlMiast xmiastMiejsPlatn = XSlMiast.DajObiekt(xSlKth.idMiejscowosc);
            string miejscowosc = "";
            if (xmiastMiejsPlatn != null)
                miejscowosc = xmiastMiejsPlatn.nMiasta;


            XSlMiast xmiastOdb = XSlMiast.DajObiekt(xSlKth.idPocztaMiejsc);
            if (xmiastOdb != null)
            {
                string pocztao = xmiastOdb.nMiasta;
            }

            XSlMiast xmiastMiejsOdb = XSlMiast.DajObiekt(xSlKth.idMiejscowosc);
            if (xmiastMiejsOdb != null)
            {
                string miejscowosco = xmiastMiejsOdb.nMiasta;
            }


            // Null texts become empty strings, so the correction and its link row never store null
            // in these fields.
            if (tekstDodatkowy == null)
                tekstDodatkowy = "";
            if (rsOpisKor == null)
                rsOpisKor = "";
            if (przyczynaKorekty ==null)
                przyczynaKorekty="";

            // The correction's own key comes from the register record, nrKorekty, rok and miesiac.
            // The four invoice fields copy the key of the linked invoice header, and
            // DopiszKorektaPozycja later compares them with each position it corrects.
            FAKorNag kn = new FAKorNag();
            kn.rejestrKorekt = rejFakt.rejestrFaktur;
            kn.nrKorekty = nrKorekty;
            kn.formatNumeruKorekty = rejFakt.formatNumeruFaktury;
            kn.znakRozdzielajacy = rejFakt.znakRozdzielenia;
            kn.rokKorekty = rok;
            kn.miesiacKorekty = miesiac;
            kn.rejestrFaktur = fn.rejestrFaktur;
            kn.nrFaktury = fn.nrFaktury;
            kn.rokSprzedazy = fn.rokSprzedazy;
            kn.miesiacSprzedazy = fn.miesiacSprzedazy;
            // Both dates use the same exact dd-MM-yyyy parsing as the invoice header and throw
            // FormatException to the caller on a mismatch.
            kn.dataKorekty = DateTime.ParseExact(dataKorekty, "dd-MM-yyyy", CultureInfo.InvariantCulture);
            kn.sposobZaplaty = xSpZapl.symbolZaplaty;
            kn.nazwaSposobuZaplaty = xSpZapl.nazwa;
            kn.typZaplaty = xSpZapl.czyTermin.Value ? "T" : "G";
            kn.terminZaplaty = DateTime.ParseExact(terminZaplaty, "dd-MM-yyyy", CultureInfo.InvariantCulture);
            kn.wystawilUpowazniony = "";
            kn.wydrukowano = false;
            kn.przyczynaKorekty = przyczynaKorekty;
            kn.przetranDoFK = false;
            kn.platnikSySlow = xSlKth.sySlow;
            kn.platnikSyKth = xSlKth.syKth;
            kn.platnikTypKth = xSlKth.typKth;
            kn.platnikSyKraj = xSlKth.syKraj;
            kn.platnikNaSkrKth = xSlKth.naSkrKth;
            kn.platnikNaKth1 = xSlKth.naKth1;
            kn.platnikNaKth2 = xSlKth.naKth2;
            kn.platnikNaKth3 = xSlKth.naKth3;
            kn.platnikNaKth4 = xSlKth.naKth4;
            kn.platnikNaKth5 = xSlKth.naKth5;
            kn.platnikNaKth6 = xSlKth.naKth6;
            kn.platnikKodPoczt = xSlKth.kodPoczt;
            kn.platnikPoczta = poczta;
            kn.platnikMiejscowosc = miejscowosc;
            kn.platnikUlica = xSlKth.ulica;
            kn.platnikNrDomu = xSlKth.nrDomu;
            kn.platnikNrLokalu = xSlKth.nrLokalu;
            kn.platnikNIP = xSlKth.nIP;
            kn.pole60 = "";
            kn.tekstDodatkowy = tekstDodatkowy;
            kn.oper = upr.Login;
            kn.dataCzas = DateTime.Now;

            FAKorNagDodInfo knDodInfo = new FAKorNagDodInfo();
            knDodInfo.rejestrKorekt = rejestr;
            knDodInfo.nrKorekty = nrKorekty;
            knDodInfo.rokKorekty = rok;
            knDodInfo.miesiacKorekty = miesiac;
            // extKlucz holds rsIdKorNag as text. DopiszKorektaPozycja, ModyfikujKorektaNaglowek,
            // UsunKorekta and SprawdzKorekta pass this same form to FAKorNagDodInfo.DajObiekt.
            knDodInfo.extKlucz = rsIdKorNag.ToString();
            knDodInfo.extInfo = rsOpisKor;
            knDodInfo.oper = upr.Login;
            knDodInfo.dataCzas = DateTime.Now;
            
            int wynik = 0;
            // This follows the same rule as the invoice header. Only a connection opened here is
            // closed here, and commit or rollback happens only when OtworzTransakcje returned
            // true.
            bool zamkncPol = false;
            if (!upr.DajDostepBd().CzyOtwarta())
            {
                upr.DajDostepBd().OtworzPolaczenie();
                zamkncPol = true;
            }
            bool zamkncTrans = upr.DajDostepBd().OtworzTransakcje();
            try
            {
                kn.Dopisz();
                knDodInfo.Dopisz();
                if (zamkncTrans)
                    upr.DajDostepBd().ZamknijTransakcje(true);

                if (zamkncPol)
                    upr.DajDostepBd().ZamknijPolaczenie();

            }
            catch (Exception ex)
            {
                if (zamkncTrans)
                    upr.DajDostepBd().ZamknijTransakcje(false);

                if (zamkncPol)
                    upr.DajDostepBd().ZamknijPolaczenie();

                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Błąd zapisu faktury z RSAqua", "Błąd zapisu", ex);
                }
                wynik = -100;
            }
            return wynik;
        }



        /// <summary>
        /// Adds one correction position for an existing invoice position. It needs the correction
        /// link row and header (-2, -3), the invoice position link row and record (-4, -5), a match
        /// between them (-6) and a VAT rate for the correction's period (-7). Quantity and price
        /// are stored as given, while net and VAT are stored as differences from the original
        /// position. -1 means a failed setup, -100 a failed write, and 0 success.
        /// </summary>
        public int DopiszKorektaPozycja(long rsIdKorNag, long rsIdKorPoz, long rsIdFaktPoz, long wartVat_w_groszach, long cenaJedn_w_groszach, long wartoscNetto_w_groszach,
                    long ilosc_razy_100000, string jednMiary, string nazwa, int vat, string rsLogin)
        {
            try
            {
                using (System.IO.StreamWriter sw = GetTempLogWriter())
                {
                    sw.WriteLine(String.Format("Korekta Pozycja: rsIdKorNag='{0}', rsIdKorPoz='{1}', rsIdFaktPoz='{2}', wartVat_w_groszach='{3}', cenaJedn_w_groszach='{4}', wartoscNetto_w_groszach='{5}', ilosc_razy_100000='{6}', jednMiary='{7}', nazwa='{8}', vat='{9}', rsLogin='{10}'",
                        rsIdKorNag, rsIdKorPoz, rsIdFaktPoz, wartVat_w_groszach, cenaJedn_w_groszach, wartoscNetto_w_groszach, ilosc_razy_100000, jednMiary, nazwa, vat, rsLogin));
                    sw.Close();
                }
            }
            catch
            {
            }

            // Values are scaled as in DopiszFakturaPozycja: the quantity is divided by 100000 and
            // each money value by 100.
            decimal iloscNum = Convert.ToDecimal(ilosc_razy_100000) / 100000;
            decimal wartoscnettoPoz = Convert.ToDecimal(wartoscNetto_w_groszach)/100;
            decimal cenajedn = Convert.ToDecimal(cenaJedn_w_groszach) / 100;
            decimal wartoscVat = Convert.ToDecimal(wartVat_w_groszach) / 100;

            Uprawnienia upr = DajUprawnienia("RSA" + rsLogin.ToString());
            try
            {
                PrzygotujBazeIUprawnienia(upr);
            }
            catch
            {
                return -1;
            }

            XParGlob parglTmp = XParGlob.DajObiekt(-1, "000Diag");
            bool diag = false;
            try
            {
                diag = parglTmp != null && parglTmp.aktywna && String.Equals(parglTmp.tekstParam, bool.TrueString, StringComparison.CurrentCultureIgnoreCase);
            }
            catch
            {
            }

            // The correction header is found in two steps: first the link row by rsIdKorNag as
            // text, then FAKorNag by the key stored in that row.
            FAKorNagDodInfo kndi = FAKorNagDodInfo.DajObiekt(rsIdKorNag.ToString());
            if (kndi == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Nie odnaleziono faktury lub brak powiązania faktury NORREVIO z RSAqua", "Błędna konfiguracja");
                }
                return -2;
            }
            FAKorNag faktNag = FAKorNag.DajObiekt(kndi.rejestrKorekt, kndi.nrKorekty, kndi.rokKorekty, kndi.miesiacKorekty);
            if (faktNag == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Nie odnaleziono faktury w systemie NORREVIO", "Błędna konfiguracja");
                }
                return -3;
            }

            // The invoice position is found through its link row by rsIdFaktPoz as text, then by
            // the full key plus the stored ordinal lp.
            FAFaktPozDodInfo fndi = FAFaktPozDodInfo.DajObiekt(rsIdFaktPoz.ToString());
            if (fndi == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Nie odnaleziono faktury lub brak powiązania faktury NORREVIO z RSAqua", "Błędna konfiguracja");
                }
                return -4;
            }


            FAFaktPoz faktPoz = FAFaktPoz.DajObiekt(fndi.rejestrFaktur, fndi.nrFaktury, fndi.rokSprzedazy, fndi.miesiacSprzedazy, fndi.lp);
            if (faktPoz == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Nie odnaleziono faktury w systemie NORREVIO", "Błędna konfiguracja");
                }
                return -5;
            }

            // The position must belong to the invoice that the correction header was created for.
            // A mismatch in register, number, year or month returns -6 without a dialog. The
            // position's year is read through Value, so a null year throws.
            if (faktPoz.rejestrFaktur != faktNag.rejestrFaktur ||
                faktPoz.nrFaktury != faktNag.nrFaktury ||
                faktPoz.rokSprzedazy.Value != faktNag.rokSprzedazy ||
                faktPoz.miesiacSprzedazy != faktNag.miesiacSprzedazy)
            {
                return -6;
            }

            // The VAT period starts from the first day of the correction's month, not the
            // invoice's month. The vat code maps to a rate symbol as in DopiszFakturaPozycja, and
            // the link row's year and month must be set for the Value reads.
            XOkresy okr = XOkresy.DajOkresDlaDaty(new DateTime(kndi.rokKorekty.Value, kndi.miesiacKorekty.Value, 1), true);
            XTabVat tabvat = null;
            switch (vat)
            {
                case -2:
                    tabvat = XTabVat.DajObiekt(okr.okresO, "NO-S");
                    break;
                case -1:
                    tabvat = XTabVat.DajObiekt(okr.okresO, "ZW");
                    break;
                default:
                    tabvat = XTabVat.DajObiekt(okr.okresO, string.Format("{0}%", vat));
                    break;
            }

            if (tabvat == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Brak stawki VAT w systemie NORREVIO", "Błędna konfiguracja");
                }
                return -7;
            }

            string[] arrName = nazwa.SplitWordWise(100);
            FAKorPoz kz = new FAKorPoz();
            kz.rejestrKorekt = kndi.rejestrKorekt;
            kz.nrKorekty = kndi.nrKorekty;
            kz.rokKorekty = kndi.rokKorekty;
            kz.miesiacKorekty = kndi.miesiacKorekty;
            // The correction position takes the corrected position's ordinal, so both share lp. It
            // also copies that position's price-list codes and name, while the item name is split
            // from nazwa.
            kz.lp = fndi.lp;
            kz.kodCennika = faktPoz.kodCennika;
            kz.nazwaCennika = faktPoz.nazwaCennika;
            kz.kodPozycjiCennikowej = faktPoz.kodPozycjiCennikowej;
            if (arrName.Length > 0)
                kz.nazwaPozycji1 = arrName[0];
            else
                kz.nazwaPozycji1 = "";

            if (arrName.Length > 1)
                kz.nazwaPozycji2 = arrName[1];
            else
                kz.nazwaPozycji2 = "";

            if (arrName.Length > 2)
                kz.nazwaPozycji3 = arrName[2];
            else
                kz.nazwaPozycji3 = "";

            if (arrName.Length > 3)
                kz.nazwaPozycji4 = arrName[3];
            else
                kz.nazwaPozycji4 = "";

            if (arrName.Length > 4)
                kz.nazwaPozycji5 = arrName[4];
            else
                kz.nazwaPozycji5 = "";

            kz.jednostkaMiary = jednMiary;
            kz.ilosc = iloscNum;
            kz.cena = cenajedn;
            // Net and VAT are stored as deltas: the new value minus the original position's value.
            // For example, an original net of 100.00 and an incoming 8000 hundredths give 80.00 -
            // 100.00 = -20.00, and an unchanged value gives 0. The original values are read
            // through Value, so they must be set.
            kz.nettoWartosc = wartoscnettoPoz - faktPoz.nettoWartosc.Value;
            kz.pozVat = tabvat.pozVat;
            kz.vatProcent = Convert.ToDecimal(tabvat.procVat);
            kz.vatWartosc = wartoscVat - faktPoz.vatWartosc.Value;
            kz.sWW = "";
            kz.syZak =0;
            kz.syMag =0;
            kz.syMat ="";
            kz.wyrCen = 0;

            kz.oper = upr.Login;
            kz.dataCzas = DateTime.Now;

            FAKorPozDodInfo kzdodinfo = new FAKorPozDodInfo();
            kzdodinfo.dataCzas = DateTime.Now;
            kzdodinfo.lp = kz.lp;
            kzdodinfo.miesiacKorekty = kz.miesiacKorekty;
            kzdodinfo.nrKorekty = kz.nrKorekty;
            kzdodinfo.oper = upr.Login;
            kzdodinfo.rejestrKorekt = kz.rejestrKorekt;
            kzdodinfo.rokKorekty = kz.rokKorekty;
            // extKlucz stores rsIdFaktPoz, the id of the corrected invoice position, as text;
            // extInfo stays empty.
            kzdodinfo.extKlucz = rsIdFaktPoz.ToString();
            kzdodinfo.extInfo = "";
            // The connection and the transaction are opened and closed unconditionally here, as in
            // DopiszFakturaPozycja.
            try
            {
                upr.DajDostepBd().OtworzPolaczenie();
                upr.DajDostepBd().OtworzTransakcje();
                kz.Dopisz();
                kzdodinfo.Dopisz();
                upr.DajDostepBd().ZamknijTransakcje(true);
                upr.DajDostepBd().ZamknijPolaczenie();

                return 0;

            }
            catch (Exception ex)
            {
                upr.DajDostepBd().ZamknijTransakcje(false);
                upr.DajDostepBd().ZamknijPolaczenie();

                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Błąd zapisu faktury z RSAqua", "Błąd zapisu", ex);
                }
                
                return -100;
            }

        }


        /// <summary>
        /// Replaces a correction header by deleting the existing correction and re-adding it
        /// through DopiszKorektaNaglowek, inside one connection and transaction opened here. It
        /// commits on a non-negative result and rolls back otherwise. Codes: -1 setup, whatever
        /// DopiszKorektaNaglowek returns, and -100 on an exception.
        /// </summary>
        public int ModyfikujKorektaNaglowek(long rsIdKorNag, long rsIdFaktNag, string rejestr, int nrKorekty, int rok, int miesiac,
            string dataKorekty, string terminZaplaty, long rsIdKth, string rsLogin, string rsOpisKor, string tekstDodatkowy, string przyczynaKorekty)
        {
            try
            {
                using (System.IO.StreamWriter sw = GetTempLogWriter())
                {
                    sw.WriteLine(String.Format("ModyfikujKorektaNaglowek rsIdKorNag={0} rsIdFaktNag={1} rejestr={2} nrKorekty={3} rok={4} miesiac={5} dataKorekty={6} terminZaplaty={7} rsIdKth={8} rsLogin={9} rsOpisKor={10} testkDodatkowy={11} przyczynaKorekty={12}",
                        rsIdKorNag, rsIdFaktNag, rejestr, nrKorekty, rok, miesiac, dataKorekty, terminZaplaty, rsIdKth, rsLogin, rsOpisKor, tekstDodatkowy, przyczynaKorekty));
                    sw.Close();
                }
            }
            catch
            {
            }
            Uprawnienia upr = DajUprawnienia("RSA" + rsLogin.ToString());
            try
            {
                PrzygotujBazeIUprawnienia(upr);
            }
            catch
            {
                try
                {
                    using (System.IO.StreamWriter sw = GetTempLogWriter())
                    {
                        sw.WriteLine("ModyfikujKorektaNaglowek, błąd -1");
                        sw.Close();
                    }
                }
                catch
                {
                }
                return -1;
            }

            XParGlob parglTmp = XParGlob.DajObiekt(-1, "000Diag");
            bool diag = false;
            try
            {
                diag = parglTmp != null && parglTmp.aktywna && String.Equals(parglTmp.tekstParam, bool.TrueString, StringComparison.CurrentCultureIgnoreCase);
            }
            catch
            {
            }

            // fakturaWymagana is a local fixed at false, so each guarded return below is skipped
            // and missing link rows or records do not stop the method. The codes -7 and -8 are
            // reached only while this value is true.
            bool fakturaWymagana = false;

            {
                FAFaktNagDodInfo fndi = FAFaktNagDodInfo.DajObiekt(rsIdFaktNag.ToString());
                if (fndi == null && fakturaWymagana)
                {
                    if (diag)
                    {
                        OknaDialogowe.ErrorSzablon("Nie odnaleziono faktury lub brak powiązania faktury NORREVIO z RSAqua", "Błędna konfiguracja");
                    }
                    try
                    {
                        using (System.IO.StreamWriter sw = GetTempLogWriter())
                        {
                            sw.WriteLine("ModyfikujKorektaNaglowek, błąd -7");
                            sw.Close();
                        }
                    }
                    catch
                    {
                    }
                    return -7;
                }

                FAKorNagDodInfo kndi = FAKorNagDodInfo.DajObiekt(rsIdKorNag.ToString());
                if (kndi == null && fakturaWymagana)
                {
                    if (diag)
                    {
                        OknaDialogowe.ErrorSzablon("Nie odnaleziono korekty lub brak powiązania korekkty NORREVIO z RSAqua", "Błędna konfiguracja");
                    }
                    try
                    {
                        using (System.IO.StreamWriter sw = GetTempLogWriter())
                        {
                            sw.WriteLine("ModyfikujKorektaNaglowek, błąd -8");
                            sw.Close();
                        }
                    }
                    catch
                    {
                    }
                    return -8;
                }

                FAKorNag fkn = null;
                FAFaktNag fn = null;

                // Records are loaded only when their link row was found, so fkn and fn stay null
                // otherwise. The correction key fields are read through Value here.
                if (kndi != null)
                    fkn = FAKorNag.DajObiekt(kndi.rejestrKorekt, kndi.nrKorekty.Value, kndi.rokKorekty.Value, kndi.miesiacKorekty.Value);

                if (fndi != null)
                    fn = FAFaktNag.DajObiekt(fndi.rejestrFaktur, fndi.nrFaktury, fndi.rokSprzedazy, fndi.miesiacSprzedazy);

                if (fn == null && fakturaWymagana)
                {
                    if (diag)
                    {
                        OknaDialogowe.ErrorSzablon("Nie odnaleziono faktury lub brak powiązania faktury NORREVIO z RSAqua", "Błędna konfiguracja");
                    }
                    try
                    {
                        using (System.IO.StreamWriter sw = GetTempLogWriter())
                        {
                            sw.WriteLine("ModyfikujKorektaNaglowek, błąd -7");
                            sw.Close();
                        }
                    }
                    catch
                    {
                    }
                    return -7;
                }
                if (fkn == null && fakturaWymagana)
                {
                    if (diag)
                    {
                        OknaDialogowe.ErrorSzablon("Nie odnaleziono korekty lub brak powiązania korekkty NORREVIO z RSAqua", "Błędna konfiguracja");
                    }
                    try
                    {
                        using (System.IO.StreamWriter sw = GetTempLogWriter())
                        {
                            sw.WriteLine("ModyfikujKorektaNaglowek, błąd -8");
                            sw.Close();
                        }
                    }
                    catch
                    {
                    }
                    return -8;
                }
                int wynik = 0;
                // Here the connection and the transaction are opened unconditionally.
                // DopiszKorektaNaglowek then sees an open connection and does not close it.
                try
                {
                    upr.DajDostepBd().OtworzPolaczenie();
                    upr.DajDostepBd().OtworzTransakcje();
                    // The delete has its own try. With fakturaWymagana false, any exception is
                    // swallowed, including the one raised when fkn is null. A call for a
                    // correction with no existing record therefore still goes on to add it.
                    try
                    {
                        fkn.Usun();
                    }
                    catch (Exception)
                    {
                        if (fakturaWymagana)
                            throw;
                    }

                    wynik = DopiszKorektaNaglowek(rsIdKorNag, rsIdFaktNag, rejestr, nrKorekty, rok, miesiac,
                        dataKorekty, terminZaplaty, rsIdKth, rsLogin, rsOpisKor, tekstDodatkowy, przyczynaKorekty);
                    if (wynik < 0)
                    {
                        upr.DajDostepBd().ZamknijTransakcje(false);
                        upr.DajDostepBd().ZamknijPolaczenie();
                    }
                    else
                    {
                        upr.DajDostepBd().ZamknijTransakcje(true);
                        upr.DajDostepBd().ZamknijPolaczenie();
                    }
                }
                catch (Exception ex)
                {
                    upr.DajDostepBd().ZamknijTransakcje(false);
                    upr.DajDostepBd().ZamknijPolaczenie();

                    if (diag)
                    {
                        OknaDialogowe.ErrorSzablon("Błąd zapisu faktury z RSAqua", "Błąd zapisu", ex);
                    }
                    wynik = -100;
                }
                return wynik;
            }
        }


        /// <summary>
        /// Deletes the correction linked to rsIdKorNag after stamping operator and time; no
        /// connection or transaction is opened here. Codes: -1 setup, -2 no link row, -3 no
        /// correction record, -100 when Usun throws (with a dialog in diagnostic mode), 0 success.
        /// </summary>
        public int UsunKorekta(long rsIdKorNag, string rsLogin)
         {
            try
            {
                using (System.IO.StreamWriter sw = GetTempLogWriter())
                {
                    sw.WriteLine("UsunKorekta");
                    sw.Close();
                }
            }
            catch
            {
            }
            Uprawnienia upr = DajUprawnienia("RSA" + rsLogin.ToString());
            try
            {
                PrzygotujBazeIUprawnienia(upr);
            }
            catch
            {
                return -1;
            }

            XParGlob parglTmp = XParGlob.DajObiekt(-1, "000Diag");
            bool diag = false;
            try
            {
                diag = parglTmp != null && parglTmp.aktywna && String.Equals(parglTmp.tekstParam, bool.TrueString, StringComparison.CurrentCultureIgnoreCase);
            }
            catch
            {
            }

            FAKorNagDodInfo kndi = FAKorNagDodInfo.DajObiekt(rsIdKorNag.ToString());
            if (kndi == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Nie odnaleziono faktury lub brak powiązania faktury NORREVIO z RSAqua", "Błędna konfiguracja");
                }
                return -2;
            }


            FAKorNag fkn = FAKorNag.DajObiekt(kndi.rejestrKorekt, kndi.nrKorekty, kndi.rokKorekty, kndi.miesiacKorekty);
            if (fkn == null)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Nie odnaleziono korekty lub brak powiązania korekty NORREVIO z RSAqua", "Błędna konfiguracja");
                }
                return -3;
            }

            fkn.oper = upr.Login;
            fkn.dataCzas = DateTime.Now;
            try
            {
                fkn.Usun();

                return 0;
            }
            catch (Exception ex)
            {
                if (diag)
                {
                    OknaDialogowe.ErrorSzablon("Błąd zapisu faktury z RSAqua", "Błąd zapisu", ex);
                }
                return -100;
            }
        }


        /// <summary>
        /// Checks only whether a correction link row exists for rsIdKorNag: 1 if found, 0 if not,
        /// -1 on a failed setup. It uses the base class test permissions and shows no dialog.
        /// </summary>
        public int SprawdzKorekta(long rsIdKorNag)
        {
            Uprawnienia upr = base.DajUprawnieniaTestowe();
            try
            {
                PrzygotujBazeIUprawnienia(upr);
            }
            catch
            {
                return -1;
            }

            FAKorNagDodInfo kndi = FAKorNagDodInfo.DajObiekt(rsIdKorNag.ToString());
            if (kndi == null)
            {
                return 0;
            }

            return 1;
        }


        /// <summary>
        /// Runs the same existence check for a correction position link row, looked up by
        /// rsIdKorPoz as text.
        /// </summary>
        public int SprawdzKorektaPozycja(long rsIdKorPoz)
        {
            Uprawnienia upr = base.DajUprawnieniaTestowe();
            try
            {
                PrzygotujBazeIUprawnienia(upr);
            }
            catch
            {
                return -1;
            }

            FAKorPozDodInfo kndi = FAKorPozDodInfo.DajObiekt(rsIdKorPoz.ToString());
            if (kndi == null)
            {
                return 0;
            }

            return 1;
        } 

    }
}
