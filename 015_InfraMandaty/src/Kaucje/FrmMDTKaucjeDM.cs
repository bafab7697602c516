/*
 * Edits one MDTKaucje in a two-column table of labels and controls, filled from the object's
 * fields in the order they are created. OK checks the protocol number, its uniqueness, the four
 * amounts and the debtor symbol. Only when all of these pass does it copy every value back into
 * the same object and close with OK. Saving is left to the caller, and Cancel leaves the object
 * unchanged.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infra.Standardy;

namespace Infra.Mandaty
{
  /// <summary>
  /// Dopisanie lub zmiana kaucji: pola kaucji; OK przepisuje je do obiektu (numer protokołu wymagany,
  /// przy dopisaniu nie może się powtarzać).
  /// </summary>
  public class FrmMDTKaucjeDM : Form
  {
    private MDTKaucje k;
    private bool nowa;
    private TableLayoutPanel tab = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
    private TextBox txtNumerProtokolu, txtDecyzja, txtDecyzjaZ, txtDokumentWplaty, txtWB, txtKwota, txtKwotaPrzeksiegowania, txtKwotaPrzeksiegowaniaZ, txtKwotaPrzeksiegowaniaN, txtDluznik, txtUwagi;
    private DateTimePicker dtpDataWplaty, dtpDataPrzeksiegowania, dtpDataPrzeksiegowaniaZ, dtpDataPrzeksiegowaniaN;
    private Button btnOK = new Button { Name = "btnOK", Text = "&OK" };
    private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel };

    public FrmMDTKaucjeDM(MDTKaucje k, bool nowa)
    {
      this.k = k;
      this.nowa = nowa;
      Text = nowa ? "Kaucje - dopisywanie" : "Kaucje - zmiana";
      Size = new Size(480, 560);
      StartPosition = FormStartPosition.CenterParent;
      // Labels get a fixed 190 pixels and the inputs take the rest of the width.
      tab.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 190));
      tab.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
      // Each helper adds a label and then a control to the two-column table, so the order of these
      // calls sets the row order.
      txtNumerProtokolu = Tekst("txtNumerProtokolu", "Numer protokołu", k.numerProtokolu);
      txtDecyzja = Tekst("txtDecyzja", "Decyzja", k.decyzja);
      txtDecyzjaZ = Tekst("txtDecyzjaZ", "Decyzja Z", k.decyzjaZ);
      dtpDataWplaty = Data("dtpDataWplaty", "Data wpłaty", k.dataWplaty);
      txtDokumentWplaty = Tekst("txtDokumentWplaty", "Dokument wpłaty", k.dokumentWplaty);
      txtWB = Tekst("txtWB", "WB", k.wB);
      // Amounts are shown with the current culture's separator, for example 12.5 as '12,50' under
      // Polish settings, and Kwota reads that back by turning the comma into a dot.
      txtKwota = Tekst("txtKwota", "Kwota", Kwota(k.kwota));
      dtpDataPrzeksiegowania = Data("dtpDataPrzeksiegowania", "Data przeksięgowania", k.dataPrzeksiegowania);
      txtKwotaPrzeksiegowania = Tekst("txtKwotaPrzeksiegowania", "Kwota przeksięgowania", Kwota(k.kwotaPrzeksiegowania));
      dtpDataPrzeksiegowaniaZ = Data("dtpDataPrzeksiegowaniaZ", "Data przeksięgowania Z", k.dataPrzeksiegowaniaZ);
      txtKwotaPrzeksiegowaniaZ = Tekst("txtKwotaPrzeksiegowaniaZ", "Kwota przeksięgowania Z", Kwota(k.kwotaPrzeksiegowaniaZ));
      dtpDataPrzeksiegowaniaN = Data("dtpDataPrzeksiegowaniaN", "Data przeksięgowania N", k.dataPrzeksiegowaniaN);
      txtKwotaPrzeksiegowaniaN = Tekst("txtKwotaPrzeksiegowaniaN", "Kwota przeksięgowania N", Kwota(k.kwotaPrzeksiegowaniaN));
      txtDluznik = Tekst("txtDluznik", "Dłużnik (symbol)", k.dluznik == null ? "" : k.dluznik.ToString());
      txtUwagi = Tekst("txtUwagi", "Uwagi", k.uwagi);
      FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
      przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
      Controls.Add(tab);
      Controls.Add(przyciski);
      // btnOK has no DialogResult, so Enter runs the checks and the form closes only when
      // btnOK_Click sets OK.
      AcceptButton = btnOK;
      CancelButton = btnAnuluj;
      btnOK.Click += btnOK_Click;
    }

    private static string Kwota(decimal? d) { return d == null ? "" : d.Value.ToString("0.00"); }

    private void Etykieta(string opis) { tab.Controls.Add(new Label { Text = opis, AutoSize = true, Anchor = AnchorStyles.Left }); }

    private TextBox Tekst(string nazwa, string opis, string wartosc)
    {
      Etykieta(opis);
      TextBox t = new TextBox { Name = nazwa, Text = wartosc ?? "", Dock = DockStyle.Fill };
      tab.Controls.Add(t);
      return t;
    }

    private DateTimePicker Data(string nazwa, string opis, DateTime? wartosc)
    {
      Etykieta(opis);
      DateTimePicker d = new DateTimePicker { Name = nazwa, Format = DateTimePickerFormat.Short, ShowCheckBox = true, Dock = DockStyle.Fill };
      // A missing date is shown unticked; today's date only fills the picker.
      d.Value = wartosc ?? DateTime.Today;
      d.Checked = wartosc != null;
      tab.Controls.Add(d);
      return d;
    }

    /// <summary>
    /// An unticked picker gives null, and the time of day is dropped.
    /// </summary>
    private static DateTime? Data(DateTimePicker d) { return d.Checked ? d.Value.Date : (DateTime?)null; }

    /// <summary>
    /// Returns true with null for an empty box. '12,5' becomes '12.5' and parses as 12.5 under
    /// invariant rules; text that still fails shows a message, moves focus to the box and returns
    /// false.
    /// </summary>
    private bool Kwota(TextBox t, out decimal? wynik)
    {
      wynik = null;
      string s = t.Text.Trim().Replace(',', '.');
      if (s == "")
        return true;
      decimal d;
      if (!decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
      {
        OknaDialogowe.ErrorSzablon("Niepoprawna kwota: " + t.Text, "Błąd", this);
        t.Focus();
        return false;
      }
      wynik = d;
      return true;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      string numer = txtNumerProtokolu.Text.Trim();
      if (numer == "")
      {
        OknaDialogowe.ErrorSzablon("Proszę podać numer protokołu", "Błąd", this);
        return;
      }
      // An edit that keeps its number skips the lookup, so the deposit is not reported as clashing
      // with itself.
      if ((nowa || numer != k.numerProtokolu) && MDTKaucje.CzyIstnieje(numer))
      {
        OknaDialogowe.ErrorSzablon("Kaucja o numerze protokołu " + numer + " już istnieje", "Błąd", this);
        return;
      }
      decimal? kwota, kwotaP, kwotaPZ, kwotaPN;
      // The || chain stops at the first bad amount, so only one message appears.
      if (!Kwota(txtKwota, out kwota) || !Kwota(txtKwotaPrzeksiegowania, out kwotaP) || !Kwota(txtKwotaPrzeksiegowaniaZ, out kwotaPZ) || !Kwota(txtKwotaPrzeksiegowaniaN, out kwotaPN))
        return;
      int dl;
      int? dluznik = null;
      if (txtDluznik.Text.Trim() != "")
      {
        // A non-numeric entry and an unknown symbol give the same message; an empty box means no
        // debtor.
        if (!int.TryParse(txtDluznik.Text.Trim(), out dl) || MDTDluznicy.DajObiekt(dl) == null)
        {
          OknaDialogowe.ErrorSzablon("Nie ma dłużnika o symbolu " + txtDluznik.Text, "Błąd", this);
          return;
        }
        dluznik = dl;
      }
      // Nothing is written to k before this point, so any failed check leaves the object as it
      // was.
      k.numerProtokolu = numer;
      k.decyzja = txtDecyzja.Text.Trim();
      k.decyzjaZ = txtDecyzjaZ.Text.Trim();
      k.dataWplaty = Data(dtpDataWplaty);
      k.dokumentWplaty = txtDokumentWplaty.Text.Trim();
      k.wB = txtWB.Text.Trim();
      k.kwota = kwota;
      k.dataPrzeksiegowania = Data(dtpDataPrzeksiegowania);
      k.kwotaPrzeksiegowania = kwotaP;
      k.dataPrzeksiegowaniaZ = Data(dtpDataPrzeksiegowaniaZ);
      k.kwotaPrzeksiegowaniaZ = kwotaPZ;
      k.dataPrzeksiegowaniaN = Data(dtpDataPrzeksiegowaniaN);
      k.kwotaPrzeksiegowaniaN = kwotaPN;
      k.dluznik = dluznik;
      k.uwagi = txtUwagi.Text.Trim();
      DialogResult = DialogResult.OK;
    }
  }
}
