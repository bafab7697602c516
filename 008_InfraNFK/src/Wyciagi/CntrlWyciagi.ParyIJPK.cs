/*
 * Builds a JPK_WB XML file from bank statements imported for one account and date range, and
 * orders candidate ledger entries for pairing with one imported statement line. GenerujJPK_WB
 * fills the header and the company's identity and address from the default company record. It
 * loads statement headers and lines into one DSJPKWB dataset and checks each header's totals
 * against its lines, then checks the chain of balances between statements. It then turns the lines
 * into rows with a running balance and saves them. Any failed check shows a message and returns
 * before the file is written.
 */
namespace Infra.NFK.Wyciagi
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using Infra.Formy;
    using Infra.XInfra;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using Infra.Typy;
    using System.Linq;
    using Infra.Konwersje;
    using System.Security.Cryptography;
    using System.IO;
    using System.Xml;
    using Infra.Xml;
    using Infra.NFK.Wyciagi.JPK_WB;
    using Infra.NFK.FormularzePodatkowe.Katalog;

    [InfraExecutable("WB", "Dysponowanie wyciągów")]
    [DbVersion(3, 40)]
    public partial class CntrlWyciagi
    {
        #region konstanty

        public static readonly SzczegolyWyjatku BladBrakPrametrowRozrachTran = new SzczegolyWyjatku();
        #endregion

        #region funkcje publiczne

        internal class IdentyfikatorInfraWyciagu
        {
            public string PrzelewSystem { get; set; }
            public string PrzelewNumer { get; set; }
            public string GrAnal_SySlow { get; set; }
            public string Analityka_SyKth { get; set; }
            public string KodOperKlucz { get; set; }

            public string Opis { get; set; }


            /// <summary>
            /// True when either PrzelewNumer or Analityka_SyKth is non-empty; the other properties
            /// do not affect it.
            /// </summary>
            public bool Rozpoznany { get { return !string.IsNullOrEmpty(PrzelewNumer) || !string.IsNullOrEmpty(Analityka_SyKth); } }
        }

        internal partial class ImportKontrahentWyciagu
        {
            string nazwaKth1;
            string nazwaKth2;
            string kodPoczt;
            string ulica;
            string miasto;


            /// <summary>
            /// Each getter trims its backing field on every read, so reading one before its field
            /// is set throws, because Trim is called on null.
            /// </summary>
            public string NazwaKth1 { get { return nazwaKth1.Trim(); } }
            public string NazwaKth2 { get { return nazwaKth2.Trim(); } }
            public string KodPoczt { get { return kodPoczt.Trim(); } }
            public string Ulica { get { return ulica.Trim(); } set { ulica = value; } }
            /// <summary>
            /// Ulica and Miasto are the only properties with setters; Miasto is passed through
            /// Left(20) instead of Trim when read.
            /// </summary>
            public string Miasto { get { return miasto.Left(20); } set { miasto = value; } }


        }



        #endregion


        #region prywatne funkcje pomocnicze

        /// <summary>
        /// Gives each candidate entry a score where lower means closer, and returns the entries in
        /// a new list. The score is a weighted mean of three parts, weighted 4, 4 and 2 over 10:
        /// the amount deviation, the number of pair-number pieces the description check does not
        /// count, and the description similarity. A null or empty input gives an empty list.
        /// </summary>
        private List<DataRow> UstalKolejnoscNrPary(DSDysponowanieWyciagow.HBWBImpDetRow rWBDet, List<DataRow> lstRDekrety)
        {

            if (lstRDekrety == null || lstRDekrety.Count == 0)
                return new List<DataRow>();

            decimal wspRozrach = 4;
            decimal wspKws = 4;

            decimal wspOpisu = 2;

            decimal dopPrzedzial = 2.0m;


            // Despite its name, this is the line's PLN amount that each entry's balance is
            // compared against.
            decimal tolerancjaKw = rWBDet.ImpKwotaPLN;
            string opisWyciagu = rWBDet.ImpTresc1 + rWBDet.ImpTresc2;

            // The column is saldorozlWN for side C and saldorozlMA for every other side value,
            // including D.
            string pSaldoBrakKoniec;
            pSaldoBrakKoniec = "saldorozl";
            if (rWBDet.ImpStrona == "C")
                pSaldoBrakKoniec += "WN";
            else
                pSaldoBrakKoniec += "MA";

            var lstPodobienstwa = new List<Tuple<DataRow, decimal>>();


            foreach (var rDekret in lstRDekrety)
            {

                // Direct casts: every candidate row must carry a non-null balance in the chosen
                // column and a non-null nrPary.
                decimal dbSaldo = (decimal)rDekret[pSaldoBrakKoniec];
                string nrPary = (string)rDekret["nrPary"];

                decimal wagaKw;
                // Example: balance 100.50 against amount 100 gives deviation 0.50, so the weight
                // is 0.7; an exact match gives 0 and anything over 50 gives 3.
                decimal odchKw = Math.Abs(dbSaldo - tolerancjaKw);
                if (odchKw == 0)
                    wagaKw = 0;
                else if (odchKw <= 1)
                    wagaKw = 0.7m;
                else if (odchKw <= 10)
                    wagaKw = 1;
                else if (odchKw <= 50)
                    wagaKw = 2;
                else
                    wagaKw = 3;


                // Consecutive separators produce empty pieces, and those still count in Length;
                // ileUsuniecZPary1 is the piece count minus the count
                // Strings.IleKeywordowWKolejnosci returns for the description.
                string[] splitNrPary = nrPary.Split('/', '-', '\\', '.', ' ', '|', ',');
                int ileKeywordowZOpisu = Strings.IleKeywordowWKolejnosci(opisWyciagu, splitNrPary);
                int ileUsuniecZPary1 = splitNrPary.Length - ileKeywordowZOpisu;
                int ileUsuniecBezKolejnosci = Strings.CalcLevenshteinDistance(nrPary, opisWyciagu);
                int ileUsuniecWylZPrefiksu;
                // When the description is at least as long as nrPary, the length difference is
                // taken off the distance. Example: nrPary "FV/12/24" (8 chars), description of 30
                // chars, distance 22 gives 8 - (30 - 22) = 0, so all 8 chars count and procAnul is
                // 100.
                if (opisWyciagu.Length < nrPary.Length)
                {
                    ileUsuniecWylZPrefiksu = ileUsuniecBezKolejnosci;
                }
                else
                {
                    int odjemnik = opisWyciagu.Length - ileUsuniecBezKolejnosci;
                    ileUsuniecWylZPrefiksu = nrPary.Length - odjemnik;
                }

                int ileAnulZPary = nrPary.Length - ileUsuniecWylZPrefiksu;

                decimal procAnul = 0;
                // An empty nrPary leaves procAnul at 0, which gives the worst description weight
                // of 3.
                if (nrPary.Length > 0)
                    procAnul = ((decimal)ileAnulZPary / (decimal)nrPary.Length) * 100;

                int wagaOpisu;

                if (procAnul >= 80)
                    wagaOpisu = 0;
                else if (procAnul >= 60)
                    wagaOpisu = 1;
                else wagaOpisu = 3;

                // Example: deviation 5 (weight 1), one piece not counted, procAnul 70 (weight 1)
                // gives (4 + 4 + 2) / 10 = 1.0, within the 2.0 threshold.
                decimal podobienstwo = (wagaKw * wspRozrach + ileUsuniecZPary1 * wspKws + wagaOpisu * wspOpisu) / (wspRozrach + wspKws + wspOpisu);

                lstPodobienstwa.Add(new Tuple<DataRow, decimal>(rDekret, podobienstwo));

            }

            List<DataRow> ret;

            // Min is safe here because empty input returned earlier. If the best score is at most
            // 2, entries sort by score and then by due date; otherwise they sort by due date only.
            // A missing due date counts as DateTime.MinValue, so such entries come first among
            // equals.
            if (lstPodobienstwa.Min(r => r.Item2) <= dopPrzedzial)
                ret = lstPodobienstwa.Select(r => new { r, rDekret = r.Item1 })
                    .Select(r => new { r, data = r.rDekret.IsNull("DekretTermZapl") ? DateTime.MinValue : r.rDekret.Field<DateTime>("DekretTermZapl") })
                    .OrderBy(a => a.r.r.Item2).ThenBy(a => a.data).Select(a => a.r.rDekret).ToList();
            else
                ret = lstPodobienstwa.Select(r => new { r, rDekret = r.Item1 })
                    .Select(r => new { r, data = r.rDekret.IsNull("DekretTermZapl") ? DateTime.MinValue : r.rDekret.Field<DateTime>("DekretTermZapl") })
                    .OrderBy(a => a.data).Select(a => a.r.rDekret).ToList();


            return ret;

        }



        #endregion

        /// <summary>
        /// Uses the class's okres value to pick the company record; rachunek is stripped of dashes
        /// and spaces before it is used for loading, the header and the file name.
        /// </summary>
        public void GenerujJPK_WB(DateTime dataOd, DateTime dataDo, string rachunek, string folder, string US)
        {

            JPK_WB.JPK jpk = new JPK_WB.JPK();

            jpk.Naglowek = new TNaglowek();
            jpk.Naglowek.CelZlozenia = 1;
            jpk.Naglowek.DataDo = dataDo;
            jpk.Naglowek.DataOd = dataOd;
            jpk.Naglowek.DataWytworzeniaJPK = DateTime.Today;
            jpk.Naglowek.DomyslnyKodWaluty = currCode_Type.PLN;
            jpk.Naglowek.KodFormularza = new TNaglowekKodFormularza();
            jpk.Naglowek.KodFormularza.Value = TKodFormularza.JPK_WB;
            jpk.Naglowek.KodFormularza.kodSystemowy = "JPK_WB (1)";
            jpk.Naglowek.KodFormularza.wersjaSchemy = "1-0";
            // US must have at least four characters after trimming, or Substring throws. Its first
            // four must name a TKodUS member as "Item" plus the code, or Enum.Parse throws.
            jpk.Naglowek.KodUrzedu = (TKodUS)Enum.Parse(typeof(TKodUS), "Item" + US.Trim().Substring(0, 4));
            jpk.Naglowek.WariantFormularza = 1;
            jpk.NumerRachunku = rachunek.Replace("-", "").Replace(" ", "");

            jpk.Podmiot1 = new JPKPodmiot1();

            jpk.Podmiot1.AdresPodmiotu = new TAdresPolski();
            XFirmaCechy xfc = XInfra.DaneFirmy.CntrlDaneFirmy.DajDomyslneXFirmaCechy(okres);

            XSlMiast miejsc = XSlMiast.DajObiekt(xfc.idMiejscowosc.Value);

            if (miejsc != null)
                jpk.Podmiot1.AdresPodmiotu.Miejscowosc = miejsc.nMiasta;

            XSlGmin gmina = null;
            // The address is resolved as a chain: city, then municipality, then county, then
            // voivodeship. Each level is looked up only when the previous one was found and its
            // key is valid, so a missing level leaves all later fields unset.
            if ((miejsc != null) && miejsc.lpGmina >= 0)
            {
                gmina = XSlGmin.DajObiekt(miejsc.lpGmina);

                if (gmina != null)
                    jpk.Podmiot1.AdresPodmiotu.Gmina = gmina.nGmina;
            }

            XSlPow powiat = null;
            if (gmina != null && gmina.lpPow > 0)
            {
                powiat = XSlPow.DajObiekt(gmina.lpPow);
                if (powiat != null)
                    jpk.Podmiot1.AdresPodmiotu.Powiat = powiat.nPowiat;
            }

            XSlWoj wojew = null;
            if (powiat != null && !string.IsNullOrWhiteSpace(powiat.syWoj))
            {
                wojew = XSlWoj.DajObiekt(powiat.syWoj);
                if (wojew != null)
                    jpk.Podmiot1.AdresPodmiotu.Wojewodztwo = wojew.nWojew;
            }

            XSlMiast poczt = XSlMiast.DajObiekt(xfc.idPocztaMiejsc.Value);

            if (poczt != null)
                jpk.Podmiot1.AdresPodmiotu.Poczta = poczt.nMiasta;


            jpk.Podmiot1.AdresPodmiotu.KodKraju = TKodKraju.PL;
            jpk.Podmiot1.AdresPodmiotu.KodPocztowy = xfc.kodPoczt;

            jpk.Podmiot1.AdresPodmiotu.NrDomu = xfc.nrDomu;
            jpk.Podmiot1.AdresPodmiotu.NrLokalu = xfc.nrLokalu;
            jpk.Podmiot1.AdresPodmiotu.Ulica = xfc.ulica;


            jpk.Podmiot1.IdentyfikatorPodmiotu = new TIdentyfikatorOsobyNiefizycznej();

            jpk.Podmiot1.IdentyfikatorPodmiotu.NIP = xfc.nIP.Replace("-", "");
            jpk.Podmiot1.IdentyfikatorPodmiotu.REGON = xfc.regon;
            // naFirmy1 is used as stored; the other name parts are trimmed and appended with a
            // space only when not blank.
            jpk.Podmiot1.IdentyfikatorPodmiotu.PelnaNazwa = xfc.naFirmy1 + (string.IsNullOrWhiteSpace(xfc.naFirmy2) ? "" : " " + xfc.naFirmy2.Trim()) +
                (string.IsNullOrWhiteSpace(xfc.naFirmy3) ? "" : " " + xfc.naFirmy3.Trim()) +
                (string.IsNullOrWhiteSpace(xfc.naFirmy4) ? "" : " " + xfc.naFirmy4.Trim());


            // Wyciągi
            DSJPKWB d = new DSJPKWB();


            HBWBImpNag.DajWszystkoDatyKonto(dataOd, dataDo, rachunek.Replace("-", "").Replace(" ", ""), d);

            HBWBImpDet.DajWszystkoDlaDatIKonta(dataOd, dataDo, rachunek.Replace("-", "").Replace(" ", ""), d);

            // Lines with side C add to income and lines with side D add to outgoings; any other
            // side value counts toward neither. Example balance check: opening credit 1000, income
            // 200, outgoings 50 means the closing credit minus debit must be 1150.
            foreach (var rNag in d.HBWBImpNag)
            {

                //sumy przychodow i rozchodow
                decimal sumaPrzychodow = d.HBWBImpDet.Where(r => r.Rok == rNag.Rok && r.KontoKlucz == rNag.KontoKlucz && r.ImpNrWB == rNag.ImpNrWb).Where(r => r.ImpStrona == "C").Sum(r => r.ImpKwotaPLN);
                decimal sumaRozchodow = d.HBWBImpDet.Where(r => r.Rok == rNag.Rok && r.KontoKlucz == rNag.KontoKlucz && r.ImpNrWB == rNag.ImpNrWb).Where(r => r.ImpStrona == "D").Sum(r => r.ImpKwotaPLN);

                if (rNag.ImpPrzychodyWB != sumaPrzychodow)
                {
                    MessageBox.Show(string.Format("Niezgodność sumy przychodów z pozycji z sumą przychodów z nagłówka dla wyciągu {0}", rNag.ImpNrWb));
                    return;
                }
                if (rNag.ImpRozchodyWB != sumaRozchodow)
                {
                    MessageBox.Show(string.Format("Niezgodność sumy rozchodów z pozycji z sumą rozchodów z nagłówka dla wyciągu {0}", rNag.ImpNrWb));
                    return;
                }


                if (rNag.ImpSaldoOtwCredit - rNag.ImpSaldoOtwDebet + sumaPrzychodow - sumaRozchodow != rNag.ImpSaldoZamCredit - rNag.ImpSaldoZamDebet)
                {
                    MessageBox.Show(string.Format("Niezgodność pomiędzy saldem otwarcia wyciągu powiększoną o przychody i pomniejszoną o rozchody, i saldem zamknięcia wyciągu {0}", rNag.ImpNrWb));
                    return;
                }


            }


            // porównanie górki
            for (int i = d.HBWBImpNag.Count - 1; i > 0; i--)
            {
                // Headers are treated as newest first: the closing balance of the older header i
                // must equal the opening balance of the newer header i-1. Only the credit columns
                // are compared, and with fewer than two headers nothing is checked.
                var rNag1 = d.HBWBImpNag[i];
                var rNag2 = d.HBWBImpNag[i - 1];

                if (rNag1.ImpSaldoZamCredit != rNag2.ImpSaldoOtwCredit)
                {
                    MessageBox.Show(string.Format("Niezgodność między saldem zamknięcia wyciągu {0} i saldem otwarcia wyciągu {1}", rNag1.ImpNrWb, rNag2.ImpNrWb));
                    return;
                }
            }




            //uzupelnij salda

            jpk.Salda=new JPKSalda();
            // Index 0 supplies the final balance and the last index the initial one, matching the
            // newest-first order; with no headers these balances are not set here.
            if (d.HBWBImpNag.Count > 0)
            {
                jpk.Salda.SaldoKoncowe = d.HBWBImpNag[0].ImpSaldoZamCredit - d.HBWBImpNag[0].ImpSaldoZamDebet;
                jpk.Salda.SaldoPoczatkowe = d.HBWBImpNag[d.HBWBImpNag.Count - 1].ImpSaldoOtwCredit - d.HBWBImpNag[d.HBWBImpNag.Count - 1].ImpSaldoOtwDebet;
            }

            jpk.WyciagCtrl = new JPKWyciagCtrl();
            jpk.WyciagCtrl.LiczbaWierszy = d.HBWBImpDet.Count.ToString();
            jpk.WyciagCtrl.SumaUznan = d.HBWBImpNag.AsEnumerable().Sum(r => r.ImpPrzychodyWB);

            jpk.WyciagCtrl.SumaObciazen = d.HBWBImpNag.AsEnumerable().Sum(r => r.ImpRozchodyWB);


            // Cross-checks the whole period: the initial balance plus all header income minus all
            // header outgoings must equal the final balance.
            if ((jpk.Salda.SaldoPoczatkowe + jpk.WyciagCtrl.SumaUznan - jpk.WyciagCtrl.SumaObciazen) != jpk.Salda.SaldoKoncowe)
            {
                MessageBox.Show("Niezgodność między saldem otwarcia najstarszego wyciągu, powiększonym o sumę przychodów i pomniejszonym o sumę rozchodów, a saldem zamknięcia najnowszego wyciągu.");
                return;
            }


            List<JPKWyciagWiersz> lstWierszeWyciagow = new List<JPKWyciagWiersz>();

            JPKWyciagWiersz wierszPop = null;

            // Lines are walked from the last index down, so rows are numbered from 1 in that
            // order. Each balance continues from the previous row, or from SaldoPoczatkowe for the
            // first row. Example: start 1000, a C line of 200 gives 1200, then a D line of 50
            // gives 1150.
            for (int i = d.HBWBImpDet.Count - 1; i >= 0; i--)

            {
                var rDet = d.HBWBImpDet[i];
                // Each line must have a header with the same year, account key and statement
                // number, since that header's date is read below.
                var rNag = d.HBWBImpNag.FindByRokKontoKluczImpNrWb(rDet.Rok, rDet.KontoKlucz, rDet.ImpNrWB);

                // Here the side is upper-cased and trimmed before comparison, and any value other
                // than D counts as a credit.
                decimal kwota = rDet.ImpStrona.ToUpper().Trim() == "D" ? -rDet.ImpKwotaPLN : rDet.ImpKwotaPLN;
                decimal saldoOdp = jpk.Salda.SaldoPoczatkowe;
                if (wierszPop != null)
                    saldoOdp = wierszPop.SaldoOperacji;
                saldoOdp = saldoOdp + kwota;



                var wyciagWiersz = new JPKWyciagWiersz();
                wyciagWiersz.DataOperacji = rNag.ImpDataWB;
                wyciagWiersz.KwotaOperacji = kwota;
                wyciagWiersz.NazwaPodmiotu = rDet.ImpNazwaKth1 + rDet.ImpNazwaKth2;
                wyciagWiersz.NumerWiersza = (d.HBWBImpDet.Count - i).ToString();
                wyciagWiersz.OpisOperacji = rDet.ImpSzczeg1 + rDet.ImpSzczeg2 + rDet.ImpSzczeg3 + rDet.ImpSzczeg4 + rDet.ImpSzczeg5 + rDet.ImpSzczeg6;
                wyciagWiersz.SaldoOperacji = saldoOdp;
                wyciagWiersz.typ = "G";

                wierszPop = wyciagWiersz;
                lstWierszeWyciagow.Add(wierszPop);
            }

            jpk.WyciagWiersz = lstWierszeWyciagow.ToArray();

            XmlDocument xmldoc=new XmlCreator<JPK_WB.JPK>(false).Create(jpk);
            // The file is named jpk_wb_ plus the normalized account number; saving replaces an
            // existing file of the same name.
            xmldoc.Save(Path.Combine(folder, "jpk_wb_" + rachunek.Replace("-", "").Replace(" ", "") + ".xml"));

        

            MessageBox.Show("Plik JPK-WB zapisany");

        }

    }
}
