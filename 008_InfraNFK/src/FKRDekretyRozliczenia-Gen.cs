/*
 * Maps rows of FKRDekretyRozliczenia and its temporary twin FKRDekretyRozliczeniaTemp onto objects
 * with one public nullable field per column, keyed by OkresORozliczenia, RokRozliczenia,
 * MiesRozliczenia and NrRozliczenia. Every query goes through the static DostepBd from SetBaza,
 * and inserts take the login from the Uprawnienia from SetUprawnienia, so both setters must run
 * first. SQL uses positional @n placeholders fed by a flat list of value, DbType and size triples,
 * with null fields sent as DBNull.Value. Rows read back become objects through
 * DataRow2FKRDekretyRozliczenia, which both single-row lookups share.
 */
namespace Infra.NFK {
 using System;
 using System.Linq;
 using System.Windows.Forms;
 using System.Data;
 using C1.Win.C1FlexGrid;
 using C1.Win.C1TrueDBGrid;
 using Infra.Bazy;
 using Infra.Bezpieczenstwo;
 using Infra.Formy;
 using Infra.Narzedzia;
 using Infra.Standardy;
 
 [InitDb]
 [InitUpr]
 public partial class FKRDekretyRozliczenia : IKlasaDziedzinowa {
    /// <summary>
    /// These four fields form the key used by DajObiekt, CzyIstnieje, Usun, DajObiektZTemp and
    /// UsunZTemp, and by the primary key DajWszystko puts on the loaded table.
    /// </summary>
    public int? okresORozliczenia;
    public int? rokRozliczenia;
    public int? miesRozliczenia;
    public string nrRozliczenia;
    public int? okresO;
    public int? rok;
    public int? mies;
    public string dowodNr;
    public int? nrPozycjiKs;
    public int? nrDekretu;
    public string zStrony;
    public int? nrPozycjiRozr;
    /// <summary>
    /// The fields ending in Rozl repeat the eight fields before them (okresO to nrPozycjiRozr)
    /// column for column, and are sent and read in the same order.
    /// </summary>
    public int? okresORozl;
    public int? rokRozl;
    public int? miesRozl;
    public string dowodNrRozl;
    public int? nrPozycjiKsRozl;
    public int? nrDekretuRozl;
    public string zStronyRozl;
    public int? nrPozycjiRozrRozl;
    /// <summary>
    /// The four amounts go to the database wrapped in Paczka together with 12 and 2, under
    /// DbType.Decimal with size 5.
    /// </summary>
    public decimal? kwotaRozlWN;
    public decimal? kwotaRozlMA;
    public decimal? kwotaRozlWalWN;
    public decimal? kwotaRozlWalMA;
    public string rodzajRozliczenia;
    public DateTime? rozliczDtSporzadzenia;
    public DateTime? rozliczDtOperacji;
    /// <summary>
    /// Sent wrapped in Paczka with 10 and 5 rather than the 12 and 2 used for the amounts.
    /// </summary>
    public decimal? kursWzajemny;
    public bool? archiwum;
    public DateTime? archiwumDataOd;
    public DateTime? kontoDataDo;
    public int? ostatniOkresO;
    public string ostatnieKonto;
    /// <summary>
    /// None of these four audit fields is ever sent on insert: Dopisz and DopiszDoTemp write the
    /// login and the server's GetDate() instead, so they hold values only after a row is read back.
    /// </summary>
    public string operZaloz;
    public DateTime? dataCzasZaloz;
    public string oper;
    public DateTime? dataCzas;
    /// <summary>
    /// Static, so one connection object and one permission set are shared by every instance; both
    /// stay null until SetBaza and SetUprawnienia are called, and any data method run before that
    /// throws NullReferenceException.
    /// </summary>
    private static DostepBd baza;
    private static Uprawnienia upr;
    public static void SetBaza(DostepBd baza1) {baza = baza1;}
    public static void SetUprawnienia(Uprawnienia upr1) {upr = upr1;}
    /// <summary>
    /// Copies all 37 values straight into the fields in column order without any check; nothing is
    /// written to the database until Dopisz is called.
    /// </summary>
    public FKRDekretyRozliczenia(int? okresORozliczenia, int? rokRozliczenia, int? miesRozliczenia, string nrRozliczenia, int? okresO, int? rok, int? mies, string dowodNr, int? nrPozycjiKs, int? nrDekretu, string zStrony, int? nrPozycjiRozr, int? okresORozl, int? rokRozl, int? miesRozl, string dowodNrRozl, int? nrPozycjiKsRozl, int? nrDekretuRozl, string zStronyRozl, int? nrPozycjiRozrRozl, decimal? kwotaRozlWN, decimal? kwotaRozlMA, decimal? kwotaRozlWalWN, decimal? kwotaRozlWalMA, string rodzajRozliczenia, DateTime? rozliczDtSporzadzenia, DateTime? rozliczDtOperacji, decimal? kursWzajemny, bool? archiwum, DateTime? archiwumDataOd, DateTime? kontoDataDo, int? ostatniOkresO, string ostatnieKonto, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas) {
       this.okresORozliczenia = okresORozliczenia;
       this.rokRozliczenia = rokRozliczenia;
       this.miesRozliczenia = miesRozliczenia;
       this.nrRozliczenia = nrRozliczenia;
       this.okresO = okresO;
       this.rok = rok;
       this.mies = mies;
       this.dowodNr = dowodNr;
       this.nrPozycjiKs = nrPozycjiKs;
       this.nrDekretu = nrDekretu;
       this.zStrony = zStrony;
       this.nrPozycjiRozr = nrPozycjiRozr;
       this.okresORozl = okresORozl;
       this.rokRozl = rokRozl;
       this.miesRozl = miesRozl;
       this.dowodNrRozl = dowodNrRozl;
       this.nrPozycjiKsRozl = nrPozycjiKsRozl;
       this.nrDekretuRozl = nrDekretuRozl;
       this.zStronyRozl = zStronyRozl;
       this.nrPozycjiRozrRozl = nrPozycjiRozrRozl;
       this.kwotaRozlWN = kwotaRozlWN;
       this.kwotaRozlMA = kwotaRozlMA;
       this.kwotaRozlWalWN = kwotaRozlWalWN;
       this.kwotaRozlWalMA = kwotaRozlWalMA;
       this.rodzajRozliczenia = rodzajRozliczenia;
       this.rozliczDtSporzadzenia = rozliczDtSporzadzenia;
       this.rozliczDtOperacji = rozliczDtOperacji;
       this.kursWzajemny = kursWzajemny;
       this.archiwum = archiwum;
       this.archiwumDataOd = archiwumDataOd;
       this.kontoDataDo = kontoDataDo;
       this.ostatniOkresO = ostatniOkresO;
       this.ostatnieKonto = ostatnieKonto;
       this.operZaloz = operZaloz;
       this.dataCzasZaloz = dataCzasZaloz;
       this.oper = oper;
       this.dataCzas = dataCzas;
    }
    /// <summary>
    /// Gives DataRow2FKRDekretyRozliczenia an empty object to fill field by field.
    /// </summary>
    public FKRDekretyRozliczenia() {}
    /// <summary>
    /// Fills the caller's DataSet with every row of the table, under the table name
    /// FKRDekretyRozliczenia, and returns that same DataSet.
    /// </summary>
    public static DataSet DajWszystko(DataSet ds) {
       baza.PolDajDS_DA("select okresORozliczenia, rokRozliczenia, miesRozliczenia, nrRozliczenia, okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, zStrony, nrPozycjiRozr, okresORozl, rokRozl, miesRozl, dowodNrRozl, nrPozycjiKsRozl, nrDekretuRozl, zStronyRozl, nrPozycjiRozrRozl, kwotaRozlWN, kwotaRozlMA, kwotaRozlWalWN, kwotaRozlWalMA, rodzajRozliczenia, rozliczDtSporzadzenia, rozliczDtOperacji, kursWzajemny, archiwum, archiwumDataOd, kontoDataDo, ostatniOkresO, ostatnieKonto, operZaloz, dataCzasZaloz, oper, dataCzas from FKRDekretyRozliczenia", "FKRDekretyRozliczenia", ds);
       // The columns are looked up by their capitalised names although the select lists them in
       // lower case; DataColumnCollection falls back to a case-insensitive match when no exact one
       // exists. Setting the key makes the DataTable refuse duplicate keys.
       ds.Tables["FKRDekretyRozliczenia"].PrimaryKey = new DataColumn[] {ds.Tables["FKRDekretyRozliczenia"].Columns["OkresORozliczenia"], ds.Tables["FKRDekretyRozliczenia"].Columns["RokRozliczenia"], ds.Tables["FKRDekretyRozliczenia"].Columns["MiesRozliczenia"], ds.Tables["FKRDekretyRozliczenia"].Columns["NrRozliczenia"]};
       return ds;
    }

