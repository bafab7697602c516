/*
 * Gives an outside RS system entry points to add, refresh, check and delete XSlKth records and the
 * XSlKthExtId rows that tie an RS id to a record key. Each public method first builds an
 * Uprawnienia from the RS login or a test account. It then binds that database access and
 * permission onto the static data classes it uses, before any lookup. Records are keyed by the
 * pair sySlow and syKth, passed back to the caller as the text sySlow%syKth and accepted again in
 * that form as infra_ID. Outcomes are mostly reported as return codes rather than exceptions.
 */
using System;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;
using System.IO.Ports;
using Infra;
using System.Windows.Forms;
using Infra.XInfra.Integracje;
using Infra.Formy;
using Infra.Automaty;
using System.ComponentModel.Design;

namespace Infra.NFK.Integracje
{
    public class XInfraIntegration : IntegracjeBaseClass
    {
        /// <summary>
        /// Adds or links an XSlKth record for RS id rs_ID and returns its key as sySlow%syKth, or a
        /// code: -1 when sySlow (read here, never set by this method) is empty, -2 when no XNagObEw
        /// header exists for it, -3 when the numerator throws, -5 when the user rejects an existing
        /// record with the same key, and -4 when the database step or Dopisz_RS throws.
        /// </summary>
        public string DopiszKth(long rs_ID, string numer, string nazwa1, string nazwa2, string adres1, string adres2, string nip, string pesel, string rsLogin, string email)
        {

            // A null rsLogin causes no problem here because string concatenation treats null as
            // empty, so the value passed to Left(10) is then just "RSA".
            Uprawnienia u = DajUprawnienia(("RSA" + rsLogin).Left(10));
            // nip must be non-null from here on, because it is compared with "" and has Replace
            // called on it when the NIP fields are filled.
            if (nip == null || nip == "")
                nip = "";
            if (rsLogin == null || rsLogin == "")
                rsLogin = "";
            // Every data class used by the insert and by CntrlXSlKth is bound to the same database
            // access and permissions from u through static calls on the types, not on an instance.
            XSlKth.SetBaza(u.DajDostepBd());
            XSlKth.SetUprawnienia(u);
            XSlKthExtId.SetBaza(u.DajDostepBd());
            XSlKthExtId.SetUprawnienia(u);
            XNagObEw.SetBaza(u.DajDostepBd());
            XNagObEw.SetUprawnienia(u);
            XFormyPrawne.SetBaza(u.DajDostepBd());
            XFormyPrawne.SetUprawnienia(u);
            XSlKthKoresp.SetBaza(u.DajDostepBd());
            XSlKthKoresp.SetUprawnienia(u);
            XPanstwa.SetBaza(u.DajDostepBd());
            XPanstwa.SetUprawnienia(u);
            XSlMiast.SetBaza(u.DajDostepBd());
            XSlMiast.SetUprawnienia(u);
            XWykazWalut.SetBaza(u.DajDostepBd());
            XWykazWalut.SetUprawnienia(u);
            FilterCheckBox.SetBaza(u.DajDostepBd());
            FilterCheckBox.SetUprawnienia(u);
            UtilParams.SetBaza(u.DajDostepBd());
            UtilParams.SetUprawnienia(u);
            XSlWoj.SetBaza(u.DajDostepBd());
            XSlWoj.SetUprawnienia(u);
            XSlPow.SetBaza(u.DajDostepBd());
            XSlPow.SetUprawnienia(u);
            XSlGmin.SetBaza(u.DajDostepBd());
            XSlGmin.SetUprawnienia(u);
            XParGlob.SetBaza(u.DajDostepBd());
            XParGlob.SetUprawnienia(u);
            XOkresy.SetBaza(u.DajDostepBd());
            XOkresy.SetUprawnienia(u);
            XOkresyModuly.SetBaza(u.DajDostepBd());
            XKontaBankowe.SetBaza(u.DajDostepBd());
            XKontaBankowe.SetUprawnienia(u);
            XSlBank.SetBaza(u.DajDostepBd());
            XSlBank.SetUprawnienia(u);
            XTytulKonta.SetBaza(u.DajDostepBd());
            XTytulKonta.SetUprawnienia(u);
            XPKDPodmiot.SetBaza(u.DajDostepBd());
            XPKDPodmiot.SetUprawnienia(u);
            XPKDDzialy.SetBaza(u.DajDostepBd());
            XPKDDzialy.SetUprawnienia(u);
            XPKD.SetBaza(u.DajDostepBd());
            XPKD.SetUprawnienia(u);
            XSlKthInfo.SetBaza(u.DajDostepBd());
            XSlKthInfo.SetUprawnienia(u);
            XInfoInstal.SetBaza(u.DajDostepBd());
            XInfoInstal.SetUprawnienia(u);
            XMedia.SetBaza(u.DajDostepBd());
            XMedia.SetUprawnienia(u);
            XMediaInstal.SetBaza(u.DajDostepBd());
            XMediaInstal.SetUprawnienia(u);
            XMediaKategorie.SetBaza(u.DajDostepBd());
            XMediaKategorie.SetUprawnienia(u);
            XSlMedia.SetBaza(u.DajDostepBd());
            XSlMedia.SetUprawnienia(u);
            XNotatnik.SetBaza(u.DajDostepBd());
            XNotatnik.SetUprawnienia(u);
            XGrNotatek.SetBaza(u.DajDostepBd());
            XGrNotatek.SetUprawnienia(u);

            FKParGlob.SetBaza(u.DajDostepBd());
            FKParGlob.SetUprawnienia(u);

            XTPKOpis.SetBaza(u.DajDostepBd());
            XTPKOpis.SetUprawnienia(u);

            CntrlXOkresy.UstawOkresStartowy();

            if (sySlow == null || sySlow == "")
                return "-1";
            XNagObEw noe = XNagObEw.DajXNagObEw(sySlow);
            if (noe == null)
                return "-2";

            string symb = "";
            // A numer that already carries the prefix is cut down to its bare part: with sySlow
            // "ABC", the input "abc%123" passes the case-insensitive prefix test and loses three
            // characters, then the leading % is dropped, leaving "123".
            if (numer.ToUpper().StartsWith(sySlow.ToUpper()))
                numer = numer.Substring(sySlow.Length);
            if (numer.StartsWith("%"))
                numer = numer.Substring(1);
            // With nrAuto set, the symbol comes from the numerator and numer is ignored; otherwise
            // numer is left-padded with zeros to dlSymbUzyt, e.g. "123" with length 6 becomes
            // "000123", while a null length pads to 0 and a longer numer is kept unchanged.
            if (noe.nrAuto)
            {
                try
                {
                    symb = XSlKth.DajSymbolDlaSySlow("", sySlow, XSlKth.TrybAuto.Numerator, "");
                }
                catch { return "-3"; }
            }
            else
            {
                symb = numer.PadLeft(noe.dlSymbUzyt.GetValueOrDefault(), '0');
            }

            // Both name parts are joined with a space and split by SplitWordWise with 35. Pieces
            // one to six fill naKth1 to naKth6, and the first also serves as naSkrKth. Any missing
            // piece becomes empty, and pieces beyond the sixth are dropped.
            string[] nasz = (nazwa1 + " " + nazwa2).SplitWordWise(35);

            XSlKth ks = new XSlKth();
            ks.sySlow = sySlow;
            ks.syKth = symb;
            if (nasz.Length >= 1)
            {
                ks.naSkrKth = nasz[0];
                ks.naKth1 = nasz[0];
            }
            else
            {
                ks.naSkrKth = "";
                ks.naKth1 = "";
            }
            if (nasz.Length >= 2)
                ks.naKth2 = nasz[1];
            else
                ks.naKth2 = "";
            if (nasz.Length >= 3)
                ks.naKth3 = nasz[2];
            else
                ks.naKth3 = "";
            if (nasz.Length >= 4)
                ks.naKth4 = nasz[3];
            else
                ks.naKth4 = "";
            if (nasz.Length >= 5)
                ks.naKth5 = nasz[4];
            else
                ks.naKth5 = "";
            if (nasz.Length >= 6)
                ks.naKth6 = nasz[5];
            else
                ks.naKth6 = "";

            // No address, REGON or EU NIP comes in here, so those fields start empty and the place
            // ids use -1; adres1 and adres2 reach Dopisz_RS after the commit instead.
            ks.nIP = nip;
            ks.pesel = pesel;
            ks.typKth = 'O';
            ks.dataCzas = DateTime.Now;
            ks.dataOtw = DateTime.Now;
            ks.idMiejscowosc = -1;
            ks.idPocztaMiejsc = -1;
            ks.kodPoczt = "";
            // nIPKlucz holds the NIP with hyphens removed, e.g. "123-456-78-90" becomes
            // "1234567890".
            ks.nIPKlucz = nip.Replace("-", "");
            ks.nIPUE = "";
            ks.nrDomu = "";
            ks.nrLokalu = "";
            // oper and operOtw take the same RSA-prefixed login value used to build the
            // permissions.
            ks.oper = ("RSA" + rsLogin).Left(10);
            ks.operOtw = ("RSA" + rsLogin).Left(10);
            // A non-empty NIP marks the record as a VAT payer and takes the legal form from
            // DajOsobePrawna, otherwise from DajOsobeFizyczna; if either returns null, ?. yields
            // null, which is turned into empty below.
            ks.placiVAT = (nip != "") ? true : false;
            ks.regon = "";
            ks.syFormyPraw = (nip != "") ? XFormyPrawne.DajOsobePrawna()?.syFormyPraw : XFormyPrawne.DajOsobeFizyczna()?.syFormyPraw;
            ks.syKraj = "PL";
            ks.ulica = "";

            // Turns every remaining null string field into empty before the record is written;
            // pesel is the one caller value not already normalized above.
            if (ks.kodPoczt == null) ks.kodPoczt = "";
            if (ks.naKth1 == null) ks.naKth1 = "";
            if (ks.naKth2 == null) ks.naKth2 = "";
            if (ks.naKth3 == null) ks.naKth3 = "";
            if (ks.naKth4 == null) ks.naKth4 = "";
            if (ks.naKth5 == null) ks.naKth5 = "";
            if (ks.naKth6 == null) ks.naKth6 = "";
            if (ks.naSkrKth == null) ks.naSkrKth = "";
            if (ks.nIP == null) ks.nIP = "";
            if (ks.nIPKlucz == null) ks.nIPKlucz = "";
            if (ks.nIPUE == null) ks.nIPUE = "";
            if (ks.nrDomu == null) ks.nrDomu = "";
            if (ks.nrLokalu == null) ks.nrLokalu = "";
            if (ks.operOtw == null) ks.operOtw = ("RSA" + rsLogin).Left(10);
            if (ks.oper == null) ks.oper = ("RSA" + rsLogin).Left(10);
            if (ks.pesel == null) ks.pesel = "";
            if (ks.regon == null) ks.regon = "";
            if (ks.syFormyPraw == null) ks.syFormyPraw = "";
            if (ks.syKraj == null) ks.syKraj = "";
            if (ks.syKth == null || ks.syKth == "")
                MessageBox.Show("BLAD!!! BLAD!!! SyKth==null. Niedopuszczalny krytyczny błąd");
            if (ks.sySlow == null || ks.sySlow == "")
                MessageBox.Show("BLAD!!! BLAD!!! SySlow==null. Niedopuszczalny krytyczny błąd");
            if (ks.ulica == null) ks.ulica = "";

            try
            {
                bool czyDopisac = true;
                // The key check and the yes/no dialog run before this method opens its connection
                // and transaction, so no transaction is held while the user answers. On yes, the
                // stored record replaces ks and is only linked, not inserted again.
                if (XSlKth.CzyIstnieje(sySlow, symb))
                {
                    XSlKth ks2 = XSlKth.DajObiekt(sySlow, symb);

                    // The question names NIP and PESEL only when they are non-empty, e.g. NIP
                    // "123" with an empty PESEL adds just ", NIP: 123".
                    string okr = ks2.nIP.Length > 0 ? ", NIP: " + ks2.nIP : "";
                    okr += ks2.pesel.Length > 0 ? ", PESEL: " + ks2.pesel : "";

                    if (OknaDialogowe.TakNie("W bazie danych istnieje już kontrahent o podanym symbolu pod nazwą '" + ks2.naSkrKth + "'" + okr + ". Czy to ten sam kontrahent?") == DialogResult.No)
                        return "-5";
                    else
                    {
                        ks = ks2;
                        czyDopisac = false;
                    }
                }

                // The insert and the external-id write share one transaction, so both commit
                // together, and any exception rolls both back and returns -4.
                u.DajDostepBd().OtworzPolaczenie();
                u.DajDostepBd().OtworzTransakcje();

                if (czyDopisac)
                    ks.Dopisz();
                // The external-id row is looked up by the record key. A new row stores rs_ID as
                // text with three empty id strings, while an existing row has extId1 overwritten,
                // so the key ends up tied to the latest RS id.
                XSlKthExtId xe = XSlKthExtId.DajObiekt(ks.sySlow, ks.syKth);
                if (xe == null)
                {
                    xe = new XSlKthExtId(ks.sySlow, ks.syKth, rs_ID.ToString(), "", "", "", ks.oper, DateTime.Now);
                    xe.Dopisz();
                }
                else
                {
                    xe.extId1 = rs_ID.ToString();
                    xe.oper = ks.oper;
                    xe.dataCzas = ks.dataCzas;
                    xe.Modyfikuj();
                }

                u.DajDostepBd().ZamknijTransakcje(true);
                u.DajDostepBd().ZamknijPolaczenie();

            }
            catch(Exception ex)
            {
                u.DajDostepBd().ZamknijTransakcje(false);
                u.DajDostepBd().ZamknijPolaczenie();

                var inner = ex.InnerException;

                return "-4";
            }
            try
            {
                // Runs after the commit and outside the transaction, so if Dopisz_RS throws the
                // method returns -4 while the record and its external id stay saved.
                CntrlXSlKth ctSlKth = new CntrlXSlKth(u, CntrlXOkresy.DajOkresFirmy());
                ctSlKth.Dopisz_RS(ks, adres1, adres2);
            }
            catch(Exception)
            {
                return "-4";
            }
            

            // The returned key is the form that ModyfikujKth and UsunKth accept as infra_ID.
            return ks.sySlow + "%" + ks.syKth;
        }

