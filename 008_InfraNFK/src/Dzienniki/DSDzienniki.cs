using System;
using System.Data;

namespace Infra.NFK.Dzienniki
{
    /// <summary>
    /// Dane dzienników (DSDzienniki.xsd): dowody, dekrety i rejestry okresu oraz cztery dzienniki (dekrety, dowody,
    /// rejestry, rodzaje rejestrów) z kolumnami dynamicznymi wzorca wydruku.
    /// </summary>
    public partial class DSDzienniki
    {
        /// <summary>Klucz ExtendedProperties: kolumna dodana wg wzorca (usuwana przy zmianie wzorca).</summary>
        public const string KluczKolumnaDynamiczna = "KolumnaDynamiczna";
        /// <summary>Klucz ExtendedProperties: opis kolumny (nagłówek wydruku).</summary>
        public const string KluczKolumnaNazwa = "KolumnaNazwa";
        /// <summary>Klucz ExtendedProperties: nazwy funkcji kolumny.</summary>
        public const string KluczKolumnaNazwaPelna = "KolumnaNazwaPelna";
        /// <summary>Klucz ExtendedProperties: numery funkcji kolumny (short[]).</summary>
        public const string KluczFunkcje = "Funkcje";
        /// <summary>Klucz ExtendedProperties: wartość wyrównana do prawej.</summary>
        public const string KluczKolumnaWyrowanieDoPrawej = "WyrownanieDoPrawej";
        /// <summary>Klucz ExtendedProperties: wartość w wielu liniach.</summary>
        public const string KluczKolumnaZawieraZnakiNowejLinii = "ZnakiNowejLinii";
        /// <summary>Klucz ExtendedProperties: kolumna kwot w walucie (KolumnaWaluty).</summary>
        public const string KluczKolumnaDopisanaWaluty = "KolumnaWaluty";

        /// <summary>
        /// Tabela dziennika danego rodzaju: DEKRETY, DOWODY, REJESTRY, RDREJESTRU.
        /// </summary>
        public DataTable DajTabeleDlaRodzajuDziennika(string rodzajDziennika)
        {
            switch (rodzajDziennika)
            {
                case "DEKRETY": return this.Dekrety;
                case "DOWODY": return this.Dowody;
                case "REJESTRY": return this.Rejestry;
                case "RDREJESTRU": return this.RdRejestru;
            }
            throw new ArgumentException("Nieznany rodzaj dziennika: " + rodzajDziennika, "rodzajDziennika");
        }
    }
}
