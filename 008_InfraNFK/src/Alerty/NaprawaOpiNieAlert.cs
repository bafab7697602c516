/*
 * Runs two one-time data repairs, each recorded as done in a parameter stored under the module
 * login. The first repair finds VAT document positions whose percentage-based net amount is zero
 * although the net amount is not. It writes them to a local log file, reports their count to a
 * diagnostic web endpoint, recalculates the amounts, and marks parameter 1 done. The second repair
 * runs only after parameter 1 is marked. It copies the lines of that log file into XLog entries,
 * reports their count, and marks parameter 2 done. Both repairs use the static database and
 * permission fields, which must be set first.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Infra.Automaty;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.FunkcjeSerwisowe;
using Infra.Standardy;
using Infra.XInfra;
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace Infra.NFK.Alerty
{
    [InitDb]
    [InitUpr]
    [InfraAlert]
    public class NaprawaOpiNieAlert
    {
        /// <summary>
        /// These fields are static and shared by all instances; the constructor overwrites upr as
        /// well, so the newest instance's permissions apply to every call.
        /// </summary>
        static Uprawnienia upr;
        static DostepBd baza;
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }
        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        const string LoginModulNFK = "MODUL_NFK";
        const string KodParamCzyWykonano_1 = "NAPR_OPINIE_1";
        const string KodParamCzyWykonano_2 = "NAPR_OPINIE_2";

        public static NaprawaOpiNieAlert DajUchwyt(Uprawnienia upr)
        {
            return new NaprawaOpiNieAlert(upr);
        }

        public NaprawaOpiNieAlert(Uprawnienia upr)
        {
            NaprawaOpiNieAlert.upr = upr;
        }

        public static void Alert()
        {
            // Each repair marks itself done only as its last step. An exception before that point
            // is swallowed here and leaves the parameter unmarked, so the repair runs again on the
            // next alert. Running them in this order lets the second repair start in the same call
            // once the first has succeeded.
            try { NaprawaOpiNie1(); } catch { }
            try { NaprawaOpiNie2(); } catch { }
        }

        private static void NaprawaOpiNie1()
        {
            UtilParams uwagiAlertamiRozlParam = UtilParams.DajObiekt(LoginModulNFK, KodParamCzyWykonano_1);
            // The repair counts as not done when the parameter is missing or empty, or holds F,
            // FALSE or N in any letter case. Any other value, for example T, skips the repair.
            if (uwagiAlertamiRozlParam == null || string.IsNullOrEmpty(uwagiAlertamiRozlParam.wartosc) ||
                uwagiAlertamiRozlParam.wartosc.ToUpper() == "F" || uwagiAlertamiRozlParam.wartosc.ToUpper() == "FALSE" ||
                uwagiAlertamiRozlParam.wartosc.ToUpper() == "N")
            {
                // The query lists the expected rounded amounts beside the stored ones. For
                // example, net 200.00, VAT 46.00 and ProcentR 50 give NettoRObl 100.00, VatRObl
                // 23.00 and BruttoRObl 123.00. Only positions with ProcentR above 0 and at most
                // 100, a nonzero net amount and a zero NettoR are listed. The join to FKDokVat
                // only supplies the VAT period for the log. The UPDATE below has no join, so it
                // also changes positions that have no FKDokVat row, which this list and the
                // reported count leave out.
                DataTable dt = baza.PolDajDT_DA(
@"SELECT Vat.CzyVatNaliczony, Vat.RokVatNaliczony, Vat.MiesiacVatNaliczony, Poz.OkresO, Poz.Rok, Poz.Mies, Poz.DowodNr, Poz.DokLp, Poz.KwotaPozNetto, Poz.ProcentR, Poz.KwotaPozNettoR, ROUND(Poz.KwotaPozNetto * Poz.ProcentR / 100, 2) KwotaPozNettoRObl, Poz.KwotaPozVatR, ROUND(Poz.KwotaPozVat * Poz.ProcentR / 100, 2) KwotaPozVatRObl, Poz.KwotaPozBruttoR, ROUND(Poz.KwotaPozNetto * Poz.ProcentR / 100, 2) + ROUND(Poz.KwotaPozVat * Poz.ProcentR / 100, 2) KwotaPozBruttoRObl
FROM FKDokPoz Poz
INNER JOIN FKDokVat Vat
ON Poz.OkresO = Vat.OkresO
AND Poz.Rok = Vat.Rok
and Poz.Mies = Vat.Mies
and Poz.DowodNr = Vat.DowodNr
AND Poz.DokLp = Vat.DokLp
where Poz.ProcentR > 0 AND Poz.ProcentR <= 100 AND Poz.KwotaPozNetto <> 0 AND Poz.KwotaPozNettoR = 0"
                    );

                // With no matching rows, logging, reporting and the update are skipped, but the
                // parameter is still marked done.
                if (dt.Rows.Count > 0)
                {
                    const string Fn = "Log_NaprawaOpiNie.infra";

                    try
                    {
                        var lines = new List<string>();
                        foreach (DataRow r in dt.Rows)
                            lines.Add(
                                string.Format(
                                    "Dowód ({0}, {1}, {2}, {3}) (okres VAT {4}/{5}) Netto = {6}, NettoR = {7} a winna być {8}, VatR = {9} winno być {10}, BruttoR = {11} winno być {12}",
                                    r["OkresO"], r["Rok"], r["Mies"], r["DowodNr"], r["MiesiacVatNaliczony"],
                                    r["RokVatNaliczony"], r["KwotaPozNetto"], r["KwotaPozNettoR"], r["KwotaPozNettoRObl"],
                                    r["KwotaPozVatR"], r["KwotaPozVatRObl"], r["KwotaPozBruttoR"], r["KwotaPozBruttoRObl"]
                                    )
                                );
                        // The relative name resolves against the current working directory, and
                        // any earlier file is overwritten. NaprawaOpiNie2 reads this file later.
                        File.WriteAllLines(Fn, lines);
                    }
                    catch { }

                    try
                    {
                        string kthId = null;
                        // Only the part after the dash is used, and only when the licence id
                        // splits into exactly two parts: "A-123" gives "123". Otherwise the
                        // literal TEST goes into the request path.
                        if (!string.IsNullOrWhiteSpace(CntrlXOkresy.licencjaIdKth))
                        {
                            var kth = CntrlXOkresy.licencjaIdKth.Split('-');
                            if (kth.Length == 2)
                                kthId = kth[1];
                        }

                        var url = "http://webapi.diagnostyka.example/api/DiagProblemy/";
                        using (var wc = new WebClient())
                        {
                            var values = new NameValueCollection();
                            // The request path ends with the number of listed positions, so seven
                            // rows give "OPINIE_7". The posted form has no fields.
                            var response = wc.UploadValues(url + (kthId ?? "TEST") + "/OPINIE_" + dt.Rows.Count, values);
                            var responseString = Encoding.Default.GetString(response);
                        }
                    }
                    catch { }

                    //wykonanie naprawy danych

                    baza.PolBezW(
@"UPDATE Poz
set Poz.KwotaPozNettoR = ROUND(Poz.KwotaPozNetto * Poz.ProcentR / 100, 2),
	Poz.KwotaPozVatR = ROUND(Poz.KwotaPozVat * Poz.ProcentR / 100, 2),
	Poz.KwotaPozBruttoR = ROUND(Poz.KwotaPozNetto * Poz.ProcentR / 100, 2) + ROUND(Poz.KwotaPozVat * Poz.ProcentR / 100, 2)
FROM FKDokPoz Poz
where ProcentR > 0 AND ProcentR <= 100 AND KwotaPozNetto <> 0 AND KwotaPozNettoR = 0"
                        );
                }

                //odnotowanie faktu wykonania operacji

                if (uwagiAlertamiRozlParam == null)
                {
                    // A new parameter is created with value T, the operator's login and the
                    // current time. An existing one only has its value changed to T.
                    uwagiAlertamiRozlParam = new UtilParams(LoginModulNFK, KodParamCzyWykonano_1, "T", upr.Login, DateTime.Now);
                    uwagiAlertamiRozlParam.Dopisz();
                }
                else
                {
                    uwagiAlertamiRozlParam.wartosc = "T";
                    uwagiAlertamiRozlParam.Modyfikuj();
                }
            }
        }

        private static void NaprawaOpiNie2()
        {
            // The gate reads parameter 1, not parameter 2. This repair proceeds only when the
            // first repair is recorded as done with T or TRUE.
            UtilParams uwagiAlertamiRozlParam = UtilParams.DajObiekt(LoginModulNFK, KodParamCzyWykonano_1);
            if (uwagiAlertamiRozlParam != null && !string.IsNullOrEmpty(uwagiAlertamiRozlParam.wartosc))
            {
                if (uwagiAlertamiRozlParam.wartosc.ToUpper() == "T" || uwagiAlertamiRozlParam.wartosc.ToUpper() == "TRUE")
                {
                    UtilParams czyWykonanoParam = UtilParams.DajObiekt(LoginModulNFK, KodParamCzyWykonano_2);
                    // This uses the same not-done test as the first repair, now on parameter 2.
                    if (czyWykonanoParam == null || string.IsNullOrEmpty(czyWykonanoParam.wartosc) ||
                        czyWykonanoParam.wartosc.ToUpper() == "F" || czyWykonanoParam.wartosc.ToUpper() == "FALSE" ||
                        czyWykonanoParam.wartosc.ToUpper() == "N")
                    {
                        const string Fn = "Log_NaprawaOpiNie.infra";
                        // If the file is absent, parameter 2 stays unmarked, so this check repeats
                        // on every alert.
                        if (File.Exists(Fn))
                        {
                            // Every line from one run shares this group name. The hh pattern is a
                            // 12-hour clock, so 14:05:09 becomes 02-05-09.
                            var grupa = "OpiNie_" + DateTime.Now.ToString("yyyy-MM-dd_hh-mm-ss");
                            var badaneDowody = File.ReadAllLines(Fn);

                            // An empty file produces no XLog entries and no report, but the repair
                            // is still marked done below.
                            if (badaneDowody.Length > 0)
                            {
                                foreach (var d in badaneDowody)
                                    new XLog { grupa = grupa, zrodlo = "NFK", typ = "INFO", operPrac = upr.Login, wiadomosc = d }.Dopisz();

                                try
                                {
                                    string kthId = null;
                                    if (!string.IsNullOrWhiteSpace(CntrlXOkresy.licencjaIdKth))
                                    {
                                        var kth = CntrlXOkresy.licencjaIdKth.Split('-');
                                        if (kth.Length == 2)
                                            kthId = kth[1];
                                    }

                                    var url = "http://webapi.diagnostyka.example/api/DiagProblemy/";
                                    using (var wc = new WebClient())
                                    {
                                        var values = new NameValueCollection();
                                        // The path ends with the number of copied lines, matching
                                        // the number of XLog entries just written.
                                        var response = wc.UploadValues(url + (kthId ?? "TEST") + "/OPINIE_LOG_" + badaneDowody.Length, values);
                                        var responseString = Encoding.Default.GetString(response);
                                    }
                                }
                                catch { }

                                try
                                {
                                    string kthId = null;
                                    if (!string.IsNullOrWhiteSpace(CntrlXOkresy.licencjaIdKth))
                                    {
                                        var kth = CntrlXOkresy.licencjaIdKth.Split('-');
                                        if (kth.Length == 2)
                                            kthId = kth[1];
                                    }
                                    var cecha = XFirmaCechy.DajObiektAktywny(CntrlXOkresy.DajOkresFirmy().okresO, "XFC");
                                    var naSkrFirmy = cecha == null ? null : cecha.naSkrFirmy;
                                }
                                catch { }
                            }

                            //odnotowanie faktu wykonania operacji

                            if (czyWykonanoParam == null)
                            {
                                czyWykonanoParam = new UtilParams(LoginModulNFK, KodParamCzyWykonano_2, "T", upr.Login, DateTime.Now);
                                czyWykonanoParam.Dopisz();
                            }
                            else
                            {
                                czyWykonanoParam.wartosc = "T";
                                czyWykonanoParam.Modyfikuj();
                            }
                        }
                    }
                }
            }
        }

        private static void WyslijEMail(string adresat, string temat, string tresc)
        {
        }
    }
}
