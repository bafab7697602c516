namespace Infra.NFK.GeneratorPK
{
    /// <summary>
    /// Rodzaje algorytmu PK.
    /// </summary>
    public enum AlgorytmPKEnum
    {
        ///<summary>
        ///Konto docelowe takie samo jak podstawa.
        ///</summary>
        Podstawa,

        ///<summary>
        ///Konto docelowe znajduje w tabeli konwersji.
        ///</summary>
        Konwersja,

        ///<summary>
        ///Konto docelowe wg wskazań.
        ///</summary>
        Wskazanie,

        ///<summary>
        ///Konto docelowe znajduje w tabeli wskaźników.
        ///</summary>
        Wskaznik,

        ///<summary>
        ///Weź do wskaźnika.
        ///</summary>
        WezDoWsk,

        ///<summary>
        ///Pomiń przy naliczeniu wskaźnika.
        ///</summary>
        PominWsk
    }
}
