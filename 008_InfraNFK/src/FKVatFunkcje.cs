using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>
    /// Funkcje (kolumny) ewidencji VAT wg rodzaju wydruku (WzrVatRodz: VatFaktury - dokumenty, VatRej - sumy
    /// rejestrów, VatRdRej - sumy rodzajów rejestrów, KontaRej/KontaFak - uzgadnianie rejestrów ze zbiorówką):
    /// numer funkcji, nazwa, szerokość w znakach i czy funkcję można wybrać do wzorca, uporządkowania, sumowania.
    /// Kluczem jest rodzaj i numer funkcji.
    /// </summary>
    [InitDb]
    public class FKVatFunkcje
    {
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        const string Kolumny = "select NrFunkcji, WzrVatRodz, VatFunFunkcjaNz, IloscZnakow from FKVatFunkcje where WzrVatRodz=@0";

        static DataSet Daj(string warunek, string wzrVatRodz, string tabela, DataSet ds)
        {
            baza.PolDajDS_DA(Kolumny + warunek + " order by LpPrezentacji, NrFunkcji", tabela, ds, wzrVatRodz, DbType.AnsiString, wzrVatRodz.Length);
            return ds;
        }

        /// <summary>
        /// Funkcje rodzaju z tym, co liczą: TypKol ('N' liczba, 'D' data, 'T' tekst),
        /// RodzajKwoty kwot ('N' netto, 'V' VAT, 'B' brutto) i stawka VAT kwoty (PozVat; pusta - wszystkie stawki)
        /// </summary>
        public static DataTable DajDefinicjeRodzaju(string wzrVatRodz)
        {
            return baza.PolDajDT_DA("select NrFunkcji, VatFunFunkcjaNz, TypKol, RodzajKwoty, PozVat from FKVatFunkcje where WzrVatRodz=@0 order by LpPrezentacji, NrFunkcji",
                wzrVatRodz, DbType.AnsiString, wzrVatRodz.Length);
        }

        /// <summary>Wszystkie funkcje rodzaju do tabeli FKVatFunkcje</summary>
        public static DataSet DajWszystkoRodzaj(string wzrVatRodz, DataSet ds)
        {
            return Daj("", wzrVatRodz, "FKVatFunkcje", ds);
        }

        /// <summary>Funkcje rodzaju, które można wybrać do kolumn wzorca wydruku</summary>
        public static void DajFunkcjeDoWyboru(string wzrVatRodz, DataTable dt)
        {
            Daj(" and CzyDoWyboru = 1", wzrVatRodz, dt.TableName, dt.DataSet);
        }

        /// <summary>Funkcje rodzaju, wg których można porządkować wydruk</summary>
        public static void DajFunkcjeDoUporzadkowania(string wzrVatRodz, DataTable dt)
        {
            Daj(" and CzyDoUporzadkowania = 1", wzrVatRodz, dt.TableName, dt.DataSet);
        }

        /// <summary>Funkcje rodzaju, których wartości się sumuje (kwoty)</summary>
        public static void DajFunkcjeDoSumowania(string wzrVatRodz, DataTable dt)
        {
            Daj(" and CzyDoSumowania = 1", wzrVatRodz, dt.TableName, dt.DataSet);
        }
    }
}
