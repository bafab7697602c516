using System;
using System.Data;

namespace Infra.Formy
{
    /// <summary>
    /// Kolumna raportu z wartością kolumny danych bieżącego wiersza (wyrażenie pola: nazwa kolumny danych),
    /// sformatowaną według Format
    /// </summary>
    public class KolumnaWyliczana : KolumnaRaportu
    {
        public KolumnaWyliczana(string nazwa, string wyrazenie) : base(nazwa)
        {
            Wyrazenie = wyrazenie;
            poleWartosci.Text = wyrazenie;
            poleWartosci.Calculated = true;
        }

        /// <summary>Nazwa kolumny danych, z której pole bierze wartość</summary>
        public string Wyrazenie { get; }

        public override void WypelnijWartosc(object zrodloDanych)
        {
            DataRow wiersz = zrodloDanych is DataRowView widok ? widok.Row : zrodloDanych as DataRow;
            object wartosc = wiersz != null && wiersz.Table.Columns.Contains(Wyrazenie) ? wiersz[Wyrazenie] : null;
            if (wartosc == null || wartosc is DBNull)
                poleWartosci.Text = String.Empty;
            else if (wartosc is IFormattable f && !String.IsNullOrEmpty(Format))
                poleWartosci.Text = f.ToString(Format, null);
            else
                poleWartosci.Text = Convert.ToString(wartosc);
        }
    }
}
