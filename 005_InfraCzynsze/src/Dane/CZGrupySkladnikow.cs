using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.Czynsze
{
    /// <summary>
    /// Grupa składników czynszu (tabela CZGrupySkladnikow), klucz: typ grupy i symbol grupy. Typ mówi, do czego
    /// grupa łączy składniki: F - do faktur, K - do kosztów, Z - do zawiadomień o opłatach.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class CZGrupySkladnikow
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public char? typGrupy;
        public string grupaSkladnikow = "";
        public string nzGrupy = "";
        public string oper = "";
        public DateTime? dataCzas;

        const string Pola = "select TypGrupy, GrupaSkladnikow, NzGrupy, Oper, DataCzas from CZGrupySkladnikow";

        /// <summary>Wszystkie grupy (tabela CZGrupySkladnikow zbioru), według typu i symbolu</summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            return baza.PolDajDS_DA(Pola + " order by TypGrupy, GrupaSkladnikow", "CZGrupySkladnikow", ds);
        }

        /// <summary>Grupy jednego typu do listy wyboru: kolumny Grupa (symbol) i Nazwa, w tabeli o podanej nazwie</summary>
        public static DataSet DajGrupyDlaTypu(char typGrupy, DataSet ds, string tabela)
        {
            return baza.PolDajDS_DA("select GrupaSkladnikow as Grupa, NzGrupy as Nazwa from CZGrupySkladnikow where TypGrupy=@0 order by GrupaSkladnikow",
                tabela, ds, CZPola.Par(typGrupy));
        }

        /// <summary>Grupa o typie i symbolu; null, gdy jej nie ma</summary>
        public static CZGrupySkladnikow DajObiekt(char typGrupy, string grupaSkladnikow)
        {
            DataTable dt = baza.PolDajDT_DA(Pola + " where TypGrupy=@0 and GrupaSkladnikow=@1", CZPola.Par(typGrupy, grupaSkladnikow));
            return dt.Rows.Count == 0 ? null : DataRow2CZGrupySkladnikow(dt.Rows[0]);
        }

        public static CZGrupySkladnikow DataRow2CZGrupySkladnikow(DataRow dr)
        {
            return new CZGrupySkladnikow
            {
                typGrupy = CZPola.Znak(dr, "TypGrupy"),
                grupaSkladnikow = CZPola.Str(dr, "GrupaSkladnikow"),
                nzGrupy = CZPola.Str(dr, "NzGrupy"),
                oper = CZPola.Str(dr, "Oper"),
                dataCzas = CZPola.Dat(dr, "DataCzas")
            };
        }

        public void Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            baza.PolBezW("insert into CZGrupySkladnikow (TypGrupy, GrupaSkladnikow, NzGrupy, Oper, DataCzas) values (@0, @1, @2, @3, @4)",
                CZPola.Par(typGrupy.Value, grupaSkladnikow, nzGrupy, oper, dataCzas.Value));
        }

        public void Modyfikuj()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            baza.PolBezW("update CZGrupySkladnikow set NzGrupy=@2, Oper=@3, DataCzas=@4 where TypGrupy=@0 and GrupaSkladnikow=@1",
                CZPola.Par(typGrupy.Value, grupaSkladnikow, nzGrupy, oper, dataCzas.Value));
        }

        /// <summary>Usuwa grupę; grupa z przydzielonymi składnikami zostaje (wyjątek)</summary>
        public void Usun()
        {
            string kolumna = typGrupy == 'F' ? "GrupaOplatDoFaktury" : typGrupy == 'K' ? "GrupaOplatDoKosztow" : "GrupaOplatDoZawiad";
            if (baza.PolDajInt("select count(*) from CZSkladniki where " + kolumna + "=@0", CZPola.Par(grupaSkladnikow)) > 0)
                throw new InvalidOperationException("Grupa " + grupaSkladnikow + " ma przydzielone składniki");
            baza.PolBezW("delete from CZGrupySkladnikow where TypGrupy=@0 and GrupaSkladnikow=@1", CZPola.Par(typGrupy.Value, grupaSkladnikow));
        }
    }
}
