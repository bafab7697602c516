/*
 * Shows amount-list functions grouped by how their parameters read, as a two-level tree: group
 * rows in GrupyParametrow with their FKEtykietyFunkcjeWyk rows beneath. Init must run first,
 * because it creates the CntrlGeneratorPK controller that UstawDane and DajParametryZGrupy read
 * through. UstawDane rebuilds the dataset ds from the given functions. The grid's SetupColumns
 * event then lays out the columns for each level. When the selection in bds moves,
 * DaneWprowadzoneIdGrupyChanged is raised, and callers use DaneWprowadzoneIdGrupy together with
 * the DajXxxZGrupy methods to fetch the selected group's functions, parameters and type letter.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.XInfra;
using Infra.Formy;

namespace Infra.NFK.GeneratorPK
{
    /// <summary>
    /// Kontolka wykorzystania parametrów dodatkowych
    /// </summary>
    public partial class UCWykorzystanieParametrowDodatkowych : UserControl
    {
        private Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// Null until Init runs; UstawDane and DajParametryZGrupy dereference it.
        /// </summary>
        private CntrlGeneratorPK cntrl;
        private XOkresy okres;

        public UCWykorzystanieParametrowDodatkowych()
        {
            this.InitializeComponent();
        }

        public void Init(Bezpieczenstwo.Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
            // Each Init call replaces the controller with one built from the arguments it
            // receives.
            this.cntrl = new CntrlGeneratorPK(upr, okres);
        }

        #region Publiczne właściwości i zdarzenia kontrolki
        /// <summary>
        /// Id grupy wprowadzonych danych
        /// </summary>
        public int? DaneWprowadzoneIdGrupy
        {
            get
            {
                // The result stays null when no row is current, for example while the grid is
                // empty.
                int? daneWprowadzoneIdGrupy = null;
                DSWykorzystanieParametrow.GrupyParametrowRow grupaRow =
                    this.OdczytajBdsJakoGrupa(this.bds.Current);
                if (grupaRow != null)
                {
                    daneWprowadzoneIdGrupy = grupaRow.IdGrupy;
                }
                return daneWprowadzoneIdGrupy;
            }
        }

        /// <summary>
        /// Zdarzenie: zmienił się parametr DaneWprowadzoneIdGrupy
        /// </summary>
        [Category("INFRA")]
        public event EventHandler DaneWprowadzoneIdGrupyChanged;
        #endregion

        #region Publiczne metody kontrolki
        /// <summary>
        /// Metoda pobiera funkcje wykazów kwot zdefiniowane dla wybranej grupy parametrów
        /// </summary>
        /// <param name="idGrupy">Id grupy parametrów dla której mają być zwrócone funkcje wykazów kwot</param> 
        public FKEtykietyFunkcjeWyk[] DajFunkcjeZGrupy(int idGrupy)
        {
            // Returns null rather than an empty array when the id is not found.
            FKEtykietyFunkcjeWyk[] f = null;
            DSWykorzystanieParametrow.GrupyParametrowRow grupaRow =
                this.ds.GrupyParametrow.FindByIdGrupy(idGrupy);
            if (grupaRow != null)
            {
                // Child rows are reached through the dataset relation on IdGrupyParametrow, and
                // each child row is converted to an FKEtykietyFunkcjeWyk object.
                f = grupaRow.GetFKEtykietyFunkcjeWykRows().Select(fRow =>
                {
                    return FKEtykietyFunkcjeWyk.DataRow2FKEtykietyFunkcjeWyk(fRow);
                }).ToArray();
            }
            return f;
        }

        /// <summary>
        /// Metoda pobiera parametry funkcji wykazu kwot zdefiniowanych dla wybranej grupy parametrów
        /// </summary>
        /// <param name="idGrupy">Id grupy parametrów dla której zwrócone mają być funkcje wykazu kwot</param> 
        public FKEtykietyFunkcjeParam[] DajParametryZGrupy(int idGrupy)
        {
            // Uses the first function row of the group as the one whose parameters are read from
            // the controller.
            DSWykorzystanieParametrow.FKEtykietyFunkcjeWykRow f =
                this.ds.FKEtykietyFunkcjeWyk.FirstOrDefault(f1 => f1.IdGrupyParametrow == idGrupy);
            return this.cntrl.DajParametryWykazuKwot(f.OkresO, f.GrupaEtykiet, f.KodFunkcjiEtykiet);
        }

        /// <summary>
        /// Metoda pobiera typ funkcji dla wybranej grupy parametrów
        /// </summary>
        /// <param name="idGrupy">Id grupy parametrów dla której ma być zwrócony typ funkcji</param> 
        public char? DajTypFunkcjiZGrupy(int idGrupy)
        {
            char? typf = null;
            DSWykorzystanieParametrow.GrupyParametrowRow grupaRow =
                this.ds.GrupyParametrow.FindByIdGrupy(idGrupy);
            if (grupaRow != null)
            {
                // UstawDane stores the type as a one-character string, so the first character
                // gives back the original letter, e.g. 'O'.
                typf = grupaRow.TypFunkcji[0];
            }
            return typf;
        }

        public void UstawDane(FKEtykietyFunkcjeWyk[] funkcjeWykaz)
        {
            // Redraw is switched off while rows are added, and the finally block switches it back
            // on even if a lookup throws.
            this.dgTree.Redraw = false;
            try
            {
                // Clearing ds removes the earlier groups, so group ids restart at 1 on every call.
                this.ds.Clear();
                DSWykazKwot dswk = new DSWykazKwot();
                // Fills dswk through the controller with the first three arguments null. Each
                // incoming function is then looked up there to get the full row that is copied
                // into ds.
                this.cntrl.DajDaneWykazKwot(null, null, null, dswk);
                int idGrupy = 1;
                foreach (FKEtykietyFunkcjeWyk f in funkcjeWykaz)
                {
                    string status;
                    string opis;
                    // The lookup key is period, label group and function code; okresO is narrowed
                    // to short to match the key column type.
                    DSWykazKwot.FKEtykietyFunkcjeWykRow f2
                        = dswk.FKEtykietyFunkcjeWyk.FindByOkresOGrupaEtykietKodFunkcjiEtykiet(
                            (short)f.okresO.Value, f.grupaEtykiet, f.kodFunkcjiEtykiet);
                    // A null custom period becomes "", so it can be compared as part of the
                    // grouping key.
                    string okres = f2.IsCustOkresDlaFunkcjiNull() ? "" : f2.CustOkresDlaFunkcji;
                    FKEtykietyFunkcjeParam[] param = this.cntrl.DajParametryWykazuKwot(f.okresO.Value,
                        f.grupaEtykiet, f.kodFunkcjiEtykiet);
                    // The type letter chooses which controller method parses param and how it is
                    // rendered into opis, the parameter description, and status, the document
                    // statuses. Any letter other than 'O', 'V' or 'R' gets two empty strings.
                    switch (f.typFunkcji.Value)
                    {
                        case 'O':
                            ParamDefinicjaKwotyDodWarObr po = this.cntrl.DajEtykietyFunkcjeParamObroty(param);
                            // Example: the balance text, a new line, then the object kind, a space
                            // and symbols such as "A, B". With no symbols a trailing space is
                            // left, and TrimEnd removes it.
                            opis = SaldaEnumRozszerzenia.DajOpis(po.Salda)
                                + Environment.NewLine
                                + ObiektyEwidencyjneEnumRozszerzenia.DajOpis(po.ObiektyEwidencyjne)
                                + " " + string.Join(", ", po.ObiektyEwidencyjneSymbole ?? new string[0]);
                            opis = opis.TrimEnd();
                            status = po.StatusDokumentow != null ? string.Join(", ", po.StatusDokumentow.Select(s => StatusDokumentowEnumRozszerzenia.DajOpis(s))) : String.Empty;
                            break;
                        case 'V':
                            ParamDefinicjaKwotyDodWarVat pv = this.cntrl.DajEtykietyFunkcjeParamVAT(param);
                            // Three lines. When StatusyVAT is null the last line is empty, and
                            // TrimEnd strips the dangling new line.
                            opis = RejestrSZEnumRozszerzenia.DajOpis(pv.RejestrSprzedazyZakupu)
                                + Environment.NewLine
                                + WariantWydrukuVATEnumRozszerzenia.DajOpis(pv.WariantWydruku)
                                + Environment.NewLine
                                + (pv.StatusyVAT != null ? string.Join(", ", pv.StatusyVAT.Select(s => StatusVATEnumRozszerzenia.DajOpis(s))) : "");
                            opis = opis.TrimEnd();
                            status = pv.StatusDokumentow != null ? string.Join(", ", pv.StatusDokumentow.Select(s => StatusDokumentowEnumRozszerzenia.DajOpis(s))) : String.Empty;
                            break;
                        case 'R':
                            ParamDefinicjaKwotyDodWarRozr pr = this.cntrl.DajEtykietyFunkcjeParamRozr(param);
                            // When StatusRozliczenia is null the second line is empty and is
                            // trimmed away below.
                            opis = WzorzecSelekcjiRozrEnumRozszerzenia.DajOpis(pr.WzorzecSelekcji)
                                + Environment.NewLine + (pr.StatusRozliczenia != null ? string.Join(", ", pr.StatusRozliczenia.Select(s => StatusRozliczeniaEnumRozszerzenia.DajOpis(s))) : "");
                            opis = opis.TrimEnd();
                            status = pr.StatusDokumentow != null ? string.Join(", ", pr.StatusDokumentow.Select(s => StatusDokumentowEnumRozszerzenia.DajOpis(s))) : String.Empty;
                            break;
                        default:
                            opis = "";
                            status = "";
                            break;
                    }
                    // Functions whose period, status and description texts match exactly share one
                    // group. The type letter is not part of this key, so a group keeps the type of
                    // the function that created it.
                    DSWykorzystanieParametrow.GrupyParametrowRow gpr
                        = this.ds.GrupyParametrow.FirstOrDefault(g
                        => g.WartoscParametrowOkres == okres
                            && g.WartoscParametrowStatus == status
                            && g.WartoscParametrowOpis == opis);
                    if (gpr == null)
                    {
                        gpr = this.ds.GrupyParametrow.NewGrupyParametrowRow();
                        // idGrupy advances only when a group is created, so ids are consecutive.
                        // Example: the first function creates group 1, a second one with the same
                        // texts joins it, and a third with different texts creates group 2.
                        gpr.IdGrupy = idGrupy;
                        gpr.TypFunkcji = f.typFunkcji.Value.ToString();
                        gpr.WartoscParametrowOkres = okres;
                        gpr.WartoscParametrowStatus = status;
                        gpr.WartoscParametrowOpis = opis;
                        idGrupy++;
                        this.ds.GrupyParametrow.AddGrupyParametrowRow(gpr);
                    }
                    // ImportRow appends a copy of f2 as the last row of the table. That copy is
                    // then linked to its group by setting IdGrupyParametrow, which puts it under
                    // that group in the tree.
                    this.ds.FKEtykietyFunkcjeWyk.ImportRow(f2);
                    ((DSWykorzystanieParametrow.FKEtykietyFunkcjeWykRow)
                        this.ds.FKEtykietyFunkcjeWyk.
                        Rows[this.ds.FKEtykietyFunkcjeWyk.Rows.Count - 1]
                        ).IdGrupyParametrow = gpr.IdGrupy;
                }
                // Runs only after all rows exist, so the row sizing and expanding cover the whole
                // tree.
                this.dgTree._DopasujWysokosc(false, false);
                this.dgTree.ExpandAll(0);
            }
            finally
            {
                this.dgTree.Redraw = true;
            }
        }

        #endregion
        #region Metody uzywane wewnątrz kontrolki

        /// <summary>
        /// Sets up the group level: id and type stay hidden, and the period, description and status
        /// columns are placed in that order.
        /// </summary>
        private void UstawKolumnyGrupy(C1FlexDataTree grid)
        {
            grid.Cols[this.ds.GrupyParametrow.IdGrupyColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.GrupyParametrow.TypFunkcjiColumn.ColumnName].Visible = false;
            // Counting starts at grid.Cols.Fixed, so the moved columns come right after the fixed
            // header columns.
            int pos = grid.Cols.Fixed;

            /*Parametry dodatkowe*/

            C1.Win.C1FlexGrid.Column kol1 =
                grid.Cols[this.ds.GrupyParametrow.WartoscParametrowOkresColumn.ColumnName];
            kol1.Move(pos++);
            kol1.Caption = "Okres";
            kol1.Width = 130;

            C1.Win.C1FlexGrid.Column kol2 =
                grid.Cols[this.ds.GrupyParametrow.WartoscParametrowOpisColumn.ColumnName];
            kol2.Move(pos++);
            kol2.Caption = "Opis";
            kol2.Width = 368;

            C1.Win.C1FlexGrid.Column kol3 =
                grid.Cols[this.ds.GrupyParametrow.WartoscParametrowStatusColumn.ColumnName];
            kol3.Move(pos++);
            kol3.Caption = "Status dokumentów";
            kol3.Width = 368;
        }

        /// <summary>
        /// bds.Current is expected to be a DataRowView over a GrupyParametrow row; null gives null,
        /// and any other object makes the cast throw InvalidCastException.
        /// </summary>
        private DSWykorzystanieParametrow.GrupyParametrowRow OdczytajBdsJakoGrupa(object obj)
        {
            DSWykorzystanieParametrow.GrupyParametrowRow grupa = null;
            if (obj != null)
            {
                DataRowView drv = (DataRowView)obj;
                grupa = (DSWykorzystanieParametrow.GrupyParametrowRow)drv.Row;
            }
            return grupa;
        }

        /// <summary>
        /// Sets up the function level: key, type, selection, formula and audit columns are hidden,
        /// and six descriptive columns are placed in a fixed order after the fixed columns.
        /// </summary>
        private void UstawKolumnyKwoty(C1FlexDataTree grid)
        {
            /*Kolumny etykiet*/
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.IdGrupyParametrowColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.OkresOColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.TypFunkcjiColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.PrecyzjaColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.WyborKontSymbDefColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.WyborKontOperatorColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.WyborDokSymbDefColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.WyborDokOperatorColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.WyborObEwSymbDefColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.WyborObEwOperatorColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.FunkcjaObrotySaldaColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.WzrRozrRodzColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.NrFunkcjiRozrachColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.WzrVatRodzColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.NrFunkcjiVatColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.WzrPismRodzColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.NrFunkcjiPismColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.WyrazenieColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.ProcKwotyColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.OperZalozColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.DataCzasZalozColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.OperColumn.ColumnName].Visible = false;
            grid.Cols[this.ds.FKEtykietyFunkcjeWyk.DataCzasColumn.ColumnName].Visible = false;
            int pos = grid.Cols.Fixed;

            /*Funkcje wykazu kwot*/
            C1.Win.C1FlexGrid.Column kol1 =
                grid.Cols[this.ds.FKEtykietyFunkcjeWyk.CustNazwaOkresuOColumn.ColumnName];
            kol1.Move(pos++);
            kol1.Caption = "Okres";
            kol1.Width = 90;

            C1.Win.C1FlexGrid.Column kol2 =
                grid.Cols[this.ds.FKEtykietyFunkcjeWyk.GrupaEtykietColumn.ColumnName];
            kol2.Move(pos++);
            kol2.Caption = "Grupa funkcji";
            kol2.Width = 90;

            C1.Win.C1FlexGrid.Column kol3 =
                grid.Cols[this.ds.FKEtykietyFunkcjeWyk.KodFunkcjiEtykietColumn.ColumnName];
            kol3.Move(pos++);
            kol3.Caption = "Symbol funkcji";
            kol3.Width = 90;

            C1.Win.C1FlexGrid.Column kol4 =
                grid.Cols[this.ds.FKEtykietyFunkcjeWyk.NzFunkcjiEtykietColumn.ColumnName];
            kol4.Move(pos++);
            kol4.Caption = "Nazwa funkcji";
            kol4.Width = 200;

            C1.Win.C1FlexGrid.Column kol5 =
                grid.Cols[this.ds.FKEtykietyFunkcjeWyk.FunkcjaNazwaColumn.ColumnName];
            kol5.Move(pos++);
            kol5.Caption = "Funkcja";
            kol5.Width = 200;

            C1.Win.C1FlexGrid.Column kol6 =
                grid.Cols[this.ds.FKEtykietyFunkcjeWyk.CustOkresDlaFunkcjiColumn.ColumnName];
            kol6.Move(pos++);
            kol6.Caption = "Okres dla funkcji";
            kol6.Width = 160;
        }

        #endregion
        #region Metody związane ze zdarzeniami kontrolki

        /// <summary>
        /// The event is raised only when at least one handler is attached.
        /// </summary>
        protected void OnDaneWprowadzoneIdGrupyChanged()
        {
            if (this.DaneWprowadzoneIdGrupyChanged != null)
                this.DaneWprowadzoneIdGrupyChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// SetupColumns fires for each level the grid binds. The level's table name comes from
        /// ITypedList.GetListName when the source implements it, otherwise from the DataTable
        /// itself. Any name other than GrupyParametrow's is treated as the function level.
        /// </summary>
        private void dgTree_SetupColumns(object sender, EventArgs e)
        {
            C1FlexDataTree grid = sender as C1FlexDataTree;
            if (grid.DataSource != null)
            {
                ITypedList tl = grid.DataSource as ITypedList;
                DataTable t = grid.DataSource as DataTable;
                string tname = "";
                if (tl == null) tname = t.TableName;
                else tname = tl.GetListName(null);
                if (tname == ds.GrupyParametrow.TableName)
                {
                    this.UstawKolumnyGrupy(grid);
                }
                else
                {
                    this.UstawKolumnyKwoty(grid);
                }
            }
        }

        /// <summary>
        /// Every change of the current group row is passed on as DaneWprowadzoneIdGrupyChanged, so
        /// subscribers can read DaneWprowadzoneIdGrupy afresh.
        /// </summary>
        private void bds_CurrentChanged(object sender, EventArgs e)
        {
            this.OnDaneWprowadzoneIdGrupyChanged();
        }
        #endregion
    }
}
