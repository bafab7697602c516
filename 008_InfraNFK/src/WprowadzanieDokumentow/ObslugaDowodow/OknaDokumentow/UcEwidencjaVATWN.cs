/*
 * Edits the VAT-declaration settings of one document: whether VAT is recorded from invoice items,
 * whether items are in currency, the moment the VAT obligation arises, output and input VAT dates,
 * a declaration-correction period and a triangular-transaction group and counterparty. The owner
 * calls _UstawDane to pass period, register and invoice dates and to push the stored
 * DaneWprowadzone values into the controls. Later edits flow from control event handlers into
 * those properties, whose setters raise DaneChanged. Two shared flags decide whether such a write
 * is ignored or only silent. Register and invoice-date changes go through _UstawRejestr and
 * _UstawDaneZFaktury, which rebuild the moment list and recompute the output VAT date.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Formy;
using Infra.Standardy;
using Infra.Typy;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    public partial class UcEwidencjaVATWN : UserControl
    {
        /// <summary>
        /// Context from the last _UstawDane call: permissions, period key and year/month. Every
        /// data load and search dialog below reads these, so nothing should be loaded before
        /// _UstawDane has run.
        /// </summary>
        Uprawnienia upr;
        int okresO;
        int rok;
        int mies;
        /// <summary>
        /// Invoice dates last passed by the owner. _UstawDaneZFaktury compares against them so the
        /// output VAT date is only recomputed when one of the three actually changes.
        /// </summary>
        DateTime? dataWystawienia;
        DateTime? dataDostawy;
        DateTime? terminZaplaty;
        /// <summary>
        /// Register set by _UstawRejestr; it picks which VAT kinds the moment list offers and
        /// supplies the register kind for the output VAT date calculation.
        /// </summary>
        FKRejestry rejestrVAT;

        /// <summary>
        /// Only mutes DaneChanged; property setters still store new values while it is set.
        /// </summary>
        bool blokadaZdarzeniaDaneChanged;
        /// <summary>
        /// Makes every DaneWprowadzone setter ignore writes, so that pushing stored values into
        /// controls in _UstawDane cannot be overwritten by the handlers those pushes fire.
        /// </summary>
        bool blokadaZmianyWartosciWlasciwosci;
        /// <summary>
        /// False while the input VAT date still follows the output VAT date; set true as soon as
        /// the input date control changes, which stops further automatic copying.
        /// </summary>
        bool dataVatNaliczonyUzytkownika;

        /// <summary>
        /// Option objects fetched once by key in _UstawDane and kept while non-null, so later calls
        /// reuse the first ones found; a null result is looked up again on the next call.
        /// </summary>
        FKZarzadzanieDowGlob p010;
        FKZarzadzanieDowGlob p020;
        FKZarzadzanieDowGlob p030;
        FKZarzadzanieDowGlob p040;
        FKZarzadzanieDowGlob p050;

        public UcEwidencjaVATWN()
        {
            InitializeComponent();
            cmbCzyVATNaPodstawieFaktury.Items.AddRange(new object[] { EwidencjaVatNaPodstawieFakturyTak, EwidencjaVatNaPodstawieFakturyNie });
            cmbCzyPozycjeFakturyWWalucie.Items.AddRange(new object[] { PozycjeFakturyWWalucieTak, PozycjeFakturyWWalucieNie });
        }

        /// <summary>
        /// Edit permissions copied from the option objects above. Only VCzyEdycjaKorDeklaracji and
        /// VCzyEdycjaFunKwVatJEST feed WlaczWylaczKontrolki, and a null value counts as false
        /// there.
        /// </summary>
        public bool? VCzyEdycjaFunKwVatBRAK { get; private set; }
        public bool? VCzyEdycjaFunKwVatJEST { get; private set; }
        public bool? VCzyEdycjaDataObVat { get; private set; }
        public bool? VCzyEdycjaMiesVat { get; private set; }
        public bool? VCzyEdycjaKorDeklaracji { get; private set; }

        #region Obsługa zdarzenia DaneChanged

        [Description("Zdarzenie wywoływane jeżeli zmieniły się dane wprowadzone na kontrolce")]
        public event EventHandler DaneChanged;
        #endregion
        #region Właściwości publiczne DANE WPROWADZONE

        /// <summary>
        /// Backing fields of the DaneWprowadzone properties. They keep their values between
        /// _UstawDane calls, which is how the owner carries entered data across reloads.
        /// </summary>
        bool? czyVatNaPodstawieFaktury;
        bool? czyPozycjeFakturyWWalucie;
        FKFunKwVat momentVat;
        bool czyVATNalezny;
        bool czyVATNaliczony;
        DateTime? dataVatNalezny;
        DateTime? dataVatNaliczony;
        bool czyKorektaDeklaracji;
        Nullable<RokMiesiac> rokMcKorektyDeklaracji;
        bool czyTransakcjaTrojstronna;
        string ttSyGrupyKth;
        string ttSyKth;

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool? DaneWprowadzoneCzyVatNaPodstawieFaktury
        {
            get { return czyVatNaPodstawieFaktury; }
            set
            {
                // Nullable Equals treats two nulls as equal, so re-setting the same value, null
                // included, neither stores nor raises DaneChanged.
                if ((!blokadaZmianyWartosciWlasciwosci) && (!(this.czyVatNaPodstawieFaktury.Equals(value))))
                {
                    this.czyVatNaPodstawieFaktury = value;
                    OnDaneChanged();
                }

            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool? DaneWprowadzoneCzyPozycjeFakturyWWalucie
        {
            get { return czyPozycjeFakturyWWalucie; }
            set
            {
                if ((!blokadaZmianyWartosciWlasciwosci) && (!(this.czyPozycjeFakturyWWalucie.Equals(value))))
                {
                    this.czyPozycjeFakturyWWalucie = value;
                    OnDaneChanged();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public FKFunKwVat DaneWprowadzoneMomentVat
        {
            get { return momentVat; }
            set
            {
                // Compared by reference, so a different FKFunKwVat instance for the same code
                // still counts as a change.
                if ((!blokadaZmianyWartosciWlasciwosci) && (this.momentVat != value))
                {
                    this.momentVat = value;
                    OnDaneChanged();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool DaneWprowadzoneCzyVATNalezny
        {
            get { return czyVATNalezny; }
            set
            {
                if ((!blokadaZmianyWartosciWlasciwosci) && (!this.czyVATNalezny.Equals(value)))
                {
                    this.czyVATNalezny = value;
                    OnDaneChanged();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Nullable<RokMiesiac> DaneWprowadzoneRokMiesiacVATNalezny
        {
            // Derived from the output VAT date on every read, with no setter; it is null whenever
            // that date is null.
            get {
                if (this.dataVatNalezny == null) { return null; } else
                return new RokMiesiac(this.dataVatNalezny.Value); }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Nullable<RokMiesiac> DaneWprowadzoneRokMiesiacVATNaliczony
        {
            get
            {
                if (this.dataVatNaliczony == null) { return null; } 
                else return new RokMiesiac(this.dataVatNaliczony.Value);
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool DaneWprowadzoneCzyVATNaliczony
        {
            get { return czyVATNaliczony; }
            set
            {
                if ((!blokadaZmianyWartosciWlasciwosci) && (!this.czyVATNaliczony.Equals(value)))
                {
                    this.czyVATNaliczony = value;
                    OnDaneChanged();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public DateTime? DaneWprowadzoneDataVATNalezny
        {
            get { return dataVatNalezny; }
            set
            {
                if ((!blokadaZmianyWartosciWlasciwosci) && (!dataVatNalezny.Equals(value)))
                {
                    dataVatNalezny = value;
                    OnDaneChanged();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public DateTime? DaneWprowadzoneDataVATNaliczony
        {
            get { return dataVatNaliczony; }
            set
            {
                if ((!blokadaZmianyWartosciWlasciwosci) && (!dataVatNaliczony.Equals(value)))
                {
                    dataVatNaliczony = value;
                    OnDaneChanged();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool DaneWprowadzoneCzyKorektaDeklaracji
        {
            get { return czyKorektaDeklaracji; }
            set
            {
                if ((!blokadaZmianyWartosciWlasciwosci) && (!(this.czyKorektaDeklaracji.Equals(value))))
                {
                    this.czyKorektaDeklaracji = value;
                    OnDaneChanged();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public RokMiesiac? DaneWprowadzoneRokMiesiacKorektyDeklaracji
        {
            get { return rokMcKorektyDeklaracji; }
            set
            {
                if ((!blokadaZmianyWartosciWlasciwosci) && (!(this.rokMcKorektyDeklaracji.Equals(value))))
                {
                    this.rokMcKorektyDeklaracji = value;
                    OnDaneChanged();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public bool DaneWprowadzoneCzyTransakcjaTrojstronna
        {
            get { return czyTransakcjaTrojstronna; }
            set
            {
                if ((!blokadaZmianyWartosciWlasciwosci) && (!(this.czyTransakcjaTrojstronna.Equals(value))))
                {
                    this.czyTransakcjaTrojstronna = value;
                    OnDaneChanged();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string DaneWprowadzoneTTSyGrupyKth
        {
            get { return ttSyGrupyKth; }
            set {
                // String.Equals handles null on either side; null and empty string count as
                // different values.
                if ((!blokadaZmianyWartosciWlasciwosci) && (!String.Equals(this.ttSyGrupyKth, value)))
                {
                    this.ttSyGrupyKth = value;
                    OnDaneChanged();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public string DaneWprowadzoneTTSyKth
        {
            get { return ttSyKth; }
            set
            {
                if ((!blokadaZmianyWartosciWlasciwosci) && (!String.Equals(this.ttSyKth, value)))
                {
                    this.ttSyKth = value;
                    OnDaneChanged();
                }
            }
        }
        
        #endregion
        #region Metoda publiczna

        /// <summary>
        /// Runs in a fixed order: store context, lock, load option objects and lists, set enabled
        /// states, apply register and invoice dates, then push stored values into controls and
        /// unlock. With zastosujDaneWprowadzone true the stored values win over anything the
        /// handlers compute on the way; with false the handlers may write new values, but no
        /// DaneChanged is raised until the end.
        /// </summary>
        public void _UstawDane(Uprawnienia upr, int okresO, int rok, int mies, FKRejestry rejestr, DateTime? dataWystawieniaFaktura, DateTime? dataDostawyFaktura, DateTime? terminZaplatyFaktura, bool zastosujDaneWprowadzone)
        {
            this.upr = upr;
            this.okresO = okresO;
            this.rok = rok;
            this.mies = mies;

            blokadaZdarzeniaDaneChanged = true;
            blokadaZmianyWartosciWlasciwosci = zastosujDaneWprowadzone;

            // Decides whether the stored input VAT date counts as the user's own. It is false
            // unless data is applied, input VAT is ticked and has a date. In that case it is true
            // when output VAT has no date, or when both dates exist and differ. Equal dates mean
            // the input date still follows the output date.
            this.dataVatNaliczonyUzytkownika = zastosujDaneWprowadzone && DaneWprowadzoneCzyVATNaliczony && DaneWprowadzoneDataVATNaliczony != null ? DaneWprowadzoneCzyVATNalezny && DaneWprowadzoneDataVATNalezny != null ? DaneWprowadzoneDataVATNalezny.Value != DaneWprowadzoneDataVATNaliczony.Value : true : false;

            if (p010 == null) { p010 = FKZarzadzanieDowGlob.DajObiekt(okresO, "010OPCJEREJ(VAT)"); if (p010 != null) VCzyEdycjaMiesVat = p010.aktywny.Value; }
            if (p020 == null) { p020 = FKZarzadzanieDowGlob.DajObiekt(okresO, "020OPCJEREJ(VAT)"); if (p020 != null) VCzyEdycjaDataObVat = p020.aktywny; }
            if (p030 == null) { p030 = FKZarzadzanieDowGlob.DajObiekt(okresO, "030OPCJEREJ(VAT)"); if (p030 != null) VCzyEdycjaKorDeklaracji = p030.aktywny; }
            if (p040 == null) { p040 = FKZarzadzanieDowGlob.DajObiekt(okresO, "040OPCJEREJ(VAT)"); if (p040 != null) VCzyEdycjaFunKwVatBRAK = p040.aktywny; }
            if (p050 == null) { p050 = FKZarzadzanieDowGlob.DajObiekt(okresO, "050OPCJEREJ(VAT)"); if (p050 != null) VCzyEdycjaFunKwVatJEST = p050.aktywny; }


            // Period, group and moment lists must be filled before the stored values are selected
            // below, since selection is done by value or index within these lists.
            GetDataOkresy();
            GetDataTTFKObEwKontrolka();
            
            WlaczWylaczKontrolki();
            
            _UstawRejestr(rejestr);
            _UstawDaneZFaktury(dataWystawieniaFaktura,dataDostawyFaktura,terminZaplatyFaktura);
            
            // A null stored value selects "Nie"; the selection change re-runs WlaczWylaczKontrolki
            // through its handler.
            if (DaneWprowadzoneCzyVatNaPodstawieFaktury != null)
            {
                if (DaneWprowadzoneCzyVatNaPodstawieFaktury.Value)
                    cmbCzyVATNaPodstawieFaktury.SelectedItem = EwidencjaVatNaPodstawieFakturyTak;
                else
                    cmbCzyVATNaPodstawieFaktury.SelectedItem = EwidencjaVatNaPodstawieFakturyNie;
            }
            else
                cmbCzyVATNaPodstawieFaktury.SelectedItem = EwidencjaVatNaPodstawieFakturyNie;

            // Unlike the field above, a null stored value here defaults to "Tak".
            if (DaneWprowadzoneCzyPozycjeFakturyWWalucie != null)
            {
                if (DaneWprowadzoneCzyPozycjeFakturyWWalucie.Value)
                    cmbCzyPozycjeFakturyWWalucie.SelectedItem = PozycjeFakturyWWalucieTak;
                else
                    cmbCzyPozycjeFakturyWWalucie.SelectedItem = PozycjeFakturyWWalucieNie;
            }
            else
                cmbCzyPozycjeFakturyWWalucie.SelectedItem = PozycjeFakturyWWalucieTak;
            
            if (DaneWprowadzoneMomentVat != null)
            {
                // Selects by the SyFunKwVat value member, which the moment list loaded in
                // _UstawRejestr must contain.
                cmbMoment.SelectedValue = DaneWprowadzoneMomentVat.syFunKwVat;
            }
            else //gdybyśmy chcieli zresetować - teoretycznie zawsze opcja wprowadzona będzie ustawiona
                cmbMoment.SelectedIndex = -1;

            chkCzyVatNalezny.Checked = DaneWprowadzoneCzyVATNalezny;
            if (DaneWprowadzoneDataVATNalezny != null)
            {
                dtpVATNalezny.Value = DaneWprowadzoneDataVATNalezny.Value;
            }
            else //gdybyśmy chcieli zresetować 
                dtpVATNalezny.ValueIsDbNull = true;
            
            chkCzyVatNaliczony.Checked = DaneWprowadzoneCzyVATNaliczony;
            if (DaneWprowadzoneDataVATNaliczony != null)
            {
                dtpVATNaliczony.Value = DaneWprowadzoneDataVATNaliczony.Value;
            }
            else //gdybyśmy chcieli zresetować 
                dtpVATNaliczony.ValueIsDbNull = true;

            chkKorekta.Checked = DaneWprowadzoneCzyKorektaDeklaracji;
            if (DaneWprowadzoneRokMiesiacKorektyDeklaracji != null)
            {
                // This row is read but not used further on. It is null when the period list is
                // empty.
                DSOknoDokumentu.FKOkresySprawozdawczeWczesniejszeCntrlRow baseOkrs = bdsOkresy.Current != null ? ((DSOknoDokumentu.FKOkresySprawozdawczeWczesniejszeCntrlRow)((DataRowView)bdsOkresy.Current).Row) : null;
                
                // Position of the matching year and month in bdsOkresy order, which is also the
                // combo's row order because the combo is bound to that source.
                int indeksOkresuWczesniejszego =
                              (from DataRowView drv in bdsOkresy
                               let okr = ((DSOknoDokumentu.FKOkresySprawozdawczeWczesniejszeCntrlRow)drv.Row)
                               select new { okr }).FirstIndexOf(a => (a.okr.Rok == DaneWprowadzoneRokMiesiacKorektyDeklaracji.Value.Rok && a.okr.Mies == DaneWprowadzoneRokMiesiacKorektyDeklaracji.Value.Miesiac));

                if (indeksOkresuWczesniejszego >= 0) //-1 gdyby nie znaleziono opcji
                    cmbOkres.SelectedIndex = indeksOkresuWczesniejszego;
                else
                    cmbOkres.SelectedIndex = -1;
            }
            else
                cmbOkres.SelectedIndex = -1; //gdybyśmy chcieli zresetować

            chkTransakcjaTrojstronna.Checked = DaneWprowadzoneCzyTransakcjaTrojstronna;
            // An empty or null group clears the selection and its validation errors, since the
            // designer marks the combo as required.
            if (!String.IsNullOrEmpty(DaneWprowadzoneTTSyGrupyKth))
            {
                cmbTTFKObEw.SelectedValue = DaneWprowadzoneTTSyGrupyKth;
            }
            else
            {
                cmbTTFKObEw.SelectedIndex = -1;
                cmbTTFKObEw._ClearErrors();
            }
            if (!String.IsNullOrEmpty(DaneWprowadzoneTTSyKth))
            {
                cmbTTSyKth.SelectedValue = DaneWprowadzoneTTSyKth;
            }
            else
            {
                cmbTTSyKth.SelectedIndex = -1;
                cmbTTSyKth._ClearErrors();
            }
            
            // Both locks are released only after every control holds its final value, so the owner
            // sees no DaneChanged from this call.
            blokadaZdarzeniaDaneChanged = false;
            blokadaZmianyWartosciWlasciwosci = false;
        }

        /// <summary>
        /// Also callable on its own when the register changes. It saves and restores the event
        /// lock, so it stays silent either way and does not unlock a surrounding _UstawDane.
        /// </summary>
        public void _UstawRejestr(FKRejestry rejestr)
        {
            rejestrVAT = rejestr;
            
            bool tmp = blokadaZdarzeniaDaneChanged;
            blokadaZdarzeniaDaneChanged = true;
            OdswiezDaneFKFunKWVAT();

            // Looks up the register's default moment code in the freshly loaded list. A null
            // register searches for null; when nothing is found the selection is left as the list
            // reload left it.
            int indx = bdsMoment.Find(dsMain.FKFunKwVat.SyFunKwVatColumn.ColumnName, rejestr?.syFunKwVat);
            if (indx >= 0) 
                cmbMoment.SelectedIndex = indx;

            blokadaZdarzeniaDaneChanged = tmp;
        }

        /// <summary>
        /// Only a real change of any of the three dates triggers the recalculation, so repeated
        /// calls with the same dates leave a hand-edited output VAT date alone.
        /// </summary>
        public void _UstawDaneZFaktury(DateTime? dataWystawienia, DateTime? dataDostawy, DateTime? terminZaplaty)
        {
            if ((!this.dataWystawienia.Equals(dataWystawienia))
                || (!this.dataDostawy.Equals(dataDostawy))
                || (!this.terminZaplaty.Equals(terminZaplaty)))
            {
                this.dataWystawienia = dataWystawienia;
                this.dataDostawy = dataDostawy;
                this.terminZaplaty = terminZaplaty;
                UstawWartoscDataZobVATNalezny();
            }
        }
        #endregion
        #region Metody prywatne

        /// <summary>
        /// Single exit point for DaneChanged; the event is dropped while
        /// blokadaZdarzeniaDaneChanged is set.
        /// </summary>
        private void OnDaneChanged()
        {
            if ((DaneChanged != null) && (!blokadaZdarzeniaDaneChanged))
                DaneChanged(this, EventArgs.Empty);
        }
        /// <summary>
        /// ustawia wartość dataVatNalezny na podstawie obecnego stanu kontrolki oraz dat i opcji odesłanych przez właściciela
        /// </summary>
        private void UstawWartoscDataZobVATNalezny()
        {
            try
            {
                // The calculation takes the invoice dates, the current output VAT date (null when
                // the control is empty), the reporting period, the register kind and the moment
                // code shown in cmbMoment. Its result goes back into dtpVATNalezny, whose
                // ValueChanged handler then updates the property and possibly the input date. Any
                // exception is swallowed, for example when no register is set yet, leaving the
                // date unchanged.
                FKOkresySprawozdawcze okres_fk = FKOkresySprawozdawcze.DajObiekt(okresO, rok, mies);
                FUNUstalOkresVat okresVat = ObsDokFunkcje.FUNUstalOkresVat(dataWystawienia, terminZaplaty, dtpVATNalezny.ValueIsDbNull ? default(DateTime?) : dtpVATNalezny.Value, dataDostawy, null, null, null, okres_fk, rejestrVAT.rdRejestru, cmbMoment.Text);

                if (okresVat.DataObVatNalezny == null) dtpVATNalezny.ValueIsDbNull = true;
                else dtpVATNalezny.Value = okresVat.DataObVatNalezny.Value;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Recomputes enabled and required states from the current checkboxes, combo selection and
        /// permissions; it reads no stored properties.
        /// </summary>
        void WlaczWylaczKontrolki()
        {
            bool czyFakNaPodsPoz;
            // SelectedItem is typed as object, so == compares references and only the KodOpis
            // instance held in the field matches.
            if ((cmbCzyVATNaPodstawieFaktury.SelectedItem != null) && (cmbCzyVATNaPodstawieFaktury.SelectedItem == EwidencjaVatNaPodstawieFakturyTak)) czyFakNaPodsPoz = true; else czyFakNaPodsPoz = false;

            // A date is required only while its checkbox ticks it, and stale errors are cleared so
            // a disabled field shows none.
            dtpVATNalezny.Enabled = chkCzyVatNalezny.Enabled && chkCzyVatNalezny.Checked;
            dtpVATNalezny._Wymagane = dtpVATNalezny.Enabled;
            dtpVATNalezny._ClearErrors();

            dtpVATNaliczony.Enabled = chkCzyVatNaliczony.Enabled && chkCzyVatNaliczony.Checked;
            dtpVATNaliczony._Wymagane = dtpVATNaliczony.Enabled;
            dtpVATNaliczony._ClearErrors();

            // Choosing VAT from invoice items disables both the correction checkbox and the moment
            // combo; each also needs its permission, where null counts as no.
            chkKorekta.Enabled = (!czyFakNaPodsPoz) && VCzyEdycjaKorDeklaracji.GetValueOrDefault(false);
            cmbOkres.Enabled = chkKorekta.Enabled && chkKorekta.Checked;

            bool edycjaMomentu = VCzyEdycjaFunKwVatJEST.GetValueOrDefault(false);
            
            cmbMoment.Enabled = (!czyFakNaPodsPoz) & edycjaMomentu;

            //kontrolki dla transakcji trójstronnych
            bool czyTT = chkTransakcjaTrojstronna.Checked;
            lblTT1.Enabled = czyTT;
            lblTT2.Enabled = czyTT;
            lblTT3.Enabled = czyTT;
            lblTT4.Enabled = czyTT;
            cmbTTFKObEw.Enabled = czyTT;
            cmbTTFKObEw._ClearErrors();
            cmbTTSyKth.Enabled = czyTT;
            cmbTTSyKth._ClearErrors();
            txtTTNaSkrKth.Enabled = czyTT;
        }

        /// <summary>
        /// Clears the moment list and reloads it for the VAT kinds the register allows. The
        /// register kind's jakVat of '1' gives kind 'A', '2' gives 'B', anything else gives both.
        /// Without a register the kind array is empty and the list stays empty. Entries are loaded
        /// from the first day of the current month, or from 1 January of the year when mies is 0.
        /// Failures are swallowed, keeping whatever was loaded before the error.
        /// </summary>
        private void OdswiezDaneFKFunKWVAT()
        {
            dsMain.FKFunKwVat.Clear();

            try
            {
                char[] rodzajeVatDoWyboru = new char[0];
                if (rejestrVAT != null)
                {
                    FKRejestryRodzaje Rej = FKRejestryRodzaje.DajObiekt(rejestrVAT.okresO.Value, rejestrVAT.rdRejestru);
                    if (Rej.jakVat == '1')
                        rodzajeVatDoWyboru = new[] { 'A' };
                    else if (Rej.jakVat == '2')
                        rodzajeVatDoWyboru = new[] { 'B' };
                    else
                        rodzajeVatDoWyboru = new[] { 'A', 'B' };
                }

                for (int i=0; i<rodzajeVatDoWyboru.Length; i++)
                    if (mies == 0)
                        FKFunKwVat.DajWszystkoJakiVatDataObOd(dsMain, rodzajeVatDoWyboru[i], new DateTime(rok, 1, 1));
                    else
                        FKFunKwVat.DajWszystkoJakiVatDataObOd(dsMain, rodzajeVatDoWyboru[i], new DateTime(rok, mies, 1));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Without a matching reporting period object the earlier-period list is left empty, so no
        /// correction period can be chosen.
        /// </summary>
        void GetDataOkresy()
        {
            FKOkresySprawozdawcze ok = FKOkresySprawozdawcze.DajObiekt(okresO, rok, mies);

            dsMain.FKOkresySprawozdawczeWczesniejszeCntrl.Clear();
            if (ok != null)
            {
                FKOkresySprawozdawcze.DajOkresySprawozdawczeWczesniejszeOdTylkoMiesieczne(this.dsMain, ok);
            }
        }

        void GetDataTTFKObEwKontrolka()
        {
            dsTT.FKObEwCtrl.Clear();

            // Fills the group list only with category "K" groups, the same category the group
            // search dialog is limited to.
            FKObEw.DajSySlowNzSlowDlaKategorii(dsTT, "K", okresO, "FKObEwCtrl");
        }

        /// <summary>
        /// Clears the counterparty list and reloads it for the selected group. With no group
        /// selected SelectedValue is null, ToString throws, and the catch leaves the list empty.
        /// </summary>
        void GetDataTTXSlKthKontrolka()
        {
            dsTT.XSlKth.Clear();
            try
            {
                XSlKth.DajWszystkoDlaSySlows(dsTT, new[] { cmbTTFKObEw.SelectedValue.ToString() });
            }
            catch { }
        }
        #endregion
        #region Zdarzenia prywatne
        /// <summary>
        /// Shows the Opis text of each KodOpis item in the list.
        /// </summary>
        private void cmbCzyVATNaPodstawieFaktury_Format(object sender, ListControlConvertEventArgs e)
        {
            KodOpis kdop = (KodOpis)e.ListItem;
            e.Value = kdop.Opis;
        }

        /// <summary>
        /// Enabled states are refreshed first under the event lock, which is restored afterwards
        /// rather than cleared, so a surrounding _UstawDane stays silent. Then the property is set,
        /// and DaneChanged is raised only if no outer lock is active.
        /// </summary>
        private void cmbCzyVATNaPodstawieFaktury_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool tmp = blokadaZdarzeniaDaneChanged;
            blokadaZdarzeniaDaneChanged = true;
            WlaczWylaczKontrolki();
            blokadaZdarzeniaDaneChanged = tmp;
            
            DaneWprowadzoneCzyVatNaPodstawieFaktury = (cmbCzyVATNaPodstawieFaktury.SelectedItem == EwidencjaVatNaPodstawieFakturyTak);
        }
        /// <summary>
        /// Field initializers run before the constructor body, so these instances already exist
        /// when the constructor adds them to the combo.
        /// </summary>
        KodOpis EwidencjaVatNaPodstawieFakturyTak = new KodOpis("Tak", "Tak");
        KodOpis EwidencjaVatNaPodstawieFakturyNie = new KodOpis("Nie", "Nie");

        private void cmbCzyPozycjeFakturyWWalucie_Format(object sender, ListControlConvertEventArgs e)
        {
            KodOpis kdop = (KodOpis)e.ListItem;
            e.Value = kdop.Opis;
        }
        
        private void cmbCzyPozycjeFakturyWWalucie_SelectedIndexChanged(object sender, EventArgs e)
        {
            DaneWprowadzoneCzyPozycjeFakturyWWalucie = (cmbCzyPozycjeFakturyWWalucie.SelectedItem == PozycjeFakturyWWalucieTak);
        }
        KodOpis PozycjeFakturyWWalucieTak = new KodOpis("Tak", "Tak");
        KodOpis PozycjeFakturyWWalucieNie = new KodOpis("Nie", "Nie");

        private void cmbMoment_BtnSzukajClick(object sender, EventArgs e)
        {
             // Opens the moment search dialog; setting Text on a pick fires cmbMoment_TextChanged,
             // which does the rest.
             CntrlFKFunKwVat FunKw_cntrl = new CntrlFKFunKwVat(upr, XOkresy.DajXOkres(okresO));
            FKFunKwVat FunKw_wybrany = FunKw_cntrl.Szukaj(this);
            if (FunKw_wybrany != null)
            {
                cmbMoment.Text = FunKw_wybrany.syFunKwVat;
            }
        }

        private void cmbMoment_TextChanged(object sender, EventArgs e)
        {
            // The text is turned back into an FKFunKwVat object, and the output VAT date is
            // recomputed because it depends on the moment code.
            DaneWprowadzoneMomentVat = FKFunKwVat.DajObiekt(cmbMoment.Text);
            UstawWartoscDataZobVATNalezny();
        }

        private void chkCzyVatNaliczony_CheckedChanged(object sender, EventArgs e)
        {
            dtpVATNaliczony.Enabled = chkCzyVatNaliczony.Enabled && chkCzyVatNaliczony.Checked;
            
            DaneWprowadzoneCzyVATNaliczony = chkCzyVatNaliczony.Checked;

            // Copies the output VAT date into the input date only when input VAT is ticked, the
            // user has not set their own input date and output VAT is ticked.
            if (chkCzyVatNaliczony.Checked && (!dataVatNaliczonyUzytkownika) && (DaneWprowadzoneCzyVATNalezny)) //wpisz jako domyślną datę vat-naliczony = jak wprowadzimy vat-naliczony a nie wprowadziliśmy uzytkownik nic
            {
                if (DaneWprowadzoneDataVATNalezny != null)
                {
                    dtpVATNaliczony.Value = DaneWprowadzoneDataVATNalezny.Value;
                    // Setting the date fires dtpVATNaliczony_ValueChanged, which marks the date as
                    // the user's own. This reset undoes that, so the copied value keeps following
                    // the output date.
                    dataVatNaliczonyUzytkownika = false;
                }
            }
        }

        private void chkCzyVatNalezny_CheckedChanged(object sender, EventArgs e)
        {
            dtpVATNalezny.Enabled = chkCzyVatNalezny.Enabled && chkCzyVatNalezny.Checked;

            DaneWprowadzoneCzyVATNalezny = chkCzyVatNalezny.Checked;
        }

        private void chkKorekta_CheckedChanged(object sender, EventArgs e)
        {
            cmbOkres.Enabled = chkKorekta.Enabled && chkKorekta.Checked;

            DaneWprowadzoneCzyKorektaDeklaracji = chkKorekta.Checked;
        }

        private void chkTransakcjaTrojstronna_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing the selections below fires the group and counterparty TextChanged handlers.
            // Their events are muted so only the single explicit OnDaneChanged at the end is
            // raised.
            bool tmp = blokadaZdarzeniaDaneChanged;
            blokadaZdarzeniaDaneChanged = true;
            bool czyTT = chkTransakcjaTrojstronna.Checked;
            lblTT1.Enabled = czyTT;
            lblTT2.Enabled = czyTT;
            lblTT3.Enabled = czyTT;
            lblTT4.Enabled = czyTT;
            cmbTTFKObEw.Enabled = czyTT;
            cmbTTFKObEw._ClearErrors();
            cmbTTSyKth.Enabled = czyTT;
            cmbTTSyKth._ClearErrors();
            txtTTNaSkrKth.Enabled = czyTT;

            // Unticking drops group, counterparty and short name, so their properties become null
            // through the combo handlers.
            if (!czyTT)
            {
                cmbTTFKObEw.SelectedIndex = -1;
                cmbTTSyKth.SelectedIndex = -1;
                txtTTNaSkrKth.Text = "";
            }

            DaneWprowadzoneCzyTransakcjaTrojstronna = czyTT;
            blokadaZdarzeniaDaneChanged = tmp;
            OnDaneChanged();
        }

        private void dtpVATNalezny_ValueChanged(object sender, EventArgs e)
        {
            // An empty control maps to null. While the input date still follows this one, it is
            // mirrored there, including clearing it.
            this.DaneWprowadzoneDataVATNalezny = dtpVATNalezny.ValueIsDbNull ? default(DateTime?) : dtpVATNalezny.Value;
            
            if ( !dataVatNaliczonyUzytkownika && DaneWprowadzoneCzyVATNaliczony)
            {
                //gdyby nic nie było wprowadzone to wprowadzamy
                if (dtpVATNalezny.ValueIsDbNull) dtpVATNaliczony.ValueIsDbNull = true; else dtpVATNaliczony.Value = dtpVATNalezny.Value;
                // Resets the flag set by dtpVATNaliczony_ValueChanged during the mirroring, so
                // later output-date changes keep being copied.
                dataVatNaliczonyUzytkownika = false;
            }
        }

        private void dtpVATNaliczony_ValueChanged(object sender, EventArgs e)
        {
            // Any change of this control, including one made by code, marks the input date as the
            // user's own.
            dataVatNaliczonyUzytkownika = true;
            DaneWprowadzoneDataVATNaliczony = dtpVATNaliczony.ValueIsDbNull ? default(DateTime?) : dtpVATNaliczony.Value;
        }

        /// <summary>
        /// Fails when the selected correction period is not strictly earlier than the document
        /// period. For a document in month 5 of year R, choosing R/5 fails and R/4 passes; a
        /// disabled combo or no current row is never checked.
        /// </summary>
        private void cmbOkres__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            //sprawdzenie okresu korekty deklaracji względem okresu dokumentu
            if (cmbOkres.Enabled)
                if (bdsOkresy.Current != null && (((DSOknoDokumentu.FKOkresySprawozdawczeWczesniejszeCntrlRow)((DataRowView)bdsOkresy.Current).Row) is DSOknoDokumentu.FKOkresySprawozdawczeWczesniejszeCntrlRow okr) && !((new RokMiesiac(okr.Rok, okr.Mies)) < (new RokMiesiac(rok,mies))))
                {
                    e.CriticalError = true;
                    e.ErrorMessage = "Dokument zakwalifikowany do złego okresu korekty deklaracji VAT";
                }
        }

        private void cmbOkres_TextChanged(object sender, EventArgs e)
        {
            // Only a selected row updates the property; clearing the combo leaves the previous
            // correction period stored.
            if (cmbOkres.SelectedIndex >= 0)
            {
                if (bdsOkresy.Current != null)
                {
                    DSOknoDokumentu.FKOkresySprawozdawczeWczesniejszeCntrlRow selectedOkresChoosedInControl = ((DSOknoDokumentu.FKOkresySprawozdawczeWczesniejszeCntrlRow)((DataRowView)bdsOkresy.Current).Row);
                    DaneWprowadzoneRokMiesiacKorektyDeklaracji = new RokMiesiac(selectedOkresChoosedInControl.Rok, selectedOkresChoosedInControl.Mies);
                }
            }
        }
        
        private void cmbTTFKObEw_BtnSzukajClick(object sender, EventArgs e)
        {
            // Searches only category "K" groups. The group list is reloaded before selecting so
            // the picked group is present, and any error is shown in a dialog instead of
            // propagating.
            CntrlFKObEw cntrlFK = new CntrlFKObEw(upr, XOkresy.DajXOkres(okresO));
            try
            {
                FKObEw wybranySlow = cntrlFK.Szukaj(this, new string[] { "K" });
                if (wybranySlow != null)
                {
                    GetDataTTFKObEwKontrolka();
                    cmbTTFKObEw.SelectedValue = wybranySlow.sySlow;
                }
            }
            catch (Exception exc)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd w funkcji wyszukiwania grupy", "Błąd", exc);
            }
        }

        private void cmbTTSyKth_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens until a group is chosen, since counterparties are searched
                // within that group.
                string SlTT = cmbTTFKObEw.SelectedValue as string;
                
                if (!String.IsNullOrEmpty(SlTT))
                {
                    string SyKth = cmbTTSyKth.SelectedValue as string;

                    XSlKth doPrzekazania = new CntrlXSlKth(upr, XOkresy.DajXOkres(okresO)).Szukaj(SlTT, SyKth, this.FindForm());
                    // If the dialog returns nothing, the current symbol is kept and reselected
                    // after the list reload; a null symbol clears the selection.
                    if (doPrzekazania != null) SyKth = doPrzekazania.syKth;
                    
                    GetDataTTXSlKthKontrolka();

                    if (SyKth != null)
                        cmbTTSyKth.SelectedValue = SyKth;
                    else
                        cmbTTSyKth.SelectedIndex = -1;
                }
            }
            catch (Exception exc)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd w funkcji wyszukiwania kontrahenta", "Błąd", exc);
            }
        }

        private void cmbTTFKObEw_TextChanged(object sender, EventArgs e)
        {
            // A new group reloads the counterparty list, which can change that combo's selection
            // and so the stored symbol. The event stays muted until both are updated and is then
            // raised once.
            bool tmp = blokadaZdarzeniaDaneChanged;
            blokadaZdarzeniaDaneChanged = true;
            GetDataTTXSlKthKontrolka();
            DaneWprowadzoneTTSyGrupyKth = cmbTTFKObEw.SelectedValue as string;
            blokadaZdarzeniaDaneChanged = tmp;
            OnDaneChanged();
        }

        private void cmbTTSyKth_TextChanged(object sender, EventArgs e)
        {
            // The as cast yields null when nothing is selected, so a cleared combo stores null
            // rather than an empty string.
            DaneWprowadzoneTTSyKth = cmbTTSyKth.SelectedValue as string;
        }
        #endregion
    }
}
