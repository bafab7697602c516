using System;
using System.Data;
using Faktura;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Stawka VAT okresu (tabela XTabVat): pozycja w tabeli stawek, symbol ("23%", "ZW", "NO-S") i procent
    /// Napisana tu dla 012 (Faktura), wewnętrzna, by nie zasłaniać innym częściom klasy Infra.XInfra o tej nazwie; jej miejsce
    /// jest w Infra.XInfra, gdy ta część będzie ją mieć.
    /// </summary>
    [InitDb]
    [InitUpr]
    internal class XTabVat
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int okresO;
        public int pozVat;
        public string syStawki = "";
        public double procVat;

        /// <summary>Stawki okresu według pozycji (tabela XTabVat zbioru ds)</summary>
        public static DataSet DajWszystkoOkresO(int okresO, DataSet ds)
        {
            return baza.PolDajDS_DA("select * from XTabVat where OkresO=@0 order by PozVat", "XTabVat", ds, okresO, DbType.Int32, 4);
        }

        public static XTabVat DataRow2XTabVat(DataRow dr)
        {
            return RekordFA.ZWiersza<XTabVat>(dr);
        }

        /// <summary>Stawka okresu o podanym procencie (pierwsza według pozycji)</summary>
        public static XTabVat DajObiekt(int okresO, float procVat)
        {
            return RekordFA.Pierwszy<XTabVat>(baza.PolDajDT_DA("select * from XTabVat where OkresO=@0 and ProcVat=@1 order by PozVat",
                okresO, DbType.Int32, 4, (double)procVat, DbType.Double, 8));
        }

        /// <summary>Stawka okresu o podanym symbolu</summary>
        public static XTabVat DajObiekt(int okresO, string syStawki)
        {
            return RekordFA.Pierwszy<XTabVat>(baza.PolDajDT_DA("select * from XTabVat where OkresO=@0 and SyStawki=@1",
                okresO, DbType.Int32, 4, syStawki, DbType.AnsiString, syStawki == null ? 1 : syStawki.Length));
        }
    }
}
