/*
 * Opens the form that assigns employment contracts to cost accounts and fills its dataset with
 * filtered rows. The three menu entry points all call PokazSlownik modally with a form mode.
 * PokazSlownik stores the two filter flags on the instance, checks the KP/ZATR/KOSZTY permission
 * and only then opens the form. GetData reads those stored flags, so it depends on PokazSlownik
 * having set them first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.KP.Dziedzinowa;
using Infra.Standardy;

namespace Infra.KP.Kadry.KPZATR_Stkosz
{
    [InfraExecutable("Infra", "Przydział umów o pracę do konta kosztów")]
    public class CntrlKPZATR_StKosz
    {
        private Uprawnienia upr;
        bool tylkoBrakujace;
        bool tylkoTypUmowy1;
        XInfra.XOkresy okres;
        public bool TylkoBrakujace
        {
            get { return tylkoBrakujace; }
            set { tylkoBrakujace = value; }
        }
        public bool TylkoTypUmowy1
        {
            get { return tylkoTypUmowy1; }
            set { tylkoTypUmowy1 = value; }
        }
        public CntrlKPZATR_StKosz(Uprawnienia upr, XInfra.XOkresy okres)
        {
            this.okres = okres;
            this.upr = upr;
        }
        public static CntrlKPZATR_StKosz DajUchwyt(Uprawnienia upr, XInfra.XOkresy okres)
        {
            return new CntrlKPZATR_StKosz(upr,okres);
        }

        [InfraExecutable("NKP", "Przydział osób do kont i stanowisk kosztów - komu brak")]
        [InfraPerm( "KP", "ZATR", "KOSZTY")]
        public void PokazSlownikBrakujace()
        {
            // Only this entry point passes true for tylkoBrakujace, which GetData forwards to the
            // contract query.
            PokazSlownik(true, true, true, FrmKPZATR_StKosz.Tryb.BRAK, null);
        }

        [InfraExecutable("NKP", "Przydział osób do kont i stanowisk kosztów")]
        [InfraPerm( "KP", "ZATR", "KOSZTY")]
        public void PokazSlownikWszystkie()
        {
            PokazSlownik(true, false, true, FrmKPZATR_StKosz.Tryb.PODGLAD, null);
        }

        [InfraExecutable("NKP", "Przydział osób do kont i stanowisk kosztów - wydruk")]
        [InfraPerm( "KP", "ZATR", "KOSZTY")]
        public void PokazSlownikWszystkiwWydruk()
        {
            PokazSlownik(true, false, true, FrmKPZATR_StKosz.Tryb.WYDRUK, null);
        }

        public void PokazSlownik(bool modal, bool tylkoBrakujace, bool tylkoTypUmowy1, FrmKPZATR_StKosz.Tryb tryb, IWin32Window oknoRodzica)
        {
            this.TylkoBrakujace = tylkoBrakujace;
            this.TylkoTypUmowy1 = tylkoTypUmowy1;

            // The flags are stored before this check, so they change even when the user is refused
            // and no form opens.
            if (!upr.CzyUprawniony("KP", "ZATR", "KOSZTY"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }

            Form form;
            form = new FrmKPZATR_StKosz(upr, this, tryb, okres);
            if (modal) 
                form.ShowDialog(oknoRodzica);
            else
                form.Show(oknoRodzica);
        }

        internal DSKPZATR_StKosz GetData(DSKPZATR_StKosz ds, DateTime dataZmiany, bool wszystkie)
        {
            // Clearing first lets the same dataset be refilled on repeated calls without
            // duplicating rows.
            ds.KPKUPiCStKosz.Clear();
            KPKUPiCStKosz.DajUmowySTKosz(ds, dataZmiany, this.TylkoTypUmowy1, this.TylkoBrakujace,wszystkie);


            XInfra.CntrlXSlowOperator cntrlSO = new XInfra.CntrlXSlowOperator(upr, okres);
            // Walking backwards keeps the indexes of unvisited rows valid after a removal: with 3
            // rows, removing row 2 leaves rows 0 and 1 in place.
            for (int i = ds.KPKUPiCStKosz.Rows.Count - 1; i >= 0; i--)
            {

                DSKPZATR_StKosz.KPKUPiCStKoszRow row = (DSKPZATR_StKosz.KPKUPiCStKoszRow)ds.KPKUPiCStKosz.Rows[i]; 
                                   
                // A row stays only if the operator dictionary grants "Edycja" on its Komorka to
                // the current login.
                if (!cntrlSO.CzyUprawniony("XSK", upr.Login, "Edycja", row.Komorka))
                {
                    ds.KPKUPiCStKosz.Rows.Remove(row);
                }

            }

            // The caller's dataset is modified in place and returned.
            return ds;



        }
    }
}
