/*
 * Reads and maintains the media dictionary. XMediaInstal rows are media groups and are only read
 * here; XSlMedia rows are media, each keyed by SyMedia and tied to a group through GrMedia. Both
 * entity classes query through a static DostepBd that SetBaza must supply before any call, and
 * XSlMedia writes stamp Oper with the login from the static Uprawnienia. The list forms load rows
 * through their controllers and turn a selected DataRow into an entity with the DataRow2 methods.
 * FrmXSlMediaDM edits one XSlMedia, checks it in Sprawdz and saves it through the controller, with
 * nowy choosing between insert and update.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>Grupa mediów instalacji (tabela XMediaInstal): e-mail, telefon stacjonarny i komórkowy, faks</summary>
    [InitDb, InitUpr]
    public class XMediaInstal
    {
        /// <summary>
        /// Shared by every instance and null until SetBaza runs, so any query made before that
        /// throws NullReferenceException.
        /// </summary>
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string grMedia;
        public string naGrMedia;

        public static DataSet DajWszystko(DataSet ds)
        {
            // Fills the XMediaInstal table of the given DataSet and returns that same DataSet, so
            // a caller can pass a typed set and then read its table.
            baza.PolDajDS_DA("select GrMedia, NzGrMedia, Oper, DataCzas from XMediaInstal order by GrMedia", "XMediaInstal", ds);
            return ds;
        }

        public static XMediaInstal DajObiekt(string grMedia)
        {
            DataTable dt = baza.PolDajDT_DA("select GrMedia, NzGrMedia from XMediaInstal where GrMedia = @0", Par.T(grMedia));
            // Only the first matching row is used, and a symbol with no row yields null.
            return dt.Rows.Count > 0 ? DataRow2XMediaInstal(dt.Rows[0]) : null;
        }

        public static XMediaInstal DataRow2XMediaInstal(DataRow dr) => new XMediaInstal { grMedia = Kol.T(dr, "GrMedia"), naGrMedia = Kol.T(dr, "NzGrMedia") };
    }

    /// <summary>Medium (rodzaj kontaktu) w grupie instalacji (tabela XSlMedia)</summary>
    [InitDb, InitUpr]
    public class XSlMedia
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string syMedia;
        public string naMedia;
        public string grMedia;

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select SyMedia, NzMedia, GrMedia, Oper, DataCzas from XSlMedia order by SyMedia", "XSlMedia", ds);
            return ds;
        }

        public static XSlMedia DajObiekt(string syMedia)
        {
            DataTable dt = baza.PolDajDT_DA("select SyMedia, NzMedia, GrMedia from XSlMedia where SyMedia = @0", Par.T(syMedia));
            return dt.Rows.Count > 0 ? DataRow2XSlMedia(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(string syMedia) => baza.PolDajInt("select count(*) from XSlMedia where SyMedia = @0", Par.T(syMedia)) > 0;

        object[] Wartosci() => Par.L(Par.T(syMedia), Par.T(naMedia), Par.T(grMedia), Par.T(upr.Login));

        public bool Dopisz()
        {
            // DataCzas comes from the database's GetDate(), not from the client clock.
            baza.PolBezW("insert into XSlMedia(SyMedia, NzMedia, GrMedia, Oper, DataCzas) values (@0, @1, @2, @3, GetDate())", Wartosci());
            return true;
        }

        public bool Modyfikuj()
        {
            baza.PolBezW("update XSlMedia set NzMedia=@1, GrMedia=@2, Oper=@3, DataCzas=GetDate() where SyMedia=@0", Wartosci());
            return true;
        }

        public bool Usun()
        {
            baza.PolBezW("delete from XSlMedia where SyMedia = @0", Par.T(syMedia));
            return true;
        }

        public static XSlMedia DataRow2XSlMedia(DataRow dr) => new XSlMedia { syMedia = Kol.T(dr, "SyMedia"), naMedia = Kol.T(dr, "NzMedia"), grMedia = Kol.T(dr, "GrMedia") };
    }

    /// <summary>Grupy mediów instalacji: przegląd i wybór</summary>
    public class FrmXMediaInstal : FrmSlownikBaza
    {
        readonly CntrlXMediaInstal cntrl;
        readonly DSXMediaInstal ds = new DSXMediaInstal();

        public FrmXMediaInstal(Uprawnienia upr, CntrlXMediaInstal cntrl, XOkresy okres) : base("Grupy mediów")
        {
            this.cntrl = cntrl;
            // Groups are read-only here: add, change and delete are hidden, which leaves browse
            // and pick.
            btnDodaj.Visible = btnZmien.Visible = btnUsun.Visible = false;
        }

        /// <summary>Tryb przeglądania (bez wyboru)</summary>
        public void Prezentacja()
        {
            // With Wybierz also hidden, the form only lists groups.
            btnWybierz.Visible = false;
        }

        protected override DataTable Wczytaj()
        {
            cntrl.GetData(ds);
            return ds.XMediaInstal;
        }

        protected override object Obiekt(DataRow wiersz) => XMediaInstal.DataRow2XMediaInstal(wiersz);

        public XMediaInstal Szukaj(IWin32Window oknoRodzica) => (XMediaInstal)SzukajObiektu(oknoRodzica);
    }

    /// <summary>Słownik mediów: przegląd, dopisanie, zmiana, usunięcie, wybór</summary>
    public class FrmXSlMedia : FrmSlownikBaza
    {
        readonly CntrlXSlMedia cntrl;
        readonly DSXSlMedia ds = new DSXSlMedia();

        public FrmXSlMedia(Uprawnienia upr, CntrlXSlMedia cntrl, XOkresy okres) : base("Słownik mediów")
        {
            this.cntrl = cntrl;
        }

        protected override DataTable Wczytaj() => cntrl.GetData(ds).XSlMedia;
        /// <summary>
        /// Each grid action converts the row to an XSlMedia before handing it to the controller, so
        /// the controller works on entities rather than DataRows.
        /// </summary>
        protected override object Dodaj() => cntrl.Dodaj(this);
        protected override object Zmien(DataRow wiersz) => cntrl.Modyfikuj(XSlMedia.DataRow2XSlMedia(wiersz), this);
        protected override void Usun(DataRow wiersz) => cntrl.Usun(XSlMedia.DataRow2XSlMedia(wiersz));
        protected override object Obiekt(DataRow wiersz) => XSlMedia.DataRow2XSlMedia(wiersz);

        public XSlMedia Szukaj(IWin32Window oknoRodzica) => (XSlMedia)SzukajObiektu(oknoRodzica);
    }

    /// <summary>Dopisanie i zmiana medium</summary>
    public class FrmXSlMediaDM : FrmEdycjaBaza
    {
        readonly CntrlXSlMedia cntrl;

        public FrmXSlMediaDM(Uprawnienia upr, CntrlXSlMedia cntrl, XOkresy okres) : base("Medium")
        {
            this.cntrl = cntrl;
            DodajPole("Symbol", "syMedia", true);
            DodajPole("Nazwa", "naMedia");
            // Group choices are read once, when the form is built, so groups added later appear
            // only in a new form.
            DodajPoleWyboru("Grupa", "grMedia", XMediaInstal.DajWszystko(new DSXMediaInstal()).Tables["XMediaInstal"], "GrMedia", "NzGrMedia");
        }

        public XSlMedia Dodaj(IWin32Window oknoRodzica) => (XSlMedia)Edytuj(new XSlMedia(), true, oknoRodzica);
        public XSlMedia Modyfikuj(XSlMedia ent, IWin32Window oknoRodzica) => (XSlMedia)Edytuj(ent, false, oknoRodzica);

        protected override string Sprawdz()
        {
            XSlMedia m = (XSlMedia)obiekt;
            // Returns the first message that blocks saving, or null when the record may be saved.
            // An empty symbol is rejected before anything else is checked.
            if (string.IsNullOrEmpty(m.syMedia)) return "Podaj symbol medium";
            // The duplicate check runs only when adding. When editing, SyMedia is the row's own
            // key in the update's WHERE.
            if (nowy && XSlMedia.CzyIstnieje(m.syMedia)) return "Medium " + m.syMedia + " już istnieje";
            return null;
        }

        protected override void Zapisz()
        {
            // nowy picks the controller's insert path for a new record and the update path
            // otherwise.
            if (nowy) cntrl.DodajInt((XSlMedia)obiekt); else cntrl.ModyfikujInt((XSlMedia)obiekt);
        }
    }
}
