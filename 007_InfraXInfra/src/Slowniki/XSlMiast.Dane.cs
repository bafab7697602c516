namespace Infra.XInfra
{
    public partial class XSlMiast
    {
        /// <summary>Dane miejscowości o numerze (nazwa, kod pocztowy, kraj); null, gdy jej nie ma</summary>
        public static XSlMiastDane DajDaneMiejscowosci(int nrMiasta)
        {
            XSlMiast m = DajObiekt(nrMiasta);
            return m == null ? null : new XSlMiastDane { NazwaMiasta = (m.nMiasta ?? "").Trim(), KodPocztowy = m.kodPoczt, SyKraj = m.syKraj };
        }
    }

    /// <summary>Dane miejscowości do plików i wydruków</summary>
    public class XSlMiastDane
    {
        public string NazwaMiasta { get; set; }
        public string KodPocztowy { get; set; }
        public string SyKraj { get; set; }
    }
}
