/*
 * Controller for rent component groups, built from a permission set and a period that it passes on
 * to every form it opens. It opens the group dictionary, the add and edit form and the component
 * assignment form, handing itself to each one. DajDane refills a typed dataset with every group.
 * DajSkladniki lists the components of one group row, choosing its query by group type F, K or Z.
 * DajPrzydzieloneSkladniki fills a checked list for the group in czGrupySkladnikow, so that field
 * must be set before it is called.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Kontroler grup składników czynszu (do faktur, kosztów i zawiadomień)
    /// </summary>
    [InfraExecutable("CZM", "Czynsze")]
    [DbVersion(2, 80)]
    public class CntrlCZGrupySkladnikow
    {
        /// <summary>
        /// Group read by DajPrzydzieloneSkladniki; it must be non-null, and its typGrupy is read
        /// through Value.
        /// </summary>
        public CZGrupySkladnikow czGrupySkladnikow;
        private XOkresy okres;
        private Uprawnienia upr;
        /// <summary>
        /// Only the three-argument PokazSlownik sets these two fields; the parameterless overload
        /// leaves them as they are, which is empty unless set earlier.
        /// </summary>
        public String typGrupy = ""; 
        public String grupaSkladnikow = ""; 

        public CntrlCZGrupySkladnikow(Uprawnienia pUpr, XOkresy okres)
        {
            upr = pUpr;
            this.okres = okres;
        }

        /// <summary>
        /// Zwraca uchwyt do kontrolera grup
        /// </summary>
        public static CntrlCZGrupySkladnikow DajUchwyt(Uprawnienia pUpr, XOkresy okres)
        {
            return new CntrlCZGrupySkladnikow(pUpr, okres);
        }        

        /// <summary>
        /// Uruchamia okno słownika grup
        /// </summary>
        [InfraExecutable("CZM", "Czynsze: Grupy skladników")]
        [InfraPerm("CZYNSZE", "SLOWNIKI", "WIDOK")]
        public void PokazSlownik()
        {
            // Without the dictionary view permission no form opens, and the missing-permission
            // dialog is shown instead.
            if (this.upr.CzyUprawniony("CZYNSZE", "SLOWNIKI", "WIDOK"))
            {
                FrmCZGrupySkladnikow frmCZGrupySkladnikow = new FrmCZGrupySkladnikow(upr, this, okres);
                frmCZGrupySkladnikow.ShowDialog();
                return;
            }
            OknaDialogowe.BrakUprawnieniaDoFunkcji();
        }

        /// <summary>
        /// Overload that preselects a group type and group code and shows the dictionary modally
        /// over the given parent window.
        /// </summary>
        public void PokazSlownik(String pTypGrupy, String pGrupaSkladnikow, IWin32Window oknoRodzica)
        {
            if (this.upr.CzyUprawniony("CZYNSZE", "SLOWNIKI", "WIDOK"))
            {
                // The fields are stored before the form is built, because the form receives this
                // controller.
                typGrupy = pTypGrupy;
                grupaSkladnikow = pGrupaSkladnikow;
                FrmCZGrupySkladnikow frmCZGrupySkladnikow = new FrmCZGrupySkladnikow(upr, this, okres);
                frmCZGrupySkladnikow.ShowDialog(oknoRodzica);
                return;
            }
            OknaDialogowe.BrakUprawnieniaDoFunkcji();
        }

        /// <summary>
        /// Dodanie nowej grupy
        /// </summary>
        public CZGrupySkladnikow Dodaj(IWin32Window oknoRodzica)
        {
            // Each call builds a new data form and returns whatever the form's Dodaj returns.
            FrmCZGrupySkladnikowDM frmCZGrupySkladnikowDM = new FrmCZGrupySkladnikowDM(upr, this, okres);
            return frmCZGrupySkladnikowDM.Dodaj(oknoRodzica);
        }

        /// <summary>
        /// Modyfkacja istniejącej grupy
        /// </summary>
        public CZGrupySkladnikow Modyfikuj(CZGrupySkladnikow ent, IWin32Window oknoRodzica)
        {
            FrmCZGrupySkladnikowDM frmCZGrupySkladnikowDM = new FrmCZGrupySkladnikowDM(upr, this, okres);
            return frmCZGrupySkladnikowDM.Modyfikuj(ent, oknoRodzica);
        }
        public void Skladniki(IWin32Window oknoRodzica)
        {
            FrmCZGrupySkladnikowSkladniki frmCZGrupySkladnikow = new FrmCZGrupySkladnikowSkladniki(upr, this, okres);
            frmCZGrupySkladnikow.ShowDialog(oknoRodzica);
        }

        /// <summary>
        /// Pobiera wszystkie grupy
        /// </summary>
        public DSCZGrupySkladnikow DajDane(DSCZGrupySkladnikow ds)
        {
            // The dataset is cleared first so repeated calls do not add rows to old ones; the
            // caller's own instance is filled and returned.
            ds.Clear();
            CZGrupySkladnikow.DajWszystko(ds);
            return ds;
        }

        //ciągi stworzone z przydzielonych składników
        //typ grupy - z jakich składników ciągi tworzyć
        public System.Collections.ArrayList DajSkladniki(DSCZGrupySkladnikow.CZGrupySkladnikowRow pGrupa)
        {
            System.Collections.ArrayList skladniki = new System.Collections.ArrayList();
            DataSet ds = new DataSet();

            // F, K and Z pick the invoice, cost and notice queries for the group code.
            if (pGrupa.TypGrupy=="F")
            {
                ds = CZSkladniki.DajWszystkoGrupaFakt(pGrupa.GrupaSkladnikow, ds);
            }
            else if(pGrupa.TypGrupy=="K")
            {
                ds = CZSkladniki.DajWszystkoGrupaKoszt(pGrupa.GrupaSkladnikow, ds);
            }
            else if (pGrupa.TypGrupy == "Z")
            {
                ds = CZSkladniki.DajWszystkoGrupaZawiad(pGrupa.GrupaSkladnikow, ds);
            }
            else
            {
                // Any other group type gives null rather than an empty list, so callers must check
                // for it.
                return null;
            }
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                CZSkladniki ent = CZSkladniki.DataRow2CZSkladniki(row);
                // Entries are code, a space and name, e.g. code "CW" and name "Woda" give "CW
                // Woda".
                skladniki.Add(ent.kodSkladnika + " " + ent.nazwaSkladnika);
            }
            return skladniki;   
        }

        //wszystkie składniki zaznaczone odpowiednio
        //według typu bieżącej grupy (fakt, koszt, zawiad)
        public CheckedListBox DajPrzydzieloneSkladniki(CheckedListBox clb)
        {
            // The list is rebuilt in two passes over all components, so components already in the
            // current group come first, checked, and components with no group of this type follow,
            // unchecked.
            clb.Items.Clear();
            DataSet ds = new DataSet();
            CZSkladniki.DajWszystko(ds);
            
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                CZSkladniki ent = CZSkladniki.DataRow2CZSkladniki(row);
                
                if (this.czGrupySkladnikow.typGrupy.Value == 'F')
                {
                    if (ent.grupaOplatDoFaktury == this.czGrupySkladnikow.grupaSkladnikow)
                    {
                        // PadRight(3) widens short codes to three characters, e.g. "CW" gives "CW
                        // - Woda".
                        clb.Items.Add(ent.kodSkladnika.PadRight(3) + " - " + ent.nazwaSkladnika, true);
                    }
                }
                else if (this.czGrupySkladnikow.typGrupy.Value == 'K')
                {
                    if (ent.grupaOplatDoKosztow == this.czGrupySkladnikow.grupaSkladnikow)
                    {
                        clb.Items.Add(ent.kodSkladnika.PadRight(3) + " - " + ent.nazwaSkladnika, true);
                    }
                }
                else if (this.czGrupySkladnikow.typGrupy.Value == 'Z')
                {
                    if (ent.grupaOplatDoZawiad == this.czGrupySkladnikow.grupaSkladnikow)
                    {
                        clb.Items.Add(ent.kodSkladnika.PadRight(3) + " - " + ent.nazwaSkladnika, true);
                    }
                }

            }
            // Second pass, with the same type branches as the first, over components that still
            // lack a group.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                CZSkladniki ent = CZSkladniki.DataRow2CZSkladniki(row);

                if (this.czGrupySkladnikow.typGrupy.Value == 'F')
                {
                    // Null, empty or whitespace-only group fields all count as unassigned.
                    // Components assigned to another group match neither pass and are left out. A
                    // group type outside F, K and Z adds no items at all.
                    if (string.IsNullOrWhiteSpace(ent.grupaOplatDoFaktury))
                    {
                        clb.Items.Add(ent.kodSkladnika.PadRight(3) + " - " + ent.nazwaSkladnika, false);
                    }
                }
                else if (this.czGrupySkladnikow.typGrupy.Value == 'K')
                {
                    if (string.IsNullOrWhiteSpace(ent.grupaOplatDoKosztow))
                    {
                        clb.Items.Add(ent.kodSkladnika.PadRight(3) + " - " + ent.nazwaSkladnika, false);
                    }
                }
                else if (this.czGrupySkladnikow.typGrupy.Value == 'Z')
                {
                    if (string.IsNullOrWhiteSpace(ent.grupaOplatDoZawiad))
                    {
                        clb.Items.Add(ent.kodSkladnika.PadRight(3) + " - " + ent.nazwaSkladnika, false);
                    }
                }
            }
            // The same list box that was passed in is returned, now filled.
            return clb;
        }
    }
}
