using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra.KontrolkaKonto
{
    /// <summary>
    /// Pole konta planu kont okresu (XTPKOpis). Sprawdza konto wpisane człon po członie: syntetyka i człony,
    /// które są już w planie kont, oraz człony analityki słownikowej, dla których plan kont ma konto definicji
    /// (konto nadrzędne + człon ze słownikiem SySlow, w nawiasach albo bez) i słownik ma taki obiekt.
    /// ZapiszKonta dopisuje brakujące konta analityczne z nazwami obiektów słowników i cechami konta definicji.
    /// Gdy obiektu analityki brak, OstatniBladBrakujacaAnalityka* mówią, którego (człon, słownik, symbol).
    /// </summary>
    public class KontrolkaKonto : UserControl, IPoleSprawdzane
    {
        readonly TextBox txt = new TextBox { Dock = DockStyle.Fill, Name = "txtKonto" };
        readonly Label lblNazwa = new Label { Dock = DockStyle.Right, Width = 260, AutoEllipsis = true, TextAlign = ContentAlignment.MiddleLeft, Visible = false };
        readonly ErrorProvider wykrzyknik = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        int? okresO;
        bool wyswietlajNazwe;

        public KontrolkaKonto()
        {
            Height = 20;
            Controls.Add(txt);
            Controls.Add(lblNazwa);
            txt.TextChanged += (s, e) => { OdswiezOpis(); if (ZdarzenieTextChanged) OnTextChanged(EventArgs.Empty); };
            txt.Leave += (s, e) => { if (!ZdarzenieTextChanged) OnTextChanged(EventArgs.Empty); Sprawdz(); };
            txt.PreviewKeyDown += (s, e) => { if (e.KeyCode == Keys.Tab) tab = true; };
            txt.Enter += (s, e) => tab = false;
        }

        /// <summary>Pole konta okresu</summary>
        public KontrolkaKonto(int okresO) : this()
        {
            this.okresO = okresO;
        }

        /// <summary>Okres planu kont: podany albo okres firmy</summary>
        public int OkresO => okresO ?? CntrlXOkresy.DajOkresFirmy().okresO;

        /// <summary>Uprawnienia operatora (operator zapisu kont)</summary>
        public Uprawnienia Uprawnienia { get; set; }

        /// <summary>Czy pole opuszczono klawiszem Tab</summary>
        public bool tab;

        /// <summary>Numer konta</summary>
        public string Konto
        {
            get { return txt.Text.Trim(); }
            set { txt.Text = value ?? ""; }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return Konto; }
            set { Konto = value; }
        }

        /// <summary>Nazwa pola w komunikatach</summary>
        public string NazwaPola { get; set; } = "";

        /// <summary>Czy konto musi być wpisane</summary>
        public bool Wymagane { get; set; }

        /// <summary>Czy konto musi być księgowalne (ostatni poziom)</summary>
        public bool Ksiegowalny { get; set; }

        /// <summary>Czy pokazywać nazwę konta obok pola</summary>
        public bool WyswietlajNazwe
        {
            get { return wyswietlajNazwe; }
            set { wyswietlajNazwe = value; lblNazwa.Visible = value; }
        }

        /// <summary>TextChanged przy każdej zmianie tekstu (inaczej przy opuszczeniu pola)</summary>
        public bool ZdarzenieTextChanged { get; set; }

        /// <summary>Kolor tła pola edycji</summary>
        public Color EditorBackColor
        {
            get { return txt.BackColor; }
            set { txt.BackColor = value; }
        }

        /// <summary>Etykieta z nazwą syntetyki konta</summary>
        public Control KontrolkaSyntetyka { get; set; }

        /// <summary>Etykieta z nazwą ostatniej analityki konta</summary>
        public Control KontrolkaAnalitykaKoncowa { get; set; }

        /// <summary>Nazwa syntetyki konta</summary>
        public string Syntetyka { get; set; } = "";
        /// <summary>Numer syntetyki konta</summary>
        public string SyntetykaSymbol { get; set; }
        /// <summary>Nazwa ostatniej analityki konta</summary>
        public string AnalitykaKoncowa { get; set; } = "";
        /// <summary>Symbol obiektu ostatniej analityki konta</summary>
        public string AnalitykaKoncowaSymbol { get; set; }
        /// <summary>Słownik ostatniej analityki konta</summary>
        public string AnalitykaKoncowaSySlow { get; set; }

        /// <summary>Stan konta: pusty, gdy konto jest poprawne, inaczej opis błędu</summary>
        public string Status { get; set; } = "";

        /// <summary>
        /// Podstawienia analityk: wiersze "SySlow|Analityka" rozdzielone znakiem nowej linii; człon konta równy
        /// samemu symbolowi słownika (albo ujęty w nawiasy) zastępuje podana analityka
        /// </summary>
        public string TablicaKonwersji { get; set; } = "";

        /// <summary>Człon (od 0) konta z brakującym obiektem analityki przy ostatnim sprawdzeniu; null: brak takiego błędu</summary>
        public int? OstatniBladBrakujacaAnalitykaIndex { get; set; }
        /// <summary>Słownik brakującego obiektu analityki</summary>
        public string OstatniBladBrakujacaAnalitykaSySlow { get; set; }
        /// <summary>Symbol brakującego obiektu analityki</summary>
        public string OstatniBladBrakujacaAnalitykaSyAnal { get; set; }

        /// <summary>Własne sprawdzenie konta</summary>
        public event ValidateControl _CustomValidation;

        /// <summary>Czy pole jest poprawne: konto (KontoPoprawne) i własne sprawdzenie pola; opis błędu w Status</summary>
        public bool _IsOk()
        {
            if (!KontoPoprawne()) return false;
            if (_CustomValidation == null) return true;
            CustomValidationEventArgs e = new CustomValidationEventArgs();
            _CustomValidation(this, e);
            if (e.CriticalError) Status = e.ErrorMessage;
            return !e.CriticalError;
        }

        /// <summary>Czy konto jest poprawne: jest w planie kont albo można je dopisać (i księgowalne, gdy trzeba)</summary>
        bool KontoPoprawne()
        {
            string k = Konto;
            if (k.Length == 0) { Status = Wymagane ? "Nie wpisano konta" : ""; return !Wymagane; }
            List<NoweKonto> nowe;
            bool ok = Przygotuj(k, out nowe);
            if (ok && Ksiegowalny)
            {
                bool ksieg = nowe.Count > 0 ? nowe[nowe.Count - 1].Ksiegowalny : XTPKOpis.DajObiekt(OkresO, k)?.ksiegowalny ?? false;
                if (!ksieg) { Status = "Konto " + k + " nie jest księgowalne"; return false; }
            }
            if (ok) Status = "";
            return ok;
        }

        /// <summary>Dopisuje do planu kont brakujące konta analityczne konta; zwraca, czy konto jest w planie kont</summary>
        public bool ZapiszKonta() => ZapiszKonta(false);

        /// <summary>Dopisuje do planu kont brakujące konta analityczne konta (komunikaty: pokazuje przyczynę niepowodzenia)</summary>
        public bool ZapiszKonta(bool komunikaty)
        {
            string k = Konto;
            if (k.Length == 0) return false;
            List<NoweKonto> nowe;
            if (!Przygotuj(k, out nowe))
            {
                if (komunikaty) Infra.Standardy.OknaDialogowe.WarningSzablon(Status, "Konto");
                return false;
            }
            foreach (NoweKonto n in nowe)
                XTPKOpis.Dopisz(n.Opis, Uprawnienia?.Login ?? "");
            if (nowe.Count > 0) Konto = nowe[nowe.Count - 1].Opis.konto;
            OdswiezOpis();
            return true;
        }

        class NoweKonto
        {
            public XTPKOpis Opis;
            public bool Ksiegowalny => Opis.ksiegowalny;
        }

        /// <summary>Sprawdza konto człon po członie i przygotowuje brakujące konta analityczne</summary>
        bool Przygotuj(string konto, out List<NoweKonto> nowe)
        {
            nowe = new List<NoweKonto>();
            OstatniBladBrakujacaAnalitykaIndex = null;
            OstatniBladBrakujacaAnalitykaSySlow = null;
            OstatniBladBrakujacaAnalitykaSyAnal = null;
            ZnakiSpecjalneKonta znaki = Znaki();
            string[] czlony = XTPKOpis.Split(konto, znaki, false);
            string rodzic = null;
            for (int i = 0; i < czlony.Length; i++)
            {
                string biezace = XTPKOpis.KontoDoPoziomu(czlony, i, znaki.ZnakRozdzielajacy);
                XTPKOpis istniejace = nowe.Count == 0 ? XTPKOpis.DajObiekt(OkresO, biezace) : null;
                if (istniejace != null) { rodzic = biezace; continue; }
                if (rodzic == null) { Status = "Brak konta " + biezace + " w planie kont"; return false; }
                XTPKOpis definicja = DajDefinicje(rodzic, znaki);
                if (definicja == null) { Status = "Brak konta " + biezace + " w planie kont"; return false; }
                string symbol = Podstaw(definicja.sySlow, UsunNawiasy(czlony[i], znaki));
                string nazwa = NazwaObiektu(definicja.sySlow, symbol);
                if (nazwa == null)
                {
                    OstatniBladBrakujacaAnalitykaIndex = i;
                    OstatniBladBrakujacaAnalitykaSySlow = definicja.sySlow;
                    OstatniBladBrakujacaAnalitykaSyAnal = symbol;
                    Status = "Brak obiektu " + symbol + " w słowniku " + definicja.sySlow;
                    return false;
                }
                string czlon = czlony[i].IndexOf(znaki.ZnakRozdzielajacy) >= 0 || czlony[i].StartsWith(znaki.ZnakOtwierajacy.ToString())
                    ? znaki.ZnakOtwierajacy + symbol + znaki.ZnakZamykajacy : symbol;
                string noweKonto = rodzic + znaki.ZnakRozdzielajacy + czlon;
                XTPKOpis opis = new XTPKOpis
                {
                    okresO = OkresO, poziom = i, sySlow = definicja.sySlow, konto = noweKonto, nzKonta = nazwa, nzPelnaKonta = nazwa,
                    kontoParent = rodzic, Analityka = symbol, statusDopisaniaInt = 0, ksiegowalny = definicja.ksiegowalny,
                    jakieSaldo = definicja.jakieSaldo, rdKonta = definicja.rdKonta, stronaSalda = definicja.stronaSalda, tpKonta = definicja.tpKonta,
                    walutowe = definicja.walutowe, rozrachunkowe = definicja.rozrachunkowe, rodzRozrach = definicja.rodzRozrach,
                    kartotekaRozr = definicja.kartotekaRozr
                };
                nowe.Add(new NoweKonto { Opis = opis });
                rodzic = noweKonto;
            }
            return true;
        }

        /// <summary>Konto definicji analityki słownikowej pod kontem nadrzędnym: dziecko ze słownikiem, którego człon to symbol słownika</summary>
        XTPKOpis DajDefinicje(string rodzic, ZnakiSpecjalneKonta znaki)
        {
            foreach (XTPKOpis d in XTPKOpis.DajPodrzedne(OkresO, rodzic))
            {
                if (string.IsNullOrEmpty(d.sySlow)) continue;
                string[] cz = XTPKOpis.Split(d.konto, znaki, true);
                if (cz.Length > 0 && string.Equals(cz[cz.Length - 1], d.sySlow, StringComparison.OrdinalIgnoreCase)) return d;
            }
            return null;
        }

        string UsunNawiasy(string czlon, ZnakiSpecjalneKonta znaki)
        {
            string[] cz = XTPKOpis.Split(czlon, znaki.ZnakRozdzielajacy, znaki.ZnakOtwierajacy, znaki.ZnakZamykajacy, true);
            return cz.Length == 1 ? cz[0] : czlon;
        }

        /// <summary>Symbol równy symbolowi słownika zastępuje analityka z TablicaKonwersji</summary>
        string Podstaw(string sySlow, string symbol)
        {
            if (!string.Equals(symbol, sySlow, StringComparison.OrdinalIgnoreCase) || string.IsNullOrEmpty(TablicaKonwersji)) return symbol;
            foreach (string w in TablicaKonwersji.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] p = w.Split('|');
                if (p.Length == 2 && string.Equals(p[0].Trim(), sySlow, StringComparison.OrdinalIgnoreCase) && p[1].Trim().Length > 0) return p[1].Trim();
            }
            return symbol;
        }

        /// <summary>Nazwa obiektu słownika (null, gdy go nie ma): własne analityki (XSlAnal), kontrahenci (XSlKth), inne słowniki: sam symbol</summary>
        string NazwaObiektu(string sySlow, string symbol)
        {
            if (string.IsNullOrEmpty(symbol)) return null;
            XNagObEw slownik = XNagObEw.DajXNagObEw(sySlow);
            string tabela = (slownik?.tabela ?? "").Trim();
            if (tabela.Equals("XSlAnal", StringComparison.OrdinalIgnoreCase))
            {
                XSlAnal a = XSlAnal.DajObiekt(OkresO, sySlow, symbol);
                return a == null ? null : (string.IsNullOrEmpty(a.nzPelna) ? a.nazwaSkr ?? symbol : a.nzPelna);
            }
            if (tabela.Equals("XSlKth", StringComparison.OrdinalIgnoreCase))
            {
                XSlKth k = XSlKth.DajObiekt(sySlow, symbol);
                return k == null ? null : (string.IsNullOrEmpty(k.naSkrKth) ? k.naKth1 : k.naSkrKth);
            }
            return symbol;
        }

        ZnakiSpecjalneKonta Znaki() => XTPKOpis.DajZnakiKonta(OkresO);

        /// <summary>Nazwy syntetyki i ostatniej analityki konta (i w etykietach)</summary>
        void OdswiezOpis()
        {
            string k = Konto;
            XTPKOpis opis = k.Length == 0 || DesignMode ? null : BezpiecznieDaj(k);
            XTPKOpis synt = null;
            if (opis != null)
            {
                string s = XTPKOpis.DajSyntetyke(k, Znaki());
                synt = s == k ? opis : BezpiecznieDaj(s);
            }
            SyntetykaSymbol = synt?.konto;
            Syntetyka = synt?.nzKonta ?? "";
            bool analityka = opis != null && !string.IsNullOrEmpty(opis.sySlow) && opis != synt;
            AnalitykaKoncowaSymbol = analityka ? opis.Analityka : null;
            AnalitykaKoncowaSySlow = analityka ? opis.sySlow : null;
            AnalitykaKoncowa = analityka ? opis.nzKonta ?? "" : "";
            lblNazwa.Text = opis?.nzKonta ?? "";
            if (KontrolkaSyntetyka != null) KontrolkaSyntetyka.Text = Syntetyka;
            if (KontrolkaAnalitykaKoncowa != null) KontrolkaAnalitykaKoncowa.Text = AnalitykaKoncowa;
        }

        XTPKOpis BezpiecznieDaj(string k)
        {
            try { return XTPKOpis.DajObiekt(OkresO, k); }
            catch (Exception) { return null; }
        }

        /// <summary>Sprawdza pole (wymagane, poprawne konto, własne sprawdzenie); zwraca komunikat błędu albo null</summary>
        public string Sprawdz()
        {
            if (!Enabled || !Visible) return null;
            string blad = _IsOk() ? null : Status;
            if (blad == null) { _ClearErrors(); return null; }
            blad = (NazwaPola.Length > 0 ? NazwaPola + ": " : "") + blad;
            wykrzyknik.SetError(this, blad);
            return blad;
        }

        /// <summary>Usuwa oznaczenie błędu pola</summary>
        public void _ClearErrors()
        {
            wykrzyknik.SetError(this, "");
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            txt.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) wykrzyknik.Dispose();
            base.Dispose(disposing);
        }
    }
}
