/*
 * Pairs a purchase register row with its data id and document key.
 */
namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkV7M_3
{
    public class JPKZakupIdDanych
    {
        public int IdDanych { get; set; }
        public KluczDokumentu KluczDokumentu { get; set; }
        public JPKEwidencjaZakupWiersz ZakupWiersz { get; set; }
    }
}
