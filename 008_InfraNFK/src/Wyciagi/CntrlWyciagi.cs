/*
 * Imports MT940 bank statement files into the statement-disposition dataset in four passes. First,
 * each file's lines between a ":20:MT940" start and an ":OS:" or ":20:MT942" end are collected,
 * and a file's lines are dropped once a ":60F:" date falls outside the okres range. Second, the
 * collected lines are walked to fill DSWyciagiMT940 header rows, operation numbers, ":61:" rows
 * and ":86:" rows, each pair sharing one operation number. Third, each ":61:" row becomes a
 * DTDetail row, with its ":86:" tags read through DajWartoscZnacznikaPKO and new DTSchematy keys
 * added. Fourth, each header becomes a DTNaglowek row, and ZapiszDSWyciagiMT940DoDSet receives the
 * result.
 */
using Infra.Standardy;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infra.Formy;
using System.IO;
using C1.Win.C1FlexGrid;
using C1.Win.C1Report;
using System.Linq;
using Infra.NFK.Rozrachunki;
using System.Text;

namespace Infra.NFK.Wyciagi
{
    /// <summary>
    /// Klasa <b><u>CntrlWyciagi</u></b> jest zbiorem opreacji na wyciągach, operacje te zostały wyniesione
    /// z formy <b><i>wyciągi</i></b> w celu zwiększenia zrozumiałości i czytelności kodu strony głównej. odpowiada
    /// ona za wszystkie metody odwołające się do bazy.
    /// </summary>
    public partial class CntrlWyciagi
    {
        #region Wewnętrzne DataTable konwerterów wyciągów z formatu (tekstowego) na strukturę logiczną

