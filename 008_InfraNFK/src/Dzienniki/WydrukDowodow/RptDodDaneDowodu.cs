/*
 * Builds a C1Report that shows one document's dynamic data columns as a grid of label and value
 * pairs. DajRaport picks the flagged columns of the DOWODY table and builds a table with
 * Opis/Wartosc column pairs. It fills the labels column by column, sets the column widths through
 * MenedzerKolumnRaportu and stores this form in the report's Tag. The static UstawDane,
 * UstawSzerokosc and OszacujWysokosc cast that Tag back, so DajRaport must run first on the same
 * report. UstawDane then writes one document's values into the value columns and binds the table
 * as the report's recordset.
 */
using System;
using System.Data;
using System.Linq;
using C1.Win.C1Report;
using Infra.Formy;

namespace Infra.NFK.Dzienniki.WydrukDowodow {
    public class RptDodDaneDowodu : System.Windows.Forms.Form {

        /// <summary>
        /// Key put in the ExtendedProperties of each Wartosc column, so the width loop can tell
        /// value columns from label columns.
        /// </summary>
        private static string KolumnaWartosci = "KolumnaWartosci";

        private DataTable dt;
        private int liczbaKolumnPrezentacjiDanych;
        private DataColumn[] kolumnyZDanymiDowodu;
        private MenedzerKolumnRaportu menKolumny;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private C1Report rptDaneDowodu;

        public RptDodDaneDowodu() {
            InitializeComponent();
        }

        public C1Report DajRaport(DSDzienniki ds, int liczbaKolumnPrezentacjiDanych, System.Drawing.Color kolorTla) {
            menKolumny = new MenedzerKolumnRaportu(PoleManedzerKolumn);
            var dsRaport = new DataSet();
            dt = new DataTable("daneDowodu");
            dsRaport.Tables.Add(dt);
            // Only columns carrying the KluczKolumnaDynamiczna property are shown, in their table
            // order; an empty result throws below.
            kolumnyZDanymiDowodu = ds.DajTabeleDlaRodzajuDziennika("DOWODY").Columns.Cast<DataColumn>().Where(c => c.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaDynamiczna)).ToArray();
            if (kolumnyZDanymiDowodu.Length == 0) {
                throw new ArgumentException("Tabela DOWODY nie zawiera żadnej kolumny z danymi. Czy wybrano wzorzec?");
            }

            // Caps the number of pairs at the number of data columns, e.g. 4 requested with 3 data
            // columns gives 3 pairs.
            liczbaKolumnPrezentacjiDanych = Math.Min(liczbaKolumnPrezentacjiDanych, kolumnyZDanymiDowodu.Length);
            this.liczbaKolumnPrezentacjiDanych = liczbaKolumnPrezentacjiDanych;
            for (int i = 0; i < liczbaKolumnPrezentacjiDanych; ++i) {
                dt.Columns.Add("Opis" + i, typeof(string));
                dt.Columns.Add("Wartosc" + i, typeof(string)).ExtendedProperties.Add(KolumnaWartosci, true);
            }

            // dodaj wiersze dla każdej kolumny danych
            {
                // Ceiling division giving rows per pair, e.g. 7 data columns over 3 pairs gives 6
                // / 3 + 1 = 3 rows.
                int iloscWierszy = (kolumnyZDanymiDowodu.Length - 1) / liczbaKolumnPrezentacjiDanych + 1;
                for (int iWiersz = 0; iWiersz < iloscWierszy; ++iWiersz) {
                    DataRow r = dt.NewRow();
                    for (int iKolumna = 0; iKolumna < liczbaKolumnPrezentacjiDanych; ++iKolumna) {
                        // Cells are filled column by column, so the last pair column can run past
                        // the source columns and stay empty, which the check below handles.
                        int iKolZrodlowa = DajIndeksKolumnyDanychZrodlowych(iWiersz, iKolumna, iloscWierszy);
                        if (iKolZrodlowa < kolumnyZDanymiDowodu.Length) {
                            DataColumn kol = kolumnyZDanymiDowodu[iKolZrodlowa];
                            string wartosc;
                            // The label comes from the KluczKolumnaNazwa extended property when
                            // present, otherwise from the column name; newlines become spaces so
                            // the label stays on one line.
                            if (kol.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaNazwa)) {
                                wartosc = (string)kol.ExtendedProperties[DSDzienniki.KluczKolumnaNazwa];
                            } else {
                                wartosc = kol.ColumnName;
                            }

                            wartosc = wartosc.Replace(System.Environment.NewLine, " ");
                            // Columns were added in Opis/Wartosc pairs, so even index iKolumna * 2
                            // is the label of pair iKolumna.
                            r[iKolumna * 2] = wartosc;
                        }
                    }

                    dt.Rows.Add(r);
                }
            }

            // 40% szerokości na opisy, 60% wartość
            const float proporcjaOpisow = 0.40f;
            // Each pair gets an equal share of the width, split 40/60 below, e.g. 2 pairs give 50%
            // each: 20% label, 30% value.
            float szerokoscPojedynczejKolumnyProcentowo = 100f / liczbaKolumnPrezentacjiDanych;
            foreach (DataColumn kol in dt.Columns) {
                var kolKopiuj = new KolumnaWyliczana(kol.ColumnName, kol.ColumnName);
                kolKopiuj.Anchor = AnchorEnum.LeftRightBottom;
                kolKopiuj.MarginesLewo = 50;
                kolKopiuj.MarginesPrawo = 50;
                kolKopiuj.Wyrownanie = C1.Win.C1Report.FieldAlignEnum.GeneralAlign;
                kolKopiuj.StylKolumny.SizeType = System.Windows.Forms.SizeType.Percent;
                if (!kol.ExtendedProperties.ContainsKey(KolumnaWartosci)) {
                    kolKopiuj.StylKolumny.Width = szerokoscPojedynczejKolumnyProcentowo * proporcjaOpisow;
                } else {
                    kolKopiuj.StylKolumny.Width = szerokoscPojedynczejKolumnyProcentowo * (1 - proporcjaOpisow);
                }

                kolKopiuj.PokazLinie = false;
                kolKopiuj.PokazLinieGdyNiewidoczna = false;
                menKolumny.DodajKolumne(kolKopiuj);
            }

