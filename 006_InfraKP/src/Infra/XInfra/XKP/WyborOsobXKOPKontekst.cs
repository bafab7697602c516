/*
 * Gives a person-selection context behind IWyborOsobKontekst, made of a typed data set, a
 * BindingSource over that set's XKOPWybraneOsoby table and a collection of window calls; the
 * constructor does the binding, so callers get a ready source.
 */
using System.Windows.Forms;
using Infra.Typy;
using Infra.XInfra.XKP;

namespace Infra.XInfra.XKP
{
	public class WyborOsobXKOPKontekst : IWyborOsobKontekst
	{
		#region IWyborOsobKontekst
		public string SymbolXNagObEw
		{
			get
			{
				return symbolXNagObEw;
			}
		}

		public IWYBOROSOBDataSet WyborOsobDataSet
		{
			get { return wyborosobDataSet; }
		}

		public BindingSource WyborOsobBindingSource
		{
			get { return wyborosobBindingSource; }
			set { wyborosobBindingSource = value; }
		}

		public IWywolaniaOkienKolekcja WywolaniaOkienWyborOsob
		{
			get { return wywolaniaokienWyborOsob; }
			// The as cast stores null when the value is any other collection type, rather than
			// throwing.
			set { wywolaniaokienWyborOsob = value as WywolaniaOkienKolekcjaWyborOsobXKOP; }
		}

		#endregion

		private string symbolXNagObEw = XKOP.DefaultSymbolXNagObEw;

		WYBOROSOBXKOPDataSet wyborosobDataSet;
		BindingSource wyborosobBindingSource;
		WywolaniaOkienKolekcjaWyborOsobXKOP wywolaniaokienWyborOsob;

		public WyborOsobXKOPKontekst()
		{
			wyborosobDataSet = new WYBOROSOBXKOPDataSet();
			wyborosobBindingSource = new BindingSource();
			wyborosobBindingSource.DataSource = wyborosobDataSet;
			// DataMember makes the source list that table's rows instead of the data set's tables.
			wyborosobBindingSource.DataMember = wyborosobDataSet.XKOPWybraneOsoby.TableName;
		} 
	}
}
