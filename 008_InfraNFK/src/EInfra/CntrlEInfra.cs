/*
 * Synchronises accounting data with the WWW side: it reads new or edited contractor rows and
 * invoices through CntrlEInfraImport, stores each invoice as an XIDokDoD header with XIPozDoD
 * positions, and either writes contractors into the local XSlKth dictionary or exports that
 * dictionary through CntrlEInfraEksport. The global parameter 020SySlowKthFaktWWW picks the
 * direction: when it is true, contractors keyed by NIPKlucz are imported and no export runs; when
 * it is false or unreadable, the import is skipped and the export runs. klientWWW must be set
 * before invoices are saved or export rows are built, because both branch on it. Errors are shown
 * in dialogs instead of being thrown.
 */
using System;
using System.Data;
using System.Linq;
using Infra.NFK.EInfra;
using Infra.Standardy;
using Infra.XInfra;
using Infra.XInfra.EInfra.Eksport;
using Infra.XInfra.EInfra.Import;

namespace Infra.NFK.EInfra
{
    public class CntrlEInfra
    {
        /// <summary>
        /// Upper-cased WWW user name from the import. Compared with one special value to choose how
        /// invoice numbers are reformatted and what goes in the first export column.
        /// </summary>
        private string klientWWW = "";
        /// <summary>
        /// The period's okresO selects the global parameters; the period is also passed to
        /// Modyfikuj and to the exporter.
        /// </summary>
        Bezpieczenstwo.Uprawnienia upr;
        XOkresy okres;
        public CntrlEInfra(Bezpieczenstwo.Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }
        /// <summary>
        /// Order matters: contractors are imported first, so invoices can refer to them; then
        /// invoices are saved; then, only in export mode, the dictionary is sent out.
        /// </summary>
        public void WyslijPobierzFaktKth(IRaportPostepu reporter)
        {
            FormaterTablicy ft = new FormaterTablicy();

            string vSySlowKth;
            // If reading the dictionary-symbol parameter fails for any reason, the symbol falls
            // back to "KA".
            try
            {
                vSySlowKth = FKParGlob.DajObiekt(okres.okresO, "010SySlowKthFakt").tekstParam;
            }
            catch
            {
                vSySlowKth = "KA";
            }

            CntrlEInfraImport cei = new CntrlEInfraImport();

            DataTable dt = cei.DajNowychEdytowanychKth();

            bool bSymbolKlucz = false;
            // Any failure, including text that bool.Parse rejects, leaves the flag false, which
            // selects export mode.
            try
            {
                string t = FKParGlob.DajObiekt(okres.okresO, "020SySlowKthFaktWWW").tekstParam;
                bSymbolKlucz = bool.Parse(t);

            }
            catch { }

            // Contractor rows are written locally only in NIPKlucz-key mode; otherwise the rows
            // read above are left unused.
            if (bSymbolKlucz)
            {
                DopiszEdytujKontrah(dt);
            }

            DataSet dSl = new DataSet();
            dSl = cei.DajFaktury();

            // Has to be set before ZapiszFakturyDoIDokDoD and DajDaneFKKthDoExportu run, since
            // both compare klientWWW.
            klientWWW = cei.userWWW.ToUpper();

            ZapiszFakturyDoIDokDoD(dSl);

            // A fresh, empty DataSet receives the dictionary rows that DajWszystkoDlaSySlows loads
            // below.
            dSl.Clear();
            dSl = new DataSet();

            // Two dictionary symbols are exported together. Both start as the parameter value, and
            // the second is adjusted below; for example, a one-letter "A" becomes "KA", matching
            // the "K" prefix that DopiszEdytujKontrah adds.
            string[] sklKth = new string[2];
            sklKth[0] = vSySlowKth;
            sklKth[1] = vSySlowKth;

            if (!bSymbolKlucz)
            {
                if (vSySlowKth.Length > 1)
                {
                    sklKth[1] = vSySlowKth.Substr(1, 1);
                }
                else
                {
                    sklKth[1] = "K" + vSySlowKth;
                }

                // Fills dSl with contractors of both symbols; DajDaneFKKthDoExportu reads them
                // from the table named "XSlKth".
                XSlKth.DajWszystkoDlaSySlows(dSl, sklKth);

                // The export text is laid out as this WHERE line first, then the column list, then
                // one line per contractor built by DajDaneFKKthDoExportu.
                string wyroznik = "WHERE SySlowRdAnal = '" + sklKth[0] + "' or SySlowRdAnal='" + sklKth[1] + "' " ;

                TablicaEksport te = new TablicaEksport();
                te.Nazwa = "FKKTH";
                te.Dane = wyroznik + System.Environment.NewLine;
                te.Dane += "SySlowRdAnal, SlAnal, NazwaSkr, Nazwa1, Nazwa2, Nazwa3, Nazwa4, Nazwa5, Nazwa6, Nazwa7, Nazwa8, Nazwa9, Miasto, Ulica, KodPoczt, Regon, NipNipUE, NIPKlucz, MiastoSiedziba";
                // A failure while building rows or exporting is shown as a dialog, and in that
                // case nothing is exported.
                try
                {
                    te.Dane += DajDaneFKKthDoExportu(dSl, vSySlowKth);
                    new CntrlEInfraEksport(upr, okres).EksportDanych(new TablicaEksport[] { te });
                }
                catch (Exception ex)
                {
                    OknaDialogowe.ErrorSzablon("Błąd podczas wysyłania KTH na stronę WWW" + Environment.NewLine + ex.Message, "Błąd", ex);
                }
            }
        }
        /// <summary>
        /// Builds one line of 19 quoted values per contractor, in the same order as the column
        /// header. Nazwa7 to Nazwa9 are sent empty, and each line is preceded by a newline, so the
        /// text follows the header directly.
        /// </summary>
        private string DajDaneFKKthDoExportu(DataSet ds, string vSySlowKth)
        {
            string daneExp = "";
            foreach (DataRow dr in ds.Tables["XSlKth"].Rows)
            {
                XSlKth xsk = XSlKth.DataRow2XSlKth(dr);

                daneExp += System.Environment.NewLine;

              // The first column is a fixed 'A' for the special client, and the configured
              // dictionary symbol for everyone else.
              if (klientWWW == "KOMINIARZE")
                  daneExp += "'A'";
              else
                  daneExp += "'" + vSySlowKth + "'";
              
              daneExp += ",'" + apos(xsk.syKth) + "','" + apos(xsk.naSkrKth) + "','" + apos(xsk.naKth1) + "','";
              daneExp += apos(xsk.naKth2) + "','" + apos(xsk.naKth3) + "','" + apos(xsk.naKth4) + "','" + apos(xsk.naKth5) + "','" + apos(xsk.naKth6) + "'";
              daneExp += ",'','','','";
              // The postal city comes from idPocztaMiejsc, and MiastoSiedziba later comes from
              // idMiejscowosc. A missing city record or a blank name gives ''.
              XSlMiast m = XSlMiast.DajObiekt(xsk.idPocztaMiejsc);
              string s = "";
              if (m != null)
                  s = m.nMiasta;
              if (string.IsNullOrWhiteSpace(s))
                  s = "";
              // Street, house number and optional flat are joined into one value; for example
              // ulica "Lipowa", nrDomu "5", nrLokalu "2" gives 'Lipowa 5/2', and an empty nrLokalu
              // gives 'Lipowa 5'.
              daneExp += apos(s) + "','" + apos(xsk.ulica) + " " + apos(xsk.nrDomu) + apos(xsk.nrLokalu.Length > 0 ? "/" + xsk.nrLokalu : "") + "',";
              daneExp += "'" + apos(xsk.kodPoczt) + "','" + apos(xsk.regon) + "','" + apos(xsk.nIP) + "','" + apos(xsk.nIPKlucz) + "',";
              m = XSlMiast.DajObiekt(xsk.idMiejscowosc);
              s = "";
              if (m != null)
                  s = m.nMiasta;
              if (string.IsNullOrWhiteSpace(s))
                  s = "";
              daneExp += "'" + apos(s) + "'";
            }
            return daneExp;
        }
        /// <summary>
        /// Strips single quotes so a value cannot end its quoted field early; "O'Neil" becomes
        /// "ONeil".
        /// </summary>
        private string apos(string s)
        {
            return s.Replace("'", "");
        }
        /// <summary>
        /// Rows with a blank NIPKlucz are skipped. A contractor is added when no record exists for
        /// the prefixed symbol and NIPKlucz, or when SlAnal holds 9999999, the same value DopiszKth
        /// passes to DajSymbolDlaSySlow. Otherwise the existing record is updated.
        /// </summary>
        private void DopiszEdytujKontrah(DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                if (!string.IsNullOrWhiteSpace(dr["NIPKlucz"].ToString()))
                {
                    string s = dr["SySlowRdAnal"].ToString();
                    if (s.Length == 1)
                        s = "K" + s;
                    if (!XSlKth.CzyIstnieje(s, dr["NIPKlucz"].ToString()) || dr["SlAnal"].ToString() == "9999999")
                        DopiszKth(dr);
                    else
                        EdytujKth(dr);
                }
            }
        }
        /// <summary>
        /// Returns the city number for the row's Miasto, or 0 when Miasto or its computed key is
        /// blank. If the key is not yet known in country "PL", a new city is added with the next
        /// free number, and that number is returned.
        /// </summary>
        private int DajMiasto(DataRow w)
        {
            string m = w["Miasto"].ToString();
            string nk = "";
            if (!string.IsNullOrWhiteSpace(m))
                nk = XSlMiast.ObliczNazwaKlucz(m);
            int nrm = 0;
            if (!string.IsNullOrWhiteSpace(nk))
            {
                nrm = XSlMiast.SzukajNMiastaPLpoKluczu(m);
                if (XSlMiast.CzyIstniejeNazwaKluczWKraju(nk, "PL"))
                    nrm = XSlMiast.SzukajNMiastaPLpoKluczu(m);
                else
                {
                    XSlMiast xsm = new XSlMiast();
                    xsm.nMiasta = m;
                    xsm.nazwaKlucz = nk;
                    xsm.syKraj = "PL";
                    xsm.komentarzKodPoczt = w["KodPoczt"].ToString();
                    xsm.miastoWies = ' ';
                    xsm.nrMiasta = xsm.DajNumerKolejny();
                    nrm = xsm.nrMiasta;

                    xsm.Dopisz();
                }
            }
            return nrm; 
        }
        /// <summary>
        /// Adds a new contractor of type 'O' in country "PL". The operator fields are stamped "WWW"
        /// with the current time.
        /// </summary>
        private void DopiszKth(DataRow w)
        {
            int nrm = DajMiasto(w);
                
            string s = w["SySlowRdAnal"].ToString();
            if (s.Length == 1)
                s = "K" + s;

            bool bSymbolKlucz = false;
            try
            {
                string t = FKParGlob.DajObiekt(okres.okresO, "020SySlowKthFaktWWW").tekstParam;
                bSymbolKlucz = bool.Parse(t);

            }
            catch { }

            XSlKth k = new XSlKth();
            k.sySlow = s;
            // In key mode the contractor symbol is the NIPKlucz itself. Otherwise a symbol is
            // generated and written back into the row's SlAnal, so the input DataTable changes.
            if (bSymbolKlucz)
            {
                k.syKth = w["NIPKlucz"].ToString();
            }
            else
            {
                k.syKth = XSlKth.DajSymbolDlaSySlow("", k.sySlow, XSlKth.TrybAuto.brany, "9999999");
                // Left-pads the generated symbol with zeros to 7 characters; for example, "123"
                // gives "0000" + "123" = "0000123".
                w["SlAnal"] = "0000000000".Substring(0, 7 - k.syKth.Length) + k.syKth;
            }

            k.typKth = 'O';
            k.syKraj = "PL";
            k.naSkrKth = w["NazwaSkr"].ToString();
            k.naKth1 = w["Nazwa1"].ToString();
            k.naKth2 = w["Nazwa2"].ToString();
            k.naKth3 = w["Nazwa3"].ToString();
            k.naKth4 = w["Nazwa4"].ToString();
            k.naKth5 = w["Nazwa5"].ToString();
            k.naKth6 = w["Nazwa6"].ToString();
            k.kodPoczt = w["KodPoczt"].ToString();
            // A city number of 0 means no city was found, so the city ids stay unset.
            if (nrm != 0)
            {
                k.idPocztaMiejsc = nrm;
                k.idMiejscowosc = nrm;
            }
            k.ulica = w["Ulica"].ToString();
            k.nrDomu = "";
            k.nrLokalu = "";

            k.nIP = w["NIPNIPUE"].ToString();
            // The NIP key drops dashes; "123-456-78-90" becomes "1234567890". placiVAT is true
            // only when a NIP is present.
            k.nIPKlucz = k.nIP.Replace("-", "");
            k.nIPUE = "";
            k.pesel = w["PESEL"].ToString();
            k.regon = w["Regon"].ToString();
            k.placiVAT = !string.IsNullOrWhiteSpace(k.nIP);
            k.operOtw = "WWW";
            k.dataOtw = DateTime.Now;
            k.oper = "WWW";
            k.dataCzas = DateTime.Now;

            k.Dopisz();
        }
        /// <summary>
        /// Loads the existing contractor by prefixed symbol and NIPKlucz, overwrites names,
        /// address, NIP, PESEL and REGON from the row, and saves them for the period. The short
        /// name, type and country are left as they were.
        /// </summary>
        private void EdytujKth(DataRow w)
        {
            int nrm = DajMiasto(w);

            string s = w["SySlowRdAnal"].ToString();
            if (s.Length == 1)
                s = "K" + s;
            XSlKth k = XSlKth.DajObiekt(s, w["NIPKlucz"].ToString());

            k.naKth1 = w["Nazwa1"].ToString();
            k.naKth2 = w["Nazwa2"].ToString();
            k.naKth3 = w["Nazwa3"].ToString();
            k.naKth4 = w["Nazwa4"].ToString();
            k.naKth5 = w["Nazwa5"].ToString();
            k.naKth6 = w["Nazwa6"].ToString();
            k.kodPoczt = w["KodPoczt"].ToString();
            // City ids are replaced only when a positive city number was found.
            if (nrm > 0)
            {
                k.idPocztaMiejsc = nrm;
                k.idMiejscowosc = nrm;
            }
            k.ulica = w["Ulica"].ToString();
            k.nrDomu = "";
            k.nrLokalu = "";
            k.nIP = w["NIPNIPUE"].ToString();
            k.nIPKlucz = k.nIP.Replace("-", "");
            k.pesel = w["PESEL"].ToString();
            k.regon = w["Regon"].ToString();
            k.placiVAT = !string.IsNullOrWhiteSpace(k.nIP);

            k.Modyfikuj(okres);

            
        }
        /// <summary>
        /// For each FaktNag row, sums its matching FaktPoz rows into VAT buckets, writes one
        /// header, then writes one position per row. Any exception stops the whole loop: invoices
        /// already written stay, and the rest are skipped.
        /// </summary>
        private void ZapiszFakturyDoIDokDoD(DataSet fakt)
        {
            string ss = "";
            try
            {
                // A fresh header object is created for every invoice, and each iteration assigns
                // its fields before Dopisz.
                XIDokDoD xiddd = new XIDokDoD();
                for (int i = 0; i < fakt.Tables["FaktNag"].Rows.Count; i++)
                {
                    xiddd = new XIDokDoD();
                    string rej = fakt.Tables["FaktNag"].Rows[i]["Rejestr"].ToString();
                    int nrF = int.Parse(fakt.Tables["FaktNag"].Rows[i]["NrFaktury"].ToString());
                    int rok = int.Parse(fakt.Tables["FaktNag"].Rows[i]["RokSprzedazy"].ToString());
                    int mies = int.Parse(fakt.Tables["FaktNag"].Rows[i]["MiesSprzedazy"].ToString());
                    bool korekta = (bool)fakt.Tables["FaktNag"].Rows[i]["Korekta"];
                    decimal brutto = 0;
                    decimal netto23 = 0, vat23 = 0, netto8 = 0, vat8 = 0, netto5 = 0, vat5 = 0, netto0 = 0, vat0 = 0, netto0NSplatnosci = 0, vat0NSplatnosci = 0, nettozWDT = 0, vatzWDT = 0;

                    ss = fakt.Tables["FaktNag"].Rows[i]["Odbiera"].ToString();
                    string numer = fakt.Tables["FaktNag"].Rows[i]["Odbiera"].ToString();
                    // For the special client, a three-part number gets its middle part
                    // zero-padded: "AB/7/X" becomes "AB/007/X", and "ABCD/7/X" becomes
                    // "ABCD/07/X". ss only feeds the error message; nrDokumentu and nrPary use the
                    // unchanged numer.
                    if (klientWWW == "KOMINIARZE")
                    {
                        string[] aa = ss.Split('/');
                        if (aa.Length >= 3)
                        {
                            ss = aa[0] + "/";
                            if(aa[0].Length < 4)
                                ss += aa[1].PadLeft(3, '0');
                            else
                                ss += aa[1].PadLeft(2, '0');
                            ss += "/" + aa[2];
                        }
                    }

                    DataRow[] fp;
                    // Positions match on register (quotes doubled for the Select filter), number,
                    // year, month and correction flag written as 1 or 0.
                    fp = fakt.Tables["FaktPoz"].Select(" Rejestr='" + rej.Replace("'", "''") + "' and NrFaktury=" + nrF.ToString() + " and RokSprzedazy=" + rok.ToString() + " and MiesSprzedazy=" + mies.ToString() + " and Korekta=" + (korekta ? "1" : "0"));
                    for (int j = 0; j < fp.Length; j++)
                    {
                        brutto += (decimal)fp[j]["Brutto"];
                        // Brutto includes every position. Netto and VAT go to the 23, 8 or 5
                        // percent buckets, or are split three ways at 0 percent. A position at any
                        // other rate adds only to brutto.
                        if (double.Parse(fp[j]["ProcentVAT"].ToString()) == 23)
                        {
                            netto23 += (decimal)fp[j]["Netto"];
                            vat23 += (decimal)fp[j]["VAT"];
                        }
                        else if (double.Parse(fp[j]["ProcentVAT"].ToString()) == 8)
                        {
                            netto8 += (decimal)fp[j]["Netto"];
                            vat8 += (decimal)fp[j]["VAT"];
                        }
                        else if (double.Parse(fp[j]["ProcentVAT"].ToString()) == 5)
                        {
                            netto5 += (decimal)fp[j]["Netto"];
                            vat5 += (decimal)fp[j]["VAT"];
                        }
                        else if (double.Parse(fp[j]["ProcentVAT"].ToString()) == 0)
                        {
                            // The order of checks decides the bucket: a position marked both
                            // Zwolniona and NiePodlega is counted as Zwolniona.
                            if ((bool)fp[j]["Zwolniona"])
                            {
                                nettozWDT += (decimal)fp[j]["Netto"];
                                vatzWDT += (decimal)fp[j]["VAT"];
                            }
                            else if ((bool)fp[j]["NiePodlega"])
                            {
                                netto0NSplatnosci += (decimal)fp[j]["Netto"];
                                vat0NSplatnosci += (decimal)fp[j]["VAT"];
                            }
                            else
                            {
                                netto0 += (decimal)fp[j]["Netto"];
                                vat0 += (decimal)fp[j]["VAT"];
                            }
                        }
                    }
                    xiddd.rok = rok;
                    xiddd.rodzajDokumentow = 'S';
                    xiddd.nrSystemu = '5';
                    xiddd.czyZaksFK = false;
                    xiddd.info1 = "FS" + (korekta ? "K" : "");        // rodzaj dokumentu + korekta
                    xiddd.info2 = fakt.Tables["FaktNag"].Rows[i]["Rejestr"].ToString();     // rejestr
                    xiddd.info3 = "";
                    xiddd.info4 = "";
                    xiddd.info5 = "";
                    // Numbers shorter than 4 digits are padded to 3; for example, 7 becomes "007"
                    // and 12345 stays "12345".
                    xiddd.info6 = nrF.ToString().Length < 4 ? nrF.ToString("000") : nrF.ToString();
                    xiddd.nrDokumentu = numer;
                    xiddd.dataWystawienia = (DateTime)fakt.Tables["FaktNag"].Rows[i]["DataWystawienia"];
                    // Sale date and payment term are assigned only when the column is not DBNull;
                    // otherwise the header keeps its default.
                    if (fakt.Tables["FaktNag"].Rows[i]["DataSprzedazy"] != DBNull.Value)
                        xiddd.dataSprzedazyWplywu = (DateTime)fakt.Tables["FaktNag"].Rows[i]["DataSprzedazy"];
                    if (fakt.Tables["FaktNag"].Rows[i]["TerminZaplaty"] != DBNull.Value)
                        xiddd.terminZaplaty = (DateTime)fakt.Tables["FaktNag"].Rows[i]["Terminzaplaty"];

                    xiddd.analityka = fakt.Tables["FaktNag"].Rows[i]["PlatnikKlucz"].ToString();
                    xiddd.kluczGlowny = fakt.Tables["FaktNag"].Rows[i]["PlatnikKlucz"].ToString();
                    xiddd.nrPary = numer;
                    xiddd.tresc = "";
                    xiddd.kwotaBrutto = brutto;
                    xiddd.wyekspDoTekstu = 0;
                    xiddd.netto1 = netto23;
                    xiddd.vat1 = vat23;
                    xiddd.procVAT1 = 23;
                    xiddd.netto2 = netto8;
                    xiddd.vat2 = vat8;
                    xiddd.procVAT2 = 8;
                    xiddd.netto3 = netto5;
                    xiddd.vat3 = vat5;
                    xiddd.procVAT3 = 5;
                    xiddd.netto4 = netto0;
                    xiddd.vat4 = vat0;
                    xiddd.procVAT4 = 0;
                    xiddd.netto5 = nettozWDT;
                    xiddd.vat5 = vatzWDT;
                    // Slots 5 and 6 hold the zero-rate Zwolniona and NiePodlega sums, tagged -1
                    // and -2 to keep them apart from the plain 0 percent slot 4. Slots 7 to 9 stay
                    // zero.
                    xiddd.procVAT5 = -1;
                    xiddd.netto6 = netto0NSplatnosci;
                    xiddd.vat6 = vat0NSplatnosci;
                    xiddd.procVAT6 = -2;
                    xiddd.netto7 = 0;
                    xiddd.vat7 = 0;
                    xiddd.procVAT7 = 0;
                    xiddd.netto8 = 0;
                    xiddd.vat8 = 0;
                    xiddd.procVAT8 = 0;
                    xiddd.netto9 = 0;
                    xiddd.vat9 = 0;
                    xiddd.procVAT9 = 0;
                    xiddd.kwota1 = 0;
                    xiddd.kwota2 = 0;
                    xiddd.kwota3 = 0;
                    xiddd.kwota4 = 0;
                    xiddd.kwota5 = 0;
                    xiddd.kwota6 = 0;
                    xiddd.kwota7 = 0;
                    xiddd.kwota8 = 0;
                    xiddd.kwota9 = 0;
                    xiddd.syRejestru = rej;                
                    xiddd.nrDowodu = xiddd.nrPary;
                    xiddd.nrPartiiFK = 0;
                    xiddd.kontoWN = "";
                    xiddd.kontoMA = "";
                    xiddd.kurs = 0;
                    xiddd.bankKursu = "";
                    xiddd.przelicznikKursu = 1;
                    xiddd.kwotaBruttoWal = 0;
                    xiddd.trescDod = "";
                    xiddd.syFunKwVAT = "";

                    // The header is written before its positions, which repeat its year, type,
                    // register, number and keys.
                    xiddd.Dopisz();

                    for (int j = 0; j < fp.Length; j++)
                    {
                        XIPozDoD xidpd = new XIPozDoD();
                        xidpd.rok = rok;
                        xidpd.rodzajDokumentow = 'S';
                        xidpd.nrSystemu = '5';
                        xidpd.czyZaksFK = false;
                        xidpd.info1 = "FS" + (korekta ? "K" : "");        // rodzaj dokumentu + korekta
                        xidpd.info2 = fakt.Tables["FaktNag"].Rows[i]["Rejestr"].ToString(); // rejestr
                        xidpd.info3 = "";
                        xidpd.nrDokumentu = numer;
                        xidpd.indeks = "";
                        // Each position keeps its own Lp, its net amount in kwota1 and its VAT in
                        // kwota2.
                        xidpd.lpPozDok = int.Parse(fp[j]["Lp"].ToString());
                        xidpd.kwota1 = (decimal)fp[j]["Netto"];
                        xidpd.kwota2 = (decimal)fp[j]["VAT"];
                        xidpd.kwota3 = 0;
                        xidpd.kwota4 = 0;
                        xidpd.kwota5 = 0;
                        xidpd.kwota6 = 0;
                        xidpd.kwota7 = 0;
                        xidpd.kwota8 = 0;
                        xidpd.kwota9 = 0;
                        xidpd.kwota10 = 0;
                        xidpd.kwota11 = 0;
                        xidpd.nrPartii = 0;
                        xidpd.nrPary = numer;
                        xidpd.tresc1 = "";
                        xidpd.tresc2 = "";
                        xidpd.syRejestru = rej;
                        xidpd.procVat = double.Parse(fp[j]["ProcentVAT"].ToString());
                        xidpd.syFunKwVAT = "";
                        xidpd.kontoWN = "";
                        xidpd.kontoMA = "";
                        xidpd.kurs = 0;
                        xidpd.kwotaPozNettoWal = 0;
                        xidpd.pozVat = "";
                        xidpd.kluczGlowny = xiddd.kluczGlowny;
                        xidpd.analityka = xiddd.analityka;

                        xidpd.Dopisz();
                    }
                }
            }
            catch (Exception e)
            {
                // The dialog names the invoice that failed, using the possibly reformatted
                // recipient number.
                System.Windows.Forms.MessageBox.Show("Błąd dopisania fakrury " + ss + Environment.NewLine + e.Message, "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
