/*
 * Finds the program's parts by reflection and runs their menu functions for the logged-in user.
 * Czesci loads every DLL beside this assembly that references Infra, and each of the other methods
 * walks those assemblies' types. InicjujKlasy passes database access and permissions to marked
 * classes through static setters. DajFunkcje collects the marked methods, and Uruchom checks
 * permission, builds the owning controller and invokes the method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;

namespace InfraStart
{
    /// <summary>Funkcja menu: metoda oznaczona [InfraExecutable(moduł, nazwa)]</summary>
    public class Funkcja
    {
        public string Modul;
        public string Nazwa;
        /// <summary>
        /// The method to invoke; its declaring type supplies the controller and any class-level
        /// permission attribute.
        /// </summary>
        public MethodInfo Metoda;
        public override string ToString() => Nazwa;
    }

    /// <summary>
    /// Części programu zalogowanego użytkownika: ich klasy [InitDb]/[InitUpr] i funkcje [InfraExecutable]
    /// </summary>
    public class Start
    {
        readonly Uprawnienia upr;

        public Start(Uprawnienia upr)
        {
            this.upr = upr;
        }

        /// <summary>Zestawy części programu: biblioteki z katalogu programu, które odwołują się do Infra</summary>
        public static IEnumerable<Assembly> Czesci()
        {
            // Uses this assembly's directory, not the current one, and loads files in name order.
            // Each enumeration rescans the directory, and LoadFrom returns the already loaded
            // assembly for a path seen before.
            string katalog = Path.GetDirectoryName(typeof(Start).Assembly.Location);
            foreach (string plik in Directory.GetFiles(katalog, "*.dll").OrderBy(p => p))
            {
                Assembly a;
                // Native DLLs throw BadImageFormatException and are skipped; other load errors
                // propagate to the caller.
                try { a = Assembly.LoadFrom(plik); }
                catch (BadImageFormatException) { continue; }
                // Matches referenced assemblies by simple name only.
                if (a.GetReferencedAssemblies().Any(n => n.Name == "Infra")) yield return a;
            }
        }

        static IEnumerable<Type> Typy(Assembly a)
        {
            // When some types fail to load, the loadable ones are still used and the null entries
            // dropped.
            try { return a.GetTypes(); }
            catch (ReflectionTypeLoadException ex) { return ex.Types.Where(t => t != null); }
        }

        /// <summary>Wywołuje SetBaza(DostepBd) klas [InitDb] i SetUprawnienia(Uprawnienia) klas [InitUpr]</summary>
        public void InicjujKlasy()
        {
            DostepBd baza = upr.DajDostepBd();
            foreach (Type t in Czesci().SelectMany(Typy))
            {
                // The attribute is checked without inheritance. The setter must be static with
                // exactly this parameter type; a marked class without it is skipped without error.
                if (t.IsDefined(typeof(InitDbAttribute), false))
                    t.GetMethod("SetBaza", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(DostepBd) }, null)?.Invoke(null, new object[] { baza });
                if (t.IsDefined(typeof(InitUprAttribute), false))
                    t.GetMethod("SetUprawnienia", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(Uprawnienia) }, null)?.Invoke(null, new object[] { upr });
            }
        }

        /// <summary>Funkcje menu wszystkich części, po modułach i nazwach</summary>
        public List<Funkcja> DajFunkcje()
        {
            // DeclaredOnly keeps an inherited method from being listed again under each derived
            // type. A method carrying several attributes yields one entry per attribute.
            return Czesci().SelectMany(Typy)
                .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
                .SelectMany(m => m.GetCustomAttributes<InfraExecutableAttribute>().Select(a => new Funkcja { Modul = a.Modul, Nazwa = a.Nazwa, Metoda = m }))
                .OrderBy(f => f.Modul).ThenBy(f => f.Nazwa).ToList();
        }

        /// <summary>
        /// Uruchamia funkcję: sprawdza jej [InfraPerm], tworzy kontroler z (Uprawnienia, XOkresy) okresu firmy
        /// (konstruktorem albo statyczną metodą tworzącą) i wywołuje metodę. Zwraca false bez uprawnienia.
        /// </summary>
        public bool Uruchom(Funkcja f)
        {
            // The method's attribute wins over the class's; with neither, anyone may run the
            // function.
            InfraPermAttribute perm = f.Metoda.GetCustomAttribute<InfraPermAttribute>() ?? f.Metoda.DeclaringType.GetCustomAttribute<InfraPermAttribute>();
            if (perm != null && !upr.CzyUprawniony(perm.Uprawnienie))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return false;
            }
            // Static methods are invoked without a controller; the company period is read anew on
            // each run.
            object kontroler = f.Metoda.IsStatic ? null : UtworzKontroler(f.Metoda.DeclaringType, CntrlXOkresy.DajOkresFirmy());
            // Reflection wraps the function's exceptions in TargetInvocationException. The catch
            // rethrows the inner exception with its original stack trace, so the caller sees the
            // function's own exception.
            try
            {
                // Each parameter gets its declared default or null, and reflection passes a zeroed
                // value when null meets a value-type parameter.
                f.Metoda.Invoke(kontroler, f.Metoda.GetParameters().Select(p => p.HasDefaultValue ? p.DefaultValue : null).ToArray());
            }
            catch (TargetInvocationException ex)
            {
                // z zachowaniem śladu stosu miejsca błędu w funkcji
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
            return true;
        }

        object UtworzKontroler(Type t, XOkresy okres)
        {
            Type[] argumenty = { typeof(Uprawnienia), typeof(XOkresy) };
            // A constructor taking (Uprawnienia, XOkresy) is preferred, whatever its visibility.
            ConstructorInfo k = t.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, argumenty, null);
            if (k != null) return k.Invoke(new object[] { upr, okres });
            // Otherwise the first public static method taking exactly those two types and
            // returning the type or a subtype is used; if none exists, First throws
            // InvalidOperationException.
            MethodInfo fabryka = t.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .First(m => t.IsAssignableFrom(m.ReturnType) && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(argumenty));
            return fabryka.Invoke(null, new object[] { upr, okres });
        }
    }
}
