using System;

namespace Infra.Formy
{
    /// <summary>Funkcja (lub kontroler) dostępna w menu programu: moduł i nazwa</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public class InfraExecutableAttribute : Attribute
    {
        public InfraExecutableAttribute(string modul, string nazwa)
        {
            Modul = modul;
            Nazwa = nazwa;
        }

        public string Modul { get; }
        public string Nazwa { get; }
    }

    /// <summary>Uprawnienie wymagane do uruchomienia funkcji, np. ("XX", "ADMIN", "XOKRESO")</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class InfraPermAttribute : Attribute
    {
        public InfraPermAttribute(params string[] uprawnienie)
        {
            Uprawnienie = uprawnienie;
        }

        public string[] Uprawnienie { get; }
    }

    /// <summary>Klasa, której statyczne SetBaza(DostepBd) start programu wywołuje po zalogowaniu</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class InitDbAttribute : Attribute
    {
        public InitDbAttribute()
        {
        }

        /// <summary>Postać z nazwą inicjowanej składowej i klasą, która ją ma (start i tak woła SetBaza)</summary>
        public InitDbAttribute(string skladowa, Type klasa)
        {
        }
    }

    /// <summary>Klasa, której statyczne SetUprawnienia(Uprawnienia) start programu wywołuje po zalogowaniu</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class InitUprAttribute : Attribute
    {
        public InitUprAttribute()
        {
        }

        /// <summary>Postać z nazwą inicjowanej składowej i klasą, która ją ma (start i tak woła SetUprawnienia)</summary>
        public InitUprAttribute(string skladowa, Type klasa)
        {
        }
    }

    /// <summary>Wersja struktury bazy danych, której wymaga klasa</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DbVersionAttribute : Attribute
    {
        public DbVersionAttribute(int wersja, int podwersja)
        {
            Wersja = wersja;
            Podwersja = podwersja;
        }

        public int Wersja { get; }
        public int Podwersja { get; }
    }

    /// <summary>Klasa, której statyczne Alert() sprawdza stan danych (akcje okresowe, naprawy)</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class InfraAlertAttribute : Attribute
    {
    }
}
