using System.Windows.Forms;

namespace Infra.Formy
{
    public partial class SplashDialog
    {
        /// <summary>Tekst okna</summary>
        public string Napis
        {
            get { return Controls["lblTekst"].Text; }
            set { ChangeText(value); }
        }

        /// <summary>Zmienia tekst okna i od razu go rysuje</summary>
        public void ChangeText(string tekst)
        {
            Controls["lblTekst"].Text = tekst ?? "";
            Refresh();
        }

        /// <summary>Pokazuje znów okno ukryte (np. na czas pytania do operatora)</summary>
        public void UnHide()
        {
            if (!Visible) Show();
            else Refresh();
        }
    }
}
