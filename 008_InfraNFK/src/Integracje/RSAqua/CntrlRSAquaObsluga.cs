/*
 * Compares, for each counterparty, the balance kept in the FK ledger plus unposted invoices and
 * corrections with the balance that RSAqua reports, and writes one row per counterparty into
 * DSPorownanieSald. The array overload of DajPorownanieSald selects the integrated settlement
 * accounts with DajWszystkieKontaDoAnalizySald and builds one turnover-and-balance report for all
 * of them with DajDaneDoSaldWFKPrzezObrotyISalda. It then hands each counterparty's share of that
 * report to DajSaldaKthPorownanieSaldWypelnijRow, which adds the invoice and RSAqua balances and
 * sets the agreement flag. The fields upr and okres are passed on to every controller the class
 * creates. The period-for-date lookups use their own period rather than the field.
 * PonowneNaliczenieZaplatDoFKRSAquaZaplaty re-sends overpayments to RSAqua inside one database
 * transaction.
 */
namespace Infra.NFK.Integracje.RSAqua
{
	using System;
	using System.Linq;
    using Infra.Bazy;
    using Infra.NFK.PlanKont.ObrotySalda;
    using Infra.NFK.Rozrachunki;
    using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
    using Infra.NFK.ZarzadzanieRaportami;
    using Infra.Standardy;
    using Infra.Standardy.KatalogKth;
    using System.Data;

    /// <summary>
    /// Kontroler RSAqua
    /// </summary>
    public class CntrlRSAquaObsluga
    {
        Infra.Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// Period given at construction. Its okresO is used directly by DajKontaKthDlaIntegracjiZRS
        /// and DajSaldoKthWFK, and it is passed to CntrlObslugaDowodow. The report methods look up
        /// their own period for the balance date instead.
        /// </summary>
        Infra.XInfra.XOkresy okres;

        public CntrlRSAquaObsluga(
            Infra.Bezpieczenstwo.Uprawnienia upr,
            Infra.XInfra.XOkresy okres)
        {
            this.upr=upr;
            this.okres=okres;
        }



        /// <summary>
        /// Reports one progress step per counterparty. On cancellation, rows already added stay in
        /// dsDoWypelnienia and the reporter is flagged instead of the exception propagating.
        /// </summary>
        public void DajPorownanieSald(
            Kontrahent[] kontrahenci,
            DateTime? dataSalda,
            DSPorownanieSald dsDoWypelnienia,
			Infra.Standardy.IRaportPostepu reporter)
		{
			try {
				Infra.Standardy.RaportPostepuRozszerzenia.RaportPoczatekPracyEx(reporter, kontrahenci.Length);

                // Accounts are gathered once for all counterparties, so the report at the next
                // step runs a single time rather than once per counterparty.
                Infra.XInfra.XTPKOpisSkrot[] kontaKsiegowane = DajWszystkieKontaDoAnalizySald(kontrahenci, dataSalda);
                string[] kontaDoSalda = kontaKsiegowane.Select(k => k.Konto).ToArray();

                // The registers and the FK number format are read once and reused for every
                // counterparty. A missing parameter or null value becomes "0", while a non-numeric
                // value makes int.Parse throw.
                string[] rejestryFakturIKorekt = Infra.NFK.Integracje.RSAquaIntegration.DajParametry().DajWszystkieUzyteRejestry();
                int formatNumeruFK = int.Parse(Faktura.FAParGlob.DajObiekt("FKFORMATNRDOKUM")?.wartoscParam ?? "0");


                Infra.NFK.PlanKont.ObrotySalda.KontaDoZestObrotySalda[] daneDoSaldWFK = DajDaneDoSaldWFKPrzezObrotyISalda(kontaDoSalda, dataSalda);
				foreach (Kontrahent kth in kontrahenci) {
					Infra.Standardy.RaportPostepuRozszerzenia.RaportWiadomoscEx(reporter, kth.SyKth);

                    // Keeps the report entries whose account belongs to this counterparty, matched
                    // by dictionary and analytic symbol and then joined by account symbol. A
                    // counterparty without such accounts gets an empty array, which yields an FK
                    // balance of 0, not null.
                    Infra.NFK.PlanKont.ObrotySalda.KontaDoZestObrotySalda[] daneDoSaldWFKDlaKth = (
                        from k in kontaKsiegowane
                        where k.SySlow==kth.SySlow && k.Analityka==kth.SyKth
                        join s in daneDoSaldWFK
                            on k.Konto equals s.KontoTPK
                        select s
                    ).ToArray();

                    var row = dsDoWypelnienia.Salda.NewSaldaRow();
                    row.SySlow = kth.SySlow;
                    row.SyKth = kth.SyKth;
                    row.NaSkrKth = kth.NazwaSkr;
                    DajSaldaKthPorownanieSaldWypelnijRow(kth.SySlow,
                        kth.SyKth,
                        daneDoSaldWFKDlaKth,
                        dataSalda,
                        rejestryFakturIKorekt,
                        formatNumeruFK,
                        row);
                    // The row is added even when no balance was found, so every processed
                    // counterparty appears in the result.
                    dsDoWypelnienia.Salda.AddSaldaRow(row);

					Infra.Standardy.RaportPostepuRozszerzenia.RaportPostepEx(reporter, 1);
				}

				Infra.Standardy.RaportPostepuRozszerzenia.RaportKoniecPracyEx(reporter);
			} catch(Infra.Typy.AnulujException) {
				reporter.AnulowaniePrzetworzone=true;
			}
		}


