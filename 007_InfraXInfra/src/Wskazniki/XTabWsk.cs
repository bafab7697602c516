/*
 * Maps three tables of period indicators to objects. XTabWskWyk holds one indicator per period and
 * symbol, XTabWskWart its dated values numbered by LpWartWsk, and XTabWskSymbole the symbols of
 * each value numbered by Lp. All three share the key OkresO and SyTabWsk, and each has a static
 * baza that its SetBaza must set before use. Each class builds its SQL from its own Kolumny, whose
 * order fixes the @n numbering of its parameters, and turns rows back into objects with its
 * DataRow2 method. Removing an indicator takes three deletes: XTabWskWyk.Usun touches only the
 * indicator row, and the other two classes each have UsunWszystkoDlaWskaznika.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Wskaźnik podziału okresu (tabela XTabWskWyk) dla generatora PK: rodzaj (RodzajWsk: F… - wartości z funkcji etykiet
    /// GrupaEtykiet/KodFunkcjiEtykiet; ?W… - wartości wprowadzone, dzielone przez WartDoPodzialu; ?P… - procenty), wartość
    /// i procent do podziału. Wartości są w XTabWskWart, ich symbole (konta, analityki słowników) w XTabWskSymbole.
    /// Kluczem jest okres i symbol wskaźnika.
    /// </summary>
    [InitDb]
    public class XTabWskWyk
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public int? okresO;
        public string syTabWsk;
        public string nzTabWsk;
        public string rodzajWsk;
        public string grupaEtykiet;
        public string kodFunkcjiEtykiet;
        public decimal? wartDoPodzialu;
        public decimal? procDoPodzialu;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        const string Kolumny = "OkresO, SyTabWsk, NzTabWsk, RodzajWsk, GrupaEtykiet, KodFunkcjiEtykiet, WartDoPodzialu, ProcDoPodzialu, OperZaloz, DataCzasZaloz, Oper, DataCzas";

        public static XTabWskWyk DajObiekt(int okresO, string syTabWsk)
        {
            // Takes the first matching row, or returns null when there is none.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from XTabWskWyk where OkresO=@0 and SyTabWsk=@1", Par.L(Par.I(okresO), Par.T(syTabWsk)));
            return dt.Rows.Count > 0 ? DataRow2XTabWskWyk(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int okresO, string syTabWsk)
        {
            return baza.PolDajInt("select count(*) from XTabWskWyk where OkresO=@0 and SyTabWsk=@1", Par.L(Par.I(okresO), Par.T(syTabWsk))) > 0;
        }

        public static DataSet DajWszystkoOkresO(int okresO, DataSet ds)
        {
            // Fills the XTabWskWyk table of ds with every indicator of the period, sorted by
            // symbol.
            baza.PolDajDS_DA("select " + Kolumny + " from XTabWskWyk where OkresO=@0 order by SyTabWsk", "XTabWskWyk", ds, Par.I(okresO));
            return ds;
        }

        public bool Dopisz()
        {
            // Nothing is stamped here: operZaloz, dataCzasZaloz, oper and dataCzas are written
            // exactly as the fields hold them, nulls included.
            baza.PolBezW("insert into XTabWskWyk (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11)", Parametry());
            return true;
        }

        public bool Modyfikuj()
        {
            // Shares the insert's parameter list but sets only @2–@7 and the change stamp @10–@11.
            // The key @0–@1 and the creation stamp @8–@9 stay as they were.
            baza.PolBezW("update XTabWskWyk set NzTabWsk=@2, RodzajWsk=@3, GrupaEtykiet=@4, KodFunkcjiEtykiet=@5, WartDoPodzialu=@6, ProcDoPodzialu=@7, Oper=@10, DataCzas=@11" +
                " where OkresO=@0 and SyTabWsk=@1", Parametry());
            return true;
        }

        public bool Usun()
        {
            // Deletes only the indicator row; its values and symbols remain until XTabWskWart and
            // XTabWskSymbole run UsunWszystkoDlaWskaznika.
            baza.PolBezW("delete from XTabWskWyk where OkresO=@0 and SyTabWsk=@1", Par.L(Par.I(okresO), Par.T(syTabWsk)));
            return true;
        }

        object[] Parametry() => Par.L(Par.I(okresO), Par.T(syTabWsk), Par.T(nzTabWsk), Par.T(rodzajWsk), Par.T(grupaEtykiet), Par.T(kodFunkcjiEtykiet),
            Par.D(wartDoPodzialu), Par.D(procDoPodzialu), Par.T(operZaloz), Par.Dt(dataCzasZaloz), Par.T(oper), Par.Dt(dataCzas));

        public static XTabWskWyk DataRow2XTabWskWyk(DataRow dr)
        {
            return new XTabWskWyk
            {
                okresO = Kol.I(dr, "OkresO"), syTabWsk = Kol.T(dr, "SyTabWsk"), nzTabWsk = Kol.T(dr, "NzTabWsk"), rodzajWsk = Kol.T(dr, "RodzajWsk"),
                grupaEtykiet = Kol.T(dr, "GrupaEtykiet"), kodFunkcjiEtykiet = Kol.T(dr, "KodFunkcjiEtykiet"), wartDoPodzialu = Kol.D(dr, "WartDoPodzialu"),
                procDoPodzialu = Kol.D(dr, "ProcDoPodzialu"), operZaloz = Kol.T(dr, "OperZaloz"), dataCzasZaloz = Kol.Dt(dr, "DataCzasZaloz"),
                oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }
    }

    /// <summary>Wartość wskaźnika (tabela XTabWskWart): liczba porządkowa, data obowiązywania, wartość i procent</summary>
    [InitDb]
    public class XTabWskWart
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public int? okresO;
        public string syTabWsk;
        public int? lpWartWsk;
        public DateTime? obowOd;
        public decimal? wartWsk;
        public decimal? procWsk;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// This order puts LpWartWsk before ObowOd, the reverse of the long constructor's
        /// arguments; Dopisz follows this order.
        /// </summary>
        const string Kolumny = "OkresO, SyTabWsk, LpWartWsk, ObowOd, WartWsk, ProcWsk, OperZaloz, DataCzasZaloz, Oper, DataCzas";

        /// <summary>
        /// Used by the object initialiser in DataRow2XTabWskWart.
        /// </summary>
        public XTabWskWart()
        {
        }

        /// <summary>
        /// Wartość wskaźnika w kolejności argumentów generatora PK: okres, wskaźnik, data obowiązywania, liczba porządkowa,
        /// dwa teksty opisu i rodzaj wartości (tabela ich nie przechowuje), wartość, procent, kto i kiedy założył i zmienił
        /// </summary>
        public XTabWskWart(int? okresO, string syTabWsk, DateTime? obowOd, int? lpWartWsk, string opis1, string opis2, string rodzajWart,
            decimal? wartWsk, decimal? procWsk, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
        {
            // Each stored field takes the argument of the same name; the three arguments with no
            // field are dropped.
            this.okresO = okresO; this.syTabWsk = syTabWsk; this.obowOd = obowOd; this.lpWartWsk = lpWartWsk; this.wartWsk = wartWsk;
            this.procWsk = procWsk; this.operZaloz = operZaloz; this.dataCzasZaloz = dataCzasZaloz; this.oper = oper; this.dataCzas = dataCzas;
        }

        /// <summary>Wartości wskaźnika (tabela XTabWskWart, pierwsza w zbiorze)</summary>
        public static DataSet DajWszystkoDlaWskaznika(int okresO, string syTabWsk, DataSet ds)
        {
            // Sorting by ObowOd, then LpWartWsk, lists the values date by date, numbered within
            // each date.
            baza.PolDajDS_DA("select " + Kolumny + " from XTabWskWart where OkresO=@0 and SyTabWsk=@1 order by ObowOd, LpWartWsk", "XTabWskWart", ds,
                Par.L(Par.I(okresO), Par.T(syTabWsk)));
            return ds;
        }

        /// <summary>
        /// The arguments run ds, then okresO, the reverse of the same method in XTabWskWyk and
        /// XTabWskSymbole.
        /// </summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            baza.PolDajDS_DA("select " + Kolumny + " from XTabWskWart where OkresO=@0 order by SyTabWsk, ObowOd, LpWartWsk", "XTabWskWart", ds, Par.I(okresO));
            return ds;
        }

        public static void UsunWszystkoDlaWskaznika(int okresO, string syTabWsk)
        {
            // Removes all of the indicator's values, for every ObowOd, at once.
            baza.PolBezW("delete from XTabWskWart where OkresO=@0 and SyTabWsk=@1", Par.L(Par.I(okresO), Par.T(syTabWsk)));
        }

        public bool Dopisz()
        {
            // The class has no update; its rows are written here with the stamps as given and are
            // removed together by UsunWszystkoDlaWskaznika.
            baza.PolBezW("insert into XTabWskWart (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9)",
                Par.L(Par.I(okresO), Par.T(syTabWsk), Par.I(lpWartWsk), Par.Dt(obowOd), Par.D(wartWsk), Par.D(procWsk), Par.T(operZaloz), Par.Dt(dataCzasZaloz),
                Par.T(oper), Par.Dt(dataCzas)));
            return true;
        }

        public static XTabWskWart DataRow2XTabWskWart(DataRow dr)
        {
            return new XTabWskWart
            {
                okresO = Kol.I(dr, "OkresO"), syTabWsk = Kol.T(dr, "SyTabWsk"), lpWartWsk = Kol.I(dr, "LpWartWsk"), obowOd = Kol.Dt(dr, "ObowOd"),
                wartWsk = Kol.D(dr, "WartWsk"), procWsk = Kol.D(dr, "ProcWsk"), operZaloz = Kol.T(dr, "OperZaloz"), dataCzasZaloz = Kol.Dt(dr, "DataCzasZaloz"),
                oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }
    }

    /// <summary>
    /// Symbol wartości wskaźnika (tabela XTabWskSymbole): do czego wartość LpWartWsk należy - konto (RodzajSymb "Konto",
    /// "KontoNKUP") albo analityka słownika SySlow ("Slownik")
    /// </summary>
    [InitDb]
    public class XTabWskSymbole
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public int? okresO;
        public string syTabWsk;
        public int? lpWartWsk;
        public int? lp;
        public DateTime? obowOd;
        public string rodzajSymb;
        public string sySlow;
        public string analityka;
        public string konto;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Dopisz binds parameters in this order, with SySlow, Analityka and Konto in that
        /// sequence, unlike the constructor's konto, sySlow, analityka.
        /// </summary>
        const string Kolumny = "OkresO, SyTabWsk, LpWartWsk, Lp, ObowOd, RodzajSymb, SySlow, Analityka, Konto, OperZaloz, DataCzasZaloz, Oper, DataCzas";

        public XTabWskSymbole()
        {
        }

        /// <summary>
        /// Symbol wartości w kolejności argumentów generatora PK: okres, wskaźnik, data obowiązywania, liczba porządkowa
        /// wartości i symbolu, dwa teksty opisu (tabela ich nie przechowuje), rodzaj symbolu, konto, słownik, analityka,
        /// konto NKUP (rodzaj "KontoNKUP": zapisywane jako konto), kto i kiedy założył i zmienił
        /// </summary>
        public XTabWskSymbole(int? okresO, string syTabWsk, DateTime? obowOd, int? lpWartWsk, int? lp, string opis1, string opis2, string rodzajSymb,
            string konto, string sySlow, string analityka, string kontoNKUP, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO; this.syTabWsk = syTabWsk; this.obowOd = obowOd; this.lpWartWsk = lpWartWsk; this.lp = lp; this.rodzajSymb = rodzajSymb;
            // Konto takes kontoNKUP only when konto is null. Konto null with kontoNKUP "401" gives
            // "401", and konto "402" with kontoNKUP "401" gives "402". An empty konto is not null,
            // so it wins.
            this.konto = konto ?? kontoNKUP; this.sySlow = sySlow; this.analityka = analityka;
            this.operZaloz = operZaloz; this.dataCzasZaloz = dataCzasZaloz; this.oper = oper; this.dataCzas = dataCzas;
        }

        /// <summary>Symbole wartości wskaźnika (tabela XTabWskSymbole, pierwsza w zbiorze)</summary>
        public static DataSet DajWszystkoDlaWskaznika(int okresO, string syTabWsk, DataSet ds)
        {
            // Sorting by ObowOd, LpWartWsk and Lp keeps each value's symbols together, in the same
            // date order as the XTabWskWart list.
            baza.PolDajDS_DA("select " + Kolumny + " from XTabWskSymbole where OkresO=@0 and SyTabWsk=@1 order by ObowOd, LpWartWsk, Lp", "XTabWskSymbole", ds,
                Par.L(Par.I(okresO), Par.T(syTabWsk)));
            return ds;
        }

        public static DataSet DajWszystkoOkresO(int okresO, DataSet ds)
        {
            // Across the whole period, the symbols are grouped by indicator first.
            baza.PolDajDS_DA("select " + Kolumny + " from XTabWskSymbole where OkresO=@0 order by SyTabWsk, ObowOd, LpWartWsk, Lp", "XTabWskSymbole", ds, Par.I(okresO));
            return ds;
        }

        public static void UsunWszystkoDlaWskaznika(int okresO, string syTabWsk)
        {
            // Removes every symbol of the indicator, for all its values and dates.
            baza.PolBezW("delete from XTabWskSymbole where OkresO=@0 and SyTabWsk=@1", Par.L(Par.I(okresO), Par.T(syTabWsk)));
        }

        public bool Dopisz()
        {
            // @6 to @8 are sySlow, analityka and konto. A KontoNKUP symbol sits in Konto, so once
            // read back it is told apart only by rodzajSymb.
            baza.PolBezW("insert into XTabWskSymbole (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12)",
                Par.L(Par.I(okresO), Par.T(syTabWsk), Par.I(lpWartWsk), Par.I(lp), Par.Dt(obowOd), Par.T(rodzajSymb), Par.T(sySlow), Par.T(analityka), Par.T(konto),
                Par.T(operZaloz), Par.Dt(dataCzasZaloz), Par.T(oper), Par.Dt(dataCzas)));
            return true;
        }

        public static XTabWskSymbole DataRow2XTabWskSymbole(DataRow dr)
        {
            return new XTabWskSymbole
            {
                okresO = Kol.I(dr, "OkresO"), syTabWsk = Kol.T(dr, "SyTabWsk"), lpWartWsk = Kol.I(dr, "LpWartWsk"), lp = Kol.I(dr, "Lp"), obowOd = Kol.Dt(dr, "ObowOd"),
                rodzajSymb = Kol.T(dr, "RodzajSymb"), sySlow = Kol.T(dr, "SySlow"), analityka = Kol.T(dr, "Analityka"), konto = Kol.T(dr, "Konto"),
                operZaloz = Kol.T(dr, "OperZaloz"), dataCzasZaloz = Kol.Dt(dr, "DataCzasZaloz"), oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }
    }
}
