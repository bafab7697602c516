/*
 * Serves the rent-subsidy screens and their ledger posting. Each public entry point opens a dialog
 * and passes this controller to it. The controller's public fields are therefore shared state:
 * dialogs can read and set the period and voucher parameters, and `vFKOK` decides whether the
 * second posting dialog appears. The `DajDane*` methods fill caller-supplied datasets for grids
 * and printouts. `KsiegujDotacje` turns the rows marked `Wybor` into one voucher: a header, one WN
 * decree for the total, and one MA decree per row, plus settlement rows where the account requires
 * them. It saves the voucher and stamps the rows with the new number inside one transaction.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.NFK;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.Standardy;
using Infra.Standardy.KatalogKth;
using Infra.XInfra.KontrolkaKonto;
using Infra.XInfra.Wspolne;
using Infra.Formy;


namespace Infra.Czynsze
{
    [InfraExecutable("CZM", "Czynsze")]
    [DbVersion(2, 66)]

    internal class CtrlCZDoplaty
    {
        /// <summary>
        /// `czLokator` is set by `DodajDlaLokatora` before the edit form is built with this
        /// controller. Plain `Dodaj` does not clear it, so the value from an earlier call stays in
        /// place.
        /// </summary>
        public CZDoplaty czDoplaty;
        public CZLokatorzy czLokator;
        private FrmCZDoplaty frmMain;

        private Uprawnienia upr;

        public int vMcOd;
        public int vMcDo;
        public int vRokOd;
        public int vRokDo;

        /// <summary>
        /// Month and year joined, unpadded, with the tenant's contract number into `NrPary` on MA
        /// settlement rows. For example, contract "15" with month 3 gives "15/&lt;year&gt;/3".
        /// </summary>
        public int vMcFK;
        public int vRokFK;

        public decimal vKwotaDotacji;
        /// <summary>
        /// Voucher parameters read by `KsiegujDotacje`, so they must be filled before it runs.
        /// `vNrDowFK` numbers the header, every decree, and the charges stamped afterwards.
        /// `vSchematFK` selects the schema that supplies the MA account pattern. `vKontoDotacji` is
        /// the WN account. `vDataDowoduFK` supplies the year, month and document dates.
        /// </summary>
        public string vNrDowFK;
        public string vRejestrFK;
        public string vSchematFK;
        public string vKontoDotacji;
        public DateTime vDataDowoduFK;

        /// <summary>
        /// `okres.okresO` is the period key for every lookup, number sequence and row written here.
        /// The same object is handed to every form this class opens.
        /// </summary>
        public XOkresy okres;

        /// <summary>
        /// Cleared before the first posting dialog opens. The follow-up dialog opens only if this
        /// is true once the first dialog closes.
        /// </summary>
        public bool vFKOK;


        public CtrlCZDoplaty(Uprawnienia pUpr, XOkresy okres)
        {
            upr = pUpr;
            this.okres = okres;
        }

        /// <summary>
        /// Returns a fresh controller on each call, so every caller starts with unset voucher
        /// fields and no selected tenant.
        /// </summary>
        public static CtrlCZDoplaty DajUchwyt(Uprawnienia pUpr, XOkresy okres)
        {
            return new CtrlCZDoplaty(pUpr, okres);
        }

        [InfraExecutable("CZM", "Czynsze: Księgowanie dopłat do FK")]
        [InfraPerm("CZYNSZE", "SLOWNIKI", "WIDOK")]
        public void Doplaty_RozliczFK()
        {
            // The runtime check repeats the `InfraPerm` triple. Without the permission, the user
            // gets the standard no-permission message and nothing opens.
            if (upr.CzyUprawniony("CZYNSZE", "SLOWNIKI", "WIDOK"))
            {
                vFKOK = false;
                // The second dialog is nested inside the first `using` block. Its only condition
                // is the flag that the first dialog may have set on this controller.
                using (FrmDoplaty_RozliczFK frmDlg = new FrmDoplaty_RozliczFK(upr, this, okres))
                {
                    frmDlg.ShowDialog();
                    if (vFKOK)
                    {
                        using (FrmWyborDlaDotacji frmDlg2 = new FrmWyborDlaDotacji(upr, this, okres))
                        {
                            frmDlg2.ShowDialog();
                        }
                    }
                }
            }
            else
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
        }


        [InfraExecutable("CZM", "Czynsze: Rejestr dopłat")]
        [InfraPerm("CZYNSZE", "SLOWNIKI", "WIDOK")]
        public void PokazSlownik()
        {
            if (upr.CzyUprawniony("CZYNSZE", "SLOWNIKI", "WIDOK"))
            {
                // The register form is kept in `frmMain` and shown modally. It receives this
                // controller, so it can call back into the data methods below.
                frmMain = new FrmCZDoplaty(upr, this, okres);
                frmMain.ShowDialog();
            }
            else
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
        }

        [InfraExecutable("CZM", "Czynsze: Wydruk dopłat za okres")]
        [InfraPerm("CZYNSZE", "SLOWNIKI", "WIDOK")]
        public void WydrukDoplatZaOkres()
        {
            // Opens the printout dialog modally with this controller and the current period.
            FrmWydrukDoplat frmDlg = new FrmWydrukDoplat(upr, this, okres);
            frmDlg.ShowDialog();
        }


        public CZDoplaty Dodaj(IWin32Window oknoRodzica)
        {
            // Each call builds a new edit form. The result is whatever the form's `Dodaj` returns
            // for the given parent window.
            FrmCZDoplatyDM frm = new FrmCZDoplatyDM(upr, this, okres);
            return frm.Dodaj(oknoRodzica);
        }

        public CZDoplaty DodajDlaLokatora(CZLokatorzy pCZLokator, IWin32Window oknoRodzica)
        {
            czLokator = pCZLokator;
            FrmCZDoplatyDM frm = new FrmCZDoplatyDM(upr, this, okres);
            return frm.Dodaj(oknoRodzica);

        }

        public CZDoplaty Modyfikuj(CZDoplaty ent, IWin32Window oknoRodzica)
        {
            FrmCZDoplatyDM frm = new FrmCZDoplatyDM(upr, this, okres);
            // Editing goes through a new instance of the same form, with the existing entity
            // passed in.
            return frm.Modyfikuj(ent, oknoRodzica);
        }

        public DSCZDoplaty DajDane(DSCZDoplaty ds)
        {
            // Clears the whole dataset before refilling, so the caller's instance can be reused
            // between refreshes. It is returned for convenience.
            ds.Clear();
            CZDoplaty.DajDoGrida(ds);
            return ds;
        }

        public DSCZDoplaty DajDaneLokator(CZLokatorzy pCZLokator, DSCZDoplaty ds)
        {
            // Same clear-and-fill pattern as `DajDane`, with the rows restricted by the given
            // tenant.
            ds.Clear();
            CZDoplaty.DajDoGridaLokator(pCZLokator, ds);
            return ds;
        }

        public DSLokatorzy DajKontrahentow(DSLokatorzy ds)
        {
            ds.XNagObEw.Clear();
            // A placeholder row of empty strings, zeros, false values and today's date is added
            // first, so the list starts with a blank entry.
            ds.XNagObEw.AddXNagObEwRow("", "", "", 0, "", "", "", "", 0, 0, false, "", "", "", "", false, false, "", "", false, false, "", DateTime.Today, "", "", DateTime.Today);
            ds.XSlKth.Clear();
            // `XSlKth` is cleared separately before loading. Category 'K' is passed to the loader.
            XNagObEw.DajWszystkoSingleTableKategoria(ds, 'K');
            return ds;
        }

        public CZLokatorzy CzyLokatorMaLokal(Kontrahent kth)
        {           

            // The lookup uses the contractor's `SySlow`/`SyKth` pair. The result is `null` when no
            // tenant is found and otherwise the tenant itself.
            var czLokator = CZLokatorzy.DajDlaNajemcy(kth.SySlow, kth.SyKth);
            if (czLokator == null)            
                return null;
            
            return czLokator;
        }



        /// <summary>
        /// Builds the whole voucher in memory before anything is written. The header's WN and MA
        /// totals and the first decree both use `pSuma`, while each MA decree uses its row's
        /// `WartoscBrutto`. No check here compares `pSuma` with the sum of the selected rows.
        /// </summary>
        public void KsiegujDotacje(decimal pSuma, DSCZDoplaty ds)
        {
            var dsDowod = new DSFKObslugaDowodu();

            // The schema object is needed only later, for its `kontoObrazMA` pattern, which
            // produces each payer's MA account.
            var schFK = FKSchematyDef.DajObiekt(okres.okresO, vSchematFK, 1, 1);

            var fdr = dsDowod.FKDowNag.NewFKDowNagRow();
            fdr.OkresO = (short)okres.okresO;
            fdr.Rok = (short)vDataDowoduFK.Year;
            fdr.Mies = (short)vDataDowoduFK.Month;

            fdr.DowodNr = vNrDowFK;

            fdr.SyDanych = "CZYNSZ";
            fdr.OkresStatusRej = 1;
            // The header status comes from `upr` and the period, not from a fixed value.
            fdr.DowodStatus = CntrlObslugaDowodow.DajStatusZbilansowanyWgParametrow(upr, okres);
            fdr.SyRejestru = vRejestrFK;
            fdr.SyDokumentu = "INNE";
            fdr.DowodLpDz = 0;
            // Takes the next entry sequence number for the period.
            fdr.DowodLpDzKolWpr = FKDowNag.DajNastDowodLpDzKolWprOkresO(okres.okresO);

            fdr.DowodDtSporzadzenia = vDataDowoduFK;
            fdr.DowodDtOperacji = vDataDowoduFK;
            fdr.SetDowodDtEdycjiNull();
            fdr.SetDowodDtKsiegowaniaNull();
            fdr.DowodDtrejestracji = DateTime.Now;

            fdr.DowodTresc = "Rozliczenie dotacji mieszkaniowych";
            fdr.DowodOpis = "";
            fdr.DowodObWN = pSuma;
            fdr.DowodObMA = pSuma;
            fdr.BzBo = false;

            fdr.DowKorDowodNr = "";
            fdr.TrybEdycji = false;
            fdr.Korekta = false;
            fdr.DowodNrStos = 0;

            fdr.Oper = upr.Login;
            fdr.DataCzas = DateTime.Now;
            fdr.OperEdycji = "";
            fdr.OperKsiegujacy = "";
            fdr.OperRejestrujacy = this.upr.Login;
            fdr.OperZatwierdzajacy = "";

            try
            {
                dsDowod.FKDowNag.AddFKDowNagRow(fdr);
            }
            catch (Exception)
            { throw; }

            // A running decree number. The total decree gets 1 and each selected row takes the
            // next value, so three selected rows get 2, 3 and 4.
            short numerDekretu = 0;

            var fpr = dsDowod.FKDekrety.NewFKDekretyRow();
            numerDekretu++;
            fpr.OkresO = (short)okres.okresO;
            fpr.Rok = (short)vDataDowoduFK.Year;
            fpr.Mies = (short)vDataDowoduFK.Month;
            fpr.DowodNr = vNrDowFK;
            // All decrees share posting position 1 and differ only by `NrDekretu`.
            fpr.NrPozycjiKs = 1;
            fpr.NrDekretu = numerDekretu;

            fpr.DekretLpDz = 0;
            fpr.OperZaloz = upr.Login;
            fpr.DataCzasZaloz = DateTime.Now;
            fpr.Oper = this.upr.Login;
            fpr.DataCzas = DateTime.Now;
            fpr.DekretDokNr = "";
            fpr.DekretTresc = "Rozliczenie dotacji mieszkoniowej";
            fpr.DekretKwotaWN = pSuma;
            fpr.DekretKwotaMA = 0;
            fpr.KontoWN = vKontoDotacji;

            fpr.DekretDokDtWys = vDataDowoduFK.Date;
            fpr.DekretOpis = "";
            fpr.SetDekretySySchematuNull();
            fpr.SetDataZobPodWNNull();
            fpr.SetDataZobPodMANull();
            fpr.DoUzupDUMA = false;
            fpr.DoUzupDUWN = false;
            fpr.DoUzupKontoMA = false;
            fpr.DoUzupKontoWN = false;
            fpr.DoUzupKwotaMA = false;
            fpr.DoUzupKwotaWN = false;
            fpr.DoUzupParaMA = false;
            fpr.DoUzupParaWN = false;
            fpr.PodatekMA = '\0';
            fpr.PodatekWN = '\0';
            fpr.RKursowaMA = '\0';
            fpr.RKursowaWN = '\0';

            fpr.Oper = upr.Login;
            fpr.OperZaloz = upr.Login;
            fpr.DataCzas = DateTime.Now;
            fpr.DataCzasZaloz = DateTime.Now;

            try
            {
                dsDowod.FKDekrety.AddFKDekretyRow(fpr);
            }
            catch (Exception)
            { throw; }


            // If the account has no `XTPKOpis` description, `KontrolkaKonto.ZapiszKonta` is run
            // for it and the lookup repeated. If it is still missing, the decree goes in without a
            // settlement row. Account creation happens here, outside the later transaction.
            string konto = vKontoDotacji;
            var xtpkOpis = XTPKOpis.DajObiekt(okres.okresO, konto);
            if (xtpkOpis == null)
            {
                var ko = new KontrolkaKonto() { Konto = konto };
                ko.ZapiszKonta();
                xtpkOpis = XTPKOpis.DajObiekt(okres.okresO, konto);
            }
            // Settlement rows are added only for accounts flagged `rozrachunkowe`.
            if (xtpkOpis != null)
                if (xtpkOpis.rozrachunkowe)
                {
                    var kr = dsDowod.FKRDekrety.NewFKRDekretyRow();
                    kr.OkresO = fpr.OkresO;
                    kr.Rok = fpr.Rok;
                    kr.Mies = fpr.Mies;
                    kr.DowodNr = fpr.DowodNr;
                    kr.NrPozycjiKs = fpr.NrPozycjiKs;
                    kr.NrDekretu = fpr.NrDekretu;

                    // The WN settlement row copies the decree key fields, holds the whole `pSuma`
                    // on the WN side in PLN at rate 1, and uses `SyRozrachTran` "NA" with an empty
                    // `NrPary`.
                    kr.ZStrony = "WN";
                    kr.NrPozycjiRozr = 1;
                    kr.RodzOperRozr = "";
                    kr.StatusR = "N";
                    kr.SaldoRozlWN = pSuma;
                    kr.SaldoRozlWalWN = pSuma;
                    kr.SaldoRozlMA = 0;
                    kr.SaldoRozlWalMA = 0;
                    kr.StatusWalR = "N";
                    kr.SyWalRozl = "PLN";
                    kr.KursRozl = 1;
                    kr.KursJednPrzelRozl = 1;
                    kr.SetDataKursuRozlNull();
                    kr.SetTKursuOkresONull();
                    kr.SetTKursuBankNull();
                    kr.TKursuNz = "";
                    kr.SyRozrachTran = "NA";
                    kr.NrPary = "";
                    kr.NrParyArchiwum = 0;
                    kr.RozlZatwierdzone = false;
                    kr.SetDekretTermZaplNull();
                    kr.DekretIloscDniZapl = 0;
                    kr.DekretDtZaplaty = vDataDowoduFK;
                    kr.RKursowa = "";
                    kr.WskNotyOds = false;
                    kr.NrNoty = "";
                    kr.WskPrzelewu = false;
                    kr.NrPrzelewu = "";
                    kr.Archiwum = false;
                    kr.OstatnieKonto = vKontoDotacji;
                    kr.SetArchiwumDataOdNull();
                    kr.OstatniOkresO = kr.OkresO;
                    // Valid to 31 December of the decree's year.
                    kr.KontoDataDo = new DateTime(kr.Rok, 12, 31);

                    kr.OperZaloz = upr.Login;
                    kr.DataCzasZaloz = DateTime.Now;
                    kr.Oper = upr.Login;
                    kr.DataCzas = DateTime.Now;

                    try
                    {
                        dsDowod.FKRDekrety.AddFKRDekretyRow(kr);
                    }
                    catch (Exception)
                    { throw; }

                }


            // The tenant is looked up for every charge row, selected or not. Only selected rows
            // use it, and then only for `NrPary`.
            foreach (DSCZDoplaty.CZNaliczeniaMcRow naliczenie in ds.CZNaliczeniaMc.Rows)
            {
                var lokator = CZLokatorzy.DajObiekt(naliczenie.KodBudynku, naliczenie.NrDomu, naliczenie.NrLokalu, naliczenie.LpLokatora);

                if (naliczenie.Wybor)
                {
                    var ppr = dsDowod.FKDekrety.NewFKDekretyRow();
                    numerDekretu++;
                    ppr.OkresO = (short)okres.okresO;
                    ppr.Rok = (short)vDataDowoduFK.Year;
                    ppr.Mies = (short)vDataDowoduFK.Month;
                    ppr.DowodNr = vNrDowFK;
                    ppr.NrPozycjiKs = 1;
                    ppr.NrDekretu = numerDekretu;
                    ppr.DekretLpDz = 0;
                    ppr.OperZaloz = upr.Login;
                    ppr.DataCzasZaloz = DateTime.Now;
                    ppr.Oper = this.upr.Login;
                    ppr.DataCzas = DateTime.Now;
                    // The document number is the charge's year and zero-padded month, for example
                    // month 3 becomes "03".
                    ppr.DekretDokNr = naliczenie.Rok + "/" + naliczenie.Mc.ToString("00");
                    ppr.DekretTresc = "Dotacja do czynszu";
                    ppr.DekretKwotaWN = 0;
                    ppr.DekretKwotaMA = naliczenie.WartoscBrutto;
                    // `string.Replace` swaps every occurrence of the payer's `SySlowPlatnika` in
                    // the schema pattern for `SyKthPlatnika`. For example, pattern "200-X" with
                    // "X" and "17" becomes "200-17".
                    ppr.KontoMA = schFK.kontoObrazMA.Replace(naliczenie.SySlowPlatnika, naliczenie.SyKthPlatnika);
                    ppr.DekretDokDtWys = vDataDowoduFK.Date;
                    ppr.DekretOpis = "";
                    ppr.SetDekretySySchematuNull();
                    ppr.SetDataZobPodWNNull();
                    ppr.SetDataZobPodMANull();
                    ppr.DoUzupDUMA = false;
                    ppr.DoUzupDUWN = false;
                    ppr.DoUzupKontoMA = false;
                    ppr.DoUzupKontoWN = false;
                    ppr.DoUzupKwotaMA = false;
                    ppr.DoUzupKwotaWN = false;
                    ppr.DoUzupParaMA = false;
                    ppr.DoUzupParaWN = false;
                    ppr.PodatekMA = '\0';
                    ppr.PodatekWN = '\0';
                    ppr.RKursowaMA = '\0';
                    ppr.RKursowaWN = '\0';

                    ppr.Oper = upr.Login;
                    ppr.OperZaloz = upr.Login;
                    ppr.DataCzas = DateTime.Now;
                    ppr.DataCzasZaloz = DateTime.Now;

                    try
                    {
                        dsDowod.FKDekrety.AddFKDekretyRow(ppr);
                    }
                    catch (Exception ee)
                    { throw ee; }

                    // Reuses `konto` and `xtpkOpis` with the same create-if-missing lookup, now
                    // for this row's MA account.
                    konto = ppr.KontoMA;
                    xtpkOpis = XTPKOpis.DajObiekt(okres.okresO, konto);
                    if (xtpkOpis == null)
                    {
                        var ko = new KontrolkaKonto() { Konto = konto };
                        ko.ZapiszKonta();
                        xtpkOpis = XTPKOpis.DajObiekt(okres.okresO, konto);
                    }
                    if (xtpkOpis != null)
                        if (xtpkOpis.rozrachunkowe)
                        {
                            var kr = dsDowod.FKRDekrety.NewFKRDekretyRow();
                            kr.OkresO = ppr.OkresO;
                            kr.Rok = ppr.Rok;
                            kr.Mies = ppr.Mies;
                            kr.DowodNr = ppr.DowodNr;
                            kr.NrPozycjiKs = ppr.NrPozycjiKs;
                            kr.NrDekretu = ppr.NrDekretu;

                            // The MA settlement row holds this charge's `WartoscBrutto`, uses
                            // "ZR", and is paired by the contract/year/month number.
                            kr.ZStrony = "MA";
                            kr.NrPozycjiRozr = 1;
                            kr.RodzOperRozr = "";
                            kr.StatusR = "N";
                            kr.SaldoRozlWN = 0;
                            kr.SaldoRozlWalWN = 0;
                            kr.SaldoRozlMA = naliczenie.WartoscBrutto;
                            kr.SaldoRozlWalMA = naliczenie.WartoscBrutto;
                            kr.StatusWalR = "N";
                            kr.SyWalRozl = "PLN";
                            kr.KursRozl = 1;
                            kr.KursJednPrzelRozl = 1;
                            kr.SetDataKursuRozlNull();
                            kr.SetTKursuOkresONull();
                            kr.SetTKursuBankNull();
                            kr.TKursuNz = "";
                            kr.SyRozrachTran = "ZR";
                            kr.NrPary = lokator.nrUmowy + "/" + vRokFK.ToString() + "/" + vMcFK.ToString();
                            kr.NrParyArchiwum = 0;
                            kr.RozlZatwierdzone = false;
                            kr.SetDekretTermZaplNull();
                            kr.DekretIloscDniZapl = 0;
                            kr.DekretDtZaplaty = vDataDowoduFK;
                            kr.RKursowa = "";
                            kr.WskNotyOds = false;
                            kr.NrNoty = "";
                            kr.WskPrzelewu = false;
                            kr.NrPrzelewu = "";
                            kr.Archiwum = false;
                            kr.OstatnieKonto = ppr.KontoMA;
                            kr.SetArchiwumDataOdNull();
                            kr.OstatniOkresO = kr.OkresO;
                            kr.KontoDataDo = new DateTime(kr.Rok, 12, 31);

                            kr.OperZaloz = upr.Login;
                            kr.DataCzasZaloz = DateTime.Now;
                            kr.Oper = upr.Login;
                            kr.DataCzas = DateTime.Now;

                            try
                            {
                                dsDowod.FKRDekrety.AddFKRDekretyRow(kr);
                            }
                            catch (Exception)
                            { throw; }

                        }
                }
            }


            // The voucher is saved first. Then every selected charge has its `NrDowodu` changed
            // from its current value to `vNrDowFK`. `ZatwierdzPrzyDispose` is reached only if the
            // save and all updates complete without throwing.
            var kontrola = new CntrlObslugaDowodow(upr, okres);
            using (var transakcja = Testy.IoC.DajObiekt<ITransakcjaBD>())
            {
                kontrola.ZapiszDowod(dsDowod, false, null, null);
                foreach (DSCZDoplaty.CZNaliczeniaMcRow naliczenie in ds.CZNaliczeniaMc.Rows)
                {
                    if (naliczenie.Wybor)
                    {
                        CZNaliczeniaMc.ZmienNrDowodu(naliczenie.Rok, naliczenie.Mc, naliczenie.KodBudynku, naliczenie.NrDomu, naliczenie.NrLokalu,
                            naliczenie.LpLokatora, naliczenie.NrDowodu, vNrDowFK);
                    }

                }
                transakcja.ZatwierdzPrzyDispose();
            }



        }



        /// <summary>
        /// Clears only the `CZDoplaty` table, unlike `DajDane`, which clears the whole dataset, and
        /// then loads the rows for the given date range into it.
        /// </summary>
        public DSCZDoplaty DajDaneWydrukDoplat(DateTime pDataOD, DateTime pDataDO, DSCZDoplaty ds)
        {
            ds.CZDoplaty.Clear();
            CZDoplaty.DajDoWydrukZaOkres(pDataOD, pDataDO, ds);
            return ds;
        }     

    }
}
