namespace Infra.NFK.Rozrachunki
{
    /// <summary>Wynik porównania rozrachunku dekretu z jego stanem w bazie</summary>
    public enum RodzajZmianyRDekretuEnum { BezZmiany, BrakDanych, ZmianaDanych, BlokadaDowodu }
}
