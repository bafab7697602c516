namespace Infra.Standardy
{
    /// <summary>
    /// Klasa dziedzinowa słownika, którą kontrolki wyboru obsługują po kluczu tekstowym:
    /// pobranie obiektu i jego opisu, sprawdzenie klucza, klucz obiektu.
    /// </summary>
    public interface IKlasaDziedzinowa
    {
        /// <summary>Obiekt o podanym kluczu albo null</summary>
        IKlasaDziedzinowa I_PobierzObiekt(string klucz);

        /// <summary>Czy istnieje obiekt o podanym kluczu</summary>
        bool I_SprawdzPoprawnosc(string klucz);

        /// <summary>Opis obiektu o podanym kluczu</summary>
        string I_PobierzOpis(string klucz);

        /// <summary>Klucz tego obiektu</summary>
        string I_DajKlucz();
    }
}
