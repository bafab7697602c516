/*
 * Controls the land-use fee module for one accounting period. The constructor reads the period's
 * parameters from FKParGrunty: it requires a non-blank 10SySlow and 60WzorPary, and reads the
 * optional VAT settings. Each Pokaz method checks a permission, then opens a modal form, passing
 * this controller, the permission object and the period. Because the controller is handed to those
 * forms, its public fields act as shared state. DajDaneDecyzje reads the selection fields to build
 * the register query and fill the dataset. UsunDecyzjeZRejestru and UsunOplateZRejestru delete
 * whatever record sySlow, syKth, numerDecyzji and rokOplaty point at when they are called.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;
using Infra;
using Infra.Formy;

namespace Infra.NFK.Grunty
{
    [InfraExecutable("NFK", "Grunty")]
    [DbVersion(2, 49)]
    public class CntrlGrunty
    {
        /// <summary>
        /// Permission object used for every Administrator and REJESTR check here, and passed on to
        /// each form that is opened.
        /// </summary>
        private Uprawnienia upr;
        public int okresO;
        public int rokOplaty;
        public bool czyVAT;
        public int VATProcent;
        public string sySlow = "";
        public string syKth = "";
        public string numerDecyzji = "";
        public string VATTekst = "";
        /// <summary>
        /// jeden z elementow klauzuli Where zdefiniowanej w formie Wybor decyzji
        /// </summary>
        public string wyborDecyzji = "";
        /// <summary>
        /// jeden z elementow klauzuli Where na podstawie wyboru kth na formie Wielki Wybor
        /// </summary>
        public string wyborKth = "";
        public string wyborWydruk;
        /// <summary>
        /// Set from the period's start and end dates in the constructor; DajDaneDecyzje maps
        /// MinValue and MaxValue in these to fixed bounds before querying.
        /// </summary>
        public DateTime dataDecyzjiOd;
        public DateTime dataDecyzjiDo;
        public DateTime dataWyborOd = DateTime.MinValue;
        public DateTime dataWyborDo = DateTime.MaxValue;
        public string wzorPary = "";
        public char grupa;
        public char podGrupa;
        public bool nieDrukDaneVAT = false;
        public bool tylkoNastOkres;
        public bool vWybranySymbolKlasyfikacji = false;

        XOkresy okres;



        /// <summary>
        /// Podane uprawnienia
        /// </summary>
        /// <param name="upr">Uprawnienia</param>
        public CntrlGrunty(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;

            dataDecyzjiOd = okres.dataOd;
            dataDecyzjiDo = okres.dataDo;
            okresO = okres.okresO;
            // Repeats until 10SySlow reads as non-blank; an exception while reading counts as
            // missing. An Administrator gets the parameter form and the read is retried. Closing
            // that form without OK throws InvalidOperationException, so the controller is never
            // constructed. Anyone else ends the loop after one message.
            bool petla = false;
            while (petla == false)
            {
                try
                {
                    sySlow = FKParGrunty.DajObiekt(okresO, "10SySlow").tekstParam;
                    if (!string.IsNullOrWhiteSpace(sySlow)) petla = true;
                    else petla = false;
                }
                catch
                {
                    petla = false;
                }
                if (petla == false)
                {
                    MessageBox.Show("Brak definicji parametru - 'Grupa płatników' (10SySlow)" + Environment.NewLine + "Najpierw zdefiniuj parametry!", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (upr.CzyUprawniony("FK", "GRUNTY", "Administrator"))
                    {
                        Boolean b = PokazParametry();
                        if (b == false) throw new InvalidOperationException("Nie zdefiniowano parametrów");
                    }
                    else
                    {
                        // Leaves sySlow as the blank value read, or as the empty default if the
                        // read threw; construction then continues.
                        petla = true;
                    }
                }
            }
            try
            {
                // czyVAT is true only when the parameter text is exactly "T". An absent parameter
                // leaves the default false, and any exception forces false.
                if (FKParGrunty.CzyIstnieje(okresO, "20CzyVat"))
                    czyVAT = FKParGrunty.DajObiekt(okresO, "20CzyVat").tekstParam == "T";
            }
            catch
            {
                czyVAT = false;
            }
            try
            {
                // The 30DomVat text is a key into XTabVat for the period. Its procVat is converted
                // with Convert.ToInt16, which rounds halves to even (22.5 gives 22, 23.5 gives
                // 24). Any failure is swallowed, leaving VATProcent at 0, though VATTekst may
                // already be set.
                if (FKParGrunty.CzyIstnieje(okresO, "30DomVat"))
                {
                    try
                    {
                        VATTekst = FKParGrunty.DajObiekt(okresO, "30DomVat").tekstParam;
                        double d = XTabVat.DajObiekt(okresO, VATTekst).procVat;
                        VATProcent = Convert.ToInt16(d);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
            // wczytanie wzorPary z parametrow
            petla = false;
            // Same required-parameter loop as for 10SySlow, applied to 60WzorPary, with the same
            // outcomes for Administrator and other users.
            while (petla == false)
            {
                try
                {
                    wzorPary = FKParGrunty.DajObiekt(okresO, "60WzorPary").tekstParam;
                    if (!string.IsNullOrWhiteSpace(wzorPary)) petla = true;
                    else petla = false;
                }
                catch
                {
                    petla = false;
                }
                if (petla == false)
                {
                    MessageBox.Show("Brak definicji parametru - 'Wzor pary' (60WzorPary)" + Environment.NewLine + "Najpierw zdefiniuj parametry!", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (upr.CzyUprawniony("FK", "GRUNTY", "Administrator"))
                    {
                        Boolean b = PokazParametry();
                        if (b == false) throw new InvalidOperationException("Nie zdefiniowano parametrów");
                    }
                    else
                    {
                        petla = true;
                    }
                }
            }




        }


        /// <summary>
        /// Static factory; it carries the constructor's behaviour, including the parameter dialogs
        /// and the possible InvalidOperationException.
        /// </summary>
        public static CntrlGrunty DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlGrunty(upr, okres);
        }


        /// <summary>
        /// Parametry wieczystego uzytkownia gruntow
        /// </summary>
        [InfraExecutable("NFK", "Parametry - wieczyste użytkowanie gruntów")]
        [InfraPerm("FK", "GRUNTY", "Administrator")]
        public bool PokazParametry()
        {
            // Returns true only for an Administrator who closes the parameter form with OK; the
            // constructor loops treat false as fatal.
            bool normalIsOk = false;
            if (upr.CzyUprawniony("FK", "GRUNTY", "Administrator"))
            {
                using (FrmParametry frm = new FrmParametry(upr, this, okres))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                        normalIsOk = true;
                }
            }
            else
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
            return normalIsOk;
        }

        /// <summary>
        /// Wyswietla okno Naliczenia optacy
        /// </summary>
        [InfraExecutable("NFK", "Grunty - Naliczenie opłat na kolejny rok")]
        [InfraPerm("FK", "GRUNTY", "Administrator")]
        public void PokazNaliczenie()
        {
            if (upr.CzyUprawniony("FK", "GRUNTY", "Administrator"))
            {
                using (FrmNaliczeniaOplat frm = new FrmNaliczeniaOplat(upr, this, okres))
                {
                    frm.ShowDialog();
                }
            }
            else
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
        }

        [InfraExecutable("NFK", "Grunty - Przekazanie opłat do dekretacji w FK")]
        [InfraPerm("FK", "GRUNTY", "Administrator")]
        public void PokazDoKsiegowania()
        {
            if (upr.CzyUprawniony("FK", "GRUNTY", "Administrator"))
            {
                // A dekretacja group 'G' must exist for the period. grupa and podGrupa are stored
                // on the controller before the form opens, so they are set while it runs. If
                // podgrupaNrSystemu has no value, .Value throws InvalidOperationException.
                if (!XIDokObceGrupy.CzyIstniejeGrupa(okresO, 'G'))
                {
                    MessageBox.Show("Brak definicji obiektów dekretacji" + Environment.NewLine + "z innych systemów dla grupy 'G'", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                XIDokObceGrupy uIDokObceGrupy = XIDokObceGrupy.DajObiektGrupa(okresO, 'G');
                grupa = 'G';
                podGrupa = uIDokObceGrupy.podgrupaNrSystemu.Value;
                using (FrmPrzekazanieDoIDokDod frm = new FrmPrzekazanieDoIDokDod(upr, this, okres))
                {
                    frm.ShowDialog();

                }
            }
            else
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
        }

        /// <summary>
        /// Okno Rejestru decyzji
        /// </summary>
        [InfraExecutable("NFK", "Grunty - Rejestr gruntów")]
        [InfraPerm("FK", "GRUNTY", "REJESTR")]
        public void PokazRejestrDecyzji()
        {
            if (upr.CzyUprawniony("FK", "GRUNTY", "REJESTR"))
            {
                using (RejestrDecyzji frm = new RejestrDecyzji(this, upr, okres))
                {
                    frm.ShowDialog();
                }
            }
            else
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
        }
        /// <summary>
        /// Zamiana Statusu decyzji
        /// </summary>
        /// <param name="oknoRodzica"></param>
        public void ZmianaStatusuDecyzji(IWin32Window oknoRodzica)
        {
            // Opens the Decyzja form with mode 1. ZmianaStatusuDecyzji, OplatyDecyzji,
            // ZmianaDecyzji and EdycjaDecyzji differ only in this number (1, 2, 3, 0), shown
            // modally over the caller's window.
            using (Decyzja frm = new Decyzja(upr, this, 1, okres))
            {
                frm.ShowDialog(oknoRodzica);
            }
        }

        /// <summary>
        /// Edycja oplat w Decyzjach
        /// </summary>
        /// <param name="oknoRodzica"></param>
        public void OplatyDecyzji(IWin32Window oknoRodzica)
        {
            using (Decyzja frm = new Decyzja(upr, this, 2, okres))
            {
                frm.ShowDialog(oknoRodzica);
            }
        }
        /// <summary>
        /// Zmiana dat w Decyzjach
        /// </summary>
        /// <param name="oknoRodzica"></param>
        public void ZmianaDecyzji(IWin32Window oknoRodzica)
        {
            using (Decyzja frm = new Decyzja(upr, this, 3, okres))
            {
                frm.ShowDialog(oknoRodzica);
            }
        }

        public void DajDaneDecyzje(DSGruntyRejestr pDs, bool pTylkoZDecyzjami,
            OplatyEnum pOplaty,
            RejestrDecyzjiEnum pDecyzje, bool pOplatyTylkoNastOkres)
        {

            string q;

            q = "select * from FKGruntyRejestr ";
            // wyborWydruk is appended straight after a where condition, so it must begin with a
            // connector such as " and X=1". Any pDecyzje value not listed leaves the query without
            // a where clause. The two nonactive cases build identical text.
            switch (pDecyzje)
            {
                case RejestrDecyzjiEnum.AktywneWBiezacymOkresieObr:
                    q += "where FKGruntyRejestr.StatusDecyzji='AA'";
                    q += wyborWydruk == null ? "" : wyborWydruk;
                    break;
                case RejestrDecyzjiEnum.WystawioneWBiezacymOkresieObr:
                    // @0 and @1 appear only in this case; dod and ddo are passed alongside q to
                    // both loaders below.
                    q += "where FKGruntyRejestr.DataDecyzji>=@0 and FKGruntyRejestr.DataDecyzji<=@1";
                    q += wyborWydruk == null ? "" : wyborWydruk;
                    break;
                case RejestrDecyzjiEnum.Wszystkie:
                    if (wyborWydruk != null && wyborWydruk.Length > 0)
                    {
                        // Substring(4) drops the first four characters, so " and X=1" becomes
                        // "where  X=1"; a wyborWydruk shorter than four characters throws. A
                        // filter here also forces pTylkoZDecyzjami to true.
                        q = q + " where " + wyborWydruk.Substring(4);
                        pTylkoZDecyzjami = true; ;
                    }
                    break;
                case RejestrDecyzjiEnum.NieaktywneWBiezacymOkresieObr:
                    q += "where FKGruntyRejestr.StatusDecyzji<>'AA'";
                    q += wyborWydruk == null ? "" : wyborWydruk;
                    break;
                case RejestrDecyzjiEnum.WszystkieNieaktywne:
                    q += "where FKGruntyRejestr.StatusDecyzji<>'AA'";
                    q += wyborWydruk == null ? "" : wyborWydruk;
                    break;
            }

            // All four tables are cleared so that repeated calls replace rows instead of adding to
            // them.
            pDs.FKGruntyOplaty.Clear();
            pDs.FKGruntyRejestr.Clear();
            pDs.XSlKth.Clear();
            pDs.SumyOplat.Clear();
            DateTime dod, ddo;
            dod = dataDecyzjiOd;
            // Open bounds become fixed dates, e.g. a MinValue start becomes 1900-01-01 and a
            // MaxValue end becomes 2200-12-31.
            if (dod == DateTime.MinValue) dod = new DateTime(1900, 1, 1);
            ddo = dataDecyzjiDo;
            if (ddo == DateTime.MaxValue) ddo = new DateTime(2200, 12, 31);
            // Contractors are loaded first for the sySlow group, using the same query, dates,
            // wyborKth and the tylkoNastOkres field. Register rows for q follow, then fees
            // filtered by pOplaty.
            XSlKth.DajDoGridaNazwaAdres(pDs, new string[] { sySlow },
                pTylkoZDecyzjami, q, dod, ddo, wyborKth, tylkoNastOkres, okres);

            FKGruntyRejestr.DajWybrane(pDs, q, dod, ddo, tylkoNastOkres, okres);
            FKGruntyOplaty.DajWybrane(pDs, pOplaty, okres);
        }




        public void UsunKthBezWybranejKlasyfikacji(DSGruntyRejestr ds)
        {
            // Walks backwards so that removing a row does not shift rows not yet visited. A
            // contractor is removed when no FKGruntyRejestr row matches both its SyKth and SySlow;
            // e.g. with register rows only for kth "A", contractors "A" and "B" leave just "A".
            for (int i = ds.XSlKth.Rows.Count - 1; i >= 0; i--)
            {
                DSGruntyRejestr.XSlKthRow rSlKth = (DSGruntyRejestr.XSlKthRow)ds.XSlKth.Rows[i];
                if (ds.FKGruntyRejestr.Where(r => r.SyKth == rSlKth.SyKth && r.SySlow == rSlKth.SySlow).Count() <= 0)
                    ds.XSlKth.RemoveXSlKthRow(rSlKth);
            }
        }

        /// <summary>
        /// Edycja Decyzji
        /// </summary>
        /// <param name="oknoRodzica"></param>
        public void EdycjaDecyzji(IWin32Window oknoRodzica)
        {
            using (Decyzja frm = new Decyzja(upr, this, 0, okres))
            {
                frm.ShowDialog(oknoRodzica);
            }
        }
        /// <summary>
        /// Usuwa decyzje z rejestru oplat gruntowych - FKGruntyRejestr
        /// </summary>
        public void UsunDecyzjeZRejestru()
        {
            // The record to delete is chosen by the current sySlow, syKth and numerDecyzji fields,
            // so callers must set them first.
            FKGruntyRejestr wObj = FKGruntyRejestr.DajObiekt(sySlow, syKth, numerDecyzji);
            wObj.Usun();
        }
        /// <summary>
        /// Usuwa oplate z rejestru oplat gruntowych - FKGruntyOplaty
        /// </summary>
        public void UsunOplateZRejestru()
        {
            // Same as for a decision, with rokOplaty added to the key to select a single fee year.
            FKGruntyOplaty wObj = FKGruntyOplaty.DajObiekt(sySlow, syKth, numerDecyzji, rokOplaty);
            wObj.Usun();

        }
    }
}
