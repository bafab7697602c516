using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Infra.Testy
{
    /// <summary>
    /// Daje obiekty usług po ich typie (zwykle interfejsie): klasę, która go realizuje, wyszukuje
    /// w załadowanych zestawach programu i tworzy jej konstruktorem bezparametrowym.
    /// </summary>
    public static class IoC
    {
        static readonly Dictionary<Type, Type> realizacje = new Dictionary<Type, Type>();

        /// <summary>Nowy obiekt typu T (dla interfejsu lub klasy abstrakcyjnej: jedynej klasy, która go realizuje)</summary>
        public static T DajObiekt<T>()
        {
            return (T)Activator.CreateInstance(DajRealizacje(typeof(T)));
        }

        static Type DajRealizacje(Type t)
        {
            lock (realizacje)
            {
                if (realizacje.TryGetValue(t, out Type r)) return r;
                if (t.IsInterface || t.IsAbstract)
                {
                    // Najpierw zestaw typu, potem pozostałe załadowane zestawy programu.
                    IEnumerable<Assembly> zestawy = new[] { t.Assembly }.Concat(AppDomain.CurrentDomain.GetAssemblies().Where(a => a != t.Assembly && !a.IsDynamic));
                    Type[] kandydaci = zestawy.SelectMany(Typy)
                        .Where(k => k.IsClass && !k.IsAbstract && !k.ContainsGenericParameters && t.IsAssignableFrom(k) && k.GetConstructor(Type.EmptyTypes) != null)
                        .Distinct().ToArray();
                    if (kandydaci.Length == 0)
                        throw new InvalidOperationException("Brak klasy realizującej " + t.FullName);
                    if (kandydaci.Length > 1)
                        throw new InvalidOperationException("Więcej niż jedna klasa realizuje " + t.FullName + ": " + string.Join(", ", kandydaci.Select(k => k.FullName)));
                    r = kandydaci[0];
                }
                else r = t;
                realizacje[t] = r;
                return r;
            }
        }

        static IEnumerable<Type> Typy(Assembly a)
        {
            try { return a.GetTypes(); }
            catch (ReflectionTypeLoadException ex) { return ex.Types.Where(x => x != null); }
        }
    }
}
