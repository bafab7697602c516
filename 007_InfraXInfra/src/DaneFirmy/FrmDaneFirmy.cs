/*
 * Edits company data for a period. The main window lists the podmioty of the słownik and, below
 * them, the correspondence addresses of the selected one. It opens editor forms for a podmiot, an
 * address, the metryczka and the logo, and every change goes through CntrlDaneFirmy. The rules
 * kept here: the only podmiot may neither stop being active nor be deleted while active, and an
 * address needs a town. In search mode a row can be chosen, and it is handed to the controller.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;

namespace Infra.XInfra.DaneFirmy
{
    /// <summary>
    /// Dane firmy: podmioty słownika XFC okresu (aktywny to firma programu) z ich adresami korespondencyjnymi;
    /// dopisanie, zmiana, usunięcie podmiotu i adresu, metryczka, logo; w trybie szukania wybór podmiotu
    /// </summary>
    public class FrmDaneFirmy : FrmSlownikBaza
    {
        readonly CntrlDaneFirmy cntrl;
        readonly DSDaneFirmy ds = new DSDaneFirmy();
        internal readonly DataGridView gridAdresy = new DataGridView
        {
            Name = "gridAdresy", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
        };

        public FrmDaneFirmy(CntrlDaneFirmy cntrl, Uprawnienia upr, bool szukaj, XOkresy okres) : base("Dane firmy")
        {
            this.cntrl = cntrl;
            ClientSize = new Size(760, 520);
            GroupBox adresy = new GroupBox { Text = "Adresy korespondencyjne", Dock = DockStyle.Bottom, Height = 190 };
            FlowLayoutPanel przyciskiAdresow = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            // With right-to-left flow the first button, Domyślny, is at the right and Dodaj adres
            // at the left. Deleting an address asks for confirmation first; a No answer still
            // leads to the refresh in Przycisk.
            przyciskiAdresow.Controls.AddRange(new Control[]
            {
                Przycisk("btnAdresDomyslny", "Domyślny", () => cntrl.UstawDomyslny(Adres())),
                Przycisk("btnAdresUsun", "Usuń adres", () => { if (OknaDialogowe.Usunac(this) == DialogResult.Yes) cntrl.UsunAdres(Adres()); }),
                Przycisk("btnAdresZmien", "Zmień adres", () => cntrl.ModyfikujAdres(Adres(), Firma(), this)),
                Przycisk("btnAdresDodaj", "Dodaj adres", () => cntrl.DopiszAdres(Firma(), this))
            });
            adresy.Controls.Add(gridAdresy);
            adresy.Controls.Add(przyciskiAdresow);
            Controls.Add(adresy);
            // Bringing the podmiot grid to the front makes it docked last, so it fills the space
            // left above the bottom address panel.
            grid.BringToFront();
            grid.SelectionChanged += (s, e) => PokazAdresy();
            // With no address selected, nrKol 0 is passed, and the metryczka then shows only the
            // podmiot and logo lines.
            DodajPrzycisk("btnMetryczka", "Metryczka", () => { if (Biezacy != null) cntrl.Metryczka(Firma().syPodm, AdresBiezacy()?.nrKol ?? 0, this); });
            DodajPrzycisk("btnLogo", "Logo", ZapiszLogo);
            if (szukaj)
            {
                btnWybierz.Visible = true;
                AcceptButton = btnWybierz;
            }
        }

        Button Przycisk(string nazwa, string tekst, Action akcja)
        {
            Button b = new Button { Name = nazwa, Text = tekst, AutoSize = true };
            b.Click += (s, e) =>
            {
                // With no podmiot selected, every address button does nothing. All buttons except
                // Dodaj adres also need a selected address, since they act on it. Returning here
                // also skips the refresh.
                if (Biezacy == null || (nazwa != "btnAdresDodaj" && AdresBiezacy() == null)) return;
                // An error from the controller is shown in a dialog instead of ending the handler,
                // and the grids are refreshed either way.
                try { akcja(); } catch (Exception ex) { OknaDialogowe.ErrorSzablon(this, ex); }
                Odswiez();
            };
            return b;
        }

        XFirmaCechy Firma() => XFirmaCechy.DataRow2XFirmaCechy(Biezacy);

        XFirmaCechyKoresp AdresBiezacy()
        {
            // Takes the data row behind the address grid's current row. It gives null when nothing
            // is selected or the item is not a DataRowView.
            DataRow r = (gridAdresy.CurrentRow?.DataBoundItem as DataRowView)?.Row;
            return r == null ? null : XFirmaCechyKoresp.DataRow2XFirmaCechyKoresp(r);
        }

        XFirmaCechyKoresp Adres() => AdresBiezacy();

        /// <summary>
        /// Shows only the addresses whose SySlow and SyPodm equal the selected podmiot. With no
        /// podmiot selected, the filter "1 = 0" shows nothing.
        /// </summary>
        void PokazAdresy()
        {
            DataRow r = Biezacy;
            DataView v = new DataView(ds.XFirmaCechyKoresp);
            // Single quotes in the symbols are doubled so they stay inside the string literal of
            // the filter expression; e.g. a symbol O'K becomes 'O''K'.
            v.RowFilter = r == null ? "1 = 0" : "SySlow = '" + r["SySlow"].ToString().Replace("'", "''") + "' and SyPodm = '" + r["SyPodm"].ToString().Replace("'", "''") + "'";
            gridAdresy.DataSource = v;
        }

        protected override DataTable Wczytaj()
        {
            // Refiltering right after GetData keeps the address grid in step with the reloaded
            // data before the podmiot table is handed back.
            cntrl.GetData(ds);
            PokazAdresy();
            return ds.XFirmaCechy;
        }

        protected override object Dodaj() => cntrl.Dopisz(ds, this);
        protected override object Zmien(DataRow wiersz) => cntrl.Modyfikuj(ds, XFirmaCechy.DataRow2XFirmaCechy(wiersz), this);

        protected override void Usun(DataRow wiersz)
        {
            XFirmaCechy ent = XFirmaCechy.DataRow2XFirmaCechy(wiersz);
            // Deleting the active podmiot is refused when the słownik has no other podmiot.
            // Otherwise the other podmiot found here is passed to the controller together with the
            // deleted one.
            XFirmaCechy nowy = FrmDaneFirmyCechyOgolneDM.InnyPodmiot(ds, ent);
            if (ent.aktywny == true && nowy == null) throw new InvalidOperationException("Nie można usunąć jedynego podmiotu firmy");
            cntrl.Usun(ent, nowy);
        }

        protected override object Obiekt(DataRow wiersz)
        {
            XFirmaCechy ent = XFirmaCechy.DataRow2XFirmaCechy(wiersz);
            cntrl.UstawZnaleziony(ent);
            return ent;
        }

        void ZapiszLogo()
        {
            if (Biezacy == null) return;
            // Only the chosen file path and the podmiot symbol are passed on; cancelling the
            // dialog changes nothing.
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "Obrazy|*.png;*.jpg;*.jpeg;*.bmp;*.gif|Wszystkie pliki|*.*" })
                if (dlg.ShowDialog(this) == DialogResult.OK) cntrl.ZapiszLogo(dlg.FileName, Firma().syPodm);
        }
    }

    /// <summary>Dopisanie i zmiana danych podmiotu firmy (cechy ogólne)</summary>
    public class FrmDaneFirmyCechyOgolneDM : FrmEdycjaBaza
    {
        readonly CntrlDaneFirmy cntrl;
        readonly DSDaneFirmy ds;
        readonly XOkresy okres;
        XFirmaCechy modyfikowany;

        public FrmDaneFirmyCechyOgolneDM(Uprawnienia upr, CntrlDaneFirmy cntrl, DSDaneFirmy ds, XOkresy okres) : base("Dane firmy")
        {
            this.cntrl = cntrl;
            this.ds = ds;
            this.okres = okres;
            ClientSize = new Size(520, 560);
            DodajPole("Symbol podmiotu", "syPodm", true);
            DodajPole("Aktywny", "aktywny");
            DodajPole("Nazwa skrócona", "naSkrFirmy");
            DodajPole("Nazwa (1)", "naFirmy1");
            DodajPole("Nazwa (2)", "naFirmy2");
            DodajPole("Nazwa (3) / imię", "naFirmy3");
            DodajPole("Nazwa (4) / nazwisko", "naFirmy4");
            DodajPole("NIP", "nIP");
            DodajPole("NIP UE", "nIPUE");
            DodajPole("REGON", "regon");
            DodajPole("PESEL", "pESEL");
            DodajPole("Forma prawna", "syFormyPraw");
            DodajPole("Data rozpoczęcia działalności", "dataRozpDzial");
            DodajPole("Urząd skarbowy (numer)", "opisFirmy2");
            DodajPole("Ulica", "ulica");
            DodajPole("Nr domu", "nrDomu");
            DodajPole("Nr lokalu", "nrLokalu");
            DodajPole("Kod pocztowy", "kodPoczt");
            DodajPole("Miejscowość (numer)", "idMiejscowosc");
        }

        /// <summary>Inny podmiot słownika niż podany (przejmuje aktywność) albo null</summary>
        internal static XFirmaCechy InnyPodmiot(DSDaneFirmy ds, XFirmaCechy ent)
        {
            // Looks only at rows already loaded in the DataSet and returns the first one with the
            // same SySlow and a different SyPodm. With a single podmiot it gives null.
            DataRow r = ds.XFirmaCechy.Rows.Cast<DataRow>().FirstOrDefault(x => x["SySlow"].ToString() == ent.sySlow && x["SyPodm"].ToString() != ent.syPodm);
            return r == null ? null : XFirmaCechy.DataRow2XFirmaCechy(r);
        }

        public XFirmaCechy Dopisz(string sySlow, IWin32Window oknoRodzica)
        {
            // A new podmiot starts active only when the controller reports that it is the first in
            // its key.
            return (XFirmaCechy)Edytuj(new XFirmaCechy { okresO = okres.okresO, sySlow = sySlow, aktywny = cntrl.CzyPierwszyPodmiotWKluczu() }, true, oknoRodzica);
        }

        public XFirmaCechy Modyfikuj(XFirmaCechy ent, IWin32Window oknoRodzica)
        {
            // The stored state is read before editing, so Sprawdz and Zapisz can compare the
            // user's changes with whether the podmiot was active before.
            modyfikowany = cntrl.DajObiekt(ent.syPodm);
            return (XFirmaCechy)Edytuj(ent, false, oknoRodzica);
        }

        protected override string Sprawdz()
        {
            XFirmaCechy f = (XFirmaCechy)obiekt;
            // The checks run in this order, and the first one that fails gives the message; null
            // means the data may be saved.
            if (string.IsNullOrEmpty(f.syPodm)) return "Podaj symbol podmiotu";
            // Uniqueness of the symbol is checked only when adding.
            if (nowy && !cntrl.SprawdzSyPodm(f.syPodm)) return "Podmiot o symbolu " + f.syPodm + " już istnieje";
            if (string.IsNullOrEmpty(f.naSkrFirmy)) return "Podaj nazwę skróconą firmy";
            // Example: the słownik holds one podmiot, active in the database. Unticking Aktywny
            // gives this message. With a second podmiot present the change passes, and that
            // podmiot is handed to ModyfikujInt.
            if (!nowy && modyfikowany.aktywny == true && f.aktywny != true && InnyPodmiot(ds, f) == null)
                return "Jedyny podmiot firmy musi pozostać aktywny";
            return null;
        }

        protected override void Zapisz()
        {
            XFirmaCechy f = (XFirmaCechy)obiekt;
            // For a change, the controller gets the edited podmiot, its stored state, and another
            // podmiot of the słownik or null.
            if (nowy) cntrl.DopiszInt(f);
            else cntrl.ModyfikujInt(f, modyfikowany, InnyPodmiot(ds, f));
        }
    }

    /// <summary>Dopisanie i zmiana adresu korespondencyjnego podmiotu firmy</summary>
    public class FrmDaneFirmyAdresyKorespDM : FrmEdycjaBaza
    {
        readonly CntrlDaneFirmy cntrl;
        readonly XFirmaCechy firma;

        public FrmDaneFirmyAdresyKorespDM(Uprawnienia upr, CntrlDaneFirmy cntrl, XFirmaCechy firma, XOkresy okres) : base("Adres korespondencyjny " + firma.syPodm)
        {
            this.cntrl = cntrl;
            this.firma = firma;
            DodajPole("Adresat", "naAdresata");
            DodajPole("Ulica", "ulica");
            DodajPole("Nr domu", "nrDomu");
            DodajPole("Nr lokalu", "nrLokalu");
            DodajPole("Kod pocztowy", "kodPoczt");
            DodajPole("Miejscowość", "miejscowosc");
            DodajPole("Domyślny", "domyslny");
        }

        public XFirmaCechyKoresp Dopisz(IWin32Window oknoRodzica)
        {
            // A new address copies the podmiot's three-part key and starts with nrKol 0.
            return (XFirmaCechyKoresp)Edytuj(new XFirmaCechyKoresp { okresO = firma.okresO, sySlow = firma.sySlow, syPodm = firma.syPodm, nrKol = 0 }, true, oknoRodzica);
        }

        public XFirmaCechyKoresp Modyfikuj(XFirmaCechyKoresp koresp, IWin32Window oknoRodzica) => (XFirmaCechyKoresp)Edytuj(koresp, false, oknoRodzica);

        /// <summary>
        /// The town is the only required field.
        /// </summary>
        protected override string Sprawdz() => string.IsNullOrEmpty(((XFirmaCechyKoresp)obiekt).miejscowosc) ? "Podaj miejscowość" : null;

        protected override void Zapisz()
        {
            if (nowy) cntrl.DopiszAdresInt((XFirmaCechyKoresp)obiekt); else cntrl.ModyfikujAdresInt((XFirmaCechyKoresp)obiekt);
        }
    }

    /// <summary>Metryczka podmiotu firmy: kto i kiedy zmienił dane i adres, logo</summary>
    public class FrmDaneFirmyMetryczkaFirmy : Form
    {
        internal readonly TextBox txtMetryczka = new TextBox { Name = "txtMetryczka", Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
        internal readonly PictureBox picLogo = new PictureBox { Name = "picLogo", Dock = DockStyle.Right, Width = 160, SizeMode = PictureBoxSizeMode.Zoom };

        public FrmDaneFirmyMetryczkaFirmy(Uprawnienia upr, CntrlDaneFirmy cntrl, string syPodm, int nrKol, XOkresy okres)
        {
            Text = "Metryczka firmy " + syPodm;
            ClientSize = new Size(520, 220);
            StartPosition = FormStartPosition.CenterParent;
            // When the podmiot is not found, the null-conditional operators leave its parts of the
            // text empty instead of throwing.
            XFirmaCechy f = cntrl.DajObiekt(syPodm);
            string tekst = "Podmiot: " + f?.syPodm + " " + f?.naSkrFirmy + Environment.NewLine
                + "Zmienił: " + upr.DajOpisUzytkownika(f?.oper) + ", " + f?.dataCzas + Environment.NewLine;
            // An address line is added only for a positive number. It loads all addresses of the
            // period into a fresh DataSet and takes the first row with this SyPodm and NrKol.
            if (nrKol > 0)
            {
                DataRow r = XFirmaCechyKoresp.DajWszystkoDlaDFAdresyKoresp(new DSDaneFirmy(), okres.okresO).Tables["XFirmaCechyKoresp"].Rows
                    .Cast<DataRow>().FirstOrDefault(x => x["SyPodm"].ToString() == syPodm && Convert.ToInt32(x["NrKol"]) == nrKol);
                if (r != null) tekst += "Adres nr " + nrKol + " zmienił: " + upr.DajOpisUzytkownika(r["Oper"].ToString()) + ", " + r["DataCzas"] + Environment.NewLine;
            }
            XFirmaCechyLogo logo = cntrl.DajLogo(syPodm);
            if (logo?.logo != null)
            {
                tekst += "Logo: " + upr.DajOpisUzytkownika(logo.oper) + ", " + logo.dataCzas;
                // Bytes that are not a readable image raise ArgumentException. That is ignored, so
                // the text still appears without a picture.
                try { picLogo.Image = Image.FromStream(new MemoryStream(logo.logo)); } catch (ArgumentException) { }
            }
            txtMetryczka.Text = tekst;
            Button zamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            // The fill text box is added first, so the right-docked logo and bottom-docked button
            // take their space before it fills the rest.
            Controls.Add(txtMetryczka);
            Controls.Add(picLogo);
            Controls.Add(zamknij);
            CancelButton = zamknij;
        }
    }
}
