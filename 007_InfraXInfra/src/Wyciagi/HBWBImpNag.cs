using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Nagłówek zaimportowanego wyciągu bankowego (tabela HBWBImpNag): rok, klucz konta bankowego (numer bez kresek i spacji)
    /// i numer wyciągu; waluta, data, salda otwarcia i zamknięcia (Debet/Credit), sumy przychodów i rozchodów, liczba
    /// transakcji; dowód księgowy, do którego wyciąg zaksięgowano (FKRok, FKMc, FKNrDowodu w okresie OkresO, status FKStatus:
    /// 0 niezaksięgowany, 1 zaksięgowany).
    /// </summary>
    [InitDb]
    public partial class HBWBImpNag
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        const string Kolumny = "Rok, KontoKlucz, ImpNrWb, OkresO, ImpWaluta, ImpDataWB, ImpSaldoOtwDebet, ImpSaldoOtwCredit, ImpSaldoZamDebet, " +
            "ImpSaldoZamCredit, ImpPrzychodyWB, ImpRozchodyWB, ImpIlTran, FKStatus, FKRok, FKMc, FKNrDowodu, FKRejestr, FKData, FKOperator, Oper, DataCzas";

        public int? rok;
        public string kontoKlucz;
        public long? impNrWb;
        public int? okresO;
        public string impWaluta;
        public DateTime? impDataWB;
        public decimal? impSaldoOtwDebet;
        public decimal? impSaldoOtwCredit;
        public decimal? impSaldoZamDebet;
        public decimal? impSaldoZamCredit;
        public decimal? impPrzychodyWB;
        public decimal? impRozchodyWB;
        public int? impIlTran;
        /// <summary>Status księgowania: '0' niezaksięgowany, '1' zaksięgowany</summary>
        public char fKStatus;
        public int? fKRok;
        public int? fKMc;
        public string fKNrDowodu;
        public string fKRejestr;
        public DateTime? fKData;
        public string fKOperator;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>Nagłówek z wiersza tabeli HBWBImpNag (kolumn, których wiersz nie ma, nie ustawia)</summary>
        public static HBWBImpNag DataRow2HBWBImpNag(DataRow dr)
        {
            return new HBWBImpNag
            {
                rok = Kol.I(dr, "Rok"), kontoKlucz = Kol.T(dr, "KontoKlucz"), impNrWb = L(dr, "ImpNrWb"), okresO = Kol.I(dr, "OkresO"),
                impWaluta = Kol.T(dr, "ImpWaluta"), impDataWB = Kol.Dt(dr, "ImpDataWB"),
                impSaldoOtwDebet = Kol.D(dr, "ImpSaldoOtwDebet"), impSaldoOtwCredit = Kol.D(dr, "ImpSaldoOtwCredit"),
                impSaldoZamDebet = Kol.D(dr, "ImpSaldoZamDebet"), impSaldoZamCredit = Kol.D(dr, "ImpSaldoZamCredit"),
                impPrzychodyWB = Kol.D(dr, "ImpPrzychodyWB"), impRozchodyWB = Kol.D(dr, "ImpRozchodyWB"), impIlTran = Kol.I(dr, "ImpIlTran"),
                fKStatus = Kol.C(dr, "FKStatus") ?? '0', fKRok = Kol.I(dr, "FKRok"), fKMc = Kol.I(dr, "FKMc"), fKNrDowodu = Kol.T(dr, "FKNrDowodu"),
                fKRejestr = Kol.T(dr, "FKRejestr"), fKData = Kol.Dt(dr, "FKData"), fKOperator = Kol.T(dr, "FKOperator"),
                oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }

        static long? L(DataRow dr, string k)
        {
            string w = Kol.T(dr, k);
            return w == null ? (long?)null : Convert.ToInt64(dr[k]);
        }

        static object[] PL(long? w) => new object[] { (object)w ?? DBNull.Value, DbType.Int64, w.HasValue ? 8 : 1 };

        static object[] Klucz(int? rok, string kontoKlucz, long? impNrWb) => Par.L(Par.S(rok), Par.T(kontoKlucz), PL(impNrWb));

        /// <summary>Nagłówek wyciągu albo null</summary>
        public static HBWBImpNag DajObiekt(int? rok, string kontoKlucz, long? impNrWb)
        {
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from HBWBImpNag where Rok = @0 and KontoKlucz = @1 and ImpNrWb = @2",
                Klucz(rok, kontoKlucz, impNrWb));
            return dt.Rows.Count == 0 ? null : DataRow2HBWBImpNag(dt.Rows[0]);
        }

        /// <summary>Czy wyciąg jest już w bazie</summary>
        public static bool CzyIstnieje(int? rok, string kontoKlucz, long? impNrWb)
        {
            return baza.PolDajDT_DA("select 1 from HBWBImpNag where Rok = @0 and KontoKlucz = @1 and ImpNrWb = @2",
                Klucz(rok, kontoKlucz, impNrWb)).Rows.Count > 0;
        }

        /// <summary>Nagłówki wyciągów zaksięgowanych w dowodzie (FKRok, FKMc, FKNrDowodu okresu) do tabeli HBWBImpNag zbioru</summary>
        public static DataSet DajWszystkoDlaDowodu(int okresO, int rok, int mies, string dowodNr, DataSet ds)
        {
            return baza.PolDajDS_DA("select " + Kolumny + " from HBWBImpNag where OkresO = @0 and FKRok = @1 and FKMc = @2 and FKNrDowodu = @3 " +
                "order by Rok, KontoKlucz, ImpNrWb", "HBWBImpNag", ds, Par.L(Par.S(okresO), Par.S(rok), Par.S(mies), Par.T(dowodNr)));
        }

        /// <summary>
        /// Nagłówki wyciągów konta bankowego (klucz: numer bez kresek i spacji) z datą wyciągu w przedziale, od najnowszego
        /// do najstarszego, do tabeli HBWBImpNag zbioru
        /// </summary>
        public static DataSet DajWszystkoDatyKonto(DateTime dataOd, DateTime dataDo, string kontoKlucz, DataSet ds)
        {
            return baza.PolDajDS_DA("select " + Kolumny + " from HBWBImpNag where KontoKlucz = @0 and ImpDataWB >= @1 and ImpDataWB < @2 " +
                "order by ImpDataWB desc, ImpNrWb desc", "HBWBImpNag", ds, Par.L(Par.T(kontoKlucz), Par.Dt(dataOd.Date), Par.Dt(dataDo.Date.AddDays(1))));
        }

        static string Znak(char c) => c == '\0' || c == ' ' ? null : c.ToString();

        object[] Wartosci() => Par.L(Par.S(rok), Par.T(kontoKlucz), PL(impNrWb), Par.S(okresO), Par.T(impWaluta), Par.Dt(impDataWB),
            Par.D(impSaldoOtwDebet), Par.D(impSaldoOtwCredit), Par.D(impSaldoZamDebet), Par.D(impSaldoZamCredit), Par.D(impPrzychodyWB),
            Par.D(impRozchodyWB), Par.I(impIlTran), Par.T(Znak(fKStatus)), Par.S(fKRok), Par.S(fKMc), Par.T(fKNrDowodu), Par.T(fKRejestr),
            Par.Dt(fKData), Par.T(fKOperator), Par.T(oper), Par.Dt(DateTime.Now));

        /// <summary>Dopisuje nagłówek wyciągu</summary>
        public void Dopisz()
        {
            baza.PolBezW("insert into HBWBImpNag (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, " +
                "@17, @18, @19, @20, @21)", Wartosci());
        }

        /// <summary>Zapisuje nagłówek wyciągu (wg roku, klucza konta i numeru wyciągu), m.in. dowód, w którym go zaksięgowano</summary>
        public void Modyfikuj()
        {
            baza.PolBezW("update HBWBImpNag set OkresO = @3, ImpWaluta = @4, ImpDataWB = @5, ImpSaldoOtwDebet = @6, ImpSaldoOtwCredit = @7, " +
                "ImpSaldoZamDebet = @8, ImpSaldoZamCredit = @9, ImpPrzychodyWB = @10, ImpRozchodyWB = @11, ImpIlTran = @12, FKStatus = @13, " +
                "FKRok = @14, FKMc = @15, FKNrDowodu = @16, FKRejestr = @17, FKData = @18, FKOperator = @19, Oper = @20, DataCzas = @21 " +
                "where Rok = @0 and KontoKlucz = @1 and ImpNrWb = @2", Wartosci());
        }
    }
}
