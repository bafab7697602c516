namespace Infra.NFK.GeneratorPK
{
    /// <summary>
    /// Rodzaje wskaźnika konta docelowego.
    /// </summary>
    public enum WskaznikKontoDocEnum
    {
        ///<summary>
        ///Z konta podstawy DOC.
        ///</summary>
        Podstawa,

        ///<summary>
        ///Z konta docelowego DOC.
        ///</summary>
        Docelowe
    }
}
