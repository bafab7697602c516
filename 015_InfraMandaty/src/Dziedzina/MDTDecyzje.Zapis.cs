/*
 * Writes MDTDecyzje rows. KolumnyZapisu takes the read column list minus Oper and DataCzas.
 * Wartosci turns each column into a value, DbType and size triple by reading the field of the same
 * name through reflection, and appends upr.Login as a final triple. Dopisz and Modyfikuj build
 * insert and update statements whose @n placeholders follow the same order, and they let the
 * server set DataCzas with GetDate().
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using Infra.Bazy;

namespace Infra.Mandaty
{
  public partial class MDTDecyzje
  {
    /// <summary>
    /// Used by DataRow2MDTDecyzje, which fills the fields one by one.
    /// </summary>
    public MDTDecyzje() { }

    /// <summary>
    /// The parameter order differs from the column list: for example, dataWprowadzenia comes before
    /// dataOtrzymania and dataRozstSad before dataSad. Positional callers must follow this
    /// signature.
    /// </summary>
    public MDTDecyzje(int? dluznik, string nrDec, string nrPorz, DateTime? dataWystawienia, DateTime? dataWprowadzenia, DateTime? dataOtrzymania,
      DateTime? terminPlatnosci, decimal? kwotaDecyzji, string nrPary, string nrKonta, bool? wskGITD, DateTime? dataWplGITD, DateTime? dataRozstGITD,
      DateTime? dataGITD, DateTime? dataOtrzGITD, string wynikGITD, string nrDecGITD, decimal? kwotaGITD, bool? wskSad, DateTime? dataRozstSad,
      DateTime? dataSad, string wynikSad, decimal? kwotaSad, bool? wskWstrzymaj, bool? wskRaty, DateTime? dataWplywuRaty, DateTime? dataRozstRaty,
      string wynikRaty, decimal? kwotaRaty, bool? wskTytul, decimal? kwotaTytul, DateTime? dataTytul, string nrTyt, string uwagi, bool? wskOdsetki,
      DateTime? dataUmorzenia, DateTime? dataSkutCzyn, DateTime? dataKoniecOdsetek, string nrPostSad, string uwagiUpom, string uwagiGITD,
      string uwagiSad, string uwagiUlga, string uwagiTytul, DateTime? dataPrzedawnienia, string oper, DateTime? dataCzas)
    {
      this.dluznik = dluznik; this.nrDec = nrDec; this.nrPorz = nrPorz; this.dataWystawienia = dataWystawienia; this.dataWprowadzenia = dataWprowadzenia;
      this.dataOtrzymania = dataOtrzymania; this.terminPlatnosci = terminPlatnosci; this.kwotaDecyzji = kwotaDecyzji; this.nrPary = nrPary; this.nrKonta = nrKonta;
      this.wskGITD = wskGITD; this.dataWplGITD = dataWplGITD; this.dataRozstGITD = dataRozstGITD; this.dataGITD = dataGITD; this.dataOtrzGITD = dataOtrzGITD;
      this.wynikGITD = wynikGITD; this.nrDecGITD = nrDecGITD; this.kwotaGITD = kwotaGITD; this.wskSad = wskSad; this.dataRozstSad = dataRozstSad;
      this.dataSad = dataSad; this.wynikSad = wynikSad; this.kwotaSad = kwotaSad; this.wskWstrzymaj = wskWstrzymaj; this.wskRaty = wskRaty;
      this.dataWplywuRaty = dataWplywuRaty; this.dataRozstRaty = dataRozstRaty; this.wynikRaty = wynikRaty; this.kwotaRaty = kwotaRaty; this.wskTytul = wskTytul;
      this.kwotaTytul = kwotaTytul; this.dataTytul = dataTytul; this.nrTyt = nrTyt; this.uwagi = uwagi; this.wskOdsetki = wskOdsetki;
      this.dataUmorzenia = dataUmorzenia; this.dataSkutCzyn = dataSkutCzyn; this.dataKoniecOdsetek = dataKoniecOdsetek; this.nrPostSad = nrPostSad;
      this.uwagiUpom = uwagiUpom; this.uwagiGITD = uwagiGITD; this.uwagiSad = uwagiSad; this.uwagiUlga = uwagiUlga; this.uwagiTytul = uwagiTytul;
      this.dataPrzedawnienia = dataPrzedawnienia; this.oper = oper; this.dataCzas = dataCzas;
    }

    public static bool CzyIstnieje(string nrDec) {
      // Counts rows instead of loading them; the result is true for one or more matches.
      return baza.PolDajInt("select count(*) from MDTDecyzje where NrDec=@0", (object)nrDec ?? DBNull.Value, DbType.AnsiString, (nrDec == null ? 1 : nrDec.Length)) > 0; }

    /// <summary>Kolumny zapisywane (bez Oper i DataCzas, które daje zalogowany operator i zegar serwera) i ich wartości @0, @1, …</summary>
    private string[] KolumnyZapisu() { return KolumnyDecyzji.Split(',').Select(k => k.Trim()).Where(k => k != "Oper" && k != "DataCzas").ToArray(); }

    private object[] Wartosci(string[] kolumny) {
      object[] p = new object[(kolumny.Length + 1) * 3];
      for (int i = 0; i < kolumny.Length; i++) {
        // NrDec becomes nrDec. A column without a matching public field leaves f null, and the
        // next line throws.
        FieldInfo f = GetType().GetField(char.ToLower(kolumny[i][0]) + kolumny[i].Substring(1));
        object w = f.GetValue(this) ?? DBNull.Value;
        // Decimals are wrapped in Paczka with 10 and 2, and null fields become DBNull.
        p[i * 3] = w is decimal ? new Paczka(w, 10, 2) : w;
        // Types not listed, here the DateTime? fields, fall through to DbType.DateTime.
        p[i * 3 + 1] = f.FieldType == typeof(string) ? DbType.AnsiString : f.FieldType == typeof(int?) ? DbType.Int32 : f.FieldType == typeof(bool?) ? DbType.Boolean
          : f.FieldType == typeof(decimal?) ? DbType.Decimal : DbType.DateTime;
        p[i * 3 + 2] = 0;
      }
      p[kolumny.Length * 3] = upr.Login; p[kolumny.Length * 3 + 1] = DbType.AnsiString; p[kolumny.Length * 3 + 2] = upr.Login.Length;
      return p; }

    /// <summary>Dopisuje decyzję; z pobierzNrKol numer porządkowy to kolejny numer w roku wystawienia.</summary>
    public bool Dopisz(bool pobierzNrKol) {
      // The number is replaced only when this is requested and the issue date is set. For example,
      // if DajMaxNumerPorz returns 41 for that year, nrPorz becomes 42.
      if (pobierzNrKol && dataWystawienia.HasValue)
        nrPorz = (DajMaxNumerPorz(dataWystawienia.Value.Year) + 1).ToString();
      string[] k = KolumnyZapisu();
      baza.PolBezW("insert into MDTDecyzje (" + string.Join(", ", k) + ", Oper, DataCzas) values (" + string.Join(", ", k.Select((x, i) => "@" + i)) + ", @" + k.Length + ", GetDate())", Wartosci(k));
      return true; }

    /// <summary>Zapisuje decyzję w miejsce decyzji o numerze staryNrDec (numer może się zmienić).</summary>
    public bool Modyfikuj(string staryNrDec) {
      string[] k = KolumnyZapisu();
      object[] p = Wartosci(k);
      // Three more slots hold the old number, which becomes @46 in the where clause, so the row is
      // found even if nrDec itself was changed.
      Array.Resize(ref p, p.Length + 3);
      p[p.Length - 3] = staryNrDec; p[p.Length - 2] = DbType.AnsiString; p[p.Length - 1] = staryNrDec.Length;
      baza.PolBezW("update MDTDecyzje set " + string.Join(", ", k.Select((x, i) => x + "=@" + i)) + ", Oper=@" + k.Length + ", DataCzas=GetDate() where NrDec=@" + (k.Length + 1), p);
      return true; }
  }
}
