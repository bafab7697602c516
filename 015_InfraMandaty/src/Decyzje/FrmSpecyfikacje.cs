using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.C1Excel;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Mandaty.Decyzje
{
  /// <summary>
  /// Specyfikacja kar nałożonych w okresie jako arkusz Excel: decyzje wystawione (albo wprowadzone) w okresie,
  /// jeden wiersz na decyzję pod wierszem nagłówków kolumn.
  /// </summary>
  public class XlsSpecyfikacjaKarNalozonych
  {
    public XlsSpecyfikacjaKarNalozonych(Uprawnienia upr, CntrlDecyzje cntrl, XOkresy okres) { }

    /// <summary>Zapisuje specyfikację do pliku; z dataWprowadzenia okres dotyczy daty wprowadzenia decyzji.</summary>
    public void Export(DateTime dataOd, DateTime dataDo, string plik, bool dataWprowadzenia)
    {
      DataSet ds = new DataSet();
      if (dataWprowadzenia)
        MDTDecyzje.DajWszystkoSpecyfikacjaKarNalozonychDataWpr(dataOd, dataDo, ds);
      else
        MDTDecyzje.DajWszystkoSpecyfikacjaKarNalozonych(dataOd, dataDo, ds);
      ZapiszArkusz(ds.Tables["MDTDecyzje"], plik);
    }

    /// <summary>Tabela w pierwszym arkuszu: nazwy kolumn w wierszu 0, wiersze danych pod nimi.</summary>
    internal static void ZapiszArkusz(DataTable dane, string plik)
    {
      C1XLBook ksiazka = new C1XLBook();
      XLSheet arkusz = ksiazka.Sheets[0];
      for (int k = 0; k < dane.Columns.Count; k++)
        arkusz[0, k].Value = dane.Columns[k].ColumnName;
      for (int w = 0; w < dane.Rows.Count; w++)
        for (int k = 0; k < dane.Columns.Count; k++)
          arkusz[w + 1, k].Value = dane.Rows[w].IsNull(k) ? null : dane.Rows[w][k];
      ksiazka.Save(plik);
    }
  }

  /// <summary>Wydruk specyfikacji kar nałożonych: nagłówek z okresem, wiersze decyzji, kto sporządził (e-mail, telefon).</summary>
  public class FrmSpecyfikacjaKarNalozonych : Form
  {
    public FrmSpecyfikacjaKarNalozonych(Uprawnienia upr, XOkresy okres) { }

    public void PokazRaport(DSSpecyfikacjaKarNalozonych ds, IWin32Window oknoRodzica)
    {
      PokazSpecyfikacje(ds.Params, ds.MDTDecyzje, oknoRodzica);
    }

    internal static void PokazSpecyfikacje(DataTable parametry, DataTable dane, IWin32Window oknoRodzica)
    {
      DataRow p = parametry.Rows[0];
      string tytul = p["Opis"] + " — sporządził: " + p["Operator"] + ", e-mail " + p["Email"] + ", tel. " + p["Telefon"];
      using (FrmPodgladWydruku frm = new FrmPodgladWydruku(tytul, dane, "Lp", "Dluznik", "NrDec", "DataWystawienia", "Kwota", "Upom", "Odsetki"))
        frm.ShowDialog(oknoRodzica);
    }
  }

  /// <summary>Wydruk specyfikacji egzekucji: decyzje skierowane do egzekucji (tytuł wykonawczy) w miesiącu.</summary>
  public class FrmSpecyfikacjaEgzekucjiWydruk : Form
  {
    public void PokazRaport(DateTime miesiac, DSSpecyfikacjaEgzekucji ds, Uprawnienia upr, IWin32Window oknoRodzica)
    {
      MDTDecyzje.DajWszystkoSpecyfikacjaEgzekucji(miesiac, miesiac.AddMonths(1).AddDays(-1), ds);
      PokazSpecyfikacje(miesiac, ds.Dane, oknoRodzica);
    }

    internal static void PokazSpecyfikacje(DateTime miesiac, DataTable dane, IWin32Window oknoRodzica)
    {
      using (FrmPodgladWydruku frm = new FrmPodgladWydruku("Specyfikacja egzekucji za " + miesiac.ToString("MM.yyyy"), dane))
        frm.ShowDialog(oknoRodzica);
    }
  }
}
