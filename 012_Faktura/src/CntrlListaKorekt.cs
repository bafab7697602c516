/*
 * CntrlListaKorekt reads invoice corrections dated from dataOD to dataDO into the FAKorNag table
 * of a DSFaktNagPoz dataset for the FrmListaKorekt grid. Each row carries formatted correction and
 * invoice numbers, payer, reason, the KSeF number and net and VAT totals summed from the
 * correction's positions. The caller sets dataOD and dataDO before DajDaneDoGrida runs.
 * CntrlFAOper_Rejestr answers whether the logged-in operator has a given invoice register assigned
 * in FAOper_Rejestr.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Faktura
{
    /// <summary>
    /// Lista korekt faktur (okno FrmListaKorekt): korekty wystawione w okresie dataOD - dataDO z numerem, fakturą
    /// korygowaną, płatnikiem, przyczyną, wartościami i numerem KSeF.
    /// </summary>
    public class CntrlListaKorekt
    {
        Uprawnienia upr;
        XOkresy okres;

        /// <summary>
        /// Only the date parts are used and both ends are inclusive, because the query compares
        /// with &gt;= dataOD and &lt; the day after dataDO.
        /// </summary>
        public DateTime dataOD;
        public DateTime dataDO;

        public CntrlListaKorekt(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>Okno listy korekt</summary>
        public void PokazListe(IWin32Window okno)
        {
            using (FrmListaKorekt frm = new FrmListaKorekt(upr, this, okres))
                frm.ShowDialog(okno);
        }

        /// <summary>Korekty z datą korekty w okresie dataOD - dataDO (tabela FAKorNag zbioru), po rejestrze i numerze</summary>
        public void DajDaneDoGrida(DSFaktNagPoz ds)
        {
            // Clearing first makes a repeated call replace the grid rows instead of appending to
            // them.
            ds.FAKorNag.Clear();
            // The left joins keep corrections with no matching invoice header or FAKorNagDodInfo
            // row, giving nulls handled below. Each subquery sums over the correction's four-part
            // key, so a correction with no positions yields NULL, later turned into 0. With dataDO
            // = D the upper bound is midnight after D, so corrections timed late on D are still
            // listed.
            DataTable dt = upr.DajDostepBd().PolDajDT_DA(
                "select k.RejestrKorekt, k.NrKorekty, k.RokKorekty, k.MiesiacKorekty, k.FormatNumeruKorekty, k.ZnakRozdzielajacy, k.DataKorekty, " +
                "k.RejestrFaktur, k.NrFaktury, k.RokSprzedazy, k.MiesiacSprzedazy, f.FormatNumeruFaktury, f.ZnakRozdzielajacy ZnakFaktury, k.PlatnikNaSkrKth, " +
                "k.PrzyczynaKorekty, k.PrzetranDoFK, i.NrKSeF, " +
                "(select sum(p.NettoWartosc) from FAKorPoz p where p.RejestrKorekt=k.RejestrKorekt and p.NrKorekty=k.NrKorekty and p.RokKorekty=k.RokKorekty and p.MiesiacKorekty=k.MiesiacKorekty) Netto, " +
                "(select sum(p.VatWartosc) from FAKorPoz p where p.RejestrKorekt=k.RejestrKorekt and p.NrKorekty=k.NrKorekty and p.RokKorekty=k.RokKorekty and p.MiesiacKorekty=k.MiesiacKorekty) Vat " +
                "from FAKorNag k left outer join FAFaktNag f on f.RejestrFaktur=k.RejestrFaktur and f.NrFaktury=k.NrFaktury and f.RokSprzedazy=k.RokSprzedazy and f.MiesiacSprzedazy=k.MiesiacSprzedazy " +
                "left outer join FAKorNagDodInfo i on i.RejestrKorekt=k.RejestrKorekt and i.NrKorekty=k.NrKorekty and i.RokKorekty=k.RokKorekty and i.MiesiacKorekty=k.MiesiacKorekty " +
                "where k.DataKorekty>=@0 and k.DataKorekty<@1 order by k.RejestrKorekt, k.RokKorekty, k.MiesiacKorekty, k.NrKorekty",
                dataOD.Date, DbType.DateTime, 8, dataDO.Date.AddDays(1), DbType.DateTime, 8);
            foreach (DataRow r in dt.Rows)
            {
                DSFaktNagPoz.FAKorNagRow w = ds.FAKorNag.NewFAKorNagRow();
                w.Wybor = false;
                w.RejestrKorekt = r["RejestrKorekt"].ToString();
                w.NrKorekty = Convert.ToInt32(r["NrKorekty"]);
                w.RokKorekty = Convert.ToInt32(r["RokKorekty"]);
                w.MiesiacKorekty = Convert.ToInt32(r["MiesiacKorekty"]);
                // The format and separator columns may be DBNull; "as string" passes null to
                // FormatujNumer in that case.
                w.NrKorektyText = FAFaktNag.FormatujNumer(r["FormatNumeruKorekty"] as string, r["ZnakRozdzielajacy"] as string, w.RejestrKorekt, w.NrKorekty, w.MiesiacKorekty, w.RokKorekty);
                if (!r.IsNull("DataKorekty")) w.DataKorekty = Convert.ToDateTime(r["DataKorekty"]);
                // The invoice text is built only when the correction's own NrFaktury is set.
                // RejestrFaktur DBNull concatenates as empty text, and Trim then drops the leading
                // space.
                if (!r.IsNull("NrFaktury"))
                    w.NrFakturyText = (r["RejestrFaktur"] + " " + FAFaktNag.FormatujNumer(r["FormatNumeruFaktury"] as string, r["ZnakFaktury"] as string, r["RejestrFaktur"] as string,
                        Convert.ToInt32(r["NrFaktury"]), Convert.ToInt32(r["MiesiacSprzedazy"]), Convert.ToInt32(r["RokSprzedazy"]))).Trim();
                // "as string ?? \"\"" turns DBNull into an empty string for the non-null grid
                // columns.
                w.PlatnikNaSkrKth = r["PlatnikNaSkrKth"] as string ?? "";
                w.PrzyczynaKorekty = r["PrzyczynaKorekty"] as string ?? "";
                w.Netto = r.IsNull("Netto") ? 0 : Convert.ToDecimal(r["Netto"]);
                w.Vat = r.IsNull("Vat") ? 0 : Convert.ToDecimal(r["Vat"]);
                w.NrKSeF = r["NrKSeF"] as string ?? "";
                // A NULL PrzetranDoFK counts as not transferred.
                w.PrzetranDoFK = !r.IsNull("PrzetranDoFK") && Convert.ToBoolean(r["PrzetranDoFK"]);
                ds.FAKorNag.AddFAKorNagRow(w);
            }
        }
    }

    /// <summary>
    /// Rejestry faktur operatora (tabela FAOper_Rejestr): operator wystawia i wysyła dokumenty tylko w rejestrach,
    /// które ma w niej przypisane.
    /// </summary>
    public class CntrlFAOper_Rejestr
    {
        Uprawnienia upr;

        public CntrlFAOper_Rejestr(Uprawnienia upr)
        {
            this.upr = upr;
        }

        public bool CzyOperMaPrawoDoRejestru(string rejestr)
        {
            // True when at least one row matches the login and register; for a null register the
            // parameter size is 1 because there is no Length to use.
            return upr.DajDostepBd().PolDajInt("select count(*) from FAOper_Rejestr where Oper=@0 and RejestrFaktur=@1",
                upr.Login, DbType.AnsiString, upr.Login.Length, rejestr, DbType.AnsiString, rejestr == null ? 1 : rejestr.Length) > 0;
        }
    }
}
