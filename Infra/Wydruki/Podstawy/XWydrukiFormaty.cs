namespace Wydruki.Podstawy
{
    /// <summary>
    /// Format wydruku wybrany w ustawieniach wydruku: marginesy strony (mm) i wielkości czcionki (pt), minimalna i
    /// preferowana; wartość pusta - raport zostaje przy swojej
    /// </summary>
    public class XWydrukiFormaty
    {
        public decimal? marginesGora;
        public decimal? marginesDol;
        public decimal? marginesLewo;
        public decimal? marginesPrawo;
        public decimal? czcionkaMinimalnaPt;
        public decimal? czcionkaPreferowanaPt;
    }
}
