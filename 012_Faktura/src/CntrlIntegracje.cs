/*
 * Sends contractors to the MDF SOAP service and fetches a month's issued invoices from it, then
 * posts each fetched invoice into the document tables. The two entry methods open modal forms, and
 * each form receives this controller. Each service call builds a fresh client whose address comes
 * from a module parameter and whose security mode follows that address's scheme, and it runs the
 * call with the synchronization context cleared. KsiegujFakture writes a header and then one line
 * per invoice item, and Sumuj adds each line's amounts into the header's per-rate totals and saves
 * the header again. Failures come back as an error message string, a null array or false, or are
 * shown in message boxes.
 */
namespace Faktura
{
    using Infra;
    using Infra.XInfra;
    using System;
    using System.ServiceModel;
    using System.Threading;
    using System.Windows.Forms;
    using Faktura.Integracje;
    using Infra.Formy;

    /// <summary>
    /// Holds the permissions and period passed in by the caller. The period's okresO selects which
    /// VAT table rows are used while posting.
    /// </summary>
    [InfraExecutable("Infra", "FAKTURA"), DbVersion(5, 0x4f)]
    internal class CntrlIntegracje
    {
        private Infra.Bezpieczenstwo.Uprawnienia upr;
        private XOkresy okres;
        /// <summary>
        /// Replaced by a new client on every service call, so it holds only the client of the most
        /// recent call.
        /// </summary>
        private MDF.WebAPISoapClient mdf;
        public string kthOd = "";
        public string kthDo = "";

        public CntrlIntegracje(Infra.Bezpieczenstwo.Uprawnienia pUpr, XOkresy okres)
        {
            this.upr = pUpr;
            this.okres = okres;
        }

        /// <summary>
        /// Creates a new controller on every call; nothing is cached between calls.
        /// </summary>
        public static CntrlIntegracje DajUchwyt(Infra.Bezpieczenstwo.Uprawnienia pUpr, XOkresy okres)
        {
            return new CntrlIntegracje(pUpr, okres);
        }

        [InfraExecutable("FAKT", "FAKTURA: Export kontrahentów do MDF"), InfraPerm("FAKT", "FAKTURY", "KSIEGOWANIE")]
        public void KontraheciDoMDF()
        {
            // The using block disposes the form once the modal dialog closes.
            using (FrmKontrahenciDoMDF frmKontrahenciDoMDF = new FrmKontrahenciDoMDF(this))
            {
                frmKontrahenciDoMDF.ShowDialog();
            }
        }

        [InfraExecutable("FAKT", "Pobranie faktur z MDF"), InfraPerm("FAKT", "FAKTURY", "KSIEGOWANIE")]
        public void FakturyZMDFDoERP()
        {
            using (FrmWczytajFakturyMDF frmWczytajFakturyMDF = new FrmWczytajFakturyMDF(this))
            {
                frmWczytajFakturyMDF.ShowDialog();
            }
        }

        /// <summary>Adres usługi MDF: parametr MDFADRES modułu, a bez niego adres usługi produkcyjnej</summary>
        private static string AdresMDF()
        {
            // The null-conditional access turns a missing parameter object into null. A null,
            // empty or whitespace value then falls back to the built-in address, and a configured
            // value is trimmed of surrounding spaces.
            string adres = FAParGlob.DajObiekt("MDFADRES")?.wartoscParam;
            return string.IsNullOrWhiteSpace(adres) ? "https://www.mojadobrafirma.pl/WebAPI.asmx" : adres.Trim();
        }

        /// <summary>Zabezpieczenie transportu dla adresu https, bez zabezpieczenia dla http</summary>
        private static BasicHttpSecurityMode BezpieczenstwoMDF(EndpointAddress adres)
        {
            // An https address gets transport security and an http address gets none. Uri.Scheme
            // is lower case, so the comparison with the constant does not depend on how the
            // address was typed.
            return adres.Uri.Scheme == Uri.UriSchemeHttps ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None;
        }

