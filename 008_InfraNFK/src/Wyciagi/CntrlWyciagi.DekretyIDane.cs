/*
 * Builds bookkeeping rows in the shared dsObsDowodu dataset from imported bank statement data, and
 * loads or saves the lookup data the statement screens use. DopiszFKDowNag adds a document header
 * row, and DopiszFKDekret then adds entry rows under it: one bank-account line, or one line per
 * statement position with an optional currency row. DajNaglowkiDlaKonta and DajPozycjeDlaNaglowka
 * load statement headers and positions, and may write corrections back to the database: reset
 * statuses for deleted documents, and pair numbers found through ZnajdzPare. The methods share the
 * dsObsDowodu, okres (current period) and upr (logged-in operator) members.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using Infra.Bezpieczenstwo;
using Infra.NFK.Pomocnicze;
using Infra.NFK.WprowadzanieDokumentow;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.Standardy.KatalogKth;
using Infra.Typy;
using Infra.XInfra;
using Infra.Formy;
using System.Windows.Forms;
using Infra.XInfra.Wspolne;
using Infra.Testy;
using XKP = Infra.XInfra.XKP;

namespace Infra.NFK.Wyciagi
{
    #region CntrlWyciagi

    public partial class CntrlWyciagi
    {
        #region Tworzenie dekretów
        /// <summary>
        /// Adds one FKDekrety row, plus an FKDekretyWaluta row for currency accounts, to
        /// dsObsDowodu for the document rwDowNag. A null rWBDet means the summary line for the bank
        /// account itself. Otherwise the line comes from that position, or from hbwbRozr when a
        /// settlement row is given.
        /// </summary>
        private void DopiszFKDekret(DSDysponowanieWyciagow.HBWBImpDetRow rWBDet, DSFKObslugaDowodu.FKDowNagRow rwDowNag, HBWBImpNag hbwbNag, HBWBImpDetRozrachunki hbwbRozr = null)
        {
            var rwDek = dsObsDowodu.FKDekrety.NewFKDekretyRow();
            rwDek.OkresO = rwDowNag.OkresO;
            rwDek.Rok = rwDowNag.Rok;
            rwDek.Mies = rwDowNag.Mies;
            rwDek.DowodNr = rwDowNag.DowodNr;
            // The next item number is the highest NrPozycjiKs already in the whole table plus one,
            // or 1 when the table is empty. For example, existing numbers 1, 2 and 5 give 6. The
            // result is cast to short.
            rwDek.NrPozycjiKs = (short) (dsObsDowodu.FKDekrety.Count == 0
                ? 1
                : dsObsDowodu.FKDekrety.Max(d => d.NrPozycjiKs) + 1);
            // Every line written here uses entry number 1 within its item.
            rwDek.NrDekretu = 1;
            rwDek.DekretLpDz = 0;
            rwDek.OperZaloz = upr.Login;
            rwDek.DataCzasZaloz = DateTime.Now;
            rwDek.Oper = upr.Login;
            rwDek.DataCzas = DateTime.Now;
            rwDek.NrKsef = "";
            DSFKObslugaDowodu.FKDekretyWalutaRow rwDekW = null;

            //dopisanie dekretu wyciagu bankowego
            if (rWBDet == null)
            {
                // The bank account parameter for the period gives the ledger account. If none is
                // found, the document number, text, amounts and accounts stay unset on this row.
                var wbkonto = HBWBKontoParametr.DajObiekt(rwDek.OkresO, hbwbNag.kontoKlucz);
                if (wbkonto != null)
                {
                    // Statement number 15 gives the document number "15/0".
                    rwDek.DekretDokNr = hbwbNag.impNrWb .ToString() + "/0";
                    rwDek.DekretTresc = "Wyciąg bankowy";
                    // The sides are swapped: the bank line balances the document totals. For
                    // example, DowodObWN 100 and DowodObMA 0 give a bank line with MA 100 on the
                    // bank account and WN 0.
                    rwDek.DekretKwotaWN = rwDowNag.DowodObMA;
                    rwDek.DekretKwotaMA = rwDowNag.DowodObWN;
                    // An account is set only on a side that carries a non-zero amount, so a zero
                    // side keeps no account.
                    if (rwDek.DekretKwotaWN != 0)
                    {
                        rwDek.KontoWN = wbkonto.kontoKsiegowe;
                    }
                    if (rwDek.DekretKwotaMA != 0)
                    {
                        rwDek.KontoMA = wbkonto.kontoKsiegowe;
                    }
                }
            }
            else
            {
                string kontoKsiegowe;
                decimal kwotaPln;
                decimal kwotaWal;
                // When a settlement row is given, its account and amounts take precedence over the
                // position's own account and amounts.
                if (hbwbRozr != null)
                {
                    kontoKsiegowe = hbwbRozr.kontoKsiegowe;
                    // Value throws if the settlement has no settled amount, while the currency
                    // amount below falls back to 0.
                    kwotaPln = hbwbRozr.kwotaRozlWyciagu.Value;
                    // The currency check ignores case, so "pln" also counts as PLN. For a PLN
                    // statement, the currency amount simply equals the PLN amount.
                    if (!string.Equals(hbwbNag.impWaluta, "PLN", StringComparison.CurrentCultureIgnoreCase))
                    {
                        kwotaWal = hbwbRozr.kwotaRozlWyciaguWal.GetValueOrDefault();
                    }
                    else
                    {
                        kwotaWal = kwotaPln;
                    }
                }
                else
                {
                    kontoKsiegowe = rWBDet.KontoKsiegowe;
                    kwotaPln = rWBDet.ImpKwotaPLN;
                    if (!string.Equals(hbwbNag.impWaluta, "PLN", StringComparison.CurrentCultureIgnoreCase))
                    {
                        kwotaWal = rWBDet.ImpKwotaWAL;
                    }
                    else
                    {
                        kwotaWal = kwotaPln;
                    }
                }

                rwDek.DekretDokNr = rWBDet.InfraLpWB.ToString();
                // The two text parts are joined, padded or cut to exactly 40 characters, then
                // trimmed. A 55-character text keeps its first 40 characters, and a short one
                // loses the padding again.
                rwDek.DekretTresc = (rWBDet.ImpTresc1 + rWBDet.ImpTresc2).PadRight(40).Substring(0, 40).Trim();
                // Side "C" books the amount on MA; any other value, including null, books it on
                // WN.
                if (rWBDet.ImpStrona == "C")
                {
                    rwDek.DekretKwotaWN = 0;
                    rwDek.DekretKwotaMA = kwotaPln;
                    rwDek.KontoMA = kontoKsiegowe;
                }
                else
                {
                    rwDek.DekretKwotaMA = 0;
                    rwDek.DekretKwotaWN = kwotaPln;
                    rwDek.KontoWN = kontoKsiegowe;
                }

                // A currency row is made only when the chart of accounts marks the account as a
                // currency account. Its key and audit fields are copied from the entry so that
                // both rows refer to the same item.
                if (XTPKOpis.DajObiekt(rwDowNag.OkresO, kontoKsiegowe).walutowe)
                {
                    rwDekW = dsObsDowodu.FKDekretyWaluta.NewFKDekretyWalutaRow();
                    rwDekW.OkresO = rwDek.OkresO;
                    rwDekW.Rok = rwDek.Rok;
                    rwDekW.Mies = rwDek.Mies;
                    rwDekW.DowodNr = rwDek.DowodNr;
                    rwDekW.NrPozycjiKs = rwDek.NrPozycjiKs;
                    rwDekW.NrDekretu = rwDek.NrDekretu;
                    rwDekW.OperZaloz = rwDek.OperZaloz;
                    rwDekW.DataCzasZaloz = rwDek.DataCzasZaloz;
                    rwDekW.Oper = rwDek.Oper;
                    rwDekW.DataCzas = rwDek.DataCzas;
                    if (rWBDet.ImpStrona == "C")
                    {
                        // On the unused WN side the amounts and rates are zeroed and the
                        // exchange-rate type is empty. Each settled (Rozl) field mirrors its
                        // booked value.
                        rwDekW.DekretKwotaWalWN = 0;
                        rwDekW.KursWN = 0;
                        rwDekW.KursJednPrzelWN = 0;
                        rwDekW.TKursuNzWN = "";
                        rwDekW.DekretKwotaWalRozlWN = rwDekW.DekretKwotaWalWN;
                        rwDekW.KursRozlWN = rwDekW.KursWN;
                        rwDekW.KursJednPrzelRozlWN = rwDekW.KursJednPrzelWN;
                        rwDekW.DekretKwotaWalMA = kwotaWal;
                        rwDekW.SyWalMA = hbwbNag.impWaluta;
                        rwDekW.DekretDataKursuMA = rWBDet.ImpDataWaluty;
                        // The rate is stored as float and the conversion unit as short, so both
                        // are narrowed from the statement values.
                        rwDekW.KursMA = (float) rWBDet.ImpKurs;
                        rwDekW.KursJednPrzelMA = (short) rWBDet.ImpJednPrzel;
                        rwDekW.TKursuNzMA = "";
                        rwDekW.DekretKwotaWalRozlMA = rwDekW.DekretKwotaWalMA;
                        rwDekW.SyWalRozlMA = rwDekW.SyWalMA;
                        rwDekW.KursRozlMA = rwDekW.KursMA;
                        rwDekW.KursJednPrzelRozlMA = rwDekW.KursJednPrzelMA;
                    }
                    else
                    {
                        // Mirror of the "C" branch: the currency amount, date and rate go to WN,
                        // and MA is zeroed.
                        rwDekW.DekretKwotaWalWN = kwotaWal;
                        rwDekW.SyWalWN = hbwbNag.impWaluta;
                        rwDekW.DekretDataKursuWN = rWBDet.ImpDataWaluty;
                        rwDekW.KursWN = (float) rWBDet.ImpKurs;
                        rwDekW.KursJednPrzelWN = (short) rWBDet.ImpJednPrzel;
                        rwDekW.TKursuNzWN = "";
                        rwDekW.DekretKwotaWalRozlWN = rwDekW.DekretKwotaWalWN;
                        rwDekW.SyWalRozlWN = rwDekW.SyWalWN;
                        rwDekW.KursRozlWN = rwDekW.KursWN;
                        rwDekW.KursJednPrzelRozlWN = rwDekW.KursJednPrzelWN;
                        rwDekW.DekretKwotaWalMA = 0;
                        rwDekW.KursMA = 0;
                        rwDekW.KursJednPrzelMA = 0;
                        rwDekW.TKursuNzMA = "";
                        rwDekW.DekretKwotaWalRozlMA = rwDekW.DekretKwotaWalMA;
                        rwDekW.KursRozlMA = rwDekW.KursMA;
                        rwDekW.KursJednPrzelRozlMA = rwDekW.KursJednPrzelMA;
                    }
                }
            }

            // Common fields: the entry date is the document's operation date, the scheme and due
            // dates are null, every completion flag is false, and the tax and exchange-difference
            // markers are '\0'.
            rwDek.DekretDokDtWys = rwDowNag.DowodDtOperacji;
            rwDek.DekretOpis = "";
            rwDek.SetDekretySySchematuNull();
            rwDek.SetDataZobPodWNNull();
            rwDek.SetDataZobPodMANull();
            rwDek.DoUzupDUMA = false;
            rwDek.DoUzupDUWN = false;
            rwDek.DoUzupKontoMA = false;
            rwDek.DoUzupKontoWN = false;
            rwDek.DoUzupKwotaMA = false;
            rwDek.DoUzupKwotaWN = false;
            rwDek.DoUzupParaMA = false;
            rwDek.DoUzupParaWN = false;
            rwDek.PodatekMA = '\0';
            rwDek.PodatekWN = '\0';
            rwDek.RKursowaMA = '\0';
            rwDek.RKursowaWN = '\0';

            try
            {
                // The entry is added before its currency row, so the key it shares already exists
                // when the currency row is added. Any exception is rethrown unchanged.
                dsObsDowodu.FKDekrety.AddFKDekretyRow(rwDek);
                if (rwDekW != null)
                {
                    dsObsDowodu.FKDekretyWaluta.AddFKDekretyWalutaRow(rwDekW);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Copies an FKDowNag object into a new FKDowNag row in dsObsDowodu. The registering
        /// operator is the current login and the registration date is today. Approval, posting,
        /// edit and correction fields are cleared.
        /// </summary>
        private void DopiszFKDowNag(FKDowNag fkDN)
        {
            var rwDN = dsObsDowodu.FKDowNag.NewFKDowNagRow();
            // Value throws when the period, year, month, register status or item numbers are null.
            // Missing dates and totals become their defaults instead: DateTime.MinValue and 0.
            rwDN.OkresO = (short) fkDN.okresO.Value;
            rwDN.Rok = (short) fkDN.rok.Value;
            rwDN.Mies = (short) fkDN.mies.Value;
            rwDN.DowodNr = fkDN.dowodNr;
            rwDN.SyDanych = fkDN.syDanych;
            rwDN.OkresStatusRej = (short) fkDN.okresStatusRej.Value;
            rwDN.DowodStatus = fkDN.dowodStatus;
            rwDN.SyRejestru = fkDN.syRejestru;
            rwDN.SyDokumentu = fkDN.syDokumentu;
            rwDN.DowodLpDz = (short) fkDN.dowodLpDz.Value;
            rwDN.DowodLpDzKolWpr = fkDN.dowodLpDzKolWpr.Value;
            rwDN.DowodDtSporzadzenia = fkDN.dowodDtSporzadzenia.GetValueOrDefault();
            rwDN.DowodDtWpisuWKsiegach = fkDN.dowodDtWpisuWKsiegach.GetValueOrDefault();
            rwDN.DowodDtOperacji = fkDN.dowodDtOperacji.GetValueOrDefault();
            rwDN.DowodTresc = fkDN.dowodTresc;
            rwDN.DowodOpis = fkDN.dowodOpis;
            rwDN.DowodObWN = fkDN.dowodObWN.GetValueOrDefault();
            rwDN.DowodObMA = fkDN.dowodObMA.GetValueOrDefault();
            rwDN.OperRejestrujacy = upr.Login;
            rwDN.DowodDtrejestracji = DateTime.Today;
            rwDN.OperZatwierdzajacy = "";
            rwDN.SetDowodDtZatwierdzeniaNull();
            rwDN.OperKsiegujacy = "";
            rwDN.SetDowodDtKsiegowaniaNull();
            rwDN.TrybEdycji = false;
            rwDN.OperEdycji = "";
            rwDN.SetDowodDtEdycjiNull();
            rwDN.Korekta = false;
            rwDN.SetDowKorOkresONull();
            rwDN.SetDowKorMiesNull();
            rwDN.SetDowKorRokNull();
            rwDN.SetDowKorDowodNrNull();
            // A missing stored document number becomes 0.
            rwDN.DowodNrStos = fkDN.dowodNrStos.HasValue ? (short) fkDN.dowodNrStos.Value : (short) 0;
            rwDN.BzBo = false;
            rwDN.Oper = upr.Login;
            rwDN.DataCzas = DateTime.Now;
            try
            {
                dsObsDowodu.FKDowNag.AddFKDowNagRow(rwDN);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        
        #region Metody niepubliczne
        #region Metody KsRozliczeniaBankowe
        /// <summary>
        /// Znajdź i uzupełnij dekrety w dataTable.
        /// </summary>
        /// <param name="rWBDet">Pozycja wyciągu bankowego</param>
        private bool ZnajdzPare(DSDysponowanieWyciagow.HBWBImpDetRow rWBDet,
            out List<DataRow> lstRdekretyOut)
        {
            // The out list always starts empty, so callers can read Count even on an early return.
            bool jestPara = false;
            lstRdekretyOut = new List<DataRow>();

            // Without a contractor symbol no candidates are searched and the list stays empty.
            if (rWBDet.IsSyKthNull())
            {
                return false;
            }

            decimal kwota = rWBDet.ImpKwotaPLN;
            DataTable mozliweDekrety;
            string saldoRozliczyc = "saldorozl";
            // A "C" position is matched against entries open on MA; any other side is matched
            // against entries open on WN. The search is limited to the current period and the
            // position's dictionary and contractor.
            if (rWBDet.ImpStrona == "C")
            {
                mozliweDekrety = FKRDekrety.DajRDekretyDoRozliczenMA(okres.okresO, rWBDet.SySlow, rWBDet.SyKth);
                saldoRozliczyc += "WN";
            }
            else
            {
                mozliweDekrety = FKRDekrety.DajRDekretyDoRozliczenWN(okres.okresO, rWBDet.SySlow, rWBDet.SyKth);
                saldoRozliczyc += "MA";
            }
            // Only candidates that are not settled (StatusR other than "R") and that have a
            // payment due date are kept.
            var filteredRows = mozliweDekrety
                .AsEnumerable()
                .Where(rw => rw["StatusR"].ToString() != "R"
                             && !rw.IsNull("DekretTermZapl")).ToList();

            // The filtered candidates are handed to UstalKolejnoscNrPary, whose list becomes the
            // out result. Callers take its first row as the match.
            lstRdekretyOut = UstalKolejnoscNrPary(rWBDet, filteredRows);
            return jestPara;
        }
        #endregion

        /// <summary>
        /// Metody uzupełniające DS w przypadku zmiany w całym obiekcie
        /// </summary>
        #region Metody Load

        /// <summary>
        /// Uzupełnia zbiór XKontaBankowe wszystkimi wystąpiejami typu 'RB' z tablic XFirmaCechy dla bieżącej firmy
        /// </summary>
        /// <param name="ds">Dataset - uzupełniany zestaw danych</param>
        public void DajKontaBankowe(DSDysponowanieWyciagow ds)
        {
            // The table is cleared first, so repeated calls do not pile up rows.
            ds.XKontaBankowe.Clear();
            XKontaBankowe.DajWszystkoXFirmaCechyDoWyciagow(ds, syPodm);
            foreach (var rwKB in ds.XKontaBankowe)
            {
                // The display column joins the account title and the short bank name on two lines.
                // A null part becomes an empty string, for example "Title" + newline + "".
                var tytulKonta = rwKB.IsXTytulKontaOpisNull() ? "" : rwKB.XTytulKontaOpis;
                var nazwaBanku = rwKB.IsXSlBankNazwaSkrNull() ? "" : rwKB.XSlBankNazwaSkr;
                rwKB.CustTytulKontaNazwaBanku = tytulKonta + Environment.NewLine + nazwaBanku;
            }
        }

        public KodOpis[] DajRejestryDoWyciagow(bool tylkoRejestryOperatora)
        {
            // Only registers of the statement register kind in the current period are offered.
            var rejestry = FKRejestry.DajWszystkoRdRejestruSkrot(okres.okresO, new[] { RdRejestruWyciagi });
            if (tylkoRejestryOperatora)
            {
                // Fills dsObsDowodu.FKRejestryCntrl with the registers of the logged-in operator.
                // Registers whose code is not found there are then dropped.
                ObsDokFunkcje.FUNRejestryOperatora(upr.Login, dsObsDowodu, okres);
                rejestry = rejestry
                    .Where(r => dsObsDowodu.FKRejestryCntrl.FindBySyRejestru(r.Kod) != null).ToArray();
            }

            return rejestry;
        }

        public void DajParametryIdentyfikacjiKonta(DSDysponowanieWyciagow ds)
        {
            int okresO = okres.okresO;
            // Clears the table before loading, so it holds only the current period's account
            // parameters.
            ds.HBWBKontoParametr.Clear();
            HBWBKontoParametr.DajWszystkoOkresO(okresO, ds);
        }

        public ObrotyWaluta DajObrotyWyciaguBankowego(int rok, string kontoKlucz, long impNrWb)
        {
            // Each tuple carries the currency, the side ("D" or "C"), then the amount (Item3) and
            // the currency amount (Item4). D maps to WN and C to MA.
            var obroty =HBWBImpNag.DajObrotyWyciaguBankowego(rok, kontoKlucz, impNrWb);
            ObrotyWaluta result = null;
            // An empty result gives null rather than an ObrotyWaluta with zeros, so callers must
            // check for null.
            if(obroty.Length > 0)
            {
                var obrotyDebet = obroty.FirstOrDefault(o => o.Item2 == "D");
                var obrotyCredit = obroty.FirstOrDefault(o => o.Item2 == "C");
                result = new ObrotyWaluta();
                // The currency is taken from the first tuple. For a side with no tuple, that
                // side's totals are left unset.
                result.SyWal = obroty[0].Item1;
                if (obrotyDebet != null)
                {
                    result.ObrotyWN = obrotyDebet.Item3;
                    result.ObrotyWalWN = obrotyDebet.Item4;
                }

                if (obrotyCredit != null)
                {
                    result.ObrotyMA = obrotyCredit.Item3;
                    result.ObrotyWalMA = obrotyCredit.Item4;
                }
            }

            return result;
        }
        #endregion

        #region Metody Save

        public void ZapiszParametryIdentyfikacjiKonta(HBWBKontoParametr[] parametry)
        {
            if (parametry != null)
            {
                if (parametry.Length > 0)
                {
                    // Only the first element's period is compared with the current period.
                    if (parametry[0].okresO != okres.okresO)
                    {
                        throw new InvalidOperationException("Nie można zapisać parametrów z innego okresu niż bieżący");
                    }
                }
            }

            // Every parameter of the current period is deleted and the array is written in its
            // place. Both steps run in one transaction, so the delete and the inserts are
            // committed together.
            using (ITransakcjaBD transakcja = IoC.DajObiekt<ITransakcjaBD>())
            {
                HBWBKontoParametr.UsunWszystkoOkresO(okres.okresO);
                foreach (var param in parametry)
                {
                    param.Dopisz();
                }
                transakcja.ZatwierdzPrzyDispose();
            }
        }

        #endregion

        #endregion

        public KodOpis[] DajListySySlowDostawcowOdbiorcow()
        {
            return XNagObEw.DajSlownikiKthOsobyPracownicySkrot();
        }
        /// <summary>
        /// Torzy obiekt kontrahenta połączonego z obiektami z obudżetu tabela XSlKth oraz XKP
        /// </summary>
        public void DajKontrahentowDoWyciagu(DSOknoDokumentu ds)
        {
            ds.XSlKth.Clear();
            XSlKth.DajWszystko(ds);
            XKP.XKOP.DajWszystkoJakoXSlKth(ds.XSlKth);
        }

        public Kontrahent[] DajKontrahentowDoWyciagu2()
        {
            var kth = XSlKth.DajWszystkoJakoKontrahent(null, null);
            var jst = XKP.XKOP.DajWszystkoJakoKontrahent(null);
            // Union joins dictionary contractors with the other contractors and drops entries that
            // compare equal.
            return kth.Union(jst).ToArray();
        }

        /// <summary>
        /// This overload limits schemes to those valid on the statement date; the overload below
        /// passes no date. Both clear the control table and fill it by name.
        /// </summary>
        public void DajSchematyDoWyciagu(DSOknoDokumentu ds, DateTime dataWyciagu)
        {
            ds.FKShematyWykazCtrl.Clear();
            FKSchematyWykaz.DajSySchematuNzSchematuOkresORdRejestru(ds, RdRejestruWyciagi, okres.okresO, dataWyciagu,
                "FKShematyWykazCtrl");
        }
        public void DajSchematyDoWyciagu(DSOknoDokumentu ds)
        {
            ds.FKShematyWykazCtrl.Clear();
            FKSchematyWykaz.DajSySchematuNzSchematuOkresORdRejestru(ds, RdRejestruWyciagi, okres.okresO, "FKShematyWykazCtrl");
        }
        public KodOpis[] DajSymboleRozrachTranDostOdb()
        {
            return FKRozrachTran.DajWszystkoOkresOSkrot(okres.okresO);
        }
        /// <summary>
        /// Uzupełnia zbiór HBWBImpNag dla danego konta wyciągami w danym roku obrachunkowym
        /// </summary>
        /// <param name="nrKonta">Klucz konta księgowego</param>
        public void DajNaglowkiDlaKonta(string nrKonta, DSDysponowanieWyciagow ds)
        {
            // Loads the headers for the given account within the period's date range, replacing
            // earlier rows.
            ds.HBWBImpNag.Clear();
            HBWBImpNag.DajWszystkoDatyKonto(okres.dataOd, okres.dataDo, nrKonta, ds);
            foreach (var nagRow in ds.HBWBImpNag)
            {
                // Balances are credit minus debit, for example credit 500 and debit 200 give 300.
                // The same rule applies to the opening and closing balance.
                nagRow.CustSaldoOtw = nagRow.ImpSaldoOtwCredit - nagRow.ImpSaldoOtwDebet;
                nagRow.CustSaldoZam = nagRow.ImpSaldoZamCredit - nagRow.ImpSaldoZamDebet;

                SprawdzUsunieteDowody(nagRow);
            }
        }
        /// <summary>
        /// Sprawdza czy FKNrDowodu istnieje w przypadku ręcznego usuwania dowodu
        /// </summary>
        private void SprawdzUsunieteDowody(DSDysponowanieWyciagow.HBWBImpNagRow nagRow)
        {
            // Only headers without a stored period are checked, and they receive the current
            // period. A document number that no longer exists is cleared, and status "0" is set.
            if (nagRow.IsOkresONull())
            {
                nagRow.OkresO = (short) okres.okresO;
                if (!nagRow.IsFKNrDowoduNull() && !FKDowNag.CzyIstnieje(nagRow.OkresO, nagRow.FKNrDowodu))
                {
                    nagRow.SetFKNrDowoduNull();
                    nagRow.FKStatus = "0";
                    // AcceptChanges leaves the row unchanged in the DataTable, and Modyfikuj then
                    // writes the same values to the database.
                    nagRow.AcceptChanges();
                    XInfra.HBWBImpNag.DataRow2HBWBImpNag(nagRow).Modyfikuj();
                }
                else if (nagRow.IsFKNrDowoduNull())
                {
                    nagRow.FKStatus = "0";
                    nagRow.AcceptChanges();
                    XInfra.HBWBImpNag.DataRow2HBWBImpNag(nagRow).Modyfikuj();
                }
            }
        }

        /// <summary>
        /// Uzupełnia obiekt XInfraHBWBImpDet dla wszystkich pozycji dla danego nagłówka.
        /// </summary>
        public bool DajPozycjeDlaNaglowka(int rok, string kontoKlucz, long impNrWb, XTPKOpisSkrot[] planKont,DSDysponowanieWyciagow ds)
        {
            // Returns true when at least one position got a pair number and was saved. The
            // settlement rows are loaded for the same header before the loop.
            bool jestZmiana = false;
            var naglowek = HBWBImpNag.DajObiekt(rok, kontoKlucz, impNrWb);

            ds.HBWBImpDet.Clear();
            ds.HBWBImpDetRozrachunki.Clear();
            XInfra.HBWBImpDet.DajWszystkoDlaNaglowka(rok, kontoKlucz, impNrWb, ds);
            HBWBImpDetRozrachunki.DajWszystkoDlaNaglowka(rok, kontoKlucz, impNrWb, ds);
            foreach (var pozycjaRow in ds.HBWBImpDet)
            {
                List<DataRow> lstRDekrety=null;
                // Only positions without a pair number are searched. The first candidate's pair
                // number is assigned and saved at once.
                if (string.IsNullOrEmpty(pozycjaRow.InfraNrPary))
                {
                    ZnajdzPare(pozycjaRow, out lstRDekrety);
                    if (lstRDekrety.Count > 0)
                    {
                        FKRDekrety fkrD = FKRDekrety.DataRow2FKRDekrety(lstRDekrety[0]);
                        pozycjaRow.InfraNrPary = fkrD.nrPary;
                        pozycjaRow.AcceptChanges();
                        jestZmiana = true;
                        // The contractor bank field is cut to its first 8 characters before
                        // saving. A 12-character value keeps 8.
                        if (pozycjaRow.ImpBankKTH.Length > 8)
                        {
                            pozycjaRow.ImpBankKTH = pozycjaRow.ImpBankKTH.Left(8);
                        }

                        XInfra.HBWBImpDet.DataRow2HBWBImpDet(pozycjaRow).Modyfikuj();
                    }
                }

                // Collects the settlement rows of this position by matching InfraLpWB and converts
                // them into objects for the currency column calculation.
                var lstHBWBImpDetRozliczenia = ds.HBWBImpDetRozrachunki
                    .Where(rozrRow => rozrRow.InfraLpWB == pozycjaRow.InfraLpWB)
                    .Select(rozrRow => new { rozrRow, rozr = HBWBImpDetRozrachunki.DataRow2HBWBImpDetRozrachunki(rozrRow) })
                    .Select(a=> a.rozr).ToArray();

                #region okreslenie wartosci elementow walutowych dekretu
                // Every position, paired or not, gets its extra columns filled from the header
                // currency, the chart of accounts and its settlements.
                WypelnijDodatkoweKolumnyHBWBImpDet(naglowek.impWaluta, planKont, pozycjaRow, lstHBWBImpDetRozliczenia);
                #endregion
                
            }
            return jestZmiana;
        }
    }

    #endregion
}
