using System.Collections.Generic;
using System;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;

namespace Infra.XInfra
{
    /// <summary>
    /// Kontrahent (tabela XSlKth), klucz: słownik kontrahentów (sySlow) i symbol (syKth); typ (O odbiorca, D dostawca,
    /// W odbiorca i dostawca), nazwy, adres (miejscowości z XSlMiast), forma prawna, identyfikatory podatkowe
    /// </summary>
    [InitDb, InitUpr]
    public class XSlKth : INazwaPelna, INazwaSkr, IKlasaDziedzinowa, IDajWszystko
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>Jak nadać symbol nowemu kontrahentowi (DajSymbolDlaSySlow)</summary>
        public enum TrybAuto { Auto, Numerator, brany, ObcySystem }

        public string sySlow = "";
        public string syKth = "";
        public char typKth = ' ';
        public string syKraj = "";
        public string naSkrKth = "";
        public string naKth1 = "";
        public string naKth2 = "";
        public string naKth3 = "";
        public string naKth4 = "";
        public string naKth5 = "";
        public string naKth6 = "";
        public string kodPoczt = "";
        /// <summary>Miejscowość poczty (0: brak, jak sprawdzają wywołujący)</summary>
        public int idPocztaMiejsc;
        /// <summary>Miejscowość (0: brak)</summary>
        public int idMiejscowosc;
        public string ulica = "";
        public string nrDomu = "";
        public string nrLokalu = "";
        public string syFormyPraw;
        public bool placiVAT;
        public string nIP = "";
        public string nIPKlucz = "";
        public string nIPUE = "";
        public string pesel = "";
        public string regon = "";
        public string operOtw;
        public DateTime? dataOtw;
        public string oper;
        public DateTime? dataCzas;

        public XSlKth() { }

        public XSlKth(string sySlow, string syKth, char typKth, string syKraj, string naSkrKth, string naKth1, string naKth2, string naKth3,
            string naKth4, string naKth5, string naKth6, string kodPoczt, int? idPocztaMiejsc, int? idMiejscowosc, string ulica, string nrDomu,
            string nrLokalu, string syFormyPraw, bool placiVAT, string nIP, string nIPKlucz, string nIPUE, string pesel, string regon,
            string operOtw, DateTime? dataOtw, string oper, DateTime? dataCzas)
        {
            this.sySlow = sySlow; this.syKth = syKth; this.typKth = typKth; this.syKraj = syKraj; this.naSkrKth = naSkrKth;
            this.naKth1 = naKth1; this.naKth2 = naKth2; this.naKth3 = naKth3; this.naKth4 = naKth4; this.naKth5 = naKth5; this.naKth6 = naKth6;
            this.kodPoczt = kodPoczt; this.idPocztaMiejsc = idPocztaMiejsc ?? 0; this.idMiejscowosc = idMiejscowosc ?? 0; this.ulica = ulica;
            this.nrDomu = nrDomu; this.nrLokalu = nrLokalu; this.syFormyPraw = syFormyPraw; this.placiVAT = placiVAT; this.nIP = nIP;
            this.nIPKlucz = nIPKlucz; this.nIPUE = nIPUE; this.pesel = pesel; this.regon = regon; this.operOtw = operOtw; this.dataOtw = dataOtw;
            this.oper = oper; this.dataCzas = dataCzas;
        }

        const string Kolumny = "select SySlow, SyKth, TypKth, SyKraj, NaSkrKth, NaKth1, NaKth2, NaKth3, NaKth4, NaKth5, NaKth6, KodPoczt, IdPocztaMiejsc, " +
            "IdMiejscowosc, Ulica, NrDomu, NrLokalu, SyFormyPraw, PlaciVAT, NIP, NIPKlucz, NIPUE, Pesel, Regon, OperOtw, DataOtw, Oper, DataCzas from XSlKth";

