using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1List;
using C1.Win.C1Report;
using Infra.Formy;
using Infra.Narzedzia;
using C1.Win.C1Report.Export;


namespace Infra.NFK.Dzienniki.Wydruk
{
    //kolumna raportu dziennika - dla liczb ustawiane jest formatowanie wartości tej kolumny na liczby
    public class KolumnaDziennika : KolumnaRaportu
    {


        string nazwaKolumny;

        //typ wartości kolumny
        Type typDanychKolumny;

        bool typDanychLiczbowy;

        bool typDanychData;

        //jesli true to pueste wartości zamienione będa na wartość 0 w raporcie
        bool pusteJako0;

        //format do konwersji liczby na napis
        string formatLiczby = "n";
        string wartoscZero;

        public KolumnaDziennika(DataColumn kolumna, bool pusteJako0)
                        : base(kolumna.ColumnName)
        {
            nazwaKolumny = kolumna.ColumnName;

            poleWartosci.Calculated = false;
            typDanychKolumny = kolumna.DataType;

            // Only decimal counts as numeric. Other number types such as int or double take the
            // text path, so they are left aligned, never get the zero substitute, and print with
            // plain ToString.
            typDanychLiczbowy = typDanychKolumny == typeof(decimal);
            typDanychData = typDanychKolumny == typeof(DateTime);

            this.pusteJako0 = pusteJako0;

            if (typDanychLiczbowy)
            {
                base.Wyrownanie = C1.Win.C1Report.FieldAlignEnum.RightTop;
                formatLiczby = "n";
            }
            else
                if (kolumna.ExtendedProperties.ContainsKey(DSDzienniki.KluczKolumnaWyrowanieDoPrawej))
                {
                    base.Wyrownanie = C1.Win.C1Report.FieldAlignEnum.RightTop;
                }
                else
                {
                    base.Wyrownanie = C1.Win.C1Report.FieldAlignEnum.LeftTop;
                }

            // The zero text is built once with the same "n" format as real values, so an empty
            // numeric cell looks like a formatted zero. Under a Polish culture this is "0,00"
            // rather than "0".
            wartoscZero = decimal.Zero.ToString(formatLiczby);
        }

        //wersja ze wskazaniem nazwy i typu - wyliczane w programie, używane kiedy chcemy podmienic nazwę kolumny nazwą generowaną na podstawie stałego tesktu i chcemy mieć inne formatowanie niż domyslne 
        public KolumnaDziennika(string nazwaKolumny, Type typDanych, bool pusteJako0)
                        : base(nazwaKolumny)
        {
            this.nazwaKolumny = nazwaKolumny;

            poleWartosci.Calculated = false;
            typDanychKolumny = typDanych;

            typDanychLiczbowy = typDanychKolumny == typeof(decimal);
            typDanychData = typDanychKolumny == typeof(DateTime);

            this.pusteJako0 = pusteJako0;

            if (typDanychLiczbowy)
            {
                base.Wyrownanie = C1.Win.C1Report.FieldAlignEnum.RightTop;
                formatLiczby = "n";
            }
            else
            {
                base.Wyrownanie = C1.Win.C1Report.FieldAlignEnum.LeftTop;
            }

            wartoscZero = decimal.Zero.ToString(formatLiczby);
        }

        //jesli drukujemy liczby to ustawiamy dodatkowo znak sumy
        public bool WpiszZnakSumyObokWartosci
        {
            get;
            set;
        }

        //używane przez Bilans - w niektórych wierszach nie chcemy drukować wartości
        public bool UkryjWartosc
        {
            get;
            set;
        }

        //używane przez Bilans    
        public System.Type TypDanychKolumny
        {
            get { return typDanychKolumny; }
        }

        //zwraca pusteJako0
        public bool PusteJako0
        {
            get { return pusteJako0; }
        }

