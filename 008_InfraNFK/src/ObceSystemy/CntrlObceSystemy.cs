/*
 * Pulls contractors and documents from external systems into the local contractor dictionary and
 * the posting lists, and manages the per-period configuration of external document groups. Every
 * method works through the two fields set in the constructor: the permission object, which is used
 * for checks and for operator stamps, and the period object. Loading documents first runs the
 * contractor pass. That pass resolves dictionary symbols through DajSySlow, can ask the user to
 * assign contractors, writes new contractors with a 901KluczObcy info record, and fills in missing
 * analytics on invoices. Only after that are the posting and the reload of headers done. Group
 * maintenance loads a group's objects, amounts and register schemas, and it can copy, add or
 * delete them together.
 */
using C1.C1Excel;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK;
using Infra.NFK.KSeF;
using Infra.Standardy;
using Infra.Testy;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.Slowniki.XSlKth;
using Infra.XInfra.Wspolne;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Infra.NFK.ObceSystemy
{
    [InfraExecutable("Infra", "Dekretacja z obcych systemów")]
    public partial class CntrlObceSystemy
    {
        private IWin32Window oknoRodzica;
        /// <summary>
        /// Supplies the login written as operator on every record created here and answers the
        /// permission check in FK_DokObce_Grupy_View.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// Current period, and its okresO number selects which groups and documents are read;
        /// FK_DokObce_Grupy_View() and the group form also receive it.
        /// </summary>
        private XOkresy okres;

        #region wyrażenie regularne

        /// <summary>
        /// Matches the format tokens [prefix:a,b] and the literal tokens [MM], [RR] and [RRRR]. The
        /// prefix is X, D or I1 to I6, a is any run of digits and b must start with a digit from 1
        /// to 9. So "[D:0,8]" and "[I3:12,10]" match, while "[D:3,0]" and "[D:,4]" do not.
        /// </summary>
        public readonly string REG_EX = @"(\[(X|D|I1|I2|I3|I4|I5|I6):[0123456789][0123456789]*,[123456789][0123456789]*\])|(\[(MM|RR|RRRR)\])";

        #endregion wyrażenie regularne

        public CntrlObceSystemy(Uprawnienia upr_, XOkresy okres)
        {
            this.upr = upr_;
            this.okres = okres;
        }

        /// <summary>
        /// Static factory that only calls the constructor with the same two arguments.
        /// </summary>
        public static CntrlObceSystemy DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlObceSystemy(upr, okres);
        }

        /// <summary>
        /// Picks the group by the first character of each string, so both must be non-empty. The
        /// contractor pass runs without its closing message box, and if it returns false the
        /// caller's dataset is left unchanged. When niezadekretowane is true, the documents are
        /// posted first, and the headers are then read again and merged into
        /// dsObceSystemyLista.XIDokNagDoD.
        /// </summary>
        internal void DajDokumentyDoDekretacjiLubZadekretowane(DSObceSystemy dsObceSystemyLista, int rok, int miesiac, string grupaDokRodzSystemu, string podgrupaNrSystemu, bool niezadekretowane)
        {
            var xidokogrupa = XIDokObceGrupy.DajObiektGrupaPodgrupa(okres.okresO, grupaDokRodzSystemu[0], podgrupaNrSystemu[0]);
            if (!Dopisz_Kontrahentow_Uzupelnij_Analityki(rok, xidokogrupa, false)) return; // Przerwano operację
            string grupaPodgrupa = grupaDokRodzSystemu + podgrupaNrSystemu;
            if (niezadekretowane) DekretacjaNiezadekretowanychZObcychSystemow(xidokogrupa, rok, miesiac, true);
            DSObceSystemy ds = OdswiezDSXIDokNagDoD(okres.okresO, rok, miesiac, grupaPodgrupa, niezadekretowane);
            dsObceSystemyLista.XIDokNagDoD.Merge(ds.XIDokNagDoD);
        }

        #region Eksportowe funkcje

        /// <summary>
        /// Przepisz kontrahentów (i ich analitykę)
        /// </summary>
        [InfraExecutable("Infra", "Dekretacja z obcych systemów")]
        public void Dopisz_Kontrahentow_Uzupelnij_Analityki()
        {
            // The attribute-exposed entry point has no parameters and only shows a message; the
            // real work is in the private overload with rok and the group.
            MessageBox.Show("Bezpośrednie wywołanie funkcji niedozwolone");
        }

        #endregion Eksportowe funkcje

        /// <summary>
        /// Splits a format into literal text and the REG_EX tokens, keeping their order. For
        /// example, "FV/[MM]/[D:1,4]x" gives "FV/", "[MM]", "/", "[D:1,4]" and "x". An empty format
        /// gives an empty array.
        /// </summary>
        public string[] SplitFormat(string format)
        {
            List<string> parts = new List<string>();

            // Regex.Matches returns non-overlapping matches in increasing Index order, so the loop
            // can walk i and y forward together without backtracking.
            MatchCollection mc = Regex.Matches(format, REG_EX);
            int i = 0;
            int y = 0;
            while (i < format.Length)
            {
                // A match starts exactly at i, so the token is added and i jumps past it.
                if (y < mc.Count && mc[y].Index == i)
                {
                    if (mc[y].Success)
                        parts.Add(mc[y].Value);
                    i += mc[y].Length;
                    y++;
                }
                else if (y >= mc.Count)
                {
                    // No matches remain, so the rest of the string is one final literal part.
                    parts.Add(format.Substring(i));
                    i = format.Length;
                }
                else
                {
                    // Text before the next match becomes a literal, and i stops at that match so
                    // the next pass adds it as a token.
                    parts.Add(format.Substring(i, mc[y].Index - i));
                    i = mc[y].Index;
                }
            }

            return parts.ToArray();
        }

        /// <summary>
        /// Jeśli faktura jest o treści w formacie JSON, to bierze tytuł, w przeciwnym razie bierze treść z oryginalnego pola
        /// </summary>
        private static string OpisDokumentu(XIDokDoD xdod)
        {
            // A null document gives an empty description instead of throwing.
            if (xdod == null) return "";
            string a;
            string b, c, d, e, f;
            // When trescDod parses as a NIP or as a key (the out values are not used), the plain
            // tresc field is returned instead. A null in whichever field is chosen becomes "".
            if (KontaBankoweKontrahenta.SprobujOdczytacNip(xdod.trescDod, out a)
                || KontaBankoweKontrahenta.SprobujOdczytacKlucz(xdod.trescDod, out b, out c, out d, out e, out f)) return xdod.tresc ?? "";
            return xdod.trescDod ?? "";
        }

        /// <summary>
        /// Przypisywanie kontrahentów z obcego systemu do tych z KSH
        /// </summary>
        private bool Dopisz_Kontrahentow_Uzupelnij_Analityki(int rok, XIDokObceGrupy pardokGrup, bool infonakoncu = true)
        {
            // The result stays true unless an early return gives false. Those returns are a
            // cancelled assignment form, an unknown country code, or any exception.
            bool wyn = true;
            SplashDialog dl = new SplashDialog("Trwa przetwarzanie danych", "Trwa sprawdzanie kontrahentów");
            dl.Show();
            var cntrolSlMiast = CntrlXSlMiast.DajUchwyt(upr, okres);
            try
            {
                KontaBankoweKontrahenta kontaBankowe = new KontaBankoweKontrahenta(upr.Login);
                // Runs before any contractor is read, so the bank-account step later in this
                // method always works on an ensured title.
                kontaBankowe.UpewnijTytulKontaKth();
                DSObceSystemy dStemObcy = new DSObceSystemy();

                // When the global parameter reads "false", new external contractors are loaded
                // with DajWszystkieNowe, and otherwise with the simpler DajWszystkieNoweProsto.
                // Both calls trim the group and subgroup characters.
                if (FKParGlob.DajWartoscParametru(0, "099KthObcyWgProstejMetody", "false") == "false")
                    dStemObcy = (DSObceSystemy)XSlKthObcy.DajWszystkieNowe(rok, pardokGrup.grupaDokRodzSystemu.Value.ToString().Trim(), pardokGrup.podgrupaNrSystemu.Value.ToString().Trim(), dStemObcy);
                else dStemObcy = (DSObceSystemy)XSlKthObcy.DajWszystkieNoweProsto(rok, pardokGrup.grupaDokRodzSystemu.Value.ToString().Trim(), pardokGrup.podgrupaNrSystemu.Value.ToString().Trim(), dStemObcy);

                // Loads the whole conversion table into the same dataset, so DajSySlow can find
                // the mapping in memory before it queries the database.
                XTabKonwXNagObEw.DajWszystko(dStemObcy);

                if (dStemObcy.XSlKthObcy.Rows.Count > 0)
                {
                    using (FrmXSlkthObcyPrzypisz FormaPrzyp = new FrmXSlkthObcyPrzypisz(okres))
                    {
                        // The assignment form opens only when at least one external row has no
                        // local contractor symbol (ROBSyKth) yet.
                        if (dStemObcy.XSlKthObcy.Where(r => !string.IsNullOrEmpty(r.ROBSyKth)).Count() != dStemObcy.XSlKthObcy.Count)
                        {
                            //sprawdzenie przypisanych kont wedle Nip;
                            this.ZaproponujSySlowSyKthWgNip(dStemObcy);

                            FormaPrzyp.DSObcesys = dStemObcy;
                            dl.Hide();

                            // Cancel closes the splash and returns false, so
                            // DajDokumentyDoDekretacjiLubZadekretowane stops before posting.
                            // Otherwise the dataset as edited in the form replaces the local one.
                            if (FormaPrzyp.OtworzFrmXSlkthObcyPrzypisz(null, upr, this) == DialogResult.Cancel)
                            {
                                dl.Close();
                                return false;
                            }
                            dStemObcy = FormaPrzyp.DSObcesys;
                            dl.UnHide();
                        }
                        //uzupełnienie analityki - informacje dodatkowe
                        foreach (var rowKth in dStemObcy.XSlKthObcy.Where(r => !string.IsNullOrEmpty(r.ROBSyKth)))
                        {
                            // Only rows now assigned to a local symbol are handled here. The
                            // dictionary symbol comes from the external analytics code through the
                            // conversion table.
                            string syslowKth = DajSySlow(rowKth.RdAnalityk.Trim(), dStemObcy);
                            string syKthObc = rowKth.ROBSyKth.Trim();
                            // Applies only when the assigned contractor really exists. Its
                            // 901KluczObcy record gets the external key, or is created when
                            // missing, and then the row is deleted so the creation loop below
                            // skips it.
                            if (XSlKth.CzyIstnieje(syslowKth.Trim(), syKthObc.Trim()))
                            {
                                XSlKthInfo tmp = XSlKthInfo.DajObiekt(DajSySlow(rowKth.RdAnalityk.Trim(), dStemObcy), rowKth.ROBSyKth.Trim(), "901KluczObcy");
                                if (tmp != null)
                                {
                                    tmp.info1War = rowKth.AnalitykaKlucz;
                                    tmp.Modyfikuj();
                                }
                                else
                                {
                                    tmp = new XSlKthInfo();
                                    tmp.syInfo = "901KluczObcy";
                                    tmp.sySlow = DajSySlow(rowKth.RdAnalityk.Trim(), dStemObcy);
                                    tmp.syKth = rowKth.ROBSyKth.Trim();
                                    tmp.info1War = rowKth.AnalitykaKlucz.Trim();
                                    tmp.info2War = "";
                                    tmp.tabela = "XSlKthInfo";
                                    tmp.grupaInfo = "Wymiana";
                                    tmp.opis = rowKth.NazwaSkr.Trim();
                                    if (!XSlKthInfo.CzyIstnieje(tmp.sySlow, tmp.syKth, tmp.syInfo))
                                        tmp.Dopisz();
                                }
                                kontaBankowe.DopiszKontoBankoweJesliBrak(syslowKth, syKthObc, rowKth.IsKontoBankoweNull() ? null : rowKth.KontoBankowe, rowKth.IsBank1Null() ? null : rowKth.Bank1);
                                rowKth.Delete();
                            }
                        }
                    }
                }
                // AcceptChanges removes the rows marked deleted, so only contractors with no local
                // match reach the creation loop.
                dStemObcy.XSlKthObcy.AcceptChanges();
                //dopisz kontrahentów w XSlKth
                foreach (DSObceSystemy.XSlKthObcyRow rowKth in dStemObcy.XSlKthObcy.Rows)
                {
                    string szybkaPobranyTekstKth = rowKth.ROBSyKth;

                    XSlKthObcy slKthObcy = XSlKthObcy.DataRow2XSlKthObcy(rowKth);

                    XSlKth slKth = new XSlKth();
                    slKth.sySlow = DajSySlow(slKthObcy.rdAnalityk.Trim(), dStemObcy);



                    // If a contractor already carries this external key under the same dictionary,
                    // it was created on an earlier run. Only its bank account is added, and no
                    // duplicate is written.
                    XSlKthInfo kluczObcyKth = XSlKthInfo.DajObiektDlaSyInfo(slKth.sySlow.Trim(), "901KluczObcy", slKthObcy.analitykaKlucz.Trim());
                    if (kluczObcyKth != null)
                    {
                        kontaBankowe.DopiszKontoBankoweJesliBrak(kluczObcyKth.sySlow, kluczObcyKth.syKth, slKthObcy.kontoBankowe, slKthObcy.bank1);
                        continue;
                    }

                    //z grup brane są 6 cech analityki
                    string numerystyka = "";

                    // A symbol typed in the assignment form, which is not yet in the dictionary,
                    // becomes the new contractor's symbol.
                    if (!String.IsNullOrWhiteSpace(szybkaPobranyTekstKth))
                    {
                        slKth.syKth = szybkaPobranyTekstKth.Trim();
                    }
                    else
                    {
                        // infoGrupaNumeracjiKth from 1 to 6 chooses which Info column seeds the
                        // symbol; for example, 3 takes Info3. Any other positive value leaves the
                        // seed empty.
                        if (pardokGrup.infoGrupaNumeracjiKth.HasValue && pardokGrup.infoGrupaNumeracjiKth.Value > 0)
                        {
                            try
                            {
                                switch (pardokGrup.infoGrupaNumeracjiKth.Value)
                                {
                                    case 1:
                                        numerystyka = rowKth.Info1?.Trim();
                                        break;

                                    case 2:
                                        numerystyka = rowKth.Info2?.Trim();
                                        break;

                                    case 3:
                                        numerystyka = rowKth.Info3?.Trim();
                                        break;

                                    case 4:
                                        numerystyka = rowKth.Info4?.Trim();
                                        break;

                                    case 5:
                                        numerystyka = rowKth.Info5?.Trim();
                                        break;

                                    case 6:
                                        numerystyka = rowKth.Info6?.Trim();
                                        break;
                                }
                            }
                            catch
                            {
                                // A failure while reading the Info column skips only this
                                // contractor.
                                continue;
                            }
                            slKth.syKth = XSlKth.DajSymbolDlaSySlow(numerystyka?.Trim(), slKth.sySlow?.Trim(), XSlKth.TrybAuto.ObcySystem, "");

                            // An empty generated symbol skips this contractor, so it is not
                            // created in this run.
                            if (slKth.syKth == "") continue;
                        }
                        else
                        {
                            //tryb niczego nie zakładaj 0
                            slKth.syKth = XSlKth.DajSymbolDlaSySlow("", slKth.sySlow?.Trim(), XSlKth.TrybAuto.Auto);
                        }
                    }

                    slKth.typKth = 'W';

                    slKth.naSkrKth = slKthObcy.nazwaSkr?.Trim();
                    slKth.naKth1 = slKthObcy.nazwa1?.Trim();
                    slKth.naKth2 = slKthObcy.nazwa2?.Trim();
                    slKth.naKth3 = slKthObcy.nazwa3?.Trim();
                    slKth.naKth4 = slKthObcy.nazwa4?.Trim();

                    slKth.kodPoczt = slKthObcy.kodPocztowy?.Trim();
                    // A blank country defaults to "PL" on the external object too, because later
                    // city lookups read that field.
                    if (String.IsNullOrWhiteSpace(slKthObcy.syKraj)) slKthObcy.syKraj = "PL";

                    slKth.syKraj = slKthObcy.syKraj?.Trim();
                    // An unknown country stops the whole pass with false. Contractors written
                    // earlier in the loop stay in the dictionary.
                    if (!XPanstwa.CzyIstnieje(slKthObcy.syKraj?.Trim()))
                    {
                        MessageBox.Show($"Brak państwa o symbolu {slKthObcy.syKraj}! Dopisz do słownika państw, aby kontynuować.", "Dopisz kraj", MessageBoxButtons.OK);
                        dl.Close();
                        return false;
                    }
                    // The place name is cut with Left(30) before the lookups and before any new
                    // city is added.
                    slKthObcy.miejscowosc = slKthObcy.miejscowosc.Left(30)?.Trim();
                    slKth.idMiejscowosc = XSlMiast.SzukajNMiastaWKraj(slKthObcy.miejscowosc?.Trim(), slKth.syKraj?.Trim());
                    // A negative result from the search within the country falls back to an exact
                    // name search. A result that is still zero or below then creates the city
                    // automatically and uses its number.
                    if (slKth.idMiejscowosc < 0)
                        slKth.idMiejscowosc = XSlMiast.SzukajNrMiastaDokladnie(slKthObcy.miejscowosc?.Trim());
                    if (slKth.idMiejscowosc <= 0)
                    {
                        bool dopisano, doKoncaDnia;
                        var miasto = cntrolSlMiast.DopiszMiastoAutomat(slKthObcy.miejscowosc?.Trim(), slKthObcy.kodPocztowy?.Trim(), slKthObcy.syKraj?.Trim(), upr.Login, out dopisano, out doKoncaDnia);
                        slKth.idMiejscowosc = miasto.nrMiasta;
                    }

                    // A controller is built on the company period for each contractor, and it is
                    // used only for the BIR lookup below.
                    CntrlXSlKth cntrolXSlkth = new CntrlXSlKth(upr, CntrlXOkresy.DajOkresFirmy());
                    // With a NIP, the postal place is searched by name within the country when the
                    // postal code is found as a city-dictionary comment. Without a NIP, or when
                    // the code is not found, the postal place equals the place of residence.
                    if (!String.IsNullOrWhiteSpace(slKthObcy.nIP))
                    {
                        cntrolXSlkth.SzukajBIR(slKthObcy.nIP, "", "", null, true);
                        if (XSlMiast.DajObiektPoKomentarzKodPoczt(slKthObcy.kodPocztowy?.Trim()) != null)
                            slKth.idPocztaMiejsc = XSlMiast.SzukajNMiastaWKraj(slKthObcy.miejscowosc?.Trim(), slKth.syKraj?.Trim());
                        else slKth.idPocztaMiejsc = slKth.idMiejscowosc;
                    }
                    else slKth.idPocztaMiejsc = slKth.idMiejscowosc;

                    slKth.ulica = slKthObcy.ulica;
                    slKth.nIP = slKthObcy.nIP?.Trim();
                    // The NIP key keeps digits only, so "PL 123-456-32-18" becomes "1234563218". A
                    // null NIP gives "".
                    slKth.nIPKlucz = new string((slKth.nIP ?? "").Where(Char.IsDigit).ToArray());
                    slKth.operOtw = upr.Login;
                    slKth.dataOtw = DateTime.Now;
                    slKth.oper = upr.Login;
                    slKth.dataCzas = DateTime.Now;

                    // The contractor is written before its 901KluczObcy record. That record is
                    // what lets the next run find it through the check above instead of creating
                    // it again.
                    slKth.Dopisz();

                    XSlKthInfo infoKluczObcy = new XSlKthInfo();
                    infoKluczObcy.syInfo = "901KluczObcy";
                    infoKluczObcy.sySlow = slKth.sySlow?.Trim();
                    infoKluczObcy.syKth = slKth.syKth?.Trim();
                    infoKluczObcy.info1War = slKthObcy.analitykaKlucz?.Trim();
                    infoKluczObcy.info2War = "";
                    infoKluczObcy.tabela = "XSlKthInfo";
                    infoKluczObcy.grupaInfo = "Wymiana";
                    infoKluczObcy.opis = slKthObcy.nazwaSkr?.Trim();
                    if (!XSlKthInfo.CzyIstnieje(infoKluczObcy.sySlow?.Trim(), infoKluczObcy.syKth?.Trim(), infoKluczObcy.syInfo?.Trim()))
                        infoKluczObcy.Dopisz();
                    kontaBankowe.DopiszKontoBankoweJesliBrak(slKth.sySlow, slKth.syKth, slKthObcy.kontoBankowe, slKthObcy.bank1);
                }

                // faktury wybrane
                XIDokDoD[] niePrzekazane = XIDokDoD.DajObiektyNiePrzekazane(rok, pardokGrup.grupaDokRodzSystemu.Value, pardokGrup.podgrupaNrSystemu.Value);

                // Invoices not yet transferred get their analytics filled from the external key,
                // looked up in the group's contractor dictionary.
                if (niePrzekazane != null && niePrzekazane.Length > 0)
                {
                    foreach (XIDokDoD xdod in niePrzekazane)
                    {
                        // Only invoices with null analytics or analytics made only of zeros, such
                        // as "0000" or "", are filled. Invoices that also have no kluczGlowny, or
                        // whose key has no match, are left as they are.
                        if (xdod.analityka == null || xdod.analityka.Replace("0", "") == "")
                        {
                            if (!string.IsNullOrEmpty(xdod.kluczGlowny))
                            {
                                //wyszukuje kod klucza
                                XSlKthInfo k = XSlKthInfo.DajObiektDlaSyInfo(pardokGrup.sySlowKth, "901KluczObcy", xdod.kluczGlowny);
                                if (k != null)
                                {
                                    string analityka = xdod.analityka;
                                    xdod.analityka = k.syKth;
                                    // The invoice number, info1 and the analytics value from
                                    // before the change are passed to Modyfikuj.
                                    xdod.Modyfikuj(xdod.nrDokumentu, xdod.info1,  analityka);
                                }
                            }
                            
                        }
                    }
                }
                // When the final message is wanted, the splash is closed before the message box;
                // it is closed again at the end.
                if (infonakoncu)
                {
                    dl.Close();
                    MessageBox.Show("Zakończono przetwarzanie danych", "Koniec przetwarzania");
                }
            }
            catch (Exception e)
            {
                // Any exception closes the splash, shows its message and returns false. Writes
                // already made in this method are not rolled back here.
                dl.Close();
                MessageBox.Show($"Przetwarzanie danych zakończono błędem! {e.Message.ToString()}", "Wystąpił błąd - koniec przetwarzania");
                return false;
            }
            dl.Close();
            return wyn;
        }

        /// <summary>
        /// Suggests assignments by exact NIP equality for each external row that has a NIP. When
        /// the row has an analytics code, only local contractors whose SySlow matches it
        /// case-insensitively are searched, and all contractors are searched when the code is empty
        /// or no group matches. The first hit sets both RdAnalityk and ROBSyKth. Any exception ends
        /// the search silently and keeps the suggestions made so far.
        /// </summary>
        private void ZaproponujSySlowSyKthWgNip(DSObceSystemy ds)
        {
            try
            {
                var kths = XSlKth.DajWszystkoKluczKthZNip();
                var grupyNip = kths.GroupBy(k => k.SySlow).Select(grupa => new { SySlow = grupa.Key, Kontrahenci = grupa.ToArray() });
                foreach (var kthRow in ds.XSlKthObcy)
                {
                    if (kthRow.IsNIPNull()) continue;
                    var Kontrahenci = String.IsNullOrEmpty(kthRow.RdAnalityk) ? kths : grupyNip.FirstOrDefault(k => String.Equals(k.SySlow, kthRow.RdAnalityk, StringComparison.OrdinalIgnoreCase))?.Kontrahenci ?? kths;
                    int indeks = Array.FindIndex(Kontrahenci, k => k.NIP == kthRow.NIP);
                    if (indeks >= 0)
                    {
                        var znalezionyKontrahent = Kontrahenci[indeks];
                        kthRow.RdAnalityk = znalezionyKontrahent.SySlow;
                        kthRow.ROBSyKth = znalezionyKontrahent.SyKth;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Deletes each chosen header in its own transaction, so one failure does not undo the
        /// others. Errors are gathered as messages and the loop goes on. An AnulujException ends
        /// the loop and sets the cancellation flag, and headers deleted before it stay deleted. The
        /// returned list holds only the error messages.
        /// </summary>
        public List<string> UsunDokumentyWOsobnychTransakcjach(DSObceSystemy.XIDokNagDoDRow[] wybraneWiersze, IRaportPostepu reporter)
        {
            var ret = new List<string>();
            try
            {
                reporter.RaportPoczatekPracyEx(wybraneWiersze.Length);
                for (int i = 0; i < wybraneWiersze.Length; i++)
                {
                    DSObceSystemy.XIDokNagDoDRow wiersz = wybraneWiersze[i];
                    try
                    {
                        UsunDokument(wiersz);
                    }
                    catch (Exception e)
                    {
                        ret.Add($"Wystąpił błąd przy usuwaniu dokumentu {wiersz.DokNr}: {e.Message}");
                    }
                    reporter.RaportPostepEx(1);
                }
            }
            catch (AnulujException)
            {
                reporter.AnulowaniePrzetworzone = true;
            }
            return ret;
        }

        /// <summary>
        /// The document lines are deleted before their header inside one transaction.
        /// ZatwierdzPrzyDispose is reached only if both deletes succeed, so an exception skips it.
        /// </summary>
        public void UsunDokument(DSObceSystemy.XIDokNagDoDRow wiersz)
        {
            using (var ts = Infra.Testy.IoC.DajObiekt<ITransakcjaBD>())
            {
                XIDokNagDoD xinagdod = XIDokNagDoD.DataRow2XIDokNagDoD(wiersz);
                XIDokDoD.UsunDlaNaglowka(xinagdod);
                xinagdod.Usun();
                ts.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>
        /// Resolves an external dictionary code first from conversion rows already in ds, then from
        /// the database. If neither has it, a conversion is created and saved, so later calls find
        /// it in the database. A one-character code gets a "K" prefix, so "A" becomes "KA", while
        /// "AB" stays "AB".
        /// </summary>
        internal string DajSySlow(string symbolMagic, DSObceSystemy ds = null)
        {
            string sySlowWe;
            DSObceSystemy.XTabKonwXNagObEwRow rek = null;
            if (ds != null && ds.XTabKonwXNagObEw.Rows.Count > 0)
            {
                rek = ds.XTabKonwXNagObEw.Where(r => r.SySlowWe == symbolMagic).FirstOrDefault();
            }

            if (rek != null)
            {
                sySlowWe = rek.SySlowWy;
            }
            else
            {
                XTabKonwXNagObEw konwersja = XTabKonwXNagObEw.DajObiekt_SySlowWe(symbolMagic);
                if (konwersja != null)
                {
                    sySlowWe = konwersja.sySlowWy;
                }
                else
                {
                    sySlowWe = symbolMagic.Length == 1 ? "K" + symbolMagic : symbolMagic;
                    konwersja = new XTabKonwXNagObEw(symbolMagic, symbolMagic, 'K', "", sySlowWe, 'K', "XSLKTH", "");
                    konwersja.Dopisz();
                }
            }
            return sySlowWe;
        }

        /// <summary>
        /// Funkcja tworząca okno dialogowe Grupy plików XML Wymiany z kancelariami pobieranego dokumentu
        /// </summary>
        [InfraExecutable("Infra", "Wykaz grup pobieranych dokumentów i ich cech")]
        public void FK_DokObce_Grupy_View()
        {
            // Opens the group view for the controller's own period in mode 0 and with no owner
            // window; the group it returns is ignored.
            FK_DokObce_Grupy_View(okres, 0);
        }

        /// <summary>
        /// Without the FK/DOKOBCE/GRUPY permission, the user is told so and null is returned before
        /// any form opens. Otherwise the form shows the groups of pXOkresO and returns the group
        /// chosen with OK, or null.
        /// </summary>
        public XIDokObceGrupy FK_DokObce_Grupy_View(XOkresy pXOkresO, int pTryb, IWin32Window oknoRodzica = null)
        {
            if (!upr.CzyUprawniony("FK", "DOKOBCE", "GRUPY"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return null;
            }

            using (FrmFKDokObceGrupyView okno = new FrmFKDokObceGrupyView(okres))
            {
                okno.Xokres = pXOkresO;
                DSObceSystemy ds = OdswiezDSGrupy(pXOkresO.okresO);
                okno.DsetObceSystemy = ds;
                if (okno.OtworzFrmFKDokObceGrupyView(oknoRodzica, pTryb, upr, this) == DialogResult.OK)
                {
                    return okno.XIdokObceGrupa;
                }
                else return null;
            }
        }

        /// <summary>
        /// Returns the first group row loaded for the period, in whatever order DajWszystkoOkresO
        /// gives, or null when the period has no groups.
        /// </summary>
        internal XIDokObceGrupy DajPierwszaGrupe(int pOkres)
        {
            DSObceSystemy ds = new DSObceSystemy();
            ds = (DSObceSystemy)XIDokObceGrupy.DajWszystkoOkresO(ds, pOkres);
            if (ds.XIDokObceGrupy.Rows.Count > 0)
                return XIDokObceGrupy.DataRow2XIDokObceGrupy((DSObceSystemy.XIDokObceGrupyRow)ds.XIDokObceGrupy.Rows[0]);
            else return null;
        }

        /// <summary>
        /// Always loads every group of the period. The objects, amounts and register schemas are
        /// loaded for the whole period when no group is given, and only for that group otherwise.
        /// pTylkoNoweRejSchematy affects only the schema load for a single group.
        /// </summary>
        internal DSObceSystemy OdswiezDSGrupy(int pOkres, XIDokObceGrupy pXidokogrupa = null, bool pTylkoNoweRejSchematy = false)
        {
            DSObceSystemy ds = new DSObceSystemy();
            ds = (DSObceSystemy)XIDokObceGrupy.DajWszystkoOkresO(ds, pOkres);
            if (pXidokogrupa == null)
            {
                ds = (DSObceSystemy)XIDokObceObiekty.DajWszystkoWOkresie(pOkres, ds);
                ds = (DSObceSystemy)XIDokObceKwoty.DajWszystkoWOkresie(pOkres, ds);
                ds = (DSObceSystemy)XIDokObceRejestrySchematy.DajWszystkoWOkresie(pOkres, ds);
            }
            else
            {
                ds = (DSObceSystemy)XIDokObceObiekty.DajWszystkoDlaGrupy(pXidokogrupa, ds);
                ds = (DSObceSystemy)XIDokObceKwoty.DajWszystkoDlaGrupy(pXidokogrupa, ds);
                ds = (DSObceSystemy)XIDokObceRejestrySchematy.DajWszystkoDlaGrupy(pXidokogrupa, ds, pTylkoNoweRejSchematy);
            }

            return ds;
        }

        /// <summary>
        /// The group is written before its installation amounts. Any exception from either step is
        /// ignored, so the group can remain without those amounts.
        /// </summary>
        internal void DopiszXIDokObceGrupy(XIDokObceGrupy x)
        {
            try
            {
                x.Dopisz();
                DopiszInstalacyjneDokObKwota(x);
            }
            catch { /* jeżeli nie mozna to nie można*/ }
        }

        internal void ModyfikujXIDokObceGrupy(XIDokObceGrupy x)
        {
            try
            {
                x.Modyfikuj();
            }
            catch { /* jeżeli nie mozna to nie można*/ }
        }

        /// <summary>
        /// Creates a document type whose symbol also serves as its name, stamped with the current
        /// login and time. Failures, such as an existing symbol, are ignored.
        /// </summary>
        internal void DopiszFKDokumenty(int okres, string symb)
        {
            FKDokumenty rodzajDokumentu = new FKDokumenty(okres, symb, symb, false, false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
            try
            {
                rodzajDokumentu.Dopisz();
            }
            catch { /* jeżeli nie mozna to nie można*/ }
        }

        /// <summary>
        /// Copies configuration from the period numbered one lower; for example, 202 copies from
        /// 201. Groups are copied one at a time when their group and subgroup pair is missing.
        /// Objects, amounts and schemas are copied only when the current period has none of that
        /// kind, so a table that is partly filled gets nothing. The result is the current period
        /// loaded again after the copy.
        /// </summary>
        internal DSObceSystemy KopiujZPoprzOkresu(int pOkresBiez)
        {
            DSObceSystemy dsBiez = OdswiezDSGrupy(pOkresBiez);
            DSObceSystemy dsProp = new DSObceSystemy();
            dsProp = OdswiezDSGrupy(pOkresBiez - 1);

            foreach (DSObceSystemy.XIDokObceGrupyRow wiersz in dsProp.XIDokObceGrupy)
            {
                if (!XIDokObceGrupy.CzyIstniejeGrupaPodgrupa(pOkresBiez, wiersz.GrupaDokRodzSystemu[0], wiersz.PodgrupaNrSystemu[0]))
                {
                    var x = XIDokObceGrupy.DataRow2XIDokObceGrupy(wiersz);
                    x.okresO = pOkresBiez;
                    x.oper = upr.Login;
                    x.dataCzas = DateTime.Now;
                    x.Dopisz();
                }
            }
            if (dsBiez.XIDokObceObiekty.Count == 0)
            {
                foreach (DSObceSystemy.XIDokObceObiektyRow wiersz in dsProp.XIDokObceObiekty)
                {
                    var x = XIDokObceObiekty.DataRow2XIDokObceObiekty(wiersz);
                    x.okresO = pOkresBiez;
                    x.oper = upr.Login;
                    x.dataCzas = DateTime.Now;
                    x.Dopisz();
                }
            }
            if (dsBiez.XIDokObceKwoty.Count == 0)
            {
                foreach (DSObceSystemy.XIDokObceKwotyRow wiersz in dsProp.XIDokObceKwoty)
                {
                    var x = XIDokObceKwoty.DataRow2XIDokObceKwoty(wiersz);
                    x.okresO = pOkresBiez;
                    x.oper = upr.Login;
                    x.dataCzas = DateTime.Now;
                    x.Dopisz();
                }
            }
            if (dsBiez.XIDokObceRejestrySchematy.Count == 0)
            {
                foreach (DSObceSystemy.XIDokObceRejestrySchematyRow wiersz in dsProp.XIDokObceRejestrySchematy)
                {
                    var x = XIDokObceRejestrySchematy.DataRow2XIDokObceRejestrySchematy(wiersz);
                    x.okresO = pOkresBiez;
                    x.oper = upr.Login;
                    x.dataCzas = DateTime.Now;
                    x.Dopisz();
                }
            }
            return OdswiezDSGrupy(pOkresBiez);
        }

        /// <summary>
        /// Deletes the group's register schemas, amounts and objects before the group itself, so no
        /// child rows point to a deleted group. The deletes are not wrapped in a transaction here.
        /// </summary>
        internal void UsunGrupe(XIDokObceGrupy xidokogrupa)
        {
            DSObceSystemy ds = OdswiezDSGrupy(xidokogrupa.okresO.Value, xidokogrupa);
            foreach (DSObceSystemy.XIDokObceRejestrySchematyRow wiersz in ds.XIDokObceRejestrySchematy)
            {
                XIDokObceRejestrySchematy x = XIDokObceRejestrySchematy.DataRow2XIDokObceRejestrySchematy(wiersz);
                x.Usun();
            }
            foreach (DSObceSystemy.XIDokObceKwotyRow wiersz in ds.XIDokObceKwoty)
            {
                XIDokObceKwoty x = XIDokObceKwoty.DataRow2XIDokObceKwoty(wiersz);
                x.Usun();
            }
            foreach (DSObceSystemy.XIDokObceObiektyRow wiersz in ds.XIDokObceObiekty)
            {
                XIDokObceObiekty x = XIDokObceObiekty.DataRow2XIDokObceObiekty(wiersz);
                x.Usun();
            }

            xidokogrupa.Usun();
        }
    }
}
