using System;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Mandaty.Specjalne
{
  /// <summary>
  /// Terminy szczególne decyzji: termin płatności liczony od doręczenia z uwzględnieniem wstrzymania biegu terminów
  /// w czasie epidemii COVID-19 oraz data przedawnienia.
  /// </summary>
  public static class CntrlSpecjalne
  {
    /// <summary>Rodzaj decyzji: WITD (i jej odwołanie do GITD) albo ważenia</summary>
    public enum TypDec { GITD, Wazenie }

    /// <summary>Termin: płatności decyzji WITD, po rozstrzygnięciu odwołania GITD, po wyroku sądu</summary>
    public enum TypTerm { WITD, GITD, SAD }

    /// <summary>Bieg terminów wstrzymany od 31.03.2020 do 23.05.2020 (ustawa o szczególnych rozwiązaniach związanych z COVID-19).</summary>
    public static readonly DateTime PoczatekWstrzymania = new DateTime(2020, 3, 31);
    public static readonly DateTime KoniecWstrzymania = new DateTime(2020, 5, 23);

    /// <summary>Lata do przedawnienia należności z decyzji (od daty decyzji albo jej skutku, późniejszej z nich).</summary>
    public const int LataPrzedawnienia = 5;

    /// <summary>
    /// Termin płatności: od daty doręczenia (rozstrzygnięcia) liczba dni z parametru terminu (dla dłużnika zagranicznego
    /// - z parametru terminu zagranicznego); dzień doręczenia w czasie wstrzymania biegu terminów liczy się jak dzień
    /// końca wstrzymania, a termin już biegnący przedłuża się o czas wstrzymania.
    /// </summary>
    public static DateTime COVID19TermPlat(DateTime dataDoreczenia, TypDec typDec, TypTerm typTerm, int dluznik, XOkresy okres)
    {
      MDTDluznicy d = MDTDluznicy.DajObiekt(dluznik);
      bool zagr = d != null && d.poczta == "ZAGRANICA";
      string parametr = typTerm == TypTerm.WITD ? (zagr ? "20TermPlatZagr" : "10TermPlatDec")
        : typTerm == TypTerm.GITD ? (zagr ? "60TermPlatGZ" : "30TermPlatGITD")
        : (zagr ? "70TermPlatSZ" : "40TermPlatSad");
      int dni = int.Parse(MDTParGlob.DajObiekt(parametr).tekstParam);
      DateTime od = dataDoreczenia.Date;
      if (od >= PoczatekWstrzymania && od <= KoniecWstrzymania)
        od = KoniecWstrzymania;
      DateTime termin = od.AddDays(dni);
      if (od < PoczatekWstrzymania && termin >= PoczatekWstrzymania)
        termin = termin.AddDays((KoniecWstrzymania - PoczatekWstrzymania).Days + 1);
      return termin;
    }

    /// <summary>Data przedawnienia: LataPrzedawnienia lat od podanej daty.</summary>
    public static DateTime WyliczDatePrzedawnienia(DateTime od, Uprawnienia upr)
    {
      return od.Date.AddYears(LataPrzedawnienia);
    }
  }
}
