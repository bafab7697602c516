using System;
using Infra.Bezpieczenstwo;

namespace Infra.NFK.PlanKont.ObrotySalda
{
    /// <summary>
    /// Wzorzec prezentacji obrotów i sald tworzony na czas jednego naliczenia: prywatny wzorzec operatora z podanymi
    /// funkcjami w kolejnych kolumnach (okres dla raportu); usuwany przy Dispose
    /// </summary>
    public class TymczasowyWzorzecObrotySalda : IDisposable
    {
        private readonly FKObrotySaldaWzorce wzorzec;

        public TymczasowyWzorzecObrotySalda(int okresO, Uprawnienia upr, string opis, string[] kolumnyWzorca)
        {
            wzorzec = new FKObrotySaldaWzorce(okresO, upr.Login, "TMP" + Guid.NewGuid().ToString("N").Substring(0, 16), 'K', 'K', 'R',
                opis, opis, false, null, null, null, null);
            wzorzec.Dopisz();
            for (int i = 0; i < kolumnyWzorca.Length; i++)
                new FKObrotySaldaWzorceSzablony(okresO, upr.Login, wzorzec.wzrObrSaldaSymb, i + 1, kolumnyWzorca[i], null, null, null, null).Dopisz();
        }

        public string Symbol => wzorzec.wzrObrSaldaSymb;

        public bool CzyWzorzecPrywatny => true;

        public void Dispose()
        {
            FKObrotySaldaWzorceSzablony.UsunSzablonyDlaWzorca(wzorzec.okresO.Value, wzorzec.wzrObrSaldaSymb, wzorzec.operator_);
            wzorzec.Usun();
        }
    }
}
