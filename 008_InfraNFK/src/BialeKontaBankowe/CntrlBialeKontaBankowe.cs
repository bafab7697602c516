/*
 * Controller for the bank-account white list. It opens the check-report window and fills the
 * report dataset for the chosen filters. It also checks the dataset rows against the remote
 * white-list service, but only after logging into the licensed module. SprawdzKonta sends one
 * query per selected row and pairs the answers with the rows by position. It writes each result
 * back to its row and saves a new record for rows it accepts. Logging out is a separate call,
 * WylogujZModulu, made by the caller.
 */
using System;
using System.Linq;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;
using Infralib.WebAPI;
using Infralib.WebAPI.Model;

namespace Infra.NFK.BialeKontaBankowe
{
    /// <summary>
    /// The same symbol is used below for the report method and for licence login and logout.
    /// </summary>
    [InfraExecutable("BLKB", "Biała lista kont bankowych")]
    public class CntrlBialeKontaBankowe
    {
        private readonly Uprawnienia upr;
        /// <summary>
        /// Kept only so it can be handed to the report form.
        /// </summary>
        private XOkresy okres;

        public CntrlBialeKontaBankowe(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Builds a new controller on every call; no instance is cached.
        /// </summary>
        public static CntrlBialeKontaBankowe DajUchwyt(Infra.Bezpieczenstwo.Uprawnienia upr, Infra.XInfra.XOkresy okres)
        {
            return new CntrlBialeKontaBankowe(upr, okres);
        }

        /// <summary>
        /// Shared by the attribute, Zaloguj and Wyloguj, so changing it changes all three together.
        /// </summary>
        private const string SymbolModuluBialaListaKontBankowych = "BLKB";

        [InfraExecutable(SymbolModuluBialaListaKontBankowych, "Raport sprawdzania białych kont")]
        public void PokazOknoRaportSprawdzania()
        {
            // The form receives this controller along with the permissions and period, and the
            // using block disposes it once the modal dialog closes.
            using (var frm = new FrmBialeKontaWydruk(upr, this, okres))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Sprawdza licencję systemu (najpierw)
        /// jeżeli jest to zalogowuje do systemu
        /// </summary>
        /// <returns>wynik sprawdzenia na ture lub false</returns>
        public bool SprawdzLicencjeIZalogujDoModulu()
        {
            // Stays false both when no login provider is set and when Zaloguj returns null, so
            // callers cannot tell the two cases apart.
            bool wynik = false;

            IApplicationLoginProvider loginer = Licencje.loginProvider;

            if (loginer != null)
                if ( loginer.Zaloguj(SymbolModuluBialaListaKontBankowych) != null )
                        wynik = true;
            
            return wynik;
        }



        /// <summary>
        /// Dopisuje w specjalnym dsie dane pobrane z bazy dla raportu w postiku wydruków
        /// </summary>
        public void DajDane(string sySlow, string syKth, string nip, string konto, DateTime? dataOd, DateTime? dataDo, DSXBialeKontaRaport dsxBialeKontaRaport1)
        {
            // Clearing first makes the table hold only rows for the current filters instead of
            // piling up across calls.
            dsxBialeKontaRaport1.XBialeKontaRaport.Clear();
            XBialeKontaRaport.DajWszystkoDlaFiltrow(sySlow, syKth, nip, konto, dataOd, dataDo, dsxBialeKontaRaport1);
        }

        /// <summary>
        /// Wylogowuje z modułu licencji
        /// </summary>
        public void WylogujZModulu()
        {
            // With no provider there is nothing to release, and the call does nothing.
            IApplicationLoginProvider loginer = Licencje.loginProvider;

            if (loginer != null)
                loginer.Wyloguj(SymbolModuluBialaListaKontBankowych);
        }

        public void SprawdzKonta(DSXBialeKontaRaport dsBialeKonta, bool tylkoNieznane, IRaportPostepu reporter)
        {
            try
            {
                // Only AnulujException is caught below, so this licence exception reaches the
                // caller. On success the module stays logged in after this method returns.
                if (!SprawdzLicencjeIZalogujDoModulu())
                    throw new BrakLicencjiNaSystemException("Brak aktywnej licencji na system \"Biała lista kont bankowych\", lub nie można się zalogować do systemu, gdyż wyczerpano liczbę licencji na ten system.");

                var wyborka = dsBialeKonta.XBialeKontaRaport.AsEnumerable();

                // Only rows never checked (empty result) or previously marked NIEZNANY are resent;
                // all other rows keep their stored result.
                if (tylkoNieznane)
                    wyborka = wyborka.Where(k => string.IsNullOrEmpty(k.WynikSprawdzenia) ||
                        k.WynikSprawdzenia == XBialeKontaRaportKodEnum.NIEZNANY.ToString());

                // Materialised once so the same row order is used for building the queries and for
                // pairing the answers by index.
                var wyborkaArr = wyborka.ToArray();

                var zapytania = wyborkaArr.Select(d => new BialaKsiegaQuery
                {
                    data = d.Data,
                    Konto = d.KontoBankowe,
                    NIP = d.NIP
                }).ToArray();

                // The progress total equals the query count, and each loop pass reports one step.
                reporter.RaportPoczatekPracyEx(zapytania.Length);

                // .Result blocks the calling thread until every answer has arrived; the loop then
                // reads wyniki[i] for each row.
                var wyniki = SvcBialaKsiega.AsyncSprawdzKonta(zapytania).Result;

                for (int i = 0; i < wyborkaArr.Length; i++)
                {
                    var d = wyborkaArr[i];
                    var w = wyniki[i];

                    //jeżeli był problem przy komunikacji to nie uznajemy takiego wyniku za ważny i wpisujemy, że jest NIEZNANY
                    if (d.Data == w.Data && d.NIP == w.NIP && d.KontoBankowe == w.konto)
                    {
                        d.WynikSprawdzenia = w.Rezultat.ToString();
                        d.DataSprawdzenia = DateTime.Now;

                        // Only NIPs of at most 10 characters get a new database record (id 0). For
                        // example, a 10-digit NIP is saved, while an 11-character value updates
                        // only the in-memory row.
                        if (d.NIP.Length <= 10)
                            new XBialeKontaRaport(0, d.Data, d.NIP, d.KontoBankowe, d.WynikSprawdzenia, d.DataSprawdzenia, d.IsSySlowNull() ? null : d.SySlow, 
                                d.IsSyKthNull() ? null : d.SyKth, d.Oper, d.DataCzas).Dopisz();
                    }
                    else
                    {
                        // Rows with no matching answer still get a check date, and a later run
                        // with tylkoNieznane picks them up again.
                        d.WynikSprawdzenia = XBialeKontaRaportKodEnum.NIEZNANY.ToString();
                        d.DataSprawdzenia = DateTime.Now;
                    }

                    reporter.RaportPostepEx(1);
                }

                reporter.RaportKoniecPracyEx();
            }
            catch (AnulujException e)
            {
                // Cancellation is absorbed after flagging the reporter. Rows already processed
                // keep their new results, and RaportKoniecPracyEx is not called.
                reporter.AnulowaniePrzetworzone = true;
            }
        }

    }
}
