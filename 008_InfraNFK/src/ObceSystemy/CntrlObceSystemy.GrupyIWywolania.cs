/*
 * Handles documents that come from external systems. It keeps import groups together with their
 * schemas, amounts and objects, and it opens the forms used to pick and post documents that are
 * waiting to be posted. It also turns staged vouchers held in the Magic tables into ledger
 * vouchers. The interactive posting path runs in a fixed order: contractors and analytics are
 * completed first, then pending documents are posted, then they are listed with a status built by
 * OdswiezDSXIDokNagDoD. Both Magic conversions copy a staged header and its posting lines into a
 * DSFKObslugaDowodu set, save it through CntrlObslugaDowodow, update account turnovers and only
 * then delete the staged rows.
 */
using System;
using System.Windows.Forms;
using Infra.XInfra;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using eDeklaracje.API.Client;
using eDeklaracje.API.Contracts;
using Infra.Standardy;

namespace Infra.NFK.ObceSystemy
{
    public partial class CntrlObceSystemy
    {
        /// <summary>
        /// Moves a group to a new start date. It re-reads every row stored under the previous date
        /// popOddnia and inserts copies stamped with the group's current odDnia. If the two dates
        /// are equal, nothing happens. For example, if odDnia is D2 and popOddnia is D1, the group,
        /// its schemas, its amounts and its objects read under D1 are inserted again with D2.
        /// </summary>
        internal void ZmienDateXIDokObceGrupy(XIDokObceGrupy xidokogrupa, DateTime popOddnia)
        {
            // The group's current date is saved here because odDnia is overwritten below. The cast
            // fails if odDnia holds no value.
            DateTime _odDniaDoGrupy = (DateTime)xidokogrupa.odDnia;
            if (xidokogrupa.odDnia != popOddnia)
            {
                // OdswiezDSGrupy reads by the group's odDnia, so the old date is set only for this
                // read. It is restored on the next line, before anything is written.
                xidokogrupa.odDnia = popOddnia;
                DSObceSystemy dsetSchematyRejestry_UZUPELNIONEANALITYKAMI = OdswiezDSGrupy((int)xidokogrupa.okresO, xidokogrupa, false);
                xidokogrupa.odDnia = _odDniaDoGrupy;
                try
                {
                    // Inserts the group under its own date. Any exception is ignored, so the
                    // copying of child rows still runs.
                    xidokogrupa.Dopisz();
                }
                catch { }
                foreach (DSObceSystemy.XIDokObceRejestrySchematyRow row in dsetSchematyRejestry_UZUPELNIONEANALITYKAMI.XIDokObceRejestrySchematy)
                {
                    // Each schema row read under the old date becomes an entity, gets the new date
                    // and is inserted. A failure skips only that row.
                    XIDokObceRejestrySchematy xrejschemat = XIDokObceRejestrySchematy.DataRow2XIDokObceRejestrySchematy(row);
                    xrejschemat.odDnia = _odDniaDoGrupy;
                    try
                    {
                        xrejschemat.Dopisz();
                    }
                    catch { }
                }
                // Amount rows are copied the same way, and a failed insert is skipped row by row.
                foreach (DSObceSystemy.XIDokObceKwotyRow row in dsetSchematyRejestry_UZUPELNIONEANALITYKAMI.XIDokObceKwoty)
                {
                    XIDokObceKwoty xdokokwota = XIDokObceKwoty.DataRow2XIDokObceKwoty(row);
                    xdokokwota.odDnia = _odDniaDoGrupy;
                    try
                    {
                        xdokokwota.Dopisz();
                    }
                    catch { }
                }
                // Object inserts have no try here. The first failure stops the copy and reaches
                // the caller, after the group, schemas and amounts have already been written.
                foreach (DSObceSystemy.XIDokObceObiektyRow row in dsetSchematyRejestry_UZUPELNIONEANALITYKAMI.XIDokObceObiekty)
                {
                    XIDokObceObiekty xdokoobiekt = XIDokObceObiekty.DataRow2XIDokObceObiekty(row);
                    xdokoobiekt.odDnia = _odDniaDoGrupy;
                    xdokoobiekt.Dopisz();
                }
            }
        }

        /// <summary>
        /// Inserts an object row. An exception becomes a message box titled with the failure, so
        /// the void result never tells the caller whether the insert succeeded.
        /// </summary>
        internal void DopiszDokObObiekt(XIDokObceObiekty xidokoobiekt)
        {
            try
            {
                xidokoobiekt.Dopisz();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Pozycja nie może być dopisana");
            }
        }

        /// <summary>
        /// Updates an object row. An error is shown to the user and does not propagate.
        /// </summary>
        internal void ModyfikujDokObObiekt(XIDokObceObiekty xidokoobiekt)
        {
            try
            {
                xidokoobiekt.Modyfikuj();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Pozycja nie została zmodyfikowana");
            }
        }

        /// <summary>
        /// Deletes an object row. Any exception is swallowed without a message, so a failed delete
        /// goes unnoticed.
        /// </summary>
        internal void UsunDokObObiekt(XIDokObceObiekty xidokoobiekt)
        {
            try
            {
                xidokoobiekt.Usun();
            }
            catch { }
        }

        /// <summary>
        /// Inserts an amount row. An error is shown in a message box, the same way as for objects.
        /// </summary>
        internal void DopiszDokObKwota(XIDokObceKwoty xidokokwota)
        {
            try
            {
                xidokokwota.Dopisz();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Pozycja nie może być dopisana");
            }
        }

        /// <summary>
        /// Updates an amount row. Errors are reported to the user only.
        /// </summary>
        internal void ModyfikujDokObKwota(XIDokObceKwoty xidokokwota)
        {
            try
            {
                xidokokwota.Modyfikuj();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Pozycja nie została zmodyfikowana");
            }
        }

