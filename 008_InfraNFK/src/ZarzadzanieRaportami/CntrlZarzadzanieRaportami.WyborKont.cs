/*
 * Holds the operator and the accounting period, and serves account selections for reports. Saved
 * selections are listed with a "P|" prefix for the operator's own and "G|" for shared ones, and
 * are expanded into FKWyborKontRozwiniecie rows. Selections built from parameters are saved under
 * a temporary symbol, expanded, and then deleted in a finally block. Every expansion goes through
 * UzupelnijKontaRozwiniecia, which adds level and name from the chart of accounts and rewrites the
 * rows in sorted order. A VAT section checks whether changed rate groupings of a VAT sum still
 * match the tax form fields that refer to them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// Zarządzanie raportami: wzorce wydruków, wartości domyślne parametrów, wybory kont, dokumentów i obiektów,
    /// uporządkowania i wzorce selekcji raportów FK. Ta część: uprawnienia i okres operatora oraz wybór kont.
    /// </summary>
    public partial class CntrlZarzadzanieRaportami
    {
        private Uprawnienia upr;
        private XOkresy okres;

        public CntrlZarzadzanieRaportami(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlZarzadzanieRaportami DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlZarzadzanieRaportami(upr, okres);
        }

        public ZnakiSpecjalneKonta DajZnakiSpecjalneKonta()
        {
            return FKParGlob.DajZnakiSpecjalneKonta(okres.okresO);
        }

        #region Wybór kont

        public FKWyborKontWyk DajWybKontWykaz(string syDef, bool daneOperatora)
        {
            // An empty operator selects the shared selection. Otherwise the selection belongs to
            // the logged-in operator.
            return FKWyborKontWyk.DajObiekt(okres.okresO, daneOperatora ? upr.Login : string.Empty, syDef);
        }

        /// <summary>
        /// Symbole wyborów kont: operatora z prefiksem "P|", wspólne z prefiksem "G|".
        /// </summary>
        public KodOpis[] DajSymboleWyboruKont(bool daneOperatora)
        {
            KodOpis[] operatora = daneOperatora ? FKWyborKontWyk.DajWszystkoSkrot(okres.okresO, upr.Login) : new KodOpis[0];
            KodOpis[] wspolne = FKWyborKontWyk.DajWszystkoSkrot(okres.okresO, string.Empty);
            // Changes Kod on the objects that were returned, so the prefix is part of the returned
            // codes. WyszukajWyborKont relies on it.
            foreach (KodOpis x in operatora) x.Kod = "P|" + x.Kod;
            foreach (KodOpis x in wspolne) x.Kod = "G|" + x.Kod;
            return operatora.Concat(wspolne).ToArray();
        }

        public void DajWyborKontDefinicje(DSWybKont ds, string symbWybKont, bool parametryOperatora)
        {
            string oper = parametryOperatora ? upr.Login : string.Empty;
            // Loads every definition of the period and operator, then keeps only rows with the
            // requested symbol. ImportRow copies them into ds.
            ds.FKWyborKontDef.Clear();
            DataSet dsDef = new DataSet();
            FKWyborKontDef.DajWszystkoOkresO(okres.okresO, oper, dsDef);
            foreach (DataRow r in dsDef.Tables["FKWyborKontDef"].Rows)
            {
                if ((string)r["WyborKontSymbDef"] == symbWybKont)
                {
                    ds.FKWyborKontDef.ImportRow(r);
                }
            }
            foreach (DSWybKont.FKWyborKontDefRow defRow in ds.FKWyborKontDef)
            {
                WybKontDefUzupelnijKolumnyOpisowe(defRow);
            }
        }

        /// <summary>
        /// Okno wyboru definicji wyboru kont; null, gdy operator zrezygnował.
        /// </summary>
        public FKWyborKontWyk WyszukajWyborKont(FKWyborKontWyk wyborPoczatkowy, bool uwzlednicWzorceOperatora, IWin32Window oknoRodzica)
        {
            KodOpis[] symbole = DajSymboleWyboruKont(uwzlednicWzorceOperatora);
            string poczatkowy = wyborPoczatkowy == null ? null
                : (string.IsNullOrEmpty(wyborPoczatkowy.operator_) ? "G|" : "P|") + wyborPoczatkowy.wyborKontSymbDef;
            string wybrany = FrmWyborDefinicji.Wybierz(oknoRodzica, "Wybór kont - definicje", symbole, poczatkowy);
            if (wybrany == null)
                return null;
            // For "P|ABC", Substring(2) gives "ABC" and the operator's own selection is read. A
            // "G|" code reads the shared selection.
            return DajWybKontWykaz(wybrany.Substring(2), wybrany.StartsWith("P"));
        }

        public void WyborKontTworzTabeleTymczasowa()
        {
            FKWyborKontWyk.WyborKontTworzTabeleTymczasowa();
        }

        public void WyborKontUsunTabeleTymczasowa()
        {
            FKWyborKontWyk.WyborKontUsunTabeleTymczasowa();
        }

        /// <summary>
        /// Konta wybrane wg zapisanej definicji (operator: login albo pusty dla wspólnych) do tabeli dt
        /// (FKWyborKontRozwiniecie). informacjeDoPobrania to kolumny, wg których są ułożone (np. "Poziom, NzKonta").
        /// </summary>
        public void DajKontaWgDefinicji(int okresO, string symbWybKont, string operator_, string informacjeDoPobrania, DSWybKont.FKWyborKontRozwiniecieDataTable dt)
        {
            dt.Clear();
            FKWyborKontWyk.DajKontaWgDefinicji(okresO, symbWybKont, operator_, informacjeDoPobrania, dt);
            // Level, name and order are filled in after the rows are loaded, so callers get rows
            // that are already complete.
            UzupelnijKontaRozwiniecia(okresO, dt, informacjeDoPobrania);
        }

        /// <summary>
        /// Konta wybrane wg definicji wprowadzonej w parametrach (zapisanej na czas wyboru jako tymczasowa).
        /// </summary>
        public void DajKontaWgDefinicji(int okresO, FKWyborKontDef[] definicje, string informacjeDoPobrania, DSWybKont.FKWyborKontRozwiniecieDataTable dt)
        {
            FKWyborKontWyk wykaz;
            FKWyborKontDef[] def;
            TworzTymczasowaDefinicjeWyborKont(okresO, definicje, out wykaz, out def);
            // The temporary definition is written, expanded and deleted in one transaction.
            // ZatwierdzPrzyDispose is reached only when no exception is thrown. The finally block
            // runs before the transaction is disposed.
            using (var tran = Testy.IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
            {
                ZapiszDefinicjeWyborKont(wykaz, def);
                try
                {
                    DajKontaWgDefinicji(okresO, wykaz.wyborKontSymbDef, upr.Login, informacjeDoPobrania, dt);
                }
                finally
                {
                    UsunDefinicjeWyborKont(wykaz);
                }
                tran.ZatwierdzPrzyDispose();
            }
        }

        public void DajKontaWgDefinicjiDoTabeliTymczasowej(int okresO, string symbWybKont, string operator_)
        {
            FKWyborKontWyk.DajKontaWgDefinicjiDoTabeliTymczasowej(okresO, symbWybKont, operator_);
        }

        public void DajKontaWgDefinicjiDoTabeliTymczasowej(int okresO, FKWyborKontDef[] definicje)
        {
            FKWyborKontWyk wykaz;
            FKWyborKontDef[] def;
            TworzTymczasowaDefinicjeWyborKont(okresO, definicje, out wykaz, out def);
            // Unlike the DataTable overload, this one opens no transaction. Deletion still runs if
            // the expansion throws.
            ZapiszDefinicjeWyborKont(wykaz, def);
            try
            {
                DajKontaWgDefinicjiDoTabeliTymczasowej(okresO, wykaz.wyborKontSymbDef, upr.Login);
            }
            finally
            {
                UsunDefinicjeWyborKont(wykaz);
            }
        }

        public void DajKontaWgDefinicjiZTabeliTymczasowej(DSWybKont.FKWyborKontRozwiniecieDataTable dt)
        {
            dt.Clear();
            FKWyborKontWyk.DajKontaWgDefinicjiZTabeliTymczasowej(dt);
        }

        private void ZapiszDefinicjeWyborKont(FKWyborKontWyk wykaz, FKWyborKontDef[] def)
        {
            wykaz.Dopisz();
            foreach (FKWyborKontDef d in def)
                d.Dopisz();
        }

        private void UsunDefinicjeWyborKont(FKWyborKontWyk wykaz)
        {
            // Definition rows are removed before the header, and they are read back from the
            // database by period, operator and symbol.
            foreach (FKWyborKontDef d in DajDefinicjeWyborKont(wykaz.okresO.Value, wykaz.operator_, wykaz.wyborKontSymbDef))
                d.Usun();
            wykaz.Usun();
        }

        private FKWyborKontDef[] DajDefinicjeWyborKont(int okresO, string operator_, string symbol)
        {
            DataSet ds = new DataSet();
            FKWyborKontDef.DajWszystkoOkresO(okresO, operator_, ds);
            return ds.Tables["FKWyborKontDef"].Rows.Cast<DataRow>()
                .Where(r => (string)r["WyborKontSymbDef"] == symbol)
                .Select(r => FKWyborKontDef.DataRow2FKWyborKontDef(r)).ToArray();
        }

        /// <summary>
        /// Nazwa i poziom każdego wybranego konta z planu kont (konto wirtualne '$': z konta, w którego miejscu stoi),
        /// wiersze ułożone wg prezentacji.
        /// </summary>
        /// <summary>
        /// Wszystkie konta planu kont bieżącego okresu (bez wyboru kont) do tabeli dt (FKWyborKontRozwiniecie),
        /// uzupełnione jak przy wyborze wg definicji.
        /// </summary>
        public void DajKontaWszystkie(string informacjeDoPobrania, DSWybKont.FKWyborKontRozwiniecieDataTable dt)
        {
            dt.Clear();
            // Reads the whole chart of accounts for the period, with no selection applied.
            DataTable plan = upr.DajDostepBd().PolDajDT_DA("SELECT Konto, Ksiegowalny FROM XTPKOpis WHERE OkresO = @0",
                okres.okresO, DbType.Int16, 2);
            foreach (DataRow r in plan.Rows)
            {
                var w = dt.NewFKWyborKontRozwiniecieRow();
                w.KontoTPK = (string)r["Konto"];
                w.KontoPrezentacja = w.KontoTPK;
                // Every account is marked as coming from the definition and not added by hand, as
                // if it had been selected.
                w.ZDefinicji = true;
                w.Dopisane = false;
                // A NULL Ksiegowalny counts as not postable.
                w.Ksiegowalny = !r.IsNull("Ksiegowalny") && Convert.ToBoolean(r["Ksiegowalny"]);
                dt.AddFKWyborKontRozwiniecieRow(w);
            }
            UzupelnijKontaRozwiniecia(okres.okresO, dt, informacjeDoPobrania);
        }

        private void UzupelnijKontaRozwiniecia(int okresO, DSWybKont.FKWyborKontRozwiniecieDataTable dt, string informacjeDoPobrania)
        {
            ZnakiSpecjalneKonta znaki = FKParGlob.DajZnakiSpecjalneKonta(okresO);
            Dictionary<string, string> nazwy = new Dictionary<string, string>();
            DataTable plan = upr.DajDostepBd().PolDajDT_DA("SELECT Konto, NzKonta FROM XTPKOpis WHERE OkresO = @0",
                okresO, DbType.Int16, 2);
            // Maps each account to its name. A NULL name becomes "", so the lookup below never
            // returns null.
            foreach (DataRow r in plan.Rows)
                nazwy[(string)r["Konto"]] = r.IsNull("NzKonta") ? "" : (string)r["NzKonta"];
            foreach (DSWybKont.FKWyborKontRozwiniecieRow r in dt)
            {
                string konto = r.IsKontoTPKNull() ? "" : r.KontoTPK;
                // The level is the number of separator characters. With separator '-', account
                // "201-01-3" has level 2.
                r.Poziom = (short)konto.Count(c => c == znaki.ZnakRozdzielajacy);
                string nazwa;
                // Accounts missing from the chart get an empty name.
                r.NzKonta = nazwy.TryGetValue(konto, out nazwa) ? nazwa : "";
            }
            dt.DefaultView.Sort = "KontoPrezentacja, KontoTPK";
            // Takes the rows in view order, then copies their values, because Clear below would
            // detach the rows themselves.
            DataRow[] ulozone = dt.DefaultView.Cast<DataRowView>().Select(v => v.Row).ToArray();
            object[][] wartosci = ulozone.Select(r => r.ItemArray).ToArray();
            // The sort is dropped before rows are added back, so the physical row order itself
            // becomes the sorted order.
            dt.DefaultView.Sort = "";
            dt.Clear();
            foreach (object[] w in wartosci)
                dt.Rows.Add(w);
            // Marks the rebuilt rows unchanged, so they do not look like new rows to be saved.
            dt.AcceptChanges();
        }

        #endregion

        #region Sumy zbiorcze VAT - pola formularzy podatkowych

        /// <summary>
        /// Czy zmiana podsumowań wg stawek sumy zmienia podsumowanie wskazane przez pole formularza podatkowego
        /// (pole wskazuje podsumowanie, którego zestawu stawek nie ma w nowej definicji).
        /// </summary>
        private bool SprawdzCzySaZmianySumowaniaStawekVatWplywajaceNaFormularzePodatkowe(DSSumyZbiorczeVATDM ds)
        {
            DSSumyZbiorczeZmianaStawek zmiany = SumyZbiorczeDajDSZmianeStawekFormularzyPodatkowych(ds);
            // True when at least one form field's old rate set has no equal rate set in the new
            // definition.
            return zmiany.ZmianaStawek.Any(r => r.IsLpStawekNoweNull());
        }

        /// <summary>
        /// Dla każdego pola formularza wskazującego podsumowanie wg stawek tej sumy: numer podsumowania o tym samym
        /// zestawie stawek w nowej definicji (pusty, gdy takiego nie ma).
        /// </summary>
        private DSSumyZbiorczeZmianaStawek SumyZbiorczeDajDSZmianeStawekFormularzyPodatkowych(DSSumyZbiorczeVATDM ds)
        {
            // Uses only the first VAT sum row. The data set must hold at least one, or the indexer
            // throws.
            DSSumyZbiorczeVATDM.FKVatSumyRow suma = ds.FKVatSumy[0];
            // The LEFT JOIN adds the rate set that each field's stored summary number currently
            // has. Only fields that point at a rate-based summary are read.
            DataTable pola = upr.DajDostepBd().PolDajDT_DA(
@"SELECT Pola.OkresO, Pola.SymbDeklaracji, Pola.Rok, Pola.NumerWzoru, Pola.NazwaPola, Pola.LpSumyWgStawek, Stawki.WybraneStawkiVat
FROM FKFormularzePodatkowePozDef Pola
LEFT OUTER JOIN FKRejVatSumyStawki Stawki
    ON Stawki.OkresO = Pola.OkresO AND Stawki.RokObOd = Pola.RokObOd AND Stawki.McObOd = Pola.McObOd
    AND Stawki.WzorzecSumyVat = Pola.WzorzecSumyVat AND Stawki.SySumyVat = Pola.SySumyVat AND Stawki.LpSumyWgStawek = Pola.LpSumyWgStawek
WHERE Pola.OkresO = @0 AND Pola.RokObOd = @1 AND Pola.McObOd = @2 AND Pola.WzorzecSumyVat = @3 AND Pola.SySumyVat = @4
    AND Pola.LpSumyWgStawek IS NOT NULL",
                suma.OkresO, DbType.Int16, 2, suma.RokObOd, DbType.Int16, 2, suma.McObOd, DbType.Int16, 2,
                suma.WzorzecSumyVat, DbType.AnsiString, suma.WzorzecSumyVat.Length, suma.SySumyVat, DbType.AnsiString, suma.SySumyVat.Length);

            DSSumyZbiorczeZmianaStawek zmiany = new DSSumyZbiorczeZmianaStawek();
            foreach (DataRow pole in pola.Rows)
            {
                string stawki = pole.IsNull("WybraneStawkiVat") ? null : (string)pole["WybraneStawkiVat"];
                // Matches by exact text of the rate set. A field whose stored summary has no rate
                // set never finds a match.
                DSSumyZbiorczeVATDM.FKRejVatSumyStawkiRow nowe = stawki == null ? null
                    : ds.FKRejVatSumyStawki.FirstOrDefault(s => !s.IsWybraneStawkiVatNull() && s.WybraneStawkiVat == stawki);
                DSSumyZbiorczeZmianaStawek.ZmianaStawekRow r = zmiany.ZmianaStawek.NewZmianaStawekRow();
                r.OkresO = Convert.ToInt16(pole["OkresO"]);
                r.SymbolDeklaracji = (string)pole["SymbDeklaracji"];
                r.Rok = Convert.ToInt16(pole["Rok"]);
                r.NumerWzoru = Convert.ToInt16(pole["NumerWzoru"]);
                r.NazwaPola = (string)pole["NazwaPola"];
                r.LpStawekStare = Convert.ToInt16(pole["LpSumyWgStawek"]);
                if (nowe != null)
                    r.LpStawekNowe = nowe.LpSumyWgStawek;
                zmiany.ZmianaStawek.AddZmianaStawekRow(r);
            }
            return zmiany;
        }

        #endregion
    }
}