        /// <summary>
        /// Both bounds are inclusive and compared case-insensitively. For example, with bounds "A"
        /// and "C", "b" passes but "C1" does not, because it sorts after "C". A null lower bound
        /// passes every symbol, since string.Compare orders null before any string.
        /// </summary>
        public void DajPorownanieSald(
            string sySlow,
            string syKthOd, 
            string syKthDo,
            DateTime? dataSalda,
            DSPorownanieSald dsDoWypelnienia,
			Infra.Standardy.IRaportPostepu reporter)
		{
            Infra.Standardy.KatalogKth.Kontrahent[] kthDoAnalizy = Infra.XInfra.XSlKth.DajWszystkoJakoKontrahent(sySlow, null)
                .Select(kth => new { kth, czySyKthWiekszyRownyOd = (string.Compare(kth.SyKth, syKthOd, true) >= 0) })
                .Select(a => new { a, czySyKthMniejszyRownyDo = (string.Compare(a.kth.SyKth, syKthDo, true) <= 0) })
                .Where(a => a.a.czySyKthWiekszyRownyOd && a.czySyKthMniejszyRownyDo)
                .Select(a => a.a.kth)
                .ToArray();
            DajPorownanieSald(kthDoAnalizy, dataSalda, dsDoWypelnienia, reporter);
		}




        #region sald z RSAqua i FK

        /// <summary>
        /// Zbiera wszystkie konta księgowalne, rozrachunkowe kontrahentów, podlegające integracji z RSAqua.
        /// </summary>
        private Infra.XInfra.XTPKOpisSkrot[] DajWszystkieKontaDoAnalizySald(Infra.Standardy.KatalogKth.Kontrahent[] kthDoAnalizy,
            DateTime? dataSalda)
        {
            // Uses the period containing the balance date, or today when no date is given. When no
            // period exists, -1 is passed on.
            Infra.XInfra.XOkresy okres = Infra.XInfra.XOkresy.DajOkresDlaDaty(dataSalda ?? DateTime.Today, true);
            int okresId = -1;
            if (okres!=null) {
                okresId = okres.okresO;
            }

            var parametryIntegracji = RSAquaIntegration.DajParametry();
            Infra.XInfra.XTPKOpisSkrot[] wszystkieKonta = Infra.XInfra.XTPKOpis.DajWszystkoSkrot(okresId);

            // Keeps postable settlement accounts covered by the integration and joins them on the
            // pair (dictionary, analytic = counterparty symbol). A counterparty listed twice in
            // the input yields its accounts twice.
            Infra.XInfra.XTPKOpisSkrot[] wynik = wszystkieKonta
                .Where(k => k.Ksiegowalny && k.Rozrachunkowe && RSAquaIntegration.CzyKontoZawarteWIntegracji(parametryIntegracji, k.Konto))
                .Join(kthDoAnalizy, 
                    k => new { k.SySlow, k.Analityka }, 
                    kth => new { kth.SySlow, Analityka = kth.SyKth },
                    (k, kth) => k
                )
                .ToArray();
            return wynik;
        }



