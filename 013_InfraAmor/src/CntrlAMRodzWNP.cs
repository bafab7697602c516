/*
 * Serves as the controller for the AMRodzWNP dictionary: it checks the user's permission, opens
 * the list form FrmAMRodzWNP either modally or modelessly, and uses the same form in search mode
 * to return a chosen record. Both forms receive this controller, so they can call back into it.
 * Adding and editing go through the FrmAMRodzWNPDM dialog. Each of these methods returns the
 * entered object on OK and null otherwise.
 */
using System;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;
using Infra.Amor.WyborRoku;
using System.Windows.Forms;
using System.Data;

namespace Infra.Amor {
	[InfraExecutable( "NAM", "Słownik rodzajów WNP" )]
	public class CntrlAMRodzWNP {
		private Uprawnienia upr;
		private XOkresy okres;

		public CntrlAMRodzWNP(Uprawnienia upr, XOkresy okres) {
			this.upr = upr;
			this.okres = okres;
		}

		public static CntrlAMRodzWNP DajUchwyt(Uprawnienia upr, XOkresy okres) {
			return new CntrlAMRodzWNP(upr, okres);
		}

		[InfraExecutable( "NAM", "Słownik rodzajów WNP" )]
		[InfraPerm( "NAM", "SLOW", "RODZWNP" )]
		public void PokazSlownik() {
			// Opens modally with no parent window and no preselected object.
			PokazSlownik(true, null, null);
		}

		public void PokazSlownik(bool modal, IWin32Window oknoRodzica, AMRodzWNP obiekt = null) {
			if(!upr.CzyUprawniony("NAM", "SLOW", "RODZWNP")) {
				OknaDialogowe.BrakUprawnieniaDoFunkcji();
				return;
			}

			if(modal) {
				using(FrmAMRodzWNP frm = new FrmAMRodzWNP(this, upr, okres, obiekt)) {
					frm.ShowDialog(oknoRodzica);
				}
			} else {
				// Show returns at once, so the form is not wrapped in using here.
				FrmAMRodzWNP frm = new FrmAMRodzWNP(this, upr, okres, obiekt);
				frm.Show(oknoRodzica);
			}
		}

		public AMRodzWNP Szukaj(Form owner, AMRodzWNP obiekt = null) {
			using(FrmAMRodzWNP frm = new FrmAMRodzWNP(this, upr, okres, obiekt)) {
				// Switches the form into search mode before it is shown.
				frm.Szukaj();
				if(frm.ShowDialog(owner) == DialogResult.OK) {
					return frm.DaneWprowadzoneWybranyObiekt;
				} else {
					return null;
				}
			}
		}

		public void GetData(DataSet ds) {
			// The year comes from the static CntrlWyborRoku.Rok, not from the okres field.
			AMRodzWNP.DajWszystko(CntrlWyborRoku.Rok, ds);
		}

		public bool Usun(AMRodzWNP obiekt) {
			// Stamps the operator login and the current time on the object before deleting it.
			obiekt.oper = upr.Login;
			obiekt.dataCzas = DateTime.Now;
			return obiekt.Usun();
		}

		public AMRodzWNP Dopisz(Form owner) {
			// Passing null opens the dialog for a new record, whereas Modyfikuj passes the
			// existing object.
			using(FrmAMRodzWNPDM dialog = new FrmAMRodzWNPDM(upr, this, okres, null)) {
				if(dialog.ShowDialog(owner) == DialogResult.OK) {
					return dialog.DaneWprowadzoneObiekt;
				} else {
					return null;
				}
			}
		}

		public AMRodzWNP Modyfikuj(Form owner, AMRodzWNP modyfikowany) {
			using(FrmAMRodzWNPDM dialog = new FrmAMRodzWNPDM(upr, this, okres, modyfikowany)) {
				if(dialog.ShowDialog(owner) == DialogResult.OK) {
					return dialog.DaneWprowadzoneObiekt;
				} else {
					return null;
				}
			}
		}
	}
}
