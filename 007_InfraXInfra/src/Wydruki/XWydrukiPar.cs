/*
 * Holds one report parameter row and inserts it into XWydrukiPar through a static DostepBd, which
 * SetBaza must set before Dopisz runs.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Wydruki.Podstawy
{
    /// <summary>
    /// Parametr (opcja) wydruku modułu w jednym języku (tabela XWydrukiPar): grupa opcji, symbol i nazwa parametru,
    /// wartość bieżąca (tekstParam) i instalacyjna (tekstParamInstal).
    /// </summary>
    [InitDb]
    public class XWydrukiPar
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public string syJezyka;
        public string symbolModulu;
        public string symbolWydruku;
        public string Operator;
        /// <summary>
        /// Single character, written as a one-character string.
        /// </summary>
        public char typ;
        public string syGrupy;
        public string naGrupy;
        public string syParam;
        public string naParam;
        public string tekstParam;
        public string tekstParamInstal;
        public string dodOpisParam;
        public string status;
        public bool aktywna;
        public string operZal;
        public DateTime? dataCzasZal;
        public string oper;
        public DateTime? dataCzas;

        public bool Dopisz()
        {
            // Parameters go as triples of value, DbType and size, in the order of @0 to @17. Null
            // strings become "", and null dataCzasZal or dataCzas become the current time, so
            // those columns are never written as NULL. For example, syJezyka null is sent as ""
            // with size 3.
            baza.PolBezW("insert into XWydrukiPar(SyJezyka, SymbolModulu, SymbolWydruku, Operator, Typ, SyGrupy, NaGrupy, SyParam, NaParam, " +
                "TekstParam, TekstParamInstal, DodOpisParam, Status, Aktywna, OperZal, DataCzasZal, Oper, DataCzas) " +
                "values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17)",
                syJezyka ?? "", DbType.AnsiString, 3, symbolModulu ?? "", DbType.AnsiString, 10, symbolWydruku ?? "", DbType.AnsiString, 50,
                Operator ?? "", DbType.AnsiString, 20, typ.ToString(), DbType.AnsiString, 1, syGrupy ?? "", DbType.AnsiString, 20,
                naGrupy ?? "", DbType.AnsiString, 200, syParam ?? "", DbType.AnsiString, 30, naParam ?? "", DbType.AnsiString, 200,
                tekstParam ?? "", DbType.AnsiString, 512, tekstParamInstal ?? "", DbType.AnsiString, 512, dodOpisParam ?? "", DbType.AnsiString, 512,
                status ?? "", DbType.AnsiString, 10, aktywna, DbType.Boolean, 1, operZal ?? "", DbType.AnsiString, 20,
                (object)dataCzasZal ?? DateTime.Now, DbType.DateTime, 8, oper ?? "", DbType.AnsiString, 20, (object)dataCzas ?? DateTime.Now, DbType.DateTime, 8);
            // Always returns true; the result carries nothing about the outcome of the insert.
            return true;
        }
    }
}
