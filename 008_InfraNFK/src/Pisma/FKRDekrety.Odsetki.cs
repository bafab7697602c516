/*
 * Reads settlement data for interest calculation. One query lists a period's open settlement
 * entries with a signed balance. The other lists payments that settled receivables after their due
 * date. Both fill one named table in the given DataSet through baza.PolDajDS_DA and return that
 * same set. Both filter accounts with a LIKE mask, where a null or empty mask matches every
 * account.
 */
using System;
using System.Data;

namespace Infra.NFK
{
    /// <summary>Rozrachunki do symulacji odsetek i pozycji pism</summary>
    public partial class FKRDekrety
    {
        /// <summary>
        /// SQL expression giving the account of the entry's own side: KontoWN for a WN entry,
        /// KontoMA otherwise. It is reused in the selected columns, the join to XTPKOpis and the
        /// mask filter, so all three agree.
        /// </summary>
        const string KontoRozrachunku = "case when r.ZStrony = 'WN' then d.KontoWN else d.KontoMA end";

        /// <summary>
        /// Nierozliczone rozrachunki okresu (tabela "FKRDekrety": klucz, konto, kontrahent, termin płatności, saldo ze znakiem strony)
        /// na kontach wg maski (LIKE), a przy podanym słowniku tylko kontrahenta (analityki) sySlow/analityka
        /// </summary>
        public static DataSet DajNierozliczoneDoOdsetek(DataSet ds, int okresO, string maskaKonta, string sySlow, string analityka)
        {
            maskaKonta = string.IsNullOrEmpty(maskaKonta) ? "%" : maskaKonta;
            // Null becomes an empty string, which the query reads as no counterparty filter
            // because "@2 = ''" then holds for every row.
            sySlow = sySlow ?? "";
            analityka = analityka ?? "";
            // An entry is open when the balance of its own side is nonzero. Saldo keeps WN
            // balances positive and negates MA ones, so an MA entry with SaldoRozlMA 100 gives
            // Saldo -100. Parameter sizes use Math.Max(length, 1), so an empty sySlow or analityka
            // still gets size one.
            baza.PolDajDS_DA("select r.OkresO, r.Rok, r.Mies, r.DowodNr, r.NrPozycjiKs, r.NrDekretu, r.ZStrony, r.NrPozycjiRozr, d.DekretTresc as NrRDekretuOpis," +
                " r.SyRozrachTran, r.DowodNr as DowodNr1, d.DekretDokNr, " + KontoRozrachunku + " as Konto, t.KontoParent, t.SySlow, t.Analityka, r.NrPary," +
                " r.DekretTermZapl as TerminPlatnosci, case when r.ZStrony = 'WN' then r.SaldoRozlWN else -r.SaldoRozlMA end as Saldo" +
                " from FKRDekrety r join FKDekrety d on d.OkresO = r.OkresO and d.Rok = r.Rok and d.Mies = r.Mies and d.DowodNr = r.DowodNr and d.NrPozycjiKs = r.NrPozycjiKs and d.NrDekretu = r.NrDekretu" +
                " left join XTPKOpis t on t.OkresO = r.OkresO and t.Konto = " + KontoRozrachunku +
                " where r.OkresO = @0 and (case when r.ZStrony = 'WN' then r.SaldoRozlWN else r.SaldoRozlMA end) <> 0 and " + KontoRozrachunku + " like @1" +
                " and (@2 = '' or (t.SySlow = @2 and t.Analityka = @3)) order by Konto, r.DekretTermZapl, r.DowodNr",
                "FKRDekrety", ds, okresO, DbType.Int32, 4, maskaKonta, DbType.AnsiString, maskaKonta.Length, sySlow, DbType.AnsiString, Math.Max(sySlow.Length, 1),
                analityka, DbType.AnsiString, Math.Max(analityka.Length, 1));
            return ds;
        }

        /// <summary>
        /// Rozliczenia należności (strona WN) zapłatami po terminie płatności, z datą rozliczenia od - do, na kontach wg maski
        /// (tabela "FKRDekretyRozliczenia": rozliczenie, należność, kontrahent, termin, data zapłaty, kwota rozliczona)
        /// </summary>
        public static DataSet DajRozliczeniaPoTerminie(DataSet ds, int okresO, DateTime dataOd, DateTime dataDo, string maskaKonta)
        {
            maskaKonta = string.IsNullOrEmpty(maskaKonta) ? "%" : maskaKonta;
            // Each settlement is joined back to the entry it settled (the Rozl columns). Only WN
            // entries count, and only when paid strictly after the due date with a payment date
            // from dataOd to dataDo, both ends included. okresO filters the settlement's own
            // period. RozrachTran1 is 'N' when no FKRozrachTran row matches, and KwotaRozl adds
            // the WN and MA settled amounts.
            baza.PolDajDS_DA("select z.NrRozliczenia, z.DowodNr, z.DowodNrRozl, d.DekretDokNr as NrDokPodst, coalesce(rt.RozrachTran, 'N') as RozrachTran1," +
                " t.KontoParent as KontoNadrzedne, t.SySlow, t.Analityka, r.NrPary as NrPary1, r.DekretTermZapl as TerminPlatnosci, z.RozliczDtOperacji as DataZaplaty," +
                " z.KwotaRozlWN + z.KwotaRozlMA as KwotaRozl" +
                " from FKRDekretyRozliczenia z join FKRDekrety r on r.OkresO = z.OkresORozl and r.Rok = z.RokRozl and r.Mies = z.MiesRozl and r.DowodNr = z.DowodNrRozl" +
                " and r.NrPozycjiKs = z.NrPozycjiKsRozl and r.NrDekretu = z.NrDekretuRozl and r.ZStrony = z.ZStronyRozl and r.NrPozycjiRozr = z.NrPozycjiRozrRozl" +
                " join FKDekrety d on d.OkresO = r.OkresO and d.Rok = r.Rok and d.Mies = r.Mies and d.DowodNr = r.DowodNr and d.NrPozycjiKs = r.NrPozycjiKs and d.NrDekretu = r.NrDekretu" +
                " left join XTPKOpis t on t.OkresO = r.OkresO and t.Konto = " + KontoRozrachunku +
                " left join FKRozrachTran rt on rt.OkresO = r.OkresO and rt.SyRozrachTran = r.SyRozrachTran" +
                " where z.OkresORozliczenia = @0 and r.ZStrony = 'WN' and z.RozliczDtOperacji > r.DekretTermZapl and z.RozliczDtOperacji >= @1 and z.RozliczDtOperacji <= @2" +
                " and " + KontoRozrachunku + " like @3 order by z.RozliczDtOperacji, z.NrRozliczenia",
                "FKRDekretyRozliczenia", ds, okresO, DbType.Int32, 4, dataOd, DbType.DateTime, 4, dataDo, DbType.DateTime, 4, maskaKonta, DbType.AnsiString, maskaKonta.Length);
            return ds;
        }
    }
}
