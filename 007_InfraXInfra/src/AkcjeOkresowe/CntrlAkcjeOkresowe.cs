/*
 * Runs periodic actions. Alert loads every action row and seeds the table when it holds fewer than
 * IleAkcji rows. It then selects the active actions whose interval has elapsed. Each due action is
 * stamped with today's date, the static login and the current time, and saved. Only after all due
 * actions are saved are those with code "SWIETA" dispatched. The static upr must be set beforehand
 * through SetUprawnienia, the two-argument constructor or DajUchwyt, because Alert reads
 * upr.Login.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using Infra;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra.AkcjeOkresowe.Akcje;

namespace Infra.XInfra.AkcjeOkresowe
{
    /// <summary>
    /// Kontroler obsługi akcji okresowych
    /// </summary>
    [InfraAlert, InitUpr]
    public class CntrlAkcjeOkresowe
    {
        private static Uprawnienia upr;
        private XOkresy okres;

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

        /// <summary>
        /// Tworzy obiekt kontrolujacy
        /// </summary>
        public CntrlAkcjeOkresowe(Uprawnienia upr, XOkresy okres)
        {
            // Overwrites the static field shared by every instance and by Alert.
            CntrlAkcjeOkresowe.upr = upr;
            this.okres = okres;
        }

        public CntrlAkcjeOkresowe(XOkresy okres)
        {
            this.okres = okres;
        }

        public static CntrlAkcjeOkresowe DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlAkcjeOkresowe(upr, okres);
        }


        /// <summary>
        /// Zmienna mowiaca ile jest aktualnie dopisanych akcji
        /// </summary>
        private static readonly int IleAkcji = 1;

        //////////////////////////////////////////////////////
        // wykonanie akcji okresowych
        // na podstawie tabeli UtilAkcjeOkresoweJakieOkresy
        // plus tabele z poszczególnymi akcjami
        //////////////////////////////////////////////////////
        public static void Alert()
        {
            //pobranie wszystkich akcji
      
            var ds = new DSAkcjeOkresowe();
            UtilAkcjeOkresowe.DajWszystko(ds);

            // With IleAkcji equal to 1, seeding happens only when the table is empty, and the data
            // set is reloaded afterwards.
            if (ds.UtilAkcjeOkresowe.Count < IleAkcji)
            {
                DopiszAkcje();
                UtilAkcjeOkresowe.DajWszystko(ds);
            }

            // aktualne uruchomienia
            var lista = new List<UtilAkcjeOkresowe>();
            
            //okresy do uruchomienia
            foreach (DSAkcjeOkresowe.UtilAkcjeOkresoweRow row in ds.UtilAkcjeOkresowe.AsEnumerable().Where(r => r.Aktywna))
            {

                // An action is due if it never ran or if its last run plus DniPomiedzy days is not
                // after today. For example, a run on day 1 with 30 days is skipped until day 31.
                if (!row.IsOstatnieUruchomienieNull() && row.OstatnieUruchomienie.AddDays(row.DniPomiedzy) > DateTime.Today) continue;

                var akcja = UtilAkcjeOkresowe.DataRow2UtilAkcjeOkresowe(row);
                akcja.ostatnieUruchomienie = DateTime.Today;
                akcja.oper = upr.Login;
                akcja.dataCzas = DateTime.Now;
                // The run date is stored before any action executes, so it stays saved even if a
                // later RUN call throws.
                akcja.Modyfikuj();
                lista.Add(akcja);
            }

            foreach (var akcja in lista)
            {

                if (akcja.kod == "SWIETA")
                {
                    SWIETA.RUN(akcja, upr);
                    continue;
                }
             
            }
        }

        private static void DopiszAkcje()
        {
            UtilAkcjeOkresowe akcja = null;

           //utworzenie obiektu akcji nr 1
            akcja = new UtilAkcjeOkresowe("SWIETA", "Sprawdzenie i dopisanie świąt do słownika świąt", 30, null, true, "INSTALACJA", DateTime.Now);
            
            //dopisanie obiektu do tabeli
            try
            {
                // Any error from Dopisz is swallowed, and Alert carries on with whatever rows the
                // reload returns.
                akcja.Dopisz();
            }
            catch
            { }

        }

    }
}
