using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.XInfra.XKP;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Dokument pracowniczy umowy (tabela KPDokPrac) wystawiony z wzorca: typ ('I' informacja, 'U'/'UC' umowa, 'A' aneks,
    /// 'P' zmiana płac, 'Z'/'ZC' zakończenie, 'S' staż, 'R'/'RC' rachunek), dzień, symbol wzorca i numer w dzienniku pism
    /// (symbol dziennika, rok, kolejny numer)
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public class KPDokPrac
    {
        public int nrEwid;
        public string typUmowy = "";
        public string nrUmowy = "";
        public string typDok = "";
        public DateTime dataDok;
        public string symbolDok = "";
        public string symbolDziennika = "";
        public int rokDok;
        public int nrDok;
        public string kategoria = "";
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

        /// <summary>
        /// Typy dokumentów umowy o pracę do tabeli "Typy" zbioru (Typ, Opis, Data): informacja (bez dnia), umowa z dniem
        /// zawarcia, aneksy i zmiany płac z dniami zmian umowy (KPKHP), zakończenie z dniem zakończenia
        /// </summary>
        public static DataSet DajTypyDokumentuFrmKPDOKPRACD(DataSet ds, int nrEwid, char typUmowy, string nrUmowy)
        {
            DataTable typy = ds.Tables["Typy"];
            KPKUPiC umowa = KPKUPiC.DajObiekt(typUmowy, nrEwid, nrUmowy);
            if (umowa == null)
                return ds;
            typy.Rows.Add("I", "Informacja", DBNull.Value);
            typy.Rows.Add("U", "Umowa", umowa.dataUmowyOd);
            foreach (DataRow r in KPKHP.ZapisyHistoriaUmowyUAP(nrEwid, typUmowy, nrUmowy, new DataSet()).Tables[0].Rows)
            {
                KPKHP zmiana = KPKHP.DataRow2KPKHP(r);
                if (zmiana.typZmiany == 'A')
                    typy.Rows.Add("A", "Aneks", zmiana.dataZmiany);
                else if (zmiana.typZmiany == 'P')
                    typy.Rows.Add("P", "Zmiana płac", zmiana.dataZmiany);
            }
            if (umowa.dataZakoncz > XKPConst.DataZerowa)
                typy.Rows.Add("Z", "Zakończenie", umowa.dataZakoncz);
            return ds;
        }

        /// <summary>Typy dokumentów umowy cywilnoprawnej do tabeli "Typy" zbioru: informacja, umowa z dniem zawarcia, zakończenie</summary>
        public static DataSet DajTypyDokumentuFrmKPDOKPRACD_UC(DataSet ds, int nrEwid, char typUmowy, string nrUmowy)
        {
            DataTable typy = ds.Tables["Typy"];
            KPKUPiC umowa = KPKUPiC.DajObiekt(typUmowy, nrEwid, nrUmowy);
            if (umowa == null)
                return ds;
            typy.Rows.Add("I", "Informacja", DBNull.Value);
            typy.Rows.Add("UC", "Umowa", umowa.dataUmowyOd);
            if (umowa.dataZakoncz > XKPConst.DataZerowa)
                typy.Rows.Add("ZC", "Zakończenie", umowa.dataZakoncz);
            return ds;
        }

        /// <summary>Dokumenty osoby w kolejności dni</summary>
        public static DataTable DajDokumentyOsoby(int nrEwid)
        {
            return baza.PolDajDT_DA("select NrEwid, TypUmowy, NrUmowy, TypDok, DataDok, SymbolDok, SymbolDziennika, RokDok, NrDok, Kategoria, Oper, DataCzas " +
                "from KPDokPrac where NrEwid=@0 order by DataDok, RokDok, NrDok", nrEwid, DbType.Int32, 4);
        }

        /// <summary>Dopisuje dokument z kolejnym numerem w dzienniku pism w roku dnia dokumentu</summary>
        public bool Dopisz()
        {
            rokDok = dataDok.Year;
            symbolDziennika = symbolDziennika ?? "";
            nrDok = baza.PolDajInt("select isnull(max(NrDok), 0) + 1 from KPDokPrac where SymbolDziennika=@0 and RokDok=@1",
                symbolDziennika, DbType.AnsiString, Math.Max(symbolDziennika.Length, 1), rokDok, DbType.Int32, 4);
            oper = upr?.Login ?? "";
            dataCzas = DateTime.Now;
            baza.PolBezW("insert into KPDokPrac (NrEwid, TypUmowy, NrUmowy, TypDok, DataDok, SymbolDok, SymbolDziennika, RokDok, NrDok, Kategoria, Oper, DataCzas) " +
                "values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11)",
                nrEwid, DbType.Int32, 4, typUmowy ?? "", DbType.AnsiString, 1, nrUmowy ?? "", DbType.AnsiString, Math.Max((nrUmowy ?? "").Length, 1),
                typDok, DbType.AnsiString, Math.Max(typDok.Length, 1), dataDok, DbType.DateTime, 8, symbolDok ?? "", DbType.AnsiString, Math.Max((symbolDok ?? "").Length, 1),
                symbolDziennika, DbType.AnsiString, Math.Max(symbolDziennika.Length, 1), rokDok, DbType.Int32, 4, nrDok, DbType.Int32, 4,
                kategoria ?? "", DbType.AnsiString, Math.Max((kategoria ?? "").Length, 1), oper, DbType.AnsiString, Math.Max(oper.Length, 1), dataCzas, DbType.DateTime, 8);
            return true;
        }
    }
}
