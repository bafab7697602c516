using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using InfraStart;

namespace Infra.Tests
{
    /// <summary>
    /// Program uruchomiony jak przez start: ADMIN zalogowany w bazie testowej (test.sh zakłada ją od nowa),
    /// klasy [InitDb]/[InitUpr] zainicjowane, okres firmy ustawiony
    /// </summary>
    public static class Srodowisko
    {
        static Start start;
        static Uprawnienia upr;

        public static Uprawnienia Upr { get { Inicjuj(); return upr; } }
        public static Start Start { get { Inicjuj(); return start; } }

        static void Inicjuj()
        {
            if (upr != null) return;
            upr = new Logowanie("Infra", false, "ADMIN", "admin") { Baza = Baza() }.Loguj();
            if (upr.error < 0) throw new InvalidOperationException("ADMIN nie zalogowany");
            start = new Start(upr);
            start.InicjujKlasy();
            CntrlXOkresy.UstawOkresStartowy();
        }

        /// <summary>Baza z ustawień; zmienna INFRA_BAZA (test.sh) podaje inną nazwę bazy</summary>
        public static DostepBd Baza()
        {
            string polaczenie = ConfigurationManager.ConnectionStrings[FabrykaDostepu.NazwaPolaczenia].ConnectionString;
            string nazwa = Environment.GetEnvironmentVariable("INFRA_BAZA");
            if (!string.IsNullOrEmpty(nazwa)) polaczenie = polaczenie.Replace("Database=infra;", "Database=" + nazwa + ";");
            return FabrykaDostepu.DajDostepBd(polaczenie);
        }

        /// <summary>Funkcja menu o podanej nazwie</summary>
        public static Funkcja Funkcja(string nazwa) => Start.DajFunkcje().Single(f => f.Nazwa == nazwa);

        /// <summary>
        /// Uruchamia funkcję menu tak jak okno główne; kolejne okna, które otworzy, dostają kolejne kroki
        /// (krok obsługuje okno i je zamyka). Zwraca false, gdy funkcja odmówiła z braku uprawnień.
        /// </summary>
        public static bool Uruchom(string nazwa, params Action<Form>[] kroki) => Okna.Obsluz(() => Start.Uruchom(Funkcja(nazwa)), kroki);
    }

    /// <summary>Obsługa okien modalnych w testach: każde nowe okno dostaje kolejny krok</summary>
    public static class Okna
    {
        public static T Obsluz<T>(Func<T> akcja, params Action<Form>[] kroki)
        {
            var kolejka = new Queue<Action<Form>>(kroki);
            var poprzednie = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var obsluzone = new HashSet<Form>(poprzednie);
            Exception blad = null;
            // okna, w których trwa krok: okno osadzone (zakładka, panel) w oknie, w którym trwa krok, należy do tego kroku
            var wKroku = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // okno zamknięte (ukryte) i pokazane ponownie (dialog otwierany w pętli) dostaje kolejny krok
                obsluzone.RemoveWhere(x => !x.Visible && !poprzednie.Contains(x));
                // okno zablokowane przez dialog modalny (także osadzone w oknie pod nim) czeka: krok dostanie dialog, gdy się pokaże;
                // okno przezroczyste (Opacity 0 do końca swojego Load, który wczytuje dane) czeka, aż się wczyta;
                // okno osadzone w oknie, w którym trwa krok, czeka na koniec tego kroku
                // okno postępu i okno oczekiwania zamykają się same, gdy praca się skończy: nie dostają kroku
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Enabled && x.Opacity > 0 && !obsluzone.Contains(x) && !(x is Infra.Formy.RaportPostepuDialog) && !(x is Infra.Formy.SplashDialog)
                    && !(!x.TopLevel && wKroku.Any(k => k.TopLevelControl == x.TopLevelControl)));
                if (f == null) return;
                obsluzone.Add(f);
                if (kolejka.Count == 0) { blad = blad ?? new InvalidOperationException("Nieoczekiwane okno: " + f.Text + " " + Tekst(f)); f.Close(); return; }
                Action<Form> krok = kolejka.Dequeue();
                wKroku.Add(f);
                // krok po powrocie z Tick: może otwierać kolejne okna modalne
                f.BeginInvoke((Action)(() =>
                {
                    try { krok(f); }
                    catch (Exception ex) { blad = blad ?? ex; f.Close(); }
                    finally { wKroku.Remove(f); }
                }));
            };
            timer.Start();
            try
            {
                T wynik = akcja();
                if (blad != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(blad).Throw();
                if (kolejka.Count > 0) throw new InvalidOperationException("Nie otwarto oczekiwanego okna");
                return wynik;
            }
            finally
            {
                timer.Dispose();
            }
        }

        /// <summary>Teksty etykiet okna (np. komunikatu; treść okna MessageBox Mono rysuje sama, bez etykiety)</summary>
        public static string Tekst(Control c) => ((c.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(c) as string)
            + " " + string.Join(" ", c.Controls.Cast<Control>().Select(x => x.Text + " " + Tekst(x)))).Trim();

        /// <summary>Kontrolka okna o nazwie</summary>
        public static T Kontrolka<T>(Form f, string nazwa) where T : Control =>
            (T)f.Controls.Find(nazwa, true).SingleOrDefault() ?? throw new InvalidOperationException("Brak " + nazwa + " w oknie " + f.GetType().Name + ": " + f.Text + " " + Tekst(f));

        /// <summary>Zamyka okno komunikatu odpowiedzią</summary>
        public static Action<Form> Odpowiedz(DialogResult odpowiedz, Action<string> sprawdz = null) => f =>
        {
            sprawdz?.Invoke(Tekst(f));
            f.DialogResult = odpowiedz;
            f.Close();
        };
    }
}
