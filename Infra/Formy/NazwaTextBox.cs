using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>Pole nazwy (np. nazwy odbiorcy przelewu): pole tekstowe, także wielowierszowe, z limitem długości</summary>
    public class NazwaTextBox : TextBox
    {
    }
}
