/*
 * Lets the user pull incoming invoices from KSeF into an in-memory DSKSeF dataset, review them,
 * and then write them on for posting. btnFetch_Click gets the export through KseferyConnector and
 * passes each invoice XML to KSeFExtractorFA3. It then adds the resulting header, supplier and
 * lines through the TryAdd methods, which skip rows whose key is already in the dataset. Choosing
 * a header filters the line grid and loads the invoice PDF from GetPDFFile into the viewer.
 * btnKsieguj_Click writes headers, then suppliers, then lines through each object's Dopisz. Every
 * handler relies on the upr and okres fields set by the two-argument constructor.
 */
using Infra.Automaty;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.XInfra.Properties;
using C1.Win.C1FlexGrid;
using C1.Win.C1TrueDBGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Windows.Forms;

namespace Infra.XInfra.KSeF
{
    public partial class FrmKsefFakturyPrzychodzace : Form
    {
        /// <summary>
        /// User rights object used for database access, the KSeF connector and the Oper stamp on
        /// new rows; it stays null when the form is built with the parameterless constructor.
        /// </summary>
        Uprawnienia upr;
        /// <summary>
        /// Accounting period whose okresO is passed to the setup inserts and to the extractor; it
        /// is also null after the parameterless constructor.
        /// </summary>
        XOkresy okres;
        public FrmKsefFakturyPrzychodzace()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to this() so the designer controls exist before ExtendForm sees the form. The
        /// form is extended only when a period is supplied.
        /// </summary>
        public FrmKsefFakturyPrzychodzace(Uprawnienia upr, XOkresy okres) : this()
        {
            this.upr = upr;
            this.okres = okres;
            if (okres != null)
            {
                CntrlXOkresy.ExtendForm(this, okres, false);
            }
        }

