/*
 * Gives access to the tax office dictionary: it opens the list form modally or modelessly, opens
 * the edit form to add or modify an office, and opens the list form to search for one. The
 * permissions and period given at construction are handed to every form it creates. The internal
 * methods wrap the XSlUS calls that load, check, find, add, modify and delete records.
 */
using Infra.Bezpieczenstwo;
using Infra.Narzedzia;
using Infra.Formy;

namespace Infra.XInfra
{
	/// <summary>
	/// TaxOfficeController.
	/// </summary>
	[InfraExecutable("Infra", "Obsługa słownika Urzędów Skarbowych")]
	[DbVersion(1, 11)]
	public class TaxOfficeController
    {
		/// <summary>
		/// Replaced on each PokazSlownik call, so only the most recently opened list form is held.
		/// </summary>
		TaxOfficeForm frmMain;
		Uprawnienia upr;
		XOkresy okres;

		public TaxOfficeController(Uprawnienia upr, XOkresy okres)
		{
			this.upr = upr;
			this.okres = okres;
		}

		public static TaxOfficeController Create(Uprawnienia upr, XOkresy okres)
		{
			return new TaxOfficeController(upr, okres);
		}

		/// <summary>
		/// Pokaz sloean
		/// </summary>
		[InfraExecutable("Infra", "Saper - Słownik Urzędów Skarbowych")]
		public void PokazSlownik()
		{
			// Shows the dictionary as a modal dialog with no parent window.
			PokazSlownik(true, null);
		}

		public void PokazSlownik(bool dialog, System.Windows.Forms.IWin32Window oknoRodzica)
		{
			frmMain = new TaxOfficeForm(upr, this, okres);

			// ShowDialog blocks until the form closes, while Show returns at once.
			if (dialog)
			{
				frmMain.ShowDialog(oknoRodzica);
			}
			else
			{
				frmMain.Show(oknoRodzica); 
			}
		}

		/// <summary>
		/// Pobierz dane
		/// </summary>
		internal TaxOfficeDataSet GetData(TaxOfficeDataSet ds)
		{
			// Clears both tables so repeated calls replace rows instead of appending them.
			// Accounts are cleared before offices and loaded after them.
			ds.XSlUSKontaB.Clear();
			ds.XSlUS.Clear();
			XSlUS.DajWszystkoMiasto(ds);
			XSlUSKontaB.DajWszystko(ds);
			// Returns the same dataset that was passed in.
			return ds;
		}

		/// <summary>
		/// modyfikuj
		/// </summary>
		internal void ModifyInternal(XSlUS ent)
		{
			// Modify and delete pass the stored period, but adding does not.
			ent.Modyfikuj(okres);
		}

		/// <summary>
		/// dodaj
		/// </summary>
		internal void IntDodaj(XSlUS ent)
		{
			ent.Dopisz();
		}

		/// <summary>
		/// czy istnieje
		/// </summary>
		internal bool CzyIstnieje(string symbol)
		{
			return XSlUS.CzyIstnieje(symbol);
		}

		/// <summary>
		/// Daj obiekt
		/// </summary>
		internal XSlUS FindBySymbol(string symbol)
		{
			return XSlUS.DajObiekt(symbol);
		}

		/// <summary>
		/// Usun
		/// </summary>
		internal void Usun(XSlUS ent)
		{
			ent.Usun(okres);
		}

		public XSlUS Dodaj(System.Windows.Forms.IWin32Window oknoRodzica)
		{
			// Each call builds a new edit form and returns whatever that form returns.
			TaxOfficeEditForm frm = new TaxOfficeEditForm(upr, this, okres);
			return frm.Dodaj(oknoRodzica);
		}

		public XSlUS Modify(XSlUS ent, System.Windows.Forms.IWin32Window oknoRodzica)
		{
			TaxOfficeEditForm frm = new TaxOfficeEditForm(upr, this, okres);
			return frm.Modyfikuj(ent, oknoRodzica);
		}

		public XSlUS Search(string nrUsWybrany, System.Windows.Forms.IWin32Window oknoRodzica)
		{
			TaxOfficeForm frm = new TaxOfficeForm(upr, this, okres);
			return frm.Szukaj(nrUsWybrany, oknoRodzica);
		}

		public XSlUS Search(System.Windows.Forms.IWin32Window oknoRodzica)
		{
			// Passes null as the selected office number.
			return Search(null, oknoRodzica);
		}

    }
}
