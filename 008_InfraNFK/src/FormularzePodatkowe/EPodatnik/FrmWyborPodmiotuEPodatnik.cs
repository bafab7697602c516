/*
 * Modal dialog that lists the taxpayers held by the eDeklaracje application, sorted by name, and
 * lets the user pick one or create a new one. The caller may set DaneWprowadzoneIdPodmiotu and
 * _PokazOpcjeZapiszWybor before showing it, and Load then fills the list and preselects that id.
 * Adding a payer calls the application, records the new id and reloads the list so the new entry
 * is selected. On OK the chosen id and checkbox state are written back to the DaneWprowadzone
 * properties for the caller to read after ShowDialog returns.
 */
using Infra.Formy;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace Infra.NFK.FormularzePodatkowe.EPodatnik
{
	public class FrmWyborPodmiotuEPodatnik : Form
	{
		public bool DaneWprowadzoneZapiszWybor { get; set; } = true;
		/// <summary>
		/// Read on load to preselect a payer, then overwritten with the chosen id on OK or after a
		/// payer is added.
		/// </summary>
		public int DaneWprowadzoneIdPodmiotu { get; set; } = -1;
		public bool _PokazOpcjeZapiszWybor { get; set; } = true;

		private readonly eDeklaracje.API.Contracts.IApplication application;
		private XOkresy okres;

		private IContainer components;
		private Panel panel1;
		private Panel panel2;
		private Panel panel3;
		private Button btnAnuluj;
		private Button btnOK;
		private PictureBox pbIkona;
		private Label label1;
		private Button btnDodajPodmiot;
		private ListBox lstPodmiot;
		private CheckBox chkZapamietajWybor;
		private BindingSource bdsPodmioty;

		public FrmWyborPodmiotuEPodatnik(eDeklaracje.API.Contracts.IApplication application, XOkresy okres)
		{
			InitializeComponent();
			this.okres = okres;
			this.application = application;
		}

		public bool DaneWprowadzoneCzyDodanoPodmiot
		{
			get; private set;
		}

		void OdswiezPodmioty()
		{
			var lista = application.GetAllTaxPayers();
			ObjectBindingList<KodOpis> bh = new ObjectBindingList<KodOpis>();
			int selInd = -1;
			if (lista != null)
			{
				// Sorting must come before FirstIndexOf, because the index found is applied to the
				// list box, which shows items in this sorted order.
				Array.Sort(lista, (p1, p2) => p1.Name.CompareTo(p2.Name));
				selInd = lista.FirstIndexOf((p) => p.Id == DaneWprowadzoneIdPodmiotu);
				// The numeric id is kept as text in Kod, and btnOK_Click parses it back with
				// int.Parse.
				bh.AddRange(lista.Select((p) => new KodOpis(p.Id.ToString(), p.Name)));
			}
			bdsPodmioty.DataSource = bh;
			if (selInd >= 0)
				lstPodmiot.SelectedIndex = selInd;
		}

		private void FrmWyborPodmiotuEPodatnik_Load(object sender, EventArgs e)
		{
			try
			{
				pbIkona.Image = SystemIcons.Information.ToBitmap();
				OdswiezPodmioty();
				if (!_PokazOpcjeZapiszWybor)
				{
					chkZapamietajWybor.Checked = false;
					chkZapamietajWybor.Visible = false;
				}
				else
				{
					chkZapamietajWybor.Checked = this.DaneWprowadzoneZapiszWybor;
					chkZapamietajWybor.Visible = true;
				}
			}
			catch (Exception ex)
			{
				OknaDialogowe.ErrorWLoad(ex, this);
			}
		}

		private void lstPodmiot_Format(object sender, ListControlConvertEventArgs e)
		{
			KodOpis kod = (KodOpis)e.ListItem;
			e.Value = kod.Opis;
		}

		private void btnDodajPodmiot_Click(object sender, EventArgs e)
		{
			try
			{
				using (var dodajPodmiot = new FrmTextInputForm("Podaj nazwę podmiotu", "Proszę wpisać nazwę podmiotu, jaką utworzyć w programie ePodatnik", false,
					XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC")?.naSkrFirmy ?? ""))
				{
					dodajPodmiot.MaksymalnaDlugoscTekstu = 128;
					var result = dodajPodmiot.ShowDialog(this);
					if (!string.IsNullOrWhiteSpace(result))
					{
						var lst = bdsPodmioty.DataSource as ObjectBindingList<KodOpis>;
						// An exact, case-sensitive name match selects the existing entry instead
						// of creating a duplicate payer.
						if (lst != null && lst.Any((p) => p.Opis == result))
						{
							int si = lst.FirstIndexOf((p) => p.Opis == result);
							lstPodmiot.SelectedIndex = si;
						}
						else
						{
							var p = application.AddTaxPayer(result);
							this.DaneWprowadzoneCzyDodanoPodmiot = true;
							// Storing the new id before OdswiezPodmioty lets the reload select the
							// payer just added.
							DaneWprowadzoneIdPodmiotu = p.Id;
							OdswiezPodmioty();
						}
					}
				}
			}
			catch (Exception ex)
			{
				OknaDialogowe.ErrorSzablon("Wystąpił błąd przy dopisywaniu podmiotu", "Błąd", this, ex);
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// With nothing selected the dialog warns and stays open, leaving DialogResult unset.
			if (lstPodmiot.SelectedIndex < 0)
			{
				MessageBox.Show(this, "Proszę wybrać podmiot", "Nie wybrano podmiotu", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			DaneWprowadzoneZapiszWybor = chkZapamietajWybor.Checked;
			DaneWprowadzoneIdPodmiotu = int.Parse(((KodOpis)lstPodmiot.SelectedItem).Kod);
			DialogResult = DialogResult.OK;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			panel1 = new Panel();
			panel2 = new Panel();
			panel3 = new Panel();
			btnOK = new Button();
			btnAnuluj = new Button();
			label1 = new Label();
			pbIkona = new PictureBox();
			lstPodmiot = new ListBox();
			btnDodajPodmiot = new Button();
			chkZapamietajWybor = new CheckBox();
			bdsPodmioty = new BindingSource(components);
			panel1.SuspendLayout();
			panel2.SuspendLayout();
			panel3.SuspendLayout();
			((ISupportInitialize)pbIkona).BeginInit();
			((ISupportInitialize)bdsPodmioty).BeginInit();
			SuspendLayout();
			// 
			// panel1
			// 
			panel1.Controls.Add(pbIkona);
			panel1.Controls.Add(label1);
			panel1.Dock = DockStyle.Top;
			panel1.Location = new Point(0, 0);
			panel1.Name = "panel1";
			panel1.Size = new Size(476, 52);
			panel1.TabIndex = 0;
			// 
			// panel2
			// 
			panel2.Controls.Add(btnDodajPodmiot);
			panel2.Controls.Add(lstPodmiot);
			panel2.Dock = DockStyle.Fill;
			panel2.Location = new Point(0, 52);
			panel2.Name = "panel2";
			panel2.Size = new Size(476, 191);
			panel2.TabIndex = 1;
			// 
			// panel3
			// 
			panel3.Controls.Add(chkZapamietajWybor);
			panel3.Controls.Add(btnAnuluj);
			panel3.Controls.Add(btnOK);
			panel3.Dock = DockStyle.Bottom;
			panel3.Location = new Point(0, 243);
			panel3.Name = "panel3";
			panel3.Size = new Size(476, 37);
			panel3.TabIndex = 2;
			// 
			// btnOK
			// 
			btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnOK.Image = Infra.NFK.Properties.Resources.button_OK;
			btnOK.ImageAlign = ContentAlignment.MiddleRight;
			btnOK.Location = new Point(308, 6);
			btnOK.Name = "btnOK";
			btnOK.Size = new Size(75, 23);
			btnOK.TabIndex = 0;
			btnOK.Text = "&OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new EventHandler(btnOK_Click);
			// 
			// btnAnuluj
			// 
			btnAnuluj.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btnAnuluj.DialogResult = DialogResult.Cancel;
			btnAnuluj.Image = Infra.NFK.Properties.Resources.button_Anuluj;
			btnAnuluj.ImageAlign = ContentAlignment.MiddleRight;
			btnAnuluj.Location = new Point(389, 6);
			btnAnuluj.Name = "btnAnuluj";
			btnAnuluj.Size = new Size(75, 23);
			btnAnuluj.TabIndex = 1;
			btnAnuluj.Text = "&Anuluj";
			btnAnuluj.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point(51, 22);
			label1.Name = "label1";
			label1.Size = new Size(365, 13);
			label1.TabIndex = 0;
			label1.Text = "Proszę wybrać podmiot w programie ePodatnik, odpowiadający Twojej firmie";
			// 
			// pbIkona
			// 
			pbIkona.Location = new Point(12, 12);
			pbIkona.Name = "pbIkona";
			pbIkona.Size = new Size(32, 32);
			pbIkona.TabIndex = 1;
			pbIkona.TabStop = false;
			// 
			// lstPodmiot
			// 
			lstPodmiot.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			lstPodmiot.DataSource = bdsPodmioty;
			lstPodmiot.FormattingEnabled = true;
			lstPodmiot.Location = new Point(12, 6);
			lstPodmiot.Name = "lstPodmiot";
			lstPodmiot.Size = new Size(452, 134);
			lstPodmiot.TabIndex = 1;
			lstPodmiot.Format += new ListControlConvertEventHandler(lstPodmiot_Format);
			// 
			// btnDodajPodmiot
			// 
			btnDodajPodmiot.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnDodajPodmiot.Image = Infra.NFK.Properties.Resources.Dopisywanie;
			btnDodajPodmiot.ImageAlign = ContentAlignment.MiddleRight;
			btnDodajPodmiot.Location = new Point(308, 148);
			btnDodajPodmiot.Name = "btnDodajPodmiot";
			btnDodajPodmiot.Size = new Size(156, 23);
			btnDodajPodmiot.TabIndex = 2;
			btnDodajPodmiot.Text = "&Dodaj nowy";
			btnDodajPodmiot.UseVisualStyleBackColor = true;
			btnDodajPodmiot.Click += new EventHandler(btnDodajPodmiot_Click);
			// 
			// chkZapamietajWybor
			// 
			chkZapamietajWybor.AutoSize = true;
			chkZapamietajWybor.Checked = true;
			chkZapamietajWybor.CheckState = CheckState.Checked;
			chkZapamietajWybor.Location = new Point(12, 10);
			chkZapamietajWybor.Name = "chkZapamietajWybor";
			chkZapamietajWybor.Size = new Size(128, 17);
			chkZapamietajWybor.TabIndex = 3;
			chkZapamietajWybor.Text = "&Zapamiętaj mój wybór";
			chkZapamietajWybor.UseVisualStyleBackColor = true;
			// 
			// bdsPodmioty
			// 
			bdsPodmioty.DataSource = typeof(KodOpis);
			// 
			// FrmWyborPodmiotuEPodatnik
			// 
			AcceptButton = btnOK;
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnAnuluj;
			ClientSize = new Size(476, 280);
			Controls.Add(panel2);
			Controls.Add(panel1);
			Controls.Add(panel3);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FrmWyborPodmiotuEPodatnik";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Wybierz podmiot w programie ePodatnik";
			Load += new EventHandler(FrmWyborPodmiotuEPodatnik_Load);
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			panel2.ResumeLayout(false);
			panel3.ResumeLayout(false);
			panel3.PerformLayout();
			((ISupportInitialize)pbIkona).EndInit();
			((ISupportInitialize)bdsPodmioty).EndInit();
			ResumeLayout(false);
		}
	}
}
