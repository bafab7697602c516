/*
 * Shows the dictionary of settlement transaction kinds in a Windows Forms window, passing the
 * permission object and accounting period to each form it creates. Public entry points check the
 * permission first, while the internal methods used by the forms do not. Adding and editing open a
 * second form, and saving or deleting calls the entity's own methods.
 */
using System.Windows.Forms;
using Infra.XInfra;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Formy;
namespace Infra.NFK
{
	[Infra.Formy.InfraExecutable("Infra", "Rodzaje transakcji rozrachunkowych")]
	public class CntrlFKRozrachTran
	{
		private Uprawnienia upr;
		private XOkresy okres;

		public CntrlFKRozrachTran(Uprawnienia upr,XOkresy okres)
		{
			this.upr = upr;
			this.okres = okres;
		}
		public static CntrlFKRozrachTran DajUchwyt(Uprawnienia upr, XOkresy okres)
		{
			return new CntrlFKRozrachTran(upr,okres);
		}
		[Infra.Formy.InfraExecutable("Infra", "Rodzaje transakcji rozrachunkowych")]
		[Infra.Formy.InfraPerm("FK", "SLOW", "ROZRTRAN")]
		public void PokazSlownik()
		{
			// Shows the window modally with no owner.
			PokazSlownik(true, null);
		}
		public void PokazSlownik(bool modal, IWin32Window oknoRodzica)
		{
			// Refusal shows a message and returns before any form is created.
			if (!upr.CzyUprawniony("FK", "SLOW", "ROZRTRAN")) { OknaDialogowe.BrakUprawnieniaDoFunkcji(); return; }
			FrmFKRozrachTran okno = new FrmFKRozrachTran(upr, this, okres);
			if (modal == true)
				okno.ShowDialog(oknoRodzica);
			else
				okno.Show(oknoRodzica);
		}
		public FKRozrachTran Szukaj(IWin32Window oknoRodzica)
		{
			// Returns null on refusal, so callers must handle null.
			if (!upr.CzyUprawniony("FK", "SLOW", "ROZRTRAN")) { OknaDialogowe.BrakUprawnieniaDoFunkcji(); return null; }
			FrmFKRozrachTran okno = new FrmFKRozrachTran(upr, this, okres);
			return okno.Szukaj(oknoRodzica);
		}
		internal FKRozrachTran Dodaj(IWin32Window oknoRodzica)
		{
			FrmFKRozrachTranDM okno = new FrmFKRozrachTranDM(upr, this, okres);
			return okno.Dodaj(oknoRodzica);
		}
		internal FKRozrachTran Modyfikuj(FKRozrachTran ent, IWin32Window oknoRodzica)
		{
			FrmFKRozrachTranDM okno = new FrmFKRozrachTranDM(upr, this, okres);
			return okno.Modyfikuj(ent, oknoRodzica);
		}
		internal void DodajInt(FKRozrachTran ent)
		{
			ent.Dopisz();
		}
		internal void ModyfikujInt(FKRozrachTran ent)
		{
			ent.Modyfikuj();
		}
		internal void Usun(FKRozrachTran ent)
		{
			ent.Usun();
		}
		internal DSFKRozrachTran GetData(DSFKRozrachTran ds)
		{
			// Clearing first keeps rows from an earlier load out of the refreshed table.
			ds.FKRozrachTran.Clear();
			FKRozrachTran.DajWszystkoFrmFKRozrachTran(ds, okres);
			return ds;
		}
	}
}
