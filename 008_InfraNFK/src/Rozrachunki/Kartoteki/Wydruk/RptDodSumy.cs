/*
 * Builds a sums strip whose columns mirror a detail report's layout, so that each sum lines up
 * under its source column. DajRaport walks the detail columns and copies the summed and currency
 * columns with the same width and margins. It turns the gaps between them into filler columns, the
 * first of which carries the sum name, and stores the resulting column manager in the report's
 * Tag. The start-of-report and start-of-section handlers read that Tag to place the underline
 * fields and set italics per row, and the static UstawDane and OszacujWysokosc rely on it too, so
 * DajRaport must run first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;

namespace Infra.NFK.Rozrachunki.Kartoteki.Wydruk
{
    public partial class RptDodSumy : Form
    {
        WyswietlanieLiniiEnum wyswietlanieLiniiPrzed;
        WyswietlanieLiniiEnum wyswietlanieLiniiPo;
        const string NazwaKolumnyMenedzeraZNazwaSumy = "NazwaSumy";
        /// <summary>
        /// Filled once by the static constructor from a new dataset instance, and read for every
        /// detail row in rptSumy_StartSection.
        /// </summary>
        static readonly string NazwaKolumnySyWaluty;

        static RptDodSumy()
        {
            DSKartotekiRozr ds = new DSKartotekiRozr();
            NazwaKolumnySyWaluty = ds.RAP_FAKTUR.CustSyWalutyColumn.ColumnName;
        }

        public RptDodSumy()
        {
            InitializeComponent();
        }

        public C1.Win.C1Report.C1Report DajRaport(ParametryRozr parametry, string[] kolumnyDoSumowania, string kolumnaWaluty, MenedzerKolumnRaportu menDetale, string nazwaKolumnyZNazwaSumy, WyswietlanieLiniiEnum wyswietlanieLiniiPrzed, WyswietlanieLiniiEnum wyswietlanieLiniiPo, Color kolorTla)
        {
            MenedzerKolumnRaportu menedzerKolumn = new MenedzerKolumnRaportu(PoleManedzerKolumn);
            float rozmiarPustej = 0;
            bool bylaNazwaSumy=false;

            this.wyswietlanieLiniiPrzed = wyswietlanieLiniiPrzed;
            this.wyswietlanieLiniiPo = wyswietlanieLiniiPo;

            // Example with detail columns A(30), B(20), S1(40), C(10), S2(40), where S1 and S2 are
            // summed. A and B add up to 50, so at S1 a 50-wide sum-name column is added, then S1.
            // C comes after the name, so it gets its own 10-wide empty column, and then S2
            // follows.
            foreach (KolumnaRaportu kolumna in menDetale.Kolumny)
            {
                string nazwaKolumny = kolumna.NazwaKolumny;
                if (kolumnyDoSumowania.Contains(nazwaKolumny) || nazwaKolumny == kolumnaWaluty)//dodaj kolumnę sumującą albo z walutą
                {
                    if (rozmiarPustej != 0)//dodaj wcześniejszą pustą kolumnę
                    {
                        DodajPustaKolumne(menedzerKolumn, rozmiarPustej, nazwaKolumnyZNazwaSumy, kolorTla,ref bylaNazwaSumy);
                        rozmiarPustej = 0;
                    }
                    Type typ;
                    if (nazwaKolumny == kolumnaWaluty)
                        typ = typeof(string);
                    else
                        typ = typeof(decimal);

                    // pusteJako0 is false, so a null sum prints as a space and not as zero; the
                    // currency column is formatted as plain text.
                    KolumnaRaportu kolumnaRaportu = new KolumnaKartoteki(nazwaKolumny, typ, false);
                    kolumnaRaportu.StylKolumny.SizeType = SizeType.Absolute;
                    kolumnaRaportu.StylKolumny.Width = kolumna.StylKolumny.Width;
                    kolumnaRaportu.MarginesLewo = kolumna.MarginesLewo;
                    kolumnaRaportu.MarginesPrawo = kolumna.MarginesPrawo;
                    kolumnaRaportu.KolorTla = kolorTla;
                    kolumnaRaportu.Anchor = C1.Win.C1Report.AnchorEnum.TopAndBottom;

                    menedzerKolumn.DodajKolumne(kolumnaRaportu);
                }
                else
                {
                    // Until the name column exists, skipped widths are merged so that the name can
                    // span them; after that, each skipped detail column gets its own empty column
                    // of the same width.
                    if(!bylaNazwaSumy)
                        rozmiarPustej += kolumna.StylKolumny.Width;
                    else
                        DodajPustaKolumne(menedzerKolumn, kolumna.StylKolumny.Width,nazwaKolumnyZNazwaSumy,kolorTla,ref bylaNazwaSumy);
                }
            }

            // Width can still be pending here only while the name column has not been created, so
            // this trailing gap becomes the sum-name column.
            if (rozmiarPustej != 0)//dodaj pustą kolumnę zakończeniową
            {
                DodajPustaKolumne(menedzerKolumn, rozmiarPustej, nazwaKolumnyZNazwaSumy, kolorTla, ref bylaNazwaSumy);
            }

            // NieWykonuj hides both the underline field and its whole header or footer section.
            if (wyswietlanieLiniiPrzed == WyswietlanieLiniiEnum.NieWykonuj)
            {
                PoleLiniaPodkresleniaPrzed.Visible = false;
                rptSumy.Sections[C1.Win.C1Report.SectionTypeEnum.Header].Visible = false;
            }
            if (wyswietlanieLiniiPo == WyswietlanieLiniiEnum.NieWykonuj)
            {
                PoleLiniaPodkresleniaPo.Visible = false;
                rptSumy.Sections[C1.Win.C1Report.SectionTypeEnum.Footer].Visible = false;
            }

            rptSumy.StartReport += new EventHandler(rptSumy_StartReport);
            // The Tag is the only link from the report back to its column manager; the event
            // handlers and the static methods cast it back.
            rptSumy.Tag = menedzerKolumn;

            return rptSumy;
        }

        private void rptSumy_StartReport(object sender, EventArgs e)
        {
            if (wyswietlanieLiniiPrzed == WyswietlanieLiniiEnum.PokazujZaNazwaSumy ||
                wyswietlanieLiniiPrzed == WyswietlanieLiniiEnum.PokazujNaCalejSzeroksci ||
                wyswietlanieLiniiPo == WyswietlanieLiniiEnum.PokazujZaNazwaSumy ||
                wyswietlanieLiniiPo == WyswietlanieLiniiEnum.PokazujNaCalejSzeroksci)
            {
                MenedzerKolumnRaportu menKolumny = (MenedzerKolumnRaportu)((C1.Win.C1Report.C1Report)sender).Tag;

                // This stays 0 when there is no name column, which happens when every detail
                // column is summed, so the line then starts at the left edge.
                float pozycjaX=0;//pozycja po nazwie sumy
                foreach (KolumnaRaportu kolumna in menKolumny.Kolumny)
                {
                    if (kolumna.NazwaKolumny == NazwaKolumnyMenedzeraZNazwaSumy)
                    {
                        pozycjaX = kolumna.ObszarKolumny.Left + kolumna.ObszarKolumny.Width;
                        break;
                    }
                }

                if (wyswietlanieLiniiPrzed == WyswietlanieLiniiEnum.PokazujZaNazwaSumy)
                {
                    PoleLiniaPodkresleniaPrzed.Width = (double)(menKolumny.SzerokoscObszaruObliczonaZKolumn - pozycjaX);
                    PoleLiniaPodkresleniaPrzed.Left = pozycjaX;
                }
                else if (wyswietlanieLiniiPrzed == WyswietlanieLiniiEnum.PokazujNaCalejSzeroksci)
                {
                    PoleLiniaPodkresleniaPrzed.Width = (double)menKolumny.SzerokoscObszaruObliczonaZKolumn;
                }

                if (wyswietlanieLiniiPo == WyswietlanieLiniiEnum.PokazujZaNazwaSumy)
                {
                    PoleLiniaPodkresleniaPo.Width = (double)(menKolumny.SzerokoscObszaruObliczonaZKolumn - pozycjaX);
                    PoleLiniaPodkresleniaPo.Left = pozycjaX;
                }
                else if (wyswietlanieLiniiPo == WyswietlanieLiniiEnum.PokazujNaCalejSzeroksci)
                {
                    PoleLiniaPodkresleniaPo.Width = (double)menKolumny.SzerokoscObszaruObliczonaZKolumn;
                }
            }
        }

        private void rptSumy_StartSection(object sender, C1.Win.C1Report.ReportEventArgs e)
        {
            if (e.Section == C1.Win.C1Report.SectionTypeEnum.Detail)
            {
                MenedzerKolumnRaportu menKolumny = (MenedzerKolumnRaportu)((C1.Win.C1Report.C1Report)sender).Tag;
                DataRow wiersz = ((DataRowView)menKolumny.BiezaceDaneWiersza).Row;
                string sySumy = "";
                // A DBNull currency symbol counts as empty. Rows with a symbol print in italics in
                // every column and rows without one in regular type. The font is changed on the
                // shared column objects, so every row sets it again.
                if (!wiersz.IsNull(NazwaKolumnySyWaluty))
                    sySumy = (string)wiersz[NazwaKolumnySyWaluty];
                if (sySumy == "")
                {
                    foreach (KolumnaRaportu kolumna in menKolumny.Kolumny)
                    {
                        if (kolumna.Czcionka.Italic)
                            kolumna.Czcionka.Italic = false;
                    }
                }
                else
                {
                    foreach (KolumnaRaportu kolumna in menKolumny.Kolumny)
                    {
                        if (!kolumna.Czcionka.Italic)
                            kolumna.Czcionka.Italic = true;
                    }
                }
            }
        }

        /// <summary>
        /// bylaNazwaSumy is passed by ref so that the first call flips the caller's flag. Only that
        /// call creates the right-aligned sum-name column, and each later call adds a blank
        /// constant column.
        /// </summary>
        void DodajPustaKolumne(MenedzerKolumnRaportu menKolumny, float rozmiar, string nazwaKolumnyZNazwaSumy, Color kolorTla, ref bool bylaNazwaSumy)
        {
            KolumnaRaportu kolumnaRaportu;
            //z nazwą sumy albo pusta
            if (!bylaNazwaSumy)
            {
                kolumnaRaportu = new KolumnaWyliczana(NazwaKolumnyMenedzeraZNazwaSumy, nazwaKolumnyZNazwaSumy);
                kolumnaRaportu.Wyrownanie = C1.Win.C1Report.FieldAlignEnum.RightBottom;
                bylaNazwaSumy = true;
            }
            else
            {
                kolumnaRaportu = new KolumnaStala("pusta", "");
            }

            kolumnaRaportu.StylKolumny.Width = rozmiar;
            kolumnaRaportu.StylKolumny.SizeType = SizeType.Absolute;
            kolumnaRaportu.KolorTla = kolorTla;
            kolumnaRaportu.Anchor = C1.Win.C1Report.AnchorEnum.TopAndBottom;

            menKolumny.DodajKolumne(kolumnaRaportu);
        }

        /// <summary>
        /// Binds the table chosen by rodzajRozr, filtered by the caller's filter and sorted by sum
        /// level and then currency symbol, as the report's recordset.
        /// </summary>
        public static void UstawDane(DSKartotekiRozr dane, string rodzajRozr, C1.Win.C1Report.C1Report raport, string filtr)
        {
            BindingSource binding = new BindingSource();
            binding.DataSource = dane;
            binding.DataMember = dane.DajTabeleDlaRodzajuRozr(rodzajRozr).TableName;
            binding.Filter = filtr;
            binding.Sort = dane.RAP_FAKTUR.CustPoziomSumyColumn.ColumnName + ", " + dane.RAP_FAKTUR.CustSyWalutyColumn.ColumnName;

            raport.DataSource.Recordset = binding;
         }

        public static double OszacujWysokosc(C1.Win.C1Report.C1Report raport)
        {
            MenedzerKolumnRaportu menKolumny = (MenedzerKolumnRaportu)raport.Tag;
            // This uses the manager that DajRaport stored in the Tag; for example, a row height of
            // 12 with 5 rows gives 60.
            return menKolumny.WysokoscWiersza * menKolumny.LiczbaWszystkichWierszy;
        }

        private C1.Win.C1Report.Field PoleManedzerKolumn
        {
            // The field names must match fields in the report definition that InitializeComponent
            // loads from resources.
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

    }
}