        /// <summary>
        /// Wywołanie usługi MDF bez kontekstu synchronizacji okna: pod Mono klient WCF wywołany w wątku okna
        /// odsyła część swojej pracy do tego kontekstu, który sam blokuje, i czeka wtedy cały limit czasu
        /// </summary>
        private static T BezKontekstuOkna<T>(Func<T> wywolanie)
        {
            // The current context is saved first so the finally block can restore it even when the
            // call throws.
            SynchronizationContext kontekst = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try { return wywolanie(); }
            finally { SynchronizationContext.SetSynchronizationContext(kontekst); }
        }

        public string KontrahentDoMDF(string MDFUser, string MDFUserPassword, string MDFAPIUser, string MDFAPIUserPassword, XSlKth kontrah)
        {
            try
            {
                // The client is rebuilt here on every call, so a changed address parameter takes
                // effect on the next export.
                EndpointAddress endpointAddress = new EndpointAddress(AdresMDF());
                BasicHttpBinding basicHttpBinding = new BasicHttpBinding(BezpieczenstwoMDF(endpointAddress));
                this.mdf = new MDF.WebAPISoapClient(basicHttpBinding, endpointAddress);
                // Builds the street line from street, house number and, only when present, the
                // unit number. For example, street "Polna", house "5" and unit "2" give "Polna 5
                // 2", and with no unit the result is "Polna 5".
                string pUlica = kontrah.ulica + " " + kontrah.nrDomu + ((!string.IsNullOrWhiteSpace(kontrah.nrLokalu)) ? (" " + kontrah.nrLokalu) : "");
                string nMiasta = XSlMiast.DajObiekt(kontrah.idPocztaMiejsc).nMiasta;
                string nMiejscowosci = XSlMiast.DajObiekt(kontrah.idMiejscowosc).nMiasta;
                // The postal town and the locality both come from the town dictionary. When their
                // names differ, the locality is put in front of the street line, and the postal
                // town goes with the postal code.
                if (nMiasta != nMiejscowosci)
                {
                    pUlica = nMiejscowosci + " " + pUlica;
                }
                // NIPKlucz carries the contractor's symbol, and Email is always sent empty.
                MDF.MDFKontrahent kontrahMDF = new MDF.MDFKontrahent
                {
                    Identyfikator = kontrah.DajNazweSkr(),
                    NazwaPelna = kontrah.DajNazwePelna(),
                    Ulica_NrDomu = pUlica,
                    Kod_Miejscowosc = kontrah.kodPoczt + " " + nMiasta,
                    NIP = kontrah.nIP,
                    NIPKlucz = kontrah.syKth,
                    Email = ""
                };
                string odpowiedz = BezKontekstuOkna(() => this.mdf.MDFDopiszModyfikujKontrahenta(MDFUser, MDFUserPassword, MDFAPIUser, MDFAPIUserPassword, kontrahMDF));
                // The reply is compared case-insensitively against the two success words. Any
                // other reply is shown to the user, but the method still returns an empty string,
                // so only exceptions reach the caller's return value.
                if (odpowiedz.ToUpper() != "ZMODYFIKOWANO" && odpowiedz.ToUpper() != "DOPISANO")
                {
                    MessageBox.Show("Błąd podczas eksportu kontrahenta " + kontrah.syKth + ": " + odpowiedz);
                }
            }
            catch (Exception ex)
            {
                // An empty return value therefore means no exception occurred.
                return ex.Message;
            }
            return "";
        }

