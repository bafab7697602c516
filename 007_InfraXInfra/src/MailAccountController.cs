/*
 * Runs the dictionary of our mail accounts. PokazSlownik opens a modal list form, GetData reloads
 * the account rows, and Dodaj and Modyfikuj open an edit form. Every form gets the same
 * permissions, period and this controller.
 */
using System.Data.SqlClient;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using System.Windows.Forms;

namespace Infra.XInfra
{
    /// <summary>
    /// Obsługa słownika naszych kont pocztowych
    /// </summary>
    [InfraExecutable("Infra", "Słownik naszych kont pocztowych")]
	public class MailAccountController
	{
        public XNaszaPoczta Account;
        public int AccountId;

        private MailAccountForm frmMain;
        private Uprawnienia upr;
        private XOkresy okres;

        public MailAccountController(Uprawnienia pUpr, XOkresy okres)
        {
            upr = pUpr;
            this.okres = okres;
        }
        
        public static MailAccountController Create(Uprawnienia pUpr, XOkresy okres)
        {
            return new MailAccountController(pUpr, okres);
        }
        
        [InfraPerm("INFRA", "ADMINISTRATOR", "POCZTA")]
        [InfraExecutable("Infra", "Słownik naszych kont pocztowych")]
		public void PokazSlownik()
		{
			// A new list form is built on every call and replaces the one held in frmMain.
			frmMain = new MailAccountForm(upr, this, okres);

            // ShowDialog blocks until the user closes the list form.
            frmMain.ShowDialog();
		}

        /// <summary>
        /// Wczytuje wszystkie elementy słownika do zbioru danych
        /// </summary>
        public MailAccountDataSet GetData(MailAccountDataSet dsXNaszaPoczta)
        {

            // Clearing first keeps rows from an earlier load out of the reloaded table; the same
            // data set is then filled and returned.
            dsXNaszaPoczta.XNaszaPoczta.Clear();
            XNaszaPoczta.DajWszystko(dsXNaszaPoczta);

            return dsXNaszaPoczta;
        }

        public XNaszaPoczta Dodaj(IWin32Window oknoRodzica)
        {
            // Each add opens its own edit form, and the account it returns is passed back
            // unchanged.
            MailAccountEditForm dm = new MailAccountEditForm(upr, this, okres);

            return dm.Dodaj(oknoRodzica);
        }

        public XNaszaPoczta Modyfikuj(XNaszaPoczta ent, IWin32Window oknoRodzica)
        {
            // The edit form gets the chosen account, and whatever it returns is passed back
            // unchanged.
            MailAccountEditForm dm = new MailAccountEditForm(upr, this, okres);

            return dm.Modyfikuj(ent, oknoRodzica);
        }
    }
}
