using Infra.NFK.Pomocnicze;

namespace Infra.NFK.SchematyDekretacji.WykonanieSchematow
{
    /// <summary>Błąd albo uwaga wykonania schematu: tekst i klucz dekretu, którego dotyczy (null: całego schematu)</summary>
    public class InformacjaZGeneratora
    {
        public KluczDekretu Dekret { get; set; }
        public string Informacja { get; set; }
    }
}
