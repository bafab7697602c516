using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Typy;

namespace Infra.NFK.EwidencjaVAT
{
    /// <summary>
    /// Rejestry VAT: dokumenty (VatFaktury) z kwotami netto, VAT i brutto (razem i wg stawek), sumy rejestrów VAT
    /// (VatRej) i rodzajów rejestrów (VatRdRej) w okresie obrachunkowym i podatkowym. Kolumny funkcji mają nazwy
    /// numerów funkcji (FKVatFunkcje rodzaju).
    /// </summary>
    public partial class CntrlEwidencjaVAT
    {
        /// <summary>Rodzaje ewidencji VAT (tabele i rodzaje funkcji)</summary>
        private static readonly string[] RodzajeEwVAT = { "VatFaktury", "VatRej", "VatRdRej" };

        private const short FunkcjaLp = 1, FunkcjaSyRejestruVat = 2, FunkcjaRdRejestruVat = 3, FunkcjaOkresObr = 4, FunkcjaOkresPodatkowy = 5;

        /// <summary>Kolumna liczby porządkowej rodzaju</summary>
        public short DajKolumneLp(string rodzajEwVAT) => FunkcjaLp;

        /// <summary>Kolumna symbolu rejestru VAT rodzaju (-1: rodzaj sum rodzajów rejestrów jej nie ma)</summary>
        public short DajKolumneSyRejestruVat(string rodzajEwVAT) => rodzajEwVAT == "VatRdRej" ? (short)-1 : FunkcjaSyRejestruVat;

        public short DajKolumneRdRejestruVat(string rodzajEwVAT) => FunkcjaRdRejestruVat;

        public short DajKolumneOkresObr(string rodzajEwVAT) => FunkcjaOkresObr;

        public short DajKolumneOkresPodatkowy(string rodzajEwVAT) => FunkcjaOkresPodatkowy;

        private Dictionary<string, DataTable> definicjeFunkcji = new Dictionary<string, DataTable>();

        private DataTable DajFunkcje(string rodzajEwVAT)
        {
            if (!definicjeFunkcji.TryGetValue(rodzajEwVAT, out DataTable dt))
                definicjeFunkcji[rodzajEwVAT] = dt = FKVatFunkcje.DajDefinicjeRodzaju(rodzajEwVAT);
            return dt;
        }

        /// <summary>Kolumny funkcji (nazwa: numer funkcji) w tabelach dokumentów, rejestrów i rodzajów rejestrów</summary>
        public void UtworzKolumnyFunkcji(DSEwidencjaVAT ds)
        {
            foreach (string rodzaj in RodzajeEwVAT)
            {
                DataTable tabela = ds.DajTabeleDlaRodzajuEwVat(rodzaj);
                foreach (DataRow f in DajFunkcje(rodzaj).Rows)
                {
                    string nazwa = Convert.ToInt32(f["NrFunkcji"]).ToString();
                    if (tabela.Columns.Contains(nazwa))
                        continue;
                    string typ = f["TypWartosci"].ToString();
                    DataColumn c = tabela.Columns.Add(nazwa, typ == "K" ? typeof(decimal) : typ == "D" ? typeof(DateTime) : typ == "L" ? typeof(int) : typeof(string));
                    c.Caption = f["VatFunFunkcjaNz"].ToString();
                }
            }
        }

