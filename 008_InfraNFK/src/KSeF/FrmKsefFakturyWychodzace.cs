/*
 * Downloads the company's outgoing invoices through KseferyConnector, turns each invoice XML into
 * header, line and counterparty rows of the DSKSeF dataset, shows them in two grids with a PDF
 * preview, and writes the selected ones to the foreign-document tables for posting. Load first
 * seeds per-period KSEF configuration rows. A fetch then refills the dataset and loads FaRejFakt
 * into dsTemp, which TryAddDokDoD reads to match each invoice number to a sales register. Choosing
 * a header row filters the line grid and loads that invoice's PDF. Sending to posting saves
 * selected headers with their lines, then all counterparties, and marks invoices as exported on
 * the service. upr and okres are set only by the two-argument constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;
using Infra.Automaty;

namespace Infra.NFK.KSeF {
	[InfraExecutable("Infra", "Pobieranie faktur sprzedażowych z KSeF")]
	public partial class FrmKsefFakturyWychodzace : Form {
        /// <summary>
        /// Supplies database access, the login written into Oper columns and the context for every
        /// KseferyConnector. It stays null when the parameterless constructor is used.
        /// </summary>
        Uprawnienia upr;
        XOkresy okres;

        /// <summary>
        /// Builds a form bound to the given user and period without showing it.
        /// </summary>
        public static FrmKsefFakturyWychodzace DajUchwyt(Uprawnienia upr, XOkresy okres) {
            return new FrmKsefFakturyWychodzace(upr, okres);
        }

        /// <summary>
        /// Holds the FaRejFakt table (register code, number format, separator). It is reloaded on
        /// each fetch and read row by row in TryAddDokDoD.
        /// </summary>
        DataSet dsTemp = new DataSet();

        /// <summary>
        /// Leaves upr and okres null, so only the designer and the other constructor should rely on
        /// it.
        /// </summary>
        public FrmKsefFakturyWychodzace()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Chains to this() so the controls exist before CntrlXOkresy extends the form with the
        /// period.
        /// </summary>
        public FrmKsefFakturyWychodzace(Uprawnienia upr, XOkresy okres) : this() {
            this.upr = upr;
            this.okres = okres;
            if (okres != null)
                CntrlXOkresy.ExtendForm(this, okres, false);
        }

        /// <summary>
        /// Exposed entry point; shows the form modally and returns only after it is closed.
        /// </summary>
        [InfraExecutable("Infra", "Pobieranie faktur sprzedażowych z KSeF")]
        public void PobierzZKSeF() {
            this.ShowDialog();
        }

        private void CheckKsefInserts() {
            var db = upr.DajDostepBd();
            try {
                // The 'DOW' type and 'XXXX-99999' format written here are the same codes the
                // register insert below refers to.
                db.PolBezW("insert into FKFormatyNumDok values (@0, 'DOW', 'XXXX-99999', 'KSEF', 15, 'INFRA', '2026-02-01', 'INFRA', '2026-02-01')", okres.okresO, System.Data.DbType.Int32, 4);
            }
            catch { }

            try {
                db.PolBezW("insert into FKSchematyWykaz values(@0, 'KSEF', 'ZK', 'KSEF', 0, '', null, null, 'ZO', 1, 'TR-S(NAG)', '', '', 'INFRA', '2026-02-01', 'INFRA', '2026-02-01')", okres.okresO, System.Data.DbType.Int32, 4);
            } catch { }
            try {
                // Register 'KSEF' of kind 'Z', reusing the format string and 'DOW' type from the
                // first insert.
                db.PolBezW("insert into FKRejestry values(@0, 'ZK', 'KSEF', 'Z', 'KSEF', 0, null, 'A', null, 'ZDtDostWpl', 0, 1, 'A', 'KSEF', 'A', 'R', 'XXXX-99999', null, 'DOW', '', 1, 'Z', 'KSEF', null, '23%', '', 'INFRA', '2026-02-01', 'INFRA', '2026-02-01')", okres.okresO, System.Data.DbType.Int32, 4);
            } catch { }
            try {
                // Group 'K' number 1; the register/schema link and both amount rows below use the
                // same group key.
                db.PolBezW("insert into XIDokObceGrupy values(@0, 'K', 1, '2026-01-01', 'KSEF', '', 'ZK', 'KSEF', 0, 0, '', 0, 0, 2, 1, '', null, 0, 'KA', 0, '', 'W', 'S', 'INFRA', '2026-02-01')", okres.okresO, System.Data.DbType.Int32, 4);
            } catch { }
            try {
                db.PolBezW("insert into XIDokObceRejestrySchematy values(@0, 'K', 1, '2026-01-01', 'NABYWCA', 'VAT', '', 'KSEF', 'KSEF', 'INFRA', '2026-02-01')", okres.okresO, System.Data.DbType.Int32, 4);
            } catch { }
            try {
                db.PolBezW("insert into XIDokObceKwoty values(@0, 'K', 1, '2026-01-01', 'P', 1, 'Netto', '40ZK(NOG)', '', null, 'INFRA', '2026-02-01')", okres.okresO, System.Data.DbType.Int32, 4);
            } catch { }
            try {
                db.PolBezW("insert into XIDokObceKwoty values(@0, 'K', 1, '2026-01-01', 'P', 2, 'Vat', '20ZK(VOG)', '', null, 'INFRA', '2026-02-01')", okres.okresO, System.Data.DbType.Int32, 4);
            } catch { }
            try {
                // Level-0 description '000'; the level-1 row below adds '000-KA', the account the
                // schema definition posts to.
                db.PolBezW("insert into XTPKOpis values(@0, 0, null, '000', 'KSEF', 'KSEF', '000', '', 0, 0, 'P', 'NN', 'WM', 'B', 'P', 0, '', 1, 'R', 0, '', 'INFRA', '2026-02-01', '','INFRA', '2026-02-01')", okres.okresO, System.Data.DbType.Int32, 4);
            } catch { }
            try {
                db.PolBezW("insert into XTPKOpis values(@0, 1, 'KA', '000-KA', 'KSEF', 'KSEF', '000', 'KA', -1, 1, 'P', 'NN', 'WM', 'B', 'P', 0, '', 1, 'R', 0, '', 'INFRA', '2026-02-01', '', 'INFRA', '2026-02-01')", okres.okresO, System.Data.DbType.Int32, 4);
            } catch { }
            try {
                // Account definition for '000' with analytic 'KA'.
                db.PolBezW("insert into FKTPKDefinicjaKonta values(@0, '000', 0, 'L', 1, 'KA', 'N', 7, '9999999', 'INFRA', '2026-02-01', 'INFRA', '2026-02-01')", okres.okresO, System.Data.DbType.Int32, 4);
            } catch { }
            try {
                db.PolBezW("insert into FKSchematyDef values(@0, 'KSEF', 1, 1, 'ZK', null, null, 0, 'KW(NAG)', null, '10Z(P)', '', null, '10ZK(B)', 'Brutto', 0, 100, 0, 0, '', null, null, null, null, null, null, '+', 'K(DEF)', null, '000-KA', null, 0, '', 'Z nagłówka dokumentu', 'INFRA', '2026-02-01', 'INFRA', '2026-02-01')", okres.okresO, System.Data.DbType.Int32, 4);
            } catch { }
            try {
                // Two schema account rows, positions 0 and 1, for the same schema line.
                db.PolBezW("insert into FKSchematyDefKont values(@0, 'KSEF', 1, 1, 0, 'ZK', null, null, null, null, null, null, '000', 'KSEF', 'KA', null, 'INFRA', '2026-02-01', 'INFRA', '2026-02-01')", okres.okresO, System.Data.DbType.Int32, 4);
            } catch { }
            try {
                db.PolBezW("insert into FKSchematyDefKont values(@0, 'KSEF', 1, 1, 1, 'ZK', null, null, null, null, null, 'A-ZNAK', 'KA   ', 'Kontrahenci', null, null, 'INFRA', '2026-02-01', 'INFRA', '2026-02-01')", okres.okresO, System.Data.DbType.Int32, 4);
            } catch { }
        }

        /// <summary>
        /// Refreshes the dataset from the service. All three grid tables are cleared before any
        /// check, so every early return leaves the grids empty. The wait dialog is closed in
        /// finally on every path, including those returns.
        /// </summary>
        private void btnFetch_Click(object sender, EventArgs e) {
            var wait = new SplashWaitDialog();
            wait.Show();
            try {
                dsTemp.Clear();
                // Register formats are reloaded on every fetch so register matching reads the
                // current FaRejFakt contents.
                upr.DajDostepBd().PolDajDS_DA("select RejestrFaktur, FormatNumeruFaktury, ZnakRozdzielenia from FaRejFakt", "FaRejFakt", dsTemp);
                dskSeF.XIPozDoD.Clear();
                dskSeF.XIDokDoD.Clear();
                dskSeF.XSlKthObcy.Clear();
                // Without a user or period nothing can be extracted, so the fetch stops with the
                // grids already empty.
                if (upr == null || okres == null) {
                    MessageBox.Show("Brak informacji o użytkowniku lub okresie obrachunkowym.", "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The company NIP of the active period is passed to the extractor for each
                // invoice.
                var firm = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
                var nip = firm?.nIP;
                if (string.IsNullOrWhiteSpace(nip)) {
                    MessageBox.Show("Nie znaleziono NIP-u firmy dla bieżącego okresu.", "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                var connector = new KseferyConnector(upr);
                // One call returns all outgoing invoices; a failed result shows the service's
                // Polish error message, or a generic one when the result is null.
                var fetchResult = connector.FetchOutgoingInvoices();
                if (fetchResult == null || !fetchResult.Success) {
                    MessageBox.Show(fetchResult != null ? fetchResult.ErrorMessagePl : "Nie udało się pobrać faktur sprzedażowych.", "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                var items = new List<KseferyConnector.OutgoingInvoiceErpExportItem>();
                if (fetchResult.Data != null) {
					// A reported import error does not stop processing. A "missing-permissions:"
					// error gets a modal dialog, any other gets a toast, and invoices returned in
					// the same result are still added below.
					if (!fetchResult.Data.ImportSuccessful && !string.IsNullOrWhiteSpace(fetchResult.Data.ImportErrorMessage) && fetchResult.Data.ImportErrorMessage.IndexOf("missing-permissions:") >= 0) {
						OknaDialogowe.ErrorSzablon("Nie wykonano importu faktur z KSeF. Brak wymaganych uprawnień do pobierania faktur z KSeF. Skontaktuj się z administratorem systemu KSeF.", "KSeF - brak uprawnień");
					}
					else if (!fetchResult.Data.ImportSuccessful && !string.IsNullOrWhiteSpace(fetchResult.Data.ImportErrorMessage)) {
						InfraToastNotifier.Ostrzezenie(fetchResult.Data.ImportErrorMessage);
                    }

                    if (fetchResult.Data.Invoices != null && fetchResult.Data.Invoices.Count > 0) {
                        items.AddRange(fetchResult.Data.Invoices);
                    }
                }

                // An empty list ends the fetch with an information toast and no remarks dialog.
                if (items.Count == 0) {
                    InfraToastNotifier.Informacja("Brak faktur do pobrania.");
                    return;
                }

                InfraToastNotifier.Informacja($"Pobrano {items.Count} faktur z ksefery.pl");

                var imported = 0;
                var uwagi = new List<string>();

                // For each invoice: skip an empty XML, extract, collect remarks, add the header,
                // re-link its lines, add the counterparty, then add the lines.
                foreach (var item in items) {
                    if (item == null || string.IsNullOrWhiteSpace(item.InvoiceXml))
                        continue;

                    // A null result means the XML yielded nothing; the KSeF id is recorded as a
                    // remark and the next invoice follows.
                    var extraction = KSeFExtractorFA3.ExtractFromXml(item.InvoiceXml, item.KsefId, nip, okres.okresO, upr);
                    if (extraction == null) {
                        uwagi.Add("Nie można pobrać dokumentów dla numeru KSEF " + item.KsefId);
                        continue;
                    }

                    if (extraction?.Uwagi != null)
                        uwagi.AddRange(extraction.Uwagi);

                    if (extraction?.DokDoD != null) {
                        // When the extractor found no KSeF number, the service id fills both
                        // nrKsef and tresc; Tresc is what the PDF preview uses to request the
                        // file.
                        if (!string.IsNullOrWhiteSpace(item.KsefId) && string.IsNullOrWhiteSpace(extraction.DokDoD.nrKsef)) {
                            extraction.DokDoD.nrKsef = item.KsefId;
                            extraction.DokDoD.tresc = item.KsefId;
                        }

                        // TryAddDokDoD may replace info3 with the matched register code while the
                        // lines still hold the old value. Lines carrying the old info3 get the new
                        // one so they share the header's key, which the send step uses to find
                        // them. Example: header info3 "" matched to register "FV" turns lines with
                        // "" into "FV".
                        var info3Przed = extraction.DokDoD.info3;
                        // False means a null header or a header whose key is already in the table;
                        // that invoice's lines and counterparty are then not added.
                        if (!TryAddDokDoD(extraction.DokDoD, extraction.KthObcy)) {
                            InfraToastNotifier.Blad("Błąd podczas przetwarzania faktury " + extraction.DokDoD.nrDokumentu + " dla faktury " + item.KsefId + ".");
                            continue;
                        }

                        if (extraction.PozDoD != null)
                            foreach (var poz in extraction.PozDoD.Where(x => x != null && x.info3 == info3Przed))
                                poz.info3 = extraction.DokDoD.info3;

                        // The message is non-empty only when the counterparty is missing or lacks
                        // its analytic kind or key.
                        var kthMsg = TryAddKthObcy(extraction.KthObcy);
                        if (!string.IsNullOrWhiteSpace(kthMsg))
                            InfraToastNotifier.Ostrzezenie(kthMsg);

                        // Line and marker failures are reported per invoice but do not stop the
                        // loop; the header row stays.
                        try {
                            TryAddPozDoD(extraction.PozDoD);
                        }
                        catch {
                            InfraToastNotifier.Blad("Błąd podczas przetwarzania pozycji faktury " + extraction.DokDoD.nrDokumentu + " dla faktury " + item.KsefId + ".");
                        }

                        try {
                            TryAddDokDoDZnaczniki(extraction.DokDoDZnaczniki);
                        }
                        catch {
                            InfraToastNotifier.Blad("Błąd podczas przetwarzania znaczników GTU faktury " + extraction.DokDoD.nrDokumentu + " dla faktury " + item.KsefId + ".");
                        }

                        imported++;
                    }
                }

                // All remarks from every invoice are shown together in one dialog after the loop.
                if (uwagi.Any()) {
                    OknaDialogowe.AsteriskSzablon(string.Join(System.Environment.NewLine, uwagi), "Uwagi");
                }
            }
            catch (Exception ex) {
                OknaDialogowe.ErrorSzablon("Błąd importowania faktur z KSeF", "Błąd", ex);
            }
            finally {
                wait.Close();
            }
        }

        /// <summary>
        /// Adds one header unless its key is already present. Nulls are replaced by 0, "" or false
        /// to build the ten-column lookup. A new row is filled by reflection, pre-selected, given
        /// the counterparty's short name, a default issue date, operator and timestamp, and then
        /// checked against FaRejFakt to find its register.
        /// </summary>
        private bool TryAddDokDoD(XIDokDoD dok, XSlKthObcy kth) {
            if (dok == null)
                return false;

            // A null year becomes 0 so the key lookup still runs.
            short rok = (short)(dok.rok ?? 0);
            string rodzajDokumentow = dok.rodzajDokumentow.HasValue ? dok.rodzajDokumentow.ToString() : string.Empty;
            string nrSystemu = dok.nrSystemu.HasValue ? dok.nrSystemu.ToString() : string.Empty;
            bool czyZaksFK = dok.czyZaksFK ?? false;
            string info1 = dok.info1 ?? string.Empty;
            string info2 = dok.info2 ?? string.Empty;
            string info3 = dok.info3 ?? string.Empty;
            string nrDokumentu = dok.nrDokumentu ?? string.Empty;
            string analityka = dok.analityka ?? string.Empty;
            string kluczGlowny = dok.kluczGlowny ?? string.Empty;

            if (dskSeF.XIDokDoD.FindByRokRodzajDokumentowNrSystemuCzyZaksFKInfo1Info2Info3NrDokumentuAnalitykaKluczGlowny(
                    rok,
                    rodzajDokumentow,
                    nrSystemu,
                    czyZaksFK,
                    info1,
                    info2,
                    info3,
                    nrDokumentu,
                    analityka,
                    kluczGlowny) != null) {
                return false;
            }

            DSKSeF.XIDokDoDRow row = dskSeF.XIDokDoD.NewXIDokDoDRow();
            FillRowFromObject(row, dok);
            // New rows start selected, so "send to posting" covers all fetched invoices unless the
            // user unticks some.
            row.Wybrana = true;
            if (kth != null)
                row.NazwaPodmiotu = kth.nazwaSkr;
            // Only when the source has no issue date; FillRowFromObject has already written DBNull
            // or a default for that column.
            if (dok.dataWystawienia == null)
                row["DataWystawienia"] = DateTime.Now;
            row["Oper"] = upr != null ? upr.Login : string.Empty;
            row["DataCzas"] = DateTime.Now;
            try {
                // Splits the invoice number by the first character of each register's separator
                // and uses the index of '2' in its number format as a 1-based segment position.
                // Example: format "1/2/3", separator "/", number "15/FV/2024" gives IndexOf = 2,
                // nums[1] = "FV", which matches register "FV". At position 1 the first segment
                // only needs to start with the code, e.g. "FV15". A '2' at index 0 never matches.
                // The first match wins; any per-row error is ignored, leaving the extractor's
                // info3.
                foreach (DataRow r in dsTemp.Tables["FaRejFakt"].Rows) {
                    try {
                        string[] nums = dok.nrDokumentu.Split(r["ZnakRozdzielenia"].ToString()[0]);
                        int posOfRejestr = r["FormatNumeruFaktury"].ToString().IndexOf("2");
                        if (posOfRejestr > 0) {
                            if (nums[posOfRejestr - 1] == r["RejestrFaktur"].ToString() || posOfRejestr == 1 && nums[posOfRejestr - 1].StartsWith(r["RejestrFaktur"].ToString())) {
                                row.Info3 = r["RejestrFaktur"].ToString();
                                // dok.info3 is updated too, so the caller can compare it with the
                                // value it saved before the call.
                                dok.info3 = row.Info3;
                                break;
                            }
                        }
                    }
                    catch { }
                }
            }
            catch { }

            // The row joins the table only after register matching, so it carries its final Info3.
            dskSeF.XIDokDoD.AddXIDokDoDRow(row);
            return true;
        }

        private void TryAddDokDoDZnaczniki(List<XIDokDoDZnaczniki> znaczniki) {
        }

        /// <summary>
        /// Adds lines keyed on twelve columns with the same null defaults as the header; a line
        /// whose key already exists is skipped silently.
        /// </summary>
        private void TryAddPozDoD(List<XIPozDoD> pozycje) {
            if (pozycje == null || pozycje.Count == 0)
                return;

            foreach (var pozycja in pozycje) {
                if (pozycja == null)
                    continue;

                short rok = (short)(pozycja.rok ?? 0);
                string rodzajDokumentow = pozycja.rodzajDokumentow.HasValue ? pozycja.rodzajDokumentow.ToString() : string.Empty;
                string nrSystemu = pozycja.nrSystemu.HasValue ? pozycja.nrSystemu.ToString() : string.Empty;
                bool czyZaksFK = pozycja.czyZaksFK ?? false;
                string info1 = pozycja.info1 ?? string.Empty;
                string info2 = pozycja.info2 ?? string.Empty;
                string info3 = pozycja.info3 ?? string.Empty;
                string nrDokumentu = pozycja.nrDokumentu ?? string.Empty;
                string indeks = pozycja.indeks ?? string.Empty;
                // A null line number becomes 0 for the lookup.
                int lpPozDok = pozycja.lpPozDok ?? 0;
                string kluczGlowny = pozycja.kluczGlowny ?? string.Empty;
                string analityka = pozycja.analityka ?? string.Empty;

                if (dskSeF.XIPozDoD.FindByRokRodzajDokumentowNrSystemuCzyZaksFKInfo1Info2Info3NrDokumentuIndeksLpPozDokKluczGlownyAnalityka(
                        rok,
                        rodzajDokumentow,
                        nrSystemu,
                        czyZaksFK,
                        info1,
                        info2,
                        info3,
                        nrDokumentu,
                        indeks,
                        lpPozDok,
                        kluczGlowny,
                        analityka) != null) {
                    continue;
                }

                DSKSeF.XIPozDoDRow row = dskSeF.XIPozDoD.NewXIPozDoDRow();
                FillRowFromObject(row, pozycja);
                row["Oper"] = upr != null ? upr.Login : string.Empty;
                row["DataCzas"] = DateTime.Now;

                dskSeF.XIPozDoD.AddXIPozDoDRow(row);
            }
        }

        /// <summary>
        /// Returns a Polish warning instead of throwing; "" means the counterparty was added or was
        /// already present. Rows are keyed by rdAnalityk and analitykaKlucz, so a counterparty
        /// shared by several invoices is added once.
        /// </summary>
        private string TryAddKthObcy(XSlKthObcy kth) {
            if (kth == null || string.IsNullOrWhiteSpace(kth.rdAnalityk) || string.IsNullOrWhiteSpace(kth.analitykaKlucz)) {
                if (kth == null)
                    return "Niezdefiniowany kontrahent";
                else if (string.IsNullOrWhiteSpace(kth.rdAnalityk))
                    return "Niezdefiniowany rodzaj analityki dla kontrahenta " + kth.nazwaSkr;
                else if (string.IsNullOrWhiteSpace(kth.analitykaKlucz))
                    return "Niezdefiniowany klucz analityki dla kontrahenta " + kth.nazwaSkr;
            }
            if (dskSeF.XSlKthObcy.FindByRdAnalitykAnalitykaKlucz(kth.rdAnalityk, kth.analitykaKlucz) != null)
                return "";

            DSKSeF.XSlKthObcyRow row = dskSeF.XSlKthObcy.NewXSlKthObcyRow();
            FillRowFromObject(row, kth);
            row["Oper"] = upr != null ? upr.Login : string.Empty;
            row["DataCzas"] = DateTime.Now;
            dskSeF.XSlKthObcy.AddXSlKthObcyRow(row);
            return "";
        }

        /// <summary>
        /// Copies public fields into columns by name: the column name with its first letter
        /// lowercased is looked up as a public field, e.g. "NrDokumentu" → nrDokumentu. Columns
        /// with no such field are left untouched. A null value becomes DBNull when the column
        /// allows it, otherwise the type default.
        /// </summary>
        private static void FillRowFromObject(DataRow row, object source) {
            if (row == null || source == null)
                return;

            var sourceType = source.GetType();
            foreach (DataColumn col in row.Table.Columns) {
                var fieldName = char.ToLowerInvariant(col.ColumnName[0]) + col.ColumnName.Substring(1);
                var field = sourceType.GetField(fieldName);
                if (field == null)
                    continue;

                var value = field.GetValue(source);
                if (value == null) {
                    row[col] = col.AllowDBNull ? DBNull.Value : GetDefaultValue(col.DataType);
                    continue;
                }
                // Any non-null field whose name reads "ULICA" in upper case is always written as
                // an empty string; a null one took the default branch above.
                if (fieldName.ToUpper() == "ULICA")
                    row[col] = "";
                else {
                    row[col] = ConvertToColumnType(col.DataType, value);
                }
            }
        }

        /// <summary>
        /// Converts by column type; a char becomes its one-character string. Unlisted types pass
        /// through unchanged. Convert throws on values that do not fit, e.g. a non-numeric string
        /// for an int column, and the exception reaches the caller.
        /// </summary>
        private static object ConvertToColumnType(Type targetType, object value) {
            if (targetType == typeof(string))
                return value is char ? value.ToString() : Convert.ToString(value);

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
        /// "" for strings, the zero instance for value types (0, false, DateTime.MinValue), null
        /// for other reference types.
        /// </summary>
        private static object GetDefaultValue(Type type) {
            if (type == typeof(string))
                return string.Empty;
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// On each header change the line grid is filtered by NrDokumentu and the invoice PDF is
        /// fetched by Tresc and loaded into the viewer. Every exception is swallowed: with no
        /// current row the cast chain throws and nothing changes, and a failed download leaves the
        /// previous preview shown.
        /// </summary>
        private void bdsNag_CurrentChanged(object sender, EventArgs e) {
            try {
                var row = (bdsNag.Current as DataRowView).Row as DSKSeF.XIDokDoDRow;
                // Single quotes are doubled for the filter literal, e.g. O'Brien becomes O''Brien.
                bdsPoz.Filter = "NrDokumentu='" + (row?.NrDokumentu.Replace("'", "''") ?? string.Empty) + "'";
                var data = GetPDFFile(row?.Tresc);
                using (var fileStream = new MemoryStream(data)) {
                    // The viewer loads from a path, so the bytes go to one fixed temp file that
                    // each selection overwrites.
                    File.WriteAllBytes(Path.Combine(Path.GetTempPath(), "ksef_invoice_preview.pdf"), data);
                    this.pdfViewer.Load(Path.Combine(Path.GetTempPath(), "ksef_invoice_preview.pdf"));
                }
            }
            catch {   }
        }

        /// <summary>
        /// Saves the selected invoices. A zero gross amount is only marked exported. A KSeF number
        /// already known in FK or foreign documents gets its number propagated, is marked and
        /// skipped. Otherwise PobierzNumerKsef runs first; only when it reports no update are the
        /// header and its lines saved and the invoice marked. Afterwards every counterparty row is
        /// saved, errors are listed, and the user may open the posting window.
        /// </summary>
        private void btnKsieguj_Click(object sender, EventArgs e) {
            if (!dskSeF.XIDokDoD.Any(r => r.Wybrana)) {
                InfraToastNotifier.Informacja("Nie wybrano żadnej faktury do przekazania do dekretacji.");
                return;
            }
            var bledy = new List<string>();
            foreach (var dokRow in dskSeF.XIDokDoD.Where(r => r.Wybrana)) {
                XIDokDoD dok = XIDokDoD.DataRow2XIDokDoD(dokRow);
                // A null gross amount takes the normal path; only an explicit 0 is skipped.
                if(dok.kwotaBrutto.HasValue && dok.kwotaBrutto.Value == 0) {
                    OznaczJakoWyeksportowany(dokRow.NrKsef);
                    continue;
                }
                if (FKDokNag.CzyIstniejeNrKsef(dok.nrKsef) || XIDokDoD.CzyIstniejeNrKsef(dok.nrKsef)) {
                    PobierzNumerKsef(dokRow);
					OznaczJakoWyeksportowany(dokRow.NrKsef);
					continue;
                }
                try {
                    // True means an existing accounting or foreign document received the KSeF
                    // number, so nothing is inserted and no export mark is sent for it.
                    if (!PobierzNumerKsef(dokRow)) {
                        dok.Dopisz();
                        // Lines are matched on the header's ten key columns, which is why the
                        // fetch loop re-links each line's Info3 to the header.
                        var pozList = dskSeF.XIPozDoD.Where(
                            p => p.Rok == dokRow.Rok &&
                                p.RodzajDokumentow == dokRow.RodzajDokumentow &&
                                p.NrSystemu == dokRow.NrSystemu &&
                                p.Info1 == dokRow.Info1 &&
                                p.Info2 == dokRow.Info2 &&
                                p.Info3 == dokRow.Info3 &&
                                p.NrDokumentu == dokRow.NrDokumentu &&
                                p.CzyZaksFK == dokRow.CzyZaksFK &&
                                p.Analityka == dokRow.Analityka &&
                                p.KluczGlowny == dokRow.KluczGlowny);

                        foreach (var pozRow in pozList) {
                            XIPozDoD poz = XIPozDoD.DataRow2XIPozDoD(pozRow);
                            // A line that fails to save is skipped and listed at the end. The header
                            // and the export mark still go ahead.
                            try {
                                poz.Dopisz();
                            } catch (Exception ex) { bledy.Add(dokRow.NrDokumentu + " poz. " + pozRow.LpPozDok + ": " + ex.Message); }
                        }
                        // The mark is sent only after the header was saved; if Dopisz throws, the
                        // outer catch records the error and the invoice stays unmarked.
                        OznaczJakoWyeksportowany(dokRow.NrKsef);
                    }
                }
                catch (Exception ex) { bledy.Add(dokRow.NrDokumentu + ": " + ex.Message); }
            }
            // All counterparty rows in the table are saved, not only those of selected invoices;
            // each failure, such as an existing record, is ignored.
            foreach (DSKSeF.XSlKthObcyRow kthRow in dskSeF.XSlKthObcy.Rows) {
                XSlKthObcy kth = XSlKthObcy.DataRow2XSlKthObcy(kthRow);
                try {
                    kth.Dopisz();
                }
                catch { }
            }

            if (bledy.Any())
                OknaDialogowe.ErrorSzablon("Nie przekazano do dekretacji:" + Environment.NewLine + string.Join(Environment.NewLine, bledy), "KSeF", this);
            else
                InfraToastNotifier.Informacja("Pobrane faktury sprzedażowe przekazano do dekretacji.");
            // The question is asked whether or not errors occurred.
            if (OknaDialogowe.QuestionSzablon("Czy otworzyć okno dokumentów do dekretacji?", "KSeF") == DialogResult.Yes) {
                var sys = new Infra.NFK.ObceSystemy.CntrlObceSystemy(upr, okres);
                sys.FKDokObce_DoDekretacji_View();
            }
        }

        /// <summary>
        /// Marks one invoice as exported on the service; any failure is swallowed so the caller's
        /// loop continues.
        /// </summary>
        private void OznaczJakoWyeksportowany(string nrKsef) {
            try {
                var connector = new KseferyConnector(upr);
                connector.MarkOutgoingInvoiceExported(nrKsef);
            }
            catch { }
        }

        /// <summary>
        /// Downloads the current invoice's PDF by Tresc, writes it to the temp folder and opens it
        /// with the system's default application. Missing user, row or KSeF number stops with a
        /// message.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e) {
            if (upr == null) {
                MessageBox.Show("Brak informacji o użytkowniku.", "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var rowView = bdsNag.Current as DataRowView;
            var dokRow = rowView?.Row as DSKSeF.XIDokDoDRow;
            if (dokRow == null) {
                MessageBox.Show("Nie wybrano faktury.", "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var ksefNum = dokRow.Tresc;
            if (string.IsNullOrWhiteSpace(ksefNum)) {
                MessageBox.Show("Brak numeru KSeF w polu Treść.", "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            try {
                var data = GetPDFFile(ksefNum);
                string fileName = "invoice_" + ksefNum + ".pdf";
                if (string.IsNullOrWhiteSpace(fileName))
                    fileName = "ksef-" + ksefNum + ".pdf";
                // Invalid file-name characters become '_', e.g. KSeF number "a/b" gives
                // "invoice_a_b.pdf".
                foreach (var invalid in Path.GetInvalidFileNameChars())
                    fileName = fileName.Replace(invalid, '_');
                if (!fileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
                    fileName += ".pdf";

                var tempPath = Path.Combine(Path.GetTempPath(), fileName);
                File.WriteAllBytes(tempPath, data);
                Process.Start(tempPath);
            } catch (Exception ex) {
                MessageBox.Show("Nie udało się otworzyć pliku PDF: " + ex.Message, "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns decoded PDF bytes, or null after a message box for a failed call, an empty
        /// payload or invalid Base64. The wait dialog is closed in finally on every path, so
        /// callers only need to handle null.
        /// </summary>
        public byte[] GetPDFFile(string ksefNum) {
            var wait = new SplashWaitDialog();
            wait.Show();
            try {
                var connector = new KseferyConnector(upr);
                var pdfResult = connector.GetOutgoingInvoicePdf(ksefNum);
                if (pdfResult == null || !pdfResult.Success) {
                    MessageBox.Show(pdfResult != null ? pdfResult.ErrorMessagePl : "Nie udało się pobrać pliku PDF.", "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

                if (pdfResult.Data == null || string.IsNullOrWhiteSpace(pdfResult.Data.Base64Content)) {
                    MessageBox.Show("Usługa KSeF nie zwróciła zawartości PDF.", "KSeF", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return null;
                }

                try {
                    // A malformed Base64 string throws FormatException, which is shown and turned
                    // into null.
                    return Convert.FromBase64String(pdfResult.Data.Base64Content);
                }
                catch (Exception ex) {
                    MessageBox.Show(ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            finally {
                wait.Close();
            }
        }

        /// <summary>
        /// Seeding runs each time the form opens. It uses upr and okres without null checks, so
        /// they must be set through the two-argument constructor.
        /// </summary>
        private void FrmKsefFakturyPrzychodzace_Load(object sender, EventArgs e) {
            CheckKsefInserts();
        }

        /// <summary>
        /// Opens the posting window for the same user and period without sending anything.
        /// </summary>
        private void otwórzDokumentyDoDekretacjiToolStripMenuItem_Click(object sender, EventArgs e) {
            var sys = new Infra.NFK.ObceSystemy.CntrlObceSystemy(upr, okres);
            sys.FKDokObce_DoDekretacji_View();
        }

		/// <summary>
		/// Ticks all rows if any is unticked; only when every row is ticked does it untick them
		/// all. Example: three rows with one unticked become all ticked. An empty table takes the
		/// second branch and changes nothing.
		/// </summary>
		private void button1_Click(object sender, EventArgs e) {
            if (dskSeF.XIDokDoD.Any(r => !r.Wybrana)) {
                foreach (DSKSeF.XIDokDoDRow row in dskSeF.XIDokDoD.Rows) {
                    row.Wybrana = true;
                }
            } else {
                foreach (DSKSeF.XIDokDoDRow row in dskSeF.XIDokDoD.Rows) {
                    row.Wybrana = false;
                }
            }
        }

        /// <summary>
        /// Looks up KSeF numbers for selected invoices; only those whose lookup reported an update
        /// are counted and marked exported.
        /// </summary>
        private void btnKsefNumb_Click(object sender, EventArgs e) {
            if (upr == null) {
                InfraToastNotifier.Informacja("Brak informacji o użytkowniku.");
                return;
            }
            if (!dskSeF.XIDokDoD.Any(r => r.Wybrana)) {
                InfraToastNotifier.Informacja("Nie wybrano żadnej faktury.");
                return;
            }
            Int32 ilePobranych = 0;
            foreach (var dokRow in dskSeF.XIDokDoD.Where(r=>r.Wybrana)) {
                if (PobierzNumerKsef(dokRow)) {
                    ilePobranych++;
                    OznaczJakoWyeksportowany(dokRow.NrKsef);
                }
            }
            if (ilePobranych > 0)
                InfraToastNotifier.Sukces("Pobrano numery KSeF dla " + ilePobranych.ToString() + " faktur.");
            else
                InfraToastNotifier.Informacja("Nie pobrano żadnego numeru KSeF.");
        }

        /// <summary>
        /// Asks the service for the KSeF number of the row's invoice and writes it into NrKsef and
        /// Tresc. It then looks for an FK document in the period with the row's year, issue month
        /// and the invoice number returned by the service, kept only if its voucher's register kind
        /// is SK, WD, SU or ET. If one exists it updates that document and its decrees and returns
        /// true. Otherwise it updates foreign documents of the same year and number in groups of
        /// those register kinds and returns true only if one was modified.
        /// </summary>
        public bool PobierzNumerKsef(DSKSeF.XIDokDoDRow dokRow) {
            // Without an invoice number no call is made and false is returned.
            if (string.IsNullOrWhiteSpace(dokRow.NrDokumentu))
                return false;

            var connector = new KseferyConnector(upr);
            var refResult = connector.GetOutgoingInvoiceKsefId(dokRow.NrDokumentu);
            if (refResult == null || !refResult.Success || refResult.Data == null || string.IsNullOrWhiteSpace(refResult.Data.KsefReferenceNumber)) {
                return false;
            }

            dokRow.NrKsef = refResult.Data.KsefReferenceNumber;
            dokRow.Tresc = refResult.Data.KsefReferenceNumber;

            // The first document passing the register-kind filter is used; the others are ignored.
            FKDokNag dok = FKDokNag.DajObiektyDokNr(okres.okresO, dokRow.Rok, dokRow.DataWystawienia.Month, refResult.Data.InvoiceNumber).Where(x => {
                var dowN = FKDowNag.DajObiekt(x.okresO, x.rok, x.mies, x.dowodNr);
                var rej = FKRejestry.DajObiekt(dowN.okresO, dowN.syRejestru);
                if(rej.rdRejestru == "SK" || rej.rdRejestru == "WD" || rej.rdRejestru == "SU" || rej.rdRejestru == "ET")
                    return true;
                return false;
            }).FirstOrDefault();
            if (dok != null) {
				// The header is rewritten only when its number differs and its KSeF kind is not
				// yet "NrKsef"; the decrees below are checked on their own.
				if (dok.nrKsef != refResult.Data.KsefReferenceNumber && dok.rodzajKsef != "NrKsef") {
					dok.rodzajKsef = "NrKsef";
					dok.nrKsef = refResult.Data.KsefReferenceNumber;
					dok.Modyfikuj();
				}
				// Decrees are found both by document position and by document number; each one
				// whose number differs is saved, with save failures ignored.
				foreach (var d in FKDekrety.DajDekretyDowoduDokLp(dok.okresO.Value, dok.rok.Value, dok.mies.Value, dokRow.NrDowodu, dok.dokLp.Value)) {
                    if (d.nrKsef != refResult.Data.KsefReferenceNumber) {
                        d.nrKsef = refResult.Data.KsefReferenceNumber;
                        try {
                            d.Modyfikuj();
                        } catch { }
                    }
                }
                foreach (var d in FKDekrety.DajDekretyDowoduDekretDokNr(dok.okresO.Value, dok.rok.Value, dok.mies.Value, dokRow.NrDowodu, dokRow.NrDokumentu)) {
                    if (d.nrKsef != refResult.Data.KsefReferenceNumber) {
                        d.nrKsef = refResult.Data.KsefReferenceNumber;
                        try {
                            d.Modyfikuj();
                        } catch { }
                    }
                }
                // Returns true once a matching FK document exists, even if no decree needed a
                // change.
                return true;
            }
            else {
                // Stays false unless at least one foreign document was saved, so an unchanged or
                // failed update makes the caller insert the invoice.
                var zmod = false;
				foreach (var dokd in XIDokDoD.DajWszystkoRokNrDokumentu(dokRow.Rok, dokRow.NrDokumentu)) {
                    var grupa = XIDokObceGrupy.DajObiektDataZmianyNajwieksza(okres.okresO, dokd.rodzajDokumentow.Value, dokd.nrSystemu.Value);
                    if(grupa != null && (grupa.rdRejestruFK == "SK" || grupa.rdRejestruFK == "WD" || grupa.rdRejestruFK == "SU" || grupa.rdRejestruFK == "ET")) {
                        if (dokd.nrKsef != refResult.Data.KsefReferenceNumber || dokd.rodzajKsef != "NrKsef") {
                            dokd.rodzajKsef = "NrKsef";
                            dokd.nrKsef = refResult.Data.KsefReferenceNumber;
                            try {
                                dokd.Modyfikuj();
                                zmod = true;
                            } catch { }
                        }
                    }
                }
                return zmod;
            }
        }

    }
}
