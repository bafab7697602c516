/*
 * Keeps up to four identifiers that other systems use for one contractor, in the XSlKthExtId
 * table, with the contractor identified by dictionary and symbol. Lookups go either by the
 * contractor key or by an identifier in one chosen system, and both pass through Pierwszy, which
 * keeps only the first row. All writes share Parametry. SetBaza and SetUprawnienia must run first,
 * since every member uses the static baza and writes may read upr.Login.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Identyfikatory kontrahenta (słownik, symbol) w systemach zewnętrznych (tabela XSlKthExtId): extId1 … extId4,
    /// po jednym na system
    /// </summary>
    [InitDb, InitUpr]
    public class XSlKthExtId
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string sySlow;
        public string syKth;
        public string extId1;
        public string extId2;
        public string extId3;
        public string extId4;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// It is private, so outside code builds objects only through the full constructor.
        /// </summary>
        XSlKthExtId() { }

        public XSlKthExtId(string sySlow, string syKth, string extId1, string extId2, string extId3, string extId4, string oper, DateTime? dataCzas)
        {
            this.sySlow = sySlow; this.syKth = syKth;
            this.extId1 = extId1; this.extId2 = extId2; this.extId3 = extId3; this.extId4 = extId4;
            this.oper = oper; this.dataCzas = dataCzas;
        }

        const string Kolumny = "select SySlow, SyKth, ExtId1, ExtId2, ExtId3, ExtId4, Oper, DataCzas from XSlKthExtId";

        /// <summary>Identyfikatory kontrahenta albo null</summary>
        public static XSlKthExtId DajObiekt(string sySlow, string syKth)
        {
            return Pierwszy(baza.PolDajDT_DA(Kolumny + " where SySlow = @0 and SyKth = @1", Par.L(Par.T(sySlow), Par.T(syKth))));
        }

        /// <summary>Kontrahent o identyfikatorze extId w systemie nr (1 … 4: kolumna ExtId1 … ExtId4) albo null</summary>
        public static XSlKthExtId DajObiekt(string extId, int nrSystemu)
        {
            // The number becomes part of the column name, so only 1 to 4 are accepted. For
            // example, 3 selects ExtId3, while 0 or 5 throws.
            if (nrSystemu < 1 || nrSystemu > 4) throw new ArgumentOutOfRangeException("nrSystemu");
            // When several contractors share the identifier, ordering by SySlow and SyKth fixes
            // which one comes first.
            return Pierwszy(baza.PolDajDT_DA(Kolumny + " where ExtId" + nrSystemu + " = @0 order by SySlow, SyKth", Par.T(extId)));
        }

        static XSlKthExtId Pierwszy(DataTable dt)
        {
            if (dt.Rows.Count == 0) return null;
            DataRow dr = dt.Rows[0];
            return new XSlKthExtId(Kol.T(dr, "SySlow"), Kol.T(dr, "SyKth"), Kol.T(dr, "ExtId1"), Kol.T(dr, "ExtId2"), Kol.T(dr, "ExtId3"),
                Kol.T(dr, "ExtId4"), Kol.T(dr, "Oper"), Kol.Dt(dr, "DataCzas"));
        }

        object[] Parametry()
        {
            // Oper and DataCzas fall back to the current login and the local clock only when they
            // are null. An object loaded by DajObiekt and passed to Modyfikuj therefore keeps its
            // earlier Oper and DataCzas unless the caller clears them.
            return Par.L(Par.T(sySlow), Par.T(syKth), Par.T(extId1), Par.T(extId2), Par.T(extId3), Par.T(extId4), Par.T(oper ?? upr.Login), Par.Dt(dataCzas ?? DateTime.Now));
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into XSlKthExtId (SySlow, SyKth, ExtId1, ExtId2, ExtId3, ExtId4, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7)", Parametry());
            return true;
        }

        public bool Modyfikuj()
        {
            // @0 and @1 form the key in the where clause, so the contractor key of a row cannot be
            // changed here.
            baza.PolBezW("update XSlKthExtId set ExtId1 = @2, ExtId2 = @3, ExtId3 = @4, ExtId4 = @5, Oper = @6, DataCzas = @7 where SySlow = @0 and SyKth = @1", Parametry());
            return true;
        }

        public bool Usun()
        {
            baza.PolBezW("delete from XSlKthExtId where SySlow = @0 and SyKth = @1", Par.L(Par.T(sySlow), Par.T(syKth)));
            return true;
        }
    }
}
