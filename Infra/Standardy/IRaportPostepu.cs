namespace Infra.Standardy
{
    /// <summary>
    /// Raportowanie postępu długiej czynności (RaportPostepuDialog): liczba kroków, kroki wykonane,
    /// wiadomość; anulowanie zgłasza okno, a logika potwierdza, że je obsłużyła
    /// </summary>
    public interface IRaportPostepu
    {
        /// <summary>Początek pracy o podanej liczbie kroków</summary>
        void RaportPoczatekPracy(int iloscElem);
        /// <summary>Wykonano kolejne kroki</summary>
        void RaportPostep(int iloscWykonanychElem);
        /// <summary>Wiadomość o bieżącej czynności</summary>
        void RaportWiadomosc(string wiadomosc);
        /// <summary>Koniec pracy</summary>
        void RaportKoniecPracy();
        /// <summary>Użytkownik zażądał anulowania</summary>
        bool AnulowanieZadane { get; }
        /// <summary>Logika przerwała pracę na żądanie anulowania</summary>
        bool AnulowaniePrzetworzone { get; set; }
    }
}
