/*
 * Totals amount columns over the position rows of the one document identified by naglowek in
 * dsDowod. It also turns schema amount rows into posting amounts. Each Daj method looks up the
 * header row afresh by naglowek's five key fields (all cast to short except dowodNr), walks its
 * child rows, applies optional filters and adds up one column, so every result reflects dsDowod at
 * the moment of the call. The PozEwVat filter works the same way everywhere: a null or empty
 * filter admits every row, and any other value admits only rows whose PozEwVat is set and equal to
 * it. OknoSchematKWPOZ is separate from the sums: it signs a schema amount row by the definition's
 * WN and MA signs and hands the result to GenerujDekret.
 */
using Infra.XInfra;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using System;

namespace Infra.NFK.SchematyDekretacji.WykonanieSchematow
{
    public partial class Generator
    {
        /// <summary>
        /// Sums KwotaPozVatR over position rows whose SyKlasyfPoz is set and equal to syKlasyfPoz,
        /// then narrowed by the PozEwVat filter. A null syKlasyfPoz matches no row, because rows
        /// with a null classification are skipped first, so the result is 0.
        /// </summary>
        private decimal DajSumaKwotVatRSyKlasyfPoz(string filtrPozEwVat, string syKlasyfPoz)
        {   
            decimal kwota = 0;

            // A header row must exist for the five naglowek keys, because Find returns null when
            // none matches and GetFKDokPozRows is called on the result. With no position rows the
            // loop does nothing and 0 is returned.
            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                // The IsNull check must come before reading SyKlasyfPoz, because in a typed
                // DataSet row the generated accessor of a null column throws by default instead of
                // returning null.
                if (!dRow.IsSyKlasyfPozNull() && dRow.SyKlasyfPoz == syKlasyfPoz)
                {
                    // Example: with filter "X" and rows whose PozEwVat and amount are "X" 23, "Y"
                    // 8 and null 5, the sum is 23. With a null or empty filter it is 36. The
                    // string comparison is ordinal and case-sensitive.
                    if (String.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                    {
                        kwota += dRow.KwotaPozVatR;
                    }
                }
            }

            return kwota;
        }

        /// <summary>
        /// Sums KwotaPozVatR for rows whose PozVat equals pozVat, with the same PozEwVat filter.
        /// Classification is not looked at.
        /// </summary>
        private decimal DajSumaKwotVatRDlaPozVat(string pozVat, string filtrPozEwVat)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (dRow.PozVat == pozVat)
                {
                    if (string.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                    {
                        kwota += dRow.KwotaPozVatR;
                    }
                }
            }

            return kwota;
        }

        /// <summary>
        /// Counts a row only if its classification is set and equal, its PozVat is equal and it
        /// passes the PozEwVat filter. For the same arguments, the rows counted are a subset of
        /// those counted by either two-filter variant.
        /// </summary>
        private decimal DajSumaKwotVatRDlaPozVatSyKlasyfPoz(string pozVat, string filtrPozEwVat, string syKlasyfPoz)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (!dRow.IsSyKlasyfPozNull() && dRow.SyKlasyfPoz == syKlasyfPoz && dRow.PozVat == pozVat)
                {
                    if (string.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                    {
                        kwota += dRow.KwotaPozVatR;
                    }
                }
            }

