using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>Home banking (przelewy) z menu: parametry modułu</summary>
    public class PrzelewyTests
    {
        readonly int okresO = Srodowisko.Upr != null ? CntrlXOkresy.DajOkresFirmy().okresO : 0;

        DataTable Parametr(string syParam) => Srodowisko.Upr.DajDostepBd().PolDajDT_DA(
            "select TekstParam, Oper from HBParGlob where OkresO = @0 and SyParam = @1", okresO, DbType.Int16, 2, syParam, DbType.AnsiString, syParam.Length);

        /// <summary>Wykaz parametrów okresu; zapisany zostaje tylko zmieniony parametr</summary>
        [Fact]
        public void ParametryModuluHomebank()
        {
            int wierszy = 0;
            string inny = Parametr("04SystemZrodlowy").Rows[0]["Oper"].ToString();
            Srodowisko.Uruchom("Parametry modułu INFRA HOMEBANK", f =>
            {
                DataGridView g = Okna.K<DataGridView>(f, "grid");
                wierszy = g.Rows.Count;
                DataGridViewRow r = g.Rows.Cast<DataGridViewRow>().Single(x => x.Cells["SyParam"].Value.ToString() == "Dir_HB_TXT");
                g.CurrentCell = r.Cells["TekstParam"];
                r.Cells["TekstParam"].Value = "/tmp/przelewy-test";
                Okna.K<Button>(f, "btnZapisz").PerformClick();
                f.Close();
            });
            Assert.Equal(Srodowisko.Upr.DajDostepBd().PolDajInt("select count(*) from HBParGlob where OkresO = " + okresO), wierszy);
            Assert.Equal("/tmp/przelewy-test", Parametr("Dir_HB_TXT").Rows[0]["TekstParam"]);
            Assert.Equal(Srodowisko.Upr.Login, Parametr("Dir_HB_TXT").Rows[0]["Oper"]);
            Assert.Equal(inny, Parametr("04SystemZrodlowy").Rows[0]["Oper"].ToString());
        }
    }
}
