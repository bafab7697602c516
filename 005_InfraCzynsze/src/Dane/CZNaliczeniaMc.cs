using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.Czynsze
{
    /// <summary>
    /// Naliczenie miesięczne składnika opłat lokatora (tabela CZNaliczeniaMc), klucz: rok, miesiąc, lokal
    /// (budynek, dom, lokal), lp lokatora, składnik i numer dowodu. Naliczenia bieżące mają rodzaj dokumentu "N"
    /// i pusty numer dowodu; korekty - rodzaj "K" i numer faktury korygującej.
    /// </summary>
    [InitDb]
    [InitUpr]
    public partial class CZNaliczeniaMc
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? rok;
        public int? mc;
        public string kodBudynku = "";
        public string nrDomu = "";
        public string nrLokalu = "";
        public int? lpLokatora;
        public string kodSkladnika = "";
        public string nrDowodu = "";
        public string rodzajDokumentu = "N";
        public bool? czyDokumentKorekty = false;
        public bool? czyPozKorygowana = false;
        public DateTime? dataWystawienia;
        public DateTime? terminZap;
        public DateTime? odDnia;
        public DateTime? doDnia;
        public decimal? ilosc = 0m;
        public decimal? cenaNetto = 0m;
        public decimal? cenaBrutto = 0m;
        public decimal? wartoscNetto = 0m;
        public decimal? wartoscVat = 0m;
        public decimal? wartoscBrutto = 0m;
        public int? procVat = 0;
        public string pozVat;
        public char? kodObliczen;
        public int? mcKorygowany = 0;
        public int? rokKorygowany = 0;
        public string nrDowKoryg = "";
        public string rodzajNaleznosci = "";
        public string rodzajPoboru = "";
        public string sySlowPlatnika = "";
        public string syKthPlatnika = "";
        public string syRejestru = "";
        public string oper = "";
        public DateTime? dataCzas;

        public void Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            baza.PolBezW("insert into CZNaliczeniaMc (Rok, Mc, KodBudynku, NrDomu, NrLokalu, LpLokatora, KodSkladnika, NrDowodu, RodzajDokumentu, CzyDokumentKorekty, CzyPozKorygowana, DataWystawienia, TerminZap, OdDnia, DoDnia, Ilosc, CenaNetto, CenaBrutto, WartoscNetto, WartoscVat, WartoscBrutto, ProcVat, PozVat, KodObliczen, McKorygowany, RokKorygowany, NrDowKoryg, RodzajNaleznosci, RodzajPoboru, SySlowPlatnika, SyKthPlatnika, SyRejestru, Oper, DataCzas)"
                + " values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26, @27, @28, @29, @30, @31, @32, @33)",
                CZPola.Par(rok, mc, kodBudynku, nrDomu, nrLokalu, lpLokatora, kodSkladnika, nrDowodu, rodzajDokumentu, czyDokumentKorekty, czyPozKorygowana,
                    dataWystawienia, terminZap, odDnia, doDnia, ilosc, cenaNetto, cenaBrutto, wartoscNetto, wartoscVat, wartoscBrutto, procVat, pozVat,
                    kodObliczen, mcKorygowany, rokKorygowany, nrDowKoryg, rodzajNaleznosci, rodzajPoboru, sySlowPlatnika, syKthPlatnika, syRejestru,
                    oper, dataCzas));
        }

        /// <summary>Usuwa naliczenia dokumentów korekt wystawionych w dniu, o numerze dowodu</summary>
        public static void UsunNaliczeniaKorektZDnia(DateTime dataWystawienia, string nrDowodu)
        {
            baza.PolBezW("delete from CZNaliczeniaMc where CzyDokumentKorekty=@0 and DataWystawienia=@1 and NrDowodu=@2",
                CZPola.Par(true, dataWystawienia, nrDowodu));
        }

        /// <summary>Zmienia numer dowodu naliczeń lokatora za miesiąc (wszystkich jego składników o starym numerze)</summary>
        public static void ZmienNrDowodu(int rok, int mc, string kodBudynku, string nrDomu, string nrLokalu, int lpLokatora, string nrDowodu, string nowyNrDowodu)
        {
            baza.PolBezW("update CZNaliczeniaMc set NrDowodu=@7, Oper=@8, DataCzas=@9 where Rok=@0 and Mc=@1 and KodBudynku=@2 and NrDomu=@3 and NrLokalu=@4 and LpLokatora=@5 and NrDowodu=@6",
                CZPola.Par(rok, mc, kodBudynku, nrDomu, nrLokalu, lpLokatora, nrDowodu, nowyNrDowodu, upr.Login, DateTime.Now));
        }

        /// <summary>
        /// Przelicza bieżące naliczenia (rodzaj "N", bez korekt) miesiąca ze składników wycenianych cennikiem: cena
        /// netto to cena obowiązująca w budynku na pierwszy dzień miesiąca (CZCennikiBudynki.DajCene), wartość netto to
        /// cena razy ilość, VAT według stawki naliczenia, brutto to netto plus VAT (kwoty zaokrąglone do groszy).
        /// Naliczenia bez ceny w cenniku zostają. Zwraca liczbę przeliczonych naliczeń.
        /// </summary>
        public static int PrzeliczWgCennika(int nrCennika, int rok, int mc)
        {
            DateTime dzien = new DateTime(rok, mc, 1);
            DataTable dt = baza.PolDajDT_DA("select n.KodBudynku, n.NrDomu, n.NrLokalu, n.LpLokatora, n.KodSkladnika, n.NrDowodu, n.Ilosc, n.ProcVat"
                + " from CZNaliczeniaMc n join CZSkladniki s on s.KodSkladnika = n.KodSkladnika"
                + " where n.Rok=@0 and n.Mc=@1 and s.NrCennika=@2 and n.RodzajDokumentu='N' and n.CzyDokumentKorekty=@3",
                CZPola.Par(rok, mc, nrCennika, false));
            int przeliczone = 0;
            bool trans = baza.OtworzTransakcje();
            try
            {
                foreach (DataRow r in dt.Rows)
                {
                    decimal? cena = CZCennikiBudynki.DajCene(nrCennika, CZPola.Str(r, "KodBudynku"), CZPola.Str(r, "KodSkladnika"), dzien);
                    if (cena == null)
                        continue;
                    decimal procent = (CZPola.Int(r, "ProcVat") ?? 0) / 100m;
                    decimal netto = Grosze(cena.Value * (CZPola.Dec(r, "Ilosc") ?? 0m));
                    decimal vat = Grosze(netto * procent);
                    baza.PolBezW("update CZNaliczeniaMc set CenaNetto=@8, CenaBrutto=@9, WartoscNetto=@10, WartoscVat=@11, WartoscBrutto=@12, Oper=@13, DataCzas=@14"
                        + " where Rok=@0 and Mc=@1 and KodBudynku=@2 and NrDomu=@3 and NrLokalu=@4 and LpLokatora=@5 and KodSkladnika=@6 and NrDowodu=@7",
                        CZPola.Par(rok, mc, CZPola.Str(r, "KodBudynku"), CZPola.Str(r, "NrDomu"), CZPola.Str(r, "NrLokalu"), CZPola.Int(r, "LpLokatora"),
                            CZPola.Str(r, "KodSkladnika"), CZPola.Str(r, "NrDowodu"), cena.Value, Grosze(cena.Value * (1 + procent)), netto, vat, netto + vat,
                            upr.Login, DateTime.Now));
                    przeliczone++;
                }
                if (trans) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch
            {
                if (trans) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                throw;
            }
            return przeliczone;
        }

        /// <summary>
        /// Wymiar opłat lokatorów w miesiącu: bieżące naliczenia (rodzaj "N") składników z ilością, ceną i wartościami,
        /// z najemcą, w tabeli WymiaryOplat zbioru, po lokalu i składniku
        /// </summary>
        public static DataSet DajWymiaryOplat(int rok, int mc, DataSet ds)
        {
            return baza.PolDajDS_DA("select n.KodBudynku, n.NrDomu, n.NrLokalu, k.NaSkrKth as Najemca, n.KodSkladnika, s.NazwaSkladnika, n.Ilosc, n.CenaNetto,"
                + " n.WartoscNetto, n.WartoscVat, n.WartoscBrutto from CZNaliczeniaMc n"
                + " left join CZSkladniki s on s.KodSkladnika = n.KodSkladnika"
                + " left join XSlKth k on k.SySlow = n.SySlowPlatnika and k.SyKth = n.SyKthPlatnika"
                + " where n.Rok=@0 and n.Mc=@1 and n.RodzajDokumentu='N' order by n.KodBudynku, n.NrDomu, n.NrLokalu, n.LpLokatora, n.KodSkladnika",
                "WymiaryOplat", ds, CZPola.Par(rok, mc));
        }

        /// <summary>
        /// Salda lokatorów na dzień: suma brutto naliczeń (bieżących i korekt) wystawionych do tego dnia, na lokatora
        /// lokalu, z umową i najemcą, w tabeli Salda zbioru
        /// </summary>
        public static DataSet DajSaldaLokatorow(DateTime naDzien, DataSet ds)
        {
            return baza.PolDajDS_DA("select l.NrUmowy, k.NaSkrKth as Najemca, l.KodBudynku, l.NrDomu, l.NrLokalu, sum(n.WartoscBrutto) as Saldo"
                + " from CZNaliczeniaMc n join CZLokatorzy l on l.KodBudynku = n.KodBudynku and l.NrDomu = n.NrDomu and l.NrLokalu = n.NrLokalu and l.LpLokatora = n.LpLokatora"
                + " left join XSlKth k on k.SySlow = l.NajemcaSySlow and k.SyKth = l.NajemcaSyKth"
                + " where n.DataWystawienia<@0 group by l.NrUmowy, k.NaSkrKth, l.KodBudynku, l.NrDomu, l.NrLokalu order by l.KodBudynku, l.NrDomu, l.NrLokalu, l.NrUmowy",
                "Salda", ds, CZPola.Par(naDzien.Date.AddDays(1)));
        }

        /// <summary>
        /// Naliczenia lokatorów z okresu (od miesiąca do miesiąca) dla składników grupy kosztów, w lokalach budynków
        /// miejscowości (numer &lt; 0: wszystkich), ulicy (kod &lt; 0: wszystkich) i budynku (pusty: wszystkich), w tabeli
        /// o podanej nazwie: na lokatora wiersz sumy grupy (bez kodu składnika), a przy skladniki przed nim wiersze
        /// składników. Sumy na budynki zestawia wydruk z tych wierszy.
        /// </summary>
        public static DataSet DajDaneWydruk03(DataSet ds, string tabela, int nrMiasta, int kodUlicy, string budynek, bool skladniki,
            int odRok, int odMc, int doRok, int doMc, bool sumyNaBudynki, string grupaSkladnikow)
        {
            string zrodlo = " from CZNaliczeniaMc n join CZSkladniki s on s.KodSkladnika = n.KodSkladnika"
                + " join CZBudynki b on b.KodBudynku = n.KodBudynku"
                + " left join XSlKth k on k.SySlow = n.SySlowPlatnika and k.SyKth = n.SyKthPlatnika"
                + " where s.GrupaOplatDoKosztow=@0 and n.Rok * 100 + n.Mc between @1 and @2"
                + " and (@3 < 0 or b.KodMiasta=@3) and (@4 < 0 or b.KodUlicy=@4) and (@5 = '' or n.KodBudynku=@5)";
            string lokator = "n.KodBudynku, n.NrDomu, n.NrLokalu, n.LpLokatora, k.NaSkrKth";
            string sql = "select " + lokator + " as Najemca, n.KodSkladnika, s.NazwaSkladnika, sum(n.WartoscBrutto) as WartoscBrutto, '' as TypZasobu, 0 as Suma"
                + zrodlo + " group by " + lokator + ", n.KodSkladnika, s.NazwaSkladnika"
                + " union all select " + lokator + ", null, null, sum(n.WartoscBrutto), '', 1" + zrodlo + " group by " + lokator;
            if (!skladniki)
                sql = "select " + lokator + " as Najemca, null as KodSkladnika, null as NazwaSkladnika, sum(n.WartoscBrutto) as WartoscBrutto, '' as TypZasobu, 1 as Suma"
                    + zrodlo + " group by " + lokator;
            DataTable dt = baza.PolDajDT_DA("select * from (" + sql + ") w order by KodBudynku, NrDomu, NrLokalu, LpLokatora, Suma, KodSkladnika",
                CZPola.Par(grupaSkladnikow ?? "", odRok * 100 + odMc, doRok * 100 + doMc, nrMiasta, kodUlicy, budynek ?? ""));
            DataTable cel = ds.Tables[tabela];
            cel.Clear();
            foreach (DataRow r in dt.Rows)
            {
                DataRow w = cel.NewRow();
                foreach (DataColumn c in cel.Columns)
                    if (dt.Columns.Contains(c.ColumnName)) w[c] = r[c.ColumnName];
                cel.Rows.Add(w);
            }
            return ds;
        }

        /// <summary>Naliczenia miesiąca (bieżące i korekty) zsumowane na lokal i najemcę, w tabeli NaliczeniaMc zbioru</summary>
        public static DataSet DajNaliczeniaMiesiaca(int rok, int mc, DataSet ds)
        {
            return baza.PolDajDS_DA("select n.KodBudynku, n.NrDomu, n.NrLokalu, k.NaSkrKth as Najemca, sum(n.WartoscNetto) as WartoscNetto,"
                + " sum(n.WartoscVat) as WartoscVat, sum(n.WartoscBrutto) as WartoscBrutto from CZNaliczeniaMc n"
                + " left join XSlKth k on k.SySlow = n.SySlowPlatnika and k.SyKth = n.SyKthPlatnika"
                + " where n.Rok=@0 and n.Mc=@1 group by n.KodBudynku, n.NrDomu, n.NrLokalu, k.NaSkrKth order by n.KodBudynku, n.NrDomu, n.NrLokalu",
                "NaliczeniaMc", ds, CZPola.Par(rok, mc));
        }

        /// <summary>Dokumenty korekt naliczeń miesiąca (numer, data, rejestr, liczba pozycji, sumy) w tabeli Korekty zbioru</summary>
        public static DataSet DajKorektyMiesiaca(int rok, int mc, DataSet ds)
        {
            return baza.PolDajDS_DA("select NrDowodu, DataWystawienia, SyRejestru, count(*) as Pozycje, sum(WartoscNetto) as WartoscNetto, sum(WartoscBrutto) as WartoscBrutto"
                + " from CZNaliczeniaMc where Rok=@0 and Mc=@1 and RodzajDokumentu='K' group by NrDowodu, DataWystawienia, SyRejestru order by DataWystawienia, NrDowodu",
                "Korekty", ds, CZPola.Par(rok, mc));
        }

        static decimal Grosze(decimal kwota) { return Math.Round(kwota, 2, MidpointRounding.AwayFromZero); }
    }
}
