/*
 * A WinForms user control for the VAT declaration settings of a document: whether VAT is recorded
 * from invoice lines, whether those lines are in currency, the moment-of-obligation code, the VAT
 * qualification date, the VAT7 declaration month and an optional earlier period whose declaration
 * is corrected. _UstawDane loads the option flags and lists, then fills every control under two
 * flags: one silences DaneChanged, the other can freeze the stored values. After that, each
 * control's change handler writes into a DaneWprowadzone property, whose setter raises DaneChanged
 * only when the value really differs. A change to the moment code or to the invoice dates
 * recomputes the qualification date and declaration month through ObsDokFunkcje.FUNUstalOkresVat.
 */
namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    using Infra.Bezpieczenstwo;
    using Infra.Formy;
    using Infra.NFK.WprowadzanieDokumentow.Funkcje;
    using Infra.Typy;
    using Infra.XInfra;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    
    public class UcEwidencjaVATWaluta : UserControl
    {
        #region Pola
        /// <summary>
        /// Rights passed in by _UstawDane; here they are only handed on to the moment search
        /// dialog.
        /// </summary>
        private Uprawnienia upr = null;

        /// <summary>
        /// Reporting-period set, year and month of the document, all set by _UstawDane; mies 0
        /// makes OdswiezDaneFKFunKWVAT start from January of rok.
        /// </summary>
        private int okresO = 0;
        private int rok = 0;
        private int mies = 0;

        /// <summary>
        /// Invoice dates last passed to _UstawDaneZFaktury, kept so that a call with the same four
        /// dates skips the recalculation.
        /// </summary>
        DateTime? dataWystawienia = null;
        DateTime? dataDostawy = null;
        DateTime? terminZaplaty = null;
        DateTime? dataWplywu = null;
        

        FKRejestry rejestrVAT = null;
        /// <summary>
        /// While true, OnDaneChanged raises nothing, though values still change. Code that sets it
        /// saves and restores the old value, so nested calls don't clear it early.
        /// </summary>
        bool blokadaZdarzeniaDaneChanged = false;

        /// <summary>
        /// While true, every DaneWprowadzone setter ignores assignments. This stops control events
        /// fired while _UstawDane fills the controls from overwriting the values it is about to
        /// show.
        /// </summary>
        bool blokadaZmianyWartosciWlasciwosci = false;

        /// <summary>
        /// Option objects looked up by okresO in _UstawDane. Each is fetched only while still null,
        /// so later calls keep the first objects and the flags copied from them.
        /// </summary>
        private FKZarzadzanieDowGlob p010 = null;

        private FKZarzadzanieDowGlob p020 = null;

        private FKZarzadzanieDowGlob p030 = null;

        private FKZarzadzanieDowGlob p040 = null;

        private FKZarzadzanieDowGlob p050 = null;

        /// <summary>
        /// The combo items are these exact instances. Handlers compare SelectedItem with them by
        /// reference, so a new KodOpis with the same code would not match.
        /// </summary>
        KodOpis EwidencjaVatNaPodstawieFakturyTak = new KodOpis("Tak", "Tak");
        KodOpis EwidencjaVatNaPodstawieFakturyNie = new KodOpis("Nie", "Nie");

        KodOpis PozycjeFakturyWWalucieTak = new KodOpis("Tak", "Tak");
        KodOpis PozycjeFakturyWWalucieNie = new KodOpis("Nie", "Nie");

        /// <summary>
        /// Backing values of the DaneWprowadzone properties; null means nothing chosen yet.
        /// </summary>
        bool? czyVatNaPodstawieFaktury = null;
        bool? czyPozycjeFakturyWWalucie = null;

        FKFunKwVat momentVat = null;
        DateTime? dataObVat = null;
        RokMiesiac? rokMcVat = null;
        bool czyKorektaDeklaracji = false;
        RokMiesiac? rokMcKorektyDeklaracji = null;
        #endregion

        #region Właściwości 

        /// <summary>
        /// Option flags copied from the p0x0 objects; WlaczWylaczKontrolki treats null as false.
        /// </summary>
        public bool? VCzyEdycjaFunKwVatBRAK
        {
            get;
            private set;
        }

        public bool? VCzyEdycjaFunKwVatJEST
        {
            get;
            private set;
        }

        public bool? VCzyEdycjaDataObVat
        {
            get;
            private set;
        }

        public bool? VCzyEdycjaMiesVat
        {
            get;
            private set;
        }

        public bool? VCzyEdycjaKorDeklaracji
        {
            get;
            private set;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool? DaneWprowadzoneCzyVatNaPodstawieFaktury
        {
            get
            {
                return czyVatNaPodstawieFaktury;
            }
            // Nullable Equals counts two nulls as equal, so assigning null over null raises
            // nothing; every setter here changes and notifies only on a real difference.
            set
            {
                if (!blokadaZmianyWartosciWlasciwosci && !czyVatNaPodstawieFaktury.Equals(value))
                {
                    czyVatNaPodstawieFaktury = value;
                    OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool? DaneWprowadzoneCzyPozycjeFakturyWWalucie
        {
            get
            {
                return czyPozycjeFakturyWWalucie;
            }
            set
            {
                if (!blokadaZmianyWartosciWlasciwosci && !czyPozycjeFakturyWWalucie.Equals(value))
                {
                    czyPozycjeFakturyWWalucie = value;
                    OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public FKFunKwVat DaneWprowadzoneMomentVat
        {
            get
            {
                return momentVat;
            }
            set
            {
                if (!blokadaZmianyWartosciWlasciwosci && momentVat != value)
                {
                    momentVat = value;
                    OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DateTime? DaneWprowadzoneDataObowiazkuVat
        {
            get
            {
                return dataObVat;
            }
            set
            {
                if (!blokadaZmianyWartosciWlasciwosci && !dataObVat.Equals(value))
                {
                    dataObVat = value;
                    OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public RokMiesiac? DaneWprowadzoneRokMiesiacVat
        {
            get
            {
                return rokMcVat;
            }
            set
            {
                if (!blokadaZmianyWartosciWlasciwosci && !rokMcVat.Equals(value))
                {
                    rokMcVat = value;
                    OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool DaneWprowadzoneCzyKorektaDeklaracji
        {
            get
            {
                return czyKorektaDeklaracji;
            }
            set
            {
                if (!blokadaZmianyWartosciWlasciwosci && !czyKorektaDeklaracji.Equals(value))
                {
                    czyKorektaDeklaracji = value;
                    OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public RokMiesiac? DaneWprowadzoneRokMiesiacKorektyDeklaracji
        {
            get
            {
                return rokMcKorektyDeklaracji;
            }
            set
            {
                if (!blokadaZmianyWartosciWlasciwosci && !rokMcKorektyDeklaracji.Equals(value))
                {
                    rokMcKorektyDeklaracji = value;
                    OnDaneChanged();
                }
            }
        }    
        #endregion

        #region Konstruktory
        /// <summary>
        /// Fills the two Tak/Nie lists with the field instances; InitializeComponent must run first
        /// because it creates the combos.
        /// </summary>
        public UcEwidencjaVATWaluta()
        {
            InitializeComponent();

            cmbCzyVATNaPodstawieFaktury.Items.AddRange(new object[] { EwidencjaVatNaPodstawieFakturyTak,
                                                                      EwidencjaVatNaPodstawieFakturyNie});

            cmbCzyPozycjeFakturyWWalucie.Items.AddRange(new object[] { PozycjeFakturyWWalucieTak,
                                                                       PozycjeFakturyWWalucieNie});
        }
        #endregion

        #region Zdarzenia
        /// <summary>
        /// Raised from OnDaneChanged whenever a DaneWprowadzone property takes a new value outside
        /// a suppressed stretch.
        /// </summary>
        [Description("Zdarzenie wywoływane jeżeli zmieniły się dane wprowadzone na kontrolce")]
        public event EventHandler DaneChanged;
        #endregion

        #region Metody

        /// <summary>
        /// Loads the control for one document. With zastosujDaneWprowadzone true, the
        /// DaneWprowadzone values already held are kept and shown. With false, values the control
        /// produces while loading, such as the register's default moment and the recalculated date
        /// and month, replace them. In both cases DaneChanged stays silent until the method ends.
        /// </summary>
        public void _UstawDane( Uprawnienia upr
                              , int okresO
                              , int rok, int mies
                              , FKRejestry rejestr
                              , DateTime? dataWystawieniaFaktura
                              , DateTime? dataDostawyFaktura
                              , DateTime? terminZaplatyFaktura
                              , DateTime? dataWplywu

                              , bool zastosujDaneWprowadzone)
        {     
            this.upr = upr;

            this.okresO = okresO;

            this.rok = rok;
            this.mies = mies;

            // Suppression is set before any control is touched, since every step below fires
            // change handlers.
            blokadaZdarzeniaDaneChanged = true;

            this.blokadaZmianyWartosciWlasciwosci = zastosujDaneWprowadzone;

            // Each option's aktywny value becomes the matching VCzyEdycja flag: 010 the month, 020
            // the date, 030 the correction, 040 and 050 the moment code.
            if (p010 == null)
            {
                p010 = FKZarzadzanieDowGlob.DajObiekt(okresO, "010OPCJEREJ(VAT)");
                if (p010 != null) VCzyEdycjaMiesVat = p010.aktywny.Value;
            }
            if (p020 == null)
            {
                p020 = FKZarzadzanieDowGlob.DajObiekt(okresO, "020OPCJEREJ(VAT)");
                if (p020 != null) VCzyEdycjaDataObVat = p020.aktywny;
            }
            if (p030 == null)
            {
                p030 = FKZarzadzanieDowGlob.DajObiekt(okresO, "030OPCJEREJ(VAT)");
                if (p030 != null) VCzyEdycjaKorDeklaracji = p030.aktywny;
            }
            if (p040 == null)
            {
                p040 = FKZarzadzanieDowGlob.DajObiekt(okresO, "040OPCJEREJ(VAT)");
                if (p040 != null) VCzyEdycjaFunKwVatBRAK = p040.aktywny;
            }
            if (p050 == null)
            {
                p050 = FKZarzadzanieDowGlob.DajObiekt(okresO, "050OPCJEREJ(VAT)");
                if (p050 != null) VCzyEdycjaFunKwVatJEST = p050.aktywny;

            }

            // Fills the earlier-periods list first, because the cmbOkres lookup further down
            // searches it.
            GetDataOkresy();


            // Runs against the Tak/Nie selection left from the previous load. Setting the
            // selection below runs it again through the combo handler when the index changes.
            WlaczWylaczKontrolki();


            // The register goes in before the invoice dates because the recalculation they trigger
            // reads rejestrVAT and the moment code.
            _UstawRejestr(rejestr);
            _UstawDaneZFaktury(dataWystawieniaFaktura, dataDostawyFaktura, terminZaplatyFaktura, dataWplywu);


            // A missing value shows Nie here, while the currency question below defaults to Tak.
            if (DaneWprowadzoneCzyVatNaPodstawieFaktury.HasValue)
            {
                if (DaneWprowadzoneCzyVatNaPodstawieFaktury.Value)
                    cmbCzyVATNaPodstawieFaktury.SelectedItem = EwidencjaVatNaPodstawieFakturyTak;
                else
                    cmbCzyVATNaPodstawieFaktury.SelectedItem = EwidencjaVatNaPodstawieFakturyNie;

            }
            else
                cmbCzyVATNaPodstawieFaktury.SelectedItem = EwidencjaVatNaPodstawieFakturyNie;

            if (DaneWprowadzoneCzyPozycjeFakturyWWalucie.HasValue)
            {
                if (DaneWprowadzoneCzyPozycjeFakturyWWalucie.Value)
                    cmbCzyPozycjeFakturyWWalucie.SelectedItem = PozycjeFakturyWWalucieTak;
                else
                    cmbCzyPozycjeFakturyWWalucie.SelectedItem = PozycjeFakturyWWalucieNie;

            }
            else
                cmbCzyPozycjeFakturyWWalucie.SelectedItem = PozycjeFakturyWWalucieTak;

            // A stored moment code overrides the register default that _UstawRejestr has just
            // selected.
            if (DaneWprowadzoneMomentVat != null)
                cmbMoment.SelectedValue = DaneWprowadzoneMomentVat.syFunKwVat;
            else
                cmbMoment.SelectedIndex = -1;



            if (DaneWprowadzoneDataObowiazkuVat.HasValue)
                dtpDataZobPodatNoCHK.Value = DaneWprowadzoneDataObowiazkuVat.Value;
            else
                dtpDataZobPodatNoCHK.ValueIsDbNull = true;

            if (DaneWprowadzoneRokMiesiacVat.HasValue)
            {
                dtpOkresDeklaracjiVAT7NoCHK.Value = DaneWprowadzoneRokMiesiacVat.Value.PoczatekMiesiaca;
            }
            else
                dtpOkresDeklaracjiVAT7NoCHK.ValueIsDbNull = true;



            chkKorekta.Checked = DaneWprowadzoneCzyKorektaDeklaracji;

            if (DaneWprowadzoneRokMiesiacKorektyDeklaracji.HasValue)
            {
                // Unused here; it is null if bdsOkresy has no current row. That happens when
                // the list is empty, even though a stored correction period exists.
                var bdsWybranyOkres = bdsOkresy.Current != null ? (DSOknoDokumentu.FKOkresySprawozdawczeWczesniejszeCntrlRow)((DataRowView)bdsOkresy.Current).Row : null;
                // Pairs each row view with its typed row and searches only the typed rows. The
                // index found is the position in bdsOkresy, the combo's list. No match leaves
                // cmbOkres as it was.
                var a = from rv in bdsOkresy.Cast<DataRowView>()
                        select new { rv = rv, okr = (DSOknoDokumentu.FKOkresySprawozdawczeWczesniejszeCntrlRow)rv.Row };
                var idxWybranyOkres = a.Select(a1 => a1.okr).FirstIndexOf(okr => okr.Rok == DaneWprowadzoneRokMiesiacKorektyDeklaracji.Value.Rok && 
                                                                                okr.Mies == DaneWprowadzoneRokMiesiacKorektyDeklaracji.Value.Miesiac);
                                   
                    
                if (idxWybranyOkres >= 0)
                    cmbOkres.SelectedIndex = idxWybranyOkres;
          
            }
            else
                cmbOkres.SelectedIndex = -1;

            // Both flags drop only here, so handlers firing after this point raise DaneChanged
            // again.
            blokadaZdarzeniaDaneChanged = false;
            this.blokadaZmianyWartosciWlasciwosci = false;
        }

        /// <summary>
        /// Sets the register, reloads the moment codes allowed for it and preselects the register's
        /// own code. The caller's suppression flag is saved in a local of the same name and
        /// restored, so the method can run inside _UstawDane or alone without raising DaneChanged
        /// for this automatic selection.
        /// </summary>
        public void _UstawRejestr(FKRejestry rejestr)
        {
            this.rejestrVAT = rejestr;
            bool blokadaZdarzeniaDaneChanged = this.blokadaZdarzeniaDaneChanged;
            this.blokadaZdarzeniaDaneChanged = true;

            OdswiezDaneFKFunKWVAT();

            // Find returns -1 when the code is absent or there is no register; the combo then
            // keeps its current position.
            int idx = bdsMoment.Find(dsMain.FKFunKwVat.SyFunKwVatColumn.ColumnName, rejestr != null ? rejestr.syFunKwVat : null);
            if (idx >= 0)
                cmbMoment.SelectedIndex = idx;

            this.blokadaZdarzeniaDaneChanged = blokadaZdarzeniaDaneChanged;
        }

        public void _UstawDaneZFaktury(DateTime? dataWystawienia, DateTime? dataDostawy, DateTime? terminZaplaty, DateTime? dataWplywu)
        {
            // Repeating the same four dates triggers no recalculation. If any one date differs,
            // all four are copied and the date and month are recomputed.
            if (!this.dataWystawienia.Equals(dataWystawienia) || !this.dataDostawy.Equals(dataDostawy) || !this.terminZaplaty.Equals(terminZaplaty) || !this.dataWplywu.Equals(dataWplywu))
            {
                this.dataWystawienia = dataWystawienia;
                this.dataDostawy = dataDostawy;
                this.terminZaplaty = terminZaplaty;
                this.dataWplywu = dataWplywu;

                UstawWartoscDataZobVAT();
            }
        }


        #endregion

        #region Metody prywatne
        private void OnDaneChanged()
        {
            if (DaneChanged != null)
            {
                if (!blokadaZdarzeniaDaneChanged)
                    DaneChanged(this, EventArgs.Empty);
            }
        }

        

        /// <summary>
        /// Recomputes the qualification date and VAT7 month from the stored invoice dates, the
        /// current picker date (passed twice), the register kind and the moment text, using the
        /// reporting period of okresO, rok and mies. A CzyVatNalezny result may clear either
        /// picker, while a CzyVatNaliczony result sets both. Setting a picker fires its
        /// ValueChanged handler, which stores the value. Any exception ends the method quietly,
        /// leaving whatever was not yet assigned unchanged.
        /// </summary>
        private void UstawWartoscDataZobVAT()
        {
            try
            {
                FKOkresySprawozdawcze okresSprawozdawczy = FKOkresySprawozdawcze.DajObiekt( okresO, rok, mies);

                FUNUstalOkresVat test = ObsDokFunkcje.FUNUstalOkresVat(dataWystawienia, terminZaplaty, (dtpDataZobPodatNoCHK.ValueIsDbNull == false) ? (DateTime?)dtpDataZobPodatNoCHK.Value : null, dataDostawy, null, dataWplywu, (dtpDataZobPodatNoCHK.ValueIsDbNull == false) ? (DateTime?)dtpDataZobPodatNoCHK.Value : null, okresSprawozdawczy, rejestrVAT.rdRejestru, cmbMoment.Text);
                if (test.CzyVatNalezny == true)
                {
                    if (test.DataObVatNalezny != null)
                        dtpDataZobPodatNoCHK.Value = test.DataObVatNalezny.Value;
                    else
                        dtpDataZobPodatNoCHK.ValueIsDbNull = true;

                    if (test.RokVatNalezny != null)
                        dtpOkresDeklaracjiVAT7NoCHK.Value = new DateTime(test.RokVatNalezny.Value, test.MiesiacVatNalezny.Value, 1);
                    else
                        dtpOkresDeklaracjiVAT7NoCHK.ValueIsDbNull = true;
                }
                else if (test.CzyVatNaliczony == true)
                {
                    dtpDataZobPodatNoCHK.Value = test.DataObVatNaliczony.Value;
                    dtpOkresDeklaracjiVAT7NoCHK.Value = new DateTime(test.RokVatNaliczony.Value, test.MiesiacVatNaliczony.Value, 1);
                }              

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Choosing Tak in the first combo locks the date, month, correction and moment fields.
        /// Otherwise each field is editable only if its option flag is true. Only
        /// VCzyEdycjaFunKwVatJEST governs the moment combo.
        /// </summary>
        private void WlaczWylaczKontrolki()
        {
            bool wlaczObsluzVat7 = false;
            if (cmbCzyVATNaPodstawieFaktury.SelectedItem != null  && cmbCzyVATNaPodstawieFaktury.SelectedItem == EwidencjaVatNaPodstawieFakturyTak)
                wlaczObsluzVat7 = true;
            else
                wlaczObsluzVat7 = false;

            dtpOkresDeklaracjiVAT7NoCHK.Enabled = !wlaczObsluzVat7 && VCzyEdycjaMiesVat.GetValueOrDefault(false);
            dtpDataZobPodatNoCHK.Enabled = !wlaczObsluzVat7 && VCzyEdycjaDataObVat.GetValueOrDefault(false);
            chkKorekta.Enabled = !wlaczObsluzVat7 && VCzyEdycjaKorDeklaracji.GetValueOrDefault(false);

            // The period combo is usable only while the correction box is both enabled and ticked.
            cmbOkres.Enabled = chkKorekta.Enabled && chkKorekta.Checked;

            bool edycjaMoment = VCzyEdycjaFunKwVatJEST.GetValueOrDefault(false);
            cmbMoment.Enabled = !wlaczObsluzVat7 && edycjaMoment;
        }

        /// <summary>
        /// Rebuilds the moment-code table behind bdsMoment from the register kind: jakVat '1' loads
        /// A, '2' loads B and anything else loads both. With no register, the array stays empty and
        /// the table stays cleared. Codes are loaded from day 1 of the document month, or of
        /// January when mies is 0. Errors are swallowed after Clear, so the table can be left
        /// partly filled.
        /// </summary>
        private void OdswiezDaneFKFunKWVAT()
        {
            dsMain.FKFunKwVat.Clear();
            try
            {
                char[] typVat = new char[0];
                if (rejestrVAT != null)
                {
                    FKRejestryRodzaje rejestry = FKRejestryRodzaje.DajObiekt(rejestrVAT.okresO.Value, rejestrVAT.rdRejestru);
                    if (rejestry.jakVat == '1')
                        typVat = new char[] { 'A' };
                    else if (rejestry.jakVat == '2')
                        typVat = new char[] { 'B' };
                    else
                        typVat = new char[] { 'A', 'B' };
                }

                for (int i = 0; i < typVat.Length; i++)
                {
                    if (mies == 0)
                        FKFunKwVat.DajWszystkoJakiVatDataObOd(dsMain, typVat[i], new DateTime(rok, 1, 1));
                    else
                        FKFunKwVat.DajWszystkoJakiVatDataObOd(dsMain, typVat[i], new DateTime(rok, mies, 1));
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Reloads the list behind bdsOkresy with the monthly periods earlier than the current one.
        /// If the current period isn't found, the list stays empty and cmbOkres offers nothing.
        /// </summary>
        private void GetDataOkresy()
        {
            FKOkresySprawozdawcze okres = FKOkresySprawozdawcze.DajObiekt(okresO,rok,mies);
            dsMain.FKOkresySprawozdawczeWczesniejszeCntrl.Clear();
            if(okres!=null)
                FKOkresySprawozdawcze.DajOkresySprawozdawczeWczesniejszeOdTylkoMiesieczne(dsMain, okres);


        }


        #region Zdarzenia wywołane z kontrolki

        /// <summary>
        /// Displays each KodOpis item by its Opis.
        /// </summary>
        private void cmbCzyVATNaPodstawieFaktury_Format(object sender, ListControlConvertEventArgs e)
        {
            KodOpis ew = (KodOpis)e.ListItem;
            e.Value = ew.Opis;
        }

        /// <summary>
        /// Control enabling runs with DaneChanged suppressed. The old flag is restored before the
        /// property is set, so only the property change itself can raise the event.
        /// </summary>
        private void cmbCzyVATNaPodstawieFaktury_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool blokadaZdarzeniaDaneChangedOld = blokadaZdarzeniaDaneChanged;
            blokadaZdarzeniaDaneChanged = true;

            WlaczWylaczKontrolki();

            blokadaZdarzeniaDaneChanged = blokadaZdarzeniaDaneChangedOld;

            DaneWprowadzoneCzyVatNaPodstawieFaktury = (cmbCzyVATNaPodstawieFaktury.SelectedItem == EwidencjaVatNaPodstawieFakturyTak);
        }

        private void cmbCzyPozycjeFakturyWWalucie_Format(object sender, ListControlConvertEventArgs e)
        {
            KodOpis ew = (KodOpis)e.ListItem;
            e.Value = ew.Opis;
        }

        private void cmbCzyPozycjeFakturyWWalucie_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Anything other than the Tak instance, including no selection, stores false.
            DaneWprowadzoneCzyPozycjeFakturyWWalucie = (cmbCzyPozycjeFakturyWWalucie.SelectedItem == PozycjeFakturyWWalucieTak);
        }

        /// <summary>
        /// Opens the moment search for the current reporting period. A chosen row is written into
        /// the combo text, which fires cmbMoment_TextChanged.
        /// </summary>
        private void cmbMoment_BtnSzukajClick(object sender, EventArgs e)
        {
            CntrlFKFunKwVat sfd = new CntrlFKFunKwVat(upr, XOkresy.DajXOkres(okresO));
            FKFunKwVat wybranyWiersz = sfd.Szukaj(this);

            if (wybranyWiersz != null)
                cmbMoment.Text = wybranyWiersz.syFunKwVat;
        }

        /// <summary>
        /// Any text change, typed or set by code, looks the code up and recalculates the date and
        /// month with it.
        /// </summary>
        private void cmbMoment_TextChanged(object sender, EventArgs e)
        {
            DaneWprowadzoneMomentVat = FKFunKwVat.DajObiekt(cmbMoment.Text);
            UstawWartoscDataZobVAT();
        }

        private void chkKorekta_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps cmbOkres enabling in step with the box, under the same rule as
            // WlaczWylaczKontrolki.
            cmbOkres.Enabled = chkKorekta.Enabled && chkKorekta.Checked;
            DaneWprowadzoneCzyKorektaDeklaracji = chkKorekta.Checked;


        }

        /// <summary>
        /// Blocks a correction period not earlier than the document's own year and month. For a
        /// document in 2024-05, choosing 2024-04 passes validation and 2024-05 fails.
        /// </summary>
        private void cmbOkres__CustomValidation(object sender, Infra.Formy.CustomValidationEventArgs e)
        {
            // A disabled combo, or one with no current row, passes validation.
            if (this.cmbOkres.Enabled)
            {
                var wybranyOkres = bdsOkresy.Current != null ? (DSOknoDokumentu.FKOkresySprawozdawczeWczesniejszeCntrlRow)((DataRowView)bdsOkresy.Current).Row : null;
                if (wybranyOkres != null)
                {
                    RokMiesiac korektaza = new RokMiesiac(wybranyOkres.Rok, wybranyOkres.Mies);
                    RokMiesiac biezacy = new RokMiesiac(this.rok, this.mies);
                    if (!(korektaza < biezacy))
                    {
                        e.CriticalError = true;
                        e.ErrorMessage = "Dokument zakwalifikowany do złego okresu korekty deklaracji VAT";
                    }
                }
            }
        }

        private void cmbOkres_TextChanged(object sender, EventArgs e)
        {
            // Stores the period only for a real selection; clearing the combo leaves the stored
            // period as it was.
            if (cmbOkres.SelectedIndex >= 0 && bdsOkresy.Current != null)
            {
                var r = (DSOknoDokumentu.FKOkresySprawozdawczeWczesniejszeCntrlRow)((DataRowView)bdsOkresy.Current).Row;
                DaneWprowadzoneRokMiesiacKorektyDeklaracji = (new RokMiesiac(r.Rok, r.Mies));
            }
        }

        private void dtpDataZobPodatNoCHK_ValueChanged(object sender, EventArgs e)
        {
            // An emptied picker stores null.
            DaneWprowadzoneDataObowiazkuVat = dtpDataZobPodatNoCHK.ValueIsDbNull ? null : (DateTime?)dtpDataZobPodatNoCHK.Value;
        }

        private void dtpOkresDeklaracjiVAT7NoCHK_ValueChanged(object sender, EventArgs e)
        {
            // An emptied picker stores null; otherwise the picker date is wrapped in a RokMiesiac.
            DaneWprowadzoneRokMiesiacVat = dtpOkresDeklaracjiVAT7NoCHK.ValueIsDbNull ? null : (RokMiesiac?)new RokMiesiac(dtpOkresDeklaracjiVAT7NoCHK.Value);
        }


        #endregion

        #endregion

        #region Kod generowany przez projektanta

        /// <summary>
        /// Holds the binding sources created with it; Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Infra.Formy.InfraC1Combo infraC1Combo2;
        private System.Windows.Forms.GroupBox grbVAT;
        private System.Windows.Forms.Panel pnlDataZobowiazaniaBezChk;
        private Infra.Formy.InfraC1Combo cmbOkres;
        private Infra.Formy.InfraDateEdit dtpOkresDeklaracjiVAT7NoCHK;
        private System.Windows.Forms.CheckBox chkKorekta;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label27;
        private Infra.Formy.InfraDateEdit dtpDataZobPodatNoCHK;
        private System.Windows.Forms.Panel pnlObowiazekVAT;
        private Infra.Formy.InfraTextBox txtMoment;
        private Infra.Formy.InfraC1Combo cmbMoment;
        private System.Windows.Forms.BindingSource bdsMoment;
        /// <summary>
        /// Typed DataSet whose FKFunKwVat and FKOkresySprawozdawczeWczesniejszeCntrl tables feed
        /// bdsMoment and bdsOkresy.
        /// </summary>
        private DSOknoDokumentu dsMain;
        private System.Windows.Forms.Label lblMoment;
        private System.Windows.Forms.Panel pnlDataZobowiazaniaZChk;
        private System.Windows.Forms.ComboBox cmbCzyVATNaPodstawieFaktury;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.BindingSource bdsOkresy;
        private System.Windows.Forms.ComboBox cmbCzyPozycjeFakturyWWalucie;
        private System.Windows.Forms.Label label2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: three panels docked Top inside grbVAT, in the order Tak/Nie row,
        /// moment row, then dates row, at Locations 16, 39 and 62. It also wires the change
        /// handlers, binds cmbMoment and cmbOkres to dsMain through the binding sources, and starts
        /// cmbOkres disabled and required.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcEwidencjaVATWaluta));
            C1.Win.C1List.Style style6 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style7 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style8 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style9 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style10 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style11 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style12 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style13 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style14 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style15 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style16 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style17 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style18 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style19 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style20 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style21 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style22 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style23 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style24 = new C1.Win.C1List.Style();
            this.infraC1Combo2 = new Infra.Formy.InfraC1Combo();
            this.grbVAT = new System.Windows.Forms.GroupBox();
            this.pnlDataZobowiazaniaBezChk = new System.Windows.Forms.Panel();
            this.cmbOkres = new Infra.Formy.InfraC1Combo();
            this.bdsOkresy = new System.Windows.Forms.BindingSource(this.components);
            this.dsMain = new DSOknoDokumentu();
            this.dtpOkresDeklaracjiVAT7NoCHK = new Infra.Formy.InfraDateEdit();
            this.chkKorekta = new System.Windows.Forms.CheckBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.dtpDataZobPodatNoCHK = new Infra.Formy.InfraDateEdit();
            this.pnlObowiazekVAT = new System.Windows.Forms.Panel();
            this.txtMoment = new Infra.Formy.InfraTextBox();
            this.cmbMoment = new Infra.Formy.InfraC1Combo();
            this.bdsMoment = new System.Windows.Forms.BindingSource(this.components);
            this.lblMoment = new System.Windows.Forms.Label();
            this.pnlDataZobowiazaniaZChk = new System.Windows.Forms.Panel();
            this.cmbCzyPozycjeFakturyWWalucie = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbCzyVATNaPodstawieFaktury = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.infraC1Combo2)).BeginInit();
            this.grbVAT.SuspendLayout();
            this.pnlDataZobowiazaniaBezChk.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpOkresDeklaracjiVAT7NoCHK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataZobPodatNoCHK)).BeginInit();
            this.pnlObowiazekVAT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMoment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMoment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMoment)).BeginInit();
            this.pnlDataZobowiazaniaZChk.SuspendLayout();
            this.SuspendLayout();
            // 
            // infraC1Combo2
            // 
            this.infraC1Combo2._NazwaPola = "Deklaracja VAT: Moment powstania obowiązku VAT";
            this.infraC1Combo2._PierwszaWartosc = -1;
            this.infraC1Combo2._PozwalajNaPustyWybor = true;
            this.infraC1Combo2._Wymagane = false;
            this.infraC1Combo2.AddItemSeparator = ';';
            this.infraC1Combo2.AutoCompletion = true;
            this.infraC1Combo2.AutoDropDown = true;
            this.infraC1Combo2.BtnSzukajVisible = true;
            this.infraC1Combo2.Caption = "";
            this.infraC1Combo2.CaptionHeight = 17;
            this.infraC1Combo2.CaptionStyle = style1;
            this.infraC1Combo2.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.infraC1Combo2.ColumnCaptionHeight = 17;
            this.infraC1Combo2.ColumnFooterHeight = 17;
            this.infraC1Combo2.ContentHeight = 15;
            this.infraC1Combo2.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.infraC1Combo2.DisplayMember = "SyFunKwVat";
            this.infraC1Combo2.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.LeftDown;
            this.infraC1Combo2.DropDownWidth = 600;
            this.infraC1Combo2.EditorBackColor = System.Drawing.SystemColors.Window;
            this.infraC1Combo2.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.infraC1Combo2.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.infraC1Combo2.EditorHeight = 15;
            this.infraC1Combo2.EvenRowStyle = style2;
            this.infraC1Combo2.ExtendRightColumn = true;
            this.infraC1Combo2.FooterStyle = style3;
            this.infraC1Combo2.HeadingStyle = style4;
            this.infraC1Combo2.HighLightRowStyle = style5;
            this.infraC1Combo2.Images.Add(((System.Drawing.Image)(resources.GetObject("infraC1Combo2.Images"))));
            this.infraC1Combo2.ItemHeight = 15;
            this.infraC1Combo2.KolumnaOpisu = "NzFunkcji1";
            this.infraC1Combo2.KontrolkaOpisu = null;
            this.infraC1Combo2.LimitToList = true;
            this.infraC1Combo2.Location = new System.Drawing.Point(190, 0);
            this.infraC1Combo2.MatchEntryTimeout = 2000L;
            this.infraC1Combo2.MaxDropDownItems = 20;
            this.infraC1Combo2.MaxLength = 32767;
            this.infraC1Combo2.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.infraC1Combo2.Name = "infraC1Combo2";
            this.infraC1Combo2.NullText = null;
            this.infraC1Combo2.OddRowStyle = style6;
            this.infraC1Combo2.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.infraC1Combo2.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.infraC1Combo2.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.infraC1Combo2.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.infraC1Combo2.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.infraC1Combo2.SelectedStyle = style7;
            this.infraC1Combo2.Size = new System.Drawing.Size(220, 21);
            this.infraC1Combo2.Style = style8;
            this.infraC1Combo2.SuperBack = true;
            this.infraC1Combo2.TabIndex = 1;
            this.infraC1Combo2.ValueMember = "SyFunKwVat";
            this.infraC1Combo2.PropBag = resources.GetString("infraC1Combo2.PropBag");
            // 
            // grbVAT
            // 
            this.grbVAT.Controls.Add(this.pnlDataZobowiazaniaBezChk);
            this.grbVAT.Controls.Add(this.pnlObowiazekVAT);
            this.grbVAT.Controls.Add(this.pnlDataZobowiazaniaZChk);
            this.grbVAT.Dock = System.Windows.Forms.DockStyle.Top;
            this.grbVAT.Location = new System.Drawing.Point(0, 0);
            this.grbVAT.Name = "grbVAT";
            this.grbVAT.Size = new System.Drawing.Size(968, 89);
            this.grbVAT.TabIndex = 0;
            this.grbVAT.TabStop = false;
            this.grbVAT.Text = "Deklaracja VAT";
            // 
            // pnlDataZobowiazaniaBezChk
            // 
            this.pnlDataZobowiazaniaBezChk.Controls.Add(this.cmbOkres);
            this.pnlDataZobowiazaniaBezChk.Controls.Add(this.dtpOkresDeklaracjiVAT7NoCHK);
            this.pnlDataZobowiazaniaBezChk.Controls.Add(this.chkKorekta);
            this.pnlDataZobowiazaniaBezChk.Controls.Add(this.label30);
            this.pnlDataZobowiazaniaBezChk.Controls.Add(this.label27);
            this.pnlDataZobowiazaniaBezChk.Controls.Add(this.dtpDataZobPodatNoCHK);
            this.pnlDataZobowiazaniaBezChk.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDataZobowiazaniaBezChk.Location = new System.Drawing.Point(3, 62);
            this.pnlDataZobowiazaniaBezChk.Name = "pnlDataZobowiazaniaBezChk";
            this.pnlDataZobowiazaniaBezChk.Size = new System.Drawing.Size(962, 23);
            this.pnlDataZobowiazaniaBezChk.TabIndex = 2;
            // 
            // cmbOkres
            // 
            this.cmbOkres._NazwaPola = "Deklaracja VAT: Faktura wymaga sporządzenia korekty deklaracji VAT z okresu";
            this.cmbOkres._PierwszaWartosc = -1;
            this.cmbOkres._Wymagane = true;
            this.cmbOkres.AddItemSeparator = ';';
            this.cmbOkres.AutoCompletion = true;
            this.cmbOkres.AutoDropDown = true;
            this.cmbOkres.Caption = "";
            this.cmbOkres.CaptionHeight = 17;
            this.cmbOkres.CaptionStyle = style9;
            this.cmbOkres.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbOkres.ColumnCaptionHeight = 17;
            this.cmbOkres.ColumnFooterHeight = 17;
            this.cmbOkres.ColumnWidth = 100;
            this.cmbOkres.ContentHeight = 15;
            this.cmbOkres.DataSource = this.bdsOkresy;
            this.cmbOkres.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbOkres.DisplayMember = "OkresOpis";
            this.cmbOkres.DropDownWidth = 220;
            this.cmbOkres.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbOkres.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbOkres.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkres.EditorHeight = 15;
            this.cmbOkres.Enabled = false;
            this.cmbOkres.EvenRowStyle = style10;
            this.cmbOkres.ExtendRightColumn = true;
            this.cmbOkres.FooterStyle = style11;
            this.cmbOkres.HeadingStyle = style12;
            this.cmbOkres.HighLightRowStyle = style13;
            this.cmbOkres.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbOkres.Images"))));
            this.cmbOkres.ItemHeight = 15;
            this.cmbOkres.KolumnaOpisu = "Opis";
            this.cmbOkres.KontrolkaOpisu = null;
            this.cmbOkres.LimitToList = true;
            this.cmbOkres.Location = new System.Drawing.Point(803, 1);
            this.cmbOkres.MatchEntryTimeout = 2000L;
            this.cmbOkres.MaxDropDownItems = 20;
            this.cmbOkres.MaxLength = 32767;
            this.cmbOkres.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbOkres.Name = "cmbOkres";
            this.cmbOkres.NullText = null;
            this.cmbOkres.OddRowStyle = style14;
            this.cmbOkres.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbOkres.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbOkres.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbOkres.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbOkres.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbOkres.SelectedStyle = style15;
            this.cmbOkres.Size = new System.Drawing.Size(134, 21);
            this.cmbOkres.Style = style16;
            this.cmbOkres.SuperBack = true;
            this.cmbOkres.TabIndex = 5;
            this.cmbOkres.ValueMember = "OkresOpis";
            this.cmbOkres._CustomValidation += new Infra.Formy.ValidateControl(this.cmbOkres__CustomValidation);
            this.cmbOkres.TextChanged += new System.EventHandler(this.cmbOkres_TextChanged);
            this.cmbOkres.PropBag = resources.GetString("cmbOkres.PropBag");
            // 
            // bdsOkresy
            // 
            this.bdsOkresy.DataMember = "FKOkresySprawozdawczeWczesniejszeCntrl";
            this.bdsOkresy.DataSource = this.dsMain;
            // 
            // dsMain
            // 
            this.dsMain.DataSetName = "DSOknoDokumentu";
            this.dsMain.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dtpOkresDeklaracjiVAT7NoCHK
            // 
            this.dtpOkresDeklaracjiVAT7NoCHK._NazwaPola = "Deklaracja VAT: Okres deklaracji VAT7";
            this.dtpOkresDeklaracjiVAT7NoCHK._Wymagane = false;
            this.dtpOkresDeklaracjiVAT7NoCHK.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.dtpOkresDeklaracjiVAT7NoCHK.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.dtpOkresDeklaracjiVAT7NoCHK.Calendar.UIStrings.Content = new string[] {
            "&Clear:&Wyczyść",
            "&Today:&Dziś"};
            this.dtpOkresDeklaracjiVAT7NoCHK.CustomFormat = "MM-yyyy";
            this.dtpOkresDeklaracjiVAT7NoCHK.DisplayFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.dtpOkresDeklaracjiVAT7NoCHK.DisplayFormat.Inherit = C1.Win.C1Input.FormatInfoInheritFlags.NullText | C1.Win.C1Input.FormatInfoInheritFlags.EmptyAsNull | C1.Win.C1Input.FormatInfoInheritFlags.TrimStart | C1.Win.C1Input.FormatInfoInheritFlags.TrimEnd | C1.Win.C1Input.FormatInfoInheritFlags.CalendarType;
            this.dtpOkresDeklaracjiVAT7NoCHK.EditFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.dtpOkresDeklaracjiVAT7NoCHK.EditFormat.Inherit = C1.Win.C1Input.FormatInfoInheritFlags.NullText | C1.Win.C1Input.FormatInfoInheritFlags.EmptyAsNull | C1.Win.C1Input.FormatInfoInheritFlags.TrimStart | C1.Win.C1Input.FormatInfoInheritFlags.TrimEnd | C1.Win.C1Input.FormatInfoInheritFlags.CalendarType;
            this.dtpOkresDeklaracjiVAT7NoCHK.EmptyAsNull = true;
            this.dtpOkresDeklaracjiVAT7NoCHK.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.dtpOkresDeklaracjiVAT7NoCHK.Location = new System.Drawing.Point(461, 1);
            this.dtpOkresDeklaracjiVAT7NoCHK.Name = "dtpOkresDeklaracjiVAT7NoCHK";
            this.dtpOkresDeklaracjiVAT7NoCHK.Size = new System.Drawing.Size(137, 20);
            this.dtpOkresDeklaracjiVAT7NoCHK.TabIndex = 3;
            this.dtpOkresDeklaracjiVAT7NoCHK.Tag = null;
            this.dtpOkresDeklaracjiVAT7NoCHK.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            this.dtpOkresDeklaracjiVAT7NoCHK.ValueChanged += new System.EventHandler(this.dtpOkresDeklaracjiVAT7NoCHK_ValueChanged);
            // 
            // chkKorekta
            // 
            this.chkKorekta.AutoSize = true;
            this.chkKorekta.Location = new System.Drawing.Point(613, 3);
            this.chkKorekta.Name = "chkKorekta";
            this.chkKorekta.Size = new System.Drawing.Size(178, 17);
            this.chkKorekta.TabIndex = 4;
            this.chkKorekta.Text = "Korekta deklaracji VAT z okresu";
            this.chkKorekta.UseVisualStyleBackColor = true;
            this.chkKorekta.CheckedChanged += new System.EventHandler(this.chkKorekta_CheckedChanged);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(340, 5);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(116, 13);
            this.label30.TabIndex = 2;
            this.label30.Text = "Okres deklaracji VAT7:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(0, 5);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(111, 13);
            this.label27.TabIndex = 0;
            this.label27.Text = "Data kwalifikacji VAT:";
            // 
            // dtpDataZobPodatNoCHK
            // 
            this.dtpDataZobPodatNoCHK._NazwaPola = "Deklaracja VAT: Data zobowiązania podatkowego";
            this.dtpDataZobPodatNoCHK._Wymagane = false;
            this.dtpDataZobPodatNoCHK.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage1")));
            this.dtpDataZobPodatNoCHK.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage1")));
            this.dtpDataZobPodatNoCHK.Calendar.UIStrings.Content = new string[] {
            "&Clear:&Wyczyść",
            "&Today:&Dziś"};
            this.dtpDataZobPodatNoCHK.EmptyAsNull = true;
            this.dtpDataZobPodatNoCHK.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
            this.dtpDataZobPodatNoCHK.Location = new System.Drawing.Point(190, 0);
            this.dtpDataZobPodatNoCHK.Name = "dtpDataZobPodatNoCHK";
            this.dtpDataZobPodatNoCHK.Size = new System.Drawing.Size(136, 20);
            this.dtpDataZobPodatNoCHK.TabIndex = 1;
            this.dtpDataZobPodatNoCHK.Tag = null;
            this.dtpDataZobPodatNoCHK.ValueChanged += new System.EventHandler(this.dtpDataZobPodatNoCHK_ValueChanged);
            // 
            // pnlObowiazekVAT
            // 
            this.pnlObowiazekVAT.Controls.Add(this.txtMoment);
            this.pnlObowiazekVAT.Controls.Add(this.cmbMoment);
            this.pnlObowiazekVAT.Controls.Add(this.lblMoment);
            this.pnlObowiazekVAT.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlObowiazekVAT.Location = new System.Drawing.Point(3, 39);
            this.pnlObowiazekVAT.Name = "pnlObowiazekVAT";
            this.pnlObowiazekVAT.Size = new System.Drawing.Size(962, 23);
            this.pnlObowiazekVAT.TabIndex = 1;
            // 
            // txtMoment
            // 
            this.txtMoment._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.txtMoment._NazwaPola = "Deklaracja VAT: Zapłaty";
            this.txtMoment._PoleWymagane = false;
            this.txtMoment._PowiekszajPierwszaLitere = false;
            this.txtMoment.EditMask = null;
            this.txtMoment.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.txtMoment.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.txtMoment.ErrorInfo.ShowErrorMessage = false;
            this.txtMoment.Location = new System.Drawing.Point(461, 1);
            this.txtMoment.Name = "txtMoment";
            this.txtMoment.NullText = null;
            this.txtMoment.ReadOnly = true;
            this.txtMoment.Size = new System.Drawing.Size(476, 20);
            this.txtMoment.TabIndex = 2;
            this.txtMoment.TabStop = false;
            this.txtMoment.Tag = null;
            this.txtMoment.Value = "";
            // 
            // cmbMoment
            // 
            this.cmbMoment._NazwaPola = "Deklaracja VAT: Moment powstania obowiązku VAT";
            this.cmbMoment._PierwszaWartosc = -1;
            this.cmbMoment._PozwalajNaPustyWybor = true;
            this.cmbMoment._Wymagane = false;
            this.cmbMoment.AddItemSeparator = ';';
            this.cmbMoment.AutoCompletion = true;
            this.cmbMoment.AutoDropDown = true;
            this.cmbMoment.BtnSzukajVisible = true;
            this.cmbMoment.Caption = "";
            this.cmbMoment.CaptionHeight = 17;
            this.cmbMoment.CaptionStyle = style17;
            this.cmbMoment.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbMoment.ColumnCaptionHeight = 17;
            this.cmbMoment.ColumnFooterHeight = 17;
            this.cmbMoment.ContentHeight = 15;
            this.cmbMoment.DataSource = this.bdsMoment;
            this.cmbMoment.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbMoment.DisplayMember = "SyFunKwVat";
            this.cmbMoment.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.LeftDown;
            this.cmbMoment.DropDownWidth = 600;
            this.cmbMoment.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbMoment.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbMoment.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbMoment.EditorHeight = 15;
            this.cmbMoment.EvenRowStyle = style18;
            this.cmbMoment.ExtendRightColumn = true;
            this.cmbMoment.FooterStyle = style19;
            this.cmbMoment.HeadingStyle = style20;
            this.cmbMoment.HighLightRowStyle = style21;
            this.cmbMoment.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbMoment.Images"))));
            this.cmbMoment.ItemHeight = 15;
            this.cmbMoment.KolumnaOpisu = "NzFunkcji1";
            this.cmbMoment.KontrolkaOpisu = this.txtMoment;
            this.cmbMoment.LimitToList = true;
            this.cmbMoment.Location = new System.Drawing.Point(222, 0);
            this.cmbMoment.MatchEntryTimeout = 2000L;
            this.cmbMoment.MaxDropDownItems = 20;
            this.cmbMoment.MaxLength = 32767;
            this.cmbMoment.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbMoment.Name = "cmbMoment";
            this.cmbMoment.NullText = null;
            this.cmbMoment.OddRowStyle = style22;
            this.cmbMoment.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbMoment.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbMoment.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbMoment.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbMoment.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbMoment.SelectedStyle = style23;
            this.cmbMoment.Size = new System.Drawing.Size(188, 21);
            this.cmbMoment.Style = style24;
            this.cmbMoment.SuperBack = true;
            this.cmbMoment.TabIndex = 1;
            this.cmbMoment.ValueMember = "SyFunKwVat";
            this.cmbMoment.BtnSzukajClick += new System.EventHandler(this.cmbMoment_BtnSzukajClick);
            this.cmbMoment.TextChanged += new System.EventHandler(this.cmbMoment_TextChanged);
            this.cmbMoment.PropBag = resources.GetString("cmbMoment.PropBag");
            // 
            // bdsMoment
            // 
            this.bdsMoment.DataMember = "FKFunKwVat";
            this.bdsMoment.DataSource = this.dsMain;
            // 
            // lblMoment
            // 
            this.lblMoment.AutoSize = true;
            this.lblMoment.Location = new System.Drawing.Point(0, 4);
            this.lblMoment.Name = "lblMoment";
            this.lblMoment.Size = new System.Drawing.Size(177, 13);
            this.lblMoment.TabIndex = 0;
            this.lblMoment.Text = "Moment powstania obowiązku VAT:";
            // 
            // pnlDataZobowiazaniaZChk
            // 
            this.pnlDataZobowiazaniaZChk.Controls.Add(this.cmbCzyPozycjeFakturyWWalucie);
            this.pnlDataZobowiazaniaZChk.Controls.Add(this.label2);
            this.pnlDataZobowiazaniaZChk.Controls.Add(this.cmbCzyVATNaPodstawieFaktury);
            this.pnlDataZobowiazaniaZChk.Controls.Add(this.label1);
            this.pnlDataZobowiazaniaZChk.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDataZobowiazaniaZChk.Location = new System.Drawing.Point(3, 16);
            this.pnlDataZobowiazaniaZChk.Name = "pnlDataZobowiazaniaZChk";
            this.pnlDataZobowiazaniaZChk.Size = new System.Drawing.Size(962, 23);
            this.pnlDataZobowiazaniaZChk.TabIndex = 0;
            // 
            // cmbCzyPozycjeFakturyWWalucie
            // 
            this.cmbCzyPozycjeFakturyWWalucie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCzyPozycjeFakturyWWalucie.FormattingEnabled = true;
            this.cmbCzyPozycjeFakturyWWalucie.Location = new System.Drawing.Point(613, 0);
            this.cmbCzyPozycjeFakturyWWalucie.Name = "cmbCzyPozycjeFakturyWWalucie";
            this.cmbCzyPozycjeFakturyWWalucie.Size = new System.Drawing.Size(178, 21);
            this.cmbCzyPozycjeFakturyWWalucie.TabIndex = 3;
            this.cmbCzyPozycjeFakturyWWalucie.SelectedIndexChanged += new System.EventHandler(this.cmbCzyPozycjeFakturyWWalucie_SelectedIndexChanged);
            this.cmbCzyPozycjeFakturyWWalucie.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbCzyPozycjeFakturyWWalucie_Format);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(458, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(132, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Pozycje faktury w walucie:";
            // 
            // cmbCzyVATNaPodstawieFaktury
            // 
            this.cmbCzyVATNaPodstawieFaktury.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCzyVATNaPodstawieFaktury.FormattingEnabled = true;
            this.cmbCzyVATNaPodstawieFaktury.Location = new System.Drawing.Point(222, 0);
            this.cmbCzyVATNaPodstawieFaktury.Name = "cmbCzyVATNaPodstawieFaktury";
            this.cmbCzyVATNaPodstawieFaktury.Size = new System.Drawing.Size(188, 21);
            this.cmbCzyVATNaPodstawieFaktury.TabIndex = 1;
            this.cmbCzyVATNaPodstawieFaktury.SelectedIndexChanged += new System.EventHandler(this.cmbCzyVATNaPodstawieFaktury_SelectedIndexChanged);
            this.cmbCzyVATNaPodstawieFaktury.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbCzyVATNaPodstawieFaktury_Format);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(207, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Czy ew. VAT na podstawie pozycji faktury:";
            // 
            // UcEwidencjaVATWaluta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grbVAT);
            this.Name = "UcEwidencjaVATWaluta";
            this.Size = new System.Drawing.Size(968, 90);
            ((System.ComponentModel.ISupportInitialize)(this.infraC1Combo2)).EndInit();
            this.grbVAT.ResumeLayout(false);
            this.pnlDataZobowiazaniaBezChk.ResumeLayout(false);
            this.pnlDataZobowiazaniaBezChk.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOkres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsOkresy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpOkresDeklaracjiVAT7NoCHK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpDataZobPodatNoCHK)).EndInit();
            this.pnlObowiazekVAT.ResumeLayout(false);
            this.pnlObowiazekVAT.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMoment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMoment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMoment)).EndInit();
            this.pnlDataZobowiazaniaZChk.ResumeLayout(false);
            this.pnlDataZobowiazaniaZChk.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
