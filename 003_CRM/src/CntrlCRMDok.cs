/*
 * Fills the CRM order (ZLECENIE) document templates of the ObInfDOK library and prints them. The
 * DefiniujWzorce, UstawWzorzec and UstawDokBezWyboruWzorca methods each first point ObInfDOK at
 * the connection parameter and the startup folder. UstawWzorzec stores the chosen template in
 * wzorzec, which DrukujDokument needs. Before printing, the caller must also assign crmZlecNag.
 * DrukujDokument then fills markers in this order: company data, payer, order positions and
 * finally the header.
 */
using System.Windows.Forms;
using System;
using System.Data;
using ObInfDOK;
using Infra.NFK;
using Infra.Standardy;
using Infra.XInfra;
using Infra.Bezpieczenstwo;
using Infra.XInfra.DaneFirmy;
using Infra.Formy;
using Infra.NFK.Pisma;

namespace CRM
{
	[InfraExecutable("CRM", "CRM")]
	public class CntrlCRMDok 
	{
		public string kategoria = "CRM";
		public string typ = "ZLECENIE";
		/// <summary>
		/// Stays empty until UstawWzorzec picks a template, and DrukujDokument refuses to print
		/// while it is empty.
		/// </summary>
		public string wzorzec = "";
		public bool wyborDrukarki = true;
		/// <summary>
		/// An empty value leaves the printer in the Word print settings unset.
		/// </summary>
		public string drukarka = "";
		
		/// <summary>
		/// Its nrZlec selects the positions to print, and its platnik fields select the payer
		/// record.
		/// </summary>
		public CRMZlecNag crmZlecNag;

		public Infra.Bezpieczenstwo.Uprawnienia upr;
		private Infra.XInfra.XOkresy okres;

		public CntrlCRMDok(Uprawnienia upr, XOkresy okres)
		{
			this.upr = upr;	
			this.okres = okres;
		}

		public static CntrlCRMDok DajUchwyt(Uprawnienia upr, XOkresy okres)
		{
			return new CntrlCRMDok(upr, okres);
		}

		[InfraExecutable("CRM", "CRM: Definicje wzorców dokumentów")]
		[InfraPerm("CRM", "WZORCEDOK", "DEF")]
		public void DefiniujWzorce()
		{
			// Same as the overload below, but the selection window gets no parent window.
			DefiniujWzorce(null);
		}

		public void DefiniujWzorce(IWin32Window oknoRodzica)
		{
			if (!upr.CzyUprawniony("CRM", "WZORCEDOK", "DEF"))
			{
				OknaDialogowe.BrakUprawnieniaDoFunkcji();
				return;
			}
			// Every entry point needs the global parameter "10ConStr" for the current period; if
			// it is missing, an error is shown and nothing else happens.
			XParGlob ribNrKonta = XParGlob.DajObiekt(this.okres.okresO, "10ConStr");
			if (ribNrKonta == null)
			{
				OknaDialogowe.ErrorSzablon("Proszę zainstalować parametry domyślne systemu INFRA");
				return;
			}
			ObInfDOK.Start.UstawSrodowisko(ribNrKonta.tekstParam, Application.StartupPath);
			// The selected template is discarded here, unlike in UstawWzorzec.
			ObInfDOK.Start.WybierzWzorzec( kategoria, typ, oknoRodzica );
		}

		public void UstawWzorzec()
		{
			XParGlob ribNrKonta = XParGlob.DajObiekt(this.okres.okresO, "10ConStr");
			if (ribNrKonta == null)
			{
				OknaDialogowe.ErrorSzablon("Proszę zainstalować parametry domyślne systemu INFRA");
				return;
			}
			ObInfDOK.Start.UstawSrodowisko(ribNrKonta.tekstParam, Application.StartupPath);
			ObInfDOK.Dokumenty.SetTyp(typ);
			ObInfDOK.Dokumenty.SetKategoria(kategoria);
			// Users without the DEF right can still choose a template but get it with editing
			// disabled.
			Wzorce.BezPrawaDoEdycji = !upr.CzyUprawniony("CRM", "WZORCEDOK", "DEF");
			// If setup stopped early above, wzorzec keeps its previous value.
			wzorzec = ObInfDOK.Start.WybierzWzorzec(kategoria, typ, null );
		}

		/// <summary>
		/// Sets up the environment like UstawWzorzec, but shows no selection and leaves wzorzec
		/// unchanged.
		/// </summary>
		public void UstawDokBezWyboruWzorca()
		{
			XParGlob ribNrKonta = XParGlob.DajObiekt(this.okres.okresO, "10ConStr");
			if (ribNrKonta == null)
			{
				OknaDialogowe.ErrorSzablon("Proszę zainstalować parametry domyślne systemu INFRA");
				return;
			}
			ObInfDOK.Start.UstawSrodowisko(ribNrKonta.tekstParam, Application.StartupPath);
			ObInfDOK.Dokumenty.SetTyp(typ);
			ObInfDOK.Dokumenty.SetKategoria(kategoria);
			Wzorce.BezPrawaDoEdycji = !upr.CzyUprawniony("CRM", "WZORCEDOK", "DEF");
		}

