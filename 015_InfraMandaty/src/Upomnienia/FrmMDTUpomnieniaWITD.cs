/*
 * Lists WITD reminders in a grid filtered by the combo box: not cancelled, not delivered, or
 * cancelled. Buttons are enabled by view and permission. Adding and editing go through
 * FrmMDTUpomnieniaWITDDM and then reload the grid. Deleting removes linked payment details,
 * interest rows, the reminder and its stored document in one transaction. Printing either previews
 * the selected reminders or opens an editable document per reminder, depending on a global
 * parameter checked by CzyEdytowalne, which also sets up the document store and must run before
 * any Dokumenty call. GetData keeps the current row across reloads by reminder number.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Automaty;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;
using ObInfDOK;

namespace Infra.Mandaty
{
  /// <summary>
  /// Słownik upomnień WITD: upomnienia nieanulowane, niedoręczone albo anulowane; dopisanie, zmiana, usunięcie
  /// (z należnościami, odsetkami i zapamiętanym dokumentem) i wydruk zaznaczonych (wg wzorca UPWITD, gdy edytowalne
  /// upomnienia są włączone).
  /// </summary>
  public class FrmMDTUpomnieniaWITD : Form
  {
    private CntrlMDTUpomnieniaWITD cntrl;
    private Uprawnienia upr;
    private XOkresy okres;
    /// <summary>
    /// Holds both the active and the cancelled tables; GetData clears and refills one of them on
    /// every reload.
    /// </summary>
    private DSUpomnieniaWITD ds = new DSUpomnieniaWITD();
    private ComboBox cmbKtore = new ComboBox { Name = "cmbKtore", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
    /// <summary>
    /// Full-row, single selection so Biezacy always refers to one reminder.
    /// </summary>
    private DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
    private Button btnDopisz = new Button { Name = "btnDopisz", Text = "&Dopisz" };
    private Button btnZmien = new Button { Name = "btnZmien", Text = "&Zmień" };
    private Button btnUsun = new Button { Name = "btnUsun", Text = "&Usuń" };
    private Button btnDrukuj = new Button { Name = "btnDrukuj", Text = "D&rukuj" };
    private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

    public FrmMDTUpomnieniaWITD(CntrlMDTUpomnieniaWITD cntrl, Uprawnienia upr, XOkresy okres)
    {
      this.cntrl = cntrl;
      this.upr = upr;
      this.okres = okres;
      Text = "Upomnienia WITD";
      Size = new Size(900, 550);
      StartPosition = FormStartPosition.CenterParent;
      cmbKtore.Items.AddRange(new object[] { "Wszystkie nieanulowane", "Niedostarczone", "Anulowane" });
      FlowLayoutPanel gora = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
      gora.Controls.Add(cmbKtore);
      FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
      przyciski.Controls.AddRange(new Control[] { btnZamknij, btnDrukuj, btnUsun, btnZmien, btnDopisz });
      Controls.Add(grid);
      Controls.Add(gora);
      Controls.Add(przyciski);
      CancelButton = btnZamknij;
      // Every change of view reloads the grid.
      cmbKtore.SelectedIndexChanged += (s, e) => GetData();
      btnDopisz.Click += btnDopisz_Click;
      btnZmien.Click += btnZmien_Click;
      btnUsun.Click += btnUsun_Click;
      btnDrukuj.Click += btnDrukuj_Click;
      // Setting index 0 fires SelectedIndexChanged, which performs the first GetData.
      Load += (s, e) => { cmbKtore.SelectedIndex = 0; CntrlXOkresy.ExtendForm(this, okres, false); };
    }

    private void GetData()
    {
      // The current number is read before clearing, because clearing the tables drops the grid's
      // current row.
      string biezacy = Biezacy();
      ds.MDTUpomnieniaWITD.Clear();
      ds.MDTUpomnieniaAnulowaneWITD.Clear();
      // Index 2 is the cancelled view, which uses a different table.
      bool anulowane = cmbKtore.SelectedIndex == 2;
      if (cmbKtore.SelectedIndex == 0)
        MDTUpomnieniaWITD.DajWszystkoPlusKolumnaDruk(ds);
      else if (cmbKtore.SelectedIndex == 1)
        MDTUpomnieniaWITD.DajWszystkoNiedostarczonePlusKolumnaDruk(ds);
      else
        MDTUpomnieniaAnulowaneWITD.DajWszystko(ds);
      grid.DataSource = anulowane ? (DataTable)ds.MDTUpomnieniaAnulowaneWITD : ds.MDTUpomnieniaWITD;
      foreach (DataGridViewColumn k in grid.Columns)
        k.ReadOnly = k.Name != "Druk";
      // Adding, editing and printing are off in the cancelled view, while deleting depends only on
      // permission.
      btnDopisz.Enabled = !anulowane && upr.CzyUprawniony("MDT", "SLOW", "UPOMNIENIAWITD", "NOWY");
      btnZmien.Enabled = !anulowane && upr.CzyUprawniony("MDT", "SLOW", "UPOMNIENIAWITD", "ZMIANA");
      btnUsun.Enabled = upr.CzyUprawniony("MDT", "SLOW", "UPOMNIENIAWITD", "USUN");
      btnDrukuj.Enabled = !anulowane && upr.CzyUprawniony("MDT", "SLOW", "UPOMNIENIAWITD", "DRUK");
      UstawNaWierszu(biezacy);
    }

    private string Biezacy()
    {
      // Returns null when the grid has no current row; the callers treat null as nothing selected.
      return grid.CurrentRow == null ? null : ((DataRowView)grid.CurrentRow.DataBoundItem)["NrUpomnienia"].ToString();
    }

    private void UstawNaWierszu(string nrUpomnienia)
    {
      // A null number leaves the current cell unchanged; if several rows match, the last one wins.
      foreach (DataGridViewRow r in grid.Rows)
        if (nrUpomnienia != null && r.Cells["NrUpomnienia"].Value.ToString() == nrUpomnienia)
          grid.CurrentCell = r.Cells["NrUpomnienia"];
    }

    private void btnDopisz_Click(object sender, EventArgs e)
    {
      using (FrmMDTUpomnieniaWITDDM frm = new FrmMDTUpomnieniaWITDDM(cntrl, upr, okres))
      {
        if (frm.Dopisz(this) != DialogResult.OK)
          return;
        // GetData restores the old row first, then the new reminder is made current.
        GetData();
        UstawNaWierszu(frm.wartosc.nrUpomnienia);
      }
    }

    private void btnZmien_Click(object sender, EventArgs e)
    {
      string nr = Biezacy();
      if (nr == null)
      {
        InfraToastNotifier.Ostrzezenie("Nie zaznaczono pozycji", "");
        return;
      }
      using (FrmMDTUpomnieniaWITDDM frm = new FrmMDTUpomnieniaWITDDM(cntrl, upr, okres))
        frm.Modyfikuj(MDTUpomnieniaWITD.DajObiekt(nr), this);
      GetData();
    }

    private void btnUsun_Click(object sender, EventArgs e)
    {
      string nr = Biezacy();
      if (nr == null)
      {
        InfraToastNotifier.Ostrzezenie("Nie zaznaczono pozycji", "");
        return;
      }
      // Nothing is opened or deleted unless the user confirms.
      if (OknaDialogowe.Usunac(this) != DialogResult.Yes)
        return;
      Infra.Bazy.DostepBd baza = upr.DajDostepBd();
      baza.OtworzPolaczenie();
      bool trans = baza.OtworzTransakcje();
      try
      {
        // Cancelled reminders are deleted directly, without the payment and interest cleanup
        // below.
        if (cmbKtore.SelectedIndex == 2)
          MDTUpomnieniaAnulowaneWITD.DajObiekt(nr).Usun();
        else
        {
          MDTUpomnieniaWITD obiekt = MDTUpomnieniaWITD.DajObiekt(nr);
          foreach (DataRow r in MDTWplatySzczegolyWITD.DajWplatySzczegolyDlaUpomnienia(nr).Rows)
          {
            MDTWplatySzczegolyWITD szczegol = MDTWplatySzczegolyWITD.DataRow2MDTWplatySzczegolyWITD(r);
            // Each linked payment detail with a nonzero amount needs its own confirmation; a zero
            // amount is deleted without asking.
            if (szczegol.naleznosc != 0 && OknaDialogowe.QuestionSzablon(String.Format("Istnieje wpłata powiązane z tym upomnieniem: wpłata numer {0}. Jeżeli usuniesz upomnienie, konieczna będzie korekta wpłaty. Czy kontynuować?", szczegol.nrWplaty)) != DialogResult.Yes)
            {
              // Declining rolls back everything deleted so far; the return still runs the finally
              // block, but the grid is not reloaded.
              if (trans)
                baza.ZamknijTransakcje(false);
              return;
            }
            szczegol.Usun();
          }
          // The interest rows and payment details are removed before the reminder itself.
          MDTUpomnieniaOdsetkiWITD.Usun(obiekt);
          obiekt.Usun();
        }
        // Runs inside the transaction, so an exception while deleting the document rolls back the
        // database deletes as well.
        UsunDokument(nr);
        if (trans)
          baza.ZamknijTransakcje(true);
      }
      catch (Exception ex)
      {
        if (trans)
          baza.ZamknijTransakcje(false);
        OknaDialogowe.UsuniecieNiePowiodloSie(this, ex);
      }
      finally
      {
        baza.ZamknijPolaczenie();
      }
      // Reloads after both success and failure, so the grid always shows what is in the database.
      GetData();
    }

    /// <summary>Id zapamiętanego dokumentu upomnienia: numer z '/', '.' i '\' zamienionymi na '_', z końcówką "_WITD".</summary>
    private static string IdDokumentu(string nrUpomnienia)
    {
      // For example "UP/5.1" becomes "UP_5_1_WITD".
      return nrUpomnienia.Replace("/", "_").Replace(".", "_").Replace("\\", "_") + "_WITD";
    }

    /// <summary>
    /// Returns true only when the global parameter equals bool.TrueString. Only then does it
    /// configure the document library's environment and its MDT/UPOM category and type, which the
    /// Dokumenty calls rely on.
    /// </summary>
    private bool CzyEdytowalne()
    {
      if (MDTParGlob.DajWartoscParametru("01MagicWord", bool.FalseString) != bool.TrueString)
        return false;
      ObInfDOK.Start.UstawSrodowisko(XParGlob.DajObiekt(okres.okresO, "10ConStr").tekstParam, Application.StartupPath);
      Dokumenty.SetKategoria("MDT");
      Dokumenty.SetTyp("UPOM");
      return true;
    }

    private void UsunDokument(string nrUpomnienia)
    {
      // The && order matters: Dokumenty is used only after CzyEdytowalne has configured it, and
      // the document is deleted only if it exists.
      if (CzyEdytowalne() && Dokumenty.DajDokument("MDT", "UPOM", IdDokumentu(nrUpomnienia)) != "")
        Dokumenty.UsunDokument(IdDokumentu(nrUpomnienia));
    }

    private void btnDrukuj_Click(object sender, EventArgs e)
    {
      // Commits a pending checkbox edit so the Druk value just ticked is visible in the table.
      grid.EndEdit();
      // Only the active table has the Druk column, which is why printing is disabled in the
      // cancelled view.
      var zaznaczone = ds.MDTUpomnieniaWITD.Where(r => !r.IsDrukNull() && r.Druk).Select(r => r.NrUpomnienia).ToList();
      if (zaznaczone.Count == 0)
      {
        InfraToastNotifier.Informacja("Nie zaznaczono upomnień do wydruku", "");
        return;
      }
      if (!CzyEdytowalne())
      {
        // Without editable documents, the data of all selected reminders is collected into a fresh
        // dataset and shown in one preview.
        DSUpomnieniaWITD dsWydruk = new DSUpomnieniaWITD();
        foreach (string nr in zaznaczone)
          MDTUpomnieniaWITD.DajPojedynczeUpomnienieWydruk(dsWydruk, nr, okres);
        using (FrmPodgladWydruku frm = new FrmPodgladWydruku("Upomnienia WITD", dsWydruk.MDTUpomnieniaWITD))
          frm.ShowDialog(this);
        return;
      }
      foreach (string nr in zaznaczone)
      {
        string id = IdDokumentu(nr);
        // A previously saved document for this reminder takes priority over the UPWITD template.
        string sciezka = Dokumenty.DajDokument("MDT", "UPOM", id);
        if (sciezka == "")
          sciezka = Wzorce.DajDokument("MDT", "UPOM", "UPWITD");
        if (sciezka == "")
        {
          OknaDialogowe.AsteriskSzablon("Brak wzorca dla wybranego dokumentu. Proszę utworzyć wzorzec.", "Brak wzorca", this);
          // Stops the whole loop, so reminders after this one are not printed.
          return;
        }
        using (Druk fr = new Druk(sciezka))
        {
          cntrl.GenerujZnacznikiUpomnienie(fr, MDTUpomnieniaWITD.DajObiekt(nr));
          // These are static settings, so they are set again before each document is shown.
          Druk.WyborDrukarki = true;
          Druk.PokazDokument = true;
          Druk.Zapamietaj = true;
          Druk.PozwolNaWyjscieBezZapamietania = true;
          Druk.TylkoOdczyt = false;
          Druk.ZapamietajDokumentJako = id;
          // Any result other than Ignore saves the document under the reminder's id, so the next
          // print opens the saved copy.
          if (fr.ShowDialog(this) != DialogResult.Ignore)
            Dokumenty.ZapiszDokument(id, fr.NazwaDokumentyDoZapisuNaDysk);
        }
      }
    }
  }
}
