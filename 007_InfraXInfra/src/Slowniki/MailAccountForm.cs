/*
 * Implements the list and editing of the organisation's own mail accounts on the generic
 * dictionary forms. The list hides the password column and keeps the controller's current account
 * and its id in step with the grid selection. The edit form masks the password, requires an
 * address with '@', and saves through the account object's own insert and update methods.
 */
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra
{
    /// <summary>Słownik naszych kont pocztowych: przegląd, dopisanie, zmiana, usunięcie konta</summary>
    public class MailAccountForm : FrmSlownikBaza
    {
        readonly MailAccountController cntrl;
        readonly MailAccountDataSet ds = new MailAccountDataSet();

        public MailAccountForm(Uprawnienia upr, MailAccountController cntrl, XOkresy okres) : base("Nasze konta pocztowe")
        {
            this.cntrl = cntrl;
            // The check runs after every binding, because a rebind recreates the columns and would
            // show the password again.
            grid.DataBindingComplete += (s, e) => { if (grid.Columns.Contains("Haslo")) grid.Columns["Haslo"].Visible = false; };
            grid.SelectionChanged += (s, e) =>
            {
                DataRow r = Biezacy;
                // The controller always holds the selected account, or null with id 0 when no row
                // is current.
                cntrl.Account = r == null ? null : XNaszaPoczta.DataRow2XNaszaPoczta(r);
                cntrl.AccountId = cntrl.Account?.idPoczty ?? 0;
            };
        }

        protected override DataTable Wczytaj() => cntrl.GetData(ds).XNaszaPoczta;
        protected override object Dodaj() => cntrl.Dodaj(this);
        protected override object Zmien(DataRow wiersz) => cntrl.Modyfikuj(XNaszaPoczta.DataRow2XNaszaPoczta(wiersz), this);
        /// <summary>
        /// Deleting goes through the account object itself, not through the controller.
        /// </summary>
        protected override void Usun(DataRow wiersz) => XNaszaPoczta.DataRow2XNaszaPoczta(wiersz).Usun();
    }

    /// <summary>Dopisanie i modyfikacja konta pocztowego</summary>
    public class MailAccountEditForm : FrmEdycjaBaza
    {
        public MailAccountEditForm(Uprawnienia upr, MailAccountController cntrl, XOkresy okres) : base("Konto pocztowe")
        {
            DodajPole("Nazwa", "nazwa");
            DodajPole("Adres e-mail", "adresEmail");
            DodajPole("Serwer SMTP", "serwerSMTP");
            DodajPole("Port SMTP", "portSMTP");
            DodajPole("Serwer POP3", "serwerPOP3");
            DodajPole("Port POP3", "portPOP3");
            DodajPole("Użytkownik", "login");
            DodajPole("Hasło", "haslo");
            DodajPole("Połączenie SSL", "polaczenieSSL");
            DodajPole("Konto domyślne", "domyslny");
            // Load is raised after the controls are created and filled, so the password TextBox
            // exists by then. The cast relies on haslo not being a bool field.
            Load += (s, e) => ((TextBox)Kontrolka("haslo")).UseSystemPasswordChar = true;
        }

        /// <summary>
        /// A new account starts with SMTP port 25 filled in.
        /// </summary>
        public XNaszaPoczta Dodaj(IWin32Window oknoRodzica) => (XNaszaPoczta)Edytuj(new XNaszaPoczta { portSMTP = 25 }, true, oknoRodzica);
        public XNaszaPoczta Modyfikuj(XNaszaPoczta ent, IWin32Window oknoRodzica) => (XNaszaPoczta)Edytuj(ent, false, oknoRodzica);

        protected override string Sprawdz()
        {
            XNaszaPoczta p = (XNaszaPoczta)obiekt;
            // Only an address that is not empty and contains '@' passes; e.g. "biuro" is rejected.
            if (string.IsNullOrEmpty(p.adresEmail) || !p.adresEmail.Contains("@")) return "Podaj poprawny adres e-mail";
            return null;
        }

        protected override void Zapisz()
        {
            XNaszaPoczta p = (XNaszaPoczta)obiekt;
            // Insert or update is chosen from the nowy flag; no controller is involved.
            if (nowy) p.Dopisz(); else p.Modyfikuj();
        }
    }
}
