/*
 * Holds the settings that the document window passes to the currency purchase positions control,
 * and writes the positions back into the proof's DataSet. _UstawDane sets everything in a fixed
 * order with DaneChanged suppressed: dictionaries, then currency, schema and register, document
 * dates, and VAT settings. Only then does it clear the control's own tables and reload the
 * positions of DaneWprowadzoneFKDokNag, so that property must be set first.
 * _ZapiszDaneDoDSFKObslugaDowodu only adds rows, so the caller deletes the document's old
 * positions beforehand. Every position is saved as VAT naliczony, with its VAT data taken either
 * from the header settings or from the position itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infra.Formy;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    /// <summary>
    /// Pozycje dokumentu zakupu (VAT naliczony) z kwotami w walucie obcej: dane, z którymi kontrolka pracuje, ustawiane przez okno
    /// dokumentu, i zapis pozycji do zbioru dowodu (FKDokPoz, FKDokPozWaluta, FKDokPozObEw)
    /// </summary>
    public partial class UcPozycjeZakupWaluta
    {
        private Infra.Bezpieczenstwo.Uprawnienia upr;
        private FKOkresySprawozdawcze okres;
        private FKSchematyWykaz schemat;
        private FKRejestry rejestr;

        // cały dokument
        private Boolean? czyVatNaPodstawieFaktury;
        /// <summary>
        /// Only a true value makes positions receive currency defaults and be saved with a currency
        /// part; null acts as false.
        /// </summary>
        private Boolean? czyPozycjeFakturyWWalucie;
        // dane nagłówka dla momentu VAT
        private FKFunKwVat momentPowstaniaObVat;
        /// <summary>
        /// When czyVatNaPodstawieFaktury is not true, these header values apply to every saved
        /// position. A missing month is saved as year 0 and month 0.
        /// </summary>
        private DateTime? dataObVat;
        private RokMiesiac? rokMiesiacVat;

        // przepisywanie z walidacji
        private Boolean? VCzyEdycjaFunKwVatJEST;
        private Boolean? VCzyEdycjaDataObVat;
        private Boolean? VCzyEdycjaMiesVat;

        // daty z nagłówka dokumentu
        private DateTime? dataWystawienia;
        private DateTime? dataDostawy;
        private DateTime? terminZaplaty;
        private DateTime? dataWplywu;

        // waluta VAT dokumentu: symbol, przelicznik, kurs i data kursu (domyślne dla pozycji)
        private String syWalVat;
        /// <summary>
        /// Stays 1 until _UstawDaneWaluty sets it.
        /// </summary>
        private short przelicznikKursuWalVat = 1;
        private decimal? kursWalVat;
        private DateTime? dataKursuWalVat;

        /*                 Grid                    */
        private Boolean VCzyKlasyfPoz;
        private decimal? wartoscPrzedEdycja;
        private DateTime? wartoscDatyPrzedEdycja;
        private String wartoscStringPrzedEdycja;
        private String KolumnaRokMcVat = "UnbRokMcVat";
        private CellNoteManager cnmMomentVat;
        /// <summary>
        /// Set to true for the whole of _UstawDane and cleared in its finally block.
        /// </summary>
        private bool blokadaZdarzeniaDaneChanged;
        private bool automatycznaEdycjaPrzyFocus;

        private DSFKObslugaDowodu.FKDokNagRow nagRowEdycja;

        /// <summary>Zmiana danych pozycji</summary>
        public event EventHandler DaneChanged;

        /// <summary>Procent R (wskaźnik odliczenia) nadawany pozycjom zakupu do sprzedaży opodatkowanej i nieopodatkowanej</summary>
        public float? Param20ProcVatOpN { get; set; }

        public UcPozycjeZakupWaluta()
        {
            InitializeComponent();
            // Attaches the helper controls to their editors once, after the designer has created
            // them.
            this.hlpAnalityka.Edytor = this.pskAnalityka;
            this.hlpRokMcVat.Edytor = this.dtpRokMcVat;
        }

        /// <summary>Nagłówek edytowanego dokumentu: jego pozycje wczytuje _UstawDane</summary>
        public DSFKObslugaDowodu.FKDokNagRow DaneWprowadzoneFKDokNag
        {
            // Write-only from outside. Set it before _UstawDane, which reloads positions only when
            // this value is not null.
            private get { return this.nagRowEdycja; }
            set { this.nagRowEdycja = value; }
        }

        /// <summary>Ustawia dane niezbędne do pracy kontrolki i wczytuje pozycje edytowanego dokumentu</summary>
        public void _UstawDane(Infra.Bezpieczenstwo.Uprawnienia upr, FKOkresySprawozdawcze okres, FKSchematyWykaz schemat, FKRejestry rejestr,
            Boolean? czyVatNaPodstawieFaktury, Boolean? VCzyEdycjaFunKwVatJEST, Boolean? VCzyEdycjaDataObVat, Boolean? VCzyEdycjaMiesVat,
            FKFunKwVat momentPowstaniaObVat, DateTime? dataObVat, RokMiesiac? rokMiesiacVat,
            DateTime? dataWystawieniaFaktura, DateTime? dataDostawyFaktura, DateTime? terminZaplatyFaktura, DateTime? dataWplywuFaktura,
            Boolean? czyPozycjeFakturyWWalucie, String syWalVat, short przelicznikKursuWalVat, decimal? kursWalVat, DateTime? dataKursuWalVat)
        {
            this.upr = upr;
            this.okres = okres;
            // okres is dereferenced here first, so it must not be null. The analytics editor is
            // tied to its period.
            this.pskAnalityka.CzlonPo = this.okres.okresO.ToString();

            blokadaZdarzeniaDaneChanged = true;
            try
            {
                OdswiezXTabVAT();
                OdswiezXWykazWalut();
                OdswiezDaneFKFunKWVAT();
                OdswiezFKWskVatOpod();
                // The register is stored before OdswiezPozEwidencjiVAT runs, so that call already
                // sees the new one.
                this.rejestr = rejestr;
                OdswiezPozEwidencjiVAT();
                this._UstawDaneWaluty(czyPozycjeFakturyWWalucie, syWalVat, przelicznikKursuWalVat, kursWalVat, dataKursuWalVat);
                this._UstawSchematIRejestr(schemat, rejestr);
                this._UstawDaneZFaktury(dataWystawieniaFaktura, dataDostawyFaktura, terminZaplatyFaktura, dataWplywuFaktura);
                this._UstawDaneEwidencjaVAT(czyVatNaPodstawieFaktury, VCzyEdycjaFunKwVatJEST, VCzyEdycjaDataObVat, VCzyEdycjaMiesVat, momentPowstaniaObVat, dataObVat, rokMiesiacVat);

                // The control's own tables are emptied on every call. A null header therefore
                // leaves no positions, and a new header replaces the previous document's
                // positions.
                this.dsZakupWaluta.FKDokPoz.Clear();
                this.dsZakupWaluta.FKDokPozObEw.Clear();
                if (this.nagRowEdycja != null)
                    PrzepiszPozycje();
                PokazUkryjKolumneProcentR();
                WyliczIWyswietlSumy();
            }
            finally
            {
                // The flag is reset to false, not to an earlier value, even when loading throws.
                blokadaZdarzeniaDaneChanged = false;
            }
        }

        /// <summary>Ustawia schemat i rejestr; dostosowuje siatkę (klasyfikatory, kolumny obiektów schematu)</summary>
        public void _UstawSchematIRejestr(FKSchematyWykaz schemat, FKRejestry rejestr)
        {
            this.schemat = schemat;
            this.rejestr = rejestr;

            this.OdswiezSyKlasyfPoz();
            this.UstawSiatkePozycji();
            this.UstawKolumnySiatkiDlaObiektowObiekty();
        }

        /// <summary>Ustawia dane ewidencji VAT nagłówka: czy VAT wg pozycji, które kolumny VAT są edytowalne, domyślny moment, data i okres VAT</summary>
        public void _UstawDaneEwidencjaVAT(Boolean? czyVatNaPodstawieFaktury, Boolean? VCzyEdycjaFunKwVatJEST, Boolean? VCzyEdycjaDataObVat, Boolean? VCzyEdycjaMiesVat,
            FKFunKwVat momentPowstaniaObVat, DateTime? dataObVat, RokMiesiac? rokMiesiacVat)
        {
            // The old value is kept to detect a switch to position-level VAT.
            Boolean? czyVatNaPodstawieFakturyOld = this.czyVatNaPodstawieFaktury;

            this.czyVatNaPodstawieFaktury = czyVatNaPodstawieFaktury;
            this.VCzyEdycjaFunKwVatJEST = VCzyEdycjaFunKwVatJEST;
            this.VCzyEdycjaDataObVat = VCzyEdycjaDataObVat;
            this.VCzyEdycjaMiesVat = VCzyEdycjaMiesVat;
            this.momentPowstaniaObVat = momentPowstaniaObVat;
            this.dataObVat = dataObVat;
            this.rokMiesiacVat = rokMiesiacVat;

            UstawSiatkePozycji();

            // Defaults are filled only on a change to true. Going from null or false to true fills
            // every position to be saved; true to true, or any change to false, fills nothing.
            // Equals on a null Nullable is allowed and is true only when the other value is null
            // as well.
            if (!czyVatNaPodstawieFakturyOld.Equals(czyVatNaPodstawieFaktury) && czyVatNaPodstawieFaktury.GetValueOrDefault(false))
            {
                foreach (DSZakupWaluta.FKDokPozRow pozycja in _DajPozycjePotencjalnieDoZapisu())
                    this.WypelnijDomyslneWartosciEwVatWPozycji(pozycja);
            }
        }

        /// <summary>Ustawia walutę VAT dokumentu (domyślną dla pozycji): czy pozycje w walucie, symbol, przelicznik, kurs i datę kursu</summary>
        public void _UstawDaneWaluty(Boolean? czyPozycjeFakturyWWalucie, String syWalVat, short przelicznikKursuWalVat, decimal? kursWalVat, DateTime? dataKursuWalVat)
        {
            this.czyPozycjeFakturyWWalucie = czyPozycjeFakturyWWalucie;
            this.syWalVat = syWalVat;
            this.przelicznikKursuWalVat = przelicznikKursuWalVat;
            this.kursWalVat = kursWalVat;
            this.dataKursuWalVat = dataKursuWalVat;

            UstawSiatkePozycji();
            // Currency defaults are filled only when positions are in currency. Sums are
            // recomputed every time.
            if (czyPozycjeFakturyWWalucie.GetValueOrDefault(false))
                foreach (DSZakupWaluta.FKDokPozRow pozycja in _DajPozycjePotencjalnieDoZapisu())
                    WypelnijDomyslneWartosciWalutyWPozycji(pozycja);
            WyliczIWyswietlSumy();
        }

        /// <summary>Ustawia daty z nagłówka dokumentu; przy zmianie przelicza daty i okresy VAT pozycji</summary>
        public void _UstawDaneZFaktury(DateTime? dataWystawienia, DateTime? dataDostawy, DateTime? terminZaplaty, DateTime? dataWplywu)
        {
            // Recalculation runs only when at least one of the four dates differs, so passing the
            // same dates leaves positions untouched.
            if (this.dataWystawienia != dataWystawienia || this.dataDostawy != dataDostawy || this.terminZaplaty != terminZaplaty || this.dataWplywu != dataWplywu)
            {
                this.dataWystawienia = dataWystawienia;
                this.dataDostawy = dataDostawy;
                this.terminZaplaty = terminZaplaty;
                this.dataWplywu = dataWplywu;

                foreach (DSZakupWaluta.FKDokPozRow pozycja in _DajPozycjePotencjalnieDoZapisu())
                    WyliczWartoscDataZobVat(pozycja);
            }
        }

        /// <summary>Wszystkie pozycje w kolejności siatki</summary>
        public DSZakupWaluta.FKDokPozRow[] _DajWszystkiePozycje()
        {
            List<DSZakupWaluta.FKDokPozRow> pozycje = new List<DSZakupWaluta.FKDokPozRow>();
            // Starts after the grid's fixed rows. Rows for which DajDaneZGrida returns null are
            // skipped.
            for (int indexWiersza = this.dgPozycje.Rows.Fixed; indexWiersza < this.dgPozycje.Rows.Count; indexWiersza++)
            {
                DSZakupWaluta.FKDokPozRow pozycja = DajDaneZGrida(indexWiersza);
                if (pozycja != null)
                    pozycje.Add(pozycja);
            }
            return pozycje.ToArray();
        }

        /// <summary>Pozycje do zapisu: wszystkie w kolejności siatki bez pustych na końcu</summary>
        public DSZakupWaluta.FKDokPozRow[] _DajPozycjePotencjalnieDoZapisu()
        {
            List<DSZakupWaluta.FKDokPozRow> pozycje = _DajWszystkiePozycje().ToList();
            // Only trailing empty positions are dropped. For example, rows A, empty, B, empty,
            // empty give A, empty, B.
            while (pozycje.Count > 0 && CzyPozycjaPusta(pozycje[pozycje.Count - 1]))
                pozycje.RemoveAt(pozycje.Count - 1);
            return pozycje.ToArray();
        }

        /// <summary>Czy w siatce jest pozycja zakupu do sprzedaży opodatkowanej i nieopodatkowanej (OpiNie)</summary>
        public bool _CzyIstniejeWierszZOpiNie(bool wartoscOpiNie)
        {
            // Passing false asks whether any row is not OpiNie, which includes rows with no VAT
            // register position.
            return _DajWszystkiePozycje().Any(p => _DajCzyOpiNie(p) == wartoscOpiNie);
        }

        /// <summary>Czy pozycja ewidencji VAT pozycji jest typu OpiNie (wg słownika pozycji ewidencji okresu)</summary>
        public bool _DajCzyOpiNie(DSZakupWaluta.FKDokPozRow dane)
        {
            if (dane == null || dane.IsPozEwVatNull()) return false;
            // The code is looked up in the dictionary of the control's period. An unknown code
            // counts as not OpiNie.
            FKPozEwidencjiVat poz = FKPozEwidencjiVat.DajObiekt(okres.okresO, dane.PozEwVat);
            return poz != null && poz.opiNie;
        }

        /// <summary>Czy pozycja jest zakupem do sprzedaży nieopodatkowanej</summary>
        public bool _DajCzyNieOpodatkowane(DSZakupWaluta.FKDokPozRow dane)
        {
            // Compares against the two codes, ignoring case. A null row or a missing code gives
            // false.
            return dane != null && !dane.IsPozEwVatNull() &&
                (string.Equals(dane.PozEwVat, "50Z(PNIEOP)", StringComparison.CurrentCultureIgnoreCase) || string.Equals(dane.PozEwVat, "60Z(STNIEOP)", StringComparison.CurrentCultureIgnoreCase));
        }
        /// <summary>Zapisuje pozycje do zbioru dowodu jako pozycje dokumentu dokLp (z częścią walutową, gdy pozycje są w walucie)</summary>
        public void _ZapiszDaneDoDSFKObslugaDowodu(DSFKObslugaDowodu dsObslugaDowodu, DSFKObslugaDowodu.FKDowNagRow nagRow, short dokLp)
        {
            // Positions are numbered before copying, because DokLpPoz keys the FKDokPoz row, its
            // currency row, and the object rows matched further down.
            PonumerujPozycjeVAT();
            // All rows written in this call share one timestamp.
            DateTime teraz = Infra.NFK.WprowadzanieDokumentow.Funkcje.ObsDokFunkcje.FUNDataSystemowa();
            foreach (DSZakupWaluta.FKDokPozRow pozycja in _DajPozycjePotencjalnieDoZapisu())
            {
                DSFKObslugaDowodu.FKDokPozRow pozNowa = dsObslugaDowodu.FKDokPoz.NewFKDokPozRow();
                pozNowa.OkresO = nagRow.OkresO;
                pozNowa.Rok = nagRow.Rok;
                pozNowa.Mies = nagRow.Mies;
                pozNowa.DowodNr = nagRow.DowodNr;
                pozNowa.DokLp = dokLp;
                pozNowa.DokLpPoz = pozycja.DokLpPoz;
                pozNowa.PozVat = pozycja.PozVat;
                // The VAT percentage comes from the period's rate table. An unknown rate symbol is
                // saved as 0.
                DSZakupWaluta.XTabVatRow stawka = this.dsZakupWaluta.XTabVat.FindByOkresOPozVat((short)okres.okresO, pozycja.PozVat);
                pozNowa.ProcVat = stawka == null ? 0 : stawka.ProcVat;
                if (pozycja.IsPozEwVatNull()) pozNowa.SetPozEwVatNull(); else pozNowa.PozEwVat = pozycja.PozEwVat;
                // A classifier is saved, together with the register kind, only when the position
                // has one and VCzyKlasyfPoz is set. Otherwise both are null.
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
                // Missing amounts are saved as 0 rather than null.
                pozNowa.KwotaPozBrutto = pozycja.IsKwotaPozBruttoNull() ? 0 : pozycja.KwotaPozBrutto;
                pozNowa.KwotaPozNetto = pozycja.IsKwotaPozNettoNull() ? 0 : pozycja.KwotaPozNetto;
                pozNowa.KwotaPozVat = pozycja.IsKwotaPozVatNull() ? 0 : pozycja.KwotaPozVat;
                pozNowa.ProcentR = pozycja.IsProcentRNull() ? 0 : pozycja.ProcentR;
                pozNowa.KwotaPozBruttoR = pozycja.IsKwotaPozBruttoRNull() ? 0 : pozycja.KwotaPozBruttoR;
                pozNowa.KwotaPozNettoR = pozycja.IsKwotaPozNettoRNull() ? 0 : pozycja.KwotaPozNettoR;
                pozNowa.KwotaPozVatR = pozycja.IsKwotaPozVatRNull() ? 0 : pozycja.KwotaPozVatR;
                pozNowa.TrescPozycji = "";

                string funKwVat;
                DateTime? dataOb;
                short rokVat, mscVat;
                // Unless czyVatNaPodstawieFaktury is true, every position gets the header's
                // moment, date and month. With no moment the function symbol is null; with no
                // month, year and month are 0. FrmZakupWaluta, for example, passes false, no
                // moment, the sale date (or the issue date), and the issue month.
                if (!this.czyVatNaPodstawieFaktury.GetValueOrDefault(false))
                {
                    funKwVat = momentPowstaniaObVat != null ? momentPowstaniaObVat.syFunKwVat : null;
                    dataOb = this.dataObVat;
                    rokVat = this.rokMiesiacVat.HasValue ? this.rokMiesiacVat.Value.Rok : (short)0;
                    mscVat = this.rokMiesiacVat.HasValue ? this.rokMiesiacVat.Value.Miesiac : (short)0;
                }
                else
                {
                    // Position-level VAT: an empty function symbol is saved as null, a missing
                    // date as null, and a missing year or month as 0.
                    funKwVat = !pozycja.IsSyFunKwVatNull() && !String.IsNullOrEmpty(pozycja.SyFunKwVat) ? pozycja.SyFunKwVat : null;
                    dataOb = !pozycja.IsDataObVatNull() ? new DateTime?(pozycja.DataObVat) : null;
                    rokVat = !pozycja.IsRokVatNull() ? pozycja.RokVat : (short)0;
                    mscVat = !pozycja.IsMiesiacVatNull() ? pozycja.MiesiacVat : (short)0;
                }
                pozNowa.SyFunKwVat = funKwVat;
                // Every position is saved as VAT naliczony. The należny year and month are zeroed
                // and its date is set to null.
                pozNowa.CzyVatNalezny = false;
                pozNowa.RokVatNalezny = 0;
                pozNowa.MiesiacVatNalezny = 0;
                pozNowa.SetDataObVatNaleznyNull();
                pozNowa.CzyVatNaliczony = true;
                pozNowa.RokVatNaliczony = rokVat;
                pozNowa.MiesiacVatNaliczony = mscVat;
                if (dataOb.HasValue) pozNowa.DataObVatNaliczony = dataOb.Value; else pozNowa.SetDataObVatNaliczonyNull();
                pozNowa.Oper = upr.Login;
                pozNowa.DataCzas = teraz;
                dsObslugaDowodu.FKDokPoz.AddFKDokPozRow(pozNowa);

                // A currency part is written only when positions are in currency and this position
                // has a currency symbol.
                if (czyPozycjeFakturyWWalucie.GetValueOrDefault(false) && !pozycja.IsSyWalVATNull() && !String.IsNullOrEmpty(pozycja.SyWalVAT))
                {
                    DSFKObslugaDowodu.FKDokPozWalutaRow wal = dsObslugaDowodu.FKDokPozWaluta.NewFKDokPozWalutaRow();
                    wal.OkresO = pozNowa.OkresO;
                    wal.Rok = pozNowa.Rok;
                    wal.Mies = pozNowa.Mies;
                    wal.DowodNr = pozNowa.DowodNr;
                    wal.DokLp = pozNowa.DokLp;
                    wal.DokLpPoz = pozNowa.DokLpPoz;
                    wal.SyWalVAT = pozycja.SyWalVAT;
                    // A missing rate gives 0 and a missing converter gives 1. The rate date is set
                    // only when the position has one.
                    wal.KursVAT = pozycja.IsKursVATNull() ? 0 : (float)pozycja.KursVAT;
                    wal.KursJednPrzelVAT = pozycja.IsJePrzeliczWalVATNull() ? (short)1 : pozycja.JePrzeliczWalVAT;
                    if (!pozycja.IsDataKursuTranKsiegiNull()) wal.DataKursVAT = pozycja.DataKursuTranKsiegi;
                    // A register without a bank rate type stores an empty string.
                    wal.TKursuBankVAT = rejestr.tkursuBank ?? "";
                    wal.KursNzVAT = "";
                    wal.KwotaPozNettoWal = pozycja.IsKwotaPozNettoWalNull() ? 0 : pozycja.KwotaPozNettoWal;
                    wal.KwotaPozVATWal = pozycja.IsKwotaPozVatWalNull() ? 0 : pozycja.KwotaPozVatWal;
                    wal.KwotaPozBruttoWal = pozycja.IsKwotaPozBruttoWalNull() ? 0 : pozycja.KwotaPozBruttoWal;
                    wal.KwotaPozNettoRWal = pozycja.IsKwotaPozNettoRWalNull() ? 0 : pozycja.KwotaPozNettoRWal;
                    wal.KwotaPozVATRWal = pozycja.IsKwotaPozVatRWalNull() ? 0 : pozycja.KwotaPozVatRWal;
                    wal.KwotaPozBruttoRWal = pozycja.IsKwotaPozBruttoRWalNull() ? 0 : pozycja.KwotaPozBruttoRWal;
                    // The PLN VAT amounts and the book amounts are copied from the FKDokPoz row
                    // just written, so both always match the position.
                    wal.KwotaPozNettoPlnVAT = pozNowa.KwotaPozNetto;
                    wal.KwotaPozPlnVAT = pozNowa.KwotaPozVat;
                    wal.KwotaPozBruttoPlnVAT = pozNowa.KwotaPozBrutto;
                    wal.KwotaPozNettoRPlnVAT = pozNowa.KwotaPozNettoR;
                    wal.KwotaPozRPlnVAT = pozNowa.KwotaPozVatR;
                    wal.KwotaPozBruttoRPlnVAT = pozNowa.KwotaPozBruttoR;
                    wal.KwotaPozNettoPlnKsiegi = pozNowa.KwotaPozNetto;
                    wal.KwotaPozVATPlnKsiegi = pozNowa.KwotaPozVat;
                    wal.KwotaPozBruttoPlnKsiegi = pozNowa.KwotaPozBrutto;
                    wal.Oper = pozNowa.Oper;
                    wal.DataCzas = teraz;
                    dsObslugaDowodu.FKDokPozWaluta.AddFKDokPozWalutaRow(wal);
                }

                // Object analytics are copied only when a schema is set, and schemat.okresO must
                // then have a value. Only dictionaries defined by that schema with non-blank
                // analytics are kept; all other object rows are dropped.
                if (schemat != null)
                {
                    KodOpis[] symbole = FKSchematyDefKont.DajSymboleSlownikowZeSchematu(schemat.okresO.Value, schemat.sySchematu);
                    foreach (DSZakupWaluta.FKDokPozObEwRow obiekt in this.dsZakupWaluta.FKDokPozObEw.Where(p => p.DokLpPoz == pozycja.DokLpPoz))
                    {
                        if (!obiekt.IsSySlowNull() && !obiekt.IsSyAnalNull() && !String.IsNullOrWhiteSpace(obiekt.SyAnal) && symbole.Any(s => s.Kod == obiekt.SySlow))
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
                            nowaEw.DataCzas = teraz;
                            dsObslugaDowodu.FKDokPozObEw.AddFKDokPozObEwRow(nowaEw);
                        }
                    }
                }
            }
        }
    }
}
