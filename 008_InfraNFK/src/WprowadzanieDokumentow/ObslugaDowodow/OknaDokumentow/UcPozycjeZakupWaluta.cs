/*
 * Edits the positions of a purchase document in the grid dgPozycje, which is bound to
 * DSZakupWaluta.FKDokPoz rows that can carry amounts both in the base currency and in a VAT
 * currency. PrzepiszPozycje loads the grid data from the edited header row nagRowEdycja and its
 * DSFKObslugaDowodu child rows. UstawSiatkePozycji and the column methods then shape the grid from
 * nullable flag fields, each treated as false when unset. The Odswiez methods reload the lookup
 * tables that the calculations and combos read. The Wylicz helpers recompute netto, VAT and brutto
 * on one row unless a manual-entry flag blocks them, and each calls WyliczIWyswietlSumy after it
 * writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Infra;
using Infra.Typy;
using Infra.XInfra;
using Infra.Formy;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using C1.Win.C1Input;
using Infra.NFK.Pomocnicze;
using System.Linq.Expressions;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    public partial class UcPozycjeZakupWaluta : UserControl
    {
        /// <summary>
        /// Returns an array whose first entry is the base-currency total of every bound row,
        /// followed by one entry per distinct SyWalVAT holding that currency's own totals. Null
        /// amounts count as zero, and an empty grid yields only the zeroed first entry. Example:
        /// rows EUR 100, USD 50 and EUR 20 (currency netto) give [total, EUR 120, USD 50].
        /// </summary>
        public Infra.NFK.Pomocnicze.NettoVatBrutto[] _WyliczSumy()
        {
            List<Infra.NFK.Pomocnicze.NettoVatBrutto> lWyn = new List<Infra.NFK.Pomocnicze.NettoVatBrutto>();
            // The running total is added to the list before the loop. Later additions to wpl
            // change that same list entry, because NettoVatBrutto is a reference type (it is
            // compared with null below).
            Infra.NFK.Pomocnicze.NettoVatBrutto wpl = new Infra.NFK.Pomocnicze.NettoVatBrutto() { Netto = 0.00M, Vat = 0.00M, Brutto = 0.00M };
            lWyn.Add(wpl);

            // Starts at Rows.Fixed so header rows are skipped. Rows with no DataSource make
            // DajDaneZGrida return null and are ignored.
            for (int w = dgPozycje.Rows.Fixed; w < dgPozycje.Rows.Count; w++)
            {
                DSZakupWaluta.FKDokPozRow daneRow = DajDaneZGrida(w);
                if (daneRow != null)
                {
                    wpl.Netto += (daneRow.IsKwotaPozNettoNull() ? 0.00M : daneRow.KwotaPozNetto);
                    wpl.Vat += (daneRow.IsKwotaPozVatNull() ? 0.00M : daneRow.KwotaPozVat);
                    wpl.Brutto += (daneRow.IsKwotaPozBruttoNull() ? 0.00M : daneRow.KwotaPozBrutto);
                    // The base amounts above are summed for every row. Currency amounts are summed
                    // only for rows that name a non-empty currency.
                    if (!daneRow.IsSyWalVATNull() && !string.IsNullOrEmpty(daneRow.SyWalVAT))
                    {
                        // dodaje tylko wtedy jezeli okresla wartosc w walucie obcej
                        Infra.NFK.Pomocnicze.NettoVatBrutto wal = lWyn.FirstOrDefault(s => s.SyWaluty == daneRow.SyWalVAT);
                        // Currency groups are matched by exact, case-sensitive string equality.
                        // The first occurrence of a currency creates its entry, in order of
                        // appearance.
                        if (wal == null)
                        {
                            wal = new Infra.NFK.Pomocnicze.NettoVatBrutto() { SyWaluty = daneRow.SyWalVAT, Netto = 0.00M, Vat = 0.00M, Brutto = 0.00M };
                            lWyn.Add(wal);
                        }

                        wal.Netto += (daneRow.IsKwotaPozNettoWalNull() ? 0.00M : daneRow.KwotaPozNettoWal);
                        wal.Vat += (daneRow.IsKwotaPozVatWalNull() ? 0.00M : daneRow.KwotaPozVatWal);
                        wal.Brutto += (daneRow.IsKwotaPozBruttoWalNull() ? 0.00M : daneRow.KwotaPozBruttoWal);
                    }
                }
            }

            return lWyn.ToArray();
        }
        /// <summary>
        /// Appends one DSZakupWaluta row per FKDokPoz child of nagRowEdycja; the target table is
        /// not cleared here. For each source row it finds the matching FKDokPozWaluta row by the
        /// six-part key and copies the fields. It then copies that position's FKDokPozObEw rows,
        /// linked by DokLpPoz.
        /// </summary>
        private void PrzepiszPozycje()
        {
            // Cell note managers are released before rows are added. They are re-attached at the
            // end only when czyVatNaPodstawieFaktury is true.
            ZwolnijCellNoteManagery();

            // All object rows are fetched once. They are then filtered per position by DokLpPoz in
            // the inner loop.
            DSFKObslugaDowodu.FKDokPozObEwRow[] lItemsOb = this.nagRowEdycja.GetFKDokPozObEwRows();
            DSFKObslugaDowodu dsFKDane = (DSFKObslugaDowodu)this.nagRowEdycja.Table.DataSet;
            DSFKObslugaDowodu.FKDokPozRow[] pozRTab = this.nagRowEdycja.GetFKDokPozRows();
            for (int i = 0; i < pozRTab.Length; i++)
            {
                DSFKObslugaDowodu.FKDokPozRow pozRowZrodlo = pozRTab[i];
                // Returns null when the position has no currency row; the currency fields then
                // stay unset below.
                DSFKObslugaDowodu.FKDokPozWalutaRow waluta = dsFKDane.FKDokPozWaluta.FindByOkresORokMiesDowodNrDokLpDokLpPoz(pozRowZrodlo.OkresO, pozRowZrodlo.Rok, pozRowZrodlo.Mies, pozRowZrodlo.DowodNr, pozRowZrodlo.DokLp, pozRowZrodlo.DokLpPoz);

                DSZakupWaluta.FKDokPozRow pr = this.dsZakupWaluta.FKDokPoz.NewFKDokPozRow();
                pr.DokLpPoz = pozRowZrodlo.DokLpPoz;
                // Nullable typed columns are copied only when set, because reading a DBNull
                // typed-dataset property throws StrongTypingException.
                if (!pozRowZrodlo.IsPozEwVatNull())
                {
                    pr.PozEwVat = pozRowZrodlo.PozEwVat;
                }
                pr.PozVat = pozRowZrodlo.PozVat;
                if (!pozRowZrodlo.IsSyKlasyfPozNull())
                {
                    pr.SyKlasyfPoz = pozRowZrodlo.SyKlasyfPoz;
                }
                // zaokraglenia na dokumentach wydatki byly nieprawidlowe bo bralo pole KwotaZaokrVat a nie SyFunKwVat i przez to 
                // inaczej liczylo zaokraglenia przy wejsciu na dokument niz przy wychodzeniu 
                // a te pola zawsze byly rozne a system liczyl maksymalny zakres zaokraglen
                if (!pozRowZrodlo.IsSyFunKwVatNull())
                {
                    // The moment description is built from pr after SyFunKwVat has been assigned,
                    // so that it sees the new value.
                    pr.SyFunKwVat = pozRowZrodlo.SyFunKwVat;
                    pr.CustMomentVatOpis = DajOpisMomentVatPozycji(pr);
                }
                
                // The source's "Naliczony" VAT year, month and date map onto the plain RokVat,
                // MiesiacVat and DataObVat columns of the grid row.
                pr.RokVat = pozRowZrodlo.RokVatNaliczony;
                pr.MiesiacVat = pozRowZrodlo.MiesiacVatNaliczony;
                if (!pozRowZrodlo.IsDataObVatNaliczonyNull())
                {
                    pr.DataObVat = pozRowZrodlo.DataObVatNaliczony;
                }
                // Currency data is copied only when the header has PozWaluta set and a currency
                // row was found. The source names differ: KursJednPrzelVAT becomes
                // JePrzeliczWalVAT, DataKursVAT becomes DataKursuTranKsiegi, and KursVAT is cast
                // to decimal.
                if (nagRowEdycja.PozWaluta && waluta != null)
                {
                    pr.SyWalVAT = waluta.SyWalVAT;
                    pr.JePrzeliczWalVAT = waluta.KursJednPrzelVAT;
                    if (!waluta.IsDataKursVATNull())
                    {
                        pr.DataKursuTranKsiegi = waluta.DataKursVAT;
                    }
                    pr.KursVAT = (decimal)waluta.KursVAT;
                    pr.KwotaPozNettoWal = waluta.KwotaPozNettoWal;
                    pr.KwotaPozVatWal = waluta.KwotaPozVATWal;
                    pr.KwotaPozBruttoWal = waluta.KwotaPozBruttoWal;
                    pr.KwotaPozNettoRWal = waluta.KwotaPozNettoRWal;
                    pr.KwotaPozVatRWal = waluta.KwotaPozVATRWal;
                    pr.KwotaPozBruttoRWal = waluta.KwotaPozBruttoRWal;                    
                }
                pr.KwotaPozNetto = pozRowZrodlo.KwotaPozNetto;
                pr.KwotaPozVat = pozRowZrodlo.KwotaPozVat;
                pr.KwotaPozBrutto = pozRowZrodlo.KwotaPozBrutto;
                pr.KwotaPozNettoR = pozRowZrodlo.KwotaPozNettoR;
                pr.KwotaPozVatR = pozRowZrodlo.KwotaPozVatR;
                pr.KwotaPozBruttoR = pozRowZrodlo.KwotaPozBruttoR;
                pr.ProcentR = pozRowZrodlo.ProcentR;

                this.dsZakupWaluta.FKDokPoz.AddFKDokPozRow(pr);

                // Object rows are attached by the DokLpPoz value alone, keeping each source row's
                // SySlow and Analityka.
                foreach (DSFKObslugaDowodu.FKDokPozObEwRow item in lItemsOb.Where(r => r.DokLpPoz == pozRowZrodlo.DokLpPoz))
                {
                    this.dsZakupWaluta.FKDokPozObEw.AddFKDokPozObEwRow(pr.DokLpPoz, item.SySlow, item.Analityka);
                }
            }

            if (czyVatNaPodstawieFaktury.GetValueOrDefault(false))
            {
                DodajCellNoteManagery();
            }

            // Called once, after every position has been copied.
            WyliczIWyswietlSumy();
        }
        /// <summary>
        /// Sets VCzyKlasyfPoz to true when any definition of the current scheme has KwotaAlg equal
        /// to "KW(POZ)". FKSchematyDef is cleared before and after, so it serves only as a
        /// temporary buffer. It then sets the visibility and editability of the optional columns
        /// inside one Redraw-off block.
        /// </summary>
        private void UstawSiatkePozycji()
        {
            // Without a schemat the flag stays false, so the SyKlasyfPoz column is hidden.
            VCzyKlasyfPoz = false;
            if (schemat != null)
            {
                this.dsZakupWaluta.FKSchematyDef.Clear();
                FKSchematyDef.DajWszystkoOkresOSySchematu(this.dsZakupWaluta, this.okres.okresO, this.schemat.sySchematu);
                foreach (DSZakupWaluta.FKSchematyDefRow item in this.dsZakupWaluta.FKSchematyDef.Rows)
                {
                    if (item.KwotaAlg == "KW(POZ)")
                    {
                        VCzyKlasyfPoz = true;
                        break;
                    }
                }
                this.dsZakupWaluta.FKSchematyDef.Clear();
            }

            dgPozycje.Redraw = false;

            // Notes are detached while columns change and re-attached below under the same flag
            // that PrzepiszPozycje uses.
            ZwolnijCellNoteManagery();

            dgPozycje.Cols[this.dsZakupWaluta.FKDokPoz.SyKlasyfPozColumn.ColumnName].Visible = VCzyKlasyfPoz;

            // The three VAT-moment columns (SyFunKwVat, DataObVat and KolumnaRokMcVat) are shown
            // together under czyVatNaPodstawieFaktury. Each column's editing has its own flag, so
            // a column can be visible but read-only.
            dgPozycje.Cols[this.dsZakupWaluta.FKDokPoz.SyFunKwVatColumn.ColumnName].Visible = this.czyVatNaPodstawieFaktury.GetValueOrDefault(false);
            dgPozycje.Cols[this.dsZakupWaluta.FKDokPoz.SyFunKwVatColumn.ColumnName].AllowEditing = this.VCzyEdycjaFunKwVatJEST.GetValueOrDefault(false);

            dgPozycje.Cols[this.dsZakupWaluta.FKDokPoz.DataObVatColumn.ColumnName].Visible = this.czyVatNaPodstawieFaktury.GetValueOrDefault(false);
            dgPozycje.Cols[this.dsZakupWaluta.FKDokPoz.DataObVatColumn.ColumnName].AllowEditing = this.VCzyEdycjaDataObVat.GetValueOrDefault(false);

            dgPozycje.Cols[this.KolumnaRokMcVat].Visible = this.czyVatNaPodstawieFaktury.GetValueOrDefault(false);
            dgPozycje.Cols[this.KolumnaRokMcVat].AllowEditing = this.VCzyEdycjaMiesVat.GetValueOrDefault(false);

            // The five currency columns are both visible and editable exactly when
            // czyPozycjeFakturyWWalucie is true.
            dgPozycje.Cols[this.dsZakupWaluta.FKDokPoz.SyWalVATColumn.ColumnName].Visible = this.czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[this.dsZakupWaluta.FKDokPoz.SyWalVATColumn.ColumnName].AllowEditing = this.czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[this.dsZakupWaluta.FKDokPoz.DataKursuTranKsiegiColumn.ColumnName].Visible = this.czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[this.dsZakupWaluta.FKDokPoz.DataKursuTranKsiegiColumn.ColumnName].AllowEditing = this.czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[this.dsZakupWaluta.FKDokPoz.KursVATColumn.ColumnName].Visible = this.czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[this.dsZakupWaluta.FKDokPoz.KursVATColumn.ColumnName].AllowEditing = this.czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[this.dsZakupWaluta.FKDokPoz.KwotaPozNettoWalColumn.ColumnName].Visible = this.czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[this.dsZakupWaluta.FKDokPoz.KwotaPozNettoWalColumn.ColumnName].AllowEditing = this.czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[this.dsZakupWaluta.FKDokPoz.KwotaPozVatWalColumn.ColumnName].Visible = this.czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[this.dsZakupWaluta.FKDokPoz.KwotaPozVatWalColumn.ColumnName].AllowEditing = this.czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[this.dsZakupWaluta.FKDokPoz.KwotaPozBruttoWalColumn.ColumnName].Visible = this.czyPozycjeFakturyWWalucie.GetValueOrDefault(false);
            dgPozycje.Cols[this.dsZakupWaluta.FKDokPoz.KwotaPozBruttoWalColumn.ColumnName].AllowEditing = this.czyPozycjeFakturyWWalucie.GetValueOrDefault(false);

            if (czyVatNaPodstawieFaktury.GetValueOrDefault(false))
            {
                DodajCellNoteManagery();
            }

            // Column sizing runs after visibility is final.
            AutoRozmiarKolumn();

            dgPozycje.Redraw = true;
        }
        /// <summary>
        /// Fills only empty VAT fields from the form-level defaults, and only when
        /// czyVatNaPodstawieFaktury is true. Year and month are written together only when both are
        /// null, so a row with one of them set keeps that partial value.
        /// </summary>
        private void WypelnijDomyslneWartosciEwVatWPozycji(DSZakupWaluta.FKDokPozRow pozycja)
        {
            if (czyVatNaPodstawieFaktury.GetValueOrDefault(false))
            {
                if (pozycja.IsSyFunKwVatNull() && momentPowstaniaObVat != null)
                {   pozycja.SyFunKwVat = momentPowstaniaObVat.syFunKwVat;    }
                if (pozycja.IsDataObVatNull() && dataObVat.HasValue)
                {   pozycja.DataObVat = dataObVat.Value;    }
                if (pozycja.IsRokVatNull() && pozycja.IsMiesiacVatNull() && rokMiesiacVat.HasValue)
                {
                    pozycja.RokVat = rokMiesiacVat.Value.Rok;
                    pozycja.MiesiacVat = rokMiesiacVat.Value.Miesiac;
                }
            }
        }
        /// <summary>
        /// When currency positions are on, JePrzeliczWalVAT is first set to 1 in every case. It is
        /// replaced by przelicznikKursuWalVat only if the row had no currency and syWalVat is
        /// non-empty, so a row that already has a currency keeps it but its multiplier becomes 1.
        /// The date and rate are filled only when empty and a default exists.
        /// </summary>
        private void WypelnijDomyslneWartosciWalutyWPozycji(DSZakupWaluta.FKDokPozRow pozycja)
        {
            if (this.czyPozycjeFakturyWWalucie.GetValueOrDefault(false))
            {
                pozycja.JePrzeliczWalVAT = 1;
                if (pozycja.IsSyWalVATNull() && !string.IsNullOrEmpty(this.syWalVat))
                {
                    pozycja.SyWalVAT = this.syWalVat;
                    pozycja.JePrzeliczWalVAT = this.przelicznikKursuWalVat;
                }
                if (pozycja.IsDataKursuTranKsiegiNull() && this.dataKursuWalVat.HasValue)
                {
                    pozycja.DataKursuTranKsiegi = this.dataKursuWalVat.Value;
                }
                if (pozycja.IsKursVATNull() && this.kursWalVat.HasValue)
                {
                    pozycja.KursVAT = this.kursWalVat.Value;
                }
            }
        }
        /// <summary>
        /// Makes the current row mirror the previous row's PozEwVat, PozVat, ProcentR and
        /// SyKlasyfPoz: each field is copied when set there and cleared here when it is null there.
        /// Does nothing if either row is null.
        /// </summary>
        private void WypelnijDomyslneWartosciZPoprzedniejPozycji(DSZakupWaluta.FKDokPozRow danePozycji, DSZakupWaluta.FKDokPozRow danePozycjiPoprzedniej)
        {
            if (danePozycji != null && danePozycjiPoprzedniej != null)
            {
                // przepisanie 4 pol z poprzedniej pozycji albo skasowanie ich na biezacej, gdy w poprzedniej ich nie ma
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
        /// Chooses the ProcentR default in priority order. An OpiNie row gets Param20ProcVatOpN, or
        /// 0 when that is unset. Otherwise an untaxed row gets 0, and any other row gets 100.
        /// </summary>
        private void WypelnijDomyslnyProcentRWPozycji(DSZakupWaluta.FKDokPozRow danePozycji)
        {
            // nie sprawdzam poprzedniej pozycji bo kod pozycji jest inny i nie ma opcji, zeby to tak przyrownywac musialby byc ustawiony this.CodeComboSelMode = CodeComboSelMode.Contains;
            if (_DajCzyOpiNie(danePozycji))
            {
                danePozycji.ProcentR = this.Param20ProcVatOpN.GetValueOrDefault(0);
            }
            else
            {
                if (_DajCzyNieOpodatkowane(danePozycji))
                {
                    danePozycji.ProcentR = 0.0F;
                }
                else
                {
                    danePozycji.ProcentR = 100.0F;
                }
            }
        }
        /// <summary>
        /// Returns true when the OpiNie flag changed. When it did not change and the row is now not
        /// OpiNie, it also returns true if the untaxed flag changed. Example: (false,false) before
        /// and (false,true) after gives true, while (true,false) before and (true,true) after gives
        /// false.
        /// </summary>
        private bool SprawdzCzyZmianaCechOpiNie(DSZakupWaluta.FKDokPozRow dane, bool czyOpiNiePrzed, bool czyNieOpodatkowanePrzed)
        {
            bool zmiana = false;
            bool czyOpiNiePo = _DajCzyOpiNie(dane);
            bool czyNieOpodatkowanePo = _DajCzyNieOpodatkowane(dane);
            // co ja sprawdzam tutaj:
            // jak zmienia sie opi nie na inna wartosc lub 
            // jest w opi nie i w inny sposob jest oznaczony niz proc != 0 i nie naliczony
            if (czyOpiNiePo != czyOpiNiePrzed)
            {
                zmiana = true;
            }
            else
            {
                if (!czyOpiNiePo)
                {
                    if (czyNieOpodatkowanePo != czyNieOpodatkowanePrzed)
                    {
                        zmiana = true;
                    }
                }
            }
            return zmiana;
        }
        /// <summary>
        /// Reloads the VAT indicator table for the current period into dsfkWskVatOpod.
        /// </summary>
        private void OdswiezFKWskVatOpod()
        {
            this.dsfkWskVatOpod.FKWskVatOpod.Clear();
            FKWskVatOpod.DajWszystkoOkresO(this.okres.okresO, this.dsfkWskVatOpod);
        }
        /// <summary>
        /// The ProcentR column is shown only while _CzyIstniejeWierszZOpiNie(true) returns true.
        /// </summary>
        private void PokazUkryjKolumneProcentR()
        {
            bool czyPokazac = _CzyIstniejeWierszZOpiNie(true);
            dgPozycje.Cols[this.dsZakupWaluta.FKDokPoz.ProcentRColumn.ColumnName].Visible = czyPokazac;

        }
        #region Metody odswiezajace dane
        /// <summary>
        /// Reloads the position classifiers for the register's rdRejestru and the current period.
        /// </summary>
        private void OdswiezSyKlasyfPoz()
        {
            this.dsZakupWaluta.FKKlasyfikatoryPozDok.Clear();
            FKKlasyfikatoryPozDok.DajWszystkoRdRejestru(this.dsZakupWaluta, this.rejestr.rdRejestru, XOkresy.DajXOkres(this.okres.okresO));
        }
        /// <summary>
        /// Removes the previously generated object columns, which are marked by a non-null
        /// UserData. It walks backwards so that a removal does not shift indices not yet visited,
        /// and it leaves fixed columns alone. It then adds one string column per dictionary symbol
        /// of the scheme.
        /// </summary>
        private void UstawKolumnySiatkiDlaObiektowObiekty()
        {
            for (int k = dgPozycje.Cols.Count - 1; k >= dgPozycje.Cols.Fixed; k--)
            {
                if (dgPozycje.Cols[k].UserData != null)
                {
                    dgPozycje.Cols.Remove(k);
                }
            }
            if (schemat != null)
            {
                foreach (KodOpis item in FKSchematyDefKont.DajSymboleSlownikowZeSchematu(this.schemat.okresO.Value, this.schemat.sySchematu))
                {
                    Column cOb = dgPozycje.Cols.Add();
                    cOb.DataType = typeof(string);
                    // The base width of 80 is scaled by the grid's scaling factor and truncated to
                    // int.
                    cOb.Width = (int)(80 * dgPozycje.WspolczynnikSkalowania.Width);
                    cOb.Caption = item.KodIOpis;
                    // The name gets the "Unb" prefix before the symbol. UserData holds the raw
                    // symbol, which marks the column for removal on the next call.
                    cOb.Name = "Unb" + item.Kod;
                    cOb.UserData = item.Kod;
                }
            }
        }
        /// <summary>
        /// The loader is chosen by rejestr.czyZakupOpiNie: true loads every position, and false
        /// calls the OpiNie variant with false. Any exception, including one from a null
        /// czyZakupOpiNie, is swallowed after Clear, so the table may end up empty or partly
        /// filled.
        /// </summary>
        private void OdswiezPozEwidencjiVAT()
        {
            try
            {
                this.dsGridPozVat.FKPozEwidencjiVat.Clear();
                if (this.rejestr.czyZakupOpiNie.Value)
                {
                    FKPozEwidencjiVat.DajWszystkoOkresO(this.dsGridPozVat, XOkresy.DajXOkres(this.okres.okresO));
                }
                else
                {
                    FKPozEwidencjiVat.DajWszystkoOkresOOpiNie(this.dsGridPozVat, false, XOkresy.DajXOkres(this.okres.okresO));
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reloads the VAT rate table for the period. CustProcVatPrez is set only for non-negative
        /// ProcVat; negative rates are also treated as 0 by the calculation methods below.
        /// </summary>
        private void OdswiezXTabVAT()
        {
            this.dsZakupWaluta.XTabVat.Clear();
            XTabVat.DajWszystkoFrmXTabVatOkresOPozAktywnaSprzedazBlokada(this.dsZakupWaluta, true, false, this.okres.okresO, false);
            foreach (DSZakupWaluta.XTabVatRow pozRow in this.dsZakupWaluta.XTabVat)
            {
                if (pozRow.ProcVat >= 0.00f)
                {
                    pozRow.CustProcVatPrez = pozRow.ProcVat;
                }
            }
        }
        private void OdswiezXWykazWalut()
        {
            this.dsZakupWaluta.XWykazWalut.Clear();
            XWykazWalut.DajWszystkoAktywne(this.dsZakupWaluta);
        }
        /// <summary>
        /// Picks the jakVat kinds to load from the register type: '1' gives 'A', '2' gives 'B', and
        /// any other value gives both. Without a rejestr the list is empty and nothing is loaded.
        /// Exceptions are swallowed.
        /// </summary>
        private void OdswiezDaneFKFunKWVAT()
        {
            try
            {
                this.dsMoment.FKFunKwVat.Clear();
                char[] listaDoPobrania = new char[0];
                if (this.rejestr != null)
                {
                    FKRejestryRodzaje rejRodzaj = FKRejestryRodzaje.DajObiekt(this.rejestr.okresO.Value, this.rejestr.rdRejestru);
                    if (rejRodzaj.jakVat == '1')
                    {
                        listaDoPobrania = new char[] { 'A' };
                    }
                    else
                    {
                        if (rejRodzaj.jakVat == '2')
                        {
                            listaDoPobrania = new char[] { 'B' };
                        }
                        else
                        {
                            listaDoPobrania = new char[] { 'A', 'B' };
                        }
                    }
                }
                for (int nr = 0; nr < listaDoPobrania.Length; nr++)
                {
                    // The start date is day 1 of okres.mies, or day 1 of January when mies is 0.
                    // Example: okres.mies 3 gives the first day of March of okres.rok.
                    if (this.okres.mies == 0)
                    {
                        FKFunKwVat.DajWszystkoJakiVatDataObOd(this.dsMoment, listaDoPobrania[nr], new DateTime(okres.rok, 1, 1));
                    }
                    else
                    {
                        FKFunKwVat.DajWszystkoJakiVatDataObOd(this.dsMoment, listaDoPobrania[nr], new DateTime(okres.rok, okres.mies, 1));
                    }
                }
            }
            catch
            {
            }
        }
        #endregion
        #region Metody get i update i load i duerry danych
        /// <summary>
        /// Returns the typed row behind the DataRowView bound to the grid row, or null when the
        /// grid row is unbound.
        /// </summary>
        private DSZakupWaluta.FKDokPozRow DajDaneZGrida(int indexWiersza)
        {
            DSZakupWaluta.FKDokPozRow dane = null;
            object daneWGridzie = dgPozycje.Rows[indexWiersza].DataSource;
            if (daneWGridzie != null)
            {
                dane = (DSZakupWaluta.FKDokPozRow)((DataRowView)daneWGridzie).Row;
            }
            return dane;
        }
        private string DajWartoscObiektuDlaPozycji(string sySlow, DSZakupWaluta.FKDokPozRow dane)
        {
            string wynik = null;

            if (dane != null)
            {
                // Matches by position number and dictionary symbol, ignoring case under the
                // current culture. The result is null if the row, the match or SyAnal is missing.
                DSZakupWaluta.FKDokPozObEwRow daneObiekt = this.dsZakupWaluta.FKDokPozObEw.Where(p => p.DokLpPoz == dane.DokLpPoz && !p.IsSySlowNull() && String.Equals(p.SySlow, sySlow, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (daneObiekt != null && !daneObiekt.IsSyAnalNull())
                {
                    wynik = daneObiekt.SyAnal;
                }
            }

            return wynik;
        }
        /// <summary>
        /// Updates SyAnal on the object row matching the position and symbol, using the same
        /// case-insensitive rule as DajWartoscObiektuDlaPozycji. When no row matches, it adds a new
        /// one. Nothing happens for a null position.
        /// </summary>
        private string ZapiszWartoscObiektuDlaPozycji(string sySlow, string syAnal, string nzAnal, DSZakupWaluta.FKDokPozRow dane)
        {
            if (dane != null)
            {
                DSZakupWaluta.FKDokPozObEwRow obiektRow = this.dsZakupWaluta.FKDokPozObEw.Where(p => p.DokLpPoz == dane.DokLpPoz && !p.IsSySlowNull() && String.Equals(p.SySlow, sySlow, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (obiektRow != null)
                {   obiektRow.SyAnal = syAnal;    }
                else
                {
                    this.dsZakupWaluta.FKDokPozObEw.AddFKDokPozObEwRow(dane.DokLpPoz, sySlow, syAnal);
                }
            }
            return null;
        }
        #endregion
        #region Metody pomocnicze

        /// <summary>
        /// Base amount = currency × (kurs / jePrzelicz), rounded to 2 places away from zero; the
        /// result is null when jePrzelicz is 0. Example: 100 units at kurs 432.15 per 100 gives 100
        /// × 4.3215 = 432.15.
        /// </summary>
        private decimal? WyliczWartoscPLNWgKursu(decimal wartoscWaluta, decimal kurs, int jePrzelicz)
        {
            decimal? wynik = default(decimal?);
            if (jePrzelicz != 0)
            {
                wynik = Math.Round(wartoscWaluta * (kurs / jePrzelicz), 2, MidpointRounding.AwayFromZero);
            }
            return wynik;
        }
        /// <summary>
        /// The inverse of the base-currency conversion. It returns null for a zero jePrzelicz or a
        /// zero base amount, and a zero kurs with a non-zero amount throws DivideByZeroException.
        /// Example: 432.15 / (4.3215 / 1) = 100.00.
        /// </summary>
        private decimal? WyliczWartoscWALWgKursu(decimal wartoscPLN, decimal kurs, int jePrzelicz)
        {
            decimal? wynik = default(decimal?);
            if (jePrzelicz != 0 && wartoscPLN != 0.00M)
            {
                wynik = Math.Round(wartoscPLN / (kurs / jePrzelicz), 2, MidpointRounding.AwayFromZero);
            }
            return wynik;
        }
        /// <summary>
        /// Rate = base amount × jePrzelicz / currency amount, rounded to 4 places. Example: 432.15
        /// × 1 / 100 = 4.3215. A zero currency amount throws DivideByZeroException.
        /// </summary>
        private decimal WyliczWartoscKursuWgWALiPLN(decimal wartoscWaluta, decimal wartoscPLN, int jePrzelicz)
        {
            return Math.Round(wartoscPLN * jePrzelicz / wartoscWaluta, 4, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Splits brutto into netto and VAT only when neither VAT nor netto is flagged manual,
        /// unless nadpiszJezeliWypelniona is set. VAT is taken as brutto minus the rounded netto,
        /// so the two always sum back to brutto. Example: 10.00 at 23% gives 10 / 1.23 = 8.1300… →
        /// 8.13 and VAT 1.87. Nothing happens when the rate row is missing.
        /// </summary>
        private void WyliczKwoteNettoIVatWgBrutto(DSZakupWaluta.FKDokPozRow dane, bool nadpiszJezeliWypelniona)
        {
            if (dane != null)
            {
                if (!dane.CustVatRecznie || nadpiszJezeliWypelniona)
                {
                    if (!dane.CustNettoRecznie || nadpiszJezeliWypelniona)
                    {
                        if (!dane.IsPozVatNull() && !string.IsNullOrEmpty(dane.PozVat) && !dane.IsKwotaPozBruttoNull())
                        {
                            DSZakupWaluta.XTabVatRow stawkaRow = this.dsZakupWaluta.XTabVat.FindByOkresOPozVat((Int16)this.okres.okresO, dane.PozVat);
                            if (stawkaRow != null)
                            {
                                // A negative table rate is treated as 0%, and the percent is
                                // turned into a fraction.
                                decimal procVat = (stawkaRow.ProcVat >= 0.00F ? (decimal)stawkaRow.ProcVat : 0.00M) / 100.00M;
                                dane.KwotaPozNetto = Math.Round(dane.KwotaPozBrutto / (1 + procVat), 2, MidpointRounding.AwayFromZero);
                                dane.KwotaPozVat = dane.KwotaPozBrutto - dane.KwotaPozNetto;
                                // Both manual flags are cleared, so later automatic recalculations
                                // may overwrite these values.
                                dane.CustVatRecznie = false;
                                dane.CustNettoRecznie = false;
                                WyliczIWyswietlSumy();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// VAT = netto × rate / 100, rounded to 2 places away from zero, and only the VAT manual
        /// flag is checked. Example: 8.13 at 23% gives 1.8699 → 1.87. Nothing happens when the rate
        /// cannot be resolved.
        /// </summary>
        private void WyliczKwoteVatZNetto(DSZakupWaluta.FKDokPozRow dane, bool nadpiszJezeliWypelniona)
        {
            if (dane != null)
            {
                if (!dane.CustVatRecznie || nadpiszJezeliWypelniona)
                {
                    if (!dane.IsPozVatNull() && !string.IsNullOrEmpty(dane.PozVat) && !dane.IsKwotaPozNettoNull())
                    {
                        decimal? procPozycji = DajProcVatDoWyliczen(dane);
                        if (procPozycji.HasValue)
                        {
                            dane.KwotaPozVat = Math.Round(dane.KwotaPozNetto * (procPozycji.Value / 100.00M), 2, MidpointRounding.AwayFromZero);
                            dane.CustVatRecznie = false;
                            WyliczIWyswietlSumy();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the rate in percent for the row's PozVat in the current period. The result is
        /// null when the code is empty or no rate row exists, and a negative rate becomes 0.
        /// </summary>
        private decimal? DajProcVatDoWyliczen(DSZakupWaluta.FKDokPozRow dane)
        {
            decimal? procVat = default(decimal?);
            if (dane != null && !dane.IsPozVatNull() && !string.IsNullOrEmpty(dane.PozVat))
            {
                DSZakupWaluta.XTabVatRow stawkaRow = this.dsZakupWaluta.XTabVat.FindByOkresOPozVat((Int16)this.okres.okresO, dane.PozVat);
                if (stawkaRow != null)
                {
                    procVat = (stawkaRow.ProcVat >= 0.00F ? (decimal)stawkaRow.ProcVat : 0.00M);
                }
            }
            return procVat;
        }
        /// <summary>
        /// Brutto is the plain sum of netto and VAT, computed only when both are set and brutto is
        /// not manual, unless nadpiszJezeliWypelniona is set.
        /// </summary>
        private void WyliczKwoteBruttoWgNettoIVat(DSZakupWaluta.FKDokPozRow dane, bool nadpiszJezeliWypelniona)
        {
            if (dane != null)
            {
                if (!dane.CustBruttoRecznie || nadpiszJezeliWypelniona)
                {
                    if (!dane.IsKwotaPozNettoNull() && !dane.IsKwotaPozVatNull())
                    {
                        dane.KwotaPozBrutto = dane.KwotaPozNetto + dane.KwotaPozVat;
                        dane.CustBruttoRecznie = false;
                        WyliczIWyswietlSumy();
                    }
                }
            }
        }
        /// <summary>
        /// The currency counterpart of WyliczKwoteVatZNetto, guarded by CustVatWalRecznie. It reads
        /// the rate inline with the same negative-to-zero rule.
        /// </summary>
        private void WyliczKwoteVatWalZNettoWal(DSZakupWaluta.FKDokPozRow dane, bool nadpiszJezeliWypelniona)
        {
            if (dane != null)
            {
                if (!dane.CustVatWalRecznie || nadpiszJezeliWypelniona)
                {
                    if (!dane.IsPozVatNull() && !string.IsNullOrEmpty(dane.PozVat) && !dane.IsKwotaPozNettoWalNull())
                    {
                        DSZakupWaluta.XTabVatRow stawkaRow = this.dsZakupWaluta.XTabVat.FindByOkresOPozVat((Int16)this.okres.okresO, dane.PozVat);
                        if (stawkaRow != null)
                        {
                            decimal procVat = (stawkaRow.ProcVat >= 0.00F ? (decimal)stawkaRow.ProcVat : 0.00M);
                            dane.KwotaPozVatWal = Math.Round(dane.KwotaPozNettoWal * (procVat / 100.00M), 2, MidpointRounding.AwayFromZero);
                            dane.CustVatWalRecznie = false;
                            WyliczIWyswietlSumy();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Currency brutto is the sum of currency netto and currency VAT. It is guarded by
        /// CustBruttoWalRecznie and requires both amounts to be set.
        /// </summary>
        private void WyliczKwoteBruttoWalWgNettoWalIVatWal(DSZakupWaluta.FKDokPozRow dane, bool nadpiszJezeliWypelniona)
        {
            if (dane != null)
            {
                if (!dane.CustBruttoWalRecznie || nadpiszJezeliWypelniona)
                {
                    if (!dane.IsKwotaPozNettoWalNull() && !dane.IsKwotaPozVatWalNull())
                    {
                        dane.KwotaPozBruttoWal = dane.KwotaPozNettoWal + dane.KwotaPozVatWal;
                        dane.CustBruttoWalRecznie = false;
                        WyliczIWyswietlSumy();
                    }
                }
            }
        }
        #endregion
    }
}
