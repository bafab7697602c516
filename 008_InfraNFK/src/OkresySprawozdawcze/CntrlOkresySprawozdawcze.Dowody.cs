using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.NFK.Pomocnicze;

namespace Infra.NFK.OkresySprawozdawcze
{
    /// <summary>
    /// Okresy sprawozdawcze - ta część: wybór okresu (okno okresów w trybie wyboru) i naliczenie obrotów kont z dekretów
    /// księgowanego dowodu do obrotów bieżących (FKTPKObrotyBiezace, FKTPKObrotyBiezaceWaluta).
    /// </summary>
    public partial class CntrlOkresySprawozdawcze
    {
        const string KwotyDekretowDowodu = "select d.OkresO, d.Rok, d.Mies, d.DowodNr, d.NrPozycjiKs, d.NrDekretu, d.KontoWN, d.DekretKwotaWN, d.KontoMA, d.DekretKwotaMA," +
            " w.SyWalWN, w.DekretKwotaWalWN, w.SyWalMA, w.DekretKwotaWalMA from FKDekrety d left join FKDekretyWaluta w on w.OkresO=d.OkresO and w.Rok=d.Rok" +
            " and w.Mies=d.Mies and w.DowodNr=d.DowodNr and w.NrPozycjiKs=d.NrPozycjiKs and w.NrDekretu=d.NrDekretu" +
            " where d.OkresO=@0 and d.Rok=@1 and d.Mies=@2 and d.DowodNr=@3";

        /// <summary>Okno okresów sprawozdawczych w trybie wyboru; wybrany okres albo null, gdy zamknięto je bez wyboru</summary>
        public FKOkresySprawozdawcze Szukaj(IWin32Window oknoRodzica)
        {
            using (FrmOkresySprawozdawcze f = new FrmOkresySprawozdawcze(upr, this, okres))
            {
                return f.Szukaj(oknoRodzica);
            }
        }

        /// <summary>
        /// Księgowanie dowodu w obrotach: kwoty stron dekretów dowodu dodane do bieżących obrotów kont miesiąca dowodu
        /// (FKTPKObrotyBiezace); czyWaluta - także do obrotów walutowych (FKTPKObrotyBiezaceWaluta). Zwraca naliczone obroty dowodu.
        /// </summary>
        public DSFKTPKObroty NaliczenieObrotowOkresDowod(int okresO, int rok, int mies, string dowodNr, bool czyWaluta)
        {
            DostepBd baza = upr.DajDostepBd();
            DSFKDekrety dsDekrety = new DSFKDekrety();
            baza.PolDajDS_DA(KwotyDekretowDowodu, dsDekrety.FKDekrety_Kwoty.TableName, dsDekrety,
                okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr, DbType.AnsiString, Math.Max(1, dowodNr.Length));
            DSFKTPKObroty ds = new DSFKTPKObroty();
            foreach (DSFKDekrety.FKDekrety_KwotyRow dekret in dsDekrety.FKDekrety_Kwoty)
            {
                if (!dekret.IsKontoWNNull() && dekret.KontoWN != "")
                    NaliczenieObrotowKontaIWaluta(dekret, ds, StronaEnum.WN);
                if (!dekret.IsKontoMANull() && dekret.KontoMA != "")
                    NaliczenieObrotowKontaIWaluta(dekret, ds, StronaEnum.MA);
            }
            foreach (DSFKTPKObroty.FKTPKObrotyRow o in ds.FKTPKObroty)
            {
                object[] p = { o.OkresO, DbType.Int16, 2, o.Rok, DbType.Int16, 2, o.Mies, DbType.Int16, 2, o.Konto, DbType.AnsiString, o.Konto.Length,
                    o.ObrotyWN, DbType.Decimal, 19, o.ObrotyMA, DbType.Decimal, 19, upr.Login, DbType.AnsiString, upr.Login.Length };
                if (baza.PolBezW("update FKTPKObrotyBiezace set ObrotyWN=ObrotyWN+@4, ObrotyMA=ObrotyMA+@5, Oper=@6, DataCzas=GetDate()" +
                    " where OkresO=@0 and Rok=@1 and Mies=@2 and Konto=@3", p) == 0)
                    baza.PolBezW("insert into FKTPKObrotyBiezace (OkresO, Rok, Mies, Konto, ObrotyWN, ObrotyMA, OperZaloz, DataCzasZaloz, Oper, DataCzas)" +
                        " values (@0, @1, @2, @3, @4, @5, @6, GetDate(), @6, GetDate())", p);
            }
            if (!czyWaluta)
                return ds;
            foreach (DSFKTPKObroty.FKTPKObrotyWalutaRow o in ds.FKTPKObrotyWaluta)
            {
                object[] p = { o.OkresO, DbType.Int16, 2, o.Rok, DbType.Int16, 2, o.Mies, DbType.Int16, 2, o.Konto, DbType.AnsiString, o.Konto.Length,
                    o.SyWaluty, DbType.AnsiString, o.SyWaluty.Length, o.ObrotyWN, DbType.Decimal, 19, o.ObrotyMA, DbType.Decimal, 19, upr.Login, DbType.AnsiString, upr.Login.Length };
                if (baza.PolBezW("update FKTPKObrotyBiezaceWaluta set ObrotyWN=ObrotyWN+@5, ObrotyMA=ObrotyMA+@6, Oper=@7, DataCzas=GetDate()" +
                    " where OkresO=@0 and Rok=@1 and Mies=@2 and Konto=@3 and SyWaluty=@4", p) == 0)
                    baza.PolBezW("insert into FKTPKObrotyBiezaceWaluta (OkresO, Rok, Mies, Konto, SyWaluty, ObrotyWN, ObrotyMA, OperZaloz, DataCzasZaloz, Oper, DataCzas)" +
                        " values (@0, @1, @2, @3, @4, @5, @6, @7, GetDate(), @7, GetDate())", p);
            }
            return ds;
        }
    }
}
