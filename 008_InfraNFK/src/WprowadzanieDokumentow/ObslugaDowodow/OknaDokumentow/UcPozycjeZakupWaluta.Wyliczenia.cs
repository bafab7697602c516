/*
 * Calculates the amounts on the positions of a foreign-currency purchase document. It derives
 * currency net and VAT from currency gross, PLN amounts from currency amounts and a VAT exchange
 * rate, and the register ("R") amounts used for tax settlement. Each calculation writes into an
 * FKDokPozRow and respects the Cust...Recznie flags that mark values typed by hand, which are
 * overwritten only when nadpiszJezeliWypelniona is true. The rate lookup feeds the PLN
 * recalculation, which calls further helpers for VAT and gross, while the register routine
 * recomputes every position and pushes rounding differences onto one row per group. The remaining
 * routines renumber positions to follow the grid order while carrying their linked evidence rows,
 * test whether a position is empty, derive the VAT obligation date and period, refresh the total
 * text boxes, and create and release the note manager for the VAT-moment column.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;
using Infra.Formy;
using C1.Win.C1Input;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.NFK.Pomocnicze;
using C1.Win.C1TrueDBGrid;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    public partial class UcPozycjeZakupWaluta
    {
        #region Prywatne metody

        #region Wyliczenia wartosci w PLN NA PODSTAWIE WALUTOWYCH

        /// <summary>
        /// Wylicza kwotę netto i kwotę VAT w walucie na podstawie kwoty brutto w walucie
        /// </summary>
        /// <param name="dane"></param>
        /// <param name="nadpiszJezeliWypelniona"></param>
        private void WyliczKwoteNettoWalIVatWalWgBruttoWal(DSZakupWaluta.FKDokPozRow dane, Boolean nadpiszJezeliWypelniona)
        {
            // A null row is ignored, and neither the row nor the totals change.
            if (dane != null)
            {
                // Runs only when neither currency VAT nor currency net was typed by hand, or
                // nadpiszJezeliWypelniona allows overwriting them, and a non-empty VAT code and a
                // currency gross are present; otherwise the row is left as is.
                if ((!dane.CustVatWalRecznie || nadpiszJezeliWypelniona) && (!dane.CustNettoWalRecznie || nadpiszJezeliWypelniona) && !dane.IsPozVatNull() && !String.IsNullOrEmpty(dane.PozVat) && !dane.IsKwotaPozBruttoWalNull())
                {
                    // The rate is looked up by the opening reporting period and the row's VAT
                    // code; with no matching entry nothing is recalculated.
                    DSZakupWaluta.XTabVatRow xTabVatRow = dsZakupWaluta.XTabVat.FindByOkresOPozVat((short)okres.okresO, dane.PozVat);
                    if (xTabVatRow != null)
                    {
                        // ProcVat is a percentage, so 23 becomes 0.23; a negative rate is treated
                        // as 0, which makes net equal gross and VAT zero.
                        Decimal procVat = (xTabVatRow.ProcVat >= 0 ? (Decimal)xTabVatRow.ProcVat : 0) / 100;

                        // Net is gross divided by 1 + rate, rounded to 2 places half away from
                        // zero, and VAT is the remainder, so net + VAT equals gross exactly.
                        // Example: gross 100.00 at 23% gives 100 / 1.23 = 81.3008 → 81.30 net and
                        // 18.70 VAT.
                        dane.KwotaPozNettoWal = Math.Round(dane.KwotaPozBruttoWal / (1 + procVat), 2, MidpointRounding.AwayFromZero);
                        dane.KwotaPozVatWal = dane.KwotaPozBruttoWal - dane.KwotaPozNettoWal;

                        // Both values are now derived, so the manual flags are cleared and a later
                        // recalculation may overwrite them again.
                        dane.CustVatWalRecznie = false;
                        dane.CustNettoWalRecznie = false;

                        // The totals under the grid are refreshed only on this path, where the
                        // amounts actually changed.
                        this.WyliczIWyswietlSumy();
                    }
                }
            }
        }

        /// <summary>
        /// Wylicza wartości w PLN na podstawie wartości walutowych
        /// </summary>
        /// <param name="dane"></param>
        /// <param name="nadpiszJezeliWypelniona"></param>
        private void WyliczWartosciPLNNaPodstawieWartosciWal(DSZakupWaluta.FKDokPozRow dane, Boolean nadpiszJezeliWypelniona)
        {
            //tutaj będziemy się zajmować wszystkimi wartościami walutowymi
            if (!dane.IsSyWalVATNull() && dane.SyWalVAT == "PLN")
            {
                // For a PLN row the currency amounts are copied one to one to their PLN
                // counterparts, and a null currency amount makes the PLN one null. Each of the
                // three amounts is guarded separately by its own manual flag.
                if (!dane.CustNettoRecznie || nadpiszJezeliWypelniona)
                {
                    if (dane.IsKwotaPozNettoWalNull())
                        dane.SetKwotaPozNettoNull();
                    else
                        dane.KwotaPozNetto = dane.KwotaPozNettoWal;

                    // Clearing the flag marks the PLN value as derived, so the next change of the
                    // currency amount will overwrite it.
                    dane.CustNettoRecznie = false;
                }
                if (!dane.CustBruttoRecznie || nadpiszJezeliWypelniona)
                {
                    if (dane.IsKwotaPozBruttoWalNull())
                        dane.SetKwotaPozBruttoNull();
                    else
                        dane.KwotaPozBrutto = dane.KwotaPozBruttoWal;

                    dane.CustBruttoRecznie = false;
                }
                if (!dane.CustVatRecznie || nadpiszJezeliWypelniona)
                {
                    if (dane.IsKwotaPozVatWalNull())
                        dane.SetKwotaPozVatNull();
                    else
                        dane.KwotaPozVat = dane.KwotaPozVatWal;

                    dane.CustVatRecznie = false;
                }
            }
            else
            {
                //tutaj wartości liczymy korzystając z danych walutowych i kursu
                if (!dane.IsKwotaPozNettoWalNull() && !dane.IsKursVATNull() && dane.KursVAT != 0 && (!dane.CustNettoRecznie || nadpiszJezeliWypelniona))
                {
                    // A null JePrzeliczWalVAT is read as 0, and 0 skips the conversion entirely.
                    // Because the gross branch is an else-if, it is not tried either once the net
                    // condition held.
                    Int32 przeliczDoNetto = dane.IsJePrzeliczWalVATNull() ? 0 : dane.JePrzeliczWalVAT;
                    if (przeliczDoNetto != 0)
                    {
                        // PLN net comes from WyliczWartoscPLNWgKursu with the currency net, the
                        // rate and JePrzeliczWalVAT. VAT is then derived from net, and gross from
                        // net and VAT, in that order, because gross needs the fresh VAT.
                        dane.KwotaPozNetto = this.WyliczWartoscPLNWgKursu(dane.KwotaPozNettoWal, dane.KursVAT, przeliczDoNetto).Value;
                        dane.CustNettoRecznie = false;
                        //w takim wypadku jeszcze musimy wyliczyc kwote vat i wartość brutto
                        this.WyliczKwoteVatZNetto(dane, nadpiszJezeliWypelniona);
                        this.WyliczKwoteBruttoWgNettoIVat(dane, nadpiszJezeliWypelniona);
                    }
                }
                else if (!dane.IsKwotaPozBruttoWalNull() && !dane.IsKursVATNull() && dane.KursVAT != 0 && (!dane.CustBruttoRecznie || nadpiszJezeliWypelniona))
                {
                    // The gross path is used only when the net condition fails, for example when
                    // the currency net is empty or PLN net was typed by hand; a null or 0
                    // JePrzeliczWalVAT again skips the conversion.
                    Int32 przeliczDoBrutto = dane.IsJePrzeliczWalVATNull() ? 0 : dane.JePrzeliczWalVAT;
                    if (przeliczDoBrutto != 0)
                    {
                        dane.KwotaPozBrutto = this.WyliczWartoscPLNWgKursu(dane.KwotaPozBruttoWal, dane.KursVAT, przeliczDoBrutto).Value;
                        dane.CustBruttoRecznie = false;
                        // PLN net and VAT are then split out of the converted gross.
                        this.WyliczKwoteNettoIVatWgBrutto(dane, nadpiszJezeliWypelniona);
                    }
                }
            }
        }

        /// <summary>
        /// Wylicza kurs VAT na podstawie podanych przez użytkownika danych
        /// Dane, na podstawie których wyliczany jest kurs:
        /// okres otwarcia programu, data kursu walut VAT, oraz kod waluty.
        /// </summary>
        private void WyliczKursWalVATIWartosciPLNNaPodstawieWartosciWal(DSZakupWaluta.FKDokPozRow dane, Boolean nadpiszJezeliWypelniona)
        {
            // Nothing happens without a VAT currency and a rate date on the row, or when the rate
            // itself was typed by hand; a manual rate is not replaced here even with
            // nadpiszJezeliWypelniona.
            if (!dane.IsSyWalVATNull() && !dane.IsDataKursuTranKsiegiNull() && !dane.CustKursVATRecznie)
            {
                // When the row uses the same VAT currency and rate date as the document, the
                // cached document rate kursWalVat is reused instead of being fetched again; if
                // that cache has no value, the row is left unchanged.
                if (String.Equals(dane.SyWalVAT, this.syWalVat) && this.dataKursuWalVat.Equals(dane.DataKursuTranKsiegi))
                {
                    //jest to ta sama waluta co waluta VAT i ta sama data kursu walut
                    if (this.kursWalVat.HasValue)
                    {
                        //wylicz tylko wartość pln
                        dane.KursVAT = this.kursWalVat.Value;//zapisz kurs waluty VAT w wierszu FKDokPoz

                        // The PLN recalculation must follow the assignment of KursVAT, because it
                        // reads the rate from the row.
                        this.WyliczWartosciPLNNaPodstawieWartosciWal(dane, nadpiszJezeliWypelniona);
                    }
                }
                else if (this.rejestr != null)
                {
                    //NIE jest to ta sama waluta co waluta VAT i ta sama data kursu walut
                    //tylko wyliczanie kursu VAT jak by była to zakladka VAT
                    try
                    {
                        // Otherwise the rate is fetched for the row's currency, date and opening
                        // period, and this path runs only when a register is set. If the fetch
                        // throws, the empty catch below leaves KursVAT and the PLN amounts with
                        // their previous values.
                        Decimal kursVAT = ObsDokFunkcje.FUNUstalKursVAT(dane.SyWalVAT, dane.DataKursuTranKsiegi, this.okres.okresO);
                        dane.KursVAT = kursVAT;

                        this.WyliczWartosciPLNNaPodstawieWartosciWal(dane, nadpiszJezeliWypelniona);
                    }
                    catch { }
                }
            }
        }

        #endregion rodzaj tranzakcji

        #region Wyliczenia kwot PLN ale tylko te potrzebne do Rozliczeń podatkowych

        /// <summary>
        /// Wylicza wartości kwot dla potrzeb rozliczeń podatkowych
        /// Czyli wartości netto i vat przeliczone na VAT
        /// </summary>
        private void WyliczKwotyNettoRVatRIBruttoRDlaWszystkichPozycji()
        {
            //wylicz kwoty dla potrzeb rozliczeń podatkowych
            var pozycjeSzczegolne = this._DajWszystkiePozycje();
            // Step one gives each position its own register net, VAT and gross, rounded row by
            // row; step two below corrects the rounding per group.
            foreach (var pozycja in pozycjeSzczegolne)
            {
                // Net and VAT are computed before gross, because gross R is their sum and stays
                // null if either is null.
                this.WyliczKwoteNettoR(pozycja);
                this.WyliczKwoteVatR(pozycja);
                this.WyliczKwoteBruttoRWgNettoRIVatR(pozycja);
            }


            // Groups the OPi positions that have a known VAT rate by the pair (ProcentR, VAT
            // rate). For each group it sums the row-level net R, VAT R and plain PLN net, and
            // picks the row that absorbs rounding differences: the one with the lowest DokLpPoz,
            // or the group's first row when none matches.
            var poVatachIProcentach = (from d in pozycjeSzczegolne
                                       where _DajCzyOpiNie(d)
                                       select new
                                       {
                                           // A null ProcentR is read as 0, so such rows share a
                                           // group whose expected net R is 0.
                                           d,
                                           procR = d.IsProcentRNull() ? 0f : d.ProcentR //proc struktury, wartość będzie pusta jak nie jest struktura
                                       } into a
                                       let procVat = DajProcVatDoWyliczen(a.d)
                                       where procVat.HasValue
                                       select new
                                       {
                                           d = a.d,
                                           procR = a.procR,
                                           key = new { procR = a.procR, procVat = procVat.Value }
                                       } into a
                                       group a by a.key into grupa
                                       select new
                                       {
                                           // DefaultIfEmpty keeps Min from throwing when no row in
                                           // the group has an LP; the default value then serves as
                                           // zMinLP.
                                           grupa,
                                           zMinLP = (from g in grupa
                                                     where !g.d.IsDokLpPozNull()
                                                     select g.d.DokLpPoz).DefaultIfEmpty().Min()
                                       } into a
                                       select new
                                       {
                                           grupa = a.grupa,
                                           zMinLP = a.zMinLP,
                                           procR = a.grupa.Key.procR,
                                           procVat = a.grupa.Key.procVat,
                                           sumaNettoR = (from g in a.grupa
                                                         select g.d.IsKwotaPozNettoRNull() ? 0 : g.d.KwotaPozNettoR).Sum(),
                                           sumaVatR = (from g in a.grupa
                                                       select g.d.IsKwotaPozVatRNull() ? 0 : g.d.KwotaPozVatR).Sum(),

                                           sumaNetto = (from g in a.grupa
                                                        select g.d.IsKwotaPozNettoNull() ? 0 : g.d.KwotaPozNetto).Sum(),

                                           PierwszyWierszMinLP = (from g in a.grupa
                                                                  where !g.d.IsDokLpPozNull() && g.d.DokLpPoz == a.zMinLP
                                                                  select g.d).FirstOrDefault(),
                                           PierwszyWiersz = (from g in a.grupa
                                                             select g.d).First()
                                       }
                                  );

            // Each group is corrected on its own, so differences never move between VAT rates or
            // structure percentages.
            foreach (var podsumy in poVatachIProcentach)
            {
                //pobierz pierwszy z pozycji o takim DokLpPoz, który wystapił
                DSZakupWaluta.FKDokPozRow pierwszaPozycjaWsumieNalezyDoSumuj = podsumy.PierwszyWierszMinLP ?? podsumy.PierwszyWiersz;

                //1. wyliczam waluty netto ze struktury
                Decimal sumaNettoR = podsumy.sumaNettoR;//suma z kwot

                // ProcentR is a float and is converted to decimal before the arithmetic.
                Decimal procRW = Convert.ToDecimal(podsumy.procR);
                // Expected net R is computed once on the group's summed net and not per row, and
                // any difference goes to one row. Example: two rows of 10.01 at 50% give 5.01 each
                // (5.005 rounded away from zero), sum 10.02, while 20.02 × 50% = 10.01, so −0.01
                // is added and the chosen row ends at 5.00.
                Decimal wartoscNettoR = Math.Round(podsumy.sumaNetto * procRW / 100, 2, MidpointRounding.AwayFromZero);
                if (sumaNettoR != wartoscNettoR)
                {
                    Decimal roznicaNetto = wartoscNettoR - sumaNettoR;

                    //zrzucam róznice
                    if (!pierwszaPozycjaWsumieNalezyDoSumuj.IsKwotaPozNettoRNull())
                        pierwszaPozycjaWsumieNalezyDoSumuj.KwotaPozNettoR = pierwszaPozycjaWsumieNalezyDoSumuj.KwotaPozNettoR + roznicaNetto;
                    else
                        pierwszaPozycjaWsumieNalezyDoSumuj.KwotaPozNettoR = roznicaNetto;
                    // Gross R receives the same difference, so net R + VAT R = gross R still holds
                    // on the adjusted row; a null field simply takes the difference as its value.
                    if (!pierwszaPozycjaWsumieNalezyDoSumuj.IsKwotaPozBruttoRNull())
                        pierwszaPozycjaWsumieNalezyDoSumuj.KwotaPozBruttoR = pierwszaPozycjaWsumieNalezyDoSumuj.KwotaPozBruttoR + roznicaNetto;
                    else
                        pierwszaPozycjaWsumieNalezyDoSumuj.KwotaPozBruttoR = roznicaNetto;

                    // The corrected net sum feeds the VAT check, so VAT is based on net after its
                    // rounding adjustment.
                    sumaNettoR += roznicaNetto;
                }

                //2. wyliczam VAT ze Struktury
                Decimal wartoscVatR = Math.Round(sumaNettoR * (podsumy.procVat / 100), 2, MidpointRounding.AwayFromZero);

                // Compared with the VAT R sum taken before any adjustment; a mismatch is added to
                // both VAT R and gross R of the same chosen row.
                if (podsumy.sumaVatR != wartoscVatR)
                {
                    Decimal roznicaVat = wartoscVatR - podsumy.sumaVatR;
                    if (!pierwszaPozycjaWsumieNalezyDoSumuj.IsKwotaPozVatRNull())
                        pierwszaPozycjaWsumieNalezyDoSumuj.KwotaPozVatR = pierwszaPozycjaWsumieNalezyDoSumuj.KwotaPozVatR + roznicaVat;
                    else
                        pierwszaPozycjaWsumieNalezyDoSumuj.KwotaPozVatR = roznicaVat;

                    if (!pierwszaPozycjaWsumieNalezyDoSumuj.IsKwotaPozBruttoRNull())
                        pierwszaPozycjaWsumieNalezyDoSumuj.KwotaPozBruttoR = pierwszaPozycjaWsumieNalezyDoSumuj.KwotaPozBruttoR + roznicaVat;
                    else
                        pierwszaPozycjaWsumieNalezyDoSumuj.KwotaPozBruttoR = roznicaVat;
                }
            }
        }

        /// <summary>
        /// Wylicza Netto i Vat i Brutto walutowe (tylko te do Rozliczeń)
        /// </summary>
        private void WyliczWszystkieKwotyR(DSZakupWaluta.FKDokPozRow dane)
        {
            // Currency register amounts are computed only for the given row, in the order net,
            // VAT, gross, since gross needs the other two.
            this.WyliczKwoteNettoRWal(dane);
            this.WyliczKwoteVatRWal(dane);
            this.WyliczKwoteBruttoRWalWgNettoRWalIVatRWal(dane);
            //tak jak  podczas głownego wyliczania (kiedy jest wiele roznych VAT-ów) - wylicza Kwoty Vat do Rozliczeń
            this.WyliczKwotyNettoRVatRIBruttoRDlaWszystkichPozycji();
        }
        /// <summary>
        /// Oblicza wartość netto REJESTRU ZAKUPÓW w walucie, czyli wartość przeliczoną od wartości netto
        /// Operuje na PLN, a potem wyliczenia są w walutwie dokumentu.
        /// </summary>
        private void WyliczKwoteNettoRWal(DSZakupWaluta.FKDokPozRow dane)
        {
            if (dane != null)
            {
                // An empty currency net also empties the register value, so an earlier result is
                // not kept.
                if (!dane.IsKwotaPozNettoWalNull())
                {
                    // There are three cases: OPi rows take ProcentR percent of the net (a null
                    // ProcentR gives 0), non-taxed rows get 0, and all others copy the net
                    // unchanged. Example: 200.00 at ProcentR 75 gives 150.00.
                    if (this._DajCzyOpiNie(dane))
                    {
                        Decimal procRw = Convert.ToDecimal(dane.IsProcentRNull() ? 0 : dane.ProcentR);
                        dane.KwotaPozNettoRWal = Math.Round(dane.KwotaPozNettoWal * procRw / 100, 2, MidpointRounding.AwayFromZero);
                    }
                    else if (this._DajCzyNieOpodatkowane(dane))
                    {
                        dane.KwotaPozNettoRWal = 0;
                    }
                    else
                    {
                        dane.KwotaPozNettoRWal = dane.KwotaPozNettoWal;
                    }
                }
                else
                {
                    dane.SetKwotaPozNettoRWalNull();
                }
            }
        }

        /// <summary>
        /// Oblicza wartość Vat REJESTRU ZAKUPÓW w walucie, czyli wartość przeliczoną od wartości Vat PLN
        /// Operuje na PLN, a potem wyliczenia są w walutwie dokumentu.
        /// </summary>
        private void WyliczKwoteVatRWal(DSZakupWaluta.FKDokPozRow dane)
        {
            if (dane != null)
            {
                if (!dane.IsKwotaPozVatWalNull())
                {
                    // The same three cases as for the currency net R apply here to the currency
                    // VAT, and an empty currency VAT clears the result.
                    if (this._DajCzyOpiNie(dane))
                    {
                        Decimal procRw = Convert.ToDecimal(dane.IsProcentRNull() ? 0 : dane.ProcentR);
                        dane.KwotaPozVatRWal = Math.Round(dane.KwotaPozVatWal * procRw / 100, 2, MidpointRounding.AwayFromZero);
                    }
                    else if (this._DajCzyNieOpodatkowane(dane))
                    {
                        dane.KwotaPozVatRWal = 0;
                    }
                    else
                    {
                        dane.KwotaPozVatRWal = dane.KwotaPozVatWal;
                    }
                }
                else
                {
                    dane.SetKwotaPozVatRWalNull();
                }
            }
        }

        /// <summary>
        /// Oblicza wartość Brutto REJESTRU ZAKUPÓW w walucie, czyli wartość przeliczoną od wartości Netto R i Vat R w walucie
        /// Operuje na PLN, a potem wyliczenia są w walutwie dokumentu.
        /// </summary>
        private void WyliczKwoteBruttoRWalWgNettoRWalIVatRWal(DSZakupWaluta.FKDokPozRow dane)
        {
            if (dane != null)
            {
                if (!dane.IsKwotaPozNettoRWalNull() && !dane.IsKwotaPozVatRWalNull())
                {
                    // Gross R is net R + VAT R whenever the row is OPi or _DajCzyNieOpodatkowane
                    // returns false; only a non-OPi row for which it returns true gets 0. A null
                    // net R or VAT R makes the gross null.
                    Boolean czyOpodatkowane = this._DajCzyOpiNie(dane);
                    Boolean czyNieOpodatkowane = !this._DajCzyNieOpodatkowane(dane);
                    if (czyOpodatkowane || czyNieOpodatkowane)
                    {
                        dane.KwotaPozBruttoRWal = dane.KwotaPozNettoRWal + dane.KwotaPozVatRWal;
                    }
                    else
                    {
                        dane.KwotaPozBruttoRWal = 0;
                    }
                }
                else
                {
                    dane.SetKwotaPozBruttoRWalNull();
                }
            }
        }


        /// <summary>
        /// Oblicza wartość netto REJESTRU ZAKUPÓW, czyli wartość przeliczoną od wartości netto
        /// Operuje na PLN
        /// </summary>
        private void WyliczKwoteNettoR(DSZakupWaluta.FKDokPozRow dane)
        {
            if (dane != null)
            {
                if (!dane.IsKwotaPozNettoNull())
                {
                    // Same rule as for the currency net R but on PLN net; the result feeds the
                    // group correction, which may later shift it by a rounding difference.
                    if (this._DajCzyOpiNie(dane))
                    {
                        //jest OPi trzeba podawac to co podał użytkownik w opcji z listy rozwijanej R,U
                        Decimal procRw = Convert.ToDecimal(dane.IsProcentRNull() ? 0 : dane.ProcentR);
                        dane.KwotaPozNettoR = Math.Round(dane.KwotaPozNetto * procRw / 100, 2, MidpointRounding.AwayFromZero);
                    }
                    else if (this._DajCzyNieOpodatkowane(dane))
                    {
                        dane.KwotaPozNettoR = 0;
                    }
                    else
                    {
                        dane.KwotaPozNettoR = dane.KwotaPozNetto;
                    }
                }
                else
                {
                    dane.SetKwotaPozNettoRNull();
                }
            }
        }
        /// <summary>
        /// Oblicza wartość Vat REJESTRU ZAKUPÓW, czyli wartość przeliczoną od wartości Vat PLN
        /// Operuje na PLN, a potem wyliczenia są w walutwie dokumentu.
        /// </summary>
        private void WyliczKwoteVatR(DSZakupWaluta.FKDokPozRow dane)
        {
            if (dane != null)
            {
                if (!dane.IsKwotaPozVatNull())
                {
                    // As with net R, the percentage is rounded per row; the per-group rounding
                    // difference is added later to a single row.
                    if (this._DajCzyOpiNie(dane))
                    {
                        //jest OPi trzeba podawac to co podał użytkownik w opcji z listy rozwijanej R,U
                        Decimal procRw = Convert.ToDecimal(dane.IsProcentRNull() ? 0 : dane.ProcentR);
                        dane.KwotaPozVatR = Math.Round(dane.KwotaPozVat * procRw / 100, 2, MidpointRounding.AwayFromZero);
                    }
                    else if (this._DajCzyNieOpodatkowane(dane))
                    {
                        dane.KwotaPozVatR = 0;
                    }
                    else
                    {
                        dane.KwotaPozVatR = dane.KwotaPozVat;
                    }
                }
                else
                {
                    dane.SetKwotaPozVatRNull();
                }
            }
        }
        /// <summary>
        /// Oblicza wartość Brutto REJESTRU ZAKUPÓW, czyli wartość przeliczoną od wartości Netto R i Vat R 
        /// Operuje na PLN, a potem wyliczenia są w walutwie dokumentu.
        /// </summary>
        private void WyliczKwoteBruttoRWgNettoRIVatR(DSZakupWaluta.FKDokPozRow dane)
        {
            if (dane != null)
            {
                if (!dane.IsKwotaPozNettoRNull() && !dane.IsKwotaPozVatRNull())
                {
                    // Same decision as for the currency gross R. In the group routine this runs
                    // before the correction, which then adds both differences to gross R directly
                    // instead of calling this method again.
                    Boolean czyOpodatkowane = this._DajCzyOpiNie(dane);
                    Boolean czyNieOpodatkowane = !this._DajCzyNieOpodatkowane(dane);
                    if (czyOpodatkowane || czyNieOpodatkowane)
                    {
                        dane.KwotaPozBruttoR = dane.KwotaPozNettoR + dane.KwotaPozVatR;
                    }
                    else
                    {
                        dane.KwotaPozBruttoR = 0;
                    }
                }
                else
                {
                    dane.SetKwotaPozBruttoRNull();
                }
            }
        }

        #endregion rejestr zakupów

        /// <summary>
        /// LP będą pasowały do kolejności w tabeli c1FlexGrid
        /// </summary>
        private void PonumerujPozycjeVAT()
        {
            //usuwam bierzace puste pozycje
            for (Int32 i = this.dsZakupWaluta.FKDokPozObEw.Count - 1; i >= 0; i--)
            {
                // Walks backwards so removing a row does not shift the indexes still to be
                // visited. An evidence row is dropped when no position carries its DokLpPoz any
                // more.
                DSZakupWaluta.FKDokPozObEwRow obiektRow = this.dsZakupWaluta.FKDokPozObEw[i];
                if (!this.dsZakupWaluta.FKDokPoz.Any(d => !d.IsDokLpPozNull() && d.DokLpPoz == obiektRow.DokLpPoz))
                    this.dsZakupWaluta.FKDokPozObEw.RemoveFKDokPozObEwRow(obiektRow);
            }
            // AcceptChanges makes the removals final, so the deleted rows leave the table before
            // the lookup is built; it also commits every other pending change in FKDokPozObEw.
            this.dsZakupWaluta.FKDokPozObEw.AcceptChanges();

            //numeruję
            Int16 lpPoz = 1;
            // The lookup is built from the old LP values before any renumbering and is
            // materialised. Evidence rows renumbered in an earlier step are therefore not picked
            // up again when a later position's old LP equals a new number.
            var obiektyWgLp = this.dsZakupWaluta.FKDokPozObEw.Where(d => !d.IsDokLpPozNull()).ToLookup(d => (Int32)d.DokLpPoz);
            // Fixed rows are headers, so numbering starts at the first data row and follows the
            // visual order of the grid.
            for (Int32 i = dgPozycje.Rows.Fixed; i < dgPozycje.Rows.Count; i++)
            {
                // Grid rows with no position behind them are skipped and do not use up a number.
                DSZakupWaluta.FKDokPozRow pozycjaRow = this.DajDaneZGrida(i);

                if (pozycjaRow != null)
                {
                    Int32? numerPrzed = pozycjaRow.IsDokLpPozNull() ? new Int32?() : (Int32?)pozycjaRow.DokLpPoz;
                    // A position without an LP simply receives the next number, since no evidence
                    // rows can be linked to it.
                    if (numerPrzed.HasValue)
                    {
                        //brak zdefiniowania LP nie powstaje ewidencja, zatem tu sie nie da nic zmienic. 
                        //lecz pole lp jest obowiazkowe aby je zdefiniować
                        foreach (DSZakupWaluta.FKDokPozObEwRow obiektRow in obiektyWgLp[numerPrzed.Value].ToArray())
                        {
                            obiektRow.DokLpPoz = lpPoz;
                        }
                    }

                    // Example: grid rows with old LPs 3 and 1 become 1 and 2, and the evidence
                    // rows formerly under LP 3 now point to LP 1.
                    pozycjaRow.DokLpPoz = lpPoz;
                    lpPoz++;
                }
            }
        }

        /// <summary>
        /// Sprawdza czy dana pozycja jest pusta
        /// </summary>
        private Boolean CzyPozycjaPusta(DSZakupWaluta.FKDokPozRow pozycjaRow)
        {
            // A row counts as empty until some qualifying column holds a value. A column qualifies
            // when it is visible, editable, named and has no UserData, and is not one of the
            // excluded system-filled or read-only columns; LP is excluded too, so a row holding
            // only an LP is still empty.
            Boolean pusta = true;
            for (Int32 i = dgPozycje.Cols.Fixed; i < dgPozycje.Cols.Count; i++)
            {
                Column kol = dgPozycje.Cols[i];
                if (kol.Visible && kol.AllowEditing && !String.IsNullOrEmpty(kol.Name) && kol.Name != this.dsZakupWaluta.FKDokPoz.DokLpPozColumn.ColumnName &&
                    kol.Name != this.KolumnaRokMcVat && //to jest kolumna obliczeniowa rok miesiac VAT
                    kol.Name != this.dsZakupWaluta.FKDokPoz.SyFunKwVatColumn.ColumnName && //to jest moment VAT, który jest wypełniany przez system
                    kol.Name != this.dsZakupWaluta.FKDokPoz.DataObVatColumn.ColumnName && //to jest data powstania obowizku vat ona nei jest zmienna tylko pochodna
                    kol.Name != this.dsZakupWaluta.FKDokPoz.SyWalVATColumn.ColumnName && //to jest pole ReadOnly
                    kol.Name != this.dsZakupWaluta.FKDokPoz.DataKursuTranKsiegiColumn.ColumnName && //to jest pole ReadOnly
                    kol.Name != this.dsZakupWaluta.FKDokPoz.KursVATColumn.ColumnName && //to jest pole ReadOnly
                    kol.Name != this.dsZakupWaluta.FKDokPoz.ProcentRColumn.ColumnName && //to jest pole ReadOnly
                    kol.UserData == null && !pozycjaRow.IsNull(kol.Name))
                {
                    // A non-string value counts as soon as it is not null, while a string must
                    // also be non-empty; the first such value ends the loop.
                    if (this.dsZakupWaluta.FKDokPoz.Columns[kol.Name].DataType != typeof(String) || !String.IsNullOrEmpty((String)pozycjaRow[kol.Name]))
                    {
                        pusta = false;
                        break;
                    }
                }
            }

            return pusta;
        }

        /// <summary>
        /// Builds the VAT-moment description from the two name parts of the matching FKFunKwVat
        /// entry, joined by a space; a null row, an unset code or a code not found in dsMoment
        /// gives an empty string.
        /// </summary>
        private String DajOpisMomentVatPozycji(DSZakupWaluta.FKDokPozRow dane)
        {
            String opis = "";
            if (dane != null && !dane.IsSyFunKwVatNull())
            {
                DSOknoDokumentu.FKFunKwVatRow row = this.dsMoment.FKFunKwVat.FindBySyFunKwVat(dane.SyFunKwVat);
                if (row != null)
                {
                    opis = row.NzFunkcji1 + " " + row.NzFunkcji2;
                }
            }
            return opis;
        }

        /// <summary>
        /// Derives the VAT obligation date and the VAT year and month for a position and writes
        /// them to the row, setting each one to null when the result has no value.
        /// </summary>
        private void WyliczWartoscDataZobVat(DSZakupWaluta.FKDokPozRow dane)
        {
            try
            {
                FKOkresySprawozdawcze okresSprawozdawczy = FKOkresySprawozdawcze.DajObiekt(this.okres.okresO, this.okres.rok, this.okres.mies);
                DateTime? dataVATInna;
                String syFunkInna;
                // When VAT follows the invoice per position (a null setting is treated as false),
                // the row's own obligation date and VAT-moment code are used, and an unset code
                // becomes an empty string. Otherwise the document-level date and moment are used,
                // and an unset moment gives null.
                if (this.czyVatNaPodstawieFaktury ?? false)
                {
                    dataVATInna = dane.IsDataObVatNull() ? new DateTime?() : dane.DataObVat;
                    syFunkInna = dane.IsSyFunKwVatNull() ? "" : dane.SyFunKwVat;
                }
                else
                {
                    dataVATInna = this.dataObVat;
                    syFunkInna = this.momentPowstaniaObVat == null ? null : this.momentPowstaniaObVat.syFunKwVat;
                }
                // The document dates, the reporting period for the opening period, year and month,
                // and the register kind all go into the calculation, with two arguments passed as
                // null.
                FUNUstalOkresVat wynikVatu = ObsDokFunkcje.FUNUstalOkresVat(this.dataWystawienia,
                    this.terminZaplaty,
                    null,
                    this.dataDostawy,
                    null,
                    this.dataWplywu,
                    dataVATInna,
                    okresSprawozdawczy,
                    this.rejestr.rdRejestru,
                    syFunkInna);
                //i od razu ustawiam wartości
                if (wynikVatu.DataObVatNaliczony.HasValue)
                    dane.DataObVat = wynikVatu.DataObVatNaliczony.Value;
                else
                    dane.SetDataObVatNull();
                // The year and month are narrowed to Int16 to fit the row columns.
                if (wynikVatu.RokVatNaliczony.HasValue)
                    dane.RokVat = (Int16)wynikVatu.RokVatNaliczony.Value;
                else
                    dane.SetRokVatNull();
                if (wynikVatu.MiesiacVatNaliczony.HasValue)
                    dane.MiesiacVat = (Int16)wynikVatu.MiesiacVatNaliczony.Value;
                else
                    dane.SetMiesiacVatNull();
            }
            catch (Exception) { }//nie będę tu męczyl nikogo (w tym komend) komunikatami, że wywaliło wyjątek
        }

        /// <summary>
        /// Wylicza i wyswietla sumy
        /// </summary>
        private void WyliczIWyswietlSumy()
        {
            // _WyliczSumy yields totals per currency code, and the entry with an empty code holds
            // the PLN totals shown in the first row of boxes.
            NettoVatBrutto[] sumy = this._WyliczSumy();

            NettoVatBrutto sumaPLN = sumy.FirstOrDefault(s => String.IsNullOrEmpty(s.SyWaluty));
            if (sumaPLN != null)
            {
                // N2 formats with two decimals and the group separators of the current culture.
                this.txtRazemNetto.Text = sumaPLN.Netto.ToString("N2");
                this.txtRazemVAT.Text = sumaPLN.Vat.ToString("N2");
                this.txtRazemBrutto.Text = sumaPLN.Brutto.ToString("N2");
            }
            else
            {
                this.txtRazemNetto.Text = String.Empty;
                this.txtRazemVAT.Text = String.Empty;
                this.txtRazemBrutto.Text = String.Empty;
            }

            //teraz walutowy
            String sywaluty_1 = null, sywaluty_2 = null; //bo może być podwójna waluta
            // With a foreign VAT currency, the currency row shows that currency and a second row
            // shows the entry coded PLN; otherwise only one currency row is used and it shows
            // syWalVat as it is.
            if (!String.IsNullOrEmpty(this.syWalVat) && this.syWalVat != "PLN")
            {
                sywaluty_1 = this.syWalVat;
                sywaluty_2 = "PLN";
            }
            else
            {
                sywaluty_1 = this.syWalVat;
            }

            //ustawiam pierwszy z wierszy
            if (sywaluty_1 != null)
            {
                this.lblOpisSumaWal.Text = sywaluty_1 + ":";
                NettoVatBrutto sumaWal = sumy.FirstOrDefault(s => s.SyWaluty == sywaluty_1);
                if (sumaWal != null)
                {
                    this.txtRazemNettoWal.Text = sumaWal.Netto.ToString("N2");
                    this.txtRazemVATWal.Text = sumaWal.Vat.ToString("N2");
                    this.txtRazemBruttoWal.Text = sumaWal.Brutto.ToString("N2");
                }
                else
                {
                    this.txtRazemNettoWal.Text = String.Empty;
                    this.txtRazemVATWal.Text = String.Empty;
                    this.txtRazemBruttoWal.Text = String.Empty;
                }
            }
            else
            {
                // When no VAT currency is known, only the label is reset and the currency boxes
                // keep their previous text.
                lblOpisSumaWal.Text = "WAL:";
            }

            //ustawiam drugi wiersz
            if (sywaluty_2 != null)
            {
                NettoVatBrutto sumaWal2 = sumy.FirstOrDefault(s => s.SyWaluty == sywaluty_2);
                if (sumaWal2 != null)
                {
                    // The second panel is shown only if a total coded PLN exists, and it is hidden
                    // whenever there is no second currency.
                    this.pnlSumy2.Visible = true;
                    this.lblOpisSumaWal2.Text = sywaluty_2 + ":";
                    this.txtRazemNettoWal2.Text = sumaWal2.Netto.ToString("N2");
                    this.txtRazemVATWal2.Text = sumaWal2.Vat.ToString("N2");
                    this.txtRazemBruttoWal2.Text = sumaWal2.Brutto.ToString("N2");
                }
                else
                {
                    this.pnlSumy2.Visible = false;

                    this.txtRazemNettoWal2.Text = String.Empty;
                    this.txtRazemVATWal2.Text = String.Empty;
                    this.txtRazemBruttoWal2.Text = String.Empty;
                }
            }
            else
            {
                this.pnlSumy2.Visible = false;
            }
        }

        /// <summary>
        /// Releases the note manager and clears the field. DodajCellNoteManagery overwrites the
        /// field without disposing an earlier manager, so this should run first when the manager is
        /// rebuilt.
        /// </summary>
        private void ZwolnijCellNoteManagery()
        {
            this.ZwolnijCellNoteManagera(this.cnmMomentVat);
            this.cnmMomentVat = null;
        }
        private void ZwolnijCellNoteManagera(CellNoteManager manager)
        {
            if (manager != null)
            {
                // The manager is disabled before it is disposed; a null manager is ignored, so a
                // second call through ZwolnijCellNoteManagery does nothing.
                manager.Enabled = false;
                manager.Dispose();
            }
        }

        /// <summary>
        /// Dodaje CellNoteManagery i tworzy je
        /// </summary>
        private void DodajCellNoteManagery()
        {
            // The manager is attached to the positions grid and receives, by name, the description
            // column and the VAT-moment code column; empty notes are not shown.
            this.cnmMomentVat = new CellNoteManager(this.dgPozycje, this.dsZakupWaluta.FKDokPoz.CustMomentVatOpisColumn.ColumnName, this.dsZakupWaluta.FKDokPoz.SyFunKwVatColumn.ColumnName);
            this.cnmMomentVat.PokazPusteNotatki = false;
        }
        #endregion
    }
}
