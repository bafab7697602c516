/*
 * Builds a secondary C1Report that prints sum rows aligned under the visible columns of a detail
 * report. DajRaport walks the detail columns in order and copies the width, margins and alignment
 * of each summed column. It merges runs of non-summed columns into padding columns: the first one
 * shows the sum name and later ones are blank. The resulting column manager is stored in the
 * report's Tag, where rptSumy_StartReport, DajMenedzer and OszacujWysokosc read it back, so
 * DajRaport must run first. The three underline fields are hidden in DajRaport or sized in
 * StartReport, and UstawDane binds a filtered, sorted table as the recordset.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Report;
using Infra.Formy;

namespace Infra.NFK.EwidencjaVAT.Wydruk
{
    public class RptDodSumy : Form
    {
        /// <summary>
        /// Line options kept from DajRaport so that rptSumy_StartReport can read them when the
        /// report starts.
        /// </summary>
        private WyswietlanieLiniiEnum wyswietlanieLiniiPrzed;
        private WyswietlanieLiniiEnum wyswietlanieLiniiWSrodku;
        private WyswietlanieLiniiEnum wyswietlanieLiniiPo;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private C1.Win.C1Report.C1Report rptSumy;

        static RptDodSumy()
        {
            // Aby ³adowaæ schemat danych dla klasy DSEwidencjaVAT (wiem, ¿e to jest brzydkie...)
            new DSEwidencjaVAT();
        }

        public RptDodSumy()
        {
            InitializeComponent();

        }

        public C1.Win.C1Report.C1Report DajRaport(
            string[] kolumnyDoSumowania,
            MenedzerKolumnRaportu menDetale,
            string nazwaKolumnyZNazwaSumy,
            WyswietlanieLiniiEnum wyswietlanieLiniiPrzed,
            WyswietlanieLiniiEnum wyswietlanieLiniiPo,
            WyswietlanieLiniiEnum wyswietlanieLiniiWSrodku,
            System.Drawing.Color  kolorTla)
        {

            // Every column added below goes into this manager, which is built on the
            // "menedzerKolumn" field of the report definition.
            var menKolumny = new MenedzerKolumnRaportu(this.PoleManedzerKolumn);
            this.wyswietlanieLiniiPrzed = wyswietlanieLiniiPrzed;
            this.wyswietlanieLiniiPo = wyswietlanieLiniiPo;
            this.wyswietlanieLiniiWSrodku = wyswietlanieLiniiWSrodku;
            // Total width of non-summed columns seen since the last summed column, while no
            // sum-name column exists yet. Example: A(100), B(200) plain, C(150) summed, D(80)
            // plain, E(120) summed gives a 300-wide name column, C, an 80-wide blank and E. If the
            // first column is summed, the name column comes after it. With no summed columns, one
            // name column spans all widths.
            float odstepMiedzyKolumnami = 0;
            bool bylaNazwaSumy = false;
            // Every visible detail column must be a KolumnaEwidencjiVAT, or the foreach cast
            // throws.
            foreach (KolumnaEwidencjiVAT kolumna in menDetale.Kolumny.Where(k => k.Widoczna))
            {
                string nazwaKolumny = kolumna.NazwaKolumny;
                if (!kolumnyDoSumowania.Contains(nazwaKolumny))
                {
                    if (bylaNazwaSumy)
                    {
                        DodajPustaKolumne(menKolumny, kolumna.StylKolumny.Width, nazwaKolumnyZNazwaSumy, kolorTla, ref bylaNazwaSumy);
                    }
                    else
                    {
                        odstepMiedzyKolumnami += kolumna.StylKolumny.Width;
                    }
                }
                else
                {
                    if (odstepMiedzyKolumnami != 0)
                    {
                        DodajPustaKolumne(menKolumny, odstepMiedzyKolumnami, nazwaKolumnyZNazwaSumy, kolorTla, ref bylaNazwaSumy);
                        odstepMiedzyKolumnami = 0;
                    }

                    var typDanych = kolumna.TypDanych;
                    // pusteJako0 is false, so a null sum prints as a blank, not as 0.
                    var kolFormatka = new KolumnaEwidencjiVAT(nazwaKolumny, typDanych, false);
                    kolFormatka.StylKolumny.SizeType = SizeType.Absolute;
                    kolFormatka.StylKolumny.Width = kolumna.StylKolumny.Width;
                    kolFormatka.MarginesLewo = kolumna.MarginesLewo;
                    kolFormatka.MarginesPrawo = kolumna.MarginesPrawo;
                    kolFormatka.Wyrownanie = kolumna.Wyrownanie; ;
                    kolFormatka.KolorTla = kolorTla;
                    kolFormatka.Anchor = AnchorEnum.TopAndBottom;

                    menKolumny.DodajKolumne(kolFormatka);
                }
            }
            // Flushes the width of trailing plain columns; this is also where the name column is
            // created when no plain column precedes a summed one.
            if (odstepMiedzyKolumnami != 0)
            {
                DodajPustaKolumne(menKolumny, odstepMiedzyKolumnami, nazwaKolumnyZNazwaSumy, kolorTla, ref bylaNazwaSumy);
            }

            // NiePokazuj hides the line and also the whole header or footer section; for the
            // middle line only the field is hidden.
            if (wyswietlanieLiniiPrzed == WyswietlanieLiniiEnum.NiePokazuj)
            {
                this.PoleLiniaPodkresleniaPrzed.Visible = false;
                this.rptSumy.Sections[SectionTypeEnum.Header].Visible = false;
            }
            if (wyswietlanieLiniiPo == WyswietlanieLiniiEnum.NiePokazuj)
            {
                this.PoleLiniaPodkresleniaPo.Visible = false;
                this.rptSumy.Sections[SectionTypeEnum.Footer].Visible = false;
            }
            if (wyswietlanieLiniiWSrodku == WyswietlanieLiniiEnum.NiePokazuj)
            {
                this.PoleLiniaPodkresleniaSrodek.Visible = false;
            }

            this.rptSumy.StartReport += rptSumy_StartReport;

            this.rptSumy.Tag = menKolumny;
            return this.rptSumy;
        }

        /// <summary>
        /// Identifies the sum-name column among the manager's columns, so StartReport can find its
        /// right edge.
        /// </summary>
        private const string NazwaKolumnyMenedzeraZNazwaSumy = "NazwaSumy";

        private void rptSumy_StartReport(object sender, EventArgs e)
        {
            // Sizing runs only when at least one line is drawn after the sum name or across the
            // full width.
            if (wyswietlanieLiniiPrzed == WyswietlanieLiniiEnum.PokazujZaNazwaSumy ||
                wyswietlanieLiniiPrzed == WyswietlanieLiniiEnum.PokazujNaCalejSzeroksci ||
                wyswietlanieLiniiPo == WyswietlanieLiniiEnum.PokazujZaNazwaSumy ||
                wyswietlanieLiniiPo == WyswietlanieLiniiEnum.PokazujNaCalejSzeroksci ||
                wyswietlanieLiniiWSrodku == WyswietlanieLiniiEnum.PokazujNaCalejSzeroksci ||
                wyswietlanieLiniiWSrodku == WyswietlanieLiniiEnum.PokazujZaNazwaSumy)
            {

                MenedzerKolumnRaportu menKolumny = (MenedzerKolumnRaportu)((C1.Win.C1Report.C1Report)sender).Tag;
                float pozycjaNazwySumy = 0;

                foreach (KolumnaRaportu kolumna in menKolumny.Kolumny)
                {
                    if (kolumna.NazwaKolumny == NazwaKolumnyMenedzeraZNazwaSumy)
                    {
                        // Right edge of the name column, e.g. Left 0 and Width 300 give 300. If no
                        // name column is found, the position stays 0 and "after the name" lines
                        // span the full width.
                        pozycjaNazwySumy = kolumna.ObszarKolumny.Left + kolumna.ObszarKolumny.Width;
                        break;
                    }
                }

                if (wyswietlanieLiniiPrzed == WyswietlanieLiniiEnum.PokazujZaNazwaSumy)
                {
                    // Example: area width 650 and name edge 300 give a 350-wide line starting at
                    // 300.
                    this.PoleLiniaPodkresleniaPrzed.Width = menKolumny.SzerokoscObszaruObliczonaZKolumn - pozycjaNazwySumy;
                    this.PoleLiniaPodkresleniaPrzed.Left = pozycjaNazwySumy;
                }
                else
                    if (wyswietlanieLiniiPrzed == WyswietlanieLiniiEnum.PokazujNaCalejSzeroksci)
                    {
                        PoleLiniaPodkresleniaPrzed.Width = menKolumny.SzerokoscObszaruObliczonaZKolumn;
                    }

                if (wyswietlanieLiniiPo == WyswietlanieLiniiEnum.PokazujZaNazwaSumy)
                {
                    this.PoleLiniaPodkresleniaPo.Width = menKolumny.SzerokoscObszaruObliczonaZKolumn - pozycjaNazwySumy;
                    this.PoleLiniaPodkresleniaPo.Left = pozycjaNazwySumy;
                }
                else
                    if (wyswietlanieLiniiPo == WyswietlanieLiniiEnum.PokazujNaCalejSzeroksci)
                    {
                        PoleLiniaPodkresleniaPo.Width = menKolumny.SzerokoscObszaruObliczonaZKolumn;
                    }


                if (wyswietlanieLiniiWSrodku == WyswietlanieLiniiEnum.PokazujZaNazwaSumy)
                {
                    this.PoleLiniaPodkresleniaSrodek.Width = menKolumny.SzerokoscObszaruObliczonaZKolumn - pozycjaNazwySumy;
                    this.PoleLiniaPodkresleniaSrodek.Left = pozycjaNazwySumy;
                    // Shown again here because rptSumy_StartSection hides the middle line when it
                    // reaches the last detail row.
                    PoleLiniaPodkresleniaSrodek.Visible = true;
                }
                else
                    if (wyswietlanieLiniiWSrodku == WyswietlanieLiniiEnum.PokazujNaCalejSzeroksci)
                    {
                        PoleLiniaPodkresleniaSrodek.Width = menKolumny.SzerokoscObszaruObliczonaZKolumn;
                        PoleLiniaPodkresleniaSrodek.Visible = true;
                    }

            }
        }

        private void rptSumy_StartSection(object sender, ReportEventArgs e)
        {
            if (e.Section == SectionTypeEnum.Detail)
            {
                MenedzerKolumnRaportu menKolumny = RptDodSumy.DajMenedzer(this.rptSumy);
                // Compares the zero-based row index with count − 1, so no middle line is drawn
                // under the last sum row.
                if (menKolumny.BiezacyIndexWiersza == menKolumny.LiczbaWszystkichWierszy - 1) //ostatnia linia
                {
                    PoleLiniaPodkresleniaSrodek.Visible = false;
                }
            }
        }



        /// <summary>
        /// The first call creates the computed sum-name column and sets bylaNazwaSumy through ref;
        /// later calls add blank constant columns. Both kinds get the given width, the background
        /// colour and a right margin of 50.
        /// </summary>
        private void DodajPustaKolumne(Infra.Formy.MenedzerKolumnRaportu menKolumny, float rozmiar, string nazwaKolumnyZNazwaSumy, System.Drawing.Color kolorTla, ref bool bylaNazwaSumy)
        {
            KolumnaRaportu kolPad;
            if (!bylaNazwaSumy)
            {
                kolPad = new KolumnaWyliczana(NazwaKolumnyMenedzeraZNazwaSumy, nazwaKolumnyZNazwaSumy);
                kolPad.Wyrownanie = FieldAlignEnum.RightBottom;
                bylaNazwaSumy = true;
            }
            else
            {
                kolPad = new KolumnaStala("pusta", "");
            }
            kolPad.StylKolumny.Width = rozmiar;
            kolPad.StylKolumny.SizeType = SizeType.Absolute;
            kolPad.KolorTla = kolorTla;
            kolPad.Anchor = AnchorEnum.TopAndBottom;
            kolPad.MarginesPrawo = 50;

            menKolumny.DodajKolumne(kolPad);
        }

        /// <summary>
        /// Shows the table chosen by rodzajEwVAT, filtered with filtr in BindingSource filter
        /// syntax and sorted by the name of VatFaktury's CustPoziomSumy column. The chosen table
        /// must contain a column with that name.
        /// </summary>
        public static void UstawDane(DSEwidencjaVAT dane, string rodzajEwVAT, C1.Win.C1Report.C1Report raport, string filtr)
        {
            BindingSource zrodloTupel = new BindingSource();
            zrodloTupel.DataSource = dane;
            zrodloTupel.DataMember = dane.DajTabeleDlaRodzajuEwVat(rodzajEwVAT).TableName;
            zrodloTupel.Filter = filtr;
            zrodloTupel.Sort = dane.VatFaktury.CustPoziomSumyColumn.ColumnName;
            raport.DataSource.Recordset = zrodloTupel;
        }

        /// <summary>
        /// Example: row height 300, 2 extra lines and 4 rows give (300 + 300 × 0.65 × 2) × 4 =
        /// 2760. The report must already carry a manager in Tag from DajRaport.
        /// </summary>
        public static double OszacujWysokosc(C1.Win.C1Report.C1Report raport, int liczbaDodatkowychNowychLinii)
        {
            var menedzer = (MenedzerKolumnRaportu)(raport.Tag);
            double wspolczynnikNowejLinii = 0.65;
            return (menedzer.WysokoscWiersza + menedzer.WysokoscWiersza * wspolczynnikNowejLinii * liczbaDodatkowychNowychLinii) * menedzer.LiczbaWszystkichWierszy;   // oszacowanie na szybko - dodaje troche procenta wysokoœæ linni - raport wyliczy, ile naprawdê zajmie
        }

        /// <summary>
        /// Returns whatever DajRaport stored in Tag; the cast fails if Tag holds another type.
        /// </summary>
        public static MenedzerKolumnRaportu DajMenedzer(C1.Win.C1Report.C1Report raport)
        {
            return (MenedzerKolumnRaportu)(raport.Tag);
        }

        #region Properties

        /// <summary>
        /// These properties look up fields by name, so the names must exist in the report
        /// definition loaded in InitializeComponent.
        /// </summary>
        private C1.Win.C1Report.Field PoleManedzerKolumn
        {
            get { return rptSumy.Fields["menedzerKolumn"]; }
        }

        private C1.Win.C1Report.Field PoleLiniaPodkresleniaPrzed
        {
            get { return rptSumy.Fields["lnPodkresleniePrzed"]; }
        }
        private C1.Win.C1Report.Field PoleLiniaPodkresleniaPo
        {
            get { return rptSumy.Fields["lnPodkresleniePo"]; }
        }
        private C1.Win.C1Report.Field PoleLiniaPodkresleniaSrodek
        {
            get { return rptSumy.Fields["lnPodkreslenieSrodek"]; }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The report definition is loaded from the form resources and StartSection is wired here,
        /// while StartReport is wired only in DajRaport.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptDodSumy));
            this.label1 = new System.Windows.Forms.Label();
            this.rptSumy = new C1.Win.C1Report.C1Report();
            ((System.ComponentModel.ISupportInitialize)(this.rptSumy)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(144, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Kontener raportów";
            // 
            // rptSumy
            // 
            this.rptSumy.ReportDefinition = resources.GetString("rptSumy.ReportDefinition");
            this.rptSumy.ReportName = "RptDetale";
            this.rptSumy.StartSection += new C1.Win.C1Report.ReportEventHandler(this.rptSumy_StartSection);
            // 
            // RptDodSumy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 159);
            this.Controls.Add(this.label1);
            this.Name = "RptDodSumy";
            this.Text = "RptDodSumy";
            ((System.ComponentModel.ISupportInitialize)(this.rptSumy)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
