/*
 * Reads and writes rows of the FKRDekrety table, which holds settlement entries keyed by period,
 * year, month, document number, ledger position, entry number, side and settlement position. Every
 * static and instance method goes through one shared database object and one permissions object,
 * so SetBaza and SetUprawnienia must be called first. Instance fields mirror the table columns.
 * DataRow2FKRDekrety fills them from a row, and DajParametryKolumn turns them into (value, type,
 * size) triples that Dopisz and Modyfikuj consume by position. Readers that use temporary tables
 * open the connection only when it is closed, and close it again only in that case.
 */
using System;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Formy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.NFK.Pomocnicze;
using System.Collections.Generic;

namespace Infra.NFK
{
public partial class FKRDekrety : IKlasaDziedzinowa
{
/// <summary>
/// Public fields map one to one onto FKRDekrety columns. The first eight, okresO through
/// nrPozycjiRozr, form the key used by DajObiekt, CzyIstnieje, Modyfikuj and the primary key that
/// DajWszystko sets on its DataTable.
/// </summary>
public Nullable<int> okresO;
public Nullable<int> rok;
public Nullable<int> mies;
public String dowodNr;
public Nullable<int> nrPozycjiKs;
public Nullable<int> nrDekretu;
public String zStrony;
public Nullable<int> nrPozycjiRozr;
public String rodzOperRozr;
/// <summary>
/// DajParametryKolumn writes this as NULL when it is null or '\0'. PobierzRDekretyDoRozliczen keeps
/// rows where this or statusWalR compares unequal to 'R'.
/// </summary>
public Nullable<Char> statusR;
public Nullable<decimal> saldoRozlWN;
public Nullable<decimal> saldoRozlMA;
public Nullable<decimal> saldoRozlWalWN;
public Nullable<decimal> saldoRozlWalMA;
public Nullable<Char> statusWalR;
public String syWalRozl;
public Nullable<decimal> kursRozl;
public Nullable<int> kursJednPrzelRozl;
public Nullable<DateTime> dataKursuRozl;
public Nullable<int> tKursuOkresO;
public String tKursuBank;
public String tKursuNz;
public String syRozrachTran;
public String nrPary;
public Nullable<int> nrParyArchiwum;
public Nullable<Boolean> rozlZatwierdzone;
public Nullable<DateTime> dekretTermZapl;
public Nullable<int> dekretIloscDniZapl;
public Nullable<DateTime> dekretDtZaplaty;
/// <summary>
/// Unlike statusR and statusWalR, a '\0' here is written as an empty string rather than NULL.
/// Reading it back gives the first character, or null for an empty value.
/// </summary>
public Nullable<Char> rKursowa;
public Nullable<Boolean> wskNotyOds;
public String nrNoty;
public Nullable<Boolean> wskPrzelewu;
public String nrPrzelewu;
public Nullable<Boolean> archiwum;
public String ostatnieKonto;
public Nullable<DateTime> archiwumDataOd;
public Nullable<int> ostatniOkresO;
public Nullable<DateTime> kontoDataDo;
public String operZaloz;
public Nullable<DateTime> dataCzasZaloz;
public String oper;
public Nullable<DateTime> dataCzas;
/// <summary>
/// Shared by all callers of this class and null until SetBaza assigns it.
/// </summary>
private static Infra.Bazy.DostepBd baza;
/// <summary>
/// Supplies the login written to OperZaloz and Oper by Dopisz and Modyfikuj. It is set through
/// SetUprawnienia.
/// </summary>
private static Infra.Bezpieczenstwo.Uprawnienia upr;

/// <summary>
/// Returns settlement entries not settled in base or currency status, on accounts of the given
/// groups, in the given currencies, whose document was drawn up no later than maxDataSporzadzenia.
/// Results are ordered by account group. The connection is held open from preparing the temporary
/// tables, through reading, until they are removed.
/// </summary>
public static RDekretyDoRozliczen[] PobierzRDekretyDoRozliczen(int okresO, GrupaKontDoRozliczenia[] grupyKont, String[] waluty, DateTime maxDataSporzadzenia)
{
  List<RDekretyDoRozliczen> listaRDekretyDoRozliczenia = new List<RDekretyDoRozliczen>();
  // Builds the literal list for the IN clause by doubling single quotes in each code and wrapping
  // it in quotes. For example, PLN and EUR give 'PLN','EUR'. A null array throws in Select before
  // any database work.
  var walutyZLp = "'" + String.Join("','", waluty.Select(w => w == null ? w : w.Replace("'", "''"))) + "'";
// Joins the two account-group temporary tables to FKRDekrety by last account, then adds the
// document header, the matching FKDekrety entry, the header row for that entry's DokLp, and the
// settlement transaction. The reader below reads these columns by position, so their order must
// match its indexes.
string zapytanie = @"SELECT 
Konta.Grupa AS GrupaKont
,Grupa.AlgRoz
,Grupa.MetRoz
--,Konto as GrupaKonto
,dekFk1.SyWalRozl
,dekFK1.ostatnieKonto
,dnFK1.TrybEdycji
,dekFK1.OkresO as OkresO
,dekFK1.Rok as Rok
,dekFK1.Mies as Mies
,dekFK1.DowodNr as DowodNr
,dekFK1.NrPozycjiKs as NrPozycjiKs
,dekFK1.NrDekretu as NrDekretu
,dekFK1.ZStrony as ZStrony
,dekFK1.NrPozycjiRozr as NrPozycjiRozr
,dekFK1.SaldoRozlWN
,dekFK1.SaldoRozlMA
,dekFK1.SaldoRozlWalWN
,dekFK1.SaldoRozlWalMA
,rtFK1.RozrachTran
,dnFK1.DowodDtSporzadzenia
,dnFK1.DowodDtOperacji
,dekFK1.KursRozl
,dekFK1.KursJednPrzelRozl
,UPPER(dekFK1.NrPary) NrPary
,dekFK1.OstatniOkresO
,dokFK1.DokKorOkresO
,dokFK1.DokKorRok
,dokFK1.DokKorMies
,dokFK1.DokKorDowodNr
,dokFK1.DokKorDokLp
,dekFK1.DekretTermZapl
,dekFK1.DekretDtZaplaty
,dokFK1.DokLp
,dekFK1.DataCzasZaloz
,dekFK1.RKursowa
FROM	#KontaWGrupieDoRozr Konta
INNER JOIN #GrupyKontDoRozr Grupa
    ON  Grupa.Grupa = Konta.Grupa
INNER JOIN 
fkrdekrety dekFK1
ON		Konta.Konto = dekFK1.OstatnieKonto
--LEFT OUTER JOIN FKOkresyWarstwyRoz WarstwaRozBiez
--	ON	WarstwaRozBiez.OkresO = @0
--OUTER APPLY 
--( 
--	SELECT	TOP(1) WarstwaRoz 
--	FROM	FKOkresyWarstwyRoz WarstwaRozNastWew
--	WHERE	WarstwaRozNastWew.OkresO > @0
--		AND	WarstwaRozNastWew.WarstwaRoz <> WarstwaRozBiez.WarstwaRoz
--) WarstwaRozNast
--LEFT OUTER JOIN FKDekretyKonwersja
--	ON	FKDekretyKonwersja.WarstwaRoz = WarstwaRozBiez.WarstwaRoz
--	AND	FKDekretyKonwersja.OkresO = dekFK1.OkresO
--	AND FKDekretyKonwersja.Rok = dekFK1.Rok
--	AND FKDekretyKonwersja.Mies = dekFK1.Mies
--	AND FKDekretyKonwersja.DowodNr = dekFK1.DowodNr
--	AND FKDekretyKonwersja.NrPozycjiKs = dekFK1.NrPozycjiKs
--	AND FKDekretyKonwersja.NrDekretu = dekFK1.NrDekretu
--	AND FKDekretyKonwersja.ZStrony = dekFK1.ZStrony
INNER JOIN FKDowNag dnFK1 on 
	dekFK1.OkresO=dnFK1.OkresO 
	and dekFK1.Rok=dnFK1.Rok 
	and dekFK1.Mies=dnFK1.Mies 
	and dekFK1.DowodNr=dnFK1.DowodNr
INNER JOIN FKDekrety d1
	ON	dekFK1.OkresO = d1.OkresO
	AND	dekFK1.Rok = d1.Rok
	AND	dekFK1.Mies = d1.Mies
	AND dekFK1.DowodNr = d1.DowodNr
	AND dekFK1.NrPozycjiKs = d1.NrPozycjiKs
	AND dekFK1.NrDekretu = d1.NrDekretu
LEFT OUTER JOIN FKDokNag dokFK1 
	ON	dekFK1.OkresO=dokFK1.OkresO 
	and dekFK1.Rok=dokFK1.Rok 
	and dekFK1.Mies=dokFK1.Mies 
	and dekFK1.DowodNr=dokFK1.DowodNr 
	and dokFK1.DokLp = d1.DokLp
--UWAGA: Poniższy LEFT OUTER JOIN mógłby być INNER JOIN, ale taki działa szybciej. DANE I TAK ZAWSZE SĄ
LEFT OUTER JOIN FKRozrachTran rtFK1 
	ON	dekFK1.SyRozrachTran=rtFK1.SyRozrachTran 
	AND dekFK1.OkresO=rtFK1.OkresO
WHERE  dnFK1.DowodDtSporzadzenia <= @1
		AND	(dekFK1.StatusR <> 'R'
            OR dekFK1.StatusWalR <> 'R')
		AND dekFK1.SyWalRozl IN (" + walutyZLp + @")
ORDER BY Konta.Grupa";

// Remembers whether the connection was already open, so the finally block closes only a connection
// opened here. Temporary tables exist only on this connection.
var tmpConBylaOtwarta = baza.CzyOtwarta();
if(!tmpConBylaOtwarta)
    baza.OtworzPolaczenie();
try
{
  // Must run before the query, which reads #KontaWGrupieDoRozr and #GrupyKontDoRozr on this same
  // connection.
  PobierzDoRozliczenStworzTabeleTymczasowe(okresO, grupyKont);
  // Passes okresO as @0 and maxDataSporzadzenia as @1, each as a (value, type, size) triple.
  using (IDataReader dataReaderR = baza.PolDajDataReader(zapytanie, okresO, DbType.Int32, 4,
        maxDataSporzadzenia, DbType.DateTime, 4))
  {
    while (dataReaderR.Read())
    {
      RDekretyDoRozliczen rDdr = new RDekretyDoRozliczen();
      listaRDekretyDoRozliczenia.Add(rDdr);
      // Indexes 0 to 24, 33 and 34 are read without a DBNull check, so these query columns must
      // hold values for every matching row. This includes RozrachTran from the left-joined
      // transaction table.
      rDdr.GrupaKont = dataReaderR.GetString(0);
      rDdr.GrupaAlgRoz = dataReaderR.GetString(1);
      rDdr.GrupaMetRoz = dataReaderR.GetString(2);
      rDdr.SyWalRozl = dataReaderR.GetString(3);
      rDdr.OstatnieKonto = dataReaderR.GetString(4);
      rDdr.TrybEdycji = dataReaderR.GetBoolean(5);
      rDdr.OkresO = dataReaderR.GetInt16(6);
      rDdr.Rok = dataReaderR.GetInt16(7);
      rDdr.Mies = dataReaderR.GetInt16(8);
      rDdr.DowodNr = dataReaderR.GetString(9);
      rDdr.NrPozycjiKs = dataReaderR.GetInt16(10);
      rDdr.NrDekretu = dataReaderR.GetInt16(11);
      rDdr.ZStrony = dataReaderR.GetString(12);
      rDdr.NrPozycjiRozr = dataReaderR.GetInt16(13);
      rDdr.SaldoRozlWN = dataReaderR.GetDecimal(14);
      rDdr.SaldoRozlMA = dataReaderR.GetDecimal(15);
      rDdr.SaldoRozlWalWN = dataReaderR.GetDecimal(16);
      rDdr.SaldoRozlWalMA = dataReaderR.GetDecimal(17);
      rDdr.RozrachTran = dataReaderR.GetString(18);
      rDdr.DowodDtSporzadzenia = dataReaderR.GetDateTime(19);
      rDdr.DowodDtOperacji = dataReaderR.GetDateTime(20);
      rDdr.KursRozl = dataReaderR.GetDecimal(21);
      rDdr.KursJednPrzelRozl = dataReaderR.GetInt16(22);
      rDdr.NrPary = dataReaderR.GetString(23);
      rDdr.OstatniOkresO = dataReaderR.GetInt16(24);
      // The correction-document columns and DokLp come from the left-joined FKDokNag. When no
      // header row matched, they stay at the object's defaults.
      if(!dataReaderR.IsDBNull(25))
          rDdr.DokKorOkresO = dataReaderR.GetInt16(25);
      if(!dataReaderR.IsDBNull(26))
          rDdr.DokKorRok = dataReaderR.GetInt16(26);
      if(!dataReaderR.IsDBNull(27))
          rDdr.DokKorMies = dataReaderR.GetInt16(27);
      if(!dataReaderR.IsDBNull(28))
          rDdr.DokKorDowodNr = dataReaderR.GetString(28);
      if(!dataReaderR.IsDBNull(29))
          rDdr.DokKorDokLp = dataReaderR.GetInt16(29);
      // The payment due date and payment date may be NULL on the entry itself, so both are checked
      // before reading.
      if(!dataReaderR.IsDBNull(30))
        rDdr.DekretTerminZapl = dataReaderR.GetDateTime(30);
      if(!dataReaderR.IsDBNull(31))
        rDdr.DekretDataZapl = dataReaderR.GetDateTime(31);
      if(!dataReaderR.IsDBNull(32))
        rDdr.DokLp = dataReaderR.GetInt16(32);
      rDdr.DataCzasZaloz = dataReaderR.GetDateTime(33);
      rDdr.RKursowa = dataReaderR.GetString(34);
    }
  }
}
finally
{
  // Runs even when reading fails, and drops the temporary tables before a connection opened here
  // is closed.
  PobierzDoRozliczenSkasujTabeleTymczasowe();
    if(!tmpConBylaOtwarta)
        baza.ZamknijPolaczenie();
}
  return listaRDekretyDoRozliczenia.ToArray();
}

/// <summary>
/// Must be called before any other member touches the database. The value replaces the instance for
/// every caller of this class.
/// </summary>
public static void SetBaza(Infra.Bazy.DostepBd baza1)
{ baza = baza1; }

/// <summary>
/// Must be set before Dopisz or Modyfikuj, which both read upr.Login.
/// </summary>
public static void SetUprawnienia(Infra.Bezpieczenstwo.Uprawnienia upr1)
{ upr = upr1; }

/// <summary>
/// Copies each argument into its field without checks. The parameterless constructor below leaves
/// every field null.
/// </summary>
public FKRDekrety(Nullable<int> okresO, Nullable<int> rok, Nullable<int> mies, String dowodNr, Nullable<int> nrPozycjiKs, Nullable<int> nrDekretu, String zStrony, Nullable<int> nrPozycjiRozr, String rodzOperRozr, Nullable<Char> statusR, Nullable<decimal> saldoRozlWN, Nullable<decimal> saldoRozlMA, Nullable<decimal> saldoRozlWalWN, Nullable<decimal> saldoRozlWalMA, Nullable<Char> statusWalR, String syWalRozl, Nullable<decimal> kursRozl, Nullable<int> kursJednPrzelRozl, Nullable<DateTime> dataKursuRozl, Nullable<int> tKursuOkresO, String tKursuBank, String tKursuNz, String syRozrachTran, String nrPary, Nullable<int> nrParyArchiwum, Nullable<Boolean> rozlZatwierdzone, Nullable<DateTime> dekretTermZapl, Nullable<int> dekretIloscDniZapl, Nullable<DateTime> dekretDtZaplaty, Nullable<Char> rKursowa, Nullable<Boolean> wskNotyOds, String nrNoty, Nullable<Boolean> wskPrzelewu, String nrPrzelewu, Nullable<Boolean> archiwum, String ostatnieKonto, Nullable<DateTime> archiwumDataOd, Nullable<int> ostatniOkresO, Nullable<DateTime> kontoDataDo, String operZaloz, Nullable<DateTime> dataCzasZaloz, String oper, Nullable<DateTime> dataCzas)
{
this.okresO = okresO;
this.rok = rok;
this.mies = mies;
this.dowodNr = dowodNr;
this.nrPozycjiKs = nrPozycjiKs;
this.nrDekretu = nrDekretu;
this.zStrony = zStrony;
this.nrPozycjiRozr = nrPozycjiRozr;
this.rodzOperRozr = rodzOperRozr;
this.statusR = statusR;
this.saldoRozlWN = saldoRozlWN;
this.saldoRozlMA = saldoRozlMA;
this.saldoRozlWalWN = saldoRozlWalWN;
this.saldoRozlWalMA = saldoRozlWalMA;
this.statusWalR = statusWalR;
this.syWalRozl = syWalRozl;
this.kursRozl = kursRozl;
this.kursJednPrzelRozl = kursJednPrzelRozl;
this.dataKursuRozl = dataKursuRozl;
this.tKursuOkresO = tKursuOkresO;
this.tKursuBank = tKursuBank;
this.tKursuNz = tKursuNz;
this.syRozrachTran = syRozrachTran;
this.nrPary = nrPary;
this.nrParyArchiwum = nrParyArchiwum;
this.rozlZatwierdzone = rozlZatwierdzone;
this.dekretTermZapl = dekretTermZapl;
this.dekretIloscDniZapl = dekretIloscDniZapl;
this.dekretDtZaplaty = dekretDtZaplaty;
this.rKursowa = rKursowa;
this.wskNotyOds = wskNotyOds;
this.nrNoty = nrNoty;
this.wskPrzelewu = wskPrzelewu;
this.nrPrzelewu = nrPrzelewu;
this.archiwum = archiwum;
this.ostatnieKonto = ostatnieKonto;
this.archiwumDataOd = archiwumDataOd;
this.ostatniOkresO = ostatniOkresO;
this.kontoDataDo = kontoDataDo;
this.operZaloz = operZaloz;
this.dataCzasZaloz = dataCzasZaloz;
this.oper = oper;
this.dataCzas = dataCzas;
}
public FKRDekrety()
{}

/// <summary>
/// Loads the whole table into ds under the name FKRDekrety. It then sets the eight key columns as
/// the primary key, so rows can be located with Rows.Find and the adapter can match them on later
/// merges.
/// </summary>
public static DataSet DajWszystko (DataSet ds)
{
  baza.PolDajDS_DA ("select okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, zStrony, nrPozycjiRozr, rodzOperRozr, statusR, saldoRozlWN, saldoRozlMA, saldoRozlWalWN, saldoRozlWalMA, statusWalR, syWalRozl, kursRozl, kursJednPrzelRozl, dataKursuRozl, tKursuOkresO, tKursuBank, tKursuNz, syRozrachTran, nrPary, nrParyArchiwum, rozlZatwierdzone, dekretTermZapl, dekretIloscDniZapl, dekretDtZaplaty, rKursowa, wskNotyOds, nrNoty, wskPrzelewu, nrPrzelewu, archiwum, ostatnieKonto, archiwumDataOd, ostatniOkresO, kontoDataDo, operZaloz, dataCzasZaloz, oper, dataCzas from FKRDekrety", "FKRDekrety", ds);
  ds.Tables["FKRDekrety"].PrimaryKey = new DataColumn[] {ds.Tables["FKRDekrety"].Columns["OkresO"], ds.Tables["FKRDekrety"].Columns["Rok"], ds.Tables["FKRDekrety"].Columns["Mies"], ds.Tables["FKRDekrety"].Columns["DowodNr"], ds.Tables["FKRDekrety"].Columns["NrPozycjiKs"], ds.Tables["FKRDekrety"].Columns["NrDekretu"], ds.Tables["FKRDekrety"].Columns["ZStrony"], ds.Tables["FKRDekrety"].Columns["NrPozycjiRozr"]};
  return ds;
}

/// <summary>
/// Returns the row with the given key, or null when none matches. A null key part is sent as DBNull
/// with size 1, and under ANSI null comparison it matches no row.
/// </summary>
public static FKRDekrety DajObiekt (Nullable<int> okresO, Nullable<int> rok, Nullable<int> mies, String dowodNr, Nullable<int> nrPozycjiKs, Nullable<int> nrDekretu, String zStrony, Nullable<int> nrPozycjiRozr)
{
  DostepBd b = baza;
  string zapytanie = "select okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, zStrony, nrPozycjiRozr, rodzOperRozr, statusR, saldoRozlWN, saldoRozlMA, saldoRozlWalWN, saldoRozlWalMA, statusWalR, syWalRozl, kursRozl, kursJednPrzelRozl, dataKursuRozl, tKursuOkresO, tKursuBank, tKursuNz, syRozrachTran, nrPary, nrParyArchiwum, rozlZatwierdzone, dekretTermZapl, dekretIloscDniZapl, dekretDtZaplaty, rKursowa, wskNotyOds, nrNoty, wskPrzelewu, nrPrzelewu, archiwum, ostatnieKonto, archiwumDataOd, ostatniOkresO, kontoDataDo, operZaloz, dataCzasZaloz, oper, dataCzas from FKRDekrety where OkresO=@0 AND Rok=@1 AND Mies=@2 AND DowodNr=@3 AND NrPozycjiKs=@4 AND NrDekretu=@5 AND ZStrony=@6 AND NrPozycjiRozr=@7";
  // Each key part is sent as a triple: integers as Int16 with size 2, strings as AnsiString sized
  // by their length.
  System.Data.DataTable tabela = b.PolDajDT_DA (zapytanie, okresO.HasValue?(object)okresO:DBNull.Value, DbType.Int16, !okresO.HasValue?1:2, rok.HasValue?(object)rok:DBNull.Value, DbType.Int16, !rok.HasValue?1:2, mies.HasValue?(object)mies:DBNull.Value, DbType.Int16, !mies.HasValue?1:2, dowodNr!=null?(object)dowodNr:DBNull.Value, DbType.AnsiString, dowodNr==null?1:dowodNr.Length, nrPozycjiKs.HasValue?(object)nrPozycjiKs:DBNull.Value, DbType.Int16, !nrPozycjiKs.HasValue?1:2, nrDekretu.HasValue?(object)nrDekretu:DBNull.Value, DbType.Int16, !nrDekretu.HasValue?1:2, zStrony!=null?(object)zStrony:DBNull.Value, DbType.AnsiString, zStrony==null?1:zStrony.Length, nrPozycjiRozr.HasValue?(object)nrPozycjiRozr:DBNull.Value, DbType.Int16, !nrPozycjiRozr.HasValue?1:2);
  FKRDekrety obiekt = null;
  // Only the first returned row is converted.
  if (tabela.Rows.Count > 0)
  {
    obiekt = FKRDekrety.DataRow2FKRDekrety (tabela.Rows[0]);
  }
  return obiekt;
}

/// <summary>
/// Uses the same key triples as DajObiekt. Returns true when count(*) for that key is above zero,
/// so duplicate rows also give true.
/// </summary>
public static bool CzyIstnieje (Nullable<int> okresO, Nullable<int> rok, Nullable<int> mies, String dowodNr, Nullable<int> nrPozycjiKs, Nullable<int> nrDekretu, String zStrony, Nullable<int> nrPozycjiRozr)
{
  DostepBd b = baza;
  string zapytanie = "select count(*) from FKRDekrety where OkresO=@0 AND Rok=@1 AND Mies=@2 AND DowodNr=@3 AND NrPozycjiKs=@4 AND NrDekretu=@5 AND ZStrony=@6 AND NrPozycjiRozr=@7";
  return (int)b.PolDajInt (zapytanie, okresO.HasValue?(object)okresO:DBNull.Value, DbType.Int16, !okresO.HasValue?1:2, rok.HasValue?(object)rok:DBNull.Value, DbType.Int16, !rok.HasValue?1:2, mies.HasValue?(object)mies:DBNull.Value, DbType.Int16, !mies.HasValue?1:2, dowodNr!=null?(object)dowodNr:DBNull.Value, DbType.AnsiString, dowodNr==null?1:dowodNr.Length, nrPozycjiKs.HasValue?(object)nrPozycjiKs:DBNull.Value, DbType.Int16, !nrPozycjiKs.HasValue?1:2, nrDekretu.HasValue?(object)nrDekretu:DBNull.Value, DbType.Int16, !nrDekretu.HasValue?1:2, zStrony!=null?(object)zStrony:DBNull.Value, DbType.AnsiString, zStrony==null?1:zStrony.Length, nrPozycjiRozr.HasValue?(object)nrPozycjiRozr:DBNull.Value, DbType.Int16, !nrPozycjiRozr.HasValue?1:2)>0;
}


/// <summary>
/// Parametry (wartość, typ, rozmiar) wszystkich kolumn w kolejności kolumn tabeli; kwoty jako Paczka(15,2), kurs (12,6).
/// </summary>
private object[] DajParametryKolumn()
{
  // Produces 39 triples, @0 to @38, from okresO through kontoDataDo. Dopisz and Modyfikuj append
  // their operator values after them, so these positions fix the @ numbers in both statements. A
  // null rodzOperRozr is sent as an empty string rather than NULL. Math.Max keeps the declared
  // size at least 1, so an empty tKursuBank gets size 1 instead of 0.
  return new object[] {
    okresO.HasValue?(object)okresO:DBNull.Value, DbType.Int16, 2, rok.HasValue?(object)rok:DBNull.Value, DbType.Int16, 2,
    mies.HasValue?(object)mies:DBNull.Value, DbType.Int16, 2, dowodNr??(object)DBNull.Value, DbType.AnsiString, dowodNr==null?1:dowodNr.Length,
    nrPozycjiKs.HasValue?(object)nrPozycjiKs:DBNull.Value, DbType.Int16, 2, nrDekretu.HasValue?(object)nrDekretu:DBNull.Value, DbType.Int16, 2,
    zStrony??(object)DBNull.Value, DbType.AnsiString, zStrony==null?1:zStrony.Length, nrPozycjiRozr.HasValue?(object)nrPozycjiRozr:DBNull.Value, DbType.Int16, 2,
    rodzOperRozr??"", DbType.AnsiString, rodzOperRozr==null?1:Math.Max(rodzOperRozr.Length,1),
    statusR.HasValue && statusR != '\0'?(object)statusR.Value.ToString():DBNull.Value, DbType.AnsiString, 1,
    new Paczka(saldoRozlWN.HasValue?(object)saldoRozlWN:DBNull.Value, 15, 2), DbType.Decimal, 5,
    new Paczka(saldoRozlMA.HasValue?(object)saldoRozlMA:DBNull.Value, 15, 2), DbType.Decimal, 5,
    new Paczka(saldoRozlWalWN.HasValue?(object)saldoRozlWalWN:DBNull.Value, 15, 2), DbType.Decimal, 5,
    new Paczka(saldoRozlWalMA.HasValue?(object)saldoRozlWalMA:DBNull.Value, 15, 2), DbType.Decimal, 5,
    statusWalR.HasValue && statusWalR != '\0'?(object)statusWalR.Value.ToString():DBNull.Value, DbType.AnsiString, 1,
    syWalRozl??(object)DBNull.Value, DbType.AnsiString, syWalRozl==null?1:syWalRozl.Length,
    new Paczka(kursRozl.HasValue?(object)kursRozl:DBNull.Value, 12, 6), DbType.Decimal, 5,
    kursJednPrzelRozl.HasValue?(object)kursJednPrzelRozl:DBNull.Value, DbType.Int16, 2,
    dataKursuRozl.HasValue?(object)dataKursuRozl:DBNull.Value, DbType.DateTime, 4,
    tKursuOkresO.HasValue?(object)tKursuOkresO:DBNull.Value, DbType.Int16, 2,
    tKursuBank??(object)DBNull.Value, DbType.AnsiString, tKursuBank==null?1:Math.Max(tKursuBank.Length,1),
    tKursuNz??(object)DBNull.Value, DbType.AnsiString, tKursuNz==null?1:Math.Max(tKursuNz.Length,1),
    syRozrachTran??(object)DBNull.Value, DbType.AnsiString, syRozrachTran==null?1:syRozrachTran.Length,
    nrPary??(object)DBNull.Value, DbType.AnsiString, nrPary==null?1:Math.Max(nrPary.Length,1),
    nrParyArchiwum.HasValue?(object)nrParyArchiwum:DBNull.Value, DbType.Int32, 4,
    rozlZatwierdzone.HasValue?(object)rozlZatwierdzone:DBNull.Value, DbType.Boolean, 1,
    dekretTermZapl.HasValue?(object)dekretTermZapl:DBNull.Value, DbType.DateTime, 4,
    dekretIloscDniZapl.HasValue?(object)dekretIloscDniZapl:DBNull.Value, DbType.Int16, 2,
    dekretDtZaplaty.HasValue?(object)dekretDtZaplaty:DBNull.Value, DbType.DateTime, 4,
    rKursowa.HasValue?(object)(rKursowa == '\0' ? "" : rKursowa.Value.ToString()):DBNull.Value, DbType.AnsiString, 1,
    wskNotyOds.HasValue?(object)wskNotyOds:DBNull.Value, DbType.Boolean, 1,
    nrNoty??(object)DBNull.Value, DbType.AnsiString, nrNoty==null?1:Math.Max(nrNoty.Length,1),
    wskPrzelewu.HasValue?(object)wskPrzelewu:DBNull.Value, DbType.Boolean, 1,
    nrPrzelewu??(object)DBNull.Value, DbType.AnsiString, nrPrzelewu==null?1:Math.Max(nrPrzelewu.Length,1),
    archiwum.HasValue?(object)archiwum:DBNull.Value, DbType.Boolean, 1,
    ostatnieKonto??(object)DBNull.Value, DbType.AnsiString, ostatnieKonto==null?1:ostatnieKonto.Length,
    archiwumDataOd.HasValue?(object)archiwumDataOd:DBNull.Value, DbType.DateTime, 4,
    ostatniOkresO.HasValue?(object)ostatniOkresO:DBNull.Value, DbType.Int16, 2,
    kontoDataDo.HasValue?(object)kontoDataDo:DBNull.Value, DbType.DateTime, 4 };
}

/// <summary>
/// Dopisuje rozrachunek dekretu. Operator i czas założenia zostają z obiektu (zapis dowodu dopisuje na nowo dekrety
/// już istniejące), a gdy ich brak, to bieżący operator i czas; Oper i DataCzas to zawsze bieżący operator i czas serwera.
/// </summary>
public Boolean Dopisz()
{
  // upr must be set even when operZaloz is present, because upr.Login is also read for Oper below.
  string zaloz = operZaloz ?? upr.Login;
  // Appends @39 for the creating operator, @40 for the creation time and @41 for the current
  // operator. When no creation time is stored, @40 is the local DateTime.Now rather than the
  // server clock used for DataCzas.
  object[] p = DajParametryKolumn().Concat(new object[] {
    zaloz, DbType.AnsiString, zaloz.Length,
    dataCzasZaloz.HasValue?(object)dataCzasZaloz:DateTime.Now, DbType.DateTime, 4,
    upr.Login, DbType.AnsiString, upr.Login.Length }).ToArray();
  // Column order in the insert list matches the 42 triples, with DataCzas taken from GetDate() on
  // the server. The method returns true whenever PolBezW does not throw.
  baza.PolBezW("insert into FKRDekrety(OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, ZStrony, NrPozycjiRozr, RodzOperRozr, StatusR, SaldoRozlWN, SaldoRozlMA, SaldoRozlWalWN, SaldoRozlWalMA, StatusWalR, SyWalRozl, KursRozl, KursJednPrzelRozl, DataKursuRozl, TKursuOkresO, TKursuBank, TKursuNz, SyRozrachTran, NrPary, NrParyArchiwum, RozlZatwierdzone, DekretTermZapl, DekretIloscDniZapl, DekretDtZaplaty, RKursowa, WskNotyOds, NrNoty, WskPrzelewu, NrPrzelewu, Archiwum, OstatnieKonto, ArchiwumDataOd, OstatniOkresO, KontoDataDo, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26, @27, @28, @29, @30, @31, @32, @33, @34, @35, @36, @37, @38, @39, @40, @41, GetDate())", p);
  return true;
}

/// <summary>
/// Zapisuje wszystkie kolumny poza kluczem (salda, statusy, para, kurs, konto ostatniego okresu) wiersza o kluczu obiektu.
/// </summary>
public Boolean Modyfikuj()
{
  // Appends only @39 for Oper. OperZaloz and DataCzasZaloz are absent from the SET list, so the
  // stored creation data is kept.
  object[] p = DajParametryKolumn().Concat(new object[] { upr.Login, DbType.AnsiString, upr.Login.Length }).ToArray();
  // Triples @0 to @7 feed only the WHERE clause. No affected-row count is checked, so a key with
  // no row changes nothing and still returns true.
  baza.PolBezW("update FKRDekrety set RodzOperRozr=@8, StatusR=@9, SaldoRozlWN=@10, SaldoRozlMA=@11, SaldoRozlWalWN=@12, SaldoRozlWalMA=@13, StatusWalR=@14, SyWalRozl=@15, KursRozl=@16, KursJednPrzelRozl=@17, DataKursuRozl=@18, TKursuOkresO=@19, TKursuBank=@20, TKursuNz=@21, SyRozrachTran=@22, NrPary=@23, NrParyArchiwum=@24, RozlZatwierdzone=@25, DekretTermZapl=@26, DekretIloscDniZapl=@27, DekretDtZaplaty=@28, RKursowa=@29, WskNotyOds=@30, NrNoty=@31, WskPrzelewu=@32, NrPrzelewu=@33, Archiwum=@34, OstatnieKonto=@35, ArchiwumDataOd=@36, OstatniOkresO=@37, KontoDataDo=@38, Oper=@39, DataCzas=GetDate() where OkresO=@0 AND Rok=@1 AND Mies=@2 AND DowodNr=@3 AND NrPozycjiKs=@4 AND NrDekretu=@5 AND ZStrony=@6 AND NrPozycjiRozr=@7", p);
  return true;
}

public static FKRDekrety DataRow2FKRDekrety(DataRow dr)
{
  // Accepts rows from any of the selects here, including rd.* results. DataColumnCollection name
  // lookups fall back to case-insensitive matching, so lower-case names in the select lists still
  // resolve.
  FKRDekrety x = new FKRDekrety();
  // Każde pole czytane osobno: brak kolumny w wierszu (zapytania zwracają różne zestawy kolumn) zostawia pole puste.
  Func<string, bool> jest = k => dr.Table.Columns.Contains(k) && !dr.IsNull(k);
  // Goes through Convert, so smallint, int and numeric columns all land in int?.
  Func<string, int?> calk = k => jest(k) ? Convert.ToInt32(dr[k]) : (int?)null;
  Func<string, decimal?> kwota = k => jest(k) ? Convert.ToDecimal(dr[k]) : (decimal?)null;
  Func<string, DateTime?> data = k => jest(k) ? Convert.ToDateTime(dr[k]) : (DateTime?)null;
  // Accepts either a bit column read as bool or a numeric column where any non-zero value is true.
  // For example, 2 gives true and 0 gives false.
  Func<string, bool?> logiczna = k => jest(k) ? (dr[k] is bool ? (bool)dr[k] : Convert.ToInt32(dr[k]) != 0) : (bool?)null;
  Func<string, string> tekst = k => jest(k) ? dr[k].ToString() : null;
  // Keeps only the first character of the text. An empty value gives null, the same as a missing
  // or NULL column.
  Func<string, char?> znak = k => jest(k) && dr[k].ToString().Length > 0 ? dr[k].ToString()[0] : (char?)null;
  x.okresO = calk("OkresO"); x.rok = calk("Rok"); x.mies = calk("Mies"); x.dowodNr = tekst("DowodNr");
  x.nrPozycjiKs = calk("NrPozycjiKs"); x.nrDekretu = calk("NrDekretu"); x.zStrony = tekst("ZStrony"); x.nrPozycjiRozr = calk("NrPozycjiRozr");
  x.rodzOperRozr = tekst("RodzOperRozr"); x.statusR = znak("StatusR");
  x.saldoRozlWN = kwota("SaldoRozlWN"); x.saldoRozlMA = kwota("SaldoRozlMA"); x.saldoRozlWalWN = kwota("SaldoRozlWalWN"); x.saldoRozlWalMA = kwota("SaldoRozlWalMA");
  x.statusWalR = znak("StatusWalR"); x.syWalRozl = tekst("SyWalRozl"); x.kursRozl = kwota("KursRozl"); x.kursJednPrzelRozl = calk("KursJednPrzelRozl");
  x.dataKursuRozl = data("DataKursuRozl"); x.tKursuOkresO = calk("TKursuOkresO"); x.tKursuBank = tekst("TKursuBank"); x.tKursuNz = tekst("TKursuNz");
  x.syRozrachTran = tekst("SyRozrachTran"); x.nrPary = tekst("NrPary"); x.nrParyArchiwum = calk("NrParyArchiwum"); x.rozlZatwierdzone = logiczna("RozlZatwierdzone");
  x.dekretTermZapl = data("DekretTermZapl"); x.dekretIloscDniZapl = calk("DekretIloscDniZapl"); x.dekretDtZaplaty = data("DekretDtZaplaty"); x.rKursowa = znak("RKursowa");
  x.wskNotyOds = logiczna("WskNotyOds"); x.nrNoty = tekst("NrNoty"); x.wskPrzelewu = logiczna("WskPrzelewu"); x.nrPrzelewu = tekst("NrPrzelewu");
  x.archiwum = logiczna("Archiwum"); x.ostatnieKonto = tekst("OstatnieKonto"); x.archiwumDataOd = data("ArchiwumDataOd"); x.ostatniOkresO = calk("OstatniOkresO");
  x.kontoDataDo = data("KontoDataDo"); x.operZaloz = tekst("OperZaloz"); x.dataCzasZaloz = data("DataCzasZaloz"); x.oper = tekst("Oper"); x.dataCzas = data("DataCzas");
  return x;
}

/// <summary>
/// Rozrachunki dekretów dowodu (wszystkie kolumny) do tabeli "FKRDekrety" zbioru danych dowodu w edycji.
/// </summary>
public static void DajWszystkoModyfikacja(DataSet ds, FKDowNag dow)
{
  // Loads every settlement row of document dow, ordered by the remaining key parts so rows follow
  // entry order. dow.dowodNr must not be null, because its Length sets the parameter size.
  baza.PolDajDS_DA("select okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, zStrony, nrPozycjiRozr, rodzOperRozr, statusR, saldoRozlWN, saldoRozlMA, saldoRozlWalWN, saldoRozlWalMA, statusWalR, syWalRozl, kursRozl, kursJednPrzelRozl, dataKursuRozl, tKursuOkresO, tKursuBank, tKursuNz, syRozrachTran, nrPary, nrParyArchiwum, rozlZatwierdzone, dekretTermZapl, dekretIloscDniZapl, dekretDtZaplaty, rKursowa, wskNotyOds, nrNoty, wskPrzelewu, nrPrzelewu, archiwum, ostatnieKonto, archiwumDataOd, ostatniOkresO, kontoDataDo, operZaloz, dataCzasZaloz, oper, dataCzas from FKRDekrety where OkresO=@0 AND Rok=@1 AND Mies=@2 AND DowodNr=@3 order by NrPozycjiKs, NrDekretu, ZStrony, NrPozycjiRozr", "FKRDekrety", ds,
    dow.okresO, DbType.Int16, 2, dow.rok, DbType.Int16, 2, dow.mies, DbType.Int16, 2, dow.dowodNr, DbType.AnsiString, dow.dowodNr.Length);
}

/// <summary>
/// Rozrachunki dekretów dowodów spełniających warunek klauzulaIN (na aliasie n – nagłówek dowodu), w postaci jak
/// FrmFKDowOperWyborDokumentow: dowody trafiają do #WybraneDokumenty na tym samym połączeniu.
/// </summary>
public static void FrmFKDowOper(DataSet ds, string klauzulaIN, string tabela, Infra.XInfra.XOkresy okres)
{
  // Opens the connection only when closed, because #WybraneDokumenty must live on the same
  // connection that FrmFKDowOperWyborDokumentow then reads.
  bool otwarta = baza.CzyOtwarta();
  if (!otwarta)
    baza.OtworzPolaczenie();
  try
  {
    baza.PolBezW("CREATE TABLE #WybraneDokumenty (OkresO INT NOT NULL, Rok INT NOT NULL, Mies INT NOT NULL, DowodNr VARCHAR(50) NOT NULL)");
    // The inner finally drops the temporary table even when the insert or the inner call fails.
    // The outer finally then closes a connection opened here, in that order.
    try
    {
      // klauzulaIN is appended as SQL text after WHERE and must refer to the header through alias
      // n.
      baza.PolBezW("INSERT INTO #WybraneDokumenty (OkresO, Rok, Mies, DowodNr) SELECT n.OkresO, n.Rok, n.Mies, n.DowodNr FROM FKDowNag n WHERE " + klauzulaIN);
      FrmFKDowOperWyborDokumentow(ds, tabela, okres);
    }
    finally
    {
      baza.PolBezW("DROP TABLE #WybraneDokumenty");
    }
  }
  finally
  {
    if (!otwarta)
      baza.ZamknijPolaczenie();
  }
}

/// <summary>
/// Rozrachunek dekretu wskazanego kluczem dekretu (FKDekretyKlucz), stroną i numerem pozycji rozrachunku; null gdy brak.
/// </summary>
public static FKRDekrety DajObiektDlaFKDekretKlucz(string fKDekretKlucz, string zStrony, int nrPozycjiRozr)
{
  // Joins FKDekretyKlucz on the six entry columns, then narrows by side and settlement position.
  // Null string arguments throw, because their Length is read for the parameter size.
  DataTable dt = baza.PolDajDT_DA(@"select rd.* from FKRDekrety rd
inner join FKDekretyKlucz k on k.OkresO = rd.OkresO and k.Rok = rd.Rok and k.Mies = rd.Mies and k.DowodNr = rd.DowodNr
    and k.NrPozycjiKs = rd.NrPozycjiKs and k.NrDekretu = rd.NrDekretu
where k.FKDekretKlucz = @0 and rd.ZStrony = @1 and rd.NrPozycjiRozr = @2",
    fKDekretKlucz, DbType.AnsiString, fKDekretKlucz.Length, zStrony, DbType.AnsiString, zStrony.Length, nrPozycjiRozr, DbType.Int16, 2);
  // Only the first matching row is converted. An empty result gives null.
  return dt.Rows.Count > 0 ? DataRow2FKRDekrety(dt.Rows[0]) : null;
}

/// <summary>
/// Konto rozrachunku dekretu w jego ostatnim okresie: konto z konwersji (FKDekretyKonwersja) warstwy rozrachunków
/// tego okresu, gdy istnieje następna warstwa, inaczej OstatnieKonto; null gdy brak rozrachunku.
/// </summary>
public static string DajKontoRDekretuWgWarstwyRoz(int okresO, int rok, int mies, string dowodNr, int nrPozycjiKs, int nrDekretu, string zStrony, int nrPozycjiRozr)
{
  // WarstwaRozBiez is the layer of the entry's OstatniOkresO. WarstwaRozNast is the layer of the
  // earliest later period whose layer differs. For example, with layer A for periods 5 and 6 and
  // layer B from 7, an entry with OstatniOkresO 5 finds period 7; if FKDekretyKonwersja holds a
  // row for layer A and this entry, that Konto is returned. With no current-layer row, the <>
  // comparison matches nothing and OstatnieKonto is returned.
  return baza.PolDajStr(@"SELECT CASE WHEN WarstwaRozNast.WarstwaRoz IS NOT NULL AND FKDekretyKonwersja.Konto IS NOT NULL
		THEN FKDekretyKonwersja.Konto ELSE rd.OstatnieKonto END
FROM FKRDekrety rd
LEFT OUTER JOIN FKOkresyWarstwyRoz WarstwaRozBiez ON WarstwaRozBiez.OkresO = rd.OstatniOkresO
LEFT OUTER JOIN FKOkresyWarstwyRoz WarstwaRozNast ON WarstwaRozNast.OkresO = (SELECT MIN(w.OkresO) FROM FKOkresyWarstwyRoz w
		WHERE w.OkresO > rd.OstatniOkresO AND w.WarstwaRoz <> WarstwaRozBiez.WarstwaRoz)
LEFT OUTER JOIN FKDekretyKonwersja ON FKDekretyKonwersja.WarstwaRoz = WarstwaRozBiez.WarstwaRoz
	AND FKDekretyKonwersja.OkresO = rd.OkresO AND FKDekretyKonwersja.Rok = rd.Rok AND FKDekretyKonwersja.Mies = rd.Mies
	AND FKDekretyKonwersja.DowodNr = rd.DowodNr AND FKDekretyKonwersja.NrPozycjiKs = rd.NrPozycjiKs
	AND FKDekretyKonwersja.NrDekretu = rd.NrDekretu AND FKDekretyKonwersja.ZStrony = rd.ZStrony
WHERE rd.OkresO=@0 AND rd.Rok=@1 AND rd.Mies=@2 AND rd.DowodNr=@3 AND rd.NrPozycjiKs=@4 AND rd.NrDekretu=@5 AND rd.ZStrony=@6 AND rd.NrPozycjiRozr=@7",
    okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr, DbType.AnsiString, dowodNr.Length,
    nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2, zStrony, DbType.AnsiString, zStrony.Length, nrPozycjiRozr, DbType.Int16, 2);
}

/// <summary>
/// Kwoty dekretu rozrachunku (kolumny DekretWN, DekretMA) z korektami: saldo powiększone o rozliczenia z innymi
/// dokumentami niż korekty dowodu (rozliczenia z dokumentami korygującymi zmniejszają kwotę dekretu, nie są zapłatą).
/// </summary>
public static DataSet DajKwotyDekretuZKorektami(int okresO, int rok, int mies, string dowodNr, int nrPozycjiKs, int nrDekretu, string zStrony, int nrPozycjiRozr, DataSet ds, string tabela)
{
  // Removes any table of that name first, so the adapter fills a fresh one with only the two
  // result columns.
  if (ds.Tables.Contains(tabela))
    ds.Tables.Remove(tabela);
  // The UNION ALL lists each settlement from both ends, swapping WN and MA for the reverse
  // direction, so the entry sees rows where it is either party. Korekta uses DISTINCT so several
  // header lines of one document do not repeat an amount. For example, with SaldoRozlWN 60, a 40
  // payment and a 30 correction, DekretWN is 60 + 40 = 100. With no settlements, COALESCE leaves
  // the balance unchanged.
  baza.PolDajDS_DA(@"SELECT rd.SaldoRozlWN + COALESCE(SUM(CASE WHEN Korekta.DowodNr IS NULL THEN r.KwotaWN ELSE 0 END), 0) AS DekretWN,
	rd.SaldoRozlMA + COALESCE(SUM(CASE WHEN Korekta.DowodNr IS NULL THEN r.KwotaMA ELSE 0 END), 0) AS DekretMA
FROM FKRDekrety rd
LEFT OUTER JOIN (
	SELECT OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, ZStrony, NrPozycjiRozr,
		OkresORozl DrugiOkresO, RokRozl DrugiRok, MiesRozl DrugiMies, DowodNrRozl DrugiDowodNr, KwotaRozlWN KwotaWN, KwotaRozlMA KwotaMA
	FROM FKRDekretyRozliczenia
	UNION ALL
	SELECT OkresORozl, RokRozl, MiesRozl, DowodNrRozl, NrPozycjiKsRozl, NrDekretuRozl, ZStronyRozl, NrPozycjiRozrRozl,
		OkresO, Rok, Mies, DowodNr, KwotaRozlMA, KwotaRozlWN
	FROM FKRDekretyRozliczenia) r
	ON r.OkresO = rd.OkresO AND r.Rok = rd.Rok AND r.Mies = rd.Mies AND r.DowodNr = rd.DowodNr AND r.NrPozycjiKs = rd.NrPozycjiKs
	AND r.NrDekretu = rd.NrDekretu AND r.ZStrony = rd.ZStrony AND r.NrPozycjiRozr = rd.NrPozycjiRozr
LEFT OUTER JOIN (SELECT DISTINCT OkresO, Rok, Mies, DowodNr, DokKorOkresO, DokKorRok, DokKorMies, DokKorDowodNr FROM FKDokNag) Korekta
	ON Korekta.OkresO = r.DrugiOkresO AND Korekta.Rok = r.DrugiRok AND Korekta.Mies = r.DrugiMies AND Korekta.DowodNr = r.DrugiDowodNr
	AND Korekta.DokKorOkresO = rd.OkresO AND Korekta.DokKorRok = rd.Rok AND Korekta.DokKorMies = rd.Mies AND Korekta.DokKorDowodNr = rd.DowodNr
WHERE rd.OkresO=@0 AND rd.Rok=@1 AND rd.Mies=@2 AND rd.DowodNr=@3 AND rd.NrPozycjiKs=@4 AND rd.NrDekretu=@5 AND rd.ZStrony=@6 AND rd.NrPozycjiRozr=@7
GROUP BY rd.SaldoRozlWN, rd.SaldoRozlMA", tabela, ds,
    okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr, DbType.AnsiString, dowodNr.Length,
    nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2, zStrony, DbType.AnsiString, zStrony.Length, nrPozycjiRozr, DbType.Int16, 2);
  return ds;
}


/// <summary>
/// Rozrachunki dekretów dowodów okresu do dzienników (tabela "FKRDekrety"), z tymi samymi filtrami co nagłówki i dekrety
/// dowodów: miesiące, daty wystawienia i księgowania, statusy, operatorzy, a gdy wyborKont – konto strony dekretu
/// w #WybraneKonta (tabela tymczasowa na tym samym połączeniu).
/// </summary>
public static void DajRDekretyKontaDoDziennikow(int okresO, Infra.Typy.RokMiesiac? rokMiesiacOd, Infra.Typy.RokMiesiac? rokMiesiacDo,
    bool wyborKont, string[] statusyDowodow, DateTime? dataWystawieniaOd, DateTime? dataWystawieniaDo,
    DateTime? dataKsiegowaniaOd, DateTime? dataKsiegowaniaDo, string[] operatorzy, DataSet ds)
{
  // Collects triples for the IN lists. The fixed parameters take @0 to @6, so each added value is
  // named from @7 on. For example, two statuses and one operator give @7 and @8 for the statuses
  // and @9 for the operator.
  List<object> parametryFiltrow = new List<object>();
  // Each name is computed from parametryFiltrow.Count while ToArray enumerates Select. The list
  // must therefore be fully built before the next call, which is why statuses are numbered before
  // operators.
  Func<string[], string> listaParametrow = wartosci => string.Join(", ", wartosci.Select(w =>
  {
    string nazwa = "@" + (7 + parametryFiltrow.Count / 3);
    parametryFiltrow.Add(w ?? (object)DBNull.Value); parametryFiltrow.Add(DbType.AnsiString); parametryFiltrow.Add(w == null ? 1 : w.Length);
    return nazwa;
  }).ToArray());
  // The period range compares Rok * 100 + Mies, which keeps the month in the last two digits so
  // ordering follows year, then month. When both bounds of a date pair are null, that condition is
  // skipped. When only one is null, COALESCE substitutes a far-off bound so only the other limits
  // the range.
  string sql = @"SELECT RDek.*
FROM FKRDekrety RDek
INNER JOIN FKDowNag Dowody
    ON  Dowody.OkresO = RDek.OkresO AND Dowody.Rok = RDek.Rok AND Dowody.Mies = RDek.Mies AND Dowody.DowodNr = RDek.DowodNr
WHERE Dowody.OkresO = @0
    AND Dowody.Rok * 100 + Dowody.Mies BETWEEN @1 AND @2
    AND ((@3 IS NULL AND @4 IS NULL)
        OR Dowody.DowodDtSporzadzenia BETWEEN COALESCE(@3, CONVERT(datetime, '1753-01-01', 120)) AND COALESCE(@4, CONVERT(datetime, '9999-01-01', 120)))
    AND ((@5 IS NULL AND @6 IS NULL)
        OR Dowody.DowodDtKsiegowania BETWEEN COALESCE(@5, CONVERT(datetime, '1753-01-01', 120)) AND COALESCE(@6, CONVERT(datetime, '9999-01-01', 120)))";
  // Keeps a row only if the account on its side of the entry is listed in #WybraneKonta: KontoWN
  // when ZStrony is 'WN', otherwise KontoMA. The caller must have created that table on the open
  // connection.
  if (wyborKont)
  {
    sql += @"
    AND EXISTS (SELECT 1 FROM FKDekrety Dek
        INNER JOIN #WybraneKonta Konta ON Konta.KontoTPK = CASE RDek.ZStrony WHEN 'WN' THEN Dek.KontoWN ELSE Dek.KontoMA END
        WHERE Dek.OkresO = RDek.OkresO AND Dek.Rok = RDek.Rok AND Dek.Mies = RDek.Mies AND Dek.DowodNr = RDek.DowodNr
            AND Dek.NrPozycjiKs = RDek.NrPozycjiKs AND Dek.NrDekretu = RDek.NrDekretu)";
  }
  // Null or empty arrays add no filter, rather than producing an empty IN list.
  if (statusyDowodow != null && statusyDowodow.Length > 0)
    sql += " AND Dowody.DowodStatus IN (" + listaParametrow(statusyDowodow) + ")";
  if (operatorzy != null && operatorzy.Length > 0)
    sql += " AND Dowody.OperRejestrujacy IN (" + listaParametrow(operatorzy) + ")";
  // Missing bounds fall back to wide constants in the same Rok * 100 + Mies form, so the BETWEEN
  // condition always has two values.
  int okresOd = rokMiesiacOd != null ? (rokMiesiacOd.Value.Rok * 100 + rokMiesiacOd.Value.Miesiac) : 190001;
  int okresDo = rokMiesiacDo != null ? (rokMiesiacDo.Value.Rok * 100 + rokMiesiacDo.Value.Miesiac) : 999901;
  object[] parametry = new object[] {
    okresO, DbType.Int32, 4, okresOd, DbType.Int32, 4, okresDo, DbType.Int32, 4,
    dataWystawieniaOd.HasValue ? (object)dataWystawieniaOd.Value : DBNull.Value, DbType.DateTime, 4,
    dataWystawieniaDo.HasValue ? (object)dataWystawieniaDo.Value : DBNull.Value, DbType.DateTime, 4,
    dataKsiegowaniaOd.HasValue ? (object)dataKsiegowaniaOd.Value : DBNull.Value, DbType.DateTime, 4,
    dataKsiegowaniaDo.HasValue ? (object)dataKsiegowaniaDo.Value : DBNull.Value, DbType.DateTime, 4 };
  // The fixed triples come first and the filter triples after, which matches the @7-onward
  // numbering built above.
  baza.PolDajDS_DA(sql, "FKRDekrety", ds, parametry.Concat(parametryFiltrow).ToArray());
}

#region I_Metody
/// <summary>
/// The interface members return fixed values whatever klucz is: no object, false, an empty
/// description and an empty key.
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

}// end of class FKRDekrety
}// end of namespace NFK
