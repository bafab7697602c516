using System;

namespace Infra.NFK.ZarzadzanieRaportami
    {
    /// <summary>Enum rejestru sprzedaży/zakupu </summary>
    public enum RejestrSZEnum { RejestrSprzedazy, RejestrZakupu };
    /// <summary>Rodzaj raportu - kolumny/wiersze </summary>
    public enum RodzajRaportuEnum { Kolumny, Wiersze };
    /// <summary>Czy stan na RAPORT czy KOLUMNĘ/WIERSZ</summary>
    public enum OkresRaportuEnum { DlaRaportu, DlaKolumnyWiersza };
    /// <summary>Czy stan na Miesiąc czy Dzień</summary>
    public enum OkresRodzajEnum { Miesiac, Dzien };
    /// <summary>Maska otwarcia okienka wydruku rejestrów VAT: obrachunkowy(wszystkie/wszystkie inne mce) lub podatkowy (wszystkie/wszystkie inne okresy)</summary>
    public enum WariantWydrukuVATEnum { ObrachunkowyWszystkie, ObrachunkowyWszystkieInneMiesiace, ObrachunkowyWybranyStatusVAT, ObrachunkowyWybranaOperacjaVAT, PodatkowyWszystkie, PodatkowyWszystkieInneOkresy, PodatkowyWybranyStatusVAT, PodatkowyWybranaOperacjaVAT, BezOkresuWybranyStatusVAT, BezOkresuWybranaOperacjaVAT };
    /// <summary>Rodzaj okresu VAT - obrachunkowy albo podatkowy</summary>
    public enum OkresVATRodzajEnum { OkresObrachunkowy, OkresPodatkowy, BezWyboruOkresu };
    /// <summary>Okres VAT - miesięczny/kwartalny</summary>
    public enum OkresVATOkresEnum { Miesiac, Kwartal};
    /// <summary>Rodzaj VAT - należny/naliczony</summary>
    public enum JakiVATEnum { VatNalezny, VatNaliczony };
    /// <summary>Rodzaj dat rozrachunkowych - wg. daty księgowej / wg. daty operacji </summary>
    public enum RodzajDatRozrEnum { WgDatyKsiegowej, WgDatyOperacji, RokMiesiac };
    /// <summary>Jakie konta - Zestawy kont</summary>
    public enum RodzajKontEnum { Wszystkie, Bilansowe, WynikoweKosztZespol4, WynikoweKosztZespol5, WynikoweKosztZespol7, WynikowePrzychod, TechniczneBilansowe, Pozabilansowe };
    /// <summary>Jakie sumy - TPK/TPKi/Persaldo</summary>
    public enum SaldaEnum { TPK, TPKi, Persaldo };
    /// <summary>Jakie obiekty ewidencyjne</summary>
    public enum ObiektyEwidencyjneEnum { Wszystkie, BezWybranychObiektow, TylkoWybraneObiekty, Niezdefiniowane };
    /// <summary>Stan rozrachunków: rozliczone, nierozliczone lub rozliczone częściowo</summary>
    public enum StatusRozliczeniaEnum { Nierozliczone, Rozliczone, RozliczoneCzesciowo };
    /// <summary>Status dokumentów: zaksięgowany, zaksięgowany w zamkniętym mc, zbilansowany niezatwierdzony/zatwierdzony, niezbilansowany</summary>
    public enum StatusDokumentowEnum { Zaksiegowany, ZaksiegowanyMcZamkniety, ZbilansowanyNiezatwierdzony, ZbilansowanyZatwierdzony, Niezbilansowany };
    /// <summary>Status VAT: bez/bez kwalifikowanych/bez kwalifikowanych w okresie/kwalifikowane/VAT</summary>
    public enum StatusVATEnum { Bez, BezKwalif, BezKwalifW, KCalosc, KCzesc, KDoZmian, KKorCalosc, KKorCzesc, VatCalosc, VatCzesc, VatZmiana, VatKorektaCalosc, VatKorektaCzesc };
    /// <summary>Waluta: PLN/PLN i inne/tylko konta walutowe/tylko konta walutowe w walucie</summary>
    public enum WalutaEnum { PLN, PLNIInne, TylkoKontaWalutowe, TylkoKontaWalutoweWWalucie, Wszystkie };
    /// <summary>Poziom prezentacji waluty: na najniższej wybranej analityce/na wszystkich poziomach konta </summary>
    public enum WalutaPozionPrezentacjiEnum { NaNajnizszejWybranejAnalityce, NaWszystkichPoziomachKonta };
    /// <summary>Prezentacja wartości: w wierszach lub w kolumnach</summary>
    public enum PrezentacjaWartosciEnum { Wiersze, Kolumny };
    /// <summary>Rozrachunkowe: wszystkie rozrachunkowe lub rozrachunkowe dla obiektu ewidencji </summary>
    public enum RozrachunkoweEnum { NiezdefiniowanyWybor, WszystkieRozrachunkowe, RozrachunkoweDlaObiektuEwid };
    /// <summary>Wykluczone: zera na wszystkich analitykach / zera na wszystkich miesięcz </summary>
    public enum BezZerowychKontEnum { NiezdefiniowanyWybor, BezKontZSaldamiZerowymi, BezKontZWszystkimiWartosciamiZerowymi };
    /// <summary>Z zadanym poziomem/bez zadanego poziomu </summary>
    public enum PoziomZnacznikaEnum { ZnacznikiDoPoziomu, ZnacznikiTylkoZPoziomu };
    /// <summary>Z zadanym poziomem/bez zadanego poziomu </summary>
    public enum PoziomKontEnum { KontaDoPoziomu, KontaTylkoZPoziomu};
    /// <summary>Wykluczone: ostatnie zerowe lub wszystkie zerowe okresy</summary>
    public enum BezZerowychOkresowEnum { NiezdefiniowanyWybor, BezOstatnich, BezWszystkichZerowych };
    /// <summary>Sposób selekcji dokumentów: wprowadzany, wg definicji lub lista dowodów</summary>
    public enum WyborDokumentowMetodaEnum { Wprowadzany, WgDefinicji, ListaDowodow};
    /// <summary>Sposób selekcji kont: wprowadzany lub wg definicji</summary>
    public enum WyborKontMetodaEnum { Wprowadzany, WgDefinicji };
    /// <summary>Sposób selekcji obiektów ewidencji: wprowadzany lub wg definicji</summary>
    public enum WyborObEwMetodaEnum { Wprowadzany, WgDefinicji};
    /// <summary>działanie na obiektach ewidencji: dodanie / odjęcie</summary>
    public enum WybObEwDzialanieEnum { Plus, Minus};
    /// <summary>działanie wyboru kont: dodanie / odjęcie</summary>
    public enum WybKontDzialanieEnum { Plus, Minus };
    /// <summary>Sposób uporządkowania: wprowadzany lub wg definicji</summary>
    public enum UporzadkowanieMetodaEnum { Wprowadzany, WgDefinicji };
    /// <summary>Wzorzec selekcji rozrachunków: z okresu, z saldem w okresie, z saldem na koniec</summary>
    public enum WzorzecSelekcjiRozrEnum { RozrachunkiZOkresu, RozrachunkiZSaldemWOkresie, RozrachunkiZSaldemNaKoniec };
    /// <summary>Faktury do paragonu: nie uwzględniaj / tylko faktury do paragonu</summary>
    public enum FakturyDoParagonuEnum { NieUwzgledniaj, TylkoFakturyDoParagonu };
    /// <summary>Raport obrotów i sald dla kont / dla obiektów ewidencyjnych</summary>
    public enum RaportDlaEnum { Konta, Obiekty };
}
