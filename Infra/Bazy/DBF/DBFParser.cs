/*
 * Reads a dBase file into an existing DataTable. The header gives the record count, header length
 * and record length, and the field descriptors give each field's name, type and width; each record
 * is then cut into those widths in order. Fields are matched to table columns by name and
 * converted to the column's type. Fields with no column, blank values and records marked deleted
 * are skipped.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

namespace Infra.Bazy.DBF
{
    /// <summary>
    /// Czytnik plików dBase (III/IV): wiersze pliku trafiają do tabeli, do kolumn o nazwach pól pliku
    /// (pola, których tabela nie ma, są pomijane; wiersze usunięte w pliku też).
    /// </summary>
    public class DBFParser
    {
        /// <summary>
        /// Public so that callers can replace it before ReadDBF. It is used only for field values,
        /// since field names are read as ASCII.
        /// </summary>
        public Encoding Kodowanie = DajKodowanie();

        static Encoding DajKodowanie()
        {
            // Falls back to the second code page when the runtime cannot supply the first.
            try { return Encoding.GetEncoding(852); }
            catch (Exception) { return Encoding.GetEncoding(28591); }
        }

        public void ReadDBF(string sciezka, DataTable tabela)
        {
            using (BinaryReader r = new BinaryReader(File.OpenRead(sciezka)))
            {
                byte[] nagl = r.ReadBytes(32);
                int liczbaRekordow = BitConverter.ToInt32(nagl, 4);
                int dlNaglowka = BitConverter.ToInt16(nagl, 8);
                int dlRekordu = BitConverter.ToInt16(nagl, 10);
                var pola = new System.Collections.Generic.List<Tuple<string, char, int>>();
                // Descriptors are 32 bytes each and end at a 0x0D byte or at the end of the
                // header.
                while (r.BaseStream.Position < dlNaglowka - 1)
                {
                    byte[] p = r.ReadBytes(32);
                    if (p[0] == 0x0D) break;
                    string nazwa = Encoding.ASCII.GetString(p, 0, 11).TrimEnd('\0', ' ');
                    // Name, type letter and width in bytes; the width comes from a single byte, so
                    // it is at most 255.
                    pola.Add(Tuple.Create(nazwa, (char)p[11], (int)p[16]));
                }
                // Skips any bytes between the descriptor terminator and the first record.
                r.BaseStream.Position = dlNaglowka;
                for (int i = 0; i < liczbaRekordow; i++)
                {
                    byte[] rek = r.ReadBytes(dlRekordu);
                    // A short read at the end of the file stops the loop, even when the header
                    // announced more records.
                    if (rek.Length < dlRekordu) break;
                    if (rek[0] == (byte)'*') continue;
                    DataRow wiersz = tabela.NewRow();
                    // Byte 0 is the deletion flag, so field data starts at offset 1.
                    int poz = 1;
                    foreach (var pole in pola)
                    {
                        string tekst = Kodowanie.GetString(rek, poz, pole.Item3).Trim();
                        poz += pole.Item3;
                        DataColumn kol = tabela.Columns[pole.Item1];
                        // A blank field leaves that column at its default value.
                        if (kol == null || tekst.Length == 0) continue;
                        wiersz[kol] = Wartosc(tekst, pole.Item2, kol.DataType);
                    }
                    tabela.Rows.Add(wiersz);
                }
            }
        }

        static object Wartosc(string tekst, char typ, Type cel)
        {
            if (typ == 'D')
            {
                DateTime d = DateTime.ParseExact(tekst, "yyyyMMdd", CultureInfo.InvariantCulture);
                // The date is parsed even for string columns, so a malformed date throws in both
                // cases.
                return cel == typeof(string) ? (object)tekst : d;
            }
            if (typ == 'L')
            {
                // Only a first character of T, t, Y or y gives true: "N" or "F" gives false.
                bool b = "TtYy".IndexOf(tekst[0]) >= 0;
                return cel == typeof(string) ? (object)tekst : b;
            }
            // Uses the invariant culture, so "12.50" becomes 12.50 in a decimal column.
            return Convert.ChangeType(tekst, cel, CultureInfo.InvariantCulture);
        }
    }
}
