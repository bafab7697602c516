using System;
using Infra.Bezpieczenstwo;

namespace Infra.NFK.Rozrachunki.WiekowanieRozrachunkow
{
    /// <summary>
    /// Wzorzec wydruku rozrachunków zapisany tylko na czas jednego raportu: prywatny wzorzec operatora (FKRozrachunkiWzorce)
    /// o jednorazowym symbolu z kolumnami kolejnych funkcji (FKRozrachunkiWzorceSzablony, wiersz 1); Dispose go usuwa.
    /// </summary>
    public sealed class TymczasowyWzorzecRozr : IDisposable
    {
        private readonly FKRozrachunkiWzorce wzorzec;
        private readonly FKRozrachunkiWzorceSzablony[] kolumny;

        public TymczasowyWzorzecRozr(int okresO, Uprawnienia upr, string wzrRozrRodz, string nazwa, int[] funkcje)
        {
            string symbol = "TMP" + Guid.NewGuid().ToString("N").Substring(0, 16);
            wzorzec = new FKRozrachunkiWzorce(okresO, upr.Login, symbol, wzrRozrRodz, nazwa, nazwa, null, null, null, false,
                upr.Login, DateTime.Now, upr.Login, DateTime.Now);
            kolumny = new FKRozrachunkiWzorceSzablony[funkcje.Length];
            for (int i = 0; i < funkcje.Length; i++)
                kolumny[i] = new FKRozrachunkiWzorceSzablony(okresO, upr.Login, symbol, wzrRozrRodz, i + 1, 1, funkcje[i],
                    upr.Login, DateTime.Now, upr.Login, DateTime.Now);
            wzorzec.Dopisz();
            foreach (FKRozrachunkiWzorceSzablony kolumna in kolumny)
                kolumna.Dopisz();
        }

        /// <summary>Symbol wzorca</summary>
        public string Symbol => wzorzec.wzrRozrSymb;

        /// <summary>Wzorzec jest prywatny (operatora)</summary>
        public bool CzyWzorzecPrywatny => true;

        public void Dispose()
        {
            foreach (FKRozrachunkiWzorceSzablony kolumna in kolumny)
                kolumna.Usun();
            wzorzec.Usun();
        }
    }
}
