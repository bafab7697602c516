/*
 * Opens modal record editors for the employment of one person: contract changes, absence limits
 * and staże of a chosen contract, plus the person's medical checks and health and safety courses.
 * The caller sets the person with WybierzOsoby or the contract with UstawWybranaUmowe. Osoba and
 * Umowa turn that state into the fixed key values that each editor is filtered by, and Pokaz
 * builds and shows the dialog. The contract data and the work-card controller are created on first
 * access and then kept.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.XInfra.XKP;
using Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.KP.Kadry.KPZATR
{
    /// <summary>
    /// Zatrudnienie wybranej osoby: zmiany umowy, limity absencji, badania, kursy BHP i staże, każde w oknie edycji
    /// zapisów osoby (umowy)
    /// </summary>
    public class CtrlKPZATR
    {
        private Uprawnienia upr;
        private XOkresy okres;
        private int[] wybraneOsoby = new int[0];
        private UmowaIdentyfikator umowa;
        private KPZATRDataSet zatrDataSet;
        private KPEKP.CtrlKPEKP refCtrlKPEKP;

        public CtrlKPZATR(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CtrlKPZATR DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CtrlKPZATR(upr, okres);
        }

        public Uprawnienia UprawnieniaOperatora
        {
            get { return upr; }
        }

        /// <summary>Osoba wybrana w oknie wyboru osób</summary>
        public WybranaOsobaXKOP WybranaOsoba { get; set; }

        /// <summary>Umowy osób (KPKUPiC), wczytane przy pierwszym użyciu</summary>
        public KPZATRDataSet ZATRDataSet
        {
            get
            {
                // Filled only on the first read; later reads return the same set without querying
                // again.
                if (zatrDataSet == null)
                {
                    zatrDataSet = new KPZATRDataSet();
                    Dziedzinowa.KPKUPiC.DajWszystko(zatrDataSet);
                }
                return zatrDataSet;
            }
        }

        /// <summary>
        /// Same instance as ZATRDataSet, so reading it also triggers the first load.
        /// </summary>
        public DataSet DataSetKontekstowej
        {
            get { return ZATRDataSet; }
        }

        /// <summary>Kontroler elektronicznej karty pracy w kontekście tego kontrolera, tworzony przy pierwszym użyciu</summary>
        public KPEKP.CtrlKPEKP RefCtrlKPEKP
        {
            get
            {
                // Created once per controller and given this controller as its context.
                if (refCtrlKPEKP == null)
                    refCtrlKPEKP = KPEKP.CtrlKPEKP.DajUchwytWKontekscie(this, okres);
                return refCtrlKPEKP;
            }
        }

        public void WybierzOsoby(int[] nrEwid)
        {
            wybraneOsoby = nrEwid ?? new int[0];
        }

        public void UstawWybranaUmowe(UmowaIdentyfikator umowa)
        {
            this.umowa = umowa;
        }

        /// <summary>
        /// A set contract takes priority, so its NrEwid is used even when other people are
        /// selected; without a contract, First needs a non-empty selection.
        /// </summary>
        private Dictionary<string, object> Osoba() => new Dictionary<string, object> { { "NrEwid", umowa != null ? umowa.NrEwid : wybraneOsoby.First() } };

        /// <summary>
        /// UstawWybranaUmowe must have set a contract first, because NrUmowy is read from it;
        /// TypUmowy is always the string "1" here.
        /// </summary>
        private Dictionary<string, object> Umowa()
        {
            Dictionary<string, object> d = Osoba();
            d.Add("TypUmowy", "1");
            d.Add("NrUmowy", umowa.NrUmowy);
            return d;
        }

        /// <summary>
        /// stale holds the key values fixed for the editor, kolumny the editable columns and klucz
        /// the primary key; the constructor takes them in the order kolumny, klucz, stale, which
        /// differs from this method's parameter order.
        /// </summary>
        private void Pokaz(IWin32Window okno, string tytul, string tabela, Dictionary<string, object> stale, string[] kolumny, string[] klucz)
        {
            using (FrmEdycjaZapisowOsoby frm = new FrmEdycjaZapisowOsoby(upr.DajDostepBd(), tytul, tabela, kolumny, klucz, stale))
                frm.ShowDialog(okno);
        }

        /// <summary>Zmiany (historia) wybranej umowy</summary>
        public void WywolanieKPZATR_UP(Form okno, bool nowaUmowa, bool modalnie, bool tylkoWybranaUmowa)
        {
            // The key ends with DataZmiany, so each change date is one row in the chosen
            // contract's history.
            Pokaz(okno, "Umowa " + umowa.NrUmowy + " - zmiany", "KPKHP", Umowa(),
                new[] { "DataZmiany", "TypZmiany", "DataUmowy", "KodUmowy", "Zaklad", "Komorka", "StanowPr", "SysWynagr", "MiejsceWypl", "MiejscePracy", "Kalendarz", "Etat", "DataWazn" },
                new[] { "NrEwid", "TypUmowy", "NrUmowy", "DataZmiany" });
        }

        /// <summary>Limity absencji wybranej umowy</summary>
        public void WywolanieKPZATR_LIMITYABS(Form okno, bool nowaUmowa, bool modalnie, bool tylkoWybranaUmowa)
        {
            Pokaz(okno, "Umowa " + umowa.NrUmowy + " - limity absencji", "KPLimityAbsPrac", Umowa(), new[] { "KodSkl", "DataUprawn" },
                new[] { "NrEwid", "TypUmowy", "NrUmowy", "KodSkl", "DataUprawn" });
        }

        /// <summary>Badania lekarskie osoby</summary>
        public void WywolanieKPZATR_BADANIA(Form okno, bool nowaUmowa, bool modalnie, bool tylkoWybranaUmowa)
        {
            // Only NrEwid is fixed, so TypUmowy and NrUmowy are ordinary editable columns, and one
            // list covers checks under all of the person's contracts.
            Pokaz(okno, "Badania lekarskie", "KPKOPBadania", Osoba(), new[] { "TypUmowy", "NrUmowy", "KodBadania", "DataBadania", "KodNastBad", "DataNastBad" },
                new[] { "NrEwid", "KodBadania", "DataBadania" });
        }

        /// <summary>Kursy BHP i ppoż. osoby</summary>
        public void WywolanieKPZATR_KURSYBHP(Form okno, bool nowaUmowa, bool modalnie, bool tylkoWybranaUmowa)
        {
            // Uses the same person-only filter as the medical checks; the key is the person, the
            // course code and the course date.
            Pokaz(okno, "Kursy BHP", "KPKOPKursBHP", Osoba(), new[] { "TypUmowy", "NrUmowy", "KodKursu", "DataKursu", "DataNastKursu" },
                new[] { "NrEwid", "KodKursu", "DataKursu" });
        }

        /// <summary>Staże wybranej umowy</summary>
        public void WywolanieKPZATR_STAZ(Form okno)
        {
            // The key ends with RodzStazu, so a contract holds at most one row for each kind of
            // staż.
            Pokaz(okno, "Umowa " + umowa.NrUmowy + " - staże", "KPUPStaz", Umowa(), new[] { "RodzStazu", "NrTablicySt", "DataCiagl" },
                new[] { "NrEwid", "TypUmowy", "NrUmowy", "RodzStazu" });
        }
    }
}
