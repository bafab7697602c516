/*
 * Maps a text code back to its AlgKthEnum member by comparing it, in turn, with the code
 * AlgKthEnumRozszerzenia.DajKod gives for each member.
 */
namespace Infra.NFK.Wyciagi
{
    public static class AlgKthEnumParser
    {
        public static AlgKthEnum Parse(string kod)
        {
            if (kod == AlgKthEnumRozszerzenia.DajKod(AlgKthEnum.NrZWyciagu))
                return AlgKthEnum.NrZWyciagu;

            if (kod == AlgKthEnumRozszerzenia.DajKod(AlgKthEnum.NazwaIAdresZWyciagu))
                return AlgKthEnum.NazwaIAdresZWyciagu;

            if (kod == AlgKthEnumRozszerzenia.DajKod(AlgKthEnum.KontoBankoweZWyciagu))
                return AlgKthEnum.KontoBankoweZWyciagu;

            // String == is ordinal and case-sensitive, so a code differing only in case or spacing
            // also lands here.
            throw new System.ArgumentException("kod");
        }
    }
}
