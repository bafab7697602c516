using Infra.XInfra;

namespace Infra.KP.Kadry.KPEKP
{
    /// <summary>Absencje elektronicznej karty pracy: działa na zbiorze danych (RefDataSet) kontrolera karty</summary>
    public class CtrlKPEKP_ABSENC
    {
        private readonly CtrlKPEKP ctrlKPEKP;
        private readonly XOkresy okres;

        public CtrlKPEKP_ABSENC(CtrlKPEKP ctrlkpekp, XOkresy okres)
        {
            ctrlKPEKP = ctrlkpekp;
            this.okres = okres;
        }
    }
}
