/*
 * Lists foreign-system document headers (the XIDokNagDoD table) of one document group, either not
 * yet posted or already posted, and lets the user post them, restore a posted document or check
 * amount classification symbols. Callers build the form with a period and then open it through
 * OtworzFrmFKDokObceDoDekretacji, which stores the group, permissions and controller that every
 * button handler uses. After posting or restoring, the list is reloaded from the controller
 * through DsetObceSystemy, and PokazUkryj recomputes which buttons are enabled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.NFK.Pomocnicze;
using Infra.NFK.Rozrachunki;
using Infra.XInfra;


namespace Infra.NFK.ObceSystemy
{
	public partial class FrmFKDokObceDoDekretacji : Form
	{

		/// <summary>
		/// Write-only: swaps the dataset and rebinds bs, so the grid bound to bs shows the new
		/// rows.
		/// </summary>
		public DSObceSystemy DsetObceSystemy
		{
			set
			{
				ds = value;
				bs.DataSource = ds;
			}
		}

		XIDokObceGrupy xidokgrupa;
		CntrlObceSystemy cntrl;
		Bezpieczenstwo.Uprawnienia upr;
		Boolean autoexecute;

		/// <summary>
		/// True while the form shows unposted documents; set from the nowe argument and passed to
		/// every reload so the refreshed list keeps the same mode.
		/// </summary>
		bool niezadekretowane = true;
		XOkresy okres;

		public FrmFKDokObceDoDekretacji(XOkresy okres, bool autoexecute = false)
		{
			InitializeComponent();
			this.okres = okres;
			this.autoexecute = autoexecute;
		}


		/// <summary>
		/// Use this instead of ShowDialog, because cntrl, upr and xidokgrupa, which the handlers
		/// need, are only set here.
		/// </summary>
		public DialogResult OtworzFrmFKDokObceDoDekretacji(IWin32Window oknoRodzica, Bezpieczenstwo.Uprawnienia upr_, CntrlObceSystemy cntrl_, bool nowe, XIDokObceGrupy xidokgrupa_)
		{
			xidokgrupa = xidokgrupa_;
			upr = upr_;
			cntrl = cntrl_;
			this.niezadekretowane = nowe;
			String tytul = nowe ? "Dokumenty niezadekretowane" : "Dokumenty zadekretowane";
			tytul += String.Format(" - grupa: {0}{1} {2}", this.xidokgrupa.grupaDokRodzSystemu.Value, this.xidokgrupa.podgrupaNrSystemu.Value,
									this.xidokgrupa.nazwaGrupyDokumentow);
			label1.Text = tytul;
			PokazUkryj();
			return this.ShowDialog(oknoRodzica);
		}


		/// <summary>
		/// Restoring applies only to posted mode, while posting and classifying apply only to
		/// unposted mode; with no current row all three stay disabled, so the handlers can cast
		/// bs.Current without a null check.
		/// </summary>
		void PokazUkryj()
		{
			btnPrzywroc.Enabled = !niezadekretowane && bs.Current != null;
			btnDekretuj.Enabled = niezadekretowane && bs.Current != null;
			btnKlasyf.Enabled = niezadekretowane && bs.Current != null;
		}


		void btnPrzywroc_Click(object sender, EventArgs e)
		{
			XIDokNagDoD xidnag = XIDokNagDoD.DataRow2XIDokNagDoD(((DataRowView)bs.Current).Row);
			if (!cntrl.PrzywrocDokDoDekretacji(xidnag))
			{
				MessageBox.Show("Tego dokumentu nie można przywrócić");
			}
			else
			{
				this.DsetObceSystemy = cntrl.OdswiezDSXIDokNagDoD(xidnag.okresO.Value, xidnag.rok.Value, xidnag.mies.Value, xidnag.syDokumentu, this.niezadekretowane);
			}
			PokazUkryj();
		}

		private void btnDekretuj_Click(object sender, EventArgs e)
		{
			var xidnag = XIDokNagDoD.DataRow2XIDokNagDoD(((DataRowView)bs.Current).Row);
			// Posts the whole group for the current row's year and month, not only that row, and
			// returns the keys of the saved entries used for settlement below.
			KluczDowodu[] zapisaneDowody = cntrl.FK_DokObce_Dekretuj(this, xidokgrupa, xidnag.rok.Value, xidnag.mies.Value, null);
			this.DsetObceSystemy = cntrl.OdswiezDSXIDokNagDoD(xidnag.okresO.Value, xidnag.rok.Value, xidnag.mies.Value, xidnag.syDokumentu, this.niezadekretowane);
			// Automatic settlement runs only when the "AutoDow" check succeeds for the period.
			if (FKRozrachunkiCechy.CzyIstnieje(this.okres.okresO, "AutoDow"))
			{
				var cUzgadnianie = new CntrlUzgadnianie(this.upr, this.okres);
				var dataDo = DateTime.Today;
				var ZDDS = new DSWyborKth();
				XWykazWalut.DajWszystkoAktywne(ZDDS);
				var wszystkieWaluty = ZDDS.XWykazWalut.Select(w => w.SyWaluty).ToArray();
				using (var raport = new Infra.Formy.RaportPostepuDialog())
				{
					raport.InformacjaFormat = "{0}";
					raport.Text = "Automatyczne rozliczanie";
					raport.InformacjaPoczatkowa = "Wykonywanie akcji, proszę czekać...";
					raport.StylPaskaPostepu = ProgressBarStyle.Marquee;
					raport.MoznaAnulowac = true;//tak tutaj, bo to też musi być wyrażone w postępie
					raport.Logika = (Infra.Standardy.IRaportPostepu reporter) =>
					{
						// Accounts from all saved entries are merged, deduplicated and sorted,
						// e.g. {"202","201"} and {"202"} give {"201","202"}.
						List<string> kontaDoRozliczenia = new List<string>();
                        foreach (KluczDowodu kd in zapisaneDowody)
                        {
                            kontaDoRozliczenia.AddRange(cUzgadnianie.DajKontaDowoduDoAutomatycznegoRozliczeniaPrzyZapisieDowodu(kd));
                        }
                        string[] kontaDoRozliczeniaTablica = kontaDoRozliczenia.Distinct().ToArray();
                        Array.Sort(kontaDoRozliczeniaTablica);
                        return cUzgadnianie.AutomatycznieRozlicz(kontaDoRozliczeniaTablica, wszystkieWaluty, dataDo,reporter);
					};
					raport.ShowDialog(this);
					// Abort means the settlement logic failed; otherwise Wynik holds the count it
					// returned, which is reported for both cancel and normal completion.
					if (raport.DialogResult == System.Windows.Forms.DialogResult.Abort) { Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji.", raport.Blad); }
					else
					{
						int napisLicznik = (int)raport.Wynik;
						if (raport.DialogResult == System.Windows.Forms.DialogResult.Cancel)
						{
							MessageBox.Show("Automatyczne rozliczanie zostało przerwane. Utworzono: " + napisLicznik + " rozliczeń.", "Automatyczne rozliczanie", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						else
						{
							MessageBox.Show("Automatyczne rozliczanie zakończone. Utworzono: " + napisLicznik + " rozliczeń.", "Automatyczne rozliczanie", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
				}
			}
			PokazUkryj();
		}

		private void FrmFKDokObceDoDekretacji_Load(object sender, EventArgs e)
		{

		}

		private void button1_Click(object sender, EventArgs e)
		{
			var xidnag = XIDokNagDoD.DataRow2XIDokNagDoD(((DataRowView)bs.Current).Row);
			cntrl.NoweSyKlasyfPozDok(xidokgrupa, xidnag.rok.Value, xidnag.mies.Value, this);
		}

		/// <summary>
		/// In auto mode, posting starts as soon as the form appears, and the form closes if no rows
		/// remain afterwards.
		/// </summary>
		private void FrmFKDokObceDoDekretacji_Shown(object sender, EventArgs e)
		{
			if (this.autoexecute)
			{
				if (this.bs.Current != null)
					this.btnDekretuj_Click(null,null);
				if (this.bs.Count == 0)
				{
					this.Close();
				}
			}
		}
	}
}
