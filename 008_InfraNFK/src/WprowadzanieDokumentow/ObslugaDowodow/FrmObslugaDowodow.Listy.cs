/*
 * Builds and embeds the two document-list tabs of the document-handling window, one for the
 * operator's own documents and one for other operators' documents. The lists are created in the
 * constructor and embedded in the tabs on Load. Three public methods let other code switch to the
 * own tab, refresh it, or select a document in it.
 */
using System;
using System.Windows.Forms;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    /// <summary>Zakładki dowodów własnych i innych operatorów okna "FK Obsługa dowodów" (FrmFKDowOper)</summary>
    public partial class FrmObslugaDowodow
    {
        private FrmFKDowOper frmWlasne;
        private FrmFKDowOper frmInnych;

        /// <summary>
        /// Runs from the constructor, so both list forms exist before Load embeds them and before
        /// any of the public methods below can reach frmWlasne.
        /// </summary>
        partial void UtworzListyDowodow()
        {
            frmWlasne = new FrmFKDowOper(upr, cntrl, CntrlObslugaDowodow.Tryb.Wlasne, this, okres);
            frmInnych = new FrmFKDowOper(upr, cntrl, CntrlObslugaDowodow.Tryb.Innych, this, okres);
        }

        partial void OsadzListyDowodow()
        {
            Osadz(frmWlasne, tbpWlasne);
            Osadz(frmInnych, tbpInnych);
        }

        /// <summary>Przejście na zakładkę dowodów własnych operatora</summary>
        public void WybierzZakladkeWlasne()
        {
            tbcDowody.SelectedTab = tbpWlasne;
        }

        public void OdswiezDowodyWlasne()
        {
            // This touches only the own-documents list; the other operators' tab keeps its current
            // rows.
            frmWlasne.OdswiezDowody();
        }

        /// <summary>
        /// Forwards the document key (period, year, month, number) to the own list to select it;
        /// the tab itself is not switched.
        /// </summary>
        public void ZaznaczDowodWlasny(int okresO, int rok, int mies, string dowodNr)
        {
            frmWlasne.ZaznaczDowod(okresO, rok, mies, dowodNr);
        }

    }
}
