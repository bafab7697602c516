using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>
    /// Pole liczby: Wartosc z tekstu pola, sprawdzana przy opuszczeniu pola z zakresem Min - Max; błędna
    /// wartość pokazuje wykrzyknik (z lewej albo z prawej strony pola) z opisem Blad
    /// </summary>
    public class NumBox : TextBox
    {
        readonly ErrorProvider wykrzyknik = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        string picture = "";

        public NumBox()
        {
            TextAlign = HorizontalAlignment.Right;
        }

        /// <summary>Najmniejsza dopuszczalna wartość</summary>
        public decimal Min { get; set; } = decimal.MinValue;

        /// <summary>Największa dopuszczalna wartość (0: bez górnej granicy)</summary>
        public decimal Max { get; set; } = decimal.MaxValue;

        /// <summary>Opis błędu przy wykrzykniku</summary>
        public string Blad { get; set; } = "Błędna wartość";

        /// <summary>Czy wykrzyknik błędu stoi z lewej strony pola</summary>
        public bool WykrzyknikZLewej { get; set; }

        /// <summary>Wzorzec pola: liczba znaków "#" (albo liczba cyfr podana wprost) to najdłuższy tekst</summary>
        public string Picture
        {
            get { return picture; }
            set
            {
                picture = value ?? "";
                int dl;
                MaxLength = int.TryParse(picture, out dl) ? dl : picture.Length > 0 ? picture.Length : 32767;
            }
        }

        /// <summary>Wartość pola (0, gdy tekst nie jest liczbą)</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal Wartosc
        {
            get
            {
                decimal w;
                return CzytajLiczbe(Text, out w) ? w : 0m;
            }
            set { Text = value.ToString(value == decimal.Truncate(value) ? "0" : "0.##########", CultureInfo.CurrentCulture); }
        }

        static bool CzytajLiczbe(string tekst, out decimal w)
        {
            return decimal.TryParse((tekst ?? "").Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out w)
                || decimal.TryParse((tekst ?? "").Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out w);
        }

        /// <summary>Czy tekst pola to liczba z zakresu Min - Max (Max 0: bez górnej granicy)</summary>
        public bool CzyPoprawna()
        {
            decimal w;
            return CzytajLiczbe(Text, out w) && w >= Min && (Max == 0 || w <= Max);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            wykrzyknik.SetIconAlignment(this, WykrzyknikZLewej ? ErrorIconAlignment.MiddleLeft : ErrorIconAlignment.MiddleRight);
            wykrzyknik.SetError(this, CzyPoprawna() ? "" : Blad);
            base.OnValidating(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) wykrzyknik.Dispose();
            base.Dispose(disposing);
        }
    }
}
