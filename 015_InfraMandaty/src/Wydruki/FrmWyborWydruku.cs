/*
 * Two dialogs for reports: one lets the operator pick one of several print options, and the other
 * is a base for decision summaries that opens FrmPodgladWydruku with a table or, when the table is
 * empty, shows only a notification. Okres builds the period phrase from two dates.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Automaty;

namespace Infra.Mandaty
{
  /// <summary>
  /// Wybór rodzaju wydruku: jedna z opcji; Wynik to numer wybranej opcji (od 0), -1 bez wyboru.
  /// </summary>
  public class FrmWyborWydruku : Form
  {
    private RadioButton[] opcje;

    /// <summary>
    /// Stays -1 when the dialog is cancelled or closed, since only the OK handler sets it.
    /// </summary>
    public int Wynik { get; private set; } = -1;

    public FrmWyborWydruku(string tytul, params string[] nazwyOpcji)
    {
      Text = tytul;
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterParent;
      // Each option takes 24 pixels, plus 52 for margins and buttons: three options give a height
      // of 124.
      ClientSize = new Size(360, 24 * nazwyOpcji.Length + 52);
      opcje = new RadioButton[nazwyOpcji.Length];
      for (int i = 0; i < opcje.Length; i++)
      {
        // The first option starts checked, so OK gives an index whenever there is at least one
        // option.
        opcje[i] = new RadioButton { Name = "rbOpcja" + i, Text = nazwyOpcji[i], Checked = i == 0, Location = new Point(12, 10 + 24 * i), Width = 330 };
        Controls.Add(opcje[i]);
      }
      Button btnOK = new Button { Name = "btnOK", Text = "&OK", Location = new Point(190, ClientSize.Height - 32) };
      Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(272, ClientSize.Height - 32) };
      Controls.AddRange(new Control[] { btnOK, btnAnuluj });
      AcceptButton = btnOK;
      CancelButton = btnAnuluj;
      btnOK.Click += (s, e) =>
      {
        // Index of the checked button, or -1 when none is checked.
        Wynik = Array.FindIndex(opcje, o => o.Checked);
        DialogResult = DialogResult.OK;
      };
    }
  }

  /// <summary>
  /// Zestawienie decyzji do wydruku: wiersze zestawienia w podglądzie wydruku (FrmPodgladWydruku); bez wierszy tylko
  /// komunikat.
  /// </summary>
  public class FrmZestawienieDecyzji : Form
  {
    protected void Pokaz(IWin32Window oknoRodzica, string tytul, DataTable dane, params string[] kolumny)
    {
      // A null or empty table brings up a message in place of an empty preview.
      if (dane == null || dane.Rows.Count == 0)
      {
        InfraToastNotifier.Informacja("Brak danych według zadanych parametrów", "");
        return;
      }
      using (FrmPodgladWydruku frm = new FrmPodgladWydruku(tytul, dane, kolumny))
        frm.ShowDialog(oknoRodzica);
    }

    protected static string Okres(DateTime dataOd, DateTime dataDo)
    {
      // Both dates are written in the current culture's short date format.
      return " za okres od " + dataOd.ToShortDateString() + " do " + dataDo.ToShortDateString();
    }
  }
}
