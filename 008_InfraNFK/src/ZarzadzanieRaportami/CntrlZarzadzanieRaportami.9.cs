namespace Infra.NFK.ZarzadzanieRaportami
{
    public partial class CntrlZarzadzanieRaportami
    {
    }
}
