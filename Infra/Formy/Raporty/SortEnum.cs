using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>Kierunek sortowania kolumny pod nazwą, której używają dzienniki (KolumnaSortowania.KierunekSortowania)</summary>
    public static class SortEnum
    {
        public const SortOrder Brak = SortOrder.None;
        public const SortOrder Rosnaco = SortOrder.Ascending;
        public const SortOrder Malejaco = SortOrder.Descending;
    }
}
