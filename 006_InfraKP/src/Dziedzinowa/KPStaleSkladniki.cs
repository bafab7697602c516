using System;
using System.Data;
using Infra.Bazy;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>Stały składnik płacowy umowy (tabela KPStaleSkladniki): kod składnika i wartość od dnia do dnia (bez końca: bezterminowo)</summary>
    [Infra.Formy.InitDb()]
    public partial class KPStaleSkladniki
    {
        public int? nrEwid;
        public char? typUmowy;
        public string nrUmowy;
        public string kodSkPl;
        public DateTime? dataOd;
        public DateTime? dataDo;
        public decimal? wartosc;
        public string kategor;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Składnik umowy o kodzie ważny w dniu (zmieniony najpóźniej do tego dnia); null, gdy go nie ma</summary>
        public static KPStaleSkladniki DajSkladnikDlaNrEwidTypUmowyNrUmowyData(int nrEwid, char typUmowy, string nrUmowy, string kodSkPl, DateTime dzien)
        {
            DataTable dt = baza.PolDajDT_DA("select NrEwid, TypUmowy, NrUmowy, KodSkPl, DataOd, DataDo, Wartosc, Kategor from KPStaleSkladniki where NrEwid=@0 and TypUmowy=@1 " +
                "and NrUmowy=@2 and KodSkPl=@3 and DataOd<=@4 and (DataDo is null or DataDo>=@4) order by DataOd desc",
                Par.L(Par.I(nrEwid), Par.C(typUmowy), Par.T(nrUmowy ?? ""), Par.T(kodSkPl ?? ""), Par.Dt(dzien)));
            if (dt.Rows.Count == 0)
                return null;
            DataRow r = dt.Rows[0];
            return new KPStaleSkladniki
            {
                nrEwid = Kol.I(r, "NrEwid"), typUmowy = Kol.C(r, "TypUmowy"), nrUmowy = Kol.T(r, "NrUmowy"), kodSkPl = Kol.T(r, "KodSkPl"),
                dataOd = Kol.Dt(r, "DataOd"), dataDo = Kol.Dt(r, "DataDo"), wartosc = Kol.D(r, "Wartosc"), kategor = Kol.T(r, "Kategor") ?? ""
            };
        }
    }
}
