using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Infra.Bazy;

namespace Infra.Bezpieczenstwo
{
    /// <summary>
    /// Logowanie użytkownika do systemu: login i hasło sprawdzane w tabeli XUzytkownicy,
    /// uprawnienia z tabeli XUprawnienia
    /// </summary>
    public class Logowanie
    {
        readonly string program;
        readonly bool bazaZUstawien;
        string login;
        string haslo;
        Uprawnienia upr;

        /// <summary>Bez okien: zły login lub hasło dają Uprawnienia z error &lt; 0</summary>
        public bool dontShowWindows;

        /// <param name="program">Symbol programu</param>
        /// <param name="bazaZUstawien">Baza z ustawień programu (connectionStrings "Infra")</param>
        /// <param name="login">Login, albo null: poda go użytkownik w oknie logowania</param>
        /// <param name="haslo">Hasło</param>
        public Logowanie(string program, bool bazaZUstawien, string login, string haslo)
        {
            this.program = program;
            this.bazaZUstawien = bazaZUstawien;
            this.login = login;
            this.haslo = haslo;
        }

        /// <summary>Dostęp do bazy, w której są użytkownicy</summary>
        public DostepBd Baza { get; set; }

        /// <summary>
        /// Loguje użytkownika: bez okien sprawdza podany login i hasło, inaczej pyta w oknie logowania
        /// aż do poprawnych danych lub rezygnacji. Zwraca uprawnienia (error &lt; 0: nie zalogowano).
        /// </summary>
        public Uprawnienia Loguj()
        {
            if (Baza == null && bazaZUstawien) Baza = FabrykaDostepu.DajDostepBd();
            if (dontShowWindows || login != null && haslo != null)
            {
                upr = Sprawdz(login, haslo);
                return upr;
            }
            using (FrmLogowanie f = new FrmLogowanie(program))
            {
                f.Sprawdzenie = (l, h) => (upr = Sprawdz(l, h)).error >= 0;
                if (f.ShowDialog() != DialogResult.OK) upr = Odmowa(f.Login);
            }
            return upr;
        }

        /// <summary>Kończy pracę zalogowanego użytkownika</summary>
        public void Wyloguj()
        {
            upr?.DajDostepBd().Wyloguj();
        }

        Uprawnienia Sprawdz(string login, string haslo)
        {
            login = (login ?? "").Trim().ToUpperInvariant();
            DataTable uzytkownik = Baza.PolDajDT_DA(
                "select Login, Opis, Haslo from XUzytkownicy where Login=@0 and Aktywny=1",
                login, DbType.AnsiString, login.Length);
            if (uzytkownik.Rows.Count == 0 || Convert.ToString(uzytkownik.Rows[0]["Haslo"]) != Skrot(login, haslo))
                return Odmowa(login);

            DataTable prawa = Baza.PolDajDT_DA(
                "select Uprawnienie as Permission, DataWaznosci as ExpiryDate, case when Nadane=1 then 'True' else 'False' end as Given, "
                + "'False' as InfraSpecyfic, Opis as Description from XUprawnienia where Login=@0",
                login, DbType.AnsiString, login.Length);
            DataTable uzytkownicy = Baza.PolDajDT_DA("select Login, Opis as Description from XUzytkownicy");
            return new Uprawnienia(prawa, Baza, login, Convert.ToString(uzytkownik.Rows[0]["Opis"]), uzytkownicy);
        }

        Uprawnienia Odmowa(string login)
        {
            return new Uprawnienia(null, Baza, login, login, null) { error = -1 };
        }

        /// <summary>Skrót hasła zapisywany w XUzytkownicy.Haslo: SHA-256 z "LOGIN:hasło", szesnastkowo</summary>
        public static string Skrot(string login, string haslo)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] b = sha.ComputeHash(Encoding.UTF8.GetBytes(login + ":" + (haslo ?? "")));
                StringBuilder sb = new StringBuilder();
                foreach (byte x in b) sb.Append(x.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
