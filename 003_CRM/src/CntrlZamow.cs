/*
 * Loads and opens CRMZamow records after checking the user's rights. DajDaneDoGrida builds a
 * filtered query on CRMZamow and fills two tables of the same dataset: the CRMZamow rows, then all
 * CRMZamow_Zlec links with their CRMZlecNag headers. The public date, open-only and
 * SySlowF5/SyKthF5 fields are read when the grid is filled or a search starts. The rights object
 * and period given to the constructor are passed to every dialog and controller created here.
 */
using System;
using System.Windows.Forms;
using System.Data.Common;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;


namespace CRM
{
    //============================
    [InfraExecutable("Infra", "CRM"),
    DbVersion(2, 71)]
    class CntrlZamow
    {
        private Uprawnienia upr;
        public CRMZamow crmZamow;

        /// <summary>
        /// MinValue here means no date filter; dataZamowDO is read only when this has been changed.
        /// </summary>
        public DateTime dataZamowOD = DateTime.MinValue;
        public DateTime dataZamowDO = DateTime.MaxValue;
        public string SySlowF5;
        public string SyKthF5;
        /// <summary>
        /// While true, the grid shows only rows with Zakonczona = 0.
        /// </summary>
        public bool tylkoOtwarte = true;

        private Infra.XInfra.XOkresy okres;

        //============================
        public CntrlZamow(Uprawnienia pUpr, Infra.XInfra.XOkresy okres)
        {
            upr = pUpr;
            this.okres = okres;
        }
        //-------------------------------------------------
        static public CntrlZamow DajUchwyt(Uprawnienia pUpr, Infra.XInfra.XOkresy okres) { return new CntrlZamow(pUpr, okres); }
        
        //============================ Slowniki
        #region Slowniki
        [InfraExecutable("Infra", "CRM: Zamówienia kontrahentów"),
        InfraPerm("CRM", "ZAMOWIENIA", "WIDOK")]
        public void PokazSlownik()
        {
            // Without the WIDOK right the dialog never opens; a message is shown instead.
            if (upr.CzyUprawniony("CRM", "ZAMOWIENIA", "WIDOK"))
            {
                using (FrmZamow frm = new FrmZamow(upr, this, okres))
                    frm.ShowDialog();
            }
            else OknaDialogowe.BrakUprawnieniaDoFunkcji();
        }
        //-------------------------------------------------
        public DSZamow DajDaneDoGrida(DSZamow ds)
        {
            // Clearing first stops repeated refreshes from piling up rows in the same dataset.
            ds.CRMZamow.Clear();
            string where = "";
            // Left joins keep rows with no matching XSlKth or XMedia, with their names coalesced
            // to ''. SaZalaczniki is 1 when at least one CRMZalaczniki row has this IdZamow.
            string sql = "Select CRMZamow.*, coalesce(kth.NaSkrKth,'') KthNazwaSkr, " +
                          @"coalesce(media.Zawartosc, '') KthKontakt,
                                  convert(bit,(case when exists(select * from CRMZalaczniki SpZal where SpZal.IdZamow=CRMZamow.IdZamow) then 1 else 0 end)) SaZalaczniki " +
                          @"from CRMZamow
                                  left outer join XSlKth as kth on CRMZamow.Syslow=kth.SySlow and CRMZamow.SyKth=kth.SyKth
                                  left outer join XMedia as media on CRMZamow.Syslow=media.SySlow and CRMZamow.SyKth=media.SyKth and CRMZamow.KthIdMedia=media.IdMedia";
            // Both bounds are inclusive and written as yyyy-MM-dd text literals into the SQL.
            if (dataZamowOD != DateTime.MinValue)
            {
                where = "CRMZamow.DataZamow>='" + dataZamowOD.ToString("yyyy-MM-dd") + "' and CRMZamow.DataZamow<='" + dataZamowDO.ToString("yyyy-MM-dd") + "'";
            }
            // With both filters the clause becomes "where CRMZamow.Zakonczona = 0 and
            // CRMZamow.DataZamow>=... and ...<=..."; with neither, no where is added.
            if (where.Length > 0 || tylkoOtwarte) 
            {
                sql += " where ";
                if (tylkoOtwarte)
                {
                    sql += "CRMZamow.Zakonczona = 0 ";
                }
                if (where.Length > 0 && tylkoOtwarte)
                {
                    sql += " and ";
                }
                if (where.Length > 0)
                {
                    sql += where;
                }
            }
            // Newest orders come first in the grid.
            sql += " order by CRMZamow.DataZamow desc";
            DostepBd db = upr.DajDostepBd();
            db.PolDajDS_DA(sql, "CRMZamow", ds);

            // This query has no filter, so links for every order are loaded, not only the shown
            // ones. Inner joins drop any row whose group or status code has no match.
            sql = "SELECT CRMZamow_Zlec.IdZamow, CRMZlecNag.*, " +

                @"coalesce(CRMGrupyProduktow.Nazwa, '') as NazwaGrupyProduktow,
                            CRMStatusyRealizacji.Nazwa as StatusNazwa 
                         FROM CRMZamow_Zlec 
                            INNER JOIN CRMZlecNag ON CRMZamow_Zlec.NrZlec = CRMZlecNag.NrZlec
                            INNER JOIN CRMGrupyProduktow ON CRMZlecNag.KodGrupyProduktow = CRMGrupyProduktow.Kod
                            INNER JOIN CRMStatusyRealizacji ON CRMZlecNag.StatusRealizacji=CRMStatusyRealizacji.StatusSymbol";
            db.PolDajDS_DA(sql, "SprawyZlecNag", ds);

            return ds;
        }

