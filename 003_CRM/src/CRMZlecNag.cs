/*
 * Handles order header rows in CRMZlecNag, keyed by the NrZlec text the caller supplies rather
 * than by a value the database generates. Reads map a row by column name into the public fields.
 * Dopisz and Modyfikuj send every field as value, DbType and size triples through the static
 * connection shared by all instances, taking Oper from the current login and DataCzas from the
 * server clock. Usun removes the header and its dependent rows in one transaction. The static
 * helpers run date-range and count queries, propose the next number and check whether a status
 * allows invoicing, and ZnacznikiWord fills document markers from the header.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace CRM
{
	// ---------------------------------------------------------
	// Klasa CRMZlecNag odpowiada za dostęp do tabeli CRMZlecNag: nagłówki zleceń (płatnik, odbiorca, status, faktura), klucz: NrZlec.
	// ---------------------------------------------------------
	[InitDb]
	[InitUpr]
	public partial class CRMZlecNag
	{
		/// <summary>
		/// Primary key, never generated here: Dopisz needs it set beforehand, and Modyfikuj only
		/// uses it to find the row and never changes it.
		/// </summary>
		public string nrZlec;
		/// <summary>
		/// Separate from the key; DajNastNumer proposes the next value, but nothing here ties it to
		/// nrZlec.
		/// </summary>
		public int? nrZlecNumer;
		public string kodGrupyProduktow;
		public DateTime? dataZlec;
		public DateTime? dataRealizacji;
		public string symbolZaplaty;
		public DateTime? terminZaplaty;
		public string realizuje;
		public string statusRealizacji;
		public int? okresO;
		public int? zakladRealiz;
		public string platnikSySlow;
		public string platnikSyKth;
		/// <summary>
		/// Held as an int but written as its decimal text, so 305 is sent as "305"; reading
		/// converts it back with Convert.ToInt32.
		/// </summary>
		public int? platnikIdMedia;
		public int? platnikIdMediaTel;
		public decimal? zaplacono;
		public decimal? zaliczka;
		public string uwagi;
		public string uwagiFakt;
		public string zrodlo;
		public string zrodloNick;
		public string syWaluty;
		public decimal? wartoscZlec;
		public string syJezyka;
		public string kategoriaKolor;
		public string rejestrFaktur;
		public int? nrFaktury;
		public int? rokSprzedazy;
		public int? miesiacSprzedazy;
		public string odbiorcaSySlow;
		public string odbiorcaSyKth;
		/// <summary>
		/// Defaults to a space rather than null, so one character is always written; reading maps
		/// NULL or an empty column back to a space.
		/// </summary>
		public char odbiorcaTypKth = ' ';
		public string odbiorcaSyKraj;
		public string odbiorcaNaSkrKth;
		public string odbiorcaNaKth1;
		public string odbiorcaNaKth2;
		public string odbiorcaNaKth3;
		public string odbiorcaNaKth4;
		public string odbiorcaNaKth5;
		public string odbiorcaNaKth6;
		public string odbiorcaUlica;
		public string odbiorcaNrDomu;
		public string odbiorcaNrLokalu;
		public string odbiorcaKodPoczt;
		public string odbiorcaPoczta;
		public string odbiorcaMiejscowosc;
		public string odbiorcaNIP;
		public string odbiorcaTel;
		/// <summary>
		/// Assigning this field or dataCzas changes nothing in the table, because writes store
		/// upr.Login in Oper and GetDate() in DataCzas.
		/// </summary>
		public string oper;
		public DateTime? dataCzas;
		/// <summary>
		/// Both statics must be set through SetBaza and SetUprawnienia before any method runs, and
		/// every write dereferences upr.Login.
		/// </summary>
		static private DostepBd baza;
		static private Uprawnienia upr;

		/// <summary>
		/// Replaces the connection for every instance at once, including instances created earlier.
		/// </summary>
		static public void SetBaza(DostepBd baza1) { baza = baza1; }
		static public void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

		/// <summary>
		/// DataRow2CRMZlecNag looks up every one of these names, so each must stay in the list; the
		/// order only decides the column order of the table that DajZPrzedzialuDat returns.
		/// </summary>
		const string Kolumny = "NrZlec, NrZlecNumer, KodGrupyProduktow, DataZlec, DataRealizacji, SymbolZaplaty, TerminZaplaty, Realizuje, StatusRealizacji, OkresO, ZakladRealiz, PlatnikSySlow, PlatnikSyKth, PlatnikIdMedia, PlatnikIdMediaTel, Zaplacono, Zaliczka, Uwagi, UwagiFakt, Zrodlo, ZrodloNick, SyWaluty, WartoscZlec, SyJezyka, KategoriaKolor, RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, OdbiorcaSySlow, OdbiorcaSyKth, OdbiorcaTypKth, OdbiorcaSyKraj, OdbiorcaNaSkrKth, OdbiorcaNaKth1, OdbiorcaNaKth2, OdbiorcaNaKth3, OdbiorcaNaKth4, OdbiorcaNaKth5, OdbiorcaNaKth6, OdbiorcaUlica, OdbiorcaNrDomu, OdbiorcaNrLokalu, OdbiorcaKodPoczt, OdbiorcaPoczta, OdbiorcaMiejscowosc, OdbiorcaNIP, OdbiorcaTel, Oper, DataCzas";

		/// <summary>
		/// Returns a new object on each call; changes to it reach the table only through Modyfikuj.
		/// </summary>
		public static CRMZlecNag DajObiekt(string nrZlec)
		{
			// A null key becomes DBNull with size 1, and NrZlec=NULL is never true in SQL, so both
			// a null key and an absent key yield null.
			DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from CRMZlecNag where NrZlec=@0", (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length);
			return dt.Rows.Count > 0 ? DataRow2CRMZlecNag(dt.Rows[0]) : null;
		}

		public static bool CzyIstnieje(string nrZlec)
		{
			// True when at least one row has this key; null is handled the same way as in
			// DajObiekt.
			return baza.PolDajInt("select count(*) from CRMZlecNag where NrZlec=@0", (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length) > 0;
		}

		/// <summary>
		/// Returns true on every path that does not throw, so callers learn of failures only
		/// through exceptions.
		/// </summary>
		public bool Dopisz()
		{
			// The value list has 49 triples for @0 to @48 in the column order above, with @48 set
			// to upr.Login for Oper and DataCzas set by GetDate() in the statement itself. Each
			// string uses its own length as size, a null string goes as DBNull with size 1, and
			// empty nullable numbers and dates go as DBNull. A new column needs its name, its @
			// placeholder and its triple added at the same position.
			baza.PolBezW("insert into CRMZlecNag(NrZlec, NrZlecNumer, KodGrupyProduktow, DataZlec, DataRealizacji, SymbolZaplaty, TerminZaplaty, Realizuje, StatusRealizacji, OkresO, ZakladRealiz, PlatnikSySlow, PlatnikSyKth, PlatnikIdMedia, PlatnikIdMediaTel, Zaplacono, Zaliczka, Uwagi, UwagiFakt, Zrodlo, ZrodloNick, SyWaluty, WartoscZlec, SyJezyka, KategoriaKolor, RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, OdbiorcaSySlow, OdbiorcaSyKth, OdbiorcaTypKth, OdbiorcaSyKraj, OdbiorcaNaSkrKth, OdbiorcaNaKth1, OdbiorcaNaKth2, OdbiorcaNaKth3, OdbiorcaNaKth4, OdbiorcaNaKth5, OdbiorcaNaKth6, OdbiorcaUlica, OdbiorcaNrDomu, OdbiorcaNrLokalu, OdbiorcaKodPoczt, OdbiorcaPoczta, OdbiorcaMiejscowosc, OdbiorcaNIP, OdbiorcaTel, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26, @27, @28, @29, @30, @31, @32, @33, @34, @35, @36, @37, @38, @39, @40, @41, @42, @43, @44, @45, @46, @47, @48, GetDate())", (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length, (object)nrZlecNumer ?? DBNull.Value, DbType.Int32, 8, (object)kodGrupyProduktow ?? DBNull.Value, DbType.AnsiString, kodGrupyProduktow == null ? 1 : kodGrupyProduktow.Length, (object)dataZlec ?? DBNull.Value, DbType.DateTime, 8, (object)dataRealizacji ?? DBNull.Value, DbType.DateTime, 8, (object)symbolZaplaty ?? DBNull.Value, DbType.AnsiString, symbolZaplaty == null ? 1 : symbolZaplaty.Length, (object)terminZaplaty ?? DBNull.Value, DbType.DateTime, 8, (object)realizuje ?? DBNull.Value, DbType.AnsiString, realizuje == null ? 1 : realizuje.Length, (object)statusRealizacji ?? DBNull.Value, DbType.AnsiString, statusRealizacji == null ? 1 : statusRealizacji.Length, (object)okresO ?? DBNull.Value, DbType.Int32, 8, (object)zakladRealiz ?? DBNull.Value, DbType.Int32, 8, (object)platnikSySlow ?? DBNull.Value, DbType.AnsiString, platnikSySlow == null ? 1 : platnikSySlow.Length, (object)platnikSyKth ?? DBNull.Value, DbType.AnsiString, platnikSyKth == null ? 1 : platnikSyKth.Length, (object)platnikIdMedia?.ToString() ?? DBNull.Value, DbType.AnsiString, 10, (object)platnikIdMediaTel?.ToString() ?? DBNull.Value, DbType.AnsiString, 10, (object)zaplacono ?? DBNull.Value, DbType.Decimal, 8, (object)zaliczka ?? DBNull.Value, DbType.Decimal, 8, (object)uwagi ?? DBNull.Value, DbType.AnsiString, uwagi == null ? 1 : uwagi.Length, (object)uwagiFakt ?? DBNull.Value, DbType.AnsiString, uwagiFakt == null ? 1 : uwagiFakt.Length, (object)zrodlo ?? DBNull.Value, DbType.AnsiString, zrodlo == null ? 1 : zrodlo.Length, (object)zrodloNick ?? DBNull.Value, DbType.AnsiString, zrodloNick == null ? 1 : zrodloNick.Length, (object)syWaluty ?? DBNull.Value, DbType.AnsiString, syWaluty == null ? 1 : syWaluty.Length, (object)wartoscZlec ?? DBNull.Value, DbType.Decimal, 8, (object)syJezyka ?? DBNull.Value, DbType.AnsiString, syJezyka == null ? 1 : syJezyka.Length, (object)kategoriaKolor ?? DBNull.Value, DbType.AnsiString, kategoriaKolor == null ? 1 : kategoriaKolor.Length, (object)rejestrFaktur ?? DBNull.Value, DbType.AnsiString, rejestrFaktur == null ? 1 : rejestrFaktur.Length, (object)nrFaktury ?? DBNull.Value, DbType.Int32, 8, (object)rokSprzedazy ?? DBNull.Value, DbType.Int32, 8, (object)miesiacSprzedazy ?? DBNull.Value, DbType.Int32, 8, (object)odbiorcaSySlow ?? DBNull.Value, DbType.AnsiString, odbiorcaSySlow == null ? 1 : odbiorcaSySlow.Length, (object)odbiorcaSyKth ?? DBNull.Value, DbType.AnsiString, odbiorcaSyKth == null ? 1 : odbiorcaSyKth.Length, odbiorcaTypKth.ToString(), DbType.AnsiString, 1, (object)odbiorcaSyKraj ?? DBNull.Value, DbType.AnsiString, odbiorcaSyKraj == null ? 1 : odbiorcaSyKraj.Length, (object)odbiorcaNaSkrKth ?? DBNull.Value, DbType.AnsiString, odbiorcaNaSkrKth == null ? 1 : odbiorcaNaSkrKth.Length, (object)odbiorcaNaKth1 ?? DBNull.Value, DbType.AnsiString, odbiorcaNaKth1 == null ? 1 : odbiorcaNaKth1.Length, (object)odbiorcaNaKth2 ?? DBNull.Value, DbType.AnsiString, odbiorcaNaKth2 == null ? 1 : odbiorcaNaKth2.Length, (object)odbiorcaNaKth3 ?? DBNull.Value, DbType.AnsiString, odbiorcaNaKth3 == null ? 1 : odbiorcaNaKth3.Length, (object)odbiorcaNaKth4 ?? DBNull.Value, DbType.AnsiString, odbiorcaNaKth4 == null ? 1 : odbiorcaNaKth4.Length, (object)odbiorcaNaKth5 ?? DBNull.Value, DbType.AnsiString, odbiorcaNaKth5 == null ? 1 : odbiorcaNaKth5.Length, (object)odbiorcaNaKth6 ?? DBNull.Value, DbType.AnsiString, odbiorcaNaKth6 == null ? 1 : odbiorcaNaKth6.Length, (object)odbiorcaUlica ?? DBNull.Value, DbType.AnsiString, odbiorcaUlica == null ? 1 : odbiorcaUlica.Length, (object)odbiorcaNrDomu ?? DBNull.Value, DbType.AnsiString, odbiorcaNrDomu == null ? 1 : odbiorcaNrDomu.Length, (object)odbiorcaNrLokalu ?? DBNull.Value, DbType.AnsiString, odbiorcaNrLokalu == null ? 1 : odbiorcaNrLokalu.Length, (object)odbiorcaKodPoczt ?? DBNull.Value, DbType.AnsiString, odbiorcaKodPoczt == null ? 1 : odbiorcaKodPoczt.Length, (object)odbiorcaPoczta ?? DBNull.Value, DbType.AnsiString, odbiorcaPoczta == null ? 1 : odbiorcaPoczta.Length, (object)odbiorcaMiejscowosc ?? DBNull.Value, DbType.AnsiString, odbiorcaMiejscowosc == null ? 1 : odbiorcaMiejscowosc.Length, (object)odbiorcaNIP ?? DBNull.Value, DbType.AnsiString, odbiorcaNIP == null ? 1 : odbiorcaNIP.Length, (object)odbiorcaTel ?? DBNull.Value, DbType.AnsiString, odbiorcaTel == null ? 1 : odbiorcaTel.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
			return true;
		}

		public bool Modyfikuj()
		{
			// Uses the same triples as Dopisz but without NrZlec at the front, so every index
			// shifts down by one, the login becomes @47 and the key moves to the end as @48 in the
			// where clause. An update therefore never changes NrZlec, and it resets DataCzas to
			// the server time.
			baza.PolBezW("update CRMZlecNag set NrZlecNumer=@0, KodGrupyProduktow=@1, DataZlec=@2, DataRealizacji=@3, SymbolZaplaty=@4, TerminZaplaty=@5, Realizuje=@6, StatusRealizacji=@7, OkresO=@8, ZakladRealiz=@9, PlatnikSySlow=@10, PlatnikSyKth=@11, PlatnikIdMedia=@12, PlatnikIdMediaTel=@13, Zaplacono=@14, Zaliczka=@15, Uwagi=@16, UwagiFakt=@17, Zrodlo=@18, ZrodloNick=@19, SyWaluty=@20, WartoscZlec=@21, SyJezyka=@22, KategoriaKolor=@23, RejestrFaktur=@24, NrFaktury=@25, RokSprzedazy=@26, MiesiacSprzedazy=@27, OdbiorcaSySlow=@28, OdbiorcaSyKth=@29, OdbiorcaTypKth=@30, OdbiorcaSyKraj=@31, OdbiorcaNaSkrKth=@32, OdbiorcaNaKth1=@33, OdbiorcaNaKth2=@34, OdbiorcaNaKth3=@35, OdbiorcaNaKth4=@36, OdbiorcaNaKth5=@37, OdbiorcaNaKth6=@38, OdbiorcaUlica=@39, OdbiorcaNrDomu=@40, OdbiorcaNrLokalu=@41, OdbiorcaKodPoczt=@42, OdbiorcaPoczta=@43, OdbiorcaMiejscowosc=@44, OdbiorcaNIP=@45, OdbiorcaTel=@46, Oper=@47, DataCzas=GetDate() where NrZlec=@48", (object)nrZlecNumer ?? DBNull.Value, DbType.Int32, 8, (object)kodGrupyProduktow ?? DBNull.Value, DbType.AnsiString, kodGrupyProduktow == null ? 1 : kodGrupyProduktow.Length, (object)dataZlec ?? DBNull.Value, DbType.DateTime, 8, (object)dataRealizacji ?? DBNull.Value, DbType.DateTime, 8, (object)symbolZaplaty ?? DBNull.Value, DbType.AnsiString, symbolZaplaty == null ? 1 : symbolZaplaty.Length, (object)terminZaplaty ?? DBNull.Value, DbType.DateTime, 8, (object)realizuje ?? DBNull.Value, DbType.AnsiString, realizuje == null ? 1 : realizuje.Length, (object)statusRealizacji ?? DBNull.Value, DbType.AnsiString, statusRealizacji == null ? 1 : statusRealizacji.Length, (object)okresO ?? DBNull.Value, DbType.Int32, 8, (object)zakladRealiz ?? DBNull.Value, DbType.Int32, 8, (object)platnikSySlow ?? DBNull.Value, DbType.AnsiString, platnikSySlow == null ? 1 : platnikSySlow.Length, (object)platnikSyKth ?? DBNull.Value, DbType.AnsiString, platnikSyKth == null ? 1 : platnikSyKth.Length, (object)platnikIdMedia?.ToString() ?? DBNull.Value, DbType.AnsiString, 10, (object)platnikIdMediaTel?.ToString() ?? DBNull.Value, DbType.AnsiString, 10, (object)zaplacono ?? DBNull.Value, DbType.Decimal, 8, (object)zaliczka ?? DBNull.Value, DbType.Decimal, 8, (object)uwagi ?? DBNull.Value, DbType.AnsiString, uwagi == null ? 1 : uwagi.Length, (object)uwagiFakt ?? DBNull.Value, DbType.AnsiString, uwagiFakt == null ? 1 : uwagiFakt.Length, (object)zrodlo ?? DBNull.Value, DbType.AnsiString, zrodlo == null ? 1 : zrodlo.Length, (object)zrodloNick ?? DBNull.Value, DbType.AnsiString, zrodloNick == null ? 1 : zrodloNick.Length, (object)syWaluty ?? DBNull.Value, DbType.AnsiString, syWaluty == null ? 1 : syWaluty.Length, (object)wartoscZlec ?? DBNull.Value, DbType.Decimal, 8, (object)syJezyka ?? DBNull.Value, DbType.AnsiString, syJezyka == null ? 1 : syJezyka.Length, (object)kategoriaKolor ?? DBNull.Value, DbType.AnsiString, kategoriaKolor == null ? 1 : kategoriaKolor.Length, (object)rejestrFaktur ?? DBNull.Value, DbType.AnsiString, rejestrFaktur == null ? 1 : rejestrFaktur.Length, (object)nrFaktury ?? DBNull.Value, DbType.Int32, 8, (object)rokSprzedazy ?? DBNull.Value, DbType.Int32, 8, (object)miesiacSprzedazy ?? DBNull.Value, DbType.Int32, 8, (object)odbiorcaSySlow ?? DBNull.Value, DbType.AnsiString, odbiorcaSySlow == null ? 1 : odbiorcaSySlow.Length, (object)odbiorcaSyKth ?? DBNull.Value, DbType.AnsiString, odbiorcaSyKth == null ? 1 : odbiorcaSyKth.Length, odbiorcaTypKth.ToString(), DbType.AnsiString, 1, (object)odbiorcaSyKraj ?? DBNull.Value, DbType.AnsiString, odbiorcaSyKraj == null ? 1 : odbiorcaSyKraj.Length, (object)odbiorcaNaSkrKth ?? DBNull.Value, DbType.AnsiString, odbiorcaNaSkrKth == null ? 1 : odbiorcaNaSkrKth.Length, (object)odbiorcaNaKth1 ?? DBNull.Value, DbType.AnsiString, odbiorcaNaKth1 == null ? 1 : odbiorcaNaKth1.Length, (object)odbiorcaNaKth2 ?? DBNull.Value, DbType.AnsiString, odbiorcaNaKth2 == null ? 1 : odbiorcaNaKth2.Length, (object)odbiorcaNaKth3 ?? DBNull.Value, DbType.AnsiString, odbiorcaNaKth3 == null ? 1 : odbiorcaNaKth3.Length, (object)odbiorcaNaKth4 ?? DBNull.Value, DbType.AnsiString, odbiorcaNaKth4 == null ? 1 : odbiorcaNaKth4.Length, (object)odbiorcaNaKth5 ?? DBNull.Value, DbType.AnsiString, odbiorcaNaKth5 == null ? 1 : odbiorcaNaKth5.Length, (object)odbiorcaNaKth6 ?? DBNull.Value, DbType.AnsiString, odbiorcaNaKth6 == null ? 1 : odbiorcaNaKth6.Length, (object)odbiorcaUlica ?? DBNull.Value, DbType.AnsiString, odbiorcaUlica == null ? 1 : odbiorcaUlica.Length, (object)odbiorcaNrDomu ?? DBNull.Value, DbType.AnsiString, odbiorcaNrDomu == null ? 1 : odbiorcaNrDomu.Length, (object)odbiorcaNrLokalu ?? DBNull.Value, DbType.AnsiString, odbiorcaNrLokalu == null ? 1 : odbiorcaNrLokalu.Length, (object)odbiorcaKodPoczt ?? DBNull.Value, DbType.AnsiString, odbiorcaKodPoczt == null ? 1 : odbiorcaKodPoczt.Length, (object)odbiorcaPoczta ?? DBNull.Value, DbType.AnsiString, odbiorcaPoczta == null ? 1 : odbiorcaPoczta.Length, (object)odbiorcaMiejscowosc ?? DBNull.Value, DbType.AnsiString, odbiorcaMiejscowosc == null ? 1 : odbiorcaMiejscowosc.Length, (object)odbiorcaNIP ?? DBNull.Value, DbType.AnsiString, odbiorcaNIP == null ? 1 : odbiorcaNIP.Length, (object)odbiorcaTel ?? DBNull.Value, DbType.AnsiString, odbiorcaTel == null ? 1 : odbiorcaTel.Length, upr.Login, DbType.AnsiString, upr.Login.Length, (object)nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length);
			return true;
		}

		/// <summary>Usuwa zlecenie z jego pozycjami, dodatkami, wartościami parametrów i przydziałem do zamówienia.</summary>
		public bool Usun()
		{
			// The connection opened here is closed on both the success path and the failure path.
			baza.OtworzPolaczenie();
			// ZamknijTransakcje is called only when OtworzTransakcje returned true, with true
			// after success and false after an error.
			bool otw = baza.OtworzTransakcje();
			try
			{
				// The four dependent tables are cleared before the CRMZlecNag header, all filtered
				// by the same NrZlec. If nrZlec is null, nrZlec.Length throws inside the try, so
				// the error path runs before any delete is sent.
				foreach (string tabela in new[] { "CRMZlecPozWart", "CRMZlecPozDodatki", "CRMZlecPoz", "CRMZamow_Zlec", "CRMZlecNag" })
					baza.PolBezW("delete from " + tabela + " where NrZlec=@0", nrZlec, DbType.AnsiString, nrZlec.Length);
			}
			catch
			{
				// On any failure the transaction is closed with false and the connection is
				// closed, then the bare throw rethrows the original exception with its stack
				// trace.
				if (otw) baza.ZamknijTransakcje(false);
				baza.ZamknijPolaczenie();
				throw;
			}
			// Reached only when all five deletes succeed; a header with no dependent rows still
			// counts as success.
			if (otw) baza.ZamknijTransakcje(true);
			// Closed even when no transaction was opened here, matching the unconditional
			// OtworzPolaczenie above.
			baza.ZamknijPolaczenie();
			return true;
		}

		/// <summary>
		/// Expects every column of Kolumny in the row; NULL columns become null fields, and numbers
		/// and dates go through Convert.
		/// </summary>
		public static CRMZlecNag DataRow2CRMZlecNag(DataRow dr)
		{
			CRMZlecNag ent = new CRMZlecNag();
			// Text columns take ToString of the stored value, with no trimming.
			ent.nrZlec = dr.IsNull("NrZlec") ? null : dr["NrZlec"].ToString();
			ent.nrZlecNumer = dr.IsNull("NrZlecNumer") ? null : (int?)Convert.ToInt32(dr["NrZlecNumer"]);
			ent.kodGrupyProduktow = dr.IsNull("KodGrupyProduktow") ? null : dr["KodGrupyProduktow"].ToString();
			ent.dataZlec = dr.IsNull("DataZlec") ? null : (DateTime?)Convert.ToDateTime(dr["DataZlec"]);
			ent.dataRealizacji = dr.IsNull("DataRealizacji") ? null : (DateTime?)Convert.ToDateTime(dr["DataRealizacji"]);
			ent.symbolZaplaty = dr.IsNull("SymbolZaplaty") ? null : dr["SymbolZaplaty"].ToString();
			ent.terminZaplaty = dr.IsNull("TerminZaplaty") ? null : (DateTime?)Convert.ToDateTime(dr["TerminZaplaty"]);
			ent.realizuje = dr.IsNull("Realizuje") ? null : dr["Realizuje"].ToString();
			ent.statusRealizacji = dr.IsNull("StatusRealizacji") ? null : dr["StatusRealizacji"].ToString();
			ent.okresO = dr.IsNull("OkresO") ? null : (int?)Convert.ToInt32(dr["OkresO"]);
			ent.zakladRealiz = dr.IsNull("ZakladRealiz") ? null : (int?)Convert.ToInt32(dr["ZakladRealiz"]);
			ent.platnikSySlow = dr.IsNull("PlatnikSySlow") ? null : dr["PlatnikSySlow"].ToString();
			ent.platnikSyKth = dr.IsNull("PlatnikSyKth") ? null : dr["PlatnikSyKth"].ToString();
			// Parses the text that Dopisz wrote; Convert.ToInt32 throws FormatException if the
			// column holds text that is not an integer.
			ent.platnikIdMedia = dr.IsNull("PlatnikIdMedia") ? null : (int?)Convert.ToInt32(dr["PlatnikIdMedia"]);
			ent.platnikIdMediaTel = dr.IsNull("PlatnikIdMediaTel") ? null : (int?)Convert.ToInt32(dr["PlatnikIdMediaTel"]);
			ent.zaplacono = dr.IsNull("Zaplacono") ? null : (decimal?)Convert.ToDecimal(dr["Zaplacono"]);
			ent.zaliczka = dr.IsNull("Zaliczka") ? null : (decimal?)Convert.ToDecimal(dr["Zaliczka"]);
			ent.uwagi = dr.IsNull("Uwagi") ? null : dr["Uwagi"].ToString();
			ent.uwagiFakt = dr.IsNull("UwagiFakt") ? null : dr["UwagiFakt"].ToString();
			ent.zrodlo = dr.IsNull("Zrodlo") ? null : dr["Zrodlo"].ToString();
			ent.zrodloNick = dr.IsNull("ZrodloNick") ? null : dr["ZrodloNick"].ToString();
			ent.syWaluty = dr.IsNull("SyWaluty") ? null : dr["SyWaluty"].ToString();
			ent.wartoscZlec = dr.IsNull("WartoscZlec") ? null : (decimal?)Convert.ToDecimal(dr["WartoscZlec"]);
			ent.syJezyka = dr.IsNull("SyJezyka") ? null : dr["SyJezyka"].ToString();
			ent.kategoriaKolor = dr.IsNull("KategoriaKolor") ? null : dr["KategoriaKolor"].ToString();
			ent.rejestrFaktur = dr.IsNull("RejestrFaktur") ? null : dr["RejestrFaktur"].ToString();
			ent.nrFaktury = dr.IsNull("NrFaktury") ? null : (int?)Convert.ToInt32(dr["NrFaktury"]);
			ent.rokSprzedazy = dr.IsNull("RokSprzedazy") ? null : (int?)Convert.ToInt32(dr["RokSprzedazy"]);
			ent.miesiacSprzedazy = dr.IsNull("MiesiacSprzedazy") ? null : (int?)Convert.ToInt32(dr["MiesiacSprzedazy"]);
			ent.odbiorcaSySlow = dr.IsNull("OdbiorcaSySlow") ? null : dr["OdbiorcaSySlow"].ToString();
			ent.odbiorcaSyKth = dr.IsNull("OdbiorcaSyKth") ? null : dr["OdbiorcaSyKth"].ToString();
			// NULL or an empty string gives a space, and otherwise only the first character is
			// kept, so "F" gives 'F' and "AB" gives 'A'.
			ent.odbiorcaTypKth = dr.IsNull("OdbiorcaTypKth") || dr["OdbiorcaTypKth"].ToString().Length == 0 ? ' ' : dr["OdbiorcaTypKth"].ToString()[0];
			ent.odbiorcaSyKraj = dr.IsNull("OdbiorcaSyKraj") ? null : dr["OdbiorcaSyKraj"].ToString();
			ent.odbiorcaNaSkrKth = dr.IsNull("OdbiorcaNaSkrKth") ? null : dr["OdbiorcaNaSkrKth"].ToString();
			ent.odbiorcaNaKth1 = dr.IsNull("OdbiorcaNaKth1") ? null : dr["OdbiorcaNaKth1"].ToString();
			ent.odbiorcaNaKth2 = dr.IsNull("OdbiorcaNaKth2") ? null : dr["OdbiorcaNaKth2"].ToString();
			ent.odbiorcaNaKth3 = dr.IsNull("OdbiorcaNaKth3") ? null : dr["OdbiorcaNaKth3"].ToString();
			ent.odbiorcaNaKth4 = dr.IsNull("OdbiorcaNaKth4") ? null : dr["OdbiorcaNaKth4"].ToString();
			ent.odbiorcaNaKth5 = dr.IsNull("OdbiorcaNaKth5") ? null : dr["OdbiorcaNaKth5"].ToString();
			ent.odbiorcaNaKth6 = dr.IsNull("OdbiorcaNaKth6") ? null : dr["OdbiorcaNaKth6"].ToString();
			ent.odbiorcaUlica = dr.IsNull("OdbiorcaUlica") ? null : dr["OdbiorcaUlica"].ToString();
			ent.odbiorcaNrDomu = dr.IsNull("OdbiorcaNrDomu") ? null : dr["OdbiorcaNrDomu"].ToString();
			ent.odbiorcaNrLokalu = dr.IsNull("OdbiorcaNrLokalu") ? null : dr["OdbiorcaNrLokalu"].ToString();
			ent.odbiorcaKodPoczt = dr.IsNull("OdbiorcaKodPoczt") ? null : dr["OdbiorcaKodPoczt"].ToString();
			ent.odbiorcaPoczta = dr.IsNull("OdbiorcaPoczta") ? null : dr["OdbiorcaPoczta"].ToString();
			ent.odbiorcaMiejscowosc = dr.IsNull("OdbiorcaMiejscowosc") ? null : dr["OdbiorcaMiejscowosc"].ToString();
			ent.odbiorcaNIP = dr.IsNull("OdbiorcaNIP") ? null : dr["OdbiorcaNIP"].ToString();
			ent.odbiorcaTel = dr.IsNull("OdbiorcaTel") ? null : dr["OdbiorcaTel"].ToString();
			ent.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
			ent.dataCzas = dr.IsNull("DataCzas") ? null : (DateTime?)Convert.ToDateTime(dr["DataCzas"]);
			return ent;
		}

		/// <summary>
		/// Zlecenia z datą zlecenia w przedziale (włącznie); statusy: lista SQL symboli, np. "('N','R')",
		/// albo "" - wszystkie.
		/// </summary>
		public static DataTable DajZPrzedzialuDat(DateTime dataOd, DateTime dataDo, string statusy)
		{
			// statusy is pasted into the SQL text unchanged, so it must already be a complete
			// parenthesised list, and null or empty adds no status condition. Both bounds are cut
			// to their date part with .Date before binding. Results are ordered by DataZlec, then
			// NrZlec.
			return baza.PolDajDT_DA("select " + Kolumny + " from CRMZlecNag where DataZlec>=@0 and DataZlec<=@1" + (string.IsNullOrEmpty(statusy) ? "" : " and StatusRealizacji in " + statusy) + " order by DataZlec, NrZlec", dataOd.Date, DbType.DateTime, 8, dataDo.Date, DbType.DateTime, 8);
		}

		/// <summary>Następny numer zlecenia (po największym).</summary>
		public static int DajNastNumer()
		{
			// coalesce turns the max of an empty table into 0, so the first number is 1, and with
			// 17 as the largest the result is 18.
			return baza.PolDajInt("select coalesce(max(NrZlecNumer), 0) + 1 from CRMZlecNag");
		}

		/// <summary>Czy zlecenie w tym statusie można fakturować.</summary>
		public static bool CzyStatusFaktura(string statusRealizacji)
		{
			// If DajObiekt returns null, or czyFaktura is anything but true, the answer is false.
			CRMStatusyRealizacji status = CRMStatusyRealizacji.DajObiekt(statusRealizacji);
			return status != null && status.czyFaktura == true;
		}

		/// <summary>Liczba zleceń zamówienia z podaną datą realizacji (dzień).</summary>
		public static int DajIleZlecenZDataRealizacji(int idZamow, DateTime dataRealizacji)
		{
			// The day is the half-open range from midnight of dataRealizacji to midnight of the
			// next day, so 23:59 on that day counts and midnight of the next day does not.
			// CRMZamow_Zlec links the order's IdZamow to its NrZlec values, and a header is
			// counted once for each link row that points to it.
			return baza.PolDajInt("select count(*) from CRMZlecNag zl inner join CRMZamow_Zlec sz on sz.NrZlec=zl.NrZlec where sz.IdZamow=@0 and zl.DataRealizacji>=@1 and zl.DataRealizacji<@2", idZamow, DbType.Int32, 4, dataRealizacji.Date, DbType.DateTime, 8, dataRealizacji.Date.AddDays(1), DbType.DateTime, 8);
		}

		/// <summary>
		/// Znaczniki nagłówka zlecenia w dokumencie: ZLNR, ZLDATA, ZLDATAREAL, ZLGRUPA (nazwa grupy produktów),
		/// ZLILOSC (suma ilości pozycji), ZLSTATUS, ZLWALUTA, ZLWARTOSC, ZLUWAGI, ZLJEZYK.
		/// </summary>
		public void ZnacznikiWord(decimal ilosc, ObInfDOK.Druk obDruk, string jezyk)
		{
			// Each lookup is skipped when its code is null, so a missing group or status prints as
			// an empty string instead of querying with a null key.
			CRMGrupyProduktow grupa = kodGrupyProduktow == null ? null : CRMGrupyProduktow.DajObiekt(kodGrupyProduktow);
			CRMStatusyRealizacji status = statusRealizacji == null ? null : CRMStatusyRealizacji.DajObiekt(statusRealizacji);
			// Every marker is stored even when its value is missing, as an empty string, so the
			// document always gets all ten keys.
			obDruk.ZapamietajZnacznik("ZLNR", nrZlec ?? "");
			// Dates use the fixed dd-MM-yyyy pattern, so day 5 of month 3 prints as 05-03 followed
			// by the four-digit year.
			obDruk.ZapamietajZnacznik("ZLDATA", dataZlec == null ? "" : dataZlec.Value.ToString("dd-MM-yyyy"));
			obDruk.ZapamietajZnacznik("ZLDATAREAL", dataRealizacji == null ? "" : dataRealizacji.Value.ToString("dd-MM-yyyy"));
			obDruk.ZapamietajZnacznik("ZLGRUPA", grupa == null ? "" : grupa.nazwa);
			// n2 formats with the current culture's separators and exactly two decimals, so 1234.5
			// becomes 1,234.50 under an English culture.
			obDruk.ZapamietajZnacznik("ZLILOSC", ilosc.ToString("n2"));
			obDruk.ZapamietajZnacznik("ZLSTATUS", status == null ? "" : status.nazwa);
			obDruk.ZapamietajZnacznik("ZLWALUTA", syWaluty ?? "");
			// A null wartoscZlec prints as zero in the same two-decimal format rather than as an
			// empty marker.
			obDruk.ZapamietajZnacznik("ZLWARTOSC", (wartoscZlec ?? 0).ToString("n2"));
			obDruk.ZapamietajZnacznik("ZLUWAGI", uwagi ?? "");
			// The language comes from the jezyk argument, not from the syJezyka field, and null
			// becomes an empty string.
			obDruk.ZapamietajZnacznik("ZLJEZYK", jezyk ?? "");
		}
	}
}
