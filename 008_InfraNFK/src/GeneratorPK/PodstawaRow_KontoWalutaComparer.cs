/*
 * Orders PodstawaRow rows by Konto, then by SyWal, so rows of one account sit together sorted by
 * currency.
 */
using System.Collections.Generic;

namespace Infra.NFK.GeneratorPK
{
  public class PodstawaRow_KontoWalutaComparer : IComparer<DSSchematyGenPKWykonanie.PodstawaRow>
  {
    public int Compare(DSSchematyGenPKWykonanie.PodstawaRow p1, DSSchematyGenPKWykonanie.PodstawaRow p2)
    {
      int c = p1.Konto.CompareTo(p2.Konto);
      if (c == 0)
        c = string.Compare(p1.SyWal, p2.SyWal);
      return c;
    }
  }
}
