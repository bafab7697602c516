/*
 * Undoes the latest stage of one payroll list, one stage per call, after the operator confirms in
 * a message box. KPLPRejestr_Cofnij checks the list header in a fixed order. It first clears the
 * FK transfer mark, then reopens a closed list. Only after that does it derive a stage number from
 * the highest component stage and the state of the list's bank transfers. Each stage branch loads
 * all persons of the list into a DSKPLpRejestr dataset and calls a per-person undo helper for
 * every person at or past that stage. It then appends a KPWyplatyRaport log row, all inside one
 * transaction. The per-person helpers roll back components through KPWyplatySkladniki and then
 * call KPLPRejestr_Osoba for that person. Stage 0 deletes the list itself.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.KP.Dziedzinowa;
using Infra.Testy;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.Wspolne;
using Infra.XInfra.XKP.Dziedzinowa;

namespace Infra.KP.ListaPlac {
    /// <summary>
    /// Metody kontrolera okna głównego dla programu list płac.
    /// </summary>
    public partial class CntrlListaPlac {
        /// <summary>
        /// Wycofuje ostatni etap przygotowania listy płacy.
        /// </summary>
        /// <param name="rejestr"></param>
        /// <param name="rokMiesiac"></param>
        /// <param name="nrListy"></param>
        public void KPLPRejestr_Cofnij(char rejestr, RokMiesiac rokMiesiac, int nrListy) {
            // The okres field supplies the period key that every lookup and helper call below is
            // filtered by.
            var okresO = okres.okresO;

            // The header is read once. Its two dates decide the first two branches, and in the
            // stage 0 branch this same object is the record that gets deleted.
            var lista = KPWyplatyRejestr.DajObiekt(okresO, rejestr, rokMiesiac.Rok, rokMiesiac.Miesiac, nrListy);

            // The header checks come before any stage logic, so a list that is both transferred to
            // FK and closed needs two calls. The first call only clears the FK mark. The second
            // call reopens the list.
            if (lista.dataPrzekazFK != null) {
                if (MessageBox.Show(
                    $@"Czy na pewno ustawić atrybut listy {rokMiesiac.Rok:0000}/{rokMiesiac.Miesiac:00}/{nrListy} na: nie przekazano do FK?",
                    @"Cofanie etapu", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                    return;
                }

                // Clearing the date, clearing the operator, saving the header and writing the log
                // row share one transaction. ZatwierdzPrzyDispose is the last statement, so an
                // exception in an earlier write skips it.
                using (var trans = IoC.DajObiekt<ITransakcjaBD>()) {
                    lista.dataPrzekazFK = null;
                    lista.operPrzekazFK = string.Empty;
                    lista.Modyfikuj();

                    // Every branch writes a log row like this one, with the current time and
                    // upr.Login, so each undo leaves a record of who did it and when.
                    new KPWyplatyRaport(rejestr, rokMiesiac.Rok, rokMiesiac.Miesiac, nrListy,
                        DateTime.Now, 0,
                        $"Wycofany etap: przekazanie do FK", 0, 0, upr.Login, DateTime.Now).Dopisz();

                    trans.ZatwierdzPrzyDispose();
                }

                return;
            }

            // This branch is reached only when the FK date is already empty, so only a closed but
            // not transferred list is reopened here.
            if (lista.dataZamkniecia != null) {
                if (MessageBox.Show($@"Czy otworzyć ponownie listę płac {rokMiesiac.Rok:0000}/{rokMiesiac.Miesiac:00}/{nrListy}?",
                        @"Cofanie etapu", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                    return;
                }

                using (var trans = IoC.DajObiekt<ITransakcjaBD>()) {
                    // KPPodatekListaOtworz runs inside the same transaction and before the closing
                    // date is cleared, so the tax side and the header change commit together.
                    KPPodatekListaOtworz(rejestr, rokMiesiac, nrListy);

                    lista.dataZamkniecia = null;
                    lista.operZamyka = string.Empty;
                    lista.Modyfikuj();

                    new KPWyplatyRaport(rejestr, rokMiesiac.Rok, rokMiesiac.Miesiac, nrListy,
                        DateTime.Now, 0,
                        $"Lista ponowanie otwarta", 0, 0, upr.Login, DateTime.Now).Dopisz();

                    trans.ZatwierdzPrzyDispose();
                }

                return;
            }

            // The highest component stage comes back as a string. If it cannot be parsed, for
            // example when it is empty, it counts as 0, and control then falls through to the
            // list-deletion branch at the end.
            int nr_etapu;
            if (!int.TryParse(DajMaksymalnyEtapKPWyplatySkladniki(rejestr, rokMiesiac, nrListy), out nr_etapu)) {
                nr_etapu = 0;
            }

            int liczbaWszystkich, liczbaNiewyslane, liczbaWyslane;
            // The three transfer counts for the list come back through out parameters. Only the
            // unsent and sent counts are used below.
            KPWyplatyPrzelewy.DajInformacjeOPrzelewachDlaListy(okresO, rejestr, rokMiesiac, nrListy, out liczbaWszystkich,
                out liczbaNiewyslane, out liczbaWyslane);
            // Any unsent transfer forces stage 41 whatever the components say. For example, a
            // highest component stage of 35 with 2 unsent transfers takes the 41 branch, not the
            // 3x branch.
            if (liczbaNiewyslane > 0) {
                nr_etapu = 41;
            }

            if (nr_etapu == 41) {
                // Sent transfers block the undo only inside the 41 branch. For example, stage 41
                // with 0 unsent and 3 sent shows a warning and changes nothing.
                if (liczbaWyslane > 0) {
                    MessageBox.Show(@"Przelewy zostały zrealizowane. Wycofanie etapu nie jest możliwe.",
                        @"Cofanie etapu", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (MessageBox.Show(
                    @"Kwoty przelewów z listy płac zostały udostępnione do programu bankowego. Możeszy wycofać obliczone przelewy, jeśli nie zostały zrealizowane. Czy kontynuować?",
                    @"Cofanie etapu", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                    return;
                }

                var dsKPLpRejestr = new DSKPLpRejestr();
                // The persons of the list are loaded before the transaction starts. Each branch
                // below works from its own freshly filled dataset.
                KPWyplatyOsoby.DajWszystkoDlaRejestru(okresO, rejestr, rokMiesiac, nrListy, true, dsKPLpRejestr);

                using (var trans = IoC.DajObiekt<ITransakcjaBD>()) {
                    foreach (var osobaRow in dsKPLpRejestr.KPWyplatyOsoby) {
                        int nr_etapu_osoba;
                        // Each person's stage is parsed on its own. A person whose stage cannot be
                        // parsed counts as 0 and is skipped by this branch's threshold.
                        if (!int.TryParse(osobaRow.Etap, out nr_etapu_osoba)) {
                            nr_etapu_osoba = 0;
                        }

                        // Every person at stage 40 or above is passed to the 41 undo, not only
                        // those at exactly 41.
                        if (nr_etapu_osoba >= 40) {
                            KPLPEtap41_Wycofaj(KPWyplatyOsoby.DataRow2KPWyplatyOsoby(osobaRow));
                        }
                    }

                    new KPWyplatyRaport(rejestr, rokMiesiac.Rok, rokMiesiac.Miesiac, nrListy,
                        DateTime.Now, 0,
                        $"Wycofany etap: dopuszczenie przelewów do HB", 0, 0, upr.Login, DateTime.Now).Dopisz();

                    trans.ZatwierdzPrzyDispose();
                }

                return;
            }


            // The stage ranges below are tested from the top down, and the first match wins.
            // Exactly 40 comes here. Values above 30 other than 40 and 41 go to the 3x branch,
            // which includes values above 41 such as 45. After that come 20 to 30, 11 to 19,
            // exactly 10, and 1 to 9. A negative stage matches no branch, so the method ends
            // without a prompt.
            if (nr_etapu == 40) {
                if (MessageBox.Show(
                    @"Operacja usunie wszystkie wyliczone kwoty przelewów dla listy płac. Czy kontynuować?", @"Cofanie etapu",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                    return;
                }

                var dsKPLpRejestr = new DSKPLpRejestr();
                KPWyplatyOsoby.DajWszystkoDlaRejestru(okresO, rejestr, rokMiesiac, nrListy, true, dsKPLpRejestr);

                using (var trans = IoC.DajObiekt<ITransakcjaBD>()) {
                    foreach (var osobaRow in dsKPLpRejestr.KPWyplatyOsoby) {
                        int nr_etapu_osoba;
                        if (!int.TryParse(osobaRow.Etap, out nr_etapu_osoba)) {
                            nr_etapu_osoba = 0;
                        }

                        if (nr_etapu_osoba >= 40) {
                            // The 40 undo is applied to every person at 40 or above, so a person
                            // at 41 in a list whose maximum is 40 is rolled back too.
                            KPLPEtap40_Wycofaj(KPWyplatyOsoby.DataRow2KPWyplatyOsoby(osobaRow));
                        }
                    }

                    new KPWyplatyRaport(rejestr, rokMiesiac.Rok, rokMiesiac.Miesiac, nrListy,
                        DateTime.Now, 0,
                        $"Wycofany etap: przelewy", 0, 0, upr.Login, DateTime.Now).Dopisz();

                    trans.ZatwierdzPrzyDispose();
                }
            } else if (nr_etapu > 30) {
                if (MessageBox.Show(@"Operacja przywróci wyniki wynikające z algorytmów wyliczenia. Wykonać?",
                    @"Cofanie etapu",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                    return;
                }

                var dsKPLpRejestr = new DSKPLpRejestr();
                KPWyplatyOsoby.DajWszystkoDlaRejestru(okresO, rejestr, rokMiesiac, nrListy, true, dsKPLpRejestr);

                using (var trans = IoC.DajObiekt<ITransakcjaBD>()) {
                    foreach (var osobaRow in dsKPLpRejestr.KPWyplatyOsoby) {
                        int nr_etapu_osoba;
                        if (!int.TryParse(osobaRow.Etap, out nr_etapu_osoba)) {
                            nr_etapu_osoba = 0;
                        }

                        // Here the threshold is strictly above 30, matching the branch test, so
                        // persons at exactly 30 are left untouched by the 3x undo.
                        if (nr_etapu_osoba > 30) {
                            KPLPEtap3x_Wycofaj(KPWyplatyOsoby.DataRow2KPWyplatyOsoby(osobaRow));
                        }
                    }

                    new KPWyplatyRaport(rejestr, rokMiesiac.Rok, rokMiesiac.Miesiac, nrListy,
                        DateTime.Now, 0,
                        $"Wycofany etap 3x", 0, 0, upr.Login, DateTime.Now).Dopisz();

                    trans.ZatwierdzPrzyDispose();
                }
            } else if (nr_etapu >= 20) {
                // proces wymaga aby usunąć automatyczne wyliczenia
                if (MessageBox.Show(@"Operacja wycofa wyniki automatycznych obliczeń. Wykonać?", @"Cofanie etapu",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                    return;
                }

                var dsKPLpRejestr = new DSKPLpRejestr();
                KPWyplatyOsoby.DajWszystkoDlaRejestru(okresO, rejestr, rokMiesiac, nrListy, true, dsKPLpRejestr);

                using (var trans = IoC.DajObiekt<ITransakcjaBD>()) {
                    foreach (var osobaRow in dsKPLpRejestr.KPWyplatyOsoby) {
                        int nr_etapu_osoba;
                        if (!int.TryParse(osobaRow.Etap, out nr_etapu_osoba)) {
                            nr_etapu_osoba = 0;
                        }

                        // This branch covers list stages 20 to 30 and rolls back every person at
                        // 20 or above.
                        if (nr_etapu_osoba >= 20) {
                            KPLPEtap2x_Wycofaj(KPWyplatyOsoby.DataRow2KPWyplatyOsoby(osobaRow));
                        }
                    }

                    new KPWyplatyRaport(rejestr, rokMiesiac.Rok, rokMiesiac.Miesiac, nrListy,
                        DateTime.Now, 0,
                        $"Wycofany etap obliczeń", 0, 0, upr.Login, DateTime.Now).Dopisz();

                    trans.ZatwierdzPrzyDispose();
                }
            } else if (nr_etapu > 10) {
                // proces wymaga aby usunąć przeniesienie wyników z algorytmów, potem dopisywanie płaci
                if (MessageBox.Show(@"Operacja wycofa etap importu. Wykonać?", @"Cofanie etapu", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.No) {
                    return;
                }

                var dsKPLpRejestr = new DSKPLpRejestr();
                KPWyplatyOsoby.DajWszystkoDlaRejestru(okresO, rejestr, rokMiesiac, nrListy, true, dsKPLpRejestr);

                using (var trans = IoC.DajObiekt<ITransakcjaBD>()) {
                    foreach (var osobaRow in dsKPLpRejestr.KPWyplatyOsoby) {
                        int nr_etapu_osoba;
                        if (!int.TryParse(osobaRow.Etap, out nr_etapu_osoba)) {
                            nr_etapu_osoba = 0;
                        }

                        // Persons at exactly 10 are excluded here, because the generation stage is
                        // undone only by the branch for stage 10.
                        if (nr_etapu_osoba > 10) {
                            KPLPEtap1x_Wycofaj(KPWyplatyOsoby.DataRow2KPWyplatyOsoby(osobaRow));
                        }
                    }

                    new KPWyplatyRaport(rejestr, rokMiesiac.Rok, rokMiesiac.Miesiac, nrListy, DateTime.Now, 0,
                        $"Wycofany etap importu", 0, 0, upr.Login, DateTime.Now).Dopisz();

                    trans.ZatwierdzPrzyDispose();
                }
            } else if (nr_etapu == 10) {
                if (MessageBox.Show(@"Operacja wycofa etap generowania. Wykonać?", @"Cofanie etapu",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                    return;
                }

                var dsKPLpRejestr = new DSKPLpRejestr();
                KPWyplatyOsoby.DajWszystkoDlaRejestru(okresO, rejestr, rokMiesiac, nrListy, true, dsKPLpRejestr);

                // When the global parameter ProgPS holds "T", the loan undo runs once for the
                // whole list. It runs before the transaction opened below and outside it, and it
                // takes year, month and list number but no register.
                if (KPParGlob.DajObiekt(0, "ProgPS").tekstParam == "T") {
                    KPLPEtap10_pozyczkiWycofajWszystko(rokMiesiac.Rok, rokMiesiac.Miesiac, nrListy);
                }

                using (var trans = IoC.DajObiekt<ITransakcjaBD>()) {
                    foreach (var osobaRow in dsKPLpRejestr.KPWyplatyOsoby) {
                        int nr_etapu_osoba;
                        if (!int.TryParse(osobaRow.Etap, out nr_etapu_osoba)) {
                            nr_etapu_osoba = 0;
                        }

                        // Only persons at exactly 10 are rolled back here. Persons whose stage
                        // parsed as 0 are left alone.
                        if (nr_etapu_osoba == 10) {
                            KPLPEtap10_Wycofaj(KPWyplatyOsoby.DataRow2KPWyplatyOsoby(osobaRow));
                        }
                    }

                    new KPWyplatyRaport(rejestr, rokMiesiac.Rok, rokMiesiac.Miesiac, nrListy, DateTime.Now, 0,
                        $"Wycofany etap generowania", 0, 0, upr.Login, DateTime.Now).Dopisz();

                    trans.ZatwierdzPrzyDispose();
                }
            } else if (nr_etapu > 0) {
                if (MessageBox.Show(@"Operacja usunie dane wprowadzone przez operatora. Wykonać?", @"Cofanie etapu",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                    return;
                }

                var dsKPLpRejestr = new DSKPLpRejestr();
                KPWyplatyOsoby.DajWszystkoDlaRejestru(okresO, rejestr, rokMiesiac, nrListy, true, dsKPLpRejestr);

                using (var trans = IoC.DajObiekt<ITransakcjaBD>()) {
                    foreach (var osobaRow in dsKPLpRejestr.KPWyplatyOsoby) {
                        int nr_etapu_osoba;
                        if (!int.TryParse(osobaRow.Etap, out nr_etapu_osoba)) {
                            nr_etapu_osoba = 0;
                        }

                        // This branch covers stages 1 to 9 and removes operator-entered data for
                        // every person with a positive stage.
                        if (nr_etapu_osoba > 0) {
                            KPLPEtap0x_Wycofaj(KPWyplatyOsoby.DataRow2KPWyplatyOsoby(osobaRow));
                        }
                    }

                    new KPWyplatyRaport(rejestr, rokMiesiac.Rok, rokMiesiac.Miesiac, nrListy, DateTime.Now, 0,
                        $"Wycofane dane wprowadzone przez operatora", 0, 0, upr.Login, DateTime.Now).Dopisz();

                    trans.ZatwierdzPrzyDispose();
                }
            } else if (nr_etapu == 0) {
                // At stage 0 the whole list is deleted. The persons are loaded first only to pick
                // the prompt text and to decide whether child rows must be removed.
                var dsKPLpRejestr = new DSKPLpRejestr();
                KPWyplatyOsoby.DajWszystkoDlaRejestru(okresO, rejestr, rokMiesiac, nrListy, true, dsKPLpRejestr);

                // The two prompts differ only in warning that the list still holds components. In
                // both cases answering No leaves everything unchanged.
                if (dsKPLpRejestr.KPWyplatyOsoby.Count == 0) {
                    if (MessageBox.Show(
                            $@"Czy usunąć listę o numerze {rokMiesiac.Rok:0000}/{rokMiesiac.Miesiac:00}/{nrListy} z rejestru {rejestr}?",
                            @"Cofanie etapu", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                        return;
                    }
                } else {
                    if (MessageBox.Show(
                            $@"Lista zawiera składniki. Czy usunąć listę o numerze {rokMiesiac.Rok:0000}/{rokMiesiac.Miesiac:00}/{nrListy} z rejestru {rejestr}?",
                            @"Cofanie etapu", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                        return;
                    }
                }


                using (var trans = IoC.DajObiekt<ITransakcjaBD>()) {
                    // Components are deleted before persons, and persons before the header, so
                    // that child rows go first. When the dataset is empty, only the header is
                    // removed.
                    if (dsKPLpRejestr.KPWyplatyOsoby.Count != 0) {
                        KPWyplatySkladniki.UsunWszystkieSkladnikiListyPlac(okresO, rejestr, rokMiesiac, nrListy);
                        KPWyplatyOsoby.UsunWszystkieOsobyListyPlac(okresO, rejestr, rokMiesiac, nrListy);
                    }

                    // The log row is still written after the header is gone, because it is built
                    // from the method's arguments and not from the deleted object.
                    lista.Usun();
                    new KPWyplatyRaport(rejestr, rokMiesiac.Rok, rokMiesiac.Miesiac, nrListy, DateTime.Now, 0,
                        $"Lista usunięta z rejestru", 0, 0, upr.Login, DateTime.Now).Dopisz();
                    trans.ZatwierdzPrzyDispose();
                }
            }
        }

        /// <summary>
        /// Wycofuje dane wprowadzone przez operatora (etap 0x).
        /// Wykonuje niezbędne akcje dla danych osoby.
        /// </summary>
        /// <param name="kPWyplatyOsoby"></param>
        private void KPLPEtap0x_Wycofaj(KPWyplatyOsoby kPWyplatyOsoby) {

            // Each helper reads the person's key fields with .Value. If any of those nullable
            // fields is null, .Value throws InvalidOperationException before anything is changed.
            // The components of this person are rolled back first, and then KPLPRejestr_Osoba is
            // called with the same person key.
            using (var trans = IoC.DajObiekt<ITransakcjaBD>()) {
                // The person key passed here is period, register, year-month, list number, record
                // number and the payout contract number. The same key is passed to
                // KPLPRejestr_Osoba below.
                KPWyplatySkladniki.WycofajEtapListyPlac0x(kPWyplatyOsoby.okresO.Value, kPWyplatyOsoby.rejestrLP.Value, new RokMiesiac(kPWyplatyOsoby.rokObrach.Value, kPWyplatyOsoby.mcObrach.Value), kPWyplatyOsoby.nrListy.Value, kPWyplatyOsoby.nrEwid.Value, kPWyplatyOsoby.nrUmowyWyplaty);
                KPLPRejestr_Osoba(kPWyplatyOsoby.rejestrLP.Value, new RokMiesiac(kPWyplatyOsoby.rokObrach.Value, kPWyplatyOsoby.mcObrach.Value), kPWyplatyOsoby.nrListy.Value, kPWyplatyOsoby.nrEwid.Value, kPWyplatyOsoby.nrUmowyWyplaty);
                trans.ZatwierdzPrzyDispose();
            }
        }


        /// <summary>
        /// Wycofuje etap generowania (10) listy płac dla danej osoby.
        /// Wykonuje niezbędne akcje dla danych osoby.
        /// </summary>
        /// <param name="kPWyplatyOsoby"></param>
        private void KPLPEtap10_Wycofaj(KPWyplatyOsoby kPWyplatyOsoby) {

            using (var trans = IoC.DajObiekt<ITransakcjaBD>()) {
                // Only register 'C' needs this extra step. The stage "10" component of the person
                // gives a source document number, which is used to find the matching KPUCRachunki
                // row so that its payout flag can be cleared.
                if (kPWyplatyOsoby.rejestrLP == 'C') {
                    //jeśli wypłata dla celu to wycofać też wskaźnik wypłaty w Rachunach
                    var wyp = KPWyplatySkladniki.DajObiektEtap(kPWyplatyOsoby.okresO, kPWyplatyOsoby.rejestrLP,
                        kPWyplatyOsoby.rokObrach, kPWyplatyOsoby.mcObrach, kPWyplatyOsoby.nrListy, kPWyplatyOsoby.nrEwid,
                        kPWyplatyOsoby.nrUmowyWyplaty, "10");
                    // If the person has no stage "10" component, the flag step is skipped and the
                    // component rollback below still runs.
                    if (wyp != null) {
                        var ucRach = KPUCRachunki.DajObiekt(kPWyplatyOsoby.nrEwid, kPWyplatyOsoby.typUmowy.Value,
                            kPWyplatyOsoby.nrUmowyWyplaty, wyp.nrDokumZrodlo);
                        // If no KPUCRachunki row matches, the flag stays as it is. If one is
                        // found, it is saved under its own account number and date, which must
                        // both be non-null for .Value to succeed.
                        if (ucRach != null) {
                            ucRach.wskWyplaty = false;
                            ucRach.Modyfikuj(ucRach.nrRachunku.Value, ucRach.dataRachunku.Value);
                        }
                    }
                }
                // The component rollback follows the flag change in the same transaction. For
                // register 'C', both changes therefore commit only if the whole block completes.
                KPWyplatySkladniki.WycofajEtapListyPlac10(kPWyplatyOsoby.okresO.Value, kPWyplatyOsoby.rejestrLP.Value, new RokMiesiac(kPWyplatyOsoby.rokObrach.Value, kPWyplatyOsoby.mcObrach.Value), kPWyplatyOsoby.nrListy.Value, kPWyplatyOsoby.nrEwid.Value, kPWyplatyOsoby.nrUmowyWyplaty);
                KPLPRejestr_Osoba(kPWyplatyOsoby.rejestrLP.Value, new RokMiesiac(kPWyplatyOsoby.rokObrach.Value, kPWyplatyOsoby.mcObrach.Value), kPWyplatyOsoby.nrListy.Value, kPWyplatyOsoby.nrEwid.Value, kPWyplatyOsoby.nrUmowyWyplaty);
                trans.ZatwierdzPrzyDispose();
            }
        }
        
        /// <summary>
        /// Wycofuje ostatnie zmiany wykonane na liście płac zaczynając od etapu 1x.
        /// Wykonuje niezbędne akcje dla danych osoby.
        /// </summary>
        /// <param name="kPWyplatyOsoby"></param>
        private void KPLPEtap1x_Wycofaj(KPWyplatyOsoby kPWyplatyOsoby) {

            // The steps follow the same pattern as the other helpers: roll back components for
            // this person, refresh the person through KPLPRejestr_Osoba, then call
            // ZatwierdzPrzyDispose as the last step.
            using (var trans = IoC.DajObiekt<ITransakcjaBD>()) {
                KPWyplatySkladniki.WycofajEtapListyPlac1x(kPWyplatyOsoby.okresO.Value, kPWyplatyOsoby.rejestrLP.Value, new RokMiesiac(kPWyplatyOsoby.rokObrach.Value, kPWyplatyOsoby.mcObrach.Value), kPWyplatyOsoby.nrListy.Value, kPWyplatyOsoby.nrEwid.Value, kPWyplatyOsoby.nrUmowyWyplaty);
                KPLPRejestr_Osoba(kPWyplatyOsoby.rejestrLP.Value, new RokMiesiac(kPWyplatyOsoby.rokObrach.Value, kPWyplatyOsoby.mcObrach.Value), kPWyplatyOsoby.nrListy.Value, kPWyplatyOsoby.nrEwid.Value, kPWyplatyOsoby.nrUmowyWyplaty);
                trans.ZatwierdzPrzyDispose();
            }
        }
    }
}
