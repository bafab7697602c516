/*
 * Gives users two menu actions for leave requests from the e-services server: importing them, and
 * opening a form to accept or reject them. Each action first checks a permission held in upr and,
 * if it is missing, shows only the no-permission dialog. The import asks for confirmation, runs
 * CntrlEInfra inside a progress dialog, then reports one outcome based on how that dialog closed.
 */
using System.Windows.Forms;

using Infra.Standardy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;
using Infra.KP.Import.EInfra.Logika;

namespace Infra.KP.Import.EInfra.Widok {
    [InfraExecutable("Infra", "E-Usługi")]
    [DbVersion(1, 65)]
    public class CntrlMenu {
        /// <summary>
        /// Permissions are checked before each action and also passed on to the import logic and to
        /// the acceptance form.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// This period is used only by the acceptance form; the import ignores it.
        /// </summary>
        private XOkresy okres;

        public CntrlMenu(Uprawnienia upr, XOkresy okres) {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlMenu DajUchwyt(Uprawnienia upr, XOkresy okres) {
            return new CntrlMenu(upr, okres);
        }

        [InfraExecutable("NKP", "Pobieranie wniosków urlopowych z serwera e-usługi")]
        [InfraPerm("EU", "NKP", "WYMIANA")]
        public void PokazRuchZatrudnieniaWMiesiacu() {
            // The check requires the POBIERZ action, which is narrower than the attribute's
            // permission triple.
            if(upr.CzyUprawniony("EU", "NKP", "WYMIANA", "POBIERZ")) {
                if(OknaDialogowe.QuestionSzablon("Wnioski wprowadzone przez e-usługę są sprwadzane. Błędne wnioski są odrzucone a pracownik otrzymuje e-mail z informacją o błędzie. Czy wykonać import wniosków?", "Import wniosków o urlop") == DialogResult.No) return;
                using(RaportPostepuDialog raport = new RaportPostepuDialog()) {
                    raport.InformacjaFormat = "Import wniosków o urlop - {0} (wykonano kroków: {1} z {2})";
                    raport.Text = "Import danych z serwera e-usługi";
                    raport.InformacjaPoczatkowa = "Import wniosków o urlop, proszę czekać...";
                    // Runs inside the progress dialog, and the reporter feeds the step counters
                    // shown through InformacjaFormat. It returns null because no result is read
                    // afterwards.
                    raport.Logika = delegate(Standardy.IRaportPostepu reporter) {
                        CntrlEInfra cntrl = new CntrlEInfra(upr);
                        cntrl.PobierzWnioskiUrlopowe(reporter);
                        return null;
                    };
                    raport.ShowDialog();

                    // Cancel and Abort get their own messages, with Abort shown alongside
                    // raport.Blad. Any other result counts as success.
                    if(raport.DialogResult == DialogResult.Cancel) {
                        MessageBox.Show("Import wniosków o urlop został anulowany");
                    } else if(raport.DialogResult == DialogResult.Abort) {
                        OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas importu wniosków o urlop", "Błąd", raport.Blad);
                    } else {
                        MessageBox.Show("Import wniosków o urlop zakończył się powodzeniem.", "Imoprt wniosków o urlop", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            } else OknaDialogowe.BrakUprawnieniaDoFunkcji();
        }

       [InfraExecutable("NKP", "Akceptacja lub odrzucenie wniosków urlopowych pobranych z serwera e-usługi")]
        [InfraPerm("HR", "SZEF", "WNIOSEK")]
        public void AkceptacjaWnioskowUrlopowych() {
            if(upr.CzyUprawniony("HR", "SZEF", "WNIOSEK", "AKCEPT")) {
                // The form is modal and is disposed once it closes.
                using(FrmAkceptacjaWnioskowUrlop frm = new FrmAkceptacjaWnioskowUrlop(upr, okres)) {
                    frm.ShowDialog();
                }
            } else OknaDialogowe.BrakUprawnieniaDoFunkcji();
        }
    }
}
