using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.NFK.KSeF;
using Infra.XInfra;
using Stubs.KSeF;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Pobieranie faktur zakupu z KSeF (stand-in stubs/KSeF pod adresem parametru KSEFADRES): faktura, na której firma jest
    /// nabywcą, trafia do listy, a po przekazaniu - do dokumentów do dekretacji (XIDokDoD); przekazana drugi raz nie jest
    /// dopisywana, a odebrana nie jest pobierana ponownie
    /// </summary>
    public class KSeFTests : IDisposable
    {
        const string NrFaktury = "TKSEF/P8/1";
        const string NrKsef = "1111111111-20250301-0000000008A1-00";
        const string Faktura = @"<Faktura xmlns='http://crd.gov.pl/wzor/2025/06/25/13775/'>
 <Podmiot1><DaneIdentyfikacyjne><NIP>1111111111</NIP><Nazwa>Dostawca KSeF SA</Nazwa></DaneIdentyfikacyjne>
  <Adres><KodKraju>PL</KodKraju><AdresL1>Lange 1</AdresL1><AdresL2>00-001 Warszawa</AdresL2></Adres></Podmiot1>
 <Podmiot2><DaneIdentyfikacyjne><NIP>5261040828</NIP><Nazwa>Firma</Nazwa></DaneIdentyfikacyjne></Podmiot2>
 <Fa><KodWaluty>PLN</KodWaluty><P_1>2025-03-01</P_1><P_2>" + NrFaktury + @"</P_2>
  <P_13_1>100.00</P_13_1><P_14_1>23.00</P_14_1><P_15>123.00</P_15>
  <FaWiersz><NrWierszaFa>1</NrWierszaFa><P_7>Towar</P_7><P_11>100.00</P_11><P_12>23</P_12></FaWiersz></Fa>
</Faktura>";
        readonly DostepBd baza = Srodowisko.Upr.DajDostepBd();
        readonly int okresO = CntrlXOkresy.DajOkresFirmy().okresO;
        readonly SerwerKSeF ksef = new SerwerKSeF(Path.Combine(Path.GetTempPath(), "p008_ksef_" + Guid.NewGuid().ToString("N")), 0);

        public KSeFTests()
        {
            Dispose();
            ksef.Start();
            File.WriteAllText(Path.Combine(ksef.Folder, NrKsef + ".xml"), Faktura);
            baza.PolBezW("insert into XParGlob (OkresO, SyParam, TekstParam, Aktywna) values (@0, 'KSEFADRES', @1, true)", okresO, DbType.Int32, 4, ksef.Adres, DbType.AnsiString, ksef.Adres.Length);
        }

        public void Dispose()
        {
            object[] k = { NrFaktury, DbType.AnsiString, NrFaktury.Length, okresO, DbType.Int32, 4 };
            baza.PolBezW("delete from XIPozDoD where NrDokumentu=@0", k);
            baza.PolBezW("delete from XIDokDoD where NrDokumentu=@0", k);
            baza.PolBezW("delete from XParGlob where OkresO=@1 and SyParam='KSEFADRES'", k);
            ksef.Dispose();
        }

        static DSKSeF Dane(Form f) => (DSKSeF)f.GetType().GetField("dskSeF", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);

        [Fact]
        public void PobieranieFakturZKSeF()
        {
            int pobrane = 0, poOdebraniu = -1;
            Srodowisko.Uruchom("Pobieranie faktur z KSeF", f =>
            {
                DSKSeF ds = Dane(f);
                Okna.K<Button>(f, "btnFetch").PerformClick();
                pobrane = ds.XIDokDoD.Count;
                ds.XIDokDoD[0].Wybrana = true;
                Okna.K<Button>(f, "btnKsieguj").PerformClick();
                Okna.K<Button>(f, "btnKsieguj").PerformClick();
                Okna.K<Button>(f, "btnFetch").PerformClick();
                poOdebraniu = ds.XIDokDoD.Count;
                f.Close();
            }, Okna.Odpowiedz(DialogResult.No), Okna.Odpowiedz(DialogResult.No));
            Assert.Equal(1, pobrane);
            Assert.Equal(0, poOdebraniu);
            DataTable dok = baza.PolDajDT_DA("select KwotaBrutto, NrKsef from XIDokDoD where NrDokumentu=@0", NrFaktury, DbType.AnsiString, NrFaktury.Length);
            Assert.Equal(1, dok.Rows.Count);
            Assert.Equal(123m, Convert.ToDecimal(dok.Rows[0]["KwotaBrutto"]));
            Assert.Equal(NrKsef, dok.Rows[0]["NrKsef"].ToString().Trim());
            Assert.Equal(1, baza.PolDajInt("select count(*) from XIPozDoD where NrDokumentu=@0", NrFaktury, DbType.AnsiString, NrFaktury.Length));
        }
    }
}
