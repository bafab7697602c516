/*
 * Reads and writes imported bank statement lines in HBWBImpDet through the static baza set by
 * SetBaza. Kolumny holds 53 names, and Wartosci numbers them @0 to @52 in the same order. Adding a
 * column therefore means adding it at matching positions in Kolumny, Wartosci, the insert's value
 * list and the update. A line is identified by Rok, KontoKlucz, ImpNrWB and InfraLpWB, and some
 * queries join HBWBImpNag on the first three to filter by statement date or booking status. The
 * list methods fill the HBWBImpDet table of a caller's DataSet, while the code and side lookups
 * return plain arrays.
 */
using System;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Formy;
using Infra.Typy;

namespace Infra.XInfra
{
    /// <summary>
    /// Pozycja (transakcja) zaimportowanego wyciągu bankowego (tabela HBWBImpDet): klucz jak nagłówek (HBWBImpNag) i numer pozycji;
    /// dane z pliku banku (Imp…: data waluty, opis i kod operacji, strona C/D, kwoty, kontrahent) i to, co ustalono przy imporcie i
    /// w oknie wyciągów (Infra…: kontrahent SySlow/SyKth, konto księgowe albo schemat, numer pary rozrachunku, status).
    /// </summary>
    [InitDb]
    public partial class HBWBImpDet
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>
        /// The joined queries split this list on commas and prefix each name with d., so every
        /// entry must stay a bare column name.
        /// </summary>
        const string Kolumny = "Rok, KontoKlucz, ImpNrWB, InfraLpWB, ImpDataWaluty, ImpOpisOperacji, ImpRefKlienta, ImpRefBanku, ImpBankKTH, " +
            "ImpRachKTH, ImpNazwaKth1, ImpNazwaKth2, ImpKodPocztowyKth, ImpMiastoKth, ImpUlicaKth, ImpTresc1, ImpTresc2, " +
            "ImpSzczeg1, ImpSzczeg2, ImpSzczeg3, ImpSzczeg4, ImpSzczeg5, ImpSzczeg6, ImpKodOperacjiKlucz, ImpNazwaOper, " +
            "ImpKodTranSWIFT, ImpKodTranBanku, ImpStrona, ImpKwotaPLN, ImpKurs, ImpKwotaWAL, ImpJednPrzel, ImpBledy, " +
            "ImpBledyInfo, InfraJakKth, SySlow, SyKth, InfraOkresPrzelewu, InfraSystemPrzelewu, InfraNrPrzelewu, InfraAlgKth, " +
            "InfraWeryfKth, InfraAlgPary, InfraWeryfPary, InfraNrPary, InfraRodzDokRozrach, InfraSchemat, OkresO, " +
            "KontoKsiegowe, InfraStatus, InfraAnulowany, Oper, DataCzas";

