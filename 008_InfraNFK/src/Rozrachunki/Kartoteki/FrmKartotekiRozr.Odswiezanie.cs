/*
 * Loads the form's state into its controls and back out again. It applies saved document and
 * object selections, keyed as "P|symbol" or "G|symbol", and labels each one with the saved
 * definition's name only while the working rows still match it field for field.
 * OdswiezPanelParametrow copies `parametry` into the panel controls. OdswiezGrid does the reverse:
 * it copies the working definitions and per-tab sort strings into `parametry` and hands that
 * object to the grid control. The Load handler fills periods, templates and sort functions before
 * showing the starting tab, because the panel refresh reads those lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1List;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.Rozrachunki.Kartoteki {
  public partial class FrmKartotekiRozr : Form {

    /// <summary>
    /// Stores the applied key with the private flag as a prefix, so symbol "ABC" with
    /// symbolPrywatny true becomes "P|ABC". If loading fails, the failure is swallowed and the
    /// status label is still updated from whatever rows the dataset holds.
    /// </summary>
    private void ZastosujWyborDok(string wyborDokSymbol, bool symbolPrywatny) {

      zastosowanyWyborDok = (symbolPrywatny ? "P" : "G") + "|" + wyborDokSymbol;
      // Clearing first keeps rows of the previous selection from mixing with the newly loaded
      // definition.
      dsWybDok.FKWyborDokDef.Clear();
      try {
        cZarzadzanie.DajWyborDokDefinicje(dsWybDok, wyborDokSymbol, symbolPrywatny);
        wyborDokWykaz = cZarzadzanie.DajWybDokWykaz(wyborDokSymbol, symbolPrywatny);
        // Index 0 expects the list table to hold a row; an empty table throws here and lands in
        // the empty catch.
        dsWybDok.FKWyborDokWyk[0].WyborDokWgJakie = wyborDokWykaz.wyborDokWgJakie;
      } catch { }
      PokazStatusWyborDokumentow();

    }

    /// <summary>
    /// Expects a key of the form "flag|symbol", as built by the overload below: "G|X" applies
    /// symbol X as non-private. This split runs outside any try, so a key without '|' throws from
    /// the index 1 lookup.
    /// </summary>
    private void ZastosujWyborObEw(string wyborObEwKod) {

      var wskazanieKodu = wyborObEwKod.Split('|');

      ZastosujWyborObEw(wskazanieKodu[1], wskazanieKodu[0] == "P");
    }

    /// <summary>
    /// Works like ZastosujWyborDok for object selections, but without the extra column copied into
    /// a list row.
    /// </summary>
    private void ZastosujWyborObEw(string wyborObEwSymbol, bool symbolPrywatny) {

      zastosowanyWyborObEw = (symbolPrywatny ? "P" : "G") + "|" + wyborObEwSymbol;
      dsWybObEw.FKWyborObEwDef.Clear();
      try {
        cZarzadzanie.DajWyborObEwDefinicje(dsWybObEw, wyborObEwSymbol, symbolPrywatny);
        wyborObEwWykaz = cZarzadzanie.DajWyborObEwWykaz(wyborObEwSymbol, symbolPrywatny);
      } catch { }
      PokazStatusWyborObEw();

    }

    /// <summary>
    /// With no rows bound, the label says that all documents are included. Otherwise the saved
    /// definition named by wyborDokSymbDef is reloaded into a separate dataset and compared with
    /// the working rows. Its name is shown only when both have the same row count and every pair
    /// matches. For example, three rows each where the second differs only in WyborDokKluczDo gives
    /// "(robocza definicja)".
    /// </summary>
    private void PokazStatusWyborDokumentow() {

      if (bdsWybDok.Count == 0) {
        lblWyborDokStatus.Text = "Brak definicji (wszystkie dokumenty)";
        return;
      }

      var opis = "(robocza definicja)";

      if (!string.IsNullOrEmpty(wyborDokWykaz.wyborDokSymbDef)) {
        try {
          var dsSprawdzenie = new DSWybDok();
          // The private flag for the reload comes from whether operator_ differs from an empty
          // string.
          cZarzadzanie.DajWyborDokDefinicje(dsSprawdzenie, wyborDokWykaz.wyborDokSymbDef, wyborDokWykaz.operator_ != "");
          // A different row count skips the comparison, and the label stays as the working
          // definition.
          if (dsSprawdzenie.FKWyborDokDef.Count == dsWybDok.FKWyborDokDef.Count) {

            // Both sides are ordered by WyborDokLpDef so rows are paired by position number, not
            // by the order they sit in their tables.
            var defWzorzec = dsSprawdzenie.FKWyborDokDef.OrderBy(k => k.WyborDokLpDef).ToArray();
            var defRobocze = dsWybDok.FKWyborDokDef.OrderBy(k => k.WyborDokLpDef).ToArray();

            var sprawdzacz = true;
            for (int i = 0; i < defWzorzec.Length; i++) {
              var wzorzec = defWzorzec[i];
              var robocza = defRobocze[i];

              // Only these seven fields decide equality; any other column may differ and the saved
              // name is still shown.
              if (wzorzec.WyborDokWg != robocza.WyborDokWg || wzorzec.WyborDokDzialanie != robocza.WyborDokDzialanie || wzorzec.WyborDokRodzDef != robocza.WyborDokRodzDef || wzorzec.WyborDokKluczMaska != robocza.WyborDokKluczMaska || wzorzec.WyborDokKlucz != robocza.WyborDokKlucz || wzorzec.WyborDokKluczDo != robocza.WyborDokKluczDo || wzorzec.WyborDokKluczOd != robocza.WyborDokKluczOd) {
                sprawdzacz = false;
                break;
              }
            }

            if (sprawdzacz) {
              opis = wyborDokWykaz.wyborDokNzDef;
            }

          }
        } catch { }
      }

      lblWyborDokStatus.Text = opis;

    }

    /// <summary>
    /// Same check as PokazStatusWyborDokumentow for object selections. Here the flag comes from
    /// operDef, rows are paired after sorting by group number and then position, and eight fields
    /// are compared, including the two question fields.
    /// </summary>
    private void PokazStatusWyborObEw() {

      if (bdsWybObEw.Count == 0) {
        lblWyborObEwStatus.Text = "Brak definicji (wszystkie obiekty)";
        return;
      }

      var opis = "(robocza definicja)";

      if (!string.IsNullOrEmpty(wyborObEwWykaz.wyborObEwSymbDef)) {
        try {
          var dsSprawdzenie = new DSWyborObEw();
          cZarzadzanie.DajWyborObEwDefinicje(dsSprawdzenie, wyborObEwWykaz.wyborObEwSymbDef, wyborObEwWykaz.operDef != "");
          if (dsSprawdzenie.FKWyborObEwDef.Count == dsWybObEw.FKWyborObEwDef.Count) {

            var defWzorzec = dsSprawdzenie.FKWyborObEwDef.OrderBy(k => k.WyborObEwLpGrupy).ThenBy(k => k.WyborObEwLpDef).ToArray();
            var defRobocze = dsWybObEw.FKWyborObEwDef.OrderBy(k => k.WyborObEwLpGrupy).ThenBy(k => k.WyborObEwLpDef).ToArray();

            var sprawdzacz = true;
            for (int i = 0; i < defWzorzec.Length; i++) {
              var wzorzec = defWzorzec[i];
              var robocza = defRobocze[i];

              if (wzorzec.FKWyborObEwPytaniaWyborWg1 != robocza.FKWyborObEwPytaniaWyborWg1 || wzorzec.FKWyborObEwPytaniaWyborWg2 != robocza.FKWyborObEwPytaniaWyborWg2 || wzorzec.WyborObEwDzialanie != robocza.WyborObEwDzialanie || wzorzec.WyborObEwRodzDef != robocza.WyborObEwRodzDef || wzorzec.WyborObEwKluczMaska != robocza.WyborObEwKluczMaska || wzorzec.WyborObEwKlucz != robocza.WyborObEwKlucz || wzorzec.WyborObEwKluczDo != robocza.WyborObEwKluczDo || wzorzec.WyborObEwKluczOd != robocza.WyborObEwKluczOd) {
                sprawdzacz = false;
                break;
              }
            }

            if (sprawdzacz) {
              opis = wyborObEwWykaz.wyborObEwNzDef;
            }
          }
        } catch { }
      }

      lblWyborObEwStatus.Text = opis;

    }

    /// <summary>
    /// Pushes every value from `parametry` into the panel controls; it reads the period and
    /// template lists the Load handler fills.
    /// </summary>
    private void OdswiezPanelParametrow() {
      cmbRodzajDat.SelectedItem = parametry.RodzajDat;

      if (parametry.StatusDokumentow != null) {
        // Only statuses present in the combo's own bound list are checked; others held in
        // `parametry` are dropped from the selection.
        var dostepneStatusyDoWyboru = (ObjectBindingList<StatusDokumentowEnum>)cmbStatusDokumentow.DataSource.DataSource;

        cmbStatusDokumentow._CheckedItems = (from status in parametry.StatusDokumentow
                                             where dostepneStatusyDoWyboru.Contains(status)
                                             select (object)status)
                                                .ToArray();
      } else {
        cmbStatusDokumentow._CheckedItems = new object[0];
      }

      //Status rozliczenia
      if (parametry.StanNaDzien.HasValue) {
        ideStanNaDzien.Value = parametry.StanNaDzien.Value;
      } else {
        ideStanNaDzien.ValueIsDbNull = true;
      }
      // A null or empty array leaves the currently checked items unchanged instead of clearing
      // them.
      if (parametry.StatusRozliczenia != null && parametry.StatusRozliczenia.Length > 0) {
        chkcmbStatusRozliczenia._CheckedItems = parametry.StatusRozliczenia.Cast<object>().ToArray();
      }

      // RokMiesiac mode uses the period combos, and any other mode uses the free date editors;
      // both groups are switched by this one flag.
      bool rodzDatRokDoMies = (parametry.RodzajDat == RodzajDatRozrEnum.RokMiesiac);

      ideZakresOd.Visible = !rodzDatRokDoMies;
      ideZakresOd.Enabled = !rodzDatRokDoMies;
      ideZakresDo.Visible = !rodzDatRokDoMies;
      ideZakresDo.Visible = !rodzDatRokDoMies;

      cmbOkresOd.Visible = rodzDatRokDoMies;
      cmbOkresOd.Enabled = rodzDatRokDoMies;
      cmbOkresDo.Visible = rodzDatRokDoMies;
      cmbOkresDo.Enabled = rodzDatRokDoMies;

      if (parametry.RodzajDat == RodzajDatRozrEnum.RokMiesiac) {
        if (parametry.RokMiesiacOd.HasValue) {
          // Linear search for the period row whose year and month both match. If none matches,
          // SelectedIndex keeps its previous value.
          for (int i = 0; i < bdsOkresyMcOd.Count; i++) {
            var okresOd = parametry.RokMiesiacOd.Value;
            var wsk = (DSWartosciDomyslneRozr.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcOd[i]).Row;
            if (wsk.Rok == okresOd.Rok && wsk.Mies == okresOd.Miesiac) {
              cmbOkresOd.SelectedIndex = i;
              break;
            }
          }

        }
        // Same search for the end period against its own binding source.
        if (parametry.RokMiesiacDo.HasValue) {
          for (int i = 0; i < bdsOkresyMcDo.Count; i++) {
            var okresDo = parametry.RokMiesiacDo.Value;
            var wsk = (DSWartosciDomyslneRozr.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcDo[i]).Row;
            if (wsk.Rok == okresDo.Rok && wsk.Mies == okresDo.Miesiac) {
              cmbOkresDo.SelectedIndex = i;
              break;
            }
          }
        }
      } else {
        // A missing date is written as a database null so the editor shows it as empty.
        if (parametry.OkresOd.HasValue) {
          ideZakresOd.Value = parametry.OkresOd.Value;
        } else {
          ideZakresOd.ValueIsDbNull = true;
        }
        if (parametry.OkresDo.HasValue) {
          ideZakresDo.Value = parametry.OkresDo.Value;
        } else {
          ideZakresDo.ValueIsDbNull = true;
        }
      }

      cmbSelekcjaDanych.SelectedItem = parametry.WzorzecSelekcji;

      #region ZakładkaWyglad

      // The template key is built in the same "P|" / "G|" plus symbol form used for selections, so
      // it matches the combo's values. Errors are cleared only when a value ends up selected.
      if (CzyKartoteki) {
        cmbWzorzecKartoteki.SelectedValue = (parametry.DajWzorzecPrezentacjiPrywatny(RodzajRozr) ? "P" : "G") + "|" + parametry.DajWzorzecPrezentacji(RodzajRozr);
        if (!string.IsNullOrEmpty(cmbWzorzecKartoteki.SelectedValue as string)) {
          cmbWzorzecKartoteki._ClearErrors();
        }

        // The sort definition and its description are per-tab arrays indexed by the active tab, so
        // the label follows the current tab.
        if (!string.IsNullOrEmpty(zastosowaneUporzadkowanieDefinicja[ucKartotekiRozr.AktywnaZakladkaIndex])) {
          lblUporzadkowanie.Text = zastosowaneUporzadkowanieOpis[ucKartotekiRozr.AktywnaZakladkaIndex];
        } else {
          lblUporzadkowanie.Text = "(brak)";
        }

        // The extra-sums label lists display names of sorted columns requested for sums. With
        // none, it shows "(brak)" and the totals-only checkbox is disabled.
        KolumnaSortowania[] DodatkoweSumyKolumnyDoSortowania = null;
        if (parametry.DodatkoweSumyNrKolumn(RodzajRozr) != null && parametry.DodatkoweSumyNrKolumn(RodzajRozr).Length > 0) {
          DodatkoweSumyKolumnyDoSortowania = DajKolumnDoDodatkowychSum();
        }
        if (DodatkoweSumyKolumnyDoSortowania == null || DodatkoweSumyKolumnyDoSortowania.Length == 0) {
          lblDodatkoweSumy.Text = "(brak)";
          chkTylkoSumy.Enabled = false;
        } else {
          lblDodatkoweSumy.Text = string.Join(", ", DodatkoweSumyKolumnyDoSortowania.Select(k => k.WyswietlanaNazwa));
          chkTylkoSumy.Enabled = true;
        }

        lblPoziomKont.Text = "(brak)";
      } else {
        cmbWzorzecKartoteki.SelectedValue = -1;
        lblUporzadkowanie.Text = "(brak)";
        lblDodatkoweSumy.Text = "(brak)";
        chkTylkoSumy.Enabled = false;

        lblPoziomKont.Text = parametry.PoziomKontRodzaj.DajOpis() + " " + cZarzadzanie.DajOpisPoziomKont(parametry.PoziomKontPoziom).ToLower();

      }


      lblPoziomKont.Text = parametry.PoziomKontRodzaj.DajOpis() + " " + cZarzadzanie.DajOpisPoziomKont(parametry.PoziomKontPoziom).ToLower();

      #endregion
    }

    /// <summary>
    /// Takes the template's columns, applies the active tab's sort string to set their directions,
    /// and keeps columns that are both sorted and named in DodatkoweSumyNrKolumn. Example: columns
    /// A, B, C with a sort on A and B and sums requested for B and C yield only B. It returns an
    /// empty array when no sums are requested.
    /// </summary>
    private KolumnaSortowania[] DajKolumnDoDodatkowychSum() {

      var listaKol = new List<KolumnaSortowania>();
      
      if (parametry.DodatkoweSumyNrKolumn(RodzajRozr) != null && parametry.DodatkoweSumyNrKolumn(RodzajRozr).Length > 0) {
        var kolumny = DajKolumnyDoSortowania();
        SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(zastosowaneUporzadkowanieDefinicja[ucKartotekiRozr.AktywnaZakladkaIndex], kolumny);
        foreach (KolumnaSortowania kol in kolumny) {
          if (kol.KierunekSortowania != Infra.Formy.SimpleSortMethod.BrakSortowania
            && parametry.DodatkoweSumyNrKolumn(RodzajRozr).Contains(kol.Nazwa)) {
            listaKol.Add(kol);
          }
        }
      }
      return listaKol.ToArray();

    }

    /// <summary>
    /// The column list depends on both `parametry` and the current settlement type, so it is
    /// rebuilt on each call.
    /// </summary>
    private KolumnaSortowania[] DajKolumnyDoSortowania() {
      return cntrl.DajKolumnyWzorcaJakoKolumnySort(parametry, RodzajRozr);
    }

    /// <summary>
    /// Redraw is suspended for the whole tab switch. It is resumed only if this call did the
    /// suspending, so a caller that already suspended drawing keeps control of resuming it.
    /// </summary>
    private void PokazDaneDlaZakladki() {

      var skipRedraw = redrawManager.IsDrawingSuspended(toolStripContainer1);
      redrawManager.SuspendDrawing(toolStripContainer1);

      try {

       UstawWyborParametrowDlaZakladki();

        // The flag is true only while the template filter changes, then reset on the next line.
        blokadaZmianyWzorzecDziennikaCmb = true;
        // Builds a filter expression of the form column='value', so only templates of the current
        // settlement type stay visible.
        bdsWzorzec.Filter = dsWzorce.FKRozrachunkiWzorce.WzrRozrRodzColumn.ColumnName + "='" + RodzajRozr + "'";
        blokadaZmianyWzorzecDziennikaCmb = false;

        UstawParametry(parametryTab, false, false);

      } finally {
        // Runs in finally so drawing resumes even if applying parameters throws.
        if (!skipRedraw) {
          redrawManager.ResumeDrawing(toolStripContainer1);
        }
      }

    }


    /// <summary>
    /// Null or empty input clears the selection with index -1; errors are cleared in both cases.
    /// </summary>
    private void ZaznaczDaneInfraC1Cmb(InfraC1Combo cmb, string kodDoZaznaczenia) {
      if (!string.IsNullOrEmpty(kodDoZaznaczenia)) {
        cmb.SelectedValue = kodDoZaznaczenia;
      } else {
        cmb.SelectedIndex = -1;
      }
      cmb._ClearErrors();
    }

    /// <summary>
    /// Remembers the current text, reloads both template groups (true and false), then restores the
    /// selection from that text.
    /// </summary>
    private void OdswiezWzorceWydrukow() {
      var zaznaczony = cmbWzorzecKartoteki.Text;
      dsWzorce.Clear();
      cZarzadzanie.DajWzorceWydrukowRozr(dsWzorce, true, null);
      cZarzadzanie.DajWzorceWydrukowRozr(dsWzorce, false, null);
      ZaznaczDaneInfraC1Cmb(cmbWzorzecKartoteki, zaznaczony);

    }

    private void PobierzKolumnyDoUporzadkowania() {

      cZarzadzanie.DajRozrFunkcjeDoUporzadkowania(null, dsUporzadkowanie.FKRozrachunkiFunkcje);
    }

    /// <summary>
    /// Does nothing until the grid has been shown. Each working definition table is converted row
    /// by row into an array, in table order, and stored in `parametry`. Then the sort setup is
    /// written for all four tabs, and `parametry` is handed to the control.
    /// </summary>
    private void OdswiezGrid(bool wymusOdswiezenieDanych) {
      if (gridPokazany) {
        var konta = ucWyborKontPanel1.WybraneKonta;
        var defKonta=new FKWyborKontDef[konta.FKWyborKontDef.Count];
        var idx=0;
        foreach (var defKonto in konta.FKWyborKontDef) {
          defKonta[idx] = FKWyborKontDef.DataRow2FKWyborKontDef(defKonto);
          idx++;
        }
        parametry.WyborKontWprowadzanyDefinicja = defKonta;

        var defWybDok = new FKWyborDokDef[dsWybDok.FKWyborDokDef.Count];
        idx = 0;
        foreach (var defWybDokRow in dsWybDok.FKWyborDokDef) {
          defWybDok[idx] = FKWyborDokDef.DataRow2FKWyborDokDef(defWybDokRow);
          idx++;
        }
        parametry.WyborDokWprowadzanyDefinicja = defWybDok;

        var defWybObEw = new FKWyborObEwDef[dsWybObEw.FKWyborObEwDef.Count];
        idx = 0;
        foreach (var defWybObEwRow in dsWybObEw.FKWyborObEwDef) {
          defWybObEw[idx] = FKWyborObEwDef.DataRow2FKWyborObEwDef(defWybObEwRow);
          idx++;
        }
        parametry.WyborObEwWprowadzanyDefinicja = defWybObEw;

        #region sortowanie
        // A sort method is set to Wprowadzany only where none exists, so a method already chosen
        // is kept.
        if (parametry.DajUporzadkowanieMetoda(ucKartotekiRozr.DajRodzajRozrZakladki(0)) == null)
          parametry.UstawUporzadkowanieMetoda(ucKartotekiRozr.DajRodzajRozrZakladki(0), UporzadkowanieMetodaEnum.Wprowadzany);
        if (parametry.DajUporzadkowanieMetoda(ucKartotekiRozr.DajRodzajRozrZakladki(1)) == null)
          parametry.UstawUporzadkowanieMetoda(ucKartotekiRozr.DajRodzajRozrZakladki(1), UporzadkowanieMetodaEnum.Wprowadzany);
        if (parametry.DajUporzadkowanieMetoda(ucKartotekiRozr.DajRodzajRozrZakladki(2)) == null)
          parametry.UstawUporzadkowanieMetoda(ucKartotekiRozr.DajRodzajRozrZakladki(2), UporzadkowanieMetodaEnum.Wprowadzany);
        if (parametry.DajUporzadkowanieMetoda(ucKartotekiRozr.DajRodzajRozrZakladki(3)) == null)
          parametry.UstawUporzadkowanieMetoda(ucKartotekiRozr.DajRodzajRozrZakladki(3), UporzadkowanieMetodaEnum.Wprowadzany);
        // Applied sort strings are stored for every tab, not just the active one, so switching
        // tabs keeps each tab's order.
        parametry.UstawUporzadkowanieWprowadzanyDefinicja(ucKartotekiRozr.DajRodzajRozrZakladki(0), zastosowaneUporzadkowanieDefinicja[0]);
        parametry.UstawUporzadkowanieWprowadzanyDefinicja(ucKartotekiRozr.DajRodzajRozrZakladki(1), zastosowaneUporzadkowanieDefinicja[1]);
        parametry.UstawUporzadkowanieWprowadzanyDefinicja(ucKartotekiRozr.DajRodzajRozrZakladki(2), zastosowaneUporzadkowanieDefinicja[2]);
        parametry.UstawUporzadkowanieWprowadzanyDefinicja(ucKartotekiRozr.DajRodzajRozrZakladki(3), zastosowaneUporzadkowanieDefinicja[3]);
        #endregion

        ucKartotekiRozr.Parametry = parametry;

        // Without the flag, the control only receives the new parameters and its data is not
        // reloaded.
        if (wymusOdswiezenieDanych) {
          ucKartotekiRozr.OdswiezDaneWgParametrow();
        }

      }

    }

    /// <summary>
    /// Two pairs of statuses share one text each; any status not listed returns an empty string.
    /// </summary>
    private string DajOpisDlaStatusuDokumentu(StatusDokumentowEnum status) {
      var result = String.Empty;
      switch (status) {
        case StatusDokumentowEnum.Zaksiegowany:
          result = "Zaksięgowane";
          break;
        case StatusDokumentowEnum.ZaksiegowanyMcZamkniety:
          result = "Zaksięgowane";
          break;
        case StatusDokumentowEnum.ZbilansowanyNiezatwierdzony:
          result = "Robocze zbilansowane";
          break;
        case StatusDokumentowEnum.ZbilansowanyZatwierdzony:
          result = "Robocze zbilansowane";
          break;
        case StatusDokumentowEnum.Niezbilansowany:
          result = "Robocze niezbilansowane";
          break;
      }
      return result;
    }
    /// <summary>
    /// Looks only at the panel's direct children; controls nested deeper are not collected.
    /// </summary>
    private void ZnajdzWidoczne(Panel panel, List<Control> widoczne) {
      foreach (Control c in panel.Controls) {
        if (c.Visible) {
          widoczne.Add(c);
        }
      }
    }

    private void FrmKartotekiRozr_Load(object sender, EventArgs e) {

      // The title is a format string: {0} receives the function code and description, and {1} and
      // {2} receive the period's start and end dates.
      this.Text = String.Format(this.Text, funkcja.Kod + " " + funkcja.Opis, okres.dataOd.ToShortDateString(), okres.dataDo.ToShortDateString());

      // Default parameters are fetched only when none were supplied before loading.
      if (parametryTab == null) parametryTab = cZarzadzanie.DajWartosciDomyslneRozrOper(funkcja.Kod);

      #region Okresy i miesiące od i do Wart domyślne
      // Periods are loaded before rebinding, so both period combos bind to the filled table.
      cZarzadzanie.DajOkresySprawDlaWartosciDomyslnychRozr(dsWartDomyslne.FKOkresySprawozdawcze, true);
      cmbOkresOd.Visible = true;
      cmbOkresOd.Rebind(true);
      cmbOkresOd.DroppedDown = true;
      cmbOkresOd.DroppedDown = false;
      cmbOkresDo.Visible = true;
      cmbOkresDo.Rebind(true);
      cmbOkresDo.DroppedDown = true;
      cmbOkresDo.DroppedDown = false;
      #endregion

      cZarzadzanie.DajWyborObEwPytania(dsWybObEw);
      OdswiezWzorceWydrukow();

      PobierzKolumnyDoUporzadkowania();

      // If the starting tab is already active, the data is shown directly. Otherwise changing the
      // index goes through ucKartotekiRozr_AktywnaZakladkaChanged, which shows it.
      if ((int)StartowaZakladka == ucKartotekiRozr.AktywnaZakladkaIndex) {
        PokazDaneDlaZakladki();
      } else {
        ucKartotekiRozr.AktywnaZakladkaIndex = (int)StartowaZakladka;
      }

      // The form becomes fully opaque only after all loading above has finished.
      this.Opacity = 1.0;
    }

    private void FrmKartotekiRozr_Shown(object sender, EventArgs e) {
      // When requested, opening the form immediately runs the same path as pressing btnPokaz.
      if (this.PokazDanePoOtwarciu) {
        btnPokaz.PerformClick();
      }
    }

    private void ucKartotekiRozr_AktywnaZakladkaChanged(object sender, EventArgs e) {
      PokazDaneDlaZakladki();
    }

    private void cmbStatusDokumentow__FormatLista(object sender, ListControlConvertEventArgs e) {
      var status = (StatusDokumentowEnum)e.ListItem;

      e.Value = DajOpisDlaStatusuDokumentu(status);
    }

    /// <summary>
    /// The summary joins the descriptions of all checked statuses. Checking Zaksiegowany and
    /// ZaksiegowanyMcZamkniety shows "Zaksięgowane, Zaksięgowane".
    /// </summary>
    private void cmbStatusDokumentow__FormatWybor(object sender, ListControlConvertEventArgs e) {
      var opisStatusow = cmbStatusDokumentow._CheckedItems.Cast<StatusDokumentowEnum>()
        .Select(status => DajOpisDlaStatusuDokumentu(status))
        .ToArray();

      e.Value = string.Join(", ", opisStatusow);
    }

  }
}
