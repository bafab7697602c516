using System;
using C1.Win.C1Input;

namespace Infra.Formy
{
    /// <summary>
    /// Pole daty programu: C1DateEdit, którego wartość kod czyta jako DateTime (DateTime.MinValue, gdy pole
    /// jest puste) albo jako DateTime? (ValueNullable); _NazwaPola i _Wymagane opisują pole w komunikatach.
    /// </summary>
    public partial class InfraDateEdit : C1DateEdit
    {
        public string _NazwaPola { get; set; } = "";
        public bool _Wymagane { get; set; }

        /// <summary>Data; DateTime.MinValue, gdy pole jest puste (przypisanie DateTime.MinValue czyści pole).</summary>
        public new DateTime Value
        {
            get { return base.Value is DateTime d ? d : DateTime.MinValue; }
            set { base.Value = value == DateTime.MinValue ? (object)DBNull.Value : value; }
        }

        /// <summary>Data albo null, gdy pole jest puste.</summary>
        public DateTime? ValueNullable
        {
            get { return base.Value is DateTime d ? d : (DateTime?)null; }
            set { base.Value = value.HasValue ? (object)value.Value : DBNull.Value; }
        }

        private bool bladPokazany;
        private System.Drawing.Color tloBezBledu;

        /// <summary>Sprawdza pole (wymagane, a puste); zwraca komunikat błędu albo null i oznacza błąd tłem pola</summary>
        public string Sprawdz()
        {
            string blad = _Wymagane && Enabled && (base.Value == null || base.Value == System.DBNull.Value)
                ? (_NazwaPola.Length > 0 ? _NazwaPola + ": " : "") + "Proszę wypełnić pole." : null;
            if (blad != null)
            {
                if (!bladPokazany) tloBezBledu = BackColor;
                bladPokazany = true;
                BackColor = System.Drawing.Color.MistyRose;
            }
            else _ClearErrors();
            return blad;
        }

        /// <summary>Usuwa oznaczenie błędu pola</summary>
        public void _ClearErrors()
        {
            if (!bladPokazany) return;
            bladPokazany = false;
            BackColor = tloBezBledu;
        }
    }
}
