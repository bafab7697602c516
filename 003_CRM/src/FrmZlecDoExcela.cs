using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using Infra.Standardy;

namespace CRM
{
	/// <summary>
	/// Eksport zestawienia ilości zleceń (tabele StatDaty, StatGrupy, StatProdukty zbioru) do arkusza .xlsx (po karcie na tabelę)
	/// w folderze tymczasowym, otwieranego programem skojarzonym z plikami .xlsx
	/// </summary>
	internal class FrmZlecDoExcela : Form
	{
		private DSZlecenia ds;

		public FrmZlecDoExcela(DSZlecenia ds)
		{
			this.ds = ds;
			Text = "Eksport do Excela";
		}

		/// <summary>Zapisuje arkusz i go otwiera; zwraca ścieżkę pliku ("" gdy zapis się nie udał)</summary>
		public string Eksport()
		{
			try
			{
				C1.C1Excel.C1XLBook arkusz = new C1.C1Excel.C1XLBook();
				DataTable[] tabele = { ds.StatDaty, ds.StatGrupy, ds.StatProdukty };
				for (int t = 0; t < tabele.Length; t++)
				{
					C1.C1Excel.XLSheet karta = t == 0 ? arkusz.Sheets[0] : arkusz.Sheets.Add(tabele[t].TableName);
					karta.Name = tabele[t].TableName;
					for (int c = 0; c < tabele[t].Columns.Count; c++)
					{
						karta[0, c].Value = tabele[t].Columns[c].ColumnName;
						for (int r = 0; r < tabele[t].Rows.Count; r++)
							karta[r + 1, c].Value = tabele[t].Rows[r][c] == DBNull.Value ? null : tabele[t].Rows[r][c];
					}
				}
				string plik = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Zlecenia_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".xlsx");
				arkusz.Save(plik);
				try { Process.Start(plik); } catch { }
				return plik;
			}
			catch (Exception ex)
			{
				OknaDialogowe.ErrorSzablon("Wystąpił błąd przy eksporcie danych do excela", "Błąd", ex);
				return "";
			}
		}
	}
}
