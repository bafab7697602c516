/*
 * Maps one row of the FKDokNag table onto an object with one nullable field per column, and reads,
 * inserts, updates and deletes such rows through the shared static DostepBd. A row is keyed by
 * OkresO, Rok, Mies, DowodNr and DokLp. Every query passes its values as flat triples of value,
 * DbType and size. The long write paths turn nulls into DBNull, while the Par helper used by the
 * lookups sends null as an empty string. Reads use the kolumny select and end in DataRow2FKDokNag,
 * which copies only the columns that are present and not null. SetBaza and SetUprawnienia must run
 * before any query, since every method reads baza and the write methods also read upr.Login.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>Dokument (faktura, nota, …) dowodu księgowego: rodzaj i numer dokumentu, kontrahent (obiekt ewidencyjny SySlow i analityka), daty wystawienia, sprzedaży, wpływu i zapłaty, rozrachunek, numer pary, korekta</summary>
    [InitDb]
    [InitUpr]
    public partial class FKDokNag
    {
        /// <summary>
        /// The first five fields form the row key: DajObiekt, CzyIstnieje, Modyfikuj, Usun and the
        /// pominDok exclusion all match on OkresO, Rok, Mies, DowodNr and DokLp together, and the
        /// int parts are always sent as DbType.Int16 with size 2.
        /// </summary>
        public int? okresO;
        public int? rok;
        public int? mies;
        public string dowodNr;
        public int? dokLp;
        public string syDokumentu;
        public string dokNr;
        public string nrKsef;
        public string rodzajKsef;
        public string kluczObcy;
        public string sySlow;
        public string analityka;
        public DateTime? dokDtWys;
        public DateTime? dokDtSp;
        public DateTime? dokDtWp;
        public DateTime? dokDtOdprCelnej;
        public DateTime? dokTermZapl;
        public int? dokIloscDniZapl;
        public decimal? dokKwotaTranKsiegiPln;
        /// <summary>
        /// rozrachTran, jakKth and jakLiczycVat hold a single character. Writes send null or '\0'
        /// as DBNull and any other value as a one-character AnsiString. DataRow2FKDokNag takes back
        /// only the first character, so a stored empty string reads as null.
        /// </summary>
        public char? rozrachTran;
        public string nrPary;
        public string dokTresc;
        public string dokOpis;
        public string rodzajFaktury;
        public string sySchematu;
        public char? jakKth;
        public DateTime? dokDtWysFW;
        public string dokNrFW;
        public DateTime? dokDtSpFW;
        public bool? bezFaktKthFW;
        public char? jakLiczycVat;
        public bool? pozWaluta;
        /// <summary>
        /// dokKorekta and the dokKor fields repeat the five key parts plus a document number; the
        /// code here stores them exactly as given and never checks that a row with that key exists.
        /// </summary>
        public bool? dokKorekta;
        public int? dokKorOkresO;
        public int? dokKorMies;
        public int? dokKorRok;
        public string dokKorDowodNr;
        public int? dokKorDokLp;
        public string dokKorDokNr;
        public string syKrajBanku;
        public string nrBanku;
        public string nrKonta;
        public bool? czyVatWgPozycji;
        /// <summary>
        /// In Dopisz, operZaloz falls back to upr.Login and dataCzasZaloz to the server's GetDate()
        /// when null, while Oper is always upr.Login and DataCzas always GetDate(). Modyfikuj
        /// refreshes only Oper and DataCzas. In both cases the object's oper and dataCzas fields
        /// keep their old values until the row is read again.
        /// </summary>
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Shared by all instances and static methods and null until SetBaza is called, so any
        /// query before that throws a NullReferenceException.
        /// </summary>
        private static DostepBd baza;
        /// <summary>
        /// Supplies Login for the operator columns in Dopisz and Modyfikuj; it must be set through
        /// SetUprawnienia before either runs, and Login must not be null, since its Length sizes
        /// the parameter.
        /// </summary>
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// Shared select prefix that callers extend with " where ...". Its column list is the one
        /// DataRow2FKDokNag reads back, so a new column has to be added here, to the insert and
        /// update statements and to the row mapping together.
        /// </summary>
        const string kolumny = "select OkresO, Rok, Mies, DowodNr, DokLp, SyDokumentu, DokNr, NrKsef, RodzajKsef, KluczObcy, SySlow, Analityka, DokDtWys, DokDtSp, DokDtWp, DokDtOdprCelnej, DokTermZapl, DokIloscDniZapl, DokKwotaTranKsiegiPln, RozrachTran, NrPary, DokTresc, DokOpis, RodzajFaktury, SySchematu, JakKth, DokDtWysFW, DokNrFW, DokDtSpFW, BezFaktKthFW, JakLiczycVat, PozWaluta, DokKorekta, DokKorOkresO, DokKorMies, DokKorRok, DokKorDowodNr, DokKorDokLp, DokKorDokNr, SyKrajBanku, NrBanku, NrKonta, CzyVatWgPozycji, OperZaloz, DataCzasZaloz, Oper, DataCzas from FKDokNag";

        /// <summary>
        /// Leaves every field null; DataRow2FKDokNag starts from this and fills only the columns it
        /// finds.
        /// </summary>
        public FKDokNag()
        {
        }

        /// <summary>
        /// Takes every column in the kolumny order and copies each argument into its field with no
        /// checks or defaults.
        /// </summary>
        public FKDokNag(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp, string syDokumentu, string dokNr, string nrKsef, string rodzajKsef, string kluczObcy, string sySlow, string analityka, DateTime? dokDtWys, DateTime? dokDtSp, DateTime? dokDtWp, DateTime? dokDtOdprCelnej, DateTime? dokTermZapl, int? dokIloscDniZapl, decimal? dokKwotaTranKsiegiPln, char? rozrachTran, string nrPary, string dokTresc, string dokOpis, string rodzajFaktury, string sySchematu, char? jakKth, DateTime? dokDtWysFW, string dokNrFW, DateTime? dokDtSpFW, bool? bezFaktKthFW, char? jakLiczycVat, bool? pozWaluta, bool? dokKorekta, int? dokKorOkresO, int? dokKorMies, int? dokKorRok, string dokKorDowodNr, int? dokKorDokLp, string dokKorDokNr, string syKrajBanku, string nrBanku, string nrKonta, bool? czyVatWgPozycji, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.rok = rok;
            this.mies = mies;
            this.dowodNr = dowodNr;
            this.dokLp = dokLp;
            this.syDokumentu = syDokumentu;
            this.dokNr = dokNr;
            this.nrKsef = nrKsef;
            this.rodzajKsef = rodzajKsef;
            this.kluczObcy = kluczObcy;
            this.sySlow = sySlow;
            this.analityka = analityka;
            this.dokDtWys = dokDtWys;
            this.dokDtSp = dokDtSp;
            this.dokDtWp = dokDtWp;
            this.dokDtOdprCelnej = dokDtOdprCelnej;
            this.dokTermZapl = dokTermZapl;
            this.dokIloscDniZapl = dokIloscDniZapl;
            this.dokKwotaTranKsiegiPln = dokKwotaTranKsiegiPln;
            this.rozrachTran = rozrachTran;
            this.nrPary = nrPary;
            this.dokTresc = dokTresc;
            this.dokOpis = dokOpis;
            this.rodzajFaktury = rodzajFaktury;
            this.sySchematu = sySchematu;
            this.jakKth = jakKth;
            this.dokDtWysFW = dokDtWysFW;
            this.dokNrFW = dokNrFW;
            this.dokDtSpFW = dokDtSpFW;
            this.bezFaktKthFW = bezFaktKthFW;
            this.jakLiczycVat = jakLiczycVat;
            this.pozWaluta = pozWaluta;
            this.dokKorekta = dokKorekta;
            this.dokKorOkresO = dokKorOkresO;
            this.dokKorMies = dokKorMies;
            this.dokKorRok = dokKorRok;
            this.dokKorDowodNr = dokKorDowodNr;
            this.dokKorDokLp = dokKorDokLp;
            this.dokKorDokNr = dokKorDokNr;
            this.syKrajBanku = syKrajBanku;
            this.nrBanku = nrBanku;
            this.nrKonta = nrKonta;
            this.czyVatWgPozycji = czyVatWgPozycji;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Looks up a row by its full key and returns it mapped, or null when none matches. dowodNr
        /// is sent as AnsiString with its length as size, but at least 1: "D12" goes with size 3,
        /// and null goes as DBNull with size 1.
        /// </summary>
        public static FKDokNag DajObiekt(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp)
        {
            DataTable dt = baza.PolDajDT_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), dokLp, DbType.Int16, 2);
            return dt.Rows.Count > 0 ? DataRow2FKDokNag(dt.Rows[0]) : null;
        }

        /// <summary>
        /// Same key parameters as DajObiekt, but only counts matching rows and reports whether the
        /// count is above zero, without reading any columns.
        /// </summary>
        public static bool CzyIstnieje(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp)
        {
            return baza.PolDajInt("select count(*) from FKDokNag where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), dokLp, DbType.Int16, 2) > 0;
        }

        public bool Dopisz()
        {
            // Nulls of every type become DBNull, so absent values are stored as SQL NULL. Booleans
            // go as DbType.Boolean, and isnull(@44, GetDate()) keeps a given creation time,
            // otherwise using the server clock.
            baza.PolBezW("insert into FKDokNag(OkresO, Rok, Mies, DowodNr, DokLp, SyDokumentu, DokNr, NrKsef, RodzajKsef, KluczObcy, SySlow, Analityka, DokDtWys, DokDtSp, DokDtWp, DokDtOdprCelnej, DokTermZapl, DokIloscDniZapl, DokKwotaTranKsiegiPln, RozrachTran, NrPary, DokTresc, DokOpis, RodzajFaktury, SySchematu, JakKth, DokDtWysFW, DokNrFW, DokDtSpFW, BezFaktKthFW, JakLiczycVat, PozWaluta, DokKorekta, DokKorOkresO, DokKorMies, DokKorRok, DokKorDowodNr, DokKorDokLp, DokKorDokNr, SyKrajBanku, NrBanku, NrKonta, CzyVatWgPozycji, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26, @27, @28, @29, @30, @31, @32, @33, @34, @35, @36, @37, @38, @39, @40, @41, @42, @43, isnull(@44, GetDate()), @45, GetDate())",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2,
                syDokumentu ?? (object)DBNull.Value, DbType.AnsiString, syDokumentu == null ? 1 : Math.Max(1, syDokumentu.Length),
                dokNr ?? (object)DBNull.Value, DbType.AnsiString, dokNr == null ? 1 : Math.Max(1, dokNr.Length),
                nrKsef ?? (object)DBNull.Value, DbType.AnsiString, nrKsef == null ? 1 : Math.Max(1, nrKsef.Length),
                rodzajKsef ?? (object)DBNull.Value, DbType.AnsiString, rodzajKsef == null ? 1 : Math.Max(1, rodzajKsef.Length),
                kluczObcy ?? (object)DBNull.Value, DbType.AnsiString, kluczObcy == null ? 1 : Math.Max(1, kluczObcy.Length),
                sySlow ?? (object)DBNull.Value, DbType.AnsiString, sySlow == null ? 1 : Math.Max(1, sySlow.Length),
                analityka ?? (object)DBNull.Value, DbType.AnsiString, analityka == null ? 1 : Math.Max(1, analityka.Length),
                dokDtWys ?? (object)DBNull.Value, DbType.DateTime, 8,
                dokDtSp ?? (object)DBNull.Value, DbType.DateTime, 8,
                dokDtWp ?? (object)DBNull.Value, DbType.DateTime, 8,
                dokDtOdprCelnej ?? (object)DBNull.Value, DbType.DateTime, 8,
                dokTermZapl ?? (object)DBNull.Value, DbType.DateTime, 8,
                dokIloscDniZapl ?? (object)DBNull.Value, DbType.Int32, 4,
                dokKwotaTranKsiegiPln ?? (object)DBNull.Value, DbType.Decimal, 17,
                rozrachTran == null || rozrachTran == '\0' ? (object)DBNull.Value : rozrachTran.ToString(), DbType.AnsiString, 1,
                nrPary ?? (object)DBNull.Value, DbType.AnsiString, nrPary == null ? 1 : Math.Max(1, nrPary.Length),
                dokTresc ?? (object)DBNull.Value, DbType.AnsiString, dokTresc == null ? 1 : Math.Max(1, dokTresc.Length),
                dokOpis ?? (object)DBNull.Value, DbType.AnsiString, dokOpis == null ? 1 : Math.Max(1, dokOpis.Length),
                rodzajFaktury ?? (object)DBNull.Value, DbType.AnsiString, rodzajFaktury == null ? 1 : Math.Max(1, rodzajFaktury.Length),
                sySchematu ?? (object)DBNull.Value, DbType.AnsiString, sySchematu == null ? 1 : Math.Max(1, sySchematu.Length),
                jakKth == null || jakKth == '\0' ? (object)DBNull.Value : jakKth.ToString(), DbType.AnsiString, 1,
                dokDtWysFW ?? (object)DBNull.Value, DbType.DateTime, 8,
                dokNrFW ?? (object)DBNull.Value, DbType.AnsiString, dokNrFW == null ? 1 : Math.Max(1, dokNrFW.Length),
                dokDtSpFW ?? (object)DBNull.Value, DbType.DateTime, 8,
                bezFaktKthFW ?? (object)DBNull.Value, DbType.Boolean, 1,
                jakLiczycVat == null || jakLiczycVat == '\0' ? (object)DBNull.Value : jakLiczycVat.ToString(), DbType.AnsiString, 1,
                pozWaluta ?? (object)DBNull.Value, DbType.Boolean, 1,
                dokKorekta ?? (object)DBNull.Value, DbType.Boolean, 1,
                dokKorOkresO ?? (object)DBNull.Value, DbType.Int16, 2,
                dokKorMies ?? (object)DBNull.Value, DbType.Int16, 2,
                dokKorRok ?? (object)DBNull.Value, DbType.Int16, 2,
                dokKorDowodNr ?? (object)DBNull.Value, DbType.AnsiString, dokKorDowodNr == null ? 1 : Math.Max(1, dokKorDowodNr.Length),
                dokKorDokLp ?? (object)DBNull.Value, DbType.Int16, 2,
                dokKorDokNr ?? (object)DBNull.Value, DbType.AnsiString, dokKorDokNr == null ? 1 : Math.Max(1, dokKorDokNr.Length),
                syKrajBanku ?? (object)DBNull.Value, DbType.AnsiString, syKrajBanku == null ? 1 : Math.Max(1, syKrajBanku.Length),
                nrBanku ?? (object)DBNull.Value, DbType.AnsiString, nrBanku == null ? 1 : Math.Max(1, nrBanku.Length),
                nrKonta ?? (object)DBNull.Value, DbType.AnsiString, nrKonta == null ? 1 : Math.Max(1, nrKonta.Length),
                czyVatWgPozycji ?? (object)DBNull.Value, DbType.Boolean, 1,
                operZaloz ?? upr.Login, DbType.AnsiString, (operZaloz ?? upr.Login).Length,
                dataCzasZaloz ?? (object)DBNull.Value, DbType.DateTime, 8,
                upr.Login, DbType.AnsiString, upr.Login.Length);
            return true;
        }

        public bool Modyfikuj()
        {
            // Unlike Dopisz, OperZaloz here falls back to DBNull rather than upr.Login, so a null
            // operZaloz on the object clears the stored creator; DataCzasZaloz is likewise written
            // as is.
            baza.PolBezW("update FKDokNag set OkresO=@0, Rok=@1, Mies=@2, DowodNr=@3, DokLp=@4, SyDokumentu=@5, DokNr=@6, NrKsef=@7, RodzajKsef=@8, KluczObcy=@9, SySlow=@10, Analityka=@11, DokDtWys=@12, DokDtSp=@13, DokDtWp=@14, DokDtOdprCelnej=@15, DokTermZapl=@16, DokIloscDniZapl=@17, DokKwotaTranKsiegiPln=@18, RozrachTran=@19, NrPary=@20, DokTresc=@21, DokOpis=@22, RodzajFaktury=@23, SySchematu=@24, JakKth=@25, DokDtWysFW=@26, DokNrFW=@27, DokDtSpFW=@28, BezFaktKthFW=@29, JakLiczycVat=@30, PozWaluta=@31, DokKorekta=@32, DokKorOkresO=@33, DokKorMies=@34, DokKorRok=@35, DokKorDowodNr=@36, DokKorDokLp=@37, DokKorDokNr=@38, SyKrajBanku=@39, NrBanku=@40, NrKonta=@41, CzyVatWgPozycji=@42, OperZaloz=@43, DataCzasZaloz=@44, Oper=@45, DataCzas=GetDate() where OkresO=@46 and Rok=@47 and Mies=@48 and DowodNr=@49 and DokLp=@50",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2,
                syDokumentu ?? (object)DBNull.Value, DbType.AnsiString, syDokumentu == null ? 1 : Math.Max(1, syDokumentu.Length),
                dokNr ?? (object)DBNull.Value, DbType.AnsiString, dokNr == null ? 1 : Math.Max(1, dokNr.Length),
                nrKsef ?? (object)DBNull.Value, DbType.AnsiString, nrKsef == null ? 1 : Math.Max(1, nrKsef.Length),
                rodzajKsef ?? (object)DBNull.Value, DbType.AnsiString, rodzajKsef == null ? 1 : Math.Max(1, rodzajKsef.Length),
                kluczObcy ?? (object)DBNull.Value, DbType.AnsiString, kluczObcy == null ? 1 : Math.Max(1, kluczObcy.Length),
                sySlow ?? (object)DBNull.Value, DbType.AnsiString, sySlow == null ? 1 : Math.Max(1, sySlow.Length),
                analityka ?? (object)DBNull.Value, DbType.AnsiString, analityka == null ? 1 : Math.Max(1, analityka.Length),
                dokDtWys ?? (object)DBNull.Value, DbType.DateTime, 8,
                dokDtSp ?? (object)DBNull.Value, DbType.DateTime, 8,
                dokDtWp ?? (object)DBNull.Value, DbType.DateTime, 8,
                dokDtOdprCelnej ?? (object)DBNull.Value, DbType.DateTime, 8,
                dokTermZapl ?? (object)DBNull.Value, DbType.DateTime, 8,
                dokIloscDniZapl ?? (object)DBNull.Value, DbType.Int32, 4,
                dokKwotaTranKsiegiPln ?? (object)DBNull.Value, DbType.Decimal, 17,
                rozrachTran == null || rozrachTran == '\0' ? (object)DBNull.Value : rozrachTran.ToString(), DbType.AnsiString, 1,
                nrPary ?? (object)DBNull.Value, DbType.AnsiString, nrPary == null ? 1 : Math.Max(1, nrPary.Length),
                dokTresc ?? (object)DBNull.Value, DbType.AnsiString, dokTresc == null ? 1 : Math.Max(1, dokTresc.Length),
                dokOpis ?? (object)DBNull.Value, DbType.AnsiString, dokOpis == null ? 1 : Math.Max(1, dokOpis.Length),
                rodzajFaktury ?? (object)DBNull.Value, DbType.AnsiString, rodzajFaktury == null ? 1 : Math.Max(1, rodzajFaktury.Length),
                sySchematu ?? (object)DBNull.Value, DbType.AnsiString, sySchematu == null ? 1 : Math.Max(1, sySchematu.Length),
                jakKth == null || jakKth == '\0' ? (object)DBNull.Value : jakKth.ToString(), DbType.AnsiString, 1,
                dokDtWysFW ?? (object)DBNull.Value, DbType.DateTime, 8,
                dokNrFW ?? (object)DBNull.Value, DbType.AnsiString, dokNrFW == null ? 1 : Math.Max(1, dokNrFW.Length),
                dokDtSpFW ?? (object)DBNull.Value, DbType.DateTime, 8,
                bezFaktKthFW ?? (object)DBNull.Value, DbType.Boolean, 1,
                jakLiczycVat == null || jakLiczycVat == '\0' ? (object)DBNull.Value : jakLiczycVat.ToString(), DbType.AnsiString, 1,
                pozWaluta ?? (object)DBNull.Value, DbType.Boolean, 1,
                dokKorekta ?? (object)DBNull.Value, DbType.Boolean, 1,
                dokKorOkresO ?? (object)DBNull.Value, DbType.Int16, 2,
                dokKorMies ?? (object)DBNull.Value, DbType.Int16, 2,
                dokKorRok ?? (object)DBNull.Value, DbType.Int16, 2,
                dokKorDowodNr ?? (object)DBNull.Value, DbType.AnsiString, dokKorDowodNr == null ? 1 : Math.Max(1, dokKorDowodNr.Length),
                dokKorDokLp ?? (object)DBNull.Value, DbType.Int16, 2,
                dokKorDokNr ?? (object)DBNull.Value, DbType.AnsiString, dokKorDokNr == null ? 1 : Math.Max(1, dokKorDokNr.Length),
                syKrajBanku ?? (object)DBNull.Value, DbType.AnsiString, syKrajBanku == null ? 1 : Math.Max(1, syKrajBanku.Length),
                nrBanku ?? (object)DBNull.Value, DbType.AnsiString, nrBanku == null ? 1 : Math.Max(1, nrBanku.Length),
                nrKonta ?? (object)DBNull.Value, DbType.AnsiString, nrKonta == null ? 1 : Math.Max(1, nrKonta.Length),
                czyVatWgPozycji ?? (object)DBNull.Value, DbType.Boolean, 1,
                operZaloz ?? (object)DBNull.Value, DbType.AnsiString, operZaloz == null ? 1 : Math.Max(1, operZaloz.Length),
                dataCzasZaloz ?? (object)DBNull.Value, DbType.DateTime, 8,
                upr.Login, DbType.AnsiString, upr.Login.Length,
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2);
            return true;
        }

        /// <summary>
        /// Deletes the row with the object's key and returns true once the statement returns,
        /// without checking how many rows were removed.
        /// </summary>
        public bool Usun()
        {
            baza.PolBezW("delete from FKDokNag where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), dokLp, DbType.Int16, 2);
            return true;
        }

        /// <summary>
        /// Builds an object from any DataRow. A column is copied only when the row's table has it
        /// and its value is not DBNull, so rows from narrower selects map without errors and leave
        /// the missing fields null. Integer columns go through Convert.ToInt32, so Int16 values
        /// come back as int.
        /// </summary>
        public static FKDokNag DataRow2FKDokNag(DataRow dr)
        {
            FKDokNag ob = new FKDokNag();
            if (dr.Table.Columns.Contains("OkresO") && !dr.IsNull("OkresO")) ob.okresO = Convert.ToInt32(dr["OkresO"]);
            if (dr.Table.Columns.Contains("Rok") && !dr.IsNull("Rok")) ob.rok = Convert.ToInt32(dr["Rok"]);
            if (dr.Table.Columns.Contains("Mies") && !dr.IsNull("Mies")) ob.mies = Convert.ToInt32(dr["Mies"]);
            if (dr.Table.Columns.Contains("DowodNr") && !dr.IsNull("DowodNr")) ob.dowodNr = dr["DowodNr"].ToString();
            if (dr.Table.Columns.Contains("DokLp") && !dr.IsNull("DokLp")) ob.dokLp = Convert.ToInt32(dr["DokLp"]);
            if (dr.Table.Columns.Contains("SyDokumentu") && !dr.IsNull("SyDokumentu")) ob.syDokumentu = dr["SyDokumentu"].ToString();
            if (dr.Table.Columns.Contains("DokNr") && !dr.IsNull("DokNr")) ob.dokNr = dr["DokNr"].ToString();
            if (dr.Table.Columns.Contains("NrKsef") && !dr.IsNull("NrKsef")) ob.nrKsef = dr["NrKsef"].ToString();
            if (dr.Table.Columns.Contains("RodzajKsef") && !dr.IsNull("RodzajKsef")) ob.rodzajKsef = dr["RodzajKsef"].ToString();
            if (dr.Table.Columns.Contains("KluczObcy") && !dr.IsNull("KluczObcy")) ob.kluczObcy = dr["KluczObcy"].ToString();
            if (dr.Table.Columns.Contains("SySlow") && !dr.IsNull("SySlow")) ob.sySlow = dr["SySlow"].ToString();
            if (dr.Table.Columns.Contains("Analityka") && !dr.IsNull("Analityka")) ob.analityka = dr["Analityka"].ToString();
            if (dr.Table.Columns.Contains("DokDtWys") && !dr.IsNull("DokDtWys")) ob.dokDtWys = Convert.ToDateTime(dr["DokDtWys"]);
            if (dr.Table.Columns.Contains("DokDtSp") && !dr.IsNull("DokDtSp")) ob.dokDtSp = Convert.ToDateTime(dr["DokDtSp"]);
            if (dr.Table.Columns.Contains("DokDtWp") && !dr.IsNull("DokDtWp")) ob.dokDtWp = Convert.ToDateTime(dr["DokDtWp"]);
            if (dr.Table.Columns.Contains("DokDtOdprCelnej") && !dr.IsNull("DokDtOdprCelnej")) ob.dokDtOdprCelnej = Convert.ToDateTime(dr["DokDtOdprCelnej"]);
            if (dr.Table.Columns.Contains("DokTermZapl") && !dr.IsNull("DokTermZapl")) ob.dokTermZapl = Convert.ToDateTime(dr["DokTermZapl"]);
            if (dr.Table.Columns.Contains("DokIloscDniZapl") && !dr.IsNull("DokIloscDniZapl")) ob.dokIloscDniZapl = Convert.ToInt32(dr["DokIloscDniZapl"]);
            if (dr.Table.Columns.Contains("DokKwotaTranKsiegiPln") && !dr.IsNull("DokKwotaTranKsiegiPln")) ob.dokKwotaTranKsiegiPln = Convert.ToDecimal(dr["DokKwotaTranKsiegiPln"]);
            // ToString()[0] keeps only the first character, so a stored "AB" would read back as
            // 'A', and an empty string becomes null rather than '\0'.
            if (dr.Table.Columns.Contains("RozrachTran") && !dr.IsNull("RozrachTran")) ob.rozrachTran = dr["RozrachTran"].ToString().Length > 0 ? dr["RozrachTran"].ToString()[0] : (char?)null;
            if (dr.Table.Columns.Contains("NrPary") && !dr.IsNull("NrPary")) ob.nrPary = dr["NrPary"].ToString();
            if (dr.Table.Columns.Contains("DokTresc") && !dr.IsNull("DokTresc")) ob.dokTresc = dr["DokTresc"].ToString();
            if (dr.Table.Columns.Contains("DokOpis") && !dr.IsNull("DokOpis")) ob.dokOpis = dr["DokOpis"].ToString();
            if (dr.Table.Columns.Contains("RodzajFaktury") && !dr.IsNull("RodzajFaktury")) ob.rodzajFaktury = dr["RodzajFaktury"].ToString();
            if (dr.Table.Columns.Contains("SySchematu") && !dr.IsNull("SySchematu")) ob.sySchematu = dr["SySchematu"].ToString();
            if (dr.Table.Columns.Contains("JakKth") && !dr.IsNull("JakKth")) ob.jakKth = dr["JakKth"].ToString().Length > 0 ? dr["JakKth"].ToString()[0] : (char?)null;
            if (dr.Table.Columns.Contains("DokDtWysFW") && !dr.IsNull("DokDtWysFW")) ob.dokDtWysFW = Convert.ToDateTime(dr["DokDtWysFW"]);
            if (dr.Table.Columns.Contains("DokNrFW") && !dr.IsNull("DokNrFW")) ob.dokNrFW = dr["DokNrFW"].ToString();
            if (dr.Table.Columns.Contains("DokDtSpFW") && !dr.IsNull("DokDtSpFW")) ob.dokDtSpFW = Convert.ToDateTime(dr["DokDtSpFW"]);
            if (dr.Table.Columns.Contains("BezFaktKthFW") && !dr.IsNull("BezFaktKthFW")) ob.bezFaktKthFW = Convert.ToBoolean(dr["BezFaktKthFW"]);
            if (dr.Table.Columns.Contains("JakLiczycVat") && !dr.IsNull("JakLiczycVat")) ob.jakLiczycVat = dr["JakLiczycVat"].ToString().Length > 0 ? dr["JakLiczycVat"].ToString()[0] : (char?)null;
            if (dr.Table.Columns.Contains("PozWaluta") && !dr.IsNull("PozWaluta")) ob.pozWaluta = Convert.ToBoolean(dr["PozWaluta"]);
            if (dr.Table.Columns.Contains("DokKorekta") && !dr.IsNull("DokKorekta")) ob.dokKorekta = Convert.ToBoolean(dr["DokKorekta"]);
            if (dr.Table.Columns.Contains("DokKorOkresO") && !dr.IsNull("DokKorOkresO")) ob.dokKorOkresO = Convert.ToInt32(dr["DokKorOkresO"]);
            if (dr.Table.Columns.Contains("DokKorMies") && !dr.IsNull("DokKorMies")) ob.dokKorMies = Convert.ToInt32(dr["DokKorMies"]);
            if (dr.Table.Columns.Contains("DokKorRok") && !dr.IsNull("DokKorRok")) ob.dokKorRok = Convert.ToInt32(dr["DokKorRok"]);
            if (dr.Table.Columns.Contains("DokKorDowodNr") && !dr.IsNull("DokKorDowodNr")) ob.dokKorDowodNr = dr["DokKorDowodNr"].ToString();
            if (dr.Table.Columns.Contains("DokKorDokLp") && !dr.IsNull("DokKorDokLp")) ob.dokKorDokLp = Convert.ToInt32(dr["DokKorDokLp"]);
            if (dr.Table.Columns.Contains("DokKorDokNr") && !dr.IsNull("DokKorDokNr")) ob.dokKorDokNr = dr["DokKorDokNr"].ToString();
            if (dr.Table.Columns.Contains("SyKrajBanku") && !dr.IsNull("SyKrajBanku")) ob.syKrajBanku = dr["SyKrajBanku"].ToString();
            if (dr.Table.Columns.Contains("NrBanku") && !dr.IsNull("NrBanku")) ob.nrBanku = dr["NrBanku"].ToString();
            if (dr.Table.Columns.Contains("NrKonta") && !dr.IsNull("NrKonta")) ob.nrKonta = dr["NrKonta"].ToString();
            if (dr.Table.Columns.Contains("CzyVatWgPozycji") && !dr.IsNull("CzyVatWgPozycji")) ob.czyVatWgPozycji = Convert.ToBoolean(dr["CzyVatWgPozycji"]);
            if (dr.Table.Columns.Contains("OperZaloz") && !dr.IsNull("OperZaloz")) ob.operZaloz = dr["OperZaloz"].ToString();
            if (dr.Table.Columns.Contains("DataCzasZaloz") && !dr.IsNull("DataCzasZaloz")) ob.dataCzasZaloz = Convert.ToDateTime(dr["DataCzasZaloz"]);
            if (dr.Table.Columns.Contains("Oper") && !dr.IsNull("Oper")) ob.oper = dr["Oper"].ToString();
            if (dr.Table.Columns.Contains("DataCzas") && !dr.IsNull("DataCzas")) ob.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return ob;
        }

        /// <summary>Wiersze dowodu do tabeli FKDokNag zbioru (do modyfikacji dowodu)</summary>
        public static DataSet DajWszystkoModyfikacja(DataSet ds, FKDowNag dowod)
        {
            // Loads every document of the given dowod, all DokLp values, into the "FKDokNag" table
            // of ds and returns the result of PolDajDS_DA. dowod.dowodNr must not be null, since
            // its Length sizes the parameter.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3", "FKDokNag", ds,
                dowod.okresO, DbType.Int16, 2, dowod.rok, DbType.Int16, 2, dowod.mies, DbType.Int16, 2, dowod.dowodNr, DbType.AnsiString, dowod.dowodNr.Length);
        }


        /// <summary>
        /// Turns plain values into the value, DbType, size triples that baza expects. A string or
        /// null becomes an AnsiString of size max(1, length), with null sent as "". Anything else
        /// is sent as Int16 with size 2. A null int? boxes to null and so also becomes "". Example:
        /// Par(1, 2024, 3, "D7", "F/1") yields 15 items: 1,Int16,2, 2024,Int16,2, 3,Int16,2,
        /// "D7",AnsiString,2, "F/1",AnsiString,3.
        /// </summary>
        static List<object> Par(params object[] wartosci)
        {
            List<object> p = new List<object>();
            // Triples are appended in argument order, so argument i becomes parameter @i in the
            // statement text.
            foreach (object w in wartosci)
            {
                if (w is string || w == null)
                    p.AddRange(new object[] { w ?? "", DbType.AnsiString, Math.Max(1, ((string)w ?? "").Length) });
                else
                    p.AddRange(new object[] { w, DbType.Int16, 2 });
            }
            return p;
        }

        /// <summary>Dokument dowodu o numerze dokumentu albo null</summary>
        public static FKDokNag DajObiektDokNr(int? okresO, int? rok, int? mies, string dowodNr, string dokNr)
        {
            // Matches on the document number inside one dowod instead of DokLp. The query has no
            // order by, so when several rows share the number, the one returned is whichever row
            // the database yields first.
            DataTable dt = baza.PolDajDT_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokNr=@4", Par(okresO, rok, mies, dowodNr, dokNr).ToArray());
            return dt.Rows.Count > 0 ? DataRow2FKDokNag(dt.Rows[0]) : null;
        }

        /// <summary>Dokumenty miesiąca o numerze dokumentu</summary>
        public static FKDokNag[] DajObiektyDokNr(int? okresO, int? rok, int? mies, string dokNr)
        {
            // Returns every document of the month with that number across all dowody, handing
            // DataRow2FKDokNag to DataTable2Obiekt as the row converter.
            return baza.PolDajDT_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DokNr=@3", Par(okresO, rok, mies, dokNr).ToArray()).DataTable2Obiekt(DataRow2FKDokNag);
        }

        /// <summary>Czy jest dokument o numerze KSeF</summary>
        public static bool CzyIstniejeNrKsef(string nrKsef)
        {
            // Null or empty numbers return false without a query. Otherwise a row with the same
            // NrKsef in any period of the whole table counts.
            return !string.IsNullOrEmpty(nrKsef) && baza.PolDajInt("select count(*) from FKDokNag where NrKsef=@0", Par(nrKsef).ToArray()) > 0;
        }

        /// <summary>
        /// Exclusion appended to a condition to leave out one document by its full key; Czy fills
        /// the placeholders with the parameter numbers that follow the condition's own values.
        /// </summary>
        const string pominDok = " and not (OkresO=@{0} and Rok=@{1} and Mies=@{2} and DowodNr=@{3} and DokLp=@{4})";

        static bool Czy(string warunek, object[] wartosci, int? okresOPom, int? rokPom, int? miesPom, string dowodNrPom, int? dokLpPom)
        {
            int n = wartosci.Length;
            List<object> p = Par(wartosci);
            p.AddRange(Par(okresOPom, rokPom, miesPom, dowodNrPom, dokLpPom));
            return baza.PolDajInt("select count(*) from FKDokNag where " + warunek + string.Format(pominDok, n, n + 1, n + 2, n + 3, n + 4), p.ToArray()) > 0;
        }

        /// <summary>Czy w miesiącu jest inny dokument kontrahenta (słownik, analityka) o tym numerze</summary>
        public static bool CzyIstniejeOkresORokMiesSySlowAnalitykaDokNrPominDok(int? okresO, int? rok, int? mies, string sySlow, string analityka, string dokNr,
            int? okresOPom, int? rokPom, int? miesPom, string dowodNrPom, int? dokLpPom)
        {
            // Looks for another document within one month that has the same dictionary, analityka
            // and document number. Passing the edited document's own key as the Pom arguments
            // keeps it from counting itself.
            return Czy("OkresO=@0 and Rok=@1 and Mies=@2 and SySlow=@3 and Analityka=@4 and DokNr=@5", new object[] { okresO, rok, mies, sySlow, analityka, dokNr },
                okresOPom, rokPom, miesPom, dowodNrPom, dokLpPom);
        }

        /// <summary>Czy w okresie obrachunkowym jest inny dokument kontrahenta (słownik, analityka) o tym numerze</summary>
        public static bool CzyIstniejeOkresOSySlowAnalitykaDokNrPominDok(int? okresO, string sySlow, string analityka, string dokNr,
            int? okresOPom, int? rokPom, int? miesPom, string dowodNrPom, int? dokLpPom)
        {
            // Same check as above without Rok and Mies, so it spans every month that shares the
            // OkresO.
            return Czy("OkresO=@0 and SySlow=@1 and Analityka=@2 and DokNr=@3", new object[] { okresO, sySlow, analityka, dokNr },
                okresOPom, rokPom, miesPom, dowodNrPom, dokLpPom);
        }

        /// <summary>
        /// Subquery tying FKDokKontrahenci to the outer FKDokNag row on all five key columns, with
        /// NIP compared to the parameter whose number goes into {0}; a document matches only when
        /// at least one of its rows there carries that NIP.
        /// </summary>
        const string nipKth = "exists (select 1 from FKDokKontrahenci k where k.OkresO=FKDokNag.OkresO and k.Rok=FKDokNag.Rok and k.Mies=FKDokNag.Mies" +
            " and k.DowodNr=FKDokNag.DowodNr and k.DokLp=FKDokNag.DokLp and k.NIP=@{0})";

        /// <summary>Czy w miesiącu jest inny dokument kontrahenta o NIP i numerze</summary>
        public static bool CzyIstniejeOkresORokMiesNipKthDokNrPominDok(int? okresO, int? rok, int? mies, string nip, string dokNr,
            int? okresOPom, int? rokPom, int? miesPom, string dowodNrPom, int? dokLpPom)
        {
            // nip is the fourth value, so nipKth is formatted with 3 and DokNr uses @4. The text
            // mentions @4 before @3, which works because the numbers follow the value array rather
            // than the order in the text.
            return Czy("OkresO=@0 and Rok=@1 and Mies=@2 and DokNr=@4 and " + string.Format(nipKth, 3), new object[] { okresO, rok, mies, nip, dokNr },
                okresOPom, rokPom, miesPom, dowodNrPom, dokLpPom);
        }

        /// <summary>Czy w okresie obrachunkowym jest inny dokument kontrahenta o NIP i numerze</summary>
        public static bool CzyIstniejeOkresONipKthDokNrPominDok(int? okresO, string nip, string dokNr,
            int? okresOPom, int? rokPom, int? miesPom, string dowodNrPom, int? dokLpPom)
        {
            // Here nip is @1 and dokNr @2 in the value array, hence format index 1; the excluded
            // key then takes @3 to @7.
            return Czy("OkresO=@0 and DokNr=@2 and " + string.Format(nipKth, 1), new object[] { okresO, nip, dokNr },
                okresOPom, rokPom, miesPom, dowodNrPom, dokLpPom);
        }
    }
}
