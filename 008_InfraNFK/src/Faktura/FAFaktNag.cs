/*
 * Maps one invoice header row of FAFaktNag onto public fields and handles every read and write of
 * that table. The baza connection and upr user are static, shared by all instances, and set once
 * through the setters. Reads go through RekordFA.Pierwszy or ZWiersza. Writes stamp oper and
 * dataCzas before RekordFA.Dopisz or Modyfikuj, and deletes remove child tables first inside one
 * transaction. Parameters go as flat triples of value, DbType and size, so the n-th triple binds
 * to @n. FormatujNumer turns numbers into text and OdkodujNrFaktTekst parses them back; FAKorNag
 * reuses both helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Faktura
{
    /// <summary>
    /// Nagłówek faktury (tabela FAFaktNag), klucz: rejestr, numer, rok i miesiąc sprzedaży
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FAFaktNag
    {
        /// <summary>
        /// Every query dereferences this field, so SetBaza must run before any data access.
        /// </summary>
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// rejestrFaktur, nrFaktury, rokSprzedazy and miesiacSprzedazy form the row key that Klucz
        /// and ParKlucza bind in this order.
        /// </summary>
        public string rejestrFaktur = "";
        public int? nrFaktury = 0;
        public int? rokSprzedazy = 0;
        public int? miesiacSprzedazy = 0;
        public string formatNumeruFaktury = "";
        public string znakRozdzielajacy = "";
        public DateTime? dataSprzedazy;
        public DateTime? dataWystawienia;
        public string miejsceWystawienia = "";
        public string sposobZaplaty = "";
        public string nazwaSposobuZaplaty = "";
        public string typZaplaty = "";
        public DateTime? terminZaplaty;
        public string wystawilUpowazniony = "";
        public bool? wydrukowano = false;
        public string zamowienieOferta = "";
        public string srodekTransportu = "";
        public string pole30 = "";
        public string tekstDodatkowy = "";
        /// <summary>
        /// These are the defaults for a new header: PLN, rate 1 and amount 0. SprawdzSumyWgStawek
        /// overwrites walutaKwota with the gross total of the positions.
        /// </summary>
        public string walutaSymbol = "PLN";
        public decimal? walutaKwota = 0m;
        public decimal? walutaPrzelwZl = 1m;
        public string nrTabeliKursow = "";
        public int? nrParag = 0;
        public string nrKasyFis = "";
        /// <summary>
        /// DajNiezaksiegowanaKwote counts a header as not yet transferred when this column is null
        /// or false.
        /// </summary>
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
        public string odbiorcaSySlow = "";
        public string odbiorcaSyKth = "";
        public char odbiorcaTypKth = ' ';
        public string odbiorcaSyKraj = "";
        public string odbiorcaNaSkrKth = "";
        public string odbiorcaNaKth1 = "";
        public string odbiorcaNaKth2 = "";
        public string odbiorcaNaKth3 = "";
        public string odbiorcaNaKth4 = "";
        public string odbiorcaNaKth5 = "";
        public string odbiorcaNaKth6 = "";
        public string odbiorcaKodPoczt = "";
        public string odbiorcaPoczta = "";
        public string odbiorcaMiejscowosc = "";
        public string odbiorcaUlica = "";
        public string odbiorcaNrDomu = "";
        public string odbiorcaNrLokalu = "";
        public string odbiorcaNIP = "";
        public string oper = "";
        public DateTime? dataCzas;

        /// <summary>
        /// The reads, the total update and the cascading deletes all share this key filter. Its
        /// placeholders must line up with the triple order from ParKlucza.
        /// </summary>
        const string Klucz = " where RejestrFaktur=@0 and NrFaktury=@1 and RokSprzedazy=@2 and MiesiacSprzedazy=@3";

        static object[] ParKlucza(string rejestr, int? nr, int? rok, int? mies)
        {
            // Builds four (value, DbType, size) triples bound to @0..@3. A null register gets size
            // 1 instead of a length, and the Int32 parts always use size 4.
            return new object[] { rejestr, DbType.AnsiString, rejestr == null ? 1 : rejestr.Length,
                nr, DbType.Int32, 4, rok, DbType.Int32, 4, mies, DbType.Int32, 4 };
        }

        public static FAFaktNag DajObiekt(string rejestrFaktur, int? nrFaktury, int? rokSprzedazy, int? miesiacSprzedazy)
        {
            return RekordFA.Pierwszy<FAFaktNag>(baza.PolDajDT_DA("select * from FAFaktNag" + Klucz,
                ParKlucza(rejestrFaktur, nrFaktury, rokSprzedazy, miesiacSprzedazy)));
        }

        /// <summary>Faktury z miesięcy sprzedaży od - do (włącznie) w tabeli FAFaktNag zbioru ds</summary>
        public static DataSet DajWszystko(int rokOd, int miesOd, int rokDo, int miesDo, DataSet ds)
        {
            // Encodes year and month as year*100+month, so one BETWEEN covers ranges that cross a
            // year. For example, 2025/11 to 2026/02 becomes 202511..202602, which includes
            // December and January. Rows are loaded into ds under the name FAFaktNag.
            return baza.PolDajDS_DA("select * from FAFaktNag where RokSprzedazy*100+MiesiacSprzedazy between @0 and @1 " +
                "order by RejestrFaktur, RokSprzedazy, MiesiacSprzedazy, NrFaktury", "FAFaktNag", ds,
                rokOd * 100 + miesOd, DbType.Int32, 4, rokDo * 100 + miesDo, DbType.Int32, 4);
        }

        public static FAFaktNag DataRow2FAFaktNag(DataRow dr)
        {
            // Maps a row that is already loaded, for example by DajWszystko, without another
            // query.
            return RekordFA.ZWiersza<FAFaktNag>(dr);
        }

        /// <summary>Numer faktury jako tekst według formatu rejestru</summary>
        /// <summary>Wypełnia puste pola nowej faktury: teksty pustym tekstem, znaczniki fałszem, kwoty zerem (klucz i daty bez zmian)</summary>
        public void WpiszPuste()
        {
            // Reflection over the public instance fields covers any field added to the class.
            // int?, DateTime? and char fields are never changed, so the key and the dates stay as
            // they are.
            foreach (System.Reflection.FieldInfo p in GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
            {
                // A field that already holds a value, including an initializer default, is kept.
                if (p.GetValue(this) != null) continue;
                if (p.FieldType == typeof(string)) p.SetValue(this, "");
                else if (p.FieldType == typeof(bool?)) p.SetValue(this, false);
                else if (p.FieldType == typeof(decimal?)) p.SetValue(this, 0m);
            }
        }

        public string DajNrFaktText()
        {
            // Uses this header's own format and separator. For example, "NMR" with "/" for number
            // 12, month 3 and year 2026 gives "12/03/2026".
            return FormatujNumer(formatNumeruFaktury, znakRozdzielajacy, rejestrFaktur, nrFaktury, miesiacSprzedazy, rokSprzedazy);
        }

        /// <summary>Numer dowodu księgowego faktury: symbol rejestru i numer faktury</summary>
        public string DajNrDokum()
        {
            // Produces "FV 12/03/2026" for register "FV". OdkodujNrFaktTekst accepts this form and
            // strips the prefix.
            return (rejestrFaktur ?? "").Trim() + " " + DajNrFaktText();
        }

        /// <summary>
        /// Kwota brutto (netto + VAT pozycji) faktur płatnika sySlow/syKth z rejestrów rejestry, wystawionych do dnia
        /// dataDo, jeszcze nieprzeniesionych do FK (PrzetranDoFK); null, gdy takich faktur nie ma
        /// </summary>
        public static decimal? DajNiezaksiegowanaKwoteFakturDlaKontrahentaDlaWody(string sySlow, string syKth, string[] rejestry, DateTime dataDo, int formatNumeruFK)
        {
            // Passes the invoice header and position tables, their key columns and the issue-date
            // column to the shared helper. FAKorNag calls the same helper for corrections.
            return DajNiezaksiegowanaKwote(baza, "FAFaktNag", "FAFaktPoz", "RejestrFaktur", "NrFaktury", "RokSprzedazy", "MiesiacSprzedazy", "DataWystawienia",
                sySlow, syKth, rejestry, dataDo);
        }

        /// <summary>Suma netto + VAT pozycji nieprzeniesionych do FK dokumentów płatnika z rejestrów, z datą do dataDo</summary>
        internal static decimal? DajNiezaksiegowanaKwote(DostepBd baza, string nag, string poz, string rejestr, string nr, string rok, string mies, string data,
            string sySlow, string syKth, string[] rejestry, DateTime dataDo)
        {
            // Without registers no IN list can be built, so null is returned without a query, the
            // same as when nothing matches.
            if (rejestry == null || rejestry.Length == 0) return null;
            // The fixed triples bind @0 sySlow, @1 syKth, @2 dataDo and @3 false for the
            // not-yet-transferred test.
            var par = new List<object> { sySlow, DbType.AnsiString, sySlow == null ? 1 : sySlow.Length, syKth, DbType.AnsiString, syKth == null ? 1 : syKth.Length,
                dataDo, DbType.DateTime, 8, false, DbType.Boolean, 1 };
            var znaczniki = new List<string>();
            foreach (string r in rejestry)
            {
                // Each register's placeholder is the triple index it is about to take. With four
                // fixed triples, registers {"A","B"} become @4 and @5.
                znaczniki.Add("@" + (par.Count / 3));
                par.AddRange(new object[] { r, DbType.AnsiString, r == null ? 1 : r.Length });
            }
            // Positions are joined on all four key columns, so the sum covers every position of
            // each matching header. A header without positions adds nothing.
            DataTable dt = baza.PolDajDT_DA("select sum(p.NettoWartosc + p.VatWartosc) as Kwota from " + nag + " n join " + poz +
                " p on p." + rejestr + "=n." + rejestr + " and p." + nr + "=n." + nr + " and p." + rok + "=n." + rok + " and p." + mies + "=n." + mies +
                " where n.PlatnikSySlow=@0 and n.PlatnikSyKth=@1 and n." + data + "<=@2 and (n.PrzetranDoFK is null or n.PrzetranDoFK=@3) and n." + rejestr +
                " in (" + string.Join(",", znaczniki) + ")", par.ToArray());
            // SUM over no rows returns one NULL row, so an empty match gives null rather than 0.
            if (dt.Rows.Count == 0 || dt.Rows[0].IsNull("Kwota")) return null;
            return Convert.ToDecimal(dt.Rows[0]["Kwota"]);
        }

        /// <summary>
        /// Numer dokumentu według formatu: litery N (numer), M (miesiąc, dwie cyfry), R (rok), S (symbol rejestru)
        /// w podanej kolejności, rozdzielone znakiem rozdzielającym; pusty format to "NMR", np. 12/03/2026
        /// </summary>
        public static string FormatujNumer(string format, string znak, string rejestr, int? nr, int? mies, int? rok)
        {
            List<string> czesci = new List<string>();
            // A blank format falls back to "NMR". Otherwise it is trimmed and upper-cased, and
            // characters other than N, M, R, S add no part.
            foreach (char z in string.IsNullOrWhiteSpace(format) ? "NMR" : format.Trim().ToUpper())
            {
                switch (z)
                {
                    // A null number gives an empty part, since ToString on an empty int? returns
                    // "".
                    case 'N': czesci.Add(nr.ToString()); break;
                    // The month is zero-padded to two digits, and null becomes "00".
                    case 'M': czesci.Add((mies ?? 0).ToString("00")); break;
                    case 'R': czesci.Add(rok.ToString()); break;
                    // For example, format "SNR" with "/", register "FV ", number 7 and year 2026
                    // gives "FV/7/2026".
                    case 'S': czesci.Add((rejestr ?? "").Trim()); break;
                }
            }
            return string.Join(znak ?? "", czesci);
        }

        /// <summary>
        /// Odczytuje numer dokumentu zapisany według formatu rejestru (odwrotność DajNrFaktText; z symbolem
        /// rejestru i spacją na początku jak w DajNrDokum albo bez nich): rok, miesiąc i numer faktury.
        /// fARejFakt to rejestr (null, gdy go nie ma); czyOdkodowano, gdy tekst ma wszystkie części formatu
        /// i są liczbami (rok dwucyfrowy to 20xx); inaczej rok, miesiąc i numer są 0.
        /// </summary>
        public static void OdkodujNrFaktTekst(string nrFaktTekst, string rejestrFaktur, out int rok, out int mies, out int nr,
            out bool czyOdkodowano, out FARejFakt fARejFakt)
        {
            // Outputs start at zero and false, so every early return reports "not decoded".
            rok = 0; mies = 0; nr = 0; czyOdkodowano = false;
            // A blank register gives null without a query; otherwise the register is looked up on
            // every call.
            fARejFakt = string.IsNullOrWhiteSpace(rejestrFaktur) ? null : FARejFakt.DajObiekt(rejestrFaktur);
            if (fARejFakt == null || string.IsNullOrWhiteSpace(nrFaktTekst)) return;
            string tekst = nrFaktTekst.Trim();
            string symbol = rejestrFaktur.Trim();
            // Case-insensitively strips the "symbol space" prefix that DajNrDokum adds, so "FV
            // 12/03/26" becomes "12/03/26".
            if (tekst.StartsWith(symbol + " ", StringComparison.OrdinalIgnoreCase))
            {
                tekst = tekst.Substring(symbol.Length).Trim();
            }
            // Uses the register's current format, with the same "NMR" fallback as FormatujNumer.
            string format = string.IsNullOrWhiteSpace(fARejFakt.formatNumeruFaktury) ? "NMR" : fARejFakt.formatNumeruFaktury.Trim().ToUpper();
            string znak = fARejFakt.znakRozdzielenia ?? "";
            List<char> litery = new List<char>();
            // Keeps only the letters that FormatujNumer emits parts for, so the letter count
            // equals the part count of a formatted number.
            foreach (char z in format) if ("NMRS".IndexOf(z) >= 0) litery.Add(z);
            // With no separator the whole text is one part, so only a one-letter format can
            // decode.
            string[] czesci = znak.Length == 0 ? new[] { tekst } : tekst.Split(new[] { znak }, StringSplitOptions.None);
            // A different part count means the text does not fit the format, for example "12/03"
            // against "NMR".
            if (czesci.Length != litery.Count) return;
            int r = 0, m = 0, n = 0;
            for (int i = 0; i < litery.Count; i++)
            {
                string c = czesci[i].Trim();
                int w;
                if (litery[i] == 'S')
                {
                    // An S part must equal the register symbol, ignoring case, and yields no
                    // value.
                    if (!string.Equals(c, symbol, StringComparison.OrdinalIgnoreCase)) return;
                    continue;
                }
                // Any non-numeric part ends decoding with all outputs still zero.
                if (!int.TryParse(c, out w)) return;
                switch (litery[i])
                {
                    case 'N': n = w; break;
                    case 'M': m = w; break;
                    // Values below 100 get 2000 added, so "26" gives 2026. Larger values are kept
                    // as written.
                    case 'R': r = w < 100 ? 2000 + w : w; break;
                }
            }
            // Outputs are set only after every part has passed. The month is not range-checked.
            rok = r; mies = m; nr = n;
            czyOdkodowano = true;
        }

        public bool Dopisz()
        {
            // Records the current login and local time on the row before it is inserted.
            oper = upr.Login;
            dataCzas = DateTime.Now;
            RekordFA.Dopisz(baza, "FAFaktNag", this);
            return true;
        }

        /// <summary>Zmienia nagłówek o jego kluczu (rejestr, numer, rok i miesiąc sprzedaży)</summary>
        public bool Modyfikuj()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            // The key field names tell RekordFA.Modyfikuj which fields identify the row to update.
            RekordFA.Modyfikuj(baza, "FAFaktNag", this, "rejestrFaktur", "nrFaktury", "rokSprzedazy", "miesiacSprzedazy");
            return true;
        }

        /// <summary>
        /// Następny numer faktury w rejestrze: największy numer roku (i miesiąca przy numeracji miesięcznej) + 1
        /// </summary>
        public static int DajKolejnyNrFakt(string rejestrFaktur, bool numeracjaMiesieczna, int mies, int rok)
        {
            // MAX over no rows is NULL, so isnull makes the first number 1. Otherwise the highest
            // number plus one is returned: a highest of 41 in 2026 gives 42. The month triple is
            // always sent as @2, even when the filter does not use it.
            return baza.PolDajInt("select isnull(max(NrFaktury), 0) + 1 from FAFaktNag where RejestrFaktur=@0 and RokSprzedazy=@1" +
                (numeracjaMiesieczna ? " and MiesiacSprzedazy=@2" : ""), rejestrFaktur, DbType.AnsiString, rejestrFaktur == null ? 1 : rejestrFaktur.Length,
                rok, DbType.Int32, 4, mies, DbType.Int32, 4);
        }

        /// <summary>
        /// Usuwa nagłówek z jego informacjami dodatkowymi; z pozycjami (i ich informacjami dodatkowymi),
        /// gdy zPozycjami
        /// </summary>
        public bool Usun(bool zPozycjami)
        {
            // Commits or rolls back and closes the connection only when OtworzTransakcje reports
            // that this call opened the transaction.
            bool czyTranLok = baza.OtworzTransakcje();
            try
            {
                object[] p = ParKlucza(rejestrFaktur, nrFaktury, rokSprzedazy, miesiacSprzedazy);
                // Position extra info and positions are removed before the header extra info and
                // the header, so child rows are gone before their header.
                if (zPozycjami)
                {
                    baza.PolBezW("delete from FAFaktPozDodInfo" + Klucz, p);
                    baza.PolBezW("delete from FAFaktPoz" + Klucz, p);
                }
                baza.PolBezW("delete from FAFaktNagDodInfo" + Klucz, p);
                baza.PolBezW("delete from FAFaktNag" + Klucz, p);
                if (czyTranLok) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch
            {
                // Any failure rolls back the local transaction and rethrows, so none of the
                // deletes persists.
                if (czyTranLok) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                throw;
            }
            return true;
        }

        /// <summary>
        /// Przelicza wartość faktury (brutto) z sum jej pozycji według stawek VAT i zapisuje ją w nagłówku
        /// </summary>
        public static void SprawdzSumyWgStawek(FAFaktNag fn)
        {
            if (fn == null) return;
            // Sums net and VAT per VAT rate, then adds the groups together. For example, 23% with
            // net 100 and VAT 23 plus 8% with net 50 and VAT 4 gives 177.
            DataTable dt = baza.PolDajDT_DA("select VatProcent, sum(NettoWartosc) as Netto, sum(VatWartosc) as Vat from FAFaktPoz" +
                Klucz + " group by VatProcent", ParKlucza(fn.rejestrFaktur, fn.nrFaktury, fn.rokSprzedazy, fn.miesiacSprzedazy));
            decimal brutto = 0m;
            foreach (DataRow r in dt.Rows)
            {
                // A null group sum counts as 0, so a header with no positions ends up at 0.
                brutto += (r.IsNull("Netto") ? 0m : Convert.ToDecimal(r["Netto"])) + (r.IsNull("Vat") ? 0m : Convert.ToDecimal(r["Vat"]));
            }
            // The in-memory object and the stored header receive the same value.
            fn.walutaKwota = brutto;
            baza.PolBezW("update FAFaktNag set WalutaKwota=@4" + Klucz,
                ParKluczaZ(fn, brutto));
        }

        static object[] ParKluczaZ(FAFaktNag fn, decimal brutto)
        {
            // Appends the total as a fifth triple after the key, so it binds to @4 in the update.
            List<object> p = new List<object>(ParKlucza(fn.rejestrFaktur, fn.nrFaktury, fn.rokSprzedazy, fn.miesiacSprzedazy));
            p.AddRange(new object[] { brutto, DbType.Decimal, 0 });
            return p.ToArray();
        }
    }
}
