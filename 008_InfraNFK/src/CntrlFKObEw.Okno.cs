using System;
using Infra.Standardy;

namespace Infra.NFK
{
    /// <summary>Dane i zmiany zakładek okna obiektów ewidencyjnych okresu (FrmFkObEwWyk, -Konta, -Jez, -Kom)</summary>
    public partial class CntrlFKObEw
    {
        /// <summary>Czy okno obiektów pomija swoje klawisze skrótów (edytor tekstu zakładki ma fokus)</summary>
        internal bool KlawiszeWstrzymane { get; private set; }

        /// <summary>Obiekty okresu z nazwami w języku (FKObEw), języki (XJezyki) i kategorie słowników z nazwami w języku (XNagKategoriaJez)</summary>
        public void GetData(DSFKObEw ds, string syJezyka)
        {
            FKObEw.DajWykaz(ds, okres.okresO, syJezyka);
        }

        /// <summary>Konta planu kont okresu z analityką obiektów okresu (FKObEwKonta)</summary>
        public void GetDataKonta(DSFKObEw ds)
        {
            FKObEw.DajKonta(ds, okres.okresO);
        }

        /// <summary>Wstrzymuje (true) albo przywraca klawisze skrótów okna obiektów na czas edycji tekstu w siatce</summary>
        public void SupressKeyEvents(bool wstrzymaj)
        {
            KlawiszeWstrzymane = wstrzymaj;
        }

        /// <summary>Tłumaczenie nazwy słownika (obiektu) na język</summary>
        public void AktualizacjaWykaz(string syJezyka, string sySlow, string nzSlowJez)
        {
            FKObEw.ZapiszNazweJez(syJezyka, sySlow, nzSlowJez);
        }

        /// <summary>Tłumaczenie nazwy kategorii słowników na język</summary>
        public void AktualizacjaKategoria(string syJezyka, char kategoria, string nazwaJez)
        {
            FKObEw.ZapiszNazweKategoriiJez(syJezyka, kategoria, nazwaJez);
        }

        /// <summary>Zapisuje komentarz obiektu; false, gdy zapis się nie powiódł (komunikat pokazany)</summary>
        public bool AktualizacjaKom(FKObEw ob)
        {
            try
            {
                ob.oper = upr.Login;
                ob.dataCzas = DateTime.Now;
                ob.Zmien();
                return true;
            }
            catch (Exception ex)
            {
                OknaDialogowe.ModyfikacjaNiePowiodlaSie(null, ex);
                return false;
            }
        }
    }
}
