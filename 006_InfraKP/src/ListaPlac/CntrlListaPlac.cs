/*
 * Adds payroll-list operations to the controller: rebalancing a person's X2G component against the
 * X1N and X3P totals, importing semicolon-separated files into payroll lists, and deleting all of
 * a person's components. The import runs in a modal progress dialog whose logic calls
 * KPLPImport_CSV. That method parses every file into rows of a typed dataset, marking each row
 * valid or attaching error text, then hands the whole dataset to KPLPWyplaty_Import.
 * KPLPWyplaty_Import works inside one database transaction: it first adds any missing person
 * entries, then inserts or updates each valid component. Rejected rows stay in the returned
 * dataset so they can be shown back, but they are not written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Windows.Forms;
using Infra.Standardy;
using System.Data;
using Infra.Testy;
using Infra.Typy;
using Infra.XInfra.Wspolne;
using System.IO;
using CsvHelper;

namespace Infra.KP.ListaPlac
{
    public partial class CntrlListaPlac
    {
        /// <summary>
        /// Sets this contract's X2G record so that all X2G records of the person plus X3P add up to
        /// X1N. Each of the three value fields is balanced separately as r2 = sum X1N − (X2G of
        /// other contracts) − sum X3P. Example: X1N sums to 1000, X2G sums to 700 with 400 of it in
        /// r2, and X3P is 100, so x2 = 300 and r2 becomes 1000 − 300 − 100 = 600. Nothing happens
        /// unless both the X1N record and this contract's X2G record exist.
        /// </summary>
        public void AktualizujSkladnikX2GOsoby(int okresO, char rejestrLP, RokMiesiac rokMiesiac, int nrListy, int nrEwid, string nrUmowy = "")
        {
            Infra.KP.Dziedzinowa.KPWyplatySkladniki r1 = Dziedzinowa.KPWyplatySkladniki.DajObiektDlaSkladnika(okresO, rejestrLP, rokMiesiac, nrListy, nrEwid, "X1N", "");
            Infra.KP.Dziedzinowa.KPWyplatySkladniki r2 = Dziedzinowa.KPWyplatySkladniki.DajObiektDlaSkladnika(okresO, rejestrLP, rokMiesiac, nrListy, nrEwid, "X2G", nrUmowy);
            Infra.KP.Dziedzinowa.KPWyplatySkladniki r3 = Dziedzinowa.KPWyplatySkladniki.DajObiektDlaSkladnika(okresO, rejestrLP, rokMiesiac, nrListy, nrEwid, "X3P", "");

            Infra.KP.Dziedzinowa.KPWyplatySkladniki[] t1 = Dziedzinowa.KPWyplatySkladniki.DajObiektyDlaSkladnika(okresO, rejestrLP, rokMiesiac, nrListy, nrEwid, "X1N");
            Infra.KP.Dziedzinowa.KPWyplatySkladniki[] t2 = Dziedzinowa.KPWyplatySkladniki.DajObiektyDlaSkladnika(okresO, rejestrLP, rokMiesiac, nrListy, nrEwid, "X2G");
            Infra.KP.Dziedzinowa.KPWyplatySkladniki[] t3 = Dziedzinowa.KPWyplatySkladniki.DajObiektyDlaSkladnika(okresO, rejestrLP, rokMiesiac, nrListy, nrEwid, "X3P");

            // The variables are nullable, so a null value in r2 makes x2 and the new value null
            // through lifted arithmetic. LINQ's Sum over decimal? skips null elements.
            decimal? wartoscX1N = 0; decimal? wartoscX2G = 0; decimal? wartoscX3P = 0;
            if (r2 != null && r1 != null)
            {
                wartoscX1N = t1.Sum(r => r.wartoscBilansowa);
                var wartoscX2Osoby = t2.Sum(r => r.wartoscBilansowa);
                // x2 is the X2G value of the person's other contracts: the record being rewritten
                // has its own current value taken out of the total.
                var x2 = wartoscX2Osoby - r2.wartoscBilansowa;

                // When t3 is null, wartoscX3P keeps its earlier value, which is still 0 here and
                // in the two blocks below.
                if (t3 != null)
                    wartoscX3P = t3.Sum(r => r.wartoscBilansowa);

                r2.wartoscBilansowa = wartoscX1N - x2 - wartoscX3P;

                wartoscX1N = t1.Sum(r => r.wartoscLP);
                wartoscX2G = t2.Sum(r => r.wartoscLP);
                x2 = wartoscX2G - r2.wartoscLP;

                if (t3 != null)
                    wartoscX3P = t3.Sum(r => r.wartoscLP);

                r2.wartoscLP = wartoscX1N - x2 - wartoscX3P;

                wartoscX1N = t1.Sum(r => r.wartoscWalutyLP);
                wartoscX2G = t2.Sum(r => r.wartoscWalutyLP);
                x2 = wartoscX2G - r2.wartoscWalutyLP;

                if (t3 != null)
                    wartoscX3P = t3.Sum(r => r.wartoscWalutyLP);

                r2.wartoscWalutyLP = wartoscX1N - x2 - wartoscX3P;

                // All three fields are written in a single save.
                r2.Modyfikuj();
            }                
        }

        #region Import
        /// <summary>
        /// Shows the import as a cancellable, modal progress dialog owned by the caller's window.
        /// </summary>
        internal void KPLPImportCSVStart(List<string> par_lstPliki, char par_rejestr, int par_okresO, short par_rok, short par_miesiac, short par_nrListy, string par_etap, Form oknoRodzica)
        {
            Infra.Formy.RaportPostepuDialog raportDialog = new Infra.Formy.RaportPostepuDialog();
            raportDialog.InformacjaFormat = "Pobranie do list płac (wykonano kroków: {1} z {2})";
            raportDialog.Text = "Pobranie do list płac";
            raportDialog.InformacjaPoczatkowa = "Import plików, proszę czekać...";
            raportDialog.MoznaAnulowac = true;

            raportDialog.Logika = new Formy.RaportPostepuBGW.PracaZRaportem(
                raporter =>
                {
                    // The dataset returned by the import is discarded here; the lambda returns
                    // null as the dialog's result.
                    KPLPImport_CSV(par_lstPliki, par_rejestr, par_okresO, par_rok, par_miesiac, par_nrListy, par_etap, oknoRodzica, raporter);

                    return null;
                });

            raportDialog.ShowDialog(oknoRodzica);

            // An Abort result leads to the error template, with the dialog's Blad as the detail.
            if (raportDialog.DialogResult == DialogResult.Abort)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił bład podczas importu list płac.", "Import list płac", raportDialog.Blad);
            }
        }

        /// <summary>
        /// Returns null without importing when the list stage is above 30. Otherwise it returns the
        /// dataset of every parsed line, valid or not. A par_etap that is not numeric makes
        /// Convert.ToInt32 throw.
        /// </summary>
        internal Rejestr.DSKPLpImportCSV KPLPImport_CSV(List<string> par_lstPliki, char par_rejestr, int par_okresO, short par_rok, short par_miesiac, short par_nrListy, string par_etap, Form oknoRodzica, IRaportPostepu raporter)
        {
            if (Convert.ToInt32(par_etap) > 30)
            {
                OknaDialogowe.ErrorSzablon("Lista zostala juz wypłacona");
                return null;
            }

            // Progress advances by one step per file.
            raporter.RaportPoczatekPracy(par_lstPliki.Count);
            Rejestr.DSKPLpImportCSV ds = new Rejestr.DSKPLpImportCSV();

            List<string> arrLines = new List<string>();

            foreach (var plik in par_lstPliki)
            {
                raporter.RaportPostepEx(1);

                // Paths that do not exist are skipped without any message.
                if (System.IO.File.Exists(plik))
                {
                    System.IO.FileStream readFs = new System.IO.FileStream(plik, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    // The file is decoded with the system default encoding.
                    System.IO.StreamReader objSR = new System.IO.StreamReader(readFs, System.Text.Encoding.Default);
                    string strData = objSR.ReadToEnd();

                    arrLines.Clear();
                    // Splits on both CRLF and bare LF, and drops empty lines.
                    arrLines.AddRange(strData.Split(new string[] { Environment.NewLine, "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList());

                    objSR.Close();
                    readFs.Close();

                    foreach (var l in arrLines)
                    {
                        // Header lines beginning with "rok" are skipped; the comparison ignores
                        // case.
                        if (l.StartsWith("rok", StringComparison.CurrentCultureIgnoreCase))
                            continue;

                        // The row is created before the checks but attached only at the end. Lines
                        // skipped by a continue leave no row behind, so LP stays consecutive.
                        Rejestr.DSKPLpImportCSV.RobKPWyplatySkladnikiRow wRow = ds.RobKPWyplatySkladniki.NewRobKPWyplatySkladnikiRow();
                        // LP is 1-based and runs across all files, because the table is shared by
                        // every file.
                        wRow.LP = ds.RobKPWyplatySkladniki.Count + 1;

                        // Expected fields: 0 year, 1 month, 2 employee number, 3 component code, 4
                        // amount, 5 currency. Each data line needs all six.
                        string[] columns = l.Split(';');
                        short rok = 0; short mc = 0;
                        short.TryParse(columns[0], out rok); short.TryParse(columns[1], out mc);
                        // A year that cannot be parsed leaves rok at 0, and that line is ignored.
                        if (rok == 0)
                        {
                            continue;
                        }
                        // The method runs outside the UI thread, so the message box is raised
                        // through Invoke on the parent window. The break abandons only the rest of
                        // this file; later files are still read, and rows already added from it
                        // stay in the dataset.
                        if (rok != par_rok || mc != par_miesiac)
                        {
                            oknoRodzica.Invoke(new MethodInvoker(() => 
                            {
                                MessageBox.Show(oknoRodzica,string.Format("Plik zawiera dane z innego okresu niż: {0}/{1} ", par_rok, par_miesiac), "Wystapił błąd");
                            }));
                            break;
                        }

                        bool dodajRow = true;

                        wRow.OkresO = par_okresO;
                        wRow.RejestrLP = par_rejestr.ToString();
                        wRow.NrListy = par_nrListy;
                        wRow.RokObrach = rok;
                        wRow.McObrach = mc;
                        // Unlike the other numbers, the employee number uses int.Parse, so a
                        // non-numeric value throws instead of being skipped.
                        wRow.NrEwid = int.Parse(columns[2]);

                        decimal wartosc;

                        wartosc = 0;
                        // The amount is parsed with the current culture. If parsing fails it stays
                        // 0, and zero amounts are not imported.
                        decimal.TryParse(columns[4], out wartosc);
                        if (Math.Abs(wartosc) == 0)
                            continue;
                                                        
                            wRow.WartoscLP = wartosc;

                            // A row that fails a check is still added to the dataset, with
                            // Poprawny false and the reason in TrescBledu.
                            if (!XInfra.XKP.XKOP.CzyIstnieje("XKP", wRow.NrEwid))
                            {
                                wRow.TrescBledu = "Błędny numer ewidencyjny " + wRow.NrEwid.ToString("0000000");
                                dodajRow = false;
                            }
                            else
                            {
                                // The contract is looked up for the last day of the imported
                                // month: the first day, plus a month, minus a day. For month 2 in
                                // a leap year this gives the 29th.
                                var umClass = Infra.KP.Dziedzinowa.KPKUPiC.DajObiektDlaDatyNrEwid(true, wRow.NrEwid, new DateTime(rok, mc, 1).AddMonths(1).AddDays(-1));

                                if (umClass != null)
                                {
                                    wRow.NrUmowy = umClass.nrUmowy;
                                    wRow.PodstDodat = umClass.podstDodat.ToString();
                                }
                                else
                                {
                                    dodajRow = false;
                                    wRow.TrescBledu = "Brak umowy - numer ewidencyjny " + wRow.NrEwid.ToString("0000000");
                                }
                            }

                            wRow.KodSkPl = columns[3].Trim();
                            // The message is appended with +=, so an employee error and a
                            // component error end up joined with no separator.
                            if (!XInfra.XSlSkPl.CzyIstnieje(wRow.KodSkPl))
                            {
                                dodajRow = false;
                                wRow.TrescBledu += "Brak składnika " + wRow.KodSkPl + " w słowniku składników płac";
                            }

                            wRow.SyWaluty = columns[5];
                            wRow.TypUmowy = "1";
                            wRow.SymbDokPlac = "Import";
                            // The source document number is year/month with a two-digit month; rok
                            // 2023 and mc 4 give "2023/04".
                            wRow.NrdokumZrodlo = string.Format("{0}/{1}", rok, mc.ToString("00"));
                            wRow.Poprawny = dodajRow;
                            ds.RobKPWyplatySkladniki.AddRobKPWyplatySkladnikiRow(wRow);
                       
                    }
                    // The rows are committed to the dataset's change tracking after each file.
                    ds.AcceptChanges();
                }
            }

            // The components are written even when some files were cut short by a period mismatch.
            Dziedzinowa.KPWyplatyRejestr wyplatyRejestr = Dziedzinowa.KPWyplatyRejestr.DajObiekt(par_okresO, par_rejestr, par_rok, par_miesiac, par_nrListy);

            KPLPWyplaty_Import(ds, par_rok, par_miesiac, par_etap, wyplatyRejestr, raporter);

            return ds;
        }

        /// <summary>
        /// Writes the parsed rows in two passes inside one transaction. Persons are ensured first
        /// because components belong to an existing person entry. The commit happens at the end,
        /// once both passes have finished.
        /// </summary>
        private void KPLPWyplaty_Import(Rejestr.DSKPLpImportCSV ds, short par_rok, short par_miesiac, string par_etap, Dziedzinowa.KPWyplatyRejestr par_wyplatyRejestr, IRaportPostepu raporter)
        {
            using (Infra.XInfra.Wspolne.ITransakcjaBD t = Infra.Testy.IoC.DajObiekt<Infra.XInfra.Wspolne.ITransakcjaBD>())

            {

                // The distinct key includes Poprawny. A person with both valid and invalid rows
                // therefore appears twice, and only the valid entry is processed.
                var pracEx = ds.RobKPWyplatySkladniki.Select(r => new { r.NrEwid, r.NrUmowy, r.OkresO, r.RejestrLP, r.NrListy, r.PodstDodat, r.TypUmowy, r.Poprawny }).Distinct();

                raporter.RaportWiadomoscEx("Zapis do list płac (osoby)");
                // The step count includes invalid entries, which never advance the progress.
                raporter.RaportPoczatekPracyEx(pracEx.Count());
                foreach (var br in pracEx)
                {
                    if (br.Poprawny)
                    {
                        raporter.RaportPostepEx(1);
                        try
                        {
                            // A person entry is created only if it is absent; only the first
                            // character of PodstDodat is passed on.
                            if (Infra.KP.Dziedzinowa.KPWyplatyOsoby.CzyIstnieje(br.OkresO, br.RejestrLP[0], par_rok, par_miesiac, br.NrListy, br.NrEwid,br.NrUmowy, br.TypUmowy[0]) == false)
                                this.KPWyplaty_Osoby_Dopisz(br.RejestrLP[0], br.OkresO, par_rok, par_miesiac, br.NrListy, br.NrEwid, br.TypUmowy[0], br.NrUmowy, br.PodstDodat[0], "0");
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message);
                            // A person who could not be added gets none of their components saved.
                            foreach (var r in ds.RobKPWyplatySkladniki.Where(s => s.NrEwid == br.NrEwid && s.NrUmowy == br.NrUmowy))
                                r.Poprawny = false;
                        }
                    }
                }


                raporter.RaportKoniecPracyEx();

                raporter.RaportWiadomoscEx("Zapis do list płac (składniki)");
                raporter.RaportPoczatekPracyEx(ds.RobKPWyplatySkladniki.Count);

                foreach (var r in ds.RobKPWyplatySkladniki)
                {
                    raporter.RaportPostep(1);
                    // Rejected lines are only reported back; none of them is written to the list.
                    if (!r.Poprawny)
                        continue;
                    // Converts the dataset row into a domain object; the fields the file does not
                    // supply are then filled in before saving.
                    Dziedzinowa.KPWyplatySkladniki wyplaty = Dziedzinowa.KPWyplatySkladniki.DataRow2KPWyplatySkladniki((DataRow)r);

                    XInfra.XSlSkPl xSl = XInfra.XSlSkPl.DajObiekt(wyplaty.kodSkPl);
                    int nrEwid = wyplaty.nrEwid.Value;
                    char typumowy = wyplaty.typUmowy.Value;
                    string umowa = wyplaty.nrUmowy;
                    // Cost settings valid on the month's last day determine the cost index. When
                    // none are found, the index is 0.
                    Infra.KP.Dziedzinowa.KPKUPiCStKosz kupic = Dziedzinowa.KPKUPiCStKosz.DajObiektNajstarszyDoDaty(nrEwid, typumowy, umowa, new DateTime(par_rok, par_miesiac, 1).AddMonths(1).AddDays(-1));

                    XInfra.XIndeksKosztow indeksK = null;
                    if (kupic != null)
                        indeksK = XInfra.XIndeksKosztow.DajObiekt(kupic.syZak, kupic.syStan, kupic.kontoKosztow, kupic.syZlec);

                    // A blank currency falls back to the one defined for the component in the
                    // dictionary.
                    if (string.IsNullOrEmpty(wyplaty.syWaluty))
                        wyplaty.syWaluty = xSl.syWaluty;

                    // The due period is the same as the calculation period.
                    wyplaty.rokNalezny = wyplaty.rokObrach;
                    wyplaty.mcNalezny = wyplaty.mcObrach;
                    wyplaty.pochodzenieEtap = "0";
                    wyplaty.nrUmowyWyplaty = wyplaty.nrUmowy;
                    if (indeksK != null)
                        wyplaty.indeksK = indeksK.indeksK;
                    else
                        wyplaty.indeksK = 0;
                    wyplaty.opisPozycji = "";
                    wyplaty.kwartalNalezny = 0;
                    // These are reset and then recomputed by KPLPOblicz_WyplatyWaluty, using the
                    // period's balance currency and the list's currency.
                    wyplaty.kursDoWalutyBilansowej = 0;
                    wyplaty.kursDoWalutyLP = 0;
                    wyplaty.wartoscBilansowa = 0;
                    wyplaty.wartoscWalutyLP = 0;
                    wyplaty.kolejnoscObliczania = 0;
                    wyplaty.kolejnoscPotracania = 0;
                    wyplaty.iloscDniPracy = 0;
                    wyplaty.dniRobAbsencji = 0;
                    wyplaty.godzRobAbsencji = 0;

                    this.KPLPOblicz_WyplatyWaluty(XInfra.XFirmaCechy.DajWaluteBilansowa(wyplaty.okresO.Value), wyplaty, par_wyplatyRejestr.syWaluty);

                    // A component with the same key is updated in place and keeps its existing
                    // idPozycjiLP; otherwise a new row is appended.
                    if (Dziedzinowa.KPWyplatySkladniki.CzyIstnieje(wyplaty.okresO.Value, wyplaty.rejestrLP.Value, wyplaty.rokObrach.Value, wyplaty.mcObrach.Value, wyplaty.nrListy.Value, wyplaty.nrEwid.Value,wyplaty.nrUmowy, wyplaty.kodSkPl))
                    {
                        Dziedzinowa.KPWyplatySkladniki wyplatyAktualna = Dziedzinowa.KPWyplatySkladniki.DajObiekt(wyplaty.okresO.Value, wyplaty.rejestrLP.Value, wyplaty.rokObrach.Value, wyplaty.mcObrach.Value, wyplaty.nrListy.Value, wyplaty.nrEwid.Value, wyplaty.nrUmowy, wyplaty.kodSkPl);

                        wyplaty.idPozycjiLP = wyplatyAktualna.idPozycjiLP;

                        wyplaty.Modyfikuj();
                    }
                    else
                    {
                        wyplaty.DopiszAutoLP();
                    }

                    // Cancellation is checked after each component is written.
                    raporter.SprawdzAnulujEx();
                }

                t.ZatwierdzPrzyDispose();
            }

            raporter.RaportKoniecPracy();
        }

        /// <summary>
        /// Deletes every component matching the person entry's period, register, year, month,
        /// employee number, list, contract type and payment contract number. Each component goes
        /// through KPWyplatyUsunSkl, and all of them sit inside one transaction.
        /// </summary>
        public void KPWyplatyUsunWszystkieSkl(Dziedzinowa.KPWyplatyOsoby listaPlacOsoby)
        {
            using (Infra.XInfra.Wspolne.ITransakcjaBD t = Infra.Testy.IoC.DajObiekt<Infra.XInfra.Wspolne.ITransakcjaBD>())
            {
                foreach (DataRow wiersz in Dziedzinowa.KPWyplatySkladniki.DajWierszeOkresRejestrRokMiesNrEwidNrListyTypUmowyNrUmowy(listaPlacOsoby.okresO.Value,
                    listaPlacOsoby.rejestrLP.Value,
                    listaPlacOsoby.rokObrach.Value,
                    listaPlacOsoby.mcObrach.Value,
                    listaPlacOsoby.nrEwid.Value,
                    listaPlacOsoby.nrListy.Value,
                    listaPlacOsoby.typUmowy.Value,
                    listaPlacOsoby.nrUmowyWyplaty).Rows)
                {
                    Dziedzinowa.KPWyplatySkladniki skladnik = Dziedzinowa.KPWyplatySkladniki.DataRow2KPWyplatySkladniki(wiersz);

                    KPWyplatyUsunSkl(skladnik);
                }
                t.ZatwierdzPrzyDispose();
            }
        }
        #endregion
    }
}