        public override void WypelnijWartosc(object zrodloDanych)
        {
            if (!UkryjWartosc)
            {
                // The data source must be a DataRowView, otherwise this cast throws. The DataSet
                // rows bound through the BindingSource in UstawDane have this type.
                DataRow dane = ((DataRowView)zrodloDanych).Row;

                //jesli jest cos w tej kolumnie to pobieramy to
                if (dane != null && !dane.IsNull(nazwaKolumny))
                {
                    poleWartosci.Text = DajWartoscKolumny(dane);
                }
                else
                //sytuacje kiedy w kolumnie nie mamy nic
                //jednak wymagamy aby tam była wartość to drukujemy wartość zero
                if (typDanychLiczbowy && pusteJako0)
                {
                    poleWartosci.Text = wartoscZero;
                }
                //w pozostałych przypadkach wyczyszczamy wartość bo na kolejnych rekordach moze się coś w przypadkowy spodob robic
                //np wyswietlenie wartości z kolumny poprzedniej - tak na wszelki wypadek
                else
                {
                    poleWartosci.Text = String.Empty;
                }

                //drukujemy jeszcze znak sumy
                if (WpiszZnakSumyObokWartosci)
                {
                    // The sum sign is added after the empty and zero handling, so an empty column
                    // with the flag set still prints "∑ " on its own.
                    poleWartosci.Text = "∑ " + poleWartosci.Text;
                }
            }
            else
            {
                poleWartosci.Text = String.Empty;
            }
        }


        string DajWartoscKolumny(DataRow dane)
        {
            string value = "";

            object objekt = dane[nazwaKolumny];

            if (typDanychLiczbowy)
            {
                // Each value is formatted with "n", which uses the current culture's group and
                // decimal separators.
                value = ((decimal)objekt).ToString(formatLiczby)
                                        //po znaku minus wstawiamy twardą spację, aby kwota nie była łamana po minusie
                                        .Replace("-", "-\u00A0");
            }
            else
            {
                if (typDanychData)
                {
                    // Dates use the current culture's short date pattern.
                    value = ((DateTime)objekt).ToShortDateString();
                }
                else
                {
                    value = objekt.ToString();
                }
            }

            return value;
        }
    }
    public class RptDodSumy : Form
    {
        const string NazwaKolumnyMenedzeraZNazwaSumy = "NazwaSumy";

        //do ustalenia czy wyświetlić linie przed tym raportem
        WyswietlanieLiniiEnum wyswietlanieLiniiPrzed;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private C1.Win.C1Report.C1Report rptSumy;

        public RptDodSumy()
        {
            InitializeComponent();
        }