            return kwota;
        }

        /// <summary>
        /// Sums the KwotaPozBruttoR column over all positions passing the PozEwVat filter, with no
        /// classification or PozVat restriction.
        /// </summary>
        private decimal DajSumaKwotBruttoR(string filtrPozEwVat)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (String.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                {
                    kwota += dRow.KwotaPozBruttoR;
                }
            }

            return kwota;
        }

        /// <summary>
        /// Gross R total restricted to one classification. As in the other classification variants,
        /// a null classification argument yields 0.
        /// </summary>
        private decimal DajSumaKwotBruttoRSyklasyfpoz(string filtrPozEwVat, string syklasyfpoz)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (!dRow.IsSyKlasyfPozNull() && dRow.SyKlasyfPoz == syklasyfpoz)
                {
                    if (String.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                    {
                        kwota += dRow.KwotaPozBruttoR;
                    }
                }
            }

            return kwota;
        }

        /// <summary>
        /// Sums KwotaPozBrutto, which is a different column from the KwotaPozBruttoR summed by
        /// DajSumaKwotBruttoR. Callers must pick the method whose column matches the amount being
        /// posted.
        /// </summary>
        private decimal DajSumaKwotBrutto(string filtrPozEwVat)
        {   
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (String.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                {
                    kwota += dRow.KwotaPozBrutto;
                }
            }

            return kwota;
        }

        /// <summary>
        /// Gross total without the R suffix, limited to positions with the given classification and
        /// passing the PozEwVat filter.
        /// </summary>
        private decimal DajSumaKwotBruttoSyKlasyfPoz(string filtrPozEwVat, string syklasyfpoz)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (!dRow.IsSyKlasyfPozNull() && dRow.SyKlasyfPoz == syklasyfpoz)
                {
                    if (String.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                    {
                        kwota += dRow.KwotaPozBrutto;
                    }
                }
            }

            return kwota;
        }

        /// <summary>
        /// Reads the same column with the same filter rule as DajSumaKwotVat, so both return equal
        /// sums for equal filters. Here, however, the filter argument cannot be omitted.
        /// </summary>
        private decimal DajSumaKwotVatKsiegi(string filtrPozEwVat)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (String.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                {
                    kwota += dRow.KwotaPozVat;
                }
            }

            return kwota;
        }

        /// <summary>
        /// The filter defaults to null, so a call without arguments totals KwotaPozVat over every
        /// position of the document.
        /// </summary>
        private decimal DajSumaKwotVat(string filtrPozEwVat = null)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (String.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                {
                    kwota += dRow.KwotaPozVat;
                }
            }

            return kwota;
        }
        /// <summary>
        /// Walks the additional-amount child rows from GetFKDokPozDodatkoweRows instead of
        /// positions, filtering on KwotaKod with the same empty-means-all rule. Rows with a null
        /// KwotaKod count only when the filter is empty.
        /// </summary>
        private decimal DajSumaKwotInne(string filtrKwotaKod)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozDodatkoweRows())
            {
                if (String.IsNullOrEmpty(filtrKwotaKod) || (!dRow.IsKwotaKodNull() && dRow.KwotaKod == filtrKwotaKod))
                {
                    kwota += dRow.Kwota;
                }
            }

            return kwota;
        }

        /// <summary>
        /// VAT total (KwotaPozVat) for one classification, combined with the PozEwVat filter. Rows
        /// with no classification never count.
        /// </summary>
        private decimal DajSumaKwotVatSyKlasyfPoz(string filtrPozEwVat, string syKlasyfPoz)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (!dRow.IsSyKlasyfPozNull() && dRow.SyKlasyfPoz == syKlasyfPoz)
                {
                    if (String.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                    {
                        kwota += dRow.KwotaPozVat;
                    }
                }
            }

            return kwota;
        }

        /// <summary>
        /// KwotaPozVat summed over rows with the given PozVat, narrowed by the PozEwVat filter.
        /// </summary>
        private decimal DajSumaKwotVatDlaPozVat(string pozVat, string filtrPozEwVat)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (dRow.PozVat == pozVat)
                {
                    if (string.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                    {
                        kwota += dRow.KwotaPozVat;
                    }
                }
            }

            return kwota;
        }

        /// <summary>
        /// Same three-way match as DajSumaKwotVatRDlaPozVatSyKlasyfPoz, but adding the KwotaPozVat
        /// column.
        /// </summary>
        private decimal DajSumaKwotVatDlaPozVatSyKlasyfPoz(string pozVat, string filtrPozEwVat, string syKlasyfPoz)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (!dRow.IsSyKlasyfPozNull() && dRow.SyKlasyfPoz == syKlasyfPoz && dRow.PozVat == pozVat)
                {
                    if (string.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                    {
                        kwota += dRow.KwotaPozVat;
                    }
                }
            }

            return kwota;
        }

        /// <summary>
        /// Unlike the other PozVat variants, applies no PozEwVat filter. It therefore gives the
        /// same sum as DajSumaKwotVatDlaPozVat called with an empty filter.
        /// </summary>
        private decimal DajSumaKwotVatPozVat(string pozVat)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (dRow.PozVat == pozVat)
                {
                    kwota += dRow.KwotaPozVat;
                }
            }

            return kwota;
        }

        /// <summary>
        /// Net total over all positions. The filter is optional and, when omitted, admits every
        /// row.
        /// </summary>
        private decimal DajSumaKwotNetto(string filtrPozEwVat = null)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (String.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                {
                    kwota += dRow.KwotaPozNetto;
                }
            }

            return kwota;
        }

        /// <summary>
        /// For each filtered position, looks up its currency row by the six position keys. If one
        /// exists, its KwotaPozNettoPlnKsiegi is added; otherwise the position's plain
        /// KwotaPozNetto is used, so positions with and without currency rows can be mixed in one
        /// total.
        /// </summary>
        private decimal DajSumaKwotNettoKsiegi(string filtrPozEwVat)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (String.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat) )
                {
                    // The keys are taken straight from dRow, so no casts are needed here, unlike
                    // the header lookup built from naglowek.
                    DSFKObslugaDowodu.FKDokPozWalutaRow pozWal = dsDowod.FKDokPozWaluta.FindByOkresORokMiesDowodNrDokLpDokLpPoz(dRow.OkresO, dRow.Rok, dRow.Mies, dRow.DowodNr, dRow.DokLp, dRow.DokLpPoz);
                    // Example: a position with net 100 and no currency row, plus one with net 200
                    // whose currency row holds 810, gives 100 + 810 = 910.
                    if (pozWal != null)
                    {
                        kwota += pozWal.KwotaPozNettoPlnKsiegi;
                    }
                    else
                    {
                        kwota += dRow.KwotaPozNetto;
                    }
                }
            }

            return kwota;
        }

        /// <summary>
        /// Net total for one classification. A null classification argument gives 0, since rows
        /// with a null classification are skipped.
        /// </summary>
        private decimal DajSumaKwotNettoSyKlasyfPoz(string filtrPozEwVat, string syKlasyfPoz)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (!dRow.IsSyKlasyfPozNull() && dRow.SyKlasyfPoz == syKlasyfPoz) 
                {
                    if (String.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                    {
                        kwota += dRow.KwotaPozNetto;
                    }
                }
            }

            return kwota;
        }

        /// <summary>
        /// filtrPozEwVat is optional here, so a caller can pass only pozVat to total net amounts
        /// for that PozVat across every PozEwVat value.
        /// </summary>
        private decimal DajSumaKwotNettoDlaPozVat(string pozVat, string filtrPozEwVat = null)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (dRow.PozVat == pozVat)
                {
                    if (string.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                    {
                        kwota += dRow.KwotaPozNetto;
                    }
                }
            }

            return kwota;
        }

        /// <summary>
        /// Net total for rows that match classification and PozVat together, then filtered by
        /// PozEwVat.
        /// </summary>
        private decimal DajSumaKwotNettoDlaPozVatSyKlasyfPoz(string pozVat, string filtrPozEwVat, string syKlasyfPoz)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (!dRow.IsSyKlasyfPozNull() && dRow.SyKlasyfPoz == syKlasyfPoz && dRow.PozVat == pozVat)
                {
                    if (string.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                    {
                        kwota += dRow.KwotaPozNetto;
                    }
                }
            }

            return kwota;
        }

        /// <summary>
        /// Gross (KwotaPozBrutto) total for one PozVat under the PozEwVat filter.
        /// </summary>
        private decimal DajSumaKwotBruttoDlaPozVat(string pozVat, string filtrPozEwVat)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (dRow.PozVat == pozVat)
                {
                    if (string.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                    {
                        kwota += dRow.KwotaPozBrutto;
                    }
                }
            }

            return kwota;
        }

        /// <summary>
        /// Sums KwotaPozNettoR, the R counterpart of the column read by DajSumaKwotNetto, under the
        /// same filter rule.
        /// </summary>
        private decimal DajSumaKwotNettoR(string filtrPozEwVat)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (String.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                {
                    kwota += dRow.KwotaPozNettoR;
                }
            }

            return kwota;
        }

        /// <summary>
        /// KwotaPozNettoR limited to one classification. A null classification argument matches
        /// nothing.
        /// </summary>
        private decimal DajSumaKwotNettoRSyKlasyfPoz(string filtrPozEwVat, string syKlasyfPoz)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (!dRow.IsSyKlasyfPozNull() && dRow.SyKlasyfPoz == syKlasyfPoz)
                {
                    if (String.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                    {
                        kwota += dRow.KwotaPozNettoR;
                    }
                }
            }

            return kwota;
        }

        /// <summary>
        /// KwotaPozNettoR for rows with the given PozVat, narrowed by the PozEwVat filter.
        /// </summary>
        private decimal DajSumaKwotNettoRDlaPozVat(string pozVat, string filtrPozEwVat)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (dRow.PozVat == pozVat)
                {
                    if (string.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                    {
                        kwota += dRow.KwotaPozNettoR;
                    }
                }
            }

            return kwota;
        }

        /// <summary>
        /// KwotaPozNettoR for rows matching classification and PozVat together, then filtered by
        /// PozEwVat.
        /// </summary>
        private decimal DajSumaKwotNettoRDlaPozVatSyKlasyfPoz(string pozVat, string filtrPozEwVat, string syKlasyfPoz)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (!dRow.IsSyKlasyfPozNull() && dRow.SyKlasyfPoz == syKlasyfPoz && dRow.PozVat == pozVat)
                {
                    if (string.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                    {
                        kwota += dRow.KwotaPozNettoR;
                    }
                }
            }

            return kwota;
        }

        /// <summary>
        /// KwotaPozBruttoR for rows with the given PozVat, narrowed by the PozEwVat filter.
        /// </summary>
        private decimal DajSumaKwotBruttoRDlaPozVat(string pozVat, string filtrPozEwVat)
        {
            decimal kwota = 0;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (dRow.PozVat == pozVat)
                {
                    if (string.IsNullOrEmpty(filtrPozEwVat) || (!dRow.IsPozEwVatNull() && dRow.PozEwVat == filtrPozEwVat))
                    {
                        kwota += dRow.KwotaPozBruttoR;
                    }
                }
            }

            return kwota;
        }

        private decimal DajSumaKwotNettoWal()
        {
            decimal kwota = 0;

            foreach (DSFKObslugaDowodu.FKDokPozRow dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
            }

            return kwota;
        }

        /// <summary>
        /// Returns the first position, in child-row order, whose PozVat equals pozVat, converted by
        /// FKDokPoz.DataRow2FKDokPoz. Later matches are ignored because of the break, and null is
        /// returned when nothing matches.
        /// </summary>
        private FKDokPoz DajPozycjePozVat(string pozVat)
        {
            FKDokPoz poz = null;

            foreach (var dRow in dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows())
            {
                if (dRow.PozVat == pozVat)
                {
                    poz = FKDokPoz.DataRow2FKDokPoz(dRow);
                    break;
                }
            }

            return poz;
        }

        /// <summary>
        /// Returns the current header's child position rows directly, using the same lookup as the
        /// sum methods. The same header-must-exist rule applies.
        /// </summary>
        private DSFKObslugaDowodu.FKDokPozRow[] DajWszystkiePozycje()
        {
            return dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)naglowek.dokLp).GetFKDokPozRows();
        }

        /// <summary>
        /// Looks up the currency row of one position by its six keys, casting the FKDokPoz fields
        /// to short to fit the table's key types. It then converts whatever Find returns, which is
        /// null when the position has no currency row.
        /// </summary>
        private FKDokPozWaluta DajFKDokPozWaluta(FKDokPoz pozycja)
        {
            return FKDokPozWaluta.DataRow2FKDokPozWaluta(dsDowod.FKDokPozWaluta.FindByOkresORokMiesDowodNrDokLpDokLpPoz((short)pozycja.okresO, (short)pozycja.rok, (short)pozycja.mies, pozycja.dowodNr, (short)pozycja.dokLp, (short)pozycja.dokLpPoz));
        }

        /// <summary>
        /// Builds a VDekretKwota from one schema amount row and generates a posting only when
        /// kwotaKod is one of the four codes listed; for any other code nothing happens. Each side
        /// is signed on its own: a '+' sign keeps the amount, and any other sign, or a missing one
        /// (null becomes 0), negates it.
        /// </summary>
        private void OknoSchematKWPOZ(FKSchematyDef definicja, DSWykonanieSchematow.KwotyRow kwota)
        {
            VDekretKwota vk = null;

            vk = new VDekretKwota();

            // Without a currency schema, only the PLN amounts are filled, and every currency field
            // is set to 0.
            if (!wWalutaSchemat)
            {
                if (definicja.kwotaKod == "10BA(KD)" ||
                    definicja.kwotaKod == "10KA(KD)" ||
                    definicja.kwotaKod == "10PK(KD)" ||
                    definicja.kwotaKod == "10PP(KD)")
                {
                    // Example: KwotaPln 150 with znakMA '+' gives 150, and with znakMA '-' or null
                    // gives -150. An exception while computing the value, such as reading a null
                    // KwotaPln, leaves this side at 0 instead of stopping the posting.
                    try { vk.vDekretKwotaPLNMA = (definicja.znakMA ?? 0) == '+' ? kwota.KwotaPln : -kwota.KwotaPln; } catch { vk.vDekretKwotaPLNMA = 0; }
                    vk.vDekretKwotaWalMA = 0;
                    vk.vDekretKwotaWalRozlMA = 0;

                    try { vk.vDekretKwotaPLNWN = (definicja.znakWN ?? 0) == '+' ? kwota.KwotaPln : -kwota.KwotaPln; } catch { vk.vDekretKwotaPLNWN = 0; }
                    vk.vDekretKwotaWalWN = 0;
                    vk.vDekretKwotaWalRozlWN = 0;

                    // The third argument is null in both branches.
                    GenerujDekret(vk, definicja, null);
                }
            }
            else
            {
                // In the currency branch, PLN comes from KwotaPln and both currency fields of a
                // side come from KwotaWal, each with that side's sign.
                if (definicja.kwotaKod == "10BA(KD)" ||
                    definicja.kwotaKod == "10KA(KD)" ||
                    definicja.kwotaKod == "10PK(KD)" ||
                    definicja.kwotaKod == "10PP(KD)")
                {
                    try { vk.vDekretKwotaPLNMA = (definicja.znakMA ?? 0) == '+' ? kwota.KwotaPln : -kwota.KwotaPln; } catch { vk.vDekretKwotaPLNMA = 0; }
                    try { vk.vDekretKwotaWalMA = (definicja.znakMA ?? 0) == '+' ? kwota.KwotaWal : -kwota.KwotaWal; } catch { vk.vDekretKwotaWalMA = 0; }
                    // The settlement currency amount gets the same signed KwotaWal as
                    // vDekretKwotaWalMA.
                    try { vk.vDekretKwotaWalRozlMA = (definicja.znakMA ?? 0) == '+' ? kwota.KwotaWal : -kwota.KwotaWal; } catch { vk.vDekretKwotaWalRozlMA = 0; }

                    // Each assignment has its own try, so a failure on one field zeros only that
                    // field and the others keep their values.
                    try { vk.vDekretKwotaPLNWN = (definicja.znakWN ?? 0) == '+' ? kwota.KwotaPln : -kwota.KwotaPln; } catch { vk.vDekretKwotaPLNWN = 0; }
                    try { vk.vDekretKwotaWalWN = (definicja.znakWN ?? 0) == '+' ? kwota.KwotaWal : -kwota.KwotaWal; } catch { vk.vDekretKwotaWalWN = 0; }
                    try { vk.vDekretKwotaWalRozlWN = (definicja.znakWN ?? 0) == '+' ? kwota.KwotaWal : -kwota.KwotaWal; } catch { vk.vDekretKwotaWalRozlWN = 0; }

                    // One posting per call, as in the PLN-only branch.
                    GenerujDekret(vk, definicja, null);
                }
            }            
        }

    }
}
