/*
 * Posts calculated late-payment interest as type 'O', system '1' entries for the month of a
 * closing date. Ksieguj first deletes earlier unposted interest entries for the same dInfo1 and
 * interest parameter. If a posted batch exists, it asks the user and then deletes that batch's
 * accounting proof, entries and headers. It then builds one entry per non-zero interest row from
 * the decree selection and from the settlement selection, inserts them one by one while folding
 * key collisions into existing rows, and finally calls the external-systems handler for the month
 * with code "O1". The DataSet variable is reused for each query, so every step reads only its own
 * result.
 */
using System;
using System.Collections.Generic;
using Infra.Standardy;
using System.Data;
using Infralib;
using Infra.XInfra;
using System.Windows.Forms;
using Infra.Formy;
using System.Data.SqlClient;
using System.Linq;
using Infra.NFK.ObceSystemy;

namespace Infra.NFK.Pisma
{
    #region CntrlKalkulatorOdsetek
    public partial class CntrlKalkulatorOdsetek
    {

        /// <summary>
        /// Old entries are deleted before the new ones are inserted because of how the merge at the
        /// end works. Without that order, an insert that collides with a stale unposted row would
        /// add the new amount onto the old one. Either selection may be null and is then skipped.
        /// With both null, the method only clears old entries and calls the final handler, unless
        /// the user answers No.
        /// </summary>
        public void Ksieguj(string dInfo1, DSWyborRDekret dsRd, DSWyborRozliczenia dsRo, DateTime dataDo)
        {
            int id = 1;
            string typOdsetek;
            // The text parameter "100Odsetki" of the firm's current period is the info2 filter for
            // both queries below. New entries instead take info2 from each row's rate type.
            string odsetkiKpKwarFK = FKParGlob.DajObiekt(CntrlXOkresy.DajOkresFirmy().okresO, "100Odsetki").tekstParam;

            var ds = new DataSet();
            //Skasować poprzednie odsetki automatyczne, które nie zostały zaksięgowane
            { 
                // The false argument selects entries not yet posted to FK, matched on the year and
                // date of dataDo and on dInfo1.
                XIDokDoD.DajWszystkoRokRodzajDokumentowNrSystemuCzyZaksiegowaneInfo1Info2DataWystawienia(
                    dataDo.Year, 'O', '1', dInfo1, odsetkiKpKwarFK, dataDo, false, ds);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    XIDokDoD dok = XIDokDoD.DataRow2XIDokDoD(row);
                    // Each row gets the current time and operator before Usun, so the delete runs
                    // with those values set on the object.
                    dok.dataCzas = DateTime.Now;
                    dok.oper = upr.Login;
                    dok.Usun();
                }
            }
            //============================================================================================

            //Raportowanie zaksięgowanych odsetek
            {
                ds = new DataSet();
                // The same query with true returns the entries already posted. If it returns none,
                // the whole step is skipped.
                XIDokDoD.DajWszystkoRokRodzajDokumentowNrSystemuCzyZaksiegowaneInfo1Info2DataWystawienia(
                    dataDo.Year, 'O', '1', dInfo1, odsetkiKpKwarFK, dataDo, true, ds);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    string nrDowodu = "";
                    // Only the first non-blank proof number is used, and the loop stops there.
                    // Proof numbers on later rows are not compared.
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        XIDokDoD dok = XIDokDoD.DataRow2XIDokDoD(row);
                        if (!dok.nrDowodu.IsNullOrWhiteSpace())
                        {
                            nrDowodu = dok.nrDowodu;
                            break;
                        }
                    }
                    // The proof header is looked up in the current period's okresO for the year
                    // and month of dataDo. If none is found, the posted entries stay in place and
                    // the new entries are added beside them.
                    FKDowNag dowod = FKDowNag.DajObiekt(okres.okresO, dataDo.Year, dataDo.Month, nrDowodu);
                    if (dowod != null)
                    {
                        // Answering No returns at once. The unposted entries deleted above stay
                        // deleted and nothing new is written.
                        if (OknaDialogowe.QuestionSzablon("Odsetki są już zaksięgowane w dowodzie nr " + nrDowodu +
                            ". Czy usunąć ten dowód i zaksięgować odsetki ponownie?", "Uwaga") == DialogResult.No)
                        {
                            return;
                        }
                        dowod.oper = upr.Login;
                        dowod.dataCzas = DateTime.Now;
                        WprowadzanieDokumentow.ObslugaDowodow.CntrlObslugaDowodow obslugaDowodow =
                            new WprowadzanieDokumentow.ObslugaDowodow.CntrlObslugaDowodow(upr, okres);
                        // The proof is removed first, then the posted entries and their headers.
                        // All of them are stamped with the current operator and time.
                        obslugaDowodow.UsunDowod(dowod, true, true, false, true, true);

                        //Dopisz Usuniety
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            XIDokDoD dok = XIDokDoD.DataRow2XIDokDoD(row);
                            dok.dataCzas = DateTime.Now;
                            dok.oper = upr.Login;
                            dok.Usun();
                        }
                        //===========

