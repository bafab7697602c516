using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace CRM
{
	// ---------------------------------------------------------
	// Klasa CRMZamow_Zlec odpowiada za dostęp do tabeli CRMZamow_Zlec: przydział zleceń
	// (NrZlec) do zamówień kontrahentów (IdZamow); zlecenie należy do co najwyżej jednego zamówienia.
	// ---------------------------------------------------------
	[InitDb]
	public class CRMZamow_Zlec
	{
		public int? idZamow;
		public string nrZlec;
		static private DostepBd baza;

		static public void SetBaza(DostepBd baza1) { baza = baza1; }

		/// <summary>Przydział zlecenia; null, gdy zlecenie nie należy do żadnego zamówienia.</summary>
		public static CRMZamow_Zlec DajObiekt(string nrZlec)
		{
			DataTable dt = baza.PolDajDT_DA("select IdZamow, NrZlec from CRMZamow_Zlec where NrZlec=@0", (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length);
			return dt.Rows.Count > 0 ? DataRow2CRMZamow_Zlec(dt.Rows[0]) : null;
		}

		/// <summary>Zlecenia zamówienia (tabela "CRMZamow_Zlec").</summary>
		public static DataSet DajWszystkoDlaZamowienia(int idZamow, DataSet ds)
		{
			baza.PolDajDS_DA("select IdZamow, NrZlec from CRMZamow_Zlec where IdZamow=@0 order by NrZlec", "CRMZamow_Zlec", ds, idZamow, DbType.Int32, 4);
			return ds;
		}

		/// <summary>
		/// Zlecenia zamówień płatnika z datą zlecenia od podanej, jeszcze bez faktury (tabela "CRMZamow_Zlec").
		/// </summary>
		public static DataSet DajWszystkoDlaKlientaDoZafakturow(string sySlow, string syKth, DateTime odDaty, DataSet ds)
		{
			baza.PolDajDS_DA("select sz.IdZamow, sz.NrZlec from CRMZamow_Zlec sz inner join CRMZlecNag zl on zl.NrZlec=sz.NrZlec where zl.PlatnikSySlow=@0 and zl.PlatnikSyKth=@1 and zl.DataZlec>=@2 and coalesce(zl.RejestrFaktur,'')='' order by sz.NrZlec", "CRMZamow_Zlec", ds, sySlow, DbType.AnsiString, sySlow.Length, syKth, DbType.AnsiString, syKth.Length, odDaty, DbType.DateTime, 8);
			return ds;
		}

		public bool Dopisz()
		{
			baza.PolBezW("insert into CRMZamow_Zlec(IdZamow, NrZlec) values (@0, @1)", idZamow, DbType.Int32, 4, nrZlec, DbType.AnsiString, nrZlec.Length);
			return true;
		}

		public static CRMZamow_Zlec DataRow2CRMZamow_Zlec(DataRow dr)
		{
			CRMZamow_Zlec ent = new CRMZamow_Zlec();
			ent.idZamow = dr.IsNull("IdZamow") ? null : (int?)Convert.ToInt32(dr["IdZamow"]);
			ent.nrZlec = dr.IsNull("NrZlec") ? null : dr["NrZlec"].ToString();
			return ent;
		}
	}
}
