using System.ComponentModel;
using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>
    /// Pole tekstu z wykrzyknikiem błędu: gdy BladKrytyczny, puste pole po opuszczeniu pokazuje wykrzyknik
    /// (z lewej albo z prawej strony pola)
    /// </summary>
    public class TxtBox : TextBox
    {
        readonly ErrorProvider wykrzyknik = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };

        /// <summary>Czy puste pole jest błędem</summary>
        public bool BladKrytyczny { get; set; }

        /// <summary>Czy wykrzyknik błędu stoi z lewej strony pola</summary>
        public bool WykrzyknikZLewej { get; set; }

        /// <summary>Tekst pola bez separatorów (spacji, kresek, kropek i ukośników), np. "123-45 6" daje "123456"</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TextBezSeparatorow
        {
            get { return (Text ?? "").Replace(" ", "").Replace("-", "").Replace(".", "").Replace("/", ""); }
            set { Text = value; }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            wykrzyknik.SetIconAlignment(this, WykrzyknikZLewej ? ErrorIconAlignment.MiddleLeft : ErrorIconAlignment.MiddleRight);
            wykrzyknik.SetError(this, BladKrytyczny && string.IsNullOrWhiteSpace(Text) ? "Pole wymagane" : "");
            base.OnValidating(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) wykrzyknik.Dispose();
            base.Dispose(disposing);
        }
    }
}
