/*
 * Loads the data for the reporting-period window and changes the status of a month. The
 * status-change methods set the fields of the given period, and ZapiszZmiane saves them and then
 * copies the saved row into the change log. Before a change, callers use SprawdzMozliwoscOtwarcia
 * and the Kontrola methods. The change methods do not repeat these checks.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.OkresySprawozdawcze
{
    /// <summary>
    /// Okresy sprawozdawcze - ta część: dane okna okresów (miesiące z liczbą dowodów i dekretów, dziennik zmian) i zmiany
    /// statusu miesiąca (N nieaktywny, O otwarty, ZW zamknięty wstępnie, ZK zamknięty końcowo; czasowa blokada), każda
    /// zapisana w dzienniku FKOkresySprawozdawcze_LOG.
    /// </summary>
    public partial class CntrlOkresySprawozdawcze
    {
        /// <summary>
        /// Listed once and used as both the insert column list and the select list in ZapiszZmiane,
        /// so these columns must exist in FKOkresySprawozdawcze and in its _LOG table.
        /// </summary>
        const string KolumnyOkresu = "OkresO, Rok, Mies, SymbolModulu, Status, CzyPonowneOtwarcie, Blokada, OperOtw, DataOtw, DataOstOper, OperZamkn, DataZamkn," +
            " OperPonowneOtw, DataPonowneOtw, OperBlokada, DataBlokada";

        /// <summary>Miesiące okresu obrachunkowego z opisem, liczbą dowodów i dekretów oraz dziennik zmian ich statusu</summary>
        public void GetData(DSOkresySprawozdawcze ds)
        {
            DostepBd baza = upr.DajDostepBd();
            // Every table is cleared before it is filled, so repeated calls replace the data
            // instead of adding to it.
            ds.FKOkresySprawozdawcze_LOG.Clear();
            ds.FKOkresySprawozdawcze_LOG_Full.Clear();
            ds.FKOkresySprawozdawcze.Clear();
            // Each month row gets its document and posting counts from correlated subqueries on
            // the same period, year and month.
            baza.PolDajDS_DA("select s.*, (select count(*) from FKDowNag n where n.OkresO=s.OkresO and n.Rok=s.Rok and n.Mies=s.Mies) IloscDowodow," +
                " (select count(*) from FKDekrety d where d.OkresO=s.OkresO and d.Rok=s.Rok and d.Mies=s.Mies) IloscDekretow" +
                " from FKOkresySprawozdawcze s where s.OkresO=@0 order by s.Rok, s.Mies", ds.FKOkresySprawozdawcze.TableName, ds, okres.okresO, DbType.Int16, 2);
            foreach (DSOkresySprawozdawcze.FKOkresySprawozdawczeRow r in ds.FKOkresySprawozdawcze)
            {
                r.MiesiacOpis = OpisMiesiaca(r.Mies);
                r.StatusOpis = OpisStatusu(r.IsStatusNull() ? "" : r.Status);
                // Null flags become false so the grid and the status methods always see a bool.
                if (r.IsBlokadaNull()) r.Blokada = false;
                if (r.IsCzyPonowneOtwarcieNull()) r.CzyPonowneOtwarcie = false;
            }
            baza.PolDajDS_DA("select * from FKOkresySprawozdawcze_LOG where OkresO=@0 order by DataCzas", ds.FKOkresySprawozdawcze_LOG.TableName, ds, okres.okresO, DbType.Int16, 2);
            // The same log is loaded into two tables of the DataSet.
            baza.PolDajDS_DA("select * from FKOkresySprawozdawcze_LOG where OkresO=@0 order by DataCzas", ds.FKOkresySprawozdawcze_LOG_Full.TableName, ds, okres.okresO, DbType.Int16, 2);
            // Accepting the changes keeps the descriptions and filled-in flags set above from
            // counting as pending changes.
            ds.AcceptChanges();
        }

        static string OpisMiesiaca(int mies)
        {
            switch (mies)
            {
                case 0: return "Bilans otwarcia";
                case 90: return "Bilans zamknięcia";
                case 91: return "Korekty do bilansu zamkniecia";
                // Months 1 to 12 get their Polish names, for example 3 gives "marzec". The year
                // 2000 only serves to build a valid date. Any other number gives "".
                default: return mies >= 1 && mies <= 12 ? new DateTime(2000, mies, 1).ToString("MMMM", new System.Globalization.CultureInfo("pl-PL")) : "";
            }
        }

        static string OpisStatusu(string status)
        {
            switch (status)
            {
                case "N": return "Nieaktywny";
                case "O": return "Otwarty";
                case "ZW": return "Zamknięty wstępnie";
                case "ZK": return "Zamknięty końcowo";
                // An unknown code is shown as it is. A null status reaches here as "" and is shown
                // as "".
                default: return status;
            }
        }

        /// <summary>Otwierać miesiące można, gdy moduł NFK okresu obrachunkowego nie jest zamknięty</summary>
        public bool SprawdzMozliwoscOtwarcia()
        {
            XOkresyModuly xom = XOkresyModuly.DajOkres(okres.okresO, "NFK");
            // Opening is allowed only when the NFK module row for this period exists and its
            // status is "O". A missing row counts as not open.
            if (xom != null && xom.status == "O")
                return true;
            OknaDialogowe.ErrorSzablon("Okres obrachunkowy modułu NFK nie jest otwarty - otwarcie miesiąca niemożliwe");
            return false;
        }

        /// <summary>Zapis zmienionego okresu sprawozdawczego i jego wpis w dzienniku</summary>
        void ZapiszZmiane(FKOkresySprawozdawcze o, string akcja)
        {
            // The row is saved first, and the log then copies it from the table with a select, so
            // the log records the state after the change. The log entry's time comes from the
            // database server's GetDate(), not from dataCzas.
            o.oper = upr.Login;
            o.dataCzas = DateTime.Now;
            o.Modyfikuj();
            upr.DajDostepBd().PolBezW("insert into FKOkresySprawozdawcze_LOG (" + KolumnyOkresu + ", Akcja, Oper, DataCzas) select " + KolumnyOkresu +
                ", @3, @4, GetDate() from FKOkresySprawozdawcze where OkresO=@0 and Rok=@1 and Mies=@2",
                o.okresO, DbType.Int16, 2, o.rok, DbType.Int16, 2, o.mies, DbType.Int16, 2, akcja, DbType.AnsiString, akcja.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
        }

        public void OtworzOkres(FKOkresySprawozdawcze o)
        {
            o.status = "O";
            // A first opening clears the reopening flag that PonowneOtwarcie may have set.
            o.czyPonowneOtwarcie = false;
            ZapiszZmiane(o, "Otwarcie");
        }

        /// <summary>Zamknięcie wstępne: miesiąc otwarty, bez dowodów niezbilansowanych</summary>
        public bool KontrolaZamkniecieWstepne(FKOkresySprawozdawcze o)
        {
            // Unlike the other checks, this one shows no message, and it returns false for any
            // month that is not open.
            return o.status == "O" && upr.DajDostepBd().PolDajInt("select count(*) from FKDowNag where OkresO=@0 and Rok=@1 and Mies=@2 and DowodStatus='N'",
                o.okresO, DbType.Int16, 2, o.rok, DbType.Int16, 2, o.mies, DbType.Int16, 2) == 0;
        }

        /// <summary>Zamknięcie końcowe: wszystkie dowody miesiąca zaksięgowane</summary>
        public bool KontrolaZamkniecieKoncowe(FKOkresySprawozdawcze o)
        {
            // The current status is not checked. A document whose status is null counts as not
            // posted, because coalesce turns null into "", which is not in the list.
            int niezaksiegowane = upr.DajDostepBd().PolDajInt("select count(*) from FKDowNag where OkresO=@0 and Rok=@1 and Mies=@2 and coalesce(DowodStatus, '') not in ('BK', 'Z', 'ZW')",
                o.okresO, DbType.Int16, 2, o.rok, DbType.Int16, 2, o.mies, DbType.Int16, 2);
            if (niezaksiegowane == 0)
                return true;
            OknaDialogowe.ErrorSzablon("W okresie są niezaksięgowane dowody (" + niezaksiegowane + ") - zamknięcie końcowe niemożliwe");
            return false;
        }

        public void ZamknijWstepnie(FKOkresySprawozdawcze o)
        {
            o.status = "ZW";
            o.operZamkn = upr.Login;
            o.dataZamkn = DateTime.Now;
            ZapiszZmiane(o, "Zamknięcie wstępne");
        }

        /// <summary>Zamknięcie końcowe: obroty miesiąca dla celów sprawozdawczości naliczone od nowa (z nich czytają raporty miesięcy zamkniętych)</summary>
        public void ZamknijKoncowo(FKOkresySprawozdawcze o)
        {
            // The old turnovers are deleted and recalculated before the status changes, so if
            // either step throws, the month keeps its previous status and nothing is logged.
            UsuwanieObrotowTPKiTPKWaluta(o.okresO, o.rok, o.mies);
            NaliczenieObrotowOkres(o.okresO, o.rok, o.mies, true, true);
            o.status = "ZK";
            o.operZamkn = upr.Login;
            o.dataZamkn = DateTime.Now;
            ZapiszZmiane(o, "Zamknięcie końcowe");
        }

        public void Nieaktywny(FKOkresySprawozdawcze o)
        {
            o.status = "N";
            ZapiszZmiane(o, "Nieaktywny");
        }

        /// <summary>Czasowa blokada wprowadzania dokumentów: ustawia ją albo znosi</summary>
        public void Blokada(FKOkresySprawozdawcze o)
        {
            // A null flag counts as false, so the first call sets the block. The log action
            // follows the new value.
            o.blokada = !(o.blokada ?? false);
            o.operBlokada = upr.Login;
            o.dataBlokada = DateTime.Now;
            ZapiszZmiane(o, o.blokada.Value ? "Blokada" : "Zniesienie blokady");
        }

        /// <summary>Ponowne otwarcie miesiąca do podanego statusu (O albo ZW)</summary>
        public void PonowneOtwarcie(FKOkresySprawozdawcze o, string status)
        {
            // The status comes from the caller and is not validated here. The earlier closing
            // operator and date are left as they were.
            o.status = status;
            o.czyPonowneOtwarcie = true;
            o.operPonowneOtw = upr.Login;
            o.dataPonowneOtw = DateTime.Now;
            ZapiszZmiane(o, "Ponowne otwarcie");
        }
    }
}
