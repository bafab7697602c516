/*
 * Carries the land fees from one year into the next. The form offers a year, which defaults to the
 * year after the period start, and Nalicz does the work. Nalicz reads the payment date from the
 * 50TermOp parameter, or uses 31 March when it is missing. It fetches last year's fees for
 * decisions that have no fee yet in the target year. For each one not already present, it inserts
 * a copy with the same amounts and VAT, and it returns the number inserted.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.Grunty
{
    /// <summary>
    /// Naliczenie opłat na kolejny rok: opłaty aktywnych decyzji (status AA), których ostatnia rata przypada w roku
    /// bieżącym, przechodzą na rok następny w tej samej kwocie, z terminem zapłaty z parametru 50TermOp (dzień|miesiąc).
    /// </summary>
    public class FrmNaliczeniaOplat : Form
    {
        private readonly Uprawnienia upr;
        private readonly CntrlGrunty cntrl;
        /// <summary>
        /// The year box accepts 1900..2200. The value set from the period must fall in that range.
        /// </summary>
        internal readonly NumericUpDown nudRok = new NumericUpDown { Name = "nudRok", Minimum = 1900, Maximum = 2200, Left = 150, Top = 15, Width = 80 };
        internal readonly Button btnNalicz = new Button { Name = "btnNalicz", Text = "Nalicz", Left = 20, Top = 55, Width = 100 };
        internal readonly Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", Left = 130, Top = 55, Width = 100, DialogResult = DialogResult.Cancel };

        public FrmNaliczeniaOplat(Uprawnienia upr, CntrlGrunty cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            Text = "Naliczenie opłat na kolejny rok";
            ClientSize = new System.Drawing.Size(260, 95);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "Opłaty na rok:", Left = 20, Top = 18, AutoSize = true });
            nudRok.Value = okres.dataOd.Year + 1;
            Controls.AddRange(new Control[] { nudRok, btnNalicz, btnZamknij });
            CancelButton = btnZamknij;
            btnNalicz.Click += (s, e) =>
            {
                // The message shows how many fees were inserted, which can be zero when the year
                // was already charged.
                int ile = Nalicz((int)nudRok.Value);
                OknaDialogowe.AsteriskSzablon("Naliczono opłat: " + ile, "Informacja", this);
            };
        }

        /// <summary>Dopisuje opłaty roku rok (bez tych, które już są); zwraca liczbę dopisanych</summary>
        public int Nalicz(int rok)
        {
            // The default due date is 31 March. It stays in force when the parameter is missing,
            // does not have two parts, is not numeric, has a month outside 1..12 or has a day
            // below 1.
            int dzien = 31, miesiac = 3;
            FKParGrunty termin = FKParGrunty.DajObiekt(cntrl.okresO, "50TermOp");
            if (termin != null)
            {
                // The parameter text is "day|month". For example, "15|6" gives 15 June. "31|2" is
                // cut to the month's length, giving 28 February in 2025 and 29 February in 2024,
                // so new DateTime never gets an invalid day.
                string[] dm = termin.tekstParam.Split('|');
                if (dm.Length == 2 && int.TryParse(dm[0], out int d) && int.TryParse(dm[1], out int m) && m >= 1 && m <= 12 && d >= 1)
                {
                    miesiac = m;
                    dzien = Math.Min(d, DateTime.DaysInMonth(rok, m));
                }
            }
            // The source fees come from year rok - 1, so the year picked in the form is the year
            // being charged.
            DataSet ds = FKGruntyOplaty.DajDecyzjeAAZRokuUbieglegoBezDecyzjiBiezacych(rok - 1, new DataSet());
            int ile = 0;
            foreach (DataRow row in ds.Tables["FKGruntyOplaty"].Rows)
            {
                FKGruntyOplaty poprzednia = FKGruntyOplaty.DataRow2FKGruntyOplaty(row);
                // A fee that already exists for the same dictionary, contractor, decision and
                // target year is skipped, so running the function again for the same year inserts
                // nothing twice.
                if (FKGruntyOplaty.CzyIstnieje(poprzednia.sySlow, poprzednia.syKth, poprzednia.numerDecyzji, rok)) continue;
                // The new fee copies the amounts, VAT position and VAT rate of the previous one.
                // Only the year and the due date are new.
                new FKGruntyOplaty
                {
                    sySlow = poprzednia.sySlow,
                    syKth = poprzednia.syKth,
                    numerDecyzji = poprzednia.numerDecyzji,
                    rokOplatyOd = rok,
                    kwotaOplaty = poprzednia.kwotaOplaty,
                    kwotaNetto = poprzednia.kwotaNetto,
                    kwotaVat = poprzednia.kwotaVat,
                    pozVat = poprzednia.pozVat,
                    procVat = poprzednia.procVat,
                    terminZaplaty = new DateTime(rok, miesiac, dzien)
                }.Dopisz();
                // Only fees actually inserted are counted; skipped ones are not.
                ile++;
            }
            return ile;
        }
    }
}
