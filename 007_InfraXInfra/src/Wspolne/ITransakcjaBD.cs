using System;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra.Wspolne
{
    /// <summary>
    /// Transakcja bazy danych na czas bloku using: zatwierdzana przy Dispose tylko wtedy, gdy
    /// wcześniej wywołano ZatwierdzPrzyDispose, w przeciwnym razie wycofywana.
    /// </summary>
    public interface ITransakcjaBD : IDisposable
    {
        /// <summary>Przy Dispose transakcja zostanie zatwierdzona</summary>
        void ZatwierdzPrzyDispose();
    }

    /// <summary>
    /// Transakcja na dostępie do bazy (DostepBd). Gdy na tym dostępie trwa już transakcja, obejmuje ją
    /// i nie zamyka (zatwierdza lub wycofuje ten, kto ją otworzył). Bez podanego dostępu używa
    /// wspólnego dostępu programu (SetBaza).
    /// </summary>
    [InitDb]
    public class TransakcjaBDDostepBd : ITransakcjaBD
    {
        static DostepBd bazaProgramu;

        readonly DostepBd baza;
        readonly bool wlasna;
        bool zatwierdz;
        bool zamknieta;

        /// <summary>Wspólny dostęp do bazy programu</summary>
        public static void SetBaza(DostepBd baza)
        {
            bazaProgramu = baza;
        }

        /// <summary>Transakcja na wspólnym dostępie do bazy programu</summary>
        public TransakcjaBDDostepBd() : this(bazaProgramu)
        {
        }

        public TransakcjaBDDostepBd(DostepBd baza)
        {
            if (baza == null) throw new InvalidOperationException("Brak dostępu do bazy danych dla transakcji");
            this.baza = baza;
            baza.OtworzPolaczenie();
            wlasna = baza.OtworzTransakcje();
        }

        public void ZatwierdzPrzyDispose()
        {
            zatwierdz = true;
        }

        public void Dispose()
        {
            if (zamknieta) return;
            zamknieta = true;
            try
            {
                if (wlasna) baza.ZamknijTransakcje(zatwierdz);
            }
            finally
            {
                baza.ZamknijPolaczenie();
            }
        }
    }
}
