using System;
using System.Data;
using Infra.Bazy;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Rachunek do umowy cywilnoprawnej (tabela KPUCRachunki): osoba, typ i numer umowy, numer i data rachunku, wskaźnik wypłaty
    /// na liście płac; numer rachunku jest dokumentem źródłowym (NrDokumZrodlo) składnika listy
    /// </summary>
    [Infra.Formy.InitDb()]
    public partial class KPUCRachunki
    {
        public int? nrEwid;
        public char? typUmowy;
        public string nrUmowy;
        public int? nrRachunku;
        public DateTime? dataRachunku;
        public bool wskWyplaty;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Rachunek umowy o numerze z dokumentu źródłowego składnika; null, gdy go nie ma</summary>
        public static KPUCRachunki DajObiekt(int? nrEwid, char typUmowy, string nrUmowy, string nrDokumZrodlo)
        {
            int nr;
            if (!int.TryParse(nrDokumZrodlo, out nr))
                return null;
            DataTable dt = baza.PolDajDT_DA("select NrEwid, TypUmowy, NrUmowy, NrRachunku, DataRachunku, WskWyplaty from KPUCRachunki where NrEwid=@0 and TypUmowy=@1 " +
                "and NrUmowy=@2 and NrRachunku=@3 order by DataRachunku desc", Par.L(Par.I(nrEwid), Par.C(typUmowy), Par.T(nrUmowy ?? ""), Par.I(nr)));
            if (dt.Rows.Count == 0)
                return null;
            DataRow r = dt.Rows[0];
            return new KPUCRachunki
            {
                nrEwid = Kol.I(r, "NrEwid"), typUmowy = Kol.C(r, "TypUmowy"), nrUmowy = Kol.T(r, "NrUmowy"), nrRachunku = Kol.I(r, "NrRachunku"),
                dataRachunku = Kol.Dt(r, "DataRachunku"), wskWyplaty = Kol.B(r, "WskWyplaty") ?? false
            };
        }

        /// <summary>Zapisuje wskaźnik wypłaty rachunku o numerze i dacie</summary>
        public bool Modyfikuj(int nrRachunku, DateTime dataRachunku)
        {
            baza.PolBezW("update KPUCRachunki set WskWyplaty=@5 where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2 and NrRachunku=@3 and DataRachunku=@4",
                Par.L(Par.I(nrEwid), Par.C(typUmowy), Par.T(nrUmowy ?? ""), Par.I(nrRachunku), Par.Dt(dataRachunku), Par.B(wskWyplaty)));
            return true;
        }
    }
}
