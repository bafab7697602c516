/*
 * A user control for the currency part of one posting side, with two rows: transactional (Tran)
 * and settlement (Rozl), each holding a currency symbol, rate date, rate, amount in currency and
 * amount in PLN. _UstawDane must run first, since it supplies upr, rejestr and okres for every
 * lookup and sets oknoPokazane, which gates most of the arithmetic. Picking a currency fills the
 * rate date and rate through ObsDokFunkcje, and value handlers then call WyliczKwoty, which
 * derives whichever of rate, amount or PLN amount is zero from the other two using jePrzelicz. The
 * flags czyLiczycKwoty and liczkontrolki stop handlers from re-entering when their own writes
 * raise further change events. When both currencies match, the settlement row mirrors the
 * transactional one.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infra.XInfra;
using Infra.Standardy;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.NFK.Pomocnicze;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.Dekrety
{
	public partial class UcDekretWaluta : UserControl
	{
		/// <summary>
		/// Used to open and close the database connection around lookups and to open the currency
		/// search; it is null until _UstawDane, so handlers that touch it before then end in their
		/// empty catch blocks.
		/// </summary>
		private Infra.Bezpieczenstwo.Uprawnienia upr;
		private FKRejestry rejestr;
		private FKOkresySprawozdawcze okres;

		/// <summary>
		/// Document date, used as the transactional rate date whenever the date box already holds a
		/// value or no book rate date is found.
		/// </summary>
		private DateTime dataDok;
		/// <summary>
		/// Stays false until _UstawDane has run; until then the handlers skip the amount and rate
		/// arithmetic.
		/// </summary>
		private bool oknoPokazane = false;
		/// <summary>
		/// Re-entry guard shared by the transactional amount and PLN handlers, so one handler's
		/// write to the other field does not compute back; catch blocks restore it.
		/// </summary>
		private bool liczkontrolki = true;
		/// <summary>
		/// Re-entry guard for WyliczKwoty, also lowered briefly when the settlement rate is
		/// cleared.
		/// </summary>
		private bool czyLiczycKwoty = true;
		/// <summary>
		/// Passed to FUNUstalDateKursuKsiegi; set by any change of the transactional rate date once
		/// the control is shown.
		/// </summary>
		private bool dataKursuTranRecznie = false;
		private StronaEnum strona;

		public UcDekretWaluta()
		{
			InitializeComponent();
		}

		[Category("INFRA")]
		[DefaultValue(typeof(StronaEnum), "WN")]
		[Description("Określa stronę, dla której wczytywane są wartośći")]
		public StronaEnum Strona
		{
			get { return strona; }
			set
			{
				// Field names are re-prefixed only when the side actually changes.
				if (strona != value)
				{
					strona = value;
					UstawKontrolkeStrona();
				}
			}
		}

		/// <summary>
		/// The fields are assigned before GetDataWaluty because restoring the combo texts there can
		/// fire TextChanged handlers that read rejestr and okres; oknoPokazane is raised only
		/// afterwards, so those handlers skip the arithmetic.
		/// </summary>
		private void _UstawDane(Infra.Bezpieczenstwo.Uprawnienia upr, FKRejestry rejestr, FKOkresySprawozdawcze okres)
		{
			this.upr = upr;
			this.rejestr = rejestr;
			this.okres = okres;

			GetDataWaluty();
			oknoPokazane = true;
		}

		/// <summary>
		/// Needs rejestr to be set already, because UstalDataIKursTran reads rejestr.rdRejestru.
		/// </summary>
		private void _UstawDateDokumentu(DateTime dataDokumentu)
		{
			dataDok = dataDokumentu;

			UstalDataIKursTran();
		}

		/// <summary>
		/// Clearing XWykazWalut empties both bound combos, so their texts are saved first and
		/// written back after the reload; writing them back fires their TextChanged handlers.
		/// </summary>
		private void GetDataWaluty()
		{
			string sywalRozl = cmbSyWalutyRozl.Text;
			string sywalTrans = cmbSyWalutyTran.Text;
			dsDekrety.XWykazWalut.Clear();

			XWykazWalut.DajWszystkoAktywne(dsDekrety);

			cmbSyWalutyRozl.Text = sywalRozl;
			cmbSyWalutyTran.Text = sywalTrans;
		}

		#region funkcje pomocnicze
		/// <summary>
		/// Puts the current side in front of every validation field name in both rows.
		/// </summary>
		private void UstawKontrolkeStrona()
		{
			cmbSyWalutyTran._NazwaPola = DajNazwePolaDlaStrony(cmbSyWalutyTran._NazwaPola);
			dtpDataKursuTran._NazwaPola = DajNazwePolaDlaStrony(dtpDataKursuTran._NazwaPola);
			nudKursTran._NazwaPola = DajNazwePolaDlaStrony(nudKursTran._NazwaPola);
			nudWartoscTran._NazwaPola = DajNazwePolaDlaStrony(nudWartoscTran._NazwaPola);
			nudWartoscPLNTran._NazwaPola = DajNazwePolaDlaStrony(nudWartoscPLNTran._NazwaPola);

			cmbSyWalutyRozl._NazwaPola = DajNazwePolaDlaStrony(cmbSyWalutyRozl._NazwaPola);
			dtpDataKursuRozl._NazwaPola = DajNazwePolaDlaStrony(dtpDataKursuRozl._NazwaPola);
			nudKursRozl._NazwaPola = DajNazwePolaDlaStrony(nudKursRozl._NazwaPola);
			nudWartoscRozl._NazwaPola = DajNazwePolaDlaStrony(nudWartoscRozl._NazwaPola);
			nudWartoscPLNRozl._NazwaPola = DajNazwePolaDlaStrony(nudWartoscPLNRozl._NazwaPola);
		}

		/// <summary>
		/// Example: "Kurs waluty transakcyjnej" with strona MA becomes "MA: Kurs waluty
		/// transakcyjnej"; after a switch to WN the first four characters ("MA: ") are cut off and
		/// "WN: " is added. Null or blank names are returned as they are.
		/// </summary>
		private string DajNazwePolaDlaStrony(string nazwaPola)
		{
			if (!String.IsNullOrWhiteSpace(nazwaPola))
			{
				if (nazwaPola.StartsWith(StronaEnum.WN.ToString() + ": ") ||
					nazwaPola.StartsWith(StronaEnum.MA.ToString() + ": "))
				{
					nazwaPola = nazwaPola.Substring(4);
				}
				nazwaPola = strona.ToString() + ": " + nazwaPola;
			}
			return nazwaPola;
		}

		/// <summary>
		/// For each row it fills the one missing value out of rate, amount and PLN amount, using
		/// PLN = amount × rate / jePrzelicz. Each result is compared with both its rounded and its
		/// exact form, so a field that already shows the value at display precision is not
		/// rewritten, which would raise its change event again.
		/// </summary>
		private void WyliczKwoty()
		{
			if (!czyLiczycKwoty)
			{
				return;
			}
			czyLiczycKwoty = false;
			try
			{
				upr.DajDostepBd().OtworzPolaczenie();
				XWykazWalut xWykWal = XWykazWalut.DajObiekt(cmbSyWalutyTran.Text);
				if (oknoPokazane)
				{
					// Example: amount 100, rate 4.2500, jePrzelicz 1 gives a PLN amount of 425.00;
					// with jePrzelicz 100, amount 1000 at rate 16.50 gives 165.00.
					if (nudKursTran.Value != 0 && nudWartoscTran.Value != 0 && nudWartoscPLNTran.Value == 0) //podana przez uzytkownika wartość waluty i kurs wyliczam wartość w PLN
					{
						decimal wartosc1 = Math.Round((decimal)nudWartoscTran.Value * (((decimal)nudKursTran.Value / (decimal)xWykWal.jePrzelicz)), 2, MidpointRounding.AwayFromZero);
						decimal wartosc2 = (decimal)nudWartoscTran.Value * ((decimal)nudKursTran.Value / (decimal)xWykWal.jePrzelicz);
						if (wartosc2 != nudWartoscPLNTran.Value && wartosc1 != nudWartoscPLNTran.Value)
						{
							nudWartoscPLNTran.Value = wartosc2;
						}
							
					}
					else if (nudKursTran.Value != 0 && nudWartoscTran.Value == 0 && nudWartoscPLNTran.Value != 0) //podana przez uzytkownika wartość wyrażona w PLN i kurs wyliczam wartość waluty transakcyjnej
					{
						// Inverse case: PLN 425 at rate 4.25 with jePrzelicz 1 gives an amount of
						// 100; the field's errors are cleared because it now holds a value.
						decimal wartosc1 = Math.Round((decimal)nudWartoscPLNTran.Value / (((decimal)nudKursTran.Value / (decimal)xWykWal.jePrzelicz)), 2, MidpointRounding.AwayFromZero);
						decimal wartosc2 = (decimal)nudWartoscPLNTran.Value / (((decimal)nudKursTran.Value / (decimal)xWykWal.jePrzelicz));
						if (wartosc2 != nudWartoscTran.Value && wartosc1 != nudWartoscTran.Value)
						{
							nudWartoscTran.Value = wartosc2;
							nudWartoscTran._ClearErrors();
						}	
					}
					else if (nudKursTran.Value == 0 && nudWartoscTran.Value != 0 && nudWartoscPLNTran.Value != 0) //podana przez uzytkownika zarowno wartość jak i w PLN wyliczam kurs
					{
						// Rate = PLN / amount × jePrzelicz, so 425 / 100 × 1 = 4.25; it is rounded
						// to four places to match the rate's F4 format.
						decimal wartosc1 = Math.Round((decimal)nudWartoscPLNTran.Value / (decimal)nudWartoscTran.Value * xWykWal.jePrzelicz, 4, MidpointRounding.AwayFromZero);
						decimal wartosc2 = (decimal)nudWartoscPLNTran.Value / (decimal)nudWartoscTran.Value * xWykWal.jePrzelicz;
						if (wartosc2 != nudKursTran.Value && wartosc1 != nudKursTran.Value)
						{
							nudKursTran.Value = wartosc2;
						}
					}
						
				}

				//podstawowe wyliczenie kursu tran ze wzoru kurs = wartosc transakcyjna w pln / wartosc w walucie transakcyjnej * jePrzelicz
				if (nudKursTran.Value != 0 && nudWartoscTran.Value != 0 && nudWartoscPLNTran.Value != 0 && oknoPokazane)
				{
					// When all three values are set, the rate is recomputed from the two amounts,
					// so the amounts win over a typed rate that does not fit them.
					decimal wartosc1 = Math.Round((decimal)nudWartoscPLNTran.Value / (decimal)nudWartoscTran.Value * xWykWal.jePrzelicz, 4, MidpointRounding.AwayFromZero);
					decimal wartosc2 = (decimal)nudWartoscPLNTran.Value / (decimal)nudWartoscTran.Value * xWykWal.jePrzelicz;
					if (wartosc2 != nudKursTran.Value && wartosc1 != nudKursTran.Value)
					{
						nudKursTran.Value = wartosc2;
					}
				}

				//wyliczenie dla waluty rozliczeniowej
				try
				{
					// The settlement row uses its own currency's jePrzelicz, and its failures are
					// caught separately so the transactional results stay.
					if (oknoPokazane)
					{
						xWykWal = XWykazWalut.DajObiekt(cmbSyWalutyRozl.Text);
						if (nudKursRozl.Value != 0 && nudWartoscRozl.Value != 0 && nudWartoscPLNRozl.Value == 0) //podana przez uzytkownika wartość waluty i kurs wyliczam wartość w PLN
						{
							decimal wartosc1 = Math.Round((decimal)nudWartoscRozl.Value * (((decimal)nudKursRozl.Value / (decimal)xWykWal.jePrzelicz)), 2, MidpointRounding.AwayFromZero);
							decimal wartosc2 = (decimal)nudWartoscRozl.Value * ((decimal)nudKursRozl.Value / (decimal)xWykWal.jePrzelicz);
							if (wartosc2 != nudWartoscPLNRozl.Value && wartosc1 != nudWartoscPLNRozl.Value)
								nudWartoscPLNRozl.Value = wartosc2;
						}
						else if (nudKursRozl.Value != 0 && nudWartoscRozl.Value == 0 && nudWartoscPLNRozl.Value != 0) //podana przez uzytkownika wartość wyrażona w PLN i kurs wyliczam wartość waluty rozliczeniowej
						{
							decimal wartosc1 = Math.Round((decimal)nudWartoscPLNRozl.Value / (((decimal)nudKursRozl.Value / (decimal)xWykWal.jePrzelicz)), 2, MidpointRounding.AwayFromZero);
							decimal wartosc2 = (decimal)nudWartoscPLNRozl.Value / (((decimal)nudKursRozl.Value / (decimal)xWykWal.jePrzelicz));
							if (wartosc2 != nudWartoscRozl.Value && wartosc1 != nudWartoscRozl.Value)
								nudWartoscRozl.Value = wartosc2;
						}
						else if (nudKursRozl.Value == 0 && nudWartoscRozl.Value != 0 && nudWartoscPLNRozl.Value != 0) //podana przez uzytkownika zarowno wartość jak i w PLN wyliczam kurs
						{
							decimal wartosc1 = Math.Round((decimal)nudWartoscPLNRozl.Value / (decimal)nudWartoscRozl.Value * xWykWal.jePrzelicz, 4, MidpointRounding.AwayFromZero);
							decimal wartosc2 = (decimal)nudWartoscPLNRozl.Value / (decimal)nudWartoscRozl.Value * xWykWal.jePrzelicz;
							if (wartosc2 != nudKursRozl.Value && wartosc1 != nudKursRozl.Value)
								nudKursRozl.Value = wartosc2;
						}
						else if (nudKursRozl.Value != 0 && nudWartoscRozl.Value != 0 && nudWartoscPLNRozl.Value != 0)
						{
							// Same all-values-set rule as for the transactional row.
							decimal wartosc1 = Math.Round((decimal)nudWartoscPLNRozl.Value / (decimal)nudWartoscRozl.Value * xWykWal.jePrzelicz, 4, MidpointRounding.AwayFromZero);
							decimal wartosc2 = (decimal)nudWartoscPLNRozl.Value / (decimal)nudWartoscRozl.Value * xWykWal.jePrzelicz;
							if (wartosc2 != nudKursRozl.Value && wartosc1 != nudKursRozl.Value)
								nudKursRozl.Value = wartosc2;
						}
					}
				}
				catch
				{
				}
			}
			catch
			{ }

			try
			{
				upr.DajDostepBd().ZamknijPolaczenie();
			}
			catch { }
			czyLiczycKwoty = true;
		}
		#endregion

		/// <summary>
		/// After a pick the list is reloaded first so the chosen symbol exists in the data source
		/// before it becomes the combo text.
		/// </summary>
		private void cmbSyWalutyTran_BtnSzukajClick(object sender, EventArgs e)
		{
			XWykazWalut xwaluta = CntrlXWykazWalut.DajUchwyt(upr, XInfra.XOkresy.DajXOkres(okres.okresO)).Szukaj(this);
			if (xwaluta != null)
			{
				GetDataWaluty();
				cmbSyWalutyTran.Text = xwaluta.syWaluty;
			}
			cmbSyWalutyRozl._ClearErrors();
			cmbSyWalutyTran._ClearErrors();
		}

		private void cmbSyWalutyTran_TextChanged(object sender, EventArgs e)
		{
			try
			{
				// The requirement is restored on every change; only the PLN case below turns it
				// off.
				nudWartoscTran._Wymagane = true;
				nudWartoscTran._ClearErrors();
				// With no currency the row is disabled and the method returns before any rate
				// lookup or calculation.
				if (cmbSyWalutyTran.Text == "")
				{
					#region ustaw kontrolki jak nie ma waluty
					dtpDataKursuTran.Enabled = false;
					nudKursTran.Enabled = false;
					btnKursTranHelp.Enabled = false;
					nudWartoscTran.Enabled = false;
					nudWartoscPLNTran.Enabled = false;

					return;
					#endregion
				}
				else if (cmbSyWalutyTran.Text == "PLN")
				{
					nudKursTran.Text = "1";
					nudWartoscTran._Wymagane = false;
					nudWartoscTran._ClearErrors();
				}
				else
				{
					dtpDataKursuTran.Enabled = true;
					nudKursTran.Enabled = true;
					btnKursTranHelp.Enabled = true;
					nudWartoscTran.Enabled = true;
					nudWartoscPLNTran.Enabled = true;
					// For any other currency the rate and both amounts are emptied so they are set
					// again for the new currency.
					nudKursTran.ValueIsDbNull = true;
					nudWartoscTran.ValueIsDbNull = true;
					nudWartoscPLNTran.ValueIsDbNull = true;
				}

				if (cmbSyWalutyRozl.Text == "")
				{
					// An empty settlement currency takes the transactional one, which through its
					// own TextChanged mirrors this row.
					cmbSyWalutyRozl.Text = cmbSyWalutyTran.Text;
					cmbSyWalutyRozl._ClearErrors();
				}

				//ustalic date i kurs

				if (nudKursTran.Text != "" && cmbSyWalutyTran.Text != "PLN")
				{
					// UstalDataIKursTran fetches a rate only when the rate text is empty, so a
					// non-PLN rate left over from earlier is cleared here.
					nudKursTran.ValueIsDbNull = true;
				}
				UstalDataIKursTran();
				if (cmbSyWalutyTran.Text == "PLN")
				{
					// In PLN only the PLN amount stays editable.
					dtpDataKursuTran.Enabled = false;
					nudKursTran.Enabled = false;
					btnKursTranHelp.Enabled = false;
					nudWartoscTran.Enabled = false;
					nudWartoscPLNTran.Enabled = true;
				}
				WyliczKwoty();

			}
			catch
			{ }
		}
		private void dtpDataKursuTran_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				// Gets the book rate for the register, currency, date and period; a zero rate for
				// PLN becomes 1. Errors are ignored and the date is still copied.
				nudKursTran.Value = ObsDokFunkcje.FUNUstalKursKsiegi(rejestr.rdRejestru, cmbSyWalutyTran.Text, dtpDataKursuTran.Value, okres);
				if (cmbSyWalutyTran.Text == "PLN" && nudKursTran.Value == 0)
					nudKursTran.Value = 1;
			}
			catch
			{ }
			// Copying the date fires dtpDataKursuRozl_ValueChanged, whose inequality check stops
			// the copy from coming back.
			dtpDataKursuRozl.Value = dtpDataKursuTran.Value;
			if (oknoPokazane)
				dataKursuTranRecznie = true;
		}

		private void UstalDataIKursTran()
		{
			// The book rate date is used only while the date box is empty; otherwise the document
			// date is set again.
			DateTime? dataKursu = new DateTime?();
			dataKursu = ObsDokFunkcje.FUNUstalDateKursuKsiegi(rejestr.rdRejestru, dataKursuTranRecznie, dataDok);

			if (dtpDataKursuTran.Text == "" && dataKursu != null)
			{ dtpDataKursuTran.Value = dataKursu.Value; }
			else { dtpDataKursuTran.Value = dataDok; }

			if (nudKursTran.Text == "")
				nudKursTran.Value = ObsDokFunkcje.FUNUstalKursKsiegi(rejestr.rdRejestru, cmbSyWalutyTran.Text, dtpDataKursuTran.Value, okres);
		}
		/// <summary>
		/// F5 in the rate box does the same as the rate help button.
		/// </summary>
		private void nudKursTran_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F5)
			{
				btnKursTranHelp_Click(null, null);
			}
		}
		private void btnKursTranHelp_Click(object sender, EventArgs e)
		{
			// Setting the date first fires dtpDataKursuTran_ValueChanged, which loads the book
			// rate; the chosen table's average rate then overwrites it, so this order must stay.
			XTabKursowWalut zb = ObsDokFunkcje.FUNHelpKursWalut(cmbSyWalutyTran.Text, 2, "", okres, this);
			if (zb != null)
			{
				dtpDataKursuTran.Value = zb.dataObOd.Value;
				nudKursTran.Value = zb.kursSredni.Value;
				WyliczKwoty();
				XTabKursowBanki xbankK = XTabKursowBanki.DajObiekt(zb.okresO, zb.tKursuBank);
				txtBankTran.Text = xbankK.tKursuBank;
				txtNazwaBankuTran.Text = xbankK.bankNazwa;
				txtTabTran.Text = zb.nrTabeli;
				// Bank and table number are copied to the settlement row only when both rows share
				// the currency.
				if (cmbSyWalutyRozl.Text == cmbSyWalutyTran.Text)
				{
					txtBankRozl.Text = xbankK.tKursuBank;
					txtNazwaBankuRozl.Text = xbankK.bankNazwa;
					txtTabRozl.Text = zb.nrTabeli;
				}
			}
		}

		/// <summary>
		/// With a rate, PLN = rate / jePrzelicz × amount; with no rate but a PLN amount, the rate
		/// is taken as PLN / amount. The guard keeps the PLN write from computing back through
		/// nudWartoscPLNTran_ValueChanged.
		/// </summary>
		private void nudWartoscTran_ValueChanged(object sender, EventArgs e)
		{
			if (oknoPokazane)
			{
				try
				{
					if (liczkontrolki)
					{
						liczkontrolki = false;
						XWykazWalut xWykWal = XWykazWalut.DajObiekt(cmbSyWalutyTran.Text);
						if (nudKursTran.Value != 0)
						{
							nudWartoscPLNTran.Value = (nudKursTran.Value / (decimal)xWykWal.jePrzelicz) * nudWartoscTran.Value;
						}
						else if (nudWartoscPLNTran.Value != 0)
						{
							nudKursTran.Value = (nudWartoscPLNTran.Value / nudWartoscTran.Value);
						}
						liczkontrolki = true;
					}
				}
				catch
				{
					liczkontrolki = true;
				}
			}
			// The settlement amount follows only when the currencies match.
			if (cmbSyWalutyTran.Text == cmbSyWalutyRozl.Text)
				nudWartoscRozl.Value = nudWartoscTran.Value;
			WyliczKwoty();
		}
		private void nudWartoscPLNTran_ValueChanged(object sender, EventArgs e)
		{
			if (oknoPokazane)
			{
				try
				{
					if (liczkontrolki)
					{
						liczkontrolki = false;
						upr.DajDostepBd().OtworzPolaczenie();
						XWykazWalut xWykWal = XWykazWalut.DajObiekt(cmbSyWalutyTran.Text);
						// The amount is compared as text, so both an empty box and the
						// comma-formatted zero count as no amount, and the amount is then derived
						// from PLN and rate.
						if (nudWartoscTran.Text != "0,00" && nudWartoscTran.Text != "")
						{
							if (nudKursTran.Value != nudWartoscPLNTran.Value / nudWartoscTran.Value)
							{
								nudKursTran.Value = (nudWartoscPLNTran.Value / nudWartoscTran.Value);
							}
						}
						else
						{
							if (nudKursTran.Value != 0 && nudWartoscTran.Value != (nudWartoscPLNTran.Value) / (nudKursTran.Value / (decimal)xWykWal.jePrzelicz))
							{
								nudWartoscTran.Value = Math.Round(((decimal)nudWartoscPLNTran.Value) / ((decimal)nudKursTran.Value / (decimal)xWykWal.jePrzelicz), 2, MidpointRounding.AwayFromZero);
								nudWartoscTran.Value = (nudWartoscPLNTran.Value) / (nudKursTran.Value / (decimal)xWykWal.jePrzelicz);
								nudWartoscTran._ClearErrors();
							}
						}

						liczkontrolki = true;
					}
				}
				catch
				{
					liczkontrolki = true;
				}
			}
			// The settlement PLN amount always follows the transactional one, whatever the
			// currencies.
			nudWartoscPLNRozl.Value = nudWartoscPLNTran.Value;
			WyliczKwoty();
		}
		/// <summary>
		/// Clears only the table number; the bank fields keep their text.
		/// </summary>
		private void btnClearTran_Click(object sender, EventArgs e)
		{
			txtTabTran.Text = "";
		}
		private void cmbSyWalutyRozl_BtnSzukajClick(object sender, EventArgs e)
		{
			XWykazWalut xwaluta = CntrlXWykazWalut.DajUchwyt(upr, XInfra.XOkresy.DajXOkres(okres.okresO)).Szukaj(this);
			if (xwaluta != null)
			{
				GetDataWaluty();
				cmbSyWalutyRozl.Text = xwaluta.syWaluty;
			}
			cmbSyWalutyRozl._ClearErrors();
			cmbSyWalutyTran._ClearErrors();
		}
		private void cmbSyWalutyRozl_Enter(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// There are three cases: the same currency as the transactional row gives a read-only
		/// mirror; PLN gives a fixed rate of 1; any other currency looks up the rate table entry
		/// for the transactional bank, the settlement currency and the settlement rate date.
		/// </summary>
		private void cmbSyWalutyRozl_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (cmbSyWalutyRozl.Text == "")
				{
					#region ustaw kontrolki jak nie ma waluty
					dtpDataKursuRozl.Enabled = false;
					nudKursRozl.Enabled = false;
					btnKursRozlHelp.Enabled = false;
					nudWartoscRozl.Enabled = false;
					nudWartoscPLNRozl.Enabled = false;
					return;
					#endregion
				}
				if (cmbSyWalutyTran.Text == cmbSyWalutyRozl.Text)//przypadek gdy waluta rozlicz = waluta transakcyjna
				{
					dtpDataKursuRozl.ReadOnly = true;
					try
					{ dtpDataKursuRozl.Value = dtpDataKursuTran.Value; }
					catch { }
					nudKursRozl.ReadOnly = true;
					nudKursRozl.Value = nudKursTran.Value;
					nudWartoscRozl.ReadOnly = true;
					nudWartoscRozl.Value = nudWartoscTran.Value;
					nudWartoscPLNRozl.ReadOnly = true;
					nudWartoscPLNRozl.Value = nudWartoscPLNTran.Value;
					btnKursRozlHelp.Enabled = false;

					txtBankRozl.Text = txtBankTran.Text;
					txtNazwaBankuRozl.Text = txtNazwaBankuTran.Text;
					txtTabRozl.Text = txtTabTran.Text;
				}
				else if (cmbSyWalutyRozl.Text == "PLN")
				{
					dtpDataKursuRozl.ReadOnly = true;
					nudKursRozl.ValueIsDbNull = false;
					nudKursRozl.Enabled = true;
					nudKursRozl.Text = "1";
					nudKursRozl.ReadOnly = true;
					nudWartoscRozl.ReadOnly = true;
					nudWartoscPLNRozl.ReadOnly = true;
					btnKursRozlHelp.Enabled = false;
				}
				else
				{
					try
					{
						// The bank code is taken from the transactional row, so the settlement
						// rate comes from the same bank.
						XTabKursowWalut zb = XTabKursowWalut.DajObiekt(okres.okresO, txtBankTran.Text, cmbSyWalutyRozl.Text, dtpDataKursuRozl.Value);
						if (zb != null)
						{
							dtpDataKursuRozl.Value = zb.dataObOd.Value;
							nudKursRozl.Value = zb.kursSredni.Value;
							WyliczKwoty();
							XTabKursowBanki xbankK = XTabKursowBanki.DajObiekt(zb.okresO, zb.tKursuBank);
							txtBankRozl.Text = xbankK.tKursuBank;
							txtNazwaBankuRozl.Text = xbankK.bankNazwa;
							txtTabRozl.Text = zb.nrTabeli;
						}
						else
						{
							dtpDataKursuRozl.Value = dtpDataKursuTran.Value;
							txtNazwaBankuRozl.Text = txtNazwaBankuTran.Text;
							// The guard is lowered so that clearing the rate, which raises
							// nudKursRozl_TextChanged, does not recalculate amounts.
							czyLiczycKwoty = false;
							nudKursRozl.Value = null;
							nudKursRozl.ValueIsDbNull = true;
							czyLiczycKwoty = true;
							nudWartoscRozl.Value = null;
							nudWartoscRozl.ValueIsDbNull = true;
							txtBankRozl.Text = "";
							txtTabRozl.Text = "";
						}
					}
					catch
					{
						// A failed lookup resets the row like the not-found branch, but clears the
						// rate through its text.
						dtpDataKursuRozl.Value = dtpDataKursuTran.Value;
						txtNazwaBankuRozl.Text = txtNazwaBankuTran.Text;
						nudKursRozl.ValueIsDbNull = true;
						nudKursRozl.Text = "";
						txtBankRozl.Text = "";
						txtTabRozl.Text = "";
					}
					// The settlement rate date is editable only when the transactional currency is
					// PLN; dtpDataKursuRozl_ValueChanged then copies it back.
					if (cmbSyWalutyTran.Text == "PLN")
					{
						dtpDataKursuRozl.ReadOnly = false;
					}
					else
					{
						dtpDataKursuRozl.ReadOnly = true;
					}
					nudKursRozl.ReadOnly = false;
					nudWartoscRozl.ReadOnly = true;
					nudWartoscPLNRozl.ReadOnly = true;
					btnKursRozlHelp.Enabled = true;

				}
			}
			catch
			{ }
		}
		private void dtpDataKursuRozl_ValueChanged(object sender, EventArgs e)
		{
			if (cmbSyWalutyTran.Text == "PLN" && dtpDataKursuTran.Value != dtpDataKursuRozl.Value)
				dtpDataKursuTran.Value = dtpDataKursuRozl.Value;
		}
		private void nudKursRozl_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F5)
			{
				btnKursRozlHelp_Click(null, null);
			}
		}
		/// <summary>
		/// Any rate change clears the bank and table fields, since they no longer describe the
		/// rate; with differing currencies the amount is recomputed from the PLN amount.
		/// </summary>
		private void nudKursRozl_TextChanged(object sender, EventArgs e)
		{
			txtBankRozl.Text = "";
			txtTabRozl.Text = "";
			if (cmbSyWalutyTran.Text != cmbSyWalutyRozl.Text && oknoPokazane)
			{
				try
				{
					upr.DajDostepBd().OtworzPolaczenie();
					XWykazWalut xWykWal = XWykazWalut.DajObiekt(cmbSyWalutyRozl.Text);
					if (nudWartoscPLNRozl.Value != 0)
					{
						nudWartoscRozl.Value = Math.Round((decimal)nudWartoscPLNRozl.Value / ((decimal)nudKursRozl.Value / (decimal)xWykWal.jePrzelicz), 2, MidpointRounding.AwayFromZero);
						nudWartoscRozl.Value = nudWartoscPLNRozl.Value / (nudKursRozl.Value / (decimal)xWykWal.jePrzelicz);
					}
				}
				catch { }
			}
			WyliczKwoty();
		}
		/// <summary>
		/// A chosen entry is used only if its date equals the settlement rate date or the
		/// transactional currency is PLN; in every other case, including an empty pick, the message
		/// below is shown.
		/// </summary>
		private void btnKursRozlHelp_Click(object sender, EventArgs e)
		{
			XTabKursowWalut zb = ObsDokFunkcje.FUNHelpKursWalut(cmbSyWalutyRozl.Text, 2, "", okres, this);
			if (zb != null)
			{
				if (zb.dataObOd == dtpDataKursuRozl.Value || cmbSyWalutyTran.Text == "PLN")
				{
					dtpDataKursuRozl.Value = zb.dataObOd.Value;
					nudKursRozl.Value = zb.kursSredni.Value;
					WyliczKwoty();
					XTabKursowBanki xbankK = XTabKursowBanki.DajObiekt(zb.okresO, zb.tKursuBank);
					txtBankRozl.Text = xbankK.tKursuBank;
					txtNazwaBankuRozl.Text = xbankK.bankNazwa;
					txtTabRozl.Text = zb.nrTabeli;
					return;
				}
			}
			OknaDialogowe.AsteriskSzablon("Wybrano kurs z innego dnia niż data kursu.", "Zły kurs");
		}
		private void nudWartoscRozl_Enter(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// A settlement amount change only runs the shared recalculation.
		/// </summary>
		private void nudWartoscRozl_ValueChanged(object sender, EventArgs e)
		{
			WyliczKwoty();
		}
		private void nudWartoscPLNRozl_Enter(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// The settlement amount is derived as PLN / (rate / jePrzelicz) only when a non-zero rate
		/// is present.
		/// </summary>
		private void nudWartoscPLNRozl_ValueChanged(object sender, EventArgs e)
		{
			if (oknoPokazane)
			{
				try
				{
					upr.DajDostepBd().OtworzPolaczenie();
					XWykazWalut xWykWal = XWykazWalut.DajObiekt(cmbSyWalutyRozl.Text);
					if (nudKursRozl.Value != 0)
					{
						nudWartoscRozl.Value = nudWartoscPLNRozl.Value / (nudKursRozl.Value / (decimal)xWykWal.jePrzelicz);
					}
				}
				catch { }
			}
		}
		private void btnClearRozl_Click(object sender, EventArgs e)
		{
			txtTabRozl.Text = "";
		}
	}
}