        public C1Report DajRaport(String[] kolumnyDoSumowania, MenedzerKolumnRaportu menDetale, string nazwaKolumnyZNazwaSumy, WyswietlanieLiniiEnum wyswietlanieLiniiPrzed, Color kolorTla)
        {
            MenedzerKolumnRaportu menedzer = new MenedzerKolumnRaportu(PoleManedzerKolumn);
            this.wyswietlanieLiniiPrzed = wyswietlanieLiniiPrzed;


            //wypelniamy danymi
            float sumaPusta = 0;
            bool bylaNazwaSumy = false;
            foreach (KolumnaDziennika kolZMenSuma in menDetale.Kolumny)
            {
                string nazwaKol = kolZMenSuma.NazwaKolumny;
                // The detail columns are walked in order. Unsummed columns before the sum label
                // are merged into one framed cell that carries the label. Unsummed columns after
                // the label each get their own blank cell, so the frames stay in line with the
                // detail columns. For example, widths 20 and 30 unsummed followed by 40 summed
                // give one 50-wide label cell and then the 40-wide column.
                if (!kolumnyDoSumowania.Contains(nazwaKol))
                {
                    //nie chcemy drukować tej kolumny wiec sumujemy ją z puystymi kolumnami
                    if (!bylaNazwaSumy)
                    {
                        sumaPusta += kolZMenSuma.StylKolumny.Width;
                    }
                    //po wystapieniu kolumny nazwy sumy wypisujemy puste kolumny ponaizej
                    else
                    {
                        DodajPustaKolumne(menedzer, kolZMenSuma.StylKolumny.Width, nazwaKolumnyZNazwaSumy, kolorTla, ref bylaNazwaSumy);
                    }
                }
                else
                {
                    //drukujemy tę kolumnę
                    //jeżeli przed tym były jakieś puste kolumny to zapisujemy je jako jedna kolumna aby zrobic ramkę, 
                    //zawsze musi być od nowego - czy jest w nich zapisana wartość czy nie

                    if (sumaPusta != 0)
                    {
                        DodajPustaKolumne(menedzer, sumaPusta, nazwaKolumnyZNazwaSumy, kolorTla, ref bylaNazwaSumy);
                        sumaPusta = 0;
                    }

                    // pusteJako0 is false here, so a missing sum prints as a blank cell rather
                    // than as zero.
                    KolumnaRaportu nazwa = new KolumnaDziennika(nazwaKol, kolZMenSuma.TypDanychKolumny, false);
                    nazwa.Wyrownanie = kolZMenSuma.Wyrownanie;
                    nazwa.StylKolumny.SizeType = SizeType.Absolute;
                    nazwa.StylKolumny.Width = kolZMenSuma.StylKolumny.Width;
                    //to ustala grubość ramki kolumny
                    nazwa.MarginesLewo = kolZMenSuma.MarginesLewo;
                    nazwa.MarginesPrawo = kolZMenSuma.MarginesPrawo;
                    //tlo raportu inne niż zbiorczego
                    nazwa.KolorTla = kolorTla;
                    nazwa.Anchor = AnchorEnum.TopAndBottom;

                    menedzer.DodajKolumne(nazwa);
                }
            }

            //ostatnia niekoniecznie musi być wypełniona
            if (sumaPusta != 0)
            {
                DodajPustaKolumne(menedzer, sumaPusta, nazwaKolumnyZNazwaSumy, kolorTla, ref bylaNazwaSumy);
            }

            // With no line requested, the header section is hidden as well, so it adds no height.
            if (wyswietlanieLiniiPrzed == WyswietlanieLiniiEnum.NiePokazuj)
            {
                PoleLiniaPodkresleniaPrzed.Visible = false;
                this.rptSumy.Sections[SectionTypeEnum.Header].Visible = false;
            }

            //obsługa zdarzenia przed rysowaniem aby taka linie dorysować 
            rptSumy.StartReport += new EventHandler(rptSumy_StartReport);

            //łatwe przekazywanie do zdarzeń C1Report - jest prosto w dodatnie własne rzeczy
            rptSumy.Tag = menedzer;
            //tak przekazujemy wygenerowany raport
            return rptSumy;
        }



        void rptSumy_StartReport(object sender, EventArgs e)
        {
            C1Report rptSumy = (C1Report)sender;
            MenedzerKolumnRaportu menedzer = (MenedzerKolumnRaportu)rptSumy.Tag;

            //dostawiamy linie tylko jeżeli mają być
            if (wyswietlanieLiniiPrzed == WyswietlanieLiniiEnum.PokazujZaNazwaSumy ||
                wyswietlanieLiniiPrzed == WyswietlanieLiniiEnum.PokazujNaCalejSzeroksci)
            {

                // The line starts right after the sum label cell and runs to the end of the row.
                // For example, with Left 10 and Width 50 the line starts at 60, and a total width
                // of 200 leaves a 140-wide line. If no label column exists, the line keeps its
                // designed position and width.
                if (wyswietlanieLiniiPrzed == WyswietlanieLiniiEnum.PokazujZaNazwaSumy)
                {

                    //dostawiamy linie, kolumn nazwy sumy szuakmy poprzez nazwę
                    foreach (KolumnaRaportu kol in menedzer.Kolumny)
                    {
                        if (kol.NazwaKolumny == NazwaKolumnyMenedzeraZNazwaSumy)
                        {
                            float lewaPozycja = kol.ObszarKolumny.Left + kol.ObszarKolumny.Width;
                            PoleLiniaPodkresleniaPrzed.Width = menedzer.SzerokoscObszaruObliczonaZKolumn - lewaPozycja;
                            PoleLiniaPodkresleniaPrzed.Left = lewaPozycja;
                            break;
                        }
                    }

                }
                else
                {
                    //linia rozciąga się na całej szerokosci
                    PoleLiniaPodkresleniaPrzed.Width = menedzer.SzerokoscObszaruObliczonaZKolumn;
                }
            }

            // The underline after the row always spans the full computed width, whatever mode is
            // used for the line before it.
            PoleLiniaPodkresleniaPo.Width = menedzer.SzerokoscObszaruObliczonaZKolumn;
        }

