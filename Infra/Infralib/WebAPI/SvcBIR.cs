using System.Threading.Tasks;

namespace Infralib.WebAPI
{
    /// <summary>
    /// Wyszukiwanie podmiotu w rejestrze BIR (GUS) po NIP, REGON albo KRS. Rejestr jest usługą zewnętrzną, nieosiągalną
    /// w tej instalacji: wyszukiwanie zwraca pustą listę (brak danych).
    /// </summary>
    public static class SvcBIR
    {
        public static Task<Model.PodmiotBIR[]> AsyncWyszukajPodmiot(string nip, string regon, string krs)
        {
            return Task.FromResult(new Model.PodmiotBIR[0]);
        }
    }
}

namespace Infralib.WebAPI.Model
{
    /// <summary>Dane podmiotu z rejestru BIR (GUS)</summary>
    public class PodmiotBIR
    {
        public string Nazwa { get; set; }
        public string NazwaSkrocona { get; set; }
        public string Regon { get; set; }
        public string Miejscowosc { get; set; }
        public string KodPocztowy { get; set; }
        public string Ulica { get; set; }
        public string NrNieruchomosci { get; set; }
        public string NrLokalu { get; set; }
        public string NumerTelefonu { get; set; }
        public string AdresEmail { get; set; }
    }
}
