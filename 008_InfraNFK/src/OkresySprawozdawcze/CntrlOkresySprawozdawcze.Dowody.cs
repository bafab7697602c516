using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.NFK.Pomocnicze;
using Infra.Typy;

namespace Infra.NFK.OkresySprawozdawcze
{
    /// <summary>
    /// Okresy sprawozdawcze - ta część: wybór okresu (okno okresów w trybie wyboru) i naliczenie obrotów kont z dekretów
    /// księgowanego dowodu do obrotów dla celów sprawozdawczości (FKTPKObroty, FKTPKObrotyWaluta).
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
        /// Księgowanie dowodu w obrotach: kwoty stron dekretów dowodu dodane do obrotów kont miesiąca dowodu dla celów
        /// sprawozdawczości (FKTPKObroty; obroty bieżące dodaje już wprowadzenie dekretu, FrmDekrety); czyWaluta - także do
        /// obrotów walutowych (FKTPKObrotyWaluta). Zwraca naliczone obroty dowodu.
        /// </summary>
        public DSFKTPKObroty NaliczenieObrotowOkresDowod(int okresO, int rok, int mies, string dowodNr, bool czyWaluta)
        {
            DostepBd baza = upr.DajDostepBd();
            DSFKDekrety dsDekrety = new DSFKDekrety();
            baza.PolDajDS_DA(KwotyDekretowDowodu, dsDekrety.FKDekrety_Kwoty.TableName, dsDekrety,
                okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr, DbType.AnsiString, Math.Max(1, dowodNr.Length));
            DSFKTPKObroty ds = Sumuj(dsDekrety);
            DodajDoObrotow(baza, "FKTPKObroty", ds, czyWaluta);
            // księgowanie dowodu (CntrlObslugaDowodow.KsiegujDowody): dowód dotąd niezaksięgowany dostaje status BK, księgującego i datę
            FKDowNag dowod = FKDowNag.DajObiekt(okresO, rok, mies, dowodNr);
            if (dowod != null && Array.IndexOf(StatusyZaksiegowane, dowod.dowodStatus) < 0)
            {
                dowod.dowodStatus = "BK";
                dowod.operKsiegujacy = dowod.oper = upr.Login;
                dowod.dowodDtKsiegowania = dowod.dataCzas = DateTime.Now;
                dowod.Modyfikuj();
            }
            return ds;
        }

        /// <summary>
        /// Obroty kont miesiąca z dekretów dowodów zaksięgowanych (BK, Z, ZW); zapisz - dodane do obrotów dla celów
        /// sprawozdawczości (FKTPKObroty, a przy czyWaluta też FKTPKObrotyWaluta). Zwraca naliczone obroty.
        /// </summary>
        public DSFKTPKObroty NaliczenieObrotowOkres(int okresO, int rok, int mies, bool zapisz, bool czyWaluta)
        {
            DSFKDekrety dsDekrety = new DSFKDekrety();
            FKDekrety.DajDekretyWOkresieWyborKontWyborDok(okresO, new RokMiesiac(rok, mies), false, false, dsDekrety, StatusyZaksiegowane);
            DSFKTPKObroty ds = Sumuj(dsDekrety);
            if (!czyWaluta)
                ds.FKTPKObrotyWaluta.Clear();
            if (zapisz)
                DodajDoObrotow(upr.DajDostepBd(), "FKTPKObroty", ds, czyWaluta);
            return ds;
        }

        /// <summary>Usuwa obroty dla celów sprawozdawczości (FKTPKObroty, FKTPKObrotyWaluta) miesiąca</summary>
        public void UsuwanieObrotowTPKiTPKWaluta(int okresO, int rok, int mies)
        {
            DostepBd baza = upr.DajDostepBd();
            object[] p = { okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2 };
            baza.PolBezW("delete from FKTPKObrotyWaluta where OkresO=@0 and Rok=@1 and Mies=@2", p);
            baza.PolBezW("delete from FKTPKObroty where OkresO=@0 and Rok=@1 and Mies=@2", p);
        }

