/*
 * Shows reminder records from DSUpomnieniaW in a grid and lets the user add, edit, delete and
 * print them. cmbKtore picks one of three views: index 0 and 1 load active reminders through bds,
 * and index 2 loads cancelled ones through bdsAnulowane. GetData is the single reload path used by
 * every handler, and bds_CurrentChanged sets the interest and document buttons for the selected
 * row. When the "01MagicWord" global parameter is "True", printed reminders are kept as ObInfDOK
 * documents under an id derived from the reminder number. Deleting a reminder also deletes that
 * document.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Automaty;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Mandaty.Decyzje;
using Infra.Standardy;
using Infra.XInfra;
using ObInfDOK;

namespace Infra.Mandaty
{
	public partial class FrmMDTUpomnieniaW : Form
	{
		/// <summary>
		/// Permission checker and source of the database access object whose connection and
		/// transaction the delete handler opens and closes.
		/// </summary>
		private Uprawnienia upr;
		/// <summary>
		/// Controller handed to the add/edit and print dialogs; it also fills document tags when
		/// reminders are printed one by one.
		/// </summary>
		private CntrlMDTUpomnieniaW cntrl;
		/// <summary>
		/// Selected period; passed to every dialog and used to read the "10ConStr" parameter that
		/// configures the ObInfDOK environment.
		/// </summary>
		private XOkresy okres;

		/// <summary>
		/// Jeżeli=true, to przerywa pewne akcje w event handlerach
		/// </summary>
		private bool pause;

		/// <summary>
		/// Stores the dependencies before InitializeComponent, then enables the four bottom buttons
		/// from the NOWY, ZMIANA, USUN and DRUK permission codes. GetData applies the same checks
		/// again because the cancelled view turns three of them off.
		/// </summary>
		public FrmMDTUpomnieniaW(CntrlMDTUpomnieniaW cntrl, Uprawnienia upr, XOkresy okres)
		{
			this.upr = upr;
			this.cntrl = cntrl;
			this.okres = okres;
			InitializeComponent();

			infraForm5Buttons1.BtnDopisz.Enabled = upr.CzyUprawniony("MDT", "SLOW", "UPOMNIENIAW", "NOWY");
			infraForm5Buttons1.BtnZmien.Enabled = upr.CzyUprawniony("MDT", "SLOW", "UPOMNIENIAW", "ZMIANA");
			infraForm5Buttons1.BtnUsun.Enabled = upr.CzyUprawniony("MDT", "SLOW", "UPOMNIENIAW", "USUN");
			infraForm5Buttons1.BtnDrukuj.Enabled = upr.CzyUprawniony("MDT", "SLOW", "UPOMNIENIAW", "DRUK");
		}

		/// <summary>
		/// Reloads the grid for the view chosen in cmbKtore and tries to keep the row position.
		/// pause stays true while the tables are cleared and refilled, so bds_CurrentChanged
		/// ignores those moves; it is then called once to set the buttons for the final row. Before
		/// Shown sets the combo, SelectedIndex is -1, so no case matches and the call from Load
		/// only clears the tables.
		/// </summary>
		private void GetData()
		{
			pause = true;
			// This saves a row index, not a key, so after a reload the same index may point to a
			// different reminder.
			int i = dg.Row;
			ds.MDTUpomnieniaW.Clear();
			ds.MDTUpomnieniaAnulowaneW.Clear();
			switch (cmbKtore.SelectedIndex)
			{
				// Views 0 and 1 fill the table behind bds and restore the permission-based
				// buttons; only the loader they call differs.
				case 0:
					dg.DataSource = bds;
					MDTUpomnieniaW.DajWszystkoPlusKolumnaDruk(ds);
					infraForm5Buttons1.BtnDrukuj.Enabled = upr.CzyUprawniony("MDT", "SLOW", "UPOMNIENIAW", "DRUK");
					infraForm5Buttons1.BtnDopisz.Enabled = upr.CzyUprawniony("MDT", "SLOW", "UPOMNIENIAW", "NOWY");
					infraForm5Buttons1.BtnZmien.Enabled = upr.CzyUprawniony("MDT", "SLOW", "UPOMNIENIAW", "ZMIANA");
					break;
				case 1:
					dg.DataSource = bds;
					MDTUpomnieniaW.DajWszystkoNiedostarczonePlusKolumnaDruk(ds);					
					infraForm5Buttons1.BtnDrukuj.Enabled = upr.CzyUprawniony("MDT", "SLOW", "UPOMNIENIAW", "DRUK");
					infraForm5Buttons1.BtnDopisz.Enabled = upr.CzyUprawniony("MDT", "SLOW", "UPOMNIENIAW", "NOWY");
					infraForm5Buttons1.BtnZmien.Enabled = upr.CzyUprawniony("MDT", "SLOW", "UPOMNIENIAW", "ZMIANA");
					break;
				// The cancelled view rebinds the grid to bdsAnulowane and disables print, add and
				// edit. The table behind bds stays empty, so bds.Current is null and
				// bds_CurrentChanged also disables the interest and document buttons.
				case 2:
					infraForm5Buttons1.BtnDrukuj.Enabled = false;
					infraForm5Buttons1.BtnDopisz.Enabled = false;
					infraForm5Buttons1.BtnZmien.Enabled = false;
					dg.DataSource = bdsAnulowane;
					MDTUpomnieniaAnulowaneW.DajWszystko(ds);					
					break;
			}
			try
			{
				// If the saved index is out of range for the reloaded rows, the setter throws and
				// the cursor goes to the last row instead. For example, a saved row 7 with only 5
				// rows now gives row 4.
				dg.Row = i;
			}
			catch
			{
				dg.Row = dg.Rows.Count - 1;
			}
			pause = false;
			bds_CurrentChanged(null, null);
		}

		/// <summary>
		/// Opens the dialog in add mode; on OK it reloads and moves the grid to the number in
		/// frm.wartosc.
		/// </summary>
		private void infraForm4Buttons1_DopiszClick(object sender, EventArgs e)
		{
			using (FrmMDTUpomnieniaWDM frm = new FrmMDTUpomnieniaWDM(cntrl, upr, okres))
			{
				if (frm.Dopisz(this) == DialogResult.OK)
				{
					GetData();
					dg._UstawNaWierszu("nrUpomnienia", frm.wartosc.nrUpomnienia);
				}
			}
		}

		private void infraForm4Buttons1_UsunClick(object sender, EventArgs e)
		{
			// Rows below Rows.Fixed are the two header rows, so a cursor there means nothing is
			// selected.
			if (dg.Row < dg.Rows.Fixed)
			{
				InfraToastNotifier.Ostrzezenie("Nie zaznaczono pozycji", "");
				return;
			}
			// Indexes 0 and 1 read the row from bds; index 2 reads it from bdsAnulowane in the
			// else branch.
			if (cmbKtore.SelectedIndex < 2)
			{
				DSUpomnieniaW.MDTUpomnieniaWRow row = (DSUpomnieniaW.MDTUpomnieniaWRow)(((DataRowView)bds.Current).Row);
				MDTUpomnieniaW obiekt = MDTUpomnieniaW.DajObiekt(row.NrUpomnienia);
				if (OknaDialogowe.Usunac(this) == DialogResult.Yes)
				{
					try
					{
						// Everything below runs in one transaction: payment details, interest
						// records, the reminder and then its stored document. Any exception rolls
						// all of it back.
						upr.DajDostepBd().OtworzPolaczenie();
						upr.DajDostepBd().OtworzTransakcje();
						DataTable wszystkieWplaty = MDTWplatySzczegolyW.DajWplatySzczegolyDlaUpomnienia(obiekt.nrUpomnienia);
						if (wszystkieWplaty != null && wszystkieWplaty.Rows.Count > 0)
						{
							for (int i = 0; i < wszystkieWplaty.Rows.Count; i++)
							{
								MDTWplatySzczegolyW szczegolyDlaUpomnien = MDTWplatySzczegolyW.DataRow2MDTWplatySzczegolyW(wszystkieWplaty.Rows[i]);
								// Detail rows whose naleznosc is zero are removed without asking;
								// every other row needs confirmation for its payment number.
								if (szczegolyDlaUpomnien.naleznosc == 0)
								{
									szczegolyDlaUpomnien.Usun();
								}
								else
								{
									if (OknaDialogowe.QuestionSzablon(String.Format("Istnieje wpłata powiązane z tym upomnieniem: wpłata numer {0}. Jeżeli usuniesz upomnienie, konieczna będzie korekta wpłaty. Czy kontynuować?", szczegolyDlaUpomnien.nrWplaty)) == DialogResult.Yes)
									{
										szczegolyDlaUpomnien.Usun();
									}
									else
									{
										// Declining any linked payment rolls back the deletions
										// already made in this loop and returns without reloading
										// the grid.
										upr.DajDostepBd().ZamknijTransakcje(false);
										upr.DajDostepBd().ZamknijPolaczenie();
										return;
									}
								}
							}
						}
						// Interest records are removed before the reminder itself.
						MDTUpomnieniaOdsetkiW.Usun(obiekt);
						obiekt.Usun();
						// UsunDok reads bds.Current, which still points at the deleted row because
						// the grid is reloaded only afterwards.
						if (CheckDokExists(row))
						{
							UsunDok();
						}
						upr.DajDostepBd().ZamknijTransakcje(true);
						upr.DajDostepBd().ZamknijPolaczenie();
					}
					catch (Exception E)
					{
						upr.DajDostepBd().ZamknijTransakcje(false);
						upr.DajDostepBd().ZamknijPolaczenie();
						OknaDialogowe.UsuniecieNiePowiodloSie(this, E);
					}
					// The grid is reloaded after both success and failure.
					GetData();
				}				
			}
			else
			{
				MDTUpomnieniaAnulowaneW obiekt = MDTUpomnieniaAnulowaneW.DajObiekt(((DSUpomnieniaW.MDTUpomnieniaAnulowaneWRow)(((DataRowView)bdsAnulowane.Current).Row)).NrUpomnienia);
				if (OknaDialogowe.Usunac(this) == DialogResult.Yes)
				{
					try
					{
						upr.DajDostepBd().OtworzPolaczenie();
						upr.DajDostepBd().OtworzTransakcje();
						obiekt.Usun();
						// For a cancelled reminder, the stored document is deleted only when the
						// lookup returns a non-empty path.
						if (MDTParGlob.DajWartoscParametru("01MagicWord", bool.FalseString) == bool.TrueString)
						{
							ObInfDOK.Start.UstawSrodowisko(XParGlob.DajObiekt(okres.okresO, "10ConStr").tekstParam, Application.StartupPath);
							// Document id rule: "/", "." and "\" become "_" and "_W" is appended,
							// so "A/1.2" becomes "A_1_2_W".
							string id = obiekt.nrUpomnienia.Replace("/", "_").Replace(".", "_").Replace("\\", "_") + "_W";
							string dzialID = "MDT";
							Dokumenty.SetKategoria(dzialID);
							Dokumenty.SetTyp("UPOM");
							if (Dokumenty.DajDokument(dzialID, "UPOM", id) != "")
							{
								Dokumenty.UsunDokument(id);
							}
						}
						upr.DajDostepBd().ZamknijTransakcje(true);
						upr.DajDostepBd().ZamknijPolaczenie();
					}
					catch (Exception E)
					{
						upr.DajDostepBd().ZamknijTransakcje(false);
						upr.DajDostepBd().ZamknijPolaczenie();
						OknaDialogowe.UsuniecieNiePowiodloSie(this, E);
					}
					GetData();
				}
			}
		}

		/// <summary>
		/// Uses the same dialog in modify mode. The grid is reloaded whatever the dialog returns,
		/// and on OK the edited number is passed to dg._UstawNaWierszu.
		/// </summary>
		private void infraForm4Buttons1_ZmienClick(object sender, EventArgs e)
		{
			if (dg.Row < dg.Rows.Fixed)
			{
				InfraToastNotifier.Ostrzezenie("Nie zaznaczono pozycji", "");
				return;
			}
			using (FrmMDTUpomnieniaWDM frm = new FrmMDTUpomnieniaWDM(cntrl, upr, okres))
			{
				MDTUpomnieniaW obiekt = MDTUpomnieniaW.DajObiekt(((DSUpomnieniaW.MDTUpomnieniaWRow)(((DataRowView)bds.Current).Row)).NrUpomnienia);
				if (frm.Modyfikuj(obiekt, this) == DialogResult.OK)
				{
					GetData();
					dg._UstawNaWierszu("nrUpomnienia", frm.wartosc.nrUpomnienia);
				}
				else
				{
					GetData();
				}
			}
		}

		private void FrmMDTDaneDodatkowe_Load(object sender, EventArgs e)
		{
			GetData();

			// umieszczanie nazwy nowo wybranego okresu w napisie w oknie
			CntrlXOkresy.ExtendForm(this, okres, false);
		}

		/// <summary>
		/// Refresh from the toolbar just reloads the current view.
		/// </summary>
		private void infraWordExcelToolStrip1_RefreshClick(EventArgs args, object sender)
		{
			GetData();
		}

		/// <summary>
		/// Asks for a print mode first. Mode 0 prints a report for a date range that defaults to
		/// the last month up to today. Any other mode walks the grid rows whose Druk column is
		/// True.
		/// </summary>
		private void infraForm5Buttons1_DrukujClick(object sender, EventArgs e)
		{
			int wybrany;
			using (FrmWydrukUpomWWybor frm = new FrmWydrukUpomWWybor(okres))
			{
				if (frm.ShowDialog(this) == DialogResult.OK)
				{
					wybrany = frm.Wynik;
				}
				else
				{
					return;
				}
			}

			if (wybrany == 0)
			{
				DateTime data1, data2;
				using (FrmWyborOkresu wybor = new FrmWyborOkresu(DateTime.Today.AddMonths(-1), DateTime.Today, okres))
				{
					if (wybor.ShowDialog(this) == DialogResult.OK)
					{
						data1 = wybor.DaneWprowadzoneOkresOd;
						data2 = wybor.DaneWprowadzoneOkresDo;
					}
					else
					{
						return;
					}
				}

				using (FrmUpomWWydruk frm = new FrmUpomWWydruk(upr, cntrl, okres))
				{
					frm.PokazWydruk(this, data1, data2);
				}
			}
			else
			{
				int i;
				DSMDTUpomnieniaWWydruk ds = new DSMDTUpomnieniaWWydruk();
				DSMDTUpomnieniaWWydruk ds2 = new DSMDTUpomnieniaWWydruk();

				// This is read once before the loop. When it is "True", each ticked row is
				// produced as a stored document and is not added to ds or ds2.
				bool magicWord = MDTParGlob.DajWartoscParametru("01MagicWord", bool.FalseString) == bool.TrueString;

				if (magicWord)
				{
					ObInfDOK.Start.UstawSrodowisko(XParGlob.DajObiekt(okres.okresO, "10ConStr").tekstParam, Application.StartupPath);
				}

				// The loop starts at Rows.Fixed to skip the header rows.
				for (i = dg.Rows.Fixed; i < dg.Rows.Count; i++)
				{
					if (dg[i, "Druk"].ToString() == bool.TrueString)
					{
						if (magicWord)
						{
							try
							{
								string idDok = dg[i, "NrUpomnienia"].ToString().Replace("/", "_").Replace(".", "_").Replace("\\", "_") + "_W";
								string dzialID = "MDT";
								string sciezkaWzorca = "";

								try
								{
									// A document already saved for this reminder is preferred; if
									// there is none, the "UPW" template of type UPOM is used.
									sciezkaWzorca = Dokumenty.DajDokument(dzialID, "UPOM", idDok);
								}
								catch { }
								if (sciezkaWzorca == "")
								{
									try
									{
										sciezkaWzorca = Wzorce.DajDokument(dzialID, "UPOM", "UPW");
									}
									catch { }
								}
								if (sciezkaWzorca == "")
								{
									// A missing template returns from the whole handler, so later
									// ticked rows are not printed either.
									OknaDialogowe.AsteriskSzablon("Brak wzorca dla wybranego dokumentu. Proszę utworzyć wzorzec.", "Brak wzorca", this);
									return;
								}

								using (ObInfDOK.Druk fr = new ObInfDOK.Druk(sciezkaWzorca))
								{
									cntrl.GenerujZnacznikiUpomnienie(fr, MDTUpomnieniaW.DajObiekt(dg[i, "NrUpomnienia"].ToString()));
									ObInfDOK.Druk.WyborDrukarki = true;
									ObInfDOK.Druk.PokazDokument = true;
									ObInfDOK.Druk.Zapamietaj = true;
									ObInfDOK.Druk.PozwolNaWyjscieBezZapamietania = true;
									ObInfDOK.Druk.TylkoOdczyt = false;
									ObInfDOK.Druk.ZapamietajDokumentJako = idDok;
									ObInfDOK.Dokumenty.SetKategoria(dzialID);
									ObInfDOK.Dokumenty.SetTyp("UPOM");
									// Wydruk
									if (fr.ShowDialog(this) != DialogResult.Ignore)
									{
										// Any dialog result except Ignore saves the generated file
										// under idDok, so later prints and CheckDokExists find it.
										ObInfDOK.Dokumenty.ZapiszDokument(idDok, fr.NazwaDokumentyDoZapisuNaDysk);
										continue;
									}
								}
							}
							catch (System.IO.IOException)
							{
							}
							catch
							{
							}
						}
						else if (dg[i, "WskOdsetki"].ToString() == bool.TrueString)
						{
							// Rows with WskOdsetki True go into ds2, which is printed with the
							// interest variant; all other rows go into ds.
							MDTUpomnieniaW.DajPojedynczeUpomnienieWydruk(ds2, dg[i, "NrUpomnienia"].ToString(), okres);
							MDTUpomnieniaW.DajPojedynczeUpomnienieWydruk(ds2, dg[i, "NrUpomnienia"].ToString(), okres);
						}
						else
						{
							MDTUpomnieniaW.DajPojedynczeUpomnienieWydruk(ds, dg[i, "NrUpomnienia"].ToString(), okres);
							MDTUpomnieniaW.DajPojedynczeUpomnienieWydruk(ds, dg[i, "NrUpomnienia"].ToString(), okres);
						}
					}
				}

                // In document mode neither data set gets rows, so the handler returns here.
                if (ds.MDTUpomnieniaW.Count == 0 && ds2.MDTUpomnieniaW.Count == 0)
                {
                    return;
                }

				// i wydruk
				FrmMDTUpomnieniaWWydruk frm = new FrmMDTUpomnieniaWWydruk(upr, okres);
				// Reminders with interest are printed before the plain ones.
				if (ds2.MDTUpomnieniaW.Count > 0)
				{
					frm.DrukujUpomnieniaOds(ds2, this);
				}
				if (ds.MDTUpomnieniaW.Count > 0)
				{
					frm.DrukujUpomnienia(ds, this);
				}
			}
		}

		/// <summary>
		/// Every change of view reloads the grid.
		/// </summary>
		private void cmbKtore_SelectedIndexChanged(object sender, EventArgs e)
		{
			GetData();
		}

		/// <summary>
		/// Setting index 0 raises SelectedIndexChanged, which performs the first real load.
		/// </summary>
		private void FrmMDTUpomnienia_Shown(object sender, EventArgs e)
		{
			cmbKtore.SelectedIndex = 0;
		}

		/// <summary>
		/// Enables btnOdsetki only when the selected reminder exists and has interest records.
		/// btnUsunDok needs DRUK permission and a stored document; any missing step disables the
		/// buttons.
		/// </summary>
		private void bds_CurrentChanged(object sender, EventArgs e)
		{
			if (pause)
			{
				return;
			}
			if (bds.Current != null)
			{
				DSUpomnieniaW.MDTUpomnieniaWRow row = (DSUpomnieniaW.MDTUpomnieniaWRow)(((DataRowView)bds.Current).Row);
				
				if (row != null)
				{
					MDTUpomnieniaW upom = MDTUpomnieniaW.DajObiekt(row.NrUpomnienia);
					
					if (upom != null)
					{
						if (MDTUpomnieniaOdsetkiW.CzySa(upom))
						{
							btnOdsetki.Enabled = true;
						}
						else
						{
							btnOdsetki.Enabled = false;
						}
					}
					else
					{
						btnOdsetki.Enabled = false;
					}
				}
				else
				{
					btnOdsetki.Enabled = false;
				}
				btnUsunDok.Enabled = upr.CzyUprawniony("MDT", "SLOW", "UPOMNIENIAW", "DRUK") && CheckDokExists(row);
			}
			else
			{
				btnOdsetki.Enabled = false;
				btnUsunDok.Enabled = false;
			}
		}

		/// <summary>
		/// Returns false without touching ObInfDOK unless the "01MagicWord" parameter is "True".
		/// Otherwise it configures ObInfDOK from the period's "10ConStr" value and treats a
		/// non-empty path from DajDokument as an existing document.
		/// </summary>
		private bool CheckDokExists(DSUpomnieniaW.MDTUpomnieniaWRow row)
		{
			if (MDTParGlob.DajWartoscParametru("01MagicWord", bool.FalseString) == bool.TrueString)
			{
				ObInfDOK.Start.UstawSrodowisko(XParGlob.DajObiekt(okres.okresO, "10ConStr").tekstParam, Application.StartupPath);
				string nrUpom = row.NrUpomnienia.Replace("/", "_").Replace(".", "_").Replace("\\", "_") + "_W";
				string dzialID = "MDT";

				Dokumenty.SetKategoria(dzialID);
				Dokumenty.SetTyp("UPOM");
				return !string.IsNullOrEmpty(Dokumenty.DajDokument(dzialID, "UPOM", nrUpom));
			}
			return false;
		}

		/// <summary>
		/// Opens the interest view for the current active reminder. bds_CurrentChanged leaves this
		/// button disabled when bds.Current is null.
		/// </summary>
		private void btnOdsetki_Click(object sender, EventArgs e)
		{
			MDTUpomnieniaW currentUpom = MDTUpomnieniaW.DajObiekt(((DSUpomnieniaW.MDTUpomnieniaWRow)(((DataRowView)bds.Current).Row)).NrUpomnienia);
			CntrlMDTUpomnieniaOdsetkiW cntrl = new CntrlMDTUpomnieniaOdsetkiW(upr, okres);
			cntrl.Pokaz(currentUpom, this);
		}

		/// <summary>
		/// Removes only the stored document, after confirmation; the reminder record stays.
		/// </summary>
		private void btnUsunDok_Click(object sender, EventArgs e)
		{
			if (OknaDialogowe.Usunac(this, "Usunąć dokument?", "Usunąć wygenerowane upomnienie?") == DialogResult.Yes)
			{
				UsunDok();
			}
		}

		/// <summary>
		/// Deletes the stored document of the current bds row when the parameter is "True" and a
		/// document exists, then disables btnUsunDok.
		/// </summary>
		private void UsunDok()
		{
			try
			{
				MDTUpomnieniaW currentUpom = MDTUpomnieniaW.DajObiekt(((DSUpomnieniaW.MDTUpomnieniaWRow)(((DataRowView)bds.Current).Row)).NrUpomnienia);
				if (MDTParGlob.DajWartoscParametru("01MagicWord", bool.FalseString) == bool.TrueString)
				{
					ObInfDOK.Start.UstawSrodowisko(XParGlob.DajObiekt(okres.okresO, "10ConStr").tekstParam, Application.StartupPath);
					string nrUpom = currentUpom.nrUpomnienia.Replace("/", "_").Replace(".", "_").Replace("\\", "_") + "_W";
					string dzialID = "MDT";

					Dokumenty.SetKategoria(dzialID);
					Dokumenty.SetTyp("UPOM");
					if (Dokumenty.DajDokument(dzialID, "UPOM", nrUpom) != "")
					{
						Dokumenty.UsunDokument(nrUpom);
						btnUsunDok.Enabled = false;
					}
				}
			}
			catch { }
		}
	}
}
