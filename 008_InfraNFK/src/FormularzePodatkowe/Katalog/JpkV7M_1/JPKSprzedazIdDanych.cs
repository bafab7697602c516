/*
 * Keeps one sales register row together with its data id and its document key.
 */
using Infra.Xml;

namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkV7M_1
{
    internal class JPKSprzedazIdDanych
    {
        public int IdDanych { get; set; }
        public KluczDokumentu KluczDokumentu { get; set; }
        public JPKEwidencjaSprzedazWiersz SprzedazWiersz { get; set; }
    }
}
