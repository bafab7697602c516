/*
 * Loads the lines of an edited purchase document into the local dataset dsZakupWaluta and keeps
 * the bound grid dgPozycje in step with them. It shows or hides the VAT-moment, foreign-currency,
 * classifier, ProcentR and per-object columns, and reloads the lookup tables for the current
 * period. It also fills default values into new lines and derives net, VAT, gross and
 * exchange-rate amounts, then totals them per currency. The state it shares is dsZakupWaluta, the
 * grid, okres, rejestr, schemat and several nullable flags, where null counts as false. Grid
 * changes are wrapped in ZwolnijCellNoteManagery before and DodajCellNoteManagery after, and the
 * second call happens only when czyVatNaPodstawieFaktury is true.
 */
namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    #region Using
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using C1.Win.C1FlexGrid;

    using Infra.Narzedzia;
    using Infra.NFK.Pomocnicze;
    using Infra.Typy;
    using Infra.XInfra;
    #endregion
    public partial class UcPozycjeZakupWalutaVatNaleznyINaliczony
    {
        /// <summary>
        /// Zwraca pozycje dokumentu o okreslonym rodzaju (OpiNie - true albo false)
        /// </summary>
        /// <returns></returns>
        public DSZakupWaluta.FKDokPozRow[] _DajPozycjePotencjalnieDoZapisuZOpiNie(bool wartoscOpiNie)
        {
            // Takes the candidate lines from _DajPozycjePotencjalnieDoZapisu and keeps those whose
            // OpiNie flag, as worked out by _DajCzyOpiNie, equals the requested value; a line with
            // no VAT register code counts as false.
            return _DajPozycjePotencjalnieDoZapisu().Where(p => _DajCzyOpiNie(p) == wartoscOpiNie).ToArray();
        }

        /// <summary>
        /// Zwraca czy istnieje wiersz zawierający dana typu opinie
        /// </summary>
        /// <param name="wartoscOpiNie"></param>
        /// <returns></returns>
        public bool _CzyIstniejeWierszZOpiNie(bool wartoscOpiNie)
        {
            // Starts at Rows.Fixed so that header rows, which carry no data row, are skipped.
            for (int i = dgPozycje.Rows.Fixed; i < dgPozycje.Rows.Count; i++)
            {
                var pozycja = DajDaneZGrida(i);
                // Returns on the first bound row that _DajCzyOpiNie marks as OpiNie; rows with no
                // data source come back null and are ignored.
                if (pozycja != null && _DajCzyOpiNie(pozycja))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Zwraca czy pozycja jest typu OpiNie
        /// </summary>
        /// <param name="dane"></param>
        /// <returns></returns>
        public bool _DajCzyOpiNie(DSZakupWaluta.FKDokPozRow dane)
        {
            bool wynik = false;
            // With no line or no VAT register code the result stays false, so a fresh line counts
            // as not OpiNie.
            if (dane != null && !dane.IsPozEwVatNull())
            {
                // The register code is looked up in the definitions for the current period
                // okres.okresO, so the same code can give different answers in different periods.
                var tmp = FKPozEwidencjiVat.DajObiekt(okres.okresO, dane.PozEwVat);
                if (tmp != null)
                {
                    // An unknown code (null lookup) also leaves the result false.
                    wynik = tmp.opiNie;
                }
            }
            return wynik;
        }
        /// <summary>
        /// Zwraca czy pozycja jest typu Nie opodatkowane
        /// </summary>
        /// <param name="dane"></param>
        /// <returns></returns>
        public bool _DajCzyNieOpodatkowane(DSZakupWaluta.FKDokPozRow dane)
        {
            bool wynik = false;
            if (dane != null && !dane.IsPozEwVatNull())
            {
                // The two codes are compared ignoring case under the current culture; any other
                // code, or a null code, gives false.
                wynik = string.Equals(dane.PozEwVat, "50Z(PNIEOP)", StringComparison.CurrentCultureIgnoreCase) || string.Equals(dane.PozEwVat, "60Z(STNIEOP)", StringComparison.CurrentCultureIgnoreCase);
            }
            return wynik;
        }

        /// <summary>
        /// Returns one NettoVatBrutto per currency. Element 0 always holds the PLN totals of every
        /// bound row and has no currency symbol set. Each foreign-currency total follows in the
        /// order its symbol first appears. Example: row A has PLN net 100 and EUR net 25, and row B
        /// has PLN net 200 and no currency, so the result is [PLN net 300, EUR net 25].
        /// </summary>
        public Infra.NFK.Pomocnicze.NettoVatBrutto[] _WyliczSumy()
        {
            List<Infra.NFK.Pomocnicze.NettoVatBrutto> sumy = new List<NettoVatBrutto>();
            // Kept as a local reference, so adding to it updates the object already stored in the
            // list.
            Infra.NFK.Pomocnicze.NettoVatBrutto sumaWPLN = new NettoVatBrutto() { Netto = 0M, Vat = 0M, Brutto = 0M };
            sumy.Add(sumaWPLN);
            for (int i = dgPozycje.Rows.Fixed; i < dgPozycje.Rows.Count; i++)
            {
                var pozycja = DajDaneZGrida(i);
                if (pozycja != null)
                {
                    // Null amounts count as zero, so a partly filled line still adds its filled
                    // parts.
                    sumaWPLN.Netto += pozycja.IsKwotaPozNettoNull() ? 0M : pozycja.KwotaPozNetto;
                    sumaWPLN.Vat += pozycja.IsKwotaPozVatNull() ? 0M : pozycja.KwotaPozVat;
                    sumaWPLN.Brutto += pozycja.IsKwotaPozBruttoNull() ? 0M : pozycja.KwotaPozBrutto;

                    // Only lines with a non-empty currency symbol add to a currency total; their
                    // PLN amounts were already counted above.
                    if (!pozycja.IsSyWalVATNull() && !string.IsNullOrEmpty(pozycja.SyWalVAT))
                    {
                        // Symbols match with ==, which is exact and case-sensitive, so "EUR" and
                        // "eur" would get separate totals.
                        var sumaKonto = sumy.FirstOrDefault(s => s.SyWaluty == pozycja.SyWalVAT);
                        if (sumaKonto == null)
                        {
                            sumaKonto = new NettoVatBrutto() { SyWaluty = pozycja.SyWalVAT, Netto = 0M, Vat = 0M, Brutto = 0M };
                            sumy.Add(sumaKonto);
                        }
                        sumaKonto.Netto += pozycja.IsKwotaPozNettoWalNull() ? 0M : pozycja.KwotaPozNettoWal;
                        sumaKonto.Vat += pozycja.IsKwotaPozVatWalNull() ? 0M : pozycja.KwotaPozVatWal;
                        sumaKonto.Brutto += pozycja.IsKwotaPozBruttoWalNull() ? 0M : pozycja.KwotaPozBruttoWal;
                    }
                }
            }
            return sumy.ToArray();
        }

        /// <summary>
        /// Copies every line of the edited header nagRowEdycja, together with its currency data and
        /// object analytics, into dsZakupWaluta so the grid can show them, then recalculates the
        /// totals.
        /// </summary>
        private void PrzepiszPozycje()
        {
            // Cell note managers are released before rows are added and re-attached at the end, so
            // they never point at rows as they were before the copy.
            ZwolnijCellNoteManagery();

            var pozycjeObiektow = nagRowEdycja.GetFKDokPozObEwRows();
            var dsObsluga = (DSFKObslugaDowodu)nagRowEdycja.Table.DataSet;
            var pozycje = nagRowEdycja.GetFKDokPozRows();
            foreach (var pozRowZrodlo in pozycje)
            {
                // The matching currency row is found by the full key of the source line; it is
                // null when the line has no currency data.
                var pozycjaWaluta = dsObsluga.FKDokPozWaluta.FindByOkresORokMiesDowodNrDokLpDokLpPoz(pozRowZrodlo.OkresO, pozRowZrodlo.Rok, pozRowZrodlo.Mies, pozRowZrodlo.DowodNr, pozRowZrodlo.DokLp, pozRowZrodlo.DokLpPoz);

                var pozRowDocelowy = dsZakupWaluta.FKDokPoz.NewFKDokPozRow();
                pozRowDocelowy.DokLpPoz = pozRowZrodlo.DokLpPoz;
                // Nullable source columns are copied only when set, because reading a null typed
                // column would throw; the target column then stays null.
                if (!pozRowZrodlo.IsPozEwVatNull())
                {
                    pozRowDocelowy.PozEwVat = pozRowZrodlo.PozEwVat;
                }
                pozRowDocelowy.PozVat = pozRowZrodlo.PozVat;
                if (!pozRowZrodlo.IsSyKlasyfPozNull())
                {
                    pozRowDocelowy.SyKlasyfPoz = pozRowZrodlo.SyKlasyfPoz;
                }
                if (!pozRowZrodlo.IsSyFunKwVatNull())
                {
                    pozRowDocelowy.SyFunKwVat = pozRowZrodlo.SyFunKwVat;
                    // Computed after SyFunKwVat has been set, because the description is read from
                    // the target row.
                    pozRowDocelowy.CustMomentVatOpis = DajOpisMomentVatPozycji(pozRowDocelowy);
                }
                // If a line is flagged both as VAT due and as input VAT, the VAT-due period and
                // date are used.
                if (pozRowZrodlo.CzyVatNalezny)
                {
                    pozRowDocelowy.RokVat = pozRowZrodlo.RokVatNalezny;
                    pozRowDocelowy.MiesiacVat = pozRowZrodlo.MiesiacVatNalezny;
                    if (!pozRowZrodlo.IsDataObVatNaleznyNull())
                    {
                        pozRowDocelowy.DataObVat = pozRowZrodlo.DataObVatNalezny;
                    }
                }
                else if (pozRowZrodlo.CzyVatNaliczony)
                {
                    pozRowDocelowy.RokVat = pozRowZrodlo.RokVatNaliczony;
                    pozRowDocelowy.MiesiacVat = pozRowZrodlo.MiesiacVatNaliczony;
                    if (!pozRowZrodlo.IsDataObVatNaliczonyNull())
                    {
                        pozRowDocelowy.DataObVat = pozRowZrodlo.DataObVatNaliczony;
                    }
                }

                // Currency fields are copied only when the header is in per-line currency mode and
                // a currency row exists; otherwise they stay unset and the line adds nothing to
                // the currency totals in _WyliczSumy.
                if (nagRowEdycja.PozWaluta && pozycjaWaluta != null)
                {
                    pozRowDocelowy.SyWalVAT = pozycjaWaluta.SyWalVAT;
                    pozRowDocelowy.JePrzeliczWalVAT = pozycjaWaluta.KursJednPrzelVAT;
                    if (!pozycjaWaluta.IsDataKursVATNull())
                    {
                        pozRowDocelowy.DataKursuTranKsiegi = pozycjaWaluta.DataKursVAT;
                    }
                    pozRowDocelowy.KursVAT = (decimal)pozycjaWaluta.KursVAT;
                    pozRowDocelowy.KwotaPozNettoWal = pozycjaWaluta.KwotaPozNettoWal;
                    pozRowDocelowy.KwotaPozVatWal = pozycjaWaluta.KwotaPozVATWal;
                    pozRowDocelowy.KwotaPozBruttoWal = pozycjaWaluta.KwotaPozBruttoWal;
                    pozRowDocelowy.KwotaPozNettoRWal = pozycjaWaluta.KwotaPozNettoRWal;
                    pozRowDocelowy.KwotaPozVatRWal = pozycjaWaluta.KwotaPozVATRWal;
                    pozRowDocelowy.KwotaPozBruttoRWal = pozycjaWaluta.KwotaPozBruttoRWal;
                }

                pozRowDocelowy.KwotaPozNetto = pozRowZrodlo.KwotaPozNetto;
                pozRowDocelowy.KwotaPozVat = pozRowZrodlo.KwotaPozVat;
                pozRowDocelowy.KwotaPozBrutto = pozRowZrodlo.KwotaPozBrutto;
                pozRowDocelowy.KwotaPozNettoR = pozRowZrodlo.KwotaPozNettoR;
                pozRowDocelowy.KwotaPozVatR = pozRowZrodlo.KwotaPozVatR;
                pozRowDocelowy.KwotaPozBruttoR = pozRowZrodlo.KwotaPozBruttoR;
                pozRowDocelowy.ProcentR = pozRowZrodlo.ProcentR;

                // The row must be added before its object rows, which are attached by DokLpPoz.
                dsZakupWaluta.FKDokPoz.AddFKDokPozRow(pozRowDocelowy);

                // Every object row of the header with the same line number is attached to this
                // line.
                foreach (var obiekt in pozycjeObiektow.Where(r => r.DokLpPoz == pozRowZrodlo.DokLpPoz))
                {
                    dsZakupWaluta.FKDokPozObEw.AddFKDokPozObEwRow(pozRowDocelowy.DokLpPoz, obiekt.SySlow, obiekt.Analityka);
                }
            }
            // Note managers come back only in the invoice-based VAT mode, the same condition used
            // in UstawSiatkePozycji.
            if (czyVatNaPodstawieFaktury.GetValueOrDefault(false))
            {
                DodajCellNoteManagery();
            }
            WyliczIWyswietlSumy();
        }

        /// <summary>
        /// Sets which grid columns are visible and editable from the schema and the mode flags.
        /// Redraw is switched off during the changes so the grid does not repaint after every
        /// column change.
        /// </summary>
        private void UstawSiatkePozycji()
        {
            //Wyszukanie czy potrzebne pole na klasyfikator dokumentu
            VCzyKlasyfPoz = false;
            if (schemat != null)
            {
                // The schema definitions are loaded only for this check and cleared again
                // afterwards, so the table holds no schema rows outside this method.
                dsZakupWaluta.FKSchematyDef.Clear();
                FKSchematyDef.DajWszystkoOkresOSySchematu(dsZakupWaluta, okres.okresO, schemat.sySchematu);
                foreach (DSZakupWaluta.FKSchematyDefRow k in dsZakupWaluta.FKSchematyDef.Rows)
                {
                    // A single definition whose amount algorithm is the literal "KW(POZ)" is
                    // enough to show the line classifier column.
                    if (k.KwotaAlg == "KW(POZ)")
                    {
                        VCzyKlasyfPoz = true;
                        break;
                    }
                }
                dsZakupWaluta.FKSchematyDef.Clear();
            }

            dgPozycje.Redraw = false;
            ZwolnijCellNoteManagery();

            dgPozycje.Cols[dsZakupWaluta.FKDokPoz.SyKlasyfPozColumn.ColumnName].Visible = VCzyKlasyfPoz;
            // The VAT-moment, obligation date and VAT year/month columns are shown together in
            // invoice-based VAT mode, and each can be edited only when its own flag allows it.
            dgPozycje.Cols[dsZakupWaluta.FKDokPoz.SyFunKwVatColumn.ColumnName].Visible = czyVatNaPodstawieFaktury.GetValueOrDefault(false);
            dgPozycje.Cols[dsZakupWaluta.FKDokPoz.SyFunKwVatColumn.ColumnName].AllowEditing = VCzyEdycjaFunKwVatJEST.GetValueOrDefault(false);
            dgPozycje.Cols[dsZakupWaluta.FKDokPoz.DataObVatColumn.ColumnName].Visible = czyVatNaPodstawieFaktury.GetValueOrDefault(false);
            dgPozycje.Cols[dsZakupWaluta.FKDokPoz.DataObVatColumn.ColumnName].AllowEditing = VCzyEdycjaDataObVat.GetValueOrDefault(false);
            dgPozycje.Cols[KolumnaRokMcVat].Visible = czyVatNaPodstawieFaktury.GetValueOrDefault(false);
            dgPozycje.Cols[KolumnaRokMcVat].AllowEditing = VCzyEdycjaMiesVat.GetValueOrDefault(false);

            // Every currency column is both visible and editable only in per-line currency mode.
            dgPozycje.Cols[dsZakupWaluta.FKDokPoz.SyWalVATColumn.ColumnName].Visible = czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[dsZakupWaluta.FKDokPoz.SyWalVATColumn.ColumnName].AllowEditing = czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[dsZakupWaluta.FKDokPoz.DataKursuTranKsiegiColumn.ColumnName].Visible = czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[dsZakupWaluta.FKDokPoz.DataKursuTranKsiegiColumn.ColumnName].AllowEditing = czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[dsZakupWaluta.FKDokPoz.KursVATColumn.ColumnName].Visible = czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[dsZakupWaluta.FKDokPoz.KursVATColumn.ColumnName].AllowEditing = czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[dsZakupWaluta.FKDokPoz.KwotaPozNettoWalColumn.ColumnName].Visible = czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[dsZakupWaluta.FKDokPoz.KwotaPozNettoWalColumn.ColumnName].AllowEditing = czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[dsZakupWaluta.FKDokPoz.KwotaPozVatWalColumn.ColumnName].Visible = czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[dsZakupWaluta.FKDokPoz.KwotaPozVatWalColumn.ColumnName].AllowEditing = czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[dsZakupWaluta.FKDokPoz.KwotaPozBruttoWalColumn.ColumnName].Visible = czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[dsZakupWaluta.FKDokPoz.KwotaPozBruttoWalColumn.ColumnName].AllowEditing = czyPozycjeFakturyWWalucie.GetValueOrDefault(false);

            if (czyVatNaPodstawieFaktury.GetValueOrDefault(false))
            {
                DodajCellNoteManagery();
            }
            // Columns are auto-sized after the visibility changes so that newly shown columns get
            // a width before redraw is switched back on.
            AutoRozmiarKolumn();
            dgPozycje.Redraw = true;
        }

        /// <summary>
        /// Wypelnia domyslne wartosci w karcie pozycji
        /// </summary>
        /// <param name="pozycja"></param>
        private void WypelnijDomyslneWartosciEwVatWPozycji(DSZakupWaluta.FKDokPozRow pozycja)
        {
            // Defaults apply only in invoice-based VAT mode and only to fields that are still
            // null, so values already entered are never overwritten.
            if (czyVatNaPodstawieFaktury.GetValueOrDefault(false))
            {
                // momenty

                if (pozycja.IsSyFunKwVatNull() && momentPowstaniaObVat != null)
                {
                    // moment powstania obowiazku podatkowego
                    pozycja.SyFunKwVat = momentPowstaniaObVat.syFunKwVat;
                }

                if (pozycja.IsDataObVatNull() && dataObVatNalezny.HasValue)
                {
                    // data powstania obowiazku podatkowego
                    pozycja.DataObVat = dataObVatNalezny.Value;
                }

                // The VAT period is filled only when both year and month are null, so a
                // half-entered period is left as it is.
                if (pozycja.IsRokVatNull() && pozycja.IsMiesiacVatNull() && rokMiesiacVatNalezny.HasValue)
                {
                    // rok VAT
                    pozycja.RokVat = rokMiesiacVatNalezny.Value.Rok;
                    // Miesiac VAT
                    pozycja.MiesiacVat = rokMiesiacVatNalezny.Value.Miesiac;
                }
            }
        }

        /// <summary>
        /// Fills currency defaults into a line in per-line currency mode; outside that mode the
        /// line is not touched.
        /// </summary>
        private void WypelnijDomyslneWartosciWalutyWPozycji(DSZakupWaluta.FKDokPozRow pozycja)
        {
            if (czyPozycjeFakturyWWalucie.GetValueOrDefault(false))
            {
                // The conversion unit is set to 1 on every call. It is replaced by
                // przelicznikKursuWalVat only when the line's currency symbol is being filled from
                // the default syWalVat.
                pozycja.JePrzeliczWalVAT = 1;
                if (pozycja.IsSyWalVATNull() && !string.IsNullOrEmpty(syWalVat))
                {
                    // waluta invoice
                    pozycja.SyWalVAT = syWalVat;
                    pozycja.JePrzeliczWalVAT = przelicznikKursuWalVat;
                }
                if (pozycja.IsDataKursuTranKsiegiNull() && dataKursuWalVat.HasValue)
                {
                    // data kursu waluty invoice
                    pozycja.DataKursuTranKsiegi = dataKursuWalVat.Value;
                }
                if (pozycja.IsKursVATNull() && kursWalVat.HasValue)
                {
                    // kurs waluty VAT
                    pozycja.KursVAT = kursWalVat.Value;
                }
            }
        }

        /// <summary>
        /// Wypelnia domyslny procent R w pozycji
        /// </summary>
        /// 
        private void WypelnijDomyslnyProcentRWPozycji(DSZakupWaluta.FKDokPozRow danePozycji)
        {
            // zainicjuj procent r
            if (_DajCzyOpiNie(danePozycji))
            {
                // OpiNie is checked first, so an OpiNie line gets the parameter percentage, or 0
                // when the parameter is unset, even if its code is also one of the untaxed codes.
                danePozycji.ProcentR = Param20ProcVatOpN.GetValueOrDefault(0);
            }
            else if (_DajCzyNieOpodatkowane(danePozycji))
            {
                // Lines with the untaxed codes get 0, and all other lines get 100.
                danePozycji.ProcentR = 0;
            }
            else
            {
                danePozycji.ProcentR = 100;
            }
        }

        /// <summary>
        /// Copies the VAT register code, VAT rate code, ProcentR and classifier from the previous
        /// line into the new one; nothing is done when either line is null.
        /// </summary>
        private void WypelnijDomyslneWartosciZPoprzedniejPozycji(DSZakupWaluta.FKDokPozRow danePozycji,
                                                                 DSZakupWaluta.FKDokPozRow danePozycjiPoprzedniej)
        {
            if (danePozycji != null && danePozycjiPoprzedniej != null)
            {
                // Each field is either copied or explicitly set to null, so the new line matches
                // the previous one exactly, including empty fields.
                if (!danePozycjiPoprzedniej.IsPozEwVatNull())
                {
                    danePozycji.PozEwVat = danePozycjiPoprzedniej.PozEwVat;
                }
                else
                {
                    danePozycji.SetPozEwVatNull();
                }

                if (!danePozycjiPoprzedniej.IsPozVatNull())
                {
                    danePozycji.PozVat = danePozycjiPoprzedniej.PozVat;
                }
                else
                {
                    danePozycji.SetPozVatNull();
                }

                if (!danePozycjiPoprzedniej.IsProcentRNull())
                {
                    danePozycji.ProcentR = danePozycjiPoprzedniej.ProcentR;
                }
                else
                {
                    danePozycji.SetProcentRNull();
                }

                if (!danePozycjiPoprzedniej.IsSyKlasyfPozNull())
                {
                    danePozycji.SyKlasyfPoz = danePozycjiPoprzedniej.SyKlasyfPoz;
                }
                else
                {
                    danePozycji.SetSyKlasyfPozNull();
                }
            }
        }

        /// <summary>
        /// Sprawdza czy wystapila zmiana cech Opinie (rachunek/fakture), etc
        /// </summary>
        /// <param name="dane"></param>
        /// <param name="czyOpiNiePrzed"></param>
        /// <param name="czyNieOpodatkowanePrzed"></param>
        /// <returns></returns>
        private bool SprawdzCzyZmianaCechOpiNie(DSZakupWaluta.FKDokPozRow dane, bool czyOpiNiePrzed, bool czyNieOpodatkowanePrzed)
        {
            // Both flags are read again from the line's current code and compared with the values
            // captured before the edit.
            bool czyOpiNieTeraz = _DajCzyOpiNie(dane);
            bool czyNieOpodatkowaneTeraz = _DajCzyNieOpodatkowane(dane);
            // The untaxed flag matters only while the line is not OpiNie. Example: a change from
            // (OpiNie false, untaxed false) to (false, true) returns true, but a change from
            // (true, false) to (true, true) returns false.
            if (czyOpiNieTeraz != czyOpiNiePrzed || (!czyOpiNieTeraz && czyNieOpodatkowaneTeraz != czyNieOpodatkowanePrzed))
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Odswieza dsfkWskVatOpod na podstawie wartosci w bazie
        /// </summary>
        /// 

        private void OdswiezFKWskVatOpod()
        {
            // Cleared first so that reloading for the current period does not leave rows from an
            // earlier period.
            dsfkWskVatOpod.FKWskVatOpod.Clear();
            FKWskVatOpod.DajWszystkoOkresO(okres.okresO, dsfkWskVatOpod);
        }
        /// <summary>
        /// Pokazuje lub ukrywa kolumne ProcentR w dgPozycje
        /// </summary>
        /// 
        private void PokazUkryjKolumneProcentR()
        {
            // The ProcentR column is visible only while at least one bound line is OpiNie.
            bool pokazKolumne = _CzyIstniejeWierszZOpiNie(true);
            dgPozycje.Cols[dsZakupWaluta.FKDokPoz.ProcentRColumn.ColumnName].Visible = pokazKolumne;

        }

        /// <summary>
        /// Reloads the line classifiers for the current register type and period, clearing the old
        /// ones first.
        /// </summary>
        private void OdswiezSyKlasyfPoz()
        {
            dsZakupWaluta.FKKlasyfikatoryPozDok.Clear();
            FKKlasyfikatoryPozDok.DajWszystkoRdRejestru(dsZakupWaluta, rejestr.rdRejestru, XOkresy.DajXOkres(okres.okresO));
        }

        /// <summary>
        /// Tworzy kolumny dla obiektów pozycji opisanych w schamacie
        /// </summary>
        private void UstawKolumnySiatkiDlaObiektowObiekty()
        {
            //Zawartosc
            for (int i = dgPozycje.Cols.Count - 1; i >= dgPozycje.Cols.Fixed; i--)
            {
                // Columns created by this method are marked by a non-null UserData. The loop runs
                // backwards so that removing a column does not shift the indexes still to be
                // visited.
                if (dgPozycje.Cols[i].UserData != null)
                {
                    dgPozycje.Cols.Remove(i);
                }
            }
            if (schemat != null)
            {
                // One column is added per dictionary symbol used in the schema, and with no schema
                // no object columns remain.
                var zbior = FKSchematyDefKont.DajSymboleSlownikowZeSchematu(schemat.okresO.Value, schemat.sySchematu);
                foreach (KodOpis k in zbior)
                {
                    var znalezionaKolumna = dgPozycje.Cols.Add();
                    znalezionaKolumna.DataType = typeof(string);
                    // The base width of 80 is multiplied by the grid's scaling factor so that the
                    // column keeps its proportion under display scaling.
                    znalezionaKolumna.Width = (int)(80 * dgPozycje.WspolczynnikSkalowania.Width);
                    znalezionaKolumna.Caption = k.KodIOpis;
                    // The name is the fixed prefix "Unb" followed by the symbol. UserData keeps
                    // the bare symbol, which marks the column for removal on the next rebuild.
                    znalezionaKolumna.Name = "Unb" + k.Kod;
                    znalezionaKolumna.UserData = k.Kod;
                }
            }
        }

        private void OdswiezPozEwidencjiVAT()
        {
            try
            {
                dsGridPozVat.FKPozEwidencjiVat.Clear();
                // A register that allows OpiNie purchases loads every register code, and any other
                // register loads only the codes that are not OpiNie.
                if (rejestr.czyZakupOpiNie.Value)
                {
                    FKPozEwidencjiVat.DajWszystkoOkresO(dsGridPozVat, XOkresy.DajXOkres(okres.okresO));
                }
                else
                {
                    FKPozEwidencjiVat.DajWszystkoOkresOOpiNie(dsGridPozVat, false, XOkresy.DajXOkres(okres.okresO));
                }
            }
            catch
            {
                // brak zdefiniowanej tablicy, brak tablicy...
            }
        }

        /// <summary>
        /// Reloads the VAT rate table for the period and fills the display rate.
        /// </summary>
        private void OdswiezXTabVAT()
        {
            dsZakupWaluta.XTabVat.Clear();
            // The argument values are passed as fixed choices for the rate query.
            XTabVat.DajWszystkoFrmXTabVatOkresOPozAktywnaSprzedazBlokada(dsZakupWaluta, true, false, okres.okresO, false);
            foreach (DSZakupWaluta.XTabVatRow r in dsZakupWaluta.XTabVat)
            {
                // Rows with a negative rate keep CustProcVatPrez unset.
                if (r.ProcVat >= 0) // 15.04.2011 ewentualne warianty specjalne VAt obsługujemy tu jako SKRAJNY przypadek. Pozostałe jako -1 w przeliczeniach
                {
                    r.CustProcVatPrez = r.ProcVat;
                }
            }
        }

        /// <summary>
        /// Replaces the currency list with the active currencies.
        /// </summary>
        private void OdswiezXWykazWalut()
        {
            dsZakupWaluta.XWykazWalut.Clear();
            XWykazWalut.DajWszystkoAktywne(dsZakupWaluta);
        }

        /// <summary>
        /// Reloads the VAT-moment definitions allowed by the register type, taking those valid from
        /// the start of the current period.
        /// </summary>
        private void OdswiezDaneFKFunKWVAT()
        {
            try
            {
                dsMoment.FKFunKwVat.Clear();
                char[] jakieTypyMomentowVat = new char[] { };
                if (rejestr != null)
                {
                    var dokManager = FKRejestryRodzaje.DajObiekt(rejestr.okresO.Value, rejestr.rdRejestru);
                    // Register type '1' loads only moments of type 'A', '2' loads only 'B', and
                    // any other value loads both.
                    if (dokManager.jakVat == '1')
                    {
                        jakieTypyMomentowVat = new char[] { 'A' };
                    }
                    else if (dokManager.jakVat == '2')
                    {
                        jakieTypyMomentowVat = new char[] { 'B' };
                    }
                    else
                    {
                        jakieTypyMomentowVat = new char[] { 'A', 'B' };
                    }
                }

                // With no register the list of types is empty, so nothing is loaded and the table
                // stays cleared.
                for (int i = 0; i < jakieTypyMomentowVat.Length; i++)
                {
                    // Month 0 stands for the whole year, so loading starts from January 1 of
                    // okres.rok; otherwise it starts from the first day of okres.mies.
                    if (okres.mies == 0)
                    {
                        FKFunKwVat.DajWszystkoJakiVatDataObOd(dsMoment, jakieTypyMomentowVat[i], new DateTime(okres.rok, 1, 1));
                    }
                    else
                    {
                        FKFunKwVat.DajWszystkoJakiVatDataObOd(dsMoment, jakieTypyMomentowVat[i], new DateTime(okres.rok, okres.mies, 1));
                    }
                }
            }
            catch
            {
                // brak okreslonej typow momentow
            }
        }

        /// <summary>
        /// Returns the typed data row behind a grid row, or null for rows with no data source such
        /// as fixed rows. The cast assumes the grid is bound through DataRowView.
        /// </summary>
        private DSZakupWaluta.FKDokPozRow DajDaneZGrida(int indexWiersza)
        {
            DSZakupWaluta.FKDokPozRow wynik = null;
            var wierszDanych = dgPozycje.Rows[indexWiersza].DataSource;
            if (wierszDanych != null)
            {
                wynik = (DSZakupWaluta.FKDokPozRow)((System.Data.DataRowView)wierszDanych).Row;
            }
            return wynik;
        }

        private string DajWartoscObiektuDlaPozycji(string sySlow, DSZakupWaluta.FKDokPozRow dane)
        {
            string wynik = null;
            if (dane != null)
            {
                // Looks up the object entry of this line by line number and dictionary symbol,
                // ignoring case under the current culture, and takes the first match.
                var znalezionyObiekt = dsZakupWaluta.FKDokPozObEw.Where(p =>
                    p.DokLpPoz == dane.DokLpPoz
                    && !p.IsSySlowNull()
                    && string.Equals(p.SySlow, sySlow, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                // Returns null when there is no entry or its analytic value is null, so the cell
                // shows empty.
                if (znalezionyObiekt != null && !znalezionyObiekt.IsSyAnalNull())
                {
                    wynik = znalezionyObiekt.SyAnal;
                }
            }
            return wynik;
        }

        private string ZapiszWartoscObiektuDlaPozycji(string sySlow, string syAnal, string nzAnal, DSZakupWaluta.FKDokPozRow dane)
        {
            if (dane != null)
            {
                // Uses the same lookup as DajWartoscObiektuDlaPozycji, so a value written here is
                // the one read back there.
                var znalezionyObiekt = dsZakupWaluta.FKDokPozObEw.Where(p =>
                        p.DokLpPoz == dane.DokLpPoz
                        && !p.IsSySlowNull()
                        && string.Equals(p.SySlow, sySlow, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

                // An existing entry has only its analytic value replaced, and with no entry a new
                // row is added, so each symbol keeps at most one entry per line.
                if (znalezionyObiekt != null)
                {
                    znalezionyObiekt.SyAnal = syAnal;
                }
                else
                {
                    dsZakupWaluta.FKDokPozObEw.AddFKDokPozObEwRow(dane.DokLpPoz, sySlow, syAnal);
                }
            }
            return null;
        }

        /// <summary>
        /// Wylicza wartość PLN w oparciu o kwotę w WALucie
        /// </summary>
        /// <param name="wartoscWaluta"></param>
        /// <param name="kurs"></param>
        /// <param name="jePrzelicz"></param>
        /// <returns></returns>
        private decimal? WyliczWartoscPLNWgKursu(decimal wartoscWaluta, decimal kurs, int jePrzelicz)
        {
            decimal? tmp = null;
            // A zero conversion unit gives null instead of dividing by zero. Example: 250 units at
            // rate 4.3215 per 1 is 1080.375, which rounds half away from zero to 1080.38; with a
            // rate of 12.5 per 100 units, 1000 units gives 125.00.
            if (jePrzelicz != 0)
            {
                tmp = Math.Round((decimal)(wartoscWaluta * (kurs / jePrzelicz)), 2, MidpointRounding.AwayFromZero);
            }
            return tmp;
        }

        /// <summary>
        /// Wylicza wartość WAL na podstawie wartosci PLN i kursu przeliczania
        /// </summary>
        /// <param name="wartoscPLN"></param>
        /// <param name="kurs"></param>
        /// <param name="jePrzelicz"></param>
        /// <returns></returns>
        private decimal? WyliczWartoscWALWgKursu(decimal wartoscPLN, decimal kurs, int jePrzelicz)
        {
            decimal? tmp = null;
            // A zero conversion unit or a zero PLN amount gives null. Example: 1080.38 / (4.3215 /
            // 1) = 250.0012, which rounds to 250.00.
            if (jePrzelicz != 0 && wartoscPLN != 0M)
            {
                tmp = Math.Round((decimal)(wartoscPLN / (kurs / jePrzelicz)), 2, MidpointRounding.AwayFromZero);
            }
            return tmp;
        }

        private decimal WyliczWartoscKursuWgWALiPLN(decimal wartoscWaluta, decimal wartoscPLN, int jePrzelicz)
        {
            // The rate is derived back to 4 decimals. Example: 1080.38 × 1 / 250 = 4.32152, which
            // rounds to 4.3215.
            return Math.Round((decimal)(wartoscPLN * jePrzelicz / wartoscWaluta), 4, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Splits the gross amount into net and VAT using the rate from the VAT table. It runs only
        /// when the VAT and net amounts are not marked as manual entries, or when overwriting is
        /// forced, and only when a rate code and a gross amount are present.
        /// </summary>
        private void WyliczKwoteNettoIVatWgBrutto(DSZakupWaluta.FKDokPozRow dane, bool nadpiszJezeliWypelniona)
        {
            // The | operator binds tighter than &&, so each manual flag is combined with
            // nadpiszJezeliWypelniona before the && chain is checked.
            if (dane != null && !dane.CustVatRecznie | nadpiszJezeliWypelniona
                && !dane.CustNettoRecznie | nadpiszJezeliWypelniona
                && !dane.IsPozVatNull() && !string.IsNullOrEmpty(dane.PozVat)
                && !dane.IsKwotaPozBruttoNull())
            {
                var xVat = dsZakupWaluta.XTabVat.FindByOkresOPozVat((short)okres.okresO, dane.PozVat);
                if (xVat != null)
                {
                    // A negative table rate is treated as 0%, so the net amount equals the gross
                    // amount and VAT is zero.
                    decimal procVat = xVat.ProcVat >= 0 ? (decimal)xVat.ProcVat : 0M;
                    procVat = procVat / 100M;
                    // Example: gross 100.00 at 23% gives 100 / 1.23 = 81.3008, which rounds to
                    // 81.30, and VAT is the remainder 18.70, so net plus VAT always equals gross
                    // exactly.
                    dane.KwotaPozNetto = Math.Round((decimal)(dane.KwotaPozBrutto / (1M + procVat)), 2, MidpointRounding.AwayFromZero);
                    dane.KwotaPozVat = dane.KwotaPozBrutto - dane.KwotaPozNetto;
                    // Clearing the manual flags lets later automatic recalculations overwrite
                    // these derived amounts.
                    dane.CustVatRecznie = false;
                    dane.CustNettoRecznie = false;
                    WyliczIWyswietlSumy();
                }
            }
        }

        private void WyliczKwoteVatZNetto(DSZakupWaluta.FKDokPozRow dane, bool nadpiszJezeliWypelniona)
        {
            // Recalculates VAT from the net amount unless VAT was entered by hand, in which case
            // overwriting must be forced; the rate code and the net amount must be present.
            if (dane != null && !dane.CustVatRecznie | nadpiszJezeliWypelniona
                && !dane.IsPozVatNull() && !string.IsNullOrEmpty(dane.PozVat)
                && !dane.IsKwotaPozNettoNull())
            {
                var procVat = DajProcVatDoWyliczen(dane);
                // A null rate from DajProcVatDoWyliczen leaves the VAT amount and the totals
                // unchanged.
                if (procVat.HasValue)
                {
                    // Example: net 81.30 at 23% gives 18.699, which rounds half away from zero to
                    // 18.70.
                    dane.KwotaPozVat = Math.Round((decimal)(dane.KwotaPozNetto * (procVat.Value / (decimal)100)), 2, MidpointRounding.AwayFromZero);
                    dane.CustVatRecznie = false;
                    WyliczIWyswietlSumy();
                }
            }
        }
    }
}
