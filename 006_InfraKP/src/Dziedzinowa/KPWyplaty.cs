namespace Infra.KP.Dziedzinowa
{
    /// <summary>Składnik wypłaty osoby na liście płac (tabela KPWyplatySkladniki): klucz paska listy płac</summary>
    public class KPWyplatySkladniki
    {
        public int? okresO;
        public char? rejestrLP;
        public int? rokObrach;
        public int? mcObrach;
        public int? nrListy;
        public int? nrEwid;
        public string nrUmowyWyplaty;
        public char? typUmowy;
    }

    /// <summary>Wypłata osoby na liście płac (tabela KPWyplatyOsoby): klucz paska listy płac</summary>
    public class KPWyplatyOsoby
    {
        public int? okresO;
        public char? rejestrLP;
        public int? rokObrach;
        public int? mcObrach;
        public int? nrListy;
        public int? nrEwid;
        public string nrUmowyWyplaty;
        public char? typUmowy;
    }

    /// <summary>Lista płac w rejestrze (tabela KPWyplatyRejestr): okres, rejestr, rok i miesiąc obrachunkowy, numer listy</summary>
    public class KPWyplatyRejestr
    {
        public int? okresO;
        public char? rejestrLP;
        public int? rokObrach;
        public int? mcObrach;
        public int? nrListy;
    }
}
