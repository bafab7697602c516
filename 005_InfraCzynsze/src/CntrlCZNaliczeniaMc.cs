/*
 * Entry points open two print forms and a corrections form, each built from the permissions and
 * period held by this controller. Saving corrections goes through ZapiszKorekty, which turns a
 * DSKorekty dataset into one FAFaktNag document for the collective payer, one CZNaliczeniaMc
 * correction record per counted position and one FAFaktPoz line per component sum. Only positions
 * whose SySlow/SyKth pair has a row in Naglowki are counted, both for the sums and for the
 * correction records. Global parameters are read before any database write. Every write, including
 * removal of an edited document, runs inside one transaction that is either committed or rolled
 * back.
 */
using System;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;
using Infra.Czynsze;
using Faktura;

namespace Infra.Czynsze
{
    [InfraExecutable("CZM", "Czynsze")]
    [DbVersion(2, 80)]
    public class CntrlCZNaliczeniaMc
    {
        /// <summary>
        /// Permissions, passed to every form and used for database access in ZapiszKorekty.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// Period, passed to every form; its okresO selects the VAT table entries in ZapiszKorekty.
        /// </summary>
        private XOkresy okres;

        public CntrlCZNaliczeniaMc(Uprawnienia pUpr, XOkresy okres)
        {
            this.upr = pUpr;
            this.okres = okres;
        }
        /// <summary>
        /// Returns a new controller on every call; nothing is cached or shared between calls.
        /// </summary>
        public static CntrlCZNaliczeniaMc DajUchwyt(Uprawnienia pUpr, XOkresy okres)
        {
            return new CntrlCZNaliczeniaMc(pUpr, okres);
        }

        [InfraExecutable("CZM", "Czynsze: Zestawienie naliczeń czynszów za mc")]
        public void PrintMonthlyCharges()
        {
            using (FrmCZNaliczeniaMcWydruk01 n = new FrmCZNaliczeniaMcWydruk01(upr, okres))
            {
                // The form is disposed by the using block as soon as PokazWydruk returns.
                n.PokazWydruk(null);
            }
        }
        [InfraExecutable("CZM", "Czynsze: Zestawienie wybranych naliczeń czynszów za okres")]
        public void PrintPeriodCharges()
        {
            // Same pattern as the monthly print, with the period form.
            using (FrmCZNaliczeniaMcWydruk03 n = new FrmCZNaliczeniaMcWydruk03(upr, okres))
            {
                n.PokazWydruk(null);
            }
        }

        [InfraExecutable("CZM", "Czynsze: Wprowadzanie korekt, wyrównań, rozliczeń")]
        public void Korekty()
        {
            // The form receives this controller as well as the permissions and period.
            using (FrmKorektyNaliczen frm = new FrmKorektyNaliczen(upr, this, okres))
            {
                frm.Pokaz();
            }
        }

        /// <summary>
        /// DajKontrahentow - pobiera listę kontrahentów do edytora
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public DSLokatorzy DajKontrahentow(DSLokatorzy ds)
        {
            // The table is cleared and refilled with a single row of empty strings, zeros, false
            // flags and today's date.
            ds.XNagObEw.Clear();
            ds.XNagObEw.AddXNagObEwRow("", "", "", 0, "", "", "", "", 0, 0, false, "", "", "", "", false, false, "", "", false, false, "", DateTime.Today, "", "", DateTime.Today);
            // Contractors are reloaded from scratch, restricted to category 'K'. The same dataset
            // instance is returned.
            ds.XSlKth.Clear();
            XNagObEw.DajWszystkoSingleTableKategoria(ds, 'K');
            return ds;
        }