        //-------------------------------------------------
        public CRMZamow Dodaj(System.Windows.Forms.IWin32Window oknoRodzica)
        {
            using (FrmZamowDM frm = new FrmZamowDM(upr, this, okres))
                return frm.Dodaj(oknoRodzica);
        }
        //-------------------------------------------------
        public CRMZamow Modyfikuj(CRMZamow ent, System.Windows.Forms.IWin32Window oknoRodzica)
        {
            using (FrmZamowDM frm = new FrmZamowDM(upr, this, okres))
                return frm.Modyfikuj(ent, false, oknoRodzica);
        }
        //-------------------------------------------------
        public CRMZamow Pokaz(CRMZamow ent, System.Windows.Forms.IWin32Window oknoRodzica)
        {
            using (FrmZamowDM frm = new FrmZamowDM(upr, this, okres))
                return frm.Modyfikuj(ent, true, oknoRodzica);
        }
        //----------------------------------------
        public int? Szukaj(System.Windows.Forms.IWin32Window oknoRodzica)
        {
            if (!upr.CzyUprawniony("CRM", "ZAMOWIENIA", "WIDOK"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return null;
            }
            // A search needs both SySlowF5 and SyKthF5; if either is null it returns null without
            // opening a dialog.
            if (this.SySlowF5 == null || this.SyKthF5 == null) return null;
            using (FrmZamow frm = new FrmZamow(upr, this, okres))
                return frm.Szukaj(oknoRodzica);
        }
        //-------------------------------------------------
        public CRMZlecNag PokazZlec(CRMZamow entZamow, CRMZlecNag entZlec, System.Windows.Forms.IWin32Window oknoRodzica)
        {
            // A separate controller gets the current order and the selected CRMZlecNag, so the
            // dialog opened below has both in context.
            CRM.CntrlZlecenia cntZlec = new CRM.CntrlZlecenia(upr, okres);
            cntZlec.crmZamow = entZamow;
            cntZlec.crmZlecNag = entZlec;

            using (FrmZleceniaDM frm = new FrmZleceniaDM(upr, cntZlec, okres))
                return frm.Modyfikuj(entZlec, true, oknoRodzica);
        }

        #endregion
    }
}
