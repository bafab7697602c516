/*
 * Builds the posting lines for one generator list and period and passes them on for writing. The
 * definitions are loaded in a fixed order. Source entry data is loaded once for each label period
 * that needs it. Each definition adds its WN lines and then its MA lines to
 * dsWykonanie.FKDekretySchematu. That table is then consolidated: lines with matching key columns
 * are summed, mirrored one-sided lines are joined into two-sided ones, and lines with only zero
 * amounts are dropped. Finally positions and Lp are renumbered and the table goes to
 * WstawFKDekretyDoBazy. dsWykonanie is the state that every step shares, and the reporter receives
 * messages and one progress step per definition.
 */
using Infra.Formy;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.NFK.Pomocnicze;
using Infra.Standardy;
using Infra.XInfra;

using static Infra.NFK.Pomocnicze.StronaEnum;

namespace Infra.NFK.GeneratorPK
{
    public partial class CntrlGeneratorPK
    {
        /// <returns>Ilość stworzonych dekretów</returns>
        private int UstalDekretySchematu(Int32 okresO,
                                                string pkSymbol,
                                                FKDowNag dowodDlaDekretow, 
                                                DSSchematyGenPKWykonanie dsWykonanie,
                                                IRaportPostepu reporter)
        {
            // The result is whatever WstawFKDekretyDoBazy returns, counted after all merging and
            // zero-line removal. It is not the number of lines that UtworzDekretySchematu first
            // produced.
            reporter.RaportWiadomoscEx(@"Tworzenie dekretów - przygotowanie");

            // gpkWykaz is read only later, for its czySumaKonto flag, which decides whether lines
            // may be summed across the whole scheme.
            FKGeneratorPKWykaz gpkWykaz = FKGeneratorPKWykaz.DajObiekt(okresO, pkSymbol);

            DSFKGeneratorPKDef dsDef = new DSFKGeneratorPKDef();
            FKGeneratorPKDef.DajWszystkoDlaWykazu(okresO, pkSymbol, dsDef);

            // This ordering is the order in which definitions are processed, so it sets the order
            // in which lines are added to FKDekretySchematu. The consolidation steps later re-sort
            // by their own keys.
            FKGeneratorPKDef[] gpkDefInOrder = dsDef.FKGeneratorPKDef
                .OrderBy(def => def.Kolejnosc)
                .ThenBy(def => def.NrPozycjiKs)
                .ThenBy(def => def.NrDekretu)
                .Select(def => FKGeneratorPKDef.DataRow2FKGeneratorPKDef(def))
                .ToArray();

            // The progress total equals the number of definitions, matching the single
            // RaportPostepEx(1) reported per definition in the loop.
            reporter.RaportPoczatekPracyEx(gpkDefInOrder.Length);

            // The query is lazy: it runs in the foreach below, after FKDekretyDane has been
            // cleared. Distinct means each label period is loaded once, even when several
            // definitions share it.
            IEnumerable<int> okresyDlaKtorychTrzebaZebracDaneDoPrzeksiegowan = gpkDefInOrder
                .Where(def => CzyTworzycDekretyZPowiazan(def))
                .Select(def => def.okresOEtykiety.Value)                
                .Distinct();
            

            // The table is emptied first so that rows from an earlier run in the same dataset do
            // not mix with the data loaded now.
            dsWykonanie.FKDekretyDane.Clear();

            foreach (int okresOEtykiet in okresyDlaKtorychTrzebaZebracDaneDoPrzeksiegowan)
            {
                FKDekrety.DajDaneDekretowDoPrzeksiegowan(okresOEtykiet, dsWykonanie.FKDekretyDane);
            }

            // The plan-of-accounts cache is keyed by the definition's okresO. The parameter cache
            // below is keyed by okresOEtykiety, so the two can differ for the same definition.
            Dictionary<int, DefinicjaPlanuKont> okres2PlanKont = new Dictionary<int, DefinicjaPlanuKont>();

            Dictionary<int, ParametryWDomDaty> okres2ParDom = new Dictionary<int, ParametryWDomDaty>();


            foreach (FKGeneratorPKDef pkDef in gpkDefInOrder)
            {
                reporter.RaportWiadomoscEx($@"Tworzenie dekretów - przetwarzanie definicji: {pkDef.pKSymbol}/{pkDef.nrPozycjiKs}/{pkDef.nrDekretu}");
                DefinicjaPlanuKont planKont;
                // Only the first definition in a period builds DefinicjaPlanuKont. Later
                // definitions with the same okresO reuse the cached object.
                if (!okres2PlanKont.TryGetValue(pkDef.okresO.Value, out planKont))
                {
                    planKont = new DefinicjaPlanuKont(pkDef.okresO.Value, FKParGlob.DajZnakiSpecjalneKonta(pkDef.okresO.Value));
                    okres2PlanKont.Add(pkDef.okresO.Value, planKont);
                }

                ParametryWDomDaty parDom;
                if (!okres2ParDom.TryGetValue(pkDef.okresOEtykiety.Value, out parDom))
                {
                    parDom = DajParametryDomyslneDlaDaty(pkDef.okresOEtykiety.Value);
                    okres2ParDom.Add(pkDef.okresOEtykiety.Value, parDom);
                }

                // WN is called before MA for each definition, so within a definition the WN-side
                // rows are added to the table first.
                UtworzDekretySchematu(pkDef, dowodDlaDekretow, WN, planKont, parDom, dsWykonanie);
                UtworzDekretySchematu(pkDef, dowodDlaDekretow, MA, planKont, parDom, dsWykonanie);

                reporter.RaportPostepEx(1);
            }

            reporter.RaportWiadomoscEx(@"Sumowanie dekretów");


            bool czySumowacKonta = gpkWykaz.czySumaKonto.Value;

            string[] nazwyKolumnDekretowSchematu;
            // With whole-list summing, NrPozycjiSchematu is left out of the compared columns, so
            // equal lines from different positions can merge. Otherwise it is included, and lines
            // merge only within one position.
            if (czySumowacKonta)
            {
                nazwyKolumnDekretowSchematu = new string[]{
                        dsWykonanie.FKDekretySchematu.DekretDokNrColumn.ColumnName,
                        dsWykonanie.FKDekretySchematu.DekretDokDtWysColumn.ColumnName,
                        dsWykonanie.FKDekretySchematu.DekretTrescColumn.ColumnName,
                        dsWykonanie.FKDekretySchematu.DekretOpisColumn.ColumnName,
                        dsWykonanie.FKDekretySchematu.KontoWNColumn.ColumnName,
                        dsWykonanie.FKDekretySchematu.KontoMAColumn.ColumnName,                        
                        dsWykonanie.FKDekretySchematu.SyWalWNColumn.ColumnName,
                        dsWykonanie.FKDekretySchematu.SyWalMAColumn.ColumnName,
                        dsWykonanie.FKDekretySchematu.DekretySySchematuColumn.ColumnName,
                        dsWykonanie.FKDekretySchematu.PodatekWNColumn.ColumnName,
                        dsWykonanie.FKDekretySchematu.DataZobPodWNColumn.ColumnName,
                        dsWykonanie.FKDekretySchematu.PodatekMAColumn.ColumnName,
                        dsWykonanie.FKDekretySchematu.DataZobPodMAColumn.ColumnName,
                        dsWykonanie.FKDekretySchematu.RKursowaWNColumn.ColumnName,
                        dsWykonanie.FKDekretySchematu.RKursowaMAColumn.ColumnName
                        };
            }
            else
            {
                nazwyKolumnDekretowSchematu = new string[]{ 
                            dsWykonanie.FKDekretySchematu.NrPozycjiSchematuColumn.ColumnName,
                            dsWykonanie.FKDekretySchematu.DekretDokNrColumn.ColumnName,
                            dsWykonanie.FKDekretySchematu.DekretDokDtWysColumn.ColumnName,
                            dsWykonanie.FKDekretySchematu.DekretTrescColumn.ColumnName,
                            dsWykonanie.FKDekretySchematu.DekretOpisColumn.ColumnName,
                            dsWykonanie.FKDekretySchematu.KontoWNColumn.ColumnName,
                            dsWykonanie.FKDekretySchematu.KontoMAColumn.ColumnName,                            
                            dsWykonanie.FKDekretySchematu.SyWalWNColumn.ColumnName,
                            dsWykonanie.FKDekretySchematu.SyWalMAColumn.ColumnName,
                            dsWykonanie.FKDekretySchematu.DekretySySchematuColumn.ColumnName,
                            dsWykonanie.FKDekretySchematu.PodatekWNColumn.ColumnName,
                            dsWykonanie.FKDekretySchematu.DataZobPodWNColumn.ColumnName,
                            dsWykonanie.FKDekretySchematu.PodatekMAColumn.ColumnName,
                            dsWykonanie.FKDekretySchematu.DataZobPodMAColumn.ColumnName,
                            dsWykonanie.FKDekretySchematu.RKursowaWNColumn.ColumnName,
                            dsWykonanie.FKDekretySchematu.RKursowaMAColumn.ColumnName
                            };
            }

            // These are column indexes into ItemArray, so the comparison loop can test values by
            // position instead of by name.
            int[] kolKtoreDekretowSchematuPorownywac = nazwyKolumnDekretowSchematu
                .Select(kolumna => dsWykonanie.FKDekretySchematu.Columns.IndexOf(kolumna))
                .ToArray();


            DSSchematyGenPKWykonanie.FKDekretySchematuRow[] sortowaneDekretySchematu;
            if (czySumowacKonta)
            {
                sortowaneDekretySchematu = dsWykonanie.FKDekretySchematu
                .OrderBy(dek => dek.NrPozycjiSchematu)
                .ThenBy(dek => dek.NrDekretuSchematu)
                .ThenBy(dek => dek.IdPodstawy)
                .ThenBy(dek => dek.Lp)
                .ToArray();
            }
            else
            {
                // In per-position mode, only rows whose NrPozycjiSchematu appears among the
                // nrPozycjiKs of definitions with czySumaKonto set take part in summing. All other
                // rows are left for the pairing step.
                int[] nrPozycjiSchematuKtoreSumowac = gpkDefInOrder
                    .Where(pkDef => pkDef.czySumaKonto.Value)
                    .Select(pkDef => pkDef.nrPozycjiKs.Value)
                    .ToArray();

                sortowaneDekretySchematu = dsWykonanie.FKDekretySchematu
                    .Where(dek => nrPozycjiSchematuKtoreSumowac.Contains(dek.NrPozycjiSchematu))
                    .OrderBy(dek => dek.NrPozycjiSchematu)
                    .ThenBy(dek => dek.NrDekretuSchematu)
                    .ThenBy(dek => dek.IdPodstawy)
                    .ThenBy(dek => dek.Lp)
                    .ToArray();
            }

            // Constraints stay off while rows are edited and removed in several passes. Setting
            // them back to true at the end checks the table again, and the DataSet throws if a
            // constraint is violated.
            dsWykonanie.EnforceConstraints = false;

            // Each row from the end backwards is folded into the nearest earlier row with equal
            // key columns. Example: equal rows at indexes 0, 1 and 2 with WN 10, 20 and 30. At
            // i=2, row 1 becomes 50 and row 2 is removed. At i=1, row 0 becomes 60 and row 1 is
            // removed. Row 0 is left alone with the total.
            for (int i = sortowaneDekretySchematu.Length - 1; i >= 1; i--)
            {
                DSSchematyGenPKWykonanie.FKDekretySchematuRow wzorzec = sortowaneDekretySchematu[i];
                object[] wartosciWzorca = wzorzec.ItemArray;                
                for (int j = i - 1; j >= 0; j--)
                {
                    DSSchematyGenPKWykonanie.FKDekretySchematuRow dekretDoZestawienia =
                        sortowaneDekretySchematu[j];

                    object[] wartosciDekretuDoZestawienia = dekretDoZestawienia.ItemArray;

                    // Values are compared with object.Equals. Two DBNull values match because
                    // DBNull.Value is a single instance, so missing fields count as equal.
                    if (kolKtoreDekretowSchematuPorownywac.All(iCol => wartosciWzorca[iCol].Equals(wartosciDekretuDoZestawienia[iCol])))
                    {
                        dekretDoZestawienia.DekretKwotaWN += wzorzec.DekretKwotaWN;
                        dekretDoZestawienia.DekretKwotaMA += wzorzec.DekretKwotaMA;

                        // A foreign-currency amount is added only when the merged row has one. If
                        // the target's amount is null, it is copied instead, since adding to a
                        // null typed column would fail.
                        if (!wzorzec.IsKwotaWalWNNull())
                        {
                            if (!dekretDoZestawienia.IsKwotaWalWNNull())
                            {
                                dekretDoZestawienia.KwotaWalWN += wzorzec.KwotaWalWN;
                            }
                            else
                            {
                                dekretDoZestawienia.KwotaWalWN = wzorzec.KwotaWalWN;
                            }
                        }

                        if (!wzorzec.IsKwotaWalMANull())
                        {
                            if (!dekretDoZestawienia.IsKwotaWalMANull())
                            {
                                dekretDoZestawienia.KwotaWalMA += wzorzec.KwotaWalMA;
                            }
                            else
                            {
                                dekretDoZestawienia.KwotaWalMA = wzorzec.KwotaWalMA;
                            }
                        }

                        // The surviving row takes the position and line number of the later row it
                        // absorbed. In a chain, the earliest row ends up with the numbers of the
                        // last row in sort order.
                        dekretDoZestawienia.NrPozycjiSchematu = wzorzec.NrPozycjiSchematu;
                        dekretDoZestawienia.NrDekretuSchematu = wzorzec.NrDekretuSchematu;

                        // The removed row stays in the array but is never visited again, because
                        // later iterations use smaller i and only look at j below i.
                        dsWykonanie.FKDekretySchematu.RemoveFKDekretySchematuRow(wzorzec);
                        break;
                    }
                }
            }

            // Rows of positions without summing are not merged by key. Instead, neighbouring
            // one-sided rows that mirror each other are joined into a single row with both
            // accounts.
            if (!czySumowacKonta)
            {
                //usuwanie nulla

                int[] nrPozycjiSchematuKtoreNieSumowac = gpkDefInOrder
                                    .Where(pkDef => !pkDef.czySumaKonto.Value)
                                    .Select(pkDef => pkDef.nrPozycjiKs.Value)
                                    .ToArray();


                sortowaneDekretySchematu = dsWykonanie.FKDekretySchematu
                    .Where(dek => nrPozycjiSchematuKtoreNieSumowac.Contains(dek.NrPozycjiSchematu))
                    .OrderBy(dek => dek.NrPozycjiSchematu)
                    .ThenBy(dek => dek.NrDekretuSchematu)
                    .ThenBy(dek => dek.IdPodstawy)
                    .ThenBy(dek => dek.Lp)
                    .ToArray();

                for (int i = sortowaneDekretySchematu.Length - 1; i >= 1; i--)
                {
                    DSSchematyGenPKWykonanie.FKDekretySchematuRow dekretDoSkasowania = sortowaneDekretySchematu[i];
                    DSSchematyGenPKWykonanie.FKDekretySchematuRow dekretDoZestawienia = sortowaneDekretySchematu[i - 1];

                    // The conditions for joining are: each row has exactly one account, on
                    // opposite sides; they share IdPodstawy; and their amounts are crosswise
                    // equal. Once joined, a row has both accounts, so the next pair it belongs to
                    // fails the first test and is not joined again.
                    if ((dekretDoSkasowania.IsKontoWNNull() || dekretDoSkasowania.IsKontoMANull())
                        && !(dekretDoSkasowania.IsKontoWNNull() && dekretDoSkasowania.IsKontoMANull())
                        && (dekretDoZestawienia.IsKontoWNNull() || dekretDoZestawienia.IsKontoMANull())
                        && !(dekretDoZestawienia.IsKontoWNNull() && dekretDoZestawienia.IsKontoMANull())
                        && dekretDoSkasowania.IsKontoWNNull() != dekretDoZestawienia.IsKontoWNNull()
                        && dekretDoSkasowania.IdPodstawy == dekretDoZestawienia.IdPodstawy
                        && dekretDoSkasowania.DekretKwotaWN == dekretDoZestawienia.DekretKwotaMA
                        && dekretDoSkasowania.DekretKwotaMA == dekretDoZestawienia.DekretKwotaWN)
                    {
                        // Both source rows are chosen before any field is overwritten, so each
                        // side's account, tax and date come from the row that actually had that
                        // side.
                        DSSchematyGenPKWykonanie.FKDekretySchematuRow dekretZKontemWN = !dekretDoSkasowania.IsKontoWNNull() ? dekretDoSkasowania : dekretDoZestawienia;
                        DSSchematyGenPKWykonanie.FKDekretySchematuRow dekretZKontemMA = !dekretDoSkasowania.IsKontoMANull() ? dekretDoSkasowania : dekretDoZestawienia;


                        // Example: the kept row has KontoWN X, WN 100, MA 0, and the deleted row
                        // has KontoMA Y, WN 0, MA 100. The result is one row with X and Y, WN 100
                        // and MA 100.
                        dekretDoZestawienia.DekretKwotaWN += dekretDoSkasowania.DekretKwotaWN;
                        dekretDoZestawienia.DekretKwotaMA += dekretDoSkasowania.DekretKwotaMA;

                        if (!dekretDoSkasowania.IsKwotaWalWNNull())
                        {
                            if (!dekretDoZestawienia.IsKwotaWalWNNull())
                            {
                                dekretDoZestawienia.KwotaWalWN += dekretDoSkasowania.KwotaWalWN;
                            }
                            else
                            {
                                dekretDoZestawienia.KwotaWalWN = dekretDoSkasowania.KwotaWalWN;
                            }
                        }

                        if (!dekretDoSkasowania.IsKwotaWalMANull())
                        {
                            if (!dekretDoZestawienia.IsKwotaWalMANull())
                            {
                                dekretDoZestawienia.KwotaWalMA += dekretDoSkasowania.KwotaWalMA;
                            }
                            else
                            {
                                dekretDoZestawienia.KwotaWalMA = dekretDoSkasowania.KwotaWalMA;
                            }
                        }

                        dekretDoZestawienia.NrPozycjiSchematu = dekretDoSkasowania.NrPozycjiSchematu;
                        dekretDoZestawienia.NrDekretuSchematu = dekretDoSkasowania.NrDekretuSchematu;

                        dekretDoZestawienia.KontoWN = dekretZKontemWN.KontoWN;
                        dekretDoZestawienia.KontoMA = dekretZKontemMA.KontoMA;

                        // Tax and tax-date values are copied through the column indexer so that
                        // null values carry over as DBNull without a typed-property exception.
                        dekretDoZestawienia[dsWykonanie.FKDekretySchematu.PodatekWNColumn] = dekretZKontemWN[dsWykonanie.FKDekretySchematu.PodatekWNColumn];
                        dekretDoZestawienia[dsWykonanie.FKDekretySchematu.PodatekMAColumn] = dekretZKontemMA[dsWykonanie.FKDekretySchematu.PodatekMAColumn];

                        dekretDoZestawienia[dsWykonanie.FKDekretySchematu.DataZobPodWNColumn] = dekretZKontemWN[dsWykonanie.FKDekretySchematu.DataZobPodWNColumn];
                        dekretDoZestawienia[dsWykonanie.FKDekretySchematu.DataZobPodMAColumn] = dekretZKontemMA[dsWykonanie.FKDekretySchematu.DataZobPodMAColumn];
                        
                        // There is no break here. The loop goes on to the pair below, and the row
                        // just joined now has both accounts, which keeps it out of further joins.
                        dsWykonanie.FKDekretySchematu.RemoveFKDekretySchematuRow(dekretDoSkasowania);
                        
                    }
                }
            }

            // The loop runs backwards by index so that removing a row does not shift the rows
            // still to be checked. A row is removed when both of its amounts are zero and each
            // currency side either has no currency symbol or has a zero amount.
            for (int i = dsWykonanie.FKDekretySchematu.Count - 1; i >= 0; i--)
            { 
                DSSchematyGenPKWykonanie.FKDekretySchematuRow dek = dsWykonanie.FKDekretySchematu[i];
                if (dek.DekretKwotaWN == 0 && dek.DekretKwotaMA == 0
                    && (dek.IsSyWalWNNull() || dek.KwotaWalWN == 0)
                    && (dek.IsSyWalMANull() || dek.KwotaWalMA == 0))
                {
                    dsWykonanie.FKDekretySchematu.RemoveFKDekretySchematuRow(dek);
                }
            }

            // Positions are renumbered to 1, 2 and so on, and Lp restarts at 1 in each position.
            // Example: original positions 3, 3, 7 become 1 (Lp 1), 1 (Lp 2), 2 (Lp 1).
            int nowaPozycja = 0;
            int lp = 1;

            int lastNrPozycjiSchematu = -1;

            // ToArray fixes the sorted order before any numbers change, so the renumbering cannot
            // reorder the rows still to be visited.
            foreach (DSSchematyGenPKWykonanie.FKDekretySchematuRow dek in
                dsWykonanie.FKDekretySchematu
                    .OrderBy(dek => dek.NrPozycjiSchematu)
                    .ThenBy(dek => dek.Lp)
                    .ThenBy(dek => dek.NrDekretuSchematu)
                    .ToArray())
            {
                // lastNrPozycjiSchematu holds the original position, read before it is
                // overwritten, so rows of the same original position are still recognised as one
                // group.
                if (dek.NrPozycjiSchematu == lastNrPozycjiSchematu)
                {
                    lp++;
                    dek.NrPozycjiSchematu = nowaPozycja;
                    dek.Lp = lp;
                }
                else if (dek.NrPozycjiSchematu > lastNrPozycjiSchematu)
                {
                    lastNrPozycjiSchematu = dek.NrPozycjiSchematu;
                    nowaPozycja++;
                    lp = 1;
                    dek.NrPozycjiSchematu = nowaPozycja;
                    dek.Lp = lp;
                }
            }
            dsWykonanie.EnforceConstraints = true;

            // The consolidated rows in dsWykonanie are written against dowodDlaDekretow, and the
            // count returned by that call becomes this method's result.
            return WstawFKDekretyDoBazy(dowodDlaDekretow, dsWykonanie, reporter);
        }
    }
}