        /// <summary>
        /// Wypełnia rekord na podstawie przekazanych obrotów i sald.
        /// </summary>
        public void DajSaldaKthPorownanieSaldWypelnijRow(string sySlow,
            string syKth,
            KontaDoZestObrotySalda[] obrotySaldaKth,
            DateTime? dataSalda,
            string[] rejestryFakturIKorekt,
            int formatNumeruFK,
            DSPorownanieSald.SaldaRow rowDoWypelnienia)
        {
            // The array overload always returns a value, so SaldoKthFK and, below, SaldoKthERP are
            // always set here.
            decimal? saldoKthWFK = DajSaldoKthWFKPrzezObrotyISalda(obrotySaldaKth);
            if (saldoKthWFK.HasValue) {
                rowDoWypelnienia.SaldoKthFK = saldoKthWFK.Value;
            }

            decimal? saldoKthWFaktura = DajSaldoKthWFakturzeLubXIDokDod(sySlow, syKth, dataSalda, rejestryFakturIKorekt, formatNumeruFK);
            if (saldoKthWFaktura.HasValue) {
                rowDoWypelnienia.SaldoKthFaktura = saldoKthWFaktura.Value;
            }


            // The ERP balance treats a missing side as zero. For example, FK 120.00 with no
            // invoice amount gives 120.00, and with an invoice amount of 30.50 gives 150.50.
            if (saldoKthWFK.HasValue || saldoKthWFaktura.HasValue) {
                rowDoWypelnienia.SaldoKthERP = (saldoKthWFK ?? 0) + (saldoKthWFaktura ?? 0);
            }

            // extId1 holds the RSAqua counterparty key. With no mapping object or a null extId1,
            // nothing is written: the row gets no RS balance, no error text and no agreement flag.
            var kthXKpaExtId = Infra.XInfra.XSlKthExtId.DajObiekt(sySlow, syKth);
            if (kthXKpaExtId!=null && kthXKpaExtId.extId1!=null) {
                if (long.TryParse(kthXKpaExtId.extId1, out long idRSAquaKth)) {
                    rowDoWypelnienia.IdKthRS = idRSAquaKth;
                    string bladOpis;
                    // The parsed key is only stored in the row. The RSAqua balance is requested by
                    // dictionary and counterparty symbol, and any error text overwrites BladOpis,
                    // with null on success.
                    decimal? saldoKthRS = DajSaldoRSAqua(sySlow, syKth, dataSalda, out bladOpis);
                    rowDoWypelnienia.BladOpis = bladOpis;
                    if (saldoKthRS.HasValue) {
                        rowDoWypelnienia.SaldoKthRS = saldoKthRS.Value;
                    }
                } else {
                    rowDoWypelnienia.BladOpis = "Brak powiązania kontrahenta z programem RSAqua";
                }
            }

            // The flag is set only when both balances exist. It is an exact decimal comparison, so
            // 100.00 and 100.0 agree but 100.00 and 100.01 do not.
            if (!rowDoWypelnienia.IsSaldoKthERPNull() && !rowDoWypelnienia.IsSaldoKthRSNull()) {
                rowDoWypelnienia.CzySaldoZgodne = (rowDoWypelnienia.SaldoKthERP == rowDoWypelnienia.SaldoKthRS);
            }

        }





        /// <summary>
        /// Builds a separate report for the given accounts on every call before filling the row.
        /// When handling many counterparties, the array overload of DajPorownanieSald avoids this
        /// cost.
        /// </summary>
        public void DajSaldaKthPorownanieSald(string sySlow,
            string syKth,
            string[] konta,
            DateTime? dataSalda,
            string[] rejestryFakturIKorekt,
            int formatNumeruFK,
            DSPorownanieSald.SaldaRow rowDoWypelnienia)
        {
            var daneDoSaldWFK = DajDaneDoSaldWFKPrzezObrotyISalda(konta, dataSalda);
            DajSaldaKthPorownanieSaldWypelnijRow(sySlow, 
                syKth, 
                daneDoSaldWFK, 
                dataSalda, 
                rejestryFakturIKorekt, 
                formatNumeruFK, 
                rowDoWypelnienia);
        }



