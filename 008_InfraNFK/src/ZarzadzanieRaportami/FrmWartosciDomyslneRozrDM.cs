/*
 * A Windows Forms dialog for editing the default parameters of a settlements report. The
 * parameters cover the date kind and range, the selection pattern, document and settlement
 * statuses, the account level, four presentation templates, four orderings, and how accounts,
 * documents and registers are chosen. The constructor stores its context and fills the fixed
 * lists. The Load handler then asks the controller for periods, templates and symbol lists, and
 * only after that copies any rows in DaneWprowadzone into the controls. Selectable symbols travel
 * as keys made of a "P" or "G" letter, a "|" and the symbol, so a private template "ABC" becomes
 * "P|ABC".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.Typy;
using Infra.Formy;

namespace Infra.NFK.ZarzadzanieRaportami
{
    public partial class FrmWartosciDomyslneRozrDM : Form
    {
        /// <summary>
        /// Controller behind every lookup in the form. It also converts the stored parameter rows
        /// to and from ParametryRozr.
        /// </summary>
        private CntrlZarzadzanieRaportami cntrl;
        /// <summary>
        /// Only its Opis is used, to name the operator in the window title when parametryOperatora
        /// is true.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// Report function whose defaults are edited. Its Kod goes into the title, into ordering
        /// names and into the save template.
        /// </summary>
        private KodOpis funkcja;
        /// <summary>
        /// True when the operator's own defaults are edited rather than the global ones. It is
        /// passed to every list query, so those lists can differ between the two modes.
        /// </summary>
        private bool parametryOperatora;
        /// <summary>
        /// Period context handed to CntrlXOkresy.ExtendForm in the constructor.
        /// </summary>
        private XOkresy okres;

        private IContainer components;
        private Panel panel1;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private Panel panel2;
        private Button btnAnuluj;
        private Button btnOK;
        private InfraFormExtender infraFormExtender1;
        private Label lblZakresDatOpis;
        private Label label1;
        private Label label4;
        private Label label3;
        private InfraCombo cmbPoziomKontPoziom;
        private InfraCombo cmbPoziomKontRodzaj;
        private CheckedListBox lstStatusDokumentow;
        private InfraC1Combo cmbWzorzecPrezentacjiDekretyRozliczane;
        private BindingSource bdsPoziomKont;
        private DSWartosciDomyslneRozr dsWartDomyslne;
        private BindingSource bdsOkresyMcOd;
        private KomponentDoWalidacji walRodzajKont;
        private KomponentDoWalidacji walStatusDok;
        private Label label17;
        private InfraExpanderPanel pnlWyborKont;
        private InfraFlexGrid dgDefWybKont;
        private Panel panel4;
        private Panel panelZ;
        private RadioButton rbWyborKontWprowadzane;
        private RadioButton rbWyborKontWgDef;
        private Label lblWyborKontOpis;
        private RadioButton rbWyborObEwWprowadzane;
        private RadioButton rbWyborObEwWgDef;
        private Label lblWyborObEwOpis;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label6;
        private InfraC1Combo cmbUporzadkowanieDekretyRozliczane;
        private BindingSource bdsWybKont;
        private DSWybKont dsWybKont;
        private BindingSource bdsWyborKontSymb;
        private InfraC1Combo cmbWyborObEwDef;
        private InfraC1Combo cmbWyborKontDef;
        private BindingSource bdsUporzadkowanieDekrety;
        private BindingSource bdsKontaPrzeciwstawne;
        private BindingSource bdsOkresyMcDo;
        private InfraC1Combo cmbWzorzecPrezentacjiDekretyRaportowo;
        private Label label10;
        private InfraC1Combo cmbWzorzecPrezentacjiDekretyKsiegowo;
        private Label label9;
        private InfraC1Combo cmbWzorzecPrezentacjiDekretyRozliczajace;
        private Label label7;
        private InfraExpanderPanel pnlWyborDokumentow;
        private InfraFlexGrid dgDefWybDok;
        private Panel panel5;
        private RadioButton rbWyborDokWprowadzane;
        private InfraC1Combo cmbWyborDokDef;
        private RadioButton rbWyborDokWgDef;
        private Label lblWyborDokumentowOpis;
        private InfraC1Combo cmbUporzadkowanieDekretyRaportowo;
        private Label label11;
        private InfraC1Combo cmbUporzadkowanieDekretyKsiegowo;
        private Label label8;
        private InfraC1Combo cmbUporzadkowanieDekretyRozliczajace;
        private Label label5;
        private BindingSource bdsWzorecDekretyRozliczane;
        private BindingSource bdsWzorzecDekretyRozliczajace;
        private BindingSource bdsWzorzecDekretyKsiegowo;
        private BindingSource bdsWzorzecDekretyRaportowo;
        private BindingSource bdsUporzadkowanieDowody;
        private BindingSource bdsUporzadkowanieRejestry;
        private BindingSource bdsUporzadkowanieRdRejestrow;
        private BindingSource bdsWyborDokSymb;
        private BindingSource bdsWybDok;
        private DSWybDok dsWybDok;
        private DSWzorceWydrukowRozr dsWzorce;
        private Panel panel6;
        private BindingSource bdsOperatorzy;
        private Label label18;
        private ComboBox cmbRodzajDat;
        private Label label19;
        private InfraDateEdit ideZakresDatDo;
        private InfraDateEdit ideZakresDatOd;
        private ComboBox cmbWzorzecSelekcji;
        private Label label21;
        private InfraDateEdit ideStanNaDzien;
        private Label label20;
        private InfraExpanderPanel pnlWyborObEw;
        private InfraFlexGrid infraFlexGrid1;
        private BindingSource bdsWyborObEwSymb;
        private BindingSource bdsWybObEw;
        private DSWyborObEw dsWybObEw;
        private InfraCheckBoxComboBoxEx chkcmbStatusRozliczenia;
        private BindingSource bdsStatusRozliczenia;
        private InfraC1Combo cmbOkresDo;
        private InfraC1Combo cmbOkresOd;

        #region Constructors

        /// <summary>
        /// Order matters here: InitializeComponent must create the controls first, and cntrl must
        /// be assigned before WypelnijComboBoxy, which queries it for the account levels.
        /// </summary>
        public FrmWartosciDomyslneRozrDM(Uprawnienia upr, CntrlZarzadzanieRaportami cntrl, KodOpis funkcja, bool parametryOperatora, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            CntrlXOkresy.ExtendForm(this, okres, false);
            this.upr = upr;
            this.cntrl = cntrl;
            this.funkcja = funkcja;
            this.parametryOperatora = parametryOperatora;
            WypelnijComboBoxy();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Stored parameter rows to show. They must be set before the form loads. When null, Load
        /// selects the "entered" radio button in all three selection groups. When empty, Load does
        /// neither, because PrzepiszDaneDoKontrolek also returns without work.
        /// </summary>
        public FKWartDomyslnePar[] DaneWprowadzone { get; set; }

        #endregion

        #region Private Methods

        /// <summary>
        /// Fills the lists that need no data set. The item order set here is what Load relies on
        /// when it selects index 0.
        /// </summary>
        private void WypelnijComboBoxy()
        {
            cmbRodzajDat.Items.AddRange(new object[] { RodzajDatRozrEnum.WgDatyKsiegowej, RodzajDatRozrEnum.WgDatyOperacji, RodzajDatRozrEnum.RokMiesiac });

            cmbWzorzecSelekcji.Items.AddRange(new object[] {
                WzorzecSelekcjiRozrEnum.RozrachunkiZSaldemWOkresie,
                WzorzecSelekcjiRozrEnum.RozrachunkiZOkresu,
                WzorzecSelekcjiRozrEnum.RozrachunkiZSaldemNaKoniec
            });

            lstStatusDokumentow.Items.AddRange(new object[] {
                StatusDokumentowEnum.Zaksiegowany,
                StatusDokumentowEnum.ZbilansowanyNiezatwierdzony,
                StatusDokumentowEnum.Niezbilansowany
            });

            // The settlement statuses go through a binding source rather than Items, because the
            // check-box combo is bound to bdsStatusRozliczenia.
            ObjectBindingList<StatusRozliczeniaEnum> lista = new ObjectBindingList<StatusRozliczeniaEnum>(new StatusRozliczeniaEnum[] {
                StatusRozliczeniaEnum.Nierozliczone,
                StatusRozliczeniaEnum.Rozliczone,
                StatusRozliczeniaEnum.RozliczoneCzesciowo
            });
            bdsStatusRozliczenia.DataSource = lista;

            cmbPoziomKontRodzaj.Items.AddRange(new object[] { PoziomKontEnum.KontaDoPoziomu, PoziomKontEnum.KontaTylkoZPoziomu });
            List<KodOpis> dane = new List<KodOpis>();
            dane.Add(new KodOpis("0", cntrl.DajOpisPoziomKont(0)));
            short iOstatniPoziom = (short)cntrl.DajOstatniPoziomAnalityki();
            for (int i = 1; i <= iOstatniPoziom; i++)
                dane.Add(new KodOpis(i.ToString(), cntrl.DajOpisPoziomKont(i)));
            dane.Add(new KodOpis("99", cntrl.DajOpisPoziomKont(99)));
            bdsPoziomKont.DataSource = new ObjectBindingList<KodOpis>(dane);
        }

        /// <summary>
        /// Shows either the two date editors or the two period combos, never both, depending on
        /// whether the year-month date kind is selected. An item must be selected, because unboxing
        /// a null SelectedItem throws. That is why Load selects index 0 before the first call.
        /// </summary>
        private void UstawKontrolkiRodzjaDat()
        {
            bool wgMiesiacaKsiegowego = (RodzajDatRozrEnum)cmbRodzajDat.SelectedItem == RodzajDatRozrEnum.RokMiesiac;
            ideZakresDatOd.Visible = !wgMiesiacaKsiegowego;
            ideZakresDatOd.Enabled = !wgMiesiacaKsiegowego;
            ideZakresDatDo.Visible = !wgMiesiacaKsiegowego;
            ideZakresDatDo.Enabled = !wgMiesiacaKsiegowego;
            cmbOkresOd.Visible = wgMiesiacaKsiegowego;
            cmbOkresOd.Enabled = wgMiesiacaKsiegowego;
            cmbOkresDo.Visible = wgMiesiacaKsiegowego;
            cmbOkresDo.Enabled = wgMiesiacaKsiegowego;
        }

        /// <summary>
        /// Maps the stored rows onto the controls. It depends on Load having filled every list
        /// first, because the SelectedValue assignments only take effect when the key exists in the
        /// bound list.
        /// </summary>
        private void PrzepiszDaneDoKontrolek()
        {
            if (DaneWprowadzone != null && DaneWprowadzone.Length > 0)
            {
                // The controller turns the raw rows into one typed ParametryRozr object, which is
                // read field by field below.
                ParametryRozr par = cntrl.DajParametryRozr(DaneWprowadzone);
                // Templates are restored only when a name is stored. The key gets "P|" when the
                // template is private and "G|" otherwise, matching the keys in the template list.
                if (!string.IsNullOrEmpty(par.WzorzecPrezentacjiDekretyRozliczane))
                    cmbWzorzecPrezentacjiDekretyRozliczane.SelectedValue = (par.WzorzecPrezentacjiDekretyRozliczanePrywatny ? "P" : "G") + "|" + par.WzorzecPrezentacjiDekretyRozliczane;
                if (!string.IsNullOrEmpty(par.WzorzecPrezentacjiDekretyRozliczajace))
                    cmbWzorzecPrezentacjiDekretyRozliczajace.SelectedValue = (par.WzorzecPrezentacjiDekretyRozliczajacePrywatny ? "P" : "G") + "|" + par.WzorzecPrezentacjiDekretyRozliczajace;
                if (!string.IsNullOrEmpty(par.WzorzecPrezentacjiDekretyKsiegowo))
                    cmbWzorzecPrezentacjiDekretyKsiegowo.SelectedValue = (par.WzorzecPrezentacjiDekretyKsiegowoPrywatny ? "P" : "G") + "|" + par.WzorzecPrezentacjiDekretyKsiegowo;
                if (!string.IsNullOrEmpty(par.WzorzecPrezentacjiDekretyRaportowo))
                    cmbWzorzecPrezentacjiDekretyRaportowo.SelectedValue = (par.WzorzecPrezentacjiDekretyRaportowoPrywatny ? "P" : "G") + "|" + par.WzorzecPrezentacjiDekretyRaportowo;

                // Assigning the date kind raises SelectedIndexChanged, which already switches the
                // visible date controls. Load repeats this at the end anyway.
                cmbRodzajDat.SelectedItem = par.RodzajDat;
                cmbWzorzecSelekcji.SelectedItem = par.WzorzecSelekcji;

                // With no stored day, the editor is set to its empty state instead of keeping the
                // previous value.
                if (par.StanNaDzien.HasValue) ideStanNaDzien.Value = par.StanNaDzien.Value; else ideStanNaDzien.ValueIsDbNull = true;


                // Only the controls for the stored date kind are restored. The others keep what
                // Load gave them.
                if (par.RodzajDat == RodzajDatRozrEnum.RokMiesiac)
                {
                    if (par.RokMiesiacOd != null)
                    {
                        // Linear search over the period rows, which are sorted by year and month,
                        // for the one whose Rok and Mies equal the stored value. With no match,
                        // the selection stays as it was.
                        for (int i = 0; i < bdsOkresyMcOd.Count; i++)
                        {
                            RokMiesiac wartosc = par.RokMiesiacOd.Value;
                            // Items of the binding source are DataRowView wrappers over the
                            // FKOkresySprawozdawcze table, so the typed row is reached through
                            // Row.
                            DSWartosciDomyslneRozr.FKOkresySprawozdawczeRow wiersz = (DSWartosciDomyslneRozr.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcOd[i]).Row;
                            if (wiersz.Rok == wartosc.Rok && wiersz.Mies == wartosc.Miesiac)
                            {
                                cmbOkresOd.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    if (par.RokMiesiacDo != null)
                    {
                        for (int i = 0; i < bdsOkresyMcDo.Count; i++)
                        {
                            RokMiesiac wartosc = par.RokMiesiacDo.Value;
                            DSWartosciDomyslneRozr.FKOkresySprawozdawczeRow wiersz = (DSWartosciDomyslneRozr.FKOkresySprawozdawczeRow)((DataRowView)bdsOkresyMcDo[i]).Row;
                            if (wiersz.Rok == wartosc.Rok && wiersz.Mies == wartosc.Miesiac)
                            {
                                cmbOkresDo.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    if (par.OkresOd.HasValue)
                        ideZakresDatOd.Value = par.OkresOd.Value;
                    else
                        ideZakresDatOd.ValueIsDbNull = true;
                    if (par.OkresDo.HasValue)
                        ideZakresDatDo.Value = par.OkresDo.Value;
                    else
                        ideZakresDatDo.ValueIsDbNull = true;
                }

                // Only stored statuses that appear in the list get checked. Unknown ones are
                // skipped, and nothing is unchecked.
                foreach (StatusDokumentowEnum status in par.StatusDokumentow.Where(status => lstStatusDokumentow.Items.Contains(status)))
                    lstStatusDokumentow.SetItemChecked(lstStatusDokumentow.Items.IndexOf(status), true);

                // A null method, or any method other than WgDefinicji, selects the "entered"
                // option. Only WgDefinicji also restores the definition key.
                if (par.WyborKontMetoda != null && par.WyborKontMetoda == WyborKontMetodaEnum.WgDefinicji)
                {
                    rbWyborKontWgDef.Checked = true;
                    cmbWyborKontDef.SelectedValue = (par.WyborKontSymbolPrywatny ? "P" : "G") + "|" + par.WyborKontSymbol;
                }
                else
                    rbWyborKontWprowadzane.Checked = true;
                if (par.WyborDokMetoda != null && par.WyborDokMetoda == WyborDokumentowMetodaEnum.WgDefinicji) {
                    rbWyborDokWgDef.Checked = true;
                    cmbWyborDokDef.SelectedValue = (par.WyborDokSymbolPrywatny ? "P" : "G") + "|" + par.WyborDokSymbol;
                }
                else
                    rbWyborDokWprowadzane.Checked = true;
                if (par.WyborObEwMetoda != null && par.WyborObEwMetoda == WyborObEwMetodaEnum.WgDefinicji) {
                    rbWyborObEwWgDef.Checked = true;
                    cmbWyborObEwDef.SelectedValue = (par.WyborObEwSymbolPrywatny ? "P" : "G") + "|" + par.WyborObEwSymbol;
                }
                else
                    rbWyborObEwWprowadzane.Checked = true;

                // A null or empty stored array leaves the check-box combo untouched.
                if (par.StatusRozliczenia != null && par.StatusRozliczenia.Length > 0)
                    chkcmbStatusRozliczenia._CheckedItems = par.StatusRozliczenia.Cast<object>().ToArray();

                cmbPoziomKontRodzaj.SelectedItem = par.PoziomKontRodzaj;
                // The numeric level is matched as a string against the codes built in
                // WypelnijComboBoxy, so a level of 99 selects "99".
                cmbPoziomKontPoziom.SelectedValue = par.PoziomKontPoziom.ToString();

                // An ordering is restored only when its method is WgDefinicji and its integer
                // symbol is positive; symbol 5 in a global ordering gives "G|5". Otherwise the
                // combo keeps the state Load left it in.
                if (par.UporzadkowanieDekretyRozliczaneMetoda != null)
                    if (par.UporzadkowanieDekretyRozliczaneMetoda.Value == UporzadkowanieMetodaEnum.WgDefinicji && par.UporzadkowanieDekretyRozliczaneSymbol > 0)
                        cmbUporzadkowanieDekretyRozliczane.SelectedValue = (par.UporzadkowanieDekretyRozliczaneSymbolPrywatny ? "P" : "G") + "|" + par.UporzadkowanieDekretyRozliczaneSymbol.ToString();
                if (par.UporzadkowanieDekretyRozliczajaceMetoda != null)
                    if (par.UporzadkowanieDekretyRozliczajaceMetoda.Value == UporzadkowanieMetodaEnum.WgDefinicji && par.UporzadkowanieDekretyRozliczajaceSymbol > 0)
                        cmbUporzadkowanieDekretyRozliczajace.SelectedValue = (par.UporzadkowanieDekretyRozliczajaceSymbolPrywatny ? "P" : "G") + "|" + par.UporzadkowanieDekretyRozliczajaceSymbol.ToString();
                if (par.UporzadkowanieDekretyKsiegowoMetoda != null)
                    if (par.UporzadkowanieDekretyKsiegowoMetoda.Value == UporzadkowanieMetodaEnum.WgDefinicji && par.UporzadkowanieDekretyKsiegowoSymbol > 0)
                        cmbUporzadkowanieDekretyKsiegowo.SelectedValue = (par.UporzadkowanieDekretyKsiegowoSymbolPrywatny ? "P" : "G") + "|" + par.UporzadkowanieDekretyKsiegowoSymbol.ToString();
                if (par.UporzadkowanieDekretyRaportowoMetoda != null)
                    if (par.UporzadkowanieDekretyRaportowoMetoda.Value == UporzadkowanieMetodaEnum.WgDefinicji && par.UporzadkowanieDekretyRaportowoSymbol > 0)
                        cmbUporzadkowanieDekretyRaportowo.SelectedValue = (par.UporzadkowanieDekretyRaportowoSymbolPrywatny ? "P" : "G") + "|" + par.UporzadkowanieDekretyRaportowoSymbol.ToString();
            }
        }

        /// <summary>
        /// Builds the row template under which one named parameter is saved. It passes the function
        /// code, the operator flag and the current rows to the controller.
        /// </summary>
        private FKWartDomyslnePar DajParametrDoZapisu(string parametr)
        {
            return cntrl.DajSzablonParametruDoZapisu(parametr, funkcja.Kod, parametryOperatora, DaneWprowadzone);
        }

        #endregion

        #region Refiling Data list of Inffra Controls Methods
        /// <summary>
        /// Replaces a combo's list and reselects an entry. With no code given, the current
        /// SelectedValue is captured before the list is swapped, so the same entry can be
        /// reselected afterwards.
        /// </summary>
        private void OdswiezDaneInfraC1Cmb(InfraC1Combo cmb, KodOpis[] dane, string kodDoZaznaczenia)
        {
            if (string.IsNullOrEmpty(kodDoZaznaczenia))
                kodDoZaznaczenia = cmb.SelectedValue as string;
            ((BindingSource)cmb.DataSource).DataSource = new ObjectBindingList<KodOpis>(dane);
            cmb.Rebind(true);
            // Opening and closing the drop-down is the same step this form performs after each
            // list reload, before a selection is set.
            cmb.DroppedDown = true;
            cmb.DroppedDown = false;
            ZaznaczDaneInfraC1Cmb(cmb, kodDoZaznaczenia);
        }

        /// <summary>
        /// A null or empty code clears the selection (index -1). In both cases the combo's error
        /// state is cleared afterwards.
        /// </summary>
        private void ZaznaczDaneInfraC1Cmb(InfraC1Combo cmb, string kodDoZaznaczenia)
        {
            if (!string.IsNullOrEmpty(kodDoZaznaczenia))
                cmb.SelectedValue = kodDoZaznaczenia;
            else
                cmb.SelectedIndex = -1;
            cmb._ClearErrors();
        }

        /// <summary>
        /// Ordering lists are kept per function and settlement kind. For example, Kod "ABC" with
        /// kind "X" gives "ABC/X".
        /// </summary>
        private string DajNazweFunkcjiUporzadkowania(string rodzajRozr)
        {
            return funkcja.Kod + "/" + rodzajRozr;
        }

        /// <summary>
        /// Reloads all presentation templates while keeping each combo's choice. The displayed
        /// texts are saved first, because clearing dsWzorce empties the bound lists.
        /// </summary>
        private void OdswiezWzorceWydrukow()
        {
            string wzorzecPrezentacjiDekretyRozliczane = cmbWzorzecPrezentacjiDekretyRozliczane.Text;
            string wzorzecPrezentacjiDekretyRozliczajace = cmbWzorzecPrezentacjiDekretyRozliczajace.Text;
            string wzorzecPrezentacjiDekretyKsiegowo = cmbWzorzecPrezentacjiDekretyKsiegowo.Text;
            string wzorzecPrezentacjiDekretyRaportowo = cmbWzorzecPrezentacjiDekretyRaportowo.Text;
            dsWzorce.Clear();
            // Private templates are loaded only when operator parameters are edited. The call with
            // false runs in both modes.
            if (parametryOperatora) cntrl.DajWzorceWydrukowRozr(dsWzorce, true, null);
            cntrl.DajWzorceWydrukowRozr(dsWzorce, false, null);
            ZaznaczDaneInfraC1Cmb(cmbWzorzecPrezentacjiDekretyRozliczane, wzorzecPrezentacjiDekretyRozliczane);
            ZaznaczDaneInfraC1Cmb(cmbWzorzecPrezentacjiDekretyRozliczajace, wzorzecPrezentacjiDekretyRozliczajace);
            ZaznaczDaneInfraC1Cmb(cmbWzorzecPrezentacjiDekretyKsiegowo, wzorzecPrezentacjiDekretyKsiegowo);
            ZaznaczDaneInfraC1Cmb(cmbWzorzecPrezentacjiDekretyRaportowo, wzorzecPrezentacjiDekretyRaportowo);

        }


        /// <summary>
        /// Reloads the account-selection symbols and reselects the given code, or the current one
        /// when the code is null.
        /// </summary>
        private void OdswiezListeWyboruKont(string kodDoZaznaczenia)
        {
            KodOpis[] dane = cntrl.DajSymboleWyboruKont(parametryOperatora);
            OdswiezDaneInfraC1Cmb(cmbWyborKontDef, dane, kodDoZaznaczenia);

        }

        /// <summary>
        /// The combo's Tag must hold the settlement kind as a string; it is cast directly and
        /// appended to the function code.
        /// </summary>
        private void OdswiezListeUporzadkowan(InfraC1Combo cmbUporzadkowanie, string kodDoZaznaczenia)
        {
            string nazUporzadkowania = DajNazweFunkcjiUporzadkowania((string)cmbUporzadkowanie.Tag);
            KodOpis[] dane = cntrl.DajUporzadkowaniaSymbole(nazUporzadkowania, parametryOperatora);
            OdswiezDaneInfraC1Cmb(cmbUporzadkowanie, dane, kodDoZaznaczenia);
        }

        /// <summary>
        /// Unlike the account list, the document-symbol list does not keep the previous choice.
        /// When the list is not empty, its first symbol's key is put in the combo's text. When it
        /// is empty, the combo is left as it was.
        /// </summary>
        private void OdswiezListeWyboruDokumentow()
        {
            KodOpis[] dane = cntrl.DajSymboleWyboruDokumentow(parametryOperatora);
            bdsWyborDokSymb.DataSource = new ObjectBindingList<KodOpis>(dane);
            if (dane.Length > 0)
            {
                cmbWyborDokDef.DroppedDown = true;
                cmbWyborDokDef.DroppedDown = false;
                cmbWyborDokDef.Text = dane[0].Kod;
                cmbWyborDokDef._ClearErrors();
            }
        }

        /// <summary>
        /// Same scheme as the document list. The first register-selection symbol becomes the combo
        /// text when any symbols exist.
        /// </summary>
        private void OdswiezListeWyboruObEw()
        {
            KodOpis[] dane = cntrl.DajSymboleWyboruObEw(parametryOperatora);
            bdsWyborObEwSymb.DataSource = new ObjectBindingList<KodOpis>(dane);
            if (dane.Length > 0)
            {
                cmbWyborObEwDef.DroppedDown = true;
                cmbWyborObEwDef.DroppedDown = false;
                cmbWyborObEwDef.Text = dane[0].Kod;
                cmbWyborObEwDef._ClearErrors();
            }
        }
        #endregion
        #region Refreshing Context of Form Comtrols and other controls Methods
        /// <summary>
        /// Ties the account panel to the radio buttons. Only "by definition" lets the panel expand
        /// and makes the definition combo enabled and required. Choosing "entered" also collapses
        /// the panel.
        /// </summary>
        private void OdswiezPanelWyborKont()
        {
            pnlWyborKont.PozwolNaZwijanieRozwijanie = rbWyborKontWgDef.Checked;
            cmbWyborKontDef.Enabled = rbWyborKontWgDef.Checked;
            cmbWyborKontDef._Wymagane = rbWyborKontWgDef.Checked;
            if (rbWyborKontWprowadzane.Checked)
                pnlWyborKont.Rozwiniety = false;
        }

        /// <summary>
        /// Same coupling for the document panel and its definition combo.
        /// </summary>
        private void OdswiezPanelWyborDokumentow()
        {
            pnlWyborDokumentow.PozwolNaZwijanieRozwijanie = rbWyborDokWgDef.Checked;
            cmbWyborDokDef.Enabled = rbWyborDokWgDef.Checked;
            cmbWyborDokDef._Wymagane = rbWyborDokWgDef.Checked;
            if (rbWyborDokWprowadzane.Checked)
                pnlWyborDokumentow.Rozwiniety = false;
        }

        /// <summary>
        /// Same coupling for the register panel and its definition combo.
        /// </summary>
        private void OdswiezPanelWyboruObEw()
        {
            pnlWyborObEw.PozwolNaZwijanieRozwijanie = rbWyborObEwWgDef.Checked;
            cmbWyborObEwDef.Enabled = rbWyborObEwWgDef.Checked;
            cmbWyborObEwDef._Wymagane = rbWyborObEwWgDef.Checked;
            if (rbWyborObEwWprowadzane.Checked)
                pnlWyborObEw.Rozwiniety = false;


        }

        /// <summary>
        /// Reloads the grid of account definitions for the current symbol. The table is cleared
        /// first, so with no current symbol the grid stays empty. For a key "P|sym", the first
        /// character marks it private, and Substring(2) passes "sym".
        /// </summary>
        private void OdswiezDefinicjeWyboruKont()
        {
            KodOpis item = bdsWyborKontSymb.Current as KodOpis;
            dsWybKont.FKWyborKontDef.Clear();
            if (bdsWyborKontSymb.Current != null)
            {
                bool prywatny = item.Kod[0] == 'P';
                cntrl.DajWyborKontDefinicje(dsWybKont, item.Kod.Substring(2), prywatny);
            }
        }

        /// <summary>
        /// Same reload for document definitions. The key is split the same way: the first character
        /// marks a private symbol, and the rest after "|" is the symbol.
        /// </summary>
        private void OdswiezDefinicjeWyboruDokumentow()
        {
            KodOpis item = bdsWyborDokSymb.Current as KodOpis;
            dsWybDok.FKWyborDokDef.Clear();
            if (bdsWyborDokSymb.Current != null)
            {
                bool prywatny = item.Kod[0] == 'P';
                cntrl.DajWyborDokDefinicje(dsWybDok, item.Kod.Substring(2), prywatny);
            }
        }

        /// <summary>
        /// Same reload for register definitions, using the same key split.
        /// </summary>
        private void OdswiezDefinicjeWyboruObEw()
        {
            KodOpis item = bdsWyborObEwSymb.Current as KodOpis;
            dsWybObEw.FKWyborObEwDef.Clear();
            if (bdsWyborObEwSymb.Current != null)
            {
                bool prywatny = item.Kod[0] == 'P';
                cntrl.DajWyborObEwDefinicje(dsWybObEw, item.Kod.Substring(2), prywatny);
            }
        }

        #endregion

        /// <summary>
        /// Builds the form's state in a fixed order: title, periods, templates, fixed defaults,
        /// symbol and ordering lists, then the stored values, and last the date controls. Stored
        /// values must come after the lists so their keys can be found.
        /// </summary>
        private void FrmWartosciDomyslneRozrDM_Load(object sender, EventArgs e)
        {
            string zakresParametrow = string.Empty;
            if (parametryOperatora)
                zakresParametrow = "operatora " + upr.Opis;
            else
                zakresParametrow = "globalnych";
            // The design-time title is a format string whose placeholders take the scope, the
            // function code and the function description.
            this.Text = string.Format(this.Text, zakresParametrow, funkcja.Kod, funkcja.Opis);

            cntrl.DajOkresySprawDlaWartosciDomyslnychRozr(dsWartDomyslne.FKOkresySprawozdawcze, true);
            // Adds a row with year 0 and month 0. Because both period sources sort by year and
            // then month, this row is listed first and serves as an empty choice.
            dsWartDomyslne.FKOkresySprawozdawcze.AddFKOkresySprawozdawczeRow(0, 0, "", "", "");
            bdsOkresyMcOd.Sort = dsWartDomyslne.FKOkresySprawozdawcze.RokColumn.ColumnName + ", " +
                                 dsWartDomyslne.FKOkresySprawozdawcze.MiesColumn.ColumnName;
            bdsOkresyMcDo.Sort = dsWartDomyslne.FKOkresySprawozdawcze.RokColumn.ColumnName + ", " +
                     dsWartDomyslne.FKOkresySprawozdawcze.MiesColumn.ColumnName;
            // Both period combos are made visible and rebound here. Their final visibility is
            // decided by UstawKontrolkiRodzjaDat at the end of Load.
            cmbOkresOd.Visible = true;
            cmbOkresOd.Rebind(true);
            cmbOkresOd.DroppedDown = true;
            cmbOkresOd.DroppedDown = false;
            cmbOkresDo.Visible = true;
            cmbOkresDo.Rebind(true);
            cmbOkresDo.DroppedDown = true;
            cmbOkresDo.DroppedDown = false;

            // After loading the templates, all four template combos are cleared, so a form without
            // stored values starts with no template chosen.
            OdswiezWzorceWydrukow();
            cmbWzorzecPrezentacjiDekretyRozliczane.SelectedIndex = -1;
            cmbWzorzecPrezentacjiDekretyRozliczane._ClearErrors();
            cmbWzorzecPrezentacjiDekretyRozliczajace.SelectedIndex = -1;
            cmbWzorzecPrezentacjiDekretyRozliczajace._ClearErrors();
            cmbWzorzecPrezentacjiDekretyKsiegowo.SelectedIndex = -1;
            cmbWzorzecPrezentacjiDekretyKsiegowo._ClearErrors();
            cmbWzorzecPrezentacjiDekretyRaportowo.SelectedIndex = -1;
            cmbWzorzecPrezentacjiDekretyRaportowo._ClearErrors();

            // Index 0 selects the first items added in WypelnijComboBoxy: the book date kind and
            // the "balance in period" pattern.
            cmbRodzajDat.SelectedIndex = 0;
            cmbWzorzecSelekcji.SelectedIndex = 0;

            // Null codes mean no preferred entry, so each list keeps whatever selection its combo
            // holds.
            OdswiezListeWyboruKont(null);
            OdswiezListeWyboruDokumentow();
            OdswiezListeWyboruObEw();
            OdswiezListeUporzadkowan(cmbUporzadkowanieDekretyRozliczane, null);
            OdswiezListeUporzadkowan(cmbUporzadkowanieDekretyRozliczajace, null);
            OdswiezListeUporzadkowan(cmbUporzadkowanieDekretyKsiegowo, null);
            OdswiezListeUporzadkowan(cmbUporzadkowanieDekretyRaportowo, null);

            // Only a null value sets the "entered" defaults. Stored rows overwrite the defaults
            // chosen above.
            if (DaneWprowadzone != null)
                PrzepiszDaneDoKontrolek();
            else {
                rbWyborKontWprowadzane.Checked = true;
                rbWyborDokWprowadzane.Checked = true;
                rbWyborObEwWprowadzane.Checked = true;
            }

            // Runs last so the visible date controls match the final date kind, whether it came
            // from the default or from the stored rows.
            UstawKontrolkiRodzjaDat();
        }

        private void FrmWartosciDomyslneRozrDM_Shown(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Keeps the date editors and period combos in step whenever the date kind changes, whether
        /// the user or PrzepiszDaneDoKontrolek changes it.
        /// </summary>
        private void cmbRodzajDat_SelectedIndexChanged(object sender, EventArgs e)
        {
            UstawKontrolkiRodzjaDat();
        }
    }
}
