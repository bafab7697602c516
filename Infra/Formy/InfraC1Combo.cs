using System.Windows.Forms;
using C1.Win.C1List;

namespace Infra.Formy
{
    /// <summary>
    /// Lista wyboru programu (C1Combo): po związaniu z danymi wybiera pozycję o indeksie _PierwszaWartosc (-1: żadnej);
    /// przy zmianie wyboru wpisuje do KontrolkaOpisu wartość kolumny KolumnaOpisu wybranej pozycji; _NazwaPola
    /// i _Wymagane opisują pole w komunikatach.
    /// </summary>
    public partial class InfraC1Combo : C1Combo
    {
        public string _NazwaPola { get; set; } = "";
        public bool _Wymagane { get; set; }
        public int _PierwszaWartosc { get; set; }
        public string KolumnaOpisu { get; set; }
        public Control KontrolkaOpisu { get; set; }

        protected override void OnDataSourceChanged(System.EventArgs e)
        {
            base.OnDataSourceChanged(e);
            if (_PierwszaWartosc < Items.Count)
                SelectedIndex = _PierwszaWartosc;
        }

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (KontrolkaOpisu != null && !string.IsNullOrEmpty(KolumnaOpisu))
                KontrolkaOpisu.Text = SelectedItem == null ? "" : (FilterItemOnProperty(SelectedItem, KolumnaOpisu) ?? "").ToString();
        }
    }
}