        /// <summary>
        /// Loads the counterparty's accounts into dsRozrachunki.XTPKOpis and then ticks CustWybor
        /// on the integrated ones. When no integration parameters exist, every account is ticked.
        /// Ticks already present are never cleared.
        /// </summary>
        public void DajKontaKthDlaIntegracjiZRS(
            string sySlow, 
            string syKth,
            DSUzgadnianieRozrachunkow dsRozrachunki)
        {
            var okresId = okres.okresO;
            var cntrlDokumenty = new CntrlRozrachunki(upr, okres);
            cntrlDokumenty.UzgadnianieRozrachOdswiezKontaAnalityki(okresId, sySlow, syKth, dsRozrachunki);


            RSAquaParametry parametry = RSAquaIntegration.DajParametry();
            foreach (var rowKontoTPK in dsRozrachunki.XTPKOpis) {
                 if (parametry == null || RSAquaIntegration.CzyKontoZawarteWIntegracji(parametry, rowKontoTPK.Konto)) {
                    rowKontoTPK.CustWybor = true;
                }
            }
        }



        /// <summary>
        /// Computes the FK balance from the settlement reconciliation data instead of the report.
        /// Without a date it uses the current state; with a date it uses the booking state on that
        /// day.
        /// </summary>
        public decimal? DajSaldoKthWFK(string sySlow, string syKth, string[] kontaDoSlada, DateTime? dataSalda)
        {
            var okresId = okres.okresO;
            var stanNaDzienParam = StanNaDzienEnum.StanAktualny;
            DateTime? stanNaDzienParamDzien = null;
            if (dataSalda.HasValue) {
                stanNaDzienParam = StanNaDzienEnum.StanNaDzienKsiegowy;
                stanNaDzienParamDzien = dataSalda;
            }

            var dsRozrachunki = new DSUzgadnianieRozrachunkow();

            var cntrlDokumenty = new CntrlRozrachunki(upr, okres);
            cntrlDokumenty.UzgadnianieRozrachOdswiezDaneDekrety(okresId,
                sySlow, syKth,
                kontaDoSlada, 
                stanNaDzienParam, stanNaDzienParamDzien, 
                true,
                dsRozrachunki);


            // Totals are reset before summing because the refresh may already have filled
            // Podsumowanie.
            foreach (var r in dsRozrachunki.Podsumowanie) {
                r.CustPozostaloMA=0.0M;
                r.CustPozostaloWN=0.0M;
            }

            // Each entry adds its amounts in its own currency to row 0 of that currency. For
            // non-PLN entries, row 1 of the same currency also accumulates the PLN equivalents.
            foreach (var r in dsRozrachunki.FKRdekrety) {
                string wal = r.SyWalRozl;
                var rGlow = dsRozrachunki.Podsumowanie.FindByCustWierszPLNSyWalRozl(0, wal);
                if (rGlow == null) {
                    rGlow = dsRozrachunki.Podsumowanie.NewPodsumowanieRow();
                    rGlow.SyWalRozl = wal;
                    rGlow.CustWalutaPrez = wal;
                    rGlow.CustWierszPLN = 0;
                    rGlow.CustWybor = false;
                    dsRozrachunki.Podsumowanie.AddPodsumowanieRow(rGlow);
                }

                if (!r.IsCustPozostaloWalWNNull()) {
                    rGlow.CustPozostaloWN += r.CustPozostaloWalWN;
                }
                if (!r.IsCustPozostaloWalMANull()) {
                    rGlow.CustPozostaloMA += r.CustPozostaloWalMA;
                }


                // PLN entries need no row 1, because their currency amounts are already in PLN.
                if (!string.Equals(wal, "PLN", StringComparison.CurrentCultureIgnoreCase)) {
                    var rSplicony = dsRozrachunki.Podsumowanie.FindByCustWierszPLNSyWalRozl(1, wal);
                    if (rSplicony == null) {
                        rSplicony = dsRozrachunki.Podsumowanie.NewPodsumowanieRow();
                        rSplicony.SyWalRozl = wal;
                        rSplicony.CustWalutaPrez = "PLN";
                        rSplicony.CustWierszPLN = 1;
                        rSplicony.CustWybor = false;
                        dsRozrachunki.Podsumowanie.AddPodsumowanieRow(rSplicony);
                    }

                    if (!r.IsCustPozostaloWNNull()) {
                        rSplicony.CustPozostaloWN += r.CustPozostaloWN;
                    }

                    if (!r.IsCustPozostaloMANull()) {
                        rSplicony.CustPozostaloMA += r.CustPozostaloMA;
                    }

                }
            }



            // Only a PLN-currency row gives the result, as Wn minus Ma: 500 Wn and 200 Ma give
            // 300. When the counterparty has no PLN entries, the method returns null even if row 1
            // of another currency holds PLN equivalents.
            var miejsceGlowne = dsRozrachunki.Podsumowanie.FirstOrDefault(p => string.Equals(p.SyWalRozl, "PLN", StringComparison.CurrentCultureIgnoreCase));
            if (miejsceGlowne==null) {
                return null;
            } else {
                var saldoKontrahenta = miejsceGlowne.CustPozostaloWN - miejsceGlowne.CustPozostaloMA;
                return saldoKontrahenta;
            }
        }