        public MDF.MDFFaktura[] DajFakturyMDF(string MDFUser, string MDFUserPassword, string MDFAPIUser, string MDFAPIUserPassword, string rejestr, int mies, int rok)
        {
            MDF.MDFFaktura[] array = null;
            try
            {
                EndpointAddress remoteAddress = new EndpointAddress(AdresMDF());
                BasicHttpBinding binding = new BasicHttpBinding(BezpieczenstwoMDF(remoteAddress));
                this.mdf = new MDF.WebAPISoapClient(binding, remoteAddress);
                // Every fetched invoice is posted before the array is returned. The bool from
                // KsiegujFakture is not checked, so invoices that were skipped or failed are still
                // in the returned array.
                array = BezKontekstuOkna(() => this.mdf.MDFDajFakturyWystawioneWMiesiacu(MDFUser, MDFUserPassword, MDFAPIUser, MDFAPIUserPassword, mies, rok, rejestr));
                MDF.MDFFaktura[] array2 = array;
                for (int i = 0; i < array2.Length; i++)
                {
                    MDF.MDFFaktura f = array2[i];
                    this.KsiegujFakture(f);
                }
            }
            catch (Exception)
            {
                // Any exception, whether from the service call or from posting, gives null, even
                // if some invoices were already posted.
                return null;
            }
            return array;
        }

