/*
 * Turns one scheme line into one entry row of the voucher data set dsDowod. The row's key and
 * document fields come from the open document header (naglowek) or from the run's scheme period
 * and first voucher row, as oknoDokument decides. Each side then resolves its account by the
 * line's algorithm: a fixed account, the register's account, a conversion table keyed by an
 * analytic, or a base account extended level by level. Amounts, tax flags and audit stamps are set
 * only after both sides are resolved. Currency and settlement rows are then generated, and all
 * rows go to DopiszDekret.
 */
using System;
using System.Data;
using System.Linq;
using Infra.Narzedzia;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.Standardy;
using Infra.XInfra;
using Infra.XInfra.KontrolkaKonto;
using Infra.XInfra.Refleksja;


namespace Infra.NFK.SchematyDekretacji.WykonanieSchematow
{
    public partial class Generator 
    {
        /// <summary>
        /// Builds one entry row for a single scheme line and, if at least one side gets an account,
        /// passes it to DopiszDekret together with its currency and settlement rows. Any
        /// ApplicationException thrown here is raised only after DodajBladWykonania has recorded
        /// the reason against this entry.
        /// </summary>
        private void GenerujDekret(VDekretKwota vDekretKwota, FKSchematyDef definicja, FKDokPoz pozycja = null)
        {
            // NewFKDekretyRow only creates a row with the table's columns and does not add it to
            // FKDekrety. That is why the numbering query below does not count it. The row is
            // filled step by step and handed to DopiszDekret together with its related rows only
            // at the very end.
            DSFKObslugaDowodu.FKDekretyRow dekret = this.dsDowod.FKDekrety.NewFKDekretyRow();

            dekret.DekretTresc = DajTrescDekretu(definicja);
            // The description is set to an empty string rather than left null, so the row starts
            // with a non-null description.
            dekret.DekretOpis = "";

            // The period, document number and document date come from the open document header
            // when oknoDokument is set. Otherwise they come from the scheme's own period and the
            // first FKDowNag row.
            if (oknoDokument)
            {
                // The entry's key parts OkresO, Rok, Mies and DowodNr are copied from the header.
                // The numbering query and the later FindByOkresORokMiesDowodNr lookup use the same
                // four values, so the header must describe a voucher that is present in
                // dsDowod.FKDowNag.
                dekret.OkresO = (short)naglowek.okresO.Value;
                dekret.Rok = (short)naglowek.rok.Value;
                dekret.Mies = (short)naglowek.mies.Value;
                dekret.DowodNr = naglowek.dowodNr;

                // The header value is cast to short with .Value, so a null dokLp throws here
                // before anything else is filled in.
                dekret.DokLp = (short)naglowek.dokLp.Value;

                // The document number, issue date and NrKsef come from the header unchanged.
                // dokDtWys is read through .Value in the same way as the period fields.
                dekret.DekretDokNr = naglowek.dokNr;
                dekret.DekretDokDtWys = naglowek.dokDtWys.Value;
                dekret.NrKsef = naglowek.nrKsef;
            }
            else
            {
                // Outside the document window the period comes from okresSchemat and the voucher
                // number from the first FKDowNag row. FKDowNag must therefore hold at least one
                // row, and when it holds several, only the first one is used for every entry of
                // the run.
                dekret.OkresO = (short)this.okresSchemat.okresO;
                dekret.Rok = (short)this.okresSchemat.rok;
                dekret.Mies = (short)this.okresSchemat.mies;
                dekret.DowodNr = this.dsDowod.FKDowNag[0].DowodNr;

                // An entry generated outside a document window is tied to no document position, so
                // DokLp stays null rather than being given a default.
                dekret.SetDokLpNull();

                // wDokNrSchemat and wDokDtWysSchemat are the run-level document number and date,
                // and every entry generated in this branch gets the same values.
                dekret.DekretDokNr = this.wDokNrSchemat;
                dekret.DekretDokDtWys = this.wDokDtWysSchemat;
                dekret.NrKsef = this.nrKsef;
                // The scheme-level NrKsef is only a default. When the entry comes from a position,
                // the matching document header found by its full key overrides it, and a missing
                // header leaves the default in place.
                if (pozycja != null)
                {
                    // A header matches only when all five key parts agree, including DokLp.
                    // FirstOrDefault returns null when none matches and the first row when several
                    // do.
                    DSFKObslugaDowodu.FKDokNagRow dokNag = this.dsDowod.FKDokNag.FirstOrDefault(
                       _r => _r.OkresO == pozycja.okresO &&
                       _r.Rok == pozycja.rok &&
                       _r.Mies == pozycja.mies &&
                       _r.DowodNr == pozycja.dowodNr &&
                       _r.DokLp == pozycja.dokLp);
                    if (dokNag != null)
                    {
                        dekret.NrKsef = dokNag.NrKsef;
                    }

                }
            }

            // definicja.nrPozycjiKs is read through .Value and narrowed to short before the start
            // offset is added.
            dekret.NrPozycjiKs = (short)definicja.nrPozycjiKs.Value;
            // The scheme position number is shifted by nrPozKsStart so that several runs on one
            // voucher do not reuse the same position numbers. For example, position 2 with a start
            // of 10 becomes 12.
            dekret.NrPozycjiKs += this.nrPozKsStart;

            // The entry number is the next free number within the same period, voucher and
            // position. DefaultIfEmpty(0) makes the first entry get 1 when no rows exist yet.
            short nrDekretu = this.dsDowod.FKDekrety.Where(
                d => d.OkresO == dekret.OkresO &&
                d.Rok == dekret.Rok &&
                d.Mies == dekret.Mies &&
                d.DowodNr == dekret.DowodNr &&
                d.NrPozycjiKs == dekret.NrPozycjiKs).Select(d => d.NrDekretu).DefaultIfEmpty((short)0).Max();

            // For example, with entries 1 and 3 already under the same key, Max gives 3 and this
            // entry gets 4, so gaps are not reused. Because the new row is not yet in the table, a
            // call that writes nothing leaves the same number for the next call.
            dekret.NrDekretu = (short)(nrDekretu + 1);

            // Every generated entry starts with DekretLpDz 0.
            dekret.DekretLpDz = 0;

            // On each side, "Null" means no account could be resolved and that side is left empty.
            // "wygenerowano" means an account was found but is not a posting account, so it is
            // flagged to be completed later.
            string kontoWN = "";
            string kontoMA = "";
            bool kontoWNNull = false;
            bool kontoMANull = false;
            bool wygenerowanoKontoWN = false;
            bool wygenerowanoKontoMA = false;

            #region Generowanie konta Winien
            // A null or empty kontoAlgWN goes to the else branch. An algorithm name that matches
            // none of the cases falls into default and leaves kontoWN empty with kontoWNNull
            // false. The side is then treated as having an account, so it goes through the account
            // checks below with an empty string.
            if (definicja.kontoAlgWN != null && definicja.kontoAlgWN != "")
            {
                switch (definicja.kontoAlgWN)
                {
                    // The account is taken from the scheme itself. A non-posting account is still
                    // used, but it is marked for completion. An account unknown in the chart
                    // leaves the side empty.
                    case "K(TPK)":
                        // The chart lookup uses the scheme line's own period (definicja.okresO),
                        // while the final checks further down use the entry's period held in the
                        // local okres.
                        Infra.XInfra.XTPKOpis tPK = Infra.XInfra.XTPKOpis.DajObiekt(definicja.okresO.Value, definicja.kontoWN);
                        if (tPK != null)
                        {
                            if (tPK.ksiegowalny)
                                kontoWN = definicja.kontoWN;
                            else
                            {
                                kontoWN = definicja.kontoWN;
                                wygenerowanoKontoWN = true;
                            }
                        }
                        else
                            kontoWNNull = true;
                        break;
                    // The account is taken from the register, either the document's register or
                    // the scheme's register. A register with no account stops the whole
                    // generation, while an account unknown in the chart only empties the side.
                    case "K(REJ)":
                        // With a document window, the register symbol comes from the stored
                        // voucher that FKDowNag.DajObiekt reads for the header key, not from the
                        // rows in dsDowod. The register row is then read for the scheme line's
                        // period. Without a window, the run's rejestrSchemat is used directly.
                        Infra.XInfra.XTPKOpis opisTpkRej = null;
                        if (this.oknoDokument)
                        {
                            FKDowNag fkdownag = FKDowNag.DajObiekt(this.naglowek.okresO, this.naglowek.rok, this.naglowek.mies, this.naglowek.dowodNr);
                            FKRejestry fkRej = FKRejestry.DajObiekt(definicja.okresO, fkdownag.syRejestru);
                            if (fkRej.konto != null)
                                opisTpkRej = Infra.XInfra.XTPKOpis.DajObiekt(definicja.okresO.Value, fkRej.konto);
                            else
                            {
                                // The reason is recorded against this entry before the throw,
                                // because the ApplicationException carries no message of its own.
                                this.DodajBladWykonania(dekret, "Brak zdefiniowanego konta dla rejestru: " + fkRej.syRejestru);
                                throw new ApplicationException();
                            }
                        }
                        else if (this.rejestrSchemat.konto != null)
                            opisTpkRej = Infra.XInfra.XTPKOpis.DajObiekt(definicja.okresO.Value, this.rejestrSchemat.konto);
                        else
                        {
                            this.DodajBladWykonania(dekret, "Brak zdefiniowanego konta dla rejestru: " + this.rejestrSchemat.syRejestru);
                            throw new ApplicationException();
                        }
                        // A register account that the chart does not know (DajObiekt gives null)
                        // only empties the debit side. An account that is found becomes kontoWN,
                        // and the completion flag is set when it is not a posting account.
                        if (opisTpkRej != null)
                        {
                            if (opisTpkRej.ksiegowalny)
                                kontoWN = opisTpkRej.konto;
                            else
                            {
                                kontoWN = opisTpkRej.konto;
                                wygenerowanoKontoWN = true;
                            }
                        }
                        else
                            kontoWNNull = true;
                        break;
                    // Looks up the analytic for the conversion table's dictionary in a fixed
                    // order, stopping at the first non-empty value: the position's analytics, then
                    // the voucher's analytics, then the document header or the scheme's analytics.
                    case "K(OBEW)":
                        // The conversion table is read for the scheme line's period and the debit
                        // table symbol syTabKonwWN. Its sySlow names the dictionary whose analytic
                        // the three fallbacks below look for.
                        Infra.XInfra.XTabKonwWyk konwWyk = Infra.XInfra.XTabKonwWyk.DajObiekt(definicja.okresO.Value, definicja.syTabKonwWN);
                        if (konwWyk == null)
                        {
                            this.DodajUwageWykonania(dekret, "Brak zdefiniowanej tablicy konwersji: " + definicja.syTabKonwWN);
                            kontoWNNull = true;
                            break;
                        }
                        string analAfterKonw = "";
                        // Position analytics are searched only when a position was passed. The
                        // filter matches all six key parts of the position, including DokLpPoz, so
                        // analytics of other positions on the same document are ignored.
                        if (pozycja != null)
                        {
                            foreach (DSFKObslugaDowodu.FKDokPozObEwRow pobEwRow in this.dsDowod.FKDokPozObEw.Where(_r =>
                                                      _r.OkresO == pozycja.okresO &&
                                                      _r.Rok == pozycja.rok &&
                                                      _r.Mies == pozycja.mies &&
                                                      _r.DowodNr == pozycja.dowodNr &&
                                                      _r.DokLp == pozycja.dokLp &&
                                                      _r.DokLpPoz == pozycja.dokLpPoz).
                                                       Select(_r => _r))
                            {
                                // The first row with a matching dictionary wins, and the break
                                // stops the search, so later rows for the same dictionary are not
                                // considered.
                                if (pobEwRow.SySlow == konwWyk.sySlow)
                                {
                                    analAfterKonw = pobEwRow.Analityka;
                                    XNagObEw nagObEw = XNagObEw.DajXNagObEw(konwWyk.sySlow);
                                    // Numeric dictionary symbols are left-padded with zeros to
                                    // their used length so they match the keys in the conversion
                                    // table. For example, "7" with a length of 3 becomes "007".
                                    if (nagObEw.typSymb == 'N' && analAfterKonw.Length < nagObEw.dlSymbUzyt)
                                    {
                                        analAfterKonw = analAfterKonw.PadLeft(nagObEw.dlSymbUzyt.Value, '0');
                                    }
                                    break;
                                }
                            }
                        }
                        // Voucher-level analytics are tried only when the position gave nothing.
                        // Values from this fallback and from the header or scheme fallbacks are
                        // used as they stand, without the zero padding applied to position values.
                        if (analAfterKonw == "")
                        {
                            foreach (DSFKObslugaDowodu.FKDowObEwRow dowobRow in this.dsDowod.FKDowObEw.Rows)
                            {
                                if (dowobRow.SySlow == konwWyk.sySlow)
                                {
                                    analAfterKonw = dowobRow.Analityka;
                                    break;
                                }
                            }
                        }
                        if (analAfterKonw == "")
                        {
                            // With a document window, only the single dictionary and analytic
                            // stored on the header is compared. Otherwise the run's Analityki rows
                            // are searched by Symbol, and the first match wins.
                            if (this.oknoDokument)
                            {
                                if (this.naglowek.sySlow == konwWyk.sySlow)
                                {
                                    analAfterKonw = this.naglowek.analityka;
                                }
                            }
                            else
                            {
                                foreach (DSWykonanieSchematow.AnalitykiRow analRow in this.dsSchemat.Analityki)
                                {
                                    if (analRow.Symbol == konwWyk.sySlow)
                                    {
                                        analAfterKonw = analRow.Analityka;
                                        break;
                                    }
                                }
                            }
                        }
                        Infra.XInfra.XTPKOpis opisTpkObew = null;
                        // When every source came back empty, the conversion entry is looked up
                        // with an empty analytic, and a miss then produces the note below
                        // containing just the table symbol.
                        Infra.XInfra.XTabKonwSymbole konwSymboleObww = Infra.XInfra.XTabKonwSymbole.DajObiekt(definicja.okresO.Value, definicja.syTabKonwWN, analAfterKonw);
                        // On the debit side, a missing conversion entry or account only adds a
                        // note and leaves the side empty. The credit side treats the same case as
                        // an error and throws.
                        if (konwSymboleObww == null)
                        {
                            this.DodajUwageWykonania(dekret, "Brak zdefiniowanej tablicy konwersji symbolu i analityki: " + definicja.syTabKonwWN + " " + analAfterKonw);
                        }
                        else if (konwSymboleObww.konto == null)
                        {
                            this.DodajUwageWykonania(dekret, "Brak zdefiniowanego konta w tablicy konwersji dla symbolu i analityki: " + definicja.syTabKonwWN + " " + analAfterKonw);
                        }
                        else
                        {
                            // The account from the conversion entry must also exist in the chart
                            // for the scheme line's period. If it does not, opisTpkObew stays null
                            // and the side is emptied without any note.
                            opisTpkObew = Infra.XInfra.XTPKOpis.DajObiekt(definicja.okresO.Value, konwSymboleObww.konto);
                        }
                        if (opisTpkObew != null)
                        {
                            if (opisTpkObew.ksiegowalny)
                                kontoWN = opisTpkObew.konto;
                            else
                            {
                                kontoWN = opisTpkObew.konto;
                                wygenerowanoKontoWN = true;
                            }
                        }
                        else
                            kontoWNNull = true;
                        break;
                    // Starts from the level-0 definition account and then appends analytic levels
                    // in order. defList[0] is the base account row itself, which is why the loop
                    // starts at index 1.
                    case "K(DEF)":
                        // Level 0 of the definition holds the base account in poziomKontoWN. It is
                        // read by the run scheme's period and symbol, together with the line's
                        // position and entry numbers.
                        FKSchematyDefKont defKontTmp = FKSchematyDefKont.DajObiekt(this.schemat.okresO, this.schemat.sySchematu, definicja.nrPozycjiKs, definicja.nrDekretu, 0);
                        Infra.XInfra.XTPKOpis opisTpkKDEFWN = Infra.XInfra.XTPKOpis.DajObiekt((short)definicja.okresO, defKontTmp.poziomKontoWN);
                        // A base account unknown in the chart empties the debit side. No levels
                        // are applied, and the account is not registered.
                        if (opisTpkKDEFWN == null)
                        {
                            kontoWNNull = true;
                        }
                        else
                        {
                            // Unlike K(TPK) and K(REJ), the base account is not checked for being
                            // a posting account here. The completion flag comes only from the
                            // level loop below.
                            kontoWN = opisTpkKDEFWN.konto;

                            // 10ZnakR is the separator placed between account segments. 20ZnakSOtw
                            // and 30ZnakSZam enclose a segment when the plain form is rejected.
                            CntrlRefleksja cntrlRefKonta = new CntrlRefleksja(this.okres);
                            Infra.Standardy.IParametr parametr = cntrlRefKonta.DajParametrFK("10ZnakR");
                            Infra.Standardy.IParametr paramOpenSep = cntrlRefKonta.DajParametrFK("20ZnakSOtw");
                            Infra.Standardy.IParametr paramCloseSep = cntrlRefKonta.DajParametrFK("30ZnakSZam");

                            // defList holds every level of this scheme entry for the line's
                            // period. The levels are applied in array order, and each one can
                            // append one segment to kontoWN.
                            FKSchematyDefKont[] defList = FKSchematyDefKont.DajWszystkoSySchematuNrPozycjiKsNrDekretu(this.schemat.sySchematu,
                                definicja.nrPozycjiKs.Value, definicja.nrDekretu.Value, definicja.okresO.Value);

                            // When defList holds only the base row, the loop body never runs and
                            // kontoWN stays the base account, with the completion flag still
                            // false.
                            for (int iposlev = 1;iposlev < defList.Length;iposlev++)
                            {
                                // przerwijPoziomy is reset for each level. A case that sets it
                                // stops the loop after this level, and the remaining levels are
                                // then not applied at all.
                                bool przerwijPoziomy = false;
                                switch (defList[iposlev].poziomAlgWN)
                                {
                                    // The level needs an analytic taken from the dictionary named
                                    // on this level. When none is found, the loop stops and the
                                    // account built so far is marked for completion. When one is
                                    // found, the loop goes on to the next level.
                                    case "A-ZNAG":
                                        // The stop and completion flags are set first and are
                                        // cleared only when an analytic is found and appended.
                                        // Every failed lookup path therefore ends with the account
                                        // flagged, without extra code.
                                        przerwijPoziomy = true;
                                        wygenerowanoKontoWN = true;
                                        string analAfterSyslow = "";
                                        // The analytic is searched with the same three fallbacks
                                        // as K(OBEW), but the dictionary is this level's
                                        // poziomKontoWN rather than a conversion table's sySlow.
                                        if (pozycja != null)
                                        {
                                            foreach (DSFKObslugaDowodu.FKDokPozObEwRow _pobEwRow in this.dsDowod.FKDokPozObEw.Where(_r =>
                                                                      _r.OkresO == pozycja.okresO &&
                                                                      _r.Rok == pozycja.rok &&
                                                                      _r.Mies == pozycja.mies &&
                                                                      _r.DowodNr == pozycja.dowodNr &&
                                                                      _r.DokLp == pozycja.dokLp &&
                                                                      _r.DokLpPoz == pozycja.dokLpPoz).
                                                                       Select(_r => _r))
                                            {
                                                if (_pobEwRow.SySlow == defList[iposlev].poziomKontoWN)
                                                {
                                                    analAfterSyslow = _pobEwRow.Analityka;
                                                    XNagObEw nagObEw = XNagObEw.DajXNagObEw(defList[iposlev].poziomKontoWN);
                                                    // As in K(OBEW), zero padding is applied only to a
                                                    // value taken from the position's analytics.
                                                    if (nagObEw.typSymb == 'N' && analAfterSyslow.Length < nagObEw.dlSymbUzyt)
                                                    {
                                                        analAfterSyslow = analAfterSyslow.PadLeft(nagObEw.dlSymbUzyt.Value, '0');
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                        if (analAfterSyslow == "")
                                        {
                                            foreach (DSFKObslugaDowodu.FKDowObEwRow _dowobRow in this.dsDowod.FKDowObEw.Rows)
                                            {
                                                if (_dowobRow.SySlow == defList[iposlev].poziomKontoWN)
                                                {
                                                    analAfterSyslow = _dowobRow.Analityka;
                                                    break;
                                                }
                                            }
                                        }
                                        if (analAfterSyslow == "")
                                        {
                                            // The header fallback compares only the header's
                                            // single dictionary. A mismatch leaves the value
                                            // empty, so the level stops the loop.
                                            if (this.oknoDokument)
                                            {
                                                if (this.naglowek.sySlow == defList[iposlev].poziomKontoWN)
                                                {
                                                    analAfterSyslow = this.naglowek.analityka;
                                                }
                                                else analAfterSyslow = "";
                                            }
                                            else
                                            {
                                                foreach (DSWykonanieSchematow.AnalitykiRow analRow in this.dsSchemat.Analityki)
                                                {
                                                    if (analRow.Symbol == defList[iposlev].poziomKontoWN)
                                                    {
                                                        analAfterSyslow = analRow.Analityka;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (analAfterSyslow != "")
                                        {
                                            // For example, a base account 201 and analytic 0042
                                            // give 201, then the separator, then 0042, when
                                            // KontrolkaKonto accepts that form. Otherwise the
                                            // retry wraps 0042 in the open and close separators.
                                            Infra.XInfra.KontrolkaKonto.KontrolkaKonto kontrolkaKonta = new Infra.XInfra.KontrolkaKonto.KontrolkaKonto();
                                            kontrolkaKonta.Konto = kontoWN + parametr.DajWartosc() + analAfterSyslow;
                                            // KontrolkaKonto.Konto reads back as empty when the
                                            // plain concatenation is not accepted. The code then
                                            // retries with the segment enclosed by the open and
                                            // close separators.
                                            if (kontrolkaKonta.Konto == "")
                                            {
                                                kontrolkaKonta.Konto = kontoWN + parametr.DajWartosc() + paramOpenSep.DajWartosc() + analAfterSyslow + paramCloseSep.DajWartosc();
                                            }
                                            // kontoWN takes whatever the control reads back after
                                            // the last attempt, and not the concatenated string
                                            // that was assigned.
                                            kontoWN = kontrolkaKonta.Konto;
                                            przerwijPoziomy = false;
                                            wygenerowanoKontoWN = false;
                                        }
                                        break;
                                    // A fixed chart-of-accounts segment is appended as it stands,
                                    // without checking it through KontrolkaKonto.
                                    case "A-PLKONT":
                                        kontoWN = kontoWN + parametr.DajWartosc() + defList[iposlev].poziomKontoWN;
                                        break;
                                    // A-SYSLOW appends the level's own poziomKontoWN value,
                                    // checked through KontrolkaKonto with the same
                                    // enclosed-segment retry as A-ZNAG. It never stops the loop or
                                    // sets the completion flag.
                                    case "A-SYSLOW":
                                        Infra.XInfra.KontrolkaKonto.KontrolkaKonto kontrolkaKontaSlow = new Infra.XInfra.KontrolkaKonto.KontrolkaKonto();
                                        kontrolkaKontaSlow.Konto = kontoWN + parametr.DajWartosc() + defList[iposlev].poziomKontoWN;
                                        if (kontrolkaKontaSlow.Konto == "")
                                        {
                                            kontrolkaKontaSlow.Konto = kontoWN + parametr.DajWartosc() + paramOpenSep.DajWartosc() + defList[iposlev].poziomKontoWN + paramCloseSep.DajWartosc();
                                        }
                                        kontoWN = kontrolkaKontaSlow.Konto;
                                        break;
                                    // Same as A-ZNAG, but the analytic is first mapped through a
                                    // conversion table. A missing table, missing entry or empty
                                    // mapped analytic stops the loop and leaves the account to be
                                    // completed.
                                    case "A-KONW":
                                        przerwijPoziomy = true;
                                        wygenerowanoKontoWN = true;

                                        // The table for this level is read with the line's period
                                        // and the level's syTabKonwWN. When it is missing, the
                                        // break leaves the switch with the stop and completion
                                        // flags still set, so the loop ends and the account is
                                        // flagged.
                                        Infra.XInfra.XTabKonwWyk tabKonWykWN = Infra.XInfra.XTabKonwWyk.DajObiekt(definicja.okresO.Value, 
                                            defList[iposlev].syTabKonwWN);
                                        if (tabKonWykWN == null)
                                            break;

                                        string analAfterKonwWN = "";

                                        // The analytic is searched through the same position,
                                        // voucher and header-or-scheme fallbacks, this time for
                                        // the dictionary named by the level's conversion table.
                                        if (pozycja != null)
                                        {
                                            foreach (DSFKObslugaDowodu.FKDokPozObEwRow _pobEwRow in this.dsDowod.FKDokPozObEw.Where(_r =>
                                                                      _r.OkresO == pozycja.okresO &&
                                                                      _r.Rok == pozycja.rok &&
                                                                      _r.Mies == pozycja.mies &&
                                                                      _r.DowodNr == pozycja.dowodNr &&
                                                                      _r.DokLp == pozycja.dokLp &&
                                                                      _r.DokLpPoz == pozycja.dokLpPoz).
                                                                       Select(_r => _r))
                                            {
                                                if (_pobEwRow.SySlow == tabKonWykWN.sySlow)
                                                {
                                                    analAfterKonwWN = _pobEwRow.Analityka;
                                                    XNagObEw nagObEw = XNagObEw.DajXNagObEw(tabKonWykWN.sySlow);
                                                    if (nagObEw.typSymb == 'N' && analAfterKonwWN.Length < nagObEw.dlSymbUzyt)
                                                    {
                                                        analAfterKonwWN = analAfterKonwWN.PadLeft(nagObEw.dlSymbUzyt.Value, '0');
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                        if (analAfterKonwWN == "")
                                        {
                                            foreach (DSFKObslugaDowodu.FKDowObEwRow _dowobRow in this.dsDowod.FKDowObEw.Rows)
                                            {
                                                if (_dowobRow.SySlow == tabKonWykWN.sySlow)
                                                {
                                                    analAfterKonwWN = _dowobRow.Analityka;
                                                    break;
                                                }
                                            }
                                        }
                                        if (analAfterKonwWN == "")
                                        {
                                            if (this.oknoDokument)
                                            {
                                                if (this.naglowek.sySlow == tabKonWykWN.sySlow)
                                                {
                                                    analAfterKonwWN = this.naglowek.analityka;
                                                }
                                                else analAfterKonwWN = "";
                                            }
                                            else
                                            {
                                                analAfterKonwWN = "";
                                                foreach (DSWykonanieSchematow.AnalitykiRow analRow in this.dsSchemat.Analityki)
                                                {
                                                    if (analRow.Symbol == tabKonWykWN.sySlow)
                                                    {
                                                        analAfterKonwWN = analRow.Analityka;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (analAfterKonwWN != "")
                                        {
                                            // The symbol lookup uses the table's own period and
                                            // symbol. What gets appended is the converted analytic
                                            // (analityka), not an account, so this level adds one
                                            // segment just as A-ZNAG does.
                                            XTabKonwSymbole konwSymboleWN = XTabKonwSymbole.DajObiekt(tabKonWykWN.okresO.Value, tabKonWykWN.syTabKonw, analAfterKonwWN);
                                            if (konwSymboleWN != null)
                                            {
                                                // An empty converted analytic counts as no mapping,
                                                // so the flags stay set and the loop stops with the
                                                // account flagged.
                                                if (konwSymboleWN.analityka != "")
                                                {
                                                    Infra.XInfra.KontrolkaKonto.KontrolkaKonto kontrolkaKonta = new KontrolkaKonto();
                                                    kontrolkaKonta.Konto = kontoWN + parametr.DajWartosc() + konwSymboleWN.analityka;

                                                    if (kontrolkaKonta.Konto == "")
                                                        kontrolkaKonta.Konto = kontoWN + parametr.DajWartosc() + paramOpenSep.DajWartosc() + konwSymboleWN.analityka + paramCloseSep.DajWartosc();

                                                    kontoWN = kontrolkaKonta.Konto;
                                                    przerwijPoziomy = false;
                                                    wygenerowanoKontoWN = false;
                                                }
                                            }
                                        }
                                        break;
                                    // Asks for manual completion from this level onward. The loop
                                    // stops and the partly built account is flagged.
                                    case "A-UZUP":
                                        przerwijPoziomy = true;
                                        wygenerowanoKontoWN = true;
                                        break;
                                    // An unknown level algorithm adds nothing, and the loop moves
                                    // on to the next level.
                                    default:
                                        break;
                                }
                                if (przerwijPoziomy)
                                    break;
                            }
                            // Registers the built account in the chart so that the lookups below
                            // can find it. Failures are swallowed, and a missing account is then
                            // reported by the "Brak konta" check instead.
                            try
                            {
                                Infra.XInfra.KontrolkaKonto.KontrolkaKonto kontrolkaKonta = new KontrolkaKonto();
                                kontrolkaKonta.Konto = kontoWN;
                                kontrolkaKonta.ZapiszKonta(false);
                            }
                            catch { }
                        }

                        break;
                    default:
                        break;
                }

            }
            else
            {
                // With no debit algorithm, the debit side is always empty, because
                // wygenerowanoKontoWN cannot be true at this point.
                kontoWN = "";
                if (wygenerowanoKontoWN == false)
                    kontoWNNull = true;
            }
            #endregion
            #region Generowanie konta Ma
            if (definicja.kontoAlgMA != null && definicja.kontoAlgMA != "")
            {
                switch (definicja.kontoAlgMA)
                {
                    // Credit-side counterpart of the debit cases, using kontoMA, syTabKonwMA,
                    // poziomAlgMA and poziomKontoMA.
                    case "K(TPK)":
                        // The credit account is looked up for the scheme line's period, just as on
                        // the debit side.
                        Infra.XInfra.XTPKOpis tPK = Infra.XInfra.XTPKOpis.DajObiekt(definicja.okresO.Value, definicja.kontoMA);
                        if (tPK != null)
                        {
                            if (tPK.ksiegowalny)
                                kontoMA = definicja.kontoMA;
                            else
                            {
                                kontoMA = definicja.kontoMA;
                                wygenerowanoKontoMA = true;
                            }
                        }
                        else
                            kontoMANull = true;
                        break;
                    case "K(REJ)":
                        Infra.XInfra.XTPKOpis opisTpkRej = null;
                        if (this.oknoDokument)
                        {
                            // On the credit side, the voucher's register is read again from
                            // FKDowNag.DajObiekt rather than reused from the debit side. A
                            // register without an account also stops generation here.
                            FKDowNag fkdownag = FKDowNag.DajObiekt(this.naglowek.okresO, this.naglowek.rok, this.naglowek.mies, this.naglowek.dowodNr);
                            FKRejestry fkRej = FKRejestry.DajObiekt(definicja.okresO, fkdownag.syRejestru);
                            if (fkRej.konto != null)
                                opisTpkRej = Infra.XInfra.XTPKOpis.DajObiekt(definicja.okresO.Value, fkRej.konto);
                            else
                            {
                                this.DodajBladWykonania(dekret, "Brak zdefiniowanego konta dla rejestru: " + fkRej.syRejestru);
                                throw new ApplicationException();
                            }
                        }
                        else if (this.rejestrSchemat.konto != null)
                            opisTpkRej = Infra.XInfra.XTPKOpis.DajObiekt(definicja.okresO.Value, this.rejestrSchemat.konto);
                        else
                        {
                            this.DodajBladWykonania(dekret, "Brak zdefiniowanego konta dla rejestru: " + this.rejestrSchemat.syRejestru);
                            throw new ApplicationException();
                        }
                        // A register account that the chart does not know only empties the credit
                        // side. A non-posting account is kept but flagged.
                        if (opisTpkRej != null)
                        {
                            if (opisTpkRej.ksiegowalny)
                                kontoMA = opisTpkRej.konto;
                            else
                            {
                                kontoMA = opisTpkRej.konto;
                                wygenerowanoKontoMA = true;
                            }
                        }
                        else
                            kontoMANull = true;
                        break;
                    case "K(OBEW)":
                        Infra.XInfra.XTabKonwWyk konwWyk = Infra.XInfra.XTabKonwWyk.DajObiekt(definicja.okresO.Value, definicja.syTabKonwMA);
                        // A missing conversion table on the credit side records an error and
                        // throws, whereas the debit side only adds a note and empties the side.
                        if (konwWyk == null)
                        {
                            this.DodajBladWykonania(dekret, "Brak zdefiniowanej tablicy konwersji: " + definicja.syTabKonwMA);
                            throw new ApplicationException();
                        }
                        string analAfterKonw = "";
                        // The credit analytic is searched in the same order as the debit one:
                        // position analytics with zero padding, then voucher analytics, then the
                        // header or the run's Analityki.
                        if (pozycja != null)
                        {
                            foreach (DSFKObslugaDowodu.FKDokPozObEwRow pobEwRow in this.dsDowod.FKDokPozObEw.Where(_r =>
                                                      _r.OkresO == pozycja.okresO &&
                                                      _r.Rok == pozycja.rok &&
                                                      _r.Mies == pozycja.mies &&
                                                      _r.DowodNr == pozycja.dowodNr &&
                                                      _r.DokLp == pozycja.dokLp &&
                                                      _r.DokLpPoz == pozycja.dokLpPoz).
                                                       Select(_r => _r))
                            {
                                if (pobEwRow.SySlow == konwWyk.sySlow)
                                {
                                    analAfterKonw = pobEwRow.Analityka;
                                    XNagObEw nagObEw = XNagObEw.DajXNagObEw(konwWyk.sySlow);
                                    if (nagObEw.typSymb == 'N' && analAfterKonw.Length < nagObEw.dlSymbUzyt)
                                    {
                                        analAfterKonw = analAfterKonw.PadLeft(nagObEw.dlSymbUzyt.Value, '0');
                                    }
                                    break;
                                }
                            }
                        }
                        if (analAfterKonw == "")
                        {
                            foreach (DSFKObslugaDowodu.FKDowObEwRow dowobRow in this.dsDowod.FKDowObEw.Rows)
                            {
                                if (dowobRow.SySlow == konwWyk.sySlow)
                                {
                                    analAfterKonw = dowobRow.Analityka;
                                    break;
                                }
                            }
                        }
                        if (analAfterKonw == "")
                        {
                            if (this.oknoDokument)
                            {
                                if (this.naglowek.sySlow == konwWyk.sySlow)
                                {
                                    analAfterKonw = this.naglowek.analityka;
                                }
                            }
                            else
                            {
                                foreach (DSWykonanieSchematow.AnalitykiRow analRow in this.dsSchemat.Analityki)
                                {
                                    if (analRow.Symbol == konwWyk.sySlow)
                                    {
                                        analAfterKonw = analRow.Analityka;
                                        break;
                                    }
                                }
                            }
                        }
                        Infra.XInfra.XTPKOpis opisTpkObew = null;
                        // Unlike the debit side, a missing conversion entry or account here stops
                        // generation with an error.
                        Infra.XInfra.XTabKonwSymbole konwSymboleObww = Infra.XInfra.XTabKonwSymbole.DajObiekt(definicja.okresO.Value, definicja.syTabKonwMA, analAfterKonw);
                        if (konwSymboleObww == null)
                        {
                            this.DodajBladWykonania(dekret, "Brak zdefiniowanej tablicy konwersji symbolu i analityki: " + definicja.syTabKonwMA + " " + analAfterKonw);
                            throw new ApplicationException();
                        }
                        else if (konwSymboleObww.konto == null)
                        {
                            this.DodajBladWykonania(dekret, "Brak zdefiniowanego konta w tablicy konwersji dla symbolu i analityki: " + definicja.syTabKonwMA + " " + analAfterKonw);
                            throw new ApplicationException();
                        }
                        else
                        {
                            // The entry was found and has an account, but that account can still
                            // be unknown in the chart. In that case only the credit side is
                            // emptied, without an error.
                            opisTpkObew = Infra.XInfra.XTPKOpis.DajObiekt(definicja.okresO.Value, konwSymboleObww.konto);
                        }
                        if (opisTpkObew != null)
                        {
                            if (opisTpkObew.ksiegowalny)
                                kontoMA = opisTpkObew.konto;
                            else
                            {
                                kontoMA = opisTpkObew.konto;
                                wygenerowanoKontoMA = true;
                            }
                        }
                        else
                            kontoMANull = true;
                        break;
                    case "K(DEF)":
                        // Level 0 again supplies the base account, this time from poziomKontoMA.
                        // The same scheme key is used as on the debit side.
                        FKSchematyDefKont defKontTmp = FKSchematyDefKont.DajObiekt(this.schemat.okresO, this.schemat.sySchematu, definicja.nrPozycjiKs, definicja.nrDekretu, 0);
                        Infra.XInfra.XTPKOpis opisTpkKDEFMA = Infra.XInfra.XTPKOpis.DajObiekt((short)definicja.okresO, defKontTmp.poziomKontoMA);
                        // A base credit account unknown in the chart empties the credit side. No
                        // levels are applied, and nothing is registered.
                        if (opisTpkKDEFMA == null)
                        {
                            kontoMANull = true;
                        }
                        else
                        {
                            kontoMA = opisTpkKDEFMA.konto;

                            // The separators are read again in this scope, from the same
                            // this.okres as on the debit side.
                            CntrlRefleksja cntrlRefKonta = new CntrlRefleksja(this.okres);
                            Infra.Standardy.IParametr parametr = cntrlRefKonta.DajParametrFK("10ZnakR");
                            Infra.Standardy.IParametr paramOpenSep = cntrlRefKonta.DajParametrFK("20ZnakSOtw");
                            Infra.Standardy.IParametr paramCloseSep = cntrlRefKonta.DajParametrFK("30ZnakSZam");

                            FKSchematyDefKont[] defList = FKSchematyDefKont.DajWszystkoSySchematuNrPozycjiKsNrDekretu(this.schemat.sySchematu, definicja.nrPozycjiKs.Value, definicja.nrDekretu.Value, definicja.okresO.Value);
                            // Index 0 is the base account row, so the analytic levels start at 1,
                            // just as on the debit side.
                            for (int iposlev = 1; iposlev < defList.Length; iposlev++)
                            {
                                bool przerwijPoziomy = false;
                                switch (defList[iposlev].poziomAlgMA)
                                {
                                    case "A-ZNAG":
                                        // As on the debit side, the flags are set first and
                                        // cleared only when an analytic is found and appended to
                                        // kontoMA.
                                        przerwijPoziomy = true;
                                        wygenerowanoKontoMA = true;
                                        string analAfterSyslow = "";
                                        if (pozycja != null)
                                        {
                                            foreach (DSFKObslugaDowodu.FKDokPozObEwRow _pobEwRow in this.dsDowod.FKDokPozObEw.Where(_r =>
                                                                      _r.OkresO == pozycja.okresO &&
                                                                      _r.Rok == pozycja.rok &&
                                                                      _r.Mies == pozycja.mies &&
                                                                      _r.DowodNr == pozycja.dowodNr &&
                                                                      _r.DokLp == pozycja.dokLp &&
                                                                      _r.DokLpPoz == pozycja.dokLpPoz).
                                                                       Select(_r => _r))
                                            {
                                                if (_pobEwRow.SySlow == defList[iposlev].poziomKontoMA)
                                                {
                                                    analAfterSyslow = _pobEwRow.Analityka;
                                                    XNagObEw nagObEw = XNagObEw.DajXNagObEw(defList[iposlev].poziomKontoMA);
                                                    if (nagObEw.typSymb == 'N' && analAfterSyslow.Length < nagObEw.dlSymbUzyt)
                                                    {
                                                        analAfterSyslow = analAfterSyslow.PadLeft(nagObEw.dlSymbUzyt.Value, '0');
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                        if (analAfterSyslow == "")
                                        {
                                            foreach (DSFKObslugaDowodu.FKDowObEwRow _dowobRow in this.dsDowod.FKDowObEw.Rows)
                                            {
                                                if (_dowobRow.SySlow == defList[iposlev].poziomKontoMA)
                                                {
                                                    analAfterSyslow = _dowobRow.Analityka;
                                                    break;
                                                }
                                            }
                                        }
                                        if (analAfterSyslow == "")
                                        {
                                            if (this.oknoDokument)
                                            {
                                                if (this.naglowek.sySlow == defList[iposlev].poziomKontoMA)
                                                {
                                                    analAfterSyslow = this.naglowek.analityka;
                                                }
                                                else analAfterSyslow = "";
                                            }
                                            else
                                            {
                                                foreach (DSWykonanieSchematow.AnalitykiRow analRow in this.dsSchemat.Analityki)
                                                {
                                                    if (analRow.Symbol == defList[iposlev].poziomKontoMA)
                                                    {
                                                        analAfterSyslow = analRow.Analityka;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        // The credit segment goes through KontrolkaKonto with the
                                        // same enclosed-segment retry, and kontoMA takes the value
                                        // read back from the control.
                                        if (analAfterSyslow != "")
                                        {
                                            Infra.XInfra.KontrolkaKonto.KontrolkaKonto kontrolkaKonta = new Infra.XInfra.KontrolkaKonto.KontrolkaKonto();
                                            kontrolkaKonta.Konto = kontoMA + parametr.DajWartosc() + analAfterSyslow;

                                            if (kontrolkaKonta.Konto == "")
                                            {
                                                kontrolkaKonta.Konto = kontoMA + parametr.DajWartosc() + paramOpenSep.DajWartosc() + analAfterSyslow + paramCloseSep.DajWartosc();
                                            }
                                            kontoMA = kontrolkaKonta.Konto;
                                            przerwijPoziomy = false;
                                            wygenerowanoKontoMA = false;
                                        }
                                        break;
                                    case "A-PLKONT":
                                        kontoMA = kontoMA + parametr.DajWartosc() + defList[iposlev].poziomKontoMA;
                                        break;
                                    // The credit A-SYSLOW case appends the level's poziomKontoMA
                                    // with the retry. It neither stops the loop nor flags the
                                    // account.
                                    case "A-SYSLOW":
                                        Infra.XInfra.KontrolkaKonto.KontrolkaKonto kontrolkaKontaSlow = new Infra.XInfra.KontrolkaKonto.KontrolkaKonto();
                                        kontrolkaKontaSlow.Konto = kontoMA + parametr.DajWartosc() + defList[iposlev].poziomKontoMA;
                                        if (kontrolkaKontaSlow.Konto == "")
                                        {
                                            kontrolkaKontaSlow.Konto = kontoMA + parametr.DajWartosc() + paramOpenSep.DajWartosc() + defList[iposlev].poziomKontoMA + paramCloseSep.DajWartosc();
                                        }
                                        kontoMA = kontrolkaKontaSlow.Konto;
                                        break;
                                    case "A-KONW":
                                        przerwijPoziomy = true;
                                        wygenerowanoKontoMA = true;

                                        // The credit level's table comes from syTabKonwMA. A
                                        // missing table leaves the stop and completion flags set.
                                        Infra.XInfra.XTabKonwWyk tabKonWykMA = Infra.XInfra.XTabKonwWyk.DajObiekt(definicja.okresO.Value, 
                                            defList[iposlev].syTabKonwMA);
                                        if (tabKonWykMA == null)
                                            break;

                                        string analAfterKonCA = "";

                                        if (pozycja != null)
                                        {
                                            foreach (DSFKObslugaDowodu.FKDokPozObEwRow _pobEwRow in this.dsDowod.FKDokPozObEw.Where(_r =>
                                                                      _r.OkresO == pozycja.okresO &&
                                                                      _r.Rok == pozycja.rok &&
                                                                      _r.Mies == pozycja.mies &&
                                                                      _r.DowodNr == pozycja.dowodNr &&
                                                                      _r.DokLp == pozycja.dokLp &&
                                                                      _r.DokLpPoz == pozycja.dokLpPoz).
                                                                       Select(_r => _r))
                                            {
                                                if (_pobEwRow.SySlow == tabKonWykMA.sySlow)
                                                {
                                                    analAfterKonCA = _pobEwRow.Analityka;
                                                    XNagObEw nagObEw = XNagObEw.DajXNagObEw(tabKonWykMA.sySlow);
                                                    if (nagObEw.typSymb == 'N' && analAfterKonCA.Length < nagObEw.dlSymbUzyt)
                                                    {
                                                        analAfterKonCA = analAfterKonCA.PadLeft(nagObEw.dlSymbUzyt.Value, '0');
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                        if (analAfterKonCA == "")
                                        {
                                            foreach (DSFKObslugaDowodu.FKDowObEwRow _dowobRow in this.dsDowod.FKDowObEw.Rows)
                                            {
                                                if (_dowobRow.SySlow == tabKonWykMA.sySlow)
                                                {
                                                    analAfterKonCA = _dowobRow.Analityka;
                                                    break;
                                                }
                                            }
                                        }
                                        if (analAfterKonCA == "")
                                        {
                                            if (this.oknoDokument)
                                            {
                                                if (this.naglowek.sySlow == tabKonWykMA.sySlow)
                                                {
                                                    analAfterKonCA = this.naglowek.analityka;
                                                }
                                                else
                                                    analAfterKonCA = "";
                                            }
                                            else
                                            {
                                                analAfterKonCA = "";
                                                foreach (DSWykonanieSchematow.AnalitykiRow analRow in this.dsSchemat.Analityki)
                                                {
                                                    if (analRow.Symbol == tabKonWykMA.sySlow)
                                                    {
                                                        analAfterKonCA = analRow.Analityka;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (analAfterKonCA != "")
                                        {
                                            // The converted analytic is looked up by the table's
                                            // own period and symbol, and only a non-empty result
                                            // is appended and clears the flags.
                                            XTabKonwSymbole konwSymboleCA = XTabKonwSymbole.DajObiekt(tabKonWykMA.okresO.Value, tabKonWykMA.syTabKonw, analAfterKonCA);
                                            if (konwSymboleCA != null)
                                            {
                                                if (konwSymboleCA.analityka != "")
                                                {
                                                    Infra.XInfra.KontrolkaKonto.KontrolkaKonto kontrolkaKonta = new KontrolkaKonto();
                                                    kontrolkaKonta.Konto = kontoMA + parametr.DajWartosc() + konwSymboleCA.analityka;

                                                    if (kontrolkaKonta.Konto == "")
                                                        kontrolkaKonta.Konto = kontoMA + parametr.DajWartosc() + paramOpenSep.DajWartosc() + konwSymboleCA.analityka + paramCloseSep.DajWartosc();

                                                    kontoMA = kontrolkaKonta.Konto;
                                                    przerwijPoziomy = false;
                                                    wygenerowanoKontoMA = false;
                                                }
                                            }
                                        }
                                        break;
                                    case "A-UZUP":
                                        przerwijPoziomy = true;
                                        wygenerowanoKontoMA = true;
                                        break;
                                    default:
                                        break;
                                }
                                if (przerwijPoziomy)
                                    break;
                            }
                            // The credit account is registered in the same way, and any failure is
                            // ignored there too.
                            try
                            {
                                Infra.XInfra.KontrolkaKonto.KontrolkaKonto kontrolkaKonta = new KontrolkaKonto();
                                kontrolkaKonta.Konto = kontoMA;
                                kontrolkaKonta.ZapiszKonta(false);
                            }
                            catch { }
                        }

                        break;
                    default:
                        break;
                }

            }
            else
            {
                // With no credit algorithm, the credit side is always empty.
                kontoMA = "";
                if (wygenerowanoKontoMA == false)
                    kontoMANull = true;
            }
            #endregion

            // The document date is read from the voucher header found by its key. It becomes the
            // tax date on accounts whose type starts with 'W'.
            int okres = 0;
            DateTime dataDokumentu;
            if (this.oknoDokument)
            {
                okres = this.naglowek.okresO.Value;
                // FindByOkresORokMiesDowodNr returns null when no voucher matches, so the voucher
                // row must already be in dsDowod.FKDowNag before its date is read.
                dataDokumentu = dsDowod.FKDowNag.FindByOkresORokMiesDowodNr((short)this.naglowek.okresO.Value, (short)this.naglowek.rok.Value,
                    (short)this.naglowek.mies.Value, this.naglowek.dowodNr).DowodDtSporzadzenia;
            }
            else
            {
                okres = this.okresSchemat.okresO;
                dataDokumentu = dsDowod.FKDowNag.FindByOkresORokMiesDowodNr((short)this.okresSchemat.okresO, (short)this.okresSchemat.rok,
                    (short)this.okresSchemat.mies, this.dsDowod.FKDowNag[0].DowodNr).DowodDtSporzadzenia;
            }

            // The separator is read here once more, because the K(DEF) branches keep their
            // parameters in their own scope. This read also covers accounts built by the other
            // algorithms.
            Infra.Standardy.IParametr parametrNrKonta = new Infra.XInfra.Refleksja.CntrlRefleksja(this.okres).DajParametrFK("10ZnakR");
            // Drops one trailing segment separator left by a level that added nothing. This
            // assumes 10ZnakR is a single character, because only one character is cut off.
            if (kontoWN.EndsWith(parametrNrKonta.DajWartosc())) kontoWN = kontoWN.Substring(0, kontoWN.Length - 1);
            if (kontoMA.EndsWith(parametrNrKonta.DajWartosc())) kontoMA = kontoMA.Substring(0, kontoMA.Length - 1);

                // An entry is written only when at least one side has an account. When both sides
                // are empty, nothing is added.
                if (kontoWNNull == false || kontoMANull == false)
                {
                    // This stays null unless one of the sides is a currency account, and it is
                    // then passed on as null.
                    DSFKObslugaDowodu.FKDekretyWalutaRow fkdekretyWalutaRow = null;

                    if (!kontoWNNull)
                    {
                        dekret.KontoWN = kontoWN;
                        // The flag is set when the account was taken although it is not a posting
                        // account, or when the level loop stopped before the account was complete.
                        dekret.DoUzupKontoWN = wygenerowanoKontoWN; //uzupełnienie konta WN
                        // The amount is the scheme's percentage of the line amount, rounded half
                        // away from zero to 2 places. For example, 33 percent of 100.05 gives
                        // 33.0165, which becomes 33.02.
                        dekret.DekretKwotaWN = Math.Round(vDekretKwota.vDekretKwotaPLNWN * definicja.procKwoty.Value / 100, 2, MidpointRounding.AwayFromZero);
                        // The existence check uses the entry's period in okres, which can differ
                        // from the definicja.okresO used while the account was resolved.
                        Infra.XInfra.XTPKOpis opisTpkWN = Infra.XInfra.XTPKOpis.DajObiekt(okres, kontoWN);
                        // A built account that does not exist in the chart, often because a
                        // dictionary lacks an analytic, stops the generation.
                        if (opisTpkWN == null) {
                            this.DodajBladWykonania(dekret, "Brak konta: " + kontoWN + ". Być może brakuje którejś analityki w odpowiednim dla niej słowniku.");
                            throw new ApplicationException();
                        }
                        // The tax flag depends on the first letter of the account type. 'P' gives
                        // 'N' with no tax date, 'W' gives 'P' with the document date, and any
                        // other letter gives '\0' with no date.
                        switch (opisTpkWN.tpKonta[0])
                        {
                            case 'P':
                                dekret.PodatekWN = 'N';
                                dekret.SetDataZobPodWNNull();
                                break;
                            case 'W':
                                dekret.PodatekWN = 'P';
                                dekret.DataZobPodWN = dataDokumentu;
                                break;
                            default:
                                dekret.PodatekWN = '\0';
                                dekret.SetDataZobPodWNNull();
                                break;
                        }

                    }
                    else
                    {
                        // On an empty side, the amount and both completion flags are cleared so
                        // the row carries no partial data.
                        dekret.SetKontoWNNull();
                        dekret.DekretKwotaWN = 0;
                        dekret.DoUzupKontoWN = false; //uzupełnienie konta WN
                        dekret.DoUzupKwotaWN = false; //uzupełnienie kwoty WN
                    }
                    if (!kontoMANull)
                    {
                        // The credit completion flag is written the same way, so a non-posting or
                        // partly built credit account is kept but marked for completion.
                        dekret.KontoMA = kontoMA;
                        dekret.DoUzupKontoMA = wygenerowanoKontoMA; //uzupełnienie konta MA
                        // The credit amount follows the same percentage and rounding rule as the
                        // debit amount.
                        dekret.DekretKwotaMA = Math.Round(vDekretKwota.vDekretKwotaPLNMA * definicja.procKwoty.Value / 100, 2, MidpointRounding.AwayFromZero);
                        Infra.XInfra.XTPKOpis opisTpkMA = Infra.XInfra.XTPKOpis.DajObiekt(okres, kontoMA);
                        if (opisTpkMA == null)
                        {
                            this.DodajBladWykonania(dekret, "Brak konta: " + kontoMA + ". Być może brakuje którejś analityki w odpowiednim dla niej słowniku.");
                            throw new ApplicationException();
                        }
                        // The first letter of the credit account type sets PodatekMA and the tax
                        // date by the same mapping as on the debit side.
                        switch (opisTpkMA.tpKonta[0])
                        {
                            case 'P':
                                dekret.PodatekMA = 'N';
                                dekret.SetDataZobPodMANull();
                                break;
                            case 'W':
                                dekret.PodatekMA = 'P';
                                dekret.DataZobPodMA = dataDokumentu;
                                break;
                            default:
                                dekret.PodatekMA = '\0';
                                dekret.SetDataZobPodMANull();
                                break;
                        }
                    }
                    else
                    {
                        // An empty credit side is cleared in the same way, with no account, a zero
                        // amount and both completion flags false.
                        dekret.SetKontoMANull();
                        dekret.DekretKwotaMA = 0;
                        dekret.DoUzupKontoMA = false; //uzupełnienie konta MA
                        dekret.DoUzupKwotaMA = false; //uzupełnienie kwoty MA
                    }
                    // DekretySySchematu records the scheme that produced the entry. Both
                    // exchange-rate markers start as '\0'.
                    dekret.DekretySySchematu = this.schemat.sySchematu;
                    dekret.RKursowaWN = '\0';
                    dekret.RKursowaMA = '\0';
                    // The creation and modification stamps both get the current user's login and
                    // local time. The two DateTime.Now calls can differ by a few ticks.
                    dekret.OperZaloz = this.upr.Login;
                    dekret.DataCzasZaloz = DateTime.Now;
                    dekret.Oper = this.upr.Login;
                    dekret.DataCzas = DateTime.Now;
                    #region Walutowe
                    // Looks the accounts up again by the entry's period. An empty side gives an
                    // empty account string, and its null description is guarded against before
                    // .walutowe is read.
                    Infra.XInfra.XTPKOpis opWN = Infra.XInfra.XTPKOpis.DajObiekt((int)dekret.OkresO, kontoWN);
                    Infra.XInfra.XTPKOpis opMA = Infra.XInfra.XTPKOpis.DajObiekt((int)dekret.OkresO, kontoMA);
                    // && binds tighter than ||, so this reads as (opWN != null && opWN.walutowe)
                    // || (opMA != null && opMA.walutowe). Either side alone is enough.
                    if (opWN != null && opWN.walutowe || opMA != null && opMA.walutowe)
                    {
                        // A currency row is produced when either side is a currency account. It is
                        // then passed on, so the settlement rows and DopiszDekret can link to it.
                        fkdekretyWalutaRow = this.WygenerujDekretWaluta(dekret, vDekretKwota
                            , (!kontoWNNull), (!kontoMANull), opWN, opMA);
                    }
                    #endregion

                    // Both stay null unless their side qualifies below, and DopiszDekret then
                    // receives null for that part.
                    DSFKObslugaDowodu.FKRDekretyRow fkrdekretWn = null;
                    DSFKObslugaDowodu.FKRDekretyRow fkrdekretMa = null;

                    // A settlement row is created only for a side that has an account, and only
                    // when that account is both a settlement account and a posting account. opWN
                    // is not null here, because a missing account would already have thrown above.
                    if ((!kontoWNNull) && opWN.rozrachunkowe && opWN.ksiegowalny)
                    {
                        // fkdekretyWalutaRow may still be null here when neither side is a
                        // currency account.
                        fkrdekretWn = this.WygenerujRDekret(dekret, vDekretKwota, "WN", fkdekretyWalutaRow);
                    }
                    // opMA is not null here for the same reason as opWN: a missing credit account
                    // would already have thrown.
                    if ((!kontoMANull) && opMA.rozrachunkowe && opMA.ksiegowalny)
                    {
                        fkrdekretMa = this.WygenerujRDekret(dekret, vDekretKwota, "MA", fkdekretyWalutaRow);
                    }
                    // This is reached only after both sides have passed the account checks. An
                    // exception thrown earlier skips it, so a partly filled entry is never passed
                    // on.
                    this.DopiszDekret(dekret, fkdekretyWalutaRow, fkrdekretWn, fkrdekretMa);
                }
        }
    }
}