        /// <summary>
        /// Pobiera dane do sprawdzana salda z FK na podstawie obrotów i sald
        /// </summary>
        public KontaDoZestObrotySalda[] DajDaneDoSaldWFKPrzezObrotyISalda(string[] kontaDoSalda, DateTime? dataSalda)
        {
            // This local okres shadows the field. It is the period containing the date, or now,
            // and may be null; in that case okresId stays -1 and null is passed to the
            // controllers.
            var okres = XInfra.XOkresy.DajOkresDlaDaty(dataSalda ?? DateTime.Now, true);
            int okresId = -1;
            if (okres!=null) {
                okresId = okres.okresO;
            }

            var cntrlZarzRap = new CntrlZarzadzanieRaportami(upr, okres);
            // A one-day report in PLN for accounts down to level 99, with per-account balances as
            // of dataSalda, or today when no date is given.
            var parametry = new ParametryRaportu() {
                OkresRodzaj = OkresRodzajEnum.Dzien,
                OkresRaportu = OkresRaportuEnum.DlaRaportu,
                OkresDzien = dataSalda ?? DateTime.Today,
                PoziomKontPoziom = 99,
                PoziomKontRodzaj = PoziomKontEnum.KontaDoPoziomu,
                RodzajKont = new RodzajKontEnum[1],
                Waluta = WalutaEnum.PLN,
                Salda = SaldaEnum.Persaldo,
                // ta sama logika co na drukach statutowych z FK
                StatusDokumentow = new StatusDokumentowEnum[] {
                        StatusDokumentowEnum.Zaksiegowany,
                        StatusDokumentowEnum.ZaksiegowanyMcZamkniety,
                        StatusDokumentowEnum.ZbilansowanyNiezatwierdzony,
                        StatusDokumentowEnum.ZbilansowanyZatwierdzony,
                        StatusDokumentowEnum.Niezbilansowany,
                    },
                FunkcjaSymbol = "FK-EW-ObrotyK-02"
            };

            // DajSaldoKthWFKPrzezObrotyISalda reads Kwoty[0] as the Wn side and Kwoty[1] as the Ma
            // side, so the number and order of these columns matter.
            string[] kolumny = new string[] {
                    "SaldoNarastWNzBO",     // A
                    "SaldoNarastMAzBO",     // B
            };

            // Without an account list, the account selection keeps the default of
            // ParametryRaportu.
            if (kontaDoSalda != null) {
                parametry.WyborKontMetoda = WyborKontMetodaEnum.Wprowadzany;
                parametry.UstawWyborKontNaWskazaneKonta(okresO: okresId, konta: kontaDoSalda);
            }
            // The temporary template must exist while the amounts are computed and is disposed
            // when the using block ends. Its symbol and privacy flag must be set on the parameters
            // before NaliczKwotyZestObrotySalda runs.
            using (var wzorzecTymczasowy = new TymczasowyWzorzecObrotySalda(okresO: okresId, upr: upr, opis: "Uzgadanienie sald z RSAqua", kolumnyWzorca: kolumny)) {
                parametry.WzorzecPrezentacji = wzorzecTymczasowy.Symbol;
                parametry.WzorzecPrezentacjiPrywatny = wzorzecTymczasowy.CzyWzorzecPrywatny;
                var cntrlObrotySaldo = new CntrlObrotySalda(upr, okres);
                var daneDoSaldWFK = cntrlObrotySaldo.NaliczKwotyZestObrotySalda(okresO: okresId, parametry: parametry );
                return daneDoSaldWFK;
            }
        }


