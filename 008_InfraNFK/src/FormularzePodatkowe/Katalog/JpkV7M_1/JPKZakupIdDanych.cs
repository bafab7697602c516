/*
 * Keeps one purchase register row together with its data id and document key.
 */
namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkV7M_1
{
    public class JPKZakupIdDanych
    {
        public int IdDanych { get; set; }
        public KluczDokumentu KluczDokumentu { get; set; }
        public JPKEwidencjaZakupWiersz ZakupWiersz { get; set; }
    }
}