                        ds = new DataSet();
                        // "O1" joins the 'O' type and '1' system used for the entries. Headers
                        // matching the year, dataDo and the proof number are deleted.
                        XIDokNagDoD.DajWszystkoRokSyDokumentuDokDtWysDowodNr(dataDo.Year, "O1", dataDo, nrDowodu, ds);
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            XIDokNagDoD nag = XIDokNagDoD.DataRow2XIDokNagDoD(row);
                            nag.dataCzas = DateTime.Now;
                            nag.oper = upr.Login;
                            nag.Usun();
                        }
                    }
                }
            }
            //=============================================================================

            List<XIDokDoD> lista = new List<XIDokDoD>();
            // Only decree rows with non-zero interest produce an entry. Negative amounts pass this
            // filter.
            if (dsRd != null)
                foreach (DSWyborRDekret.FKRDekretyRow row in dsRd.FKRDekrety.Where(r=>r.Odsetki != 0.0M))
                {
                    // opis becomes the document number. Four characters of dInfo1, a two-digit
                    // year, a two-digit month and a bar take nine characters, leaving 21 for the
                    // document number, so the key fits the 30-character cut before insert. For
                    // dataDo = 2024-02-29 the middle part is "2402|".
                    string opis = dInfo1.Left(4); //rok i brak miesiąca, bo to ta sama partia 02/2024, 12/2023 = 122023
                    opis += (dataDo.Year.ToString()).Right(2);
                    opis += dataDo.Month.ToString().PadLeft(2,'0');
                    opis += '|';
                    // Rows whose settlement type starts with 'R' use DowodNr1, and the others use
                    // the decree document number. An empty SyRozrachTran makes the [0] index
                    // throw.
                    if (row.SyRozrachTran[0] == 'R')
                    {
                        opis += row.DowodNr1.Left(21); //Pozostaw 9 dla rozchodu (RW)
                    }
                    else
                    {
                        opis += row.DekretDokNr.Left(21);
                    }
                    // DowodNr is appended after the 21-character part and survives only as far as
                    // the 30-character cut allows. With a nine-character prefix and a 21-character
                    // number, none of it remains in nrDokumentu.
                    opis += row.DowodNr;
                
                    // The rate type goes to info2 and the parent account to info3. Both are part
                    // of the ten-field key used for merging.
                    typOdsetek = row.RodzStawki;
                    // The interest goes into both kwotaBrutto and kwotaBruttoWal, in PLN with a
                    // conversion factor of 1. kurs takes id, which stays 1. All three dates are
                    // dataDo. An empty nrDowodu and czyZaksFK = false leave the entry unposted, so
                    // the first query finds it on the next run.
                    XIDokDoD pozycjaDoDok = new XIDokDoD
                    {
                        rok = dataDo.Year,
                        rodzajDokumentow = 'O',
                        nrSystemu = '1',
                        czyZaksFK = false,
                        info1 = dInfo1,
                        info2 = typOdsetek,
                        info3 = row.KontoParent,
                        info4 = "",
                        info5 = "",
                        info6 = "",
                        nrDokumentu = opis,
                        dataWystawienia = dataDo,
                        dataSprzedazyWplywu = dataDo,
                        terminZaplaty = dataDo,
                        analityka = row.Analityka,
                        kluczGlowny = "",
                        nrPary = row.NrPary,
                        tresc = "Przypis odsetek do " + dataDo.ToShortDateString(),
                        kwotaBrutto = row.Odsetki,
                        bankKursu = "",
                        dataCzas = DateTime.Now,
                        dataKsiegowa = null,
                        dataKursu = null,
                        dataObVATNalezny = null,
                        dataObVATNaliczony = null,
                        dataPrzekroczGranicy = null,
                        dataWplywu = null,
                        kontoMA = "",
                        kontoWN = "",
                        kurs = id,
                        kwota1 = 0.0M,
                        kwota2 = 0.0M,
                        kwota3 = 0.0M,
                        kwota4 = 0.0M,
                        kwota5 = 0.0M,
                        kwota6 = 0.0M,
                        kwota7 = 0.0M,
                        kwota8 = 0.0M,
                        kwota9 = 0.0M,
                        kwotaBruttoWal = row.Odsetki,
                        netto1 = 0.0M,
                        netto2 = 0.0M,
                        netto3 = 0.0M,
                        netto4 = 0.0M,
                        netto5 = 0.0M,
                        netto6 = 0.0M,
                        netto7 = 0.0M,
                        netto8 = 0.0M,
                        netto9 = 0.0M,
                        nrDowodu = "",
                        nrPartiiFK = 1,
                        oper = upr.Login,
                        procVAT1 = 0,
                        procVAT2 = 0,
                        procVAT3 = 0,
                        procVAT4 = 0,
                        procVAT5 = 0,
                        procVAT6 = 0,
                        procVAT7 = 0,
                        procVAT8 = 0,
                        procVAT9 = 0,
                        przelicznikKursu = 1,
                        syFunKwVAT = "",
                        syRejestru = "",
                        syWal = "PLN",
                        trescDod = opis + " " + row.DowodNr,
                        typDokumentuVat = "",
                        vat1 = 0.0M,
                        vat2 = 0.0M,
                        vat3 = 0.0M,
                        vat4 = 0.0M,
                        vat5 = 0.0M,
                        vat6 = 0.0M,
                        vat7 = 0.0M,
                        vat8 = 0.0M,
                        vat9 = 0.0M,
                        wyekspDoTekstu = 0
                    };
                    lista.Add(pozycjaDoDok);
                }
 
            // Settlement rows are built the same way from their own columns, with OdsetkiP as the
            // amount. Nothing is appended after the 21-character part, so the settlement's proof
            // number appears only in trescDod.
            if(dsRo != null)
                foreach (DSWyborRozliczenia.FKRDekretyRozliczeniaRow row in dsRo.FKRDekretyRozliczenia.Where(r => r.OdsetkiP != 0.0M))
                {
                    string opis = dInfo1.Left(4); //rok i brak miesiąca, bo to ta sama partia 02/2024, 12/2023 = 122023
                    opis += (dataDo.Year.ToString()).Right(2);
                    opis += dataDo.Month.ToString().PadLeft(2,'0');
                    opis += '|';
                    // The same 'R' test, here on RozrachTran1, chooses DowodNrRozl over
                    // NrDokPodst.
                    if (row.RozrachTran1[0] == 'R')
                    {
                        opis += row.DowodNrRozl.Left(21); //Pozostaw 9 dla rozchodu (RW)
                    }
                    else
                    {
                        opis += row.NrDokPodst.Left(21);
                    }
                    typOdsetek = row.RodzajOdsetek;
                    XIDokDoD pozycjaDoDok = new XIDokDoD
                    {
                        rok = dataDo.Year,
                        rodzajDokumentow = 'O',
                        nrSystemu = '1',
                        czyZaksFK = false,
                        info1 = dInfo1,
                        info2 = typOdsetek,
                        info3 = row.KontoNadrzedne,
                        info4 = "",
                        info5 = "",
                        info6 = "",
                        nrDokumentu = opis,
                        dataWystawienia = dataDo,
                        dataSprzedazyWplywu = dataDo,
                        terminZaplaty = dataDo,
                        analityka = row.Analityka,
                        kluczGlowny = "",
                        nrPary = row.NrPary1,
                        tresc = "Przypis odsetek do " + dataDo.ToShortDateString(),
                        kwotaBrutto = row.OdsetkiP,
                        bankKursu = "",
                        dataCzas = DateTime.Now,
                        dataKsiegowa = null,
                        dataKursu = null,
                        dataObVATNalezny = null,
                        dataObVATNaliczony = null,
                        dataPrzekroczGranicy = null,
                        dataWplywu = null,
                        kontoMA = "",
                        kontoWN = "",
                        kurs = id,
                        kwota1 = 0.0M,
                        kwota2 = 0.0M,
                        kwota3 = 0.0M,
                        kwota4 = 0.0M,
                        kwota5 = 0.0M,
                        kwota6 = 0.0M,
                        kwota7 = 0.0M,
                        kwota8 = 0.0M,
                        kwota9 = 0.0M,
                        kwotaBruttoWal = row.OdsetkiP,
                        netto1 = 0.0M,
                        netto2 = 0.0M,
                        netto3 = 0.0M,
                        netto4 = 0.0M,
                        netto5 = 0.0M,
                        netto6 = 0.0M,
                        netto7 = 0.0M,
                        netto8 = 0.0M,
                        netto9 = 0.0M,
                        nrDowodu = "",
                        nrPartiiFK = 1,
                        oper = upr.Login,
                        procVAT1 = 0,
                        procVAT2 = 0,
                        procVAT3 = 0,
                        procVAT4 = 0,
                        procVAT5 = 0,
                        procVAT6 = 0,
                        procVAT7 = 0,
                        procVAT8 = 0,
                        procVAT9 = 0,
                        przelicznikKursu = 1,
                        syFunKwVAT = "",
                        syRejestru = "",
                        syWal = "PLN",
                        trescDod = opis + " " + row.DowodNrRozl,
                        typDokumentuVat = "",
                        vat1 = 0.0M,
                        vat2 = 0.0M,
                        vat3 = 0.0M,
                        vat4 = 0.0M,
                        vat5 = 0.0M,
                        vat6 = 0.0M,
                        vat7 = 0.0M,
                        vat8 = 0.0M,
                        vat9 = 0.0M,
                        wyekspDoTekstu = 0
                    };
                    lista.Add(pozycjaDoDok);
                }

            // Each entry is inserted on its own. When an insert throws and a row with the same ten
            // key fields already exists, the amounts are added to that row. Settlements that
            // produce the same key therefore merge into one entry, not a second one. Any other
            // insert failure is rethrown.
            foreach (XIDokDoD row in lista)
            {
                try
                {
                    // The number is cut on the object itself before Dopisz. The existence check
                    // and lookup in the catch therefore use the same 30-character value that was
                    // inserted.
                    row.nrDokumentu = row.nrDokumentu.Left(30);
                    row.Dopisz();
                }
                catch (Exception)
                {
                    // This checks the ten key fields. kluczGlowny is empty for every entry built
                    // here.
                    if (XIDokDoD.CzyIstnieje(row.rok, 
                        row.rodzajDokumentow, 
                        row.nrSystemu, 
                        row.czyZaksFK, 
                        row.info1, 
                        row.info2, 
                        row.info3, 
                        row.nrDokumentu, 
                        row.analityka, 
                        row.kluczGlowny))
                    {
                        XIDokDoD istniejaca = XIDokDoD.DajObiekt(
                            row.rok,
                            row.rodzajDokumentow,
                            row.nrSystemu,
                            row.czyZaksFK,
                            row.info1,
                            row.info2,
                            row.info3,
                            row.nrDokumentu,
                            row.analityka,
                            row.kluczGlowny);
                        if (istniejaca != null)
                        {
                            // Example: an existing row holding 12.50 and a colliding new entry
                            // with 3.20 give 15.70 in both gross fields. The other fields of the
                            // new entry are dropped.
                            istniejaca.kwotaBrutto = istniejaca.kwotaBrutto + row.kwotaBrutto;
                            istniejaca.kwotaBruttoWal = istniejaca.kwotaBruttoWal + row.kwotaBruttoWal;
                            istniejaca.Modyfikuj();
                        }
                    }
                    else
                    {
                        // Rethrowing ends the method. Entries inserted earlier in the loop stay in
                        // place and the final handler is not called.
                        throw;
                    }
                }
            }
            // This runs only after every entry has been inserted or merged. It is called for
            // dataDo's month and year, with "O1" and true.
            CntrlObceSystemy.DajUchwyt(upr, okres).FKDokObce_DoDekretacji_View(dataDo.Month, dataDo.Year, "O1", true);
        }
    }
    #endregion

}
