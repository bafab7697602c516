using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>
    /// Pole tekstowe przyjmujące tylko litery (np. symbol dziennika pism); pole wymagane i własne sprawdzenie
    /// wartości jak ValidCharactersTextBox (InfraFormExtender.Validate)
    /// </summary>
    public class LettersTextBox : ValidCharactersTextBox
    {
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsLetter(e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
