/*
 * Event handlers for the WN-side account definition grid dgDefinicjaWN, whose rows come from
 * ds.FKSchematyDefKontWN: the first data row holds the synthetic account and each row below it
 * holds the next analytic level. Each grid row carries a Data object in UserData with the chosen
 * account (konto) and its analytic definition (definicja), and later rows read the row above to
 * decide what may be chosen. EnabledChanged seeds or reloads the rows, BeforeEdit limits which
 * cells can be edited, and CellButtonClick runs the account, dictionary or conversion-table
 * pickers. After a pick, rows below are trimmed and BeforeAddRow appends a new analytic row only
 * when the picked account is not postable and a definition for the next level exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;
using Infra.XInfra.Refleksja;
using Infra.Formy;
using Infra.NFK.SchematyDekretacji;
using Infra.NFK.PlanKont;
using Infra.NFK.GeneratorPK;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;

namespace Infra.NFK.SchematyDekretacji
{
	public partial class FrmSchematyDekretacjiOkno2DM : Form
	{
		/// <summary>
		/// Enabling the grid fills it and disabling it empties it; modyfikacja selects between
		/// starting a new definition and loading the saved one for the edited schema position.
		/// </summary>
		private void dgDefinicjaWN_EnabledChanged(object sender, EventArgs e)
		{
			if(!modyfikacja)
			{
				if(dgDefinicjaWN.Enabled)
				{
					// AllowAddNew is switched on only around the data-table insert, so the single
					// "0 - Syntetyka" row can be added without leaving the grid open to free row
					// additions.
					dgDefinicjaWN.AllowAddNew = true;
					ds.FKSchematyDefKontWN.AddFKSchematyDefKontWNRow(
						(short)okres.okresO,
						"",
						(short)nrPozycji,
						(short)nrDekretu,
						"WN",
						"0 - Syntetyka",
						wykaz.rdRejestru,
						"",
						"",
						"",
						"",
						"",
						upr.Login,
						DateTime.Now,
						upr.Login,
						DateTime.Now
						);
					dgDefinicjaWN.AllowAddNew = false;;
				}
				else
				{
					ds.FKSchematyDefKontWN.Rows.Clear();
					dgDefinicjaWN.AllowAddNew = false;
				}

				if(dgDefinicjaWN.Enabled)
				{
					dgDefinicjaWN.SelectionMode = SelectionModeEnum.Row;
					// Row selection starts on the first non-fixed row at column 1.
					dgDefinicjaWN.Select(dgDefinicjaWN.Rows.Fixed,1);
				}
				else
				{
					dgDefinicjaWN.SelectionMode = SelectionModeEnum.Cell;
					try
					{
						// Any exception from selecting cell 0,0 in the cleared grid is swallowed.
						dgDefinicjaWN.Select(0,0);
					}
					catch
					{
					}
				}
			}
			else	//Modyfikacja
			{
				if(dgDefinicjaWN.Enabled)
				{
					// The table is cleared before loading so that rows from an earlier enable are
					// not duplicated.
					ds.FKSchematyDefKontWN.Clear();
					FKSchematyDefKont.DajKontaFrmFKSchematyDekretacjiOkno2DMStronaWN(
						ds,
						modyfikowany.sySchematu,
						modyfikowany.nrPozycjiKs.Value,
						modyfikowany.nrDekretu.Value,
						okres
						);
					if(ds.FKSchematyDefKontWN.Rows.Count > 0)
					{
						// A saved definition is shown locked: it cannot be edited, extended or
						// shortened from the grid.
						dgDefinicjaWN.AllowEditing = false;
						dgDefinicjaWN.AllowAddNew = false;
						dgDefinicjaWN.AllowDelete = false;
						string poziom = "";
						for(int i=0;i<ds.FKSchematyDefKontWN.Rows.Count;i++)
						{
							DSSchematyDekretacji.FKSchematyDefKontWNRow row = ds.FKSchematyDefKontWN[i];
							Data da = new Data();
							// poziom accumulates the account path level by level, joined with the
							// ZnakR separator, so row i is looked up by the full path of rows 0..i
							// rather than by its own segment alone.
							poziom += poziom=="" ? row.PoziomKonto : ZnakR.tekstParam+row.PoziomKonto;
							da.definicja = FKTPKDefinicjaKonta.DajObiekt((int)row.OkresO, poziom);
							da.konto = XTPKOpis.DajObiekt((int)row.OkresO, poziom);
							// Grid row Fixed+i is assumed to show data row i; the Data attached
							// here is what BeforeEdit and CellButtonClick later read from the row
							// above.
							dgDefinicjaWN.Rows[dgDefinicjaWN.Rows.Fixed+i].UserData = da;
							if(!row.IsSymbolAlgNull())
							{
								// Stored algorithm codes are replaced by the same descriptions
								// that BeforeEdit offers in the Definicja combo and that the other
								// handlers compare against; codes not listed keep their stored
								// value.
								switch(row.SymbolAlg)
								{
									case "A-ZNAG":
										row.SymbolAlg = "Analityka automatycznie uzupełniana z nagłówka dokumentu";
										break;
									case "A-SYSLOW":
										row.SymbolAlg = "Wybrana analityka z wykazu analityk";
										break;
									case "A-KONW":
										row.SymbolAlg = "Analityka uzupełniana z nagłówka dokumentu według tablicy konwersji";
										break;
									case "A-UZUP":
										row.SymbolAlg = "Analityka uzupełniana przy księgowaniu";
										break;
									case "A-PLKONT":
										row.SymbolAlg = "Wybrana analityka z planu kont";
										break;
								}
							}
						}
					}
					else
					{
						// No saved rows exist, so the grid is seeded like a new definition with
						// one synthetic row.
						dgDefinicjaWN.AllowAddNew = true;
						ds.FKSchematyDefKontWN.AddFKSchematyDefKontWNRow(
							(short)okres.okresO,
							"",
							(short)nrPozycji,
							(short)nrDekretu,
							"WN",
							"0 - Syntetyka",
							wykaz.rdRejestru,
							"",
							"",
							"",
							"",
							"",
							upr.Login,
							DateTime.Now,
							upr.Login,
							DateTime.Now
							);
						dgDefinicjaWN.AllowAddNew = false;
					}
				}
				else
				{
					ds.FKSchematyDefKontWN.Rows.Clear();
					dgDefinicjaWN.AllowAddNew = false;
				}
			}
		}

		private void dgDefinicjaWN_BeforeEdit(object sender, RowColEventArgs e)
		{
			string caption;
			// The first data row holds the synthetic account: only its Konto cell can be edited,
			// through the picker.
			if(e.Row-dgDefinicjaWN.Rows.Fixed == 0)
			{
				caption = dgDefinicjaWN.Cols[e.Col].Caption;
				switch(caption)
				{
					case "Definicja":
						e.Cancel = true;
						break;
					case "Konto":
						break;
					case "Konwersja":
						e.Cancel = true;
						break;
				}
			}
			else
			{
				caption = dgDefinicjaWN.Cols[e.Col].Caption;
				switch(caption)
				{
					case "Definicja":
						try
						{
							dgDefinicjaWN.Cols[e.Col].AllowEditing = true;
							// The combo choices depend on the analytic definition kind of the
							// previous row's account: 'L' and 'W' each allow a different set of
							// algorithms, and any other kind shows an error and cancels the edit.
							Data da = dgDefinicjaWN.Rows[e.Row-1].UserData as Data;
							switch(da.definicja.rodzDefAnal)
							{
								case 'L':
									dgDefinicjaWN.Cols[e.Col].ComboList = 
										"Analityka automatycznie uzupełniana z nagłówka dokumentu|"+
										"Wybrana analityka z wykazu analityk|"+
										"Analityka uzupełniana z nagłówka dokumentu według tablicy konwersji|"+
										"Analityka uzupełniana przy księgowaniu";
									break;
								case 'W':
									dgDefinicjaWN.Cols[e.Col].ComboList = 
										"Wybrana analityka z planu kont|"+
										"Analityka uzupełniana z nagłówka dokumentu według tablicy konwersji|"+
										"Analityka uzupełniana przy księgowaniu";
									break;
								default:
									OknaDialogowe.ErrorSzablon("Błędna definicja konta");
									e.Cancel = true;
									break;
							}
						}
						catch
						{
						}
						break;
					case "Konto":
						try
						{
							// Only the dictionary and plan-of-accounts algorithms allow typing in
							// Konto; the others fill it automatically or through the Konwersja
							// column, and an empty or unknown value cancels the edit.
							switch(dgDefinicjaWN[e.Row,"SymbolAlg"].ToString())
							{
								case "Analityka automatycznie uzupełniana z nagłówka dokumentu":
									e.Cancel = true;
									break;
								case "Analityka uzupełniana przy księgowaniu":
									e.Cancel = true;
									try
									{
										// Counting down from the last row, every row past e.Row+1
										// is removed. For example, with Count 6 and e.Row 2, rows
										// 5 and 4 go and row 3 stays.
										for(int i=dgDefinicjaWN.Rows.Count-1;i>e.Row+1;i--)
										{
											dgDefinicjaWN.Rows.Remove(i);
										}
									}
									catch
									{
									}
									break;
								case "Analityka uzupełniana z nagłówka dokumentu według tablicy konwersji":
									e.Cancel = true;
									dgDefinicjaWN.AllowAddNew = false;
									try
									{
										for(int i=dgDefinicjaWN.Rows.Count-1;i>e.Row+1;i--)
										{
											dgDefinicjaWN.Rows.Remove(i);
										}
									}
									catch
									{
									}
									break;
								case "Wybrana analityka z wykazu analityk":
									break;
								case "Wybrana analityka z planu kont":
									break;
								default:
									e.Cancel = true;
									break;
							}
						}
						catch
						{
							e.Cancel = true;
						}
						break;
					case "Konwersja":
						try
						{
							// Konwersja can be edited only on rows whose algorithm is the
							// conversion-table one; a missing value also cancels the edit.
							if(dgDefinicjaWN[e.Row,"SymbolAlg"].ToString() != "Analityka uzupełniana z nagłówka dokumentu według tablicy konwersji")
							{
								e.Cancel = true;
							}
						}
						catch
						{
							e.Cancel = true;
						}
						break;
				}
			}
		}

		private void dgDefinicjaWN_CellButtonClick(object sender, RowColEventArgs e)
		{
			switch(dgDefinicjaWN.Cols[e.Col].Caption)
			{
				case "Konto":
					if(e.Row-dgDefinicjaWN.Rows.Fixed == 0)
					{
						// On the synthetic row the whole plan of accounts is searched, with no
						// prefix filter.
						XTPKOpis tpk = CntrlPlanKont.DajUchwyt(upr,okres).SzukajXTPKOpis("","",0,this);
						if(tpk != null)
						{
						    // The chkDUWN checkbox is enabled or disabled according to the
						    // cntrl.SprawdzDU check on the chosen account.
						    if(this.cntrl.SprawdzDU(tpk.konto))
							    this.chkDUWN.Enabled = true;
						    else
                                this.chkDUWN.Enabled = false;

                            // Only the first DlSynt characters of the account are shown, with the
                            // length parsed from the parameter text.
                            dgDefinicjaWN[e.Row,e.Col] = tpk.konto.Substring(0,Int32.Parse(DlSynt.tekstParam));
							dgDefinicjaWN[e.Row,"PoziomKontoObraz"] = tpk.nzKonta;
							// A postable account ends the chain: no further rows may be added, and
							// only the account is stored, with no definition.
							if(tpk.ksiegowalny)
							{
								dgDefinicjaWN.AllowAddNew = false;
								try
								{
									for(int i=dgDefinicjaWN.Rows.Count-1;i>e.Row+1;i--)
									{
										dgDefinicjaWN.Rows.Remove(i);
									}
								}
								catch
								{
								}
								Data da = new Data();
								da.konto = tpk;
								dgDefinicjaWN.Rows[e.Row].UserData = da;
							}
							else
							{
								try
								{
									// For a non-postable synthetic account every row below is
									// removed, including the one directly beneath, before
									// BeforeAddRow appends a fresh first analytic row.
									for(int i=dgDefinicjaWN.Rows.Count-1;i>e.Row;i--)
									{
										dgDefinicjaWN.Rows.Remove(i);
									}
								}
								catch
								{
								}
								FKTPKDefinicjaKonta definicja = null;
								try
								{
									// A failed definition lookup leaves definicja null, and
									// BeforeAddRow then cancels adding a row.
									definicja = FKTPKDefinicjaKonta.DajObiekt(okres.okresO, tpk.konto);
								}
								catch
								{
								}
								Data da = new Data();
								da.konto = tpk;
								da.definicja = definicja;
								dgDefinicjaWN.Rows[e.Row].UserData = da;
								dgDefinicjaWN_BeforeAddRow(sender,e);
							}
							dgDefinicjaWN_AfterEdit(sender,e);
						}
					}
					else
					{
						// Rows other than the synthetic one need an algorithm chosen in Definicja
						// before any picker opens.
						if(dgDefinicjaWN[e.Row,"SymbolAlg"].ToString() == "")
						{
							OknaDialogowe.AsteriskSzablon("Proszę uzupełnić definicję");
							break;
						}
						if(dgDefinicjaWN[e.Row,"SymbolAlg"].ToString() == "Wybrana analityka z wykazu analityk")
						{
							CntrlRefleksja fr = new CntrlRefleksja(upr, okres);
							Data da = dgDefinicjaWN.Rows[e.Row-1].UserData as Data;
							// The dictionary named by the previous row's sySlow is searched; the
							// picked object's key fills the Konto cell and its short name fills
							// the description.
							IKlasaDziedzinowa o = fr.DajObiektSzukanie(da.definicja.sySlow, this, null);
							if(o != null)
							{
								dgDefinicjaWN[e.Row,e.Col] = o.I_DajKlucz();
								dgDefinicjaWN[e.Row,"PoziomKontoObraz"] = (o as INazwaSkr).DajNazweSkr();
								// The next-level account is looked up first as
								// account+separator+dictionary symbol, and if not found with the
								// symbol wrapped in the ZnakOtw/ZnakZam markers.
								XTPKOpis tpk = XTPKOpis.DajObiekt(okres.okresO, da.definicja.konto+ZnakR.tekstParam+da.definicja.sySlow);
								if(tpk == null)
								{
									tpk = XTPKOpis.DajObiekt(okres.okresO, da.definicja.konto+ZnakR.tekstParam+ZnakOtw.tekstParam+da.definicja.sySlow+ZnakZam.tekstParam);
								}
								if(tpk != null && tpk.ksiegowalny)
								{
									dgDefinicjaWN.AllowAddNew = false;
									try
									{
										for(int i=dgDefinicjaWN.Rows.Count-1;i>e.Row+1;i--)
										{
											dgDefinicjaWN.Rows.Remove(i);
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
										try
										{
											for(int i=dgDefinicjaWN.Rows.Count-1; i>e.Row+1; i--)
											{
												dgDefinicjaWN.Rows.Remove(i);
											}
										}
										catch
										{
										}
										// The definition of the next level is found with the same
										// two path forms; if both lookups fail, the resulting
										// exception lands in the catch below and row adding is
										// switched off.
										FKTPKDefinicjaKonta definicja = FKTPKDefinicjaKonta.DajObiekt(okres.okresO, da.definicja.konto+ZnakR.tekstParam+da.definicja.sySlow);
										if(definicja == null)
										{
											definicja = FKTPKDefinicjaKonta.DajObiekt(okres.okresO, da.definicja.konto+ZnakR.tekstParam+ZnakOtw.tekstParam+da.definicja.sySlow+ZnakZam.tekstParam);
										}
										Data da2 = new Data();
										da2.definicja = definicja;
										da2.konto = XTPKOpis.DajObiekt(okres.okresO, definicja.konto);
										dgDefinicjaWN.Rows[e.Row].UserData = da2;

										dgDefinicjaWN_BeforeAddRow(sender,e);
									}
									catch
									{
										dgDefinicjaWN.AllowAddNew = false;
									}
								}
							}
						}
						else
						{
							CntrlPlanKont fr = CntrlPlanKont.DajUchwyt(upr,okres);
							Data da = dgDefinicjaWN.Rows[e.Row-1].UserData as Data;
							// Only accounts under the previous row's account (prefix plus "%") are
							// searched, at the level given by this row's offset from the synthetic
							// row.
							XTPKOpis o = fr.SzukajXTPKOpis(da.konto.konto+"%","",e.Row-dgDefinicjaWN.Rows.Fixed,false,this);
							if(o != null)
							{
								// The account is split at the separator and bracket characters,
								// and only its last segment is kept as this row's value.
								string[] wynik = XTPKOpis.Split(o.konto, ZnakR.tekstParam[0], ZnakOtw.tekstParam[0], ZnakZam.tekstParam[0], false);
								dgDefinicjaWN[e.Row,e.Col] = wynik[wynik.Length-1];
								dgDefinicjaWN[e.Row,"PoziomKontoObraz"] = o.nzKonta;
								if(o.ksiegowalny)
								{
									dgDefinicjaWN.AllowAddNew = false;
									try
									{
										for(int i=dgDefinicjaWN.Rows.Count-1;i>e.Row+1;i--)
										{
											dgDefinicjaWN.Rows.Remove(i);
										}
									}
									catch
									{
									}
									Data da2 = new Data();
									da2.konto = o;
									dgDefinicjaWN.Rows[e.Row].UserData = da2;
								}
								else
								{
									try
									{
										for(int i=dgDefinicjaWN.Rows.Count-1;i>e.Row+1;i--)
										{
											dgDefinicjaWN.Rows.Remove(i);
										}
									}
									catch
									{
									}
									FKTPKDefinicjaKonta definicja = null;
									try
									{
										definicja = FKTPKDefinicjaKonta.DajObiekt(okres.okresO, o.konto);
									}
									catch
									{
									}
									Data da2 = new Data();
									da2.konto = o;
									da2.definicja = definicja;
									dgDefinicjaWN.Rows[e.Row].UserData = da2;

									dgDefinicjaWN_BeforeAddRow(sender,e);
								}
								dgDefinicjaWN_AfterEdit(sender,e);
							}
						}
					}
					break;
				case "Konwersja":
					// A conversion table can be picked only after the algorithm has been chosen.
					if(dgDefinicjaWN[e.Row,"SymbolAlg"].ToString() == "")
					{
						OknaDialogowe.AsteriskSzablon("Proszę uzupełnić definicję");
						break;
					}
					XTabKonwWyk tkww = XInfra.TabKonwObKonto.CntrlTabKonwObKonto.DajUchwyt(upr, okres).Szukaj((IWin32Window)this);
					if(tkww != null)
					{
						dgDefinicjaWN[e.Row,"SyTabKonw"] = tkww.syTabKonw;
						dgDefinicjaWN[e.Row,"PoziomKontoObraz"] = "Analityka wg. konwersji";
						Data da = dgDefinicjaWN.Rows[e.Row-1].UserData as Data;

						// For an 'L'-kind definition the next definitional account decides whether
						// another level follows; any other kind ends the chain here.
						if(da.definicja.rodzDefAnal=='L')
						{
							XTPKOpisSkrot tpkOS = defPK.DajKontoDefinicyjneNastepnegoPoziomu(da.konto.konto);
							if(tpkOS.Ksiegowalny)
							{
								dgDefinicjaWN.AllowAddNew = false;
								try
								{
									for(int i=dgDefinicjaWN.Rows.Count-1;i>e.Row+1;i--)
									{
										dgDefinicjaWN.Rows.Remove(i);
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
									try
									{
										for(int i=dgDefinicjaWN.Rows.Count-1;i>e.Row+1;i--)
										{
											dgDefinicjaWN.Rows.Remove(i);
										}
									}
									catch
									{
									}
									// A definition for the following level is built in memory from
									// the definitional account one level further, with kind 'L'
									// and list mode '1', so BeforeAddRow has a non-null definition
									// to check.
									XTPKOpisSkrot expkOSdef = defPK.DajKontoDefinicyjneNastepnegoPoziomu(tpkOS.Konto);
									FKTPKDefinicjaKonta definicja = new FKTPKDefinicjaKonta();
									definicja.okresO = okres.okresO;
									definicja.rodzDefAnal = 'L';
									definicja.rodzAktWgListy = '1';
									definicja.sySlow = expkOSdef.SySlow;
									definicja.konto = tpkOS.Konto;
									Data da2 = new Data();
									da2.definicja = definicja;
									da2.konto = XTPKOpis.DajObiekt(okres.okresO, tpkOS.Konto);
									dgDefinicjaWN.Rows[e.Row].UserData = da2;

									dgDefinicjaWN_BeforeAddRow(sender,e);
								}
								catch
								{
									// Any failure while building the next level only switches off
									// row adding.
									dgDefinicjaWN.AllowAddNew = false;
								}
							}
						}
						else
						{
							dgDefinicjaWN.AllowAddNew = false;
							try
							{
								for(int i=dgDefinicjaWN.Rows.Count-1;i>e.Row+1;i--)
								{
									dgDefinicjaWN.Rows.Remove(i);
								}
							}
							catch
							{
							}
						}
					}
					break;
			}
		}

		private void dgDefinicjaWN_BeforeDeleteRow(object sender, RowColEventArgs e)
		{
			try
			{
				// Every row below the deleted one is removed, and then BeforeAddRow is called for
				// the same row.
				for(int i=dgDefinicjaWN.Rows.Count-1;i>e.Row;i--)
				{
					dgDefinicjaWN.Rows.Remove(i);
				}
			}
			catch
			{
			}
			try
			{
				for(int i=dgDefinicjaWN.Rows.Count-1;i>e.Row+1;i--)
				{
					dgDefinicjaWN.Rows.Remove(i);
				}
			}
			catch
			{
			}
			dgDefinicjaWN_BeforeAddRow(sender,e);
		}

		private void dgDefinicjaWN_BeforeAddRow(object sender, RowColEventArgs e)
		{
			// A row may start a new level only if it carries Data with a non-null definition; the
			// one exception is row index 2, which may have no Data.
			if(dgDefinicjaWN.Rows[e.Row].UserData == null && e.Row != 2)
			{
				e.Cancel = true;
				return;
			}
			if(dgDefinicjaWN.Rows[e.Row].UserData != null && (dgDefinicjaWN.Rows[e.Row].UserData as Data).definicja == null)
			{
				e.Cancel = true;
				return;
			}
			// The new level number comes from the current row count. For example, with Rows.Fixed
			// 1 and a grid holding the header plus the synthetic row (Count 2), poziom is 0 and
			// the new row is labelled "1 - Analityka".
			int poziom = dgDefinicjaWN.Rows.Count-(dgDefinicjaWN.Rows.Fixed+1) ;
			ds.FKSchematyDefKontWN.AddFKSchematyDefKontWNRow(
				(short)okres.okresO,
				"",
				(short)nrPozycji,
				(short)nrDekretu,
				"WN",
				(poziom+1).ToString()+" - Analityka",
				wykaz.rdRejestru,
				"",
				"",
				"",
				"",
				"",
				upr.Login,
				DateTime.Now,
				upr.Login,
				DateTime.Now
				);
			// After the insert, adding stays off and anything past the row just below e.Row is
			// trimmed, so each call extends the chain by exactly one level.
			dgDefinicjaWN.AllowAddNew = false;
			try
			{
				for(int i=dgDefinicjaWN.Rows.Count-1;i>e.Row+1;i--)
				{
					dgDefinicjaWN.Rows.Remove(i);
				}
			}
			catch
			{
			}
		}
	}
}
