/*
 * Drives the settlement ledger window. It checks the permission and opens FrmKartotekiRozr, which
 * calls back into this controller to build its data. The usual order is: PobierzKontaDoKartoteki
 * fills XTPKOpis with the accounts to show; UtworzKolumnyFunkcji and
 * UtworzKolumnyKartotekiRozrWgWzorca add function columns and template KolPrez columns to each
 * settlement-kind table; DajDaneKartotekiRozr loads DaneDoKartoteki; OdswiezWartosciZDanych marks
 * matching rows and copies them into the kind tables. Sorting, subtotals and totals then tell sum
 * rows from data rows by a sum-level column above zero. Turnover figures go through a temporary
 * turnover template that is created and deleted around each use, and WyliczTabeleSum fills the
 * Podsumowanie currency table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.PlanKont.ObrotySalda;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.NFK.Pomocnicze;
using Infra.XInfra;
using Infra.Standardy;
using Infra.Testy;
using Infra.Typy;
using System.Data;
using Infra.Obliczenia;
using System.Windows.Forms;
using Infra.XInfra.Wspolne;
using C1.C1Excel;
using System.Globalization;

namespace Infra.NFK.Rozrachunki.Kartoteki
{
    /// <summary>
    /// Sterowanie kartotekami obiektu rozrachunkowego.
    /// </summary>
    [InfraExecutable("Infra", "Rozrachunki")]
    public class CntrlKartotekiRozr
    {
        /// <summary>
        /// Permissions of the current user. They are used for the access check, for the login
        /// stamped on generated definitions and templates, and are handed to every helper
        /// controller this class creates.
        /// </summary>
        private Uprawnienia upr;

        /// <summary>
        /// Function numbers that double as DataTable column names: each function column is named by
        /// its NrFunkcji, and the fill switch writes SyWalRozl into "290" and DekretPlnWN into
        /// "230". These fields are public and mutable, and WyliczSumy and WyliczSumeCalkowita read
        /// KolumnaFunkcjaSyWaluty through short.Parse, so it has to stay a numeric string.
        /// </summary>
        public String KolumnaFunkcjaSyWaluty = "290";
        public String KolumnaFunkcjaObrotyWN = "230";
        public String KolumnaFunkcjaObrotyWalWN = "330";
        public String KolumnaFunkcjaSaldoWN = "240";
        public String KolumnaFunkcjaSaldoWalWN = "340";
        public String KolumnaFunkcjaObrotyMA = "260";
        public String KolumnaFunkcjaObrotyWalMA = "360";
        public String KolumnaFunkcjaSaldoMA = "270";
        public String KolumnaFunkcjaSaldoWalMA = "370";
        public String KolumnaFunkcjaKwota = "200";
        public String KolumnaFunkcjaSaldo = "210";
        public String KolumnaFunkcjaRozliczono = "220";

        public const String SyWalutySumaOgolemPLN = "";
        /// <summary>
        /// Looked up through CntrlObrotySalda.DajKodOpisFunkcji. The returned code keys the stored
        /// default parameters and parameter templates in PokazKartoteki01DlaKontrahenta.
        /// </summary>
        public const String SymbolFunkcjiKartotekiRozr = "FK-Rozrachunki-01";

        /// <summary>
        /// Accounting period. Its okresO identifies the period in every query. Its dataOd and
        /// dataDo are the fallback date bounds when the ledger parameters leave OkresOd or OkresDo
        /// empty.
        /// </summary>
        private Infra.XInfra.XOkresy okres;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="upr">Uprawnienia</param>
        /// <param name="okres">Okres.</param>
        public CntrlKartotekiRozr(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Pobiera uchwyt.
        /// </summary>
        /// <param name="upr">Uprawnienia</param>
        /// <param name="okres">Okres</param>
        public static CntrlKartotekiRozr DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            // Each call returns a new controller, and no instance is kept between calls.
            return new CntrlKartotekiRozr(upr, okres);
        }


        /// <summary>
        /// Pokazuje rozrachunki 01.
        /// </summary>
        [InfraPerm("FK", "EW", "KARTOTEKIR")]
        [InfraExecutable("NFK", "Kartoteka rozrachunków")]
        public void PokazKartoteki01()
        {
            // Checks at run time the same permission triple named in the InfraPerm attribute.
            // Without it only the no-permission dialog is shown and the form is never created.
            if (this.upr.CzyUprawniony("FK", "EW", "KARTOTEKIR"))
            {
                CntrlObrotySalda cntrlObrotySalda = new CntrlObrotySalda(this.upr, this.okres);
                // The form receives this controller, so its data-loading calls come back to the
                // methods below. The using block disposes the modal form once ShowDialog returns.
                using (FrmKartotekiRozr frmKartotekiRozr = new FrmKartotekiRozr(this.upr, this, cntrlObrotySalda.DajKodOpisFunkcji(CntrlKartotekiRozr.SymbolFunkcjiKartotekiRozr), this.okres))
                {
                    frmKartotekiRozr.ShowDialog();
                }
            }
            else
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
            }
        }

        /// <summary>
        /// Pokazuje rozrachunki 01 z zadanym filtrem dla kolumny KONTO.
        /// </summary>
        /// <param name="konta">Lista kont do kolumny KONTO.</param>
        /// <param name="rodzajDat">Rodzaj dat.</param>
        /// <param name="dataStanu">Data stanu dla kolumny WALUTA.</param>
        /// <param name="tylkoNierozliczone">do kolumny ROZLICZONO.</param>
        /// <param name="oknoRodzica">Okno rodzica.</param>
        public void PokazKartoteki01DlaKontrahenta(
            String[] konta, StanNaDzienEnum rodzajDat, 
            DateTime? dataStanu, 
            bool tylkoNierozliczone,
            IWin32Window oknoRodzica)
        {
            // Builds a parameter set from the caller's arguments, merges it with the stored
            // defaults of the ledger function, and opens the form preloaded with that set, so the
            // ledger opens already narrowed to the given accounts and settlement states.
            CntrlZarzadzanieRaportami cntrlRaporty = new CntrlZarzadzanieRaportami(this.upr, this.okres);

            CntrlObrotySalda cntrlObrotySalda = new CntrlObrotySalda(this.upr, this.okres);

            // The function code read here is the key both for loading the stored defaults and for
            // each parameter template requested below.
            KodOpis koFunkcjaKartDostCzesc01 = cntrlObrotySalda.DajKodOpisFunkcji(CntrlKartotekiRozr.SymbolFunkcjiKartotekiRozr);
            // Stored defaults of the function. Entries not overridden below are appended to
            // parametrySave after the join, so the form still receives the full set.
            FKWartDomyslnePar[] parametryD = cntrlRaporty.DajWartosciDomyslneRozrOper(koFunkcjaKartDostCzesc01.Kod);

            List<FKWartDomyslnePar> parametrySave = new List<FKWartDomyslnePar>();

            // Each DajSzablonParametruDoZapisu call returns a parameter object for the symbol, and
            // only its wDomWartPar is replaced. The symbol strings have to match the ones in
            // parametryD, because the join below compares wDomSymbPar to decide which defaults are
            // already covered.
            FKWartDomyslnePar par200Rozr01 = cntrlRaporty.DajSzablonParametruDoZapisu("200Rozr01", koFunkcjaKartDostCzesc01.Kod, true, parametryD);
            // Only StanNaDzienOperacji maps to operation dates. Every other StanNaDzienEnum value
            // falls through to booking dates.
            par200Rozr01.wDomWartPar = rodzajDat == StanNaDzienEnum.StanNaDzienOperacji ?
                RodzajDatRozrEnumRozszerzenia.DajKod(RodzajDatRozrEnum.WgDatyOperacji) :
                RodzajDatRozrEnumRozszerzenia.DajKod(RodzajDatRozrEnum.WgDatyKsiegowej);
            parametrySave.Add(par200Rozr01);

            FKWartDomyslnePar par210Rozr01 = cntrlRaporty.DajSzablonParametruDoZapisu("210Rozr01", koFunkcjaKartDostCzesc01.Kod, true, parametryD);
            // The date is stored as invariant-culture text of its date part, so the stored value
            // does not depend on the user's regional settings. A missing date is stored as an
            // empty string.
            if (dataStanu.HasValue)
            {
                par210Rozr01.wDomWartPar = dataStanu.Value.Date.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                par210Rozr01.wDomWartPar = "";
            }
            parametrySave.Add(par210Rozr01);

            FKWartDomyslnePar par220Rozr01 = cntrlRaporty.DajSzablonParametruDoZapisu("220Rozr01", koFunkcjaKartDostCzesc01.Kod, true, parametryD);
            // The selection pattern is fixed to settlements with a balance in the period, whatever
            // the caller passes in.
            par220Rozr01.wDomWartPar = WzorzecSelekcjiRozrEnumRozszerzenia.DajKod(WzorzecSelekcjiRozrEnum.RozrachunkiZSaldemWOkresie);
            parametrySave.Add(par220Rozr01);


            FKWartDomyslnePar par300Rozr01 = cntrlRaporty.DajSzablonParametruDoZapisu("300Rozr01", koFunkcjaKartDostCzesc01.Kod, true, parametryD);
            // Document statuses are stored as their codes joined with '|'. All five statuses
            // listed here are passed, so no posting is excluded by its document status.
            List<StatusDokumentowEnum> listaGdzieWszystkie = new List<StatusDokumentowEnum>();
            listaGdzieWszystkie.Add(StatusDokumentowEnum.Zaksiegowany);
            listaGdzieWszystkie.Add(StatusDokumentowEnum.ZaksiegowanyMcZamkniety);
            listaGdzieWszystkie.Add(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony);
            listaGdzieWszystkie.Add(StatusDokumentowEnum.ZbilansowanyZatwierdzony);
            listaGdzieWszystkie.Add(StatusDokumentowEnum.Niezbilansowany);
            par300Rozr01.wDomWartPar = String.Join("|", listaGdzieWszystkie.Select(status => StatusDokumentowEnumRozszerzenia.DajKod(status)).ToArray());
            parametrySave.Add(par300Rozr01);

            FKWartDomyslnePar par320Rozr01 = cntrlRaporty.DajSzablonParametruDoZapisu("320Rozr01", koFunkcjaKartDostCzesc01.Kod, true, parametryD);
            // The account choice method is set to entered, so the zestKont definition built below
            // becomes the account selection the form applies.
            par320Rozr01.wDomWartPar = WyborKontMetodaEnumRozszerzenia.DajKod(WyborKontMetodaEnum.Wprowadzany);
            parametrySave.Add(par320Rozr01);


            FKWartDomyslnePar par400Rozr01 = cntrlRaporty.DajSzablonParametruDoZapisu("400Rozr01", koFunkcjaKartDostCzesc01.Kod, true, parametryD);
            StatusRozliczeniaEnum[] statusyDoWyboru;
            // With tylkoNierozliczone only unsettled and partly settled items are listed.
            // Otherwise fully settled items are included as well.
            if (tylkoNierozliczone)
            {
                statusyDoWyboru = new StatusRozliczeniaEnum[] {
                    StatusRozliczeniaEnum.Nierozliczone,
                    StatusRozliczeniaEnum.RozliczoneCzesciowo
                };
            }
            else
            {
                statusyDoWyboru = new StatusRozliczeniaEnum[] {
                    StatusRozliczeniaEnum.Nierozliczone,
                    StatusRozliczeniaEnum.Rozliczone,
                    StatusRozliczeniaEnum.RozliczoneCzesciowo
                };
            }
            // Uses the IEnumerable<string> overload of String.Join, unlike the array form above.
            // Both produce the same '|'-joined list of codes.
            par400Rozr01.wDomWartPar = String.Join("|", statusyDoWyboru.Select(s => StatusRozliczeniaEnumRozszerzenia.DajKod(s)));
            parametrySave.Add(par400Rozr01);

            // Left anti-join: it keeps the stored defaults whose symbol was not set above, so each
            // symbol appears once in parametrySave. Example: if the defaults hold 200Rozr01 and
            // one other symbol, only that other one is appended, because 200Rozr01 is already
            // present.
            var parametryDoWczytaniaWBezOpisu = (
                from parDom in parametryD
                join par in parametrySave on parDom.wDomSymbPar equals par.wDomSymbPar into paramJoin
                from parJoin in paramJoin.DefaultIfEmpty()
                where parJoin == null
                select parDom
                ).ToArray();
            parametrySave.AddRange(parametryDoWczytaniaWBezOpisu);

            // Stays null when konta is null, and the form then receives no entered account list.
            FKWyborKontDef[] zestKont = null;
            if (konta != null)
            {
                zestKont = new FKWyborKontDef[konta.Length];
                for (int i = 0; i < konta.Length; i++)
                {
                    // One definition row per account, numbered from 1, with the account string
                    // placed in two of its positions. The 'L' and '+' characters are passed as
                    // they stand. The login and DateTime.Now fill both pairs of author and time
                    // fields.
                    FKWyborKontDef wKontDef = new FKWyborKontDef(okres.okresO, upr.Login, "", i + 1, 'L', '+', konta[i], "", "", konta[i], upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                    zestKont[i] = wKontDef;
                }
            }


            // The permission is checked only after the parameters are prepared. Without it nothing
            // is opened apart from the no-permission dialog.
            if (this.upr.CzyUprawniony("FK", "EW", "KARTOTEKIR"))
            {
                using (FrmKartotekiRozr frmKartotekiRozr = new FrmKartotekiRozr(this.upr, this, koFunkcjaKartDostCzesc01, this.okres))
                {
                    // Makes the form load its data as soon as it opens, instead of waiting for the
                    // user to start the load.
                    frmKartotekiRozr.PokazDanePoOtwarciu = true;

                    // Document and object selections are passed as typed nulls. The casts pick the
                    // overload, and those two filters stay unset.
                    frmKartotekiRozr.UstawParametry(parametrySave.ToArray(), zestKont, (DSWybDok)null, (FKWyborObEwDef[])null);

                    // Shown modally over the caller's window.
                    frmKartotekiRozr.ShowDialog(oknoRodzica);
                }
            }
            else
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
            }
        }

        /// <summary>
        /// Pobiera konta do rysowania.
        /// </summary>
        /// <param name="parametry">Parametry.</param>
        /// <param name="ds">DataSet.</param>
        public void PobierzKontaDoKartoteki(ParametryRozr parametry, DSKartotekiRozr ds)
        {
            // Rebuilds XTPKOpis from scratch. Accounts are fetched ordered by level and name. Each
            // one is then kept as a new row, folded into the previous kept row, or dropped,
            // according to PoziomKontRodzaj and PoziomKontPoziom.
            ds.XTPKOpis.Clear();
            CntrlZarzadzanieRaportami cntrlRaporty = new CntrlZarzadzanieRaportami(this.upr, this.okres);
            DSWybKont dsKonta = new DSWybKont();

            // Account source: a stored definition (private definitions are looked up under the
            // user's login), an entered definition when it holds at least one row, or all accounts
            // otherwise.
            if (parametry.WyborKontMetoda.HasValue && parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.WgDefinicji)
            {
                // The "Poziom, NzKonta" order matters, because the loop below judges each account
                // by the rows that follow it.
                cntrlRaporty.DajKontaWgDefinicji(this.okres.okresO, parametry.WyborKontSymbol, parametry.WyborKontSymbolPrywatny ? this.upr.Login : String.Empty, "Poziom, NzKonta", dsKonta.FKWyborKontRozwiniecie);
            }
            else if (parametry.WyborKontMetoda.HasValue && parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.Wprowadzany && parametry.WyborKontWprowadzanyDefinicja != null && parametry.WyborKontWprowadzanyDefinicja.Length > 0)
            {
                cntrlRaporty.DajKontaWgDefinicji(this.okres.okresO, parametry.WyborKontWprowadzanyDefinicja, "Poziom, NzKonta", dsKonta.FKWyborKontRozwiniecie);
            }
            else
            {
                cntrlRaporty.DajKontaWszystkie("Poziom, NzKonta", dsKonta.FKWyborKontRozwiniecie);
            }

            // Separator characters for the period. They are needed to derive a parent account and
            // to test whether one presentation lies under another.
            ZnakiSpecjalneKonta znakiSpecjalne = FKParGlob.DajZnakiSpecjalneKonta(this.okres.okresO);

            for (int i = 0; i < dsKonta.FKWyborKontRozwiniecie.Count; i++)
            {
                DSWybKont.FKWyborKontRozwiniecieRow kontoRow = dsKonta.FKWyborKontRozwiniecie[i];

                bool zostawKonto = false;
                bool wykorzystajJakoSume = false;

                // An account on exactly the chosen level is kept, but it is not marked as able to
                // absorb later accounts.
                if (kontoRow.Poziom == parametry.PoziomKontPoziom)
                {
                    zostawKonto = true;
                }
                else if (parametry.PoziomKontRodzaj == PoziomKontEnum.KontaDoPoziomu || parametry.PoziomKontPoziom == 99 || (parametry.PoziomKontRodzaj == PoziomKontEnum.KontaTylkoZPoziomu && kontoRow.Poziom > parametry.PoziomKontPoziom))
                {
                    bool jestPodKonto = false;
                    // Scans forward to the first row with a different presentation. Rows repeating
                    // the same presentation are passed over.
                    for (int j = i + 1; j < dsKonta.FKWyborKontRozwiniecie.Count; j++)
                    {
                        DSWybKont.FKWyborKontRozwiniecieRow kParentRow = dsKonta.FKWyborKontRozwiniecie[j];
                        if (kParentRow.KontoPrezentacja != kontoRow.KontoPrezentacja)
                        {
                            // If that next account's parent is not this account, this account is
                            // kept. If this account is the parent of the next one, it is dropped
                            // here.
                            string parentPrez = XTPKOpis.DajKontoNadrzedne(kParentRow.KontoPrezentacja, znakiSpecjalne);
                            if (kontoRow.KontoPrezentacja != parentPrez)
                            {
                                zostawKonto = true;
                            }
                            jestPodKonto = true;
                            break;
                        }
                    }
                    // The last distinct account in the list has nothing after it, so it is kept.
                    if (!jestPodKonto)
                    {
                        zostawKonto = true;
                    }
                    // Accounts kept through this branch may later absorb following accounts whose
                    // presentation starts with theirs plus the separator.
                    if (zostawKonto)
                    {
                        wykorzystajJakoSume = true;
                    }
                }

                if (zostawKonto)
                {
                    // Only the last added row is a merge target, so merging works only between
                    // neighbours in the sorted order.
                    DSKartotekiRozr.XTPKOpisRow prevSumRow = null;
                    if (ds.XTPKOpis.Count > 0)
                    {
                        prevSumRow = ds.XTPKOpis[ds.XTPKOpis.Count - 1];
                    }
                    if (prevSumRow != null)
                    {
                        // Merge when the presentation repeats, or when the current account came
                        // through the level branch and lies under the last row. Example with
                        // separator '-': a last row 201 absorbs a kept account 201-01, and
                        // 201-01's KontoTPK goes into KontaTPKAgregowane.
                        if (prevSumRow.KontoPrezentacja == kontoRow.KontoPrezentacja ||
                            (wykorzystajJakoSume && kontoRow.KontoPrezentacja.StartsWith(prevSumRow.KontoPrezentacja + znakiSpecjalne.ZnakRozdzielajacy)))
                        {
                            // The aggregate list is created on the first merge. Once it exists,
                            // DajWybraneKonta and DajKontaIIchAgregaty read it in place of the
                            // row's own KontoTPK.
                            if (prevSumRow.IsKontaTPKAgregowaneNull())
                            {
                                prevSumRow.KontaTPKAgregowane = new List<String>();
                            }
                            ((List<String>)prevSumRow.KontaTPKAgregowane).Add(kontoRow.KontoTPK);
                            continue;
                        }
                    }
                    // A new row starts with a null aggregate list, so until another account merges
                    // into it the row stands for its own KontoTPK alone.
                    ds.XTPKOpis.AddXTPKOpisRow(kontoRow.KontoTPK, kontoRow.KontoPrezentacja, kontoRow.NzKonta, kontoRow.Poziom, null, false, false);
                }
            }
        }


        /// <summary>
        /// Utworz kolumny funkcji.
        /// </summary>
        /// <param name="ds">Dataset.</param>
        public void UtworzKolumnyFunkcji(DSKartotekiRozr ds)
        {
            // Adds one column per function definition for each settlement kind shown in the
            // ledger, both to the kind's table and to its paired settlement table.
            CntrlZarzadzanieRaportami cntrlRaporty = new CntrlZarzadzanieRaportami(this.upr, this.okres);
            // Only kinds returned for the ledger get columns. Function rows of other kinds are
            // skipped.
            String[] rodzRozr = cntrlRaporty.DajRodzajeRozrKartotekaRozr().Select(r => r.Kod).ToArray();

            ds.FKRozrachunkiFunkcje.Clear();
            // The target tables must not already hold these columns, because adding a duplicate
            // column name throws.
            FKRozrachunkiFunkcje.DajWszystko(ds);

            foreach (DSKartotekiRozr.FKRozrachunkiFunkcjeRow funRow in ds.FKRozrachunkiFunkcje)
            {
                if (rodzRozr.Contains(funRow.WzrRozrRodz))
                {
                    DataTable dtTabela = ds.DajTabeleDlaRodzajuRozr(funRow.WzrRozrRodz);

                    DataColumn col = new DataColumn();
                    // The column is named by its function number, for example 230. Rows are filled
                    // by that name, and template columns refer to it the same way.
                    col.ColumnName = funRow.NrFunkcji.ToString();
                    // TypKol 'D' gives DateTime, 'N' gives Decimal, and anything else gives
                    // String.
                    switch (funRow.TypKol)
                    {
                        case "D":
                            col.DataType = typeof(DateTime);
                            break;
                        case "N":
                            col.DataType = typeof(Decimal);
                            break;
                        default:
                            col.DataType = typeof(String);
                            break;
                    }
                    // Marks the column as a function column.
                    // WypelnijFunkcjeWgDanychWTabelachKartotekRozr fills only columns that carry
                    // this mark.
                    col.ExtendedProperties.Add(DSKartotekiRozr.KluczKolumnaFunkcji, true);

                    dtTabela.Columns.Add(col);

                    // The paired table gets a column with the same name and type but without the
                    // marker, so both tables share the layout used when rows are copied between
                    // them.
                    DataTable dtTabelaRozl = ds.DajTabeleRozlDlaTabeli(dtTabela);
                    DataColumn colRozl = new DataColumn();
                    colRozl.ColumnName = col.ColumnName;
                    colRozl.DataType = col.DataType;

                    dtTabelaRozl.Columns.Add(colRozl);
                }
            }
        }

        /// <summary>
        /// Utworzenie kolumn na podstawie wzorca
        /// </summary>
        /// <param name="parametry">Parametry.</param>
        /// <param name="ds">DataSet.</param>
        /// <param name="rodzajRozr">Symbol rodzaju rozrachunków.</param>
        public void UtworzKolumnyKartotekiRozrWgWzorca(ParametryRozr parametry, DSKartotekiRozr ds, String rodzajRozr)
        {
            // Replaces the template-driven columns of one settlement kind. With no template symbol
            // the method returns at once, and even the old dynamic columns stay in place.
            String symbolWzorca = parametry.DajWzorzecPrezentacji(rodzajRozr);
            bool prywatny = parametry.DajWzorzecPrezentacjiPrywatny(rodzajRozr);

            if (String.IsNullOrEmpty(symbolWzorca))
            {
                return;
            }

            DataTable dtTab = ds.DajTabeleDlaRodzajuRozr(rodzajRozr);
            DataTable dtTabRozl = ds.DajTabeleRozlDlaTabeli(dtTab);

            // The column list is snapshotted with ToArray because columns are removed inside the
            // loop. Only columns tagged dynamic are removed, and function columns stay.
            foreach (DataColumn dx in (from DataColumn c in dtTab.Columns select c).ToArray())
            {
                if (dx.ExtendedProperties.ContainsKey(DSKartotekiRozr.KluczKolumnaDynamiczna))
                {
                    String colName = dx.ColumnName;

                    dtTab.Columns.Remove(dx);

                    // The paired table may lack the column, so its index is checked before
                    // removal.
                    int indexKolRozl = dtTabRozl.Columns.IndexOf(colName);
                    if (indexKolRozl >= 0)
                    {
                        dtTabRozl.Columns.RemoveAt(indexKolRozl);
                    }
                }
            }


            CntrlZarzadzanieRaportami cntrlRaporty = new CntrlZarzadzanieRaportami(this.upr, this.okres);
            DSWzorceWydrukowRozr ds2 = new DSWzorceWydrukowRozr();
            cntrlRaporty.DajDefinicjeWzorcaWydrukowRozr(symbolWzorca, prywatny, rodzajRozr, ds2);

            // Template rows are grouped by output column NrKolWyd. Inside a group the rows are
            // ordered by NrWierszaWyd, which gives the stacked lines of one output column.
            var groupByFunkcje = from f in ds2.FKRozrachunkiWzorceSzablony.Cast<DSWzorceWydrukowRozr.FKRozrachunkiWzorceSzablonyRow>()
                                 group f by f.NrKolWyd
                                 into grupaFun
                                 select new
                                 {
                                     nrKolWyd = grupaFun.Key,
                                     wiersze = from w in grupaFun
                                               orderby w.NrWierszaWyd
                                               select w
                                 };

            // Columns are named KolPrez0, KolPrez1 and so on in the order of the groups, and LINQ
            // grouping keeps the order in which each key first appears in the template rows.
            String kolumnaPrezentacyjnaPrefix = "KolPrez";
            int kolumnaPrezentacyjna = 0;

            foreach (var grupa in groupByFunkcje)
            {
                DataColumn col = new DataColumn();
                col.ColumnName = kolumnaPrezentacyjnaPrefix + kolumnaPrezentacyjna.ToString();
                kolumnaPrezentacyjna++;

                Type typ;

                // A column fed by one function takes that function's type. A column fed by several
                // is String, because PrzepiszWartosciDoKolumnZWzorca joins their values with line
                // breaks.
                if (grupa.wiersze.Count() == 1)
                {
                    switch (grupa.wiersze.First().TypKol)
                    {
                        case "D":
                            typ = typeof(DateTime);
                            break;
                        case "N":
                            typ = typeof(Decimal);
                            break;
                        default:
                            typ = typeof(String);
                            break;
                    }
                }
                else
                {
                    typ = typeof(String);
                }
                col.DataType = typ;

                // Header text: for each template row its two report name parts are joined by a
                // line break and trimmed, then the rows are joined by line breaks. The full name
                // lists the function names the same way.
                String nazwa = String.Join(Environment.NewLine, (from w in grupa.wiersze select (w.RozrFunNzRaport1 + Environment.NewLine + w.RozrFunNzRaport2).Trim()).ToArray());
                String nazwaPelna = String.Join(Environment.NewLine, (from w in grupa.wiersze select w.RozrFunFunkcjaNz).ToArray());

                col.ExtendedProperties.Add(DSKartotekiRozr.KluczKolumnaDynamiczna, true);
                col.ExtendedProperties.Add(DSKartotekiRozr.KluczKolumnaNazwa, nazwa);
                col.ExtendedProperties.Add(DSKartotekiRozr.KluczKolumnaNazwaPelna, nazwaPelna);
                // Function numbers are stored as short[]. Several methods cast this property
                // straight back to short[], so its type must not change.
                col.ExtendedProperties.Add(DSKartotekiRozr.KluczFunkcje, (from w in grupa.wiersze select w.NrFunkcji).ToArray());
                if (typ == typeof(Decimal))
                {
                    // Only decimal columns carry a display format, and it is taken from the first
                    // function in the group.
                    col.ExtendedProperties.Add(DSKartotekiRozr.KluczDekretyKontaFormatDecimalWartosci, cntrlRaporty.DajFormatDlaKolumnyDecimalKartotekiRozr(grupa.wiersze.First().NrFunkcji));
                }

                dtTab.Columns.Add(col);

                // The paired table mirrors only name and type, and the extended properties stay on
                // the main table.
                DataColumn colRozl = new DataColumn();
                colRozl.ColumnName = col.ColumnName;
                colRozl.DataType = col.DataType;

                dtTabRozl.Columns.Add(colRozl);
            }
        }

        /// <summary>
        /// Pobiera symbole wszystkich kont, ktore są dostepne dla operacji wyliczania sum.
        /// </summary>
        /// <param name="ds">Dataset.</param>
        /// <returns>Tablica kont.</returns>
        public String[] DajWybraneKonta(DSKartotekiRozr ds)
        {
            // Collects the KontoTPK of every selected, not hidden row, expanding merged rows into
            // their aggregate lists. The result is sorted because callers search it with
            // Array.BinarySearch.
            List<String> r = new List<string>();

            foreach (DSKartotekiRozr.XTPKOpisRow row in ds.XTPKOpis)
            {
                if (!row.CustUkryj && row.CustWybor)
                {
                    if (row.IsKontaTPKAgregowaneNull())
                    {
                        r.Add(row.KontoTPK);
                    }
                    else
                    {
                        r.AddRange((List<String>)row.KontaTPKAgregowane);
                    }
                }
            }

            var rt = r.ToArray();
            // Sorted with the default comparer, the same one Array.BinarySearch uses in WyliczSumy
            // and WyliczTabeleSum, so those searches find what is here.
            Array.Sort(rt);

            return rt;
        }

        /// <summary>
        /// Pobiera symbole wszystkich wybranych kont w postaci prezentacji.
        /// </summary>
        /// <param name="ds">Dataset.</param>
        /// <returns>Tablica kont.</returns>
        public String[] DajWybraneKontaPrezentacje(DSKartotekiRozr ds)
        {
            // Same selection as DajWybraneKonta, but it returns presentation forms, one per row,
            // without expanding merged rows.
            List<String> r = new List<string>();

            foreach (DSKartotekiRozr.XTPKOpisRow row in ds.XTPKOpis)
            {
                if (!row.CustUkryj && row.CustWybor)
                {
                    r.Add(row.KontoPrezentacja);
                }
            }

            var rt = r.ToArray();
            Array.Sort(rt);

            return rt;
        }

        public Dictionary<String, String> DajKontaIIchAgregaty(DSKartotekiRozr ds)
        {
            // Maps every selected KontoTPK, including accounts merged into a row, to that row's
            // presentation. Dictionary.Add throws if the same KontoTPK is reached twice, so each
            // account may occur only once across rows and aggregate lists.
            Dictionary<String, String> r = new Dictionary<string, string>();

            foreach (DSKartotekiRozr.XTPKOpisRow row in ds.XTPKOpis)
            {
                if (!row.CustUkryj && row.CustWybor)
                {
                    if (row.IsKontaTPKAgregowaneNull())
                    {
                        r.Add(row.KontoTPK, row.KontoPrezentacja);
                    }
                    else
                    {
                        foreach (String s in (List<String>)row.KontaTPKAgregowane)
                        {
                            r.Add(s, row.KontoPrezentacja);
                        }
                    }
                }
            }

            return r;
        }

        /// <summary>
        /// Pobiera dane kartoteki rozrachunków głownej.
        /// </summary>
        /// <param name="parametry">Parametry.</param>
        /// <param name="ds">Dataset.</param>
        public void DajDaneKartotekiRozr(ParametryRozr parametry, DSKartotekiRozr ds)
        {
            // Reloads DaneDoKartoteki and the settlement-object view inside one transaction scope.
            // An account selection, when present, reaches the query through a temporary table.
            ds.DaneDoKartoteki.Clear();

            RokMiesiac? rokMiesiacOd = parametry.RokMiesiacOd;
            RokMiesiac? rokMiesiacDo = parametry.RokMiesiacDo;
            // For year-month dating, missing bounds are filled from the reporting periods. Other
            // date kinds pass the bounds unchanged.
            if (parametry.RodzajDat == RodzajDatRozrEnum.RokMiesiac)
            {
                DajDomyslneWartosciRokMiesiacOdiRokMiesiacDoJezeliNull(ref rokMiesiacOd, ref rokMiesiacDo);
            }

            // The transaction object obtained from IoC is disposed at the end of this block. The
            // temporary table is created and dropped inside it.
            using (Infra.Testy.IoC.DajObiekt<Infra.XInfra.Wspolne.ITransakcjaBD>())
            {
                bool wykorzystanoTabeleTymczasowe = false;

                CntrlZarzadzanieRaportami cntrlRaporty = new CntrlZarzadzanieRaportami(this.upr, this.okres);

                // The temporary table is used only for a stored definition or a non-empty entered
                // one. Otherwise the query is not restricted by account.
                if (parametry.WyborKontMetoda.HasValue && (parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.WgDefinicji ||
                    (parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.Wprowadzany && parametry.WyborKontWprowadzanyDefinicja != null && parametry.WyborKontWprowadzanyDefinicja.Length > 0)))
                {
                    int okresORownowazny = this.okres.okresO;

                    // Has to run before the fill calls below, which write into this table.
                    cntrlRaporty.WyborKontTworzTabeleTymczasowa();

                    if (parametry.WyborKontMetoda.HasValue && parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.WgDefinicji)
                    {
                        cntrlRaporty.DajKontaWgDefinicjiDoTabeliTymczasowej(okresORownowazny, parametry.WyborKontSymbol, parametry.WyborKontSymbolPrywatny ? this.upr.Login : String.Empty);
                    }
                    else
                    {
                        cntrlRaporty.DajKontaWgDefinicjiDoTabeliTymczasowej(okresORownowazny, parametry.WyborKontWprowadzanyDefinicja);
                    }
                    wykorzystanoTabeleTymczasowe = true;
                }


                // Document statuses are converted to their codes for the query.
                String[] statusDokumentowDlaEW = parametry.StatusDokumentow.Select(s => StatusDokumentowEnumRozszerzenia.DajKod(s)).ToArray();
                // A missing OkresOd or OkresDo falls back to the period's dataOd or dataDo, and a
                // missing StanNaDzien to today. The last argument is the table that receives the
                // rows.
                FKRDekrety.DajRDekretyDoKartotekiRozr(
                    this.okres.okresO,
                    parametry.OkresOd.GetValueOrDefault(this.okres.dataOd),
                    parametry.StanNaDzien.GetValueOrDefault(DateTime.Today),
                    parametry.RodzajDat,
                    parametry.OkresDo.GetValueOrDefault(this.okres.dataDo),
                    rokMiesiacOd,
                    rokMiesiacDo,
                    parametry.WzorzecSelekcji,
                    parametry.StatusRozliczenia,
                    statusDokumentowDlaEW,
                    wykorzystanoTabeleTymczasowe,
                    ds.DaneDoKartoteki);

                ds.FKViewObiektyRozrachunkowe.Clear();
                // All settlement objects are loaded without a filter, so later lookups by period,
                // analytic and dictionary symbol can find name, NIP and address data.
                FKObEw.DajWszystkoFKViewObiektyRozrachunkowe(null, ds.FKViewObiektyRozrachunkowe);

                // Dropped only when it was created above, so the flag pairs creation with removal.
                if (wykorzystanoTabeleTymczasowe)
                {
                    cntrlRaporty.WyborKontUsunTabeleTymczasowa();
                }
            }
        }

        /// <summary>
        /// Odświeża wartości z danych.
        /// </summary>
        /// <param name="parametry">Parametry.</param>
        /// <param name="ds">Dataset.</param>
        public void OdswiezWartosciZDanych(ParametryRozr parametry, DSKartotekiRozr ds)
        {
            // This overload always clears the value tables before refilling them.
            OdswiezWartosciZDanych(parametry, ds, true);
        }

        /// <summary>
        /// Odświeża wartości z danych.
        /// </summary>
        /// <param name="parametry">Parametry.</param>
        /// <param name="ds">Dataset.</param>
        public void OdswiezWartosciZDanych(ParametryRozr parametry, DSKartotekiRozr ds, bool wyczyscTabeleWartosci)
        {
            // Marks each DaneDoKartoteki row with CustPasuje using three optional filters
            // (documents, accounts, settlement objects), and adds a row per ledger kind for each
            // match. A row must pass every active filter, and an inactive filter lets all rows
            // through.
            int okresORownowazny = this.okres.okresO;

            String[] wybraneKontaTPK = null;

            // The account filter is built only for a stored or non-empty entered definition.
            // Otherwise wybraneKontaTPK stays null and no account filter applies.
            if (parametry.WyborKontMetoda.HasValue && (parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.WgDefinicji ||
                (parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.Wprowadzany && parametry.WyborKontWprowadzanyDefinicja != null && parametry.WyborKontWprowadzanyDefinicja.Length > 0)))
            {
                CntrlZarzadzanieRaportami cntrlRaporty = new CntrlZarzadzanieRaportami(this.upr, this.okres);
                DSWybKont dsKonta = new DSWybKont();

                if (parametry.WyborKontMetoda.HasValue && parametry.WyborKontMetoda.Value == WyborKontMetodaEnum.WgDefinicji)
                {
                    cntrlRaporty.DajKontaWgDefinicji(okresORownowazny, parametry.WyborKontSymbol, parametry.WyborKontSymbolPrywatny ? this.upr.Login : String.Empty, null, dsKonta.FKWyborKontRozwiniecie);
                }
                else
                {
                    cntrlRaporty.DajKontaWgDefinicji(okresORownowazny, parametry.WyborKontWprowadzanyDefinicja, null, dsKonta.FKWyborKontRozwiniecie);
                }

                // Only rows flagged ZDefinicji that have a KontoTPK count. Duplicates are removed
                // and the array is sorted for the BinarySearch in the loop below.
                wybraneKontaTPK = dsKonta.FKWyborKontRozwiniecie.Where(k => !k.IsKontoTPKNull() && !k.IsZDefinicjiNull() && k.ZDefinicji).Select(k => k.KontoTPK).Distinct().ToArray();
                Array.Sort(wybraneKontaTPK);
            }

            // The print methods pass false, so rows already in the value tables are kept and new
            // ones are added to them.
            if (wyczyscTabeleWartosci)
            {
                ds.RAP_FAKTUR_ROZL.Clear();
                ds.RAP_ZAPLAT_ROZL.Clear();
                ds.RAPORT_ROZL.Clear();
                ds.KSIEGOWO_ROZL.Clear();

                ds.RAP_FAKTUR.Clear();
                ds.RAP_ZAPLAT.Clear();
                ds.RAPORT.Clear();
                ds.KSIEGOWO.Clear();
            }


            // The document filter is loaded only for a stored definition or a non-empty entered
            // one.
            DSWybDok dsDok = null;
            if (parametry.WyborDokMetoda.HasValue && (parametry.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.WgDefinicji ||
                (parametry.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.Wprowadzany && parametry.WyborDokWprowadzanyDefinicja != null && parametry.WyborDokWprowadzanyDefinicja.Length > 0)))
            {
                dsDok = new DSWybDok();
                CntrlZarzadzanieRaportami cntrlRaporty = new CntrlZarzadzanieRaportami(this.upr, this.okres);
                if (parametry.WyborDokMetoda.Value == WyborDokumentowMetodaEnum.WgDefinicji)
                {
                    cntrlRaporty.DajDokumentyWgDefinicji(okresORownowazny, parametry.WyborDokSymbol, parametry.WyborDokSymbolPrywatny, true, dsDok.WyborDok);
                }
                else
                {
                    cntrlRaporty.DajDokumentyWgDefinicji(okresORownowazny, parametry.WyborDokWprowadzanyDefinicja, true, dsDok.WyborDok);
                }
            }

            // The settlement-object filter follows the same rule, stored definition or non-empty
            // entered one.
            DSWyborObEw dsObEW = null;
            if (parametry.WyborObEwMetoda.HasValue && (parametry.WyborObEwMetoda.Value == WyborObEwMetodaEnum.WgDefinicji ||
                (parametry.WyborObEwMetoda.Value == WyborObEwMetodaEnum.Wprowadzany && parametry.WyborObEwWprowadzanyDefinicja != null && parametry.WyborObEwWprowadzanyDefinicja.Length > 0)))
            {
                dsObEW = new DSWyborObEw();
                CntrlZarzadzanieRaportami cntrlRaporty = new CntrlZarzadzanieRaportami(this.upr, this.okres);
                if (parametry.WyborObEwMetoda.Value == WyborObEwMetodaEnum.WgDefinicji)
                {
                    cntrlRaporty.DajObEwWgDefinicji(parametry.WyborObEwSymbol, parametry.WyborObEwSymbolPrywatny, dsObEW.WyborObEw);
                }
                else
                {
                    cntrlRaporty.DajObEwWgDefinicji(parametry.WyborObEwWprowadzanyDefinicja, dsObEW.WyborObEw);
                }
            }

            foreach (DSKartotekiRozr.DaneDoKartotekiRow daneRow in ds.DaneDoKartoteki)
            {
                bool pasujeDoWyboru = true;
                if (dsDok != null)
                {
                    // Documents are matched by period, year, month and document number.
                    if (dsDok.WyborDok.FindByOkresORokMiesDowodNr(daneRow.okresO, daneRow.rok, daneRow.mies, daneRow.DowodNr) == null)
                    {
                        pasujeDoWyboru = false;
                    }
                }

                if (wybraneKontaTPK != null)
                {
                    // Relies on wybraneKontaTPK having been sorted above.
                    if (Array.BinarySearch(wybraneKontaTPK, daneRow.Konto) < 0)
                    {
                        pasujeDoWyboru = false;
                    }
                }

                if (dsObEW != null)
                {
                    // While this filter is active, a row without a dictionary symbol never passes.
                    if (daneRow.IsSySlowNull() || dsObEW.WyborObEw.FindBySySlowAnalityka(daneRow.SySlow, daneRow.Analityka) == null)
                    {
                        pasujeDoWyboru = false;
                    }
                }

                // CustPasuje is stored on the row, so DajDaneObrotyISalda and WyliczTabeleSum can
                // reuse the result without filtering again.
                daneRow.CustPasuje = pasujeDoWyboru;

                if (pasujeDoWyboru)
                {
                    // Rows that do not match stay in DaneDoKartoteki but produce no ledger rows.
                    WypelnijFunkcjeWgDanychWTabelachKartotekRozr(daneRow, ds, parametry);
                }
            }
        }

        /// <summary>
        /// For one settlement posting, loads the postings that settle it and adds one row per
        /// settling posting to each kind's ROZL table. Their amounts are replaced by the settled
        /// amounts and their balances are cleared. The work happens in a cloned DataSet, so the
        /// main kind tables are not touched.
        /// </summary>
        public void DajRDekretyRozliczajaceDlaKartotekiRozr(ParametryRozr parametry,
            Int32 okresORDekretu, Int32 rokRDekretu, Int32 miesRDekretu, String dowodNrRDekretu, Int32 nrPozycjiKsRDekretu, Int32 nrDekretuRDekretu, String zStronyRDekretu, Int32 nrPozycjiRozrRDekretu,
            DSKartotekiRozr ds)
        {
            DSUzgadnianieRozrachunkow dsRDekretyRozliczenia = new DSUzgadnianieRozrachunkow();
            StanNaDzienEnum stanNaDzien;
            // Year-month dating is read as booking dates. Any other unhandled kind throws
            // ArgumentOutOfRangeException.
            if (parametry.RodzajDat == RodzajDatRozrEnum.WgDatyKsiegowej)
            {
                stanNaDzien = StanNaDzienEnum.StanNaDzienKsiegowy;
            }
            else if (parametry.RodzajDat == RodzajDatRozrEnum.WgDatyOperacji)
            {
                stanNaDzien = StanNaDzienEnum.StanNaDzienOperacji;
            }
            else if (parametry.RodzajDat == RodzajDatRozrEnum.RokMiesiac)
            {
                stanNaDzien = StanNaDzienEnum.StanNaDzienKsiegowy;
            }
            else
            {
                throw new ArgumentOutOfRangeException("Nieobsłużony rodzaj dat: " + parametry.RodzajDat.ToString());
            }

            DateTime dataWzgledem;
            // Reference date for year-month dating: a missing start gives 1900-01-01, a month
            // below 1 the period start, a month above 12 the period end, and otherwise the later
            // of period start and the month's first day. Other kinds use 1900-01-01. Example: a
            // period starting in January with RokMiesiacOd month 3 gives 1 March.
            if (parametry.RodzajDat == RodzajDatRozrEnum.RokMiesiac)
            {
                if (!parametry.RokMiesiacOd.HasValue)
                {
                    dataWzgledem = new DateTime(1900, 1, 1);
                }
                else if (parametry.RokMiesiacOd.Value.Miesiac <  1)
                {
                    dataWzgledem = this.okres.dataOd;
                }
                else if (parametry.RokMiesiacOd.Value.Miesiac > 12)
                {
                    dataWzgledem = this.okres.dataDo;
                }
                else
                {
                    dataWzgledem = Math2.Max(this.okres.dataOd, parametry.RokMiesiacOd.Value.PoczatekMiesiaca);
                }

            }
            else
            {
                dataWzgledem = new DateTime(1900, 1, 1);
            }

            // Settlement rows are read as of StanNaDzien, or today when it is unset. The boolean
            // argument is passed as it stands.
            FKRDekretyRozliczenia.DajRDekretyRozliczeniaUzgadnianieRozrachunkowDlaRDekretu(okresORDekretu,
                rokRDekretu, miesRDekretu, dowodNrRDekretu, nrPozycjiKsRDekretu, nrDekretuRDekretu, zStronyRDekretu, nrPozycjiRozrRDekretu,
                stanNaDzien, dataWzgledem, parametry.StanNaDzien.GetValueOrDefault(DateTime.Today), true, dsRDekretyRozliczenia.FKRDekretyRozliczenia);

            CntrlZarzadzanieRaportami cntrlRaporty = new CntrlZarzadzanieRaportami(this.upr, this.okres);
            // Uses the kinds of the report function, not the ledger list used elsewhere, and only
            // these kinds are copied into the ROZL tables.
            String[] rodzRozr = cntrlRaporty.DajRodzajeRozr(parametry.FunkcjaSymbol).Select(r => r.Kod).ToArray();

            // Clone gives the same table structure without any rows, so the fill below works on
            // empty tables shaped like the main ones.
            DSKartotekiRozr dsProba = (DSKartotekiRozr)ds.Clone();

            RokMiesiac? rokMiesiacOd = parametry.RokMiesiacOd;
            RokMiesiac? rokMiesiacDo = parametry.RokMiesiacOd;
            // Missing year-month bounds are completed the same way as in DajDaneKartotekiRozr.
            if (parametry.RodzajDat == RodzajDatRozrEnum.RokMiesiac)
            {
                DajDomyslneWartosciRokMiesiacOdiRokMiesiacDoJezeliNull(ref rokMiesiacOd, ref rokMiesiacDo);
            }

            foreach (DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaRow uzgRow in dsRDekretyRozliczenia.FKRDekretyRozliczenia)
            {
                // Each settling posting starts from empty tables, so the rows copied further down
                // belong to it alone.
                dsProba.DaneDoKartoteki.Clear();
                dsProba.RAP_FAKTUR.Clear();
                dsProba.RAP_ZAPLAT.Clear();
                dsProba.RAPORT.Clear();
                dsProba.KSIEGOWO.Clear();

                // Loads the ledger row of the settling posting, identified by the key fields
                // carried in uzgRow.
                FKRDekrety.DajRDekretyDoKartotekiRozr(
                    (int)uzgRow.FKRdekretyOkresO,
                    parametry.OkresOd.GetValueOrDefault(this.okres.dataOd),
                    parametry.StanNaDzien.GetValueOrDefault(DateTime.Today),
                    parametry.RodzajDat,
                    rokMiesiacOd,
                    (int)uzgRow.FKRdekretyRok, (int)uzgRow.FKRdekretyMies, uzgRow.FKRdekretyDowodNr, (int)uzgRow.FKRdekretyNrPozycjiKs, (int)uzgRow.FKRdekretyNrDekretu, uzgRow.FKRdekretyZStrony, (int)uzgRow.FKRdekretyNrPozycjiRozr,
                    dsProba.DaneDoKartoteki);

                foreach (DSKartotekiRozr.DaneDoKartotekiRow danRow in dsProba.DaneDoKartoteki)
                {
                    // The amounts become the settled amounts, with the total equal to settled WN
                    // plus settled MA. On side WN the WN columns hold WN minus MA and the MA
                    // columns are zero, and on the other side it is the reverse. Example: settled
                    // WN 100 and MA 30 on side WN give total 130, WN 70 and MA 0.
                    danRow.DekretPln = uzgRow.RozliczonoWN + uzgRow.RozliczonoMA;
                    danRow.RozlPln = uzgRow.RozliczonoWN + uzgRow.RozliczonoMA;

                    danRow.DekretWal = uzgRow.RozliczonoWalWN + uzgRow.RozliczonoWalMA;
                    danRow.RozlWal = uzgRow.RozliczonoWalWN + uzgRow.RozliczonoWalMA;

                    if (uzgRow.FKRdekretyZStrony == "WN")
                    {
                        danRow.DekretPlnWN = uzgRow.RozliczonoWN - uzgRow.RozliczonoMA;
                        danRow.RozlPlnWN = uzgRow.RozliczonoWN - uzgRow.RozliczonoMA;

                        danRow.DekretWalWN = uzgRow.RozliczonoWalWN - uzgRow.RozliczonoWalMA;
                        danRow.RozlWalWN = uzgRow.RozliczonoWalWN - uzgRow.RozliczonoWalMA;

                        danRow.DekretPlnMA = 0;
                        danRow.RozlPlnMA = 0;
                        danRow.DekretWalMA = 0;
                        danRow.RozlWalMA = 0;
                    }
                    else
                    {
                        danRow.DekretPlnWN = 0;
                        danRow.RozlPlnWN = 0;
                        danRow.DekretWalWN = 0;
                        danRow.RozlWalWN = 0;

                        danRow.DekretPlnMA = uzgRow.RozliczonoMA - uzgRow.RozliczonoWN;
                        danRow.RozlPlnMA = uzgRow.RozliczonoMA - uzgRow.RozliczonoWN;
                        danRow.DekretWalMA = uzgRow.RozliczonoWalMA - uzgRow.RozliczonoWalWN;
                        danRow.RozlWalMA = uzgRow.RozliczonoWalMA - uzgRow.RozliczonoWalWN;
                    }


                    // Balances are cleared, so the balance columns of the copied rows stay empty.
                    danRow.SetSaldoPlnNull();
                    danRow.SetSaldoPlnWNNull();
                    danRow.SetSaldoPlnMANull();
                    danRow.SetSaldoWalNull();
                    danRow.SetSaldoWalWNNull();
                    danRow.SetSaldoWalMANull();

                    DSKartotekiRozr.FKViewObiektyRozrachunkoweRow obRozrRow = null;

                    // The settlement object is looked up in the main DataSet, which
                    // DajDaneKartotekiRozr filled.
                    if (!danRow.IsAnalitykaNull() && !danRow.IsSySlowNull())
                    {
                        obRozrRow = ds.FKViewObiektyRozrachunkowe.FindByOkresOSyAnalSySlow(danRow.okresO, danRow.Analityka, danRow.SySlow);
                    }

                    // The key fields written to the rows are those of the posting given by the
                    // caller, not of the settling posting, so every copied row carries the key of
                    // the posting being settled.
                    this.WypelnijFunkcjeWgDanychWTabelachKartotekRozr((short)okresORDekretu, (short)rokRDekretu, (short)miesRDekretu, dowodNrRDekretu, (short)nrPozycjiKsRDekretu, (short)nrDekretuRDekretu, zStronyRDekretu, (short)nrPozycjiRozrRDekretu, danRow, obRozrRow, dsProba, parametry);
                    foreach (String rozrR in rodzRozr)
                    {
                        // Rows are read from the clone's kind table and copied into the main
                        // DataSet's ROZL table of the same kind.
                        DataTable dtTabRozr = dsProba.DajTabeleDlaRodzajuRozr(rozrR);
                        DataTable dtTabRozrRozl = ds.DajTabeleRozlDlaRodzajuRozr(rozrR);
                        foreach (DataRow wiersz in dtTabRozr.Rows)
                        {
                            DataRow wierszNowy = dtTabRozrRozl.NewRow();
                            Infra.Bazy.Narzedzia.KopiujWiersz(wiersz, wierszNowy);
                            // Each copied row gets a fresh GUID. The column name is taken from
                            // RAP_FAKTUR_ROZL and used for every kind's ROZL table.
                            wierszNowy[ds.RAP_FAKTUR_ROZL.CustGuidColumn.ColumnName] = Guid.NewGuid().ToString();
                            dtTabRozrRozl.Rows.Add(wierszNowy);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the sort used by the ledger views: ExprSumaCalkowita first, then the user's
        /// columns with that column and the sum-level column removed, and the sum level last.
        /// Example: a user sort on column 230 gives ExprSumaCalkowita, then 230 with its direction,
        /// then CustPoziomSumy.
        /// </summary>
        public String DajSortowanieDoZastosowania(String sortString)
        {
            // A throwaway DataSet, created only to read column names.
            DSKartotekiRozr ds = new DSKartotekiRozr();

            String r = ds.RAP_FAKTUR.ExprSumaCalkowitaColumn.ColumnName;
            if (!String.IsNullOrEmpty(sortString))
            {
                KolumnaSortowania[] kolSort = SortZlozonyNarzedzia.DajKolumnySortowaniaZSortStringa(sortString);
                kolSort = (from k in kolSort
                           where k.Nazwa != ds.RAP_FAKTUR.ExprSumaCalkowitaColumn.ColumnName && k.Nazwa != ds.RAP_FAKTUR.CustPoziomSumyColumn.ColumnName
                           select k).ToArray();
                r += "," + SortZlozonyNarzedzia.DajSortStringBindingSource(kolSort);
            }
            // With the sum level last, among rows with equal keys the data rows (level 0) sort
            // before the sum rows, because sum rows copy the key values of the last row in their
            // group.
            r += "," + ds.RAP_FAKTUR.CustPoziomSumyColumn.ColumnName;

            return r;
        }

        /// <summary>
        /// Returns true when the sort names only columns the template offers. Otherwise it replaces
        /// the sort with one over all template function columns and returns false.
        /// </summary>
        public bool SprawdzIPoprawSortStringWgWzorcaPrezentacji(ParametryRozr parametry, String rodzajRozr, ref String sortString)
        {
            KolumnaSortowania[] wszystkieKolumny = DajKolumnyWzorcaJakoKolumnySort(parametry, rodzajRozr);

            bool poprawny = SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(sortString, wszystkieKolumny);
            if (poprawny)
            {
                return true;
            }
            else
            {
                sortString = SortZlozonyNarzedzia.DajSortStringBindingSource(wszystkieKolumny);
                return false;
            }
        }

        /// <summary>
        /// Lists every function used by the template's columns as a sort column named by its
        /// number. It does this by building the template columns on an empty DataSet and reading
        /// their function lists.
        /// </summary>
        public KolumnaSortowania[] DajKolumnyWzorcaJakoKolumnySort(ParametryRozr parametry, String rodzajRozr)
        {
            CntrlZarzadzanieRaportami cntrlRaporty = new CntrlZarzadzanieRaportami(this.upr, this.okres);
            DSUporzadkowanieRozr dsUporzadkowanie = new DSUporzadkowanieRozr();
            cntrlRaporty.DajRozrFunkcjeDoUporzadkowania(null, dsUporzadkowanie.FKRozrachunkiFunkcje);


            // An empty DataSet leaves the real tables untouched. If the kind has no template, no
            // dynamic columns exist and the result is empty.
            DSKartotekiRozr dsDummy = new DSKartotekiRozr();
            this.UtworzKolumnyKartotekiRozrWgWzorca(parametry, dsDummy, rodzajRozr);

            List<KolumnaSortowania> wszystkieKolumny = new List<KolumnaSortowania>();
            foreach (DataColumn c in dsDummy.DajTabeleDlaRodzajuRozr(rodzajRozr).Columns)
            {
                if (c.ExtendedProperties.ContainsKey(DSKartotekiRozr.KluczKolumnaDynamiczna))
                {
                    short[] funkcje = (short[])c.ExtendedProperties[DSKartotekiRozr.KluczFunkcje];
                    for (int i = 0; i < funkcje.Length; i++)
                    {
                        short nrFunkcji = funkcje[i];
                        // The display name comes from the ordering function list, matched on kind
                        // and function number.
                        DSUporzadkowanieRozr.FKRozrachunkiFunkcjeRow funkRow = dsUporzadkowanie.FKRozrachunkiFunkcje.FirstOrDefault(f => f.WzrRozrRodz == rodzajRozr && f.NrFunkcji == nrFunkcji);
                        wszystkieKolumny.Add(new KolumnaSortowania()
                        {
                            Nazwa = funkRow.NrFunkcji.ToString(),
                            WyswietlanaNazwa = funkRow.RozrFunFunkcjaNz
                        });

                    }
                }
            }
            return wszystkieKolumny.ToArray();
        }


        /// <summary>
        /// Sorts the kind's default view and adds subtotal rows. An extra filter is ANDed with the
        /// current one only while the sums are computed, and the original filter is restored
        /// afterwards.
        /// </summary>
        public void ZastosujUporzadkowanieIDodatkoweSumyRozr(ParametryRozr parametry, DSKartotekiRozr ds, String rodzajRozr, bool usunPoprzednieSumy, String dodatkowyFiltr = null)
        {
            DataTable kartRozrTab = ds.DajTabeleDlaRodzajuRozr(rodzajRozr);

            if (usunPoprzednieSumy)
            {
                // Removes sum rows from an earlier run, which WyliczSumy would otherwise leave
                // next to the new ones.
                UsunSumy(ds, rodzajRozr);
            }

            CntrlZarzadzanieRaportami cntrlRaporty = new CntrlZarzadzanieRaportami(this.upr, this.okres);
            String sortString = cntrlRaporty.DajStosowaneUporzadkowanieRozrZParametrow(parametry, rodzajRozr);
            // An invalid stored sort is replaced through the ref argument by one over all template
            // columns, so the return value is not needed here.
            SprawdzIPoprawSortStringWgWzorcaPrezentacji(parametry, rodzajRozr, ref sortString);


            sortString = DajSortowanieDoZastosowania(sortString);

            // WyliczSumy reads this view's order to find group boundaries, so the sort has to be
            // set first.
            kartRozrTab.DefaultView.Sort = sortString;

            String oryginalnyFiltr = kartRozrTab.DefaultView.RowFilter;
            if (!String.IsNullOrEmpty(dodatkowyFiltr))
            {
                if (!String.IsNullOrEmpty(oryginalnyFiltr))
                {
                    // Both filters are wrapped in parentheses so that an OR inside either of them
                    // keeps its meaning.
                    kartRozrTab.DefaultView.RowFilter = "(" + oryginalnyFiltr + ") AND (" + dodatkowyFiltr + ")";
                }
                else
                {
                    kartRozrTab.DefaultView.RowFilter = dodatkowyFiltr;
                }
            }

            // Sum rows are built only from rows visible through the temporary filter.
            WyliczSumy(ds, rodzajRozr, parametry);

            // Restored after the sums, so the extra filter only decided which rows were summed.
            kartRozrTab.DefaultView.RowFilter = oryginalnyFiltr;
        }

        /// <summary>
        /// Deletes every row whose sum level is above zero. Walking backwards keeps the indexes of
        /// rows not yet visited valid while rows are removed.
        /// </summary>
        public void UsunSumy(DSKartotekiRozr ds, String rodzajRozr)
        {
            DataTable kartRozrTab = ds.DajTabeleDlaRodzajuRozr(rodzajRozr);
            String poziomSumyNazwaKol = ds.RAP_FAKTUR.CustPoziomSumyColumn.ColumnName;


            for (int i = kartRozrTab.Rows.Count-1; i >= 0; i--)
            {
                DataRow wiersz = kartRozrTab.Rows[i];

                // Data rows have level 0, and a null level is treated as a data row and kept.
                if (!wiersz.IsNull(poziomSumyNazwaKol) && (int)wiersz[poziomSumyNazwaKol] > 0)
                {
                    kartRozrTab.Rows.RemoveAt(i);
                }
            }
        }


        /// <summary>
        /// Adds subtotal rows at the columns chosen as breaks. It walks the visible data rows in
        /// view order and keeps running sums per break column and per currency. When the sort key
        /// changes it writes sum rows for the changed column and every deeper break, innermost
        /// first.
        /// </summary>
        public void WyliczSumy(DSKartotekiRozr ds, String rodzajRozr, ParametryRozr parametry)
        {
            String kolumnaPoziomSumNazwa = ds.RAP_FAKTUR.CustPoziomSumyColumn.ColumnName;
            String kolumnaKontoTPKNazwa = ds.RAP_FAKTUR.CustKontoColumn.ColumnName;

            // When the currency function column is in the template, totals are kept apart per
            // currency, otherwise all rows share one empty currency key.
            bool funkcjaSyWalutyWykorzystana = CzyWykorzystanoFunkcje(ds, rodzajRozr, short.Parse(KolumnaFunkcjaSyWaluty));

            // With no break columns chosen there is nothing to do.
            if (parametry.DodatkoweSumyNrKolumn(rodzajRozr) == null || parametry.DodatkoweSumyNrKolumn(rodzajRozr).Length == 0)
            {
                return;
            }

            // Only rows of selected accounts are summed, and with no selected account no sums are
            // made.
            String[] wybraneKont = DajWybraneKonta(ds);
            if (wybraneKont == null || wybraneKont.Length == 0)
            {
                return;
            }

            DataTable kartRozrTab = ds.DajTabeleDlaRodzajuRozr(rodzajRozr);
            String oryginalneUporzadkowanie = kartRozrTab.DefaultView.Sort;
            // Sort keys without the sum level and ExprSumaCalkowita. A position in this array is
            // the nesting depth of a break.
            String[] kolumnySortowania = (from k in SortZlozonyNarzedzia.DajKolumnySortowaniaZSortStringa(oryginalneUporzadkowanie)
                                          where k.Nazwa != kolumnaPoziomSumNazwa && k.Nazwa != ds.RAP_FAKTUR.ExprSumaCalkowitaColumn.ColumnName
                                          select k.Nazwa).ToArray();

            // Functions that may be summed for this kind, read from the function definitions.
            short[] kolumnyDoSumyInneNiz = DajKolumnyKtoreMoznaSumowacDodatkoweSumy(rodzajRozr);
            if (!funkcjaSyWalutyWykorzystana)
            {
                //bo tylko wtedy, jak jest syWaluty, to beda kolumny z tymi wartosciami
                kolumnyDoSumyInneNiz = kolumnyDoSumyInneNiz.Except(DajKolumnyZWartosciamiWalutowymi()).ToArray();
            }

            // Function numbers as strings, because they double as column names.
            String[] kolumnyDoSumyBezWalutowychInneNiz = (from k in kolumnyDoSumyInneNiz select k.ToString()).ToArray();

            // Break positions: the index of each chosen column among the sort keys, sorted for
            // BinarySearch. Example: sort keys 20, 30, 200 with chosen column 30 give index 1.
            int[] indeksyKolumnDoDodSum = (from k in parametry.DodatkoweSumyNrKolumn(rodzajRozr) select kolumnySortowania.FirstIndexOf(kolSort => kolSort == k)).ToArray();
            Array.Sort(indeksyKolumnDoDodSum);

            object[] wartosciKluczySortowania = new object[kolumnySortowania.Length];
            object[] wartosciKluczySortowaniaWierszNastepny = new object[kolumnySortowania.Length];
            // Running sums: break position, then currency key, then column, then the accumulated
            // value.
            Dictionary<int, Dictionary<String, Dictionary<String, Decimal>>> sumyDoStworzenia = new Dictionary<int, Dictionary<string, Dictionary<string, decimal>>>();

            for (int j = 0; j < wartosciKluczySortowania.Length; j++)
            {
                if (Array.BinarySearch(indeksyKolumnDoDodSum, j) >= 0)
                {
                    sumyDoStworzenia.Add(j, new Dictionary<string, Dictionary<string, decimal>>());
                }
            }

            // Visible rows in view order, keeping data rows (level 0) of selected accounts. The
            // cast to int needs a non-null level on every visible row.
            DataRow[] wierszeWed = (from DataRowView d in kartRozrTab.DefaultView.Cast<DataRowView>() select d.Row).Where( a =>
                (int)a[kolumnaPoziomSumNazwa] == 0 && Array.BinarySearch( wybraneKont, (String)a[kolumnaKontoTPKNazwa]) >= 0
                ).ToArray();

            for (int i = 0; i < wierszeWed.Length; i++)
            {
                DataRow wiersz = wierszeWed[i];

                String walutaPrefiks;
                if (funkcjaSyWalutyWykorzystana)
                {
                    walutaPrefiks = wiersz.IsNull(KolumnaFunkcjaSyWaluty) ? "" : (String)wiersz[KolumnaFunkcjaSyWaluty];
                }
                else
                {
                    walutaPrefiks = "";
                }

                // Keys of the first row are read once. Later rows reuse the next-row keys read on
                // the previous pass instead of reading them again.
                if (i == 0)
                {
                    WypelnijWartosciKluczaSortowaniaDoSum(wiersz, kolumnySortowania, wartosciKluczySortowania);
                }
                else
                {
                    Array.Copy(wartosciKluczySortowaniaWierszNastepny, wartosciKluczySortowania, wartosciKluczySortowania.Length);
                }

                for (int j = 0; j < wartosciKluczySortowania.Length; j++)
                {
                    if (Array.BinarySearch(indeksyKolumnDoDodSum, j) >= 0)
                    {
                        Dictionary<string, Dictionary<string, decimal>> dictNaKlucz = sumyDoStworzenia[j];

                        Dictionary<String, Decimal> dictNaWalutaPrefiks;
                        // A currency seen for the first time at this break gets a fresh set of
                        // running sums, with every column at 0.
                        if (!dictNaKlucz.ContainsKey(walutaPrefiks))
                        {
                            Dictionary<String, Decimal> dTmp = new Dictionary<string, decimal>();
                            foreach (String k in kolumnyDoSumyBezWalutowychInneNiz)
                            {
                                dTmp.Add(k, 0);
                            }
                            dictNaKlucz.Add(walutaPrefiks, dTmp);
                        }
                        dictNaWalutaPrefiks = dictNaKlucz[walutaPrefiks];

                        foreach (String kNazwa in kolumnyDoSumyBezWalutowychInneNiz)
                        {
                            if (!wiersz.IsNull(kNazwa))
                            {
                                // The value goes through its text and Decimal.Parse in the current
                                // culture, which round-trips decimal values.
                                dictNaWalutaPrefiks[kNazwa] += Decimal.Parse(wiersz[kNazwa].ToString());
                            }
                        }
                    }
                }

                // Keys of the following row are loaded to decide whether a group ends at this row.
                DataRow wierszNastepny = null;
                if (i < wierszeWed.Length - 1)
                {
                    wierszNastepny = wierszeWed[i + 1];
                    WypelnijWartosciKluczaSortowaniaDoSum(wierszNastepny, kolumnySortowania, wartosciKluczySortowaniaWierszNastepny);
                }

                // On the last row there is no next row and the start index stays 0, so every break
                // closes.
                int zmienionyIndeksPrefiksu = 0;
                // Otherwise the first differing key position closes its break and every deeper
                // one. Example: keys (A, X) then (A, Y) close only position 1, while (A, X) then
                // (B, X) close positions 1 and 0.
                if (wierszNastepny == null || CzyJestZmianaWartosci(wartosciKluczySortowania, wartosciKluczySortowaniaWierszNastepny, out zmienionyIndeksPrefiksu))
                {
                    // Innermost break first. The level is the key count minus j, so with two keys
                    // the inner break gets level 1 and the outer level 2, and sorting by level
                    // puts the inner sum first.
                    for (int j = wartosciKluczySortowania.Length - 1; j >= zmienionyIndeksPrefiksu; j--)
                    {
                        if (Array.BinarySearch(indeksyKolumnDoDodSum, j) >= 0)
                        {
                            Dictionary<string, Dictionary<string, decimal>> dictNaKlucz = sumyDoStworzenia[j];
                            foreach (String walutaKlucz in dictNaKlucz.Keys)
                            {
                                Dictionary<String, Decimal> dictNaWalutaPrefiks = dictNaKlucz[walutaKlucz];

                                //jezeli wszystkie sa zerami to nie tworzymy sumy
                                int sprNiezerowe = 0;
                                for (; sprNiezerowe < kolumnyDoSumyBezWalutowychInneNiz.Length; sprNiezerowe++)
                                {
                                    String kNazwa = kolumnyDoSumyBezWalutowychInneNiz[sprNiezerowe];
                                    if (dictNaWalutaPrefiks[kNazwa] != 0)
                                    {
                                        break;
                                    }
                                }

                                // sprNiezerowe below the length means a non-zero running sum was
                                // found, so a sum row is written.
                                if (sprNiezerowe != kolumnyDoSumyBezWalutowychInneNiz.Length)
                                {
                                    // The sum row gets an empty name and the currency key, without
                                    // zero filling.
                                    DataRow sumaRow = StworzWierszSumy(ds, rodzajRozr, wartosciKluczySortowania.Length - j, "", walutaKlucz, false);
                                    // Every sort key value of the last row in the group is copied,
                                    // including keys deeper than the break.
                                    foreach (String kNazwa in kolumnySortowania)
                                    {
                                        if (!wiersz.IsNull(kNazwa))
                                        {
                                            sumaRow[kNazwa] = wiersz[kNazwa];
                                        }
                                    }
                                    foreach (String kNazwa in kolumnyDoSumyBezWalutowychInneNiz)
                                    {
                                        sumaRow[kNazwa] = dictNaWalutaPrefiks[kNazwa];
                                        // Reset after writing, so the next group at this break
                                        // starts from zero.
                                        dictNaWalutaPrefiks[kNazwa] = 0;
                                    }

                                    // Functions whose template columns must be refreshed: the sort
                                    // keys up to the break, the summed functions, and the currency
                                    // function last.
                                    String[] kolumnyPrezentacyjneZFunkcKtorychUzyto = new String[j + 1 + kolumnyDoSumyBezWalutowychInneNiz.Length + 1];
                                    Array.Copy(kolumnySortowania, kolumnyPrezentacyjneZFunkcKtorychUzyto, j + 1);
                                    Array.Copy(kolumnyDoSumyBezWalutowychInneNiz, 0, kolumnyPrezentacyjneZFunkcKtorychUzyto, j + 1, kolumnyDoSumyBezWalutowychInneNiz.Length);
                                    kolumnyPrezentacyjneZFunkcKtorychUzyto[kolumnyPrezentacyjneZFunkcKtorychUzyto.Length - 1] = KolumnaFunkcjaSyWaluty;

                                    // Refreshes only template columns built from these functions,
                                    // so other template columns stay empty on the sum row.
                                    PrzepiszWartosciDoKolumnZWzorca(sumaRow, kolumnyPrezentacyjneZFunkcKtorychUzyto);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first position where the two key arrays differ, or -1 when none does.
        /// Object.Equals is used, so two nulls count as equal.
        /// </summary>
        private bool CzyJestZmianaWartosci(object[] wartosci1, object[] wartosci2, out int indeksZmiany)
        {
            for (int i = 0; i < wartosci1.Length; i++)
            {
                object obiekt1 = wartosci1[i];
                object obiekt2 = wartosci2[i];
                if (!Object.Equals(obiekt1, obiekt2))
                {
                    indeksZmiany = i;
                    return true;
                }
            }
            indeksZmiany = -1;
            return false;
        }

        /// <summary>
        /// Fills wartosci in place. DBNull is stored as null, so it compares equal to another null
        /// key in CzyJestZmianaWartosci.
        /// </summary>
        private void WypelnijWartosciKluczaSortowaniaDoSum(DataRow dane, String[] kolumnySort, object[] wartosci)
        {
            for (int i = 0; i < kolumnySort.Length; i++)
            {
                String kolNaz = kolumnySort[i];
                if (dane.IsNull(kolNaz))
                {
                    wartosci[i] = null;
                }
                else
                {
                    wartosci[i] = dane[kolNaz];
                }
            }
        }

        /// <summary>
        /// True when any template column of the kind uses the function. Columns that are not
        /// template-driven are ignored.
        /// </summary>
        public bool CzyWykorzystanoFunkcje(DSKartotekiRozr ds, String rodzajRozr, short nrFunkcji)
        {
            DataTable dtTab = ds.DajTabeleDlaRodzajuRozr(rodzajRozr);
            bool wystapienie = false;

            foreach (DataColumn wd in dtTab.Columns)
            {
                if (wd.ExtendedProperties.ContainsKey(DSKartotekiRozr.KluczKolumnaDynamiczna))
                {
                    short[] funkcje = (short[])wd.ExtendedProperties[DSKartotekiRozr.KluczFunkcje];
                    if (funkcje.Contains(nrFunkcji))
                    {
                        wystapienie = true;
                        break;
                    }
                }
            }
            return wystapienie;
        }

        /// <summary>
        /// Concatenates the function numbers of all template columns, keeping duplicates.
        /// </summary>
        public short[] DajWykorzystaneFunkcje(DSKartotekiRozr ds, String rodzajRozr)
        {
            List<Int16> wystapienie = new List<Int16>();

            foreach (DataColumn wd in ds.DajTabeleDlaRodzajuRozr(rodzajRozr).Columns)
            {
                if (wd.ExtendedProperties.ContainsKey(DSKartotekiRozr.KluczKolumnaDynamiczna))
                {
                    short[] funkcje = (short[])wd.ExtendedProperties[DSKartotekiRozr.KluczFunkcje];
                    wystapienie.AddRange(funkcje);
                }
            }
            return wystapienie.ToArray();
        }

        /// <summary>
        /// Returns an empty array for a column that is not template-driven.
        /// </summary>
        public short[] DajWykorzystaneFunkcje(DataColumn col)
        {
            List<Int16> wystapienie = new List<Int16>();

            if (col.ExtendedProperties.ContainsKey(DSKartotekiRozr.KluczKolumnaDynamiczna))
            {
                short[] funkcje = (short[])col.ExtendedProperties[DSKartotekiRozr.KluczFunkcje];
                wystapienie.AddRange(funkcje);
            }

            return wystapienie.ToArray();
        }

        /// <summary>
        /// Function numbers the definitions mark as summable for the kind. They are loaded again on
        /// each call.
        /// </summary>
        public short[] DajKolumnyKtoreMoznaSumowacDodatkoweSumy(String rodzajRozr)
        {
            DSUporzadkowanieRozr dsFunk = new DSUporzadkowanieRozr();
            FKRozrachunkiFunkcje.DajFunkcjeDoSumowania(rodzajRozr, dsFunk.FKRozrachunkiFunkcje);

            return (from k in dsFunk.FKRozrachunkiFunkcje
                    select k.NrFunkcji).ToArray();
        }

        /// <summary>
        /// Names of template columns that use at least one of the given functions.
        /// </summary>
        public String[] DajKolumnyPrezentacyjneZFunkcjami(DSKartotekiRozr ds, String rodzajRozr, short[] funkcje)
        {
            List<String> kolumny = new List<String>();
            foreach (DataColumn wd in ds.DajTabeleDlaRodzajuRozr(rodzajRozr).Columns)
            {
                if (wd.ExtendedProperties.ContainsKey(DSKartotekiRozr.KluczKolumnaDynamiczna))
                {
                    short[] funkcjeWgWd = (short[])wd.ExtendedProperties[DSKartotekiRozr.KluczFunkcje];
                    if (funkcje.Intersect(funkcjeWgWd).Any())
                    {
                        kolumny.Add(wd.ColumnName);
                    }
                }
            }

            return kolumny.ToArray();
        }

        /// <summary>
        /// Fixed list of function numbers treated as currency amounts. It matches the
        /// currency-amount cases 300 to 380 in the fill switch.
        /// </summary>
        public short[] DajKolumnyZWartosciamiWalutowymi()
        {
            short[] zWartosciamiWalutowymi = new short[] { 300, 310, 320, 330, 340, 350, 360, 370, 380 };

            return zWartosciamiWalutowymi;
        }

        /// <summary>
        /// tworzy wiersz sumy.
        /// </summary>
        /// <param name="ds">Dataset.</param>
        /// <param name="rodzajRozr">Symbol rodzaju rozrachunku.</param>
        /// <param name="poziomSumy">Poziom sumy.</param>
        /// <param name="nazwaSumy">Nazwa sumy.</param>
        /// <param name="syWaluty">Symbol waluty.</param>
        /// <param name="wstawZera">Czy wstawiac zera dla decymal nulli.</param>
        /// <returns>Wiersz tabeli.</returns>
        public DataRow StworzWierszSumy(DSKartotekiRozr ds, String rodzajRozr, int poziomSumy, String nazwaSumy, String syWaluty, bool wstawZera)
        {
            // Creates a sum row in the kind's table: sum level, name, empty account, the currency
            // in both currency columns, zeroed key fields and a fresh GUID as document number.
            DataRow sumaRow = null;
            DataTable dtKartoteki = ds.DajTabeleDlaRodzajuRozr(rodzajRozr);

            sumaRow = dtKartoteki.NewRow();
            sumaRow[ds.RAP_FAKTUR.CustPoziomSumyColumn.ColumnName] = poziomSumy;
            sumaRow[ds.RAP_FAKTUR.CustNazwaSumyColumn.ColumnName] = nazwaSumy;
            sumaRow[ds.RAP_FAKTUR.CustKontoColumn.ColumnName] = "";
            sumaRow[ds.RAP_FAKTUR.CustSyWalutyColumn.ColumnName] = syWaluty;
            sumaRow[KolumnaFunkcjaSyWaluty] = syWaluty;
            sumaRow[ds.RAP_FAKTUR.CustOkresOColumn.ColumnName] = (Int16)0;
            sumaRow[ds.RAP_FAKTUR.CustRokColumn.ColumnName] = (Int16)0;
            sumaRow[ds.RAP_FAKTUR.CustMiesColumn.ColumnName] = (Int16)0;
            sumaRow[ds.RAP_FAKTUR.CustDowodNrColumn.ColumnName] = Guid.NewGuid();
            sumaRow[ds.RAP_FAKTUR.CustNrPozycjiKsColumn.ColumnName] = (Int16)0;
            sumaRow[ds.RAP_FAKTUR.CustNrDekretuColumn.ColumnName] = (Int16)0;
            sumaRow[ds.RAP_FAKTUR.CustZStronyColumn.ColumnName] = (Int16)0;
            sumaRow[ds.RAP_FAKTUR.CustNrPozycjiRozrColumn.ColumnName] = (Int16)0;

            // The row is added before zero filling, so it already sits in the table when the zeros
            // are written.
            dtKartoteki.Rows.Add(sumaRow);

            // With wstawZera every decimal column still null becomes 0, so the sum row shows zeros
            // instead of blanks.
            if (wstawZera)
            {
                Type typ = typeof(Decimal);
                foreach (DataColumn col in dtKartoteki.Columns)
                {
                    if (col.DataType == typ && sumaRow.IsNull(col))
                    {
                        sumaRow[col] = 0;
                    }
                }
            }

            return sumaRow;
        }

        /// <summary>
        /// Wypelnienie funkcji : daneWgKartotekRozr,
        /// </summary>
        /// <param name="daneRow">Wiersz rozrachunków.</param>
        /// <param name="ds">Dataset.</param>
        private void WypelnijFunkcjeWgDanychWTabelachKartotekRozr(DSKartotekiRozr.DaneDoKartotekiRow daneRow, DSKartotekiRozr ds, ParametryRozr parametry)
        {
            // Looks up the settlement object for the row, which needs both analytic and dictionary
            // symbol, then delegates with the row's own key fields.
            DSKartotekiRozr.FKViewObiektyRozrachunkoweRow daneObiektuRozr = null;
            if (!daneRow.IsAnalitykaNull() && !daneRow.IsSySlowNull())
            {
                daneObiektuRozr = ds.FKViewObiektyRozrachunkowe.FindByOkresOSyAnalSySlow(daneRow.okresO, daneRow.Analityka, daneRow.SySlow);
            }

            this.WypelnijFunkcjeWgDanychWTabelachKartotekRozr(daneRow.okresO, daneRow.rok, daneRow.mies, daneRow.DowodNr, daneRow.NrPozycjiKs, daneRow.NrDekretu, daneRow.ZStrony, daneRow.NrPozycjiRozr, daneRow, daneObiektuRozr, ds, parametry);
        }

        /// <summary>
        /// Adds one row per ledger kind for the data row: key and bookkeeping columns from the
        /// arguments, then each marked function column from its matching field, and finally the
        /// template columns computed from those.
        /// </summary>
        private void WypelnijFunkcjeWgDanychWTabelachKartotekRozr(Int16 okresO, Int16 rok, Int16 mies, String dowodNr, Int16 nrPozycjiKs, Int16 nrDekretu, String zStrony, Int16 nrPozycjiRozr, DSKartotekiRozr.DaneDoKartotekiRow daneRow, DSKartotekiRozr.FKViewObiektyRozrachunkoweRow daneObiektuRozr, DSKartotekiRozr ds, ParametryRozr parametry)
        {
            CntrlZarzadzanieRaportami cntrlRaporty = new CntrlZarzadzanieRaportami(this.upr, this.okres);

            // Each kind gets its own new row, so one data row shows up once in every kind table.
            foreach (KodOpis koWzRozr in cntrlRaporty.DajRodzajeRozrKartotekaRozr())
            {
                String rozr = koWzRozr.Kod;
                DataTable dtTab = ds.DajTabeleDlaRodzajuRozr(rozr);
                DataRow row = dtTab.NewRow();

                row[ds.RAP_FAKTUR.CustKontoColumn.ColumnName] = daneRow.Konto;
                // Level 0 marks a data row for the sum logic.
                row[ds.RAP_FAKTUR.CustPoziomSumyColumn.ColumnName] = 0;
                row[ds.RAP_FAKTUR.CustOkresOColumn.ColumnName] = okresO;
                row[ds.RAP_FAKTUR.CustRokColumn.ColumnName] = rok;
                row[ds.RAP_FAKTUR.CustMiesColumn.ColumnName] = mies;
                row[ds.RAP_FAKTUR.CustDowodNrColumn.ColumnName] = dowodNr;
                row[ds.RAP_FAKTUR.CustNrPozycjiKsColumn.ColumnName] = nrPozycjiKs;
                row[ds.RAP_FAKTUR.CustNrDekretuColumn.ColumnName] = nrDekretu;
                row[ds.RAP_FAKTUR.CustZStronyColumn.ColumnName] = zStrony;
                row[ds.RAP_FAKTUR.CustNrPozycjiRozrColumn.ColumnName] = nrPozycjiRozr;
                row[ds.RAP_FAKTUR.CustSyWalutyColumn.ColumnName] = daneRow.SyWalRozl;
                row[ds.RAP_FAKTUR.CustIleRozl1Column.ColumnName] = daneRow.IleRozl1;
                row[ds.RAP_FAKTUR.CustIleRozl2Column.ColumnName] = daneRow.IleRozl2;
                // The date column follows the dating kind: DowodDtSporzadzenia for booking dates
                // and DowodDtOperacji for operation dates. Year-month dating leaves it empty.
                if (parametry.RodzajDat == RodzajDatRozrEnum.WgDatyKsiegowej)
                {
                    if (!daneRow.IsDowodDtSporzadzeniaNull())
                    {
                        row[ds.RAP_FAKTUR.CustDataWgRodzajColumn.ColumnName] = daneRow.DowodDtSporzadzenia;
                    }
                }
                else if (parametry.RodzajDat == RodzajDatRozrEnum.WgDatyOperacji)
                {
                    if (!daneRow.IsDowodDtOperacjiNull())
                    {
                        row[ds.RAP_FAKTUR.CustDataWgRodzajColumn.ColumnName] = daneRow.DowodDtOperacji;
                    }
                }


                // Only columns marked as function columns are filled, and the column name is the
                // function number.
                foreach (DataColumn kol in dtTab.Columns)
                {
                    if (kol.ExtendedProperties.ContainsKey(DSKartotekiRozr.KluczKolumnaFunkcji))
                    {
                        String kolNazwa = kol.ColumnName;
                        switch (kolNazwa)
                        {
                            case "10":
                                // The continue moves to the next column of the foreach, not out of
                                // the switch, so a null field leaves the cell DBNull. A function
                                // number with no case is left empty too.
                                if (daneRow.IsOkresOpisNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.OkresOpis;
                                break;
                            case "20":
                                row[kol] = daneRow.SyRejestru;
                                break;
                            case "30":
                                row[kol] = daneRow.DowodNr;
                                break;
                            case "40":
                                if (daneRow.IsDowodDtSporzadzeniaNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.DowodDtSporzadzenia;
                                break;
                            case "50":
                                if (daneRow.IsNrRDekretuOpisNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.NrRDekretuOpis;
                                break;
                            case "60":
                                row[kol] = daneRow.ZStrony;
                                break;
                            case "70":
                                if (daneRow.IsRozrachunekNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.Rozrachunek;
                                break;
                            case "80":
                                if (daneRow.IsSyRozrachTranNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.SyRozrachTran;
                                break;
                            case "90":
                                if (daneRow.IsKontoNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.Konto;
                                break;
                            case "100":
                                if (daneRow.IsNzKontaParentNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.NzKontaParent;
                                break;
                            case "110":
                                if (daneRow.IsKthNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.Kth;
                                break;
                            case "120":
                                if (daneRow.IsNzKthNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.NzKth;
                                break;

                            case "121":
                                // Name, NIP and address come from the settlement object, and they
                                // stay empty when no object was found.
                                if (daneObiektuRozr == null || daneObiektuRozr.IsNzPelnaNull())
                                {
                                    continue;
                                }
                                row[kol] = daneObiektuRozr.NzPelna.Trim();
                                break;

                            case "125":
                                if (daneObiektuRozr == null || daneObiektuRozr.IsNIPNull())
                                {
                                    continue;
                                }
                                row[kol] = daneObiektuRozr.NIP;
                                break;

                            case "129":
                                if (daneObiektuRozr == null)
                                {
                                    continue;
                                }
                                {
                                    // Address: town (or postal town), postcode, street, and house
                                    // number with "/flat" only when a house number exists. Parts
                                    // are separated by spaces and the trailing space is trimmed.
                                    // Example: town A, code 00-001, street B, house 5, flat 2 give
                                    // "A 00-001 B 5/2".
                                    StringBuilder adresTmp = new StringBuilder();
                                    if (!daneObiektuRozr.IsNzMiejscowoscNull() && !String.IsNullOrWhiteSpace(daneObiektuRozr.NzMiejscowosc))
                                    {
                                        adresTmp.Append(daneObiektuRozr.NzMiejscowosc).Append(" ");
                                    }
                                    else if (!daneObiektuRozr.IsNzPocztaMiejscNull() && !String.IsNullOrWhiteSpace(daneObiektuRozr.NzPocztaMiejsc))
                                    {
                                        adresTmp.Append(daneObiektuRozr.NzPocztaMiejsc).Append(" ");
                                    }
                                    if (!daneObiektuRozr.IsKodPocztNull() && !String.IsNullOrWhiteSpace(daneObiektuRozr.KodPoczt))
                                    {
                                        adresTmp.Append(daneObiektuRozr.KodPoczt).Append(" ");
                                    }
                                    if (!daneObiektuRozr.IsUlicaNull() && !String.IsNullOrWhiteSpace(daneObiektuRozr.Ulica))
                                    {
                                        adresTmp.Append(daneObiektuRozr.Ulica).Append(" ");
                                    }
                                    if (!daneObiektuRozr.IsNrDomuNull() && !String.IsNullOrWhiteSpace(daneObiektuRozr.NrDomu))
                                    {
                                        adresTmp.Append(daneObiektuRozr.NrDomu);
                                        if (!daneObiektuRozr.IsNrLokaluNull() && !String.IsNullOrWhiteSpace(daneObiektuRozr.NrLokalu))
                                        {
                                            adresTmp.Append("/").Append(daneObiektuRozr.NrLokalu);
                                        }
                                        adresTmp.Append(" ");
                                    }

                                    row[kol] = adresTmp.ToString().TrimEnd();
                                }
                                break;

                            case "130":
                                if (daneRow.IsRozlZatwierdzoneNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.RozlZatwierdzone;
                                break;
                            case "140":
                                if (daneRow.IsStatusRNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.StatusR;
                                break;
                            case "150":
                                if (daneRow.IsStatusWalRNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.StatusWalR;
                                break;
                            case "160":
                                if (daneRow.IsDekretDokDTWysNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.DekretDokDTWys;
                                break;
                            case "170":
                                if (daneRow.IsDekretTermZaplNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.DekretTermZapl;
                                break;
                            case "180":
                                if (daneRow.IsDekretDokNrNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.DekretDokNr;
                                break;
                            case "181":
                                if (daneRow.IsNrKsefNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.NrKsef;
                                break;
                            case "190":
                                // NrPary, like the other fields read without a null check here,
                                // has to be set on every row, which DopiszDaneZDekretowDoKartoteki
                                // does with empty strings.
                                row[kol] = daneRow.NrPary;
                                break;
                            case "200":
                                if (daneRow.IsDekretPlnNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.DekretPln;
                                break;
                            case "210":
                                if (daneRow.IsSaldoPlnNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.SaldoPln;
                                break;
                            case "220":
                                if (daneRow.IsRozlPlnNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.RozlPln;
                                break;
                            case "230":
                                if (daneRow.IsDekretPlnWNNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.DekretPlnWN;
                                break;
                            case "240":
                                if (daneRow.IsSaldoPlnWNNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.SaldoPlnWN;
                                break;
                            case "250":
                                if (daneRow.IsRozlPlnWNNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.RozlPlnWN;
                                break;
                            case "260":
                                if (daneRow.IsDekretPlnMANull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.DekretPlnMA;
                                break;
                            case "270":
                                if (daneRow.IsSaldoPlnMANull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.SaldoPlnMA;
                                break;
                            case "280":
                                if (daneRow.IsRozlPlnMANull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.RozlPlnMA;
                                break;
                            case "290":
                                row[kol] = daneRow.SyWalRozl;
                                break;
                            case "300":
                                if (daneRow.IsDekretWalNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.DekretWal;
                                break;
                            case "310":
                                if (daneRow.IsSaldoWalNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.SaldoWal;
                                break;
                            case "320":
                                if (daneRow.IsRozlWalNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.RozlWal;
                                break;
                            case "330":
                                if (daneRow.IsDekretWalWNNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.DekretWalWN;
                                break;
                            case "340":
                                if (daneRow.IsSaldoWalWNNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.SaldoWalWN;
                                break;
                            case "350":
                                if (daneRow.IsRozlWalWNNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.RozlWalWN;
                                break;
                            case "360":
                                if (daneRow.IsDekretWalMANull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.DekretWalMA;
                                break;
                            case "370":
                                if (daneRow.IsSaldoWalMANull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.SaldoWalMA;
                                break;
                            case "380":
                                if (daneRow.IsRozlWalMANull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.RozlWalMA;
                                break;
                            case "390":
                                row[kol] = daneRow.KursRozl;
                                break;
                            case "400":
                                if (daneRow.IsDataKursuRozlNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.DataKursuRozl;
                                break;
                            case "410":
                                if (daneRow.IsTKursuBankNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.TKursuBank;
                                break;
                            case "420":
                                row[kol] = daneRow.TKursuNz;
                                break;
                            case "430":
                                if (daneRow.IsRKursowaNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.RKursowa;
                                break;
                            case "440":
                                if (daneRow.IsDekretDtZaplatyNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.DekretDtZaplaty;
                                break;
                            case "450":
                                if (daneRow.IsDowodDtOperacjiNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.DowodDtOperacji;
                                break;
                            case "460":
                                // The day count is cast to Decimal because numeric function
                                // columns are created as Decimal.
                                row[kol] = (Decimal)daneRow.DekretIloscDniZapl;
                                break;
                            case "470":
                                if (daneRow.IsDowodDtKsiegowaniaNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.DowodDtKsiegowania;
                                break;
                            case "480":
                                if (daneRow.IsDekretTrescNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.DekretTresc;
                                break;
                            case "490":
                                if (daneRow.IsSyWalDekretuNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.SyWalDekretu;
                                break;
                            case "500":
                                if (daneRow.IsKursDekretuNull())
                                {
                                    continue;
                                }
                                // Converted to decimal for the same reason as the day count above.
                                row[kol] = Convert.ToDecimal(daneRow.KursDekretu);
                                break;
                            case "510":
                                if (daneRow.IsDekretDataKursuDekretuNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.DekretDataKursuDekretu;
                                break;
                            case "520":
                                if (daneRow.IsTKursuBankDekretuNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.TKursuBankDekretu;
                                break;
                            case "530":
                                if (daneRow.IsTKursuNzDekretuNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.TKursuNzDekretu;
                                break;
                            case "540":
                                if (daneRow.IsKontoParentNull())
                                {
                                    continue;
                                }
                                row[kol] = daneRow.KontoParent;
                                break;
                            case "550":
                                row[kol] = daneRow.NrNoty;
                                break;
                            case "560":
                                row[kol] = daneRow.NrPrzelewu;
                                break;
                            case "570":
                                row[kol] = daneRow.RodzOperRozr;
                                break;
                        }
                    }
                }

                // Template columns are filled once all function values are set. A null filter
                // means every dynamic column is computed.
                PrzepiszWartosciDoKolumnZWzorca(row, null);
                dtTab.Rows.Add(row);
            }
        }

        /// <summary>
        /// Copies function values into template columns. A single-function column gets the value as
        /// it is; a multi-function one gets the non-null values as text, one per line. A non-null
        /// filter limits this to columns that use at least one of the named functions.
        /// </summary>
        public void PrzepiszWartosciDoKolumnZWzorca(DataRow row, params String[] filtrFunkcjiKtorePrzepisac)
        {
            IEnumerable<DataColumn> kolumny = row.Table.Columns.Cast<DataColumn>();
            foreach (DataColumn kolX in kolumny)
            {
                if (kolX.ExtendedProperties.ContainsKey(DSKartotekiRozr.KluczKolumnaDynamiczna))
                {
                    String[] kolumnyTabObj = ((short[])kolX.ExtendedProperties[DSKartotekiRozr.KluczFunkcje]).Select(k => k.ToString()).ToArray();
                    if (filtrFunkcjiKtorePrzepisac == null || filtrFunkcjiKtorePrzepisac.Intersect(kolumnyTabObj).Any())
                    {
                        if (kolumnyTabObj.Length > 1)
                        {
                            StringBuilder kolBud = new StringBuilder();
                            foreach (String kolZ in kolumnyTabObj)
                            {
                                // Null values are skipped without leaving an empty line.
                                if (!row.IsNull(kolZ))
                                {
                                    object o = row[kolZ];
                                    if (o != null)
                                    {
                                        if (kolBud.Length > 0)
                                        {
                                            kolBud.AppendLine();
                                        }
                                        kolBud.Append(o);
                                    }
                                }

                            }
                            row[kolX] = kolBud.ToString();
                        }
                        else
                        {
                            String kolZ = kolumnyTabObj[0].ToString();
                            // A null source leaves the target untouched, so any earlier value
                            // stays.
                            if (!row.IsNull(kolZ))
                            {
                                row[kolX] = row[kolZ];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the source row's values in the listed columns into cel, matched by column index, so
        /// cel must follow the source table's column order. A null target counts as 0, and the
        /// source values must be Decimal for the cast to work.
        /// </summary>
        public void DodajWierszeDoTabeliWartosci(DataRow zrodlo, Object[] cel, String[] kolumnyKtoreSumowac)
        {
            DataColumnCollection kolumnyZrodlo = zrodlo.Table.Columns;

            for (int i = 0; i < kolumnyZrodlo.Count; i++)
            {
                DataColumn kolZrod = kolumnyZrodlo[i];

                if (kolumnyKtoreSumowac.Contains(kolZrod.ColumnName) && !zrodlo.IsNull(kolZrod))
                {
                    Object wartColZrod = zrodlo[kolZrod];
                    Object wartColCel = cel[i];

                    Decimal wartZrodlo = (Decimal)wartColZrod;
                    Decimal wartCel = (wartColCel == null || wartColCel == DBNull.Value) ? 0 : (Decimal)wartColCel;

                    cel[i] = wartCel + wartZrodlo;
                }
            }
        }

        /// <summary>
        /// Sums the rows visible through the binding source, or the whole kind table when none is
        /// given, keeping only data rows of level 0.
        /// </summary>
        public DataRow[] WyliczSumeCalkowita(DSKartotekiRozr ds, BindingSource bds, String rodzajRozr, int poziomSumyCalkowitej, String nazwaSumy, bool wyliczSumeOgolnaWPLN)
        {
            if (bds == null)
            {
                bds = new BindingSource(ds, ds.DajTabeleDlaRodzajuRozr(rodzajRozr).TableName);
            }

            DataRow[] wierszeWedlugFiltrow = (
                from DataRowView r in bds
                let dane = r.Row
                let poziomSumy = (int)dane[ds.KSIEGOWO.CustPoziomSumyColumn.ColumnName]
                where poziomSumy == 0
                select dane
                ).ToArray();

            return this.WyliczSumeCalkowita(ds, wierszeWedlugFiltrow, rodzajRozr, poziomSumyCalkowitej, nazwaSumy, wyliczSumeOgolnaWPLN);
        }

        /// <summary>
        /// Builds one total row per currency key. The empty key sums all rows over non-currency
        /// columns, and a currency key sums that currency's rows over all summable columns.
        /// </summary>
        public DataRow[] WyliczSumeCalkowita(DSKartotekiRozr ds, DataRow[] daneDoSumy, String rodzajRozr, int poziomSumyCalkowitej, String nazwaSumy, bool wyliczSumeOgolnaWPLN)
        {
            bool funkcjaSyWalutyWykorzystana = this.CzyWykorzystanoFunkcje(ds, rodzajRozr, short.Parse(KolumnaFunkcjaSyWaluty));
            short[] kolumnyDoSumyInneNiz = this.DajKolumnyKtoreMoznaSumowacDodatkoweSumy(rodzajRozr);
            short[] kolumnyZWartosciamiWalutowymi = this.DajKolumnyZWartosciamiWalutowymi();

            // Without the currency column only non-currency functions are summed, for every key.
            var kolumnyDoSumyBezWalutowychInneNiz = kolumnyDoSumyInneNiz.Except(kolumnyZWartosciamiWalutowymi).ToArray();
            if (!funkcjaSyWalutyWykorzystana)
            {
                kolumnyDoSumyInneNiz = kolumnyDoSumyBezWalutowychInneNiz;
            }
            String[] kolumnyDoSumyBezWalutowychInneNizStr = kolumnyDoSumyBezWalutowychInneNiz.Select(k => k.ToString()).ToArray();
            String[] kolumnyDoSumyInneNizStr = kolumnyDoSumyInneNiz.Select(k => k.ToString()).ToArray();

            List<DataRow> wierszeNowe = new List<DataRow>();

            if (daneDoSumy.Length > 0)
            {
                String syWalutyKol = ds.RAP_FAKTUR.CustSyWalutyColumn.ColumnName;

                String[] skroty;
                if (funkcjaSyWalutyWykorzystana)
                {
                    // With wyliczSumeOgolnaWPLN a lone PLN key becomes the empty key, otherwise an
                    // empty key is put first. Example: rows in PLN and EUR give keys "", PLN, EUR;
                    // rows only in PLN give just "".
                    List<String> skrotyLista = daneDoSumy.Select(dane => (String)dane[syWalutyKol]).Distinct().ToList();
                    if (wyliczSumeOgolnaWPLN)
                    {
                        if (skrotyLista.Count == 1 && String.Equals(skrotyLista[0], "PLN", StringComparison.CurrentCultureIgnoreCase))
                        {
                            skrotyLista[0] = "";
                        }
                        else if (!skrotyLista.Contains(""))
                        {
                            skrotyLista.Insert(0, "");
                        }
                    }

                    skroty = skrotyLista.ToArray();
                }
                else
                {
                    // Without the currency column a single overall row is made.
                    skroty = new String[] { "" };
                }


                foreach (String skrot in skroty)
                {
                    DataRow sumaRow = this.StworzWierszSumy(ds, rodzajRozr, poziomSumyCalkowitej, nazwaSumy, skrot, false);

                    // The empty key uses the list without currency-value columns, while a currency
                    // key uses the full list.
                    String[] kolumnyDoSumy = skrot == "" ? kolumnyDoSumyBezWalutowychInneNizStr : kolumnyDoSumyInneNizStr;
                    foreach (String k in kolumnyDoSumy)
                    {
                        sumaRow[k] = 0;
                    }

                    wierszeNowe.Add(sumaRow);


                    // Values are accumulated in a detached copy of the cells and written back at
                    // the end, one assignment per column.
                    Object[] wartosciKomorekDoSumy = new Object[sumaRow.ItemArray.Length];
                    Array.Copy(sumaRow.ItemArray, wartosciKomorekDoSumy, wartosciKomorekDoSumy.Length);
                    // Accepts pending changes of the whole kind table, the new sum row included.
                    ds.DajTabeleDlaRodzajuRozr(rodzajRozr).AcceptChanges();
                    foreach (DataRow danaRow in daneDoSumy)
                    {
                        if (skrot == "")
                        {
                            this.DodajWierszeDoTabeliWartosci(danaRow, wartosciKomorekDoSumy, kolumnyDoSumy);
                        }
                        else if ((String)danaRow[ds.RAP_FAKTUR.CustSyWalutyColumn.ColumnName] == skrot)
                        {
                            this.DodajWierszeDoTabeliWartosci(danaRow, wartosciKomorekDoSumy, kolumnyDoSumy);
                        }
                    }


                    var kolumnyTabSumy = sumaRow.Table.Columns;
                    for (int i = 0; i < wartosciKomorekDoSumy.Length; i++)
                    {
                        DataColumn col = kolumnyTabSumy[i];
                        // Read-only columns, such as expression columns, are skipped because
                        // assigning to them throws.
                        if (!col.ReadOnly)
                        {
                            sumaRow[col] = wartosciKomorekDoSumy[i];
                        }
                    }

                    // Template columns are refreshed from the new totals.
                    this.PrzepiszWartosciDoKolumnZWzorca(sumaRow, null);
                }
            }

            return wierszeNowe.ToArray();
        }



        public void DajDaneBODoWydruku(ParametryRozr parametry, DSKartotekiRozr dsSuma, String rodzajRozr, String[] kontaTPK)
        {
            // Loads posting amounts for month 0 of the period's start year into DaneDoKartoteki
            // and turns them into ledger rows, with the account, document and object filters
            // switched off on a copy of the parameters.
            dsSuma.DaneDoKartoteki.Clear();

            // Month 0 is passed as both bounds, and pominMiesiacBO is false so that month is read.
            RokMiesiac rokMiesiac = new RokMiesiac(this.okres.dataOd.Year, 0);

            this.DajDaneZDekretow(parametry, dsSuma, kontaTPK, rokMiesiac, rokMiesiac, false, null, null);

            // The clone leaves the caller's parameters unchanged. Nulling the three methods
            // disables every filter in OdswiezWartosciZDanych, so kontaTPK is the only account
            // limit.
            ParametryRozr parametryTmp = (ParametryRozr)parametry.Clone();
            parametryTmp.WyborKontMetoda = null;
            parametryTmp.WyborDokMetoda = null;
            parametryTmp.WyborObEwMetoda = null;

            // false keeps the rows already in the value tables, so these rows are added to them.
            this.OdswiezWartosciZDanych(parametryTmp, dsSuma, false);
        }

        public void DajDaneZPrzeniesieniaBezBODoWydruku(ParametryRozr parametry, DSKartotekiRozr dsSuma, String rodzajRozr, String[] kontaTPK)
        {
            dsSuma.DaneDoKartoteki.Clear();

            DateTime? okDo = null;
            DateTime? pcOd = null;
            RokMiesiac? rokMiesiacOd = null;
            RokMiesiac? rokMiesiacDo = null;
            // For date kinds the interval passed is the period start and the day before OkresOd,
            // or before the period start when OkresOd is unset. Year-month dating passes months
            // from the period's start month up to the month before RokMiesiacOd, or before the
            // period start when RokMiesiacOd is unset or month 0.
            if (parametry.RodzajDat != RodzajDatRozrEnum.RokMiesiac)
            {
                okDo = okres.dataOd;
                pcOd = (parametry.OkresOd ?? okres.dataOd).AddDays(-1);
            }
            else
            {
                pcOd = okres.dataOd;
                rokMiesiacOd = new RokMiesiac(this.okres.dataOd);
                if (parametry.RokMiesiacOd.HasValue && parametry.RokMiesiacOd.Value.Miesiac > 0)
                {
                    rokMiesiacDo = parametry.RokMiesiacOd.Value.DodajMiesiace(-1);
                }
                else
                {
                    rokMiesiacDo = new RokMiesiac(this.okres.dataOd).DodajMiesiace(-1);
                }
            }

            // pominMiesiacBO is true here, so month 0 is not read again.
            this.DajDaneZDekretow(parametry, dsSuma, kontaTPK, rokMiesiacOd, rokMiesiacDo, true,
                parametry.RodzajDat,
                new PrzedzialCzasu(okDo, pcOd));

            ParametryRozr parametryTmp = (ParametryRozr)parametry.Clone();
            parametryTmp.WyborKontMetoda = null;
            parametryTmp.WyborDokMetoda = null;
            parametryTmp.WyborObEwMetoda = null;

            this.OdswiezWartosciZDanych(parametryTmp, dsSuma, false);
        }

        public void DajDaneRazemZPrzeniesieniemDoWydruku(ParametryRozr parametry, DSKartotekiRozr dsSuma, String rodzajRozr, String[] kontaTPK)
        {
            // Loads amounts for the user's own range with month 0 skipped: the year-month bounds
            // as given for year-month dating, otherwise the OkresOd to OkresDo interval, either
            // end of which may be open.
            dsSuma.DaneDoKartoteki.Clear();

            RokMiesiac? rokMiesiacOd = null;
            RokMiesiac? rokMiesiacDo = null;
            if (parametry.RodzajDat == RodzajDatRozrEnum.RokMiesiac)
            {
                rokMiesiacOd = parametry.RokMiesiacOd;
                rokMiesiacDo = parametry.RokMiesiacDo;
            }

            this.DajDaneZDekretow(parametry, dsSuma, kontaTPK, rokMiesiacOd, rokMiesiacDo, true,
                parametry.RodzajDat,
                new PrzedzialCzasu(parametry.OkresOd, parametry.OkresDo));


            ParametryRozr parametryTmp = (ParametryRozr)parametry.Clone();
            parametryTmp.WyborKontMetoda = null;
            parametryTmp.WyborDokMetoda = null;
            parametryTmp.WyborObEwMetoda = null;

            this.OdswiezWartosciZDanych(parametryTmp, dsSuma, false);
        }

        public void ZapiszDoExcela(String nazwaPliku, ParametryRozr parametry, FKWartDomyslnePar[] parametryTab, DSKartotekiRozr ds, String rodzajRozr, Infra.Standardy.IRaportPostepu reporter)
        {
            // The export is done by ExcelKartotekiRozr, which receives this controller for its own
            // data calls.
            ExcelKartotekiRozr exKart = new ExcelKartotekiRozr(upr, this, this.okres);

            exKart.ZapiszDoExcela(nazwaPliku, parametry, parametryTab, ds, rodzajRozr, reporter);

        }

        public void ZapiszDoExcelaObrotyISalda(String nazwaPliku, ParametryRozr parametry, FKWartDomyslnePar[] parametryTab, IEnumerable<KontaDoZestObrotySalda> dane, Dictionary<string, PrezentacjaKonta> prezentacjaDict)
        {
            // Creates a temporary turnover template, builds report parameters from it, runs the
            // export and deletes the template, all inside one transaction scope.
            using (Infra.Testy.IoC.DajObiekt<Infra.XInfra.Wspolne.ITransakcjaBD>())
            {
                CntrlObrotySalda cntrlOS = new CntrlObrotySalda(this.upr, this.okres);

                FKObrotySaldaWzorce wzorzecTmp;
                FKObrotySaldaWzorceSzablony[] kolumnyWzorcaTmp;
                this.StworzWzorzecTymczasowyDlaObrotowkiWgKartotekiRozr(out wzorzecTmp, out kolumnyWzorcaTmp);

                ParametryRaportu parametryRaportu = this.DajParametryDlaObrotowkiZKartotekiRozr(parametry, wzorzecTmp, kolumnyWzorcaTmp);

                ExcelObrotySalda ex = new ExcelObrotySalda(this.upr, cntrlOS, this.okres);
                ex.ZapiszDoExcelaKartotekiRozr(nazwaPliku, parametryRaportu, parametry, parametryTab, dane, prezentacjaDict);

                this.UsunWzorzecTymczasowyDlaObrotwkiWgKartotekiRozr(wzorzecTmp);
            }
        }

        private void DajDaneZDekretow(ParametryRozr parametry, DSKartotekiRozr ds, String[] kontaTPK, RokMiesiac? rokMiesiacOd, RokMiesiac? rokMiesiacDo, bool pominMiesiacBO, RodzajDatRozrEnum? rodzajDat, PrzedzialCzasu przedzial)
        {
            // kontaTPK must be sorted, as DajWybraneKonta returns it, because
            // DopiszDaneZDekretowDoKartoteki searches it with BinarySearch.
            String[] statusDokumentowWed = parametry.StatusDokumentow.Select(s => StatusDokumentowEnumRozszerzenia.DajKod(s)).ToArray();

            // With fewer than 10 accounts one query per account is made. With 10 or more, a single
            // query without an account filter is made and its rows are filtered by kontaTPK in
            // memory.
            if (kontaTPK.Length < 10)
            {
                foreach (String k in kontaTPK)
                {
                    DSFKDekrety dsDekrety = new DSFKDekrety();
                    FKDekrety.DajKwotyDekretow(this.okres.okresO, rokMiesiacOd, rokMiesiacDo, pominMiesiacBO, przedzial, rodzajDat, k, null, dsDekrety.FKDekrety_Kwoty, statusDokumentowWed);

                    this.DopiszDaneZDekretowDoKartoteki(ds, new String[] { k }, dsDekrety);
                }
            }
            else
            {
                DSFKDekrety dsDekrety = new DSFKDekrety();
                FKDekrety.DajKwotyDekretow(this.okres.okresO, rokMiesiacOd, rokMiesiacDo, pominMiesiacBO, przedzial, rodzajDat, null, null, dsDekrety.FKDekrety_Kwoty, statusDokumentowWed);

                this.DopiszDaneZDekretowDoKartoteki(ds, kontaTPK, dsDekrety);
            }
        }

        private void DopiszDaneZDekretowDoKartoteki(DSKartotekiRozr ds, String[] kontaTPK, DSFKDekrety dsDekrety)
        {
            // Each amount row can yield two data rows, one for its WN account and one for its MA
            // account, each only if that account is in kontaTPK.
            foreach (DSFKDekrety.FKDekrety_KwotyRow kwotyRow in dsDekrety.FKDekrety_Kwoty)
            {
                if (!kwotyRow.IsKontoWNNull() && Array.BinarySearch(kontaTPK, kwotyRow.KontoWN) >= 0)
                {
                    DSKartotekiRozr.DaneDoKartotekiRow daneRow = ds.DaneDoKartoteki.NewDaneDoKartotekiRow();

                    daneRow.Konto = kwotyRow.KontoWN;
                    daneRow.okresO = kwotyRow.OkresO;
                    daneRow.rok = kwotyRow.Rok;
                    daneRow.mies = kwotyRow.Mies;
                    daneRow.DowodNr = kwotyRow.DowodNr;
                    daneRow.NrPozycjiKs = kwotyRow.NrPozycjiKs;
                    daneRow.NrDekretu = kwotyRow.NrDekretu;
                    daneRow.ZStrony = "WN";
                    // Posting amounts carry no settlement item, so NrPozycjiRozr and the settled
                    // counts are 0. The fields the fill switch reads without null checks get empty
                    // strings or zero.
                    daneRow.NrPozycjiRozr = 0;
                    daneRow.IleRozl1 = 0;
                    daneRow.IleRozl2 = 0;
                    daneRow.DekretPlnWN = kwotyRow.DekretKwotaWN;
                    // Without a currency the row is marked PLN and no currency amount is set.
                    if (!kwotyRow.IsSyWalWNNull())
                    {
                        daneRow.SyWalDekretu = kwotyRow.SyWalWN;
                        daneRow.SyWalRozl = kwotyRow.SyWalWN;
                        daneRow.DekretWalWN = kwotyRow.DekretKwotaWalWN;
                    }
                    else
                    {
                        daneRow.SyWalRozl = "PLN";
                    }
                    daneRow.SyRejestru = String.Empty;
                    daneRow.NrPary = String.Empty;
                    daneRow.KursRozl = 0;
                    daneRow.TKursuNz = String.Empty;
                    daneRow.DekretIloscDniZapl = 0;
                    daneRow.NrNoty = String.Empty;
                    daneRow.NrPrzelewu = String.Empty;
                    daneRow.RodzOperRozr = String.Empty;

                    ds.DaneDoKartoteki.AddDaneDoKartotekiRow(daneRow);
                }
                if (!kwotyRow.IsKontoMANull() && Array.BinarySearch(kontaTPK, kwotyRow.KontoMA) >= 0)
                {
                    DSKartotekiRozr.DaneDoKartotekiRow daneRow = ds.DaneDoKartoteki.NewDaneDoKartotekiRow();

                    daneRow.Konto = kwotyRow.KontoMA;
                    daneRow.okresO = kwotyRow.OkresO;
                    daneRow.rok = kwotyRow.Rok;
                    daneRow.mies = kwotyRow.Mies;
                    daneRow.DowodNr = kwotyRow.DowodNr;
                    daneRow.NrPozycjiKs = kwotyRow.NrPozycjiKs;
                    daneRow.NrDekretu = kwotyRow.NrDekretu;
                    daneRow.ZStrony = "MA";
                    daneRow.NrPozycjiRozr = 0;
                    daneRow.IleRozl1 = 0;
                    daneRow.IleRozl2 = 0;
                    daneRow.DekretPlnMA = kwotyRow.DekretKwotaMA;
                    if (!kwotyRow.IsSyWalMANull())
                    {
                        daneRow.SyWalDekretu = kwotyRow.SyWalMA;
                        daneRow.SyWalRozl = kwotyRow.SyWalMA;
                        daneRow.DekretWalMA = kwotyRow.DekretKwotaWalMA;
                    }
                    else
                    {
                        daneRow.SyWalRozl = "PLN";
                    }
                    daneRow.SyRejestru = String.Empty;
                    daneRow.NrPary = String.Empty;
                    daneRow.KursRozl = 0;
                    daneRow.TKursuNz = String.Empty;
                    daneRow.DekretIloscDniZapl = 0;
                    daneRow.NrNoty = String.Empty;
                    daneRow.NrPrzelewu = String.Empty;
                    daneRow.RodzOperRozr = String.Empty;

                    ds.DaneDoKartoteki.AddDaneDoKartotekiRow(daneRow);
                }
            }
        }

        public void DajDomyslneWartosciRokMiesiacOdiRokMiesiacDoJezeliNull(ref RokMiesiac? rokMiesiacOd, ref RokMiesiac? rokMiesiacDo)
        {
            // The reporting periods are read only when at least one bound is missing. Bounds
            // already given are kept, and with no periods the missing ones stay null.
            if (!(rokMiesiacOd.HasValue && rokMiesiacDo.HasValue))
            {
                DSWartosciDomyslneRozr ds2 = new DSWartosciDomyslneRozr();
                CntrlZarzadzanieRaportami cntrlRaporty = new CntrlZarzadzanieRaportami(upr, okres);
                cntrlRaporty.DajOkresySprawDlaWartosciDomyslnychRozr(ds2.FKOkresySprawozdawcze, false);

                if (!rokMiesiacOd.HasValue && ds2.FKOkresySprawozdawcze.Count > 0)
                {
                    // The start comes from the first returned period row and the end from the last
                    // one.
                    DSWartosciDomyslneRozr.FKOkresySprawozdawczeRow okresyRowOd = ds2.FKOkresySprawozdawcze[0];
                    rokMiesiacOd = new RokMiesiac(okresyRowOd.Rok, okresyRowOd.Mies);
                }

                if (!rokMiesiacDo.HasValue && ds2.FKOkresySprawozdawcze.Count > 0)
                {
                    DSWartosciDomyslneRozr.FKOkresySprawozdawczeRow okresyRowDo = ds2.FKOkresySprawozdawcze[ds2.FKOkresySprawozdawcze.Count - 1];
                    rokMiesiacDo = new RokMiesiac(okresyRowDo.Rok, okresyRowDo.Mies);
                }
            }
        }

        public KontaDoZestObrotySalda[] DajDaneObrotyISalda(ParametryRozr parametry, String[] wybraneKonta, DSKartotekiRozr ds)
        {
            // Turns matching DaneDoKartoteki rows of the chosen accounts into posting amount rows,
            // and lets CntrlObrotySalda compute turnovers and balances through a temporary
            // two-column template.
            CntrlObrotySalda cntrlOS = new CntrlObrotySalda(this.upr, this.okres);

            using (Infra.Testy.IoC.DajObiekt<Infra.XInfra.Wspolne.ITransakcjaBD>())
            {
                FKObrotySaldaWzorce wzorzecTmp;
                FKObrotySaldaWzorceSzablony[] kolumnyWzorcaTmp;
                this.StworzWzorzecTymczasowyDlaObrotowkiWgKartotekiRozr(out wzorzecTmp, out kolumnyWzorcaTmp);

                ParametryRaportu parametryRaportu = this.DajParametryDlaObrotowkiZKartotekiRozr(parametry, wzorzecTmp, kolumnyWzorcaTmp);

                DSFKDekrety dsDekrety = new DSFKDekrety();
                foreach (DSKartotekiRozr.DaneDoKartotekiRow daneRow in ds.DaneDoKartoteki)
                {
                    if (daneRow.CustPasuje)
                    {
                        // A null wybraneKonta takes every account. Array.IndexOf is used here, so
                        // this list does not need to be sorted.
                        if (wybraneKonta == null || Array.IndexOf(wybraneKonta, daneRow.Konto) >= 0)
                        {
                            DSFKDekrety.FKDekrety_KwotyRow dekretRow = dsDekrety.FKDekrety_Kwoty.NewFKDekrety_KwotyRow();
                            dekretRow.OkresO = daneRow.okresO;
                            dekretRow.Rok = daneRow.rok;
                            dekretRow.Mies = daneRow.mies;
                            dekretRow.DowodNr = daneRow.DowodNr;
                            dekretRow.NrPozycjiKs = daneRow.NrPozycjiKs;
                            dekretRow.NrDekretu = daneRow.NrDekretu;
                            dekretRow.RDekretyZStrony = daneRow.ZStrony;
                            dekretRow.RDekretyNrPozycjiRozr = daneRow.NrPozycjiRozr;

                            // The account and currency go on the row's own side. A side other than
                            // WN or MA leaves both account fields unset.
                            if (daneRow.ZStrony == "WN")
                            {
                                dekretRow.KontoWN = daneRow.Konto;
                                dekretRow.SyWalWN = daneRow.SyWalRozl;
                            }
                            else if (daneRow.ZStrony == "MA")
                            {
                                dekretRow.KontoMA = daneRow.Konto;
                                dekretRow.SyWalMA = daneRow.SyWalRozl;
                            }

                            if (!daneRow.IsDekretPlnWNNull())
                            {
                                dekretRow.DekretKwotaWN = daneRow.DekretPlnWN;
                            }
                            if (!daneRow.IsDekretPlnMANull())
                            {
                                dekretRow.DekretKwotaMA = daneRow.DekretPlnMA;
                            }
                            if (!daneRow.IsDekretWalWNNull())
                            {
                                dekretRow.DekretKwotaWalWN = daneRow.DekretWalWN;
                            }
                            if (!daneRow.IsDekretWalMANull())
                            {
                                dekretRow.DekretKwotaWalMA = daneRow.DekretWalMA;
                            }

                            dsDekrety.FKDekrety_Kwoty.AddFKDekrety_KwotyRow(dekretRow);
                        }
                    }
                }

                // The template is deleted only after the calculation, which reads it through
                // parametryRaportu.
                KontaDoZestObrotySalda[] r = cntrlOS.NaliczKwotyZestObrotySalda(okres.okresO, parametryRaportu, dsDekrety);

                this.UsunWzorzecTymczasowyDlaObrotwkiWgKartotekiRozr(wzorzecTmp);

                return r;
            }
        }

        public KontaDoZestObrotySalda[] FiltrujDaneObrotyISalda(ParametryRozr parametry, KontaDoZestObrotySalda[] daneObrotyISalda)
        {
            // Filters and aggregates turnover data that was already computed, using the
            // account-level rules from the ledger parameters.
            CntrlObrotySalda cntrlOS = new CntrlObrotySalda(this.upr, this.okres);

            KontaDoZestObrotySalda[] r = null;

            using (Infra.Testy.IoC.DajObiekt<Infra.XInfra.Wspolne.ITransakcjaBD>())
            {
                FKObrotySaldaWzorce wzorzecTmp;
                FKObrotySaldaWzorceSzablony[] kolumnyWzorcaTmp;
                this.StworzWzorzecTymczasowyDlaObrotowkiWgKartotekiRozr(out wzorzecTmp, out kolumnyWzorcaTmp);

                ParametryRaportu parametryRaportu = this.DajParametryDlaObrotowkiZKartotekiRozr(parametry, wzorzecTmp, kolumnyWzorcaTmp);

                // For up-to-level mode the filter runs with level 99, and the real level is
                // restored in finally even on an exception, so the aggregation below sees it.
                if (parametryRaportu.PoziomKontRodzaj == PoziomKontEnum.KontaDoPoziomu)
                {
                    int poziom = parametryRaportu.PoziomKontPoziom;
                    parametryRaportu.PoziomKontPoziom = 99;

                    try
                    {
                        r = cntrlOS.FiltrujDaneDoZostawienia(okres.okresO, parametryRaportu, daneObrotyISalda);
                    }
                    finally
                    {
                        parametryRaportu.PoziomKontPoziom = poziom;
                    }
                }
                else
                {
                    r = cntrlOS.FiltrujDaneDoZostawienia(okres.okresO, parametryRaportu, daneObrotyISalda);
                }

                r = cntrlOS.AgregujDaneDoZestawieniaWgKont(parametryRaportu, r, false);

                this.UsunWzorzecTymczasowyDlaObrotwkiWgKartotekiRozr(wzorzecTmp);

                return r;
            }
        }

        public ParametryRaportu DajParametryDlaObrotowkiZKartotekiRozr(ParametryRozr parametryRozr, FKObrotySaldaWzorce wzorzec, FKObrotySaldaWzorceSzablony[] kolumnyWzorca)
        {
            // Translates ledger parameters into turnover-report parameters: month range, level,
            // account choice, and one period definition per template column.
            DSObrotySalda dsOkresy = new DSObrotySalda();
            FKOkresySprawozdawcze.DajWszystkoOkresOSkrot(okres.okresO, dsOkresy.FKOkresySprawozdawcze);

            RokMiesiac rokMiesiacOdTmp;
            RokMiesiac rokMiesiacDoTmp;

            // Year-month dating takes bounds from RokMiesiacOd and RokMiesiacDo, while other kinds
            // convert OkresOd and OkresDo to their months. Missing bounds take the earliest or
            // latest reporting period, or default(RokMiesiac) when there is none.
            if (parametryRozr.RodzajDat == RodzajDatRozrEnum.RokMiesiac)
            {
                if (parametryRozr.RokMiesiacOd.HasValue)
                {
                    rokMiesiacOdTmp = parametryRozr.RokMiesiacOd.Value;
                }
                else
                {
                    rokMiesiacOdTmp = (from o in dsOkresy.FKOkresySprawozdawcze orderby o.Rok, o.Mies select new RokMiesiac(o.Rok, o.Mies)).FirstOrDefault();
                }
                if (parametryRozr.RokMiesiacDo.HasValue)
                {
                    rokMiesiacDoTmp = parametryRozr.RokMiesiacDo.Value;
                }
                else
                {
                    rokMiesiacDoTmp = (from o in dsOkresy.FKOkresySprawozdawcze orderby o.Rok descending, o.Mies descending select new RokMiesiac(o.Rok, o.Mies)).FirstOrDefault();
                }
            }
            else
            {
                if (parametryRozr.OkresOd.HasValue)
                {
                    rokMiesiacOdTmp = new RokMiesiac(parametryRozr.OkresOd.Value);
                }
                else
                {
                    rokMiesiacOdTmp = (from o in dsOkresy.FKOkresySprawozdawcze orderby o.Rok, o.Mies select new RokMiesiac(o.Rok, o.Mies)).FirstOrDefault();
                }
                if (parametryRozr.OkresDo.HasValue)
                {
                    rokMiesiacDoTmp = new RokMiesiac(parametryRozr.OkresDo.Value);
                }
                else
                {
                    rokMiesiacDoTmp = (from o in dsOkresy.FKOkresySprawozdawcze orderby o.Rok descending, o.Mies descending select new RokMiesiac(o.Rok, o.Mies)).FirstOrDefault();
                }
            }

            ParametryRaportu parametryRaportu = new ParametryRaportu();
            parametryRaportu.FunkcjaSymbol = "FK-EWObrotyKD-03";
            parametryRaportu.PoziomKontPoziom = parametryRozr.PoziomKontPoziom;
            parametryRaportu.PoziomKontRodzaj = parametryRozr.PoziomKontRodzaj;
            if (wzorzec != null)
            {
                parametryRaportu.WzorzecPrezentacji = wzorzec.wzrObrSaldaSymb;
                parametryRaportu.WzorzecPrezentacjiPrywatny = true;
            }
            parametryRaportu.WyborKontMetoda = parametryRozr.WyborKontMetoda;
            parametryRaportu.WyborKontSymbol = parametryRozr.WyborKontSymbol;
            parametryRaportu.WyborKontSymbolPrywatny = parametryRozr.WyborKontSymbolPrywatny;
            parametryRaportu.WyborKontWprowadzanyDefinicja = parametryRozr.WyborKontWprowadzanyDefinicja;

            // An entered method with an empty definition gets a one-row definition with "*" as its
            // account text and the Plus action. Its symbol is the first 30 characters of a new
            // GUID without hyphens.
            if (parametryRaportu.WyborKontMetoda.HasValue && parametryRaportu.WyborKontMetoda.Value == WyborKontMetodaEnum.Wprowadzany && (parametryRaportu.WyborKontWprowadzanyDefinicja == null || parametryRaportu.WyborKontWprowadzanyDefinicja.Length == 0))
            {
                parametryRaportu.WyborKontWprowadzanyDefinicja = new FKWyborKontDef[] {
                            new FKWyborKontDef(
                                okres.okresO,
                                upr.Login,
                                Guid.NewGuid().ToString().Replace("-", "").Substring(0, 30),
                                1,
                                'M',
                                WybKontDzialanieEnumRozszerzenia.DajKod(WybKontDzialanieEnum.Plus)[0],
                                "*",
                                String.Empty,
                                String.Empty,
                                String.Empty,
                                upr.Login,
                                DateTime.Now,
                                upr.Login,
                                DateTime.Now
                                )
                        };
            }

            // An array holding one element with the enum's default value.
            parametryRaportu.RodzajKont = new RodzajKontEnum[1];
            parametryRaportu.Rozrachunkowe = RozrachunkoweEnum.NiezdefiniowanyWybor;
            parametryRaportu.ObiektyEwidencyjne = ObiektyEwidencyjneEnum.Niezdefiniowane;
            parametryRaportu.Waluta = WalutaEnum.PLNIInne;
            if (wzorzec != null && kolumnyWzorca != null)
            {
                // Both period definitions use the same month range and read kolumnyWzorca[0] and
                // [1], so at least two template columns are required, as
                // StworzWzorzecTymczasowyDlaObrotowkiWgKartotekiRozr creates.
                parametryRaportu.OkresyKolumny = new FKWartDomObrotyOkresy[] {
                        new FKWartDomObrotyOkresy(
                            wzorzec.okresO,
                            wzorzec.operator_,
                            wzorzec.wzrObrSaldaSymb,
                            kolumnyWzorca[0].wzrObrSaldaNrKolWiersza,
                            kolumnyWzorca[0].funObrSaldaSymb,
                            rokMiesiacOdTmp.Rok,
                            rokMiesiacOdTmp.Miesiac,
                            rokMiesiacDoTmp.Rok,
                            rokMiesiacDoTmp.Miesiac,
                            null,
                            null,
                            upr.Login,
                            DateTime.Now,
                            upr.Login,
                            DateTime.Now
                            ),
                        new FKWartDomObrotyOkresy(
                            wzorzec.okresO,
                            wzorzec.operator_,
                            wzorzec.wzrObrSaldaSymb,
                            kolumnyWzorca[1].wzrObrSaldaNrKolWiersza,
                            kolumnyWzorca[1].funObrSaldaSymb,
                            rokMiesiacOdTmp.Rok,
                            rokMiesiacOdTmp.Miesiac,
                            rokMiesiacDoTmp.Rok,
                            rokMiesiacDoTmp.Miesiac,
                            null,
                            null,
                            upr.Login,
                            DateTime.Now,
                            upr.Login,
                            DateTime.Now
                            )
                    };
            }
            parametryRaportu.BezZerowychKont = BezZerowychKontEnum.BezKontZWszystkimiWartosciamiZerowymi;

            return parametryRaportu;
        }

        public void StworzWzorzecTymczasowyDlaObrotowkiWgKartotekiRozr(out FKObrotySaldaWzorce wzorzec, out FKObrotySaldaWzorceSzablony[] kolumnyWzorca)
        {
            // Saves a private temporary template with the columns ObrotyWNOkr and ObrotyMAOkr
            // under a 30-character GUID symbol. Callers must delete it with
            // UsunWzorzecTymczasowyDlaObrotwkiWgKartotekiRozr when done.
            CntrlZarzadzanieRaportami cntrlRaporty = new CntrlZarzadzanieRaportami(upr, this.okres);

            wzorzec = new FKObrotySaldaWzorce(
                this.okres.okresO,
                upr.Login,
                Guid.NewGuid().ToString().Replace("-", "").Substring(0, 30),
                'K',
                RodzajRaportuEnumRozszerzenia.DajKod(RodzajRaportuEnum.Kolumny)[0],
                OkresRaportuEnumRozszerzenia.DajKod(OkresRaportuEnum.DlaKolumnyWiersza)[0],
                "Obroty dla kartoteki rozrachunków",
                "Tymczasowa definicja",
                false,
                upr.Login,
                DateTime.Now,
                upr.Login,
                DateTime.Now);

            kolumnyWzorca = new FKObrotySaldaWzorceSzablony[] {
                new FKObrotySaldaWzorceSzablony(wzorzec.okresO, wzorzec.operator_, wzorzec.wzrObrSaldaSymb, 1, "ObrotyWNOkr", upr.Login, DateTime.Now, upr.Login, DateTime.Now),
                new FKObrotySaldaWzorceSzablony(wzorzec.okresO, wzorzec.operator_, wzorzec.wzrObrSaldaSymb, 2, "ObrotyMAOkr", upr.Login, DateTime.Now, upr.Login, DateTime.Now)
            };

            cntrlRaporty.DopiszWzorzecWydrukow(wzorzec, kolumnyWzorca);
        }

        public void UsunWzorzecTymczasowyDlaObrotwkiWgKartotekiRozr(FKObrotySaldaWzorce wzorzec)
        {
            // Deletes the template that StworzWzorzecTymczasowyDlaObrotowkiWgKartotekiRozr saved,
            // using the same upr and period.
            CntrlZarzadzanieRaportami cntrlRaporty = new CntrlZarzadzanieRaportami(upr, this.okres);
            cntrlRaporty.UsunWzorzecWydrukow(wzorzec);
        }

        public void WyliczTabeleSum(DSKartotekiRozr ds, String[] wybraneKonta)
        {
            // Builds Podsumowanie with one row per currency (CustWierszPLN 0) holding currency
            // turnovers and transaction balances. Each non-PLN currency also gets a second row
            // (CustWierszPLN 1) with the PLN values. It then sets the balance-of-balances columns
            // and adds account balances according to each account's balance kind.
            ds.Podsumowanie.Clear();

            // Sorts the caller's array in place, as the BinarySearch below needs.
            Array.Sort(wybraneKonta);

            XTPKOpisSkrot[] xtpk = XTPKOpis.DajWszystkoSkrotStatusNieMinusJeden(this.okres.okresO);
            // Sorted so an account can be found by BinarySearch with a probe object. The order is
            // set by XTPKOpisSkrot's own comparison.
            Array.Sort(xtpk);

            List<ObrotyWalutaKonto> obrWalKonto = new List<ObrotyWalutaKonto>();

            foreach (DSKartotekiRozr.DaneDoKartotekiRow daneRow in ds.DaneDoKartoteki)
            {
                if (daneRow.CustPasuje && Array.BinarySearch(wybraneKonta, daneRow.Konto) >= 0)
                {
                    String waluta = daneRow.SyWalRozl;
                    // Found by the key (row kind, currency) and created on first use.
                    DSKartotekiRozr.PodsumowanieRow sumaWalutaTranRow = ds.Podsumowanie.FindByCustWierszPLNSyWalRozl(0, waluta);
                    if (sumaWalutaTranRow == null)
                    {
                        sumaWalutaTranRow = ds.Podsumowanie.NewPodsumowanieRow();
                        sumaWalutaTranRow.SyWalRozl = waluta;
                        sumaWalutaTranRow.CustWalutaPrez = waluta;
                        sumaWalutaTranRow.CustWierszPLN = 0;
                        ds.Podsumowanie.AddPodsumowanieRow(sumaWalutaTranRow);
                    }
                    // Running sums per account and currency of transaction balances, used further
                    // down for account balances.
                    ObrotyWalutaKonto owkRow = obrWalKonto.FirstOrDefault(s => s.Konto == daneRow.Konto && s.SyWal == waluta);
                    if (owkRow == null)
                    {
                        owkRow = new ObrotyWalutaKonto()
                        {
                            Konto = daneRow.Konto,
                            SyWal = waluta
                        };
                        obrWalKonto.Add(owkRow);
                    }
                    if (!daneRow.IsDekretWalWNNull())
                    {
                        // Turnovers come from the Dekret amounts, while transaction balances and
                        // the per-account sums come from the Saldo amounts.
                        sumaWalutaTranRow.CustObrotyWN += daneRow.DekretWalWN;
                    }
                    if (!daneRow.IsDekretWalMANull())
                    {
                        sumaWalutaTranRow.CustObrotyMA += daneRow.DekretWalMA;
                    }
                    if (!daneRow.IsSaldoWalWNNull())
                    {
                        sumaWalutaTranRow.CustSaldoTransakcjiWN += daneRow.SaldoWalWN;
                        owkRow.ObrotyWalWN += daneRow.SaldoWalWN;
                    }
                    if (!daneRow.IsSaldoWalMANull())
                    {
                        sumaWalutaTranRow.CustSaldoTransakcjiMA += daneRow.SaldoWalMA;
                        owkRow.ObrotyWalMA += daneRow.SaldoWalMA;
                    }

                    // Only non-PLN currencies get the second row with PLN amounts, and the PLN
                    // check ignores case.
                    if (!String.Equals(waluta, "PLN", StringComparison.CurrentCultureIgnoreCase))
                    {
                        DSKartotekiRozr.PodsumowanieRow sumaPLNTranRow = ds.Podsumowanie.FindByCustWierszPLNSyWalRozl(1, waluta);
                        if (sumaPLNTranRow == null)
                        {
                            sumaPLNTranRow = ds.Podsumowanie.NewPodsumowanieRow();
                            sumaPLNTranRow.SyWalRozl = waluta;
                            sumaPLNTranRow.CustWalutaPrez = "PLN";
                            sumaPLNTranRow.CustWierszPLN = 1;
                            ds.Podsumowanie.AddPodsumowanieRow(sumaPLNTranRow);
                        }

                        if (!daneRow.IsDekretPlnWNNull())
                        {
                            sumaPLNTranRow.CustObrotyWN += daneRow.DekretPlnWN;
                        }
                        if (!daneRow.IsDekretPlnMANull())
                        {
                            sumaPLNTranRow.CustObrotyMA += daneRow.DekretPlnMA;
                        }
                        if (!daneRow.IsSaldoPlnWNNull())
                        {
                            sumaPLNTranRow.CustSaldoTransakcjiWN += daneRow.SaldoPlnWN;
                            owkRow.ObrotyWN += daneRow.SaldoPlnWN;
                        }
                        if (!daneRow.IsSaldoPlnMANull())
                        {
                            sumaPLNTranRow.CustSaldoTransakcjiMA += daneRow.SaldoPlnMA;
                            owkRow.ObrotyMA += daneRow.SaldoPlnMA;
                        }
                    }
                }
            }


            for (int i = 0; i < ds.Podsumowanie.Count; i++)
            {
                DSKartotekiRozr.PodsumowanieRow sumaSaldo = ds.Podsumowanie[i];
                if (sumaSaldo.CustWierszPLN == 1 || String.Equals(sumaSaldo.SyWalRozl, "PLN", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Balance of balances for PLN rows and PLN-equivalent rows: the positive part
                    // of the difference on each side. Example: transaction balances WN 500 and MA
                    // 200 give WN 300 and MA 0.
                    sumaSaldo.CustSaldoSaldWN = Math.Max(0, sumaSaldo.CustSaldoTransakcjiWN - sumaSaldo.CustSaldoTransakcjiMA);
                    sumaSaldo.CustSaldoSaldMA = Math.Max(0, sumaSaldo.CustSaldoTransakcjiMA - sumaSaldo.CustSaldoTransakcjiWN);
                }
                else
                {
                    if (i < ds.Podsumowanie.Count - 1)
                    {
                        DSKartotekiRozr.PodsumowanieRow sumaSaldoWalutyNastepna = ds.Podsumowanie[i + 1];
                        if (sumaSaldoWalutyNastepna.CustWierszPLN == sumaSaldo.CustWierszPLN && sumaSaldo.SyWalRozl == sumaSaldoWalutyNastepna.SyWalRozl)
                        {
                            if (sumaSaldoWalutyNastepna.CustSaldoTransakcjiWN >= sumaSaldo.CustSaldoTransakcjiMA)
                            {
                                sumaSaldo.CustSaldoTransakcjiWN = sumaSaldo.CustSaldoTransakcjiWN - sumaSaldo.CustSaldoTransakcjiMA;
                                sumaSaldo.CustSaldoTransakcjiMA = 0;
                            }
                            else
                            {
                                sumaSaldo.CustSaldoTransakcjiWN = 0;
                                sumaSaldo.CustSaldoTransakcjiMA = sumaSaldo.CustSaldoTransakcjiMA - sumaSaldo.CustSaldoTransakcjiWN;
                            }
                        }
                    }
                }
            }


            // A single probe object is reused for every lookup, and only its Konto is set.
            XTPKOpisSkrot kontoSkrot = new XTPKOpisSkrot();
            foreach (ObrotyWalutaKonto owk in obrWalKonto)
            {
                kontoSkrot.Konto = owk.Konto;

                int index = Array.BinarySearch(xtpk, kontoSkrot);

                XTPKOpisSkrot xtpkRow = xtpk[index];

                DSKartotekiRozr.PodsumowanieRow sumaWalutaTranRow = ds.Podsumowanie.FindByCustWierszPLNSyWalRozl(0, owk.SyWal);
                DSKartotekiRozr.PodsumowanieRow sumaPLNTranRow = null;
                if (!String.Equals(owk.SyWal, "PLN", StringComparison.CurrentCultureIgnoreCase))
                {
                    sumaPLNTranRow = ds.Podsumowanie.FindByCustWierszPLNSyWalRozl(1, owk.SyWal);
                }

                // Accounts with JakieSaldo "D" or side "WM" add the positive part of each
                // difference to both sides. Side "WN" adds WN minus MA to WN even when negative,
                // and side "MA" adds MA minus WN to MA. Example: WN 100 and MA 150 under "D" add 0
                // to WN and 50 to MA.
                if (xtpkRow.JakieSaldo == "D" || xtpkRow.StronaSalda == "WM")
                {
                    sumaWalutaTranRow.CustSaldoKontWN += Math.Max(owk.ObrotyWalWN - owk.ObrotyWalMA, 0);
                    sumaWalutaTranRow.CustSaldoKontMA += Math.Max(owk.ObrotyWalMA - owk.ObrotyWalWN, 0);
                    if (sumaPLNTranRow != null)
                    {
                        sumaPLNTranRow.CustSaldoKontWN += Math.Max(owk.ObrotyWN - owk.ObrotyMA ,0);
                        sumaPLNTranRow.CustSaldoKontMA += Math.Max(owk.ObrotyMA - owk.ObrotyWN ,0);
                    }
                }
                else
                {
                    if (xtpkRow.StronaSalda == "WN")
                    {
                        sumaWalutaTranRow.CustSaldoKontWN += (owk.ObrotyWalWN - owk.ObrotyWalMA);
                        if (sumaPLNTranRow != null)
                        {
                            sumaPLNTranRow.CustSaldoKontWN += (owk.ObrotyWN - owk.ObrotyMA);
                        }
                    }
                    else
                    {
                        sumaWalutaTranRow.CustSaldoKontWN += 0;
                        if (sumaPLNTranRow != null)
                        {
                            sumaPLNTranRow.CustSaldoKontWN += 0;
                        }
                    }
                    if (xtpkRow.StronaSalda == "MA")
                    {
                        sumaWalutaTranRow.CustSaldoKontMA += (owk.ObrotyWalMA - owk.ObrotyWalWN);
                        if (sumaPLNTranRow != null)
                        {
                            sumaPLNTranRow.CustSaldoKontMA += (owk.ObrotyMA - owk.ObrotyWN);
                        }
                    }
                    else
                    {
                        sumaWalutaTranRow.CustSaldoKontWN += 0;
                        if (sumaPLNTranRow != null)
                        {
                            sumaPLNTranRow.CustSaldoKontWN += 0;
                        }
                    }
                }

            }
        }

    }
}
