using System.Data;

namespace Infra.KP.Kadry.KPEKP
{
    public partial class KPEKPDataSet
    {
        /// <summary>Usuwa z tabeli (bez śladu zmian) wiersze osoby</summary>
        private static void UsunZapisyOsoby(DataTable tabela, int nrEwid)
        {
            foreach (DataRow r in tabela.Select("NrEwid = " + nrEwid))
                tabela.Rows.Remove(r);
        }

        public partial class KPAbsencDataTable
        {
            public void UsunZapisyOsoby(int nrEwid)
            {
                KPEKPDataSet.UsunZapisyOsoby(this, nrEwid);
            }
        }

        public partial class KPKUPiCDataTable
        {
            public void UsunZapisyOsoby(int nrEwid)
            {
                KPEKPDataSet.UsunZapisyOsoby(this, nrEwid);
            }

            /// <summary>Dopisuje umowy osoby z tabeli umów innego zbioru (kolumny o tych samych nazwach)</summary>
            public void KopiujZapisyOsoby(int nrEwid, DataTable zrodlo)
            {
                foreach (DataRow r in zrodlo.Select("NrEwid = " + nrEwid))
                    ImportRow(r);
            }
        }
    }
}
