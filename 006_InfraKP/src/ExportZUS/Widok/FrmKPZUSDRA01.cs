/*
 * Builds a contribution summary for the DRA form from the rows of a binding source and shows it in
 * print preview. DrukujZPodgladem calls Zestawienie to turn each source row into a table row, add
 * a totals row and, in variant '3', one row each for FP and FGŚP. It then binds the grid to that
 * table and passes it to DrukowanieGrida.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;
using Wydruki.Generic;

namespace Infra.KP.ExportZUS
{
    /// <summary>
    /// Zestawienie składek do DRA: wiersze (osoba i kod tytułu albo lista płac) z podstawami i składkami ubezpieczonego,
    /// płatnika, budżetu i PFRON, wiersz sum; w wariancie z FP i FGŚP składki na fundusze (od sumy podstaw albo jako suma
    /// składek, nie mniej niż składka minimalna). Drukuje się z podglądem.
    /// </summary>
    public class FrmKPZUSDRA01 : Form
    {
        private readonly Uprawnienia upr;
        private readonly XOkresy okres;
        private readonly InfraFlexGrid grid = new InfraFlexGrid { Name = "grid", Dock = DockStyle.Fill, AllowEditing = false };

        /// <summary>Stopy Funduszu Pracy i FGŚP liczonych od sumy podstaw (w procentach)</summary>
        private const decimal StopaFP = 2.45m, StopaFGSP = 0.10m;

        /// <summary>
        /// Amount columns, read by name from each source row; this order is also the order of the
        /// decimal columns in the table.
        /// </summary>
        private static readonly string[] Kwoty = { "OE_Podst", "OE_Ub", "OE_Pl", "OE_Budzet", "OE_Pfron", "OR_Ub", "OR_Pl", "OR_Budzet", "OC_Podst", "OC_Ub", "OC_Pl",
            "OW_Podst", "OW_Pl", "OZ_Podst", "OZ_Ub", "OZ_Pl", "O1_Podst", "O1_Pl", "O2_Podst", "O2_Pl", "WyplatyZUS", "WyplatyWypadkowe", "FEP" };

        public FrmKPZUSDRA01(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
            Text = "Zestawienie składek do DRA";
            Controls.Add(grid);
        }

        /// <summary>Wiersze zestawienia (kolejność źródła; w wariantach '2' i '3' lista płac i osoba) i wiersz sum; w wariancie '3' - składki na FP i FGŚP</summary>
        public DataTable Zestawienie(BindingSource bs, char wariant, bool sklFP, bool sklFGSP, decimal skladkaMinFP, decimal skladkaMinFGSP)
        {
            DataTable t = new DataTable("Zestawienie");
            t.Columns.Add("Zaklad");
            // Column 1 holds "Osoba" in variant '1' and "Lista" otherwise, so the label rows write
            // to index 1 and land in whichever column comes second.
            t.Columns.Add(wariant == '1' ? "Osoba" : "Lista");
            if (wariant != '1')
                t.Columns.Add("Osoba");
            t.Columns.Add("KodUbZUS");
            foreach (string k in Kwoty)
                t.Columns.Add(k, typeof(decimal));
            Dictionary<string, decimal> sumy = Kwoty.ToDictionary(k => k, k => 0m);
            foreach (DataRowView v in bs)
            {
                DataRow r = t.NewRow();
                r[0] = v["Zaklad"];
                // Fills "Osoba" in every variant; in variant '1' it is column 1, otherwise the
                // extra column added after "Lista".
                r["Osoba"] = (v["Nazwisko"] + " " + v["Imie1"]).Trim();
                if (wariant != '1')
                    r["Lista"] = v["RejestrLP"] + "/" + v["RokObrach"] + "/" + v["McObrach"] + "/" + v["NrListy"] + " " + v["TytulListy"];
                r["KodUbZUS"] = v["KodUbZUS"];
                foreach (string k in Kwoty)
                {
                    // A DBNull amount counts as 0 in both the row and the totals; any other value
                    // must already be a decimal or the cast throws.
                    decimal w = v[k] == DBNull.Value ? 0 : (decimal)v[k];
                    r[k] = w;
                    sumy[k] += w;
                }
                t.Rows.Add(r);
            }
            DataRow razem = t.NewRow();
            // The totals row has no Zaklad or KodUbZUS, only the label and the summed amounts.
            razem[1] = "Razem";
            foreach (string k in Kwoty)
                razem[k] = sumy[k];
            t.Rows.Add(razem);
            if (wariant == '3')
            {
                DataRow fp = t.NewRow();
                fp[1] = "Fundusz Pracy";
                fp["O1_Podst"] = sumy["O1_Podst"];
                // With sklFP the fee is the rounded base total times the rate, e.g. 10000.00 *
                // 2.45 / 100 = 245.00; without it the summed O1_Pl is used. Either way it is
                // raised to skladkaMinFP, but only when the base total is positive. A minimum of
                // 300 turns 245.00 into 300.
                fp["O1_Pl"] = Math.Max(sklFP ? Math.Round(sumy["O1_Podst"] * StopaFP / 100, 2, MidpointRounding.AwayFromZero) : sumy["O1_Pl"], sumy["O1_Podst"] > 0 ? skladkaMinFP : 0);
                t.Rows.Add(fp);
                DataRow fgsp = t.NewRow();
                fgsp[1] = "FGŚP";
                fgsp["O2_Podst"] = sumy["O2_Podst"];
                // Same rule as FP, with StopaFGSP: a base total of 10000.00 gives 10.00 before the
                // minimum check.
                fgsp["O2_Pl"] = Math.Max(sklFGSP ? Math.Round(sumy["O2_Podst"] * StopaFGSP / 100, 2, MidpointRounding.AwayFromZero) : sumy["O2_Pl"], sumy["O2_Podst"] > 0 ? skladkaMinFGSP : 0);
                t.Rows.Add(fgsp);
            }
            return t;
        }

        /// <summary>Zestawienie w podglądzie wydruku (tytuł: okres rozliczenia, zakład)</summary>
        public void DrukujZPodgladem(BindingSource bs, string syZak, char wariant, bool miesiacObr, string okresRozliczenia, bool wynNal, bool sklFP, bool sklFGSP,
            bool czyFEP, decimal skladkaMinFP, decimal skladkaMinFGSP, IWin32Window oknoRodzica)
        {
            // Each call builds a new table and rebinds the grid, so earlier results are replaced.
            BindingSource zestawienie = new BindingSource { DataSource = Zestawienie(bs, wariant, sklFP, sklFGSP, skladkaMinFP, skladkaMinFGSP) };
            grid.DataSource = zestawienie;
            // The active firm of the period may be null, and then the printout has an empty
            // company name.
            XFirmaCechy firma = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            new DrukowanieGrida(grid, zestawienie)
            {
                Tytul = Text + (wynNal ? " (kwoty należne)" : "") + (czyFEP ? " - FEP" : ""),
                Podtytul = okresRozliczenia + (string.IsNullOrEmpty(syZak) ? "" : ", zakład " + syZak),
                NazwaFirmy = firma == null ? "" : firma.naSkrFirmy
            }.PokazPodgladWydruku(oknoRodzica);
        }
    }
}
