/*
 * Maps a correction header row in FAKorNag, keyed by its own register, number, year and month, and
 * handles reads, inserts, updates and the cascading delete of its positions and extra info. As in
 * FAFaktNag, the static baza and upr must be set first, writes stamp oper and dataCzas, and
 * parameters go as value, DbType and size triples. Number formatting and the unbooked-amount sum
 * reuse FAFaktNag's helpers with correction table and column names. Klucz and ParKlucza are
 * public, so other code can build queries on the correction key.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Faktura
{
    /// <summary>
    /// Nagłówek korekty faktury (tabela FAKorNag), klucz: rejestr, numer, rok i miesiąc korekty;
    /// rejestrFaktur … miesiacSprzedazy wskazują fakturę korygowaną
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FAKorNag
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string rejestrKorekt = "";
        public int? nrKorekty = 0;
        public int? rokKorekty = 0;
        public int? miesiacKorekty = 0;
        /// <summary>
        /// Holds the N, M, R, S letters that DajNrKorText passes to FAFaktNag.FormatujNumer.
        /// </summary>
        public string formatNumeruKorekty = "";
        public string znakRozdzielajacy = "";
        /// <summary>
        /// Key of the corrected invoice. It is not part of this row's key, so lookups and deletes
        /// here never use it.
        /// </summary>
        public string rejestrFaktur = "";
        public int? nrFaktury = 0;
        public int? rokSprzedazy = 0;
        public int? miesiacSprzedazy = 0;
        public DateTime? dataKorekty;
        public string sposobZaplaty = "";
        public string nazwaSposobuZaplaty = "";
        public string typZaplaty = "";
        public DateTime? terminZaplaty;
        public string wystawilUpowazniony = "";
        public bool? wydrukowano = false;
        public string przyczynaKorekty = "";
        public bool? przetranDoFK = false;
        public string platnikSySlow = "";
        public string platnikSyKth = "";
        public char platnikTypKth = ' ';
        public string platnikSyKraj = "";
        public string platnikNaSkrKth = "";
        public string platnikNaKth1 = "";
        public string platnikNaKth2 = "";
        public string platnikNaKth3 = "";
        public string platnikNaKth4 = "";
        public string platnikNaKth5 = "";
        public string platnikNaKth6 = "";
        public string platnikKodPoczt = "";
        public string platnikPoczta = "";
        public string platnikMiejscowosc = "";
        public string platnikUlica = "";
        public string platnikNrDomu = "";
        public string platnikNrLokalu = "";
        public string platnikNIP = "";
        public string pole60 = "";
        public string tekstDodatkowy = "";
        public string oper = "";
        public DateTime? dataCzas;

        /// <summary>
        /// The FAKorPoz and extra-info deletes also use this filter, so those tables must carry the
        /// same key column names.
        /// </summary>
        public const string Klucz = " where RejestrKorekt=@0 and NrKorekty=@1 and RokKorekty=@2 and MiesiacKorekty=@3";

        public static object[] ParKlucza(string rejestr, int? nr, int? rok, int? mies)
        {
            // Builds four triples bound to @0..@3 in the order of Klucz. A null register is sent
            // with size 1.
            return new object[] { rejestr, DbType.AnsiString, rejestr == null ? 1 : rejestr.Length,
                nr, DbType.Int32, 4, rok, DbType.Int32, 4, mies, DbType.Int32, 4 };
        }

        public static FAKorNag DajObiekt(string rejestrKorekt, int? nrKorekty, int? rokKorekty, int? miesiacKorekty)
        {
            return RekordFA.Pierwszy<FAKorNag>(baza.PolDajDT_DA("select * from FAKorNag" + Klucz,
                ParKlucza(rejestrKorekt, nrKorekty, rokKorekty, miesiacKorekty)));
        }

        /// <summary>Korekty z miesięcy od - do (włącznie) w tabeli FAKorNag zbioru ds</summary>
        public static DataSet DajWszystko(int rokOd, int miesOd, int rokDo, int miesDo, DataSet ds)
        {
            // The year*100+month encoding lets one BETWEEN cover ranges across years, for example
            // 2025/12 to 2026/01 as 202512..202601.
            return baza.PolDajDS_DA("select * from FAKorNag where RokKorekty*100+MiesiacKorekty between @0 and @1 " +
                "order by RejestrKorekt, RokKorekty, MiesiacKorekty, NrKorekty", "FAKorNag", ds,
                rokOd * 100 + miesOd, DbType.Int32, 4, rokDo * 100 + miesDo, DbType.Int32, 4);
        }

        public static FAKorNag DataRow2FAKorNag(DataRow dr)
        {
            return RekordFA.ZWiersza<FAKorNag>(dr);
        }

        /// <summary>
        /// Kwota (netto + VAT różnic pozycji) korekt płatnika sySlow/syKth z rejestrów rejestry, z datą korekty do dataDo,
        /// jeszcze nieprzeniesionych do FK (PrzetranDoFK); null, gdy takich korekt nie ma
        /// </summary>
        public static decimal? DajNiezaksiegowanaKwoteFakturDlaKontrahentaDlaWody(string sySlow, string syKth, string[] rejestry, DateTime dataDo, int formatNumeruFK)
        {
            // Runs the same sum of net plus VAT as for invoices, but over FAKorNag and FAKorPoz
            // and filtered by DataKorekty.
            return FAFaktNag.DajNiezaksiegowanaKwote(baza, "FAKorNag", "FAKorPoz", "RejestrKorekt", "NrKorekty", "RokKorekty", "MiesiacKorekty", "DataKorekty",
                sySlow, syKth, rejestry, dataDo);
        }

        /// <summary>Numer korekty jako tekst według formatu rejestru (jak numer faktury)</summary>
        public string DajNrKorText()
        {
            // For example, format "NR" with "/", number 5 and year 2026 gives "5/2026".
            return FAFaktNag.FormatujNumer(formatNumeruKorekty, znakRozdzielajacy, rejestrKorekt, nrKorekty, miesiacKorekty, rokKorekty);
        }

        public bool Dopisz()
        {
            // Records the current login and local time before the insert.
            oper = upr.Login;
            dataCzas = DateTime.Now;
            RekordFA.Dopisz(baza, "FAKorNag", this);
            return true;
        }

        /// <summary>Zmienia nagłówek korekty o jej kluczu (rejestr, numer, rok i miesiąc korekty)</summary>
        public bool Modyfikuj()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            // The key field names tell RekordFA.Modyfikuj which row to update.
            RekordFA.Modyfikuj(baza, "FAKorNag", this, "rejestrKorekt", "nrKorekty", "rokKorekty", "miesiacKorekty");
            return true;
        }

        /// <summary>Kolejny numer korekty w rejestrze: w roku, a przy numeracji miesięcznej w miesiącu</summary>
        public static int DajKolejnyNrKorekty(string rejestrKorekt, bool numeracjaMiesieczna, int mies, int rok)
        {
            // isnull gives 1 for a register and year with no corrections. The month triple is sent
            // as @2 whether or not monthly numbering uses it.
            return baza.PolDajInt("select isnull(max(NrKorekty), 0) + 1 from FAKorNag where RejestrKorekt=@0 and RokKorekty=@1" +
                (numeracjaMiesieczna ? " and MiesiacKorekty=@2" : ""), rejestrKorekt, DbType.AnsiString, rejestrKorekt == null ? 1 : rejestrKorekt.Length,
                rok, DbType.Int32, 4, mies, DbType.Int32, 4);
        }

        /// <summary>Usuwa pozycje korekty (z ich informacjami dodatkowymi)</summary>
        public void UsunPozycje()
        {
            // Opens no transaction of its own, so the two deletes are atomic only inside a
            // caller's transaction. Extra info goes first, then positions, and the header stays.
            object[] p = ParKlucza(rejestrKorekt, nrKorekty, rokKorekty, miesiacKorekty);
            baza.PolBezW("delete from FAKorPozDodInfo" + Klucz, p);
            baza.PolBezW("delete from FAKorPoz" + Klucz, p);
        }

        public bool Usun()
        {
            // Commits or rolls back and closes only when this call opened the transaction.
            bool czyTranLok = baza.OtworzTransakcje();
            try
            {
                object[] p = ParKlucza(rejestrKorekt, nrKorekty, rokKorekty, miesiacKorekty);
                // Deletes children before the header: position extra info, positions, header extra
                // info, then the header.
                baza.PolBezW("delete from FAKorPozDodInfo" + Klucz, p);
                baza.PolBezW("delete from FAKorPoz" + Klucz, p);
                baza.PolBezW("delete from FAKorNagDodInfo" + Klucz, p);
                baza.PolBezW("delete from FAKorNag" + Klucz, p);
                if (czyTranLok) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch
            {
                // On failure, rolls back the local transaction and rethrows, so none of the four
                // deletes persists.
                if (czyTranLok) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                throw;
            }
            return true;
        }
    }
}
