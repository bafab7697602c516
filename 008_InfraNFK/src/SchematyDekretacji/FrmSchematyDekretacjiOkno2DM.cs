/*
 * Implements a modal dialog for adding a decree to a posting scheme, or modifying one, at a given
 * item/decree number. The constructor loads period parameters and fills the form's datasets and
 * combo lists for the period in okres and the register kind in wykaz. Dopisz or Modyfikuj is then
 * called once: it sets the caption and control state and blocks in ShowDialog. After the dialog
 * closes, it returns whatever the ret field holds. Date-range validation runs through the
 * custom-validation handler on dtpDataWaznDo.
 */
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Windows.Forms;

using Infra;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;
using Infra.NFK;

namespace Infra.NFK.SchematyDekretacji
{
  public partial class FrmSchematyDekretacjiOkno2DM : Form
  {
    XOkresy okres;
    public enum Tryb
    {
      WPROWADZANIE, PRZEGLADANIE,
      DOPISYWANIE, MODYFIKACJA,
      Pozycja, Dekret
    }
    private Tryb tryb;
    private int nrPozycji;
    private int nrDekretu;
    private Uprawnienia upr;
    private CntrlSchematyDekretacji cntrl;
    private FKSchematyWykaz wykaz;
    private FKKwotyDoDekretacji fkKwotyDodekretacji;
    FKParGlob DlSynt;
    FKParGlob ZnakR;
    FKParGlob ZnakOtw;
    FKParGlob ZnakZam;
    FKParGlob OpINie;
    FKParGlob ProcOPN;

