/*
 * Modal dialog collecting the conditions for a ZUS registration export: document kind, contract
 * type, purpose of filing, insurance kind, two date ranges and the document date. The caller shows
 * it with OtworzKPEXPZUS_Zgloszenia_Wybor and, on OK, reads the properties, each taken from its
 * control at the moment of reading. There are two separate ranges, one for contract dates and one
 * for end dates, and the caller decides which of them applies to the chosen document.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;

namespace Infra.KP.ExportZUS
{
    /// <summary>
    /// Warunki eksportu dokumentów zgłoszeniowych ZUS: dokument (ZUA, ZZA, ZIUA, ZWUA, ZCNA), rodzaj umów ('P' o pracę, 'C'
    /// cywilnoprawne), cel złożenia (zgłoszenie, zmiana albo korekta, wyrejestrowanie), okres umów (zgłoszenia) albo zakończenia
    /// (wyrejestrowania), data dokumentu
    /// </summary>
    public class FrmKPEXPZUS_Zgloszenia_Wybor : Form
    {
        private readonly Uprawnienia upr;
        private readonly ComboBox cmbKodFormularza = UkladOkna.Lista("cmbKodFormularza", "ZUA", "ZUA - zgłoszenie do ubezpieczeń", "ZZA", "ZZA - zgłoszenie do ubezpieczenia zdrowotnego",
            "ZIUA", "ZIUA - zmiana danych identyfikacyjnych", "ZWUA", "ZWUA - wyrejestrowanie z ubezpieczeń", "ZCNA", "ZCNA - członkowie rodziny");
        private readonly ComboBox cmbTypUmowy = UkladOkna.Lista("cmbTypUmowy", "P", "umowy o pracę", "C", "umowy cywilnoprawne");
        /// <summary>
        /// The codes are the strings 0, 1 and 2, which CelZlozenia returns unchanged.
        /// CelZlozeniaOpis returns the description text.
        /// </summary>
        private readonly ComboBox cmbCelZlozenia = UkladOkna.Lista("cmbCelZlozenia", "0", "zgłoszenie", "1", "zmiana danych / wyrejestrowanie / zgłoszenie członków rodziny",
            "2", "korekta / wyrejestrowanie członków rodziny");
        /// <summary>
        /// The range 0..9999 fits in a short, so the cast in RodzajUbezpieczen cannot overflow. Its
        /// label marks it as used for ZUA.
        /// </summary>
        private readonly NumericUpDown nudRodzajUbezpieczen = UkladOkna.Liczba("nudRodzajUbezpieczen", 0, 9999, 0);
        /// <summary>
        /// Both "from" pickers default to the first day of the current month, and both "to" pickers
        /// default to today.
        /// </summary>
        private readonly DateTimePicker dtpDataUmOd = UkladOkna.Data("dtpDataUmOd", new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1));
        private readonly DateTimePicker dtpDataUmDo = UkladOkna.Data("dtpDataUmDo", DateTime.Today);
        private readonly DateTimePicker dtpDataZakOd = UkladOkna.Data("dtpDataZakOd", new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1));
        private readonly DateTimePicker dtpDataZakDo = UkladOkna.Data("dtpDataZakDo", DateTime.Today);
        private readonly DateTimePicker dtpDataDok = UkladOkna.Data("dtpDataDok", DateTime.Today);
        private readonly Button btnOK = new Button { Name = "btnOK", Text = "OK" };
        private readonly Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj" };

        public FrmKPEXPZUS_Zgloszenia_Wybor(Uprawnienia upr)
        {
            this.upr = upr;
            Text = "Eksport dokumentów zgłoszeniowych ZUS";
            Width = 560;
            Height = 380;
            UkladOkna.Wiersze(this, ("Dokument:", cmbKodFormularza), ("Umowy:", cmbTypUmowy), ("Cel złożenia:", cmbCelZlozenia),
                ("Rodzaj ubezpieczeń (ZUA):", nudRodzajUbezpieczen), ("Umowy od:", dtpDataUmOd), ("Umowy do:", dtpDataUmDo),
                ("Zakończone od:", dtpDataZakOd), ("Zakończone do:", dtpDataZakDo), ("Data dokumentu:", dtpDataDok));
            UkladOkna.Przyciski(this, btnOK, btnAnuluj);
        }

        public DialogResult OtworzKPEXPZUS_Zgloszenia_Wybor(IWin32Window oknoRodzica) => ShowDialog(oknoRodzica);

        public string KodFormularza => UkladOkna.Kod(cmbKodFormularza);
        /// <summary>
        /// Lista preselects the first item and DropDownList prevents typing, so Kod returns P or C
        /// here and [0] yields that character. With no selection Kod would return an empty string,
        /// and the index would throw.
        /// </summary>
        public char TypUmowy => UkladOkna.Kod(cmbTypUmowy)[0];
        public string CelZlozenia => UkladOkna.Kod(cmbCelZlozenia);
        /// <summary>
        /// Returns the description of the selected item, or an empty string when nothing is
        /// selected.
        /// </summary>
        public string CelZlozeniaOpis => (cmbCelZlozenia.SelectedItem as Infra.Typy.KodOpis)?.Opis ?? "";
        /// <summary>
        /// The spinner holds whole numbers in 0..9999, so the short always keeps the exact value.
        /// </summary>
        public short RodzajUbezpieczen => (short)nudRodzajUbezpieczen.Value;
        public DateTime DataDok => dtpDataDok.Value.Date;
        /// <summary>
        /// .Date drops any time of day the picker carries, so the caller compares whole days only.
        /// </summary>
        public DateTime DataUmOd => dtpDataUmOd.Value.Date;
        public DateTime DataUmDo => dtpDataUmDo.Value.Date;
        public DateTime DataZakOd => dtpDataZakOd.Value.Date;
        public DateTime DataZakDo => dtpDataZakDo.Value.Date;
    }
}