        /// <summary>
        /// Pozycje VAT rejestru sprzedaży (VAT należny) albo zakupu (VAT naliczony) z miesięcy zestawienia i dowodów
        /// o wybranych statusach, a z nich dokumenty, sumy rejestrów i sumy rodzajów rejestrów (bez wartości funkcji:
        /// OdswiezWartosciZDanych). wyczysc: dane poprzedniego pobrania są usuwane.
        /// </summary>
        public void DajDaneEwidencjaVAT(ParametryEwVAT parametry, DSEwidencjaVAT ds, bool wyczysc)
        {
            if (wyczysc)
            {
                ds.VatFaktury.Clear();
                ds.VatRej.Clear();
                ds.VatRdRej.Clear();
            }
            RokMiesiac od, @do;
            if (parametry.OkresRodzaj == OkresVATRodzajEnum.BezWyboruOkresu && parametry.OkresMiesiacOd == null && parametry.OkresKwartal == null)
            {
                od = new RokMiesiac(1900, 1);
                @do = new RokMiesiac(9999, 12);
            }
            else
                DajRokMiesiacOdIDo(parametry, out od, out @do);
            DajDanePozycji(parametry.OkresRodzaj, od, @do, parametry.StatusDokumentow, ds);

            bool vatNalezny = parametry.RejestrSprzedazyZakupu == RejestrSZEnum.RejestrSprzedazy;
            foreach (DSEwidencjaVAT.DanePozycjiRow p in ds.DanePozycji)
            {
                int? kluczPodatkowy = KluczOkresuPozycji(p, vatNalezny, OkresVATRodzajEnum.OkresPodatkowy);
                if (kluczPodatkowy == null)
                    continue;
                if (parametry.OkresRodzaj == OkresVATRodzajEnum.OkresPodatkowy && (kluczPodatkowy < Klucz(od) || kluczPodatkowy > Klucz(@do)))
                    continue;
                string rokMcObrach = Opis(p.Rok, p.Mies);
                string rokMcPodat = Opis(kluczPodatkowy.Value / 100, kluczPodatkowy.Value % 100);
                if (parametry.WariantWydruku == WariantWydrukuVATEnum.ObrachunkowyWszystkieInneMiesiace
                    || parametry.WariantWydruku == WariantWydrukuVATEnum.PodatkowyWszystkieInneOkresy)
                {
                    if (rokMcObrach == rokMcPodat)
                        continue;
                }
                string syRejestruVat = p.IsSyRejestruVatNull() ? "" : p.SyRejestruVat;
                string rdRejestruVat = p.IsRdRejestruVatNull() ? "" : p.RdRejestruVat;

                if (!ds.VatFaktury.Any(f => f.OkresO == p.OkresO && f.Rok == p.Rok && f.Mies == p.Mies && f.DowodNr == p.DowodNr && f.DokLp == p.DokLp && f.RokMcPodat == rokMcPodat))
                {
                    var f = ds.VatFaktury.NewVatFakturyRow();
                    f.OkresO = p.OkresO; f.Rok = p.Rok; f.Mies = p.Mies; f.DowodNr = p.DowodNr; f.DokLp = p.DokLp;
                    f.SyRejestruVat = syRejestruVat; f.RdRejestruVat = rdRejestruVat; f.RokMcObrach = rokMcObrach; f.RokMcPodat = rokMcPodat;
                    f.CustPoziomSumy = 0;
                    ds.VatFaktury.AddVatFakturyRow(f);
                }
                if (!ds.VatRej.Any(r => r.SyRejestruVat == syRejestruVat && r.RokMcObrach == rokMcObrach && r.RokMcPodat == rokMcPodat))
                    ds.VatRej.AddVatRejRow(syRejestruVat, rdRejestruVat, rokMcObrach, rokMcPodat, 0, null, null);
                if (!ds.VatRdRej.Any(r => r.RdRejestruVat == rdRejestruVat && r.RokMcObrach == rokMcObrach && r.RokMcPodat == rokMcPodat))
                    ds.VatRdRej.AddVatRdRejRow(rdRejestruVat, rokMcObrach, rokMcPodat, 0, null, null);
            }
            ds.AcceptChanges();
        }

        /// <summary>Pozycje VAT, z których wylicza się wiersz rodzaju (dokumentu, rejestru albo rodzaju rejestru)</summary>
        private IEnumerable<DSEwidencjaVAT.DanePozycjiRow> PozycjeWiersza(DSEwidencjaVAT ds, string rodzajEwVAT, DataRow wiersz, bool vatNalezny)
        {
            string rokMcObrach = wiersz["RokMcObrach"].ToString(), rokMcPodat = wiersz["RokMcPodat"].ToString();
            foreach (DSEwidencjaVAT.DanePozycjiRow p in ds.DanePozycji)
            {
                int? kluczPodatkowy = KluczOkresuPozycji(p, vatNalezny, OkresVATRodzajEnum.OkresPodatkowy);
                if (kluczPodatkowy == null || Opis(p.Rok, p.Mies) != rokMcObrach || Opis(kluczPodatkowy.Value / 100, kluczPodatkowy.Value % 100) != rokMcPodat)
                    continue;
                bool nalezy;
                if (rodzajEwVAT == "VatFaktury")
                {
                    var f = (DSEwidencjaVAT.VatFakturyRow)wiersz;
                    nalezy = p.OkresO == f.OkresO && p.Rok == f.Rok && p.Mies == f.Mies && p.DowodNr == f.DowodNr && p.DokLp == f.DokLp;
                }
                else if (rodzajEwVAT == "VatRej")
                    nalezy = (p.IsSyRejestruVatNull() ? "" : p.SyRejestruVat) == wiersz["SyRejestruVat"].ToString();
                else
                    nalezy = (p.IsRdRejestruVatNull() ? "" : p.RdRejestruVat) == wiersz["RdRejestruVat"].ToString();
                if (nalezy)
                    yield return p;
            }
        }

