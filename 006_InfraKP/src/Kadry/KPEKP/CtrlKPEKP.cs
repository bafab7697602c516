/*
 * Provides the electronic work card controller, which is always tied to a CtrlKPZATR context that
 * supplies operator permissions, the selected person and a KPKUPiC source table. DajUchwyt returns
 * the instance the context already holds, while DajUchwytWKontekscie builds a new one. A new
 * instance must run InicjowanieObiektow before use, which creates the dataset and the absence
 * sub-controller. After that, callers load a person's absences into the dataset on demand, open
 * the person selection window and open three child forms. The selection window and the child form
 * controllers are created on first use and reused afterwards.
 */
using System.Windows.Forms;
using System.Data;

using Infra.XInfra;
using Infra.XInfra.XKP;
using StrukturyDanychKP = Infra.XInfra.XKP.StrukturyDanychKP;
using Infra.XInfra.XKPSlowniki;
using Infra.Standardy;
using Infra.KP.Dziedzinowa;
using Infra.KP.Kadry.KPZATR;
using System.Data.SqlClient;
using Infra.Formy;
using Infra.KP.Kadry.KPEKP.Model;
using Infra.Bezpieczenstwo;
using System.Runtime.CompilerServices;

namespace Infra.KP.Kadry.KPEKP
{
    public class CtrlKPEKP : WywolaniePozycjiInfraMenu<IObslugaWywolaniaInfraMenu>, Infra.XInfra.XKP.Kalendarze.ICtrlKPEKP
    {
        /// <summary>
        /// The context controller is set once in the constructor and is the source of WybranaOsoba,
        /// permissions and the KPKUPiC rows copied when a person is loaded.
        /// </summary>
        private CtrlKPZATR refCtrlKontekstowa;
        private CtrlKPEKP_ABSENC ctrlKPEKP_ABSENC;

        private KPEKPDataSet dataset;

        private OknoWyborOsobXKOP oknowlasciciela = null;

        /// <summary>
        /// These three child controllers stay null until their Wywolanie method first runs, and are
        /// then reused for later calls with the same context and period.
        /// </summary>
        CntrlFrmPlanUrlopow cntrlPlanUrlopow = null;
        CntrlFrmKPCzPEwid cntrlCzPEwid = null;
        CntrlFrmKPWnioskiPracaZdalna cntrlPrZdalna = null;

        private XOkresy okres;

        public Infra.KP.Kadry.KPZATR.CtrlKPZATR RefCtrlKontekstowa
        {
            get { return refCtrlKontekstowa; }
        }

        public CtrlKPEKP_ABSENC RefCtrlKPEKP_ABSENC
        {
            get { return ctrlKPEKP_ABSENC; }
        }

        public KPEKPDataSet RefDataSet
        {
            get { return dataset; }
        }

        public WybranaOsobaXKOP WybranaOsoba
        {
            get { return RefCtrlKontekstowa.WybranaOsoba; }
        }

        public Form OknoWlasciciela
        {
            get { return oknowlasciciela; }
        }

        public void PrzeliczGodzNom_wg_KPKalenNorOkres(KPKalenNorOkres kpkalennorokres)
        {
        }

        /// <summary>
        /// Protected, so outside callers get instances through DajUchwytWKontekscie, which also
        /// runs initialisation; ctrlkpzatr is dereferenced here and must not be null.
        /// </summary>
        protected CtrlKPEKP(CtrlKPZATR ctrlkpzatr, XOkresy okres)
            : base(ctrlkpzatr.UprawnieniaOperatora)
        {
            refCtrlKontekstowa = ctrlkpzatr;
            this.okres = okres;
        }

        /// <summary>
        /// Returns null when no context controller is available; otherwise it hands back the
        /// context's own CtrlKPEKP rather than building a new one.
        /// </summary>
        public static CtrlKPEKP DajUchwyt(Bezpieczenstwo.Uprawnienia par_uprawnienia, XOkresy okres)
        {
            CtrlKPZATR ctrlkpzatr = CtrlKPZATR.DajUchwyt(par_uprawnienia, okres);
            if (ctrlkpzatr == null) return null;
            return ctrlkpzatr.RefCtrlKPEKP;
        }

        /// <summary>
        /// Returns false only for a null xkop. A missing XKOP row is added under the (nrEwid,
        /// sySlow) key first. While the row is not flagged _Loaded, the person's KPAbsenc and
        /// KPKUPiC rows are removed before KPKUPiC is copied from the context and absences are
        /// reloaded, so existing rows are replaced rather than appended to.
        /// </summary>
        public bool WczytanieDanychWybranejOsoby_KPAbsenc(XKOP xkop)
        {
            if (xkop == null) return false;

            KPEKPDataSet.XKOPRow xkoprow = RefDataSet.XKOP.FindByNrEwidSySlow(xkop.nrEwid, xkop.sySlow);
            if (xkoprow == null)
            {
                xkoprow = RefDataSet.XKOP.NewXKOPRow();
                xkoprow.NrEwid = xkop.nrEwid;
                xkoprow.Status = xkop.status;
                xkoprow.SySlow = xkop.sySlow;
                RefDataSet.XKOP.Rows.Add(xkoprow);
            }
            if (!xkoprow._Loaded)
            {
                RefDataSet.KPAbsenc.UsunZapisyOsoby(xkoprow.NrEwid);
                RefDataSet.KPKUPiC.UsunZapisyOsoby(xkoprow.NrEwid);
                RefDataSet.KPKUPiC.KopiujZapisyOsoby(xkoprow.NrEwid, RefCtrlKontekstowa.ZATRDataSet.KPKUPiC);
                Infra.KP.Dziedzinowa.KPAbsenc.DajWszystkoNrEwid(xkoprow.NrEwid, RefDataSet);
            }
            return true;
        }

