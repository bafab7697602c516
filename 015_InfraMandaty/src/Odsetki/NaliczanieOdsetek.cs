using System;
using System.Collections.Generic;
using System.Data;
using Infra.Bazy;

namespace Infra.Mandaty
{
  /// <summary>
  /// Naliczanie odsetek od należności decyzji: stawki rodzaju z parametru '100Odsetki' (słownik XSlOdsetek),
  /// odsetki za każdy dzień zwłoki od dnia po terminie płatności (przesuniętym na dzień roboczy) do dnia zapłaty
  /// albo dnia naliczenia, rok 365 dni.
  /// </summary>
  [Infra.Formy.InitDb]
  public class NaliczanieOdsetek
  {
    /// <summary>Odsetek nie pobiera się, gdy ich kwota nie przekracza progu (trzykrotność opłaty za list polecony).</summary>
    public const decimal ProgOdsetek = 8.70m;

    private static DostepBd baza;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }

    /// <summary>Termin przypadający w sobotę, niedzielę lub święto przesuwa się na najbliższy dzień roboczy.</summary>
    public static DateTime DzienRoboczy(DateTime termin) {
      DateTime d = termin.Date;
      while (d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday || CzySwieto(d))
        d = d.AddDays(1);
      return d; }

    /// <summary>Święta ustawowo wolne od pracy w Polsce.</summary>
    public static bool CzySwieto(DateTime d) {
      int[,] stale = { { 1, 1 }, { 1, 6 }, { 5, 1 }, { 5, 3 }, { 8, 15 }, { 11, 1 }, { 11, 11 }, { 12, 25 }, { 12, 26 } };
      for (int i = 0; i < stale.GetLength(0); i++)
        if (d.Month == stale[i, 0] && d.Day == stale[i, 1])
          return true;
      if (d.Year >= 2025 && d.Month == 12 && d.Day == 24)
        return true;
      DateTime wielkanoc = Wielkanoc(d.Year);
      return d == wielkanoc.AddDays(1) || d == wielkanoc.AddDays(49) || d == wielkanoc.AddDays(60); }

    private static DateTime Wielkanoc(int rok) {
      int a = rok % 19, b = rok / 100, c = rok % 100, d = b / 4, e = b % 4, f = (b + 8) / 25, g = (b - f + 1) / 3;
      int h = (19 * a + b - d - g + 15) % 30, i = c / 4, k = c % 4, l = (32 + 2 * e + 2 * i - h - k) % 7, m = (a + 11 * h + 22 * l) / 451;
      int miesiac = (h + l - 7 * m + 114) / 31, dzien = (h + l - 7 * m + 114) % 31 + 1;
      return new DateTime(rok, miesiac, dzien); }

    /// <summary>Rodzaj stawek odsetek z parametru '100Odsetki' (pierwsza litera; domyślnie P - podatkowe).</summary>
    public static char RodzajStawek() {
      MDTParGlob p = MDTParGlob.DajObiekt("100Odsetki");
      return p == null || string.IsNullOrEmpty(p.tekstParam) ? 'P' : p.tekstParam[0]; }

    /// <summary>
    /// Odsetki od kwoty za dni od dnia po dacie od do daty do włącznie, wg stawek obowiązujących w kolejnych dniach,
    /// zaokrąglone do groszy.
    /// </summary>
    public static decimal Odsetki(decimal kwota, DateTime od, DateTime doDnia, char rodzaj) {
      if (kwota <= 0 || doDnia.Date <= od.Date)
        return 0m;
      DataTable stawki = baza.PolDajDT_DA("select DataOd, Stawka from XSlOdsetek where RodzajStawek=@0 and DataOd<=@1 order by DataOd",
        rodzaj.ToString(), DbType.AnsiString, 1, doDnia.Date, DbType.DateTime, 4);
      decimal suma = 0m;
      for (int i = 0; i < stawki.Rows.Count; i++) {
        DateTime poczatek = Convert.ToDateTime(stawki.Rows[i]["DataOd"]).Date.AddDays(-1);
        DateTime koniec = i + 1 < stawki.Rows.Count ? Convert.ToDateTime(stawki.Rows[i + 1]["DataOd"]).Date.AddDays(-1) : doDnia.Date;
        if (poczatek < od.Date) poczatek = od.Date;
        if (koniec > doDnia.Date) koniec = doDnia.Date;
        int dni = (koniec - poczatek).Days;
        if (dni > 0 && !stawki.Rows[i].IsNull("Stawka"))
          suma += kwota * Convert.ToDecimal(stawki.Rows[i]["Stawka"]) / 100m * dni / 365m;
      }
      return Math.Round(suma, 2, MidpointRounding.AwayFromZero); }

