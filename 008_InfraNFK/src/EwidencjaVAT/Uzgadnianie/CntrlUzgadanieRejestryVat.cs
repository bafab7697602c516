/*
 * Reconciles, for one month, the amounts in selected VAT registers against the turnovers of the
 * accounts that a reconciliation template assigns to each register function.
 * DajDaneUzgadnianieRejestrow first loads the template, the function names, the VAT rate table and
 * the register positions into ds. It then walks the registers one by one, computing debit and
 * credit monthly turnovers from that register's postings. WyliczUzgadnianie appends result rows to
 * ds.SumyNaRejestry and flags whether they match. Mismatched registers can be broken down per
 * document, and only the documents that still disagree are kept. The upr and okres fields, set
 * once in the constructor, are passed to every helper controller and data call.
 */
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.PlanKont.ObrotySalda;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Obliczenia;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Infra.NFK.EwidencjaVAT.Uzgadnianie
{
    /// <summary>
    /// Exposes the class as a runnable entry point.
    /// </summary>
    [InfraExecutable("NFK", "Uzgadnianie rejestrów VAT")]
    public class CntrlUzgadanieRejestryVat
    {
        #region konstruktor
        private Uprawnienia upr;
        private XOkresy okres;

        public CntrlUzgadanieRejestryVat(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Factory that builds a fresh instance on every call. No instance is cached or shared.
        /// </summary>
        public static CntrlUzgadanieRejestryVat DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlUzgadanieRejestryVat(upr, okres);
        }
        #endregion
               

        [InfraExecutable("NFK", "Uzgadnianie rejestrów VAT i zbiorówki")]
        public void PokazUzgadnianieZbiorowki()
        {
            // The using block disposes the form once the modal dialog closes.
            using (FrmUzgodnienieZbiorowkiIRejestrow frm = new FrmUzgodnienieZbiorowkiIRejestrow(upr, okres))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Fills ds.FKDokPoz and ds.SumyNaRejestry for the given month and registers, reporting
        /// progress through reporter. The wzorzec.okresO.Value read means the template must carry a
        /// period.
        /// </summary>
        public void DajDaneUzgadnianieRejestrow(RokMiesiac miesiac, string[] rejestryVat, FKVATWzorce wzorzec,
            DSUzgadnianie ds, bool liczycDowodyDlaNiezgodnychRejestrow, IRaportPostepu reporter)
        {
            // A null register list is treated as empty: progress starts with zero steps and no
            // result rows are produced.
            if (rejestryVat == null)
                rejestryVat = new string[] { };

            CntrlZarzadzanieRaportami cntrlWR = new CntrlZarzadzanieRaportami(upr, okres);
            DSWzorceWydrukowEwVATUzgadnianie dsWzorzec = new DSWzorceWydrukowEwVATUzgadnianie();
            DSWzorceWydrukowEwVAT dsFunkcje = new DSWzorceWydrukowEwVAT();
            // Template lines and function names are loaded once and shared by every
            // WyliczUzgadnianie call below.
            cntrlWR.DajDefinicjeWzorcaWydrukowEwVATUzgadnianie(wzorzec.okresO.Value, wzorzec.operat, wzorzec.wzrVatSymb, wzorzec.wzrVatRodz, dsWzorzec);
            cntrlWR.DajEwVATFunkcjeDoWyboru(wzorzec.wzrVatRodz, dsFunkcje.FKVatFunkcjeWybor);

            DSXTabVat dsTabVat = new DSXTabVat();
            // The VAT rate table is used only to append rate names to function names.
            XTabVat.DajWszystkoFrmXTabVatOkresO(dsTabVat, okres.okresO);

            // Cleared first so positions from an earlier call are not summed again by
            // DajKwoteRejestruVatDlaKolumny.
            ds.FKDokPoz.Clear();
            FKDokPoz.DajWszystkoUzgadnianieRejestrowVAT(okres.okresO, miesiac.Rok, miesiac.Miesiac, rejestryVat, ds);

            ds.SumyNaRejestry.Clear();

            // The order matters: ObrotyWNMc becomes column 1 (index 0) and ObrotyMAMc column 2
            // (index 1), matching the +1 in DajWartoscObrotow.
            string[] pola = new string[] { "ObrotyWNMc", "ObrotyMAMc" };

            int indexKolumnyWN = 0;
            int indexKolumnyMA = 1;
            try
            {
                #region raport postępu
                RaportPostepuRozszerzenia.RaportPoczatekPracyEx(reporter, rejestryVat.Length);
                #endregion
                // The temporary turnover template lives only for the loop; the report parameters
                // reference its symbol.
                using (TymczasowyWzorzecObrotySalda wzorzecObrotow = new TymczasowyWzorzecObrotySalda(okres.okresO, upr, "Uzgadanienie rejestrów VAT", pola))
                {
                    ParametryRaportu par = DajParametryDlaObrotowISald(miesiac, wzorzecObrotow);
                    foreach (string rejestrVat in rejestryVat)
                    {
                        #region raport postępu
                        RaportPostepuRozszerzenia.RaportWiadomoscEx(reporter, $"Przetwarzanie rejestru: {rejestrVat}");
                        #endregion
                        CntrlObrotySalda cntrlOB = new CntrlObrotySalda(upr, okres);

                        DSFKDekrety dsDekrety = new DSFKDekrety();
                        // Fetches the register's postings for the month with no document filter.
                        FKDekrety.DajDekretyKontaDoUzgadnianiaRejestrowVat(okres.okresO, miesiac.Rok, miesiac.Miesiac, rejestrVat, null, dsDekrety);

                        var wynik = cntrlOB.NaliczKwotyZestObrotySalda(okres.okresO, par, dsDekrety);
                        // The first pass is register-wide, so its rows have no document number.
                        bool zgodnyRejestr = WyliczUzgadnianie(miesiac, ds, dsWzorzec, dsFunkcje, dsTabVat, indexKolumnyWN, indexKolumnyMA, rejestrVat, null, wynik);
                        if (liczycDowodyDlaNiezgodnychRejestrow && !zgodnyRejestr)
                        {
                            // Groups the posting amount rows by document number and copies each
                            // group into its own dataset, so turnovers can be computed per
                            // document.
                            foreach (var dokument in dsDekrety.FKDekrety_Kwoty.GroupBy(d => d.DowodNr).Select(grupa => new { NrDowodu = grupa.Key, Dekrety = grupa.AsEnumerable() }))
                            {
                                DSFKDekrety nowyZakDekrety = new DSFKDekrety();
                                foreach (var dekret in dokument.Dekrety)
                                {
                                    nowyZakDekrety.FKDekrety_Kwoty.ImportRow(dekret);
                                }

                                var wynikNowyZakres = cntrlOB.NaliczKwotyZestObrotySalda(okres.okresO, par, nowyZakDekrety);
                                // Remembers the row count so the rows this document adds can be
                                // identified afterwards.
                                int ileSumRejPrzed = ds.SumyNaRejestry.Count; 
                                bool zgadzaSieDowod = WyliczUzgadnianie(miesiac, ds, dsWzorzec, dsFunkcje, dsTabVat, indexKolumnyWN, indexKolumnyMA, rejestrVat, dokument.NrDowodu, wynikNowyZakres);
                                if (zgadzaSieDowod)
                                { 
                                    // Matching documents are removed again, back to front, so
                                    // indices stay valid. Example: count 10 before, four rows
                                    // added (10–13), the loop removes 13, 12, 11, 10.
                                    for (int i = ds.SumyNaRejestry.Count - 1; i >= ileSumRejPrzed; i--)
                                    {
                                        ds.SumyNaRejestry.RemoveSumyNaRejestryRow(ds.SumyNaRejestry[i]);
                                    }
                                }
                            }
                        }
                        #region raport postępu
                        RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);
                        #endregion
                    }
                }
            }
            catch (AnulujException)
            {
                // Cancellation stops processing; rows already produced remain in ds.
                reporter.AnulowaniePrzetworzone = true;
            }
        }

        /// <summary>
        /// For each template line, adds a summary row labelled "Razem konta" followed by one row
        /// per assigned account. The summary's Obroty is the sum of the account turnovers. Returns
        /// true only if every line matches; with no template lines it returns true.
        /// </summary>
        private bool WyliczUzgadnianie(
            RokMiesiac miesiac, DSUzgadnianie ds, DSWzorceWydrukowEwVATUzgadnianie dsWzorzec,
            DSWzorceWydrukowEwVAT dsFunkcje, DSXTabVat dsTabVat,
            int indexKolumnyWN, int indexKolumnyMA,
            string rejestr, string dowodNr,
            KontaDoZestObrotySalda[] obrotySalda)
        {
            // Start of every row this call adds, used for the register-level flag.
            int pierwszyNowyIndex = ds.SumyNaRejestry.Count;
            bool sumaRejestru = true;

            foreach (DSWzorceWydrukowEwVATUzgadnianie.FKVatWzorceSzablonyUzgadnianieRow w in dsWzorzec.FKVatWzorceSzablonyUzgadnianie)
            {
                // Start of this template line's rows, used for the line-level flag.
                int pierwszyXVatIndex = ds.SumyNaRejestry.Count;
                decimal kwotaNaRejestrze = DajKwoteRejestruVatDlaKolumny(
                    w.NrFunkcji,
                    w.IsPozVatNull() ? null : w.PozVat,
                    rejestr, dowodNr, ds);

                // For rate-based lines the rate name is appended, giving "function name - rate
                // name".
                string nazwaFunkcji = dsFunkcje.FKVatFunkcjeWybor.FindByNrFunkcjiWzrVatRodz(w.NrFunkcji, w.WzrVatRodz).VatFunFunkcjaNz;
                if (!w.IsPozVatNull())
                {
                    DSXTabVat.XTabVatRow wStawka = dsTabVat.XTabVat.FindByOkresOPozVat((short)okres.okresO, w.PozVat);
                    nazwaFunkcji = nazwaFunkcji + " - " + wStawka.NzPozVat;
                }

                decimal sumaPorownywana = 0;

                // The summary row is added before the account rows so it precedes them. Its Obroty
                // is a placeholder 0 until the total is known.
                DSUzgadnianie.SumyNaRejestryRow wypelnienie = ds.SumyNaRejestry.NewSumyNaRejestryRow();
                if (dowodNr != null)
                {
                    wypelnienie.NumerDowodu = dowodNr;
                }
                wypelnienie.KontoOpis = "Razem konta";
                wypelnienie.KwotaRejVat = kwotaNaRejestrze;
                wypelnienie.Mies = miesiac.Miesiac;
                wypelnienie.NazwaWyszczegolnienia = nazwaFunkcji;
                wypelnienie.NrKolWyd = w.NrKolWyd.ToString();
                wypelnienie.Obroty = sumaPorownywana;
                wypelnienie.OkresO = w.OkresO;
                if (!w.IsPozVatNull())
                {
                    wypelnienie.PozVat = w.PozVat;
                }
                wypelnienie.Rok = miesiac.Rok;
                wypelnienie.SyRejestruVat = rejestr;
                ds.SumyNaRejestry.AddSumyNaRejestryRow(wypelnienie);


                foreach (DSWzorceWydrukowEwVATUzgadnianie.FKVatWzorceSzablonyUzgadnianieKontaRow w2 in w.GetFKVatWzorceSzablonyUzgadnianieKontaRows())
                {
                    // "WN" selects the debit column; any other side value selects credit.
                    int j = w2.ZStrony == "WN" ? indexKolumnyWN : indexKolumnyMA;
                    decimal kwota = DajWartoscObrotow(obrotySalda, w2.Konto, j);
                    sumaPorownywana += kwota;
                    DSUzgadnianie.SumyNaRejestryRow wiersz = ds.SumyNaRejestry.NewSumyNaRejestryRow();
                    if (dowodNr != null)
                    {
                        wiersz.NumerDowodu = dowodNr;
                    }
                    wiersz.Konto = w2.Konto;
                    wiersz.KontoOpis = w2.Konto;
                    wiersz.KwotaRejVat = kwotaNaRejestrze;
                    wiersz.Mies = miesiac.Miesiac;
                    wiersz.NazwaWyszczegolnienia = nazwaFunkcji;
                    wiersz.NrKolWyd = w.NrKolWyd.ToString();
                    wiersz.Obroty = kwota;
                    wiersz.OkresO = w.OkresO;
                    if (!w.IsPozVatNull())
                    {
                        wiersz.PozVat = w.PozVat;
                    }
                    wiersz.Rok = miesiac.Rok;
                    wiersz.SyRejestruVat = rejestr;
                    ds.SumyNaRejestry.AddSumyNaRejestryRow(wiersz);
                }
                // The summary row already sits in the table and is updated in place.
                wypelnienie.Obroty = sumaPorownywana;
                // Exact decimal comparison with no tolerance. Register 1000.00 against accounts
                // 600.00 + 399.99 is a mismatch.
                bool zgodnoscXVat = (sumaPorownywana == kwotaNaRejestrze);
                sumaRejestru &= zgodnoscXVat;
                // The line-level flag covers the summary row and its account rows.
                for (int i = pierwszyXVatIndex; i < ds.SumyNaRejestry.Count; i++)
                {
                    ds.SumyNaRejestry[i].CustZgodnoscFunkcji = zgodnoscXVat;
                }

            }
            // The register-level flag goes on every row of this call, so one failing line marks
            // all lines.
            for (int i = pierwszyNowyIndex; i < ds.SumyNaRejestry.Count; i++)
            {
                ds.SumyNaRejestry[i].CustZgodnoscRejestru = sumaRejestru;
            }
            return sumaRejestru;
        }


        /// <summary>
        /// Functions 165 and 170 are the ones whose register amount is limited to positions with
        /// the template line's VAT rate.
        /// </summary>
        private bool CzyFunkcjaWgStawek(int nrFunkcji)
        {
            return (nrFunkcji == 165 || nrFunkcji == 170);
        }

        #region Obroty i salda

        /// <summary>
        /// Sums the register's positions, optionally narrowed by rate and document. 150 takes
        /// gross, 155 and 165 take net, and 156 and 170 take VAT. Any other function number yields
        /// 0. Example: positions with net 100 and 50 under function 155 give 150.
        /// </summary>
        private decimal DajKwoteRejestruVatDlaKolumny(int nrFunkcji, string pozVat, string syRejestru, string nrDowodu, DSUzgadnianie ds)
        {
            IEnumerable<DSUzgadnianie.FKDokPozRow> pozycje = ds.FKDokPoz.Where(w => w.SyRejestruVAT == syRejestru);
            if (CzyFunkcjaWgStawek(nrFunkcji))
            {
                pozycje = pozycje.Where(w => w.PozVat == pozVat);
            }

            // A null or empty document number means the whole register.
            if (!string.IsNullOrEmpty(nrDowodu))
            {
                pozycje = pozycje.Where(w => w.DowodNr == nrDowodu);
            }

            decimal wynik = 0;
            foreach (DSUzgadnianie.FKDokPozRow poz in pozycje)
            {
                switch (nrFunkcji)
                {
                    case 150:
                        {
                            wynik += poz.KwotaPozBrutto;
                            break;
                        }
                    case 155:
                        {
                            wynik += poz.KwotaPozNetto;
                            break;
                        }
                    case 156:
                        {
                            wynik += poz.KwotaPozVat;
                            break;
                        }
                    case 165:
                        {
                            wynik += poz.KwotaPozNetto;
                            break;
                        }
                    case 170:
                        {
                            wynik += poz.KwotaPozVat;
                            break;
                        }
                }
            }
            return wynik;
        }

        private decimal DajWartoscObrotow(KontaDoZestObrotySalda[] obroty, string konto, int indexKolumnyZWartoscia)
        {
            decimal wynik = 0;
            // A negative index means the account is absent from the turnovers, giving 0.
            int indexKonta = Array2.BinarySearchWartosc(obroty, konto, o => o.KontoTPK);
            if (indexKonta >= 0)
            {
                // NrKolWiersza is one-based, so index 0 reads column 1 (debit) and index 1 reads
                // column 2 (credit).
                var wartosc = obroty[indexKonta].Kwoty.FirstOrDefault(k => k.NrKolWiersza == indexKolumnyZWartoscia + 1);
                if (wartosc != null)
                {
                    // A missing column entry also leaves the result at 0.
                    wynik = wartosc.KwotaZest1;
                }
            }
            return wynik;
        }

        /// <summary>
        /// Requests monthly turnovers in PLN for accounts down to level 99, laid out by the
        /// temporary template, so columns follow the pola order.
        /// </summary>
        private ParametryRaportu DajParametryDlaObrotowISald(RokMiesiac miesiac, TymczasowyWzorzecObrotySalda wzorzec)
        {
            return new ParametryRaportu(){
                OkresRaportu = OkresRaportuEnum.DlaRaportu,
                OkresMc = miesiac,
                FunkcjaSymbol = "FK-EWObroty-01",
                OkresRodzaj = OkresRodzajEnum.Miesiac,
                PoziomKontPoziom = 99,
                PoziomKontRodzaj = PoziomKontEnum.KontaDoPoziomu,
                Waluta = WalutaEnum.PLN,
                WzorzecPrezentacji = wzorzec.Symbol,
                WzorzecPrezentacjiPrywatny = wzorzec.CzyWzorzecPrywatny
            };
        }
        #endregion
    }
}
