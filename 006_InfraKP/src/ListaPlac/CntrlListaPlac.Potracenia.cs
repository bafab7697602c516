/*
 * Builds empty keyed working tables for deduction calculation and cuts deductions back when net
 * pay comes out negative. The primary keys make lookups by key possible and reject duplicate keys.
 * KPLPKontr_NettoUjemne edits the deductions table it is given in place, so the caller sees the
 * reduced amounts after the call.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using Infra;
using Infra.Formy;
using System.Transactions;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Diagnostics.CodeAnalysis;


namespace Infra.KP.ListaPlac
{
    public partial class CntrlListaPlac
    {

        #region Potracenia

        public DataTable ROBPotracenia()
        {
            DataTable mROBPotracenia = new DataTable();
            mROBPotracenia.Columns.Add("KolejnoscPotracania", Type.GetType("System.Int16"));
            mROBPotracenia.Columns.Add("KodSkPl", Type.GetType("System.String"));            
            mROBPotracenia.Columns.Add("WartoscLP", Type.GetType("System.Decimal"));
            mROBPotracenia.Columns.Add("WartoscBilansowa", Type.GetType("System.Decimal"));
            mROBPotracenia.Columns.Add("WartoscWalutyLP", Type.GetType("System.Decimal"));
            mROBPotracenia.Columns.Add("IdPozycjiLP", Type.GetType("System.Int32"));
			// Adding a second row with the same priority and code throws ConstraintException.
			mROBPotracenia.PrimaryKey = new DataColumn[] { mROBPotracenia.Columns["KolejnoscPotracania"], mROBPotracenia.Columns["KodSkPl"] };
			return mROBPotracenia;
        }

        public DataTable ROBSymbole()
        {
            DataTable mROBSymbole = new DataTable();
            mROBSymbole.Columns.Add("Symbol", Type.GetType("System.String"));
            mROBSymbole.Columns.Add("Wartosc", Type.GetType("System.Decimal"));
			// One row per symbol; a second row with the same Symbol throws ConstraintException.
			mROBSymbole.PrimaryKey = new DataColumn[] { mROBSymbole.Columns["Symbol"] };
			return mROBSymbole;
        }

        public DataTable ROBSumaKlucza()
        {
            DataTable mROBSumaKlucza = new DataTable();
            mROBSumaKlucza.Columns.Add("KodKlucza", Type.GetType("System.String"));
            mROBSumaKlucza.Columns.Add("WartoscLP", Type.GetType("System.Decimal"));
            mROBSumaKlucza.Columns.Add("WartoscBilansowa", Type.GetType("System.Decimal"));
            mROBSumaKlucza.Columns.Add("WartoscWalutyLP", Type.GetType("System.Decimal"));
			// Keyed by KodKlucza alone, so each key code holds one set of the three amounts.
			mROBSumaKlucza.PrimaryKey = new DataColumn[] { mROBSumaKlucza.Columns["KodKlucza"] };
			return mROBSumaKlucza;
        }

		/// <summary>
		/// Reduces WartoscWalutyLP in the passed table in place and returns how much was recovered.
		/// Example: net -150 with deductions 100 at priority 3 and 80 at priority 2 gives 100 cut
		/// from priority 3, then 50 from priority 2, and returns 150.
		/// </summary>
		public decimal KPLPKontr_NettoUjemne(decimal pNetto, DataTable pROBPotracenia)
		{
			// A zero or positive net needs no recovery, so the table is left unchanged.
			if (pNetto >= 0)
				return 0;

			decimal mSuma;
			mSuma = 0;
			Int32 mMaxPotr = 0;
			// The first pass finds the highest priority present, which is where cutting starts.
			for (Int32 n = 0; n < pROBPotracenia.Rows.Count; n++)
			{
				mSuma = mSuma + (Decimal)pROBPotracenia.Rows[n]["WartoscWalutyLP"];
				// The priority column is Int16, so it is read through ToString and parsed. A
				// DBNull priority gives an empty string and throws FormatException, and a DBNull
				// amount fails the decimal cast.
				Int32 mPotr = Int32.Parse(pROBPotracenia.Rows[n]["KolejnoscPotracania"].ToString());
				if (mPotr > mMaxPotr)
					mMaxPotr = mPotr;
			}

			decimal mPozostaloNaPotracenie;
			// The loop below runs from the highest priority down to 2 and never reaches 1, so rows
			// at priority 1 are never reduced. If the amounts at 2 and above cannot cover the
			// deficit, the method returns less than the absolute net.
			mPozostaloNaPotracenie = Math.Abs(pNetto);
			//Pętla po przydzieleniu potr. n umownych
			for (Int32 n = mMaxPotr; (n > 1 && mPozostaloNaPotracenie > 0); n--)
			{
				//Rozdzielenie wg n
				for (Int32 m = 0; (m < pROBPotracenia.Rows.Count && mPozostaloNaPotracenie > 0); m++)
				{
					// Within one priority, rows are cut in table order, so the first matching row
					// is used up before the next is touched.
					if (Int32.Parse(pROBPotracenia.Rows[m]["KolejnoscPotracania"].ToString()) == n && mPozostaloNaPotracenie > 0)
					{
						decimal mWartoscPotracona =  Math.Min(mPozostaloNaPotracenie, (Decimal)pROBPotracenia.Rows[m]["WartoscWalutyLp"]);
						
						pROBPotracenia.Rows[m]["WartoscWalutyLP"] = ((Decimal)pROBPotracenia.Rows[m]["WartoscWalutyLP"] - mWartoscPotracona);
						mPozostaloNaPotracenie = mPozostaloNaPotracenie - mWartoscPotracona;
						mSuma = mSuma - mWartoscPotracona;
					}
				}
			}            

			// Example: net -300 with 100 at priority 3 and 80 at priority 2 leaves 120 uncovered
			// and returns 180.
			return Math.Abs(pNetto) - mPozostaloNaPotracenie;
		}

        #endregion
    }
}
