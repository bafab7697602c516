/*
 * Asks for a from date and a to date for the premises change printout, starting on the first of
 * the current month and today. After OK, callers read the date-only values through the two
 * properties.
 */
using System;
using System.Windows.Forms;

namespace Infra.Czynsze
{
    /// <summary>Wybór okresu wydruku zmian lokali: data od i data do (nie wcześniejsza)</summary>
    public class FrmCZLokaleWydrukZmianyWybor : FrmCZEdycja
    {
        private DateTimePicker dtpDataOd, dtpDataDo;

        public DateTime DaneWprowadzoneDataOd { get { return dtpDataOd.Value.Date; } }
        public DateTime DaneWprowadzoneDataDo { get { return dtpDataDo.Value.Date; } }

        public FrmCZLokaleWydrukZmianyWybor()
        {
            Text = "Wydruk zmian lokali";
            dtpDataOd = Data("dtpDataOd", "Data od", new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1), false);
            dtpDataDo = Data("dtpDataDo", "Data do", DateTime.Today, false);
        }

        protected override bool Zapisz()
        {
            // Equal dates pass; otherwise Blad reports the error and its result is returned.
            return dtpDataDo.Value.Date >= dtpDataOd.Value.Date || Blad("Data do przed datą od", dtpDataDo);
        }
    }
}