        public static XSlKth DataRow2XSlKth(DataRow dr)
        {
            return new XSlKth(Kol.T(dr, "SySlow") ?? "", Kol.T(dr, "SyKth") ?? "", Kol.C(dr, "TypKth") ?? ' ', Kol.T(dr, "SyKraj") ?? "",
                Kol.T(dr, "NaSkrKth") ?? "", Kol.T(dr, "NaKth1") ?? "", Kol.T(dr, "NaKth2") ?? "", Kol.T(dr, "NaKth3") ?? "", Kol.T(dr, "NaKth4") ?? "",
                Kol.T(dr, "NaKth5") ?? "", Kol.T(dr, "NaKth6") ?? "", Kol.T(dr, "KodPoczt") ?? "", Kol.I(dr, "IdPocztaMiejsc"), Kol.I(dr, "IdMiejscowosc"),
                Kol.T(dr, "Ulica") ?? "", Kol.T(dr, "NrDomu") ?? "", Kol.T(dr, "NrLokalu") ?? "", Kol.T(dr, "SyFormyPraw"), Kol.B(dr, "PlaciVAT") ?? false,
                Kol.T(dr, "NIP") ?? "", Kol.T(dr, "NIPKlucz") ?? "", Kol.T(dr, "NIPUE") ?? "", Kol.T(dr, "Pesel") ?? "", Kol.T(dr, "Regon") ?? "",
                Kol.T(dr, "OperOtw"), Kol.Dt(dr, "DataOtw"), Kol.T(dr, "Oper"), Kol.Dt(dr, "DataCzas"));
        }

