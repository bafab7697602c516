using System;
using System.Data;
using System.Collections.Generic;
using Infra.Formy;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Typy;

namespace Infra.NFK
{
	/// <summary>
	/// Klasa rozszerzająca klasę FKEtykietyGrupy tak, jakby wszystkie jej operatory znajdowały się w niej samej.
	/// W ten sposób można pewne operacje scentralizować w tej klasie jako w "porzypadkowych" rzeczach sterujących.
	/// </summary>
	public partial class FKEtykietyGrupy : IKlasaDziedzinowa
	{
		#region Metody obsługi bazy danych w postaci funkcji zwracających stosowne obiekty


	/// <summary>
	/// Operator udostępniający wszystkie dane z bazy dla tego rodzaju obiektu
	/// </summary>
	public static DataSet DajWszystko( char typGrupy, DataSet ds )
		{
		// The type is sent as a one-character fixed-length string. The key is set as in the
		// unfiltered overload.
		baza.PolDajDS_DA("select grupaEtykiet, typGrEtykiet, nzGrupy, opisGrupy, operZaloz, dataCzasZaloz, oper, dataCzas from FKEtykietyGrupy where typGrEtykiet=@0", 
								"FKEtykietyGrupy", ds, typGrupy, System.Data.DbType.AnsiStringFixedLength, 1);
		ds.Tables["FKEtykietyGrupy"].PrimaryKey = new DataColumn[]{ ds.Tables["FKEtykietyGrupy"].Columns["GrupaEtykiet"]  };
		return ds;
		}


	public static KodOpis[] DajWszystkoSkrot( Char? typGrupyFiltr )
		{
		// @0 is used twice: a null filter makes the first test true and returns every group,
		// otherwise only groups of that type are returned.
		const string sql = "SELECT\tGrupaEtykiet, NzGrupy\r\nFROM\tFKEtykietyGrupy\r\nWHERE\t@0 IS NULL\r\n\tOR\tTypGrEtykiet = @0";
		List<KodOpis> klopis = new List<KodOpis>();
		// The using block disposes the reader even if reading a row throws.
		using (IDataReader IDR = baza.PolDajDataReader(sql, typGrupyFiltr == null ? (object)DBNull.Value : (object)typGrupyFiltr.Value, System.Data.DbType.AnsiStringFixedLength, 1) )
			{
			while( IDR.Read() )
				klopis.Add( new KodOpis( IDR.GetString(0), IDR.GetString(1) ));
			}
		return klopis.ToArray();
		}

		#endregion


	} // koniec klasy
} // koniec namespace
