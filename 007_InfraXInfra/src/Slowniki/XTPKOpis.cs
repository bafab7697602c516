using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Konto planu kont okresu (tabela XTPKOpis modułu FK). Numer konta składa się z członów rozdzielonych
    /// znakiem rozdzielającym (ZnakiSpecjalneKonta, np. "200-01"); człon analityki słownikowej może być ujęty
    /// w znaki otwierający i zamykający (np. "200-(KA-01)"), wtedy znak rozdzielający wewnątrz niego nie dzieli
    /// konta. Konto nadrzędne to konto bez ostatniego członu, syntetyka to pierwszy człon.
    /// </summary>
    [InitDb, InitUpr]
    public class XTPKOpis
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        const string Kolumny = "OkresO, Poziom, SySlow, Konto, NzKonta, NzPelnaKonta, KontoParent, Analityka, StatusDopisaniaInt, Ksiegowalny, " +
            "JakieSaldo, RdKonta, StronaSalda, TpKonta, Znacznik, Walutowe, Komentarz512, Rozrachunkowe, RodzRozrach, KartotekaRozr, SyWaluty, " +
            "OperZaloz, DataCzasZaloz, Info, Oper, DataCzas";

        public int okresO;
        public int poziom;
        public string sySlow;
        public string konto;
        public string nzKonta;
        public string nzPelnaKonta;
        public string kontoParent;
        /// <summary>Symbol obiektu słownika (SySlow), którego analityką jest konto</summary>
        public string Analityka;
        /// <summary>Symbol analityki (Analityka)</summary>
        public string syAnal { get => Analityka; set => Analityka = value; }
        public string tpKonta;
        public string rdKonta;
        public string jakieSaldo;
        public string stronaSalda;
        public int statusDopisaniaInt;
        public bool ksiegowalny;
        public bool walutowe;
        public bool rozrachunkowe;
        public char rodzRozrach;
        /// <summary>Kod kartoteki rozrachunków konta (np. P, N, G; spacja: brak)</summary>
        public char kartotekaRozr;
        public string komentarz512;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>Konto z wiersza tabeli XTPKOpis</summary>
        public static XTPKOpis DataRow2XTPKOpis(DataRow dr)
        {
            return new XTPKOpis
            {
                okresO = Kol.I(dr, "OkresO") ?? 0, poziom = Kol.I(dr, "Poziom") ?? 0, sySlow = Kol.T(dr, "SySlow"), konto = Kol.T(dr, "Konto"),
                nzKonta = Kol.T(dr, "NzKonta"), nzPelnaKonta = Kol.T(dr, "NzPelnaKonta"), kontoParent = Kol.T(dr, "KontoParent"),
                Analityka = Kol.T(dr, "Analityka"), tpKonta = Kol.T(dr, "TpKonta"), rdKonta = Kol.T(dr, "RdKonta"),
                jakieSaldo = Kol.T(dr, "JakieSaldo"), stronaSalda = Kol.T(dr, "StronaSalda"),
                statusDopisaniaInt = Kol.I(dr, "StatusDopisaniaInt") ?? 0, ksiegowalny = Kol.B(dr, "Ksiegowalny") ?? false,
                walutowe = Kol.B(dr, "Walutowe") ?? false, rozrachunkowe = Kol.B(dr, "Rozrachunkowe") ?? false,
                rodzRozrach = Kol.C(dr, "RodzRozrach") ?? ' ', kartotekaRozr = Kol.C(dr, "KartotekaRozr") ?? ' ',
                komentarz512 = Kol.T(dr, "Komentarz512"), oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }

        /// <summary>Konto okresu albo null</summary>
        public static XTPKOpis DajObiekt(int okresO, string konto)
        {
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from XTPKOpis where OkresO = @0 and Konto = @1", Par.L(Par.I(okresO), Par.T(konto)));
            return dt.Rows.Count == 0 ? null : DataRow2XTPKOpis(dt.Rows[0]);
        }

        /// <summary>Konta okresu, których kontem nadrzędnym jest podane (bez niego samego)</summary>
        public static XTPKOpis[] DajPodrzedne(int okresO, string kontoParent)
        {
            return baza.PolDajDT_DA("select " + Kolumny + " from XTPKOpis where OkresO = @0 and KontoParent = @1 and Konto <> @1 order by Konto",
                Par.L(Par.I(okresO), Par.T(kontoParent))).Rows.Cast<DataRow>().Select(DataRow2XTPKOpis).ToArray();
        }

        /// <summary>
        /// Znaki budowy numeru konta okresu z parametrów FK (10ZnakR, 20ZnakSOtw, 30ZnakSZam); bez parametru: '-', '(' i ')'
        /// </summary>
        public static ZnakiSpecjalneKonta DajZnakiKonta(int okresO)
        {
            char Znak(string syParam, char domyslny)
            {
                string t = baza.PolDajStr("select TekstParam from FKParGlob where OkresO = @0 and SyParam = @1", Par.L(Par.I(okresO), Par.T(syParam)));
                return string.IsNullOrEmpty(t) ? domyslny : t[0];
            }
            return new ZnakiSpecjalneKonta(Znak("10ZnakR", '-'), Znak("20ZnakSOtw", '('), Znak("30ZnakSZam", ')'));
        }

        /// <summary>Dopisuje konto do planu kont (operator zakładający i zmieniający: oper)</summary>
        public static void Dopisz(XTPKOpis o, string oper)
        {
            DateTime teraz = DateTime.Now;
            baza.PolBezW("insert into XTPKOpis (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25)",
                Par.L(Par.I(o.okresO), Par.S(o.poziom), Par.T(o.sySlow), Par.T(o.konto), Par.T(o.nzKonta), Par.T(o.nzPelnaKonta), Par.T(o.kontoParent),
                    Par.T(o.Analityka), Par.I(o.statusDopisaniaInt), Par.B(o.ksiegowalny), Par.T(o.jakieSaldo), Par.T(o.rdKonta), Par.T(o.stronaSalda),
                    Par.T(o.tpKonta), Par.T(null), Par.B(o.walutowe), Par.T(o.komentarz512), Par.B(o.rozrachunkowe),
                    Par.C(o.rodzRozrach == '\0' || o.rodzRozrach == ' ' ? (char?)null : o.rodzRozrach), Par.C(o.kartotekaRozr == '\0' || o.kartotekaRozr == ' ' ? (char?)null : o.kartotekaRozr), Par.T(null),
                    Par.T(oper), Par.Dt(teraz), Par.T(null), Par.T(oper), Par.Dt(teraz)));
        }

        /// <summary>Czy konto jest w planie kont okresu</summary>
        public static bool CzyIstnieje(int okresO, string konto)
        {
            return baza.PolDajInt("select count(*) from XTPKOpis where OkresO = @0 and Konto = @1", Par.L(Par.I(okresO), Par.T(konto))) > 0;
        }

        /// <summary>Konto w ostatnim (najpóźniejszym) okresie, w którego planie kont jest; null, gdy nie ma go w żadnym</summary>
        public static XTPKOpis DajOstatniOkresOZKontem(string konto)
        {
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from XTPKOpis where Konto = @0 order by OkresO desc", Par.L(Par.T(konto)));
            return dt.Rows.Count == 0 ? null : DataRow2XTPKOpis(dt.Rows[0]);
        }

        /// <summary>Numery wszystkich kont okresu, posortowane (do Array.BinarySearch)</summary>
        public static string[] DajWszystkieKonta(int okresO)
        {
            string[] konta = baza.PolDajDT_DA("select Konto from XTPKOpis where OkresO = @0", Par.L(Par.I(okresO)))
                .Rows.Cast<DataRow>().Select(r => r["Konto"].ToString()).ToArray();
            Array.Sort(konta);
            return konta;
        }

        /// <summary>Plan kont okresu do zbioru danych (tabela "XTPKOpis")</summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            return baza.PolDajDS_DA("select " + Kolumny + " from XTPKOpis where OkresO = @0 order by Konto", "XTPKOpis", ds, Par.L(Par.I(okresO)));
        }

        /// <summary>Skrócone opisy wszystkich kont okresu, posortowane po numerze konta (do BinarySearch)</summary>
        public static XTPKOpisSkrot[] DajWszystkoSkrot(int okresO)
        {
            return Skroty("where OkresO = @0", Par.L(Par.I(okresO)));
        }

        /// <summary>Skrócone opisy kont okresu bez kont oznaczonych do usunięcia (StatusDopisaniaInt -1), posortowane po numerze</summary>
        public static XTPKOpisSkrot[] DajWszystkoSkrotStatusNieMinusJeden(int okresO)
        {
            return Skroty("where OkresO = @0 and isnull(StatusDopisaniaInt, 0) <> -1", Par.L(Par.I(okresO)));
        }

        /// <summary>Skrócone opisy kont okresu z danego poziomu (0: syntetyki), posortowane po numerze</summary>
        public static XTPKOpisSkrot[] DajWszystkoZPoziomuSkrot(int okresO, int poziom)
        {
            return Skroty("where OkresO = @0 and Poziom = @1", Par.L(Par.I(okresO), Par.S(poziom)));
        }

        static XTPKOpisSkrot[] Skroty(string warunek, object[] parametry)
        {
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from XTPKOpis " + warunek, parametry);
            XTPKOpisSkrot[] wynik = dt.Rows.Cast<DataRow>().Select(r => new XTPKOpisSkrot(DataRow2XTPKOpis(r))).ToArray();
            Array.Sort(wynik);
            return wynik;
        }

        /// <summary>
        /// Nazwy członów konta: dla konta i każdego konta nadrzędnego (od syntetyki) wiersz z kolumnami Konto i Nazwa
        /// (nazwa z planu kont okresu; pusta, gdy konta nie ma)
        /// </summary>
        public static DataTable NazwaZlozonaKonta(string konto, ZnakiSpecjalneKonta znaki, int okresO)
        {
            DataTable wynik = new DataTable("NazwaZlozonaKonta");
            wynik.Columns.Add("Konto", typeof(string));
            wynik.Columns.Add("Nazwa", typeof(string));
            string[] czlony = Split(konto, znaki, false);
            for (int i = 0; i < czlony.Length; i++)
            {
                string k = KontoDoPoziomu(czlony, i, znaki.ZnakRozdzielajacy);
                XTPKOpis o = DajObiekt(okresO, k);
                wynik.Rows.Add(k, o?.nzKonta ?? "");
            }
            return wynik;
        }

        /// <summary>Człony konta (bez rozdzielających); usunNawiasy: człony analityki bez znaków otwierającego i zamykającego</summary>
        public static string[] Split(string konto, ZnakiSpecjalneKonta znaki, bool usunNawiasy)
        {
            return Split(konto, znaki.ZnakRozdzielajacy, znaki.ZnakOtwierajacy, znaki.ZnakZamykajacy, usunNawiasy);
        }

        /// <summary>Człony konta dzielonego znakiem rozdzielającym poza nawiasami (znaki otwierający i zamykający)</summary>
        public static string[] Split(string konto, char rozdzielajacy, char otwierajacy, char zamykajacy, bool usunNawiasy)
        {
            List<string> czlony = new List<string>();
            if (string.IsNullOrEmpty(konto)) return czlony.ToArray();
            StringBuilder biezacy = new StringBuilder();
            int glebokosc = 0;
            foreach (char z in konto)
            {
                if (z == otwierajacy && otwierajacy != zamykajacy) { glebokosc++; if (!usunNawiasy || glebokosc > 1) biezacy.Append(z); continue; }
                if (z == zamykajacy && glebokosc > 0) { glebokosc--; if (!usunNawiasy || glebokosc > 0) biezacy.Append(z); continue; }
                if (z == rozdzielajacy && glebokosc == 0) { czlony.Add(biezacy.ToString()); biezacy.Clear(); continue; }
                biezacy.Append(z);
            }
            czlony.Add(biezacy.ToString());
            return czlony.ToArray();
        }

        /// <summary>Konto złożone z członów 0..poziom</summary>
        public static string KontoDoPoziomu(string[] czlony, int poziom, char rozdzielajacy)
        {
            return string.Join(rozdzielajacy.ToString(), czlony.Take(poziom + 1));
        }

        /// <summary>Konto nadrzędne (bez ostatniego członu); dla syntetyki null</summary>
        public static string DajKontoNadrzedne(string konto, ZnakiSpecjalneKonta znaki)
        {
            string[] czlony = Split(konto, znaki, false);
            return czlony.Length <= 1 ? null : KontoDoPoziomu(czlony, czlony.Length - 2, znaki.ZnakRozdzielajacy);
        }

        /// <summary>Syntetyka konta (pierwszy człon)</summary>
        public static string DajSyntetyke(string konto, ZnakiSpecjalneKonta znaki)
        {
            string[] czlony = Split(konto, znaki, false);
            return czlony.Length == 0 ? konto : czlony[0];
        }

        /// <summary>Kopiuje plan kont okresu poprzedniego do okresu nowego (konta, których w nim brak); zwraca liczbę skopiowanych</summary>
        public static int KopiujDoNowegoOkresu(int poprzedniOkresO, int okresO)
        {
            return baza.PolBezW("insert into XTPKOpis (" + Kolumny + ") select @1, Poziom, SySlow, Konto, NzKonta, NzPelnaKonta, KontoParent, Analityka, " +
                "StatusDopisaniaInt, Ksiegowalny, JakieSaldo, RdKonta, StronaSalda, TpKonta, Znacznik, Walutowe, Komentarz512, Rozrachunkowe, RodzRozrach, " +
                "KartotekaRozr, SyWaluty, @2, @3, Info, @2, @3 from XTPKOpis p where p.OkresO = @0 " +
                "and not exists (select 1 from XTPKOpis n where n.OkresO = @1 and n.Konto = p.Konto)",
                Par.L(Par.I(poprzedniOkresO), Par.I(okresO), Par.T(upr?.Login ?? ""), Par.Dt(DateTime.Now)));
        }

        /// <summary>Odświeża statystyki tabeli planu kont (po wstawieniu wielu kont)</summary>
        public static void WywolajUpdateStatistics()
        {
            baza.PolBezW("update statistics XTPKOpis");
        }

        /// <summary>
        /// Po zmianie nazwy obiektu słownika: konta analityczne okresu prowadzone dla tego obiektu (SySlow, Analityka = kod)
        /// dostają jego nazwę
        /// </summary>
        public static void AktualizujNazweAnalityki(int okresO, string sySlow, string kod, string nazwaSkr, string nazwaPelna)
        {
            baza.PolBezW("update XTPKOpis set NzKonta = @3 where OkresO = @0 and SySlow = @1 and Analityka = @2",
                Par.L(Par.I(okresO), Par.T(sySlow), Par.T(kod), Par.T(string.IsNullOrEmpty(nazwaPelna) ? nazwaSkr : nazwaPelna)));
        }

        /// <summary>
        /// Uzgadnianie rozrachunków: słowniki (SySlow, NzSlow), do których okres ma konta analityczne, do tabeli dt
        /// </summary>
        public static void DajSySlowUzgadnianieRozrach(int okresO, DataTable dt)
        {
            baza.PolDajDS_DA("select distinct n.SySlow, n.NzSlow from XTPKOpis t inner join XNagObEw n on n.SySlow = t.SySlow " +
                "where t.OkresO = @0 and coalesce(t.Analityka, '') <> '' order by n.SySlow", dt.TableName, dt.DataSet, Par.L(Par.I(okresO)));
        }

        /// <summary>Uzgadnianie rozrachunków: analityki słownika na kontach okresu (SySlow, SyAnal, NzAnal) do tabeli dt</summary>
        public static void DajAnalitykiUzgadnianieRozrach(int okresO, string sySlow, DataTable dt)
        {
            baza.PolDajDS_DA("select t.SySlow, t.Analityka as SyAnal, min(t.NzKonta) as NzAnal from XTPKOpis t where t.OkresO = @0 and t.SySlow = @1 " +
                "and coalesce(t.Analityka, '') <> '' group by t.SySlow, t.Analityka order by t.Analityka", dt.TableName, dt.DataSet, Par.L(Par.I(okresO), Par.T(sySlow)));
        }

        /// <summary>Uzgadnianie rozrachunków: analityki słownika na kontach okresu jako kontrahenci</summary>
        public static Infra.Standardy.KatalogKth.Kontrahent[] DajAnalitykiUzgadnianieRozrachJakoKontrahent(int okresO, string sySlow)
        {
            DataTable dt = baza.PolDajDT_DA("select t.Analityka, min(k.NaSkrKth) from XTPKOpis t left outer join XSlKth k on k.SySlow = t.SySlow and k.SyKth = t.Analityka " +
                "where t.OkresO = @0 and t.SySlow = @1 and coalesce(t.Analityka, '') <> '' group by t.Analityka order by t.Analityka", Par.L(Par.I(okresO), Par.T(sySlow)));
            Infra.Standardy.KatalogKth.Kontrahent[] wynik = new Infra.Standardy.KatalogKth.Kontrahent[dt.Rows.Count];
            for (int i = 0; i < wynik.Length; i++)
                wynik[i] = new Infra.Standardy.KatalogKth.Kontrahent { SySlow = sySlow, SyKth = dt.Rows[i][0].ToString(), NazwaSkr = dt.Rows[i][1] as string };
            return wynik;
        }

        /// <summary>
        /// Uzgadnianie rozrachunków: konta analityki kontrahenta (OkresO, Konto, NzKonta, SySlow, SyAnal) z algorytmem i metodą rozliczania
        /// z reguły rozrachunków konta (lub jej grupy), wszystkie wybrane (CustWybor), do tabeli dt
        /// </summary>
        public static void DajKontaAnalitykiUzgadnianieRozrach(int okresO, string sySlow, string analityka, DataTable dt)
        {
            baza.PolDajDS_DA(@"select t.OkresO, t.Konto, t.NzKonta, t.SySlow, t.Analityka as SyAnal,
    coalesce(g.MetRoz, c.MetRoz) as Metoda, coalesce(g.AlgRoz, c.AlgRoz) as Algorytm, cast(1 as bit) as CustWybor
from XTPKOpis t
left outer join FKRozrachunkiCechy c on c.OkresO = t.OkresO and c.NrWyjatku = dbo.NrWyjatkuKonta(t.OkresO, t.Konto)
left outer join FKRozrachunkiGrupy g on g.OkresO = c.OkresO and g.GrupaRoz = c.GrupaRoz
where t.OkresO = @0 and t.SySlow = @1 and t.Analityka = @2 order by t.Konto", dt.TableName, dt.DataSet, Par.L(Par.I(okresO), Par.T(sySlow), Par.T(analityka)));
        }
    }

    /// <summary>Skrócony opis konta planu kont (listy kont, wyszukiwanie binarne po numerze konta)</summary>
    public class XTPKOpisSkrot : IComparable<XTPKOpisSkrot>, IComparable
    {
        public XTPKOpisSkrot()
        {
        }

        /// <summary>Opis z samym numerem konta (klucz wyszukiwania)</summary>
        public XTPKOpisSkrot(string konto)
        {
            Konto = konto;
        }

        /// <summary>Skrót opisu konta</summary>
        public XTPKOpisSkrot(XTPKOpis o)
        {
            Konto = o.konto;
            NzKonta = o.nzKonta;
            SySlow = o.sySlow;
            Analityka = o.Analityka;
            Poziom = (short)o.poziom;
            TpKonta = o.tpKonta;
            RdKonta = o.rdKonta;
            StronaSalda = o.stronaSalda;
            JakieSaldo = o.jakieSaldo;
            Ksiegowalny = o.ksiegowalny;
            Rozrachunkowe = o.rozrachunkowe;
            RodzRozrach = o.rodzRozrach;
            Walutowe = o.walutowe;
            StatusDopisaniaInt = o.statusDopisaniaInt;
            JestKomentarz = !string.IsNullOrEmpty(o.komentarz512);
        }

        public string Konto { get; set; }
        public string NzKonta { get; set; }
        /// <summary>Nazwa skrócona konta (NzKonta)</summary>
        public string NazwaSkrocona { get => NzKonta; set => NzKonta = value; }
        public string SySlow { get; set; }
        public string Analityka { get; set; }
        public short Poziom { get; set; }
        /// <summary>Typ konta: B bilansowe, W wynikowe, P pozabilansowe</summary>
        public string TpKonta { get; set; }
        public string RdKonta { get; set; }
        /// <summary>Strona salda: WN, MA, WM (obie)</summary>
        public string StronaSalda { get; set; }
        public string JakieSaldo { get; set; }
        public bool Ksiegowalny { get; set; }
        public bool Rozrachunkowe { get; set; }
        public char RodzRozrach { get; set; }
        public bool Walutowe { get; set; }
        public int StatusDopisaniaInt { get; set; }
        public bool JestKomentarz { get; set; }

        /// <summary>Czy konto jest bilansowe (typ konta B)</summary>
        public bool Bilansowe => TpKonta == "B";

        public XTPKOpisSkrot Clone() => (XTPKOpisSkrot)MemberwiseClone();

        /// <summary>Porządek po numerze konta (porównanie porządkowe)</summary>
        public int CompareTo(XTPKOpisSkrot inny) => string.CompareOrdinal(Konto, inny?.Konto);

        int IComparable.CompareTo(object obj) => CompareTo(obj as XTPKOpisSkrot);

        public override string ToString() => Konto;
    }
}
