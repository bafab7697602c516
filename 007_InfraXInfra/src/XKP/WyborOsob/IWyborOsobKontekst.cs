using System.Windows.Forms;

namespace Infra.XInfra.XKP
{
    /// <summary>
    /// Kontekst okna wyboru osób: kartoteka (symbol obiektu ewidencyjnego), zbiór wybranych osób, jego źródło wiązania
    /// i kolekcja okien wywoływanych z wyboru osób
    /// </summary>
    public interface IWyborOsobKontekst
    {
        string SymbolXNagObEw { get; }
        IWYBOROSOBDataSet WyborOsobDataSet { get; }
        BindingSource WyborOsobBindingSource { get; set; }
        IWywolaniaOkienKolekcja WywolaniaOkienWyborOsob { get; set; }
    }

    /// <summary>Zbiór danych okna wyboru osób (tabela wybranych osób)</summary>
    public interface IWYBOROSOBDataSet
    {
    }

    /// <summary>Kolekcja okien (funkcji) wywoływanych z okna wyboru osób</summary>
    public interface IWywolaniaOkienKolekcja
    {
    }

    /// <summary>Kontroler, który daje oknu wyboru osób kontekst</summary>
    public interface ICtrlKontekstowa
    {
    }

    /// <summary>Okna wywoływane z wyboru osób kartoteki XKOP</summary>
    public class WywolaniaOkienKolekcjaWyborOsobXKOP : IWywolaniaOkienKolekcja
    {
    }

    public partial class WYBOROSOBXKOPDataSet : IWYBOROSOBDataSet
    {
    }
}

namespace Infra.XInfra.OPERWOS
{
    public partial class WYBOROPERWOSDataSet : Infra.XInfra.XKP.IWYBOROSOBDataSet
    {
    }
}