        /// <summary>
        /// Finds the record tied to an RS id, or to infra_ID given as sySlow%syKth, and passes it
        /// to Modyfikuj_RS with empty address strings. It returns the key on success, -1 when
        /// neither lookup finds an external-id row, and -4 when Modyfikuj_RS throws. It binds the
        /// same classes as DopiszKth but opens no transaction of its own.
        /// </summary>
        public string ModyfikujKth(long rs_ID, string infra_ID, string rsLogin)
        {
            Uprawnienia u = DajUprawnienia(("RSA" + rsLogin).Left(10));
            XSlKth.SetBaza(u.DajDostepBd());
            XSlKth.SetUprawnienia(u);
            XSlKthExtId.SetBaza(u.DajDostepBd());
            XSlKthExtId.SetUprawnienia(u);
            XNagObEw.SetBaza(u.DajDostepBd());
            XNagObEw.SetUprawnienia(u);
            XFormyPrawne.SetBaza(u.DajDostepBd());
            XFormyPrawne.SetUprawnienia(u);
            XSlKthKoresp.SetBaza(u.DajDostepBd());
            XSlKthKoresp.SetUprawnienia(u);
            XPanstwa.SetBaza(u.DajDostepBd());
            XPanstwa.SetUprawnienia(u);
            XSlMiast.SetBaza(u.DajDostepBd());
            XSlMiast.SetUprawnienia(u);
            XWykazWalut.SetBaza(u.DajDostepBd());
            XWykazWalut.SetUprawnienia(u);
            FilterCheckBox.SetBaza(u.DajDostepBd());
            FilterCheckBox.SetUprawnienia(u);
            UtilParams.SetBaza(u.DajDostepBd());
            UtilParams.SetUprawnienia(u);
            XSlWoj.SetBaza(u.DajDostepBd());
            XSlWoj.SetUprawnienia(u);
            XSlPow.SetBaza(u.DajDostepBd());
            XSlPow.SetUprawnienia(u);
            XSlGmin.SetBaza(u.DajDostepBd());
            XSlGmin.SetUprawnienia(u);
            XParGlob.SetBaza(u.DajDostepBd());
            XParGlob.SetUprawnienia(u);
            XOkresy.SetBaza(u.DajDostepBd());
            XOkresy.SetUprawnienia(u);
            XOkresyModuly.SetBaza(u.DajDostepBd());
            XKontaBankowe.SetBaza(u.DajDostepBd());
            XKontaBankowe.SetUprawnienia(u);
            XSlBank.SetBaza(u.DajDostepBd());
            XSlBank.SetUprawnienia(u);
            XTytulKonta.SetBaza(u.DajDostepBd());
            XTytulKonta.SetUprawnienia(u);
            XPKDPodmiot.SetBaza(u.DajDostepBd());
            XPKDPodmiot.SetUprawnienia(u);
            XPKDDzialy.SetBaza(u.DajDostepBd());
            XPKDDzialy.SetUprawnienia(u);
            XPKD.SetBaza(u.DajDostepBd());
            XPKD.SetUprawnienia(u);
            XSlKthInfo.SetBaza(u.DajDostepBd());
            XSlKthInfo.SetUprawnienia(u);
            XInfoInstal.SetBaza(u.DajDostepBd());
            XInfoInstal.SetUprawnienia(u);
            XMedia.SetBaza(u.DajDostepBd());
            XMedia.SetUprawnienia(u);
            XMediaInstal.SetBaza(u.DajDostepBd());
            XMediaInstal.SetUprawnienia(u);
            XMediaKategorie.SetBaza(u.DajDostepBd());
            XMediaKategorie.SetUprawnienia(u);
            XSlMedia.SetBaza(u.DajDostepBd());
            XSlMedia.SetUprawnienia(u);
            XNotatnik.SetBaza(u.DajDostepBd());
            XNotatnik.SetUprawnienia(u);
            XGrNotatek.SetBaza(u.DajDostepBd());
            XGrNotatek.SetUprawnienia(u);

            FKParGlob.SetBaza(u.DajDostepBd());
            FKParGlob.SetUprawnienia(u);

            XTPKOpis.SetBaza(u.DajDostepBd());
            XTPKOpis.SetUprawnienia(u);

            CntrlXOkresy.UstawOkresStartowy();

            // The RS id lookup takes precedence: the infra_ID match is used only when no row is
            // found for rs_ID, even if both lookups succeed and point to different records.
            XSlKthExtId xsid = XSlKthExtId.DajObiekt(rs_ID.ToString(), 1);
            XSlKthExtId xsid2 = null;
            if (infra_ID != null && infra_ID != "")
            {
                // infra_ID is split on %, so it has to contain one for id[1] to exist;
                // "ABC%000123" yields sySlow "ABC" and syKth "000123".
                string[] id = infra_ID.Split('%');
                xsid2 = XSlKthExtId.DajObiekt(id[0], id[1]);
            }

            if (xsid2 == null && xsid == null)
                return "-1";//There is no object matchign pattern
            string sySlow = "";
            string syKth = "";

            if (xsid != null)
            {
                sySlow = xsid.sySlow;
                syKth = xsid.syKth;
            }
            else
            {
                sySlow = xsid2.sySlow;
                syKth = xsid2.syKth;
            }
            XSlKth ks = XSlKth.DajObiekt(sySlow, syKth);

            try
            {
                CntrlXSlKth ctSlKth = new CntrlXSlKth(u, CntrlXOkresy.DajOkresFirmy());
                ctSlKth.Modyfikuj_RS(ks, "", "");
            }
            catch (Exception)
            {
                return "-4";
            }

            return ks.sySlow + "%" + ks.syKth;
        }

