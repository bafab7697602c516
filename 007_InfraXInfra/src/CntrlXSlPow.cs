/*
 * Controller for the county dictionary. It opens the list form, either modally or not, and creates
 * edit or search forms for adding, changing and finding entries. Data loads and writes are passed
 * on to the entity classes. The database access object is static, so SetBaza has to be called
 * before IntModyfikuj uses it.
 */
using System;
using System.Windows.Forms;

using Infra.Bazy;

namespace Infra.XInfra
{	
    [Formy.InfraExecutable("Infra", "Obsługa słownika powiatów")]
    [Formy.DbVersion(1, 11)]  
    [Formy.InitDb]
    public class CntrlXSlPow
	{
		private FrmXSlPow frmMain;
		private XOkresy okres;
		private Bezpieczenstwo.Uprawnienia upr;
		/// <summary>
		/// Shared by every instance of the controller and set only through SetBaza.
		/// </summary>
		private static DostepBd baza;

		public CntrlXSlPow(Bezpieczenstwo.Uprawnienia upr, XOkresy okres)
		{
			this.upr = upr;
			this.okres = okres;
		}
		public static void SetBaza(DostepBd baza1)
		{
			baza = baza1;
		}

		public static CntrlXSlPow DajUchwyt(Bezpieczenstwo.Uprawnienia upr,
			XOkresy okres)
		{
			return new CntrlXSlPow(upr, okres);
		}

        [Formy.InfraExecutable("Infra", "Saper - Słownik powiatów")]
        public void PokazSlownik()
        {
            PokazSlownik(true, null);
        }

		public void PokazSlownik(bool modal, IWin32Window oknoRodzica)
		{
			// A new form is built on each call, so frmMain refers only to the most recent one.
			frmMain = new FrmXSlPow(upr, this, okres);
			if (modal)
				frmMain.ShowDialog(oknoRodzica);
			else
				frmMain.Show(oknoRodzica);
		}

		internal CountyDataSet GetData(CountyDataSet ds)
		{
			// The table is cleared first so that reloading does not stack rows on the old ones.
			ds.XSlPow.Clear();
			XSlPow.DajWszystkoWojewodztwo(ds);
			return ds;
		}

		internal VoivodeshipDataSet GetDataModyfikacja(VoivodeshipDataSet ds)
		{
			ds.XSlWoj.Clear();
			XSlWoj.DajWszystkoNazwaSymbol(ds);
			return ds;
		}

		internal void IntModyfikuj(XSlPow ent, string staryGus)
		{
			baza.OtworzPolaczenie();
			baza.OtworzTransakcje();
			// The county change and the update of its old GUS code in the municipalities run in
			// one transaction. If either step fails, both are rolled back and a new Exception is
			// thrown.
			try
			{
				ent.Modyfikuj();
				XSlGmin.ModyfikujGUSPow(staryGus, ent.kodGus);
				baza.ZamknijTransakcje(true);
				baza.ZamknijPolaczenie();
			}
			catch
			{
				baza.ZamknijTransakcje(false);
				baza.ZamknijPolaczenie();
				throw new Exception();
			}
		
		}

		internal void IntDodaj(XSlPow ent)
		{
			// An lpPow of zero means the entry has no number yet. It is given the next one before
			// Dopisz is called.
			if (ent.lpPow == 0)
			{
				ent.lpPow = ent.DajNumerKolejny();
			}
			ent.Dopisz();
		}

		internal bool CzyIstnieje(int lpPow)
		{
			return XSlPow.CzyIstnieje(lpPow);
		}
		
		internal XSlPow DajObiekt(int lpPow)
		{
			return XSlPow.DajObiekt(lpPow);
		}

		internal void Usun(XSlPow ent)
		{
			ent.Usun();
		}

		public XSlPow Dodaj(IWin32Window oknoRodzica)
		{
			CountyEditForm frm = new CountyEditForm(upr, this, okres);
			return frm.Dodaj(oknoRodzica);
		}

		public XSlPow Modyfikuj(XSlPow ent, IWin32Window oknoRodzica)
		{
			CountyEditForm frm = new CountyEditForm(upr, this, okres);
			return frm.Modyfikuj(ent, oknoRodzica);
		}

		public XSlPow Szukaj(IWin32Window oknoRodzica)
		{
			FrmXSlPow frm = new FrmXSlPow(upr, this, okres);
			return frm.Szukaj(oknoRodzica);
		}
	}
}
