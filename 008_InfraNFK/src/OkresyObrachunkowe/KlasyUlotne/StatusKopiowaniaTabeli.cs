namespace Infra.NFK.OkresyObrachunkowe.KlasyUlotne
{
    /// <summary>
    /// Status kopowania tabeli w ramach funkcji kopiowania wszystkich parametrów.
    /// </summary>
    internal class StatusKopiowaniaTabeli
    {
        /// <summary>
        /// Tabela której status jest opisywany.
        /// </summary>
        private NFKTabelaDoKopiowania tabela;
        /// <summary>
        /// Status.
        /// </summary>
        private string status;
        /// <summary>
        /// Opis.
        /// </summary>
        private string opis;
        /// <summary>
        /// Wyjątek.
        /// </summary>
        private string wyjatek;

        /// <summary>
        /// Konstruktor domyślny.
        /// </summary>
        public StatusKopiowaniaTabeli()
        {
        }
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="tabela">Nazwa tabeli której status jest opisywany.</param>
        /// <param name="status">Opisywany status.</param>
        public StatusKopiowaniaTabeli(NFKTabelaDoKopiowania tabela, string status)
        {
            // Both values may be null; Opis and Wyjatek stay unset until assigned through their
            // properties.
            this.tabela = tabela;
            // The default constructor leaves every field null, so readers of Status must allow for
            // a missing value.
            this.status = status;
        }

        /// <summary>
        /// Tabela której status jest opisywany.
        /// </summary>
        public NFKTabelaDoKopiowania Tabela { get { return tabela; } set { tabela = value; } }
        /// <summary>
        /// Status.
        /// </summary>
        public string Status { get { return status; } set { status = value; } }
        /// <summary>
        /// Opis.
        /// </summary>
        public string Opis { get { return opis; } set { opis = value; } }
        /// <summary>
        /// Wyjątek.
        /// </summary>
        public string Wyjatek { get { return wyjatek; } set { wyjatek = value; } }
    }
}
