using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Report;

namespace Infra.Formy
{
    /// <summary>
    /// Czcionka kolumny raportu, zmieniana w trakcie wydruku (pogrubienie sum, kursywa przeniesień)
    /// </summary>
    public class CzcionkaKolumny
    {
        public string Nazwa { get; set; }
        public float Size { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }

        internal Font DajFont(Font wzor)
        {
            var baza = wzor ?? new Font(FontFamily.GenericSansSerif, 8.25f);
            var styl = (Bold ? FontStyle.Bold : FontStyle.Regular) | (Italic ? FontStyle.Italic : FontStyle.Regular);
            return new Font(Nazwa ?? baza.FontFamily.Name, Size > 0 ? Size : baza.Size, styl);
        }
    }

    /// <summary>
    /// Kolumna raportu prowadzona przez <see cref="MenedzerKolumnRaportu"/>: jedno pole raportu w sekcji
    /// menedżera, ustawiane obok poprzednich kolumn; wartość wpisuje <see cref="WypelnijWartosc"/>
    /// dla bieżącego wiersza danych.
    /// </summary>
    public class KolumnaRaportu
    {
        /// <summary>Pole raportu z wartością kolumny (powstaje w raporcie, gdy menedżer układa kolumny)</summary>
        protected Field poleWartosci;

        public KolumnaRaportu(string nazwa)
        {
            NazwaKolumny = nazwa;
            poleWartosci = new C1Report().Fields[nazwa];
            poleWartosci.Calculated = true;
        }

        public string NazwaKolumny { get; }
        /// <summary>Szerokość kolumny (twipy) i jej rodzaj</summary>
        public ColumnStyle StylKolumny { get; set; } = new ColumnStyle(SizeType.Absolute, 1000);
        /// <summary>Położenie pola kolumny w sekcji po ułożeniu kolumn</summary>
        public RectangleF ObszarKolumny { get; internal set; }
        public CzcionkaKolumny Czcionka { get; } = new CzcionkaKolumny();
        public Color KolorTla { get; set; } = Color.Transparent;
        public AnchorEnum Anchor { get; set; }
        public string Format { get; set; }
        public int MarginesLewo { get; set; }
        public int MarginesPrawo { get; set; }
        public bool Widoczna { get; set; } = true;
        /// <summary>Czy rysować ramkę komórki kolumny (i czy także wtedy, gdy kolumna jest niewidoczna)</summary>
        public bool PokazLinie { get; set; } = true;
        public bool PokazLinieGdyNiewidoczna { get; set; } = true;
        public FieldAlignEnum Wyrownanie { get; set; } = FieldAlignEnum.LeftTop;

        /// <summary>Pole raportu tej kolumny</summary>
        public Field Pole => poleWartosci;

        /// <summary>Wpisuje do pola wartość kolumny z bieżącego wiersza danych (domyślnie tekst wartości)</summary>
        public virtual void WypelnijWartosc(object zrodloDanych)
        {
            poleWartosci.Text = zrodloDanych == null ? String.Empty : Convert.ToString(zrodloDanych);
        }

        /// <summary>Przenosi pole kolumny do raportu menedżera w podanym miejscu</summary>
        internal void Umiesc(C1Report raport, SectionTypeEnum sekcja, double lewo, double gora, double wysokosc, Font czcionkaRaportu)
        {
            var stare = poleWartosci;
            if (stare.ParentReport != raport)
            {
                poleWartosci = raport.Fields[NazwaKolumny];
                poleWartosci.Text = stare.Text;
                poleWartosci.Calculated = stare.Calculated;
            }
            if (Czcionka.Size <= 0) Czcionka.Size = (czcionkaRaportu ?? raport.Font).Size;
            poleWartosci.Section = sekcja;
            poleWartosci.Left = lewo + MarginesLewo;
            poleWartosci.Top = gora;
            poleWartosci.Width = Math.Max(0, StylKolumny.Width - MarginesLewo - MarginesPrawo);
            poleWartosci.Height = wysokosc;
            poleWartosci.Align = Wyrownanie;
            poleWartosci.Anchor = Anchor;
            poleWartosci.BackColor = KolorTla;
            poleWartosci.Format = Format;
            poleWartosci.Visible = Widoczna;
            ObszarKolumny = new RectangleF((float)lewo, (float)gora, StylKolumny.Width, (float)wysokosc);
        }

        internal void UstawCzcionke(Font czcionkaRaportu)
        {
            poleWartosci.Font = Czcionka.DajFont(czcionkaRaportu);
        }
    }

    /// <summary>
    /// Kolumna o stałym tekście (nagłówki i numery kolumn)
    /// </summary>
    public class KolumnaStala : KolumnaRaportu
    {
        public KolumnaStala(string nazwa, string tekst) : base(nazwa)
        {
            Tekst = tekst;
            poleWartosci.Text = tekst;
            poleWartosci.Calculated = false;
        }

        public string Tekst { get; set; }

        public override void WypelnijWartosc(object zrodloDanych)
        {
            poleWartosci.Text = Tekst;
        }
    }
}
