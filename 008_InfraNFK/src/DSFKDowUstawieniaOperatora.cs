/*
 * Fills the two display columns of each operator setting from its flag and value pair, then marks
 * the table as unchanged.
 */
namespace Infra.NFK
{
    public partial class DSFKDowUstawieniaOperatora
    {
        /// <summary>Odświeża kolumny prezentacji ustawień (co operator ma podpowiadane przy wprowadzaniu)</summary>
        public void RefreshFKDowUstawieniaOperatoraPrezentacja()
        {
            foreach (FKDowUstawieniaOperatorRow r in FKDowUstawieniaOperator)
            {
                // The value is shown only when its flag is non-null and true and the value itself
                // is non-null. Otherwise the fixed placeholder text is shown.
                r.GrupaKthPrezentacja = !r.IsCzyGrupaKthNull() && r.CzyGrupaKth && !r.IsGrupaKthNull() ? r.GrupaKth : "(wszystkie grupy)";
                r.SyDokumentuPrezentacja = !r.IsCzySyDokumentuNull() && r.CzySyDokumentu && !r.IsSyDokumentuNull() ? r.SyDokumentu : "(bez podpowiedzi)";
            }
            // AcceptChanges keeps these computed columns from appearing as pending edits.
            FKDowUstawieniaOperator.AcceptChanges();
        }
    }
}
