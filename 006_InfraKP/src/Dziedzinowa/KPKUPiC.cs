using System;
using System.Data;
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
        public int? nrEwid;
        public char? typUmowy;
        public string nrUmowy;
        public char? podstDodat;
        public string kodUmowy;
        public DateTime? dataUmowyOd;
        public DateTime? dataUmowyDo;
        public DateTime? dataZakoncz;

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

        private const string Kolumny = "NrEwid, TypUmowy, NrUmowy, PodstDodat, KodUmowy, DataUmowyOd, DataUmowyDo, DataZakoncz";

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
        public static KrotkieDaneUmowy DajDomyslnaUmowe(int nrEwid, TypUmowyEnum typUmowy, TypUmowyOPraceEnum? podstDodat, PrzedzialCzasu okres)
        {
            string kod = typUmowy.DajKod();
            string grupa = podstDodat.HasValue ? podstDodat.Value.DajKod() : "";
            DateTime od = okres.DataOd ?? DateTime.MinValue.AddYears(1900), @do = okres.DataDo ?? DateTime.MaxValue.AddYears(-1000);
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from KPKUPiC where NrEwid=@0 and TypUmowy=@1 and (@2='' or PodstDodat=@2) " +
                "and DataUmowyOd<=@4 and (isnull(DataZakoncz, DataUmowyDo) is null or isnull(DataZakoncz, DataUmowyDo)>=@3) " +
                "order by case when PodstDodat='P' then 0 else 1 end, DataUmowyOd desc",
                nrEwid, DbType.Int32, 4, kod, DbType.AnsiString, kod.Length, grupa, DbType.AnsiString, Math.Max(grupa.Length, 1),
                od, DbType.DateTime, 8, @do, DbType.DateTime, 8);
            if (dt.Rows.Count == 0)
                return null;
            KPKUPiC k = DataRow2KPKUPiC(dt.Rows[0]);
            return new KrotkieDaneUmowy
            {
                NrEwid = k.nrEwid.Value,
                TypUmowy = k.typUmowy.Value,
                NrUmowy = k.nrUmowy,
                PodstDodat = k.podstDodat ?? 'P',
                DataUmowyOd = k.dataUmowyOd.Value,
                DataUmowyDo = k.dataUmowyDo,
                DataZakoncz = k.dataZakoncz
            };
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
            if (k == null || !k.dataUmowyOd.HasValue)
                return null;
            return new KrotkieDaneUmowy
            {
                NrEwid = k.nrEwid.Value,
                TypUmowy = k.typUmowy.Value,
                NrUmowy = k.nrUmowy,
                PodstDodat = k.podstDodat ?? 'P',
                DataUmowyOd = k.dataUmowyOd.Value,
                DataUmowyDo = k.dataUmowyDo,
                DataZakoncz = k.dataZakoncz
            };
        }

        public static KPKUPiC DataRow2KPKUPiC(DataRow r)
        {
            KPKUPiC k = new KPKUPiC();
            k.nrEwid = r.IsNull("NrEwid") ? (int?)null : Convert.ToInt32(r["NrEwid"]);
            k.typUmowy = r.IsNull("TypUmowy") || r["TypUmowy"].ToString() == "" ? (char?)null : r["TypUmowy"].ToString()[0];
            k.nrUmowy = r.IsNull("NrUmowy") ? null : r["NrUmowy"].ToString().Trim();
            k.podstDodat = r.IsNull("PodstDodat") || r["PodstDodat"].ToString() == "" ? (char?)null : r["PodstDodat"].ToString()[0];
            k.kodUmowy = r.IsNull("KodUmowy") ? null : r["KodUmowy"].ToString().Trim();
            k.dataUmowyOd = r.IsNull("DataUmowyOd") ? (DateTime?)null : Convert.ToDateTime(r["DataUmowyOd"]);
            k.dataUmowyDo = r.IsNull("DataUmowyDo") ? (DateTime?)null : Convert.ToDateTime(r["DataUmowyDo"]);
            k.dataZakoncz = r.IsNull("DataZakoncz") ? (DateTime?)null : Convert.ToDateTime(r["DataZakoncz"]);
            return k;
        }

        /// <summary>Ostatni dzień umowy: data zakończenia, a bez niej data "do"; null - na czas nieokreślony</summary>
        public DateTime? DataKonca => dataZakoncz ?? dataUmowyDo;

        /// <summary>Czy umowa trwa przez cały okres od-do</summary>
        public bool CzyWaznaWOkresie(DateTime od, DateTime @do)
        {
            return dataUmowyOd.HasValue && dataUmowyOd.Value.Date <= od.Date && (DataKonca == null || DataKonca.Value.Date >= @do.Date);
        }
    }
}
