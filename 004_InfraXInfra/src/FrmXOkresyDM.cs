/*
 * Edits one accounting period, its number and date range, in a modal dialog. UstawDodawanie
 * proposes the next number and a one-year range starting after the last existing period;
 * UstawModyfikacje shows an existing period. Zapisz builds a new XOkresy from the controls, checks
 * the order of the dates and overlap through the controller, then inserts or updates. Only success
 * stores the period in edytowany and closes with OK, and both entry points turn that into their
 * result, null otherwise.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;

namespace Infra.XInfra
{
    /// <summary>
    /// Dodawanie i zmiana okresu obrachunkowego: numer i zakres dat, który nie może zachodzić na inne okresy
    /// </summary>
    public class FrmXOkresyDM : Form
    {
        readonly CntrlXOkresy cntrl;
        readonly Uprawnienia upr;
        readonly XOkresy okres;
        XOkresy edytowany;
        bool dodawanie;

        /// <summary>
        /// The number is never editable: it comes from the controller for a new period and
        /// identifies the period being changed.
        /// </summary>
        internal readonly NumericUpDown nudOkresO = new NumericUpDown { Name = "nudOkresO", Location = new Point(110, 12), Maximum = 100000, Enabled = false };
        internal readonly DateTimePicker dtpDataOd = new DateTimePicker { Name = "dtpDataOd", Location = new Point(110, 42), Format = DateTimePickerFormat.Short };
        internal readonly DateTimePicker dtpDataDo = new DateTimePicker { Name = "dtpDataDo", Location = new Point(110, 72), Format = DateTimePickerFormat.Short };
        internal readonly Button btnOk = new Button { Name = "btnOk", Text = "Zapisz", Location = new Point(110, 108) };
        internal readonly Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", Location = new Point(195, 108), DialogResult = DialogResult.Cancel };

        public FrmXOkresyDM(CntrlXOkresy cntrl, Uprawnienia upr, XOkresy okres)
        {
            this.cntrl = cntrl;
            this.upr = upr;
            this.okres = okres;
            ClientSize = new Size(300, 145);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "Numer okresu:", Location = new Point(10, 15), AutoSize = true });
            Controls.Add(new Label { Text = "Data od:", Location = new Point(10, 45), AutoSize = true });
            Controls.Add(new Label { Text = "Data do:", Location = new Point(10, 75), AutoSize = true });
            Controls.AddRange(new Control[] { nudOkresO, dtpDataOd, dtpDataDo, btnOk, btnAnuluj });
            AcceptButton = btnOk;
            CancelButton = btnAnuluj;
            btnOk.Click += (s, e) => Zapisz();
        }

        /// <summary>Dodanie okresu: kolejny numer, od dnia po ostatnim okresie, na rok</summary>
        public XOkresy UstawDodawanie(IWin32Window oknoRodzica)
        {
            Text = "Dodawanie okresu obrachunkowego";
            dodawanie = true;
            DateTime ostatnia = cntrl.DajOstatniaDate();
            // With no periods yet the controller's date is DateTime.MinValue, and the range starts
            // on 1 January of the current year; otherwise it starts the day after the last end
            // date.
            DateTime od = ostatnia == DateTime.MinValue ? new DateTime(DateTime.Today.Year, 1, 1) : ostatnia.Date.AddDays(1);
            nudOkresO.Value = cntrl.DajNumerKolejny();
            dtpDataOd.Value = od;
            // The end is one year minus a day: a start on 1 January ends on 31 December of the
            // same year, and a start on 1 July ends on 30 June of the next year.
            dtpDataDo.Value = od.AddYears(1).AddDays(-1);
            return ShowDialog(oknoRodzica) == DialogResult.OK ? edytowany : null;
        }

        /// <summary>Zmiana zakresu dat okresu</summary>
        public XOkresy UstawModyfikacje(XOkresy xOkresy, IWin32Window oknoRodzica)
        {
            Text = "Zmiana okresu obrachunkowego";
            // dodawanie stays false on this path, so Zapisz updates instead of inserting.
            nudOkresO.Value = xOkresy.okresO;
            dtpDataOd.Value = xOkresy.dataOd;
            dtpDataDo.Value = xOkresy.dataDo;
            return ShowDialog(oknoRodzica) == DialogResult.OK ? edytowany : null;
        }

        void Zapisz()
        {
            // Times of day are dropped, so the checks and the stored dates work on whole days.
            XOkresy x = new XOkresy((int)nudOkresO.Value, dtpDataOd.Value.Date, dtpDataDo.Value.Date);
            if (x.dataOd > x.dataDo)
            {
                OknaDialogowe.WarningSzablon("Data od nie może być późniejsza niż data do", "Okres obrachunkowy", this);
                return;
            }
            if (cntrl.CzyDataKolidujeZInnymOkresem(x))
            {
                // The controller also supplies the conflicting range, which is shown in the
                // message.
                OknaDialogowe.WarningSzablon("Okres zachodzi na okres " + cntrl.DajZakresKolidujacegoOkresu(x), "Okres obrachunkowy", this);
                return;
            }
            try
            {
                if (dodawanie) x.Dopisz(); else x.Modyfikuj();
            }
            catch (Exception ex)
            {
                if (dodawanie) OknaDialogowe.DodawanieNiePowiodloSie(this, ex); else OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                // Returning keeps the dialog open with the entered values.
                return;
            }
            edytowany = x;
            DialogResult = DialogResult.OK;
        }
    }
}
