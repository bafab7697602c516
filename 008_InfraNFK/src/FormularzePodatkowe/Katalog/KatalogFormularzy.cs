using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.FormularzePodatkowe.Katalog
{
    /// <summary>
    /// Rodzaj utworzonego formularza: deklaracja z wartościami pól, plik JPK, plik tytułu wykonawczego
    /// (plik JPK konstruktory formularzy nazywają PlikJPK_Xml, przekazanie do ePodatnika - JPK)
    /// </summary>
    public enum RodzajFormularzaEnum { Deklaracja_PoleWartosc, JPK, PlikJPK_Xml = JPK, PlikETw_Xml }

    /// <summary>Klasa tworząca formularz podatkowy (deklarację, plik JPK) z danych programu</summary>
    public interface IKonstruktorFormularza
    {
        WynikKonstrukcjiFormularza TworzFormularz();
    }

    /// <summary>
    /// Okno parametrów formularza: pyta o parametry (okres, cel złożenia, …) i przygotowuje konstruktor
    /// formularza; zwraca true, gdy formularz ma być utworzony.
    /// </summary>
    public interface IOknoParametrowFormularza
    {
        IKonstruktorFormularza KonstruktorDeklaracji { get; }

        bool OtworzOkno(Uprawnienia upr, CntrlFormularzePodatkowe cntrl, XSlFormularzePodatkowe formularz, IWin32Window oknoRodzica);
    }

    /// <summary>Wzór formularza (symbol deklaracji i numer wzoru), który obsługuje oznaczona klasa</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class KonstruktorFormularzaAttr : Attribute
    {
        public string SymbolWzoru { get; private set; }
        public int NumerWzoru { get; private set; }

        /// <summary>Numer wersji wzoru, gdy wzór ma wersje (e-Podatnik: pole "Wersja"); null - bez wersji</summary>
        public int? NumerWersjiGet { get; private set; }

        public KonstruktorFormularzaAttr(string symbolWzoru, int numerWzoru)
        {
            SymbolWzoru = symbolWzoru;
            NumerWzoru = numerWzoru;
        }

        public bool CzyFormularzObslugiwany(string symbolWzoru, int numerWzoru)
        {
            return SymbolWzoru == symbolWzoru && NumerWzoru == numerWzoru;
        }
    }

    /// <summary>
    /// Katalog formularzy: okna parametrów formularzy (klasy okien oznaczone KonstruktorFormularzaAttr) tej biblioteki.
    /// </summary>
    public class KatalogFormularzy
    {
        public static readonly KatalogFormularzy Instancja = new KatalogFormularzy();

        private readonly Type[] oknaParametrow;

        private KatalogFormularzy()
        {
            oknaParametrow = typeof(KatalogFormularzy).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && typeof(IOknoParametrowFormularza).IsAssignableFrom(t)
                    && t.GetCustomAttributes(typeof(KonstruktorFormularzaAttr), false).Length == 1)
                .ToArray();
        }

        private Type DajOknoParametrow(string symbolWzoru, int numerWzoru)
        {
            return oknaParametrow.FirstOrDefault(t =>
                ((KonstruktorFormularzaAttr)t.GetCustomAttributes(typeof(KonstruktorFormularzaAttr), false)[0]).CzyFormularzObslugiwany(symbolWzoru, numerWzoru));
        }

        /// <summary>Czy katalog ma okno parametrów dla wzoru formularza</summary>
        public bool CzyObslugiwany(string symbolWzoru, int numerWzoru)
        {
            return DajOknoParametrow(symbolWzoru, numerWzoru) != null;
        }

        /// <summary>Okno parametrów dla wzoru formularza (ArgumentException, gdy katalog go nie obsługuje)</summary>
        public IOknoParametrowFormularza StworzOknoParametrowDeklaracji(XSlFormularzePodatkowe formularz, XOkresy okres)
        {
            Type typ = DajOknoParametrow(formularz.symbDeklaracji, formularz.numerWzoru ?? 0);
            if (typ == null)
                throw new ArgumentException("Tworzenie formularza " + CntrlFormularzePodatkowe.DajOpisFormularza(formularz, false) + " nie jest obsługiwane");
            return (IOknoParametrowFormularza)Activator.CreateInstance(typ, okres);
        }
    }
}
