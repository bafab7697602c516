/*
 * Maps rows of the XLog database table to objects and back. Static methods read the whole table
 * into a DataSet, load one record by id or test whether it exists, and each instance inserts,
 * updates or deletes its own row. SetBaza must be called before any database method, because every
 * query goes through the static baza field. SetUprawnienia stores the object returned by the
 * Uprawnienia property. DataRow2XLog turns a fetched row into an object and is reused by DajObiekt
 * and the column search.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Formy;

namespace Infra.XInfra
{
	[InitDb, InitUpr]
	public class XLog: IKlasaDziedzinowa
	{
		static DostepBd baza;
		static Uprawnienia upr;
		
		public static void SetBaza(DostepBd baza1)
		{
			baza = baza1;
		}
		
		public static void SetUprawnienia(Uprawnienia upr1)
		{
			upr = upr1;
		}
	
		public XLog() {}

		public XLog(int? id, string zrodlo, string typ, string grupa, string wiadomosc, string operPrac, DateTime? dataCzas)
		{
			this.id = id;
			this.zrodlo = zrodlo;
			this.typ = typ;
			this.grupa = grupa;
			this.wiadomosc = wiadomosc;
			this.operPrac = operPrac;
			this.dataCzas = dataCzas;
		}

		public static DataSet DajWszystko(DataSet ds)
		{
			baza.PolDajDS_DA("select id, zrodlo, typ, grupa, wiadomosc, operPrac, dataCzas from XLog", "XLog", ds);
			// Sets the Id column as the primary key so callers can look rows up by key in the
			// returned table.
			ds.Tables["XLog"].PrimaryKey = new DataColumn[] {ds.Tables["XLog"].Columns["Id"] };
			return ds;
		}

		/// <summary>
		/// Pobiera obiekt z bazy danych.
		/// </summary>
		public static XLog DajObiekt(int? id)
		{
			// Each parameter is passed as a value, a DbType and a size. An id is sent with size 4
			// (the Int32 width), and a null id is sent as DBNull with size 1.
			DataTable dt = baza.PolDajDT_DA("select id, zrodlo, typ, grupa, wiadomosc, operPrac, dataCzas from XLog where Id=@0", id.HasValue ? (object)id : DBNull.Value, System.Data.DbType.Int32, id.HasValue ? 4 : 1);
			XLog x = null;
			// When no row matches, DajObiekt returns null instead of throwing.
			if (dt.Rows.Count > 0)
			{
				x = DataRow2XLog(dt.Rows[0]);
			}
			return x;
		}
		
		/// <summary>
		/// Sprawdza czy obiekt o podanym kluczu istnieje
		/// </summary>
		public static bool CzyIstnieje(int? id)
		{
			return (baza.PolDajInt("select count(*) from XLog where Id=@0", id.HasValue ? (object)id : DBNull.Value, System.Data.DbType.Int32, id.HasValue ? 4 : 1) > 0);
		}

		/// <summary>
		/// Dodaje obiekt do bazy danych
		/// </summary>
		public bool Dopisz()
		{
			// DataCzas is set from the server clock by GetDate(), so the dataCzas field is
			// ignored. The trailing SELECT @@IDENTITY returns the new key, and that key overwrites
			// id. Null strings are sent as DBNull with size 1, and other strings use their own
			// length as the size.
			id = baza.PolDajInt("insert into XLog(Zrodlo, Typ, Grupa, Wiadomosc, OperPrac, DataCzas) values (@0, @1, @2, @3, @4, GetDate()); SELECT @@IDENTITY",
				zrodlo != null ? (object)zrodlo : DBNull.Value, System.Data.DbType.AnsiString, zrodlo == null ? 1 : zrodlo.Length,
				typ != null ? (object)typ : DBNull.Value, System.Data.DbType.AnsiString, typ == null ? 1 : typ.Length,
				grupa != null ? (object)grupa : DBNull.Value, System.Data.DbType.AnsiString, grupa == null ? 1 : grupa.Length,
				wiadomosc != null ? (object)wiadomosc : DBNull.Value, System.Data.DbType.AnsiString, wiadomosc == null ? 1 : wiadomosc.Length,
				operPrac != null ? (object)operPrac : DBNull.Value, System.Data.DbType.AnsiString, operPrac == null ? 1 : operPrac.Length);
			return true;
		}

		/// <summary>
		/// Modyfikuje obiekt w bazie danych
		/// </summary>
		public bool Modyfikuj()
		{
			// The update also resets DataCzas to the server time. The row to change is chosen by
			// the current id.
			baza.PolBezW("update XLog set Zrodlo=@0, Typ=@1, Grupa=@2, Wiadomosc=@3, OperPrac=@4, DataCzas=GetDate() where Id=@5",
				zrodlo != null ? (object)zrodlo : DBNull.Value, System.Data.DbType.AnsiString, zrodlo == null ? 1 : zrodlo.Length,
				typ != null ? (object)typ : DBNull.Value, System.Data.DbType.AnsiString, typ == null ? 1 : typ.Length,
				grupa != null ? (object)grupa : DBNull.Value, System.Data.DbType.AnsiString, grupa == null ? 1 : grupa.Length,
				wiadomosc != null ? (object)wiadomosc : DBNull.Value, System.Data.DbType.AnsiString, wiadomosc == null ? 1 : wiadomosc.Length,
				operPrac != null ? (object)operPrac : DBNull.Value, System.Data.DbType.AnsiString, operPrac == null ? 1 : operPrac.Length,
				id.HasValue ? (object)id : DBNull.Value, System.Data.DbType.Int32, id.HasValue ? 4 : 1);
			return true;
		}

		/// <summary>
		/// Usuwa obiekt z bazy danych
		/// </summary>
		public bool Usun()
		{
			baza.PolBezW("delete from XLog where Id=@0 ", id.HasValue ? (object)id : DBNull.Value, System.Data.DbType.Int32, id.HasValue ? 4 : 1);
			return true;
		}

		/// <summary>
		/// Konwertuje DataRow na obiekt
		/// </summary>
		public static XLog DataRow2XLog(DataRow dr)
		{
			try
			{
			XLog x = new XLog();
			// Each field is read in its own try block. A missing or unparsable column leaves only
			// that field at its default (0, "" or DateTime.MinValue). For example, a row with no
			// Grupa column still yields an object whose grupa is "".
			try { x.id = (dr.IsNull("Id") ? (int?)null : int.Parse(dr["Id"].ToString()));} catch {}
			try {x.zrodlo = (dr.IsNull("Zrodlo") ? null : dr["Zrodlo"].ToString());}  catch {}
			try {x.typ = (dr.IsNull("Typ") ? null : dr["Typ"].ToString());}  catch {}
			try {x.grupa = (dr.IsNull("Grupa") ? null : dr["Grupa"].ToString());}  catch {}
			try {x.wiadomosc = (dr.IsNull("Wiadomosc") ? null : dr["Wiadomosc"].ToString());}  catch {}
			try {x.operPrac = (dr.IsNull("OperPrac") ? null : dr["OperPrac"].ToString());}  catch {}
			try { x.dataCzas = (dr.IsNull("DataCzas") ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString()));} catch {}
			return x;
			}
			catch
			{
				return null;
			}
		}
		
		/// <summary>
		/// Szuka pozycji w tablicy danych
		/// </summary>
		public static int SzukajPozWDT(XLog x, DataTable dt)
		{
			if (x != null)
			{
				int p=0;
				// Matches by string form, so an id of 7 matches a row whose Id prints as "7". A
				// null id prints as "", and it matches a row whose Id is DBNull.
				while (p<dt.Rows.Count && dt.Rows[p]["Id"].ToString() != x.id.ToString())
				{
					p++;
				}
				// Reaching the end of the table means no row matched, so the method returns -1.
				if (p != dt.Rows.Count)
				{
					return p;
				}
				else
				{
					return -1;
				}
			}
			else
			{
				return -1;
			}
		}
		
		/// <summary>
		/// Znajduje obiekt w tablicy danych po wartości kolumny
		/// </summary>
		public static XLog SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
		{
			try
			{
				int p=0;
				// An unknown column name throws here, and the catch turns that into null.
				while (p<dt.Rows.Count && dt.Rows[p][nazwaKolumny].ToString() != wartKolumny)
				{
					p++;
				}
				if (p == dt.Rows.Count)
				{
					return null;
				}
				else
				{
					return DataRow2XLog(dt.Rows[p]);
				}
			}
			catch
			{
				return null;
			}
		}

		#region Members of IKlasaDziedzinowa
		
		/// <summary>
		/// These interface members return fixed values and read no data.
		/// </summary>
		public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
		{
			return null;
		}
		
		public bool I_SprawdzPoprawnosc(string klucz)
		{
			return false;
		}
		
		public string I_PobierzOpis(string klucz)
		{
			return "";
		}
		
		public string I_DajKlucz()
		{
			return "";
		}
		
		#endregion
		
		public static Uprawnienia Uprawnienia
		{
			get{ return upr;}
		}
		
		#region Pola
		
		/// <summary>
		/// These defaults remain in the object whenever DataRow2XLog cannot read the matching
		/// column.
		/// </summary>
		public int? id = 0;
		public string zrodlo = "";
		public string typ = "";
		public string grupa = "";
		public string wiadomosc = "";
		public string operPrac = "";
		public DateTime? dataCzas = DateTime.MinValue; 
		#endregion
	}
}
