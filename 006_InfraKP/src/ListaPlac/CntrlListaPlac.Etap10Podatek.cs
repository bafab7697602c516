/*
 * Records the tax-threshold payroll component for one employee and contract on a payroll list, as
 * stage 10 of list processing. The method first resolves the component code, then does nothing
 * more if a payout row with that code already exists for the same key. Otherwise it takes the
 * amount from the employee's standing component in force at month end or, lacking one, from the
 * newest yearly limit in force on 1 January. It then appends a new payout row with that amount.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using C1.Win.C1FlexGrid;
using Infra.XInfra;
using Infra.Narzedzia;
using Infra.Formy;
using XKPSlowniki = Infra.XInfra.XKPSlowniki;

namespace Infra.KP.ListaPlac
{
    public partial class CntrlListaPlac
    {
        /// <summary>
        /// Returns false only when no component code is configured. It returns true otherwise,
        /// whether or not a row was added.
        /// </summary>
        private Boolean KPLPEtap10_Podatek(
              Char pRejestr
            , Int32 pOkres
            , Int32 pRok
            , Int32 pMiesiac
            , Int32 pNrListy
            , Int32 pNrEwid
            , Char pTypUmowy
            , Char pPodstDodat
            , String pNrUmowyWyplaty
            , Int32 pIndeksK
            )
        {
            // Znajdź odpowiedni składnik i przypisz do niego progi podatkowe
            string skPl = XInfra.XSlSkPl.DajKodSkladnika(1, "S");
            if (String.IsNullOrEmpty(skPl))
            {
                // The user must dismiss this box before stage processing can go on.
                MessageBox.Show("Brak przypisania tabeli progów podatkowych do składnika płac", "Brak definicji", MessageBoxButtons.OK);
                return false;
            }

            // Sprawdź, czy są już progi dla tego zestawu parametrów. Jeżeli tak, to nie tworzymy nowych pozycji.
            bool czyIstnieje = Dziedzinowa.KPWyplatySkladniki.CzyIstnieje(pOkres, pRejestr, pRok, pMiesiac, pNrListy, pNrEwid, pNrUmowyWyplaty, skPl);
            // This check keeps repeated runs of stage 10 from adding a second threshold row for
            // the same list, employee, contract and period.
            if (czyIstnieje == false)
            {
                var dane = new DataSet();
                Decimal pProgi = 0.00M;

                // The lookup date is the last day of the settled month. For month 2 it is 1 March
                // minus one day, which is the end of February.
                Dziedzinowa.KPStaleSkladniki sk = Dziedzinowa.KPStaleSkladniki.DajSkladnikDlaNrEwidTypUmowyNrUmowyData(pNrEwid, pTypUmowy, pNrUmowyWyplaty, skPl, new DateTime(pRok, pMiesiac, 1).AddMonths(1).AddDays(-1d));
                if (sk != null)
                {
                    pProgi = sk.wartosc.Value;
                }
                else
                {
                    // pobierz progi podatkowe dla roku pRok i utwórz wpis w tabeli KPWyplatySkladniki
                    pProgi = ((XKPSlowniki.KPLimityBase)XKPSlowniki.KPLimityRok.DajObiektNajnowszyDoDatyMinLP(1, new DateTime(pRok, 1, 1))).stopa;
                }

                // The same month and year fill both the due period and the settlement period.
                // pochodzenieEtap "10" tags the row as created by this stage, and only wartoscLP
                // carries a non-zero amount.
                new Dziedzinowa.KPWyplatySkladniki()
                {
                    dataCzas = DateTime.Now,
                    dniRobAbsencji = 0.00M,
                    godzRobAbsencji = 0.00M,
                    idPozycjiLP = 0,
                    iloscDniPracy = 0,
                    indeksK = pIndeksK,
                    kodSkPl = skPl,
                    kolejnoscObliczania = 0,
                    kolejnoscPotracania = 0,
                    kursDoWalutyBilansowej = 0.00M,
                    kursDoWalutyLP = 0.00M,
                    kwartalNalezny = 0,
                    mcNalezny = pMiesiac,
                    mcObrach = pMiesiac,
                    nrAbsencji = null,
                    nrDokumZrodlo = "",
                    nrEwid = pNrEwid,
                    nrListy = pNrListy,
                    nrUmowy = pNrUmowyWyplaty,
                    nrUmowyWyplaty = pNrUmowyWyplaty,
                    nrZasilku = null,
                    okresAbsDo = null,
                    okresAbsOd = null,
                    okresO = pOkres,
                    opisPozycji = "",
                    pochodzenieEtap = "10",
                    podstDodat = pPodstDodat,
                    rejestrLP = pRejestr,
                    rokNalezny = pRok,
                    rokObrach = pRok,
                    symbDokPlac = "",
                    syWaluty = null,
                    typUmowy = pTypUmowy,
                    wartoscBilansowa = 0.00M,
                    wartoscLP = pProgi,
                    wartoscWalutyLP = 0.00M
                }.DopiszAutoLP();
            }

            return true;
        }

    }
}
