/*
 * Same shape as MDTDecyzje, but for table MDTDecyzjeW, with one extra column, ZarzDrogi, mapped to
 * zarzDrogi. DajObiekt and DataRow2MDTDecyzjeW read a decision by number. KwotaDecyzjiPoZmianach
 * and TerminPlatnosciPoZmianach derive the amount and term in force. DajStawkeOdsetekDlaDecyzji
 * looks up the interest rate valid on the decision's title date. baza and upr are static and must
 * be set through SetBaza and SetUprawnienia before any query.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;

namespace Infra.Mandaty
{
  /// <summary>
  /// Decyzja (tabela MDTDecyzjeW): pola, odczyt po numerze i kwota oraz termin po zmianach (odwołanie, sąd, raty, tytuł).
  /// </summary>
  [Infra.Formy.InitDb]
  [Infra.Formy.InitUpr]
  public partial class MDTDecyzjeW : IKlasaDziedzinowa
  {
    /// <summary>
    /// Text fields read from the database come back as empty strings for nulls, while nullable
    /// fields keep nulls.
    /// </summary>
    public string nrDec = "";
    public string nrPorz = "";
    public int? dluznik;
    public DateTime? dataWystawienia;
    public DateTime? dataOtrzymania;
    public DateTime? dataWprowadzenia;
    public DateTime? terminPlatnosci;
    public decimal? kwotaDecyzji;
    public string nrPary = "";
    public string nrKonta = "";
    public bool? wskOdsetki;
    public bool? wskGITD;
    public DateTime? dataWplGITD;
    public DateTime? dataRozstGITD;
    public DateTime? dataGITD;
    public DateTime? dataOtrzGITD;
    public string wynikGITD = "";
    public string nrDecGITD = "";
    public decimal? kwotaGITD;
    public bool? wskSad;
    public DateTime? dataSad;
    public DateTime? dataRozstSad;
    public string wynikSad = "";
    public decimal? kwotaSad;
    public string nrPostSad = "";
    public bool? wskWstrzymaj;
    public bool? wskRaty;
    public DateTime? dataWplywuRaty;
    public DateTime? dataRozstRaty;
    public string wynikRaty = "";
    public decimal? kwotaRaty;
    public bool? wskTytul;
    public decimal? kwotaTytul;
    public DateTime? dataTytul;
    public string nrTyt = "";
    public DateTime? dataKoniecOdsetek;
    public DateTime? dataPrzedawnienia;
    public DateTime? dataUmorzenia;
    public DateTime? dataSkutCzyn;
    public string uwagi = "";
    public string uwagiUpom = "";
    public string uwagiGITD = "";
    public string uwagiSad = "";
    public string uwagiUlga = "";
    public string uwagiTytul = "";
    public string oper = "";
    public DateTime? dataCzas;
    /// <summary>
    /// Exists only in this class. It is read from ZarzDrogi and is null when that column is null or
    /// absent from the row.
    /// </summary>
    public int? zarzDrogi;

    /// <summary>
    /// Shared by every instance of this class, and separate from the pair in MDTDecyzje.
    /// </summary>
    private static DostepBd baza;
    private static Uprawnienia upr;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }
    public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

    /// <summary>
    /// The same list as in MDTDecyzje, with ZarzDrogi added at the end; DajObiekt selects exactly
    /// these columns.
    /// </summary>
    private const string KolumnyDecyzji = "NrDec, NrPorz, Dluznik, DataWystawienia, DataOtrzymania, DataWprowadzenia, TerminPlatnosci, KwotaDecyzji, NrPary, NrKonta, WskOdsetki, WskGITD, DataWplGITD, DataRozstGITD, DataGITD, DataOtrzGITD, WynikGITD, NrDecGITD, KwotaGITD, WskSad, DataSad, DataRozstSad, WynikSad, KwotaSad, NrPostSad, WskWstrzymaj, WskRaty, DataWplywuRaty, DataRozstRaty, WynikRaty, KwotaRaty, WskTytul, KwotaTytul, DataTytul, NrTyt, DataKoniecOdsetek, DataPrzedawnienia, DataUmorzenia, DataSkutCzyn, Uwagi, UwagiUpom, UwagiGITD, UwagiSad, UwagiUlga, UwagiTytul, Oper, DataCzas, ZarzDrogi";

    /// <summary>Decyzja o numerze; null, gdy jej nie ma.</summary>
    public static MDTDecyzjeW DajObiekt(string nrDec) {
      // One parameter, @0, carries the number, typed AnsiString with its length as size, or DBNull
      // with size 1 when the number is null.
      DataTable dt = baza.PolDajDT_DA("select " + KolumnyDecyzji + " from MDTDecyzjeW where NrDec=@0",
        (object)nrDec ?? DBNull.Value, DbType.AnsiString, (nrDec == null ? 1 : nrDec.Length));
      // Null when no row matches; with several rows, the first one wins.
      return dt.Rows.Count > 0 ? DataRow2MDTDecyzjeW(dt.Rows[0]) : null; }

    /// <summary>
    /// Builds a new object on each call; later changes to the object do not touch the DataRow.
    /// </summary>
    public static MDTDecyzjeW DataRow2MDTDecyzjeW(DataRow dr) {
      MDTDecyzjeW ob = new MDTDecyzjeW();
      // Columns missing from the row's table are skipped, so objects built from report queries may
      // have only some fields filled.
      if (dr.Table.Columns.Contains("NrDec")) ob.nrDec = dr.IsNull("NrDec") ? "" : dr["NrDec"].ToString();
      if (dr.Table.Columns.Contains("NrPorz")) ob.nrPorz = dr.IsNull("NrPorz") ? "" : dr["NrPorz"].ToString();
      if (dr.Table.Columns.Contains("Dluznik")) ob.dluznik = dr.IsNull("Dluznik") ? (int?)null : Convert.ToInt32(dr["Dluznik"]);
      if (dr.Table.Columns.Contains("DataWystawienia")) ob.dataWystawienia = dr.IsNull("DataWystawienia") ? (DateTime?)null : Convert.ToDateTime(dr["DataWystawienia"]);
      if (dr.Table.Columns.Contains("DataOtrzymania")) ob.dataOtrzymania = dr.IsNull("DataOtrzymania") ? (DateTime?)null : Convert.ToDateTime(dr["DataOtrzymania"]);
      if (dr.Table.Columns.Contains("DataWprowadzenia")) ob.dataWprowadzenia = dr.IsNull("DataWprowadzenia") ? (DateTime?)null : Convert.ToDateTime(dr["DataWprowadzenia"]);
      if (dr.Table.Columns.Contains("TerminPlatnosci")) ob.terminPlatnosci = dr.IsNull("TerminPlatnosci") ? (DateTime?)null : Convert.ToDateTime(dr["TerminPlatnosci"]);
      if (dr.Table.Columns.Contains("KwotaDecyzji")) ob.kwotaDecyzji = dr.IsNull("KwotaDecyzji") ? (decimal?)null : Convert.ToDecimal(dr["KwotaDecyzji"]);
      if (dr.Table.Columns.Contains("NrPary")) ob.nrPary = dr.IsNull("NrPary") ? "" : dr["NrPary"].ToString();
      if (dr.Table.Columns.Contains("NrKonta")) ob.nrKonta = dr.IsNull("NrKonta") ? "" : dr["NrKonta"].ToString();
      // Flags stay null for database nulls, and the derivation methods treat null like false by
      // comparing with true.
      if (dr.Table.Columns.Contains("WskOdsetki")) ob.wskOdsetki = dr.IsNull("WskOdsetki") ? (bool?)null : Convert.ToBoolean(dr["WskOdsetki"]);
      if (dr.Table.Columns.Contains("WskGITD")) ob.wskGITD = dr.IsNull("WskGITD") ? (bool?)null : Convert.ToBoolean(dr["WskGITD"]);
      if (dr.Table.Columns.Contains("DataWplGITD")) ob.dataWplGITD = dr.IsNull("DataWplGITD") ? (DateTime?)null : Convert.ToDateTime(dr["DataWplGITD"]);
      if (dr.Table.Columns.Contains("DataRozstGITD")) ob.dataRozstGITD = dr.IsNull("DataRozstGITD") ? (DateTime?)null : Convert.ToDateTime(dr["DataRozstGITD"]);
      if (dr.Table.Columns.Contains("DataGITD")) ob.dataGITD = dr.IsNull("DataGITD") ? (DateTime?)null : Convert.ToDateTime(dr["DataGITD"]);
      if (dr.Table.Columns.Contains("DataOtrzGITD")) ob.dataOtrzGITD = dr.IsNull("DataOtrzGITD") ? (DateTime?)null : Convert.ToDateTime(dr["DataOtrzGITD"]);
      if (dr.Table.Columns.Contains("WynikGITD")) ob.wynikGITD = dr.IsNull("WynikGITD") ? "" : dr["WynikGITD"].ToString();
      if (dr.Table.Columns.Contains("NrDecGITD")) ob.nrDecGITD = dr.IsNull("NrDecGITD") ? "" : dr["NrDecGITD"].ToString();
      if (dr.Table.Columns.Contains("KwotaGITD")) ob.kwotaGITD = dr.IsNull("KwotaGITD") ? (decimal?)null : Convert.ToDecimal(dr["KwotaGITD"]);
      if (dr.Table.Columns.Contains("WskSad")) ob.wskSad = dr.IsNull("WskSad") ? (bool?)null : Convert.ToBoolean(dr["WskSad"]);
      if (dr.Table.Columns.Contains("DataSad")) ob.dataSad = dr.IsNull("DataSad") ? (DateTime?)null : Convert.ToDateTime(dr["DataSad"]);
      if (dr.Table.Columns.Contains("DataRozstSad")) ob.dataRozstSad = dr.IsNull("DataRozstSad") ? (DateTime?)null : Convert.ToDateTime(dr["DataRozstSad"]);
      if (dr.Table.Columns.Contains("WynikSad")) ob.wynikSad = dr.IsNull("WynikSad") ? "" : dr["WynikSad"].ToString();
      if (dr.Table.Columns.Contains("KwotaSad")) ob.kwotaSad = dr.IsNull("KwotaSad") ? (decimal?)null : Convert.ToDecimal(dr["KwotaSad"]);
      if (dr.Table.Columns.Contains("NrPostSad")) ob.nrPostSad = dr.IsNull("NrPostSad") ? "" : dr["NrPostSad"].ToString();
      if (dr.Table.Columns.Contains("WskWstrzymaj")) ob.wskWstrzymaj = dr.IsNull("WskWstrzymaj") ? (bool?)null : Convert.ToBoolean(dr["WskWstrzymaj"]);
      if (dr.Table.Columns.Contains("WskRaty")) ob.wskRaty = dr.IsNull("WskRaty") ? (bool?)null : Convert.ToBoolean(dr["WskRaty"]);
      if (dr.Table.Columns.Contains("DataWplywuRaty")) ob.dataWplywuRaty = dr.IsNull("DataWplywuRaty") ? (DateTime?)null : Convert.ToDateTime(dr["DataWplywuRaty"]);
      if (dr.Table.Columns.Contains("DataRozstRaty")) ob.dataRozstRaty = dr.IsNull("DataRozstRaty") ? (DateTime?)null : Convert.ToDateTime(dr["DataRozstRaty"]);
      if (dr.Table.Columns.Contains("WynikRaty")) ob.wynikRaty = dr.IsNull("WynikRaty") ? "" : dr["WynikRaty"].ToString();
      if (dr.Table.Columns.Contains("KwotaRaty")) ob.kwotaRaty = dr.IsNull("KwotaRaty") ? (decimal?)null : Convert.ToDecimal(dr["KwotaRaty"]);
      if (dr.Table.Columns.Contains("WskTytul")) ob.wskTytul = dr.IsNull("WskTytul") ? (bool?)null : Convert.ToBoolean(dr["WskTytul"]);
      if (dr.Table.Columns.Contains("KwotaTytul")) ob.kwotaTytul = dr.IsNull("KwotaTytul") ? (decimal?)null : Convert.ToDecimal(dr["KwotaTytul"]);
      if (dr.Table.Columns.Contains("DataTytul")) ob.dataTytul = dr.IsNull("DataTytul") ? (DateTime?)null : Convert.ToDateTime(dr["DataTytul"]);
      if (dr.Table.Columns.Contains("NrTyt")) ob.nrTyt = dr.IsNull("NrTyt") ? "" : dr["NrTyt"].ToString();
      if (dr.Table.Columns.Contains("DataKoniecOdsetek")) ob.dataKoniecOdsetek = dr.IsNull("DataKoniecOdsetek") ? (DateTime?)null : Convert.ToDateTime(dr["DataKoniecOdsetek"]);
      if (dr.Table.Columns.Contains("DataPrzedawnienia")) ob.dataPrzedawnienia = dr.IsNull("DataPrzedawnienia") ? (DateTime?)null : Convert.ToDateTime(dr["DataPrzedawnienia"]);
      if (dr.Table.Columns.Contains("DataUmorzenia")) ob.dataUmorzenia = dr.IsNull("DataUmorzenia") ? (DateTime?)null : Convert.ToDateTime(dr["DataUmorzenia"]);
      if (dr.Table.Columns.Contains("DataSkutCzyn")) ob.dataSkutCzyn = dr.IsNull("DataSkutCzyn") ? (DateTime?)null : Convert.ToDateTime(dr["DataSkutCzyn"]);
      if (dr.Table.Columns.Contains("Uwagi")) ob.uwagi = dr.IsNull("Uwagi") ? "" : dr["Uwagi"].ToString();
      if (dr.Table.Columns.Contains("UwagiUpom")) ob.uwagiUpom = dr.IsNull("UwagiUpom") ? "" : dr["UwagiUpom"].ToString();
      if (dr.Table.Columns.Contains("UwagiGITD")) ob.uwagiGITD = dr.IsNull("UwagiGITD") ? "" : dr["UwagiGITD"].ToString();
      if (dr.Table.Columns.Contains("UwagiSad")) ob.uwagiSad = dr.IsNull("UwagiSad") ? "" : dr["UwagiSad"].ToString();
      if (dr.Table.Columns.Contains("UwagiUlga")) ob.uwagiUlga = dr.IsNull("UwagiUlga") ? "" : dr["UwagiUlga"].ToString();
      if (dr.Table.Columns.Contains("UwagiTytul")) ob.uwagiTytul = dr.IsNull("UwagiTytul") ? "" : dr["UwagiTytul"].ToString();
      if (dr.Table.Columns.Contains("Oper")) ob.oper = dr.IsNull("Oper") ? "" : dr["Oper"].ToString();
      // ZarzDrogi is read before DataCzas here, but these assignments are independent, so their
      // order does not change the result.
      if (dr.Table.Columns.Contains("ZarzDrogi")) ob.zarzDrogi = dr.IsNull("ZarzDrogi") ? (int?)null : Convert.ToInt32(dr["ZarzDrogi"]);
      if (dr.Table.Columns.Contains("DataCzas")) ob.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : Convert.ToDateTime(dr["DataCzas"]);
      return ob; }

    /// <summary>
    /// Kwota decyzji po zmianach: kwota tytułu wykonawczego, rozłożona na raty, z wyroku sądu albo z rozstrzygnięcia
    /// odwołania (ta z nich, która zapadła ostatnia i ma kwotę), inaczej kwota decyzji.
    /// </summary>
    public decimal KwotaDecyzjiPoZmianach() {
      // The checks run in a fixed order, title first and appeal last, and the first stage with its
      // flag set and an amount wins. Example: wskTytul true with kwotaTytul 800 gives 800 even if
      // kwotaSad is 600. wskTytul true with kwotaTytul null falls through to the next stage.
      if (wskTytul == true && kwotaTytul.HasValue) return kwotaTytul.Value;
      if (wskRaty == true && kwotaRaty.HasValue) return kwotaRaty.Value;
      if (wskSad == true && kwotaSad.HasValue) return kwotaSad.Value;
      if (wskGITD == true && kwotaGITD.HasValue) return kwotaGITD.Value;
      // With no applicable stage and no decision amount, the result is 0, never null.
      return kwotaDecyzji ?? 0m; }

    /// <summary>
    /// Termin płatności po zmianach znanych na dzień (bez dnia: wszystkich): termin z wyroku sądu, z rozstrzygnięcia
    /// odwołania albo termin decyzji; null, gdy żadnego nie ma.
    /// </summary>
    public DateTime? TerminPlatnosciPoZmianach(DateTime? naDzien = null) {
      // A stage counts when its flag is true, its term is set and, if naDzien is given, its ruling
      // date is missing or not after naDzien. Example: a court term is set but dataRozstSad is
      // later than naDzien, so the court is skipped, then the appeal term is tried, then
      // terminPlatnosci.
      if (wskSad == true && dataSad.HasValue && (naDzien == null || dataRozstSad == null || dataRozstSad <= naDzien)) return dataSad;
      if (wskGITD == true && dataGITD.HasValue && (naDzien == null || dataRozstGITD == null || dataRozstGITD <= naDzien)) return dataGITD;
      return terminPlatnosci; }

    /// <summary>
    /// Stawka odsetek (rodzaju z parametru '100Odsetki') obowiązująca w dniu tytułu decyzji; 0, gdy jej nie ma.
    /// </summary>
    public static decimal DajStawkeOdsetekDlaDecyzji(string nrDec) {
      // Any failure, including a null nrDec or a database error, is caught and yields 0.
      try {
        // Joins the decision with the rate table and keeps the newest rate whose DataOd is on or
        // before the decision's DataTytul. Only rates of the kind stored under SyParam
        // '100Odsetki' in MDTParGlob qualify. A null DataTytul makes the comparison unknown, so no
        // rate matches.
        DataTable dt = baza.PolDajDT_DA("select top(1) o.Stawka from XSlOdsetek o, MDTDecyzjeW d where d.NrDec=@0 and o.DataOd<=d.DataTytul " +
          "and o.RodzajStawek=(select TekstParam from MDTParGlob where SyParam='100Odsetki') order by o.DataOd desc", nrDec, DbType.AnsiString, nrDec.Length);
        // No matching rate, or a null Stawka, gives 0.
        return dt.Rows.Count == 0 || dt.Rows[0].IsNull(0) ? 0m : Convert.ToDecimal(dt.Rows[0][0]);
      }
      catch {
        return 0m;
      } }

    public static bool CzyIstnieje(string nrDec) {
      // A count query; the decision exists when at least one row has the number.
      return baza.PolDajInt("select count(*) from MDTDecyzjeW where NrDec=@0", (object)nrDec ?? DBNull.Value, DbType.AnsiString, (nrDec == null ? 1 : nrDec.Length)) > 0; }

    /// <summary>
    /// For IKlasaDziedzinowa the key is nrDec. Validation and object lookup each read the row, and
    /// the description is just the key.
    /// </summary>
    public IKlasaDziedzinowa I_PobierzObiekt(string klucz) { return DajObiekt(klucz); }
    public bool I_SprawdzPoprawnosc(string klucz) { return DajObiekt(klucz) != null; }
    public string I_PobierzOpis(string klucz) { return klucz; }
    public string I_DajKlucz() { return nrDec; }
  }
}
