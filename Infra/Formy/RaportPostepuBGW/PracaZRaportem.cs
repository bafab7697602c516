using Infra.Standardy;

namespace Infra.Formy.RaportPostepuBGW
{
    /// <summary>Praca wykonywana pod oknem postępu (RaportPostepuDialog.Logika); zwraca wynik pracy</summary>
    public delegate object PracaZRaportem(IRaportPostepu reporter);
}
