using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>Pole formularza (także z innych części), które sprawdza InfraFormExtender.Validate: komunikat błędu albo null</summary>
    public interface IPoleSprawdzane
    {
        string Sprawdz();
    }

    /// <summary>
    /// Sprawdzenie kontrolki, która sama się nie sprawdza (siatka, lista, grupa przycisków): zdarzenie
    /// _WymaganeValidation (czy wypełniono) i _CustomValidation (własne sprawdzenie), wołane przez
    /// InfraFormExtender.Validate formularza kontrolki; błąd pokazuje wykrzyknik przy kontrolce.
    /// </summary>
    public class KomponentDoWalidacji : Component
    {
        static readonly List<WeakReference<KomponentDoWalidacji>> wszystkie = new List<WeakReference<KomponentDoWalidacji>>();
        readonly ErrorProvider wykrzyknik = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        Control kontrolka;

        public KomponentDoWalidacji()
        {
            lock (wszystkie)
            {
                wszystkie.RemoveAll(w => !w.TryGetTarget(out _));
                wszystkie.Add(new WeakReference<KomponentDoWalidacji>(this));
            }
        }

        public KomponentDoWalidacji(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>Sprawdzana kontrolka</summary>
        public Control _Kontrolka
        {
            get { return kontrolka; }
            set
            {
                if (kontrolka != null) kontrolka.Leave -= KontrolkaLeave;
                kontrolka = value;
                if (kontrolka != null) kontrolka.Leave += KontrolkaLeave;
            }
        }

        /// <summary>Nazwa kontrolki w komunikatach o błędzie</summary>
        public string _NazwaKontrolki { get; set; } = "";

        /// <summary>Komunikat, gdy _WymaganeValidation nie poda własnego</summary>
        public string _WiadomoscPoleWymagane { get; set; } = "Proszę wypełnić pole.";

        /// <summary>Czy pokazywać wykrzyknik przy kontrolce z błędem</summary>
        public bool _PokazywacBledy { get; set; } = true;

        /// <summary>Czy sprawdzać kontrolkę przy wyjściu z niej</summary>
        public bool _WalidacjaAutomatyczna { get; set; }

        /// <summary>Czy sprawdzać także kontrolkę niewidoczną</summary>
        public bool _WalidacjaGdyKontrolkaNiewidoczna { get; set; }

        /// <summary>Czy kontrolka jest wypełniona (błąd krytyczny: nie jest)</summary>
        public event ValidateControl _WymaganeValidation;

        /// <summary>Własne sprawdzenie wartości kontrolki</summary>
        public event ValidateControl _CustomValidation;

        void KontrolkaLeave(object sender, EventArgs e)
        {
            if (_WalidacjaAutomatyczna) Sprawdz();
        }

        /// <summary>Sprawdza kontrolkę; zwraca komunikat błędu albo null (pomija kontrolkę niewidoczną lub wyłączoną)</summary>
        public string Sprawdz()
        {
            if (kontrolka == null || !kontrolka.Enabled) return null;
            if (!kontrolka.Visible && !_WalidacjaGdyKontrolkaNiewidoczna) return null;
            string blad = null;
            if (_WymaganeValidation != null)
            {
                CustomValidationEventArgs e = new CustomValidationEventArgs();
                _WymaganeValidation(this, e);
                if (e.CriticalError) blad = string.IsNullOrEmpty(e.ErrorMessage) ? _WiadomoscPoleWymagane : e.ErrorMessage;
            }
            if (blad == null && _CustomValidation != null)
            {
                CustomValidationEventArgs e = new CustomValidationEventArgs();
                _CustomValidation(this, e);
                if (e.CriticalError) blad = e.ErrorMessage;
            }
            if (blad == null)
            {
                _ClearErrors();
                return null;
            }
            blad = (_NazwaKontrolki.Length > 0 ? _NazwaKontrolki + ": " : "") + blad;
            if (_PokazywacBledy) wykrzyknik.SetError(kontrolka, blad);
            return blad;
        }

        /// <summary>Usuwa oznaczenie błędu kontrolki</summary>
        public void _ClearErrors()
        {
            if (kontrolka != null) wykrzyknik.SetError(kontrolka, "");
        }

        /// <summary>Komponenty sprawdzające kontrolki formularza</summary>
        internal static KomponentDoWalidacji[] DlaFormularza(Form f)
        {
            lock (wszystkie)
                return wszystkie.Select(w => w.TryGetTarget(out KomponentDoWalidacji k) ? k : null)
                    .Where(k => k != null && k.kontrolka != null && !k.kontrolka.IsDisposed && NaFormularzu(k.kontrolka, f)).ToArray();
        }

        static bool NaFormularzu(Control c, Form f)
        {
            for (; c != null; c = c.Parent)
                if (c == f) return true;
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _Kontrolka = null;
                wykrzyknik.Dispose();
                lock (wszystkie) wszystkie.RemoveAll(w => !w.TryGetTarget(out KomponentDoWalidacji k) || k == this);
            }
            base.Dispose(disposing);
        }
    }
}