    /// <summary>
    /// A null key part is sent as DBNull with size 1, and an SQL comparison with NULL never
    /// matches, so any null key part makes the lookup return null. When rows are found, only the
    /// first is turned into an object.
    /// </summary>
    public static FKRDekretyRozliczenia DajObiekt(int? okresORozliczenia, int? rokRozliczenia, int? miesRozliczenia, string nrRozliczenia) {
       DataTable dt = baza.PolDajDT_DA("select okresORozliczenia, rokRozliczenia, miesRozliczenia, nrRozliczenia, okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu, zStrony, nrPozycjiRozr, okresORozl, rokRozl, miesRozl, dowodNrRozl, nrPozycjiKsRozl, nrDekretuRozl, zStronyRozl, nrPozycjiRozrRozl, kwotaRozlWN, kwotaRozlMA, kwotaRozlWalWN, kwotaRozlWalMA, rodzajRozliczenia, rozliczDtSporzadzenia, rozliczDtOperacji, kursWzajemny, archiwum, archiwumDataOd, kontoDataDo, ostatniOkresO, ostatnieKonto, operZaloz, dataCzasZaloz, oper, dataCzas from FKRDekretyRozliczenia where OkresORozliczenia=@0 AND RokRozliczenia=@1 AND MiesRozliczenia=@2 AND NrRozliczenia=@3", okresORozliczenia==null ? System.DBNull.Value : (object)okresORozliczenia, DbType.Int16, okresORozliczenia==null ? 1 : 2, rokRozliczenia==null ? System.DBNull.Value : (object)rokRozliczenia, DbType.Int16, rokRozliczenia==null ? 1 : 2, miesRozliczenia==null ? System.DBNull.Value : (object)miesRozliczenia, DbType.Int16, miesRozliczenia==null ? 1 : 2, nrRozliczenia??(Object)System.DBNull.Value, DbType.AnsiString, nrRozliczenia==null ? 1 : nrRozliczenia.Length);
       FKRDekretyRozliczenia o = null;
       if (dt.Rows.Count > 0) {
          o = DataRow2FKRDekretyRozliczenia(dt.Rows[0]);
       }
       return o;
    }
    public static bool CzyIstnieje(int? okresORozliczenia, int? rokRozliczenia, int? miesRozliczenia, string nrRozliczenia) {
       // Uses the same parameter triples as DajObiekt, so a null key part yields a count of 0 and
       // the method returns false.
       return (int) (baza.PolDajInt("select count(*) from FKRDekretyRozliczenia where OkresORozliczenia=@0 AND RokRozliczenia=@1 AND MiesRozliczenia=@2 AND NrRozliczenia=@3", okresORozliczenia==null ? System.DBNull.Value : (object)okresORozliczenia, DbType.Int16, okresORozliczenia==null ? 1 : 2, rokRozliczenia==null ? System.DBNull.Value : (object)rokRozliczenia, DbType.Int16, rokRozliczenia==null ? 1 : 2, miesRozliczenia==null ? System.DBNull.Value : (object)miesRozliczenia, DbType.Int16, miesRozliczenia==null ? 1 : 2, nrRozliczenia??(Object)System.DBNull.Value, DbType.AnsiString, nrRozliczenia==null ? 1 : nrRozliczenia.Length)) > 0;
    }
    public bool Dopisz() {
       // An empty string is sent with size 0 here, whereas DajParametryKolumn sends size 1 for it.
       baza.PolBezW("insert into FKRDekretyRozliczenia(OkresORozliczenia, RokRozliczenia, MiesRozliczenia, NrRozliczenia, OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, ZStrony, NrPozycjiRozr, OkresORozl, RokRozl, MiesRozl, DowodNrRozl, NrPozycjiKsRozl, NrDekretuRozl, ZStronyRozl, NrPozycjiRozrRozl, KwotaRozlWN, KwotaRozlMA, KwotaRozlWalWN, KwotaRozlWalMA, RodzajRozliczenia, RozliczDtSporzadzenia, RozliczDtOperacji, KursWzajemny, Archiwum, ArchiwumDataOd, KontoDataDo, OstatniOkresO, OstatnieKonto, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26, @27, @28, @29, @30, @31, @32, @33, GetDate(), @34, GetDate())", okresORozliczenia==null ? System.DBNull.Value : (object)okresORozliczenia, DbType.Int16, okresORozliczenia==null ? 1 : 2, rokRozliczenia==null ? System.DBNull.Value : (object)rokRozliczenia, DbType.Int16, rokRozliczenia==null ? 1 : 2, miesRozliczenia==null ? System.DBNull.Value : (object)miesRozliczenia, DbType.Int16, miesRozliczenia==null ? 1 : 2, nrRozliczenia??(Object)System.DBNull.Value, DbType.AnsiString, nrRozliczenia==null ? 1 : nrRozliczenia.Length, okresO==null ? System.DBNull.Value : (object)okresO, DbType.Int16, okresO==null ? 1 : 2, rok==null ? System.DBNull.Value : (object)rok, DbType.Int16, rok==null ? 1 : 2, mies==null ? System.DBNull.Value : (object)mies, DbType.Int16, mies==null ? 1 : 2, dowodNr??(Object)System.DBNull.Value, DbType.AnsiString, dowodNr==null ? 1 : dowodNr.Length, nrPozycjiKs==null ? System.DBNull.Value : (object)nrPozycjiKs, DbType.Int16, nrPozycjiKs==null ? 1 : 2, nrDekretu==null ? System.DBNull.Value : (object)nrDekretu, DbType.Int16, nrDekretu==null ? 1 : 2, zStrony??(Object)System.DBNull.Value, DbType.AnsiString, zStrony==null ? 1 : zStrony.Length, nrPozycjiRozr==null ? System.DBNull.Value : (object)nrPozycjiRozr, DbType.Int16, nrPozycjiRozr==null ? 1 : 2, okresORozl==null ? System.DBNull.Value : (object)okresORozl, DbType.Int16, okresORozl==null ? 1 : 2, rokRozl==null ? System.DBNull.Value : (object)rokRozl, DbType.Int16, rokRozl==null ? 1 : 2, miesRozl==null ? System.DBNull.Value : (object)miesRozl, DbType.Int16, miesRozl==null ? 1 : 2, dowodNrRozl??(Object)System.DBNull.Value, DbType.AnsiString, dowodNrRozl==null ? 1 : dowodNrRozl.Length, nrPozycjiKsRozl==null ? System.DBNull.Value : (object)nrPozycjiKsRozl, DbType.Int16, nrPozycjiKsRozl==null ? 1 : 2, nrDekretuRozl==null ? System.DBNull.Value : (object)nrDekretuRozl, DbType.Int16, nrDekretuRozl==null ? 1 : 2, zStronyRozl??(Object)System.DBNull.Value, DbType.AnsiString, zStronyRozl==null ? 1 : zStronyRozl.Length, nrPozycjiRozrRozl==null ? System.DBNull.Value : (object)nrPozycjiRozrRozl, DbType.Int16, nrPozycjiRozrRozl==null ? 1 : 2, new Paczka(kwotaRozlWN==null ? System.DBNull.Value : (object)kwotaRozlWN, 12, 2), DbType.Decimal, 5, new Paczka(kwotaRozlMA==null ? System.DBNull.Value : (object)kwotaRozlMA, 12, 2), DbType.Decimal, 5, new Paczka(kwotaRozlWalWN==null ? System.DBNull.Value : (object)kwotaRozlWalWN, 12, 2), DbType.Decimal, 5, new Paczka(kwotaRozlWalMA==null ? System.DBNull.Value : (object)kwotaRozlWalMA, 12, 2), DbType.Decimal, 5, rodzajRozliczenia??(Object)System.DBNull.Value, DbType.AnsiString, rodzajRozliczenia==null ? 1 : rodzajRozliczenia.Length, rozliczDtSporzadzenia==null ? System.DBNull.Value : (object)rozliczDtSporzadzenia, DbType.DateTime, rozliczDtSporzadzenia==null ? 1 : 4, rozliczDtOperacji==null ? System.DBNull.Value : (object)rozliczDtOperacji, DbType.DateTime, rozliczDtOperacji==null ? 1 : 4, new Paczka(kursWzajemny==null ? System.DBNull.Value : (object)kursWzajemny, 10, 5), DbType.Decimal, 5, archiwum==null ? System.DBNull.Value : (object)archiwum, DbType.Boolean, archiwum==null ? 1 : 1, archiwumDataOd==null ? System.DBNull.Value : (object)archiwumDataOd, DbType.DateTime, archiwumDataOd==null ? 1 : 4, kontoDataDo==null ? System.DBNull.Value : (object)kontoDataDo, DbType.DateTime, kontoDataDo==null ? 1 : 4, ostatniOkresO==null ? System.DBNull.Value : (object)ostatniOkresO, DbType.Int16, ostatniOkresO==null ? 1 : 2, ostatnieKonto??(Object)System.DBNull.Value, DbType.AnsiString, ostatnieKonto==null ? 1 : ostatnieKonto.Length, upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
       return true;
    }

    /// <summary>Kolumny tabel FKRDekretyRozliczenia i FKRDekretyRozliczeniaTemp w kolejności parametrów DajParametryKolumn.</summary>
    const string kolumnyRozliczenia = "OkresORozliczenia, RokRozliczenia, MiesRozliczenia, NrRozliczenia, OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, ZStrony, NrPozycjiRozr, OkresORozl, RokRozl, MiesRozl, DowodNrRozl, NrPozycjiKsRozl, NrDekretuRozl, ZStronyRozl, NrPozycjiRozrRozl, KwotaRozlWN, KwotaRozlMA, KwotaRozlWalWN, KwotaRozlWalMA, RodzajRozliczenia, RozliczDtSporzadzenia, RozliczDtOperacji, KursWzajemny, Archiwum, ArchiwumDataOd, KontoDataDo, OstatniOkresO, OstatnieKonto, OperZaloz, DataCzasZaloz, Oper, DataCzas";

    /// <summary>
    /// Unlike the inline triples in DajObiekt and CzyIstnieje, the integer key parts keep size 2
    /// even when null; a null string gets size 1.
    /// </summary>
    static object[] DajParametryKlucza(int? okresORozliczenia, int? rokRozliczenia, int? miesRozliczenia, string nrRozliczenia) {
       return new object[] { okresORozliczenia==null ? System.DBNull.Value : (object)okresORozliczenia, DbType.Int16, 2, rokRozliczenia==null ? System.DBNull.Value : (object)rokRozliczenia, DbType.Int16, 2, miesRozliczenia==null ? System.DBNull.Value : (object)miesRozliczenia, DbType.Int16, 2, nrRozliczenia??(Object)System.DBNull.Value, DbType.AnsiString, nrRozliczenia==null ? 1 : nrRozliczenia.Length };
    }

    /// <summary>Wartości kolumn od OkresORozliczenia do OstatnieKonto (@0 … @32).</summary>
    object[] DajParametryKolumn() {
       // These helpers keep the triples short: c turns a null int into DBNull, t does the same for
       // strings, and r gives the size of a string. For example r("ABC") is 3, while r("") and
       // r(null) are both 1.
       Func<int?, object> c = v => v==null ? System.DBNull.Value : (object)v;
       Func<string, object> t = v => v??(Object)System.DBNull.Value;
       Func<string, int> r = v => v==null || v.Length == 0 ? 1 : v.Length;
       return new object[] { c(okresORozliczenia), DbType.Int16, 2, c(rokRozliczenia), DbType.Int16, 2, c(miesRozliczenia), DbType.Int16, 2, t(nrRozliczenia), DbType.AnsiString, r(nrRozliczenia),
          c(okresO), DbType.Int16, 2, c(rok), DbType.Int16, 2, c(mies), DbType.Int16, 2, t(dowodNr), DbType.AnsiString, r(dowodNr), c(nrPozycjiKs), DbType.Int16, 2, c(nrDekretu), DbType.Int16, 2, t(zStrony), DbType.AnsiString, r(zStrony), c(nrPozycjiRozr), DbType.Int16, 2,
          c(okresORozl), DbType.Int16, 2, c(rokRozl), DbType.Int16, 2, c(miesRozl), DbType.Int16, 2, t(dowodNrRozl), DbType.AnsiString, r(dowodNrRozl), c(nrPozycjiKsRozl), DbType.Int16, 2, c(nrDekretuRozl), DbType.Int16, 2, t(zStronyRozl), DbType.AnsiString, r(zStronyRozl), c(nrPozycjiRozrRozl), DbType.Int16, 2,
          new Paczka(kwotaRozlWN==null ? System.DBNull.Value : (object)kwotaRozlWN, 12, 2), DbType.Decimal, 5, new Paczka(kwotaRozlMA==null ? System.DBNull.Value : (object)kwotaRozlMA, 12, 2), DbType.Decimal, 5,
          new Paczka(kwotaRozlWalWN==null ? System.DBNull.Value : (object)kwotaRozlWalWN, 12, 2), DbType.Decimal, 5, new Paczka(kwotaRozlWalMA==null ? System.DBNull.Value : (object)kwotaRozlWalMA, 12, 2), DbType.Decimal, 5,
          t(rodzajRozliczenia), DbType.AnsiString, r(rodzajRozliczenia), rozliczDtSporzadzenia==null ? System.DBNull.Value : (object)rozliczDtSporzadzenia, DbType.DateTime, 4, rozliczDtOperacji==null ? System.DBNull.Value : (object)rozliczDtOperacji, DbType.DateTime, 4,
          new Paczka(kursWzajemny==null ? System.DBNull.Value : (object)kursWzajemny, 10, 5), DbType.Decimal, 5, archiwum==null ? System.DBNull.Value : (object)archiwum, DbType.Boolean, 1,
          archiwumDataOd==null ? System.DBNull.Value : (object)archiwumDataOd, DbType.DateTime, 4, kontoDataDo==null ? System.DBNull.Value : (object)kontoDataDo, DbType.DateTime, 4, c(ostatniOkresO), DbType.Int16, 2, t(ostatnieKonto), DbType.AnsiString, r(ostatnieKonto) };
    }

    /// <summary>
    /// Deletes by key only, and returns true after the call whether or not a row matched.
    /// </summary>
    public bool Usun() {
       baza.PolBezW("delete from FKRDekretyRozliczenia where OkresORozliczenia=@0 AND RokRozliczenia=@1 AND MiesRozliczenia=@2 AND NrRozliczenia=@3", DajParametryKlucza(okresORozliczenia, rokRozliczenia, miesRozliczenia, nrRozliczenia));
       return true;
    }

    /// <summary>
    /// Used by both single-row lookups; it can also read rows from other sources, because each
    /// column is read only when present and not DBNull.
    /// </summary>
    public static FKRDekretyRozliczenia DataRow2FKRDekretyRozliczenia(DataRow dr) {
       // Kolumny czytane po nazwie (bez względu na wielkość liter); brak kolumny w wierszu zostawia pole puste.
       Func<string, bool> jest = k => dr.Table.Columns.Contains(k) && !dr.IsNull(k);
       // Values are converted instead of cast, so a smallint cell, stored as Int16, still becomes
       // int?. A DBNull or absent OkresORozliczenia, for example, leaves okresORozliczenia null.
       Func<string, int?> calk = k => jest(k) ? Convert.ToInt32(dr[k]) : (int?)null;
       Func<string, decimal?> kwota = k => jest(k) ? Convert.ToDecimal(dr[k]) : (decimal?)null;
       Func<string, DateTime?> data = k => jest(k) ? Convert.ToDateTime(dr[k]) : (DateTime?)null;
       // ToString is used for strings, so a non-string cell still yields its text form.
       Func<string, string> tekst = k => jest(k) ? dr[k].ToString() : null;
       FKRDekretyRozliczenia x = new FKRDekretyRozliczenia();
       x.okresORozliczenia = calk("OkresORozliczenia"); x.rokRozliczenia = calk("RokRozliczenia"); x.miesRozliczenia = calk("MiesRozliczenia"); x.nrRozliczenia = tekst("NrRozliczenia");
       x.okresO = calk("OkresO"); x.rok = calk("Rok"); x.mies = calk("Mies"); x.dowodNr = tekst("DowodNr");
       x.nrPozycjiKs = calk("NrPozycjiKs"); x.nrDekretu = calk("NrDekretu"); x.zStrony = tekst("ZStrony"); x.nrPozycjiRozr = calk("NrPozycjiRozr");
       x.okresORozl = calk("OkresORozl"); x.rokRozl = calk("RokRozl"); x.miesRozl = calk("MiesRozl"); x.dowodNrRozl = tekst("DowodNrRozl");
       x.nrPozycjiKsRozl = calk("NrPozycjiKsRozl"); x.nrDekretuRozl = calk("NrDekretuRozl"); x.zStronyRozl = tekst("ZStronyRozl"); x.nrPozycjiRozrRozl = calk("NrPozycjiRozrRozl");
       x.kwotaRozlWN = kwota("KwotaRozlWN"); x.kwotaRozlMA = kwota("KwotaRozlMA"); x.kwotaRozlWalWN = kwota("KwotaRozlWalWN"); x.kwotaRozlWalMA = kwota("KwotaRozlWalMA");
       x.rodzajRozliczenia = tekst("RodzajRozliczenia"); x.rozliczDtSporzadzenia = data("RozliczDtSporzadzenia"); x.rozliczDtOperacji = data("RozliczDtOperacji"); x.kursWzajemny = kwota("KursWzajemny");
       // Archiwum is the only bool column, so it gets its own conversion rather than a helper.
       x.archiwum = jest("Archiwum") ? Convert.ToBoolean(dr["Archiwum"]) : (bool?)null; x.archiwumDataOd = data("ArchiwumDataOd"); x.kontoDataDo = data("KontoDataDo");
       x.ostatniOkresO = calk("OstatniOkresO"); x.ostatnieKonto = tekst("OstatnieKonto");
       x.operZaloz = tekst("OperZaloz"); x.dataCzasZaloz = data("DataCzasZaloz"); x.oper = tekst("Oper"); x.dataCzas = data("DataCzas");
       return x;
    }

    #region Tabela tymczasowa rozliczeń dowodu w edycji (FKRDekretyRozliczeniaTemp, kolumna OperTemp: operator edytujący)

    /// <summary>
    /// Reads from the temp table by key alone, so the row returned may belong to any operator's
    /// OperTemp.
    /// </summary>
    public static FKRDekretyRozliczenia DajObiektZTemp(int? okresORozliczenia, int? rokRozliczenia, int? miesRozliczenia, string nrRozliczenia) {
       DataTable dt = baza.PolDajDT_DA("select " + kolumnyRozliczenia + " from FKRDekretyRozliczeniaTemp where OkresORozliczenia=@0 AND RokRozliczenia=@1 AND MiesRozliczenia=@2 AND NrRozliczenia=@3", DajParametryKlucza(okresORozliczenia, rokRozliczenia, miesRozliczenia, nrRozliczenia));
       return dt.Rows.Count > 0 ? DataRow2FKRDekretyRozliczenia(dt.Rows[0]) : null;
    }

    /// <summary>Dopisuje rozliczenie do tabeli tymczasowej operatora (dowód, którego dotyczy, jest w edycji).</summary>
    public static void DopiszDoTemp(FKRDekretyRozliczenia rozliczenie, string login) {
       // The login triple is appended after the 33 column triples and so becomes @33. A null login
       // throws on login.Length before any SQL runs.
       object[] p = rozliczenie.DajParametryKolumn().Concat(new object[] { login, DbType.AnsiString, login.Length }).ToArray();
       // @33 is used three times, for OperZaloz, Oper and OperTemp, and GetDate() fills both
       // timestamps, giving 38 values for 38 columns. The object's own audit fields are ignored.
       baza.PolBezW("insert into FKRDekretyRozliczeniaTemp(" + kolumnyRozliczenia + ", OperTemp) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26, @27, @28, @29, @30, @31, @32, @33, GetDate(), @33, GetDate(), @33)", p);
    }

    /// <summary>
    /// Matches on the four key columns only, not on OperTemp, so it removes the row with that key
    /// whatever login it carries.
    /// </summary>
    public static void UsunZTemp(FKRDekretyRozliczenia rozliczenie) {
       baza.PolBezW("delete from FKRDekretyRozliczeniaTemp where OkresORozliczenia=@0 AND RokRozliczenia=@1 AND MiesRozliczenia=@2 AND NrRozliczenia=@3", DajParametryKlucza(rozliczenie.okresORozliczenia, rozliczenie.rokRozliczenia, rozliczenie.miesRozliczenia, rozliczenie.nrRozliczenia));
    }

    /// <summary>Rozliczenia z tabeli tymczasowej operatora oraz pozostawione w niej dłużej niż dobę (po przerwanej edycji).</summary>
    public static DataTable DajWszystkoDlaOperatoraLubStareZTabeliTemp(string login, DataSet ds) {
       // The one-day cutoff comes from the local clock, while DataCzas was written by the server's
       // GetDate(), so the two clocks must agree for the cutoff to be exact. For example, at 10:00
       // rows stamped before 10:00 the previous day qualify for any operator. Unlike DajWszystko,
       // no primary key is set on the loaded table.
       baza.PolDajDS_DA("select " + kolumnyRozliczenia + " from FKRDekretyRozliczeniaTemp where OperTemp=@0 OR DataCzas < @1", "FKRDekretyRozliczeniaTemp", ds,
          login, DbType.AnsiString, login.Length, DateTime.Now.AddDays(-1), DbType.DateTime, 4);
       return ds.Tables["FKRDekretyRozliczeniaTemp"];
    }
    #endregion

    #region I_Metody
    /// <summary>
    /// Returns null for every klucz without touching the database.
    /// </summary>
    public IKlasaDziedzinowa I_PobierzObiekt(string klucz) {
       return null;
    }
    /// <summary>
    /// Returns false for every klucz.
    /// </summary>
    public bool I_SprawdzPoprawnosc(string klucz) {
       return false;
    }
    /// <summary>
    /// Returns an empty string for every klucz.
    /// </summary>
    public string I_PobierzOpis(string klucz) {
       return "";
    }
    /// <summary>
    /// Returns an empty string; the object's key fields are not used.
    /// </summary>
    public string I_DajKlucz() {
       return "";
    }
    #endregion
 }
}
