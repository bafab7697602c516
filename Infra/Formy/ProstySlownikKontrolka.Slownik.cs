namespace Infra.Formy
{
    public partial class ProstySlownikKontrolka
    {
        /// <summary>Opis (nazwa) pozycji słownika o kluczu z pola</summary>
        public string _Nazwa => lblOpis.Text;

        /// <summary>Tylko tekst pola jest tylko do odczytu (szukanie w słowniku zostaje)</summary>
        public bool ReadOnlyText
        {
            get { return txtKlucz.ReadOnly; }
            set { txtKlucz.ReadOnly = value; }
        }

        /// <summary>Słownik pola: klasa dziedzinowa (z biblioteki plikDLL) i człony dokładane przed i po kluczu z pola</summary>
        public void UstawKlaseDziedzinowa(string klasaDziedzinowa, string plikDLL, string czlonPrzed, string czlonPo)
        {
            KlasaDziedzinowa = klasaDziedzinowa;
            PlikDLL = plikDLL;
            CzlonPrzed = czlonPrzed ?? "";
            CzlonPo = czlonPo ?? "";
            Rozpoznaj();
        }

        /// <summary>Czy pole jest poprawne (Sprawdz bez błędu)</summary>
        public bool _IsOk() => Sprawdz() == "";
    }
}
