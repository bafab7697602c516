/*
 * Builds postings from a schema definition for the current document. GeneratorOknoSchemat
 * dispatches on the definition's amount algorithm code. It either builds one signed debit and
 * credit amount set from the class's header amounts, handles each matching amount row per
 * position, or hands off to the register-based path. CheckDefinicja tests whether a definition's
 * validity dates cover the document's drawing-up date. Two helpers refill lookup tables, and two
 * small classes carry currency data and six signed amounts.
 */
using System;
using System.Data.SqlClient;


using Infra.XInfra;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;



namespace Infra.NFK.SchematyDekretacji.WykonanieSchematow
{
    public partial class Generator
    {
        private void OknoSchematKWNAG(FKSchematyDef definicja)
        {
            VDekretKwota vDekretKwota = new VDekretKwota();
            // Only these four amount codes produce a posting; any other code returns without
            // generating anything.
            if (definicja.kwotaKod == "10BA(KD)" ||
                definicja.kwotaKod == "10KA(KD)" ||
                definicja.kwotaKod == "10PK(KD)" ||
                definicja.kwotaKod == "10PP(KD)")
            {
                // Each side's sign character picks the sign of all three amounts on that side, and
                // any character other than '+' negates. With wKwotaSchemat 100, znakWN '+' and
                // znakMA '-', the WN PLN amount is 100 and the MA PLN amount is -100.
                vDekretKwota.vDekretKwotaPLNWN = definicja.znakWN == '+' ? wKwotaSchemat : -wKwotaSchemat;
                vDekretKwota.vDekretKwotaWalWN = definicja.znakWN == '+' ? wKwotaWalSchemat : -wKwotaWalSchemat;
                vDekretKwota.vDekretKwotaWalRozlWN = definicja.znakWN == '+' ? wKwotaWalSchematRozl : -wKwotaWalSchematRozl;
                vDekretKwota.vDekretKwotaPLNMA = definicja.znakMA == '+' ? wKwotaSchemat : -wKwotaSchemat;
                vDekretKwota.vDekretKwotaWalMA = definicja.znakMA == '+' ? wKwotaWalSchemat : -wKwotaWalSchemat;
                vDekretKwota.vDekretKwotaWalRozlMA = definicja.znakMA == '+' ? wKwotaWalSchematRozl : -wKwotaWalSchematRozl;
                GenerujDekret(vDekretKwota, definicja, null);
            }
        }

        private void GeneratorOknoSchemat(FKSchematyDef definicja)
        {
            // Three codes share the register-based path, and a code not listed here generates
            // nothing.
            switch (definicja.kwotaAlg)
            {
                case "KW(NAG)":
                    OknoSchematKWNAG(definicja);
                    break;
                case "KW(POZ)":
                    foreach (DSWykonanieSchematow.KwotyRow kwot in dsSchemat.Kwoty)
                    {
                        // Rows with a null classification are skipped, and every row whose
                        // classification matches the definition's gets its own call, so several
                        // rows can yield several postings.
                        if (!kwot.IsSyKlasyfPozNull() && kwot.SyKlasyfPoz == definicja.syKlasyfPoz)
                        {
                            OknoSchematKWPOZ(definicja, kwot);
                        }
                    }
                    break;
                case "KW(STA)":
                    GeneratorOknoDokumentRDRejestruSK(definicja);
                    break;
                case "KW(DEK)":
                    GeneratorOknoDokumentRDRejestruSK(definicja);
                    break;
                case "KW(BEZ)":
                    GeneratorOknoDokumentRDRejestruSK(definicja);
                    break;

            }
        }

        internal void GetDataKontrolkaSchematy(DSWykonanieSchematow ds, string rejestry, Int32 okres, DateTime dtSp)
        {
            // The table is cleared first so rows from an earlier call do not remain beside the new
            // ones.
            ds.FKSchematyWykazCtrl.Clear();
            FKSchematyWykaz.DajSySchematuNzSchematuOkresOTabRdRejestru(ds, rejestry, okres, dtSp, "FKSchematyWykazCtrl");
        }

        internal void GetDataKontrolkaFKObEw(DSWykonanieSchematow ds)
        {
            ds.FKObEwHelp.Clear();
            // The period comes from the class's okres field rather than from a parameter.
            FKObEw.DajSySlowNzSlow(ds, okres.okresO, ds.FKObEwHelp.TableName);
        }

        /// <summary>
        /// Returns true when the first document header's drawing-up date lies within the
        /// definition's validity bounds, where a null date or a year before 1900 counts as no bound
        /// on the start side. The document data set must already hold a header row.
        /// </summary>
        public bool CheckDefinicja(FKSchematyDef definicja)
        {
            if (definicja.dataWaznOd != null && (Convert.ToDateTime(definicja.dataWaznOd).Year >= 1900))
            {
                if (definicja.dataWaznOd <= dsDowod.FKDowNag[0].DowodDtSporzadzenia)
                {
                    if (definicja.dataWaznDo != null && (Convert.ToDateTime(definicja.dataWaznDo).Year >= 1900))
                    {
                        if (definicja.dataWaznDo >= dsDowod.FKDowNag[0].DowodDtSporzadzenia)
                            return true;
                    }
                    else
                        return true;
                }
            }
            else if (definicja.dataWaznDo != null)
            {
                // When there is no usable start date, an end date with a year before 1900 lets the
                // definition pass.
                if (Convert.ToDateTime(definicja.dataWaznDo).Year >= 1900)
                {
                    if (definicja.dataWaznDo >= dsDowod.FKDowNag[0].DowodDtSporzadzenia)
                        return true;
                }
                else
                    return true;
            }
            else
                return true;
            // Reached only when a usable bound excludes the document date.
            return false;
        }
    }

    /// <summary>
    /// Carries transaction and settlement currency codes, their rates and conversion units.
    /// </summary>
    public class VDaneWalutowe
    {
        public string syWalTran;
        public DateTime? dataKursuTranKsiegi;
        public decimal? kursTranKsiegi;
        public int jednPrzelTran;
        public string syWalRozl;
        public decimal? kursTranRozl;
        public int jednPrzelRozl;

        public VDaneWalutowe(string syWalTran, DateTime? dataKursuTranKsiegi, decimal? kursTranKsiegi, int jednPrzelTran, string syWalRozl, decimal? kursTranRozl, int jednPrzelRozl)
        {
            this.syWalTran = syWalTran;
            this.dataKursuTranKsiegi = dataKursuTranKsiegi;
            this.kursTranKsiegi = kursTranKsiegi;
            this.jednPrzelTran = jednPrzelTran;
            this.syWalRozl = syWalRozl;
            this.kursTranRozl = kursTranRozl;
            this.jednPrzelRozl = jednPrzelRozl;

            // Only PLN gets today's date when no rate date is given; other currencies keep a null
            // date.
            if (dataKursuTranKsiegi == null && syWalTran == "PLN")
                this.dataKursuTranKsiegi = DateTime.Today;
        }
    } 
    
    /// <summary>
    /// Holds the PLN, currency and settlement-currency amounts for both sides, all starting at
    /// zero.
    /// </summary>
    public class VDekretKwota
    {
        public decimal vDekretKwotaPLNWN = 0;
        public decimal vDekretKwotaWalWN = 0;
        public decimal vDekretKwotaWalRozlWN = 0;

        public decimal vDekretKwotaPLNMA = 0;
        public decimal vDekretKwotaWalMA = 0;
        public decimal vDekretKwotaWalRozlMA = 0;
    }
}
