/*
 * Computes the month's group 'S' special-condition records and keeps contract cost splits and
 * remote-work requests up to date. The monthly computation first deletes the month's old 'S'
 * records. It then matches position conditions valid in the month against monthly employment
 * statistics, subtracts qualifying full-day absences and writes one record per remaining span.
 * Remote-work requests are kept in step with their day-by-day plan: changing a request's period
 * deletes plan days that fall out and regenerates and saves those that come in, and deleting a
 * request first deletes its plan days. Plan rows are built from the generated schedule, reusing
 * stored rows and adding new ones flagged as unsaved.
 */
using System.Linq;
using Infra.Typy;
using Infra.XInfra;
using Infra.KP.Kadry.KPEKP.DostepDoDanych;
using Infra.KP.Kadry.KPEKP.Model;
using Infra.KP.Dziedzinowa;
using Infra.KP.Slowniki;
using Infra.KP.Wspolne.Model;
using Infra.XInfra.XKP.StrukturyDanychKP;
using System;
using Infra.Testy;
using Infra.Obliczenia;
using Infra.XInfra.XKPSlowniki;

namespace Infra.KP.Kadry.KPEKP.Logika
{
    public partial class CntrlHarmonogramy : ICntrlHarmonogramy
    {
        /// <summary>
        /// Rebuilds the month's group 'S' records and returns how many were written, which is zero
        /// when no condition overlaps the month. All deletes and inserts run inside the one
        /// transaction opened here.
        /// </summary>
        public int KPKOPWarunkiSzcezgolne_WyliczS(int rok, int mc, string kluczOdlicz)
        {
            int result = 0;
            using (XInfra.Wspolne.ITransakcjaBD t = IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>()) {
                char grupaWar = 'S';
                // Old records for the month are deleted before anything is checked, so a month
                // with no matching conditions ends with none stored.
                KPKOPWarunkiSzczegolne.UsunNaliczenieDlaRokMcZrodloDanych(rok, mc,grupaWar);
                DSKPSlWarSzczeg_StanowSl dsWarunki = new DSKPSlWarSzczeg_StanowSl();
                KPSlWarSzczeg_StanowSl.DajWszystkoStanowiskaPr(dsWarunki, grupaWar);
                RokMiesiac rokMiesiac = new RokMiesiac(rok, mc);
                // Keeps only conditions whose validity period overlaps the month, treating a null
                // DoDnia as open-ended. They are grouped by position code so each employment row
                // can look up every condition for its position.
                var qryWarunki = (from a in dsWarunki.KPSlWarSzczeg_StanowSl.Select(warunek => new { warunek, okresWarunku = new PrzedzialCzasu(warunek.OdDnia, (warunek.IsDoDniaNull() ? (DateTime?)null : warunek.DoDnia)) })
                                  where a.okresWarunku.PrzecinaSieZ(rokMiesiac.JakoPrzedzialCzasu())
                                  select a.warunek).ToLookup(r => r.KodStPr, r => r);
                if (qryWarunki.Count > 0) {
                    XInfra.XKPSlowniki.DSKPSlKlZal dsKlZal = new XInfra.XKPSlowniki.DSKPSlKlZal();
                    var klZal = KPSlKlZal.DajDlaKlucza(kluczOdlicz);
                    string[] skladnikiOdlicz = KPOpisKlZal.DajKodySkladnikowDlaKlZal(kluczOdlicz);
                    ICntrlAbsencje cntrlAbsencje = IoC.DajObiekt<ICntrlAbsencje>();
                    CntrlKPStatystyki cntrlStatystyki = new CntrlKPStatystyki(upr, okres);
                    // Monthly statistics are recalculated when missing or not current, so the rows
                    // read next reflect the present data.
                    if (!cntrlStatystyki.CzyIstniejeNaliczenieMiesieczne("XKP", rok, mc)
                        || !cntrlStatystyki.CzyNaliczenieMiesieczneJestAktualne("XKP", rok, mc))
                    {
                        cntrlStatystyki.PrzeliczNaliczenieMiesieczne("XKP", rok, mc);
                    }
                    DSDaneSumowanieMiesieczne dsWyniki = cntrlStatystyki.DajWierszeMiesieczne("XKP", rok, mc, null, true);

                    foreach (DSDaneSumowanieMiesieczne.KPStZatrSRow zatrRow in dsWyniki.KPStZatrS) {
                        // Employment rows whose position has no condition valid in the month are
                        // skipped.
                        if (qryWarunki.Contains(zatrRow.StanowPr)) {
                            foreach (DSKPSlWarSzczeg_StanowSl.KPSlWarSzczeg_StanowSlRow warunekRow in qryWarunki[zatrRow.StanowPr]) {
                                var rozneRow = KPSlRozne.DajObiekt(warunekRow.SymbSlow, warunekRow.Kod);
                                DateTime dataOd = zatrRow.DataZmiany;
                                // The working span starts at DataZmiany and lasts DniEtatoPrac
                                // days, with any fraction dropped: a change on day 3 with 10 days
                                // gives days 3 to 12.
                                DateTime dataDo = dataOd.AddDays((int)zatrRow.DniEtatoPrac-1);
                                var okresWarunku = new PrzedzialCzasu(warunekRow.OdDnia, (warunekRow.IsDoDniaNull() ? (DateTime?)null : warunekRow.DoDnia));
                                var okresPracyDepr = new PrzedzialCzasu(dataOd, dataDo);
                                // Narrows the working period to the part where the condition
                                // applies. A row that the condition does not touch is skipped.
                                PrzedzialCzasu pozostalyOkres = okresPracyDepr.CzescWspolna(okresWarunku);
                                if (!okresPracyDepr.PrzecinaSieZ(okresWarunku)) {
                                    continue;
                                }
                                // Only full-day absences whose code is among the components of
                                // kluczOdlicz are subtracted, so hourly absences and other codes
                                // leave the span intact; times are cut to whole dates.
                                PrzedzialCzasu[] okresyNieobecnosci = cntrlAbsencje.DajAbsencjeWOkresie(new UmowaIdentyfikator(zatrRow.NrEwid, zatrRow.TypUmowy[0], zatrRow.NrUmowy), new PrzedzialCzasu(dataOd, dataDo), true)
                                    .Where(abs => !abs.godzinowa.Value && skladnikiOdlicz.Contains(abs.kodAbsencji))
                                    .Select(abs => new PrzedzialCzasu(abs.dataOd.Value.Date, abs.dataDo.Value.Date))
                                    .ToArray();
                                // Subtracting the absences can split the span into several pieces,
                                // and each piece is stored as its own record.
                                var okresyDoZaliczenia = pozostalyOkres.RoznicaBezBrzeguDni(okresyNieobecnosci);
                                foreach (PrzedzialCzasu przedzial in okresyDoZaliczenia) {
                                    // The day count is the span length in days plus one, so both
                                    // end days count, and the description is cut to its first 80
                                    // characters.
                                    new KPKOPWarunkiSzczegolne(zatrRow.NrEwid,
                                          rok,
                                          zatrRow.PodstDodat[0],
                                          przedzial.DataOd.Value,
                                          zatrRow.NrUmowy,
                                          zatrRow.TypUmowy[0],
                                          przedzial.DataDo.Value,
                                          zatrRow.StanowPr,
                                          warunekRow.Kod,
                                          rozneRow.kodZus,
                                          przedzial.WyliczDlugosc().Days + 1,
                                          rozneRow.opis.Length > 80 ? rozneRow.opis.Substring(0, 80) : rozneRow.opis,
                                          warunekRow.MetodaObliczDni[0],
                                          upr.Login,
                                          DateTime.Now
                                          ).Dopisz();
                                    // The result counts written records, not days or employees.
                                    result++;
                                }
                            }
                        }
                    }
                }
                // Reached only after all deletes and inserts above finished without throwing.
                t.ZatwierdzPrzyDispose();
            }
            return result;
        }


