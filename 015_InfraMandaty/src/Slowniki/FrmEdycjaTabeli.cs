/*
 * Generic modal editor for the rows of one table that belong to a single owner value, numbered by
 * Lp within that owner. Wczytaj loads the owner's rows into a DataTable bound to the grid. Zapisz
 * walks the row states, writes deletes, inserts and updates inside a transaction, then calls
 * Wczytaj again so the grid shows what is stored. Subclasses turn on selection mode by showing
 * btnOK and read the chosen row through Biezacy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Standardy;

namespace Infra.Mandaty
{
  /// <summary>
  /// Okno wierszy tabeli należących do jednego właściciela (kolumna klucza właściciela = wartość): wiersze edytuje się
  /// w siatce (kolejne Lp nadaje okno), "Zapisz" zapisuje dopisane, zmienione i usunięte; w trybie wyboru "OK" zwraca wiersz.
  /// </summary>
  public class FrmEdycjaTabeli : Form
  {
    private DostepBd baza;
    private string tabela, kolumnaWlasciciela;
    private object wlasciciel;
    private DbType typWlasciciela;
    protected DataTable dane;
    protected DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, AllowUserToAddRows = true, AllowUserToDeleteRows = true };
    protected Button btnOK = new Button { Name = "btnOK", Text = "&OK", Visible = false };
    protected Button btnZapisz = new Button { Name = "btnZapisz", Text = "&Zapisz" };
    protected Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

    public FrmEdycjaTabeli(DostepBd baza, string tytul, string tabela, string kolumnaWlasciciela, object wlasciciel, DbType typWlasciciela, bool edycja)
    {
      this.baza = baza;
      this.tabela = tabela;
      this.kolumnaWlasciciela = kolumnaWlasciciela;
      this.wlasciciel = wlasciciel;
      this.typWlasciciela = typWlasciciela;
      Text = tytul;
      Size = new Size(700, 400);
      StartPosition = FormStartPosition.CenterParent;
      FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
      przyciski.Controls.AddRange(new Control[] { btnZamknij, btnZapisz, btnOK });
      Controls.Add(grid);
      Controls.Add(przyciski);
      CancelButton = btnZamknij;
      grid.ReadOnly = !edycja;
      // Without edit rights the grid is read-only, rows cannot be added or deleted, and Zapisz is
      // disabled.
      grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = btnZapisz.Enabled = edycja;
      btnZapisz.Click += (s, e) => Zapisz();
      // OK closes the dialog only when a real row is current; on the empty new-row placeholder the
      // click does nothing.
      btnOK.Click += (s, e) => { if (grid.CurrentRow != null && !grid.CurrentRow.IsNewRow) DialogResult = DialogResult.OK; };
      Load += (s, e) => Wczytaj();
    }

    private object[] Klucz(object lp) { return new object[] { wlasciciel, typWlasciciela, 0, lp, DbType.Int32, 4 }; }

    protected void Wczytaj()
    {
      dane = baza.PolDajDT_DA("select * from " + tabela + " where " + kolumnaWlasciciela + "=@0 order by Lp", wlasciciel, typWlasciciela, 0);
      // The owner column is hidden and cannot be typed, so rows the user adds get the owner value
      // from this default.
      dane.Columns[kolumnaWlasciciela].DefaultValue = wlasciciel;
      grid.DataSource = dane;
      grid.Columns[kolumnaWlasciciela].Visible = false;
      // Lp is assigned by Zapisz, not typed by the user.
      grid.Columns["Lp"].ReadOnly = true;
    }

    /// <summary>Bieżący wiersz (w trybie wyboru - wybrany).</summary>
    protected DataRow Biezacy { get { return grid.CurrentRow == null || grid.CurrentRow.IsNewRow ? null : ((DataRowView)grid.CurrentRow.DataBoundItem).Row; } }

    private void Zapisz()
    {
      // Commits the cell being edited so its value reaches the DataTable before row states are
      // read.
      grid.EndEdit();
      List<string> kolumny = dane.Columns.Cast<DataColumn>().Select(c => c.ColumnName).Where(c => c != kolumnaWlasciciela && c != "Lp").ToList();
      // The next Lp is one above the highest existing Lp. RowState is tested first because reading
      // a deleted row's current values throws, and new rows have no Lp yet. Example: kept rows
      // with Lp 1, 2 and 5 plus two added rows give the added rows 6 and 7; with no numbered rows,
      // numbering starts at 1.
      int lp = dane.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && !r.IsNull("Lp")).Select(r => Convert.ToInt32(r["Lp"])).DefaultIfEmpty(0).Max();
      baza.OtworzPolaczenie();
      bool trans = baza.OtworzTransakcje();
      try
      {
        foreach (DataRow r in dane.Rows)
        {
          // A deleted row keeps only its original values, so its key is read from
          // DataRowVersion.Original.
          if (r.RowState == DataRowState.Deleted)
            baza.PolBezW("delete from " + tabela + " where " + kolumnaWlasciciela + "=@0 and Lp=@1", Klucz(r["Lp", DataRowVersion.Original]));
          else if (r.RowState == DataRowState.Added || r.RowState == DataRowState.Modified)
          {
            if (r.RowState == DataRowState.Added)
              r["Lp"] = ++lp;
            List<object> p = new List<object>(Klucz(r["Lp"]));
            // Each column adds one value, DbType, size triple in the same order as kolumny, so
            // column i becomes parameter @(i+2).
            foreach (string k in kolumny)
              p.AddRange(new object[] { r[k], Typ(dane.Columns[k].DataType), 0 });
            string wartosci = string.Join(", ", kolumny.Select((k, i) => "@" + (i + 2)));
            if (r.RowState == DataRowState.Added)
              baza.PolBezW("insert into " + tabela + " (" + kolumnaWlasciciela + ", Lp" + (kolumny.Count > 0 ? ", " + string.Join(", ", kolumny) : "") + ") values (@0, @1" + (kolumny.Count > 0 ? ", " + wartosci : "") + ")", p.ToArray());
            else
              baza.PolBezW("update " + tabela + " set " + string.Join(", ", kolumny.Select((k, i) => k + "=@" + (i + 2))) + " where " + kolumnaWlasciciela + "=@0 and Lp=@1", p.ToArray());
          }
        }
        // The transaction is closed here only when OtworzTransakcje returned true. It gets true
        // after every statement has run and false in the catch.
        if (trans)
          baza.ZamknijTransakcje(true);
        // AcceptChanges runs only after all statements succeed, so the row states still show the
        // edits if a statement throws.
        dane.AcceptChanges();
      }
      catch (Exception ex)
      {
        if (trans)
          baza.ZamknijTransakcje(false);
        OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
      }
      finally
      {
        baza.ZamknijPolaczenie();
      }
      // Runs after both success and failure and replaces the DataTable, so edits that failed to
      // save are dropped from the grid.
      Wczytaj();
    }

    /// <summary>
    /// Maps a column's CLR type to a parameter DbType. int, decimal, DateTime and bool have their
    /// own mapping; every other type, such as string or long, is sent as AnsiString.
    /// </summary>
    private static DbType Typ(Type t)
    {
      if (t == typeof(int)) return DbType.Int32;
      if (t == typeof(decimal)) return DbType.Decimal;
      if (t == typeof(DateTime)) return DbType.DateTime;
      if (t == typeof(bool)) return DbType.Boolean;
      return DbType.AnsiString;
    }
  }
}
