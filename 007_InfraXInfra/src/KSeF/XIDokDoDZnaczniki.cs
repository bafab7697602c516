/*
 * Stores marks attached to a foreign document for transfer to FK, and reads the marks of one
 * document. Static database and permission handles must be injected first through SetBaza and
 * SetUprawnienia.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Znaczniki dokumentu obcego do przekazania w FK (tabela XIDokDoDZnaczniki, np. grupa GTU_S, symbol GTU_01):
    /// klucz dokumentu XIDokDoD, grupa i symbol znacznika
    /// </summary>
    [InitDb, InitUpr]
    public class XIDokDoDZnaczniki
    {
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
        public string analityka;
        public string kluczGlowny;
        public string znacznikiGrupa;
        public string znacznikiSymb;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>Znaczniki dokumentu o kluczu do tabeli XIDokDoDZnaczniki zbioru</summary>
        public static DataSet DajRokRodzDokumNrSystCzyZaksInfo123NrDokumKluczAnalityka(int rok, char rodzajDokumentow, char nrSystemu, bool czyZaksFK,
            string info1, string info2, string info3, string nrDokumentu, string kluczGlowny, string analityka, DataSet ds)
        {
            // A null Info1..Info3, KluczGlowny or Analityka is matched as an empty string, so
            // stored rows must hold '' there to be found; nrDokumentu is passed as given. Rows
            // fill table "XIDokDoDZnaczniki" of ds, grouped by mark group, and the same ds is
            // returned.
            baza.PolDajDS_DA("select * from XIDokDoDZnaczniki where Rok = @0 and RodzajDokumentow = @1 and NrSystemu = @2 and CzyZaksFK = @3 and Info1 = @4 " +
                "and Info2 = @5 and Info3 = @6 and NrDokumentu = @7 and KluczGlowny = @8 and Analityka = @9 order by ZnacznikiGrupa, ZnacznikiSymb", "XIDokDoDZnaczniki", ds,
                Par.L(Par.I(rok), Par.C(rodzajDokumentow), Par.C(nrSystemu), Par.B(czyZaksFK), Par.T(info1 ?? ""), Par.T(info2 ?? ""), Par.T(info3 ?? ""),
                    Par.T(nrDokumentu), Par.T(kluczGlowny ?? ""), Par.T(analityka ?? "")));
            return ds;
        }

        public bool Dopisz()
        {
            // The operator and the time are stamped here, overwriting any value the caller set,
            // before Rekord.Dopisz stores the object.
            oper = upr.Login;
            dataCzas = DateTime.Now;
            Rekord.Dopisz(baza, "XIDokDoDZnaczniki", this);
            return true;
        }
    }
}
