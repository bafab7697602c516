using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Report;

namespace Infra.Formy
{
    /// <summary>
    /// Prowadzi kolumny raportu w jednej sekcji: układa ich pola od lewej (w miejscu pola-znacznika menedżera,
    /// które wtedy się chowa) i przy każdym wydruku sekcji wpisuje do nich wartości bieżącego wiersza danych.
    /// Menedżer zapisuje się w Tag raportu, skąd biorą go raporty nadrzędne (skalowanie podraportów).
    /// </summary>
    public class MenedzerKolumnRaportu
    {
        private readonly List<KolumnaRaportu> kolumny = new List<KolumnaRaportu>();
        private readonly Field poleMenedzera;
        private int indeksWiersza = -1;
        private bool ulozone;

        public MenedzerKolumnRaportu(Field poleMenedzera)
            : this(poleMenedzera.ParentReport, poleMenedzera.Section, poleMenedzera)
        {
        }

        public MenedzerKolumnRaportu(C1Report raport, SectionTypeEnum sekcja)
            : this(raport, sekcja, null)
        {
        }

        public MenedzerKolumnRaportu(C1Report raport, SectionTypeEnum sekcja, Field poleMenedzera)
            : this(raport, sekcja, poleMenedzera, true)
        {
        }

        /// <param name="zapiszWTagu">czy menedżer ma być zapisany w Tag raportu</param>
        public MenedzerKolumnRaportu(C1Report raport, SectionTypeEnum sekcja, Field poleMenedzera, bool zapiszWTagu)
        {
            Raport = raport;
            SekcjaRaportu = sekcja;
            this.poleMenedzera = poleMenedzera;
            if (zapiszWTagu)
                raport.Tag = this;
            raport.StartReport += (s, e) => { indeksWiersza = -1; PrzygotujKolumny(); };
            raport.PrintSection += Raport_PrintSection;
        }

        public C1Report Raport { get; }
        public SectionTypeEnum SekcjaRaportu { get; }
        public IEnumerable<KolumnaRaportu> Kolumny => kolumny;
        public int LiczbaKolumn => kolumny.Count;

        public void DodajKolumne(KolumnaRaportu kolumna)
        {
            kolumny.Add(kolumna);
            ulozone = false;
        }

        /// <summary>Szerokość obszaru na kolumny: pola-znacznika, a bez niego szerokość raportu</summary>
        public int SzerokoscObszaru
        {
            get
            {
                double szer = poleMenedzera != null ? poleMenedzera.Width : Raport.Layout.Width;
                return (int)szer;
            }
        }

        /// <summary>Suma szerokości widocznych kolumn</summary>
        public int SzerokoscObszaruObliczonaZKolumn => (int)kolumny.Where(k => k.Widoczna).Sum(k => (double)k.StylKolumny.Width);

        /// <summary>Wysokość wiersza kolumn: pola-znacznika, a bez niego sekcji</summary>
        public double WysokoscWiersza => poleMenedzera != null ? poleMenedzera.Height : Raport.Sections[SekcjaRaportu].Height;

        /// <summary>Wiersze danych raportu</summary>
        private IList Wiersze()
        {
            var zrodlo = Raport.DataSource.Recordset ?? Raport.DataSource.DataObject;
            if (zrodlo == null) return new object[0];
            return ListBindingHelper.GetList(zrodlo) as IList ?? new object[0];
        }

        public int LiczbaWszystkichWierszy => Wiersze().Count;

        /// <summary>Indeks drukowanego wiersza danych</summary>
        public int BiezacyIndexWiersza
        {
            get
            {
                if (Raport.DataSource.Recordset is BindingSource bs && bs.Position >= 0)
                    return bs.Position;
                return Math.Max(indeksWiersza, 0);
            }
        }

        /// <summary>Drukowany wiersz danych (np. DataRowView)</summary>
        public object BiezaceDaneWiersza => DajDaneDlaWiersza(BiezacyIndexWiersza);

        public object DajDaneDlaWiersza(int indeks)
        {
            var wiersze = Wiersze();
            return indeks >= 0 && indeks < wiersze.Count ? wiersze[indeks] : null;
        }

        /// <summary>Układa pola kolumn od lewej krawędzi obszaru menedżera</summary>
        public void PrzygotujKolumny()
        {
            double lewo = poleMenedzera?.Left ?? 0;
            double gora = poleMenedzera?.Top ?? 0;
            double wysokosc = WysokoscWiersza;
            foreach (var kol in kolumny)
            {
                kol.Umiesc(Raport, SekcjaRaportu, lewo, gora, wysokosc, poleMenedzera?.Font ?? Raport.Font);
                if (kol.Widoczna)
                    lewo += kol.StylKolumny.Width;
            }
            if (poleMenedzera != null)
                poleMenedzera.Visible = false;
            ulozone = true;
        }

        /// <summary>Przepisuje szerokości kolumn z innego menedżera (kolumna po kolumnie)</summary>
        public void SynchronizujKolumnyWgManagera(MenedzerKolumnRaportu wzor)
        {
            var wzorKolumny = wzor.kolumny;
            for (int i = 0; i < kolumny.Count && i < wzorKolumny.Count; i++)
            {
                kolumny[i].StylKolumny.SizeType = wzorKolumny[i].StylKolumny.SizeType;
                kolumny[i].StylKolumny.Width = wzorKolumny[i].StylKolumny.Width;
            }
            ulozone = false;
        }

        private void Raport_PrintSection(object sender, ReportEventArgs e)
        {
            if (e.Section != SekcjaRaportu)
                return;
            if (!ulozone)
                PrzygotujKolumny();
            if (SekcjaRaportu == SectionTypeEnum.Detail)
                indeksWiersza++;
            object dane = BiezaceDaneWiersza;
            foreach (var kol in kolumny)
            {
                kol.WypelnijWartosc(dane);
                kol.UstawCzcionke(poleMenedzera?.Font ?? Raport.Font);
            }
        }
    }
}