        /// <summary>
        /// Reports whether an external-id row exists for rs_ID: -1 when the test permissions can't
        /// be obtained, 0 when the row is absent, 1 when it is present. Only the external-id and
        /// period classes are bound, and no XSlKth record is read.
        /// </summary>
        public int SprawdzKth(long rs_ID)
        {
            Uprawnienia u = DajUprawnieniaTestowe();
            if (u == null)
                return -1;
            XSlKthExtId.SetBaza(u.DajDostepBd());
            XSlKthExtId.SetUprawnienia(u);
            XOkresy.SetBaza(u.DajDostepBd());
            XOkresy.SetUprawnienia(u);
            CntrlXOkresy.UstawOkresStartowy();

            XSlKthExtId xsid = XSlKthExtId.DajObiekt(rs_ID.ToString(), 1);
            if (xsid == null)
                return 0;//nie istnieje

            return 1;//istnieje
        }

        /// <summary>
        /// Deletes the external-id row and then the XSlKth record tied to rs_ID or infra_ID, using
        /// the same lookup order as ModyfikujKth. Returns 2 when nothing matches, -4 when the
        /// external-id row can't be deleted, 1 when only that row was deleted, and 0 when both
        /// were.
        /// </summary>
        public int UsunKth(long rs_ID, string infra_ID, string rsLogin)
        {
            Uprawnienia u = DajUprawnienia(("RSA" + rsLogin).Left(10));
            XSlKth.SetBaza(u.DajDostepBd());
            XSlKth.SetUprawnienia(u);
            XSlKthExtId.SetBaza(u.DajDostepBd());
            XSlKthExtId.SetUprawnienia(u);
            XOkresy.SetBaza(u.DajDostepBd());
            XOkresy.SetUprawnienia(u);
            CntrlXOkresy.UstawOkresStartowy();


            XSlKthExtId xsid = XSlKthExtId.DajObiekt(rs_ID.ToString(), 1);
            XSlKthExtId xsid2 = null;
            if (infra_ID != null && infra_ID != "")
            {
                string[] id = infra_ID.Split('%');
                xsid2 = XSlKthExtId.DajObiekt(id[0], id[1]);
            }

            if (xsid2 == null && xsid == null)
                return 2;//There is no object matchign pattern
            string sySlow = "";
            string syKth = "";

            if (xsid != null)
            {
                sySlow = xsid.sySlow;
                syKth = xsid.syKth;
            }
            else
            {
                sySlow = xsid2.sySlow;
                syKth = xsid2.syKth;
            }

            // ret moves from -4 to 1 to 0 as each step succeeds, so the returned value shows how
            // far deletion got. The steps run without a transaction, so a failed record delete
            // leaves the external-id row already removed.
            int ret = -4;

            XSlKth ks = XSlKth.DajObiekt(sySlow, syKth);
            try
            {
                if(xsid != null)
                    xsid.Usun();
                else
                    xsid2.Usun();
                ret = 1;
                try
                {
                    // The delete is stamped with u.Login, not the RSA-prefixed value used when
                    // adding, and with the current time, before Usun runs for the firm period.
                    ks.oper = u.Login;
                    ks.dataCzas = DateTime.Now;
                    ks.Usun(CntrlXOkresy.DajOkresFirmy());
                    ret = 0;
                }
                catch { };
            }
            catch { }
            return ret;

        }
    }
}
