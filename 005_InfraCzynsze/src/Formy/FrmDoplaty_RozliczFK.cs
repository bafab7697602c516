/*
 * Collects the parameters for posting tenant subsidies to the FK ledger and checks them against
 * the accounting period before storing them in the controller. The fields start with today's year,
 * month and date and with the register, scheme and subsidy account already held in the controller,
 * so a repeated run starts from the previous choice. The Sprawdz lambda runs the checks in order
 * and stops at the first failure. Only when every check passes does it copy the values into the
 * controller and set vFKOK; FrmWyborDlaDotacji later reads those values for the month and the
 * document number.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.NFK;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Księgowanie dopłat do FK, krok 1: miesiąc naliczeń (rok, mc), rejestr dowodu, jego numer (dowodu jeszcze nie ma) i data
    /// (w okresie obrachunkowym), schemat dekretacji (jego strona MA to wzorzec kont lokatorów) i konto dotacji (strona WN).
    /// OK zapisuje je w kontrolerze i ustawia vFKOK.
    /// </summary>
    public class FrmDoplaty_RozliczFK : FrmCZWybor
    {
        internal FrmDoplaty_RozliczFK(Uprawnienia upr, CtrlCZDoplaty cntrl, XOkresy okres)
            : base("Księgowanie dopłat do FK")
        {
            DateTime dzis = DateTime.Today;
            TextBox txtRok = Pole("txtRok", "Rok naliczeń", dzis.Year.ToString(), 4);
            TextBox txtMc = Pole("txtMc", "Miesiąc naliczeń", dzis.Month.ToString(), 2);
            TextBox txtRejestr = Pole("txtRejestr", "Rejestr dowodu", cntrl.vRejestrFK ?? "", 40);
            TextBox txtNrDowodu = Pole("txtNrDowodu", "Nr dowodu", "", 60);
            DateTimePicker dtpDataDowodu = Data("dtpDataDowodu", "Data dowodu", dzis, false);
            TextBox txtSchemat = Pole("txtSchemat", "Schemat dekretacji", cntrl.vSchematFK ?? "", 20);
            TextBox txtKontoDotacji = Pole("txtKontoDotacji", "Konto dotacji (WN)", cntrl.vKontoDotacji ?? "", 100);
            Sprawdz = f =>
            {
                int rok, mc;
                // Year must be 1900–2999 and month 1–12; failing either ends the check with
                // nothing written to the controller.
                if (!Calkowita(txtRok, 1900, 2999, "rok", out rok) || !Calkowita(txtMc, 1, 12, "miesiąc", out mc))
                    return false;
                string rejestr = txtRejestr.Text.Trim(), nrDowodu = txtNrDowodu.Text.Trim(), schemat = txtSchemat.Text.Trim(), konto = txtKontoDotacji.Text.Trim();
                DateTime data = dtpDataDowodu.Value.Date;
                if (FKRejestry.DajObiekt(okres.okresO, rejestr) == null)
                    return Blad("Brak rejestru " + rejestr, txtRejestr);
                if (nrDowodu.Length == 0)
                    return Blad("Podaj numer dowodu", txtNrDowodu);
                if (data < okres.dataOd || data > okres.dataDo)
                    return Blad("Data dowodu poza okresem obrachunkowym", dtpDataDowodu);
                // The number is looked up within the year and month of the entered date, so the
                // same number used in another month does not count as a duplicate; this is why the
                // date is checked first.
                if (FKDowNag.DajObiekt(okres.okresO, data.Year, data.Month, nrDowodu) != null)
                    return Blad("Dowód " + nrDowodu + " już istnieje", txtNrDowodu);
                if (FKSchematyDef.DajObiekt(okres.okresO, schemat, 1, 1) == null)
                    return Blad("Brak schematu dekretacji " + schemat, txtSchemat);
                if (konto.Length == 0)
                    return Blad("Podaj konto dotacji", txtKontoDotacji);
                // Reached only after every check has passed; vFKOK is set last, once all the other
                // values are in place.
                cntrl.vRokFK = rok;
                cntrl.vMcFK = mc;
                cntrl.vRejestrFK = rejestr;
                cntrl.vNrDowFK = nrDowodu;
                cntrl.vDataDowoduFK = data;
                cntrl.vSchematFK = schemat;
                cntrl.vKontoDotacji = konto;
                cntrl.vFKOK = true;
                return true;
            };
        }
    }
}
