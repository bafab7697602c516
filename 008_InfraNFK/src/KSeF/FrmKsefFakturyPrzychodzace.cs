/*
 * Imports incoming invoices from KSeF into an in-memory dataset, shows them for review with a PDF
 * preview, and writes the selected ones to the integration tables for posting. On load,
 * CheckKsefInserts first tries to seed the period's posting setup. The import button then fetches
 * invoices through KseferyConnector and passes each invoice XML to KSeFExtractorFA3. TryAddDokDoD,
 * TryAddKthObcy and TryAddPozDoD fill the three tables of dskSeF, skipping any row whose key is
 * already present. The send button writes the selected rows with Dopisz and marks each one as
 * exported on the service. upr and okres, set by the constructor, are shared by every step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.PdfViewer;
using Infra;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Narzedzia;
using Infra.Standardy;
using Infra.XInfra;
using Infra.NFK;
using Infra.NFK.ObceSystemy;
using Infra.NFK.Properties;
using Infra.Automaty;

namespace Infra.NFK.KSeF
{
    [InfraExecutable("Infra", "Pobieranie faktur z KSeF")]
    public class FrmKsefFakturyPrzychodzace : Form
    {
        /// <summary>
        /// User rights object. It supplies database access, the login written to Oper, and the
        /// connector's credentials; the parameterless constructor leaves it null, which stops both
        /// the import and the setup inserts.
        /// </summary>
        private Uprawnienia upr;
        private XOkresy okres;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private Infra.Formy.InfraFlexGrid infraFlexGrid1;
        private Infra.Formy.InfraFlexGrid infraFlexGrid2;
        /// <summary>
        /// Typed dataset holding the three working tables XIDokDoD (headers), XIPozDoD (lines) and
        /// XSlKthObcy (contractors); both grids and the send step read from it.
        /// </summary>
        private DSKSeF dskSeF;
        private System.Windows.Forms.BindingSource bdsNag;
        /// <summary>
        /// Bound to the lines grid; bdsNag_CurrentChanged re-filters it so only the current
        /// header's lines are shown.
        /// </summary>
        private System.Windows.Forms.BindingSource bdsPoz;
        private System.Windows.Forms.Button btnFetch;
        private System.Windows.Forms.Button btnKsieguj;
        private Infra.Formy.InfraPDFViewer.InfraPDFViewerControl pdfViewer;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem dekretacjaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem otwórzDokumentyDoDekretacjiToolStripMenuItem;
        private System.Windows.Forms.Button button1;

        /// <summary>
        /// Factory that returns a new form instance on every call.
        /// </summary>
        public static FrmKsefFakturyPrzychodzace DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new FrmKsefFakturyPrzychodzace(upr, okres);
        }

        public FrmKsefFakturyPrzychodzace()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to this() first, so the controls exist before ExtendForm attaches the period
        /// controls; that step is skipped when okres is null.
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
        /// Opens the form modally with no owner; the Load handler runs before it is shown.
        /// </summary>
        [InfraExecutable("Infra", "Pobieranie faktur z KSeF")]
        public void PobierzZKSeF()
        {
            this.ShowDialog(null);
        }

        /// <summary>
        /// Tries to seed the period's posting setup: number format, schema, register,
        /// foreign-document group and its amounts, account descriptions and schema definitions.
        /// Each insert has its own try with an empty catch, so a failing insert does not stop the
        /// ones after it. The whole sequence runs again on every open.
        /// </summary>
        private void CheckKsefInserts()
        {
            if (upr == null || okres == null)
                return;

            var dostep = upr.DajDostepBd();

            // FKFormatyNumDok - KSEF:
            try
            {
                // Each insert is positional with no column list, so the order of the values must
                // match the table's column order. okresO is bound as parameter @0, typed Int32
                // with size 4.
                dostep.PolBezW("insert into FKFormatyNumDok values (@0, 'DOW', 'XXXX-99999', 'KSEF', 15, 'INFRA', '2026-02-01', 'INFRA', '2026-02-01')", okres.okresO, DbType.Int32, 4);
            }
            catch
            {
            }

            //schematy - KSEF:
            try
            {
                dostep.PolBezW("insert into FKSchematyWykaz values(@0, 'KSEF', 'ZK', 'KSEF', 0, '', null, null, 'ZO', 1, 'TR-S(NAG)', '', '', 'INFRA', '2026-02-01', 'INFRA', '2026-02-01')", okres.okresO, DbType.Int32, 4);
            }
            catch
            {
            }

            // rejestr - KSEF:
            try
            {
                dostep.PolBezW("insert into FKRejestry values(@0, 'ZK', 'KSEF', 'Z', 'KSEF', 0, null, 'A', null, 'ZDtDostWpl', 0, 1, 'A', 'KSEF', 'A', 'R', 'XXXX-99999', null, 'DOW', '', 1, 'Z', 'KSEF', null, '23%', '', 'INFRA', '2026-02-01', 'INFRA', '2026-02-01')", okres.okresO, DbType.Int32, 4);
            }
            catch
            {
            }

            //XIDokObceGrupy - KSEF:
            try
            {
                dostep.PolBezW("insert into XIDokObceGrupy values(@0, 'K', 1, '2026-01-01', 'KSEF', '', 'ZK', 'KSEF', 0, 0, '', 0, 0, 2, 1, '', null, 0, 'KA', 0, '', 'W', 'S', 'INFRA', '2026-02-01')", okres.okresO, DbType.Int32, 4);
            }
            catch
            {
            }

            // XIDokObceRejestrySchematy - KSEF:
            try
            {
                dostep.PolBezW("insert into XIDokObceRejestrySchematy values(@0, 'K', 1, '2026-01-01', 'NABYWCA', 'VAT', '', 'KSEF', 'KSEF', 'INFRA', '2026-02-01')", okres.okresO, DbType.Int32, 4);
            }
            catch
            {
            }

            // XIDokObceKwoty - KSEF:
            try
            {
                dostep.PolBezW("insert into XIDokObceKwoty values(@0, 'K', 1, '2026-01-01', 'P', 1, 'Netto', '40ZK(NOG)', '', null, 'INFRA', '2026-02-01')", okres.okresO, DbType.Int32, 4);
            }
            catch
            {
            }

            // XIDokObceKwoty - KSEF:
            try
            {
                dostep.PolBezW("insert into XIDokObceKwoty values(@0, 'K', 1, '2026-01-01', 'P', 2, 'Vat', '20ZK(VOG)', '', null, 'INFRA', '2026-02-01')", okres.okresO, DbType.Int32, 4);
            }
            catch
            {
            }

            // XTPKOpis - KSEF:
            try
            {
                dostep.PolBezW("insert into XTPKOpis values(@0, 0, null, '000', 'KSEF', 'KSEF', '000', '', 0, 0, 'P', 'NN', 'WM', 'B', 'P', 0, '', 1, 'R', 0, '', 'INFRA', '2026-02-01', '','INFRA', '2026-02-01')", okres.okresO, DbType.Int32, 4);
            }
            catch
            {
            }

            //XTPKOpis - KSEF:
            try
            {
                dostep.PolBezW("insert into XTPKOpis values(@0, 1, 'KA', '000-KA', 'KSEF', 'KSEF', '000', 'KA', -1, 1, 'P', 'NN', 'WM', 'B', 'P', 0, '', 1, 'R', 0, '', 'INFRA', '2026-02-01', '', 'INFRA', '2026-02-01')", okres.okresO, DbType.Int32, 4);
            }
            catch
            {
            }

            // FKTPKDefinicjaKonta - KSEF:
            try
            {
                dostep.PolBezW("insert into FKTPKDefinicjaKonta values(@0, '000', 0, 'L', 1, 'KA', 'N', 7, '9999999', 'INFRA', '2026-02-01', 'INFRA', '2026-02-01')", okres.okresO, DbType.Int32, 4);
            }
            catch
            {
            }

            // FKSchematyDef - KSEF:
            try
            {
                dostep.PolBezW("insert into FKSchematyDef values(@0, 'KSEF', 1, 1, 'ZK', null, null, 0, 'KW(NAG)', null, '10Z(P)', '', null, '10ZK(B)', 'Brutto', 0, 100, 0, 0, '', null, null, null, null, null, null, '+', 'K(DEF)', null, '000-KA', null, 0, '', 'Z nagłówka dokumentu', 'INFRA', '2026-02-01', 'INFRA', '2026-02-01')", okres.okresO, DbType.Int32, 4);
            }
            catch
            {
            }

            // FKSchematyDefKont - KSEF:
            try
            {
                dostep.PolBezW("insert into FKSchematyDefKont values(@0, 'KSEF', 1, 1, 0, 'ZK', null, null, null, null, null, null, '000', 'KSEF', 'KA', null, 'INFRA', '2026-02-01', 'INFRA', '2026-02-01')", okres.okresO, DbType.Int32, 4);
            }
            catch
            {
            }

            // FKSchematyDefKont - KSEF:
            try
            {
                dostep.PolBezW("insert into FKSchematyDefKont values(@0, 'KSEF', 1, 1, 1, 'ZK', null, null, null, null, null, 'A-ZNAK', 'KA   ', 'Kontrahenci', null, null, 'INFRA', '2026-02-01', 'INFRA', '2026-02-01')", okres.okresO, DbType.Int32, 4);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces the dataset contents with a fresh fetch. The steps are: check context, find the
        /// firm's NIP, fetch from the service, merge the three invoice lists, extract each XML, and
        /// add rows in the order header, then contractor, then lines.
        /// </summary>
        private void btnFetch_Click(object sender, EventArgs e)
        {
            // The splash dialog is closed in the finally block, so it also goes away on each early
            // return below.
            var loading = new SplashWaitDialog();
            loading.Show();

            try
            {
                // The tables are cleared before the context checks, so a fetch that stops early
                // leaves the grids empty instead of showing stale rows.
                dskSeF.XIPozDoD.Clear();
                dskSeF.XIDokDoD.Clear();
                dskSeF.XSlKthObcy.Clear();

                if (upr == null || okres == null)
                {
                    MessageBox.Show("Brak informacji o użytkowniku lub okresie obrachunkowym.", "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The NIP of the firm active in this period is passed to the extractor for every
                // invoice.
                var firma = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
                var nip = firma?.nIP;
                if (string.IsNullOrWhiteSpace(nip))
                {
                    MessageBox.Show("Nie znaleziono NIP-u firmy dla bieżącego okresu.", "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                var ksefService = new KseferyConnector(upr);
                var exportResult = ksefService.FetchIncomingInvoices();
                if (exportResult == null || !exportResult.Success)
                {
                    MessageBox.Show(exportResult != null ? exportResult.ErrorMessagePl : "Nie udało się pobrać faktur przychodzących.", "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                var fetched = new List<KseferyConnector.IncomingInvoiceExportItem>();
                if (exportResult.Data != null)
                {
                    // A "missing-permissions:" marker in the import error shows a blocking dialog;
                    // any other import error only raises a warning toast. In both cases the
                    // invoice lists that did arrive are still processed.
                    if (!exportResult.Data.ImportSuccessful && !string.IsNullOrWhiteSpace(exportResult.Data.ImportErrorMessage) && exportResult.Data.ImportErrorMessage.IndexOf("missing-permissions:") >= 0)
                    {
                        OknaDialogowe.ErrorSzablon("Nie wykonano importu faktur z KSeF. Brak wymaganych uprawnień do pobierania faktur z KSeF. Skontaktuj się z administratorem systemu KSeF.", "KSeF - brak uprawnień", this);
                    }
                    else if (!exportResult.Data.ImportSuccessful && !string.IsNullOrWhiteSpace(exportResult.Data.ImportErrorMessage))
                    {
                        InfraToastNotifier.Ostrzezenie(exportResult.Data.ImportErrorMessage);
                    }

                    // The three lists are concatenated. An invoice whose header key already exists
                    // is later rejected by TryAddDokDoD.
                    if (exportResult.Data.Podmiot2 != null && exportResult.Data.Podmiot2.Count > 0)
                    {
                        fetched.AddRange(exportResult.Data.Podmiot2);
                    }
                    if (exportResult.Data.Podmiot3 != null && exportResult.Data.Podmiot3.Count > 0)
                    {
                        fetched.AddRange(exportResult.Data.Podmiot3);
                    }
                    if (exportResult.Data.PodmiotUpowazniony != null && exportResult.Data.PodmiotUpowazniony.Count > 0)
                    {
                        fetched.AddRange(exportResult.Data.PodmiotUpowazniony);
                    }
                }
                if (fetched.Count == 0)
                {
                    InfraToastNotifier.Informacja("Brak faktur do pobrania.");
                    return;
                }

                // This count covers every fetched item, including those that the loop below skips
                // or rejects.
                InfraToastNotifier.Informacja(string.Format("Pobrano {0} faktur z ksefery.pl", fetched.Count));

                int added = 0;
                var uwagi = new List<string>();

                foreach (var item in fetched)
                {
                    if (item == null || string.IsNullOrWhiteSpace(item.InvoiceXml))
                        continue;

                    // A null extraction is reported as a remark and that invoice is skipped. Its
                    // other output is kept even when the header is rejected.
                    var extraction = KSeFExtractorFA3.ExtractFromXml(item.InvoiceXml, item.KsefId, nip, okres.okresO, upr);
                    if (extraction == null)
                    {
                        uwagi.Add("Nie można pobrać dokumentów dla numeru KSEF " + item.KsefId);
                        continue;
                    }

                    // Zbierz uwagi
                    if (extraction?.Uwagi != null)
                    {
                        uwagi.AddRange(extraction.Uwagi);
                    }

                    // The contractor and the lines are added only when the header was accepted, so
                    // a rejected header drops its lines too.
                    if (extraction?.DokDoD != null && TryAddDokDoD(extraction.DokDoD, extraction.KthObcy))
                    {
                        TryAddKthObcy(extraction.KthObcy);
                        TryAddPozDoD(extraction.PozDoD);
                        added++;
                    }
                }

                // All remarks collected from every invoice are shown together in one dialog after
                // the loop.
                if (uwagi.Any())
                {
                    OknaDialogowe.AsteriskSzablon(
                        string.Join(Environment.NewLine, uwagi),
                        "Uwagi");
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining items, but rows already added stay in the
                // dataset.
                OknaDialogowe.ErrorSzablon("Błąd importowania faktur z KSeF", "Błąd", ex);
            }
            finally
            {
                loading.Close();
            }
        }

        /// <summary>
        /// Adds a header unless its ten-part key is already in the table. Null key parts become
        /// empty strings, 0 or false before the lookup; for example, a null rok searches with rok
        /// 0. The method returns false for a duplicate, or when no contractor name can be found. In
        /// that case the new row is discarded without being added.
        /// </summary>
        private bool TryAddDokDoD(XIDokDoD dok, XSlKthObcy kth)
        {
            if (dok == null)
                return false;

            short rok = (short)dok.rok.GetValueOrDefault();
            string rodzajDokumentow = dok.rodzajDokumentow?.ToString() ?? string.Empty;
            string nrSystemu = dok.nrSystemu?.ToString() ?? string.Empty;
            bool czyZaksFK = dok.czyZaksFK.GetValueOrDefault();
            string info1 = dok.info1 ?? string.Empty;
            string info2 = dok.info2 ?? string.Empty;
            string info3 = dok.info3 ?? string.Empty;
            string nrDokumentu = dok.nrDokumentu ?? string.Empty;
            string analityka = dok.analityka ?? string.Empty;
            string kluczGlowny = dok.kluczGlowny ?? string.Empty;

            // This FindBy method is generated from the table's primary key, so it matches exactly
            // these ten columns.
            if (dskSeF.XIDokDoD.FindByRokRodzajDokumentowNrSystemuCzyZaksFKInfo1Info2Info3NrDokumentuAnalitykaKluczGlowny(
                rok, rodzajDokumentow, nrSystemu, czyZaksFK, info1, info2, info3, nrDokumentu, analityka, kluczGlowny) != null)
            {
                return false;
            }

            var row = dskSeF.XIDokDoD.NewXIDokDoDRow();
            FillRowFromObject(row, dok);
            // Preselects every imported invoice for sending.
            row.Wybrana = true;

            // The display name comes from the extracted contractor when one exists; otherwise it
            // is looked up in XSlKth by kluczGlowny, and a miss rejects the header.
            if (kth != null)
                row.NazwaPodmiotu = kth.nazwaSkr;
            else
            {
                XSlKth kontrahent = XSlKth.DajObiekt(dok.kluczGlowny);
                if (kontrahent != null)
                    row.NazwaPodmiotu = kontrahent.naSkrKth;
                else
                    return false;
            }

            // An invoice without an issue date gets the current time, so the column is never left
            // empty.
            if (!dok.dataWystawienia.HasValue)
            {
                row["DataWystawienia"] = DateTime.Now;
            }
            // Oper and DataCzas overwrite whatever FillRowFromObject copied into them.
            row["Oper"] = upr != null ? upr.Login : string.Empty;
            row["DataCzas"] = DateTime.Now;

            dskSeF.XIDokDoD.AddXIDokDoDRow(row);
            return true;
        }

        /// <summary>
        /// Adds each line unless its twelve-part key (the header key plus indeks and lpPozDok)
        /// already exists. Null entries and duplicates are skipped without a message.
        /// </summary>
        private void TryAddPozDoD(List<XIPozDoD> pozycje)
        {
            if (pozycje == null || pozycje.Count == 0)
                return;

            foreach (var poz in pozycje)
            {
                if (poz == null)
                    continue;
                short rok = (short)poz.rok.GetValueOrDefault();
                string rodzajDokumentow = poz.rodzajDokumentow?.ToString() ?? string.Empty;
                string nrSystemu = poz.nrSystemu?.ToString() ?? string.Empty;
                bool czyZaksFK = poz.czyZaksFK.GetValueOrDefault();
                string info1 = poz.info1 ?? string.Empty;
                string info2 = poz.info2 ?? string.Empty;
                string info3 = poz.info3 ?? string.Empty;
                string nrDokumentu = poz.nrDokumentu ?? string.Empty;
                string indeks = poz.indeks ?? string.Empty;
                int lpPozDok = poz.lpPozDok.GetValueOrDefault();
                string kluczGlowny = poz.kluczGlowny ?? string.Empty;
                string analityka = poz.analityka ?? string.Empty;

                if (dskSeF.XIPozDoD.FindByRokRodzajDokumentowNrSystemuCzyZaksFKInfo1Info2Info3NrDokumentuIndeksLpPozDokKluczGlownyAnalityka(rok, rodzajDokumentow, nrSystemu, czyZaksFK, info1, info2, info3, nrDokumentu, indeks, lpPozDok, kluczGlowny, analityka) != null)
                {
                    continue;
                }

                var row = dskSeF.XIPozDoD.NewXIPozDoDRow();
                FillRowFromObject(row, poz);
                row["Oper"] = upr != null ? upr.Login : string.Empty;
                row["DataCzas"] = DateTime.Now;

                dskSeF.XIPozDoD.AddXIPozDoDRow(row);
            }
        }

        /// <summary>
        /// A contractor is added only when both parts of its key, rdAnalityk and analitykaKlucz,
        /// are non-blank. A row already in the table with the same key is kept unchanged.
        /// </summary>
        private void TryAddKthObcy(XSlKthObcy kth)
        {
            if (kth == null)
                return;
            if (string.IsNullOrWhiteSpace(kth.rdAnalityk) || string.IsNullOrWhiteSpace(kth.analitykaKlucz))
                return;

            var existing = dskSeF.XSlKthObcy.FindByRdAnalitykAnalitykaKlucz(kth.rdAnalityk, kth.analitykaKlucz);
            if (existing != null)
                return;

            var row = dskSeF.XSlKthObcy.NewXSlKthObcyRow();
            FillRowFromObject(row, kth);
            row["Oper"] = upr != null ? upr.Login : string.Empty;
            row["DataCzas"] = DateTime.Now;
            dskSeF.XSlKthObcy.AddXSlKthObcyRow(row);
        }

        /// <summary>
        /// Copies public fields into same-named columns, with the first letter lowercased to build
        /// the field name. For example, column "NrDokumentu" reads field "nrDokumentu". Properties
        /// are not read, and a column with no matching field keeps the row's default.
        /// </summary>
        private static void FillRowFromObject(DataRow row, object source)
        {
            if (row == null || source == null)
                return;

            var type = source.GetType();
            foreach (DataColumn col in row.Table.Columns)
            {
                string propName = char.ToLowerInvariant(col.ColumnName[0]) + col.ColumnName.Substring(1);
                var field = type.GetField(propName);
                if (field == null)
                    continue;
                object value = field.GetValue(source);
                if (value == null)
                {
                    // A null field gives DBNull when the column allows it; otherwise it gives the
                    // type's default, for example "" for a string column or 0 for an int column.
                    row[col] = col.AllowDBNull ? DBNull.Value : GetDefaultValue(col.DataType);
                    continue;
                }

                row[col] = ConvertToColumnType(col.DataType, value);
            }
        }

        /// <summary>
        /// Converts to the column's type. char becomes a one-character string; short, int, decimal,
        /// double, bool and DateTime go through Convert, which throws on values it cannot convert.
        /// For example, "abc" to int raises FormatException and 40000 to short raises
        /// OverflowException. Any other column type receives the value unchanged.
        /// </summary>
        private static object ConvertToColumnType(Type targetType, object value)
        {
            if (targetType == typeof(string))
            {
                return value is char ? value.ToString() : Convert.ToString(value);
            }

            if (targetType == typeof(short))
                return Convert.ToInt16(value);
            if (targetType == typeof(int))
                return Convert.ToInt32(value);
            if (targetType == typeof(decimal))
                return Convert.ToDecimal(value);
            if (targetType == typeof(double))
                return Convert.ToDouble(value);
            if (targetType == typeof(bool))
                return Convert.ToBoolean(value);
            if (targetType == typeof(DateTime))
                return Convert.ToDateTime(value);

            return value;
        }

        /// <summary>
        /// Returns "" for string, null for other reference types, and the zero value for value
        /// types, for example 0, false or DateTime.MinValue.
        /// </summary>
        private static object GetDefaultValue(Type type)
        {
            if (type == typeof(string))
                return string.Empty;
            if (!type.IsValueType)
                return null;
            return Activator.CreateInstance(type);
        }

        /// <summary>
        /// Runs on every change of the current header. It filters the lines and loads the invoice
        /// PDF, and any exception is swallowed, so the viewer keeps its previous document.
        /// </summary>
        private void bdsNag_CurrentChanged(object sender, EventArgs e)
        {
            try
            {
                var dataView = bdsNag.Current as DataRowView;
                var row = dataView?.Row as DSKSeF.XIDokDoDRow;
                string nrDokumentu = row?.NrDokumentu ?? string.Empty;
                // Single quotes are doubled for the filter expression, so O'Neil becomes
                // 'O''Neil'. With no current row, the filter matches an empty document number.
                bdsPoz.Filter = "NrDokumentu='" + nrDokumentu.Replace("'", "''") + "'";

                // Pobierz PDF na podstawie numeru KSEF z pola Tresc
                var pdfBytes = GetPDFFile(row?.Tresc);

                // Tymczasowo zapisz i załaduj w viewerze
                using (var msLocalPdfData = new MemoryStream(pdfBytes))
                {
                    // The same temp file name is reused, so each preview overwrites the previous
                    // one.
                    string tempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ksef_invoice_preview.pdf");
                    System.IO.File.WriteAllBytes(tempPath, pdfBytes);
                    this.pdfViewer.Load(tempPath);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends the selected headers to the integration tables, marks them as exported on the
        /// service, then writes every contractor row. Errors are collected into one summary, and
        /// the user is then offered the posting view.
        /// </summary>
        private void btnKsieguj_Click(object sender, EventArgs e)
        {
            if (!dskSeF.XIDokDoD.Any(r => r.Wybrana))
            {
                InfraToastNotifier.Informacja("Nie wybrano żadnej faktury do przekazania do dekretacji.");
                return;
            }

            var bledy = new List<string>();
            foreach (var dokRow in dskSeF.XIDokDoD.Where(r => r.Wybrana))
            {
                XIDokDoD dok = XIDokDoD.DataRow2XIDokDoD(dokRow);
                // Only an amount of exactly 0 is skipped; such invoices are not marked as
                // exported. A null kwotaBrutto is still sent.
                if (dok.kwotaBrutto.HasValue && dok.kwotaBrutto.Value == 0)
                    continue;
                // Sprawdź, czy w FKDokNag lub XIDokDoD istnieje już dokument z tym samym NrKsef
                // Checked against both the posted documents and the integration table, so sending
                // again does not create a second copy of an invoice; one already there is marked.
                if (FKDokNag.CzyIstniejeNrKsef(dok.nrKsef) || XIDokDoD.CzyIstniejeNrKsef(dok.nrKsef))
                {
                    OznaczJakoWyeksportowany(dokRow.NrKsef);
                    continue;
                }

                // zapisuj do XIDokDoD, ktory jest integracyjna do FK:
                try
                {
                    // The service mark is set only after the header has been written; a failing
                    // Dopisz sends the loop to the outer catch.
                    dok.Dopisz();
                    // Oznacz fakturę jako pobraną w ksefery.pl (bez ponownego ściągania)
                    OznaczJakoWyeksportowany(dokRow.NrKsef);
                    // Lines are matched to the header on the same ten columns that make up the
                    // header key.
                    foreach (var pop in dskSeF.XIPozDoD.Where(p => p.Rok == dokRow.Rok && p.RodzajDokumentow == dokRow.RodzajDokumentow && p.NrSystemu == dokRow.NrSystemu && p.Info1 == dokRow.Info1 && p.Info2 == dokRow.Info2 && p.Info3 == dokRow.Info3 && p.NrDokumentu == dokRow.NrDokumentu && p.CzyZaksFK == dokRow.CzyZaksFK && p.Analityka == dokRow.Analityka && p.KluczGlowny == dokRow.KluczGlowny))
                    {
                        XIPozDoD poz = XIPozDoD.DataRow2XIPozDoD(pop);
                        // Each line is saved in its own try, so one failing line does not stop the
                        // rest. A failing header skips all of its lines. Failures are listed at the end.
                        try
                        {
                            poz.Dopisz();
                        }
                        catch (Exception ex)
                        {
                            bledy.Add(dokRow.NrDokumentu + " poz. " + pop.LpPozDok + ": " + ex.Message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    bledy.Add(dokRow.NrDokumentu + ": " + ex.Message);
                }
            }

            // All contractor rows are written, whichever headers were selected or sent; any
            // exception from Dopisz is ignored.
            foreach (DSKSeF.XSlKthObcyRow rowKth in dskSeF.XSlKthObcy.Rows)
            {
                XSlKthObcy kth = XSlKthObcy.DataRow2XSlKthObcy(rowKth);
                try
                {
                    kth.Dopisz();
                }
                catch
                {
                }
            }

            if (bledy.Any())
                OknaDialogowe.ErrorSzablon("Nie przekazano do dekretacji:" + Environment.NewLine + string.Join(Environment.NewLine, bledy), "KSeF", this);
            else
                InfraToastNotifier.Informacja("Pobrane faktury przychodzące przekazano do dekretacji.");

            // The question is asked whether or not some invoices failed.
            if (OknaDialogowe.QuestionSzablon("Czy otworzyć okno dokumentów do dekretacji?", "KSeF") == DialogResult.Yes) // okno do dekretacji:
            {
                //Uruchom okno do dekretacji faktur:
                CntrlObceSystemy contrKSeF = new CntrlObceSystemy(upr, okres);
                contrKSeF.FKDokObce_DoDekretacji_View();
            }
                
        }

        /// <summary>
        /// Creates a new connector for each call. Exceptions are ignored, so a failed mark does not
        /// interrupt the send loop.
        /// </summary>
        private void OznaczJakoWyeksportowany(string nrKsef)
        {
            try
            {
                var api = new KseferyConnector(upr);
                api.MarkIncomingInvoiceExported(nrKsef);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves the current header's PDF to the temp folder as "invoice_&lt;number&gt;.pdf" and
        /// opens it with the shell's default program for PDF files.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (upr == null)
            {
                MessageBox.Show("Brak informacji o użytkowniku.", "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var dataView = bdsNag.Current as DataRowView;
            var row = dataView != null ? dataView.Row as DSKSeF.XIDokDoDRow : null;
            if (row == null)
            {
                MessageBox.Show("Nie wybrano faktury.", "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string ksefNum = row.Tresc;
            if (string.IsNullOrWhiteSpace(ksefNum))
            {
                MessageBox.Show("Brak numeru KSeF w polu Treść.", "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            try
            {
                var pdfBytes = GetPDFFile(ksefNum);
                string fileName = "invoice_" + ksefNum + ".pdf";
                if (string.IsNullOrWhiteSpace(fileName))
                {
                    fileName = "ksef-" + ksefNum + ".pdf";
                }

                // Ensure valid file name
                foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                    fileName = fileName.Replace(c, '_');
                if (!fileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
                    fileName += ".pdf";

                string tempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);
                System.IO.File.WriteAllBytes(tempPath, pdfBytes);
                System.Diagnostics.Process.Start(tempPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Nie udało się otworzyć pliku PDF: " + ex.Message, "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the decoded PDF bytes, or shows a message and returns null when the call fails,
        /// the content is empty or the Base64 is invalid.
        /// </summary>
        public byte[] GetPDFFile(string ksefNum)
        {
            var loading = new SplashWaitDialog();
            loading.Show();
            try
            {
                var api = new KseferyConnector(upr);
                var result = api.GetIncomingInvoicePdf(ksefNum);
                if (result == null || !result.Success)
                {
                    MessageBox.Show(result != null ? result.ErrorMessagePl : "Nie udało się pobrać pliku PDF.", "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

                if (result.Data == null || string.IsNullOrWhiteSpace(result.Data.Base64Content))
                {
                    MessageBox.Show("Usługa KSeF nie zwróciła zawartości PDF.", "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return null;
                }

                try
                {
                    // Invalid Base64 makes FromBase64String throw FormatException, which is caught
                    // below.
                    return Convert.FromBase64String(result.Data.Base64Content);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            finally
            {
                loading.Close();
            }
        }

        /// <summary>
        /// Posting setup is inserted on every open that has upr and okres; the parameterless
        /// constructor leaves them null.
        /// </summary>
        private void FrmKsefFakturyPrzychodzace_Load(object sender, EventArgs e)
        {
            // Load fires before the form is first shown, so the setup inserts run before the user
            // can start an import.
            CheckKsefInserts();
        }

        /// <summary>
        /// Opens the same posting view that is offered after sending, without sending anything.
        /// </summary>
        private void otwórzDokumentyDoDekretacjiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CntrlObceSystemy contrKSeF = new CntrlObceSystemy(upr, okres);
            contrKSeF.FKDokObce_DoDekretacji_View();
        }

        /// <summary>
        /// With an empty table, Any is false, so the else branch runs and its loop does nothing.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (dskSeF.XIDokDoD.Any(r => r.Wybrana == false))
            {
                // Jeżeli istnieje co najmniej jeden rekord z Wybrana == false
                // to zaznacz wszystkie (ustaw Wybrana = true).
                foreach (DSKSeF.XIDokDoDRow row in dskSeF.XIDokDoD.Rows)
                {
                    row.Wybrana = true;
                }
            }
            else
            {
                // W pozostałych przypadkach (wszystkie są Wybrana == true)
                // odznacz wszystkie (ustaw Wybrana = false).
                foreach (DSKSeF.XIDokDoDRow row in dskSeF.XIDokDoD.Rows)
                {
                    row.Wybrana = false;
                }
            }
        }

        /// <summary>
        /// Disposes the designer's container, which owns the two binding sources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a bottom panel with the three buttons. Above it, a table with 60/40 columns
        /// holds the header grid (top left), the lines grid (bottom left) and the PDF viewer
        /// spanning both rows on the right. It also wires bdsNag.CurrentChanged and the Load
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKsefFakturyPrzychodzace));
            Syncfusion.Windows.Forms.PdfViewer.MessageBoxSettings messageBoxSettings1 = new Syncfusion.Windows.Forms.PdfViewer.MessageBoxSettings();
            Syncfusion.Windows.PdfViewer.PdfViewerPrinterSettings pdfViewerPrinterSettings1 = new Syncfusion.Windows.PdfViewer.PdfViewerPrinterSettings();
            Syncfusion.Windows.Forms.PdfViewer.TextSearchSettings textSearchSettings1 = new Syncfusion.Windows.Forms.PdfViewer.TextSearchSettings();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.btnKsieguj = new System.Windows.Forms.Button();
            this.btnFetch = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.infraFlexGrid1 = new Infra.Formy.InfraFlexGrid();
            this.bdsNag = new System.Windows.Forms.BindingSource(this.components);
            this.dskSeF = new DSKSeF();
            this.infraFlexGrid2 = new Infra.Formy.InfraFlexGrid();
            this.bdsPoz = new System.Windows.Forms.BindingSource(this.components);
            this.pdfViewer = new Infra.Formy.InfraPDFViewer.InfraPDFViewerControl();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.dekretacjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.otwórzDokumentyDoDekretacjiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsNag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dskSeF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsPoz)).BeginInit();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.btnKsieguj);
            this.panel1.Controls.Add(this.btnFetch);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 479);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(916, 38);
            this.panel1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(175, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Zaznacz/odznacz wszystkie";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnKsieguj
            // 
            this.btnKsieguj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnKsieguj.Image = global::Infra.NFK.Properties.Resources.gear_2;
            this.btnKsieguj.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnKsieguj.Location = new System.Drawing.Point(754, 6);
            this.btnKsieguj.Name = "btnKsieguj";
            this.btnKsieguj.Size = new System.Drawing.Size(150, 23);
            this.btnKsieguj.TabIndex = 1;
            this.btnKsieguj.Text = "Wyślij do dekretacji";
            this.btnKsieguj.UseVisualStyleBackColor = true;
            this.btnKsieguj.Click += new System.EventHandler(this.btnKsieguj_Click);
            // 
            // btnFetch
            // 
            this.btnFetch.Image = global::Infra.NFK.Properties.Resources.Web_Download;
            this.btnFetch.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFetch.Location = new System.Drawing.Point(193, 6);
            this.btnFetch.Name = "btnFetch";
            this.btnFetch.Size = new System.Drawing.Size(150, 23);
            this.btnFetch.TabIndex = 0;
            this.btnFetch.Text = "Importuj z KSeF";
            this.btnFetch.UseVisualStyleBackColor = true;
            this.btnFetch.Click += new System.EventHandler(this.btnFetch_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.Controls.Add(this.infraFlexGrid1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.infraFlexGrid2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pdfViewer, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(916, 479);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // infraFlexGrid1
            // 
            this.infraFlexGrid1.AllowEditing = true;
            this.infraFlexGrid1.AutoSearchDelay = 5D;
            this.infraFlexGrid1.ColumnInfo = resources.GetString("infraFlexGrid1.ColumnInfo");
            this.infraFlexGrid1.DataSource = this.bdsNag;
            this.infraFlexGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infraFlexGrid1.FiltrIgnorujKolumne = null;
            this.infraFlexGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.infraFlexGrid1.Location = new System.Drawing.Point(3, 3);
            this.infraFlexGrid1.Name = "infraFlexGrid1";
            this.infraFlexGrid1.OriginalFilter = "";
            this.infraFlexGrid1.Rows.Count = 2;
            this.infraFlexGrid1.Rows.DefaultSize = 17;
            this.infraFlexGrid1.Rows.Fixed = 2;
            this.infraFlexGrid1.Size = new System.Drawing.Size(543, 233);
            this.infraFlexGrid1.StyleInfo = resources.GetString("infraFlexGrid1.StyleInfo");
            this.infraFlexGrid1.TabIndex = 0;
            // 
            // bdsNag
            // 
            this.bdsNag.DataMember = "XIDokDoD";
            this.bdsNag.DataSource = this.dskSeF;
            this.bdsNag.CurrentChanged += new System.EventHandler(this.bdsNag_CurrentChanged);
            // 
            // dskSeF
            // 
            this.dskSeF.DataSetName = "DSKSeF";
            this.dskSeF.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // infraFlexGrid2
            // 
            this.infraFlexGrid2.AutoSearchDelay = 5D;
            this.infraFlexGrid2.ColumnInfo = resources.GetString("infraFlexGrid2.ColumnInfo");
            this.infraFlexGrid2.DataSource = this.bdsPoz;
            this.infraFlexGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infraFlexGrid2.FiltrIgnorujKolumne = null;
            this.infraFlexGrid2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.infraFlexGrid2.Location = new System.Drawing.Point(3, 242);
            this.infraFlexGrid2.Name = "infraFlexGrid2";
            this.infraFlexGrid2.OriginalFilter = "";
            this.infraFlexGrid2.Rows.Count = 2;
            this.infraFlexGrid2.Rows.DefaultSize = 17;
            this.infraFlexGrid2.Rows.Fixed = 2;
            this.infraFlexGrid2.Size = new System.Drawing.Size(543, 234);
            this.infraFlexGrid2.StyleInfo = resources.GetString("infraFlexGrid2.StyleInfo");
            this.infraFlexGrid2.TabIndex = 1;
            // 
            // bdsPoz
            // 
            this.bdsPoz.DataMember = "XIPozDoD";
            this.bdsPoz.DataSource = this.dskSeF;
            // 
            // pdfViewer
            // 
            this.pdfViewer.CursorMode = Syncfusion.Windows.Forms.PdfViewer.PdfViewerCursorMode.SelectTool;
            this.pdfViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pdfViewer.EnableContextMenu = true;
            this.pdfViewer.EnableNotificationBar = true;
            this.pdfViewer.HorizontalScrollOffset = 0;
            this.pdfViewer.IsBookmarkEnabled = false;
            this.pdfViewer.IsTextSearchEnabled = true;
            this.pdfViewer.IsTextSelectionEnabled = true;
            this.pdfViewer.Location = new System.Drawing.Point(552, 3);
            messageBoxSettings1.EnableNotification = true;
            this.pdfViewer.MessageBoxSettings = messageBoxSettings1;
            this.pdfViewer.MinimumZoomPercentage = 50;
            this.pdfViewer.Name = "pdfViewer";
            this.pdfViewer.PageBorderThickness = 1;
            pdfViewerPrinterSettings1.Copies = 1;
            pdfViewerPrinterSettings1.PageOrientation = Syncfusion.Windows.PdfViewer.PdfViewerPrintOrientation.Auto;
            pdfViewerPrinterSettings1.PageSize = Syncfusion.Windows.PdfViewer.PdfViewerPrintSize.ActualSize;
            pdfViewerPrinterSettings1.PrintLocation = ((System.Drawing.PointF)(resources.GetObject("pdfViewerPrinterSettings1.PrintLocation")));
            pdfViewerPrinterSettings1.ShowPrintStatusDialog = true;
            this.pdfViewer.PrinterSettings = pdfViewerPrinterSettings1;
            this.pdfViewer.ReferencePath = null;
            this.tableLayoutPanel1.SetRowSpan(this.pdfViewer, 2);
            this.pdfViewer.ScrollDisplacementValue = 0;
            this.pdfViewer.ShowHorizontalScrollBar = true;
            this.pdfViewer.ShowToolBar = true;
            this.pdfViewer.ShowVerticalScrollBar = true;
            this.pdfViewer.Size = new System.Drawing.Size(361, 473);
            this.pdfViewer.SpaceBetweenPages = 8;
            this.pdfViewer.TabIndex = 2;
            this.pdfViewer.Text = "infraPDFViewerControl1";
            textSearchSettings1.CurrentInstanceColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(255)))), ((int)(((byte)(171)))), ((int)(((byte)(64)))));
            textSearchSettings1.HighlightAllInstance = true;
            textSearchSettings1.OtherInstanceColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.pdfViewer.TextSearchSettings = textSearchSettings1;
            this.pdfViewer.ThemeName = "Default";
            this.pdfViewer.VerticalScrollOffset = 0;
            this.pdfViewer.VisualStyle = Syncfusion.Windows.Forms.PdfViewer.VisualStyle.Default;
            this.pdfViewer.ZoomMode = Syncfusion.Windows.Forms.PdfViewer.ZoomMode.Default;
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tableLayoutPanel1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(916, 517);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(916, 541);
            this.toolStripContainer1.TabIndex = 2;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dekretacjaToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(916, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // dekretacjaToolStripMenuItem
            // 
            this.dekretacjaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otwórzDokumentyDoDekretacjiToolStripMenuItem});
            this.dekretacjaToolStripMenuItem.Name = "dekretacjaToolStripMenuItem";
            this.dekretacjaToolStripMenuItem.Size = new System.Drawing.Size(74, 20);
            this.dekretacjaToolStripMenuItem.Text = "Dekretacja";
            // 
            // otwórzDokumentyDoDekretacjiToolStripMenuItem
            // 
            this.otwórzDokumentyDoDekretacjiToolStripMenuItem.Name = "otwórzDokumentyDoDekretacjiToolStripMenuItem";
            this.otwórzDokumentyDoDekretacjiToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.otwórzDokumentyDoDekretacjiToolStripMenuItem.Text = "Otwórz dokumenty do dekretacji";
            this.otwórzDokumentyDoDekretacjiToolStripMenuItem.Click += new System.EventHandler(this.otwórzDokumentyDoDekretacjiToolStripMenuItem_Click);
            // 
            // FrmKsefFakturyPrzychodzace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(916, 541);
            this.Controls.Add(this.toolStripContainer1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FrmKsefFakturyPrzychodzace";
            this.Text = "Faktury przychodzące";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmKsefFakturyPrzychodzace_Load);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsNag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dskSeF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infraFlexGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsPoz)).EndInit();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
