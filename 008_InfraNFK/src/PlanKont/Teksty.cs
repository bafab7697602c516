namespace Infra.NFK.PlanKont
{
    /// <summary>
    /// Teksty pomocy wg. naglowkow w interfejsie planu kont
    /// </summary>
    class Teksty
    {
        /// <summary>
        /// The empty public constructor lets callers create an instance, but the instance holds no
        /// state: every text is a static readonly field, so callers can read it through the type
        /// name without one, and no instance can change it. The fields are filled once when the
        /// type is first initialised and can't be reassigned afterwards, so a text can only change
        /// by editing it here. Line breaks inside the texts are written as "\r\n", the Windows line
        /// ending, so a multi-line control shows each part on its own line; a bare "\n" would not
        /// match the rest. Texts that describe options of one attribute share a leading number in
        /// their field names, for example s41 to s44 for account purpose and s101 to s103 for tax
        /// behaviour. Keep that grouping when adding a text, and keep the existing names, because
        /// the field name is what callers use to pick a text.
        /// </summary>
        public Teksty() { }

        /// <summary>
        /// Poziom dekretacji
        /// </summary>
        public static readonly string s31 = "Poziom dekretacji - określa konto na które dekretujemy dokumenty. \r\nAtrybut "
            + "ten powinna posiadać ostatnia analityka w strukturze konta lub syntetyka nie posiadająca kont analitycznych. "
            + "\r\nKonto które nie posiada tak zdefiniowanego atrybutu nie jest aktywne dla dekretacji dokumentow";

        /// <summary>
        /// Typ konta wg przeznaczenia
        /// BILANSOWE
        /// </summary>
        public static readonly string s41 = "BILANSOWE konta których salda zmieniają stan aktywów i pasywów "
            + "\r\nprzedsiębiorstwa na podstawie sald tych kont sporządzana jest tabela bilansu";
        /// <summary>
        /// Typ konta wg przeznaczenia
        /// WYNIKOWE
        /// </summary>
        public static readonly string s42 = "WYNIKOWE konta na których ewidencjonuje się koszty i przychody "
            + "\r\nprzedsiębiorstwa na podstawie sald tych kont sporządzany jest Rachunek Zysków i Strat";
        /// <summary>
        /// Typ konta wg przeznaczenia
        /// TECHNICZNE
        /// </summary>
        public static readonly string s43 = "TECHNICZNE nie ujmowanie w bilansie ani w rachunku wyników, ujmowanie" +
            " w bilansowaniu obrotów dowodu księgowego";
        /// <summary>
        /// Typ konta wg przeznaczenia 
        /// POZABILANSOWE
        /// </summary>
        public static readonly string s44 = "POZABILANSOWE konta, które nie mają wpływu na Bilans, ani Rachunek Zysków i Strat, "
            + "\r\nnie ujmowanie w bilansowaniu obrotów dowodu księgowego";

        /// <summary>
        /// Wyswietlanie salda na kontach AKTYWNYCH
        /// </summary>
        public static readonly string s51 = "AKTYWNE konta wykazywane w bilansie po stronie aktywów";
        /// <summary>
        /// Wyswietlanie salda na kontach PASYWNYCH
        /// </summary>
        public static readonly string s52 = "PASYWNE konta wykazywane w bilansie po stronie pasywów";
        /// <summary>
        /// Wyswietlanie salda na kontach AKTYWNO-PASYWNYCH
        /// </summary>
        public static readonly string s53 = "AP Aktywno-Pasywne konta wykazywane w zależności od wykazywanego salda "
            + "po stronie aktywów lub pasywów";
        /// <summary>
        /// Wyswietlanie salda na kontach WYNIKOWYCH DODATNICH
        /// </summary>
        public static readonly string s54 = "W+ Wynikowe przychodowe, wpływające dodatnio na wynik finansowy";
        /// <summary>
        /// Wyswietlanie salda na kontach WYNIKOWYCH UJEMNYCH
        /// </summary>
        public static readonly string s55 = "W- Wynikowe kosztowe, wpływające ujemnie na wynik finansowy";

        /// <summary>
        /// Strona salda (czy wyswietlanie kont na salda strony WN/MA)
        /// </summary>
        public static readonly string s61 = "Strona salda "
            + "określenie strony, po której wykazywane ma być saldo konta\r\nWN - saldo wykazywane ma być po stronie WN ewentualnie ze znakiem minus\r\n"
            + "MA - saldo wykazywane po stronie MA ewentualnie ze znakiem minus\r\nWN lub MA - saldo wykazywane po stronie większych obrotów WN lub MA zawsze dodatnie";

        /// <summary>
        /// Czy kont aktywno-pasywne ma co do zasady wyswietlac saldo tylko stronie WN/MA
        /// </summary>
        public static readonly string s71 = "Persaldo dla kont aktywno-pasywnych "
            + "określenie czy prezentowane saldo ma być wykazywanym po stronie WN lub MA";

        /// <summary>
        /// Czy konta aktywno-pasywne ma co do zasady wyswietlac sald dwustronne
        /// </summary>
        public static readonly string s72 = "Saldo dwustronne dla kont aktywno-pasywnych saldo może występować "
            + "po stronie WN i jednocześnie po stronie MA. \r\nSaldo dwustronne jest sumą sald analitycznych przy założeniu że " +
            "ostatnia w strukturze konta analityka wykazuje saldo po jednej stronie";

        /// <summary>
        /// Statystycznosc salda na kontach dwustronnych - brak uwględniania w sumie sald
        /// </summary>
        public static readonly string s81 = "Typ salda - statystyczne oznacza dla salda dwustronnego że saldo z tego poziomu analityki "
            + "nie wchodzi do sumy sald zestawienia obrotów i sald kont wyższego poziomu";

        /// <summary>
        /// Typ rachunku: rozrachunkowe
        /// </summary>
        public static readonly string s91 = "Rozrachunkowe - konto rozrachunkowe";

        /// <summary>
        /// Rzoaj rachunku: podatkowe
        /// </summary>
        public static readonly string s101 = "Podatkowe"
            + " - zapisy dokonywane na tym koncie będą miały domyślnie atrybut 'podatkowe'.\r\nData powstania "
            + "obowiązku podatkowego uzupełniana jest domyślnie wg parametrów.\r\nPrzy dekretacji istnieje "
            + "możliwość zmiany daty powstania obowiązku podatkowego oraz zmiany atrybutu na niepodatkowy, "
            + "podatkowy zmienny lub podatkowy przejściowy.";

        /// <summary>
        /// Rodzaj rachwnku: niepodatkowe
        /// </summary>
        public static readonly string s102 = "Niepodatkowe"
            + " -zapisy dokonywane na tym koncie będą miały domyślnie atrybut 'niepodatkowe'.\r\nPrzy księgowaniu "
            + "istnieje możliwość zmiany atrybutu na:\r\n-podatkowe (trwałe),\r\n-podatkowe zmienne ,\r\n-podatkowe przejściowe .";

        /// <summary>
        /// Rodzaj rachunku: kartoteka
        /// </summary>
        public static readonly string s103 = "Kartoteka - bez rozrachunku";

        /// <summary>
        /// Rodzaj rozrachunku: uproszczony
        /// </summary>
        public static readonly string s111 = "Rodzaj rozrachunku " + "Uproszczony";

        /// <summary>
        /// Rodzaj rozrachunku: pelny
        /// </summary>
        public static readonly string s112 = "Rodzaj rozrachunku " + "Pełny";

        /// <summary>
        /// Rodzaj rachunku: walutowe
        /// </summary>
        public static readonly string s121 = "Walutowe - konto walutowe na których prowadzone są równoległe " +
            "kartoteki w dowolnych walutach transakcyjnych i w walucie polskiej";
    }
}
