namespace Infra.NFK.Rozrachunki
{
    partial class UCGridUzgadnianieRozrachunkow
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCGridUzgadnianieRozrachunkow));
            this.bdsParyRozlicz = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new DSUzgadnianieRozrachunkow();
            this.dgRozliczenia = new Infra.Formy.InfraFlexGrid();
            this.txtKwota = new Infra.Formy.InfraTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.bdsParyRozlicz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgRozliczenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKwota)).BeginInit();
            this.SuspendLayout();
            // 
            // bdsParyRozlicz
            // 
            this.bdsParyRozlicz.DataMember = "Rozliczenia";
            this.bdsParyRozlicz.DataSource = this.ds;
            this.bdsParyRozlicz.Filter = "";
            // 
            // ds
            // 
            this.ds.DataSetName = "DSUzgadnianie";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dgRozliczenia
            // 
            this.dgRozliczenia._TabTylkoPoEdytowalnych = true;
            this.dgRozliczenia.AllowEditing = true;
            this.dgRozliczenia.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
            this.dgRozliczenia.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.dgRozliczenia.AutoSearchDelay = 5D;
            this.dgRozliczenia.ColumnInfo = resources.GetString("dgRozliczenia.ColumnInfo");
            this.dgRozliczenia.DataSource = this.bdsParyRozlicz;
            this.dgRozliczenia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgRozliczenia.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgRozliczenia.ExtendLastCol = false;
            this.dgRozliczenia.FiltrIgnorujKolumne = null;
            this.dgRozliczenia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgRozliczenia.Location = new System.Drawing.Point(0, 0);
            this.dgRozliczenia.Name = "dgRozliczenia";
            this.dgRozliczenia.OriginalFilter = "";
            this.dgRozliczenia.Rows.Count = 3;
            this.dgRozliczenia.Rows.DefaultSize = 17;
            this.dgRozliczenia.Rows.Fixed = 3;
            this.dgRozliczenia.ShowCellLabels = false;
            this.dgRozliczenia.ShowThemedHeaders = C1.Win.C1FlexGrid.ShowThemedHeadersEnum.Columns;
            this.dgRozliczenia.Size = new System.Drawing.Size(971, 546);
            this.dgRozliczenia.StyleInfo = resources.GetString("dgRozliczenia.StyleInfo");
            this.dgRozliczenia.TabIndex = 1;
            this.dgRozliczenia.TestujMozliwoscEdycjiDlaTabulacji += new System.EventHandler<C1.Win.C1FlexGrid.RowColEventArgs>(this.dgRozliczenia_TestujMozliwoscEdycjiDlaTabulacji);
            this.dgRozliczenia.AfterRowColChange += new C1.Win.C1FlexGrid.RangeEventHandler(this.dgRozliczenia_AfterRowColChange);
            this.dgRozliczenia.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgRozliczenia_BeforeEdit);
            this.dgRozliczenia.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgRozliczenia_StartEdit);
            this.dgRozliczenia.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgRozliczenia_AfterEdit);
            this.dgRozliczenia.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgRozliczenia_SetupEditor);
            this.dgRozliczenia.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dgRozliczenia_OwnerDrawCell);
            this.dgRozliczenia.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgRozliczenia_KeyDown);
            this.dgRozliczenia.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgRozliczenia_MouseDown);
            // 
            // txtKwota
            // 
            this.txtKwota._AktualizujWartosc = false;
            this.txtKwota._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtKwota._NazwaPola = "";
            this.txtKwota._PoleWymagane = false;
            this.txtKwota._PowiekszajPierwszaLitere = false;
            this.txtKwota._WalidacjaAutomatyczna = false;
            this.txtKwota._WyswietlajBledy = false;
            this.txtKwota.CustomFormat = "N2";
            this.txtKwota.DataType = typeof(decimal);
            this.txtKwota.EditFormat.CustomFormat = "F2";
            this.txtKwota.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(((((C1.Win.C1Input.FormatInfoInheritFlags.FormatType | C1.Win.C1Input.FormatInfoInheritFlags.NullText)
                        | C1.Win.C1Input.FormatInfoInheritFlags.EmptyAsNull)
                        | C1.Win.C1Input.FormatInfoInheritFlags.TrimStart)
                        | C1.Win.C1Input.FormatInfoInheritFlags.TrimEnd)));
            this.txtKwota.EditMask = null;
            this.txtKwota.EmptyAsNull = true;
            this.txtKwota.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtKwota.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtKwota.ErrorInfo.ShowErrorMessage = false;
            this.txtKwota.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtKwota.Location = new System.Drawing.Point(403, 192);
            this.txtKwota.Name = "txtKwota";
            this.txtKwota.NullText = null;
            this.txtKwota.Size = new System.Drawing.Size(149, 20);
            this.txtKwota.TabIndex = 4;
            this.txtKwota.Tag = null;
            this.txtKwota.TextDetached = false;
            this.txtKwota.Visible = false;
            // 
            // UCGridUzgadnianieRozrachunkow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtKwota);
            this.Controls.Add(this.dgRozliczenia);
            this.Name = "UCGridUzgadnianieRozrachunkow";
            this.Size = new System.Drawing.Size(971, 546);
            ((System.ComponentModel.ISupportInitialize)(this.bdsParyRozlicz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgRozliczenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKwota)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource bdsParyRozlicz;
        private DSUzgadnianieRozrachunkow ds;
        private Infra.Formy.InfraFlexGrid dgRozliczenia;
        private Infra.Formy.InfraTextBox txtKwota;
    }
}
