// Stand-in for the ComponentOne C1FlexGrid control: the C1.Win.C1FlexGrid.Util namespace that some files import.
namespace C1.Win.C1FlexGrid.Util
{
    internal static class Pomocnicze { }
}
