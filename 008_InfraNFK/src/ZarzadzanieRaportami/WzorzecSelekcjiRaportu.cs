/*
 * Holds a report's selection settings as public settable properties, which can be filled in
 * directly or copied from a ParametryRaportu object. An instance is created either empty or from
 * parameters; the parameter constructor just calls AktualizujWgParametrow. That method can also be
 * called again later to refresh an existing instance from new parameters.
 */
namespace Infra.NFK.ZarzadzanieRaportami
{
  public class WzorzecSelekcjiRaportu
  {
    public string FunkcjaSymbol { get; set; }
    public WyborKontMetodaEnum WyborKontMetoda { get; set; }
    public string WyborKontSymbol { get; set; }
    public bool WyborKontSymbolPrywatny { get; set; }
    public WyborDokumentowMetodaEnum? WyborDokMetoda { get; set; }
    public string WyborDokSymbol { get; set; }
    public bool WyborDokSymbolPrywatny { get; set; }
    public StatusDokumentowEnum[] StatusDokumentow { get; set; }
    public PoziomKontEnum PoziomKontRodzaj { get; set; }
    public int PoziomKontPoziom { get; set; }
    public RodzajKontEnum[] RodzajKont { get; set; }
    public WalutaEnum Waluta { get; set; }
    public string WalutaSymbol { get; set; }
    public WalutaPozionPrezentacjiEnum? WalutaPoziomPrezentacji { get; set; }
    public RozrachunkoweEnum Rozrachunkowe { get; set; }
    public string RozrachunkoweObiekt { get; set; }
    public ObiektyEwidencyjneEnum ObiektyEwidencyjne { get; set; }
    public string[] ObiektyEwidencyjneSymbole { get; set; }
    public SaldaEnum Salda { get; set; }
    public BezZerowychKontEnum BezZerowychKont { get; set; }
    public BezZerowychOkresowEnum BezZerowychOkresow { get; set; }

    /// <summary>
    /// Leaves every property at its default: null strings and arrays, false, zero, and the zero
    /// value of each enum.
    /// </summary>
    public WzorzecSelekcjiRaportu() { }

    public WzorzecSelekcjiRaportu(ParametryRaportu parametry)
    {
      // A null parametry throws NullReferenceException when AktualizujWgParametrow reads its first
      // member.
      AktualizujWgParametrow(parametry);
    }

    /// <summary>
    /// Assigns every property of this class from paramRaportu with no merging. A null or empty
    /// value in the source therefore replaces whatever this instance held before.
    /// </summary>
    public void AktualizujWgParametrow(ParametryRaportu paramRaportu)
    {
      FunkcjaSymbol = paramRaportu.FunkcjaSymbol;
      // This is the only assignment that reads Value, so the source must hold a value here. If
      // this throws, FunkcjaSymbol has already been overwritten.
      WyborKontMetoda = paramRaportu.WyborKontMetoda.Value;
      WyborKontSymbol = paramRaportu.WyborKontSymbol;
      WyborKontSymbolPrywatny = paramRaportu.WyborKontSymbolPrywatny;
      WyborDokMetoda = paramRaportu.WyborDokMetoda;
      WyborDokSymbol = paramRaportu.WyborDokSymbol;
      WyborDokSymbolPrywatny = paramRaportu.WyborDokSymbolPrywatny;
      BezZerowychKont = paramRaportu.BezZerowychKont;
      ObiektyEwidencyjne = paramRaportu.ObiektyEwidencyjne;
      ObiektyEwidencyjneSymbole = paramRaportu.ObiektyEwidencyjneSymbole;
      PoziomKontPoziom = paramRaportu.PoziomKontPoziom;
      PoziomKontRodzaj = paramRaportu.PoziomKontRodzaj;
      RodzajKont = paramRaportu.RodzajKont;
      Rozrachunkowe = paramRaportu.Rozrachunkowe;
      RozrachunkoweObiekt = paramRaportu.RozrachunkoweObiekt;
      Salda = paramRaportu.Salda;
      StatusDokumentow = paramRaportu.StatusDokumentow;
      Waluta = paramRaportu.Waluta;
      WalutaPoziomPrezentacji = paramRaportu.WalutaPoziomPrezentacji;
      WalutaSymbol = paramRaportu.WalutaSymbol;
      BezZerowychOkresow = paramRaportu.BezZerowychOkresow;
    }
  }
}
