/*
 * Opens a modal window for one FAFaktNag invoice header, showing the payer, editable dates, place,
 * payment method code and extra text, and the invoice positions. On Zapisz the form writes the
 * edited values back into the same header object and calls its Modyfikuj. The controller's
 * Modyfikuj returns that header only when the dialog closed with OK, which only a successful save
 * produces. In preview mode the save button is hidden, so the result is always null. Positions
 * load when the form is first shown, not when it is built.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;

namespace Faktura
{
    /// <summary>
    /// Wystawianie faktur: okno faktury sprzedaży (nagłówek z kontrahentem i pozycje); zmiana dat, miejsca i sposobu zapłaty,
    /// tekstu dodatkowego faktury
    /// </summary>
    public class CntrlWystawianieFaktur
    {
        Uprawnienia upr;
        XOkresy okres;

        public CntrlWystawianieFaktur(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>Okno faktury; tylkoPodglad: bez zapisu; zwraca fakturę po zapisie albo null</summary>
        public FAFaktNag Modyfikuj(bool tylkoPodglad, FAFaktNag fNag, IWin32Window oknoRodzica)
        {
            // The dialog edits fNag in place, so the returned object is the same instance that was
            // passed in.
            using (FrmWystawianieFaktur frm = new FrmWystawianieFaktur(fNag, tylkoPodglad))
                return frm.ShowDialog(oknoRodzica) == DialogResult.OK ? fNag : null;
        }
    }

    /// <summary>Okno faktury sprzedaży: dane nagłówka (daty, miejsce, zapłata, tekst dodatkowy do zmiany), płatnik i pozycje</summary>
    internal class FrmWystawianieFaktur : Form
    {
        readonly FAFaktNag fNag;
        readonly DateTimePicker dtpWystawienia = new DateTimePicker { Name = "dtpWystawienia", Format = DateTimePickerFormat.Short, Width = 110 };
        readonly DateTimePicker dtpSprzedazy = new DateTimePicker { Name = "dtpSprzedazy", Format = DateTimePickerFormat.Short, Width = 110 };
        readonly DateTimePicker dtpTermin = new DateTimePicker { Name = "dtpTermin", Format = DateTimePickerFormat.Short, Width = 110 };
        readonly TextBox txtMiejsce = new TextBox { Name = "txtMiejsce", Width = 200 };
        readonly TextBox txtSposobZaplaty = new TextBox { Name = "txtSposobZaplaty", Width = 60 };
        readonly TextBox txtTekst = new TextBox { Name = "txtTekst", Width = 400 };
        readonly DataGridView gridPoz = new DataGridView { Name = "gridPoz", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };
        readonly Button btnZapisz = new Button { Name = "btnZapisz", Text = "Zapisz" };
        /// <summary>
        /// Its DialogResult of Cancel closes the modal form without a click handler, and as
        /// CancelButton it also answers Escape.
        /// </summary>
        readonly Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

        public FrmWystawianieFaktur(FAFaktNag fNag, bool tylkoPodglad)
        {
            this.fNag = fNag;
            Text = "Faktura " + fNag.DajNrFaktText();
            ClientSize = new Size(760, 480);
            StartPosition = FormStartPosition.CenterParent;
            TableLayoutPanel nag = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };
            // Each call adds a label and then a control to the two-column table, so one call fills
            // one row.
            void Wiersz(string etykieta, Control c) { nag.Controls.Add(new Label { Text = etykieta, AutoSize = true, Anchor = AnchorStyles.Left }); nag.Controls.Add(c); }
            Wiersz("Płatnik", new Label { Name = "lblPlatnik", AutoSize = true, Text = fNag.platnikSySlow + " " + fNag.platnikSyKth + " - " + fNag.platnikNaSkrKth });
            Wiersz("Data wystawienia", dtpWystawienia);
            Wiersz("Data sprzedaży", dtpSprzedazy);
            Wiersz("Termin zapłaty", dtpTermin);
            Wiersz("Miejsce wystawienia", txtMiejsce);
            Wiersz("Sposób zapłaty", txtSposobZaplaty);
            Wiersz("Tekst dodatkowy", txtTekst);
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            przyciski.Controls.AddRange(new Control[] { btnZamknij, btnZapisz });
            // The fill grid is added before the top and bottom panels; WinForms docks later-added
            // controls first, so the grid gets only the space left between them.
            Controls.Add(gridPoz);
            Controls.Add(nag);
            Controls.Add(przyciski);
            CancelButton = btnZamknij;
            // When a header date is null the picker keeps its default (the current date), and a
            // save then writes that date.
            if (fNag.dataWystawienia.HasValue) dtpWystawienia.Value = fNag.dataWystawienia.Value;
            if (fNag.dataSprzedazy.HasValue) dtpSprzedazy.Value = fNag.dataSprzedazy.Value;
            if (fNag.terminZaplaty.HasValue) dtpTermin.Value = fNag.terminZaplaty.Value;
            txtMiejsce.Text = fNag.miejsceWystawienia;
            txtSposobZaplaty.Text = fNag.sposobZaplaty;
            txtTekst.Text = fNag.tekstDodatkowy;
            // In preview mode only saving is blocked; the Close button and Escape still work.
            btnZapisz.Visible = !tylkoPodglad;
            btnZapisz.Click += BtnZapisz_Click;
            // Loading in the Load handler lets errors be shown over the opened window. A null
            // number, year or month makes .Value throw, which is caught here and leaves the grid
            // empty.
            Load += (s, e) =>
            {
                try
                {
                    gridPoz.DataSource = FAFaktPoz.DajPozycjeFaktury(fNag.rejestrFaktur, fNag.nrFaktury.Value, fNag.rokSprzedazy.Value, fNag.miesiacSprzedazy.Value, new DataSet()).Tables["FAFaktPoz"];
                }
                catch (Exception ex)
                {
                    OknaDialogowe.PobranieDanychNiePowiodloSie(this, ex);
                }
            };
        }

        void BtnZapisz_Click(object sender, EventArgs e)
        {
            // The code is looked up trimmed; an unknown code stops the save before any header
            // field is changed.
            XSposobyZaplaty sz = XSposobyZaplaty.DajObiekt(txtSposobZaplaty.Text.Trim());
            if (sz == null)
            {
                OknaDialogowe.AsteriskSzablon("Brak sposobu zapłaty '" + txtSposobZaplaty.Text + "'", "Uwaga!");
                return;
            }
            // Date drops the time part the pickers carry.
            fNag.dataWystawienia = dtpWystawienia.Value.Date;
            fNag.dataSprzedazy = dtpSprzedazy.Value.Date;
            fNag.terminZaplaty = dtpTermin.Value.Date;
            fNag.miejsceWystawienia = txtMiejsce.Text;
            fNag.sposobZaplaty = sz.symbolZaplaty;
            fNag.nazwaSposobuZaplaty = sz.nazwa;
            // czyTermin true gives "T"; false or null gives "G".
            fNag.typZaplaty = sz.czyTermin == true ? "T" : "G";
            fNag.tekstDodatkowy = txtTekst.Text;
            try
            {
                fNag.Modyfikuj();
            }
            catch (Exception ex)
            {
                // On failure DialogResult is not set, so the window stays open with the user's
                // edits.
                OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                return;
            }
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }
    }
}
