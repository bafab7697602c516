using System;
using System.Data;
using Infra.Bazy;

namespace Infra.Bezpieczenstwo
{
    /// <summary>
    /// Zalogowany użytkownik: jego uprawnienia, opis i dostęp do bazy danych
    /// </summary>
    public class Uprawnienia
    {
        /// <summary>Uprawnienia: Permission ("FK-SLOW-REJESTRY", "*" pasuje do każdego członu), ExpiryDate, Given, InfraSpecyfic, Description</summary>
        readonly DataTable uprawnienia;
        readonly string polaczenie;
        DostepBd dostep;

        /// <summary>Użytkownicy systemu: Login, Description</summary>
        public DataTable uzytkownicy;

        /// <summary>Wynik logowania: ujemny, gdy logowanie się nie powiodło</summary>
        public int error;

        /// <summary>Login użytkownika</summary>
        public string Login { get; }

        /// <summary>Opis (imię i nazwisko) użytkownika</summary>
        public string Opis { get; }

        public Uprawnienia(DataTable uprawnienia, string polaczenie, string login, string opis, DataTable uzytkownicy)
        {
            this.uprawnienia = uprawnienia;
            this.polaczenie = polaczenie;
            Login = login;
            Opis = opis;
            this.uzytkownicy = uzytkownicy;
        }

        internal Uprawnienia(DataTable uprawnienia, DostepBd dostep, string login, string opis, DataTable uzytkownicy)
            : this(uprawnienia, dostep.ConnectionString, login, opis, uzytkownicy)
        {
            this.dostep = dostep;
        }

        /// <summary>Dostęp do bazy danych użytkownika</summary>
        public DostepBd DajDostepBd()
        {
            if (dostep == null) dostep = FabrykaDostepu.DajDostepBd(polaczenie);
            return dostep;
        }

        /// <summary>
        /// Czy użytkownik ma nadane i ważne uprawnienie o podanych członach, np. ("FK", "SLOW", "REJESTRY")
        /// </summary>
        public bool CzyUprawniony(params string[] czlony)
        {
            if (error < 0 || uprawnienia == null) return false;
            foreach (DataRow r in uprawnienia.Rows)
            {
                if (!string.Equals(Convert.ToString(r["Given"]), "True", StringComparison.OrdinalIgnoreCase)) continue;
                if (r["ExpiryDate"] != DBNull.Value && Convert.ToDateTime(r["ExpiryDate"]) < DateTime.Today) continue;
                string[] wzorzec = Convert.ToString(r["Permission"]).Split('-');
                if (wzorzec.Length != czlony.Length) continue;
                bool pasuje = true;
                for (int i = 0; i < czlony.Length && pasuje; i++)
                    pasuje = wzorzec[i] == "*" || string.Equals(wzorzec[i], czlony[i], StringComparison.OrdinalIgnoreCase);
                if (pasuje) return true;
            }
            return false;
        }

        /// <summary>Opis użytkownika o podanym loginie; login, gdy takiego użytkownika nie ma</summary>
        public string DajOpisUzytkownika(string login)
        {
            if (uzytkownicy != null && login != null)
                foreach (DataRow r in uzytkownicy.Rows)
                    if (string.Equals(Convert.ToString(r["Login"]).Trim(), login.Trim(), StringComparison.OrdinalIgnoreCase))
                        return Convert.ToString(r["Description"]);
            return login;
        }
    }
}
