/*
 * Builds a one-line sum report that mirrors the column layout of a detail report. DajRaport walks
 * the detail columns in order: each column to be summed becomes a KolumnaKartoteki of the same
 * width. The first run of other columns merges into one right-aligned column carrying the sum
 * name, and any later non-summed column becomes a blank filler. The resulting column manager is
 * kept in the report's Tag. The StartReport and StartSection handlers, and OszacujWysokosc, read
 * it back from there, so DajRaport must run before the report is rendered or measured. UstawDane
 * binds the filtered and sorted entries as the report's recordset.
 */
using System;
using System.Linq;
using System.Data;
using C1.Win.C1Report;
using Infra.Formy;
using System.Windows.Forms;
using System.Drawing;
using Infra.NFK.ZarzadzanieRaportami;

namespace Infra.NFK.Kartoteki.Wydruk
{
    public partial class RptDodSumy : Form
    {
        /// <summary>
        /// Kept in a field because rptSumy_StartReport runs later and needs the same choice.
        /// </summary>
        private WyswietlanieLiniiEnum wyswietlanieLiniiPrzed;

        /// <summary>
        /// Names the column that holds the sum label, so rptSumy_StartReport can find it among the
        /// manager's columns.
        /// </summary>
        private const string NazwaKolumnyMenedzeraZNazwaSumy = "NazwaSumy";

        public RptDodSumy()
        {
            // Creates rptSumy from its stored definition; the field lookups below depend on it.
            InitializeComponent();
        }

        /// <summary>
        /// Example with detail columns A(50), B(30), "100"(40), C(20), "170"(60) and "100" and
        /// "170" summed. A and B add up to a gap of 80. At "100" that gap becomes the sum-name
        /// column of width 80, followed by a decimal column of width 40. C becomes a blank column
        /// of width 20, and "170" a text column of width 60.
        /// </summary>
        public C1Report DajRaport(ParametryKartotek parametry, string[] kolumnyDoSumowania, MenedzerKolumnRaportu menDetale, string nazwaKolumnyZNazwaSumy, WyswietlanieLiniiEnum wyswietlanieLiniiPrzed, Color kolorTla)
        {
            MenedzerKolumnRaportu menKart = new MenedzerKolumnRaportu(PoleManedzerKolumn);
            this.wyswietlanieLiniiPrzed = wyswietlanieLiniiPrzed;

            float szerPustegoMiejsca = 0;
            bool bylaNazwaSumy = false;

            foreach (KolumnaRaportu kolumnaDetali in menDetale.Kolumny)
            {
                string nazwaKolumny = kolumnaDetali.NazwaKolumny;
                if (!kolumnyDoSumowania.Contains(nazwaKolumny))
                {
                    // Znaleziona kolumna spoza listy do sumowania.

                    if (!bylaNazwaSumy)
                    {
                        // Jeszcze nie było kolumny sumy. Dodaj szerokość kolumny do szerokości pustego miejsca.
                        szerPustegoMiejsca += kolumnaDetali.StylKolumny.Width;
                    }
                    else
                    {
                        // Dodano już kolumnę sumy. Dodaj pustą kolumnę.
                        DodajPustaKolumne(menKart, kolumnaDetali.StylKolumny.Width, nazwaKolumnyZNazwaSumy, kolorTla, ref bylaNazwaSumy);
                    }
                }
                else
                {
                    // Znaleziona kolumna z listy do sumowania.

                    // Dodaj pustą kolumne
                    if (szerPustegoMiejsca != 0)
                    {
                        // The pending gap is flushed before the summed column; it becomes the
                        // sum-name column the first time and a blank column after that.
                        DodajPustaKolumne(menKart, szerPustegoMiejsca, nazwaKolumnyZNazwaSumy, kolorTla, ref bylaNazwaSumy);
                        szerPustegoMiejsca = 0;
                    }

                    // Dodaj kolumnę do zdefiniowanej w poleManedzerKolumn
                    Type typKolumny;
                    // Only column "170" is printed as text; every other summed column is treated
                    // as decimal.
                    if (nazwaKolumny != "170")
                    {
                        typKolumny = typeof(decimal);
                    }
                    else
                    {
                        typKolumny = typeof(string);
                    }

                    // pusteJako0 is false, so a null sum prints as an empty field rather than a
                    // zero.
                    KolumnaRaportu kolumnaRap = new KolumnaKartoteki(nazwaKolumny, typKolumny, false);
                    kolumnaRap.StylKolumny.SizeType = System.Windows.Forms.SizeType.Absolute;
                    kolumnaRap.StylKolumny.Width = kolumnaDetali.StylKolumny.Width;
                    kolumnaRap.MarginesLewo = kolumnaDetali.MarginesLewo;
                    kolumnaRap.MarginesPrawo = kolumnaDetali.MarginesPrawo;
                    kolumnaRap.KolorTla = kolorTla;
                    kolumnaRap.Anchor = AnchorEnum.LeftTopRight;
                    menKart.DodajKolumne(kolumnaRap);
                }
            }

            // The gap can still be non-zero here only if no sum-name column was placed yet. When
            // no column is summed, the whole width becomes one sum-name column.
            if (szerPustegoMiejsca != 0)
            {
                DodajPustaKolumne(menKart, szerPustegoMiejsca, nazwaKolumnyZNazwaSumy, kolorTla, ref bylaNazwaSumy);
            }

            // With NiePokazuj, the underline field and the whole header section are hidden, and
            // rptSumy_StartReport changes nothing.
            if (wyswietlanieLiniiPrzed == WyswietlanieLiniiEnum.NiePokazuj)
            {
                PoleLiniaPodkresleniaPrzed.Visible = false;
                rptSumy.Sections[SectionTypeEnum.Header].Visible = false;
            }

            rptSumy.StartReport += new EventHandler(rptSumy_StartReport);
            // The handlers and OszacujWysokosc cast the Tag back to the manager.
            rptSumy.Tag = menKart;

            return rptSumy;
        }