        /// <summary>
        /// Deletes an amount row. Exceptions are ignored silently.
        /// </summary>
        internal void UsunDokObKwota(XIDokObceKwoty xidokokwota)
        {
            try
            {
                xidokokwota.Usun();
            }
            catch { }
        }

        /// <summary>
        /// Seeds a group with its standard amount definitions: number 100 "Kwota brutto", 101 to
        /// 107 "Netto1" to "Netto7", and 201 to 207 "Vat1" to "Vat7", which is 15 inserts in all.
        /// One XIDokObceKwoty instance is reused, and only nrKwoty and opisKwoty change between
        /// inserts.
        /// </summary>
        internal void DopiszInstalacyjneDokObKwota(XIDokObceGrupy xGr)
        {
            XIDokObceKwoty xKwota = new XIDokObceKwoty();
            // Value on the group's key fields throws if okresO, grupaDokRodzSystemu or
            // podgrupaNrSystemu has no value. This happens before the try, so that exception
            // reaches the caller.
            xKwota.okresO = xGr.okresO.Value;
            xKwota.grupaDokRodzSystemu = xGr.grupaDokRodzSystemu.Value;
            xKwota.podgrupaNrSystemu = xGr.podgrupaNrSystemu.Value;
            xKwota.odDnia = xGr.odDnia;
            xKwota.naglCzyPozycja = 'N';
            xKwota.kwotaDoDekretacjiFK = "";
            xKwota.syKlasyfikacjiKwotyFK = "";
            // The current user's login and the local time stamp every seeded row.
            xKwota.oper = upr.Login;
            xKwota.dataCzas = DateTime.Now;

            // One try covers all 15 inserts. The first failing insert silently skips every number
            // after it.
            try
            {
                xKwota.nrKwoty = 100;
                xKwota.opisKwoty = "Kwota brutto";
                xKwota.Dopisz();
                // i runs from 1 to 7. For example, i = 3 writes 103 "Netto3" in this loop and 203
                // "Vat3" in the next.
                for (int i = 1; i < 8; i++)
                {
                    xKwota.nrKwoty = 100 + i;
                    xKwota.opisKwoty = "Netto" + i.ToString();
                    xKwota.Dopisz();
                }
                for (int i = 1; i < 8; i++)
                {
                    xKwota.nrKwoty = 200 + i;
                    xKwota.opisKwoty = "Vat" + i.ToString();
                    xKwota.Dopisz();
                }
            }
            catch { };
        }

        /// <summary>
        /// Opens the schema form through its own opening method, passing the parent window, user
        /// rights, this controller, the group and pCzyTylkoNowe. The using block disposes the form
        /// when that call returns.
        /// </summary>
        public void FK_DokObce_Schematy(IWin32Window oknoRodzica, XIDokObceGrupy pGrupa, bool pCzyTylkoNowe)
        {
            using (FrmFKDokObceSchematy frmSchNowy = new FrmFKDokObceSchematy(this.okres))
            {
                frmSchNowy.OtworzFrmFKDokObceSchematy(oknoRodzica, upr, this, pGrupa, pCzyTylkoNowe);
            }
        }

        /// <summary>
        /// Updates a register schema row. Errors appear in a message box instead of propagating.
        /// </summary>
        internal void ModyfikujDokORejestrSchemat(XIDokObceRejestrySchematy xidokoRejS)
        {
            try
            {
                xidokoRejS.Modyfikuj();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Pozycja nie została zmodyfikowana");
            }
        }

        /// <summary>
        /// Registered entry point with no parameters. Because this.okres is an XOkresy, the call
        /// binds to the private overload, with month and year -1, no group and autoexecute false.
        /// </summary>
        [InfraExecutable("Infra", "Dokumenty do dekretacji")]
        public void FKDokObce_DoDekretacji_View()
        {
            this.FKDokObce_DoDekretacji_View(this.okres);
        }

