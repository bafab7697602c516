using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using System.Data;
using C1.Win.C1FlexGrid;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    /// <summary>
    /// Kontrolka sk³aduj¹ca siê z datagridu i toolbara s³u¿¹ego do edytowania pozycji w dokumentach
    /// na podstawie ksiêgi vatowej, z wartoœciami w walutach obcych.
    /// </summary>
    public partial class UcPozycjeZakupWalutaVatNaleznyINaliczony : UserControl
    {
        #region Funkcje Pomocnicze
        /// <summary>
        /// Pobiera procent VAT do wyliczeñ z danych pozycji.
        /// </summary>
        /// <param name="dane">Obiekt danych pozycji, dla którego wyszukaæ odpowiedni obiekt z tabeli procentów VAT i zwróciæ jego procent.</param>
        /// <returns>Procent VAT lub null jeli nie znaleziono.</returns>
        private decimal? DajProcVatDoWyliczen(DSZakupWaluta.FKDokPozRow dane)
        {
            decimal? pr = null;
            if (dane != null && !dane.IsPozVatNull() && !string.IsNullOrEmpty(dane.PozVat))
            {
                var wierszTabelka = dsZakupWaluta.XTabVat.FindByOkresOPozVat(Convert.ToInt16(okres.okresO), dane.PozVat);
                if (wierszTabelka != null)
                    pr = (wierszTabelka.ProcVat >= 0) ? (decimal)wierszTabelka.ProcVat : 0;
            }
            return pr;
        }

        /// <summary>
        /// Wylicza kwotê brutto pozycji wg posiadanhych kwot netto oraz kwot VAT.
        /// <para>Chyba ¿e u¿ytkownik wprowadzi³ rêcznie kwotê brutto. W tym przypadku nic nie wylicza.</para>
        /// </summary>
        /// <param name="dane">Dane pozycji do modyfikacji.</param>
        /// <param name="nadpiszJezeliWypelniona">Czy nadpisaæ wczeœniej wprowadzon¹ kwotê brutto.</param>
        private void WyliczKwoteBruttoWgNettoIVat(DSZakupWaluta.FKDokPozRow dane, bool nadpiszJezeliWypelniona)
        {
            // Gross is only written when both net and VAT are present. After it is written, the
            // manual flag is cleared, so later recalculations may overwrite it again.
            if (dane != null && (!dane.CustBruttoRecznie || nadpiszJezeliWypelniona) && !dane.IsKwotaPozNettoNull() && !dane.IsKwotaPozVatNull())
            {
                dane.KwotaPozBrutto = dane.KwotaPozNetto + dane.KwotaPozVat;
                dane.CustBruttoRecznie = false;
                WyliczIWyswietlSumy();
            }
        }



        /// <summary>
        /// Wylicza kwotê VAT pozycji w walucie wg posiadanhych kwot netto oraz procentu VAT.
        /// <para>Chyba ¿e u¿ytkownik wprowadzi³ rêcznie kwotê VAT. W tym odpowiedniej kwoty nie liczy.</para>
        /// </summary>
        /// <param name="dane">Dane pozycji do modyfikacji.</param>
        /// <param name="nadpiszJezeliWypelniona">Czy nadpisaæ wczeœniej wprowadzon¹ kwotê VAT.</param>
        private void WyliczKwoteVatWalZNettoWal(DSZakupWaluta.FKDokPozRow dane, bool nadpiszJezeliWypelniona)
        {
            if (dane != null && (!dane.CustVatWalRecznie || nadpiszJezeliWypelniona) && !dane.IsPozVatNull()
                && !string.IsNullOrEmpty(dane.PozVat) && !dane.IsKwotaPozNettoWalNull())
            {
                var tabelkaWiersz = dsZakupWaluta.XTabVat.FindByOkresOPozVat(Convert.ToInt16(okres.okresO), dane.PozVat);
                if (tabelkaWiersz != null)
                {
                    decimal pr = (tabelkaWiersz.ProcVat >= 0) ? (decimal)tabelkaWiersz.ProcVat : 0;
                    // A negative rate from the table counts as 0. The result is rounded to 2
                    // places away from zero, so 10.05 at 5% gives 0.5025, which rounds to 0.50.
                    dane.KwotaPozVatWal = Math.Round(dane.KwotaPozNettoWal * (pr / 100), 2, MidpointRounding.AwayFromZero);
                    dane.CustVatWalRecznie = false;
                    WyliczIWyswietlSumy();
                }
            }
        }

        /// <summary>
        /// Wylicza kwotê brutto pozycji w walucie na podstawie waluotwych kwot netto i VAT.
        /// </summary>
        /// <param name="dane">Dane pozycji do modyfikacji.</param>
        /// <param name="nadpiszJezeliWypelniona">Czy nadpisaæ wczeœniej wprowadzon¹ kwotê brutto.</param>
        private void WyliczKwoteBruttoWalWgNettoWalIVatWal(DSZakupWaluta.FKDokPozRow dane, bool nadpiszJezeliWypelniona)
        {
            if (dane != null && (!dane.CustBruttoWalRecznie || nadpiszJezeliWypelniona) && !dane.IsKwotaPozNettoWalNull() && !dane.IsKwotaPozVatWalNull())
            {
                dane.KwotaPozBruttoWal = dane.KwotaPozNettoWal + dane.KwotaPozVatWal;
                dane.CustBruttoWalRecznie = false;
                WyliczIWyswietlSumy();
            }
        }

        /// <summary>
        /// Wylicza kwotê VAT pozycji w walucie oraz kwotê portzycji netto w walucie na podstawie wprowadzonych uprzenio kwot brutto.
        /// </summary>
        /// <param name="dane">Dane pozycji do modyfikacji.</param>
        /// <param name="nadpiszJezeliWypelniona">Czy nadpisaæ wczeœniej wprowadzony kwoty netto i VAT, jeli wprowadzone.</param>
        private void WyliczKwoteNettoWalIVatWalWgBruttoWal(DSZakupWaluta.FKDokPozRow dane, bool nadpiszJezeliWypelniona)
        {
            // Both the net and the VAT amount are overwritten here, so the step is skipped when
            // either was entered by hand, unless overwriting is forced.
            if (dane != null
                && (!dane.CustVatWalRecznie || nadpiszJezeliWypelniona)
                && (!dane.CustNettoWalRecznie || nadpiszJezeliWypelniona)
                && !dane.IsPozVatNull()
                && !string.IsNullOrEmpty(dane.PozVat)
                && !dane.IsKwotaPozBruttoWalNull())
            {
                var tabelkaWiersz = dsZakupWaluta.XTabVat.FindByOkresOPozVat(Convert.ToInt16(okres.okresO), dane.PozVat);
                if (tabelkaWiersz != null)
                {
                    decimal pr = ((tabelkaWiersz.ProcVat >= 0) ? (decimal)tabelkaWiersz.ProcVat : 0) / 100;
                    // Net is taken out of the gross amount and rounded, and VAT is whatever is
                    // left. This way net plus VAT always equals gross exactly. Example: 123.00
                    // gross at 23% gives 100.00 net and 23.00 VAT, and 100.00 gross gives 81.30
                    // net and 18.70 VAT.
                    dane.KwotaPozNettoWal = Math.Round(dane.KwotaPozBruttoWal / (1 + pr), 2, MidpointRounding.AwayFromZero);
                    dane.KwotaPozVatWal = dane.KwotaPozBruttoWal - dane.KwotaPozNettoWal;
                    dane.CustVatWalRecznie = false;
                    dane.CustNettoWalRecznie = false;
                    WyliczIWyswietlSumy();
                }
            }
        }

        /// <summary>
        /// Stosuje wyliczenia wartoœci w PLN oraz VAT na podstawie wprowadzonych wartoœci walut obcych bie¿¹cych w wierszu.
        /// <para>W przypadku, gdy waluta nie jest PLN, wylicza odpowiedni¹ wartoœæ w PLN wg kursu VAT.</para>
        /// </summary>
        /// <param name="dane">Obiekt danych pozycji w dokumencie.</param>
        /// <param name="nadpiszJezeliWypelniona">Czy nadpisaæ wartoœæ kolumny jeœli jest wypenione rêcznie.</param>
        private void WyliczWartosciPLNNaPodstawieWartosciWal(DSZakupWaluta.FKDokPozRow dane, bool nadpiszJezeliWypelniona)
        {
            // For a row already in the local currency, each amount is copied one to one and no
            // rate is used. A missing foreign amount clears the local one as well. Each column
            // keeps its manual flag on its own.
            if (!dane.IsSyWalVATNull() && dane.SyWalVAT == "PLN")
            {
                if (!dane.CustNettoRecznie || nadpiszJezeliWypelniona)
                {
                    if (dane.IsKwotaPozNettoWalNull())
                        dane.SetKwotaPozNettoNull();
                    else
                        dane.KwotaPozNetto = dane.KwotaPozNettoWal;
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
                // Net takes precedence over gross. Gross is only converted when net cannot be,
                // because the net amount, the rate or a nonzero rate is missing, or because net
                // was entered by hand. A zero rate or a missing conversion value means nothing is
                // converted.
                if (!(dane.IsKwotaPozNettoWalNull() || dane.IsKursVATNull()
                      || dane.KursVAT == 0) && (!dane.CustNettoRecznie || nadpiszJezeliWypelniona))
                {
                    // The conversion value is passed on with the rate. When it is zero or missing,
                    // conversion is skipped, and the helper's result is never read as null here.
                    var przlVat = dane.IsJePrzeliczWalVATNull() ? 0 : dane.JePrzeliczWalVAT;
                    if (przlVat != 0)
                    {
                        dane.KwotaPozNetto = WyliczWartoscPLNWgKursu(dane.KwotaPozNettoWal, dane.KursVAT, przlVat).Value;
                        dane.CustNettoRecznie = false;
                        // VAT comes from the new net amount first, and only then the gross from
                        // both. Reversing the two calls would compute the gross from an older VAT
                        // amount.
                        WyliczKwoteVatZNetto(dane, nadpiszJezeliWypelniona);
                        WyliczKwoteBruttoWgNettoIVat(dane, nadpiszJezeliWypelniona);
                    }
                }
                else if (!(dane.IsKwotaPozBruttoWalNull() || dane.IsKursVATNull()
                      || dane.KursVAT == 0) && (!dane.CustBruttoRecznie || nadpiszJezeliWypelniona))
                {
                    var przlVat = dane.IsJePrzeliczWalVATNull() ? 0 : dane.JePrzeliczWalVAT;
                    if (przlVat != 0)
                    {
                        dane.KwotaPozBrutto = WyliczWartoscPLNWgKursu(dane.KwotaPozBruttoWal, dane.KursVAT, przlVat).Value;
                        dane.CustBruttoRecznie = false;
                        WyliczKwoteNettoIVatWgBrutto(dane, nadpiszJezeliWypelniona);
                    }
                }
            }
        }

        /// <summary>
        /// Stosuje wyliczenia kursu VAT na podstawie wprowadzonych wartoœci walut obcych bie¿¹cych w wierszu.
        /// <para>W przypadku, gdy waluta nie jest PLN, pobiera kurs VAT z kursów walut wskazanych dla bie¿¹cego wiersza.</para>
        /// </summary>
        /// <param name="dane">Obiekt danych pozycji w dokumencie.</param>
        /// <param name="nadpiszJezeliWypelniona">Czy nadpisaæ wartoœæ kursu VAT.</param>
        private void WyliczKursWalVATIWartosciPLNNaPodstawieWartosciWal(DSZakupWaluta.FKDokPozRow dane, bool nadpiszJezeliWypelniona)
        {
            // A rate entered by hand is never replaced, whatever the value of
            // nadpiszJezeliWypelniona.
            if (!dane.IsSyWalVATNull() && !dane.IsDataKursuTranKsiegiNull() && !dane.CustKursVATRecznie)
            {
                // When the currency and the date match the cached header values, the cached rate
                // is used without a lookup. A cached null rate leaves the row unchanged.
                if (String.Equals(dane.SyWalVAT, syWalVat) && dataKursuWalVat.Equals(dane.DataKursuTranKsiegi))
                {
                    if (kursWalVat != null)
                    {
                        dane.KursVAT = kursWalVat.Value;
                        WyliczWartosciPLNNaPodstawieWartosciWal(dane, nadpiszJezeliWypelniona);
                    }
                        
                }
                else if (rejestr != null)
                {
                    // A failed rate lookup leaves the rate and the amounts as they were, and no
                    // error reaches the user.
                    try
                    {
                        var kurs = ObsDokFunkcje.FUNUstalKursVAT(dane.SyWalVAT, dane.DataKursuTranKsiegi, okres.okresO);
                        dane.KursVAT = kurs;
                        WyliczWartosciPLNNaPodstawieWartosciWal(dane, nadpiszJezeliWypelniona);
                    }
                    catch {}
                }
            }
        }


        /// <summary>
        /// Stosuje wyliczenia wartoœci w PLN oraz VAT rejestru na podstawie wprowadzonych wartoœci walut
        /// obcych bie¿¹cych w wierszu dla wszystkich pozycji. 
        /// <para>Algorytm wylicza wartoœci kolejnych kwot rejestru na podstawie sumy poprzednich kwot pozycji z ró¿nymi procentami VAT w PLN.</para>
        /// </summary>
        private void WyliczKwotyNettoRVatRIBruttoRDlaWszystkichPozycji()
        {
            // Per-row amounts are recomputed first, and the group sums and corrections below are
            // based on them. Calling this twice gives the same result, because the per-row step
            // starts again from the source amounts.
            var przemapowanePozycje = _DajWszystkiePozycje();
            foreach (var pozycja in przemapowanePozycje)
            {
                WyliczKwoteNettoR(pozycja);
                WyliczKwoteVatR(pozycja);
                WyliczKwoteBruttoRWgNettoRIVatR(pozycja);
            }
            // Only rows that pass _DajCzyOpiNie and have a VAT rate found for the current period
            // are corrected. Rows with no rate are left with their own per-row amounts. A missing
            // deduction percentage counts as 0, so such rows share a group.
            var grupowanie = przemapowanePozycje.Where(d => _DajCzyOpiNie(d)).Select(d => new { d, procR = (d.IsProcentRNull()) ? 0 : d.ProcentR })
                .Select(a => new { a, procVat = DajProcVatDoWyliczen(a.d) }).Where(a => a.procVat != null)
                .GroupBy(a => new { a.a.procR, procVat = a.procVat.Value }, a => a.a.d)
                .Select(grupa => new
                {
                    grupa,
                    lp = grupa.Min(g => (g.IsDokLpPozNull()) ? (Int16?)null : g.DokLpPoz) ?? 0
                });
            // Each group collects rows with the same deduction percentage and VAT rate. Summing
            // the per-row rounded amounts can drift from the percentage of the group total, so the
            // difference is pushed onto one row. Example: three rows of 10.01 net at 50% give 5.01
            // each, summing to 15.03, while 50% of 30.03 is 15.02 after rounding away from zero.
            // The first row then gets -0.01.
            foreach (var grupa in grupowanie.Select(a => new
                {
                    ProcentR = a.grupa.Key.procR,
                    ProcVat = a.grupa.Key.procVat,
                    SumaNettoR = a.grupa.Sum(g => (g.IsKwotaPozNettoRNull()) ? 0 : g.KwotaPozNettoR),
                    SumaVatR = a.grupa.Sum(g => (g.IsKwotaPozVatRNull()) ? 0 : g.KwotaPozVatR),
                    SumaNetto = a.grupa.Sum(g => (g.IsKwotaPozNettoNull()) ? 0 : g.KwotaPozNetto),
                    PierwszyWierszMinLP = a.grupa.FirstOrDefault(g => !g.IsDokLpPozNull() && g.DokLpPoz == a.lp),
                    PierwszyWiersz = a.grupa.First()
                }))
            {
                // The row with the lowest position number gets the correction. When no row has a
                // number, the first row of the group is used instead, so the correction always
                // lands on a row of the group.
                DSZakupWaluta.FKDokPozRow pierwszy = (grupa.PierwszyWierszMinLP ?? grupa.PierwszyWiersz);
                Decimal sNettoR = grupa.SumaNettoR;
                Decimal proR = Convert.ToDecimal(grupa.ProcentR);
                Decimal ppsR = Math.Round(grupa.SumaNetto * proR / 100, 2, MidpointRounding.AwayFromZero);
                if (sNettoR != ppsR)
                {
                    // The net correction is added to the running sum before the VAT is worked out,
                    // so the group VAT comes from the corrected net and not from the drifted sum.
                    var diff = (ppsR - sNettoR);
                    if (!pierwszy.IsKwotaPozNettoRNull())
                        pierwszy.KwotaPozNettoR += diff;
                    else
                        pierwszy.KwotaPozNettoR = diff;
                    if (!pierwszy.IsKwotaPozBruttoRNull())
                        pierwszy.KwotaPozBruttoR += diff;
                    else
                        pierwszy.KwotaPozBruttoR = diff;
                    sNettoR += diff;
                }
                // Group VAT is the corrected net sum times the group VAT rate, rounded to 2 places
                // away from zero. Example: 15.02 at 23% gives 3.4546, which rounds to 3.45.
                Decimal svp = Math.Round(sNettoR * (grupa.ProcVat / 100), 2, MidpointRounding.AwayFromZero);
                if (grupa.SumaVatR != svp)
                {
                    var diff = (svp - grupa.SumaVatR);
                    if (!pierwszy.IsKwotaPozVatRNull())
                        pierwszy.KwotaPozVatR += diff;
                    else
                        pierwszy.KwotaPozVatR = diff;

                    // Gross is shifted by the same VAT difference so that net plus VAT equals
                    // gross again on the corrected row. The net correction made above was already
                    // added to gross.
                    if (!pierwszy.IsKwotaPozBruttoRNull())
                        pierwszy.KwotaPozBruttoR += diff;
                    else
                        pierwszy.KwotaPozBruttoR = diff;
                }
            }
        }

        /// <summary>
        /// Stosuje wyliczenia wartoœci w PLN oraz VAT rejestru na podstawie wprowadzonych wartoœci walut
        /// obcych bie¿¹cych w wierszu dla wszystkich pozycji.
        /// </summary>
        /// <param name="dane">Obiekt danych pozycji w dokumencie.</param>
        private void WyliczWszystkieKwotyR(DSZakupWaluta.FKDokPozRow dane)
        {
            WyliczKwoteNettoRWal(dane);
            WyliczKwoteVatRWal(dane);
            WyliczKwoteBruttoRWalWgNettoRWalIVatRWal(dane);
            // The register foreign-currency amounts are computed for this row only, while the
            // register local amounts are recomputed for every row. Each group correction depends
            // on the other rows of the same group.
            WyliczKwotyNettoRVatRIBruttoRDlaWszystkichPozycji();
        }

        /// <summary>
        /// Wylicza kwotê pozycji netto na rejestr walutow¹ na podstawie kwoty netto pozycji w dokumencie oraz ustalonej proporcji.
        /// </summary>
        /// <param name="dane">Dane wiersza do modyfikacji.</param>
        private void WyliczKwoteNettoRWal(DSZakupWaluta.FKDokPozRow dane)
        {
            if (dane != null)
            {
                if (!dane.IsKwotaPozNettoWalNull())
                {
                    if (_DajCzyOpiNie(dane))
                    {
                        decimal proporcja = Convert.ToDecimal((dane.IsProcentRNull()) ? 0 : dane.ProcentR);
                        dane.KwotaPozNettoRWal = Math.Round((dane.KwotaPozNettoWal) * (proporcja / 100), 2, MidpointRounding.AwayFromZero);
                    } 
                    else if (_DajCzyNieOpodatkowane(dane)) { dane.KwotaPozNettoRWal = 0; }
                    else { dane.KwotaPozNettoRWal = dane.KwotaPozNettoWal; } //Tylko c2 - VAT pe³ny nie priunktuje, nie mo¿na opodatkowaæ
                }
                else
                    dane.SetKwotaPozNettoRWalNull();
            }
        }

        /// <summary>
        /// Wylicza kwotê pozycji VAT na rejestr walutow¹ na podstawie kwoty VAT pozycji w dokumencie oraz ustalonej proporcji.
        /// </summary>
        /// <param name="dane">Dane wiersza do modyfikacji.</param>
        private void WyliczKwoteVatRWal(DSZakupWaluta.FKDokPozRow dane)
        {
            if (dane != null)
            {
                if (!dane.IsKwotaPozVatWalNull())
                {
                    if (_DajCzyOpiNie(dane))
                    {
                        decimal proporcja = Convert.ToDecimal((dane.IsProcentRNull()) ? 0 : dane.ProcentR);
                        dane.KwotaPozVatRWal = Math.Round((dane.KwotaPozVatWal) * (proporcja / 100), 2, MidpointRounding.AwayFromZero);
                    }
                    else if (_DajCzyNieOpodatkowane(dane)) { dane.KwotaPozVatRWal = 0; }
                    else { dane.KwotaPozVatRWal = dane.KwotaPozVatWal; } //Tylko c2 - VAT pe³ny nie priunktuje, nie mo¿na opodatkowaæ
                }
                else
                    dane.SetKwotaPozVatRWalNull();
            }
        }

        /// <summary>
        /// Wylicza kwotê brutto pozycji w walucie na podstawie walutowych kwot netto oraz VAT.
        /// </summary>
        /// <param name="dane">Dane wiersza do modyfikacji.</param>
        private void WyliczKwoteBruttoRWalWgNettoRWalIVatRWal(DSZakupWaluta.FKDokPozRow dane)
        {
            if (dane != null)
            {
                if (!dane.IsKwotaPozNettoRWalNull() && !dane.IsKwotaPozVatRWalNull())
                {
                    // Gross is zeroed only for rows that are not taxed and not proportioned. In
                    // all other cases it is the sum of net and VAT.
                    bool cz3Cz4 = _DajCzyOpiNie(dane), c2 = !_DajCzyNieOpodatkowane(dane);
                    if (cz3Cz4 || c2)
                        dane.KwotaPozBruttoRWal = dane.KwotaPozNettoRWal + dane.KwotaPozVatRWal;
                    else
                        dane.KwotaPozBruttoRWal = 0;
                }
                else
                    dane.SetKwotaPozBruttoRWalNull();
            }
        }

        /// <summary>
        /// Wylicza kwotê pozycji netto w rejestrze na podstawie kwoty netto pozycji w dokumencie oraz ustalonej proporcji.
        /// </summary>
        /// <param name="dane">Dane wiersza do modyfikacji.</param>
        private void WyliczKwoteNettoR(DSZakupWaluta.FKDokPozRow dane)
        {
            if (dane != null)
            {
                if (!dane.IsKwotaPozNettoNull())
                {
                    if (_DajCzyOpiNie(dane))
                    {
                        decimal proporcja = Convert.ToDecimal((dane.IsProcentRNull()) ? 0 : dane.ProcentR);
                        dane.KwotaPozNettoR = Math.Round((dane.KwotaPozNetto) * (proporcja / 100), 2, MidpointRounding.AwayFromZero);
                    }
                    else if (_DajCzyNieOpodatkowane(dane)) { dane.KwotaPozNettoR = 0; }
                    else { dane.KwotaPozNettoR = dane.KwotaPozNetto; } //Tylko c2 - VAT pe³ny nie priunktuje, nie mo¿na opodatkowaæ
                }
                else
                    dane.SetKwotaPozNettoRNull();
            }
        }

        /// <summary>
        /// Wylicza kwotê pozycji VAT w rejestrze na podstawie kwoty VAT pozycji w dokumencie oraz ustalonej proporcji.
        /// </summary>
        /// <param name="dane">Dane wiersza do modyfikacji.</param>
        private void WyliczKwoteVatR(DSZakupWaluta.FKDokPozRow dane)
        {
            if (dane != null)
            {
                if (!dane.IsKwotaPozVatNull())
                {
                    if (_DajCzyOpiNie(dane))
                    {
                        decimal proporcja = Convert.ToDecimal((dane.IsProcentRNull()) ? 0 : dane.ProcentR);
                        dane.KwotaPozVatR = Math.Round((dane.KwotaPozVat) * (proporcja / 100), 2, MidpointRounding.AwayFromZero);
                    }
                    else if (_DajCzyNieOpodatkowane(dane)) { dane.KwotaPozVatR = 0; }
                    else { dane.KwotaPozVatR = dane.KwotaPozVat; } //Tylko c2 - VAT pe³ny nie priunktuje, nie mo¿na opodatkowaæ
                }
                else
                    dane.SetKwotaPozVatRNull();
            }
        }

        /// <summary>
        /// Wylicza kwotê brutto pozycji w rejestrze na podstawie kwot netto oraz VAT rejestru.
        /// </summary>
        /// <param name="dane">Dane wiersza do modyfikacji.</param>
        private void WyliczKwoteBruttoRWgNettoRIVatR(DSZakupWaluta.FKDokPozRow dane)
        {
            if (dane != null)
            {
                if (!dane.IsKwotaPozNettoRNull() && !dane.IsKwotaPozVatRNull())
                {
                    bool cz3Cz4 = _DajCzyOpiNie(dane), c2 = !_DajCzyNieOpodatkowane(dane);
                    if (cz3Cz4 || c2)
                        dane.KwotaPozBruttoR = dane.KwotaPozNettoR + dane.KwotaPozVatR;
                    else
                        dane.KwotaPozBruttoR = 0;
                }
                else
                    dane.SetKwotaPozBruttoRNull();
            }
        }

        /// <summary>
        /// Numeruje pozycje VAT w tabeli danych obiektu zgodnie z kolejnoœci¹ w gridzie.
        /// </summary>
        private void PonumerujPozycjeVAT()
        {
            //Najpierw usuwam osierocone wiersze, bo przy dodawaniu nie zostaj¹ usuniête
            for (int i = dsZakupWaluta.FKDokPozObEw.Count - 1; i >= 0; i--)
            {
                var obiektRow = dsZakupWaluta.FKDokPozObEw[i];
                if (!dsZakupWaluta.FKDokPoz.Any(d => d.DokSeria == obiektRow.DokSeria && d.RokMc == obiektRow.RokMc
                    && d.RokKs == obiektRow.RokKs && d.TrSekwencja == obiektRow.TrSekwencja))
                {
                    dsZakupWaluta.FKDokPozObEw.RemoveFKDokPozObEwRow(obiektRow);
                }
            }
            // Accepting the changes turns the deletions into removed rows. Without this, deleted
            // rows would stay visible to the row enumeration below as Deleted state, and reading
            // their fields there throws.
            dsZakupWaluta.FKDokPozObEw.AcceptChanges();

            //Dopiero teraz ³¹czê:
            short lpCnt = 1;
            // Numbers follow the grid order and start at 1 with no gaps. Grid rows with no data
            // row are skipped and do not use up a number.
            for (int idx = dgPozycje.Rows.Fixed; idx < dgPozycje.Rows.Count; idx++)
            {
                DSZakupWaluta.FKDokPozRow wiersz = DajDaneZGrida(idx);
                if (wiersz != null)
                {
                    int? numerPrzed = wiersz.IsDokLpPozNull() ? (int?)null : (int?)wiersz.DokLpPoz;
                    // Child rows are only renumbered for positions that already had a number.
                    if (numerPrzed != null)
                    {
                        foreach (var vatWier in dsZakupWaluta.FKDokPozObEw.Where(o => o.DokSeria == wiersz.DokSeria
                        && o.RokMc == wiersz.RokMc && o.RokKs == wiersz.RokKs && o.TrSekwencja == wiersz.TrSekwencja).ToArray())
                            vatWier.DokLpPoz = lpCnt;
                        
                    }
                    wiersz.DokLpPoz = lpCnt;
                    lpCnt++;
                }
            }
        }

        /// <summary>
        /// SprawdŸ, czy dana pozycja jest pusta.
        /// </summary>
        /// <param name="pozycjaRow">Dane pozycji, którn¹ nale¿y sprawdziæ.</param>
        /// <returns>True jeœli pozycja jest pusta, false jeœli zawiera jakieœ niepuste dane.</returns>
        private bool CzyPozycjaPusta(DSZakupWaluta.FKDokPozRow pozycjaRow)
        {
            // A row counts as empty unless some visible, editable and unbound column holds a
            // value. A string that is empty counts as no value. The listed columns, such as
            // number, period, moment, date, currency, rate and percentage, are ignored because
            // they are filled without the user typing into them.
            bool again = true;
            for (int i = dgPozycje.Cols.Fixed; i < dgPozycje.Cols.Count; i++)
            {
                var kol = dgPozycje.Cols[i];
                if (kol.Visible && kol.AllowEditing && !string.IsNullOrEmpty(kol.Name)
                    && !(kol.Name == dsZakupWaluta.FKDokPoz.DokLpPozColumn.ColumnName || kol.Name == KolumnaRokMcVat
                    || kol.Name == dsZakupWaluta.FKDokPoz.SyFunKwVatColumn.ColumnName || kol.Name == dsZakupWaluta.FKDokPoz.DataObVatColumn.ColumnName
                    || kol.Name == dsZakupWaluta.FKDokPoz.SyWalVATColumn.ColumnName || kol.Name == dsZakupWaluta.FKDokPoz.DataKursuTranKsiegiColumn.ColumnName
                    || kol.Name == dsZakupWaluta.FKDokPoz.KursVATColumn.ColumnName || kol.Name == dsZakupWaluta.FKDokPoz.ProcentRColumn.ColumnName)
                    && kol.UserData == null && !pozycjaRow.IsNull(kol.Name)
                    && ((dsZakupWaluta.FKDokPoz.Columns[kol.Name].DataType != typeof(string))
                        || (dsZakupWaluta.FKDokPoz.Columns[kol.Name].DataType == typeof(string)
                        && !string.IsNullOrEmpty((string)pozycjaRow[kol.Name]))))
                {
                    again = false;
                    break;
                }
            }
            return again;
        }

        /// <summary>
        /// Pobiera nazwy momentu powstania obowi¹zku VAT dla danej pozycji.
        /// </summary>
        /// <param name="dane">Dane wiersza, dla którego pobieramy nazwê momentu.</param>
        /// <returns>string.Empty gdy nie znaleziono momentu.</returns>
        private string DajOpisMomentVatPozycji(DSZakupWaluta.FKDokPozRow dane)
        {
            // Both name parts are joined with a space even when one of them is empty.
            string opis = "";
            if (dane != null && !dane.IsSyFunKwVatNull())
            {
                var wierszSyfunkw = dsMoment.FKFunKwVat.FindBySyFunKwVat(dane.SyFunKwVat);
                if (wierszSyfunkw != null)
                    opis = wierszSyfunkw.NzFunkcji1 + " " + wierszSyfunkw.NzFunkcji2;
            }
            return opis;
        }

        /// <summary>
        /// Wylicza datê zobowi¹zania VAT.
        /// </summary>
        /// <param name="dane">Dane wiersza, odczyt i wylicznia z niego potrzebnych danych.</param>
        private void WyliczWartoscDataZobVat(DSZakupWaluta.FKDokPozRow dane)
        {
            // Any failure, whether in the period lookup, the missing register or the calculation,
            // leaves the row as it was and is not reported.
            try
            {
                var okres = FKOkresySprawozdawcze.DajObiekt(this.okres.okresO, this.okres.rok, this.okres.mies);
                DateTime? dataObv;
                string syfunkw;
                // With VAT based on the invoice, the row's own date and moment are used. Otherwise
                // the document-level values are used, and a missing moment object gives a null
                // code.
                if (czyVatNaPodstawieFaktury.GetValueOrDefault(false))
                {
                    dataObv = (dane.IsDataObVatNull()) ? (DateTime?) null : dane.DataObVat;
                    syfunkw = (dane.IsSyFunKwVatNull()) ? "" : dane.SyFunKwVat;
                }
                else
                {
                    dataObv = dataObVatNalezny;
                    syfunkw = momentPowstaniaObVat?.syFunKwVat;
                }
                
                FUNUstalOkresVat wynik = ObsDokFunkcje.FUNUstalOkresVat(dataWystawienia, terminZaplaty, null, 
                    dataDostawy, null, dataWplywu, dataObv, okres, this.rejestr.rdRejestru, syfunkw);
                // Output VAT takes precedence over input VAT. When neither applies, the row's
                // date, year and month are left unchanged.
                if (wynik.CzyVatNalezny.GetValueOrDefault(false))
                {
                    if (wynik.DataObVatNalezny.HasValue) dane.DataObVat = wynik.DataObVatNalezny.Value;
                    else dane.SetDataObVatNull();
                    if (wynik.RokVatNalezny.HasValue) dane.RokVat = Convert.ToInt16(wynik.RokVatNalezny.Value);
                    else dane.SetRokVatNull();
                    if (wynik.MiesiacVatNalezny.HasValue) dane.MiesiacVat = Convert.ToInt16(wynik.MiesiacVatNalezny.Value);
                    else dane.SetMiesiacVatNull();
                }
                else if (wynik.CzyVatNaliczony.GetValueOrDefault(false))
                {
                    if (wynik.DataObVatNaliczony.HasValue) dane.DataObVat = wynik.DataObVatNaliczony.Value;
                    else dane.SetDataObVatNull();
                    if (wynik.RokVatNaliczony.HasValue) dane.RokVat = Convert.ToInt16(wynik.RokVatNaliczony.Value);
                    else dane.SetRokVatNull();
                    if (wynik.MiesiacVatNaliczony.HasValue) dane.MiesiacVat = Convert.ToInt16(wynik.MiesiacVatNaliczony.Value);
                    else dane.SetMiesiacVatNull();
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion
    }
}
