/*
 * Reads and writes positions of a letter in table FKDokPismaPoz, each identified by OkresO,
 * GrupaDok, SymbDok and NrDok plus the column number NrKol. Klucz builds the key values and
 * Wszystkie builds the whole-row values; both hand their array to FKDokPismaWyk.Wartosci, so the
 * @n numbers in every SQL text follow the order of those arrays. Query methods fill a DataSet
 * table or return objects made by DataRow2FKDokPismaPoz, while Dopisz, Modyfikuj and Usun act on
 * the object's current fields. SetBaza and SetUprawnienia must be called before any of them.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;

namespace Infra.NFK
{
	/// <summary>
	/// Pozycja pisma (tabela FKDokPismaPoz): należność z odsetkami (algorytm N), saldo (S), odsetki od zapłaty po terminie (Z),
	/// kompensata (K) i inne; źródłowy dekret rozrachunku, kwota podstawy, daty, odsetki (KwotaDok) i dane do zaksięgowania.
	/// Pozycja nr 0 pisma trzyma kwotę już rozliczoną (np. podatek od wpłat) z opisem.
	/// </summary>
	[InitUpr]
	[InitDb]
	public class FKDokPismaPoz
	{
		public int? okresO;
		public string grupaDok;
		public string symbDok;
		public string nrDok;
		public int? nrKol;
		public string rodzajInf;
		public string opis;
		public string algorytm;
		public string fKDekretKluczPodst;
		public string zStronyPodst;
		public string syRozrachTranPodst;
		public int? okresORozlicz;
		public int? rokRozlicz;
		public int? miesRozlicz;
		public string nrRozlicz;
		public decimal? kwotaPodst;
		public DateTime? dataDokPodst;
		public string nrDokPodst;
		public DateTime? terminPlatnosci;
		public DateTime? dataNalicz;
		/// <summary>
		/// Stored as a one-character text column: Wszystkie writes null or '\0' as NULL, and
		/// DataRow2FKDokPismaPoz keeps only the first character read back.
		/// </summary>
		public char? czyZaksieg;
		public int? okresOKsieg;
		public string rdRejestru;
		public string kwotaKod;
		public string syKlasyfPoz;
		public string fkDekretKluczKsieg;
		public string zStronyKsieg;
		public int? nrPozycjiRozrPodst;
		public int? nrPozRozrKsieg;
		public decimal? kwotaDok;
		/// <summary>
		/// Audit fields: the row values ignore them, because insert writes the current login and
		/// GetDate() and update changes only Oper and DataCzas.
		/// </summary>
		public string operZaloz;
		public DateTime? dataCzasZaloz;
		public string oper;
		public DateTime? dataCzas;

		/// <summary>
		/// Shared by all instances; every database method dereferences them, so they must be set
		/// first.
		/// </summary>
		private static DostepBd baza;
		private static Uprawnienia upr;

		public static void SetBaza(DostepBd baza1) { baza = baza1; }
		public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		const string ListaKolumn = "OkresO, GrupaDok, SymbDok, NrDok, NrKol, RodzajInf, Opis, Algorytm, FKDekretKluczPodst, ZStronyPodst, SyRozrachTranPodst, OkresORozlicz, RokRozlicz, MiesRozlicz, NrRozlicz, KwotaPodst, DataDokPodst, NrDokPodst, TerminPlatnosci, DataNalicz, CzyZaksieg, OkresOKsieg, RdRejestru, KwotaKod, SyKlasyfPoz, FKDekretKluczKsieg, ZStronyKsieg, NrPozycjiRozrPodst, NrPozRozrKsieg, KwotaDok, OperZaloz, DataCzasZaloz, Oper, DataCzas";
		const string Kolumny = "select " + ListaKolumn + " from FKDokPismaPoz";
		const string KluczWyk = " where OkresO=@0 and GrupaDok=@1 and SymbDok=@2 and NrDok=@3";

		public FKDokPismaPoz(int? okresO, string grupaDok, string symbDok, string nrDok, int? nrKol, string rodzajInf, string opis, string algorytm,
			string fKDekretKluczPodst, string zStronyPodst, string syRozrachTranPodst, int? okresORozlicz, int? rokRozlicz, int? miesRozlicz,
			string nrRozlicz, decimal? kwotaPodst, DateTime? dataDokPodst, string nrDokPodst, DateTime? terminPlatnosci, DateTime? dataNalicz,
			char? czyZaksieg, int? okresOKsieg, string rdRejestru, string kwotaKod, string syKlasyfPoz, string fkDekretKluczKsieg,
			string zStronyKsieg, int? nrPozycjiRozrPodst, int? nrPozRozrKsieg, decimal? kwotaDok, string operZaloz, DateTime? dataCzasZaloz,
			string oper, DateTime? dataCzas)
		{
			this.okresO = okresO; this.grupaDok = grupaDok; this.symbDok = symbDok; this.nrDok = nrDok; this.nrKol = nrKol;
			this.rodzajInf = rodzajInf; this.opis = opis; this.algorytm = algorytm; this.fKDekretKluczPodst = fKDekretKluczPodst;
			this.zStronyPodst = zStronyPodst; this.syRozrachTranPodst = syRozrachTranPodst; this.okresORozlicz = okresORozlicz;
			this.rokRozlicz = rokRozlicz; this.miesRozlicz = miesRozlicz; this.nrRozlicz = nrRozlicz; this.kwotaPodst = kwotaPodst;
			this.dataDokPodst = dataDokPodst; this.nrDokPodst = nrDokPodst; this.terminPlatnosci = terminPlatnosci; this.dataNalicz = dataNalicz;
			this.czyZaksieg = czyZaksieg; this.okresOKsieg = okresOKsieg; this.rdRejestru = rdRejestru; this.kwotaKod = kwotaKod;
			this.syKlasyfPoz = syKlasyfPoz; this.fkDekretKluczKsieg = fkDekretKluczKsieg; this.zStronyKsieg = zStronyKsieg;
			this.nrPozycjiRozrPodst = nrPozycjiRozrPodst; this.nrPozRozrKsieg = nrPozRozrKsieg; this.kwotaDok = kwotaDok;
			this.operZaloz = operZaloz; this.dataCzasZaloz = dataCzasZaloz; this.oper = oper; this.dataCzas = dataCzas;
		}

		public FKDokPismaPoz() { }

		/// <summary>
		/// Puts the four key parts first and any further values after them, then passes the array
		/// to FKDokPismaWyk.Wartosci as the parameter list.
		/// </summary>
		static object[] Klucz(int? okresO, string grupaDok, string symbDok, string nrDok, params object[] dalsze)
		{
			var w = new object[4 + dalsze.Length];
			// Null string key parts become "", so they match rows holding an empty string. For
			// example, Klucz(5, null, "FV", "12", 3) yields [5, "", "FV", "12", 3]. okresO stays
			// as given.
			w[0] = okresO; w[1] = grupaDok ?? ""; w[2] = symbDok ?? ""; w[3] = nrDok ?? "";
			dalsze.CopyTo(w, 4);
			return FKDokPismaWyk.Wartosci(w);
		}

		/// <summary>Pozycje pisma (bez pozycji nr 0) do tabeli "FKDokPismaPoz": wszystkie pozycje do znaczników wydruku</summary>
		public static DataSet DajPozWWykDoZnacznikow(int? okresO, string grupaDok, string symbDok, string nrDok, DataSet ds)
		{
			// NrKol > 0 leaves out position 0, which holds the already-settled amount, and rows
			// come in NrKol order.
			return baza.PolDajDS_DA(Kolumny + KluczWyk + " and NrKol > 0 order by NrKol", "FKDokPismaPoz", ds, Klucz(okresO, grupaDok, symbDok, nrDok));
		}

		/// <summary>Pozycje należności pisma (algorytm N i S, bez pozycji nr 0) do tabeli "FKDokPismaPoz"</summary>
		public static DataSet DajPozWWykDoZnacznikow2(int? okresO, string grupaDok, string symbDok, string nrDok, DataSet ds)
		{
			// Same as DajPozWWykDoZnacznikow but keeps only positions whose Algorytm is 'N' or
			// 'S'.
			return baza.PolDajDS_DA(Kolumny + KluczWyk + " and NrKol > 0 and Algorytm in ('N', 'S') order by NrKol", "FKDokPismaPoz", ds, Klucz(okresO, grupaDok, symbDok, nrDok));
		}

		/// <summary>Pozycje pism okresu do tabeli "FKDokPismaPoz"</summary>
		public static DataSet DajWszystkoFrmDokumenty(DataSet ds, XOkresy okres)
		{
			// Loads every position of every letter in the period, ordered by letter key and then
			// NrKol; the period is sent as Int32 with size 4.
			return baza.PolDajDS_DA(Kolumny + " where OkresO=@0 order by GrupaDok, SymbDok, NrDok, NrKol", "FKDokPismaPoz", ds, okres.okresO, DbType.Int32, 4);
		}

		public static FKDokPismaPoz DajObiekt(int? okresO, string grupaDok, string symbDok, string nrDok, int nrKol)
		{
			// nrKol becomes @4; only the first matching row is converted, and null is returned
			// when none exists.
			DataTable dt = baza.PolDajDT_DA(Kolumny + KluczWyk + " and NrKol=@4", Klucz(okresO, grupaDok, symbDok, nrDok, nrKol));
			return dt.Rows.Count > 0 ? DataRow2FKDokPismaPoz(dt.Rows[0]) : null;
		}

		/// <summary>Pierwsza (wg numeru) pozycja pisma o danym algorytmie albo null</summary>
		public static FKDokPismaPoz DajPierwszyObiektDlaAlgorytm(int? okresO, string grupaDok, string symbDok, string nrDok, string algorytm)
		{
			// Takes the lowest NrKol with the given Algorytm; position 0 is not excluded, so it is
			// returned when its Algorytm matches.
			DataTable dt = baza.PolDajDT_DA(Kolumny + KluczWyk + " and Algorytm=@4 order by NrKol", Klucz(okresO, grupaDok, symbDok, nrDok, algorytm));
			return dt.Rows.Count > 0 ? DataRow2FKDokPismaPoz(dt.Rows[0]) : null;
		}

		/// <summary>Liczba pozycji pisma</summary>
		public static int IlePozWWyk(int? okresO, string grupaDok, string symbDok, string nrDok)
		{
			// Counts every position of the letter, position 0 included, since no NrKol filter is
			// applied.
			return baza.PolDajInt("select count(*) from FKDokPismaPoz" + KluczWyk, Klucz(okresO, grupaDok, symbDok, nrDok));
		}

		object[] Wszystkie(string operZapisu)
		{
			// czyZaksieg becomes its one-character string, and a null or '\0' value becomes null.
			return FKDokPismaWyk.Wartosci(okresO, grupaDok, symbDok, nrDok, nrKol, rodzajInf, opis, algorytm, fKDekretKluczPodst, zStronyPodst,
				syRozrachTranPodst, okresORozlicz, rokRozlicz, miesRozlicz, nrRozlicz, kwotaPodst, dataDokPodst, nrDokPodst, terminPlatnosci,
				dataNalicz, czyZaksieg.HasValue && czyZaksieg.Value != '\0' ? czyZaksieg.Value.ToString() : null, okresOKsieg, rdRejestru, kwotaKod,
				syKlasyfPoz, fkDekretKluczKsieg, zStronyKsieg, nrPozycjiRozrPodst, nrPozRozrKsieg, kwotaDok, operZapisu);
		}

		public bool Dopisz()
		{
			// OperZaloz and Oper both take @30, the current login, and DataCzasZaloz and DataCzas
			// both take GetDate(), so the object's own audit fields are not written. Always
			// returns true once PolBezW returns.
			baza.PolBezW("insert into FKDokPismaPoz (" + ListaKolumn + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26, @27, @28, @29, @30, GetDate(), @30, GetDate())",
				Wszystkie(upr.Login));
			return true;
		}

		public bool Modyfikuj()
		{
			// Sets only the non-key columns @5 to @30, addressed by the key @0 to @4; OperZaloz
			// and DataCzasZaloz keep their inserted values, and the key itself cannot be changed
			// here.
			baza.PolBezW("update FKDokPismaPoz set RodzajInf=@5, Opis=@6, Algorytm=@7, FKDekretKluczPodst=@8, ZStronyPodst=@9, SyRozrachTranPodst=@10, OkresORozlicz=@11, RokRozlicz=@12, MiesRozlicz=@13, NrRozlicz=@14, KwotaPodst=@15, DataDokPodst=@16, NrDokPodst=@17, TerminPlatnosci=@18, DataNalicz=@19, CzyZaksieg=@20, OkresOKsieg=@21, RdRejestru=@22, KwotaKod=@23, SyKlasyfPoz=@24, FKDekretKluczKsieg=@25, ZStronyKsieg=@26, NrPozycjiRozrPodst=@27, NrPozRozrKsieg=@28, KwotaDok=@29, Oper=@30, DataCzas=GetDate()" +
				KluczWyk + " and NrKol=@4", Wszystkie(upr.Login));
			return true;
		}

		public bool Usun()
		{
			// Deletes exactly one position, chosen by the letter key and the object's nrKol.
			baza.PolBezW("delete from FKDokPismaPoz" + KluczWyk + " and NrKol=@4", Klucz(okresO, grupaDok, symbDok, nrDok, nrKol));
			return true;
		}

		/// <summary>
		/// Each reader returns null when the row's table lacks the column or its value is DBNull;
		/// otherwise it converts the value.
		/// </summary>
		static DateTime? Data(DataRow dr, string k) { return dr.Table.Columns.Contains(k) && !dr.IsNull(k) ? Convert.ToDateTime(dr[k]) : (DateTime?)null; }
		static int? Liczba(DataRow dr, string k) { return dr.Table.Columns.Contains(k) && !dr.IsNull(k) ? Convert.ToInt32(dr[k]) : (int?)null; }
		static decimal? Kwota(DataRow dr, string k) { return dr.Table.Columns.Contains(k) && !dr.IsNull(k) ? Convert.ToDecimal(dr[k]) : (decimal?)null; }
		static string Tekst(DataRow dr, string k) { return dr.Table.Columns.Contains(k) && !dr.IsNull(k) ? dr[k].ToString() : null; }

		public static FKDokPismaPoz DataRow2FKDokPismaPoz(DataRow dr)
		{
			// CzyZaksieg is read as text first, so an empty string and a NULL both end up as a
			// null char.
			string zaks = Tekst(dr, "CzyZaksieg");
			// Arguments follow the full constructor's order, so a new column must be added at the
			// same place in both the constructor and this call.
			return new FKDokPismaPoz(Liczba(dr, "OkresO"), Tekst(dr, "GrupaDok"), Tekst(dr, "SymbDok"), Tekst(dr, "NrDok"), Liczba(dr, "NrKol"),
				Tekst(dr, "RodzajInf"), Tekst(dr, "Opis"), Tekst(dr, "Algorytm"), Tekst(dr, "FKDekretKluczPodst"), Tekst(dr, "ZStronyPodst"),
				Tekst(dr, "SyRozrachTranPodst"), Liczba(dr, "OkresORozlicz"), Liczba(dr, "RokRozlicz"), Liczba(dr, "MiesRozlicz"), Tekst(dr, "NrRozlicz"),
				Kwota(dr, "KwotaPodst"), Data(dr, "DataDokPodst"), Tekst(dr, "NrDokPodst"), Data(dr, "TerminPlatnosci"), Data(dr, "DataNalicz"),
				string.IsNullOrEmpty(zaks) ? (char?)null : zaks[0], Liczba(dr, "OkresOKsieg"), Tekst(dr, "RdRejestru"), Tekst(dr, "KwotaKod"),
				Tekst(dr, "SyKlasyfPoz"), Tekst(dr, "FKDekretKluczKsieg"), Tekst(dr, "ZStronyKsieg"), Liczba(dr, "NrPozycjiRozrPodst"),
				Liczba(dr, "NrPozRozrKsieg"), Kwota(dr, "KwotaDok"), Tekst(dr, "OperZaloz"), Data(dr, "DataCzasZaloz"), Tekst(dr, "Oper"), Data(dr, "DataCzas"));
		}
	}
}
