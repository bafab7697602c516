/*
 * Holds the parameter set read for an 'O'-type amount-list function: an optional month range,
 * document statuses, balance kind and ledger-object selection.
 */
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Typy;

namespace Infra.NFK.GeneratorPK
{
    public class ParamDefinicjaKwotyDodWarObr
    {
        public RokMiesiac? OkresMcOd { get; set; }

        public RokMiesiac? OkresMcDo { get; set; }

        public StatusDokumentowEnum[] StatusDokumentow { get; set; }

        public SaldaEnum Salda { get; set; }

        public ObiektyEwidencyjneEnum ObiektyEwidencyjne { get; set; }

        /// <summary>
        /// May be null; the display code joins an empty array in that case.
        /// </summary>
        public string[] ObiektyEwidencyjneSymbole { get; set; }
    }
}
