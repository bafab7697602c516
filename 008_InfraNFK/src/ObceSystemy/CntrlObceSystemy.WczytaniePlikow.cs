/*
 * Sorts the loader's file list by name pattern, hands each group to its importer, and reads VISION
 * purchase-invoice XML into the DSObceSystemy dataset. WczytajPliki goes through the groups in a
 * fixed order: IMPDOK, IMPWAL, IMPPOZ and IMPKTH text files, then FEPA CSV files, Excel, XML files
 * sorted by their root element, and last FAKTURY.DBF. Every importer shares the same dataset and
 * the error list taken from DaneWczytania, and handled paths are added to its loaded-files list.
 * For a 'table' XML whose last root child is incominginvoice,
 * Wczytaj_i_Dopisz_XML_VISION_Zakup_do_DS builds header, position and counterparty rows, then
 * passes the header's net and VAT amounts per rate to the position spreading routine.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.Globalization;

using Infra.XInfra;
using Infra.NFK;
using Infra.NFK.ObceSystemy;
using Infra.NFK.Pomocnicze;
using NettoVatBrutto =  Infra.NFK.Pomocnicze.NettoVatBrutto;
using Infra.Bezpieczenstwo;

namespace Infra.NFK.ObceSystemy
{
    /// <summary>
    /// Klasa do obsługi kontrolera wczytaj i zaksięguj 
    /// </summary>
    public partial class CntrlObceSystemy
  {

      /// <summary>
      /// Returns true only if every importer called reported success and at least one file was
      /// handled. przetworzone counts the files handed to an importer, with the whole DBF group
      /// counting as one, and it drives the 'no matching files' check at the end. The reporter gets
      /// one start call per non-empty group.
      /// </summary>
      private bool WczytajPliki(DaneWczytania dane, DSObceSystemy ds, XOkresy xokres, Infra.Standardy.IRaportPostepu reporter)
      {
            List<string> wszystkiePliki = dane.WszystkiePliki;
            List<string> wczytanePliki = dane.WczytanePliki;
            List<string> listBledneLinie = dane.BledneLinie;

            var przetworzone = 0;
            bool wynik = true;

            // Names are matched case-insensitively by upper-casing. Matches ending in .TXT come
            // before those ending in .DTA, so when a folder holds both forms the text files are
            // processed first.
            List<String> lista = wszystkiePliki.FindAll(el => (el.ToUpper().EndsWith("IMPDOK.TXT")))
                .Concat(wszystkiePliki.FindAll(el => (el.ToUpper().EndsWith("IMPDOK.DTA"))))
                .ToList();

            if ((lista != null) && (lista.Count > 0))
            {                
                reporter.RaportPoczatekPracy(lista.Count);
                foreach (string el in lista)
                {                 
                  przetworzone++;                  
                  reporter.RaportPostep(1);
                  
                  // The import call is the left operand, so it runs even after an earlier failure.
                  // Once any file fails, wynik stays false and no later file of any group is added
                  // to wczytanePliki.
                  wynik = (Wczytaj_i_Dopisz_DS_XIDOKDOD(el, ds, listBledneLinie, reporter) && wynik);

                  if (wynik)
                  {
                     wczytanePliki.Add(el);
                  }
                  
               }
            }

            // IMPWAL files use the same TXT-then-DTA selection and the same success rule as the
            // IMPDOK group. They run after IMPDOK and before IMPPOZ.
            lista = wszystkiePliki.FindAll(el => (el.ToUpper().EndsWith("IMPWAL.TXT")))
                .Concat(wszystkiePliki.FindAll(el => (el.ToUpper().EndsWith("IMPWAL.DTA"))))
                .ToList();

            if ((lista != null) && (lista.Count > 0))
            {
                reporter.RaportPoczatekPracy(lista.Count);
                foreach (string el in lista)
                {                 
                  przetworzone++;                  
                  reporter.RaportPostep(1);
                  
                  wynik = (Wczytaj_i_Dopisz_Walute_do_DS_XIDOKDOD(el, ds, listBledneLinie, reporter) && wynik);

                  if (wynik)
                  {
                     wczytanePliki.Add(el);
                  }
                  
               }
            }

            // IMPPOZ files are read after both header groups above.
            lista = wszystkiePliki.FindAll(el => (el.ToUpper().EndsWith("IMPPOZ.TXT")))
                .Concat(wszystkiePliki.FindAll(el => (el.ToUpper().EndsWith("IMPPOZ.DTA"))))
                .ToList();

            if ((lista != null) && (lista.Count > 0))
            {                
                reporter.RaportPoczatekPracy(lista.Count);
                foreach (string el in lista)
                {                 
                  przetworzone++;                  
                  reporter.RaportPostep(1);
                  
                  wynik = (Wczytaj_i_Dopisz_DS_XIPOZDOD(el, ds, listBledneLinie, reporter) && wynik);

                  if (wynik)
                  {
                     wczytanePliki.Add(el);
                  }
                  
               }
            }

            // IMPKTH files follow the same pattern and are the last of the text-file groups.
            lista = wszystkiePliki.FindAll(el => (el.ToUpper().EndsWith("IMPKTH.TXT")))
                .Concat(wszystkiePliki.FindAll(el => (el.ToUpper().EndsWith("IMPKTH.DTA"))))
                .ToList();

            if ((lista != null) && (lista.Count > 0))
            {
                reporter.RaportPoczatekPracy(lista.Count);
                foreach (string el in lista)
                {

                    przetworzone++;
                    reporter.RaportPostep(1);


                    wynik = (Wczytaj_i_Dopisz_DS_XSLKTHOBCY(el, ds, listBledneLinie, reporter) && wynik);



                    if (wynik)
                    {
                        wczytanePliki.Add(el);
                    }

                }
            }


            //import kontrahentów z FEPA
            lista = wszystkiePliki.FindAll(el => el.ToUpper().Contains("KONTRAH") &&  el.ToUpper().EndsWith(".CSV"));
            // This test uses Contains, not EndsWith, so KONTRAH may appear anywhere in the
            // upper-cased path. A new FEPA importer is built for every file.
            if ((lista != null) && (lista.Count > 0))
            {                
                reporter.RaportPoczatekPracy(lista.Count);
                foreach (string el in lista)
                {
                  przetworzone++;
                  reporter.RaportPostep(1);
                  // Unlike the other FEPA calls, the counterparty import gets no dataset or period
                  // object. It gets only the file, the error list and the reporter.
                  FEPA.Importer importer = new FEPA.Importer(this.upr, this, this.okres);

                  wynik = (importer.Wczytaj_i_Dopisz_Baza_XSLKTH_FEPA(el, listBledneLinie, reporter) && wynik);
                  
                  if (wynik)
                  {
                     wczytanePliki.Add(el);
                  }
                  
               }
            }


            // FAHEAD and FADETAIL files each get their own importer call, and both receive xokres.
            lista = wszystkiePliki.FindAll(el => (el.ToUpper().Contains("FAHEAD")) && (el.ToUpper().EndsWith(".CSV")));
            if ((lista != null) && (lista.Count > 0))
            {                
                reporter.RaportPoczatekPracy(lista.Count);
                foreach (string el in lista)
                {
                  przetworzone++;                  
                  reporter.RaportPostep(1);
                  FEPA.Importer importer = new FEPA.Importer(this.upr, this, this.okres);
                  
                  wynik = (importer.Wczytaj_i_Dopisz_DS_XIDOKDOD_FEPA(el, ds, listBledneLinie, xokres, reporter) && wynik);
                  
                  if (wynik)
                  {
                     wczytanePliki.Add(el);
                  }
                  
               }
            }

            lista = wszystkiePliki.FindAll(el => (el.ToUpper().Contains("FADETAIL")) && (el.ToUpper().EndsWith(".CSV")));
            if ((lista != null) && (lista.Count > 0))
            {               
                reporter.RaportPoczatekPracy(lista.Count);
                foreach (string el in lista)
                {
                  przetworzone++;                  
                  reporter.RaportPostep(1);
                  FEPA.Importer importer = new FEPA.Importer(this.upr, this, this.okres);
                                   
                  wynik = (importer.Wczytaj_i_Dopisz_DS_XIPOZDOD_FEPA(el, ds, listBledneLinie, xokres, reporter) && wynik);
                  
                  if (wynik)
                  {
                     wczytanePliki.Add(el);
                  }
                  
               }
            }

            // The PW and RW importers are built without okres, unlike FEPA.Importer, ImporterPZ
            // and ImporterWZ.
            lista = wszystkiePliki.FindAll(el => (el.ToUpper().Contains("PWHEAD")) && (el.ToUpper().EndsWith(".CSV")));
            if ((lista != null) && (lista.Count > 0))
            {                
                 reporter.RaportPoczatekPracy(lista.Count);
                foreach (string el in lista)
                {
                  przetworzone++;                  
                  reporter.RaportPostep(1);
                  FEPA.ImporterPW importer = new FEPA.ImporterPW(this.upr, this);

                  wynik = (importer.Wczytaj_i_Dopisz_DS_XIDOKDOD_FEPAPW(el, ds, listBledneLinie, xokres, reporter) && wynik);
                  
                  if (wynik)
                  {
                     wczytanePliki.Add(el);
                  }
                  
               }
            }

            lista = wszystkiePliki.FindAll(el => (el.ToUpper().Contains("PZHEAD")) && (el.ToUpper().EndsWith(".CSV")));
            if ((lista != null) && (lista.Count > 0))
            {
                // All PZDETAIL CSV files are gathered once, and the whole set goes to every PZHEAD
                // import, so pairing a header with its detail rows is left to the importer.
                var listaDetail = wszystkiePliki.FindAll(el => (el.ToUpper().Contains("PZDETAIL")) && (el.ToUpper().EndsWith(".CSV"))).ToArray();

                reporter.RaportPoczatekPracy(lista.Count);
                foreach (string el in lista)
                {
                  przetworzone++;                  
                  reporter.RaportPostep(1);
                  var importer = new FEPA.ImporterPZ(this.upr, this, this.okres);

                  wynik = (importer.Wczytaj_i_Dopisz_DS_XIDOKDOD_FEPAPZ(el, listaDetail, ds, listBledneLinie, xokres, reporter) && wynik);
                  
                  if (wynik)
                  {
                     wczytanePliki.Add(el);
                     // On success every detail path is recorded, once per successful header. With
                     // two PZHEAD files, the same detail paths end up in wczytanePliki twice.
                     wczytanePliki.AddRange(listaDetail);
                  }
                  
               }
            }

            lista = wszystkiePliki.FindAll(el => (el.ToUpper().Contains("RWHEAD")) && (el.ToUpper().EndsWith(".CSV")));
            if ((lista != null) && (lista.Count > 0))
            {                
                reporter.RaportPoczatekPracy(lista.Count);
                foreach (string el in lista)
                {
                  przetworzone++;
                  reporter.RaportPostep(1);
                  FEPA.ImporterRW importer = new FEPA.ImporterRW(this.upr, this);

                  wynik = (importer.Wczytaj_i_Dopisz_DS_XIDOKDOD_FEPARW(el, ds, listBledneLinie, xokres, reporter) && wynik);
                  
                  if (wynik)
                  {
                     wczytanePliki.Add(el);
                  }
                  
               }
            }

            lista = wszystkiePliki.FindAll(el => (el.ToUpper().Contains("MMHEAD")) && (el.ToUpper().EndsWith(".CSV")));
            if ((lista != null) && (lista.Count > 0))
            {
                // MM headers and details are paired the same way as PZ.
                var listaDetail = wszystkiePliki.FindAll(el => (el.ToUpper().Contains("MMDETAIL")) && (el.ToUpper().EndsWith(".CSV"))).ToArray();

                reporter.RaportPoczatekPracy(lista.Count);
                foreach (string el in lista)
                {
                  przetworzone++;                  
                  reporter.RaportPostep(1);
                  FEPA.ImporterMM importer = new FEPA.ImporterMM(this.upr, this);

                  wynik = (importer.Wczytaj_i_Dopisz_DS_XIDOKDOD_FEPAMM(el, listaDetail, ds, listBledneLinie, xokres, reporter) && wynik);

                  if (wynik)
                  {
                     wczytanePliki.Add(el);
                     wczytanePliki.AddRange(listaDetail);
                  }
                  
               }
            }

            lista = wszystkiePliki.FindAll(el => (el.ToUpper().Contains("WZHEAD")) && (el.ToUpper().EndsWith(".CSV")));
            if ((lista != null) && (lista.Count > 0))
            {
                // WZ follows the same header-plus-all-details pattern as PZ and MM.
                var listaDetail = wszystkiePliki.FindAll(el => (el.ToUpper().Contains("WZDETAIL")) && (el.ToUpper().EndsWith(".CSV"))).ToArray();

                reporter.RaportPoczatekPracy(lista.Count);
                foreach (string el in lista)
                {
                  przetworzone++;                  
                  reporter.RaportPostep(1);
                  FEPA.ImporterWZ importer = new FEPA.ImporterWZ(this.upr, this, this.okres);
                  
                  wynik = (importer.Wczytaj_i_Dopisz_DS_XIDOKDOD_FEPAWZ(el, listaDetail, ds, listBledneLinie, xokres, reporter) && wynik);
                  
                  if (wynik)
                  {
                     wczytanePliki.Add(el);
                     wczytanePliki.AddRange(listaDetail);
                  }
                  
               }
            }

            // The extension test has no dot, so any name ending in XLS or XLSX qualifies. XLS
            // alone would not match .XLSX, which is why both entries are needed.
            string[] ext = { "XLS", "XLSX" };
            lista = wszystkiePliki.FindAll(el => ((ext.Any(ex => el.ToUpper().EndsWith(ex)))));

            if ((lista != null) && (lista.Count > 0))
            {
                reporter.RaportPoczatekPracy(lista.Count);
                foreach (string el in lista)
                {                 
                  przetworzone++;                  
                  reporter.RaportPostep(1);
                  
                  wynik = (Wczytaj_i_Dopisz_EXCEL_do_DS_XIDOKDOD(el, ds, listBledneLinie, reporter) && wynik);

                  if (wynik)
                  {
                     wczytanePliki.Add(el);
                  }
                  
               }
            }

            // XMLe
            lista = wszystkiePliki.FindAll(el => ((el.ToUpper().EndsWith("XML"))));

            // rootElement is reset for each file but secondElement is not. That is harmless
            // because secondElement is read only when rootElement is 'table', and that requires a
            // load that also set it.
            string rootElement = "";
            string secondElement = string.Empty;
            if ((lista != null) && (lista.Count > 0))
            {                
                reporter.RaportPoczatekPracy(lista.Count);
                foreach (string el in lista)
                {
                  // XML paths already recorded as loaded are skipped entirely: no progress step,
                  // no count.
                  if (!wczytanePliki.Contains(el))
                  {
                     reporter.RaportPostep(1);
                     rootElement = "";
                     string kmsftXmlDocType = null;
                     // Any load or parse failure is swallowed. rootElement stays empty, no case
                     // matches, and the file is neither counted nor reported as an error.
                     try
                     {
                           XmlDocument xmlDoc = new XmlDocument();
                           xmlDoc.Load(el);
                           rootElement = xmlDoc.DocumentElement.LocalName.ToLowerInvariant();
                           // The second-level name comes from the root's last child, lower-cased.
                           // Only the 'table' branch uses it.
                           secondElement = xmlDoc.DocumentElement.LastChild.Name.ToLowerInvariant();

                        // This XPath finds an attribute named RodzajDokumentu anywhere in the
                        // document, whatever its namespace. Its presence alone moves a 'dokumenty'
                        // file from the KAMSOFT reader to the XIDokDodXML_INFRA importer.
                        var kmsftDocType = xmlDoc.SelectSingleNode("//@*[local-name()='RodzajDokumentu']");
                        if (kmsftDocType != null)
                        {
                            kmsftXmlDocType = kmsftDocType.InnerText;
                        }
                     }
                     catch
                     {
                     }

                     // Roots other than the three below fall through with no action, so such a
                     // file is neither counted nor added.
                     switch (rootElement)
                     {
                        case "dok2dok":
                           przetworzone++;
                           wynik = (Wczytaj_i_Dopisz_XML_RESET_do_DS_XIDOKDOD(el, ds, listBledneLinie, reporter) && wynik);
                                                    
                           if (wynik)
                           {
                              wczytanePliki.Add(el);
                           }
                           break;
                        case "dokumenty":
                                if (kmsftXmlDocType == null)
                                {
                                    przetworzone++;
                                    wynik = (Wczytaj_i_Dopisz_XML_KAMSOFT_do_DS_XIDOKDOD(el, ds, listBledneLinie, reporter) && wynik);

                                    if (wynik)
                                    {
                                        wczytanePliki.Add(el);
                                    }
                                }
                                else
                                {
                                    przetworzone++;
                                    // A fresh importer is built per file, with upr, this
                                    // controller and okres, as for the FEPA invoices.
                                    XIDokDodXML_INFRA.Importer importer = new XIDokDodXML_INFRA.Importer(this.upr, this, this.okres);
                                    wynik = (importer.Wczytaj_i_Dopisz_XIDokDodXML_INFRA(el, ds, listBledneLinie, reporter) && wynik);

                                    if (wynik)
                                    {
                                        wczytanePliki.Add(el);
                                    }
                                }
                                break;
                        case "table":
                           przetworzone++;

                            // A VISION table whose last root child is anything other than
                            // incominginvoice goes to the sales reader.
                            if (secondElement == "incominginvoice")
                            {
                                // Like the other branches, this result is combined with wynik,
                                // so an earlier failure is kept.
                                wynik = (Wczytaj_i_Dopisz_XML_VISION_Zakup_do_DS(el, ds, listBledneLinie, reporter) && wynik);
                            }
                            else
                            {
                                wynik = (Wczytaj_i_Dopisz_XML_VISION_Sprzedaz_do_DS(el, ds, listBledneLinie, reporter) && wynik);
                            }
                             
                           if (wynik)
                           {
                              wczytanePliki.Add(el);
                           }
                           break;
                                                 
                     }
                  }
               }
            }

            // Every FAKTURY.DBF path is marked as loaded and as multi-load before the import runs.
            // The import outcome does not change wynik.
            lista = wszystkiePliki.FindAll(el => ((el.ToUpper().EndsWith("FAKTURY.DBF"))));
            if ((lista != null) && (lista.Count > 0))
            {
                wczytanePliki.AddRange(lista);
                dane.PlikiWielokrotnegoWczytania.AddRange(lista);
                PriteRex.Importer importer = new PriteRex.Importer();
                // Only the folder of the first match is passed, together with the fixed arguments
                // S and '1'. Whatever strings the importer returns are appended to the error list,
                // and the whole group adds one to przetworzone.
                string[] wynik_lista = importer.WczytajDane(new FileInfo(lista[0]).DirectoryName, "S", '1', ds, reporter);
                listBledneLinie.AddRange(wynik_lista);
                przetworzone++;
            }

            //jezeli nie wczytano nic, to również przerywamy dalsze przetwarzanie
            if (przetworzone == 0)
            {
                // Reached when no group matched any file, or when every matching XML was skipped
                // or had an unknown root. A false result here overrides a true wynik.
                wynik = false;
                listBledneLinie.Add("Brak plików spełniających warunki");
            }

            return wynik;
            
      }



     /// <summary>
     /// For each IncomingInvoice row, adds one XIDokDoD header and one XIPozDoD row per Item child
     /// to ds, plus one XSlKthObcy counterparty when its key is new. An error while building rows
     /// shows a message box titled with cel and returns false. Rows already added for earlier
     /// invoices in the file stay in ds.
     /// </summary>
     private bool Wczytaj_i_Dopisz_XML_VISION_Zakup_do_DS(string plik, DSObceSystemy ds, List<string> listBledneLinie, Infra.Standardy.IRaportPostepu reporter)
      {
            bool wynik = true;
            string cel = string.Empty;

            DSfaktury_FenleRaZ ds_schem = new DSfaktury_FenleRaZ();
            try
            {
                // Both the schema and the data are read from plik itself. On failure the exception
                // message goes to listBledneLinie and the method returns before any row is built.
                ds_schem.ReadXmlSchema(plik);
                ds_schem.ReadXml(plik);
            }
            catch (Exception ex)
            {
                listBledneLinie.Add(ex.Message);
                return false;
            }


            // cel names the current item for the error box: the invoice number while building
            // rows, then the company name during the counterparty step.
            cel = string.Empty;
            //odczyt i wstawianie przez operacje na DataRow
            try
            {
                // The using block disposes the IncomingInvoice table after all invoices are read.
                using (DataTable dt = ds_schem.IncomingInvoice)
                {
                    foreach (DSfaktury_FenleRaZ.IncomingInvoiceRow faktura in dt.Rows)
                    {
                        bool korekta = false;
                        // The header row is created detached here. It is added to ds only after
                        // all its positions, once the last-item correction has been applied.
                        DSObceSystemy.XIDokDoDRow i_rowDokDod = ds.XIDokDoD.NewXIDokDoDRow();
                        DSObceSystemy.XIPozDoDRow i_rowPozDod = null;

                        cel = faktura.r_number;

                        i_rowDokDod.RodzajDokumentow = "Z";
                        // export_type sets NrSystemu: COUNTRY and any unknown value give 1, EU
                        // gives 2, EXPORT gives 3. Any NrSystemu other than 1 later fills the
                        // currency fields.
                        switch (faktura.export_type.ToString())
                        {
                            case "COUNTRY":
                                i_rowDokDod.NrSystemu = "1";
                                break;
                            case "EU":
                                i_rowDokDod.NrSystemu = "2";
                                break;
                            case "EXPORT":
                                i_rowDokDod.NrSystemu = "3";
                                break;
                            default:
                                i_rowDokDod.NrSystemu = "1";
                                break;
                        }
                        i_rowDokDod.Info1 = "FV";

                        // For EU invoices only, the first item's synthetische_sachkonto sets
                        // Info1: 212 gives FV2, anything else gives FV. An invoice with no items
                        // throws inside the try and keeps FV.
                        if (i_rowDokDod.NrSystemu == "2")
                        {
                            try
                            {
                                var item = (DSfaktury_FenleRaZ.ItemRow)faktura.GetChildRows("IncomingInvoice_Item")[0]; //tylko pierwsza pozycja
                                i_rowDokDod.Info1 = item.synthetische_sachkonto.Trim() == "212" ? "FV2" : "FV";
                            }
                            catch { }
                        }

                        i_rowDokDod.Info2 = "";
                        i_rowDokDod.Info3 = "";
                        i_rowDokDod.Info4 = "";
                        i_rowDokDod.Info5 = "";
                        i_rowDokDod.Info6 = "";

                        // NrDokumentu and NrPary both take Left(15) of r_number. Positions are
                        // later matched to the header on NrDokumentu, so invoices that share those
                        // first 15 characters share a key.
                        i_rowDokDod.NrDokumentu = faktura.r_number.Left(15);
                        // Dates are parsed with the current culture. A parse error here reaches
                        // the outer catch and stops the rest of the file.
                        i_rowDokDod.DataWystawienia = DateTime.Parse(faktura.receipt_date);
                        i_rowDokDod.DataSprzedazyWplywu = DateTime.Parse(faktura.incoming_date);

                        // A missing netto_days counts as 14, so the due date becomes the issue
                        // date plus 14 days. A non-numeric value leaves TerminZaplaty null instead
                        // of failing.
                        var c = string.IsNullOrEmpty(faktura.netto_days) ? "14" : faktura.netto_days; // jako ze w pliku nieobecny termin (netto_days) termin platnosci ustawiamy na 14 dni

                        try
                        {
                           i_rowDokDod.TerminZaplaty = i_rowDokDod.DataWystawienia.AddDays(double.Parse(c));
                        }
                        catch 
                        {
                           i_rowDokDod.SetTerminZaplatyNull();
                        }

                        // The key is the NIP without dashes, for example 123-456-78-90 becomes
                        // 1234567890. With no NIP it falls back to the upper-cased company name,
                        // cut by Left(35) and then stripped of spaces, so ABC SP Z O O becomes
                        // ABCSPZOO.
                        string NIP = faktura.nip.Trim().Replace("-", "");
                        // gdy nip jest pusty to wstaw nazwę kontrahenta (dalej obcięty do 35 znaków) jakie klucz (usunięte spacje spacje)
                        if (string.IsNullOrEmpty(NIP)) NIP = faktura.company_name1.ToUpper().Trim();
                        NIP = NIP.Left(35);
                        i_rowDokDod.KluczGlowny= NIP.Replace(" ", "");
                        
                        
                        i_rowDokDod.NrPary = faktura.r_number.Left(15);
                        // Tresc joins up to seven characters of supplier_id with PL removed, the
                        // label chosen by korekta, and the invoice number, then keeps the first 30
                        // characters.
                        i_rowDokDod.Tresc = (faktura.supplier_id.Replace("PL", "").Left(7) + " - "
                            + (korekta ? "KOREKTA " : "Faktura VAT ")
                            + faktura.r_number).Left(30);

                        i_rowDokDod.Rok = (short)i_rowDokDod.DataWystawienia.Year;
                        i_rowDokDod.CzyZaksFK = false;
    
                        // KwotaBrutto sums the two mandantor gross totals. For each rate, VAT is
                        // gross minus net: net 100.00 and gross 123.00 give Vat1 23.00.
                        i_rowDokDod.KwotaBrutto = ParseDecimal(faktura.total_gross_mandantor_vat0) +
                            ParseDecimal(faktura.total_gross_mandantor_vat23);

                        // VAT inna niż 0
                        i_rowDokDod.Netto1 = ParseDecimal(faktura.netto_total_vat23);
                        i_rowDokDod.Vat1 = ParseDecimal(faktura.total_gross_vat23) -
                            ParseDecimal(faktura.netto_total_vat23);
                        i_rowDokDod.ProcVAT1 = 23;

                        // VAT 0
                        i_rowDokDod.Netto2 = ParseDecimal(faktura.netto_total_vat0);
                        i_rowDokDod.Vat2 = ParseDecimal(faktura.total_gross_vat0) -
                            ParseDecimal(faktura.netto_total_vat0);
                        i_rowDokDod.ProcVAT2 = 0;

                        // jeżeli dokument ma walute inna niż PLN 
                        // musza być również ustawione pola numeryczne dla waluty
                        if (i_rowDokDod.NrSystemu != "1")
                        {
                            i_rowDokDod.SyWal = faktura.currency;
                            i_rowDokDod.KwotaBruttoWal = ParseDecimal(faktura.netto_total_vat0) +
                                ParseDecimal(faktura.netto_total_vat23);
                            // NIP is reused as a scratch string here. The rate text gets its comma
                            // turned into a dot and is cut to six characters before an en-US
                            // parse, so 4,312345 becomes 4.3123. After this line NIP no longer
                            // holds the key, which was already stored in KluczGlowny.
                            NIP = faktura.exchange_rate.ToString().Replace(",",".").Left(6);
                            i_rowDokDod.Kurs = decimal.Parse(NIP, CultureInfo.GetCultureInfo("EN-us"));
                        }


                        // itcount lets the loop recognise the last item, where the rounding
                        // correction is applied.
                        var itcount = faktura.GetChildRows("IncomingInvoice_Item").Length;
                        decimal kwotabruttomandatorpoz = 0;
                        var poz = 0;

                        var listapozdod = new List<DSObceSystemy.XIPozDoDRow>();
                        foreach (DSfaktury_FenleRaZ.ItemRow pozycja in faktura.GetChildRows("IncomingInvoice_Item"))
                        {
                            poz++;
                            // Each position copies the header's key fields, and LpPozDok numbers
                            // the positions 1, 2, 3 and so on in item order.
                            i_rowPozDod = ds.XIPozDoD.NewXIPozDoDRow();

                            i_rowPozDod.RodzajDokumentow = i_rowDokDod.RodzajDokumentow;
                            i_rowPozDod.NrSystemu = i_rowDokDod.NrSystemu;
                            i_rowPozDod.NrDokumentu = i_rowDokDod.NrDokumentu;
                            i_rowPozDod.Info1 = i_rowDokDod.Info1;
                            i_rowPozDod.Info2 = i_rowDokDod.Info2;
                            i_rowPozDod.Info3 = i_rowDokDod.Info3;
                            i_rowPozDod.LpPozDok = poz;
                            i_rowPozDod.Rok = i_rowDokDod.Rok;
                    
                            // Kwota1 is the item's mandantor amount and Kwota11 the rate as a
                            // fraction. Kwota2 is the VAT rounded half away from zero and Kwota3
                            // the sum: 100.05 at 23 gives 23.0115, rounded to 23.01, so Kwota3 is
                            // 123.06.
                            i_rowPozDod.Kwota1 = ParseDecimal(pozycja.price_total_mandantor);
                            kwotabruttomandatorpoz = kwotabruttomandatorpoz + i_rowPozDod.Kwota1;              
                            i_rowPozDod.Kwota11 = (decimal)(pozycja.vat_percent.ToInt()) / 100;
                            i_rowPozDod.Kwota2 = Math.Round((i_rowPozDod.Kwota1 * i_rowPozDod.Kwota11), 2, MidpointRounding.AwayFromZero);
                            i_rowPozDod.Kwota3 = i_rowPozDod.Kwota1 + i_rowPozDod.Kwota2;
                        
                            i_rowPozDod.ProcVat = DajProcVat(pozycja.vat_percent);

                            // The VAT code is the first XTabVat entry with the same ProcVat that
                            // is flagged PozAktywnaSprzedaz. When there is none, the code is an
                            // empty string.
                            var kodyVat = from xv in ds.XTabVat
                                            where xv.ProcVat == i_rowPozDod.ProcVat && xv.PozAktywnaSprzedaz == true
                                            select xv.PozVat;

                            i_rowPozDod.PozVat = kodyVat.Count() > 0 ? kodyVat.FirstOrDefault() : "";
                            

                            if (poz == itcount)
                            {
                                //korekta w walucie jednolica z walutą we wszystkich pozycjach
                                if (i_rowDokDod.NrSystemu != "1")
                                {
                                    //dla waluty korekta ma sie brać z niezaokrągleń z pozycji,bo w xml są dane w walucie
                                    i_rowDokDod.Netto1 = kwotabruttomandatorpoz;
                                    // With foreign currency, Netto1 becomes the item sum and Vat1
                                    // the rest of KwotaBrutto. The difference checked below is
                                    // then zero, so the last item keeps its amount.
                                    i_rowDokDod.Vat1 = i_rowDokDod.KwotaBrutto - i_rowDokDod.Netto1;
                                }
                                   
                                //- korekta walutowa, rozrzut oraz korekta różnic zaokrągleń na ostatnią pozycję
                                //- sprawdzamy czy ostatnia pozycja nie ma korekty i czy nie jest korygowana wtedy celem zablokowania wystąpienia krasnego wymiaru
                                //na danej pozycji (funkcja WyliczZaokragleniaWartosciVatIBruttoWarunkowoNetto)
                                    if (Math.Abs(kwotabruttomandatorpoz - i_rowDokDod.Netto1) < 3) //różnice zaokrągleń mogą być do 3 PLN
                                    {
                                        // A gap under 3 is moved onto the last item: Netto1 100.00
                                        // against an item sum of 99.98 adds 0.02 to its Kwota1.
                                        // Kwota2 and Kwota3 keep the values computed before this
                                        // adjustment.
                                        i_rowPozDod.Kwota1 = (i_rowPozDod.Kwota1 + (i_rowDokDod.Netto1 - kwotabruttomandatorpoz));
                                    }
                                    else 
                                    {
                                         poz = poz + 1; //wymuszamy wyjście z edycji na pozycji
                                    }
                                
                            }
                           
                            // Indeks is set only when category_id is present.
                            if (pozycja.category_id != null)
                            {
                              i_rowPozDod.Indeks = pozycja.category_id;
                            }

                            // local_name is split by SplitWordWise(15). The first piece goes to
                            // Tresc1 and the second, cut to 13, to Tresc2. With a single piece,
                            // Tresc2 holds pos padded on the left with '-' to two characters, so 5
                            // becomes -5.
                            string[] tr = pozycja.local_name.Trim().SplitWordWise(15);
                            i_rowPozDod.Tresc1 = tr.Length > 0 ? tr[0] : "";

                            i_rowPozDod.Tresc2 = tr.Length > 1 ? tr[1].Left(13) : (pozycja.pos.Trim().PadLeft(2, '-') ?? "");
                        
                            //jeżeli trzeba zaksięgować pozycje od razu w FK
                            i_rowPozDod.CzyZaksFK = false;
                            // Kwota4 to Kwota10 are set to zero. Only Kwota1 to Kwota3 and Kwota11
                            // carry item data.
                            i_rowPozDod.Kwota4 = decimal.Zero;
                            i_rowPozDod.Kwota5 = decimal.Zero;
                            i_rowPozDod.Kwota6 = decimal.Zero;
                            i_rowPozDod.Kwota7 = decimal.Zero;
                            i_rowPozDod.Kwota8 = decimal.Zero;
                            i_rowPozDod.Kwota9 = decimal.Zero;
                            i_rowPozDod.Kwota10 = decimal.Zero;

                            // Positions enter ds before their header row does.
                            ds.XIPozDoD.AddXIPozDoDRow(i_rowPozDod);
                        }

                        ds.XIDokDoD.AddXIDokDoDRow(i_rowDokDod);

                        //na podstawie nagłówka dokumentu wyliczamy rozrzut kwot na pozcyje
                        listapozdod = ds.XIPozDoD.Where(w =>
                                                w.RodzajDokumentow == i_rowDokDod.RodzajDokumentow
                                                && w.NrSystemu == i_rowDokDod.NrSystemu
                                                && w.NrDokumentu == i_rowDokDod.NrDokumentu
                            ).ToList();

                        //wyliczamy wskazane % VAT oraz kwoty netto i vat
                        Dictionary<short, NettoVatBrutto> pobraneProcVAT = DajProcVatIKwotyNettoVat(i_rowDokDod);

                        //wyliczamy rozrzut kwot netto i vat na pozycje dokumentu oraz korektę zaokrągleń na ostatnią pozycje
                        foreach (short key in pobraneProcVAT.Keys)
                        {
                            // listapozdod holds every XIPozDoD row in ds with the header's
                            // RodzajDokumentow, NrSystemu and NrDokumentu, so positions added
                            // earlier under the same key are included. For each rate, the header's
                            // net and VAT are passed with that list to the spreading and rounding
                            // routine.
                            NettoVatBrutto wartosci = pobraneProcVAT[key];
                            WyliczZaokragleniaWartosciVatIBruttoWarunkowoNetto(key, wartosci.Netto, wartosci.Vat, listapozdod, true, false);
                        }


                        //przygotowanie danych do nowego kontrahenta z zakupu( do dokumentu sprzedaży nie dodajemy nowego kontrahenta)
                        cel = faktura.company_name1;

                        // Counterparties are looked up under analytic type KA and the header key.
                        // CzyJestKontrahent also fills NrKontrahenta, which is not used further
                        // here.
                        string NrKontrahenta = string.Empty;
                        string SyKto = "KA";
                        string klucz = string.Empty;
                        if (!string.IsNullOrWhiteSpace(i_rowDokDod.KluczGlowny))
                        {
                            klucz = i_rowDokDod.KluczGlowny.Trim();
                        }

                        if (!CzyJestKontrahent(SyKto?.Trim(), klucz?.Trim(), ds, ref NrKontrahenta))
                        {

                            // A new counterparty row is added only when the lookup finds none, and
                            // it uses the same key stored in KluczGlowny.
                            DSObceSystemy.XSlKthObcyRow row_Kontr = ds.XSlKthObcy.NewXSlKthObcyRow();
                            row_Kontr.RdAnalityk = SyKto?.Trim();
                            row_Kontr.AnalitykaKlucz = klucz?.Trim();

                            // The full name is company_name1 and company_name2 joined by a space
                            // and split into 35-character parts. An 80-character name gives Nazwa1
                            // characters 1 to 35, Nazwa2 36 to 70 and Nazwa3 71 to 80, and
                            // anything past 105 characters is dropped.
                            NIP = string.Join(" ", new string[] { faktura.company_name1?.Trim(), faktura.company_name2?.Trim() });

                            row_Kontr.NazwaSkr = faktura.company_name1.ToUpper().Left(30).Trim();
                            row_Kontr.Nazwa1 = NIP.Left(35).Trim();
                            row_Kontr.Nazwa2 = NIP.Length > 35 ? NIP.Substring(35).Left(35).Trim() : "";
                            row_Kontr.Nazwa3 = NIP.Length > 70 ? NIP.Substring(70).Left(35).Trim() : "";

                            if (faktura.nip != null)
                            {
                                // Double dashes are collapsed, then only digits and dashes are
                                // kept, so PL 123-45--67 becomes 123-45-67. A null nip leaves the
                                // NIP column unset.
                                NIP = faktura.nip?.Trim().Replace("--", "-");
                                if (NIP.Length > 0)
                                {
                                    string NIP2 = new string(NIP.Where(z => Char.IsDigit(z) || z == '-').ToArray());
                                    row_Kontr.NIP = NIP2?.Trim();
                                }
                            }
                            row_Kontr.Regon = "";

                            row_Kontr.Miejscowosc = faktura.city.ToUpper().Trim();
                            row_Kontr.KodPocztowy = faktura.postcode?.Trim();
                            row_Kontr.Ulica = faktura.streetname.ToUpper().Trim();
                            row_Kontr.Telefon = "";
                            // SyKraj takes the first two characters of country.
                            row_Kontr.SyKraj = faktura.country.Left(2).Trim();
                            row_Kontr.Email = "";

                            ds.XSlKthObcy.AddXSlKthObcyRow(row_Kontr);
                        }

                    }
                }

                
            }
            catch(Exception e)
            {

                // Any exception stops the remaining invoices in the file. The user sees it in a
                // dialog rather than in listBledneLinie.
                MessageBox.Show(e.Message, "Wystąpił błąd (Dokument) - " + cel, MessageBoxButtons.OK, MessageBoxIcon.Error);
                wynik = false;
            }

            return wynik;
        } // XML VISION Zakupy

    }
}
