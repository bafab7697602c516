using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>Pole wyboru formularzy; tylko do odczytu nie zmienia stanu po kliknięciu</summary>
    public class InfraCheckBox : CheckBox
    {
        /// <summary>Nazwa pola w komunikatach</summary>
        public string _NazwaPola { get; set; } = "";

        public bool ReadOnly
        {
            get { return !AutoCheck; }
            set { AutoCheck = !value; }
        }
    }
}
