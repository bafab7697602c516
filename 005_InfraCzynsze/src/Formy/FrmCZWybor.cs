using System;
using System.Data;
using System.Windows.Forms;

namespace Infra.Czynsze
{
    /// <summary>
    /// Okno warunków wydruku czynszów: pola dodane przez wywołującego; OK zamyka okno, gdy Sprawdz (jeśli podane)
    /// zwróci true
    /// </summary>
    public class FrmCZWybor : FrmCZEdycja
    {
        /// <summary>Sprawdzenie pól przed OK; false zostawia okno otwarte</summary>
        public Func<FrmCZWybor, bool> Sprawdz;

        public FrmCZWybor(string tytul)
        {
            Text = tytul;
            nowy = true;
        }

        public TextBox Pole(string nazwa, string opis, string wartosc, int dlugosc) { return Tekst(nazwa, opis, wartosc, dlugosc); }

        public ComboBox PoleListy(string nazwa, string opis, DataTable dane, string wartosci, string opisy, object wartosc)
        {
            return Lista(nazwa, opis, dane, wartosci, opisy, wartosc);
        }

        public CheckBox Znacznik(string nazwa, string opis, bool wartosc)
        {
            CheckBox c = new CheckBox { Name = nazwa, Text = opis, Checked = wartosc, AutoSize = true };
            tab.Controls.Add(new Label());
            tab.Controls.Add(c);
            return c;
        }

        /// <summary>Liczba całkowita z pola w zakresie; inaczej ostrzeżenie i false</summary>
        public bool Calkowita(TextBox t, int od, int doWartosci, string opis, out int wynik)
        {
            if (int.TryParse(t.Text.Trim(), out wynik) && wynik >= od && wynik <= doWartosci)
                return true;
            return Blad("Podaj " + opis + " (" + od + "-" + doWartosci + ")", t);
        }

        protected override bool Zapisz() { return Sprawdz == null || Sprawdz(this); }
    }
}
