/*
 * Gives the short code for the two OkresRodzajEnum members, "Mc" for Miesiac and "Dz" for Dzien;
 * any other value throws ArgumentException.
 */
namespace Infra.NFK.ZarzadzanieRaportami
{
    public static class OkresRodzajEnumRozszerzenia
    {
        public static string DajKod(this OkresRodzajEnum poziom)
        {
            switch (poziom)
            {
                case OkresRodzajEnum.Miesiac: return "Mc";
                case OkresRodzajEnum.Dzien: return "Dz";
                default: throw new System.ArgumentException();
            }
        }
    }
}