        /// <summary>
        /// Pobiera koszty podzelone dla umowy za dany miesiąc
        /// </summary>
        public void DajDaneKPCZPPodzKosz(UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, Model.DSEKPOpisKosztowy ds)
        {
            // Employment contracts map to 'P' and every other contract type to 'C', while
            // grupaUmow takes the first character of the type's code.
            char typP = (umowaId.TypUmowy == TypUmowyEnum.UmowaOPrace ? 'P' : 'C');
            string nrUmowy = umowaId.NrUmowy;
            char grupaUmow = umowaId.TypUmowy.DajKod()[0];
            // The table is cleared first, so ds ends up holding only the rows loaded for this
            // contract and month.
            ds.KPCZPPodzKosz.Clear();
            KPCZPPodzKosz.DajWszystkoDlaMiesiacaUmowy(umowaId.NrEwid,rokMiesiac.Rok,rokMiesiac.Miesiac, typP,nrUmowy,grupaUmow,ds);
        }

        /// <summary>
        /// Realizuje rekord bazowy/chil KPCZPPodzKosz
        /// </summary>
        public void DopiszKPCZPPodzKosz(Dziedzinowa.KPCZPPodzKosz podzKosz)
        {
            // This method and the next two pass the entity to its own persistence call without
            // opening a transaction here.
            podzKosz.Dopisz();
        }

