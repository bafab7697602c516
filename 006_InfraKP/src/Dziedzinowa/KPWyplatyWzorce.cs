using System.Data;
using Infra.Bazy;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Wzorzec listy płac (tabela KPWyplatyWzorce): jak etap 10 zbiera dane na listę - '0' wcale, '1' wszystkie składniki
    /// danego rodzaju, '2' tylko składniki wzorca (KPWyplatyWzorceSkladniki); absencje i zasiłki: '1' ('49') wszystkie, '2' ('50') ze wzorca.
    /// Rodzaje: JakZSS_typU - składniki umowne (słownik 'S', typ 'U'), JakZSS_typS - stałe składniki umowy, JakZSA - absencje,
    /// JakZSZ - zasiłki, JakZSE - ewidencja czasu pracy, JakZSU - składki ubezpieczeń, JakZSP - pożyczki.
    /// </summary>
    [Infra.Formy.InitDb()]
    public class KPWyplatyWzorce
    {
        public string wzorzecLP;
        public char jakZSS_typU = '0';
        public char jakZSS_typS = '0';
        public char jakZSA = '0';
        public char jakZSZ = '0';
        public char jakZSE = '0';
        public char jakZSU = '0';
        public char jakZSP = '0';

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Wzorzec o symbolu; null, gdy go nie ma</summary>
        public static KPWyplatyWzorce DajObiekt(string wzorzecLP)
        {
            DataTable dt = baza.PolDajDT_DA("select WzorzecLP, JakZSS_typU, JakZSS_typS, JakZSA, JakZSZ, JakZSE, JakZSU, JakZSP from KPWyplatyWzorce where WzorzecLP=@0",
                Par.L(Par.T(wzorzecLP ?? "")));
            if (dt.Rows.Count == 0)
                return null;
            DataRow r = dt.Rows[0];
            return new KPWyplatyWzorce
            {
                wzorzecLP = Kol.T(r, "WzorzecLP"), jakZSS_typU = Kol.C(r, "JakZSS_typU") ?? '0', jakZSS_typS = Kol.C(r, "JakZSS_typS") ?? '0',
                jakZSA = Kol.C(r, "JakZSA") ?? '0', jakZSZ = Kol.C(r, "JakZSZ") ?? '0', jakZSE = Kol.C(r, "JakZSE") ?? '0', jakZSU = Kol.C(r, "JakZSU") ?? '0',
                jakZSP = Kol.C(r, "JakZSP") ?? '0'
            };
        }

        /// <summary>Czy etap bierze składnik przy sposobie jak ('1' wszystkie, '2' tylko składniki wzorca, inny - żaden)</summary>
        public static bool CzyBrac(char jak, string wzorzecLP, string kodSkPl)
        {
            return jak == '1' || (jak == '2' && KPWyplatyWzorceSkladniki.CzyIstnieje(wzorzecLP, kodSkPl));
        }
    }

    /// <summary>Składniki wzorca listy płac (tabela KPWyplatyWzorceSkladniki)</summary>
    [Infra.Formy.InitDb()]
    public class KPWyplatyWzorceSkladniki
    {
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Czy składnik jest we wzorcu</summary>
        public static bool CzyIstnieje(string wzorzecLP, string kodSkPl)
        {
            return baza.PolDajInt("select count(*) from KPWyplatyWzorceSkladniki where WzorzecLP=@0 and KodSkPl=@1", Par.L(Par.T(wzorzecLP ?? ""), Par.T(kodSkPl ?? ""))) > 0;
        }
    }
}