        /// <summary>
        /// Operacja importu wyciągów bankowych ING w formacie MT940
        /// </summary>
        /// <param name="lstPliki">Lista plików do importu</param>
        /// <param name="lstBledy">Lista komunikatów o błędach</param>
        /// <param name="dsW">DataSet dysponowania wyciągów</param>
        /// <param name="reporter">Raportowanie postępu pracy</param>
        private bool ImportZPliku_ING_MT940(List<string> lstPliki, List<string> lstBledy, DSDysponowanieWyciagow dsW, Standardy.IRaportPostepu reporter)
        {
            // Collected statement lines, each paired with the path of the file it came from. Files
            // contribute in list order, and the path is passed on to the header row of the
            // statement.
            List<Tuple<string, string>> lista_tresci_wyciagu = new List<Tuple<string, string>>();

            // Working dataset: DTWyciagi, DTOperacjeWykaz, DTOperacje61 and DTOperacje86 are
            // filled by the parsing loop, and DTDetail, DTSchematy and DTNaglowek by the
            // conversion regions below.
            DSWyciagiMT940 dsWyciagiMT940 = new DSWyciagiMT940();
            // tG holds the stage name or the line being parsed, so the outer catch can prefix the
            // error message with where it failed.
            string tG = "";

            try
            {
                // Paths that do not exist are skipped without an entry in lstBledy.
                foreach (var fqnPlik in lstPliki)
                {
                    if (System.IO.File.Exists(fqnPlik))
                    {

                        System.IO.FileStream fs = new System.IO.FileStream(fqnPlik, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                        // The file text is decoded with code page 852.
                        var Win1252 = Encoding.GetEncoding(852);
                        System.IO.StreamReader sr;

                        sr = new System.IO.StreamReader(fs, Win1252);
                        // pracuj is reset for every file, so a section only counts once its
                        // ":20:MT940" start line is seen in that same file.
                        bool pracuj = false;
                        tG = "Wczytywanie pliku";

                        string tLinia;
                        // n counts the lines this file has added so far, which is exactly how many
                        // lines RemoveRange takes back when the file turns out to be from another
                        // period.
                        int n = 0;
                        while ((tLinia = sr.ReadLine()) != null)
                        {
                            // The start line itself is kept, since pracuj is already true when it
                            // reaches the add below. An end line (":OS:" or ":20:MT942") switches
                            // pracuj off before the add, so it and everything after it up to the
                            // next start are dropped.
                            if (tLinia.StartsWith(":20:MT940"))
                            {
                                pracuj = true;
                            }
                            if (tLinia.StartsWith(":OS:") || tLinia.StartsWith(":20:MT942"))
                            {
                                pracuj = false;
                            }

                            if (pracuj)
                            {
                                if (tLinia.StartsWith(":60F:")) //sprawdzenie czy data wyciagu mieści się w okresie, który użytkownik próbuje zaimportować
                                {
                                    // PadRight(12) keeps Substring from throwing on a short line.
                                    // For ":60F:C150831PLN3012088,18" the six characters from
                                    // index 6 are "150831", read as yy MM dd, giving 2015-08-31.
                                    string _tDataWyciagu = tLinia.PadRight(12).Substring(6, 6);
                                    try
                                    {
                                        DateTime _tDataWyciaguDt = new DateTime(2000 + Convert.ToInt32(_tDataWyciagu.Substring(0, 2)), Convert.ToInt32(_tDataWyciagu.Substring(2, 2)), Convert.ToInt32(_tDataWyciagu.Substring(4, 2)));

                                        // On an out-of-range date, every line this file added,
                                        // from all its statements so far, is removed, an error
                                        // naming the date and file is recorded, and reading of the
                                        // file stops; the ":60F:" line itself has not been added
                                        // yet. A date that does not parse is swallowed by the
                                        // empty catch and the line is kept.
                                        if (_tDataWyciaguDt < okres.dataOd || _tDataWyciaguDt > okres.dataDo)
                                        {
                                            lista_tresci_wyciagu.RemoveRange(lista_tresci_wyciagu.Count - n, n);
                                            lstBledy.Add(String.Format("Wyciąg z innego okresu obrachunkowego - data wyciągu: {0} w pliku {1}", _tDataWyciaguDt.ToShortDateString(), fqnPlik));
                                            break;
                                        }
                                    } catch { }

                                }

                                // Empty lines are neither stored nor counted in n.
                                if (tLinia.Length > 0)
                                {
                                    lista_tresci_wyciagu.Add(new Tuple<string,string>(tLinia, fqnPlik));
                                    n++;
                                }
                            }
                        }
                        // Reader and stream are closed after the file is read, including after an
                        // out-of-period break.
                        sr.Close();
                        fs.Close();
                    }
                }



                // These values carry over from one statement to the next. A new header row is
                // created before its own ":62F:" is reached, so it first receives the previous
                // statement's closing side and amount, which the ":62F:" branch below then
                // overwrites.
                int nrWyciagu = 0;
                // tTmp and tNrWyciaguBank remember the statement number and account of the current
                // header row. tTmp starts as "_" so the first statement always differs and gets a
                // row.
                string tTmp = "_";
                string slNrWB = "";
                string tData = "";

                string tStrona = "";
                string tKwota = "";
                string tStronaZ = "";
                string tKwotaZ = "";
                string tConCur = "";
                string tConCurBase = "";
                string tNrWyciaguBank = "";
                string tPlik = "";
                string tStrWB = "";
                // operNr is the operation number of the last ":61:" line, so a following ":86:"
                // line is accepted only for that same operation.
                int operNr = 0;

                // nrOperacjiWyciagu runs across all statements and files, giving each operation
                // one key that its ":61:" and ":86:" rows share.
                int nrOperacjiWyciagu = 0;
                // mtBegin stays false until the first ":20:" line; lines before it are ignored.
                bool mtBegin = false;
                DSWyciagiMT940.DTWyciagiRow drWB = null;

                for (int i = 0; i < lista_tresci_wyciagu.Count; i++)
                {
                    tG = lista_tresci_wyciagu[i].Item1;
                    tPlik = lista_tresci_wyciagu[i].Item2;
                    tStrWB = tG;
                    if (tG.StartsWith(":20:")) //początek nowego wyciągu
                    {
                        for (int j = i; j < lista_tresci_wyciagu.Count; j++)
                        {
                            tG = lista_tresci_wyciagu[j].Item1;
                            i = j; //unikalna sekwencja wyciągu wskazywana jest przez ":20:"
                            if (tG.StartsWith(":20:"))
                                break;
                        }
                    }
                    // Lines starting with the control character U+0001 followed by "{" are skipped
                    // without further parsing.
                    if (tG.StartsWith("\u0001{"))
                    {
                        continue;
                    }

                    if (mtBegin || tG.StartsWith(":20:"))
                    {

                        if (tG.StartsWith(":20:"))
                        {
                            mtBegin = true;
                            // Every ":20:" line gets a new nrWyciagu; the header check further
                            // down rolls it back when the statement number and account did not
                            // change.
                            nrWyciagu++;
                        }

                        // For a ":62F:" line seen here, the side is the character at index 5 and
                        // the amount starts at index 15, after side, six-digit date and
                        // three-letter currency. An amount without a comma gets ",00", so "100"
                        // becomes "100,00".
                        if (tG.StartsWith(":62F:"))
                        {
                            tStronaZ = tG.Substring(5, 1);
                            tKwotaZ = tG.Substring(15);
                            if (!tKwotaZ.Contains(","))
                            {
                                tKwotaZ += ",00";
                            }

                        }
                        // Consumes consecutive tag lines, dispatching on the two digits after the
                        // colon, until a tag outside 20, 25, 28, 60 and 62 (such as 61 or 86) or
                        // the end of the list; i then points at that stopping line and tStrWB
                        // holds it. A tag whose two characters are not digits makes
                        // Convert.ToInt32 throw, which ends the whole parsing pass in the outer
                        // catch.
                        while (tG.StartsWith(":"))
                        {
                            bool stop = false;
                            switch (System.Convert.ToInt32(System.Convert.ToString(tG.Substring(1, 2))))
                            {
                                case 25: // :25:<numer rachunku>
                                    // With a slash, the account starts three characters after it,
                                    // so ":25:/PL0123" gives "0123"; without one, everything from
                                    // index 7 is taken.
                                    tConCur = tG.Substring(7); //zwracana jest cała zawartość pola 25
                                    if (tG.Contains("/"))
                                    {
                                        tConCur = tG.Substring(tG.IndexOf("/") + 3);
                                    }
                                    break;
                                case 28: // :28:10/2
                                    // The number is the text after the tag up to the first '/', or
                                    // to the end when there is none, since the appended "/"
                                    // guarantees a match. ":28:10/2" gives "10", and ":28C:10/2"
                                    // gives ":10", which TrimStart turns into "10".
                                    slNrWB = tG.Substring(4, (tG + "/").IndexOf('/') - 4);
                                    slNrWB = slNrWB.TrimStart(new char[] { ':' });
                                    break;
                                case 60: // :60F:C150831PLN3012088,18
                                    // Any tag starting with "60" lands here and is read by fixed
                                    // positions: ":60F:C150831PLN3012088,18" gives side "C", date
                                    // "150831", currency "PLN" and amount "3012088,18". Leading
                                    // zeros are trimmed from the amount.
                                    tStrona = tG.Substring(5, 1);
                                    tData = tG.PadRight(12).Substring(6, 6);
                                    tConCurBase = tG.Substring(12, 3);
                                    tKwota = tG.Substring(15);
                                    if (!tKwota.Contains(","))
                                    {
                                        tKwota += ",00";
                                    }
                                    tKwota = tKwota.TrimStart(new char[] { '0' });
                                    break;
                                case 62: // :62F:C150831PLN3012088,18
                                    // Only the final closing balance is taken; other tags numbered
                                    // 62 pass through without changing the closing values.
                                    if (!tG.StartsWith(":62F:"))
                                        break;
                                    tStronaZ = tG.Substring(5, 1);
                                    tKwotaZ = tG.Substring(15);
                                    if (!tKwotaZ.Contains(","))
                                    {
                                        tKwotaZ += ",00";
                                    }
                                    break;
                                case 20:
                                    break;
                                default:
                                    // Any other tag ends the header loop so the operation code
                                    // below can handle the line.
                                    stop = true;
                                    break;
                            }
                            if (stop)
                                break;
                            // Stops at the last line rather than reading past the end of the list.
                            if (i >= lista_tresci_wyciagu.Count - 1)
                                break;

                            tG = lista_tresci_wyciagu[++i].Item1;


                            tStrWB = tG;
                        }

                        // A header row is created only when the statement number or account
                        // changes. FindByNrWyciagu keeps one row per nrWyciagu. Repeated headers for
                        // the same statement (a further page) reuse the current row.
                        if (slNrWB != tTmp || tNrWyciaguBank != tConCur)
                        {
                            tTmp = slNrWB;
                            tNrWyciaguBank = tConCur;
                            // Looking the row up before adding avoids adding a second row with the
                            // same nrWyciagu key.
                            drWB = dsWyciagiMT940.DTWyciagi.FindByNrWyciagu(nrWyciagu);

                            if (drWB == null)
                            {
                                dsWyciagiMT940.DTWyciagi.AddDTWyciagiRow(tData, nrWyciagu, tConCurBase, slNrWB, tStrona, tKwota,
                                                                            tConCur, tStronaZ, tKwotaZ, tPlik);
                                drWB = dsWyciagiMT940.DTWyciagi.FindByNrWyciagu(nrWyciagu);
                            }
                        }
                        else if (drWB != null)
                        {
                            // With the same statement number and account as the current row,
                            // nrWyciagu is set back to that row's number. Operations of a further
                            // page then attach to the existing header, and the next ":20:"
                            // continues counting from there.
                            nrWyciagu = drWB.NrWyciagu;
                        }

                        DSWyciagiMT940.DTOperacjeWykazRow drWbDetails = null;
                        // Each ":61:" or ":86:" line reaching this point gets a new operation
                        // number and a DTOperacjeWykaz row. A ":86:" that follows a ":61:" is
                        // consumed inside the ":61:" branch in the same pass and so shares its
                        // number instead.
                        if (tStrWB.StartsWith(":61:") || tStrWB.StartsWith(":86:"))
                        {
                            drWbDetails = dsWyciagiMT940.DTOperacjeWykaz.NewDTOperacjeWykazRow();
                            drWbDetails.NrOperacji = ++nrOperacjiWyciagu;
                            drWbDetails.NrWyciagu = nrWyciagu;
                            dsWyciagiMT940.DTOperacjeWykaz.AddDTOperacjeWykazRow(drWbDetails);
                        }

                        if (tStrWB.StartsWith(":61:"))
                        {
                            operNr = nrOperacjiWyciagu;
                            string zawKwO = "";
                            string rezerwowe = "";
                            string klucz = "";
                            // The ":61:" prefix is cut off; the rest keeps value date, entry date,
                            // side, amount, type code and references for the conversion pass.
                            zawKwO = tStrWB.Remove(0, 4);

                            // Following lines without a leading colon are continuation lines: the
                            // first goes to rezerwowe, the second to klucz, and any further ones
                            // are read past but not stored.
                            tStrWB = lista_tresci_wyciagu[++i].Item1;
                            int it = 2;
                            while (!tStrWB.StartsWith(":"))
                            {
                                switch (it++)
                                {
                                    case 2:
                                        rezerwowe = tStrWB;
                                        break;
                                    case 3:
                                        klucz = tStrWB;
                                        break;
                                    default:
                                        break;
                                }
                                tStrWB = lista_tresci_wyciagu[++i].Item1;
                            }
                            dsWyciagiMT940.DTOperacje61.AddDTOperacje61Row(nrWyciagu, zawKwO, rezerwowe, klucz, nrOperacjiWyciagu, slNrWB);
                            // Only when another ":61:" follows is i stepped back so the outer loop
                            // revisits it; a ":86:" or ":62F:" is handled by the blocks below in
                            // this same pass.
                            if (tStrWB.StartsWith(":61"))
                                i--;
                        }

                        // A ":86:" is taken only right after the ":61:" of the same operation. A
                        // stray ":86:" has just received a fresh number above, so operNr differs
                        // and its text is not stored.
                        if (tStrWB.StartsWith(":86:") && (operNr == nrOperacjiWyciagu))
                        {
                            string kontynuacja = "";
                            string lineL = "";
                            string lineN = "";
                            string lineO = "";
                            string typOper = "";

                            // The whole first ":86:" line minus the tag is kept as kontynuacja.
                            // typOper is the text before the first "~00", taken from this line or
                            // otherwise from the next one.
                            kontynuacja = tStrWB.Remove(0, 4);
                            if (kontynuacja.Contains("~00"))
                            {
                                typOper = kontynuacja.Substring(0, kontynuacja.IndexOf("~00"));
                            }

                            tStrWB = lista_tresci_wyciagu[++i].Item1;

                            if (typOper == "" && tStrWB.Contains("~00"))
                            {
                                typOper = tStrWB.Substring(0, tStrWB.IndexOf("~00"));
                            }
                            typOper = typOper.Replace(":86:", "");
                            int it = 2;

                            // Reads continuation lines and further ":86" lines, removing ":86:"
                            // plus the type prefix from each. The first three become lineL, lineN
                            // and lineO, and any later ones are appended to lineO, so lines A, B,
                            // C, D give lineL "A", lineN "B", lineO "CD".
                            while ((!tStrWB.StartsWith(":")) || (tStrWB.StartsWith(":86")))
                            {
                                tStrWB = tStrWB.Replace(":86:" + typOper, "");
                                switch (it++)
                                {
                                    case 2:
                                        lineL = tStrWB;
                                        break;
                                    case 3:
                                        lineN = tStrWB;
                                        break;
                                    case 4:
                                        lineO = tStrWB;
                                        break;
                                    default:
                                        lineO += tStrWB;
                                        break;
                                }
                                if (i >= lista_tresci_wyciagu.Count - 1)
                                    break;
                                tStrWB = lista_tresci_wyciagu[++i].Item1;
                            }
                            dsWyciagiMT940.DTOperacje86.AddDTOperacje86Row(kontynuacja, lineL, lineN, lineO, nrOperacjiWyciagu);
                            // A tag line that ended the loop is stepped back to so the outer loop
                            // parses it too; if it is ":62F:", it is also applied to the header
                            // just below.
                            if (tStrWB.StartsWith(":"))
                                i--;
                        }
                        // The statement's closing balance overwrites the values the header row
                        // received at creation, since that row is normally created before its own
                        // ":62F:" line is read.
                        if (tStrWB.StartsWith(":62F:"))
                        {
                            tStronaZ = tStrWB.Substring(5, 1);
                            tKwotaZ = tStrWB.Substring(15);
                            if (!tKwotaZ.Contains(","))
                            {
                                tKwotaZ += ",00";
                            }
                            if (drWB != null)
                            {
                                drWB["KwotaZ"] = tKwotaZ;
                                drWB["BZ"] = tStronaZ;
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any exception stops the parsing pass: the message, prefixed by tG, goes to
                // lstBledy and a message box, and conversion still runs on the rows added so far.
                lstBledy.Add(tG + " " + err.Message);
                MessageBox.Show(err.Message, "Wystąpił błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            #region konwersja DTOperacje61, DTOperacje86 ==> DTDetails wyciągu bankowego

            string tS = "";
            string e1 = "";
            int rekWb1 = 0;
            string nrWB = "";
            string konto = "";

            // Progress is reported once per ":61:" row.
            reporter.RaportPoczatekPracy(dsWyciagiMT940.DTOperacje61.Count);
            foreach (var lineWB in dsWyciagiMT940.DTOperacje61)
            {
                reporter.RaportPostep(1);
                // The header is found by statement number and the ":86:" details by operation
                // number, both numbers given to the rows by the parsing pass.
                var drNagl = dsWyciagiMT940.DTWyciagi.FindByNrWyciagu(lineWB.NrWyciagu);
                var drDetail = dsWyciagiMT940.DTDetail.NewDTDetailRow();

                var lineOper = dsWyciagiMT940.DTOperacje86.FindByNrOperacji(lineWB.NrOperacji);

                tS = lineWB.Linia1; //:61:1505030503DN75,69NTRF//2518052730

                e1 = lineWB.Linia2; //<-- zawiera dodatkowe dane o transakcji - obecnie nie używane (pkt. 82)

                // The year is "20" plus the first two digits of the header date, so "150831" gives
                // "2015"; the two spaces keep Substring from failing on a short date.
                drDetail.Rok = "20" + (drNagl.Data + "  ").Substring(0, 2);
                drDetail.KontoKlucz = drNagl.Konto;
                drDetail.NrWb = drNagl.NrWyciaguBank;
                // LpWb numbers operations within one bank statement and restarts at 1 whenever the
                // statement number or account changes between consecutive rows, e.g. 1, 2, 3, then
                // 1 for the next statement.
                if ((nrWB != drNagl.NrWyciaguBank) || (konto != drNagl.Konto))
                {
                    nrWB = drNagl.NrWyciaguBank;
                    konto = drNagl.Konto;
                    rekWb1 = 0;
                }
                drDetail.LpWb = (++rekWb1).ToString();

                // The first six characters are the value date in yyMMdd, so "150503" becomes
                // "2015-05-03". If it does not parse, DataWaluty is left unset.
                e1 = "20" + tS.Substring(0, 6) + "00000000";
                e1 = e1.Substring(0, 4) + "-" + e1.Substring(4, 2) + "-" + e1.Substring(6, 2);
                DateTime ddT = DateTime.Today;
                if (DateTime.TryParseExact(e1, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out ddT))
                {
                    drDetail.DataWaluty = ddT.ToShortDateString();

                }

                // The side is the character at index 10, or two characters when it starts with
                // "R". For "1505030503DN75,69NTRF//2518052730" that is "D"; a reversal would give
                // "RC" or "RD".
                e1 = tS.Substring(10, 2);
                if (!e1.StartsWith("R"))
                {
                    e1 = e1.Substring(0, 1);
                }
                drDetail.Strona = e1;

                // The amount text starts just after the mark and any funds code letter, and is cut
                // at the first letter.
                int i1 = tS.IndexOf(e1) + e1.Length + 1;
                // For the same line, IndexOf("D") is 10, so i1 is 12 and the text from index 11 is
                // "N75,69NTRF//2518052730". The leading N is dropped and the text is cut at the
                // next letter, leaving "75,69". Leading zeros go, a bare ",5" becomes "0,50", and
                // a value with no comma gets ",00".
                e1 = tS.Substring(i1 - 1);
                if (e1.Length > 0 && Char.IsLetter(e1, 0))
                    e1 = e1.Substring(1);
                for (int i = 0; i < e1.Length; i++)
                {
                    if (Char.IsLetter(e1, i)) { e1 = e1.Substring(0, i); break; }
                }
                e1 = e1.Trim();
                e1 = e1.TrimStart(new char[] { '0' });
                if (e1.StartsWith(","))
                    e1 = "0" + e1;
                if (e1.IndexOf(',') <= 0)
                {
                    e1 = e1.Trim() + ",00";
                } else
                    if (e1.IndexOf(',') == e1.Length - 2)
                    {
                        e1 = e1 + "0";
                    }

                // The amount goes into KwotaPLN when the header currency is PLN in any letter
                // case, otherwise into KwotaWal.
                if (drNagl.Waluta.ToUpper() == "PLN")
                {
                    drDetail.KwotaPLN = e1;
                }
                else
                {
                    drDetail.KwotaWal = e1;
                }

                // Skipping seven characters and then the comma plus two decimals lands on the type
                // code: for the same line, "NTRF//2518052730".
                e1 = tS.Substring(7);
                e1 = e1.Substring(e1.IndexOf(',') + 3);

                // Only this branch adds the row, so an operation whose remaining text starts with
                // "S940" produces no DTDetail row or DTSchematy entry.
                if (!e1.StartsWith("S940"))
                {
                    // The first four characters are the transaction code. The rest, cut before any
                    // '/' or "KURS", is RefBanku, which is empty for "NTRF//2518052730".
                    drDetail.KodTranSWIFT = e1.Substring(0, 4);
                    if (e1.Length > 4)
                    {
                        drDetail.RefBanku = e1.Substring(4);
                    }
                    if (drDetail.RefBanku.Contains("/"))
                    {
                        drDetail.RefBanku = drDetail.RefBanku.Substring(0, drDetail.RefBanku.IndexOf('/'));
                    }
                    if (drDetail.RefBanku.Contains("KURS"))
                    {
                        drDetail.RefBanku = drDetail.RefBanku.Substring(0, drDetail.RefBanku.IndexOf("KURS"));
                    }

                    // The text two characters after the first '/' is RefKlienta, "2518052730" in
                    // the example; with no '/' it becomes "NONREF". A 15-character reference also
                    // sets GrAnal_SySlow to "KA" and Analityka_SyKth to its characters from index
                    // 8.
                    if (e1.IndexOf('/') > 0)
                    {
                        drDetail.RefKlienta = e1.Substring(e1.IndexOf('/') + 2);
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

                    // C (including "RC") maps to "O" and D (including "RD") to "D"; any other side
                    // leaves it empty.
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


                    try
                    {
                        if (lineOper != null)
                        {
                            // The four stored ":86:" texts are joined into allData so tag values
                            // can be looked up across line breaks.
                            string L = lineOper.Linia1;
                            string N = lineOper.Linia2;
                            string O = lineOper.Linia3;
                            string Q = lineOper.Linia4;
                            string allData = L + N + O + Q;
                            string typOper = "";

                            // The operation type is the value of tag "34". Without it, the first
                            // stored line up to "~00" is used, and that prefix is then removed
                            // together with ":86:" from the joined text.
                            typOper = DajWartoscZnacznikaPKO(allData, "34").Trim();
                            if (typOper == "")
                            {
                                typOper = L;
                                if (L.Contains("~00"))
                                {
                                    typOper = L.Substring(0, L.IndexOf("~00"));
                                }
                            }
                            allData = allData.Replace(":86:" + typOper, "");
                            drDetail.Tresc1 = DajWartoscZnacznikaPKO(allData, "20").Trim();
                            drDetail.Tresc2 = DajWartoscZnacznikaPKO(allData, "21").Trim() + DajWartoscZnacznikaPKO(allData, "22").Trim();
                            // KodOperKlucz starts as the operation type and may be replaced by the
                            // prefix checks below. The check on the counterparty name runs last,
                            // so it wins over the others.
                            drDetail.KodOperKlucz = typOper;


                            drDetail.Opis = DajWartoscZnacznikaPKO(allData, "00").Trim();

                            if (drDetail.Opis.StartsWith("BZUS"))
                            {
                                drDetail.KodOperKlucz = "ZUS";
                            }
                            if (drDetail.Opis.StartsWith("BICC"))
                            {
                                drDetail.KodOperKlucz = "ICC";
                            }
                            if (drDetail.Tresc1.StartsWith("Wpłatomat - wpłata własna"))
                            {
                                drDetail.KodOperKlucz = "WPŁ";
                            }

                            drDetail.Szczeg1 = drDetail.Tresc1.Trim() + " " + drDetail.Tresc2.Trim();
                            drDetail.Szczeg2 = DajWartoscZnacznikaPKO(allData, "22").Trim() + " " + DajWartoscZnacznikaPKO(allData, "23").Trim();
                            drDetail.Szczeg3 = DajWartoscZnacznikaPKO(allData, "24").Trim() + " " + DajWartoscZnacznikaPKO(allData, "25").Trim();
                            drDetail.Szczeg4 = DajWartoscZnacznikaPKO(allData, "26").Trim() + " " + DajWartoscZnacznikaPKO(allData, "27").Trim();
                            // The counterparty account comes from tag "60", or failing that from
                            // tag "38" with every "PL" removed.
                            e1 = DajWartoscZnacznikaPKO(allData, "60");
                            if (e1 == "")
                            {
                                e1 = DajWartoscZnacznikaPKO(allData, "38").Replace("PL", "");
                            }
                            drDetail.RachunekKth = e1;

                            drDetail.Bank = DajWartoscZnacznikaPKO(allData, "30");
                            drDetail.NazwaKth1 = "";
                            // Tags 32, 33 and 62 to 65 are joined with single spaces, and
                            // ImportKontrahentWyciagu splits the text into name, second name line,
                            // postal code, street and city.
                            e1 = DajWartoscZnacznikaPKO(allData, "32").Trim();
                            e1 = e1.Trim() + " ";
                            e1 = e1 + DajWartoscZnacznikaPKO(allData, "33").Trim() + " " + DajWartoscZnacznikaPKO(allData, "62").Trim() + " ";
                            e1 = e1 + DajWartoscZnacznikaPKO(allData, "63").Trim() + " " + DajWartoscZnacznikaPKO(allData, "64").Trim() + " ";
                            e1 = e1 + DajWartoscZnacznikaPKO(allData, "65").Trim();

                            ImportKontrahentWyciagu KontrInfo = new ImportKontrahentWyciagu(e1);
                            drDetail.NazwaKth1 = KontrInfo.NazwaKth1;
                            drDetail.NazwaKth2 = KontrInfo.NazwaKth2;
                            drDetail.KodPoczt = KontrInfo.KodPoczt;
                            drDetail.Ulica = KontrInfo.Ulica;
                            drDetail.Miasto = KontrInfo.Miasto;

                            if (drDetail.NazwaKth1.StartsWith("ING BANK ŚLĄSKI S.A."))
                            {
                                drDetail.KodOperKlucz = "ING";
                            }

                            // Tags 20 to 23 are scanned for an INFRA marker. "INFRA::" is tested
                            // first because every such text also contains "INFRA:".
                            e1 = DajWartoscZnacznikaPKO(allData, "20") + DajWartoscZnacznikaPKO(allData, "21") + DajWartoscZnacznikaPKO(allData, "22") + DajWartoscZnacznikaPKO(allData, "23");

                            //nowy format
                            if (e1.Contains("INFRA::"))
                            {
                                // In the new format, "|" is turned into spaces, "::" into "|", and
                                // the text is split. "INFRA::S::12::KA::0001234" gives parts S,
                                // 12, KA and 0001234, stored as system, transfer number, group
                                // and, through Left(7), analytic account.
                                string[] infraTab = e1.Substring(e1.IndexOf("INFRA::")).Replace("|", " ").Replace("::", "|").Split('|');
                                if (infraTab.Length >= 5)
                                {
                                    drDetail.PrzelewSystem = infraTab[1];
                                    drDetail.PrzelewNumer = infraTab[2];
                                    drDetail.GrAnal_SySlow = infraTab[3];
                                    drDetail.Analityka_SyKth = infraTab[4].Left(7);
                                }
                            }
                            //stary format
                            else if (e1.Contains("INFRA:"))
                            {
                                // In the old format, every ":" becomes a separator, so
                                // "INFRA:x:D42" gives parts INFRA, x and D42. The group becomes
                                // "KD", and the analytic account "42" padded to "0000042".
                                string[] infraTab = e1.Substring(e1.IndexOf("INFRA:")).Replace(":", "|").Split('|');
                                if (infraTab.Length >= 3)
                                {
                                    drDetail.GrAnal_SySlow = "K" + infraTab[2][0];
                                    drDetail.Analityka_SyKth = infraTab[2].Substring(1).TrimEnd(new char[] { ':' }).Trim().PadLeft(7, '0');
                                }
                            }

                            e1 = allData.PadRight(350);
                        }
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(err.Message, "Wystąpił błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    try
                    {
                        // The direction is "R" only when the side is exactly "D"; "C" and
                        // reversals such as "RD" give "P".
                        string Kierunek = "P";
                        if (drDetail.Strona == "D")
                            Kierunek = "R";
                        // DTSchematy holds one row per distinct year, account, direction and
                        // operation code. The first operation with that key supplies its Opis, and
                        // later ones are skipped.
                        if (dsWyciagiMT940.DTSchematy.FindByRokKontoKluczRodzOperKodOperKlucz(drDetail.Rok, drDetail.KontoKlucz, Kierunek, drDetail.KodOperKlucz) == null)
                        {
                            var newRowLsKH = dsWyciagiMT940.DTSchematy.AddDTSchematyRow(
                                drDetail.Rok, drDetail.KontoKlucz,
                                Kierunek,
                                Kierunek,
                                drDetail.KodOperKlucz,
                                drDetail.Opis);

                        }
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(err.Message, "Wystąpił błąd (2)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    dsWyciagiMT940.DTDetail.AddDTDetailRow(drDetail);
                }
            }
            #endregion

            #region DataTable wyciągu bankowego ===> DataSet "nasz" - tu: DTNaglowke wyciągów wszyskich banków

            try
            {
                // Each header row becomes one DTNaglowek row, with year and date derived from the
                // yyMMdd header date as in the details.
                foreach (var drWB in dsWyciagiMT940.DTWyciagi)
                {
                    var drN = dsWyciagiMT940.DTNaglowek.NewDTNaglowekRow();
                    drN.CustImportPlik = drWB.CustImportPlik;
                    drN.Rok = "20" + (drWB.Data + "  ").Substring(0, 2);
                    drN.KontoKlucz = drWB.Konto;
                    drN.NrWb = drWB.NrWyciaguBank;
                    drN.Waluta = drWB.Waluta;

                    e1 = "20" + drWB.Data + "00000000";
                    e1 = e1.Substring(0, 4) + "-" + e1.Substring(4, 2) + "-" + e1.Substring(6, 2);
                    DateTime ddT = DateTime.Today;
                    if (DateTime.TryParseExact(e1, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out ddT))
                    {
                        drN.DataWB = ddT.ToShortDateString();

                    }
                    // The opening balance goes to SaldoOC or SaldoOD by the last character of BO,
                    // and the closing balance to SaldoZC or SaldoZD by BZ; any other value leaves
                    // both sides empty.
                    switch (drWB.BO.Substring(drWB.BO.Length - 1))
                    {
                        case "C":
                            drN.SaldoOC = drWB.Kwota;
                            break;
                        case "D":
                            drN.SaldoOD = drWB.Kwota;
                            break;
                    }
                    switch (drWB.BZ)
                    {
                        case "C":
                            drN.SaldoZC = drWB.KwotaZ;
                            break;
                        case "D":
                            drN.SaldoZD = drWB.KwotaZ;
                            break;
                    }
                    try
                    {
                        // A failed add is logged to lstBledy and shown, and the loop goes on with
                        // the next header.
                        dsWyciagiMT940.DTNaglowek.AddDTNaglowekRow(drN);
                    }
                    catch (Exception err)
                    {
                        tG = "Zapisywanie nagłówka ";

                        lstBledy.Add(tG + " " + err.Message);
                        MessageBox.Show(err.Message, "Wystąpił błąd(3)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch
            { throw; }
            #endregion

            // The parsed dataset, the error list and the target dataset go to
            // ZapiszDSWyciagiMT940DoDSet, whose result is returned.
            return ZapiszDSWyciagiMT940DoDSet(dsWyciagiMT940, lstBledy, dsW);
            
        }

#endregion

    }

}
