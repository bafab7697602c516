/*
 * Converts StatusDokumentowEnum document statuses, kept as an array in
 * ParametryRaportu.StatusDokumentow, to short codes and Polish labels, and parses codes back.
 * StatusDokumentowEnumParser.Parse calls DajKod for each of the five members, so codes are defined
 * only in DajKod and both must list the same members.
 */
namespace Infra.NFK.ZarzadzanieRaportami
{
    public static class StatusDokumentowEnumRozszerzenia
    {
        /// <summary>
        /// "B", "BK" and "BZ" share a first letter, so lookups must compare whole strings, as Parse
        /// does.
        /// </summary>
        public static string DajKod(this StatusDokumentowEnum status)
        {
            switch (status)
            {
                case StatusDokumentowEnum.Zaksiegowany: 
                    return "BK";
                case StatusDokumentowEnum.ZaksiegowanyMcZamkniety: 
                    return "Z";
                case StatusDokumentowEnum.ZbilansowanyNiezatwierdzony: 
                    return "B";
                case StatusDokumentowEnum.ZbilansowanyZatwierdzony: 
                    return "BZ";
                case StatusDokumentowEnum.Niezbilansowany: 
                    return "N";
                default: throw new System.ArgumentException();
            }
        }

        public static string DajOpis(this StatusDokumentowEnum status)
        {
            switch (status)
            {
                case StatusDokumentowEnum.Zaksiegowany: 
                    return "Zaksięgowany";
                case StatusDokumentowEnum.ZaksiegowanyMcZamkniety: 
                    return "Zaksięgowany mc zamknięty";
                case StatusDokumentowEnum.ZbilansowanyNiezatwierdzony: 
                    return "Zbilansowany niezatwierdzony";
                case StatusDokumentowEnum.ZbilansowanyZatwierdzony: 
                    return "Zbilansowany zatwierdzony";
                case StatusDokumentowEnum.Niezbilansowany:
                    return "Niezbilansowany";
                default: throw new System.ArgumentException();
            }
        }

    }

    public static class StatusDokumentowEnumParser
    {
        /// <summary>
        /// Tracing "BZ": it fails against "BK", "Z" and "B" and matches on the fourth check, giving
        /// ZbilansowanyZatwierdzony. Matching is case sensitive, unlike WalutaEnumParser, so "bz"
        /// throws; null matches nothing and also throws.
        /// </summary>
        public static StatusDokumentowEnum Parse(string kod)
        {
            if (kod == StatusDokumentowEnumRozszerzenia.DajKod(StatusDokumentowEnum.Zaksiegowany))
                return StatusDokumentowEnum.Zaksiegowany;

            if (kod == StatusDokumentowEnumRozszerzenia.DajKod(StatusDokumentowEnum.ZaksiegowanyMcZamkniety))
                return StatusDokumentowEnum.ZaksiegowanyMcZamkniety;

            if (kod == StatusDokumentowEnumRozszerzenia.DajKod(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony))
                return StatusDokumentowEnum.ZbilansowanyNiezatwierdzony;

            if (kod == StatusDokumentowEnumRozszerzenia.DajKod(StatusDokumentowEnum.ZbilansowanyZatwierdzony))
                return StatusDokumentowEnum.ZbilansowanyZatwierdzony;

            if (kod == StatusDokumentowEnumRozszerzenia.DajKod(StatusDokumentowEnum.Niezbilansowany))
                return StatusDokumentowEnum.Niezbilansowany;

            // Reached for any code not produced by DajKod; the exception message is the text kod.
            throw new System.ArgumentException("kod");
        }
    }
}
