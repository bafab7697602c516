/*
 * Builds the currency row and the settlement rows for one booking entry and stores them in the
 * dsDowod dataset, with GeneratorOknoDokumentRDRejestruZK choosing an amount path by definition
 * code. WygenerujDekretWaluta fills a detached currency row from the shared vDaneWalutowe state.
 * WygenerujRDekret builds a detached settlement row for one side and reads that currency row's
 * settlement amounts, rates and dates, so the currency row has to exist first. DopiszDekret runs
 * last: it either adds the amounts into an existing summed entry, or adds all the rows to dsDowod
 * and updates the account turnover. The methods share dsDowod, vDaneWalutowe, upr, schemat,
 * naglowek and the oknoDokument flag, which picks between header values and the w…Schemat fields.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra;
using Infra.XInfra;
using Infra.NFK.WprowadzanieDokumentow;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using System.Xml.Serialization;

namespace Infra.NFK.SchematyDekretacji.WykonanieSchematow
{
    public partial class Generator
    {
        /// <summary>
        /// Returns a new currency row that is not yet in its table. Each side is filled from
        /// vDaneWalutowe only when its flag is true and its account is non-null and walutowe;
        /// otherwise that side gets zero amounts and rates and null symbols and dates. When the
        /// transaction currency is not PLN and there is no rate date, it records an error for
        /// dekret and throws.
        /// </summary>
        private DSFKObslugaDowodu.FKDekretyWalutaRow WygenerujDekretWaluta(DSFKObslugaDowodu.FKDekretyRow dekret, VDekretKwota vDekretKwota, bool WN, bool MA, XTPKOpis kontoWN, XTPKOpis kontoMA)
        {
            DSFKObslugaDowodu.FKDekretyWalutaRow nowyWiersz = this.dsDowod.FKDekretyWaluta.NewFKDekretyWalutaRow();
            // These six key columns match the key that DopiszDekret passes to
            // FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu, so the currency row can be found
            // again from its entry.
            nowyWiersz.OkresO = dekret.OkresO;
            nowyWiersz.Rok = dekret.Rok;
            nowyWiersz.Mies = dekret.Mies;
            nowyWiersz.DowodNr = dekret.DowodNr;
            nowyWiersz.NrPozycjiKs = dekret.NrPozycjiKs;
            nowyWiersz.NrDekretu = dekret.NrDekretu;
            if (WN == true && kontoWN != null && kontoWN.walutowe == true)
            {
                // The comparison ignores case under the current culture, so "pln" counts as PLN
                // too. In that case a missing rate date is allowed and DekretDataKursuWN is simply
                // left unset.
                if (this.vDaneWalutowe.syWalTran.Equals("PLN", StringComparison.CurrentCultureIgnoreCase) == false)
                {
                    if (this.vDaneWalutowe.dataKursuTranKsiegi.HasValue == false)
                    {
                        // The error text is stored through DodajBladWykonania before the throw.
                        // The exception itself has no message, so callers have to read the
                        // recorded error.
                        this.DodajBladWykonania(dekret, "Nie wypełniono daty kursu waluty transakcyjnej");
                        throw new ApplicationException();
                    }
                }
                // Rounds to two places, with midpoints going away from zero: 10.005 becomes 10.01
                // and -10.005 becomes -10.01.
                nowyWiersz.DekretKwotaWalWN = Math.Round(vDekretKwota.vDekretKwotaWalWN, 2, MidpointRounding.AwayFromZero);
                nowyWiersz.SyWalWN = this.vDaneWalutowe.syWalTran;
                if (this.vDaneWalutowe.dataKursuTranKsiegi != null) nowyWiersz.DekretDataKursuWN = this.vDaneWalutowe.dataKursuTranKsiegi.Value;
                // The rate passes through its current-culture text into a float, which keeps about
                // seven significant digits. For example, 4.123456789 is stored as roughly
                // 4.123457.
                nowyWiersz.KursWN = float.Parse(this.vDaneWalutowe.kursTranKsiegi.ToString());
                nowyWiersz.KursJednPrzelWN = (short)this.vDaneWalutowe.jednPrzelTran;
                nowyWiersz.SyWalRozlWN = this.vDaneWalutowe.syWalRozl;
                nowyWiersz.KursRozlWN = float.Parse(this.vDaneWalutowe.kursTranRozl.ToString());
                nowyWiersz.KursJednPrzelRozlWN = (short)this.vDaneWalutowe.jednPrzelRozl;
                nowyWiersz.DekretKwotaWalRozlWN = Math.Round(vDekretKwota.vDekretKwotaWalRozlWN, 2, MidpointRounding.AwayFromZero);
            }
            else
            {
                // The non-currency side still gets every column set. WygenerujRDekret only reads
                // these values when that side's account is walutowe.
                nowyWiersz.DekretKwotaWalWN = Decimal.Zero;
                nowyWiersz.SetSyWalWNNull();
                nowyWiersz.SetDekretDataKursuWNNull();
                nowyWiersz.KursWN = 0;
                nowyWiersz.KursJednPrzelWN = 0;
                nowyWiersz.SetSyWalRozlWNNull();
                nowyWiersz.KursRozlWN = 0;
                nowyWiersz.KursJednPrzelRozlWN = 0;
                nowyWiersz.DekretKwotaWalRozlWN = Decimal.Zero;
            }
            // The MA side repeats the WN logic, with the same PLN and rate-date check, using the
            // MA amounts from vDekretKwota.
            if (MA == true && kontoMA != null && kontoMA.walutowe == true)
            {
                if (this.vDaneWalutowe.syWalTran.Equals("PLN", StringComparison.CurrentCultureIgnoreCase) == false)
                {
                    if (this.vDaneWalutowe.dataKursuTranKsiegi.HasValue == false)
                    {
                        this.DodajBladWykonania(dekret, "Nie wypełniono daty kursu waluty transakcyjnej");
                        throw new ApplicationException();
                    }
                }
                nowyWiersz.DekretKwotaWalMA = Math.Round(vDekretKwota.vDekretKwotaWalMA, 2, MidpointRounding.AwayFromZero);
                nowyWiersz.SyWalMA = this.vDaneWalutowe.syWalTran;
                if (this.vDaneWalutowe.dataKursuTranKsiegi != null) nowyWiersz.DekretDataKursuMA = this.vDaneWalutowe.dataKursuTranKsiegi.Value;
                nowyWiersz.KursMA = float.Parse(this.vDaneWalutowe.kursTranKsiegi.ToString());
                nowyWiersz.KursJednPrzelMA = (short)this.vDaneWalutowe.jednPrzelTran;
                nowyWiersz.SyWalRozlMA = this.vDaneWalutowe.syWalRozl;
                nowyWiersz.KursRozlMA = float.Parse(this.vDaneWalutowe.kursTranRozl.ToString());
                nowyWiersz.KursJednPrzelRozlMA = (short)this.vDaneWalutowe.jednPrzelRozl;
                nowyWiersz.DekretKwotaWalRozlMA = Math.Round(vDekretKwota.vDekretKwotaWalRozlMA, 2, MidpointRounding.AwayFromZero);
            }
            else
            {
                nowyWiersz.DekretKwotaWalMA = Decimal.Zero;
                nowyWiersz.SetSyWalMANull();
                nowyWiersz.SetDekretDataKursuMANull();
                nowyWiersz.KursMA = 0;
                nowyWiersz.KursJednPrzelMA = 0;
                nowyWiersz.SetSyWalRozlMANull();
                nowyWiersz.KursRozlMA = 0;
                nowyWiersz.KursJednPrzelRozlMA = 0;
                nowyWiersz.DekretKwotaWalRozlMA = Decimal.Zero;
            }
            // Both audit pairs use the same login. DateTime.Now is read separately for each, so
            // DataCzas and DataCzasZaloz can differ by a few ticks.
            nowyWiersz.Oper = this.upr.Login;
            nowyWiersz.DataCzas = DateTime.Now;
            nowyWiersz.OperZaloz = this.upr.Login;
            nowyWiersz.DataCzasZaloz = DateTime.Now;
            nowyWiersz.TKursuNzWN = "";
            nowyWiersz.TKursuNzMA = "";
            return nowyWiersz;
        }

        /// <summary>
        /// Returns a new settlement row for one side, not yet in its table, or null when no row is
        /// to be made. When the side's account is walutowe, dekretWaluta must be the matching
        /// currency row, because its settlement amount, currency, rate, unit and date are copied
        /// from it.
        /// </summary>
        private DSFKObslugaDowodu.FKRDekretyRow WygenerujRDekret(DSFKObslugaDowodu.FKDekretyRow dekret, VDekretKwota vDekretKwota, string strona, DSFKObslugaDowodu.FKDekretyWalutaRow dekretWaluta)
        {
            DSFKObslugaDowodu.FKRDekretyRow rDekret = this.dsDowod.FKRDekrety.NewFKRDekretyRow();
            rDekret.OkresO = dekret.OkresO;
            rDekret.Rok = dekret.Rok;
            rDekret.Mies = dekret.Mies;
            rDekret.DowodNr = dekret.DowodNr;
            rDekret.NrPozycjiKs = dekret.NrPozycjiKs;
            rDekret.NrDekretu = dekret.NrDekretu;
            rDekret.ZStrony = strona;
            rDekret.RodzOperRozr = "";
            // New settlement rows start with status "N", and StatusWalR is set the same way
            // further down.
            rDekret.StatusR = "N";
            // Any strona other than "WN" puts the amount on the MA balance here. The currency
            // block further down, however, runs only for exactly "MA".
            if (strona == "WN")
            {
                rDekret.SaldoRozlWN = Math.Round(dekret.DekretKwotaWN, 2, MidpointRounding.AwayFromZero);
                rDekret.SaldoRozlMA = Decimal.Zero;
            }
            else
            {
                rDekret.SaldoRozlWN = Decimal.Zero;
                rDekret.SaldoRozlMA = Math.Round(dekret.DekretKwotaMA, 2, MidpointRounding.AwayFromZero);
            }
            if (strona == "WN")
            {
                XTPKOpis tPKOpis = XTPKOpis.DajObiekt((int)dekret.OkresO, dekret.KontoWN);
                // A WN account that is not marked rozrachunkowe yields null, so no WN settlement
                // row is made for that side.
                if (tPKOpis.rozrachunkowe == false) return null;
                if (tPKOpis.walutowe == true)
                {
                    rDekret.SaldoRozlWalWN = Math.Round(dekretWaluta.DekretKwotaWalRozlWN, 2, MidpointRounding.AwayFromZero);
                    rDekret.SaldoRozlWalMA = Decimal.Zero;
                    rDekret.SyWalRozl = dekretWaluta.SyWalRozlWN;
                    // The float rate is parsed back to decimal through its text form, so the
                    // decimal receives the float's printed value, for example 4.123457.
                    rDekret.KursRozl = decimal.Parse(dekretWaluta.KursRozlWN.ToString());
                    rDekret.KursJednPrzelRozl = dekretWaluta.KursJednPrzelRozlWN;
                    if (dekretWaluta.IsDekretDataKursuWNNull() == false)
                    {
                        rDekret.DataKursuRozl = dekretWaluta.DekretDataKursuWN;
                    }
                    else
                    {
                        rDekret.SetDataKursuRozlNull();
                    }
                    if (dekretWaluta.IsTKursuBankWNNull())
                    {
                        rDekret.SetTKursuOkresONull();
                        rDekret.SetTKursuBankNull();
                    }
                    else
                    {
                        // The rate-table period is found by XOkresy from DataKursuRozl, so it
                        // depends on the date copied a few lines above.
                        rDekret.TKursuOkresO = (short)XOkresy.DajOkresDlaDaty(rDekret.DataKursuRozl, true).okresO;
                        rDekret.TKursuBank = dekretWaluta.TKursuBankWN;
                    }
                    // TKursuNz is copied only when the currency row names a bank rate table;
                    // otherwise it is an empty string.
                    rDekret.TKursuNz = dekretWaluta.IsTKursuBankWNNull() ? "" : dekretWaluta.TKursuNzWN;
                } 
                else
                {
                    rDekret.SaldoRozlWalMA = Decimal.Zero;
                    // A non-currency account settles in PLN at rate 1 per unit 1, so the currency
                    // balance equals the PLN balance. For example, 1234.567 becomes 1234.57 at the
                    // earlier rounding and stays 1234.57 here.
                    rDekret.SaldoRozlWalWN = Math.Round(rDekret.SaldoRozlWN, 2, MidpointRounding.AwayFromZero);
                    rDekret.SyWalRozl = "PLN";
                    rDekret.KursRozl = Decimal.One;
                    rDekret.KursJednPrzelRozl = 1;
                    rDekret.SetDataKursuRozlNull();
                    rDekret.SetTKursuOkresONull();
                    rDekret.SetTKursuBankNull();
                    rDekret.TKursuNz = "";
                }
            }
            if (strona == "MA")
            {
                // The MA path mirrors the WN path, reading the MA-side columns of the currency
                // row.
                if (XTPKOpis.DajObiekt((int)dekret.OkresO, dekret.KontoMA).walutowe == true)
                {
                    rDekret.SaldoRozlWalMA = Math.Round(dekretWaluta.DekretKwotaWalRozlMA, 2, MidpointRounding.AwayFromZero);
                    rDekret.SaldoRozlWalWN = Decimal.Zero;
                    rDekret.SyWalRozl = dekretWaluta.SyWalRozlMA;
                    rDekret.KursRozl = decimal.Parse(dekretWaluta.KursRozlMA.ToString());
                    rDekret.KursJednPrzelRozl = dekretWaluta.KursJednPrzelRozlMA;
                    if (dekretWaluta.IsDekretDataKursuMANull() == false)
                    {
                        rDekret.DataKursuRozl = dekretWaluta.DekretDataKursuMA;
                    }
                    else
                    {
                        rDekret.SetDataKursuRozlNull();
                    }
                    if (dekretWaluta.IsTKursuBankMANull())
                    {
                        rDekret.SetTKursuOkresONull();
                        rDekret.SetTKursuBankNull();
                    }
                    else
                    {
                        rDekret.TKursuOkresO = (short)XOkresy.DajOkresDlaDaty(rDekret.DataKursuRozl, true).okresO;
                        rDekret.TKursuBank = dekretWaluta.TKursuBankMA;
                    }
                    rDekret.TKursuNz = dekretWaluta.IsTKursuBankMANull() ? "" : dekretWaluta.TKursuNzMA;
                }
                else
                {
                    rDekret.SaldoRozlWalMA = Math.Round(rDekret.SaldoRozlMA, 2, MidpointRounding.AwayFromZero);
                    rDekret.SaldoRozlWalWN = Decimal.Zero;
                    rDekret.SyWalRozl = "PLN";
                    rDekret.KursRozl = Decimal.One;
                    rDekret.KursJednPrzelRozl = 1;
                    rDekret.SetDataKursuRozlNull();
                    rDekret.SetTKursuOkresONull();
                    rDekret.SetTKursuBankNull();
                    rDekret.TKursuNz = "";
                }
            }
            rDekret.StatusWalR = "N";
            // In document-window mode, the schema's symbol is used only if it is non-empty, is
            // found for the header's period, and its type character equals the first character of
            // the header's rozrachTran. For example, if the header type is 'N' and the schema
            // symbol has type 'R', the symbol returned by DajObiektRozrachTran for "N" is used
            // instead.
            if (this.oknoDokument == true)
            {
                FKRozrachTran rozrachTran = FKRozrachTran.DajObiekt(this.naglowek.okresO.Value, this.schemat.syRozrachTran == null ? "" : this.schemat.syRozrachTran);
                if ((this.schemat.syRozrachTran != null) && (this.schemat.syRozrachTran != "") && (rozrachTran != null) && (rozrachTran.rozrachTran == this.naglowek.rozrachTran.Value.ToString()[0]))
                {
                    rDekret.SyRozrachTran = this.schemat.syRozrachTran;
                }
                else
                {
                    rDekret.SyRozrachTran = FKRozrachTran.DajObiektRozrachTran(this.naglowek.okresO.Value, this.naglowek.rozrachTran.Value.ToString()).syRozrachTran;
                }
            }
            else
            {
                // Outside window mode, a '\0' in wRozrachTranSchemat means no settlement type is
                // set, so no settlement row is built.
                if (this.wRozrachTranSchemat != '\0')
                {
                    // Outside window mode, the same match-or-fall-back choice is made against
                    // wRozrachTranSchemat, and the fallback lookup uses the schema's period.
                    FKRozrachTran rozrachTran = FKRozrachTran.DajObiekt(dekret.OkresO, this.schemat.syRozrachTran == null ? "" : this.schemat.syRozrachTran);
                    if ((this.schemat.syRozrachTran != null) && (this.schemat.syRozrachTran != "") && (rozrachTran != null) && (rozrachTran.rozrachTran == this.wRozrachTranSchemat))
                    {
                        rDekret.SyRozrachTran = this.schemat.syRozrachTran;
                    }
                    else
                    {
                        rDekret.SyRozrachTran = FKRozrachTran.DajObiektRozrachTran(this.schemat.okresO.Value, this.wRozrachTranSchemat.ToString()).syRozrachTran;
                    }
                }
                else
                {
                    return null;
                }
            }
            // Counts rows already in the FKRDekrety table with the same entry key and side, and
            // numbers the new row one past them: with 0 rows it gets 1, with 2 it gets 3. Rows
            // that have not been added yet are not counted. Quotes in DowodNr are doubled so the
            // filter expression stays valid.
            BindingSource bs = new BindingSource(this.dsDowod, "FKRDekrety");
            bs.Filter = "ZStrony='" + strona + "' AND OkresO=" + rDekret.OkresO.ToString() +
                                " AND Rok=" + rDekret.Rok.ToString() +
                                " AND Mies=" + rDekret.Mies.ToString() +
                                " AND DowodNr='" + (rDekret.DowodNr ?? "").Replace("'", "''") + "'" +
                                " AND NrPozycjiKs=" + rDekret.NrPozycjiKs.ToString() +
                                " AND NrDekretu=" + rDekret.NrDekretu.ToString();
            rDekret.NrPozycjiRozr = (short)(bs.Count + 1);
            if (this.oknoDokument == true)
            {
                FKOkresyWarstwyRoz.DajObiekt(this.naglowek.okresO.Value);
            }
            else
            {
                FKOkresyWarstwyRoz.DajObiekt(this.okresSchemat.okresO);
            }
            // NrPary comes from the header in window mode and from wNrParySchemat otherwise.
            if (this.oknoDokument == true)
            {
                rDekret.NrPary = this.naglowek.nrPary;
            }
            else
            {
                rDekret.NrPary = this.wNrParySchemat;
            }
            // New settlement rows start with no archive pair, not approved, and with no
            // rate-difference marker, note or transfer.
            rDekret.NrParyArchiwum = 0;
            rDekret.RozlZatwierdzone = false;
            // typ is the type character of the settlement symbol chosen above. For N and Z, the
            // term date and day count are set and DekretDtZaplaty is null. For R and K,
            // DekretDtZaplaty and the day count are set. For any other type, DekretDtZaplaty is
            // null and the day count is 0.
            string typ = (FKRozrachTran.DajObiekt(rDekret.OkresO, rDekret.SyRozrachTran).rozrachTran).ToString();
            if (typ == "N" || typ == "Z")
            {
                if (this.oknoDokument == true)
                {
                    rDekret.DekretTermZapl = this.naglowek.dokTermZapl.Value;
                }
                else
                {
                    rDekret.DekretTermZapl = this.wDokTermZaplSchemat;
                }
                if (this.oknoDokument == true)
                {
                    rDekret.DekretIloscDniZapl = (short)this.naglowek.dokIloscDniZapl.Value;
                }
                else
                {
                    rDekret.DekretIloscDniZapl = (short)this.wDokIloscDniZapSchemat;
                }
            }
            else
            {
                rDekret.SetDekretDtZaplatyNull();
                rDekret.DekretIloscDniZapl = 0;
            }
            if (typ == "R" || typ == "K")
            {
                if (this.oknoDokument == true)
                {
                    // In window mode the payment date is taken from the header's dokTermZapl; in
                    // schema mode it is taken from wDokDtZaplatySchemat.
                    rDekret.DekretDtZaplaty = this.naglowek.dokTermZapl.Value;
                }
                else
                {
                    rDekret.DekretDtZaplaty = this.wDokDtZaplatySchemat;
                }
                if (this.oknoDokument == true)
                {
                    rDekret.DekretIloscDniZapl = (short)this.naglowek.dokIloscDniZapl.Value;
                }
                else
                {
                    rDekret.DekretIloscDniZapl = (short)this.wDokIloscDniZapSchemat;
                }
            }
            else
            {
                rDekret.SetDekretDtZaplatyNull();
            }
            rDekret.RKursowa = "";
            rDekret.WskNotyOds = false;
            rDekret.NrNoty = "";
            rDekret.WskPrzelewu = false;
            rDekret.NrPrzelewu = "";
            rDekret.Archiwum = false;
            // Records the side's account and the entry's period as the last known account and
            // period of this settlement.
            rDekret.OstatnieKonto = (strona == "WN" ? dekret.KontoWN : dekret.KontoMA);
            rDekret.ArchiwumDataOd = DateTime.Now;
            rDekret.OstatniOkresO = dekret.OkresO;
            rDekret.KontoDataDo = this.okres.dataDo;
            rDekret.OperZaloz = this.upr.Login;
            rDekret.DataCzasZaloz = DateTime.Now;
            rDekret.Oper = this.upr.Login;
            rDekret.DataCzas = DateTime.Now;
            return rDekret;
        }

        /// <summary>
        /// Stores an entry together with its currency row and settlement rows. When
        /// schemat.czySumaKonto is set and an existing one-sided entry has the same account, the
        /// amounts are added into that entry's rows and the method returns. In that case the new
        /// rows are never added and the turnover updates below are not run.
        /// </summary>
        private void DopiszDekret(DSFKObslugaDowodu.FKDekretyRow dekret, DSFKObslugaDowodu.FKDekretyWalutaRow dekretWaluta, DSFKObslugaDowodu.FKRDekretyRow rDekretWN, DSFKObslugaDowodu.FKRDekretyRow rDekretMA)
        {
            bool czySumowano = false;
            Int32 noweNrDekretu = dekret.NrDekretu;
            // The candidate list is empty unless czySumaKonto is true. It holds entries whose
            // other-side account is null, whose account on this side equals the new entry's, and
            // only when the new entry's DoUzup flag for that side is false.
            var dekretyDoSumowania = (from m in this.dsDowod.FKDekrety
                               where
                               ((schemat.czySumaKonto == true) &&
                               (
                                   (m.IsKontoMANull() && dekret.IsKontoMANull() && m.KontoWN == dekret.KontoWN && dekret.DoUzupKontoWN == false) ||
                                   (m.IsKontoWNNull() && dekret.IsKontoWNNull() && m.KontoMA == dekret.KontoMA && dekret.DoUzupKontoMA == false)
                               )
                               )
                               select m).ToList<DSFKObslugaDowodu.FKDekretyRow>();

            // Reads a global setting by its fixed code. When the setting exists, its aktywny value
            // becomes blokujSumowanie; when it does not exist, blokujSumowanie stays false.
            FKZarzadzanieDowGlob dowGlob = FKZarzadzanieDowGlob.DajObiekt(dekret.OkresO, "195WDOM(D)");
            bool blokujSumowanie = false;
            if (dowGlob != null)
                blokujSumowanie = dowGlob.aktywny.Value;

            foreach (DSFKObslugaDowodu.FKDekretyRow dekretDoSumowania in dekretyDoSumowania)
            {
                // This check also treats an empty account string like null, and lets
                // blokujSumowanie allow merging when the DoUzup flag is set.
                if ((schemat.czySumaKonto.Value) &&
                    (
                        ((dekretDoSumowania.IsKontoMANull() || dekretDoSumowania.KontoMA == "") && (dekret.IsKontoMANull() || dekret.KontoMA == "") && dekretDoSumowania.KontoWN == dekret.KontoWN && (dekret.DoUzupKontoWN == false || blokujSumowanie)) ||
                        ((dekretDoSumowania.IsKontoWNNull() || dekretDoSumowania.KontoWN == "") && (dekret.IsKontoWNNull() || dekret.KontoWN == "") && dekretDoSumowania.KontoMA == dekret.KontoMA && (dekret.DoUzupKontoMA == false || blokujSumowanie))
                    )
                   )
                {
                    czySumowano = true;
                    // The amounts are added in place into the existing rows. Only amount columns
                    // are summed; the existing rows keep their own rates, symbols and dates.
                    dekretDoSumowania.DekretKwotaMA += dekret.DekretKwotaMA;
                    dekretDoSumowania.DekretKwotaWN += dekret.DekretKwotaWN;
                    // The existing entry's currency row is found by its six-part key. If none
                    // exists, the currency amounts are not merged anywhere.
                    DSFKObslugaDowodu.FKDekretyWalutaRow walutaDekretuDoSumowania = this.dsDowod.FKDekretyWaluta.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu(dekretDoSumowania.OkresO, dekretDoSumowania.Rok, dekretDoSumowania.Mies, dekretDoSumowania.DowodNr, dekretDoSumowania.NrPozycjiKs, dekretDoSumowania.NrDekretu);
                    if (walutaDekretuDoSumowania != null)
                    {
                        walutaDekretuDoSumowania.DekretKwotaWalMA += dekretWaluta.DekretKwotaWalMA;
                        walutaDekretuDoSumowania.DekretKwotaWalRozlMA += dekretWaluta.DekretKwotaWalRozlMA;
                        walutaDekretuDoSumowania.DekretKwotaWalRozlWN += dekretWaluta.DekretKwotaWalRozlWN;
                        walutaDekretuDoSumowania.DekretKwotaWalWN += dekretWaluta.DekretKwotaWalWN;
                    }                    
                    if (rDekretWN != null)
                    {
                        // The existing settlement rows are reached through the entry's relation
                        // and filtered to the same side, and each one gets the new balances added.
                        var wiersze = from w in dekretDoSumowania.GetFKRDekretyRows()
                                      where w.ZStrony == rDekretWN.ZStrony
                                      select w;
                        foreach (var wiersz in wiersze)
                        {
                            wiersz.SaldoRozlMA += rDekretWN.SaldoRozlMA;
                            wiersz.SaldoRozlWalMA += rDekretWN.SaldoRozlWalMA;
                            wiersz.SaldoRozlWalWN += rDekretWN.SaldoRozlWalWN;
                            wiersz.SaldoRozlWN += rDekretWN.SaldoRozlWN;
                        }
                    }
                    if (rDekretMA != null)
                    {
                        var wierszeMA = from w in dekretDoSumowania.GetFKRDekretyRows()
                                        where w.ZStrony == rDekretMA.ZStrony
                                        select w;
                        foreach (var wierszMA in wierszeMA)
                        {
                            wierszMA.SaldoRozlMA += rDekretMA.SaldoRozlMA;
                            wierszMA.SaldoRozlWalMA += rDekretMA.SaldoRozlWalMA;
                            wierszMA.SaldoRozlWalWN += rDekretMA.SaldoRozlWalWN;
                            wierszMA.SaldoRozlWN += rDekretMA.SaldoRozlWN;
                        }
                    }
                    // Stops after the first match, so the new entry is merged into at most one
                    // existing entry.
                    break;
                }
                // Keeps noweNrDekretu one past the highest entry number among candidates passed
                // over before a match.
                if (noweNrDekretu <= dekretDoSumowania.NrDekretu)
                    noweNrDekretu = dekretDoSumowania.NrDekretu + 1;
            }
            if (czySumowano == true)
            {
                return;
            }
            // When renumbering, the new number goes into every row that is present, so all of them
            // keep the same entry key.
            if (dekret.NrDekretu != noweNrDekretu && schemat.czySumaKonto.Value)
            {
                dekret.NrDekretu = (short)noweNrDekretu;
                if (dekretWaluta != null)
                    dekretWaluta.NrDekretu = (short)noweNrDekretu;
                if (rDekretWN != null)
                    rDekretWN.NrDekretu = (short)noweNrDekretu;
                if (rDekretMA != null)
                    rDekretMA.NrDekretu = (short)noweNrDekretu;
            }
            // The entry row is added first; its currency row and settlement rows are added after
            // the turnover updates.
            this.dsDowod.FKDekrety.AddFKDekretyRow(dekret);
            if (dekret.IsKontoWNNull() == false)
            {
                XTPKOpis tPKOpis = XTPKOpis.DajObiekt((int)dekret.OkresO, dekret.KontoWN);
                FKOkresySprawozdawcze okresSprWN = FKOkresySprawozdawcze.DajObiekt(dekret.OkresO, dekret.Rok, dekret.Mies);
                // Adds the PLN amount to the current turnover of the WN account. For a walutowe
                // account it also adds the settlement-currency amount and symbol, which requires
                // dekretWaluta to be present.
                ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezace(okresSprWN, tPKOpis, dekret.DekretKwotaWN, "WN");
                if (tPKOpis.walutowe == true)
                {
                    ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezaceWaluta(okresSprWN, tPKOpis, dekretWaluta.DekretKwotaWalRozlWN, dekretWaluta.SyWalRozlWN, "WN");
                }
            }
            if (dekret.IsKontoMANull() == false)
            {
                XTPKOpis tPKOpis = XTPKOpis.DajObiekt((int)dekret.OkresO, dekret.KontoMA);
                FKOkresySprawozdawcze okresSprMA = FKOkresySprawozdawcze.DajObiekt(dekret.OkresO, dekret.Rok, dekret.Mies);
                // The MA side updates turnover the same way, using the MA amounts and the MA
                // settlement currency.
                ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezace(okresSprMA, tPKOpis, dekret.DekretKwotaMA, "MA");
                if (tPKOpis.walutowe == true)
                {
                    ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezaceWaluta(okresSprMA, tPKOpis, dekretWaluta.DekretKwotaWalRozlMA, dekretWaluta.SyWalRozlMA, "MA");
                }
            }
            if (dekretWaluta != null)
                this.dsDowod.FKDekretyWaluta.AddFKDekretyWalutaRow(dekretWaluta);
            if (rDekretWN != null)
                this.dsDowod.FKRDekrety.AddFKRDekretyRow(rDekretWN);
            if (rDekretMA != null)
                this.dsDowod.FKRDekrety.AddFKRDekretyRow(rDekretMA);
        }
        
        
        /// <summary>
        /// Chooses how register rows are generated from the definition's kwotaAlg. "KW(NAG)" runs
        /// once for the header. "KW(POZ)" runs once for each position whose SyKlasyfPoz equals the
        /// definition's, skipping positions with a null classification. "KW(STA)", "KW(DEK)" and
        /// "KW(BEZ)" all go to GeneratorOknoDokumentRDRejestruSK, and any other value does nothing.
        /// </summary>
        private void GeneratorOknoDokumentRDRejestruZK(FKSchematyDef definicja)
        {
            switch (definicja.kwotaAlg)
            {
                case "KW(NAG)":
                    this.OknoDokumentZKKWNAG(definicja);
                    break;
                case "KW(POZ)":
                    foreach (DSFKObslugaDowodu.FKDokPozRow dokPoz in this.DajWszystkiePozycje())
                    {
                        if (!dokPoz.IsSyKlasyfPozNull() && dokPoz.SyKlasyfPoz == definicja.syKlasyfPoz)
                        {
                            this.OknoDokumentZKKWPOZ(definicja, FKDokPoz.DataRow2FKDokPoz(dokPoz));
                        }
                    }
                    break;
                case "KW(STA)":
                    GeneratorOknoDokumentRDRejestruSK(definicja);
                        break;
                case "KW(DEK)":
                        GeneratorOknoDokumentRDRejestruSK(definicja);
                        break;
                case "KW(BEZ)":
                        GeneratorOknoDokumentRDRejestruSK(definicja);
                        break;
            }
        }
    }
}
