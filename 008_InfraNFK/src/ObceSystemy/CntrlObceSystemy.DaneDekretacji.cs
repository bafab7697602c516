/*
 * Fills in posting data for unposted documents imported from external systems for one group, year
 * and month, then optionally hands them on for posting. The main method loads the group's
 * intermediate document rows and configuration into one shared DSDekretacjaObce dataset, creates
 * missing dictionary entries through DopiszObiektyObce, then walks each row. For each row it
 * resolves the register, adds missing register or scheme mappings at the group's posting level,
 * writes a header and, if the group asks for it, processes the document's items. The pass repeats
 * while mappings lack a register or scheme and the user agrees to fill them in a dialog. It then
 * reloads the month's headers and calls FK_DokObce_Dekretuj unless only completion was requested.
 */
using Infra.Konwersje;
using Infra.XInfra;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra.Slowniki.XNagObEw;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Infra.NFK.ObceSystemy
{
  public partial class CntrlObceSystemy
  {
    // Pobiera wszystkie niezadekretowane obce dokumenty z bazy XInfra i dekretuje je. Dba o wszystkie szczegóły poziomu dekretacji.
    internal void DekretacjaNiezadekretowanychZObcychSystemow2(XIDokObceGrupy pardokGrupa, int parrok, int parmies, bool tylkoUzupelnijBezDekretacji = false, Infra.Standardy.IRaportPostepu reporter = null)
    {
      reporter.RaportWiadomoscEx("Uzupełniam dane dekretacji");
      // One dataset is shared by all loaders and by DopiszObiektyObce; its tables are cleared and
      // refilled at fixed points, so each step reads what the previous step loaded.
      var ds = new DSDekretacjaObce();

      // odDnia and poziomDekretacji must be set on the group, because reading Value on an empty
      // nullable throws InvalidOperationException before any work is done.
      var odDnia = pardokGrupa.odDnia.Value;

      var rejestr = pardokGrupa.rdRejestruFK;

      // A non-empty fixed register code is used for every row; when it is empty, the register is
      // read per row from an INFO column chosen below.
      var poleRej = pardokGrupa.syRejestru;

      var poziomDekretacji = pardokGrupa.poziomDekretacji.Value;

      string poleInfoRej = "";
      string poleInfoOpisu = "";

      if (poleRej == null || poleRej == "")
      {
        // With no fixed register, the object configuration gives the Info field that carries the
        // register; for example nrPolaInfo 2 gives the column name "INFO2", which is later used as
        // a column indexer on each row, and its description names any register created on the fly.
        var xidokObcObiektPP = XIDokObceObiekty.DajObiektDataZmianyWiekszaOdCzyRejFKTrue(pardokGrupa.okresO, pardokGrupa.grupaDokRodzSystemu, pardokGrupa.podgrupaNrSystemu, pardokGrupa.odDnia);
        if (xidokObcObiektPP != null)
        {
          poleInfoRej = "INFO" + xidokObcObiektPP.nrPolaInfo.ToString();
          poleInfoOpisu = xidokObcObiektPP.opisPolaInfo;
        }
      }

      // Fills ds.XIDokDoD with the month's rows for this group and subgroup; every later step
      // works on these rows.
      XIDokDoD.DajWszystkoRokMiesRodzajDokumentowNrSystemuNotZaksiegowane(parrok, parmies, (char)pardokGrupa.grupaDokRodzSystemu, (char)pardokGrupa.podgrupaNrSystemu, ds);

      // do tabeli ds dodaje dla danej grupy pośrednich dokumentów wszystkie wpisy do parametryzacji obcych rejestrów i schematów

      XIDokObceObiekty.DajWszystkoDlaGrupy(pardokGrupa, ds);

      // Must run after both loads above, because it reads the object configuration and the Info
      // values of the loaded document rows.
      DopiszObiektyObce(pardokGrupa, ds);


      // Each pass processes every loaded row again; the loop ends only when no incomplete mappings
      // remain or the user declines to fill them.
      var czyPetlaOgolna = true;
      while (czyPetlaOgolna)
      {

      // The progress total is reset on every pass, since each pass walks all rows again.
      reporter.RaportPoczatekPracyEx(ds.XIDokDoD.Count);

        DSDekretacjaObce.XIDokDoDRow row;

        for (int i = 0; i < ds.XIDokDoD.Rows.Count; i++)
        {
          // dla każdego (pośredniego cd. wcześniejszego) dokumentu nagłówkowego

          row = (DSDekretacjaObce.XIDokDoDRow)ds.XIDokDoD.Rows[i];

          reporter.RaportPostepEx(1);

          // rej starts from the fixed register and may be replaced by the row's INFO value or by
          // an existing mapping below.
          var rej = poleRej;

          if (rej == null || rej == "")
          {
            if (poleInfoRej != "")
            {
              var obj = row[poleInfoRej];
              // The Info cell is turned into a string; a DBNull cell gives an empty string, which
              // leaves the row with no register.
              rej = obj.ToString();
            }
            else
            {
              rej = "";
            }
          }

          // A register code not yet known in the period is created at once, under the group's
          // register kind and with that kind's journal; its description is the Info field
          // description cut to 35 characters.
          if (rej != "" && !FKRejestry.CzyIstnieje(pardokGrupa.okresO.Value, rej))
          {
            FKRejestryRodzaje fkr = FKRejestryRodzaje.DajObiekt(pardokGrupa.okresO.Value, rejestr);
            FKRejestry zmienna = new FKRejestry(pardokGrupa.okresO, rejestr, rej, fkr.rdDziennika, poleInfoOpisu.Left(35), false, null, 'B', null, null, false, true, 'A', null, 'R', 'M', null, null, "DOW", "", false, '\0', null, null, null, "IMPORT", "IMPORT", DateTime.Now, this.upr.Login, DateTime.Now);
            zmienna.Dopisz();
          }

          // The level sets the key of the mapping: '1' uses Info1, '2' the pair Info1 and Info2,
          // '3' all three. Lookups compare trimmed values, but new mappings store the untrimmed
          // ones. A new mapping gets the current register (possibly empty) and an empty scheme. An
          // existing mapping supplies its register only when the row still has none.
          switch (poziomDekretacji)
          {
            case '1':
              // rejestr związany z Info1
              if (!XIDokObceRejestrySchematy.CzyIstnieje(pardokGrupa.okresO.Value, pardokGrupa.grupaDokRodzSystemu, pardokGrupa.podgrupaNrSystemu, odDnia, row.Info1.Trim()))
              {
                var xidokObceScha = new XIDokObceRejestrySchematy(pardokGrupa.okresO, pardokGrupa.grupaDokRodzSystemu, pardokGrupa.podgrupaNrSystemu, odDnia, row.Info1, row.Info2, row.Info3, rej, "", this.upr.Login, DateTime.Now);
                xidokObceScha.Dopisz();
              }
              else
              {
                var wpis = XIDokObceRejestrySchematy.DajObiekt(pardokGrupa.okresO.Value, pardokGrupa.grupaDokRodzSystemu, pardokGrupa.podgrupaNrSystemu, odDnia, row.Info1.Trim());
                if (wpis.syRejestruFK != null && wpis.syRejestruFK != "" && rej == "")
                {
                  rej = wpis.syRejestruFK;
                }
              }
              break;
            case '2':
              // schemat związany z parą (Info1,Info2)
              if (!XIDokObceRejestrySchematy.CzyIstnieje(pardokGrupa.okresO.Value, pardokGrupa.grupaDokRodzSystemu, pardokGrupa.podgrupaNrSystemu, odDnia, row.Info1.Trim(), row.Info2.Trim()))
              {
                var xidokObceScha = new XIDokObceRejestrySchematy(pardokGrupa.okresO, pardokGrupa.grupaDokRodzSystemu, pardokGrupa.podgrupaNrSystemu, odDnia, row.Info1, row.Info2, row.Info3, rej, "", this.upr.Login, DateTime.Now);
                xidokObceScha.Dopisz();
              }
              else
              {
                var wpis = XIDokObceRejestrySchematy.DajObiekt(pardokGrupa.okresO.Value, pardokGrupa.grupaDokRodzSystemu, pardokGrupa.podgrupaNrSystemu, odDnia, row.Info1.Trim(), row.Info2.Trim());
                if (wpis.syRejestruFK != null && wpis.syRejestruFK != "" && rej == "")
                {
                  rej = wpis.syRejestruFK;
                }
              }
              break;
            case '3':
              // schemat związany z trójką (Info1, Info2, Info3)
              if (!XIDokObceRejestrySchematy.CzyIstnieje(pardokGrupa.okresO.Value, pardokGrupa.grupaDokRodzSystemu, pardokGrupa.podgrupaNrSystemu, odDnia, row.Info1.Trim(), row.Info2.Trim(), row.Info3.Trim()))
              {
                var xidokObceScha = new XIDokObceRejestrySchematy(pardokGrupa.okresO, pardokGrupa.grupaDokRodzSystemu, pardokGrupa.podgrupaNrSystemu, odDnia, row.Info1, row.Info2, row.Info3, rej, "", this.upr.Login, DateTime.Now);
                xidokObceScha.Dopisz();
              }
              else
              {
                var wpis = XIDokObceRejestrySchematy.DajObiekt(pardokGrupa.okresO.Value, pardokGrupa.grupaDokRodzSystemu, pardokGrupa.podgrupaNrSystemu, odDnia, row.Info1.Trim(), row.Info2.Trim(), row.Info3.Trim());
                if (wpis.syRejestruFK != null && wpis.syRejestruFK != "" && rej == "")
                {
                  rej = wpis.syRejestruFK;
                }
              }
              break;
            default:
              // Any other level value stops the whole run at the first row, after earlier steps
              // have already been saved.
              throw new Exception("Błędny poziom dekretacji");
          }

          // The resolved register is written back to the row and saved through Modyfikuj, so the
          // next pass or posting sees it.
          row.SyRejestru = rej;

          XIDokDoD xdod = XIDokDoD.DataRow2XIDokDoD(row);
          xdod.Modyfikuj();

          // dopisanie nagłówka, tylko jeśli rejestr jest znany
          if (rej != null && rej != "")
          {
            // A header is written only when a register is known; rows still without one get no
            // header in this pass, which is what the mapping dialog after the loop is for.
            var rmObrach = DajRokMiesiacObrachDlaXIDokDod(xdod);
            // The document code joins document kind and system number, and the evidence number
            // joins trimmed Info1 and Info2; for example "AB " and "12" give "AB12".
            var xidokNagDoD = new XIDokNagDoD(pardokGrupa.okresO, rmObrach.Rok, rmObrach.Miesiac, row.RodzajDokumentow + row.NrSystemu,
              row.SyRejestru, row.NrDokumentu, "", row.DataWystawienia, row.Info1.Trim() + row.Info2.Trim(), pardokGrupa.sySlowKth, row.Analityka,
              this.upr.Login, DateTime.Now, this.upr.Login, DateTime.Now);

            // The existence check on the key fields keeps repeated passes of the outer loop from
            // adding the same header twice.
            if (!XIDokNagDoD.CzyIstnieje(xidokNagDoD.okresO,
              rmObrach.Rok,
              rmObrach.Miesiac,
              xidokNagDoD.syDokumentu,
              xidokNagDoD.syRejestru,
              xidokNagDoD.dokNr,
              xidokNagDoD.dowodNr,
              xidokNagDoD.sySlow,
              xidokNagDoD.analityka)) xidokNagDoD.Dopisz();
          }

          // jeśli dekretacja wg pozycji
          if (pardokGrupa.czyDekretacjaWgPozycji.HasValue && pardokGrupa.czyDekretacjaWgPozycji.Value)
          {
            // Items are cleared before each document, so the table holds only the current
            // document's items.
            ds.XIPozDoD.Clear();
            XIPozDoD.DajWszystkoRokRodzajDokumentowNrSystemuNrDokumentuInfo1Info2Info3CzyZaks
              ((int)row.Rok, row.RodzajDokumentow[0], row.NrSystemu,
                row.NrDokumentu, row.Info1, row.Info2, row.Info3, false, ds);

            foreach (DSDekretacjaObce.XIPozDoDRow pozRow in ds.XIPozDoD.Rows)
            {
              // Items take the same register as their header and are saved directly.
              pozRow.SyRejestru = rej;
              // dopisuje i modyfikuje wszystkie pozycje bez dodatkowych sprawdzeń
              XIPozDoD.DataRow2XIPozDoD(pozRow).Modyfikuj();

              // uzupełnić każdy pozRow o wskazanie klasyfikatora pozycji (zwł AT i RE) dokumentu
              var indeks = "";
              if (pardokGrupa.czyIndeksPozycjiKlasyfKwoty.HasValue && pardokGrupa.czyIndeksPozycjiKlasyfKwoty.Value)
              {
                // The classifier index is the group character, the subgroup character and the
                // trimmed item index, cut to 15 characters; for example 'A', '1' and "X123" give
                // "A1X123".
                indeks = Strings.LimitLength(pardokGrupa.grupaDokRodzSystemu.ToString() + pardokGrupa.podgrupaNrSystemu.ToString() + pozRow.Indeks.Trim(), 15);
                if (!FKKlasyfikatoryPozDok.CzyIstnieje(pardokGrupa.okresO.Value, rejestr, indeks))
                {
                  // The new classifier's description is "IMPORT: " plus the same text, cut to 35
                  // characters.
                  var klasyfikatorPozycjiDokumentu = new FKKlasyfikatoryPozDok(pardokGrupa.okresO.Value, rejestr, indeks, Strings.LimitLength("IMPORT: " + pardokGrupa.grupaDokRodzSystemu.ToString() + pardokGrupa.podgrupaNrSystemu.ToString() + pozRow.Indeks.Trim(), 35), "", "IMPORT", DateTime.Now, this.upr.Login, DateTime.Now);
                  klasyfikatorPozycjiDokumentu.Dopisz();
                }
              }

              // uzupełnić każdy pozRow o wskazanie"spinek"

              if(pardokGrupa.indeksPozycjiSySlow!=null&& pardokGrupa.indeksPozycjiSySlow != "")
              {
                // The dictionary header decides which table receives the item index as a new
                // entry.
                var nagObEw = Infra.XInfra.XNagObEw.DajXNagObEw(pardokGrupa.indeksPozycjiSySlow);
                string poleInfo = pozRow.Indeks.Trim();
                switch (nagObEw.tabela.ToUpper())
                {
                  case "XSLKTH":
                    // When the dictionary picture contains '9' and the index has any non-digit, as
                    // in "12A", the item is skipped; continue moves on to the next item.
                    if (nagObEw.obraz.Contains("9") && !pozRow.Indeks.Trim().All(char.IsDigit)) continue;
                    if (!XSlKth.CzyIstnieje(pardokGrupa.indeksPozycjiSySlow?.Trim(), pozRow.Indeks?.Trim()))
                    {
                      XSlKth SpinkaKth = new XSlKth(pardokGrupa.indeksPozycjiSySlow?.Trim(), pozRow.Indeks?.Trim(), 'W', "", poleInfo.Left(35).Trim(), poleInfo.Left(35).Trim(), "", "", "", "", "", "", -1, -1, "", "", "", "", false, "", "", "", "", "", "IMPORT", DateTime.Now, this.upr.Login, DateTime.Now);
                      SpinkaKth.Dopisz();
                    }
                    break;
                  case "XSLANAL":
                    // Same digit rule as above; XSlAnal entries are also keyed by period, unlike
                    // XSlKth.
                    if (nagObEw.obraz.Contains("9") && !pozRow.Indeks.Trim().All(char.IsDigit)) continue;
                    if (!XSlAnal.CzyIstnieje(pardokGrupa.okresO.Value, pardokGrupa.indeksPozycjiSySlow?.Trim(), pozRow.Indeks.Trim()))
                    {
                      XSlAnal SpinkaAnal = new XSlAnal(pardokGrupa.okresO.Value, pardokGrupa.indeksPozycjiSySlow?.Trim(), pozRow.Indeks.Trim(), poleInfo.Left(35).Trim(), poleInfo.Left(120).Trim(), 0, null, 'R', "Z importu", false, "IMPORT", DateTime.Now, this.upr.Login, DateTime.Now);
                      SpinkaAnal.Dopisz();
                    }
                    break;
                  case "XSZLEC":
                  case "XFIRMACECHY":
                  case "EMTYPYASORT":
                  case "EMGRASORT":
                  case "EMROASORT":
                  case "XSTANKOSZ":
                  case "KPSLSYSPL":
                  case "XKOP":
                  case "XMPK":
                  case "KPSLMWYP":
                  case "KPSLKORG":
                  case "KPSLSTPR":
                  case "XZAKLADY":
                  case "EMPARROASORT":
                  case "EMMAGAZYNY":
                  case "XSLUS":
                    // These tables are accepted but get no new entries; any table name not listed
                    // throws and stops the run.
                    break;
                  default:
                    throw new Exception("Nieznana tabela w XNagObEw");
                }
              }
            }
          }

        }
        // After a full pass, mappings that still lack a register or a scheme for this period,
        // group and subgroup are reloaded.
        ds.XIDokObceRejestrySchematy.Clear();
        // pobiera wpisy, dla których nie wskazano rejestru lub schematu
        XIDokObceRejestrySchematy.DajPusteSyRejPusteSySchemWOkresieGrupaPodgrupa(pardokGrupa.okresO.Value, (char)pardokGrupa.grupaDokRodzSystemu,
                                                                                 (char)pardokGrupa.podgrupaNrSystemu, ds);
        if (ds.XIDokObceRejestrySchematy.Rows.Count > 0)
        {
          if (OknaDialogowe.QuestionSzablon("Są nowe dokumenty, dla których nie znaleziono wskazania rejestru lub schematu dekretacji. Bez tych informacji pełna dekretacja nie jest mozliwa. Czy chcesz uzupełnić teraz?", "Uwaga!", oknoRodzica) == DialogResult.Yes)
          {
            // After the mapping form closes the loop runs again, so rows that gained a register
            // now get their headers.
            FK_DokObce_Schematy(this.oknoRodzica, pardokGrupa, true);

          }
          else
          {
            // Declining ends the loop, and rows without a register stay without headers.
            czyPetlaOgolna = false;
          }
        }
        else
        {
          czyPetlaOgolna = false;
        }
      } // koniec od słowa poprzedzającego "while"

      // Headers are reloaded for the month; the leading "" makes the two values join as text
      // rather than being added as numbers.
      ds.XIDokNagDoD.Clear();
      string gdrNrSystemu = "" + pardokGrupa.grupaDokRodzSystemu.Value + pardokGrupa.podgrupaNrSystemu.Value;
      XIDokNagDoD.DajWszystkoRokMc(pardokGrupa.okresO, parrok, parmies, gdrNrSystemu, ds, true);
      if (ds.XIDokNagDoD.Count == 0)
      {
        // Nothing to post ends the method here, whether or not posting was requested.
        OknaDialogowe.AsteriskSzablon("Nie znaleziono nowych dokumentów możliwych do dekretacji", "Brak dokumentów", oknoRodzica);
        return;
      }
      if (!tylkoUzupelnijBezDekretacji)
      {
        // Posting runs only when the caller did not ask for completion alone.
        FK_DokObce_Dekretuj(this.oknoRodzica, pardokGrupa, parrok, parmies);
      }
    }
    // dla obcej grupy, uzupłenia tabele pomocniczne nazaly rejestry, schematy i obiekty pt spinki i ich wartosci
    void DopiszObiektyObce(XIDokObceGrupy pardokGrupa, DSDekretacjaObce ds)
    {
      // Only objects that name a dictionary and an Info field, and whose flag marks them as
      // another dictionary, get entries created.
      var obceObiektyRows = ds.XIDokObceObiekty
        .Where(x => x.SySlow != "" && x.NrPolaInfo != 0 && x.CzyJestSlownikiemInnymNiz)
        .ToArray();

      if (!obceObiektyRows.Any())
        return;

      var ewSlownikiDoPobrania = obceObiektyRows.Select(x => x.SySlow).Distinct().ToArray();

      if (!ewSlownikiDoPobrania.Any())
      {
        return;
      }

      var ewSlownikiDSRows = new DSXNagObEw();
      // Dictionary headers and XSlKth entries are loaded only for the needed dictionary codes,
      // while XSlAnal entries are loaded for the whole period.
      XNagObEw.DajWszystkoDlaSySlows(ewSlownikiDSRows, ewSlownikiDoPobrania);

      var slowKthDSRows = new DSXSlKth();
      XSlKth.DajWszystkoDlaSySlows(slowKthDSRows, ewSlownikiDoPobrania);

      // Existing entries are kept as (dictionary, code) pairs; Tuple compares by value, so
      // Contains finds matches, and each new entry is added so it is not inserted twice in the
      // same run.
      var xSlKthHashSet = new HashSet<Tuple<string, string>>();
      foreach (DSXSlKth.XSlKthRow item in slowKthDSRows.XSlKth)
        xSlKthHashSet.Add(new Tuple<string, string>(item.SySlow, item.SyKth));

      var slowAnalDSRows = new DSXSlAnal();
      XSlAnal.DajWszystko((int)pardokGrupa.okresO, slowAnalDSRows);
      var xSlAnalHashSet = new HashSet<Tuple<string, string>>();
      foreach (DSXSlAnal.XSlAnalRow item in slowAnalDSRows.XSlAnal)
        xSlAnalHashSet.Add(new Tuple<string, string>(item.SySlow, item.SyAnal));

      foreach (DSDekretacjaObce.XIDokObceObiektyRow ob in obceObiektyRows)
      {
        // szukam w Ew
        var xN = ewSlownikiDSRows.XNagObEw.FindBySySlow(ob.SySlow);

        // znajduję wszystkie "spinki"

        var spinki =
          ds.XIDokDoD.Cast<DataRow>()
              .Select(x => new { wartosc = x["Info" + ob.NrPolaInfo].ToString(), sySlow = ob.SySlow })
              .Where(x => x.wartosc.Trim() != "")
              .OrderBy(x => x.wartosc)
              .Select(x => x.wartosc)
              .Distinct();

        // The values are the distinct non-blank contents of the object's Info column across all
        // loaded rows; blankness is tested on the trimmed value, but the untrimmed value becomes
        // the code. For example "K1", "", "K1", "K2" give "K1" and "K2".
        foreach (string s in spinki)
        {
          // Each new entry is described by its Info field's description, cut to 35 characters for
          // the short name and 120 for the long one.
          var opisSpinki = "Z importu - " + ob.OpisPolaInfo;
          switch (xN.Tabela.ToUpper())
          {
            case "XSLANAL":
              if (!xSlAnalHashSet.Contains(new Tuple<string, string>(ob.SySlow, s)))
              {
                var nowaAnalityka = new XSlAnal(pardokGrupa.okresO.Value, ob.SySlow, s, opisSpinki.Left(35).Trim(),
                  opisSpinki.Left(120).Trim(), 0, null, 'R', "Z importu", false, "IMPORT",
                  DateTime.Now, this.upr.Login, DateTime.Now);
                nowaAnalityka.Dopisz();
                xSlAnalHashSet.Add(new Tuple<string, string>(nowaAnalityka.sySlow, nowaAnalityka.syAnal));
              }

              break;
            case "XSLKTH":
              if (!xSlKthHashSet.Contains(new Tuple<string, string>(ob.SySlow, s)))
              {
                XSlKth nowyKth = new XSlKth(ob.SySlow, s, 'W', "",
                  opisSpinki.Left(35).Trim(), opisSpinki.Left(35).Trim(),
                  "", "", "", "", "", "", -1, -1, "", "", "", "", false, "", "", "", "", "", "IMPORT", DateTime.Now, this.upr.Login, DateTime.Now);
                nowyKth.Dopisz();
                xSlKthHashSet.Add(new Tuple<string, string>(nowyKth.sySlow, nowyKth.syKth));
              }

              break;
            case "XSZLEC":
            case "XFIRMACECHY":
            case "EMTYPYASORT":
            case "EMGRASORT":
            case "EMROASORT":
            case "XSTANKOSZ":
            case "KPSLSYSPL":
            case "XKOP":
            case "XMPK":
            case "KPSLMWYP":
            case "KPSLKORG":
            case "KPSLSTPR":
            case "XZAKLADY":
            case "EMPARROASORT":
            case "EMMAGAZYNY":
            case "XSLUS":
              // These tables get no entries here; an unknown table name throws.
              break;
            default:
              throw new Exception("Nieznana tabela w XNagObEw");
          }

        }
      }
    }

    // metoda dostarczajaca nr dekretu pierwszej pozycji nastempnego dowodu
    private int DajNastNrDek(DSFKObslugaDowodu ds)
    {
      // Returns one more than the highest entry number among rows whose position is 1, or 1 when
      // there are none; for numbers 3 and 7 it returns 8.
      int iR = 1;
      // szuka maksymalnego nr dekretu dla pozycji pierwszej w juz istniejących dekretach
      foreach (var row in ds.FKDekrety.Rows)
      {
        var dRow = (DSFKObslugaDowodu.FKDekretyRow)row;
        if (dRow.NrPozycjiKs == 1)
          if (dRow.NrDekretu >= iR)
            iR = dRow.NrDekretu + 1;
      }
      return iR;
    }
    // wybiera rok i miesiąc obrachunkowy dla wpisu XIDokDod z pomocniczej tabeli dokumentów
    private RokMiesiac DajRokMiesiacObrachDlaXIDokDod(XIDokDoD xdod)
    {
      // Kind 'G' takes its period from the sale or receipt date, other kinds from the booking
      // date, both falling back to the issue date; a 'G' document with no sale date issued on 15
      // March 2024 gives year 2024, month 3.
      short rok = 0;
      short miesiac = 0;
      switch (xdod.rodzajDokumentow)
      {
        case 'G':
          if (xdod.dataSprzedazyWplywu.HasValue)
          {
            rok = (short)xdod.dataSprzedazyWplywu.Value.Year;
            miesiac = (short)xdod.dataSprzedazyWplywu.Value.Month;
          }
          else
          {
            rok = (short)xdod.dataWystawienia.Value.Year;
            miesiac = (short)xdod.dataWystawienia.Value.Month;
          }
          break;
        default:
          if (xdod.dataKsiegowa.HasValue)
          {
            rok = (short)xdod.dataKsiegowa.Value.Year;
            miesiac = (short)xdod.dataKsiegowa.Value.Month;
          }
          else
          {
            rok = (short)xdod.dataWystawienia.Value.Year;
            miesiac = (short)xdod.dataWystawienia.Value.Month;
          }
          break;
      }

      // The issue date must be set when the chosen date is missing, because reading Value on an
      // empty nullable throws.
      return new RokMiesiac(rok, miesiac);
    }
  }
}
