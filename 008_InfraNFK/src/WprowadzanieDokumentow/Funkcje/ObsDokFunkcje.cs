using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;

namespace Infra.NFK.WprowadzanieDokumentow.Funkcje
{
    /// <summary>
    /// Funkcje obsługi dowodów księgowych: numeracja dowodów według stosu numerów i formatu numeracji rejestru,
    /// okresy sprawozdawcze operatora, rejestry i dokumenty operatora, kursy walut, okresy VAT, obroty i salda kont,
    /// kontrola dat dowodu, treści dekretów.
    /// </summary>
    [InitDb]
    [InitUpr]
    public static class ObsDokFunkcje
    {
        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>Obroty albo salda strony Winien i Ma</summary>
        public class WNMA
        {
            public decimal wn;
            public decimal ma;
        }

        /// <summary>Kontrahent (słownik i symbol) wskazany analityką konta</summary>
        public class KthKonta
        {
            public string sySlow;
            public string syKth;
            public string nazwa;
        }

        const string grupaDowodow = "DOW";

        static readonly string[] nazwyMiesiecy = { "bilans otwarcia", "styczeń", "luty", "marzec", "kwiecień", "maj", "czerwiec", "lipiec",
            "sierpień", "wrzesień", "październik", "listopad", "grudzień" };

        #region Okresy

        public static DateTime FUNDataSystemowa()
        {
            return DateTime.Now;
        }

        /// <summary>Nazwa miesiąca okresu sprawozdawczego (0 - bilans otwarcia, 90/91 - zamknięcia)</summary>
        public static string FUNOkresyOperatoraOpis(int mies)
        {
            if (mies >= 0 && mies <= 12) return nazwyMiesiecy[mies];
            if (mies == 90) return "zamknięcie roku";
            if (mies == 91) return "po zamknięciu roku";
            return mies.ToString();
        }

        /// <summary>Skrót nazwy miesiąca (trzy litery; BO - bilans otwarcia)</summary>
        public static string FUNOkresyOperatoraOpisSkrot(int mies)
        {
            if (mies == 0) return "BO";
            if (mies >= 1 && mies <= 12) return nazwyMiesiecy[mies].Substring(0, 3);
            return mies.ToString();
        }

        /// <summary>Okres jako tekst rok/miesiąc, np. 2024/03 (miesiąc 0: 2024/BO)</summary>
        public static string FUNOkresyOperatoraOkres(int rok, int mies)
        {
            return rok + "/" + (mies == 0 ? "BO" : mies.ToString("00"));
        }

        public static string DajOpisRokMiesiac(int rok, int mies)
        {
            return FUNOkresyOperatoraOkres(rok, mies) + " " + FUNOkresyOperatoraOpis(mies);
        }

        public static string FUNFormatujOkres(FKOkresySprawozdawcze okres)
        {
            return okres == null ? "" : DajOpisRokMiesiac(okres.rok, okres.mies);
        }

        /// <summary>
        /// Okresy sprawozdawcze, w których operator może wprowadzać dowody: otwarte (status O) miesiące okresu
        /// obrachunkowego, do tabeli FKOkresySprawozdawczeCntrl (Rok, Mies, Okres, Opis)
        /// </summary>
        public static DataSet FUNOkresyOperatora(string oper, DataSet ds, XOkresy okres)
        {
            DataTable dt = ds.Tables["FKOkresySprawozdawczeCntrl"];
            foreach (DataRow r in baza.PolDajDT_DA("select Rok, Mies from FKOkresySprawozdawcze where OkresO=@0 and Status='O' order by Rok, Mies",
                okres.okresO, DbType.Int16, 2).Rows)
            {
                int rok = Convert.ToInt32(r["Rok"]), mies = Convert.ToInt32(r["Mies"]);
                DataRow n = dt.NewRow();
                n["Rok"] = rok;
                n["Mies"] = mies;
                n["Okres"] = FUNOkresyOperatoraOkres(rok, mies);
                n["Opis"] = FUNOkresyOperatoraOpis(mies);
                dt.Rows.Add(n);
            }
            return ds;
        }

        /// <summary>Czy akcja zarządzania dowodami (FKZarzadzanieDowGlob, ustawienie operatora ma pierwszeństwo) jest aktywna</summary>
        public static bool FUNUstalCzyAktywna(string symbolAkcji, XOkresy okres)
        {
            FKZarzadzanieDowOper oper = FKZarzadzanieDowOper.DajObiekt(okres.okresO, upr.Login, symbolAkcji);
            if (oper != null && oper.aktywny.HasValue)
                return oper.aktywny.Value;
            FKZarzadzanieDowGlob glob = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, symbolAkcji);
            return glob != null && glob.aktywny.GetValueOrDefault();
        }

