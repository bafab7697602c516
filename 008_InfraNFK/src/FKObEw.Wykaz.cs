/*
 * Holds the list fields of an FKObEw period object and the queries behind the object window:
 * loading one object, listing a period's objects with names in a chosen language, their accounts,
 * print data, and saving translated names. PolaWykazu copies list columns from a row into an
 * object's fields. Dopisz, Zmien and Usun write one object, keyed by period and symbol. The list
 * methods clear their target tables before each fill, so repeated calls replace rows rather than
 * append them.
 */
using System;
using System.Data;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>Obiekt ewidencyjny okresu w oknie obiektów ewidencyjnych (wykaz, konta, tłumaczenia, komentarze, wydruki)</summary>
    public partial class FKObEw
    {
        public string komentarz512;
        public bool blokada;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        /// <summary>Analityki kategorii R o konstrukcji P: zespoły planu kont, z których buduje się symbole</summary>
        public string[] wgZespolu = new string[0];
        /// <summary>'1': całe konta z planu, '2': konta do poziomu <see cref="poziom"/></summary>
        public char formatAnal = '1';
        public int poziom;
        public bool czyZnakiRozdz;

        /// <summary>
        /// Komentarz512 is selected twice, the second time as Opis, and the creation columns fall
        /// back to the last-change ones when NULL. row_number gives a 1-based display position by
        /// symbol (symbols A, B, C get 1, 2, 3) and is cast to int because SQL Server returns it as
        /// bigint.
        /// </summary>
        const string KolumnyWykazu = "select o.OkresO, o.SySlow, x.NzSlow, x.Kategoria, x.Obraz, o.Komentarz512, o.Komentarz512 as Opis, o.Blokada," +
            " coalesce(o.OperZaloz, o.Oper) as OperZaloz, coalesce(o.DataCzasZaloz, o.DataCzas) as DataCzasZaloz, o.Oper, o.DataCzas," +
            " cast(row_number() over (order by o.SySlow) as int) as LpPrezentacji";

        /// <summary>Obiekt okresu o podanym symbolu albo null</summary>
        public static FKObEw DajObiekt(int okresO, string sySlow)
        {
            // The left join keeps objects that have no header row in XNagObEw, with NzSlow NULL;
            // here the period is bound as Int32 and the symbol as a ten-character String.
            DataTable dt = baza.PolDajDT_DA("select o.OkresO, o.SySlow, x.NzSlow, o.Komentarz512, o.Blokada, o.OperZaloz, o.DataCzasZaloz, o.Oper, o.DataCzas," +
                " o.WgZespolu, o.FormatAnal, o.Poziom, o.CzyZnakiRozdz from FKObEw o left outer join XNagObEw x on x.SySlow=o.SySlow where o.OkresO=@0 and o.SySlow=@1",
                okresO, DbType.Int32, 4, sySlow, DbType.String, 10);
            if (dt.Rows.Count == 0) return null;
            DataRow r = dt.Rows[0];
            return DataRow2FKObEw(r);
        }

        /// <summary>Pola wykazu z wiersza (kolumn, których wiersz nie ma, nie zmienia)</summary>
        static FKObEw PolaWykazu(FKObEw ob, DataRow r)
        {
            ob.komentarz512 = PolaFK.T(r, "Komentarz512");
            ob.blokada = PolaFK.B(r, "Blokada") ?? false;
            ob.operZaloz = PolaFK.T(r, "OperZaloz");
            ob.dataCzasZaloz = PolaFK.D(r, "DataCzasZaloz");
            string zespoly = PolaFK.T(r, "WgZespolu");
            // The stored comma list is split back into an array, so "4,5" gives {"4","5"}; an
            // empty or NULL value gives an empty array, so wgZespolu is never null after this.
            ob.wgZespolu = string.IsNullOrEmpty(zespoly) ? new string[0] : zespoly.Split(',');
            // Defaults when a column is NULL: format '1', level 0, separators off.
            ob.formatAnal = PolaFK.Z(r, "FormatAnal") ?? '1';
            ob.poziom = PolaFK.I(r, "Poziom") ?? 0;
            ob.czyZnakiRozdz = PolaFK.B(r, "CzyZnakiRozdz") ?? false;
            return ob;
        }

        /// <summary>Dopisuje obiekt do okresu (kopiowanie słownika do nowego okresu, dołączenie słownika do okresu)</summary>
        public void Dopisz()
        {
            // @4 and @5 fill both the creation and the last-change columns, so a new row starts
            // with identical stamps. A null dataCzas becomes the current local time. wgZespolu is
            // joined with commas ({"4","5"} gives "4,5"), the reverse of the split in PolaWykazu.
            baza.PolBezW("insert into FKObEw (OkresO, SySlow, Komentarz512, Blokada, OperZaloz, DataCzasZaloz, Oper, DataCzas, WgZespolu, FormatAnal, Poziom, CzyZnakiRozdz)" +
                " values (@0, @1, @2, @3, @4, @5, @4, @5, @6, @7, @8, @9)",
                okresO, DbType.Int32, 4, sySlow, DbType.String, 10, komentarz512, DbType.String, 512, blokada, DbType.Boolean, 1,
                oper, DbType.String, 40, dataCzas ?? DateTime.Now, DbType.DateTime, 8, string.Join(",", wgZespolu ?? new string[0]), DbType.String, 100,
                formatAnal.ToString(), DbType.String, 1, poziom, DbType.Int32, 4, czyZnakiRozdz, DbType.Boolean, 1);
        }

        /// <summary>Zapisuje komentarz, blokadę i atrybuty analityk obiektu</summary>
        public void Zmien()
        {
            // Leaves OperZaloz and DataCzasZaloz untouched, so only the last-change stamp moves;
            // the parameter layout is the same as in Dopisz.
            baza.PolBezW("update FKObEw set Komentarz512=@2, Blokada=@3, Oper=@4, DataCzas=@5, WgZespolu=@6, FormatAnal=@7, Poziom=@8, CzyZnakiRozdz=@9" +
                " where OkresO=@0 and SySlow=@1",
                okresO, DbType.Int32, 4, sySlow, DbType.String, 10, komentarz512, DbType.String, 512, blokada, DbType.Boolean, 1,
                oper, DbType.String, 40, dataCzas ?? DateTime.Now, DbType.DateTime, 8, string.Join(",", wgZespolu ?? new string[0]), DbType.String, 100,
                formatAnal.ToString(), DbType.String, 1, poziom, DbType.Int32, 4, czyZnakiRozdz, DbType.Boolean, 1);
        }

        /// <summary>Usuwa obiekt z okresu</summary>
        public void Usun()
        {
            baza.PolBezW("delete from FKObEw where OkresO=@0 and SySlow=@1", okresO, DbType.Int32, 4, sySlow, DbType.String, 10);
        }

        /// <summary>Wykaz obiektów okresu z nazwą w języku (tabela FKObEw), języki (XJezyki) i kategorie z nazwami w języku (XNagKategoriaJez)</summary>
        internal static void DajWykaz(DSFKObEw ds, int okresO, string syJezyka)
        {
            // Clearing first keeps a reload from adding to rows already in the set.
            ds.FKObEw.Clear();
            ds.XJezyki.Clear();
            ds.XNagKategoriaJez.Clear();
            baza.PolDajDS_DA(KolumnyWykazu + ", j.NzSlowJez from FKObEw o left outer join XNagObEw x on x.SySlow=o.SySlow" +
                " left outer join XNagObEwJez j on j.SySlow=o.SySlow and j.SyJezyka=@1 where o.OkresO=@0 order by o.SySlow",
                "FKObEw", ds, okresO, DbType.Int32, 4, syJezyka ?? "", DbType.String, 3);
            // NULL blocks become false so the typed Blokada property does not throw on DBNull; the
            // AcceptChanges that follows marks these rows unchanged, so this fix made during the
            // load does not count as a user edit.
            foreach (DSFKObEw.FKObEwRow r in ds.FKObEw)
                if (r.IsBlokadaNull()) r.Blokada = false;
            ds.FKObEw.AcceptChanges();
            baza.PolDajDS_DA("select SyJezyka, NzJezyka as Nazwa from XJezyki order by SyJezyka", "XJezyki", ds);
            // Lists each distinct non-null category used in XNagObEw with its Polish name and its
            // name in the chosen language; both joins are outer, so a category with no translation
            // still appears, with NULL names.
            baza.PolDajDS_DA("select k.Kategoria, p.NazwaJez as NazwaPL, j.NazwaJez from (select distinct Kategoria from XNagObEw where Kategoria is not null) k" +
                " left outer join XNagKategoriaJez p on p.Kategoria=k.Kategoria and p.SyJezyka='PL'" +
                " left outer join XNagKategoriaJez j on j.Kategoria=k.Kategoria and j.SyJezyka=@0 order by k.Kategoria",
                "XNagKategoriaJez", ds, syJezyka ?? "", DbType.String, 3);
        }

        /// <summary>Konta planu kont okresu, których analityką jest obiekt okresu (tabela FKObEwKonta)</summary>
        internal static void DajKonta(DataSet ds, int okresO)
        {
            // Requires an FKObEwKonta table in the set. The inner join with XTPKOpis yields one
            // row per object and account and leaves out objects that no account of the period
            // uses; rows are numbered by symbol, then account.
            ds.Tables["FKObEwKonta"].Clear();
            baza.PolDajDS_DA("select o.SySlow, x.NzSlow, k.Konto as Konta, k.NzKonta as Nazwy, o.Komentarz512 as Opis," +
                " cast(row_number() over (order by o.SySlow, k.Konto) as int) as LpPrezentacji" +
                " from FKObEw o left outer join XNagObEw x on x.SySlow=o.SySlow join XTPKOpis k on k.OkresO=o.OkresO and k.SySlow=o.SySlow" +
                " where o.OkresO=@0 order by o.SySlow, k.Konto", "FKObEwKonta", ds, okresO, DbType.Int32, 4);
        }

        /// <summary>Obiekty okresu do wydruku, z nazwą w wybranym języku</summary>
        public static void DajDaneDoWydruku(DSFKObEwWydruk ds, string syJezyka, XOkresy okres)
        {
            ds.FKObEw.Clear();
            // Same joins as the object query in DajWykaz but without the block and audit columns;
            // the period comes from okres.
            baza.PolDajDS_DA("select o.OkresO, o.SySlow, x.NzSlow, x.Kategoria, x.Obraz, o.Komentarz512, cast(row_number() over (order by o.SySlow) as int) as LpPrezentacji," +
                " j.NzSlowJez from FKObEw o left outer join XNagObEw x on x.SySlow=o.SySlow" +
                " left outer join XNagObEwJez j on j.SySlow=o.SySlow and j.SyJezyka=@1 where o.OkresO=@0 order by o.SySlow",
                "FKObEw", ds, okres.okresO, DbType.Int32, 4, syJezyka ?? "", DbType.String, 3);
        }

        /// <summary>Konta obiektów okresu do wydruku</summary>
        public static void DajDaneDoWydrukuKonta(DSFKObEwWydruk ds, string syJezyka, int okresO)
        {
            // Reuses DajKonta, so DSFKObEwWydruk must contain an FKObEwKonta table.
            DajKonta(ds, okresO);
        }

        /// <summary>Zapisuje nazwę słownika w języku (XNagObEwJez)</summary>
        internal static void ZapiszNazweJez(string syJezyka, string sySlow, string nzSlowJez)
        {
            // Delete-then-insert replaces any earlier translation, so a save never leaves two rows
            // for one language and symbol; an empty or null name only removes the translation.
            baza.PolBezW("delete from XNagObEwJez where SyJezyka=@0 and SySlow=@1", syJezyka, DbType.String, 3, sySlow, DbType.String, 10);
            if (!string.IsNullOrEmpty(nzSlowJez))
                baza.PolBezW("insert into XNagObEwJez (SyJezyka, SySlow, NzSlowJez) values (@0, @1, @2)",
                    syJezyka, DbType.String, 3, sySlow, DbType.String, 10, nzSlowJez, DbType.String, 100);
        }

        /// <summary>Zapisuje nazwę kategorii słowników w języku (XNagKategoriaJez)</summary>
        internal static void ZapiszNazweKategoriiJez(string syJezyka, char kategoria, string nazwaJez)
        {
            // The category character is bound as a one-character string; as with object names, an
            // empty name just deletes the translation.
            baza.PolBezW("delete from XNagKategoriaJez where SyJezyka=@0 and Kategoria=@1", syJezyka, DbType.String, 3, kategoria.ToString(), DbType.String, 1);
            if (!string.IsNullOrEmpty(nazwaJez))
                baza.PolBezW("insert into XNagKategoriaJez (SyJezyka, Kategoria, NazwaJez) values (@0, @1, @2)",
                    syJezyka, DbType.String, 3, kategoria.ToString(), DbType.String, 1, nazwaJez, DbType.String, 100);
        }
    }
}
