/*
 * Dialog that edits the default parameter values of a card-report function, either for one
 * operator or globally, depending on the scope flag passed in. The constructor fills the fixed
 * enum lists. Load fetches the controller-backed lists (periods, patterns, account-selection and
 * ordering symbols, objects, opposite accounts) and then, if the caller supplied saved values in
 * DaneWprowadzone, copies them into the controls. OK validates the form, serialises each control
 * into a pipe-delimited string on a parameter record from the controller, stores the records back
 * in DaneWprowadzone and closes with DialogResult.OK. Symbol combos share one value format: "P|"
 * or "G|" followed by the symbol, where "P" marks a private definition.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Typy;
using Infra;
using Infra.Formy;
using System.Collections.Generic;
using Infra.XInfra;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using System.Globalization;
using System.Data;

namespace Infra.NFK.ZarzadzanieRaportami
{
  public partial class FrmWartosciDomyslneKartotekDM : Form
  {
    /// <summary>
    /// Supplies every data list, parameter template and search dialog used by the form.
    /// </summary>
    private CntrlZarzadzanieRaportami cntrl = null;
    private Uprawnienia upr = null;
    private KodOpis funkcja = null;
    /// <summary>
    /// Chooses operator scope (true) or global scope (false); it is passed to every controller call
    /// that lists, searches or saves definitions, and it picks the title text.
    /// </summary>
    private bool parametryOperatora = true;
    private XOkresy okres=null;

    /// <summary>
    /// InitializeComponent must run first because every later step touches the designer-created
    /// controls; only the lists that need no Load-time data are filled here.
    /// </summary>
    public FrmWartosciDomyslneKartotekDM(Uprawnienia upr,CntrlZarzadzanieRaportami cntrl,KodOpis funkcja,bool parametryOperatora,XOkresy okres)
    {
      InitializeComponent();
      this.okres = okres;
      CntrlXOkresy.ExtendForm(this, okres, false);
      this.upr = upr;
      this.cntrl = cntrl;
      this.funkcja = funkcja;
      this.parametryOperatora = parametryOperatora;
      WypelnijComboBoxy();
    }

    /// <summary>
    /// Works as both input and output: the caller may set saved records before showing the form,
    /// Load restores them when non-null, and btnOK_Click replaces them with nine new records.
    /// </summary>
    public FKWartDomyslnePar[] DaneWprowadzone
    {
      get;
      set;
    }

    private void WypelnijComboBoxy()
    {
      // Only three statuses are offered. ZaksiegowanyMcZamkniety and ZbilansowanyZatwierdzony are
      // never listed; btnOK_Click saves them together with their partners, and the Format handler
      // gives each pair one label.
      lstStatusDokumentow.Items.AddRange(new object[] { StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZbilansowanyNiezatwierdzony,
          StatusDokumentowEnum.Niezbilansowany 
      });

      cmbPoziomKontRodzaj.Items.AddRange(new object[] { PoziomKontEnum.KontaDoPoziomu, PoziomKontEnum.KontaTylkoZPoziomu });

      // Level codes are strings: "0", then 1 to the last analytic level, then "99". If the last
      // level is 3, the codes are 0,1,2,3,99; if it is 0 or less, only 0 and 99. String codes let
      // PrzepiszDaneDoKontrolek match them with PoziomKontPoziom.ToString().
      List<KodOpis> li = new List<KodOpis>();
      li.Add(new KodOpis("0", cntrl.DajOpisPoziomKont(0)));
      int ostatniPoziomAnalityki = cntrl.DajOstatniPoziomAnalityki();
      for (int i = 1; i <= ostatniPoziomAnalityki; i++)
      {
        li.Add(new KodOpis(i.ToString(), cntrl.DajOpisPoziomKont(i)));
      }
      li.Add(new KodOpis("99", cntrl.DajOpisPoziomKont(99)));
      bdsPoziomKont.DataSource = new ObjectBindingList<KodOpis>(li);


      cmbObiektyEwidencyjne.Items.AddRange(new object[] { ObiektyEwidencyjneEnum.Wszystkie,
        ObiektyEwidencyjneEnum.BezWybranychObiektow, ObiektyEwidencyjneEnum.TylkoWybraneObiekty ,
        ObiektyEwidencyjneEnum.Niezdefiniowane});
    }

    private void WlaczWylaczWczytywanieObiektowEwid()
    {
      ObiektyEwidencyjneEnum objEwid = (ObiektyEwidencyjneEnum)cmbObiektyEwidencyjne.SelectedItem;
      // The symbol picker is used only for the "only selected" and "without selected" modes. In
      // those modes it is also required, and clearing errors drops a stale required-field message
      // when the picker gets disabled.
      cmbObiektyEwidencyjneSymbole.Enabled = (objEwid == ObiektyEwidencyjneEnum.TylkoWybraneObiekty ||
        objEwid == ObiektyEwidencyjneEnum.BezWybranychObiektow);
      cmbObiektyEwidencyjneSymbole._Wymagane = cmbObiektyEwidencyjneSymbole.Enabled;
      cmbObiektyEwidencyjneSymbole._ClearErrors();
    }

    /// <summary>
    /// Needs the Load-time lists to be bound already, because it selects by value and index inside
    /// them; an empty array changes nothing.
    /// </summary>
    private void PrzepiszDaneDoKontrolek()
    {
      if (DaneWprowadzone != null && DaneWprowadzone.Length > 0)
      {
        ParametryKartotek par = cntrl.DajParametryKartotek(DaneWprowadzone);

        if (!string.IsNullOrEmpty(par.WzorzecPrezentacji))
        {
          cmbWzorzecPrezentacji.SelectedValue =
            (par.WzorzecPrezentacjiPrywatny ? "P" : "G") + "|" + par.WzorzecPrezentacji;
        }
        if (par.OkresOd.HasValue)
        {
          // Linear search for the row with the saved year and month. The combo is bound to this
          // BindingSource, so a row index equals the combo index. If no row matches, the selection
          // stays as it was.
          for (int i = 0; i < bdsOkresyMcOd.Count; i++)
          {
            RokMiesiac rkm = par.OkresOd.Value;
            DSWartosciDomyslneKartotek.FKOkresySprawozdawczeRow row = (DSWartosciDomyslneKartotek.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcOd[i]).Row;
            if (row.Rok==rkm.Rok && row.Mies==rkm.Miesiac)
            {
              cmbOkresOd.SelectedIndex = i;
              break;
            }
          }
        }
        if (par.OkresDo.HasValue)
        {
          for (int i = 0; i < bdsOkresyMcDo.Count; i++)
          {
            RokMiesiac rkm = par.OkresDo.Value;
            DSWartosciDomyslneKartotek.FKOkresySprawozdawczeRow row = (DSWartosciDomyslneKartotek.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcDo[i]).Row;
            if (row.Rok == rkm.Rok && row.Mies == rkm.Miesiac)
            {
              cmbOkresDo.SelectedIndex = i;
              break;
            }
          }
        }

        // Saved companion statuses such as ZaksiegowanyMcZamkniety are not list items, so the
        // filter skips them and only their listed partner gets checked.
        foreach (var status in par.StatusDokumentow.Where(status => lstStatusDokumentow.Items.Contains(status)))
        {
          lstStatusDokumentow.SetItemChecked(lstStatusDokumentow.Items.IndexOf(status), true);
        }

        // A null method or any method other than WgDefinicji restores the "entered" radio button.
        // Setting Checked raises rbWyborKont_CheckedChanged, which updates the panel and whether
        // the definition combo is required.
        if (((par.WyborKontMetoda != null)) && (par.WyborKontMetoda == WyborKontMetodaEnum.WgDefinicji))
        {
          rbWyborKontWgDef.Checked = true;
          cmbWyborKontDef.SelectedValue = (par.WyborKontSymbolPrywatny ? "P" : "G") + "|" + par.WyborKontSymbol;
        }
        else
        {
          rbWyborKontWprowadzane.Checked = true;
        }

        cmbPoziomKontRodzaj.SelectedItem = par.PoziomKontRodzaj;
        cmbPoziomKontPoziom.SelectedValue = par.PoziomKontPoziom.ToString();

        this.chkKartotekiZerowe.Checked = par.UwzglednicKartotekiZerowe;

        // Changing the item raises SelectedIndexChanged, which enables and requires the symbol
        // picker before its checked indices are set below.
        cmbObiektyEwidencyjne.SelectedItem = par.ObiektyEwidencyjne;
        if ((par.ObiektyEwidencyjneSymbole != null) && (par.ObiektyEwidencyjneSymbole.Length > 0))
        {
          // Indices follow data-source order. A saved symbol that is missing from the list is
          // ignored, and a symbol saved twice adds its index twice.
          List<int> checkedIndices = new List<int>();
          for (int i = 0; i < cmbObiektyEwidencyjneSymbole.DataSource.Count; i++)
          {
            KodOpis zOK = (KodOpis)cmbObiektyEwidencyjneSymbole.DataSource[i];
            for (int j = 0; j < par.ObiektyEwidencyjneSymbole.Length; j++)
            {
              if (zOK.Kod == par.ObiektyEwidencyjneSymbole[j])
              {
                checkedIndices.Add(i);
              }
            }
          }
          cmbObiektyEwidencyjneSymbole._CheckedIndices = checkedIndices.ToArray();
        }

        cmbKontaPrzeciwstawne.SelectedValue = par.KontaPrzeciwstawneSymbol;

        // The ordering is restored only for the WgDefinicji method with a symbol above 0;
        // otherwise the combo keeps the empty selection left by Load's refresh.
        if ((par.UporzadkowanieMetoda != null))
        {
          if ((par.UporzadkowanieMetoda.Value == UporzadkowanieMetodaEnum.WgDefinicji) && (par.UporzadkowanieSymbol > 0))
          {
            cmbUporzadkowanie.SelectedValue = (par.UporzadkowanieSymbolPrywatny ? "P" : "G") + "|" +
              par.UporzadkowanieSymbol.ToString();
          }
        }
      }
    }

    /// <summary>
    /// Returns a record template for the given parameter identifier, scoped by function code and
    /// operator/global flag, with the current records passed along; callers fill only wDomWartPar.
    /// </summary>
    private FKWartDomyslnePar DajParametrDoZapisu(string parametr)
    {
      return cntrl.DajSzablonParametruDoZapisu(parametr, funkcja.Kod, parametryOperatora, DaneWprowadzone);
    }

    /// <summary>
    /// The combo's DataSource must be a BindingSource, or the cast throws. With no code given, the
    /// current value is kept across the reload.
    /// </summary>
    private void OdswiezDaneInfraC1Cmb(InfraC1Combo cmb, KodOpis[] dane, string kodDoZaznaczenia)
    {
      if (string.IsNullOrEmpty(kodDoZaznaczenia))
      {
        kodDoZaznaczenia = cmb.SelectedValue as string;
      }
      ((BindingSource)cmb.DataSource).DataSource = new ObjectBindingList<KodOpis>(dane);

      // Rebinding and briefly dropping the list down makes the new rows bind before the value is
      // reselected.
      cmb.Rebind(true);
      cmb.DroppedDown = true;  //ta kombinacja powoduje, że dane się podpinają poprawnie
      cmb.DroppedDown = false;

      if (!string.IsNullOrEmpty(kodDoZaznaczenia))
      {
        cmb.SelectedValue = kodDoZaznaczenia;
      }
      else
      {
        // Nothing to keep, so the selection is cleared rather than left on an arbitrary first row.
        cmb.SelectedIndex = -1;  
      }
      // Clears messages left by a validation against the old rows.
      cmb._ClearErrors();
    }

    private void OdswiezWzorceWydrukow(string kodDoZaznaczenia)
    {
      KodOpis[] dane = cntrl.DajWzorceWydrukowKartotekDlaFunkcji(funkcja.Kod, parametryOperatora);
      OdswiezDaneInfraC1Cmb(cmbWzorzecPrezentacji, dane, kodDoZaznaczenia);
    }

    private void OdswiezListeWyboruKont(string kodDoZaznaczenia)
    {
      KodOpis[] dane = cntrl.DajSymboleWyboruKont( parametryOperatora);
      OdswiezDaneInfraC1Cmb(cmbWyborKontDef, dane, kodDoZaznaczenia);
    }

    private void OdswiezListeUporzadkowan(string kodDoZaznaczenia)
    {
      KodOpis[] dane = cntrl.DajUporzadkowaniaSymbole(funkcja.Kod,parametryOperatora);
      OdswiezDaneInfraC1Cmb(cmbUporzadkowanie, dane, kodDoZaznaczenia);
    }

    private void OdswiezPanelWyborKont()
    {
      // Collapsing and expanding the definition grid is allowed only when accounts are chosen by
      // definition; the definition combo is enabled and required under the same condition.
      pnlWyborKont.PozwolNaZwijanieRozwijanie = rbWyborKontWgDef.Checked;
      cmbWyborKontDef.Enabled = rbWyborKontWgDef.Checked;
      cmbWyborKontDef._Wymagane = rbWyborKontWgDef.Checked;
      if (rbWyborKontWprowadzane.Checked)  //zwija panel
      {
        pnlWyborKont.Rozwiniety = false;
      }
    }

    private void OdswiezDefinicjeWyboruKont()
    {
      KodOpis zk = bdsWyborKontSymb.Current as KodOpis;
      // The table is cleared first so rows from the previous symbol never mix with the new ones;
      // with no current item the grid stays empty.
      dsWybKont.FKWyborKontDef.Clear();
      if (bdsWyborKontSymb.Current != null)
      {
        // Kod has the form "P|ABC": the first character gives privacy and Substring(2) drops the
        // prefix and separator, leaving "ABC".
        bool symbolPrywatny = zk.Kod[0] == 'P';
        cntrl.DajWyborKontDefinicje(dsWybKont, zk.Kod.Substring(2), symbolPrywatny);
      }
    }

    private void FrmWartosciDomyslneKartotekDM_Load(object sender, EventArgs e)
    {
      string zakresParametrow = string.Empty;
      if (parametryOperatora)
      {
        zakresParametrow = "operatora " + upr.Opis;
      }
      else
      {
        zakresParametrow = "globalnych";
      }
      // The designer title has three placeholders: the scope text, the function code and its
      // description.
      Text = string.Format(Text, zakresParametrow, funkcja.Kod, funkcja.Opis);
      cntrl.DajOkresySprawDlaWartosciDomyslnychKartotek(dsWartDomyslne.FKOkresySprawozdawcze);
      // A blank row with year 0 and month 0 sorts ahead of any positive year, so index 0 in both
      // period combos means "no period". The > 0 checks in validation and saving rely on this.
      dsWartDomyslne.FKOkresySprawozdawcze.AddFKOkresySprawozdawczeRow(0, 0, "", "", "");
      // Both period sources use the same table and the same sort, so their indices point to the
      // same rows; cmbOkresDo__CustomValidation compares indices on that basis.
      bdsOkresyMcOd.Sort = dsWartDomyslne.FKOkresySprawozdawcze.RokColumn.ColumnName + ", " + dsWartDomyslne.FKOkresySprawozdawcze.MiesColumn.ColumnName;
      bdsOkresyMcDo.Sort = dsWartDomyslne.FKOkresySprawozdawcze.RokColumn.ColumnName + ", " + dsWartDomyslne.FKOkresySprawozdawcze.MiesColumn.ColumnName;
      

      OdswiezWzorceWydrukow(null);
      // Preselects the first pattern as the default when no saved value overrides it later.
      bdsWzorzecPrezentacji.Position = 0;
      OdswiezListeWyboruKont(null);
      OdswiezListeUporzadkowan(null);

      KodOpis[] dane = cntrl.DajObiektyEwidencyjneSkrot();
      bdsObiekty.DataSource = new ObjectBindingList<KodOpis>(dane);

      cntrl.DajKontaPrzeciwstawneDlaKartotek(dsWartDomyslne);

      // Without saved values the form defaults to choosing accounts by definition; setting Checked
      // fires the panel refresh.
      if (DaneWprowadzone != null)
      {
        PrzepiszDaneDoKontrolek();
      }
      else
      {
        rbWyborKontWgDef.Checked = true;
      }
      // Drops any period-order error raised while the saved periods were being selected.
      this.cmbOkresDo._ClearErrors();
    }

    private void cmbOkresOd_TextChanged(object sender, EventArgs e)
    {
      // Re-runs the period-order check on the end-period combo when the start changes, so the
      // error appears or disappears at once; it is skipped when no end is selected.
      if (cmbOkresDo.SelectedIndex >= 0)
      {
        cmbOkresDo._ClearErrors();
        cmbOkresDo._IsOk();
      }
    }

    private void cmbOkresDo__CustomValidation(object sender, CustomValidationEventArgs e)
    {
      // Index order equals chronological order because of the shared sort. Example: start index 5
      // and end index 3 means start is later, so the check fails. Index 0 (the blank period) on
      // either side skips the check.
      if (cmbOkresOd.SelectedIndex > 0 && cmbOkresDo.SelectedIndex > 0 && cmbOkresOd.SelectedIndex > cmbOkresDo.SelectedIndex)
      {
        e.CriticalError = true;
        e.ErrorMessage = "Okres od nie może być większy niż okres do";
      }
    }

    /// <summary>
    /// Each of the two paired statuses shares its partner's label, matching how btnOK_Click saves
    /// them in pairs.
    /// </summary>
    private void lstStatusDokumentow_Format(object sender, ListControlConvertEventArgs e)
    {
      StatusDokumentowEnum wartosc = (StatusDokumentowEnum)e.ListItem;
      switch (wartosc)
      {
        case StatusDokumentowEnum.Zaksiegowany:
          e.Value = "Zaksięgowane";
          break;
        case StatusDokumentowEnum.ZaksiegowanyMcZamkniety:
          e.Value = "Zaksięgowane";
          break;
        case StatusDokumentowEnum.ZbilansowanyNiezatwierdzony:
          e.Value = "Robocze zbilansowane";
          break;
        case StatusDokumentowEnum.ZbilansowanyZatwierdzony:
          e.Value = "Robocze zbilansowane";
          break;
        case StatusDokumentowEnum.Niezbilansowany:
          e.Value = "Robocze niezbilansowane";
          break;
        default:
          break;
      }
    }

    private void walStatusDok__WymaganeValidation(object sender, CustomValidationEventArgs e)
    {
      // At least one status must be checked; the empty case is a critical error that blocks OK.
      if (lstStatusDokumentow.CheckedItems.Count == 0)
      {
        e.CriticalError = true;
        e.ErrorMessage = "Proszę zaznaczyć przynajmniej jedną opcję";
      }
    }

    private void cmbPoziomKontRodzaj_Format(object sender, ListControlConvertEventArgs e)
    {
      PoziomKontEnum poziomKontEnumWartosc = (PoziomKontEnum)e.ListItem;
      e.Value = PoziomKontEnumRozszerzenia.DajOpis(poziomKontEnumWartosc);
    }

    private void lstRodzajKont_Format(object sender, ListControlConvertEventArgs e)
    {
      RodzajKontEnum rodzajKontEnumWartosc = (RodzajKontEnum)e.ListItem;
      e.Value = RodzajKontEnumRozszerzenia.DajOpis(rodzajKontEnumWartosc);
    }

    private void cmbObiektyEwidencyjne_Format(object sender, ListControlConvertEventArgs e)
    {
      ObiektyEwidencyjneEnum obEwEnumWartosc = (ObiektyEwidencyjneEnum)e.ListItem;
      e.Value = ObiektyEwidencyjneEnumRozszerzenia.DajOpis(obEwEnumWartosc);
    }

    private void cmbObiektyEwidencyjne_SelectedIndexChanged(object sender, EventArgs e)
    {
      WlaczWylaczWczytywanieObiektowEwid();
    }

    private void cmbWzorzecPrezentacji_BtnSzukajClick(object sender, EventArgs e)
    {
      try
      {
        // The text is split on '|'; "P" in the first part marks a private pattern, and the second
        // part is the symbol.
        string[] war = cmbWzorzecPrezentacji.Text.Split(new char[] {'|'});
        bool symbolPrywatny = war[0] == "P";
        FKKartotekiWzorce wzorzecPD = cntrl.DajWzorzecWydrukowKartotek(war[1], symbolPrywatny);
        FKKartotekiWzorce wzorzecD = cntrl.WyszukajWzorzecWydrukowKartotek(wzorzecPD, parametryOperatora, this);
        if (wzorzecD != null)
        {
          // An empty operator_ on the chosen pattern means a global one, so the prefix is "G";
          // otherwise it is "P".
          string war1 = string.IsNullOrEmpty(wzorzecD.operator_) ? "G" : "P";
          cmbWzorzecPrezentacji.Text = war1 + "|" + wzorzecD.wzrKartSymb;
        }
      }
      catch (Exception ex)
      {
        // Any exception raised during lookup or search ends in this error dialog, and the form
        // stays open.
        OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas wybierania wzorca wydruków", "Wybór wzorca wydruków", ex);
      }
    }

    private void cmbWyborKontDef_BtnSzukajClick(object sender, EventArgs e)
    {
      try
      {
        // With no selection, the search opens with a null starting definition.
        string war = (string)cmbWyborKontDef.SelectedValue;
        string war1;
        FKWyborKontWyk wyborKontPU = null;
        if ( war!=null) 
        {
          string[] kod = war.Split(new char[] {'|'});
          bool symbolPrywatny = kod[0] == "P";
          wyborKontPU = cntrl.DajWybKontWykaz(kod[1], symbolPrywatny);
        }
        FKWyborKontWyk wyborKont = cntrl.WyszukajWyborKont(wyborKontPU, parametryOperatora, this);
        // The list is reloaded after every search, whatever its result. The selection then moves
        // to the chosen definition, or is set back to the previous value when the search returns
        // nothing.
        OdswiezListeWyboruKont(null);
        if (wyborKont != null)
        {
          war1 = string.IsNullOrEmpty(wyborKont.operator_) ? "G" : "P";
          cmbWyborKontDef.SelectedValue = war1 + "|" + wyborKont.wyborKontSymbDef;
        }
        else
        {
          cmbWyborKontDef.SelectedValue = war;
        }
      }
      catch (Exception ex)
      {
        OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas wybierania wzorca wyboru kont", "Wybór wzorca wyboru kont", ex);
      }
    }

    private void bdsWyborKontSymb_CurrentChanged(object sender, EventArgs e)
    {
      OdswiezDefinicjeWyboruKont();
    }

    private void cmbUporzadkowanie_BtnSzukajClick(object sender, EventArgs e)
    {
      try
      {
        string uporzadkowanie = (string)cmbUporzadkowanie.SelectedValue;
        XRaportySort uporzadkowaniePD = null;
        if (uporzadkowanie != null)
        {
          string[] war = uporzadkowanie.Split(new char[] { '|' });
          bool symbolPrywatny = war[0] == "P";
          // The ordering symbol is numeric; int.Parse throws on other text, and the catch below
          // reports it.
          uporzadkowaniePD = cntrl.DajUporzadkowanie(funkcja.Kod, int.Parse(war[1]), symbolPrywatny);
        }
        XRaportySort uporzadkowanieD = cntrl.WyszukajUporzadkowanieKartotek(uporzadkowaniePD, parametryOperatora, this);
        OdswiezListeUporzadkowan(null);
        if (uporzadkowanieD != null)
        {
          string war1 = string.IsNullOrEmpty(uporzadkowanieD.operator_) ? "G" : "P";
          cmbUporzadkowanie.SelectedValue = war1 + "|" + uporzadkowanieD.lpZestawu.Value.ToString();
        }
        else
        {
          cmbUporzadkowanie.SelectedValue = uporzadkowanie;
        }
      }
      catch (Exception ex)
      {
        OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas wybierania wzorca uporządkowań", "Wybór wzorca uporządkowań", ex);
      }
    }

    private void rbWyborKont_CheckedChanged(object sender, EventArgs e)
    {
      OdswiezPanelWyborKont();
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // Nothing is written unless every validated control passes, including the period order and
      // the status list.
      if (!InfraFormExtender.Validate(this))
        return;
      List<FKWartDomyslnePar> listaParametrowDoZapisu = new List<FKWartDomyslnePar>();
      FKWartDomyslnePar par;
      // Records are produced in a fixed order, one per parameter identifier, and each holds its
      // value as a pipe-delimited string.
      par = DajParametrDoZapisu("10EwKar01");
      par.wDomWartPar = (string)cmbWzorzecPrezentacji.SelectedValue;
      listaParametrowDoZapisu.Add(par);

      par = DajParametrDoZapisu("20EwKar01");
      string okrsod_mc = string.Empty;
      string okrsod_rok = string.Empty;
      string okrsdo_mc = string.Empty;
      string okrsdo_rok = string.Empty;
      // Index 0 is the blank period, so an unset start or end leaves its month and year empty;
      // with neither set the value is "|||".
      if (cmbOkresOd.SelectedIndex > 0)
      {
        // Current tracks the combo's selection because the combo is bound to this source.
        DSWartosciDomyslneKartotek.FKOkresySprawozdawczeRow row = (DSWartosciDomyslneKartotek.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcOd.Current).Row;
        okrsod_mc = row.Mies.ToString();
        okrsod_rok = row.Rok.ToString();
      }
      if (cmbOkresDo.SelectedIndex > 0)
      {
        DSWartosciDomyslneKartotek.FKOkresySprawozdawczeRow row = (DSWartosciDomyslneKartotek.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcDo.Current).Row;
        okrsdo_mc = row.Mies.ToString();
        okrsdo_rok = row.Rok.ToString();
      }
      par.wDomWartPar = string.Format("{0}|{1}|{2}|{3}", okrsod_mc, okrsod_rok, okrsdo_mc, okrsdo_rok);
      listaParametrowDoZapisu.Add(par);

      par = DajParametrDoZapisu("30EwKar01");
      List<StatusDokumentowEnum> statusDokList = new List<StatusDokumentowEnum>();
      // Each checked entry saves its pair. Example: first and third entries checked gives the
      // codes of Zaksiegowany, ZaksiegowanyMcZamkniety and Niezbilansowany joined by "|".
      if (lstStatusDokumentow.GetItemChecked(lstStatusDokumentow.Items.IndexOf(StatusDokumentowEnum.Zaksiegowany)))
      {
        statusDokList.Add(StatusDokumentowEnum.Zaksiegowany);
        statusDokList.Add(StatusDokumentowEnum.ZaksiegowanyMcZamkniety);
      }
      if (lstStatusDokumentow.GetItemChecked(lstStatusDokumentow.Items.IndexOf(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony)))
      {
        statusDokList.Add(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony);
        statusDokList.Add(StatusDokumentowEnum.ZbilansowanyZatwierdzony);
      }
      if (lstStatusDokumentow.GetItemChecked(lstStatusDokumentow.Items.IndexOf(StatusDokumentowEnum.Niezbilansowany)))
      {
        statusDokList.Add(StatusDokumentowEnum.Niezbilansowany);
      }
      par.wDomWartPar = string.Join("|", statusDokList.Select(status => StatusDokumentowEnumRozszerzenia.DajKod(status)).ToArray());
      listaParametrowDoZapisu.Add(par);

      par = DajParametrDoZapisu("40EwKar01");
      if (rbWyborKontWprowadzane.Checked)
      {
        par.wDomWartPar = WyborKontMetodaEnumRozszerzenia.DajKod(WyborKontMetodaEnum.Wprowadzany);
      }
      else
      {
        // The definition value already carries its own "P|" or "G|" prefix, so this string has
        // three fields: the method code, the prefix and the symbol.
        par.wDomWartPar = WyborKontMetodaEnumRozszerzenia.DajKod(WyborKontMetodaEnum.WgDefinicji) + "|" +
                      (string)cmbWyborKontDef.SelectedValue;
      }
      listaParametrowDoZapisu.Add(par);
      
      par = DajParametrDoZapisu("50EwKar01");
      // Kind code and level code, for example the kind's code followed by "|99" for the last
      // entry.
      par.wDomWartPar = PoziomKontEnumRozszerzenia.DajKod((PoziomKontEnum)cmbPoziomKontRodzaj.SelectedItem) + "|" + cmbPoziomKontPoziom.SelectedValue.ToString();
      listaParametrowDoZapisu.Add(par);

      par = DajParametrDoZapisu("55EwKar01");
      // The invariant culture gives "True" or "False" regardless of locale.
      par.wDomWartPar = this.chkKartotekiZerowe.Checked.ToString(CultureInfo.InvariantCulture);
      listaParametrowDoZapisu.Add(par);
                                           
      par = DajParametrDoZapisu("60EwKar01");
      par.wDomWartPar = (string)cmbKontaPrzeciwstawne.SelectedValue;
      listaParametrowDoZapisu.Add(par);

      par = DajParametrDoZapisu("70EwKar01");
      // Symbols are appended only while the picker is enabled; otherwise the value ends with an
      // empty field after the mode code.
      par.wDomWartPar = ObiektyEwidencyjneEnumRozszerzenia.DajKod((ObiektyEwidencyjneEnum)cmbObiektyEwidencyjne.SelectedItem) + "|" +
                     (cmbObiektyEwidencyjneSymbole.Enabled ? string.Join("|", cmbObiektyEwidencyjneSymbole._CheckedItems.Cast<KodOpis>().Select(obj => obj.Kod).ToArray()) : string.Empty);
      listaParametrowDoZapisu.Add(par);

      par = DajParametrDoZapisu("80EwKar01");
      // With no ordering selected an empty string is saved instead of a null value.
      if (cmbUporzadkowanie.SelectedIndex >= 0)
      {
        par.wDomWartPar = (string)cmbUporzadkowanie.SelectedValue;
      }
      else
      {
        par.wDomWartPar = "";
      }
      listaParametrowDoZapisu.Add(par);

      // Replaces the caller's input. Cancel has no handler, so closing that way leaves
      // DaneWprowadzone as it was.
      DaneWprowadzone = listaParametrowDoZapisu.ToArray();

      DialogResult = DialogResult.OK;
      Close();
    }
  }
}
