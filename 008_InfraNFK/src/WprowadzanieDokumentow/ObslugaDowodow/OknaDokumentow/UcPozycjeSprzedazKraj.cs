/*
 * Hosts the editable grid of domestic sales lines for one document: each line holds a VAT rate
 * code, an optional classifier, net, VAT and gross amounts, a VAT moment, a tax-point date and a
 * VAT year-month, plus one string value per dictionary symbol taken from the chosen schema. The
 * owner calls _UstawDane, optionally after setting DaneWprowadzoneFKDokNag so an existing
 * document's lines are copied in. It calls _UstawSchematIRejestr, _UstawDaneZFaktury or
 * _UstawDaneEwidencjaVAT again when header values change, and finally
 * _ZapiszDaneDoDSFKObslugaDowodu to write the lines into the target dataset. Grid events keep the
 * three amounts consistent, refresh the totals under the grid and renumber lines from 1 after adds
 * and deletes. They also back the unbound year-month and dictionary columns with the lines' own
 * fields and with a side table of dimension rows keyed by line number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Infra.Bezpieczenstwo;
using Infra.Typy;
using Infra.XInfra.Refleksja;
using Infra.Standardy;
using Infra.Formy;
using Infra.NFK.Pomocnicze;
using Infra.NFK.Properties;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow
{
    public class UcPozycjeSprzedazKraj : UserControl
    {
        /// <summary>
        /// Permissions of the current user; its Login is stamped as the operator on every saved
        /// line and dimension row, and it is passed to every lookup dialog.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// Reporting period; its okresO is the key for VAT rate lookups and dictionaries, and its
        /// rok/mies give the first date of VAT moments loaded into dsMoment.
        /// </summary>
        private FKOkresySprawozdawcze okres;
        private FKSchematyWykaz schemat;
        private FKRejestry rejestr;
        /// <summary>
        /// Header-level VAT settings; when czyVatNaPodstawieFaktury is true, each line carries its
        /// own VAT moment, date and year-month columns, otherwise the header values below are
        /// written to every line on save.
        /// </summary>
        private bool? czyVatNaPodstawieFaktury;
        private FKFunKwVat momentPowstaniaObVat;
        private DateTime? dataObVat;
        private RokMiesiac? rokMiesiacVat;
        private bool? VCzyEdycjaFunKwVatJEST;
        private bool? VCzyEdycjaDataObVat;
        private bool? VCzyEdycjaMiesVat;
        private DateTime? dataWystawienia;
        private DateTime? dataDostawy;
        private DateTime? terminZaplaty;
        /// <summary>
        /// True when any definition of the current schema has the amount algorithm "KW(POZ)"; it
        /// decides whether the classifier column is shown and whether the classifier is saved.
        /// </summary>
        private bool VCzyKlasyfPoz;
        /// <summary>
        /// Amount held by the cell when editing started, so AfterEdit can tell a real change from a
        /// plain confirm and only then mark the amount as entered by hand.
        /// </summary>
        private decimal? wartoscPrzedEdycja;
        /// <summary>
        /// Source header for editing an existing document; when set before _UstawDane, its lines
        /// and dimension rows are copied into the grid's dataset.
        /// </summary>
        private DSFKObslugaDowodu.FKDokNagRow nagRowEdycja;

        private System.ComponentModel.IContainer components;
        private DSOknoDokumentu dsMoment;
        private System.Windows.Forms.BindingSource bdsGrid;
        private DSSprzedazKraj dsSprzedazKraj;
        private System.Windows.Forms.BindingSource bdsXTabVat;
        private System.Windows.Forms.BindingSource bdsMoment;
        private Infra.Formy.InfraC1Combo cmbMoment;
        private System.Windows.Forms.BindingSource bdsKlasyfPoz;
        private Infra.Formy.KomponentDoWalidacji walGrid;
        private Infra.Formy.InfraFlexGrid dgPozycje;
        private Infra.Formy.InfraTextBox numBrutto;
        private Infra.Formy.InfraTextBox numVat;
        private Infra.Formy.InfraTextBox numNetto;
        private System.Windows.Forms.NumericUpDown numRokVat;
        private System.Windows.Forms.NumericUpDown numMcVat;
        private Infra.Formy.InfraC1Combo cmbXTabVat;
        private Infra.Formy.InfraC1Combo cmbSyKlasyfPoz;
        private System.Windows.Forms.Panel pnlSumy;
        private System.Windows.Forms.TextBox txtRazemVAT;
        private System.Windows.Forms.TextBox txtRazemBrutto;
        private System.Windows.Forms.TextBox txtRazemNetto;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private Infra.Formy.InfraDateEdit dtpRokMcVat;
        private Infra.Formy.FlexGridEditorHelper hlpRokMcVat;
        private System.Windows.Forms.Panel pnlMomentOpis;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox txtMomentOpis;
        private System.Windows.Forms.Label label4;
        private Infra.Formy.FlexGridEditorHelper hlpAnalityka;
        private Infra.Formy.ProstySlownikKontrolka pskAnalityka;

        // nazwa niezwiązanej kolumny siatki z rokiem i miesiącem deklaracji VAT
        private string KolumnaRokMcVat = "UnbRokMcVat";

        /// <summary>
        /// Write-only from outside: the getter is private, and the value is read only by _UstawDane
        /// and PrzepiszPozycje.
        /// </summary>
        public DSFKObslugaDowodu.FKDokNagRow DaneWprowadzoneFKDokNag
        {
            private get { return nagRowEdycja; }
            set { nagRowEdycja = value; }
        }

        /// <summary>
        /// Maps the register's journal kind to a code: 'S' gives "N" and 'Z' gives "Z"; any other
        /// kind shows an error dialog and then throws, so callers must have set a register first.
        /// </summary>
        public string WWRozrachTran
        {
            get
            {
                switch (rejestr.rdDziennika.Value)
                {
                    case 'S':
                        return "N";
                    case 'Z':
                        return "Z";
                    default:
                        OknaDialogowe.AsteriskSzablon("Błąd", "Błąd RdDziennika - taka sytuacja nie powinna się przydażyć");
                        throw new Exception("Błąd RdDziennika - taka sytuacja nie powinna się przydażyć");
                }
            }
        }

        /// <summary>
        /// The three totals boxes take the grid's normal back and fore colours, so the totals row
        /// under the grid looks like a grid row.
        /// </summary>
        public UcPozycjeSprzedazKraj()
        {
            InitializeComponent();

            // ustawienie pskAnalityka jako edytora w hlpAnalityka
            hlpAnalityka.Edytor = pskAnalityka;

            pnlSumy.BackColor = dgPozycje.Styles.Normal.BackColor;
            txtRazemBrutto.BackColor = pnlSumy.BackColor;
            txtRazemNetto.BackColor = pnlSumy.BackColor;
            txtRazemVAT.BackColor = pnlSumy.BackColor;

            txtRazemBrutto.ForeColor = dgPozycje.Styles.Normal.ForeColor;
            txtRazemNetto.ForeColor = dgPozycje.Styles.Normal.ForeColor;
            txtRazemVAT.ForeColor = dgPozycje.Styles.Normal.ForeColor;

            this.hlpAnalityka.Padding = new Padding(0);
        }

        /// <summary>
        /// Order matters: okres must be stored before OdswiezXTabVAT and the dictionary control's
        /// suffix use it, and schemat/rejestr before OdswiezDaneFKFunKWVAT, which needs the
        /// register kind. The invoice dates are applied while the VAT fields still hold their
        /// earlier values (null on the first call), and existing lines are copied in last, once the
        /// grid's columns are set up.
        /// </summary>
        public void _UstawDane(
            Uprawnienia upr,
            FKOkresySprawozdawcze okres,

            FKSchematyWykaz schemat,
            FKRejestry rejestr,

            bool? czyVatNaPodstawieFaktury,
            bool? VCzyEdycjaFunKwVatJEST,
            bool? VCzyEdycjaDataObVat,
            bool? VCzyEdycjaMiesVat,
            FKFunKwVat momentPowstaniaObVat,
            DateTime? dataObVat,
            RokMiesiac? rokMiesiacVat,

            DateTime? dataWystawieniaFaktura,
            DateTime? dataDostawyFaktura,
            DateTime? terminZaplatyFaktura)
        {
            this.upr = upr;
            this.okres = okres;
            this.pskAnalityka.CzlonPo = okres.okresO.ToString();

            this.OdswiezXTabVAT();

            this._UstawSchematIRejestr(schemat, rejestr);
            this.OdswiezDaneFKFunKWVAT();
            this._UstawDaneZFaktury(dataWystawieniaFaktura, dataDostawyFaktura, terminZaplatyFaktura);
            this._UstawDaneEwidencjaVAT(czyVatNaPodstawieFaktury, VCzyEdycjaFunKwVatJEST, VCzyEdycjaDataObVat, VCzyEdycjaMiesVat, momentPowstaniaObVat, dataObVat, rokMiesiacVat);

            // Only when an existing document header was passed in; a new document starts with an
            // empty grid.
            if (nagRowEdycja != null)
            {
                this.PrzepiszPozycje();
            }
        }

        /// <summary>
        /// Reloads the classifier list for the register, re-decides the visibility of the
        /// classifier and VAT columns, and rebuilds the dictionary columns for the schema. Values
        /// already held in FKDokPozObEw are kept, so a dictionary column that reappears shows them
        /// again.
        /// </summary>
        public void _UstawSchematIRejestr(FKSchematyWykaz schemat, FKRejestry rejestr)
        {
            this.schemat = schemat;
            this.rejestr = rejestr;

            this.OdswiezSyKlasyfPoz();
            this.UstawSiatkePozycji();
            this.UstawKolumnySiatkiDlaObiektowObiekty();
        }

        public void _UstawDaneEwidencjaVAT(
            bool? czyVatNaPodstawieFaktury,
            bool? VCzyEdycjaFunKwVatJEST,
            bool? VCzyEdycjaDataObVat,
            bool? VCzyEdycjaMiesVat,
            FKFunKwVat momentPowstaniaObVat,
            DateTime? dataObVat,
            RokMiesiac? rokMiesiacVat)
        {
            // The old flag is kept so defaults are filled only on a switch to true, not on every
            // call; Nullable Equals also treats null against null as equal.
            var poprzedniaWartoscVATNaPodstawie = this.czyVatNaPodstawieFaktury;

            this.czyVatNaPodstawieFaktury = czyVatNaPodstawieFaktury;

            this.VCzyEdycjaFunKwVatJEST = VCzyEdycjaFunKwVatJEST;
            this.VCzyEdycjaDataObVat = VCzyEdycjaDataObVat;
            this.VCzyEdycjaMiesVat = VCzyEdycjaMiesVat;

            this.momentPowstaniaObVat = momentPowstaniaObVat;
            this.dataObVat = dataObVat;
            this.rokMiesiacVat = rokMiesiacVat;

            // Re-applies column visibility and editability, since all of them depend on the flags
            // just stored.
            this.UstawSiatkePozycji();

            // gdy "czyVatNaPodstawie" zmieni się na true, uzupełnić domyślne wartości w pozycjach
            if (!poprzedniaWartoscVATNaPodstawie.Equals(czyVatNaPodstawieFaktury) && czyVatNaPodstawieFaktury.HasValue && czyVatNaPodstawieFaktury.Value == true)
            {
                // Only lines that are filled, plus empty ones above the last filled line, get the
                // header defaults; fields a line already holds are not overwritten.
                foreach(var pozycja in DajPozycjePotencjalnieDoZapisu())
                {
                    WypelnijDomyslneWartosciEwVatWPozycji(pozycja);
                }
            }
        }

        /// <summary>
        /// Dates are compared as nullables; only when at least one differs are the tax-point date
        /// and the VAT year-month recalculated for every line that would be saved, so repeated
        /// calls with the same dates leave user edits alone.
        /// </summary>
        public void _UstawDaneZFaktury(DateTime? dataWystawienia, DateTime? dataDostawy, DateTime? terminZaplaty)
        {
            if (!this.dataWystawienia.Equals(dataWystawienia)
            || !this.dataDostawy.Equals(dataDostawy)
            || !this.terminZaplaty.Equals(terminZaplaty))
            {
                this.dataWystawienia = dataWystawienia;
                this.dataDostawy = dataDostawy;
                this.terminZaplaty = terminZaplaty;

                foreach (var pozycja in DajPozycjePotencjalnieDoZapisu())
                {
                    this.WyliczWartoscDataZobVat(pozycja);
                }
            }
        }

        /// <summary>
        /// Appends one FKDokPoz row per line from DajPozycjePotencjalnieDoZapisu, so trailing empty
        /// grid rows are skipped. The key parts (OkresO, Rok, Mies, DowodNr) come from nagRow, with
        /// dokLp given by the caller and DokLpPoz from the line's current number. Dimension rows
        /// are appended after their line with the same key.
        /// </summary>
        public void _ZapiszDaneDoDSFKObslugaDowodu(DSFKObslugaDowodu dsObslugaDowodu, DSFKObslugaDowodu.FKDowNagRow nagRow, short dokLp)
        {
            var pozycje = DajPozycjePotencjalnieDoZapisu();

            for(int i = 0; i < pozycje.Length; i++)
            {
                var pozycjaRow = pozycje[i];

                var pozycja = dsObslugaDowodu.FKDokPoz.NewFKDokPozRow();

                pozycja.OkresO = nagRow.OkresO;
                pozycja.Rok = nagRow.Rok;
                pozycja.Mies = nagRow.Mies;
                pozycja.DowodNr = nagRow.DowodNr;

                pozycja.DokLp = dokLp;

                pozycja.DokLpPoz = pozycjaRow.DokLpPoz;
                pozycja.PozVat = pozycjaRow.PozVat;

                // The rate percent is looked up again from the VAT table loaded for the period by
                // the line's rate code, rather than being stored on the grid line.
                var xTabVatPozVat = dsSprzedazKraj.XTabVat.FindByOkresOPozVat((short)okres.okresO, pozycja.PozVat);
                pozycja.ProcVat = xTabVatPozVat.ProcVat;

                pozycja.SetPozEwVatNull();

                // The classifier and register kind are saved only when the schema uses line
                // classification and the line has a classifier; otherwise both are written as
                // null.
                if (pozycjaRow.IsSyKlasyfPozNull() || !VCzyKlasyfPoz)
                {
                    pozycja.SetSyKlasyfPozNull();
                    pozycja.SetRdRejestruNull();
                }
                else
                {
                    pozycja.SyKlasyfPoz = pozycjaRow.SyKlasyfPoz;
                    pozycja.RdRejestru = this.rejestr.rdRejestru;
                }


                // The amounts are copied as held in the grid; they were kept consistent by the
                // Wylicz* methods during editing.
                pozycja.KwotaPozBrutto = pozycjaRow.KwotaPozBrutto;
                pozycja.KwotaPozNetto = pozycjaRow.KwotaPozNetto;
                pozycja.KwotaPozVat = pozycjaRow.KwotaPozVat;

                // nie używane dla sprzedaży
                pozycja.ProcentR = 0;
                pozycja.KwotaPozBruttoR = 0;
                pozycja.KwotaPozNettoR = 0;
                pozycja.KwotaPozVatR = 0;

                pozycja.TrescPozycji = "";


                // dane VAT: z nagłówka, gdy VAT nie na podstawie faktury, w przeciwnym razie z pozycji
                if (!czyVatNaPodstawieFaktury.Value)
                {
                    if (momentPowstaniaObVat != null)
                    {
                        pozycja.SyFunKwVat = momentPowstaniaObVat.syFunKwVat;
                    }

                    if (dataObVat.HasValue)
                    {
                        pozycja.DataObVatNalezny = dataObVat.Value;
                    }

                    // A missing year-month is saved as year 0 and month 0 rather than null;
                    // PrzepiszPozycje reads these back and the unbound column shows 0 values as
                    // empty.
                    if (rokMiesiacVat.HasValue)
                    {
                        pozycja.RokVatNalezny = rokMiesiacVat.Value.Rok;
                        pozycja.MiesiacVatNalezny = rokMiesiacVat.Value.Miesiac;
                    }
                    else
                    {
                        pozycja.RokVatNalezny = 0;
                        pozycja.MiesiacVatNalezny = 0;
                    }
                }
                else
                {
                    // A blank VAT moment code counts as missing, so the target field keeps its
                    // default instead of getting an empty string.
                    if (!pozycjaRow.IsSyFunKwVatNull() && !string.IsNullOrEmpty(pozycjaRow.SyFunKwVat))
                    {
                        pozycja.SyFunKwVat = pozycjaRow.SyFunKwVat;
                    }
                    if (!pozycjaRow.IsDataObVatNull())
                    {
                        pozycja.DataObVatNalezny = pozycjaRow.DataObVat;
                    }

                    if (!pozycjaRow.IsRokVatNull())
                    {
                        pozycja.RokVatNalezny = pozycjaRow.RokVat;
                    }
                    else
                    {
                        pozycja.RokVatNalezny = 0;
                    }

                    if (!pozycjaRow.IsMiesiacVatNull())
                    {
                        pozycja.MiesiacVatNalezny = pozycjaRow.MiesiacVat;
                    }
                    else
                    {
                        pozycja.MiesiacVatNalezny = 0;
                    }
                }


                // Sales lines are always marked as output VAT: the input-VAT flag is false, its
                // year and month are 0 and its date is null.
                pozycja.CzyVatNalezny = true;
                pozycja.CzyVatNaliczony = false;
                pozycja.RokVatNaliczony = 0;
                pozycja.MiesiacVatNaliczony = 0;
                pozycja.SetDataObVatNaliczonyNull();



                // operator i data zapisu
                pozycja.Oper = upr.Login;
                // One system timestamp is taken per line and reused for all of that line's
                // dimension rows, so they share the same DataCzas.
                pozycja.DataCzas = Funkcje.ObsDokFunkcje.FUNDataSystemowa();


                dsObslugaDowodu.FKDokPoz.AddFKDokPozRow(pozycja);



                // obiekty do pozycji
                if (schemat != null)
                {
                    var obiekty = FKSchematyDefKont.DajSymboleSlownikowZeSchematu(schemat.okresO.Value, schemat.sySchematu);

                    foreach (var obiekt in dsSprzedazKraj.FKDokPozObEw.Where(r => r.DokLpPoz == pozycjaRow.DokLpPoz))
                    {
                        if (!obiekt.IsSySlowNull() && !obiekt.IsSyAnalNull()
                            && !string.IsNullOrWhiteSpace(obiekt.SyAnal)
                            && obiekty.Any(s => s.Kod == obiekt.SySlow))
                        {
                            var obiektRow = dsObslugaDowodu.FKDokPozObEw.NewFKDokPozObEwRow();

                            obiektRow.OkresO = pozycja.OkresO;
                            obiektRow.Rok = pozycja.Rok;
                            obiektRow.Mies = pozycja.Mies;
                            obiektRow.DowodNr = pozycja.DowodNr;
                            obiektRow.DokLp = pozycja.DokLp;
                            obiektRow.DokLpPoz = pozycja.DokLpPoz;
                            obiektRow.SySlow = obiekt.SySlow;
                            obiektRow.Analityka = obiekt.SyAnal;

                            obiektRow.Oper = pozycja.Oper;

                            obiektRow.DataCzas = pozycja.DataCzas;

                            dsObslugaDowodu.FKDokPozObEw.AddFKDokPozObEwRow(obiektRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sums every bound grid row, including empty ones, treating null amounts as 0; for example
        /// lines of 100.00/23.00/123.00 and 50.00/4.00/54.00 give 150.00, 27.00 and 177.00.
        /// </summary>
        public NettoVatBrutto _WyliczSumy()
        {
            // suma
            var sumy = new NettoVatBrutto { Netto = 0m, Vat = 0m, Brutto = 0m };

            for (int i = dgPozycje.Rows.Fixed; i < dgPozycje.Rows.Count; i++)
            {
                var row = this.DajDaneZGrida(i);

                if (row != null)
                {
                    sumy.Netto += (row.IsKwotaPozNettoNull() ? 0 : row.KwotaPozNetto);
                    sumy.Vat += (row.IsKwotaPozVatNull() ? 0 : row.KwotaPozVat);
                    sumy.Brutto += (row.IsKwotaPozBruttoNull() ? 0 : row.KwotaPozBrutto);
                }
            }

            return sumy;
        }


        /// <summary>
        /// Copies each source line into the grid's table under the same line number. The VAT year
        /// and month come from the output-VAT fields; the classifier, VAT moment and tax-point date
        /// are copied only when not null. The line's dimension rows are added under the same
        /// number, then the totals are shown.
        /// </summary>
        private void PrzepiszPozycje()
        {
            var pozycjeEwVat = nagRowEdycja.GetFKDokPozObEwRows();

            var pozycje = nagRowEdycja.GetFKDokPozRows();

            for (int i = 0; i < pozycje.Length; i++)
            {
                var pozycjaRowZrodlo = pozycje[i];

                var pozycjaCel = dsSprzedazKraj.FKDokPoz.NewFKDokPozRow();

                pozycjaCel.DokLpPoz = pozycjaRowZrodlo.DokLpPoz;
                pozycjaCel.PozVat = pozycjaRowZrodlo.PozVat;

                if (!pozycjaRowZrodlo.IsSyKlasyfPozNull())
                {
                    pozycjaCel.SyKlasyfPoz = pozycjaRowZrodlo.SyKlasyfPoz;
                }


                if (!pozycjaRowZrodlo.IsSyFunKwVatNull())
                {
                    pozycjaCel.SyFunKwVat = pozycjaRowZrodlo.SyFunKwVat;
                }

                pozycjaCel.RokVat = pozycjaRowZrodlo.RokVatNalezny;
                pozycjaCel.MiesiacVat = pozycjaRowZrodlo.MiesiacVatNalezny;

                if (!pozycjaRowZrodlo.IsDataObVatNaleznyNull())
                {
                    pozycjaCel.DataObVat = pozycjaRowZrodlo.DataObVatNalezny;
                }
                pozycjaCel.KwotaPozNetto = pozycjaRowZrodlo.KwotaPozNetto;
                pozycjaCel.KwotaPozVat = pozycjaRowZrodlo.KwotaPozVat;
                pozycjaCel.KwotaPozBrutto = pozycjaRowZrodlo.KwotaPozBrutto;

                dsSprzedazKraj.FKDokPoz.AddFKDokPozRow(pozycjaCel);

                foreach (var obEwRow in pozycjeEwVat.Where(r => r.DokLpPoz == pozycjaRowZrodlo.DokLpPoz))
                {
                    dsSprzedazKraj.FKDokPozObEw.AddFKDokPozObEwRow(pozycjaCel.DokLpPoz, obEwRow.SySlow, obEwRow.Analityka);
                }
            }

            this.WyliczIWyswietlSumy();
        }

        /// <summary>
        /// The schema definitions are loaded into the working dataset only to look for "KW(POZ)"
        /// and are cleared again, so the table is left empty for other code.
        /// </summary>
        private void UstawSiatkePozycji()
        {
            // klasyfikacja pozycji, gdy schemat zawiera algorytm kwoty pozycji
            VCzyKlasyfPoz = false;

            if (schemat != null)
            {
                dsSprzedazKraj.FKSchematyDef.Clear();

                FKSchematyDef.DajWszystkoOkresOSySchematu(dsSprzedazKraj, okres.okresO, schemat.sySchematu);

                foreach (DSSprzedazKraj.FKSchematyDefRow defRow in dsSprzedazKraj.FKSchematyDef.Rows)
                {
                    if (defRow.KwotaAlg == "KW(POZ)")
                    {
                        VCzyKlasyfPoz = true;
                        break;
                    }
                }

                dsSprzedazKraj.FKSchematyDef.Clear();
            }

            dgPozycje.Cols[dsSprzedazKraj.FKDokPoz.SyKlasyfPozColumn.ColumnName].Visible = VCzyKlasyfPoz;

            // With the flags still null (before _UstawDaneEwidencjaVAT runs), every per-line VAT
            // column and the moment description panel are hidden and not editable.
            dgPozycje.Cols[dsSprzedazKraj.FKDokPoz.SyFunKwVatColumn.ColumnName].Visible = czyVatNaPodstawieFaktury ?? false;
            dgPozycje.Cols[dsSprzedazKraj.FKDokPoz.SyFunKwVatColumn.ColumnName].AllowEditing = VCzyEdycjaFunKwVatJEST ?? false;
             
            pnlMomentOpis.Visible = czyVatNaPodstawieFaktury ?? false;//- wlaczane / wylaczane

            dgPozycje.Cols[dsSprzedazKraj.FKDokPoz.DataObVatColumn.ColumnName].Visible = czyVatNaPodstawieFaktury ?? false;
            dgPozycje.Cols[dsSprzedazKraj.FKDokPoz.DataObVatColumn.ColumnName].AllowEditing = VCzyEdycjaDataObVat ?? false;
            
            dgPozycje.Cols[KolumnaRokMcVat].Visible = czyVatNaPodstawieFaktury ?? false;
            dgPozycje.Cols[KolumnaRokMcVat].AllowEditing = VCzyEdycjaMiesVat ?? false;
        }

        /// <summary>
        /// Fills only empty fields and only when VAT is taken per line; year and month are set
        /// together and only when both are empty, so a half-filled pair is left as it is.
        /// </summary>
        private void WypelnijDomyslneWartosciEwVatWPozycji(DSSprzedazKraj.FKDokPozRow pozycja)
        {
            if (czyVatNaPodstawieFaktury ?? false)
            {
                if (pozycja.IsSyFunKwVatNull() && momentPowstaniaObVat != null)
                {
                    pozycja.SyFunKwVat = momentPowstaniaObVat.syFunKwVat;
                }

                if (pozycja.IsDataObVatNull() && dataObVat.HasValue)
                {
                    pozycja.DataObVat = dataObVat.Value;
                }

                if (pozycja.IsRokVatNull() && pozycja.IsMiesiacVatNull() && rokMiesiacVat.HasValue)
                {
                    pozycja.RokVat = rokMiesiacVat.Value.Rok;
                    pozycja.MiesiacVat = rokMiesiacVat.Value.Miesiac;
                }
            }
        }

        /// <summary>
        /// Reloads the classifiers offered in the combo for the current register kind and period;
        /// it needs both rejestr and okres to be set.
        /// </summary>
        private void OdswiezSyKlasyfPoz()
        {
            dsSprzedazKraj.FKKlasyfikatoryPozDok.Clear();

            FKKlasyfikatoryPozDok.DajWszystkoRdRejestru(dsSprzedazKraj, this.rejestr.rdRejestru, XInfra.XOkresy.DajXOkres(this.okres.okresO));
        }

        /// <summary>
        /// Walks the columns from the end so removing one does not shift the indexes still to be
        /// visited. Only columns carrying UserData, which this method adds, are removed.
        /// </summary>
        private void UstawKolumnySiatkiDlaObiektowObiekty()
        {
            for (int i = dgPozycje.Cols.Count - 1; i >= dgPozycje.Cols.Fixed; i--)
            {
                if (dgPozycje.Cols[i].UserData != null)
                {
                    dgPozycje.Cols.Remove(i);
                }
            }

            if (schemat != null)
            {
                var obiekty = FKSchematyDefKont.DajSymboleSlownikowZeSchematu(schemat.okresO.Value, schemat.sySchematu);

                // Each dictionary symbol gets an unbound string column named "Unb" plus its code,
                // with the code in UserData; GetUnboundValue, SetUnboundValue, StartEdit and the
                // validators recognise these columns by that UserData.
                foreach (var obiekt in obiekty)
                {
                    var col = dgPozycje.Cols.Add();

                    col.DataType = typeof(string);

                    // The base width of 80 is multiplied by the grid's scaling factor, so on a
                    // screen scaled by 1.25 the column is 100 pixels wide.
                    col.Width = (int)(80f * dgPozycje.WspolczynnikSkalowania.Width);
                    col.Caption = obiekt.KodIOpis;
                    col.Name = "Unb" + obiekt.Kod;

                    col.UserData = obiekt.Kod;
                }
            }
        }

        /// <summary>
        /// Reloads the sales VAT rates of the period into the table behind the rate combo.
        /// CustProcVatPrez is filled only for rates of zero or more, so rows with a negative
        /// percent leave it unset.
        /// </summary>
        private void OdswiezXTabVAT()
        {
            dsSprzedazKraj.XTabVat.Clear();

            XInfra.XTabVat.DajWszystkoFrmXTabVatOkresOPozAktywnaSprzedazBlokada(dsSprzedazKraj, true, false, okres.okresO, false);

            foreach(var row in dsSprzedazKraj.XTabVat)
            {
                if(row.ProcVat >= 0)
                {
                    row.CustProcVatPrez = row.ProcVat;
                }
            }
        }

        /// <summary>
        /// Every exception is swallowed, so on failure the moment list is left partly filled or
        /// empty and the moment combo simply offers fewer entries.
        /// </summary>
        private void OdswiezDaneFKFunKWVAT()
        {
            // wygaszenie błędów
            try
            {
                dsMoment.FKFunKwVat.Clear();

                char[] jakieVat = new char[0];

                // With no register the kind array stays empty and nothing is loaded. Register kind
                // '1' loads only kind 'A' moments, '2' only 'B', and any other value loads both.
                if (rejestr != null)
                {
                    var rodzajeRej = FKRejestryRodzaje.DajObiekt(rejestr.okresO.Value, rejestr.rdRejestru);

                    if (rodzajeRej.jakVat == '1')
                    {
                        jakieVat = new char[] { 'A' };
                    }
                    else if (rodzajeRej.jakVat == '2')
                    {
                        jakieVat = new char[] { 'B' };
                    }
                    else
                    {
                        jakieVat = new char[] { 'A', 'B' };
                    }
                }

                for (int i = 0; i < jakieVat.Length; i++)
                {
                    // A month of 0 means the whole year, so moments are loaded from 1 January;
                    // otherwise from the first day of the period's month, e.g. rok 2020 and mies 5
                    // give 1 May 2020.
                    if (okres.mies == 0)
                    {
                        FKFunKwVat.DajWszystkoJakiVatDataObOd(dsMoment, jakieVat[i], new DateTime(okres.rok, 1, 1));
                    }
                    else
                    {
                        FKFunKwVat.DajWszystkoJakiVatDataObOd(dsMoment, jakieVat[i], new DateTime(okres.rok, okres.mies, 1));
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns null for grid rows with no bound data item; callers test for null wherever such
        /// rows can occur.
        /// </summary>
        private DSSprzedazKraj.FKDokPozRow DajDaneZGrida(int indexWiersza)
        {
            DSSprzedazKraj.FKDokPozRow pozycja = null;

            var row = dgPozycje.Rows[indexWiersza].DataSource;
            if (row != null)
            {
                pozycja = (DSSprzedazKraj.FKDokPozRow)((System.Data.DataRowView)row).Row;
            }

            return pozycja;
        }

        /// <summary>
        /// Finds the line's dimension row by line number and by symbol compared without case, and
        /// returns its value or null when there is no such row or no value.
        /// </summary>
        private string DajWartoscObiektuDlaPozycji(string sySlow, DSSprzedazKraj.FKDokPozRow dane)
        {
            string wartoscObiektu = null;

            if (dane != null)
            {
                var obEw = dsSprzedazKraj.FKDokPozObEw.Where(p => p.DokLpPoz == dane.DokLpPoz && !p.IsSySlowNull() && string.Equals(p.SySlow, sySlow, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

                if (obEw != null && !obEw.IsSyAnalNull())
                {
                    wartoscObiektu = obEw.SyAnal;
                }
            }

            return wartoscObiektu;
        }

        /// <summary>
        /// Updates the value of an existing dimension row for this line and symbol, or adds a new
        /// one. The result is always null, and a null line leaves the table unchanged.
        /// </summary>
        private string ZapiszWartoscObiektuDlaPozycji(string sySlow, string syAnal, string nzAnal, DSSprzedazKraj.FKDokPozRow dane)
        {
            if (dane != null)
            {
                var obEw = dsSprzedazKraj.FKDokPozObEw.Where(p => p.DokLpPoz == dane.DokLpPoz && !p.IsSySlowNull() && string.Equals(p.SySlow, sySlow, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

                if (obEw != null)
                {
                    obEw.SyAnal = syAnal;
                    return null;
                }

                dsSprzedazKraj.FKDokPozObEw.AddFKDokPozObEwRow(dane.DokLpPoz, sySlow, syAnal);
            }

            return null;
        }

        /// <summary>
        /// Runs only when a rate code and gross amount are set and neither net nor VAT was typed by
        /// hand, unless overwriting is forced. Example: gross 100.00 at 23 percent gives net
        /// 100/1.23 = 81.3008, rounded to 81.30, and VAT 18.70 as the remainder, so net plus VAT
        /// always equals gross.
        /// </summary>
        private void WyliczKwoteNettoIVatWgBrutto(DSSprzedazKraj.FKDokPozRow dane, bool nadpiszJezeliWypelniona)
        {
            if (dane != null && (!dane.CustVatRecznie || nadpiszJezeliWypelniona) && (!dane.CustNettoRecznie || nadpiszJezeliWypelniona) && !dane.IsPozVatNull() && !string.IsNullOrEmpty(dane.PozVat) && !dane.IsKwotaPozBruttoNull())
            {
                var xTabVatPozVat = this.dsSprzedazKraj.XTabVat.FindByOkresOPozVat((short)okres.okresO, dane.PozVat);

                if (xTabVatPozVat != null)
                {
                    // A negative percent in the rate table is treated as 0, so net becomes equal
                    // to gross and VAT becomes 0.
                    var vatProc = (xTabVatPozVat.ProcVat >= 0 ? (decimal)xTabVatPozVat.ProcVat : 0m) / 100m;

                    dane.KwotaPozNetto = Math.Round(dane.KwotaPozBrutto / (1m + vatProc), 2, MidpointRounding.AwayFromZero);

                    dane.KwotaPozVat = dane.KwotaPozBrutto - dane.KwotaPozNetto;

                    dane.CustVatRecznie = false;
                    dane.CustNettoRecznie = false;
                    this.WyliczIWyswietlSumy();
                }
            }
        }

        /// <summary>
        /// Needs a rate code and a net amount, and skips hand-typed VAT unless forced. Example: net
        /// 10.05 at 8 percent gives 0.804, rounded away from zero to 0.80.
        /// </summary>
        private void WyliczKwoteVatZNetto(DSSprzedazKraj.FKDokPozRow dane, bool nadpiszJezeliWypelniona)
        {
            if (dane != null
            && (!dane.CustVatRecznie || nadpiszJezeliWypelniona)
            && !dane.IsPozVatNull() && !string.IsNullOrEmpty(dane.PozVat)
            && !dane.IsKwotaPozNettoNull())
            {
                var xTabVatPozVat = this.dsSprzedazKraj.XTabVat.FindByOkresOPozVat((short)okres.okresO, dane.PozVat);

                if (xTabVatPozVat != null)
                {
                    var schemaVat = xTabVatPozVat.ProcVat >= 0 ? (decimal)xTabVatPozVat.ProcVat : 0m;

                    dane.KwotaPozVat = Math.Round(dane.KwotaPozNetto * (schemaVat / 100), 2, MidpointRounding.AwayFromZero);

                    dane.CustVatRecznie = false;
                    this.WyliczIWyswietlSumy();
                }
            }
        }

        /// <summary>
        /// Gross is set to net plus VAT unless it was typed by hand and overwriting is not forced;
        /// both parts must be present, e.g. 81.30 and 18.70 give 100.00.
        /// </summary>
        private void WyliczKwoteBruttoWgNettoIVat(DSSprzedazKraj.FKDokPozRow dane, bool nadpiszJezeliWypelniona)
        {
            if (dane != null && (!dane.CustBruttoRecznie || nadpiszJezeliWypelniona) && !dane.IsKwotaPozNettoNull() && !dane.IsKwotaPozVatNull())
            {
                dane.KwotaPozBrutto = dane.KwotaPozNetto + dane.KwotaPozVat;
                dane.CustBruttoRecznie = false;
                this.WyliczIWyswietlSumy();
            }
        }

        /// <summary>
        /// Called after every grid add and delete, so numbers always run 1, 2, 3 in grid order and
        /// each dimension row stays attached to its line.
        /// </summary>
        private void PonumerujPozycjeVAT()
        {
            // kasowanie nadmiarowych
            for(int i = dsSprzedazKraj.FKDokPozObEw.Count - 1; i >= 0; i--)
            {
                var obiektRow = dsSprzedazKraj.FKDokPozObEw[i];

                // Dimension rows whose line number no longer exists in FKDokPoz belong to a
                // deleted line and are removed.
                if(!dsSprzedazKraj.FKDokPoz.Any(p => !p.IsDokLpPozNull() && p.DokLpPoz == obiektRow.DokLpPoz))
                {
                    dsSprzedazKraj.FKDokPozObEw.RemoveFKDokPozObEwRow(obiektRow);
                }
            }
            dsSprzedazKraj.FKDokPozObEw.AcceptChanges();

            // Renumbers lines 1, 2, 3... in grid order; each line's dimension rows are moved to
            // the new number before the line itself is renumbered, so the two stay paired. The
            // dimension rows are looked up by their numbers from before renumbering, so a
            // remapped number never collides with a not-yet-processed line's old number.
            var startingValue = (Int16)1;
            var obiektyWgLp = dsSprzedazKraj.FKDokPozObEw.Where(p => !p.IsDokLpPozNull()).ToLookup(p => (int)p.DokLpPoz);

            for (int i = dgPozycje.Rows.Fixed; i < dgPozycje.Rows.Count; i++)
            {
                var pozycja = this.DajDaneZGrida(i);

                if (pozycja != null)
                {
                    var numerPrzed = pozycja.IsDokLpPozNull() ? (int?)null : pozycja.DokLpPoz;

                    // remap
                    if (numerPrzed.HasValue)
                    {
                        // ponumerowanie
                        foreach (var obiektRow in obiektyWgLp[numerPrzed.Value].ToArray())
                        {
                            obiektRow.DokLpPoz = startingValue;
                        }
                    }

                    // ponumerowanie VAT
                    pozycja.DokLpPoz = startingValue;

                    startingValue++;
                }
            }
        }

        /// <summary>
        /// A line counts as empty when every visible, editable bound column is null, or holds an
        /// empty string for string columns. The line number, the VAT year-month, the VAT moment and
        /// tax-point date columns, and the dictionary columns are ignored, because defaults or
        /// recalculation can fill them without any user input.
        /// </summary>
        private bool CzyPozycjaPusta(DSSprzedazKraj.FKDokPozRow pozycjaRow)
        {
            bool czyPusta = true;

            for (int i = dgPozycje.Cols.Fixed; i < dgPozycje.Cols.Count; i++)
            {
                var kolumna = dgPozycje.Cols[i];

                if (kolumna.Visible &&
                    kolumna.AllowEditing &&
                    !string.IsNullOrEmpty(kolumna.Name) &&
                    kolumna.Name != dsSprzedazKraj.FKDokPoz.DokLpPozColumn.ColumnName &&
                    kolumna.Name != KolumnaRokMcVat &&
                    kolumna.Name != dsSprzedazKraj.FKDokPoz.SyFunKwVatColumn.ColumnName &&
                    kolumna.Name != dsSprzedazKraj.FKDokPoz.DataObVatColumn.ColumnName && // bez tego kolumna data daje true
                    kolumna.UserData == null &&
                    !pozycjaRow.IsNull(kolumna.Name))
                {
                    if (dsSprzedazKraj.FKDokPoz.Columns[kolumna.Name].DataType != typeof(string) || !string.IsNullOrEmpty((string)pozycjaRow[kolumna.Name]))
                    {
                        czyPusta = false;
                        break;
                    }
                }
            }

            return czyPusta;
        }

        /// <summary>
        /// Shows the two description parts of the current line's VAT moment joined by a space; it
        /// shows nothing when the cursor is in the fixed area or the code is not in the loaded
        /// list.
        /// </summary>
        private void WyswietlOpisMomentVatPozycji()
        {
            string opis = "";

            if (dgPozycje.Row >= dgPozycje.Rows.Fixed && dgPozycje.Col >= dgPozycje.Cols.Fixed)
            {
                var row = this.DajDaneZGrida(dgPozycje.Row);

                if (row != null && !row.IsSyFunKwVatNull())
                {
                    var wiersz = dsMoment.FKFunKwVat.FindBySyFunKwVat(row.SyFunKwVat);

                    if (wiersz != null)
                    {
                        opis = wiersz.NzFunkcji1 + " " + wiersz.NzFunkcji2;
                    }
                }
            }

            this.txtMomentOpis.Text = opis;
        }

        /// <summary>
        /// Scans from the bottom up: trailing empty rows are skipped, but once a filled row is
        /// found, every row above it is included even if empty. Example: rows A filled, B empty, C
        /// filled, D empty give A, B, C; the list is reversed back to grid order before returning.
        /// </summary>
        private DSSprzedazKraj.FKDokPozRow[] DajPozycjePotencjalnieDoZapisu()/*do zapisu, do wyliczenia itd.*/
        {
            var spisZwroci = new List<DSSprzedazKraj.FKDokPozRow>();

            bool powinnoBycPustaSprawdzana = true;

            for (int i = dgPozycje.Rows.Count - 1; i >= dgPozycje.Rows.Fixed; i--)
            {
                var daneZGrida = this.DajDaneZGrida(i);

                if (daneZGrida != null)
                {
                    if (!CzyPozycjaPusta(daneZGrida) || !powinnoBycPustaSprawdzana)
                    {
                        powinnoBycPustaSprawdzana = false;
                        spisZwroci.Add(daneZGrida);
                    }
                }
            }

            spisZwroci.Reverse();

            return spisZwroci.ToArray();
        }


        /// <summary>
        /// Takes the VAT moment and tax-point date from the line when VAT is per line and from the
        /// header otherwise, then lets FUNUstalOkresVat derive the date and year-month from the
        /// invoice dates and the register. A null result field clears the matching line field.
        /// </summary>
        private void WyliczWartoscDataZobVat(DSSprzedazKraj.FKDokPozRow dane)
        {
            try
            {
                var rejestrAktualny = FKOkresySprawozdawcze.DajObiekt(this.okres.okresO, this.okres.rok, this.okres.mies);

                DateTime? dataObVatNatPozycji;
                string momentVatPozycji;

                if (czyVatNaPodstawieFaktury ?? false)
                {
                    dataObVatNatPozycji = dane.IsDataObVatNull() ? (DateTime?)null : dane.DataObVat;
                    momentVatPozycji = dane.IsSyFunKwVatNull() ? "" : dane.SyFunKwVat;
                }
                else
                {
                    dataObVatNatPozycji = dataObVat;
                    momentVatPozycji = momentPowstaniaObVat == null ? null : momentPowstaniaObVat.syFunKwVat;
                }

                // The three null arguments and the register kind are passed as they stand; the
                // result's output-VAT date, year and month are copied back to the line.
                var wynik = ObsDokFunkcje.FUNUstalOkresVat(dataWystawienia, terminZaplaty, dataObVatNatPozycji, dataDostawy, null, null, null, rejestrAktualny, rejestr.rdRejestru, momentVatPozycji);

                if (wynik.DataObVatNalezny.HasValue)
                {
                    dane.DataObVat = wynik.DataObVatNalezny.Value;
                }
                else
                {
                    dane.SetDataObVatNull();
                }

                if (wynik.RokVatNalezny.HasValue)
                {
                    dane.RokVat = (Int16)wynik.RokVatNalezny.Value;
                }
                else
                {
                    dane.SetRokVatNull();
                }

                if (wynik.MiesiacVatNalezny.HasValue)
                {
                    dane.MiesiacVat = (Int16)wynik.MiesiacVatNalezny.Value;
                }
                else
                {
                    dane.SetMiesiacVatNull();
                }
            }
            catch (Exception)
            {
                // nie blokować działania programu
            }
        }

        private void WyliczIWyswietlSumy()
        {
            var sumy = _WyliczSumy();

            txtRazemNetto.Text = sumy.Netto.ToString("N2");
            txtRazemVAT.Text = sumy.Vat.ToString("N2");
            txtRazemBrutto.Text = sumy.Brutto.ToString("N2");
        }

        /// <summary>
        /// Chooses the editor control for the column about to be edited. For amount columns it also
        /// saves the cell's current value in wartoscPrzedEdycja, which AfterEdit compares against.
        /// </summary>
        private void dgPozycje_StartEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            var kolumna = dgPozycje.Cols[e.Col];

            // Sklasyfikowanie pozycji dokumentu
            if (kolumna.Name == dsSprzedazKraj.FKDokPoz.SyKlasyfPozColumn.ColumnName)
            {
                dgPozycje.Editor = this.cmbSyKlasyfPoz;
            }
            // Numer VAT
            else if (kolumna.Name == dsSprzedazKraj.FKDokPoz.PozVatColumn.ColumnName)
            {
                dgPozycje.Editor = this.cmbXTabVat;
            }
            // moment powstania VAT
            else if (kolumna.Name == dsSprzedazKraj.FKDokPoz.SyFunKwVatColumn.ColumnName)
            {
                dgPozycje.Editor = this.cmbMoment;
            }
            // miesieczny numer deklaracji VAT
            else if (kolumna.Name == dsSprzedazKraj.FKDokPoz.MiesiacVatColumn.ColumnName)
            {
                dgPozycje.Editor = this.numMcVat;
            }
            // rok numer deklaracji VAT
            else if (kolumna.Name == dsSprzedazKraj.FKDokPoz.RokVatColumn.ColumnName)
            {
                dgPozycje.Editor = this.numRokVat;
            }
            else if (kolumna.Name == KolumnaRokMcVat)
            {
                // Starts the month picker at the line's year and month, or January of that year
                // when the month is 0; with no year set the picker keeps its previous value.
                var wiersz = this.DajDaneZGrida(e.Row);

                if (!wiersz.IsRokVatNull() && !wiersz.IsMiesiacVatNull() && wiersz.RokVat > 0)
                {
                    if (wiersz.MiesiacVat > 0)
                    {
                        dtpRokMcVat.Value = new DateTime(wiersz.RokVat, wiersz.MiesiacVat, 1);
                    }
                    else
                    {
                        dtpRokMcVat.Value = new DateTime(wiersz.RokVat, 1, 1);
                    }
                }

                dgPozycje.Editor = this.hlpRokMcVat;
            }
            // netto
            else if (kolumna.Name == dsSprzedazKraj.FKDokPoz.KwotaPozNettoColumn.ColumnName)
            {
                var row = this.DajDaneZGrida(e.Row);

                this.wartoscPrzedEdycja = row.IsKwotaPozNettoNull() ? (decimal?)null : row.KwotaPozNetto;

                dgPozycje.Editor = this.numNetto;
            }
            // vat
            else if (kolumna.Name == dsSprzedazKraj.FKDokPoz.KwotaPozVatColumn.ColumnName)
            {
                var row = this.DajDaneZGrida(e.Row);

                this.wartoscPrzedEdycja = row.IsKwotaPozVatNull() ? (decimal?)null : row.KwotaPozVat;

                dgPozycje.Editor = this.numVat;
            }
            // brutto
            else if (kolumna.Name == dsSprzedazKraj.FKDokPoz.KwotaPozBruttoColumn.ColumnName)
            {
                var row = this.DajDaneZGrida(e.Row);

                this.wartoscPrzedEdycja = row.IsKwotaPozBruttoNull() ? (decimal?)null : row.KwotaPozBrutto;

                dgPozycje.Editor = this.numBrutto;
            }
            else if (kolumna.UserData != null)
            {
                var sySlow = (string)kolumna.UserData;

                var row = this.DajDaneZGrida(e.Row);

                var wartoscObiektu = DajWartoscObiektuDlaPozycji(sySlow, row);

                this.pskAnalityka.CzlonPrzed = sySlow;
                this.pskAnalityka.Text = wartoscObiektu;

                dgPozycje.Editor = this.hlpAnalityka;
                this.pskAnalityka.Visible = true;
                this.hlpAnalityka.Visible = true;
            }
        }

        /// <summary>
        /// After an amount edit that really changed the value, the amount is marked as typed by
        /// hand and the others are derived from it: net drives VAT and gross, VAT drives gross,
        /// gross drives net and VAT. Totals are refreshed even without a change.
        /// </summary>
        private void dgPozycje_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            var kolumna = dgPozycje.Cols[e.Col];

            // netto
            if (dgPozycje.Cols[e.Col].Name == dsSprzedazKraj.FKDokPoz.KwotaPozNettoColumn.ColumnName)
            {
                var row = this.DajDaneZGrida(e.Row);

                decimal? wartoscPo = row.IsKwotaPozNettoNull() ? (decimal?)null : row.KwotaPozNetto;

                if (!wartoscPo.Equals(wartoscPrzedEdycja))
                {
                    row.CustNettoRecznie = true;
                    this.WyliczKwoteVatZNetto(row, false);
                    this.WyliczKwoteBruttoWgNettoIVat(row, false);
                }

                this.WyliczIWyswietlSumy();
            }
            // vat
            else if (dgPozycje.Cols[e.Col].Name == dsSprzedazKraj.FKDokPoz.KwotaPozVatColumn.ColumnName)
            {
                var row = this.DajDaneZGrida(e.Row);

                decimal? wartoscZ = row.IsKwotaPozVatNull() ? (decimal?)null : row.KwotaPozVat;

                if (!wartoscZ.Equals(wartoscPrzedEdycja))
                {
                    row.CustVatRecznie = true;
                    this.WyliczKwoteBruttoWgNettoIVat(row, false);
                }

                this.WyliczIWyswietlSumy();
            }
            // brutto
            else if (dgPozycje.Cols[e.Col].Name == dsSprzedazKraj.FKDokPoz.KwotaPozBruttoColumn.ColumnName)
            {
                var row = this.DajDaneZGrida(e.Row);

                decimal? wartoscTo = row.IsKwotaPozBruttoNull() ? (decimal?)null : row.KwotaPozBrutto;

                if (!wartoscTo.Equals(wartoscPrzedEdycja))
                {
                    row.CustBruttoRecznie = true;
                    this.WyliczKwoteNettoIVatWgBrutto(row, false);
                }

                this.WyliczIWyswietlSumy();
            }
            // stawki VAT
            else if (dgPozycje.Cols[e.Col].Name == dsSprzedazKraj.FKDokPoz.PozVatColumn.ColumnName)
            {
                var row = this.DajDaneZGrida(e.Row);

                // The condition reduces to "net typed by hand, or gross not typed by hand": then
                // VAT and gross are forced from net; only when gross alone was typed are net and
                // VAT forced from gross.
                if ((!row.CustNettoRecznie && !row.CustBruttoRecznie) || row.CustNettoRecznie)
                {
                    this.WyliczKwoteVatZNetto(row, true);
                    this.WyliczKwoteBruttoWgNettoIVat(row, true);
                }
                else if (row.CustBruttoRecznie)
                {
                    this.WyliczKwoteNettoIVatWgBrutto(row, true);
                }

                this.WyliczIWyswietlSumy();
            }
            // moment powstania vat
            else if (dgPozycje.Cols[e.Col].Name == dsSprzedazKraj.FKDokPoz.SyFunKwVatColumn.ColumnName)
            {
                var row = this.DajDaneZGrida(e.Row);
                // Changing a line's VAT moment recalculates its tax-point date and VAT year-month
                // and refreshes the description panel.
                this.WyliczWartoscDataZobVat(row);

                //wyswietla informacje do funkcji
                this.WyswietlOpisMomentVatPozycji();
            }
            else if (dgPozycje.Cols[e.Col].Name == KolumnaRokMcVat)
            {
                var row = this.DajDaneZGrida(e.Row);

                // Clearing the picker clears both year and month; otherwise only the year and
                // month of the chosen date are kept, the day is ignored.
                if (dtpRokMcVat.ValueIsDbNull)
                {
                    row.SetRokVatNull();
                    row.SetMiesiacVatNull();
                }
                else
                {
                    row.RokVat = (Int16)dtpRokMcVat.Value.Year;
                    row.MiesiacVat = (Int16)dtpRokMcVat.Value.Month;
                }
            }
            else if (kolumna.UserData != null)
            {
                // Passes the lookup text back to the helper only when the control resolved a
                // value; otherwise the helper gets null.
                this.hlpAnalityka.Text = pskAnalityka.Wartosc == null ? null : pskAnalityka.Text;
            }

            // Commits all pending changes in the working dataset after each edit; the rows are
            // later copied out into new rows by the save method, not saved from here.
            dsSprzedazKraj.AcceptChanges();
        }

        private void dgPozycje_AfterDeleteRow(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // przenumerowanie pozycji
            this.PonumerujPozycjeVAT();
            this.WyliczIWyswietlSumy();
        }

        /// <summary>
        /// The year-month cell shows the first day of the line's month only when both year and
        /// month are above 0, so lines copied with 0/0 show an empty cell.
        /// </summary>
        private void dgPozycje_GetUnboundValue(object sender, C1.Win.C1FlexGrid.UnboundValueEventArgs e)
        {
            var kolumna = dgPozycje.Cols[e.Col];

            if (kolumna.Name == KolumnaRokMcVat)
            {
                var wiersz = this.DajDaneZGrida(e.Row);

                if (wiersz != null && !wiersz.IsRokVatNull() && !wiersz.IsMiesiacVatNull() && wiersz.RokVat > 0 && wiersz.MiesiacVat > 0)
                {
                    e.Value = new DateTime(wiersz.RokVat, wiersz.MiesiacVat, 1);
                }
                else
                {
                    e.Value = null;
                }
            }
            else if (kolumna.UserData != null)
            {
                var sySlow = (string)kolumna.UserData;

                var row = this.DajDaneZGrida(e.Row);

                e.Value = this.DajWartoscObiektuDlaPozycji(sySlow, row);
            }
        }

        /// <summary>
        /// Writes a typed dictionary value into the side table, adding a row for this line and
        /// symbol when none exists yet.
        /// </summary>
        private void dgPozycje_SetUnboundValue(object sender, C1.Win.C1FlexGrid.UnboundValueEventArgs e)
        {
            var kolumna = dgPozycje.Cols[e.Col];

            if(kolumna.UserData != null)
            {
                var sySlow = (string)kolumna.UserData;

                var row = this.DajDaneZGrida(e.Row);

                this.ZapiszWartoscObiektuDlaPozycji(sySlow, e.Value as string, null, row);
            }
        }

        private void dgPozycje_RowColChange(object sender, EventArgs e)
        {
            WyswietlOpisMomentVatPozycji();
        }

        private void dgPozycje_TestujMozliwoscEdycjiDlaTabulacji(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
        }

        /// <summary>
        /// A new row is renumbered together with the others before the header VAT defaults are
        /// copied into it.
        /// </summary>
        private void dgPozycje_AfterAddRow(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // ponumerowanie pozycji od 1
            this.PonumerujPozycjeVAT();

            var pozycja = this.DajDaneZGrida(e.Row);
            this.WypelnijDomyslneWartosciEwVatWPozycji(pozycja);
        }

        /// <summary>
        /// Critical when there is no line to save, i.e. every row is empty or there are no rows.
        /// </summary>
        private void walGrid__WymaganeValidation(object sender, CustomValidationEventArgs e)
        {
            var pozycjePotencjalnieDoZapisu = this.DajPozycjePotencjalnieDoZapisu();

            if (pozycjePotencjalnieDoZapisu.Length == 0)
            {
                e.CriticalError = true;
            }
        }

        private void walGrid__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            var pozycjePotencjalnieDoZapisu = this.DajPozycjePotencjalnieDoZapisu();

            // Every visible, editable bound column except the line number and the VAT year-month
            // must be non-null on every line to save; the message names the first missing line
            // found for each failing column, so a later column's message replaces an earlier one.
            for (int i = dgPozycje.Cols.Fixed; i < dgPozycje.Cols.Count; i++)
            {
                var kolumna = dgPozycje.Cols[i];

                if (kolumna.Visible &&
                    kolumna.AllowEditing &&
                    !string.IsNullOrEmpty(kolumna.Name) &&
                    kolumna.Name != dsSprzedazKraj.FKDokPoz.DokLpPozColumn.ColumnName &&
                    kolumna.Name != KolumnaRokMcVat &&
                    kolumna.UserData == null)
                {
                    foreach(var daneZPozycji in pozycjePotencjalnieDoZapisu)
                    {
                        if (daneZPozycji.IsNull(kolumna.Name))
                        {
                            e.CriticalError = true;
                            e.ErrorMessage = "Nie wypełniono wszystkich danych w pozycji o numerze: " + daneZPozycji.DokLpPoz;
                            break;
                        }
                    }
                }
            }

            // The zero check runs only when no required cell is missing; a null or 0.00 gross
            // fails, and the message names the last such line.
            if(!e.CriticalError)
            {
                foreach(var pozycja in pozycjePotencjalnieDoZapisu)
                {
                    if(pozycja.IsKwotaPozBruttoNull() || pozycja.KwotaPozBrutto == 0)
                    {
                        e.CriticalError = true;
                        e.ErrorMessage = "Zerowe pozycje nie są dopuszczalne (pozycja: " + pozycja.DokLpPoz + ")";
                    }
                }
            }
        }

        private void cmbSyKlasyfPoz_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                // After the search dialog the classifier list is reloaded, so a classifier just
                // created there can be matched, and then the chosen code is put into the combo.
                var wybrana = CntrlFKKlasyfikatoryPozDok.DajUchwyt(upr, XInfra.XOkresy.DajXOkres(okres.okresO)).Szukaj(rejestr.rdRejestru, this);

                OdswiezSyKlasyfPoz();

                if (wybrana != null)
                {
                    cmbSyKlasyfPoz.Text = wybrana.syKlasyfPoz;
                    cmbSyKlasyfPoz._ClearErrors();
                }
            }
            catch (Exception _e)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd", "Błąd", _e);
            }
        }

        private void cmbXTabVat_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                // The rate list is reloaded after the dialog so a rate added in it appears in the
                // combo before the chosen code is set.
                var wybrana = XInfra.CntrlXTabVat.DajUchwyt(upr, XInfra.XOkresy.DajXOkres(okres.okresO)).SzukajSprzedaz(true, false, this.FindForm());

                this.OdswiezXTabVAT();

                if (wybrana != null)
                {
                    cmbXTabVat.Text = wybrana.pozVat;
                    cmbXTabVat._ClearErrors();
                }
            }
            catch (Exception _e)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd", "Błąd", _e);
            }
        }

        private void cmbMoment_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                // The moment list is reloaded after the dialog, with the same register-kind filter
                // as at startup, before the chosen code is put into the combo.
                var cntrlPrzeniesienia = new CntrlFKFunKwVat(upr, XInfra.XOkresy.DajXOkres(okres.okresO));
                var wybrana = cntrlPrzeniesienia.Szukaj(this.FindForm());

                this.OdswiezDaneFKFunKWVAT();

                if (wybrana != null)
                    cmbMoment.Text = wybrana.syFunKwVat;
            }
            catch (Exception _e)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd", "Błąd", _e);
            }
        }

        /// <summary>
        /// Searches with the current column's symbol as the pattern and puts the chosen object's
        /// key into the lookup control; nothing happens when the cursor row has no line.
        /// </summary>
        private void pskAnalityka_OnSzukajClick(object sender, EventArgs args)
        {
            try
            {
                var pozycja = DajDaneZGrida(dgPozycje.Row);

                var wzorzec = pskAnalityka.CzlonPrzed;

                if (pozycja != null && wzorzec != null)
                {
                    IKlasaDziedzinowa wybrany = new CntrlRefleksja(upr, XInfra.XOkresy.DajXOkres(okres.okresO)).DajObiektSzukanie(wzorzec, this, null);

                    if (wybrany != null)
                    {
                        pskAnalityka.Text = wybrany.I_DajKlucz();
                    }
                }
            }
            catch(Exception e)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy wyborze wartości", "Błąd", e);
            }
        }

        /// <summary>
        /// Draws the delete image in column 0 of every data row except the last grid row, which is
        /// left without it.
        /// </summary>
        private void dgPozycje_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            if(e.Row >= dgPozycje.Rows.Fixed && e.Row < dgPozycje.Rows.Count - 1 && e.Col == 0)
            {
                e.Image = Resources.button_Anuluj;
            }
        }

        /// <summary>
        /// A click on that image deletes the row; confirmation is asked only when the row is among
        /// the lines that would be saved, so trailing empty rows go without a prompt. The grid's
        /// AfterDeleteRow handler is then called directly to renumber and refresh totals.
        /// </summary>
        private void dgPozycje_Click(object sender, EventArgs e)
        {
            var htr = dgPozycje.HitTest();

            if(htr.Type == C1.Win.C1FlexGrid.HitTestTypeEnum.Cell && htr.Column == 0 && htr.Row >= dgPozycje.Rows.Fixed && htr.Row < dgPozycje.Rows.Count - 1)
            {
                var binding = dgPozycje.Rows[htr.Row].DataSource;

                if (binding != null)
                {
                    bool czyUsunac = true;

                    var row = (DSSprzedazKraj.FKDokPozRow)((DataRowView)binding).Row;

                    if(this.DajPozycjePotencjalnieDoZapisu().Contains(row))
                    {
                        var result = MessageBox.Show("Czy usunąć pozycję?", "Usuwanie pozycji", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                        if(result != DialogResult.Yes && result != DialogResult.OK)
                        {
                            czyUsunac = false;
                        }
                    }

                    if (czyUsunac)
                    {
                        dgPozycje.Rows.Remove(htr.Row);
                        this.dgPozycje_AfterDeleteRow(dgPozycje, new C1.Win.C1FlexGrid.RowColEventArgs(htr.Row, htr.Column));
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the components container, which owns the binding sources and the validation
        /// component created in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the grid, its hidden editor controls, the totals panel and the VAT
        /// moment description panel, and wires every grid, combo, lookup and validation event
        /// handled above; the grid's columns come from the resource string, with two fixed rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            C1.Win.C1List.Style style1 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style2 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style3 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style4 = new C1.Win.C1List.Style();
            C1.Win.C1List.Style style5 = new C1.Win.C1List.Style();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcPozycjeSprzedazKraj));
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
            this.dsMoment = new DSOknoDokumentu();
            this.bdsGrid = new System.Windows.Forms.BindingSource(this.components);
            this.dsSprzedazKraj = new DSSprzedazKraj();
            this.bdsXTabVat = new System.Windows.Forms.BindingSource(this.components);
            this.bdsMoment = new System.Windows.Forms.BindingSource(this.components);
            this.cmbMoment = new Infra.Formy.InfraC1Combo();
            this.bdsKlasyfPoz = new System.Windows.Forms.BindingSource(this.components);
            this.walGrid = new Infra.Formy.KomponentDoWalidacji(this.components);
            this.dgPozycje = new Infra.Formy.InfraFlexGrid();
            this.numBrutto = new Infra.Formy.InfraTextBox();
            this.numVat = new Infra.Formy.InfraTextBox();
            this.numNetto = new Infra.Formy.InfraTextBox();
            this.numRokVat = new System.Windows.Forms.NumericUpDown();
            this.numMcVat = new System.Windows.Forms.NumericUpDown();
            this.cmbXTabVat = new Infra.Formy.InfraC1Combo();
            this.cmbSyKlasyfPoz = new Infra.Formy.InfraC1Combo();
            this.pnlSumy = new System.Windows.Forms.Panel();
            this.txtRazemVAT = new System.Windows.Forms.TextBox();
            this.txtRazemBrutto = new System.Windows.Forms.TextBox();
            this.txtRazemNetto = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpRokMcVat = new Infra.Formy.InfraDateEdit();
            this.hlpRokMcVat = new Infra.Formy.FlexGridEditorHelper();
            this.pnlMomentOpis = new System.Windows.Forms.Panel();
            this.txtMomentOpis = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.hlpAnalityka = new Infra.Formy.FlexGridEditorHelper();
            this.pskAnalityka = new Infra.Formy.ProstySlownikKontrolka();
            ((System.ComponentModel.ISupportInitialize)(this.dsMoment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsSprzedazKraj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXTabVat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMoment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMoment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKlasyfPoz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPozycje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBrutto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNetto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRokVat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMcVat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbXTabVat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyKlasyfPoz)).BeginInit();
            this.pnlSumy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpRokMcVat)).BeginInit();
            this.hlpRokMcVat.SuspendLayout();
            this.pnlMomentOpis.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dsMoment
            // 
            this.dsMoment.DataSetName = "DSOknoDokumentu";
            this.dsMoment.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bdsGrid
            // 
            this.bdsGrid.DataMember = "FKDokPoz";
            this.bdsGrid.DataSource = this.dsSprzedazKraj;
            // 
            // dsSprzedazKraj
            // 
            this.dsSprzedazKraj.DataSetName = "DSSprzedazKraj";
            this.dsSprzedazKraj.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bdsXTabVat
            // 
            this.bdsXTabVat.DataMember = "XTabVat";
            this.bdsXTabVat.DataSource = this.dsSprzedazKraj;
            // 
            // bdsMoment
            // 
            this.bdsMoment.DataMember = "FKFunKwVat";
            this.bdsMoment.DataSource = this.dsMoment;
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
            this.cmbMoment.CaptionStyle = style1;
            this.cmbMoment.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbMoment.ColumnCaptionHeight = 17;
            this.cmbMoment.ColumnFooterHeight = 17;
            this.cmbMoment.ContentHeight = 15;
            this.cmbMoment.DataSource = this.bdsMoment;
            this.cmbMoment.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbMoment.DisplayMember = "SyFunKwVat";
            this.cmbMoment.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.RightDown;
            this.cmbMoment.DropDownWidth = 600;
            this.cmbMoment.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbMoment.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbMoment.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbMoment.EditorHeight = 15;
            this.cmbMoment.EvenRowStyle = style2;
            this.cmbMoment.ExtendRightColumn = true;
            this.cmbMoment.FooterStyle = style3;
            this.cmbMoment.HeadingStyle = style4;
            this.cmbMoment.HighLightRowStyle = style5;
            this.cmbMoment.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbMoment.Images"))));
            this.cmbMoment.ItemHeight = 15;
            this.cmbMoment.KolumnaOpisu = "NzFunkcji1";
            this.cmbMoment.KontrolkaOpisu = null;
            this.cmbMoment.LimitToList = true;
            this.cmbMoment.Location = new System.Drawing.Point(739, 103);
            this.cmbMoment.MatchEntryTimeout = ((long)(2000));
            this.cmbMoment.MaxDropDownItems = ((short)(20));
            this.cmbMoment.MaxLength = 32767;
            this.cmbMoment.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbMoment.Name = "cmbMoment";
            this.cmbMoment.NullText = null;
            this.cmbMoment.OddRowStyle = style6;
            this.cmbMoment.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbMoment.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbMoment.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbMoment.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbMoment.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbMoment.SelectedStyle = style7;
            this.cmbMoment.Size = new System.Drawing.Size(140, 21);
            this.cmbMoment.Style = style8;
            this.cmbMoment.SuperBack = true;
            this.cmbMoment.TabIndex = 28;
            this.cmbMoment.ValueMember = "SyFunKwVat";
            this.cmbMoment.Visible = false;
            this.cmbMoment.BtnSzukajClick += new System.EventHandler(this.cmbMoment_BtnSzukajClick);
            this.cmbMoment.PropBag = resources.GetString("cmbMoment.PropBag");
            // 
            // bdsKlasyfPoz
            // 
            this.bdsKlasyfPoz.DataMember = "FKKlasyfikatoryPozDok";
            this.bdsKlasyfPoz.DataSource = this.dsSprzedazKraj;
            // 
            // walGrid
            // 
            this.walGrid._Kontrolka = this.dgPozycje;
            this.walGrid._NazwaKontrolki = "Pozycje";
            this.walGrid._WymaganeValidation += new Infra.Formy.ValidateControl(this.walGrid__WymaganeValidation);
            this.walGrid._CustomValidation += new Infra.Formy.ValidateControl(this.walGrid__CustomValidation);
            // 
            // dgPozycje
            // 
            this.dgPozycje._EdycjaPoWejsciu = true;
            this.dgPozycje._TabTylkoPoEdytowalnych = true;
            this.dgPozycje.AllowAddNew = true;
            this.dgPozycje.AllowDelete = true;
            this.dgPozycje.AllowEditing = true;
            this.dgPozycje.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.dgPozycje.AutoSearchDelay = 5D;
            this.dgPozycje.ColumnInfo = resources.GetString("dgPozycje.ColumnInfo");
            this.dgPozycje.DataSource = this.bdsGrid;
            this.dgPozycje.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgPozycje.DoubleClickAkceptujeOkno = false;
            this.dgPozycje.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.dgPozycje.ExtendLastCol = false;
            this.dgPozycje.FiltrIgnorujKolumne = null;
            this.dgPozycje.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgPozycje.Location = new System.Drawing.Point(0, 0);
            this.dgPozycje.Name = "dgPozycje";
            this.dgPozycje.OriginalFilter = "";
            this.dgPozycje.Rows.Count = 2;
            this.dgPozycje.Rows.DefaultSize = 17;
            this.dgPozycje.Rows.Fixed = 2;
            this.dgPozycje.ShowCursor = false;
            this.dgPozycje.Size = new System.Drawing.Size(941, 443);
            this.dgPozycje.StyleInfo = resources.GetString("dgPozycje.StyleInfo");
            this.dgPozycje.TabIndex = 20;
            this.dgPozycje.TestujMozliwoscEdycjiDlaTabulacji += new System.EventHandler<C1.Win.C1FlexGrid.RowColEventArgs>(this.dgPozycje_TestujMozliwoscEdycjiDlaTabulacji);
            this.dgPozycje.RowColChange += new System.EventHandler(this.dgPozycje_RowColChange);
            this.dgPozycje.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgPozycje_StartEdit);
            this.dgPozycje.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgPozycje_AfterEdit);
            this.dgPozycje.GetUnboundValue += new C1.Win.C1FlexGrid.UnboundValueEventHandler(this.dgPozycje_GetUnboundValue);
            this.dgPozycje.SetUnboundValue += new C1.Win.C1FlexGrid.UnboundValueEventHandler(this.dgPozycje_SetUnboundValue);
            this.dgPozycje.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.dgPozycje_OwnerDrawCell);
            this.dgPozycje.AfterAddRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgPozycje_AfterAddRow);
            this.dgPozycje.AfterDeleteRow += new C1.Win.C1FlexGrid.RowColEventHandler(this.dgPozycje_AfterDeleteRow);
            this.dgPozycje.Click += new System.EventHandler(this.dgPozycje_Click);
            // 
            // numBrutto
            // 
            this.numBrutto._AktualizujWartosc = false;
            this.numBrutto._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.numBrutto._NazwaPola = "";
            this.numBrutto._PoleWymagane = false;
            this.numBrutto._PowiekszajPierwszaLitere = false;
            this.numBrutto.CustomFormat = "N2";
            this.numBrutto.DataType = typeof(decimal);
            this.numBrutto.EditMask = null;
            this.numBrutto.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.numBrutto.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.numBrutto.ErrorInfo.ShowErrorMessage = false;
            this.numBrutto.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.numBrutto.Location = new System.Drawing.Point(739, 227);
            this.numBrutto.Name = "numBrutto";
            this.numBrutto.NullText = null;
            this.numBrutto.Size = new System.Drawing.Size(140, 20);
            this.numBrutto.TabIndex = 27;
            this.numBrutto.Tag = null;
            this.numBrutto.TextDetached = false;
            this.numBrutto.Visible = false;
            // 
            // numVat
            // 
            this.numVat._AktualizujWartosc = false;
            this.numVat._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.numVat._NazwaPola = "";
            this.numVat._PoleWymagane = false;
            this.numVat._PowiekszajPierwszaLitere = false;
            this.numVat.CustomFormat = "N2";
            this.numVat.DataType = typeof(decimal);
            this.numVat.EditMask = null;
            this.numVat.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.numVat.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.numVat.ErrorInfo.ShowErrorMessage = false;
            this.numVat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.numVat.Location = new System.Drawing.Point(739, 203);
            this.numVat.Name = "numVat";
            this.numVat.NullText = null;
            this.numVat.Size = new System.Drawing.Size(140, 20);
            this.numVat.TabIndex = 26;
            this.numVat.Tag = null;
            this.numVat.TextDetached = false;
            this.numVat.Visible = false;
            // 
            // numNetto
            // 
            this.numNetto._AktualizujWartosc = false;
            this.numNetto._ErrorText = "Proszę wypełnić poprawną wartością.";
            this.numNetto._NazwaPola = "";
            this.numNetto._PoleWymagane = false;
            this.numNetto._PowiekszajPierwszaLitere = false;
            this.numNetto.CustomFormat = "N2";
            this.numNetto.DataType = typeof(decimal);
            this.numNetto.EditMask = null;
            this.numNetto.ErrorInfo.ErrorMessage = "Wartość nie pasuje do maski";
            this.numNetto.ErrorInfo.ErrorMessageCaption = "Błąd maski";
            this.numNetto.ErrorInfo.ShowErrorMessage = false;
            this.numNetto.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.numNetto.Location = new System.Drawing.Point(739, 179);
            this.numNetto.Name = "numNetto";
            this.numNetto.NullText = null;
            this.numNetto.Size = new System.Drawing.Size(140, 20);
            this.numNetto.TabIndex = 25;
            this.numNetto.Tag = null;
            this.numNetto.TextDetached = false;
            this.numNetto.Visible = false;
            // 
            // numRokVat
            // 
            this.numRokVat.Location = new System.Drawing.Point(739, 156);
            this.numRokVat.Maximum = new decimal(new int[] { 2999, 0, 0, 0 });
            this.numRokVat.Minimum = new decimal(new int[] { 1900, 0, 0, 0 });
            this.numRokVat.Name = "numRokVat";
            this.numRokVat.Size = new System.Drawing.Size(140, 20);
            this.numRokVat.TabIndex = 24;
            this.numRokVat.Value = new decimal(new int[] { 2014, 0, 0, 0 });
            this.numRokVat.Visible = false;
            // 
            // numMcVat
            // 
            this.numMcVat.Location = new System.Drawing.Point(739, 130);
            this.numMcVat.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numMcVat.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numMcVat.Name = "numMcVat";
            this.numMcVat.Size = new System.Drawing.Size(140, 20);
            this.numMcVat.TabIndex = 23;
            this.numMcVat.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numMcVat.Visible = false;
            // 
            // cmbXTabVat
            // 
            this.cmbXTabVat._NazwaPola = "";
            this.cmbXTabVat._PierwszaWartosc = -1;
            this.cmbXTabVat._Wymagane = false;
            this.cmbXTabVat.AddItemSeparator = ';';
            this.cmbXTabVat.AutoCompletion = true;
            this.cmbXTabVat.AutoDropDown = true;
            this.cmbXTabVat.BtnSzukajVisible = true;
            this.cmbXTabVat.Caption = "";
            this.cmbXTabVat.CaptionHeight = 17;
            this.cmbXTabVat.CaptionStyle = style9;
            this.cmbXTabVat.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbXTabVat.ColumnCaptionHeight = 17;
            this.cmbXTabVat.ColumnFooterHeight = 17;
            this.cmbXTabVat.ContentHeight = 15;
            this.cmbXTabVat.DataSource = this.bdsXTabVat;
            this.cmbXTabVat.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbXTabVat.DisplayMember = "PozVat";
            this.cmbXTabVat.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.RightDown;
            this.cmbXTabVat.DropDownWidth = 400;
            this.cmbXTabVat.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbXTabVat.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbXTabVat.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbXTabVat.EditorHeight = 15;
            this.cmbXTabVat.EvenRowStyle = style10;
            this.cmbXTabVat.ExtendRightColumn = true;
            this.cmbXTabVat.FooterStyle = style11;
            this.cmbXTabVat.HeadingStyle = style12;
            this.cmbXTabVat.HighLightRowStyle = style13;
            this.cmbXTabVat.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbXTabVat.Images"))));
            this.cmbXTabVat.ItemHeight = 15;
            this.cmbXTabVat.KolumnaOpisu = null;
            this.cmbXTabVat.KontrolkaOpisu = null;
            this.cmbXTabVat.LimitToList = true;
            this.cmbXTabVat.Location = new System.Drawing.Point(739, 76);
            this.cmbXTabVat.MatchEntryTimeout = ((long)(2000));
            this.cmbXTabVat.MaxDropDownItems = ((short)(20));
            this.cmbXTabVat.MaxLength = 32767;
            this.cmbXTabVat.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbXTabVat.Name = "cmbXTabVat";
            this.cmbXTabVat.NullText = null;
            this.cmbXTabVat.OddRowStyle = style14;
            this.cmbXTabVat.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbXTabVat.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbXTabVat.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbXTabVat.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbXTabVat.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbXTabVat.SelectedStyle = style15;
            this.cmbXTabVat.Size = new System.Drawing.Size(140, 21);
            this.cmbXTabVat.Style = style16;
            this.cmbXTabVat.SuperBack = true;
            this.cmbXTabVat.TabIndex = 22;
            this.cmbXTabVat.ValueMember = "PozVat";
            this.cmbXTabVat.Visible = false;
            this.cmbXTabVat.BtnSzukajClick += new System.EventHandler(this.cmbXTabVat_BtnSzukajClick);
            this.cmbXTabVat.PropBag = resources.GetString("cmbXTabVat.PropBag");
            // 
            // cmbSyKlasyfPoz
            // 
            this.cmbSyKlasyfPoz._NazwaPola = "";
            this.cmbSyKlasyfPoz._PierwszaWartosc = -1;
            this.cmbSyKlasyfPoz._Wymagane = false;
            this.cmbSyKlasyfPoz.AddItemSeparator = ';';
            this.cmbSyKlasyfPoz.AutoCompletion = true;
            this.cmbSyKlasyfPoz.AutoDropDown = true;
            this.cmbSyKlasyfPoz.BtnSzukajVisible = true;
            this.cmbSyKlasyfPoz.Caption = "";
            this.cmbSyKlasyfPoz.CaptionHeight = 17;
            this.cmbSyKlasyfPoz.CaptionStyle = style17;
            this.cmbSyKlasyfPoz.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.cmbSyKlasyfPoz.ColumnCaptionHeight = 17;
            this.cmbSyKlasyfPoz.ColumnFooterHeight = 17;
            this.cmbSyKlasyfPoz.ColumnWidth = 100;
            this.cmbSyKlasyfPoz.ContentHeight = 15;
            this.cmbSyKlasyfPoz.DataSource = this.bdsKlasyfPoz;
            this.cmbSyKlasyfPoz.DeadAreaBackColor = System.Drawing.Color.Empty;
            this.cmbSyKlasyfPoz.DisplayMember = "SyKlasyfPoz";
            this.cmbSyKlasyfPoz.DropdownPosition = C1.Win.C1List.DropdownPositionEnum.RightUp;
            this.cmbSyKlasyfPoz.DropDownWidth = 280;
            this.cmbSyKlasyfPoz.EditorBackColor = System.Drawing.SystemColors.Window;
            this.cmbSyKlasyfPoz.EditorFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cmbSyKlasyfPoz.EditorForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSyKlasyfPoz.EditorHeight = 15;
            this.cmbSyKlasyfPoz.EvenRowStyle = style18;
            this.cmbSyKlasyfPoz.ExtendRightColumn = true;
            this.cmbSyKlasyfPoz.FooterStyle = style19;
            this.cmbSyKlasyfPoz.HeadingStyle = style20;
            this.cmbSyKlasyfPoz.HighLightRowStyle = style21;
            this.cmbSyKlasyfPoz.Images.Add(((System.Drawing.Image)(resources.GetObject("cmbSyKlasyfPoz.Images"))));
            this.cmbSyKlasyfPoz.ItemHeight = 15;
            this.cmbSyKlasyfPoz.KolumnaOpisu = null;
            this.cmbSyKlasyfPoz.KontrolkaOpisu = null;
            this.cmbSyKlasyfPoz.LimitToList = true;
            this.cmbSyKlasyfPoz.Location = new System.Drawing.Point(739, 49);
            this.cmbSyKlasyfPoz.MatchEntryTimeout = ((long)(2000));
            this.cmbSyKlasyfPoz.MaxDropDownItems = ((short)(20));
            this.cmbSyKlasyfPoz.MaxLength = 32767;
            this.cmbSyKlasyfPoz.MouseCursor = System.Windows.Forms.Cursors.Default;
            this.cmbSyKlasyfPoz.Name = "cmbSyKlasyfPoz";
            this.cmbSyKlasyfPoz.NullText = null;
            this.cmbSyKlasyfPoz.OddRowStyle = style22;
            this.cmbSyKlasyfPoz.ReadOnlyBackColor = System.Drawing.SystemColors.Control;
            this.cmbSyKlasyfPoz.ReadOnlyForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbSyKlasyfPoz.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.cmbSyKlasyfPoz.RowDivider.Style = C1.Win.C1List.LineStyleEnum.None;
            this.cmbSyKlasyfPoz.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.cmbSyKlasyfPoz.SelectedStyle = style23;
            this.cmbSyKlasyfPoz.Size = new System.Drawing.Size(140, 21);
            this.cmbSyKlasyfPoz.Style = style24;
            this.cmbSyKlasyfPoz.SuperBack = true;
            this.cmbSyKlasyfPoz.TabIndex = 21;
            this.cmbSyKlasyfPoz.ValueMember = "SyKlasyfPoz";
            this.cmbSyKlasyfPoz.Visible = false;
            this.cmbSyKlasyfPoz.BtnSzukajClick += new System.EventHandler(this.cmbSyKlasyfPoz_BtnSzukajClick);
            this.cmbSyKlasyfPoz.PropBag = resources.GetString("cmbSyKlasyfPoz.PropBag");
            // 
            // pnlSumy
            // 
            this.pnlSumy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSumy.AutoSize = true;
            this.pnlSumy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlSumy.Controls.Add(this.txtRazemVAT);
            this.pnlSumy.Controls.Add(this.txtRazemBrutto);
            this.pnlSumy.Controls.Add(this.txtRazemNetto);
            this.pnlSumy.Controls.Add(this.label3);
            this.pnlSumy.Controls.Add(this.label2);
            this.pnlSumy.Controls.Add(this.label1);
            this.pnlSumy.Location = new System.Drawing.Point(0, 25);
            this.pnlSumy.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSumy.Name = "pnlSumy";
            this.pnlSumy.Size = new System.Drawing.Size(941, 25);
            this.pnlSumy.TabIndex = 29;
            // 
            // txtRazemVAT
            // 
            this.txtRazemVAT.Location = new System.Drawing.Point(316, 2);
            this.txtRazemVAT.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.txtRazemVAT.Name = "txtRazemVAT";
            this.txtRazemVAT.ReadOnly = true;
            this.txtRazemVAT.Size = new System.Drawing.Size(141, 20);
            this.txtRazemVAT.TabIndex = 5;
            this.txtRazemVAT.TabStop = false;
            // 
            // txtRazemBrutto
            // 
            this.txtRazemBrutto.Location = new System.Drawing.Point(554, 2);
            this.txtRazemBrutto.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.txtRazemBrutto.Name = "txtRazemBrutto";
            this.txtRazemBrutto.ReadOnly = true;
            this.txtRazemBrutto.Size = new System.Drawing.Size(141, 20);
            this.txtRazemBrutto.TabIndex = 4;
            this.txtRazemBrutto.TabStop = false;
            // 
            // txtRazemNetto
            // 
            this.txtRazemNetto.Location = new System.Drawing.Point(81, 2);
            this.txtRazemNetto.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.txtRazemNetto.Name = "txtRazemNetto";
            this.txtRazemNetto.ReadOnly = true;
            this.txtRazemNetto.Size = new System.Drawing.Size(141, 20);
            this.txtRazemNetto.TabIndex = 3;
            this.txtRazemNetto.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(242, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Razem VAT:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(473, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Razem Brutto:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Razem Netto:";
            // 
            // dtpRokMcVat
            // 
            this.dtpRokMcVat._NazwaPola = "Deklaracja VAT: Okres deklaracji VAT7";
            this.dtpRokMcVat._Wymagane = false;
            this.dtpRokMcVat.ButtonImages.DropImage = ((System.Drawing.Image)(resources.GetObject("resource.DropImage")));
            this.dtpRokMcVat.ButtonImages.ModalImage = ((System.Drawing.Image)(resources.GetObject("resource.ModalImage")));
            this.dtpRokMcVat.Calendar.UIStrings.Content = new string[] {
        "&Clear:&Wyczyść",
        "&Today:&Dziś"};
            this.dtpRokMcVat.CustomFormat = "MM-yyyy";
            this.dtpRokMcVat.DisplayFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.dtpRokMcVat.DisplayFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
            this.dtpRokMcVat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtpRokMcVat.EditFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.dtpRokMcVat.EditFormat.Inherit = ((C1.Win.C1Input.FormatInfoInheritFlags)(220));
            this.dtpRokMcVat.EmptyAsNull = true;
            this.dtpRokMcVat.FormatType = ((C1.Win.C1Input.FormatTypeEnum)(18));
            this.dtpRokMcVat.Location = new System.Drawing.Point(0, 0);
            this.dtpRokMcVat.Name = "dtpRokMcVat";
            this.dtpRokMcVat.Size = new System.Drawing.Size(149, 20);
            this.dtpRokMcVat.TabIndex = 30;
            this.dtpRokMcVat.Tag = null;
            this.dtpRokMcVat.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            // 
            // hlpRokMcVat
            // 
            this.hlpRokMcVat.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.hlpRokMcVat.Controls.Add(this.dtpRokMcVat);
            this.hlpRokMcVat.Edytor = this.dtpRokMcVat;
            this.hlpRokMcVat.Location = new System.Drawing.Point(729, 306);
            this.hlpRokMcVat.Name = "hlpRokMcVat";
            this.hlpRokMcVat.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.hlpRokMcVat.Size = new System.Drawing.Size(150, 20);
            this.hlpRokMcVat.TabIndex = 31;
            this.hlpRokMcVat.Visible = false;
            // 
            // pnlMomentOpis
            // 
            this.pnlMomentOpis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMomentOpis.Controls.Add(this.txtMomentOpis);
            this.pnlMomentOpis.Controls.Add(this.label4);
            this.pnlMomentOpis.Location = new System.Drawing.Point(0, 0);
            this.pnlMomentOpis.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMomentOpis.Name = "pnlMomentOpis";
            this.pnlMomentOpis.Size = new System.Drawing.Size(941, 25);
            this.pnlMomentOpis.TabIndex = 32;
            // 
            // txtMomentOpis
            // 
            this.txtMomentOpis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMomentOpis.Location = new System.Drawing.Point(197, 3);
            this.txtMomentOpis.Name = "txtMomentOpis";
            this.txtMomentOpis.ReadOnly = true;
            this.txtMomentOpis.Size = new System.Drawing.Size(736, 20);
            this.txtMomentOpis.TabIndex = 1;
            this.txtMomentOpis.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(177, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Moment powstania obowiązku VAT:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlSumy, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlMomentOpis, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 443);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(941, 50);
            this.tableLayoutPanel1.TabIndex = 33;
            // 
            // hlpAnalityka
            // 
            this.hlpAnalityka.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.hlpAnalityka.DostosujSzerokoscDoKolumny = false;
            this.hlpAnalityka.Location = new System.Drawing.Point(554, 122);
            this.hlpAnalityka.Name = "hlpAnalityka";
            this.hlpAnalityka.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.hlpAnalityka.Size = new System.Drawing.Size(150, 26);
            this.hlpAnalityka.TabIndex = 40;
            this.hlpAnalityka.Visible = false;
            // 
            // pskAnalityka
            // 
            this.pskAnalityka._MaskaInfra = false;
            this.pskAnalityka.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.pskAnalityka.CzlonPo = "";
            this.pskAnalityka.CzlonPrzed = "";
            this.pskAnalityka.EditMask = null;
            this.pskAnalityka.EditorBackColor = System.Drawing.SystemColors.Window;
            this.pskAnalityka.KlasaDziedzinowa = "Infra.XInfra.Refleksja.CntrlRefleksja";
            this.pskAnalityka.Location = new System.Drawing.Point(554, 76);
            this.pskAnalityka.MaxLength = 100;
            this.pskAnalityka.Name = "pskAnalityka";
            this.pskAnalityka.NullText = null;
            this.pskAnalityka.PlikDLL = "XInfra.dll";
            this.pskAnalityka.Size = new System.Drawing.Size(140, 40);
            this.pskAnalityka.StosunekDlugosci = new decimal(new int[] { 2, 0, 0, 0 });
            this.pskAnalityka.StronaBledow = Infra.Formy.StronaWyswietlania.Lewa;
            this.pskAnalityka.TabIndex = 39;
            this.pskAnalityka.Visible = false;
            this.pskAnalityka.Wartosc = null;
            this.pskAnalityka.Wymagane = false;
            this.pskAnalityka.OnSzukajClick += new Infra.Formy.Szukaj(this.pskAnalityka_OnSzukajClick);
            // 
            // UcPozycjeSprzedazKraj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hlpAnalityka);
            this.Controls.Add(this.pskAnalityka);
            this.Controls.Add(this.hlpRokMcVat);
            this.Controls.Add(this.cmbMoment);
            this.Controls.Add(this.numBrutto);
            this.Controls.Add(this.numVat);
            this.Controls.Add(this.numNetto);
            this.Controls.Add(this.numRokVat);
            this.Controls.Add(this.numMcVat);
            this.Controls.Add(this.cmbXTabVat);
            this.Controls.Add(this.cmbSyKlasyfPoz);
            this.Controls.Add(this.dgPozycje);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UcPozycjeSprzedazKraj";
            this.Size = new System.Drawing.Size(941, 493);
            ((System.ComponentModel.ISupportInitialize)(this.dsMoment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsSprzedazKraj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsXTabVat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsMoment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbMoment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsKlasyfPoz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPozycje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBrutto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numVat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNetto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRokVat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMcVat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbXTabVat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSyKlasyfPoz)).EndInit();
            this.pnlSumy.ResumeLayout(false);
            this.pnlSumy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpRokMcVat)).EndInit();
            this.hlpRokMcVat.ResumeLayout(false);
            this.pnlMomentOpis.ResumeLayout(false);
            this.pnlMomentOpis.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
