/*
 * Maintains and evaluates per-operator access rules for register entries identified by a
 * dictionary symbol (sySlow) and its table. Menu entry points resolve an XNagObEw header, either
 * for a fixed symbol or for one the user picks. They then call DefiniowanieOgraniczen, which
 * checks the administrator permission, purges rules through WyczyscSlownik and opens the operator
 * selection form. The CzyUprawniony and DajUprawnioneSymboleOperatora checks load the rules for
 * one operator, action and okres.okresO, and the first rule that covers a symbol decides; with no
 * rules at all, every symbol is allowed. The internal members serve the forms: loading rule data,
 * swapping priorities, adding and deleting rules. Each of these shares the upr and okres passed to
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra.Refleksja;
using Infra.Bezpieczenstwo;
using Infra.XInfra.XKP;
using Infra.Konwersje;

namespace Infra.XInfra
{
    [InfraExecutable("Infra", "Słownik uprawnienia do obszaru danych")]
    [DbVersion(1, 49)]
    public class CntrlXSlowOperator : Infra.XInfra.ICntrlXSlowOperator
    {
        /// <summary>
        /// Each Dzialanie* constant is the action code passed to the rule queries, and the matching
        /// *Opis constant is its display label; DajStandardoweDzialania pairs them as key/value
        /// rows.
        /// </summary>
        public const string DzialanieDopisz = "Dopisz";
        public const string DzialanieDopiszOpis = "Dopisz";
        public const string DzialanieZmien = "Zmien";
        public const string DzialanieZmienOpis = "Zmień";
        public const string DzialanieUsun = "Usun";
        public const string DzialanieUsunOpis = "Usuń";
        public const string DzialanieWybor = "Wybor";
        public const string DzialanieWyborOpis = "Wybór";
        public const string DzialanieEdycja = "Edycja";
        public const string DzialanieEdycjaOpis = "Edycja";
        public const string DzialanieUmowaEdycja = "UmowaEdycja";
        public const string DzialanieUmowaEdycjaOpis = "Umowa edycja";
        public const string DzialaniePlaceEdycja = "PlaceEdycja";
        public const string DzialaniePlaceEdycjaOpis = "Płace edycja";
        public const string DzialanieRachunkiEdycja = "RachunkiEdycja";
        public const string DzialanieRachunkiEdycjaOpis = "Rachunki edycja";

        /// <summary>
        /// Permission context: it answers the CzyUprawniony permission checks, supplies the user
        /// table read by the operator lists and the database access used by the transactions, and
        /// is handed to every form and controller created here.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// Supplies okresO, the validity period passed to every rule query, and is forwarded to the
        /// forms and the other controllers.
        /// </summary>
        private XOkresy okres;

        public CntrlXSlowOperator(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Returns a fresh instance on every call; nothing is cached between calls.
        /// </summary>
        public static CntrlXSlowOperator DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlXSlowOperator(upr, okres);
        }

        /// <summary>
        /// Metoda executable do definiowania ograniczeń zakłady.
        /// </summary>
        [InfraPerm("XX", "ADMIN", "PRAWAOP")]
        [InfraExecutable("Infra", "Obszary uprawnień dla zakładów")]
        public void DefiniowanieOgraniczenZaklady()
        {
            // The fixed dictionary symbol whose header gives the table, symbol and table name
            // passed to DefiniowanieOgraniczen.
            string sy = "XSZ";
            XNagObEw naglZ = CntrlXNagObEw.DajUchwyt(this.upr, okres).DajXNagObEw(sy);
            // A missing header stops here with a warning naming the symbol, so no form is opened.
            if (naglZ != null)
            {
                this.DefiniowanieOgraniczen(naglZ.tabela, naglZ.sySlow, naglZ.nzSlow);
            }
            else
            {
                Infra.Standardy.OknaDialogowe.WarningSzablon("Brak definicji nagłówka obiektu ewidencyjnego dla symobolu słownika: " + sy);	
            }
        }

        /// <summary>
        /// Metoda executable do definiowania ograniczeń stanowiska kosztów.
        /// </summary>
        [InfraPerm("XX", "ADMIN", "PRAWAOP")]
        [InfraExecutable("Infra", "Obszary uprawnień dla stanowisk kosztów")]
        public void DefiniowanieOgraniczenStanowiskaKosztow()
        {
            string sy = "XST";
            XNagObEw naglZ = CntrlXNagObEw.DajUchwyt(this.upr, okres).DajXNagObEw(sy);
            if (naglZ != null)
            {
                this.DefiniowanieOgraniczen(naglZ.tabela, naglZ.sySlow, naglZ.nzSlow);
            }
            else
            {
                Infra.Standardy.OknaDialogowe.WarningSzablon("Brak definicji nagłówka obiektu ewidencyjnego dla symobolu słownika: " + sy);
            }
        }

        /// <summary>
        /// Metoda executable do definiowania ograniczeń kontrachenci.
        /// </summary>
        [InfraPerm("XX", "ADMIN", "PRAWAOP")]
        [InfraExecutable("Infra", "Obszary uprawnień dla kontrachentów")]
        public void DefiniowanieOgraniczenKontrachenci()
        {
            // Here the symbol is not fixed: the user chooses it from the symbols that
            // WybierzSySlow offers for the 'K' category.
            CntrlXNagObEw naglCntrl = new CntrlXNagObEw(this.upr, okres);
            string[] symboleO = naglCntrl.WybierzSySlow(false, 'K', null);
            // If the choice returns null or an empty array, the method ends without a message;
            // only the first chosen symbol is used even if several come back.
            if (symboleO != null && symboleO.Length != 0)
            {
                string sy = symboleO[0];
                XNagObEw naglZ = naglCntrl.DajXNagObEw(sy);
                if (naglZ != null)
                {
                    this.DefiniowanieOgraniczen(naglZ.tabela, naglZ.sySlow, naglZ.nzSlow);
                }
                else
                {
                    Infra.Standardy.OknaDialogowe.WarningSzablon("Brak definicji nagłówka obiektu ewidencyjnego dla symobolu słownika: " + sy);
                }
            }
        }

        /// <summary>
        /// Metoda executable do definiowania ograniczeń listy osobowe.
        /// </summary>
        [InfraPerm("XX", "ADMIN", "PRAWAOP")]
        [InfraExecutable("Infra", "Obszary uprawnień dla list osobowych")]
        public void DefiniowanieOgraniczenListyOsobowe()
        {
            CntrlXNagObEw naglCntrl = new CntrlXNagObEw(this.upr, okres);
            // As with the 'K' entry point, the symbol comes from the user's choice, here in the
            // 'O' category, and only the first returned symbol is used.
            string[] symboleO = naglCntrl.WybierzSySlow(false, 'O', null);
            if (symboleO != null && symboleO.Length != 0)
            {
                string sy = symboleO[0];
                XNagObEw naglZ = naglCntrl.DajXNagObEw(sy);
                if (naglZ != null)
                {
                    this.DefiniowanieOgraniczen(naglZ.tabela, naglZ.sySlow, naglZ.nzSlow);
                }
                else
                {
                    Infra.Standardy.OknaDialogowe.WarningSzablon("Brak definicji nagłówka obiektu ewidencyjnego dla symobolu słownika: " + sy);
                }
            }
        }

        /// <summary>
        /// Metoda executable do definiowania ograniczeń komórki organizacyjne.
        /// </summary>
        [InfraPerm("XX", "ADMIN", "PRAWAOP")]
        [InfraExecutable("Infra", "Obszary uprawnień dla komórek organizacyjnych")]
        public void DefiniowanieOgraniczenKomorkiOrganizacyjne()
        {
            string sy = "XSK";
            XNagObEw naglZ = CntrlXNagObEw.DajUchwyt(this.upr, okres).DajXNagObEw(sy);
            if (naglZ != null)
            {
                this.DefiniowanieOgraniczen(naglZ.tabela, naglZ.sySlow, naglZ.nzSlow);
            }
            else
            {
                Infra.Standardy.OknaDialogowe.WarningSzablon("Brak definicji nagłówka obiektu ewidencyjnego dla symobolu słownika: " + sy);
            }
        }

        /// <summary>
        /// Metoda executable do definiowania ograniczeń stanowiska pracy.
        /// </summary>
        [InfraPerm("XX", "ADMIN", "PRAWAOP")]
        [InfraExecutable("Infra", "Obszary uprawnień dla stanowisk pracy")]
        public void DefiniowanieOgraniczenStanowiskaPracy()
        {
            // Same flow as the other fixed-symbol entry points: resolve the header, then open the
            // definition form or warn.
            string sy = "XSS";
                XNagObEw naglZ = CntrlXNagObEw.DajUchwyt(this.upr, okres).DajXNagObEw(sy);
                if (naglZ != null)
                {
                    this.DefiniowanieOgraniczen(naglZ.tabela, naglZ.sySlow, naglZ.nzSlow);
                }
                else
                {
                    Infra.Standardy.OknaDialogowe.WarningSzablon("Brak definicji nagłówka obiektu ewidencyjnego dla symobolu słownika: " + sy);
                }
        }

        /// <summary>
        /// Metoda executable do definiowania ograniczeń systemy wynagradzania.
        /// </summary>
        [InfraPerm("XX", "ADMIN", "PRAWAOP")]
        [InfraExecutable("Infra", "Obszary uprawnień dla systemów wynagradzania")]
        public void DefiniowanieOgraniczenSystemyWynagradzania()
        {
            string sy = "XSW";
            XNagObEw naglZ = CntrlXNagObEw.DajUchwyt(this.upr, okres).DajXNagObEw(sy);
            if (naglZ != null)
            {
                this.DefiniowanieOgraniczen(naglZ.tabela, naglZ.sySlow, naglZ.nzSlow);
            }
            else
            {
                Infra.Standardy.OknaDialogowe.WarningSzablon("Brak definicji nagłówka obiektu ewidencyjnego dla symobolu słownika: " + sy);
            }
        }

        /// <summary>
        /// Metoda executable do definiowania ograniczeń segmenty struktury spółki.
        /// </summary>
        [InfraPerm("XX", "ADMIN", "PRAWAOP")]
        [InfraExecutable("Infra", "Obszary uprawnień dla segmentów struktury")]
        public void DefiniowanieOgraniczenSegmentyStruktury()
        {
            CntrlXNagObEw naglCntrl = CntrlXNagObEw.DajUchwyt(this.upr, okres);
            // Symbol picked from the 'S' category; an empty or cancelled choice ends silently.
            string[] symboleO = naglCntrl.WybierzSySlow(false, 'S', null);
            if (symboleO != null && symboleO.Length != 0)
            {
                string sy = symboleO[0];
                XNagObEw naglZ = naglCntrl.DajXNagObEw(sy);
                if (naglZ != null)
                {
                    this.DefiniowanieOgraniczen(naglZ.tabela, naglZ.sySlow, naglZ.nzSlow);
                }
                else
                {
                    Infra.Standardy.OknaDialogowe.WarningSzablon("Brak definicji nagłówka obiektu ewidencyjnego dla symobolu słownika: " + sy);
                }
            }
        }

        [InfraPerm("KP", "EWOSOB", "NADZORCA")]
        [InfraExecutable("NKP", "Obszary uprawnień - przydział list osob. do pozostałych operatorów")]
        public void DefiniowanieOgraniczenListyOsobInniOper()
        {
            // This entry point needs the KP/EWOSOB/NADZORCA permission, and DefiniowanieOgraniczen
            // then also requires XX/ADMIN/PRAWAOP, so a user must hold both to reach the form.
            if (!this.upr.CzyUprawniony("KP", "EWOSOB", "NADZORCA"))
            {
                Infra.Standardy.OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }
            // The header symbol comes from XKPConst instead of a literal.
            string sy = XKPConst.SymbolXNagObEw;
            XNagObEw naglZ = CntrlXNagObEw.DajUchwyt(this.upr, okres).DajXNagObEw(sy);
            if (naglZ != null)
            {
                this.DefiniowanieOgraniczen(naglZ.tabela, naglZ.sySlow, naglZ.nzSlow);
            }
            else
            {
                Infra.Standardy.OknaDialogowe.WarningSzablon("Brak definicji nagłówka obiektu ewidencyjnego dla symobolu słownika: " + sy);
            }
        }

        /// <summary>
        /// Opens the operator selection form for one table and dictionary symbol.
        /// dzialaniaDodatkowe are extra action codes that go to the form along with the standard
        /// ones. Without the administrator permission, only the no-permission dialog is shown.
        /// </summary>
        public void DefiniowanieOgraniczen(string tabela, string sySlow, string nazwaTabeli, params string[] dzialaniaDodatkowe)
        {
            if (this.upr.CzyUprawniony("XX", "ADMIN", "PRAWAOP"))
            {
                // WyczyscSlownik runs before the form is built, so the data loaded by the form
                // comes after XSlowOperator.UsunNiedzialajaceOgraniczenia has run.
                this.WyczyscSlownik();
                FrmXSlowOperatorWyborOperatora frmo = new FrmXSlowOperatorWyborOperatora(upr,
                    this, tabela, sySlow, nazwaTabeli, okres, dzialaniaDodatkowe);
                frmo.ShowDialog();
                return;
            }
            Infra.Standardy.OknaDialogowe.BrakUprawnieniaDoFunkcji();
        }

        /// <summary>
        /// Opens the rule editor for a single, already known operator instead of the selection
        /// form. It needs the same administrator permission but does not call WyczyscSlownik first.
        /// </summary>
        public void DefiniowanieOgraniczenDlaOperatora(string tabela, string sySlow,
            string nazwaTabeli, string oper, params string[] dzialaniaDodatkowe)
        {
            if (this.upr.CzyUprawniony("XX", "ADMIN", "PRAWAOP"))
            {
                FrmXSlowOperator frmo = new FrmXSlowOperator(upr, this, tabela, sySlow, 
                    nazwaTabeli, oper, okres, dzialaniaDodatkowe);
                frmo.ShowDialog();
            }
            else
            {
                Infra.Standardy.OknaDialogowe.BrakUprawnieniaDoFunkcji();
            }
        }

        /// <summary>
        /// Dostaje tylko symbole obiektów ewidencyjnych, dla których operator jest uprawniony.
        /// </summary>
        public string[] DajUprawnioneSymboleOperatora(string sySlow, string oper, string dzialanie, string[] symbole)
        {
            // Returns the subset of symbole the operator may use for the action, keeping the input
            // order and any duplicates. When no header exists for sySlow, the result is an empty
            // array, not the input.
            List<string> wynik = new List<string>();
            CntrlXNagObEw cntrlNOE = new CntrlXNagObEw(this.upr, okres);
            XNagObEw noe = cntrlNOE.DajXNagObEw(sySlow);
            if (noe != null)
            {
                string tabela = noe.tabela;
                int okresObowiazywania = okres.okresO;
                DSXSlowOperator ds = new DSXSlowOperator();
                // Loads into ds every rule for this table, symbol, operator, period and action;
                // the order of the returned rows is the order in which rules are tried below.
                XSlowOperator.DajOgraniczeniaOperatoraDlaDzialania(ds, tabela, sySlow, oper, okresObowiazywania, dzialanie);
                foreach (string s in symbole)
                {

                    // Default-allow: a symbol is available when the operator has no rules at all
                    // for this action.
                    bool dostepny = true;
                    if (ds.XSlowOperator.Rows.Count > 0)
                    {
                        // Once at least one rule exists the default flips to deny, so a symbol
                        // that no rule covers is excluded. For example, with one allowing rule for
                        // code 5 and symbols 5 and 6, only 5 is returned.
                        dostepny = false;
                        foreach (DSXSlowOperator.XSlowOperatorRow reguła in ds.XSlowOperator.Rows)
                        {
                            // The first covering rule wins and its Dozwolone flag is final; later
                            // rules are not consulted even if they also cover the symbol.
                            if (this.CzySymbolObjetyRegula(reguła, s))
                            {
                                dostepny = reguła.Dozwolone;
                                break;
                            }
                        }
                    }
                    if (dostepny == true)
                    {
                        wynik.Add(s);
                    }
                }
            }
            return wynik.ToArray();
        }

        /// <summary>
        /// Same filter as the overload above, but dataSprawdzenia is passed on to the rule query so
        /// the rules are read for that date.
        /// </summary>
        public string[] DajUprawnioneSymboleOperatora(string sySlow, string oper, string dzialanie, string[] symbole,
            DateTime dataSprawdzenia)
        {
            List<string> wynik = new List<string>();
            CntrlXNagObEw cntrlNOE = new CntrlXNagObEw(this.upr, okres);
            XNagObEw noe = cntrlNOE.DajXNagObEw(sySlow);
            if (noe != null)
            {
                string tabela = noe.tabela;
                int okresObowiazywania = okres.okresO;
                DSXSlowOperator ds = new DSXSlowOperator();
                XSlowOperator.DajOgraniczeniaOperatoraDlaDzialania(ds, tabela, sySlow, oper, okresObowiazywania, 
                    dzialanie, dataSprawdzenia);
                foreach (string s in symbole)
                {

                    bool dostepny = true;
                    if (ds.XSlowOperator.Rows.Count > 0)
                    {
                        dostepny = false;
                        foreach (DSXSlowOperator.XSlowOperatorRow reguła in ds.XSlowOperator.Rows)
                        {
                            if (this.CzySymbolObjetyRegula(reguła, s))
                            {
                                dostepny = reguła.Dozwolone;
                                break;
                            }
                        }
                    }
                    if (dostepny == true)
                    {
                        wynik.Add(s);
                    }
                }
            }
            return wynik.ToArray();
        }

        /// <summary>
        /// Resolves the table from the header for sySlow and delegates to the table-based overload.
        /// An unknown sySlow gives false, whereas a known one with no rules gives true.
        /// </summary>
        public bool CzyUprawniony(string sySlow, string oper, string dzialanie, string symbol)
        {
            CntrlXNagObEw cntrlNOE = new CntrlXNagObEw(this.upr, okres);
            XNagObEw noe = cntrlNOE.DajXNagObEw(sySlow);
            if (noe == null)
            {
                return false;
            }
            return CzyUprawniony(noe.tabela, sySlow, oper, dzialanie, symbol);
        }

        /// <summary>
        /// Date-aware variant: unknown header gives false; otherwise the check runs with
        /// dataSprawdzenia passed on to the rule query.
        /// </summary>
        public bool CzyUprawniony(string sySlow, string oper, string dzialanie, string symbol, DateTime dataSprawdzenia)
        {
            CntrlXNagObEw cntrlNOE = new CntrlXNagObEw(this.upr, okres);
            XNagObEw noe = cntrlNOE.DajXNagObEw(sySlow);
            if (noe == null)
            {
                return false;
            }
            return CzyUprawniony(noe.tabela, sySlow, oper, dzialanie, symbol, dataSprawdzenia);
        }

        /// <summary>
        /// Single-symbol form of the filter in DajUprawnioneSymboleOperatora: no rules means true,
        /// otherwise the first rule covering the symbol decides and an uncovered symbol gives
        /// false.
        /// </summary>
        public bool CzyUprawniony(string tabela, string sySlow, string oper, string dzialanie, string symbol)
        {
            int okresObowiazywania = okres.okresO;
            DSXSlowOperator ds = new DSXSlowOperator();
            XSlowOperator.DajOgraniczeniaOperatoraDlaDzialania(ds, tabela, sySlow, oper, okresObowiazywania, dzialanie);
            bool dostepny = true;
            if (ds.XSlowOperator.Rows.Count > 0)
            {
                dostepny = false;
                foreach (DSXSlowOperator.XSlowOperatorRow reguła in ds.XSlowOperator.Rows)
                {
                    if (this.CzySymbolObjetyRegula(reguła, symbol))
                    {
                        dostepny = reguła.Dozwolone;
                        break;
                    }
                }
            }
            return dostepny;
        }

        /// <summary>
        /// Same decision as the previous overload, with the rules read for dataSprawdzenia.
        /// </summary>
        public bool CzyUprawniony(string tabela, string sySlow, string oper, string dzialanie, string symbol,
            DateTime dataSprawdzenia)
        {
            int okresObowiazywania = okres.okresO;
            DSXSlowOperator ds = new DSXSlowOperator();
            XSlowOperator.DajOgraniczeniaOperatoraDlaDzialania(ds, tabela, sySlow, oper, okresObowiazywania, dzialanie,
                dataSprawdzenia);
            bool dostepny = true;
            if (ds.XSlowOperator.Rows.Count > 0)
            {
                dostepny = false;
                foreach (DSXSlowOperator.XSlowOperatorRow reguła in ds.XSlowOperator.Rows)
                {
                    if (this.CzySymbolObjetyRegula(reguła, symbol))
                    {
                        dostepny = reguła.Dozwolone;
                        break;
                    }
                }
            }
            return dostepny;
        }

        /// <summary>
        /// Delegates to XSlowOperator.UsunNiedzialajaceOgraniczenia; DefiniowanieOgraniczen calls
        /// it before opening its form.
        /// </summary>
        public void WyczyscSlownik()
        {
            XSlowOperator.UsunNiedzialajaceOgraniczenia();
        }

        public string SzukajOperatora(IWin32Window oknoRodzica)
        {
            return SzukajOperatora(false, oknoRodzica);
        }

        /// <summary>
        /// Lets the user pick an operator in FrmWyborOperatora and returns what that form's
        /// SzukajOperatora returns; the one-argument overload passes showInTaskbar as false.
        /// </summary>
        public string SzukajOperatora(bool showInTaskbar, IWin32Window oknoRodzica)
        {
            FrmWyborOperatora wo = new FrmWyborOperatora(upr, this, okres);
            return wo.SzukajOperatora(showInTaskbar, oknoRodzica);
        }

        /// <summary>
        /// Builds the rule form without extra action codes and only shows the restrictions of one
        /// operator for the given action.
        /// </summary>
        public void PokazOgraniczeniaOperatora(string tabela, string sySlow,
            string nazwaTabeli, string oper, string dzialanie, IWin32Window oknoRodzica)
        {
            FrmXSlowOperator frm = new FrmXSlowOperator(upr, this, tabela, sySlow, nazwaTabeli, oper, okres);
            frm.PokazOgraniczeniaDlaDzialania(dzialanie, oknoRodzica);
        }

        #region Metody prywatne
        /// <summary>
        /// Completes the operator list in ds with every known user. Rows that already carry rules
        /// get the user's name filled in. Users with no row are appended with all five flags false,
        /// so the form lists every user exactly once.
        /// </summary>
        private DataSet DodajUzytkownikowBezOgraniczen(DSXSlowOperWyborOperatora ds)
        {
            // Keyed by column 0 of upr.uzytkownicy, with column 1 as the value; Dictionary.Add
            // throws ArgumentException if the user table holds the same key twice.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            foreach (DataRow row in this.upr.uzytkownicy.Rows)
            {
                dict.Add(row[0].ToString(), row[1].ToString());
            }
            foreach (DSXSlowOperWyborOperatora.XSlowOperatorUprRow osou in ds.XSlowOperatorUpr)
            {
                if(dict.ContainsKey(osou.Operator))
                {
                    osou.NazwaOper = dict[osou.Operator];
                    // Removing the matched user leaves in dict only users with no rule rows, which
                    // the next loop appends. For example, with users A, B and C, and a rule row
                    // for B, only A and C are added.
                    dict.Remove(osou.Operator);
                }
            }
            foreach (string key in dict.Keys)
            {
                // Operators in ds that are not in the user table keep whatever NazwaOper the query
                // gave them.
                ds.XSlowOperatorUpr.AddXSlowOperatorUprRow(key, dict[key],
                    false, false, false, false, false);
            }
            return ds;
        }

        /// <summary>
        /// Określa czy reguła dostępu ma wpływ na udstęp do danego symbolu.
        /// </summary>
        private bool CzySymbolObjetyRegula(DSXSlowOperator.XSlowOperatorRow regula, string symbol)
        {
            bool symboleToTenSam = false;
            // SySlow is compared upper-cased, so "xkp" and "XKP" take the same numeric branch.
            string ssUpper = regula.SySlow.ToUpper();
            // Three matching modes: a single code in Kod32, a range given by ZakresOd32 and
            // ZakresDo32 when Kod32 is empty, or a wildcard pattern in Kod32 when KodToMaska is
            // set.
            if (!regula.KodToMaska)
            {
                if(!string.IsNullOrEmpty(regula.Kod32))
                {
                    // For the "XKP" symbol and for symbols starting with "O", codes are compared
                    // as integers, so leading zeros don't matter: Kod32 "007" matches symbol "7".
                    // Int32.Parse throws FormatException if either value is not a number.
                    if (ssUpper == "XKP" || ssUpper.StartsWith("O"))
                    {
                        int prawaOperatora = Int32.Parse(regula.Kod32);
                        int liczba = Int32.Parse(symbol);
                        symboleToTenSam = prawaOperatora == liczba;
                    }
                    else if (regula.Kod32.ToUpper() == symbol.ToUpper())
                    {
                        symboleToTenSam = true;
                    }
                }
                else
                {
                    // An empty Kod32 means the rule is a range. In the numeric case both bounds
                    // are inclusive: with ZakresOd32 "5" and ZakresDo32 "20", symbol "10" is
                    // covered and "21" is not.
                    if (ssUpper == "XKP" || ssUpper.StartsWith("O"))
                    {
                        int od = Int32.Parse(regula.ZakresOd32);
                        int _do = Int32.Parse(regula.ZakresDo32);
                        int liczba = Int32.Parse(symbol);
                        symboleToTenSam = liczba >= od && liczba <= _do;
                    }
                    else if (String.Compare(symbol, regula.ZakresOd32, true) >= 0 &&
                        String.Compare(symbol, regula.ZakresDo32, true) <= 0)
                    {
                        symboleToTenSam = true;
                    }
                }
            }
            else
            {
                // Mask rules delegate the comparison to Strings.PorownajWildcard with Kod32 as the
                // pattern, passing true as its third argument.
                symboleToTenSam = Strings.PorownajWildcard( regula.Kod32, symbol, true);
            }
            return symboleToTenSam;
        }
        #endregion

        #region Metody dostepne tylko dla formularzy
        /// <summary>
        /// Clears the operator table, fills it with the operators that have rules for this table
        /// and symbol in the current period, then adds every remaining user through
        /// DodajUzytkownikowBezOgraniczen. The same ds instance is returned.
        /// </summary>
        internal DSXSlowOperWyborOperatora DajDaneOgraniczeniaOperatorow(DSXSlowOperWyborOperatora ds, string tabela,
            string sySlow, params string[] ograniczeniaDodatkowe)
        {
            ds.XSlowOperatorUpr.Clear();
            int okresObowiazywania = this.okres.okresO;
            XSlowOperator.DajOperatorowZOgraniczeniami(ds, tabela, sySlow, okresObowiazywania, ograniczeniaDodatkowe);
            this.DodajUzytkownikowBezOgraniczen(ds);
            return ds;
        }

        /// <summary>
        /// Replaces the table contents with one row per user in upr.uzytkownicy, with all five
        /// flags false, whatever rules exist.
        /// </summary>
        internal void DajWszystkichOperatorow(DSXSlowOperWyborOperatora ds)
        {
            ds.XSlowOperatorUpr.Clear();
            foreach (DataRow row in this.upr.uzytkownicy.Rows)
            {
                ds.XSlowOperatorUpr.AddXSlowOperatorUprRow(row[0].ToString(), row[1].ToString(),
                    false, false, false, false, false);
            }
        }

        /// <summary>
        /// Clears and refills ds with the rules of one operator for the table, symbol and current
        /// period.
        /// </summary>
        internal DSXSlowOperator DajOgraniczeniaOperatora(DSXSlowOperator ds, string tabela, 
            string sySlow, string oper, params string[] ograniczeniaDodatkowe)
        {
            ds.XSlowOperator.Clear();
            int okresObowiazywania = this.okres.okresO;
            XSlowOperator.DajOgraniczeniaOperatora(ds, tabela, sySlow, oper, okresObowiazywania);
            return ds;
        }

        /// <summary>
        /// Builds the list of standard actions as (label, code) rows for the forms; extra actions
        /// come separately through dzialaniaDodatkowe.
        /// </summary>
        internal DSXSlowOperatorKluczWartosc DajStandardoweDzialania()
        {
            DSXSlowOperatorKluczWartosc ds = new DSXSlowOperatorKluczWartosc();
            ds.KluczWartosc.AddKluczWartoscRow(CntrlXSlowOperator.DzialanieDopisz, CntrlXSlowOperator.DzialanieDopisz);
            ds.KluczWartosc.AddKluczWartoscRow(CntrlXSlowOperator.DzialanieZmienOpis, CntrlXSlowOperator.DzialanieZmien);
            ds.KluczWartosc.AddKluczWartoscRow(CntrlXSlowOperator.DzialanieUsunOpis, CntrlXSlowOperator.DzialanieUsun);
            ds.KluczWartosc.AddKluczWartoscRow(CntrlXSlowOperator.DzialanieEdycjaOpis, CntrlXSlowOperator.DzialanieEdycja);
            ds.KluczWartosc.AddKluczWartoscRow(CntrlXSlowOperator.DzialanieWyborOpis, CntrlXSlowOperator.DzialanieWybor);
            ds.KluczWartosc.AddKluczWartoscRow(CntrlXSlowOperator.DzialanieUmowaEdycjaOpis, CntrlXSlowOperator.DzialanieUmowaEdycja);
            ds.KluczWartosc.AddKluczWartoscRow(CntrlXSlowOperator.DzialaniePlaceEdycjaOpis, CntrlXSlowOperator.DzialaniePlaceEdycja);
            ds.KluczWartosc.AddKluczWartoscRow(CntrlXSlowOperator.DzialanieRachunkiEdycjaOpis, CntrlXSlowOperator.DzialanieRachunkiEdycja);
            return ds;
        }

        /// <summary>
        /// Opens the search for the sySlow dictionary through CntrlRefleksja and returns the key of
        /// the chosen object, or null when nothing is chosen.
        /// </summary>
        internal string SzukajSymbolu(string sySlow, IWin32Window oknoRodzica)
        {
            CntrlRefleksja cr = new CntrlRefleksja(this.upr, okres);
            IKlasaDziedzinowa obj = cr.DajObiektSzukanie(sySlow, oknoRodzica, null);
            if (obj != null)
            {
                return obj.I_DajKlucz();
            }
            return null;
        }

        /// <summary>
        /// True when CntrlRefleksja finds an object with this key in the sySlow dictionary.
        /// </summary>
        internal bool CzySymbolIstnieje(string sySlow, string klucz)
        {
            CntrlRefleksja cr = new CntrlRefleksja(this.upr, okres);
            return cr.DajObiekt(sySlow, klucz) != null;
        }

        /// <summary>
        /// Next LP number for a new rule, scoped to the table, symbol, operator and action.
        /// </summary>
        internal int DajNastepneLP(string tabela, string sySlow, string oper, string dzialanie)
        {
            return XSlowOperator.DajKolejnyNumerLP(tabela, sySlow, oper, dzialanie);
        }

        /// <summary>
        /// Next priority value for a new rule in the same scope as DajNastepneLP.
        /// </summary>
        internal int DajNastepnyPriorytet(string tabela, string sySlow, string oper, string dzialanie)
        {
            return XSlowOperator.DajKolejnyPriorytet(tabela, sySlow, oper, dzialanie);
        }

        /// <summary>
        /// Priority 1 is the top, so a rule already at 1 does not move. Otherwise the rule swaps
        /// with the one whose priority is one lower: a rule at 3 and its neighbour at 2 become 2
        /// and 3.
        /// </summary>
        internal void PrzesunPriorytetWGore(XSlowOperator xso)
        {
            if (xso.priorytet > 1)
            {
                XSlowOperator priorytetWyzszy = XSlowOperator.DajObiektPriorytet(xso._operator, xso.sySlow,
                    xso.tabela, xso.dzialanie, ((int)xso.priorytet) - 1);
                // With no neighbour at priority - 1, nothing is changed or saved.
                if (priorytetWyzszy == null)
                {
                    return;
                }
                priorytetWyzszy.priorytet = priorytetWyzszy.priorytet + 1;
                xso.priorytet = xso.priorytet - 1;
                // Both updates run inside one opened transaction: commit on success; on any
                // exception, roll back and rethrow. The connection is closed in finally on both
                // paths.
                DostepBd dost = this.upr.DajDostepBd();
                dost.OtworzPolaczenie();
                dost.OtworzTransakcje();
                try
                {
                    xso.Modyfikuj();
                    priorytetWyzszy.Modyfikuj();
                    dost.ZamknijTransakcje(true);
                }
                catch
                {
                    dost.ZamknijTransakcje(false);
                    throw;
                }
                finally
                {
                    dost.ZamknijPolaczenie();
                }
            }
        }

        /// <summary>
        /// Moves a rule one place down by swapping with the rule at priority + 1: a rule at 2 and
        /// its neighbour at 3 become 3 and 2. If no such neighbour exists, nothing is saved.
        /// </summary>
        internal void PrzesunPriorytetWDol(XSlowOperator xso)
        {
            if (xso.priorytet > 0)
            {
                XSlowOperator priorytetNizszy = XSlowOperator.DajObiektPriorytet(xso._operator, xso.sySlow,
                    xso.tabela, xso.dzialanie, ((int)xso.priorytet) + 1);
                if (priorytetNizszy == null)
                {
                    return;
                }
                priorytetNizszy.priorytet = priorytetNizszy.priorytet - 1;
                xso.priorytet = xso.priorytet + 1;
                // Same transaction pattern as PrzesunPriorytetWGore: both saves commit together or
                // roll back, and the exception is rethrown.
                DostepBd dost = this.upr.DajDostepBd();
                dost.OtworzPolaczenie();
                dost.OtworzTransakcje();
                try
                {
                    xso.Modyfikuj();
                    priorytetNizszy.Modyfikuj();
                    dost.ZamknijTransakcje(true);
                }
                catch
                {
                    dost.ZamknijTransakcje(false);
                    throw;
                }
                finally
                {
                    dost.ZamknijPolaczenie();
                }
            }
        }

        /// <summary>
        /// Opens the add dialog for the operator and returns the rule it gives back.
        /// </summary>
        internal XSlowOperator Dodaj(IWin32Window oknoRodzica, string tabela,
            string sySlow, string nazwaTabeli, string oper, params string[] dzialaniaDodatkowe)
        {
                FrmXSlowOperatorDM frm = new FrmXSlowOperatorDM(upr, this, tabela, sySlow, 
                    nazwaTabeli, oper, okres, dzialaniaDodatkowe);
                return frm.Dodaj(oknoRodzica);
        }

        /// <summary>
        /// Opens the same dialog on an existing rule xso and returns what its Modyfikuj gives back.
        /// </summary>
        internal XSlowOperator Modyfikuj(string tabela, IWin32Window oknoRodzica, string sySlow,
            string nazwaTabeli, string oper, XSlowOperator xso, params string[] dzialaniaDodatkowe)
        {
                FrmXSlowOperatorDM frm = new FrmXSlowOperatorDM(upr, this, tabela, sySlow, 
                    nazwaTabeli, oper, okres, dzialaniaDodatkowe);
                return frm.Modyfikuj(xso, oknoRodzica);
        }

        /// <summary>
        /// Opens the rule test form, either modal with ShowDialog or modeless with Show, both owned
        /// by oknoRodzica.
        /// </summary>
        internal void TestujUprawnienia(bool modalnie, IWin32Window oknoRodzica, string tabela, string sySlow,
            string nazwaTabeli, string oper, params string[] dzialaniaDodatkowe)
        {
                FrmXSlowOperatorTest frm = new FrmXSlowOperatorTest(upr, this, tabela, sySlow,
                    nazwaTabeli, oper, okres, dzialaniaDodatkowe);
                if (modalnie)
                {
                    frm.ShowDialog(oknoRodzica);
                }
                else
                {
                    frm.Show(oknoRodzica);
                }
        }

        /// <summary>
        /// Saves a new rule directly, without opening a form or running any permission check.
        /// </summary>
        internal void DodajInt(XSlowOperator ent)
        {
            ent.Dopisz();
        }

        internal void ModyfikujInt(XSlowOperator ent)
        {
            ent.Modyfikuj();
        }

        /// <summary>
        /// A rule with a positive priority is deleted together with
        /// XSlowOperator.DekrementujPriorytety for the same table, symbol, operator and action. The
        /// rule's own priority is passed to it, and both steps commit or roll back as one
        /// transaction.
        /// </summary>
        internal void Usun(XSlowOperator ent)
        {
            if (ent.priorytet > 0)
            {
                DostepBd dost = this.upr.DajDostepBd();
                dost.OtworzPolaczenie();
                dost.OtworzTransakcje();
                try
                {
                    XSlowOperator.DekrementujPriorytety(ent.tabela, ent.sySlow, ent._operator, ent.dzialanie, 
                        (int)ent.priorytet);
                    ent.Usun();
                    dost.ZamknijTransakcje(true);
                }
                catch
                {
                    dost.ZamknijTransakcje(false);
                    throw;
                }
                finally
                {
                    dost.ZamknijPolaczenie();
                }
            }
            else
            {
                // A rule with priority 0 or less is deleted on its own, without opening a
                // transaction.
                ent.Usun();
            }
        }

        /// <summary>
        /// Removes every rule of the operator for this table and symbol in the current period
        /// okres.okresO.
        /// </summary>
        internal void UsunWszystkieOgraniczenia(string tabela, string sySlow, string oper)
        {
            XSlowOperator.UsunOgraniczeniaOperatora(tabela, sySlow, oper, okres.okresO);
        }
        #endregion
    }
}
