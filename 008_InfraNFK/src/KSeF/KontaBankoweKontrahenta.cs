/*
 * Registers a counterparty's Polish bank account in the XKontaBankowe store, and first creates the
 * bank dictionary entry and the "KTH" account title when they are absent. It also builds and reads
 * compact text tags that identify either a NIP or a full account key. Tags are "NIP:" or "KB:"
 * followed by length-prefixed fields: Pole writes each field and OdczytajPole reads it back.
 * SprobujUstalicKonto turns a tag into an account key, either straight from a KB tag or by finding
 * the counterparty by NIP and taking its first bank account.
 */
using Infra.XInfra;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Infra.NFK.KSeF
{
   public class KontaBankoweKontrahenta
   {
      /// <summary>
      /// Operator stamped on the account title and bank dictionary records this instance creates.
      /// </summary>
      private readonly string oper;

      public KontaBankoweKontrahenta(string oper)
      {
         this.oper = oper;
      }

      /// <summary>
      /// Idempotent: the "KTH" title is written only when it does not exist yet.
      /// </summary>
      public void UpewnijTytulKontaKth()
      {
         if (XTytulKonta.CzyIstnieje("KTH"))
            return;

         new XTytulKonta
         {
            kodTytuluKonta = "KTH",
            opis = "Konta kontrahentów",
            oper = oper,
            dataCzas = DateTime.Now
         }.Dopisz();
      }

      /// <summary>
      /// Returns null for blank keys or an account number that is not 26 digits after
      /// normalization. Returns the matching record when one exists; otherwise it writes a new one.
      /// </summary>
      public XKontaBankowe DopiszKontoBankoweJesliBrak(string sySlow, string syKth,
         string kontoBankowe, string nazwaBanku)
      {
         if (string.IsNullOrWhiteSpace(sySlow) ||
             string.IsNullOrWhiteSpace(syKth) ||
             string.IsNullOrWhiteSpace(kontoBankowe))
            return null;

         sySlow = sySlow.Trim();
         syKth = syKth.Trim();

         // Strips spaces, dashes and a case-insensitive "PL" prefix, so a formatted IBAN and a
         // bare NRB give the same 26-digit string.
         string nrKonta = kontoBankowe.Replace(" ", "").Replace("-", "");
         if (nrKonta.StartsWith("PL", StringComparison.OrdinalIgnoreCase))
            nrKonta = nrKonta.Substring(2);

         if (nrKonta.Length != 26 || !nrKonta.All(char.IsDigit))
            return null;

         // The bank number is the 8 digits that follow the 2 check digits.
         string nrBanku = nrKonta.Substring(2, 8);
         var istniejace = XKontaBankowe.DajObiekt(sySlow, syKth, "PL", nrBanku, nrKonta);
         if (istniejace != null)
            return istniejace;

         // Creates the bank dictionary entry when it is missing. A blank name becomes "bank-" plus
         // the bank number, and longer names are cut to 50 characters.
         if (!XSlBank.CzyIstnieje(nrBanku))
         {
            string nazwa = (nazwaBanku ?? "").Trim();
            if (string.IsNullOrEmpty(nazwa))
               nazwa = "bank-" + nrBanku;
            if (nazwa.Length > 50)
               nazwa = nazwa.Substring(0, 50);

            new XSlBank
            {
               nrBanku = nrBanku,
               syKraj = "PL",
               nzBank1 = nazwa,
               nzBank2 = "",
               nazwaSkr = "",
               wzorKonta = "",
               kodSwift = "",
               kodPoczt = "",
               nrMiasta = 0,
               ulica = "",
               nrDomu = "",
               oper = oper,
               dataCzas = DateTime.Now
            }.Dopisz();
         }

         // Makes sure the "KTH" title used in kodTytuluKonta exists before the account is written.
         UpewnijTytulKontaKth();

         var kb = new XKontaBankowe
         {
            sySlow = sySlow,
            syKlucz = syKth,
            syKraj = "PL",
            nrBanku = nrBanku,
            nrKonta = nrKonta,
            kodTytuluKonta = "KTH",
            kontoIBAN = true,
            syWaluty = "PLN",
            czyGlowne = false,
            hBProgram = null,
            aktywny = true,
            syKth = syKth,
            syPodm = null,
            doDnia = null,
            wBFormat = ""
         };
         kb.Dopisz();

         return kb;
      }

      /// <summary>
      /// Example: "123" gives "NIP:3:123".
      /// </summary>
      public static string FormatTrescDodNip(string nip)
      {
         return "NIP:" + Pole(nip);
      }

      /// <summary>
      /// Because every field carries its length, values that contain ':' still parse back. Example:
      /// ("A","B","PL","1","2") gives "KB:1:A1:B2:PL1:11:2".
      /// </summary>
      public static string FormatTrescDodKlucz(string sySlow, string syKlucz, string syKraj,
         string nrBanku, string nrKonta)
      {
         return "KB:" + Pole(sySlow) + Pole(syKlucz) + Pole(syKraj) +
                Pole(nrBanku) + Pole(nrKonta);
      }

      public static bool SprobujOdczytacNip(string trescDod, out string nip)
      {
         nip = null;

         if (trescDod == null || !trescDod.StartsWith("NIP:", StringComparison.Ordinal))
            return false;

         int pozycja = "NIP:".Length;
         // Succeeds only when a single field fills the rest of the text exactly; any trailing
         // characters cause failure.
         return OdczytajPole(trescDod, ref pozycja, out nip) && pozycja == trescDod.Length;
      }

      /// <summary>
      /// A KB tag that parses decides the result alone, and the NIP lookup is not tried even if its
      /// fields are blank. Otherwise the NIP is resolved to a counterparty and that counterparty's
      /// bank account.
      /// </summary>
      public static bool SprobujUstalicKonto(string trescDod, string sySlowKth,
         out string sySlow, out string syKlucz, out string syKraj, out string nrBanku, out string nrKonta)
      {
         if (SprobujOdczytacKlucz(trescDod, out sySlow, out syKlucz, out syKraj, out nrBanku, out nrKonta))
            return CzyKluczKompletny(sySlow, syKlucz, syKraj, nrBanku, nrKonta);

         sySlow = syKlucz = syKraj = nrBanku = nrKonta = null;

         string nip;
         if (!SprobujOdczytacNip(trescDod, out nip) || string.IsNullOrWhiteSpace(nip))
            return false;

         string sySlowFiltr = string.IsNullOrWhiteSpace(sySlowKth) ? null : sySlowKth.Trim();

         // Searches inside the given dictionary first, then across all dictionaries when nothing
         // is found.
         DataTable dtKth = SzukajKontrahentowPoNip(nip.Trim(), sySlowFiltr);
         if (dtKth == null || dtKth.Rows.Count == 0)
            dtKth = SzukajKontrahentowPoNip(nip.Trim(), null);

         if (dtKth == null || dtKth.Rows.Count == 0)
            return false;

         // Only the first matching counterparty and its first bank account row are used.
         DataRow krh = dtKth.Rows[0];
         string kSlow = krh["SySlow"].ToString().Trim();
         string kKth = krh["SyKth"].ToString().Trim();

         DataSet ds = new DataSet();
         DataTable dtKb = XKontaBankowe.DajWszystkoSySlowSyKth(ds, kSlow, kKth).Tables["XKontaBankowe"];
         if (dtKb == null || dtKb.Rows.Count == 0)
            return false;

         DataRow kb = dtKb.Rows[0];
         sySlow = kb["SySlow"].ToString().Trim();
         syKlucz = kb["SyKlucz"].ToString().Trim();
         syKraj = kb["SyKraj"].ToString().Trim();
         nrBanku = kb["NrBanku"].ToString().Trim();
         nrKonta = kb["NrKonta"].ToString().Trim();

         return CzyKluczKompletny(sySlow, syKlucz, syKraj, nrBanku, nrKonta);
      }

      public static bool SprobujOdczytacKlucz(string trescDod, out string sySlow,
         out string syKlucz, out string syKraj, out string nrBanku, out string nrKonta)
      {
         sySlow = null;
         syKlucz = null;
         syKraj = null;
         nrBanku = null;
         nrKonta = null;

         if (trescDod == null || !trescDod.StartsWith("KB:", StringComparison.Ordinal))
            return false;

         int pozycja = "KB:".Length;
         return OdczytajPole(trescDod, ref pozycja, out sySlow) &&
                OdczytajPole(trescDod, ref pozycja, out syKlucz) &&
                OdczytajPole(trescDod, ref pozycja, out syKraj) &&
                OdczytajPole(trescDod, ref pozycja, out nrBanku) &&
                OdczytajPole(trescDod, ref pozycja, out nrKonta) &&
                pozycja == trescDod.Length;
      }

      /// <summary>
      /// Retries with digits only when the NIP contains other characters. Example: "PL 123-45" is
      /// retried as "12345".
      /// </summary>
      private static DataTable SzukajKontrahentowPoNip(string nip, string sySlow)
      {
         DataTable dt = XSlKth.DajXSlKthZNIPLubNIPKluczLubNIPUE(nip, sySlow);
         if (dt.Rows.Count > 0)
            return dt;

         string tylkoCyfry = TylkoCyfry(nip);
         if (string.IsNullOrEmpty(tylkoCyfry) || string.Equals(tylkoCyfry, nip, StringComparison.Ordinal))
            return dt;

         return XSlKth.DajXSlKthZNIPLubNIPKluczLubNIPUE(tylkoCyfry, sySlow);
      }

      private static string TylkoCyfry(string value)
      {
         if (string.IsNullOrEmpty(value))
            return "";

         var sb = new StringBuilder();
         foreach (char c in value)
         {
            if (char.IsDigit(c))
               sb.Append(c);
         }
         return sb.ToString();
      }

      private static bool CzyKluczKompletny(string sySlow, string syKlucz, string syKraj, string nrBanku, string nrKonta)
      {
         return !string.IsNullOrWhiteSpace(sySlow) &&
                !string.IsNullOrWhiteSpace(syKlucz) &&
                !string.IsNullOrWhiteSpace(syKraj) &&
                !string.IsNullOrWhiteSpace(nrBanku) &&
                !string.IsNullOrWhiteSpace(nrKonta);
      }

      private static string Pole(string value)
      {
         value = value ?? "";
         return value.Length.ToString(CultureInfo.InvariantCulture) + ":" + value;
      }

      private static bool OdczytajPole(string tekst, ref int pozycja, out string wartosc)
      {
         wartosc = null;

         // A missing colon (-1) or a colon right at pozycja means an empty length prefix, and the
         // read fails.
         int dwukropek = tekst.IndexOf(':', pozycja);
         if (dwukropek <= pozycja)
            return false;

         int dlugosc;
         // NumberStyles.None rejects signs, spaces and separators in the length.
         if (!int.TryParse(tekst.Substring(pozycja, dwukropek - pozycja),
                NumberStyles.None, CultureInfo.InvariantCulture, out dlugosc) || dlugosc < 0)
            return false;

         int start = dwukropek + 1;
         if (start + dlugosc > tekst.Length)
            return false;

         wartosc = tekst.Substring(start, dlugosc);
         // Moves pozycja past the value so the next call reads the following field.
         pozycja = start + dlugosc;
         return true;
      }
   }
}
