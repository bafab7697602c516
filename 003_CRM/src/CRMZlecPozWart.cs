/*
 * Maps rows of CRMZlecPozWart, keyed by NrZlec, Lp and KodPar, to objects and back. Static readers
 * query through the shared DostepBd and build objects with DataRow2CRMZlecPozWart. Instance
 * methods insert, update or delete by the three-part key. The static baza and upr must be set
 * through SetBaza and SetUprawnienia before any call that touches the database. Further readers
 * join CRMProduktyPar to add parameter names and presentation order.
 * DajDoFakturyWartosciWprowadzone turns an order line's invoice values into one text string in the
 * order header's language.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Infra;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;


namespace CRM
{
[InitUpr()]
[InitDb()]
public class CRMZlecPozWart: IKlasaDziedzinowa
{
  public string nrZlec;
  public int? lp;
  public string kodPar;
  public string kodGrupyProduktow;
  public string kodProduktu;
  public string KodWgSlow;
  public string wartosc;
  public string oper;
  public DateTime? dataCzas;

  /// <summary>
  /// Shared by every instance and null until SetBaza runs.
  /// </summary>
  static DostepBd baza;
  static Uprawnienia upr;
  public static void SetBaza(DostepBd baza1) { baza = baza1; }
  public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

  public CRMZlecPozWart(string nrZlec, int? lp, string kodPar, string kodGrupyProduktow, string kodProduktu, string kodWgSlow, string wartosc, string oper, DateTime? dataCzas)
  {
    this.nrZlec = nrZlec;
    this.lp = lp;
    this.kodPar = kodPar;
    this.kodGrupyProduktow = kodGrupyProduktow;
    this.kodProduktu = kodProduktu;
    KodWgSlow = kodWgSlow;
    this.wartosc = wartosc;
    this.oper = oper;
    this.dataCzas = dataCzas;
  }

  public CRMZlecPozWart()
  {
  }

  public static DataSet DajWszystko(DataSet ds)
  {
    baza.PolDajDS_DA("select nrZlec, lp, kodPar, kodGrupyProduktow, kodProduktu, KodWgSlow, wartosc, oper, dataCzas from CRMZlecPozWart", "CRMZlecPozWart", ds);
    // The primary key spans NrZlec, Lp and KodPar, the same three columns the WHERE clauses of
    // DajObiekt, Modyfikuj and Usun match on.
    ds.Tables["CRMZlecPozWart"].PrimaryKey = new DataColumn[] {ds.Tables["CRMZlecPozWart"].Columns["NrZlec"], ds.Tables["CRMZlecPozWart"].Columns["Lp"], ds.Tables["CRMZlecPozWart"].Columns["KodPar"]};
    return ds;
  }

  public static CRMZlecPozWart DajObiekt(string nrZlec, int? lp, string kodPar)
  {
    // lp is sent as Int16 with size 2, or as DBNull with size 1 when it has no value; string keys
    // use their length as size, or 1 when null. Only the first row found is mapped, and null is
    // returned if none match.
    DataTable dt = baza.PolDajDT_DA("select nrZlec, lp, kodPar, kodGrupyProduktow, kodProduktu, KodWgSlow, wartosc, oper, dataCzas from CRMZlecPozWart where NrZlec=@0 AND Lp=@1 AND KodPar=@2", (Object) nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length, !lp.HasValue ? (Object) DBNull.Value : lp, DbType.Int16, !lp.HasValue ? 1 : 2, (Object) kodPar ?? DBNull.Value, DbType.AnsiString, kodPar == null ? 1 : kodPar.Length);
    CRMZlecPozWart ret = null;
    if (dt.Rows.Count > 0)
      ret = DataRow2CRMZlecPozWart(dt.Rows[0]);
    return ret;
  }

  public static bool CzyIstnieje(string nrZlec, int? lp, string kodPar)
  {
      // True when at least one row carries the given three-part key.
      return baza.PolDajInt("select count(*) from CRMZlecPozWart where NrZlec=@0 AND Lp=@1 AND KodPar=@2", (Object) nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length, !lp.HasValue ? (Object) DBNull.Value : lp, DbType.Int16, !lp.HasValue ? 1 : 2, (Object) kodPar ?? DBNull.Value, DbType.AnsiString, kodPar == null ? 1 : kodPar.Length) > 0;
  }

  public bool Dopisz()
  {
      // Each null field is sent as DBNull. Oper is upr.Login and DataCzas is the server's
      // GetDate(), so the object's oper and dataCzas are not written. Always returns true.
      baza.PolBezW("insert into CRMZlecPozWart(NrZlec, Lp, KodPar, KodGrupyProduktow, KodProduktu, KodWgSlow, Wartosc, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, GetDate())", (Object) nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length, !lp.HasValue ? (Object) DBNull.Value : lp, DbType.Int16, !lp.HasValue ? 1 : 2, (Object) kodPar ?? DBNull.Value, DbType.AnsiString, kodPar == null ? 1 : kodPar.Length, (Object) kodGrupyProduktow ?? DBNull.Value, DbType.AnsiString, kodGrupyProduktow == null ? 1 : kodGrupyProduktow.Length, (Object) kodProduktu ?? DBNull.Value, DbType.AnsiString, kodProduktu == null ? 1 : kodProduktu.Length, (Object) KodWgSlow ?? DBNull.Value, DbType.AnsiString, KodWgSlow == null ? 1 : KodWgSlow.Length, (Object) wartosc ?? DBNull.Value, DbType.AnsiString, wartosc == null ? 1 : wartosc.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
    return true;
  }

  public bool Modyfikuj()
  {
      // Parameters @8 to @10 repeat @0 to @2, so the row is matched by the object's current key
      // and the key columns are written back with their own values.
      baza.PolBezW("update CRMZlecPozWart set NrZlec=@0, Lp=@1, KodPar=@2, KodGrupyProduktow=@3, KodProduktu=@4, KodWgSlow=@5, Wartosc=@6, Oper=@7, DataCzas=GetDate() where NrZlec=@8 and Lp=@9 and KodPar=@10", (Object) nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length, !lp.HasValue ? (Object) DBNull.Value : lp, DbType.Int16, !lp.HasValue ? 1 : 2, (Object) kodPar ?? DBNull.Value, DbType.AnsiString, kodPar == null ? 1 : kodPar.Length, (Object) kodGrupyProduktow ?? DBNull.Value, DbType.AnsiString, kodGrupyProduktow == null ? 1 : kodGrupyProduktow.Length, (Object) kodProduktu ?? DBNull.Value, DbType.AnsiString, kodProduktu == null ? 1 : kodProduktu.Length, (Object) KodWgSlow ?? DBNull.Value, DbType.AnsiString, KodWgSlow == null ? 1 : KodWgSlow.Length, (Object) wartosc ?? DBNull.Value, DbType.AnsiString, wartosc == null ? 1 : wartosc.Length, upr.Login, DbType.AnsiString, upr.Login.Length, (Object) nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length, !lp.HasValue ? (Object) DBNull.Value : lp, DbType.Int16, !lp.HasValue ? 1 : 2, (Object) kodPar ?? DBNull.Value, DbType.AnsiString, kodPar == null ? 1 : kodPar.Length);
    return true;
  }

  public bool Usun()
  {
    baza.OtworzPolaczenie();
    // This method commits or rolls back and closes the connection only when OtworzTransakcje
    // returns true.
    bool trans = baza.OtworzTransakcje();
    oper = upr.Login;
    dataCzas = DateTime.Now;
    try
    {
    // The update before the delete stamps Oper and DataCzas with the deleting login and server
    // time inside the same transaction. An exception rolls back when trans is true and is
    // rethrown.
    this.Modyfikuj();
      baza.PolBezW("delete from CRMZlecPozWart where NrZlec=@0 and Lp=@1 and KodPar=@2 ", (Object) nrZlec ?? DBNull.Value, DbType.AnsiString, nrZlec == null ? 1 : nrZlec.Length, !lp.HasValue ? (Object) DBNull.Value : lp, DbType.Int16, !lp.HasValue ? 1 : 2, (Object) kodPar ?? DBNull.Value, DbType.AnsiString, kodPar == null ? 1 : kodPar.Length);

    if (trans)
      {
        baza.ZamknijTransakcje(true);
        baza.ZamknijPolaczenie();
      }
    }
    catch (Exception exc)
    {
    if (trans)
      {
        baza.ZamknijTransakcje(false);
        baza.ZamknijPolaczenie();
      }
      throw exc;
    }
    return true;
  }

  public static CRMZlecPozWart DataRow2CRMZlecPozWart(DataRow dr)
  {
    try {
      CRMZlecPozWart obj = new CRMZlecPozWart();
      try {obj.nrZlec = dr.IsNull("NrZlec")?null:dr["NrZlec"].ToString();} catch {}
      // Lp is parsed from its text form; like every field here it sits in its own try, so a failed
      // read leaves only that field null.
      try {obj.lp = dr.IsNull("Lp")?null:(int?) int.Parse(dr["Lp"].ToString());} catch {}
      try {obj.kodPar = dr.IsNull("KodPar")?null:dr["KodPar"].ToString();} catch {}
      try {obj.kodGrupyProduktow = dr.IsNull("KodGrupyProduktow")?null:dr["KodGrupyProduktow"].ToString();} catch {}
      try {obj.kodProduktu = dr.IsNull("KodProduktu")?null:dr["KodProduktu"].ToString();} catch {}
      try {obj.KodWgSlow = dr.IsNull("KodWgSlow")?null:dr["KodWgSlow"].ToString();} catch {}
      try {obj.wartosc = dr.IsNull("Wartosc")?null:dr["Wartosc"].ToString();} catch {}
      try {obj.oper = dr.IsNull("Oper")?null:dr["Oper"].ToString();} catch {}
      try {obj.dataCzas = dr.IsNull("DataCzas")?null:(DateTime?) DateTime.Parse(dr["DataCzas"].ToString());} catch {}
      return obj;
    }
    catch
    {
      return null;
    }
  }

  public static int SzukajPozWDT(CRMZlecPozWart x, DataTable dt)
  {
    if (x != null)
    {
      int i;
      // A row matches only when all three key columns equal x's values as text. For example, x
      // with NrZlec Z1, Lp 2 and KodPar P matches a row holding Z1, 2, P and returns its index; -1
      // otherwise.
      for (i=0; i<dt.Rows.Count && (dt.Rows[i]["NrZlec"].ToString() != x.nrZlec.ToString() || dt.Rows[i]["Lp"].ToString() != x.lp.ToString() || dt.Rows[i]["KodPar"].ToString() != x.kodPar.ToString()); i++);
      return ((i != dt.Rows.Count) ? i : -1);
    }
    return -1;
  }

  public static CRMZlecPozWart SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
  {
    try
    {
      int i;
      // Maps the first row whose named column, as text, equals wartKolumny; an exception such as
      // an unknown column name yields null.
      for (i = 0; i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny; i++) ;
      return (i == dt.Rows.Count) ? null : DataRow2CRMZlecPozWart(dt.Rows[i]);
    }
    catch { return null; }
  }
  /// <summary>
  /// These interface members return fixed null, false or empty-string values.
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

  public static DataSet DajWszystkoNazwaPar(DataSet ds, string pNrZlec)
  {
    // The left join keeps positions with no matching CRMProduktyPar row and gives them ParNazwa
    // ''. Rows arrive in LpPrezentacji order and fill the CRMZlecPozWart table of ds.
    baza.PolDajDS_DA("select pozWart.*, coalesce(prodPar.Nazwa,'') ParNazwa from CRMZlecPozWart pozWart left outer join CRMProduktyPar as prodPar on pozWart.KodGrupyProduktow=prodPar.KodGrupy and pozWart.KodProduktu=prodPar.KOdProduktu and pozWart.KodPar=prodPar.Kod where NrZlec=@0 order by prodPar.LpPrezentacji", "CRMZlecPozWart", ds, pNrZlec, DbType.AnsiString, pNrZlec.Length);
    ds.Tables["CRMZlecPozWart"].PrimaryKey = new DataColumn[] { ds.Tables["CRMZlecPozWart"].Columns["NrZlec"], ds.Tables["CRMZlecPozWart"].Columns["Lp"], ds.Tables["CRMZlecPozWart"].Columns["KodPar"] };
    return ds;
  }

  public static DataSet DajWszystkoLpNazwaPar(DataSet ds, string pNrZlec, int pLp)
  {
    // Same query as DajWszystkoNazwaPar, narrowed to one order line by Lp.
    baza.PolDajDS_DA("select pozWart.*, coalesce(prodPar.Nazwa,'') ParNazwa from CRMZlecPozWart pozWart left outer join CRMProduktyPar as prodPar on pozWart.KodGrupyProduktow=prodPar.KodGrupy and pozWart.KodProduktu=prodPar.KOdProduktu and pozWart.KodPar=prodPar.Kod where NrZlec=@0 and Lp=@1 order by prodPar.LpPrezentacji", "CRMZlecPozWart", ds, pNrZlec, DbType.AnsiString, pNrZlec.Length, pLp, DbType.Int16, 16);
    ds.Tables["CRMZlecPozWart"].PrimaryKey = new DataColumn[] { ds.Tables["CRMZlecPozWart"].Columns["NrZlec"], ds.Tables["CRMZlecPozWart"].Columns["Lp"], ds.Tables["CRMZlecPozWart"].Columns["KodPar"] };
    return ds;
  }

  public static string DajDoFakturyWartosciWprowadzone(string pNrZlecenia, int pLp)
  {
    // Reads only parameters of type W or S for the given order and line, in presentation order.
    DataTable dt = baza.PolDajDT_DA("select *  from CRMZlecPozWart pozWart left outer join CRMProduktyPar prodPar on prodPar.KodGrupy=pozWart.KodGrupyProduktow and prodPar.KodProduktu=pozWart.KodProduktu and prodPar.Kod=pozWart.KodPar where pozWart.NrZlec=@0 and (prodPar.Typ='W' or prodPar.Typ='S') and pozWart.Lp=@1 order by LpPrezentacji", pNrZlecenia, DbType.String, pNrZlecenia.Length, pLp, DbType.Int16, 16);
    string ret = "";
    // The order header supplies the language code syJezyka used below.
    CRMZlecNag nag = CRMZlecNag.DajObiekt(pNrZlecenia);
    foreach (DataRow dr in dt.Rows)
    {
      // Rows whose DoFaktury is false are skipped.
      if (bool.Parse(dr["DoFaktury"].ToString()))
      {
        string nzw = dr["Nazwa"].ToString();
        // For any language other than PL, a name from CRMProduktyParJez for the same group,
        // product, parameter and language replaces the default name, unless it is null, empty or
        // whitespace.
        if (nag.syJezyka != "PL") {
          string Nazwa = baza.PolDajStr("select Nazwa from CRMProduktyParJez where KodGrupy=@0 and KodProduktu=@1 and Kod=@2 and Jezyk=@3",
            dr["KodGrupy"].ToString(), DbType.String,  dr["KodGrupy"].ToString().Length,
            dr["KodProduktu"].ToString(), DbType.String, dr["KodProduktu"].ToString().Length,
            dr["Kod"].ToString(), DbType.String, dr["Kod"].ToString().Length,
            nag.syJezyka, DbType.String,  nag.syJezyka.Length);
          if (!string.IsNullOrWhiteSpace(Nazwa))
            nzw = Nazwa;
        }
        // Each kept row appends name=value; so two rows give, for example, Width=120;Colour=white;
        // with a trailing semicolon, and no rows give an empty string.
        ret += nzw + "=" + dr["Wartosc"].ToString() + ";";
      }
    }
    return ret;
  }
}
}
