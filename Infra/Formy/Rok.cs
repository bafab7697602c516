using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>
    /// Pole roku: liczba (numRok) od początku wieku (PoczatekWieku) do roku o sto lat późniejszego; wykrzyknik (znak błędu)
    /// pokazuje się z lewej albo z prawej strony pola
    /// </summary>
    public class Rok : UserControl
    {
        public NumericUpDown numRok = new NumericUpDown { Name = "numRok", Minimum = 1900, Maximum = 2100, Width = 70 };
        private int poczatekWieku = 1900;

        public Rok()
        {
            numRok.Value = DateTime.Today.Year;
            numRok.Location = new Point(16, 0);
            Controls.Add(numRok);
            Height = numRok.Height;
        }

        /// <summary>Najmniejszy rok do wyboru</summary>
        public int PoczatekWieku
        {
            get { return poczatekWieku; }
            set
            {
                poczatekWieku = value;
                numRok.Minimum = Math.Min(value, (int)numRok.Value);
                numRok.Maximum = value + 100;
            }
        }

        public int Wartosc
        {
            get { return (int)numRok.Value; }
            set { numRok.Value = Math.Max(numRok.Minimum, Math.Min(numRok.Maximum, value)); }
        }

        /// <summary>Miejsce na znak błędu z lewej strony pola (inaczej z prawej)</summary>
        public bool WykrzyknikZLewej
        {
            get { return numRok.Left > 0; }
            set { numRok.Left = value ? 16 : 0; }
        }
    }
}
