/*
 * Loads one contract's short data and its work-history rows into memory, then tells which history
 * row applies on a given day. InicjalizujZapisyUA or InicjalizujZapisyUAP must be called first;
 * each one clears earlier state, and the two differ only in which KPKHP query supplies the rows.
 */
using System.Collections.Generic;
using System.Data;
using Infra.Bazy;
using Infra.KP.Dziedzinowa;
using Infra.KP.Wspolne.Model;
using Infra.XInfra.XKP;
using Infra.XInfra.XKP.StrukturyDanychKP;
using System;

namespace Infra.KP.Kadry.KPZATR.Logika
{
    public class UmowyOPraceSzukanie
    {
        #region Private fields
        /// <summary>
        /// History rows kept in the order the KPKHP queries return them; DajWarunkiNaDzien relies
        /// on that order being ascending by dataZmiany.
        /// </summary>
        private List<KPKHP> dane = new List<KPKHP>();
        private KrotkieDaneUmowy daneUmowy;
        #endregion

        #region Public methods

        public void Wyczysc()
        {
            daneUmowy = null;
            dane.Clear();
        }

        public void InicjalizujZapisyUA(UmowaIdentyfikator umowaId)
        {
            Wyczysc();
            daneUmowy = KPKUPiC.DajKrotkieDaneUmowy(umowaId);
            WczytajDane(KPKHP.DajUmowyDlaNrEwidTypUmowyNrUmowyUA(umowaId.NrEwid, umowaId.TypUmowy.DajKod(), umowaId.NrUmowy));
        }

        public void InicjalizujZapisyUAP(UmowaIdentyfikator umowaId)
        {
            Wyczysc();
            daneUmowy = KPKUPiC.DajKrotkieDaneUmowy(umowaId);
            // Only the first table of the returned DataSet is read.
            DataSet ds = KPKHP.ZapisyHistoriaUmowyUAP(umowaId.NrEwid, umowaId.TypUmowy.DajKod()[0], umowaId.NrUmowy, new DataSet());
            WczytajDane(ds.Tables[0]);
        }

        public KPKHP DajWarunkiNaDzien(DateTime data)
        {
            SprawdzInicjalizacje();
            KPKHP wynik = null;
            // Returns null when the contract is not valid on that day or when every row changes
            // after it. Otherwise the loop keeps the last row with dataZmiany at or before data
            // and stops at the first later one. For example, with changes on days 1, 10 and 20,
            // day 15 gives the day-10 row.
            if (daneUmowy.CzyWaznaWDniu(data))
            {
                foreach (KPKHP item in dane)
                {
                    if (item.dataZmiany > data)
                        break;
                    wynik = item;
                }
            }

            return wynik;
        }
        #endregion

        #region Private methods

        private void SprawdzInicjalizacje()
        {
            if (daneUmowy == null)
                throw new InvalidOperationException("Nie zainicjalizowano");
        }

        private void WczytajDane(DataTable dt)
        {
            dane.AddRange(dt.DataTable2Obiekt<KPKHP>(KPKHP.DataRow2KPKHP));
        }
        #endregion
    }
}
