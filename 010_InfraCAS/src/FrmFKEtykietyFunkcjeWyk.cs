/*
 * Provides a list form and an edit form for label functions. FrmSlownikBaza calls the list form's
 * overrides to load rows, add, change, delete and turn a row into an object. Loading fills one
 * typed dataset through the controller. Add and change both open FrmFKEtykietyFunkcjeWykDM: its
 * Sprawdz rejects empty key fields and duplicates, and its Zapisz stamps operator and time before
 * inserting or updating the object.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.NFK;
using Infra.XInfra;

namespace Infra.CAS
{
    /// <summary>
    /// Wykaz funkcji etykiet (wszystkich okresów): okres, grupa, kod i nazwa funkcji, jej typ, wybory, precyzja;
    /// funkcje się dopisuje (w bieżącym okresie), zmienia i usuwa (z parametrami).
    /// </summary>
    public class FrmFKEtykietyFunkcjeWyk : FrmSlownikBaza
    {
        readonly Uprawnienia upr;
        readonly CntrlFKEtykietyFunkcjeWyk cntrl;
        readonly XOkresy okres;
        /// <summary>
        /// The same dataset instance is handed to cntrl.GetData on every load, and its
        /// FKEtykietyFunkcjeWyk table is what the base form shows.
        /// </summary>
        readonly DSFKEtykietyFunkcjeWyk ds = new DSFKEtykietyFunkcjeWyk();

        public FrmFKEtykietyFunkcjeWyk(Uprawnienia upr, CntrlFKEtykietyFunkcjeWyk cntrl, XOkresy okres) : base("CAS - Funkcje etykiet")
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            ClientSize = new System.Drawing.Size(800, 450);
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        protected override DataTable Wczytaj()
        {
            cntrl.GetData(ds);
            return ds.FKEtykietyFunkcjeWyk;
        }

        /// <summary>
        /// A new function starts in the period currently selected on the form, with precision 2;
        /// the edit form is opened in insert mode (true).
        /// </summary>
        protected override object Dodaj() => new FrmFKEtykietyFunkcjeWykDM(upr).Edytuj(new FKEtykietyFunkcjeWyk { okresO = okres.okresO, precyzja = 2 }, true, this);
        /// <summary>
        /// Change and delete work on an object rebuilt from the grid row, not on the row itself.
        /// </summary>
        protected override object Zmien(DataRow wiersz) => new FrmFKEtykietyFunkcjeWykDM(upr).Edytuj(FKEtykietyFunkcjeWyk.DataRow2FKEtykietyFunkcjeWyk(wiersz), false, this);
        protected override void Usun(DataRow wiersz) => FKEtykietyFunkcjeWyk.DataRow2FKEtykietyFunkcjeWyk(wiersz).Usun();
        protected override object Obiekt(DataRow wiersz) => FKEtykietyFunkcjeWyk.DataRow2FKEtykietyFunkcjeWyk(wiersz);
    }

    /// <summary>Funkcja etykiet: klucz (okres, grupa, kod), nazwa, typ, precyzja, funkcja obrotów i sald, wybory, wyrażenie, procent kwoty</summary>
    public class FrmFKEtykietyFunkcjeWykDM : FrmEdycjaBaza
    {
        readonly Uprawnienia upr;

        public FrmFKEtykietyFunkcjeWykDM(Uprawnienia upr) : base("Funkcja etykiet")
        {
            this.upr = upr;
            // Only the three key fields (period, group, code) pass true as the third argument.
            DodajPole("Okres", "okresO", true);
            DodajPole("Grupa etykiet", "grupaEtykiet", true);
            DodajPole("Kod funkcji", "kodFunkcjiEtykiet", true);
            DodajPole("Nazwa", "nzFunkcjiEtykiet");
            DodajPole("Typ funkcji", "typFunkcji");
            DodajPole("Precyzja", "precyzja");
            DodajPole("Funkcja obrotów i sald", "funkcjaObrotySalda");
            DodajPole("Wybór kont", "wyborKontSymbDef");
            DodajPole("Wybór dokumentów", "wyborDokSymbDef");
            DodajPole("Wybór obiektów ewidencji", "wyborObEwSymbDef");
            DodajPole("Wyrażenie", "wyrazenie");
            DodajPole("Procent kwoty", "procKwoty");
        }

        /// <summary>
        /// Hides the base Edytuj with a public method that forwards the same arguments unchanged.
        /// </summary>
        public new object Edytuj(object obiekt, bool nowy, IWin32Window oknoRodzica) => base.Edytuj(obiekt, nowy, oknoRodzica);

        protected override string Sprawdz()
        {
            FKEtykietyFunkcjeWyk f = (FKEtykietyFunkcjeWyk)obiekt;
            // A non-null return is the message shown to the user; null means the object may be
            // saved.
            if (string.IsNullOrEmpty(f.grupaEtykiet)) return "Podaj grupę etykiet";
            if (string.IsNullOrEmpty(f.kodFunkcjiEtykiet)) return "Podaj kod funkcji";
            // The duplicate lookup runs only for new rows, on the full key (period, group, code);
            // when changing, the key is taken as it stands.
            if (nowy && FKEtykietyFunkcjeWyk.DajObiekt(f.okresO, f.grupaEtykiet, f.kodFunkcjiEtykiet) != null) return "Funkcja o tym kodzie już jest w tej grupie";
            return null;
        }

        protected override void Zapisz()
        {
            FKEtykietyFunkcjeWyk f = (FKEtykietyFunkcjeWyk)obiekt;
            f.oper = upr.Login;
            // oper and dataCzas change on every save, while operZaloz and dataCzasZaloz are set
            // only on insert, so a change keeps the original creation stamp.
            f.dataCzas = DateTime.Now;
            if (nowy)
            {
                f.operZaloz = upr.Login;
                f.dataCzasZaloz = DateTime.Now;
                f.Dopisz();
            }
            else f.Modyfikuj();
        }
    }
}
