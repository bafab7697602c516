/*
 * Handles accounting vouchers (FKDowNag headers with their documents, positions, decrees,
 * settlement rows and related records). It checks the user's right and opens the voucher windows,
 * fills typed datasets for lists and edit forms, and writes vouchers to the database or removes
 * them. Two fields set in the constructor are shared by the methods: the user's rights object,
 * which gives the login and the database access, and the working period. Saving a changed voucher
 * runs in one transaction in this order: its settlement links are parked in a temporary table, the
 * old voucher is deleted, all rows are inserted again, and then the links and bank import headers
 * are pointed at the new key. Copying and storno build a new voucher in memory, rebuild its
 * settlement rows through DodajRDekret and then reuse the save path, while module parameters read
 * per period drive journal numbering, default statuses and the automatic creation of missing
 * accounts.
 */
using Infra.Bezpieczenstwo;
using Infra.Bazy;
using Infra.NFK.Pomocnicze;
using Infra.NFK.Rozrachunki;
using Infra.NFK.OkresySprawozdawcze;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.Standardy;
using Infra.XInfra;
using Infra.XInfra.KontrolkaKonto;
using Infra.XInfra.Slowniki;
using Infra.XInfra.Wspolne;
using Infra.XInfra.Refleksja;
using System;
using System.Windows.Forms;
using System.Data;
using Infra.Konwersje;
using Infra.Automaty;
using System.Linq;
using Infra.Typy;
using Infra.Testy;
using Infra.Formy;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    using Narzedzia = Infra.Formy.Narzedzia;

    /// <summary>
    /// The class holds no state other than the two constructor arguments. One controller can
    /// therefore be handed to the forms it opens, which receive it as this, and every one of them
    /// sees the same user and period.
    /// </summary>
    [InfraExecutable("Infra", "FK Obsługa dowodów")]
    [DbVersion(3, 24)]
    public class CntrlObslugaDowodow
    {
        public enum Tryb { Wlasne, Innych }

        /// <summary>
        /// Rights of the signed-in user. Its Login stamps the operator columns and filters the
        /// operator lists. DajDostepBd gives the database access object whose connection and
        /// transaction the save, delete and temporary-table methods open and close.
        /// </summary>
        private Infra.Bezpieczenstwo.Uprawnienia upr = null;
        /// <summary>
        /// Working period. Its okresO scopes parameter, dictionary and rate lookups. It also
        /// selects the settlement transaction in DodajRDekret, and its dataDo becomes KontoDataDo
        /// of every settlement row that DodajRDekret builds.
        /// </summary>
        private XOkresy okres = null;

        /// <summary>
        /// Neither argument is checked. A null upr fails at the first permission check or login
        /// read, and a null okres fails at the first period lookup.
        /// </summary>
        public CntrlObslugaDowodow(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Static factory that does exactly what the constructor does. Each call returns a new
        /// controller and nothing is cached.
        /// </summary>
        public static CntrlObslugaDowodow DajUchwyt(Infra.Bezpieczenstwo.Uprawnienia upr, XOkresy okres)
        {
            return new CntrlObslugaDowodow(upr, okres);
        }

        /// <summary>
        /// Parameterless entry point: it shows the window modally with no owner window, after the
        /// same permission check as the overload.
        /// </summary>
        [InfraExecutable("NFK", "FK Obsługa dowodów")]
        [InfraPerm("FK", "OBS", "OBSLUGADOWODOW")]
        public void PokazSlownik()
        {
            PokazSlownik(true, null);
        }

        /// <summary>
        /// Without the FK/OBS/OBSLUGADOWODOW right only a message is shown and no form is built. In
        /// modal mode the using block disposes the form when the dialog returns. In modeless mode
        /// the form stays alive after Show returns, and closing it ends its lifetime.
        /// </summary>
        public void PokazSlownik(bool modal, IWin32Window oknoRodzica)
        {
            if (upr.CzyUprawniony("FK", "OBS", "OBSLUGADOWODOW") == false)
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
            else
            {
                if (modal)
                {
                    using (FrmObslugaDowodow frm = new FrmObslugaDowodow(upr, this, okres))
                    {
                        frm.ShowDialog(oknoRodzica);
                    }
                }
                else
                {
                    // The modeless form is not wrapped in using, because disposing a shown form
                    // closes it right after it appears.
                    FrmObslugaDowodow frm = new FrmObslugaDowodow(upr, this, okres);
                    frm.Show(oknoRodzica);
                }
            }
        }

        internal void OdblokujEdycje()
        {
        }

        /// <summary>
        /// Fills DowodyOperatora with the current operator's vouchers matching klauzulaStatus. The
        /// table is cleared first, so a refresh replaces the rows instead of appending to them. The
        /// only difference from the Innych variant below is the boolean flag, false here and true
        /// there.
        /// </summary>
        internal void GetDataFirstLoadFKDowOperDowody(DSObslugaDowodow _ds, string klauzulaStatus)
        {
            _ds.DowodyOperatora.Clear();
            FKDowNag.FrmFKDowOperFirstLoadOperatora(_ds, upr.Login, klauzulaStatus, false, okres);
        }

        /// <summary>
        /// Same load as the method above with the flag set to true. Both clear and fill
        /// DowodyOperatora, so one dataset holds either list but never both at once.
        /// </summary>
        internal void GetDataFirstLoadFKDowOperDowodyInnych(DSObslugaDowodow _ds, string klauzulaStatus)
        {
            _ds.DowodyOperatora.Clear();
            FKDowNag.FrmFKDowOperFirstLoadOperatora(_ds, upr.Login, klauzulaStatus, true, okres);
        }

        /// <summary>
        /// Loads the to-post list. The target table name is passed down, which lets the same loader
        /// serve the to-approve list below. That list differs only in which table it clears and
        /// names.
        /// </summary>
        internal void GetDataFirstLoadFKDowDoZaksOperDowody(DSObslugaDowodow _ds, string klauzulaStatus)
        {
            _ds.DowodyOperatoraDoZaks.Clear();
            FKDowNag.FrmFKDowDoZaksOperFirstLoadOperatora(_ds, upr.Login, klauzulaStatus, _ds.DowodyOperatoraDoZaks.TableName, false, okres);
        }

        internal void GetDataFirstLoadFKDowDoZaksOperDowodyInnych(DSObslugaDowodow _ds, string klauzulaStatus)
        {
            _ds.DowodyOperatoraDoZaks.Clear();
            FKDowNag.FrmFKDowDoZaksOperFirstLoadOperatora(_ds, upr.Login, klauzulaStatus, _ds.DowodyOperatoraDoZaks.TableName, true, okres);
        }

        /// <summary>
        /// Reuses the to-post loader and redirects it to DowodyOperatoraDoZatw by passing that
        /// table's name. The flag false matches the own-operator variants above.
        /// </summary>
        internal void GetDataFirstLoadFKDowDoZatwOperDowody(DSObslugaDowodow _ds, string klauzulaStatus)
        {
            _ds.DowodyOperatoraDoZatw.Clear();
            FKDowNag.FrmFKDowDoZaksOperFirstLoadOperatora(_ds, upr.Login, klauzulaStatus, _ds.DowodyOperatoraDoZatw.TableName, false, okres);
        }

        /// <summary>
        /// Other-operators variant of the to-approve load; only the flag differs from the method
        /// above.
        /// </summary>
        internal void GetDataFirstLoadFKDowDoZatwOperDowodyInnych(DSObslugaDowodow _ds, string klauzulaStatus)
        {
            _ds.DowodyOperatoraDoZatw.Clear();
            FKDowNag.FrmFKDowDoZaksOperFirstLoadOperatora(_ds, upr.Login, klauzulaStatus, _ds.DowodyOperatoraDoZatw.TableName, true, okres);
        }

        /// <summary>
        /// Makes one decree query per klauzulaIN entry, so the rows from all entries collect in the
        /// table named by tabela. Settlement rows go to the fixed FKRdekretyOperatora table, and
        /// their pass starts only after all the decree passes. An empty array only clears the two
        /// tables.
        /// </summary>
        internal void GetDataFKDowOperDekrety(DSObslugaDowodow _ds, string[] klauzulaIN, string tabela)
        {
            _ds.DekretyOperatora.Clear();
            _ds.FKRdekretyOperatora.Clear();

            for (int i = 0; i < klauzulaIN.Length; i++)
            {
                FKDekrety.FrmFKDowOper(_ds, klauzulaIN[i], tabela, okres);
            }

            for (int i = 0; i < klauzulaIN.Length; i++)
            {
                FKRDekrety.FrmFKDowOper(_ds, klauzulaIN[i], "FKRdekretyOperatora", okres);
            }
        }

        /// <summary>
        /// Its body matches GetDataFKDowOperDekrety step for step, so a change to how one list
        /// loads must be repeated here to keep the two views alike.
        /// </summary>
        internal void GetDataFKDowOperDekretyInnych(DSObslugaDowodow _ds, string[] klauzulaIN, string tabela)
        {
            _ds.DekretyOperatora.Clear();
            _ds.FKRdekretyOperatora.Clear();

            for (int i = 0; i < klauzulaIN.Length; i++)
            {
                FKDekrety.FrmFKDowOper(_ds, klauzulaIN[i], tabela, okres);
            }
            for (int i = 0; i < klauzulaIN.Length; i++)
            {
                FKRDekrety.FrmFKDowOper(_ds, klauzulaIN[i], "FKRdekretyOperatora", okres);
            }
        }

        /// <summary>
        /// Loads decrees for a chosen set of vouchers by writing their keys into a temporary table
        /// and querying against it, instead of one query per key. The connection is opened before
        /// the table is created and closed after it is dropped, so creation, inserts, query and
        /// drop share one connection. A failure while dropping is swallowed, so the connection is
        /// still closed and any exception from the load itself is the one that surfaces.
        /// </summary>
        internal void GetDataFKDowOperDekretyPrzezTabeleTymczasowa(DSObslugaDowodow _ds, KluczDowodu[] dowody, string tabela)
        {
            _ds.DekretyOperatora.Clear();
            upr.DajDostepBd().OtworzPolaczenie();
            FKDowNag.WyborDokumentowTworzTabeleTymczasowa();
            try
            {
                // The keys must be inserted before the decree query, because that query reads from
                // the temporary table.
                FKDowNag.WyborDokumentowWstawDokumentyDoTabeliTymczasowej(dowody);
                FKDekrety.FrmFKDowOperWyborDokumentow(_ds, tabela, okres);
            }
            finally
            {
                try { FKDowNag.WyborDokumentowUsunTabeleTymczasowa(); }
                catch { }
                upr.DajDostepBd().ZamknijPolaczenie();
            }
        }

        /// <summary>
        /// Settlement-row counterpart of the method above. It fills FKRdekretyOperatora through the
        /// same temporary-table sequence and the same cleanup in finally.
        /// </summary>
        internal void GetDataFKDowOperRDekretyPrzezTabeleTymczasowa(DSObslugaDowodow _ds, KluczDowodu[] dowody, string tabela)
        {
            _ds.FKRdekretyOperatora.Clear();
            upr.DajDostepBd().OtworzPolaczenie();
            FKDowNag.WyborDokumentowTworzTabeleTymczasowa();
            try
            {
                FKDowNag.WyborDokumentowWstawDokumentyDoTabeliTymczasowej(dowody);
                FKRDekrety.FrmFKDowOperWyborDokumentow(_ds, "FKRdekretyOperatora", okres);
            }
            finally
            {
                try { FKDowNag.WyborDokumentowUsunTabeleTymczasowa(); }
                catch { }
                upr.DajDostepBd().ZamknijPolaczenie();
            }
        }

        /// <summary>
        /// Loads decrees of the vouchers to post, one query per klauzulaIN entry. It clears
        /// DekretyOperatoraDoZaks while the rows go to the table named by tabela.
        /// </summary>
        internal void GetDataFKDowDoZaksOper(DSObslugaDowodow _ds, string[] klauzulaIN, string tabela, string klauzulaStatus)
        {
            _ds.DekretyOperatoraDoZaks.Clear();
            for (int i = 0; i < klauzulaIN.Length; i++)
            {
                FKDekrety.FrmFKDowOper(_ds, klauzulaIN[i], tabela, okres);
            }
        }

        /// <summary>
        /// Converts a currency amount to PLN by multiplying it by the rate per conversion unit and
        /// rounding half away from zero. For example, 100 units at 4.2537 per 1 unit with 2 places
        /// gives 425.37. A rate of 425.37 quoted per 100 units gives 100 × 4.2537, the same 425.37.
        /// Likewise 10 × 1.2345 = 12.345 rounds to 12.35. A unit of 0 returns null instead of
        /// dividing by zero.
        /// </summary>
        public decimal? WyliczWartoscPLNWgKursu(decimal wartoscWaluta, decimal kurs, int jePrzelicz, int ileZaokraglic)
        {
            decimal? wynik = null;
            if (jePrzelicz != 0)
                wynik = Math.Round(wartoscWaluta * (kurs / jePrzelicz), ileZaokraglic, MidpointRounding.AwayFromZero);
            return wynik;
        }

        /// <summary>
        /// Same pattern as GetDataFKDowDoZaksOper, but it clears DekretyOperatoraDoZatw before the
        /// per-entry decree queries.
        /// </summary>
        internal void GetDataFKDowDoZatwOper(DSObslugaDowodow _ds, string[] klauzulaIN, string tabela, string klauzulaStatus)
        {
            _ds.DekretyOperatoraDoZatw.Clear();
            for (int i = 0; i < klauzulaIN.Length; i++)
            {
                FKDekrety.FrmFKDowOper(_ds, klauzulaIN[i], tabela, okres);
            }
        }

        /// <summary>
        /// Loads only the header and the voucher's analytic objects, a subset of what
        /// WczytajDaneDoModyfikacji loads. okresO, rok and mies of modyfikowany must have values,
        /// because .Value on an empty nullable throws InvalidOperationException.
        /// </summary>
        internal void WczytajDaneDoPrezentacjiObiektow(DSFKObslugaDowodu ds, FKDowNag modyfikowany)
        {
            FKDowNag.DajWszystkoModyfikacja(ds, modyfikowany);
            FKDowObEw.DajWszystkoFrmFKObiektyDowodu(ds, modyfikowany.okresO.Value, modyfikowany.rok.Value, modyfikowany.mies.Value, modyfikowany.dowodNr);
        }

        /// <summary>
        /// Fills one DSFKObslugaDowodu with the stored voucher: the header and objects as above,
        /// then documents and their currency, flag, position, contractor and VAT tables, decrees,
        /// currency decrees and settlement rows. KopiujDowod and ZapiszNadplateWRSAqua depend on
        /// getting this complete picture before they change or read it.
        /// </summary>
        internal void WczytajDaneDoModyfikacji(DSFKObslugaDowodu ds, FKDowNag modyfikowany)
        {
            FKDowNag.DajWszystkoModyfikacja(ds, modyfikowany);
            FKDowObEw.DajWszystkoFrmFKObiektyDowodu(ds, modyfikowany.okresO.Value, modyfikowany.rok.Value, modyfikowany.mies.Value, modyfikowany.dowodNr);

            FKDokNag.DajWszystkoModyfikacja(ds, modyfikowany);
            FKDokNagWaluta.DajWszystkoModyfikacja(ds, modyfikowany);
            FKDokZnaczniki.DajWszystkoModyfikacja(ds, modyfikowany);
            FKDokPoz.DajWszystkoModyfikacja(ds, modyfikowany);
            FKDokPozWaluta.DajWszystkoModyfikacja(ds, modyfikowany);
            FKDokPozDodatkowe.DajWszystkoModyfikacja(ds, modyfikowany);
            FKDokPozObEw.DajWszystkoModyfikacja(ds, modyfikowany);
            FKDokKontrahenci.DajWszystkoModyfikacja(ds, modyfikowany);
            // Decrees are loaded together with their FKDekretKlucz key. ZapiszDowod later uses
            // that key to point the key record at the decree's position after reinsertion.
            FKDekrety.DajWszystkoModyfikacjaIKlucz(ds, modyfikowany);
            FKRDekrety.DajWszystkoModyfikacja(ds, modyfikowany);
            FKDekretyWaluta.DajWszystkoModyfikacja(ds, modyfikowany);
            FKDokVat.DajWszystkoModyfikacja(ds, modyfikowany);
        }

        /// <summary>
        /// Reloads the settlement transaction types of the working period into the decree dataset,
        /// clearing the old rows first.
        /// </summary>
        internal void GetDataRozrach(DSDekrety dsDekrety)
        {
            dsDekrety.FKRozrachTran.Clear();
            FKRozrachTran.DajWszystko(okres.okresO, dsDekrety);
        }

        /// <summary>
        /// Unlike the other control loaders this one is public. It refills the register list that
        /// the operator may use in the working period.
        /// </summary>
        public void GetDataKontrolkaRejestry(DSFKObslugaDowodu ds)
        {
            ds.FKRejestryCntrl.Clear();
            ObsDokFunkcje.FUNRejestryOperatora(upr.Login, ds, okres);
        }

        /// <summary>
        /// Same register list, but syRejestru is passed so that the loader can take the edited
        /// voucher's register into account.
        /// </summary>
        internal void GetDataKontrolkaRejestryPlusModyfikowany(DSFKObslugaDowodu ds, string syRejestru)
        {
            ds.FKRejestryCntrl.Clear();
            ObsDokFunkcje.FUNRejestryOperatoraPlusModyfikowany(upr.Login, ds, syRejestru, okres);
        }

        /// <summary>
        /// In edit mode the list comes from the operator's periods. Otherwise every reporting
        /// period returned for the working period is listed, each with a text and description built
        /// from its year and month.
        /// </summary>
        internal void GetDataKontrolkaOkresy(DSFKObslugaDowodu ds, bool edycja)
        {
            ds.FKOkresySprawozdawczeCntrl.Clear();
            if (edycja)
            {
                ObsDokFunkcje.FUNOkresyOperatora(upr.Login, ds, okres);
            }
            else
            {
                DSFUNOkresyOperatora dsTemp = new DSFUNOkresyOperatora();
                FKOkresySprawozdawcze.DajWszystkoWyswietlDowod(dsTemp, okres);
                // Rows are added by position as year, month, period text and description, so the
                // column order of FKOkresySprawozdawczeCntrl must match this array.
                foreach (DSFUNOkresyOperatora.FKOkresySprawozdawczeRow row in dsTemp.FKOkresySprawozdawcze.Rows)
                {
                    string opis = ObsDokFunkcje.FUNOkresyOperatoraOpis(row.Mies);
                    string okres = ObsDokFunkcje.FUNOkresyOperatoraOkres(row.Rok, row.Mies);
                    ds.Tables["FKOkresySprawozdawczeCntrl"].Rows.Add(new object[] { row.Rok, row.Mies, okres, opis });
                }
            }
        }

        /// <summary>
        /// Clears the document list and reloads it for the register. The empty default for
        /// syDokumentu is passed on unchanged.
        /// </summary>
        internal void GetDataKontrolkaDokumenty(DSFKObslugaDowodu ds, string syRejestru, string syDokumentu = "")
        {
            ds.FKDokumentyCntrl.Clear();
            ObsDokFunkcje.FUNDokumentyRejestru(syRejestru, ds, okres, syDokumentu);
        }

        internal void DopiszTresc(FKTresciDekrety tresc)
        {
            tresc.Dopisz();
        }

        internal void ZmienTresc(FKTresciDekrety tresc)
        {
            tresc.Modyfikuj();
        }

        /// <summary>
        /// Opens the objects dialog modally. The same ds instance is handed to the form, so any
        /// rows the form changes are the caller's rows.
        /// </summary>
        internal void PokazFrmFKObiektyDowodu(DSFKObslugaDowodu ds, int okresO, int rok, int mies, string dowodNr, string syRejestru, bool edycja, IWin32Window oknoRodzica)
        {
            FrmFKObiektyDowodu frmFKObiektyDowodu = new FrmFKObiektyDowodu(upr, this, okres, rok, mies, dowodNr, syRejestru, edycja, ds);
            frmFKObiektyDowodu.ShowDialog(oknoRodzica);
        }

        /// <summary>
        /// Registers whose jakKsDokument is 'A' go straight to a single invoice window as document
        /// 1. All other registers get the FrmFKDokumentyDowodu form. The result reports whether the
        /// window that was shown signalled changes.
        /// </summary>
        internal bool PokazObslugeFaktur(DSFKObslugaDowodu ds, FKRejestry rejestr, FKOkresySprawozdawcze okress, string dowodNr, DateTime dowodDtSporzadzenia, bool edycja, bool modyfikacja, UsunDekret usunDekretDelegat, IWin32Window oknoRodzica)
        {
            bool teZmiany;
            if (rejestr.jakKsDokument.Value == 'A')
            {
                teZmiany = PokazOknoFaktury(ds, rejestr, okress, dowodNr, 1, edycja, modyfikacja, usunDekretDelegat, oknoRodzica);
            }
            else
            {
                using (var frmObslugaFaktur = new FrmFKDokumentyDowodu(
                    upr, this, dowodNr, dowodDtSporzadzenia, okress, ds, rejestr, edycja, okres))
                {
                    frmObslugaFaktur.UsunDekretDelegat = usunDekretDelegat;
                    frmObslugaFaktur.ShowDialog(oknoRodzica);
                    // CzyBylyZmiany is read before the using block disposes the form.
                    teZmiany = frmObslugaFaktur.CzyBylyZmiany;
                }
            }

            return teZmiany;
        }

        /// <summary>
        /// Builds a new voucher from an existing one. The source is loaded in full into a fresh
        /// dataset and given the new year, month, number and stack number, then saved as a new
        /// voucher and returned as reloaded from the database. typStorno decides whether decree
        /// amounts are negated (ZmienZnak), WN and MA swapped (ZmienStrone) or kept
        /// (BezZmianZnakow). In both storno modes the document position amounts are negated.
        /// </summary>
        public FKDowNag KopiujDowod(FKDowNag dowodKopiowany, int rok, int miesiac, string dowodNr, FKStosNumDok numerDowod, TypStornoEnum typStorno)
        {
            DSFKObslugaDowodu dowod = new DSFKObslugaDowodu();
            WczytajDaneDoModyfikacji(dowod, dowodKopiowany);
            DSFKObslugaDowodu.FKDowNagRow nowyDowodNagRow = dowod.FKDowNag[0];
            nowyDowodNagRow.Rok = (short)rok;
            nowyDowodNagRow.Mies = (short)miesiac;
            nowyDowodNagRow.DowodNr = dowodNr;
            // A null stack entry stores 0. UsunDowod treats 0 as no stack number, so deleting the
            // copy later returns nothing to the stack.
            if (numerDowod == null)
            {
                nowyDowodNagRow.DowodNrStos = 0;
            }
            else
            {
                nowyDowodNagRow.DowodNrStos = (short)(numerDowod.numer);
            }
            // Any status other than N, which DajOpisStatusuDowodu describes as unbalanced, becomes
            // BZ. An unbalanced source therefore stays unbalanced in the copy.
            if (nowyDowodNagRow.DowodStatus != "N")
                nowyDowodNagRow.DowodStatus = "BZ";
            // The posting operator and posting date are cleared, so the copy starts out unposted
            // whatever the source's state.
            nowyDowodNagRow.OperKsiegujacy = "";
            nowyDowodNagRow.SetDowodDtKsiegowaniaNull();
            nowyDowodNagRow.OperRejestrujacy = upr.Login;
            nowyDowodNagRow.DowodDtrejestracji = DateTime.Now;
            // The approval stamp is renewed with the current user and time only when the source
            // had an approval date. A source with no approval date keeps none.
            if (!nowyDowodNagRow.IsDowodDtZatwierdzeniaNull())
            {
                nowyDowodNagRow.OperZatwierdzajacy = upr.Login;
                nowyDowodNagRow.DowodDtZatwierdzenia = DateTime.Now;
            }

            //dodanie FKDowObEw odpowiadających obiektom dowodu
            foreach (DSFKObslugaDowodu.FKObiektyDowoduRow row in dowod.FKObiektyDowodu)
            {
                // Each object of the source gets an FKDowObEw row under the new key, with the
                // current user as last operator. This lets the copy's objects be saved under its
                // own number.
                dowod.FKDowObEw.AddFKDowObEwRow(nowyDowodNagRow.OkresO, nowyDowodNagRow.Rok, nowyDowodNagRow.Mies, nowyDowodNagRow.DowodNr, row.SySlow, row.Analityka, row.OperZaloz, row.DataCzasZaloz, upr.Login, DateTime.Now);
            }

            // ZmienZnak negates the PLN amounts of each decree and the currency and
            // settlement-currency amounts of each currency decree. Accounts and sides stay as they
            // are, so WN 100 / MA 0 becomes WN -100 / MA 0.
            if (typStorno == TypStornoEnum.ZmienZnak)
            {
                foreach (DSFKObslugaDowodu.FKDekretyRow rowDekret in dowod.FKDekrety)
                {
                    rowDekret.DekretKwotaWN = -rowDekret.DekretKwotaWN;
                    rowDekret.DekretKwotaMA = -rowDekret.DekretKwotaMA;
                }
                foreach (DSFKObslugaDowodu.FKDekretyWalutaRow rowDekretWaluta in dowod.FKDekretyWaluta)
                {
                    rowDekretWaluta.DekretKwotaWalWN = -rowDekretWaluta.DekretKwotaWalWN;
                    rowDekretWaluta.DekretKwotaWalMA = -rowDekretWaluta.DekretKwotaWalMA;
                    rowDekretWaluta.DekretKwotaWalRozlWN = -rowDekretWaluta.DekretKwotaWalRozlWN;
                    rowDekretWaluta.DekretKwotaWalRozlMA = -rowDekretWaluta.DekretKwotaWalRozlMA;
                }
            }
            else if (typStorno == TypStornoEnum.ZmienStrone)
            {
                // ZmienStrone swaps each WN column with its MA counterpart on decrees and currency
                // decrees and keeps signs. For example, 100 on WN account 201 and MA account 700
                // becomes 100 on WN account 700 and MA account 201. The loaded settlement rows
                // have their side flipped below.
                foreach (DSFKObslugaDowodu.FKDekretyRow rowDekret in dowod.FKDekrety)
                {
                    Narzedzia.ZamienWartosciWKolumnach(rowDekret, "DataZobPodWN", "DataZobPodMA");
                    Narzedzia.ZamienWartosciWKolumnach(rowDekret, "DekretKwotaWN", "DekretKwotaMA");
                    Narzedzia.ZamienWartosciWKolumnach(rowDekret, "DoUzupDUWN", "DoUzupDUMA");
                    Narzedzia.ZamienWartosciWKolumnach(rowDekret, "DoUzupKontoWN", "DoUzupKontoMA");
                    Narzedzia.ZamienWartosciWKolumnach(rowDekret, "DoUzupKwotaWN", "DoUzupKwotaMA");
                    Narzedzia.ZamienWartosciWKolumnach(rowDekret, "DoUzupParaWN", "DoUzupParaMA");
                    Narzedzia.ZamienWartosciWKolumnach(rowDekret, "KontoWN", "KontoMA");
                    Narzedzia.ZamienWartosciWKolumnach(rowDekret, "PodatekWN", "PodatekMA");
                    Narzedzia.ZamienWartosciWKolumnach(rowDekret, "RKursowaWN", "RKursowaMA");
                }
                foreach (DSFKObslugaDowodu.FKDekretyWalutaRow rowDekretWaluta in dowod.FKDekretyWaluta)
                {
                    Narzedzia.ZamienWartosciWKolumnach(rowDekretWaluta, "DekretDataKursuWN", "DekretDataKursuMA");
                    Narzedzia.ZamienWartosciWKolumnach(rowDekretWaluta, "DekretKwotaWalRozlWN", "DekretKwotaWalRozlMA");
                    Narzedzia.ZamienWartosciWKolumnach(rowDekretWaluta, "DekretKwotaWalWN", "DekretKwotaWalMA");
                    Narzedzia.ZamienWartosciWKolumnach(rowDekretWaluta, "KursJednPrzelRozlWN", "KursJednPrzelRozlMA");
                    Narzedzia.ZamienWartosciWKolumnach(rowDekretWaluta, "KursJednPrzelWN", "KursJednPrzelMA");
                    Narzedzia.ZamienWartosciWKolumnach(rowDekretWaluta, "KursRozlWN", "KursRozlMA");
                    Narzedzia.ZamienWartosciWKolumnach(rowDekretWaluta, "KursWN", "KursMA");
                    Narzedzia.ZamienWartosciWKolumnach(rowDekretWaluta, "SyWalRozlWN", "SyWalRozlMA");
                    Narzedzia.ZamienWartosciWKolumnach(rowDekretWaluta, "SyWalWN", "SyWalMA");
                    Narzedzia.ZamienWartosciWKolumnach(rowDekretWaluta, "TKursuBankWN", "TKursuBankMA");
                    Narzedzia.ZamienWartosciWKolumnach(rowDekretWaluta, "TKursuNzWN", "TKursuNzMA");
                }
                foreach (DSFKObslugaDowodu.FKRDekretyRow row in dowod.FKRDekrety)
                {
                    // The comparison ignores case, so any ZStrony other than WN, including MA or
                    // an unexpected value, becomes WN.
                    if (string.Equals(row.ZStrony, "WN", StringComparison.CurrentCultureIgnoreCase))
                        row.ZStrony = "MA";
                    else
                        row.ZStrony = "WN";
                }
            }

            // Both storno modes negate the document position amounts in PLN, in currency and in
            // the VAT and ledger PLN columns. Invoice totals therefore turn negative even after a
            // side swap that keeps decree amounts positive.
            if (typStorno != TypStornoEnum.BezZmianZnakow)
            {
                foreach (DSFKObslugaDowodu.FKDokPozRow rowDokPoz in dowod.FKDokPoz)
                {
                    rowDokPoz.KwotaPozBrutto = -rowDokPoz.KwotaPozBrutto;
                    rowDokPoz.KwotaPozNetto = -rowDokPoz.KwotaPozNetto;
                    rowDokPoz.KwotaPozVat = -rowDokPoz.KwotaPozVat;
                    rowDokPoz.KwotaPozBruttoR = -rowDokPoz.KwotaPozBruttoR;
                    rowDokPoz.KwotaPozNettoR = -rowDokPoz.KwotaPozNettoR;
                    rowDokPoz.KwotaPozVatR = -rowDokPoz.KwotaPozVatR;
                }
                foreach (DSFKObslugaDowodu.FKDokPozWalutaRow rowDokPozWaluta in dowod.FKDokPozWaluta)
                {
                    rowDokPozWaluta.KwotaPozBruttoWal = -rowDokPozWaluta.KwotaPozBruttoWal;
                    rowDokPozWaluta.KwotaPozNettoWal = -rowDokPozWaluta.KwotaPozNettoWal;
                    rowDokPozWaluta.KwotaPozVATWal = -rowDokPozWaluta.KwotaPozVATWal;
                    rowDokPozWaluta.KwotaPozBruttoRWal = -rowDokPozWaluta.KwotaPozBruttoRWal;
                    rowDokPozWaluta.KwotaPozNettoRWal = -rowDokPozWaluta.KwotaPozNettoRWal;
                    rowDokPozWaluta.KwotaPozVATRWal = -rowDokPozWaluta.KwotaPozVATRWal;
                    rowDokPozWaluta.KwotaPozBruttoPlnVAT = -rowDokPozWaluta.KwotaPozBruttoPlnVAT;
                    rowDokPozWaluta.KwotaPozNettoPlnVAT = -rowDokPozWaluta.KwotaPozNettoPlnVAT;
                    rowDokPozWaluta.KwotaPozPlnVAT = -rowDokPozWaluta.KwotaPozPlnVAT;
                    rowDokPozWaluta.KwotaPozBruttoRPlnVAT = -rowDokPozWaluta.KwotaPozBruttoRPlnVAT;
                    rowDokPozWaluta.KwotaPozNettoRPlnVAT = -rowDokPozWaluta.KwotaPozNettoRPlnVAT;
                    rowDokPozWaluta.KwotaPozRPlnVAT = -rowDokPozWaluta.KwotaPozRPlnVAT;
                    rowDokPozWaluta.KwotaPozBruttoPlnKsiegi = -rowDokPozWaluta.KwotaPozBruttoPlnKsiegi;
                    rowDokPozWaluta.KwotaPozNettoPlnKsiegi = -rowDokPozWaluta.KwotaPozNettoPlnKsiegi;
                    rowDokPozWaluta.KwotaPozVATPlnKsiegi = -rowDokPozWaluta.KwotaPozVATPlnKsiegi;
                }
            }

            // Account descriptions of the source period. They decide which decree sides need a
            // settlement row, and they are searched by BinarySearch below.
            XTPKOpisSkrot[] opisyKont = XTPKOpis.DajWszystkoSkrotStatusNieMinusJeden(dowodKopiowany.okresO.Value);
            var key = new XTPKOpisSkrot();
            // The source register supplies rdRejestru, which DodajRDekret uses to pick the default
            // settlement transaction when none is passed.
            var rejestr = FKRejestry.DajObiekt(dowodKopiowany.okresO, dowodKopiowany.syRejestru);
            // The first document header, if any. Its DokDtWys is passed to DodajRDekret as the
            // dokDtWplywu argument, and without a document null is passed.
            var dokNag = dowod.FKDokNag.FirstOrDefault();
            // Settlement rows are first built in a separate DSDekrety because DodajRDekret works
            // on that dataset type. DodajRDekretDoDataSeta copies them into the voucher's dataset
            // afterwards.
            var tmpds = new DSDekrety();
            foreach (DSFKObslugaDowodu.FKDekretyRow rowDekrety in dowod.FKDekrety)
            {
                // The currency decree of this decree, or null for a PLN-only decree. With null the
                // currency symbol passed on is null, and DodajRDekret then writes the row in PLN.
                var row = rowDekrety.GetFKDekretyWalutaRows().FirstOrDefault();

                // Settlement rows loaded from the source for this decree. After a side swap their
                // ZStrony was already flipped, so the per-side lookups below find the rows that
                // now sit on that side.
                var rdekrety = rowDekrety
                    .GetFKRDekretyRows();

                if (!rowDekrety.IsKontoWNNull())
                {
                    key.Konto = rowDekrety.KontoWN;
                    // Array.BinarySearch needs opisyKont sorted by the key's comparer, and it returns
                    // a negative index when the account is missing, so opisyKont[keyidx] then throws.
                    // Every posted WN account must therefore appear in the list returned for the
                    // period.
                    var keyidx = Array.BinarySearch(opisyKont, key);
                    var opis = opisyKont[keyidx];
                    // A settlement row is created only for settlement accounts whose kind is R, or
                    // for settlement accounts that are currency accounts. Sides on other accounts
                    // get no row, and their source rows disappear with the Clear below.
                    if (opis.Rozrachunkowe && opis.RodzRozrach == 'R' || opis.Rozrachunkowe && opis.Walutowe)
                    {
                        // The last source row on this side supplies the transaction and pair
                        // number, and also the due date: the decree's document date plus its
                        // DekretIloscDniZapl. With 30 days the due date falls 30 days after the
                        // document date. With no such row those arguments are null and
                        // DodajRDekret uses its defaults.
                        var rdlast = rdekrety.LastOrDefault(d => d.ZStrony == "WN");
                        var rdKey = new KluczDekretu(rowDekrety.OkresO, rowDekrety.Rok, rowDekrety.Mies, rowDekrety.DowodNr, rowDekrety.NrPozycjiKs, rowDekrety.NrDekretu);
                        // '\0' stands for an empty RKursowa column. It makes DodajRDekret compute
                        // a currency balance instead of zero.
                        DodajRDekret(rdKey, tmpds, rejestr.rdRejestru, rowDekrety.DekretDokDtWys, rowDekrety.DekretDokNr, dokNag?.DokDtWys, "WN",
                            row?.SyWalRozlWN, row?.KursJednPrzelRozlWN, row?.KursRozlWN, row?.DekretDataKursuWN,
                            row != null && !row.IsTKursuBankWNNull() ? row.TKursuBankWN : null,
                            rowDekrety.IsRKursowaWNNull() ? '\0' : rowDekrety.RKursowaWN,
                            rowDekrety.KontoWN, rowDekrety.DekretKwotaWN, rdlast?.SyRozrachTran, rdlast?.NrPary,
                            rdlast != null ? rowDekrety.DekretDokDtWys.AddDays(rdlast.DekretIloscDniZapl) : (DateTime?)null);
                    }
                }

                if (!rowDekrety.IsKontoMANull())
                {
                    key.Konto = rowDekrety.KontoMA;
                    // As on the WN side, a negative index for an account not in opisyKont makes the
                    // next line throw, and the array must keep the sort order that BinarySearch
                    // relies on.
                    var keyidx = Array.BinarySearch(opisyKont, key);
                    var opis = opisyKont[keyidx];
                    // Same account test as on WN, so both sides of one decree can receive a
                    // settlement row.
                    if (opis.Rozrachunkowe && opis.RodzRozrach == 'R' || opis.Rozrachunkowe && opis.Walutowe)
                    {
                        var rdKey = new KluczDekretu(rowDekrety.OkresO, rowDekrety.Rok, rowDekrety.Mies, rowDekrety.DowodNr, rowDekrety.NrPozycjiKs, rowDekrety.NrDekretu);
                        // DodajRDekret finds earlier rows by decree key without looking at the
                        // side. A MA row built after a WN row of the same decree therefore sees
                        // that WN row as earlier: it gets NrPozycjiRozr 2 and takes its
                        // transaction from it, and takes its pair number and days from it when its
                        // own are empty.
                        var rdlast = rdekrety.LastOrDefault(d => d.ZStrony == "MA");
                        DodajRDekret(rdKey, tmpds, rejestr.rdRejestru, rowDekrety.DekretDokDtWys, rowDekrety.DekretDokNr, dokNag?.DokDtWys, "MA",
                            row?.SyWalRozlMA, row?.KursJednPrzelRozlMA, row?.KursRozlMA, row?.DekretDataKursuMA,
                            row != null && !row.IsTKursuBankMANull() ? row.TKursuBankMA : null,
                            rowDekrety.IsRKursowaMANull() ? '\0' : rowDekrety.RKursowaMA,
                            rowDekrety.KontoMA, rowDekrety.DekretKwotaMA, rdlast?.SyRozrachTran, rdlast?.NrPary,
                            rdlast != null ? rowDekrety.DekretDokDtWys.AddDays(rdlast.DekretIloscDniZapl) : (DateTime?)null);
                    }
                }
            }               
           
            // The source's settlement rows are dropped and the rebuilt ones copied in. Settled
            // amounts and links of the source are not carried over, and each new balance starts at
            // the full decree amount.
            dowod.FKRDekrety.Clear();
            foreach (var item in tmpds.FKRDekrety)
            {
                DodajRDekretDoDataSeta(item, dowod);
            }
  
            // Turnovers are recomputed from the possibly negated decrees, so a ZmienZnak copy gets
            // negative header totals.
            ObliczObrotyDowodu(nowyDowodNagRow);

            // usunDowod is false, so nothing is deleted and the copy is inserted as a new voucher
            // with a new entry order number.
            ZapiszDowod(dowod, false, null, null);

            // Reloaded by the new key so the caller receives the stored values.
            return FKDowNag.DajObiekt(nowyDowodNagRow.OkresO, nowyDowodNagRow.Rok, nowyDowodNagRow.Mies, nowyDowodNagRow.DowodNr);
        }

        /// <summary>
        /// Sums the decree amounts linked to the header through the dataset relation, with WN and
        /// MA totalled separately. Decrees 100/0 and 0/100 give 100 on WN and 100 on MA.
        /// </summary>
        private void ObliczObrotyDowodu(DSFKObslugaDowodu.FKDowNagRow dowNagRow)
        {
            var dekretyRows = dowNagRow.GetFKDekretyRows();
            dowNagRow.DowodObWN = dekretyRows.Sum(d => d.DekretKwotaWN);
            dowNagRow.DowodObMA = dekretyRows.Sum(d => d.DekretKwotaMA);
        }

        /// <summary>
        /// Builds one settlement row (FKRDekrety) for one side of a decree, adds it to ds and
        /// returns it, or returns null if adding fails. The first row of a decree takes its
        /// transaction, days, due date and pair number from arguments, register mapping and module
        /// parameters. Later rows of the same decree copy them from the last earlier row. In both
        /// cases the balance is the decree amount less what earlier rows hold. syRozrachTran,
        /// nrPary and dataPlatnosci override the defaults when given.
        /// </summary>
        public DSDekrety.FKRDekretyRow DodajRDekret(KluczDekretu dekret, DSDekrety ds, string rdRejestru,
            DateTime dataDok, string dokNr, DateTime? dokDtWplywu, string strona, string syWalRozl,
            int? jePrzeliczWalRozl, double? kursWalRozl, DateTime? dataKursuRozl, string bankKursuRozl,
            char rKursowa, string konto, decimal dekretKwota, string syRozrachTran = null, string nrPary = null, DateTime? dataPlatnosci = default(DateTime?))
        {
            // Stays empty for register types that the switch below does not list.
            string tranString = "";
            // int.MinValue marks the day count as not yet known. Each source below fills it only
            // while it holds this value, and anything still unset ends as 0. For example, a
            // dataPlatnosci 21 days after dataDok sets 21 here, and no parameter is consulted.
            int ileDniTop = int.MinValue;
            if (dataPlatnosci != null) ileDniTop = (dataPlatnosci.Value - dataDok.Date).Days;

            // An absent pair number becomes empty so that the string.IsNullOrEmpty checks below
            // treat it as unset.
            string nrPary1 = nrPary ?? "";
            // Year 1, DateTime's minimum, marks the due date as not yet set. Later steps fill it
            // only while its year is 1.
            var terminzap = dataPlatnosci ?? new DateTime(1, 1, 1);

            #region Weź transakcje rozrachunkową z dostępnych
            FKRozrachTran rozrachTran = null;
            #region ustaw na pewno nie nullpowe, żeby nie wywalało potem przy rzutowaniu double long itp
            // A missing rate or unit defaults to 1, so the currency conversion below divides by 1
            // and the later casts have a value.
            if (!kursWalRozl.HasValue) kursWalRozl = 1.0;
            if (!jePrzeliczWalRozl.HasValue) jePrzeliczWalRozl = 1;
            #endregion

            // Account description in the decree's period. Its dictionary symbol and analytic
            // select the account's own payment-term entry.
            XTPKOpis konto_wyp = XTPKOpis.DajObiekt((int)dekret.OkresO, konto);
            // Earlier settlement rows of the same decree already in ds, matched on the decree key
            // whatever their side. Their count sets the new row's position, and their balances
            // reduce the new one.
            var rows1 = ds.FKRDekrety.Where(
              d => d.OkresO == dekret.OkresO && d.Rok == dekret.Rok && d.Mies == dekret.Mies && d.DowodNr == dekret.DowodNr &&
              d.NrPozycjiKs == dekret.NrPozycjiKs && d.NrDekretu == dekret.NrDekretu).ToArray();

            // First row for this decree: transaction, days, due date and pair number are all
            // chosen from arguments and parameters.
            if (rows1.Length == 0)
            {
                #region Pozyskanie zmiennej z rozrachTran - szczegółowa transakcja rozrachunkowa

                #region Najpierw weź to z parametru modułu FK

                // An explicit transaction symbol wins over the register mapping below.
                if (syRozrachTran != null)
                    tranString = syRozrachTran;
                else
                {
                    #region Weź pierwszą z brzegu domyślną dostępną dla terminu płatności

                    // Default transaction by register type: BA and KA give ZR; WN, ZK, IU, IT, DN
                    // and NU give ZO; WD, SK, SU and ET give NA. BO, PK and PP give NA on the WN
                    // side and ZO on the MA side.
                    switch (rdRejestru)
                    {
                        case "BA":
                        case "KA":
                            tranString = "ZR";
                            break;
                        case "WN":
                        case "ZK":
                        case "IU":
                        case "IT":
                        case "DN":
                        case "NU":
                            tranString = "ZO";
                            break;
                        case "WD":
                        case "SK":
                        case "SU":
                        case "ET":
                            tranString = "NA";
                            break;
                        case "BO":
                            if (strona == "WN")
                                tranString = "NA";
                            else
                                tranString = "ZO";
                            break;

                        case "PK":
                            if (strona == "WN")
                                tranString = "NA";
                            else
                                tranString = "ZO";
                            break;
                        
                        case "PP":
                            if (strona == "WN")
                                tranString = "NA";
                            else
                                tranString = "ZO";
                            break;
                    }
                    #endregion
                }
                #endregion

                // The symbol is resolved in the working period. Its rozrachTran letter selects
                // which day-count sources apply: N, Z or neither.
                rozrachTran = FKRozrachTran.DajObiekt(okres.okresO, tranString);

                #region Jeżeli jest transakcja rozrachunkowa należności terminowe to weź termin zapłaty

                // For kind N the days come from info1War of the account's 100TerminZaplat entry,
                // and the global 100IlDniN is read only when that entry is missing or empty. A
                // value that fails to parse is ignored and the day count stays unset.
                if (rozrachTran.rozrachTran == 'N')
                {
                    #region Weź domyślnie z parametrów

                    var ss0 = XSlKthInfo.DajObiekt(konto_wyp.sySlow, konto_wyp.syAnal, "100TerminZaplat");
                    if (ss0 != null && ss0.info1War != "")
                    {
                        // Days already supplied through dataPlatnosci are kept.
                        if (ileDniTop == int.MinValue)
                            try
                            {
                                ileDniTop = int.Parse(ss0.info1War);
                            }
                            catch { }
                    }
                    else
                    if (ileDniTop == int.MinValue)
                    {
                        var glob = FKParGlob.DajObiekt(okres.okresO, "100IlDniN");
                        if (glob != null && glob.tekstParam != "")
                        {
                            try
                            {
                                ileDniTop = int.Parse(glob.tekstParam);
                            }
                            catch { }
                        }
                    }
                    #endregion
                }
                #endregion

                #region Jeżeli jest transakcja rozrachunkowa Zobowiązania terminowe to weź termin zapłaty

                // Kind Z follows the same steps with info2War of the account entry and 110IlDniZ
                // as the global fallback.
                if (rozrachTran.rozrachTran == 'Z')
                {
                    #region Weź domyślnie z parametrów

                    var ss1 = XSlKthInfo.DajObiekt(konto_wyp.sySlow, konto_wyp.syAnal, "100TerminZaplat");
                    if (ss1 != null && ss1.info2War != "")
                    {
                        if (ileDniTop == int.MinValue)
                            try
                            {
                                ileDniTop = int.Parse(ss1.info2War);
                            }
                            catch { }
                    }
                    else
                    if (ileDniTop == int.MinValue)
                    {
                        var glob = FKParGlob.DajObiekt(okres.okresO, "110IlDniZ");
                        if (glob != null && glob.tekstParam != "")
                        {
                            try
                            {
                                ileDniTop = int.Parse(glob.tekstParam);
                            }
                            catch { }
                        }
                    }
                    #endregion
                }
                #endregion

                #region Jeżeli parametr związany z wartosciami missing =  to domyślna wartość 0
                // With no usable source the day count becomes 0, so the due date below equals its
                // base date.
                if (ileDniTop == int.MinValue) ileDniTop = 0;
                #endregion

                #region Bez względu na czy jest rozrach tran to ustawienie daty terminu dla FKRDekrety
                // gl1 switches receipt-date based terms on for the registers listed next. gl2
                // decides the pair-number default for transaction kinds other than N and Z.
                var gl1 = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "140WDOM(D)");
                var gl2 = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "125WDOM(D)");
                // For registers WN, ZK, IU, IT and DN with gl1 active and a receipt date given,
                // the due date is that date plus the days. A receipt date in or before year 1900
                // falls back to the document date. Every other case uses the document date. Each
                // branch fills only an unset due date and needs a base date after 1900. For
                // example, document date D, 14 days and no receipt date give D + 14.
                if (rdRejestru == "WN" || rdRejestru == "ZK" || rdRejestru == "IU" || rdRejestru == "IT" || rdRejestru == "DN")
                {
                    if (gl1 != null && gl1.aktywny.HasValue && gl1.aktywny.Value == true && dokDtWplywu.HasValue)
                    {

                        var dataWplywu = dokDtWplywu.Value;
                        if (dataWplywu.Year > 1900)
                        {
                            try
                            {
                                // AddDays throws when the result leaves the DateTime range, and
                                // the empty catch then leaves the due date unset.
                                if (terminzap.Year == 1) terminzap = dokDtWplywu.Value.AddDays(ileDniTop);
                            } catch { }
                        }
                        else if (terminzap.Year == 1 && dataDok.Year > 1900)
                        {
                            terminzap = dataDok.AddDays(ileDniTop);
                        }
                    }
                    else
                    {
                        if (terminzap.Year == 1 && dataDok.Year > 1900)
                        {
                            terminzap = dataDok.AddDays(ileDniTop);
                        }
                    }
                }
                else
                {
                    if (terminzap.Year == 1 && dataDok.Year > 1900)
                    {
                        terminzap = dataDok.AddDays(ileDniTop);
                    }
                }
                #endregion

                #region Wypełnienie SyRozrachTran i NrPary

                // When no pair number was given, it defaults to the document number if the
                // management setting for the transaction kind is active. Kinds N and Z check
                // 110WDOM(D); other kinds check 125WDOM(D).
                var gl3 = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "110WDOM(D)");
                var gl4 = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "110WDOM(D)");
                if ((rozrachTran != null && rozrachTran.rozrachTran == 'N' && gl3 != null && gl3.aktywny.HasValue && gl3.aktywny.Value == true ||
                    (rozrachTran != null && rozrachTran.rozrachTran == 'Z' && gl4 != null && gl3.aktywny.HasValue && gl4.aktywny.Value == true) ||
                    (rozrachTran != null && rozrachTran.rozrachTran != 'N' && rozrachTran.rozrachTran != 'Z' && gl2 != null && gl2.aktywny.HasValue && gl2.aktywny.Value == true)) && string.IsNullOrEmpty(nrPary1))
                    nrPary1 = dokNr;
                #endregion
                #endregion
            }
            else
            {
                #region Lub wyciągnij parametry z ostatniego dekretu - aby uniknąć części procedury ^
                // Later rows reuse the last earlier row. Reading a null column of a typed row
                // throws, so the catch leaves the remaining defaults in place when a column of
                // that row is empty.
                try
                {
                    var lastElement = rows1[rows1.Length - 1];
                    // The last row's transaction replaces any syRozrachTran argument.
                    tranString = lastElement.SyRozrachTran;

                    if (ileDniTop == int.MinValue)
                    {
                        try
                        {
                            ileDniTop = lastElement.DekretIloscDniZapl;
                        }
                        catch { }
                        // A day count still unset after reading the earlier row becomes 0, as on
                        // the first-row path.
                        if (ileDniTop == int.MinValue) ileDniTop = 0;
                    }

                    if (string.IsNullOrEmpty(nrPary1))
                        nrPary1 = lastElement.NrPary;

                    // A due date is inherited only when none was passed in.
                    if (terminzap.Year == 1 && !lastElement.IsDekretTermZaplNull())
                        terminzap = lastElement.DekretTermZapl;
                }
                catch
                { }
                #endregion
            }

            #endregion
            
            #region ustawienie strony WN lub MA i wyliczenie wartości

            // Each variable holds a remaining PLN or currency balance for WN or MA. Only the side
            // named by strona receives non-zero values.
            decimal saldoRozlWN, saldoRozlWalWN, saldoRozlMA, saldoRozlWalMA; //maksymalne pozostałe saldo dla rozliczanego dekretu 

            // WN: the PLN balance is the decree amount less each earlier row's balance and settled
            // amount, each rounded to 2 places. For example, an amount of 1000 with one earlier
            // row holding a balance of 600.004 and 100 settled gives 1000 − (600.00 + 100.00) =
            // 300.
            if (strona == "WN")
            {
                saldoRozlWN = dekretKwota;
                foreach (DSDekrety.FKRDekretyRow r1 in rows1)
                {
                    var s01 = default(decimal);
                    var s11 = default(decimal);
                    s01 = Math.Round(r1.SaldoRozlWN, 2, MidpointRounding.AwayFromZero);
                    s11 = Math.Round(r1.RozlWPLNWN, 2, MidpointRounding.AwayFromZero);
                    saldoRozlWN = saldoRozlWN - (s01 + s11);
                }
                
                // A non-empty rKursowa leaves the currency balance at 0.
                if (rKursowa != '\0')
                {
                    saldoRozlWalWN = 0;
                }
                else
                {
                    // The currency balance starts from the PLN amount. Each earlier row's currency
                    // balance and settled currency are converted to PLN at that row's rate per
                    // unit and subtracted, and the remainder is converted to currency below. For
                    // example, 425.37 with no earlier rows at 4.2537 per 1 unit gives 425.37 × 1 /
                    // 4.2537 = 100.00.
                    saldoRozlWalWN = (dekretKwota);
                    foreach (DSDekrety.FKRDekretyRow r1 in rows1)
                    {
                        var s02 = default(decimal);
                        var s12 = default(decimal);
                        // The earlier row's KursJednPrzelRozl is a divisor, so a 0 there makes the
                        // decimal division throw DivideByZeroException.
                        s02 = r1.KursRozl / r1.KursJednPrzelRozl * Math.Round(r1.SaldoRozlWalWN, 2, MidpointRounding.AwayFromZero);
                        s12 = r1.KursRozl / r1.KursJednPrzelRozl * Math.Round(r1.RozlWWalWN, 2, MidpointRounding.AwayFromZero);
                        saldoRozlWalWN = saldoRozlWalWN - (s02 + s12);
                    }

                    // The rest is divided by the rate per unit, as in WyliczWartoscPLNWgKursu.
                    var s03 = saldoRozlWalWN * jePrzeliczWalRozl.Value / Convert.ToDecimal(kursWalRozl.Value);
                    saldoRozlWalWN = Math.Round(s03, 2, MidpointRounding.AwayFromZero);
                }
                // A WN row carries no MA balance.
                saldoRozlMA = 0;
                saldoRozlWalMA = 0;
            }
            else
            {
                #region strona MA

                // MA mirrors the WN steps on the MA columns, and the WN balances are 0.
                saldoRozlWN = 0;
                saldoRozlWalWN = 0;
                saldoRozlMA = dekretKwota;
                foreach (DSDekrety.FKRDekretyRow r1 in rows1)
                {
                    var s03 = default(decimal);
                    var s13 = default(decimal);
                    s03 = Math.Round(r1.SaldoRozlMA, 2, MidpointRounding.AwayFromZero);
                    s13 = Math.Round(r1.RozlWPLNMA, 2, MidpointRounding.AwayFromZero);
                    saldoRozlMA = saldoRozlMA - (s03 + s13);
                }

                if (rKursowa != '\0')
                {
                    saldoRozlWalMA = 0;
                }
                else
                {
                    saldoRozlWalMA = (dekretKwota);
                    foreach (DSDekrety.FKRDekretyRow r1 in rows1)
                    {
                        var s04 = default(decimal);
                        var s14 = default(decimal);
                        s04 = r1.KursRozl / r1.KursJednPrzelRozl * Math.Round(r1.SaldoRozlWalMA, 2, MidpointRounding.AwayFromZero);
                        s14 = r1.KursRozl / r1.KursJednPrzelRozl * Math.Round(r1.RozlWWalMA, 2, MidpointRounding.AwayFromZero);
                        saldoRozlWalMA = saldoRozlWalMA - (s04 + s14);
                    }

                    // Converted to currency in the same way as on the WN side, then rounded to 2
                    // places.
                    var s05 = saldoRozlWalMA * jePrzeliczWalRozl.Value / Convert.ToDecimal(kursWalRozl.Value);
                    saldoRozlWalMA = Math.Round(s05, 2, MidpointRounding.AwayFromZero);
                }

                #endregion
            }

            #endregion

            // The new row is not part of the table until AddFKRDekretyRow below.
            var row = ds.FKRDekrety.NewFKRDekretyRow();
            row.OkresO = dekret.OkresO;
            row.Rok = dekret.Rok;
            row.Mies = dekret.Mies;
            row.DowodNr = dekret.DowodNr;
            row.NrPozycjiKs = dekret.NrPozycjiKs;
            row.NrDekretu = dekret.NrDekretu;
            row.ZStrony = strona;
            // Counts earlier rows of both sides, so the first row of a decree is 1 and the next is
            // 2.
            row.NrPozycjiRozr = (short)(rows1.Length + 1);
            row.RodzOperRozr = "";
            // New rows start unsettled: nothing is settled in PLN or currency, and both statuses
            // are N.
            row.StatusR = "N";
            row.SaldoRozlWN = saldoRozlWN;
            row.RozlWPLNWN = 0;
            row.SaldoRozlMA = saldoRozlMA;
            row.RozlWPLNMA = 0;
            row.SaldoRozlWalWN = saldoRozlWalWN;
            row.RozlWWalWN = 0;
            row.SaldoRozlWalMA = saldoRozlWalMA;
            row.RozlWWalMA = 0;
            row.StatusWalR = "N";

            // With a settlement currency given, rate, unit and rate date come from the arguments,
            // and the rate date falls back to the document date. The rate table row is looked up
            // for its period and bank name.
            if (!string.IsNullOrEmpty(syWalRozl))
            {
                row.SyWalRozl = syWalRozl;
                row.KursRozl = (decimal)kursWalRozl.Value;
                row.KursJednPrzelRozl = (short)jePrzeliczWalRozl.Value;
                row.DataKursuRozl = dataKursuRozl ?? dataDok;
                row.TKursuOkresO = dekret.OkresO;

                #region ustawienie wartości pilnych - tk_bank_nz
                XTabKursowWalut bKR = null;
                XTabKursowBanki bank = null;
                try
                {
                    // dataKursuRozl.Value throws on a null date. The catch then leaves bKR null,
                    // so the rate period is taken from the period holding DataKursuRozl, which is
                    // the document date in that case.
                    bKR = XTabKursowWalut.DajObiekt(dekret.OkresO, bankKursuRozl, syWalRozl,
                        dataKursuRozl.Value);
                }
                catch { }

                // With a rate row found, its period and bank are used; without one, the period
                // containing DataKursuRozl is used and the bank name stays empty.
                if (bKR != null)
                {
                    row.TKursuOkresO = (short)bKR.okresO.Value;
                    bank = XTabKursowBanki.DajObiekt(bKR.okresO, bKR.tKursuBank);
                }
                else row.TKursuOkresO = (short)XOkresy.DajOkresDlaDaty(row.DataKursuRozl, true).okresO;

                // The bank symbol is stored as passed even when no rate row was found.
                row.TKursuBank = bankKursuRozl;
                row.TKursuNz = bank?.bankNazwa ?? "";
                #endregion
            }
            else
            {
                // Without a settlement currency the row stays in PLN at 1 per 1 unit, with no rate
                // date and no bank.
                row.SyWalRozl = "PLN";
                row.KursRozl = 1;
                row.KursJednPrzelRozl = 1;
                row.SetDataKursuRozlNull();
                row.TKursuOkresO = dekret.OkresO;
                row.TKursuBank = "";
                row.TKursuNz = "";
            }
            row.SyRozrachTran = tranString;
            row.NrPary = nrPary1;
            row.NrParyArchiwum = 0;
            row.RozlZatwierdzone = false;
            // An unset due date (year 1) becomes today here and is then set to null below, because
            // year 1 is under 1900. A real date is written to both the due-date and payment-date
            // columns.
            row.DekretTermZapl = terminzap.Year > 1900 ? terminzap : DateTime.Today;
            row.DekretIloscDniZapl = (short)ileDniTop;
            row.DekretDtZaplaty = terminzap.Year > 1900 ? terminzap : DateTime.Today;
            // '\0' turns into a one-character string holding the null character.
            row.RKursowa = rKursowa.ToString();
            row.WskNotyOds = false;
            row.NrNoty = "";
            row.WskPrzelewu = false;
            row.NrPrzelewu = "";
            row.Archiwum = false;
            // The row records its account, the working period and that period's end date as its
            // latest placement. ZapiszDowod later moves OstatniOkresO to the newest period.
            row.OstatnieKonto = konto;
            row.ArchiwumDataOd = DateTime.Now;
            row.OstatniOkresO = (short)okres.okresO;
            row.KontoDataDo = okres.dataDo;
            row.OperZaloz = upr.Login;
            row.DataCzasZaloz = DateTime.Now;
            row.Oper = upr.Login;
            row.DataCzas = DateTime.Now;

            if (terminzap.Year < 1900)
            {
                row.SetDekretDtZaplatyNull();
                row.SetDekretTermZaplNull();
            }

            // Adding throws on a duplicate key or a broken constraint. The caller then receives
            // null and the row is not in ds.
            try
            {
                ds.FKRDekrety.AddFKRDekretyRow(row);
            }
            catch { row = null; }

            return row;
        }

        /// <summary>
        /// Copies a settlement row, field by field, from the DSDekrety built by DodajRDekret into
        /// the voucher's DSFKObslugaDowodu. Date and term fields are filtered by transaction kind,
        /// balances are rounded to 2 places and DataCzas is set to now.
        /// </summary>
        private DSFKObslugaDowodu.FKRDekretyRow DodajRDekretDoDataSeta(DSDekrety.FKRDekretyRow _row, DSFKObslugaDowodu dsObsDow)
        {
            var row = dsObsDow.FKRDekrety.NewFKRDekretyRow();
            row.Archiwum = _row.Archiwum;
            if (_row.IsArchiwumDataOdNull())
                row.SetArchiwumDataOdNull();
            else
                row.ArchiwumDataOd = _row.ArchiwumDataOd;
            row.DataCzasZaloz = _row.DataCzasZaloz;
            // A rate date outside the years 1900 to 2900 is stored as null.
            if (_row.IsDataKursuRozlNull() || _row.DataKursuRozl.Year < 1900 || _row.DataKursuRozl.Year > 2900)
                row.SetDataKursuRozlNull();
            else
                row.DataKursuRozl = _row.DataKursuRozl;

            // The transaction kind is looked up in the row's own period, and its letter selects
            // which term fields survive the copy.
            var rozrachTran = FKRozrachTran.DajObiekt(_row.OkresO, _row.SyRozrachTran).rozrachTran.ToString();
            // Kinds N and Z keep the due date and day count; every other kind gets a day count of
            // 0.
            if (rozrachTran == "N" || rozrachTran == "Z")
            {
                if (_row.IsDekretTermZaplNull())
                    row.SetDekretTermZaplNull();
                else
                    row.DekretTermZapl = _row.DekretTermZapl;
                row.DekretIloscDniZapl = _row.DekretIloscDniZapl;
            }
            else
            {
                row.SetDekretDtZaplatyNull();
                row.DekretIloscDniZapl = 0;
            }
            // Kinds R and K keep the payment date and day count. Every other kind gets a null
            // payment date, so N and Z rows end with a due date but no payment date.
            if (rozrachTran == "R" || rozrachTran == "K")
            {
                if (_row.IsDekretDtZaplatyNull())
                    row.SetDekretDtZaplatyNull();
                else
                    row.DekretDtZaplaty = _row.DekretDtZaplaty;
                row.DekretIloscDniZapl = _row.DekretIloscDniZapl;
            }
            else
            {
                row.SetDekretDtZaplatyNull();
            }

            row.DowodNr = _row.DowodNr;
            if (_row.IsKontoDataDoNull())
                row.SetKontoDataDoNull();
            else
                row.KontoDataDo = _row.KontoDataDo;
            row.KursJednPrzelRozl = _row.KursJednPrzelRozl;
            row.Mies = _row.Mies;
            row.NrDekretu = _row.NrDekretu;
            row.NrNoty = _row.NrNoty;
            row.NrPary=_row.NrPary;
            row.NrParyArchiwum = _row.NrParyArchiwum;
            row.NrPozycjiKs = _row.NrPozycjiKs;
            row.NrPozycjiRozr = _row.NrPozycjiRozr;
            row.NrPrzelewu = _row.NrPrzelewu;
            row.OkresO = _row.OkresO;
            row.Oper = _row.Oper;
            row.OperZaloz = _row.OperZaloz;
            row.OstatnieKonto = _row.OstatnieKonto;
            row.OstatniOkresO = _row.OstatniOkresO;
            row.RKursowa = _row.RKursowa;
            row.RodzOperRozr = _row.RodzOperRozr;
            row.Rok = _row.Rok;
            row.RozlZatwierdzone = _row.RozlZatwierdzone;
            row.SyRozrachTran = _row.SyRozrachTran;
            row.KursRozl = _row.KursRozl;
            // Rounded half away from zero to 2 places, the same rounding ZapiszDowod applies
            // before writing.
            row.SaldoRozlMA = Math.Round(_row.SaldoRozlMA, 2, MidpointRounding.AwayFromZero);
            row.SaldoRozlWalMA = Math.Round(_row.SaldoRozlWalMA, 2, MidpointRounding.AwayFromZero);
            row.SaldoRozlWalWN = Math.Round(_row.SaldoRozlWalWN, 2, MidpointRounding.AwayFromZero);
            row.SaldoRozlWN = Math.Round(_row.SaldoRozlWN, 2, MidpointRounding.AwayFromZero);
            row.StatusR = _row.StatusR;
            row.StatusWalR = _row.StatusWalR;
            row.SyWalRozl = _row.SyWalRozl;
            if (_row.IsTKursuBankNull())
                row.SetTKursuBankNull();
            else
                row.TKursuBank = _row.TKursuBank;
            row.TKursuNz = _row.TKursuNz;
            if (_row.IsTKursuOkresONull())
                row.SetTKursuOkresONull();
            else
                row.TKursuOkresO = _row.TKursuOkresO;
            row.WskNotyOds = _row.WskNotyOds;
            row.WskPrzelewu = _row.WskPrzelewu;
            row.ZStrony = _row.ZStrony;
            // The modification time is reset to now while the creation fields are copied from the
            // source row.
            row.DataCzas = DateTime.Now;

            // Adding throws on a duplicate key, and unlike DodajRDekret nothing here catches the
            // exception.
            dsObsDow.FKRDekrety.AddFKRDekretyRow(row);

            return row;
        }

        /// <summary>
        /// Uses the register both as the posting register and as the VAT register, with the
        /// register's own automatic posting scheme.
        /// </summary>
        public bool PokazOknoFaktury(DSFKObslugaDowodu ds, FKRejestry rejestr, FKOkresySprawozdawcze okres, string dowodNr, int dokLp, bool edycja, bool modyfikacja, UsunDekret usunDekretDelegat, IWin32Window oknoRodzica)
        {
            return PokazOknoFaktury(ds, rejestr, rejestr, rejestr.syAutoDekret, okres, dowodNr, dokLp, edycja, modyfikacja, usunDekretDelegat, oknoRodzica);
        }

        /// <summary>
        /// Opens the invoice window that matches the VAT register's type and jakWaluta value, and
        /// returns whether the user left it other than by Cancel. ds is copied first. If the window
        /// reports changes but no save with postings, header changes are carried into decrees and
        /// settlement rows by comparing the copy with ds.
        /// </summary>
        public bool PokazOknoFaktury(DSFKObslugaDowodu ds, FKRejestry rejestr, FKRejestry rejestrVAT, string sySchematu, FKOkresySprawozdawcze okress, string dowodNr, int dokLp, bool edycja, bool modyfikacja, UsunDekret usunDekretDelegat, IWin32Window oknoRodzica)
        {
            // This deep copy is the before-state for the comparison at the end.
            DSFKObslugaDowodu dsPrzed = (DSFKObslugaDowodu)ds.Copy();
            bool tezZmiany;
            bool bylZapisZDekretacja;
            // For SK, ZK and DN registers, jakWaluta 65 opens FrmSprzedazKraj, FrmZakupKraj or
            // FrmDNPln, and 66 or 67 opens the matching ...Waluta form. WD, ET, WN, IU, IT, NU and
            // SU each have one form. Any other combination opens nothing.
            if (rejestrVAT.rdRejestru == "SK" && rejestrVAT.jakWaluta == 65)
            {
                using (FrmSprzedazKraj frm = new FrmSprzedazKraj(ds, upr, this, rejestr, rejestrVAT, FKSchematyWykaz.DajObiekt(okres.okresO, sySchematu),
                    okress, dowodNr, dokLp, modyfikacja, edycja, okres))
                {
                    frm.UsunDekretDelegat = usunDekretDelegat;
                    // Any result other than Cancel counts as a change.
                    tezZmiany = frm.ShowDialog(oknoRodzica) != DialogResult.Cancel;
                    // Read before the using block disposes the form.
                    bylZapisZDekretacja = frm.CzyBylZapisZDekretacja;
                }
            }
            else if (rejestrVAT.rdRejestru == "ZK" && rejestrVAT.jakWaluta == 65)
            {
                using (FrmZakupKraj frm = new FrmZakupKraj(ds, upr, this, rejestr, rejestrVAT, FKSchematyWykaz.DajObiekt(okres.okresO, sySchematu),
                    okress, dowodNr, dokLp, modyfikacja, edycja))
                {
                    frm.UsunDekretDelegat = usunDekretDelegat;
                    tezZmiany = frm.ShowDialog(oknoRodzica) != DialogResult.Cancel;
                    bylZapisZDekretacja = frm.CzyBylZapisZDekretacja;
                }
            }
            else if (rejestrVAT.rdRejestru == "SK" && (rejestrVAT.jakWaluta == 66 || rejestrVAT.jakWaluta == 67))
            {
                using (FrmSprzedazWaluta frm = new FrmSprzedazWaluta(ds, upr, this, rejestr, rejestrVAT, FKSchematyWykaz.DajObiekt(okres.okresO, sySchematu),
                       okress, dowodNr, dokLp, modyfikacja, edycja, okres))
                {
                    frm.UsunDekretDelegat = usunDekretDelegat;
                    tezZmiany = frm.ShowDialog(oknoRodzica) != DialogResult.Cancel;
                    bylZapisZDekretacja = frm.CzyBylZapisZDekretacja;
                }

            }
            else if (rejestrVAT.rdRejestru == "ZK" && (rejestrVAT.jakWaluta == 66 || rejestrVAT.jakWaluta == 67))
            {
                using (FrmZakupWaluta frm = new FrmZakupWaluta(ds, upr, this, rejestr, rejestrVAT, FKSchematyWykaz.DajObiekt(okres.okresO, sySchematu),
                    okress, dowodNr, dokLp, modyfikacja, edycja, okres))
                {
                    frm.UsunDekretDelegat = usunDekretDelegat;
                    tezZmiany = frm.ShowDialog(oknoRodzica) != DialogResult.Cancel;
                    bylZapisZDekretacja = frm.CzyBylZapisZDekretacja;
                }

            }
            else if (rejestrVAT.rdRejestru == "WD")
            {
                using (FrmWD frm = new FrmWD(ds, upr, this, rejestr, rejestrVAT, FKSchematyWykaz.DajObiekt(okres.okresO, sySchematu),
                    okress, dowodNr, dokLp, modyfikacja, edycja, okres))
                {
                    frm.UsunDekretDelegat = usunDekretDelegat;
                    tezZmiany = frm.ShowDialog(oknoRodzica) != DialogResult.Cancel;
                    bylZapisZDekretacja = frm.CzyBylZapisZDekretacja;
                }
            }
            else if (rejestrVAT.rdRejestru == "ET")
            {
                using (FrmET frm = new FrmET(ds, upr, this, rejestr, rejestrVAT, FKSchematyWykaz.DajObiekt(okres.okresO, sySchematu),
                    okress, dowodNr, dokLp, modyfikacja, edycja, okres))
                {
                    frm.UsunDekretDelegat = usunDekretDelegat;
                    tezZmiany = frm.ShowDialog(oknoRodzica) != DialogResult.Cancel;
                    bylZapisZDekretacja = frm.CzyBylZapisZDekretacja;
                }
            }
            else if (rejestrVAT.rdRejestru == "WN")
            {
                using (FrmWN frm = new FrmWN(ds, upr, this, rejestr, rejestrVAT, FKSchematyWykaz.DajObiekt(okres.okresO, sySchematu),
                    okress, dowodNr, dokLp, modyfikacja, edycja, okres))
                {
                    frm.UsunDekretDelegat = usunDekretDelegat;
                    tezZmiany = frm.ShowDialog(oknoRodzica) != DialogResult.Cancel;
                    bylZapisZDekretacja = frm.CzyBylZapisZDekretacja;
                }
            }
            else if (rejestrVAT.rdRejestru == "DN" && rejestrVAT.jakWaluta == 65)
            {
                using (FrmDNPln frm = new FrmDNPln(ds, upr, this, rejestr, rejestrVAT, FKSchematyWykaz.DajObiekt(okres.okresO, sySchematu),
                    okress, dowodNr, dokLp, modyfikacja, edycja, okres))
                {
                    frm.UsunDekretDelegat = usunDekretDelegat;
                    tezZmiany = frm.ShowDialog(oknoRodzica) != DialogResult.Cancel;
                    bylZapisZDekretacja = frm.CzyBylZapisZDekretacja;
                }
            }
            else if (rejestrVAT.rdRejestru == "DN" && (rejestrVAT.jakWaluta == 66 || rejestrVAT.jakWaluta == 67))
            {
                using (FrmDNWaluta frm = new FrmDNWaluta(ds, upr, this, rejestr, rejestrVAT, FKSchematyWykaz.DajObiekt(okres.okresO, sySchematu),
                    okress, dowodNr, dokLp, modyfikacja, edycja, okres))
                {
                    frm.UsunDekretDelegat = usunDekretDelegat;
                    tezZmiany = frm.ShowDialog(oknoRodzica) != DialogResult.Cancel;
                    bylZapisZDekretacja = frm.CzyBylZapisZDekretacja;
                }
            }
            else if (rejestrVAT.rdRejestru == "IU")
            {
                using (FrmIU frm = new FrmIU(ds, upr, this, rejestr, rejestrVAT, FKSchematyWykaz.DajObiekt(okres.okresO, sySchematu),
                    okress, dowodNr, dokLp, modyfikacja, edycja, okres))
                {
                    frm.UsunDekretDelegat = usunDekretDelegat;
                    tezZmiany = frm.ShowDialog(oknoRodzica) != DialogResult.Cancel;
                    bylZapisZDekretacja = frm.CzyBylZapisZDekretacja;
                }
            }
            else if (rejestrVAT.rdRejestru == "IT")
            {
                using (FrmIT frm = new FrmIT(ds, upr, this, rejestr, rejestrVAT, FKSchematyWykaz.DajObiekt(okres.okresO, sySchematu),
                     okress, dowodNr, dokLp, modyfikacja, edycja, okres))
                {
                    frm.UsunDekretDelegat = usunDekretDelegat;
                    tezZmiany = frm.ShowDialog(oknoRodzica) != DialogResult.Cancel;
                    bylZapisZDekretacja = frm.CzyBylZapisZDekretacja;
                }
            }
            else if (rejestrVAT.rdRejestru == "NU")
            {
                using (FrmNU frm = new FrmNU(ds, upr, this, rejestr, rejestrVAT, FKSchematyWykaz.DajObiekt(okres.okresO, sySchematu),
                    okress, dowodNr, dokLp, modyfikacja, edycja, okres))
                {
                    frm.UsunDekretDelegat = usunDekretDelegat;
                    tezZmiany = frm.ShowDialog(oknoRodzica) != DialogResult.Cancel;
                    bylZapisZDekretacja = frm.CzyBylZapisZDekretacja;
                }
            }
            else if (rejestrVAT.rdRejestru == "SU")
            {
                using (FrmSU frm = new FrmSU(ds, upr, this, rejestr, rejestrVAT, FKSchematyWykaz.DajObiekt(okres.okresO, sySchematu),
                    okress, dowodNr, dokLp, modyfikacja, edycja, okres))
                {
                    frm.UsunDekretDelegat = usunDekretDelegat;
                    tezZmiany = frm.ShowDialog(oknoRodzica) != DialogResult.Cancel;
                    bylZapisZDekretacja = frm.CzyBylZapisZDekretacja;
                }
            }
            else
            {
                // With no window for this register there is nothing changed and nothing to carry
                // over.
                tezZmiany = false; bylZapisZDekretacja = false;
            }

            // When the window saved together with postings, the postings already reflect the
            // header, so the comparison is skipped.
            if (tezZmiany == true && !bylZapisZDekretacja)
            {
                AktualizujWartosciWDekrecieIRDekreciePoZmianieFaktury(okress, dowodNr, dokLp, dsPrzed, ds);
            }
            return tezZmiany;
        }

        /// <summary>
        /// Carries five header changes of one document into its decrees and settlement rows: issue
        /// date, document number, due date, days to pay and pair number. A decree or settlement row
        /// is updated only while its value still equals the old header value, so values edited by
        /// hand are left alone. For example, with the number changed from A1 to A2, decrees showing
        /// A1 become A2 and a decree showing A9 stays A9. Each kind of change that updated at least
        /// one row shows a toast with the count.
        /// </summary>
        private void AktualizujWartosciWDekrecieIRDekreciePoZmianieFaktury(FKOkresySprawozdawcze okress, string dowodNr, int dokLp, DSFKObslugaDowodu dsPrzed, DSFKObslugaDowodu dsPo)
        {
            // The period key comes from the controller's working period, while year and month come
            // from okress. With no header in the snapshot nothing is compared.
            var dokNagPrzed = dsPrzed.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)okres.okresO, (short)okress.rok, (short)okress.mies, dowodNr, (short)dokLp);
            if (dokNagPrzed != null)
            {
                // Decrees of this document in the snapshot, matched by voucher number and DokLp.
                // Decrees without DokLp are never updated.
                var dekretyFakturyPrzed = dsPrzed.FKDekrety.Where(d => d.DowodNr == dowodNr && !d.IsDokLpNull() && d.DokLp == dokLp).ToArray();

                var dokNagPo = dsPo.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)okres.okresO, (short)okress.rok, (short)okress.mies, dowodNr, (short)dokLp);
                //wykryj co zostalo zmienione
                //data wystawienia dokumentu
                if (dokNagPrzed.DokDtWys != dokNagPo.DokDtWys)
                {
                    // Each decree is found again by its full key in the edited dataset, and
                    // decrees removed in the window are skipped.
                    int changedCounter = 0;
                    foreach (DSFKObslugaDowodu.FKDekretyRow dekretPrzed in dekretyFakturyPrzed)
                    {
                        if (dekretPrzed.DekretDokDtWys == dokNagPrzed.DokDtWys)
                        {
                            var dekretPo = dsPo.FKDekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu(dekretPrzed.OkresO, dekretPrzed.Rok, dekretPrzed.Mies, dekretPrzed.DowodNr, dekretPrzed.NrPozycjiKs, dekretPrzed.NrDekretu);
                            if (dekretPo != null)
                            {
                                dekretPo.DekretDokDtWys = dokNagPo.DokDtWys;
                                changedCounter++;
                            }
                        }
                    }
                    if (changedCounter != 0)
                    {
                        // OdmienSlowoWgLiczebnika picks the noun ending that fits the count in the
                        // message.
                        InfraToastNotifier.Sukces(string.Format("Poprawiono datę wystawienia w {0} {1}", changedCounter, Strings.OdmienSlowoWgLiczebnika((long)changedCounter, "dekre", "cie", "tach", "tach")), "");
                    }
                }

                if (dokNagPrzed.DokNr != dokNagPo.DokNr)
                {
                    int changedCounter = 0;
                    foreach (DSFKObslugaDowodu.FKDekretyRow dekretPrzed in dekretyFakturyPrzed)
                    {
                        if (dekretPrzed.DekretDokNr == dokNagPrzed.DokNr)
                        {
                            var dekretPo = dsPo.FKDekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu(dekretPrzed.OkresO, dekretPrzed.Rok, dekretPrzed.Mies, dekretPrzed.DowodNr, dekretPrzed.NrPozycjiKs, dekretPrzed.NrDekretu);
                            if (dekretPo != null)
                            {
                                dekretPo.DekretDokNr = dokNagPo.DokNr;
                                changedCounter++;
                            }
                        }
                    }
                    if (changedCounter != 0)
                    {
                        InfraToastNotifier.Sukces(string.Format("Poprawiono numer dokumentu w {0} {1}", changedCounter, Strings.OdmienSlowoWgLiczebnika((long)changedCounter, "dekre", "cie", "tach", "tach")), "");
                    }
                }

                //termin zapłaty - zmiana daty
                if (dokNagPrzed.IsDokTermZaplNull() != dokNagPo.IsDokTermZaplNull() || !dokNagPrzed.IsDokTermZaplNull() && dokNagPrzed.DokTermZapl != dokNagPo.DokTermZapl)
                {
                    // A settlement row follows the header's due date only if it is null exactly
                    // when the old header date was null and, when set, equals the old date. A null
                    // new date is written as null.
                    int changedCounter = 0;
                    foreach (DSFKObslugaDowodu.FKDekretyRow dekretPrzed in dekretyFakturyPrzed)
                    {
                        foreach (var rDekretPrzed in dekretPrzed.GetFKRDekretyRows())
                        {
                            if (rDekretPrzed.IsDekretTermZaplNull() == dokNagPrzed.IsDokTermZaplNull())
                            {
                                if (rDekretPrzed.IsDekretTermZaplNull() || rDekretPrzed.DekretTermZapl == dokNagPrzed.DokTermZapl)
                                {
                                    var rDekretPo = dsPo.FKRDekrety.FindByNrPozycjiRozrZStronyNrDekretuNrPozycjiKsDowodNrMiesRokOkresO(rDekretPrzed.NrPozycjiRozr, rDekretPrzed.ZStrony, rDekretPrzed.NrDekretu, rDekretPrzed.NrPozycjiKs, rDekretPrzed.DowodNr, rDekretPrzed.Mies, rDekretPrzed.Rok, rDekretPrzed.OkresO);
                                    if (rDekretPo != null)
                                    {
                                        if (dokNagPo.IsDokTermZaplNull())
                                            rDekretPo.SetDekretTermZaplNull();
                                        else
                                            rDekretPo.DekretTermZapl = dokNagPo.DokTermZapl;
                                        changedCounter++;
                                    }
                                }
                            }
                        }
                    }
                    if (changedCounter != 0)
                    {
                        InfraToastNotifier.Sukces(string.Format("Poprawiono termin zapłaty w {0} {1}", changedCounter, Strings.OdmienSlowoWgLiczebnika((long)changedCounter, "rdekre", "cie", "tach", "tach")), "");
                    }
                }

                //ilość dni do zapłaty dla dokumentu
                if (dokNagPrzed.DokIloscDniZapl != dokNagPo.DokIloscDniZapl)
                {
                    // Days to pay are compared as plain numbers on each settlement row of each
                    // decree of the document.
                    int changedCounter = 0;
                    foreach (DSFKObslugaDowodu.FKDekretyRow dekretPrzed in dekretyFakturyPrzed)
                    {
                        foreach (var rDekretPrzed in dekretPrzed.GetFKRDekretyRows())
                        {
                            if (rDekretPrzed.DekretIloscDniZapl == dokNagPrzed.DokIloscDniZapl)
                            {
                                var rDekretPo = dsPo.FKRDekrety.FindByNrPozycjiRozrZStronyNrDekretuNrPozycjiKsDowodNrMiesRokOkresO(rDekretPrzed.NrPozycjiRozr, rDekretPrzed.ZStrony, rDekretPrzed.NrDekretu, rDekretPrzed.NrPozycjiKs, rDekretPrzed.DowodNr, rDekretPrzed.Mies, rDekretPrzed.Rok, rDekretPrzed.OkresO);
                                if (rDekretPo != null)
                                {
                                    rDekretPo.DekretIloscDniZapl = dokNagPo.DokIloscDniZapl;

                                    changedCounter++;
                                }
                            }
                        }
                    }
                    if (changedCounter != 0)
                    {
                        InfraToastNotifier.Sukces(string.Format("Poprawiono ilość dni do zapłaty w {0} {1}", changedCounter, Strings.OdmienSlowoWgLiczebnika((long)changedCounter, "rdekre", "cie", "tach", "tach")), "");
                    }
                }

                //numer pary
                if (dokNagPrzed.NrPary != dokNagPo.NrPary)
                {
                    // Pair numbers are compared as ordinal strings, so a difference in letter case
                    // counts as a different value.
                    int changedCounter = 0;
                    foreach (DSFKObslugaDowodu.FKDekretyRow dekretPrzed in dekretyFakturyPrzed)
                    {
                        foreach (var rDekretPrzed in dekretPrzed.GetFKRDekretyRows())
                        {
                            if (rDekretPrzed.NrPary == dokNagPrzed.NrPary)
                            {
                                var rDekretPo = dsPo.FKRDekrety.FindByNrPozycjiRozrZStronyNrDekretuNrPozycjiKsDowodNrMiesRokOkresO(rDekretPrzed.NrPozycjiRozr, rDekretPrzed.ZStrony, rDekretPrzed.NrDekretu, rDekretPrzed.NrPozycjiKs, rDekretPrzed.DowodNr, rDekretPrzed.Mies, rDekretPrzed.Rok, rDekretPrzed.OkresO);
                                if (rDekretPo != null)
                                {
                                    rDekretPo.NrPary = dokNagPo.NrPary;
                                    changedCounter++;
                                }
                            }
                        }
                    }
                    if (changedCounter != 0)
                    {
                        InfraToastNotifier.Sukces(string.Format("Poprawiono nr pary w {0} {1}", changedCounter, Strings.OdmienSlowoWgLiczebnika((long)changedCounter, "rdekre", "cie", "tach", "tach")), "");
                    }
                }
            }
        }

        /// <summary>
        /// Public delete by header object. It loads the header, decrees and currency decrees into a
        /// new dataset and deletes through the main overload. Documents and settlement rows are not
        /// loaded, so the integration step loads settlement rows itself and takes document numbers
        /// from the decrees.
        /// </summary>
        public void UsunDowod(FKDowNag fkDowNag, bool aktualizujObrotyBiezace, bool transakcja, bool tylkoProdukcyjna, bool aktualizujSaldaRDekretow, bool aktualizujStos = false)
        {
            DSFKObslugaDowodu ds = new DSFKObslugaDowodu();
            FKDowNag.DajObiektDoDataTable(ds.FKDowNag, fkDowNag.okresO.Value, fkDowNag.rok.Value, fkDowNag.mies.Value, fkDowNag.dowodNr);
            FKDekrety.DajDekretyDowodu(fkDowNag.okresO.Value, fkDowNag.rok.Value, fkDowNag.mies.Value, fkDowNag.dowodNr, ds);
            FKDekretyWaluta.DajDekretyWalutaDowodu(fkDowNag.okresO.Value, fkDowNag.rok.Value, fkDowNag.mies.Value, fkDowNag.dowodNr, ds);
            UsunDowod(fkDowNag, ds, aktualizujObrotyBiezace, transakcja, tylkoProdukcyjna, aktualizujSaldaRDekretow, aktualizujStos);
        }

        /// <summary>
        /// Delete for a dataset that already holds the voucher. The header object is read again by
        /// the first header row's key and a transaction is requested. This overload has no
        /// transakcja parameter, so positional boolean arguments sit one place earlier than in the
        /// other overloads.
        /// </summary>
        internal void UsunDowod(DSFKObslugaDowodu ds, bool aktualizujObrotyBiezace, bool tylkoProdukcyjna, bool aktualizujSaldaRDekretow, bool aktualizujStos = false)
        {
            FKDowNag dow = FKDowNag.DajObiekt(ds.FKDowNag[0].OkresO, ds.FKDowNag[0].Rok, ds.FKDowNag[0].Mies, ds.FKDowNag[0].DowodNr);
            UsunDowod(dow, ds, aktualizujObrotyBiezace, true, tylkoProdukcyjna, aktualizujSaldaRDekretow, aktualizujStos);
        }

        /// <summary>
        /// Main delete, in this order: reverse current turnovers of each decree side if asked,
        /// remove settlement links, withdraw integration overpayments, return the stack number if
        /// asked, then delete the voucher through dow.Usun. With transakcja true and no open
        /// connection it opens its own transaction and commits or rolls back. Otherwise it runs in
        /// whatever transaction the caller holds.
        /// </summary>
        internal void UsunDowod(FKDowNag dow, DSFKObslugaDowodu ds, bool aktualizujObrotyBiezace, bool transakcja, bool tylkoProdukcyjna, bool aktualizujSaldaRDekretow, bool aktualizujStos = false)
        {
            // True only when this call opened the transaction and so must close it.
            var transakcjaZewnetrzna = false;
            var dostep = upr.DajDostepBd();
            // With the connection already open, this call leaves committing, rolling back and
            // closing to the caller.
            if (transakcja && !dostep.CzyOtwarta())
            {
                dostep.OtworzPolaczenie();
                dostep.OtworzTransakcje();
                transakcjaZewnetrzna = true;
            }
            try
            {
                // Turnovers are reversed by posting the negated amount on the same account and
                // side in the decree's month. For example, WN 100 on an account posts −100 on WN
                // of that account.
                if (aktualizujObrotyBiezace)
                {
                    foreach (DSFKObslugaDowodu.FKDekretyRow row in ds.FKDekrety.Rows)
                    {
                        if (!row.IsKontoWNNull())
                        {
                            ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezace(
                                FKOkresySprawozdawcze.DajObiekt(row.OkresO, row.Rok, row.Mies),
                                XTPKOpis.DajObiekt((int)row.OkresO, row.KontoWN), -row.DekretKwotaWN, "WN");
                            // Currency turnovers are reversed only when the currency decree exists
                            // and has a currency on that side.
                            var rowDW = ds.FKDekretyWaluta.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu(row.OkresO, row.Rok, row.Mies, row.DowodNr, row.NrPozycjiKs, row.NrDekretu);
                            if (rowDW != null && !rowDW.IsSyWalWNNull())
                            {
                                ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezaceWaluta(
                                    FKOkresySprawozdawcze.DajObiekt(row.OkresO, row.Rok, row.Mies),
                                    XTPKOpis.DajObiekt((int)row.OkresO, row.KontoWN), -rowDW.DekretKwotaWalWN, rowDW.SyWalWN, "WN");
                            }
                        }
                        if (!row.IsKontoMANull())
                        {
                            ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezace(
                                FKOkresySprawozdawcze.DajObiekt(row.OkresO, row.Rok, row.Mies),
                                XTPKOpis.DajObiekt((int)row.OkresO, row.KontoMA), -row.DekretKwotaMA, "MA");
                            var rowDW = ds.FKDekretyWaluta.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu(row.OkresO, row.Rok, row.Mies, row.DowodNr, row.NrPozycjiKs, row.NrDekretu);
                            if (rowDW != null && !rowDW.IsSyWalMANull())
                            {
                                ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezaceWaluta(
                                    FKOkresySprawozdawcze.DajObiekt(row.OkresO, row.Rok, row.Mies),
                                    XTPKOpis.DajObiekt((int)row.OkresO, row.KontoMA), -rowDW.DekretKwotaWalMA, rowDW.SyWalMA, "MA");
                            }
                        }
                    }
                }

                // A null header skips the settlement, integration, stack and delete steps, and
                // only the turnover reversal runs.
                if (dow != null)
                {
                    // Without a balance update the links are removed in bulk, and tylkoProdukcyjna
                    // selects the production-only variant.
                    if (!aktualizujSaldaRDekretow)
                    {
                        if (tylkoProdukcyjna) FKRDekretyRozliczenia.UsunRozliczenieDowoduTylkoProdukcyjna(dow.okresO, dow.rok, dow.mies, dow.dowodNr);
                        else FKRDekretyRozliczenia.UsunRozliczenieDowodu(dow.okresO, dow.rok, dow.mies, dow.dowodNr);
                    }
                    else
                    {
                        // With a balance update, each link found for each decree is removed one at
                        // a time through CntrlRozrachunki instead of in bulk.
                        var cntrl = new CntrlRozrachunki(upr, okres);
                        foreach (DSFKObslugaDowodu.FKDekretyRow dekret1 in ds.FKDekrety.Rows)
                        {
                            DataSet dsRelatedRozliczenia = new DataSet();
                            FKRDekretyRozliczenia.DajWszystkoDlaDekretuLubRDekretu(dekret1.OkresO, dekret1.Rok, dekret1.Mies, dekret1.DowodNr, dekret1.NrPozycjiKs, dekret1.NrDekretu, null, null, dsRelatedRozliczenia);

                            foreach (var rel in dsRelatedRozliczenia.Tables[0].Rows)
                            {
                                FKRDekretyRozliczenia rozl = FKRDekretyRozliczenia.DataRow2FKRDekretyRozliczenia((DataRow)rel);
                                cntrl.UsunRozliczenieRozrachunkow(rozl, false, dekret1.OkresO, dekret1.Rok, dekret1.Mies, dekret1.DowodNr, null, null, false);
                            }
                        }

                        // Links parked in the temporary table by ZapiszDowod are removed the same
                        // way unless only production links are requested.
                        if (!tylkoProdukcyjna)
                        {
                            foreach (DSFKObslugaDowodu.FKDekretyRow dekret1 in ds.FKDekrety.Rows)
                            {
                                DataSet dsRelatedRozliczenia = new DataSet();
                                FKRDekretyRozliczenia.DajWszystkoDlaDekretuLubRDekretuZTabeliTemp(dekret1.OkresO, dekret1.Rok, dekret1.Mies, dekret1.DowodNr, dekret1.NrPozycjiKs, dekret1.NrDekretu, null, null, dsRelatedRozliczenia);

                                foreach (DataRow rel in dsRelatedRozliczenia.Tables[0].Rows)
                                {
                                    FKRDekretyRozliczenia rozl = FKRDekretyRozliczenia.DataRow2FKRDekretyRozliczenia((DataRow)rel);
                                    cntrl.UsunRozliczenieRozrachunkow(rozl, false, dekret1.OkresO, dekret1.Rok, dekret1.Mies, dekret1.DowodNr, null, null, false);
                                }
                            }
                        }
                    }
                    // A failure in the billing integration stops the delete and is passed on, so
                    // no voucher is deleted while its overpayment stays in the integration.
                    try
                    {
                        UsunNadplateWRSAqua(dow, ds);
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                    // The stack number goes back only when asked and only when the voucher has
                    // one. The stack is looked up for the voucher's register and its own reporting
                    // period.
                    if (dow.dowodNrStos > 0 && aktualizujStos)
                    {
                        // This local okres is the voucher's reporting period and hides the field
                        // inside this block.
                        var okres = FKOkresySprawozdawcze.DajObiekt(dow.okresO.Value, dow.rok.Value, dow.mies.Value);
                        FKStosNumDok bs = ObsDokFunkcje.DajNumerDowod(dow.syRejestru, okres, null, false, true);
                        if (bs != null)
                        {
                            // The stack entry receives the voucher's number before ZwrocNumer, so
                            // that exact number is the one returned.
                            bs.numer = dow.dowodNrStos.Value;
                            bs.ZwrocNumer();
                        }
                    }

                    dow.Usun();
                }

                // Commits only if this call opened the transaction.
                if (transakcja & transakcjaZewnetrzna)
                {
                    dostep.ZamknijTransakcje(true);
                    dostep.ZamknijPolaczenie();
                }

            }
            catch
            {
                // Rolls back on any failure of the steps above when this call opened the
                // transaction; the exception is rethrown in every case.
                if (transakcja & transakcjaZewnetrzna)
                {
                    dostep.ZamknijTransakcje(false);
                    dostep.ZamknijPolaczenie();
                }
                throw;
            }
        }

        /// <summary>
        /// Withdraws integration overpayments for a voucher being deleted, working on a copy of ds.
        /// Each settlement row on an integrated account with a non-zero balance gets a document
        /// number from its document header, or else from its decree. When the integration returns
        /// id "0" for that account, period and number, the balance is withdrawn with the opposite
        /// sign to the one ZapiszNadplateWRSAqua sends.
        /// </summary>
        private void UsunNadplateWRSAqua(FKDowNag dow, DSFKObslugaDowodu ds)
        {
            if (Integracje.RSAquaIntegration.CzyWlaczonaIntegracjaRozliczen())
            {
                // A copy, so that loading settlement rows does not change the caller's dataset.
                DSFKObslugaDowodu _ds = (DSFKObslugaDowodu)ds.Copy();

                // Settlement rows are loaded only when decrees are present and no settlement rows
                // are, which is the case after the public UsunDowod overload.
                if (_ds.FKDekrety.Count != 0 && _ds.FKRDekrety.Count == 0)
                {
                    FKRDekrety.DajWszystkoModyfikacja(_ds, dow);
                }

                Integracje.RSAquaParametry parametry = Integracje.RSAquaIntegration.DajParametry();

                foreach (DSFKObslugaDowodu.FKRDekretyRow row in _ds.FKRDekrety)
                {
                    if (Integracje.RSAquaIntegration.CzyKontoZawarteWIntegracji(parametry, row.OstatnieKonto))
                    {
                        // Rows with a zero balance on both sides have nothing outstanding and are
                        // skipped.
                        if (row.SaldoRozlMA != 0 || row.SaldoRozlWN != 0)
                        {
                            DSFKObslugaDowodu.FKDekretyRow row2 = ds.FKDekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu(row.OkresO, row.Rok, row.Mies, row.DowodNr, row.NrPozycjiKs, row.NrDekretu);
                            string nrDokumentu;

                            // The document number is the header's DokNr when the decree has DokLp
                            // and that header is in ds; otherwise it is the decree's own
                            // DekretDokNr.
                            if (!row2.IsDokLpNull())
                            {
                                DSFKObslugaDowodu.FKDokNagRow dokNag = ds.FKDokNag.FindByOkresORokMiesDowodNrDokLp(row2.OkresO, row2.Rok, row2.Mies, row2.DowodNr, row2.DokLp);
                                if (dokNag != null)
                                {
                                    nrDokumentu = dokNag.DokNr;
                                }
                                else
                                {
                                    nrDokumentu = row2.DekretDokNr;
                                }
                            }
                            else
                            {
                                nrDokumentu = row2.DekretDokNr;
                            }
                            
                            decimal amount;
                            string id = Integracje.RSAquaIntegration.DajIdFaktury(parametry, row.OstatnieKonto, row.Rok, row.Mies, nrDokumentu);

                            // Only the id "0" starts a withdrawal; null or any other id leaves the
                            // row alone.
                            if (id != null && id == "0")
                            {
                                // A WN balance is passed as is; otherwise the MA balance is
                                // negated. SaldoRozlWN 50 passes 50 and SaldoRozlMA 30 passes −30.
                                if (row.SaldoRozlWN != 0)
                                {
                                    amount = row.SaldoRozlWN;
                                }
                                else
                                {
                                    amount = -row.SaldoRozlMA;
                                }

                                // A decree without a key record gets one created, and the key is
                                // written to the original ds row so later steps see it.
                                if (row2.IsFKDekretKluczNull())
                                {
                                    string dekret_konta = FKDekretyKlucz.DajObiektLubDopisz(row2.OkresO, row2.Rok, row2.Mies, row2.DowodNr, row2.NrPozycjiKs, row2.NrDekretu).fKDekretKlucz;
                                    row2.FKDekretKlucz = dekret_konta;
                                }

                                Integracje.RSAquaIntegration.UsunNadplate(amount, row.OstatnieKonto, row2.FKDekretKlucz, row.NrPozycjiRozr, row.ZStrony, row2.DekretDokDtWys,
                                   upr, okres);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes a voucher from ds to the database. First, rows that are neither deleted nor
        /// detached become entity objects outside the transaction, so account checks and questions
        /// happen before any database change. Then, in one transaction, usunDowod deletes the old
        /// voucher after parking its settlement links, every object is inserted, the links return
        /// to production and bank import headers are repointed. After commit the edit lock is
        /// released, and with 02KiedyLpDz W journal numbers are assigned.
        /// </summary>
        public void ZapiszDowod(DSFKObslugaDowodu ds, bool usunDowod, List<PrzenumerowanieDekretu> przenumerowania = null, FKDowNag modyfikowany = null)
        {
            // Only the first header row is saved.
            DSFKObslugaDowodu.FKDowNagRow dowRow = ds.FKDowNag[0];
            // Nullable columns go into the entity as null when empty, because reading an empty
            // column of a typed row throws.
            FKDowNag dow = new FKDowNag(dowRow.OkresO, dowRow.Rok, dowRow.Mies, dowRow.DowodNr, dowRow.SyDanych,
                dowRow.OkresStatusRej, dowRow.DowodStatus, dowRow.SyRejestru, dowRow.IsSyDokumentuNull() ? null : dowRow.SyDokumentu,
                dowRow.DowodLpDz, dowRow.DowodLpDzKolWpr, dowRow.DowodDtSporzadzenia, dowRow.DowodDtOperacji, dowRow.IsDowodDtWpisuWKsiegachNull() ? null : (DateTime?)dowRow.DowodDtWpisuWKsiegach,
                dowRow.DowodTresc, dowRow.DowodOpis, dowRow.DowodObWN,
                dowRow.DowodObMA, dowRow.OperRejestrujacy, dowRow.DowodDtrejestracji, dowRow.OperZatwierdzajacy,
                dowRow.IsDowodDtZatwierdzeniaNull() ? null : (DateTime?)dowRow.DowodDtZatwierdzenia, dowRow.OperKsiegujacy,
                dowRow.IsDowodDtKsiegowaniaNull() ? null : (DateTime?)dowRow.DowodDtKsiegowania, dowRow.TrybEdycji, dowRow.OperEdycji,
                dowRow.IsDowodDtEdycjiNull() ? null : (DateTime?)dowRow.DowodDtEdycji, dowRow.Korekta, dowRow.IsDowKorOkresONull() ? null : (Int32?)dowRow.DowKorOkresO,
                dowRow.IsDowKorMiesNull() ? null : (Int32?)dowRow.DowKorMies, dowRow.IsDowKorRokNull() ? null : (Int32?)dowRow.DowKorRok,
                dowRow.IsDowKorDowodNrNull() ? null : dowRow.DowKorDowodNr, dowRow.DowodNrStos, dowRow.BzBo, dowRow.Oper, dowRow.DataCzas);

            // Deleted rows are skipped because their current values can no longer be read, and
            // detached rows do not belong to the table's content.
            List<FKDowObEw> liFKDowObEw = new List<FKDowObEw>();
            foreach (DSFKObslugaDowodu.FKDowObEwRow row in ds.FKDowObEw.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    FKDowObEw FKDowObEw1 = new FKDowObEw(row.OkresO, row.Rok, row.Mies, row.DowodNr, row.SySlow, row.Analityka, row.OperZaloz, row.DataCzasZaloz, row.Oper, row.DataCzasZaloz);
                    liFKDowObEw.Add(FKDowObEw1);
                }
            }

            List<FKDokNag> liFKDokNag = new List<FKDokNag>();
            foreach (DSFKObslugaDowodu.FKDokNagRow row in ds.FKDokNag.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    // RozrachTran, JakKth and JakLiczycVat pass their first character, so an empty
                    // string in any of them throws IndexOutOfRangeException.
                    FKDokNag FKDokNag1 = new FKDokNag(row.OkresO, row.Rok, row.Mies, row.DowodNr, row.DokLp, row.IsSyDokumentuNull() ? null : row.SyDokumentu, row.DokNr, row.NrKsef, row.RodzajKsef, row.KluczObcy, row.IsSySlowNull() ? null : row.SySlow, row.Analityka, row.DokDtWys, row.IsDokDtSpNull() ? null : (DateTime?)row.DokDtSp, row.IsDokDtWpNull() ? null : (DateTime?)row.DokDtWp, row.IsDokDtOdprCelnejNull() ? null : (DateTime?)row.DokDtOdprCelnej, row.IsDokTermZaplNull() ? null : (DateTime?)row.DokTermZapl, row.DokIloscDniZapl, row.DokKwotaTranKsiegiPln, row.RozrachTran[0], row.NrPary, row.DokTresc, row.DokOpis, row.RodzajFaktury, row.IsSySchematuNull() ? null : row.SySchematu, row.JakKth[0], row.IsDokDtWysFWNull() ? null : (DateTime?)row.DokDtWysFW, row.DokNrFW, row.IsDokDtSpFWNull() ? null : (DateTime?)row.DokDtSpFW, row.BezFaktKthFW, row.JakLiczycVat[0], row.PozWaluta, row.DokKorekta, row.IsDokKorOkresONull() ? null : (Int32?)row.DokKorOkresO, row.IsDokKorMiesNull() ? null : (Int32?)row.DokKorMies, row.IsDokKorRokNull() ? null : (Int32?)row.DokKorRok, row.IsDokKorDowodNrNull() ? null : row.DokKorDowodNr, row.IsDokKorDokLpNull() ? null : (Int32?)row.DokKorDokLp, row.DokKorDokNr, row.IsSyKrajBankuNull() ? null : row.SyKrajBanku, row.IsNrBankuNull() ? null : row.NrBanku, row.IsNrKontaNull() ? null : row.NrKonta, row.CzyVatWgPozycji, row.OperZaloz, row.DataCzasZaloz, row.Oper, row.DataCzas);
                    liFKDokNag.Add(FKDokNag1);
                }
            }

            List<FKDokNagWaluta> liFKDokNagWaluta = new List<FKDokNagWaluta>();
            foreach (DSFKObslugaDowodu.FKDokNagWalutaRow row in ds.FKDokNagWaluta.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    FKDokNagWaluta FKDokNagWaluta1 = new FKDokNagWaluta(row.OkresO, row.Rok, row.Mies, row.DowodNr, row.DokLp, row.IsSyWalTranNull() ? null : row.SyWalTran, row.DokKwotaWalTran, row.KursJednPrzelTran, row.IsDataKursTranKsiegiNull() ? null : (DateTime?)row.DataKursTranKsiegi, row.KursTranKsiegi, row.IsSyWalRozlNull() ? null : row.SyWalRozl, row.KursTranRozl, row.KursJednPrzelRozl, row.DokKwotaWalRozl, row.IsDataKursTranVATNull() ? null : (DateTime?)row.DataKursTranVAT, row.KursTranVAT, row.DokKwotaTranVATPln, row.TKursuBankVAT, row.KursNzVAT, row.OperZaloz, row.DataCzasZaloz, row.Oper, row.DataCzas);
                    liFKDokNagWaluta.Add(FKDokNagWaluta1);
                }
            }

            List<FKDokKontrahenci> liFKDokKontrahenci = new List<FKDokKontrahenci>();
            foreach (DSFKObslugaDowodu.FKDokKontrahenciRow row in ds.FKDokKontrahenci.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    FKDokKontrahenci FKDokKontrahenci1 = new FKDokKontrahenci(row.OkresO, row.Rok, row.Mies, row.DowodNr, row.DokLp, row.SyKraj, row.NaSkrKth, row.NaKth1, row.NaKth2, row.NaKth3, row.NaKth4, row.KodPoczt, row.NMiasta, row.IsNrMiastaNull() ? null : (Int32?)row.NrMiasta, row.Ulica, row.NrDomu, row.NrLokalu, row.NIP, row.NIPKlucz, row.IsNrKontaNull() ? null : row.NrKonta, row.OperZaloz, row.DataCzasZaloz, row.Oper, row.DataCzas);
                    liFKDokKontrahenci.Add(FKDokKontrahenci1);
                }
            }

            List<FKDokZnaczniki> liFKDokZnaczniki = new List<FKDokZnaczniki>();
            foreach (DSFKObslugaDowodu.FKDokZnacznikiRow row in ds.FKDokZnaczniki)
            {
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    FKDokZnaczniki FKDokZnaczniki1 = new FKDokZnaczniki(row.OkresO, row.Rok, row.Mies, row.DowodNr, row.DokLp, row.ZnacznikiGrupa, row.ZnacznikiSymb, row.Oper, row.DataCzas);
                    liFKDokZnaczniki.Add(FKDokZnaczniki1);
                }
            }

            List<FKDokPoz> liFKDokPoz = new List<FKDokPoz>();
            foreach (DSFKObslugaDowodu.FKDokPozRow row in ds.FKDokPoz.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    // An empty SyKlasyfPoz is saved as null, the same as a null one.
                    FKDokPoz FKDokPoz1 = new FKDokPoz(row.OkresO, row.Rok, row.Mies, row.DowodNr, row.DokLp, row.DokLpPoz, row.PozVat, row.IsPozEwVatNull() ? null : row.PozEwVat, row.IsSyKlasyfPozNull() || row.SyKlasyfPoz == "" ? null : row.SyKlasyfPoz, row.IsRdRejestruNull() ? null : row.RdRejestru, row.ProcVat, row.KwotaPozBrutto, row.KwotaPozNetto, row.KwotaPozVat, row.ProcentR, row.KwotaPozBruttoR, row.KwotaPozNettoR, row.KwotaPozVatR, row.TrescPozycji, row.IsSyFunKwVatNull() ? null : row.SyFunKwVat, row.RokVatNalezny, row.MiesiacVatNalezny, row.IsDataObVatNaleznyNull() ? null : (DateTime?)row.DataObVatNalezny, row.CzyVatNalezny, row.RokVatNaliczony, row.MiesiacVatNaliczony, row.IsDataObVatNaliczonyNull() ? null : (DateTime?)row.DataObVatNaliczony, row.CzyVatNaliczony, row.Oper, row.DataCzas);
                    liFKDokPoz.Add(FKDokPoz1);
                }
            }

            List<FKDokPozWaluta> liFKDokPozWaluta = new List<FKDokPozWaluta>();
            foreach (DSFKObslugaDowodu.FKDokPozWalutaRow row in ds.FKDokPozWaluta.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    FKDokPozWaluta FKDokPozWaluta1 = new FKDokPozWaluta(row.OkresO, row.Rok, row.Mies, row.DowodNr, row.DokLp, row.DokLpPoz, row.SyWalVAT, row.KursJednPrzelVAT, row.IsDataKursVATNull() ? null : (DateTime?)row.DataKursVAT, row.KursVAT, row.KwotaPozBruttoWal, row.KwotaPozNettoWal, row.KwotaPozVATWal, row.KwotaPozBruttoRWal, row.KwotaPozNettoRWal, row.KwotaPozVATRWal, row.KwotaPozBruttoPlnVAT, row.KwotaPozNettoPlnVAT, row.KwotaPozPlnVAT, row.KwotaPozBruttoRPlnVAT, row.KwotaPozNettoRPlnVAT, row.KwotaPozRPlnVAT, row.KwotaPozBruttoPlnKsiegi, row.KwotaPozNettoPlnKsiegi, row.KwotaPozVATPlnKsiegi, row.TKursuBankVAT, row.KursNzVAT, row.Oper, row.DataCzas);
                    liFKDokPozWaluta.Add(FKDokPozWaluta1);
                }
            }

            List<FKDokPozDodatkowe> liFKDokPozDodatkowe = new List<FKDokPozDodatkowe>();
            foreach (DSFKObslugaDowodu.FKDokPozDodatkoweRow row in ds.FKDokPozDodatkowe.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    FKDokPozDodatkowe FKDokPozDodatkowe1 = new FKDokPozDodatkowe(row.OkresO, row.Rok, row.Mies, row.DowodNr, row.DokLp, row.DokLpPozDod, row.IsSyKlasyfPozNull() ? null : row.SyKlasyfPoz, row.IsRdRejestruNull() ? null : row.RdRejestru, row.Kwota, row.IsKwotaKodNull() ? null : row.KwotaKod, row.Oper, row.DataCzas);
                    liFKDokPozDodatkowe.Add(FKDokPozDodatkowe1);
                }
            }

            List<FKDokPozObEw> liFKDokPozObEw = new List<FKDokPozObEw>();
            foreach (DSFKObslugaDowodu.FKDokPozObEwRow row in ds.FKDokPozObEw.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    FKDokPozObEw FKDokPozObEw1 = new FKDokPozObEw(row.OkresO, row.Rok, row.Mies, row.DowodNr, row.DokLp, row.DokLpPoz, row.SySlow, row.Analityka, row.Oper, row.DataCzas);
                    liFKDokPozObEw.Add(FKDokPozObEw1);
                }
            }

            List<FKDokVat> liDokVat = new List<FKDokVat>();
            foreach (DSFKObslugaDowodu.FKDokVatRow row in ds.FKDokVat.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    // VAT rows are converted by FKDokVat's own mapper rather than by an explicit
                    // constructor call.
                    FKDokVat FKDokPoz1 = FKDokVat.DataRow2FKDokVat(row);
                    liDokVat.Add(FKDokPoz1);
                }
            }

            List<FKDekrety> liFKDekrety = new List<FKDekrety>();
            foreach (DSFKObslugaDowodu.FKDekretyRow row in ds.FKDekrety.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    // Decree amounts are rounded to 2 places half away from zero. Empty tax flags
                    // become '\0' and an empty NrKsef becomes an empty string.
                    var liFKDekrety1 = new FKDekrety(row.OkresO, row.Rok, row.Mies, row.DowodNr, row.NrPozycjiKs, row.NrDekretu,
                        row.IsDokLpNull() ? default(int?) : row.DokLp,
                        row.DekretLpDz, row.DekretDokNr, row.IsNrKsefNull() ? "" : row.NrKsef, row.DekretDokDtWys, row.DekretTresc, row.DekretOpis, 
                        row.IsKontoWNNull() ? null : row.KontoWN, 
                        Math.Round(row.DekretKwotaWN, 2, MidpointRounding.AwayFromZero),
                        row.IsKontoMANull() ? null : row.KontoMA, 
                        Math.Round(row.DekretKwotaMA, 2, MidpointRounding.AwayFromZero),
                        row.IsDekretySySchematuNull() ? null : row.DekretySySchematu,
                        row.IsPodatekWNNull() ? '\0' : row.PodatekWN,
                        row.IsDataZobPodWNNull() ? default(DateTime?) : (DateTime?)row.DataZobPodWN,
                        row.IsPodatekMANull() ? '\0' : row.PodatekMA,
                        row.IsDataZobPodMANull() ? default(DateTime?) : (DateTime?)row.DataZobPodMA,
                        row.RKursowaWN,
                        row.RKursowaMA,
                        row.OperZaloz, row.DataCzasZaloz, row.Oper, row.DataCzas);
                    // Only a non-empty key is carried, so the key repointing after insert runs
                    // just for decrees that already had a key record.
                    if (!row.IsFKDekretKluczNull() && row.FKDekretKlucz != "") liFKDekrety1.fKDekretKlucz = row.FKDekretKlucz;
                    liFKDekrety.Add(liFKDekrety1);
                }
            }

            List<FKDekretyDU> liFKDekretyDU = new List<FKDekretyDU>();
            List<FKDekretyWaluta> liFKDekretyWaluta = new List<FKDekretyWaluta>();
            foreach (DSFKObslugaDowodu.FKDekretyWalutaRow row in ds.FKDekretyWaluta.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    // Currency amounts are rounded to 2 places and rates to 4, so the dataset's
                    // extra digits are dropped on save. A rate of 4.25375 is stored as 4.2538.
                    FKDekretyWaluta FKDekretyWaluta1 = new FKDekretyWaluta(row.OkresO, row.Rok, row.Mies, row.DowodNr, row.NrPozycjiKs, row.NrDekretu,
                        Math.Round(row.DekretKwotaWalWN, 2, MidpointRounding.AwayFromZero),
                        row.IsSyWalWNNull() ? null : row.SyWalWN,
                        row.IsDekretDataKursuWNNull() ? default(DateTime?) : (DateTime?)row.DekretDataKursuWN,
                        Math.Round(row.KursWN, 4, MidpointRounding.AwayFromZero), row.KursJednPrzelWN,
                        row.IsTKursuBankWNNull() ? null : row.TKursuBankWN,
                        row.TKursuNzWN,
                        Math.Round(row.DekretKwotaWalMA, 2, MidpointRounding.AwayFromZero),
                        row.IsSyWalMANull() ? null : row.SyWalMA,
                        row.IsDekretDataKursuMANull() ? default(DateTime?) : (DateTime?)row.DekretDataKursuMA, Math.Round(row.KursMA, 4, MidpointRounding.AwayFromZero), row.KursJednPrzelMA,
                        row.IsTKursuBankMANull() ? null : row.TKursuBankMA,
                        row.TKursuNzMA,
                        Math.Round(row.DekretKwotaWalRozlWN, 2, MidpointRounding.AwayFromZero),
                        row.IsSyWalRozlWNNull() ? null : row.SyWalRozlWN, Math.Round(row.KursRozlWN, 4, MidpointRounding.AwayFromZero), row.KursJednPrzelRozlWN,
                        Math.Round(row.DekretKwotaWalRozlMA, 2, MidpointRounding.AwayFromZero),
                        row.IsSyWalRozlMANull() ? null : row.SyWalRozlMA, Math.Round(row.KursRozlMA, 4, MidpointRounding.AwayFromZero), row.KursJednPrzelRozlMA,
                        row.OperZaloz, row.DataCzasZaloz, row.Oper, row.DataCzas);
                    liFKDekretyWaluta.Add(FKDekretyWaluta1);
                }
            }

            List<FKRDekrety> liFKRDekrety = new List<FKRDekrety>();
            foreach (DSFKObslugaDowodu.FKRDekretyRow row in ds.FKRDekrety.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached)
                {
                    // Rate rounded to 4 places and balances to 2; a null rKursowa becomes '\0'.
                    FKRDekrety FKRDekrety1 = FKRDekrety.DataRow2FKRDekrety(row);
                    FKRDekrety1.kursRozl = Math.Round(FKRDekrety1.kursRozl.Value, 4, MidpointRounding.AwayFromZero);
                    FKRDekrety1.saldoRozlMA = Math.Round(FKRDekrety1.saldoRozlMA.Value, 2, MidpointRounding.AwayFromZero);
                    FKRDekrety1.saldoRozlWalMA = Math.Round(FKRDekrety1.saldoRozlWalMA.Value, 2, MidpointRounding.AwayFromZero);
                    FKRDekrety1.saldoRozlWalWN = Math.Round(FKRDekrety1.saldoRozlWalWN.Value, 2, MidpointRounding.AwayFromZero);
                    FKRDekrety1.saldoRozlWN = Math.Round(FKRDekrety1.saldoRozlWN.Value, 2, MidpointRounding.AwayFromZero);
                    if (!FKRDekrety1.rKursowa.HasValue)
                    {
                        FKRDekrety1.rKursowa = '\0';
                    }
                    // Latest NFK period. Each settlement row's latest placement moves there when
                    // the account exists in it or can be created there.
                    var aktOkres = XOkresyModuly.DajOstatniOkres("NFK").okresO;
                    bool aktualizacjaOstatniegoKonta = true;
                    // When the latest period differs from the working one and lacks the account,
                    // the account control tries to create it there. If the definition does not
                    // fit, the user chooses: Yes keeps the row's old placement, and No stops the
                    // save with an exception before any database write.
                    if (aktOkres != okres.okresO && !XTPKOpis.CzyIstnieje(aktOkres, FKRDekrety1.ostatnieKonto))
                    {
                        //sprobuj dopisac automatycznie
                        KontrolkaKonto kk = new KontrolkaKonto(aktOkres);
                        kk.Konto = FKRDekrety1.ostatnieKonto;
                        if (kk._IsOk())
                        {
                            kk.ZapiszKonta();
                        }
                        else
                        {
                            var decyzja = OknaDialogowe.QuestionSzablon($"Obroty na koncie {FKRDekrety1.ostatnieKonto} nie zostały automatycznie przerzucone do lat następnych z powodu różnic w definicji konta. Czy kontynuować? Jeżeli wybierzesz Nie należy uzupełnić definicję konta w okresie {aktOkres} i ponownie zapisać ten dowód", "Uwaga");
                            if (decyzja == DialogResult.Yes)
                            {
                                aktualizacjaOstatniegoKonta = false;
                            }
                            else
                            {
                                throw new Exception($"Należy uzupełnić definicję konta w okresie {aktOkres} i ponownie zapisać ten dowód");
                            }
                        }
                    }
                    // The placement moves to the latest period, with KontoDataDo set to that
                    // period's start date.
                    if (aktualizacjaOstatniegoKonta)
                    {
                        var xOkresAktualny = XOkresy.DajXOkres(aktOkres);
                        FKRDekrety1.ostatniOkresO = aktOkres;
                        FKRDekrety1.kontoDataDo = xOkresAktualny.dataOd;
                    }
                    liFKRDekrety.Add(FKRDekrety1);
                }
            }

            // Connection and transaction open here. trans is the result of OtworzTransakcje and
            // decides below whether this call commits or rolls back and closes.
            upr.DajDostepBd().OtworzPolaczenie();
            var trans = upr.DajDostepBd().OtworzTransakcje();
            try
            {
                // One account control, reused for creating accounts when a decree insert fails.
                KontrolkaKonto kk = new KontrolkaKonto();
                kk.Uprawnienia = upr;

                // Holds the bank import headers of the old voucher so they can be pointed at the
                // new voucher after it exists.
                DataSet tmpds = new DataSet();
                // usunDowod replaces an existing voucher. With modyfikowany the old key may differ
                // from the new one; without it the voucher is replaced under its own key.
                if (usunDowod)
                {
                    //przeniesienie
                    if (modyfikowany != null)
                    {
                        //przenieś rdekrety do temp
                        FKRDekretyRozliczenia.PrzeniesRDekretyRozliczeniaDowoduDoTemp(ds, dow.okresO, modyfikowany.rok, modyfikowany.mies, modyfikowany.dowodNr, upr.Login, przenumerowania, dow.dowodNr, dow.rok, dow.mies);
                        // Links of the old key are parked together with the renumbering list and
                        // the new number, year and month.
                        HBWBImpNag.DajWszystkoDlaDowodu(dow.okresO.Value, modyfikowany.rok.Value, modyfikowany.mies.Value, modyfikowany.dowodNr, tmpds);
                    }
                    else
                    {
                        //przeniesienie do temp
                        FKRDekretyRozliczenia.PrzeniesRDekretyRozliczeniaDowoduDoTemp(ds, dow.okresO, dow.rok, dow.mies, dow.dowodNr, upr.Login, przenumerowania, "", null, null);
                        // Errors while reading the import headers for an unchanged key are
                        // ignored, and the save goes on without repointing them.
                        try
                        {
                            HBWBImpNag.DajWszystkoDlaDowodu(dow.okresO.Value, dow.rok.Value, dow.mies.Value, dow.dowodNr, tmpds);
                        }
                        catch { }
                    }
                    // Same key: the voucher is deleted from the dataset itself inside this
                    // transaction, with no turnover reversal and only production links removed.
                    if (modyfikowany == null)
                    {
                        //usuniecie
                        UsunDowod(ds, false, true, false, false);
                    }
                    else
                    {
                        // The stack number is returned only when the number changed, the old
                        // voucher had a stack number and the new one does not reuse it. Old stack
                        // 5 with new stack 6 returns 5, while new stack 5 keeps it.
                        bool aktualizujStos1 = false;
                        if (modyfikowany.dowodNr != dow.dowodNr && modyfikowany.dowodNrStos.HasValue && modyfikowany.dowodNrStos.Value > 0)
                        {
                            if (!(dow.dowodNrStos.HasValue && dow.dowodNrStos.Value == modyfikowany.dowodNrStos.Value))
                                aktualizujStos1 = true;
                        }
                        // The old voucher is deleted with transakcja false, so the delete joins
                        // this transaction without reversing turnovers.
                        UsunDowod(modyfikowany, false, false, true, false, aktualizujStos1);
                    }
                }

                // Each save takes the next entry order number of the period, also when replacing a
                // voucher.
                dow.dowodLpDzKolWpr = FKDowNag.DajNastDowodLpDzKolWprOkresO(dow.okresO.Value);
                if (modyfikowany != null)
                {
                    dow.Dopisz();
                }
                else
                {
                    dow.DopiszNowy();
                }
                // Children are inserted after the header in this order: objects, documents and
                // their parts, VAT, decrees, currency decrees and settlement rows last.
                foreach (var FKDowObEw in liFKDowObEw)
                {
                    FKDowObEw.Dopisz();
                }
                foreach (var FKDokNag in liFKDokNag)
                {
                    FKDokNag.Dopisz();
                }
                foreach (var FKDokNagWaluta in liFKDokNagWaluta)
                {
                    FKDokNagWaluta.Dopisz();
                }
                foreach (var FKDokKontrahenci in liFKDokKontrahenci)
                {
                    FKDokKontrahenci.Dopisz();
                }
                foreach (var FKDokZnaczniki in liFKDokZnaczniki)
                {
                    FKDokZnaczniki.Dopisz();
                }
                foreach (var FKDokPoz in liFKDokPoz)
                {
                    FKDokPoz.Dopisz();
                }
                foreach (var FKDokPozWaluta in liFKDokPozWaluta)
                {
                    FKDokPozWaluta.Dopisz();
                }
                foreach (var FKDokPozDodatkowe in liFKDokPozDodatkowe)
                {
                    FKDokPozDodatkowe.Dopisz();
                }
                foreach (var FKDokPozObEw in liFKDokPozObEw)
                {
                    FKDokPozObEw.Dopisz();
                }
                foreach (var DokVat in liDokVat)
                {
                    DokVat.Dopisz();
                }
                foreach (var FKDekrety in liFKDekrety)
                {
                    // A failed decree insert is tried once more after creating whichever of its
                    // accounts is missing in its period. A second failure propagates and the whole
                    // save rolls back.
                    try
                    {
                        FKDekrety.Dopisz();
                    }
                    catch
                    {
                        if (FKDekrety.kontoWN != null && !XTPKOpis.CzyIstnieje(FKDekrety.okresO.Value, FKDekrety.kontoWN))
                        {
                            kk.Konto = FKDekrety.kontoWN;
                            kk.ZapiszKonta();
                        }
                        if (FKDekrety.kontoMA != null && !XTPKOpis.CzyIstnieje(FKDekrety.okresO.Value, FKDekrety.kontoMA))
                        {
                            kk.Konto = FKDekrety.kontoMA;
                            kk.ZapiszKonta();
                        }
                        FKDekrety.Dopisz();
                    }
                    // The key record is pointed at the decree's current position and stamped with
                    // the current user and time.
                    if (FKDekrety.fKDekretKlucz != null && FKDekrety.fKDekretKlucz != "")
                    {
                        var dekretkonta = FKDekretyKlucz.DajObiekt(FKDekrety.fKDekretKlucz);
                        dekretkonta.dowodNr = FKDekrety.dowodNr;
                        dekretkonta.mies = FKDekrety.mies;
                        dekretkonta.nrDekretu = FKDekrety.nrDekretu;
                        dekretkonta.nrPozycjiKs = FKDekrety.nrPozycjiKs;
                        dekretkonta.okresO = FKDekrety.okresO;
                        dekretkonta.rok = FKDekrety.rok;
                        dekretkonta.oper = upr.Login;
                        dekretkonta.dataCzas = DateTime.Now;
                        dekretkonta.Modyfikuj();
                    }
                }

                foreach (var FKDekretyDU in liFKDekretyDU)
                {
                    FKDekretyDU.Dopisz();
                }
                foreach (var FKDekretyWaluta in liFKDekretyWaluta)
                {
                    FKDekretyWaluta.Dopisz();
                }
                foreach (var FKRDekrety in liFKRDekrety)
                {
                    // An empty bank symbol is saved as no bank and no rate period.
                    if (FKRDekrety.tKursuBank == "")
                    {
                        FKRDekrety.tKursuOkresO = null;
                        FKRDekrety.tKursuBank = null;
                    }
                    FKRDekrety.Dopisz();
                }

                // The links parked earlier move back to production under the voucher's current
                // key.
                FKRDekretyRozliczenia.PrzeniesRDekretyRozliczeniaDowoduDoProdukcyjnej(dow.okresO, dow.rok, dow.mies, dow.dowodNr, upr.Login);
                // Each import header read for the old voucher gets the new period, year, month and
                // number.
                if (tmpds != null && tmpds.Tables.Count > 0 && tmpds.Tables[0].Rows.Count > 0)
                {
                    foreach (var row in tmpds.Tables[0].Rows)
                    {
                        HBWBImpNag hbwb = HBWBImpNag.DataRow2HBWBImpNag((DataRow)row);
                        hbwb.okresO = dow.okresO; hbwb.fKRok = dow.rok; hbwb.fKMc = dow.mies; hbwb.fKNrDowodu = dow.dowodNr;
                        hbwb.Modyfikuj();
                    }
                }

                // The integration write runs before commit, and its exceptions are caught so they
                // do not stop the save.
                try
                {
                    ZapiszNadplateWRSAqua(dow);

                }
                catch (System.Exception)
                {
                    System.Diagnostics.Debugger.Break();
                }

                // Commits and closes only if this call opened the transaction.
                if (trans)
                {
                    upr.DajDostepBd().ZamknijTransakcje(true);
                    upr.DajDostepBd().ZamknijPolaczenie();
                }

                #region
                try
                {
                    // The edit lock is released after commit. If that fails, only a message is
                    // shown and the save stands.
                    dow.OdblokujEdycje();
                }
                catch
                {
                    OknaDialogowe.AsteriskSzablon("Nie udało się odblokować edycji dowodu. Proszę zamknąć funkcję obsługi dowodów i uruchomić ją ponownie by odblokować.", "Uwaga");
                }
                #endregion
            }
            catch (Exception e)
            {
                // On failure the transaction is rolled back and the dataset is written as XML to a
                // local debug folder under a tick-count name. The exception is then rethrown, and
                // errors while writing the file are ignored.
                if (trans)
                {
                    upr.DajDostepBd().ZamknijTransakcje(false);
                    upr.DajDostepBd().ZamknijPolaczenie();
                }
                try
                {
                    string path1 = @"c:\temp\infra\debug\ZapiszDowod";
                    System.IO.Directory.CreateDirectory(path1);
                    ds.WriteXml(System.IO.Path.Combine(path1, $"{DateTime.Now.Ticks}.xml"));
                }
                catch
                {

                }
                throw e;
            }

            #region try-catch do nadania Lp dziennika
            // Entry-time journal numbering runs after commit, so a failure there shows an error
            // while the voucher stays saved.
            try
            {
                if (CzyNadawacDekretLpDziennikaPrzyWprowadzaniu())
                {
                    KluczDowodu kluczdowodu = new KluczDowodu();
                    kluczdowodu.OkresO = ds.FKDowNag[0].OkresO;
                    kluczdowodu.Rok = ds.FKDowNag[0].Rok;
                    kluczdowodu.Mies = ds.FKDowNag[0].Mies;
                    kluczdowodu.DowodNr = ds.FKDowNag[0].DowodNr;
                    NadajDekretLpDziennika(new KluczDowodu[] { kluczdowodu }, null);
                }
            }
            catch (Exception e)
            {
                OknaDialogowe.ErrorSzablon("Dokument został zapisany, ale wystąpił błąd przy próbie nadawania Lp dziennika dekretów.", "Błąd", e);
            }
            #endregion
        }

        /// <summary>
        /// Sends integration overpayments for a saved voucher. It reloads the voucher in full, then
        /// handles each settlement row on an integrated account with a balance whose document the
        /// integration reports as id "0". A WN balance is sent negated and otherwise the MA balance
        /// is sent as is, so SaldoRozlWN 50 sends −50. The returned flag becomes true once any
        /// overpayment was sent.
        /// </summary>
        public bool ZapiszNadplateWRSAqua(FKDowNag dowod)
        {
            bool niepowodzenie = false;

            if (Integracje.RSAquaIntegration.CzyWlaczonaIntegracjaRozliczen())
            {
                DSFKObslugaDowodu ds = new DSFKObslugaDowodu();
                // Reloaded from the database so that the rows sent reflect what the save has
                // written.
                WczytajDaneDoModyfikacji(ds, dowod);
                
                Integracje.RSAquaParametry parametry = Integracje.RSAquaIntegration.DajParametry();

                foreach (DSFKObslugaDowodu.FKRDekretyRow row in ds.FKRDekrety)
                {
                    if (Integracje.RSAquaIntegration.CzyKontoZawarteWIntegracji(parametry, row.OstatnieKonto))
                    {
                        // The document number is chosen as in UsunNadplateWRSAqua: the header's
                        // DokNr when DokLp leads to a header in ds, otherwise the decree's own
                        // number.
                        decimal amount;

                        if (row.SaldoRozlMA != 0 || row.SaldoRozlWN != 0)
                        {
                            
                            DSFKObslugaDowodu.FKDekretyRow row2 = ds.FKDekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu(row.OkresO, row.Rok, row.Mies, row.DowodNr, row.NrPozycjiKs, row.NrDekretu);

                            string nrDokumentu;

                            if (!row2.IsDokLpNull())
                            {
                                DSFKObslugaDowodu.FKDokNagRow dokNag = ds.FKDokNag.FindByOkresORokMiesDowodNrDokLp(row2.OkresO, row2.Rok, row2.Mies, row2.DowodNr, row2.DokLp);
                                if (dokNag != null)
                                {
                                    nrDokumentu = dokNag.DokNr;
                                }
                                else
                                {
                                    nrDokumentu = row2.DekretDokNr;
                                }
                            }
                            else
                            {
                                nrDokumentu = row2.DekretDokNr;
                            }                          

                            string id = Integracje.RSAquaIntegration.DajIdFaktury(parametry, row.OstatnieKonto, row.Rok, row.Mies, nrDokumentu);
                            if (id != null && id == "0")
                            {
                                if (row.SaldoRozlWN != 0)
                                {
                                    amount = -row.SaldoRozlWN;
                                }
                                else
                                {
                                    amount = row.SaldoRozlMA;
                                }

                                // A decree without a key record gets one created; here the key is
                                // set only on the reloaded row.
                                if (row2.IsFKDekretKluczNull())
                                {
                                    string dekret_konta = FKDekretyKlucz.DajObiektLubDopisz(row2.OkresO, row2.Rok, row2.Mies, row2.DowodNr, row2.NrPozycjiKs, row2.NrDekretu).fKDekretKlucz;
                                    row2.FKDekretKlucz = dekret_konta;
                                }

                                Integracje.RSAquaIntegration.DopiszNadplate(amount, row.OstatnieKonto, row2.FKDekretKlucz, row.NrPozycjiRozr, row.ZStrony, row2.DekretDokDtWys,
                                   upr, okres);

                                niepowodzenie = true;
                            }
                        }
                    }
                }
            }

            return niepowodzenie;
        }

        /// <summary>
        /// Fills the voucher's object list. An empty list is loaded from the voucher, and each
        /// row's name is taken from the object found by reflection; if the voucher has none, the
        /// register's object definitions are loaded instead. A list that already has rows only
        /// gains the register's objects whose dictionary symbol is missing, added with empty
        /// analytics and the current user.
        /// </summary>
        internal void GetDataFrmFKObiektyDowodu(DSFKObslugaDowodu ds, int okresO, int rok, int mies, string dowodNr, string syRejestru)
        {
            if (ds.FKObiektyDowodu.Rows.Count == 0)
            {
                CntrlRefleksja refleksja = new CntrlRefleksja(upr, okres);
                FKDowObEw.DajWszystkoFrmFKObiektyDowodu(ds, okresO, rok, mies, dowodNr);
                foreach (DSFKObslugaDowodu.FKObiektyDowoduRow row in ds.FKObiektyDowodu)
                {
                    // Each object returned for these symbols must implement INazwaSkr, or the cast
                    // throws InvalidCastException.
                    row.Nazwa = ((INazwaSkr)refleksja.DajObiekt(row.SySlow, row.Analityka)).DajNazweSkr();
                }
                // Register definitions loaded here get no names from reflection.
                if (ds.FKObiektyDowodu.Rows.Count == 0)
                {
                    FKRejestryObEw.DajWszystkoFrmFKObiektyDowodu(ds, okresO, syRejestru);
                }
            }
            else
            {
                DSFKObslugaDowodu dsTemp = new DSFKObslugaDowodu();
                CntrlRefleksja refleksja = new CntrlRefleksja(upr, okres);
                FKRejestryObEw.DajWszystkoFrmFKObiektyDowodu(dsTemp, okresO, syRejestru);
                foreach (DSFKObslugaDowodu.FKObiektyDowoduRow row in dsTemp.FKObiektyDowodu)
                {
                    // Matching is by dictionary symbol only, so an existing row with other
                    // analytics still blocks the register's entry.
                    if (ds.FKObiektyDowodu.FirstOrDefault(_r => _r.SySlow == row.SySlow) == null)
                    {
                        ds.FKObiektyDowodu.AddFKObiektyDowoduRow(row.SySlow, row.NzSlow, "", "", upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                    }
                }
            }
        }

        /// <summary>
        /// The new document's number is the count of FKFakturyDowodu rows plus 1, so with 2
        /// invoices listed it becomes 3.
        /// </summary>
        internal void DopiszDokumentDowodu(DSFKObslugaDowodu ds, FKRejestry rejestr, FKOkresySprawozdawcze okress, string dowodNr, UsunDekret usunDekretDelegat, IWin32Window oknoRodzica)
        {
            using (FrmFKDokumentyDowoduD frmFKDokumentyDowodu = new FrmFKDokumentyDowoduD(upr, this, rejestr, okress, ds.FKFakturyDowodu.Rows.Count + 1, dowodNr, ds, okres))
            {
                frmFKDokumentyDowodu.UsunDekretDelegat = usunDekretDelegat;
                frmFKDokumentyDowodu.ShowDialog(oknoRodzica);
            }
        }

        /// <summary>
        /// Register list filtered by the rdDziennika journal type.
        /// </summary>
        internal void GetDataFrmFKDokumentyDowoduDKontrolkaRejestry(DSFKDokumentyDowoduD ds, string rdDziennika)
        {
            ds.FKRejestryCntrl.Clear();
            ObsDokFunkcje.FUNRejestryOperatora(upr.Login, ds, rdDziennika, okres);
        }

        /// <summary>
        /// Scheme list for the register type, the given period and the voucher's preparation date.
        /// Here the period parameter hides the field.
        /// </summary>
        internal void GetDataFrmFKDokumentyDowoduDKontrolkaSchematy(DSFKDokumentyDowoduD ds, DSFKObslugaDowodu dsd, FKRejestry rejestr, FKOkresySprawozdawcze okres)
        {
            ds.FKSchematyWykazCtrl.Clear();
            FKSchematyWykaz.DajSySchematuNzSchematuOkresORdRejestru(ds, rejestr.rdRejestru, okres.okresO, dsd.FKDowNag[0].DowodDtSporzadzenia, "FKSchematyWykazCtrl");
        }

        /// <summary>
        /// Reads module parameter 02KiedyLpDz for the working period.
        /// </summary>
        public char DekretLpDzDajWartoscParametru02KiedyLpDz()
        {
            return DekretLpDzDajWartoscParametru02KiedyLpDz(okres.okresO);
        }

        /// <summary>
        /// Only the first character counts, so text ZX gives Z. A missing parameter or empty text
        /// gives K.
        /// </summary>
        public char DekretLpDzDajWartoscParametru02KiedyLpDz(int okresO)
        {
            FKParGlob nadawanieLp = FKParGlob.DajObiekt(okresO, "02KiedyLpDz");
            if (nadawanieLp == null || String.IsNullOrEmpty(nadawanieLp.tekstParam))
            {
                return 'K';
            }
            return nadawanieLp.tekstParam[0];
        }

        public char DekretLpDzDajWartoscParametru04JakieLpDz()
        {
            return DekretLpDzDajWartoscParametru04JakieLpDz(okres.okresO);
        }

        /// <summary>
        /// Module parameter 04JakieLpDz. Only its first character counts, and missing or empty text
        /// gives M.
        /// </summary>
        public char DekretLpDzDajWartoscParametru04JakieLpDz(int okresO)
        {
            FKParGlob jakieLpDz = FKParGlob.DajObiekt(okresO, "04JakieLpDz");
            if (jakieLpDz == null || String.IsNullOrEmpty(jakieLpDz.tekstParam))
            {
                return 'M';
            }
            return jakieLpDz.tekstParam[0];
        }

        /// <summary>
        /// Calculates turnovers for each voucher in turn and reports the start, one step per
        /// voucher and the end. An AnulujException stops the loop and marks the reporter, while
        /// vouchers already processed stay processed. Any other exception propagates.
        /// </summary>
        public void KsiegujDowody(KluczDowodu[] dowody, IRaportPostepu reporter = null)
        {
            try
            {

                CntrlOkresySprawozdawcze cntrlOkresySpraw = new CntrlOkresySprawozdawcze(upr, okres);
                reporter.RaportPoczatekPracyEx(dowody.Length);
                foreach (var dowod in dowody)
                {
                    reporter.RaportWiadomoscEx($"Księgowanie dowodu {dowod.Rok}/{dowod.Mies:00} {dowod.DowodNr}");
                    reporter.RaportPostepEx(1);
                    cntrlOkresySpraw.NaliczenieObrotowOkresDowod(dowod.OkresO, dowod.Rok, dowod.Mies, dowod.DowodNr, true);
                }
                reporter.RaportKoniecPracyEx();
            }
            catch (AnulujException)
            {
                reporter.AnulowaniePrzetworzone = true;
            }
        }

        /// <summary>
        /// K and S both mean numbering at posting; NadajDekretLpDziennika sorts S by preparation
        /// date and K by posting date.
        /// </summary>
        public bool CzyNadawacDekretLpDziennikaPrzyKsiegowaniu()
        {
            char wartParametru02KiedyLpDz = DekretLpDzDajWartoscParametru02KiedyLpDz();
            return wartParametru02KiedyLpDz == 'K' || wartParametru02KiedyLpDz == 'S';
        }

        /// <summary>
        /// Only Z means numbering at approval.
        /// </summary>
        public bool CzyNadawacDekretLpDziennikaPrzyZatwierdzaniu()
        {
            return DekretLpDzDajWartoscParametru02KiedyLpDz() == 'Z';
        }

        /// <summary>
        /// Only W means numbering at entry; in that case ZapiszDowod numbers the voucher after each
        /// save.
        /// </summary>
        public bool CzyNadawacDekretLpDziennikaPrzyWprowadzaniu()
        {
            return DekretLpDzDajWartoscParametru02KiedyLpDz() == 'W';
        }

        /// <summary>
        /// Assigns journal numbers to the decrees of the given vouchers. Vouchers are sorted by
        /// period, and under monthly numbering also by year and month. They are then sorted by the
        /// date that 02KiedyLpDz names (posting, approval or preparation), or by entry order for W
        /// and unknown values, and finally by number. Each voucher is numbered after the highest
        /// existing number, in its own transaction, with up to three tries.
        /// </summary>
        public void NadajDekretLpDziennika(KluczDowodu[] dowody, IRaportPostepu reporter = null)
        {
            char wartParametru02KiedyLpDz = DekretLpDzDajWartoscParametru02KiedyLpDz();
            char wartParametru04JakieLpDz = DekretLpDzDajWartoscParametru04JakieLpDz();


            reporter.RaportPoczatekPracyEx(dowody.Length);

            DSFKDowNagDoLpDziennika resDs = new DSFKDowNagDoLpDziennika();
            // Only vouchers that the data layer returns for the keys are numbered, while the
            // reporter's total counts every key passed.
            FKDowNag.DajDowodyDoNadawaniaLpDziennika(dowody, resDs);

            IOrderedEnumerable<DSFKDowNagDoLpDziennika.FKDowNagRow> enm;
            // C sorts by period only and M adds year and month; any other value sorts like C.
            if (wartParametru04JakieLpDz == 'C')
            {
                enm = Enumerable.OrderBy(resDs.FKDowNag, d => d.OkresO);
            }
            else if (wartParametru04JakieLpDz == 'M')
            {
                enm = Enumerable.OrderBy(resDs.FKDowNag, d => d.OkresO).ThenBy(d => d.Rok).ThenBy(d => d.Mies);
            }
            else
            {
                enm = Enumerable.OrderBy(resDs.FKDowNag, d => d.OkresO);
            }

            switch (wartParametru02KiedyLpDz)
            {
                case 'K':
                    // Dates are compared without the time, so vouchers from one day fall back to
                    // number order.
                    enm = enm.ThenBy(d => d.DowodDtKsiegowania.Date).ThenBy(d => d.DowodNr);
                    break;
                case 'Z':
                    enm = enm.ThenBy(d => d.DowodDtZatwierdzenia.Date).ThenBy(d => d.DowodNr);
                    break;
                case 'S':
                    enm = enm.ThenBy(d => d.DowodDtSporzadzenia.Date).ThenBy(d => d.DowodNr);
                    break;
                case 'W':
                default:
                    enm = enm.ThenBy(d => d.DowodLpDzKolWpr).ThenBy(d => d.DowodNr);
                    break;
            }

            foreach (var row in enm)//dla każdego dowodu
            {
                reporter.RaportPostepEx(1);
                int iter = 0;
                bool flaga = false;
                // Each try reads the highest number outside this voucher, numbers the voucher from
                // that value plus 1 and reads the highest again, and commits only if it is
                // unchanged. For example, a highest of 120 means numbering from 121; a second read
                // of 120 commits. A different second read drops that try and starts another, up to
                // 3.
                while (!flaga && iter < 3)
                {
                    iter++;
                    using (ITransakcjaBD transakcja = IoC.DajObiekt<ITransakcjaBD>())
                    {
                        // The read leaves out this voucher, so its own earlier numbers do not
                        // raise the starting point.
                        int lpDz = FKDekrety.DajOstatniLpDziennikaBezDowoduZBLOKADA_NA_TABELE(row.OkresO, row.Rok, row.Mies, row.DowodNr, wartParametru04JakieLpDz);
                        FKDekrety.NadajLpDziennikaDlaDowodu(row.OkresO, row.Rok, row.Mies, row.DowodNr, lpDz + 1, upr.Login);
                        int lpDz2 = FKDekrety.DajOstatniLpDziennikaBezDowoduZBLOKADA_NA_TABELE(row.OkresO, row.Rok, row.Mies, row.DowodNr, wartParametru04JakieLpDz);
                        if (lpDz == lpDz2)
                        {
                            // The commit is requested only after the second read matched the
                            // first.
                            transakcja.ZatwierdzPrzyDispose();
                            flaga = true;
                        }
                    }
                }
                // After three failed tries the call stops, while vouchers numbered earlier in the
                // loop keep their committed numbers.
                if (!flaga)
                {
                    throw new InvalidOperationException("Nie można nadać Lp dziennika ponieważ inny operator nadaje w tej chwili lp dziennika");
                }
            }
            reporter.RaportKoniecPracyEx();
        }

        /// <summary>
        /// Renumbers one month in one transaction: the reset call and then the numbering call, both
        /// with the status list and the 02KiedyLpDz order. It is allowed only under monthly
        /// numbering and otherwise throws before touching any data.
        /// </summary>
        public void NadajPonownieDekretLpDziennikaNumeracjaMiesieczna(int okresO, int rok, int mies, string[] statusyDowodow)
        {
            char wartParametru02KiedyLpDz = DekretLpDzDajWartoscParametru02KiedyLpDz(okresO);
            char wartParametru04JakieLpDz = DekretLpDzDajWartoscParametru04JakieLpDz(okresO);
            if (wartParametru04JakieLpDz != 'M')
            {
                throw new InvalidOperationException("Tą metodę można wywołać tylko jeżeli w parametrach modułu FK wybrana jest numeracja Miesięczna dla LP dziennika.");
            }
            using (ITransakcjaBD transakcja = IoC.DajObiekt<ITransakcjaBD>())
            {
                FKDekrety.WyzerujLpDziennikaDlaMiesiacaIInnychStatusow(okresO, rok, mies, statusyDowodow);
                FKDekrety.NadajLpDziennikaDlaMiesiaca(okresO, rok, mies, wartParametru02KiedyLpDz, statusyDowodow);
                transakcja.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Continuous counterpart covering a whole period. It is allowed only when 04JakieLpDz is C
        /// and runs the reset and numbering in one transaction.
        /// </summary>
        public void NadajPonownieDekretLpDziennikaNumeracjaCiagla(int okresO, string[] statusyDowodow)
        {
            char wartParametru02KiedyLpDz = DekretLpDzDajWartoscParametru02KiedyLpDz(okresO);
            char wartParametru04JakieLpDz = DekretLpDzDajWartoscParametru04JakieLpDz(okresO);
            if (wartParametru04JakieLpDz != 'C')
            {
                throw new InvalidOperationException("Tą metodę można wywołać tylko jeżeli w parametrach modułu FK wybrana jest numeracja Ciągła dla LP dziennika.");
            }
            using (ITransakcjaBD transakcja = IoC.DajObiekt<ITransakcjaBD>())
            {
                FKDekrety.WyzerujLpDziennikaDlaOkresuOIInnychStatusow(okresO, statusyDowodow);
                FKDekrety.NadajLpDziennikaDlaOkresuO(okresO, wartParametru02KiedyLpDz, statusyDowodow);
                transakcja.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Maps status codes to labels; unknown codes, null included, come back unchanged.
        /// </summary>
        public string DajOpisStatusuDowodu(string status)
        {
            string opis = status;
            switch (status)
            {
                case "N":
                    opis = "N - niezbilansowany";
                    break;
                case "B":
                    opis = "B - do zatwierdzenia";
                    break;
                case "BZ":
                    opis = "BZ - do księgowania";
                    break;
                case "BK":
                    opis = "BK - zaksięgowany";
                    break;
                case "BW":
                    opis = "BW - wstrzymany";
                    break;
                case "Z":
                    opis = "Z - zamknięty";
                    break;
            }

            return opis;
        }

        /// <summary>
        /// Opens a voucher for editing under an edit lock kept in the header. If trybEdycji is
        /// already set, a message names the operator holding it, or says the user already holds it,
        /// and nothing opens. Otherwise the lock is set and saved with the current user before the
        /// form opens. If either step throws, the lock is cleared and saved again and the error is
        /// shown.
        /// </summary>
        public void WyswietlDowod(FKDowNag fkDowNag, Form parent)
        {
            using (FrmFKObslugaDowodu frm = new FrmFKObslugaDowodu(this, upr, false, okres))
            {
                if (fkDowNag.trybEdycji.Value == true)
                {
                    if (fkDowNag.oper != upr.Login)
                    {
                        OknaDialogowe.AsteriskSzablon("Dowód " + fkDowNag.dowodNr + " jest niedostępny. Aktualnie jest zajęty przez operatora " + upr.DajOpisUzytkownika(fkDowNag.oper), "Uwaga", parent);
                        return;
                    }
                    else
                    {
                        OknaDialogowe.AsteriskSzablon("Dowód " + fkDowNag.dowodNr + " jest już otwarty do edycji przez Ciebie", "Uwaga", parent);
                        return;
                    }
                }
                else
                {
                    try
                    {
                        fkDowNag.trybEdycji = true;
                        fkDowNag.oper = upr.Login;
                        fkDowNag.dataCzas = DateTime.Now;
                        fkDowNag.Modyfikuj();
                        frm.Zmien(fkDowNag, parent);
                    }
                    catch (Exception e)
                    {
                        fkDowNag.trybEdycji = false;
                        fkDowNag.oper = upr.Login;
                        fkDowNag.dataCzas = DateTime.Now;
                        fkDowNag.Modyfikuj();
                        OknaDialogowe.ModyfikacjaNiePowiodlaSie(parent, e);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the status for a balanced voucher from operator and global settings.
        /// 30STDOW(BA), 40STDOW(BA), 50STDOW(BA) and 80STDOW(BK) are checked in that order and the
        /// first active one decides. 30 and 40 give BZ when 20KiedyZatw is Z or B and give B
        /// otherwise; 50 gives BZ, 80 gives BK, and none gives B.
        /// </summary>
        public static string DajStatusZbilansowanyWgParametrow(Uprawnienia upr, XOkresy okres)
        {
            string status = "";
            FKZarzadzanieDowOper oper30 = FKZarzadzanieDowOper.DajObiekt(okres.okresO, upr.Login, "30STDOW(BA)");
            FKZarzadzanieDowGlob glob30 = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "30STDOW(BA)");

            FKZarzadzanieDowOper oper40 = FKZarzadzanieDowOper.DajObiekt(okres.okresO, upr.Login, "40STDOW(BA)");
            FKZarzadzanieDowGlob glob40 = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "40STDOW(BA)");

            FKZarzadzanieDowOper oper50 = FKZarzadzanieDowOper.DajObiekt(okres.okresO, upr.Login, "50STDOW(BA)");
            FKZarzadzanieDowGlob glob50 = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "50STDOW(BA)");

            FKZarzadzanieDowOper oper80 = FKZarzadzanieDowOper.DajObiekt(okres.okresO, upr.Login, "80STDOW(BK)");
            FKZarzadzanieDowGlob glob80 = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "80STDOW(BK)");

            FKParGlob p20kiedyZatw = FKParGlob.DajObiekt(okres.okresO, "20KiedyZatw");

            // An operator entry, when present, replaces the global one. If the operator entry for
            // 30 exists but is inactive while the global 30 is active, then 30 does not apply and
            // 40 is checked next.
            if ((oper30 != null && oper30.aktywny.Value == true) || (oper30 == null && glob30 != null && glob30.aktywny.Value == true))
            {
                if (p20kiedyZatw != null)
                {
                    // tekstParam is compared as a whole string: K gives B, Z and B give BZ, and
                    // anything else, including empty text, gives B.
                    switch (p20kiedyZatw.tekstParam)
                    {
                        case "K":
                            status = "B";
                            break;
                        case "Z":
                            status = "BZ";
                            break;
                        case "B":
                            status = "BZ";
                            break;
                        default:
                            status = "B";
                            break;
                    }
                }
                else
                {
                    status = "B";
                }
            }
            else if ((oper40 != null && oper40.aktywny.Value == true) || (oper40 == null && glob40 != null && glob40.aktywny.Value == true))
            {
                if (p20kiedyZatw != null)
                {
                    switch (p20kiedyZatw.tekstParam)
                    {
                        case "K":
                            status = "B";
                            break;
                        case "Z":
                            status = "BZ";
                            break;
                        case "B":
                            status = "BZ";
                            break;
                        default:
                            status = "B";
                            break;
                    }
                }
                else
                {
                    status = "B";
                }
            }
            else if ((oper50 != null && oper50.aktywny.Value == true) || (oper50 == null && glob50 != null && glob50.aktywny.Value == true))
            {
                status = "BZ";
            }
            else if ((oper80 != null && oper80.aktywny.Value == true) || (oper80 == null && glob80 != null && glob80.aktywny.Value == true))
            {
                status = "BK";
            }
            else
            {
                status = "B";
            }


            return status;
        }

        /// <summary>
        /// Używać zawsze przed księgowaniem i zapisem na produkcję
        /// </summary>
        /// <returns>Czy kontynuować z zapisem</returns>
        public bool SprawdzIDopiszKonta(DSFKObslugaDowodu.FKDekretyDataTable fKDekrety,
            Func<String, String, String> funkcjaDajNazweAnalitykiXSLAnal, out String[] kontaBladDopisania)
        {
            // Checks each decree account against the plan of the first row's period and tries to
            // create the missing ones. It returns true when none failed and lists the failed
            // accounts in kontaBladDopisania. An empty table returns true with an empty list at
            // once.
            List<String> kontaBladDopisania2 = new List<string>();

            if (fKDekrety.Count == 0)
            {
                kontaBladDopisania = kontaBladDopisania2.ToArray();
                return true;
            }
            // Every row is checked in the first row's period.
            short okresO = fKDekrety[0].OkresO;
            // The plan search is shared by all rows, and accounts created along the way are added
            // to it so later rows find them.
            var pkLook = new PlanKontSzukanie(okresO);

            KontrolkaKonto kk = new KontrolkaKonto(okresO);
            kk.Uprawnienia = upr;

            // Dictionary headers are loaded once so that each missing-analytic check can look up
            // the dictionary's category.
            Infra.XInfra.Slowniki.XNagObEw.DSXNagObEw ds = new Infra.XInfra.Slowniki.XNagObEw.DSXNagObEw();
            Boolean blad = false;
            Infra.XInfra.XNagObEw.DajWszystkoSingleTable(ds);
            foreach (DSFKObslugaDowodu.FKDekretyRow row in fKDekrety)
            {
                // An account that fails on several rows is listed once per failing side.
                if (!row.IsKontoWNNull() && SprawdzIDopiszKonto(row.KontoWN, pkLook, kk, ds, funkcjaDajNazweAnalitykiXSLAnal) == false)
                {
                    kontaBladDopisania2.Add(row.KontoWN);
                    blad = true;
                }
                if (!row.IsKontoMANull() && SprawdzIDopiszKonto(row.KontoMA, pkLook, kk, ds, funkcjaDajNazweAnalitykiXSLAnal) == false)
                {
                    kontaBladDopisania2.Add(row.KontoMA);
                    blad = true;
                }
            }
            kontaBladDopisania = kontaBladDopisania2.ToArray();
            return !blad;
        }

        /// <summary>
        /// Returns true when the account is in the plan or could be created through the account
        /// control. When creation fails for a missing analytic in a dictionary of category I, that
        /// analytic is added with the callback's name and creation is retried. Other failures
        /// return false. If the control's mask changes the value beyond letter case, the method
        /// throws InvalidOperationException.
        /// </summary>
        public bool SprawdzIDopiszKonto(string konto,
            PlanKontSzukanie planKontSzukanie,
            KontrolkaKonto kk, Infra.XInfra.Slowniki.XNagObEw.DSXNagObEw dsObEw, Func<String, String, String> funkcjaDajNazweAnalitykiXSLAnal)
        {
            bool wynik = false;

            //sprawdź czy konto jest w planie kont
            if (planKontSzukanie.DajKonto(konto) != null)
            {
                wynik = true;
            }
            else
            {
                int? bladnrklucz = null;
                bool powtorzenie = true;
                while (powtorzenie)
                {
                    powtorzenie = false;

                    //pobierz wartość konta i wgraj na kontrolke konta
                    kk.Konto = "";
                    kk.Konto = konto;
                    // The control fits the entered text to the plan's mask. A fitted value that
                    // differs other than by case means the account cannot be created as written,
                    // so the method throws with the fitted value instead of creating another
                    // account.
                    if (!String.Equals(kk.Konto, konto, StringComparison.OrdinalIgnoreCase)) throw new InvalidOperationException($"Nie można dopisać konta {konto} ponieważ nie pasuje do maski z planu kont. Przybliżone konto pasujące do maski: {kk.Konto}");

                    if (!kk.ZapiszKonta())
                    {
                        // A retry is tried only when the control reports the missing analytic's
                        // index, dictionary and analytic, and that dictionary's category is I.
                        if (kk.OstatniBladBrakujacaAnalitykaIndex != null
                            && kk.OstatniBladBrakujacaAnalitykaIndex != bladnrklucz
                            && kk.OstatniBladBrakujacaAnalitykaSySlow != null
                            && kk.OstatniBladBrakujacaAnalitykaSyAnal != null
                            && dsObEw.XNagObEw.FindBySySlow(kk.OstatniBladBrakujacaAnalitykaSySlow).Kategoria == "I")
                        {
                            string nzAnalityki = funkcjaDajNazweAnalitykiXSLAnal(kk.OstatniBladBrakujacaAnalitykaSySlow, kk.OstatniBladBrakujacaAnalitykaSyAnal);
                            // The new analytic gets the callback's name as both names, state R,
                            // the plan's period and the current user as creator and modifier.
                            new XSlAnal(planKontSzukanie.OkresO, kk.OstatniBladBrakujacaAnalitykaSySlow, kk.OstatniBladBrakujacaAnalitykaSyAnal,
                                nzAnalityki, nzAnalityki, 0, null, 'R', "", false, upr.Login, DateTime.Now, upr.Login, DateTime.Now).Dopisz();
                            powtorzenie = true;
                        }
                        else
                        {
                            // Any other failure ends the loop and leaves the result false.
                            break;
                        }
                    }
                    else
                    {
                        wynik = true;
                        var opis = XTPKOpis.DajObiekt(planKontSzukanie.OkresO, konto);
                        // The created account is added to the shared plan search as a short
                        // description built from its full record, so later rows do not try to
                        // create it again.
                        planKontSzukanie.DodajKonto(new Infra.XInfra.XTPKOpisSkrot
                        {
                            Analityka = opis.Analityka,
                            JakieSaldo = opis.jakieSaldo.ToString(),
                            JestKomentarz = !String.IsNullOrWhiteSpace(opis.komentarz512),
                            Konto = opis.konto,
                            Ksiegowalny = opis.ksiegowalny,
                            NzKonta = opis.nzKonta,
                            Poziom = (short)opis.poziom,
                            RdKonta = opis.rdKonta,
                            RodzRozrach = opis.rodzRozrach,
                            Rozrachunkowe = opis.rozrachunkowe,
                            StatusDopisaniaInt = (short)opis.statusDopisaniaInt,
                            StronaSalda = opis.stronaSalda,
                            SySlow = opis.sySlow,
                            TpKonta = opis.tpKonta,
                            Walutowe = opis.walutowe,
                        });
                    }
                }
            }

            return wynik;
        }
    }
}