        /// <summary>
        /// Zwraca saldo kontrahenta w FK na podstawie obrotów i sald
        /// </summary>
        public decimal? DajSaldoKthWFKPrzezObrotyISalda(string[] kontaDoSlada, DateTime? dataSalda)
        {
            var daneDoSaldWFK = DajDaneDoSaldWFKPrzezObrotyISalda(kontaDoSlada, dataSalda);
            return DajSaldoKthWFKPrzezObrotyISalda(daneDoSaldWFK);
        }

        public decimal? DajSaldoKthWFKPrzezObrotyISalda(KontaDoZestObrotySalda[] obrotySalda)
        {
            // Only postable accounts with exactly two amounts count; other entries are skipped.
            // For example, accounts with 1000/400 and 0/250 give 1000 − 650 = 350. An empty array
            // gives 0, never null.
            decimal dluznicy = 0.0M;
            decimal zobowiazania = 0.0M;
            foreach (var k in obrotySalda) {
                if (k.DaneKonta.Ksiegowalny) {
                    if (k.Kwoty != null && k.Kwoty.Count == 2) {
                        dluznicy+=k.Kwoty[0].KwotaZest1;
                        zobowiazania+=k.Kwoty[1].KwotaZest1;
                    }
                }
            }

            return dluznicy - zobowiazania;
        }



        public decimal? DajSaldoKthWFakturzeLubXIDokDod(string sySlow, 
            string syKth,
            DateTime? dataSalda,
            string[] rejestryFakturIKorekt,
            int formatNumeruFK)
        {
            // A missing date becomes 9999-12-31, so no cut-off date applies. The same date and
            // registers are used for invoices and for corrections.
            var faktNieZaksiegowane = Faktura.FAFaktNag.DajNiezaksiegowanaKwoteFakturDlaKontrahentaDlaWody(sySlow, syKth, rejestryFakturIKorekt, dataSalda ?? new DateTime(9999, 12, 31), formatNumeruFK);
            var korektNieZaksiegowane = Faktura.FAKorNag.DajNiezaksiegowanaKwoteFakturDlaKontrahentaDlaWody(sySlow, syKth, rejestryFakturIKorekt, dataSalda ?? new DateTime(9999, 12, 31),  formatNumeruFK);
            // Null only when both sources return nothing, which leaves SaldoKthFaktura unset in
            // the caller. One missing side counts as zero.
            if (!faktNieZaksiegowane.HasValue && !korektNieZaksiegowane.HasValue) {
                return null;
            }

            decimal wynik = (faktNieZaksiegowane ?? 0) + (korektNieZaksiegowane ?? 0);
            return wynik;
        }




