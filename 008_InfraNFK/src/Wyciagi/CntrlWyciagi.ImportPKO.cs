/*
 * Imports PKO MT940 bank statement files into a DSWyciagiMT940 dataset in four passes that share
 * the dsWy dataset and a set of reused string and counter variables. The first pass reads each
 * file in code page 852 and collects the lines of each MT940 block, dropping a whole file when a
 * :60F: date falls outside the okres range. The second pass walks those lines as a state machine,
 * creating one DTWyciagi row per statement, one DTOperacjeWykaz row per :61: or stray :86:, and
 * DTOperacje61/DTOperacje86 rows that share an operation number. The third pass turns each :61:
 * row, with its matching :86: row if any, into a DTDetail row plus any new DTSchematy key, and the
 * fourth builds one DTNaglowek row per statement before the dataset goes to
 * ZapiszDSWyciagiMT940DoDSet. An exception while reading or parsing lines is logged with the
 * current line and shown, and the later passes still run on whatever was parsed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infra.Formy;
using Infra.Standardy;
using System.IO.Compression;
using Infra.XInfra;
using System.Globalization;
using System.Xml.Linq;
using System.Drawing.Imaging;


namespace Infra.NFK.Wyciagi
{
    public partial class CntrlWyciagi
    {
        /// <summary>
        /// Returns whatever ZapiszDSWyciagiMT940DoDSet returns; lstBledy collects messages along
        /// the way and reporter is advanced once per DTOperacje61 row.
        /// </summary>
        private bool ImportZPliku_PKO_MT940(List<string> lstPliki, List<string> lstBledy, DSDysponowanieWyciagow dsW, IRaportPostepu reporter)
        {
            string sLinia, stmp;
            string sKontoWaluta, sPustaLinia;
            int iLenSkanPoz;
            string sNrWB, sNrKonta, sOpisDostawcy, sBZ;
            string sBO, sBOData, sBOWaluta, sBOKwota;
            string sBZData, sBZKwota, sznacznikListaField;
            int iLpWb, iPrefixPoz;
            bool bBufor;

            // Working dataset filled by all passes and handed on at the end; NrWyciagu links
            // operations to statements and NrOperacji links :86: rows and DTOperacjeWykaz rows to
            // :61: rows.
            DSWyciagiMT940 dsWy = new DSWyciagiMT940();

            // Each kept line is paired with the path of its file, so the statement row created at
            // a :20: line can carry the source path, later copied to the header row's
            // CustImportPlik.
            List<Tuple<string, string>> liniePlikow = new List<Tuple<string, string>>();

            // Holds the current step or the line being parsed, and is prefixed to the exception
            // message added to lstBledy.
            string BledyZ = "";

            try
            {
                foreach (string str in lstPliki)
                {
                    if (File.Exists(str))
                    {
                        FileStream fs = new FileStream(str, FileMode.Open, FileAccess.Read);
                        Encoding ascii = Encoding.GetEncoding(852);
                        StreamReader streamReader = new StreamReader(fs, ascii);

                        bBufor = false;
                        BledyZ = "Wczytywanie pliku";
                        // Counts the lines this file has added to liniePlikow, so they can be
                        // removed as one group.
                        int dt = 0;
                        while ((sLinia = streamReader.ReadLine()) != null)
                        {
                            //Manadatory Sequence 
                            if (sLinia.StartsWith(":20:MT940"))
                            {
                                // Lines are kept from a :20:MT940 line onward until a :OS: or
                                // :20:MT942 line; the stop line itself is not kept, because the
                                // flag is cleared before the check below. The flag is reset per
                                // file, so a block left open in one file does not carry into the
                                // next.
                                bBufor = true;
                            }
                            if (sLinia.StartsWith(":OS:") || sLinia.StartsWith(":20:MT942"))
                            {
                                bBufor = false;
                            }
                            if (bBufor)
                            {


                                if (sLinia.StartsWith(":60F:"))
                                {

                                    // PadRight(12) keeps Substring(6, 6) in range on short lines;
                                    // the six characters are read as YYMMDD, with the year taken
                                    // as 2000 plus YY.
                                    string dTyp = sLinia.PadRight(12).Substring(6, 6);
                                    try
                                    {
                                        DateTime dataWyciagu = new DateTime(2000 + int.Parse(dTyp.Substring(0, 2)), int.Parse(dTyp.Substring(2, 2)), int.Parse(dTyp.Substring(4, 2)));
                                        if (dataWyciagu < okres.dataOd || dataWyciagu > okres.dataDo)
                                        {
                                            // Removes every line this file has added so far,
                                            // including earlier statements in the same file, and
                                            // the break stops reading it; the other files in
                                            // lstPliki are still read. An unparseable date throws
                                            // into the empty catch, and the lines are kept.
                                            liniePlikow.RemoveRange(liniePlikow.Count - dt, dt);

                                            lstBledy.Add(string.Format("Wyciąg z innego okresu obrachunkowego - data wyciągu: {0} w pliku {1}",
                                                dataWyciagu.ToShortDateString(), str));
                                            break;
                                        }
                                    }
                                    catch
                                    { }
                                }
                                // Empty lines are not kept.
                                if (sLinia.Length > 0)
                                {

                                    liniePlikow.Add(new Tuple<string, string>(sLinia, str));
                                    dt++;
                                }
                            }
                        }

                        streamReader.Close();
                        fs.Close();
                    }
                }

                // sBZData and sOpisDostawcy are reused here to hold the statement number and
                // account of the last statement row created or matched; "_" differs from the
                // initial empty sNrWB, so a row is created even when no :28: line was seen.
                iLpWb = 0;
                sNrWB = "";
                sBZData = "_";
                sKontoWaluta = "";
                sBO = "";
                sBOData = "";
                sBOWaluta = "";
                sBOKwota = "";
                sBZ = "";
                sBZKwota = "";
                stmp = "";
                sOpisDostawcy = "";
                iLenSkanPoz = 0;
                // Operation numbers run across all files; iLenSkanPoz later remembers the number
                // given to the last :61: so that a following :86: can be tied to it.
                int iLiczbaOperacji = 0;
                // Turned on by the first :20: line and never turned off, so lines before the first
                // :20: are ignored and everything after it is processed.
                bool bNaglowek = false;
                DSWyciagiMT940.DTWyciagiRow dtW = null;

                for (int x = 0; x < liniePlikow.Count; x++)
                {
                    sLinia = liniePlikow[x].Item1;
                    stmp = liniePlikow[x].Item2;

                    BledyZ = sLinia;

                    // Lines starting with this control-character prefix are skipped.
                    if (sLinia.StartsWith("\x01{"))
                        continue;

                    if (bNaglowek || sLinia.StartsWith(":20:"))
                    {
                        if (sLinia.StartsWith(":20:"))
                        {
                            bNaglowek = true;
                            // iLpWb is the key of the DTWyciagi row; it grows with every :20: line
                            // unless it is set back below when the statement repeats.
                            iLpWb++;
                        }

                        // Closing balance layout: the D/C mark is at index 5 and the amount starts
                        // at index 15, after six date and three currency characters; an amount
                        // without a comma gets ",00".
                        if (sLinia.StartsWith(":62F:"))
                        {
                            sBZ = sLinia.Substring(5, 1);
                            sBZKwota = sLinia.Substring(15);
                            if (!sBZKwota.Contains(",")) sBZKwota += ",00";
                        }

                        // Consumes consecutive header tags; a tag that is not listed, such as :61:
                        // or :86:, sets bSkip and leaves sLinia on that line for the steps below.
                        // The tag number is the two characters after the first colon, so ":28C:"
                        // reads as 28 and ":60F:" or ":60M:" as 60; a non-numeric pair makes
                        // int.Parse throw into the outer catch.
                        while (sLinia.StartsWith(":"))// dopuszczamy powtarzanie pól 
                        {
                            bool bSkip = false;
                            iPrefixPoz = int.Parse(sLinia.Substring(1, 2));
                            switch (iPrefixPoz)
                            {
                                case 20:
                                    break;
                                case 25:
                                    // nr konta
                                    sKontoWaluta = sLinia.Substring(7);
                                    // Without "/" the value starts at index 7; with one, the two
                                    // characters after the slash are skipped, e.g. ":25:/PL0012"
                                    // gives "0012".
                                    if (sLinia.Contains("/"))
                                        sKontoWaluta = sLinia.Substring(sLinia.IndexOf("/") + 3);
                                    break;
                                case 28:
                                    // nr wyciągu
                                    sNrWB = sLinia.Substring(4, (sLinia + "/").IndexOf('/') - 4);
                                    // Appending "/" lets IndexOf find a slash when the line has
                                    // none; e.g. ":28C:00012/001" gives ":00012", and the colon
                                    // left behind by the C letter is trimmed, giving "00012".
                                    sNrWB = sNrWB.TrimStart(':');
                                    break;
                                case 60:
                                    // BO
                                    sBO = sLinia.Substring(5, 1);
                                    // Opening balance layout: mark at index 5, YYMMDD at 6..11,
                                    // currency at 12..14, amount from 15; leading zeros are
                                    // dropped after ",00" is added, so "0100" becomes "100,00",
                                    // and a zero whole part is dropped too, so "0,50" becomes
                                    // ",50".
                                    sBOData = sLinia.PadRight(12).Substring(6, 6);
                                    sBOWaluta = sLinia.Substring(12, 3);
                                    sBOKwota = sLinia.Substring(15);
                                    if (!sBOKwota.Contains(",")) sBOKwota += ",00";
                                    sBOKwota = sBOKwota.TrimStart('0');
                                    break;
                                // Only the final closing balance :62F: is taken; an intermediate
                                // :62M: leaves the values unchanged.
                                case 62:
                                    // BZ
                                    if (!sLinia.StartsWith(":62F:")) break;
                                    sBZ = sLinia.Substring(5, 1);
                                    sBZKwota = sLinia.Substring(15);
                                    if (!sBZKwota.Contains(",")) sBZKwota += ",00";
                                    break;
                                default:
                                    bSkip = true;
                                    break;
                            }
                            if (bSkip) break;
                            // At the last line the loop stops without advancing, so sLinia stays
                            // on that header line.
                            if (x >= liniePlikow.Count - 1) break;
                            sLinia = liniePlikow[++x].Item1;
                            BledyZ = sLinia;
                        }

                        // A header whose statement number and account match the previous statement
                        // reuses that statement's row, and iLpWb is set back to its number, so a
                        // statement split into several :20: blocks lands in one DTWyciagi row.
                        // Otherwise a row is looked up or created under the new iLpWb. This test
                        // runs for every line once bNaglowek is set, not only for :20: lines.
                        if (sNrWB != sBZData || sOpisDostawcy != sKontoWaluta)
                        {
                            sBZData = sNrWB;
                            sOpisDostawcy = sKontoWaluta;
                            dtW = dsWy.DTWyciagi.FindByNrWyciagu(iLpWb);
                            if (dtW == null)
                            {
                                // The row gets the header values seen so far and the source path;
                                // the closing mark and amount are only those known at this point
                                // and are overwritten when the :62F: line is reached.
                                dsWy.DTWyciagi.AddDTWyciagiRow(
                                    sBOData,
                                    iLpWb,
                                    sBOWaluta,
                                    sNrWB,
                                    sBO,
                                    sBOKwota,
                                    sKontoWaluta,
                                    sBZ,
                                    sBZKwota,
                                    stmp
                                    );
                                dtW = dsWy.DTWyciagi.FindByNrWyciagu(iLpWb);
                            }
                        }
                        else if (dtW != null)
                        {
                            iLpWb = dtW.NrWyciagu;
                        }

                        DSWyciagiMT940.DTOperacjeWykazRow dtOp = null;
                        // Each :61: gets a new operation number; a :86: reaching this line on its
                        // own, not straight after a :61:, also gets one. A :86: that follows a
                        // :61: is handled in the same iteration below and shares its number.
                        if (sLinia.StartsWith(":61:") || sLinia.StartsWith(":86:"))
                        {
                            dtOp = dsWy.DTOperacjeWykaz.NewDTOperacjeWykazRow();
                            dtOp.NrOperacji = ++iLiczbaOperacji;
                            dtOp.NrWyciagu = iLpWb;
                            dsWy.DTOperacjeWykaz.AddDTOperacjeWykazRow(dtOp);
                        }

                        if (sLinia.StartsWith(":61:"))
                        {
                            iLenSkanPoz = iLiczbaOperacji;
                            sznacznikListaField = "";
                            string Linia2 = "", Linia3 = "";
                            sznacznikListaField = sLinia.Remove(0, 4);

                            sLinia = liniePlikow[++x].Item1;

                            iPrefixPoz = 2;
                            // Lines after :61: without a colon prefix belong to it; only the first
                            // two are kept, as Linia2 and Linia3, and any further ones are
                            // dropped.
                            while (!sLinia.StartsWith(":"))
                            {
                                switch (iPrefixPoz++)
                                {
                                    case 2: Linia2 = sLinia; break;
                                    case 3: Linia3 = sLinia; break;
                                    default:

                                        break;
                                }
                                sLinia = liniePlikow[++x].Item1;
                            }
                            // The text after ":61:" is stored as the row's first line; the third
                            // pass parses the dates, mark, amount and references from it.
                            dsWy.DTOperacje61.AddDTOperacje61Row(iLpWb, sznacznikListaField, Linia2, Linia3, iLiczbaOperacji, sNrWB);

                            // A following :61: is stepped back onto, so the outer loop opens a new
                            // operation for it; a :86: or :62F: stays in sLinia and is handled by
                            // the checks below in this same iteration.
                            if (sLinia.StartsWith(":61"))
                                x--;
                        }
                        // A :86: is attached only if it directly follows its :61:, i.e. the number
                        // of the last scanned :61 equals the operation count. A stray :86: still
                        // creates an operation row; the next :61: catches up.
                        if (sLinia.StartsWith(":86:") && iLenSkanPoz == iLiczbaOperacji)
                        {
                            string Linia2 = "", Linia3 = "", Linia4 = "";
                            sznacznikListaField = sLinia.Remove(0, 4);

                            sLinia = liniePlikow[++x].Item1;

                            iPrefixPoz = 2;
                            // The :86: text runs over following lines without a colon prefix and
                            // over further lines starting ":86"; the first two go to Linia2 and
                            // Linia3, and all others are concatenated into Linia4.
                            while (!sLinia.StartsWith(":") || sLinia.StartsWith(":86"))
                            {
                                switch (iPrefixPoz++)
                                {
                                    case 2: Linia2 = sLinia; break;
                                    case 3: Linia3 = sLinia; break;
                                    default:
                                        Linia4 += sLinia;
                                        break;
                                }
                                // At the last line the loop stops without reading past the end of
                                // the list.
                                if (x >= liniePlikow.Count - 1)
                                {
                                    break;
                                }
                                sLinia = liniePlikow[++x].Item1;
                            }
                            dsWy.DTOperacje86.AddDTOperacje86Row(sznacznikListaField, Linia2, Linia3, Linia4, iLiczbaOperacji);

                            // Steps back so that the outer loop's x++ lands on the next tag line.
                            if (sLinia.StartsWith(":"))
                                x--;
                        }
                        // A closing balance met straight after the operations (sLinia still holds
                        // it after the step back) is written into the current statement row,
                        // because that row was created from header values before this line was
                        // read.
                        if (sLinia.StartsWith(":62F:"))
                        {
                            sBZ = sLinia.Substring(5, 1);
                            sBZKwota = sLinia.Substring(15);
                            if (!sBZKwota.Contains(",")) sBZKwota += ",00";
                            dtW.KwotaZ = sBZKwota;
                            dtW.BZ = sBZ;
                        }
                    }
                }
            }
            catch (Exception ex1)
            {
                // Parsing stops here, but the rows already added stay, and the later passes run on
                // them.
                lstBledy.Add(BledyZ + " " + ex1.Message);

                MessageBox.Show(ex1.Message, "Wystąpił błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            sLinia = "";
            stmp = "";
            sNrKonta = "";
            sNrWB = "";
            iLpWb = 0;
            // Progress is measured in :61: operations, one step each.
            reporter.RaportPoczatekPracy(dsWy.DTOperacje61.Count);
            foreach (DSWyciagiMT940.DTOperacje61Row dr61 in dsWy.DTOperacje61)
            {
                reporter.RaportPostep(1);
                DSWyciagiMT940.DTWyciagiRow drWyciag = dsWy.DTWyciagi.FindByNrWyciagu(dr61.NrWyciagu);
                DSWyciagiMT940.DTDetailRow drDetail = dsWy.DTDetail.NewDTDetailRow();
                // The :86: row shares NrOperacji with the :61: row; it is null when no :86:
                // followed the :61:.
                DSWyciagiMT940.DTOperacje86Row dr86 = dsWy.DTOperacje86.FindByNrOperacji(dr61.NrOperacji);

                sLinia = dr61.Linia1;
                sPustaLinia = dr61.Linia2;

                // The year is "20" plus the first two characters of the statement's :60: date; the
                // padding keeps Substring in range when the date is shorter.
                drDetail.Rok = "20" + (drWyciag.Data + "  ").Substring(0, 2);
                drDetail.KontoKlucz = drWyciag.Konto;
                drDetail.NrWb = drWyciag.NrWyciaguBank;
                // LpWb numbers the operations 1, 2, 3 and so on within one statement number and
                // account, restarting at 1 when either changes between consecutive :61: rows.
                if (sNrWB != drWyciag.NrWyciaguBank || sNrKonta != drWyciag.Konto)
                {
                    sNrWB = drWyciag.NrWyciaguBank;
                    sNrKonta = drWyciag.Konto;
                    iLpWb = 0;
                }
                drDetail.LpWb = (++iLpWb).ToString();
                // Value date: the first six characters, YYMMDD, become "20YYMMDD"; the zero
                // padding keeps the Substrings below in range, and the result is "20YY-MM-DD" for
                // CtoD.
                stmp = "20" + sLinia.Substring(0, 6) + "00000000";
                stmp = stmp.Substring(0, 4) + "-" + stmp.Substring(4, 2) + "-" + stmp.Substring(6, 2);
                drDetail.DataWaluty = CtoD(stmp).ToShortDateString();
                // Reading the mark at index 10 assumes that a four-character entry date follows
                // the value date; a mark starting with R (RC or RD) keeps both characters,
                // otherwise only C or D is kept.
                stmp = sLinia.Substring(10, 2);
                if (!stmp.StartsWith("R")) stmp = stmp.Substring(0, 1);
                drDetail.Strona = stmp;

                // The amount starts after the mark and any funds code letter, and ends at the
                // first letter, which is the transaction-type prefix. Example: "...C000123,4N..."
                // becomes "123,4" and then "123,40".
                iPrefixPoz = sLinia.IndexOf(stmp) + stmp.Length + 1;
                string tmp = sLinia.Substring(iPrefixPoz - 1);
                if (tmp.Length > 0 && char.IsLetter(tmp, 0))
                    tmp = tmp.Substring(1);

                for (int i = 0; i < tmp.Length; i++)
                {
                    if (char.IsLetter(tmp, i))
                    {
                        tmp = tmp.Substring(0, i);
                        break;
                    }
                }
                tmp = tmp.Trim();
                tmp = tmp.TrimStart('0');
                if (tmp.StartsWith(",")) tmp = "0" + tmp;
                // A zero whole part gets a leading "0" and two decimals stay as they are, while a
                // trailing comma with no decimals, e.g. "12,", is left as "12,".
                if (tmp.IndexOf(',') <= 0)
                    tmp = tmp.Trim() + ",00";
                else if (tmp.IndexOf(',') == tmp.Length - 2)
                    tmp += "0";

                // The amount goes to KwotaPLN only for PLN statements, compared
                // case-insensitively, and otherwise to KwotaWal; the mark, not a sign, carries the
                // direction.
                if (drWyciag.Waluta.ToUpper() == "PLN")
                {
                    drDetail.KwotaPLN = tmp;
                }
                else
                {
                    drDetail.KwotaWal = tmp;
                }
                // Taking the text two characters after the first comma past index 7 skips the
                // amount, assuming exactly two decimals; e.g. "...C123,45N152ABC//XYZ" leaves
                // "N152ABC//XYZ", so the first four characters are the transaction type code.
                stmp = sLinia.Substring(7);
                stmp = stmp.Substring(stmp.IndexOf(',') + 3);

                // Operations whose type starts with "S940" get no DTDetail row and no schema
                // entry, although they still used up a LpWb number above.
                if (!stmp.StartsWith("S940"))
                {
                    drDetail.KodTranSWIFT = stmp.Substring(0, 4);
                    if (stmp.Length > 4)
                    {
                        // RefBanku is the text after the four-character code, cut at the first "/"
                        // and then at "KURS"; in the example above it is "ABC".
                        drDetail.RefBanku = stmp.Substring(4);
                    }
                    if (drDetail.RefBanku.Contains("/"))
                    {
                        drDetail.RefBanku = drDetail.RefBanku.Substring(0, drDetail.RefBanku.IndexOf('/'));
                    }
                    if (drDetail.RefBanku.Contains("KURS"))
                    {
                        drDetail.RefBanku = drDetail.RefBanku.Substring(0, drDetail.RefBanku.IndexOf("KURS"));
                    }
                    // RefKlienta is the text two characters after the first "/", giving "XYZ" in
                    // the example; a 15-character value sets GrAnal_SySlow to "KA" and
                    // Analityka_SyKth to its last seven characters, which an INFRA marker in the
                    // :86: text can still override below.
                    if (stmp.IndexOf('/') > 0)
                    {
                        drDetail.RefKlienta = stmp.Substring(stmp.IndexOf('/') + 2);
                        if (drDetail.RefKlienta.Length == 15)
                        {
                            drDetail.GrAnal_SySlow = "KA";
                            drDetail.Analityka_SyKth = drDetail.RefKlienta.Substring(8);
                        }
                        if (drDetail.RefKlienta.Contains("KURS"))
                        {
                            drDetail.RefKlienta = drDetail.RefKlienta.Substring(0, drDetail.RefKlienta.IndexOf("KURS"));
                        }
                    }
                    else
                    {
                        drDetail.RefKlienta = "NONREF";
                    }

                    // Any mark containing C (C or RC) gives "O", and any containing D gives "D".
                    drDetail.InfraJakKth = "";
                    if (drDetail.Strona.Contains("C"))
                    {
                        drDetail.InfraJakKth = "O";
                    }
                    else
                        if (drDetail.Strona.Contains("D"))
                    {
                        drDetail.InfraJakKth = "D";
                    }


                    // Errors while reading the :86: text are shown, but they do not stop the row
                    // from being added.
                    try
                    {
                        if (dr86 != null)
                        {
                            string Linia1 = dr86.Linia1, Linia2 = dr86.Linia2, Linia3 = dr86.Linia3, Linia4 = dr86.Linia4;
                            string cala = Linia1 + Linia2 + Linia3 + Linia4;
                            string znacznik = "";

                            // The value returned for subfield 34 is used as the code to strip;
                            // when it is empty, the first :86: line is used instead, cut before
                            // "~00" when present.
                            znacznik = DajWartoscZnacznikaPKO(cala, "34").Trim();
                            if (znacznik == "")
                            {
                                znacznik = Linia1;

                                if (Linia1.Contains("~00"))  // jak nie wykryje znacznika to bedzie usuwac stare kody
                                    znacznik = Linia1.Substring(0, Linia1.IndexOf("~00"));
                            }

                            // Removes each ":86:" plus that code left where continuation lines
                            // began with ":86", so that the subfields read as one text.
                            cala = cala.Replace(@":86:" + znacznik, "");

                            // Tresc1 and Tresc2 come from subfields 20 and 21 and also form
                            // Szczeg1; subfield 00 is the operation code, kept in Opis until the
                            // switch below; subfields 22 to 27 are joined in pairs.
                            drDetail.Tresc1 = DajWartoscZnacznikaPKO(cala, "20").Trim();
                            drDetail.Tresc2 = DajWartoscZnacznikaPKO(cala, "21").Trim();
                            drDetail.Opis = DajWartoscZnacznikaPKO(cala, "00").Trim();
                            drDetail.Szczeg1 = drDetail.Tresc1.Trim() + @" " + drDetail.Tresc2.Trim();
                            drDetail.Szczeg2 = DajWartoscZnacznikaPKO(cala, "22").Trim() + @" " + DajWartoscZnacznikaPKO(cala, "23").Trim();
                            drDetail.Szczeg3 = DajWartoscZnacznikaPKO(cala, "24").Trim() + @" " + DajWartoscZnacznikaPKO(cala, "25").Trim();
                            drDetail.Szczeg4 = DajWartoscZnacznikaPKO(cala, "26").Trim() + @" " + DajWartoscZnacznikaPKO(cala, "27").Trim();

                            // "PL" is removed wherever it appears in subfield 38, not only as a
                            // prefix.
                            stmp = DajWartoscZnacznikaPKO(cala, "38").Replace("PL", "");
                            drDetail.RachunekKth = stmp;
                            drDetail.Bank = DajWartoscZnacznikaPKO(cala, "30");

                            drDetail.NazwaKth1 = "";

                            // Subfields 32, 33 and 62 to 65 are joined with single spaces and
                            // passed to ImportKontrahentWyciagu, whose name, postal code, street
                            // and city values are copied to the row.
                            stmp = DajWartoscZnacznikaPKO(cala, "32").Trim();
                            stmp = stmp.Trim() + @" ";
                            stmp = stmp + DajWartoscZnacznikaPKO(cala, "33").Trim() + @" " + DajWartoscZnacznikaPKO(cala, "62").Trim() + @" ";
                            stmp = stmp + DajWartoscZnacznikaPKO(cala, "63").Trim() + @" " + DajWartoscZnacznikaPKO(cala, "64").Trim() + @" ";
                            stmp += DajWartoscZnacznikaPKO(cala, "65").Trim();

                            CntrlWyciagi.ImportKontrahentWyciagu importK = new ImportKontrahentWyciagu(stmp);
                            drDetail.NazwaKth1 = importK.NazwaKth1;
                            drDetail.NazwaKth2 = importK.NazwaKth2;
                            drDetail.KodPoczt = importK.KodPoczt;
                            drDetail.Ulica = importK.Ulica;
                            drDetail.Miasto = importK.Miasto;


                            // KodOperKlucz keeps the raw subfield 00 code; Opis is then replaced
                            // by a fixed text for the listed codes and cleared for any other code.
                            drDetail.KodOperKlucz = drDetail.Opis;
                            switch (drDetail.KodOperKlucz)
                            {
                                case "104":
                                    drDetail.Opis = "OBC. PROW. OD OTRZYM. PRZEL. ZAGR";
                                    break;
                                case "119":
                                    drDetail.Opis = "UZN.KWOTĄ OTRZ. PRZEL. ZAGRANICZNY";
                                    break;
                                case "152":
                                    drDetail.Opis = "PRZELEW WYCHODZĄCY";
                                    break;
                                case "173":
                                    drDetail.Opis = "PRZELEW WEWNĘTRZNY WYCHODZĄCY";
                                    break;
                                case "207":
                                    drDetail.Opis = "POLEC. ZAPŁATY OBCIĄŻENIE ZEW";
                                    break;
                                case "861":
                                    drDetail.Opis = "OPŁATA ZA REALIZ.PZ.ZEWN.-DŁUŻNIK";
                                    break;
                                case "U12":
                                    drDetail.Opis = "PRZELEW PRZYCHODZĄCY";
                                    break;
                                case "B66":
                                    drDetail.Opis = "GWARANCJA - PROW OKRES UDZIELENIE";
                                    break;
                                default:
                                    drDetail.Opis = string.Empty;
                                    break;
                            }

                            // Padding to 350 characters adds trailing spaces; the "INFRA::" form
                            // is tested first, because text containing it also contains "INFRA:".
                            stmp = cala.PadRight(350);
                            if (stmp.Contains("INFRA::"))
                            {
                                // Splitting on "::" turns e.g. "INFRA::AB::12::KA::345" into
                                // tab[1] "AB", tab[2] "12", tab[3] "KA" and tab[4] "345" followed
                                // by the padding spaces; fewer than five parts leaves the fields
                                // unset.
                                string[] tab = stmp.Substring(stmp.IndexOf("INFRA::")).Replace("::", "|").Split('|');
                                if (tab.Length >= 5)
                                {
                                    drDetail.PrzelewSystem = tab[1];
                                    drDetail.PrzelewNumer = tab[2];
                                    drDetail.GrAnal_SySlow = tab[3];
                                    drDetail.Analityka_SyKth = tab[4];
                                }
                            }
                            else
                            if (stmp.Contains("INFRA:"))
                            {
                                // The single-colon form splits on every colon; tab[2] gives "K"
                                // plus its first character for GrAnal_SySlow, and the rest,
                                // trimmed and zero-padded to seven, for Analityka_SyKth, e.g.
                                // "INFRA:x:D45:" gives "KD" and "0000045".
                                string[] tab = stmp.Substring(stmp.IndexOf("INFRA:")).Replace(":", "|").Split('|');
                                if (tab.Length >= 3)
                                {
                                    drDetail.GrAnal_SySlow = "K" + tab[2][0];
                                    drDetail.Analityka_SyKth = tab[2].Substring(1).TrimEnd(':').Trim().PadLeft(7, '0');
                                }
                            }
                            stmp = cala.PadRight(350);
                        }

                    }
                    catch (Exception ex2)
                    {
                        MessageBox.Show(ex2.Message, "Wystąpił błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }


                    try
                    {
                        // The operation type is "R" only for the exact mark "D"; every other mark,
                        // including "RD", gives "P".
                        string sRodzOp = "P";
                        if (drDetail.Strona == "D")
                            sRodzOp = "R";

                        // A DTSchematy row is added once per year, account, type and operation
                        // code, with the Opis of the first operation that has that key; sRodzOp
                        // fills two columns.
                        if (dsWy.DTSchematy.FindByRokKontoKluczRodzOperKodOperKlucz
                            (drDetail.Rok, drDetail.KontoKlucz, sRodzOp, drDetail.KodOperKlucz) == null)
                        {
                            dsWy.DTSchematy.AddDTSchematyRow(drDetail.Rok, drDetail.KontoKlucz, sRodzOp, sRodzOp,
                                drDetail.KodOperKlucz, drDetail.Opis);
                        }
                    }
                    catch (Exception ex3)
                    {
                        MessageBox.Show(ex3.Message, "Wystąpił błąd (2)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // Added even when the :86: or schema steps above failed.
                    dsWy.DTDetail.AddDTDetailRow(drDetail);
                }
            }
            try
            {
                foreach (DSWyciagiMT940.DTWyciagiRow dr in dsWy.DTWyciagi)
                {
                    // One header row per statement row, carrying its source file, year, account,
                    // bank number and currency.
                    DSWyciagiMT940.DTNaglowekRow drNaglowek = dsWy.DTNaglowek.NewDTNaglowekRow();
                    drNaglowek.CustImportPlik = dr.CustImportPlik;
                    drNaglowek.Rok = "20" + (dr.Data + "  ").Substring(0, 2);
                    drNaglowek.KontoKlucz = dr.Konto;
                    drNaglowek.NrWb = dr.NrWyciaguBank;
                    drNaglowek.Waluta = dr.Waluta;
                    // The statement date YYMMDD becomes "20YY-MM-DD"; if it does not parse
                    // exactly, DataWB is left unset.
                    stmp = "20" + dr.Data + "00000000";
                    stmp = stmp.Substring(0, 4) + "-" + stmp.Substring(4, 2) + "-" + stmp.Substring(6, 2);
                    DateTime dataOut = DateTime.Today;
                    if (DateTime.TryParseExact(stmp, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dataOut))
                    {
                        drNaglowek.DataWB = dataOut.ToShortDateString();
                    }
                    // The opening mark is the last character of BO; C fills SaldoOC and D fills
                    // SaldoOD with the opening amount, and any other value fills neither.
                    switch (dr.BO.Substring(dr.BO.Length - 1))
                    {
                        case "C": drNaglowek.SaldoOC = dr.Kwota; break;
                        case "D": drNaglowek.SaldoOD = dr.Kwota; break;
                    }

                    // The closing balance goes to SaldoZC or SaldoZD by the :62F: mark; when no
                    // :62F: was seen, neither is filled.
                    switch (dr.BZ)
                    {
                        case "C": drNaglowek.SaldoZC = dr.KwotaZ; break;
                        case "D": drNaglowek.SaldoZD = dr.KwotaZ; break;
                    }
                    try
                    {
                        // A failed header insert is logged and shown, and the loop moves on to the
                        // next statement.
                        dsWy.DTNaglowek.AddDTNaglowekRow(drNaglowek);
                    }
                    catch (Exception ex5)
                    {
                        BledyZ = "Zapisywanie nagłówka ";
                        lstBledy.Add(BledyZ + " " + ex5.Message);
                        MessageBox.Show(ex5.Message, "Wystąpił błąd(3)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch
            {
                throw;
            }
            // The filled dataset, the errors collected so far and dsW go to
            // ZapiszDSWyciagiMT940DoDSet, whose result is returned.
            return ZapiszDSWyciagiMT940DoDSet(dsWy, lstBledy, dsW);
        }
    }
}
