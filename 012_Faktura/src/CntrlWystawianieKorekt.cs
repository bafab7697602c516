/*
 * Creates, changes and sends invoice corrections. FrmKorektaDM gets each invoice position with its
 * before and after quantity and price from DajPozycjeDoKorekty. It passes the edited table to
 * Zapisz, which stores the header and only the changed positions, as differences, in one
 * transaction. KorektaFA3 turns a stored correction into FA(3) XML of kind KOR. KorektaDoKSeF
 * sends it through KlientKSeF, and KorektaNrKSeF only asks KSeF for the number; both store the
 * number through ZapiszNrKSeF in FAKorNagDodInfo. Firma supplies the seller data and NIP for both
 * the XML and the lookups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using Faktura.KSEF_FA_3;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Faktura
{
    /// <summary>
    /// Wystawianie korekt faktur: nowa korekta do faktury (okno FrmKorektaDM), zmiana korekty, wysłanie korekty do KSeF
    /// (dokument FA(3) rodzaju KOR) i odczyt jej numeru KSeF.
    /// Pozycja korekty to zmiana pozycji faktury: różnice ilości, ceny, wartości netto i VAT (po korekcie minus przed).
    /// </summary>
    public class CntrlWystawianieKorekt
    {
        Uprawnienia upr;
        XOkresy okres;

        public CntrlWystawianieKorekt(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>Nowa korekta</summary>
        public void Dopisz(IWin32Window okno)
        {
            // A null correction opens FrmKorektaDM in new-correction mode.
            using (FrmKorektaDM frm = new FrmKorektaDM(upr, this, null))
                frm.ShowDialog(okno);
        }

        /// <summary>Zmiana daty, przyczyny i pozycji korekty</summary>
        public void Zmien(FAKorNag korekta, IWin32Window okno)
        {
            using (FrmKorektaDM frm = new FrmKorektaDM(upr, this, korekta))
                frm.ShowDialog(okno);
        }

        /// <summary>Cena pozycji faktury: po upuście, gdy jest</summary>
        static decimal Cena(FAFaktPoz p) => (p.cenaPoUpuscie ?? 0) != 0 ? p.cenaPoUpuscie.Value : p.cenaJednostkowa ?? 0;

        /// <summary>Pozycje faktury z ich stanem po korekcie (IloscPo, CenaPo): bez korekty takim jak na fakturze</summary>
        internal DataTable DajPozycjeDoKorekty(FAFaktNag faktura, FAKorNag korekta)
        {
            DataTable dt = new DataTable("Pozycje");
            dt.Columns.Add("Lp", typeof(int));
            dt.Columns.Add("Nazwa", typeof(string));
            dt.Columns.Add("JM", typeof(string));
            dt.Columns.Add("VatProcent", typeof(decimal));
            dt.Columns.Add("IloscPrzed", typeof(decimal));
            dt.Columns.Add("CenaPrzed", typeof(decimal));
            dt.Columns.Add("IloscPo", typeof(decimal));
            dt.Columns.Add("CenaPo", typeof(decimal));
            // Without a correction there are no stored changes, so every after value equals its
            // before value.
            DataTable zmiany = korekta == null ? null
                : FAKorPoz.DajPozycjeKorekty(korekta.rejestrKorekt, korekta.nrKorekty.Value, korekta.rokKorekty.Value, korekta.miesiacKorekty.Value, new DataSet()).Tables["FAKorPoz"];
            foreach (DataRow r in FAFaktPoz.DajPozycjeFaktury(faktura.rejestrFaktur, faktura.nrFaktury.Value, faktura.rokSprzedazy.Value, faktura.miesiacSprzedazy.Value, new DataSet()).Tables["FAFaktPoz"].Rows)
            {
                FAFaktPoz p = FAFaktPoz.DataRow2FAFaktPoz(r);
                // Changes are matched to invoice positions by lp. They are stored as differences,
                // so invoice 10 × 5.00 with a stored change of −2 × 0 shows IloscPo 8 and CenaPo
                // 5.00.
                FAKorPoz z = zmiany?.AsEnumerable().Select(FAKorPoz.DataRow2FAKorPoz).FirstOrDefault(k => k.lp == p.lp);
                decimal ilosc = p.ilosc ?? 0, cena = Cena(p);
                // A null VAT percent and null quantity appear as 0.
                dt.Rows.Add(p.lp, (p.nazwaPozycji1 + " " + p.nazwaPozycji2).Trim(), p.jednostkaMiary, p.vatProcent ?? 0, ilosc, cena,
                    ilosc + (z?.ilosc ?? 0), cena + (z?.cena ?? 0));
            }
            return dt;
        }

        /// <summary>
        /// Zapisuje korektę (nową albo zmienianą) z pozycjami zmienionymi względem faktury, w jednej transakcji
        /// </summary>
        internal void Zapisz(FAKorNag korekta, bool nowa, FAFaktNag faktura, DataTable pozycje)
        {
            DostepBd baza = upr.DajDostepBd();
            baza.OtworzPolaczenie();
            // ZamknijTransakcje(true) runs only after the header and all positions were written;
            // any exception calls ZamknijTransakcje(false) and is rethrown, and the connection is
            // closed in every case.
            baza.OtworzTransakcje();
            try
            {
                if (nowa)
                    korekta.Dopisz();
                else
                {
                    korekta.Modyfikuj();
                    // A changed correction drops all its positions and rewrites only the rows that
                    // still differ, so a row set back to the invoice values loses its old change.
                    korekta.UsunPozycje();
                }
                foreach (DataRow r in pozycje.Rows)
                {
                    // The invoice position is read again by lp to get the before values; the
                    // table's before columns are not used here.
                    FAFaktPoz p = FAFaktPoz.DajObiekt(faktura.rejestrFaktur, faktura.nrFaktury, faktura.rokSprzedazy, faktura.miesiacSprzedazy, Convert.ToInt32(r["Lp"]));
                    decimal iloscPo = Convert.ToDecimal(r["IloscPo"]), cenaPo = Convert.ToDecimal(r["CenaPo"]);
                    // Rounded half away from zero: 3 × 12.345 = 37.035 becomes 37.04.
                    decimal nettoPo = Math.Round(iloscPo * cenaPo, 2, MidpointRounding.AwayFromZero);
                    // Only a positive percent gives VAT, so 0, ZW (−1) and NO-S (−2) give 0. At
                    // 23%, 37.04 × 23 / 100 = 8.5192 becomes 8.52.
                    decimal vatPo = (p.vatProcent ?? 0) > 0 ? Math.Round(nettoPo * p.vatProcent.Value / 100, 2, MidpointRounding.AwayFromZero) : 0;
                    // Rows whose quantity and price match the invoice are written as no position
                    // at all.
                    if (iloscPo == (p.ilosc ?? 0) && cenaPo == (Cena(p)))
                        continue;
                    // Quantity, price, net and VAT are stored as after minus before; the net and
                    // VAT before values come from the invoice's stored amounts, not recomputed
                    // ones. Example: invoice 10 × 5.00, net 50.00, VAT 11.50 at 23%, changed to 8
                    // × 5.00, gives net 40.00 and VAT 9.20, stored as −2, 0, −10.00 and −2.30.
                    new FAKorPoz
                    {
                        rejestrKorekt = korekta.rejestrKorekt, nrKorekty = korekta.nrKorekty, rokKorekty = korekta.rokKorekty, miesiacKorekty = korekta.miesiacKorekty,
                        lp = p.lp, kodCennika = p.kodCennika, nazwaCennika = p.nazwaCennika, kodPozycjiCennikowej = p.kodPozycjiCennikowej,
                        nazwaPozycji1 = p.nazwaPozycji1, nazwaPozycji2 = p.nazwaPozycji2, nazwaPozycji3 = p.nazwaPozycji3, nazwaPozycji4 = p.nazwaPozycji4,
                        nazwaPozycji5 = p.nazwaPozycji5, jednostkaMiary = p.jednostkaMiary, ilosc = iloscPo - (p.ilosc ?? 0), cena = cenaPo - (Cena(p)),
                        nettoWartosc = nettoPo - (p.nettoWartosc ?? 0), pozVat = p.pozVat, vatProcent = p.vatProcent, vatWartosc = vatPo - (p.vatWartosc ?? 0),
                        sWW = p.sWW, syZak = p.syZak, syMag = p.syMag, syMat = p.syMat, wyrCen = p.wyrCen
                    }.Dopisz();
                }
                baza.ZamknijTransakcje(true);
            }
            catch
            {
                baza.ZamknijTransakcje(false);
                throw;
            }
            finally
            {
                baza.ZamknijPolaczenie();
            }
        }

        /// <summary>Wysyła korektę do KSeF (FA(3), rodzaj KOR) i zapisuje nadany jej numer KSeF</summary>
        public void KorektaDoKSeF(FAKorNag korekta, IWin32Window okno)
        {
            try
            {
                // Building the XML, sending it and storing the number run in one try, so a missing
                // NIP, a send failure or a save failure all end in the same error box, and nothing
                // is rethrown.
                ZapiszNrKSeF(korekta, new KlientKSeF().Wyslij(KorektaFA3(korekta)));
            }
            catch (Exception e)
            {
                OknaDialogowe.ErrorSzablon("Wysyłka korekty " + korekta.DajNrKorText() + " do KSeF nie powiodła się: " + e.Message, "KSeF", okno);
            }
        }

        /// <summary>Odczytuje z KSeF numer korekty (wysłanej wcześniej) i go zapisuje</summary>
        public void KorektaNrKSeF(FAKorNag korekta, IWin32Window okno)
        {
            try
            {
                // The number is looked up by the firm's NIP and the correction's number text; null
                // means KSeF has no such document.
                string nr = new KlientKSeF().DajNrKSeF(Firma().nIP, korekta.DajNrKorText());
                if (nr == null)
                    OknaDialogowe.WarningSzablon("KSeF nie ma korekty " + korekta.DajNrKorText(), "KSeF", okno);
                else
                    ZapiszNrKSeF(korekta, nr);
            }
            catch (Exception e)
            {
                OknaDialogowe.ErrorSzablon("Odczyt numeru KSeF korekty " + korekta.DajNrKorText() + " nie powiódł się: " + e.Message, "KSeF", okno);
            }
        }

        /// <summary>
        /// Inserts or updates the FAKorNagDodInfo row keyed by the correction's four key fields; an
        /// existing number is overwritten.
        /// </summary>
        static void ZapiszNrKSeF(FAKorNag korekta, string nrKSeF)
        {
            FAKorNagDodInfo info = FAKorNagDodInfo.DajObiekt(korekta.rejestrKorekt, korekta.nrKorekty, korekta.rokKorekty, korekta.miesiacKorekty);
            if (info == null)
                new FAKorNagDodInfo { rejestrKorekt = korekta.rejestrKorekt, nrKorekty = korekta.nrKorekty, rokKorekty = korekta.rokKorekty, miesiacKorekty = korekta.miesiacKorekty, nrKSeF = nrKSeF }.Dopisz();
            else
            {
                info.nrKSeF = nrKSeF;
                info.Modyfikuj();
            }
        }

        XFirmaCechy Firma()
        {
            // A missing firm record or a blank NIP throws, and both KSeF methods catch that and
            // show it as their error.
            XFirmaCechy f = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            if (f == null || string.IsNullOrWhiteSpace(f.nIP))
                throw new InvalidOperationException("Brak NIP-u firmy (Dane firmy)");
            return f;
        }

        /// <summary>
        /// Every element below is created in this namespace, so it becomes the document's default
        /// namespace.
        /// </summary>
        static readonly XNamespace ns = "http://crd.gov.pl/wzor/2025/06/25/13775/";

        /// <summary>
        /// Two decimals with a dot regardless of the user's culture: 1234.5 gives "1234.50" and −10
        /// gives "-10.00".
        /// </summary>
        static string Kwota(decimal k) => k.ToString("0.00", CultureInfo.InvariantCulture);

        /// <summary>Kod stawki FA(3) (P_12) dla procentu VAT pozycji: ZW (-1) to zw, NO-S (-2) to np I</summary>
        static string Stawka(decimal procent)
        {
            // Any other percent maps to the member named "Item" plus the percent without decimals,
            // so 23 maps to Item23. A percent with no such member makes Enum.Parse throw. The
            // returned text is the member's XmlEnum name when it has one, otherwise the member
            // name.
            TStawkaPodatku s = procent == -1 ? TStawkaPodatku.zw : procent == -2 ? TStawkaPodatku.npI
                : (TStawkaPodatku)Enum.Parse(typeof(TStawkaPodatku), "Item" + procent.ToString("0", CultureInfo.InvariantCulture));
            XmlEnumAttribute a = typeof(TStawkaPodatku).GetField(s.ToString()).GetCustomAttribute<XmlEnumAttribute>();
            return a == null ? s.ToString() : a.Name;
        }

        static string NaKodTypKorekty(TTypKorekty t) => typeof(TTypKorekty).GetField(t.ToString()).GetCustomAttribute<XmlEnumAttribute>().Name;

        /// <summary>
        /// Korekta jako dokument FA(3) rodzaju KOR: sprzedawca (firma), nabywca (płatnik korekty), numer i data korekty,
        /// sumy zmian netto i VAT wg stawek, przyczyna, faktura korygowana (z numerem KSeF, gdy KSeF ją ma), pozycje zmian
        /// </summary>
        internal string KorektaFA3(FAKorNag k)
        {
            // Firma runs first, so a missing NIP fails before the invoice, positions or KSeF are
            // touched.
            XFirmaCechy firma = Firma();
            FAFaktNag faktura = FAFaktNag.DajObiekt(k.rejestrFaktur, k.nrFaktury, k.rokSprzedazy, k.miesiacSprzedazy);
            List<FAKorPoz> pozycje = FAKorPoz.DajPozycjeKorekty(k.rejestrKorekt, k.nrKorekty.Value, k.rokKorekty.Value, k.miesiacKorekty.Value, new DataSet())
                .Tables["FAKorPoz"].AsEnumerable().Select(FAKorPoz.DataRow2FAKorPoz).ToList();
            string nrFaktury = faktura.DajNrFaktText();
            // A null KSeF number for the corrected invoice selects the NrKSeFN branch further
            // down.
            string nrKSeFFaktury = new KlientKSeF().DajNrKSeF(firma.nIP, nrFaktury);
            // A blank currency symbol falls back to PLN; P_1 needs dataKorekty and throws when it
            // is null.
            XElement fa = new XElement(ns + "Fa", new XElement(ns + "KodWaluty", string.IsNullOrWhiteSpace(faktura.walutaSymbol) ? "PLN" : faktura.walutaSymbol),
                new XElement(ns + "P_1", k.dataKorekty.Value.ToString("yyyy-MM-dd")), new XElement(ns + "P_2", k.DajNrKorText()));
            // sumy wg stawek: P_13_1/P_14_1 23% i 22%, P_13_2/P_14_2 8% i 7%, P_13_3/P_14_3 5%, P_13_6_1 0%, P_13_7 zwolnione
            var grupy = new[] { new { Netto = "P_13_1", Vat = "P_14_1", Stawki = new decimal[] { 23, 22 } }, new { Netto = "P_13_2", Vat = "P_14_2", Stawki = new decimal[] { 8, 7 } },
                new { Netto = "P_13_3", Vat = "P_14_3", Stawki = new decimal[] { 5 } }, new { Netto = "P_13_6_1", Vat = (string)null, Stawki = new decimal[] { 0 } },
                new { Netto = "P_13_7", Vat = (string)null, Stawki = new decimal[] { -1 } } };
            foreach (var g in grupy)
            {
                // Groups with no positions add no elements, and 0% and exempt groups add only a
                // net element. Positions with percents in no group, such as −2, count only in
                // P_15. Example: −10.00/−2.30 at 23% and 4.00/0.32 at 8% give P_13_1 −10.00,
                // P_14_1 −2.30, P_13_2 4.00 and P_14_2 0.32.
                List<FAKorPoz> wGrupie = pozycje.Where(p => g.Stawki.Contains(p.vatProcent ?? 0)).ToList();
                if (wGrupie.Count == 0) continue;
                fa.Add(new XElement(ns + g.Netto, Kwota(wGrupie.Sum(p => p.nettoWartosc ?? 0))));
                if (g.Vat != null) fa.Add(new XElement(ns + g.Vat, Kwota(wGrupie.Sum(p => p.vatWartosc ?? 0))));
            }
            // P_15 sums net plus VAT over all positions regardless of rate, so the example above
            // gives −12.30 + 4.32 = −7.98.
            fa.Add(new XElement(ns + "P_15", Kwota(pozycje.Sum(p => (p.nettoWartosc ?? 0) + (p.vatWartosc ?? 0)))),
                new XElement(ns + "Adnotacje", new XElement(ns + "P_16", "2"), new XElement(ns + "P_17", "2"), new XElement(ns + "P_18", "2"), new XElement(ns + "P_18A", "2"),
                    new XElement(ns + "Zwolnienie", new XElement(ns + "P_19N", "1")), new XElement(ns + "NoweSrodkiTransportu", new XElement(ns + "P_22N", "1")),
                    new XElement(ns + "P_23", "2"), new XElement(ns + "PMarzy", new XElement(ns + "P_PMarzyN", "1"))),
                new XElement(ns + "RodzajFaktury", "KOR"),
                new XElement(ns + "PrzyczynaKorekty", k.przyczynaKorekty),
                new XElement(ns + "TypKorekty", NaKodTypKorekty(TTypKorekty.Item2)),
                new XElement(ns + "DaneFaKorygowanej", new XElement(ns + "DataWystFaKorygowanej", (faktura.dataWystawienia ?? k.dataKorekty).Value.ToString("yyyy-MM-dd")),
                    new XElement(ns + "NrFaKorygowanej", nrFaktury),
                    nrKSeFFaktury == null ? new XElement(ns + "NrKSeFN", "1") : (object)new object[] { new XElement(ns + "NrKSeF", "1"), new XElement(ns + "NrKSeFFaKorygowanej", nrKSeFFaktury) }));
            // Row numbers run from 1 in the order the positions were read and do not reuse the
            // positions' lp.
            int nr = 1;
            foreach (FAKorPoz p in pozycje)
                fa.Add(new XElement(ns + "FaWiersz", new XElement(ns + "NrWierszaFa", nr++),
                    new XElement(ns + "P_7", (p.nazwaPozycji1 + " " + p.nazwaPozycji2).Trim()), new XElement(ns + "P_8A", p.jednostkaMiary),
                    new XElement(ns + "P_8B", (p.ilosc ?? 0).ToString("0.######", CultureInfo.InvariantCulture)),
                    new XElement(ns + "P_9A", (p.cena ?? 0).ToString("0.########", CultureInfo.InvariantCulture)),
                    new XElement(ns + "P_11", Kwota(p.nettoWartosc ?? 0)), new XElement(ns + "P_12", Stawka(p.vatProcent ?? 0))));
            XElement dok = new XElement(ns + "Faktura",
                new XElement(ns + "Naglowek", new XElement(ns + "KodFormularza", new XAttribute("kodSystemowy", "FA (3)"), new XAttribute("wersjaSchemy", "1-0E"), "FA"),
                    new XElement(ns + "WariantFormularza", 3), new XElement(ns + "DataWytworzeniaFa", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ")),
                    new XElement(ns + "SystemInfo", "Faktura")),
                new XElement(ns + "Podmiot1", new XElement(ns + "DaneIdentyfikacyjne", new XElement(ns + "NIP", firma.nIP),
                        new XElement(ns + "Nazwa", (firma.naFirmy1 + " " + firma.naFirmy2).Trim())),
                    new XElement(ns + "Adres", new XElement(ns + "KodKraju", "PL"), new XElement(ns + "AdresL1", (firma.ulica + " " + firma.nrDomu + (string.IsNullOrEmpty(firma.nrLokalu) ? "" : "/" + firma.nrLokalu)).Trim()),
                        new XElement(ns + "AdresL2", firma.kodPoczt))),
                new XElement(ns + "Podmiot2", new XElement(ns + "DaneIdentyfikacyjne",
                        string.IsNullOrWhiteSpace(k.platnikNIP) ? new XElement(ns + "BrakID", "1") : new XElement(ns + "NIP", k.platnikNIP.Replace("-", "")),
                        new XElement(ns + "Nazwa", (k.platnikNaKth1 + " " + k.platnikNaKth2).Trim())),
                    new XElement(ns + "Adres", new XElement(ns + "KodKraju", string.IsNullOrWhiteSpace(k.platnikSyKraj) ? "PL" : k.platnikSyKraj),
                        new XElement(ns + "AdresL1", (k.platnikUlica + " " + k.platnikNrDomu + (string.IsNullOrEmpty(k.platnikNrLokalu) ? "" : "/" + k.platnikNrLokalu)).Trim()),
                        new XElement(ns + "AdresL2", (k.platnikKodPoczt + " " + k.platnikPoczta).Trim()))),
                fa);
            // XElement.ToString emits no XML declaration, so one is put in front of it here.
            return new XDeclaration("1.0", "utf-8", null) + Environment.NewLine + dok.ToString();
        }
    }
}
