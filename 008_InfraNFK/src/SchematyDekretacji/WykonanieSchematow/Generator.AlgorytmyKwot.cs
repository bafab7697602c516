/*
 * Turns a posting-schema definition into decree lines for the document window, choosing how the
 * amount is obtained from the definition's kwotaAlg code. The per-document-kind dispatchers handle
 * KW(NAG) and KW(POZ) with their own kind-specific methods. They hand KW(STA), KW(DEK) and KW(BEZ)
 * to GeneratorOknoDokumentRDRejestruSK, which is also the generic path. The amount calculators
 * return a VDekretKwota holding signed PLN and currency amounts for the WN and MA sides, and the
 * SK dispatcher passes it to GenerujDekret when a PLN side is non-zero, or always for KW(BEZ).
 * State shared across calls lives in class fields such as naglowek, dsDowod, oknoDokument,
 * nrPozKsStart and the cached naglowekWaluta.
 */
using System.Collections.Generic;
using Infra.NFK.WprowadzanieDokumentow;

namespace Infra.NFK.SchematyDekretacji.WykonanieSchematow
{
    /// <summary>
    /// Odpowiada za wykonanie schematów dekretacji i wygenerowanie wierszy dekretu
    /// </summary>
    public partial class Generator
    {
        #region Generator : Okno Dokument
        /// <summary>
        /// Zakłada się że zawsze dotyczy tego samego rodzaju dokumentu czyli RD*/RN*/RK*/IU/IT
        /// </summary>
        private void GeneratorOknoDokumentRDRejestruIU(FKSchematyDef definicja)
        {
            // A kwotaAlg value not matched by any case generates nothing. KW(STA), KW(DEK) and
            // KW(BEZ) do not depend on the document kind, so they reuse the SK path.
            switch (definicja.kwotaAlg)
            {
                case "KW(NAG)":
                    OknoDokumentIUKWNAG(definicja); ;
                    break;
                case "KW(POZ)":
                    // KW(POZ) posts once per position whose SyKlasyfPoz equals the definition's
                    // syKlasyfPoz. The IsSyKlasyfPozNull test comes first so that a null
                    // classification is skipped rather than read from the typed row.
                    foreach (Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu.FKDokPozRow row in DajWszystkiePozycje())
                    {
                        if (!row.IsSyKlasyfPozNull() && row.SyKlasyfPoz == definicja.syKlasyfPoz)
                        {
                            OknoDokumentIUKWPOZ(definicja, FKDokPoz.DataRow2FKDokPoz(row));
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

        private void GeneratorOknoDokumentRDRejestruWN(FKSchematyDef definicja)
        {
            // Same dispatch as the IU variant, but the KW(NAG) and KW(POZ) amounts are produced by
            // the WN-specific methods.
            switch (definicja.kwotaAlg)
            {
                case "KW(NAG)":
                    OknoDokumentWNKWNAG(definicja);
                    break;
                case "KW(POZ)":
                    // Only positions whose non-null classification matches the definition are
                    // converted to FKDokPoz and posted.
                    foreach (Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu.FKDokPozRow row in DajWszystkiePozycje())
                    {
                        if (!row.IsSyKlasyfPozNull() && row.SyKlasyfPoz == definicja.syKlasyfPoz)
                        {
                            OknoDokumentWNKWPOZ(definicja, FKDokPoz.DataRow2FKDokPoz(row));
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

        private void GeneratorOknoDokumentRDRejestruIT(FKSchematyDef definicja)
        {
            // Same dispatch as the IU variant, with the IT-specific methods for KW(NAG) and
            // KW(POZ).
            switch (definicja.kwotaAlg)
            {
                case "KW(NAG)":
                    OknoDokumentITKWNAG(definicja);
                    break;
                case "KW(POZ)":
                    foreach (Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu.FKDokPozRow row in DajWszystkiePozycje())
                    {
                        if (!row.IsSyKlasyfPozNull() && row.SyKlasyfPoz == definicja.syKlasyfPoz)
                        {
                            OknoDokumentITKWPOZ(definicja, FKDokPoz.DataRow2FKDokPoz(row));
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

        private void GeneratorOknoDokumentRDRejestruDNNUETSUWD(FKSchematyDef definicja)
        {
            // Unlike the other kinds, KW(POZ) here posts only positions that also have a currency
            // record.
            switch (definicja.kwotaAlg)
            {
                case "KW(NAG)":
                    OknoDokumentDNNUETSUWDKWNAG(definicja);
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
                case "KW(POZ)":
                    {
                        foreach (Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu.FKDokPozRow row in DajWszystkiePozycje())
                        {
                            // Every row is converted and its currency record looked up before the
                            // classification test, so this work is also done for positions that
                            // are later skipped.
                            FKDokPoz pozycja = FKDokPoz.DataRow2FKDokPoz(row);
                            FKDokPozWaluta pozWaluta=DajFKDokPozWaluta(pozycja);
                            // A position without a currency record is skipped even when its
                            // classification matches; the found record is passed on together with
                            // the position.
                            if (pozWaluta!=null)
                            {
                                if (!row.IsSyKlasyfPozNull() && row.SyKlasyfPoz == definicja.syKlasyfPoz)
                                {
                                    OknoDokumentDNNUETSUWDKWPOZ(definicja, pozycja, pozWaluta);
                                }
                            }
                        }
                    }
                    break;
            }
        }

        private void GeneratorOknoDokumentRDRejestruSK(FKSchematyDef definicja)
        {
            // One VDekretKwota is created up front; the NAG and POZ cases replace it with the
            // calculator's result, and KW(DEK) fills this instance.
            VDekretKwota vDekretKwota = null;
            vDekretKwota = new VDekretKwota();
            switch (definicja.kwotaAlg)
            {
                case "KW(NAG)":
                    vDekretKwota = OknoDokumentSKKWNAG(definicja);
                    // A null result means the calculator found nothing to post, for example a zero
                    // VAT or netto sum for the definition's pozVat.
                    if (vDekretKwota != null)
                    {
                        // Both PLN sides equal to zero means no decree. Currency amounts are not
                        // checked, so a line with only a currency amount is not posted.
                        if (vDekretKwota.vDekretKwotaPLNWN != 0 || vDekretKwota.vDekretKwotaPLNMA != 0)
                            GenerujDekret(vDekretKwota, definicja, (FKDokPoz)null);
                    }
                    break;
                case "KW(POZ)":
                    {
                        // nrPozKsStart is a shared counter of booking position numbers. It is
                        // saved here and restored after the loop, so the next definition starts
                        // from the same number.
                        short num = nrPozKsStart;
                        foreach (Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu.FKDokPozRow row in DajWszystkiePozycje())
                        {
                            // Positions with a null classification, or one different from the
                            // definition's, are not posted.
                            if (!row.IsSyKlasyfPozNull() && definicja.syKlasyfPoz == row.SyKlasyfPoz)
                            {
                                FKDokPoz pozycja = FKDokPoz.DataRow2FKDokPoz(row);
                                vDekretKwota = OknoDokumentSKKWPOZ(definicja, pozycja);
                                if (vDekretKwota != null)
                                {
                                    if ((vDekretKwota.vDekretKwotaPLNWN != 0 || vDekretKwota.vDekretKwotaPLNMA != 0))
                                    {
                                        GenerujDekret(vDekretKwota, definicja, pozycja);
                                    // When the schema does not sum per account (czySumaKonto
                                    // false), each generated entry moves to the next position
                                    // number. With summing, every entry in the loop uses the same
                                    // nrPozKsStart. czySumaKonto must have a value, since .Value
                                    // is read.
                                    if (schemat.czySumaKonto.Value==false)
                                        nrPozKsStart++;
                                    }
                                }
                            }
                        }
                        nrPozKsStart = num;
                    }
                    break;
                case "KW(STA)":
                    vDekretKwota = new VDekretKwota();
                    // The constant amount is signed per side. For example, kwotaStala 100 with
                    // znakWN '+' and znakMA '-' gives WN 100 and MA -100. kwotaStala must have a
                    // value.
                    vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? definicja.kwotaStala.Value : -definicja.kwotaStala.Value;
                    vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? definicja.kwotaStala.Value : -definicja.kwotaStala.Value;
                    if (vDekretKwota != null)
                    {
                        if (vDekretKwota.vDekretKwotaPLNWN != 0 || vDekretKwota.vDekretKwotaPLNMA != 0)
                            GenerujDekret(vDekretKwota, definicja, (FKDokPoz)null);
                    }
                    break;
                case "KW(DEK)":
                    {
                        Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu.FKDekretyRow row = null;
                        // The referenced decree is looked up by its composite key. In the document
                        // window the period and document number come from naglowek, otherwise from
                        // okresSchemat and the first FKDowNag row. kwotaZPozycji and kwotaZDekretu
                        // select the position and decree numbers and are cast to short.
                        if (oknoDokument)
                        {
                            row = dsDowod.FKDekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu((short)naglowek.okresO.Value, (short)naglowek.rok.Value, (short)naglowek.mies.Value, naglowek.dowodNr, (short)definicja.kwotaZPozycji.Value, (short)definicja.kwotaZDekretu.Value);
                        }
                        else
                        {
                            row = dsDowod.FKDekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu((short)okresSchemat.okresO, (short)okresSchemat.rok, (short)okresSchemat.mies, dsDowod.FKDowNag[0].DowodNr, (short)definicja.kwotaZPozycji.Value, (short)definicja.kwotaZDekretu.Value);
                        }
                        // One side of the referenced decree, chosen by kwotaZStrony, is copied to
                        // both new sides, each with its own sign. For example, DekretKwotaMA 50
                        // with kwotaZStrony "MA", znakWN '-' and znakMA '+' gives WN -50 and MA
                        // 50. If the row is missing or the side is neither "WN" nor "MA", the
                        // amounts stay as the constructor set them.
                        if (row != null && definicja.kwotaZStrony == "WN")
                        {
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? row.DekretKwotaWN : -row.DekretKwotaWN;
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? row.DekretKwotaWN : -row.DekretKwotaWN;
                        }
                        else if (row != null && definicja.kwotaZStrony == "MA")
                        {
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? row.DekretKwotaMA : -row.DekretKwotaMA;
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? row.DekretKwotaMA : -row.DekretKwotaMA;
                        }
                        if (vDekretKwota != null)
                        {
                            if (vDekretKwota.vDekretKwotaPLNWN != 0 || vDekretKwota.vDekretKwotaPLNMA != 0)
                                GenerujDekret(vDekretKwota, definicja, (FKDokPoz)null);
                        }
                    }
                    break;
                case "KW(BEZ)":
                    vDekretKwota = new VDekretKwota();
                    vDekretKwota.vDekretKwotaPLNWN = 0;
                    vDekretKwota.vDekretKwotaPLNMA = 0;
                    // KW(BEZ) calls GenerujDekret without the non-zero check, so a zero-amount
                    // line is produced for every such definition.
                    GenerujDekret(vDekretKwota, definicja, (FKDokPoz)null);
                    break;
            }
        }


        /// <summary>
        /// Generuje wiersz dekretu dla okna dokumentu dla formaty dokumentu Razem + Pozycja
        /// </summary>
        private VDekretKwota OknoDokumentSKKWPOZ(FKSchematyDef definicja, FKDokPoz pozycja)
        {
            // The result starts as a fresh VDekretKwota, so a kwotaKod not listed returns it as
            // the constructor left it. A missing position amount counts as zero through
            // GetValueOrDefault.
            VDekretKwota vDekretKwota = new VDekretKwota();
            switch (definicja.kwotaKod)
            {
                case "10SK(B)": //Pozycja brutto
                    // For example, kwotaPozBrutto 123.45 with znakWN '+' and znakMA '-' gives WN
                    // 123.45 and MA -123.45. Only the PLN sides are set for positions.
                    vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? pozycja.kwotaPozBrutto.GetValueOrDefault() : -pozycja.kwotaPozBrutto.GetValueOrDefault();
                    vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? pozycja.kwotaPozBrutto.GetValueOrDefault() : -pozycja.kwotaPozBrutto.GetValueOrDefault();
                    break;
                case "20SK(VOG)": //suma Vat * pozycje 
                    vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? pozycja.kwotaPozVat.GetValueOrDefault() : -pozycja.kwotaPozVat.GetValueOrDefault();
                    vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? pozycja.kwotaPozVat.GetValueOrDefault() : -pozycja.kwotaPozVat.GetValueOrDefault(); ;
                    break;
                case "30SK(V)": //suma Vat * pozycje w zależności od pozVat
                    // A position with a different VAT rate returns null, which the caller treats
                    // as nothing to post.
                    if (definicja.pozVat == pozycja.pozVat)
                    {
                        vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? pozycja.kwotaPozVat.GetValueOrDefault() : -pozycja.kwotaPozVat.GetValueOrDefault();
                        vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? pozycja.kwotaPozVat.GetValueOrDefault() : -pozycja.kwotaPozVat.GetValueOrDefault();
                    }
                    else
                        vDekretKwota = null;
                    break;
                case "40SK(NOG)": //suma Netto * pozycje 
                    vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? pozycja.kwotaPozNetto.GetValueOrDefault() : -pozycja.kwotaPozNetto.GetValueOrDefault();
                    vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? pozycja.kwotaPozNetto.GetValueOrDefault() : -pozycja.kwotaPozNetto.GetValueOrDefault();
                    break;
                case "50SK(N)": //suma Netto * pozycje w zależności od pozVat
                    // Netto counterpart of 30SK(V): only positions whose pozVat matches the
                    // definition's contribute, and any other position yields null.
                    if (definicja.pozVat == pozycja.pozVat)
                    {
                        vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? pozycja.kwotaPozNetto.GetValueOrDefault() : -pozycja.kwotaPozNetto.GetValueOrDefault();
                        vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? pozycja.kwotaPozNetto.GetValueOrDefault() : -pozycja.kwotaPozNetto.GetValueOrDefault(); ;
                    }
                    else
                        vDekretKwota = null;
                    break;
            }
            return vDekretKwota;
        }

        /// <summary>
        /// Generuje wiersz dekretu dla okna dokumentu dla formaty dokumentu Razem
        /// W przypadku głównej kwoty w okienku dokumentu trzeba uzwględnić czynnik waluty
        /// </summary>
        private VDekretKwota OknoDokumentSKKWNAG(FKSchematyDef definicja)
        {
            // Header-level amounts: 10SK(B) takes the document total, and the other codes sum the
            // positions through the DajSuma helpers.
            VDekretKwota vDekretKwota = new VDekretKwota();
            switch (definicja.kwotaKod)
            {
                case "10SK(B)":
                    // In the document window the PLN amount is the header's dokKwotaTranKsiegiPln,
                    // and the currency transaction and settlement amounts come from the header
                    // currency row when one exists. Outside the window the precomputed
                    // wKwotaSchemat, wKwotaWalSchemat and wKwotaWalSchematRozl fields supply all
                    // three.
                    if (oknoDokument)
                    {
                        vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? naglowek.dokKwotaTranKsiegiPln.Value : -naglowek.dokKwotaTranKsiegiPln.Value;
                        vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? naglowek.dokKwotaTranKsiegiPln.Value : -naglowek.dokKwotaTranKsiegiPln.Value;
                        FKDokNagWaluta fKDokNagWaluta = DajFKDokNagWaluta();
                        // Without a header currency row, only the PLN sides are set.
                        if (fKDokNagWaluta != null)
                        {
                            vDekretKwota.vDekretKwotaWalWN = (definicja.znakWN == '+') ? fKDokNagWaluta.dokKwotaWalTran.Value : -fKDokNagWaluta.dokKwotaWalTran.Value;
                            vDekretKwota.vDekretKwotaWalRozlWN = (definicja.znakWN == '+') ? fKDokNagWaluta.dokKwotaWalRozl.Value : -fKDokNagWaluta.dokKwotaWalRozl.Value;
                            vDekretKwota.vDekretKwotaWalMA = (definicja.znakMA == '+') ? fKDokNagWaluta.dokKwotaWalTran.Value : -fKDokNagWaluta.dokKwotaWalTran.Value;
                            vDekretKwota.vDekretKwotaWalRozlMA = (definicja.znakMA == '+') ? fKDokNagWaluta.dokKwotaWalRozl.Value : -fKDokNagWaluta.dokKwotaWalRozl.Value;
                        }
                    }
                    else
                    {
                        vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? wKwotaSchemat : -wKwotaSchemat;
                        vDekretKwota.vDekretKwotaWalWN = (definicja.znakWN == '+') ? wKwotaWalSchemat : -wKwotaWalSchemat;
                        vDekretKwota.vDekretKwotaWalRozlWN = (definicja.znakWN == '+') ? wKwotaWalSchematRozl : -wKwotaWalSchematRozl;
                        vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? wKwotaSchemat : -wKwotaSchemat;
                        vDekretKwota.vDekretKwotaWalMA = (definicja.znakMA == '+') ? wKwotaWalSchemat : -wKwotaWalSchemat;
                        vDekretKwota.vDekretKwotaWalRozlMA = (definicja.znakMA == '+') ? wKwotaWalSchematRozl : -wKwotaWalSchematRozl;
                    }
                    break;
                case "20SK(VOG)": //suma Vat * pozycje 
                    // DajSumaKwotVat is called separately for each side, and only the PLN sides
                    // are filled.
                    vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? DajSumaKwotVat() : -DajSumaKwotVat();
                    vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? DajSumaKwotVat() : -DajSumaKwotVat();
                    break;
                case "30SK(V)": //suma Vat * pozycje w zależności od pozVat
                    {
                        decimal sumaVatDlaPozVat = DajSumaKwotVatPozVat(definicja.pozVat);
                        // A zero VAT sum for the definition's pozVat returns null, so the caller
                        // posts nothing for that rate.
                        if (sumaVatDlaPozVat != 0)
                        {
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? sumaVatDlaPozVat : -sumaVatDlaPozVat;
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? sumaVatDlaPozVat : -sumaVatDlaPozVat;
                        }
                        else
                            vDekretKwota = null;
                    }
                    break;
                case "40SK(NOG)":
                    vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? DajSumaKwotNetto() : -DajSumaKwotNetto();
                    vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? DajSumaKwotNetto() : -DajSumaKwotNetto();
                    // The currency netto sides are filled only when positions carry currency
                    // (vPozWaluta) and vJakLiczycVat is 'N'. Otherwise they stay at their
                    // constructor values.
                    if (vPozWaluta && vJakLiczycVat == 'N')
                    {
                        vDekretKwota.vDekretKwotaWalWN = (definicja.znakWN == '+') ? DajSumaKwotNettoWal() : -DajSumaKwotNettoWal();
                        vDekretKwota.vDekretKwotaWalMA = (definicja.znakMA == '+') ? DajSumaKwotNettoWal() : -DajSumaKwotNettoWal();
                    }
                    break;
                case "50SK(N)":
                    {
                        decimal sumaNettoDlaPozVat = DajSumaKwotNettoDlaPozVat(definicja.pozVat);
                        // As with VAT, a zero netto sum for the definition's pozVat returns null
                        // instead of a zero-amount result.
                        if (sumaNettoDlaPozVat != 0)
                        {
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? sumaNettoDlaPozVat : -sumaNettoDlaPozVat;
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? sumaNettoDlaPozVat : -sumaNettoDlaPozVat;
                        }
                        else
                            vDekretKwota = null;
                    }
                    break;
            }
            return vDekretKwota;
        }


        #endregion

        #region Generator : Pomocnicze
        /// <summary>
        /// Lazily loads the header currency row by the header's composite key and caches it in
        /// naglowekWaluta. If no row exists the field stays null, so the lookup is repeated on each
        /// call. Once found, the cached value is returned without checking it against the current
        /// naglowek.
        /// </summary>
        private FKDokNagWaluta DajFKDokNagWaluta() //dostęp w ramach waluty
        {
            if (naglowekWaluta == null)
            {
                Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu.FKDokNagWalutaRow row = dsDowod.FKDokNagWaluta.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO.Value, (short)naglowek.rok.Value, (short)naglowek.mies.Value, naglowek.dowodNr, (short)naglowek.dokLp.Value);
                if (row != null)
                    naglowekWaluta = FKDokNagWaluta.DataRow2FKDokNagWaluta(row);
            }
            return naglowekWaluta;
        }

        /// <summary>
        /// Sums KwotaPozVatR over the positions of the current header row. A null or empty filter
        /// includes every position; otherwise only positions whose PozEwVat equals the filter
        /// count. The header row must exist in dsDowod.FKDokNag, because the lookup result is used
        /// without a null check.
        /// </summary>
        private decimal DajSumaKwotVatR(string filtrPozEwVat)
        {
            decimal sumaVAT = 0;
            Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu.FKDokNagRow indexrow = null;
            indexrow = dsDowod.FKDokNag.FindByOkresORokMiesDowodNrDokLp((short)naglowek.okresO.Value, (short)naglowek.rok.Value, (short)naglowek.mies.Value, naglowek.dowodNr, (short)naglowek.dokLp.Value);
            foreach (Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.DSFKObslugaDowodu.FKDokPozRow row in indexrow.GetFKDokPozRows())
            {
                // && binds tighter than ||, so a position is included when there is no filter, or
                // when its PozEwVat is non-null and equal to the filter.
                if (string.IsNullOrEmpty(filtrPozEwVat) || !row.IsPozEwVatNull() && row.PozEwVat == filtrPozEwVat)
                {
                    sumaVAT += row.KwotaPozVatR;
                }
            }


            // When no position matches, the sum stays 0.
            return sumaVAT;
        }

        #endregion
    }
}
