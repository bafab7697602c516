using System.Data;

namespace Infra.Standardy
{
    /// <summary>Klasa dziedzinowa, która podaje pełną nazwę obiektu</summary>
    public interface INazwaPelna
    {
        string DajNazwePelna();
    }

    /// <summary>Klasa dziedzinowa, która podaje skróconą nazwę obiektu</summary>
    public interface INazwaSkr
    {
        string DajNazweSkr();
    }

    /// <summary>Klasa dziedzinowa, która wczytuje wszystkie obiekty słownika (sySlow) okresu do zbioru danych</summary>
    public interface IDajWszystko
    {
        DataSet DajWszystkoOkresO(DataSet ds, string sySlow);
        DataSet DajWszystkoOkresO(DataSet ds, string sySlow, int okresO);
    }

    /// <summary>Parametr programu (np. parametr globalny modułu FK) z wartością tekstową</summary>
    public interface IParametr
    {
        string DajWartosc();
    }
}