        void rptSumy_StartSection(object sender, ReportEventArgs e)
        {
            if (e.Section == SectionTypeEnum.Detail)
            {
                C1Report rptSumy = (C1Report)sender;
                MenedzerKolumnRaportu menedzer = (MenedzerKolumnRaportu)rptSumy.Tag;
            }
        }

        //dodajemy do kolekcji puste kolumnyaby ja połączyc jedną ramką
        //ponieważ jedna z tych kolumn ma być szczególnym typem Kolumna nazwy sumy musimy przekazac parametr bylaNazwaSumy
        //i nazwe kolumny z którego bierzemy nazwę sumy
        private void DodajPustaKolumne(MenedzerKolumnRaportu menKolumny, float rozmiar, String nazwaKolumnyZNazwaSumy, Color kolorTla, ref bool bylaNazwaSumy)
        {
            //jeżli to jest pusta kolumna to dodajemy ją do kolekcji
            KolumnaRaportu nowaPusta;

            // Only the first empty cell becomes the calculated label cell. The ref flag makes sure
            // that every later empty cell is blank.
            if (!bylaNazwaSumy)
            {
                nowaPusta = new KolumnaWyliczana(NazwaKolumnyMenedzeraZNazwaSumy, nazwaKolumnyZNazwaSumy);
                bylaNazwaSumy = true;
                // The label is right aligned so it sits next to the first summed value.
                nowaPusta.Wyrownanie = FieldAlignEnum.RightTop;
            }
            else
            {
                nowaPusta = new KolumnaStala("pusta", "");
            }
            nowaPusta.StylKolumny.Width = rozmiar;
            nowaPusta.StylKolumny.SizeType = SizeType.Absolute;
            nowaPusta.KolorTla = kolorTla;
            nowaPusta.Anchor = AnchorEnum.TopAndBottom;

            menKolumny.DodajKolumne(nowaPusta);
        }

        public static void UstawDane(DSDzienniki dane, string rodzajDziennika, C1.Win.C1Report.C1Report raport, string filtr)
        {
            BindingSource zrodloRaportu = new BindingSource();
            zrodloRaportu.DataSource = dane;
            // The table is chosen by journal type. The filter and sort are then applied to that
            // table's view.
            zrodloRaportu.DataMember = dane.DajTabeleDlaRodzajuDziennika(rodzajDziennika).TableName;

            zrodloRaportu.Filter = filtr;

            // Rows are sorted by the sum level column, so the sum rows print in level order.
            zrodloRaportu.Sort = dane.Dekrety.CustPoziomSumyColumn.ColumnName;

            raport.DataSource.Recordset = zrodloRaportu;
        }

        //oblicza parametry raportu na podstawie danych
        //najważniejszą jest podsesuowanie wysokosci raportu tak aby na pewno dopasował się do strony po wyświetleniu i przejście na następna strona nie było
        public static double OszacujWysokosc(C1.Win.C1Report.C1Report raport, int liczbaNowychLinii)
        {
            MenedzerKolumnRaportu menedzer = (MenedzerKolumnRaportu)raport.Tag;


            //ile będzie miała raporty po wypełnieniu wartościami
            double wysokoscRaportu = menedzer.WysokoscWiersza * (menedzer.LiczbaWszystkichWierszy + liczbaNowychLinii) +
                                   raport.Sections[SectionTypeEnum.Header].Height +
                                   raport.Sections[SectionTypeEnum.Footer].Height;

            return wysokoscRaportu;
        }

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

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
