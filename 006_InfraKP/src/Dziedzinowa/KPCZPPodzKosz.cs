/*
 * Maps a contract's monthly cost split to the KPCZPPodzKosz table: it loads all rows of one month
 * and inserts, updates or deletes single rows by their full key. The static baza and upr are
 * shared by every instance and must be set through SetBaza and SetUprawnienia before any call,
 * because every query method dereferences them. Klucz and Parametry build positional values whose
 * order the SQL placeholders depend on.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.KP.Kadry.KPEKP.Model;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Pozycja podziału kosztów czasu pracy umowy w miesiącu (tabela KPCZPPodzKosz); klucz: NrEwid, Rok,
    /// Miesiac, TypP ('P' umowa o pracę, 'C' inna), NrUmowy, GrupaUmow, Lp
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public class KPCZPPodzKosz
    {
        public int? nrEwid;
        public int? rok;
        public int? miesiac;
        public char? typP;
        public string nrUmowy;
        public char? grupaUmow;
        public int? lp;
        public string kodKosztu;
        public string opisKosztu;
        public decimal? procent;
        public decimal? godziny;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        const string Kolumny = "NrEwid, Rok, Miesiac, TypP, NrUmowy, GrupaUmow, Lp, KodKosztu, OpisKosztu, Procent, Godziny, Oper, DataCzas";

        public static void DajWszystkoDlaMiesiacaUmowy(int nrEwid, int rok, int miesiac, char typP, string nrUmowy, char grupaUmow, DSEKPOpisKosztowy ds)
        {
            // Every Lp of the chosen contract month is loaded, ordered by Lp, into the dataset
            // table named by ds.KPCZPPodzKosz.TableName.
            baza.PolDajDS_DA("select " + Kolumny + " from KPCZPPodzKosz where NrEwid=@0 and Rok=@1 and Miesiac=@2 and TypP=@3 and NrUmowy=@4 and GrupaUmow=@5 order by Lp",
                ds.KPCZPPodzKosz.TableName, ds, Par.L(Par.I(nrEwid), Par.I(rok), Par.I(miesiac), Par.C(typP), Par.T(nrUmowy), Par.C(grupaUmow)));
        }

        object[] Klucz()
        {
            return Par.L(Par.I(nrEwid), Par.I(rok), Par.I(miesiac), Par.C(typP), Par.T(nrUmowy), Par.C(grupaUmow), Par.I(lp));
        }

        object[] Parametry()
        {
            // Oper is always the logged-in user's login, so the oper field is never written; the
            // dataCzas field is ignored too, because both statements use GetDate().
            return Par.L(Klucz(), Par.T(kodKosztu), Par.T(opisKosztu), Par.D(procent), Par.D(godziny), Par.T(upr.Login));
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into KPCZPPodzKosz(" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, GetDate())", Parametry());
            return true;
        }

        public bool Modyfikuj()
        {
            // Only @7..@11 are set; the key values @0..@6, Lp included, just pick the row, so a
            // changed key field updates a different row or none.
            baza.PolBezW("update KPCZPPodzKosz set KodKosztu=@7, OpisKosztu=@8, Procent=@9, Godziny=@10, Oper=@11, DataCzas=GetDate()"
                + " where NrEwid=@0 and Rok=@1 and Miesiac=@2 and TypP=@3 and NrUmowy=@4 and GrupaUmow=@5 and Lp=@6", Parametry());
            return true;
        }

        public bool Usun()
        {
            // Deletes by Klucz alone, so only the seven key fields need to be set on the object.
            baza.PolBezW("delete from KPCZPPodzKosz where NrEwid=@0 and Rok=@1 and Miesiac=@2 and TypP=@3 and NrUmowy=@4 and GrupaUmow=@5 and Lp=@6", Klucz());
            return true;
        }
    }
}
