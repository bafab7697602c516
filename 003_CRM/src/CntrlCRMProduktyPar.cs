/*
 * Controls the product parameter dictionary. It checks the CRM/SLOWNIKI/WIDOK permission, opens
 * FrmCRMProduktyPar modally, and gives forms methods to load data and to add, edit, find or delete
 * parameters and their language names. GetData fills a typed DSCRMProduktyPar from four tables.
 * Between loading products and loading parameters it also writes to the database: for each product
 * it adds or removes the ZZZ_CENA and ZZZ_WALUTA parameters to match the product's WyliczCene
 * flag. Last, it fills the display columns TypStr and TypWartosciStr from the stored codes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using Infra;
using Infra.Formy;
using Infra.Bazy;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace CRM
{
	[InfraExecutable("Infra", "CRM")]
	[DbVersion(2, 66)]
	public class CntrlCRMProduktyPar
	{
		// Obiekt sterujący dla metod dostępu do danych
		public CRMProduktyPar crmProduktyPar;
		/// <summary>
		/// Set only by the three-argument PokazSlownik, before its form is created; the
		/// parameterless overload leaves the previous values.
		/// </summary>
		public String kodGrupy;
		public String kodProduktu = "";
		public String kod = "";

		private XOkresy okres;
		private FrmCRMProduktyPar frmMain;
		private Uprawnienia upr;

		public CntrlCRMProduktyPar(Uprawnienia pUpr, XOkresy okres)
		{
			upr = pUpr;
			this.okres = okres;
		}		

		/// <summary>
		/// Builds a new controller on each call; no instance is reused.
		/// </summary>
		public static CntrlCRMProduktyPar DajUchwyt(Uprawnienia pUpr, XOkresy okres)
		{
			return new CntrlCRMProduktyPar(pUpr, okres);
		}

		// ------------Public----------
		[InfraExecutable("Infra", "CRM: Parametry produktów")]
		[InfraPerm("CRM", "SLOWNIKI", "WIDOK")]
		public void PokazSlownik()
		{
			// Without the permission no form is created and only the no-permission dialog is
			// shown.
			if(upr.CzyUprawniony("CRM","SLOWNIKI","WIDOK"))
			{
				using(frmMain = new FrmCRMProduktyPar(upr, this, okres))
				{
					frmMain.ShowDialog();
				}
			}
			else
				OknaDialogowe.BrakUprawnieniaDoFunkcji();
		}

		// ------------Public----------
		public void PokazSlownik(string pKodGrupy, string pKodProduktu, IWin32Window oknoRodzica)
		{
			if(upr.CzyUprawniony("CRM","SLOWNIKI","WIDOK"))
			{
				kodGrupy = pKodGrupy;
				kodProduktu = pKodProduktu;

				using(frmMain = new FrmCRMProduktyPar(upr, this, okres))
				{
					frmMain.ShowDialog(oknoRodzica);
				}
			}
			else
				OknaDialogowe.BrakUprawnieniaDoFunkcji();
		}

		public DSCRMProduktyPar GetData(DSCRMProduktyPar ds)
		{
			// All four tables are emptied first, so each call starts from what is stored in the
			// database.
			ds.CRMGrupyProduktow.Clear();
			ds.CRMProdukty.Clear();
			ds.CRMProduktyPar.Clear();
			ds.CRMProduktyParJez.Clear();

			CRMGrupyProduktow.DajWszystko(ds);
			CRMProdukty.DajWszystko(ds);
			// Must run after groups and products are loaded and before parameters, so the ZZZ rows
			// it inserts or deletes are already reflected in CRMProduktyPar.
			UsunGrupyBezProduktowSprawdzParametrCeny(ds);
			CRMProduktyPar.DajWszystko(ds);
			CRMProduktyParJez.DajWszystko(ds);

			ZmienKodyNaTeksty(ds);

			return ds;
		}

		private void ZmienKodyNaTeksty(DataSet ds)
		{
			// A code outside the listed cases leaves TypStr or TypWartosciStr as it was.
			for (int i = 0; i < ds.Tables["CRMProduktyPar"].Rows.Count; i++)
			{
				switch(ds.Tables["CRMProduktyPar"].Rows[i]["Typ"].ToString())
				{
					case "O":
						ds.Tables["CRMProduktyPar"].Rows[i]["TypStr"] = "Obliczana";
						break;
					case "S":
						ds.Tables["CRMProduktyPar"].Rows[i]["TypStr"] = "Słownik";
						break;
					case "W":
						ds.Tables["CRMProduktyPar"].Rows[i]["TypStr"] = "Wprowadzana";
						break;
				}
				switch(ds.Tables["CRMProduktyPar"].Rows[i]["TypWartosci"].ToString())
				{
					case "N":
						ds.Tables["CRMProduktyPar"].Rows[i]["TypWartosciStr"] = "Numeryczna";
						break;
					case "A":
						ds.Tables["CRMProduktyPar"].Rows[i]["TypWartosciStr"] = "Alfabetyczna";
						break;
				}
			}
		}

		private void UsunGrupyBezProduktowSprawdzParametrCeny(DSCRMProduktyPar ds)
		{			
			// Walks backwards, so removing row i does not shift rows not yet visited. Removal
			// affects only the DataSet, never the database.
			for (int i = ds.CRMGrupyProduktow.Rows.Count - 1; i >= 0; i--)
			{
				if (!CRMProdukty.CzyIstnieje(ds.CRMGrupyProduktow.Rows[i]["Kod"].ToString()))
					ds.CRMGrupyProduktow.Rows.Remove(ds.CRMGrupyProduktow.Rows[i]);
			}

			bool wyliczCene = false;
			for (int i = 0; i < ds.CRMProdukty.Rows.Count; i++)
			{
				DSCRMProduktyPar.CRMProduktyRow mEnt = (DSCRMProduktyPar.CRMProduktyRow)ds.CRMProdukty.Rows[i];

				wyliczCene = mEnt.WyliczCene;
				// Only products whose group survived the first loop are checked.
				if (ds.CRMGrupyProduktow.FindByKod(mEnt.KodGrupy) != null)
				{
					// Example: WyliczCene true and no ZZZ_CENA stored gives an inserted row with
					// lp 99990, type 'O', value type 'N' and precision 2. WyliczCene false with an
					// existing row deletes it; when neither case holds, nothing changes.
					if (!CRMProduktyPar.CzyIstnieje(mEnt.KodGrupy, mEnt.KodProduktu, "ZZZ_CENA") && wyliczCene)
					{
						CRMProduktyPar iEnt = new CRMProduktyPar();
						iEnt.kod = "ZZZ_CENA";
						iEnt.kodGrupy = mEnt.KodGrupy;
						iEnt.kodProduktu = mEnt.KodProduktu;
						iEnt.lpPrezentacji = 99990;
						iEnt.nazwa = "Algorytm wyliczenia ceny";
						iEnt.precyzja = 2;
						iEnt.typ = 'O';
						iEnt.typWartosci = 'N';
						iEnt.wyrazenie = "";
						iEnt.Dopisz();
					}
					else if (CRMProduktyPar.CzyIstnieje(mEnt.KodGrupy, mEnt.KodProduktu, "ZZZ_CENA") && !wyliczCene)
					{
						// Usun runs in its own transaction. A stored row with value type 'N', as
						// inserted above, takes the CRMProduktyParJez branch of Usun.
						CRMProduktyPar delEnt = CRMProduktyPar.DajObiekt(mEnt.KodGrupy, mEnt.KodProduktu, "ZZZ_CENA");
						delEnt.Usun();
					}
					// Same rule as for ZZZ_CENA, with the inserted row having lp 99980, type 'W',
					// value type 'A' and expression "PLN".
					if (!CRMProduktyPar.CzyIstnieje(mEnt.KodGrupy, mEnt.KodProduktu, "ZZZ_WALUTA") && wyliczCene)
					{
						CRMProduktyPar iEnt2 = new CRMProduktyPar();
						iEnt2.kod = "ZZZ_WALUTA";
						iEnt2.kodGrupy = mEnt.KodGrupy;
						iEnt2.kodProduktu = mEnt.KodProduktu;
						iEnt2.lpPrezentacji = 99980;
						iEnt2.nazwa = "Waluta ceny";
						iEnt2.precyzja = 0;
						iEnt2.typ = 'W';
						iEnt2.typWartosci = 'A';
						iEnt2.wyrazenie = "PLN";
						iEnt2.Dopisz();
					}
					else if (CRMProduktyPar.CzyIstnieje(mEnt.KodGrupy, mEnt.KodProduktu, "ZZZ_WALUTA") && !wyliczCene)
					{
						CRMProduktyPar delEnt2 = CRMProduktyPar.DajObiekt(mEnt.KodGrupy, mEnt.KodProduktu, "ZZZ_WALUTA");
						delEnt2.Usun();
					}
				}
			}
		}

		/// <summary>
		/// These internal members pass calls straight through to CRMProduktyPar, without any
		/// permission check of their own.
		/// </summary>
		internal void IntModyfikuj(CRMProduktyPar ent)
		{
			ent.Modyfikuj();
		}

		internal void IntDodaj(CRMProduktyPar ent)
		{
			ent.Dopisz();
		}

		internal bool CzyIstnieje(string pKodGrupy, string pKodProduktu, string pKod)
		{
			return CRMProduktyPar.CzyIstnieje(pKodGrupy, pKodProduktu, pKod);
		}

		internal CRMProduktyPar DajObiekt(string pKodGrupy, string pKodProduktu, string pKod)
		{
			return CRMProduktyPar.DajObiekt(pKodGrupy, pKodProduktu, pKod);
		}

		internal void Usun(CRMProduktyPar ent)
		{
			ent.Usun();
		}

		/// <summary>
		/// Opens the detail form, returns whatever its Dodaj returns, and disposes the form
		/// afterwards.
		/// </summary>
		public CRMProduktyPar Dodaj(IWin32Window oknoRodzica)
		{
			using (FrmCRMProduktyParDM frm = new FrmCRMProduktyParDM(upr, this, okres))
			{
				return frm.Dodaj(oknoRodzica);
			}
		}

		public CRMProduktyPar Modyfikuj(CRMProduktyPar ent, IWin32Window oknoRodzica)
		{
			using (FrmCRMProduktyParDM frm = new FrmCRMProduktyParDM(upr, this, okres))
			{
				return frm.Modyfikuj(ent, oknoRodzica);
			}
		}

		public CRMProduktyPar Szukaj(CRMProduktyPar ent)
		{
			using (FrmCRMProduktyPar frm = new FrmCRMProduktyPar(upr, this, okres))
			{
				return frm.Szukaj();
			}
		}

		/// <summary>
		/// Same pattern for a parameter's language names, using FrmCRMProduktyParJezDM.
		/// </summary>
		public CRMProduktyParJez DodajJezyk(IWin32Window oknoRodzica)
		{
			using (FrmCRMProduktyParJezDM frm = new FrmCRMProduktyParJezDM(upr, this, okres))
			{
				return frm.Dodaj(oknoRodzica);
			}
		}

		public CRMProduktyParJez ModyfikujJezyk(CRMProduktyParJez pEnt, IWin32Window oknoRodzica)
		{
			using (FrmCRMProduktyParJezDM frm = new FrmCRMProduktyParJezDM(upr, this, okres))
			{
				return frm.Modyfikuj(pEnt, oknoRodzica);
			}
		}
	}
}
