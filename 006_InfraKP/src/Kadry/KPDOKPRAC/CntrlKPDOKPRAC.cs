using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.KP.Dziedzinowa;
using Infra.XInfra;

namespace Infra.KP.Kadry.KPDOKPRAC
{
    /// <summary>
    /// Dokumenty pracownicze umowy osoby (kategoria NKPDOK - kadrowe, NKCDOK - umów cywilnoprawnych): okno nowego
    /// dokumentu (FrmKPDOKPRACD) i wystawienie dokumentu z wzorca z numerem w dzienniku pism
    /// </summary>
    public class CntrlKPDOKPRAC
    {
        private readonly Uprawnienia upr;
        private readonly XOkresy okres;
        private readonly int nrEwid;
        private readonly string nrUmowy;
        private readonly string kategoria;

        /// <summary>Rodzaj umowy ('1' umowa o pracę …); "" - dokument osoby bez umowy</summary>
        public string typUmowy;

        public CntrlKPDOKPRAC(Uprawnienia upr, XOkresy okres, int nrEwid, string typUmowy, string nrUmowy, string kategoria)
        {
            this.upr = upr;
            this.okres = okres;
            this.nrEwid = nrEwid;
            this.typUmowy = typUmowy ?? "";
            this.nrUmowy = nrUmowy ?? "";
            this.kategoria = kategoria ?? "";
        }

        /// <summary>Okno nowego dokumentu (typ i dzień, gdy podane); zwraca wystawiony dokument albo null</summary>
        public KPDokPrac NowyDokument(string typDok, DateTime? dataDok, IWin32Window oknoRodzica)
        {
            using (FrmKPDOKPRACD okno = new FrmKPDOKPRACD(upr, this, nrEwid, typUmowy, nrUmowy, typDok, dataDok, kategoria, okres))
                return okno.Pokaz(oknoRodzica);
        }

        /// <summary>
        /// Wystawia dokument typu z dnia z wzorca: zapisuje go (zapisz) z kolejnym numerem dziennika pism; wypełniony wzorzec
        /// modułu dokumentów (gdy jest) pokazuje (pokaz) albo drukuje (drukuj). Zwraca dokument.
        /// </summary>
        internal KPDokPrac TworzNowyDokumentInternal(DateTime dataDok, string typDok, string symbolWzorca, string symbolDziennika, string opis,
            bool drukuj, bool zapisz, bool pokaz, IWin32Window oknoRodzica)
        {
            KPDokPrac dok = new KPDokPrac
            {
                nrEwid = nrEwid, typUmowy = typUmowy, nrUmowy = nrUmowy, typDok = typDok ?? "I", dataDok = dataDok.Date,
                symbolDok = symbolWzorca ?? "", symbolDziennika = symbolDziennika ?? "", kategoria = kategoria
            };
            if (zapisz)
                dok.Dopisz();
            if (drukuj || pokaz)
            {
                string plik = ObInfDOK.Wzorce.DajDokument(kategoria, dok.typDok, dok.symbolDok);
                if (plik != "")
                {
                    using (ObInfDOK.Druk druk = new ObInfDOK.Druk(plik))
                    {
                        druk.ZapamietajZnacznik("NREWID", nrEwid.ToString("0000000"));
                        druk.ZapamietajZnacznik("NRUMOWY", nrUmowy);
                        druk.ZapamietajZnacznik("DATADOK", dok.dataDok.ToShortDateString());
                        druk.ZapamietajZnacznik("NRDOK", dok.symbolDziennika + "/" + dok.nrDok + "/" + dok.rokDok);
                        druk.ZapamietajZnacznik("OPIS", opis ?? "");
                        if (drukuj)
                            druk.DrukujBezEdycji();
                        if (pokaz)
                            druk.ShowDialog(oknoRodzica);
                    }
                }
            }
            return dok;
        }
    }
}
