/*
 * Handles two user actions on a grid of document line items. Entering the control moves focus into
 * the grid and opens an editor on an editable cell. Clicking the first column of a data row
 * removes that row, asking for confirmation only when the row is among the positions that would be
 * saved. After removing a row, the after-delete handler is called directly so its follow-up work
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.Formy;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow {
    public partial class UcPozycjeZakupWalutaVatNaleznyINaliczony : UserControl {

        private void UcPozycjeZakupWalutaVatNaleznyINaliczony_Enter(object sender, System.EventArgs e) {
            if (!Narzedzia.DesignMode && automatycznaEdycjaPrzyFocus) {
                dgPozycje.Focus();
                dgPozycje.Select();
                // Editing starts only when no mouse button is held, so entering by a click leaves
                // the clicked cell to the mouse.
                if (Control.MouseButtons == MouseButtons.None) {
                    Column columnDoEdycji = dgPozycje.Cols.Cast<Column>().
                        FirstOrDefault(c => c.Visible && c.AllowEditing);

                    // With no items, editing opens on the first non-fixed row in the first visible
                    // editable column; for example, one fixed row gives row index 1.
                    if (dsZakupWaluta.FKDokPoz.Count == 0) {
                        if (columnDoEdycji != null) { dgPozycje.StartEditing(dgPozycje.Rows.Fixed, columnDoEdycji.Index); }
                    } else {
                        if (dgPozycje.Row < dgPozycje.Rows.Fixed) { dgPozycje.Row = dgPozycje.Rows.Fixed; }
                        if (columnDoEdycji != null &&
                            (dgPozycje.Col < dgPozycje.Cols.Fixed || !dgPozycje.Cols[dgPozycje.Col].Visible ||
                            !dgPozycje.Cols[dgPozycje.Col].AllowEditing)) {
                            dgPozycje.Col = columnDoEdycji.Index;
                        }
                    }

                    if (dgPozycje.CzyKomorkeMoznaEdytowac(dgPozycje.Row, dgPozycje.Col)) {
                        // BeginInvoke delays StartEditing until the Enter event has finished
                        // processing.
                        BeginInvoke(new Action(() => { dgPozycje.StartEditing(); }));
                    }
                }
            }
        }

        private void dgPozycje_Click(object sender, EventArgs e) {
            var hti = dgPozycje.HitTest();
            if (hti.Type == HitTestTypeEnum.Cell &&
                hti.Column == 0 && hti.Row >= dgPozycje.Rows.Fixed && hti.Row < dgPozycje.Rows.Count - 1) {
                object itemDanych = dgPozycje.Rows[hti.Row].DataSource;
                if (itemDanych != null) {
                    var usun = true;
                    var pozycja = (DSZakupWaluta.FKDokPozRow)((DataRowView)itemDanych).Row;
                    if (_DajPozycjePotencjalnieDoZapisu().Contains(pozycja)) {
                        var odp = MessageBox.Show("Czy usunąć pozycję?", @"Usuwanie pozycji", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (odp != DialogResult.Yes && odp != DialogResult.OK) {
                            usun = false;
                        }
                    }
                    if (usun) {
                        dgPozycje.Rows.Remove(hti.Row);
                        // The handler gets the index the row had before removal.
                        dgPozycje_AfterDeleteRow(dgPozycje, new RowColEventArgs(hti.Row, hti.Column));
                    }
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // components is null when the designer created no container.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
