using System;
using System.Data;
using System.Linq;
using Infra.XInfra.XKP;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.KP.Wspolne.Model;
using Infra.Typy;
using Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Umowa osoby (tabela KPKUPiC), klucz NrEwid, TypUmowy ('1' umowa o pracę), NrUmowy; PodstDodat 'P'
    /// podstawowa albo 'D' dodatkowa. Umowa trwa od DataUmowyOd do DataZakoncz, a gdy jej nie ma - do
    /// DataUmowyDo (brak obu: na czas nieokreślony).
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public partial class KPKUPiC
    {
        public int nrEwid;
        public char? typUmowy;
        public string nrUmowy;
        public char? podstDodat;
        public string kodUmowy;
        /// <summary>Daty umowy; brak daty: XKPConst.DataZerowa</summary>
        public DateTime dataUmowyOd = XKPConst.DataZerowa;
        public DateTime dataUmowyDo = XKPConst.DataZerowa;
        public DateTime dataZakoncz = XKPConst.DataZerowa;
        /// <summary>Numer świadectwa pracy wydanego przy zakończeniu umowy; "" - bez świadectwa</summary>
        public string nrUmSwiadPr = "";

        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

        private const string Kolumny = "NrEwid, TypUmowy, NrUmowy, PodstDodat, KodUmowy, DataUmowyOd, DataUmowyDo, DataZakoncz, NrUmSwiadPr";

        public static KPKUPiC DajObiekt(char typUmowy, int nrEwid, string nrUmowy)
        {
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from KPKUPiC where TypUmowy=@0 and NrEwid=@1 and NrUmowy=@2",
                typUmowy, DbType.AnsiStringFixedLength, 1, nrEwid, DbType.Int32, 4, nrUmowy ?? "", DbType.AnsiString, Math.Max((nrUmowy ?? "").Length, 1));
            return dt.Rows.Count > 0 ? DataRow2KPKUPiC(dt.Rows[0]) : null;
        }

        /// <summary>
        /// Umowa domyślna osoby w typie umowy (i grupie, gdy podana), trwająca choć jeden dzień okresu: najpierw
        /// podstawowa, potem zawarta najpóźniej; null, gdy takiej nie ma
        /// </summary>
        public static KrotkieDaneUmowy DajDomyslnaUmowe(int nrEwid, TypUmowyEnum? typUmowy, TypUmowyOPraceEnum? podstDodat, PrzedzialCzasu okres)
        {
            string kod = typUmowy.HasValue ? typUmowy.Value.DajKod() : "";
            string grupa = podstDodat.HasValue ? podstDodat.Value.DajKod() : "";
            DateTime od = okres.DataOd ?? DateTime.MinValue.AddYears(1900), @do = okres.DataDo ?? DateTime.MaxValue.AddYears(-1000);
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from KPKUPiC where NrEwid=@0 and (@1='' or TypUmowy=@1) and (@2='' or PodstDodat=@2) " +
                "and DataUmowyOd<=@4 and (isnull(DataZakoncz, DataUmowyDo) is null or isnull(DataZakoncz, DataUmowyDo)>=@3) " +
                "order by case when PodstDodat='P' then 0 else 1 end, DataUmowyOd desc",
                nrEwid, DbType.Int32, 4, kod, DbType.AnsiString, Math.Max(kod.Length, 1), grupa, DbType.AnsiString, Math.Max(grupa.Length, 1),
                od, DbType.DateTime, 8, @do, DbType.DateTime, 8);
            if (dt.Rows.Count == 0)
                return null;
            return DataRow2KPKUPiC(dt.Rows[0]).KrotkieDane();
        }

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select " + Kolumny + " from KPKUPiC order by NrEwid, TypUmowy, DataUmowyOd", "KPKUPiC", ds);
            return ds;
        }

        /// <summary>Umowy osoby w typie i grupie (PodstDodat) zawarte do dnia, w kolejności dat zawarcia (DataUmowyOd, DataUmowyDo)</summary>
        public static DataTable DajWykazUmowOPraceWOkresie(char podstDodat, int nrEwid, char typUmowy, DateTime doDnia)
        {
            return baza.PolDajDT_DA("select NrUmowy, DataUmowyOd, isnull(DataZakoncz, DataUmowyDo) DataUmowyDo from KPKUPiC where NrEwid=@0 and TypUmowy=@1 and PodstDodat=@2 and DataUmowyOd<=@3 order by DataUmowyOd",
                nrEwid, DbType.Int32, 4, typUmowy, DbType.AnsiStringFixedLength, 1, podstDodat, DbType.AnsiStringFixedLength, 1, doDnia, DbType.DateTime, 8);
        }

        /// <summary>Krótkie dane umowy o kluczu; null, gdy jej nie ma</summary>
        public static KrotkieDaneUmowy DajKrotkieDaneUmowy(UmowaIdentyfikator umowaId)
        {
            KPKUPiC k = DajObiekt(umowaId.TypUmowy.DajKod()[0], umowaId.NrEwid, umowaId.NrUmowy);
            if (k == null || k.dataUmowyOd <= XKPConst.DataZerowa)
                return null;
            return k.KrotkieDane();
        }

        private KrotkieDaneUmowy KrotkieDane()
        {
            KPKUPiC k = this;
            return new KrotkieDaneUmowy
            {
                NrEwid = k.nrEwid,
                TypUmowy = k.typUmowy.Value,
                NrUmowy = k.nrUmowy,
                PodstDodat = k.podstDodat ?? 'P',
                DataUmowyOd = k.dataUmowyOd,
                DataUmowyDo = k.dataUmowyDo > XKPConst.DataZerowa ? k.dataUmowyDo : (DateTime?)null,
                DataZakoncz = k.dataZakoncz > XKPConst.DataZerowa ? k.dataZakoncz : (DateTime?)null
            };
        }

        /// <summary>
        /// Umowa osoby trwająca w dniu (tylkoUmowyOPrace: tylko umowy o pracę, typ '1'), najpierw podstawowa, potem najpóźniej
        /// zawarta; null, gdy takiej nie ma
        /// </summary>
        public static KPKUPiC DajObiektDlaDatyNrEwid(bool tylkoUmowyOPrace, int nrEwid, DateTime data)
        {
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from KPKUPiC where NrEwid=@0 and (@1=0 or TypUmowy='1') and DataUmowyOd<=@2 " +
                "and (isnull(DataZakoncz, DataUmowyDo) is null or isnull(DataZakoncz, DataUmowyDo)>=@2) order by case when PodstDodat='P' then 0 else 1 end, DataUmowyOd desc, NrUmowy",
                nrEwid, DbType.Int32, 4, tylkoUmowyOPrace ? 1 : 0, DbType.Int32, 4, data.Date, DbType.DateTime, 8);
            return dt.Rows.Count == 0 ? null : DataRow2KPKUPiC(dt.Rows[0]);
        }

        public static KPKUPiC DataRow2KPKUPiC(DataRow r)
        {
            KPKUPiC k = new KPKUPiC();
            k.nrEwid = Convert.ToInt32(r["NrEwid"]);
            k.typUmowy = r.IsNull("TypUmowy") || r["TypUmowy"].ToString() == "" ? (char?)null : r["TypUmowy"].ToString()[0];
            k.nrUmowy = r.IsNull("NrUmowy") ? null : r["NrUmowy"].ToString().Trim();
            k.podstDodat = r.IsNull("PodstDodat") || r["PodstDodat"].ToString() == "" ? (char?)null : r["PodstDodat"].ToString()[0];
            k.kodUmowy = r.IsNull("KodUmowy") ? null : r["KodUmowy"].ToString().Trim();
            k.dataUmowyOd = r.IsNull("DataUmowyOd") ? XKPConst.DataZerowa : Convert.ToDateTime(r["DataUmowyOd"]);
            k.dataUmowyDo = r.IsNull("DataUmowyDo") ? XKPConst.DataZerowa : Convert.ToDateTime(r["DataUmowyDo"]);
            k.dataZakoncz = r.IsNull("DataZakoncz") ? XKPConst.DataZerowa : Convert.ToDateTime(r["DataZakoncz"]);
            k.nrUmSwiadPr = r.Table.Columns.Contains("NrUmSwiadPr") && !r.IsNull("NrUmSwiadPr") ? r["NrUmSwiadPr"].ToString().Trim() : "";
            return k;
        }

        /// <summary>Ostatni dzień umowy: data zakończenia, a bez niej data "do"; null - na czas nieokreślony</summary>
        public DateTime? DataKonca => dataZakoncz > XKPConst.DataZerowa ? dataZakoncz : dataUmowyDo > XKPConst.DataZerowa ? dataUmowyDo : (DateTime?)null;

        /// <summary>Czy umowa trwa przez cały okres od-do</summary>
        public bool CzyWaznaWOkresie(DateTime od, DateTime @do)
        {
            return dataUmowyOd > XKPConst.DataZerowa && dataUmowyOd.Date <= od.Date && (DataKonca == null || DataKonca.Value.Date >= @do.Date);
        }

        /// <summary>Klucz umowy</summary>
        public UmowaIdentyfikator Identyfikator()
        {
            return new UmowaIdentyfikator { NrEwid = nrEwid, TypUmowy = KPEnumParser.DajTypUmowy(typUmowy.ToString()), NrUmowy = nrUmowy };
        }

        /// <summary>Umowy osoby w tym samym typie i grupie (PodstDodat) co umowa wzorcowa, w kolejności dat zawarcia</summary>
        private static KPKUPiC[] DajUmowyGrupy(UmowaIdentyfikator umowaWzorcowa, out int pozycja)
        {
            pozycja = -1;
            KPKUPiC wzor = DajObiekt(umowaWzorcowa.TypUmowy.DajKod()[0], umowaWzorcowa.NrEwid, umowaWzorcowa.NrUmowy);
            if (wzor == null)
                return new KPKUPiC[0];
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from KPKUPiC where NrEwid=@0 and TypUmowy=@1 and PodstDodat=@2 order by DataUmowyOd, NrUmowy",
                wzor.nrEwid, DbType.Int32, 4, wzor.typUmowy.Value, DbType.AnsiStringFixedLength, 1, wzor.podstDodat ?? 'P', DbType.AnsiStringFixedLength, 1);
            KPKUPiC[] umowy = new KPKUPiC[dt.Rows.Count];
            for (int i = 0; i < umowy.Length; i++)
            {
                umowy[i] = DataRow2KPKUPiC(dt.Rows[i]);
                if (umowy[i].nrUmowy == wzor.nrUmowy)
                    pozycja = i;
            }
            return umowy;
        }

        /// <summary>Umowa osoby w tym samym typie i grupie zawarta bezpośrednio przed umową wzorcową; null, gdy jej nie ma</summary>
        public static UmowaIdentyfikator DajPoprzedniaUmowe(UmowaIdentyfikator umowaWzorcowa)
        {
            KPKUPiC[] umowy = DajUmowyGrupy(umowaWzorcowa, out int i);
            return i > 0 ? umowy[i - 1].Identyfikator() : null;
        }

        /// <summary>Umowa osoby w tym samym typie i grupie zawarta bezpośrednio po umowie wzorcowej; null, gdy jej nie ma</summary>
        public static UmowaIdentyfikator DajNastepnaUmowe(UmowaIdentyfikator umowaWzorcowa)
        {
            KPKUPiC[] umowy = DajUmowyGrupy(umowaWzorcowa, out int i);
            return i >= 0 && i < umowy.Length - 1 ? umowy[i + 1].Identyfikator() : null;
        }

        /// <summary>
        /// Pierwsza umowa ciągu umów bez przerwy, który kończy się umową wzorcową (każda następna zaczyna się dzień po końcu
        /// poprzedniej); sama umowa wzorcowa, gdy poprzednia nie przylega; null, gdy umowy nie ma
        /// </summary>
        public static UmowaIdentyfikator DajPierwszaUmoweWCiaglosci(UmowaIdentyfikator umowaWzorcowa)
        {
            KPKUPiC[] umowy = DajUmowyGrupy(umowaWzorcowa, out int i);
            if (i < 0)
                return null;
            while (i > 0 && umowy[i - 1].DataKonca.HasValue && umowy[i].dataUmowyOd > XKPConst.DataZerowa
                && umowy[i - 1].DataKonca.Value.Date.AddDays(1) == umowy[i].dataUmowyOd.Date)
                i--;
            return umowy[i].Identyfikator();
        }

        /// <summary>Umowy (w typie i grupie, gdy podane; osoby, gdy nrEwid) trwające choć jeden dzień okresu, w kolejności osób i dat zawarcia</summary>
        private static KPKUPiC[] DajUmowyWOkresie(int? nrEwid, PrzedzialCzasu okres, TypUmowyOPraceEnum? podstDodat, TypUmowyEnum? typUmowy)
        {
            string kod = typUmowy.HasValue ? typUmowy.Value.DajKod() : "";
            string grupa = podstDodat.HasValue ? podstDodat.Value.DajKod() : "";
            DateTime od = okres?.DataOd ?? DateTime.MinValue.AddYears(1900), @do = okres?.DataDo ?? DateTime.MaxValue.AddYears(-1000);
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from KPKUPiC where (@0=0 or NrEwid=@0) and (@1='' or TypUmowy=@1) and (@2='' or PodstDodat=@2) " +
                "and DataUmowyOd<=@4 and (isnull(DataZakoncz, DataUmowyDo) is null or isnull(DataZakoncz, DataUmowyDo)>=@3) order by NrEwid, DataUmowyOd, NrUmowy",
                nrEwid ?? 0, DbType.Int32, 4, kod, DbType.AnsiString, Math.Max(kod.Length, 1), grupa, DbType.AnsiString, Math.Max(grupa.Length, 1),
                od, DbType.DateTime, 8, @do, DbType.DateTime, 8);
            KPKUPiC[] umowy = new KPKUPiC[dt.Rows.Count];
            for (int i = 0; i < umowy.Length; i++)
                umowy[i] = DataRow2KPKUPiC(dt.Rows[i]);
            return umowy;
        }

        public static KrotkieDaneUmowy[] DajWykazUmowKrotkieDane(int nrEwid, PrzedzialCzasu okres, TypUmowyOPraceEnum? podstDodat, TypUmowyEnum? typUmowy)
        {
            return Array.ConvertAll(DajUmowyWOkresie(nrEwid, okres, podstDodat, typUmowy), k => k.KrotkieDane());
        }

        public static KrotkieDaneUmowy[] DajWykazUmowKrotkieDane(PrzedzialCzasu okres, TypUmowyOPraceEnum? podstDodat, TypUmowyEnum? typUmowy)
        {
            return Array.ConvertAll(DajUmowyWOkresie(null, okres, podstDodat, typUmowy), k => k.KrotkieDane());
        }

        /// <summary>Umowa domyślna (DajDomyslnaUmowe) każdej osoby, która ma umowę w okresie</summary>
        public static KrotkieDaneUmowy[] DajDomyslneUmowy(TypUmowyEnum? typUmowy, TypUmowyOPraceEnum? podstDodat, PrzedzialCzasu okres)
        {
            System.Collections.Generic.List<KrotkieDaneUmowy> wynik = new System.Collections.Generic.List<KrotkieDaneUmowy>();
            foreach (int nr in DajUmowyWOkresie(null, okres, podstDodat, typUmowy).Select(k => k.nrEwid).Distinct())
                wynik.Add(DajDomyslnaUmowe(nr, typUmowy, podstDodat, okres ?? new PrzedzialCzasu(null, null)));
            return wynik.ToArray();
        }

        public static bool CzyJestUmowa(int nrEwid)
        {
            return baza.PolDajDT_DA("select NrEwid from KPKUPiC where NrEwid=@0", nrEwid, DbType.Int32, 4).Rows.Count > 0;
        }

        /// <summary>
        /// Umowy trwające w okresie, których tytuł ubezpieczenia (KPKUPiCUZUS) w okresie ma obowiązek składki emerytalnej
        /// (KPSlSklZUS, składka 'OE': ubezpieczonego albo płatnika inny niż 'N')
        /// </summary>
        public static UmowaIdentyfikator[] DajUmowyOplacajaceSkladkiEmerytalne(PrzedzialCzasu okres)
        {
            DateTime od = okres?.DataOd ?? DateTime.MinValue.AddYears(1900), @do = okres?.DataDo ?? DateTime.MaxValue.AddYears(-1000);
            DataTable dt = baza.PolDajDT_DA("select distinct K.NrEwid, K.TypUmowy, K.NrUmowy from KPKUPiC K join KPKUPiCUZUS U on U.NrEwid=K.NrEwid and U.TypUmowy=K.TypUmowy " +
                "and U.NrUmowy=K.NrUmowy and U.OkresOd<=@1 and (U.OkresDo is null or U.OkresDo>=@0) where K.DataUmowyOd<=@1 " +
                "and (isnull(K.DataZakoncz, K.DataUmowyDo) is null or isnull(K.DataZakoncz, K.DataUmowyDo)>=@0) and exists (select 1 from KPSlSklZUS S " +
                "where S.KodUbZUS=U.KodUbZUS and S.StatusUb=U.StatusUb and S.TypSkladki='OE' and (S.ObowUbezp<>'N' or S.ObowPlatnik<>'N')) order by K.NrEwid, K.NrUmowy",
                od, DbType.DateTime, 8, @do, DbType.DateTime, 8);
            UmowaIdentyfikator[] wynik = new UmowaIdentyfikator[dt.Rows.Count];
            for (int i = 0; i < wynik.Length; i++)
                wynik[i] = new UmowaIdentyfikator { NrEwid = Convert.ToInt32(dt.Rows[i]["NrEwid"]), TypUmowy = KPEnumParser.DajTypUmowy(dt.Rows[i]["TypUmowy"].ToString()), NrUmowy = dt.Rows[i]["NrUmowy"].ToString().Trim() };
            return wynik;
        }

        /// <summary>Czy dzień mieści się w okresie umowy (od DataUmowyOd do końca umowy, gdy jest)</summary>
        public bool SprawdzDateWOkresieUmowy(DateTime dzien)
        {
            return dataUmowyOd > XKPConst.DataZerowa && dataUmowyOd.Date <= dzien.Date && (DataKonca == null || DataKonca.Value.Date >= dzien.Date);
        }
    }
}