        /// <summary>Kontrahent albo null</summary>
        public static XSlKth DajObiekt(string sySlow, string syKth)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where SySlow = @0 and SyKth = @1", Par.L(Par.T(sySlow), Par.T(syKth)));
            return dt.Rows.Count > 0 ? DataRow2XSlKth(dt.Rows[0]) : null;
        }

        /// <summary>Symbol słownika i kontrahenta z jego NIP</summary>
        public class KluczKthZNip
        {
            public string SySlow;
            public string SyKth;
            public string NIP;
        }

        /// <summary>Kontrahenci mający NIP: słownik, symbol i NIP</summary>
        public static KluczKthZNip[] DajWszystkoKluczKthZNip()
        {
            return baza.PolDajDT_DA("select SySlow, SyKth, NIP from XSlKth where coalesce(NIP, '') <> '' order by SySlow, SyKth").Rows.Cast<DataRow>()
                .Select(r => new KluczKthZNip { SySlow = r["SySlow"].ToString(), SyKth = r["SyKth"].ToString(), NIP = r["NIP"].ToString() })
                .ToArray();
        }

        /// <summary>Pierwszy kontrahent o NIP (albo kluczu NIP, NIP UE) równym kluczowi albo null</summary>
        public static XSlKth DajObiekt(string nip)
        {
            DataTable dt = DajXSlKthZNIPLubNIPKluczLubNIPUE(nip, null);
            return dt.Rows.Count > 0 ? DataRow2XSlKth(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(string sySlow, string syKth)
        {
            return baza.PolDajInt("select count(*) from XSlKth where SySlow = @0 and SyKth = @1", Par.L(Par.T(sySlow), Par.T(syKth))) > 0;
        }

        /// <summary>
        /// Kontrahenci słowników sySlowa (alias x; wyborKth: dalsze warunki " and x…") do tabeli XSlKth zbioru (SySlow, SyKth,
        /// NaSkrKth, Nazwa, Adres, NIP), po symbolu. Z tylkoZDecyzjami tylko ci, dla których zapytanie decyzji zapytanieDecyzji
        /// (parametry @0, @1: daty okresu, @2, @3: dataOd, dataDo) daje wiersz; z tylkoNastOkres - decyzję z opłatą na rok po dataDo.
        /// </summary>
        public static DataSet DajDoGridaNazwaAdres(DataSet ds, string[] sySlowa, bool tylkoZDecyzjami, string zapytanieDecyzji,
            DateTime dataOd, DateTime dataDo, string wyborKth, bool tylkoNastOkres, XOkresy okres)
        {
            List<object[]> par = new List<object[]> { Par.Dt(okres.dataOd), Par.Dt(okres.dataDo), Par.Dt(dataOd), Par.Dt(dataDo) };
            string sql = "select x.SySlow, x.SyKth, x.NaSkrKth, x.NIP from XSlKth x where x.SySlow in (" +
                string.Join(", ", sySlowa.Select((s, i) => "@" + (4 + i))) + ")" + (wyborKth ?? "");
            par.AddRange(sySlowa.Select(Par.T));
            if (tylkoZDecyzjami && !string.IsNullOrEmpty(zapytanieDecyzji))
                sql += " and exists(select * from (" + zapytanieDecyzji + ") d where d.SySlow = x.SySlow and d.SyKth = x.SyKth" +
                    (tylkoNastOkres ? " and exists(select * from FKGruntyOplaty o where o.RokOplatyOd > year(@3) and o.SySlow = d.SySlow and o.SyKth = d.SyKth and o.NumerDecyzji = d.NumerDecyzji)" : "") + ")";
            DataTable dt = baza.PolDajDT_DA(sql + " order by x.SyKth", Par.L(par.ToArray()));
            DataTable tab = ds.Tables["XSlKth"];
            foreach (DataRow dr in dt.Rows)
            {
                XSlKth kth = DajObiekt(dr["SySlow"].ToString(), dr["SyKth"].ToString());
                DataRow w = tab.NewRow();
                w["SySlow"] = kth.sySlow;
                w["SyKth"] = kth.syKth;
                w["NaSkrKth"] = (object)kth.naSkrKth ?? DBNull.Value;
                w["Nazwa"] = kth.DajNazwePelna();
                w["Adres"] = kth.DajAdres();
                w["NIP"] = (object)kth.nIP ?? DBNull.Value;
                tab.Rows.Add(w);
            }
            return ds;
        }

        /// <summary>Wszyscy kontrahenci (tabela XSlKth zbioru), po słowniku i symbolu</summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            return baza.PolDajDS_DA(Kolumny + " order by SySlow, SyKth", "XSlKth", ds);
        }

        /// <summary>
        /// Kontrahenci jako pozycje katalogu (słownik i symbol), po słowniku i symbolu: słownika sySlow (wszystkich, gdy null),
        /// a z syKth tylko kontrahent o tym symbolu
        /// </summary>
        public static Infra.Standardy.KatalogKth.Kontrahent[] DajWszystkoJakoKontrahent(string sySlow, string syKth = null)
        {
            return baza.PolDajDT_DA("select SySlow, SyKth from XSlKth where (@0 is null or SySlow = @0) and (@1 is null or SyKth = @1) order by SySlow, SyKth",
                Par.L(Par.T(sySlow), Par.T(syKth))).AsEnumerable()
                .Select(r => new Infra.Standardy.KatalogKth.Kontrahent { SySlow = r["SySlow"].ToString().Trim(), SyKth = r["SyKth"].ToString().Trim() }).ToArray();
        }

        /// <summary>Kontrahenci słownika (tabela XSlKth zbioru), po symbolu</summary>
        public static DataSet DajWszystkoDlaSlownika(DataSet ds, string sySlow)
        {
            return baza.PolDajDS_DA(Kolumny + " where SySlow = @0 order by SyKth", "XSlKth", ds, Par.T(sySlow));
        }

        /// <summary>Kontrahenci słownika do tabeli "Analityka" zbioru dokumentów: SySlow, Symbol, Nazwa</summary>
        public static DataSet DajWszystkoSymbolNazwaFrmDokumenty(int okresO, string sySlow, DataSet ds)
        {
            return baza.PolDajDS_DA("select SySlow, SyKth as Symbol, coalesce(NaKth1, NaSkrKth, '') as Nazwa from XSlKth where SySlow = @0 order by SyKth", "Analityka", ds, Par.T(sySlow));
        }

        /// <summary>Kontrahenci podanych słowników (tabela XSlKth zbioru), po słowniku i symbolu</summary>
        public static DataSet DajWszystkoDlaSySlows(DataSet ds, string[] sySlows)
        {
            string[] s = sySlows ?? new string[0];
            if (s.Length == 0) return baza.PolDajDS_DA(Kolumny + " where 1 = 0", "XSlKth", ds);
            return baza.PolDajDS_DA(Kolumny + " where SySlow in (" + string.Join(", ", s.Select((x, i) => "@" + i)) + ") order by SySlow, SyKth", "XSlKth", ds,
                Par.L(s.Select(Par.T).ToArray()));
        }

        /// <summary>Kontrahent w tabeli o podanej nazwie zbioru</summary>
        public static DataSet DajWszystkoDlaSySlowSyKth(string sySlow, string syKth, DataSet ds, string tabela)
        {
            return baza.PolDajDS_DA(Kolumny + " where SySlow = @0 and SyKth = @1", tabela, ds, Par.L(Par.T(sySlow), Par.T(syKth)));
        }

        /// <summary>Kontrahenci słownika o symbolach od - do (włącznie, porównanie tekstów), w tabeli XSlKth zbioru</summary>
        public static DataSet DajWszystkoDlaPrzedzialuSymboli(DataSet ds, string sySlow, string odSymbolu, string doSymbolu)
        {
            return baza.PolDajDS_DA(Kolumny + " where SySlow = @0 and SyKth >= @1 and SyKth <= @2 order by SyKth", "XSlKth", ds,
                Par.L(Par.T(sySlow), Par.T(odSymbolu), Par.T(doSymbolu)));
        }

        /// <summary>Kontrahenci słownika wzorca pod tym samym adresem (kraj, kod, miejscowość, ulica, dom, lokal), w tabeli XSlKth zbioru</summary>
        public static DataSet DajWszystkoDlaAdresu(DataSet ds, XSlKth wzor)
        {
            return baza.PolDajDS_DA(Kolumny + " where SySlow = @0 and SyKraj = @1 and KodPoczt = @2 and IdMiejscowosc = @3 and Ulica = @4 and NrDomu = @5" +
                " and NrLokalu = @6 order by SyKth", "XSlKth", ds, Par.L(Par.T(wzor.sySlow), Par.T(wzor.syKraj ?? ""), Par.T(wzor.kodPoczt ?? ""),
                Par.I(wzor.idMiejscowosc), Par.T(wzor.ulica ?? ""), Par.T(wzor.nrDomu ?? ""), Par.T(wzor.nrLokalu ?? "")));
        }

        /// <summary>Kontrahenci (słownika sySlow; null: wszystkich) o NIP, kluczu NIP albo NIP UE równym podanemu</summary>
        public static DataTable DajXSlKthZNIPLubNIPKluczLubNIPUE(string nip, string sySlow)
        {
            string sql = Kolumny + " where (NIP = @0 or NIPKlucz = @0 or NIPUE = @0)";
            if (sySlow == null) return baza.PolDajDT_DA(sql + " order by SySlow, SyKth", Par.T(nip));
            return baza.PolDajDT_DA(sql + " and SySlow = @1 order by SyKth", Par.L(Par.T(nip), Par.T(sySlow)));
        }

        /// <summary>Najmniejszy symbol kontrahenta słownika ("" gdy pusty)</summary>
        public static string DajPierwszySymbolDlaSySlow(string sySlow)
        {
            return baza.PolDajStr("select min(SyKth) from XSlKth where SySlow = @0", Par.T(sySlow)) ?? "";
        }

        /// <summary>Największy symbol kontrahenta słownika ("" gdy pusty)</summary>
        public static string DajOstatniSymbolDlaSySlow(string sySlow)
        {
            return baza.PolDajStr("select max(SyKth) from XSlKth where SySlow = @0", Par.T(sySlow)) ?? "";
        }

        /// <summary>
        /// Symbol dla nowego kontrahenta słownika. Z systemu obcego (ObcySystem): jego numer, o ile w słowniku wolny ("" gdy nie podany
        /// albo zajęty). W pozostałych trybach: następny numer po największym symbolu liczbowym słownika (poniżej granicy, gdy ją
        /// podano, np. "9999999" dla kontrahenta zbiorczego), uzupełniony zerami do długości symboli słownika (pusty słownik: 7 cyfr).
        /// </summary>
        public static string DajSymbolDlaSySlow(string numeracja, string sySlow, TrybAuto tryb, string granica = "")
        {
            if (tryb == TrybAuto.ObcySystem)
                return string.IsNullOrWhiteSpace(numeracja) || CzyIstnieje(sySlow, numeracja.Trim()) ? "" : numeracja.Trim();
            long max = 0, gr;
            bool zGranica = long.TryParse(granica, out gr);
            int dl = 0;
            foreach (DataRow r in baza.PolDajDT_DA("select SyKth from XSlKth where SySlow = @0", Par.T(sySlow)).Rows)
            {
                string s = r["SyKth"].ToString().Trim();
                long n;
                if (s.Length == 0 || !s.All(char.IsDigit) || !long.TryParse(s, out n) || (zGranica && n >= gr)) continue;
                if (n > max) max = n;
                if (s.Length > dl) dl = s.Length;
            }
            return (max + 1).ToString().PadLeft(dl == 0 ? 7 : dl, '0');
        }

        public string DajNazweSkr()
        {
            return naSkrKth;
        }

        /// <summary>Pełna nazwa kontrahenta: jej części naKth1 … naKth6 razem</summary>
        public string DajNazwePelna()
        {
            return string.Concat(naKth1, naKth2, naKth3, naKth4, naKth5, naKth6);
        }

        // Klasa dziedzinowa słowników kontrahentów (XNagObEw.Klasa): klucz pola wyboru to symbol kontrahenta (tekst pola) i za nim
        // symbol słownika (CzlonPo), klucz obiektu to symbol kontrahenta; lista wyboru - kontrahenci słownika
        public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where SyKth + SySlow = @0", Par.T(klucz));
            return dt.Rows.Count > 0 ? DataRow2XSlKth(dt.Rows[0]) : null;
        }
        public bool I_SprawdzPoprawnosc(string klucz) => I_PobierzObiekt(klucz) != null;
        public string I_PobierzOpis(string klucz) => (I_PobierzObiekt(klucz) as XSlKth)?.naSkrKth ?? "";
        public string I_DajKlucz() => syKth;
        public DataSet DajWszystkoOkresO(DataSet ds, string sySlow) => DajWszystkoDlaSlownika(ds, sySlow);
        public DataSet DajWszystkoOkresO(DataSet ds, string sySlow, int okresO) => DajWszystkoDlaSlownika(ds, sySlow);

        /// <summary>Adres w jednym wierszu: "kod miejscowość, ulica nr/lokal" (miejscowość poczty; bez niej - miejscowość)</summary>
        public string DajAdres()
        {
            XSlMiast m = XSlMiast.DajObiekt(idPocztaMiejsc) ?? XSlMiast.DajObiekt(idMiejscowosc);
            string dom = string.IsNullOrWhiteSpace(nrLokalu) ? nrDomu : nrDomu + "/" + nrLokalu;
            string ul = string.Join(" ", new[] { ulica, dom }.Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim()));
            string miasto = string.Join(" ", new[] { kodPoczt, m?.nMiasta }.Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim()));
            return string.Join(", ", new[] { miasto, ul }.Where(x => x.Length > 0));
        }

        object[] Parametry()
        {
            return Par.L(Par.T(sySlow), Par.T(syKth), Par.C(typKth), Par.T(syKraj), Par.T(naSkrKth), Par.T(naKth1), Par.T(naKth2), Par.T(naKth3),
                Par.T(naKth4), Par.T(naKth5), Par.T(naKth6), Par.T(kodPoczt), Par.I(idPocztaMiejsc), Par.I(idMiejscowosc), Par.T(ulica), Par.T(nrDomu),
                Par.T(nrLokalu), Par.T(syFormyPraw), Par.B(placiVAT), Par.T(nIP), Par.T(nIPKlucz), Par.T(nIPUE), Par.T(pesel), Par.T(regon),
                Par.T(operOtw ?? oper ?? upr.Login), Par.Dt(dataOtw ?? DateTime.Now), Par.T(oper ?? upr.Login), Par.Dt(dataCzas ?? DateTime.Now));
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into XSlKth (SySlow, SyKth, TypKth, SyKraj, NaSkrKth, NaKth1, NaKth2, NaKth3, NaKth4, NaKth5, NaKth6, KodPoczt, " +
                "IdPocztaMiejsc, IdMiejscowosc, Ulica, NrDomu, NrLokalu, SyFormyPraw, PlaciVAT, NIP, NIPKlucz, NIPUE, Pesel, Regon, OperOtw, DataOtw, Oper, DataCzas) " +
                "values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26, @27)", Parametry());
            return true;
        }

        public bool Modyfikuj()
        {
            baza.PolBezW("update XSlKth set TypKth = @2, SyKraj = @3, NaSkrKth = @4, NaKth1 = @5, NaKth2 = @6, NaKth3 = @7, NaKth4 = @8, NaKth5 = @9, " +
                "NaKth6 = @10, KodPoczt = @11, IdPocztaMiejsc = @12, IdMiejscowosc = @13, Ulica = @14, NrDomu = @15, NrLokalu = @16, SyFormyPraw = @17, " +
                "PlaciVAT = @18, NIP = @19, NIPKlucz = @20, NIPUE = @21, Pesel = @22, Regon = @23, Oper = @26, DataCzas = @27 where SySlow = @0 and SyKth = @1", Parametry());
            return true;
        }

        public bool Usun()
        {
            baza.PolBezW("delete from XSlKth where SySlow = @0 and SyKth = @1", Par.L(Par.T(sySlow), Par.T(syKth)));
            return true;
        }

        /// <summary>Zapisuje zmiany kontrahenta (okres: okres, w którym pracuje program)</summary>
        public bool Modyfikuj(XOkresy okres)
        {
            return Modyfikuj();
        }

        /// <summary>Usuwa kontrahenta (okres: okres, w którym pracuje program)</summary>
        public bool Usun(XOkresy okres)
        {
            return Usun();
        }
    }
}
