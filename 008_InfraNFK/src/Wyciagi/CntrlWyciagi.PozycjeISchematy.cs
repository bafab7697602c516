/*
 * Derives display columns and review flags for imported bank statement positions, saves them, and
 * maintains the mappings from counterparties and operation codes to accounts or schemas.
 * WypelnijDodatkoweKolumnyHBWBImpDet computes the Cust* columns and the review flags of a position
 * row from its import fields, its settlement rows and an optional list of plan accounts.
 * ZapiszZmianyPozycjiWyciagu writes the position and replaces its settlements in one transaction,
 * reloads them into the dataset, and then calls it again. ImportujWyciag picks a parser from the
 * account's statement format and passes the filled dataset to UzupelnijWyciag_ZapiszDS. The schema
 * methods load rows and add operation descriptions to them, or write rows and create a missing
 * classifier in the same transaction. HBWB_Auto_Dopisz_KODY_OPERACJI uses that to add schema rows
 * for side and code pairs found in positions that have no mapping yet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Infra.Bezpieczenstwo;
using Infra.Obliczenia;
using Infra.Standardy;
using Infra.Testy;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.Wspolne;

namespace Infra.NFK.Wyciagi
{
    public partial class CntrlWyciagi
    {
        #region ===================== PUBLIC

        #region ===================== METODY FUNKCYJNE

        /// <summary>
        ///     Uzupełnia dodateowe kolumny dla pozycji wyciągu
        /// </summary>
        /// <param name="impWaluta"></param>
        /// <param name="planKont"></param>
        /// <param name="pozycjaRow"></param>
        /// <param name="rozrachunkiRows"></param>
        public void WypelnijDodatkoweKolumnyHBWBImpDet(string impWaluta, XTPKOpisSkrot[] planKont, DSDysponowanieWyciagow.HBWBImpDetRow pozycjaRow, HBWBImpDetRozrachunki[] rozrachunkiRows)
        {
            var builder = new StringBuilder();

            string adresKth = Konwersje.Strings.DajAdres(pozycjaRow.ImpMiastoKth, pozycjaRow.ImpMiastoKth, pozycjaRow.ImpKodPocztowyKth, pozycjaRow.ImpUlicaKth, null, null, null, null);
            adresKth = adresKth.Replace(Environment.NewLine, " "); //żeby nie zmieniło nam się "wysokości" wierszy w siatce

            //Opis do wyciągu
            builder.Clear();
            // CustOpis gets four lines: operation code and description, both name parts, the
            // flattened address, then ImpTresc1 and ImpTresc2 joined with no separator and
            // followed by a trailing newline.
            builder.Append(pozycjaRow.ImpKodOperacjiKlucz).Append(" ").Append(pozycjaRow.ImpOpisOperacji).AppendLine().Append(pozycjaRow.ImpNazwaKth1).Append(" ").Append(pozycjaRow.ImpNazwaKth2).AppendLine().Append(adresKth).AppendLine().Append(pozycjaRow.ImpTresc1).AppendLine(pozycjaRow.ImpTresc2);
            pozycjaRow.CustOpis = builder.ToString();

            decimal kwota;
            // An empty currency or "PLN" (case-insensitive) selects the PLN amount, and any other
            // currency selects the foreign amount; the settlement loop below uses the same rule.
            if (string.IsNullOrEmpty(impWaluta) || string.Equals(impWaluta, "PLN", StringComparison.CurrentCultureIgnoreCase))
            {
                kwota = pozycjaRow.ImpKwotaPLN;
            }
            else
            {
                kwota = pozycjaRow.ImpKwotaWAL;
            }

            // Only side "C" keeps the amount positive, and every other side value is negated; for
            // example, amount 100 with side "D" gives CustKwota -100. The unsigned kwota is still
            // used later for the pair-number list.
            pozycjaRow.CustKwota = string.Equals(pozycjaRow.ImpStrona, "C", StringComparison.CurrentCultureIgnoreCase) ? kwota : -kwota;

            //kontrahent
            if (!pozycjaRow.IsSySlowNull() && !pozycjaRow.IsSyKthNull())
            {
                // Set only when both SySlow and SyKth are present: "SySlow SyKth", then a newline
                // and the short name, or an empty second line when that name is null.
                pozycjaRow.CustKontrahent = pozycjaRow.SySlow + " " + pozycjaRow.SyKth + Environment.NewLine + (pozycjaRow.IsXSlKthXKopNazwaSkrNull() ? "" : pozycjaRow.XSlKthXKopNazwaSkr);
            }
            else
            {
                pozycjaRow.SetCustKontrahentNull();
            }

            //Konto/Schemat bilansowy
            if (pozycjaRow.InfraAlgPary == InfraAlgParaWgRozrachunkow)
            {
                if (rozrachunkiRows != null && rozrachunkiRows.Length > 0)
                {
                    string[] kontaKsiegoweDlaSchematu = rozrachunkiRows.Where(r => !string.IsNullOrWhiteSpace(r.kontoKsiegowe)).Select(r => r.kontoKsiegowe).Distinct().ToArray();
                    if (kontaKsiegoweDlaSchematu != null && kontaKsiegoweDlaSchematu.Length > 0)
                    {
                        pozycjaRow.CustKontoSchemat = $"z rozrachunku:{Environment.NewLine}{string.Join(Environment.NewLine, kontaKsiegoweDlaSchematu)}";
                    }
                    else
                    {
                        pozycjaRow.CustKontoSchemat = $"z rozrachunku{Environment.NewLine}* brak kont *";
                    }
                }
                else
                {
                    pozycjaRow.CustKontoSchemat = $"z rozrachunku{Environment.NewLine}* brak rozrachunków *";
                }
            }
            else if (!string.IsNullOrEmpty(pozycjaRow.KontoKsiegowe))
            {
                pozycjaRow.CustKontoSchemat = pozycjaRow.KontoKsiegowe;
            }
            else if (!string.IsNullOrEmpty(pozycjaRow.InfraSchemat))
            {
                pozycjaRow.CustKontoSchemat = pozycjaRow.InfraSchemat;
            }
            else
            {
                pozycjaRow.SetCustKontoSchematNull();
            }

            //czy do wyjaśnienia - kontrahent
            bool cDoWyjasnieniaKth = false;
            // The counterparty needs clarifying only when both SySlow and SyKth are null or empty;
            // either one alone is enough.
            if (pozycjaRow.IsSySlowNull() || string.IsNullOrEmpty(pozycjaRow.SySlow))
            {
                if (pozycjaRow.IsSyKthNull() || string.IsNullOrEmpty(pozycjaRow.SyKth))
                {
                    cDoWyjasnieniaKth = true;
                }
            }
            pozycjaRow.CustDoWyjasnieniaKth = cDoWyjasnieniaKth;

            //czy do wyjaśnienia - konto/schemat
            bool cDoWyjasnieniaKontoSchemat = false;
            // Order matters here. With no account, no schema and a non-settlement algorithm, the
            // position is flagged. With the settlement algorithm, it is flagged when there are no
            // settlements or any settlement lacks an account. A plain account is checked against
            // the plan only when planKont is not null. A position with a schema only is never
            // flagged.
            if (string.IsNullOrEmpty(pozycjaRow.KontoKsiegowe) && string.IsNullOrEmpty(pozycjaRow.InfraSchemat) && pozycjaRow.InfraAlgPary != InfraAlgParaWgRozrachunkow)
            {//było/jest jak wcześniej - zapytanie o konto/schemat ksiegowy
                cDoWyjasnieniaKontoSchemat = true;
            }
            else if (pozycjaRow.InfraAlgPary == InfraAlgParaWgRozrachunkow)
            {
                if (rozrachunkiRows == null || rozrachunkiRows.Length == 0 || rozrachunkiRows.Any(r => string.IsNullOrEmpty(r.kontoKsiegowe)))
                {
                    cDoWyjasnieniaKontoSchemat = true;
                }
            }
            else if (!string.IsNullOrEmpty(pozycjaRow.KontoKsiegowe))
            {
                //sprawdzenie, czy konto zwrócone z algorytmu KONTO_KTH występuje w planie kont i czy jest księgowalne (odfiltrowanie także potencjalnych kont nieść))
                if (planKont != null)
                {
                    // A negative index is taken as "account not in the plan". A found account that
                    // is not bookable is flagged the same way.
                    int pozycjaKonta = Array2.BinarySearchWartosc(planKont, pozycjaRow.KontoKsiegowe, k => k.Konto);
                    if (pozycjaKonta < 0 || !planKont[pozycjaKonta].Ksiegowalny)
                    {
                        cDoWyjasnieniaKontoSchemat = true;
                    }
                }
            }
            pozycjaRow.CustDoWyjasnieniaKontoSchemat = cDoWyjasnieniaKontoSchemat;

            //czy do wyjaśnienia - nr par
            bool cDoWyjasnieniaNrPary = false;
            // The pair number needs clarifying whenever InfraNrPary is null or empty, whatever the
            // algorithm.
            if (string.IsNullOrEmpty(pozycjaRow.InfraNrPary))
            {
                cDoWyjasnieniaNrPary = true;
            }
            pozycjaRow.CustDoWyjasnieniaNrPary = cDoWyjasnieniaNrPary;

            //numerki z rozrachunkow (X,kwota)
            List<NumerParyKwota> numeryParKwotyDoRozliczenia = new List<NumerParyKwota>();
            // Each settlement contributes its pair number and its amount in the statement
            // currency, chosen by the same PLN rule as the position amount.
            if (rozrachunkiRows != null && rozrachunkiRows.Length > 0)
            {
                foreach (var rozrachunekRow in rozrachunkiRows)
                {
                    decimal kwotaRozrachunku;
                    if (string.IsNullOrEmpty(impWaluta) || string.Equals(impWaluta, "PLN", StringComparison.CurrentCultureIgnoreCase))
                    {
                        kwotaRozrachunku = rozrachunekRow.kwotaRozlWyciagu.Value;
                    }
                    else
                    {
                        kwotaRozrachunku = rozrachunekRow.kwotaRozlWyciaguWal.Value;
                    }

                    numeryParKwotyDoRozliczenia.Add(new NumerParyKwota { NrPary = rozrachunekRow.nrPary, Kwota = kwotaRozrachunku });
                }
            }

            // The position's own pair number is added with the unsigned position amount only when
            // no settlement already has that number. The comparison ignores case, so settlement
            // "A1" suppresses position number "a1".
            if (!string.IsNullOrEmpty(pozycjaRow.InfraNrPary) && !numeryParKwotyDoRozliczenia.Any(nrP => string.Equals(pozycjaRow.InfraNrPary, nrP.NrPary, StringComparison.CurrentCultureIgnoreCase)))
            {
                numeryParKwotyDoRozliczenia.Add(new NumerParyKwota { NrPary = pozycjaRow.InfraNrPary, Kwota = kwota });
            }

            // Each entry becomes "nr - amount", formatted with N2 in the current culture, and
            // entries are separated by newlines. For example, 1234.5 under pl-PL gives "1 234,50".
            // An empty list yields an empty string.
            pozycjaRow.CustNrParKwoty = string.Join(Environment.NewLine, numeryParKwotyDoRozliczenia.Select(np => np.NrPary + " - " + np.Kwota.ToString("N2")));

            ///z samej specyfiki działania xslktha:
            /// cpv "wartość określająca czy kraj kontrahenta jest identyczny z 'PL' -> false, 
            ///      wartość określająca czy kraj kontrahenta jest inny niż 'PL' -> true                          
            ///      jeżeli sy_kth = NULL to wartość = 'stary' "
            /// wyglada na to ze np 12 - PL zwraca True :/ 
            if (pozycjaRow.IsXBialeKontaRaportWynikSprawdzeniaNull())
            {
                // Computed only when no result is stored yet. A missing SySlow or CzyXSlKth gives
                // ZGODNE, and a false CzyXSlKth gives NIEZGODNE. Otherwise the country decides:
                // null or exactly "PL" (case-sensitive) gives ZGODNE, and anything else gives
                // NIEZGODNE.
                if (pozycjaRow.IsSySlowNull() || pozycjaRow.IsCzyXSlKthNull())
                {
                    pozycjaRow.XBialeKontaRaportWynikSprawdzenia = XBialeKontaRaportKodEnum.ZGODNE.ToString();
                }
                else if (pozycjaRow.CzyXSlKth == false)
                {
                    pozycjaRow.XBialeKontaRaportWynikSprawdzenia = XBialeKontaRaportKodEnum.NIEZGODNE.ToString();
                }
                else
                {
                    if (pozycjaRow.IsXSlKthSyKrajNull() || (!pozycjaRow.IsXSlKthSyKrajNull() && pozycjaRow.XSlKthSyKraj == "PL"))
                    {
                        pozycjaRow.XBialeKontaRaportWynikSprawdzenia = XBialeKontaRaportKodEnum.ZGODNE.ToString();
                    }
                    else
                    {
                        pozycjaRow.XBialeKontaRaportWynikSprawdzenia = XBialeKontaRaportKodEnum.NIEZGODNE.ToString();
                    }

                }
            }
        }

        /// <summary>Zapisuje zmiany pozycji wyciągu i rozrachunków oraz uzupełnia kolumny dodatkowe</summary>
        /// <param name="pozycjaRow"></param>
        /// <param name="rozrachunkiRows"></param>
        public void ZapiszZmianyPozycjiWyciagu(string impWaluta, XTPKOpisSkrot[] planKont, DSDysponowanieWyciagow.HBWBImpDetRow pozycjaRow, HBWBImpDetRozrachunki[] rozrachunkiRows, DSDysponowanieWyciagow ds)
        {
            // The row is converted to an entity before the transaction. Commit is requested only
            // after the update, the settlement replacement and the dataset reload have all run.
            HBWBImpDet hbwbImpDet = HBWBImpDet.DataRow2HBWBImpDet(pozycjaRow);

            using (var transakcja = IoC.DajObiekt<ITransakcjaBD>())
            {
                // The counterparty bank number is cut to its first 8 characters before the update.
                if (hbwbImpDet.impBankKTH.Length > 8) hbwbImpDet.impBankKTH = hbwbImpDet.impBankKTH.Left(8);

                hbwbImpDet.Modyfikuj();

                // Settlements are replaced as a whole. Every stored row with the key (year,
                // account key, statement number, position number) is deleted, then each passed row
                // is inserted. A null or empty array leaves the position with no settlements.
                HBWBImpDetRozrachunki.UsunWszystkoDlaPozycjiWyciagu(hbwbImpDet.rok.Value, hbwbImpDet.kontoKlucz, hbwbImpDet.impNrWB.Value, hbwbImpDet.infraLpWB.Value);

                if (rozrachunkiRows != null && rozrachunkiRows.Length > 0)
                {
                    foreach (var dniRow in rozrachunkiRows)
                    {
                        dniRow.Dopisz();
                    }
                }

                //Usuwam z datasetu to samo, co usuwane z bazy, datsetu nie ruszam sam r/w do datasetu, bo "nadpisze" to co jest już z bazy
                if (ds != null)
                {
                    // The loop runs backwards because deleting an Added DataRow removes it from
                    // the table at once, and a forward loop would skip the next row. AcceptChanges
                    // then drops the remaining deleted rows, so the reload below cannot collide
                    // with stale ones.
                    for (int i = ds.HBWBImpDetRozrachunki.Count - 1; i >= 0; i--)
                    {
                        var dniRow = ds.HBWBImpDetRozrachunki[i];
                        if (dniRow.Rok == hbwbImpDet.rok.Value && dniRow.KontoKlucz == hbwbImpDet.kontoKlucz && dniRow.ImpNrWB == hbwbImpDet.impNrWB.Value && dniRow.InfraLpWB == hbwbImpDet.infraLpWB.Value)
                            dniRow.Delete();
                    }
                    ds.HBWBImpDetRozrachunki.AcceptChanges();

                    HBWBImpDetRozrachunki.DajWszystkoDlaPozycjiWyciagu(hbwbImpDet.rok.Value, hbwbImpDet.kontoKlucz, hbwbImpDet.impNrWB.Value, hbwbImpDet.infraLpWB.Value, ds);
                }

                transakcja.ZatwierdzPrzyDispose();
            }

            // The columns are recomputed after the commit from the settlement array passed in, not
            // from the rows just reloaded into the dataset.
            WypelnijDodatkoweKolumnyHBWBImpDet(impWaluta, planKont, pozycjaRow, rozrachunkiRows);
        }

        /// <summary>
        ///     Na stronie HBWB od razu po imporcie
        /// </summary>
        /// <param name="rwXKonto"></param>
        /// <param name="lstPliki"></param>
        /// <param name="reporter"></param>
        /// <returns></returns>
        public String[] ImportujWyciag(DSDysponowanieWyciagow.XKontaBankoweRow rwXKonto, List<string> lstPliki, IRaportPostepu reporter)
        {
            var lstRaport = new List<string>();
            var ds = new DSDysponowanieWyciagow();

            try
            {
                // The account's statement format chooses the parser, and every parser fills the
                // same dataset and report list. An unknown format adds a message and returns
                // before anything is saved.
                switch (rwXKonto.WBFormat)
                {
                    case "XML":
                        ImportZPliku_XML(lstPliki, lstRaport, ds, reporter);
                        break;
                    case "XMLISO20022":
                        ImportZPliku_XML_ISO20022(lstPliki, lstRaport, ds, reporter);
                        break;
                    case "VIDEOTELSZEROKITXT":
                        ImportZPliku_VIDEOTEL_SzerokiTXT(lstPliki, lstRaport, ds, reporter);
                        break;
                    case "ALIORMT940":
                        ImportZPliku_Alior_MT940(lstPliki, lstRaport, ds, reporter, false);
                        break;
                    case "PEKAOMT940":
                        // For PEKAO, bank numbers starting with "1930" pass false as the last
                        // argument and all others pass true.
                        if (rwXKonto.NrBanku.StartsWith("1930"))
                        {
                            ImportZPliku_PEKAO_MT940(lstPliki, lstRaport, ds, reporter, false);
                        }
                        else
                        {
                            ImportZPliku_PEKAO_MT940(lstPliki, lstRaport, ds, reporter, true);
                        }
                        break;
                    case "PKOMT940":
                        ImportZPliku_PKO_MT940(lstPliki, lstRaport, ds, reporter);
                        break;
                    case "INGMT940":
                        ImportZPliku_ING_MT940(lstPliki, lstRaport, ds, reporter);
                        break;
                    case "BZWBK":
                        ImportZPliku_BZWBK(lstPliki, lstRaport, ds, reporter);
                        break;
                    case "RAIFFEISENMT940":
                        ImportZPliku_Raiffeisen_MT940(lstPliki, lstRaport, ds, reporter);
                        break;
                    default:
                        lstRaport.Add(string.Format("{0} - nieobsługiwany format wyciągu, uzupełnij w modyfikacji konta bankowego {1}", rwXKonto.WBFormat, rwXKonto.NrKonta));
                        return lstRaport.ToArray();
                }
            }
            catch
            {
                throw;
            }

            // Reached only after a parser has run; the dataset it filled is saved here, and the
            // report messages are returned to the caller.
            this.UzupelnijWyciag_ZapiszDS(ds, lstRaport, reporter);
            return lstRaport.ToArray();
        }

        public void DajHBWBKontrahentSchematDlaKonta(string nrKonta, DSDysponowanieWyciagow ds)
        {
            // The table is cleared first so rows from a previously shown account do not remain.
            // Rows are loaded for the current period.
            ds.HBWBKontrahentSchemat.Clear();
            Infra.XInfra.HBWBKontrahentSchemat.DajWszystkoDlaKonta(this.okres.okresO, nrKonta, ds);
            var operacjeDlaKonta = DajOperacjeDlaKonta(nrKonta);

            foreach (DSDysponowanieWyciagow.HBWBKontrahentSchematRow row in ds.HBWBKontrahentSchemat)
            {
                // Codes are compared exactly. A row whose code has no matching operation shows the
                // bare code instead of the operation's text.
                var znalezionaOperacja = operacjeDlaKonta.FirstOrDefault(o => o.Kod == row.KodOperacji);
                if (znalezionaOperacja != null)
                {
                    row.CustKodIOpisOperacji = znalezionaOperacja.ToString();
                }
                else
                {
                    row.CustKodIOpisOperacji = row.KodOperacji;
                }
            }
        }

        public void DajHBWBOperacjaSchematDlaKonta(string nrKonta, DSDysponowanieWyciagow ds)
        {
            // Same procedure as the counterparty variant above, applied to operation schema rows.
            ds.HBWBOperacjaSchemat.Clear();
            Infra.XInfra.HBWBOperacjaSchemat.DajWszystkoDlaKonta(this.okres.okresO, nrKonta, ds);
            var operacjeDlaKonta = DajOperacjeDlaKonta(nrKonta);

            foreach (DSDysponowanieWyciagow.HBWBOperacjaSchematRow row in ds.HBWBOperacjaSchemat)
            {
                var znalezionaOperacja = operacjeDlaKonta.FirstOrDefault(o => o.Kod == row.KodOperacji);
                if (znalezionaOperacja != null)
                {
                    row.CustKodIOpisOperacji = znalezionaOperacja.ToString();
                }
                else
                {
                    row.CustKodIOpisOperacji = row.KodOperacji;
                }
            }
        }

        public KodOpis[] DajOperacjeDlaKonta(string kontoKlucz)
        {
            var operacjeWgKodu = HBWBImpDet.DajOperacjeDlaKonta(kontoKlucz);
            // Operations are grouped by code, and their descriptions are joined with ", ". For
            // example, code "100" with descriptions "X" and "Y" becomes KodOpis("100", "X, Y").
            return operacjeWgKodu.GroupBy(o => o.Kod).Select(grupaWgKodu => new { grupaWgKodu, opisyOperacji = grupaWgKodu.Select(g => g.Opis) }).Select(a => new KodOpis(a.grupaWgKodu.Key, string.Join(", ", a.opisyOperacji))).ToArray();
        }

        public String[] DajStronyDlaKoduOperacji(string kontoKlucz, string kodOperacji)
        {
            return HBWBImpDet.DajStronyDlaOperacji(kontoKlucz, kodOperacji);
        }


        public void DopiszHBWBKontrahentSchemat(Infra.XInfra.HBWBKontrahentSchemat daneWprowadzone)
        {
            // A null account or schema is stored as an empty string.
            daneWprowadzone.kontoKsiegowe = daneWprowadzone.kontoKsiegowe ?? "";
            daneWprowadzone.schemat = daneWprowadzone.schemat ?? "";

            daneWprowadzone.Dopisz();
        }

        public void ZmienHBWBKontrahentSchemat(Infra.XInfra.HBWBKontrahentSchemat daneWprowadzone)
        {
            // The same null-to-empty rule applies before an update.
            daneWprowadzone.kontoKsiegowe = daneWprowadzone.kontoKsiegowe ?? "";
            daneWprowadzone.schemat = daneWprowadzone.schemat ?? "";

            daneWprowadzone.Modyfikuj();
        }

        public string DajOpisOperacjiBezKodu(string opisOperacji, string formatWyciagu = null)
        {
            // A description longer than 4 characters that contains "_" anywhere loses its first 4
            // characters; for example, "ABC_Przelew" becomes "Przelew". All other input, including
            // null, is returned unchanged.
            if (!string.IsNullOrEmpty(opisOperacji) && opisOperacji.Length > 4 && opisOperacji.Contains("_"))
            {
                return opisOperacji.Substring(4);
            }
            else
            {
                return opisOperacji;
            }
        }

        public void DopiszHBWBOperacjaSchemat(Infra.XInfra.HBWBOperacjaSchemat daneWprowadzone)
        {
            using (var transakcja = IoC.DajObiekt<ITransakcjaBD>())
            {
                // The classifier is looked up by period, the statement register kind and the
                // classifier symbol. When it is missing, one is created from the operation
                // description with its code prefix stripped and cut to 35 characters. The
                // classifier and the schema row are written in one transaction.
                var klasyfikator = FKKlasyfikatoryPozDok.DajObiekt(daneWprowadzone.okresO.Value, RdRejestruWyciagi, daneWprowadzone.syKlasyfKwotyOperacji);
                if (klasyfikator == null)
                {
                    string opisOperacji;
                    if (!string.IsNullOrEmpty(daneWprowadzone.kodOperacji))
                    {
                        // The description comes from the grouped operation list, so it may be
                        // several descriptions joined with ", ". When the code is not found, the
                        // code itself is used.
                        var operacja = DajOperacjeDlaKonta(daneWprowadzone.kontoKlucz).FirstOrDefault(o => o.Kod == daneWprowadzone.kodOperacji);
                        if (operacja != null)
                        {
                            opisOperacji = DajOpisOperacjiBezKodu(operacja.Opis);
                        }
                        else
                        {
                            opisOperacji = daneWprowadzone.kodOperacji;
                        }
                    }
                    else
                    {
                        opisOperacji = string.Empty;
                    }

                    new FKKlasyfikatoryPozDok
                    {
                        okresO = daneWprowadzone.okresO.Value,
                        rdRejestru = RdRejestruWyciagi,
                        syKlasyfPoz = daneWprowadzone.syKlasyfKwotyOperacji,
                        naPozDok = opisOperacji.Left(35),
                        opis255 = string.Empty,
                        operZaloz = upr.Login,
                        dataCzasZaloz = DateTime.Now,
                        oper = upr.Login,
                        dataCzas = DateTime.Now
                    }.Dopisz();
                }

                daneWprowadzone.Dopisz();

                transakcja.ZatwierdzPrzyDispose();
            }
        }

        public void ZmienHBWBOperacjaSchemat(Infra.XInfra.HBWBOperacjaSchemat daneWprowadzone)
        {
            using (var transakcja = IoC.DajObiekt<ITransakcjaBD>())
            {
                // Unlike the insert path, a classifier is created here only when the symbol is not
                // empty. The stored description keeps its code prefix, and it is cut to 35
                // characters by Substring.
                if (!string.IsNullOrEmpty(daneWprowadzone.syKlasyfKwotyOperacji) && FKKlasyfikatoryPozDok.DajObiekt(daneWprowadzone.okresO.Value, RdRejestruWyciagi, daneWprowadzone.syKlasyfKwotyOperacji) == null)
                {
                    string opisOperacji;
                    if (!string.IsNullOrEmpty(daneWprowadzone.kodOperacji))
                    {
                        var operacja = DajOperacjeDlaKonta(daneWprowadzone.kontoKlucz).FirstOrDefault(o => o.Kod == daneWprowadzone.kodOperacji);
                        if (operacja != null)
                        {
                            opisOperacji = operacja.Opis;
                        }
                        else
                        {
                            opisOperacji = daneWprowadzone.kodOperacji;
                        }
                    }
                    else
                    {
                        opisOperacji = string.Empty;
                    }

                    if (opisOperacji.Length > 35) opisOperacji = opisOperacji.Substring(0, 35);

                    new FKKlasyfikatoryPozDok
                    {
                        okresO = daneWprowadzone.okresO.Value,
                        rdRejestru = RdRejestruWyciagi,
                        syKlasyfPoz = daneWprowadzone.syKlasyfKwotyOperacji,
                        naPozDok = opisOperacji,
                        opis255 = string.Empty,
                        operZaloz = upr.Login,
                        dataCzasZaloz = DateTime.Now,
                        oper = upr.Login,
                        dataCzas = DateTime.Now
                    }.Dopisz();
                }

                // The schema row is updated whether or not a classifier was created.
                daneWprowadzone.Modyfikuj();

                transakcja.ZatwierdzPrzyDispose();
            }
        }

        public void HBWB_Auto_Dopisz_KODY_OPERACJI(bool tylkoNowe)
        {
            using (var transakcja = Testy.IoC.DajObiekt<ITransakcjaBD>())
            {
                // Every account and every schema row uses the current period.
                int okresOkres = okres.okresO;
                var ds = new DSDysponowanieWyciagow();
                DajKontaBankowe(ds);
                foreach (var kontoRow in ds.XKontaBankowe)
                {
                    // Both tables are cleared for each account, so the comparison sees only that
                    // account's positions and schema rows.
                    ds.HBWBOperacjaSchemat.Clear();
                    ds.HBWBImpDet.Clear();

                    Infra.XInfra.HBWBOperacjaSchemat.DajWszystkoDlaKonta(okresOkres, kontoRow.NrKonta, ds);
                    Infra.XInfra.HBWBImpDet.DajWszystkoDlaOkresuIKonta(okresOkres, kontoRow.NrKonta, tylkoNowe, ds);
                    // Distinct (side, code) pairs are collected from positions and from existing
                    // schema rows. Tuple equality compares values, so Except leaves only pairs
                    // that appear in positions but have no schema row yet.
                    var wszystkieSparowaneDaneWyciagu = ds.HBWBImpDet.Select(det => new Tuple<string, string>(det.ImpStrona, det.ImpKodOperacjiKlucz)).Distinct().ToArray();
                    var wszystkieSparowaneKlasyfikacjaOperacji = ds.HBWBOperacjaSchemat.Select(op => new Tuple<string, string>(op.Strona, op.KodOperacji)).Distinct().ToArray();

                    var kodyOperacji = wszystkieSparowaneDaneWyciagu.Except(wszystkieSparowaneKlasyfikacjaOperacji).ToArray();
                    foreach (var para in kodyOperacji)
                    {
                        var operSchemat = new Infra.XInfra.HBWBOperacjaSchemat();
                        operSchemat.okresO = okres.okresO;
                        operSchemat.kontoKlucz = kontoRow.NrKonta;
                        // Only the first character of the position's side is kept.
                        operSchemat.strona = para.Item1[0];
                        operSchemat.kodOperacji = para.Item2;
                        // The classifier symbol is the code, "_" and the side; for example, code
                        // "100" with side 'D' gives "100_D".
                        operSchemat.syKlasyfKwotyOperacji = operSchemat.kodOperacji + "_" + operSchemat.strona;
                        operSchemat.kontoKsiegowe = string.Empty;
                        operSchemat.schemat = string.Empty;
                        operSchemat.trescStala = string.Empty;

                        // Each new row goes through DopiszHBWBOperacjaSchemat, so a missing
                        // classifier is created along with it.
                        DopiszHBWBOperacjaSchemat(operSchemat);

                    }
                }
                
                transakcja.ZatwierdzPrzyDispose();
            }
        }

        #endregion

        #endregion ===================== PUBLIC
    }
}
