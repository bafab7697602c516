using System;
using System.Data;
using Infra.Bazy;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Zasiłek chorobowy osoby (tabela KPZasChor), klucz NrEwid, TypUmowy, NrAbsencji, NrZasilku: absencja (KPAbsenc) i umowa, okres
    /// zasiłku OkrZasOd-OkrZasDo, korekta (CzyKorekta, DniKorekty), podstawa miesięczna (PodstawaZas) i procent zasiłku (ProcentZas),
    /// składnik płacowy, którym się go wypłaca (KodSkPl); lista, na której go rozliczono (NrListyAbs, RokMcLPAbs: rok*100+miesiąc).
    /// </summary>
    [Infra.Formy.InitDb()]
    public class KPZasChor
    {
        public int? nrEwid;
        public char? typUmowy;
        public string nrUmowy;
        public char? podstDodat;
        public int? nrAbsencji;
        public int? nrZasilku;
        public DateTime? okrZasOd;
        public DateTime? okrZasDo;
        public bool czyKorekta;
        public int dniKorekty;
        public decimal podstawaZas;
        public decimal procentZas;
        public string kodSkPl;
        public int nrListyAbs;
        public string rokMcLPAbs;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        private const string Kolumny = "NrEwid, TypUmowy, NrUmowy, PodstDodat, NrAbsencji, NrZasilku, OkrZasOd, OkrZasDo, CzyKorekta, DniKorekty, PodstawaZas, ProcentZas, " +
            "KodSkPl, NrListyAbs, RokMcLPAbs";

        /// <summary>Zasiłki osoby, których okres ma choć jeden dzień wspólny z okresem od - do</summary>
        public static DataTable DajWierszeWOkresie(int nrEwid, DateTime dataOd, DateTime dataDo)
        {
            return baza.PolDajDT_DA("select " + Kolumny + " from KPZasChor where NrEwid=@0 and OkrZasOd<=@2 and OkrZasDo>=@1 order by OkrZasOd, NrAbsencji, NrZasilku",
                Par.L(Par.I(nrEwid), Par.Dt(dataOd), Par.Dt(dataDo)));
        }

        public static KPZasChor DataRow2KPZasChor(DataRow r)
        {
            return new KPZasChor
            {
                nrEwid = Kol.I(r, "NrEwid"), typUmowy = Kol.C(r, "TypUmowy"), nrUmowy = Kol.T(r, "NrUmowy"), podstDodat = Kol.C(r, "PodstDodat"),
                nrAbsencji = Kol.I(r, "NrAbsencji"), nrZasilku = Kol.I(r, "NrZasilku"), okrZasOd = Kol.Dt(r, "OkrZasOd"), okrZasDo = Kol.Dt(r, "OkrZasDo"),
                czyKorekta = Kol.B(r, "CzyKorekta") ?? false, dniKorekty = Kol.I(r, "DniKorekty") ?? 0, podstawaZas = Kol.D(r, "PodstawaZas") ?? 0,
                procentZas = Kol.D(r, "ProcentZas") ?? 0, kodSkPl = Kol.T(r, "KodSkPl") ?? "", nrListyAbs = Kol.I(r, "NrListyAbs") ?? 0,
                rokMcLPAbs = Kol.T(r, "RokMcLPAbs") ?? ""
            };
        }

        /// <summary>Zapisuje listę, na której zasiłek rozliczono</summary>
        public bool Modyfikuj()
        {
            baza.PolBezW("update KPZasChor set NrListyAbs=@4, RokMcLPAbs=@5 where NrEwid=@0 and TypUmowy=@1 and NrAbsencji=@2 and NrZasilku=@3",
                Par.L(Par.I(nrEwid), Par.C(typUmowy), Par.I(nrAbsencji), Par.I(nrZasilku), Par.I(nrListyAbs), Par.T(rokMcLPAbs ?? "")));
            return true;
        }
    }
}
