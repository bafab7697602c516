/*
 * Edits a single document-group record in place of the window's fields, and uses Enabled as the
 * edit flag. Dopisz or Modyfikuj_lub_ZmienDate load the fields and switch the control on through
 * UstawEdycje. btnZapisz checks the input, copies the fields back into rekord and hands it to
 * Cntrl to insert or update. btnAnuluj instead restores the fields. Both switch the control off.
 * Init must run before editing, and Cntrl must be set before saving.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.ObceSystemy
{
    /// <summary>
    /// Edytor grupy pobieranych dokumentów w oknie FrmFKDokObceGrupyView: pokazuje wyswietlanyRekord,
    /// a na czas dopisywania lub zmiany jest włączony (Enabled); po zapisie lub rezygnacji wyłącza się,
    /// co okno odczytuje jako koniec edycji.
    /// </summary>
    public partial class UCXIDokObceGrupy : UserControl
    {
        private Uprawnienia upr;
        private XOkresy okres;
        private XIDokObceGrupy rekord;
        private bool czyNowy;
        private bool czyZmianaDaty;

        public CntrlObceSystemy Cntrl { get; set; }

        public XIDokObceGrupy wyswietlanyRekord
        {
            get { return rekord; }
            // While the control is enabled, the new record is stored but not shown, so changing
            // the selection in the window does not overwrite fields the user is still editing.
            set { rekord = value; if (!Enabled) Pokaz(value); }
        }

        public UCXIDokObceGrupy()
        {
            InitializeComponent();
            Enabled = false;
        }

        public void Init(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public void Dopisz(int okresO)
        {
            czyNowy = true;
            czyZmianaDaty = false;
            rekord = new XIDokObceGrupy();
            rekord.okresO = okresO;
            Pokaz(rekord);
            // A new group defaults to starting today.
            dtpOdDnia.Value = DateTime.Today;
            UstawEdycje();
        }

        public void Modyfikuj_lub_ZmienDate(bool zmianaDaty)
        {
            // Does nothing when no record is selected.
            if (rekord == null) return;
            czyNowy = false;
            czyZmianaDaty = zmianaDaty;
            Pokaz(rekord);
            UstawEdycje();
        }

        private void UstawEdycje()
        {
            // The group and subgroup codes are part of the key, so they are editable only for a
            // new record. The date can change for a new record or in date-change mode.
            txtGrupa.ReadOnly = txtPodgrupa.ReadOnly = !czyNowy;
            dtpOdDnia.Enabled = czyNowy || czyZmianaDaty;
            Enabled = true;
        }

        private void Pokaz(XIDokObceGrupy x)
        {
            x = x ?? new XIDokObceGrupy();
            txtGrupa.Text = x.grupaDokRodzSystemu.HasValue ? x.grupaDokRodzSystemu.ToString() : "";
            txtPodgrupa.Text = x.podgrupaNrSystemu.HasValue ? x.podgrupaNrSystemu.ToString() : "";
            // The date picker cannot be empty, so a record without odDnia leaves it showing its
            // previous value.
            if (x.odDnia.HasValue) dtpOdDnia.Value = x.odDnia.Value;
            txtNazwa.Text = x.nazwaGrupyDokumentow ?? "";
            txtOpis.Text = x.opis ?? "";
            txtSyDokumentuFK.Text = x.syDokumentuFK ?? "";
            txtSySlowKth.Text = x.sySlowKth ?? "";
            txtSyRejestru.Text = x.syRejestru ?? "";
            txtRdRejestruFK.Text = x.rdRejestruFK ?? "";
            txtFormatNrDowodu.Text = x.formatNrDowodu ?? "";
            txtPoziomDekretacji.Text = x.poziomDekretacji.HasValue ? x.poziomDekretacji.ToString() : "";
            chkWgPozycji.Checked = x.czyDekretacjaWgPozycji ?? false;
            chkDoJednegoDowodu.Checked = x.czyDoJednegoDowodu ?? false;
        }

        private static char? Znak(TextBox t)
        {
            // Returns the first non-blank character, or null for blank text. For example, " AB "
            // gives 'A', so longer input is cut to one character.
            return t.Text.Trim().Length > 0 ? t.Text.Trim()[0] : (char?)null;
        }

        private void btnZapisz_Click(object sender, EventArgs e)
        {
            if (Znak(txtGrupa) == null || Znak(txtPodgrupa) == null || txtNazwa.Text.Trim().Length == 0)
            {
                MessageBox.Show("Podaj rodzaj, numer systemu i nazwę grupy dokumentów.", "Grupa dokumentów");
                return;
            }
            XIDokObceGrupy x = rekord;
            DateTime odDnia = dtpOdDnia.Value.Date;
            // A date change to a different day saves a new row with that date through
            // DopiszXIDokObceGrupy. If the day is unchanged, the row is updated in place.
            bool nowyWiersz = czyNowy || (czyZmianaDaty && odDnia != x.odDnia);
            // Only a new row can collide with an existing group for the same period, group,
            // subgroup and day, so the check is skipped for plain updates.
            if (nowyWiersz && XIDokObceGrupy.DajObiekt(x.okresO.Value, Znak(txtGrupa).Value, Znak(txtPodgrupa).Value, odDnia) != null)
            {
                MessageBox.Show("Grupa dokumentów z tego dnia już istnieje.", "Grupa dokumentów");
                return;
            }
            // The fields are copied into rekord itself, so the shown record changes even before
            // Cntrl saves it.
            x.grupaDokRodzSystemu = Znak(txtGrupa);
            x.podgrupaNrSystemu = Znak(txtPodgrupa);
            x.nazwaGrupyDokumentow = txtNazwa.Text.Trim();
            x.opis = txtOpis.Text;
            x.syDokumentuFK = txtSyDokumentuFK.Text.Trim();
            x.sySlowKth = txtSySlowKth.Text.Trim();
            x.syRejestru = txtSyRejestru.Text.Trim();
            x.rdRejestruFK = txtRdRejestruFK.Text.Trim();
            x.formatNrDowodu = txtFormatNrDowodu.Text.Trim();
            x.poziomDekretacji = Znak(txtPoziomDekretacji);
            x.czyDekretacjaWgPozycji = chkWgPozycji.Checked;
            x.czyDoJednegoDowodu = chkDoJednegoDowodu.Checked;
            if (nowyWiersz)
            {
                x.odDnia = odDnia;
                Cntrl.DopiszXIDokObceGrupy(x);
            }
            else
            {
                Cntrl.ModyfikujXIDokObceGrupy(x);
            }
            // Switching off marks the end of editing for the window. It is skipped on every failed
            // check above, so the user stays in edit mode.
            Enabled = false;
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            // Switching off first lets Pokaz run with the edit finished. The fields then show
            // rekord again, and the typed changes are dropped.
            Enabled = false;
            Pokaz(rekord);
        }
    }
}