        /// <summary>
        /// Kontrola daty sporządzenia dowodu: musi należeć do okresu obrachunkowego; dowód miesiąca (1-12) ma datę
        /// z tego miesiąca (tylko ostrzeżenie, chyba że kontrolaScisla), bilans otwarcia - z pierwszego miesiąca
        /// </summary>
        public static bool FUNKontrolaDowodDtSporzadzenia(DateTime data, int rok, int mies, bool kontrolaScisla, out string blad, XOkresy okres)
        {
            blad = "";
            if (data.Date < okres.dataOd.Date || data.Date > okres.dataDo.Date)
            {
                blad = "Data sporządzenia dowodu musi należeć do okresu obrachunkowego " + okres.dataOd.ToShortDateString() + " - " + okres.dataDo.ToShortDateString();
                return false;
            }
            if (mies >= 1 && mies <= 12 && (data.Year != rok || data.Month != mies))
            {
                blad = "Data sporządzenia dowodu jest spoza miesiąca " + FUNOkresyOperatoraOkres(rok, mies);
                return !kontrolaScisla;
            }
            return true;
        }

        public static bool FUNKontrolaDowodDtSporzadzenia(DateTime data, int rok, int mies, XOkresy okres)
        {
            string blad;
            return FUNKontrolaDowodDtSporzadzenia(data, rok, mies, false, out blad, okres);
        }

        public static bool FUNKontrolaDowodDtOperacji(DateTime dataOperacji, DateTime dataSporzadzenia, int rok, int mies, XOkresy okres)
        {
            string blad;
            return FUNKontrolaDowodDtOperacji(dataOperacji, dataSporzadzenia, rok, mies, false, out blad, okres);
        }

        /// <summary>Kontrola daty operacji: w okresie obrachunkowym i nie późniejsza niż data sporządzenia</summary>
        public static bool FUNKontrolaDowodDtOperacji(DateTime dataOperacji, DateTime dataSporzadzenia, int rok, int mies, bool kontrolaScisla, out string blad, XOkresy okres)
        {
            blad = "";
            if (dataOperacji.Date > dataSporzadzenia.Date)
            {
                blad = "Data operacji nie może być późniejsza niż data sporządzenia dowodu";
                return false;
            }
            if (dataOperacji.Date < okres.dataOd.Date || dataOperacji.Date > okres.dataDo.Date)
            {
                blad = "Data operacji jest spoza okresu obrachunkowego " + okres.dataOd.ToShortDateString() + " - " + okres.dataDo.ToShortDateString();
                return !kontrolaScisla;
            }
            return true;
        }

        #endregion

        #region Rejestry, dokumenty, treści

        /// <summary>Rejestry, do których operator może wprowadzać dowody (FKRejestryCntrl)</summary>
        public static DataSet FUNRejestryOperatora(string oper, DataSet ds, XOkresy okres)
        {
            return FKZarzadzanieDowOperKlucze.DajWszystkoFUNRejestryOperatora(ds, oper, okres);
        }

        /// <summary>Rejestry operatora rodzajów dziennika z listy rdDziennika, np. "('K','B')"</summary>
        public static DataSet FUNRejestryOperatora(string oper, DataSet ds, string rdDziennika, XOkresy okres)
        {
            return FKZarzadzanieDowOperKlucze.DajWszystkoFUNRejestryOperatora(ds, oper, rdDziennika, okres);
        }

        /// <summary>Rejestry operatora i rejestr modyfikowanego dowodu</summary>
        public static DataSet FUNRejestryOperatoraPlusModyfikowany(string oper, DataSet ds, string syRejestru, XOkresy okres)
        {
            return FKZarzadzanieDowOperKlucze.DajWszystkoFUNRejestryOperatoraPlusModyfikowany(ds, oper, syRejestru, okres);
        }

        /// <summary>Rodzaje dokumentów rejestru (FKDokumentyCntrl); syDokumentu - dokument dowodu, dodawany gdy go nie ma</summary>
        public static DataSet FUNDokumentyRejestru(string syRejestru, DataSet ds, XOkresy okres, string syDokumentu = "")
        {
            return baza.PolDajDS_DA("select d.SyDokumentu, d.NzDokumentu, d.SyDokumentu + ' - ' + d.NzDokumentu as SyNzDokumentu from FKDokumenty d " +
                "where d.OkresO=@0 and (exists (select 1 from FKRejestryDokumenty r where r.OkresO=d.OkresO and r.SyDokumentu=d.SyDokumentu and r.SyRejestru=@1) or d.SyDokumentu=@2) " +
                "order by d.SyDokumentu", "FKDokumentyCntrl", ds,
                okres.okresO, DbType.Int16, 2, syRejestru ?? "", DbType.AnsiString, Math.Max(1, (syRejestru ?? "").Length),
                syDokumentu ?? "", DbType.AnsiString, Math.Max(1, (syDokumentu ?? "").Length));
        }

