namespace Infra.NFK.Rozrachunki
{
    /// <summary>Stan rozrachunków: aktualny, na dzień wg daty księgowej (sporządzenia) lub wg daty operacji</summary>
    public enum StanNaDzienEnum { StanAktualny, StanNaDzienKsiegowy, StanNaDzienOperacji }
}
