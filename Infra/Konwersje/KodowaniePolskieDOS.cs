/*
 * Implements single-byte DOS text encodings for Polish files on top of System.Text.Encoding. The
 * abstract base builds two lookup dictionaries from a string of letters and a byte array in the
 * same order; the subclasses only supply those two tables. Each char becomes exactly one byte and
 * back, so every count equals the input length.
 */
using System.Collections.Generic;
using System.Text;

namespace Infra.Konwersje
{
    /// <summary>
    /// Jednobajtowe kodowanie plików DOS: bajty 0-127 jak ASCII, polskie litery wg tablicy strony kodowej;
    /// pozostałe bajty powyżej 127 czytane jako '?', znaki spoza tablicy zapisywane jako '?'.
    /// </summary>
    public abstract class KodowaniePolskieDOS : Encoding
    {
        /// <summary>
        /// Byte-to-char and char-to-byte maps, filled pairwise by the constructor: the i-th letter
        /// pairs with the i-th byte.
        /// </summary>
        readonly Dictionary<byte, char> naZnak = new Dictionary<byte, char>();
        readonly Dictionary<char, byte> naBajt = new Dictionary<char, byte>();

        protected KodowaniePolskieDOS(string litery, byte[] bajty)
        {
            // The loop runs over litery.Length, so bajty must be at least as long or indexing
            // throws. A repeated byte or letter keeps the last pair.
            for (int i = 0; i < litery.Length; i++)
            {
                naZnak[bajty[i]] = litery[i];
                naBajt[litery[i]] = bajty[i];
            }
        }

        public override int GetByteCount(char[] chars, int index, int count) { return count; }

        public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
        {
            for (int i = 0; i < charCount; i++)
            {
                char c = chars[charIndex + i];
                byte b;
                // Chars below 128 pass straight through. A Polish letter found in naBajt gets its
                // table byte; a char absent from the table, such as '€', becomes '?'.
                bytes[byteIndex + i] = c < 128 ? (byte)c : naBajt.TryGetValue(c, out b) ? b : (byte)'?';
            }
            return charCount;
        }

        public override int GetCharCount(byte[] bytes, int index, int count) { return count; }

        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
        {
            for (int i = 0; i < byteCount; i++)
            {
                byte b = bytes[byteIndex + i];
                char c;
                // Bytes above 127 that are not in the table decode to '?', so such bytes are lost
                // when the text is written back.
                chars[charIndex + i] = b < 128 ? (char)b : naZnak.TryGetValue(b, out c) ? c : '?';
            }
            return byteCount;
        }

        public override int GetMaxByteCount(int charCount) { return charCount; }

        public override int GetMaxCharCount(int byteCount) { return byteCount; }
    }

    /// <summary>Kodowanie Mazovia (strona kodowa 620) plików DOS</summary>
    public class MazoviaEncoding : KodowaniePolskieDOS
    {
        public MazoviaEncoding() : base("ąćĄĘęłĆŚŁśŹŻóÓńŃźż",
            new byte[] { 0x86, 0x8D, 0x8F, 0x90, 0x91, 0x92, 0x95, 0x98, 0x9C, 0x9E, 0xA0, 0xA1, 0xA2, 0xA3, 0xA4, 0xA5, 0xA6, 0xA7 }) { }
    }

    /// <summary>Kodowanie Latin II (strona kodowa 852) plików DOS</summary>
    public class LatinEncoding : KodowaniePolskieDOS
    {
        public LatinEncoding() : base("ĄąĆćĘęŁłŃńÓóŚśŹźŻż",
            new byte[] { 0xA4, 0xA5, 0x8F, 0x86, 0xA8, 0xA9, 0x9D, 0x88, 0xE3, 0xE4, 0xE0, 0xA2, 0x97, 0x98, 0x8D, 0xAB, 0xBD, 0xBE }) { }
    }
}
