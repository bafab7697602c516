using System;
using System.Data;
using Infra.Bazy;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>Limity absencji pracownika w umowie (tabela KPLimityAbsPrac): kod absencji i data uprawnienia do limitu</summary>
    [Infra.Formy.InitDb()]
    public class KPLimityAbsPrac
    {
        private static DostepBd baza;
        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select NrEwid, TypUmowy, NrUmowy, KodSkl, DataUprawn from KPLimityAbsPrac order by NrEwid, DataUprawn", "KPLimityAbsPrac", ds);
            return ds;
        }
    }

    /// <summary>Badania lekarskie osoby (tabela KPKOPBadania): badanie, jego data, następne badanie i jego termin</summary>
    [Infra.Formy.InitDb()]
    public class KPKOPBadania
    {
        private static DostepBd baza;
        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select NrEwid, TypUmowy, NrUmowy, KodBadania, DataBadania, KodNastBad, DataNastBad from KPKOPBadania order by NrEwid, DataBadania", "KPKOPBadania", ds);
            return ds;
        }
    }

    /// <summary>Kursy BHP i ppoż. osoby (tabela KPKOPKursBHP): kurs, jego data i termin następnego</summary>
    [Infra.Formy.InitDb()]
    public class KPKOPKursBHP
    {
        private static DostepBd baza;
        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select NrEwid, TypUmowy, NrUmowy, KodKursu, DataKursu, DataNastKursu from KPKOPKursBHP order by NrEwid, DataKursu", "KPKOPKursBHP", ds);
            return ds;
        }
    }

    /// <summary>Uprawnienia zawodowe osoby (tabela KPKOPUprZawod): kod, data nabycia, data ważności (brak: bezterminowe)</summary>
    [Infra.Formy.InitDb()]
    public class KPKOPUprZawod
    {
        private static DostepBd baza;
        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select NrEwid, KodUprZawod, DataNabycia, DataWaznosci from KPKOPUprZawod order by NrEwid, DataNabycia", "KPKOPUprZawod", ds);
            return ds;
        }
    }

    /// <summary>Staże pracownika w umowie (tabela KPUPStaz): rodzaj stażu, tablica stażowa i data, od której staż biegnie</summary>
    [Infra.Formy.InitDb()]
    public partial class KPUPStaz
    {
        public int? nrEwid;
        public char? typUmowy;
        public string nrUmowy;
        public int? rodzStazu;
        public int? nrTablicySt;
        public DateTime? dataCiagl;

        private static DostepBd baza;
        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Staż od daty ciągłości (DataCiagl) do dnia, jako liczba lata.miesiące (pełne miesiące)</summary>
        public static decimal LICZSTAZ(KPUPStaz staz, DateTime dzien)
        {
            DateTime od = staz.dataCiagl.Value.Date;
            int miesiace = (dzien.Year - od.Year) * 12 + dzien.Month - od.Month - (dzien.Day < od.Day ? 1 : 0);
            if (miesiace < 0)
                miesiace = 0;
            return new Infra.XInfra.XKP.StrukturyDanychKP.WymiarCzasuLMD { Lata = miesiace / 12, Miesiace = miesiace % 12 }.WymiarLM;
        }

        /// <summary>Przedział tablicy stażowej stażu osoby, w którym mieści się staż; wyjątek, gdy tablica go nie obejmuje</summary>
        public static Infra.XInfra.XKPSlowniki.KPStazTWymiary LICZWYMIARST(KPUPStaz staz, decimal robStaz)
        {
            Infra.XInfra.XKPSlowniki.KPStazTWymiary w = Infra.XInfra.XKPSlowniki.KPStazTWymiary.DajObiektDlaStazu(staz.rodzStazu.Value, staz.nrTablicySt.Value, robStaz, DateTime.Today);
            if (w == null)
                throw new InvalidOperationException(string.Format("Tablica stażowa {0} (rodzaj stażu {1}) nie obejmuje stażu {2:0.00}", staz.nrTablicySt, staz.rodzStazu, robStaz));
            return w;
        }

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select NrEwid, TypUmowy, NrUmowy, RodzStazu, NrTablicySt, DataCiagl from KPUPStaz order by NrEwid, RodzStazu", "KPUPStaz", ds);
            return ds;
        }

        /// <summary>Staż rodzaju w umowie; null, gdy go nie ma</summary>
        public static KPUPStaz DajObiekt(int nrEwid, char? typUmowy, string nrUmowy, int rodzStazu)
        {
            DataTable dt = baza.PolDajDT_DA("select NrEwid, TypUmowy, NrUmowy, RodzStazu, NrTablicySt, DataCiagl from KPUPStaz where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2 and RodzStazu=@3",
                nrEwid, DbType.Int32, 4, typUmowy ?? '1', DbType.AnsiStringFixedLength, 1, nrUmowy ?? "", DbType.AnsiString, Math.Max((nrUmowy ?? "").Length, 1), rodzStazu, DbType.Int32, 4);
            if (dt.Rows.Count == 0)
                return null;
            DataRow r = dt.Rows[0];
            return new KPUPStaz
            {
                nrEwid = Convert.ToInt32(r["NrEwid"]), typUmowy = r["TypUmowy"].ToString()[0], nrUmowy = r["NrUmowy"].ToString().Trim(),
                rodzStazu = Convert.ToInt32(r["RodzStazu"]), nrTablicySt = Convert.ToInt32(r["NrTablicySt"]),
                dataCiagl = r.IsNull("DataCiagl") ? (DateTime?)null : Convert.ToDateTime(r["DataCiagl"])
            };
        }
    }

    /// <summary>Składniki płacowe umowy od dnia zmiany (tabela KPKUPlace), z datą ważności składnika</summary>
    [Infra.Formy.InitDb()]
    public partial class KPKUPlace
    {
        private static DostepBd baza;
        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select NrEwid, TypUmowy, NrUmowy, DataZmiany, KodSkladn, DataWazn from KPKUPlace order by NrEwid, DataZmiany", "KPKUPlace", ds);
            return ds;
        }

        /// <summary>Dni zmian składników płacowych, w które umowa nie ma zmiany w historii (KPKHP), do podanej tabeli</summary>
        public static DataSet DajKPKUPlaceBezKPKHP(DataTable dt)
        {
            baza.PolDajDS_DA(@"SELECT DISTINCT P.NrEwid, P.TypUmowy, P.NrUmowy, P.DataZmiany FROM KPKUPlace P
WHERE NOT EXISTS (SELECT 1 FROM KPKHP H WHERE H.NrEwid = P.NrEwid AND H.TypUmowy = P.TypUmowy AND H.NrUmowy = P.NrUmowy AND H.DataZmiany = P.DataZmiany)", dt.TableName, dt.DataSet);
            return dt.DataSet;
        }
    }

    /// <summary>Kody ubezpieczenia ZUS umowy od okresu (tabela KPKUPiCUZUS)</summary>
    [Infra.Formy.InitDb()]
    public partial class KPKUPiCUZUS
    {
        private static DostepBd baza;
        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Czy umowa ma jakikolwiek kod ubezpieczenia</summary>
        public static bool CzyIstniejeDowolnyKodUb(char typUmowy, int nrEwid, string nrUmowy)
        {
            return baza.PolDajInt("select count(*) from KPKUPiCUZUS where TypUmowy=@0 and NrEwid=@1 and NrUmowy=@2 and isnull(KodUbZUS, '')<>''",
                typUmowy, DbType.AnsiStringFixedLength, 1, nrEwid, DbType.Int32, 4, nrUmowy, DbType.AnsiString, Math.Max(nrUmowy.Length, 1)) > 0;
        }
    }

    /// <summary>Parametry operatora w kadrach i płacach (tabela KPParOper)</summary>
    [Infra.Formy.InitDb()]
    public class KPParOper
    {
        private static DostepBd baza;
        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Wartość parametru operatora; null, gdy jej nie ma</summary>
        public static string DajWartoscParametru(string syParam, string oper)
        {
            DataTable dt = baza.PolDajDT_DA("select TekstParam from KPParOper where SyParam=@0 and Oper=@1", syParam, DbType.AnsiString, Math.Max(syParam.Length, 1), oper, DbType.AnsiString, Math.Max(oper.Length, 1));
            return dt.Rows.Count == 0 || dt.Rows[0].IsNull(0) ? null : dt.Rows[0][0].ToString();
        }
    }
}
