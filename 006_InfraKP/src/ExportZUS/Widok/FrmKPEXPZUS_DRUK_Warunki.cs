/*
 * Dialog collecting the options for the contribution summary printout. The caller sets
 * podzialNaZakl, Pozycja3, Zaklad and the dates, calls OtworzKPEXPZUS_DRUK_Warunki, and reads the
 * properties after the dialog closes. Dates come back as whole months. Ticking the
 * accounting-month box disables the end date and limits the summary to the start month.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.KP.ExportZUS
{
    /// <summary>
    /// Warunki zestawienia składek do DRA: okres od - do (albo miesiąc obrachunkowy), wariant ('1' według osób, '2' według list,
    /// '3' według list ze składkami na FP i FGŚP), zakład (gdy firma dzieli się na zakłady), kwoty należne, składki FP i FGŚP
    /// liczone od podstaw
    /// </summary>
    public class FrmKPEXPZUS_DRUK_Warunki : Form
    {
        private readonly Uprawnienia upr;
        private readonly DateTimePicker dtpDataOd = UkladOkna.Data("dtpDataOd", DateTime.Today);
        private readonly DateTimePicker dtpDataDo = UkladOkna.Data("dtpDataDo", DateTime.Today);
        private readonly CheckBox chkMiesiacObr = new CheckBox { Name = "chkMiesiacObr", Text = "Według miesiąca obrachunkowego", AutoSize = true };
        /// <summary>
        /// Item codes '1' to '3' stand for the variants, and Wariant returns the first character of
        /// the selected code.
        /// </summary>
        private readonly ComboBox cmbWariant = UkladOkna.Lista("cmbWariant", "1", "według osób", "2", "według list płac", "3", "według list płac z FP i FGŚP");
        private readonly ComboBox cmbZaklad = new ComboBox { Name = "cmbZaklad", DropDownStyle = ComboBoxStyle.DropDownList, Width = 320 };
        private readonly CheckBox chkWynNal = new CheckBox { Name = "chkWynNal", Text = "Kwoty należne (wypłaty wypadkowe)", AutoSize = true };
        private readonly CheckBox chkSklFP = new CheckBox { Name = "chkSklFP", Text = "Fundusz Pracy od sumy podstaw", AutoSize = true };
        private readonly CheckBox chkSklFGSP = new CheckBox { Name = "chkSklFGSP", Text = "FGŚP od sumy podstaw", AutoSize = true };
        private readonly Button btnOK = new Button { Name = "btnOK", Text = "Drukuj" };
        private readonly Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj" };

        /// <summary>Firma dzieli się na zakłady: zestawienie dla wybranego zakładu</summary>
        public bool podzialNaZakl;

        public FrmKPEXPZUS_DRUK_Warunki(Uprawnienia upr)
        {
            this.upr = upr;
            Width = 520;
            Height = 360;
            UkladOkna.Wiersze(this, ("Od:", dtpDataOd), ("Do:", dtpDataDo), ("", chkMiesiacObr), ("Wariant:", cmbWariant), ("Zakład:", cmbZaklad), ("", chkWynNal),
                ("", chkSklFP), ("", chkSklFGSP));
            UkladOkna.Przyciski(this, btnOK, btnAnuluj);
            // The end picker matters only without the accounting-month option, so it is disabled
            // while the box is ticked.
            chkMiesiacObr.CheckedChanged += (s, e) => dtpDataDo.Enabled = !chkMiesiacObr.Checked;
        }

        public DialogResult OtworzKPEXPZUS_DRUK_Warunki(IWin32Window oknoRodzica)
        {
            // podzialNaZakl and Pozycja3 are read here, so they must be set before the call.
            cmbZaklad.Enabled = podzialNaZakl;
            // Index 2 is the third variant, removed when it is not offered.
            if (!Pozycja3)
                cmbWariant.Items.RemoveAt(2);
            return ShowDialog(oknoRodzica);
        }

        /// <summary>Wariant '3' do wyboru</summary>
        public bool Pozycja3 { get; set; }

        public DateTime DataOd
        {
            // Always the first day of the picked month, whatever day is set; the setter stores the
            // date as given.
            get { return new DateTime(dtpDataOd.Value.Year, dtpDataOd.Value.Month, 1); }
            set { dtpDataOd.Value = value; }
        }

        /// <summary>Ostatni dzień miesiąca końca okresu (według miesiąca obrachunkowego: miesiąca początku)</summary>
        public DateTime DataDo
        {
            get
            {
                DateTime d = MiesiacObr ? dtpDataOd.Value : dtpDataDo.Value;
                // Example: a start of 2024-02-15 with the accounting month ticked gives
                // 2024-02-29.
                return new DateTime(d.Year, d.Month, 1).AddMonths(1).AddDays(-1);
            }
            set { dtpDataDo.Value = value; }
        }

        public XZaklady Zaklad
        {
            get { return cmbZaklad.SelectedItem as XZaklady; }
            set
            {
                // The list holds only the plant set here. With null it stays empty and the getter
                // returns null.
                cmbZaklad.Items.Clear();
                if (value == null)
                    return;
                cmbZaklad.DisplayMember = "naZak";
                cmbZaklad.Items.Add(value);
                cmbZaklad.SelectedIndex = 0;
            }
        }

        public char Wariant => UkladOkna.Kod(cmbWariant)[0];
        public bool MiesiacObr => chkMiesiacObr.Checked;
        public bool WynNal => chkWynNal.Checked;

        public bool SklFP
        {
            get { return chkSklFP.Checked; }
            set { chkSklFP.Checked = value; }
        }

        public bool SklFGSP
        {
            get { return chkSklFGSP.Checked; }
            set { chkSklFGSP.Checked = value; }
        }
    }
}
