/*
 * A window that holds report parameters, computes account turnovers and balances from them and
 * shows the result in the grid, a printout or an Excel file. Parameters live as an array of
 * FKWartDomyslnePar records (parametryTab) and as the ParametryRaportu object that cZarzadzanie
 * parses from it (parametry). Each control or popup change builds one changed record;
 * UstawParametr merges it into a copy of the array and UstawParametry applies templates, compares
 * old and new parameters, and then either recalculates (PrzeliczenieDanych), only refilters
 * (AktualizacjaFiltra) or does neither, before writing the values back into the controls.
 * blokadaZmianyParametrow keeps the control events raised by that write-back from re-entering, and
 * nothing is calculated until Show, Print or Excel sets gridPokazany.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;

namespace Infra.NFK.PlanKont.ObrotySalda
{
	/// <summary>Okno do obliczania obrotów i sald - z obliczaniem według CIT</summary>
	public partial class FrmObrotySaldaCit : Form
	{
		/// <summary>
		/// Permissions object, passed on to every child control, dialog and popup the window opens.
		/// </summary>
		Infra.Bezpieczenstwo.Uprawnienia upr;
		/// <summary>
		/// Controller that calculates, filters, aggregates and exports the turnover data.
		/// </summary>
		CntrlObrotySalda cntrl;
		/// <summary>
		/// Controller for report settings: parses parameter arrays, builds writable parameter
		/// records and loads templates and definitions.
		/// </summary>
		CntrlZarzadzanieRaportami cZarzadzanie;

		/// <summary>
		/// Raw parameter records, looked up by wDomSymbPar. Null until Load fills it; until then
		/// UstawParametr ignores every change.
		/// </summary>
		FKWartDomyslnePar[] parametryTab;										// lista wartości parametrów
		/// <summary>
		/// Parsed form of parametryTab. It is replaced together with the array at the end of
		/// UstawParametry, and it is null before the first call, which forces a full recalculation.
		/// </summary>
		ParametryRaportu parametry;												// listy wartości parametrów - rozszerzony pzdkefiniowany typ
		/// <summary>
		/// Code and description of the function named by funkcjaKod. Its Kod picks the dialog
		/// variant in WyborOpcji and is passed to every parameter-template lookup.
		/// </summary>
		Infra.Typy.KodOpis funkcja;
		/// <summary>
		/// Unfiltered result of the last calculation, kept so that a filter-only change can be
		/// applied without calculating again.
		/// </summary>
		KontaDoZestObrotySalda[] dane;											// pobrane dane
		/// <summary>
		/// Filtered and aggregated rows; the grid, the printout and the Excel export all read this
		/// field.
		/// </summary>
		IEnumerable<KontaDoZestObrotySalda> danePrzefiltrowane;					// dane przefiltrowane
		/// <summary>
		/// Last selection-template code that loaded without error, in "P|code" or "G|code" form; it
		/// pre-fills the selection-template popup.
		/// </summary>
		string zastosowanyWzorzecSelekcji;										// zastosowany wzorzec selekcji - wykorzystywany przy zmianie
		/// <summary>
		/// Document-choice key in the same "P|symbol" or "G|symbol" form, written by
		/// ZastosujWyborDok and pre-filled into the document-choice popup.
		/// </summary>
		string zastosowanyWyborDokumentow;										// kod wzorca Wybór dokumentów - wykorzystywane przy zmianie
		/// <summary>
		/// False until Show, Print or Excel is used. While it is false, PrzeliczenieDanych gives
		/// the grid an empty array instead of calculating.
		/// </summary>
		bool gridPokazany;
		/// <summary>
		/// Set for the whole run of UstawParametry. Change events from controls that it updates
		/// then return at once and cannot start a nested update.
		/// </summary>
		bool blokadaZmianyParametrow;											// blokada ustawienia parametrów przez propertici
		/// <summary>
		/// Accounting period. okresO is the key passed to calculations, and dataOd/dataDo bound the
		/// calendar and fill the title.
		/// </summary>
		XInfra.XOkresy okres;
		
		// konstruktor
		public FrmObrotySaldaCit(Infra.Bezpieczenstwo.Uprawnienia upr, CntrlObrotySalda cntrl, string funkcjaKod,
			Infra.XInfra.XOkresy okres)
		{
			// Must run first, because every following line uses the controls it creates.
			InitializeComponent();

			this.okres = okres;
			// The window stays invisible until Load has applied the default parameters; Load sets
			// the opacity back to 1.
			this.Opacity = 0;
			this.upr = upr;
			this.cntrl = cntrl;
			// The report-settings controller is built for the same user and period as the window.
			cZarzadzanie = new Infra.NFK.ZarzadzanieRaportami.CntrlZarzadzanieRaportami(upr, okres);
			grid.Init(upr, okres);

			funkcja = cntrl.DajKodOpisFunkcji(funkcjaKod);

			// kolory
			pnlParametryPodstawowe.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "10KolOb", pnlParametryPodstawowe.BackColor);
			// Colours come from FKParKolory for this period; the designer colour is the fallback.
			pnlParametryDodatkowe.BackColor = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "20KolOb", pnlParametryDodatkowe.BackColor);
			pnlPrzyciski.BackColor = SystemColors.Control;

			// The day editor can only pick dates inside the accounting period.
			this.ideOkresDzien.Calendar.MinDate = okres.dataOd;
			this.ideOkresDzien.Calendar.MaxDate = okres.dataDo;

			ucWczytanieOkresowDlaKolumn1.Init(upr, okres);
			ucWyborKontPanel1.Init(upr, okres);
			// The account-choice panel receives the function code as its default definition
			// symbol.
			ucWyborKontPanel1.WyborKontSymbDef = funkcjaKod;

			// Adds the single document-choice header row. ZastosujWyborDok writes into row 0, so
			// this row must exist before any document definition is applied.
			dsWybDok.FKWyborDokWyk.AddFKWyborDokWykRow((short)okres.okresO, upr.Login, funkcja.Kod, funkcja.Opis, "", "", false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);

			// Extends the form with the period-related behaviour supplied by CntrlXOkresy.
			Infra.XInfra.CntrlXOkresy.ExtendForm(this, okres, false);
		}

		/// <summary>
		/// Opens the full parameter dialog. Function "FK-EWObroty-01" gets a dialog that edits only
		/// the parameter records; any other function also edits the column periods. On OK the
		/// result goes through UstawParametry like any other change, and an exception only shows an
		/// error and leaves the parameters unchanged.
		/// </summary>
		private void WyborOpcji()
		{
			try
			{
				if (funkcja.Kod == "FK-EWObroty-01")
				{
					// wariant dla obrotów dynamicznie
					using (FrmWartosciDomyslneDM frm = new FrmWartosciDomyslneDM(upr, cZarzadzanie, funkcja, true, okres))
					{
						// The dialog starts from the current records. Its result is a whole new
						// array, not a single changed record.
						frm.DaneWprowadzone = parametryTab;

						if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
						{
							UstawParametry(frm.DaneWprowadzone);
						}
					}
				}
				else
				{
					// wariant dla opcji standardowych:
					using (FrmWartosciDomyslne2i3DM frm = new FrmWartosciDomyslne2i3DM(upr, cZarzadzanie, funkcja, true, okres))
					{
						frm.DaneWprowadzone = parametryTab;
						frm.DaneWprowadzoneOkresy = parametry.OkresyKolumny; // dla celów okien dialogowych, nie będzie brany pod uwagę jeżeli parametr nie będzie wybrany

						if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
						{
							// The two-argument overload replaces the column periods with the ones
							// edited in the dialog, even when the template did not change.
							UstawParametry(frm.DaneWprowadzone, frm.DaneWprowadzoneOkresy);
						}
					}
				}
			}
			catch (Exception exc)
			{
				Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystapił błąd podczas zmiany wartości parametrów.", "Zmiana parametrów", exc);
			}
		}
		
		/// <summary>
		/// Linear search by parameter symbol that returns the first match. Example: symbols [A, B]
		/// searched for B give 1; a missing symbol or a null array gives -1.
		/// </summary>
		private int ZnajdzIndexParametru(string symbolParametru)
		{
			int index = -1;

			if (parametryTab != null)
			{
				for (int i = 0; i < parametryTab.Length; i++)
				{
					if (parametryTab[i].wDomSymbPar == symbolParametru)
					{
						index = i;
						break;
					}
				}
			}

			return index;
		}

		/// <summary>
		/// Writes parametry into every control. It is called only from UstawParametry, so the
		/// change events that these assignments raise reach UstawParametry while the lock is set
		/// and return without effect.
		/// </summary>
		private void OdswiezPanelParametrow()
		{
			// The combo value is "P|" for a private template or "G|" for a general one, followed
			// by the template code; a private "W1" becomes "P|W1".
			cmbWzorzecPrezentacji.SelectedValue = (parametry.WzorzecPrezentacjiPrywatny ? "P" : "G") + "|" + parametry.WzorzecPrezentacji;
			// The error mark is cleared only when the value matched an entry in the template list.
			if (!string.IsNullOrEmpty(cmbWzorzecPrezentacji.SelectedValue as string)) cmbWzorzecPrezentacji._ClearErrors();

			cmbNrZnacznikaCit.SelectedItem = parametry.NrZnacznikaCIT;

			// The layout is switched first, so the values set below go into the controls that are
			// actually on screen.
			UstawRodzajWczytaniaOkresu();

			switch (parametry.OkresRaportu)
			{
				case OkresRaportuEnum.DlaRaportu:
					cmbOkresRodzaj.SelectedItem = parametry.OkresRodzaj;
					switch (parametry.OkresRodzaj)
					{
						case OkresRodzajEnum.Miesiac:
							if (parametry.OkresMc != null)
							{
								// Searches the month list for the stored year and month. If no row
								// matches, the combo keeps its previous selection.
								for (int i = 0; i < bdsOkresyMc.Count; i++)
								{
									Typy.RokMiesiac mc = parametry.OkresMc.Value;
									DSWartosciDomyslne.FKOkresySprawozdawczeRow okres = (DSWartosciDomyslne.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMc[i]).Row;
									if (okres.Rok == mc.Rok && okres.Mies == mc.Miesiac)
									{
										cmbOkresMiesiac.SelectedIndex = i;
										break;
									}
								}
							}
							else
							{
								// Index -1 clears the selection when no month is stored.
								cmbOkresMiesiac.SelectedIndex = -1;
							}
							cmbOkresMiesiac._ClearErrors();
							break;
						case OkresRodzajEnum.Dzien:
							if (parametry.OkresDzien != null)
							{
								ideOkresDzien.Value = parametry.OkresDzien.Value;
							}
							else
							{
								// With no stored day, the default day is used. It is written into
								// parametry as well as into the editor, so the calculation sees
								// the same day that is shown.
								DateTime? data = DajDomyslnyDzienDoObliczen();
								if (data != null)
								{
									parametry.OkresDzien = data.Value;
									ideOkresDzien.Value = data.Value;
								}
								else
								{
									// With no default day either, the editor is left empty.
									ideOkresDzien.ValueIsDbNull = true;
								}
							}
							ideOkresDzien._ClearErrors();
							break;
					}
					break;
				case OkresRaportuEnum.DlaKolumnyWiersza:
					// Any period kind other than Dzien is shown as the month radio button.
					if (parametry.OkresRodzaj == OkresRodzajEnum.Dzien)
					{
						rbOkresKolDzien.Checked = true;
					}
					else
					{
						rbOkresKolMc.Checked = true;
					}
					// Column periods are reloaded from the print-template definition only when the
					// control's current periods differ from the parameters; an unchanged set is
					// left alone.
					if (!cZarzadzanie.CzyOkresyKolumnTakieSame(parametry.OkresRodzaj, ucWczytanieOkresowDlaKolumn1.DaneWprowadzone, parametry.OkresyKolumny))
					{
						DSWzorceWydrukow dsWzorcaWydrukow = new DSWzorceWydrukow();
						cZarzadzanie.DajDefinicjeWzorcaWydrukow(parametry.WzorzecPrezentacji, parametry.WzorzecPrezentacjiPrywatny, dsWzorcaWydrukow);
						ucWczytanieOkresowDlaKolumn1.UstawDane(dsWzorcaWydrukow.FKObrotySaldaWzorceSzablony, parametry.OkresyKolumny);
					}
					break;
			}
			// Status dokumentów
			if (parametry.StatusDokumentow != null)
			{
				// Only statuses offered in the list (the three parent statuses bound in Load) are
				// checked. A stored Zaksiegowany plus ZaksiegowanyMcZamkniety therefore shows as
				// Zaksiegowany alone.
				var dostepneStatusyDoWyboru = (ObjectBindingList<StatusDokumentowEnum>)cmbStatusDokumentow.DataSource.DataSource;
				cmbStatusDokumentow._CheckedItems = (
					from status in parametry.StatusDokumentow
					where dostepneStatusyDoWyboru.Contains(status)
					select (object)status
				).ToArray();
			}
			else
			{
				// A null status list unchecks everything.
				cmbStatusDokumentow._CheckedItems = new object[0];
			}

			// wartości zaznaczone za pomocą linków
			lblPoziomZnacznika.Text = PoziomZnacznikaEnumRozszerzenia.DajOpis(parametry.PoziomZnacznikaRodzaj) + ": " + parametry.PoziomZnacznikaOpis.ToLower();
			// A null account-kind list is shown as "(brak)"; otherwise the kind descriptions are
			// joined with commas.
			lblRodzajKont.Text = parametry.RodzajKont != null ? string.Join(", ", parametry.RodzajKont.Select(r => RodzajKontEnumRozszerzenia.DajOpis(r)).ToArray()) : "(brak)";
			
			StringBuilder sb = new StringBuilder();
			sb.Append(WalutaEnumRozszerzenia.DajOpis(parametry.Waluta));
			// The currency symbol is appended only in the mode that restricts the report to
			// currency accounts in one currency.
			if (parametry.Waluta == WalutaEnum.TylkoKontaWalutoweWWalucie)
			{
				sb.Append(", ").Append(parametry.WalutaSymbol);
			}
			if (parametry.WalutaPoziomPrezentacji != null)
			{
				sb.Append(", ").Append(WalutaPozionPrezentacjiEnumRozszerzenia.DajOpis(parametry.WalutaPoziomPrezentacji.Value));
			}
			lblWaluta.Text = sb.ToString();

			lblRozrachunkowe.Text = RozrachunkoweEnumRozszerzenia.DajOpis(parametry.Rozrachunkowe);
			if (!string.IsNullOrEmpty(parametry.RozrachunkoweObiekt)) lblRozrachunkowe.Text += ", " + parametry.RozrachunkoweObiekt;

			// Starts from the code of the register-object mode. Symbols are appended only for a
			// mode other than Wszystkie with at least one symbol, and Wszystkie is replaced by the
			// plain text "Wszystkie".
			lblObiektyEwidencyjne.Text = ObiektyEwidencyjneEnumRozszerzenia.DajKod(parametry.ObiektyEwidencyjne);
			if (parametry.ObiektyEwidencyjne != ObiektyEwidencyjneEnum.Wszystkie && parametry.ObiektyEwidencyjneSymbole != null && parametry.ObiektyEwidencyjneSymbole.Length > 0)
			{
				lblObiektyEwidencyjne.Text += ", " + string.Join(", ", parametry.ObiektyEwidencyjneSymbole);
			}
			else if (parametry.ObiektyEwidencyjne == ObiektyEwidencyjneEnum.Wszystkie)
			{
				lblObiektyEwidencyjne.Text = "Wszystkie";
			}

			lblSalda.Text = SaldaEnumRozszerzenia.DajOpis(parametry.Salda);

			lblBezZerowychKont.Text = BezZerowychKontEnumRozszerzenia.DajOpis(parametry.BezZerowychKont);

			// The zero-period option is shown only for templates whose kind is Wiersze. If the
			// lookup throws, the flag stays false and the option is hidden.
			bool czyWGDanejFunkcji = false;
			try
			{
				czyWGDanejFunkcji = cntrl.DajRodzajWzorcaPrezentacji(parametry.WzorzecPrezentacji, parametry.WzorzecPrezentacjiPrywatny) == RodzajRaportuEnum.Wiersze;
			}
			catch { }
			lblBezZerowychOkresów.Text = BezZerowychOkresowEnumRozszerzenia.DajOpis(parametry.BezZerowychOkresow);
			lblBezZerowychOkresów.Visible = czyWGDanejFunkcji;
			lnkBezZerowychOkresow.Visible = czyWGDanejFunkcji;
		}

		/// <summary>
		/// Rearranges the period controls in the table layout: either the report period (kind combo
		/// plus a month or day field) or the expandable column-period panel. It remembers whether
		/// drawing was already suspended, so a nested call does not resume drawing early.
		/// </summary>
		private void UstawRodzajWczytaniaOkresu()
		{
			bool redraw = this.redrawManager.IsDrawingSuspended(toolStripContainer1);
			this.redrawManager.SuspendDrawing(toolStripContainer1);

			try
			{
				// Both fields are reset to not required, and only the one left active is marked
				// required below.
				cmbOkresMiesiac._Wymagane = false;
				ideOkresDzien._Wymagane = false;

				switch (parametry.OkresRaportu)
				{
					case OkresRaportuEnum.DlaRaportu:
						// usunięcie okresu dla kolumny
						if (pnlParametryPodstawowe.Controls.Contains(pnlOkresDlaKolumn))
						{
							pnlParametryPodstawowe.Controls.Remove(pnlOkresDlaKolumn);

							if (!pnlParametryPodstawowe.Controls.Contains(lblOpisOkresRaport))
							{
								pnlParametryPodstawowe.Controls.Add(lblOpisOkresRaport,		0, 2);
								pnlParametryPodstawowe.Controls.Add(pnlOkresDlaRaportu,		1, 2);
							}
						}
						switch (parametry.OkresRodzaj)
						{
							case OkresRodzajEnum.Miesiac:
								// The month combo and the day editor share cell (1, 0), so the one
								// not needed is removed and the other one is put in its place.
								if (pnlOkresDlaRaportu.Controls.Contains(ideOkresDzien))
								{
									pnlOkresDlaRaportu.Controls.Remove(ideOkresDzien);
									pnlOkresDlaRaportu.Controls.Add(cmbOkresMiesiac, 1, 0);
								}
								cmbOkresMiesiac._Wymagane = true;
								cmbOkresMiesiac._ClearErrors();
								cmbOkresMiesiac.Visible = true;
								break;
							case OkresRodzajEnum.Dzien:
								if (pnlOkresDlaRaportu.Controls.Contains(cmbOkresMiesiac))
								{
									pnlOkresDlaRaportu.Controls.Remove(cmbOkresMiesiac);
									pnlOkresDlaRaportu.Controls.Add(ideOkresDzien, 1, 0);
								}
								ideOkresDzien._Wymagane = true;
								ideOkresDzien._ClearErrors();
								ideOkresDzien.Visible = true;
								break;
						}
						break;
					case OkresRaportuEnum.DlaKolumnyWiersza:
						// usunięcie okresu podstawowego
						if (pnlParametryPodstawowe.Controls.Contains(lblOpisOkresRaport))
						{
							pnlParametryPodstawowe.Controls.Remove(lblOpisOkresRaport);
							pnlParametryPodstawowe.Controls.Remove(pnlOkresDlaRaportu);

							if (!pnlParametryPodstawowe.Controls.Contains(pnlOkresDlaKolumn))
							{
								pnlParametryPodstawowe.Controls.Add(pnlOkresDlaKolumn, 0, 2);
							}
						}

						// The column-period control switches to the same month or day kind as the
						// report.
						ucWczytanieOkresowDlaKolumn1.RodzajOkresu = parametry.OkresRodzaj;
						ucWczytanieOkresowDlaKolumn1._ClearErrors();
						break;
				}
			}
			finally
			{
				// Drawing is resumed only by the call that suspended it.
				if (!redraw) this.redrawManager.ResumeDrawing(toolStripContainer1);
			}
		}

		/// <summary>
		/// Visibility and enabled state are switched together, and the getter reads visibility.
		/// </summary>
		private bool WczytajWzorzecSelekcji
		{
			get
			{
				return lnkWzorzecSelekcji.Visible;
			}
			set
			{
				lnkWzorzecSelekcji.Visible = value;
				lnkWzorzecSelekcji.Enabled = value;
			}
		}

		/// <summary>
		/// Same pairing for the account-choice panel.
		/// </summary>
		private bool WczytacWyborKont
		{
			get
			{
				return ucWyborKontPanel1.Visible;
			}
			set
			{
				ucWyborKontPanel1.Visible = value;
				ucWyborKontPanel1.Enabled = value;
			}
		}

		/// <summary>
		/// Same pairing for the document-choice panel. Its getter decides whether document
		/// definitions are copied into the parameters and applied from them.
		/// </summary>
		private bool WczytacWyborDokumentow
		{
			get
			{
				return pnlWyborDokumentow.Visible;
			}
			set
			{
				pnlWyborDokumentow.Visible = value;
				pnlWyborDokumentow.Enabled = value;
			}
		}

		private bool PasekStatusuWidoczny
		{
			get
			{
				return statusStrip.Visible;
			}
			set
			{
				statusStrip.Visible = value;
			}
		}

		/// <summary>
		/// Recalculation that respects gridPokazany, so before the first Show it only clears the
		/// grid.
		/// </summary>
		private void PrzeliczenieDanych()
		{
			PrzeliczenieDanych(false);
		}

		/// <summary>
		/// Checks that the period inputs are complete before calculating. A missing month, day or
		/// column period gives the grid null; a grid not yet shown (and no forced run) gets an
		/// empty array; otherwise the calculation runs in a modal progress window and the result is
		/// filtered.
		/// </summary>
		private void PrzeliczenieDanych(bool przeliczenieWymuszone)
		{
			// parametry.
			ZastosujWyborKontIDokumentowWParametrach();

			if (parametry.OkresRaportu == OkresRaportuEnum.DlaRaportu)
			{
				// dla zwykłego okresu - no-opy
				if (parametry.OkresRodzaj == OkresRodzajEnum.Miesiac)
				{
					if (parametry.OkresMc == null)
					{
						// Runs the month combo's _IsOk check and hands the grid null instead of
						// rows.
						cmbOkresMiesiac._IsOk();
						grid.UstawDane(parametry, null);
						return;
					}
				}
				if (parametry.OkresRodzaj == OkresRodzajEnum.Dzien)
				{
					if (parametry.OkresDzien == null)
					{
						// Same check for a missing day.
						ideOkresDzien._IsOk();
						grid.UstawDane(parametry, null);
						return;
					}
				}
				// spr czy grid pokazany
				if (!przeliczenieWymuszone && !gridPokazany)
				{
					// Before the first Show the grid gets an empty array and no calculation runs.
					grid.UstawDane(parametry, new KontaDoZestObrotySalda[] { });
					return;
				}
			}
			else if (parametry.OkresRaportu == OkresRaportuEnum.DlaKolumnyWiersza)
			{
				// dla obrotów w okresie z pomocą okresy dla kolumny
				if (ucWczytanieOkresowDlaKolumn1._IsOk() == false)
				{
					// The column-period panel is expanded so the incomplete entry is visible to
					// the user.
					pnlOkresDlaKolumn.Rozwiniety = true;
					grid.UstawDane(parametry, null);
					return;
				}
				// spr czy grid pokazany
				if (!przeliczenieWymuszone && !gridPokazany)
				{
					grid.UstawDane(parametry, new KontaDoZestObrotySalda[] { });
					return;
				}
			}

			// Marquee progress window that cannot be cancelled. Its Logika delegate runs the
			// calculation, and the return value comes back through Wynik.
			RaportPostepuDialog okno = new RaportPostepuDialog();
			okno.InformacjaFormat = "Wykonywanie akcji, proszę czekać...";
			okno.Text = "Obroty i salda";
			okno.InformacjaPoczatkowa = "Wykonywanie akcji, proszę czekać...";
			okno.StylPaskaPostepu = ProgressBarStyle.Marquee;
			okno.MoznaAnulowac = false;

			okno.Logika = (Standardy.IRaportPostepu reporter) =>
			{
				return cntrl.NaliczKwotyZestObrotySaldaCit(okres.okresO, parametry);
			};

			okno.ShowDialog(this);

			// Abort means the calculation threw. The error is shown, and dane keeps the previous
			// result.
			if (okno.DialogResult == DialogResult.Abort)
			{
				Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji", okno.Blad);
				return;
			}
			// The window returns object, so the result is cast back to the row array.
			dane = (KontaDoZestObrotySalda[])okno.Wynik;

			// filtry
			AktualizacjaFiltra();
		}

		/// <summary>
		/// Copies the account-choice panel rows, and the working document rows when that panel is
		/// active, into parametry as arrays. Each array is sized from the table's Count and filled
		/// in table order.
		/// </summary>
		private void ZastosujWyborKontIDokumentowWParametrach()
		{
			// wybór kont
			Infra.NFK.ZarzadzanieRaportami.DSWybKont definicjaKont = this.ucWyborKontPanel1.WybraneKonta;
			FKWyborKontDef[] rowsKonta = new FKWyborKontDef[definicjaKont.FKWyborKontDef.Count];
			int indexKonta = 0;
			foreach (Infra.NFK.ZarzadzanieRaportami.DSWybKont.FKWyborKontDefRow wybGet in definicjaKont.FKWyborKontDef)
			{
				rowsKonta[indexKonta] = FKWyborKontDef.DataRow2FKWyborKontDef(wybGet);
				indexKonta++;
			}
			parametry.WyborKontWprowadzanyDefinicja = rowsKonta;

			if (WczytacWyborDokumentow)
			{
				// wybór dokumentów
				Infra.NFK.ZarzadzanieRaportami.DSWybDok.FKWyborDokDefDataTable definicjaDok = this.dsWybDok.FKWyborDokDef;
				FKWyborDokDef[] rowsDok = new FKWyborDokDef[definicjaDok.Count];
				int indexDok = 0;
				foreach (Infra.NFK.ZarzadzanieRaportami.DSWybDok.FKWyborDokDefRow wybGet in definicjaDok)
				{
					rowsDok[indexDok] = FKWyborDokDef.DataRow2FKWyborDokDef(wybGet);
					indexDok++;
				}
				parametry.WyborDokWprowadzanyDefinicja = rowsDok;
			}
		}

		/// <summary>
		/// Filters the raw rows and then aggregates them by account. For the "only markers from a
		/// level" mode, filtering runs with the level temporarily set to 99. The finally block
		/// restores the real level (for example 3) before aggregation, even if filtering throws.
		/// </summary>
		private void AktualizacjaFiltra()
		{
			KontaDoZestObrotySalda[] danePrzefiltrowaneBezAgregacji;
			// dla tego rodzaju poziomu znacznika dane filtrowane są tymczasowo z poziomem 99
			if (parametry.PoziomZnacznikaRodzaj == PoziomZnacznikaEnum.ZnacznikiTylkoZPoziomu)
			{
				int savePoziom = parametry.PoziomZnacznikaPoziom;
				parametry.PoziomZnacznikaPoziom = 99;
				try
				{
					danePrzefiltrowaneBezAgregacji = cntrl.FiltrujDaneDoZostawienia(okres.okresO, parametry, dane);
				}
				finally
				{
					parametry.PoziomZnacznikaPoziom = savePoziom;
				}
			}
			else
			{
				danePrzefiltrowaneBezAgregacji = cntrl.FiltrujDaneDoZostawienia(okres.okresO, parametry, dane);
			}
			// The aggregated rows are stored even when the grid is hidden, because print and Excel
			// read them after a forced recalculation.
			danePrzefiltrowane = cntrl.AgregujDaneDoZestawieniaWgKont(parametry, danePrzefiltrowaneBezAgregacji, true);

			// dla pokazanego grida - aktualizacja danych filtrem
			if (gridPokazany)
			{
				grid.UstawDane(parametry, danePrzefiltrowane);
			}
		}

		private void UstawParametr(FKWartDomyslnePar parametr)
		{
			// listy wiązane w Load przed wczytaniem wartości domyślnych zgłaszają pierwszą pozycję: Load ustawia parametry sam
			if (parametryTab == null) return;
			// Finds the record with the same symbol as the changed one.
			int index = ZnajdzIndexParametru(parametr.wDomSymbPar);
			FKWartDomyslnePar[] noweParametryTab;

			if (index >= 0)
			{
				// Builds a new array rather than editing parametryTab, which is replaced only at
				// the end of UstawParametry. Example: [A, B] with a new B' gives [A, B']; a new C
				// gives [A, B, C].
				noweParametryTab = new FKWartDomyslnePar[parametryTab.Length];
				Array.Copy(parametryTab, noweParametryTab, parametryTab.Length);
				noweParametryTab[index] = parametr;
			}
			else
			{
				noweParametryTab = new FKWartDomyslnePar[parametryTab.Length + 1];
				Array.Copy(parametryTab, noweParametryTab, parametryTab.Length);
				noweParametryTab[noweParametryTab.Length - 1] = parametr;
			}

			UstawParametry(noweParametryTab);
		}

		/// <summary>
		/// A null column-period argument keeps the current periods whenever the presentation
		/// template has not changed.
		/// </summary>
		private void UstawParametry(FKWartDomyslnePar[] noweParametryTab)
		{
			UstawParametry(noweParametryTab, null);
		}

		/// <summary>
		/// Applies a whole parameter array. In order, it: applies a selection template, parses the
		/// array, turns "by definition" account and document choices into "entered" ones, decides
		/// which column periods to keep, and compares the result with the previous parameters. Only
		/// then does it store the new state, refresh the controls, and recalculate or refilter.
		/// </summary>
		private void UstawParametry(FKWartDomyslnePar[] noweParametryTab, FKWartDomObrotyOkresy[] noweOkresyDlaKolumn)
		{
			if (blokadaZmianyParametrow) return;
			blokadaZmianyParametrow = true;
			try
			{

			// najpierw zamiana ew. wzorca selekcji
			string zastosowanyWzorzecSelekcjiDoZostawienia = null;
			// A non-empty "23EwObr01" value is a selection-template code. Its values overwrite or
			// add records, and the record itself is dropped, so the template is applied once and
			// not stored. Example: [X, "23EwObr01"="G|S1"] becomes X plus S1's records.
			FKWartDomyslnePar parWzorzecSelekcji = noweParametryTab.FirstOrDefault(p => p.wDomSymbPar == "23EwObr01");
			if (parWzorzecSelekcji != null && !string.IsNullOrEmpty(parWzorzecSelekcji.wDomWartPar))
			{
				zastosowanyWzorzecSelekcjiDoZostawienia = parWzorzecSelekcji.wDomWartPar;
				noweParametryTab = ZastosujWzorzecSelekcjiDoParametrow(parWzorzecSelekcji.wDomWartPar, noweParametryTab.Where(p => !object.ReferenceEquals(p, parWzorzecSelekcji)).ToArray());
			}

			// Parses the array into the typed parameter object.
			ParametryRaportu noweParametry = cZarzadzanie.DajParametryRaportu(noweParametryTab);

			// najpierw obsługa wyboru konta
			if (noweParametry.WyborKontMetoda != null)
			{
				switch (noweParametry.WyborKontMetoda.Value)
				{
					case WyborKontMetodaEnum.WgDefinicji:
						// After the panel loads the named account definition, "26EwObr01" is
						// switched to the entered method and the array is parsed again, so later
						// updates keep the panel contents. Any account-change event raised here
						// finds the lock set and skips recalculation.
						ucWyborKontPanel1.ZastosujWyborKont(noweParametry.WyborKontSymbol, noweParametry.WyborKontSymbolPrywatny);
						noweParametryTab.First(p => p.wDomSymbPar == "26EwObr01").wDomWartPar = WyborKontMetodaEnumRozszerzenia.DajKod(WyborKontMetodaEnum.Wprowadzany);
						noweParametry = cZarzadzanie.DajParametryRaportu(noweParametryTab);
						break;
				}
			}

			// obsługa definicji dokumentów
			if (WczytacWyborDokumentow)
			{
				if (noweParametry.WyborDokMetoda != null)
				{
					switch (noweParametry.WyborDokMetoda.Value)
					{
						case WyborDokumentowMetodaEnum.WgDefinicji:
							// Same conversion for document choices through "33EwObr01", done only
							// while the document panel is active.
							ZastosujWyborDok(noweParametry.WyborDokSymbol, noweParametry.WyborDokSymbolPrywatny);
							noweParametryTab.First(p => p.wDomSymbPar == "33EwObr01").wDomWartPar = WyborDokumentowMetodaEnumRozszerzenia.DajKod(WyborDokumentowMetodaEnum.Wprowadzany);
							noweParametry = cZarzadzanie.DajParametryRaportu(noweParametryTab);
							break;
					}
				}
			}
			
			// Explicit column periods always win. Otherwise the old periods are kept only when the
			// template code and private flag are unchanged; switching from template W1 to W2
			// leaves the periods that were just parsed.
			if (noweOkresyDlaKolumn != null)
			{
				noweParametry.OkresyKolumny = noweOkresyDlaKolumn;
			}
			else if (parametry != null && string.Equals(parametry.WzorzecPrezentacji, noweParametry.WzorzecPrezentacji) && parametry.WzorzecPrezentacjiPrywatny == noweParametry.WzorzecPrezentacjiPrywatny)
			{
				noweParametry.OkresyKolumny = parametry.OkresyKolumny;
			}
			
			// sprawdzenie czy trzeba przeliczyć na nowo
			bool przeliczenieOpcji = false;
			// Full recalculation happens without comparison when there are no old parameters, the
			// grid is not built, or the grid is not shown. Otherwise a change to the template, CIT
			// number, period kind, period value (also when the old one is missing) or status set
			// forces recalculation. A change to any marker, account-kind, currency, settlement,
			// register-object, balance or zero-row option only refilters. Lists are compared
			// sorted, so [Niezbilansowany, Zaksiegowany] equals [Zaksiegowany, Niezbilansowany].
			bool aktualizacjaFiltra = false;

			if (parametry == null || !grid.GridUtworzony || !gridPokazany)
			{
				// zmiana wszystkich opcji
				przeliczenieOpcji = true;
			}
			else
			{
				// sprawdzanie czy zmienił się zbiór danych dla podstawowych opcji
				if (parametry.WzorzecPrezentacji != noweParametry.WzorzecPrezentacji
					|| parametry.NrZnacznikaCIT != noweParametry.NrZnacznikaCIT
					|| parametry.OkresRodzaj != noweParametry.OkresRodzaj
					|| (parametry.OkresRodzaj == OkresRodzajEnum.Dzien && (!parametry.OkresDzien.HasValue || !parametry.OkresDzien.Equals(noweParametry.OkresDzien)))
					|| (parametry.OkresRodzaj == OkresRodzajEnum.Miesiac && (!parametry.OkresMc.HasValue || parametry.OkresMc != noweParametry.OkresMc))
					|| !(
								from s in Enumerable.Empty<StatusDokumentowEnum>().Concat(parametry.StatusDokumentow)
								orderby s
								select s
							).SequenceEqual(
								from s in Enumerable.Empty<StatusDokumentowEnum>().Concat(noweParametry.StatusDokumentow)
								orderby s
								select s
						))
				{
					// brak zgodności - przeliczyć opcje
					przeliczenieOpcji = true;
				}
				else
				{
					// sprawdzanie czy zmieniły się jakieś parametry filtrujące, jak tak to aktualizacja filtra
					if (parametry.PoziomZnacznikaRodzaj == noweParametry.PoziomZnacznikaRodzaj
						&& parametry.PoziomZnacznikaPoziom == noweParametry.PoziomZnacznikaPoziom
						&& (
							from r in Enumerable.Empty<RodzajKontEnum>().Concat(parametry.RodzajKont)
							orderby r
							select r
						).SequenceEqual(
							from r in Enumerable.Empty<RodzajKontEnum>().Concat(noweParametry.RodzajKont)
							orderby r
							select r
						)
						&& parametry.Waluta == noweParametry.Waluta
						&& parametry.WalutaSymbol == noweParametry.WalutaSymbol
						&& parametry.WalutaPoziomPrezentacji == noweParametry.WalutaPoziomPrezentacji
						&& parametry.Rozrachunkowe == noweParametry.Rozrachunkowe
						&& parametry.RozrachunkoweObiekt == noweParametry.RozrachunkoweObiekt
						&& parametry.ObiektyEwidencyjne == noweParametry.ObiektyEwidencyjne
						&& (
							from s in Enumerable.Empty<string>().Concat(parametry.ObiektyEwidencyjneSymbole)
							orderby s
							select s
						).SequenceEqual(
							from s in Enumerable.Empty<string>().Concat(noweParametry.ObiektyEwidencyjneSymbole)
							orderby s
							select s
						)
						&& parametry.Salda == noweParametry.Salda && parametry.BezZerowychKont == noweParametry.BezZerowychKont
						&& parametry.BezZerowychOkresow == noweParametry.BezZerowychOkresow)
					{
						// bez zmiany
					}
					else
					{
						// zmieniły sie parametry filtrujące
						aktualizacjaFiltra = true;
					}
				}
			}
			// zastosowanie zmian
			parametryTab = noweParametryTab;
			// Old and new are swapped only after the comparison, because the comparison reads the
			// old parametry.
			parametry = noweParametry;
			// The new parameter object gets the current panel selections before the controls are
			// refreshed and any calculation runs.
			ZastosujWyborKontIDokumentowWParametrach();
			// uzupełnienie paska parametrów
			OdswiezPanelParametrow();
			// no op jeżeli nie wymagane przeliczenie
			if (przeliczenieOpcji)
			{
				// A calculation, or an empty grid while the grid has never been shown.
				PrzeliczenieDanych();
			}
			else if (aktualizacjaFiltra)
			{
				// Reuses dane, so only filtering and aggregation run again.
				AktualizacjaFiltra();
			}
			// status okna - wzoprzec selekcji
			if (zastosowanyWzorzecSelekcjiDoZostawienia != null)
			{
				// The status line names the selection template only when the array carried one.
				PokazStatusOknaWzorzecSelekcji(zastosowanyWzorzecSelekcjiDoZostawienia);
			}

			}
			finally
			{
				// The lock is released in finally, so an exception does not block every later
				// change.
				blokadaZmianyParametrow = false;
			}
		}

		/// <summary>
		/// Loads a selection-template definition and merges its values into a copy of the source
		/// records. The code's first character "P" means private and Substring(2) drops the prefix,
		/// so "P|ABC" becomes private "ABC". If loading throws, including for a code shorter than
		/// two characters, the source array comes back unchanged and zastosowanyWzorzecSelekcji is
		/// not updated.
		/// </summary>
		private FKWartDomyslnePar[] ZastosujWzorzecSelekcjiDoParametrow(string wzorzecSelekcjiKod, FKWartDomyslnePar[] parametryZrodlowe)
		{
			// pobranie definicji
			Infra.NFK.ZarzadzanieRaportami.DSWzorceSelekcji selekcjeData = new Infra.NFK.ZarzadzanieRaportami.DSWzorceSelekcji();
			try
			{
				bool czyPrywatny = wzorzecSelekcjiKod.StartsWith("P");
				string wzorzecKod = wzorzecSelekcjiKod.Substring(2);
				cZarzadzanie.DajDefinicjeWzorcaSelekcji(funkcja.Kod, wzorzecKod, czyPrywatny, selekcjeData);
				zastosowanyWzorzecSelekcji = wzorzecSelekcjiKod;
			}
			catch
			{
				// wystąpił błąd, nie wczytujemy parametrów, pozostawiamy bez zmian
				return parametryZrodlowe;
			}

			// pozamienianie parametrów na te, które są w definicji
			List<FKWartDomyslnePar> noweParametry = new List<FKWartDomyslnePar>(parametryZrodlowe);
			// Each definition row gets a writable record for its symbol and value. That record
			// replaces the record with the same symbol, or is appended when there is none.
			foreach (Infra.NFK.ZarzadzanieRaportami.DSWzorceSelekcji.FKObrotySaldaSelekcjaDefRow selekcjaRow in selekcjeData.FKObrotySaldaSelekcjaDef)
			{
				// poniższa metoda gwarantuje zwracanie wartosci zapisywalnej
				FKWartDomyslnePar noweNaDane = cZarzadzanie.DajSzablonParametruDoZapisu(selekcjaRow.SelekcjaObrSymbPar, funkcja.Kod, true, parametryZrodlowe);
				noweNaDane.wDomWartPar = selekcjaRow.SelekcjaObrWartPar;
				// do listy wartości domyślnych
				int indexParametru = noweParametry.FirstIndexOf(p => p.wDomSymbPar == selekcjaRow.SelekcjaObrSymbPar);
				if (indexParametru >= 0)
				{
					noweParametry[indexParametru] = noweNaDane;
				}
				else
				{
					noweParametry.Add(noweNaDane);
				}
			}

			return noweParametry.ToArray();
		}

		/// <summary>
		/// Used by the selection-template popup. It merges the template into the current array,
		/// applies the result through UstawParametry and then names the template in the status
		/// line.
		/// </summary>
		private void ZastosujWzorzecSelekcji(string wzorzecSelekcjiKod)
		{
			// pobranie parametrów
			FKWartDomyslnePar[] noweParametryTab = ZastosujWzorzecSelekcjiDoParametrow(wzorzecSelekcjiKod, parametryTab);

			// ustawienie parametrów - w tym wyświetlenie danych
			UstawParametry(noweParametryTab);

			// info na temat wzorca
			PokazStatusOknaWzorzecSelekcji(wzorzecSelekcjiKod);
		}
		
		/// <summary>
		/// Takes a "P|symbol" or "G|symbol" key: part 0 gives the private flag and part 1 the
		/// symbol, so "G|D1" gives symbol D1, not private.
		/// </summary>
		private void ZastosujWyborDok(string wyborDokKod)
		{
			string[] kodRozdzielony = wyborDokKod.Split('|');

			ZastosujWyborDok(kodRozdzielony[1], kodRozdzielony[0] == "P");
		}

		/// <summary>
		/// Replaces the working document definitions with a stored definition and records its key.
		/// On failure the status line says so, and the definitions stay cleared, which leaves the
		/// document choice empty.
		/// </summary>
		private void ZastosujWyborDok(string wyborDokSymbol, bool symbolPrywatny)
		{
			string wzorzecSelekcji = (symbolPrywatny ? "P" : "G") + "|" + wyborDokSymbol;
			zastosowanyWyborDokumentow = wzorzecSelekcji;

			// wyczyszczenie dotychczasowych danych roboczych
			dsWybDok.FKWyborDokDef.Clear();

			// wpisanie danych z wybranego wzorca
			try
			{
				FKWyborDokWyk wykazWyborDok = cZarzadzanie.DajWybDokWykaz(wyborDokSymbol, symbolPrywatny);
				// Writes into the header row added by the constructor.
				dsWybDok.FKWyborDokWyk[0].WyborDokWgJakie = wykazWyborDok.wyborDokWgJakie;
				cZarzadzanie.DajWyborDokDefinicje(dsWybDok, wyborDokSymbol, symbolPrywatny);
				// informacja na temat pobranego wzorca
				lblStatusOkna.Text = "Wypełniono wybór dokumentów na podstawie definicji: " + wzorzecSelekcji + " - " + wykazWyborDok.wyborDokNzDef;
			}
			catch
			{
				lblStatusOkna.Text = "Wystąpił błąd przy pobieraniu wyboru dokumentów na podstawie definicji: " + wzorzecSelekcji;
			}
		}

		private string DajOpisDlaStatusuDokumentu(StatusDokumentowEnum status)
		{
			string opis = string.Empty;
			switch (status)
			{
				case StatusDokumentowEnum.Zaksiegowany:
					opis = "Zaksięgowane";
					break;
				case StatusDokumentowEnum.ZaksiegowanyMcZamkniety:
					opis = "Zaksięgowane";
					break;
				case StatusDokumentowEnum.ZbilansowanyNiezatwierdzony:
					opis = "Robocze zbilansowane";
					break;
				case StatusDokumentowEnum.ZbilansowanyZatwierdzony:
					opis = "Robocze zbilansowane";
					break;
				case StatusDokumentowEnum.Niezbilansowany:
					opis = "Robocze niezbilansowane";
					break;
			}
			return opis;
		}

		private DateTime? DajDomyslnyDzienDoObliczen()
		{
			DateTime? dataDefault = null;
			// The default day is the first day of a reporting period's month. Only rows with
			// status "O" or a status starting with "Z" and a month from 1 to 12 are considered;
			// "O" rows come first, then the latest year and month. Example: year Y month 12 "Z"
			// and year Y+1 month 3 "O" give the first of month 3 in year Y+1. With no such row the
			// result is null.
			var okresySprawozdawcze = dsWartosciDomyslne.FKOkresySprawozdawcze;

			var okresDomyslny = okresySprawozdawcze.Cast<DSWartosciDomyslne.FKOkresySprawozdawczeRow>()
				.Select(okres => new { okres, statusSort = okres.Status == "O" ? 0 : 1 })
				.Where(a => (a.okres.Status == "O" || a.okres.Status.StartsWith("Z")) && a.okres.Mies <= 12 && a.okres.Mies >= 1)
				.OrderBy(a => a.statusSort).ThenByDescending(a => a.okres.Rok).ThenByDescending(a => a.okres.Mies).Select(a => a.okres)
				.FirstOrDefault();
			if (okresDomyslny != null)
			{
				dataDefault = new DateTime(okresDomyslny.Rok, okresDomyslny.Mies, 1);
			}
			return dataDefault;
		}

		/// <summary>
		/// Runs on every change of the document-definition list, so the label follows the row
		/// count.
		/// </summary>
		private void PokazStatusWyborDok()
		{
			if (bdsWybDok.Count == 0)
			{
				lblWyborDokStatus.Text = "Brak definicji (wszystkie dokumenty)";
			}
			else
			{
				lblWyborDokStatus.Text = "Dokumenty zdefiniowane";
			}
		}

		/// <summary>
		/// Parses the template code with the same prefix rule as
		/// ZastosujWzorzecSelekcjiDoParametrow and shows the template's name.
		/// </summary>
		private void PokazStatusOknaWzorzecSelekcji(string wzorzecSelekcjiKod)
		{
			bool czyPrywatny = wzorzecSelekcjiKod.StartsWith("P");
			string wzorzecKodBezPr = wzorzecSelekcjiKod.Substring(2);

			FKObrotySaldaSelekcjaWyk wzorzecDef = cZarzadzanie.DajWzorzecSelekcji(wzorzecKodBezPr, czyPrywatny, funkcja.Kod);

			lblStatusOkna.Text = "Ustawiono parametry na podsatwie wzorca selekcji: " + wzorzecSelekcjiKod
				+ " - " + wzorzecDef.selekcjaNzDef;
		}

		#region ---------- zdarzenia kontrolek

		/// <summary>
		/// Order matters here. The list controls are bound while parametryTab is still null, so
		/// their change events are ignored. Then the default records are loaded and applied, which
		/// fills every control and clears the grid, because parametry is null and the grid is not
		/// shown.
		/// </summary>
		private void FrmObrotySaldaCit02_Load(object sender, EventArgs e)
		{
			// zasłonięcie panelu - bo z projektanta jest widoczny - aby na stronie nie zasłaniać opcji
			pnlParametryPodstawowe.Controls.Remove(this.pnlOkresDlaKolumn);

			// Document choice is part of the parameters for this window.
			WczytacWyborDokumentow = true; // zawsze wczytane

			// ustawienie okresu w tytule okna
			this.Text = string.Format(this.Text, funkcja.Kod + " " + funkcja.Opis, okres.dataOd.ToShortDateString(), okres.dataDo.ToShortDateString());

			// Only presentation templates defined for this function are offered.
			Infra.Typy.KodOpis[] wzorce = cZarzadzanie.DajWzorceWydrukowDlaFunkcji(funkcja.Kod, true);
			bdsWzorzecPrezentacji.DataSource = new ObjectBindingList<Infra.Typy.KodOpis>(wzorce);

			// The items are enum values; cmbOkresRodzaj_Format supplies their visible text.
			this.cmbOkresRodzaj.Items.AddRange(new object[] { OkresRodzajEnum.Miesiac, OkresRodzajEnum.Dzien });

			// Ustawienie tabeliki.
			dsWartosciDomyslne.FKOkresySprawozdawcze.Clear();
			// The reporting-period table must be filled before UstawParametry, because the month
			// lookup and the default day both read it.
			cZarzadzanie.DajOkresySprawDlaWartosciDomyslnych(dsWartosciDomyslne.FKOkresySprawozdawcze);

			BindingSource statusyDokumentowBindingSource = new BindingSource();
			// Only the three parent statuses are offered; their sub-statuses are added when the
			// choice is saved.
			statusyDokumentowBindingSource.DataSource = new ObjectBindingList<StatusDokumentowEnum>(
				new StatusDokumentowEnum[] { StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZbilansowanyNiezatwierdzony, StatusDokumentowEnum.Niezbilansowany }
			);
			this.cmbStatusDokumentow.DataSource = statusyDokumentowBindingSource;

			// CIT marker numbers are boxed ints, and their ToString becomes the parameter value.
			this.cmbNrZnacznikaCit.Items.AddRange(new object[] { 1, 2, 3});

			parametryTab = cZarzadzanie.DajWartosciDomyslneOper(funkcja.Kod);
			// The first UstawParametry call, with parametry still null.
			UstawParametry(parametryTab);

			this.Opacity = 1;
		}

		/// <summary>
		/// Draws a black line along the bottom row of the clip rectangle; for the 3-pixel panel, y
		/// is 2.
		/// </summary>
		private void pnlLinia_Paint(object sender, PaintEventArgs e)
		{
			int y = e.ClipRectangle.Height - 1;
			int x = e.ClipRectangle.Width;
			e.Graphics.DrawLine(Pens.Black, 0, y, x, y);
		}

		/// <summary>
		/// A full repaint after resizing redraws the line across the new width.
		/// </summary>
		private void pnlLinia_Resize(object sender, EventArgs e)
		{
			this.pnlLinia.Refresh();
		}

		/// <summary>
		/// Recalculates with the current parameters, still subject to gridPokazany.
		/// </summary>
		private void infraWordExcelToolStrip1_RefreshClick(EventArgs args, object sender)
		{
			PrzeliczenieDanych();
		}

		/// <summary>
		/// Opens the template search for the current template. With nothing selected, the search
		/// starts from a null code. A chosen template with an empty operator_ gets "G", otherwise
		/// "P". Setting SelectedValue raises SelectedValueChanged, which stores the new template.
		/// </summary>
		private void cmbWzorzecPrezentacji_BtnSzukajClick(object sender, EventArgs e)
		{
			try
			{
				// pobranie parametrów do wyszukania
				string szukWgKodu = null;
				bool szukPrywatny = false;
				if (cmbWzorzecPrezentacji.SelectedValue != null)
				{
					string szukWgParam = cmbWzorzecPrezentacji.SelectedValue.ToString();
					string[] rozdzielenie = szukWgParam.Split('|');
					szukPrywatny = rozdzielenie[0] == "P";
					szukWgKodu = rozdzielenie[1];
				}

				// pobranie definicji szukanego wzorca
				FKObrotySaldaWzorce szukWzorzecWydDef = cZarzadzanie.DajWzorzecWydrukow(szukWgKodu, szukPrywatny);

				// szukanie
				FKObrotySaldaWzorce nowyWzorzec = cZarzadzanie.WyszukajWzorzecWydrukow(szukWzorzecWydDef, true, RaportDlaEnum.Konta, this);

				// jeżeli podano wartość do wybrania - aktualizacja
				if (nowyWzorzec != null)
				{
					string noweWyswietlanieParametr = string.IsNullOrEmpty(nowyWzorzec.operator_) ? "G" : "P";
					cmbWzorzecPrezentacji.SelectedValue = noweWyswietlanieParametr + "|" + nowyWzorzec.wzrObrSaldaSymb;
				}
			}
			catch (Exception exc)
			{
				Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas wybierania wzorca wydruków", "Wybór wzorca wydruków", exc);
			}
		}

		/// <summary>
		/// Replaces the enum item with its label for display only; the stored item stays the enum
		/// value.
		/// </summary>
		private void cmbOkresRodzaj_Format(object sender, ListControlConvertEventArgs e)
		{
			switch ((OkresRodzajEnum)e.Value)
			{
				case OkresRodzajEnum.Miesiac:
					e.Value = "Według stanu za mc:";
					break;
				case OkresRodzajEnum.Dzien:
					e.Value = "Według stanu na dzień:";
					break;
			}
		}

		/// <summary>
		/// Text for each status in the dropdown list.
		/// </summary>
		private void cmbStatusDokumentow__FormatLista(object sender, ListControlConvertEventArgs e)
		{
			var status = (StatusDokumentowEnum)e.ListItem;
			e.Value = DajOpisDlaStatusuDokumentu(status);
		}

		private void cmbStatusDokumentow__FormatWybor(object sender, ListControlConvertEventArgs e)
		{
			// Text for the closed box: labels of the checked statuses joined with commas, for
			// example "Zaksięgowane, Robocze zbilansowane".
			var statusy = ((object[])this.cmbStatusDokumentow._CheckedItems).Cast<StatusDokumentowEnum>().Select(status => DajOpisDlaStatusuDokumentu(status)).ToArray();
			e.Value = string.Join(", ", statusy);
		}

		private void cmbWzorzecPrezentacji_SelectedValueChanged(object sender, EventArgs e)
		{
			// Stores the "P|code" or "G|code" key under "10EwObr01"; an empty string means no
			// template.
			FKWartDomyslnePar zmienianyParametr = cZarzadzanie.DajSzablonParametruDoZapisu("10EwObr01", funkcja.Kod, true, parametryTab);
			zmienianyParametr.wDomWartPar = cmbWzorzecPrezentacji.SelectedValue != null ? cmbWzorzecPrezentacji.SelectedValue.ToString() : string.Empty;
			UstawParametr(zmienianyParametr);
		}

		private void cmbNrZnacznikaCit_SelectedValueChanged(object sender, EventArgs e)
		{
			// Stores the CIT number as text, for example "2", or an empty string.
			FKWartDomyslnePar zmienianyParametr = cZarzadzanie.DajSzablonParametruDoZapisu("16EwObr01", funkcja.Kod, true, parametryTab);
			zmienianyParametr.wDomWartPar = cmbNrZnacznikaCit.SelectedItem != null ? cmbNrZnacznikaCit.SelectedItem.ToString() : string.Empty;
			UstawParametr(zmienianyParametr);
		}

		private void cmbOkresRodzaj_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The value is the period-kind code followed by "|". For a day, the default day is
			// appended in invariant format; the month part is left empty and is filled by the
			// month combo.
			FKWartDomyslnePar zmienianyParametr = cZarzadzanie.DajSzablonParametruDoZapisu("20EwObr01", funkcja.Kod, true, parametryTab);
			OkresRodzajEnum okresRodzaj = (OkresRodzajEnum)cmbOkresRodzaj.SelectedItem;
			zmienianyParametr.wDomWartPar = OkresRodzajEnumRozszerzenia.DajKod(okresRodzaj) + "|";
			// w zależności od okresu zwłaszcza dla dnia - ustawienie wartosci zamierzonej
			if (okresRodzaj == OkresRodzajEnum.Dzien)
			{
				DateTime? dataDefault = DajDomyslnyDzienDoObliczen();
				if (dataDefault != null) zmienianyParametr.wDomWartPar += dataDefault.Value.ToString(System.Globalization.DateTimeFormatInfo.InvariantInfo);
			}
			UstawParametr(zmienianyParametr);
		}

		private void ucWczytanieOkresowDlaKolumn1_ZmianaDanych(object sender, EventArgs e)
		{
			// Reapplies the current array with the control's new column periods, so the normal
			// comparison decides about recalculation.
			UstawParametry(parametryTab, ucWczytanieOkresowDlaKolumn1.DaneWprowadzone);
		}

		private void rbOkresKolRodzaj_CheckedChanged(object sender, EventArgs e)
		{
			// Both radio buttons share this handler, and unchecking one raises it too. Only the
			// checked button stores the kind code, with no "|" and no value.
			RadioButton rb = (RadioButton)sender;
			if (rb.Checked)
			{
				FKWartDomyslnePar zmienianyParametr = cZarzadzanie.DajSzablonParametruDoZapisu("20EwObr01", funkcja.Kod, true, parametryTab);
				zmienianyParametr.wDomWartPar = rbOkresKolMc.Checked ? OkresRodzajEnumRozszerzenia.DajKod(OkresRodzajEnum.Miesiac) : OkresRodzajEnumRozszerzenia.DajKod(OkresRodzajEnum.Dzien);
				UstawParametr(zmienianyParametr);
			}
		}

		private void cmbOkresMiesiac_TextChanged(object sender, EventArgs e)
		{
			FKWartDomyslnePar zmienianyParametr = cZarzadzanie.DajSzablonParametruDoZapisu("20EwObr01", funkcja.Kod, true, parametryTab);
			// The value is "kind|M/Y" taken from the binding source's current row, for example
			// "kind|3/Y" for month 3; with no current row only "kind|" is stored.
			OkresRodzajEnum okresRodzaj = (OkresRodzajEnum)cmbOkresRodzaj.SelectedItem;
			zmienianyParametr.wDomWartPar = OkresRodzajEnumRozszerzenia.DajKod(okresRodzaj) + "|";
			if (bdsOkresyMc.Current != null)
			{
				var okres = (DSWartosciDomyslne.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMc.Current).Row;
				zmienianyParametr.wDomWartPar += string.Format("{0}/{1}", okres.Mies, okres.Rok);
			}
			UstawParametr(zmienianyParametr);
		}

		private void ideOkresDzien_ValueChanged(object sender, EventArgs e)
		{
			FKWartDomyslnePar zmienianyParametr = cZarzadzanie.DajSzablonParametruDoZapisu("20EwObr01", funkcja.Kod, true, parametryTab);
			OkresRodzajEnum okresRodzaj = (OkresRodzajEnum)cmbOkresRodzaj.SelectedItem;
			zmienianyParametr.wDomWartPar = OkresRodzajEnumRozszerzenia.DajKod(okresRodzaj) + "|";
			// Only the date part is stored, in invariant format; an empty editor stores "kind|"
			// alone.
			if (!ideOkresDzien.ValueIsDbNull) zmienianyParametr.wDomWartPar += ideOkresDzien.Value.Date.ToString(System.Globalization.DateTimeFormatInfo.InvariantInfo);
			UstawParametr(zmienianyParametr);
		}

		private void cmbStatusDokumentow_ValueChanged(object sender, EventArgs e)
		{
			if (!cmbStatusDokumentow.DroppingDown)
			{
				// nie próbować wykonać obliczeń jak niepełny zbiór statusów jest wybrany
				FKWartDomyslnePar zmienianyParametr = cZarzadzanie.DajSzablonParametruDoZapisu("30EwObr01", funkcja.Kod, true, parametryTab);
				// Parent statuses are expanded: Zaksiegowany adds ZaksiegowanyMcZamkniety and
				// ZbilansowanyNiezatwierdzony adds ZbilansowanyZatwierdzony. Checking Zaksiegowany
				// and Niezbilansowany therefore stores three codes joined with "|".
				IEnumerable<StatusDokumentowEnum> zaznaczone = ((object[])cmbStatusDokumentow._CheckedItems).Cast<StatusDokumentowEnum>();
				List<StatusDokumentowEnum> wymienioneStatusy = new List<StatusDokumentowEnum>();
				// rozszerzenie o sub-statusy macierzystych statusów
				if (zaznaczone.Contains(StatusDokumentowEnum.Zaksiegowany))
				{
					wymienioneStatusy.Add(StatusDokumentowEnum.Zaksiegowany);
					wymienioneStatusy.Add(StatusDokumentowEnum.ZaksiegowanyMcZamkniety);
				}
				if (zaznaczone.Contains(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony))
				{
					wymienioneStatusy.Add(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony);
					wymienioneStatusy.Add(StatusDokumentowEnum.ZbilansowanyZatwierdzony);
				}
				if (zaznaczone.Contains(StatusDokumentowEnum.Niezbilansowany))
				{
					wymienioneStatusy.Add(StatusDokumentowEnum.Niezbilansowany);
				}

				zmienianyParametr.wDomWartPar = string.Join("|", wymienioneStatusy.Select(status => StatusDokumentowEnumRozszerzenia.DajKod(status)).ToArray());
				UstawParametr(zmienianyParametr);
			}
		}

		private void lnkPoziomZnacznika_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// All option links follow this pattern. The popup starts from the stored value. On
			// accept with no error, a writable record is built from parametryTab at that moment
			// (it may have changed while the popup was open) and passed to UstawParametr.
			var parametr = parametryTab.FirstOrDefault(p => p.wDomSymbPar == "45EwObr01");
			Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopPoziomZnacznika pop = new Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopPoziomZnacznika(okres);
			if (parametr != null) pop.WartoscParametru = parametr.wDomWartPar;
			pop.PokazPopup(upr, (Control)sender, (object s, PopupEventArgs args) =>
			{
				if (!args.CzyAnulowano && args.Blad == null)
				{
					parametr = cZarzadzanie.DajSzablonParametruDoZapisu("45EwObr01", funkcja.Kod, true, parametryTab);
					parametr.wDomWartPar = pop.WartoscParametru;
					UstawParametr(parametr);
				}
			});
		}

		private void lnkRodzajKont_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Same pattern for account kinds, symbol "50EwObr01".
			var parametr = parametryTab.FirstOrDefault(p => p.wDomSymbPar == "50EwObr01");
			Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopRodzajKont pop = new Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopRodzajKont(okres);
			if (parametr != null) pop.WartoscParametru = parametr.wDomWartPar;
			pop.PokazPopup(upr, (Control)sender, (object s, PopupEventArgs args) =>
			{
				if (!args.CzyAnulowano && args.Blad == null)
				{
					parametr = cZarzadzanie.DajSzablonParametruDoZapisu("50EwObr01", funkcja.Kod, true, parametryTab);
					parametr.wDomWartPar = pop.WartoscParametru;
					UstawParametr(parametr);
				}
			});
		}

		private void lnkWaluta_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Same pattern for currency, symbol "60EwObr01".
			var parametr = parametryTab.FirstOrDefault(p => p.wDomSymbPar == "60EwObr01");
			Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopWaluta pop = new Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopWaluta(okres);
			if (parametr != null) pop.WartoscParametru = parametr.wDomWartPar;
			pop.PokazPopup(upr, (Control)sender, (object s, PopupEventArgs args) =>
			{
				if (!args.CzyAnulowano && args.Blad == null)
				{
					parametr = cZarzadzanie.DajSzablonParametruDoZapisu("60EwObr01", funkcja.Kod, true, parametryTab);
					parametr.wDomWartPar = pop.WartoscParametru;
					UstawParametr(parametr);
				}
			});
		}

		private void lnkRozrachunkowe_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Same pattern for settlement accounts, symbol "70EwObr01".
			var parametr = parametryTab.FirstOrDefault(p => p.wDomSymbPar == "70EwObr01");
			Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopRozrachunkowe pop = new Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopRozrachunkowe(okres);
			if (parametr != null) pop.WartoscParametru = parametr.wDomWartPar;
			pop.PokazPopup(upr, (Control)sender, (object s, PopupEventArgs args) =>
			{
				if (!args.CzyAnulowano && args.Blad == null)
				{
					parametr = cZarzadzanie.DajSzablonParametruDoZapisu("70EwObr01", funkcja.Kod, true, parametryTab);
					parametr.wDomWartPar = pop.WartoscParametru;
					UstawParametr(parametr);
				}
			});
		}

		private void lnkObiektyEwid_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Same pattern for register objects, symbol "80EwObr01".
			var parametr = parametryTab.FirstOrDefault(p => p.wDomSymbPar == "80EwObr01");
			Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopObiektyEwidencyjne pop = new Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopObiektyEwidencyjne(okres);
			if (parametr != null) pop.WartoscParametru = parametr.wDomWartPar;
			pop.PokazPopup(upr, (Control)sender, (object s, PopupEventArgs args) =>
			{
				if (!args.CzyAnulowano && args.Blad == null)
				{
					parametr = cZarzadzanie.DajSzablonParametruDoZapisu("80EwObr01", funkcja.Kod, true, parametryTab);
					parametr.wDomWartPar = pop.WartoscParametru;
					UstawParametr(parametr);
				}
			});
		}

		private void lnkSalda_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Same pattern for balances, symbol "90EwObr01".
			var parametr = parametryTab.FirstOrDefault(p => p.wDomSymbPar == "90EwObr01");
			Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopSalda pop = new Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopSalda(okres);
			if (parametr != null) pop.WartoscParametru = parametr.wDomWartPar;
			pop.PokazPopup(upr, (Control)sender, (object s, PopupEventArgs args) =>
			{
				if (!args.CzyAnulowano && args.Blad == null)
				{
					parametr = cZarzadzanie.DajSzablonParametruDoZapisu("90EwObr01", funkcja.Kod, true, parametryTab);
					parametr.wDomWartPar = pop.WartoscParametru;
					UstawParametr(parametr);
				}
			});
		}

		private void lnkBezZerowychKont_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Same pattern for zero accounts, symbol "100EwObr01".
			var parametr = parametryTab.FirstOrDefault(p => p.wDomSymbPar == "100EwObr01");
			Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopBezZerowychKont pop = new Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopBezZerowychKont(okres);
			if (parametr != null) pop.WartoscParametru = parametr.wDomWartPar;
			pop.PokazPopup(upr, (Control)sender, (object s, PopupEventArgs args) =>
			{
				if (!args.CzyAnulowano && args.Blad == null)
				{
					parametr = cZarzadzanie.DajSzablonParametruDoZapisu("100EwObr01", funkcja.Kod, true, parametryTab);
					parametr.wDomWartPar = pop.WartoscParametru;
					UstawParametr(parametr);
				}
			});
		}

		private void lnkBezZerowychOkresow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Same pattern for zero periods, symbol "110EwObr01".
			var parametr = parametryTab.FirstOrDefault(p => p.wDomSymbPar == "110EwObr01");
			Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopBezZerowychOkresow pop = new Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopBezZerowychOkresow(okres);
			if (parametr != null) pop.WartoscParametru = parametr.wDomWartPar;
			pop.PokazPopup(upr, (Control)sender, (object s, PopupEventArgs args) =>
			{
				if (!args.CzyAnulowano && args.Blad == null)
				{
					parametr = cZarzadzanie.DajSzablonParametruDoZapisu("110EwObr01", funkcja.Kod, true, parametryTab);
					parametr.wDomWartPar = pop.WartoscParametru;
					UstawParametr(parametr);
				}
			});
		}

		private void lnkWzorzecSelekcji_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// pobranie informacji o zastosowanym wzorcu selekcji kiedy ponownie otwieramy okno
			Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopWzorzecSelekcji szukanieWzorca = new Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopWzorzecSelekcji(funkcja.Kod, okres);
			// Pre-fills the last template that loaded without error; the popup's accept applies
			// the chosen one.
			szukanieWzorca.WzorzecSelekcji = zastosowanyWzorzecSelekcji;
			szukanieWzorca.PokazPopup(upr, (Control) sender, (object s, PopupEventArgs args) =>
			{
				if (!args.CzyAnulowano && args.Blad == null)
				{
					ZastosujWzorzecSelekcji(szukanieWzorca.WzorzecSelekcji);
				}
			});
		}

		private void ucWyborKontPanel1_ZmianaWyboruKont(object sender, EventArgs e)
		{
			// ustawienie informacji
			lblStatusOkna.Text = ucWyborKontPanel1.InformacjaStatusWyboruKont;
			// przeliczenie danych
			if (!blokadaZmianyParametrow)
			{
				// Skipped during UstawParametry, which recalculates or refilters after applying an
				// account definition.
				PrzeliczenieDanych();
			}
		}

		private void lnkWyborDok_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// pobranie informacji o zastosowanym wyborze dokumentów kiedy ponownie otwieramy okno
			Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopWyborDok popWyborDok = new Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne.PopWyborDok(okres);
			// Pre-fills the last applied document key. On accept the definition is loaded and the
			// data recalculated, still subject to gridPokazany.
			popWyborDok.WyborDok = zastosowanyWyborDokumentow;
			popWyborDok.PokazPopup(upr, (Control)sender, (object s, PopupEventArgs args) =>
			{
				if (!args.CzyAnulowano && args.Blad == null)
				{
					ZastosujWyborDok(popWyborDok.WyborDok);
					PrzeliczenieDanych();
				}
			});
		}

		private void btnWybDokDopisz_Click(object sender, EventArgs e)
		{
			// The dialog edits an ad hoc definition starting from the working data set. On OK the
			// header row and definition rows are taken from the dialog's data, each with its
			// description columns filled, and the data is recalculated; a failure shows the
			// add-failed message.
			using (FrmWybDokDM frmWybDok = new FrmWybDokDM(upr, cZarzadzanie, true, okres))
			{
				frmWybDok.DefinicjaAdHoc = true;
				frmWybDok.Dane = dsWybDok;
				if (frmWybDok.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					// zastosowanie w danych roboczych
					try
					{
						dsWybDok.FKWyborDokDef.Clear();
						dsWybDok.FKWyborDokWyk.Clear();
						dsWybDok.FKWyborDokWyk.ImportRow(frmWybDok.Dane.FKWyborDokWyk[0]);
						foreach (DSWybDok.FKWyborDokDefRow defRow in frmWybDok.Dane.FKWyborDokDef)
						{
							cZarzadzanie.WybDokDefUzupelnijKolumnyOpisowe(defRow);
							dsWybDok.FKWyborDokDef.ImportRow(defRow);
						}
						PrzeliczenieDanych();
					}
					catch (Exception exc)
					{
						Infra.Standardy.OknaDialogowe.DodawanieNiePowiodloSie(this, exc);
					}
				}
			}
		}
		
		private void bdsWybDok_ListChanged(object sender, ListChangedEventArgs e)
		{
			PokazStatusWyborDok();
		}

		private void btnWyborOpcji_Click(object sender, EventArgs e)
		{
			WyborOpcji();
		}

		/// <summary>
		/// The flag is set before recalculation, so the calculation really runs; from then on every
		/// parameter change recalculates or refilters at once.
		/// </summary>
		private void btnPokaz_Click(object sender, EventArgs e)
		{
			gridPokazany = true;
			PrzeliczenieDanych();
		}

		private void btnDrukuj_Click(object sender, EventArgs e)
		{
			try
			{
				Infra.NFK.PlanKont.ObrotySalda.Wydruk.RptObrotySalda wydruk = new Infra.NFK.PlanKont.ObrotySalda.Wydruk.RptObrotySalda(upr, cntrl, okres);

				// Declining the print-parameter dialog prints nothing.
				if (!wydruk.PokazWyborParametrow(parametry.FunkcjaSymbol, this))
				{
					return;
				}
				// jeżeli parametry nie ustawione, to wczytanie
				if (!gridPokazany)
				{
					gridPokazany = true;
					PrzeliczenieDanych();
				}

				wydruk.PokazWydruk(parametry, danePrzefiltrowane, grid.PrezentacjaKont, this);
			}
			catch (Exception exc)
			{
				Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji wydruku.", "Wydruk", this, exc);
			}
		}

		private void infraWordExcelToolStrip1_ExcelClick(EventArgs args, object sender)
		{
			// pobranie pliku zapisu
			if (dlgZapiszExcel.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				// jeżeli parametry nie ustawione, to wczytanie
				if (!gridPokazany)
				{
					gridPokazany = true;
					PrzeliczenieDanych();
				}

				try
				{
					cntrl.ZapiszDoExcela(dlgZapiszExcel.FileName, parametry, danePrzefiltrowane, grid.PrezentacjaKont);

					// Opens the saved file when Excel is available; otherwise only confirms the
					// export.
					if (Infra.Excel.Narzedzia.CzyExcelZainstalowany())
					{
						System.Diagnostics.Process.Start(dlgZapiszExcel.FileName);
					}
					else
					{
						MessageBox.Show("Eksport danych do Excela zakończony sukcesem", "Eksport danych", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				catch (Exception exc)
				{
					Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie eksportu danych do Excela", exc);
				}
			}
		}

		#endregion

	}
}
