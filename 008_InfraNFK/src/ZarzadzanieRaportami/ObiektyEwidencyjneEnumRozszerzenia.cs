/*
 * Maps each ObiektyEwidencyjneEnum value, the choice ParametryRaportu keeps for which registry
 * objects a report covers, to a short code and a Polish display label. Both methods switch over
 * the same four members and throw ArgumentException, with no message, for any other value.
 */
namespace Infra.NFK.ZarzadzanieRaportami
{
    public static class ObiektyEwidencyjneEnumRozszerzenia
    {
        public static string DajKod(this ObiektyEwidencyjneEnum status)
        {
            switch (status)
            {
                case ObiektyEwidencyjneEnum.Wszystkie: return "W";
                case ObiektyEwidencyjneEnum.BezWybranychObiektow: return "Bez";
                case ObiektyEwidencyjneEnum.TylkoWybraneObiekty: return "Z";
                // ParametryRaportu starts ObiektyEwidencyjne at Niezdefiniowane, so a fresh
                // instance yields the code "N" here.
                case ObiektyEwidencyjneEnum.Niezdefiniowane: return "N";
                default: throw new System.ArgumentException();
            }
        }

        public static string DajOpis(this ObiektyEwidencyjneEnum status)
        {
            switch (status)
            {
                case ObiektyEwidencyjneEnum.Wszystkie: return "Wszystkie";
                case ObiektyEwidencyjneEnum.BezWybranychObiektow: return "Bez wybranych obiektów";
                case ObiektyEwidencyjneEnum.TylkoWybraneObiekty: return "Tylko wybrane obiekty";
                case ObiektyEwidencyjneEnum.Niezdefiniowane: return "Niedefiniowany wybór";
                default: throw new System.ArgumentException();
            }
        }
    }
}