        private bool KsiegujFakture(MDF.MDFFaktura f)
        {
            // The exchange rate is fixed at 1 because every document is written in PLN.
            int kurs = 1;
            // krok is raised as posting goes on and is shown in the error message.
            int krok = 0;
            FARejFakt fARejFakt = FARejFakt.DajObiekt(f.rejestr);
            bool rejWalut = fARejFakt.rejWalut.Value;
            FAFaktNag fAFaktNag = new FAFaktNag
            {
                nrFaktury = f.nrFaktury.Value,
                rejestrFaktur = f.rejestr,
                miesiacSprzedazy = f.miesSprzedazy.Value,
                rokSprzedazy = f.rokSprzedazy.Value,
                znakRozdzielajacy = fARejFakt.znakRozdzielenia,
                formatNumeruFaktury = fARejFakt.formatNumeruFaktury
            };
            // dajNrDokum becomes the proof number, the info6 field and the number in messages. The
            // text form of the number is used both as the document number and as the pair number.
            string dajNrDokum = fAFaktNag.DajNrDokum();
            string nrDokumentu = fAFaktNag.DajNrFaktText();
            string nrPary = fAFaktNag.DajNrFaktText();
            krok = 1;
            FARejNrSyst fARejNrSyst = FARejNrSyst.DajObiekt(f.rejestr);
            if (fARejNrSyst == null)
            {
                MessageBox.Show("Brak definicji numeru systemu dla rejestru faktur " + f.rejestr, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            char nrSystemu = fARejNrSyst.nrSystemu.Value;
            // The year, document kind 'S', system number and document number together find any
            // earlier posting of the same invoice.
            XIDokDoD xIDokDoD = XIDokDoD.DajObiekt(f.rokSprzedazy.Value, 'S', nrSystemu, nrDokumentu);
            // A header that exists but has zero gross in both currencies counts as an incomplete
            // earlier posting. It is deleted and posted again. A header with a non-zero gross ends
            // at the "already posted" message below.
            if (xIDokDoD == null || (xIDokDoD.kwotaBrutto.Value == 0m && xIDokDoD.kwotaBruttoWal == 0))
            {
                xIDokDoD?.Usun();
                MDF.MDFPozycjaFaktury[] pozycje = f.pozycje;
                // An invoice without items writes nothing and returns false.
                if (pozycje.Length == 0)
                {
                    return false;
                }
                string uwagi = "";
                string vAT = "VAT";
                string rejestr = f.rejestr;
                try
                {
                    // All totals start at zero so Sumuj can build them up line by line.
                    xIDokDoD = new XIDokDoD();
                    krok = 2;
                    xIDokDoD.analityka = f.platnikNazwaSkrIdentyfikator;
                    xIDokDoD.bankKursu = "";
                    xIDokDoD.czyZaksFK = false;
                    xIDokDoD.dataSprzedazyWplywu = f.dataSprzedazy.Value;
                    xIDokDoD.dataWystawienia = f.dataWystawienia.Value;
                    xIDokDoD.info1 = uwagi;
                    xIDokDoD.info2 = vAT;
                    xIDokDoD.info3 = rejestr;
                    xIDokDoD.info4 = "";
                    xIDokDoD.info5 = "";
                    // Keeps only the first 15 characters, so an 18-character number loses its last
                    // 3.
                    xIDokDoD.info6 = ((dajNrDokum.Length > 15) ? dajNrDokum.Substring(0, 15) : dajNrDokum);
                    // Spaces and hyphens are removed from the payer's tax number, so "123-456 78
                    // 90" becomes "1234567890".
                    xIDokDoD.kluczGlowny = f.platnikNIP.Replace(" ", "").Replace("-", "");
                    xIDokDoD.kontoMA = "";
                    xIDokDoD.kontoWN = "";
                    xIDokDoD.kurs = kurs;
                    xIDokDoD.kwota1 = 0m;
                    xIDokDoD.kwota2 = 0m;
                    xIDokDoD.kwota3 = 0m;
                    xIDokDoD.kwota4 = 0m;
                    xIDokDoD.kwota5 = 0m;
                    xIDokDoD.kwota6 = 0m;
                    xIDokDoD.kwota7 = 0m;
                    xIDokDoD.kwota8 = 0m;
                    xIDokDoD.kwota9 = 0m;
                    xIDokDoD.kwotaBrutto = 0m;
                    xIDokDoD.kwotaBruttoWal = 0m;
                    xIDokDoD.netto1 = 0m;
                    xIDokDoD.netto2 = 0m;
                    xIDokDoD.netto3 = 0m;
                    xIDokDoD.netto4 = 0m;
                    xIDokDoD.netto5 = 0m;
                    xIDokDoD.netto6 = 0m;
                    xIDokDoD.netto7 = 0m;
                    xIDokDoD.netto8 = 0m;
                    xIDokDoD.netto9 = 0m;
                    xIDokDoD.nrDokumentu = nrDokumentu;
                    xIDokDoD.nrDowodu = dajNrDokum;
                    xIDokDoD.nrPartiiFK = 0;
                    xIDokDoD.nrPary = nrPary;
                    xIDokDoD.nrSystemu = fARejNrSyst.nrSystemu.Value;
                    xIDokDoD.procVAT1 = 0;
                    xIDokDoD.procVAT2 = 0;
                    xIDokDoD.procVAT3 = 0;
                    xIDokDoD.procVAT4 = 0;
                    xIDokDoD.procVAT5 = 0;
                    xIDokDoD.procVAT6 = 0;
                    xIDokDoD.procVAT7 = 0;
                    xIDokDoD.procVAT8 = 0;
                    xIDokDoD.procVAT9 = 0;
                    xIDokDoD.vat1 = 0m;
                    xIDokDoD.vat2 = 0m;
                    xIDokDoD.vat3 = 0m;
                    xIDokDoD.vat4 = 0m;
                    xIDokDoD.vat5 = 0m;
                    xIDokDoD.vat6 = 0m;
                    xIDokDoD.vat7 = 0m;
                    xIDokDoD.vat8 = 0m;
                    xIDokDoD.vat9 = 0m;
                    krok = 3;
                    xIDokDoD.przelicznikKursu = 0;
                    xIDokDoD.rodzajDokumentow = 'S';
                    xIDokDoD.rok = f.rokSprzedazy.Value;
                    xIDokDoD.syRejestru = f.rejestr;
                    krok = 4;
                    // With no payment due date, the field keeps the value XIDokDoD starts with.
                    if (f.terminZaplaty.HasValue)
                    {
                        xIDokDoD.terminZaplaty = f.terminZaplaty.Value;
                    }
                    string wartoscParam = FAParGlob.DajObiekt("FKDOKTRESC").wartoscParam;
                    xIDokDoD.tresc = "Faktura";
                    xIDokDoD.wyekspDoTekstu = 0;
                    xIDokDoD.trescDod = "";
                    xIDokDoD.syFunKwVAT = "";
                    xIDokDoD.typDokumentuVat = "VAT";
                    xIDokDoD.nrKsef = "";
                    xIDokDoD.syWal = "PLN";
                    // The header is saved with zero totals before any line. Sumuj then updates and
                    // saves it after each line.
                    xIDokDoD.Dopisz();
                    krok = 5;
                    krok = 6;
                    // The period passed to the constructor decides which VAT table is searched for
                    // each item's rate.
                    int okresO = this.okres.okresO;
                    int lpPozDok = 0;
                    MDF.MDFPozycjaFaktury[] array = pozycje;
                    foreach (MDF.MDFPozycjaFaktury mDFPozycjaFaktury in array)
                    {
                        // Lines are numbered from 1 in the order the service returned them.
                        lpPozDok++;
                        // The item's rate is turned into text and parsed as float to look up its
                        // VAT table entry, whose pozVat is stored on the line.
                        XTabVat xTabVat = XTabVat.DajObiekt(okresO, float.Parse(mDFPozycjaFaktury.procentVAT.ToString()));
                        XIPozDoD xIPozDoD = new XIPozDoD();
                        xIPozDoD.czyZaksFK = false;
                        // The line's timestamp is the moment it is written, not the invoice date.
                        xIPozDoD.dataCzas = DateTime.Now;
                        xIPozDoD.dataDostawy = f.dataSprzedazy.Value;
                        xIPozDoD.indeks = "";
                        krok = 7;
                        // The line copies the header's identifying fields (number, pair, system,
                        // year, register, kind) and its info fields, which ties it to the header.
                        xIPozDoD.info1 = xIDokDoD.info1;
                        xIPozDoD.info2 = xIDokDoD.info2;
                        xIPozDoD.info3 = xIDokDoD.info3;
                        xIPozDoD.kontoMA = "";
                        xIPozDoD.kontoWN = "";
                        xIPozDoD.kurs = kurs;
                        decimal wartNetto = mDFPozycjaFaktury.wartNetto.Value;
                        decimal wartVAT = mDFPozycjaFaktury.wartVAT.Value;
                        xIPozDoD.kwota1 = wartNetto;
                        xIPozDoD.kwota2 = wartVAT;
                        xIPozDoD.kwota3 = 0m;
                        xIPozDoD.kwota4 = 0m;
                        xIPozDoD.kwota5 = 0m;
                        xIPozDoD.kwota6 = 0m;
                        xIPozDoD.kwota7 = 0m;
                        xIPozDoD.kwota8 = 0m;
                        xIPozDoD.kwota9 = 0m;
                        xIPozDoD.kwota10 = 0m;
                        xIPozDoD.kwota11 = 0m;
                        // The currency net equals the PLN net because the currency is PLN at rate
                        // 1.
                        xIPozDoD.kwotaPozNettoWal = mDFPozycjaFaktury.wartNetto.Value;
                        xIPozDoD.lpPozDok = lpPozDok;
                        xIPozDoD.nrDokumentu = xIDokDoD.nrDokumentu;
                        xIPozDoD.nrPartii = 0;
                        xIPozDoD.nrPary = xIDokDoD.nrPary;
                        xIPozDoD.nrSystemu = xIDokDoD.nrSystemu.Value;
                        xIPozDoD.oper = xIDokDoD.oper;
                        xIPozDoD.pozVat = xTabVat.pozVat;
                        xIPozDoD.procVat = double.Parse(mDFPozycjaFaktury.procentVAT.Value.ToString());
                        xIPozDoD.rodzajDokumentow = xIDokDoD.rodzajDokumentow;
                        xIPozDoD.rok = xIDokDoD.rok.Value;
                        xIPozDoD.syRejestru = xIDokDoD.syRejestru;
                        xIPozDoD.syFunKwVAT = "";
                        xIPozDoD.tresc1 = "";
                        krok = 9;
                        // Here tresc1 always ends up as "Faktura". The 40-character cut keeps any
                        // other value within the field's length.
                        if (xIPozDoD.tresc1 == "")
                        {
                            xIPozDoD.tresc1 = "Faktura";
                        }
                        if (xIPozDoD.tresc1.Length > 40)
                        {
                            xIPozDoD.tresc1 = xIPozDoD.tresc1.Substring(0, 40);
                        }
                        xIPozDoD.tresc2 = "";
                        xIPozDoD.kluczGlowny = xIDokDoD.kluczGlowny;
                        xIPozDoD.analityka = xIDokDoD.analityka;
                        xIPozDoD.Dopisz();
                        // The header totals are saved after each line, so they cover every line
                        // written so far if a later line fails.
                        this.Sumuj(xIDokDoD, xIPozDoD, f, mDFPozycjaFaktury);
                    }
                }
                catch (Exception ex)
                {
                    // krok records the last step reached, so the message shows roughly where
                    // posting failed; lines already written remain in place.
                    MessageBox.Show("Księgowanie faktur: " + ex.Message + Environment.NewLine + "Linia bledu=" + krok);
                    return false;
                }
                return true;
            }
            // Reached only when a header with a non-zero gross already exists for this number.
            MessageBox.Show("Dokument " + dajNrDokum + " już był zaksięgowany!", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }

        /// <summary>
        /// Adds one item's amounts to the header. The gross goes into both the PLN and currency
        /// totals, and the net and VAT go into the slot for the item's rate: 23 to 1, 8 to 2, 5 to
        /// 3, 0 to 4, -1 to 5, -2 to 6, and any other rate to 7, marked -3. For example, items at
        /// 23% (net 100, VAT 23) and 8% (net 50, VAT 4) give netto1 100, vat1 23, netto2 50 and
        /// vat2 4.
        /// </summary>
        private void Sumuj(XIDokDoD iDokDoD, XIPozDoD iPozDoD, MDF.MDFFaktura fNag, MDF.MDFPozycjaFaktury fp)
        {
            iDokDoD.kwotaBrutto += fp.wartBrutto.Value;
            iDokDoD.kwotaBruttoWal += fp.wartBrutto.Value;
            decimal wartNetto = fp.wartNetto.Value;
            decimal wartVAT = fp.wartVAT.Value;
            // Rates are compared exactly, so a rate such as 7.0 falls through to slot 7.
            if (fp.procentVAT.Value == 23.0)
            {
                iDokDoD.netto1 += wartNetto;
                iDokDoD.procVAT1 = 23;
                iDokDoD.vat1 += wartVAT;
            }
            else if (fp.procentVAT.Value == 8.0)
            {
                iDokDoD.netto2 += wartNetto;
                iDokDoD.procVAT2 = 8;
                iDokDoD.vat2 += wartVAT;
            }
            else if (fp.procentVAT.Value == 5.0)
            {
                iDokDoD.netto3 += wartNetto;
                iDokDoD.procVAT3 = 5;
                iDokDoD.vat3 += wartVAT;
            }
            else if (fp.procentVAT.Value == 0.0)
            {
                iDokDoD.netto4 += wartNetto;
                iDokDoD.procVAT4 = 0;
                iDokDoD.vat4 += wartVAT;
            }
            else if (fp.procentVAT.Value == -1.0)
            {
                iDokDoD.netto5 += wartNetto;
                iDokDoD.procVAT5 = -1;
                iDokDoD.vat5 += wartVAT;
            }
            else if (fp.procentVAT.Value == -2.0)
            {
                iDokDoD.netto6 += wartNetto;
                iDokDoD.procVAT6 = -2;
                iDokDoD.vat6 += wartVAT;
            }
            else
            {
                iDokDoD.netto7 += wartNetto;
                iDokDoD.procVAT7 = -3;
                iDokDoD.vat7 += wartVAT;
            }
            // The header is saved after every item, not once at the end.
            iDokDoD.Modyfikuj();
        }
    }
}
