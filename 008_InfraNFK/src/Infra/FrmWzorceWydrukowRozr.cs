/*
 * Shows print templates for settlements in a tree grid and lets the user add, change, copy, delete
 * or pick one. The tree nests three tables of the typed dataset ds: kinds, then templates, then
 * their lines. The constructor checks a permission. Load sets the allowed kinds and the caption,
 * then fills ds through cntrl. Each grid in the tree raises SetupColumns, which styles its columns
 * and hooks the click, draw and selection handlers. The selected row drives the status labels and
 * which buttons are enabled. Every edit goes through a dialog and a cntrl call, then reloads ds
 * and selects the affected template by kind and symbol.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;
using Infra.Standardy;
using Infra.Typy;

namespace Infra
{
  namespace NFK
  {
    namespace ZarzadzanieRaportami
    {
      /// <summary>
      /// Hosted either as its own window or embedded. Load checks TopLevel to decide whether to
      /// attach the period extender.
      /// </summary>
      public class FrmWzorceWydrukowRozr : Form
      {
        private CntrlZarzadzanieRaportami cntrl;
        /// <summary>
        /// Used for the permission check in the constructor and to turn user codes into
        /// descriptions in the status bar.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// Passed to every cntrl call and child dialog that reads or writes templates, so the list
        /// and the edits use the same data scope.
        /// </summary>
        private bool daneOperatora;
        private const string NazwaKolumnyLP = "CustGridLp";

        /// <summary>
        /// Used to fill the caption placeholders, for CntrlXOkresy.ExtendForm, and passed on to
        /// every child dialog.
        /// </summary>
        private XOkresy okres;

        private IContainer components;
        private ToolStripContainer toolStripContainer1;
        private StatusStrip statusStrip;
        private ToolStrip toolStrip1;
        private ToolStripButton btnRozwin;
        private ToolStripButton btnZwin;
        private ToolStripButton btnOdswiez;
        private Button btnUsun;
        private Button btnZmien;
        private Button btnDopisz;
        private Button btnKopia;
        private Button btnOK;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel lblOperDataCzas;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel lblOperZalDataCzasZal;
        private BindingSource bds;
        /// <summary>
        /// Each nested level appears as its own grid. _AktywnyGrid and _PoziomGrida tell which
        /// level holds the focus.
        /// </summary>
        private C1FlexDataTree flexTree;
        private FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// Shared by bds (top level), the tree's child grids and OdswiezDane, which clears and
        /// refills it in place.
        /// </summary>
        private DSWzorceWydrukowRozr ds;

        /// <summary>
        /// InitializeComponent runs before the permission check, so without rights the caller gets
        /// BrakUprawnienException after the controls are built and no form is returned.
        /// </summary>
        public FrmWzorceWydrukowRozr(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, bool daneOperatora, XOkresy okres)
        {
          InitializeComponent();
          this.okres=okres;
          if (!upr.CzyUprawniony("FK", "ZARZADZRAPORTAMI", "ROZRACH"))
          {
            throw new BrakUprawnienException();
          }
          this.upr = upr;
          this.cntrl = cntrl;
          this.daneOperatora = daneOperatora;
        }

        /// <summary>
        /// Codes of settlement kinds the form works with. If still null at Load, it becomes every
        /// code from cntrl. The add and edit dialogs only offer kinds whose code is in this array.
        /// </summary>
        public string[] DostepneRodzajeRozr
        {
          get;
          set;
        }

        /// <summary>
        /// The getter resolves the selected template row, or the parent of a selected line, to a
        /// full object by asking cntrl with its symbol and kind. It returns null when a kind row or
        /// nothing is selected. The setter ignores null and otherwise selects the row matching the
        /// value's kind and symbol.
        /// </summary>
        public FKRozrachunkiWzorce WybranyWzorzecWydruku
        {
          get
          {
            FKRozrachunkiWzorce wzorzec = null;
            DSWzorceWydrukowRozr.FKRozrachunkiWzorceRow wzorzecInfralog = WybranyWzorzec;
            if(wzorzecInfralog != null)
            {
              wzorzec = cntrl.DajWzorzecWydrukowRozr(wzorzecInfralog.WzrRozrSymb, wzorzecInfralog.WzrRozrRodz, daneOperatora);
            }
            return wzorzec;
          }
          set
          {
            if (value != null)
            {
              ZaznaczWzorzec(value.wzrRozrRodz, value.wzrRozrSymb);
            }
          }
        }

        /// <summary>
        /// Picker mode. The OK button is hidden by default in the designer, so the form only offers
        /// a choice when this is set to true.
        /// </summary>
        public bool PozwolNaWybor
        {
          get
          {
            return btnOK.Visible;
          }
          set
          {
            btnOK.Visible = value;
          }
        }

        /// <summary>
        /// The getter reads only btnDopisz, while the setter shows or hides all four editing
        /// buttons together.
        /// </summary>
        public bool PozwolNaObsluge
        {
          get
          {
            return btnDopisz.Visible;
          }
          set
          {
            btnDopisz.Visible = value;
            btnZmien.Visible = value;
            btnUsun.Visible = value;
            btnKopia.Visible = value;
          }
        }

        public bool DaneOperatora
        {
          get
          {
            return daneOperatora;
          }
        }

        /// <summary>
        /// Clearing first drops every row, including the current selection, so callers that want a
        /// row selected must call ZaznaczWzorzec after this.
        /// </summary>
        private void OdswiezDane()
        {
          ds.Clear();
          cntrl.DajWzorceWydrukowRozr(ds, daneOperatora, DostepneRodzajeRozr);
          RozwinGrid();
        }

        /// <summary>
        /// The name must be the full manifest resource name, namespace prefix included, as in the
        /// call that sets the description column icon.
        /// </summary>
        private Bitmap DajObrazekZZasobow(string strName)
        {
          return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream(strName));
        }

        private void RozwinGrid()
        {
          flexTree.ExpandAll(2);
        }

        private void ZwinGrid()
        {
          flexTree.CollapseAll();
        }

        /// <summary>
        /// At level 1 the selected row is itself a template. At level 2 it is a template line, so
        /// its parent template is returned. Any other level gives null. For example, with a line of
        /// template A selected, btnZmien edits A.
        /// </summary>
        private DSWzorceWydrukowRozr.FKRozrachunkiWzorceRow WybranyWzorzec
        {
          get
          {
            DSWzorceWydrukowRozr.FKRozrachunkiWzorceRow wzorzec = null;
            var flex = flexTree._AktywnyGrid;
            if (flex._PoziomGrida == 1)
            {
              wzorzec = flex._SelectedRow() as DSWzorceWydrukowRozr.FKRozrachunkiWzorceRow;
            }
            else if (flex._PoziomGrida == 2)
            {
              DSWzorceWydrukowRozr.FKRozrachunkiWzorceSzablonyRow szablon = flex._SelectedRow() as DSWzorceWydrukowRozr.FKRozrachunkiWzorceSzablonyRow;
              if (szablon != null)
              {
                wzorzec = szablon.FKRozrachunkiWzorceRowParent;
              }
            }
            return wzorzec;
          }
        }

        private DSWzorceWydrukowRozr.FKRozrachunkiWzorceSzablonyRow WybranySzablon
        {
          get
          {
            return flexTree._SelectedRow() as DSWzorceWydrukowRozr.FKRozrachunkiWzorceSzablonyRow;
          }
        }

        /// <summary>
        /// Templates flagged CzyWpisInstalacyjny can be chosen and copied but not changed or
        /// deleted. Adding never depends on the selection. With a kind row selected, WybranyWzorzec
        /// is null, so only Dopisz stays enabled.
        /// </summary>
        private void WlaczWylaczPrzyciski()
        {
          DSWzorceWydrukowRozr.FKRozrachunkiWzorceRow defWyd=WybranyWzorzec;
          btnOK.Enabled = (defWyd != null);
          btnKopia.Enabled = (defWyd != null);
          btnZmien.Enabled = defWyd != null && !defWyd.CzyWpisInstalacyjny;
          btnUsun.Enabled = defWyd != null && !defWyd.CzyWpisInstalacyjny;
          btnDopisz.Enabled = true;
        }

        /// <summary>
        /// Targets level 1, the template grids. The array holds column-name and value pairs in
        /// turn: kind column with rodzaj, then symbol column with symbol.
        /// </summary>
        private void ZaznaczWzorzec(string rodzaj, string symbol)
        {
          flexTree._UstawNaWierszu(1, new string[] { 
            ds.FKRozrachunkiWzorce.WzrRozrRodzColumn.ColumnName, rodzaj,
            ds.FKRozrachunkiWzorce.WzrRozrSymbColumn.ColumnName, symbol
          });
        }

        #region Zdarzenia

        /// <summary>
        /// The order matters. Kinds must be known before OdswiezDane passes them to cntrl, and the
        /// caption must be formatted while it still holds its placeholders.
        /// </summary>
        private void FrmWzorceWydrukowRozr_Load(object sender, EventArgs e)
        {

          if (DostepneRodzajeRozr == null)
          {
            DostepneRodzajeRozr = cntrl.DajWszysktieRodzajeRozr()
              .Select(r => r.Kod).ToArray();
          }

          // The extender and the forced period are only attached when the form is a standalone
          // window, not when it sits inside another control.
          if (TopLevel)
          {
            Infra.Formy.InfraFormExtender fe = new InfraFormExtender(components);
            Controls.Add(fe);
            // wymuszenie okresu

            CntrlXOkresy.ExtendForm(this, okres, false);
          }

          // The designer caption holds {0} and {1}, which receive the period start and end dates
          // in short date format.
          Text=string.Format(Text, okres.dataOd.ToShortDateString(), okres.dataDo.ToShortDateString());

          // Runs before any data is loaded, so at first only Dopisz is enabled until a row is
          // selected.
          WlaczWylaczPrzyciski();
          OdswiezDane();
        }

        /// <summary>
        /// Called once for each grid the tree creates. A grid bound directly to a table exposes it
        /// as DataTable. A child grid bound through a relation only exposes ITypedList, whose list
        /// name is used to look the table up in ds. Handlers are removed before being added so a
        /// grid that is set up again does not get two subscriptions.
        /// </summary>
        private void flexTree_SetupColumns(object sender, EventArgs e)
        {
          try
          {
            C1FlexDataTree flex = sender as C1FlexDataTree;
            DataTable dt = null;
            //sprawdzanie czy to data view czy tablica
            dt = flex.DataSource as DataTable;
            if (dt == null)
            {
              ITypedList typeList = flex.DataSource as ITypedList;
              if (typeList == null) return;
              string tableName = typeList.GetListName(null);
              dt = ds.Tables[tableName];
            }

            // Kinds level. Only the kind name stays visible, in bold, as the group heading.
            if (dt == ds.FKRozrachunkiWzorceRodzaje)
            {
              DSWzorceWydrukowRozr.FKRozrachunkiWzorceRodzajeDataTable nds =
                (DSWzorceWydrukowRozr.FKRozrachunkiWzorceRodzajeDataTable)dt;
              flex.Cols[nds.OkresOColumn.ColumnName].Visible = false;
              flex.Cols[nds.OperatColumn.ColumnName].Visible = false;
              flex.Cols[nds.WzrRozrRodzColumn.ColumnName].Visible = false;

              C1.Win.C1FlexGrid.Column col = flex.Cols[nds.CustRodzajNazwaColumn.ColumnName];
              col.Caption = "Grupa";
              col.Style.Font = new Font(col.Style.Font, FontStyle.Bold);
              col.Width = 120;
              col.Move(2);

              flex.ExtendLastColEx = true;

              flex.Styles["Normal"].BackColor = Color.FromArgb(255, 248, 215);
              // The kinds and templates levels share the description-icon drawing and click
              // handlers. Both act only on columns that carry UserData.
              flex.OwnerDrawCell -= new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(gridWykaz_OwnerDrawCell);
              flex.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(gridWykaz_OwnerDrawCell);

              flex.MouseClick -= new MouseEventHandler(gridWykaz_MouseClick);
              flex.MouseClick += new MouseEventHandler(gridWykaz_MouseClick);

              flex.RowColChange -= new EventHandler(flexTree_RowColChange);
              flex.RowColChange += new EventHandler(flexTree_RowColChange);
            }
            else if (dt == ds.FKRozrachunkiWzorce)
            {
              DSWzorceWydrukowRozr.FKRozrachunkiWzorceDataTable nds =
                (DSWzorceWydrukowRozr.FKRozrachunkiWzorceDataTable)dt;

              flex.Cols[nds.OkresOColumn.ColumnName].Visible = false;
              flex.Cols[nds.OperatColumn.ColumnName].Visible = false;
              flex.Cols[nds.WzrRozrIlZnakowColumn.ColumnName].Visible = false;
              flex.Cols[nds.WzrRozrInfoColumn.ColumnName].Visible = false;
              flex.Cols[nds.WzrRozrRodzColumn.ColumnName].Visible = false;
              flex.Cols[nds.WzrRozrOpisColumn.ColumnName].Visible = false;
              flex.Cols[nds.OperZalozColumn.ColumnName].Visible = false;
              flex.Cols[nds.DataCzasZalozColumn.ColumnName].Visible = false;
              flex.Cols[nds.OperColumn.ColumnName].Visible = false;
              flex.Cols[nds.DataCzasColumn.ColumnName].Visible = false;
              flex.Cols[nds.ExprKodOperSymbColumn.ColumnName].Visible = false;
              flex.Cols[nds.WzrRozrAtrybutColumn.ColumnName].Visible = false;

              // CustOpis is unbound and only holds the description icon. The check prevents adding
              // it again when the same grid is set up twice.
              if (flex.Cols["CustOpis"] == null)
              {
                flex.Cols.Add().Name = "CustOpis";
              }

              C1.Win.C1FlexGrid.Column c1 = flex.Cols[nds.WzrRozrSymbColumn.ColumnName];
              c1.Width = 120; c1.Caption = "Symbol definicji";
              c1.Move(2);

              C1.Win.C1FlexGrid.Column c2 = flex.Cols[nds.WzrRozrNazwaColumn.ColumnName];
              c2.Width = 280; c2.Caption = "Nazwa definicji";
              c2.Move(3);

              C1.Win.C1FlexGrid.Column c3 = flex.Cols["CustOpis"];
              c3.Caption = "Opis"; c3.Width = 50;
              c3.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.CenterCenter;
              // UserData stores the icon bitmap. gridWykaz_OwnerDrawCell and gridWykaz_MouseClick
              // use a non-null UserData to recognise this column.
              c3.UserData = DajObrazekZZasobow("Infra.NFK.Ikony.GridButton.bmp");
              c3.AllowEditing = false;
              c3.Move(5);

              C1.Win.C1FlexGrid.Column c4 = flex.Cols[nds.CzyWpisInstalacyjnyColumn.ColumnName];
              c4.Caption = "Def. instalacyjna";
              c4.Move(6);

              flex.ExtendLastColEx = true;

              flex.Styles["Normal"].BackColor = Color.FromArgb(255, 248, 215);
              flex.OwnerDrawCell -= new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(gridWykaz_OwnerDrawCell);
              flex.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(gridWykaz_OwnerDrawCell);

              flex.MouseClick -= new MouseEventHandler(gridWykaz_MouseClick);
              flex.MouseClick += new MouseEventHandler(gridWykaz_MouseClick);

              flex.RowColChange -= new EventHandler(flexTree_RowColChange);
              flex.RowColChange += new EventHandler(flexTree_RowColChange);
            }
            else if (dt == ds.FKRozrachunkiWzorceSzablony)
            {
              DSWzorceWydrukowRozr.FKRozrachunkiWzorceSzablonyDataTable nds =
                (DSWzorceWydrukowRozr.FKRozrachunkiWzorceSzablonyDataTable)dt;

              flex.Cols[nds.OkresOColumn.ColumnName].Visible = false;
              flex.Cols[nds.OperatColumn.ColumnName].Visible = false;
              flex.Cols[nds.WzrRozrRodzColumn.ColumnName].Visible = false;
              flex.Cols[nds.WzrRozrSymbColumn.ColumnName].Visible = false;
              flex.Cols[nds.NrFunkcjiColumn.ColumnName].Visible = false;
              flex.Cols[nds.OperZalozColumn.ColumnName].Visible = false;
              flex.Cols[nds.DataCzasZalozColumn.ColumnName].Visible = false;
              flex.Cols[nds.OperColumn.ColumnName].Visible = false;
              flex.Cols[nds.DataCzasColumn.ColumnName].Visible = false;
              flex.Cols[nds.RozrFunNzRaport1Column.ColumnName].Visible = false;
              flex.Cols[nds.RozrFunNzRaport2Column.ColumnName].Visible = false;
              flex.Cols[nds.TypKolColumn.ColumnName].Visible = false;

              C1.Win.C1FlexGrid.Column c1 = flex.Cols[nds.NrKolWydColumn.ColumnName];
              // With AllowMerging set on this column only and RestrictRows on the grid, adjacent
              // lines with the same column number show as one merged cell. For example, three
              // lines for column 2 share a single "2".
              c1.Caption = "Nr kolumny"; c1.Width = 100; c1.AllowMerging = true;
              c1.Move(2);

              C1.Win.C1FlexGrid.Column c2 = flex.Cols[nds.NrWierszaWydColumn.ColumnName];
              c2.Caption = "Nr wiersza"; c2.Width = 100; c2.AllowMerging = false;
              c2.Move(3);

              C1.Win.C1FlexGrid.Column c3 = flex.Cols[nds.RozrFunFunkcjaNzColumn.ColumnName];
              c3.Caption = "Funkcja"; c3.AllowMerging = false;
              c3.Move(4);

              flex.ExtendLastColEx = true;
              flex.Styles["Normal"].BackColor = Color.FromArgb(255, 254, 251);
              flex.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.RestrictRows;
              // Row selection, so a click anywhere on a line selects the whole line, as
              // WybranyWzorzec expects at level 2.
              flex.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
              flex.RowColChange -= new EventHandler(flexTree_RowColChange);
              flex.RowColChange += new EventHandler(flexTree_RowColChange);
            }
          }
          catch { }
        }

        /// <summary>
        /// Skips fixed header rows and columns. In the icon column it draws the bitmap only when
        /// the template's description is non-blank after trimming. A description of "  " gives no
        /// icon.
        /// </summary>
        private void gridWykaz_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
          C1FlexDataTree flex = sender as C1FlexDataTree;
          if (e.Row >= flex.Rows.Fixed && e.Col >= flex.Cols.Fixed)
          {
            C1.Win.C1FlexGrid.Column col = flex.Cols[e.Col];
            if (col.UserData != null)
            {
              C1.Win.C1FlexGrid.Row row = flex.Rows[e.Row];
              if (row.DataSource != null)
              {
                DataRowView drv = (DataRowView)row.DataSource;
                // The row is cast directly to a template row, so only grids whose rows are
                // templates may carry a UserData column.
                DSWzorceWydrukowRozr.FKRozrachunkiWzorceRow rowInfralog =
                  (DSWzorceWydrukowRozr.FKRozrachunkiWzorceRow)drv.Row;
                if (rowInfralog.WzrRozrOpis.Trim()!=String.Empty)
                {
                  e.Image = (Image)col.UserData;
                }
              }
            }
          }
        }

        /// <summary>
        /// Hit-tests the click position. A click in the icon column of a template row with a
        /// non-blank description shows that description in a message box.
        /// </summary>
        private void gridWykaz_MouseClick(object sender, MouseEventArgs e)
        {
          C1FlexDataTree flex = sender as C1FlexDataTree;
          C1.Win.C1FlexGrid.HitTestInfo ht = flex.HitTest(e.X, e.Y);
          if (ht.Row >= flex.Rows.Fixed && ht.Column > flex.Cols.Fixed)
          {
            if (flex.Cols[ht.Column].UserData != null)
            {
              var wzorzec = (DSWzorceWydrukowRozr.FKRozrachunkiWzorceRow)
                ((DataRowView)flex.Rows[ht.Row].DataSource).Row;
              if (wzorzec.WzrRozrOpis.Trim() != string.Empty)
              {
                MessageBox.Show(wzorzec.WzrRozrOpis);
              }
            }
          }
        }

        /// <summary>
        /// Wired both in the designer for the top grid and in SetupColumns for child grids. Kind
        /// rows and header rows leave both labels at "(brak)".
        /// </summary>
        private void flexTree_RowColChange(object sender, EventArgs e)
        {
            string operDataCzas = "(brak)";
            string operZalDataCzasZal = "(brak)";

            C1FlexDataTree flex = sender as C1FlexDataTree;

            int i = flex.Row;
            // flex.Row can point at a header row or outside the rows, for example with no
            // selection, so only data rows are read.
            if (i >= flex.Rows.Fixed && i < flex.Rows.Count)
            {
                DataRowView drv = flex.Rows[i].DataSource as DataRowView;
                if (drv != null)
                {
                    if (drv.Row is DSWzorceWydrukowRozr.FKRozrachunkiWzorceRow)
                    {
                        DSWzorceWydrukowRozr.FKRozrachunkiWzorceRow row =
                          drv.Row as DSWzorceWydrukowRozr.FKRozrachunkiWzorceRow;
                        // Each label shows the user description returned by upr followed by the
                        // timestamp, for the last change and for creation.
                        operDataCzas = upr.DajOpisUzytkownika(row.Oper) + " " + row.DataCzas.ToString();
                        operZalDataCzasZal = upr.DajOpisUzytkownika(row.OperZaloz) + " " + row.DataCzasZaloz.ToString();
                    }
                    if (drv.Row is DSWzorceWydrukowRozr.FKRozrachunkiWzorceSzablonyRow)
                    {
                        DSWzorceWydrukowRozr.FKRozrachunkiWzorceSzablonyRow row =
                          drv.Row as DSWzorceWydrukowRozr.FKRozrachunkiWzorceSzablonyRow;
                        operDataCzas = upr.DajOpisUzytkownika(row.Oper) + " " + row.DataCzas.ToString();
                        operZalDataCzasZal = upr.DajOpisUzytkownika(row.OperZaloz) + " " + row.DataCzasZaloz.ToString();
                    }
                }
            }

          lblOperDataCzas.Text = operDataCzas;
          lblOperZalDataCzasZal.Text = operZalDataCzasZal;

          WlaczWylaczPrzyciski();
        }

        private void btnOdswiez_Click(object sender, EventArgs e)
        {
          OdswiezDane();
        }

        private void btnRozwin_Click(object sender, EventArgs e)
        {
          RozwinGrid();
        }

        private void btnZwin_Click(object sender, EventArgs e)
        {
          ZwinGrid();
        }

        /// <summary>
        /// The dialog is offered only kinds allowed by DostepneRodzajeRozr. After a successful
        /// save, the new template is reselected by kind and symbol, because the reload cleared the
        /// selection.
        /// </summary>
        private void btnDopisz_Click(object sender, EventArgs e)
        {
          FrmWzorceWydrukowRozrDM dm = new FrmWzorceWydrukowRozrDM(upr, cntrl, daneOperatora, okres);
          dm.DostepneRodzajeRozr = cntrl.DajWszysktieRodzajeRozr()
            .Where(r=>DostepneRodzajeRozr.Contains(r.Kod)).ToArray();
          if (dm.ShowDialog(this) == DialogResult.OK)
          {
            try
            {
              cntrl.DopiszWzorzecWydrukowRozr(dm.DaneWprowadzoneWzorzec,
                dm.DaneWprowadzoneFunkcje);
              OdswiezDane();
              ZaznaczWzorzec(dm.DaneWprowadzoneWzorzec.wzrRozrRodz, dm.DaneWprowadzoneWzorzec.wzrRozrSymb);
            }
            catch (Exception ex)
            {
              // Any failure from saving, reloading or reselecting is reported through this dialog,
              // and the form stays open.
              OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
            }
          }
        }

        /// <summary>
        /// Works when a template or one of its lines is selected. The template and all its lines
        /// are converted to objects to prefill the dialog, and both are sent to cntrl together on
        /// OK.
        /// </summary>
        private void btnZmien_Click(object sender, EventArgs e)
        {
          DSWzorceWydrukowRozr.FKRozrachunkiWzorceRow wzorzec = WybranyWzorzec;
          if (wzorzec != null)
          {
            DSWzorceWydrukowRozr.FKRozrachunkiWzorceSzablonyRow[] szablony
              = wzorzec.GetFKRozrachunkiWzorceSzablonyRows();
            // One object per line row, in the order GetFKRozrachunkiWzorceSzablonyRows returns
            // them.
            FKRozrachunkiWzorceSzablony[] funkcje= new FKRozrachunkiWzorceSzablony[szablony.Length];
            for(int i = 0; i < funkcje.Length; i++)
            {
              funkcje[i] = FKRozrachunkiWzorceSzablony.DataRow2FKRozrachunkiWzorceSzablony(szablony[i]);
            }
            FrmWzorceWydrukowRozrDM dm = new FrmWzorceWydrukowRozrDM(upr, cntrl, daneOperatora, okres);
            dm.DostepneRodzajeRozr = cntrl.DajWszysktieRodzajeRozr()
              .Where(r => DostepneRodzajeRozr.Contains(r.Kod)).ToArray();
            dm.DaneWprowadzoneWzorzec = FKRozrachunkiWzorce.DataRow2FKRozrachunkiWzorce(wzorzec);
            dm.DaneWprowadzoneFunkcje = funkcje;
            if (dm.ShowDialog(this) == DialogResult.OK)
            {
              try
              {
                cntrl.ZmienWzorzecWydrukowRozr(dm.DaneWprowadzoneWzorzec,
                  dm.DaneWprowadzoneFunkcje);
                OdswiezDane();
                // Reselects using the values from the dialog, since the kind or symbol may have
                // been changed there.
                ZaznaczWzorzec(dm.DaneWprowadzoneWzorzec.wzrRozrRodz, dm.DaneWprowadzoneWzorzec.wzrRozrSymb);
              }
              catch (Exception ex)
              {
                OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
              }
            }
          }
        }

        /// <summary>
        /// Asks for confirmation first. Nothing is reselected afterwards because the deleted row no
        /// longer exists.
        /// </summary>
        private void btnUsun_Click(object sender, EventArgs e)
        {
          DSWzorceWydrukowRozr.FKRozrachunkiWzorceRow wzorzec = WybranyWzorzec;
          if (wzorzec != null)
          {
            if (MessageBox.Show("Usunąć wybrany wzorzec wydruków?", "Usuwanie wzorca wydruków",
              MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
              try
              {
                FKRozrachunkiWzorce w=FKRozrachunkiWzorce.DataRow2FKRozrachunkiWzorce(wzorzec);
                cntrl.UsunWzorzecWydrukowRozr(w);
                OdswiezDane();
              }
              catch (Exception ex)
              {
                OknaDialogowe.UsuniecieNiePowiodloSie(this, ex);
              }
            }
          }
        }

        /// <summary>
        /// The source template object and the data entered in the copy dialog both go to cntrl. The
        /// new copy is then selected by the kind and symbol from dm.Dane.
        /// </summary>
        private void btnKopia_Click(object sender, EventArgs e)
        {
          DSWzorceWydrukowRozr.FKRozrachunkiWzorceRow wzorzec = WybranyWzorzec;
          if (wzorzec != null)
          {
            FKRozrachunkiWzorce w = FKRozrachunkiWzorce.DataRow2FKRozrachunkiWzorce(wzorzec);
            FrmWzorceWydrukowRozrKopia dm = new FrmWzorceWydrukowRozrKopia(upr, cntrl, w, okres);
            if (dm.ShowDialog(this) == DialogResult.OK)
            {
              try
              {
                cntrl.KopiujWzorzecWydrukowRozr(w, dm.Dane);
                OdswiezDane();
                ZaznaczWzorzec(dm.Dane.wzrRozrRodz, dm.Dane.wzrRozrSymb);
              }
              catch (Exception ex)
              {
                OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
              }
            }
          }
        }

        /// <summary>
        /// Also triggered by Enter, because btnOK is the AcceptButton. A selected line counts as
        /// choosing its parent template.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
          if (WybranyWzorzec != null)
          {
            // The caller reads the choice through WybranyWzorzecWydrukowRozr after the dialog
            // returns OK.
            DialogResult = DialogResult.OK;
            Close();
          }
          else
          {
            MessageBox.Show("Proszę najpierw wybrać wzorzec wydruku", "Wybór wzorca",
              MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }
        }
        #endregion

        /// <summary>
        /// Disposes the components container, which also owns bds and any InfraFormExtender created
        /// in Load.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
          if (disposing && components != null)
          {
            components.Dispose();
          }
          base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// bds binds the top grid to the kinds table of ds, so templates and lines appear as child
        /// levels. The buttons panel flows right to left, so buttons added first appear rightmost.
        /// </summary>
        private void InitializeComponent()
        {
          components = new Container();
          ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmWzorceWydrukowRozr));
          toolStripContainer1 = new ToolStripContainer();
          statusStrip = new StatusStrip();
          toolStripStatusLabel1 = new ToolStripStatusLabel();
          lblOperDataCzas = new ToolStripStatusLabel();
          toolStripStatusLabel3 = new ToolStripStatusLabel();
          lblOperZalDataCzasZal = new ToolStripStatusLabel();
          flexTree = new C1FlexDataTree();
          bds = new BindingSource(components);
          flowLayoutPanel1 = new FlowLayoutPanel();
          btnUsun = new Button();
          btnZmien = new Button();
          btnDopisz = new Button();
          btnKopia = new Button();
          btnOK = new Button();
          toolStrip1 = new ToolStrip();
          btnRozwin = new ToolStripButton();
          btnZwin = new ToolStripButton();
          btnOdswiez = new ToolStripButton();
          ds = new DSWzorceWydrukowRozr();
          toolStripContainer1.BottomToolStripPanel.SuspendLayout();
          toolStripContainer1.ContentPanel.SuspendLayout();
          toolStripContainer1.TopToolStripPanel.SuspendLayout();
          toolStripContainer1.SuspendLayout();
          statusStrip.SuspendLayout();
          ((ISupportInitialize)flexTree).BeginInit();
          ((ISupportInitialize)bds).BeginInit();
          flowLayoutPanel1.SuspendLayout();
          toolStrip1.SuspendLayout();
          ((ISupportInitialize)ds).BeginInit();
          SuspendLayout();
          // 
          // toolStripContainer1
          // 
          toolStripContainer1.BottomToolStripPanel.Controls.Add(statusStrip);
          toolStripContainer1.ContentPanel.Controls.Add(flexTree);
          toolStripContainer1.ContentPanel.Controls.Add(flowLayoutPanel1);
          toolStripContainer1.ContentPanel.Size = new Size(818, 464);
          toolStripContainer1.Dock = DockStyle.Fill;
          toolStripContainer1.Location = new Point(0, 0);
          toolStripContainer1.Name = "toolStripContainer1";
          toolStripContainer1.Size = new Size(818, 511);
          toolStripContainer1.TabIndex = 0;
          toolStripContainer1.Text = "toolStripContainer1";
          toolStripContainer1.TopToolStripPanel.Controls.Add(toolStrip1);
          toolStripContainer1.TopToolStripPanel.RenderMode = ToolStripRenderMode.Professional;
          // 
          // statusStrip
          // 
          statusStrip.Dock = DockStyle.None;
          statusStrip.Items.AddRange(new ToolStripItem[] {
            toolStripStatusLabel1,
            lblOperDataCzas,
            toolStripStatusLabel3,
            lblOperZalDataCzasZal});
          statusStrip.Location = new Point(0, 0);
          statusStrip.Name = "statusStrip";
          statusStrip.RenderMode = ToolStripRenderMode.Professional;
          statusStrip.Size = new Size(818, 22);
          statusStrip.TabIndex = 0;
          // 
          // toolStripStatusLabel1
          // 
          toolStripStatusLabel1.Name = "toolStripStatusLabel1";
          toolStripStatusLabel1.Size = new Size(118, 17);
          toolStripStatusLabel1.Text = "Ostatnia aktualizacja:";
          // 
          // lblOperDataCzas
          // 
          lblOperDataCzas.Name = "lblOperDataCzas";
          lblOperDataCzas.Size = new Size(38, 17);
          lblOperDataCzas.Text = "(brak)";
          // 
          // toolStripStatusLabel3
          // 
          toolStripStatusLabel3.Name = "toolStripStatusLabel3";
          toolStripStatusLabel3.Size = new Size(60, 17);
          toolStripStatusLabel3.Text = "Założenie:";
          // 
          // lblOperZalDataCzasZal
          // 
          lblOperZalDataCzasZal.Name = "lblOperZalDataCzasZal";
          lblOperZalDataCzasZal.Size = new Size(38, 17);
          lblOperZalDataCzasZal.Text = "(brak)";
          // 
          // flexTree
          // 
          flexTree.AllowEditing = false;
          flexTree.CellNoteManager = null;
          flexTree.ColumnInfo = resources.GetString("flexTree.ColumnInfo");
          flexTree.DataSource = bds;
          flexTree.Dock = DockStyle.Fill;
          flexTree.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
          flexTree.ExtendLastColEx = false;
          flexTree.Location = new Point(0, 0);
          flexTree.Name = "flexTree";
          flexTree.Rows.Count = 1;
          flexTree.Rows.DefaultSize = 17;
          flexTree.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
          flexTree.ShowCellLabels = true;
          flexTree.ShowThemedHeadersEx = C1.Win.C1FlexGrid.ShowThemedHeadersEnum.None;
          flexTree.Size = new Size(818, 435);
          flexTree.StyleInfo = resources.GetString("flexTree.StyleInfo");
          flexTree.TabIndex = 2;
          flexTree.SetupColumns += new EventHandler(flexTree_SetupColumns);
          flexTree.RowColChange += new EventHandler(flexTree_RowColChange);
          // 
          // bds
          // 
          bds.DataMember = "FKRozrachunkiWzorceRodzaje";
          bds.DataSource = ds;
          // 
          // flowLayoutPanel1
          // 
          flowLayoutPanel1.Controls.Add(btnUsun);
          flowLayoutPanel1.Controls.Add(btnZmien);
          flowLayoutPanel1.Controls.Add(btnDopisz);
          flowLayoutPanel1.Controls.Add(btnKopia);
          flowLayoutPanel1.Controls.Add(btnOK);
          flowLayoutPanel1.Dock = DockStyle.Bottom;
          flowLayoutPanel1.FlowDirection = FlowDirection.RightToLeft;
          flowLayoutPanel1.Location = new Point(0, 435);
          flowLayoutPanel1.Name = "flowLayoutPanel1";
          flowLayoutPanel1.Size = new Size(818, 29);
          flowLayoutPanel1.TabIndex = 3;
          // 
          // btnUsun
          // 
          btnUsun.Anchor = AnchorStyles.Top | AnchorStyles.Right;
          btnUsun.Location = new Point(727, 3);
          btnUsun.Name = "btnUsun";
          btnUsun.Size = new Size(88, 23);
          btnUsun.TabIndex = 5;
          btnUsun.Text = "&Usuń";
          btnUsun.UseVisualStyleBackColor = true;
          btnUsun.Click += new EventHandler(btnUsun_Click);
          // 
          // btnZmien
          // 
          btnZmien.Anchor = AnchorStyles.Top | AnchorStyles.Right;
          btnZmien.Location = new Point(633, 3);
          btnZmien.Name = "btnZmien";
          btnZmien.Size = new Size(88, 23);
          btnZmien.TabIndex = 4;
          btnZmien.Text = "&Zmień";
          btnZmien.UseVisualStyleBackColor = true;
          btnZmien.Click += new EventHandler(btnZmien_Click);
          // 
          // btnDopisz
          // 
          btnDopisz.Anchor = AnchorStyles.Top | AnchorStyles.Right;
          btnDopisz.Location = new Point(539, 3);
          btnDopisz.Name = "btnDopisz";
          btnDopisz.Size = new Size(88, 23);
          btnDopisz.TabIndex = 3;
          btnDopisz.Text = "&Dopisz";
          btnDopisz.UseVisualStyleBackColor = true;
          btnDopisz.Click += new EventHandler(btnDopisz_Click);
          // 
          // btnKopia
          // 
          btnKopia.Anchor = AnchorStyles.Top | AnchorStyles.Right;
          btnKopia.Location = new Point(445, 3);
          btnKopia.Name = "btnKopia";
          btnKopia.Size = new Size(88, 23);
          btnKopia.TabIndex = 2;
          btnKopia.Text = "&Kopia";
          btnKopia.UseVisualStyleBackColor = true;
          btnKopia.Click += new EventHandler(btnKopia_Click);
          // 
          // btnOK
          // 
          btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
          btnOK.Location = new Point(351, 3);
          btnOK.Name = "btnOK";
          btnOK.Size = new Size(88, 23);
          btnOK.TabIndex = 1;
          btnOK.Text = "OK";
          btnOK.UseVisualStyleBackColor = true;
          btnOK.Visible = false;
          btnOK.Click += new EventHandler(btnOK_Click);
          // 
          // toolStrip1
          // 
          toolStrip1.Dock = DockStyle.None;
          toolStrip1.Items.AddRange(new ToolStripItem[] {
            btnRozwin,
            btnZwin,
            btnOdswiez});
          toolStrip1.Location = new Point(3, 0);
          toolStrip1.Name = "toolStrip1";
          toolStrip1.Size = new Size(81, 25);
          toolStrip1.TabIndex = 0;
          // 
          // btnRozwin
          // 
          btnRozwin.DisplayStyle = ToolStripItemDisplayStyle.Image;
          btnRozwin.Image = (Image)resources.GetObject("btnRozwin.Image");
          btnRozwin.ImageTransparentColor = Color.Magenta;
          btnRozwin.Name = "btnRozwin";
          btnRozwin.Size = new Size(23, 22);
          btnRozwin.Text = "toolStripButton1";
          btnRozwin.ToolTipText = "Rozwiń wszystko";
          btnRozwin.Click += new EventHandler(btnRozwin_Click);
          // 
          // btnZwin
          // 
          btnZwin.DisplayStyle = ToolStripItemDisplayStyle.Image;
          btnZwin.Image = (Image)resources.GetObject("btnZwin.Image");
          btnZwin.ImageTransparentColor = Color.Magenta;
          btnZwin.Name = "btnZwin";
          btnZwin.Size = new Size(23, 22);
          btnZwin.Text = "toolStripButton2";
          btnZwin.ToolTipText = "Zwiń wszystko";
          btnZwin.Click += new EventHandler(btnZwin_Click);
          // 
          // btnOdswiez
          // 
          btnOdswiez.DisplayStyle = ToolStripItemDisplayStyle.Image;
          btnOdswiez.Image = (Image)resources.GetObject("btnOdswiez.Image");
          btnOdswiez.ImageTransparentColor = Color.Magenta;
          btnOdswiez.Name = "btnOdswiez";
          btnOdswiez.Size = new Size(23, 22);
          btnOdswiez.Text = "toolStripButton3";
          btnOdswiez.ToolTipText = "Odśwież";
          btnOdswiez.Click += new EventHandler(btnOdswiez_Click);
          // 
          // ds
          // 
          ds.DataSetName = "DSWzorceWydrukowRozr";
          ds.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
          // 
          // FrmWzorceWydrukowRozr
          // 
          AcceptButton = btnOK;
          AutoScaleDimensions = new SizeF(6F, 13F);
          AutoScaleMode = AutoScaleMode.Font;
          ClientSize = new Size(818, 511);
          Controls.Add(toolStripContainer1);
          Name = "FrmWzorceWydrukowRozr";
          Text = "Wzorce wydruków - ewidencja VAT; Zarządzanie raportami w okresie obrachunkowym {0} - {1}";
          Load += new EventHandler(FrmWzorceWydrukowRozr_Load);
          toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
          toolStripContainer1.BottomToolStripPanel.PerformLayout();
          toolStripContainer1.ContentPanel.ResumeLayout(false);
          toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
          toolStripContainer1.TopToolStripPanel.PerformLayout();
          toolStripContainer1.ResumeLayout(false);
          toolStripContainer1.PerformLayout();
          statusStrip.ResumeLayout(false);
          statusStrip.PerformLayout();
          ((ISupportInitialize)flexTree).EndInit();
          ((ISupportInitialize)bds).EndInit();
          flowLayoutPanel1.ResumeLayout(false);
          toolStrip1.ResumeLayout(false);
          toolStrip1.PerformLayout();
          ((ISupportInitialize)ds).EndInit();
          ResumeLayout(false);
        }

        #endregion
      }
    }
  }
}
