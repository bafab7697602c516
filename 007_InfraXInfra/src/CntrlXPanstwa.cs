/*
 * Controls the country dictionary by keeping the permissions and period it was created with and
 * passing them, together with itself, to each form it opens. Public methods open the list form for
 * browsing or searching and the detail form for adding or modifying. The internal methods delegate
 * data work to the static XPanstwa and XWykazWalut calls and to the entity's own Modyfikuj, Dopisz
 * and Usun.
 */
using System;
using System.Windows.Forms;
using Infra.Formy;
using Infra.Bezpieczenstwo;
using Infra.Narzedzia;

namespace Infra.XInfra
	{
	[InfraExecutable("Infra", "Obsługa słownika państw")]
    [DbVersion(1, 11)]
    public class CntrlXPanstwa
		{
		private FrmXPanstwa frmMain;
        private Uprawnienia upr;
        private XOkresy okres;

		#region konstruktory

        public CntrlXPanstwa(Uprawnienia upr, XOkresy okres)
			{
			this.upr = upr;
			this.okres = okres;
			}

        public static CntrlXPanstwa Create(Uprawnienia upr, XOkresy okres)
			{
            return new CntrlXPanstwa(upr, okres);
			}
		#endregion

		#region metoda publiczna PokazSlownik

        [InfraExecutable("Infra", "Saper - Słownik państw")]
		public void PokazSlownik()
			{
			// Opens the dictionary modally with no parent window.
			this.PokazSlownik(true, null);
			}

		public void PokazSlownik(bool modal, IWin32Window oknoRodzica)
			{
            // Each call creates a new form and overwrites the stored one.
            frmMain = new FrmXPanstwa(upr, this, okres);
			// A modal call returns only after the dialog closes, while a non-modal call returns at
			// once.
			if (modal) {
				frmMain.ShowDialog(oknoRodzica);
				return;
				}
			frmMain.Show(oknoRodzica);
			}
		#endregion

		#region metody internal związane z obsługą danych
        
        internal DSXPanstwa GetData(DSXPanstwa ds)
            {
             // Clearing both tables first means the dataset ends up holding only what the two
             // DajWszystko calls load.
             ds.XPanstwa.Clear();
             ds.XWykazWalut.Clear();
			
            XWykazWalut.DajWszystko(ds);
			XPanstwa.DajWszystko(ds);
			return ds;
			}

        internal void ModifyEntity(XPanstwa ent)
			{
            ent.Modyfikuj();
			}

        internal void IntDodaj(XPanstwa ent)
			{
            ent.Dopisz();
			}

        internal bool CzyIstnieje(String symbol)
			{
            return XPanstwa.CzyIstnieje(symbol);
			}

        internal XPanstwa FindBySymbol(String symbol)
			{
            return XPanstwa.DajObiekt(symbol);
			}

        internal void Usun(XPanstwa ent)
			{
            ent.Usun();
			}

		#endregion

		#region metody publiczne związane z obsługą obiektów

        public XPanstwa Dodaj(IWin32Window oknoRodzica)
			{
            FrmXPanstwaDM frm = new FrmXPanstwaDM(upr, this, okres);
            return frm.Dodaj(oknoRodzica);
			}

        public XPanstwa Modify(XPanstwa ent, IWin32Window oknoRodzica)
			{
            FrmXPanstwaDM frm = new FrmXPanstwaDM(upr, this, okres);
            return frm.Modyfikuj(ent, oknoRodzica);
			}
        public XPanstwa Szukaj(IWin32Window oknoRodzica)
            {
            // Uses a local form, so a search does not replace the form kept by PokazSlownik.
            FrmXPanstwa frm = new FrmXPanstwa(upr, this, okres);
            return frm.Szukaj(oknoRodzica);
            }
		#endregion
		}
	}
