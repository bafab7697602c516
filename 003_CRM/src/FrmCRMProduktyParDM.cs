/*
 * Dialog for adding or changing one product parameter: code, name, name in a language, type, value
 * type, presentation order, precision and expression. The fields are label and control pairs in a
 * two-column TableLayoutPanel, so the order of the Tekst and Lista calls sets the row order. Dodaj
 * takes the group and product from the controller's current selection and preselects type W.
 * Modyfikuj loads an existing parameter and locks its code. OK checks the code and the two integer
 * fields, refuses a duplicate code when adding, copies the values into ent and saves through the
 * controller, closing only on success.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace CRM
{
	/// <summary>
	/// Dopisanie lub zmiana parametru produktu wybranego w sterowniku (kodGrupy, kodProduktu).
	/// Kod wymagany i przy dopisaniu niepowtarzalny w produkcie, przy zmianie stały; typ:
	/// O - obliczana, S - słownik, W - wprowadzana; typ wartości: N - numeryczna, A - alfabetyczna.
	/// </summary>
	public class FrmCRMProduktyParDM : Form
	{
		private Uprawnienia upr;
		private CntrlCRMProduktyPar cntrl;
		private XOkresy okres;
		private CRMProduktyPar ent;
		private bool dopisanie;
		private TableLayoutPanel tab = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
		/// <summary>
		/// These are created by Tekst and Lista in the constructor, because each call also adds its
		/// label to tab.
		/// </summary>
		private TextBox txtKod, txtNazwa, txtNazwaJezyk, txtLpPrezentacji, txtPrecyzja, txtWyrazenie;
		private ComboBox cmbTyp, cmbTypWartosci;
		private Button btnOK = new Button { Name = "btnOK", Text = "&OK" };
		private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel };

		public FrmCRMProduktyParDM(Uprawnienia upr, CntrlCRMProduktyPar cntrl, XOkresy okres)
		{
			this.upr = upr;
			this.cntrl = cntrl;
			this.okres = okres;
			Size = new Size(480, 330);
			StartPosition = FormStartPosition.CenterParent;
			// The first column holds the labels at a fixed width, and the second stretches with
			// the form.
			tab.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140));
			tab.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			txtKod = Tekst("txtKod", "Kod", 20);
			txtNazwa = Tekst("txtNazwa", "Nazwa", 100);
			txtNazwaJezyk = Tekst("txtNazwaJezyk", "Nazwa (język)", 100);
			cmbTyp = Lista("cmbTyp", "Typ", "O - obliczana", "S - słownik", "W - wprowadzana");
			cmbTypWartosci = Lista("cmbTypWartosci", "Typ wartości", "N - numeryczna", "A - alfabetyczna");
			txtLpPrezentacji = Tekst("txtLpPrezentacji", "Lp. prezentacji", 9);
			txtPrecyzja = Tekst("txtPrecyzja", "Precyzja", 2);
			txtWyrazenie = Tekst("txtWyrazenie", "Wyrażenie", 2000);
			FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
			przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
			Controls.Add(tab);
			Controls.Add(przyciski);
			AcceptButton = btnOK;
			CancelButton = btnAnuluj;
			btnOK.Click += btnOK_Click;
		}

		private TextBox Tekst(string nazwa, string opis, int dlugosc)
		{
			tab.Controls.Add(new Label { Text = opis, AutoSize = true, Anchor = AnchorStyles.Left });
			TextBox t = new TextBox { Name = nazwa, MaxLength = dlugosc, Dock = DockStyle.Fill };
			tab.Controls.Add(t);
			return t;
		}

		private ComboBox Lista(string nazwa, string opis, params string[] pozycje)
		{
			tab.Controls.Add(new Label { Text = opis, AutoSize = true, Anchor = AnchorStyles.Left });
			ComboBox c = new ComboBox { Name = nazwa, DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
			c.Items.AddRange(pozycje);
			// Lists always start with the first item selected, so Text[0] in btnOK_Click always
			// has a character.
			c.SelectedIndex = 0;
			tab.Controls.Add(c);
			return c;
		}

		/// <summary>
		/// Picks the item whose first letter equals kod, so 'W' selects "W - wprowadzana". A null
		/// or unknown code leaves the current choice.
		/// </summary>
		private static void Wybierz(ComboBox c, char? kod)
		{
			for (int i = 0; i < c.Items.Count; i++)
				if (kod != null && c.Items[i].ToString()[0] == kod.Value)
					c.SelectedIndex = i;
		}

		public CRMProduktyPar Dodaj(IWin32Window oknoRodzica)
		{
			dopisanie = true;
			ent = new CRMProduktyPar();
			// The new parameter belongs to the product selected in the controller, so those
			// controller fields must be set before Dodaj.
			ent.kodGrupy = cntrl.kodGrupy;
			ent.kodProduktu = cntrl.kodProduktu;
			Text = "Parametr produktu " + ent.kodGrupy + "/" + ent.kodProduktu + " - dopisywanie";
			Wybierz(cmbTyp, 'W');
			return ShowDialog(oknoRodzica) == DialogResult.OK ? ent : null;
		}

		public CRMProduktyPar Modyfikuj(CRMProduktyPar pEnt, IWin32Window oknoRodzica)
		{
			ent = pEnt;
			Text = "Parametr produktu " + ent.kodGrupy + "/" + ent.kodProduktu + " - zmiana";
			txtKod.Text = ent.kod;
			txtKod.ReadOnly = true;
			txtNazwa.Text = ent.nazwa;
			txtNazwaJezyk.Text = ent.nazwaJezyk;
			Wybierz(cmbTyp, ent.typ);
			Wybierz(cmbTypWartosci, ent.typWartosci);
			// A null number becomes an empty box, which Liczba reads back as null.
			txtLpPrezentacji.Text = ent.lpPrezentacji.ToString();
			txtPrecyzja.Text = ent.precyzja.ToString();
			txtWyrazenie.Text = ent.wyrazenie;
			return ShowDialog(oknoRodzica) == DialogResult.OK ? ent : null;
		}

		/// <summary>
		/// Empty text is valid and gives null. Other text must parse as an int; otherwise a warning
		/// is shown, focus moves to the box and the method returns false. With MaxLength 9, typed
		/// input stays within the int range.
		/// </summary>
		private bool Liczba(TextBox t, string opis, out int? wynik)
		{
			wynik = null;
			if (t.Text.Trim() == "")
				return true;
			if (int.TryParse(t.Text.Trim(), out int i))
			{
				wynik = i;
				return true;
			}
			OknaDialogowe.WarningSzablon(opis + " musi być liczbą całkowitą", "Uwaga", this);
			t.Focus();
			return false;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			string kod = txtKod.Text.Trim();
			if (kod == "")
			{
				OknaDialogowe.WarningSzablon("Podaj kod parametru", "Uwaga", this);
				return;
			}
			// Precision is checked only when the presentation order passed, because ||
			// short-circuits.
			if (!Liczba(txtLpPrezentacji, "Lp. prezentacji", out int? lp) || !Liczba(txtPrecyzja, "Precyzja", out int? precyzja))
				return;
			// The duplicate check is scoped to this group and product and runs only when adding.
			if (dopisanie && cntrl.CzyIstnieje(ent.kodGrupy, ent.kodProduktu, kod))
			{
				OknaDialogowe.WarningSzablon("Parametr o kodzie " + kod + " już istnieje", "Uwaga", this);
				return;
			}
			ent.kod = kod;
			ent.nazwa = txtNazwa.Text.Trim();
			ent.nazwaJezyk = txtNazwaJezyk.Text.Trim();
			// The stored type is the first letter of the chosen item: O, S or W for typ, and N or
			// A for the value type.
			ent.typ = cmbTyp.Text[0];
			ent.typWartosci = cmbTypWartosci.Text[0];
			ent.lpPrezentacji = lp;
			ent.precyzja = precyzja;
			// The expression is stored as typed, without trimming.
			ent.wyrazenie = txtWyrazenie.Text;
			try
			{
				if (dopisanie)
					cntrl.IntDodaj(ent);
				else
					cntrl.IntModyfikuj(ent);
			}
			catch (Exception ex)
			{
				if (dopisanie)
					OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
				else
					OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
				return;
			}
			// Set only after a successful save. The button has no DialogResult of its own, so
			// errors leave the dialog open.
			DialogResult = DialogResult.OK;
		}
	}
}