        /// <summary>
        /// ZapiszKorekty - zapisuje w odpowiednich obiektach korekty naliczeń czynszowych
        /// </summary>
        /// <param name="pNowy">Korekta jest dopisywana</param>
        /// <param name="pMies">Miesiąc korekty</param>
        /// <param name="pRok">Rok korekty</param>
        /// <param name="pDataWystawienia">Data</param>
        /// <param name="pTerminZaplaty">Termin zapłaty</param>
        /// <param name="ptresc">Tekst do wydruku</param>
        /// <param name="pFn">Obiekt z danymi dokumentu sprzedaży</param>
        /// <param name="dsKorekty">Dataset z przygotowanymi danymi do zapisania</param>
        public void ZapiszKorekty(bool pNowy, int pMies, int pRok, DateTime pDataWystawienia, DateTime pTerminZaplaty, string ptresc, FAFaktNag pFn, DSKorekty dsKorekty)
        {
            // Used as the conversion rate on the document and as the quantity of every record.
            // With a quantity of 1, an invoice line's unit price equals its net sum.
            int walutaPrzelw = 1;

            // przeliczamy sumy pozycji korekt
            foreach (DSKorekty.PozycjeRow poz in dsKorekty.Pozycje)
            {
                // Positions without a matching header are skipped. The same test is repeated when
                // the correction records are written, so sums and records cover the same
                // positions.
                if (dsKorekty.Naglowki.FindBySySlowSyKth(poz.SySlow, poz.SyKth) != null)
                {
                    // Sums are keyed by component. The first position of a component creates the
                    // row and fixes its VAT code and rate. Later positions only add their amounts.
                    // For example, nets of 100 and 50 with VAT of 23 and 11.5 give one sum of 150
                    // net and 34.5 VAT.
                    DSKorekty.SumyRow suma = dsKorekty.Sumy.FindBySkladnik(poz.Skladnik);
                    if (suma == null)
                    {
                        // The VAT entry is looked up for the current period by the position's
                        // rate.
                        XTabVat vat = XTabVat.DajObiekt(okres.okresO, float.Parse(poz.ProcVAT.ToString()));
                        dsKorekty.Sumy.AddSumyRow(poz.Skladnik, vat.pozVat, decimal.Parse(vat.procVat.ToString()), poz.Netto, poz.WartoscVAT);
                    }
                    else
                    {
                        suma.SumaNetto += poz.Netto;
                        suma.SumaVAT += poz.WartoscVAT;
                    }
                }
            }

            // tworzymy dane faktury
            string nrRej;
            XSposobyZaplaty sz;
            string sySlowPlatnikaZbiorczego, syKthPlatnikaZbiorczego;
            // Any exception from these parameter lookups lands in the catch below. It shows a
            // message and returns before a connection is opened, so nothing has been written.
            try
            {
                // definiujemy szczegóły dokumentu
                nrRej = CZParGlob.DajObiekt("FAREJNIEFIRMA").wartoscParam;
                // A blank register symbol stops the save before any other parameter is read.
                if(String.IsNullOrWhiteSpace(nrRej))
                {
                    System.Windows.Forms.MessageBox.Show("Nie zdefiniowano w parametrach symbolu rejestru dla dokumentu należności", "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }
                sz = XSposobyZaplaty.DajObiekt(CZParGlob.DajObiekt("FASPOSZAPFAK").wartoscParam);
                // The collective payer's two keys select the contractor whose data fills the payer
                // fields of the document.
                sySlowPlatnikaZbiorczego = CZParGlob.DajObiekt("CZSYSLOWKTH").wartoscParam;
                syKthPlatnikaZbiorczego = CZParGlob.DajObiekt("CZSYKTHZBIORCZY").wartoscParam;
                nrRej = CZParGlob.DajObiekt("FAREJNIEFIRMA").wartoscParam;
            }
            catch 
            {
                System.Windows.Forms.MessageBox.Show("Nie zdefiniowano w parametrach odpowiednich wartości dla tworzonych faktur", "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            // definiujemy dane podmiotu
            XSlKth s = XSlKth.DajObiekt(sySlowPlatnikaZbiorczego, syKthPlatnikaZbiorczego);
            // A location id of 0 leaves the city or post office name empty instead of looking it
            // up.
            string miasto = "";
            if (s.idMiejscowosc != 0)
                miasto = XSlMiast.DajObiekt(s.idMiejscowosc).nMiasta;
            string poczta = "";
            if (s.idPocztaMiejsc != 0)
                poczta = XSlMiast.DajObiekt(s.idPocztaMiejsc).nMiasta;
            FARejFakt rf = FARejFakt.DajObiekt(nrRej);
            // Numbering restarts per month when the register's numbering mode is "M". For an edit,
            // this number is replaced below by the edited document's own number.
            int numFakt = FAFaktNag.DajKolejnyNrFakt(nrRej, rf.sposobNumeracji == "M", pMies, pRok);

            // dodajemy naglowek korekty
            int n = 0;
            // The connection and transaction are opened here. They are closed with true after the
            // last line is written, or with false in the catch.
            upr.DajDostepBd().OtworzPolaczenie();
            upr.DajDostepBd().OtworzTransakcje();
            try
            {
                // edytowany? - usuwamy stare dane (i naliczenia)
                if (!pNowy)
                {
                    // Old correction records are matched by the issue date and by the document
                    // number stored in their nrDowodu, the same key the new records are given
                    // below.
                    CZNaliczeniaMc.UsunNaliczeniaKorektZDnia(pDataWystawienia, pFn.nrFaktury.ToString());
                    pFn.Usun(false);
                    // When an edit leaves no headers, the old document and its records are only
                    // deleted. That is committed, the dataset is cleared and nothing new is
                    // written.
                    if (dsKorekty.Naglowki.Rows.Count == 0)
                    {
                        upr.DajDostepBd().ZamknijTransakcje(true);
                        upr.DajDostepBd().ZamknijPolaczenie();
                        dsKorekty.Clear();
                        return;
                    }
                    numFakt = pFn.nrFaktury.Value;
                }
                // Payer fields come from the collective payer, and every recipient field is left
                // empty. walutaKwota starts at 0 and is built up as the lines are added.
                FAFaktNag fn = new FAFaktNag()
                {
                    dataCzas = DateTime.Now,
                    dataSprzedazy = pDataWystawienia,
                    dataWystawienia = pDataWystawienia,
                    formatNumeruFaktury = rf.formatNumeruFaktury,
                    miejsceWystawienia = FAParGlob.DajObiekt("MIEJSCEFAK").wartoscParam,
                    miesiacSprzedazy = pMies,
                    nazwaSposobuZaplaty = sz.nazwa,
                    nrFaktury = numFakt,
                    platnikKodPoczt = s.kodPoczt,
                    platnikMiejscowosc = miasto,
                    platnikNaKth1 = s.naKth1,
                    platnikNaKth2 = s.naKth2,
                    platnikNaKth3 = s.naKth3,
                    platnikNaKth4 = s.naKth4,
                    platnikNaKth5 = s.naKth5,
                    platnikNaKth6 = s.naKth6,
                    platnikNaSkrKth = s.naSkrKth,
                    platnikNIP = s.nIP,
                    platnikNrDomu = s.nrDomu,
                    platnikNrLokalu = s.nrLokalu,
                    platnikPoczta = poczta,
                    platnikSyKraj = s.syKraj,
                    platnikSyKth = s.syKth,
                    platnikSySlow = s.sySlow,
                    platnikTypKth = s.typKth,
                    platnikUlica = s.ulica,
                    rejestrFaktur = rf.rejestrFaktur,
                    rokSprzedazy = pRok,
                    sposobZaplaty = sz.symbolZaplaty,
                    terminZaplaty = pTerminZaplaty,
                    tekstDodatkowy = ptresc,
                    typZaplaty = "T",
                    walutaPrzelwZl = walutaPrzelw,
                    walutaSymbol = "PLN",
                    znakRozdzielajacy = rf.znakRozdzielenia,

                    wydrukowano = false,
                    nrKasyFis = "",
                    nrParag = 0,
                    nrTabeliKursow = "",
                    odbiorcaKodPoczt = "",
                    odbiorcaMiejscowosc = "",
                    odbiorcaNaKth1 = "",
                    odbiorcaNaKth2 = "",
                    odbiorcaNaKth3 = "",
                    odbiorcaNaKth4 = "",
                    odbiorcaNaKth5 = "",
                    odbiorcaNaKth6 = "",
                    odbiorcaNaSkrKth = "",
                    odbiorcaNIP = "",
                    odbiorcaNrDomu = "",
                    odbiorcaNrLokalu = "",
                    odbiorcaPoczta = "",
                    odbiorcaSyKraj = "",
                    odbiorcaSyKth = "",
                    odbiorcaSySlow = "",
                    odbiorcaTypKth = ' ',
                    odbiorcaUlica = "",
                    oper = "",
                    pole30 = "",
                    przetranDoFK = false,
                    srodekTransportu = "",
                    walutaKwota = 0,
                    wystawilUpowazniony = "",
                    zamowienieOferta = "",
                };
                // The document is inserted before its lines and records, which refer to its number
                // and register.
                fn.Dopisz();

                // dodajemy pozycje naliczeń
                foreach (DSKorekty.PozycjeRow poz in dsKorekty.Pozycje)
                {
                    if (dsKorekty.Naglowki.FindBySySlowSyKth(poz.SySlow, poz.SyKth) != null)
                    {
                        // Building, flat, tenant number and payer of each record come from the
                        // tenant's latest data, not from the collective payer.
                        CZLokatorzy cz = CZLokatorzy.DajOstatnieDaneLokatora(poz.SySlow, poz.SyKth);

                        CZNaliczeniaMc z = new CZNaliczeniaMc()
                        {
                            cenaBrutto = poz.Brutto,
                            cenaNetto = poz.Netto,
                            czyDokumentKorekty = true,
                            czyPozKorygowana = false,
                            dataCzas = DateTime.Now,
                            dataWystawienia = pDataWystawienia,
                            odDnia = new DateTime(pRok, pMies, 1),
                            ilosc = walutaPrzelw,
                            kodBudynku = cz.kodBudynku,
                            kodSkladnika = poz.Skladnik,
                            kodObliczen = 'O',
                            lpLokatora = cz.lpLokatora,
                            mc = pMies,
                            mcKorygowany = 0,
                            nrDomu = cz.nrDomu,
                            nrDowKoryg = "",
                            nrDowodu = fn.nrFaktury.Value.ToString(),
                            nrLokalu = cz.nrLokalu,
                            doDnia = new DateTime(pRok, pMies, 1).AddMonths(1).AddDays(-1),
                            oper = "",
                            pozVat = XTabVat.DajObiekt(okres.okresO, float.Parse(poz.ProcVAT.ToString())).pozVat,
                            procVat = int.Parse(poz.ProcVAT.ToString()),
                            rodzajDokumentu = "K",
                            rodzajNaleznosci = "",
                            rodzajPoboru = "",
                            rok = pRok,
                            rokKorygowany = 0,
                            syKthPlatnika = cz.najemcaSyKth,
                            syRejestru = rf.rejestrFaktur,
                            sySlowPlatnika = cz.najemcaSySlow,
                            terminZap = pTerminZaplaty,
                            wartoscBrutto = poz.Brutto,
                            wartoscNetto = poz.Netto,
                            wartoscVat = poz.Brutto - poz.Netto
                        };
                        z.Dopisz();
                    }
                }

                // dodajemy pozycje dokumentu
                foreach (DSKorekty.SumyRow suma in dsKorekty.Sumy)
                {
                    // Line numbers start at 1 and follow the order of the Sumy rows.
                    n++;
                    FAFaktPoz poz = new FAFaktPoz()
                    {
                        cenIleMiejscDzies = 2,
                        dataCzas = DateTime.Now,
                        ilosc = walutaPrzelw,
                        jednostkaMiary = "szt",
                        kodCennika = "CZYNSZ",
                        kodPozycjiCennikowej = suma.Skladnik,
                        lp = n,
                        miesiacSprzedazy = pMies,
                        nazwaCennika = "",
                        nazwaPozycji1 = suma.Skladnik,
                        nazwaPozycji2 = CZSkladniki.DajObiekt(suma.Skladnik).nazwaSkladnika,
                        nazwaPozycji3 = "",
                        nazwaPozycji4 = "",
                        nazwaPozycji5 = "",
                        nettoWartosc = suma.SumaNetto,
                        nrFaktury = fn.nrFaktury,
                        nrLinii = 0,
                        oper = "",
                        pozVat = suma.PozVat,
                        pozycjaZaliczkowa = false,
                        rejestrFaktur = fn.rejestrFaktur,
                        rokSprzedazy = pRok,
                        sWW = "",
                        syMag = 0,
                        syMat = "",
                        syZak = 0,
                        tekst = "",
                        upustProcent = 0,
                        upustWartosc = 0,
                        vatProcent = suma.ProcVAT,
                        vatWartosc = suma.SumaVAT,
                        wyrCen = 0,
                        cenaJednostkowa = suma.SumaNetto,
                        cenaPoUpuscie = suma.SumaNetto
                    };
                    poz.Dopisz();
                    // The document total is the running sum of net plus VAT over the lines. It is
                    // written back after every line, so the two sums above end as 184.5. A null
                    // amount throws here and rolls back the whole save.
                    fn.walutaKwota += poz.nettoWartosc.Value + poz.vatWartosc.Value;
                    fn.Modyfikuj();
                }

                // Committing here makes the deletion of an edited document and all new rows final
                // together.
                upr.DajDostepBd().ZamknijTransakcje(true);
                upr.DajDostepBd().ZamknijPolaczenie();
            }
            catch(Exception ex)
            {
                // A failure at any point after the connection opened undoes the deletion of an
                // edited document as well as any new rows.
                upr.DajDostepBd().ZamknijTransakcje(false);
                upr.DajDostepBd().ZamknijPolaczenie();
                // The entered headers and positions stay for another try; only the sums built
                // from them are dropped, so a second save does not add them twice.
                dsKorekty.Sumy.Clear();
                System.Windows.Forms.MessageBox.Show("Nie zapisano korekt: " + ex.Message, "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            // The dataset is cleared after a commit.
            dsKorekty.Clear();
        }
    }

}
