/*
 * Adds a helper to the typed data set's FKDokPozObEw table. The helper creates an object row for a
 * position number and copies that position's key columns from the matching FKDokPoz row before
 * adding it. Rows created this way therefore share the position's key without the caller setting
 * it.
 */
namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    public partial class DSZakupWaluta
    {
        public partial class FKDokPozObEwDataTable
        {
            /// <summary>Obiekt (słownik, analityka) pozycji dokLpPoz: wiersz przenosi klucz wiersza pozycji (DokSeria, RokMc, RokKs, TrSekwencja)</summary>
            public FKDokPozObEwRow AddFKDokPozObEwRow(short dokLpPoz, string sySlow, string syAnal)
            {
                FKDokPozObEwRow row = NewFKDokPozObEwRow();
                row.DokLpPoz = dokLpPoz;
                row.SySlow = sySlow;
                row.SyAnal = syAnal;
                // The scan uses the first position that is not deleted, has DokLpPoz set and
                // matches the number; deleted rows are skipped because their values cannot be
                // read. When nothing matches, the four key columns keep their new-row defaults.
                foreach (FKDokPozRow poz in ((DSZakupWaluta)DataSet).FKDokPoz)
                    if (poz.RowState != System.Data.DataRowState.Deleted && !poz.IsDokLpPozNull() && poz.DokLpPoz == dokLpPoz)
                    {
                        row.DokSeria = poz.DokSeria;
                        row.RokMc = poz.RokMc;
                        row.RokKs = poz.RokKs;
                        row.TrSekwencja = poz.TrSekwencja;
                        break;
                    }
                // The key is copied before the row is added, so the row enters the table with its
                // key fields already set.
                AddFKDokPozObEwRow(row);
                return row;
            }
        }
    }
}
