/*
 * Holds one bindable row with NrPary, Kwota, NrDokumentu, TrescDekretu and KontoKsiegowe. Each
 * setter stores only a changed value and raises PropertyChanged, also naming the derived
 * properties so bound views refresh them. KwotaObject lets an object-typed source set Kwota, and
 * NrDokumentuTrescDekretu joins two texts for display.
 */
namespace Infra.NFK.Wyciagi {
	using System;
	using System.ComponentModel;

	public class NumerParyKwota :INotifyPropertyChanged
	{
		public NumerParyKwota() {

		}
		private string nrPary;
		public string NrPary {
			get { return nrPary; }
			set { if (!string.Equals(nrPary, value)) {
				nrPary = value;
				OnPropertyChanged("NrPary");
				}
			}
		}
  private decimal kwota;
		public decimal Kwota {
			get { return kwota; }
			set { if (kwota != value) {
				kwota = value;
				OnPropertyChanged("Kwota");
				// KwotaObject reads Kwota, so its listeners must be told too.
				OnPropertyChanged("KwotaObject");
				}
			}
		}
		public object KwotaObject {
			get{return Kwota;}
			// DBNull becomes zero; any value other than a boxed decimal, such as null or a boxed
			// int, throws InvalidCastException on the unboxing cast.
			set{ if (value==DBNull.Value) {
				Kwota = decimal.Zero;
				return;
				}
				Kwota = (decimal) value;
			}
		}
		private string nrDokumentu;
		public string NrDokumentu {
			get { return nrDokumentu; }
			set { if (!string.Equals(nrDokumentu, value)) {
				nrDokumentu = value;
				OnPropertyChanged("NrDokumentu");
				// NrDokumentuTrescDekretu reads both NrDokumentu and TrescDekretu, so each of
				// their setters notifies it.
				OnPropertyChanged("NrDokumentuTrescDekretu");
				}
			}
		}
		private string trescDekretu;
		public string TrescDekretu {
			get { return trescDekretu; }
			set { if (!string.Equals(trescDekretu, value)) {
				trescDekretu = value;
				OnPropertyChanged("TrescDekretu");
				OnPropertyChanged("NrDokumentuTrescDekretu");
				}
			}
		}
		private string kontoKsiegowe;
		public string KontoKsiegowe {
			get { return kontoKsiegowe; }
			set { if (!string.Equals(kontoKsiegowe, value)) {
				kontoKsiegowe = value;
				OnPropertyChanged("KontoKsiegowe");
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		private void OnPropertyChanged(string propertyName) {
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		public string NrDokumentuTrescDekretu {
			// Null parts concatenate as empty strings, and Trim drops the dangling newline: "A1"
			// with a null TrescDekretu gives "A1".
			get { return (NrDokumentu + Environment.NewLine + TrescDekretu).Trim(); }
		}
	}
}