        /// <summary>
        /// Registered entry point showing the list of documents awaiting posting and already
        /// posted. The form receives the rights, the period and this controller.
        /// </summary>
        [InfraExecutable("Infra", "Dokumenty do dekretacji i zadekretowane - lista")]
        public void FKDokObceLista_View()
        {
            using (FrmFKDokObceLista f = new FrmFKDokObceLista(this.upr, this.okres, this))
            {
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Public overload for callers that preselect month, year, group or automatic execution.
        /// The values are passed unchanged to the parameter form and, for autoexecute, to the
        /// posting form as well.
        /// </summary>
        public void FKDokObce_DoDekretacji_View(int mies = -1, int rok = -1, string pgrupa = null, bool autoexecute = false)
        {
            this.FKDokObce_DoDekretacji_View(this.okres, mies, rok, pgrupa, autoexecute);
        }

        /// <summary>
        /// Runs the interactive posting flow. First the parameter dialog, then contractor and
        /// analytics completion, then optional posting of unposted documents, and finally the
        /// posting form filled for the chosen group and month.
        /// </summary>
        private void FKDokObce_DoDekretacji_View(XOkresy pOkresO, int mies = -1, int rok = -1, string pgrupa = null, bool autoexecute = false)
        {
            using (FrmDokObceDoDekretacjiParam f = new FrmDokObceDoDekretacjiParam(this.okres))
            {
                // Only an OK result continues. Any other dialog result leaves without changing
                // anything.
                if (f.OtworzFrmFKDokObceDoDekretacjiParam(null, pOkresO, this, mies, rok, pgrupa, autoexecute) == DialogResult.OK)
                {
                    XIDokObceGrupy _grupa = f.XidokObceGrupa;
                    Formy.MiesiacRok _mcRok = f.McRok;
                    // Contractors and analytics for the chosen year and group are completed first.
                    // A false result stops the flow before anything is posted or shown.
                    if (!this.Dopisz_Kontrahentow_Uzupelnij_Analityki(_mcRok.Rok, _grupa, false))
                        return;

                    bool _niezadekretowane = f.CzyNowe;

                    // Builds the document-symbol filter from the group kind followed by the
                    // subgroup number, both turned into text with ToString. For example, values
                    // printing as "F" and "2" give "F2".
                    string _dokodo = _grupa.grupaDokRodzSystemu.ToString() + _grupa.podgrupaNrSystemu.ToString();

                    // When the dialog's CzyNowe is set, documents of that month are posted first
                    // with the last argument true. DekretacjaStart passes false there. The same
                    // flag is also passed to the list load below.
                    if (_niezadekretowane)
                        DekretacjaNiezadekretowanychZObcychSystemow(_grupa, _mcRok.Rok, _mcRok.Miesiac, true);
                    using (FrmFKDokObceDoDekretacji frdodek = new FrmFKDokObceDoDekretacji(this.okres, autoexecute))
                    {
                        // The dataset is loaded after posting, so it includes the posting just
                        // done. It reads from pOkresO.okresO, while the form itself is built with
                        // this.okres.
                        frdodek.DsetObceSystemy = OdswiezDSXIDokNagDoD(pOkresO.okresO, _mcRok.Rok, _mcRok.Miesiac, _dokodo, _niezadekretowane);
                        // wywolanie formy
                        frdodek.OtworzFrmFKDokObceDoDekretacji(null, this.upr, this, _niezadekretowane, _grupa);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a document to the pending state. If voucher dowodNr already exists in FK for
        /// okresO, it returns false and changes nothing. Otherwise it resets the matching dok_do_d
        /// record, clears the header's voucher number and returns the result of Modyfikuj.
        /// </summary>
        internal bool PrzywrocDokDoDekretacji(XIDokNagDoD xidoknagdod)
        {
            // jeżeli dowód został zdekretowany to nie można cofnąć dokumentu
            if (FKDowNag.CzyIstnieje(xidoknagdod.okresO, xidoknagdod.dowodNr))
                return false;
            // cofnie do nieksięgowania dokument w tabeli dok_do_d
            char rejS = xidoknagdod.syDokumentu[0];
            // The first two characters of syDokumentu serve as the register and schema symbols.
            // For example, "AB" gives 'A' and 'B'. A string shorter than two characters throws
            // IndexOutOfRangeException.
            char schS = xidoknagdod.syDokumentu[1];
            XIDokDoD xdokDoD = XIDokDoD.DajObiekt(xidoknagdod.rok, rejS, schS, xidoknagdod.dokNr);
            // If there is no dok_do_d record, only its reset is skipped. The header's voucher
            // number is still cleared below.
            if (xdokDoD != null)
            {
                // The posted flag, batch number and voucher number are reset together so the
                // record reads as not posted.
                xdokDoD.czyZaksFK = false;
                xdokDoD.nrPartiiFK = 0;
                xdokDoD.nrDowodu = "";
                xdokDoD.Modyfikuj();
            }
            // The old number is kept before the field is cleared and is passed to Modyfikuj
            // together with the emptied header.
            string _zmienDowodNr = xidoknagdod.dowodNr;
            xidoknagdod.dowodNr = "";
            return xidoknagdod.Modyfikuj(_zmienDowodNr);
        }

        /// <summary>
        /// Loads the documents of one period, year, month and symbol, then fills each row's Status.
        /// The status is the linked voucher number, with a marker added when that voucher cannot be
        /// found in FK for the same month.
        /// </summary>
        internal DSObceSystemy OdswiezDSXIDokNagDoD(int okresO, int rok, int mies, string syDokumentu, bool niezadekretowane)
        {
            DSObceSystemy _dset = new DSObceSystemy();

            // DajWszystkoRokMc receives the new set and returns the filled one, which is cast back
            // to DSObceSystemy.
            _dset = (DSObceSystemy)XIDokNagDoD.DajWszystkoRokMc(okresO, rok, mies, syDokumentu, _dset, niezadekretowane);

            DSFKDowNag _dsetFKDowNag = new DSFKDowNag();
            // All FK vouchers for the same period, year and month are loaded once, so each row
            // below is checked in memory instead of by a separate query.
            FKDowNag.DajWszystkoOkresORokMies(_dsetFKDowNag, okresO, rok, mies);

            foreach (DSObceSystemy.XIDokNagDoDRow _row in _dset.XIDokNagDoD)
            {
                // Rows with an empty DowodNr keep the Status they were loaded with.
                if (_row.DowodNr != "")
                {
                    _row.Status = _row.DowodNr;
                    // The lookup uses the four-part key, with each part cast to short. For
                    // example, DowodNr "12" with no matching voucher gets the Status "12 Błąd -
                    // brak w FK".
                    if (_dsetFKDowNag.FKDowNag.FindByOkresORokMiesDowodNr((short)okresO, (short)rok, (short)mies, _row.DowodNr) == null)
                        _row.Status = _row.Status + " Błąd - brak w FK";

                }
            }
            // AcceptChanges marks the Status edits as unchanged, so the returned set shows no
            // pending modifications coming from this method.
            _dset.AcceptChanges();
            return _dset;
        }

        /// <summary>
        /// Registered entry point that starts posting from other systems with no parent window.
        /// </summary>
        [InfraExecutable("NFK", "Dekretacja z innych systemów - wywołanie")]
        public void DekretacjaStart()
        {
            this.DekretacjaStart(null);
        }
        /// <summary>
        /// Opracja dekretacji z innych systemów - bez rejestr.
        /// </summary>
        public void DekretacjaStart(IWin32Window rodzic)
        {
            // The given window, null included, is stored in the class field oknoRodzica and
            // replaces any earlier value.
            oknoRodzica = rodzic;
            using (FrmParametry frmP = new FrmParametry(this.upr, this, this.okres))
            {
                // The work runs inside FormClosing, while the parameter form is still open, and
                // only when its DialogResult is OK. Rok, Wartosc and Mies are read from the form
                // at that moment.
                frmP.FormClosing += (o, a) =>
                {
                    if (frmP.DialogResult == DialogResult.OK)
                    {
                        // Posting runs only if contractor and analytics completion returned true
                        // for the chosen year and group.
                        if (Dopisz_Kontrahentow_Uzupelnij_Analityki(frmP.Rok, frmP.Wartosc, false))
                            DekretacjaNiezadekretowanychZObcychSystemow(frmP.Wartosc, frmP.Rok, frmP.Mies, false);
                    }
                };
                // ShowDialog blocks until the form closes, and by then the FormClosing handler has
                // already done the posting.
                frmP.ShowDialog();
            }
        }

        /// <summary>
        /// Converts staged vouchers of the current period into ledger vouchers. Each voucher is
        /// stamped with the current user's login, and every outcome is shown in a message box.
        /// </summary>
        [InfraExecutable("Infra", "Dekretacja z AMORa")]
        public void DekretacjaAMOR()
        {
            // The splash is closed on every exit path below, before each message or return.
            SplashDialog _splash = new SplashDialog("Trwa przetwarzanie danych", "Trwa dekretacja");
            _splash.Show();
            DSDekretacjaMagic _dset = new DSDekretacjaMagic();
            // Pobranie dowodu
            MagicDowNag.DajWszystko(this.okres.okresO, _dset);
            foreach (DSDekretacjaMagic.MagicDowNagRow _rowD in _dset.MagicDowNag.Rows)
            {
                // A new voucher set is created for every staged header, so each header is saved as
                // a separate voucher.
                DSFKObslugaDowodu _dsetdowod = new DSFKObslugaDowodu();
                DSFKObslugaDowodu.FKDowNagRow _rowDN = _dsetdowod.FKDowNag.NewFKDowNagRow();
                _rowDN.OkresO = _rowD.OkresO;
                _rowDN.Rok = _rowD.Rok;
                _rowDN.Mies = _rowD.Mies;
                _rowDN.DowodNr = _rowD.DowodNr;
                _rowDN.SyDanych = _rowD.SyDanych;
                _rowDN.OkresStatusRej = _rowD.OkresStatusRej;
                _rowDN.DowodStatus = _rowD.DowodStatus;
                _rowDN.SyRejestru = _rowD.SyRejestru;
                // Empty strings, years below 1900 and zeros in the staged data all mean "absent".
                // They become database nulls here and in every optional field mapped below.
                if (_rowD.SyDokumentu == "")
                    _rowDN.SetSyDokumentuNull();
                else
                    _rowDN.SyDokumentu = _rowD.SyDokumentu;
                _rowDN.DowodLpDz = _rowD.DowodLpDz;
                _rowDN.DowodLpDzKolWpr = _rowD.DowodLpDzKolWpr;
                _rowDN.DowodDtSporzadzenia = _rowD.DowodDtSporzadzenia;
                _rowDN.DowodDtOperacji = _rowD.DowodDtOperacji;
                // For example, a default DateTime, whose year is 1, is below 1900 and is stored as
                // null rather than as that date.
                if (_rowD.DowodDtWpisuWKsiegach.Year < 1900)
                    _rowDN.SetDowodDtWpisuWKsiegachNull();
                else
                    _rowDN.DowodDtWpisuWKsiegach = _rowD.DowodDtWpisuWKsiegach;
                _rowDN.DowodTresc = _rowD.DowodTresc;
                _rowDN.DowodOpis = _rowD.DowodOpis;
                _rowDN.DowodObWN = _rowD.DowodObWN;
                _rowDN.DowodObMA = _rowD.DowodObMA;
                _rowDN.OperRejestrujacy = _rowD.OperRejestrujacy;
                _rowDN.DowodDtrejestracji = _rowD.DowodDtrejestracji;
                _rowDN.OperZatwierdzajacy = _rowD.OperZatwierdzajacy;
                if (_rowD.DowodDtZatwierdzenia.Year < 1900)
                    _rowDN.SetDowodDtZatwierdzeniaNull();
                else
                    _rowDN.DowodDtZatwierdzenia = _rowD.DowodDtZatwierdzenia;
                _rowDN.OperKsiegujacy = _rowD.OperKsiegujacy;
                if (_rowD.DowodDtKsiegowania.Year < 1900)
                    _rowDN.SetDowodDtKsiegowaniaNull();
                else
                    _rowDN.DowodDtKsiegowania = _rowD.DowodDtKsiegowania;

                _rowDN.TrybEdycji = _rowD.TrybEdycji;
                _rowDN.OperEdycji = _rowD.OperEdycji;
                if (_rowD.DowodDtEdycji.Year < 1900)
                    _rowDN.SetDowodDtEdycjiNull();
                else
                    _rowDN.DowodDtEdycji = _rowD.DowodDtEdycji;
                _rowDN.Korekta = _rowD.Korekta;
                if (_rowD.DowKorOkresO == 0)
                    _rowDN.SetDowKorOkresONull();
                else
                    _rowDN.DowKorOkresO = _rowD.DowKorOkresO;
                if (_rowD.DowKorMies == 0)
                    _rowDN.SetDowKorMiesNull();
                else
                    _rowDN.DowKorMies = _rowD.DowKorMies;
                if (_rowD.DowKorRok == 0)
                    _rowDN.SetDowKorRokNull();
                else
                    _rowDN.DowKorRok = _rowD.DowKorRok;
                if (_rowD.DowKorDowodNr == "")
                    _rowDN.SetDowKorDowodNrNull();
                else
                    _rowDN.DowKorDowodNr = _rowD.DowKorDowodNr;

                _rowDN.DowodNrStos = _rowD.DowodNrStos;
                _rowDN.BzBo = _rowD.BzBo;
                // The operator is the logged-in user. DekretacjaMagic instead copies the operator
                // from the staged row.
                _rowDN.Oper = upr.Login;
                _rowDN.DataCzas = _rowD.DataCzas;
                try
                {
                    // A failed header add is reported and the voucher still proceeds. Without a
                    // header row, FKDowNag[0] throws later inside the try, and that exception is
                    // handled by its catch.
                    _dsetdowod.FKDowNag.AddFKDowNagRow(_rowDN);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Dowód nag. (" + _rowD.DowodNr + ") - " + ex.Message);
                }
                // dekrety
                MagicDekrety.DajDowod(_rowDN.DowodNr, (int)_rowDN.OkresO, _dset);
                // DajDowod loads the posting lines for this voucher number and period into
                // _dset.MagicDekrety. Each line is then mapped into the voucher's FKDekrety table.
                foreach (DSDekretacjaMagic.MagicDekretyRow _rowDD in _dset.MagicDekrety.Rows)
                {
                    DSFKObslugaDowodu.FKDekretyRow _rowDK = _dsetdowod.FKDekrety.NewFKDekretyRow();
                    _rowDK.OkresO = _rowDD.OkresO;
                    _rowDK.Rok = _rowDD.Rok;
                    _rowDK.Mies = _rowDD.Mies;
                    _rowDK.DowodNr = _rowDD.DowodNr;
                    _rowDK.NrPozycjiKs = _rowDD.NrPozycjiKs;
                    _rowDK.NrDekretu = _rowDD.NrDekretu;
                    // DokLp 0 means no document position and is stored as null.
                    if (_rowDD.DokLp == 0)
                        _rowDK.SetDokLpNull(); else
                        _rowDK.DokLp = _rowDD.DokLp;
                    _rowDK.DekretLpDz = _rowDD.DekretLpDz;
                    _rowDK.DekretDokNr = _rowDD.DekretDokNr;
                    _rowDK.DekretDokDtWys = _rowDD.DekretDokDtWys;
                    _rowDK.DekretTresc = _rowDD.DekretTresc;
                    _rowDK.DekretOpis = _rowDD.DekretOpis;

                    // For each non-empty debit account, a KontrolkaKonto set up with the user's
                    // rights is given the account and ZapiszKonta is called. This happens while
                    // mapping, before the voucher is saved. An empty account becomes null.
                    if (_rowDD.KontoWN == "")
                        _rowDK.SetKontoWNNull(); else
                    {
                        _rowDK.KontoWN = _rowDD.KontoWN;
                        XInfra.KontrolkaKonto.KontrolkaKonto _kontrolka = new XInfra.KontrolkaKonto.KontrolkaKonto();
                        _kontrolka.Uprawnienia = this.upr;
                        _kontrolka.Konto = _rowDD.KontoWN;
                        _kontrolka.ZapiszKonta();
                    }

                    _rowDK.DekretKwotaWN = _rowDD.DekretKwotaWN;

                    // The credit account follows the same rule as the debit one: empty becomes
                    // null, otherwise the account goes through KontrolkaKonto.ZapiszKonta.
                    if (_rowDD.KontoMA == "")
                        _rowDK.SetKontoMANull(); else
                    {
                        _rowDK.KontoMA = _rowDD.KontoMA;
                        XInfra.KontrolkaKonto.KontrolkaKonto _kontrolka = new XInfra.KontrolkaKonto.KontrolkaKonto();
                        _kontrolka.Uprawnienia = this.upr;
                        _kontrolka.Konto = _rowDD.KontoMA;
                        _kontrolka.ZapiszKonta();
                    }
                    _rowDK.DekretKwotaMA = _rowDD.DekretKwotaMA;
                    // The tax and exchange-rate flags take the first character of their strings.
                    // An empty string throws IndexOutOfRangeException outside any try here, and
                    // that exception escapes the method.
                    _rowDK.PodatekWN = _rowDD.PodatekWN[0];

                    if (_rowDD.DataZobPodWN.Year < 1900)
                        _rowDK.SetDataZobPodWNNull(); else
                        _rowDK.DataZobPodWN = _rowDD.DataZobPodWN;

                    _rowDK.PodatekMA = _rowDD.PodatekMA[0];

                    if (_rowDD.DataZobPodMA.Year < 1900)
                        _rowDK.SetDataZobPodMANull(); else
                        _rowDK.DataZobPodMA = _rowDD.DataZobPodMA;

                    _rowDK.RKursowaWN = _rowDD.RKursowaWN[0];
                    _rowDK.RKursowaMA = _rowDD.RKursowaMA[0];
                    _rowDK.OperZaloz = _rowDD.OperZaloz;
                    _rowDK.DataCzasZaloz = _rowDD.DataCzasZaloz;
                    _rowDK.Oper = upr.Login;
                    _rowDK.DataCzas = _rowDD.DataCzas;

                    try
                    {
                        // A failed line add ends the whole run. The user sees a message, the
                        // splash closes and the method returns, with nothing saved for this
                        // voucher and no staged rows deleted.
                        _dsetdowod.FKDekrety.AddFKDekretyRow(_rowDK);
                    }
                    catch (Exception la)
                    {
                        MessageBox.Show("Dowód wiersz. (" + _rowD.DowodNr + ", dekret=" + _rowDD.NrDekretu + ") - " + la.Message);
                        _splash.Close();
                        return;
                    }
                }

                CntrlObslugaDowodow _cntrl = new CntrlObslugaDowodow(this.upr, this.okres);
                try
                {
                    decimal _kwWN = 0;
                    decimal _kwMA = 0;

                    // Totals are summed here; turnovers are updated for each posting line only
                    // after the voucher has been saved.
                    foreach (DSFKObslugaDowodu.FKDekretyRow _FKDekret in _dsetdowod.FKDekrety.Rows)
                    {
                        // Debit and credit totals are recomputed from the mapped lines. The header
                        // totals copied from the staged row are overwritten below.
                        _kwWN = _kwWN + _FKDekret.DekretKwotaWN;
                        _kwMA = _kwMA + _FKDekret.DekretKwotaMA;
                        _FKDekret.FKDekretKlucz = "";
                    }
                    // For example, debits 100 + 50 = 150 against credits of 150 give the balanced
                    // status chosen by DajStatusZbilansowanyWgParametrow. Credits of 140 give "N".
                    if (_kwWN == _kwMA)
                        _dsetdowod.FKDowNag[0].DowodStatus = CntrlObslugaDowodow.DajStatusZbilansowanyWgParametrow(upr, this.okres);
                    else
                        _dsetdowod.FKDowNag[0].DowodStatus = "N";
                    _dsetdowod.FKDowNag[0].DowodObWN = _kwWN;
                    _dsetdowod.FKDowNag[0].DowodObMA = _kwMA;

                    // The voucher is saved before any turnover update. A save failure therefore
                    // leaves turnovers and staged rows untouched.
                    _cntrl.ZapiszDowod(_dsetdowod, false, null, null);
                    foreach (DSFKObslugaDowodu.FKDekretyRow _FKDekret in _dsetdowod.FKDekrety.Rows)
                    {
                        // The reporting period is resolved for each line from that line's own
                        // period, year and month.
                        FKOkresySprawozdawcze _okresyS = FKOkresySprawozdawcze.DajObiekt(_FKDekret.OkresO, _FKDekret.Rok, _FKDekret.Mies);

                        if (!_FKDekret.IsKontoWNNull())
                        {
                            // Each side present on a line adds its own amount to that account's
                            // current turnover. The debit amount goes to the WN side and the
                            // credit amount to the MA side.
                            XTPKOpis _tpkWN = XTPKOpis.DajObiekt((int)_FKDekret.OkresO, _FKDekret.KontoWN);
                            // FUN-AFIN(3)1 - Konto, typ dekretu, kwota, update
                            ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezace(_okresyS, _tpkWN, _FKDekret.DekretKwotaWN, "WN");
                        }
                        if (!_FKDekret.IsKontoMANull())
                        {
                            XTPKOpis _tpkMA = XTPKOpis.DajObiekt((int)_FKDekret.OkresO, _FKDekret.KontoMA);
                            // FUN-AFIN(3)2 - Konto, typ dekretu, kwota, update
                            ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezace(_okresyS, _tpkMA, _FKDekret.DekretKwotaMA, "MA");
                        }
                    }
                    // likwidacja pozycji, która została zdekretowana
                    foreach (DSDekretacjaMagic.MagicDekretyRow _rowDD in _dset.MagicDekrety.Rows)
                    {
                        // Staged lines and the header are deleted only after the save and every
                        // turnover update have succeeded.
                        MagicDekrety _magicDekret = MagicDekrety.DataRow2MagicDekrety(_rowDD);
                        _magicDekret.Usun();
                    }
                    MagicDowNag _magicDowNag = MagicDowNag.DataRow2MagicDowNag(_rowD);
                    _magicDowNag.Usun();
                    _splash.Close();
                    // Success is confirmed with an information box.
                    MessageBox.Show("Zaksięgowano", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                catch (Exception az)
                {
                    // Errors from the totals, the save, the turnover updates or the deletions are
                    // shown with the save-error prefix, and the method returns.
                    _splash.Close();
                    MessageBox.Show("Zapisywanie dowodu - " + az.Message);
                    return;
                }
            }
            // This line is reached only when no staged header exists for the period, and in that
            // case no message is shown.
            _splash.Close();

        }

        /// <summary>
        /// Registered entry point that reads the operator from
        /// CntrlXOkresyRefleksja.poZalogowaniuUruchomArg1 and runs the operator-filtered
        /// conversion.
        /// </summary>
        [InfraExecutable("Infra", "Dekretacja z tabel MAGIC")]
        public void DekretacjaMagic()
        {
            string Operator = CntrlXOkresyRefleksja.poZalogowaniuUruchomArg1;
            DekretacjaMagic(Operator);
        }

        /// <summary>
        /// Same conversion as DekretacjaAMOR, but limited to one operator's staged vouchers and
        /// without message boxes. The outcome goes into
        /// CntrlXOkresyRefleksja.poZalogowaniuBoolResult, and the error text is written back to the
        /// staged header.
        /// </summary>
        public void DekretacjaMagic(string oper)
        {
            SplashDialog _splash = new SplashDialog("Trwa przetwarzanie danych", "Trwa dekretacja");
            _splash.Show();
            DSDekretacjaMagic _dset = new DSDekretacjaMagic();
            // Pobranie dowodu
            MagicDowNag.DajWszystko(oper, this.okres.okresO, _dset);
            foreach (DSDekretacjaMagic.MagicDowNagRow _rowD in _dset.MagicDowNag.Rows)
            {
                DSFKObslugaDowodu _dsetdowod = new DSFKObslugaDowodu();
                DSFKObslugaDowodu.FKDowNagRow _rowDN = _dsetdowod.FKDowNag.NewFKDowNagRow();
                _rowDN.OkresO = _rowD.OkresO;
                _rowDN.Rok = _rowD.Rok;
                _rowDN.Mies = _rowD.Mies;
                _rowDN.DowodNr = _rowD.DowodNr;
                _rowDN.SyDanych = _rowD.SyDanych;
                _rowDN.OkresStatusRej = _rowD.OkresStatusRej;
                _rowDN.DowodStatus = _rowD.DowodStatus;
                _rowDN.SyRejestru = _rowD.SyRejestru;
                if (_rowD.SyDokumentu == "")
                    _rowDN.SetSyDokumentuNull();
                else
                    _rowDN.SyDokumentu = _rowD.SyDokumentu;
                _rowDN.DowodLpDz = _rowD.DowodLpDz;
                _rowDN.DowodLpDzKolWpr = _rowD.DowodLpDzKolWpr;
                _rowDN.DowodDtSporzadzenia = _rowD.DowodDtSporzadzenia;
                _rowDN.DowodDtOperacji = _rowD.DowodDtOperacji;
                if (_rowD.DowodDtWpisuWKsiegach.Year < 1900)
                    _rowDN.SetDowodDtWpisuWKsiegachNull();
                else
                    _rowDN.DowodDtWpisuWKsiegach = _rowD.DowodDtWpisuWKsiegach;
                _rowDN.DowodTresc = _rowD.DowodTresc;
                _rowDN.DowodOpis = _rowD.DowodOpis;
                _rowDN.DowodObWN = _rowD.DowodObWN;
                _rowDN.DowodObMA = _rowD.DowodObMA;
                _rowDN.OperRejestrujacy = _rowD.OperRejestrujacy;
                _rowDN.DowodDtrejestracji = _rowD.DowodDtrejestracji;
                _rowDN.OperZatwierdzajacy = _rowD.OperZatwierdzajacy;
                if (_rowD.DowodDtZatwierdzenia.Year < 1900)
                    _rowDN.SetDowodDtZatwierdzeniaNull();
                else
                    _rowDN.DowodDtZatwierdzenia = _rowD.DowodDtZatwierdzenia;
                _rowDN.OperKsiegujacy = _rowD.OperKsiegujacy;
                if (_rowD.DowodDtKsiegowania.Year < 1900)
                    _rowDN.SetDowodDtKsiegowaniaNull();
                else
                    _rowDN.DowodDtKsiegowania = _rowD.DowodDtKsiegowania;

                _rowDN.TrybEdycji = _rowD.TrybEdycji;
                _rowDN.OperEdycji = _rowD.OperEdycji;
                if (_rowD.DowodDtEdycji.Year < 1900)
                    _rowDN.SetDowodDtEdycjiNull();
                else
                    _rowDN.DowodDtEdycji = _rowD.DowodDtEdycji;
                _rowDN.Korekta = _rowD.Korekta;
                if (_rowD.DowKorOkresO == 0)
                    _rowDN.SetDowKorOkresONull();
                else
                    _rowDN.DowKorOkresO = _rowD.DowKorOkresO;
                if (_rowD.DowKorMies == 0)
                    _rowDN.SetDowKorMiesNull();
                else
                    _rowDN.DowKorMies = _rowD.DowKorMies;
                if (_rowD.DowKorRok == 0)
                    _rowDN.SetDowKorRokNull();
                else
                    _rowDN.DowKorRok = _rowD.DowKorRok;
                if (_rowD.DowKorDowodNr == "")
                    _rowDN.SetDowKorDowodNrNull();
                else
                    _rowDN.DowKorDowodNr = _rowD.DowKorDowodNr;

                _rowDN.DowodNrStos = _rowD.DowodNrStos;
                _rowDN.BzBo = _rowD.BzBo;
                // The operator is copied from the staged header rather than taken from the
                // logged-in user.
                _rowDN.Oper = _rowD.Oper;
                _rowDN.DataCzas = _rowD.DataCzas;
                try
                {
                    // Header add errors are swallowed. A missing header row then makes FKDowNag[0]
                    // throw inside the try below, which records the error like any other failure.
                    _dsetdowod.FKDowNag.AddFKDowNagRow(_rowDN);
                }
                catch { }
                // dekrety
                Exception _bladDekretu = null;
                // Loads the posting lines filtered by voucher number, operator and period.
                MagicDekrety.DajDowod(_rowDN.DowodNr, _rowDN.Oper, (int)_rowDN.OkresO, _dset);
                foreach (DSDekretacjaMagic.MagicDekretyRow _rowDD in _dset.MagicDekrety.Rows)
                {
                    DSFKObslugaDowodu.FKDekretyRow _rowDK = _dsetdowod.FKDekrety.NewFKDekretyRow();
                    _rowDK.OkresO = _rowDD.OkresO;
                    _rowDK.Rok = _rowDD.Rok;
                    _rowDK.Mies = _rowDD.Mies;
                    _rowDK.DowodNr = _rowDD.DowodNr;
                    _rowDK.NrPozycjiKs = _rowDD.NrPozycjiKs;
                    _rowDK.NrDekretu = _rowDD.NrDekretu;
                    if (_rowDD.DokLp == 0)
                        _rowDK.SetDokLpNull(); else
                        _rowDK.DokLp = _rowDD.DokLp;
                    _rowDK.DekretLpDz = _rowDD.DekretLpDz;
                    _rowDK.DekretDokNr = _rowDD.DekretDokNr;
                    _rowDK.DekretDokDtWys = _rowDD.DekretDokDtWys;
                    _rowDK.DekretTresc = _rowDD.DekretTresc;
                    _rowDK.DekretOpis = _rowDD.DekretOpis;

                    if (_rowDD.KontoWN == "")
                        _rowDK.SetKontoWNNull(); else
                    {
                        _rowDK.KontoWN = _rowDD.KontoWN;
                        XInfra.KontrolkaKonto.KontrolkaKonto _kontrolka = new XInfra.KontrolkaKonto.KontrolkaKonto();
                        _kontrolka.Uprawnienia = this.upr;
                        _kontrolka.Konto = _rowDD.KontoWN;
                        _kontrolka.ZapiszKonta();
                    }

                    _rowDK.DekretKwotaWN = _rowDD.DekretKwotaWN;

                    if (_rowDD.KontoMA == "")
                        _rowDK.SetKontoMANull(); else
                    {
                        _rowDK.KontoMA = _rowDD.KontoMA;
                        XInfra.KontrolkaKonto.KontrolkaKonto _kontrolka = new XInfra.KontrolkaKonto.KontrolkaKonto();
                        _kontrolka.Uprawnienia = this.upr;
                        _kontrolka.Konto = _rowDD.KontoMA;
                        _kontrolka.ZapiszKonta();
                    }
                    _rowDK.DekretKwotaMA = _rowDD.DekretKwotaMA;
                    _rowDK.PodatekWN = _rowDD.PodatekWN[0];

                    if (_rowDD.DataZobPodWN.Year < 1900)
                        _rowDK.SetDataZobPodWNNull(); else
                        _rowDK.DataZobPodWN = _rowDD.DataZobPodWN;

                    _rowDK.PodatekMA = _rowDD.PodatekMA[0];

                    if (_rowDD.DataZobPodMA.Year < 1900)
                        _rowDK.SetDataZobPodMANull(); else
                        _rowDK.DataZobPodMA = _rowDD.DataZobPodMA;

                    _rowDK.RKursowaWN = _rowDD.RKursowaWN[0];
                    _rowDK.RKursowaMA = _rowDD.RKursowaMA[0];
                    _rowDK.OperZaloz = _rowDD.OperZaloz;
                    _rowDK.DataCzasZaloz = _rowDD.DataCzasZaloz;
                    _rowDK.Oper = _rowDD.Oper;
                    _rowDK.DataCzas = _rowDD.DataCzas;

                    // A failed line add does not stop the loop. Each failure overwrites the
                    // previous one, so only the last exception is kept.
                    try
                    {
                        _dsetdowod.FKDekrety.AddFKDekretyRow(_rowDK);
                    }
                    catch (Exception ex)
                    {
                        _bladDekretu = ex;
                    }
                }

                CntrlObslugaDowodow _cntrl = new CntrlObslugaDowodow(this.upr, this.okres);
                try
                {
                    decimal _kwWN = 0;
                    decimal _kwMA = 0;

                    // A stored line error is rethrown inside the try. This sends it to the same
                    // catch as a save error, before anything is saved.
                    if (_bladDekretu != null)
                        throw _bladDekretu;
                    // Totals are summed here; turnovers are updated for each posting line only
                    // after the voucher has been saved.
                    foreach (DSFKObslugaDowodu.FKDekretyRow _FKDekret in _dsetdowod.FKDekrety.Rows)
                    {
                        _kwWN = _kwWN + _FKDekret.DekretKwotaWN;
                        _kwMA = _kwMA + _FKDekret.DekretKwotaMA;
                        _FKDekret.FKDekretKlucz = "";
                    }
                    // Balance check: equal totals take the status from the parameters, and unequal
                    // totals give "N". For example, 150 against 140 gives "N".
                    if (_kwWN == _kwMA)
                        _dsetdowod.FKDowNag[0].DowodStatus = CntrlObslugaDowodow.DajStatusZbilansowanyWgParametrow(upr, this.okres);
                    else
                        _dsetdowod.FKDowNag[0].DowodStatus = "N";
                    _dsetdowod.FKDowNag[0].DowodObWN = _kwWN;
                    _dsetdowod.FKDowNag[0].DowodObMA = _kwMA;

                    // The voucher is saved first. Turnovers are updated only after a successful
                    // save, and the staged rows are deleted only after that.
                    _cntrl.ZapiszDowod(_dsetdowod, false, null, null);
                    foreach (DSFKObslugaDowodu.FKDekretyRow _FKDekret in _dsetdowod.FKDekrety.Rows)
                    {
                        // Turnovers use the reporting period of each line's own period, year and
                        // month.
                        FKOkresySprawozdawcze _okresyS = FKOkresySprawozdawcze.DajObiekt(_FKDekret.OkresO, _FKDekret.Rok, _FKDekret.Mies);

                        if (!_FKDekret.IsKontoWNNull())
                        {
                            XTPKOpis _tpkWN = XTPKOpis.DajObiekt((int)_FKDekret.OkresO, _FKDekret.KontoWN);
                            ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezace(_okresyS, _tpkWN, _FKDekret.DekretKwotaWN, "WN");
                        }
                        if (!_FKDekret.IsKontoMANull())
                        {
                            XTPKOpis _tpkMA = XTPKOpis.DajObiekt((int)_FKDekret.OkresO, _FKDekret.KontoMA);
                            ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezace(_okresyS, _tpkMA, _FKDekret.DekretKwotaMA, "MA");
                        }
                    }
                    // likwidacja pozycji, która została zdekretowana
                    foreach (DSDekretacjaMagic.MagicDekretyRow _rowDD in _dset.MagicDekrety.Rows)
                    {
                        // The staged lines and then the staged header are deleted only after the
                        // save and the turnover updates have succeeded.
                        MagicDekrety _magicDekret = MagicDekrety.DataRow2MagicDekrety(_rowDD);
                        _magicDekret.Usun();
                    }
                    MagicDowNag _magicDowNag = MagicDowNag.DataRow2MagicDowNag(_rowD);
                    _magicDowNag.Usun();
                    // Success is reported through the shared flag rather than a message box.
                    CntrlXOkresyRefleksja.poZalogowaniuBoolResult = true;
                    _splash.Close();
                    return;
                }
                catch (Exception ex)
                {
                    _splash.Close();
                    // On failure, the shared flag becomes false and the staged rows stay in place.
                    // The exception message is stored in the staged header's errorInfo so it can
                    // be read later.
                    CntrlXOkresyRefleksja.poZalogowaniuBoolResult = false;
                    try
                    {
                        MagicDowNag _magicDowNag = MagicDowNag.DataRow2MagicDowNag(_rowD);
                        _magicDowNag.errorInfo = ex.Message;
                        _magicDowNag.Modyfikuj();
                    }
                    catch (Exception ex2)
                    {
                        // If even storing the error text fails, an error dialog shows that second
                        // exception.
                        OknaDialogowe.ErrorSzablon("Błąd zapisu błędu dekretacji", "Błąd", ex2);
                    }
                    return;
                }
            }
            // This line is reached only when no staged header exists for the operator and period,
            // and that case counts as success.
            CntrlXOkresyRefleksja.poZalogowaniuBoolResult = true;
            _splash.Close();
        }
    }
}
