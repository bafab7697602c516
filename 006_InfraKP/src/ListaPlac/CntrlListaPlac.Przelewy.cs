/*
 * Generates bank transfer orders for a payroll list, either for every person on the list or for
 * one person and contract, and writes the results back as payroll components. The list-wide method
 * checks the list's stage and closing date, asks the user for the title, date and payer account in
 * a dialog, then calls KPLP_Przelew_Wylicz for each person. The single-person method takes those
 * transfer parameters from transfers already saved for the person or the list. After a transfer is
 * produced, both store the transferred sum in an X3P component, reduce the X2G component by that
 * sum, and call KPLPRejestr_Osoba for the person. Every refusal is shown in a message box rather
 * than thrown.
 */
#region

using System;
using System.Data;
using System.Transactions;
using System.Windows.Forms;
using Infra.KP.Dziedzinowa;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.XKP;
using Infra.XInfra.XKP.StrukturyDanychKP;

#endregion

namespace Infra.KP.ListaPlac {
    #region Infra.KP.ListaPlac.CntrlListaPlac

    public partial class CntrlListaPlac {
        #region Methods

        /// <summary>Tworzenie przelewów dla listy płac</summary>
        public void KPLP_Przelew_Generuj(int pOkresO, char pRejestrLP, int pRok, int pMc, int pNrListy, IWin32Window oknoRodzica) {
            // Passed unchanged as one positional argument of the KPWyplatySkladniki constructor
            // when a new X3P component is created.
            int PlatnoscWPrzelewieWalutobilans = 1;

            try {
                bool lWygenerowano = false;
                String rachunekPlatnika = "";
                var tytul = "";
                DateTime dataPrzelewu = DateTime.Now.Date;
                String waluta = "";

                DSKPLpPrzelewy przelewy = new DSKPLpPrzelewy();
                // Firm settings for the period give the entity code used to find the main bank
                // account, and later the NipKlucz that selects the title format.
                Infra.XInfra.XFirmaCechy firmaCechy = XFirmaCechy.DajObiektAktywny(pOkresO, "XFC");
                string lPodm = firmaCechy.syPodm;
                // The main account supplies the default payer account number; when none is found,
                // rachunekPlatnika stays empty until the dialog supplies an account.
                XKontaBankowe xkontab = XKontaBankowe.DajGlowne("XFC", lPodm);
                if (xkontab != null) {
                    rachunekPlatnika = xkontab.nrKonta;
                    // An account with an empty syPodm gets "01" and is saved; any exception from
                    // Modyfikuj is swallowed, so generation continues with the value set in
                    // memory.
                    if (xkontab.syPodm == "") {
                        xkontab.syPodm = "01";
                        try {
                            xkontab.Modyfikuj();
                        }
                        catch {
                        }
                        ;
                    }
                }

                // The list header gives the list currency, the stage, the closing date and the
                // payment date that go into the title.
                KPWyplatyRejestr wyplatyRejestr = KPWyplatyRejestr.DajObiekt(pOkresO, pRejestrLP, pRok, pMc, pNrListy);
                waluta = wyplatyRejestr.syWaluty;
                bool czyWalutyRachTakieSame = xkontab != null && xkontab.syWaluty == waluta;

                // On Yes the view is shown and the method returns without regenerating.
                // No returns here at once.
                if (wyplatyRejestr.etap == "40") {
                    // At this point tytul is still empty and przelewy has no rows, so the view
                    // opens with whatever it reads itself.
                    if (MessageBox.Show(
                        oknoRodzica,
                        "Przelewy były już obliczone. Jeśli chcesz wyliczyć ponownie,  wycofaj etap 'Wycofanie przelewów'." + Environment.NewLine +
                        "Czy chcesz  przeglądać lub korygować  przelewy ?","Zdecyduj", 
                        MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.KPLP_Przelew_View(pOkresO, pRejestrLP, new RokMiesiac(pRok,pMc), pNrListy, przelewy, tytul, dataPrzelewu, rachunekPlatnika, oknoRodzica);
                        return;
                    }
                    else
                        return;
                }

                 // A fresh dataset is filled with the person rows of the list; the closing check
                 // below only runs after this load.
                 przelewy = new DSKPLpPrzelewy();
                KPWyplatyOsoby.DajWszystkoDlaRejestru(pOkresO, pRejestrLP, new RokMiesiac(pRok, pMc), pNrListy, true, przelewy);
                if (wyplatyRejestr.dataZamkniecia.HasValue) {
                    MessageBox.Show("Nie można wykonać operacji, ponieważ lista jest zamknięta", "Nie można generować przelewów",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                    return;
                }

                // Only the last person row's Etap is checked, and an empty list skips both stage
                // checks. int.TryParse writes 0 on failure, so an unreadable stage counts as below
                // 20 and is refused.
                if (przelewy.KPWyplatyOsoby.Rows.Count > 0) {
                    var dg = (DSKPLpPrzelewy.KPWyplatyOsobyRow)przelewy.KPWyplatyOsoby.Rows[przelewy.KPWyplatyOsoby.Rows.Count - 1];
                    int etap = 1;
                    int.TryParse(dg.Etap, out etap);
                    if (etap < 20) {
                        MessageBox.Show("Aby wyliczyć przelewy wykonaj najpierw etap obliczeń", "Nie można generować przelewów", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // Stages 20 to 40 are accepted; anything above 40 stops generation.
                    if (etap > 40) {
                        MessageBox.Show("Przelewy zostały zablokowane. Jeśli to możliwe, cofnij etap", "Nie można generować przelewów", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }

                // The default title joins register, year, month and list number with the payment
                // date. dataWyplaty is read with .Value, so the list must have a payment date
                // here.
                tytul = "Lista płac nr " + pRejestrLP + "/" + pRok + "/" + pMc + "/" + pNrListy + " z dnia " +
                            wyplatyRejestr.dataWyplaty.Value.ToShortDateString();
                // For this one fixed NipKlucz the title starts with the list's own title and uses
                // shorter wording.
                if (firmaCechy.NipKlucz == "7510012141")
                    tytul = wyplatyRejestr.tytulListy + " Lista " + pRejestrLP + "/" + pRok + "/" + pMc + "/" + pNrListy + " z " +
                            wyplatyRejestr.dataWyplaty.Value.ToShortDateString();

                // The dialog opens with the title cut to 60 characters and the default account. On
                // OK its account, title, date and bank code replace the defaults used below.
                FrmGenerowaniePrzelewow frm = new FrmGenerowaniePrzelewow(this.upr,this,waluta,this.okres) {
                                                                                                                TytulPrzel = tytul.Left(60),
                                                                                                                XKontab = xkontab
                                                                                                            };
                if (frm.ShowDialog(oknoRodzica) == DialogResult.OK) {
                    // The account picked in the dialog replaces the default, so the payer account
                    // number is read again from it.
                    xkontab = frm.XKontab;
                    rachunekPlatnika = xkontab.nrKonta;
                    tytul = frm.TytulPrzel; dataPrzelewu = frm.DataPrzel; string bankPlatnika = frm.KodKB;

                    KPWyplatySkladniki wyplatySkladnik = null;
                    // The rate is only looked up when the list currency differs from the balance
                    // currency; otherwise it stays 1. A rate of 0 is reset to 1 so the divisions
                    // below always have a nonzero divisor.
                    var lWalBil = XFirmaCechy.DajWaluteBilansowa(pOkresO);
                    decimal kurs = 1;decimal platnoscWaluta = 0;
                    if (lWalBil != waluta)
                        kurs = KPWyplatyKursyWalut.DajKursDoWalutyBilansowej(pOkresO, pRejestrLP, new RokMiesiac(pRok, pMc), pNrListy, waluta);
                    if (kurs == 0) kurs = 1;

                    // Each person row is handled on its own. Because && short-circuits,
                    // KPLP_Przelew_Wylicz is only called for people with at least one account
                    // under "XKP", and only a true result leads to the component updates.
                    foreach (DSKPLpPrzelewy.KPWyplatyOsobyRow sposobWyplatyPracownikaRow in przelewy.KPWyplatyOsoby) {
                        if (XKOPBank.DajIleRachunkow(sposobWyplatyPracownikaRow.NrEwid, "XKP") != 0 &&
                            KPLP_Przelew_Wylicz(pOkresO, pRejestrLP, pRok, pMc, pNrListy,
                                                sposobWyplatyPracownikaRow.NrEwid,
                                                sposobWyplatyPracownikaRow.TypUmowy,
                                                sposobWyplatyPracownikaRow.NrUmowyWyplaty,
                                                sposobWyplatyPracownikaRow.PodsDodat, rachunekPlatnika,
                                                xkontab.nrBanku, tytul, dataPrzelewu, bankPlatnika, waluta, przelewy)) {
                    
                            lWygenerowano = true;
                            // The transferred sum is read back from the saved transfers for this
                            // person and contract, with the contract type cut to its first
                            // character.
                            platnoscWaluta = KPWyplatyPrzelewy.DajSumeKwotPrzelewowDlaListyPlacOsobySkladnik(pOkresO, pRejestrLP, sposobWyplatyPracownikaRow.NrEwid,
                                                                                                        new RokMiesiac(pRok, pMc), pNrListy, sposobWyplatyPracownikaRow.NrUmowyWyplaty, sposobWyplatyPracownikaRow.TypUmowy[0], "");

                            // An existing X3P component is overwritten with the new sum. Example:
                            // platnoscWaluta 1000 at kurs 4 gives wartoscBilansowa and wartoscLP
                            // of 250, while wartoscWalutyLP keeps 1000.
                            if (KPWyplatySkladniki.CzyIstnieje(pOkresO, pRejestrLP, pRok, pMc, pNrListy, sposobWyplatyPracownikaRow.NrEwid, sposobWyplatyPracownikaRow.NrUmowyWyplaty, "X3P"))
                            {
                                wyplatySkladnik = KPWyplatySkladniki.DajObiektDlaSkladnika(pOkresO, pRejestrLP, new RokMiesiac(pRok, pMc), pNrListy, sposobWyplatyPracownikaRow.NrEwid, "X3P", "");
                                wyplatySkladnik.wartoscWalutyLP = platnoscWaluta;
                                wyplatySkladnik.wartoscBilansowa = platnoscWaluta / kurs;
                                wyplatySkladnik.wartoscLP = wyplatySkladnik.wartoscBilansowa;
                                wyplatySkladnik.pochodzenieEtap = "40";
                                wyplatySkladnik.Modyfikuj();
                            }
                            else
                            {
                                // The first day of the next month minus one day gives the last day
                                // of the settlement month, whatever its length.
                                DateTime koniec = new DateTime(pRok, pMc, 1);koniec = koniec.AddMonths(1);
                                DateTime data = koniec.AddDays(-1);
                                // The cost record used is the oldest one up to that day for this
                                // contract. When none exists, the cost index stays 0.
                                var kupGr = KPKUPiCStKosz.DajObiektNajstarszyDoDaty(new UmowaIdentyfikator(sposobWyplatyPracownikaRow.NrEwid,sposobWyplatyPracownikaRow.TypUmowy[0], sposobWyplatyPracownikaRow.NrUmowyWyplaty), data);

                                int indeks = 0;
                                if (kupGr != null)
                                    indeks = XIndeksKosztow.DajObiekt(kupGr.syZak, kupGr.syStan, kupGr.kontoKosztow, kupGr.syZlec).indeksK.Value; ;

                                // Positional arguments: the balance amount (platnoscWaluta / kurs)
                                // appears twice, along with the currency, the rate, the raw
                                // currency sum and stage "40". The stamp is the current user's
                                // login and the current time.
                                wyplatySkladnik = new KPWyplatySkladniki(
                                    pOkresO,
                                    pRejestrLP,
                                    pRok,
                                    pMc,
                                    pNrListy,
                                    0,
                                    sposobWyplatyPracownikaRow.NrEwid,
                                    sposobWyplatyPracownikaRow.NrUmowyWyplaty,
                                    sposobWyplatyPracownikaRow.TypUmowy[0],
                                    sposobWyplatyPracownikaRow.NrUmowyWyplaty,
                                    sposobWyplatyPracownikaRow.PodsDodat[0],
                                    "X3P",
                                    "",
                                    platnoscWaluta / kurs,
                                    null,
                                    null,
                                    null,
                                    null,
                                    pRok,
                                    pMc,
                                    0,
                                    waluta,
                                    kurs,
                                    platnoscWaluta / kurs,
                                    PlatnoscWPrzelewieWalutobilans,
                                    platnoscWaluta,
                                    "",
                                    "",
                                    "40",
                                    0,
                                    0,
                                    0,
                                    0m,
                                    0m,
                                    indeks,
                                    upr.Login,
                                    DateTime.Now
                                    );
                                // Only a newly built component is added here; the existing one
                                // above was saved with Modyfikuj instead.
                                wyplatySkladnik.DopiszAutoLP();
                            }

                            //Dla skladnika prwotnego (X2G - wyplata przelewowa) zmniejszamy wartość i przeliczamy
                            wyplatySkladnik = KPWyplatySkladniki.DajObiektDlaSkladnika(pOkresO, pRejestrLP, new RokMiesiac(pRok, pMc), pNrListy, sposobWyplatyPracownikaRow.NrEwid, "X2G", sposobWyplatyPracownikaRow.NrUmowyWyplaty);
                            // The X2G update only runs when that component exists. Its currency
                            // value becomes the X1N currency value minus the transferred sum.
                            // Example: X1N 3000, transfers 1000, kurs 4 gives X2G 2000 in currency
                            // and 500 in balance terms.
                            if (wyplatySkladnik != null) {
                                var skl = KPWyplatySkladniki.DajObiektDlaSkladnika(pOkresO, pRejestrLP, new RokMiesiac(pRok, pMc), pNrListy, sposobWyplatyPracownikaRow.NrEwid, "X1N",sposobWyplatyPracownikaRow.NrUmowyWyplaty);
                                wyplatySkladnik.wartoscWalutyLP = skl.wartoscWalutyLP - platnoscWaluta;
                                wyplatySkladnik.wartoscBilansowa = wyplatySkladnik.wartoscWalutyLP / kurs;
                                wyplatySkladnik.wartoscLP = wyplatySkladnik.wartoscBilansowa;
                                wyplatySkladnik.Modyfikuj();
                            }
                    
                            // Called once per person after their components are written, with that
                            // row's own register, settlement year and month, list and contract.
                            this.KPLPRejestr_Osoba(sposobWyplatyPracownikaRow.RejestrLP[0], new RokMiesiac((int)sposobWyplatyPracownikaRow.RokObrach, (int)sposobWyplatyPracownikaRow.McObrach),
                                                        sposobWyplatyPracownikaRow.NrListy, sposobWyplatyPracownikaRow.NrEwid, sposobWyplatyPracownikaRow.NrUmowyWyplaty);
                        }
                    }
                }

                // The view opens only if at least one person produced a transfer; otherwise the
                // user is told that no new transfer orders were created.
                if (lWygenerowano)
                    this.KPLP_Przelew_View(pOkresO, pRejestrLP, new RokMiesiac(pRok, pMc), pNrListy,
                        przelewy, tytul, dataPrzelewu, rachunekPlatnika, oknoRodzica);
                else
                    MessageBox.Show("Brak nowych dyspozycji przelewów", "Przelewy nie zostały wygenerowane");
            } catch {
                // Any exception reaches the caller with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// generowanie wyplaty przelewowej dla pojedynczego pracownika
        /// </summary>
        public bool KPLP_Etap40(int pOkresO, char pRejestrLP,RokMiesiac pRokMiesiac, int  pNrListy,int pNrEwid,char pTypUmowy,String pNrUmowy, char pPodsDodat) {
            // Plays the same role as PlatnoscWPrzelewieWalutobilans: it fills the same constructor
            // position when the X3P component is created.
            int Jeden = 1;

            // The person row is found without the contract type, and its stage gates the operation
            // with the same 20 to 40 range as the list-wide method. An unreadable stage also
            // becomes 0 and is refused.
            var wyplo = KPWyplatyOsoby.DajObiektBezTypuUmowy(pOkresO,pRejestrLP,pRokMiesiac.Rok,pRokMiesiac.Miesiac,pNrListy,pNrEwid,pNrUmowy);
            int etap = 1; int.TryParse(wyplo.etap, out etap);
            if (etap < 20) {
                MessageBox.Show("Aby wyliczyć przelewy wykonaj najpierw obliczenie wypłaty", "Nie można generować przelewów", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (etap > 40) {
                MessageBox.Show("Nie można powtórzyć operacji ponieważ przelewy zostały zablokowane", "Nie można generować przelewów", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // A closed list refuses the operation even when the person's stage allows it.
            if (KPWyplatyRejestr.DajObiekt(pOkresO, pRejestrLP, pRokMiesiac.Rok, pRokMiesiac.Miesiac, pNrListy).dataZamkniecia.HasValue) {
                MessageBox.Show("Nie można powtórzyć operacji, ponieważ lista jest zamknięta", "Nie można generować przelewów", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // Defaults are used until saved transfers provide the title, accounts, budget
            // classification and currency. Without any saved transfers the method returns false
            // before using them.
            String rachunekPlatnika = ""; String bankPlatnika = ""; string tytul = ""; string klasyfBudzet = "";
            String syWaluty = "PLN";
            DateTime data=DateTime.Now.Date;

            var przelewy = new DSKPLpPrzelewy();
            String lWalBil = XFirmaCechy.DajWaluteBilansowa(pOkresO);
            decimal kurs = 1;decimal platnoscWaluta = 0;
            // The rate is looked up with the initial currency value. It is looked up again once
            // syWaluty is read from saved transfers.
            if (lWalBil != syWaluty)
                kurs = KPWyplatyKursyWalut.DajKursDoWalutyBilansowej(pOkresO, pRejestrLP, pRokMiesiac, pNrListy, syWaluty);
            if (kurs == 0) kurs = 1;

            {
                // Transfers already saved for this person and contract are loaded first, so a
                // recalculation reuses their parameters.
                KPWyplatyPrzelewy.DajPrzelewyDlaListyPlacOsobyPelna(pOkresO,pRejestrLP,pNrEwid,pRokMiesiac,pNrListy,pNrUmowy,pTypUmowy,przelewy);

                DataTable przelewyDane = przelewy.KPWyplatyPrzelewy;

                KPWyplatyPrzelewy przelewRow = null;
                if(przelewyDane.Rows.Count > 0) {
                    var poprzelewie = KPWyplatyPrzelewy.DataRow2KPWyplatyPrzelewy(przelewyDane.Rows[0]);
                    // DateTime.Compare below 1 means today is not later than the saved date, so
                    // the later of today and the saved transfer date is used. A saved date in the
                    // past is replaced by today.
                    if (DateTime.Compare(data, poprzelewie.dataPrzelewu.Value) < 1)
                        data = poprzelewie.dataPrzelewu.Value;
                    tytul = poprzelewie.tytulPrzelewu;
                    rachunekPlatnika = poprzelewie.rachunekPlatnika;
                    bankPlatnika = poprzelewie.bankPlatnika;
                    klasyfBudzet = poprzelewie.klasyfBudzet;
                    syWaluty = poprzelewie.syWaluty;

                    // The first saved row is also kept to check below whether it was already sent
                    // to HB.
                    przelewRow = KPWyplatyPrzelewy.DataRow2KPWyplatyPrzelewy(przelewyDane.Rows[0]);
                } else {
                    // With no transfers for the person, the parameters come from the first
                    // transfer on the list, and today's date is kept.
                    KPWyplatyPrzelewy.DajPrzelewyDlaListyPlac(pOkresO, pRejestrLP, pRokMiesiac, pNrListy, przelewy);
                    przelewyDane = przelewy.KPWyplatyPrzelewy;
                    if(przelewyDane.Rows.Count > 0) { 
                        var poprzelewie = KPWyplatyPrzelewy.DataRow2KPWyplatyPrzelewy(przelewyDane.Rows[0]);
                        tytul = poprzelewie.tytulPrzelewu;
                        rachunekPlatnika = poprzelewie.rachunekPlatnika;
                        bankPlatnika = poprzelewie.bankPlatnika;
                        klasyfBudzet = poprzelewie.klasyfBudzet;
                        syWaluty = poprzelewie.syWaluty;
                        przelewRow = KPWyplatyPrzelewy.DataRow2KPWyplatyPrzelewy(przelewyDane.Rows[0]);
                    }
                    else {
                        // Without any saved transfer on the list there are no parameters to reuse,
                        // so the user is sent to the list-wide generation and false is returned.
                        MessageBox.Show("Aby wygenerować przelewy wróć do rejestru list płac i wybierz w menu funkcję 'Przelewy' a następnie 'Generowanie przelewów do listy płac'", "Brak parametrów przelewów", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }

                // A transfer already marked as sent to HB blocks recalculation. przekazanyDoHB is
                // read with .Value, so the saved row must carry that flag.
                if(przelewRow != null && przelewRow.przekazanyDoHB.Value) {
                    MessageBox.Show("Przelew był już pobrany do HB", "Nie można dokończyć operacji",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                    return false;
                }

                // The rate is reset and looked up again for the currency taken from the saved
                // transfer, with 0 again reset to 1.
                kurs = 1;
                if (lWalBil != syWaluty)
                    kurs = KPWyplatyKursyWalut.DajKursDoWalutyBilansowej(pOkresO, pRejestrLP, pRokMiesiac, pNrListy, syWaluty);
                if (kurs == 0) kurs = 1;

                // Contract type and podsDodat are passed as one-character strings. Null is passed
                // in place of a dataset, and the budget classification fills the slot that gets
                // the bank code in the list-wide method.
                if (this.KPLP_Przelew_Wylicz(pOkresO,pRejestrLP,pRokMiesiac.Rok,pRokMiesiac.Miesiac,pNrListy,pNrEwid,pTypUmowy.ToString(),
                                            pNrUmowy,pPodsDodat.ToString(),rachunekPlatnika,bankPlatnika,tytul,data,klasyfBudzet,syWaluty,null)) {
                    // The sum of this person's transfers for the contract drives both component
                    // updates, as in the list-wide loop.
                    platnoscWaluta = KPWyplatyPrzelewy.DajSumeKwotPrzelewowDlaListyPlacOsobySkladnik(pOkresO,pRejestrLP,pNrEwid,
                        pRokMiesiac,pNrListy,pNrUmowy,pTypUmowy,"");
                    KPWyplatySkladniki wyplatySkladnik;

                    // The existing-or-new X3P logic matches the list-wide loop, but the X3P
                    // component is looked up with this contract number.
                    if(KPWyplatySkladniki.CzyIstnieje(pOkresO,pRejestrLP,pRokMiesiac.Rok,pRokMiesiac.Miesiac,pNrListy,pNrEwid,pNrUmowy,"X3P")) {
                        wyplatySkladnik = KPWyplatySkladniki.DajObiektDlaSkladnika(pOkresO,pRejestrLP,pRokMiesiac,pNrListy,pNrEwid,"X3P",pNrUmowy);
                        wyplatySkladnik.wartoscWalutyLP = platnoscWaluta;
                        wyplatySkladnik.wartoscBilansowa = platnoscWaluta/kurs;
                        wyplatySkladnik.wartoscLP = wyplatySkladnik.wartoscBilansowa;
                        wyplatySkladnik.pochodzenieEtap = "40";
                        wyplatySkladnik.Modyfikuj();
                    } else {
                        // KoniecMiesiaca supplies the cutoff for choosing the cost record that the
                        // list-wide method builds from year and month.
                        DateTime koniec = pRokMiesiac.KoniecMiesiaca;
                        var kupGr = KPKUPiCStKosz.DajObiektNajstarszyDoDaty(new UmowaIdentyfikator(pNrEwid,pTypUmowy, pNrUmowy), koniec);

                        int indeks = 0;
                        if(kupGr != null)
                            indeks = XIndeksKosztow.DajObiekt(kupGr.syZak,kupGr.syStan,kupGr.kontoKosztow,kupGr.syZlec).indeksK.Value;
                        wyplatySkladnik = new KPWyplatySkladniki(
                                                pOkresO,
                                                pRejestrLP,
                                                pRokMiesiac.Rok,
                                                pRokMiesiac.Miesiac,
                                                pNrListy,
                                                0,
                                                pNrEwid,
                                                pNrUmowy,
                                                pTypUmowy,
                                                pNrUmowy,
                                                pPodsDodat,
                                                "X3P",
                                                "",
                                                platnoscWaluta/kurs,
                                                null,
                                                null,
                                                null,
                                                null,
                                                pRokMiesiac.Rok,
                                                pRokMiesiac.Miesiac,
                                                0,
                                                syWaluty,
                                                kurs,
                                                platnoscWaluta/kurs,
                                                Jeden,
                                                platnoscWaluta,
                                                "",
                                                "",
                                                "40",0,0,0,
                                                0m,0m,indeks,
                                                this.upr.Login,
                                                DateTime.Now
                                                );
                        // Adds the new component built from the person's own contract type,
                        // podsDodat and currency.
                        wyplatySkladnik.DopiszAutoLP();
                    }

                    //Dla skladnika prwotnego (X2G - wyplata przelewowa) zmniejszamy wartość i przeliczamy
                    if(KPWyplatySkladniki.CzyIstnieje(pOkresO,pRejestrLP,pRokMiesiac.Rok,pRokMiesiac.Miesiac,pNrListy,pNrEwid,pNrUmowy,"X2G")) {
                        wyplatySkladnik = KPWyplatySkladniki.DajObiektDlaSkladnika(pOkresO,pRejestrLP,pRokMiesiac,pNrListy,pNrEwid,"X2G",pNrUmowy);
                        var skl = KPWyplatySkladniki.DajObiektDlaSkladnika(pOkresO, pRejestrLP, pRokMiesiac, pNrListy, pNrEwid, "X1N", pNrUmowy);
                        wyplatySkladnik.wartoscWalutyLP = skl.wartoscWalutyLP-platnoscWaluta;
                        wyplatySkladnik.wartoscBilansowa = wyplatySkladnik.wartoscWalutyLP/kurs;
                        wyplatySkladnik.wartoscLP = wyplatySkladnik.wartoscBilansowa;
                        wyplatySkladnik.Modyfikuj();
                    }
                    // The person is refreshed from the register, settlement month, list and
                    // contract stored on their own row, not from the arguments. The .Value reads
                    // need those fields filled.
                    this.KPLPRejestr_Osoba((char)wyplo.rejestrLP, new RokMiesiac(wyplo.rokObrach.Value, wyplo.mcObrach.Value), wyplo.nrListy.Value, wyplo.nrEwid.Value, wyplo.nrUmowyWyplaty);
                }
            }

            // True is returned once every check has passed, whether or not KPLP_Przelew_Wylicz
            // produced a transfer.
            return true;
        }

        #endregion
    }
    #endregion
}
