using System;
using System.Data;
using Infra.Bazy;

namespace Infra.Amor
{
    /// <summary>
    /// Usuwanie wpisów środków trwałych: usunięcie i zapis w tabeli AMUsuniete, kto i kiedy usunął wpis,
    /// w jednej transakcji
    /// </summary>
    internal static class AMUsuniete
    {
        /// <summary>Wykonuje polecenie usuwające jeden wiersz; zwraca false, gdy wiersza nie było</summary>
        internal static bool Usun(DostepBd baza, string tabela, string klucz, string nazwa, string oper, DateTime? dataCzas,
            string sql, params object[] parametry)
        {
            baza.OtworzPolaczenie();
            bool trans = baza.OtworzTransakcje();
            try
            {
                bool usunieto = baza.PolBezW(sql, parametry) == 1;
                if (usunieto)
                    baza.PolBezW("insert into AMUsuniete (Tabela, Klucz, Nazwa, Oper, DataCzas) values (@0, @1, @2, @3, @4)",
                        tabela, DbType.AnsiString, 20, klucz, DbType.AnsiString, 100, nazwa, DbType.AnsiString, 200,
                        oper, DbType.AnsiString, 10, dataCzas, DbType.DateTime, 8);
                if (trans) baza.ZamknijTransakcje(usunieto);
                return usunieto;
            }
            catch
            {
                if (trans) baza.ZamknijTransakcje(false);
                throw;
            }
            finally
            {
                baza.ZamknijPolaczenie();
            }
        }

        /// <summary>Data i czas z wiersza (null dla pustej)</summary>
        internal static DateTime? Data(object wartosc)
        {
            return wartosc == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(wartosc);
        }
    }
}