        /// <summary>
        /// Wartości funkcji wierszy dokumentów, rejestrów i rodzajów rejestrów z pozycji VAT: kwoty netto, VAT, brutto
        /// (razem albo stawki funkcji), dane dokumentu, rejestr, okresy, liczba porządkowa.
        /// </summary>
        public void OdswiezWartosciZDanych(ParametryEwVAT parametry, DSEwidencjaVAT ds)
        {
            bool vatNalezny = parametry.RejestrSprzedazyZakupu == RejestrSZEnum.RejestrSprzedazy;
            UtworzKolumnyFunkcji(ds);
            foreach (string rodzaj in RodzajeEwVAT)
            {
                DataTable tabela = ds.DajTabeleDlaRodzajuEwVat(rodzaj);
                DataTable funkcje = DajFunkcje(rodzaj);
                int lp = 0;
                foreach (DataRow wiersz in tabela.Rows.Cast<DataRow>().Where(w => w.RowState != DataRowState.Deleted
                         && (w.IsNull("CustPoziomSumy") || (int)w["CustPoziomSumy"] == 0)).ToList())
                {
                    List<DSEwidencjaVAT.DanePozycjiRow> pozycje = PozycjeWiersza(ds, rodzaj, wiersz, vatNalezny).ToList();
                    DSEwidencjaVAT.DanePozycjiRow pierwsza = pozycje.FirstOrDefault();
                    lp++;
                    foreach (DataRow f in funkcje.Rows)
                    {
                        short nr = Convert.ToInt16(f["NrFunkcji"]);
                        string kolumna = nr.ToString();
                        string typ = f["TypWartosci"].ToString();
                        object wartosc;
                        if (typ == "K")
                        {
                            string rodzajKwoty = f["RodzajKwoty"].ToString(), stawka = f["PozVat"] == DBNull.Value ? null : f["PozVat"].ToString();
                            wartosc = pozycje.Where(p => stawka == null || (!p.IsPozVatNull() && p.PozVat == stawka))
                                .Sum(p => rodzajKwoty == "N" ? (p.IsKwotaPozNettoNull() ? 0 : p.KwotaPozNetto)
                                        : rodzajKwoty == "V" ? (p.IsKwotaPozVatNull() ? 0 : p.KwotaPozVat)
                                        : (p.IsKwotaPozBruttoNull() ? 0 : p.KwotaPozBrutto));
                        }
                        else if (nr == FunkcjaLp) wartosc = lp;
                        else if (nr == FunkcjaSyRejestruVat) wartosc = wiersz["SyRejestruVat"];
                        else if (nr == FunkcjaRdRejestruVat) wartosc = wiersz["RdRejestruVat"];
                        else if (nr == FunkcjaOkresObr) wartosc = wiersz["RokMcObrach"];
                        else if (nr == FunkcjaOkresPodatkowy) wartosc = wiersz["RokMcPodat"];
                        else
                            wartosc = pierwsza == null ? null : WartoscDokumentu(nr, pierwsza, vatNalezny);
                        wiersz[kolumna] = wartosc ?? DBNull.Value;
                    }
                }
                tabela.AcceptChanges();
            }
        }

        /// <summary>Wartość funkcji danych dokumentu (numery, daty, kontrahent, treść) z pozycji dokumentu</summary>
        private static object WartoscDokumentu(short nrFunkcji, DSEwidencjaVAT.DanePozycjiRow p, bool vatNalezny)
        {
            switch (nrFunkcji)
            {
                case 10: return p.DowodNr;
                case 11: return p["DokNr"];
                case 12: return p["DokDtWys"];
                case 13: return p["DokDtSp"];
                case 14: return p["DokDtWp"];
                case 15: return vatNalezny ? p["DataObVatNalezny"] : p["DataObVatNaliczony"];
                case 20: return p["Analityka"];
                case 21: return p["NazwaKth"];
                case 22: return p["NIP"];
                case 30: return p.IsDokTrescNull() ? p["TrescPozycji"] : p.DokTresc;
                case 31: return p["SyFunKwVat"];
            }
            return null;
        }
    }
}
