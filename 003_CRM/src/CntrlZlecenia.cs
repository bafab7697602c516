/*
 * Manages CRM orders (CRMZlecNag headers with CRMZlecPoz positions and CRMZlecPozDodatki
 * additions) for the forms it opens, which receive this controller and read or write its public
 * fields: the grid filters (statusy, dataZamOD/dataZamDO), the group from global parameters, and
 * the order, position and addition currently being edited. Grid and statistics data are built from
 * SQL or from per-order lookups into typed DataSets. Status changes follow one pattern: statusOld
 * is captured before a dialog, then ZapiszHistorieZmianaStatusu and WyslijMailZmianaStatusu
 * compare the saved status with it. WystawFakture collects the payer's invoiceable orders, picks
 * an invoice register and VAT mode, writes the invoice header and positions in one transaction,
 * then stamps the invoice number back onto the orders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;
using Infra.XInfra.GrupyKontrahentow;

namespace CRM
{
    [InfraExecutable("Infra", "CRM")]
    [DbVersionAttribute(2, 71)]
    public class CntrlZlecenia
    {
        /// <summary>
        /// Permission object supplied by the caller; it serves the permission check, the database
        /// access object (DajDostepBd) and the operator's Login and Opis written into invoices.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// Inserted verbatim after "zam.StatusRealizacji in " in DajDaneDoGrida and passed to
        /// CRMZlecNag.DajZPrzedzialuDat, so it must be a complete parenthesised SQL list such as
        /// ('N','R'); an empty string means no status filter.
        /// </summary>
        public string statusy = "";
        /// <summary>
        /// Left at MinValue, this disables the date filter in DajDaneDoGrida entirely, and then
        /// dataZamDO is ignored as well.
        /// </summary>
        public DateTime dataZamOD = DateTime.MinValue;
        public DateTime dataZamDO = DateTime.MaxValue;
        public string grupaHandlowcy = "";
        /// <summary>
        /// Current order header shared with the forms; DajStartZlecPozWart and UstawLpPozycji read
        /// it, so it must be set before either is called, and SprTermRealizacji overwrites it.
        /// </summary>
        public CRMZlecNag crmZlecNag;
        public CRMZlecPoz crmZlecPoz;
        /// <summary>
        /// Addition edited by ModyfikujPoz when it runs in additions mode; the ent argument is
        /// ignored there, so callers must assign this field first.
        /// </summary>
        public CRMZlecPozDodatki crmZlecPozDod;
        /// <summary>
        /// Customer order cached by SprTermRealizacji; it is only loaded when null, so a value left
        /// from another order is reused.
        /// </summary>
        public CRMZamow crmZamow;
        public bool edycja = false; //zmienna okreslajaca tryb dzialania formatki CRMZamPoz.cs - czy edycja czy dopisanie
        /// <summary>
        /// True only when the CZYEMAT parameter equals "T" ignoring case; any other value gives
        /// false.
        /// </summary>
        public bool EMAT;
        /// <summary>
        /// Filled from the invoice data dialog in WystawFakture; when true, every invoice position
        /// gets a 0% VAT rate regardless of product or payer.
        /// </summary>
        private bool zerowyVAT;
        private XOkresy okres;
        /// <summary>
        /// Status an order had before the latest dialog; the history and mail logic compare the
        /// saved status against it, and Dodaj sets it to "" so a new order always counts as
        /// changed.
        /// </summary>
        public string statusOld = "";

        public CntrlZlecenia(Uprawnienia pUpr, XOkresy okres)
        {
            upr = pUpr;
            this.okres = okres;

            CRMParGlob czyOpiekunowie;

            // Returns null when the parameter is missing, in which case grupaHandlowcy keeps its
            // empty default and the group features stay inactive.
            czyOpiekunowie = CRMParGlob.DajObiekt("ZLECGRUPAREALIZUJE");
            if (czyOpiekunowie != null)
            {
                grupaHandlowcy = czyOpiekunowie.wartoscParam;
            }

            // Upper-casing before the comparison lets both "t" and "T" switch the flag on.
            EMAT = CRMParGlob.DajWartoscString("CZYEMAT").ToUpper() == "T";
        }

        /// <summary>
        /// Builds a new controller on every call; no instance is cached, so filters and edited
        /// entities are never shared between callers.
        /// </summary>
        public static CntrlZlecenia DajUchwyt(Uprawnienia pUpr, XOkresy okres)
        {
            CntrlZlecenia ret = new CntrlZlecenia(pUpr, okres);

            return ret;
        }

        [InfraExecutable("Infra", "CRM: Zlecenia"), InfraPerm("CRM", "ZLECENIA", "WIDOK")]
        public void PokazSlownik()
        {
            // The permission is checked again at runtime; without it only the standard
            // no-permission message is shown and no form is created.
            if (upr.CzyUprawniony("CRM", "ZLECENIA", "WIDOK"))
            {
                using (FrmZlecenia f = new FrmZlecenia(upr, this, okres))
                {
                    // Modal; the using block disposes the form once the dialog closes.
                    f.ShowDialog();
                }
            }
            else
            {
                Infra.Standardy.OknaDialogowe.BrakUprawnieniaDoFunkcji();
            }
        }
        
        public DataSet DajGrupyProduktow(DSCRMGrupyProduktow ds)
        {
            // Clearing first keeps repeated calls from stacking rows; the synthetic " RAZEM" row
            // added next acts as the all-groups entry, so the list holds at least that row even
            // when the group table is empty.
            ds.CRMGrupyProduktow.Clear();
            ds.CRMGrupyProduktow.AddCRMGrupyProduktowRow(" RAZEM", 0, "Wszystkie grupy", "", DateTime.Today);
            CRMGrupyProduktow.DajWszystko(ds);
            return ds;
        }

        /// <summary>
        /// Aggregates position quantities for the orders in the date range (also filtered by
        /// statusy) into three tables at several granularities, using " Razem" as the total key.
        /// Example: on day D one position of 3 in group A and one of 2 in group B give StatGrupy
        /// rows (Razem,Razem)=5, (Razem,A)=3, (Razem,B)=2, (D,Razem)=5, (D,A)=3, (D,B)=2. StatDaty
        /// only records which keys exist; no quantity is written to it here.
        /// </summary>
        public DataSet DajSumyZaOkres(DateTime pDataOd, DateTime pDatado, DSZlecenia ds)
        {
            DSZlecenia.StatDatyRow rowOstSumowanie;
            DSZlecenia.StatGrupyRow rowOstSumowanieGrupa;
            DSZlecenia.StatProduktyRow rowOstSumowanieProdukt;

            // Clearing all three tables first matters because every bucket below adds to existing
            // rows; a second call without the clear would double the totals.
            ds.StatDaty.Clear();
            ds.StatGrupy.Clear();
            ds.StatProdukty.Clear();

            DataTable zlecenia = new DataTable();


            zlecenia = CRMZlecNag.DajZPrzedzialuDat(pDataOd, pDatado, statusy);

            // Runs one position query per header, so the cost grows with the number of orders in
            // the range.
            foreach (DataRow zlecRow in zlecenia.Rows)
            {
                CRMZlecNag zlecNag = CRMZlecNag.DataRow2CRMZlecNag(zlecRow);

                DataSet dsZlecPoz = new DataSet();
                CRMZlecPoz.DajWszystko(dsZlecPoz, zlecNag.nrZlec);

                foreach (DataRow zlecPozRow in dsZlecPoz.Tables[0].Rows)
                {
                    CRMZlecPoz zlecPoz = CRMZlecPoz.DataRow2CRMZlecPoz(zlecPozRow);

                    //------------------------------
                    //ogolne sumowanie wszystkiego
                    rowOstSumowanie = ds.StatDaty.FindByKodData(" Razem");
                    // Find-or-create by primary key: the row for a key is added the first time a
                    // position produces it and reused afterwards.
                    if (rowOstSumowanie == null)
                    {
                        rowOstSumowanie = ds.StatDaty.NewStatDatyRow();
                        rowOstSumowanie.KodData = " Razem";
                        ds.StatDaty.AddStatDatyRow(rowOstSumowanie);
                    }
                    //------------------------------
                    //sumowanie po datach
                    rowOstSumowanie = ds.StatDaty.FindByKodData(zlecNag.dataZlec.Value.ToString("yyyy-MM-dd"));
                    if (rowOstSumowanie == null)
                    {
                        rowOstSumowanie = ds.StatDaty.NewStatDatyRow();
                        rowOstSumowanie.KodData = zlecNag.dataZlec.Value.ToString("yyyy-MM-dd");
                        ds.StatDaty.AddStatDatyRow(rowOstSumowanie);
                    }
                    //------------------------------
                    rowOstSumowanieGrupa = ds.StatGrupy.FindByKodDataGrupa(" Razem", " Razem");
                    if (rowOstSumowanieGrupa == null)
                    {
                        rowOstSumowanieGrupa = ds.StatGrupy.NewStatGrupyRow();
                        rowOstSumowanieGrupa.KodData = " Razem";
                        rowOstSumowanieGrupa.Grupa = " Razem";
                        rowOstSumowanieGrupa.Ilosc = 0;
                        ds.StatGrupy.AddStatGrupyRow(rowOstSumowanieGrupa);
                    }
                    // Each new bucket starts at Ilosc 0 and is then increased, so the first
                    // position already counts; ilosc.Value throws for a position with no quantity.
                    rowOstSumowanieGrupa.Ilosc = rowOstSumowanieGrupa.Ilosc + zlecPoz.ilosc.Value;
                    //------------------------------
                    rowOstSumowanieGrupa = ds.StatGrupy.FindByKodDataGrupa(" Razem", zlecPoz.kodGrupyProduktow);
                    if (rowOstSumowanieGrupa == null)
                    {
                        rowOstSumowanieGrupa = ds.StatGrupy.NewStatGrupyRow();
                        rowOstSumowanieGrupa.KodData = " Razem";
                        rowOstSumowanieGrupa.Grupa = zlecPoz.kodGrupyProduktow;
                        rowOstSumowanieGrupa.Ilosc = 0;
                        ds.StatGrupy.AddStatGrupyRow(rowOstSumowanieGrupa);
                    }
                    rowOstSumowanieGrupa.Ilosc = rowOstSumowanieGrupa.Ilosc + zlecPoz.ilosc.Value;
                    //------------------------------
                    rowOstSumowanieGrupa = ds.StatGrupy.FindByKodDataGrupa(zlecNag.dataZlec.Value.ToString("yyyy-MM-dd"), " Razem");
                    if (rowOstSumowanieGrupa == null)
                    {
                        rowOstSumowanieGrupa = ds.StatGrupy.NewStatGrupyRow();
                        rowOstSumowanieGrupa.KodData = zlecNag.dataZlec.Value.ToString("yyyy-MM-dd");
                        rowOstSumowanieGrupa.Grupa = " Razem";
                        rowOstSumowanieGrupa.Ilosc = 0;
                        ds.StatGrupy.AddStatGrupyRow(rowOstSumowanieGrupa);
                    }
                    rowOstSumowanieGrupa.Ilosc = rowOstSumowanieGrupa.Ilosc + zlecPoz.ilosc.Value;
                    //------------------------------
                    rowOstSumowanieGrupa = ds.StatGrupy.FindByKodDataGrupa(zlecNag.dataZlec.Value.ToString("yyyy-MM-dd"), zlecPoz.kodGrupyProduktow);
                    if (rowOstSumowanieGrupa == null)
                    {
                        rowOstSumowanieGrupa = ds.StatGrupy.NewStatGrupyRow();
                        rowOstSumowanieGrupa.KodData = zlecNag.dataZlec.Value.ToString("yyyy-MM-dd");
                        rowOstSumowanieGrupa.Grupa = zlecPoz.kodGrupyProduktow;
                        rowOstSumowanieGrupa.Ilosc = 0;
                        ds.StatGrupy.AddStatGrupyRow(rowOstSumowanieGrupa);
                    }
                    rowOstSumowanieGrupa.Ilosc = rowOstSumowanieGrupa.Ilosc + zlecPoz.ilosc.Value;

                    //------------------------------
                    rowOstSumowanieProdukt = ds.StatProdukty.FindByKodDataGrupaProdukt(" Razem", " Razem", " Razem");
                    if (rowOstSumowanieProdukt == null)
                    {
                        rowOstSumowanieProdukt = ds.StatProdukty.NewStatProduktyRow();
                        rowOstSumowanieProdukt.KodData = " Razem";
                        rowOstSumowanieProdukt.Grupa = " Razem";
                        rowOstSumowanieProdukt.Produkt = " Razem";
                        rowOstSumowanieProdukt.ProduktNazwa = " ";
                        rowOstSumowanieProdukt.Ilosc = 0;
                        ds.StatProdukty.AddStatProduktyRow(rowOstSumowanieProdukt);
                    }
                    rowOstSumowanieProdukt.Ilosc = rowOstSumowanieProdukt.Ilosc + zlecPoz.ilosc.Value;
                    //------------------------------
                    rowOstSumowanieProdukt = ds.StatProdukty.FindByKodDataGrupaProdukt(" Razem", zlecPoz.kodGrupyProduktow, zlecPoz.kodProduktu);
                    if (rowOstSumowanieProdukt == null)
                    {
                        rowOstSumowanieProdukt = ds.StatProdukty.NewStatProduktyRow();
                        rowOstSumowanieProdukt.KodData = " Razem";
                        rowOstSumowanieProdukt.Grupa = zlecPoz.kodGrupyProduktow;
                        rowOstSumowanieProdukt.Produkt = zlecPoz.kodProduktu;
                        rowOstSumowanieProdukt.ProduktNazwa = " ";
                        rowOstSumowanieProdukt.Ilosc = 0;
                        ds.StatProdukty.AddStatProduktyRow(rowOstSumowanieProdukt);
                    }
                    rowOstSumowanieProdukt.Ilosc = rowOstSumowanieProdukt.Ilosc + zlecPoz.ilosc.Value;
                    //------------------------------
                    rowOstSumowanieProdukt = ds.StatProdukty.FindByKodDataGrupaProdukt(zlecNag.dataZlec.Value.ToString("yyyy-MM-dd"), " Razem", " Razem");
                    if (rowOstSumowanieProdukt == null)
                    {
                        rowOstSumowanieProdukt = ds.StatProdukty.NewStatProduktyRow();
                        rowOstSumowanieProdukt.KodData = zlecNag.dataZlec.Value.ToString("yyyy-MM-dd");
                        rowOstSumowanieProdukt.Grupa = " Razem";
                        rowOstSumowanieProdukt.Produkt = " Razem";
                        rowOstSumowanieProdukt.ProduktNazwa = "";
                        rowOstSumowanieProdukt.Ilosc = 0;
                        ds.StatProdukty.AddStatProduktyRow(rowOstSumowanieProdukt);
                    }
                    rowOstSumowanieProdukt.Ilosc = rowOstSumowanieProdukt.Ilosc + zlecPoz.ilosc.Value;
                    //------------------------------
                    rowOstSumowanieProdukt = ds.StatProdukty.FindByKodDataGrupaProdukt(zlecNag.dataZlec.Value.ToString("yyyy-MM-dd"), zlecPoz.kodGrupyProduktow, " Razem");
                    if (rowOstSumowanieProdukt == null)
                    {
                        rowOstSumowanieProdukt = ds.StatProdukty.NewStatProduktyRow();
                        rowOstSumowanieProdukt.KodData = zlecNag.dataZlec.Value.ToString("yyyy-MM-dd");
                        rowOstSumowanieProdukt.Grupa = zlecPoz.kodGrupyProduktow;
                        rowOstSumowanieProdukt.Produkt = " Razem";
                        rowOstSumowanieProdukt.ProduktNazwa = "";
                        rowOstSumowanieProdukt.Ilosc = 0;
                        ds.StatProdukty.AddStatProduktyRow(rowOstSumowanieProdukt);
                    }
                    rowOstSumowanieProdukt.Ilosc = rowOstSumowanieProdukt.Ilosc + zlecPoz.ilosc.Value;
                    //------------------------------
                    rowOstSumowanieProdukt = ds.StatProdukty.FindByKodDataGrupaProdukt(zlecNag.dataZlec.Value.ToString("yyyy-MM-dd"), zlecPoz.kodGrupyProduktow, zlecPoz.kodProduktu);
                    if (rowOstSumowanieProdukt == null)
                    {
                        rowOstSumowanieProdukt = ds.StatProdukty.NewStatProduktyRow();
                        rowOstSumowanieProdukt.KodData = zlecNag.dataZlec.Value.ToString("yyyy-MM-dd");
                        rowOstSumowanieProdukt.Grupa = zlecPoz.kodGrupyProduktow;
                        rowOstSumowanieProdukt.Produkt = zlecPoz.kodProduktu;
                        rowOstSumowanieProdukt.ProduktNazwa = "";
                        rowOstSumowanieProdukt.Ilosc = 0;
                        ds.StatProdukty.AddStatProduktyRow(rowOstSumowanieProdukt);
                    }
                    rowOstSumowanieProdukt.Ilosc = rowOstSumowanieProdukt.Ilosc + zlecPoz.ilosc.Value;

                }
            }

            return ds;
        }

        public DataSet DajStatusy(DataSet ds)
        {
            // Fills whatever the passed DataSet is and returns the reference that
            // CRMStatusyRealizacji.DajWszystko gives back.
            ds = CRMStatusyRealizacji.DajWszystko(ds);
            return ds;
        }

        public DataSet DajGrupyKontrah(DSGrupyKontrahentow ds)
        {
            // Loads the assignment groups that belong to grupaHandlowcy; with an empty group the
            // loader gets "" as its key.
            ds.XGrSyKth.Clear();
            XGrKthNag.DajWszystkoGrupyKontrahentow(grupaHandlowcy, ds);
            return ds;
        }

        /// <summary>
        /// Returns SyGrKth2 from the first assignment row for this payer under grupaHandlowcy, or
        /// null when the group is unset or the payer has no assignment.
        /// </summary>
        public string DajGrupeKth(string pSySlow, string pSyKth)
        {
            if (String.IsNullOrEmpty(grupaHandlowcy))
            {
                return null;
            }

            DataSet ds = new DataSet();

            ds = XGrSyKth.DajWszystkoSySlowSyKth(grupaHandlowcy, pSySlow, pSyKth, ds);

            if (ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0]["SyGrKth2"].ToString();
            }

            return null;
        }

        /// <summary>
        /// Assigns the payer (pSySlow, pSyKth) to subgroup pSyGrup2 within grupaHandlowcy and
        /// returns the assignment now in force. Passing grupaHandlowcy itself as pSyGrup2 means
        /// removing the assignment. Example: existing row A, call with B, user answers Yes gives B;
        /// answers No gives A.
        /// </summary>
        public string ZmienGrupeKth(string pSySlow, string pSyKth, string pSyGrup2)
        {
            if (String.IsNullOrEmpty(grupaHandlowcy))
            {
                return null;
            }

            XGrSyKth rekord;
            DataSet ds = new DataSet();

            ds = XGrSyKth.DajWszystkoSySlowSyKth(grupaHandlowcy, pSySlow, pSyKth, ds);

            // With no existing row a new record is inserted without asking, whatever pSyGrup2
            // holds.
            if (ds.Tables[0].Rows.Count == 0)
            {
                rekord = new XGrSyKth();
                rekord.syGrKth  = grupaHandlowcy;
                rekord.syGrKth2 = pSyGrup2;
                rekord.sySlow   = pSySlow;
                rekord.syKth    = pSyKth;
                rekord.Dopisz();
            }
            else
            {

                string grupaKth = ds.Tables[0].Rows[0]["SyGrKth2"].ToString();
                // An unchanged assignment returns at once, so no question is shown and nothing is
                // written.
                if (grupaKth == pSyGrup2)
                {
                    return pSyGrup2;
                }
                else
                {
                    string pytanie = "Wykonać zmianę przydziału kontrahenta?";

                    if (pSyGrup2 == grupaHandlowcy)
                    {
                        pytanie = "Usunąć przydział kontrahenta?";
                    }

                    // On No the method falls through and returns the old subgroup, so the caller
                    // can put the previous value back on screen.
                    if (MessageBox.Show(pytanie, "Zdecyduj", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        rekord = XGrSyKth.DataRow2XGrSyKth(ds.Tables[0].Rows[0]);
                        if (pSyGrup2 == grupaHandlowcy)
                        {
                            rekord.Usun();
                        }
                        else
                        {
                            // The change is made by deleting the record and inserting it again
                            // with the new SyGrKth2, not by updating it in place.
                            rekord.Usun();
                            rekord.syGrKth2 = pSyGrup2;
                            rekord.Dopisz();
                        }

                        // Starts at 1 because row 0 was handled above; any further rows for the
                        // same payer are deleted, leaving at most one assignment.
                        for (int i = 1; i < ds.Tables[0].Rows.Count; i++ )
                        {
                            rekord = XGrSyKth.DataRow2XGrSyKth(ds.Tables[0].Rows[i]);
                            rekord.Usun();
                        }
                        return pSyGrup2;
                    }

                    return grupaKth;
                }

            }
            // Reached only after a new record was inserted.
            return pSyGrup2;
        }

        /// <summary>
        /// Fills CRMZlecNag and CRMZlecPoz for the grid from three queries: headers, positions, and
        /// additions mapped into the same position table. The filters come from statusy and
        /// dataZamOD/dataZamDO; a non-empty pNrZlec narrows the result to one order. pNrZlec must
        /// not be null because its Length is read.
        /// </summary>
        public DSZlecenia DajDaneDoGrida(DSZlecenia ds, string pNrZlec)
        {
            ds.CRMZlecNag.Clear();
            ds.CRMZlecPoz.Clear();

            bool czyUslugi = false;
            // Boolean.TryParse accepts only "True" or "False" (any case); any other USLUGI value
            // leaves czyUslugi false.
            if (CRMParGlob.CzyIstnieje("USLUGI"))
            {
                Boolean.TryParse(CRMParGlob.DajObiekt("USLUGI").wartoscParam, out czyUslugi);
            }

            // Realizuje normally comes from the payer's subgroup under grupaHandlowcy (joined on
            // @0, with ' ' when none); with USLUGI on, the header's own column is used instead.
            string realizujeQuery = "coalesce(XGrSyKth.SyGrKth2, ' ') Realizuje,";
            if (czyUslugi)
            {
                realizujeQuery = "zam.Realizuje Realizuje,";
            }

            string warunki = "";

            // SaZalaczniki is a bit telling whether the order has rows in CRMZalaczniki; IdZamow
            // is right-aligned in ten characters, so text ordering matches numeric ordering for
            // ids of up to ten digits, and '- - - - -' marks orders with no customer order link.
            string query = "Select zam.nrZlec, zam.nrZlecNumer, zam.kodGrupyProduktow, zam.dataZlec, zam.dataRealizacji, zam.symbolZaplaty, zam.terminZaplaty, " + realizujeQuery + @"
                                zam.statusRealizacji, zam.okresO, 
                                zam.ZakladRealiz, 
                                zam.platnikSySlow, zam.platnikSyKth, zam.platnikIdMedia, 
                                zam.platnikIdMediaTel, zam.zaplacono, zam.uwagi, zam.zrodlo, zam.zrodloNick, zam.syWaluty, zam.wartoscZlec, zam.syJezyka, 
                                zam.oper, zam.dataCzas, 
                                coalesce(plat.NaSkrKth,'') PlatnikNazwaSkr, 
                                coalesce(pmedia.Zawartosc, '') PlatnikKontakt,
                                coalesce(statusy.Nazwa,'') StatusNazwa,
                                coalesce(grupa.Nazwa, ' ') NazwaGrupyProduktow,
                                convert(bit,(case when exists(select * from CRMZalaczniki zal where zal.NrZlec=zam.NrZlec) then 1 else 0 end)) SaZalaczniki,
                                (case when sz.IdZamow is null then '- - - - -' else right('          '+convert(varchar,sz.IdZamow),10) end) IdZamow,
                                zam.KategoriaKolor, 
                                coalesce(zam.RejestrFaktur,'') RejestrFaktur, coalesce(zam.NrFaktury,0) NrFaktury, 
                                coalesce(zam.RokSprzedazy,0) RokSprzedazy, coalesce(zam.MiesiacSprzedazy,0) MiesiacSprzedazy,
                                zamow.NrZamowNumer
                            from CRMZlecNag zam
                                left outer join CRMGrupyProduktow as grupa on zam.KodGrupyProduktow=grupa.Kod
                                left outer join XSlKth as plat on zam.PlatnikSyslow=plat.SySlow and zam.PlatnikSyKth=plat.SyKth
                                left outer join XMedia as pmedia on zam.PlatnikSyslow=pmedia.SySlow and zam.PlatnikSyKth=pmedia.SyKth and zam.PlatnikIdMedia=pmedia.IdMedia
                                left outer join CRMZamow_Zlec as sz on zam.NrZlec=sz.NrZlec
                                left outer join CRMZamow as zamow on zamow.IdZamow=sz.IdZamow
                                left outer join XGrSyKth on XGrSyKth.SyGrKth=@0 and XGrSyKth.SySlow=zam.PlatnikSySlow and XGrSyKth.SyKth=zam.PlatnikSyKth
                                left outer join CRMStatusyRealizacji as statusy on zam.StatusRealizacji=statusy.StatusSymbol";

            // Both bounds are inclusive and are written into the SQL as yyyy-MM-dd text; a
            // dataZamDO left at MaxValue formats as 9999-12-31, so only the lower bound has an
            // effect.
            if (dataZamOD != DateTime.MinValue)
            {
                warunki = "zam.DataZlec>='" + dataZamOD.ToString("yyyy-MM-dd") + "' and zam.DataZlec<='" + dataZamDO.ToString("yyyy-MM-dd") + "'";
            }

            // Joins the status and date conditions with " and ". Example: statusy "('N')" with a
            // date range gives " where zam.StatusRealizacji in ('N') and zam.DataZlec>=... and
            // zam.DataZlec<=...".
            if (warunki.Length > 0 || this.statusy.Length > 0 )
            {
                query += " where ";
                if (this.statusy.Length > 0)
                {
                    query += "zam.StatusRealizacji in " + this.statusy;
                }
                if (warunki.Length > 0 && this.statusy.Length > 0)
                {
                    query += " and ";
                }
                if (warunki.Length > 0)
                {
                    query += warunki;
                }
            }
            if (pNrZlec.Length > 0)
            {
                // Picks " and " or " where " depending on whether a where clause was already
                // written, so the order-number filter always yields valid SQL.
                query += (warunki.Length > 0 || this.statusy.Length > 0) ? " and zam.NrZlec=@1" : " where zam.NrZlec=@1";
            }

            DostepBd db = upr.DajDostepBd();

            // Both parameters are always bound, @0 the group and @1 the order number, even when
            // the text does not use @1.
            db.PolDajDS_DA(query, "CRMZlecNag", ds, grupaHandlowcy, DbType.AnsiString, grupaHandlowcy.Length,
                pNrZlec, DbType.AnsiString, pNrZlec.Length);

            //----------- pozycje ------
            query = @"Select poz.*, coalesce(produkty.Nazwa, '') NazwaProduktu, 
                                coalesce(zam.SyWaluty, ' ') SyWaluty,
                                0 NrKol
                            from CRMZlecPoz poz
                                left outer join CRMZlecNag as zam on zam.NrZlec=poz.NrZlec
                                left outer join CRMProdukty as produkty on poz.KodGrupyProduktow=produkty.KodGrupy and poz.KodProduktu=produkty.KodProduktu";

            // Repeats the header filter for the positions query through the joined zam alias; here
            // only pNrZlec is bound, so the order-number filter is @0 rather than @1.
            string warunki2 = "";
            if (warunki.Length > 0 || this.statusy.Length > 0)
            {
                warunki2 = " where ";
                if (this.statusy.Length > 0)
                {
                    warunki2 += "zam.StatusRealizacji in " + this.statusy;
                }
                if (warunki.Length > 0 && this.statusy.Length > 0)
                {
                    warunki2 += " and ";
                }
                if (warunki.Length > 0)
                {
                    warunki2 += warunki;
                }
            }

            if (pNrZlec.Length > 0)
            {
                if (warunki2 == "")
                {
                    warunki2 = " where ";
                }
                else
                {
                    warunki2 += " and ";
                }

                warunki2 += " poz.NrZlec=@0";
            }

            // Position rows carry NrKol 0 from the query, which WystawFakture and other code use
            // to tell real positions from additions.
            db.PolDajDS_DA(query + warunki2, "CRMZlecPoz", ds, pNrZlec, DbType.AnsiString, pNrZlec.Length);



            //------- te z dodatków -----
            query = @"Select poz.NrZlec, poz.Lp, '' KodGrupyProduktu, '' KodProduktu,
                                poz.pozycja NazwaProduktu, poz.Ilosc, poz.CenaProcent Cena, pozycja.CzyCenaBrutto, poz.OkresOVat,
                                poz.PozVat, poz.Oper, poz.DataCzas, poz.NrKol,
                                coalesce(zam.SyWaluty, ' ') SyWaluty
                            from CRMZlecPozDodatki poz
                                left outer join CRMZlecPoz as pozycja on pozycja.NrZlec=poz.NrZlec and pozycja.Lp=poz.Lp
                                left outer join CRMZlecNag as zam on zam.NrZlec=poz.NrZlec";


            // Loads additions with the same warunki2, because this query reuses the poz and zam
            // aliases; additions get empty product codes, CenaProcent as Cena and CzyCenaBrutto of
            // their parent position, and they land in the same CRMZlecPoz table as the positions.
            db.PolDajDS_DA(query + warunki2, "CRMZlecPoz", ds, pNrZlec, DbType.AnsiString, pNrZlec.Length);

            return ds;
        }

        public CRMZlecNag Dodaj(string pSyJezyka, IWin32Window oknoRodzica)
        {
            CRMZlecNag wynik = null;
            // Cleared so that any status on the new order differs from statusOld and the "Nowe
            // zlecenie." history entry is always written when the form returns an order.
            statusOld = "";
            using (FrmZleceniaDM f = new FrmZleceniaDM(upr, this, okres))
            {
                wynik = f.Dodaj(pSyJezyka, oknoRodzica);
                // ZapiszHistorieZmianaStatusu ignores a null result, so cancelling the form writes
                // no history.
                ZapiszHistorieZmianaStatusu(wynik, "Nowe zlecenie.   ");
            }
            

            return wynik;
        }

        public CRMZlecNag Modyfikuj(CRMZlecNag ent, IWin32Window oknoRodzica)
        {
            // The status is captured before the form can change ent, since the comparison
            // afterwards decides whether history and mail are produced.
            statusOld = ent.statusRealizacji;
            CRMZlecNag wynik = null;
            using (FrmZleceniaDM f = new FrmZleceniaDM(upr, this, okres))
            {
                // false opens the form in editing mode; Pokaz passes true for view-only.
                wynik=f.Modyfikuj(ent, false, oknoRodzica);
                ZapiszHistorieZmianaStatusu(wynik, "Zmiana zlecenia. ");
                
                if (statusOld != wynik.statusRealizacji)
                    WyslijMailZmianaStatusu(wynik, oknoRodzica);
            }
            return wynik;
        }
        
        public CRMZlecNag Pokaz(CRMZlecNag ent, IWin32Window oknoRodzica)
        {
            CRMZlecNag wynik = null;
            using (FrmZleceniaDM f = new FrmZleceniaDM(upr, this, okres))
            {
                // View-only call: statusOld is left alone and no history or mail is produced.
                wynik = f.Modyfikuj(ent, true, oknoRodzica);
            }
            return wynik;
        }

        public void PokazHistorie(string pNrZlec, IWin32Window oknoRodzica)
        {
            using (FrmZleceniaHistoria f = new FrmZleceniaHistoria(upr, this, okres))
            {
                f.Pokaz(pNrZlec, oknoRodzica);
            }
        }

        public void StatIlosci(IWin32Window oknorodzica)
        {
            using (FrmZlecStatIlosci f = new FrmZlecStatIlosci(upr, this, okres))
            {
                f.Pokaz(oknorodzica);
            }
        }

        public CRMZlecNag Status(CRMZlecNag ent, IWin32Window oknoRodzica)
        {
            // Same capture-compare pattern as Modyfikuj: history is written and the mail prompt
            // shown only when the saved status differs from the captured one.
            statusOld = ent.statusRealizacji;
            CRMZlecNag wynik = null;
            using (FrmZleceniaStatus f = new FrmZleceniaStatus(upr, this, okres))
            {
                wynik = f.Status(ent, oknoRodzica);
                ZapiszHistorieZmianaStatusu(wynik, "Zmiana statusu.  ");
                if (statusOld != wynik.statusRealizacji)
                {
                    this.WyslijMailZmianaStatusu(wynik, oknoRodzica);
                }
            }
            return wynik;
        }

        /// <summary>
        /// The form returns the chosen status; when it equals statusPocz nothing is saved,
        /// otherwise every order in entArray gets the new status, is saved and gets a history
        /// entry. No mail prompt is shown here, and statusOld is not set, so each history entry
        /// depends on the statusOld value left by the previous call.
        /// </summary>
        public void StatusGrupowo(System.Collections.ArrayList entArray, string statusPocz, IWin32Window oknoRodzica)
        {
            using (FrmZleceniaStatusGrupowo f = new FrmZleceniaStatusGrupowo(upr, this, okres))
            {
                string wynik = f.Status(statusPocz, entArray, oknoRodzica);
                if (wynik != statusPocz)
                {
                    CRMZlecNag z;
                    for (int i = 0; i < entArray.Count; i++)
                    {
                        z = (CRMZlecNag)entArray[i];
                        z.statusRealizacji = wynik;
                        z.Modyfikuj();
                        this.ZapiszHistorieZmianaStatusu(z, "Zmiana statusu.  ");
                    }
                }
            }
        }

        public void ZapiszHistorieZmianaStatusu(CRMZlecNag wynik, string pOpis)
        {
            if (wynik != null)
            {
                if (statusOld != wynik.statusRealizacji)
                {
                    CRMZlecHistoria rek = new CRMZlecHistoria();
                    rek.nrZlec = wynik.nrZlec;
                    // Example: pOpis "Zmiana statusu.  " gives "Zmiana statusu.  Status: <status
                    // name>"; the status must exist in CRMStatusyRealizacji for its name to be
                    // read.
                    rek.opis = pOpis + "Status: " + CRMStatusyRealizacji.DajObiekt(wynik.statusRealizacji).nazwa;
                    rek.typZmiany = "STATUS";
                    rek.Dopisz();
                }
            }
        }

        private void WyslijMailZmianaStatusu(CRMZlecNag ent, IWin32Window oknoRodzica)
        {
            CRMStatusyRealizacji status = CRMStatusyRealizacji.DajObiekt(ent.statusRealizacji);
            // Only statuses with czyMailPrzyStarcie set lead to the prompt; the user can still
            // decline, and then nothing is sent.
            if (status.czyMailPrzyStarcie.Value)
            {
                //jest ustawienie wysylania maili. Sprawdzam czy chce wyslac email
                if (MessageBox.Show("Zmiana statusu na '"+status.nazwa + "' wymaga wysłania email-a." + Environment.NewLine + Environment.NewLine + "Przejść do wysyłania email-a?", "Zdecyduj", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The mail controller is preset with the order and its payer so the email
                    // opens in the context of this order.
                    CntrlEMail cntrEmail = new CntrlEMail(upr, ent.platnikSySlow, ent.platnikSyKth, okres);
                    cntrEmail.crmZlecNag = ent;
                    cntrEmail.doZlecenia = true;
                    cntrEmail.syKth = ent.platnikSyKth;
                    cntrEmail.sySlow = ent.platnikSySlow;
                    cntrEmail.Pokaz(oknoRodzica);
                }
            }
        }

        //-------------------------------------------------------------------------------
        //------------------pozycje------------------------------------------------------
        //-------------------------------------------------------------------------------
        public CRMZlecPoz DodajPoz(IWin32Window oknoRodzica, bool pDopisanieDodatkow)
        {
            // In additions mode the form works from this controller's state and nothing comes
            // back, so the method returns null; otherwise it returns the position the form
            // produced.
            if (pDopisanieDodatkow)
            {
                using (FrmZleceniaPozDodDM f = new FrmZleceniaPozDodDM(upr, this, okres))
                {
                    f.Dodaj(oknoRodzica);
                }
                return null;
            }

            CRMZlecPoz wynik = null;
            using (FrmZleceniaPozDM f = new FrmZleceniaPozDM(upr, this, okres))
            {
                wynik = f.Dodaj(oknoRodzica);
            }
            return wynik;
        }

        public CRMZlecPoz ModyfikujPoz(CRMZlecPoz ent, IWin32Window oknoRodzica, bool pModyfikacjaDodatkow)
        {
            // In additions mode the crmZlecPozDod field is edited and ent is ignored; the method
            // then returns null.
            if (pModyfikacjaDodatkow)
            {
                using (FrmZleceniaPozDodDM f = new FrmZleceniaPozDodDM(upr, this, okres))
                {
                    f.Modyfikuj(crmZlecPozDod, oknoRodzica);
                }
                return null;
            }

            CRMZlecPoz wynik = null;
            using (FrmZleceniaPozDM f = new FrmZleceniaPozDM(upr, this, okres))
            {
                wynik = f.Modyfikuj(ent, oknoRodzica);
            }
            return wynik;
        }
        //-------------------------------------------------------------------------------
        //------------------faktury------------------------------------------------------
        //-------------------------------------------------------------------------------

        public DataTable WybierzPozycjeDoFaktury(DataSet ds, IWin32Window oknoRodzica)
        {
            // The form's dt is read before the using block disposes the form; WystawFakture
            // expects it to have Fakturowac and NrZlec columns.
            using (FrmWyborDoFaktury f = new FrmWyborDoFaktury(upr, ds, okres))
            {
                f.StartPosition = FormStartPosition.CenterParent;
                f.ShowDialog(oknoRodzica);

                return f.dt;
            }
        }

        /// <summary>
        /// Loads the product's parameter definitions ordered by LpPrezentacji into pNazwaTabeli. In
        /// edit mode the values already stored for the position (nrZlec, lp) are joined in; when
        /// adding, Wartosc and KodWgSlow start empty. The product group always comes from
        /// crmZlecNag, which must be set first.
        /// </summary>
        public void DajStartZlecPozWart(DataSet ds, string pNazwaTabeli, string pKodProduktu, bool pEdycja, CRMZlecPoz pCRMZamPoz)
        {
            DostepBd db = upr.DajDostepBd();

            string query;

            if (pEdycja)
            {
                query = @"Select par.LpPrezentacji LpPrezentacji, par.Kod KodPar, par.Nazwa NazwaPar, par.Typ TypPar, 
                                par.TypWartosci TypWartosciPar, 
                                par.KodSlownika KodSlownikaPar, par.Precyzja PrecyzjaWart, par.Wyrazenie Wyrazenie,
                                wart.Wartosc Wartosc, wart.KodWgSlow KodWgSlow
                            from CRMProduktyPar par
                                left outer join CRMZlecPozWart as wart on wart.NrZlec=@2 and wart.lp=@3 and wart.KodPar=par.Kod
                                where par.KodGrupy=@0 and par.KodProduktu=@1
                                order by par.LpPrezentacji";

                // The parameters map to @0 group, @1 product, @2 order number and @3 position
                // number (Int16).
                db.PolDajDS_DA(query, pNazwaTabeli, ds, crmZlecNag.kodGrupyProduktow, DbType.AnsiString, crmZlecNag.kodGrupyProduktow.Length,
                    pKodProduktu, DbType.AnsiString, pKodProduktu.Length, pCRMZamPoz.nrZlec, DbType.AnsiString, pCRMZamPoz.nrZlec.Length,
                    pCRMZamPoz.lp.Value, DbType.Int16, 16);
            }
            else
            {

                query = @"Select par.LpPrezentacji LpPrezentacji, par.Kod KodPar, par.Nazwa NazwaPar, par.Typ TypPar, 
                                par.TypWartosci TypWartosciPar, 
                                par.KodSlownika KodSlownikaPar, par.Precyzja PrecyzjaWart, par.Wyrazenie Wyrazenie,
                                '' Wartosc, '' KodWgSlow
                            from CRMProduktyPar par
                                where KodGrupy=@0 and KodProduktu=@1
                                order by par.LpPrezentacji";

                db.PolDajDS_DA(query, pNazwaTabeli, ds, crmZlecNag.kodGrupyProduktow, DbType.AnsiString, crmZlecNag.kodGrupyProduktow.Length,
                   pKodProduktu, DbType.AnsiString, pKodProduktu.Length);
            }

        }

        /// <summary>
        /// Renumbers the current order's positions to 1..n in the order CRMZlecPoz.DajWszystko
        /// returns them, inside one transaction. Example: Lp 2, 5, 7 become 1, 2, 3.
        /// </summary>
        public void UstawLpPozycji()
        {
            DostepBd db = upr.DajDostepBd();
            String zapyt = "";

            DataSet dsPoz = new DataSet();
            dsPoz = CRMZlecPoz.DajWszystko(dsPoz, crmZlecNag.nrZlec);
            db.OtworzPolaczenie();
            db.OtworzTransakcje();
            try
            {
                for (int i = 0; i < dsPoz.Tables[0].Rows.Count; i++)
                {
                    zapyt = "update CRMZlecPoz set Lp=@0 where NrZlec=@1 and lp=@2";
                    // Each update finds its row by the old Lp read from the snapshot taken before
                    // the loop and sets it to the loop index plus one.
                    db.PolBezW(zapyt, i + 1, DbType.Int16, 16, crmZlecNag.nrZlec,
                        DbType.AnsiString, crmZlecNag.nrZlec.Length, int.Parse(dsPoz.Tables[0].Rows[i]["Lp"].ToString()), DbType.Int16, 16);
                }
            }
            catch
            {
                // Any failure rolls back every renumbering and returns without a message, so the
                // caller cannot tell success from failure.
                db.ZamknijTransakcje(false);
                db.ZamknijPolaczenie();
                return;
            }

            db.ZamknijTransakcje(true);
            db.ZamknijPolaczenie();
        }

        /// <summary>
        /// Creates one invoice from the selected orders of the order's payer, or opens the existing
        /// invoice when the order already has one. Returns false when nothing can be invoiced, the
        /// user cancels, currencies differ or the writing fails; true otherwise.
        /// </summary>
        public bool WystawFakture(CRMZlecNag zlecNag, IWin32Window oknoRodzica)
        {
            Faktura.FAFaktNag fNagEdycja;


            //^^^^^^^^^^^^^^^ wystawienie z edycji
            if (!String.IsNullOrWhiteSpace(zlecNag.rejestrFaktur))
            {
                // An order with a register is taken as already invoiced: its invoice is opened for
                // editing and no new invoice is built.
                fNagEdycja = Faktura.FAFaktNag.DajObiekt(zlecNag.rejestrFaktur, zlecNag.nrFaktury, zlecNag.rokSprzedazy, zlecNag.miesiacSprzedazy);
                Faktura.CntrlWystawianieFaktur cntrFak = new Faktura.CntrlWystawianieFaktur(upr, okres);
                cntrFak.Modyfikuj(false, fNagEdycja, oknoRodzica);
                return true;
            }
            //^^^^^^^^^^^^^^^^^

            var crmZamow_zlec = CRMZamow_Zlec.DajObiekt(zlecNag.nrZlec);
            // Whether the order has a customer order link decides below which data set is checked
            // for invoiceable positions.
            if (crmZamow_zlec != null)
            {
                if (crmZamow_zlec.idZamow.HasValue)
                {
                    var crmZamow = CRMZamow.DajObiekt(crmZamow_zlec.idZamow);
                }
            }

            // Status written onto invoiced orders at the end; a blank value leaves their status
            // unchanged.
            string statusZaFakt = CRMParGlob.DajObiekt("STATUSZAFAKT").wartoscParam;
            DataSet dsZlecenia = new DataSet();
            int ileZlec = 0;
            // Only the payer's orders from the last 60 days are gathered for the invoice.
            DateTime dOdTen = DateTime.Today.AddDays(-60);
            CRMZamow_Zlec.DajWszystkoDlaKlientaDoZafakturow(zlecNag.platnikSySlow, zlecNag.platnikSyKth, dOdTen, dsZlecenia);
            // If the loader produced no table, Tables[0] throws and the count is taken as 0.
            try
            {
                ileZlec = dsZlecenia.Tables[0].Rows.Count;
            }
            catch
            {
                ileZlec = 0;
            }

            int ileUprawnionychDoZaf = 0;
            if (ileZlec > 0)
            {
                // Iterates backwards because rows are removed during the loop. An order stays only
                // if its status allows invoicing and it has positions. Example: 4 orders of which
                // one has no positions give ileZlec 4 and ileUprawnionychDoZaf 3.
                for(int i = dsZlecenia.Tables[0].Rows.Count-1; i >= 0; i-- )
                {
                    DataRow row = dsZlecenia.Tables[0].Rows[i];
                    CRMZlecNag z = CRMZlecNag.DajObiekt(CRMZamow_Zlec.DataRow2CRMZamow_Zlec(row).nrZlec);
                    DataSet dsZlecPozy = new DataSet();
                    CRMZlecPoz.DajWszystko(dsZlecPozy, z.nrZlec);
                    if (CRMZlecNag.CzyStatusFaktura(z.statusRealizacji) == false || dsZlecPozy.Tables[0].Rows.Count <= 0)
                    {
                        dsZlecenia.Tables[0].Rows.Remove(row);
                    }
                    else
                    {
                        ileUprawnionychDoZaf++;
                    }
                }
            }

            DataSet dsOstZlecenie;
            dsOstZlecenie = new DataSet();
            // Without a customer order link, only this order's own positions are checked for
            // something to invoice.
            if (crmZamow_zlec == null)
            {
                CRMZlecPoz.DajWszystko(dsOstZlecenie, zlecNag.nrZlec);
            }

            // Stops with an error when the set that applies (the filtered payer orders when
            // linked, this order's positions otherwise) is empty.
            if ((crmZamow_zlec != null && (dsZlecenia==null || dsZlecenia.Tables.Count <= 0 || dsZlecenia.Tables[0].Rows.Count <= 0))
                || (crmZamow_zlec == null && (dsOstZlecenie == null || dsOstZlecenie.Tables.Count <= 0 || dsOstZlecenie.Tables[0].Rows.Count <= 0)))
            {
                MessageBox.Show("Wybrane zlecenie/zlecenia nie zawierają pozycji do zafakturowania.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // When some of the payer's orders had to be skipped, the user decides whether to go on
            // with the remaining ones.
            if (ileZlec != ileUprawnionychDoZaf)
            {
                if (MessageBox.Show("Kontrahent ma " + ileZlec.ToString() + " zleceń nie zafakturowanych." + Environment.NewLine +
                                        "Z tych zleceń tylko " + ileUprawnionychDoZaf.ToString() + " jest gotowych do zafakturowania i ma pozycje." + Environment.NewLine +
                                        "Kontynuować wystawianie faktury?", "Zdecyduj", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return false;
                }
            }

            string rejestrFaktur = "";
            // PLN uses the REJSPKRAJ register; other currencies look up their country: an EU
            // country or an unknown one uses REJSPUE, any other uses REJSPEX.
            if (zlecNag.syWaluty == "PLN")
            {
                rejestrFaktur = CRMParGlob.DajObiekt("REJSPKRAJ").wartoscParam;
            }
            else
            {
                DataSet dsWaluta = new DataSet();
                dsWaluta = XWykazWalut.DajWszystkoDlaWaluty(zlecNag.syWaluty, dsWaluta);

                XPanstwa panstwo = null;
                if (dsWaluta.Tables[0].Rows.Count > 0)
                {
                    panstwo = XPanstwa.DajObiekt(XPanstwa.DataRow2XPanstwa(dsWaluta.Tables[0].Rows[0]).syKraj);
                }
                if (panstwo == null)
                {
                    rejestrFaktur = CRMParGlob.DajObiekt("REJSPUE").wartoscParam;
                }
                else
                {
                    if (panstwo.czyUE)
                    {
                        rejestrFaktur = CRMParGlob.DajObiekt("REJSPUE").wartoscParam;
                    }
                    else
                    {
                        rejestrFaktur = CRMParGlob.DajObiekt("REJSPEX").wartoscParam;
                    }
                }
            }

            XSlKth slKth = XSlKth.DajObiekt(zlecNag.platnikSySlow, zlecNag.platnikSyKth);
            using (FrmDaneDoFaktury f = new FrmDaneDoFaktury(upr, okres))
            {
                // The zero-VAT default is on when the payer has an EU VAT number and placiVAT is
                // set; the user can change both values, and clearing the register cancels the
                // invoice.
                f.zerowyVAT = slKth.nIPUE.Length > 0 && slKth.placiVAT;
                f.walutowy = zlecNag.syWaluty != "PLN";
                f.rejestrFaktur = rejestrFaktur;
                f.ShowDialog();
                if (String.IsNullOrWhiteSpace(f.rejestrFaktur))
                {
                    return false;
                }
                rejestrFaktur = f.rejestrFaktur;
                zerowyVAT = f.zerowyVAT;
            }

            DataTable dt = new DataTable();
            // With more than one eligible order the user picks them from the filtered dsZlecenia;
            // otherwise a one-row table is built that invoices only the current order.
            if (ileUprawnionychDoZaf > 1)
            {
                dt = WybierzPozycjeDoFaktury(dsZlecenia, oknoRodzica);
            }
            else
            {
                dt.Clear();
                dt.Columns.Add("Fakturowac", typeof(bool));
                dt.Columns.Add("NrZlec", typeof(String));
                dt.Columns.Add("Produkt", typeof(String));
                var crm = CRMZlecNag.DajObiekt(zlecNag.nrZlec);
                dt.Rows.Add(true, crm.nrZlec, CRMGrupyProduktow.DajObiekt(crm.kodGrupyProduktow).nazwa);
                ileUprawnionychDoZaf = 1;
            }

            bool czyTaSamaWaluta = true;
            // Every order marked for invoicing must have the same currency as zlecNag, because the
            // invoice has a single currency.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (bool.Parse(dt.Rows[i]["Fakturowac"].ToString()) == true)
                {
                    if(CRMZlecNag.DajObiekt(dt.Rows[i]["NrZlec"].ToString()).syWaluty != zlecNag.syWaluty)
                    {
                        czyTaSamaWaluta = false;
                    }
                }
            }
            if (czyTaSamaWaluta == false)
            {
                MessageBox.Show("Wystawienie faktury jest niemożliwe." + Environment.NewLine + "Poszczególne pozycje są w różnych walutach", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            XSposobyZaplaty sposobZapl = XSposobyZaplaty.DajObiekt(zlecNag.symbolZaplaty);

            XSlMiast miastoKth = XSlMiast.DajObiekt(slKth.idMiejscowosc);//krotkie
            XSlMiast miastoPocztKth = XSlMiast.DajObiekt(slKth.idPocztaMiejsc);//krotkie
            // Each city fills in for the other when one is missing; when both are missing a blank
            // city is used, so the header below can always read nMiasta.
            if (miastoKth == null && miastoPocztKth != null)
                miastoKth = miastoPocztKth;
            if (miastoKth != null && miastoPocztKth == null)
                miastoPocztKth = miastoKth;
            if (miastoKth == null && miastoPocztKth == null)
            {
                miastoKth = new XSlMiast();
                miastoKth.miastoWies = 'M';
                miastoKth.dataCzas = DateTime.Today;
                miastoKth.komentarzKodPoczt = "";
                miastoKth.komentarzSyWoj = "";
                miastoKth.lpGmina = 0;
                miastoKth.nazwaKlucz = "";
                miastoKth.nMiasta = "";
                miastoKth.nrMiasta = 0;
                miastoKth.oper = "";
                miastoKth.syKraj = "";
                miastoPocztKth = miastoKth;
            }

            // The customer's order number, when a link exists, is written into the invoice header
            // as zamowienieOferta.
            var crmZamow_zlec2 = CRMZamow_Zlec.DajObiekt(zlecNag.nrZlec);
            string nrZamowKth = "";

            if (crmZamow_zlec2 != null)
                nrZamowKth = CRMZamow.DajObiekt(crmZamow_zlec2.idZamow).nrZamowKth;
            

            DostepBd db = upr.DajDostepBd();

            Faktura.FAFaktNag fNag = new Faktura.FAFaktNag();
            fNag.WpiszPuste();

            int lp = 0;
            decimal walutaKwota = 0;

            Faktura.FARejFakt rejFak = new Faktura.FARejFakt();

            decimal procUpustuKth = decimal.Zero;
            try
            {
                // The payer's default discount comes from the "210ProcentUpust" info entry; a
                // missing entry or unparsable text gives 0.
                procUpustuKth = decimal.Parse(XSlKthInfo.DajObiekt(zlecNag.platnikSySlow, zlecNag.platnikSyKth, "210ProcentUpust").info1War);
            }
            catch
            {
                procUpustuKth = decimal.Zero;
            }

            // The header is written once, for the first order marked for invoicing; if no row is
            // marked it stays true, nothing is written and no success prompt appears.
            bool pierwszaIteracja = true;

            try
            {
                // Header, extra info and positions are written in one transaction; any exception
                // inside reaches the outer catch, which rolls back and reports the error.
                db.OtworzPolaczenie();
                db.OtworzTransakcje();

                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    if (bool.Parse(dt.Rows[j]["Fakturowac"].ToString()) == true)
                    {
                        if (pierwszaIteracja)
                        {
                            //--- (nr, rej, jak zapisac), termin, ile wplacono (przedplata), nag2 (kurier, uwagi, miejsce wyst), akcja po wydr;
                            //--- nagłówek
                            fNag.rejestrFaktur = rejestrFaktur;
                            rejFak = Faktura.FARejFakt.DajObiekt(rejestrFaktur);
                            // The next number is taken per month when the register's
                            // sposobNumeracji is "M" and per year otherwise, for the current month
                            // and year.
                            fNag.nrFaktury = Faktura.FAFaktNag.DajKolejnyNrFakt(fNag.rejestrFaktur, (rejFak.sposobNumeracji == "M" ? true : false), DateTime.Today.Month, DateTime.Today.Year);
                            fNag.formatNumeruFaktury = rejFak.formatNumeruFaktury;
                            fNag.znakRozdzielajacy = rejFak.znakRozdzielenia;
                            fNag.rokSprzedazy = DateTime.Today.Year;
                            fNag.miesiacSprzedazy = DateTime.Today.Month;
                            fNag.dataSprzedazy = DateTime.Today;
                            fNag.dataWystawienia = DateTime.Today;
                            fNag.sposobZaplaty = zlecNag.symbolZaplaty;
                            fNag.nazwaSposobuZaplaty = sposobZapl.nazwa;
                            // Payment type is "T" when the payment method has czyTermin set and
                            // "G" otherwise.
                            fNag.typZaplaty = sposobZapl.czyTermin.Value ? "T" : "G";
                            fNag.terminZaplaty = null;
                            fNag.wystawilUpowazniony = upr.Login;
                            fNag.wydrukowano = false;
                            fNag.przetranDoFK = false;

                            //kontrahent bez zlecenia
                            fNag.platnikSySlow = zlecNag.platnikSySlow;
                            fNag.platnikSyKth = zlecNag.platnikSyKth;

                            fNag.platnikTypKth = slKth.typKth;
                            fNag.platnikSyKraj = slKth.syKraj;
                            fNag.platnikNaSkrKth = slKth.naSkrKth;
                            fNag.platnikNaKth1 = slKth.naKth1;
                            fNag.platnikNaKth2 = slKth.naKth2;
                            fNag.platnikNaKth3 = slKth.naKth3;
                            fNag.platnikNaKth4 = slKth.naKth4;
                            fNag.platnikNaKth5 = slKth.naKth5;
                            fNag.platnikNaKth6 = slKth.naKth6;
                            fNag.platnikUlica = slKth.ulica;

                            fNag.platnikMiejscowosc = miastoKth.nMiasta;
                            fNag.platnikKodPoczt = slKth.kodPoczt;
                            fNag.platnikPoczta = miastoPocztKth.nMiasta;
                            
                            fNag.platnikNrDomu = slKth.nrDomu;
                            fNag.platnikNrLokalu = slKth.nrLokalu;
                            fNag.platnikNIP = slKth.nIP;

                            //odbiorca z zlecenia
                            fNag.odbiorcaKodPoczt = zlecNag.odbiorcaKodPoczt;
                            fNag.odbiorcaMiejscowosc = zlecNag.odbiorcaMiejscowosc;
                            fNag.odbiorcaNaKth1 = zlecNag.odbiorcaNaKth1;
                            fNag.odbiorcaNaKth2 = zlecNag.odbiorcaNaKth2;
                            fNag.odbiorcaNaKth3 = zlecNag.odbiorcaNaKth3;
                            fNag.odbiorcaNaKth4 = zlecNag.odbiorcaNaKth4;
                            fNag.odbiorcaNaKth5 = zlecNag.odbiorcaNaKth5;
                            fNag.odbiorcaNaKth6 = zlecNag.odbiorcaNaKth6;
                            fNag.odbiorcaNaSkrKth = zlecNag.odbiorcaNaSkrKth;
                            fNag.odbiorcaNIP = zlecNag.odbiorcaNIP;
                            fNag.odbiorcaNrDomu = zlecNag.odbiorcaNrDomu;
                            fNag.odbiorcaNrLokalu = zlecNag.odbiorcaNrLokalu;
                            fNag.odbiorcaPoczta = zlecNag.odbiorcaPoczta;
                            fNag.odbiorcaSyKraj = zlecNag.odbiorcaSyKraj;
                            fNag.odbiorcaSyKth = zlecNag.odbiorcaSyKth;
                            fNag.odbiorcaSySlow = zlecNag.odbiorcaSySlow;
                            fNag.odbiorcaTypKth = zlecNag.odbiorcaTypKth;
                            fNag.odbiorcaUlica = zlecNag.odbiorcaUlica;

                            fNag.miejsceWystawienia = Faktura.FAParGlob.DajObiekt("MIEJSCEFAK").wartoscParam;
                            fNag.zamowienieOferta = nrZamowKth;
                            fNag.srodekTransportu = "";
                            fNag.walutaSymbol = zlecNag.syWaluty;

                            // Example: zrodloNick "X" with uwagiFakt "Y" gives "X / Y"; blank
                            // remarks give just "X".
                            fNag.tekstDodatkowy = zlecNag.zrodloNick + (String.IsNullOrWhiteSpace(zlecNag.uwagiFakt) ? "" : " / " + zlecNag.uwagiFakt);


                            decimal przelicznik = decimal.One;
                            string nrTabeliKursow = "";

                            // A foreign currency takes the NBP average rate for the day before the
                            // issue date; when the rate has no table number, a text with the
                            // rate's effective date is stored instead. Any failure is rethrown, so
                            // the whole invoice is rolled back.
                            if (zlecNag.syWaluty != "PLN")
                            {
                                try
                                {
                                    var jePrzelicz = XWykazWalut.DajObiekt(zlecNag.syWaluty).jePrzelicz;
                                    
                                    var cntrlKursow = new CntrlXTabKursowWalut(upr, okres);

                                    XTabKursowWalut kurs;
                                    kurs = cntrlKursow.DajKursZBazyLubInternetu(okres.okresO, zlecNag.syWaluty, "NBP",  fNag.dataWystawienia.Value.AddDays(-1));
                                    przelicznik = kurs.kursSredni.GetValueOrDefault(0);
                                    nrTabeliKursow = String.IsNullOrEmpty(kurs.nrTabeli) ? "NBP śr.z " + kurs.dataObOd.Value.ToString("dd-MM-yyyy") : kurs.nrTabeli;
                                   
                                }
                                catch (Exception)
                                {
                                    przelicznik = decimal.One;
                                    nrTabeliKursow = "";
                                    throw;
                                }
                            }
                            fNag.nrTabeliKursow = nrTabeliKursow;
                            fNag.walutaKwota = 0;
                            fNag.walutaPrzelwZl = przelicznik;

                            pierwszaIteracja = false;

                            // Truncated to 30 characters, the operator description is what ends up
                            // stored.
                            fNag.wystawilUpowazniony = upr.Opis.Length > 30 ? upr.Opis.Substring(0, 30) : upr.Opis;

                            fNag.Dopisz();
                            // The deposit fields come from the order, so zaliczka and dataZlec
                            // must be set or .Value throws and the invoice is rolled back.
                            new Faktura.FAFaktNagDodInfo()
                            {
                                bankNasz = "",
                                czynszAdres = "",
                                czynszKlucz = "",
                                dataCzas = DateTime.Now,
                                kontoNasze = "",
                                miesiacSprzedazy = fNag.miesiacSprzedazy.Value,
                                nrFaktury = fNag.nrFaktury.Value,
                                oper = "",
                                przedpZaliczkaData = zlecNag.dataZlec.Value,
                                przedpZaliczkaKwota = zlecNag.zaliczka.Value,
                                rejestrFaktur = fNag.rejestrFaktur,
                                rokSprzedazy = fNag.rokSprzedazy.Value,
                                rozliczonaZaliczka = false,
                                sporzadzil = "",
                                sprzedawca = "",
                                typDokumentuVat ="",
                                uzytyWzorzec = ""

                            }.Dopisz();
                        }
                        //------------ pozycje -------------------

                        DataSet dsZlecPoz = new DataSet();
                        // Each selected order's positions are reloaded and rebuilt in a temporary
                        // typed DataSet that also takes its additions.
                        CRMZlecPoz.DajWszystko(dsZlecPoz, dt.Rows[j]["NrZlec"].ToString());

                        DSZlecenia dsTempZlec = new DSZlecenia();
                        dsTempZlec.CRMZlecNag.Clear();
                        dsTempZlec.CRMZlecPoz.Clear();

                        // Placeholder header row whose only purpose is to carry NrZlec, so
                        // position rows can be attached to it through the typed relation.
                        dsTempZlec.CRMZlecNag.AddCRMZlecNagRow(dt.Rows[j]["NrZlec"].ToString(), "", "", DateTime.Today, DateTime.Today, "", DateTime.Today,
                            "", "", "", 0, "", "", "", "", "", "", false, "", "", "", "", 0, 0, 0,
                            "", 0, "", "", DateTime.Today, "", false, "", "", false);

                        DataTable dtZlPozDod = new DataTable();

                        DSZlecenia.CRMZlecNagRow zlecNagRow = null;
                        CRMZlecPoz crmZlecPoz = null;
                        foreach (DataRow rowZlecpoz in dsZlecPoz.Tables[0].Rows)
                        {
                            crmZlecPoz = CRMZlecPoz.DataRow2CRMZlecPoz(rowZlecpoz);
                            zlecNagRow = dsTempZlec.CRMZlecNag.FindByNrZlec(crmZlecPoz.nrZlec);
                            // Copied positions keep their own Lp and get NrKol 0, which marks them
                            // as real products below.
                            dsTempZlec.CRMZlecPoz.AddCRMZlecPozRow(zlecNagRow, short.Parse(crmZlecPoz.lp.ToString()),
                                crmZlecPoz.kodGrupyProduktow, crmZlecPoz.kodProduktu, "", crmZlecPoz.ilosc.Value,
                                crmZlecPoz.cena.Value, crmZlecPoz.czyCenaBrutto.Value, short.Parse(crmZlecPoz.okresOVat.ToString()), crmZlecPoz.pozVat,
                                "", DateTime.Today, "", 0);

                        }

                        // zlecNagRow comes from the last loop pass; an order with no positions
                        // leaves it null, the call throws and the invoice is rolled back.
                        dtZlPozDod = CRMZlecPozDodatki.DajWszystkoDlaNrZlec(zlecNagRow.NrZlec, dtZlPozDod);

                        zlecNagRow = dsTempZlec.CRMZlecNag.FindByNrZlec(crmZlecPoz.nrZlec);

                        // Additions are numbered after the positions. Example: 3 positions and 2
                        // additions give additions Lp 4 and 5; each takes CzyCenaBrutto from the
                        // last position read.
                        short ostLpPoz = short.Parse(dsTempZlec.CRMZlecPoz.Rows.Count.ToString());

                        foreach (DataRow rowZlecpozDod in dtZlPozDod.Rows)
                        {
                            CRMZlecPozDodatki crmZlecPozDod = CRMZlecPozDodatki.DataRow2CRMZlecPozDodatki(rowZlecpozDod);
                            dsTempZlec.CRMZlecPoz.AddCRMZlecPozRow(zlecNagRow, ++ostLpPoz,
                             String.IsNullOrEmpty(crmZlecPozDod.kodSlownika) ? "" : crmZlecPozDod.kodSlownika,
                            String.IsNullOrEmpty(crmZlecPozDod.kodWgSlow) ? "" : crmZlecPozDod.kodWgSlow ,
                            crmZlecPozDod.pozycja,
                            crmZlecPozDod.ilosc.Value, crmZlecPozDod.cenaProcent.Value,
                            crmZlecPoz.czyCenaBrutto.Value, (short)crmZlecPozDod.okresOVat, crmZlecPozDod.pozVat,
                            "", DateTime.Today, "", crmZlecPozDod.nrKol.Value);
                        }

                        CRMProdukty crmProdukt = null;
                        CRMProduktyJez crmProdJez = null;

                        foreach (DataRow rowZlpoz in dsTempZlec.CRMZlecPoz.Rows)
                        {
                            DSZlecenia.CRMZlecPozRow zlecPozRow = (DSZlecenia.CRMZlecPozRow)rowZlpoz;
                            CRMZlecPoz wynikPoz = CRMZlecPoz.DajObiekt(zlecPozRow.NrZlec, zlecPozRow.Lp);
                            Faktura.FAFaktPoz FAFaktPoz = new Faktura.FAFaktPoz();
                            // Only real positions (NrKol 0) reload the product and its language
                            // variant; addition rows reuse crmProdukt and crmProdJez from the row
                            // before, so their unit and VAT come from that product.
                            if (zlecPozRow.NrKol == 0)
                            {
                                crmProdukt = CRMProdukty.DajObiekt(zlecPozRow.KodGrupyProduktow, zlecPozRow.KodProduktu);
                                crmProdJez = null;
                                if (zlecNag.syJezyka != "PL")
                                {
                                    crmProdJez = CRMProduktyJez.DajObiekt(zlecPozRow.KodGrupyProduktow, zlecPozRow.KodProduktu, zlecNag.syJezyka);
                                }
                            }

                            //-------------ustalamy procent upustu----
                            decimal procUpustu = 0;

                            // A group-specific payer discount wins over the payer default; rows
                            // whose group code does not exist, such as additions without
                            // kodSlownika, get no discount. Example: default 5% with a 10% group
                            // entry gives 10%.
                            CRMGrupyProduktow_XSlKth crmGrupyProd_XslKth = CRMGrupyProduktow_XSlKth.DajObiekt(zlecNag.platnikSySlow, zlecNag.platnikSyKth, crmProdukt.kodGrupy);
                            if (CRMGrupyProduktow.CzyIstnieje(zlecPozRow.KodGrupyProduktow))
                            {
                                if (crmGrupyProd_XslKth == null)
                                {
                                    procUpustu = procUpustuKth;
                                }
                                else
                                {
                                    procUpustu = crmGrupyProd_XslKth.upustProcent.Value;
                                }
                            }
                            //-------------------------------------------
                            lp++;
                            FAFaktPoz.rejestrFaktur = fNag.rejestrFaktur;
                            FAFaktPoz.nrFaktury = fNag.nrFaktury;
                            FAFaktPoz.rokSprzedazy = fNag.rokSprzedazy;
                            FAFaktPoz.miesiacSprzedazy = fNag.miesiacSprzedazy;
                            FAFaktPoz.lp = lp;

                            FAFaktPoz.kodCennika = zlecPozRow.KodGrupyProduktow;
                            try
                            {
                                FAFaktPoz.nazwaCennika = CRMGrupyProduktow.DajObiekt(zlecPozRow.KodGrupyProduktow).nazwa;
                            }
                            catch
                            {
                                FAFaktPoz.nazwaCennika = "";
                            }
                            // Price list names are cut to 30 characters to fit the invoice field.
                            if (FAFaktPoz.nazwaCennika.Length > 30)
                            {
                                FAFaktPoz.nazwaCennika = FAFaktPoz.nazwaCennika.Substring(0, 30);
                            }
                            FAFaktPoz.kodPozycjiCennikowej = zlecPozRow.KodProduktu;

                            //------ nazwy----
                            string nazwaPoz = "";
                            // Product rows use the product name or its translation; additions use
                            // their own text, translated through CRMSlownikiJez when they carry a
                            // dictionary code and the language is not PL.
                            if (zlecPozRow.NrKol == 0)
                            {
                                nazwaPoz = crmProdukt.nazwa;
                                if (crmProdJez != null) nazwaPoz = crmProdJez.nazwa;
                            }
                            else if (String.IsNullOrEmpty(zlecPozRow.KodGrupyProduktow))
                            {
                                nazwaPoz = zlecPozRow.NazwaProduktu;
                            }
                            else
                            {
                                nazwaPoz = zlecPozRow.NazwaProduktu;
                                if (zlecNag.syJezyka != "PL")
                                {
                                    CRMSlownikiJez crmSlow = CRMSlownikiJez.DajObiekt(zlecPozRow.KodGrupyProduktow, zlecPozRow.KodProduktu, zlecNag.syJezyka);
                                    if (crmSlow != null)
                                        nazwaPoz = crmSlow.nazwa;
                                }
                            }
                            string nazwaParam = "";
                            if (!String.IsNullOrWhiteSpace(zlecPozRow.KodGrupyProduktow))
                            {
                                // Rows with a group code get their entered parameter values
                                // appended after " - ".
                                nazwaParam = CRMZlecPozWart.DajDoFakturyWartosciWprowadzone(zlecPozRow.NrZlec, zlecPozRow.Lp);
                                nazwaPoz = nazwaPoz + " - " + nazwaParam;
                            }

                            // The name is split into 100-character chunks over five fields; the
                            // fifth keeps the whole remainder. Example: 250 characters give 100,
                            // 100 and 50.
                            if (nazwaPoz.Length < 101)
                            {
                                FAFaktPoz.nazwaPozycji1 = nazwaPoz;
                                FAFaktPoz.nazwaPozycji2 = "";
                                FAFaktPoz.nazwaPozycji3 = "";
                                FAFaktPoz.nazwaPozycji4 = "";
                                FAFaktPoz.nazwaPozycji5 = "";
                            }
                            else
                            {
                                FAFaktPoz.nazwaPozycji1 = nazwaPoz.Substring(0, 100);
                                nazwaPoz = nazwaPoz.Substring(100);
                                if (nazwaPoz.Length < 101)
                                {
                                    FAFaktPoz.nazwaPozycji2 = nazwaPoz;
                                    FAFaktPoz.nazwaPozycji3 = "";
                                    FAFaktPoz.nazwaPozycji4 = "";
                                    FAFaktPoz.nazwaPozycji5 = "";
                                }
                                else
                                {
                                    FAFaktPoz.nazwaPozycji2 = nazwaPoz.Substring(0, 100);
                                    nazwaPoz = nazwaPoz.Substring(100);
                                    if (nazwaPoz.Length < 101)
                                    {
                                        FAFaktPoz.nazwaPozycji3 = nazwaPoz;
                                        FAFaktPoz.nazwaPozycji4 = "";
                                        FAFaktPoz.nazwaPozycji5 = "";
                                    }
                                    else
                                    {
                                        FAFaktPoz.nazwaPozycji3 = nazwaPoz.Substring(0, 100);
                                        nazwaPoz = nazwaPoz.Substring(100);
                                        if (nazwaPoz.Length < 101)
                                        {
                                            FAFaktPoz.nazwaPozycji4 = nazwaPoz;
                                            FAFaktPoz.nazwaPozycji5 = "";
                                        }
                                        else
                                        {
                                            FAFaktPoz.nazwaPozycji4 = nazwaPoz.Substring(0, 100);
                                            FAFaktPoz.nazwaPozycji5 = nazwaPoz.Substring(100);
                                        }
                                    }
                                }
                            }
                            //-------------------
                            if (crmProdJez == null)
                            {
                                // The unit comes from the translated product when one was found,
                                // otherwise from the product.
                                FAFaktPoz.jednostkaMiary = crmProdukt.jednMiary;
                            }
                            else
                            {
                                FAFaktPoz.jednostkaMiary = crmProdJez.jednMiary;
                            }

                            FAFaktPoz.ilosc = zlecPozRow.Ilosc;

                            decimal cenaBrutto = zlecPozRow.Cena;
                            // Example: price 123.45 with 10% gives 123.45 - 12.345 = 111.105,
                            // rounded away from zero to 111.11.
                            decimal cenaBruttoUpust = Math.Round(cenaBrutto - (cenaBrutto * procUpustu) / 100, 2, MidpointRounding.AwayFromZero);
                            decimal wartoscNetto = 0;
                            decimal wartoscBrutto = 0;
                            decimal wartoscVat = 0;

                            XTabVat tabVat = null;
                            // PLN invoices and payers without an EU VAT number use the product's
                            // VAT rate; otherwise the "0%" entry is looked up.
                            if (zlecNag.syWaluty=="PLN" || String.IsNullOrWhiteSpace(slKth.nIPUE))
                            {
                                tabVat = XTabVat.DajObiekt(crmProdukt.okresOVat.Value, crmProdukt.pozVat);
                            }
                            else
                            {
                                tabVat = XTabVat.DajObiekt(crmProdukt.okresOVat.Value, "0%");
                            }
                            decimal procVat = System.Convert.ToDecimal(tabVat.procVat);
                            // The rate is forced to 0 for negative table rates, for EU-registered
                            // VAT payers on a non-fiscal register, and whenever zerowyVAT was
                            // chosen.
                            if (procVat < 0 || (slKth.nIPUE.Length > 0 && slKth.placiVAT && rejFak.rejFiskal==false))
                                procVat = 0;
                            if(zerowyVAT)
                               procVat = 0;
                            // The VAT entry is looked up again by the final numeric rate so that
                            // pozVat and vatProcent match the rate actually applied.
                            tabVat = XTabVat.DajObiekt(crmProdukt.okresOVat.Value, float.Parse(procVat.ToString()));

                            // Gross prices: cenaNetto holds the discounted gross total and
                            // wartoscBrutto the undiscounted net. Example: 2 × 123.00 with no
                            // discount at 23% gives 246.00 gross, net 246 × 100 / 123 = 200.00 and
                            // VAT 46.00; when the register is not odBrutto the unit prices are
                            // turned into net prices, 100.00 each.
                            if (zlecPozRow.CzyCenaBrutto == true)
                            {
                                decimal cenaNetto, cenaBru;
                                cenaNetto = decimal.Round(zlecPozRow.Ilosc * cenaBruttoUpust, 2, MidpointRounding.AwayFromZero);
                                cenaBru = decimal.Round(zlecPozRow.Ilosc * cenaBrutto, 2, MidpointRounding.AwayFromZero);
                                wartoscNetto = decimal.Round(cenaNetto * 100 / (100 + procVat), 2, MidpointRounding.AwayFromZero);
                                wartoscBrutto = decimal.Round(cenaBru * 100 / (100 + procVat), 2, MidpointRounding.AwayFromZero);
                                wartoscVat = cenaNetto - wartoscNetto;
                                                              
                                if (rejFak.odBrutto == false)
                                {
                                    cenaBrutto = Math.Round(wartoscBrutto / zlecPozRow.Ilosc, 2, MidpointRounding.AwayFromZero);
                                    cenaBruttoUpust = Math.Round(wartoscNetto / zlecPozRow.Ilosc, 2, MidpointRounding.AwayFromZero);
                                }
                            }
                            else
                            {
                                // Net prices: example 2 × 100.00 with 10% discount gives
                                // discounted net 180.00, undiscounted 200.00 and VAT at 23% of
                                // 41.40; an odBrutto register then shows gross unit prices, (180 +
                                // 41.40) / 2 = 110.70 after discount and 110.70 + 11.07 = 121.77
                                // before.
                                wartoscNetto = Math.Round(zlecPozRow.Ilosc * cenaBruttoUpust, 2, MidpointRounding.AwayFromZero);
                                wartoscBrutto = Math.Round(zlecPozRow.Ilosc * cenaBrutto, 2, MidpointRounding.AwayFromZero);
                                wartoscVat = Math.Round(wartoscNetto * procVat / 100, 2, MidpointRounding.AwayFromZero);
                                //uwaga na bug przy więcej niz 2 miejscach poi przecinku!!! kwoty po upuscie nie da sie odliczyc
                                if (rejFak.odBrutto == true)
                                {
                                    cenaBruttoUpust = Math.Round((wartoscNetto + wartoscVat) / zlecPozRow.Ilosc, 2, MidpointRounding.AwayFromZero);
                                    cenaBrutto = Math.Round(cenaBruttoUpust + (cenaBruttoUpust * procUpustu) / 100, 2, MidpointRounding.AwayFromZero);
                                }
                            }

                            FAFaktPoz.cenaJednostkowa = cenaBrutto;
                            FAFaktPoz.upustProcent = procUpustu;
                            FAFaktPoz.cenaPoUpuscie = cenaBruttoUpust;
                            FAFaktPoz.nettoWartosc = wartoscNetto;
                            // Discount value is undiscounted net minus discounted net; in the net
                            // example 200.00 - 180.00 = 20.00.
                            FAFaktPoz.upustWartosc = wartoscBrutto - wartoscNetto;
                            FAFaktPoz.vatProcent = Convert.ToDecimal(tabVat.procVat); 
                            FAFaktPoz.vatWartosc = wartoscVat;
                            FAFaktPoz.sWW = "";
                            FAFaktPoz.syZak = 0;
                            FAFaktPoz.syMag = 0;
                            FAFaktPoz.syMat = "";
                            FAFaktPoz.wyrCen = 0;
                            FAFaktPoz.pozycjaZaliczkowa = false;
                            FAFaktPoz.cenIleMiejscDzies = 2;
                            FAFaktPoz.nrLinii = 0;
                            FAFaktPoz.tekst = "";
                            FAFaktPoz.pozVat = tabVat.pozVat;


                            FAFaktPoz.Dopisz();

                            // The invoice total in its currency sums net plus VAT over all
                            // positions of all selected orders; the header is rewritten after each
                            // order.
                            walutaKwota = walutaKwota + wartoscNetto + wartoscVat;
                        }
                        fNag.walutaKwota = walutaKwota;
                        fNag.Modyfikuj();
                    }
                }
                // Committed before the orders are updated, so the status and invoice-number
                // updates below run outside the transaction.
                db.ZamknijTransakcje(true);
                db.ZamknijPolaczenie();

                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    if (bool.Parse(dt.Rows[j]["Fakturowac"].ToString()) == true)
                    {
                        CRMZlecNag crmZlecNagTemp = CRMZlecNag.DajObiekt(dt.Rows[j]["NrZlec"].ToString());
                        //wpisuje nadpysanie statusu tylko gdy system statusow w zleceniach jest aktywny
                        if (!String.IsNullOrWhiteSpace(statusZaFakt))
                        {
                            crmZlecNagTemp.statusRealizacji = statusZaFakt;
                        }
                        // Storing the invoice key on the order is what makes a later WystawFakture
                        // call for it open this invoice instead of creating a new one.
                        crmZlecNagTemp.rejestrFaktur = fNag.rejestrFaktur;
                        crmZlecNagTemp.nrFaktury = fNag.nrFaktury;
                        crmZlecNagTemp.rokSprzedazy = fNag.rokSprzedazy;
                        crmZlecNagTemp.miesiacSprzedazy = fNag.miesiacSprzedazy;
                        crmZlecNagTemp.Modyfikuj();
                    }
                }
            }
            catch (Exception ex)
            {
                db.ZamknijTransakcje(false);
                db.ZamknijPolaczenie();

                MessageBox.Show("Faktura nie została utworzona." + "\n" + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (pierwszaIteracja == false)
            {
                // The user can go straight to editing the generated invoice.
                if (MessageBox.Show("Faktura nr " + fNag.DajNrFaktText() + " została wygenerowana." + Environment.NewLine + "Przejść do edycji faktury?", "Zdecyduj", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Faktura.CntrlWystawianieFaktur cntrFak = new Faktura.CntrlWystawianieFaktur(upr,okres);
                    cntrFak.Modyfikuj(false, fNag, oknoRodzica);
                }
            }

            return true;
        }

        /// <summary>
        /// Warns when the new status is on the pipe-separated STATUSSPRTERMWYS list and other
        /// orders of the same customer order share this order's realization date. Example: list
        /// "A|B", new status "B", three orders on that date give a warning about 2 others. The loop
        /// stops at the first match, and dataRealizacji must be set for the cast.
        /// </summary>
        public void SprTermRealizacji(CRMZlecNag pCRMZlecNag, string pNowyStatus)
        {
            crmZlecNag = pCRMZlecNag;

            string[] statusLista = new string[10];
            statusLista = CRMParGlob.DajObiekt("STATUSSPRTERMWYS").wartoscParam.Split('|');
            bool czyPokazac = false;
            for (int i = 0; i < statusLista.Length && czyPokazac == false; i++)
            {
                if (czyPokazac == false)
                {
                    czyPokazac = statusLista[i] == pNowyStatus;
                }
            }
            if (czyPokazac)
            {
                // The customer order is loaded through the link only when none is cached; a link
                // without an id ends in the catch and leaves it null.
                if (crmZamow == null)
                {
                    CRMZamow_Zlec crmZamow_zlec = CRMZamow_Zlec.DajObiekt(crmZlecNag.nrZlec);
                    if (crmZamow_zlec != null)
                    {
                        try
                        {
                            crmZamow = CRMZamow.DajObiekt(crmZamow_zlec.idZamow.Value);
                        }
                        catch
                        {
                            crmZamow = null;
                        }
                    }
                }
                if (crmZamow != null)
                {
                    // One is subtracted because the count includes the current order itself.
                    int ilosc = CRMZlecNag.DajIleZlecenZDataRealizacji(crmZamow.idZamow.Value, (DateTime)crmZlecNag.dataRealizacji) - 1;
                    if (ilosc > 0)
                    {
                        MessageBox.Show("UWAGA!" + Environment.NewLine + "W ramach tego samego zlecenia klienta istnieją jeszcze " + ilosc.ToString() + " zamówienia z tą samą data wysyłki/realizacji", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        public void DajHistorie(string pNrZlec, DSZleceniaHistoria ds)
        {
            // Only history entries of type "STATUS" are loaded, the type
            // ZapiszHistorieZmianaStatusu writes.
            CRMZlecHistoria.DajZlecenie(pNrZlec, "STATUS", ds);
        }

        public DSZlecenia DajZrodlaZlecen(DSZlecenia ds)
        {
            // The dictionary that lists order sources is named by the SLOWZRODLAZLECEN global
            // parameter.
            string slowZrodlaZlecen = CRMParGlob.DajObiekt("SLOWZRODLAZLECEN").wartoscParam;

            ds.CRMSlowniki.Clear();
            ds = (DSZlecenia)CRMSlowniki.DajWszystkoDlaSlownika(ds, slowZrodlaZlecen);
            return ds;
        }
    }
}
