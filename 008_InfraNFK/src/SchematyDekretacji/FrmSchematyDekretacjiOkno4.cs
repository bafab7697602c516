/*
 * Shows the DU rows of one entry of one scheme for the given period, reloaded from FKSchematyDefDU
 * into the grid, with the add, change and delete buttons hidden.
 */
using System.Data;
using Infra.XInfra;

namespace Infra.NFK.SchematyDekretacji
{
    /// <summary>Podgląd klasyfikacji DU dekretu schematu (strony WN i MA), otwierany z komórki "DU WN"/"DU MA" siatki schematów</summary>
    public class FrmSchematyDekretacjiOkno4 : FrmSlownikNFK
    {
        readonly string sySchematu;
        readonly int nrPozycjiKs, nrDekretu;
        readonly XOkresy okres;
        readonly DataSet ds = new DataSet();

        public FrmSchematyDekretacjiOkno4(string sySchematu, int nrPozycjiKs, int nrDekretu, XOkresy okres)
        {
            this.sySchematu = sySchematu;
            this.nrPozycjiKs = nrPozycjiKs;
            this.nrDekretu = nrDekretu;
            this.okres = okres;
            // The numbers are zero-padded, so scheme ABC, position 7 and entry 12 give the title
            // "Dodatkowe urządzenia dekretu ABC 007/00012". A number longer than its width is not
            // shortened.
            Text = "Dodatkowe urządzenia dekretu " + sySchematu + " " + nrPozycjiKs.ToString().PadLeft(3, '0') + "/" + nrDekretu.ToString().PadLeft(5, '0');
            btnDodaj.Visible = btnZmien.Visible = btnUsun.Visible = false;
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        protected override void Wczytaj()
        {
            // Clearing the DataSet first stops repeated loads from adding rows on top of the
            // previous ones.
            ds.Clear();
            FKSchematyDefDU.DajWszystkoFrmSchematyDekretacjiWydrukS(ds, sySchematu, nrPozycjiKs, nrDekretu, okres);
            grid.DataSource = ds.Tables["FKSchematyDefDU"];
        }
    }
}