            PoleLiniaPodkresleniaPrzed.Visible = false;
            PoleLiniaPodkresleniaPo.Visible = false;
            // The Tag is the only link the static methods use to get back the table and the column
            // settings.
            rptDaneDowodu.Tag = this;
            return rptDaneDowodu;
        }

        private Field PoleManedzerKolumn {
            get {
                return rptDaneDowodu.Fields["menedzerKolumn"];
            }
        }

        private Field PoleLiniaPodkresleniaPrzed {
            get {
                return rptDaneDowodu.Fields["lnPodkresleniePrzed"];
            }
        }
        
        private Field PoleLiniaPodkresleniaPo {
            get {
                return rptDaneDowodu.Fields["lnPodkresleniePo"];
            }
        }

        /// <summary>
        /// Fills the odd, value column of each pair for one document row, using the same row count
        /// and column-major index as DajRaport. Non-null DateTime values become short date strings
        /// in the current culture; other values, DBNull included, are copied as they are.
        /// </summary>
        public static void UstawDane(DataRow dowod, C1Report raport) {
            var thisZUruchomienia = (RptDodDaneDowodu)raport.Tag; // this raportu wywołania
            int iloscWierszy = (thisZUruchomienia.kolumnyZDanymiDowodu.Length - 1) / thisZUruchomienia.liczbaKolumnPrezentacjiDanych + 1;
            for (int i = 0; i < thisZUruchomienia.dt.Rows.Count; ++i) {
                DataRow r = thisZUruchomienia.dt.Rows[i];
                for (int iKolumna = 0; iKolumna < thisZUruchomienia.liczbaKolumnPrezentacjiDanych; ++iKolumna) {
                    int iKolZrodlowa = thisZUruchomienia.DajIndeksKolumnyDanychZrodlowych(i, iKolumna, iloscWierszy);
                    if (iKolZrodlowa < thisZUruchomienia.kolumnyZDanymiDowodu.Length) {
                        DataColumn kol = thisZUruchomienia.kolumnyZDanymiDowodu[iKolZrodlowa];
                        object wartosc;
                        if (kol.DataType == typeof(DateTime) && !dowod.IsNull(kol.ColumnName)) {
                            wartosc = ((DateTime)dowod[ kol.ColumnName ]).ToShortDateString();
                        } else {
                            wartosc = dowod[ kol.ColumnName ];
                        }

                        r[iKolumna * 2 + 1] = wartosc;
                    }
                }
            }

            // The report reads the table through a BindingSource set to the table's DataSet and
            // name.
            var ds = new System.Windows.Forms.BindingSource();
            ds.DataSource = thisZUruchomienia.dt.DataSet;
            ds.DataMember = thisZUruchomienia.dt.TableName;
            raport.DataSource.Recordset = ds;
        }

        public static void UstawSzerokosc(C1Report raport, double szerokosc) {
            var thisZUruchomienia = (RptDodDaneDowodu)raport.Tag; // this raportu wywołania
            // Sets the width of the report field that holds the column manager.
            thisZUruchomienia.PoleManedzerKolumn.Width = szerokosc;
        }

        public static double OszacujWysokosc(C1Report raport, int liczbaNowychLinii) {
            var thisZUruchomienia = (RptDodDaneDowodu)raport.Tag; // this raportu wywołania
            // Height is the row height times all manager rows plus the extra lines passed in, e.g.
            // 15 × (3 + 2) = 75.
            return thisZUruchomienia.menKolumny.WysokoscWiersza * (thisZUruchomienia.menKolumny.LiczbaWszystkichWierszy + liczbaNowychLinii);
        }

        /// <summary>
        /// Column-major index, e.g. with 3 rows, row 1 of pair 2 maps to 1 + 2 × 3 = 7.
        /// </summary>
        private int DajIndeksKolumnyDanychZrodlowych(int iWiersz, int iKolumna, int iloscWierszy) {
            return iWiersz + iKolumna * iloscWierszy;
        }

        private void rptSumy_StartReport(object sender, EventArgs e) {

        }

        private void rptSumy_StartSection(object sender, ReportEventArgs e) {
            var section = e.Section;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The report layout comes from the resource string, and the lookups of the menedzerKolumn,
        /// lnPodkresleniePrzed and lnPodkresleniePo fields depend on the fields it defines.
        /// </summary>
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(RptDodDaneDowodu));
            this.label1 = new System.Windows.Forms.Label();
            this.rptDaneDowodu = new C1Report();
            ((System.ComponentModel.ISupportInitialize)(this.rptDaneDowodu)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(86, 81);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Kontener raportów";
            // 
            // rptDaneDowodu
            // 
            this.rptDaneDowodu.ReportDefinition = resources.GetString("rptDaneDowodu.ReportDefinition");
            this.rptDaneDowodu.ReportName = "RptDetale";
            // 
            // RptDodDaneDowodu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(681, 223);
            this.Controls.Add(this.label1);
            this.Name = "RptDodDaneDowodu";
            this.Text = "RptDodDaneDowodu";
            ((System.ComponentModel.ISupportInitialize)(this.rptDaneDowodu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