        /// <summary>Grupa treści dekretów rejestru (treści są wspólne dla rodzaju rejestru)</summary>
        public static string FUNTresciDowoduGrupaTresci(FKRejestry rejestr)
        {
            return rejestr.rdRejestru;
        }

        /// <summary>Wybór treści dekretu z treści grupy rejestru (null - nie wybrano)</summary>
        public static FKTresciDekrety FUNTresciDekretu(FKRejestry rejestr, IWin32Window oknoRodzica, XOkresy okres)
        {
            return WybierzTresc(FKTresciDekrety.DajWszystkoDekret(new DataSet(), FUNTresciDowoduGrupaTresci(rejestr), true), oknoRodzica);
        }

        /// <summary>Wybór treści dowodu z treści grupy rejestru (null - nie wybrano)</summary>
        public static FKTresciDekrety FUNTresciDowodu(FKRejestry rejestr, IWin32Window oknoRodzica, XOkresy okres)
        {
            return WybierzTresc(FKTresciDekrety.DajWszystkoDowod(new DataSet(), FUNTresciDowoduGrupaTresci(rejestr), true), oknoRodzica);
        }

        static FKTresciDekrety WybierzTresc(DataSet ds, IWin32Window oknoRodzica)
        {
            if (ds.Tables.Count == 0) return null;
            DataRow r = WybierzWiersz(ds.Tables[0], "Wybór treści", oknoRodzica);
            return r == null ? null : FKTresciDekrety.DataRow2FKTresciDekrety(r);
        }

