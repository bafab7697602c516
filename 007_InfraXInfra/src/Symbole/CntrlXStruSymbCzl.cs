/*
 * Handles the members (człony) of a symbol structure for a period, table and column.
 * CntrlXStruSymbCzl loads members into a DSXStruSymbCzl, prepares new or changed members and
 * passes them to FrmXStruSymbCzlDM for editing, writes every remaining row of a DataSet through
 * XStruSymbCzl.Dopisz, and deletes all members of a symbol. The edit form checks the member length
 * against a maximum supplied by the caller and fills in defaults for optional fields.
 */
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra
{
    /// <summary>Kontroler członów struktury symbolu</summary>
    public class CntrlXStruSymbCzl
    {
        readonly Uprawnienia upr;
        readonly XOkresy okres;

        public CntrlXStruSymbCzl(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>Człony struktury do zbioru danych</summary>
        public void DajCzlonyDlaSymbolu(XStruSymb ent, DSXStruSymbCzl ds)
        {
            // The structure must have okresO set, because .Value throws otherwise. Members are
            // loaded sorted by their number.
            XStruSymbCzl.DajWszystkoDlaSymboluSortNrCzl(ds, ent.okresO.Value, ent.tablica, ent.kolumna);
        }

        /// <summary>Nowy człon (numer po ostatnim, nrCzlo) z okna; null: rezygnacja</summary>
        public XStruSymbCzl Dodaj(int maxDlCzlonu, int domyslnaDlugosc, string tablica, string kolumna, int nrCzlo, IWin32Window oknoRodzica)
        {
            // The new member is numbered one past nrCzlo and starts at the given default length.
            // For example, nrCzlo 2 gives nrCzl 3.
            XStruSymbCzl czlon = new XStruSymbCzl { okresO = okres.okresO, tablica = tablica, kolumna = kolumna, nrCzl = nrCzlo + 1, dlCzl = domyslnaDlugosc, oper = upr.Login, dataCzas = System.DateTime.Now };
            return new FrmXStruSymbCzlDM(maxDlCzlonu).Edytuj(czlon, true, oknoRodzica);
        }

        /// <summary>Zmiana członu w oknie; null: rezygnacja</summary>
        public XStruSymbCzl Modyfikuj(XStruSymbCzl czlon, int maxDlCzlonu, IWin32Window oknoRodzica)
        {
            // The operator and time are stamped before editing, so they stay on the object even
            // when the dialog is cancelled.
            czlon.oper = upr.Login;
            czlon.dataCzas = System.DateTime.Now;
            return new FrmXStruSymbCzlDM(maxDlCzlonu).Edytuj(czlon, false, oknoRodzica);
        }

        /// <summary>Zapisuje wszystkie człony ze zbioru danych</summary>
        public void DodajZbior(DSXStruSymbCzl ds)
        {
            // Deleted rows are skipped because their field values can no longer be read through
            // the row.
            foreach (DataRow r in ds.XStruSymbCzl.Rows)
                if (r.RowState != DataRowState.Deleted) XStruSymbCzl.DataRow2XStruSymbCzl(r).Dopisz();
        }

        public void UsunCzlonySymbolu(int okresO, string tablica, string kolumna)
        {
            XStruSymbCzl.UsunCzlonySymbolu(okresO, tablica, kolumna);
        }
    }

    /// <summary>Dopisanie i zmiana członu struktury symbolu</summary>
    public class FrmXStruSymbCzlDM : FrmEdycjaBaza
    {
        readonly int maxDlCzlonu;

        public FrmXStruSymbCzlDM(int maxDlCzlonu) : base("Człon symbolu")
        {
            this.maxDlCzlonu = maxDlCzlonu;
            DodajPole("Numer członu", "nrCzl", true);
            DodajPole("Długość (najwyżej " + maxDlCzlonu + ")", "dlCzl");
            DodajPole("Funkcja (SLOWNIK: wartość ze słownika)", "funkcja");
            DodajPole("Tablica słownika", "tablicaCzl");
            DodajPole("Kolumna słownika", "kolumnaCzl");
            DodajPole("Od znaku", "odZnaku");
            DodajPole("Znak rozdzielający", "znakRozdz");
            DodajPole("Obraz (N cyfry, A znaki)", "obrazCzl");
            DodajPole("Kontrola wartości", "defKontr");
        }

        /// <summary>
        /// Hides the base Edytuj with a typed version for callers within the assembly.
        /// </summary>
        internal new XStruSymbCzl Edytuj(object czlon, bool nowy, IWin32Window oknoRodzica) => (XStruSymbCzl)base.Edytuj(czlon, nowy, oknoRodzica);

        protected override string Sprawdz()
        {
            XStruSymbCzl c = (XStruSymbCzl)obiekt;
            // The length must be between 1 and the limit passed to the constructor. For example,
            // with a limit of 4, a length of 5 or a missing length is rejected.
            if (c.dlCzl == null || c.dlCzl < 1 || c.dlCzl > maxDlCzlonu) return "Długość członu musi być od 1 do " + maxDlCzlonu;
            // Optional fields left empty get defaults before the remaining checks: a space as the
            // separator, 'A' as the picture and no value check.
            if (c.znakRozdz == null) c.znakRozdz = ' ';
            if (c.obrazCzl == null) c.obrazCzl = 'A';
            if (c.defKontr == null) c.defKontr = false;
            // A SLOWNIK member needs a dictionary table. The column is not required.
            if (c.funkcja == "SLOWNIK" && string.IsNullOrEmpty(c.tablicaCzl)) return "Podaj tablicę słownika członu";
            return null;
        }
    }
}
