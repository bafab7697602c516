/*
 * Runs the dictionary of document number formats: every public entry point first checks the
 * FK/SLOW/FORNRDOK permission and only then builds the FrmFKFormatyNumDok list form. That form can
 * be shown modally, shown modelessly, or used in search mode to return the selected record. The
 * internal methods load the formats and document groups into a DSFKFormatyNumDok dataset and add,
 * modify or delete records through FrmFKFormatyNumDokDM or the entity's own methods. The grupaDok
 * field is set by the overloads that take a group and narrows both data loads to that one group.
 */
namespace Infra.NFK
{
	[Infra.Formy.InfraExecutable("Infra","Formaty numerów dokumentów")]
	public class CntrlFKFormatyNumDok
	{
		Infra.Bezpieczenstwo.Uprawnienia upr;
		Infra.XInfra.XOkresy okres;
		/// <summary>
		/// An empty string means no group filter. The overloads without a group never reset this
		/// field, so a group set earlier still applies to later calls on the same instance.
		/// </summary>
		string grupaDok = "";
		public CntrlFKFormatyNumDok(Infra.Bezpieczenstwo.Uprawnienia upr,Infra.XInfra.XOkresy okres)
		{
			this.upr=upr;
			this.okres=okres;
		}
		public static CntrlFKFormatyNumDok DajUchwyt(Infra.Bezpieczenstwo.Uprawnienia upr,Infra.XInfra.XOkresy okres)
		{
			return new CntrlFKFormatyNumDok(upr,okres);
		}

		[Infra.Formy.InfraExecutable("Infra","Formaty numerów dokumentów")]
		[Infra.Formy.InfraPerm("FK","SLOW","FORNRDOK")]
		public void PokazSlownik()
		{
			// The parameterless entry point, marked executable, opens the form modally with no
			// owner window.
			PokazSlownik(true, null);
		}
		public void PokazSlownik(bool modal,System.Windows.Forms.IWin32Window oknoRodzica)
		{
			// The permission is checked before the form is created. On denial a standard message
			// is shown and no form opens.
			if (!upr.CzyUprawniony("FK","SLOW","FORNRDOK"))
			{
				Infra.Standardy.OknaDialogowe.BrakUprawnieniaDoFunkcji();
				return;
			}
			FrmFKFormatyNumDok frm = new FrmFKFormatyNumDok(upr, this, okres);
			if (modal)
			{
				frm.ShowDialog(oknoRodzica);
			}
			else
			{
				frm.Show(oknoRodzica);
			}
			return;
		}
		public void PokazSlownik(string grupaDok, System.Windows.Forms.IWin32Window oknoRodzica)
		{
			PokazSlownik(grupaDok, true, oknoRodzica);
		}
		public void PokazSlownik(string grupaDok, bool modal,System.Windows.Forms.IWin32Window oknoRodzica)
		{
			if (!upr.CzyUprawniony("FK","SLOW","FORNRDOK"))
			{
				Infra.Standardy.OknaDialogowe.BrakUprawnieniaDoFunkcji();
				return;
			}
			// The group is stored before the form is created, so GetData and GetDataDM filter by
			// it.
			this.grupaDok = grupaDok;
			FrmFKFormatyNumDok frm = new FrmFKFormatyNumDok(upr, this, okres);
			if (modal)
			{
				frm.ShowDialog(oknoRodzica);
			}
			else
			{
				frm.Show(oknoRodzica);
			}
			return;
		}

		public FKFormatyNumDok Szukaj(System.Windows.Forms.IWin32Window oknoRodzica)
		{
			if (!upr.CzyUprawniony("FK","SLOW","FORNRDOK"))
			{
				Infra.Standardy.OknaDialogowe.BrakUprawnieniaDoFunkcji();
				// Callers get null when permission is denied.
				return null;
			}
			FrmFKFormatyNumDok frm = new FrmFKFormatyNumDok(upr, this, okres);
			return frm.Szukaj(oknoRodzica);
		}
		public FKFormatyNumDok Szukaj(string grupaDok, System.Windows.Forms.IWin32Window oknoRodzica)
		{
			if (!upr.CzyUprawniony("FK","SLOW","FORNRDOK"))
			{
				Infra.Standardy.OknaDialogowe.BrakUprawnieniaDoFunkcji();
				return null;
			}
			this.grupaDok = grupaDok;
			FrmFKFormatyNumDok frm = new FrmFKFormatyNumDok(upr, this, okres);
			return frm.Szukaj(oknoRodzica);
		}

		internal FKFormatyNumDok Dodaj(System.Windows.Forms.IWin32Window oknoRodzica)
		{
			FrmFKFormatyNumDokDM dm = new FrmFKFormatyNumDokDM(upr, this, okres);
			return dm.Dodaj(oknoRodzica);
		}
		internal FKFormatyNumDok Modyfikuj(FKFormatyNumDok ent, System.Windows.Forms.IWin32Window oknoRodzica)
		{
			FrmFKFormatyNumDokDM dm = new FrmFKFormatyNumDokDM(upr, this, okres);
			return dm.Modyfikuj(ent, oknoRodzica);
		}
		/// <summary>
		/// These three persist directly through the entity's own methods and open no UI.
		/// </summary>
		internal void DodajInt(FKFormatyNumDok ent)
		{
			ent.Dopisz();
		}
		internal void ModyfikujInt(FKFormatyNumDok ent)
		{
			ent.Modyfikuj();
		}
		internal void Usun(FKFormatyNumDok ent)
		{
			ent.Usun();
		}

		internal DSFKFormatyNumDok GetData(DSFKFormatyNumDok ds)
		{
		    // Clearing first stops repeated loads into the same dataset from piling up rows.
		    ds.FKFormatyNumDok.Clear();
		    if (grupaDok == "")
		    {
                FKFormatyNumDok.DajWszystkoFrmFKFormatyNumDok(ds, okres);
		    }
		    else
		    {
                FKFormatyNumDok.DajWszystkoFrmFKFormatyNumDokGrupaDok(ds, grupaDok, okres);
		    }
		    return ds;
		}
		internal DSFKFormatyNumDok GetDataDM(DSFKFormatyNumDok ds)
		{
		    // Fills the FKGrupyDok table rather than the formats, and is keyed by okres.okresO. It
		    // follows the same rule for an empty group as GetData.
		    ds.FKGrupyDok.Clear();
			if (grupaDok == "")
			{
				FKGrupyDok.DajWszystkoOkresO(ds,okres.okresO);
			}
			else
			{
				FKGrupyDok.DajWszystkoOkresOGrupaDok(ds,okres.okresO, grupaDok);
			}
			return ds;
		}
	}
}