        public static CtrlKPEKP DajUchwytWKontekscie(CtrlKPZATR ctrlkpzatr, XOkresy okres)
        {
            if (ctrlkpzatr == null) return null;
            CtrlKPEKP ctrlkpekp = new CtrlKPEKP(ctrlkpzatr, okres);
            if (ctrlkpekp.InicjowanieObiektow())
                return ctrlkpekp;
            else
                return null;
        }

        protected bool InicjowanieObiektow()
        {
            bool IOresult = true;

            dataset = new KPEKPDataSet();
            // Makes _Uwagi a computed column: for a cancelled absence it reads 'anulowano ' plus
            // the short form of DataAnul, otherwise it shows Opis10.
            dataset.KPAbsenc._UwagiColumn.Expression = "iif(" + dataset.KPAbsenc.AnulowanieColumn.ColumnName + ",'anulowano '+" +
                                                        DataColumnExpressionBuilder.ShortDateString(dataset.KPAbsenc.DataAnulColumn) + "," +
                                                        dataset.KPAbsenc.Opis10Column.ColumnName + ")";

            if (IOresult)
                ctrlKPEKP_ABSENC = new CtrlKPEKP_ABSENC(this, okres);

            return IOresult;
        }

        [InfraExecutable("NKP", "KPEKP Elektroniczna karta pracy - okno wyboru osób")]
        [InfraPerm("KP", "EKP", "KPRACY")]
        public virtual void OknoWyboruOsobKPEKP()
        {
            WywolanieOknoWyboruOsob(StrukturyDanychKP.TrybPracySlownikaEnum.AdministrowaniePelne, null);
        }

        /// <summary>
        /// Opens the selection window in Pomoc mode and then returns whatever person the context
        /// holds when the call returns.
        /// </summary>
        public WybranaOsobaXKOP OknoWyboruOsobPomoc(IWin32Window oknoRodzica)
        {
            WywolanieOknoWyboruOsob(StrukturyDanychKP.TrybPracySlownikaEnum.Pomoc, oknoRodzica);
            return WybranaOsoba;
        }

        /// <summary>
        /// The first call creates the selection window and stores it both as the menu handler and
        /// as the owner window. Later calls only switch the dictionary mode, then either bring the
        /// visible window forward or show it again under oknoRodzica.
        /// </summary>
        private void WywolanieOknoWyboruOsob(StrukturyDanychKP.TrybPracySlownikaEnum trybpracy, IWin32Window oknoRodzica)
        {
            if (ObslugaWywolaniaInfraMenu == null)
                ObslugaWywolaniaInfraMenu = oknowlasciciela = new OknoWyborOsobKPEKP(this, okres);

            DataSet dataset_kontekstu = RefCtrlKontekstowa.DataSetKontekstowej;

            (ObslugaWywolaniaInfraMenu as OknoWyborOsobXKOP).UstawTrybPracySlownika(trybpracy);

            if (ObslugaWywolaniaInfraMenu.Visible)
            {
                ObslugaWywolaniaInfraMenu.Activate();
            }
            else
            {
                ObslugaWywolaniaInfraMenu.WywolanieInfraMenu(oknoRodzica);
            }
        }
        public void WywolanieKPEKP_PLANURLOPU(Form oknowywolujace)
        {
            if (cntrlPlanUrlopow == null)
                cntrlPlanUrlopow = new CntrlFrmPlanUrlopow(RefCtrlKontekstowa, UprawnieniaOperatora, okres);
            cntrlPlanUrlopow.OtwarcieOknaDoEdycji(oknowywolujace);
        }
        /// <summary>
        /// Initial conditions are applied on every call, before the form opens, so a reused
        /// controller picks up the latest warunki.
        /// </summary>
        public void WywolanieKPEKP_KPCZPEWID(Form oknowywolujace, WarunkiAkcjiGrupowej warunki)
        {
            if (cntrlCzPEwid == null)
                cntrlCzPEwid = new CntrlFrmKPCzPEwid(RefCtrlKontekstowa, UprawnieniaOperatora, okres);
            cntrlCzPEwid.UstawWarunkiPoczatkowe(warunki);
            cntrlCzPEwid.OtwarcieOknaDoEdycji(oknowywolujace);
        }
        public void WywolanieKPEKP_PRZDALNA(Form oknowywolujace, WarunkiAkcjiGrupowej warunki)
        {
            if (cntrlPrZdalna == null)
                cntrlPrZdalna = new CntrlFrmKPWnioskiPracaZdalna(RefCtrlKontekstowa, UprawnieniaOperatora, okres);
            cntrlPrZdalna.UstawWarunkiPoczatkowe(warunki);
            cntrlPrZdalna.OtwarcieOknaDoEdycji(oknowywolujace);
        }
    }
}
