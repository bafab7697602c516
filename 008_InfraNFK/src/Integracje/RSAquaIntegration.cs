/*
 * Queues and sends settlement payments from the ledger to an external billing system reached
 * through native functions in RS_DLL.dll. Settlement and overpayment events
 * (PrzetwarzajFKRDekretyRozliczenia, DopiszNadplate, UsunNadplate, UsunFKRDekretyRozliczenia)
 * first filter the account by configured prefixes. They then split the amount into principal and
 * interest and store FKRSAquaZaplaty rows through ZaplataZapiszDoOdroczonejSynchronizacji with
 * przekazano cleared. PrzekazNieprzekazaneRozliczenia later loads the pending rows and passes each
 * to ZaplataPrzekazZapisz. That method resolves the counterparty, operator and cash report, calls
 * RS_Zaplata_dodaj, checks the balance and saves the outcome. Parameters, the ini-file path,
 * account separators, operator ids and report ids share MemoryCache.Default entries with a
 * 30-second sliding expiry.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;

using Infra.Typy;

using Infra.NFK;

using Infra.Standardy;

using Infra.Automaty;

using Infra.XInfra;

using Infra.Bezpieczenstwo;

using Infra.Bazy;

using Faktura;

namespace Infra.NFK.Integracje
{
    /// <summary>
    /// Holds only static members and one nested struct, so every caller in the process shares the
    /// same cache entries and native entry points.
    /// </summary>
    public class RSAquaIntegration
    {
        /// <summary>
        /// ZaplataPrzekazZapisz treats a positive return as success and stores that return in
        /// numer_raportu_id. Both amounts are passed as whole hundredths.
        /// </summary>
        [DllImport("RS_DLL.dll")]
        public static extern long RS_Zaplata_dodaj(string konfiguracja, int kwotazap, int kwotaods, DateTime datazap, long faktura_id, long numeracja_id, long numer_raportu_id, bool tryb_testowy, string opis, long kontrahent_id, long operator_id, bool przelicz);

        /// <summary>
        /// Callers treat a negative result as an unknown login. DajRSJakiToOperatorCache also uses
        /// -99 when the call throws.
        /// </summary>
        [DllImport("RS_DLL.dll")]
        public static extern int RS_JakiToOperator(string konfiguracja, string login, bool tryb_testowy);

        /// <summary>
        /// DajIdRaportuNaDzien calls this with operacja 0 and, only if that returns 0, again with
        /// operacja 1, each time for a single day as both start and end.
        /// </summary>
        [DllImport("RS_DLL.dll")]
        public static extern long RS_RaportKasowyBankowy(string konfiguracja, DateTime datapocz, DateTime datakon, long numeracja_id, short operacja, bool tryb_testowy, long operator_id);

        /// <summary>
        /// The return value is kept as fSaldo.blad, and the two ref arguments come back as the
        /// account and balance written by the native side.
        /// </summary>
        [DllImport("RS_DLL.dll")]
        public static extern int RS_DajDaneKontrahentaDlaIntegracji(string konfiguracja, long idKontrahent, DateTime DataSaldo, bool tryb_testowy, ref string out_konto, ref int out_saldo);

        /// <summary>
        /// Result shape of DajSaldoKthNaDzien. ZaplataPrzekazZapisz compares only saldo before and
        /// after a payment to judge whether it took effect.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct fSaldo
        {
            /// <summary>
            /// Holds the account string handed back through the ref argument of
            /// RS_DajDaneKontrahentaDlaIntegracji.
            /// </summary>
            public string konto;
            /// <summary>
            /// Balance returned by the native call. Two readings taken around a payment must differ
            /// for that payment to count as applied.
            /// </summary>
            public int saldo;
            /// <summary>
            /// Return code of RS_DajDaneKontrahentaDlaIntegracji, narrowed from int to short.
            /// </summary>
            public short blad;
        }
        /// <summary>
        /// Row status codes. DopiszNadplate writes "N", UsunNadplate writes "M", the invoice branch
        /// of PrzetwarzajFKRDekretyRozliczenia writes "R", UsunFKRDekretyRozliczenia writes "U" and
        /// an unmatched correction writes "B". Those methods use string literals with the same
        /// values rather than these constants, and the correction branch also writes "K", which has
        /// no constant here.
        /// </summary>
        public const string StatusNadplata = "N";
        public const string StatusUsunietaNadplata = "M";
        public const string StatusRozliczenie = "R";
        public const string StatusUsunieteRozliczenie = "U";
        public const string StatusBlad = "B";
        /// <summary>
        /// Fixed cache keys for single values. The operator and report keys are prefixes that get
        /// the login, or the day, numbering and operator, appended after "|".
        /// </summary>
        private const string KluczCacheParametry = "RSAquaSyncParametry";
        private const string KluczCacheZnakiKonta = "RSAquaSyncZnakiKonta";
        private const string KluczCacheRSPath = "RSAquaSyncRSPath";
        private const string KluczCacheSySlow = "RSAquaSyncSySlow";
        private const string KluczCacheRSJakiToOperator = "RSJakiToOperator";
        private const string KluczCacheRSRaportKasowy = "RSRaportKasowy";

        // Wspóldzielony cache aplikacji WinForms o krotkim okresie przechowywania (30 sekund).
        // Sluzy do ograniczenia liczby wywolan funkcji RS_DLL.
        static System.Runtime.Caching.ObjectCache aquaCache = System.Runtime.Caching.MemoryCache.Default;

        /// <summary>
        /// Integration counts as switched on when the RSAQUA_PAR parameter Konto1 exists and has a
        /// non-empty value. This reads UtilParams directly instead of the cached DajParametry.
        /// </summary>
        public static bool CzyWlaczonaIntegracjaRozliczen()
        {
            UtilParams parametr = UtilParams.DajObiekt("RSAQUA_PAR", "Konto1");
            return parametr != null && !String.IsNullOrEmpty(parametr.wartosc);
        }

        /// <summary>
        /// Every queueing path ends here. Clearing przekazano before the save records the row as
        /// not yet sent, and czyModyfikacja chooses update (Modyfikuj) over insert (Dopisz).
        /// </summary>
        public static void ZaplataZapiszDoOdroczonejSynchronizacji(FKRSAquaZaplaty zaplaty, bool czyModyfikacja)
        {
            zaplaty.przekazano = false;
            if (czyModyfikacja)
            {
                zaplaty.Modyfikuj();
            }
            else
            {
                zaplaty.Dopisz();
            }
        }

        /// <summary>
        /// Returns the final numer_raportu_id. That is the positive RS_Zaplata_dodaj result on
        /// success; -90 when the call reported success but the balance did not move; -99 when the
        /// counterparty or operator is missing or the call threw; or the report lookup's own
        /// non-positive result when no report was found. The field holds the report id going into
        /// the call and is then overwritten with the call's result.
        /// </summary>
        public static long ZaplataPrzekazZapisz(FKRSAquaZaplaty zaplaty, bool czyModyfikacja, Uprawnienia upr, bool trybTestowy, bool pokazujKomunikaty)
        {
            // RS_DLL takes money as an int count of hundredths, so 12.34 becomes 1234.
            const int rsaquaMnoznik = 100;
            string sySlow;
            string rsPath = DajSciezkeBazyRSAqua(out sySlow);
            // The old counterparty and report ids decide at the end whether the row has changed
            // enough to be saved.
            long? staryKth = zaplaty.idKth;
            long? starytNrRaportu = zaplaty.numer_raportu_id;
            // A missing or negative counterparty id is resolved from the stored ERP codes. Rows
            // queued with -99 get their id here, and a missing link yields -99 again.
            if (!zaplaty.idKth.HasValue || zaplaty.idKth.Value < 0)
            {
                if (!String.IsNullOrEmpty(zaplaty.sySlowERP) && !String.IsNullOrEmpty(zaplaty.syKthERP))
                {
                    var idKth = DajIdKthDlaRSAqua(zaplaty.sySlowERP, zaplaty.syKthERP, pokazujKomunikaty);
                    zaplaty.idKth = idKth;
                }
            }
            long wynik = -99;
            // Zero or negative ids skip the native calls and go straight to the -99 outcome.
            if (zaplaty.idKth.HasValue && zaplaty.idKth.Value > 0)
            {
                // Comes from the 30-second cache. Because the expiry is sliding, a cached -99 for
                // a login stays as long as it is read at least every 30 seconds, for example
                // inside a long batch loop.
                int uprOpeId = DajRSJakiToOperatorCache(rsPath, upr.Login, trybTestowy);
                if (uprOpeId < 0)
                {
                    if (pokazujKomunikaty)
                    {
                        Infra.Standardy.OknaDialogowe.ErrorSzablon("W systemie RSAqua brak operatora " + upr.Login + ", proszę uzupełnić i ponowić próbę.", "Uwaga");
                    }
                    zaplaty.numer_raportu_id = -99;
                }
                else
                {
                    // Looks up the report only when none is stored yet (null is treated as -99).
                    // The try also covers dataZap or numeracja_id being null, because .Value
                    // throws inside it and raportId then stays -99.
                    if (zaplaty.numer_raportu_id.GetValueOrDefault(-99) <= 0)
                    {
                        long raportId = -99;
                        try
                        {
                            raportId = DajIdRaportuNaDzienCache(zaplaty.dataZap.Value, zaplaty.numeracja_id.Value, uprOpeId, trybTestowy);
                        }
                        catch
                        {
                        }
                        zaplaty.numer_raportu_id = raportId;
                    }
                    // Both ids must be positive. If the report lookup returned 0 or -99, that
                    // value is already stored and no payment is sent.
                    if (zaplaty.idKth.Value > 0 && zaplaty.numer_raportu_id.Value > 0)
                    {
                        // The balance is read for the start of the day after the payment date, so
                        // a payment dated on day D is checked against the balance at midnight
                        // opening D+1, whatever time dataZap carries.
                        DateTime dataDoSalda = zaplaty.dataZap.Value.AddDays(1);
                        var dataPorownania = dataDoSalda.Date;
                        // Passed as the przelicz argument of RS_Zaplata_dodaj and kept false here.
                        bool odswiezDoDat = false;
                        try
                        {
                            // Read before the call so that an unchanged balance afterwards can be
                            // detected.
                            var saldoPrzed = DajSaldoKthNaDzien(zaplaty.idKth.Value, dataPorownania);

                            // Casting decimal to int truncates toward zero: 12.345 * 100 = 1234.5
                            // becomes 1234. A null kwotaOds makes .Value throw, as do an amount
                            // too large for int, a non-numeric idFaktury for long.Parse, and any
                            // native failure. The empty catch then leaves wynik at -99.
                            wynik = RS_Zaplata_dodaj(rsPath,
                                                   (int)(zaplaty.kwotaZap.Value * 100),
                                                   (int)(zaplaty.kwotaOds * rsaquaMnoznik).Value,
                                                   zaplaty.dataZap.Value,
                                                   long.Parse(zaplaty.idFaktury),
                                                   zaplaty.numeracja_id.Value,
                                                   zaplaty.numer_raportu_id.Value,
                                                   trybTestowy,
                                                   zaplaty.opis,
                                                   zaplaty.idKth.Value,
                                                   uprOpeId,
                                                   odswiezDoDat);
                            // Only a positive result with a non-zero amount is verified, because a
                            // zero payment would not change the balance anyway.
                            if (wynik > 0 && (((zaplaty.kwotaZap ?? 0) != 0) || ((zaplaty.kwotaOds ?? 0) != 0)))
                            {
                                var saldoPo = DajSaldoKthNaDzien(zaplaty.idKth.Value, dataPorownania);
                                // Equal balances before and after mean the payment had no effect,
                                // so the result is downgraded to -90 and przekazano stays false.
                                if (saldoPo == null || saldoPrzed != null && saldoPrzed.HasValue && saldoPrzed.Value.saldo == saldoPo.Value.saldo)
                                {
                                    // wyglada na to ze zwrucilo sukces ale naprawde nie dodalo zaplaty
                                    wynik = -90;
                                }
                            }
                        }
                        catch
                        {
                        }
                        // Overwrites the report id with the call result, so a failed send leaves
                        // the row with a non-positive value and the next attempt looks the report
                        // up again.
                        zaplaty.numer_raportu_id = wynik;
                    }
                }
            }
            else
            {
                zaplaty.numer_raportu_id = -99;
            }
            // Saves when the send produced a positive id or when the report or counterparty id
            // changed. An unchanged failed row is not written again. Every branch above assigns
            // numer_raportu_id, so the .Value in the return always has a value.
            if (zaplaty.numer_raportu_id > 0 || zaplaty.numer_raportu_id != starytNrRaportu || zaplaty.idKth != staryKth)
            {
                // Only a verified positive RS_Zaplata_dodaj result marks the row as sent. Rows
                // that changed but failed are saved still pending.
                if (wynik > 0)
                {
                    zaplaty.przekazano = true;
                }
                else
                {
                    zaplaty.przekazano = false;
                }
                if (czyModyfikacja)
                {
                    zaplaty.Modyfikuj();
                }
                else
                {
                    zaplaty.Dopisz();
                }
            }
            return zaplaty.numer_raportu_id.Value;
        }

        /// <summary>
        /// Maps the ERP dictionary and counterparty codes to the external id stored in
        /// XSlKthExtId.extId1. A missing link returns -99 and, when asked, shows a toast naming
        /// both codes.
        /// </summary>
        private static long DajIdKthDlaRSAqua(string sySlow, string syKth, bool wyswietlajKomunikaty)
        {
            var extId = Infra.XInfra.XSlKthExtId.DajObiekt(sySlow, syKth);
            if (extId == null)
            {
                if (wyswietlajKomunikaty)
                {
                    Infra.Automaty.InfraToastNotifier.Blad("Nie odnaleziono połączenia kontrahenta z RSAqua " + sySlow + "-" + syKth, "");
                }
                return -99;
            }
            else
            {
                return Convert.ToInt64(extId.extId1);
            }
        }

        /// <summary>
        /// Returns the last segment of the account after splitting on the ledger's special account
        /// characters. The character set is cached under one fixed key, so the set loaded for the
        /// first okres is reused for any okres until the entry expires.
        /// </summary>
        private static string DajSyKthWgKonta(string konto, XOkresy okres)
        {
            ZnakiSpecjalneKonta zsp = null;
            zsp = aquaCache[KluczCacheZnakiKonta] as ZnakiSpecjalneKonta;
            if (zsp == null)
            {
                zsp = FKParGlob.DajZnakiSpecjalneKonta(okres.okresO);
                System.Runtime.Caching.CacheItem item = new System.Runtime.Caching.CacheItem(KluczCacheZnakiKonta, zsp);
                System.Runtime.Caching.CacheItemPolicy policy = new System.Runtime.Caching.CacheItemPolicy();
                policy.SlidingExpiration = new TimeSpan(0, 0, 30);
                aquaCache.Set(item, policy);
            }
            var dane = XTPKOpis.Split(konto, zsp, true);
            return dane[dane.Length - 1];
        }

        /// <summary>
        /// Returns null only when the ERP codes have no external id. Otherwise it delegates to the
        /// id overload.
        /// </summary>
        public static fSaldo? DajSaldoKthNaDzien(string sySlowKth, string syKth, DateTime dzien)
        {
            var extId = Infra.XInfra.XSlKthExtId.DajObiekt(sySlowKth, syKth);
            if (extId == null)
            {
                return null;
            }
            return DajSaldoKthNaDzien(Convert.ToInt64(extId.extId1), dzien);
        }

        /// <summary>
        /// Always returns a value and always queries with tryb_testowy false. A native error shows
        /// up only in blad, not as null.
        /// </summary>
        public static fSaldo? DajSaldoKthNaDzien(long kthId, DateTime dzien)
        {
            string sySlow;
            string rsPath = DajSciezkeBazyRSAqua(out sySlow);
            // This string is handed to the native call as the ref argument, and whatever comes
            // back in it is stored in fSaldo.konto.
            string kontoAqua = "123456789012345678901234567890";
            int saldoAqua = 0;
            int out_blad = RS_DajDaneKontrahentaDlaIntegracji(rsPath, kthId, dzien, false, ref kontoAqua, ref saldoAqua);
            return new fSaldo { blad = (short)out_blad, konto = kontoAqua, saldo = saldoAqua };
        }

        /// <summary>
        /// The key holds the day (formatted yyyy-MM-dd), the numbering id and the operator id but
        /// not trybTestowy, so test and normal lookups within the expiry window share one result. A
        /// result of 0 or less is cached too. An exception from the lookup propagates without
        /// caching anything.
        /// </summary>
        public static long DajIdRaportuNaDzienCache(DateTime dzien, long idNumeracji, long idOperatora, bool trybTestowy)
        {
            long out1;
            string cacheKey = KluczCacheRSRaportKasowy + "|" + dzien.ToString("yyyy-MM-dd") + "|" + idNumeracji.ToString() + "|" + idOperatora.ToString();
            var raportKasowyCache = aquaCache.Get(cacheKey);
            if (raportKasowyCache != null)
            {
                out1 = (long)raportKasowyCache;
            }
            else
            {
                out1 = DajIdRaportuNaDzien(dzien, idNumeracji, idOperatora, trybTestowy);
                System.Runtime.Caching.CacheItem item = new System.Runtime.Caching.CacheItem(cacheKey, out1);
                System.Runtime.Caching.CacheItemPolicy policy = new System.Runtime.Caching.CacheItemPolicy();
                policy.SlidingExpiration = new TimeSpan(0, 0, 30);
                aquaCache.Set(item, policy);
            }
            return out1;
        }

        /// <summary>
        /// Asks RS_DLL for a report covering only the given day. Operation 0 is tried first and
        /// operation 1 only when it returns 0, and the id from whichever call ran last is returned.
        /// </summary>
        public static long DajIdRaportuNaDzien(DateTime dzien, long idNumeracji, long idOperatora, bool trybTestowy)
        {
            string rsPath;
            string sySlow;
            rsPath = DajSciezkeBazyRSAqua(out sySlow);
            DateTime dataPoczatkowaPrzyrostuZaplat = dzien;
            DateTime dataKoncowaPrzyrostuZaplat = dzien;
            long idPrzychodowegoRaportu = RSAquaIntegration.RS_RaportKasowyBankowy(rsPath, dataPoczatkowaPrzyrostuZaplat, dataKoncowaPrzyrostuZaplat, idNumeracji, 0, trybTestowy, idOperatora);
            if (idPrzychodowegoRaportu == 0)
            {
                idPrzychodowegoRaportu = RSAquaIntegration.RS_RaportKasowyBankowy(rsPath, dataPoczatkowaPrzyrostuZaplat, dataKoncowaPrzyrostuZaplat, idNumeracji, 1, trybTestowy, idOperatora);
            }
            return idPrzychodowegoRaportu;
        }

        /// <summary>
        /// Queues the external-side effect of a settlement on an integrated account. The third
        /// character of rodzajRozliczenia selects the path: 'N' queues invoice payments or
        /// overpayment removals, while the correction path distributes the amount over earlier
        /// queued payments. NumerId must be numeric, because long.Parse throws otherwise. The
        /// payment date is taken from the settlement's own decree.
        /// </summary>
        public static void PrzetwarzajFKRDekretyRozliczenia(FKRDekretyRozliczenia rozliczenie, Uprawnienia upr, XOkresy okres)
        {
            var par = DajParametry();
            if (!CzyKontoZawarteWIntegracji(par, rozliczenie.ostatnieKonto))
            {
                return;
            }
            decimal kwotaZap, kwotaOds;
            DateTime dataZapl;
            long faktId = long.Parse(par.NumerId);

            string stat, info, newInfo;
            FKDekrety fKDekretyRozl;
            string dokNr;
            // Besides the invoice id, this yields the counter-side decree and its document number.
            // The decree stays null when the third type character exists and is not 'N', so such
            // settlements stop at the next check.
            newInfo = DajIdFaktury(par, rozliczenie, out fKDekretyRozl, out dokNr);
            if (fKDekretyRozl == null)
            {
                return;
            }
            // An 'N' settlement without a document number is not queued at all.
            if (((rozliczenie.rodzajRozliczenia.Length > 2) && (rozliczenie.rodzajRozliczenia[2] == 'N')) && string.IsNullOrEmpty(dokNr))
            {
                return;
            }


            WyznaczKwotyRozliczenia(rozliczenie, par, out kwotaZap, out kwotaOds);
            dataZapl = FKDekrety.DajObiekt(rozliczenie.okresO, rozliczenie.rok, rozliczenie.mies, rozliczenie.dowodNr, rozliczenie.nrPozycjiKs, rozliczenie.nrDekretu).dekretDokDtWys.Value;
            var fKDekretyKlucz = FKDekretyKlucz.DajObiektLubDopisz(fKDekretyRozl.okresO, fKDekretyRozl.rok, fKDekretyRozl.mies, fKDekretyRozl.dowodNr, fKDekretyRozl.nrPozycjiKs, fKDekretyRozl.nrDekretu);
            // Because of the early return above, the else path runs only when rodzajRozliczenia
            // has two characters or fewer.
            if ((rozliczenie.rodzajRozliczenia.Length > 2) && (rozliczenie.rodzajRozliczenia[2] == 'N'))
            {
                stat = "R";
                string rSAquaSySlowKth = DajSySlowKthWRSAqua();
                string rSAquaSyKth = DajSyKthWgKonta(rozliczenie.ostatnieKonto, okres);
                FKDekrety fKDekretyRozlZpary;
                string dokNrRozlZpary;
                // Looks up the invoice from the settlement's own decree, while the earlier
                // DajIdFaktury call used the counter-side decree.
                var parWgRozliczen = DajIdFakturyZPary(par, rozliczenie, out fKDekretyRozlZpary, out dokNrRozlZpary);
                // When the own side yields no invoice id, the whole amount, negated, is taken off
                // as overpayment (for example principal 100 and interest 0 give
                // UsunNadplate(-100)). A failure there only shows a dialog, and queuing continues.
                if (parWgRozliczen == null || parWgRozliczen == "0")
                {
                    try
                    {
                        UsunNadplate(-(kwotaZap + kwotaOds), rozliczenie.ostatnieKonto, fKDekretyKlucz.fKDekretKlucz, (short)rozliczenie.nrPozycjiRozrRozl.Value, rozliczenie.zStronyRozl, dataZapl, upr, okres);
                    }
                    catch
                    {
                        Infra.Standardy.OknaDialogowe.ErrorSzablon("Nie można usunąć nadpłaty z systemu RSAqua.", "Uwaga");
                    }
                }
                else
                {
                    // With an invoice on the own side, a negated payment is queued against that
                    // side's decree key with the own period fields, mirroring the positive row
                    // queued below for the counter side.
                    var fKDekretyKluczZpary = FKDekretyKlucz.DajObiektLubDopisz(fKDekretyRozlZpary.okresO, fKDekretyRozlZpary.rok, fKDekretyRozlZpary.mies, fKDekretyRozlZpary.dowodNr, fKDekretyRozlZpary.nrPozycjiKs, fKDekretyRozlZpary.nrDekretu);
                    ZaplataZapiszDoOdroczonejSynchronizacji(new FKRSAquaZaplaty(fKDekretyKluczZpary.fKDekretKlucz, rozliczenie.nrPozycjiRozr, FKRSAquaZaplaty.DajNastLpZap(), rozliczenie.okresO, rozliczenie.rok, rozliczenie.mies, rozliczenie.nrRozliczenia, stat,
                                               string.IsNullOrEmpty(parWgRozliczen) || parWgRozliczen == "0" ? dokNrRozlZpary + "|Rozliczenie bez faktury" : dokNrRozlZpary + "|Rozliczenie faktury", -kwotaZap, -kwotaOds,
                                               dataZapl, parWgRozliczen, faktId, -99, -99, false, rSAquaSySlowKth, rSAquaSyKth, upr.Login, DateTime.Now
                                           ), false);
                }
                FKRSAquaZaplaty zaplaty;

                // The label is the document number plus a suffix telling whether the counter side
                // resolved to an invoice id other than "0".
                info = dokNr + "|Rozliczenie bez faktury";
                if (!(string.IsNullOrEmpty(newInfo)) && (newInfo != "0"))
                {
                    info = dokNr + "|Rozliczenie faktury";
                }
                // Queued with the NumerId parameter as numbering and -99 in the two positions
                // where the correction path passes the earlier row's Numer_raportu_id and IdKth.
                // ZaplataPrzekazZapisz therefore resolves both at send time from the ERP codes
                // given here.
                zaplaty = new FKRSAquaZaplaty(fKDekretyKlucz.fKDekretKlucz, rozliczenie.nrPozycjiRozrRozl, FKRSAquaZaplaty.DajNastLpZap(), rozliczenie.okresORozliczenia, rozliczenie.rokRozliczenia, rozliczenie.miesRozliczenia, rozliczenie.nrRozliczenia, stat,
                                           info, kwotaZap, kwotaOds,
                                           dataZapl, newInfo, faktId, -99, -99, false, rSAquaSySlowKth, rSAquaSyKth, upr.Login, DateTime.Now
                                       );
                ZaplataZapiszDoOdroczonejSynchronizacji(zaplaty, false);
            }
            else
            {
                // Correction path: the settled total (principal plus interest) is spread over the
                // earlier queued payments for the same decree key and position, taking from each
                // the smaller of what remains and what that payment holds.
                stat = "K";
                info = "Korekta raportu";
                FKRSAquaZaplaty zaplaty;
                DSZaplaty dsZaplaty = new DSZaplaty();
                dsZaplaty = FKRSAquaZaplaty.DajZaplatyDlaRozliczenia(fKDekretyKlucz.fKDekretKlucz, rozliczenie.nrPozycjiRozrRozl, dsZaplaty) as DSZaplaty;
                // Example: 150 against an earlier row of 100 principal and 30 interest queues -100
                // and -30, leaving 20. The next row of 50 and 0 then queues -20 and 0, leaving 0,
                // so the loop stops.
                decimal rozliczonaKwota = kwotaZap + kwotaOds;
                // When the running amount is not positive, no row is written for that earlier
                // payment, and the running amount becomes the negated sum of that payment's
                // principal and interest.
                foreach (DSZaplaty.FKRSAquaZaplatyRow zaplata in dsZaplaty.FKRSAquaZaplaty)
                {
                    // rozlicz caly dostepny saldo tego raportu lub cale jego saldo w zaleznosci co mniejsze
                    if (rozliczonaKwota > 0 && rozliczonaKwota <= zaplata.KwotaZap)
                    {
                        kwotaZap = -rozliczonaKwota;
                    }
                    else
                    {
                        kwotaZap = -zaplata.KwotaZap;
                    }
                    if (rozliczonaKwota > 0 && rozliczonaKwota + kwotaZap <= zaplata.KwotaOds)
                    {
                        kwotaOds = -(rozliczonaKwota + kwotaZap);
                    }
                    else
                    {
                        kwotaOds = -zaplata.KwotaOds;
                    }
                    bool czyRozliczajMaxCaloscPozostala = false;
                    if (rozliczonaKwota > 0)
                    {
                        czyRozliczajMaxCaloscPozostala = true;
                    }
                    else if (kwotaZap < 0 && zaplata.KwotaZap < 0)
                    {
                        if (kwotaZap >= zaplata.KwotaZap)
                        {
                            kwotaZap = -kwotaZap;
                        }
                        else
                        {
                            kwotaZap = -zaplata.KwotaZap;
                        }
                        kwotaOds = 0;
                        czyRozliczajMaxCaloscPozostala = true;
                    }
                    if (czyRozliczajMaxCaloscPozostala)
                    {
                        zaplaty = new FKRSAquaZaplaty(fKDekretyKlucz.fKDekretKlucz, rozliczenie.nrPozycjiRozrRozl, FKRSAquaZaplaty.DajNastLpZap(), rozliczenie.okresORozliczenia, rozliczenie.rokRozliczenia, rozliczenie.miesRozliczenia, rozliczenie.nrRozliczenia, stat,
                                                   info, kwotaZap, kwotaOds,
                                                   dataZapl, newInfo, zaplata.Numeracja_id, zaplata.Numer_raportu_id, zaplata.IdKth, false, zaplata.IsSySlowERPNull() ? null : zaplata.SySlowERP, zaplata.IsSyKthERPNull() ? null : zaplata.SyKthERP, upr.Login, DateTime.Now
                                               );
                        ZaplataZapiszDoOdroczonejSynchronizacji(zaplaty, false);
                        // After a row is written, the remainder moves entirely into kwotaZap (150
                        // - 100 - 30 = 20 in the example above) and interest resets to 0.
                        kwotaZap = rozliczonaKwota + kwotaZap + kwotaOds;
                        kwotaOds = 0;
                    }
                    rozliczonaKwota = kwotaZap + kwotaOds;
                    if (rozliczonaKwota == 0)
                    {
                        break;
                    }
                }
                // Any remainder left after all earlier payments is queued as status "B" with the
                // remaining amounts. With no earlier rows at all, the whole settled amount ends up
                // in this error row.
                if (rozliczonaKwota != 0)
                {
                    stat = "B";
                    info = "Błąd - Zapłata rozliczona ponad kwotę z poprzednich raportów";
                    string rSAquaSySlowKth = DajSySlowKthWRSAqua();
                    string rSAquaSyKth = DajSyKthWgKonta(rozliczenie.ostatnieKonto, okres);
                    zaplaty = new FKRSAquaZaplaty(fKDekretyKlucz.fKDekretKlucz, rozliczenie.nrPozycjiRozrRozl, FKRSAquaZaplaty.DajNastLpZap(), rozliczenie.okresORozliczenia, rozliczenie.rokRozliczenia, rozliczenie.miesRozliczenia, rozliczenie.nrRozliczenia, stat, info, kwotaZap, kwotaOds,
                                               dataZapl, newInfo, faktId, -99, -99, false, rSAquaSySlowKth, rSAquaSyKth, upr.Login, DateTime.Now
                                           );
                    ZaplataZapiszDoOdroczonejSynchronizacji(zaplaty, false);
                }
            }
        }

        /// <summary>
        /// Queues an overpayment ("N"), with the amount split by account prefix. An account
        /// matching neither split prefix still queues a row with both amounts at zero. The
        /// cancellation check runs before any row is built.
        /// </summary>
        public static void DopiszNadplate(decimal kwota, string konto, string dekretKlucz, short nrPozycjiRozr, string stronaDekretu, DateTime dataZaplaty, Uprawnienia upr, XOkresy okres)
        {
            var par = DajParametry();
            if (!CzyKontoZawarteWIntegracji(par, konto))
            {
                return;
            }
            decimal kwotaZap, kwotaOds;
            WyznaczKwotyRozliczenia(konto, kwota, par, out kwotaZap, out kwotaOds);

            string rSAquaSySlowKth = DajSySlowKthWRSAqua();
            string rSAquaSyKth = DajSyKthWgKonta(konto, okres);
            // If an unsent removal ("M") with exactly opposite amounts and the same ERP codes is
            // pending, it is deleted instead, so the two cancel out. Example: a pending M of -100
            // is removed by DopiszNadplate(100).
            var niePrzekazano = FKRSAquaZaplaty.DajObiektNieprzekazanyDlaKwotIStatusu(dekretKlucz, nrPozycjiRozr, -kwotaZap, -kwotaOds, "M");
            if ((niePrzekazano != null) && (niePrzekazano.sySlowERP == rSAquaSySlowKth) && (niePrzekazano.syKthERP == rSAquaSyKth))
            {
                niePrzekazano.Usun();
                return;
            }

            string stat = "N";
            string newInfo = "0";
            long faktId = long.Parse(par.NumerId);
            string dokNr;
            {
                // The label prefers the document number of the originating decree when the ledger
                // entry's syRozrachTran is "NA". Lookup errors are ignored, and the WN side falls
                // back to "Zwrot nadpłaty", any other side to "Nadpłata".
                string dekretNaliczenia = null;
                try
                {
                    FKRDekrety dek = FKRDekrety.DajObiektDlaFKDekretKlucz(dekretKlucz, stronaDekretu, nrPozycjiRozr);
                    if ((dek != null) && (dek.syRozrachTran == "NA"))
                    {
                        dekretNaliczenia = FKDekrety.DajObiekt(dek.okresO, dek.rok, dek.mies, dek.dowodNr, dek.nrPozycjiKs, dek.nrDekretu).dekretDokNr;
                    }
                }
                catch
                {
                }
                if (dekretNaliczenia != null)
                {
                    dokNr = dekretNaliczenia;
                }
                else if (stronaDekretu == "WN")
                {
                    dokNr = "Zwrot nadpłaty";
                }
                else
                {
                    dokNr = "Nadpłata";
                }
            }

            // Overpayments carry no settlement period fields and invoice id "0". The -99
            // counterparty and report ids are resolved when the row is sent.
            ZaplataZapiszDoOdroczonejSynchronizacji(new FKRSAquaZaplaty(dekretKlucz, nrPozycjiRozr, FKRSAquaZaplaty.DajNastLpZap(), null, null, null, null, stat, dokNr, kwotaZap, kwotaOds, dataZaplaty, newInfo, faktId, -99, -99, false, rSAquaSySlowKth, rSAquaSyKth, upr.Login, DateTime.Now), false);
        }

        /// <summary>
        /// Mirror of DopiszNadplate. It queues a removal ("M") unless an unsent overpayment ("N")
        /// with opposite amounts and the same ERP codes exists, in which case that row is deleted
        /// and nothing is queued.
        /// </summary>
        public static void UsunNadplate(decimal kwota, string konto, string dekretKlucz, short nrPozycjiRozr, string stronaDekretu, DateTime dataZaplaty, Uprawnienia upr, XOkresy okres)
        {
            var par = DajParametry();
            if (!CzyKontoZawarteWIntegracji(par, konto))
            {
                return;
            }
            decimal kwotaZap, kwotaOds;
            WyznaczKwotyRozliczenia(konto, kwota, par, out kwotaZap, out kwotaOds);
            string rSAquaSySlowKth = DajSySlowKthWRSAqua();
            string rSAquaSyKth = DajSyKthWgKonta(konto, okres);

            var niePrzekazano = FKRSAquaZaplaty.DajObiektNieprzekazanyDlaKwotIStatusu(dekretKlucz, nrPozycjiRozr, -kwotaZap, -kwotaOds, "N");
            if ((niePrzekazano != null) && (niePrzekazano.sySlowERP  == rSAquaSySlowKth) && (niePrzekazano.syKthERP == rSAquaSyKth))
            {
                niePrzekazano.Usun();
                return;
            }
            string info;
            string stat = "M";
            string newInfo = "0";
            long faktId = long.Parse(par.NumerId);
            // The label depends only on the decree side: WN gives the returned-overpayment
            // wording.
            if (stronaDekretu == "WN")
            {
                info = "Usunięty zwrot nadpłaty";
            }
            else
            {
                info = "Usunięta nadpłata";
            }

            ZaplataZapiszDoOdroczonejSynchronizacji(new FKRSAquaZaplaty(dekretKlucz, nrPozycjiRozr, FKRSAquaZaplaty.DajNastLpZap(), null, null, null, null, stat, info, kwotaZap, kwotaOds, dataZaplaty, newInfo, faktId, -99, -99, false, rSAquaSySlowKth, rSAquaSyKth, upr.Login, DateTime.Now), false);
        }


        /// <summary>
        /// Reverses a settlement. The queued "U" row carries the negated split amounts, and the
        /// same total is first re-added as overpayment, so a settlement of 100 principal queues
        /// DopiszNadplate(100) and then a "U" row of -100.
        /// </summary>
        public static void UsunFKRDekretyRozliczenia(FKRDekretyRozliczenia rozliczenie, Uprawnienia upr, XOkresy okres)
        {
            var par = DajParametry();
            if (!CzyKontoZawarteWIntegracji(par, rozliczenie.ostatnieKonto))
            {
                return;
            }
            FKDekrety fKDekretyRozl;
            string newInfoRozl;
            {
                string newInfo;
                // newInfoRozl receives the counter-side document number (the dokNr output) and
                // serves only as the label prefix. newInfo holds the invoice id.
                newInfo = DajIdFaktury(par, rozliczenie, out fKDekretyRozl, out newInfoRozl);
                if (fKDekretyRozl == null)
                {
                    return;
                }
                decimal kwotaZap, kwotaOds;
                WyznaczKwotyRozliczenia(rozliczenie, par, out kwotaZap, out kwotaOds);
                kwotaZap = -kwotaZap;
                kwotaOds = -kwotaOds;
                string stat = "U";
                string info;
                if (!(string.IsNullOrEmpty(newInfoRozl)))
                {
                    info = newInfoRozl + "|Usunięte rozliczenie";
                }
                else
                {
                    info = "Usunięte rozliczenie";
                }
                long faktId = long.Parse(par.NumerId);
                DateTime dataZapl = FKDekrety.DajObiekt(rozliczenie.okresO, rozliczenie.rok, rozliczenie.mies, rozliczenie.dowodNr, rozliczenie.nrPozycjiKs, rozliczenie.nrDekretu).dekretDokDtWys.Value;
                // Uses DajObiekt rather than DajObiektLubDopisz, so a decree that never got a key
                // queues nothing.
                var fKDekretyKlucz = FKDekretyKlucz.DajObiekt(fKDekretyRozl.okresO, fKDekretyRozl.rok, fKDekretyRozl.mies, fKDekretyRozl.dowodNr, fKDekretyRozl.nrPozycjiKs, fKDekretyRozl.nrDekretu);
                if (fKDekretyKlucz == null)
                {
                    return;
                }
                // DopiszNadplate runs first and may simply delete a pending "M" row. A failure
                // there only shows a dialog, and the "U" row is still queued.
                try
                {
                    DopiszNadplate(-(kwotaZap + kwotaOds), rozliczenie.ostatnieKonto, fKDekretyKlucz.fKDekretKlucz, (short)rozliczenie.nrPozycjiRozrRozl.Value, rozliczenie.zStronyRozl, dataZapl, upr, okres);
                }
                catch
                {
                    Infra.Standardy.OknaDialogowe.ErrorSzablon("Nie można dodać nadpłaty do systemu RSAqua.", "Uwaga");
                }
                string rSAquaSySlowKth = DajSySlowKthWRSAqua();
                string rSAquaSyKth = DajSyKthWgKonta(rozliczenie.ostatnieKonto, okres);
                ZaplataZapiszDoOdroczonejSynchronizacji(new FKRSAquaZaplaty(fKDekretyKlucz.fKDekretKlucz, rozliczenie.nrPozycjiRozrRozl, FKRSAquaZaplaty.DajNastLpZap(), null, null, null, null, stat, info, kwotaZap, kwotaOds, dataZapl, newInfo, faktId, -99, -99, false, rSAquaSySlowKth, rSAquaSyKth, upr.Login, DateTime.Now), false);
            }
        }

        /// <summary>
        /// Fills the caller's DataSet in place and returns the same instance.
        /// </summary>
        public static DataSet DajNieprzekazaneRozliczenia(DataSet ds)
        {
            FKRSAquaZaplaty.DajZaplatyNieprzekazane(ds);
            return ds;
        }

        /// <summary>
        /// Sends every pending row as an update with trybTestowy true and no dialogs, advancing the
        /// progress reporter by one per row. An AnulujException ends the loop and sets
        /// AnulowaniePrzetworzone, leaving rows handled before it as they were saved.
        /// </summary>
        public static void PrzekazNieprzekazaneRozliczenia(Uprawnienia upr, IRaportPostepu reporter)
        {
            DataSet zapNieprzekazane = new DataSet();
            RSAquaIntegration.DajNieprzekazaneRozliczenia(zapNieprzekazane);
            FKRSAquaZaplaty[] rsaquaZapNieprzekazane = Infra.Bazy.Narzedzia.DataTable2Obiekt<FKRSAquaZaplaty>(zapNieprzekazane, FKRSAquaZaplaty.DataRow2FKRSAquaZaplaty);
            try
            {
                RaportPostepuRozszerzenia.RaportPoczatekPracyEx(reporter, rsaquaZapNieprzekazane.Length);
                for (int nr = 0; nr < rsaquaZapNieprzekazane.Length; nr++)
                {
                    RSAquaIntegration.ZaplataPrzekazZapisz(rsaquaZapNieprzekazane[nr], true, upr, true, false);
                    RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);
                }
                RaportPostepuRozszerzenia.RaportKoniecPracyEx(reporter);
            }
            catch (AnulujException)
            {
                reporter.AnulowaniePrzetworzone = true;
            }
        }

        /// <summary>
        /// Key argument passed with the ini file's second line to CryptoStringHelper.Decrypt in
        /// DajSciezkeBazyRSAqua.
        /// </summary>
        private static string HiddenText
        {
            get
            {
                return "<ENCRYPTION_KEY_PLACEHOLDER>";
            }
        }

        /// <summary>
        /// Uses the SySlowKth parameter when it is not blank. Otherwise it takes the first line of
        /// the ini file through DajSciezkeBazyRSAqua, which is an empty string when the file is
        /// missing.
        /// </summary>
        private static string DajSySlowKthWRSAqua()
        {
            string out1;
            var par = DajParametry();
            if ((par != null) && (!String.IsNullOrWhiteSpace(par.SySlowKth)))
            {
                out1 = par.SySlowKth;
            }
            else
            {
                DajSciezkeBazyRSAqua(out out1);
            }
            return out1;
        }

        /// <summary>
        /// An empty or null prefix never matches, so an unset parameter cannot include every
        /// account. Example: "2011234" with prefix "201" is true, and with "" it is false. konto
        /// must not be null.
        /// </summary>
        public static bool StartsWithKontoBezPustych(string konto, string kontoPoczatek)
        {
            return !String.IsNullOrEmpty(kontoPoczatek) && (konto.StartsWith(kontoPoczatek));
        }

        /// <summary>
        /// An account belongs to the integration when it starts with the Konto1 or Konto2 prefix.
        /// Null or empty accounts are excluded before any prefix test.
        /// </summary>
        public static bool CzyKontoZawarteWIntegracji(RSAquaParametry par, string konto)
        {
            return (!String.IsNullOrEmpty(konto)) && ((StartsWithKontoBezPustych(konto, par.Konto1)) || (StartsWithKontoBezPustych(konto, par.Konto2)));
        }


        /// <summary>
        /// Returns null for accounts outside the integration. Otherwise it returns "0" unless the
        /// document number decodes in one of registers Rej1 to Rej4, tried in that order, with
        /// three non-zero parts where the first equals rok and the second equals mies. The id then
        /// comes from the invoice's czynszKlucz, or from extKlucz when the register is a correction
        /// register.
        /// </summary>
        public static string DajIdFaktury(RSAquaParametry par, string konto, int rok, int mies, string nrDokumentu)
        {
            if (!CzyKontoZawarteWIntegracji(par, konto))
            {
                return null;
            }

            string idFaktury = "0";
            int out_lVal = 0;
            int out_mVal = 0;
            int out_dVal = 0;
            string rejestrFaktur = "";
            FARejFakt fARejFakt = null;
            bool czyOdkodowano;
            try
            {
                FAFaktNag.OdkodujNrFaktTekst(nrDokumentu, par.Rej1, out out_lVal, out out_mVal, out out_dVal, out czyOdkodowano, out fARejFakt);
                if ((out_lVal != 0) && (out_mVal != 0) && (out_dVal != 0) && (out_lVal == rok) && (out_mVal == mies))
                {
                    rejestrFaktur = par.Rej1;
                }
                else
                {
                    FAFaktNag.OdkodujNrFaktTekst(nrDokumentu, par.Rej2, out out_lVal, out out_mVal, out out_dVal, out czyOdkodowano, out fARejFakt);
                    if ((out_lVal != 0) && (out_mVal != 0) && (out_dVal != 0) && (out_lVal == rok) && (out_mVal == mies))
                    {
                        rejestrFaktur = par.Rej2;
                    }
                    else
                    {
                        FAFaktNag.OdkodujNrFaktTekst(nrDokumentu, par.Rej3, out out_lVal, out out_mVal, out out_dVal, out czyOdkodowano, out fARejFakt);
                        if ((out_lVal != 0) && (out_mVal != 0) && (out_dVal != 0) && (out_lVal == rok) && (out_mVal == mies))
                        {
                            rejestrFaktur = par.Rej3;
                        }
                        else
                        {
                            FAFaktNag.OdkodujNrFaktTekst(nrDokumentu, par.Rej4, out out_lVal, out out_mVal, out out_dVal, out czyOdkodowano, out fARejFakt);
                            if ((out_lVal != 0) && (out_mVal != 0) && (out_dVal != 0) && (out_lVal == rok) && (out_mVal == mies))
                            {
                                rejestrFaktur = par.Rej4;
                            }
                        }
                    }
                }
            }
            catch
            {
                czyOdkodowano = false;
            }

            if ((czyOdkodowano) && (fARejFakt != null))
            {
                if (!fARejFakt.rejKorekt.Value)
                {
                    var fAFaktNagDodInfo = FAFaktNagDodInfo.DajObiekt(rejestrFaktur, out_dVal, out_lVal, out_mVal);
                    if (fAFaktNagDodInfo != null && !(String.IsNullOrEmpty(fAFaktNagDodInfo.czynszKlucz)))
                    {
                        idFaktury = fAFaktNagDodInfo.czynszKlucz;
                    }
                }
                else
                {
                    var fAKorNagDodInfo = FAKorNagDodInfo.DajObiekt(rejestrFaktur, out_dVal, out_lVal, out_mVal);
                    if (fAKorNagDodInfo != null && !(String.IsNullOrEmpty(fAKorNagDodInfo.extKlucz)))
                    {
                        idFaktury = fAKorNagDodInfo.extKlucz;
                    }
                }
            }
            return idFaktury;
        }

        /// <summary>
        /// Works on the counter side of the settlement (the fields ending in Rozl). dokNr comes
        /// from the document header when the decree has dokLp, and from the decree's own number
        /// otherwise. Every early return yields "0" with the outputs left null.
        /// </summary>
        public static string DajIdFaktury(RSAquaParametry par, FKRDekretyRozliczenia rozliczenie, out FKDekrety dFKDekretyRozl, out string dokNr)
        {
            string idFaktury = "0";

            dFKDekretyRozl = null;
            dokNr = null;
            if (!CzyKontoZawarteWIntegracji(par, rozliczenie.ostatnieKonto))
            {
                return idFaktury;
            }
            if ((rozliczenie.rodzajRozliczenia.Length > 2) && (rozliczenie.rodzajRozliczenia[2] != 'N'))
            {
                return idFaktury;
            }
            dFKDekretyRozl = FKDekrety.DajObiekt(rozliczenie.okresORozl, rozliczenie.rokRozl, rozliczenie.miesRozl, rozliczenie.dowodNrRozl, rozliczenie.nrPozycjiKsRozl, rozliczenie.nrDekretuRozl);
            if (dFKDekretyRozl == null)
            {
                return idFaktury;
            }
            if (dFKDekretyRozl.dokLp.HasValue)
            {
                FKDokNag dok = FKDokNag.DajObiekt(dFKDekretyRozl.okresO, dFKDekretyRozl.rok, dFKDekretyRozl.mies, dFKDekretyRozl.dowodNr, dFKDekretyRozl.dokLp);
                if (dok == null)
                {
                    return idFaktury;
                }
                dokNr = dok.dokNr;
            }
            else
            {
                dokNr = dFKDekretyRozl.dekretDokNr;
            }
            return DajIdFaktury(par, rozliczenie.ostatnieKonto, rozliczenie.rokRozl.Value, rozliczenie.miesRozl.Value, dokNr);
        }

        /// <summary>
        /// Same as the counter-side overload but reads the settlement's own decree fields, and it
        /// passes rok and mies, not rokRozl and miesRozl, to the register check.
        /// </summary>
        public static string DajIdFakturyZPary(RSAquaParametry par, FKRDekretyRozliczenia rozliczenie, out FKDekrety dFKDekrety, out string dokNr)
        {
            string idFaktury = "0";

            dFKDekrety = null;
            dokNr = null;
            if (!CzyKontoZawarteWIntegracji(par, rozliczenie.ostatnieKonto))
            {
                return idFaktury;
            }
            if ((rozliczenie.rodzajRozliczenia.Length > 2) && (rozliczenie.rodzajRozliczenia[2] != 'N'))
            {
                return idFaktury;
            }
            dFKDekrety = FKDekrety.DajObiekt(rozliczenie.okresO, rozliczenie.rok, rozliczenie.mies, rozliczenie.dowodNr, rozliczenie.nrPozycjiKs, rozliczenie.nrDekretu);
            if (dFKDekrety == null)
            {
                return idFaktury;
            }
            if (dFKDekrety.dokLp.HasValue)
            {
                FKDokNag dok = FKDokNag.DajObiekt(dFKDekrety.okresO, dFKDekrety.rok, dFKDekrety.mies, dFKDekrety.dowodNr, dFKDekrety.dokLp);
                if (dok == null)
                {
                    return idFaktury;
                }
                dokNr = dok.dokNr;
            }
            else
            {
                dokNr = dFKDekrety.dekretDokNr;
            }
            return DajIdFaktury(par, rozliczenie.ostatnieKonto, rozliczenie.rok.Value, rozliczenie.mies.Value, dokNr);
        }

        /// <summary>
        /// A1 prefixes put the whole amount in principal and A2 prefixes put it in interest. A1 is
        /// checked first, so an account matching both is treated as principal, and an account
        /// matching neither gives zero for both.
        /// </summary>
        private static void WyznaczKwotyRozliczenia(string konto, decimal kwota, RSAquaParametry par, out decimal dKwotaZap, out decimal dKwotaOds)
        {
            if (StartsWithKontoBezPustych(konto, par.Konto1A1) || StartsWithKontoBezPustych(konto, par.Konto2A1))
            {
                dKwotaZap = kwota;
                dKwotaOds = 0;
                return;
            }
            if (StartsWithKontoBezPustych(konto, par.Konto1A2) || StartsWithKontoBezPustych(konto, par.Konto2A2))
            {
                dKwotaZap = 0;
                dKwotaOds = kwota;
                return;
            }
            dKwotaZap = 0;
            dKwotaOds = 0;
        }

        /// <summary>
        /// The signed amount comes from the opposite column: a WN-side settlement uses kwotaRozlMA
        /// as is, while any other side negates kwotaRozlWN, so 50 on WN becomes -50. A null column
        /// counts as 0.
        /// </summary>
        private static void WyznaczKwotyRozliczenia(FKRDekretyRozliczenia rozliczenie, RSAquaParametry par, out decimal dKwotaZap, out decimal dKwotaOds)
        {
            decimal kwota;
            if (rozliczenie.zStronyRozl == "WN")
            {
                kwota = rozliczenie.kwotaRozlMA == null ? 0.0m : rozliczenie.kwotaRozlMA.Value;
            }
            else
            {
                kwota = rozliczenie.kwotaRozlWN == null ? 0.0m : -rozliczenie.kwotaRozlWN.Value;
            }
            WyznaczKwotyRozliczenia(rozliczenie.ostatnieKonto, kwota, par, out dKwotaZap, out dKwotaOds);
        }

        /// <summary>
        /// Asks RS_DLL for the current login's operator id in test mode, bypassing the operator
        /// cache, and returns the id widened to long. A negative value means the login is unknown.
        /// </summary>
        public static long TestKomunikacji(Uprawnienia upr)
        {
            string sciezkaBazyRsaqua;
            var rsPath = DajSciezkeBazyRSAqua(out sciezkaBazyRsaqua);
            return RS_JakiToOperator(rsPath, upr.Login, true);
        }

        /// <summary>
        /// The key holds only the login, not the path or test flag. An exception from the native
        /// call is cached as -99 for the same 30-second sliding window as a real id.
        /// </summary>
        private static int DajRSJakiToOperatorCache(string rsPath, string uprLogin, bool trybTestowy)
        {
            string cacheKey = KluczCacheRSJakiToOperator + "|" + uprLogin;
            var uprLoginNumCache = aquaCache.Get(cacheKey);
            int rsaquaIdOperatora;
            if (uprLoginNumCache != null)
            {
                rsaquaIdOperatora = (int)uprLoginNumCache;
            }
            else
            {
                rsaquaIdOperatora = -99;
                try
                {
                    rsaquaIdOperatora = RS_JakiToOperator(rsPath, uprLogin, trybTestowy);
                }
                catch
                { }
                System.Runtime.Caching.CacheItem item = new System.Runtime.Caching.CacheItem(cacheKey, rsaquaIdOperatora);
                System.Runtime.Caching.CacheItemPolicy policy = new System.Runtime.Caching.CacheItemPolicy();
                policy.SlidingExpiration = new TimeSpan(0, 0, 30);
                aquaCache.Set(item, policy);
            }
            return rsaquaIdOperatora;
        }

        /// <summary>
        /// The path and dictionary code are cached together, but only a missing path triggers a
        /// reload. The ini file in the user's ApplicationData folder supplies sySlow on line one, a
        /// value passed through Decrypt on line two and the path on line three. A missing file or
        /// any read error caches empty strings.
        /// </summary>
        private static string DajSciezkeBazyRSAqua(out string sySlow)
        {
            string out1;
            out1 = aquaCache.Get(KluczCacheRSPath) as string;
            sySlow = aquaCache.Get(KluczCacheSySlow) as string;
            if (out1 == null)
            {
                out1 = "";
                sySlow = "";
                var fileName = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NorreVio.dll.ini");
                FileInfo fileInfo = new FileInfo(fileName);
                if (fileInfo.Exists)
                {
                    try
                    {
                        using (StreamReader parametry = fileInfo.OpenText())
                        {
                            sySlow = parametry.ReadLine();
                            string s1 = parametry.ReadLine();
                            // An exception from Decrypt is caught by the outer handler before line
                            // three is read, leaving the path empty while sySlow keeps the first
                            // line.
                            s1 = Infra.Kryptografia.CryptoStringHelper.Decrypt(s1, RSAquaIntegration.HiddenText);
                            try
                            {
                                out1 = parametry.ReadLine();
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                {
                    System.Runtime.Caching.CacheItem item = new System.Runtime.Caching.CacheItem(KluczCacheRSPath, out1);
                    System.Runtime.Caching.CacheItemPolicy policy = new System.Runtime.Caching.CacheItemPolicy();
                    policy.SlidingExpiration = new TimeSpan(0, 0, 30);
                    aquaCache.Set(item, policy);
                }
                {
                    System.Runtime.Caching.CacheItem item = new System.Runtime.Caching.CacheItem(KluczCacheSySlow, sySlow);
                    System.Runtime.Caching.CacheItemPolicy policy = new System.Runtime.Caching.CacheItemPolicy();
                    policy.SlidingExpiration = new TimeSpan(0, 0, 30);
                    aquaCache.Set(item, policy);
                }
            }
            return out1;
        }

        /// <summary>
        /// Builds the parameter set from the RSAQUA_PAR entries, matching codes case-insensitively
        /// through ToUpper. Unknown codes are ignored, and a later duplicate code overwrites an
        /// earlier one. The result is cached for 30 seconds, so parameter changes show up once the
        /// entry expires.
        /// </summary>
        public static RSAquaParametry DajParametry()
        {
            RSAquaParametry out1 = null;
            out1 = aquaCache.Get(KluczCacheParametry) as RSAquaParametry;
            if (out1 == null)
            {
                out1 = new RSAquaParametry();
                foreach (KodOpis par in UtilParams.DajWszystkoLoginJakoKodOpis("RSAQUA_PAR"))
                {
                    switch (par.Kod.ToUpper())
                    {
                        case "KONTO1":
                            {
                                out1.Konto1 = par.Opis;
                                break;
                            }
                        case "KONTO2":
                            {
                                out1.Konto2 = par.Opis;
                                break;
                            }
                        case "REJ1":
                            {
                                out1.Rej1 = par.Opis;
                                break;
                            }
                        case "REJ2":
                            {
                                out1.Rej2 = par.Opis;
                                break;
                            }
                        case "REJ3":
                            {
                                out1.Rej3 = par.Opis;
                                break;
                            }
                        case "REJ4":
                            {
                                out1.Rej4 = par.Opis;
                                break;
                            }
                        case "KONTO1A1":
                            {
                                out1.Konto1A1 = par.Opis;
                                break;
                            }
                        case "KONTO2A1":
                            {
                                out1.Konto2A1 = par.Opis;
                                break;
                            }
                        case "KONTO1A2":
                            {
                                out1.Konto1A2 = par.Opis;
                                break;
                            }
                        case "KONTO2A2":
                            {
                                out1.Konto2A2 = par.Opis;
                                break;
                            }
                        case "NUMERID":
                            {
                                out1.NumerId = par.Opis;
                                break;
                            }
                        case "NRRAPID":
                            {
                                out1.NrRapId = par.Opis;
                                break;
                            }
                        case "SYSLOWKTH":
                            {
                                out1.SySlowKth = par.Opis;
                                break;
                            }
                    }
                }
                System.Runtime.Caching.CacheItem item = new System.Runtime.Caching.CacheItem(KluczCacheParametry, out1);
                System.Runtime.Caching.CacheItemPolicy policy = new System.Runtime.Caching.CacheItemPolicy();
                policy.SlidingExpiration = new TimeSpan(0, 0, 30);
                aquaCache.Set(item, policy);
            }
            return out1;
        }
    }
}
