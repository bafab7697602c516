/*
 * Holds the dataset, binding source and window-call collection for an OPERWOS person selection,
 * creating all three in the constructor and exposing them through interface-typed and concrete
 * properties.
 */
using System.Windows.Forms;

using Infra.XInfra.XKP;
using Infra.XInfra.OPERWOS;

namespace Infra.XInfra.OPERWOS
{
public class WyborOsobOPERWOSKontekst : IWyborOsobKontekst
{
	public string symbolXNagObEw = XKOP.DefaultSymbolXNagObEw;
	public string SymbolXNagObEw
	{
		get
		{
			return symbolXNagObEw;
		}
	}
	WYBOROPERWOSDataSet wyborosobDataSet;
	public IWYBOROSOBDataSet WyborOsobDataSet
	{
		get
		{
			return wyborosobDataSet;
		}
	}
	/// <summary>
	/// Returns the same instance as WyborOsobDataSet, typed as the concrete dataset.
	/// </summary>
	public WYBOROPERWOSDataSet DataSet
	{
		get
		{
			return wyborosobDataSet;
		}
	}
	BindingSource wyborosobBindingSource;
	public BindingSource WyborOsobBindingSource
	{
		get
		{
			return wyborosobBindingSource;
		}
		set
		{
			wyborosobBindingSource = value;
		}
	}
	WywolaniaOkienKolekcjaWyborOsobXKOP wywolaniaokienWyborOsob;
	public IWywolaniaOkienKolekcja WywolaniaOkienWyborOsob
	{
		get
		{
			return wywolaniaokienWyborOsob;
		}
		set
		{
			// The `as` cast stores null when the value is of another collection type.
			wywolaniaokienWyborOsob = value as WywolaniaOkienKolekcjaWyborOsobXKOP;
		}
	}
	public WyborOsobOPERWOSKontekst(ICtrlKontekstowa ctrlkontekst)
	{
		wyborosobDataSet = new WYBOROPERWOSDataSet();
		wyborosobBindingSource = new BindingSource();
		wywolaniaokienWyborOsob = new WywolaniaOkienKolekcjaWyborOsobXKOP();
	}
}
}