        public int? rok;
        public string kontoKlucz;
        public long? impNrWB;
        public int? infraLpWB;
        public DateTime? impDataWaluty;
        public string impOpisOperacji;
        public string impRefKlienta;
        public string impRefBanku;
        public string impBankKTH;
        public string impRachKTH;
        public string impNazwaKth1;
        public string impNazwaKth2;
        public string impKodPocztowyKth;
        public string impMiastoKth;
        public string impUlicaKth;
        public string impTresc1;
        public string impTresc2;
        public string impSzczeg1;
        public string impSzczeg2;
        public string impSzczeg3;
        public string impSzczeg4;
        public string impSzczeg5;
        public string impSzczeg6;
        public string impKodOperacjiKlucz;
        public string impNazwaOper;
        public string impKodTranSWIFT;
        public int? impKodTranBanku;
        public string impStrona;
        public decimal? impKwotaPLN;
        public decimal? impKurs;
        public decimal? impKwotaWAL;
        public decimal? impJednPrzel;
        public bool? impBledy;
        public string impBledyInfo;
        public string infraJakKth;
        public string sySlow;
        public string syKth;
        public int? infraOkresPrzelewu;
        public string infraSystemPrzelewu;
        public double? infraNrPrzelewu;
        public string infraAlgKth;
        public bool? infraWeryfKth;
        public string infraAlgPary;
        public bool? infraWeryfPary;
        public string infraNrPary;
        public string infraRodzDokRozrach;
        public string infraSchemat;
        public int? okresO;
        public string kontoKsiegowe;
        public string infraStatus;
        public bool? infraAnulowany;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>Obiekt z wiersza tabeli HBWBImpDet (kolumn, których wiersz nie ma, nie ustawia)</summary>
        public static HBWBImpDet DataRow2HBWBImpDet(DataRow dr)
        {
            // The long ImpNrWB and double InfraNrPrzelewu are read through ParWB; every other
            // column is read through Kol.
            return new HBWBImpDet
            {
                rok = Kol.I(dr, "Rok"), kontoKlucz = Kol.T(dr, "KontoKlucz"), impNrWB = ParWB.L(dr, "ImpNrWB"),
                infraLpWB = Kol.I(dr, "InfraLpWB"), impDataWaluty = Kol.Dt(dr, "ImpDataWaluty"), impOpisOperacji = Kol.T(dr, "ImpOpisOperacji"),
                impRefKlienta = Kol.T(dr, "ImpRefKlienta"), impRefBanku = Kol.T(dr, "ImpRefBanku"), impBankKTH = Kol.T(dr, "ImpBankKTH"),
                impRachKTH = Kol.T(dr, "ImpRachKTH"), impNazwaKth1 = Kol.T(dr, "ImpNazwaKth1"), impNazwaKth2 = Kol.T(dr, "ImpNazwaKth2"),
                impKodPocztowyKth = Kol.T(dr, "ImpKodPocztowyKth"), impMiastoKth = Kol.T(dr, "ImpMiastoKth"), impUlicaKth = Kol.T(dr, "ImpUlicaKth"),
                impTresc1 = Kol.T(dr, "ImpTresc1"), impTresc2 = Kol.T(dr, "ImpTresc2"), impSzczeg1 = Kol.T(dr, "ImpSzczeg1"),
                impSzczeg2 = Kol.T(dr, "ImpSzczeg2"), impSzczeg3 = Kol.T(dr, "ImpSzczeg3"), impSzczeg4 = Kol.T(dr, "ImpSzczeg4"),
                impSzczeg5 = Kol.T(dr, "ImpSzczeg5"), impSzczeg6 = Kol.T(dr, "ImpSzczeg6"), impKodOperacjiKlucz = Kol.T(dr, "ImpKodOperacjiKlucz"),
                impNazwaOper = Kol.T(dr, "ImpNazwaOper"), impKodTranSWIFT = Kol.T(dr, "ImpKodTranSWIFT"), impKodTranBanku = Kol.I(dr, "ImpKodTranBanku"),
                impStrona = Kol.T(dr, "ImpStrona"), impKwotaPLN = Kol.D(dr, "ImpKwotaPLN"), impKurs = Kol.D(dr, "ImpKurs"),
                impKwotaWAL = Kol.D(dr, "ImpKwotaWAL"), impJednPrzel = Kol.D(dr, "ImpJednPrzel"), impBledy = Kol.B(dr, "ImpBledy"),
                impBledyInfo = Kol.T(dr, "ImpBledyInfo"), infraJakKth = Kol.T(dr, "InfraJakKth"), sySlow = Kol.T(dr, "SySlow"),
                syKth = Kol.T(dr, "SyKth"), infraOkresPrzelewu = Kol.I(dr, "InfraOkresPrzelewu"), infraSystemPrzelewu = Kol.T(dr, "InfraSystemPrzelewu"),
                infraNrPrzelewu = ParWB.F(dr, "InfraNrPrzelewu"), infraAlgKth = Kol.T(dr, "InfraAlgKth"), infraWeryfKth = Kol.B(dr, "InfraWeryfKth"),
                infraAlgPary = Kol.T(dr, "InfraAlgPary"), infraWeryfPary = Kol.B(dr, "InfraWeryfPary"), infraNrPary = Kol.T(dr, "InfraNrPary"),
                infraRodzDokRozrach = Kol.T(dr, "InfraRodzDokRozrach"), infraSchemat = Kol.T(dr, "InfraSchemat"), okresO = Kol.I(dr, "OkresO"),
                kontoKsiegowe = Kol.T(dr, "KontoKsiegowe"), infraStatus = Kol.T(dr, "InfraStatus"), infraAnulowany = Kol.B(dr, "InfraAnulowany"),
                oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }

        object[] Wartosci() => Par.L(Par.S(rok), Par.T(kontoKlucz), ParWB.PL(impNrWB), Par.S(infraLpWB), Par.Dt(impDataWaluty), Par.T(impOpisOperacji),
            Par.T(impRefKlienta), Par.T(impRefBanku), Par.T(impBankKTH), Par.T(impRachKTH), Par.T(impNazwaKth1), Par.T(impNazwaKth2),
            Par.T(impKodPocztowyKth), Par.T(impMiastoKth), Par.T(impUlicaKth), Par.T(impTresc1), Par.T(impTresc2), Par.T(impSzczeg1),
            Par.T(impSzczeg2), Par.T(impSzczeg3), Par.T(impSzczeg4), Par.T(impSzczeg5), Par.T(impSzczeg6), Par.T(impKodOperacjiKlucz),
            Par.T(impNazwaOper), Par.T(impKodTranSWIFT), Par.S(impKodTranBanku), Par.T(impStrona), Par.D(impKwotaPLN), Par.D(impKurs),
            Par.D(impKwotaWAL), Par.D(impJednPrzel), Par.B(impBledy), Par.T(impBledyInfo), Par.T(infraJakKth), Par.T(sySlow),
            Par.T(syKth), Par.S(infraOkresPrzelewu), Par.T(infraSystemPrzelewu), ParWB.PF(infraNrPrzelewu), Par.T(infraAlgKth),
            Par.B(infraWeryfKth), Par.T(infraAlgPary), Par.B(infraWeryfPary), Par.T(infraNrPary), Par.T(infraRodzDokRozrach),
            Par.T(infraSchemat), Par.S(okresO), Par.T(kontoKsiegowe), Par.T(infraStatus), Par.B(infraAnulowany), Par.T(oper),
            Par.Dt(DateTime.Now));

        /// <summary>
        /// The update's key, using the first four parameters of Wartosci.
        /// </summary>
        const string Klucz = "Rok = @0 and KontoKlucz = @1 and ImpNrWB = @2 and InfraLpWB = @3";

        /// <summary>Dopisuje wiersz</summary>
        public void Dopisz()
        {
            // Writes all 53 columns without first checking whether the line already exists;
            // CzyIstnieje answers that separately.
            baza.PolBezW("insert into HBWBImpDet (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, " +
                "@20, @21, @22, @23, @24, @25, @26, @27, @28, @29, @30, @31, @32, @33, @34, @35, @36, @37, " +
                "@38, @39, @40, @41, @42, @43, @44, @45, @46, @47, @48, @49, @50, @51, @52)", Wartosci());
        }

        /// <summary>Zapisuje wiersz (wg klucza)</summary>
        public void Modyfikuj()
        {
            // The key @0–@3 is only compared, so a line cannot move to another statement or number
            // here. Every other column, Oper included, is overwritten from the fields, nulls and
            // all.
            baza.PolBezW("update HBWBImpDet set ImpDataWaluty = @4, ImpOpisOperacji = @5, ImpRefKlienta = @6, ImpRefBanku = @7, ImpBankKTH = @8, " +
                "ImpRachKTH = @9, ImpNazwaKth1 = @10, ImpNazwaKth2 = @11, ImpKodPocztowyKth = @12, ImpMiastoKth = @13, " +
                "ImpUlicaKth = @14, ImpTresc1 = @15, ImpTresc2 = @16, ImpSzczeg1 = @17, ImpSzczeg2 = @18, " +
                "ImpSzczeg3 = @19, ImpSzczeg4 = @20, ImpSzczeg5 = @21, ImpSzczeg6 = @22, ImpKodOperacjiKlucz = @23, " +
                "ImpNazwaOper = @24, ImpKodTranSWIFT = @25, ImpKodTranBanku = @26, ImpStrona = @27, ImpKwotaPLN = @28, " +
                "ImpKurs = @29, ImpKwotaWAL = @30, ImpJednPrzel = @31, ImpBledy = @32, ImpBledyInfo = @33, " +
                "InfraJakKth = @34, SySlow = @35, SyKth = @36, InfraOkresPrzelewu = @37, InfraSystemPrzelewu = @38, " +
                "InfraNrPrzelewu = @39, InfraAlgKth = @40, InfraWeryfKth = @41, InfraAlgPary = @42, " +
                "InfraWeryfPary = @43, InfraNrPary = @44, InfraRodzDokRozrach = @45, InfraSchemat = @46, OkresO = @47, " +
                "KontoKsiegowe = @48, InfraStatus = @49, InfraAnulowany = @50, Oper = @51, DataCzas = @52 where " + Klucz, Wartosci());
        }

        /// <summary>
        /// Holds the same four-part key as Klucz, used by the existence check.
        /// </summary>
        const string Klucz4 = "Rok = @0 and KontoKlucz = @1 and ImpNrWB = @2 and InfraLpWB = @3";

        /// <summary>Czy pozycja wyciągu jest już w bazie</summary>
        public static bool CzyIstnieje(int? rok, string kontoKlucz, long? impNrWB, int? infraLpWB)
        {
            // Selects a constant 1 per matching row; any row means the line exists.
            return baza.PolDajDT_DA("select 1 from HBWBImpDet where " + Klucz4,
                Par.L(Par.S(rok), Par.T(kontoKlucz), ParWB.PL(impNrWB), Par.S(infraLpWB))).Rows.Count > 0;
        }

        /// <summary>Pozycje wyciągu (wg numeru pozycji) do tabeli HBWBImpDet zbioru</summary>
        public static DataSet DajWszystkoDlaNaglowka(int rok, string kontoKlucz, long impNrWB, DataSet ds)
        {
            // Returns the lines of one statement in order of line number.
            return baza.PolDajDS_DA("select " + Kolumny + " from HBWBImpDet where Rok = @0 and KontoKlucz = @1 and ImpNrWB = @2 order by InfraLpWB",
                "HBWBImpDet", ds, Par.L(Par.S(rok), Par.T(kontoKlucz), ParWB.PL(impNrWB)));
        }

        /// <summary>
        /// Pozycje wyciągów konta z datą wyciągu w przedziale, od najnowszego wyciągu do najstarszego (jak
        /// HBWBImpNag.DajWszystkoDatyKonto), w wyciągu od ostatniej pozycji, do tabeli HBWBImpDet zbioru
        /// </summary>
        public static DataSet DajWszystkoDlaDatIKonta(DateTime dataOd, DateTime dataDo, string kontoKlucz, DataSet ds)
        {
            // Each column gets the d. prefix because HBWBImpNag shares names such as Rok,
            // KontoKlucz and ImpNrWB. The range covers whole days and is half-open: dataOd at
            // 14:00 on day 3 and dataDo at 09:00 on day 5 become 00:00 on day 3 up to before 00:00
            // on day 6, so all of day 5 counts. The inner join drops lines that have no header.
            return baza.PolDajDS_DA("select " + string.Join(", ", Kolumny.Split(',').Select(k => "d." + k.Trim())) +
                " from HBWBImpDet d join HBWBImpNag n on n.Rok = d.Rok and n.KontoKlucz = d.KontoKlucz and n.ImpNrWb = d.ImpNrWB " +
                "where d.KontoKlucz = @0 and n.ImpDataWB >= @1 and n.ImpDataWB < @2 order by n.ImpDataWB desc, d.ImpNrWB desc, d.InfraLpWB desc",
                "HBWBImpDet", ds, Par.L(Par.T(kontoKlucz), Par.Dt(dataOd.Date), Par.Dt(dataDo.Date.AddDays(1))));
        }

        /// <summary>
        /// Pozycje wyciągów konta w okresie obrachunkowym do tabeli HBWBImpDet zbioru; tylkoNowe: tylko wyciągów jeszcze
        /// niezaksięgowanych (FKStatus nagłówka inny niż '1')
        /// </summary>
        public static DataSet DajWszystkoDlaOkresuIKonta(int okresO, string kontoKlucz, bool tylkoNowe, DataSet ds)
        {
            // The left join keeps lines without a header, and coalesce treats their status as '0',
            // so they pass the tylkoNowe filter. With tylkoNowe false, @2 is 0 and every row
            // passes; with true, only lines whose header FKStatus is not '1' remain. The period
            // filter uses the line's own OkresO.
            return baza.PolDajDS_DA("select " + string.Join(", ", Kolumny.Split(',').Select(k => "d." + k.Trim())) +
                " from HBWBImpDet d left join HBWBImpNag n on n.Rok = d.Rok and n.KontoKlucz = d.KontoKlucz and n.ImpNrWb = d.ImpNrWB " +
                "where d.OkresO = @0 and d.KontoKlucz = @1 and (@2 = 0 or coalesce(n.FKStatus, '0') <> '1') order by d.ImpNrWB, d.InfraLpWB",
                "HBWBImpDet", ds, Par.L(Par.S(okresO), Par.T(kontoKlucz), Par.I(tylkoNowe ? 1 : 0)));
        }

        /// <summary>Kody operacji z opisami (każda para kod–opis raz), które wystąpiły w pozycjach wyciągów konta</summary>
        public static KodOpis[] DajOperacjeDlaKonta(string kontoKlucz)
        {
            // Distinct applies to code and description together, so a code seen with two
            // descriptions gives two entries; lines without a code are left out.
            DataTable dt = baza.PolDajDT_DA("select distinct ImpKodOperacjiKlucz, ImpOpisOperacji from HBWBImpDet where KontoKlucz = @0 " +
                "and ImpKodOperacjiKlucz is not null order by ImpKodOperacjiKlucz, ImpOpisOperacji", Par.L(Par.T(kontoKlucz)));
            // A null description becomes empty text.
            return dt.Rows.Cast<DataRow>().Select(r => new KodOpis(Kol.T(r, "ImpKodOperacjiKlucz"), Kol.T(r, "ImpOpisOperacji") ?? "")).ToArray();
        }

        /// <summary>Strony (C, D), na których kod operacji wystąpił w pozycjach wyciągów konta</summary>
        public static string[] DajStronyDlaOperacji(string kontoKlucz, string kodOperacji)
        {
            // Each side appears once however many lines use it, and null sides are left out.
            DataTable dt = baza.PolDajDT_DA("select distinct ImpStrona from HBWBImpDet where KontoKlucz = @0 and ImpKodOperacjiKlucz = @1 " +
                "and ImpStrona is not null order by ImpStrona", Par.L(Par.T(kontoKlucz), Par.T(kodOperacji)));
            return dt.Rows.Cast<DataRow>().Select(r => Kol.T(r, "ImpStrona")).ToArray();
        }
    }
}
