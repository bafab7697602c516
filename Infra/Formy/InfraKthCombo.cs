using System;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1Input;
using Infra.Standardy.KatalogKth;

namespace Infra.Formy
{
    /// <summary>
    /// Pole wyboru kontrahenta: tekst to symbol kontrahenta w słowniku _FiltrSySlow, wartość to Kontrahent
    /// (słownik i symbol); pole wymagane (_Wymagane) puste po opuszczeniu pokazuje wykrzyknik z nazwą pola
    /// </summary>
    public class InfraKthCombo : C1DropDownControl
    {
        readonly ErrorProvider wykrzyknik = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };

        /// <summary>Szerokość listy rozwijanej</summary>
        public int _DropDownWidth { get; set; }

        /// <summary>Nazwa pola w komunikatach</summary>
        public string _NazwaPola { get; set; } = "";

        /// <summary>Czy pole musi być wypełnione</summary>
        public bool _Wymagane { get; set; }

        /// <summary>Czy puste pole pokazuje nazwę pola jako znak wodny</summary>
        public bool CzyPokazacZnakWodnyPustyTekst { get; set; }

        /// <summary>Słownik (grupa kontrahentów), z którego wybiera się kontrahenta</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _FiltrSySlow { get; set; }

        /// <summary>Symbol z tekstu pola to kontrahent słownika _FiltrSySlow</summary>
        protected override bool Parsuj(string tekst, out object wynik)
        {
            string t = (tekst ?? "").Trim();
            wynik = t.Length == 0 ? (object)DBNull.Value : new Kontrahent { SySlow = _FiltrSySlow, SyKth = t };
            return true;
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            wykrzyknik.SetError(this, _Wymagane && string.IsNullOrWhiteSpace(Text) ? "Nie wypełniono pola: " + _NazwaPola : "");
            base.OnValidating(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) wykrzyknik.Dispose();
            base.Dispose(disposing);
        }
    }
}
