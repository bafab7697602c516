/*
 * Backs the interest-simulation and letter-register forms. Each attributed entry point checks a
 * permission triple through Uprawnienia and, if allowed, opens a modal form, passing this
 * controller to it. The methods in the regions named after those forms clear tables of a typed
 * DataSet and refill them through static loaders. Those loaders are scoped by the accounting
 * period held in okres and, for some, by the user's login. GetDataNum also writes data: it creates
 * any absent document-number counters for the period before listing them.
 */
#region

using System;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra.XKP;
using Infra.XInfra;
using Infra.NFK.Pisma;
using Infra.Standardy;

#endregion

namespace Infra.NFK.Pisma
{
    [InfraExecutable("Infra", "Pisma")]
    [DbVersion(2, 57)]
    public partial class CntrlKalkulatorOdsetek
    {
        /// <summary>
        /// The caller's permission object. Its CzyUprawniony gates the entry points, and its Login
        /// is stamped on new counters and passed to the report-selection loader.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// The accounting period that scopes the queries here. okresO keys most lookups, dataOd and
        /// dataDo bound the monthly counters, and some loaders receive the whole object.
        /// </summary>
        private Infra.XInfra.XOkresy okres;
        private string DateToMagicWord_FormatString = "dd-MM-yyyy";

        public CntrlKalkulatorOdsetek(Uprawnienia upr, Infra.XInfra.XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }
        /// <summary>
        /// Factory that returns a new controller for the given permissions and period. Nothing is
        /// cached, so each call gets its own state.
        /// </summary>
        public static CntrlKalkulatorOdsetek DajUchwyt(Uprawnienia upr, Infra.XInfra.XOkresy okres)
        {
            return new CntrlKalkulatorOdsetek(upr, okres);
        }

