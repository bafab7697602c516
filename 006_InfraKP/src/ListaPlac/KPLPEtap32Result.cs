/*
 * Carries an NrEwid value paired with a decimal PodstawaPPK amount.
 */
namespace Infra.KP.ListaPlac
{
    public class KPLPEtap32Result
    {
        public int NrEwid { get; set; }
        public decimal PodstawaPPK { get; set; }

        public KPLPEtap32Result() { }
    }
}