    GeneratorPK.DefinicjaPlanuKont defPK;
    private string kwotaAlg = "";
    private string kwotaKod = "";
    private string nzKwoty = "";
    private string kontoAlgWN = "";
    private string kontoAlgMA = "";
    private string kontoWN = "";
    private string kontoMA = "";
    private string kontoObrazWN = "";
    private string kontoObrazMA = "";
    /// <summary>
    /// Set to true, and paired with modyfikowany holding the passed definition, only by Modyfikuj;
    /// Dopisz leaves both at their defaults.
    /// </summary>
    private bool modyfikacja = false;
    private FKSchematyDef modyfikowany;
    /// <summary>
    /// Value handed back by both Dopisz and Modyfikuj once the modal dialog has closed.
    /// </summary>
    private FKSchematyDef ret;
    private string zeStr = "";
    private int kwotaZPozycji;
    private int kwotaZDekretu;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.GroupBox grbDefinicjaWN;
    private Infra.Formy.InfraFlexGrid dgDefinicjaWN;
    private System.Windows.Forms.GroupBox grbDefinicjaMA;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private System.Windows.Forms.GroupBox grbDUWN;
    private Infra.Formy.InfraCombo cmbKwotaAlg;
    private Infra.Formy.InfraTextBox txtTrescDekretu;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label lblDataOd;
    private Infra.Formy.InfraDateEdit dtpDataWaznDo;
    private System.Windows.Forms.Label lblDataDo;
    private Infra.Formy.InfraDateEdit dtpDataWaznOd;
    private System.Windows.Forms.Button btnAnuluj;
    private System.Windows.Forms.Button btnOK;
    private Infra.Formy.InfraFormExtender infraFormExtender1;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Label lblKwotaKod;
    private System.Windows.Forms.Label lblStawkaVAT;
    private Infra.Formy.InfraTextBox txtProcentKwoty;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.Label lblKlasyfikatoryPozDok;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.CheckBox chkKontoWN;
    private System.Windows.Forms.GroupBox grbKontoWN;
    private Infra.Formy.InfraCombo cmbAlgorytmWN;
    private Infra.Formy.InfraCombo cmbZnakWN;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label lblKontoWN;
    private System.Windows.Forms.Label lblTabKonwWN;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Panel panel4;
    private System.Windows.Forms.CheckBox chkKontoMA;
    private System.Windows.Forms.GroupBox grbKontoMA;
    private Infra.Formy.InfraCombo cmbAlgorytmMA;
    private Infra.Formy.InfraCombo cmbZnakMA;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label lblKontoMA;
    private System.Windows.Forms.Label lblTabKonwMA;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.BindingSource bdsDefinicjaWN;
    private DSSchematyDekretacji ds;
    private System.Windows.Forms.BindingSource bdsDefinicjaMA;
    private Infra.Formy.InfraFlexGrid dgDefinicjaMA;
    private System.Windows.Forms.BindingSource bdsDUWN;
    private System.Windows.Forms.BindingSource bdsDUMA;
    private System.Windows.Forms.Panel panel6;
    private System.Windows.Forms.CheckBox chkDUMA;
    private System.Windows.Forms.Panel panel5;
    private System.Windows.Forms.CheckBox chkDUWN;
    private System.Windows.Forms.GroupBox grbDUMA;
    private System.Windows.Forms.Label lblPozEwVat;
    private Infra.Formy.InfraCombo cmbKwotaKod;
    private System.Windows.Forms.BindingSource bdsKwotaDoDekretacji;
    private Infra.Formy.ValidCharactersTextBox txtKwotaStala;
    private System.Windows.Forms.Label lblKwotaStala;
    private Infra.Formy.InfraTextBox txtPozDek;
    private System.Windows.Forms.Label lblPozDek;
    private Infra.Formy.InfraCombo cmbPozDekStr;
    private System.Windows.Forms.Label lblPozDekStr;
    private Infra.Formy.InfraC1Combo pskStawkaVAT;
    private System.Windows.Forms.BindingSource bdsXTabVat;
    private System.Windows.Forms.BindingSource bdsFKPozEwVat;
    private Infra.Formy.InfraCombo cmbKwotaOpN;
    private System.Windows.Forms.Label lblKwotaOpN;
    private Infra.Formy.InfraC1Combo pskKlasyfikatoryPozDok;
    private System.Windows.Forms.BindingSource bdsFKKlasyfikatoryPozDok;
    private Infra.XInfra.KontrolkaKonto.KontrolkaKonto txtKontoWN;
    private Infra.XInfra.KontrolkaKonto.KontrolkaKonto txtKontoMA;
    private System.Windows.Forms.Label label6;
    private DSTabKonwStrona dsWN;
    private DSTabKonwStrona dsMA;
    private System.Windows.Forms.BindingSource bdsWN;
    private System.Windows.Forms.BindingSource bdsMA;
    private Infra.Formy.InfraC1Combo txtTabKonwWN;
    private Infra.Formy.InfraC1Combo txtTabKonwMA;
    private System.Windows.Forms.Button button2;
    private System.Windows.Forms.Button button1;
    private Infra.Formy.InfraC1Combo pskPozEwVat;
    private System.Windows.Forms.TextBox txtKlasyfikatoryPozDok;
    private System.Windows.Forms.TextBox txtPozEwVat;
    private System.Windows.Forms.TextBox txtStawkaVat;

