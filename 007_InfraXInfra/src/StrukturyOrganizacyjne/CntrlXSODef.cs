/*
 * Provides the dialogs for editing the segments of one organisational-structure model and for
 * viewing the modules that use a model. CntrlXSODef opens FrmXSODef as a modal window. That window
 * lists the model's segments from XSODef, deletes a selected one and adds new ones through
 * FrmXSODefDM. CntrlXSOUser reads XSOUser rows for a model and period and shows them in a
 * read-only chooser window. All data access goes through the static XSODef and XSOUser methods.
 */
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra
{
    /// <summary>Kontroler definicji (segmentów) modeli struktur organizacyjnych</summary>
    public class CntrlXSODef
    {
        readonly Uprawnienia upr;
        readonly XOkresy okres;

        public CntrlXSODef(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlXSODef DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlXSODef(upr, okres);
        }

        /// <summary>Okno segmentów modelu: dopisanie i usunięcie segmentu</summary>
        public void ModyfikujDefinicje(XSOWykaz wykaz, bool showInTaskbar, IWin32Window oknoRodzica)
        {
            // The using block disposes the form once the modal dialog closes. ShowInTaskbar is set
            // in the initializer so it takes effect before the window is shown.
            using (FrmXSODef frm = new FrmXSODef(wykaz) { ShowInTaskbar = showInTaskbar })
                frm.ShowDialog(oknoRodzica);
        }
    }

    /// <summary>Segmenty modelu struktury organizacyjnej w kolejności poziomów</summary>
    public class FrmXSODef : FrmSlownikBaza
    {
        readonly XSOWykaz wykaz;
        readonly DSXSOWykaz ds = new DSXSOWykaz();

        public FrmXSODef(XSOWykaz wykaz) : base("Definicja modelu " + wykaz.nrDef + " " + wykaz.nazwa)
        {
            this.wykaz = wykaz;
            // Segments can only be added or deleted here, so the change button is hidden.
            btnZmien.Visible = false;
        }

        protected override DataTable Wczytaj()
        {
            // The typed table is cleared before each refill so that repeated loads do not pile up
            // duplicate rows. The .Value reads below throw if the model has no number or period.
            ds.XSODef.Clear();
            XSODef.DajSegmentyModelu(wykaz.nrDef.Value, wykaz.okresO.Value, ds);
            return ds.XSODef;
        }

        /// <summary>
        /// The new segment gets only the model key (nrDef, okresO). Its level number lp is assigned
        /// later in XSODef.Dopisz.
        /// </summary>
        protected override object Dodaj() => new FrmXSODefDM().Dodaj(new XSODef { nrDef = wykaz.nrDef, okresO = wykaz.okresO }, this);
        protected override void Usun(DataRow wiersz) => XSODef.DataRow2XSODef(wiersz).Usun();
    }

    /// <summary>Dopisanie segmentu modelu: słownik segmentów struktury (kategoria S)</summary>
    public class FrmXSODefDM : FrmEdycjaBaza
    {
        public FrmXSODefDM() : base("Segment modelu")
        {
            // Only dictionaries of category 'S' are offered, shown by name and stored by symbol in
            // sySlow.
            DodajPoleWyboru("Słownik segmentu", "sySlow", XNagObEw.DajWszystko(new DataSet(), 'S').Tables["XNagObEw"], "SySlow", "NzSlow");
        }

        public XSODef Dodaj(XSODef seg, IWin32Window oknoRodzica) => (XSODef)Edytuj(seg, true, oknoRodzica);

        /// <summary>
        /// Returning a message blocks the save, and null accepts it. An empty or null dictionary
        /// symbol is rejected.
        /// </summary>
        protected override string Sprawdz() => string.IsNullOrEmpty(((XSODef)obiekt).sySlow) ? "Wybierz słownik segmentu" : null;

        protected override void Zapisz() => ((XSODef)obiekt).Dopisz();
    }

    /// <summary>Kontroler modułów używających modeli struktur organizacyjnych</summary>
    public class CntrlXSOUser
    {
        public CntrlXSOUser(Uprawnienia upr, XOkresy okres)
        {
        }

        public static CntrlXSOUser DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlXSOUser(upr, okres);
        }

        /// <summary>Okno z modułami, które używają modelu</summary>
        public void PokazModulyUzytkujace(int nrDef, int okresO, IWin32Window oknoNadrzedne)
        {
            // The chooser is given the XSOUser table from a fresh DataSet, so nothing is kept
            // between calls.
            DataTable dt = XSOUser.DajModulyModelu(nrDef, okresO, new DataSet()).Tables["XSOUser"];
            using (FrmWyborSySlow frm = new FrmWyborSySlow(dt) { Text = "Moduły używające modelu " + nrDef })
                frm.ShowDialog(oknoNadrzedne);
        }
    }
}
