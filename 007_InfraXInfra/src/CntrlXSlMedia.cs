/*
 * Opens windows for XSlMedia entries and passes each one the permissions, period and this
 * controller, while the add, modify and delete calls, and GetData, hand the actual work to the
 * entity class.
 */
using System.Windows.Forms;

namespace Infra.XInfra
{
	public class CntrlXSlMedia
	{
		Infra.Bezpieczenstwo.Uprawnienia upr;
		XOkresy okres;
		public CntrlXSlMedia(Infra.Bezpieczenstwo.Uprawnienia upr, XOkresy okres)
		{
			this.upr = upr;
			this.okres = okres;
		}
		
		/// <summary>
		/// Builds a new controller on every call; nothing is cached.
		/// </summary>
		public static CntrlXSlMedia DajUchwyt(Infra.Bezpieczenstwo.Uprawnienia upr, XOkresy okres)
		{
			return new CntrlXSlMedia(upr, okres);
		}
		public void PokazSlownik(IWin32Window oknoRodzica)
		{
			// Without the flag, the window opens as a modal window.
			PokazSlownik(true, oknoRodzica);
		}
		public void PokazSlownik(bool modal, IWin32Window oknoRodzica)
		{
			FrmXSlMedia frm=new FrmXSlMedia(upr, this, okres);
			// ShowDialog blocks until the form closes, while Show returns at once.
			if (modal == true) frm.ShowDialog(oknoRodzica); else frm.Show(oknoRodzica);
		}
		public XSlMedia Szukaj(IWin32Window oknoRodzica)
		{
			FrmXSlMedia frm = new FrmXSlMedia(upr, this, okres);
			return frm.Szukaj(oknoRodzica);
		}
		internal XSlMedia Dodaj(IWin32Window oknoRodzica)
		{
			FrmXSlMediaDM frmdm = new FrmXSlMediaDM(upr, this, okres);
			return frmdm.Dodaj(oknoRodzica);
		}
		internal XSlMedia Modyfikuj(XSlMedia ent, IWin32Window oknoRodzica)
		{
			FrmXSlMediaDM frmdm = new FrmXSlMediaDM(upr, this, okres);
			return frmdm.Modyfikuj(ent, oknoRodzica);
		}
		internal void DodajInt(XSlMedia ent)
		{
			ent.Dopisz();
		}
		internal void ModyfikujInt(XSlMedia ent)
		{
			ent.Modyfikuj();
		}
		internal void Usun(XSlMedia ent)
		{
			ent.Usun();
		}
		internal DSXSlMedia GetData(DSXSlMedia ds)
		{
			// Empties the table before refilling it, so a reused dataset does not keep rows from
			// an earlier call.
			ds.XSlMedia.Clear();
			XSlMedia.DajWszystko(ds);
			return ds;
		}
	}
}
