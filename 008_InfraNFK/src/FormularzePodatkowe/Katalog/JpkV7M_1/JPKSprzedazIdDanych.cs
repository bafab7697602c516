using Infra.Xml;
using Infra.NFK.Endpoints.JPK_Komunikacja.Logika.JPKVAT;
using Infra.NFK.Endpoints.JPK_Komunikacja.Request9.Logika.JPKVAT;

namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkV7M_1
{
    /// <summary>
    /// Links a sales register row to its data id and document key.
    /// </summary>
    internal class JPKSprzedazIdDanych
    {
        public int IdDanych { get; set; }
        public KluczDokumentu KluczDokumentu { get; set; }
        public JPKEwidencjaSprzedazWiersz SprzedazWiersz { get; set; }
    }
}
