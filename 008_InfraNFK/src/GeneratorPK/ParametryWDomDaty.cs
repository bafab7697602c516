
/*
 * Holds eight independent read-write boolean flags, each defaulting to false; the class adds no
 * logic connecting them.
 */
namespace Infra.NFK.GeneratorPK
{
    public class ParametryWDomDaty
    {
        public bool Par200WDom { get; set; }
        public bool Par210WDom { get; set; }
        public bool Par220WDom { get; set; }
        public bool Par230WDom { get; set; }
        public bool Par300WDom { get; set; }
        public bool Par310WDom { get; set; }
        public bool Par320WDom { get; set; }
        public bool Par330WDom { get; set; }
    }
}
