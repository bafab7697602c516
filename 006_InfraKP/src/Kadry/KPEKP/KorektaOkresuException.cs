/*
 * Reports that an absence period was shortened because a limit was exceeded, and carries the
 * corrected start and end dates, the working days and hours of that period, and a separate message
 * for each limit. Message always returns the general notice, while DetailsMessage joins the limit
 * messages.
 */
using System;
using System.Windows.Forms;

using Infra.XInfra.XKP;
using StrukturyDanychKP = Infra.XInfra.XKP.StrukturyDanychKP;


namespace Infra.KP.Kadry.KPEKP
{
    public class KorektaOkresuException : Exception
    {
        /// <summary>
        /// Message is overridden to return this field, so assigning the field after construction
        /// changes what Message reports.
        /// </summary>
        public string KorektaOkresuExceptionMessage = "Przekroczony limit. Skorygowany został okres absencji.";
        public string LimitDniMessage = "";
        public string LimitGodzinMessage = "";
        public string LimitDniZadanieMessage = "";
        public DateTime NowaDataOd = XKPConst.DataMinimalna;
        public DateTime NowaDataDo = XKPConst.DataMinimalna;
        public StrukturyDanychKP.DniGodzRobocze DniGodzRoboczeOkresu = null;

        public KorektaOkresuException() { }

        public override string Message
        {
            get
            {
                return KorektaOkresuExceptionMessage;
            }
        }

        public string DetailsMessage
        {
            get
            {
                // Each non-empty part is preceded by a newline and empty parts add nothing. For
                // example, "A", "" and "B" give "\nA\nB".
                return (LimitDniMessage.Length < 1 ? "" : "\n") + LimitDniMessage +
                       (LimitGodzinMessage.Length < 1 ? "" : "\n") + LimitGodzinMessage +
                       (LimitDniZadanieMessage.Length < 1 ? "" : "\n") + LimitDniZadanieMessage;
            }
        }
    }


}
