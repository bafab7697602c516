using System;
using System.Collections.Generic;
using System.Linq;
using Infra.Konwersje;
using Infra.Bazy;
using Infra.Standardy;
using Infra.Formy;


namespace Infra.XInfra
{
    public class AdresWezlaModelu
    {
        /// <summary>
        /// Adres jest listą kodów wg XSchemat. np. "D01 R01  001P01  003PT1  004 P19" itd.
        /// </summary>
        public string Adres { get; private set; }

        /// <summary>
        /// Lista słow w adresie, podzielonych na trzyliterowe kody.
        /// </summary>
        public string[] SySlowAdresu { get; private set; }
        
        /// <summary>
        /// Pary: trzyliterowy_kod, wartosc_w_adresie.
        /// </summary>
        public Dictionary<string, string> KodyAdresu { get; private set; }

        public AdresWezlaModelu(string adresWezla)
        {
            this.Adres = adresWezla;
            // Each piece from SplitLength holds a three-letter code followed by its value; a piece
            // shorter than three characters makes Substring throw.
            string[] sy = Strings.SplitLength(adresWezla, 10);
            this.SySlowAdresu = new string[sy.Length];
            for (int i = 0; i < sy.Length; i++)
                this.SySlowAdresu[i] = sy[i].Substring(0, 3);
            this.KodyAdresu = new Dictionary<string, string>();
            for (int i = 0; i < sy.Length; i++)
            {
                // Values are trimmed of padding; a code repeated in one address makes
                // Dictionary.Add throw, so codes must be unique within an address.
                this.KodyAdresu.Add(this.SySlowAdresu[i], sy[i].Substring(3).Trim());
            }
        }

        /// <summary>
        /// Zwraca index w tablicy SySlowAdresu odpowiadający ostatniemu segmentowi, który był w przekazanych kodach
        /// </summary>
        /// <param name="kodySegmentow"></param>
        /// <returns></returns>
        public int DajOstatniSegmentOKodzie(params string[] kodySegmentow)
        {
            int jestTo = -1;
            // Scans backwards so the highest index wins; returns -1 when no code matches or none
            // are passed.
            for (int i = SySlowAdresu.Length - 1; i >= 0; i--)
            {
                string slowo = SySlowAdresu[i];
                if (kodySegmentow.Contains(slowo))
                {
                    jestTo = i;
                    break;
                }
            }
            return jestTo;
        }
    }
}
