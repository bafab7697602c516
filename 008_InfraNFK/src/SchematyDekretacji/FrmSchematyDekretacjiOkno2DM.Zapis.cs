/*
 * Builds and saves one booking scheme definition from the dialog's controls when OK is clicked. It
 * validates the form and the WN/MA account-level grids, then walks those grids to build one
 * FKSchematyDefKont per level, joining levels into the account image strings konWN and konMA as it
 * goes. The WN and MA rows of the same level are merged into a single object, and DU rows from the
 * dataset tables are paired by index the same way. Header fields are then copied into one
 * FKSchematyDef, WN first and then MA. The three results go to cntrl to insert or to update,
 * depending on modyfikacja.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.SchematyDekretacji
{
    public partial class FrmSchematyDekretacjiOkno2DM : Form
    {
        /// <summary>
        /// Each early return leaves the dialog open with nothing passed to cntrl. The form closes
        /// only after the insert or update call succeeds.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Form-level validation runs first, so none of the checks below run on a form that
            // fails it.
            if (InfraFormExtender.Validate(this) == false)
                return;

            // lista holds one entry per account level and listaDU one per DU row. An index in
            // either list is the 0-based level or row number, which the MA loops use to find the
            // matching WN entry.
            List<FKSchematyDefKont> lista = new List<FKSchematyDefKont>();
            List<FKSchematyDefDU> listaDU = new List<FKSchematyDefDU>();

            string konWN, konMA;
            
            // These starting images are kept only when a grid is disabled. An enabled grid
            // rebuilds its image from its first row in the loops below.
            konWN = kontoObrazWN;
            konMA = kontoObrazMA;

            // Sets the fields nzKwoty and kwotaKod, which are copied into schematdef later. Only
            // the KW(NAG) and KW(POZ) cases take a code, from cmbKwotaKod.SelectedValue. KW(DEK)
            // builds its text from the position number and the chosen side.
            switch(kwotaAlg)
			{ 
			    case "KW(NAG)":
                case "KW(POZ)":
                    nzKwoty = fkKwotyDodekretacji.nzKwotySkrot;
                    kwotaKod = this.cmbKwotaKod.SelectedValue.ToString();
                    break;
                case "KW(STA)":
                    nzKwoty = this.txtKwotaStala.Text;
                    kwotaKod = null;
                    break;
                case "KW(DEK)":
                    nzKwoty = this.txtPozDek.Text + " ze str " + this.cmbPozDekStr.Text;
                    kwotaKod = null;
                    break;
                case "KW(BEZ)":
                    nzKwoty = "";
                    kwotaKod = null;
                    break;
                // Any other kwotaAlg leaves nzKwoty and kwotaKod as they were before the click.
                default:
                    break;
            }

            // Both boxes unchecked would leave schematdef with no account side, so saving is
            // refused.
            if (!chkKontoMA.Checked && !chkKontoWN.Checked)
            {
                OknaDialogowe.AsteriskSzablon("Zdefiniowane musi być przynajmniej jedno konto: WN lub MA");
                return;
            }

            // Only the last grid row is checked. The grid is rejected while AllowAddNew is still
            // on. In the third test && binds tighter than ||, so a row fails when Poziom is empty,
            // or when PoziomKonto and SyTabKonw are both empty.
            if (dgDefinicjaWN.Enabled)
            {
                if (dgDefinicjaWN.AllowAddNew)
                {
                    OknaDialogowe.AsteriskSzablon("Niepełna definicja poziomów konta WN. Proszę uzupełnić");
                    return;
                }
                else if (dgDefinicjaWN[dgDefinicjaWN.Rows.Count - 1, "Poziom"] == null)
                {
                    OknaDialogowe.AsteriskSzablon("Niepełna definicja poziomów konta WN. Proszę uzupełnić");
                    return;
                }
                else if (dgDefinicjaWN[dgDefinicjaWN.Rows.Count - 1, "Poziom"].ToString() == "" || dgDefinicjaWN[dgDefinicjaWN.Rows.Count - 1, "PoziomKonto"].ToString() == "" && (dgDefinicjaWN[dgDefinicjaWN.Rows.Count - 1, "SyTabKonw"].ToString() == ""))
                {
                    OknaDialogowe.AsteriskSzablon("Niepełna definicja poziomów konta WN. Proszę uzupełnić");
                    return;
                }
            }

            // The same three checks as for WN, applied to the MA grid.
            if (dgDefinicjaMA.Enabled)
            {
                if (dgDefinicjaMA.AllowAddNew)
                {
                    OknaDialogowe.AsteriskSzablon("Niepełna definicja poziomów konta MA. Proszę uzupełnić");
                    return;
                }
                else if (dgDefinicjaMA[dgDefinicjaMA.Rows.Count - 1, "Poziom"] == null)
                {
                    OknaDialogowe.AsteriskSzablon("Niepełna definicja poziomów konta MA. Proszę uzupełnić");
                    return;
                }
                else if (dgDefinicjaMA[dgDefinicjaMA.Rows.Count - 1, "Poziom"].ToString() == "" || dgDefinicjaMA[dgDefinicjaMA.Rows.Count - 1, "PoziomKonto"].ToString() == "" && (dgDefinicjaMA[dgDefinicjaMA.Rows.Count - 1, "SyTabKonw"].ToString() == ""))
                {
                    OknaDialogowe.AsteriskSzablon("Niepełna definicja poziomów konta MA. Proszę uzupełnić");
                    return;
                }
            }

            FKSchematyDefKont schematDefKonto;

            if (dgDefinicjaWN.Enabled)
            {
                // Rows before Rows.Fixed are header rows, so the loop starts at the first data
                // row.
                for (int i = dgDefinicjaWN.Rows.Fixed; i < dgDefinicjaWN.Rows.Count; i++)
                {
                    string auto = null;
                    string sySlow = null;
                    // The first data row replaces konWN outright. Each later row is appended after
                    // the ZnakR separator.
                    if (i == dgDefinicjaWN.Rows.Fixed)
                    {
                        konWN = dgDefinicjaWN[i, "PoziomKonto"].ToString();
                    }
                    else
                    {
                        // When the previous row carries no Data, the plain separator form below is
                        // used.
                        Data d = dgDefinicjaWN.Rows[i - 1].UserData as Data;
                        // Whether to wrap depends on the previous row's definition image, not on
                        // its cell. For example, with ZnakR "-", ZnakOtw "(" and ZnakZam ")", a
                        // previous image starting "(" and a cell "05" append "-(05)". A cell
                        // "(05)" is appended unchanged as "-(05)", so it is never wrapped twice.
                        if (d != null && d.definicja.obraz.StartsWith(ZnakOtw.tekstParam))
                        {
                            if (!dgDefinicjaWN[i, "PoziomKonto"].ToString().StartsWith(ZnakOtw.tekstParam))
                            {
                                konWN = konWN + this.ZnakR.tekstParam + this.ZnakOtw.tekstParam + dgDefinicjaWN[i, "PoziomKonto"].ToString() + this.ZnakZam.tekstParam;
                            }
                            else
                            {
                                konWN = konWN + this.ZnakR.tekstParam + dgDefinicjaWN[i, "PoziomKonto"].ToString();
                            }
                        }
                        else
                        {
                            konWN = konWN + this.ZnakR.tekstParam + dgDefinicjaWN[i, "PoziomKonto"].ToString();
                        }
                    }
                    // Turns the displayed algorithm text into its stored code. Text matching no
                    // case leaves auto as null.
                    switch (dgDefinicjaWN[i, "SymbolAlg"].ToString())
                    {
                        case "Analityka automatycznie uzupełniana z nagłówka dokumentu":
                            {
                                auto = "A-ZNAG";
                                break;
                            }
                        case "Wybrana analityka z wykazu analityk":
                            {
                                auto = "A-SYSLOW";
                                break;
                            }
                        case "Analityka uzupełniana przy księgowaniu":
                            {
                                auto = "A-UZUP";
                                break;
                            }
                        case "Wybrana analityka z planu kont":
                            {
                                auto = "A-PLKONT";
                                break;
                            }
                        case "Analityka uzupełniana z nagłówka dokumentu według tablicy konwersji":
                            {
                                auto = "A-KONW";
                                break;
                            }
                    }
                    // A row whose UserData is not Data makes dataB null. The exception is
                    // swallowed, so sySlow stays null for that level.
                    try
                    {
                        Data dataB = dgDefinicjaWN.Rows[i].UserData as Data;
                        if (dataB.definicja.sySlow == null || dataB.definicja.sySlow == "")
                        {
                            sySlow = null;
                        }
                        else
                        {
                            sySlow = dataB.definicja.sySlow;
                        }
                    }
                    catch { }

                    // The WN loop always creates a new object for each level. Its MA fields are
                    // filled in later by the MA loop.
                    schematDefKonto = new FKSchematyDefKont();
                    schematDefKonto.okresO = okres.okresO;
                    schematDefKonto.sySchematu = wykaz.sySchematu;
                    schematDefKonto.nrPozycjiKs = nrPozycji;
                    schematDefKonto.nrDekretu = nrDekretu;
                    // The level number is 0-based: the first data row is level 0, the next is
                    // level 1, and so on.
                    schematDefKonto.poziom = i - dgDefinicjaWN.Rows.Fixed;
                    schematDefKonto.rdRejestru = wykaz.rdRejestru;
                    schematDefKonto.poziomAlgWN = auto;
                    schematDefKonto.poziomKontoWN = (string)dgDefinicjaWN[i, "PoziomKonto"];
                    schematDefKonto.poziomKontoObrazWN = (string)dgDefinicjaWN[i, "PoziomKontoObraz"];
                    schematDefKonto.sySlowWN = sySlow;
                    // Both DBNull and an empty string are stored as null.
                    schematDefKonto.syTabKonwWN = (dgDefinicjaWN[i, "SyTabKonw"] == System.DBNull.Value || (string)dgDefinicjaWN[i, "SyTabKonw"] == "") ? null : (string)dgDefinicjaWN[i, "SyTabKonw"];
                    schematDefKonto.oper = upr.Login;
                    schematDefKonto.dataCzas = DateTime.Now;
                    schematDefKonto.operZaloz = upr.Login;
                    schematDefKonto.dataCzasZaloz = DateTime.Now;
                    lista.Add(schematDefKonto);
                }
            }
            if (dgDefinicjaMA.Enabled)
            {
                // Builds konMA the same way the WN loop builds konWN, and maps SymbolAlg and
                // sySlow with the same rules.
                for (int i = dgDefinicjaMA.Rows.Fixed; i < dgDefinicjaMA.Rows.Count; i++)
                {
                    string auto = null;
                    string sySlow = null;
                    if (i == dgDefinicjaMA.Rows.Fixed)
                    {
                        konMA = dgDefinicjaMA[i, "PoziomKonto"].ToString();
                    }
                    else
                    {
                        // As in the WN loop, a previous row without Data takes the plain
                        // separator form below.
                        Data d = dgDefinicjaMA.Rows[i - 1].UserData as Data;
                        if (d != null && d.definicja.obraz.StartsWith(ZnakOtw.tekstParam))
                        {
                            if (!dgDefinicjaMA[i, "PoziomKonto"].ToString().StartsWith(ZnakOtw.tekstParam))
                            {
                                konMA = konMA + this.ZnakR.tekstParam + this.ZnakOtw.tekstParam + dgDefinicjaMA[i, "PoziomKonto"].ToString() + this.ZnakZam.tekstParam;
                            }
                            else
                            {
                                konMA = konMA + this.ZnakR.tekstParam + dgDefinicjaMA[i, "PoziomKonto"].ToString();
                            }
                        }
                        else
                        {
                            konMA = konMA + this.ZnakR.tekstParam + dgDefinicjaMA[i, "PoziomKonto"].ToString();
                        }
                    }

                    switch (dgDefinicjaMA[i, "SymbolAlg"].ToString())
                    {
                        case "Analityka automatycznie uzupełniana z nagłówka dokumentu":
                            {
                                auto = "A-ZNAG";
                                break;
                            }
                        case "Wybrana analityka z wykazu analityk":
                            {
                                auto = "A-SYSLOW";
                                break;
                            }
                        case "Analityka uzupełniana przy księgowaniu":
                            {
                                auto = "A-UZUP";
                                break;
                            }
                        case "Wybrana analityka z planu kont":
                            {
                                auto = "A-PLKONT";
                                break;
                            }
                        case "Analityka uzupełniana z nagłówka dokumentu według tablicy konwersji":
                            {
                                auto = "A-KONW";
                                break;
                            }
                    }
                    try
                    {
                        Data dataB = dgDefinicjaMA.Rows[i].UserData as Data;
                        if (dataB.definicja.sySlow == null || dataB.definicja.sySlow == "")
                        {
                            sySlow = null;
                        }
                        else
                        {
                            sySlow = dataB.definicja.sySlow;
                        }
                    }
                    catch { }
                    // Reuses the WN entry for the same level when there is one, so that level's WN
                    // and MA data share one object. When lista is shorter, the index lookup throws
                    // and a new entry is appended. For example, 3 WN levels and 4 MA levels give 3
                    // merged entries and a fourth entry holding only MA fields. With the WN grid
                    // disabled, every MA level is new.
                    bool dopisacDoListy = false;
                    FKSchematyDefKont schematDefKontoMa = null;
                    try
                    {
                        schematDefKontoMa = lista[i - dgDefinicjaMA.Rows.Fixed];
                    }
                    catch
                    {
                        schematDefKontoMa = new FKSchematyDefKont();
                        dopisacDoListy = true;
                    }
                    // The shared fields are written again here, and oper and the timestamps are
                    // taken again.
                    schematDefKontoMa.okresO = okres.okresO;
                    schematDefKontoMa.sySchematu = wykaz.sySchematu;
                    schematDefKontoMa.nrPozycjiKs = nrPozycji;
                    schematDefKontoMa.nrDekretu = nrDekretu;
                    schematDefKontoMa.poziom = i - dgDefinicjaMA.Rows.Fixed;
                    schematDefKontoMa.rdRejestru = wykaz.rdRejestru;
                    schematDefKontoMa.poziomAlgMA = auto;
                    schematDefKontoMa.poziomKontoMA = (string)dgDefinicjaMA[i, "PoziomKonto"];
                    schematDefKontoMa.poziomKontoObrazMA = (string)dgDefinicjaMA[i, "PoziomKontoObraz"];
                    schematDefKontoMa.sySlowMA = sySlow;
                    schematDefKontoMa.syTabKonwMA = (dgDefinicjaMA[i, "SyTabKonw"] == System.DBNull.Value || (string)dgDefinicjaMA[i, "SyTabKonw"] == "") ? null : (string)dgDefinicjaMA[i, "SyTabKonw"];
                    schematDefKontoMa.oper = upr.Login;
                    schematDefKontoMa.dataCzas = DateTime.Now;
                    schematDefKontoMa.operZaloz = upr.Login;
                    schematDefKontoMa.dataCzasZaloz = DateTime.Now;
                    if (dopisacDoListy == true)
                    {
                        lista.Add(schematDefKontoMa);
                    }
                }
            }
            if (chkDUWN.Checked)
            {
                // One FKSchematyDefDU is created for each row of the WN DU table, in table order.
                for (int i = 0; i < ds.FKSchematyDefDUWN.Rows.Count; i++)
                {
                    FKSchematyDefDU konto = new FKSchematyDefDU();

                    konto.okresO = okres.okresO;
                    konto.sySchematu = wykaz.sySchematu;
                    konto.nrPozycjiKs = nrPozycji;
                    konto.nrDekretu = nrDekretu;
                    konto.sySlowWN = (string)ds.FKSchematyDefDUWN[i]["SySlow"];
                    konto.rdRejestru = wykaz.rdRejestru;
                    konto.dUSymbolWN = (string)ds.FKSchematyDefDUWN[i]["DUSymbol"];
                    // Only the exact display text maps to DU(SYSLOW). Any other value, including
                    // an empty one, maps to DU(NAG).
                    konto.dUSymbolAlgWN = (ds.FKSchematyDefDUWN[i]["DUSymbolAlg"].ToString() == "Symbol DU wybrany z listy")
                        ? "DU(SYSLOW)"
                        : "DU(NAG)";
                    konto.dUSymbolObrazWN = (string)ds.FKSchematyDefDUWN[i]["DUSymbolObraz"];
                    // The percentage goes through ToString and decimal.Parse, so the cell text
                    // must parse as a decimal in the current culture.
                    konto.procKwotyWN = decimal.Parse(ds.FKSchematyDefDUWN[i]["ProcKwoty"].ToString());
                    // lpDUSymbol is the 0-based row index. The MA loop relies on the same index to
                    // pair its rows with these.
                    konto.lpDUSymbol = i;
                    konto.oper = upr.Login;
                    konto.dataCzas = DateTime.Now;
                    konto.operZaloz = upr.Login;
                    konto.dataCzasZaloz = DateTime.Now;
                    listaDU.Add(konto);
                }
            }

            if (chkDUMA.Checked)
            {
                for (int i = 0; i < ds.FKSchematyDefDUMA.Rows.Count; i++)
                {
                    FKSchematyDefDU konto = new FKSchematyDefDU();
                    bool dopisacDoListy = true;
                    // Pairs MA DU row i with WN DU entry i when one exists. Otherwise the index
                    // lookup throws and the new object created above is appended. If chkDUWN is
                    // unchecked, listaDU is empty and every MA row is new.
                    try
                    {
                        konto = listaDU[i];
                        dopisacDoListy = false;
                    }
                    catch
                    {

                    }
                    konto.okresO = okres.okresO;
                    konto.sySchematu = wykaz.sySchematu;
                    konto.nrPozycjiKs = nrPozycji;
                    konto.nrDekretu = nrDekretu;
                    konto.sySlowMA = (string)ds.FKSchematyDefDUMA[i]["SySlow"];
                    konto.rdRejestru = wykaz.rdRejestru;
                    konto.dUSymbolMA = (string)ds.FKSchematyDefDUMA[i]["DUSymbol"];
                    konto.dUSymbolAlgMA = (ds.FKSchematyDefDUMA[i]["DUSymbolAlg"].ToString() == "Symbol DU wybrany z listy")
                        ? "DU(SYSLOW)"
                        : "DU(NAG)";
                    konto.dUSymbolObrazMA = (string)ds.FKSchematyDefDUMA[i]["DUSymbolObraz"];
                    konto.procKwotyMA = decimal.Parse(ds.FKSchematyDefDUMA[i]["ProcKwoty"].ToString());
                    konto.lpDUSymbol = i;
                    konto.oper = upr.Login;
                    konto.dataCzas = DateTime.Now;
                    konto.operZaloz = upr.Login;
                    konto.dataCzasZaloz = DateTime.Now;
                    if (dopisacDoListy)
                    {
                        listaDU.Add(konto);
                    }
                }
            }
            FKSchematyDef schematdef = new FKSchematyDef();
            char jakkwotaopn = '\0';
            // Maps the combo position to a code. With no selection, SelectedIndex is -1 and the
            // code stays '\0'.
            switch (cmbKwotaOpN.SelectedIndex)
            {
                case 0:
                    jakkwotaopn = 'O';
                    break;
                case 1:
                    jakkwotaopn = 'K';
                    break;
                case 2:
                    jakkwotaopn = 'R';
                    break;
                default:
                    jakkwotaopn = '\0';
                    break;
            }

            DateTime? dataWaznOd;
            DateTime? dataWaznDo;
            decimal? kwotastala;

            // Fills the header's shared fields and its WN fields. If only MA is checked, this
            // block is skipped and the WN fields keep their defaults.
            if (chkKontoWN.Checked)
            {
                dataWaznOd = null;
                dataWaznDo = null;
                // kwotaStala is 0 for every algorithm except KW(STA), which parses the fixed
                // amount text.
                kwotastala = 0;

                if (kwotaAlg == "KW(STA)")
                {
                    kwotastala = decimal.Parse(this.txtKwotaStala.Text);
                }

                // Validity dates are read only when the register's jakiOkresWaz is 'P'. A picker
                // value on or before 1800-01-01 becomes null, so a picker left at its minimum date
                // stores no date.
                if (wykaz.jakiOkresWaz == 'P')
                {
                    dataWaznOd = (dtpDataWaznOd.Value > new DateTime(1800, 1, 1)) ? dtpDataWaznOd.Value as DateTime? : null;
                    dataWaznDo = (dtpDataWaznDo.Value > new DateTime(1800, 1, 1)) ? dtpDataWaznDo.Value as DateTime? : null;
                }

                // A K(TPK) account that is not yet described for the period is saved through the
                // account control before the scheme. If that save throws, the error is shown and
                // the whole scheme save stops.
                if (this.kontoAlgWN == "K(TPK)" && !String.IsNullOrEmpty(this.kontoWN) && !XTPKOpis.CzyIstnieje(this.okres.okresO, this.kontoWN))
                {
                    try
                    {
                        this.txtKontoWN.ZapiszKonta(false);
                    }
                    catch (Exception ex)
                    {
                        OknaDialogowe.ErrorSzablon(this, ex);
                        return;
                    }
                }

                schematdef.okresO = okres.okresO;
                schematdef.sySchematu = wykaz.sySchematu;
                schematdef.nrPozycjiKs = nrPozycji;
                schematdef.nrDekretu = nrDekretu;
                schematdef.rdRejestru = wykaz.rdRejestru;
                schematdef.dataWaznOd = dataWaznOd;
                schematdef.dataWaznDo = dataWaznDo;
                schematdef.ksRownolegle = false;

                schematdef.kwotaAlg = kwotaAlg;
                schematdef.syKlasyfPoz = pskKlasyfikatoryPozDok.NullText;
                schematdef.pozEwVat = pskPozEwVat.NullText;
                schematdef.pozVat = pskStawkaVAT.NullText;
                schematdef.kwotaKod = (this.kwotaKod == "") ? null : this.kwotaKod;
                schematdef.nzKwoty = nzKwoty;
                schematdef.kwotaStala = kwotastala;
                // procKwoty has no fallback, so the percent text must parse as a decimal.
                schematdef.procKwoty = decimal.Parse(this.txtProcentKwoty.Text);
                schematdef.kwotaZPozycji = kwotaZPozycji;
                schematdef.kwotaZDekretu = kwotaZDekretu;
                // zeStr is stored only while the side combo is enabled. Otherwise an empty string
                // is stored.
                schematdef.kwotaZStrony = cmbPozDekStr.Enabled ? zeStr : "";
                // Only the first character of the sign combo text is stored.
                schematdef.znakWN = this.cmbZnakWN.Text[0];

                schematdef.kontoAlgWN = kontoAlgWN;
                schematdef.kontoWN = (kontoWN == "") ? null : kontoWN;
                schematdef.kontoObrazWN = konWN;
                schematdef.syTabKonwWN = txtTabKonwWN.NullText;

                // Tells the saved header whether WN DU rows exist, matching whether listaDU was
                // filled from the WN table.
                schematdef.czyDefDUWN = chkDUWN.Checked;

                schematdef.trescDAlg = "";
                schematdef.trescDekretu = this.txtTrescDekretu.NullText;

                schematdef.jakKwotaOpiNie = jakkwotaopn;

                schematdef.oper = upr.Login;
                schematdef.dataCzas = DateTime.Now;
                // A new record takes the current user and time as its creator. An edited one keeps
                // the creator and creation time of modyfikowany.
                if (modyfikacja == false)
                {
                    schematdef.operZaloz = upr.Login;
                    schematdef.dataCzasZaloz = DateTime.Now;
                }
                else
                {
                    schematdef.operZaloz = modyfikowany.operZaloz;
                    schematdef.dataCzasZaloz = modyfikowany.dataCzasZaloz;
                }
            }

            // When both sides are checked, the MA block runs after WN and overwrites the shared
            // fields on the same object.
            if (chkKontoMA.Checked)
            {
                dataWaznOd = null;
                dataWaznDo = null;
                kwotastala = 0;
                if (kwotaAlg == "KW(STA)")
                {
                    kwotastala = decimal.Parse(this.txtKwotaStala.Text);
                }

                if (wykaz.jakiOkresWaz == 'P')
                {
                    dataWaznOd = (dtpDataWaznOd.Value > new DateTime(1800, 1, 1)) ? dtpDataWaznOd.Value as DateTime? : null;
                    dataWaznDo = (dtpDataWaznDo.Value > new DateTime(1800, 1, 1)) ? dtpDataWaznDo.Value as DateTime? : null;
                }

                // Same rule as on the WN side: a K(TPK) MA account missing from XTPKOpis is saved
                // first, and a failure cancels the scheme save.
                if (this.kontoAlgMA == "K(TPK)" && !String.IsNullOrEmpty(this.kontoMA) && !XTPKOpis.CzyIstnieje(this.okres.okresO, this.kontoMA))
                {
                    try
                    {
                        this.txtKontoMA.ZapiszKonta(false);
                    }
                    catch (Exception ex)
                    {
                        OknaDialogowe.ErrorSzablon(this, ex);
                        return;
                    }
                }

                schematdef.okresO = okres.okresO;
                schematdef.sySchematu = wykaz.sySchematu;
                schematdef.nrPozycjiKs = nrPozycji;
                schematdef.nrDekretu = nrDekretu;
                schematdef.rdRejestru = wykaz.rdRejestru;
                schematdef.dataWaznOd = dataWaznOd;
                schematdef.dataWaznDo = dataWaznDo;
                schematdef.ksRownolegle = false;
                schematdef.kwotaAlg = kwotaAlg;
                schematdef.syKlasyfPoz = pskKlasyfikatoryPozDok.NullText;
                schematdef.pozEwVat = pskPozEwVat.NullText;
                schematdef.pozVat = pskStawkaVAT.NullText;
                schematdef.kwotaKod = (this.kwotaKod == "") ? null : this.kwotaKod;
                schematdef.nzKwoty = nzKwoty;
                schematdef.kwotaStala = kwotastala;
                schematdef.procKwoty = decimal.Parse(this.txtProcentKwoty.Text);
                schematdef.kwotaZPozycji = kwotaZPozycji;
                schematdef.kwotaZDekretu = kwotaZDekretu;
                schematdef.kwotaZStrony = cmbPozDekStr.Enabled ? zeStr : "";
                schematdef.znakMA = cmbZnakMA.Text[0];

                schematdef.kontoAlgMA = kontoAlgMA;
                schematdef.kontoMA = (kontoMA == "") ? null : kontoMA;
                schematdef.kontoObrazMA = konMA;
                schematdef.syTabKonwMA = txtTabKonwMA.NullText;

                schematdef.czyDefDUMA = chkDUMA.Checked;

                schematdef.trescDAlg = "";
                schematdef.trescDekretu = this.txtTrescDekretu.NullText;
                schematdef.jakKwotaOpiNie = jakkwotaopn;
                schematdef.oper = upr.Login;
                schematdef.dataCzas = DateTime.Now;

                // When editing, the original creator and creation time are kept, as on the WN path.
                if (modyfikacja == false)
                {
                    schematdef.operZaloz = upr.Login;
                    schematdef.dataCzasZaloz = DateTime.Now;
                }
                else
                {
                    schematdef.operZaloz = modyfikowany.operZaloz;
                    schematdef.dataCzasZaloz = modyfikowany.dataCzasZaloz;
                }
            }

            // An insert passes tryb as well. An update sends only the three results.
            if (modyfikacja == false)
            {
                try
                {
                    // ret is set only after cntrl returns without throwing, so a failed save
                    // leaves ret unchanged.
                    cntrl.DopiszPozycjeInt(lista, listaDU, schematdef, tryb);
                    ret = schematdef;
                    this.Close();
                }
                catch (Exception ex)
                {
                    // On failure the error dialog is shown and the form stays open, so the user
                    // can correct the data and press OK again.
                    OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                }
            }
            else
            {
                try
                {
                    cntrl.ModyfikujPozycjeInt(lista, listaDU, schematdef);
                    ret = schematdef;
                    this.Close();
                }
                catch (Exception ex)
                {
                    OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                }
            }
        }
    }
}
