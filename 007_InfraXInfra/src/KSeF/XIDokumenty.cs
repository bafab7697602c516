/*
 * Reads and writes foreign documents handed over for FK booking: XIDokDoD headers, their XIPozDoD
 * positions, XSlKthObcy counterparties linked through the header's KluczGlowny, and XIDokObceGrupy
 * group definitions that change by OdDnia. Each class keeps a static DostepBd and Uprawnienia, and
 * SetBaza and SetUprawnienia must fill them before any call. Reads build parameterised SQL whose
 * placeholders @0, @1… are matched by position to the list built by Par.L, and Rekord.ZWiersza
 * turns rows into objects. Writes go through Rekord.Dopisz and Rekord.Modyfikuj after oper and
 * dataCzas are stamped. Deletions remove positions or dependent rows before the header or group
 * row they hang on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Dokument obcy do przekazania (dekretacji) w FK (tabela XIDokDoD): nagłówek z kwotami netto/VAT wg stawek, waluta, kontrahent
    /// (kluczGlowny) — tak go wypełnia m.in. odczyt faktury KSeF; klucz: rok, rodzaj dokumentów ('S' sprzedaż), numer systemu,
    /// numer dokumentu; pozycje w XIPozDoD
    /// </summary>
    [InitDb, InitUpr]
    public class XIDokDoD
    {
        /// <summary>
        /// Shared by all static methods and instances; it stays null until SetBaza runs, so any
        /// query made before that throws NullReferenceException.
        /// </summary>
        static DostepBd baza;
        /// <summary>
        /// Supplies the Login that Dopisz and Modyfikuj stamp into oper, so it must be set before
        /// either is called.
        /// </summary>
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// The four key fields are rok, rodzajDokumentow, nrSystemu and nrDokumentu; Modyfikuj
        /// passes exactly these names to Rekord.Modyfikuj and ParKlucza builds parameters from them
        /// in this order.
        /// </summary>
        public int? rok;
        public char? rodzajDokumentow;
        public char? nrSystemu;
        /// <summary>
        /// Null and false both mean not booked, because every query reads the column through
        /// coalesce(CzyZaksFK, false).
        /// </summary>
        public bool? czyZaksFK;
        public string info1;
        public string info2;
        public string info3;
        public string info4;
        public string info5;
        public string info6;
        public string nrDokumentu;
        public DateTime? dataWystawienia;
        public DateTime? dataSprzedazyWplywu;
        public DateTime? terminZaplaty;
        public string analityka;
        public string kluczGlowny;
        public string nrPary;
        public string tresc;
        public decimal? kwotaBrutto;
        public int? wyekspDoTekstu;
        public decimal? netto1;
        public int? procVAT1;
        public decimal? vat1;
        public decimal? netto2;
        public int? procVAT2;
        public decimal? vat2;
        public decimal? netto3;
        public int? procVAT3;
        public decimal? vat3;
        public decimal? netto4;
        public int? procVAT4;
        public decimal? vat4;
        public decimal? netto5;
        public int? procVAT5;
        public decimal? vat5;
        public decimal? netto6;
        public int? procVAT6;
        public decimal? vat6;
        public decimal? netto7;
        public int? procVAT7;
        public decimal? vat7;
        public decimal? netto8;
        public int? procVAT8;
        public decimal? vat8;
        public decimal? netto9;
        public int? procVAT9;
        public decimal? vat9;
        public decimal? kwota1;
        public decimal? kwota2;
        public decimal? kwota3;
        public decimal? kwota4;
        public decimal? kwota5;
        public decimal? kwota6;
        public decimal? kwota7;
        public decimal? kwota8;
        public decimal? kwota9;
        public string nrDowodu;
        /// <summary>
        /// DajMaxNrPartii returns the largest value of this column within one year.
        /// </summary>
        public int? nrPartiiFK;
        public string syRejestru;
        public string kontoWN;
        public string kontoMA;
        public string syWal;
        public decimal? kurs;
        public DateTime? dataKursu;
        public string bankKursu;
        public int? przelicznikKursu;
        public decimal? kwotaBruttoWal;
        public DateTime? dataPrzekroczGranicy;
        public DateTime? dataWplywu;
        public string trescDod;
        public DateTime? dataKsiegowa;
        public DateTime? dataObVATNalezny;
        public DateTime? dataObVATNaliczony;
        public string syFunKwVAT;
        public string typDokumentuVat;
        /// <summary>
        /// CzyIstniejeNrKsef checks this column across all years, kinds and systems.
        /// </summary>
        public string nrKsef;
        public string rodzajKsef;
        /// <summary>
        /// Dopisz and Modyfikuj overwrite this and dataCzas with the current login and time, so
        /// values set by callers are not kept.
        /// </summary>
        public string oper;
        public DateTime? dataCzas;

        const string Klucz = " where Rok = @0 and RodzajDokumentow = @1 and NrSystemu = @2 and NrDokumentu = @3";

        /// <summary>
        /// Builds the parameter list for Klucz; any change to the order here must be matched in
        /// Klucz.
        /// </summary>
        static object[] ParKlucza(int? rok, char? rodzajDokumentow, char? nrSystemu, string nrDokumentu)
        {
            return Par.L(Par.I(rok), Par.C(rodzajDokumentow), Par.C(nrSystemu), Par.T(nrDokumentu));
        }

        /// <summary>
        /// Shared converter used by every single-row and list reader of this class.
        /// </summary>
        public static XIDokDoD DataRow2XIDokDoD(DataRow dr)
        {
            return Rekord.ZWiersza<XIDokDoD>(dr);
        }

        /// <summary>Dokument o kluczu (rok, rodzaj, numer systemu, numer dokumentu) albo null</summary>
        public static XIDokDoD DajObiekt(int rok, char rodzajDokumentow, char nrSystemu, string nrDokumentu)
        {
            // When several rows match, only the first one returned is used.
            DataTable dt = baza.PolDajDT_DA("select * from XIDokDoD" + Klucz, ParKlucza(rok, rodzajDokumentow, nrSystemu, nrDokumentu));
            return dt.Rows.Count > 0 ? DataRow2XIDokDoD(dt.Rows[0]) : null;
        }

        public static XIDokDoD DajObiekt(int? rok, char rodzajDokumentow, char nrSystemu, string nrDokumentu)
        {
            // rok.Value throws InvalidOperationException when rok is null, before any query is
            // run.
            return DajObiekt(rok.Value, rodzajDokumentow, nrSystemu, nrDokumentu);
        }

        /// <summary>Dokumenty roku, rodzaju i systemu o Info1, Info2 i dniu wystawienia, zaksięgowane albo nie, do tabeli XIDokDoD zbioru</summary>
        public static DataSet DajWszystkoRokRodzajDokumentowNrSystemuCzyZaksiegowaneInfo1Info2DataWystawienia(int rok, char rodzajDokumentow, char nrSystemu,
            string info1, string info2, DateTime dataWystawienia, bool czyZaksiegowane, DataSet ds)
        {
            // cast(... as date) drops the time of the stored value and Par.Dt gets
            // dataWystawienia.Date, so any time on the same day matches; coalesce makes rows with
            // NULL CzyZaksFK match czyZaksiegowane = false. Rows are added to the XIDokDoD table
            // of ds, which is then returned.
            baza.PolDajDS_DA("select * from XIDokDoD where Rok = @0 and RodzajDokumentow = @1 and NrSystemu = @2 and Info1 = @3 and Info2 = @4 " +
                "and cast(DataWystawienia as date) = @5 and coalesce(CzyZaksFK, false) = @6 order by NrDokumentu", "XIDokDoD", ds,
                Par.L(Par.I(rok), Par.C(rodzajDokumentow), Par.C(nrSystemu), Par.T(info1), Par.T(info2), Par.Dt(dataWystawienia.Date), Par.B(czyZaksiegowane)));
            return ds;
        }

        /// <summary>
        /// Info1–Info3, Analityka and KluczGlowny are compared through coalesce to '' and
        /// ParKluczaOpisu turns null arguments into '', so a null argument matches both a NULL and
        /// an empty column. Example: info3 null against a stored NULL gives '' = '' and the row
        /// matches.
        /// </summary>
        const string KluczOpisu = " where Rok = @0 and RodzajDokumentow = @1 and NrSystemu = @2 and coalesce(CzyZaksFK, false) = @3 and coalesce(Info1, '') = @4 " +
            "and coalesce(Info2, '') = @5 and coalesce(Info3, '') = @6 and NrDokumentu = @7 and coalesce(Analityka, '') = @8 and coalesce(KluczGlowny, '') = @9";

        static object[] ParKluczaOpisu(int? rok, char? rodzajDokumentow, char? nrSystemu, bool? czyZaksFK, string info1, string info2, string info3,
            string nrDokumentu, string analityka, string kluczGlowny)
        {
            // These defaults must stay in step with the coalesce defaults in KluczOpisu: false for
            // the booking flag and '' for text; nrDokumentu gets no default because NrDokumentu is
            // compared directly.
            return Par.L(Par.I(rok), Par.C(rodzajDokumentow), Par.C(nrSystemu), Par.B(czyZaksFK ?? false), Par.T(info1 ?? ""), Par.T(info2 ?? ""), Par.T(info3 ?? ""),
                Par.T(nrDokumentu), Par.T(analityka ?? ""), Par.T(kluczGlowny ?? ""));
        }

        /// <summary>Czy jest dokument o kluczu i tych samych: stanie księgowania, Info1–3, analityce i kluczu głównym</summary>
        public static bool CzyIstnieje(int? rok, char? rodzajDokumentow, char? nrSystemu, bool? czyZaksFK, string info1, string info2, string info3,
            string nrDokumentu, string analityka, string kluczGlowny)
        {
            // Counts instead of fetching, so one or more matches give true.
            return baza.PolDajInt("select count(*) from XIDokDoD" + KluczOpisu,
                ParKluczaOpisu(rok, rodzajDokumentow, nrSystemu, czyZaksFK, info1, info2, info3, nrDokumentu, analityka, kluczGlowny)) > 0;
        }

        /// <summary>Dokument o kluczu i tych samych: stanie księgowania, Info1–3, analityce i kluczu głównym; albo null</summary>
        public static XIDokDoD DajObiekt(int? rok, char? rodzajDokumentow, char? nrSystemu, bool? czyZaksFK, string info1, string info2, string info3,
            string nrDokumentu, string analityka, string kluczGlowny)
        {
            DataTable dt = baza.PolDajDT_DA("select * from XIDokDoD" + KluczOpisu,
                ParKluczaOpisu(rok, rodzajDokumentow, nrSystemu, czyZaksFK, info1, info2, info3, nrDokumentu, analityka, kluczGlowny));
            return dt.Rows.Count > 0 ? DataRow2XIDokDoD(dt.Rows[0]) : null;
        }

        /// <summary>Wiersze arkusza dokumentów (XIDokDoD$) pliku Excel otwartego przez db, do tabeli XIDokDoDExcel zbioru</summary>
        public static DataSet DajWszystkoExcel(DataSet ds, DostepBd db)
        {
            // Uses the db argument, not the static baza, so it reads whatever source db is
            // connected to; the bracketed name with a trailing $ is how an OLE DB Excel connection
            // names a worksheet.
            db.PolDajDS_DA("select * from [XIDokDoD$]", "XIDokDoDExcel", ds);
            return ds;
        }

        /// <summary>Niezaksięgowane dokumenty rodzaju i systemu wystawione w roku i miesiącu, do tabeli XIDokDoD zbioru</summary>
        public static DataSet DajWszystkoRokMiesRodzajDokumentowNrSystemuNotZaksiegowane(int rok, int mies, char rodzajDokumentow, char nrSystemu, DataSet ds)
        {
            // The month comes from DataWystawienia while the year comes from the Rok column.
            // Example: mies 3 picks documents of that Rok issued in March, in whatever calendar
            // year the issue date falls.
            baza.PolDajDS_DA("select * from XIDokDoD where Rok = @0 and RodzajDokumentow = @1 and NrSystemu = @2 and coalesce(CzyZaksFK, false) = false " +
                "and extract(month from DataWystawienia) = @3 order by NrDokumentu", "XIDokDoD", ds,
                Par.L(Par.I(rok), Par.C(rodzajDokumentow), Par.C(nrSystemu), Par.I(mies)));
            return ds;
        }

        /// <summary>Dokument o kluczu: rok, symbol dokumentu (rodzaj i numer systemu), rejestr i numer dokumentu napisane razem; albo null</summary>
        public static XIDokDoD DajObiektKluczRokRdNrSysSyRejNrDok(string klucz)
        {
            // The key is built in SQL by joining Rok as text, the two code characters, SyRejestru
            // (empty when NULL) and NrDokumentu with no separators, so the caller must pass the
            // same characters run together.
            DataTable dt = baza.PolDajDT_DA("select * from XIDokDoD where cast(Rok as varchar(4)) + RodzajDokumentow + NrSystemu + isnull(SyRejestru, '') + NrDokumentu = @0",
                Par.T(klucz));
            return dt.Rows.Count > 0 ? DataRow2XIDokDoD(dt.Rows[0]) : null;
        }

        /// <summary>Dokumenty roku, rodzaju i systemu jeszcze nieprzekazane do FK (niezaksięgowane)</summary>
        public static XIDokDoD[] DajObiektyNiePrzekazane(int rok, char rodzajDokumentow, char nrSystemu)
        {
            DataTable dt = baza.PolDajDT_DA("select * from XIDokDoD where Rok = @0 and RodzajDokumentow = @1 and NrSystemu = @2 and coalesce(CzyZaksFK, false) = false order by NrDokumentu",
                Par.L(Par.I(rok), Par.C(rodzajDokumentow), Par.C(nrSystemu)));
            // Returns an empty array, never null, when nothing matches.
            return dt.Rows.Cast<DataRow>().Select(DataRow2XIDokDoD).ToArray();
        }

        /// <summary>Usuwa (z pozycjami) dokumenty, z których powstał nagłówek: rok, symbol dokumentu (rodzaj i system), numer</summary>
        public static void UsunDlaNaglowka(XIDokNagDoD nag)
        {
            // The header's syDokumentu supplies the kind from its first element and the system
            // from its second; positions are deleted before the header, both under the same key.
            object[] p = ParKlucza(nag.rok, nag.syDokumentu[0], nag.syDokumentu[1], nag.dokNr);
            baza.PolBezW("delete from XIPozDoD" + Klucz, p);
            baza.PolBezW("delete from XIDokDoD" + Klucz, p);
        }

        /// <summary>Dokument opłaty gruntowej (rodzaj 'G') roku dla kontrahenta (analityka) i numeru decyzji (treść) albo null</summary>
        public static XIDokDoD DajObiektDlaGruntow(int rok, string syKth, string numerDecyzji)
        {
            // The kind is fixed to 'G' and NrSystemu is not filtered, so when several documents
            // match, the first row returned is used.
            DataTable dt = baza.PolDajDT_DA("select * from XIDokDoD where Rok = @0 and RodzajDokumentow = 'G' and Analityka = @1 and Tresc = @2",
                Par.L(Par.I(rok), Par.T(syKth), Par.T(numerDecyzji)));
            return dt.Rows.Count > 0 ? DataRow2XIDokDoD(dt.Rows[0]) : null;
        }

        /// <summary>Dokumenty roku o numerze (różnych rodzajów i systemów)</summary>
        public static List<XIDokDoD> DajWszystkoRokNrDokumentu(int rok, string nrDokumentu)
        {
            // Returns an empty list when nothing matches; ordering by kind and then system gives a
            // stable order when one number exists in several kinds.
            DataTable dt = baza.PolDajDT_DA("select * from XIDokDoD where Rok = @0 and NrDokumentu = @1 order by RodzajDokumentow, NrSystemu", Par.L(Par.I(rok), Par.T(nrDokumentu)));
            return dt.Rows.Cast<DataRow>().Select(DataRow2XIDokDoD).ToList();
        }

        /// <summary>Czy jest dokument o numerze KSeF</summary>
        public static bool CzyIstniejeNrKsef(string nrKsef)
        {
            // Not limited by year, kind or system.
            return baza.PolDajInt("select count(*) from XIDokDoD where NrKsef = @0", Par.T(nrKsef)) > 0;
        }

        /// <summary>Największy numer partii FK dokumentów roku (0 gdy brak)</summary>
        public static int DajMaxNrPartii(int rok)
        {
            // coalesce turns the NULL that max returns over no rows into 0.
            return baza.PolDajInt("select coalesce(max(NrPartiiFK), 0) from XIDokDoD where Rok = @0", Par.I(rok));
        }

        /// <summary>Największy liczbowy Info6 dokumentów roku, rodzaju, Info1 i systemu (0 gdy brak)</summary>
        public static int DajMaxNumerInfo6(int rok, string rodzajDokumentow, string info1, string nrSystemu)
        {
            int max = 0;
            // Here the kind and system arrive as strings and go through Par.T, unlike the
            // char-based methods.
            foreach (DataRow r in baza.PolDajDT_DA("select Info6 from XIDokDoD where Rok = @0 and RodzajDokumentow = @1 and Info1 = @2 and NrSystemu = @3",
                Par.L(Par.I(rok), Par.T(rodzajDokumentow), Par.T(info1), Par.T(nrSystemu))).Rows)
            {
                int n;
                // Info6 is read as text, and ToString turns DBNull into an empty string, which
                // TryParse rejects, so null and non-numeric values are skipped. Example: Info6
                // values '7', '12', 'A3' and NULL give 12; no rows give 0.
                if (int.TryParse(r["Info6"].ToString(), out n) && n > max) max = n;
            }
            return max;
        }

        /// <summary>Do tabeli NoweLubZmienioneKlucze: klucze z XIDokDoDKlucze, których nie ma w XIDokDoD (OutCzyZaksFK pusty),
        /// a gdy czyZIstniejacymi, także te, które są (OutCzyZaksFK z dokumentu)</summary>
        public static void DajNoweFakturyPrzezTabeleTymczasowa(DSXIDokDoDKlucze ds, bool czyZIstniejacymi)
        {
            // Runs one query per key row, so the time taken grows with the number of keys.
            foreach (DSXIDokDoDKlucze.XIDokDoDKluczeRow k in ds.XIDokDoDKlucze)
            {
                // Matches like KluczOpisu without the booking flag and Analityka: null Info1–Info3
                // and KluczGlowny in the key row become '' to meet the coalesce on the column
                // side.
                DataTable dt = baza.PolDajDT_DA("select CzyZaksFK from XIDokDoD where Rok = @0 and RodzajDokumentow = @1 and NrSystemu = @2 and " +
                    "coalesce(Info1, '') = @3 and coalesce(Info2, '') = @4 and coalesce(Info3, '') = @5 and NrDokumentu = @6 and coalesce(KluczGlowny, '') = @7",
                    Par.L(Par.I(k.Rok), Par.T(k.RodzajDokumentow), Par.T(k.NrSystemu), Par.T(k.IsInfo1Null() ? "" : k.Info1), Par.T(k.IsInfo2Null() ? "" : k.Info2),
                        Par.T(k.IsInfo3Null() ? "" : k.Info3), Par.T(k.NrDokumentu), Par.T(k.IsKluczGlownyNull() ? "" : k.KluczGlowny)));
                // If the document is known and only new ones are wanted, no row is added.
                if (dt.Rows.Count > 0 && !czyZIstniejacymi) continue;
                var n = ds.NoweLubZmienioneKlucze.NewNoweLubZmienioneKluczeRow();
                // Copies by column name, so every column of XIDokDoDKlucze must exist in
                // NoweLubZmienioneKlucze, or the DataRow indexer throws.
                foreach (DataColumn c in ds.XIDokDoDKlucze.Columns) n[c.ColumnName] = k[c];
                // Set only for documents that exist, with a NULL CzyZaksFK read as false; for new
                // keys OutCzyZaksFK is left as the new row has it.
                if (dt.Rows.Count > 0) n.OutCzyZaksFK = dt.Rows[0]["CzyZaksFK"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["CzyZaksFK"]);
                ds.NoweLubZmienioneKlucze.AddNoweLubZmienioneKluczeRow(n);
            }
        }

        /// <summary>
        /// Stamps oper and dataCzas first so they are written with the row; the method returns true
        /// whatever happens inside Rekord.Dopisz.
        /// </summary>
        public bool Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            Rekord.Dopisz(baza, "XIDokDoD", this);
            return true;
        }

        public bool Modyfikuj()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            // The four names list the fields that find the row to update, so changing one of them
            // on the object points the update at another row; a number change goes through the
            // overload below.
            Rekord.Modyfikuj(baza, "XIDokDoD", this, "rok", "rodzajDokumentow", "nrSystemu", "nrDokumentu");
            return true;
        }

        /// <summary>Zapisuje dokument, którego numer był dotąd nrDokumentuPoprz (Info1 i analityka nie należą do klucza)</summary>
        public bool Modyfikuj(string nrDokumentuPoprz, string info1Poprz, string analitykaPoprz)
        {
            // Keeps the new number, then puts back the old one so that Modyfikuj finds the stored
            // row by the key it has now and saves the other fields.
            string nowyNr = nrDokumentu;
            nrDokumentu = nrDokumentuPoprz;
            Modyfikuj();
            // Only then is the key itself rewritten: @4 carries the new number while @0–@3 of
            // Klucz still hold the old key. Example: a row stored as 'A/1' with the object now
            // holding 'A/2' is first saved under 'A/1', then its NrDokumentu becomes 'A/2'.
            if (nowyNr != nrDokumentuPoprz)
                baza.PolBezW("update XIDokDoD set NrDokumentu = @4" + Klucz, Par.L(Par.I(rok), Par.C(rodzajDokumentow), Par.C(nrSystemu), Par.T(nrDokumentuPoprz), Par.T(nowyNr)));
            // Puts the new number back so the object matches the stored row afterwards.
            nrDokumentu = nowyNr;
            return true;
        }

        /// <summary>Usuwa dokument z jego pozycjami</summary>
        public bool Usun()
        {
            // OtworzTransakcje reports whether this call opened the transaction; only then does
            // this method commit or roll back and close the connection, leaving an outer
            // transaction to the code that opened it.
            bool czyTranLok = baza.OtworzTransakcje();
            try
            {
                object[] p = ParKlucza(rok, rodzajDokumentow, nrSystemu, nrDokumentu);
                // Positions are deleted first and the header second, both with the same parameter
                // array.
                baza.PolBezW("delete from XIPozDoD" + Klucz, p);
                baza.PolBezW("delete from XIDokDoD" + Klucz, p);
                if (czyTranLok) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch
            {
                // Rolls back the local transaction, then rethrows the original exception
                // unchanged.
                if (czyTranLok) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                throw;
            }
            return true;
        }
    }

    /// <summary>Pozycja dokumentu obcego do przekazania w FK (tabela XIPozDoD): klucz dokumentu i lpPozDok</summary>
    [InitDb, InitUpr]
    public class XIPozDoD
    {
        /// <summary>
        /// Same lifecycle as in XIDokDoD: it must be set through SetBaza before any call.
        /// </summary>
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? rok;
        public char? rodzajDokumentow;
        public char? nrSystemu;
        public bool? czyZaksFK;
        public string info1;
        public string info2;
        public string info3;
        public string nrDokumentu;
        public string indeks;
        /// <summary>
        /// lpPozDok is the fifth key field passed by Modyfikuj and sets the order of position
        /// lists.
        /// </summary>
        public int? lpPozDok;
        public decimal? kwota1;
        public decimal? kwota2;
        public decimal? kwota3;
        public decimal? kwota4;
        public decimal? kwota5;
        public decimal? kwota6;
        public decimal? kwota7;
        public decimal? kwota8;
        public decimal? kwota9;
        public decimal? kwota10;
        public decimal? kwota11;
        public int? nrPartii;
        public string nrPary;
        public string tresc1;
        public string tresc2;
        public string syRejestru;
        public string kontoWN;
        public string kontoMA;
        public double? procVat;
        public string pozVat;
        public DateTime? dataDostawy;
        public DateTime? dataKursu;
        public decimal? kurs;
        public decimal? kwotaPozNettoWal;
        public DateTime? dataObVATNalezny;
        public DateTime? dataObVATNaliczony;
        public string syFunKwVAT;
        public string kluczGlowny;
        public string analityka;
        public string oper;
        public DateTime? dataCzas;

        public static XIPozDoD DataRow2XIPozDoD(DataRow dr)
        {
            return Rekord.ZWiersza<XIPozDoD>(dr);
        }

        const string KluczDok = " where Rok = @0 and RodzajDokumentow = @1 and NrSystemu = @2 and NrDokumentu = @3 and Info1 = @4 and Info2 = @5 and Info3 = @6";

        static object[] ParDok(int rok, char rodzajDokumentow, string nrSystemu, string nrDokumentu, string info1, string info2, string info3, params object[][] dalsze)
        {
            // Sized 7 + dalsze.Length, so with no extras the list holds exactly the seven
            // document-key parameters.
            object[][] p = new object[7 + dalsze.Length][];
            p[0] = Par.I(rok); p[1] = Par.C(rodzajDokumentow); p[2] = Par.T(nrSystemu); p[3] = Par.T(nrDokumentu);
            p[4] = Par.T(info1 ?? ""); p[5] = Par.T(info2 ?? ""); p[6] = Par.T(info3 ?? "");
            // Array.Copy keeps the extras in call order, starting at slot 7.
            Array.Copy(dalsze, 0, p, 7, dalsze.Length);
            return Par.L(p);
        }

        /// <summary>Pozycje dokumentu (rok, rodzaj, system, numer, Info1..Info3), do tabeli XIPozDoD zbioru</summary>
        public static DataSet DajWszystkoRokRodzajDokumentowNrSystemuNrDokumentuInfo1Info2Info3(int rok, char rodzajDokumentow, string nrSystemu, string nrDokumentu,
            string info1, string info2, string info3, DataSet ds)
        {
            baza.PolDajDS_DA("select * from XIPozDoD" + KluczDok + " order by LpPozDok", "XIPozDoD", ds, ParDok(rok, rodzajDokumentow, nrSystemu, nrDokumentu, info1, info2, info3));
            return ds;
        }

        /// <summary>Pozycje dokumentu zaksięgowane albo nie (czyZaks), do tabeli XIPozDoD zbioru</summary>
        public static DataSet DajWszystkoRokRodzajDokumentowNrSystemuNrDokumentuInfo1Info2Info3CzyZaks(int rok, char rodzajDokumentow, string nrSystemu, string nrDokumentu,
            string info1, string info2, string info3, bool czyZaks, DataSet ds)
        {
            // The extra Par.B(czyZaks) lands at @7, matching the appended condition.
            baza.PolDajDS_DA("select * from XIPozDoD" + KluczDok + " and coalesce(CzyZaksFK, false) = @7 order by LpPozDok", "XIPozDoD", ds,
                ParDok(rok, rodzajDokumentow, nrSystemu, nrDokumentu, info1, info2, info3, Par.B(czyZaks)));
            return ds;
        }

        /// <summary>Pozycja o kluczu albo null</summary>
        public static XIPozDoD DajObiekt(int rok, char rodzajDokumentow, char nrSystemu, bool czyZaksFK, string info1, string info2, string info3, string nrDokumentu,
            string indeks, int lpPozDok, string kluczGlowny, string analityka)
        {
            // The extras map to @7 booking flag, @8 Indeks, @9 LpPozDok, @10 KluczGlowny and @11
            // Analityka; nrSystemu is a char here and is turned into a string for ParDok.
            DataTable dt = baza.PolDajDT_DA("select * from XIPozDoD" + KluczDok + " and coalesce(CzyZaksFK, false) = @7 and Indeks = @8 and LpPozDok = @9 " +
                "and coalesce(KluczGlowny, '') = @10 and coalesce(Analityka, '') = @11",
                ParDok(rok, rodzajDokumentow, nrSystemu.ToString(), nrDokumentu, info1, info2, info3, Par.B(czyZaksFK), Par.T(indeks), Par.I(lpPozDok),
                    Par.T(kluczGlowny ?? ""), Par.T(analityka ?? "")));
            return dt.Rows.Count > 0 ? DataRow2XIPozDoD(dt.Rows[0]) : null;
        }

        /// <summary>
        /// Stamps oper and dataCzas before writing; returns true unconditionally.
        /// </summary>
        public bool Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            Rekord.Dopisz(baza, "XIPozDoD", this);
            return true;
        }

        public bool Modyfikuj()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            // The key is the document key plus lpPozDok, so Indeks plays no part in finding the
            // row.
            Rekord.Modyfikuj(baza, "XIPozDoD", this, "rok", "rodzajDokumentow", "nrSystemu", "nrDokumentu", "lpPozDok");
            return true;
        }

        /// <summary>Zapisuje pozycję, której indeks był dotąd indeksPoprzedni (klucz pozycji go nie obejmuje)</summary>
        public bool Modyfikuj(string indeksPoprzedni)
        {
            return Modyfikuj();
        }
    }

    /// <summary>
    /// Kontrahent z dokumentu obcego (spoza słownika kontrahentów, tabela XSlKthObcy): nazwy, adres, rachunek, identyfikatory;
    /// klucz: rodzaj analityki (symbol słownika) i klucz analityki
    /// </summary>
    [InitDb, InitUpr]
    public class XSlKthObcy
    {
        /// <summary>
        /// Must be set through SetBaza before any call.
        /// </summary>
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// rdAnalityk and analitykaKlucz together form the key that CzyIstnieje checks.
        /// </summary>
        public string rdAnalityk;
        public string analitykaKlucz;
        public string nazwaSkr;
        public string nazwa1;
        public string nazwa2;
        public string nazwa3;
        public string nazwa4;
        public string miejscowosc;
        public string kodPocztowy;
        public string ulica;
        public string bank1;
        public string bank2;
        public string kontoBankowe;
        public string nIP;
        public string regon;
        public string pesel;
        public string telefon;
        public string email;
        public string syKraj;
        public string grupaNumeracjiKth;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// The exists subquery is left open: each caller appends its own condition and the closing
        /// parenthesis before its order by. Only unbooked documents of the given year, kind and
        /// system count, linked through d.KluczGlowny = k.AnalitykaKlucz.
        /// </summary>
        const string ZDokumentow = "select k.* from XSlKthObcy k where exists (select 1 from XIDokDoD d where d.Rok = @0 and d.RodzajDokumentow = @1 " +
            "and d.NrSystemu = @2 and coalesce(d.CzyZaksFK, false) = false and d.KluczGlowny = k.AnalitykaKlucz";

        /// <summary>Kontrahenci niezaksięgowanych dokumentów roku, rodzaju i systemu, o słowniku dokumentu (rdAnalityk = Analityka), do tabeli XSlKthObcy</summary>
        public static DataSet DajWszystkieNowe(int rok, string rodzajDokumentow, string nrSystemu, DataSet ds)
        {
            // Also requires the document's Analityka to be empty or equal to the counterparty's
            // RdAnalityk, so a key shared by several dictionaries returns only the matching one,
            // or all of them when Analityka is empty.
            baza.PolDajDS_DA(ZDokumentow + " and coalesce(d.Analityka, '') in ('', k.RdAnalityk)) order by k.RdAnalityk, k.AnalitykaKlucz", "XSlKthObcy", ds,
                Par.L(Par.I(rok), Par.T(rodzajDokumentow), Par.T(nrSystemu)));
            return ds;
        }

        /// <summary>Kontrahenci niezaksięgowanych dokumentów roku, rodzaju i systemu (sam klucz główny), do tabeli XSlKthObcy</summary>
        public static DataSet DajWszystkieNoweProsto(int rok, string rodzajDokumentow, string nrSystemu, DataSet ds)
        {
            // Only closes the subquery, so every RdAnalityk that shares the key is returned.
            baza.PolDajDS_DA(ZDokumentow + ") order by k.RdAnalityk, k.AnalitykaKlucz", "XSlKthObcy", ds, Par.L(Par.I(rok), Par.T(rodzajDokumentow), Par.T(nrSystemu)));
            return ds;
        }

        public static bool CzyIstnieje(string rdAnalityk, string analitykaKlucz)
        {
            return baza.PolDajInt("select count(*) from XSlKthObcy where RdAnalityk = @0 and AnalitykaKlucz = @1", Par.L(Par.T(rdAnalityk), Par.T(analitykaKlucz))) > 0;
        }

        public static XSlKthObcy DataRow2XSlKthObcy(DataRow dr)
        {
            return Rekord.ZWiersza<XSlKthObcy>(dr);
        }

        /// <summary>
        /// Stamps oper and dataCzas before writing; returns true unconditionally.
        /// </summary>
        public bool Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            Rekord.Dopisz(baza, "XSlKthObcy", this);
            return true;
        }
    }

    /// <summary>
    /// Grupy dokumentów obcych (tabela XIDokObceGrupy): dla okresu, rodzaju i podgrupy (numeru systemu) od dnia
    /// cechy dekretacji: słownik kontrahentów, dokument i rodzaj rejestru FK, poziom dekretacji (1-3: Info1..Info3 wybierają
    /// schemat), numeracja dowodów, algorytmy dat dowodu
    /// </summary>
    [InitDb, InitUpr]
    public class XIDokObceGrupy
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? okresO;
        public char? grupaDokRodzSystemu;
        public char? podgrupaNrSystemu;
        /// <summary>
        /// odDnia is the fourth key field; the definitions of one group and subgroup differ only by
        /// it.
        /// </summary>
        public DateTime? odDnia;
        public string nazwaGrupyDokumentow;
        public string opis;
        public string syDokumentuFK;
        public string sySlowKth;
        public bool? czyDekretacjaWgPozycji;
        public bool? czyDoJednegoDowodu;
        public string formatNrDowodu;
        public int? nrDokumentuOdZnaku;
        public int? nrDokumentuDoZnaku;
        public char? poziomDekretacji;
        public bool? czyNrDowoduWgNrDokum;
        public string przedrostekNrDowodu;
        public string indeksPozycjiSySlow;
        public bool? czyIndeksPozycjiKlasyfKwoty;
        public string rdRejestruFK;
        public int? infoGrupaNumeracjiKth;
        public string syRejestru;
        public char? algDowodDtSporzadzenia;
        public char? algDowodDtOperacji;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Used as a prefix; callers may add an alias such as g before their where.
        /// </summary>
        const string Kolumny = "select * from XIDokObceGrupy";

        public static DataSet DajWszystko(DataSet ds)
        {
            // Reads only a subset of columns, so rows loaded this way lack the booking settings.
            baza.PolDajDS_DA("select OkresO, GrupaDokRodzSystemu, PodgrupaNrSystemu, OdDnia, SySlowKth, Opis, Oper, DataCzas from XIDokObceGrupy", "XIDokObceGrupy", ds);
            return ds;
        }

        /// <summary>Grupy okresu (wszystkie daty zmian)</summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            baza.PolDajDS_DA(Kolumny + " where OkresO = @0 order by GrupaDokRodzSystemu, PodgrupaNrSystemu, OdDnia", "XIDokObceGrupy", ds, Par.I(okresO));
            return ds;
        }

        /// <summary>Dla każdej grupy i podgrupy okresu jej najnowsza definicja sprzed dnia</summary>
        public static DataSet DajWszystkoDistinctNajnowszeMNiejszeOd(int okresO, DateTime dzien, DataSet ds)
        {
            // The correlated subquery picks, for each group and subgroup of the period, the
            // largest OdDnia strictly below dzien. Example: with definitions from days A < B, a
            // dzien after B gives B, a dzien after A up to and including B gives A, and a dzien on
            // or before A gives nothing for that pair.
            baza.PolDajDS_DA(Kolumny + " g where OkresO = @0 and OdDnia = (select max(OdDnia) from XIDokObceGrupy m where m.OkresO = g.OkresO " +
                "and m.GrupaDokRodzSystemu = g.GrupaDokRodzSystemu and m.PodgrupaNrSystemu = g.PodgrupaNrSystemu and m.OdDnia < @1) " +
                "order by GrupaDokRodzSystemu, PodgrupaNrSystemu", "XIDokObceGrupy", ds, Par.L(Par.I(okresO), Par.Dt(dzien)));
            return ds;
        }

        public static XIDokObceGrupy DataRow2XIDokObceGrupy(DataRow dr)
        {
            return Rekord.ZWiersza<XIDokObceGrupy>(dr);
        }

        /// <summary>
        /// Runs the query and keeps only the first row, so each caller's order by decides which
        /// definition is returned.
        /// </summary>
        static XIDokObceGrupy Pierwszy(string sql, object[] p)
        {
            DataTable dt = baza.PolDajDT_DA(sql, p);
            return dt.Rows.Count > 0 ? DataRow2XIDokObceGrupy(dt.Rows[0]) : null;
        }

        /// <summary>Grupa o kluczu albo null</summary>
        public static XIDokObceGrupy DajObiekt(int okresO, char grupaDokRodzSystemu, char podgrupaNrSystemu, DateTime odDnia)
        {
            return Pierwszy(Kolumny + " where OkresO = @0 and GrupaDokRodzSystemu = @1 and PodgrupaNrSystemu = @2 and OdDnia = @3",
                Par.L(Par.I(okresO), Par.C(grupaDokRodzSystemu), Par.C(podgrupaNrSystemu), Par.Dt(odDnia)));
        }

        /// <summary>Najnowsza (największa data zmiany) definicja grupy i podgrupy okresu albo null</summary>
        public static XIDokObceGrupy DajObiektDataZmianyNajwieksza(int okresO, char grupaDokRodzSystemu, char podgrupaNrSystemu)
        {
            // order by OdDnia desc puts the latest definition first.
            return Pierwszy(Kolumny + " where OkresO = @0 and GrupaDokRodzSystemu = @1 and PodgrupaNrSystemu = @2 order by OdDnia desc",
                Par.L(Par.I(okresO), Par.C(grupaDokRodzSystemu), Par.C(podgrupaNrSystemu)));
        }

        public static XIDokObceGrupy DajObiektGrupaPodgrupa(int okresO, char grupaDokRodzSystemu, char podgrupaNrSystemu)
        {
            // Gives the same result as DajObiektDataZmianyNajwieksza.
            return DajObiektDataZmianyNajwieksza(okresO, grupaDokRodzSystemu, podgrupaNrSystemu);
        }

        /// <summary>Najnowsza definicja pierwszej podgrupy grupy okresu albo null</summary>
        public static XIDokObceGrupy DajObiektGrupa(int okresO, char grupaDokRodzSystemu)
        {
            // Sorting by subgroup and then by OdDnia descending makes the first row the latest
            // definition of the lowest subgroup. Example: subgroups '1' and '2' with two dates
            // each give the later definition of '1'.
            return Pierwszy(Kolumny + " where OkresO = @0 and GrupaDokRodzSystemu = @1 order by PodgrupaNrSystemu, OdDnia desc",
                Par.L(Par.I(okresO), Par.C(grupaDokRodzSystemu)));
        }

        public static bool CzyIstniejeGrupa(int okresO, char grupaDokRodzSystemu)
        {
            // Any definition of the group in the period counts, whatever its date.
            return DajObiektGrupa(okresO, grupaDokRodzSystemu) != null;
        }

        public static bool CzyIstniejeGrupaPodgrupa(int okresO, char grupaDokRodzSystemu, char podgrupaNrSystemu)
        {
            return DajObiektDataZmianyNajwieksza(okresO, grupaDokRodzSystemu, podgrupaNrSystemu) != null;
        }

        public bool Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            Rekord.Dopisz(baza, "XIDokObceGrupy", this);
            return true;
        }

        public bool Modyfikuj()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            // The key includes odDnia, so each dated definition is updated separately.
            Rekord.Modyfikuj(baza, "XIDokObceGrupy", this, "okresO", "grupaDokRodzSystemu", "podgrupaNrSystemu", "odDnia");
            return true;
        }

        /// <summary>Usuwa definicję grupy (od dnia) z jej rejestrami i schematami, kwotami i obiektami</summary>
        public bool Usun()
        {
            // One parameter array serves all four deletes; the dependent tables sharing the full
            // key are cleared first and the group row last.
            object[] p = Par.L(Par.I(okresO), Par.C(grupaDokRodzSystemu), Par.C(podgrupaNrSystemu), Par.Dt(odDnia));
            foreach (string t in new[] { "XIDokObceRejestrySchematy", "XIDokObceKwoty", "XIDokObceObiekty", "XIDokObceGrupy" })
                baza.PolBezW("delete from " + t + " where OkresO = @0 and GrupaDokRodzSystemu = @1 and PodgrupaNrSystemu = @2 and OdDnia = @3", p);
            return true;
        }
    }
}