    public FrmSchematyDekretacjiOkno2DM(int nrPozycji, int nrDekretu, Uprawnienia upr, CntrlSchematyDekretacji cntrl, FKSchematyWykaz wykaz, Tryb tryb, XOkresy okres)
    {
      InitializeComponent();
      this.okres = okres;
      // Builds the account-plan definition for the selected period, passing in that period's
      // special account characters.
      this.defPK = new GeneratorPK.DefinicjaPlanuKont(okres.okresO,FKParGlob.DajZnakiSpecjalneKonta(okres.okresO));
      this.nrDekretu = nrDekretu;
      this.nrPozycji = nrPozycji;
      this.upr = upr;
      this.cntrl = cntrl;
      this.wykaz = wykaz;
      this.tryb = tryb;

      cmbKwotaAlg.Items.Add("Wartość z nagłówka dokumentu");
      cmbKwotaAlg.Items.Add("Wartość z pozycji dokumentu");
      cmbKwotaAlg.Items.Add("Wartość stała");
      cmbKwotaAlg.Items.Add("Wartość pobrana z innego dekretu");
      cmbKwotaAlg.Items.Add("Bez definicji kwoty");

      // Each parameter object is read for the same period okres.okresO. Later code uses only
      // OpINie and ProcOPN, and only through their tekstParam text.
      DlSynt = FKParGlob.DajObiekt(okres.okresO, "02DlSynt");
      ZnakR = FKParGlob.DajObiekt(okres.okresO, "10ZnakR");
      ZnakOtw = FKParGlob.DajObiekt(okres.okresO, "20ZnakSOtw");
      ZnakZam = FKParGlob.DajObiekt(okres.okresO, "30ZnakSZam");
      OpINie = FKParGlob.DajObiekt(okres.okresO, "10ZakOpN");
      ProcOPN = FKParGlob.DajObiekt(okres.okresO, "20%VatOpN");
      // Fills the shared ds dataset with amounts, VAT rates, VAT-register positions and item
      // classifiers. The amounts and classifiers are filtered by the scheme's register kind.
      FKKwotyDoDekretacji.DajWszystkoOkresORdRejestru(ds, wykaz.rdRejestru, okres);
      XTabVat.DajWszystkoFrmXTabVatOkresO(ds, okres.okresO);
      GetFKPozEwVat();
      FKKlasyfikatoryPozDok.DajWszystkoRdRejestru(ds, wykaz.rdRejestru, okres);
      // The same listing is loaded into two separate datasets so that the WN and MA sides each get
      // their own independently bound copy.
      XTabKonwWyk.DajWszystkoOkresO(dsWN);

      XTabKonwWyk.DajWszystkoOkresO(dsMA);
      // An empty tekstParam is treated as 100. For example, an empty value gives "100%", and "60"
      // gives "60%".
      cmbKwotaOpN.Items.Add("Kwota do odliczenia " + (ProcOPN.tekstParam == "" ? "100" : ProcOPN.tekstParam) + "%");
      // The non-deductible share is 100 minus the percentage: "60" gives 40, and an empty value
      // gives 0. decimal.Parse throws FormatException if tekstParam is non-empty but not a number
      // in the current culture.
      cmbKwotaOpN.Items.Add("Kwota nie podlegająca odliczeniu " + (100m - decimal.Parse(ProcOPN.tekstParam == "" ? "100" : ProcOPN.tekstParam)).ToString() + "%");
      cmbKwotaOpN.Items.Add("Kwota wprowadzona 100%");

      // Both account controls receive the same rights object that was passed to the form.
      txtKontoWN.Uprawnienia = upr;
      txtKontoMA.Uprawnienia = upr;

      CntrlXOkresy.ExtendForm(this, okres, false);
    }

