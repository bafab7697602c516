/*
 * Lets the user write or change an attachment of an order or job: a description plus a list of
 * named files held in memory until OK. Dodaj or Modyfikuj fills the entity and shows the dialog.
 * The add-file and remove-file buttons keep the byte list and the visible list in step by index.
 * OK writes the attachment and then rewrites all of its file rows inside one transaction, and the
 * entity is returned only when that succeeded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace CRM
{
	/// <summary>
	/// Dopisanie lub zmiana załącznika zamówienia/zlecenia wybranego w sterowniku: opis (notatka) i lista plików
	/// (dodawane z dysku pod nazwą podaną przy wczytaniu). OK zapisuje załącznik i jego pliki w jednej transakcji.
	/// </summary>
	internal class FrmZalacznikiDM : Form
	{
		private Uprawnienia upr;
		private CntrlZalaczniki cntrl;
		private XOkresy okres;
		private CRMZalaczniki ent;
		/// <summary>
		/// True only when the form was opened through Dodaj; it chooses between insert and update
		/// in the OK handler and picks which error dialog is shown.
		/// </summary>
		private bool dopisanie;
		/// <summary>
		/// Holds the name and content of each file in the same order as the entries of lstPliki, so
		/// one selected index addresses both; this order becomes the lp numbers on save.
		/// </summary>
		private List<KeyValuePair<string, byte[]>> pliki = new List<KeyValuePair<string, byte[]>>();
		private TextBox txtOpis = new TextBox { Name = "txtOpis", Multiline = true, Dock = DockStyle.Top, Height = 90, MaxLength = 2000 };
		private ListBox lstPliki = new ListBox { Name = "lstPliki", Dock = DockStyle.Fill };
		private Button btnDodajPlik = new Button { Name = "btnDodajPlik", Text = "Dodaj plik", Width = 90 };
		private Button btnUsunPlik = new Button { Name = "btnUsunPlik", Text = "Usuń plik", Width = 90 };
		private Button btnOK = new Button { Name = "btnOK", Text = "&OK" };
		private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel };

		public FrmZalacznikiDM(Uprawnienia upr, CntrlZalaczniki cntrl, XOkresy okres)
		{
			this.upr = upr;
			this.cntrl = cntrl;
			this.okres = okres;
			Size = new Size(480, 380);
			StartPosition = FormStartPosition.CenterParent;
			FlowLayoutPanel przyciskiPlikow = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30 };
			przyciskiPlikow.Controls.AddRange(new Control[] { btnDodajPlik, btnUsunPlik });
			FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
			przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
			Controls.Add(lstPliki);
			Controls.Add(new Label { Text = "Pliki", Dock = DockStyle.Top, Height = 18 });
			Controls.Add(txtOpis);
			Controls.Add(new Label { Text = "Opis", Dock = DockStyle.Top, Height = 18 });
			Controls.Add(przyciskiPlikow);
			Controls.Add(przyciski);
			AcceptButton = btnOK;
			CancelButton = btnAnuluj;
			btnDodajPlik.Click += (s, e) =>
			{
				using (OpenFileDialog dlg = new OpenFileDialog())
					if (dlg.ShowDialog(this) == DialogResult.OK)
						DodajPlik(dlg.FileName);
			};
			// The entry is removed from pliki first, while SelectedIndex still points at it,
			// because removing the list item changes the selection.
			btnUsunPlik.Click += (s, e) => { if (lstPliki.SelectedIndex >= 0) { pliki.RemoveAt(lstPliki.SelectedIndex); lstPliki.Items.RemoveAt(lstPliki.SelectedIndex); } };
			btnOK.Click += btnOK_Click;
		}

		/// <summary>Dodaje plik z dysku pod nazwą podaną w oknie wczytania (bez nazwy - pomija).</summary>
		public void DodajPlik(string sciezka)
		{
			// The controller asks for the name under which the file is stored; an empty or blank
			// answer cancels the addition before anything is read from disk.
			string nazwa = cntrl.WczytajNazwePliku(sciezka, this);
			if (string.IsNullOrWhiteSpace(nazwa))
				return;
			// The whole file content is read into memory now, so later changes to the disk file do
			// not reach the saved attachment.
			pliki.Add(new KeyValuePair<string, byte[]>(nazwa, File.ReadAllBytes(sciezka)));
			lstPliki.Items.Add(nazwa);
		}

		public CRMZalaczniki Dodaj(IWin32Window oknoRodzica)
		{
			dopisanie = true;
			ent = new CRMZalaczniki { idZamow = cntrl.idZamow, nrZlec = cntrl.nrZlec };
			Text = "Załącznik - dopisywanie";
			return ShowDialog(oknoRodzica) == DialogResult.OK ? ent : null;
		}

		public CRMZalaczniki Modyfikuj(CRMZalaczniki pEnt, IWin32Window oknoRodzica)
		{
			ent = pEnt;
			Text = "Załącznik - zmiana";
			txtOpis.Text = ent.opis;
			// Stored files are loaded so the list starts from the saved state; idZalacznika must
			// have a value here.
			DataSet ds = CRMZalacznikiPliki.DajWszystkoDlaZalacznika(ent.idZalacznika.Value, new DataSet());
			foreach (DataRow r in ds.Tables[0].Rows)
			{
				pliki.Add(new KeyValuePair<string, byte[]>(r["PlikNazwa"].ToString(), (byte[])r["Plik"]));
				lstPliki.Items.Add(r["PlikNazwa"].ToString());
			}
			return ShowDialog(oknoRodzica) == DialogResult.OK ? ent : null;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			ent.opis = txtOpis.Text;
			Infra.Bazy.DostepBd baza = upr.DajDostepBd();
			baza.OtworzPolaczenie();
			// otw records whether this call opened the transaction; commit and rollback below run
			// only in that case.
			bool otw = baza.OtworzTransakcje();
			try
			{
				if (dopisanie)
					ent.Dopisz();
				else
				{
					ent.Modyfikuj();
					// On change, all stored files are deleted and rewritten from the list, so
					// removals and reordering need no separate tracking.
					CRMZalacznikiPliki.UsunWszystkie(ent.idZalacznika.Value);
				}
				for (int i = 0; i < pliki.Count; i++)
					new CRMZalacznikiPliki { idZalacznika = ent.idZalacznika.Value, lp = i + 1, plikNazwa = pliki[i].Key, plik = pliki[i].Value }.Dopisz();
				if (otw) baza.ZamknijTransakcje(true);
				baza.ZamknijPolaczenie();
			}
			catch (Exception ex)
			{
				if (otw) baza.ZamknijTransakcje(false);
				baza.ZamknijPolaczenie();
				if (dopisanie)
				{
					// Clearing the id lets a repeated OK start again from an entity without an id.
					ent.idZalacznika = null;
					OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
				}
				else
					OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
				// Returning here keeps the dialog open with the user's data, so the save can be
				// tried again.
				return;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