        /// <summary>
        /// For PokazujZaNazwaSumy the line starts at the right edge of the sum-name column and runs
        /// to the end of the computed area. For example, a name column at Left 0 with Width 80 in
        /// an area of 200 gives Left 80 and Width 120. If no such column is found, the line is left
        /// unchanged. For PokazujNaCalejSzeroksci only the width is set, to the full area.
        /// </summary>
        private void rptSumy_StartReport(object sender, EventArgs e)
        {
            if (wyswietlanieLiniiPrzed == WyswietlanieLiniiEnum.PokazujZaNazwaSumy || wyswietlanieLiniiPrzed == WyswietlanieLiniiEnum.PokazujNaCalejSzeroksci)
            {
                MenedzerKolumnRaportu men = (MenedzerKolumnRaportu)((C1Report)sender).Tag;
                if (wyswietlanieLiniiPrzed == WyswietlanieLiniiEnum.PokazujZaNazwaSumy)
                {
                    foreach (KolumnaRaportu kolumnaRap in men.Kolumny)
                    {
                        if (kolumnaRap.NazwaKolumny == NazwaKolumnyMenedzeraZNazwaSumy)
                        {
                            float left = kolumnaRap.ObszarKolumny.Left + kolumnaRap.ObszarKolumny.Width;
                            PoleLiniaPodkresleniaPrzed.Width = men.SzerokoscObszaruObliczonaZKolumn - left;
                            PoleLiniaPodkresleniaPrzed.Left = left;

                            break;
                        }
                    }
                }
                else
                {
                    PoleLiniaPodkresleniaPrzed.Width = men.SzerokoscObszaruObliczonaZKolumn;
                }
            }
        }