    /// <summary>
    /// Odsetki należności decyzji na dzień: każda część (rata albo cała kwota po zmianach) od dnia po swoim terminie;
    /// wpłaty (rodzaje G i R, w kolejności dat) spłacają części po kolei. Od spłaconych po terminie - do dnia wpłaty,
    /// gdy naliczajOdZaplaconych; od niespłaconych - do dnia naliczenia (nie dalej niż data końca odsetek decyzji).
    /// </summary>
    public static decimal Nalicz(List<KeyValuePair<DateTime, decimal>> czesci, DataTable wplaty, DateTime? dataKoniecOdsetek,
      bool naliczajOdZaplaconych, DateTime? naDzien, DateTime? dataOd, bool niePrzesuwaj, bool pominProg, decimal zaplaconeOdsetki) {
      DateTime doDnia = (naDzien ?? DateTime.Today).Date;
      if (dataKoniecOdsetek.HasValue && dataKoniecOdsetek.Value.Date < doDnia)
        doDnia = dataKoniecOdsetek.Value.Date;
      char rodzaj = RodzajStawek();
      decimal odsetki = 0m;
      int w = 0;
      decimal zWplaty = wplaty.Rows.Count > 0 ? Convert.ToDecimal(wplaty.Rows[0]["Kwota"]) : 0m;
      foreach (KeyValuePair<DateTime, decimal> czesc in czesci) {
        DateTime start = niePrzesuwaj ? czesc.Key.Date : DzienRoboczy(czesc.Key);
        if (dataOd.HasValue && dataOd.Value.Date > start)
          start = dataOd.Value.Date;
        decimal pozostalo = czesc.Value;
        while (pozostalo > 0 && w < wplaty.Rows.Count) {
          DateTime dataWplaty = Convert.ToDateTime(wplaty.Rows[w]["Data"]).Date;
          if (dataWplaty > doDnia)
            break;
          decimal splata = Math.Min(pozostalo, zWplaty);
          if (naliczajOdZaplaconych)
            odsetki += Odsetki(splata, start, dataWplaty, rodzaj);
          pozostalo -= splata;
          zWplaty -= splata;
          if (zWplaty <= 0 && ++w < wplaty.Rows.Count)
            zWplaty = Convert.ToDecimal(wplaty.Rows[w]["Kwota"]);
        }
        odsetki += Odsetki(pozostalo, start, doDnia, rodzaj);
      }
      odsetki -= zaplaconeOdsetki;
      if (odsetki < 0)
        odsetki = 0m;
      if (!pominProg && odsetki <= ProgOdsetek)
        odsetki = 0m;
      return odsetki; }

    /// <summary>
    /// Odsetki od kwoty za czas między dwiema datami (od wcześniejszej - przesuniętej na dzień roboczy, gdy nie
    /// niePrzesuwaj - do późniejszej), pomniejszone o odsetki już naliczone; poniżej progu nie pobiera się ich, chyba że
    /// pominProg. Rodzaj "N": naliczanie zwykłe, stawkami z parametru '100Odsetki'.
    /// </summary>
    public static decimal NaliczOdsetki(decimal odsetkiNaliczone, decimal kwota, DateTime data1, DateTime data2, string rodzaj, bool niePrzesuwaj, bool pominProg) {
      DateTime od = data1 < data2 ? data1 : data2;
      DateTime doDnia = data1 < data2 ? data2 : data1;
      if (!niePrzesuwaj)
        od = DzienRoboczy(od);
      decimal odsetki = Odsetki(kwota, od, doDnia, RodzajStawek()) - odsetkiNaliczone;
      if (odsetki < 0)
        odsetki = 0m;
      if (!pominProg && odsetki <= ProgOdsetek)
        odsetki = 0m;
      return odsetki; }

    /// <summary>Wpłaty należności (G, R) decyzji w kolejności dat: kolumny Data, Kwota.</summary>
    public static DataTable Wplaty(string tabelaWplat, string tabelaSzczegolow, string nrDec) {
      return baza.PolDajDT_DA("select w.Data, sum(ws.Naleznosc) Kwota from " + tabelaSzczegolow + " ws join " + tabelaWplat + " w on w.NrDec=ws.NrDec and w.NrKol=ws.NrWplaty " +
        "where ws.NrDec=@0 and ws.RodzWplaty in ('G', 'R') and w.Data is not null group by w.Data, w.NrKol order by w.Data, w.NrKol", nrDec, DbType.AnsiString, nrDec.Length); }

    /// <summary>Zapłacone już odsetki (rodzaj O) decyzji.</summary>
    public static decimal ZaplaconeOdsetki(string tabelaSzczegolow, string nrDec) {
      DataTable dt = baza.PolDajDT_DA("select sum(Odsetki) from " + tabelaSzczegolow + " where NrDec=@0 and RodzWplaty='O'", nrDec, DbType.AnsiString, nrDec.Length);
      return dt.Rows.Count == 0 || dt.Rows[0].IsNull(0) ? 0m : Convert.ToDecimal(dt.Rows[0][0]); }

    /// <summary>Raty decyzji: termin i kwota, w kolejności terminów.</summary>
    public static List<KeyValuePair<DateTime, decimal>> Raty(string tabelaRat, string nrDec) {
      List<KeyValuePair<DateTime, decimal>> l = new List<KeyValuePair<DateTime, decimal>>();
      foreach (DataRow r in baza.PolDajDT_DA("select DataRaty, KwotaRaty from " + tabelaRat + " where NrDec=@0 order by DataRaty, NrRaty", nrDec, DbType.AnsiString, nrDec.Length).Rows)
        l.Add(new KeyValuePair<DateTime, decimal>(Convert.ToDateTime(r["DataRaty"]), Convert.ToDecimal(r["KwotaRaty"])));
      return l; }
  }
}
