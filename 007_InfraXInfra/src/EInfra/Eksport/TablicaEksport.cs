namespace Infra.XInfra.EInfra.Eksport
{
    /// <summary>
    /// Tabela wysyłana na portal EInfra: Nazwa - tabela portalu, Dane - tekst: warunek (WHERE …) wierszy portalu zastępowanych
    /// wysyłanymi, wiersz nazw kolumn, potem wiersze wartości (teksty w apostrofach, rozdzielone przecinkami)
    /// </summary>
    public class TablicaEksport
    {
        public string Nazwa;
        public string Dane;
    }

    /// <summary>Formater tabel wysyłanych na portal (tworzony przy wymianie z portalem; wartości formatuje sam wołający)</summary>
    public class FormaterTablicy
    {
    }
}
