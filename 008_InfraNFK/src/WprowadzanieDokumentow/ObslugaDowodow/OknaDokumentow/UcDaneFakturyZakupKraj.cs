/*
 * Edits the header of a purchase invoice that is entered against a posting document: number,
 * issue, delivery and receipt dates, days to payment and due date, pair number, text, note,
 * document type, procedures, and KSeF number and kind. The host calls _UstawDane with the period,
 * document and contractor context. That call loads the switch objects, fills the lists and pushes
 * stored or default values into the controls. Control events then recompute dependent fields and
 * commit each value to a DaneWprowadzone property, which raises DaneChanged. Validation handlers
 * warn on or block duplicate numbers, out-of-period dates and short KSeF numbers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Transactions;
using System.ComponentModel;
using Infra.Formy;
using Infra.Narzedzia;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.NFK.Znaczniki;
using System.Linq.Expressions;
using Infra.Typy;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    public partial class UcDaneFakturyZakupKraj : UserControl
    {
        /// <summary>
        /// Context stored by _UstawDane. upr is passed to the note dialog. okresO, rok and mies
        /// select switches, parameters and markers, and they set the period that validation checks
        /// against.
        /// </summary>
        private Infra.Bezpieczenstwo.Uprawnienia upr;
        private int okresO;
        private int rok;
        private int mies;
        /// <summary>
        /// dowodNr and dokLp identify the current document and are sent, together with okresO, rok
        /// and mies, to every duplicate-number query.
        /// </summary>
        private string dowodNr;
        private int dokLp;
        /// <summary>
        /// When czyKontrahentZListy is true, sySlowKth and syKth drive the duplicate checks and the
        /// contractor's payment-term lookup. Otherwise nipKth is used for duplicates and only the
        /// global day parameter applies.
        /// </summary>
        private string sySlowKth;
        private string syKth;
        private bool czyKontrahentZListy;
        private string nipKth;
        /// <summary>
        /// dowodTresc seeds the Treść box on first entry and dowodRejestr filters the note dialog.
        /// The two dates seed the issue and receipt dates, and dowodDtSporzadzenia also feeds the
        /// issue-date validation.
        /// </summary>
        private string dowodTresc;
        private string dowodRejestr;
        private DateTime? dowodDtOperacji;
        private DateTime? dowodDtSporzadzenia;
        /// <summary>
        /// While true, OnDaneChanged does nothing. Handlers set it around derived updates so that
        /// one user edit raises DaneChanged once, and _UstawDane keeps it set while filling the
        /// controls. Backing fields are still written while it is set.
        /// </summary>
        private bool blokadaZdarzeniaDaneChanged = false;
        /// <summary>
        /// While true, handlers skip recomputing dependent fields. _UstawDane sets it only when
        /// data was committed before, so restored values are not overwritten by derived ones.
        /// </summary>
        private bool blokadaZdarzenWyliczaniaWartosci = false;
        /// <summary>
        /// These start as empty strings and an empty array, so their getters return non-null values
        /// before any assignment.
        /// </summary>
        private string nrPary = "";
        private string tresc = "";
        private string notatka = "";
        private string typDokumentu = "";
        private string[] procedury = new string[] { };
        /// <summary>
        /// Each switch is read once per control instance by _UstawDane, for okresO and a fixed key,
        /// and it is kept even if _UstawDane is later called with another period. Its aktywny flag
        /// enables a rule. For the pK switches, akcja O produces a warning and akcja B a blocking
        /// error.
        /// </summary>
        private FKZarzadzanieDowGlob p100;
        private FKZarzadzanieDowGlob p101;
        private FKZarzadzanieDowGlob p106;
        private FKZarzadzanieDowGlob p108;
        private FKZarzadzanieDowGlob p110;
        private FKZarzadzanieDowGlob p140;
        private FKZarzadzanieDowGlob p150;
        private FKZarzadzanieDowGlob pK150;
        private FKZarzadzanieDowGlob pK155;
        private FKZarzadzanieDowGlob pK160;
        private FKZarzadzanieDowGlob pK165;
        /// <summary>
        /// Backing fields for committed values. A null date means the field is empty, and a null
        /// day count means the text was empty or not a number.
        /// </summary>
        private string nrDokumentu;
        private DateTime? dataWystawienia;
        private DateTime? dataDostawy;
        private DateTime? dataWplywu;
        private DateTime? terminZaplaty;
        private int? iloscDniDoZaplaty;

        /// <summary>
        /// Zdarzenie wywoływane jeżeli zmieniły się dane wprowadzone na kontrolce
        /// </summary>
        [Description("Zdarzenie wywoływane jeżeli zmieniły się dane wprowadzone na kontrolce")]
        public event EventHandler DaneChanged;

        /// <summary>
        /// Numer dokumentu wprowadzony przez użytkownika.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNrDokumentu
        {
            get { return nrDokumentu; }
            set
            {
                // String.Equals(string, string) is ordinal and null-aware, so assigning the same
                // text raises nothing, while going from null to empty counts as a change.
                if (!String.Equals(nrDokumentu, value))
                {
                    nrDokumentu = value;
                    OnDaneChanged();
                }
            }
        }

        /// <summary>
        /// Data wystawienia wprowadzona przez użytkownika.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DateTime? DaneWprowadzoneDataWystawienia
        {
            get { return dataWystawienia; }
            set
            {
                // Nullable Equals treats two nulls as equal, so clearing an already empty date
                // raises no event.
                if (!dataWystawienia.Equals(value))
                {
                    dataWystawienia = value;
                    OnDaneChanged();
                }
            }
        }

        /// <summary>
        /// Data dostawy wprowadzona przez użytkownika.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DateTime? DaneWprowadzoneDataDostawy
        {
            get { return dataDostawy; }
            set
            {
                if (!dataDostawy.Equals(value))
                {
                    dataDostawy = value;
                    OnDaneChanged();
                }
            }
        }

        /// <summary>
        /// Data wpływu wprowadzona przez użytkownika.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DateTime? DaneWprowadzoneDataWplywu
        {
            get { return dataWplywu; }
            set
            {
                if (!dataWplywu.Equals(value))
                {
                    dataWplywu = value;
                    OnDaneChanged();
                }
            }
        }

        /// <summary>
        /// Termin zapłaty wprowadzony przez użytkownika.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DateTime? DaneWprowadzoneTerminZaplaty
        {
            get { return terminZaplaty; }
            set
            {
                if (!terminZaplaty.Equals(value))
                {
                    terminZaplaty = value;
                    OnDaneChanged();
                }
            }
        }

        /// <summary>
        /// Ilość dni do zapłaty wprowadzona przez użytkownika.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int? DaneWprowadzoneIloscDniDoZaplaty
        {
            get { return iloscDniDoZaplaty; }
            set
            {
                if (!iloscDniDoZaplaty.Equals(value))
                {
                    iloscDniDoZaplaty = value;
                    OnDaneChanged();
                }
            }
        }
        /// <summary>
        /// Numer pary wprowadzony przez użytkownika.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNrPary
        {
            get { return nrPary; }
            set
            {
                if (!String.Equals(nrPary, value))
                {
                    nrPary = value;
                    OnDaneChanged();
                }
            }
        }

        /// <summary>
        /// Treść wprowadzona przez użytkownika.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneTresc
        {
            get { return tresc; }
            set
            {
                if (!String.Equals(tresc, value))
                {
                    tresc = value;
                    OnDaneChanged();
                }
            }
        }

        /// <summary>
        /// Notatka wprowadzona przez użytkownika.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNotatka
        {
            get { return notatka; }
            set
            {
                if (!String.Equals(notatka, value))
                {
                    notatka = value;
                    OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneTypDokumentu
        {
            get { return typDokumentu; }
            set
            {
                if (!String.Equals(typDokumentu, value))
                {
                    typDokumentu = value;
                    OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string[] DaneWprowadzoneProcedury
        {
            get { return procedury; }
            set
            {
                // A null assignment is stored as an empty array, which keeps the getter non-null.
                if (value == null)
                {
                    value = new string[] { };
                }

                // The comparison is by reference, so a new array with the same symbols still
                // counts as a change. chkcmbProcedury_ValueChanged always builds a new array, so
                // each of its calls raises DaneChanged unless events are muted.
                if (procedury != value)
                {
                    procedury = value;
                    OnDaneChanged();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneNrKsef
        {
            // This value has no backing field and raises no DaneChanged: it is read from and
            // written to txtKSeF directly.
            get { return txtKSeF.Text; }
            set { txtKSeF.Text = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string DaneWprowadzoneRodzajKsef
        {
            // Returns the Kod of the selected item, or null when nothing is selected.
            get { return (cmbKSeF.SelectedItem as KodOpis)?.Kod; }
            set
            {
                // Scans the items added in the Load handler. Before Load the list is empty and the
                // call changes nothing. An unknown code leaves the selection as it was, and
                // because the loop does not stop at a match, the last item with that code is
                // selected.
                var items = cmbKSeF.Items;

                for (int i = 0; i < items.Count; i++)
                {
                    if (((KodOpis)items[i]).Kod == value)
                    {
                        cmbKSeF.SelectedItem = items[i];
                    }
                }
            }
        }

        public UcDaneFakturyZakupKraj()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before the user edits. It stores the context, loads the switches and lists,
        /// then copies the committed values back into the controls, using defaults only when no
        /// document number was committed yet. Because values live in fields, a second call after
        /// editing restores the user's input instead of the defaults.
        /// </summary>
        public void _UstawDane(
            Infra.Bezpieczenstwo.Uprawnienia upr,
            int okresO, int rok, int mies,
            string dowodNr, int dokLp, string sySlowKth, string syKth, bool czyKontrahentZListy,
            string nipKth, string dowodTresc, string dowodRejestr, DateTime? dowodDtOperacji, DateTime? dowodDtSporzadzenia)
        {
            this.upr = upr;
            this.okresO = okresO;
            this.rok = rok;
            this.mies = mies;
            this.dowodNr = dowodNr;
            this.dokLp = dokLp;
            this.sySlowKth = sySlowKth;
            this.syKth = syKth;
            this.czyKontrahentZListy = czyKontrahentZListy;
            this.nipKth = nipKth;
            this.dowodTresc = dowodTresc;
            this.dowodRejestr = dowodRejestr;
            this.dowodDtOperacji = dowodDtOperacji;
            this.dowodDtSporzadzenia = dowodDtSporzadzenia;
            // A non-empty committed document number is what marks the control as filled before. An
            // invoice whose number was left empty is treated as new on every call.
            bool daneWprowadzeneWczesniej = !string.IsNullOrEmpty(DaneWprowadzoneNrDokumentu);
            if (daneWprowadzeneWczesniej)
            {
                blokadaZdarzenWyliczaniaWartosci = true;
            }

            // Each switch is fetched only while its field is still null.
            if (this.p100 == null)
            {
                this.p100 = FKZarzadzanieDowGlob.DajObiekt(okresO, "100WDOM(D)");
            }
            if (this.p101 == null)
            {
                this.p101 = FKZarzadzanieDowGlob.DajObiekt(okresO, "101WDOM(D)");
            }
            if (this.p106 == null)
            {
                this.p106 = FKZarzadzanieDowGlob.DajObiekt(okresO, "106WDOM(D)");
            }
            if (this.p108 == null)
            {
                this.p108 = FKZarzadzanieDowGlob.DajObiekt(okresO, "108WDOM(D)");
            }
            if (this.p110 == null)
            {
                this.p110 = FKZarzadzanieDowGlob.DajObiekt(okresO, "110WDOM(D)");
            }
            if (this.p140 == null)
            {
                this.p140 = FKZarzadzanieDowGlob.DajObiekt(okresO, "140WDOM(D)");
            }
            if (this.p150 == null)
            {
                this.p150 = FKZarzadzanieDowGlob.DajObiekt(okresO, "150WDOM(D)");
            }
            if (this.pK150 == null)
            {
                this.pK150 = FKZarzadzanieDowGlob.DajObiekt(okresO, "150KDOW(K)");
            }
            if (this.pK155 == null)
            {
                this.pK155 = FKZarzadzanieDowGlob.DajObiekt(okresO, "155KDOW(K)");
            }
            if (this.pK160 == null)
            {
                this.pK160 = FKZarzadzanieDowGlob.DajObiekt(okresO, "160KDOW(P)");
            }
            if (this.pK165 == null)
            {
                this.pK165 = FKZarzadzanieDowGlob.DajObiekt(okresO, "165KDOW(P)");
            }
            // Fixed text for the read-only settlement box.
            txtRozrachTran.Text = "Zobowiązanie";

            // From here on, change handlers still fire and update the backing fields, but no
            // DaneChanged is raised until the end of the method.
            blokadaZdarzeniaDaneChanged = true;

            // The lists are filled before any value is selected, because the type and procedure
            // lookups below search these sources.
            GetDataRodzajeFaktury();
            GetDataProcedury();

            // The box is not focused here, so its TextChanged handler writes the same text back to
            // the property and nothing changes.
            txtDokNr.Text = DaneWprowadzoneNrDokumentu;

            // When recomputation is allowed, setting the issue date runs dtpDokDtWys_ValueChanged,
            // which may fill the delivery date and the due date.
            if (DaneWprowadzoneDataWystawienia.HasValue)
            {
                dtpDokDtWys.Value = DaneWprowadzoneDataWystawienia.Value;
            }
            else if (!daneWprowadzeneWczesniej)
            {
                UstawWartoscDomyslnaDataWys();
            }

            // The delivery date has no default of its own. On first entry it comes from the issue
            // date through UstawWartoscDataSp.
            if (DaneWprowadzoneDataDostawy.HasValue)
            {
                dtpDokDtSp.Value = DaneWprowadzoneDataDostawy.Value;
            }

            if (DaneWprowadzoneDataWplywu.HasValue)
            {
                dtpDataWplywu.Value = DaneWprowadzoneDataWplywu.Value;
            }
            else if (!daneWprowadzeneWczesniej)
            {
                UstawWartoscDomyslnaDataWplywu();
            }

            // Setting the text fires txtIlDniDoZaplaty_TextChanged, which on first entry computes
            // the due date from the receipt or issue date.
            if (DaneWprowadzoneIloscDniDoZaplaty.HasValue)
            {
                txtIlDniDoZaplaty.Text = DaneWprowadzoneIloscDniDoZaplaty.ToString();
            }
            else if (!daneWprowadzeneWczesniej)
            {
                UstawWartoscDomyslnaIloscDniDoZaplaty();
            }

            // This is applied after the day count, so a committed due date replaces whatever the
            // count produced.
            if (DaneWprowadzoneTerminZaplaty.HasValue)
            {
                dtpDokTerminZaplaty.Value = DaneWprowadzoneTerminZaplaty.Value;
            }

            txtNrPary.Text = DaneWprowadzoneNrPary;

            txtDokTresc.Text = DaneWprowadzoneTresc;
            // The document's own text is used only on first entry, and only when no text was
            // committed.
            if (string.IsNullOrEmpty(DaneWprowadzoneTresc) && !daneWprowadzeneWczesniej)
            {
                txtDokTresc.Text = dowodTresc;
            }

            txtNotatka.Text = DaneWprowadzoneNotatka;

            // Looks up the committed type by Kod in the list. An unknown or empty code selects
            // index 0, whose code is empty.
            if (!string.IsNullOrEmpty(DaneWprowadzoneTypDokumentu))
            {
                int idx = bdsTypDokumentu.Find("Kod", DaneWprowadzoneTypDokumentu);
                if (idx >= 0)
                {
                    cmbTypDokumentu.SelectedIndex = idx;
                }
                else
                {
                    cmbTypDokumentu.SelectedIndex = 0;
                }
            }
            else
            {
                cmbTypDokumentu.SelectedIndex = 0;
            }

            // Archived procedures that were selected before are made visible again so they can be
            // checked. The other archived ones stay hidden by the CustUkryty filter on
            // bdsProcedury.
            if (DaneWprowadzoneProcedury != null && DaneWprowadzoneProcedury.Length != 0)
            {
                UkryjZnacznikiArchiwalneOproczWskazanych(dsProcedury, DaneWprowadzoneProcedury);

                var indexes = new List<int>();
                // Maps each stored symbol to its position in the filtered list, dropping symbols
                // that are no longer listed. Example: stored symbols X then Y found at positions 2
                // and 0 give indices {2, 0}.
                foreach (var procedura in DaneWprowadzoneProcedury)
                {
                    for (int i = 0; i < chkcmbProcedury.DataSource.Count; i++)
                    {
                        if (((DSZnaczniki.FKZnacznikiWykazRow)((DataRowView)chkcmbProcedury.DataSource[i]).Row).ZnacznikiSymb == procedura)
                        {
                            indexes.Add(i);
                        }
                    }
                }

                chkcmbProcedury._CheckedIndices = indexes.ToArray();
            }

            // Both flags are cleared, whatever they were before the call.
            blokadaZdarzeniaDaneChanged = false;
            blokadaZdarzenWyliczaniaWartosci = false;
        }

        /// <summary>
        /// Changing the contractor always resets the day count to the default for the new
        /// contractor, replacing a value the user typed. The text change then recomputes the due
        /// date when recomputation is not muted.
        /// </summary>
        public void _UstawKontrahenta(
            string sySlowKth, string syKth, bool czyKontrahentZListy,
            string nipKth)
        {
            this.sySlowKth = sySlowKth;
            this.syKth = syKth;
            this.czyKontrahentZListy = czyKontrahentZListy;
            this.nipKth = nipKth;
            UstawWartoscDomyslnaIloscDniDoZaplaty();
        }

        #region private void GetDataProcedury()
        /// <summary>
        /// Document types offered in cmbTypDokumentu. The first entry has an empty code and serves
        /// as the fallback selection in _UstawDane.
        /// </summary>
        private void GetDataRodzajeFaktury()
        {
            var data = new ObjectBindingList<KodOpis>();
            data.Add(new KodOpis("", "Bez oznaczenia"));
            data.Add(new KodOpis("MK", "Metoda kasowa rozliczeń art. 21 ustawy"));
            data.Add(new KodOpis("VAT_RR", "Faktura VAT RR (art. 116 ustawy)"));
            data.Add(new KodOpis("WEW", "Dokument wewnętrzny"));   // Faktura wewnętrzna: używa się do potrzeb ewidencyjnych, gdy z jakichś przyczyn dany dokument trzeba zapisać w bazie
            // A new list replaces the previous one on every _UstawDane call, so entries are not
            // duplicated.
            bdsTypDokumentu.DataSource = data;
        }

        private void GetDataProcedury()
        {
            // Loads the markers of group PROC_Z for the period into dsProcedury, then hides every
            // archived one.
            FKZnacznikiWykaz.DajWszystkoOkresOGrupa(dsProcedury, okresO, "PROC_Z");
            UkryjZnacznikiArchiwalneOproczWskazanych(dsProcedury);
        }
        #endregion

        #region private DSZnaczniki UkryjZnacznikiArchiwalneOproczWskazanych(DSZnaczniki dsZnaczniki, string[] znacznikiDoZachowania = null)
        /// <summary>
        /// <para> Dla znaczników archiwalnych ustawia pole CustUkryty na wartość True, o ile za znacznik nie został przekazany
        /// w parametrze metody. </para>
        /// </summary>
        /// <param name="dsZnaczniki">Zbiór danych znaczników.</param>
        /// <param name="znacznikiDoZachowania">Lista znaczników, które nie mają być ukryte. Ich pole CustUkryty 
        /// nie zostanie zmienione na True.</param>
        private void UkryjZnacznikiArchiwalneOproczWskazanych(DSZnaczniki dsZnaczniki, string[] znacznikiDoZachowania = null)
        {
            if (znacznikiDoZachowania == null)
            {
                znacznikiDoZachowania = new string[] { };
            }

            // CustUkryty is rewritten for every row, so rows that were hidden earlier but are not
            // archived, or are now kept, become visible again.
            foreach (DSZnaczniki.FKZnacznikiWykazRow row in dsZnaczniki.FKZnacznikiWykaz)
            {
                // The Contains test is an exact, case-sensitive match on ZnacznikiSymb.
                var ukryj = row.Archiwum && !znacznikiDoZachowania.Contains(row.ZnacznikiSymb);
                row.CustUkryty = ukryj;
            }
        }
        #endregion

        private void OnDaneChanged()
        {
            // The event is raised only when there is a subscriber and the mute flag is off.
            if (DaneChanged != null && !blokadaZdarzeniaDaneChanged)
            {
                DaneChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// - data otrzymania dowodu podstawowego lub dokumentu kie,
        /// - data uzyskania oryginału dowodu podstawowego lub oryginału dokumentu kie,
        /// - data sporządzenia dowodu księgowego własnego
        /// </summary>
        private void UstawWartoscDomyslnaDataWys()
        {
            // Acts only when the document has an operation date. With p100 active, that date is
            // used. With p100 inactive and p101 active, the preparation date is used when present.
            // When p100 is missing, or p100 and p101 are both inactive, the issue date is cleared.
            if (dowodDtOperacji.HasValue)
            {
                if (p100 != null && p100.aktywny.Value)
                {
                    dtpDokDtWys.Value = dowodDtOperacji.Value;
                    return;
                }
                else if (p100 != null && !p100.aktywny.Value && p101 != null && p101.aktywny.Value)
                {
                    if (dowodDtSporzadzenia != null)
                    {
                        dtpDokDtWys.Value = this.dowodDtSporzadzenia.Value;
                        return;
                    }
                }
                else
                {
                    this.dtpDokDtWys.Clear();
                }
            }
        }

        private void UstawWartoscDataSp()
        {
            // Acts only when the issue-date control passes its _IsOk check. With p106 active and
            // an issue date present, the delivery date copies it. Otherwise the delivery date is
            // cleared.
            if (this.dtpDokDtWys._IsOk())
            {
                if (p106 != null && p106.aktywny.Value && !this.dtpDokDtWys.ValueIsDbNull)
                {
                    this.dtpDokDtSp.Value = this.dtpDokDtWys.Value;
                    return;
                }
                this.dtpDokDtSp.Clear();
            }
        }

        /// <summary>
        /// - dokumenty wystawione przez kontrahenta - data wpływu do jednostki,
        /// - data uzyskania oryginału dowodu podstawowego lub oryginału dokumentu kie,
        /// - data otrzymania dowodu podstawowego
        /// </summary>
        private void UstawWartoscDomyslnaDataWplywu()
        {
            // Needs the document's operation date. With p108 active it becomes the receipt date;
            // otherwise the receipt date is cleared. Without an operation date nothing changes.
            if (dowodDtOperacji.HasValue)
            {
                if (p108 != null && p108.aktywny.Value)
                {
                    this.dtpDataWplywu.Value = this.dowodDtOperacji.Value;
                    return;
                }
                dtpDataWplywu.Clear();
            }
        }

        /// <summary>
        /// - jeżeli brak informacji o terminie zapłaty w załączniku 2 - wartość parametru globalnego 100IlDniN - w przypadku, gdy inny
        ///             okres jest finansowany z tego samego jednolitego subkonta, wartość parametru globalnego 100IlDniN wybiera się z
        ///             okresu, na którym był ujęty pierwszy dowód tego okresu obciążający subkonto (dane odczytuje się z daty wykonania bieżącego dowodu).
        /// </summary>
        private void UstawWartoscDomyslnaIloscDniDoZaplaty()
        {
            string ilDni = null;

            // Starts from the global parameter for the period. A listed contractor that has a
            // 100TerminZaplat entry uses its info1War instead.
            ilDni = FKParGlob.DajObiekt(okresO, "100IlDniN").tekstParam;

            if (czyKontrahentZListy)
            {
                var slKthInfoTerminZaplat = XSlKthInfo.DajObiekt(sySlowKth, syKth, "100TerminZaplat");
                if (slKthInfoTerminZaplat == null)
                {
                    // The text is set as read, without checking that it is a number. Non-numeric
                    // text later parses to no day count and leaves the due date unchanged.
                    this.txtIlDniDoZaplaty.Text = ilDni;
                }
                else
                {
                    this.txtIlDniDoZaplaty.Text = slKthInfoTerminZaplat.info1War;
                }
            }
            else
            {
                this.txtIlDniDoZaplaty.Text = ilDni;
            }
        }

        //- data obowiązującego terminu zapłaty zobowiązania - jeżeli kontrahent z listy - wartość z
        //               kartoteki kontrahenta w polu o symbolu "100TerminZaplat" wartości całkowite są wpisywane w kolumnie info 1,
        //               symbole literowe jako informacja dodatkowa są wpisywane w kolumnie info 2,
        //             - jeżeli kontrahent nie z listy kartoteki kontrahenta - wartość parametru globalnego 100IlDniN

        /// <summary>
        /// - jeżeli wprowadzona jest data obowiązującego terminu zapłaty zobowiązania (pole wypełnione przez użytkownika) na podstawie pierwszej
        /// wprowadzonej daty w kolejności poniżej, to przelicza się ilość dni jako różnicę pomiędzy tą datą a pierwszą wprowadzoną datą w kolejności:
        ///             - data otrzymania dowodu podstawowego lub dokumentu kie,
        ///             - data uzyskania oryginału dowodu podstawowego lub oryginału dokumentu kie,
        ///             - data sporządzenia dowodu księgowego własnego,
        ///             - data wpływu do jednostki,
        /// </summary>
        private void UstawWartoscIloscDniDoZaplaty()
        {
            // Acts only when a due date is set. The issue date is the base when p150 is active and
            // the date is present; otherwise the receipt date is used under p140. With neither,
            // the count is left alone.
            if (!this.dtpDokTerminZaplaty.ValueIsDbNull)
            {
                if (p150 != null && p150.aktywny.Value && !this.dtpDokDtWys.ValueIsDbNull)
                {
                    // data otrzymania dowodu podstawowego lub dokumentu kie,
                    // data sporządzenia dowodu księgowego własnego
                    int ilDni = 0;
                    // Example: an issue date on the 1st and a due date on the 31st of the same
                    // month give 30. A due date before the base gives a negative count, and
                    // TimeSpan.Days drops any partial day.
                    TimeSpan roznica = this.dtpDokTerminZaplaty.Value - this.dtpDokDtWys.Value;
                    ilDni = roznica.Days;
                    // The text is written only when it differs. Writing it fires TextChanged,
                    // which recomputes the due date from the count, so skipping equal values keeps
                    // the two from rewriting each other needlessly.
                    if (txtIlDniDoZaplaty.Text != ilDni.ToString())
                    {
                        txtIlDniDoZaplaty.Text = ilDni.ToString();
                    }
                }
                else if (p140 != null && p140.aktywny.Value && !this.dtpDataWplywu.ValueIsDbNull)
                {
                    // data wpływu do jednostki
                    int ilDni = 0;
                    ilDni = (this.dtpDokTerminZaplaty.Value - this.dtpDataWplywu.Value).Days;
                    if (txtIlDniDoZaplaty.Text != ilDni.ToString())
                    {
                        txtIlDniDoZaplaty.Text = ilDni.ToString();
                    }
                }
            }
        }

        //- data obowiązującego terminu zapłaty zobowiązania, gdy wprowadzona ilość dni do zapłaty (pole wypełnione przez użytkownika)
        //      na podstawie pierwszej wprowadzonej daty w kolejności poniżej, to przelicza się datę obowiązującego terminu zapłaty
        //      jako sumę pierwszej wprowadzonej daty w kolejności:
        //             - data otrzymania dowodu podstawowego lub dokumentu kie,
        //             - data uzyskania oryginału dowodu podstawowego lub oryginału dokumentu kie,
        //             - data sporządzenia dowodu księgowego własnego,
        //             - data wpływu do jednostki,
        //         z ilością dni wprowadzoną przez użytkownika w polu "Ilość dni do zapłaty"
        private void UstawWartoscTerminZaplaty()
        {
            int ilDni;
            // Empty or non-numeric text leaves the due date untouched.
            if (Int32.TryParse(txtIlDniDoZaplaty.Text, out ilDni))
            {

                // Both rules are checked in turn, and the issue-date rule is applied last. When
                // p140 and p150 are both active and both dates exist, the issue date wins.
                // Example: a count of 14 with an issue date on the 1st gives the 15th.
                if (!this.dtpDataWplywu.ValueIsDbNull && p140 != null && p140.aktywny.Value)
                {
                    // data wpływu do jednostki
                    DateTime dt = this.dtpDataWplywu.Value.AddDays(ilDni);
                    this.dtpDokTerminZaplaty.Value = dt;
                }
                
                if (!this.dtpDokDtWys.ValueIsDbNull && p150 != null && p150.aktywny.Value)
                {
                    // data otrzymania dowodu podstawowego lub dokumentu kie
                    DateTime dt = this.dtpDokDtWys.Value.AddDays(ilDni);
                    this.dtpDokTerminZaplaty.Value = dt;
                }
            }
        }

        private void UstawWartoscNrPary()
        {
            // Copies the document number into the pair number only when p110 is active.
            if (p110 != null && p110.aktywny.Value)
            {
                txtNrPary.Text = txtDokNr.Text;
            }
        }

        private void WprowadzNotatke()
        {
            // The dialog receives the current note and the register filter. The note is replaced
            // only when the user confirms with OK, and the box's TextChanged handler then commits
            // it.
            using (FrmNotatka frmNotatka = new FrmNotatka(upr, XOkresy.DajXOkres(okresO)))
            {
                frmNotatka.FiltrRejestr = dowodRejestr;
                frmNotatka.PokazOpisyDlaDokumentu = true;
                frmNotatka.DaneWprowadzone = txtNotatka.Text;
                if (frmNotatka.ShowDialog() == DialogResult.OK)
                {
                    txtNotatka.Text = frmNotatka.DaneWprowadzone;
                }
            }
        }

        private void AktualizujWartoscIloscDniDoZaplaty()
        {
            // Empty or non-numeric text commits null; "30" commits 30.
            int? iloscDni = null;
            int iloscDniValue;
            if (Int32.TryParse(txtIlDniDoZaplaty.Text, out iloscDniValue))
            {
                iloscDni = iloscDniValue;
            }

            this.DaneWprowadzoneIloscDniDoZaplaty = iloscDni;
        }

        private void ZapiszWartoscPrzedEdycja(TextBox txt)
        {
            // Saves the text in Tag on entry so that CzyZmianaWartosci can compare it on leave.
            txt.Tag = txt.Text;
        }

        private bool CzyZmianaWartosci(TextBox txt)
        {
            // Tag is null when Enter never ran, so any text, even an empty one, counts as changed.
            return !string.Equals(txt.Tag as string, txt.Text);
        }

        #region Zdarzenia formatki
        private void txtDokNr__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            // Duplicate-number check in two stages: first within the year and month under pK150,
            // then without year and month under pK155. Any exception from the queries is caught
            // and discarded, leaving e as it stood at that point.
            try
            {
                if (czyKontrahentZListy && pK150 != null && pK150.aktywny.Value)
                {
                    // Listed contractors are matched by their symbols, others by nipKth. The
                    // current document's identifiers are passed a second time, as the document the
                    // method names say to skip.
                    if (FKDokNag.CzyIstniejeOkresORokMiesSySlowAnalitykaDokNrPominDok(okresO, rok, mies, sySlowKth, syKth, txtDokNr.Text,
                        okresO, rok, mies, dowodNr, dokLp))
                    {
                        // akcja O produces a warning the user may pass, and B a blocking error.
                        // Any other value leaves e unchanged.
                        if (pK150.akcja == "O")
                        {
                            e.CriticalError = false;
                            e.ErrorMessage = "Ostrzeżenie: Dokument o numerze " + txtDokNr.Text + " występuje już w kartotece kontrahenta. Można kontynuować";
                        }
                        else if (pK150.akcja == "B")
                        {
                            e.CriticalError = true;
                            e.ErrorMessage = "Blokada: Dokument o numerze " + txtDokNr.Text + " występuje już w kartotece kontrahenta";
                        }
                    }
                }
                else if (!czyKontrahentZListy && pK150 != null && pK150.aktywny.Value)
                {
                    if (FKDokNag.CzyIstniejeOkresORokMiesNipKthDokNrPominDok(okresO, rok, mies, nipKth, txtDokNr.Text,
                        okresO, rok, mies, dowodNr, dokLp))
                    {
                        if (pK150.akcja == "O")
                        {
                            e.CriticalError = false;
                            e.ErrorMessage = "Ostrzeżenie: Dokument o numerze " + txtDokNr.Text + " występuje już w kartotece kontrahenta. Można kontynuować";
                        }
                        else if (pK150.akcja == "B")
                        {
                            e.CriticalError = true;
                            e.ErrorMessage = "Blokada: Dokument o numerze " + txtDokNr.Text + " występuje już w kartotece kontrahenta";
                        }
                    }
                }

                //Sprawdzanie numeru bez roku i miesiąca 
                if (string.IsNullOrWhiteSpace(e.ErrorMessage) || !e.CriticalError)
                {
                    if (czyKontrahentZListy && pK155 != null && pK155.aktywny.Value)
                    {
                        if (FKDokNag.CzyIstniejeOkresOSySlowAnalitykaDokNrPominDok(okresO, sySlowKth, syKth, txtDokNr.Text,
                            okresO, rok, mies, dowodNr, dokLp))
                        {
                            if (pK155.akcja == "O")
                            {
                                e.CriticalError = false;
                                e.ErrorMessage = "Ostrzeżenie: Dokument o numerze " + txtDokNr.Text + " występuje już w kartotece kontrahenta. Można kontynuować";
                            }
                            else if (pK155.akcja == "B")
                            {
                                e.CriticalError = true;
                                e.ErrorMessage = "Blokada: Dokument o numerze " + txtDokNr.Text + " występuje już w kartotece kontrahenta";
                            }
                        }
                    }
                    else if (!czyKontrahentZListy && pK155 != null && pK155.aktywny.Value)
                    {
                        if (FKDokNag.CzyIstniejeOkresONipKthDokNrPominDok(okresO, nipKth, txtDokNr.Text,
                            okresO, rok, mies, dowodNr, dokLp))
                        {
                            if (pK155.akcja == "O")
                            {
                                e.CriticalError = false;
                                e.ErrorMessage = "Ostrzeżenie: Dokument o numerze " + txtDokNr.Text + " występuje już w kartotece kontrahenta. Można kontynuować";
                            }
                            else if (pK155.akcja == "B")
                            {
                                e.CriticalError = true;
                                e.ErrorMessage = "Blokada: Dokument o numerze " + txtDokNr.Text + " występuje już w kartotece kontrahenta";
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void txtDokNr_Enter(object sender, EventArgs e)
        {
            ZapiszWartoscPrzedEdycja(this.txtDokNr);
        }

        /// <summary>
        /// Changes made from code commit at once. While the user types, the box is focused and the
        /// commit waits for Leave.
        /// </summary>
        private void txtDokNr_TextChanged(object sender, EventArgs e)
        {
            if (!this.txtDokNr.Focused)
            {
                DaneWprowadzoneNrDokumentu = this.txtDokNr.Text;
            }
        }

        private void txtDokNr_Leave(object sender, EventArgs e)
        {
            // The derived pair-number update is muted, so only the commit below raises
            // DaneChanged. The previous flag value is restored rather than cleared, so an outer
            // mute stays in place.
            var tmp = this.blokadaZdarzeniaDaneChanged;
            this.blokadaZdarzeniaDaneChanged = true;
            if (!this.blokadaZdarzenWyliczaniaWartosci)
            {
                // The pair number is overwritten only when the text differs from the value saved
                // on Enter.
                if (CzyZmianaWartosci(this.txtDokNr))
                {
                    UstawWartoscNrPary();
                }
            }
            this.blokadaZdarzeniaDaneChanged = tmp;
            DaneWprowadzoneNrDokumentu = this.txtDokNr.Text;
        }

        private void dtpDokDtWys__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            // Checks the issue date against the period under pK160 and against the document's
            // preparation date under pK165. Example: with rok and mies set to March, an issue date
            // in February trips pK160. Exceptions are discarded, leaving e as it stood.
            try
            {
                if (pK160 != null && pK160.aktywny.Value)
                {
                    if (dtpDokDtWys.Value.Year != rok || dtpDokDtWys.Value.Month != mies)
                    {
                        if (pK160.akcja == "O")
                        {
                            e.CriticalError = false;
                            e.ErrorMessage = "Ostrzeżenie: Data wystawienia dokumentu spoza okresu obrachunkowego. Można kotynuować";
                        }
                        else if (pK160.akcja == "B")
                        {
                            e.CriticalError = true;
                            e.ErrorMessage = "Blokada: Data wystawienia dokumentu spoza okresu obrachunkowego.";
                        }
                    }
                }

                // A blocking result from the period check stops the second check, while a warning
                // can be replaced by it.
                if (String.IsNullOrEmpty(e.ErrorMessage) || !e.CriticalError)
                {
                    if (pK165 != null && pK165.aktywny.Value && dowodDtSporzadzenia != null && !this.dtpDokDtWys.ValueIsDbNull)
                    {
                        // Compared by date only, so an issue date on the same day as the
                        // preparation date passes whatever the time.
                        if (this.dtpDokDtWys.Value.Date < this.dowodDtSporzadzenia.Value.Date)
                        {
                            if (pK165.akcja == "O")
                            {
                                e.CriticalError = false;
                                e.ErrorMessage = "Ostrzeżenie: Data wystawienia dokumentu jest mniejsza niż data sporządzenia dowodu.";
                            }
                            else if (pK165.akcja == "B")
                            {
                                e.CriticalError = true;
                                e.ErrorMessage = "Blokada: Data wystawienia dokumentu jest mniejsza niż data sporządzenia dowodu.";
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void dtpDokDtWys_ValueChanged(object sender, EventArgs e)
        {
            // The delivery and due dates are recomputed with DaneChanged muted, so their handlers
            // only update their fields. The issue date is then committed and raises a single
            // event.
            var tmp = this.blokadaZdarzeniaDaneChanged;
            this.blokadaZdarzeniaDaneChanged = true;
            if (!this.blokadaZdarzenWyliczaniaWartosci)
            {
                UstawWartoscDataSp();
                UstawWartoscTerminZaplaty();
            }
            this.blokadaZdarzeniaDaneChanged = tmp;
            DaneWprowadzoneDataWystawienia = this.dtpDokDtWys.ValueIsDbNull ? (DateTime?)null : this.dtpDokDtWys.Value;
        }

        private void dtpDokDtSp_ValueChanged(object sender, EventArgs e)
        {
            // No dependent fields, so the value is committed directly.
            DaneWprowadzoneDataDostawy = this.dtpDokDtSp.ValueIsDbNull ? (DateTime?)null : this.dtpDokDtSp.Value;
        }

        private void dtpDataWplywu_ValueChanged(object sender, EventArgs e)
        {
            // The receipt date affects only the due date, which is recomputed with events muted
            // before the receipt date is committed.
            var tmp = this.blokadaZdarzeniaDaneChanged;
            this.blokadaZdarzeniaDaneChanged = true;
            if (!this.blokadaZdarzenWyliczaniaWartosci)
            {
                UstawWartoscTerminZaplaty();
            }
            this.blokadaZdarzeniaDaneChanged = tmp;
            DaneWprowadzoneDataWplywu = this.dtpDataWplywu.ValueIsDbNull ? (DateTime?)null : this.dtpDataWplywu.Value;
        }

        private void txtIlDniDoZaplaty_Enter(object sender, EventArgs e)
        {
            ZapiszWartoscPrzedEdycja(this.txtIlDniDoZaplaty);
        }

        private void txtIlDniDoZaplaty_TextChanged(object sender, EventArgs e)
        {
            // Typing recomputes the due date immediately. The caret position is read before the
            // recomputation and, if it was at the end, it is put back at the end afterwards.
            if (!this.blokadaZdarzenWyliczaniaWartosci)
            {
                int textStart = this.txtIlDniDoZaplaty.SelectionStart;
                int textLength = this.txtIlDniDoZaplaty.TextLength;
                UstawWartoscTerminZaplaty();
                if (this.txtIlDniDoZaplaty.Focused
                    && textStart == textLength)
                {
                    this.txtIlDniDoZaplaty.Select(this.txtIlDniDoZaplaty.TextLength, 0);
                }
            }
            // The count is committed here only for changes made from code; typed values are
            // committed on Leave.
            if (!this.txtIlDniDoZaplaty.Focused)
            {
                AktualizujWartoscIloscDniDoZaplaty();
            }
        }

        private void txtIlDniDoZaplaty_Leave(object sender, EventArgs e)
        {
            AktualizujWartoscIloscDniDoZaplaty();
        }

        private void dtpDokTerminZaplaty_ValueChanged(object sender, EventArgs e)
        {
            // Recomputes the day count from the due date with DaneChanged muted, then commits the
            // due date.
            var tmp = this.blokadaZdarzeniaDaneChanged;
            this.blokadaZdarzeniaDaneChanged = true;
            if (!this.blokadaZdarzenWyliczaniaWartosci)
            {
                UstawWartoscIloscDniDoZaplaty();
            }
            this.blokadaZdarzeniaDaneChanged = tmp;
            DaneWprowadzoneTerminZaplaty = this.dtpDokTerminZaplaty.ValueIsDbNull ? (DateTime?)null : this.dtpDokTerminZaplaty.Value;
        }

        private void btnNotatka_Click(object sender, EventArgs e)
        {
            // Opens the note dialog only while the button is enabled.
            if (!btnNotatka.Enabled)
            {
                return;
            }
            WprowadzNotatke();
        }

        private void txtNrPary_TextChanged(object sender, EventArgs e)
        {
            // Same commit pattern as the document number: immediate for changes from code, on
            // Leave for typing.
            if (!this.txtNrPary.Focused)
            {
                DaneWprowadzoneNrPary = this.txtNrPary.Text;
            }
        }

        private void txtNrPary_Leave(object sender, EventArgs e)
        {
            DaneWprowadzoneNrPary = this.txtNrPary.Text;
        }

        private void txtDokTresc_TextChanged(object sender, EventArgs e)
        {
            if (!this.txtDokTresc.Focused)
            {
                DaneWprowadzoneTresc = this.txtDokTresc.Text;
            }
        }

        private void txtDokTresc_Leave(object sender, EventArgs e)
        {
            DaneWprowadzoneTresc = this.txtDokTresc.Text;
        }

        /// <summary>
        /// The note box is read-only and filled by the dialog or by _UstawDane, so every change
        /// commits at once.
        /// </summary>
        private void txtNotatka_TextChanged(object sender, EventArgs e)
        {
            DaneWprowadzoneNotatka = this.txtNotatka.Text;
        }

        private void walIloscDni__WymaganeValidation(object sender, CustomValidationEventArgs e)
        {
            // Required check for the day count: empty text is a blocking error with no message.
            // Non-numeric text is not rejected here.
            if (String.IsNullOrEmpty(txtIlDniDoZaplaty.Text))
            {
                e.CriticalError = true;
            }
        }

        private void chkcmbZnacznik__FormatLista(object sender, ListControlConvertEventArgs e)
        {
            // Each list row is shown as its symbol, a dash, and its name.
            var rv = e.ListItem as DataRowView;
            if (rv != null)
            {
                var row = (DSZnaczniki.FKZnacznikiWykazRow)rv.Row;
                e.Value = $"{row.ZnacznikiSymb} - {row.ZnacznikiSymbNz}";
            }
        }

        private void chkcmbZnacznik__FormatWybor(object sender, ListControlConvertEventArgs e)
        {
            // Text for the current selection. One item shows its symbol and name, several show
            // their symbols joined by commas (A and B give "A, B"), and none shows an empty
            // string.
            var rows = (object[])e.ListItem;
            if (rows != null && rows.Length != 0)
            {
                if (rows.Length == 1)
                {
                    var row = (DSZnaczniki.FKZnacznikiWykazRow)((DataRowView)rows[0]).Row;

                    e.Value = $"{row.ZnacznikiSymb} - {row.ZnacznikiSymbNz}";
                }
                else
                {
                    var selectedLabels = rows
                        .Cast<DataRowView>()
                        .Select(rv => new { rv, row = (DSZnaczniki.FKZnacznikiWykazRow)rv.Row })
                        .Select(a => a.row.ZnacznikiSymb);

                    e.Value = String.Join(", ", selectedLabels);
                }
            }
            else
            {
                e.Value = String.Empty;
            }
        }

        private void cmbTypDokumentu_TextChanged(object sender, EventArgs e)
        {
            // SelectedValue holds the Kod. A missing or non-string value commits an empty code.
            DaneWprowadzoneTypDokumentu = cmbTypDokumentu.SelectedValue as string ?? "";
        }

        private void chkcmbProcedury_ValueChanged(object sender, EventArgs e)
        {
            // Collects the symbols of the checked rows, in the order _CheckedItems returns them,
            // into a new array.
            var procedury = ((object[])chkcmbProcedury._CheckedItems)
                .Cast<DataRowView>()
                .Select(rv => new { rv, row = (DSZnaczniki.FKZnacznikiWykazRow)rv.Row })
                .Select(a => a.row.ZnacznikiSymb)
                .ToArray();

            DaneWprowadzoneProcedury = procedury;
        }

        private void cmbKSeF_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the NrKSeF item added first in Load, so the number is then required and
            // editable. Any other kind clears errors and text and locks the box, which makes
            // validation skip it.
            if (cmbKSeF.SelectedIndex == 0)
            {
                txtKSeF._PoleWymagane = true;
                txtKSeF.ReadOnly = false;
            }
            else
            {
                txtKSeF._ClearErrors();
                txtKSeF._PoleWymagane = false;
                txtKSeF.ReadOnly = true;
                txtKSeF.Text = string.Empty;
            }
        }

        private void txtKSeF__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            if (txtKSeF.Enabled && !txtKSeF.ReadOnly && txtKSeF._PoleWymagane)
            {
                // Applies only to an editable, required number. A number of 33 characters or fewer
                // is rejected as too short; 34 or more passes.
                if (txtKSeF.Text.Length < 34)
                {
                    e.CriticalError = true;
                    e.ErrorMessage = "Podany numer KSeF jest za krótki.";
                }
            }
        }
        #endregion

        private void UcDaneFakturyZakupKraj_Load(object sender, EventArgs e)
        {
            // Order matters: cmbKSeF_SelectedIndexChanged treats index 0 as an actual KSeF number.
            // The last item has an empty code.
            cmbKSeF.Items.Add(new KodOpis("NrKSeF", "Numer KSeF"));
            cmbKSeF.Items.Add(new KodOpis("OFF", "Fakt. OFF spoza KSeF"));
            cmbKSeF.Items.Add(new KodOpis("BFK", "Fakt. papierowa"));
            cmbKSeF.Items.Add(new KodOpis("DI", "Dokument inny"));
            cmbKSeF.Items.Add(new KodOpis("", "(nieuzupełnione)"));

            // DaneWprowadzoneRodzajKsef reads and matches Kod, while the list shows Opis.
            cmbKSeF.ValueMember = "Kod";
            cmbKSeF.DisplayMember = "Opis";
        }
    }
}