        /// <summary>
        /// Runs per detail row and reads the current row through the manager. The font objects keep
        /// their state between rows, so italic must be switched both on (any non-empty currency)
        /// and off (null or empty currency).
        /// </summary>
        private void rptSumy_StartSection(object sender, ReportEventArgs e)
        {
            if (e.Section == SectionTypeEnum.Detail)
            {
                MenedzerKolumnRaportu menedzerKolumn = (MenedzerKolumnRaportu)((C1Report)sender).Tag;
                DSKartotekiKsiegaGlowna.DekretyKontaRow wiersz = (DSKartotekiKsiegaGlowna.DekretyKontaRow)((DataRowView)menedzerKolumn.BiezaceDaneWiersza).Row;

                string waluty = wiersz.IsSyWalutyNull() ? "" : wiersz.SyWaluty;
                if (waluty == "")
                {
                    // wylacz italic
                    foreach (KolumnaRaportu kolumna in menedzerKolumn.Kolumny)
                    {
                        if (kolumna.Czcionka.Italic)
                        {
                            kolumna.Czcionka.Italic = false;
                        }
                    }
                }
                else
                {
                    // wlacz italic
                    foreach (KolumnaRaportu kolumna in menedzerKolumn.Kolumny)
                    {
                        if (!kolumna.Czcionka.Italic)
                        {
                            kolumna.Czcionka.Italic = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The first call produces the sum-name column and flips the caller's flag through ref.
        /// Every later call produces a blank constant column "pusta" of the given width.
        /// </summary>
        private void DodajPustaKolumne(MenedzerKolumnRaportu menKolumny, float rozmiar, string nazwaKolumnyZNazwaSumy, Color kolorTla, ref bool bylaNazwaSumy)
        {
            KolumnaRaportu kolumns;
            if (!bylaNazwaSumy)
            {
                kolumns = new KolumnaWyliczana(NazwaKolumnyMenedzeraZNazwaSumy, nazwaKolumnyZNazwaSumy);
                kolumns.Wyrownanie = FieldAlignEnum.RightBottom;
                bylaNazwaSumy = true;
            }
            else
            {
                kolumns = new KolumnaStala("pusta", "");
            }

            kolumns.StylKolumny.Width = rozmiar;
            kolumns.StylKolumny.SizeType = System.Windows.Forms.SizeType.Absolute;
            kolumns.KolorTla = kolorTla;
            kolumns.Anchor = AnchorEnum.LeftTopRight;
            menKolumny.DodajKolumne(kolumns);
        }

        /// <summary>
        /// Rows are ordered by sum level and then by currency, and only rows matching filtr are
        /// passed to the report.
        /// </summary>
        public static void UstawDane(DSKartotekiKsiegaGlowna dane, C1Report raport, String filtr)
        {
            BindingSource bs = new BindingSource();
            bs.DataSource = dane;
            bs.DataMember = dane.DekretyKonta.TableName;
            bs.Filter = filtr;
            bs.Sort = dane.DekretyKonta.CustPoziomSumyColumn.ColumnName + ", " + dane.DekretyKonta.SyWalutyColumn.ColumnName;
            raport.DataSource.Recordset = bs;
        }

        /// <summary>
        /// Row height times the manager's total row count. For example, height 15 and 4 rows give
        /// 60. The Tag must already hold the manager from DajRaport.
        /// </summary>
        public static double OszacujWysokosc(C1Report raport)
        {
            MenedzerKolumnRaportu menKol = (MenedzerKolumnRaportu)raport.Tag;

            return menKol.WysokoscWiersza * menKol.LiczbaWszystkichWierszy;
        }

        /// <summary>
        /// Looked up by name in the report definition on each access.
        /// </summary>
        private Field PoleManedzerKolumn
        {
            get
            {
                return rptSumy.Fields["menedzerKolumn"];
            }
        }

        private Field PoleLiniaPodkresleniaPrzed
        {
            get
            {
                return rptSumy.Fields["lnPodkresleniePrzed"];
            }
        }
    }
}
