/*
 * Pairs a sales register row with its data id and document key.
 */
namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkV7M_3
{
    class JPKSprzedazIdDanych
    {
        public int IdDanych { get; set; }
        public KluczDokumentu KluczDokumentu { get; set; }
        public JPKEwidencjaSprzedazWiersz SprzedazWiersz { get; set; }
    }
}
