using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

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
