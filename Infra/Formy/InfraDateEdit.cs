using System;
using C1.Win.C1Input;

namespace Infra.Formy
{
    /// <summary>
    /// Pole daty programu: C1DateEdit, którego wartość kod czyta jako DateTime (DateTime.MinValue, gdy pole
    /// jest puste) albo jako DateTime? (ValueNullable); _NazwaPola i _Wymagane opisują pole w komunikatach.
    /// </summary>
    public class InfraDateEdit : C1DateEdit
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
    }
}
