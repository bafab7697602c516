// Stand-in for the ComponentOne C1Input controls (C1.Win.C1Input): enumerations and the format, parse,
// error and button settings that the designers set.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public enum FormatTypeEnum
    {
        DefaultFormat, UseEvent, CustomFormat, PredefinedFormat, GeneralNumber, Currency, FixedPoint, StandardNumber,
        Percent, Scientific, Integer, Hexadecimal, YesNo, TrueFalse, OnOff, GeneralDate, LongDate, MediumDate, ShortDate,
        LongTime, MediumTime, ShortTime, NumericEdit, NumericDate, LongDatePattern, YearAndMonth, UpperCase, LowerCase, UserDefined
    }

    [Flags]
    public enum FormatInfoInheritFlags
    {
        None = 0, FormatType = 1, CustomFormat = 2, NullText = 4, EmptyAsNull = 8, TrimStart = 16, TrimEnd = 32,
        DateTimeFormat = 64, CalendarType = 128, Culture = 256, DecimalSeparator = 512, DisplayEmptyPlaceHolders = 1024,
        DisplayFormatCustomFormat = 2048, DisplayFormatDateTimeFormatString = 4096, DisplayFormatType = 8192, DssnDsepVsep = 16384,
        DssnVsep = 32768, EditFormatCustomFormat = 65536, EditFormatDateTimeFormatString = 131072, EditFormatType = 262144,
        NegativeInRed = 524288, ShowCurrencySymbol = 1048576, UseThousandsLimit = 2097152
    }

    [Flags]
    public enum ParseInfoInheritFlags
    {
        None = 0, FormatType = 1, CustomFormat = 2, NullText = 4, EmptyAsNull = 8, TrimStart = 16, TrimEnd = 32,
        CaseSensitive = 64, ErrorMessage = 128, DecimalSeparator = 256, DssnDsepVsep = 512, AnyNonNumericValue = 1024, Inheritable = 2047
    }

    [Flags] public enum DropDownControlButtonFlags { None = 0, DropDown = 1, Modal = 2, UpDown = 4, Right = 8 }
    public enum InitialSelectionEnum { SelectAll, CaretAtStart, CaretAtEnd, UseSelectAll }
    [Flags] public enum NumericInputKeyFlags { None = 0, Minus = 8, Plus = 32, X = 64, Decimal = 4 }

    /// <summary>How a value is shown (DisplayFormat) or edited (EditFormat).</summary>
    public class FormatInfo
    {
        public FormatTypeEnum FormatType { get; set; }
        public string CustomFormat { get; set; }
        public FormatInfoInheritFlags Inherit { get; set; } = (FormatInfoInheritFlags)0x3FFFFF;
        public string NullText { get; set; }
        public bool EmptyAsNull { get; set; }
        public bool TrimStart { get; set; }
        public bool TrimEnd { get; set; }
        internal bool Dziedziczy(FormatInfoInheritFlags f) => (Inherit & f) != 0;
    }

    /// <summary>How typed text becomes a value.</summary>
    public class ParseInfo
    {
        public FormatTypeEnum FormatType { get; set; }
        public string CustomFormat { get; set; }
        public ParseInfoInheritFlags Inherit { get; set; } = ParseInfoInheritFlags.Inheritable;
        public string NullText { get; set; }
        public bool EmptyAsNull { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class ErrorInfo
    {
        public string ErrorMessage { get; set; }
        public string ErrorMessageCaption { get; set; }
        public bool ShowErrorMessage { get; set; } = true;
        public bool BeepOnError { get; set; }
        public bool CanLoseFocus { get; set; }
    }

    /// <summary>Images of the drop-down, modal and up/down buttons (any System.Drawing.Image).</summary>
    public class DropDownControlButtonImages
    {
        internal event EventHandler Zmiana;
        private Image drop, modal;
        public Image DropImage { get => drop; set { drop = value; Zmiana?.Invoke(this, EventArgs.Empty); } }
        public Image ModalImage { get => modal; set { modal = value; Zmiana?.Invoke(this, EventArgs.Empty); } }
        public Image UpImage { get; set; }
        public Image DownImage { get; set; }
    }

    public class CalendarUIStrings
    {
        public string[] Content { get; set; } = new string[0];
    }

    /// <summary>Settings of the drop-down calendar of C1DateEdit.</summary>
    public class DropDownCalendar
    {
        public CalendarUIStrings UIStrings { get; } = new CalendarUIStrings();
        public bool ShowToday { get; set; } = true;
        public bool ShowClearButton { get; set; } = true;
        public Day FirstDayOfWeek { get; set; } = Day.Default;
        public DateTime MinDate { get; set; } = DateTimePicker.MinimumDateTime;
        public DateTime MaxDate { get; set; } = DateTimePicker.MaximumDateTime;
    }
}
