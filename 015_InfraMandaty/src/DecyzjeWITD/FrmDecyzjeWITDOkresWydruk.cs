/*
 * Prints the decisions for a date range and first recomputes the Odsetki column for part of the
 * rows. That applies only to rows where WskOdsetki is set and Upom is above zero, and each such
 * row is worked out on its own inside nested try blocks. The first attempt takes its amount and
 * start date from the interest record of the decision's active upomnienie. If that throws, the
 * decision's own amounts are used. If that also throws, the value becomes zero. After the loop,
 * the flow matches the other printouts: empty check, title row, binding, then the preview.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infra.Automaty;
using Infra.XInfra;
using Infra.Bezpieczenstwo;
using Excel = C1.C1Excel;
using Infra.Formy;

namespace Infra.Mandaty.DecyzjeWITD
{
    public partial class FrmDecyzjeWITDOkresWydruk : Form
    {
        const string Id = "MDT-DEC-OKRESWITD";


        Uprawnienia upr;
        CntrlDecyzjeWITD cntrl;
        XOkresy okres;
        public FrmDecyzjeWITDOkresWydruk(Uprawnienia upr,  CntrlDecyzjeWITD cntrl, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;

        }



        public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo)
        {
            DSFrmDecyzjeWITDOkresWydruk ds = new DSFrmDecyzjeWITDOkresWydruk();
            MDTDecyzjeWITD.DajWszystkoFrmMDTDecyzjeOkresWydruk(ds, dataOd, dataDo);
            OdsetkiWITD.CntrlOdsetkiWITD cntrlOdsetki = new OdsetkiWITD.CntrlOdsetkiWITD(upr, okres);
            // Rows that fail either condition are not touched here.
            for (int i = 0; i < ds.MDTDecyzjeWITD.Rows.Count; i++)
            {
                if (ds.MDTDecyzjeWITD[i].WskOdsetki &&  ds.MDTDecyzjeWITD[i].Upom > 0)
                {
                    MDTDecyzjeWITD dec = MDTDecyzjeWITD.DataRow2MDTDecyzjeWITD(ds.MDTDecyzjeWITD[i]);
                    // The interest already recorded is summed up to dataDo, the end of the chosen
                    // range.
                    decimal odsetkiNaliczone = MDTWplatySzczegolyWITD.DajSumeOdsetek(dec, dataDo);
                    
                    try
                    {
                        MDTUpomnieniaWITD upomnienieAktywne = MDTUpomnieniaWITD.DajAktywneUpomnienie(ds.MDTDecyzjeWITD[i].NrDec);
                        MDTUpomnieniaOdsetkiWITD upomnienieOdsetki = MDTUpomnieniaOdsetkiWITD.DajObiektOdsetki(ds.MDTDecyzjeWITD[i].NrDec, upomnienieAktywne.nrUpomnienia);
                        MDTUpomnieniaOdsetkiWITD nalOdsetki = MDTUpomnieniaOdsetkiWITD.DajObiektOdsetki(ds.MDTDecyzjeWITD[i].NrDec, upomnienieAktywne.nrUpomnienia);

                        // Interest is computed up to DateTime.Today, not dataDo. Any exception,
                        // including a null reminder or an empty nullable read with .Value, jumps
                        // to the fallback below.
                        ds.MDTDecyzjeWITD[i].Odsetki = cntrlOdsetki.NaliczOdsetki(odsetkiNaliczone, nalOdsetki.naleznosc.Value, DateTime.Today, upomnienieOdsetki.dataOd.Value, "N", false, false);
               
                    }
                    catch
                    {
                        try
                        {
                            // The fallback amount is the changed decision amount minus (paid minus
                            // Upom). For example, 1000 − (300 − 50) gives 750, counted from the
                            // changed payment due date.
                            ds.MDTDecyzjeWITD[i].Odsetki = cntrlOdsetki.NaliczOdsetki(odsetkiNaliczone,dec.KwotaDecyzjiPoZmianach()-(dec.Zaplacono()-ds.MDTDecyzjeWITD[i].Upom) , DateTime.Today, dec.TerminPlatnosciPoZmianach().Value, "N", false, false);
                        }
                        catch
                        {
                            // A row whose fallback also fails still prints, with zero interest.
                            ds.MDTDecyzjeWITD[i].Odsetki = 0.00m;
                        }
                    }





                }
            }
            
            // The loop does nothing on zero rows, so this check is reached either way.
            if (ds.MDTDecyzjeWITD.Rows.Count == 0)
            {
                InfraToastNotifier.Informacja(@"Brak danych według zadanych parametrów","");
                return;
            }
           
            
            // Dates are formatted with ToShortDateString, so the title follows the current
            // culture.
            string s = "Decyzje za okres od " + dataOd.ToShortDateString() + " do " + dataDo.ToShortDateString();
            ds.RapWyboru.AddRapWyboruRow(s);


            BindingSource bindingDetale = new BindingSource(ds, ds.MDTDecyzjeWITD.TableName);

            rptDetale.DataSource.Recordset = bindingDetale;
            rptTabelaNaglowkow.DataSource.Recordset = bindingDetale;
            rptTabelaNumerow.DataSource.Recordset = bindingDetale;
            rptRapWyboru.DataSource.Recordset = ds.RapWyboru;

            using (Wydruki.Prezentacja.FrmWydruk fwyd = new Wydruki.Prezentacja.FrmWydruk(oknoRodzica, upr, "MDT", Id,
                    rptRapWyboru,
                    null, 
                    rptTabelaNaglowkow,
                    rptTabelaNumerow,
                    rptDetale,
                    null,
                    null, true, null, bindingDetale, new Dictionary<string, string>(), this.okres))
            {
                if (!fwyd.Anuluj)
                {
                    fwyd.ShowDialog(this);
                }
            }
            
        }
    }
}
