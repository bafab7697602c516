using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace CRM
{
	/// <summary>
	/// E-maile do kontrahenta (sySlow, syKth): ustawienia wysyłki z konta pocztowego firmy (XNaszaPoczta)
	/// i okno wysłania e-maila, przy zleceniu (doZlecenia) z tematem i treścią o jego statusie.
	/// </summary>
	public class CntrlEMail
	{
		private Uprawnienia upr;
		private XOkresy okres;
		public string sySlow;
		public string syKth;
		public CRMZlecNag crmZlecNag;
		public bool doZlecenia;

		public CntrlEMail(Uprawnienia upr, string sySlow, string syKth, XOkresy okres)
		{
			this.upr = upr;
			this.sySlow = sySlow;
			this.syKth = syKth;
			this.okres = okres;
		}

		/// <summary>Ustawienia wysyłki (serwer, port, login, SSL, adres nadawcy) z konta pocztowego.</summary>
		public BriveTra.Ustawienia DajUstawienia(XNaszaPoczta nadawca)
		{
			BriveTra.Ustawienia ustawienia = new BriveTra.Ustawienia();
			ustawienia.serwerSMTP = nadawca.serwerSMTP;
			ustawienia.portSMTP = nadawca.portSMTP ?? 0;
			ustawienia.serwerPOP3 = nadawca.serwerPOP3;
			ustawienia.portPOP3 = nadawca.portPOP3 ?? 0;
			ustawienia.login = nadawca.login;
			ustawienia.haslo = nadawca.haslo;
			ustawienia.adresZwrotny = nadawca.adresEmail;
			ustawienia.polaczenieSSL = nadawca.polaczenieSSL ?? false;
			return ustawienia;
		}

		/// <summary>Domyślne konto pocztowe firmy (ostatnie oznaczone jako domyślne, inaczej pierwsze); null, gdy nie ma kont.</summary>
		public XNaszaPoczta DajNadawce()
		{
			DataSet ds = XNaszaPoczta.DajWszystko(new DataSet());
			XNaszaPoczta nadawca = null;
			foreach (DataRow r in ds.Tables["XNaszaPoczta"].Rows)
			{
				XNaszaPoczta p = XNaszaPoczta.DataRow2XNaszaPoczta(r);
				if (nadawca == null || p.domyslny == true)
					nadawca = p;
			}
			return nadawca;
		}

		public void Pokaz(IWin32Window oknoRodzica)
		{
			using (FrmEMail frm = new FrmEMail(upr, this, okres))
			{
				frm.ShowDialog(oknoRodzica);
			}
		}
	}
}
