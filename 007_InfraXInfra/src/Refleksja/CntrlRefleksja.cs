using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;

namespace Infra.XInfra.Refleksja
{
    /// <summary>
    /// Wywołania klas innych modułów programu (FK, EMAT, …) przez refleksję, bez odwołania do ich bibliotek:
    /// klasa jest szukana po pełnej nazwie w bibliotekach wczytanych i w katalogu programu. Gdy modułu nie ma,
    /// wynikiem jest wartość „brak” (null, 0, false).
    /// </summary>
    public class CntrlRefleksja
    {
        readonly Uprawnienia upr;
        readonly XOkresy okres;

        public CntrlRefleksja(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public CntrlRefleksja(XOkresy okres) : this(null, okres)
        {
        }

        /// <summary>Typ o pełnej nazwie z bibliotek programu albo null</summary>
        public static Type DajTyp(string nazwa)
        {
            if (string.IsNullOrEmpty(nazwa)) return null;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(nazwa, false);
                if (t != null) return t;
            }
            string katalog = Path.GetDirectoryName(typeof(CntrlRefleksja).Assembly.Location);
            foreach (string plik in Directory.GetFiles(katalog, "*.dll"))
            {
                try
                {
                    Type t = Assembly.LoadFrom(plik).GetType(nazwa, false);
                    if (t != null) return t;
                }
                catch (BadImageFormatException) { }
            }
            return null;
        }

        /// <summary>Wywołuje metodę statyczną klasy innego modułu; brak klasy lub metody: null</summary>
        static object Wywolaj(string klasa, string metoda, params object[] argumenty)
        {
            Type t = DajTyp(klasa);
            MethodInfo m = t?.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(x => x.Name == metoda && x.GetParameters().Length == argumenty.Length);
            if (m == null) return null;
            try
            {
                return m.Invoke(null, argumenty);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>Parametr globalny modułu FK okresu (FKParGlob) albo null</summary>
        public IParametr DajParametrFK(string syParam)
        {
            return Wywolaj("Infra.NFK.FKParGlob", "DajObiekt", okres.okresO, syParam) as IParametr;
        }

        /// <summary>Obiekt słownika (klasa dziedzinowa z nagłówka XNagObEw) o podanym kluczu albo null</summary>
        public IKlasaDziedzinowa DajObiekt(string sySlow, string klucz)
        {
            IKlasaDziedzinowa wzorzec = DajKlaseDziedzinowa(sySlow);
            return wzorzec?.I_PobierzObiekt(klucz);
        }

        /// <summary>
        /// Obiekt wybrany przez operatora z listy obiektów słownika (klasa dziedzinowa z IDajWszystko i DataRow2…);
        /// null: rezygnacja albo słownik bez listy
        /// </summary>
        public IKlasaDziedzinowa DajObiektSzukanie(string sySlow, IWin32Window oknoRodzica, string klucz = null)
        {
            IKlasaDziedzinowa wzorzec = DajKlaseDziedzinowa(sySlow);
            IDajWszystko lista = wzorzec as IDajWszystko;
            if (lista == null) return null;
            Type t = wzorzec.GetType();
            MethodInfo zWiersza = t.GetMethod("DataRow2" + t.Name, BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(DataRow) }, null);
            DataSet ds = lista.DajWszystkoOkresO(new DataSet(), sySlow, okres.okresO);
            if (zWiersza == null || ds.Tables.Count == 0) return null;
            using (FrmWyborSySlow frm = new FrmWyborSySlow(ds.Tables[0]) { Text = XNagObEw.DajXNagObEw(sySlow).nzSlow })
            {
                DataRow r = frm.Wybierz(oknoRodzica);
                return r == null ? null : (IKlasaDziedzinowa)zWiersza.Invoke(null, new object[] { r });
            }
        }

        static IKlasaDziedzinowa DajKlaseDziedzinowa(string sySlow)
        {
            XNagObEw noe = XNagObEw.DajXNagObEw(sySlow);
            Type t = DajTyp(noe?.klasa);
            return t == null ? null : Activator.CreateInstance(t) as IKlasaDziedzinowa;
        }

        /// <summary>Rok struktury symboli z parametrów globalnych modułu EMAT (brak: null)</summary>
        public int? EMATEMParGlobDajParametrRokStruSym(int okresO)
        {
            return (int?)Wywolaj("Infra.NEM.EMParGlob", "DajParametrRokStruSym", okresO);
        }

        /// <summary>Liczba indeksów kartoteki asortymentowej EMAT w okresie (brak modułu: 0)</summary>
        public int EMATIloscWierszyWKAIM(int okresO)
        {
            return (int?)Wywolaj("Infra.NEM.EMKAIM", "IloscWierszy", okresO) ?? 0;
        }

        public bool EMATCzyIstniejeFragmentEMGrAsort(string fragment, int okresO, int odZnaku)
        {
            return (bool?)Wywolaj("Infra.NEM.EMGrAsort", "CzyIstniejeFragment", fragment, okresO, odZnaku) ?? false;
        }

        public bool EMATCzyIstniejeFragmentEMMagazyny(string fragment, int okresO, int odZnaku)
        {
            return (bool?)Wywolaj("Infra.NEM.EMMagazyny", "CzyIstniejeFragment", fragment, okresO, odZnaku) ?? false;
        }

        public bool EMATCzyIstniejeFragmentEMTypyAsort(string fragment, int okresO, int odZnaku)
        {
            return (bool?)Wywolaj("Infra.NEM.EMTypyAsort", "CzyIstniejeFragment", fragment, okresO, odZnaku) ?? false;
        }

        public string EMATWyszukajSyGrAsort(IWin32Window oknoRodzica)
        {
            return (string)Wywolaj("Infra.NEM.CntrlEMGrAsort", "WyszukajSymbol", upr, okres, oknoRodzica);
        }

        public string EMATWyszukajSyMag(IWin32Window oknoRodzica)
        {
            return (string)Wywolaj("Infra.NEM.CntrlEMMagazyny", "WyszukajSymbol", upr, okres, oknoRodzica);
        }

        public string EMATWyszukajSyTypAs(IWin32Window oknoRodzica)
        {
            return (string)Wywolaj("Infra.NEM.CntrlEMTypyAsort", "WyszukajSymbol", upr, okres, oknoRodzica);
        }

        /// <summary>
        /// Wycofuje w module płac (KP) wypłaty przekazane przelewem o numerze dyspozycji: statyczna
        /// Infra.KP.KPWyplatyPrzelewy.WycofajPrzelewy(okresO, nrPrzelewu); brak modułu lub metody: nic do wycofania.
        /// </summary>
        public void WycofajKPWyplatyPrzelewy(int okresO, int nrPrzelewu)
        {
            Wywolaj("Infra.KP.KPWyplatyPrzelewy", "WycofajPrzelewy", okresO, nrPrzelewu);
        }
    }
}
