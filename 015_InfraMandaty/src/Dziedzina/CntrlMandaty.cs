using System.Windows.Forms;

namespace Infra.Mandaty
{
  /// <summary>
  /// Wspólne czynności modułu mandatów.
  /// </summary>
  public static class CntrlMandaty
  {
    /// <summary>
    /// Przygotowuje moduł dokumentów (wzorce i zapamiętane upomnienia) do pracy z bazą o podanym tekście połączenia.
    /// </summary>
    public static void InstallDok(string polaczenie)
    {
      ObInfDOK.Start.UstawSrodowisko(polaczenie, Application.StartupPath);
    }
  }
}
