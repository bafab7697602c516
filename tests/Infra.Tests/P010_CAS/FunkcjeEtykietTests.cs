using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Infra.Tests.P010
{
    /// <summary>CAS - Funkcje etykiet: wykaz funkcji etykiet wszystkich okresów</summary>
    public class FunkcjeEtykietTests
    {
        [Fact]
        public void FunkcjeEtykietWykaz()
        {
            var bd = Srodowisko.Upr.DajDostepBd();
            bd.PolBezW("delete from FKEtykietyFunkcjeWyk where KodFunkcjiEtykiet='T10CAS'");
            bd.PolBezW("insert into FKEtykietyFunkcjeWyk (OkresO, GrupaEtykiet, KodFunkcjiEtykiet, NzFunkcjiEtykiet, TypFunkcji, Precyzja, FunkcjaObrotySalda, Oper, DataCzas)" +
                " values (1, 'CASDOCH', 'T10CAS', 'Dochody bieżące', 'O', 2, 'ObrWN', 'ADMIN', now())");
            string nazwa = null;
            Srodowisko.Uruchom("CAS - Funkcje etykiet", f =>
            {
                DataGridView g = Okna.K<DataGridView>(f, "grid");
                nazwa = g.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["KodFunkcjiEtykiet"].Value.ToString() == "T10CAS")
                    .Select(r => r.Cells["NzFunkcjiEtykiet"].Value.ToString()).Single();
                f.Close();
            });
            Assert.Equal("Dochody bieżące", nazwa);
            bd.PolBezW("delete from FKEtykietyFunkcjeWyk where KodFunkcjiEtykiet='T10CAS'");
        }
    }
}
