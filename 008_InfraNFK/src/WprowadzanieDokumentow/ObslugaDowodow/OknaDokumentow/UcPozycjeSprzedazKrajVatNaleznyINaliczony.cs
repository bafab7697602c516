/*
 * Edits the VAT line items of a domestic sales document that carries both output and input VAT,
 * keeping them in the FKDokPoz and FKDokPozObEw tables of a local DSSprzedazKraj dataset that the
 * grid shows and edits. The host calls _UstawDane once; it needs DaneWprowadzoneFKDokNag to be set
 * first if existing lines should be loaded. Later header changes go through _UstawSchematIRejestr,
 * _UstawDaneZFaktury and _UstawDaneEwidencjaVAT. Grid edit events keep net, VAT and gross in step
 * per row and refresh the totals strip. Unbound columns, one per schema dictionary symbol, store
 * analytics keyed by the line number DokLpPoz. _ZapiszDaneDoDSFKObslugaDowodu copies the rows
 * worth saving into the caller's dataset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Infra.XInfra;
using Infra.XInfra.Refleksja;
using Infra.Typy;
using Infra.Formy;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    /// <summary>
    /// Pozycje faktury sprzedaży krajowa z naliczonym i należnym vat
    /// </summary>
    public partial class UcPozycjeSprzedazKrajVatNaleznyINaliczony : UserControl
    {
        /// <summary>
        /// Supplies the operator login stamped on saved rows and the permissions passed to every
        /// lookup dialog.
        /// </summary>
        private Infra.Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// okresO keys the VAT rate lookups and the dictionaries; rok and mies set the start date
        /// for loading VAT moments.
        /// </summary>
        private FKOkresySprawozdawcze okres;
        /// <summary>
        /// May be null; then no analytics columns are built, no analytics are saved and the
        /// classifier column stays hidden.
        /// </summary>
        private FKSchematyWykaz schemat;
        /// <summary>
        /// rdDziennika decides WWRozrachTran; rdRejestru selects the position classifiers and is
        /// written with a classifier on save.
        /// </summary>
        private FKRejestry rejestr;
        
        // cały dokument
        private Boolean? czyVatNaPodstawieFaktury;
        // dane nagłowka dla mometu vat 
        private FKFunKwVat momentPowstaniaObVat;
        private DateTime? dataObVat;
        /// <summary>
        /// When null and VAT is taken from the header, saved rows get year 0 and month 0.
        /// </summary>
        private RokMiesiac? rokMiesiacVat;
        
        /// <summary>
        /// Both flags are written on save independently, so a row can be stored as output VAT,
        /// input VAT, both or neither.
        /// </summary>
        private bool czyVatNalezny;
        private bool czyVatNaliczony;

        // przepisywanie z walidacji
        private Boolean? VCzyEdycjaFunKwVatJEST;
        /// <summary>
        /// These nullable flags only control AllowEditing of the VAT columns; UstawSiatkePozycji
        /// treats null as false.
        /// </summary>
        private Boolean? VCzyEdycjaDataObVat;
        private Boolean? VCzyEdycjaMiesVat;

        /// <summary>
        /// Daty z nagłowka Dokumentu
        /// </summary>
        private DateTime? dataWystawienia;
        /// <summary>
        /// Kept so that _UstawDaneZFaktury can skip recomputing VAT dates when none of the four
        /// header dates changed.
        /// </summary>
        private DateTime? dataDostawy;
        private DateTime? terminZaplaty;
        private DateTime? dataWplywu;

        /*                 Grid                    */
        private Boolean VCzyKlasyfPoz;
        /// <summary>
        /// One slot shared by the three amount columns: StartEdit stores the cell's value and
        /// AfterEdit compares against it. It is meaningful only between a StartEdit and its
        /// matching AfterEdit.
        /// </summary>
        private decimal? wartoscPrzedEdycja;

        /// <summary>
        /// Unbound grid column that shows RokVat and MiesiacVat together as one month date.
        /// GetUnboundValue reads it and AfterEdit writes it back to the row.
        /// </summary>
        private String KolumnaRokMcVat = "UnbRokMcVat";

        public UcPozycjeSprzedazKrajVatNaleznyINaliczony()
        {
            InitializeComponent();
            // The designer wires only hlpRokMcVat to its editor, so the analytics helper gets its
            // picker here.
            this.hlpAnalityka.Edytor = this.pskAnalityka;
            // The totals strip takes the grid's normal colours so it looks like a continuation of
            // the grid.
            this.pnlSumy.BackColor = this.dgPozycje.Styles.Normal.BackColor;
            this.txtRazemBrutto.BackColor = this.pnlSumy.BackColor;
            this.txtRazemNetto.BackColor = this.pnlSumy.BackColor;
            this.txtRazemVAT.BackColor = this.pnlSumy.BackColor;
            this.txtRazemBrutto.ForeColor = this.dgPozycje.Styles.Normal.ForeColor;
            this.txtRazemNetto.ForeColor = this.dgPozycje.Styles.Normal.ForeColor;
            this.txtRazemVAT.ForeColor = this.dgPozycje.Styles.Normal.ForeColor;
            // Replaces the designer's right padding of 20 so the picker fills the helper cell.
            this.hlpAnalityka.Padding = new Padding(0);
        }

        #region Właściwosci

        /// <summary>
        /// Read only by _UstawDane and PrzepiszPozycje. Setting it after _UstawDane has run loads
        /// no lines.
        /// </summary>
        private DSFKObslugaDowodu.FKDokNagRow nagRowEdycja;
        /// <summary>
        /// Obiekt z danymi nagłowka wykorzystywanymi w procesie edycji dokumentu.
        /// W przypadku ustawienia niepustej wartości dane na pozycjach zostaną wczytane z obiektu wewnętrznie przechowywanych
        /// danych (zostaną wczytane do odpowiednich buforów).
        /// </summary>
        public DSFKObslugaDowodu.FKDokNagRow DaneWprowadzoneFKDokNag
        {
            // Only the setter is public; callers can hand the header row in but cannot read it
            // back.
            private get
            {
                return this.nagRowEdycja;
            }
            set
            {
                this.nagRowEdycja = value;
            }
        }
        /// <summary>
        /// WWRozrachTran tak, jak wynika z rejestru
        /// </summary>
        public String WWRozrachTran
        {
            get
            {
                // 'S' (sales) maps to "N" and 'Z' (purchases) to "Z". Any other kind shows an
                // error dialog and then throws, so callers get no value for it.
                switch (this.rejestr.rdDziennika.Value)// tak zrobione świadomie - te wartości nie będą na pewno zmieniane
                {
                    // sprzedaż/przychody
                    case 'S':
                        return "N";
                    // zakupy/koszty
                    case 'Z':
                        return "Z";
                    default:
                        Infra.Standardy.OknaDialogowe.AsteriskSzablon("Błąd", "Błąd RdDziennika - taka sytuacja nie powinna się przydażyć");
                        throw new Exception("Błąd RdDziennika - taka sytuacja nie powinna się przydażyć");
                }
            }
        }

        #endregion

        #region Metody publiczne

        /// <summary>
        /// Ustawia dane niezbędne do pracy kontrolki 
        /// </summary>
        /// <param name="upr">Uprawnienia</param>
        /// <param name="okres">Okres sprawozdawczy</param>
        /// <param name="schemat">Schemat kont</param>
        /// <param name="rejestr">Rejestr, do którego będzie wprowadzana sprzedaż krajowa</param>
        /// <param name="czyVatNaPodstawieFaktury">Czy VAT na podstawie faktury</param>
        /// <param name="VCzyEdycjaFunKwVatJEST">Determinauje czy aktywna jest kolumna z momentami VAT</param>
        /// <param name="VCzyEdycjaDataObVat">Determinauje czy aktywna jest kolumna data VAT (obowiązek)</param>
        /// <param name="VCzyEdycjaMiesVat">Determinauje czy aktywna jest kolumna MC/RK VAT</param>
        /// <param name="momentPowstaniaObVat">Moment powstania obowiązku VAT</param>
        /// <param name="dataObVat">Data Powstania obowiązku VAT</param>
        /// <param name="rokMiesiacVat">Rok i miesiąc deklaracji VAT - może być null</param>
        /// <param name="czyVatNalezny">Czy VAT jest VatNależny</param>
        /// <param name="czyVatNaliczony">Czy VAT jest Vatnaliczony</param>
        /// <param name="dataWystawieniaFaktura">Data z nagłówka Dokumentu</param>
        /// <param name="dataDostawyFaktura">Data z nagłówka Dokumentu</param>
        /// <param name="terminZaplatyFaktura">Data z nagłówka Dokumentu</param>
        /// <param name="dataWplywuFaktura">Data z nagłówka Dokumentu</param>
        public void _UstawDane(Infra.Bezpieczenstwo.Uprawnienia upr, FKOkresySprawozdawcze okres, FKSchematyWykaz schemat, FKRejestry rejestr,
            Boolean? czyVatNaPodstawieFaktury, Boolean? VCzyEdycjaFunKwVatJEST, Boolean? VCzyEdycjaDataObVat, Boolean? VCzyEdycjaMiesVat,
            FKFunKwVat momentPowstaniaObVat, DateTime? dataObVat, RokMiesiac? rokMiesiacVat, bool czyVatNalezny, bool czyVatNaliczony,
            DateTime? dataWystawieniaFaktura, DateTime? dataDostawyFaktura, DateTime? terminZaplatyFaktura, DateTime? dataWplywuFaktura)
        {
            // The fields are assigned before the refresh calls because OdswiezXTabVAT and
            // OdswiezDaneFKFunKWVAT read okres and rejestr. schemat is stored by
            // _UstawSchematIRejestr below, not here.
            this.upr = upr;
            this.okres = okres;
            this.rejestr = rejestr;

            // The analytics picker gets the period id as its suffix part; its prefix is set per
            // column in dgPozycje_StartEdit.
            this.pskAnalityka.CzlonPo = this.okres.okresO.ToString();

            // Tablica vat
            OdswiezXTabVAT();

            // przygotowanie SŁOWNIKÓW !!!! 
            OdswiezDaneFKFunKWVAT();

            //Xsłowniki
            this._UstawSchematIRejestr(schemat, rejestr);
            // Header dates go in before the VAT settings, and lines from the header are copied
            // only at the end, so those copied lines keep their stored VAT dates and periods. They
            // get no recomputed dates and no defaults.
            this._UstawDaneZFaktury(dataWystawieniaFaktura, dataDostawyFaktura, terminZaplatyFaktura, dataWplywuFaktura);
            this._UstawDaneEwidencjaVAT(czyVatNaPodstawieFaktury, VCzyEdycjaFunKwVatJEST, VCzyEdycjaDataObVat, VCzyEdycjaMiesVat, momentPowstaniaObVat, dataObVat, rokMiesiacVat, czyVatNalezny, czyVatNaliczony);

            // Copying happens on every call while nagRowEdycja is set.
            if (this.nagRowEdycja != null) // tryb edycji i ustawienie bindingu z danymi
                PrzepiszPozycje();
        }

        /// <summary>
        /// Ustawia schemat i rejestr do pracy kontrolki. Dostosowuje widok siatki. Usuwa dane pozycji
        /// </summary>
        /// <param name="schemat">Schemat</param>
        /// <param name="rejestr">Rejestr</param>
        public void _UstawSchematIRejestr(FKSchematyWykaz schemat, FKRejestry rejestr)
        {
            // Order matters: the classifier dictionary depends on rejestr, UstawSiatkePozycji
            // checks the new schema for KW(POZ), and the analytics columns are rebuilt from the
            // new schema's symbols.
            this.schemat = schemat;
            this.rejestr = rejestr;

            this.OdswiezSyKlasyfPoz();
            this.UstawSiatkePozycji();
            this.UstawKolumnySiatkiDlaObiektowObiekty();
        }

        /// <summary>
        /// Ustawia dane dotyczące VATu ( wg walidacji), która decyduje o kolumnach aktywnych zależnych od rejestru i schematu 
        /// </summary>
        /// <param name="czyVatNaPodstawieFaktury">Czy VAT na podstawie faktury</param>
        /// <param name="VCzyEdycjaFunKwVatJEST">Determinauje czy aktywna jest kolumna z momentami VAT</param>
        /// <param name="VCzyEdycjaDataObVat">Determinauje czy aktywna jest kolumna data VAT (obowiązek)</param>
        /// <param name="VCzyEdycjaMiesVat">Determinauje czy aktywna jest kolumna MC/RK VAT</param>
        /// <param name="momentPowstaniaObVat">Moment powstania obowiązku VAT</param>
        /// <param name="dataObVat">Data Powstania obowiązku VAT</param>
        /// <param name="rokMiesiacVat">Rok i miesiąc deklaracji VAT - może być null</param>
        /// <param name="czyVatNalezny">Czy VAT jest VatNależny</param>
        /// <param name="czyVatNaliczony">Czy VAT jest Vatnaliczony</param>
        public void _UstawDaneEwidencjaVAT(Boolean? czyVatNaPodstawieFaktury, Boolean? VCzyEdycjaFunKwVatJEST, Boolean? VCzyEdycjaDataObVat, Boolean? VCzyEdycjaMiesVat,
            FKFunKwVat momentPowstaniaObVat, DateTime? dataObVat, RokMiesiac? rokMiesiacVat, bool czyVatNalezny, bool czyVatNaliczony)
        {
            // The old flag is kept to detect a change. Defaults are filled only when the flag
            // moves to true, for example from null or false to true; true to true leaves the rows
            // alone.
            Boolean? czyVatNaPodstawieFakturyOld = this.czyVatNaPodstawieFaktury;

            this.czyVatNaPodstawieFaktury = czyVatNaPodstawieFaktury;
            this.VCzyEdycjaFunKwVatJEST = VCzyEdycjaFunKwVatJEST;
            this.VCzyEdycjaDataObVat = VCzyEdycjaDataObVat;
            this.VCzyEdycjaMiesVat = VCzyEdycjaMiesVat;
            this.momentPowstaniaObVat = momentPowstaniaObVat;
            this.dataObVat = dataObVat;
            this.rokMiesiacVat = rokMiesiacVat;
            this.czyVatNalezny = czyVatNalezny;
            this.czyVatNaliczony = czyVatNaliczony;

            // Column visibility and editability are refreshed before defaults are filled, so both
            // reflect the new flags.
            UstawSiatkePozycji();

            if (!czyVatNaPodstawieFakturyOld.Equals(czyVatNaPodstawieFaktury))
            {
                if (czyVatNaPodstawieFaktury.HasValue && czyVatNaPodstawieFaktury.Value)
                {
                    // Only rows up to the last non-empty one get defaults.
                    // WypelnijDomyslneWartosciEwVatWPozycji fills only fields that are still null.
                    foreach (DSSprzedazKraj.FKDokPozRow pozycja in DajPozycjePotencjalnieDoZapisu())
                    {
                        this.WypelnijDomyslneWartosciEwVatWPozycji(pozycja);
                    }
                }
            }
        }

        /// <summary>
        /// Ustawia dane z nagłówka do pracy kontrolki
        /// </summary>
        /// <param name="dataWystawienia">Data Wystawienia</param>
        /// <param name="dataDostawy">Data Dostawy</param>
        /// <param name="terminZaplaty">Termin Zapłaty </param>
        /// <param name="dataWplywu">Data Wpływu</param>
        public void _UstawDaneZFaktury(DateTime? dataWystawienia, DateTime? dataDostawy, DateTime? terminZaplaty, DateTime? dataWplywu)
        {
            // Nullable comparison treats two nulls as equal, so repeating the same dates,
            // including unset ones, triggers no recomputation.
            if (this.dataWystawienia != dataWystawienia || this.dataDostawy != dataDostawy || this.terminZaplaty != terminZaplaty || this.dataWplywu != dataWplywu)
            {
                this.dataWystawienia = dataWystawienia;
                this.dataDostawy = dataDostawy;
                this.terminZaplaty = terminZaplaty;
                this.dataWplywu = dataWplywu;

                // Each row worth saving gets its VAT date and period recalculated, which
                // overwrites values the user typed into those columns.
                foreach (DSSprzedazKraj.FKDokPozRow pozycja in DajPozycjePotencjalnieDoZapisu())
                {
                    WyliczWartoscDataZobVat(pozycja);
                }
            }
        }

        /// <summary>
        /// Zapisuje wprowadzone dane do obiektu F3
        /// </summary>
        /// <param name="dsObslugaDowodu">Obiekt F3</param>
        /// <param name="nagRow">Nagłówek zapisywanego dokumentu</param>
        /// <param name="dokLp">Numer LP</param> 
        public void _ZapiszDaneDoDSFKObslugaDowodu(DSFKObslugaDowodu dsObslugaDowodu, DSFKObslugaDowodu.FKDowNagRow nagRow, short dokLp)
        {
            // Only rows up to the last non-empty grid row are written; trailing blank rows are
            // dropped.
            foreach (DSSprzedazKraj.FKDokPozRow pozycja in DajPozycjePotencjalnieDoZapisu())
            {
                DSFKObslugaDowodu.FKDokPozRow pozNowa = dsObslugaDowodu.FKDokPoz.NewFKDokPozRow();
                pozNowa.OkresO = nagRow.OkresO;
                pozNowa.Rok = nagRow.Rok;
                pozNowa.Mies = nagRow.Mies;
                pozNowa.DowodNr = nagRow.DowodNr;
                pozNowa.DokLp = dokLp;
                pozNowa.DokLpPoz = pozycja.DokLpPoz;
                pozNowa.PozVat = pozycja.PozVat;

                // The VAT percentage saved comes from the rate table for this period and code, not
                // from the grid row.
                DSSprzedazKraj.XTabVatRow xTabRowWiersz = this.dsSprzedazKrajVatNaleznyINaliczony.XTabVat.FindByOkresOPozVat((short)okres.okresO, pozNowa.PozVat);

                pozNowa.ProcVat = xTabRowWiersz.ProcVat;
                pozNowa.SetPozEwVatNull();
                // The classifier is kept only when the schema uses KW(POZ) and the row has one.
                // RdRejestru is set or cleared together with it, so the pair is never half filled.
                if (!pozycja.IsSyKlasyfPozNull() && VCzyKlasyfPoz)
                {
                    pozNowa.SyKlasyfPoz = pozycja.SyKlasyfPoz;
                    pozNowa.RdRejestru = rejestr.rdRejestru;
                }
                else
                {
                    pozNowa.SetSyKlasyfPozNull();
                    pozNowa.SetRdRejestruNull();
                }
                pozNowa.KwotaPozBrutto = pozycja.KwotaPozBrutto;
                pozNowa.KwotaPozNetto = pozycja.KwotaPozNetto;
                pozNowa.KwotaPozVat = pozycja.KwotaPozVat;

                // Columns with the R suffix and the line text are always saved as zero and an
                // empty string.
                pozNowa.ProcentR = 0;
                pozNowa.KwotaPozBruttoR = 0;
                pozNowa.KwotaPozNettoR = 0;
                pozNowa.KwotaPozVatR = 0;
                pozNowa.TrescPozycji = "";

                // zapis funKwVat i DataObVat 
                string funKwVat;
                DateTime? dataObVat;
                short rokVat, mscVat;
                // Without invoice-based VAT every row gets the header moment, date and period.
                // With it each row keeps its own values; an empty moment code becomes null and a
                // missing year or month becomes 0.
                if (!this.czyVatNaPodstawieFaktury.Value)
                {
                    funKwVat = momentPowstaniaObVat != null ? momentPowstaniaObVat.syFunKwVat : null;
                    dataObVat = this.dataObVat;

                    if (this.rokMiesiacVat.HasValue)
                    {
                        rokVat = this.rokMiesiacVat.Value.Rok;
                        mscVat = this.rokMiesiacVat.Value.Miesiac;
                    }
                    else
                    {
                        rokVat = 0;
                        mscVat = 0;
                    }
                }
                else // czy VatNa podstawie faktury
                {
                    funKwVat = !pozycja.IsSyFunKwVatNull() && !String.IsNullOrEmpty(pozycja.SyFunKwVat) ? pozycja.SyFunKwVat : null;
                    dataObVat = !pozycja.IsDataObVatNull() ? new DateTime?(pozycja.DataObVat) : null;
                    rokVat = !pozycja.IsRokVatNull() ? pozycja.RokVat : (short)0;
                    mscVat = !pozycja.IsMiesiacVatNull() ? pozycja.MiesiacVat : (short)0;
                }

                pozNowa.SyFunKwVat = funKwVat;

                // The same date and period go into the output and input VAT columns for whichever
                // flags are set. A side that is not set is cleared to null and zero.
                pozNowa.CzyVatNalezny = czyVatNalezny;
                if (czyVatNalezny)
                {
                    if (dataObVat.HasValue)
                        pozNowa.DataObVatNalezny = dataObVat.Value;
                    else
                        pozNowa.SetDataObVatNaleznyNull();

                    pozNowa.RokVatNalezny = rokVat;
                    pozNowa.MiesiacVatNalezny = mscVat;
                }
                else
                {
                    pozNowa.SetDataObVatNaleznyNull();
                    pozNowa.RokVatNalezny = 0;
                    pozNowa.MiesiacVatNalezny = 0;
                }

                pozNowa.CzyVatNaliczony = czyVatNaliczony;
                if (czyVatNaliczony)
                {
                    if (dataObVat.HasValue)
                        pozNowa.DataObVatNaliczony = dataObVat.Value;
                    else
                        pozNowa.SetDataObVatNaliczonyNull();

                    pozNowa.RokVatNaliczony = rokVat;
                    pozNowa.MiesiacVatNaliczony = mscVat;
                }
                else
                {
                    pozNowa.SetDataObVatNaliczonyNull();
                    pozNowa.RokVatNaliczony = 0;
                    pozNowa.MiesiacVatNaliczony = 0;
                }

                pozNowa.Oper = upr.Login;
                // Each row gets the system time at the moment it is built, so rows of one save can
                // carry slightly different stamps.
                pozNowa.DataCzas = Infra.NFK.WprowadzanieDokumentow.Funkcje.ObsDokFunkcje.FUNDataSystemowa();

                dsObslugaDowodu.FKDokPoz.AddFKDokPozRow(pozNowa);

                // An analytics value is saved only if it has a dictionary symbol, a non-blank code
                // and the symbol is still among the schema's symbols. For example, a value entered
                // for a symbol the new schema no longer lists is dropped.
                if (schemat != null)
                {
                    /* Symbole ze schematu */
                    Infra.Typy.KodOpis[] symbole = FKSchematyDefKont.DajSymboleSlownikowZeSchematu(schemat.okresO.Value, schemat.sySchematu);
                    foreach (DSSprzedazKraj.FKDokPozObEwRow obiekt in
                    this.dsSprzedazKrajVatNaleznyINaliczony.FKDokPozObEw.Where(p => p.DokLpPoz == pozycja.DokLpPoz))
                    {
                        if (!obiekt.IsSySlowNull() &&
                            !obiekt.IsSyAnalNull() && !String.IsNullOrWhiteSpace(obiekt.SyAnal) &&
                            symbole.Any(s => s.Kod == obiekt.SySlow))
                        {
                            DSFKObslugaDowodu.FKDokPozObEwRow nowaEw = dsObslugaDowodu.FKDokPozObEw.NewFKDokPozObEwRow();
                            nowaEw.OkresO = pozNowa.OkresO;
                            nowaEw.Rok = pozNowa.Rok;
                            nowaEw.Mies = pozNowa.Mies;
                            nowaEw.DowodNr = pozNowa.DowodNr;
                            nowaEw.DokLp = pozNowa.DokLp;
                            nowaEw.DokLpPoz = pozNowa.DokLpPoz;
                            nowaEw.SySlow = obiekt.SySlow;
                            nowaEw.Analityka = obiekt.SyAnal;
                            nowaEw.Oper = pozNowa.Oper;
                            nowaEw.DataCzas = pozNowa.DataCzas;

                            dsObslugaDowodu.FKDokPozObEw.AddFKDokPozObEwRow(nowaEw);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wyliczenie sum dla wszystkich pozycji
        /// </summary>
        /// <returns>Suma wiecha </returns>
        public Pomocnicze.NettoVatBrutto _WyliczSumy()
        {
            // Sums walk the grid rows rather than the table, so only rows bound in the grid count.
            // Null amounts count as zero: rows 100.00/23.00/123.00 and 50.00/null/50.00 give
            // 150.00/23.00/173.00.
            Pomocnicze.NettoVatBrutto pozycje = new Pomocnicze.NettoVatBrutto() { Netto = 0, Vat = 0, Brutto = 0 };

            for (int index = this.dgPozycje.Rows.Fixed; index < this.dgPozycje.Rows.Count; index++)
            {
                DSSprzedazKraj.FKDokPozRow pozycja = DajDaneZGrida(index);
                if (pozycja != null)
                {
                    pozycje.Netto += pozycja.IsKwotaPozNettoNull() ? 0 : pozycja.KwotaPozNetto;
                    pozycje.Vat += pozycja.IsKwotaPozVatNull() ? 0 : pozycja.KwotaPozVat;
                    pozycje.Brutto += pozycja.IsKwotaPozBruttoNull() ? 0 : pozycja.KwotaPozBrutto;
                }
            }

            return pozycje;
        }

        #endregion

        #region Metody prywatne


        /// <summary>
        /// Rebuilds the local rows from the header's existing lines, with their analytics, and then
        /// refreshes the totals.
        /// </summary>
        private void PrzepiszPozycje()
        {
            DSFKObslugaDowodu.FKDokPozObEwRow[] ew = nagRowEdycja.GetFKDokPozObEwRows();

            foreach (DSFKObslugaDowodu.FKDokPozRow pozRowZrodlo in nagRowEdycja.GetFKDokPozRows())
            {
                DSSprzedazKraj.FKDokPozRow pozRowCel = this.dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.NewFKDokPozRow();
                pozRowCel.DokLpPoz = pozRowZrodlo.DokLpPoz;
                pozRowCel.PozVat = pozRowZrodlo.PozVat;
          
                if(!pozRowZrodlo.IsSyKlasyfPozNull())
                    pozRowCel.SyKlasyfPoz = pozRowZrodlo.SyKlasyfPoz;

                if(!pozRowZrodlo.IsSyFunKwVatNull())
                    pozRowCel.SyFunKwVat = pozRowZrodlo.SyFunKwVat;

                // The grid has a single date and period, so a line flagged both ways shows its
                // output VAT values. A line with neither flag leaves them null.
                if (pozRowZrodlo.CzyVatNalezny)
                {
                    pozRowCel.RokVat = pozRowZrodlo.RokVatNalezny;
                    pozRowCel.MiesiacVat = pozRowZrodlo.MiesiacVatNalezny;
                    if(!pozRowZrodlo.IsDataObVatNaleznyNull())
                        pozRowCel.DataObVat = pozRowZrodlo.DataObVatNalezny;
                }
                else if (pozRowZrodlo.CzyVatNaliczony)
                {
                    pozRowCel.RokVat = pozRowZrodlo.RokVatNaliczony;
                    pozRowCel.MiesiacVat = pozRowZrodlo.MiesiacVatNaliczony;
                    if(!pozRowZrodlo.IsDataObVatNaliczonyNull())
                        pozRowCel.DataObVat = pozRowZrodlo.DataObVatNaliczony;
                }           
                pozRowCel.KwotaPozNetto = pozRowZrodlo.KwotaPozNetto;
                pozRowCel.KwotaPozVat = pozRowZrodlo.KwotaPozVat;
                pozRowCel.KwotaPozBrutto = pozRowZrodlo.KwotaPozBrutto;
                this.dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.AddFKDokPozRow(pozRowCel);

                // Analytics move with their line by matching DokLpPoz, so line numbers must be
                // unique in the source.
                foreach (DSFKObslugaDowodu.FKDokPozObEwRow ewRow in ew.Where(r => r.DokLpPoz == pozRowZrodlo.DokLpPoz))
                {
                    this.dsSprzedazKrajVatNaleznyINaliczony.FKDokPozObEw.AddFKDokPozObEwRow(pozRowCel.DokLpPoz, ewRow.SySlow, ewRow.Analityka);
                }
            }
            this.WyliczIWyswietlSumy();
        }

        /// <summary>
        /// SIATKA Pozycji ustawienie na podstawie wszystkiego
        /// </summary>
        private void UstawSiatkePozycji()
        {
            // Symbole klasyfikacji pozycji
            this.VCzyKlasyfPoz = false;
            // VCzyKlasyfPoz becomes true when any schema definition row has KwotaAlg exactly
            // "KW(POZ)". The definition table is loaded only for this check and cleared again, so
            // nothing of it stays in the dataset.
            if (schemat != null)
            {
                this.dsSprzedazKrajVatNaleznyINaliczony.FKSchematyDef.Clear();
                FKSchematyDef.DajWszystkoOkresOSySchematu(this.dsSprzedazKrajVatNaleznyINaliczony, okres.okresO, schemat.sySchematu);

                foreach (Object obiekt in this.dsSprzedazKrajVatNaleznyINaliczony.FKSchematyDef.Rows)
                {
                    if (((DSSprzedazKraj.FKSchematyDefRow)obiekt).KwotaAlg == "KW(POZ)")
                    {
                        VCzyKlasyfPoz = true;
                        break;
                    }
                }
                this.dsSprzedazKrajVatNaleznyINaliczony.FKSchematyDef.Clear();
            } ;

            // The classifier column is shown only when the schema allocates amounts by position.
            this.dgPozycje.Cols[dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.SyKlasyfPozColumn.ColumnName].Visible = VCzyKlasyfPoz;
            
            // Sekcja VAt
            this.dgPozycje.Cols[dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.SyFunKwVatColumn.ColumnName].Visible = this.czyVatNaPodstawieFaktury.GetValueOrDefault(false);
            // The moment, date and period columns and the description strip appear only for
            // invoice-based VAT. Whether each column can be edited is decided separately by its
            // own flag.
            this.dgPozycje.Cols[dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.SyFunKwVatColumn.ColumnName].AllowEditing = this.VCzyEdycjaFunKwVatJEST.GetValueOrDefault(false);
            pnlMomentOpis.Visible = czyVatNaPodstawieFaktury.GetValueOrDefault(false);

            this.dgPozycje.Cols[dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.DataObVatColumn.ColumnName].Visible = this.czyVatNaPodstawieFaktury.GetValueOrDefault(false);
            this.dgPozycje.Cols[dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.DataObVatColumn.ColumnName].AllowEditing = this.VCzyEdycjaDataObVat.GetValueOrDefault(false);

            this.dgPozycje.Cols[KolumnaRokMcVat].Visible = this.czyVatNaPodstawieFaktury.GetValueOrDefault(false);
            this.dgPozycje.Cols[KolumnaRokMcVat].AllowEditing = this.VCzyEdycjaMiesVat.GetValueOrDefault(false);
            
        }

        /// <summary>
        /// Fills only empty fields from the header values, and only under invoice-based VAT. Year
        /// and month are copied together and only when both are null, so a row never ends up with a
        /// mixed period.
        /// </summary>
        private void WypelnijDomyslneWartosciEwVatWPozycji(DSSprzedazKraj.FKDokPozRow pozycja)
        {
            if (this.czyVatNaPodstawieFaktury.GetValueOrDefault(false))
            {
                if (pozycja.IsSyFunKwVatNull() && this.momentPowstaniaObVat != null)
                {
                    pozycja.SyFunKwVat = this.momentPowstaniaObVat.syFunKwVat;
                }

                if (pozycja.IsDataObVatNull() && this.dataObVat.HasValue)
                {
                    pozycja.DataObVat = this.dataObVat.Value;
                }

                if (pozycja.IsRokVatNull() && pozycja.IsMiesiacVatNull() && this.rokMiesiacVat.HasValue)
                {
                    pozycja.RokVat = this.rokMiesiacVat.Value.Rok;
                    pozycja.MiesiacVat = this.rokMiesiacVat.Value.Miesiac;
                }
            }
        }
        #region Odswiezanie słowników

        /// <summary>
        /// Odświeżenie KlasyfikatorPozycji
        /// </summary>
        void OdswiezSyKlasyfPoz()
        {
            // Cleared first because the load adds rows; classifiers depend on the register kind
            // and the period.
            this.dsSprzedazKrajVatNaleznyINaliczony.FKKlasyfikatoryPozDok.Clear();
            FKKlasyfikatoryPozDok.DajWszystkoRdRejestru(dsSprzedazKrajVatNaleznyINaliczony, rejestr.rdRejestru, XOkresy.DajXOkres(okres.okresO));
        }

        /// <summary>
        /// Kolumny dla analityki/obiekty - usuwane za każdym razem, żeby nie dodawać do starych - działa OK
        /// </summary>
        void UstawKolumnySiatkiDlaObiektowObiekty()
        {
            // The loop runs backwards so removing a column does not shift columns not yet visited.
            // Columns with UserData are the analytics columns from an earlier call; designer
            // columns have none.
            for (int indexKolumny = this.dgPozycje.Cols.Count - 1; indexKolumny >= this.dgPozycje.Cols.Fixed; indexKolumny--)
            {
                if (this.dgPozycje.Cols[indexKolumny].UserData != null)// kolumny dodane ręcznie -> są obiektami
                    this.dgPozycje.Cols.Remove(indexKolumny);
            }

            if (schemat != null)
            {
                foreach (Infra.Typy.KodOpis symbol in FKSchematyDefKont.DajSymboleSlownikowZeSchematu(schemat.okresO.Value, schemat.sySchematu))
                {
                    // Each symbol gets a string column named "Unb" plus its code. UserData holds
                    // the symbol code, and StartEdit, AfterEdit, GetUnboundValue and
                    // SetUnboundValue use it to find the analytics row.
                    C1.Win.C1FlexGrid.Column docelowaKolumna = this.dgPozycje.Cols.Add();
                    docelowaKolumna.DataType = typeof(string);
                    // 80 pixels at base size, scaled by the grid's factor: at 1.25 the width is
                    // 100.
                    docelowaKolumna.Width = (int)(80 * this.dgPozycje.WspolczynnikSkalowania.Width);
                    docelowaKolumna.Caption = symbol.KodIOpis;
                    docelowaKolumna.Name = "Unb" + symbol.Kod;
                    docelowaKolumna.UserData = symbol.Kod;
                }

            }
        }

        /// <summary>
        /// Odświeżenie tablicy XTabVAT
        /// </summary>
        void OdswiezXTabVAT()
        {
            // Reloading replaces every rate row, so lookups by period and code then see newly
            // added rates too.
            this.dsSprzedazKrajVatNaleznyINaliczony.XTabVat.Clear();
            XTabVat.DajWszystkoFrmXTabVatOkresOPozAktywnaSprzedazBlokada(this.dsSprzedazKrajVatNaleznyINaliczony, true, false, okres.okresO, false);
            foreach (DSSprzedazKraj.XTabVatRow row in this.dsSprzedazKrajVatNaleznyINaliczony.XTabVat)
            {
                // The display percentage is copied only for non-negative rates. The calculations
                // also treat a negative rate as 0%.
                if (row.ProcVat >= 0)
                    row.CustProcVatPrez = row.ProcVat;
            }
        }

        void OdswiezDaneFKFunKWVAT()
        {
            // Clear runs inside the try, so after an exception the moment dictionary is empty or
            // holds only what loaded before it.
            try
            {
                // Ewidencja VAT
                this.dsMoment.FKFunKwVat.Clear();
                char[] jakVat = new char[] { };
                if (rejestr != null)
                {
                    FKRejestryRodzaje fkRejestryRodzaje = FKRejestryRodzaje.DajObiekt(rejestr.okresO.Value, rejestr.rdRejestru);
                    // '1' loads type A moments only, '2' type B only, any other value both.
                    // Without a register the array stays empty and nothing is loaded.
                    if (fkRejestryRodzaje.jakVat == '1')
                        jakVat = new char[] { 'A' };
                    else if (fkRejestryRodzaje.jakVat == '2')
                        jakVat = new char[] { 'B' };
                    else
                        jakVat = new char[] { 'A', 'B' };
                }

                for (int indexV = 0; indexV < jakVat.Length; indexV++)
                {
                    // A period with month 0 loads moments valid from January 1 of its year;
                    // otherwise from the first day of its month.
                    if (this.okres.mies == 0)
                        FKFunKwVat.DajWszystkoJakiVatDataObOd(this.dsMoment, jakVat[indexV], new DateTime(this.okres.rok, 1, 1));
                    else
                        FKFunKwVat.DajWszystkoJakiVatDataObOd(this.dsMoment, jakVat[indexV], new DateTime(this.okres.rok, this.okres.mies, 1));
                }
            }
            catch { }//Sytuacja, gdy w podanym okresie nie udało się odnaleźć parametrów VAT. Wtedy w FunKwVatDataObOd nie dodaje rekordów
        }

      

        #endregion
        #region Sumy / Pozycje
        /// <summary>
        /// Returns null for grid rows with no bound data row, such as the new-row line, so callers
        /// must check.
        /// </summary>
        private DSSprzedazKraj.FKDokPozRow DajDaneZGrida(int indexWiersza)
        {
            DSSprzedazKraj.FKDokPozRow pozycja = null;
            Object poz = this.dgPozycje.Rows[indexWiersza].DataSource;
            if (poz != null)
            {
                pozycja = (DSSprzedazKraj.FKDokPozRow)((DataRowView)poz).Row;
            }
            return pozycja;
        }

        /// <summary>
        /// Finds the first analytics row of this line whose dictionary symbol matches, ignoring
        /// case under the current culture. Returns null when there is none, when it has no code, or
        /// when no line is given.
        /// </summary>
        private String DajWartoscObiektuDlaPozycji(string sySlow, DSSprzedazKraj.FKDokPozRow dane)
        {
            string wartosc = null;
            if (dane != null)
            {
                DSSprzedazKraj.FKDokPozObEwRow EW = dsSprzedazKrajVatNaleznyINaliczony.FKDokPozObEw.Where(p => p.DokLpPoz == dane.DokLpPoz
                    && !p.IsSySlowNull() && String.Equals(p.SySlow, sySlow, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

                if (EW != null && !EW.IsSyAnalNull())
                {
                    wartosc = EW.SyAnal;
                }
            }
            return wartosc;
        }

        /// <summary>
        /// Updates the code of an existing analytics row or adds a new one for the line and symbol.
        /// A null line does nothing, and the method always returns null.
        /// </summary>
        private String ZapiszWartoscObiektuDlaPozycji(string sySlow, string syAnal, string nzAnal, DSSprzedazKraj.FKDokPozRow dane)
        {
            if (dane != null)
            {
                DSSprzedazKraj.FKDokPozObEwRow EW = dsSprzedazKrajVatNaleznyINaliczony.FKDokPozObEw.Where(p => p.DokLpPoz == dane.DokLpPoz
                    && !p.IsSySlowNull() && String.Equals(p.SySlow, sySlow, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

                if (EW != null)
                {
                    EW.SyAnal = syAnal;
                }
                else
                {
                    dsSprzedazKrajVatNaleznyINaliczony.FKDokPozObEw.AddFKDokPozObEwRow(dane.DokLpPoz, sySlow, syAnal);
                }
            }
            return null;
        }

        #region Wyliczenia
        /// <summary>
        /// Wylicza Netto i Vat 
        /// </summary>
        /// <param name="dane">Wiersz pozycji</param>
        /// <param name="nadpiszJezeliWypelniona">Czy nadpisac nawet jezeli pole jest wypelnione</param>
        private void WyliczKwoteNettoIVatWgBrutto(DSSprzedazKraj.FKDokPozRow dane, bool nadpiszJezeliWypelniona)
        {
            // Runs only if neither net nor VAT was typed by hand, unless overridden, and a rate
            // code and gross exist. At 23%, gross 123.00 gives net 123/1.23 = 100.00 and VAT
            // 23.00. Gross 100.00 gives net round(81.3008) = 81.30 and VAT 18.70. Because VAT is
            // taken as the difference, net plus VAT always equals gross.
            if (dane != null && ((!dane.CustVatRecznie) || nadpiszJezeliWypelniona) && (!dane.CustNettoRecznie || nadpiszJezeliWypelniona) && !dane.IsPozVatNull() && !String.IsNullOrEmpty(dane.PozVat) && !dane.IsKwotaPozBruttoNull())
            {
                DSSprzedazKraj.XTabVatRow XVat = this.dsSprzedazKrajVatNaleznyINaliczony.XTabVat.FindByOkresOPozVat((short)okres.okresO, dane.PozVat);
                if (XVat != null)
                {
                    decimal procVat = (XVat.ProcVat >= 0 ? (Decimal)XVat.ProcVat : 0m) / 100;
                    dane.KwotaPozNetto = Math.Round(dane.KwotaPozBrutto / (1m + procVat), 2, MidpointRounding.AwayFromZero);
                    dane.KwotaPozVat = dane.KwotaPozBrutto - dane.KwotaPozNetto;

                    // Both derived values now come from the calculation, so their manual flags are
                    // cleared.
                    dane.CustVatRecznie = false;
                    dane.CustNettoRecznie = false;

                    this.WyliczIWyswietlSumy();
                }
            }
        }

        /// <summary>
        /// Wylicza kwote Vat z netta i procVat
        /// Jezeli pusty proc Vat nic nie robi
        /// </summary>
        /// <param name="dane">Wiersz Pozycji</param>
        /// <param name="nadpiszJezeliWypelniona">Czy zmienic wypelnione</param>
        private void WyliczKwoteVatZNetto(DSSprzedazKraj.FKDokPozRow dane, bool nadpiszJezeliWypelniona)
        {
            // Only a hand-typed VAT blocks this, unless overridden. Net 81.30 at 23% gives 18.699,
            // rounded away from zero to 18.70. A missing rate code leaves the row unchanged.
            if (dane != null && ((!dane.CustVatRecznie) || nadpiszJezeliWypelniona) && !dane.IsPozVatNull() && !String.IsNullOrEmpty(dane.PozVat) && !dane.IsKwotaPozNettoNull())
            {
                DSSprzedazKraj.XTabVatRow XVat = this.dsSprzedazKrajVatNaleznyINaliczony.XTabVat.FindByOkresOPozVat((short)okres.okresO, dane.PozVat);
                if (XVat != null)
                {
                    decimal procVat = (XVat.ProcVat >= 0 ? (Decimal)XVat.ProcVat : 0m);
                    dane.KwotaPozVat = Math.Round(dane.KwotaPozNetto * (procVat / 100), 2, MidpointRounding.AwayFromZero);
                    dane.CustVatRecznie = false;

                    this.WyliczIWyswietlSumy();
                }
            }
        }

        /// <summary>
        /// Wylicza kwote Brutto z netta i Vat
        /// </summary>
        /// <param name="dane">Wiersz pozycji</param>
        private void WyliczKwoteBruttoWgNettoIVat(DSSprzedazKraj.FKDokPozRow dane, bool nadpiszJezeliWypelniona)
        {
            // Gross is net plus VAT, for example 100.00 + 23.00 = 123.00, unless gross was typed
            // by hand and no override is given.
            if (dane != null && ((!dane.CustBruttoRecznie) || nadpiszJezeliWypelniona) && !dane.IsKwotaPozNettoNull() && !dane.IsKwotaPozVatNull())
            {
                dane.KwotaPozBrutto = dane.KwotaPozNetto + dane.KwotaPozVat;
                dane.CustBruttoRecznie = false;
                this.WyliczIWyswietlSumy();
            }
        }

        /// <summary>
        /// Poprawia pozycje o wartosci z oryginalu numery
        /// </summary>
        private void PonumerujPozycjeVAT()
        {
            // First drops analytics rows whose line number matches no line any more, such as after
            // a deletion. AcceptChanges then commits the removals in the table.
            for (int indexEw = this.dsSprzedazKrajVatNaleznyINaliczony.FKDokPozObEw.Count - 1; indexEw >= 0; indexEw--)
            {
                DSSprzedazKraj.FKDokPozObEwRow obiektRow = this.dsSprzedazKrajVatNaleznyINaliczony.FKDokPozObEw[indexEw];
                if (!this.dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.Any(p => !p.IsDokLpPozNull() && p.DokLpPoz == obiektRow.DokLpPoz))
                {
                    this.dsSprzedazKrajVatNaleznyINaliczony.FKDokPozObEw.RemoveFKDokPozObEwRow(obiektRow);
                }
            }
            this.dsSprzedazKrajVatNaleznyINaliczony.FKDokPozObEw.AcceptChanges();

            short numerAktualny = 1;
            var obiektyWgLp = this.dsSprzedazKrajVatNaleznyINaliczony.FKDokPozObEw.Where(p => !p.IsDokLpPozNull()).ToLookup(p => (int)p.DokLpPoz);

            // Numbers follow the grid's display order from 1 and skip rows without data, so they
            // stay consecutive.
            for (int index = this.dgPozycje.Rows.Fixed; index < this.dgPozycje.Rows.Count; index++)
            {
                DSSprzedazKraj.FKDokPozRow pozycja = DajDaneZGrida(index);
                if (pozycja != null)
                {
                    int? numerPrzed = pozycja.IsDokLpPozNull() ? (int?)null : pozycja.DokLpPoz;
                    if (numerPrzed.HasValue)
                    {
                        DSSprzedazKraj.FKDokPozObEwRow[] kopiaEW = obiektyWgLp[numerPrzed.Value].ToArray();

                        foreach (DSSprzedazKraj.FKDokPozObEwRow obiektRow in kopiaEW)
                        {
                            obiektRow.DokLpPoz = numerAktualny;
                        }
                    }

                    pozycja.DokLpPoz = numerAktualny;
                    numerAktualny++;
                }
            }
        }

        /// <summary>
        /// Looks only at visible, editable, named columns and leaves out the line number, period,
        /// moment, date and analytics columns. Those are filled in by defaults and date
        /// recomputation, so a row holding only them still counts as empty.
        /// </summary>
        private bool CzyPozycjaPusta(DSSprzedazKraj.FKDokPozRow pozycjaRow)
        {
            bool pusta = true;
            for (int colNo = this.dgPozycje.Cols.Fixed; colNo < this.dgPozycje.Cols.Count; colNo++)
            {
                C1.Win.C1FlexGrid.Column kolumna = this.dgPozycje.Cols[colNo];
                if (kolumna.Visible && kolumna.AllowEditing
                    && !String.IsNullOrEmpty(kolumna.Name) && kolumna.Name != this.dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.DokLpPozColumn.ColumnName
                    && kolumna.Name != KolumnaRokMcVat && kolumna.Name != this.dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.SyFunKwVatColumn.ColumnName
                    && kolumna.Name != this.dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.DataObVatColumn.ColumnName && kolumna.UserData == null
                    && !pozycjaRow.IsNull(kolumna.Name))
                {
                    // Any non-null non-string value makes the row non-empty, so an amount of 0.00
                    // counts as filled. A string counts only when it is not empty.
                    if ((this.dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.Columns[kolumna.Name].DataType != typeof(string))
                        || (!String.IsNullOrEmpty((string)pozycjaRow[kolumna.Name])))
                    {
                        pusta = false;
                        break;
                    }
                }
            }
            return pusta;
        }


        #endregion
        #endregion
        /// <summary>
        /// Wyswietlanie opisu momentu vat pozycji
        /// </summary>
        private void WyswietlOpisMomentVatPozycji()
        {
            // The description stays empty when the cursor is on a fixed row or column or on an
            // unbound row, or when the line's moment is missing from the dictionary. Otherwise it
            // shows both name parts joined by a space.
            string opis = "";
            if (this.dgPozycje.Row >= this.dgPozycje.Rows.Fixed && this.dgPozycje.Col >= this.dgPozycje.Cols.Fixed)
            { 
                DSSprzedazKraj.FKDokPozRow pozycjaRow = this.DajDaneZGrida(this.dgPozycje.Row);
                if (pozycjaRow != null && !pozycjaRow.IsSyFunKwVatNull())
                {
                    DSOknoDokumentu.FKFunKwVatRow row = dsMoment.FKFunKwVat.FindBySyFunKwVat(pozycjaRow.SyFunKwVat);
                    if (row != null)
                    {
                        opis = row.NzFunkcji1 + " " + row.NzFunkcji2;
                    }
                }

            }
            this.txtMomentOpis.Text = opis;
        }

        /// <summary>
        /// Zwraca pozycje do zapisu
        /// </summary>
        /// <returns>Tablica pozycji do zapisu</returns>
        private DSSprzedazKraj.FKDokPozRow[] DajPozycjePotencjalnieDoZapisu()
        {
            // Scans from the bottom. Trailing empty rows are skipped, but once a filled row is
            // found every row above it is kept, even an empty one. Rows A filled, B empty, C
            // filled, D empty give A, B, C, so inner empty rows still reach validation.
            List<DSSprzedazKraj.FKDokPozRow> pozycje = new List<DSSprzedazKraj.FKDokPozRow>();
            bool pusta = true;
            for (int indexWiersza = this.dgPozycje.Rows.Count - 1; indexWiersza >= this.dgPozycje.Rows.Fixed; indexWiersza--)
            {
                DSSprzedazKraj.FKDokPozRow pozycja = DajDaneZGrida(indexWiersza);
                if (pozycja != null)
                {
                    if (!CzyPozycjaPusta(pozycja) || !pusta)
                    {
                        pusta = false;
                        pozycje.Add(pozycja);
                    }
                }
            }
            // Reversed because the scan collected rows bottom-up; callers get grid order.
            pozycje.Reverse();
            return pozycje.ToArray();
        }

        private void WyliczWartoscDataZobVat(DSSprzedazKraj.FKDokPozRow dane)
        {
            try
            {
                // Any exception, including from this period lookup, is caught below and leaves the
                // row unchanged.
                FKOkresySprawozdawcze fkOkresySprawozdawcze = FKOkresySprawozdawcze.DajObiekt(okres.okresO, okres.rok, okres.mies);
                DateTime? dataObVat;
                string syFunVat;
                // Under invoice-based VAT the line's own date and moment feed the calculation, and
                // a missing moment is passed as "". Otherwise the header values are used, and a
                // missing moment is passed as null.
                if (czyVatNaPodstawieFaktury.GetValueOrDefault(false))// VAT na podstawie Faktury                  
                {
                    dataObVat = !dane.IsDataObVatNull() ? new DateTime?(dane.DataObVat) : null;
                    syFunVat = dane.IsSyFunKwVatNull() ? "" : dane.SyFunKwVat;
                }
                else //VAT ze schematu i z nagłówka
                {
                    dataObVat = this.dataObVat;
                    syFunVat = momentPowstaniaObVat != null ? momentPowstaniaObVat.syFunKwVat : null;
                }

                // The header dates of the document go in together with the chosen VAT date and
                // moment; the register kind and the period object complete the input.
                Funkcje.FUNUstalOkresVat parametryVat = Infra.NFK.WprowadzanieDokumentow.Funkcje.ObsDokFunkcje.FUNUstalOkresVat(this.dataWystawienia, this.terminZaplaty, dataObVat, this.dataDostawy, null, this.dataWplywu, dataObVat, fkOkresySprawozdawcze, this.rejestr.rdRejestru, syFunVat);
                // Output VAT results take precedence over input VAT. A null part of the chosen
                // result clears that field, and a result with neither flag leaves the row as it
                // was.
                if (parametryVat.CzyVatNalezny.GetValueOrDefault(false))
                {
                    if (parametryVat.DataObVatNalezny.HasValue) dane.DataObVat = parametryVat.DataObVatNalezny.Value; else dane.SetDataObVatNull();
                    if (parametryVat.RokVatNalezny.HasValue) dane.RokVat = (short)parametryVat.RokVatNalezny.Value; else dane.SetRokVatNull();
                    if (parametryVat.MiesiacVatNalezny.HasValue) dane.MiesiacVat = (short)parametryVat.MiesiacVatNalezny.Value; else dane.SetMiesiacVatNull();
                }
                else if (parametryVat.CzyVatNaliczony.GetValueOrDefault(false))
                {
                    if (parametryVat.DataObVatNaliczony.HasValue) dane.DataObVat = parametryVat.DataObVatNaliczony.Value; else dane.SetDataObVatNull();
                    if (parametryVat.RokVatNaliczony.HasValue) dane.RokVat = (short)parametryVat.RokVatNaliczony.Value; else dane.SetRokVatNull();
                    if (parametryVat.MiesiacVatNaliczony.HasValue) dane.MiesiacVat = (short)parametryVat.MiesiacVatNaliczony.Value; else dane.SetMiesiacVatNull();
                }
            }
            catch (Exception)
            {
                // pomijam - funkcja nie ustala wtedy dat obowiązku VAT
            }
        }

        /// <summary>
        /// Recomputes from the grid and formats with two decimals using the current culture.
        /// </summary>
        private void WyliczIWyswietlSumy()
        {
            Pomocnicze.NettoVatBrutto sumy = this._WyliczSumy();
            this.txtRazemNetto.Text = sumy.Netto.ToString("N2");
            this.txtRazemVAT.Text = sumy.Vat.ToString("N2");
            this.txtRazemBrutto.Text = sumy.Brutto.ToString("N2");
        }

        #endregion

        #region Zdarzenia

        /// <summary>
        /// Chooses the in-cell editor by column name. The amount columns also record their value
        /// before editing for dgPozycje_AfterEdit.
        /// </summary>
        private void dgPozycje_StartEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            C1.Win.C1FlexGrid.Column kolumna = dgPozycje.Cols[e.Col];
            String nazwaKolumny = kolumna.Name;
            if (nazwaKolumny == dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.SyKlasyfPozColumn.ColumnName)
                this.dgPozycje.Editor = cmbSyKlasyfPoz;
            else if (nazwaKolumny == dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.PozVatColumn.ColumnName)
                this.dgPozycje.Editor = cmbXTabVat;
            else if (nazwaKolumny == dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.SyFunKwVatColumn.ColumnName)
                this.dgPozycje.Editor = cmbMoment;
            else if (nazwaKolumny == dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.MiesiacVatColumn.ColumnName)
                this.dgPozycje.Editor = numMcVat;
            else if (nazwaKolumny == dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.RokVatColumn.ColumnName)
                this.dgPozycje.Editor = numRokVat;
            else if (nazwaKolumny == this.KolumnaRokMcVat)
            {
                DSSprzedazKraj.FKDokPozRow pozycjaRow = DajDaneZGrida(e.Row);
                // The date editor is prefilled only for a positive year. A month of 0 opens on
                // January of that year.
                if (!pozycjaRow.IsRokVatNull() && !pozycjaRow.IsMiesiacVatNull() && pozycjaRow.RokVat > 0)
                {
                    if (pozycjaRow.MiesiacVat > 0)
                        this.dtpRokMcVat.Value = new DateTime((int)pozycjaRow.RokVat, (int)pozycjaRow.MiesiacVat, 1);
                    else
                        this.dtpRokMcVat.Value = new DateTime((int)pozycjaRow.RokVat, 1, 1);
                }

                this.dgPozycje.Editor = hlpRokMcVat;
            }
            else if (nazwaKolumny == dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.KwotaPozNettoColumn.ColumnName)
            {
                DSSprzedazKraj.FKDokPozRow pozycja = DajDaneZGrida(e.Row);
                this.wartoscPrzedEdycja = pozycja.IsKwotaPozNettoNull() ? (decimal?)null : pozycja.KwotaPozNetto;
                this.dgPozycje.Editor = numNetto;
            }
            else if (nazwaKolumny == dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.KwotaPozVatColumn.ColumnName)
            {
                DSSprzedazKraj.FKDokPozRow pozycja = DajDaneZGrida(e.Row);
                this.wartoscPrzedEdycja = pozycja.IsKwotaPozVatNull() ? (decimal?)null : pozycja.KwotaPozVat;
                this.dgPozycje.Editor = numVat;
            }
            else if (nazwaKolumny == dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.KwotaPozBruttoColumn.ColumnName)
            {
                DSSprzedazKraj.FKDokPozRow pozycja = DajDaneZGrida(e.Row);
                this.wartoscPrzedEdycja = pozycja.IsKwotaPozBruttoNull() ? (decimal?)null : pozycja.KwotaPozBrutto;
                this.dgPozycje.Editor = numBrutto;
            }
            else if (kolumna.UserData != null)
            {
                // The column's symbol becomes the picker's prefix, which
                // pskAnalityka_OnSzukajClick later uses to open the right dictionary search.
                string sySlow = (string)kolumna.UserData;
                DSSprzedazKraj.FKDokPozRow dane = DajDaneZGrida(e.Row);
                string wartosc = DajWartoscObiektuDlaPozycji(sySlow, dane);

                this.pskAnalityka.CzlonPrzed = sySlow;
                this.pskAnalityka.Text = wartosc;

                this.dgPozycje.Editor = hlpAnalityka;
                this.pskAnalityka.Visible = true;
                this.hlpAnalityka.Visible = true;

            }
        }

        /// <summary>
        /// After an edit the manual flag is set only when the value really changed. Totals are
        /// refreshed in every case.
        /// </summary>
        private void dgPozycje_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            C1.Win.C1FlexGrid.Column kolumna = dgPozycje.Cols[e.Col];
            if (this.dgPozycje.Cols[e.Col].Name == dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.KwotaPozNettoColumn.ColumnName)
            {
                // aktualizacje i przeliczenia nie są aktualizowane zawsze
                DSSprzedazKraj.FKDokPozRow pozycja = DajDaneZGrida(e.Row);
                decimal? wartoscPotem = pozycja.IsKwotaPozNettoNull() ? (decimal?)null : pozycja.KwotaPozNetto;
                if (!wartoscPotem.Equals(this.wartoscPrzedEdycja))
                {
                    pozycja.CustNettoRecznie = true;
                    // Netto changed: VAT is recalculated unless it was typed by hand, then gross
                    // unless it was typed by hand. Net 100.00 at 23% gives VAT 23.00 and gross
                    // 123.00.
                    this.WyliczKwoteVatZNetto(pozycja, false);
                    this.WyliczKwoteBruttoWgNettoIVat(pozycja, false);
                }
                this.WyliczIWyswietlSumy();
            }
            else if (this.dgPozycje.Cols[e.Col].Name == dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.KwotaPozVatColumn.ColumnName)
            {
                DSSprzedazKraj.FKDokPozRow pozycja = DajDaneZGrida(e.Row);
                decimal? wartoscPotem = pozycja.IsKwotaPozVatNull() ? (decimal?)null : pozycja.KwotaPozVat;
                if (!wartoscPotem.Equals(this.wartoscPrzedEdycja))
                {
                    pozycja.CustVatRecznie = true;
                    // VAT changed: only gross follows; net stays as entered.
                    this.WyliczKwoteBruttoWgNettoIVat(pozycja, false);
                }
                this.WyliczIWyswietlSumy();
            }
            else if (this.dgPozycje.Cols[e.Col].Name == dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.KwotaPozBruttoColumn.ColumnName)
            {
                // aktualizacje i przeliczenia nie są aktualizowane zawsze
                DSSprzedazKraj.FKDokPozRow pozycja = DajDaneZGrida(e.Row);
                decimal? wartoscPotem = pozycja.IsKwotaPozBruttoNull() ? (decimal?)null : pozycja.KwotaPozBrutto;
                if (!wartoscPotem.Equals(this.wartoscPrzedEdycja))
                {
                    pozycja.CustBruttoRecznie = true;
                    // Gross changed: net and VAT are derived from it only if neither was typed by
                    // hand.
                    this.WyliczKwoteNettoIVatWgBrutto(pozycja, false);
                }
                this.WyliczIWyswietlSumy();
            }
            else if (this.dgPozycje.Cols[e.Col].Name == dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.PozVatColumn.ColumnName)
            {
                DSSprzedazKraj.FKDokPozRow pozycja = DajDaneZGrida(e.Row);
                // Same as !CustBruttoRecznie || CustNettoRecznie: unless gross alone was typed,
                // VAT and gross are forced from net at the new rate. If only gross was typed, net
                // and VAT are forced from it: 246.00 at 8% gives net 227.78 and VAT 18.22.
                if ((!pozycja.CustNettoRecznie && !pozycja.CustBruttoRecznie) || (pozycja.CustNettoRecznie))
                {
                    this.WyliczKwoteVatZNetto(pozycja, true);
                    this.WyliczKwoteBruttoWgNettoIVat(pozycja, true);
                }
                else if (pozycja.CustBruttoRecznie)
                {
                    this.WyliczKwoteNettoIVatWgBrutto(pozycja, true);
                }
                this.WyliczIWyswietlSumy();
            }
            else if (this.dgPozycje.Cols[e.Col].Name == dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.SyFunKwVatColumn.ColumnName)
            {
                DSSprzedazKraj.FKDokPozRow pozycjaRow = DajDaneZGrida(e.Row);
                // A new moment changes how the VAT date and period are derived, so they are
                // recomputed before the description is refreshed.
                WyliczWartoscDataZobVat(pozycjaRow); // (vat z faktury) data VAT nie podlega ręcznej edycji na podstawie moemtu VAT 
                this.WyswietlOpisMomentVatPozycji();
            }
            else if (this.dgPozycje.Cols[e.Col].Name == this.KolumnaRokMcVat)
            {
                DSSprzedazKraj.FKDokPozRow pozycjaRow = DajDaneZGrida(e.Row);
                // A cleared date editor clears both parts. Otherwise the year and month of the
                // chosen date are stored and its day is ignored.
                if (this.dtpRokMcVat.ValueIsDbNull)
                {
                    pozycjaRow.SetRokVatNull();
                    pozycjaRow.SetMiesiacVatNull();
                }
                else
                {
                    pozycjaRow.RokVat = (short)this.dtpRokMcVat.Value.Year;
                    pozycjaRow.MiesiacVat = (short)this.dtpRokMcVat.Value.Month;
                }
            }
            else if (kolumna.UserData != null)
            {
                string sySlow = (string)kolumna.UserData;
                DSSprzedazKraj.FKDokPozRow dane = DajDaneZGrida(e.Row);
                
                // The helper gets the picker's text only when the picker holds a resolved value;
                // otherwise it gets null, so unresolved typed text is not carried into the cell.
                this.hlpAnalityka.Text = this.pskAnalityka.Wartosc != null ? this.pskAnalityka.Text : null;
            }
        }

        /// <summary>
        /// Also called directly by dgPozycje_Click after it removes a row.
        /// </summary>
        private void dgPozycje_AfterDeleteRow(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            this.PonumerujPozycjeVAT();

            WyliczIWyswietlSumy();
        }

        private void dgPozycje_GetUnboundValue(object sender, C1.Win.C1FlexGrid.UnboundValueEventArgs e)
        {
            C1.Win.C1FlexGrid.Column kolumna = this.dgPozycje.Cols[e.Col];

            if (this.dgPozycje.Cols[e.Col].Name == this.KolumnaRokMcVat)
            {
                DSSprzedazKraj.FKDokPozRow pozycjaRow = this.DajDaneZGrida(e.Row);
                // Shows the first day of the stored month only when both year and month are
                // positive. Otherwise the cell is empty.
                if (pozycjaRow != null && !pozycjaRow.IsRokVatNull() && !pozycjaRow.IsMiesiacVatNull() && pozycjaRow.RokVat > 0 && pozycjaRow.MiesiacVat > 0)
                {
                    e.Value = new DateTime((int)pozycjaRow.RokVat, (int)pozycjaRow.MiesiacVat, 1);
                }
                else
                {
                    e.Value = null;
                }
            }
            else if (kolumna.UserData != null)
            {
                string sySlow = (string)kolumna.UserData;
                DSSprzedazKraj.FKDokPozRow dane = DajDaneZGrida(e.Row);
                e.Value = DajWartoscObiektuDlaPozycji(sySlow, dane);
            }
        }

        private void dgPozycje_SetUnboundValue(object sender, C1.Win.C1FlexGrid.UnboundValueEventArgs e)
        {
            C1.Win.C1FlexGrid.Column kolumna = this.dgPozycje.Cols[e.Col];

            // Only analytics columns are written here; the period column is stored in
            // dgPozycje_AfterEdit. A value that is not a string is saved as a null code.
            if (kolumna.UserData != null)
            {
                string sySlow = (string)kolumna.UserData;
                DSSprzedazKraj.FKDokPozRow dane = DajDaneZGrida(e.Row);
                ZapiszWartoscObiektuDlaPozycji(sySlow, e.Value as string, null, dane);
            }
        }

        private void dgPozycje_RowColChange(object sender, EventArgs e)
        {
            WyswietlOpisMomentVatPozycji();
        }

        private void dgPozycje_TestujMozliwoscEdycjiDlaTabulacji(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
        }

        private void dgPozycje_AfterAddRow(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        { 
            // Renumbering gives the new row the next line number before defaults are applied.
            PonumerujPozycjeVAT();

            DSSprzedazKraj.FKDokPozRow pozycjaRow = DajDaneZGrida(e.Row);
            WypelnijDomyslneWartosciEwVatWPozycji(pozycjaRow);


        }



        #endregion

        /// <summary>
        /// An empty list of rows worth saving fails validation without a message of its own.
        /// </summary>
        private void walGrid__WymaganeValidation(object sender, CustomValidationEventArgs e) // wymaganych -> dowolna pozycja
        {
            if (this.DajPozycjePotencjalnieDoZapisu().Length == 0)
            {
                e.CriticalError = true;// wszystko go opróżnieniu - walidacja się nie uda
            }
        }

        private void walGrid__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            // sprawdzenie na potencjale do zapisu
            DSSprzedazKraj.FKDokPozRow[] pozycje = DajPozycjePotencjalnieDoZapisu();
            // sprawdzam czy wypełnione WSZYSTKIE
            for (int colNo = this.dgPozycje.Cols.Fixed; colNo < this.dgPozycje.Cols.Count; colNo++)
            {
                // Checks the same kind of columns as CzyPozycjaPusta but includes moment and date
                // when they are visible and editable. Any null among the rows worth saving fails
                // validation.
                C1.Win.C1FlexGrid.Column kolumna = this.dgPozycje.Cols[colNo];
                if (kolumna.Visible && kolumna.AllowEditing
                    && !String.IsNullOrEmpty(kolumna.Name) && kolumna.Name != this.dsSprzedazKrajVatNaleznyINaliczony.FKDokPoz.DokLpPozColumn.ColumnName
                    && kolumna.Name != KolumnaRokMcVat && kolumna.UserData == null)
                {
                    foreach (DSSprzedazKraj.FKDokPozRow pozycja in pozycje)
                    {
                        if (pozycja.IsNull(kolumna.Name))
                        {
                            // break leaves only the row loop, so later columns are still checked
                            // and the message names the row found for the last failing column.
                            e.CriticalError = true; // wystąpił co najmniej jeden błąd
                            e.ErrorMessage = "Nie wypełniono wszystkich danych w pozycji o numerze: " + pozycja.DokLpPoz.ToString();
                            break;
                        }
                    }

                }
            }

            // sprawdzam czy nie występują pozycje zerowe (bug/juz jest raz walidacja na datagridzie)
            if (!e.CriticalError)
            {
                // Runs only when every column is filled. Rows with null or zero gross fail, and
                // the message names the last such row because the loop does not stop.
                foreach (DSSprzedazKraj.FKDokPozRow pozycja in pozycje)
                {
                    if (pozycja.IsKwotaPozBruttoNull() || pozycja.KwotaPozBrutto == 0)
                    {
                        e.CriticalError = true; // wystąpił co najmniej jeden błąd

                        e.ErrorMessage = "Zerowe pozycje nie są dopuszczalne (pozycja: " + pozycja.DokLpPoz.ToString() + ")";

                    }
                }
            }
        }
        private void cmbSyKlasyfPoz_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                // The classifier dictionary is reloaded after the search so that entries added in
                // the dialog become valid combo choices. The selection goes into the combo text.
                FKKlasyfikatoryPozDok row = CntrlFKKlasyfikatoryPozDok.DajUchwyt(upr, Infra.XInfra.XOkresy.DajXOkres(okres.okresO)).Szukaj(rejestr.rdRejestru,this);
                this.OdswiezSyKlasyfPoz();// na potwrzdzenie

                if (row != null)// coś zostało zaznaczone
                {
                    this.cmbSyKlasyfPoz.Text = row.syKlasyfPoz;
                    this.cmbSyKlasyfPoz._ClearErrors();// w celu usunięcia tymczasowych komunikatów o błędzie
                }
            }
            catch (Exception ex)
            {
                Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd", "Błąd", ex);
            }
        }

        private void cmbXTabVat_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                // The rate table is reloaded after the dialog so that a newly added rate can be
                // selected and found in later calculations.
                XTabVat row = CntrlXTabVat.DajUchwyt(upr, XOkresy.DajXOkres(okres.okresO)).SzukajSprzedaz(true, false, this.FindForm());
                this.OdswiezXTabVAT();// na potwrzdzenie - jeśli pojawił się nowy vaT -> a wiadomości, że się pojawił nie będzie  
                if (row != null)// coś zostało zaznaczone
                {
                    this.cmbXTabVat.Text = row.pozVat;
                    this.cmbXTabVat._ClearErrors();// w celu usunięcia tymczasowych komunikatów o błędzie
                }
            }
            catch (Exception ex)
            {
                Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd", "Błąd", ex);
            }
        }

        private void cmbMoment_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                // The moment dictionary is reloaded after the search, so a moment added in the
                // dialog can be matched.
                CntrlFKFunKwVat cntrl = new CntrlFKFunKwVat(this.upr, XOkresy.DajXOkres(okres.okresO));
                FKFunKwVat row = cntrl.Szukaj(this.FindForm());
                this.OdswiezDaneFKFunKWVAT();// na potwrzdzenie - jeśli pojawił się nowy vaT -> a wiadomości, że się pojawił nie będzie  
                if (row != null)// coś zostało zaznaczone
                {
                    this.cmbMoment.Text = row.syFunKwVat;
                }
            }
            catch (Exception ex)
            {
                Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd", "Błąd", ex);
            }
        }

        private void pskAnalityka_OnSzukajClick(object sender, EventArgs args)
        {
            try
            {
                // Search needs a bound current row and a symbol prefix set by StartEdit. The key
                // of the chosen object becomes the picker text.
                DSSprzedazKraj.FKDokPozRow pozycja = DajDaneZGrida(this.dgPozycje.Row);
                string czlonPrzed = this.pskAnalityka.CzlonPrzed;

                if (pozycja != null && czlonPrzed != null)
                {
                    Infra.Standardy.IKlasaDziedzinowa wynik = new CntrlRefleksja(upr, XOkresy.DajXOkres(okres.okresO)).DajObiektSzukanie(czlonPrzed, this, (string)null);
                    if (wynik != null)
                    {
                        this.pskAnalityka.Text = wynik.I_DajKlucz();
                    }
                }
            }
            catch (Exception ex)
            {
                Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd przy wyborze wartości", "Błąd", ex);
            }
        }

        private void dgPozycje_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            // Draws the delete image in column 0 of each data row except the last grid row, which
            // with AllowAddNew is the new-row line.
            if (e.Row >= this.dgPozycje.Rows.Fixed && e.Row < this.dgPozycje.Rows.Count - 1 && e.Col == 0)
            {
                e.Image = Infra.NFK.Properties.Resources.button_Anuluj;
            }
        }

        private void dgPozycje_Click(object sender, EventArgs e)
        {
            C1.Win.C1FlexGrid.HitTestInfo hitTest = dgPozycje.HitTest();
            // Only a click on that image area of a data row deletes it.
            if (hitTest.Type == C1.Win.C1FlexGrid.HitTestTypeEnum.RowHeader && hitTest.Column == 0 && hitTest.Row >= this.dgPozycje.Rows.Fixed && hitTest.Row < this.dgPozycje.Rows.Count - 1)
            {
                Object rowObject = this.dgPozycje.Rows[hitTest.Row].DataSource;
                if (rowObject != null)
                {
                    bool ok = true;
                    DSSprzedazKraj.FKDokPozRow wiersz = (DSSprzedazKraj.FKDokPozRow)((DataRowView)rowObject).Row;
                    // Confirmation is asked only for rows that would be saved; trailing empty rows
                    // are removed without asking. Yes or OK counts as consent.
                    if (this.DajPozycjePotencjalnieDoZapisu().Contains(wiersz))
                    {
                        DialogResult wybor = MessageBox.Show("Czy usunąć pozycję?", "Usuwanie pozycji", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (wybor != DialogResult.Yes && wybor != DialogResult.OK)
                        {
                            ok = false;
                        }
                    }

                    if (ok)
                    {
                        this.dgPozycje.Rows.Remove(hitTest.Row);
                        // The delete handler is invoked directly so that line numbers and totals
                        // are updated after the removal.
                        this.dgPozycje_AfterDeleteRow(this.dgPozycje, new C1.Win.C1FlexGrid.RowColEventArgs(hitTest.Row, hitTest.Column));
                    }
                }
            }
        }

    }
}
