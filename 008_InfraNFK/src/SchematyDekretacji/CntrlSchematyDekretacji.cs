/*
 * Opens the posting-scheme dictionary forms, loads their datasets and writes scheme changes to the
 * database for the period given at construction. Public entry points check the FK/DEF/SCHEMATDEK
 * permission and then open FrmSchematyDekretacji, passing `this`; the other forms are opened by
 * the internal methods. The register-kind filter in rdRejestru is the main shared state: entry
 * points set it before a form is built, and GetData reads it when filling the dataset. Writes that
 * touch several rows open a connection and a transaction, commit only after every step has
 * succeeded, and roll back and rethrow on any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Bazy;
using Infra.Standardy;
using Infra.XInfra;
using Infra.XInfra.Wspolne;

namespace Infra.NFK.SchematyDekretacji
{
    [Infra.Formy.InfraExecutable("Infra", "FK - Schematy dekretacji")]
    public class CntrlSchematyDekretacji
    {
        /// <summary>
        /// Holds the form opened by the non-modal branch of PokazSlownik, so that form outlives the
        /// call; every modal path uses a local form disposed by its using block.
        /// </summary>
        private FrmSchematyDekretacji f;
        private Infra.Bezpieczenstwo.Uprawnienia upr;
        private Infra.XInfra.XOkresy okres;
        /// <summary>
        /// Register-kind filter read by GetData, where "" means no filter. It keeps its value
        /// between calls, so an entry point that does not assign it reuses the last value.
        /// </summary>
        internal String rdRejestru = "";

        /// <summary>
        /// Stores the permissions and the period; every load and save below uses this okres.
        /// </summary>
        public CntrlSchematyDekretacji(Infra.Bezpieczenstwo.Uprawnienia upr, Infra.XInfra.XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Returns a new controller on each call, so rdRejestru and the non-modal form are not
        /// shared between handles.
        /// </summary>
        public static CntrlSchematyDekretacji DajUchwyt(Infra.Bezpieczenstwo.Uprawnienia upr, Infra.XInfra.XOkresy okres)
        {
            return new CntrlSchematyDekretacji(upr, okres);
        }

        [Infra.Formy.InfraExecutable("NFK", "FK - Schematy dekretacji")]
        [Infra.Formy.InfraPerm("FK", "DEF", "SCHEMATDEK")]
        public void PokazSlownik()
        {
            // Opens the dictionary modally, with the menu shown and no parent window.
            PokazSlownik(true, true, null);
        }

        [Infra.Formy.InfraExecutable("KA", "Schematy dekretacji kasy")]
        public void PokazSlownikKasa()
        {
            // The filter is set before the form is built, so any GetData call made through this
            // controller returns only "KA" schemes.
            rdRejestru = "KA";
            using (FrmSchematyDekretacji f = new FrmSchematyDekretacji(upr, this, true, okres))
            {
                f.ShowDialog();
            }
        }

        public void PokazSlownik(bool modal, bool menu, IWin32Window oknoRodzica)
        {
            // When permission is missing, a message is shown and no form is created.
            if (!upr.CzyUprawniony("FK", "DEF", "SCHEMATDEK"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }

            if (modal)
            {
                using (FrmSchematyDekretacji f = new FrmSchematyDekretacji(upr, this, menu, okres))
                {
                    f.ShowDialog(oknoRodzica);
                }
            }
            else
            {
                // The form is not disposed here; a second non-modal call replaces the reference
                // held in f.
                f = new FrmSchematyDekretacji(upr, this, menu, okres);
                f.Show(oknoRodzica);
            }
        }

        public void PokazSlownik(bool modal, bool menu, String rdRejestru, IWin32Window oknoRodzica)
        {
            // The filter set here stays in the field after the dictionary closes.
            this.rdRejestru = rdRejestru;
            PokazSlownik(modal, menu, oknoRodzica);
        }

        public FKSchematyWykaz Szukaj(IWin32Window oknoRodzica)
        {
            // These overloads pass a null scheme symbol; passing "" as rdRejestru also clears any
            // filter left by an earlier call.
            return Szukaj(null, true, "", oknoRodzica);
        }

        public FKSchematyWykaz Szukaj(bool menu, IWin32Window oknoRodzica)
        {
            return Szukaj(null, menu, "", oknoRodzica);
        }

        public FKSchematyWykaz Szukaj(String rdRejestru, IWin32Window oknoRodzica)
        {
            return Szukaj(null, true, rdRejestru, oknoRodzica);
        }

        public FKSchematyWykaz Szukaj(bool menu, String rdRejestru, IWin32Window oknoRodzica)
        {
            return Szukaj(null, menu, rdRejestru, oknoRodzica);
        }

        public FKSchematyWykaz Szukaj(bool menu, IWin32Window oknoRodzica, params string[] rdRejestru)
        {
            // Routes to the array overload below, which treats a single kind differently from
            // several.
            return Szukaj(null, menu, oknoRodzica, rdRejestru);
        }

        public FKSchematyWykaz Szukaj(String sySchematu, bool menu, String rdRejestru, IWin32Window oknoRodzica)
        {
            if (!upr.CzyUprawniony("FK", "DEF", "SCHEMATDEK"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return null;
            }

            // The filter is stored on the controller before the form is built; "" turns filtering
            // off.
            this.rdRejestru = rdRejestru;
            using (FrmSchematyDekretacji f = new FrmSchematyDekretacji(upr, this, menu, okres))
            {
                // The form's search result is returned after the using block has disposed the
                // form.
                return f.Szukaj(sySchematu, oknoRodzica);
            }
        }

        public FKSchematyWykaz Szukaj(String sySchematu, bool menu, IWin32Window oknoRodzica, params string[] rdRejestru)
        {
            // A one-element array is sent to the string overload so that the filter lands in
            // rdRejestru, e.g. {"KA"} becomes Szukaj(sySchematu, menu, "KA", oknoRodzica). Null,
            // empty and longer arrays go to the form instead.
            if (rdRejestru != null && rdRejestru.Length == 1)
            {
                return Szukaj(sySchematu, menu, rdRejestru[0], oknoRodzica);
            }

            if (!upr.CzyUprawniony("FK", "DEF", "SCHEMATDEK"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return null;
            }

            using (FrmSchematyDekretacji f = new FrmSchematyDekretacji(upr, this, menu, okres))
            {
                // The kinds are handed to the form, and rdRejestru is left unchanged.
                f.UstawRdRejestru(rdRejestru);
                return f.Szukaj(sySchematu, oknoRodzica);
            }
        }

        public void GetData(DSSchematyDekretacji ds)
        {
            // The tables are emptied before reloading so that rows from an earlier load, or from
            // another filter, do not remain.
            ds.FKSchematyDefKont.Clear();
            ds.FKSchematyDef.Clear();
            ds.FKSchematyWykaz.Clear();
            ds.FKRozrachTran.Clear();

            // Transactions are loaded whatever the filter is.
            FKRozrachTran.DajWszystkoFrmFKRozrachTran(ds, this.okres);

            // A non-empty filter switches all three loaders to their register-kind variants.
            if (rdRejestru != "")
            {
                FKSchematyWykaz.DajWszystkoFrmSchematyDekretacjiRdRejestru(ds, rdRejestru, this.okres);
                FKSchematyDef.DajWszystkoFrmSchematyDekretacjiRdRejestru(ds, rdRejestru, this.okres);
                FKSchematyDefKont.DajWszystkoFrmFKSchematyDekretacjiOkno2DMRdRejestru(ds, rdRejestru, this.okres);
            }
            else
            {
                FKSchematyWykaz.DajWszystkoFrmSchematyDekretacji(ds, this.okres);
                FKSchematyDef.DajWszystkoFrmSchematyDekretacji(ds, this.okres);
                FKSchematyDefKont.DajWszystkoFrmFKSchematyDekretacjiOkno2DM(ds, this.okres);
            }
            // PozDek is the position padded to 3 digits, a slash, then the decree padded to 5:
            // position 7 and decree 12 give "007/00012". PadLeft never truncates, so 1234 stays
            // "1234".
            foreach (DSSchematyDekretacji.FKSchematyDefRow r in ds.FKSchematyDef.Rows)
            {
                r.PozDek = r.NrPozycjiKs.ToString().PadLeft(3, '0') + "/" + r.NrDekretu.ToString().PadLeft(5, '0');
            }
        }

        public void GetData(DSSchematyDekretacji ds, String[] tabRdRejestru)
        {
            ds.FKSchematyDefKont.Clear();
            ds.FKSchematyDef.Clear();
            ds.FKSchematyWykaz.Clear();
            ds.FKRozrachTran.Clear();

            FKRozrachTran.DajWszystkoFrmFKRozrachTran(ds, this.okres);

            // Joins the kinds with ", ", so {"KA","BP"} becomes "KA, BP". An empty array yields
            // "", which is still passed to the TabRdRejestru loaders. This local hides the field,
            // so the field is not changed.
            String rdRejestru = "";
            foreach (String rdr in tabRdRejestru)
            {
                if (rdRejestru != "")
                {
                    rdRejestru += ", ";
                }
                rdRejestru += rdr;
            }
            FKSchematyWykaz.DajWszystkoFrmSchematyDekretacjiTabRdRejestru(ds, rdRejestru, this.okres);
            FKSchematyDef.DajWszystkoFrmSchematyDekretacjiTabRdRejestru(ds, rdRejestru, this.okres);
            FKSchematyDefKont.DajWszystkoFrmFKSchematyDekretacjiOkno2DMTabRdRejestru(ds, rdRejestru, this.okres);
            // Builds the same display key as in GetData above.
            foreach (DSSchematyDekretacji.FKSchematyDefRow r in ds.FKSchematyDef.Rows)
            {
                r.PozDek = r.NrPozycjiKs.ToString().PadLeft(3, '0') + "/" + r.NrDekretu.ToString().PadLeft(5, '0');
            }
        }

        public void GetDataRodzajeRejestrow(DSSchematyDekretacji ds)
        {
            // The table is cleared first so that repeated calls do not pile up rows.
            ds.FKRejestryRodzaje.Clear();
            FKRejestryRodzaje.DajWszystkoOkresOBezBO(ds, this.okres);
        }

        internal FKSchematyWykaz DopiszWykaz(DSSchematyDekretacji ds, IWin32Window oknoRodzica)
        {
            // Opens the list-entry form in add mode on the caller's dataset and returns what the
            // form's Dopisz returns.
            using (FrmSchematyDekretacjiOkno1DM f = new FrmSchematyDekretacjiOkno1DM(upr, this, ds, okres))
            {
                return f.Dopisz(oknoRodzica);
            }
        }

        /// <summary>
        /// Saves the entry without opening a transaction of its own.
        /// </summary>
        internal void DopiszWykazInt(FKSchematyWykaz ent)
        {
            ent.Dopisz();
        }

        internal FKSchematyWykaz ModyfikujWykaz(FKSchematyWykaz ent, DSSchematyDekretacji ds, IWin32Window oknoRodzica)
        {
            using (FrmSchematyDekretacjiOkno1DM f = new FrmSchematyDekretacjiOkno1DM(upr, this, ds, okres))
            {
                return f.Modyfikuj(ent, oknoRodzica);
            }
        }

        internal FKSchematyDef ModyfikujDefinicje(FKSchematyDef ent, IWin32Window oknoRodzica)
        {
            // The form receives the definition's position and decree numbers, both read through
            // .Value so they must not be null. It also receives the list entry fetched by period
            // and scheme symbol, and opens in Dekret mode.
            using (FrmSchematyDekretacjiOkno2DM f = new FrmSchematyDekretacjiOkno2DM(ent.nrPozycjiKs.Value, ent.nrDekretu.Value, upr, this, FKSchematyWykaz.DajObiekt(ent.okresO, ent.sySchematu), FrmSchematyDekretacjiOkno2DM.Tryb.Dekret, okres))
            {
                return f.Modyfikuj(ent, oknoRodzica);
            }
        }

        internal void ModyfikujWykazInt(FKSchematyWykaz ent, bool czysc)
        {
            // The update and the optional clearing share one transaction, so either both are
            // committed or neither is.
            DostepBd db = upr.DajDostepBd();
            db.OtworzPolaczenie();
            db.OtworzTransakcje();

            try
            {
                ent.Modyfikuj();
                if (czysc)
                {
                    // Clears decree content for every definition of this scheme in the period, not
                    // only for one decree.
                    FKSchematyDef.WyczyscTrescDekretuDlaSySchematu(ent.sySchematu, okres);
                }
                db.ZamknijTransakcje(true);
                db.ZamknijPolaczenie();
            }
            catch (Exception e)
            {
                db.ZamknijTransakcje(false);
                db.ZamknijPolaczenie();
                throw e;
            }
        }

        internal void UsunWykaz(FKSchematyWykaz ent)
        {
            DialogResult ch = DialogResult.No;
            // Asks for confirmation, with a stronger message when the scheme still has
            // definitions; only Yes deletes the entry.
            if (FKSchematyDef.IleDefinicjiWSchemacie(ent.sySchematu, okres) > 0)
            {
                ch = MessageBox.Show("Usuwany schemat " + ent.sySchematu + " posiada definicje. Usunąć?", "Uwaga!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            else
            {
                ch = MessageBox.Show("Usunąć?", "Uwaga!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            if (ch == DialogResult.Yes)
            {
                ent.Usun();
            }
        }

        internal bool SprawdzDU(String konto)
        {
            FKParGlob ip = null;
            // All four parameters must exist and have non-empty text, because [0] on an empty
            // string throws. Any failure shows the error and returns false.
            Char znakR = '\0', znakSOtw = '\0', znakSZam = '\0';
            try
            {
                ip = FKParGlob.DajObiekt(okres.okresO, "02DlSynt");
                znakR = FKParGlob.DajObiekt(okres.okresO, "10ZnakR").tekstParam[0];
                znakSOtw = FKParGlob.DajObiekt(okres.okresO, "20ZnakSOtw").tekstParam[0];
                znakSZam = FKParGlob.DajObiekt(okres.okresO, "30ZnakSZam").tekstParam[0];
            }
            catch
            {
                OknaDialogowe.ErrorSzablon("Brak parametrów systemu FK. Zainstaluj parametry");
                return false;
            }

            try
            {
                // Takes the account prefix whose length comes from the "02DlSynt" parameter text,
                // e.g. "3" and "201-05" give "201". Returns true when the lookup finds at least
                // one row. A non-numeric length or an account shorter than that length lands in
                // the catch and returns false.
                if (FKKontaDU.WykazKontoDU(konto.Substring(0, Int32.Parse(ip.tekstParam)), znakR, znakSOtw, znakSZam, okres).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        internal FKSchematyDef DopiszPozycje(int nrPozycji, int nrDekretu, Uprawnienia upr, CntrlSchematyDekretacji cntrl, FKSchematyWykaz wykaz, FrmSchematyDekretacjiOkno2DM.Tryb tryb, IWin32Window oknoRodzica)
        {
            // The form gets the upr argument, which hides the field of the same name, together
            // with this controller and okres.
            using (FrmSchematyDekretacjiOkno2DM f = new FrmSchematyDekretacjiOkno2DM(nrPozycji, nrDekretu, upr, this, wykaz, tryb, okres))
            {
                return f.Dopisz(oknoRodzica);
            }
        }

        internal void DopiszPozycjeInt(List<FKSchematyDefKont> konta, List<FKSchematyDefDU> du, FKSchematyDef def, FrmSchematyDekretacjiOkno2DM.Tryb tryb)
        {
            XInfra.KontrolkaKonto.KontrolkaKonto kNowa = new Infra.XInfra.KontrolkaKonto.KontrolkaKonto();
            kNowa.Uprawnienia = this.upr;
            kNowa.Ksiegowalny = false;
            kNowa.Wymagane = false;

            DostepBd db = upr.DajDostepBd();
            db.OtworzPolaczenie();
            db.OtworzTransakcje();

            try
            {
                // With a null def only the account and DU lists are saved.
                if (def != null)
                {
                    // Renumbering runs before def.Dopisz and inside the same transaction. In
                    // Pozycja mode it is keyed by scheme and position; otherwise the decree number
                    // is used as well.
                    if (tryb == FrmSchematyDekretacjiOkno2DM.Tryb.Pozycja)
                    {
                        FKSchematyDef.PrzenumerujPozycje(def.sySchematu, def.nrPozycjiKs, okres);
                    }
                    else
                    {
                        FKSchematyDef.PrzenumerujDekrety(def.sySchematu, def.nrPozycjiKs, def.nrDekretu, okres);
                    }

                    // Each non-null account is saved through a fresh KontrolkaKonto, with
                    // ZapiszKonta(false), before the definition row is inserted.
                    if (def.kontoMA != null)
                    {
                        new Infra.XInfra.KontrolkaKonto.KontrolkaKonto() { Konto = def.kontoMA }.ZapiszKonta(false);
                    }
                    if (def.kontoWN != null)
                    {
                        new Infra.XInfra.KontrolkaKonto.KontrolkaKonto() { Konto = def.kontoWN }.ZapiszKonta(false);
                    }
                    def.Dopisz();
                }

                // Account and DU rows are inserted in list order after the definition; a failure
                // rolls back these rows, the renumbering and the definition together.
                for (int i = 0; i < konta.Count; i++)
                {
                    konta[i].Dopisz();
                }
                for (int i = 0; i < du.Count; i++)
                {
                    du[i].Dopisz();
                }
                db.ZamknijTransakcje(true);
                db.ZamknijPolaczenie();
            }
            catch (Exception e)
            {
                db.ZamknijTransakcje(false);
                db.ZamknijPolaczenie();
                throw e;
            }
        }

        internal void ModyfikujPozycjeInt(List<FKSchematyDefKont> konta, List<FKSchematyDefDU> du, FKSchematyDef def)
        {
            DostepBd db = upr.DajDostepBd();
            db.OtworzPolaczenie();
            db.OtworzTransakcje();
            try
            {
                if (def != null)
                {
                    def.Modyfikuj();
                }

                // The stored accounts and DU rows for this decree are deleted and then rebuilt
                // from the lists, so the lists must hold the complete set.
                FKSchematyDefKont.UsunKontaDlaDekretu(def.sySchematu, (int)def.nrPozycjiKs, (int)def.nrDekretu, this.okres);
                FKSchematyDefDU.UsunDUDlaDekretu(def.sySchematu, (int)def.nrPozycjiKs, (int)def.nrDekretu, this.okres);

                for (int i = 0; i < konta.Count; i++)
                {
                    konta[i].Dopisz();
                }
                for (int i = 0; i < du.Count; i++)
                {
                    du[i].Dopisz();
                }
                db.ZamknijTransakcje(true);
                db.ZamknijPolaczenie();
            }
            catch (Exception e)
            {
                db.ZamknijTransakcje(false);
                db.ZamknijPolaczenie();
                throw e;
            }
        }

        internal void UsunDefInternal(FKSchematyDef ent)
        {
            using (var transakcja = new TransakcjaBDDostepBd(this.upr.DajDostepBd()))
            {
                // The old numbers are captured before deletion because they decide which rows are
                // renumbered.
                int staryNrDekretu = (int)ent.nrDekretu;
                int staryNrPozycjiKS = (int)ent.nrPozycjiKs;

                DSSchematyDekretacji ds = new DSSchematyDekretacji();
                // Takes a snapshot of every definition of the scheme before the delete, to drive
                // the renumbering loop.
                FKSchematyDef.DajWszystkoOkresOSySchematu(ds, (int)ent.okresO, ent.sySchematu);

                // A count of 1 means this decree was the last one in its position, so the position
                // itself disappears.
                int iloscDekretow = ds.FKSchematyDef.Where(r => r.NrPozycjiKs == staryNrPozycjiKS).Count();

                ent.Usun();

                // The deleted row is also removed from the snapshot so the loop below does not
                // renumber it.
                var stary = ds.FKSchematyDef.FindByOkresOSySchematuNrPozycjiKsNrDekretu((short)ent.okresO, ent.sySchematu, (short)ent.nrPozycjiKs, (short)ent.nrDekretu);
                if (stary != null)
                {
                    stary.Delete();
                    ds.FKSchematyDef.AcceptChanges();
                }

                // If the position vanished, every later position moves down by one: deleting the
                // only decree of position 2 turns 3/1 into 2/1 and 4/2 into 3/2. Otherwise later
                // decrees in the same position move down: deleting 2/2 from 2/1..2/4 turns 2/3
                // into 2/2 and 2/4 into 2/3. Modyfikuj receives the row's old numbers to locate
                // the stored record.
                foreach (var r in ds.FKSchematyDef)
                {
                    if (iloscDekretow == 1 && r.NrPozycjiKs > staryNrPozycjiKS)
                    {
                        var fk = FKSchematyDef.DataRow2FKSchematyDef(r);
                        fk.nrPozycjiKs = fk.nrPozycjiKs - 1;
                        fk.Modyfikuj((int)r.NrPozycjiKs, (int)r.NrDekretu);
                    }
                    else if (r.NrPozycjiKs == staryNrPozycjiKS && r.NrDekretu > staryNrDekretu)
                    {
                        var fk = FKSchematyDef.DataRow2FKSchematyDef(r);
                        fk.nrDekretu = fk.nrDekretu - 1;
                        fk.Modyfikuj((int)r.NrPozycjiKs, (int)r.NrDekretu);
                    }
                }

                // This line is reached only when the delete and every renumbering succeeded.
                transakcja.ZatwierdzPrzyDispose();
            }
        }

        internal FKSchematyWykaz Kopia(FKSchematyWykaz ent, IWin32Window oknoRodzica)
        {
            using (FrmSchematyDekretacjiKopia f = new FrmSchematyDekretacjiKopia(this, upr, okres))
            {
                // Opens the copy form for the given entry and returns whatever the form returns.
                return f.Pokaz(ent, oknoRodzica);
            }
        }

        internal void GetDataWydrukW(DSSchematyDekretacjiWydrukW dsWydrukW)
        {
            // Loads the list printout data for the period without applying rdRejestru.
            FKSchematyWykaz.DajWszystkoFrmSchematyDekretacjiWydrukW(dsWydrukW, this.okres);
        }

        internal void GetDataWydrukS(DSSchematyDekretacjiWydrukS dsWydrukS)
        {
            dsWydrukS.FKSchematyDef.Clear();
            FKSchematyDef.DajWszystkoFrmSchematyDekretacjiWydrukS(dsWydrukS, this.okres);
        }

        internal void GetDetailDataWydrukS(DSSchematyDekretacjiWydrukS dsWydrukS, String sySchematu, int nrPozycjiKs, int nrDekretu)
        {
            // Both detail tables are cleared so that only the selected decree's DU and account
            // rows remain.
            dsWydrukS.FKSchematyDefDU.Clear();
            dsWydrukS.FKSchematyDefKont.Clear();
            FKSchematyDefDU.DajWszystkoFrmSchematyDekretacjiWydrukS(dsWydrukS, sySchematu, nrPozycjiKs, nrDekretu, this.okres);
            FKSchematyDefKont.DajWszystkoFrmSchematyDekretacjiWydrukS(dsWydrukS, sySchematu, nrPozycjiKs, nrDekretu, this.okres);
        }

        public void GetWykazDataWydrukS(DSSchematyDekretacjiWydrukS ds)
        {
            // Uses the unfiltered list loader, whatever rdRejestru holds.
            ds.FKSchematyWykaz.Clear();
            FKSchematyWykaz.DajWszystkoFrmSchematyDekretacji(ds, this.okres);
        }
    }
}
