/*
 * Loads the months of one accounting period and sums posting amounts into account turnover tables
 * held in a dataset. Each turnover call takes one side of one posting. It finds or creates the
 * month row of that side's account and adds the amount, then does the same in a second table, also
 * keyed by currency, when the side has a currency symbol.
 */
using System;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.NFK.Pomocnicze;

namespace Infra.NFK.OkresySprawozdawcze
{
    /// <summary>
    /// Okresy sprawozdawcze (miesiące okresu obrachunkowego) i obroty kont miesięcy. Ta część: wykaz miesięcy ze statusem
    /// i naliczanie obrotów kont z kwot dekretów (dla raportów).
    /// </summary>
    public partial class CntrlOkresySprawozdawcze
    {
        private readonly Uprawnienia upr;
        private readonly XOkresy okres;

        public CntrlOkresySprawozdawcze(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>Miesiące okresu obrachunkowego z ich statusem (tabela FKOkresySprawozdawcze, klucz Rok, Mies).</summary>
        public void DajOkresySkrot(int okresO, DSOkresySprawozdawczeSkrot ds)
        {
            // Emptied first so that only the requested period's months remain, not rows from an
            // earlier call.
            ds.FKOkresySprawozdawcze.Clear();
            FKOkresySprawozdawcze.DajWszystkoOkresOSkrot(okresO, ds.FKOkresySprawozdawcze);
        }

        /// <summary>
        /// Dodaje kwotę strony dekretu do obrotów jej konta w miesiącu dekretu (FKTPKObroty), a kwotę walutową do obrotów
        /// konta w walucie (FKTPKObrotyWaluta).
        /// </summary>
        public void NaliczenieObrotowKontaIWaluta(DSFKDekrety.FKDekrety_KwotyRow dekret, DSFKTPKObroty ds, StronaEnum strona)
        {
            // Any side other than WN is booked as MA, so the two sides of a posting need two
            // calls. A null amount counts as zero.
            bool wn = strona == StronaEnum.WN;
            string konto = wn ? dekret.KontoWN : dekret.KontoMA;
            decimal kwota = wn ? (dekret.IsDekretKwotaWNNull() ? 0 : dekret.DekretKwotaWN) : (dekret.IsDekretKwotaMANull() ? 0 : dekret.DekretKwotaMA);
            // The first posting for a given period, year, month and account creates a row with
            // zero turnovers, stamped with the controller's login and the current time. Later
            // postings add to it, so WN amounts of 100 and 50 leave ObrotyWN at 150.
            DSFKTPKObroty.FKTPKObrotyRow obroty = ds.FKTPKObroty.FindByOkresORokMiesKonto(dekret.OkresO, dekret.Rok, dekret.Mies, konto);
            if (obroty == null)
                obroty = ds.FKTPKObroty.AddFKTPKObrotyRow(dekret.OkresO, dekret.Rok, dekret.Mies, konto, 0, 0, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
            if (wn)
                obroty.ObrotyWN += kwota;
            else
                obroty.ObrotyMA += kwota;

            string syWaluty = wn ? (dekret.IsSyWalWNNull() ? null : dekret.SyWalWN) : (dekret.IsSyWalMANull() ? null : dekret.SyWalMA);
            // Without a currency symbol the call ends after the base turnover.
            if (string.IsNullOrEmpty(syWaluty))
                return;
            decimal kwotaWal = wn ? (dekret.IsDekretKwotaWalWNNull() ? 0 : dekret.DekretKwotaWalWN) : (dekret.IsDekretKwotaWalMANull() ? 0 : dekret.DekretKwotaWalMA);
            DSFKTPKObroty.FKTPKObrotyWalutaRow obrotyWal = ds.FKTPKObrotyWaluta.FindByOkresORokMiesKontoSyWaluty(dekret.OkresO, dekret.Rok, dekret.Mies, konto, syWaluty);
            if (obrotyWal == null)
            {
                obrotyWal = ds.FKTPKObrotyWaluta.NewFKTPKObrotyWalutaRow();
                obrotyWal.OkresO = dekret.OkresO;
                obrotyWal.Rok = dekret.Rok;
                obrotyWal.Mies = dekret.Mies;
                obrotyWal.Konto = konto;
                obrotyWal.SyWaluty = syWaluty;
                // Zeroed before the row is added so that the sums below start from zero.
                obrotyWal.ObrotyWN = obrotyWal.ObrotyMA = obrotyWal.ObrotyWalWN = obrotyWal.ObrotyWalMA = 0;
                ds.FKTPKObrotyWaluta.AddFKTPKObrotyWalutaRow(obrotyWal);
            }
            // The currency row also gets the base amount. An MA side of 400 with 100 in currency
            // adds 400 to ObrotyMA and 100 to ObrotyWalMA.
            if (wn)
            {
                obrotyWal.ObrotyWN += kwota;
                obrotyWal.ObrotyWalWN += kwotaWal;
            }
            else
            {
                obrotyWal.ObrotyMA += kwota;
                obrotyWal.ObrotyWalMA += kwotaWal;
            }
        }
    }
}
