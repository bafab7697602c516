/*
 * Gathers small dialogs used before printing decisions. Three of them only pass a title and the
 * captions of their choices, in order, to FrmWyborWydruku. FrmWyborMiesiaca returns a month chosen
 * with a picker. FrmRatyView shows one decision's instalments read only.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.XInfra;

namespace Infra.Mandaty.Decyzje
{
  /// <summary>Rodzaj wydruku listy wszystkich decyzji: miesięczny, decyzje w okresie, decyzje niezapłacone w okresie.</summary>
  public class FrmDecyzjeWydrukWybor : FrmWyborWydruku
  {
    /// <summary>
    /// The choices are passed positionally, so their order here is the order the base dialog
    /// receives.
    /// </summary>
    public FrmDecyzjeWydrukWybor(XOkresy okres) : base("Wydruk decyzji", "Zestawienie miesięczne", "Decyzje w okresie", "Decyzje niezapłacone w okresie") { }
  }

  /// <summary>Rodzaj wydruku decyzji przeterminowanych: wymagalne krajowe, wymagalne zagraniczne, zaznaczone upomnienia.</summary>
  public class FrmWydrukWybor : FrmWyborWydruku
  {
    public FrmWydrukWybor(XOkresy okres) : base("Wydruk", "Decyzje wymagalne - dłużnicy krajowi", "Decyzje wymagalne - dłużnicy zagraniczni", "Zaznaczone upomnienia") { }
  }

  /// <summary>Rodzaj wydruku tytułów wykonawczych: zestawienie tytułów, zaznaczone tytuły.</summary>
  public class FrmWydrukTytulyWybor : FrmWyborWydruku
  {
    public FrmWydrukTytulyWybor(XOkresy okres) : base("Wydruk tytułów", "Zestawienie tytułów wykonawczych", "Zaznaczone tytuły wykonawcze") { }
  }

  /// <summary>Wybór miesiąca (do zestawień miesięcznych).</summary>
  public class FrmWyborMiesiaca : Form
  {
    /// <summary>
    /// The format shows only month and year, and the up-down arrows change those fields. The day
    /// part of the value stays that of the starting date.
    /// </summary>
    private DateTimePicker dtpMiesiac = new DateTimePicker { Name = "dtpMiesiac", Format = DateTimePickerFormat.Custom, CustomFormat = "MM.yyyy", ShowUpDown = true, Location = new Point(70, 12), Width = 90 };

    public FrmWyborMiesiaca(DateTime miesiac, XOkresy okres)
    {
      Text = "Wybór miesiąca";
      ClientSize = new Size(260, 80);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterParent;
      dtpMiesiac.Value = miesiac;
      // Both buttons close the dialog through DialogResult, with no checking of the chosen month.
      Button btnOK = new Button { Name = "btnOK", Text = "&OK", DialogResult = DialogResult.OK, Location = new Point(90, 46) };
      Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(172, 46) };
      Controls.AddRange(new Control[] { new Label { Text = "Miesiąc", Location = new Point(10, 16), AutoSize = true }, dtpMiesiac, btnOK, btnAnuluj });
      AcceptButton = btnOK;
      CancelButton = btnAnuluj;
    }

    /// <summary>
    /// The day is not set to the 1st. A starting date of the 15th with April chosen returns the
    /// 15th of April.
    /// </summary>
    public DateTime DaneWprowadzoneMiesiac { get { return dtpMiesiac.Value.Date; } }
  }

  /// <summary>Harmonogram rat decyzji (tylko do odczytu).</summary>
  public class FrmRatyView : FrmPodgladWydruku
  {
    /// <summary>
    /// The instalment rows are fetched in the base-constructor call, before any body runs. They are
    /// shown with the columns NrRaty, DataRaty and KwotaRaty.
    /// </summary>
    public FrmRatyView(string nrDec, XOkresy okres)
      : base("Harmonogram rat decyzji " + nrDec, MDTRaty.DajWszystkoDlaDecyzji(new DataSet(), nrDec).Tables["MDTRaty"], "NrRaty", "DataRaty", "KwotaRaty") { }
  }
}