        static readonly string[] StatusyZaksiegowane = { "BK", "Z", "ZW" };

        /// <summary>Obroty kont (i walut) z kwot stron dekretów</summary>
        DSFKTPKObroty Sumuj(DSFKDekrety dsDekrety)
        {
            DSFKTPKObroty ds = new DSFKTPKObroty();
            foreach (DSFKDekrety.FKDekrety_KwotyRow dekret in dsDekrety.FKDekrety_Kwoty)
            {
                if (!dekret.IsKontoWNNull() && dekret.KontoWN != "")
                    NaliczenieObrotowKontaIWaluta(dekret, ds, StronaEnum.WN);
                if (!dekret.IsKontoMANull() && dekret.KontoMA != "")
                    NaliczenieObrotowKontaIWaluta(dekret, ds, StronaEnum.MA);
            }
            return ds;
        }

        /// <summary>Dodaje obroty do tabeli obrotów (tabela) i jej tabeli walutowej (tabela + "Waluta"): do istniejących wierszy albo jako nowe</summary>
        void DodajDoObrotow(DostepBd baza, string tabela, DSFKTPKObroty ds, bool czyWaluta)
        {
            foreach (DSFKTPKObroty.FKTPKObrotyRow o in ds.FKTPKObroty)
            {
                object[] p = { o.OkresO, DbType.Int16, 2, o.Rok, DbType.Int16, 2, o.Mies, DbType.Int16, 2, o.Konto, DbType.AnsiString, o.Konto.Length,
                    o.ObrotyWN, DbType.Decimal, 19, o.ObrotyMA, DbType.Decimal, 19, upr.Login, DbType.AnsiString, upr.Login.Length };
                if (baza.PolBezW("update " + tabela + " set ObrotyWN=ObrotyWN+@4, ObrotyMA=ObrotyMA+@5, Oper=@6, DataCzas=GetDate()" +
                    " where OkresO=@0 and Rok=@1 and Mies=@2 and Konto=@3", p) == 0)
                    baza.PolBezW("insert into " + tabela + " (OkresO, Rok, Mies, Konto, ObrotyWN, ObrotyMA, OperZaloz, DataCzasZaloz, Oper, DataCzas)" +
                        " values (@0, @1, @2, @3, @4, @5, @6, GetDate(), @6, GetDate())", p);
            }
            if (!czyWaluta)
                return;
            bool zKwotaWal = tabela == "FKTPKObroty";
            foreach (DSFKTPKObroty.FKTPKObrotyWalutaRow o in ds.FKTPKObrotyWaluta)
            {
                object[] p = { o.OkresO, DbType.Int16, 2, o.Rok, DbType.Int16, 2, o.Mies, DbType.Int16, 2, o.Konto, DbType.AnsiString, o.Konto.Length,
                    o.SyWaluty, DbType.AnsiString, o.SyWaluty.Length, o.ObrotyWN, DbType.Decimal, 19, o.ObrotyMA, DbType.Decimal, 19, upr.Login, DbType.AnsiString, upr.Login.Length,
                    o.ObrotyWalWN, DbType.Decimal, 19, o.ObrotyWalMA, DbType.Decimal, 19 };
                if (baza.PolBezW("update " + tabela + "Waluta set ObrotyWN=ObrotyWN+@5, ObrotyMA=ObrotyMA+@6, Oper=@7, DataCzas=GetDate()" +
                    (zKwotaWal ? ", ObrotyWalWN=ObrotyWalWN+@8, ObrotyWalMA=ObrotyWalMA+@9" : "") + " where OkresO=@0 and Rok=@1 and Mies=@2 and Konto=@3 and SyWaluty=@4", p) == 0)
                    baza.PolBezW("insert into " + tabela + "Waluta (OkresO, Rok, Mies, Konto, SyWaluty, ObrotyWN, ObrotyMA, " + (zKwotaWal ? "ObrotyWalWN, ObrotyWalMA, " : "") +
                        "OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, " + (zKwotaWal ? "@8, @9, " : "") + "@7, GetDate(), @7, GetDate())", p);
            }
        }
    }
}