        public decimal? DajSaldoRSAqua(string sySlow, string syKth, DateTime? dataSalda, out string bladOpis)
        {
            decimal? saldoKthRS = null;
            // A missing date becomes DateTime.MaxValue.Date. A null result means the counterparty
            // key was not found in RSAqua.
            var saldoKthRSFakturyZalicz = RSAquaIntegration.DajSaldoKthNaDzien(sySlow, syKth, dataSalda ?? DateTime.MaxValue.Date);
            // Codes -1 and -2 get their message prefixed with the code. Any other non-zero code
            // replaces the whole text with "Nieznany błąd", dropping the code.
            if (!saldoKthRSFakturyZalicz.HasValue || saldoKthRSFakturyZalicz.Value.blad!=0) {
                if (!saldoKthRSFakturyZalicz.HasValue) {
                    bladOpis = "Nie odnaleziono klucza kontrahenta w RSAqua";
                } else {
                    bladOpis = saldoKthRSFakturyZalicz.Value.blad + " ";

                    if (saldoKthRSFakturyZalicz.Value.blad==-1) {
                        bladOpis+="Brak pliku konfiguracyjnego lub nipoprawny plik konfiguracyjny";
                    } else if (saldoKthRSFakturyZalicz.Value.blad==-2) {
                        bladOpis+="Brak kontrahenta o zadanym identyfikatorze";
                    } else {
                        bladOpis="Nieznany błąd";
                    }
                }
            } else {
                // RSAqua returns the balance in hundredths, so 12345 becomes 123.45.
                saldoKthRS = ((decimal)saldoKthRSFakturyZalicz.Value.saldo) / 100;
                bladOpis=null;
            }

            return saldoKthRS;
        }

        #endregion sald z RSAqua i FK


        /// <summary>
        /// Zwraca liczbę wpisanych nowych wywołań do RSAquy.
        /// </summary>
        public int PonowneNaliczenieZaplatDoFKRSAquaZaplaty(Infra.Typy.RokMiesiac rokMiesiacDowodOd, Infra.Typy.RokMiesiac RokMiesiacDowodDo, bool wyczyscCaleRSAquaZaplaty, Infra.Standardy.IRaportPostepu reporter)
        {
            // Counts the documents for which ZapiszNadplateWRSAqua returned true.
            int liczbaWywolan = 0;
            try {
                // The optional deletion and all writes share one transaction. Commit is requested
                // only after the loop, so a cancellation skips that request.
                using (var trans = new Infra.XInfra.Wspolne.TransakcjaBDDostepBd(upr.DajDostepBd())) {
                    if (wyczyscCaleRSAquaZaplaty) {
                        FKRSAquaZaplaty.UsunWszystko();
                    }

                    // Loads every document header and filters in memory. Only months 1 to 12 are
                    // kept, and the month must lie in the inclusive range. For example, month 11
                    // of year Y to month 2 of year Y+1 includes month 1 of Y+1 but not month 3.
                    var dokumentyZakres = Infra.Bazy.Narzedzia.DataTable2Obiekt(FKDowNag.DajWszystko(new DataSet()), FKDowNag.DataRow2FKDowNag);
                    var dokumentyZakresRokMies = dokumentyZakres
                        .Where(d => 1 <= d.mies.Value && d.mies.Value <= 12)
                        .Select(d => new { d, rokMiesiacDowodu = new Infra.Typy.RokMiesiac(d.rok.Value, d.mies.Value) })
                        .Where(a => rokMiesiacDowodOd <= a.rokMiesiacDowodu && a.rokMiesiacDowodu <= RokMiesiacDowodDo)
                        .Select(a => (a.d))
                        .ToArray();
                    var cntrlDowody = new CntrlObslugaDowodow(upr, okres);
                    RaportPostepuRozszerzenia.RaportPoczatekPracyEx(raport: reporter, iloscElem: dokumentyZakresRokMies.Length);
                    foreach (var d in dokumentyZakresRokMies) {
                        RaportPostepuRozszerzenia.RaportWiadomoscEx(raport: reporter, 
                            wiadomosc: string.Format(@"Przetwarzam dowód {0}/{1}/{2}/{3}", d.okresO, d.rok, d.mies, d.dowodNr));
                        if (cntrlDowody.ZapiszNadplateWRSAqua(d)) {
                            liczbaWywolan++;
                        }
                        RaportPostepuRozszerzenia.RaportPostepEx(raport: reporter, iloscWykonanychElem: 1);
                    }
                    RaportPostepuRozszerzenia.RaportKoniecPracyEx(raport: reporter);
                    trans.ZatwierdzPrzyDispose();
                }
            } catch (Infra.Typy.AnulujException) {
                // Cancellation is not rethrown. The reporter is flagged and the count reached so
                // far is returned.
                reporter.AnulowaniePrzetworzone=true;
            }

            return liczbaWywolan;

        }


    }
}