        /// <summary>
        /// Symulacja odsetek
        /// </summary>
        [InfraExecutable("NFK", "Symulacja odsetek")]
        [InfraPerm("FK", "EW", "SYMULACJAODSETEK")]
        public void SymulacjaOdsetek()
        {
            // The permission triple matches the InfraPerm attribute above. A refused user gets the
            // standard message and no form is created.
            if (!upr.CzyUprawniony("FK", "EW", "SYMULACJAODSETEK"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }

            // This controller and a null second argument go to the form. Wydruk is invoked before
            // ShowDialog, and the using block disposes the form once the modal dialog closes.
            using (var form = new FrmWyborRDekret(this, null, upr, okres))
            {
                form.Wydruk();
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Symulacja odsetek wpłat nieterminowych
        /// </summary>
        [InfraExecutable("NFK", "Symulacja odsetek wpłat nieterminowych")]
        [InfraPerm("FK", "EW", "SYMULACJAODSETEK")]
        public void WyborRozliczen()
        {
            // Uses the same gate and triple as SymulacjaOdsetek, so a user allowed one interest
            // simulation is allowed the other.
            if (!upr.CzyUprawniony("FK", "EW", "SYMULACJAODSETEK"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }

            using (var form = new FrmWyborRozliczen(this, null, upr, okres))
            {
                form.Wydruk();
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Slownik generowanych pism, wezwan, not
        /// </summary>
        [InfraExecutable("NFK", "Obsługa pism, wezwań, not")]
        [InfraPerm("FK", "PISMA", "WYKAZ")]
        public void PokazSlownik()
        {
            // Listing requires the WYKAZ permission, which is separate from WZORCE for definitions
            // and SERIA for serial generation.
            if (!upr.CzyUprawniony("FK", "PISMA", "WYKAZ"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }

            using (var form = new FrmDokumenty(this, upr, okres))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the same register form with a preset filter on document type, symbol and creation
        /// date, owned by oknoRodzica. Unlike the parameterless overload, it runs no permission
        /// check of its own.
        /// </summary>
        public void PokazSlownik(string typDok, string symbDok, DateTime dataUtworz, System.Windows.Forms.IWin32Window oknoRodzica)
        {
            using (var form = new FrmDokumenty(this, upr, okres))
            {
                // SetFilter is applied before ShowDialog, so the form opens already filtered.
                form.SetFilter(typDok, symbDok, dataUtworz);
                form.ShowDialog(oknoRodzica);
            }
        }

        /// <summary>
        /// Definicje wzorców wezwań, not i pism
        /// </summary>
        [InfraExecutable("NFK", "Definicje wzorców i rejestrów pism")]
        [InfraPerm("FK", "PISMA", "WZORCE")]
        public void PokazDefinicje()
        {
            if (!upr.CzyUprawniony("FK", "PISMA", "WZORCE"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }

            using (var form = new FrmDefinicjeWzorcow(this, upr, okres))
            {
                form.ShowDialog();
            }
        }

        [InfraExecutable("NFK", "Seryjne generowanie pism")]
        [InfraPerm("FK", "PISMA", "SERIA")]
        public void SeryjneGenerowaniePism()
        {
            if (!upr.CzyUprawniony("FK", "PISMA", "SERIA"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }

            using (var form = new FrmSeryjneGenerowaniePism(this, upr, okres))
            {
                form.ShowDialog();
            }
        }

        #region FrmDokumenty

        /// <summary>
        /// Clears the correspondence, analytics and dictionary-symbol tables first, so rows tied to
        /// an earlier selection do not remain. It then loads dictionary symbols and document groups
        /// for the period.
        /// </summary>
        public void FilDataDokumentySelekcja(DSDokumenty ds)
        {
            ds.Koresp.Clear();
            ds.Analityka.Clear();
            ds.SySlows.Clear();
            FKObEw.DajWszystkoSymbolNazwaFrmDokumenty(okres.okresO, ds);
            FKGrupyDok.DajWszystkoFrmDokumenty(ds, okres.okresO);
        }

        public void FillDataDokumentySelekcjaAnalityka(DSDokumenty ds, string sySlow)
        {
            ds.Koresp.Clear();
            ds.Analityka.Clear();
            if (sySlow.StartsWith("I"))
                XSlAnal.DajWszystkoSymbolNazwaFrmDokumenty(okres.okresO, sySlow, ds);
            if (sySlow.StartsWith("K"))
                XSlKth.DajWszystkoSymbolNazwaFrmDokumenty(okres.okresO, sySlow, ds);
            if (sySlow.StartsWith("O"))
                XKOP.DajWszystkoSymbolNazwaFrmDokumenty(sySlow, ds);
            if (sySlow == "XUS")
                XSlUS.DajWszystkoSymbolNazwaFrmDokumenty(ds);
            if (sySlow == "XKP")
                XKOP.DajWszystkoSymbolNazwaFrmDokumenty(sySlow, ds);
            if (sySlow == "XBA")
                XSlBank.DajWszystkoSymbolNazwaFrmDokumenty(ds);
        }

        /// <summary>
        /// Reloads only the correspondence addresses for one contractor within a dictionary; the
        /// analytics table is left as it is.
        /// </summary>
        public void FillDataDokumentySelekcjaNrKol(DSDokumenty ds, string sySlow, string syKth)
        {
            ds.Koresp.Clear();
            XSlKthKoresp.DajWszystkoSymbolAdresFrmDokumenty(syKth, sySlow, ds);
        }

        /// <summary>
        /// klauzulaIN goes to the loader unchanged as the filter on document symbols, together with
        /// the period start date.
        /// </summary>
        public void FillDataDokumentySelekcjaSymbDok(DSDokumenty ds, string klauzulaIN)
        {
            ds.SymbDok.Clear();
            FKDokPismaRejestry.DajWszystkoFrmDokumenty(ds, okres.dataOd, klauzulaIN);
        }

        /// <summary>
        /// The loader receives both the period and the login, so the rows loaded here depend on who
        /// is logged in.
        /// </summary>
        public void FillDataDokumentySelekcjaWykDef(DSDokumenty ds)
        {
            ds.FKWyborObEwWyk.Clear();
            FKWyborObEwWyk.DajWszystkoOkresOMod(okres.okresO, upr.Login, ds);
        }

        /// <summary>
        /// Both grid tables are cleared before either loader runs. The Wyk table is then filled
        /// before the Poz table.
        /// </summary>
        public void GetDataGrid(DSDokumenty ds)
        {
            ds.FKDokPismaPoz.Clear();
            ds.FKDokPismaWyk.Clear();
            FKDokPismaWyk.DajWszystkoFrmDokumenty(ds, okres);
            FKDokPismaPoz.DajWszystkoFrmDokumenty(ds, okres);
        }
        #endregion FrmDokumenty

        #region FrmDefinicjeWzorcow

        /// <summary>
        /// Lists numbering counters for every register in the period. For each register row it
        /// makes sure its FKStosNumDok counters exist, then adds one FKNumeryDetail row per counter
        /// with year, month label, current number, symbol, numbering kind and constant.
        /// </summary>
        internal void GetDataNum(DSDefinicjeWzorcow ds)
        {
            ds.FKNumeryDetail.Clear();
            ds.FKRejestryMaster.Clear();
            // The loop below reads ds.FKRejestryMaster and ds.FKDokPismaRejestry as they stand
            // after this call; this method never clears FKDokPismaRejestry.
            FKGrupyDok.DajWszystkoFrmFKDokumentyNum(ds, okres);

            // For each register, counters are looked up and created if absent: one yearly counter
            // when the format has no "M", otherwise one per month of the period plus the two extra
            // counters numbered 90 and 91 for the year the period starts in.
            foreach (DSDefinicjeWzorcow.FKRejestryMasterRow row in ds.FKRejestryMaster.Rows)
                    {
                // print true means yearly numbering and false means monthly. stala marks a format
                // carrying a per-document constant (X or S), which becomes part of the counter
                // key.
                bool print = true;
                        bool stala = false;
                        string stalaNum = "";
                        FKFormatyNumDok syFormat = FKFormatyNumDok.DajObiekt(okres.okresO, row.SyRejestru);
                        // A missing format yields an empty SyFormatuNum on the row, and the checks
                        // that follow read that row value, so such a register gets plain yearly
                        // numbering.
                        row.SyFormatuNum = syFormat == null ? "" : syFormat.syFormatuNum;
                        string symbDok = "";
                        FKStosNumDok stos = null;
                        // Contains is an ordinal, case-sensitive test, so only capital X, S and M
                        // change the numbering. For example, a format with both X and M gives
                        // constant-keyed monthly counters.
                        if (row.SyFormatuNum.Contains("X") || row.SyFormatuNum.Contains("S"))
                                    {
                                        stala = true;
                                    }
                        if (row.SyFormatuNum.Contains("M"))
                                {
                                    print = false;
                                }
                        if (stala)
                        {
                            // Constant formats get one set of counters for each FKDokPismaRejestry
                            // row whose TypDok equals this register, keyed by that row's symbol or
                            // constant. If no row matches, nothing is listed for the register.
                            foreach (DSDefinicjeWzorcow.FKDokPismaRejestryRow stalaRow in ds.FKDokPismaRejestry.Rows)
                            {
                                if (stalaRow.TypDok == row.SyRejestru)
                            {
                                    // X is tested first, so a format containing both X and S takes
                                    // the key from SymbDok and leaves stalaNum empty. S copies
                                    // StalaNum into both the key and the constant column.
                                    if (syFormat.syFormatuNum.Contains("X"))
                                    {
                                        symbDok = stalaRow.SymbDok;
                                    }
                                    else
                                    if (syFormat.syFormatuNum.Contains("S"))
                                    {
                                        stalaNum = stalaRow.StalaNum;
                                                symbDok = stalaNum;
                                    }
                                    else
                                    {
                                        symbDok = "";
                                    }

                                    if (print)
                                    {
                                        // A yearly counter is keyed by month 0 of the period's
                                        // start year. One that is not found is built with number
                                        // 0.
                                        stos = FKStosNumDok.DajObiekt(okres.okresO, row.SyRejestru,
                                            okres.dataOd.Year, 0, symbDok);
                                        if (stos == null)
                                        {
                                            stos = new FKStosNumDok(okres.okresO, row.SyRejestru,
                                                okres.dataOd.Year, 0, symbDok, 0,
                                                upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                                            // Any exception from Dopisz is caught and ignored. The
                                            // row below is added from the object built in memory
                                            // either way.
                                            try
                        {
                                                stos.Dopisz();
                                                // ReSharper disable once EmptyGeneralCatchClause
                        }
                                            catch
                        {
                                            }

                                        }
                                        ds.FKNumeryDetail.AddFKNumeryDetailRow(row, 
                                            stos.rok.ToString(), "", stos.numer, symbDok, "Roczna", stalaNum);
                                    }
                                    else
                                    {
                                        DateTime data = okres.dataOd;
                                        // A do-while runs once before testing, so a period whose
                                        // dataDo is not after dataOd still gets one monthly
                                        // counter. Example: dataOd on day 1 of month 1 and dataDo
                                        // on the last day of month 12 give twelve passes for
                                        // months 1 to 12. The next step reaches month 1 of the
                                        // following year, which is not before dataDo.
                                        do
                                        {
                                            stos = FKStosNumDok.DajObiekt(okres.okresO, row.SyRejestru, data.Year, data.Month, symbDok);
                            if (stos == null)
                            {
                                stos = new FKStosNumDok(okres.okresO, row.SyRejestru, data.Year, data.Month, symbDok, 0,
                                    upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                                try
                                {
                                    stos.Dopisz();
                                                    // ReSharper disable once EmptyGeneralCatchClause
                                }
                                                catch
                                {
                                }
                            }
                                            // The month label is the month number, a space, and
                                            // the current culture's abbreviated name for day 1 of
                                            // the counter's year and month.
                                            ds.FKNumeryDetail.AddFKNumeryDetailRow(row,
                                                stos.rok.ToString(), stos.miesiac + " " +
                                                new DateTime(stos.rok, stos.miesiac, 1).ToString("MMM", System.Globalization.CultureInfo.CurrentCulture),
                                                stos.numer, symbDok, "Miesięczna", stalaNum);

                                            // AddMonths keeps dataOd's day where the month allows
                                            // it and clamps it otherwise. Only the year and month
                                            // of data enter the counter key, so that shift does
                                            // not matter.
                                            data = data.AddMonths(1);
                                        } while (data < okres.dataDo);

                                        //BZ BK

                                        stos = FKStosNumDok.DajObiekt(okres.okresO, row.SyRejestru, okres.dataOd.Year, 90, symbDok);
                                        // Counters 90 and 91 always use the period's start year,
                                        // even when the monthly loop crossed into the next year.
                                        // They are listed with kind Miesięczna next to the monthly
                                        // ones.
                                        if (stos == null)
                                        {
                                            stos = new FKStosNumDok(okres.okresO, row.SyRejestru, okres.dataOd.Year, 90, symbDok, 0,
                                                upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                                            try
                                            {
                                                stos.Dopisz();
                                                // ReSharper disable once EmptyGeneralCatchClause
                                            }
                                            catch
                                            {
                                }

                            }
                                        ds.FKNumeryDetail.AddFKNumeryDetailRow(row,
                                            stos.rok.ToString(), "90 BZ",
                                            stos.numer, symbDok, "Miesięczna", stalaNum);

                                        // Counter 91 follows the same find-or-create pattern as
                                        // counter 90 and is labelled 91 BK.
                                        stos = FKStosNumDok.DajObiekt(okres.okresO, row.SyRejestru, okres.dataOd.Year, 91, symbDok);
                                        if (stos == null)
                                        {
                                            stos = new FKStosNumDok(okres.okresO, row.SyRejestru, okres.dataOd.Year, 91, symbDok, 0,
                                                upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                                            try
                                            {
                                                stos.Dopisz();
                                                // ReSharper disable once EmptyGeneralCatchClause
                                            }
                                            catch
                                            {
                            }

                            }
                                        ds.FKNumeryDetail.AddFKNumeryDetailRow(row,
                                            stos.rok.ToString(), "91 BK",
                                            stos.numer, symbDok, "Miesięczna", stalaNum);
                                    }

                        }


                            }
                            // The continue skips the branch below, so a constant-format register
                            // never gets a counter keyed by an empty symbol.
                            continue;
                        }

                        // Non-constant formats, including registers with no format, use counters
                        // keyed by an empty symbol and list an empty constant.
                        if (print)
                            {
                                stos = FKStosNumDok.DajObiekt(okres.okresO, row.SyRejestru,
                                    okres.dataOd.Year, 0, "");
                                if (stos == null)
                                {
                                    stos = new FKStosNumDok(okres.okresO, row.SyRejestru,
                                        okres.dataOd.Year, 0, "", 0,
                                        upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                                    // As in the constant branch, a failed Dopisz is ignored and
                                    // the row is still added from the in-memory object.
                                    try
                            {
                                        stos.Dopisz();
                                        // ReSharper disable once EmptyGeneralCatchClause
                            }
                                    catch
                            {
                            }

                                }
                                ds.FKNumeryDetail.AddFKNumeryDetailRow(row,
                                    stos.rok.ToString(), "", stos.numer, "", "Roczna", "");
                            }
                            else
                            {
                                // Walks the months the same way as the constant branch, here with
                                // an empty symbol in the key.
                                DateTime data = okres.dataOd;
                                do
                                {
                                    stos = FKStosNumDok.DajObiekt(okres.okresO, row.SyRejestru, data.Year, data.Month, "");
                            if (stos == null)
                            {
                                stos = new FKStosNumDok(okres.okresO, row.SyRejestru, data.Year, data.Month, "", 0,
                                    upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                                try
                                {
                                    stos.Dopisz();
                                            // ReSharper disable once EmptyGeneralCatchClause
                                }
                                        catch
                                {
                                }
                            }
                                    ds.FKNumeryDetail.AddFKNumeryDetailRow(row, 
                                        stos.rok.ToString(), stos.miesiac + " " +
                                        new DateTime(stos.rok, stos.miesiac, 1).ToString("MMM", System.Globalization.CultureInfo.CurrentCulture),
                                        stos.numer, "", "Miesięczna", "");

                                    data = data.AddMonths(1);
                                } while (data < okres.dataDo);

                                //BZ BK

                                stos = FKStosNumDok.DajObiekt(okres.okresO, row.SyRejestru, okres.dataOd.Year, 90, "");
                                // The extra counters 90 and 91 for the start year are created here
                                // too, keyed by an empty symbol.
                                if (stos == null)
                                {
                                    stos = new FKStosNumDok(okres.okresO, row.SyRejestru, okres.dataOd.Year, 90, "", 0,
                                        upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                                    try
                                    {
                                        stos.Dopisz();
                                        // ReSharper disable once EmptyGeneralCatchClause
                                    }
                                    catch
                                    {
                                }

                            }
                                ds.FKNumeryDetail.AddFKNumeryDetailRow(row,
                                    stos.rok.ToString(), "90 BZ", stos.numer, "", "Miesięczna", "");

                                stos = FKStosNumDok.DajObiekt(okres.okresO, row.SyRejestru, okres.dataOd.Year, 91, "");
                                if (stos == null)
                                {
                                    stos = new FKStosNumDok(okres.okresO, row.SyRejestru, okres.dataOd.Year, 91, "", 0,
                                        upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                                    try
                                {
                                        stos.Dopisz();
                                        // ReSharper disable once EmptyGeneralCatchClause
                                }
                                    catch
                                {
                                }

                            }
                                ds.FKNumeryDetail.AddFKNumeryDetailRow(row,
                                    stos.rok.ToString(), "91 BK", stos.numer, "", "Miesięczna", "");
                    }
                }
            }

        #endregion FrmDefinicjeWzorcow

        #region FrmDopiszDokument

        /// <summary>
        /// Clears and reloads only the document groups for the period; symbols and dictionaries are
        /// filled by the methods below.
        /// </summary>
        public void GetDataFrmDopiszDokument(DSDopiszDokument ds)
        {
            ds.GrupaDok.Clear();
            FKGrupyDok.DajWszystkoFrmDokumenty(ds, okres.okresO);
        }

        /// <summary>
        /// The symbol list is filtered by document type and dictionary symbol, plus the period
        /// start date. The Seryjnie variant below omits the dictionary symbol.
        /// </summary>
        public void GetDataDokumentyDopiszSymbDok(DSDopiszDokument ds, string typDok, string sySlow)
        {
            ds.SymbDok.Clear();
            FKDokPismaRejestry.DajWszystkoFrmDopiszDokument(ds, okres.dataOd, typDok, sySlow);
        }

        public void GetDataDokumentyDopiszSymbDokSeryjnie(DSDopiszDokument ds, string typDok)
        {
            ds.SymbDok.Clear();
            FKDokPismaRejestry.DajWszystkoFrmDopiszDokumentSeryjnie(ds, okres.dataOd, typDok);
        }

        /// <summary>
        /// Clears correspondence and analytics along with the symbols, so rows from a previous
        /// category do not remain. It then loads the dictionary symbols of category kategSySlow for
        /// the period.
        /// </summary>
        public void GetDataDokumentyDopiszSySlow(DSDopiszDokument ds, string kategSySlow)
        {
            ds.Koresp.Clear();
            ds.Analityka.Clear();
            ds.SySlows.Clear();
            FKObEw.DajWszystkoSymbolNazwaFrmDokumentyDopisz(okres.okresO, kategSySlow, ds);
        }

        /// <summary>
        /// Uses the same dispatch as FillDataDokumentySelekcjaAnalityka but writes into the
        /// add-document DataSet. At most one loader runs, and an unmatched symbol leaves both
        /// tables empty.
        /// </summary>
        public void FillDataDokumentyDopiszAnalityka(DSDopiszDokument ds, string sySlow)
        {
            ds.Koresp.Clear();
            ds.Analityka.Clear();
            if (sySlow.StartsWith("I"))
                XSlAnal.DajWszystkoSymbolNazwaFrmDokumenty(okres.okresO, sySlow, ds);
            if (sySlow.StartsWith("K"))
                XSlKth.DajWszystkoSymbolNazwaFrmDokumenty(okres.okresO, sySlow, ds);
            if (sySlow.StartsWith("O"))
                XKOP.DajWszystkoSymbolNazwaFrmDokumenty(sySlow, ds);
            if (sySlow == "XUS")
                XSlUS.DajWszystkoSymbolNazwaFrmDokumenty(ds);
            if (sySlow == "XKP")
                XKOP.DajWszystkoSymbolNazwaFrmDokumenty(sySlow, ds);
            if (sySlow == "XBA")
                XSlBank.DajWszystkoSymbolNazwaFrmDokumenty(ds);
        }

        /// <summary>
        /// Overload for the add-document DataSet; it clears and reloads only the correspondence
        /// addresses for the given contractor and dictionary.
        /// </summary>
        public void FillDataDokumentySelekcjaNrKol(DSDopiszDokument ds, string sySlow, string syKth)
        {
            ds.Koresp.Clear();
            XSlKthKoresp.DajWszystkoSymbolAdresFrmDokumenty(syKth, sySlow, ds);
        }


        #endregion FrmDopiszDokument
    }
}