        /// <summary>
        /// Realizuje rekord bazowy/chil KPCZPPodzKosz
        /// </summary>
        public void ZmienKPCZPPodzKosz(Dziedzinowa.KPCZPPodzKosz podzKosz)
        {
            podzKosz.Modyfikuj();
        }

        /// <summary>
        /// Realizuje rekord bazowy/chil KPCZPPodzKosz
        /// </summary>
        public void UsunKPCZPPodzKosz(Dziedzinowa.KPCZPPodzKosz podzKosz)
        {
            podzKosz.Usun();
        }

        #region KPWnioskiPracaZdalna ------------------------------------------------------------------------
        /// <summary>
        /// Pobiera wszystko lub filtrowane dane z tabeli KPWnioskiPracaZdalna
        /// </summary>
        public void DajDaneKPWnioskiPracaZdalna(UmowaIdentyfikator umowaId, DateTime dataOd, DateTime dataDo, bool tylkoZaakceptowane, DSHarmonogramy.KPWnioskiPracaZdalnaDataTable dt)
        {
            KPWnioskiPracaZdalna.DajWszystkoUmowaOkres(umowaId, dataOd, dataDo, tylkoZaakceptowane, dt);
        }

        /// <summary>
        /// Wylicza liczbę dni pracy zdalnej w danym okresie.
        /// Liczba dni liczona jest w dniach roboczych.
        /// </summary>
        public int DajIloscDniKPWnioskiPracaZdalna(int nrEwid, DateTime dataOd, DateTime dataDo, string trybUdzielenia, bool tylkoZaakceptowane)
        {
            // Sums working days per request, each request clipped to dataOd..dataDo, and a request
            // with no end date runs to dataDo. Overlapping requests each add their own days, so
            // shared days are counted once per request.
            DSHarmonogramy ds = new DSHarmonogramy();
            KPWnioskiPracaZdalna.DajWszystkoOsobaOkresTrybUdzielenia(nrEwid, dataOd, dataDo, trybUdzielenia, ds.KPWnioskiPracaZdalna);
            ICntrlAbsencje cntrl = IoC.DajObiekt<ICntrlAbsencje>();
            
            int result = 0;
            foreach (DSHarmonogramy.KPWnioskiPracaZdalnaRow w in ds.KPWnioskiPracaZdalna)
            {
                // With tylkoZaakceptowane false, every loaded request counts.
                if (!tylkoZaakceptowane || w.ExprAkceptacja)
                {
                    DateTime doDnia = (w.IsDoDniaNull() ? dataDo : w.DoDnia);
                    // Example: asked for days 1–31 of a month, a request from day 10 with no end
                    // is clipped to days 10–31.
                    DateTime dataOdX = Math2.Max(dataOd, w.OdDnia);
                    DateTime dataDoX = Math2.Min(dataDo, doDnia);
                    DniGodzRobocze dni;
                    // A calendar that cannot answer for the clipped span aborts the whole count
                    // with an exception naming the span, rather than returning a partial sum.
                    if (!cntrl.KPKalCzasRob(dataOdX, dataDoX, w.NrEwid, w.TypUmowy, w.NrUmowy, out dni))
                    {
                        throw new ApplicationException("Kalendarz niekompletny w okresie " + dataOdX.ToShortDateString() + " " + dataDoX.ToShortDateString());
                    }
                    result += dni.DniRobocze;
                }
            }
            return result;
        }

