/*
 * Event handlers for a dialog that defines one posting entry of a scheme. The MA account grid
 * (dgDefinicjaMA) is built level by level: each grid row's UserData holds a Data object, a row's
 * choice is resolved against the previous row's Data, and any change cuts off every row below it
 * before a new level is appended to ds.FKSchematyDefKontMA. The two DU grids, one for WN and one
 * for MA, share handlers and tell the sides apart by the grid's Name. They are switched on by
 * checkboxes whose availability depends on the account text. In modification mode their rows are
 * reloaded into ds from the scheme being edited. Other handlers validate the fixed amount and the
 * position/decree reference, and refresh the amount-code and VAT-position lists while keeping the
 * current selection.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;
using Infra.XInfra.KontrolkaKonto;
using Infra.XInfra.Refleksja;

#endregion

namespace Infra.NFK.SchematyDekretacji
{
	public partial class FrmSchematyDekretacjiOkno2DM : Form
	{
		#region Struktura do przechowywania danych

		/// <summary>
		/// Pairs an account definition with its account description. One is stored in each MA grid
		/// row's UserData, and the next row reads it to build its own symbol.
		/// </summary>
		public class Data
		{
			public FKTPKDefinicjaKonta definicja;
			public XTPKOpis konto;
		}

		#endregion

		private void dgDefinicjaMA_BeforeDeleteRow(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			try{
                // Removes from the bottom up so each index stays valid while rows are removed.
                // Removal failures are ignored.
                for (int i = dgDefinicjaMA.Rows.Count -1;i>e.Row;i--)
                {
                    dgDefinicjaMA.Rows.Remove(i);
                }
			}catch{}
            try
            {
                for (int i = dgDefinicjaMA.Rows.Count - 1; i > e.Row + 1; i--)
                {
                    dgDefinicjaMA.Rows.Remove(i);
                }
            }
            catch { }
            // Reuses the add-row checks for the same row, so a fresh level is appended only if
            // this row has a usable definition.
            dgDefinicjaMA_BeforeAddRow(sender, e);
		}

		/// <summary>
		/// Cancels unless row e.Row carries Data with a definition. Row 2 is the exception: it may
		/// have no Data at all.
		/// </summary>
		private void dgDefinicjaMA_BeforeAddRow(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			if (((Data) dgDefinicjaMA.Rows[e.Row].UserData) == null && e.Row !=2)
			{
				e.Cancel = true;
				return;
			}
			if (((Data) dgDefinicjaMA.Rows[e.Row].UserData) != null && ((Data) dgDefinicjaMA.Rows[e.Row].UserData).definicja == null)
			{
				e.Cancel = true;
				return;
			}
		    // i counts the non-fixed rows minus one. With 1 fixed row and 3 rows in total, i is 1
		    // and the new row is captioned "2 - Analityka".
		    int i = dgDefinicjaMA.Rows.Count - (dgDefinicjaMA.Rows.Fixed + 1);
            ds.FKSchematyDefKontMA.AddFKSchematyDefKontMARow((Int16) okres.okresO, "", (Int16) nrPozycji,
				(Int16) nrDekretu, "MA", ((i) + 1).ToString() + " - Analityka",
				wykaz.rdRejestru, "", "", "", "", "", upr.Login, System.DateTime.Now, upr.Login, System.DateTime.Now);
			// Adding is switched off again so the grid only grows through this handler. Any row
			// beyond the one just added is trimmed.
			dgDefinicjaMA.AllowAddNew = false;
			try
			{
				for (int i2 = dgDefinicjaMA.Rows.Count -1;i2>e.Row+1;i2--)
				{
					dgDefinicjaMA.Rows.Remove(i2);
				}
			}
			catch
			{
			}
		}

		private void dgDefinicjaMA_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			try
			{
				// Only a change in the Definicja column reshapes the rows; edits in other columns
				// are left alone. Any exception in this handler is swallowed.
				if (dgDefinicjaMA.Cols[e.Col].Caption == "Definicja")
				{
					dgDefinicjaMA[e.Row, "PoziomKonto"] = "";
					dgDefinicjaMA[e.Row, "SyTabKonw"] = "";
					if (dgDefinicjaMA[e.Row, e.Col].ToString() == "Analityka uzupełniana przy księgowaniu")
					{
						// The level being defined depends on the previous row's definition, so
						// this row cannot be the first data row.
						var d = (Data) dgDefinicjaMA.Rows[e.Row - 1].UserData;
						// Fills the level with as many '*' as the previous definition's symbol
						// length, so a length of 3 gives "***". No further levels follow it.
						dgDefinicjaMA[e.Row, "PoziomKonto"] = "".PadLeft(d.definicja.dlSymb, '*');
						dgDefinicjaMA[e.Row, "PoziomKontoObraz"] = "Analityka uzupełniana";
						try
						{
							for (int i = dgDefinicjaMA.Rows.Count -1 ; i > e.Row ; i--)
							{
								dgDefinicjaMA.Rows.Remove(i);
							}
						}
						catch
						{
						}
					}
					else if (
						dgDefinicjaMA[e.Row, e.Col].ToString() == "Analityka automatycznie uzupełniana z nagłówka dokumentu")
					{
						var d = (Data) dgDefinicjaMA.Rows[e.Row - 1].UserData;
						// The dictionary symbol of the previous level becomes this row's value,
						// and its dictionary name becomes the displayed text.
						XNagObEw xob = XNagObEw.DajXNagObEw(d.definicja.sySlow);
						if (d.definicja.obraz.StartsWith(ZnakOtw.DajWartosc()))
						{
							dgDefinicjaMA[e.Row, "PoziomKonto"] = d.definicja.sySlow;
							dgDefinicjaMA[e.Row, "PoziomKontoObraz"] = xob.nzSlow;
						}
						else
						{
							dgDefinicjaMA[e.Row, "PoziomKonto"] = d.definicja.sySlow;
							dgDefinicjaMA[e.Row, "PoziomKontoObraz"] = xob.nzSlow;
						}
						string symbolKonta = "";
						// If the previous definition's image starts with the opening character,
						// the dictionary symbol is wrapped in the opening and closing characters.
						// Either way it is joined to the account with the separator parameter.
						if (d.definicja.obraz.StartsWith(ZnakOtw.DajWartosc()))
						{
							symbolKonta = d.definicja.konto + ZnakR.tekstParam + ZnakOtw.DajWartosc() + d.definicja.sySlow +
							      ZnakZam.DajWartosc();
						}
						else
						{
							symbolKonta = d.definicja.konto + ZnakR.tekstParam + d.definicja.sySlow;
						}
						// The composed symbol is looked up as both an account and a definition,
						// and the pair becomes this row's Data, which the next level will read.
						XTPKOpis o = XTPKOpis.DajObiekt(okres.okresO, symbolKonta);
						Data d2 = new Data();
						d2.konto = o;
						d2.definicja = FKTPKDefinicjaKonta.DajObiekt(okres.okresO, symbolKonta);
						dgDefinicjaMA.Rows[e.Row].UserData = d2;
						// A postable account ends the chain: adding stops and at most one row
						// below this one is kept.
						if (o.ksiegowalny)
						{
							dgDefinicjaMA.AllowAddNew = false;
							try
							{
								for (int i = dgDefinicjaMA.Rows.Count -1;i>e.Row+1;i--)
								{
									dgDefinicjaMA.Rows.Remove(i);
								}
							}
							catch
							{
							}
						}
						else
						{	
							try
							{
								// For a non-postable account, rows below are cleared and the next
								// analytic level is appended through the add-row handler.
								for (int i = dgDefinicjaMA.Rows.Count -1;i>e.Row;i--)
								{
									dgDefinicjaMA.Rows.Remove(i);
								}
							}
							catch
							{
							}
							dgDefinicjaMA_BeforeAddRow(sender, e);
						}
					}
					else
					{
						try
						{
							for (int i = dgDefinicjaMA.Rows.Count -1;i>e.Row;i--)
							{
								dgDefinicjaMA.Rows.Remove(i);
							}
						}
						catch
						{
						}
					}
				}
			}
			catch
			{
			}
		}

		private void btnAnuluj_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Enables the WN DU checkbox only when the synthetic part of the account has DU accounts.
		/// That part is the first DlSynt characters. Text shorter than that throws in Substring,
		/// which disables the checkbox and leaves kontoWN unchanged.
		/// </summary>
		private void txtKontoWN_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (txtKontoWN.Text != "")
				{
					System.Data.DataTable dt = FKKontaDU.WykazKontoDU(
						txtKontoWN.Text.Substring(0, int.Parse(DlSynt.tekstParam)),
						ZnakR.tekstParam[0], ZnakOtw.tekstParam[0], ZnakZam.tekstParam[0], okres);
					// The account and its displayed text are stored only after the lookup
					// succeeds.
					kontoWN = txtKontoWN.Text;
					kontoObrazWN = txtKontoWN.Text;
					if (dt.Rows.Count > 0)
						chkDUWN.Enabled = true;
					else
						chkDUWN.Enabled = false;
				}
				else
					chkDUWN.Enabled = false;
			}
			catch
			{
				chkDUWN.Enabled = false;
			}
		}

		/// <summary>
		/// Same as the WN handler, applied to the MA account, checkbox and fields.
		/// </summary>
		private void txtKontoMA_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (txtKontoMA.Text != "")
				{
					System.Data.DataTable dt = FKKontaDU.WykazKontoDU(
						txtKontoMA.Text.Substring(0, int.Parse(DlSynt.tekstParam)),
						ZnakR.tekstParam[0], ZnakOtw.tekstParam[0], ZnakZam.tekstParam[0], okres);
					kontoMA = txtKontoMA.Text;
					kontoObrazMA = txtKontoMA.Text;
					if (dt.Rows.Count > 0)
						chkDUMA.Enabled = true;
					else
						chkDUMA.Enabled = false;
				}
				else
					chkDUMA.Enabled = false;
			}
			catch
			{
				chkDUMA.Enabled = false;
			}
		}

		/// <summary>
		/// Shared by both DU grids. Disabling a grid empties that side's dataset table and switches
		/// to cell selection.
		/// </summary>
		private void dgDUWN_EnabledChanged(object sender, EventArgs e)
		{
			InfraFlexGrid dg = sender as InfraFlexGrid;
			if (dg.Enabled)
				dg.AllowAddNew = true;
			else
			{
				if (dg.Name == "dgDUWN")
					ds.FKSchematyDefDUWN.Rows.Clear();
				else
					ds.FKSchematyDefDUMA.Rows.Clear();
				dg.AllowAddNew = false;
			}
			if (dg.Enabled)
			{
				// When an existing entry is being modified, enabling reloads its saved DU rows. If
				// any exist, the grid becomes read-only.
				if (modyfikacja)
				{
					dg.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
					dg.Select(dg.Rows.Fixed, 0);
					if (dg.Name == "dgDUWN")
					{
						ds.FKSchematyDefDUWN.Clear();
						FKSchematyDefDU.DajKontaFrmFKSchematyDekretacjiOkno2DMStronaWN(ds, modyfikowany.sySchematu,
							modyfikowany.nrPozycjiKs.Value, modyfikowany.nrDekretu.Value, okres);
						if (ds.FKSchematyDefDUWN.Rows.Count > 0)
						{
							dg.AllowEditing = false;
							dg.AllowAddNew = false;
							dg.AllowDelete = false;
						}
					}
					else
					{
						ds.FKSchematyDefDUMA.Clear();
						FKSchematyDefDU.DajKontaFrmFKSchematyDekretacjiOkno2DMStronaMA(ds, modyfikowany.sySchematu,
							modyfikowany.nrPozycjiKs.Value, modyfikowany.nrDekretu.Value, okres);
						if (ds.FKSchematyDefDUMA.Rows.Count > 0)
						{
							dg.AllowEditing = false;
							dg.AllowAddNew = false;
							dg.AllowDelete = false;
						}
					}
				}
			}
			else
			{
				dg.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
				dg.Select(0, 0);
			}
		}

		/// <summary>
		/// Buttons in the dictionary column and the DU-symbol column open search dialogs. The
		/// result is written into the cell, and the after-edit handler then trims later rows.
		/// </summary>
		private void dgDUWN_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			InfraFlexGrid dg = sender as InfraFlexGrid;
			string cap = dg.Cols[e.Col].Caption;
			if (cap == "Słownik")
			{
				FKObEw ke = CntrlFKObEw.DajUchwyt(upr, okres).Szukaj(this, null);
				if (ke != null)
				{
					dg[e.Row, e.Col] = ke.sySlow;
					dgDUWN_AfterEdit(sender, e);
                    try
                    {
                        // A new dictionary invalidates any DU symbol and percentage chosen for the
                        // old one.
                        dg[e.Row, "DUSymbolObraz"] = "";
                        dg[e.Row, "DUSymbol"] = "";
                        dg[e.Row, "ProcKwoty"] = "";
                        dg[e.Row, "DUSymbolAlg"] = "";
                    }catch{}
				}
			}
			else if (cap == "Symbol DU")
			{
                // Searches DU objects for the dictionary symbol in this row. The object's key is
                // stored in the cell and its short name is shown.
                IKlasaDziedzinowa ke = (new CntrlRefleksja(upr, okres)).DajObiektSzukanie(dg[e.Row, "SySlow"].ToString(), this, null);
                if (ke != null)
				{
					dg[e.Row, e.Col] = ke.I_DajKlucz();
					dg[e.Row, "DUSymbolObraz"] = (ke as INazwaSkr).DajNazweSkr();
					dgDUWN_AfterEdit(sender, e);
					dg[e.Row, "ProcKwoty"] = "";
				}
			}
		}

		private void dgDUWN_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			InfraFlexGrid dg = sender as InfraFlexGrid;
			try
			{
				// Per-column edit rules. A dictionary can be entered on a later row only when the
				// previous row has a percentage. A definition needs a dictionary. The DU symbol is
				// editable only when the definition says "Symbol DU wybrany z listy". Opis is
				// never editable. Any exception, such as an empty cell, cancels the edit.
				switch (dg.Cols[e.Col].Caption)
				{
					case "Słownik":
						if (e.Row != dg.Rows.Fixed && dg[e.Row - 1, "ProcKwoty"].ToString() == "")
							e.Cancel = true;
						break;
					case "Definicja":
						if (dg[e.Row, "SySlow"].ToString() == "")
							e.Cancel = true;
						break;
					case "Symbol DU":
						if (dg[e.Row, "DUSymbolAlg"].ToString() == "" || dg[e.Row, "DUSymbolAlg"].ToString() != "Symbol DU wybrany z listy")
							e.Cancel = true;
						break;
					case "% kwoty":
						// A percentage needs a symbol when the symbol comes from the list. An
						// empty percentage starts at 100.
						if (dg[e.Row, "DUSymbol"].ToString() == "" && dg[e.Row, "DUSymbolAlg"].ToString() == "Symbol DU wybrany z listy")
							e.Cancel = true;
						else if (dg[e.Row, "ProcKwoty"].ToString() == "")
							dg[e.Row, "ProcKwoty"] = 100;
						break;
					case "Opis":
						e.Cancel = true;
						break;
				}
			}
			catch
			{
				e.Cancel = true;
			}
		}

		private void dgDUWN_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			InfraFlexGrid dg = sender as InfraFlexGrid;
			// Every edit first drops all rows below the edited one. This removal sits outside the
			// try, so its exceptions are not swallowed.
			for (int i = dg.Rows.Count -1;i>e.Row;i--)
			{
				dg.Rows.Remove(i);
			}
			try
			{
				if (dg.Cols[e.Col].Caption == "Definicja")
				{
					dg[e.Row, "DUSymbolObraz"] = "";
					dg[e.Row, "DUSymbol"] = "";
					dg[e.Row, "ProcKwoty"] = "";
					// For any definition other than a list choice, the DU symbol is shown as
					// determined automatically.
					if (dg[e.Row, e.Col].ToString() != "Symbol DU wybrany z listy")
						dg[e.Row, "DUSymbolObraz"] = "Ustalony automatycznie z NAG";
				}
				else if (dg.Cols[e.Col].Caption == "% kwoty")
				{
                    string sy = dg[e.Row, "SySlow"].ToString();
				    decimal p = 0;
					// Sums the percentages of rows sharing this dictionary symbol. A value that
					// cannot be parsed aborts silently.
					for (int i = dg.Rows.Fixed; i < dg.Rows.Count - 1; i++)
					{
						if (dg[i, "SySlow"].ToString() == sy)
						{
                            p += decimal.Parse(dg[i, "ProcKwoty"].ToString());
						}
					}
					// When the shares total less than 100, a new row is added to the side's table.
					// Grid row e.Row+1 then receives the same dictionary and the remainder, so 60
					// leaves 40 for the next row.
					if (p < 100)
					{
                        if (dg.Name == "dgDUWN")
                        {
                            ds.FKSchematyDefDUWN.AddFKSchematyDefDUWNRow(ds.FKSchematyDefDUWN.NewFKSchematyDefDUWNRow());
                        }
                        else
                        {
                            ds.FKSchematyDefDUMA.AddFKSchematyDefDUMARow(ds.FKSchematyDefDUMA.NewFKSchematyDefDUMARow());
                        }
						dg[e.Row + 1, "SySlow"] = sy;
                        dg[e.Row + 1, "ProcKwoty"] = 100 - p;
                    }
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Deleting a DU row also removes every row after it.
		/// </summary>
		private void dgDUWN_BeforeDeleteRow(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			InfraFlexGrid dg = sender as InfraFlexGrid;
			try
			{
				for (int i = dg.Rows.Count -1;i>e.Row;i--)
				{
					dg.Rows.Remove(i);
				}
			}
			catch{}

		}

		private void chkDUWN_CheckedChanged(object sender, EventArgs e)
		{
			grbDUWN.Enabled = chkDUWN.Checked;
		}

		private void chkDUMA_CheckedChanged(object sender, EventArgs e)
		{
			grbDUMA.Enabled = chkDUMA.Checked;
		}

		/// <summary>Whether Mono disabled the DU box with its window (see the two handlers below)</summary>
		private bool duWNZOknem, duMAZOknem;

		/// <summary>
		/// A disable that arrives while the whole form is disabled only sets the flag. The matching
		/// re-enable clears the flag and returns, so the checkbox state and the DU rows survive a
		/// modal dialog.
		/// </summary>
		private void chkDUWN_EnabledChanged(object sender, EventArgs e)
		{
			// Mono disables every open form while a modal dialog runs (Enabled false, then true again), Windows only its window
			if (!chkDUWN.Enabled && !Enabled || chkDUWN.Enabled && duWNZOknem) { duWNZOknem = !chkDUWN.Enabled; return; }
			// For a new entry, losing availability unchecks the box. For a modified entry, the
			// saved WN DU rows are reloaded and the box is checked exactly when some exist.
			if (!modyfikacja)
			{
				if (!chkDUWN.Enabled)
					chkDUWN.Checked = false;
			}
			else
			{
				ds.FKSchematyDefDUWN.Clear();
				FKSchematyDefDU.DajKontaFrmFKSchematyDekretacjiOkno2DMStronaWN(ds, modyfikowany.sySchematu,
					modyfikowany.nrPozycjiKs.Value, modyfikowany.nrDekretu.Value, okres);
				if (ds.FKSchematyDefDUWN.Rows.Count > 0)
					chkDUWN.Checked = true;
				else
					chkDUWN.Checked = false;
			}
		}

		/// <summary>
		/// Same as the WN handler, applied to the MA checkbox, flag and table.
		/// </summary>
		private void chkDUMA_EnabledChanged(object sender, EventArgs e)
		{
			if (!chkDUMA.Enabled && !Enabled || chkDUMA.Enabled && duMAZOknem) { duMAZOknem = !chkDUMA.Enabled; return; }
			if (!modyfikacja)
			{
				if (!chkDUMA.Enabled)
					chkDUMA.Checked = false;
			}
			else
			{
				ds.FKSchematyDefDUMA.Clear();
				FKSchematyDefDU.DajKontaFrmFKSchematyDekretacjiOkno2DMStronaMA(ds, modyfikowany.sySchematu,
					modyfikowany.nrPozycjiKs.Value, modyfikowany.nrDekretu.Value, okres);
				if (ds.FKSchematyDefDUMA.Rows.Count > 0)
					chkDUMA.Checked = true;
				else
					chkDUMA.Checked = false;
			}
		}

		private void pskPozEwVat_OnSzukajClick(object sender, EventArgs args)
		{
		}

		#region Zarządzanie słownikami TO

		/// <summary>
		/// Choosing a conversion table replaces the WN account: the symbol becomes empty and the
		/// display names the table.
		/// </summary>
		private void txtTabKonwWN_TextChanged(object sender, EventArgs e)
		{
			kontoWN = "";
			kontoObrazWN = "Wg. konwersji " + txtTabKonwWN.Text;
		}

		/// <summary>
		/// Same as the WN handler, for the MA side.
		/// </summary>
		private void txtTabKonwMA_TextChanged(object sender, EventArgs e)
		{
			kontoMA = "";
			kontoObrazMA = "Wg. konwersji " + txtTabKonwMA.Text;
		}

		#endregion

		/// <summary>
		/// Stores the selected amount code, its name and its object. The VAT-rate field is required
		/// and enabled only for codes flagged as VAT positions. Any failure, such as no selection,
		/// leaves the field optional and disabled.
		/// </summary>
		private void cmbKwotaKod_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				FKKwotyDoDekretacji k = FKKwotyDoDekretacji.DajObiekt(okres.okresO, cmbKwotaKod.SelectedValue.ToString());
				if (k != null)
				{
					kwotaKod = k.kwotaKod;
					nzKwoty = k.nzKwoty;
				    fkKwotyDodekretacji = k;
					if (k.czyPozVat)
					{
						pskStawkaVAT._ClearErrors();
						pskStawkaVAT._Wymagane = true;
						pskStawkaVAT.Text = "";
						pskStawkaVAT.Enabled = true;
						lblStawkaVAT.Enabled = true;
					}
					else
					{
						pskStawkaVAT._ClearErrors();
						pskStawkaVAT._Wymagane = false;
						pskStawkaVAT.Text = "";
						pskStawkaVAT.Enabled = false;
						lblStawkaVAT.Enabled = false;
					}
				}
			}
			catch
			{
				pskStawkaVAT._ClearErrors();
				pskStawkaVAT._Wymagane = false;
				pskStawkaVAT.Text = "";
				pskStawkaVAT.Enabled = false;
				lblStawkaVAT.Enabled = false;
			}
		}

		private void txtKwotaStala__CustomValidation(object sender, Formy.CustomValidationEventArgs e)
		{
			try
			{
				// Accepts amounts above 0 and up to 999999999,99, and stores the text as the
				// amount name. An empty entry passes only when the field is not required.
				decimal d = decimal.Parse(txtKwotaStala.Text);
				if (d <= 0 || d > (decimal.Parse("999999999,99")))
				{
					if (txtKwotaStala.Text == "" && !txtKwotaStala.Required)
						return;
					e.ErrorMessage = "Proszę wprowadzić poprawną kwotę";
					e.CriticalError = true;
				}
				else
				{
					nzKwoty = txtKwotaStala.Text;
				}
			}
			catch
			{
				if (txtKwotaStala.Text == "" && !txtKwotaStala.Required)
					return;
				e.ErrorMessage = "Proszę wprowadzić poprawną kwotę";
				e.CriticalError = true;
			}
		}

		/// <summary>
		/// Normalises "position/decree" by stripping '_' and zero-padding the parts to 3 and 5
		/// digits, so "12_/7____" becomes "012/00007".
		/// </summary>
		private void txtPozDek_Leave(object sender, EventArgs e)
		{
			string[] tab = txtPozDek.Text.Split('/');
			string poz = tab[0];
			string dek = tab[1];
			poz = poz.Replace("_", "");
			dek = dek.Replace("_", "");
			poz = poz.PadLeft(3, '0');
			dek = dek.PadLeft(5, '0');
			txtPozDek.Text = poz + "/" + dek;
			txtPozDek._IsOk();
		}

		private void txtPozDek__CustomValidation(object sender, CustomValidationEventArgs e)
		{
			if (!txtPozDek.Enabled)
				return;
			// s holds the value without '_' and '/'. It is used only to let an empty optional
			// field pass.
			string s = txtPozDek.Value.ToString();
			s = s.Replace("_", "");
			s = s.Replace("/", "");
			try
			{
				string[] tab = txtPozDek.Text.Split('/');
				string poz = tab[0];
				string dek = tab[1];
				poz = poz.Replace("_", "");
				dek = dek.Replace("_", "");
				FKSchematyDef k = FKSchematyDef.DajObiekt(okres.okresO, wykaz.sySchematu, int.Parse(poz), int.Parse(dek));
				if (k == null)
				{
					if (s == "" && !txtPozDek._PoleWymagane)
						return;
					e.ErrorMessage = "Podana definicja/dekret nie występuje w wykazie";
					e.CriticalError = true;
				}
				else
				{
					// The referenced entry must come before the current one: either an earlier
					// position, or the same position with an earlier decree. With the current
					// entry at 3/2, 3/1 is accepted and 3/2 is rejected.
					if (k.nrPozycjiKs < nrPozycji || (k.nrPozycjiKs == nrPozycji && k.nrDekretu < nrDekretu))
					{
						// Only a valid reference records the position, the decree and the selected
						// text from the companion combo.
						kwotaZPozycji = int.Parse(poz);
						kwotaZDekretu = int.Parse(dek);
						zeStr = cmbPozDekStr.Text;
					}
					else
					{
						if (s == "" && !txtPozDek._PoleWymagane)
							return;
						e.ErrorMessage = "Wprowadzono niepoprawną wartość pozycja/dekret";
						e.CriticalError = true;
					}
				}
			}
			catch
			{
				if (s == "" && !txtPozDek._PoleWymagane)
					return;
				e.ErrorMessage = "Wprowadzono niepoprawną wartość pozycja/dekret";
				e.CriticalError = true;
			}
		}

		/// <summary>
		/// Opens the amount-code search and reloads the list for the register. It then selects the
		/// found code, or restores the previous selection. If restoring throws, the selection is
		/// cleared.
		/// </summary>
		private void cmbKwotaKod_BtnSzukajClick(object sender, EventArgs e)
		{
			FKKwotyDoDekretacji ke = new CntrlFKKwotyDoDekretacji(upr, okres).Szukaj(wykaz.rdRejestru, okres.dataOd, this);
			string kwotaKod = null;
			try { kwotaKod = cmbKwotaKod.SelectedValue.ToString(); }
			catch { }
			ds.FKKwotyDoDekretacji.Clear();
			FKKwotyDoDekretacji.DajWszystkoOkresORdRejestru(ds,
				wykaz.rdRejestru, okres);
			if (ke != null)
				cmbKwotaKod.SelectedValue = ke.kwotaKod;
			else
				try
				{
					cmbKwotaKod.SelectedValue = kwotaKod;
				}
				catch
				{
					cmbKwotaKod.SelectedIndex = -1;
				}
		}


		private void GetFKPozEwVat()
		{
			string s = "";
			try { s = pskPozEwVat.SelectedValue.ToString(); }
			catch { }
			ds.FKPozEwidencjiVat.Clear();
			// The configuration parameter decides whether all VAT positions are loaded or only the
			// subset returned for false. The previous selection is restored unless the list has no
			// value member.
			if (OpINie.tekstParam == Boolean.TrueString)
				FKPozEwidencjiVat.DajWszystkoOkresO(ds, okres);
			else
				FKPozEwidencjiVat.DajWszystkoOkresOOpiNie(ds, false, okres);
			if (pskPozEwVat.ValueMember == "")
				pskPozEwVat.SelectedIndex = -1;
			else
				pskPozEwVat.SelectedValue = s;
		}

		private void pskPozEwVat_SelectedIndexChanged(object sender, EventArgs e)
		{
		}
	}
}
