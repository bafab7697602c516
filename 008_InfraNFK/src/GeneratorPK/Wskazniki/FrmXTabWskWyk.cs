/*
 * A Windows Forms list of indicator rows. The controller fills the typed dataset `ds`, `bds` binds
 * its XTabWskWyk table to the grid, and filter, export and refresh controls work on that same
 * grid. Add, change and delete go through FrmXTabWskWykDM and the controller, and each success
 * reloads the grid. When the caller turns on the OK button, the form can also return the selected
 * row's key. The status strip shows who last changed and who created the current row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.GeneratorPK.Wskazniki
{
  public class FrmXTabWskWyk : Form
  {
    private CntrlGeneratorPK cntrl;

    private Uprawnienia upr;
    private XOkresy okres;

    private IContainer components;
    private ToolStripContainer toolStripContainer1;
    private Panel panel1;
    private Panel panel2;
    private InfraFormExtender infraFormExtender1;
    private InfraForm5Buttons infraForm5Buttons1;
    private StatusStrip statusStrip;
    private ToolStripStatusLabel toolStripStatusLabel1;
    private ToolStripStatusLabel lblOperDataCzas;
    private ToolStripStatusLabel toolStripStatusLabel3;
    private ToolStripStatusLabel lblOperZalDataCzasZal;
    private InfraWordExcelToolStrip infraWordExcelToolStrip1;
    private InfraFlexGrid dgWskazniki;
    private BindingSource bds;
    private DSXTabWskWyk ds;
    private FilterCheckBox filterCheckBox1;

    public FrmXTabWskWyk(Uprawnienia upr, CntrlGeneratorPK cntrl, XOkresy okres)
    {
      InitializeComponent();
      this.okres = okres;
      this.upr = upr;
      this.cntrl = cntrl;
      // Load reads this flag to show or hide OK, so a caller that wants a picker must set it to
      // true after construction and before showing the form.
      PrzyciskOKDostepny = false;
      CntrlXOkresy.ExtendForm(this, okres, false);
    }

    public XTabWskWyk DaneWprowadzone { get; set; }

    public bool PrzyciskOKDostepny { get; set; }

    /// <summary>
    /// Saves the grid position keyed by the SyTabWsk column, reloads the dataset through the
    /// controller, then restores that position. When a row object is passed, the cursor moves to
    /// the grid row whose OkresO and SyTabWsk match it. That path reads `okresO.Value`, so the
    /// passed object needs a non-null period.
    /// </summary>
    private void OdswiezDane(XTabWskWyk doZaznaczenia = null)
    {
      var pozSiatki = this.dgWskazniki._DajPozycjeSiatki(new[] { this.ds.XTabWskWyk.SyTabWskColumn.ColumnName });
      this.cntrl.DajDaneXTabWskWyk(this.ds);
      this.dgWskazniki._PrzywrocPozycjeSiatki(pozSiatki);
      if (doZaznaczenia != null)
      {
        this.dgWskazniki._UstawNaWierszu(new[]{
          this.ds.XTabWskWyk.OkresOColumn.ColumnName, doZaznaczenia.okresO.Value.ToString(),
          this.ds.XTabWskWyk.SyTabWskColumn.ColumnName, doZaznaczenia.syTabWsk});
      }
    }

    private void PokazUkryjPrzyciski()
    {
      this.infraForm5Buttons1.BtnOk.Visible = this.PrzyciskOKDostepny;
      this.infraForm5Buttons1.BtnOk.Enabled = this.PrzyciskOKDostepny;
    }

    /// <summary>
    /// The grid has two fixed header rows, so Row 0 or 1 yields null. A data row without a bound
    /// DataRowView also yields null. Every action that needs a selection checks for this null.
    /// </summary>
    private DSXTabWskWyk.XTabWskWykRow WybranyWiersz
    {
      get
      {
        DSXTabWskWyk.XTabWskWykRow result = null;
        if (this.dgWskazniki.Row >= this.dgWskazniki.Rows.Fixed)
          result = this.DajDaneZWiersza(this.dgWskazniki.Rows[this.dgWskazniki.Row].DataSource);

        return result;
      }
    }

    /// <summary>
    /// A null source gives null. Anything else is treated as a DataRowView over the typed
    /// XTabWskWyk table.
    /// </summary>
    private DSXTabWskWyk.XTabWskWykRow DajDaneZWiersza(object daneObj)
    {
      DSXTabWskWyk.XTabWskWykRow result = null;
      if (daneObj != null)
        result = (DSXTabWskWyk.XTabWskWykRow)((DataRowView)daneObj).Row;

      return result;
    }
    
    private void FrmXTabWskWyk_Load(object sender, EventArgs e)
    {
      this.PokazUkryjPrzyciski();
      this.OdswiezDane(this.DaneWprowadzone);
    }

    /// <summary>
    /// Both labels fall back to "(brak)" for header rows or unbound rows, so stale text from an
    /// earlier row never stays. Each label is the user description from Uprawnienia, a space, then
    /// the timestamp.
    /// </summary>
    private void dgWskazniki_RowColChange(object sender, EventArgs e)
    {
      var operTekst = "(brak)";
      var operZalTekst = "(brak)";
      var rowIx = this.dgWskazniki.Row;
      if (rowIx >= this.dgWskazniki.Rows.Fixed && rowIx < this.dgWskazniki.Rows.Count)
      {
        var row = this.dgWskazniki.Rows[rowIx];
        var daneObj = this.DajDaneZWiersza(row.DataSource);
        if (daneObj != null)
        {
          operTekst = this.upr.DajOpisUzytkownika(daneObj.Oper) + " " + daneObj.DataCzas;
          operZalTekst = this.upr.DajOpisUzytkownika(daneObj.OperZaloz) + " " + daneObj.DataCzasZaloz;
        }
      }

      this.lblOperDataCzas.Text = operTekst;
      this.lblOperZalDataCzasZal.Text = operZalTekst;
    }

    /// <summary>
    /// Blanks only the drawn text of the value columns, based on the case-insensitive start of
    /// RodzajWsk; the data is untouched. For example, "f…" blanks WartDoPodzialu and
    /// ProcDoPodzialu, "UW…" blanks ProcDoPodzialu, and "UP…" blanks WartDoPodzialu. A lone "U", an
    /// empty kind, or the KodFunkcjiEtykiet column draws normally.
    /// </summary>
    private void dgWskazniki_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
    {
      if (e.Row >= this.dgWskazniki.Rows.Fixed && e.Col >= this.dgWskazniki.Cols.Fixed)
      {
        var col = this.dgWskazniki.Cols[e.Col];
        if (col.Name == this.ds.XTabWskWyk.KodFunkcjiEtykietColumn.ColumnName
          || col.Name == this.ds.XTabWskWyk.WartDoPodzialuColumn.ColumnName
          || col.Name == this.ds.XTabWskWyk.ProcDoPodzialuColumn.ColumnName)
        {
          var dataObj = this.DajDaneZWiersza(this.dgWskazniki.Rows[e.Row].DataSource);
          if (dataObj != null && !String.IsNullOrEmpty(dataObj.RodzajWsk))
          {
            var rodzajWsk1Znak = dataObj.RodzajWsk[0];
            rodzajWsk1Znak = Char.ToUpper(rodzajWsk1Znak);
            if (rodzajWsk1Znak == 'F')
            {
              if (col.Name == this.ds.XTabWskWyk.WartDoPodzialuColumn.ColumnName
                || col.Name == this.ds.XTabWskWyk.ProcDoPodzialuColumn.ColumnName)
              {
                e.Text = String.Empty;
                return;
              }
            }
            else if (rodzajWsk1Znak == 'U' && dataObj.RodzajWsk.Length > 1)
            {
              var rodzajWsk2Znak = dataObj.RodzajWsk[1];
              rodzajWsk2Znak = Char.ToUpper(rodzajWsk2Znak);
              if (rodzajWsk2Znak == 'W')
              {
                if (col.Name == this.ds.XTabWskWyk.ProcDoPodzialuColumn.ColumnName)
                {
                  e.Text = String.Empty;
                  return;
                }
              }
            
              if (rodzajWsk2Znak == 'P')
              {
                if (col.Name == this.ds.XTabWskWyk.WartDoPodzialuColumn.ColumnName)
                  e.Text = String.Empty;
              }
            }
          }
        }
      }
    }

    private void infraWordExcelToolStrip1_RefreshClick(EventArgs args, object sender)
    {
      this.OdswiezDane();
    }

    /// <summary>
    /// The dialog collects the indicator, its values and its symbols. These three parts are saved
    /// together by the controller, and the grid then reloads and moves to the new row. Failures
    /// from either the dialog or the save land in one error message.
    /// </summary>
    private void infraForm5Buttons1_DopiszClick(object sender, EventArgs e)
    {
      try
      {
        using (var frm = new FrmXTabWskWykDM(this.upr, this.cntrl, this.okres))
        {
          if (frm.ShowDialog(this) == DialogResult.OK)
          {
            this.cntrl.DopiszWskaznik(
              frm.DaneWprowadzoneXTabWskWyk,
              frm.DaneWprowadzoneXTabWskWart,
              frm.DaneWprowadzoneXTabWskSymbole);
            this.OdswiezDane(frm.DaneWprowadzoneXTabWskWyk);
          }
        }
      }
      catch (Exception ex)
      {
        OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
      }
    }

    /// <summary>
    /// The dialog is seeded with fresh copies fetched by period and symbol, not with the grid row's
    /// cached values. After saving, the grid moves back to the edited indicator.
    /// </summary>
    private void infraForm5Buttons1_ZmienClick(object sender, EventArgs e)
    {
      var daneWiersza = this.WybranyWiersz;
      if (daneWiersza == null)
      {
        OknaDialogowe.AsteriskSzablon("Nie wybrano pozycji");
        return;
      }

      try
      {
        using (var frm = new FrmXTabWskWykDM(this.upr, this.cntrl, this.okres))
        {
          frm.DaneWprowadzoneXTabWskWyk = this.cntrl.DajWskaznik(daneWiersza.OkresO, daneWiersza.SyTabWsk);
          frm.DaneWprowadzoneXTabWskWart = this.cntrl.DajWartosciWskaznika(daneWiersza.OkresO, daneWiersza.SyTabWsk);
          frm.DaneWprowadzoneXTabWskSymbole = this.cntrl.DajSymboleWskaznika(daneWiersza.OkresO, daneWiersza.SyTabWsk);
          if (frm.ShowDialog(this) == DialogResult.OK)
          {
            this.cntrl.ZmienWskaznik(
              frm.DaneWprowadzoneXTabWskWyk,
              frm.DaneWprowadzoneXTabWskWart,
              frm.DaneWprowadzoneXTabWskSymbole);
            this.OdswiezDane(frm.DaneWprowadzoneXTabWskWyk);
          }
        }
      }
      catch (Exception ex)
      {
        OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
      }
    }

    private void infraForm5Buttons1_UsunClick(object sender, EventArgs e)
    {
      var daneWiersza = this.WybranyWiersz;
      if (daneWiersza == null)
      {
        OknaDialogowe.AsteriskSzablon("Nie wybrano pozycji");
        return;
      }

      // Delete runs only when the user confirms with OK. The refresh passes no row to select,
      // because the deleted one is gone.
      if (MessageBox.Show("Czy usunąć wybrany wskaźnik?", "Usuwanie wskaźnika", MessageBoxButtons.OKCancel,
        MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
      {
        try
        {
          this.cntrl.UsunWskaznik(daneWiersza.OkresO, daneWiersza.SyTabWsk);
          this.OdswiezDane();
        }
        catch (Exception ex)
        {
          OknaDialogowe.UsuniecieNiePowiodloSie(this, ex);
        }
      }
    }

    private void infraForm5Buttons1_DrukujClick(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// DaneWprowadzone is built from the selected row's period and symbol. It is set before
    /// DialogResult, so a modal caller can read it once ShowDialog returns OK.
    /// </summary>
    private void infraForm5Buttons1_OkClick(object sender, EventArgs e)
    {
      var daneWiersza = this.WybranyWiersz;
      if (daneWiersza == null)
      {
        OknaDialogowe.AsteriskSzablon("Nie wybrano pozycji");
        return;
      }

      this.DaneWprowadzone = XTabWskWyk.DajObiekt(daneWiersza.OkresO, daneWiersza.SyTabWsk);
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();

      base.Dispose(disposing);
    }

    /// <summary>
    /// Grid columns and styles come from the form's resources. Rows.Fixed = 2 here defines the
    /// header rows that the handlers above skip, and OwnerDraw mode is what makes OwnerDrawCell
    /// fire.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      var resources = new ComponentResourceManager(typeof(FrmXTabWskWyk));
      this.toolStripContainer1 = new ToolStripContainer();
      this.statusStrip = new StatusStrip();
      this.toolStripStatusLabel1 = new ToolStripStatusLabel();
      this.lblOperDataCzas = new ToolStripStatusLabel();
      this.toolStripStatusLabel3 = new ToolStripStatusLabel();
      this.lblOperZalDataCzasZal = new ToolStripStatusLabel();
      this.panel1 = new Panel();
      this.dgWskazniki = new InfraFlexGrid();
      this.bds = new BindingSource(this.components);
      this.ds = new DSXTabWskWyk();
      this.panel2 = new Panel();
      this.filterCheckBox1 = new FilterCheckBox();
      this.infraFormExtender1 = new InfraFormExtender(this.components);
      this.infraForm5Buttons1 = new InfraForm5Buttons();
      this.infraWordExcelToolStrip1 = new InfraWordExcelToolStrip();
      this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
      this.toolStripContainer1.ContentPanel.SuspendLayout();
      this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
      this.toolStripContainer1.SuspendLayout();
      this.statusStrip.SuspendLayout();
      this.panel1.SuspendLayout();
      ((ISupportInitialize)this.dgWskazniki).BeginInit();
      ((ISupportInitialize)this.bds).BeginInit();
      ((ISupportInitialize)this.ds).BeginInit();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStripContainer1
      // 
      this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip);
      this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
      this.toolStripContainer1.ContentPanel.Controls.Add(this.panel2);
      this.toolStripContainer1.ContentPanel.Size = new Size(949, 554);
      this.toolStripContainer1.Dock = DockStyle.Fill;
      this.toolStripContainer1.Location = new Point(0, 0);
      this.toolStripContainer1.Name = "toolStripContainer1";
      this.toolStripContainer1.Size = new Size(949, 601);
      this.toolStripContainer1.TabIndex = 0;
      this.toolStripContainer1.Text = "toolStripContainer1";
      this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.infraWordExcelToolStrip1);
      // 
      // statusStrip
      // 
      this.statusStrip.Dock = DockStyle.None;
      this.statusStrip.Items.AddRange(new ToolStripItem[] {
        this.toolStripStatusLabel1,
        this.lblOperDataCzas,
        this.toolStripStatusLabel3,
        this.lblOperZalDataCzasZal});
      this.statusStrip.Location = new Point(0, 0);
      this.statusStrip.Name = "statusStrip";
      this.statusStrip.RenderMode = ToolStripRenderMode.Professional;
      this.statusStrip.Size = new Size(949, 22);
      this.statusStrip.TabIndex = 2;
      // 
      // toolStripStatusLabel1
      // 
      this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
      this.toolStripStatusLabel1.Size = new Size(118, 17);
      this.toolStripStatusLabel1.Text = "Ostatnia aktualizacja:";
      // 
      // lblOperDataCzas
      // 
      this.lblOperDataCzas.Name = "lblOperDataCzas";
      this.lblOperDataCzas.Size = new Size(38, 17);
      this.lblOperDataCzas.Text = "(brak)";
      // 
      // toolStripStatusLabel3
      // 
      this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
      this.toolStripStatusLabel3.Size = new Size(60, 17);
      this.toolStripStatusLabel3.Text = "Założenie:";
      // 
      // lblOperZalDataCzasZal
      // 
      this.lblOperZalDataCzasZal.Name = "lblOperZalDataCzasZal";
      this.lblOperZalDataCzasZal.Size = new Size(38, 17);
      this.lblOperZalDataCzasZal.Text = "(brak)";
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.dgWskazniki);
      this.panel1.Dock = DockStyle.Fill;
      this.panel1.Location = new Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new Size(949, 523);
      this.panel1.TabIndex = 0;
      // 
      // dgWskazniki
      // 
      this.dgWskazniki.AutoSearchDelay = 5D;
      this.dgWskazniki.ColumnInfo = resources.GetString("dgWskazniki.ColumnInfo");
      this.dgWskazniki.DataSource = this.bds;
      this.dgWskazniki.Dock = DockStyle.Fill;
      this.dgWskazniki.DrawMode = DrawModeEnum.OwnerDraw;
      this.dgWskazniki.ExtendLastCol = false;
      this.dgWskazniki.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
      this.dgWskazniki.Location = new Point(0, 0);
      this.dgWskazniki.Name = "dgWskazniki";
      this.dgWskazniki.OriginalFilter = "";
      this.dgWskazniki.Rows.Count = 2;
      this.dgWskazniki.Rows.DefaultSize = 17;
      this.dgWskazniki.Rows.Fixed = 2;
      this.dgWskazniki.Size = new Size(949, 523);
      this.dgWskazniki.StyleInfo = resources.GetString("dgWskazniki.StyleInfo");
      this.dgWskazniki.TabIndex = 0;
      this.dgWskazniki.RowColChange += new EventHandler(this.dgWskazniki_RowColChange);
      this.dgWskazniki.OwnerDrawCell += new OwnerDrawCellEventHandler(this.dgWskazniki_OwnerDrawCell);
      // 
      // bds
      // 
      this.bds.DataMember = "XTabWskWyk";
      this.bds.DataSource = this.ds;
      // 
      // ds
      // 
      this.ds.DataSetName = "DSXTabWskWyk";
      this.ds.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.filterCheckBox1);
      this.panel2.Controls.Add(this.infraFormExtender1);
      this.panel2.Controls.Add(this.infraForm5Buttons1);
      this.panel2.Dock = DockStyle.Bottom;
      this.panel2.Location = new Point(0, 523);
      this.panel2.Name = "panel2";
      this.panel2.Size = new Size(949, 31);
      this.panel2.TabIndex = 1;
      // 
      // filterCheckBox1
      // 
      this.filterCheckBox1.AutoSize = true;
      this.filterCheckBox1.Grid = this.dgWskazniki;
      this.filterCheckBox1.Location = new Point(12, 6);
      this.filterCheckBox1.Name = "filterCheckBox1";
      this.filterCheckBox1.Size = new Size(42, 17);
      this.filterCheckBox1.TabIndex = 3;
      this.filterCheckBox1.TabStop = false;
      this.filterCheckBox1.Text = "&Filtr";
      this.filterCheckBox1.UseVisualStyleBackColor = true;
      // 
      // infraFormExtender1
      // 
      this.infraFormExtender1.Location = new Point(72, 6);
      this.infraFormExtender1.Name = "infraFormExtender1";
      this.infraFormExtender1.Size = new Size(446, 16);
      this.infraFormExtender1.SupressKeyEvents = false;
      this.infraFormExtender1.TabIndex = 2;
      this.infraFormExtender1.TabStop = false;
      // 
      // infraForm5Buttons1
      // 
      this.infraForm5Buttons1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
      // 
      // 
      // 
      this.infraForm5Buttons1.BtnDopisz.ImageAlign = ContentAlignment.MiddleRight;
      this.infraForm5Buttons1.BtnDopisz.ImageIndex = 1;
      this.infraForm5Buttons1.BtnDopisz.Location = new Point(161, 0);
      this.infraForm5Buttons1.BtnDopisz.Margin = new Padding(6, 0, 0, 0);
      this.infraForm5Buttons1.BtnDopisz.Name = "btnDopisz";
      this.infraForm5Buttons1.BtnDopisz.TabIndex = 2;
      this.infraForm5Buttons1.BtnDopisz.Text = "&Dopisz";
      this.infraForm5Buttons1.BtnDopisz.UseVisualStyleBackColor = true;
      // 
      // 
      // 
      this.infraForm5Buttons1.BtnDrukuj.ImageAlign = ContentAlignment.MiddleRight;
      this.infraForm5Buttons1.BtnDrukuj.ImageIndex = 4;
      this.infraForm5Buttons1.BtnDrukuj.Location = new Point(323, 0);
      this.infraForm5Buttons1.BtnDrukuj.Margin = new Padding(5, 0, 0, 0);
      this.infraForm5Buttons1.BtnDrukuj.Name = "btnDrukuj";
      this.infraForm5Buttons1.BtnDrukuj.TabIndex = 5;
      this.infraForm5Buttons1.BtnDrukuj.Text = "D&rukuj";
      this.infraForm5Buttons1.BtnDrukuj.UseVisualStyleBackColor = true;
      this.infraForm5Buttons1.BtnDrukuj.Visible = false;
      // 
      // 
      // 
      this.infraForm5Buttons1.BtnOk.ImageAlign = ContentAlignment.MiddleRight;
      this.infraForm5Buttons1.BtnOk.ImageIndex = 0;
      this.infraForm5Buttons1.BtnOk.Location = new Point(80, 0);
      this.infraForm5Buttons1.BtnOk.Margin = new Padding(0);
      this.infraForm5Buttons1.BtnOk.Name = "btnOk";
      this.infraForm5Buttons1.BtnOk.TabIndex = 1;
      this.infraForm5Buttons1.BtnOk.Text = "&OK";
      this.infraForm5Buttons1.BtnOk.UseVisualStyleBackColor = true;
      this.infraForm5Buttons1.BtnOk.Visible = false;
      this.infraForm5Buttons1.BtnOkVisible = false;
      // 
      // 
      // 
      this.infraForm5Buttons1.BtnUsun.ImageAlign = ContentAlignment.MiddleRight;
      this.infraForm5Buttons1.BtnUsun.ImageIndex = 3;
      this.infraForm5Buttons1.BtnUsun.Location = new Point(323, 0);
      this.infraForm5Buttons1.BtnUsun.Margin = new Padding(6, 0, 0, 0);
      this.infraForm5Buttons1.BtnUsun.Name = "btnUsun";
      this.infraForm5Buttons1.BtnUsun.TabIndex = 4;
      this.infraForm5Buttons1.BtnUsun.Text = "&Usuń";
      this.infraForm5Buttons1.BtnUsun.UseVisualStyleBackColor = true;
      // 
      // 
      // 
      this.infraForm5Buttons1.BtnZmien.ImageAlign = ContentAlignment.MiddleRight;
      this.infraForm5Buttons1.BtnZmien.ImageIndex = 2;
      this.infraForm5Buttons1.BtnZmien.Location = new Point(242, 0);
      this.infraForm5Buttons1.BtnZmien.Margin = new Padding(6, 0, 0, 0);
      this.infraForm5Buttons1.BtnZmien.Name = "btnZmien";
      this.infraForm5Buttons1.BtnZmien.TabIndex = 3;
      this.infraForm5Buttons1.BtnZmien.Text = "&Zmień";
      this.infraForm5Buttons1.BtnZmien.UseVisualStyleBackColor = true;
      this.infraForm5Buttons1.Location = new Point(542, 3);
      this.infraForm5Buttons1.Margin = new Padding(0);
      this.infraForm5Buttons1.Name = "infraForm5Buttons1";
      this.infraForm5Buttons1.Size = new Size(398, 24);
      this.infraForm5Buttons1.TabIndex = 1;
      this.infraForm5Buttons1.OkClick += new EventHandler(this.infraForm5Buttons1_OkClick);
      this.infraForm5Buttons1.DopiszClick += new EventHandler(this.infraForm5Buttons1_DopiszClick);
      this.infraForm5Buttons1.ZmienClick += new EventHandler(this.infraForm5Buttons1_ZmienClick);
      this.infraForm5Buttons1.UsunClick += new EventHandler(this.infraForm5Buttons1_UsunClick);
      this.infraForm5Buttons1.DrukujClick += new EventHandler(this.infraForm5Buttons1_DrukujClick);
      // 
      // infraWordExcelToolStrip1
      // 
      this.infraWordExcelToolStrip1._Grid = this.dgWskazniki;
      this.infraWordExcelToolStrip1.Dock = DockStyle.None;
      this.infraWordExcelToolStrip1.Location = new Point(4, 0);
      this.infraWordExcelToolStrip1.Name = "infraWordExcelToolStrip1";
      this.infraWordExcelToolStrip1.Size = new Size(64, 25);
      this.infraWordExcelToolStrip1.TabIndex = 1;
      this.infraWordExcelToolStrip1.RefreshClick += new InfraWordExcelToolStrip.ToolStripButtonClick(this.infraWordExcelToolStrip1_RefreshClick);
      // 
      // FrmXTabWskWyk
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(949, 601);
      this.Controls.Add(this.toolStripContainer1);
      this.Name = "FrmXTabWskWyk";
      this.Text = "Wskaźniki";
      this.Load += new EventHandler(this.FrmXTabWskWyk_Load);
      this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
      this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
      this.toolStripContainer1.ContentPanel.ResumeLayout(false);
      this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
      this.toolStripContainer1.TopToolStripPanel.PerformLayout();
      this.toolStripContainer1.ResumeLayout(false);
      this.toolStripContainer1.PerformLayout();
      this.statusStrip.ResumeLayout(false);
      this.statusStrip.PerformLayout();
      this.panel1.ResumeLayout(false);
      ((ISupportInitialize)this.dgWskazniki).EndInit();
      ((ISupportInitialize)this.bds).EndInit();
      ((ISupportInitialize)this.ds).EndInit();
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