    internal FKSchematyDef Dopisz(IWin32Window oknoRodzica)
    {
      this.Text = "Dopisanie dekretu do schematu";

      this.Text += " " + wykaz.sySchematu + " " + wykaz.nzSchematu;
      // PadLeft zero-fills the numbers to 3 and 5 digits. For example, item 7 and decree 42
      // display as "Pozycja/Dekret 007/00042".
      this.groupBox1.Text = "Pozycja/Dekret " + nrPozycji.ToString().PadLeft(3, '0')
        + "/" + nrDekretu.ToString().PadLeft(5, '0');
      //Ustawienie wartscji domyslnych
      cmbKwotaKod.SelectedIndex = -1;
      // Clearing both selections means an empty dialog opens with no amount code and no VAT rate
      // preselected.
      pskStawkaVAT.SelectedIndex = -1;

      // Only TR-S(DEK) makes the text box editable. Any value outside the four cases leaves the
      // text box unchanged.
      switch (wykaz.trescSAlg)
      {
        case "TR-S(NAG)":
          txtTrescDekretu.Text = "Z nagłówka dokumentu";
          break;
        case "TR-S(POZ)":
          txtTrescDekretu.Text = "Z pozycji dokumentu";
          break;
        case "TR-S(ST)":
          txtTrescDekretu.Text = wykaz.trescDoDekretu;
          break;
        case "TR-S(DEK)":
          txtTrescDekretu.ReadOnly = false;
          break;
      }

      //Sprawdzenie czy wystepuje okres  ważnosci
      if (wykaz.jakiOkresWaz == 'P'
        && wykaz.czyOkresWaz.Value)
      {
        // The date pickers are shown only when the validity type is 'P' and validity is switched
        // on. The .Value call requires czyOkresWaz to be non-null; on a null nullable it throws
        // InvalidOperationException.
        this.dtpDataWaznDo.Visible = true;
        this.dtpDataWaznOd.Visible = true;
        this.lblDataOd.Visible = true;
        this.lblDataDo.Visible = true;
      }
      else
      {
        this.dtpDataWaznDo.Visible = false;
        this.dtpDataWaznOd.Visible = false;
        this.lblDataOd.Visible = false;
        this.lblDataDo.Visible = false;
      }
      // The required flag depends on czyOkresWaz alone, not on jakiOkresWaz. So the dates can be
      // marked required while their controls are hidden.
      if (!wykaz.czyOkresWaz.Value)
      {
        dtpDataWaznDo._Wymagane = false;
        dtpDataWaznOd._Wymagane = false;
      }
      else
      {
        dtpDataWaznDo._Wymagane = true;
        dtpDataWaznOd._Wymagane = true;
      }
      // The register kind's journal type decides the VAT section. With 'Z', the VAT-register
      // position becomes required and reachable by Tab. With any other type, every VAT-related
      // control is hidden.
      if (FKRejestryRodzaje.DajObiekt(wykaz.okresO.Value, wykaz.rdRejestru).rdDziennika == 'Z')
      {
        pskPozEwVat.Enabled = true;
        pskPozEwVat.TabStop = true;
        this.pskPozEwVat._Wymagane = true;
        lblPozEwVat.Enabled = true;
        // This is an exact, case-sensitive match against "True", so a parameter stored as "true"
        // still hides the deductibility choice.
        if (OpINie.tekstParam != bool.TrueString.ToString())
        {
          cmbKwotaOpN.Visible = false;
          lblKwotaOpN.Visible = false;
        }
      }
      else
      {
        pskPozEwVat.Visible = false;
        pskPozEwVat.TabStop = false;
        this.pskPozEwVat._Wymagane = false;
        lblPozEwVat.Visible = false;
        txtPozEwVat.Visible = false;
        cmbKwotaOpN.Visible = false;
        lblKwotaOpN.Visible = false;
      }

      // ShowDialog blocks until the form closes, so ret is read only after the user has finished
      // with the dialog.
      this.ShowDialog(oknoRodzica);

      return ret;
    }

    internal FKSchematyDef Modyfikuj(FKSchematyDef def, IWin32Window oknoRodzica)
    {
      //modyfukacja
      cmbKwotaKod.SelectedIndex = -1;
      // Unlike Dopisz, this path configures neither the text source, nor the validity-date
      // visibility, nor the VAT controls before showing the dialog.
      pskStawkaVAT.SelectedIndex = -1;
      modyfikacja = true;
      modyfikowany = def;
      this.Text = "Modyfikacja dekretu ze schematu ";
      this.Text += " " + wykaz.sySchematu + " " + wykaz.nzSchematu;
      this.groupBox1.Text = "Pozycja/Dekret " + nrPozycji.ToString().PadLeft(3, '0')
        + "/" + nrDekretu.ToString().PadLeft(5, '0');
      this.ShowDialog(oknoRodzica);

      return ret;
    }

    private void dtpDataWaznDo__CustomValidation(object sender, CustomValidationEventArgs e)
    {
      // && binds tighter than ||, so validation is skipped in two cases. The first is when the end
      // date is read-only. The second is when both dates are before 1800 and the end date is not
      // required. For example, two unset dates on an optional range pass.
      if (dtpDataWaznDo.ReadOnly ||
          dtpDataWaznDo.Value < new DateTime(1800, 1, 1) &&
          dtpDataWaznOd.Value < new DateTime(1800, 1, 1) &&
          dtpDataWaznDo._Wymagane == false)
      {
        return;
      }

      // The start must be strictly earlier than the end. Equal dates, such as both set to the same
      // day, raise a critical error.
      if (dtpDataWaznOd.Value >= dtpDataWaznDo.Value)
      {
        e.CriticalError = true;
        e.ErrorMessage = "Data ważności pozycji od musi być mniejsza od daty wazności pozycji do";
      }


    }

  }

}
