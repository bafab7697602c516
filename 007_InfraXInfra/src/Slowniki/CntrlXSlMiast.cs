using Infra.Bezpieczenstwo;

namespace Infra.XInfra
{
    /// <summary>Kontroler słownika miejscowości (XSlMiast): dopisywanie miejscowości napotkanych przy imporcie kontrahentów</summary>
    public class CntrlXSlMiast
    {
        private Uprawnienia upr;
        private XOkresy okres;

        private CntrlXSlMiast(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlXSlMiast DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlXSlMiast(upr, okres);
        }

        /// <summary>
        /// Miejscowość o nazwie w kraju (pusty kraj: PL); gdy jej nie ma, dopisuje ją z kodem pocztowym (dopisano = true).
        /// doKoncaDnia: czy pytanie o dopisanie pominąć do końca dnia (dopisywanie automatyczne nie pyta: false).
        /// </summary>
        public XSlMiast DopiszMiastoAutomat(string nazwa, string kodPocztowy, string syKraj, string oper, out bool dopisano, out bool doKoncaDnia)
        {
            doKoncaDnia = false;
            dopisano = false;
            string kraj = string.IsNullOrEmpty(syKraj) ? "PL" : syKraj;
            int nr = XSlMiast.SzukajNMiastaWKraj(nazwa ?? "", kraj);
            if (nr > 0) return XSlMiast.DajObiekt(nr);
            XSlMiast m = new XSlMiast();
            m.nrMiasta = m.DajNumerKolejny();
            m.nMiasta = nazwa ?? "";
            m.syKraj = kraj;
            m.kodPoczt = kodPocztowy ?? "";
            m.nazwaKlucz = XSlMiast.ObliczNazwaKlucz(nazwa ?? "");
            m.oper = oper;
            m.Dopisz();
            dopisano = true;
            return m;
        }
    }
}
