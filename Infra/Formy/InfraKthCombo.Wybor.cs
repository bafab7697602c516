/*
 * Adds copying the field's contractor list, clearing the chosen contractor and removing the error
 * mark to InfraKthCombo.
 */
namespace Infra.Formy
{
    public partial class InfraKthCombo
    {
        /// <summary>Lista kontrahentów pola (do podania innemu polu przez UstawDane)</summary>
        public Standardy.KatalogKth.Kontrahent[] DajDane()
        {
            // Every row of DajListe is copied into a new array with only SySlow and SyKth, as
            // strings; an empty table gives an empty array.
            System.Data.DataTable dt = DajListe();
            Standardy.KatalogKth.Kontrahent[] wynik = new Standardy.KatalogKth.Kontrahent[dt.Rows.Count];
            for (int i = 0; i < wynik.Length; i++)
                wynik[i] = new Standardy.KatalogKth.Kontrahent { SySlow = dt.Rows[i]["SySlow"].ToString(), SyKth = dt.Rows[i]["SyKth"].ToString() };
            return wynik;
        }

        /// <summary>Czyści wybranego kontrahenta</summary>
        public void WyczyscWybor()
        {
            // Both the text and the value are cleared, so that no contractor stays chosen.
            Text = "";
            ValueIsDbNull = true;
        }

        /// <summary>Usuwa oznaczenie błędu pola</summary>
        public void _ClearErrors() => wykrzyknik.SetError(this, "");
    }
}