        /// <summary>
        /// Runs a fixed series of inserts of setup rows for the current period, each in its own try
        /// with the exception dropped, so a failing insert never stops the ones after it. It
        /// dereferences both upr and okres, so it needs the two-argument constructor.
        /// </summary>
        void CheckKsefInserts()
        {
            DostepBd db = upr.DajDostepBd();
            // The array passed with each statement carries okres.okresO for the @0 placeholder,
            // together with DbType.Int32 and 4.
            try { db.PolBezW("insert into FKFormatyNumDok values (@0, 'DOW', 'XXXX-99999', 'KSEF', 15, 'INFRA', '2026-02-01', 'INFRA', '2026-02-01')", new object[] { okres.okresO, DbType.Int32, 4 }); } catch { }
            try { db.PolBezW("insert into FKSchematyWykaz values(@0, 'KSEF', 'ZK', 'KSEF', 0, '', null, null, 'ZO', 1, 'TR-S(NAG)', '', '', 'INFRA', '2026-02-01', 'INFRA', '2026-02-01')", new object[] { okres.okresO, DbType.Int32, 4 }); } catch { }
            try { db.PolBezW("insert into FKRejestry values(@0, 'ZK', 'KSEF', 'Z', 'KSEF', 0, null, 'A', null, 'ZDtDostWpl', 0, 1, 'A', 'KSEF', 'A', 'R', 'XXXX-99999', null, 'DOW', '', 1, 'Z', 'KSEF', null, '23%', '', 'INFRA', '2026-02-01', 'INFRA', '2026-02-01')", new object[] { okres.okresO, DbType.Int32, 4 }); } catch { }
            try { db.PolBezW("insert into XIDokObceGrupy values(@0, 'K', 1, '2026-01-01', 'KSEF', '', 'ZK', 'KSEF', 0, 0, '', 0, 0, 2, 1, '', null, 0, 'KA', 0, '', 'W', 'S', 'INFRA', '2026-02-01')", new object[] { okres.okresO, DbType.Int32, 4 }); } catch { }
            try { db.PolBezW("insert into XIDokObceRejestrySchematy values(@0, 'K', 1, '2026-01-01', 'NABYWCA', 'VAT', '', 'KSEF', 'KSEF', 'INFRA', '2026-02-01')", new object[] { okres.okresO, DbType.Int32, 4 }); } catch { }
            try { db.PolBezW("insert into XIDokObceKwoty values(@0, 'K', 1, '2026-01-01', 'P', 1, 'Netto', '40ZK(NOG)', '', null, 'INFRA', '2026-02-01')", new object[] { okres.okresO, DbType.Int32, 4 }); } catch { }
            try { db.PolBezW("insert into XIDokObceKwoty values(@0, 'K', 1, '2026-01-01', 'P', 2, 'Vat', '20ZK(VOG)', '', null, 'INFRA', '2026-02-01')", new object[] { okres.okresO, DbType.Int32, 4 }); } catch { }
            try { db.PolBezW("insert into XTPKOpis values(@0, 0, null, '000', 'KSEF', 'KSEF', '000', '', 0, 0, 'P', 'NN', 'WM', 'B', 'P', 0, '', 1, 'R', 0, '', 'INFRA', '2026-02-01', '','INFRA', '2026-02-01')", new object[] { okres.okresO, DbType.Int32, 4 }); } catch { }
            try { db.PolBezW("insert into XTPKOpis values(@0, 1, 'KA', '000-KA', 'KSEF', 'KSEF', '000', 'KA', -1, 1, 'P', 'NN', 'WM', 'B', 'P', 0, '', 1, 'R', 0, '', 'INFRA', '2026-02-01', '', 'INFRA', '2026-02-01')", new object[] { okres.okresO, DbType.Int32, 4 }); } catch { }
            try { db.PolBezW("insert into FKTPKDefinicjaKonta values(@0, '000', 0, 'L', 1, 'KA', 'N', 7, '9999999', 'INFRA', '2026-02-01', 'INFRA', '2026-02-01')", new object[] { okres.okresO, DbType.Int32, 4 }); } catch { }
            try { db.PolBezW("insert into FKSchematyDef values(@0, 'KSEF', 1, 1, 'ZK', null, null, 0, 'KW(NAG)', null, '10Z(P)', '', null, '10ZK(B)', 'Brutto', 0, 100, 0, 0, '', null, null, null, null, null, null, '+', 'K(DEF)', null, '000-KA', null, 0, '', 'Z nagłówka dokumentu', 'INFRA', '2026-02-01', 'INFRA', '2026-02-01')", new object[] { okres.okresO, DbType.Int32, 4 }); } catch { }
            try { db.PolBezW("insert into FKSchematyDefKont values(@0, 'KSEF', 1, 1, 0, 'ZK', null, null, null, null, null, null, '000', 'KSEF', 'KA', null, 'INFRA', '2026-02-01', 'INFRA', '2026-02-01')", new object[] { okres.okresO, DbType.Int32, 4 }); } catch { }
            try { db.PolBezW("insert into FKSchematyDefKont values(@0, 'KSEF', 1, 1, 1, 'ZK', null, null, null, null, null, 'A-ZNAK', 'KA   ', 'Kontrahenci', null, null, 'INFRA', '2026-02-01', 'INFRA', '2026-02-01')", new object[] { okres.okresO, DbType.Int32, 4 }); } catch { }
        }
        private void btnFetch_Click(object sender, EventArgs e)
        {
            try
            {
                // Both fields are needed: upr for the connector and okres for the company data and
                // the extractor.
                if (upr == null || okres == null)
                {
                    MessageBox.Show("Brak informacji o użytkowniku lub okresie obrachunkowym.", "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The company NIP for the period is passed to the extractor with every invoice, so
                // nothing is fetched without it.
                XFirmaCechy firmaCechy = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
                string ksefNip = firmaCechy != null ? firmaCechy.nIP : null;
                if (string.IsNullOrWhiteSpace(ksefNip))
                {
                    MessageBox.Show("Nie znaleziono NIP-u firmy dla bieżącego okresu.", "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                KseferyConnector connector = new KseferyConnector(upr);
                KseferyResult<KseferyConnector.IncomingInvoicesExportResult> export = connector.FetchIncomingInvoices();
                // A null result or one with Success false stops the import and shows the
                // connector's Polish error text when there is one.
                if (export == null || !export.Success)
                {
                    MessageBox.Show(export != null ? export.ErrorMessagePl : "Nie udało się pobrać faktur przychodzących.", "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                List<KseferyConnector.IncomingInvoiceExportItem> faktury = new List<KseferyConnector.IncomingInvoiceExportItem>();

                if (export.Data != null)
                {
                    // A failed import with a message only shows a warning; any invoices that did
                    // come back are still processed.
                    if (!export.Data.ImportSuccessful && !string.IsNullOrWhiteSpace(export.Data.ImportErrorMessage))
                    {
                        MessageBox.Show(export.Data.ImportErrorMessage, "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    // The three lists are merged in a fixed order: Podmiot2, then Podmiot3, then
                    // PodmiotUpowazniony. Null or empty lists are skipped.
                    if (export.Data.Podmiot2 != null && export.Data.Podmiot2.Count > 0)
                    {
                        faktury.AddRange(export.Data.Podmiot2);
                    }

                    if (export.Data.Podmiot3 != null && export.Data.Podmiot3.Count > 0)
                    {
                        faktury.AddRange(export.Data.Podmiot3);
                    }

                    if (export.Data.PodmiotUpowazniony != null && export.Data.PodmiotUpowazniony.Count > 0)
                    {
                        faktury.AddRange(export.Data.PodmiotUpowazniony);
                    }
                }

                if (faktury.Count == 0)
                {
                    MessageBox.Show("Brak faktur do pobrania.", "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                int added = 0;
                foreach (KseferyConnector.IncomingInvoiceExportItem item in faktury)
                {
                    // Items without invoice XML are skipped silently and are not counted.
                    if (item == null || string.IsNullOrWhiteSpace(item.InvoiceXml))
                    {
                        continue;
                    }

                    KSeFExtractorFA3.ExtractionResult extracted = KSeFExtractorFA3.ExtractFromXml(item.InvoiceXml, item.KsefId, ksefNip, okres.okresO);
                    if (extracted == null || extracted.DokDoD == null)
                    {
                        continue;
                    }

                    // The header is added first. If its key is already in the dataset, the
                    // supplier and lines of that invoice are also left out, so a repeated fetch
                    // adds nothing twice.
                    if (!TryAddDokDoD(extracted.DokDoD))
                    {
                        continue;
                    }

                    TryAddKthObcy(extracted.KthObcy);
                    TryAddPozDoD(extracted.PozDoD);
                    // The count covers invoices whose header was new. For example, 5 returned
                    // items, 1 without XML and 1 already loaded give "Pobrano faktury: 3".
                    added++;
                }

                MessageBox.Show("Pobrano faktury: " + added, "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exc)
            {
                // An exception ends the loop, but rows added before it stay in the dataset.
                MessageBox.Show("Błąd podczas pobierania faktur: " + exc.Message, "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Returns true only when a new header row was added. The lookup key is built from the
        /// object's fields with nulls mapped to defaults: a null rok becomes 0, and null strings or
        /// null numbers turned to text become empty.
        /// </summary>
        bool TryAddDokDoD(XIDokDoD dok)
        {
            if (dok == null)
            {
                return false;
            }

            short yr = (short)dok.rok.GetValueOrDefault();
            string doc = dok.rodzajDokumentow.HasValue ? dok.rodzajDokumentow.ToString() : string.Empty;
            string sys = dok.nrSystemu.HasValue ? dok.nrSystemu.ToString() : string.Empty;
            bool fk = dok.czyZaksFK.GetValueOrDefault();
            string info1 = dok.info1 ?? string.Empty;
            string info2 = dok.info2 ?? string.Empty;
            string info3 = dok.info3 ?? string.Empty;
            string nr = dok.nrDokumentu ?? string.Empty;
            string ana = dok.analityka ?? string.Empty;
            string key = dok.kluczGlowny ?? string.Empty;

            // The typed table's FindBy method looks the row up by its full primary key. A non-null
            // result means the invoice is already loaded.
            if (dskSeF.XIDokDoD.FindByRokRodzajDokumentowNrSystemuCzyZaksFKInfo1Info2Info3NrDokumentuAnalitykaKluczGlowny(yr, doc, sys, fk, info1, info2, info3, nr, ana, key) != null)
            {
                return false;
            }

            DSKSeF.XIDokDoDRow row = dskSeF.XIDokDoD.NewXIDokDoDRow();
            FillRowFromObject(row, dok);

            // A null issue date is stored as null or as the column default by FillRowFromObject,
            // and is then replaced here with the current time.
            if (!dok.dataWystawienia.HasValue)
            {
                row.DataWystawienia = DateTime.Now;
            }

            // Every added row is stamped with the user's login, or with an empty string when upr
            // is null, and with the current time. This overwrites whatever FillRowFromObject
            // copied into those columns.
            row.Oper = upr != null ? upr.Login : string.Empty;
            row.DataCzas = DateTime.Now;
            dskSeF.XIDokDoD.AddXIDokDoDRow(row);
            return true;
        }

        /// <summary>
        /// Null lists and null items are ignored. Each line is checked on its own against the full
        /// line key, which also includes indeks and lpPozDok, so a single duplicate line does not
        /// stop the others.
        /// </summary>
        void TryAddPozDoD(List<XIPozDoD> pozycje)
        {
            if (pozycje == null || pozycje.Count == 0)
            {
                return;
            }

            foreach (XIPozDoD poz in pozycje)
            {
                if (poz == null)
                {
                    continue;
                }

                short yr = (short)poz.rok.GetValueOrDefault();
                string doc = poz.rodzajDokumentow.HasValue ? poz.rodzajDokumentow.ToString() : string.Empty;
                string sys = poz.nrSystemu.HasValue ? poz.nrSystemu.ToString() : string.Empty;
                bool fk = poz.czyZaksFK.GetValueOrDefault();
                string info1 = poz.info1 ?? string.Empty;
                string info2 = poz.info2 ?? string.Empty;
                string info3 = poz.info3 ?? string.Empty;
                string nr = poz.nrDokumentu ?? string.Empty;
                string idx = poz.indeks ?? string.Empty;
                int lp = poz.lpPozDok.GetValueOrDefault();
                string key = poz.kluczGlowny ?? string.Empty;
                string ana = poz.analityka ?? string.Empty;

                if (dskSeF.XIPozDoD.FindByRokRodzajDokumentowNrSystemuCzyZaksFKInfo1Info2Info3NrDokumentuIndeksLpPozDokKluczGlownyAnalityka(yr, doc, sys, fk, info1, info2, info3, nr, idx, lp, key, ana) != null)
                {
                    continue;
                }

                DSKSeF.XIPozDoDRow row = dskSeF.XIPozDoD.NewXIPozDoDRow();
                FillRowFromObject(row, poz);
                row.Oper = upr != null ? upr.Login : string.Empty;
                row.DataCzas = DateTime.Now;
                dskSeF.XIPozDoD.AddXIPozDoDRow(row);
            }
        }

        /// <summary>
        /// A supplier is added only when both rdAnalityk and analitykaKlucz are non-blank. The same
        /// pair already in the table means the supplier is shared with an earlier invoice and is
        /// not added again.
        /// </summary>
        void TryAddKthObcy(XSlKthObcy kth)
        {
            if (kth == null || string.IsNullOrWhiteSpace(kth.rdAnalityk) || string.IsNullOrWhiteSpace(kth.analitykaKlucz))
            {
                return;
            }

            if (dskSeF.XSlKthObcy.FindByRdAnalitykAnalitykaKlucz(kth.rdAnalityk, kth.analitykaKlucz) != null)
            {
                return;
            }

            DSKSeF.XSlKthObcyRow row = dskSeF.XSlKthObcy.NewXSlKthObcyRow();
            FillRowFromObject(row, kth);
            row.Oper = upr != null ? upr.Login : string.Empty;
            row.DataCzas = DateTime.Now;
            dskSeF.XSlKthObcy.AddXSlKthObcyRow(row);
        }

        /// <summary>
        /// Copies values by name from public fields of the source onto the row's columns. A column
        /// whose matching field does not exist keeps the row's default.
        /// </summary>
        static void FillRowFromObject(DataRow row, object source)
        {
            if (row == null || source == null)
            {
                return;
            }

            Type type = source.GetType();
            foreach (DataColumn col in row.Table.Columns)
            {
                // The field name is the column name with a lowercase first letter. For example,
                // column NrDokumentu maps to field nrDokumentu. Matching by GetField is
                // case-sensitive, and a column with an empty name would throw here.
                string fieldName = char.ToLowerInvariant(col.ColumnName[0]) + col.ColumnName.Substring(1);
                System.Reflection.FieldInfo fi = type.GetField(fieldName);
                if (fi == null)
                {
                    continue;
                }

                object value = fi.GetValue(source);
                if (value == null)
                {
                    // Null goes in as DBNull where the column allows it. Otherwise it becomes the
                    // type default from GetDefaultValue, so a non-nullable string column gets an
                    // empty string instead of an exception.
                    row[col] = col.AllowDBNull ? (object)DBNull.Value : GetDefaultValue(col.DataType);
                    continue;
                }

                // A value that does not fit throws here, for example Convert.ToInt16 on 40000. In
                // the fetch path that exception reaches btnFetch_Click's catch.
                row[col] = ConvertToColumnType(col.DataType, value);
            }
        }

        /// <summary>
        /// Converts to the column's type with Convert for string, short, int, decimal, double, bool
        /// and DateTime. Values for any other column type are returned unchanged for the DataRow to
        /// accept or reject.
        /// </summary>
        static object ConvertToColumnType(Type targetType, object value)
        {
            if (targetType == typeof(string))
            {
                return value is char ? value.ToString() : Convert.ToString(value);
            }

            if (targetType == typeof(short))
            {
                return Convert.ToInt16(value);
            }

            if (targetType == typeof(int))
            {
                return Convert.ToInt32(value);
            }

            if (targetType == typeof(decimal))
            {
                return Convert.ToDecimal(value);
            }

            if (targetType == typeof(double))
            {
                return Convert.ToDouble(value);
            }

            if (targetType == typeof(bool))
            {
                return Convert.ToBoolean(value);
            }

            if (targetType == typeof(DateTime))
            {
                return Convert.ToDateTime(value);
            }

            return value;
        }

        /// <summary>
        /// String gives an empty string and a value type gives its zero value: int gives 0, bool
        /// gives false, DateTime gives DateTime.MinValue. Any other reference type gives null.
        /// </summary>
        static object GetDefaultValue(Type type)
        {
            if (type == typeof(string))
            {
                return string.Empty;
            }

            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        private void bdsNag_CurrentChanged(object sender, EventArgs e)
        {
            try
            {
                DataRowView drv = bdsNag.Current as DataRowView;
                DSKSeF.XIDokDoDRow nag = drv.Row as DSKSeF.XIDokDoDRow;
                // Shows only the lines whose NrDokumentu matches the chosen header. Single quotes
                // are doubled for the filter syntax, so AB'1 becomes 'AB''1'. With no header, the
                // filter asks for an empty number.
                bdsPoz.Filter = "NrDokumentu='" + (nag != null ? nag.NrDokumentu.Replace("'", "''") : string.Empty) + "'";

                // The header's Tresc field is used as the KSeF number when asking for the PDF.
                byte[] fileBytes = GetPDFFile(nag != null ? nag.Tresc : null);
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(fileBytes))
                {
                    // The PDF goes to one fixed file in the temp folder, which is overwritten each
                    // time the selection changes, and the viewer loads it from there.
                    string tempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ksef_invoice_preview.pdf");
                    System.IO.File.WriteAllBytes(tempPath, fileBytes);
                    pdfViewer.Load(tempPath);
                }
            }
            catch (Exception)
            {
            }
        }

        private void btnKsieguj_Click(object sender, EventArgs e)
        {
            // Headers are written first, then suppliers, then lines. Each row is written in its
            // own try, so one rejected row does not stop the others. The lines of a rejected
            // header are not written; rejected headers and lines are listed in place of the
            // closing notice.
            List<string> bledy = new List<string>();
            // Holds "NrDokumentu|KluczGlowny" for each rejected header so the line loop can tell
            // which lines belong to it.
            List<string> odrzucone = new List<string>();
            foreach (DSKSeF.XIDokDoDRow item in dskSeF.XIDokDoD.Rows)
            {
                XIDokDoD dok = XIDokDoD.DataRow2XIDokDoD(item);
                try
                {
                    dok.Dopisz();
                }
                catch (Exception ex)
                {
                    odrzucone.Add(item.NrDokumentu + "|" + item.KluczGlowny);
                    bledy.Add(item.NrDokumentu + ": " + ex.Message);
                }
            }

            foreach (DSKSeF.XSlKthObcyRow item in dskSeF.XSlKthObcy.Rows)
            {
                XSlKthObcy obj = XSlKthObcy.DataRow2XSlKthObcy(item);
                try
                {
                    // Supplier write failures are dropped and are not added to bledy, so they
                    // never show in the error message.
                    obj.Dopisz();
                }
                catch
                {
                }
            }


            foreach (DSKSeF.XIPozDoDRow item in dskSeF.XIPozDoD.Rows)
            {
                // Lines are tied to headers only by document number and main key, the same pair
                // stored for rejected headers.
                if (odrzucone.Contains(item.NrDokumentu + "|" + item.KluczGlowny))
                {
                    continue;
                }

                XIPozDoD obj = XIPozDoD.DataRow2XIPozDoD(item);
                try
                {
                    obj.Dopisz();
                }
                catch (Exception ex)
                {
                    bledy.Add(item.NrDokumentu + " poz. " + item.LpPozDok + ": " + ex.Message);
                }
            }

            // When any header or line failed, only the error list is shown and the success notice
            // is skipped.
            if (bledy.Count > 0)
            {
                MessageBox.Show("Nie przekazano do dekretacji:" + Environment.NewLine + string.Join(Environment.NewLine, bledy), "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            InfraToastNotifier.Informacja("Pobrane faktury przychodzące przekazano do dekretacji.", "");
        }

        /// <summary>
        /// Saves the chosen invoice's PDF to the temp folder and passes the path to Process.Start.
        /// It needs a user, a current header and a non-blank Tresc used as the KSeF number.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (upr == null)
            {
                System.Windows.Forms.MessageBox.Show("Brak informacji o użytkowniku.", "KSeF", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            DataRowView drv = bdsNag.Current as DataRowView;
            DSKSeF.XIDokDoDRow nag = drv != null ? drv.Row as DSKSeF.XIDokDoDRow : null;

            if (nag == null)
            {
                System.Windows.Forms.MessageBox.Show("Nie wybrano faktury.", "KSeF", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            string ksefNum = nag.Tresc;
            if (string.IsNullOrWhiteSpace(ksefNum))
            {
                System.Windows.Forms.MessageBox.Show("Brak numeru KSeF w polu Treść.", "KSeF", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            try
            {
                byte[] contentBytes = GetPDFFile(ksefNum);
                string fileName = "invoice_" + ksefNum + ".pdf";
                if (string.IsNullOrWhiteSpace(fileName))
                {
                    fileName = "ksef-" + ksefNum + ".pdf";
                }
                // Characters that are not allowed in file names, such as '/' or ':', are replaced
                // with '_'. For example, a KSeF number "A/B" gives invoice_A_B.pdf.
                foreach (char ch in System.IO.Path.GetInvalidFileNameChars())
                {
                    fileName = fileName.Replace(ch, '_');
                }
                if (!fileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
                {
                    fileName += ".pdf";
                }
                string outPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);
                // When GetPDFFile returns null, WriteAllBytes throws, and the catch below reports
                // it.
                System.IO.File.WriteAllBytes(outPath, contentBytes);
                System.Diagnostics.Process.Start(outPath);
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("Nie udało się otworzyć pliku PDF: " + exc.Message, "KSeF", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the decoded PDF bytes of an incoming invoice, or null after showing a message
        /// box when the call fails, returns no content, or the content is not valid Base64. Callers
        /// must handle null.
        /// </summary>
        public byte[] GetPDFFile(string ksefNum)
        {
            KseferyConnector connector = new KseferyConnector(upr);
            KseferyResult<KseferyConnector.IncomingInvoicePdfResult> pdf = connector.GetIncomingInvoicePdf(ksefNum);
            if (pdf == null || !pdf.Success)
            {
                System.Windows.Forms.MessageBox.Show(pdf != null ? pdf.ErrorMessagePl : "Nie udało się pobrać pliku PDF.", "KSeF", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return null;
            }

            if (pdf.Data == null || string.IsNullOrWhiteSpace(pdf.Data.Base64Content))
            {
                System.Windows.Forms.MessageBox.Show("Usługa KSeF nie zwróciła zawartości PDF.", "KSeF", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return null;
            }

            try
            {
                return Convert.FromBase64String(pdf.Data.Base64Content);
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show("" + exc.Message , "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// The setup inserts run on every load, before the user can fetch anything.
        /// </summary>
        private void FrmKsefFakturyPrzychodzace_Load(object sender, EventArgs e)
        {
            CheckKsefInserts();
        }
    }
}
