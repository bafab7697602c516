using System;
using System.Data;
using Infra.Bazy;

namespace Infra.XInfra.Wspolne
{
    /// <summary>
    /// Tabela tymczasowa kont (kolumna KontoTPK) na połączeniu bazy, do złączeń w zapytaniach wyboru kont;
    /// połączenie jest otwarte, dopóki tabela istnieje, a Dispose usuwa tabelę i zamyka połączenie
    /// </summary>
    public class TabelaTymczasowaKonto : IDisposable
    {
        readonly DostepBd baza;
        bool usunieta;

        public TabelaTymczasowaKonto(DostepBd baza)
        {
            this.baza = baza;
            baza.OtworzPolaczenie();
            baza.PolBezW("CREATE TABLE " + NazwaTabeli + " (KontoTPK VARCHAR(50) NOT NULL)");
        }

        /// <summary>Nazwa tabeli do użycia w zapytaniu</summary>
        public string NazwaTabeli { get { return "#WyborKontTPK"; } }

        /// <summary>Dopisuje konta do tabeli</summary>
        public void WstawDane(string[] konta)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("KontoTPK", typeof(string));
            foreach (string konto in konta)
                dt.Rows.Add(konto);
            baza.PolBulkInsert(dt, NazwaTabeli);
        }

        public void Dispose()
        {
            if (usunieta) return;
            usunieta = true;
            try { baza.PolBezW("DROP TABLE " + NazwaTabeli); }
            finally { baza.ZamknijPolaczenie(); }
        }
    }
}