        /// <summary>Okno wyboru wiersza tabeli (null - anulowano)</summary>
        internal static DataRow WybierzWiersz(DataTable dt, string tytul, IWin32Window oknoRodzica)
        {
            using (Form frm = new Form { Text = tytul, ClientSize = new Size(560, 360), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                DataGridView grid = new DataGridView
                {
                    Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                    MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, DataSource = dt
                };
                Button ok = new Button { Name = "btnWybierz", Text = "Wybierz", DialogResult = DialogResult.OK };
                Button anuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", DialogResult = DialogResult.Cancel };
                FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
                przyciski.Controls.AddRange(new Control[] { anuluj, ok });
                frm.Controls.Add(grid);
                frm.Controls.Add(przyciski);
                frm.AcceptButton = ok;
                frm.CancelButton = anuluj;
                grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) frm.DialogResult = DialogResult.OK; };
                if (frm.ShowDialog(oknoRodzica) != DialogResult.OK || grid.CurrentRow == null)
                    return null;
                return ((DataRowView)grid.CurrentRow.DataBoundItem).Row;
            }
        }

        #endregion

        #region Numeracja dowodów

        /// <summary>Miesiąc stosu numerów rejestru: 0 przy numeracji rocznej</summary>
        static int MiesiacStosu(FKRejestry rejestr, int mies)
        {
            return rejestr.jakOkresNum == 'R' ? 0 : mies;
        }

        /// <summary>
        /// Numer ze stosu numerów dowodów rejestru w miesiącu (albo roku) okresu sprawozdawczego. Rejestr z ręczną numeracją
        /// nie ma numerów: null. pobierzNowy - pobiera następny numer (stos zapamiętuje go jako ostatnio nadany);
        /// inaczej zwraca stan stosu. Zarezerwowany, jeśli podany, nie jest zastępowany nowym numerem, gdy nadal jest
        /// ostatnim numerem stosu (zwracany jest on sam).
        /// </summary>
        public static FKStosNumDok DajNumerDowod(string syRejestru, FKOkresySprawozdawcze okres, FKStosNumDok zarezerwowany = null, bool pobierzNowy = true, bool mimoRecznejNumeracji = false)
        {
            FKRejestry rejestr = FKRejestry.DajObiekt(okres.okresO, syRejestru);
            if (rejestr == null || (rejestr.jakNumeracja != 'A' && !mimoRecznejNumeracji))
                return null;
            int mies = MiesiacStosu(rejestr, okres.mies);
            FKStosNumDok stos = FKStosNumDok.DajObiekt(okres.okresO, grupaDowodow, okres.rok, mies, syRejestru);
            if (stos == null)
            {
                stos = new FKStosNumDok(okres.okresO, grupaDowodow, okres.rok, mies, syRejestru, 0, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                if (pobierzNowy) stos.Dopisz();
            }
            if (!pobierzNowy)
                return stos;
            if (zarezerwowany != null && zarezerwowany.kluczNumeracji == syRejestru && zarezerwowany.rok == stos.rok && zarezerwowany.mies == stos.mies
                && zarezerwowany.numer == stos.numer)
                return zarezerwowany;
            // następny wolny numer: nie zajęty przez dowód rejestru
            int numer = stos.numer;
            do
                numer++;
            while (FKDowNag.CzyIstnieje(okres.okresO, okres.rok, okres.mies, DajNrDowodu_FK(syRejestru, okres, numer)));
            stos.numer = numer;
            stos.oper = upr.Login;
            stos.Modyfikuj();
            return stos;
        }

        /// <summary>
        /// Numer ze stosu jak wyżej. Zarezerwowany numer pobrany ze stosu (zarezerwowanyZeStosu), który należy do innego
        /// rejestru albo miesiąca, wraca do stosu (zwolnionoNumer); pobranoZeStosu - wynik jest nowym numerem ze stosu.
        /// </summary>
        public static FKStosNumDok DajNumerDowod(string syRejestru, FKOkresySprawozdawcze okres, out bool pobranoZeStosu, out bool zwolnionoNumer,
            FKStosNumDok zarezerwowany, bool pobierzNowy, bool zarezerwowanyZeStosu)
        {
            zwolnionoNumer = false;
            FKRejestry rejestr = FKRejestry.DajObiekt(okres.okresO, syRejestru);
            if (zarezerwowany != null && zarezerwowanyZeStosu && (rejestr == null || zarezerwowany.kluczNumeracji != syRejestru
                || zarezerwowany.rok != okres.rok || zarezerwowany.mies != MiesiacStosu(rejestr, okres.mies)))
            {
                zarezerwowany.ZwrocNumer();
                zwolnionoNumer = true;
                zarezerwowany = null;
            }
            FKStosNumDok wynik = DajNumerDowod(syRejestru, okres, zarezerwowany, pobierzNowy, false);
            pobranoZeStosu = wynik != null && pobierzNowy && !ReferenceEquals(wynik, zarezerwowany);
            return wynik;
        }

        /// <summary>Numer dowodu w formacie numeracji rejestru dla numeru kolejnego</summary>
        public static string DajNrDowodu_FK(string syRejestru, FKOkresySprawozdawcze okres, int numer)
        {
            return DajNrDowodu_FK(okres.okresO, syRejestru, syRejestru, okres.rok, okres.mies, numer);
        }

        /// <summary>
        /// Numer dowodu według formatu numeracji rejestru: X - znaki symbolu (przedrostka), 9 - cyfry numeru kolejnego
        /// (z zerami wiodącymi), R - rok, M - miesiąc, inne znaki bez zmian; np. XXXX-99999: KA01-00012
        /// </summary>
        public static string DajNrDowodu_FK(int okresO, string syRejestru, string przedrostek, int rok, int mies, int numer)
        {
            FKRejestry rejestr = FKRejestry.DajObiekt(okresO, syRejestru);
            string format = rejestr?.syFormatuNum;
            if (string.IsNullOrEmpty(format))
                return (przedrostek ?? syRejestru) + "/" + numer;
            StringBuilder sb = new StringBuilder();
            foreach (var (znak, dlugosc) in Odcinki(format))
            {
                switch (znak)
                {
                    case 'X': sb.Append(przedrostek ?? syRejestru); break;
                    case '9': sb.Append(numer.ToString().PadLeft(dlugosc, '0')); break;
                    case 'R': sb.Append(rok.ToString().PadLeft(4, '0').Substring(4 - Math.Min(dlugosc, 4))); break;
                    case 'M': sb.Append(mies.ToString().PadLeft(dlugosc, '0')); break;
                    default: sb.Append(znak, dlugosc); break;
                }
            }
            return sb.ToString();
        }

        /// <summary>Kolejne odcinki formatu: znak i liczba jego powtórzeń</summary>
        static IEnumerable<(char, int)> Odcinki(string format)
        {
            for (int i = 0; i < format.Length;)
            {
                int j = i;
                while (j < format.Length && format[j] == format[i]) j++;
                yield return (format[i], j - i);
                i = j;
            }
        }

        /// <summary>Wzorzec (wyrażenie regularne) numerów formatu numeracji rejestru; grupa "numer" to numer kolejny</summary>
        static string Wzorzec(string syRejestru, FKOkresySprawozdawcze okres, out bool maNumer)
        {
            FKRejestry rejestr = FKRejestry.DajObiekt(okres.okresO, syRejestru);
            string format = rejestr?.syFormatuNum;
            maNumer = false;
            if (string.IsNullOrEmpty(format))
                return "^" + System.Text.RegularExpressions.Regex.Escape(syRejestru + "/") + "(?<numer>[0-9]+)$";
            StringBuilder sb = new StringBuilder("^");
            foreach (var (znak, dlugosc) in Odcinki(format))
            {
                switch (znak)
                {
                    case 'X': sb.Append(System.Text.RegularExpressions.Regex.Escape(syRejestru)); break;
                    case '9': sb.Append(maNumer ? "[0-9]{" + dlugosc + "}" : "(?<numer>[0-9]{1," + dlugosc + "})"); maNumer = true; break;
                    case 'R': sb.Append(System.Text.RegularExpressions.Regex.Escape(okres.rok.ToString().PadLeft(4, '0').Substring(4 - Math.Min(dlugosc, 4)))); break;
                    case 'M': sb.Append(System.Text.RegularExpressions.Regex.Escape(okres.mies.ToString().PadLeft(dlugosc, '0'))); break;
                    default: sb.Append(System.Text.RegularExpressions.Regex.Escape(new string(znak, dlugosc))); break;
                }
            }
            return sb.Append("$").ToString();
        }

        /// <summary>Czy numer dowodu ma postać formatu numeracji rejestru</summary>
        public static bool CzyNumerPasujeDoFormatuNum(string syRejestru, FKOkresySprawozdawcze okres, string numerDowodu)
        {
            bool maNumer;
            string wzorzec = Wzorzec(syRejestru, okres, out maNumer);
            return numerDowodu != null && System.Text.RegularExpressions.Regex.IsMatch(numerDowodu, wzorzec, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        /// <summary>Numer kolejny zawarty w numerze dowodu zgodnym z formatem numeracji rejestru (0 - brak)</summary>
        public static int DajNumerWgFormatuNumeracji(string syRejestru, FKOkresySprawozdawcze okres, string numerDowodu)
        {
            bool maNumer;
            var m = System.Text.RegularExpressions.Regex.Match(numerDowodu ?? "", Wzorzec(syRejestru, okres, out maNumer), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return m.Success && m.Groups["numer"].Success ? int.Parse(m.Groups["numer"].Value) : 0;
        }

        /// <summary>Numer dowodu z numeru stosu (pusty, gdy nie ma numeru - numeracja ręczna)</summary>
        public static string FUNAutoNumerDowod(string syRejestru, FKOkresySprawozdawcze okres, FKStosNumDok numer)
        {
            return numer == null ? "" : DajNrDowodu_FK(syRejestru, okres, numer.numer);
        }

        /// <summary>Czy numeru dowodu nie ma jeszcze w miesiącu okresu (numer wolny)</summary>
        public static bool FUNSprawdzDowod(string numerDowodu, FKOkresySprawozdawcze okres)
        {
            return !string.IsNullOrEmpty(numerDowodu) && !FKDowNag.CzyIstnieje(okres.okresO, okres.rok, okres.mies, numerDowodu);
        }

        /// <summary>Numery rejestru w miesiącu (roku) okresu niezajęte przez dowody, do ostatniego numeru stosu</summary>
        public static string[] FUNWolneNumeryDowod(string syRejestru, FKOkresySprawozdawcze okres)
        {
            FKStosNumDok stos = DajNumerDowod(syRejestru, okres, null, false, true);
            List<string> wolne = new List<string>();
            if (stos == null) return wolne.ToArray();
            for (int numer = 1; numer <= stos.numer; numer++)
            {
                string nr = DajNrDowodu_FK(syRejestru, okres, numer);
                if (!FKDowNag.CzyIstnieje(okres.okresO, okres.rok, okres.mies, nr))
                    wolne.Add(nr);
            }
            return wolne.ToArray();
        }

        #endregion

        #region Kursy walut, okresy VAT

        const string bankKursow = "NBP";

        /// <summary>Data kursu dokumentu: dzień roboczy poprzedzający datę dokumentu, chyba że podana ręcznie</summary>
        public static DateTime FUNUstalDateKursuDok(bool dataRecznie, DateTime data)
        {
            if (dataRecznie) return data.Date;
            DateTime d = data.Date.AddDays(-1);
            while (d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday) d = d.AddDays(-1);
            return d;
        }

        /// <summary>Data kursu księgi dla rejestru: jak data kursu dokumentu</summary>
        public static DateTime FUNUstalDateKursuKsiegi(string rdRejestru, bool dataRecznie, DateTime dataDok)
        {
            return FUNUstalDateKursuDok(dataRecznie, dataDok);
        }

        /// <summary>Kurs średni waluty (za jednostkę) z tabeli kursów banku NBP na dzień; złoty i brak kursu: 1</summary>
        public static decimal FUNUstalKursKsiegi(string rdRejestru, string syWaluty, DateTime data, FKOkresySprawozdawcze okres)
        {
            DateTime? d;
            return FUNUstalKursVAT(syWaluty, data, okres.okresO, out d);
        }

        /// <summary>Kurs średni waluty (za jednostkę) na dzień; złoty i brak kursu: 1</summary>
        public static decimal FUNUstalKursVAT(string syWaluty, DateTime data, int okresO)
        {
            DateTime? d;
            return FUNUstalKursVAT(syWaluty, data, okresO, out d);
        }

        /// <summary>Kurs średni waluty (za jednostkę) na dzień i data tabeli, z której pochodzi; złoty i brak kursu: 1</summary>
        public static decimal FUNUstalKursVAT(string syWaluty, DateTime data, int okresO, out DateTime? dataKursu)
        {
            dataKursu = null;
            if (string.IsNullOrEmpty(syWaluty) || syWaluty == "PLN")
                return 1;
            XTabKursowWalut kurs = XTabKursowWalut.DajObiekt(okresO, bankKursow, syWaluty, data);
            if (kurs == null || !kurs.kursSredni.HasValue)
                return 1;
            dataKursu = kurs.dataObOd;
            return kurs.kursSredni.Value / Math.Max(1, kurs.jePrzelicz.GetValueOrDefault(1));
        }

        /// <summary>Wybór kursu waluty z tabeli kursów okresu (null - nie wybrano)</summary>
        public static XTabKursowWalut FUNHelpKursWalut(string syWaluty, int miejscPoPrzecinku, string tKursuBank, FKOkresySprawozdawcze okres, IWin32Window oknoRodzica)
        {
            DataTable dt = baza.PolDajDT_DA("select TKursuBank, SyWaluty, DataObOd, KursSredni, JePrzelicz, NrTabeli from XTabKursowWalut where OkresO=@0 and SyWaluty=@1 order by DataObOd desc",
                okres.okresO, DbType.Int16, 2, syWaluty ?? "", DbType.AnsiString, Math.Max(1, (syWaluty ?? "").Length));
            DataRow r = WybierzWiersz(dt, "Kursy waluty " + syWaluty, oknoRodzica);
            if (r == null) return null;
            return new XTabKursowWalut
            {
                okresO = okres.okresO, tKursuBank = r["TKursuBank"].ToString(), syWaluty = r["SyWaluty"].ToString(), dataObOd = Convert.ToDateTime(r["DataObOd"]),
                kursSredni = r.IsNull("KursSredni") ? (decimal?)null : Math.Round(Convert.ToDecimal(r["KursSredni"]), Math.Max(miejscPoPrzecinku, 4)),
                jePrzelicz = r.IsNull("JePrzelicz") ? 1 : Convert.ToInt32(r["JePrzelicz"]), nrTabeli = r["NrTabeli"].ToString()
            };
        }

        /// <summary>
        /// Okres VAT dokumentu. Funkcja kwalifikacji (FKFunKwVat) mówi, czy VAT jest należny (A) czy naliczony (B).
        /// Obowiązek VAT należnego powstaje w dniu podanym (dataObVatNalezny), a bez niej - dostawy, wystawienia,
        /// dowodu; prawo do VAT naliczonego - w dniu podanym (dataObVatNaliczony), wpływu, wystawienia, dowodu.
        /// Rok i miesiąc VAT to rok i miesiąc tej daty; data graniczna to ostatni dzień tego miesiąca.
        /// </summary>
        public static FUNUstalOkresVat FUNUstalOkresVat(DateTime? dataWystawienia, DateTime? terminZaplaty, DateTime? dataObVatNalezny, DateTime? dataDostawy,
            DateTime? dataDowodu, DateTime? dataWplywu, DateTime? dataObVatNaliczony, FKOkresySprawozdawcze okres, string rdRejestru, string syFunKwVat)
        {
            FUNUstalOkresVat wynik = new FUNUstalOkresVat();
            char? jakiVat = null;
            if (!string.IsNullOrEmpty(syFunKwVat) && okres != null)
            {
                DataTable dt = baza.PolDajDT_DA("select top 1 JakiVat from FKFunKwVat where SyFunKwVat=@0 and (RokObOd<@1 or (RokObOd=@1 and McObOd<=@2)) order by RokObOd desc, McObOd desc",
                    syFunKwVat, DbType.AnsiString, syFunKwVat.Length, okres.rok, DbType.Int16, 2, Math.Max(1, okres.mies), DbType.Int16, 2);
                if (dt.Rows.Count > 0 && dt.Rows[0]["JakiVat"].ToString().Length > 0)
                    jakiVat = dt.Rows[0]["JakiVat"].ToString()[0];
            }
            wynik.CzyVatNalezny = jakiVat == 'A';
            wynik.CzyVatNaliczony = jakiVat == 'B';
            wynik.DataObVatNalezny = dataObVatNalezny ?? dataDostawy ?? dataWystawienia ?? dataDowodu;
            wynik.DataObVatNaliczony = dataObVatNaliczony ?? dataWplywu ?? dataWystawienia ?? dataDowodu;
            if (wynik.DataObVatNalezny.HasValue)
            {
                wynik.RokVatNalezny = wynik.DataObVatNalezny.Value.Year;
                wynik.MiesiacVatNalezny = wynik.DataObVatNalezny.Value.Month;
                wynik.DataGranicznaVatNalezny = new DateTime(wynik.RokVatNalezny.Value, wynik.MiesiacVatNalezny.Value, 1).AddMonths(1).AddDays(-1);
            }
            if (wynik.DataObVatNaliczony.HasValue)
            {
                wynik.RokVatNaliczony = wynik.DataObVatNaliczony.Value.Year;
                wynik.MiesiacVatNaliczony = wynik.DataObVatNaliczony.Value.Month;
                wynik.DataGranicznaVatNaliczony = new DateTime(wynik.RokVatNaliczony.Value, wynik.MiesiacVatNaliczony.Value, 1).AddMonths(1).AddDays(-1);
            }
            return wynik;
        }

        #endregion

        #region Obroty i salda kont

        /// <summary>Kontrahent wskazany analityką konta (słownik kontrahentów konta i symbol z analityki), null - konto bez kontrahenta</summary>
        public static KthKonta FUNUstalKontrahentaDlaKonta(string konto, FKOkresySprawozdawcze okres)
        {
            if (string.IsNullOrEmpty(konto) || okres == null) return null;
            XTPKOpis opis = XTPKOpis.DajObiekt(okres.okresO, konto);
            if (opis == null || string.IsNullOrEmpty(opis.sySlow) || string.IsNullOrEmpty(opis.Analityka)) return null;
            DataTable dt = baza.PolDajDT_DA("select SySlow, SyKth, NaSkrKth from XSlKth where SySlow=@0 and SyKth=@1",
                opis.sySlow, DbType.AnsiString, opis.sySlow.Length, opis.Analityka, DbType.AnsiString, opis.Analityka.Length);
            if (dt.Rows.Count == 0) return null;
            return new KthKonta { sySlow = dt.Rows[0]["SySlow"].ToString(), syKth = dt.Rows[0]["SyKth"].ToString(), nazwa = dt.Rows[0]["NaSkrKth"].ToString() };
        }

        /// <summary>Obroty konta (i kont podrzędnych) w okresie obrachunkowym z dowodów okresu do miesiąca okresu sprawozdawczego</summary>
        static WNMA Obroty(string konto, FKOkresySprawozdawcze okres, string syWaluty)
        {
            WNMA w = new WNMA();
            if (string.IsNullOrEmpty(konto) || okres == null) return w;
            string kwotaWN = syWaluty == null ? "d.DekretKwotaWN" : "case when w.SyWalWN=@2 then w.DekretKwotaWalWN else 0 end";
            string kwotaMA = syWaluty == null ? "d.DekretKwotaMA" : "case when w.SyWalMA=@2 then w.DekretKwotaWalMA else 0 end";
            string zWaluta = syWaluty == null ? "" : " left join FKDekretyWaluta w on w.OkresO=d.OkresO and w.Rok=d.Rok and w.Mies=d.Mies and w.DowodNr=d.DowodNr and w.NrPozycjiKs=d.NrPozycjiKs and w.NrDekretu=d.NrDekretu";
            DataTable dt = baza.PolDajDT_DA(
                "select sum(case when d.KontoWN=@1 or d.KontoWN like @3 then " + kwotaWN + " else 0 end) ObrotyWN," +
                " sum(case when d.KontoMA=@1 or d.KontoMA like @3 then " + kwotaMA + " else 0 end) ObrotyMA from FKDekrety d" + zWaluta +
                " where d.OkresO=@0 and (d.Rok<@4 or d.Rok=@4 and d.Mies<=@5) and (d.KontoWN=@1 or d.KontoWN like @3 or d.KontoMA=@1 or d.KontoMA like @3)",
                okres.okresO, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length, syWaluty ?? "", DbType.AnsiString, Math.Max(1, (syWaluty ?? "").Length),
                konto + "-%", DbType.AnsiString, konto.Length + 2, okres.rok, DbType.Int16, 2, okres.mies, DbType.Int16, 2);
            if (dt.Rows.Count > 0)
            {
                w.wn = dt.Rows[0].IsNull("ObrotyWN") ? 0 : Convert.ToDecimal(dt.Rows[0]["ObrotyWN"]);
                w.ma = dt.Rows[0].IsNull("ObrotyMA") ? 0 : Convert.ToDecimal(dt.Rows[0]["ObrotyMA"]);
            }
            return w;
        }

        static WNMA Saldo(WNMA obroty)
        {
            decimal s = obroty.wn - obroty.ma;
            return new WNMA { wn = s > 0 ? s : 0, ma = s < 0 ? -s : 0 };
        }

        public static decimal FUNWyliczObrotyWN(string konto, FKOkresySprawozdawcze okres) { return Obroty(konto, okres, null).wn; }
        public static decimal FUNWyliczObrotyMA(string konto, FKOkresySprawozdawcze okres) { return Obroty(konto, okres, null).ma; }
        public static WNMA FUNWyliczSaldo(string konto, FKOkresySprawozdawcze okres) { return Saldo(Obroty(konto, okres, null)); }
        public static decimal FUNWyliczObrotyWalWN(string konto, FKOkresySprawozdawcze okres, string syWaluty) { return Obroty(konto, okres, syWaluty ?? "").wn; }
        public static decimal FUNWyliczObrotyWalMA(string konto, FKOkresySprawozdawcze okres, string syWaluty) { return Obroty(konto, okres, syWaluty ?? "").ma; }
        public static WNMA FUNWyliczSaldoWal(string konto, FKOkresySprawozdawcze okres, string syWaluty) { return Saldo(Obroty(konto, okres, syWaluty ?? "")); }

        /// <summary>Dopisuje kwotę do bieżących obrotów konta w miesiącu okresu sprawozdawczego (strona "WN" albo "MA")</summary>
        public static void FUNAktualizacjaTPKObrotyBiezace(FKOkresySprawozdawcze okres, XTPKOpis konto, decimal kwota, string strona)
        {
            if (konto == null || kwota == 0) return;
            string kolumna = strona == "WN" ? "ObrotyWN" : "ObrotyMA";
            object[] p = { okres.okresO, DbType.Int16, 2, okres.rok, DbType.Int16, 2, okres.mies, DbType.Int16, 2, konto.konto, DbType.AnsiString, konto.konto.Length,
                kwota, DbType.Decimal, 17, upr.Login, DbType.AnsiString, upr.Login.Length };
            if (baza.PolBezW("update FKTPKObrotyBiezace set " + kolumna + "=isnull(" + kolumna + ",0)+@4, Oper=@5, DataCzas=GetDate() where OkresO=@0 and Rok=@1 and Mies=@2 and Konto=@3", p) == 0)
                baza.PolBezW("insert into FKTPKObrotyBiezace(OkresO, Rok, Mies, Konto, ObrotyWN, ObrotyMA, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, " +
                    (strona == "WN" ? "@4, 0" : "0, @4") + ", @5, GetDate(), @5, GetDate())", p);
        }

        /// <summary>Dopisuje kwotę w walucie do bieżących obrotów walutowych konta w miesiącu okresu sprawozdawczego</summary>
        public static void FUNAktualizacjaTPKObrotyBiezaceWaluta(FKOkresySprawozdawcze okres, XTPKOpis konto, decimal kwota, string syWaluty, string strona)
        {
            if (konto == null || kwota == 0 || string.IsNullOrEmpty(syWaluty)) return;
            string kolumna = strona == "WN" ? "ObrotyWN" : "ObrotyMA";
            object[] p = { okres.okresO, DbType.Int16, 2, okres.rok, DbType.Int16, 2, okres.mies, DbType.Int16, 2, konto.konto, DbType.AnsiString, konto.konto.Length,
                syWaluty, DbType.AnsiString, syWaluty.Length, kwota, DbType.Decimal, 17, upr.Login, DbType.AnsiString, upr.Login.Length };
            if (baza.PolBezW("update FKTPKObrotyBiezaceWaluta set " + kolumna + "=isnull(" + kolumna + ",0)+@5, Oper=@6, DataCzas=GetDate() where OkresO=@0 and Rok=@1 and Mies=@2 and Konto=@3 and SyWaluty=@4", p) == 0)
                baza.PolBezW("insert into FKTPKObrotyBiezaceWaluta(OkresO, Rok, Mies, Konto, SyWaluty, ObrotyWN, ObrotyMA, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, " +
                    (strona == "WN" ? "@5, 0" : "0, @5") + ", @6, GetDate(), @6, GetDate())", p);
        }

        #endregion
    }

    /// <summary>Okres VAT należnego i naliczonego dokumentu (wynik ObsDokFunkcje.FUNUstalOkresVat)</summary>
    public class FUNUstalOkresVat
    {
        public bool? CzyVatNalezny;
        public DateTime? DataObVatNalezny;
        public int? RokVatNalezny;
        public int? MiesiacVatNalezny;
        public DateTime? DataGranicznaVatNalezny;
        public bool? CzyVatNaliczony;
        public DateTime? DataObVatNaliczony;
        public int? RokVatNaliczony;
        public int? MiesiacVatNaliczony;
        public DateTime? DataGranicznaVatNaliczony;

    }
}
