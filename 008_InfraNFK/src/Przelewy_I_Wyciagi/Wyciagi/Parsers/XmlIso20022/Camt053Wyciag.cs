using System;
using System.Collections.Generic;

namespace Infra.NFK.Przelewy_I_Wyciagi.Wyciagi.Parsers.XmlIso20022
{
    /// <summary>Wyciąg odczytany z pliku camt.053: rachunek, salda, zaksięgowane operacje i uwagi do importu</summary>
    public class Camt053Wyciag
    {
        public string IdWyciagu { get; set; }
        public string NrRachunku { get; set; }
        public string NumerWyciagu { get; set; }
        public DateTime DataWyciagu { get; set; }
        public string Waluta { get; set; }
        public Camt053Saldo SaldoOtwarcia { get; set; }
        public Camt053Saldo SaldoZamkniecia { get; set; }
        /// <summary>Wyciąg dzielony na części (strony): numer tej części i czy ostatnia</summary>
        public bool PodzielonyNaCzesci { get; set; }
        public int NumerCzesci { get; set; }
        public bool OstatniaCzesc { get; set; }
        public List<Camt053Operacja> Operacje { get; } = new List<Camt053Operacja>();
        public List<string> Ostrzezenia { get; } = new List<string>();
    }

    /// <summary>Saldo wyciągu: strona C (Ma) / D (Wn), kwota bez znaku, waluta, dzień</summary>
    public class Camt053Saldo
    {
        public char Strona { get; set; }
        public decimal Kwota { get; set; }
        public string Waluta { get; set; }
        public DateTime Data { get; set; }
    }

    /// <summary>Operacja wyciągu: strona C (wpływ) / D (obciążenie), kwota bez znaku, referencje, tytuł i kontrahent</summary>
    public class Camt053Operacja
    {
        public decimal Kwota { get; set; }
        public string Waluta { get; set; }
        public char Strona { get; set; }
        public DateTime? DataKsiegowania { get; set; }
        public DateTime? DataWaluty { get; set; }
        public string RefBanku { get; set; }
        public string IdZleceniaKlienta { get; set; }
        public string RefKlienta { get; set; }
        public string KodTranSWIFT { get; set; }
        public string KodOperacjiKlucz { get; set; }
        public string Tytul { get; set; }
        public string NazwaOperacji { get; set; }
        public string NazwaKontrahenta { get; set; }
        public string AdresKontrahenta { get; set; }
        public string RachunekKontrahenta { get; set; }
    }
}
