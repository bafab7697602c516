using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.Rejestry
{
    /// <summary>Zakładka "Numeracja dowodów": rejestry (albo grupy dokumentów) i ich numery w miesiącach</summary>
    public class FrmFKRejestryNum : FrmRejestryMasterDetail
    {
        public FrmFKRejestryNum(Uprawnienia upr, CntrlRejestry cntrl, DSRejestry ds, string grupaDok, XOkresy okres)
        {
            Text = "Numeracja dowodów";
            Load += (s, e) =>
            {
                cntrl.GetDataNum(ds, grupaDok);
                Pokaz(ds.FKRejestryMaster, ds.FKNumeryDetail);
            };
        }
    }
}
