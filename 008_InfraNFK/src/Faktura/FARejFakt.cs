using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Faktura
{
    /// <summary>
    /// Rejestr faktur (tabela FARejFakt): format numeracji, waluta, rodzaj rejestru
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FARejFakt
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string rejestrFaktur = "";
        public string nazwa = "";
        public string formatNumeruFaktury = "";
        public string znakRozdzielenia = "";
        public string sposobNumeracji = "";
        public bool? rejWalut = false;
        public bool? rejKorekt = false;
        public bool? rejSprzedazy = true;
        /// <summary>Czy rejestr faktur fiskalnych (sprzedaż przez kasę)</summary>
        public bool? rejFiskal = false;
        /// <summary>Czy ceny pozycji rejestru liczone od brutto</summary>
        public bool? odBrutto = false;
        public string oper = "";
        public DateTime? dataCzas;
        /// <summary>Rejestry sprzedaży (faktur i korekt) według symbolu, w tabeli FARejFakt zbioru ds</summary>
        public static DataSet DajWszystkoSprzedaz(DataSet ds)
        {
            return baza.PolDajDS_DA("select RejestrFaktur, Nazwa from FARejFakt where RejSprzedazy=@0 order by RejestrFaktur",
                "FARejFakt", ds, true, DbType.Boolean, 1);
        }

        /// <summary>Wszystkie rejestry faktur, w tabeli FARejFakt zbioru ds</summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            return baza.PolDajDS_DA("select * from FARejFakt order by RejestrFaktur", "FARejFakt", ds);
        }

        public static FARejFakt DajObiekt(string rejestrFaktur)
        {
            return RekordFA.Pierwszy<FARejFakt>(baza.PolDajDT_DA("select * from FARejFakt where RejestrFaktur=@0",
                rejestrFaktur, DbType.AnsiString, rejestrFaktur == null ? 1 : rejestrFaktur.Length));
        }

        public bool Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            RekordFA.Dopisz(baza, "FARejFakt", this);
            return true;
        }
    }
}
