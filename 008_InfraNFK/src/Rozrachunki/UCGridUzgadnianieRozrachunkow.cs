/*
 * Shows reconciliation pairs in a C1 FlexGrid bound to the Rozliczenia table of a
 * DSUzgadnianieRozrachunkow set; each row holds one record on its WN side, one on its MA side, or
 * both. DodajRDekret and UsunRDekret put records into those sides and take them out again. Clicks
 * or the Space key on the arrow columns swap one side with the neighbouring row. Whenever a row's
 * sides change, UstalWartosciKolumnFunkcyjnych recomputes the columns ending in Fun and
 * WyliczKwoteDoPrezentacji rebuilds the displayed amount, after which ZmianaRozliczenia is raised.
 * A null in a Fun column marks that option as not applicable, and the editing and drawing handlers
 * read exactly that to decide what may be edited. Pair numbers are kept equal to row index plus
 * one and are rewritten after removals and moves.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Infra.NFK.Rozrachunki
{
    public partial class UCGridUzgadnianieRozrachunkow : UserControl
    {
        /// <summary>
        /// Builds the cell styles, caches column references and writes the header captions. Every
        /// lookup below is by name, so InitializeComponent must already have created the grid
        /// columns.
        /// </summary>
        public UCGridUzgadnianieRozrachunkow()
        {
            InitializeComponent();

            // Definiowanie stylów w kontrolce
            dgRozliczenia.Styles.Highlight.Clear();
            // Borders are horizontal only. Word wrap lets the captions and values built with
            // Environment.NewLine show both of their lines.
            dgRozliczenia.Styles.Normal.Border.Direction = BorderDirEnum.Horizontal;
            dgRozliczenia.Styles.Normal.WordWrap = true;

            // WN columns are green and MA columns pale violet-red. Each Kwota variant is added
            // with its side's style as the base, so it keeps that colour and only adds right
            // alignment for amounts.
            CellStyle styleWN = dgRozliczenia.Styles.Add(
                "RozliczeniaWN",
                dgRozliczenia.Styles.Normal);
            styleWN.BackColor = Color.PaleGreen;

            CellStyle styleKwotaWN = dgRozliczenia.Styles.Add(
                "RozliczeniaKwotaWN",
                styleWN);
            styleKwotaWN.TextAlign = TextAlignEnum.RightCenter;

            CellStyle styleMA = dgRozliczenia.Styles.Add(
                "RozliczeniaMA",
                dgRozliczenia.Styles.Normal);
            styleMA.BackColor = Color.PaleVioletRed;

            CellStyle styleKwotaMA = dgRozliczenia.Styles.Add(
                "RozliczeniaKwotaMA",
                styleMA);
            styleKwotaMA.TextAlign = TextAlignEnum.RightCenter;

            // The Fun amount column gets right alignment on the default background.
            CellStyle styleKwotaFun = dgRozliczenia.Styles.Add(
                "RozliczeniaKwotaFun",
                dgRozliczenia.Styles.Normal);
            styleKwotaFun.TextAlign = TextAlignEnum.RightCenter;

            CellStyle styleFun = dgRozliczenia.Styles.Add(
                "StronaFun",
                dgRozliczenia.Styles.Normal);
            // The leading empty item in the combo list matches the empty string that
            // UstalWartosciKolumnFunkcyjnych writes into DekPowStronaFun while no side is chosen,
            // so an unchosen side shows as the blank entry.
            styleFun.ComboList = "|WN|MA";

            // Zbieranie kolumn do zmiennych

            Column kolumnaNrParyWN = dgRozliczenia.Cols[ds.Rozliczenia.NrParyWNColumn.ColumnName];
            // Grid columns are found under the table's column names, so the grid's column names
            // must match the schema. The four arrow columns are looked up by literal name. Only
            // the columns the handlers need later are kept in fields; the others are locals used
            // just for styling and captions.
            Column kolumnaKontoRodzWN = dgRozliczenia.Cols[ds.Rozliczenia.CustKontoRodzWNColumn.ColumnName];
            Column kolumnaNrDowoduWN = dgRozliczenia.Cols[ds.Rozliczenia.CustNrDowNrPozNrDekNrRozWNColumn.ColumnName];
            kolumnaWalutaWN = dgRozliczenia.Cols[ds.Rozliczenia.CustWalutaWNColumn.ColumnName];
            kolumnaSaldoWN = dgRozliczenia.Cols[ds.Rozliczenia.CustSaldoWalPlnWNColumn.ColumnName];
            kolumnaWDolWN = dgRozliczenia.Cols["UnbWDolWN"];
            kolumnaWGoreWN = dgRozliczenia.Cols["UnbWGoreWN"];

            Column kolumnaNrParyMA = dgRozliczenia.Cols[ds.Rozliczenia.NrParyMAColumn.ColumnName];
            Column kolumnaKontoRodzMA = dgRozliczenia.Cols[ds.Rozliczenia.CustKontoRodzMAColumn.ColumnName];
            Column kolumnaNrDowoduMA = dgRozliczenia.Cols[ds.Rozliczenia.CustNrDowNrPozNrDekNrRozMAColumn.ColumnName];
            kolumnaWalutaMA = dgRozliczenia.Cols[ds.Rozliczenia.CustWalutaMAColumn.ColumnName];
            kolumnaSaldoMA = dgRozliczenia.Cols[ds.Rozliczenia.CustSaldoWalPlnMAColumn.ColumnName];
            kolumnaWDolMA = dgRozliczenia.Cols["UnbWDolMA"];
            kolumnaWGoreMA = dgRozliczenia.Cols["UnbWGoreMA"];

            Column kolumnaRozliczFun = dgRozliczenia.Cols[ds.Rozliczenia.RozliczFunColumn.ColumnName];
            kolumnaKwotaFun = dgRozliczenia.Cols[ds.Rozliczenia.CustKwotaFunColumn.ColumnName];
            kolumnaWalutaFun = dgRozliczenia.Cols[ds.Rozliczenia.CustWalutaFunColumn.ColumnName];
            Column kolumnaStronaFun = dgRozliczenia.Cols[ds.Rozliczenia.DekPowStronaFunColumn.ColumnName];
            Column kolumnaPKFun = dgRozliczenia.Cols[ds.Rozliczenia.DekPowPKFunColumn.ColumnName];
            Column kolumnaRKFun = dgRozliczenia.Cols[ds.Rozliczenia.DekPowRKFunColumn.ColumnName];
            Column kolumnaOdsFun = dgRozliczenia.Cols[ds.Rozliczenia.DekPowOdsFunColumn.ColumnName];
            Column kolumnaKompFun = dgRozliczenia.Cols[ds.Rozliczenia.DekPowKompFunColumn.ColumnName];
            Column kolumnaInneFun = dgRozliczenia.Cols[ds.Rozliczenia.DekPowInneFunColumn.ColumnName];
            Column kolumnaRozlOdsFun = dgRozliczenia.Cols[ds.Rozliczenia.RozliczWystDekOdsFunColumn.ColumnName];
            Column kolumnaRozlOdpNalFun = dgRozliczenia.Cols[ds.Rozliczenia.RozliczWystDekOdpNalFunColumn.ColumnName];
            Column kolumnaRozlZleDlugiFun = dgRozliczenia.Cols[ds.Rozliczenia.RozliczWystDekZleDlugiFunColumn.ColumnName];

            // Definiowanie stylów w poszczególnych komórkach.
            dgRozliczenia.Rows[dgRozliczenia.Rows.Fixed - 3].AllowMerging = true;
            // All three fixed rows allow merging. Under the grid's FixedOnly merge mode, adjacent
            // header cells with identical text, such as the repeated group captions below, are
            // shown as one cell.
            dgRozliczenia.Rows[dgRozliczenia.Rows.Fixed - 2].AllowMerging = true;
            dgRozliczenia.Rows[dgRozliczenia.Rows.Fixed - 1].AllowMerging = true;

            dgRozliczenia[dgRozliczenia.Rows.Fixed - 3, 0] = " ";
            dgRozliczenia[dgRozliczenia.Rows.Fixed - 2, 0] = " ";
            dgRozliczenia[dgRozliczenia.Rows.Fixed - 1, 0] = " ";

            // Every WN cell takes the green style and every MA cell the violet-red one; only the
            // saldo columns use the right-aligned variants.
            kolumnaNrParyWN.Style = styleWN;
            kolumnaKontoRodzWN.Style = styleWN;
            kolumnaNrDowoduWN.Style = styleWN;
            kolumnaWalutaWN.Style = styleWN;
            kolumnaSaldoWN.Style = styleKwotaWN;
            kolumnaWDolWN.Style = styleWN;
            kolumnaWGoreWN.Style = styleWN;

            kolumnaNrParyMA.Style = styleMA;
            kolumnaKontoRodzMA.Style = styleMA;
            kolumnaNrDowoduMA.Style = styleMA;
            kolumnaWalutaMA.Style = styleMA;
            kolumnaSaldoMA.Style = styleKwotaMA;
            kolumnaWDolMA.Style = styleMA;
            kolumnaWGoreMA.Style = styleMA;

            kolumnaKwotaFun.Style = styleKwotaFun;
            // The side picker column uses the style that carries the WN/MA combo list.
            kolumnaStronaFun.Style = styleFun;

            // Nagłówki kolumn
            int wierszGrupy = dgRozliczenia.Rows.Fixed - 3;
            // Captions go into the first and the last fixed row; apart from column 0, the middle
            // fixed row gets nothing here.
            int wierszNazwy = dgRozliczenia.Rows.Fixed - 1;

            // Each column gets a group caption in the top row and its own caption in the bottom
            // row. NewLine splits the longer captions into two lines.
            dgRozliczenia[wierszGrupy, kolumnaNrParyWN.Index] = "Strona WN";
            dgRozliczenia[wierszNazwy, kolumnaNrParyWN.Index] = "Nr pary";
            dgRozliczenia[wierszGrupy, kolumnaKontoRodzWN.Index] = "Strona WN";
            dgRozliczenia[wierszNazwy, kolumnaKontoRodzWN.Index] = "Konto" + Environment.NewLine + "Rodz";
            dgRozliczenia[wierszGrupy, kolumnaNrDowoduWN.Index] = "Strona WN";
            dgRozliczenia[wierszNazwy, kolumnaNrDowoduWN.Index] = "Nr dowodu" + Environment.NewLine + "Poz/Dek/Rozr";
            dgRozliczenia[wierszGrupy, kolumnaWalutaWN.Index] = "Strona WN";
            dgRozliczenia[wierszNazwy, kolumnaWalutaWN.Index] = "Wal";
            dgRozliczenia[wierszGrupy, kolumnaSaldoWN.Index] = "Strona WN";
            dgRozliczenia[wierszNazwy, kolumnaSaldoWN.Index] = "Saldo";
            dgRozliczenia[wierszGrupy, kolumnaWDolWN.Index] = "Strona WN";
            // The arrow columns copy the Nr pary caption. Where they sit next to the pair number
            // column, the merge-enabled header row can then join them under one caption.
            dgRozliczenia[wierszNazwy, kolumnaWDolWN.Index] = dgRozliczenia[wierszNazwy, kolumnaNrParyWN.Index];
            dgRozliczenia[wierszGrupy, kolumnaWGoreWN.Index] = "Strona WN";
            dgRozliczenia[wierszNazwy, kolumnaWGoreWN.Index] = dgRozliczenia[wierszNazwy, kolumnaNrParyWN.Index];

            dgRozliczenia[wierszGrupy, kolumnaNrParyMA.Index] = "Strona MA";
            dgRozliczenia[wierszNazwy, kolumnaNrParyMA.Index] = "Nr pary";
            dgRozliczenia[wierszGrupy, kolumnaKontoRodzMA.Index] = "Strona MA";
            dgRozliczenia[wierszNazwy, kolumnaKontoRodzMA.Index] = "Konto" + Environment.NewLine + "Rodz";
            dgRozliczenia[wierszGrupy, kolumnaNrDowoduMA.Index] = "Strona MA";
            dgRozliczenia[wierszNazwy, kolumnaNrDowoduMA.Index] = "Nr dowodu" + Environment.NewLine + "Poz/Dek/Rozr";
            dgRozliczenia[wierszGrupy, kolumnaWalutaMA.Index] = "Strona MA";
            dgRozliczenia[wierszNazwy, kolumnaWalutaMA.Index] = "Wal";
            dgRozliczenia[wierszGrupy, kolumnaSaldoMA.Index] = "Strona MA";
            dgRozliczenia[wierszNazwy, kolumnaSaldoMA.Index] = "Saldo";
            dgRozliczenia[wierszGrupy, kolumnaWDolMA.Index] = "Strona MA";
            dgRozliczenia[wierszNazwy, kolumnaWDolMA.Index] = dgRozliczenia[wierszNazwy, kolumnaNrParyMA.Index];
            dgRozliczenia[wierszGrupy, kolumnaWGoreMA.Index] = "Strona MA";
            dgRozliczenia[wierszNazwy, kolumnaWGoreMA.Index] = dgRozliczenia[wierszNazwy, kolumnaNrParyMA.Index];

            // The Fun columns fall into two groups: options for issuing linked entries, and
            // settlement of entries already issued.
            dgRozliczenia[wierszGrupy, kolumnaRozliczFun.Index] = "Wystaw dekrety powiązane";
            dgRozliczenia[wierszNazwy, kolumnaRozliczFun.Index] = "Rozlicz";
            dgRozliczenia[wierszGrupy, kolumnaKwotaFun.Index] = "Wystaw dekrety powiązane";
            dgRozliczenia[wierszNazwy, kolumnaKwotaFun.Index] = "Kwota";
            dgRozliczenia[wierszGrupy, kolumnaWalutaFun.Index] = "Wystaw dekrety powiązane";
            dgRozliczenia[wierszNazwy, kolumnaWalutaFun.Index] = "Wal";
            dgRozliczenia[wierszGrupy, kolumnaStronaFun.Index] = "Wystaw dekrety powiązane";
            dgRozliczenia[wierszNazwy, kolumnaStronaFun.Index] = "Strona";
            dgRozliczenia[wierszGrupy, kolumnaPKFun.Index] = "Wystaw dekrety powiązane";
            dgRozliczenia[wierszNazwy, kolumnaPKFun.Index] = "PK";
            dgRozliczenia[wierszGrupy, kolumnaRKFun.Index] = "Wystaw dekrety powiązane";
            dgRozliczenia[wierszNazwy, kolumnaRKFun.Index] = "RK";
            dgRozliczenia[wierszGrupy, kolumnaOdsFun.Index] = "Wystaw dekrety powiązane";
            dgRozliczenia[wierszNazwy, kolumnaOdsFun.Index] = "Ods";
            dgRozliczenia[wierszGrupy, kolumnaKompFun.Index] = "Wystaw dekrety powiązane";
            dgRozliczenia[wierszNazwy, kolumnaKompFun.Index] = "Komp";
            dgRozliczenia[wierszGrupy, kolumnaInneFun.Index] = "Wystaw dekrety powiązane";
            dgRozliczenia[wierszNazwy, kolumnaInneFun.Index] = "Inne";
            dgRozliczenia[wierszGrupy, kolumnaRozlOdsFun.Index] = "Rozlicz wyst. dekret";
            dgRozliczenia[wierszNazwy, kolumnaRozlOdsFun.Index] = "Ods";
            dgRozliczenia[wierszGrupy, kolumnaRozlOdpNalFun.Index] = "Rozlicz wyst. dekret";
            dgRozliczenia[wierszNazwy, kolumnaRozlOdpNalFun.Index] = "Odp" + Environment.NewLine + "nal";
            dgRozliczenia[wierszGrupy, kolumnaRozlZleDlugiFun.Index] = "Rozlicz wyst. dekret";
            dgRozliczenia[wierszNazwy, kolumnaRozlZleDlugiFun.Index] = "Złe" + Environment.NewLine + "długi";
        }

        #region Definicja właściwości

        /// <summary>
        /// Hidden from designer serialization and from the property grid, so the set is supplied
        /// only from code. Setting it rebinds the binding source. Every method here reads ds
        /// directly, so all later operations work on the new set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public DSUzgadnianieRozrachunkow DataSet
        {
            get { return ds; }
            set
            {
                ds = value;
                bdsParyRozlicz.DataSource = ds;
            }
        }

        #endregion

        #region Definicje zdarzeń

        /// <summary>
        /// Raised with the row once its Fun columns are recomputed, and with null after UsunRDekret
        /// removes a row. The row passed can be a new row not yet added to the table, or the
        /// detached helper row used during side moves.
        /// </summary>
        public event EventHandler<RozliczeniaRowEventArgs> ZmianaRozliczenia;

        #endregion

        #region Definicje publicznych metod

        /// <summary>
        /// Places one record on the side given by the sign of its remaining amount. It reuses a
        /// trailing row whose side is free, or otherwise appends a new row. A record whose
        /// remaining amounts are both null or zero is ignored.
        /// </summary>
        public void DodajRDekret(DSUzgadnianieRozrachunkow.FKRdekretyRow rDekret)
        {
            // A record counts as foreign here when RKursowa is non-blank and is not the single
            // null character. The flag decides which of the two balances is stored as the saldo.
            bool walutaObca =
                (!String.IsNullOrWhiteSpace(rDekret.RKursowa) && rDekret.RKursowa != Char.MinValue.ToString());

            Pomocnicze.StronaEnum? strona = null;

            // The WN remaining amount is checked first: positive goes to WN, negative to MA. Only
            // when it is null or zero does the MA remaining amount decide, with the mapping
            // reversed; for example CustPozostaloMA = -20 puts the record on WN.
            if (!rDekret.IsCustPozostaloWNNull() && rDekret.CustPozostaloWN != 0)
            {
                if (rDekret.CustPozostaloWN > 0)
                {
                    strona = Pomocnicze.StronaEnum.WN;
                }
                else
                {
                    strona = Pomocnicze.StronaEnum.MA;
                }
            }
            else if (!rDekret.IsCustPozostaloMANull() && rDekret.CustPozostaloMA != 0)
            {
                if (rDekret.CustPozostaloMA > 0)
                {
                    strona = Pomocnicze.StronaEnum.MA;
                }
                else
                {
                    strona = Pomocnicze.StronaEnum.WN;
                }
            }
            if (strona != null)
            {
                // Najpierw szukamy od końca w już dodanych wierszach
                // pierwszego wiersza z wolną stroną WN
                DSUzgadnianieRozrachunkow.RozliczeniaRow row = null;
                // True only when a new row had to be created. That decides later whether the row
                // is added to the table and given a grid row height.
                bool column_UstalWartosciKolumnFunkcyjnych = false;
                int NrParyWN = 0;
                if (strona == Pomocnicze.StronaEnum.WN)
                {
                    if (ds.Rozliczenia.Count > 0)
                    {
                        // Walks back only through the trailing run of rows whose WN side is empty
                        // and stops on the topmost of them. With four rows where only rows 2 and 3
                        // lack a WN record, row 2 is chosen and NrParyWN becomes 3. If the last
                        // row already has a WN record, nothing is reused.
                        for (Int32 i = ds.Rozliczenia.Count - 1; i >= 0; i--)
                        {
                            if (!ds.Rozliczenia[i].IsOkresOWNNull())
                            {
                                // Stop - to przerwa - wiersze z parami nie mogą być naprzemienne.
                                break;
                            }
                            else
                            {
                                row = ds.Rozliczenia[i];
                                NrParyWN = i + 1;
                            }
                        }
                    }
                    if (row == null)
                    {
                        row = ds.Rozliczenia.NewRozliczeniaRow();
                        // A new row is appended at index Count, so its pair number is Count + 1.
                        // This matches the index-plus-one numbering of WyliczNrParyWWierszach.
                        NrParyWN = ds.Rozliczenia.Rows.Count + 1;
                        column_UstalWartosciKolumnFunkcyjnych = true;
                    }

                    row.NrParyWN = NrParyWN;
                    row.OkresOWN = rDekret.OkresO;
                    row.RokWN = rDekret.Rok;
                    row.MiesWN = rDekret.Mies;
                    row.DowodNrWN = rDekret.DowodNr;
                    row.NrPozycjiKsWN = rDekret.NrPozycjiKs;
                    row.NrDekretuWN = rDekret.NrDekretu;
                    row.ZStronyWN = rDekret.ZStrony;
                    row.NrPozycjiRozrWN = rDekret.NrPozycjiRozr;
                    // Account and kind are stored as two lines. The kind falls back to
                    // FKRozrachTranRozrachTran when CustRodzajRozrach is null.
                    row.CustKontoRodzWN = rDekret.OstatnieKonto + System.Environment.NewLine +
                        (rDekret.IsCustRodzajRozrachNull() ? rDekret.FKRozrachTranRozrachTran
                                                            : rDekret.CustRodzajRozrach);
                    row.CustNrDowNrPozNrDekNrRozWN = rDekret.CustNrDowNrPozNrDekNrRoz;

                    row.SyWalRozlWN = rDekret.SyWalRozl;
                    // The comparison ignores case. A PLN record shows one line; any other currency
                    // shows the currency above PLN, which the owner-draw handler paints as a
                    // two-line cell.
                    if (String.Equals(rDekret.SyWalRozl,
                        "PLN",
                        StringComparison.CurrentCultureIgnoreCase))
                    {
                        row.CustWalutaWN = row.SyWalRozlWN;
                    }
                    else
                    {
                        row.CustWalutaWN = row.SyWalRozlWN + System.Environment.NewLine + "PLN";
                    }

                    // Obliczenie sald
                    
                    decimal custPozostaloWN = 0;
                    // Null remaining amounts count as zero in the balances below.
                    decimal custPozostaloMA = 0;
                    decimal custPozostaloWalWN = 0;
                    decimal custPozostaloWalMA = 0; ;
                    if (!rDekret.IsCustPozostaloWNNull())
                    {
                        custPozostaloWN = rDekret.CustPozostaloWN;
                    }
                    if (!rDekret.IsCustPozostaloMANull())
                    {
                        custPozostaloMA = rDekret.CustPozostaloMA;
                    }
                    if (!rDekret.IsCustPozostaloWalWNNull())
                    {
                        custPozostaloWalWN = rDekret.CustPozostaloWalWN;
                    }
                    if (!rDekret.IsCustPozostaloWalMANull())
                    {
                        custPozostaloWalMA = rDekret.CustPozostaloWalMA;
                    }
                    // The WN balance is WN minus MA, once in PLN and once in the settlement
                    // currency. For example, PozostaloWN 1000, PozostaloMA 200, WalWN 240 and
                    // WalMA 48 give 800 and 192. A foreign record stores 800 as SaldoWN; any other
                    // record stores 192.
                    decimal saldoWalPln = custPozostaloWN - custPozostaloMA;
                    decimal saldoRozlWal = custPozostaloWalWN - custPozostaloWalMA;
                    if (walutaObca)
                    {
                        row.SaldoWN = saldoWalPln;
                    }
                    else
                    {
                        row.SaldoWN = saldoRozlWal;
                    }

                    // A PLN record displays SaldoWN again. Any other currency displays the
                    // settlement-currency balance above the PLN balance, whichever of the two was
                    // stored in SaldoWN.
                    if (String.Equals(rDekret.SyWalRozl,
                        "PLN",
                        StringComparison.CurrentCultureIgnoreCase))
                    {
                        row.CustSaldoWalPlnWN = row.SaldoWN.ToString("N2");
                    }
                    else
                    {
                        row.CustSaldoWalPlnWN = saldoRozlWal.ToString("N2") + System.Environment.NewLine +
                            saldoWalPln.ToString("N2");
                    }
                }
                else
                {
                    // Najpierw szukamy od końca w już dodanych wierszach
                    // pierwszego wiersza z wolną stroną MA
                    if (ds.Rozliczenia.Count > 0)
                    {
                        // Same backward scan as on the WN branch, but over the MA side. The pair
                        // number still lands in the local NrParyWN, which this branch writes to
                        // NrParyMA.
                        for (Int32 i = ds.Rozliczenia.Count - 1; i >= 0; i--)
                        {
                            if (!ds.Rozliczenia[i].IsOkresOMANull())
                            {
                                // Stop - to przerwa - wiersze z parami nie mogą być naprzemienne.
                                break;
                            }
                            else
                            {
                                row = ds.Rozliczenia[i];
                                NrParyWN = i + 1;
                            }
                        }
                    }
                    if (row == null)
                    {
                        row = ds.Rozliczenia.NewRozliczeniaRow();
                        NrParyWN = ds.Rozliczenia.Rows.Count + 1;
                        column_UstalWartosciKolumnFunkcyjnych = true;
                    }

                    row.NrParyMA = NrParyWN;
                    row.OkresOMA = rDekret.OkresO;
                    row.RokMA = rDekret.Rok;
                    row.MiesMA = rDekret.Mies;
                    row.DowodNrMA = rDekret.DowodNr;
                    row.NrPozycjiKsMA = rDekret.NrPozycjiKs;
                    row.NrDekretuMA = rDekret.NrDekretu;
                    row.ZStronyMA = rDekret.ZStrony;
                    row.NrPozycjiRozrMA = rDekret.NrPozycjiRozr;
                    row.CustKontoRodzMA = rDekret.OstatnieKonto + System.Environment.NewLine +
                        (rDekret.IsCustRodzajRozrachNull() ? rDekret.FKRozrachTranRozrachTran
                                                            : rDekret.CustRodzajRozrach);
                    row.CustNrDowNrPozNrDekNrRozMA = rDekret.CustNrDowNrPozNrDekNrRoz;

                    row.SyWalRozlMA = rDekret.SyWalRozl;
                    if (String.Equals(rDekret.SyWalRozl,
                        "PLN",
                        StringComparison.CurrentCultureIgnoreCase))
                    {
                        row.CustWalutaMA = row.SyWalRozlMA;
                    }
                    else
                    {
                        row.CustWalutaMA = row.SyWalRozlMA + System.Environment.NewLine + "PLN";
                    }

                    // Obliczenie sald
                    
                    decimal custPozostaloWN = 0;
                    decimal custPozostaloMA = 0;
                    decimal custPozostaloWalWN = 0;
                    decimal custPozostaloWalMA = 0; ;
                    if (!rDekret.IsCustPozostaloWNNull())
                    {
                        custPozostaloWN = rDekret.CustPozostaloWN;
                    }
                    if (!rDekret.IsCustPozostaloMANull())
                    {
                        custPozostaloMA = rDekret.CustPozostaloMA;
                    }
                    if (!rDekret.IsCustPozostaloWalWNNull())
                    {
                        custPozostaloWalWN = rDekret.CustPozostaloWalWN;
                    }
                    if (!rDekret.IsCustPozostaloWalMANull())
                    {
                        custPozostaloWalMA = rDekret.CustPozostaloWalMA;
                    }
                    // The MA balance is MA minus WN. A record placed on MA by a positive MA
                    // remaining amount therefore gets a positive balance; for example PozostaloMA
                    // 500 and PozostaloWN 100 give 400.
                    decimal saldoWalPln = custPozostaloMA - custPozostaloWN;
                    decimal saldoRozlWal = custPozostaloWalMA - custPozostaloWalWN;
                    if (walutaObca)
                    {
                        row.SaldoMA = saldoWalPln;
                    }
                    else
                    {
                        row.SaldoMA = saldoRozlWal;
                    }

                    if (String.Equals(rDekret.SyWalRozl,
                        "PLN",
                        StringComparison.CurrentCultureIgnoreCase))
                    {
                        row.CustSaldoWalPlnMA = row.SaldoMA.ToString("N2");
                    }
                    else
                    {
                        row.CustSaldoWalPlnMA = saldoRozlWal.ToString("N2") + System.Environment.NewLine +
                            saldoWalPln.ToString("N2");
                    }
                }
                // The Fun columns are recomputed with defaults overwritten before the row is
                // added, so a new row enters the table with its Fun values set. The change event
                // fires for it while it is still detached.
                UstalWartosciKolumnFunkcyjnych(row, true);
                if (column_UstalWartosciKolumnFunkcyjnych)
                {
                    ds.Rozliczenia.AddRozliczeniaRow(row);

                    // If this is the only data row, its height is fitted to its content. Every row
                    // appended later copies the height of the first data row.
                    if (dgRozliczenia.Rows.Count == dgRozliczenia.Rows.Fixed + 1)
                    {
                        dgRozliczenia._DopasujWysokoscWiersza(dgRozliczenia.Rows.Fixed);
                    }
                    else
                    {
                        dgRozliczenia.Rows[dgRozliczenia.Rows.Count - 1].Height = dgRozliczenia.Rows[dgRozliczenia.Rows.Fixed].Height;
                    }
                }
            }
        }
        /// <summary>
        /// A row matches a side only when all eight key fields on that side are non-null and equal
        /// to the record's. A row that matches on both sides is handled as a WN match.
        /// </summary>
        public void UsunRDekret(DSUzgadnianieRozrachunkow.FKRdekretyRow rDekret)
        {
            // Pobiera wszystkie wiersze, w których kolumny WN lub MA odpowiadają rDekret.
            // W wierszach z obiema stronami czyszczona jest strona dekretu,
            // a pozostałe wiersze są kasowane.

            var kolekcja1 =
                ds.Rozliczenia.Select(r => new
                {
                    r,
                    pasujeStronaWN = (!r.IsOkresOWNNull() &&
                                      r.OkresOWN == rDekret.OkresO &&
                                      !r.IsRokWNNull() &&
                                      r.RokWN == rDekret.Rok &&
                                      !r.IsMiesWNNull() &&
                                      r.MiesWN == rDekret.Mies &&
                                      !r.IsDowodNrWNNull() &&
                                      r.DowodNrWN == rDekret.DowodNr &&
                                      !r.IsNrPozycjiKsWNNull() &&
                                      r.NrPozycjiKsWN == rDekret.NrPozycjiKs &&
                                      !r.IsNrDekretuWNNull() &&
                                      r.NrDekretuWN == rDekret.NrDekretu &&
                                      !r.IsZStronyWNNull() &&
                                      r.ZStronyWN == rDekret.ZStrony &&
                                      !r.IsNrPozycjiRozrWNNull() &&
                                      r.NrPozycjiRozrWN == rDekret.NrPozycjiRozr),
                    pasujeStronaMA = (!r.IsOkresOMANull() &&
                                      r.OkresOMA == rDekret.OkresO &&
                                      !r.IsRokMANull() &&
                                      r.RokMA == rDekret.Rok &&
                                      !r.IsMiesMANull() &&
                                      r.MiesMA == rDekret.Mies &&
                                      !r.IsDowodNrMANull() &&
                                      r.DowodNrMA == rDekret.DowodNr &&
                                      !r.IsNrPozycjiKsMANull() &&
                                      r.NrPozycjiKsMA == rDekret.NrPozycjiKs &&
                                      !r.IsNrDekretuMANull() &&
                                      r.NrDekretuMA == rDekret.NrDekretu &&
                                      !r.IsZStronyMANull() &&
                                      r.ZStronyMA == rDekret.ZStrony &&
                                      !r.IsNrPozycjiRozrMANull() &&
                                      r.NrPozycjiRozrMA == rDekret.NrPozycjiRozr)
                }).Where(a => a.pasujeStronaWN || a.pasujeStronaMA);
            // ToArray takes a snapshot of the matches before any row is removed or cleared. The
            // query is lazy and enumerates ds.Rozliczenia itself, so without the snapshot it would
            // run while the table changes.
            foreach (var item in kolekcja1.Select(a => new
            {
                a,
                strona = (a.pasujeStronaWN ? "WN" : "MA")
            }).Select(a => new
            {
                strona = a.strona,
                r = a.a.r
            }).ToArray())
            {
                DSUzgadnianieRozrachunkow.RozliczeniaRow row = item.r;
                // The row stays only when both sides are filled. Clearing the matching side also
                // recomputes the row's Fun columns and raises the change event with that row.
                if (!row.IsOkresOWNNull() && !row.IsOkresOMANull())
                {
                    // Czyścimy informacje o dekrecie WN lub MA w wierszu
                    WyczyscRozliczenieZeStrony(row, item.strona);
                }
                else
                {
                    // Wiersz zawiera tylko ten dekret, więc go usuwamy
                    ds.Rozliczenia.RemoveRozliczeniaRow(row);
                    // The event carries null because the removed row no longer belongs to the
                    // table.
                    OnZmianaRozliczenia(null);
                }
            }

            // Commits every pending change in the table, not only these removals: additions and
            // edits made before this call are committed too.
            ds.Rozliczenia.AcceptChanges();
            
            // Przenumerowanie nr par
            WyliczNrParyWWierszach();
        }

        #endregion

        #region Definicje chronionych metod

        /// <summary>
        /// Raises ZmianaRozliczenia only when a handler is attached; row may be null.
        /// </summary>
        protected void OnZmianaRozliczenia(DSUzgadnianieRozrachunkow.RozliczeniaRow row)
        {
            if (ZmianaRozliczenia != null)
            {
                ZmianaRozliczenia(this, new RozliczeniaRowEventArgs(row));
            }
        }

        #endregion

        #region Definicje prywatnych pól
        /// <summary>
        /// Columns cached in the constructor. The drawing, editing, mouse and key handlers compare
        /// cell column indexes against them.
        /// </summary>
        private Column kolumnaWalutaWN;
        private Column kolumnaSaldoWN;
        private Column kolumnaWalutaMA;
        private Column kolumnaSaldoMA;
        private Column kolumnaKwotaFun;
        private Column kolumnaWalutaFun;
        private Column kolumnaWDolWN;
        private Column kolumnaWGoreWN;
        private Column kolumnaWDolMA;
        private Column kolumnaWGoreMA;
        #endregion
        #region Definicje prywatnych metod

        /// <summary>
        /// Sets each filled side's pair number to its row index plus one and leaves numbers on
        /// empty sides as they are. DodajRDekret assigns numbers only at insertion, so this runs
        /// again after removals and moves.
        /// </summary>
        private void WyliczNrParyWWierszach()
        {
            for (Int32 i = 0; i < ds.Rozliczenia.Count; i++)
            {
                DSUzgadnianieRozrachunkow.RozliczeniaRow row = ds.Rozliczenia[i];
                if (!row.IsOkresOWNNull())
                {
                    row.NrParyWN = i + 1;
                }
                if (!row.IsOkresOMANull())
                {
                    row.NrParyMA = i + 1;
                }
            }
        }

        /// <summary>
        /// These two return the record that the Fun calculations treat as the row's WN or MA
        /// source, taken from CntrlRozrachunki.
        /// </summary>
        private DSUzgadnianieRozrachunkow.FKRdekretyRow DajRDekretWN(DSUzgadnianieRozrachunkow.RozliczeniaRow row)
        {
            return CntrlRozrachunki.DajRDekretWN(row);
        }
        private DSUzgadnianieRozrachunkow.FKRdekretyRow DajRDekretMA(DSUzgadnianieRozrachunkow.RozliczeniaRow row)
        {
            return CntrlRozrachunki.DajRDekretMA(row);
        }
        /// <summary>
        /// Fills the Fun columns of a row. A null marks an option as not applicable and keeps its
        /// cell uneditable; a value means it applies. With nadpiszWartosciamiDomyslnymi true, every
        /// applicable column is reset to its default. With false, only null columns get defaults,
        /// so user choices survive. A row missing either side has all its Fun columns nulled. Both
        /// paths then rebuild the displayed amount and raise the change event.
        /// </summary>
        private void UstalWartosciKolumnFunkcyjnych(DSUzgadnianieRozrachunkow.RozliczeniaRow row,
            bool nadpiszWartosciamiDomyslnymi)
        {
            if (!row.IsOkresOWNNull() && !row.IsOkresOMANull())
            {
                DSUzgadnianieRozrachunkow.FKRdekretyRow rDekretWN = DajRDekretWN(row);
                DSUzgadnianieRozrachunkow.FKRdekretyRow rDekretMA = DajRDekretMA(row);
                // Same foreign test as in DodajRDekret, applied to each side.
                bool walutaWNObca =
                    (!String.IsNullOrWhiteSpace(rDekretWN.RKursowa) && rDekretWN.RKursowa != Char.MinValue.ToString());
                bool walutaMAObca =
                    (!String.IsNullOrWhiteSpace(rDekretMA.RKursowa) && rDekretMA.RKursowa != Char.MinValue.ToString());


                // WALUTY OCENIANE
                if (walutaWNObca || walutaMAObca)
                {
                    // If either side is foreign, the target currency is PLN.
                    row.WalutaFun = "PLN";
                    row.CustWalutaFun = "PLN";
                }
                else
                {
                    // Otherwise, equal settlement currencies decide directly. Differing ones
                    // depend on the side picked in DekPowStronaFun, read as it stands on entry,
                    // before the side block further down may reset it to empty.
                    if (rDekretWN.SyWalRozl == rDekretMA.SyWalRozl)
                    {
                        row.WalutaFun = rDekretWN.SyWalRozl;
                    }
                    else if (!row.IsDekPowStronaFunNull() && row.DekPowStronaFun == "WN")
                    {
                        row.WalutaFun = rDekretWN.SyWalRozl;
                    }
                    else if (!row.IsDekPowStronaFunNull() && row.DekPowStronaFun == "MA")
                    {
                        row.WalutaFun = rDekretMA.SyWalRozl;
                    }
                    else
                    {
                        row.SetWalutaFunNull();
                    }
                    if (row.IsWalutaFunNull())
                    {
                        // With no side chosen the currency shows Str?. Because WalutaFun stays
                        // null, the amount block below then nulls KwotaFun.
                        row.CustWalutaFun = "Str?"; ;
                    }
                    else
                    {
                        // A non-PLN currency gets a second PLN line, which the owner-draw handler
                        // paints as two lines.
                        if (row.WalutaFun != "PLN")
                        {
                            row.CustWalutaFun = row.WalutaFun + System.Environment.NewLine + "PLN";
                        }
                        else
                        {
                            row.CustWalutaFun = row.WalutaFun;
                        }
                    }
                }

                // KOMPENSATA
                if ((rDekretWN.FKRozrachTranRozrachTran == "N" && rDekretMA.FKRozrachTranRozrachTran == "Z") ||
                    (rDekretWN.FKRozrachTranRozrachTran == "Z" && rDekretMA.FKRozrachTranRozrachTran == "N"))
                {
                    // Applies only when one record has transaction type N and the other Z, in
                    // either order; the option then defaults to false. Any other combination nulls
                    // it. The blocks below apply only while DekPowKompFun is null.
                    if (row.IsDekPowKompFunNull() ||
                        nadpiszWartosciamiDomyslnymi)
                    {
                        row.DekPowKompFun = false;
                    }
                }
                else
                {
                    row.SetDekPowKompFunNull();
                }

                // DOKUMENTY POWIĄZANE - strona

                if (row.IsDekPowKompFunNull() &&
                    (rDekretWN.SyWalRozl != rDekretMA.SyWalRozl ||
                     rDekretWN.OstatnieKonto != rDekretMA.OstatnieKonto
                     ))
                {
                    // The side choice applies only without that option, and only when the two
                    // records differ in currency or in account. Its default is the empty string,
                    // standing for no side chosen yet.
                    if (row.IsDekPowStronaFunNull() || nadpiszWartosciamiDomyslnymi)
                    {
                        row.DekPowStronaFun = "";
                    }
                }
                else
                {
                    row.SetDekPowStronaFunNull();
                }

                // DOKUMENTY POWIĄZANE - PK

                if (row.IsDekPowKompFunNull() &&
                    !row.IsDekPowStronaFunNull())
                {
                    // PK applies whenever the side choice applies, and defaults to false.
                    if (row.IsDekPowPKFunNull() || nadpiszWartosciamiDomyslnymi)
                    {
                        row.DekPowPKFun = false;
                    }
                }
                else
                {
                    row.SetDekPowPKFunNull();
                }

                // ROZLICZ

                if (row.IsDekPowKompFunNull() &&
                    (rDekretWN.OstatnieKonto == rDekretMA.OstatnieKonto &&
                     (walutaWNObca || walutaMAObca || rDekretWN.SyWalRozl == rDekretMA.SyWalRozl)))
                {
                    // Rozlicz applies without that option when both records share an account and
                    // either one is foreign or both use the same currency. Its default is true.
                    if (row.IsRozliczFunNull() || nadpiszWartosciamiDomyslnymi)
                    {
                        row.RozliczFun = true;
                    }
                }
                else
                {
                    row.SetRozliczFunNull();
                }

                // KWOTA

                if (!row.IsWalutaFunNull())
                {
                    // The default amount: with Rozlicz true and only one side foreign, that side's
                    // saldo; otherwise the smaller saldo, so SaldoWN 300 and SaldoMA 120 give 120.
                    // Rozlicz false or null gives 0. A null WalutaFun nulls the amount instead.
                    if (row.IsKwotaFunNull() || nadpiszWartosciamiDomyslnymi)
                    {
                        if (!row.IsRozliczFunNull())
                        {
                            if (row.RozliczFun)
                            {
                                if (walutaWNObca && !walutaMAObca)
                                {
                                    row.KwotaFun = row.SaldoWN;
                                }
                                else if (walutaMAObca && !walutaWNObca)
                                {
                                    row.KwotaFun = row.SaldoMA;
                                }
                                else
                                {
                                    row.KwotaFun = Math.Min(row.SaldoWN, row.SaldoMA);
                                }
                            }
                            else
                            {
                                row.KwotaFun = 0;
                            }
                        }
                        else
                        {
                            row.KwotaFun = 0;
                        }
                    }
                }
                else
                {
                    row.SetKwotaFunNull();
                }

                // RALIZACJA KURSOWEJ

                if (!row.IsDekPowKompFunNull())
                {
                    // RK is nulled only when DekPowKompFun applies. Otherwise its value is left as
                    // it was, whatever the override flag says.
                    row.SetDekPowRKFunNull();
                }

                // DOKUMENTY POWIĄZANE - ODS

                if (row.IsDekPowKompFunNull() &&
                    !row.IsRozliczFunNull())
                {
                    // Ods and Inne share one condition: no DekPowKompFun and a non-null Rozlicz.
                    // Both default to false.
                    if (row.IsDekPowOdsFunNull() || nadpiszWartosciamiDomyslnymi)
                    {
                        row.DekPowOdsFun = false;
                    }
                }
                else
                {
                    row.SetDekPowOdsFunNull();
                }

                // DOKUMENTY POWIĄZANE - INNE

                if (row.IsDekPowKompFunNull() &&
                    !row.IsRozliczFunNull())
                {
                    if (row.IsDekPowInneFunNull() || nadpiszWartosciamiDomyslnymi)
                    {
                        row.DekPowInneFun = false;
                    }
                }
                else
                {
                    row.SetDekPowInneFunNull();
                }

                // ROZLICZ WYSTAWIONE DEKRETY

                row.SetRozliczWystDekOdsFunNull();
                row.SetRozliczWystDekOdpNalFunNull();
                row.SetRozliczWystDekZleDlugiFunNull();
            }
            else
            {
                // A row missing either side gets every Fun column set to null, including the
                // displayed amount and currency.
                row.SetRozliczFunNull();
                row.SetKwotaFunNull();
                row.SetCustKwotaPlnFunNull();
                row.SetCustKwotaFunNull();
                row.SetWalutaFunNull();
                row.SetCustWalutaFunNull();
                row.SetDekPowStronaFunNull();
                row.SetDekPowPKFunNull();
                row.SetDekPowRKFunNull();
                row.SetDekPowOdsFunNull();
                row.SetDekPowKompFunNull();
                row.SetDekPowInneFunNull();
                row.SetRozliczWystDekOdsFunNull();
                row.SetRozliczWystDekOdpNalFunNull();
                row.SetRozliczWystDekZleDlugiFunNull();
            }

            // Runs on both branches, so the displayed amount follows the values just set before
            // listeners are notified.
            WyliczKwoteDoPrezentacji(row);

            // ZDARZENIE
            OnZmianaRozliczenia(row);
        }
        /// <summary>
        /// Builds CustKwotaFun from KwotaFun, and CustKwotaPlnFun as well when a PLN conversion is
        /// shown. That happens only with a non-PLN WalutaFun and a rate source record that can be
        /// picked; every other case shows the amount alone. A row missing a side or an amount gets
        /// both values nulled.
        /// </summary>
        private void WyliczKwoteDoPrezentacji(DSUzgadnianieRozrachunkow.RozliczeniaRow row)
        {
            if (!row.IsOkresOWNNull() &&
                !row.IsOkresOMANull() &&
                !row.IsKwotaFunNull())
            {
                DSUzgadnianieRozrachunkow.FKRdekretyRow rDekretWN = DajRDekretWN(row);
                DSUzgadnianieRozrachunkow.FKRdekretyRow rDekretMA = DajRDekretMA(row);

                if (!row.IsWalutaFunNull() &&
                    row.WalutaFun != "PLN")
                {
                    // A rate source can be picked when a side is chosen, when either record has
                    // transaction type R, or when both records share a transaction type.
                    if ((!row.IsDekPowStronaFunNull() && (row.DekPowStronaFun == "WN" || row.DekPowStronaFun == "MA"))
                        || (rDekretWN.FKRozrachTranRozrachTran == "R" || rDekretMA.FKRozrachTranRozrachTran == "R" ||
                            rDekretWN.FKRozrachTranRozrachTran == rDekretMA.FKRozrachTranRozrachTran))
                    {
                        // Gdy ustalona strona z której brać kurs lub transakcje rozliczenia obu dekretów są identyczne
                        // czyli pozwala to na ustalenie kursu kwoty funkcyjnej

                        DSUzgadnianieRozrachunkow.FKRdekretyRow r = null;
                        // A non-null side takes precedence. If it is the empty string, r stays
                        // null here, even when the R or same-type rules would otherwise apply.
                        if (!row.IsDekPowStronaFunNull())
                        {
                            if (row.DekPowStronaFun == "WN")
                            {
                                r = rDekretWN;
                            }
                            else if (row.DekPowStronaFun == "MA")
                            {
                                r = rDekretMA;
                            }
                        }
                        // albo brak definicji strony z której brać kurs, wtedy szczegółowo j.w.
                        else if (rDekretWN.FKRozrachTranRozrachTran == "R" || rDekretMA.FKRozrachTranRozrachTran == "R")
                        {
                            // Among R records the one whose document was drawn up earlier wins;
                            // with a single R record, that one. Ties keep WN.
                            if (rDekretWN.FKRozrachTranRozrachTran == "R")
                            {
                                r = rDekretWN;
                            }
                            if (rDekretMA.FKRozrachTranRozrachTran == "R" && (r == null ||
                                rDekretMA.FKDowNagDowodDtSporzadzenia < r.FKDowNagDowodDtSporzadzenia))
                            {
                                r = rDekretMA;
                            }
                        }
                        else if (rDekretWN.FKRozrachTranRozrachTran == rDekretMA.FKRozrachTranRozrachTran)
                        {
                            // Bierzemy dekret z wcześniejszą datą sporządzenia dowodu
                            if (rDekretMA.FKDowNagDowodDtSporzadzenia < rDekretWN.FKDowNagDowodDtSporzadzenia)
                            {
                                r = rDekretMA;
                            }
                            else
                            {
                                r = rDekretWN;
                            }
                        }

                        if (r != null)
                        {
                            // A zero unit divisor gives no rate, so the amount is shown without a
                            // PLN line.
                            if (r.KursJednPrzelRozl != 0)
                            {
                                // The starting rate is KursRozl per unit; for example KursRozl 430
                                // with KursJednPrzelRozl 100 gives 4.30.
                                Decimal custKursPLN = (decimal)r.KursRozl / (Decimal)r.KursJednPrzelRozl;

                                // próba odczytania parametrów do rozliczenia z prawdziwych tabel
                                try
                                {
                                    // If the stored entry for the record can be read, and its
                                    // currency, rate and unit on the matching side equal the
                                    // record's, the rate is recomputed from the entry's PLN and
                                    // currency amounts, e.g. 430 / 100 / 1 = 4.30. Any exception
                                    // keeps the rate taken from the record's columns.
                                    FKDekrety dekret = FKDekrety.DajObiekt(r.OkresO, r.Rok, r.Mies, r.DowodNr, r.NrPozycjiKs, r.NrDekretu);
                                    FKDekretyWaluta dekretWal = FKDekretyWaluta.DajObiekt(r.OkresO, r.Rok, r.Mies, r.DowodNr, r.NrPozycjiKs, r.NrDekretu);

                                    if (dekret != null && dekretWal != null)
                                    {
                                        // ReferenceEquals shows which side r came from, so the WN
                                        // or MA fields of the entry are compared accordingly.
                                        if (ReferenceEquals(r, rDekretWN))
                                        {
                                            if (dekretWal.syWalRozlWN == r.SyWalRozl &&
                                                (decimal)dekretWal.kursRozlWN.Value == r.KursRozl &&
                                                dekretWal.kursJednPrzelRozlWN == r.KursJednPrzelRozl)
                                            {
                                                custKursPLN = dekret.dekretKwotaWN.Value / dekretWal.dekretKwotaWalRozlWN.Value / (decimal)dekretWal.kursJednPrzelRozlWN.Value;
                                            }
                                        }
                                        else if (ReferenceEquals(r, rDekretMA))
                                        {
                                            if (dekretWal.syWalRozlMA == r.SyWalRozl &&
                                                (decimal)dekretWal.kursRozlMA.Value == r.KursRozl &&
                                                dekretWal.kursJednPrzelRozlMA == r.KursJednPrzelRozl)
                                            {
                                                custKursPLN = dekret.dekretKwotaMA.Value / dekretWal.dekretKwotaWalRozlMA.Value / (decimal)dekretWal.kursJednPrzelRozlMA.Value;
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                    // wymagane w sytuacji projektowania grafiki, bo tam kwerenda nie może istnieć
                                }

                                // Wystarczy zobaczyć kto wszedł ostatni
                                DSUzgadnianieRozrachunkow.FKRdekretyRow ostatniDekret;
                                // The balance used below comes from the later record. With equal
                                // transaction types that is the later document date, ties going to
                                // WN; otherwise WN when WN has type R, else MA.
                                if (rDekretWN.FKRozrachTranRozrachTran == rDekretMA.FKRozrachTranRozrachTran)
                                {
                                    if (rDekretWN.FKDowNagDowodDtSporzadzenia >= rDekretMA.FKDowNagDowodDtSporzadzenia)
                                    {
                                        ostatniDekret = rDekretWN;
                                    }
                                    else
                                    {
                                        ostatniDekret = rDekretMA;
                                    }
                                }
                                else if (rDekretWN.FKRozrachTranRozrachTran == "R")
                                {
                                    ostatniDekret = rDekretWN;
                                }
                                else
                                {
                                    ostatniDekret = rDekretMA;
                                }
                                decimal saldoWG;
                                decimal saldoPLN;
                                if (ReferenceEquals(ostatniDekret, rDekretWN))
                                {
                                    saldoWG = rDekretWN.SaldoRozlWalWN;
                                    saldoPLN = rDekretWN.SaldoRozlWN;
                                }
                                else
                                {
                                    saldoWG = rDekretMA.SaldoRozlWalMA;
                                    saldoPLN = rDekretMA.SaldoRozlMA;
                                }

                                Decimal custKwotaPLN;
                                // Zabezpieczenie, aby jeżeli kwota wybrana jest w walucie wyświetlanej
                                // za pomocą kursu, to nie obliczana jest wartość procz z kursu, tylko wartość
                                // rozliczenia wyświetlana jest po kursie oryginalnym.
                                // Np kwota 100PLN/ 33EUR, a po przeliczeniu kursem 102,5PLN/ 33EUR.
                                // Jeżeli kwota w EUR jest wybrana, to kwota w PLN ma być wyświetlnona jako 100PLN (a nie 102,5PLN)
                                if (row.KwotaFun == saldoWG && saldoWG != 0)
                                {
                                    custKwotaPLN = saldoPLN;
                                }
                                else
                                {
                                    // Otherwise the amount is converted at the rate and rounded to
                                    // two places, away from zero; 33 at a rate of 3.105 gives
                                    // 102.465, stored as 102.47.
                                    custKwotaPLN = row.KwotaFun * custKursPLN;

                                    custKwotaPLN = Math.Round(custKwotaPLN, 2, MidpointRounding.AwayFromZero);
                                }
                                // The PLN value is stored on its own and also added as the second
                                // line of the display text.
                                row.CustKwotaPlnFun = custKwotaPLN;

                                row.CustKwotaFun = row.KwotaFun.ToString("N2") + Environment.NewLine +
                                    custKwotaPLN.ToString("N2");
                            }
                            else
                            {
                                row.SetCustKwotaPlnFunNull();
                                row.CustKwotaFun =
                                    row.KwotaFun.ToString("N2");
                            }
                        }
                        else
                        {
                            row.SetCustKwotaPlnFunNull();
                            row.CustKwotaFun =
                                row.KwotaFun.ToString("N2");
                        }
                    }
                    else
                    {
                        row.SetCustKwotaPlnFunNull();
                        row.CustKwotaFun =
                            row.KwotaFun.ToString("N2");
                    }
                }
                else
                {
                    row.SetCustKwotaPlnFunNull();
                    row.CustKwotaFun =
                        row.KwotaFun.ToString("N2");
                }
            }
            else
            {
                // Without both sides, or without an amount, neither display value is kept.
                row.SetCustKwotaPlnFunNull();
                row.SetCustKwotaFunNull();
            }
        }

        /// <summary>
        /// Copies one side of zrodlo into cel: every column whose name ends in the side suffix,
        /// such as pair number, keys, display text and saldo, with nulls copied as DBNull. Fun
        /// columns are not copied. They are recomputed on cel with defaults overwritten, which also
        /// raises the change event for cel.
        /// </summary>
        private void PrzepiszRozliczenieZeStrony(DSUzgadnianieRozrachunkow.RozliczeniaRow zrodlo,
            DSUzgadnianieRozrachunkow.RozliczeniaRow cel,
            string strona)
        {
            // Only the two exact suffixes are accepted, because the suffix drives which columns
            // are copied.
            if (strona != "WN" &&
                strona != "MA")
            {
                throw new ArgumentException("Strona musi byc albo WN albo MA", "strona");
            }
            foreach (DataColumn column in zrodlo.Table.Columns)
            {
                if (column.ColumnName.EndsWith(strona))
                {
                    if (zrodlo.IsNull(column))
                    {
                        cel[column] = DBNull.Value;
                    }
                    else
                    {
                        cel[column] = zrodlo[column];
                    }
                }
            }
            UstalWartosciKolumnFunkcyjnych(cel, true);
        }

        /// <summary>
        /// Clears a side by copying it from a fresh row that is never added to the table. The side
        /// takes the values a new row starts with, and the row's Fun columns are then recomputed.
        /// </summary>
        private void WyczyscRozliczenieZeStrony(DSUzgadnianieRozrachunkow.RozliczeniaRow row,
            string strona)
        {
            if (strona != "WN" &&
                strona != "MA")
            {
                throw new ArgumentException("Strona musi byc albo WN albo MA", "strona");
            }
            var zrodlo = ds.Rozliczenia.NewRozliczeniaRow();
            PrzepiszRozliczenieZeStrony(zrodlo, row, strona);
            
        } 
        
        /// <summary>
        /// Moves the current row's WN record up one row by swapping WN sides with the row above
        /// through a detached helper row. The three copies must run in this order so the upper side
        /// is saved before it is overwritten. If the row above has an empty WN side, that empty
        /// side moves down. Each copy recomputes Fun columns with defaults overwritten, so user
        /// choices in both rows are reset.
        /// </summary>
        private void RozliczenieWGoreWN()
        {
            // Strictly greater than Fixed, so the first data row, which has no row above, is
            // skipped.
            if (dgRozliczenia.Row > dgRozliczenia.Rows.Fixed)
            {
                C1.Win.C1FlexGrid.Row row = dgRozliczenia.Rows[dgRozliczenia.Row];
                if (row.DataSource != null)
                {
                    DSUzgadnianieRozrachunkow.RozliczeniaRow currentRow =
                        (DSUzgadnianieRozrachunkow.RozliczeniaRow)((DataRowView)row.DataSource).Row;
                    if (!currentRow.IsOkresOWNNull())
                    {
                        // Redraw is off during the swap, so the grid repaints only once both rows
                        // and the pair numbers have been updated.
                        dgRozliczenia.Redraw = false;
                        DSUzgadnianieRozrachunkow.RozliczeniaRow poprzedniRow =
                            (DSUzgadnianieRozrachunkow.RozliczeniaRow)((DataRowView)dgRozliczenia.Rows[dgRozliczenia.Row - 1].DataSource).Row;
                        DSUzgadnianieRozrachunkow.RozliczeniaRow pomocniczyRow = ds.Rozliczenia.NewRozliczeniaRow();

                        PrzepiszRozliczenieZeStrony(poprzedniRow, pomocniczyRow, "WN");
                        PrzepiszRozliczenieZeStrony(currentRow, poprzedniRow, "WN");
                        PrzepiszRozliczenieZeStrony(pomocniczyRow, currentRow, "WN");

                        // The cursor follows the moved record. Numbering is redone because the
                        // pair numbers travelled with the copied columns.
                        dgRozliczenia.Row = dgRozliczenia.Row - 1;
                        WyliczNrParyWWierszach();
                        dgRozliczenia.Redraw = true;
                    }
                }
            }
        }
        /// <summary>
        /// Mirror of the upward move: the WN record swaps places with the row below.
        /// </summary>
        private void RozliczenieWDolWN()
        {
            // The current row must be a data row and not the last one, so that a row below exists.
            if (dgRozliczenia.Row >= dgRozliczenia.Rows.Fixed &&
                dgRozliczenia.Row < dgRozliczenia.Rows.Count - 1)
            {
                C1.Win.C1FlexGrid.Row row = dgRozliczenia.Rows[dgRozliczenia.Row];
                if (row.DataSource != null)
                {
                    DSUzgadnianieRozrachunkow.RozliczeniaRow currentRow =
                        (DSUzgadnianieRozrachunkow.RozliczeniaRow)((DataRowView)row.DataSource).Row;
                    if (!currentRow.IsOkresOWNNull())
                    {
                        dgRozliczenia.Redraw = false;
                        DSUzgadnianieRozrachunkow.RozliczeniaRow nastepnyRow =
                            (DSUzgadnianieRozrachunkow.RozliczeniaRow)((DataRowView)dgRozliczenia.Rows[dgRozliczenia.Row + 1].DataSource).Row;
                        DSUzgadnianieRozrachunkow.RozliczeniaRow pomocniczyRow = ds.Rozliczenia.NewRozliczeniaRow();

                        PrzepiszRozliczenieZeStrony(nastepnyRow, pomocniczyRow, "WN");
                        PrzepiszRozliczenieZeStrony(currentRow, nastepnyRow, "WN");
                        PrzepiszRozliczenieZeStrony(pomocniczyRow, currentRow, "WN");

                        dgRozliczenia.Row = dgRozliczenia.Row + 1;
                        WyliczNrParyWWierszach();
                        dgRozliczenia.Redraw = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same swap as RozliczenieWGoreWN, applied to the MA side.
        /// </summary>
        private void RozliczenieWGoreMA()
        {
            if (dgRozliczenia.Row > dgRozliczenia.Rows.Fixed)
            {
                C1.Win.C1FlexGrid.Row row = dgRozliczenia.Rows[dgRozliczenia.Row];
                if (row.DataSource != null)
                {
                    DSUzgadnianieRozrachunkow.RozliczeniaRow currentRow =
                        (DSUzgadnianieRozrachunkow.RozliczeniaRow)((DataRowView)row.DataSource).Row;
                    if (!currentRow.IsOkresOMANull())
                    {
                        dgRozliczenia.Redraw = false;
                        DSUzgadnianieRozrachunkow.RozliczeniaRow poprzedniRow =
                            (DSUzgadnianieRozrachunkow.RozliczeniaRow)((DataRowView)dgRozliczenia.Rows[dgRozliczenia.Row - 1].DataSource).Row;
                        DSUzgadnianieRozrachunkow.RozliczeniaRow pomocniczyRow = ds.Rozliczenia.NewRozliczeniaRow();

                        PrzepiszRozliczenieZeStrony(poprzedniRow, pomocniczyRow, "MA");
                        PrzepiszRozliczenieZeStrony(currentRow, poprzedniRow, "MA");
                        PrzepiszRozliczenieZeStrony(pomocniczyRow, currentRow, "MA");

                        dgRozliczenia.Row = dgRozliczenia.Row - 1;
                        WyliczNrParyWWierszach();
                        dgRozliczenia.Redraw = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same swap as RozliczenieWDolWN, applied to the MA side.
        /// </summary>
        private void RozliczenieWDolMA()
        {
            if (dgRozliczenia.Row >= dgRozliczenia.Rows.Fixed &&
                dgRozliczenia.Row < dgRozliczenia.Rows.Count - 1)
            {
                C1.Win.C1FlexGrid.Row row = dgRozliczenia.Rows[dgRozliczenia.Row];
                if (row.DataSource != null)
                {
                    DSUzgadnianieRozrachunkow.RozliczeniaRow currentRow =
                        (DSUzgadnianieRozrachunkow.RozliczeniaRow)((DataRowView)row.DataSource).Row;
                    if (!currentRow.IsOkresOMANull())
                    {
                        dgRozliczenia.Redraw = false;
                        DSUzgadnianieRozrachunkow.RozliczeniaRow nastepnyRow =
                            (DSUzgadnianieRozrachunkow.RozliczeniaRow)((DataRowView)dgRozliczenia.Rows[dgRozliczenia.Row + 1].DataSource).Row;
                        DSUzgadnianieRozrachunkow.RozliczeniaRow pomocniczyRow = ds.Rozliczenia.NewRozliczeniaRow();

                        PrzepiszRozliczenieZeStrony(nastepnyRow, pomocniczyRow, "MA");
                        PrzepiszRozliczenieZeStrony(currentRow, nastepnyRow, "MA");
                        PrzepiszRozliczenieZeStrony(pomocniczyRow, currentRow, "MA");

                        dgRozliczenia.Row = dgRozliczenia.Row + 1;
                        WyliczNrParyWWierszach();
                        dgRozliczenia.Redraw = true;
                    }
                }
            }
        }
        /// <summary>
        /// Decides editability from the column name's suffix. WN columns need a WN record in the
        /// row, MA columns need an MA record, and Fun columns need a non-null value. Any other data
        /// cell in a bound row is editable; fixed cells and unbound rows are not. For example, the
        /// WN arrow column on a row holding only an MA record is not editable.
        /// </summary>
        private bool CzyKomorkeMoznaEdytowac(int row, int col)
        {
            bool czyEdytowac = false;

            if (col >= dgRozliczenia.Cols.Fixed && row >= dgRozliczenia.Rows.Fixed)
            {
                C1.Win.C1FlexGrid.Row fgRow = dgRozliczenia.Rows[row];
                if (fgRow.DataSource != null)
                {
                    DSUzgadnianieRozrachunkow.RozliczeniaRow currentRow =
                        (DSUzgadnianieRozrachunkow.RozliczeniaRow)((DataRowView)fgRow.DataSource).Row;
                    C1.Win.C1FlexGrid.Column column =
                        dgRozliczenia.Cols[col];
                    if (column.Name.EndsWith("WN") &&
                        currentRow.IsOkresOWNNull())
                    {
                        czyEdytowac = false;
                    }
                    else if (column.Name.EndsWith("MA") &&
                        currentRow.IsOkresOMANull())
                    {
                        czyEdytowac = false;
                    }
                    else if (column.Name.EndsWith("Fun") &&
                        !CzyFunkcjaAktywna(currentRow, column))
                    {
                        czyEdytowac = false;
                    }
                    else
                    {
                        czyEdytowac = true;
                    }
                }
            }
            return czyEdytowac;
        }
        /// <summary>
        /// An option is active exactly when its column holds a non-null value in the row, which
        /// UstalWartosciKolumnFunkcyjnych controls.
        /// </summary>
        private bool CzyFunkcjaAktywna(DSUzgadnianieRozrachunkow.RozliczeniaRow row, Column kolumna)
        {
            return !row.IsNull(kolumna.Name);
        }

        /// <summary>
        /// Custom painting for data cells comes in three parts: two-line amount and currency cells,
        /// arrow images, and boolean cells. A dotted focus rectangle follows for the current cell
        /// when the grid has focus and no editor is open.
        /// </summary>
        private void dgRozliczenia_OwnerDrawCell(object sender,
            OwnerDrawCellEventArgs e)
        {
            if (e.Row >= dgRozliczenia.Rows.Fixed && e.Col >= dgRozliczenia.Cols.Fixed)
            {
                Column kolumna = dgRozliczenia.Cols[e.Col];
                if (e.Col == kolumnaWalutaWN.Index || e.Col == kolumnaSaldoWN.Index ||
                    e.Col == kolumnaWalutaMA.Index || e.Col == kolumnaSaldoMA.Index ||
                    e.Col == kolumnaWalutaFun.Index || e.Col == kolumnaKwotaFun.Index)
                {
                    // Rysuj dwukolumn
                    C1.Win.C1FlexGrid.Row row = dgRozliczenia.Rows[e.Row];
                    if (row.DataSource != null)
                    {
                        DSUzgadnianieRozrachunkow.RozliczeniaRow currentRow =
                            (DSUzgadnianieRozrachunkow.RozliczeniaRow)((DataRowView)row.DataSource).Row;
                        // Only text with exactly two non-empty lines is custom drawn. Single-line
                        // values, such as PLN amounts, fall through to the default drawing.
                        string[] funFragment = e.Text.Split(new string[] { Environment.NewLine },
                            StringSplitOptions.RemoveEmptyEntries);
                        if (funFragment.Length == 2)
                        {
                            // rysowanie komórki
                            e.DrawCell(DrawCellFlags.Background);
                            // The border is left out for the current cell while no editor is open.
                            // When the grid has focus, the dotted rectangle at the end of this
                            // handler is drawn there instead.
                            if (e.Row != dgRozliczenia.Row ||
                                e.Col != dgRozliczenia.Col ||
                                dgRozliczenia.Editor != null)
                            {
                                e.DrawCell(DrawCellFlags.Border);
                            }

                            // kontynuacja rysowania komórki
                            Font fontWaluty = new Font(e.Style.Font.FontFamily, e.Style.Font.Size * 0.8f);
                            SizeF sizeRow0 = e.Graphics.MeasureString(funFragment[0], e.Style.Font, e.Bounds.Width);
                            SizeF sizeRow1 = e.Graphics.MeasureString(funFragment[1], fontWaluty, e.Bounds.Width);
                            // The two-line block is right-aligned and vertically centred. In a 100
                            // by 34 cell with lines of 60 by 14 and 40 by 12, the block is 60 by
                            // 26 and starts at offset 40, 4. The second line moves a further 20
                            // right and 14 down, so both lines end at the cell's right edge.
                            SizeF calkowityRozmiarTekstu = new SizeF(Math.Max(sizeRow0.Width, sizeRow1.Width), sizeRow0.Height + sizeRow1.Height);
                            SizeF pozostalyRozmiar = e.Bounds.Size - calkowityRozmiarTekstu;
                            Point start = e.Bounds.Location;
                            start.Offset((int)pozostalyRozmiar.Width, (int)pozostalyRozmiar.Height / 2);

                            Brush brush = new SolidBrush(e.Style.ForeColor);
                            RectangleF rect1 = new RectangleF(start, sizeRow0);
                            e.Graphics.DrawString(funFragment[0], e.Style.Font, brush, rect1);

                            Point start2 = start;
                            start2.Offset((int)(sizeRow0.Width - sizeRow1.Width), (int)sizeRow0.Height);
                            RectangleF rect2 = new RectangleF(start2, sizeRow1);
                            e.Graphics.DrawString(funFragment[1], fontWaluty, brush, rect2);

                            // Komórka obsłużona wyżej
                            e.Handled = true;
                        }
                    }
                }
                // Arrow columns show an image only on rows whose matching side holds a record;
                // other rows are drawn without one.
                if (e.Col == kolumnaWDolWN.Index ||
                    e.Col == kolumnaWGoreWN.Index ||
                    e.Col == kolumnaWDolMA.Index ||
                    e.Col == kolumnaWGoreMA.Index)
                {
                    C1.Win.C1FlexGrid.Row row = dgRozliczenia.Rows[e.Row];
                    if (row.DataSource != null)
                    {
                        DSUzgadnianieRozrachunkow.RozliczeniaRow currentRow =
                            (DSUzgadnianieRozrachunkow.RozliczeniaRow)((DataRowView)row.DataSource).Row;
                        if (e.Col == kolumnaWDolWN.Index && !currentRow.IsOkresOWNNull())
                        {
                            e.Image = Properties.Resources.w_dol;
                        }
                        else if (e.Col == kolumnaWGoreWN.Index && !currentRow.IsOkresOWNNull())
                        {
                            e.Image = Properties.Resources.w_gore;
                        }
                        else if (e.Col == kolumnaWDolMA.Index && !currentRow.IsOkresOMANull())
                        {
                            e.Image = Properties.Resources.w_dol;
                        }
                        else if (e.Col == kolumnaWGoreMA.Index && !currentRow.IsOkresOMANull())
                        {
                            e.Image = Properties.Resources.w_gore;
                        }
                        // rysuj obrazek w middle
                        e.DrawCell();
                        e.Handled = true;
                    }
                }
                // Boolean cells whose option is active get the default drawing.
                if (dgRozliczenia.Cols[e.Col].DataType == typeof(bool))
                {
                    DSUzgadnianieRozrachunkow.RozliczeniaRow currentRow = null;
                    C1.Win.C1FlexGrid.Row fgRow = dgRozliczenia.Rows[e.Row];
                    if (fgRow.DataSource != null)
                    {
                        currentRow = (DSUzgadnianieRozrachunkow.RozliczeniaRow)((DataRowView)fgRow.DataSource).Row;
                    }
                    if (CzyFunkcjaAktywna(currentRow, kolumna))
                    {
                        e.DrawCell();
                        e.Handled = true;
                    }
                    else
                    {
                        e.DrawCell(DrawCellFlags.Border | DrawCellFlags.Background);
                        System.Windows.Forms.VisualStyles.CheckBoxState state;
                        if (currentRow != null &&
                            !currentRow.IsNull(kolumna.Name) &&
                            (bool)currentRow[kolumna.Name] == true)
                        {
                            state =
                                System.Windows.Forms.VisualStyles.CheckBoxState.CheckedDisabled;
                        }
                        else
                        {
                            state =
                                System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedDisabled;
                        }
                        
                        Size imageSize = System.Windows.Forms.CheckBoxRenderer.GetGlyphSize(e.Graphics, state);

                        var remainingSize = e.Bounds.Size - imageSize;
                        var start = e.Bounds.Location;
                        
                        start.Offset((int)(remainingSize.Width / 2), (int)(remainingSize.Height / 2));
                        e.Handled = true;
                    }
                }
            }
            // This runs after the other parts, so the dotted rectangle lies over any custom
            // content. If nothing has painted the cell yet, content and background are drawn
            // first, without the normal border.
            if (dgRozliczenia.Focused &&
                e.Row == dgRozliczenia.Row &&
                e.Col == dgRozliczenia.Col &&
                dgRozliczenia.Editor == null)
            {
                if (!e.Handled)
                {
                    e.DrawCell(DrawCellFlags.Content | DrawCellFlags.Background);
                }
                Pen pen = new Pen(Color.Black);
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                Rectangle rect = e.Bounds;
                // Inset by one pixel, and one more on the right, so the dotted line stays inside
                // the cell.
                rect.Inflate(-1, -1);
                rect.Width = rect.Width - 1;
                e.Graphics.DrawRectangle(pen, rect);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Amount columns are edited with the decimal text box instead of the grid's own editor.
        /// </summary>
        private void dgRozliczenia_StartEdit(object sender, RowColEventArgs e)
        {
            if (e.Col == kolumnaSaldoWN.Index ||
                e.Col == kolumnaSaldoMA.Index ||
                e.Col == kolumnaKwotaFun.Index)
            {
                dgRozliczenia.Editor = txtKwota;
            }
        }

        /// <summary>
        /// Loads the editor with the row's current decimal value, or DBNull when it is null, shown
        /// with two decimals and no group separators; for example 1234.5 is edited as 1234.50.
        /// </summary>
        private void dgRozliczenia_SetupEditor(object sender, RowColEventArgs e)
        {
            if (e.Col == kolumnaSaldoWN.Index ||
                e.Col == kolumnaSaldoMA.Index ||
                e.Col == kolumnaKwotaFun.Index)
            {
                txtKwota.EditFormat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
                txtKwota.EditFormat.CustomFormat = "F2";
                C1.Win.C1FlexGrid.Row row = dgRozliczenia.Rows[e.Row];
                if (row.DataSource != null)
                {
                    DSUzgadnianieRozrachunkow.RozliczeniaRow currentRow =
                        (DSUzgadnianieRozrachunkow.RozliczeniaRow)((DataRowView)row.DataSource).Row;
                    if (e.Col == kolumnaSaldoWN.Index)
                    {
                        if (currentRow.IsSaldoWNNull())
                        {
                            txtKwota.ValueIsDbNull = true;
                        }
                        else
                        {
                            txtKwota.Value = currentRow.SaldoWN;
                        }
                    }
                    if (e.Col == kolumnaSaldoMA.Index)
                    {
                        if (currentRow.IsSaldoMANull())
                        {
                            txtKwota.ValueIsDbNull = true;
                        }
                        else
                        {
                            txtKwota.Value = currentRow.SaldoMA;
                        }
                    }
                    if (e.Col == kolumnaKwotaFun.Index)
                    {
                        if (currentRow.IsKwotaFunNull())
                        {
                            txtKwota.ValueIsDbNull = true;
                        }
                        else
                        {
                            txtKwota.Value = currentRow.KwotaFun;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only KwotaFun is written back from the text box here. Any edited column ending in Fun
        /// then triggers a recompute without overwriting, so the user's other choices stay while
        /// dependent columns follow. Clearing the amount leaves KwotaFun null, and that recompute
        /// fills in its default again.
        /// </summary>
        private void dgRozliczenia_AfterEdit(object sender, RowColEventArgs e)
        {
            if (e.Col >= dgRozliczenia.Cols.Fixed && e.Row >= dgRozliczenia.Rows.Fixed)
            {
                C1.Win.C1FlexGrid.Row row = dgRozliczenia.Rows[e.Row];
                C1.Win.C1FlexGrid.Column column = dgRozliczenia.Cols[e.Col];
                if (row.DataSource != null)
                {
                    DSUzgadnianieRozrachunkow.RozliczeniaRow currentRow =
                        (DSUzgadnianieRozrachunkow.RozliczeniaRow)((DataRowView)row.DataSource).Row;
                    if (e.Col == kolumnaKwotaFun.Index)
                    {
                        if (txtKwota.ValueIsDbNull)
                        {
                            currentRow.SetKwotaFunNull();
                        }
                        else
                        {
                            decimal custKwotaFun = (decimal)txtKwota.Value;
                            currentRow.KwotaFun = custKwotaFun;
                        }
                    }
                    if (column.Name.EndsWith("Fun"))
                    {
                        UstalWartosciKolumnFunkcyjnych(currentRow, false);
                    }
                }
            }
        }
        /// <summary>
        /// Moving onto an editable data cell that is neither boolean nor an arrow column opens its
        /// editor at once.
        /// </summary>
        private void dgRozliczenia_AfterRowColChange(object sender, RangeEventArgs e)
        {
            if (e.NewRange.r1 >= dgRozliczenia.Rows.Fixed &&
                e.NewRange.c1 >= dgRozliczenia.Cols.Fixed &&
                dgRozliczenia.Cols[e.NewRange.c1].DataType != typeof(bool) &&
                dgRozliczenia.Cols[e.NewRange.c1].AllowEditing &&
                e.NewRange.c1 != kolumnaWGoreWN.Index &&
                e.NewRange.c1 != kolumnaWDolWN.Index &&
                e.NewRange.c1 != kolumnaWGoreMA.Index &&
                e.NewRange.c1 != kolumnaWDolMA.Index &&
                CzyKomorkeMoznaEdytowac(e.NewRange.r1, e.NewRange.c1))
            {
                dgRozliczenia.StartEditing(e.NewRange.r1, e.NewRange.c1);
            }
        }

        /// <summary>
        /// Arrow columns never open an editor. Other cells are blocked by the same rule used for
        /// clicks and Tab navigation.
        /// </summary>
        private void dgRozliczenia_BeforeEdit(object sender, RowColEventArgs e)
        {
            if (e.Col == kolumnaWGoreWN.Index ||
                e.Col == kolumnaWDolWN.Index ||
                e.Col == kolumnaWGoreMA.Index ||
                e.Col == kolumnaWDolMA.Index ||
                !CzyKomorkeMoznaEdytowac(e.Row, e.Col))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Space on an arrow column moves that side's record, in the direction given by the column.
        /// </summary>
        private void dgRozliczenia_KeyDown(object sender, KeyEventArgs e)
        {
            if (dgRozliczenia.Row >= dgRozliczenia.Rows.Fixed &&
                e.KeyCode == Keys.Space)
            {
                if (dgRozliczenia.Col == kolumnaWGoreWN.Index)
                {
                    RozliczenieWGoreWN();
                }
                else if (dgRozliczenia.Col == kolumnaWDolWN.Index)
                {
                    RozliczenieWDolWN();
                }
                else if (dgRozliczenia.Col == kolumnaWGoreMA.Index)
                {
                    RozliczenieWGoreMA();
                }
                else if (dgRozliczenia.Col == kolumnaWDolMA.Index)
                {
                    RozliczenieWDolMA();
                }
            }
        }

        /// <summary>
        /// Cancels for any cell that CzyKomorkeMoznaEdytowac rejects.
        /// </summary>
        private void dgRozliczenia_TestujMozliwoscEdycjiDlaTabulacji(object sender, RowColEventArgs e)
        {
            if (!CzyKomorkeMoznaEdytowac(e.Row, e.Col))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Acts only when the click lands on the cell that is already current. Checkbox hits are
        /// left to the grid, and columns with editing turned off are ignored. Arrow columns move
        /// their side; other cells open the editor when the editability rule allows it.
        /// </summary>
        private void dgRozliczenia_MouseDown(object sender, MouseEventArgs e)
        {
            HitTestInfo hit = dgRozliczenia.HitTest();
            if (hit.Row == dgRozliczenia.Row &&
                hit.Column == dgRozliczenia.Col &&
                hit.Row >= dgRozliczenia.Rows.Fixed &&
                hit.Column >= dgRozliczenia.Cols.Fixed &&
                hit.Type != HitTestTypeEnum.Checkbox &&
                dgRozliczenia.Cols[hit.Column].AllowEditing)
            {
                if (hit.Column == kolumnaWGoreWN.Index)
                {
                    RozliczenieWGoreWN();
                }
                else if (hit.Column == kolumnaWDolWN.Index)
                {
                    RozliczenieWDolWN();
                }
                else if (hit.Column == kolumnaWGoreMA.Index)
                {
                    RozliczenieWGoreMA();
                }
                else if (hit.Column == kolumnaWDolMA.Index)
                {
                    RozliczenieWDolMA();
                }
                else if (CzyKomorkeMoznaEdytowac(hit.Row, hit.Column))
                {
                    dgRozliczenia.StartEditing(hit.Row, hit.Column);
                }
            }
        }

        #endregion


    }
}