		/// <summary>
		/// Wydruk dokumentu zlecenia według wybranego wzorca
		/// </summary>
		/// <param name="pEkran">pokaż</param>
		/// <param name="pIleEgz">liczba egzemplarzy</param>
		/// <param name="jezyk">wybrany język druku</param>
		/// <param name="oknoRodzica">okno rodzica</param>
		public void DrukujDokument(bool pEkran, int pIleEgz, string jezyk, IWin32Window oknoRodzica)
		{
			if (string.IsNullOrEmpty(this.wzorzec))
			{
				MessageBox.Show("Nie zdefiniowano wzorca dokumentu", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			using (ObInfDOK.Druk obDruk = new ObInfDOK.Druk(Wzorce.DajDokument(this.kategoria, this.typ, this.wzorzec)))
			{
				// These are static Druk settings, so they are shared by every Druk instance and
				// must be set before filling and showing.
				ObInfDOK.Druk.WyborDrukarki = this.wyborDrukarki;
				ObInfDOK.Druk.PokazDokument = true;
				ObInfDOK.Druk.TylkoOdczyt = false;
				ObInfDOK.Druk.Zapamietaj = false;
				UstawieniaDrukowaniaWorda OpcjeDrukowaniaWord = new UstawieniaDrukowaniaWorda();
				OpcjeDrukowaniaWord.NumCopies = pIleEgz;
				// The printer is overridden only when drukarka is non-empty; otherwise the default
				// printer is used.
				if (!String.IsNullOrEmpty(drukarka)) OpcjeDrukowaniaWord.Printer = drukarka;
				ObInfDOK.Druk.UstawieniaDrukowania = OpcjeDrukowaniaWord;

				this.Znaczniki_XFC(obDruk);
				CntrlKalkulatorOdsetek pCntrlKalkulatorOdsetek = new CntrlKalkulatorOdsetek(this.upr, this.okres);


				pCntrlKalkulatorOdsetek.GenerujZnacznikiXKTH(obDruk, XSlKth.DajObiekt(crmZlecNag.platnikSySlow, crmZlecNag.platnikSyKth), null);

				decimal ilosc = 0;
				DataSet ds = new DataSet();
				// Loads all positions of the order and sums their quantities; for example,
				// positions with 2 and 3.5 pass 5.5 to the header markers.
				CRMZlecPoz.DajWszystko(ds, this.crmZlecNag.nrZlec);
				foreach (DataRow wiersz in ds.Tables[0].Rows)
				{
					CRMZlecPoz crmZlecPoz = CRMZlecPoz.DataRow2CRMZlecPoz(wiersz);
					crmZlecPoz.ZnacznikiWord(obDruk, jezyk);
					ilosc += crmZlecPoz.ilosc.Value;
				}

				this.crmZlecNag.ZnacznikiWord(ilosc, obDruk, jezyk);

				// With pEkran the document opens in a dialog for review; otherwise it is printed
				// directly without editing.
				if (pEkran)
					obDruk.ShowDialog(oknoRodzica);
				else
					obDruk.DrukujBezEdycji();
			}
		}


		/// <summary>
		/// Metoda wymienia w obDruk znaczniki dotyczące firmy na właściwe dla danej firmy.
		/// </summary>
		/// <param name="obDruk">obDok - do Drukowania</param>
		public void Znaczniki_XFC(ObInfDOK.Druk obDruk)
		{
			// The .Value calls on the city ids sit outside the try blocks below, so a failure here
			// ends the whole method.
			XFirmaCechy firmaCechy = CntrlDaneFirmy.DajDomyslneXFirmaCechy( this.okres );
			XSlMiast jmiasto = XSlMiast.DajObiekt(firmaCechy.idMiejscowosc.Value);
			XSlMiast jpocztamiast = XSlMiast.DajObiekt(firmaCechy.idPocztaMiejsc.Value);
			// Each marker has its own try, so a failing lookup (for example a null city) writes an
			// empty marker and the others are still filled.
			try { obDruk.ZapamietajZnacznik("XFMIASTO", jmiasto.nMiasta); } catch { obDruk.ZapamietajZnacznik("XFMIASTO", ""); }
			// The four name parts are joined with spaces, so empty parts leave extra spaces.
			try { obDruk.ZapamietajZnacznik("XFNAZWAP", firmaCechy.naFirmy1 + " " + firmaCechy.naFirmy2 + " " + firmaCechy.naFirmy3 + " " + firmaCechy.naFirmy4); } catch { obDruk.ZapamietajZnacznik("XFNAZWAP", ""); }
			try { obDruk.ZapamietajZnacznik("XFNAZWAS", firmaCechy.naSkrFirmy); } catch { obDruk.ZapamietajZnacznik("XFNAZWAS", ""); }
			// With kodPoczt "12-345", nrDomu "5" and nrLokalu "2" this gives "12-345 <city>,
			// <street> 5/2"; the "/2" is dropped when nrLokalu is "".
			try { obDruk.ZapamietajZnacznik("XFADRES", firmaCechy.kodPoczt + " " + jpocztamiast.nMiasta + ", " + firmaCechy.ulica + " " + firmaCechy.nrDomu + (firmaCechy.nrLokalu != "" ? "/" + firmaCechy.nrLokalu : "")); } catch { obDruk.ZapamietajZnacznik("XFADRES", ""); }
			try { obDruk.ZapamietajZnacznik("XFNRNIP", firmaCechy.nIP); } catch { obDruk.ZapamietajZnacznik("XFNRNIP",""); }
			try { obDruk.ZapamietajZnacznik("XFNRNIPUE", firmaCechy.nIPUE); } catch { obDruk.ZapamietajZnacznik("XFNRNIPUE",""); }
			try { obDruk.ZapamietajZnacznik("XFNRREGON", firmaCechy.regon); } catch { obDruk.ZapamietajZnacznik("XFNRREGON",""); }
			try { obDruk.ZapamietajZnacznik("XFNRKRS", firmaCechy.dokRejestr); } catch { obDruk.ZapamietajZnacznik("XFNRKRS",""); }
			try { obDruk.ZapamietajZnacznik("XFNRPESEL", firmaCechy.pESEL); } catch { obDruk.ZapamietajZnacznik("XFNRPESEL",""); }
		}
	}
}
