/*
 * Deserializes a whole XIDokDod file and adds its contents to the given DSObceSystemy. Each
 * document becomes an XIDokDoD row, its positions become XIPozDoD rows numbered from 1, and its
 * contractor becomes an XSlKthObcy row when it is new. Nothing is written to the database here.
 * Problems go into listBledneLinie: a file that cannot be read stops at once with false, while a
 * repeated document is only logged and skipped, and the method still returns true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Infra.Bezpieczenstwo;
using Infra.NFK.ObceSystemy.Wspolne;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.ObceSystemy.XIDokDodXML_INFRA
{
    /// <summary>
    /// Czytnik plików XML dokumentów w formacie XIDokDod_1-0 (korzeń Dokumenty z atrybutem RodzajDokumentu): dokumenty do
    /// DSObceSystemy.XIDokDoD, ich pozycje do XIPozDoD, kontrahenci do XSlKthObcy.
    /// </summary>
    public class Importer
    {
        private Uprawnienia upr;
        private readonly CntrlObceSystemy cntrl;
        private XOkresy okres;

        public Importer(Uprawnienia upr, CntrlObceSystemy cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
        }

        public bool Wczytaj_i_Dopisz_XIDokDodXML_INFRA(string plik, DSObceSystemy ds, List<string> listBledneLinie, IRaportPostepu reporter)
        {
            Dokumenty dokumenty;
            try
            {
                // The file is read in full before any row is added, so a malformed file adds
                // nothing to the DataSet.
                using (var s = File.OpenRead(plik))
                    dokumenty = (Dokumenty)new XmlSerializer(typeof(Dokumenty)).Deserialize(s);
            }
            catch (Exception ex)
            {
                // XmlSerializer reports parse errors as an InvalidOperationException that wraps
                // the real cause, so the inner message is logged when there is one.
                listBledneLinie.Add(plik + ": " + (ex.InnerException ?? ex).Message);
                return false;
            }
            // Any kind other than Zakup, including Sprzedaz, is stored as "S".
            string rodzaj = dokumenty.RodzajDokumentow == TRodzajDokumentow.Zakup ? "Z" : "S";
            string system = dokumenty.NrSystemu.ToString();
            foreach (DokumentyDokument d in dokumenty.Dokument ?? new DokumentyDokument[0])
            {
                var r = ds.XIDokDoD.NewXIDokDoDRow();
                // The second date is d.Item, which falls back to the issue date when it was not
                // given (DateTime.MinValue). The payment term likewise defaults to the issue date.
                r.WyczyscWierszXIDokDod(d.DataWystawienia, d.Item == DateTime.MinValue ? d.DataWystawienia : d.Item,
                    d.TerminZaplatySpecified ? d.TerminZaplaty : d.DataWystawienia);
                r.Rok = (short)d.Rok;
                r.RodzajDokumentow = rodzaj;
                r.NrSystemu = system;
                r.Info1 = d.Info1 ?? "";
                r.Info2 = d.Info2 ?? "";
                r.Info3 = d.Info3 ?? "";
                r.Info4 = d.Info4 ?? "";
                r.Info5 = d.Info5 ?? "";
                r.Info6 = d.Info6 ?? "";
                r.NrDokumentu = d.NumerDokumentu ?? "";
                // A document without a pair number is paired with its own number.
                r.NrPary = d.NrPary ?? r.NrDokumentu;
                r.Tresc = d.Tresc ?? "";
                r.TrescDod = d.TrescDodatkowa ?? "";
                r.KwotaBrutto = d.KwotaBrutto;
                // The nine rate slots map to columns by index. For example, d.Kwota3 fills Netto3,
                // Vat3 and ProcVAT3. Missing slots leave their columns as WyczyscWierszXIDokDod
                // set them.
                TKwotaWgStawki[] kwoty = { d.Kwota1, d.Kwota2, d.Kwota3, d.Kwota4, d.Kwota5, d.Kwota6, d.Kwota7, d.Kwota8, d.Kwota9 };
                for (int i = 0; i < kwoty.Length; i++)
                {
                    if (kwoty[i] == null) continue;
                    r["Netto" + (i + 1)] = kwoty[i].Netto;
                    r["Vat" + (i + 1)] = kwoty[i].Vat;
                    // A numeric rate is narrowed to short. Any non-integer Item, such as a
                    // rate-kind code, is stored as 0.
                    r["ProcVAT" + (i + 1)] = kwoty[i].Item is int ? (short)(int)kwoty[i].Item : (short)0;
                }
                if (!string.IsNullOrEmpty(d.SymbolWaluty))
                {
                    r.SyWal = d.SymbolWaluty;
                    r.KwotaBruttoWal = d.KwotaBruttoWaluty;
                    r.Kurs = d.Kurs;
                    if (d.DataKursuSpecified) r.DataKursu = d.DataKursu;
                    // Currency fields are set only when a currency symbol is present. The
                    // converter defaults to 1.
                    r.PrzelicznikKursu = (short)(d.PrzelicznikKurusSpecified ? d.PrzelicznikKurus : 1);
                }
                if (d.Kontrahent != null)
                {
                    r.Analityka = d.Kontrahent.Analityka ?? "";
                    r.KluczGlowny = d.Kontrahent.KluczGlowny ?? "";
                    // A contractor is added only when both its kind and key are non-empty and it
                    // is not already in the table, so a contractor that appears on several
                    // documents is added once.
                    if (!string.IsNullOrEmpty(d.Kontrahent.RodzajAnalityki) && !string.IsNullOrEmpty(d.Kontrahent.Analityka)
                        && ds.XSlKthObcy.FindByRdAnalitykAnalitykaKlucz(d.Kontrahent.RodzajAnalityki, d.Kontrahent.Analityka) == null)
                    {
                        var k = ds.XSlKthObcy.NewXSlKthObcyRow();
                        k.RdAnalityk = d.Kontrahent.RodzajAnalityki;
                        k.AnalitykaKlucz = d.Kontrahent.Analityka;
                        k.NazwaSkr = d.Kontrahent.NazwaSkrocona ?? "";
                        k.Nazwa1 = d.Kontrahent.NazwaPelna1 ?? "";
                        k.Nazwa2 = d.Kontrahent.NazwaPelna2 ?? "";
                        k.Nazwa3 = d.Kontrahent.NazwaPelna3 ?? "";
                        k.Nazwa4 = d.Kontrahent.NazwaPelna4 ?? "";
                        k.NIP = d.Kontrahent.NIP ?? "";
                        k.Regon = d.Kontrahent.REGON ?? "";
                        k.Pesel = d.Kontrahent.PESEL ?? "";
                        k.SyKraj = d.Kontrahent.KodKraju ?? "";
                        k.Ulica = d.Kontrahent.Ulica ?? "";
                        k.KodPocztowy = d.Kontrahent.KodPocztowy ?? "";
                        k.Miejscowosc = d.Kontrahent.Miejscowosc ?? "";
                        k.Email = d.Kontrahent.EMail ?? "";
                        k.Telefon = d.Kontrahent.Telefon ?? "";
                        k.Bank1 = d.Kontrahent.Bank1 ?? "";
                        k.Bank2 = d.Kontrahent.Bank2 ?? "";
                        k.KontoBankowe = d.Kontrahent.KontoBankowe ?? "";
                        k.DataCzas = DateTime.Now;
                        ds.XSlKthObcy.AddXSlKthObcyRow(k);
                    }
                }
                r.DataCzas = DateTime.Now;
                // The duplicate check runs after the contractor is added, so a skipped document
                // can still add its contractor. It looks for an unposted row with the same year,
                // kind, system, Info1 to Info3 and number, whether that row came earlier in this
                // file or was already in the DataSet.
                if (ds.XIDokDoD.FindByRokRodzajDokumentowNrSystemuCzyZaksFKInfo1Info2Info3NrDokumentu(r.Rok, r.RodzajDokumentow, r.NrSystemu, false, r.Info1, r.Info2, r.Info3, r.NrDokumentu) != null)
                {
                    listBledneLinie.Add("Dokument powtórzony w pliku: " + r.NrDokumentu);
                    // The new row r was never added, so it is simply discarded.
                    continue;
                }
                ds.XIDokDoD.AddXIDokDoDRow(r);
                int lp = 0;
                foreach (DokumentyDokumentPozycja p in d.Pozycja ?? new DokumentyDokumentPozycja[0])
                {
                    var pr = ds.XIPozDoD.NewXIPozDoDRow();
                    pr.WyczyscWierszXIPozDod(r);
                    // Position numbers restart at 1 for every document.
                    pr.LpPozDok = ++lp;
                    pr.Indeks = p.Indeks ?? "";
                    pr.Kwota1 = p.Kwota1; pr.Kwota2 = p.Kwota2; pr.Kwota3 = p.Kwota3; pr.Kwota4 = p.Kwota4; pr.Kwota5 = p.Kwota5;
                    pr.Kwota6 = p.Kwota6; pr.Kwota7 = p.Kwota7; pr.Kwota8 = p.Kwota8; pr.Kwota9 = p.Kwota9; pr.Kwota10 = p.Kwota10; pr.Kwota11 = p.Kwota11;
                    pr.NrPartii = p.NrPartii;
                    // A position without its own pair number takes the document's, which may
                    // itself be the document number.
                    pr.NrPary = p.NrPary ?? r.NrPary;
                    pr.Tresc1 = p.Tresc1 ?? "";
                    pr.Tresc2 = p.Tresc2 ?? "";
                    pr.ProcVat = p.Item is int ? (int)p.Item : 0;
                    if (p.DataDostawySpecified) pr.DataDostawy = p.DataDostawy;
                    // The currency net amount is copied only together with the rate.
                    if (p.KursSpecified) { pr.Kurs = p.Kurs; pr.KwotaPozNettoWal = p.KwotaNettoWaluty; }
                    pr.DataCzas = DateTime.Now;
                    ds.XIPozDoD.AddXIPozDoDRow(pr);
                }
            }
            return true;
        }
    }
}