        /// <summary>
        /// Realizuje rekord bazowy/chil KPWnioskiPracaZdalna
        /// </summary>
        public void DopiszKPWnioskiPracaZdalna(Dziedzinowa.KPWnioskiPracaZdalna wniosek)
        {
            wniosek.Dopisz();
        }

        /// <summary>
        /// Realizuje rekord bazowy/chil KPWnioskiPracaZdalna
        /// </summary>
        public void ZmienKPWnioskiPracaZdalna(Dziedzinowa.KPWnioskiPracaZdalna wniosek)
        {
            // Plan changes and the request update share one transaction, so they are stored
            // together.
            using (XInfra.Wspolne.ITransakcjaBD t = IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>()) {
                // Loads the stored version by key so its period can be compared with the edited
                // one.
                var stary = Dziedzinowa.KPWnioskiPracaZdalna.DajObiekt(wniosek.nrEwid, wniosek.typUmowy, wniosek.nrUmowy, wniosek.podstDodat, wniosek.dataWniosku);
                if (!stary.OkresWniosku.Equals(wniosek.OkresWniosku)) {
                    //wyliczam harmonogram
                    IDaneHarmonogramy cntrlDane = IoC.DajObiekt<IDaneHarmonogramy>();
                    DSHarmonogramy ds = new DSHarmonogramy();
                    // An open-ended old period is read up to the far-future end date used here.
                    cntrlDane.DajDaneKPPlanPracaZdalna(ds.KPPlanPracaZdalna, stary.nrEwid.Value, stary.typUmowy.ToString(), stary.nrUmowy, stary.OkresWniosku.DataOd.Value, stary.OkresWniosku.DataDo ?? new DateTime(9999, 12, 31));
                    // When the old period has no plan days, nothing is removed or generated and
                    // only the request itself is updated.
                    if (ds.KPPlanPracaZdalna.Any()) {
                        // Days in the old period but not in the new one lose their plan rows; for
                        // example, moving the start later removes the plan days before the new
                        // start.
                        var okresyDoUsuniecia = stary.OkresWniosku.RoznicaBezBrzeguDni(wniosek.OkresWniosku);
                        foreach (var okres in okresyDoUsuniecia) {
                            cntrlDane.UsunDaneKPPlanPracaZdalna(wniosek.nrEwid.Value, wniosek.typUmowy.ToString(), wniosek.nrUmowy, okres.DataOd.Value, okres.DataDo ?? new DateTime(9999, 12, 1));
                        }
                        var dniRobocze = Infra.XInfra.XOkresy.DajPierwszaIOstatniaDate();
                        // Newly covered days are limited to the range from
                        // XOkresy.DajPierwszaIOstatniaDate, and pieces outside it (null
                        // intersection) are skipped. For each piece the table is cleared, its rows
                        // rebuilt and the stored plan for that piece replaced.
                        foreach (var okres in wniosek.OkresWniosku.RoznicaBezBrzeguDni(stary.OkresWniosku)) {
                            var okresDoWyliczenia = dniRobocze.CzescWspolna(okres);
                            if (okresDoWyliczenia != null) {
                                ds.KPPlanPracaZdalna.Clear();
                                DajLubWygenerujDaneKPPlanPracaZdalnaDlaWniosku(wniosek, okresDoWyliczenia.DataOd.Value, okresDoWyliczenia.DataDo.Value, ds.KPPlanPracaZdalna);
                                ZapiszDaneKPPlanPracaZdalnaDlaWniosku(wniosek, okresDoWyliczenia.DataOd.Value, okresDoWyliczenia.DataDo.Value, Infra.Bazy.Narzedzia.DataTable2Obiekt<Dziedzinowa.KPPlanPracaZdalna>(ds.KPPlanPracaZdalna, Dziedzinowa.KPPlanPracaZdalna.DataRow2KPPlanPracaZdalna));
                            }
                        }

                    }
                }
                // The request is saved after its plan changes, whether or not the period changed.
                wniosek.Modyfikuj();
                t.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Realizuje rekord bazowy/chil KPWnioskiPracaZdalna
        /// </summary>
        public void UsunKPWnioskiPracaZdalna(Dziedzinowa.KPWnioskiPracaZdalna wniosek)
        {
            using (XInfra.Wspolne.ITransakcjaBD t = IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>()) {
                IDaneHarmonogramy cntrlDane = IoC.DajObiekt<IDaneHarmonogramy>();
                // Plan days for the whole request period are removed first, then the request, both
                // in one transaction.
                cntrlDane.UsunDaneKPPlanPracaZdalna(wniosek.nrEwid.Value, wniosek.typUmowy.ToString(), wniosek.nrUmowy, wniosek.OkresWniosku.DataOd.Value, wniosek.OkresWniosku.DataDo ?? new DateTime(9999, 12, 1));
                wniosek.Usun();
                t.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Builds a plan row for each scheduled day of the contract between dataOd and dataDo,
        /// appending to dt without clearing it. Stored plan rows are reused, and days with no
        /// stored row get a new row.
        /// </summary>
        public void DajLubWygenerujDaneKPPlanPracaZdalnaDlaWniosku(Dziedzinowa.KPWnioskiPracaZdalna wniosek, DateTime dataOd, DateTime dataDo, DSHarmonogramy.KPPlanPracaZdalnaDataTable dt)
        {
            UmowaIdentyfikator umowaId = new UmowaIdentyfikator(wniosek.nrEwid.Value, wniosek.typUmowy.Value, wniosek.nrUmowy);
            KrotkieDaneUmowy daneUmowy = IoC.DajObiekt<Kadry.KPZATR.Logika.ICntrlZatrudnienie>().DajUmoweKrotkieDane(umowaId);
            IDaneHarmonogramy cntrlDane = IoC.DajObiekt<IDaneHarmonogramy>();

            Dziedzinowa.KPHarmCzP[] danePlanu = KPEKP_HARCZP_Generuj_Daty(wniosek.nrEwid.Value, wniosek.typUmowy.ToString(), wniosek.nrUmowy, dataOd, dataDo, false, false, false);
            DSHarmonogramy ds = new DSHarmonogramy();
            cntrlDane.DajDaneKPPlanPracaZdalna(ds.KPPlanPracaZdalna, wniosek.nrEwid.Value, wniosek.typUmowy.ToString(), wniosek.nrUmowy, dataOd, dataDo);
            foreach (var dzienPlanu in danePlanu) {
                // The lookup key takes its group from PodstDodat in the contract's short data, not
                // from the request.
                var rowPlanPZ = ds.KPPlanPracaZdalna.FindByNrEwidTypUmowyGrupaUmowNrUmowyDataPracy(dzienPlanu.nrEwid.Value, dzienPlanu.typUmowy.ToString(), daneUmowy.PodstDodat.ToString(), dzienPlanu.nrUmowy, dzienPlanu.dataDD.Value);
                // A missing planned start falls back to the day itself, and missing nominal hours
                // fall back to 0.
                var planRozpPracy = dzienPlanu.planRozpPracy ?? dzienPlanu.dataDD.Value;
                var godzNomin = dzienPlanu.godzNomin ?? 0;
                // The text is the hours with two decimals plus ' od ' and the short start time
                // when a start is planned, so 8 hours from 7:00 gives '8.00 od 07:00', with
                // separators following the current culture; zero hours give an empty text.
                var czasPracyOpis = godzNomin != 0 ? (godzNomin.ToString("F2") + (dzienPlanu.planRozpPracy != null ? " od " + dzienPlanu.planRozpPracy.Value.ToString("t") : "")) : "";
                // Stored plan days that are not in the generated schedule are not copied to dt.
                if (rowPlanPZ != null) {
                    rowPlanPZ.CustHarmGodzNom = godzNomin;
                    rowPlanPZ.CustHarmPlanRozpPracy = planRozpPracy;
                    rowPlanPZ.CustHarmCzasPracyOpis = czasPracyOpis;
                    rowPlanPZ.CustCzyNowy = false;
                    // ImportRow copies the row into dt with the Cust columns just set and
                    // CustCzyNowy false.
                    dt.ImportRow(rowPlanPZ);
                } else {
                    // New rows take the requester side, requester name and remote address from the
                    // request, are stamped with the current login and time, and are flagged new
                    // with the label 'Nowy - do zapisania'.
                    dt.AddKPPlanPracaZdalnaRow(dzienPlanu.nrEwid.Value, dzienPlanu.typUmowy.ToString(), daneUmowy.PodstDodat.ToString(), dzienPlanu.nrUmowy, dzienPlanu.dataDD.Value, 0.0m,
                            (dzienPlanu.planRozpPracy != null ? dzienPlanu.planRozpPracy.Value : dzienPlanu.dataDD.Value), wniosek.zlecajacyStrona.ToString(), wniosek.zlecajacyNazwa, wniosek.adresPracyZdalnej,
                            false, upr.Login, DateTime.Now,
                            godzNomin, planRozpPracy, czasPracyOpis, true, "Nowy - do zapisania");
                }
            }

        }
        public void ZapiszDaneKPPlanPracaZdalnaDlaWniosku(Dziedzinowa.KPWnioskiPracaZdalna wniosek, DateTime dataOd, DateTime dataDo, Dziedzinowa.KPPlanPracaZdalna[] danePlanu)
        {
            IDaneHarmonogramy cntrlDane = IoC.DajObiekt<IDaneHarmonogramy>();
            using (XInfra.Wspolne.ITransakcjaBD t = IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>()) {
                // All stored plan rows of the contract between dataOd and dataDo are deleted and
                // the given rows inserted, so the array replaces that range; rows are inserted as
                // given even if dated outside it.
                cntrlDane.UsunDaneKPPlanPracaZdalna(wniosek.nrEwid.Value, wniosek.typUmowy.ToString(), wniosek.nrUmowy, dataOd, dataDo);
                foreach (var planPZ in danePlanu) {
                    planPZ.Dopisz();
                }
                t.ZatwierdzPrzyDispose();
            }
        }

        public string DajDomyslnyNumerWnioskuPracaZdalna(int rok)
        {
            // The number is the year, a slash and the count of that year's requests plus one, so a
            // year with 7 requests already gets the year followed by /8.
            return string.Format("{0}/{1}", rok, Dziedzinowa.KPWnioskiPracaZdalna.DajLiczbeWnioskowWRoku(rok) + 1);
        }
        #endregion
    }
}
