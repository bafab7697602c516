/*
 * Copies every row of one named table from an earlier accounting period into a new one, one table
 * per call, and reports how many rows were written plus any error texts. An instance holds a table
 * name and a permissions object. KopiujTabele switches on that name, loads the rows of poprzOkr
 * into a fresh DSOtwarciexsd dataset, rebuilds each row as an object with that table's DataRow2
 * converter, re-stamps its period, time and operator login, and writes it with Dopisz. Failures
 * are caught per row and per table and joined by DopiszBladDoStringBuildera into one text returned
 * through the out parameter, so a call can return a partial count. A few tables deviate: some
 * shift a second period field by the same offset, some skip listed symbols or the "BO" label
 * group, XTPKOpis uses a bulk copy, and the FKEtykietyFunkcjeWyk case first brings "BO" labels
 * forward into poprzOkr itself.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.OkresyObrachunkowe.KlasyUlotne
{
    /// <summary>
    /// Each instance stands for one table to copy. Its nazwa is both the key that KopiujTabele's
    /// switch matches and the value that Equals compares, so two instances for the same table are
    /// interchangeable.
    /// </summary>
    public class NFKTabelaDoKopiowania
    {
        /// <summary>
        /// Each constant's value is the exact string that the switch in KopiujTabele compares with
        /// nazwa. An instance built with any other string reaches the default branch and only
        /// records an error. The numbers inside the constant names play no part in matching, and
        /// the switch lists its cases in its own order, not in the order of these numbers.
        /// </summary>
        public const string Tabela010FKRozrachTran = "FKRozrachTran";
        public const string Tabela020FKObEw = "FKObEw";
        public const string Tabela030XTPKOpis = "XTPKOpis";
        public const string Tabela040FKRozrachunkiCechy = "FKRozrachunkiCechy";
        public const string Tabela041FKRozrachunkiGrupy = "FKRozrachunkiGrupy";
        public const string Tabela050FKTPKDefinicjaKonta = "FKTPKDefinicjaKonta";
        public const string Tabela060XTPKOpisJez = "XTPKOpisJez";
        public const string Tabela070XSlAnal = "XSlAnal";
        public const string Tabela080XTPKPrzeciwstawne = "XTPKPrzeciwstawne";
        /// <summary>
        /// FKObrotySaldaWzorce and its Szablony table are separate constants, so copying one does
        /// not copy the other; each needs its own instance and call.
        /// </summary>
        public const string Tabela100FKObrotySaldaWzorce = "FKObrotySaldaWzorce";
        public const string Tabela110XSlAnalJez = "XSlAnalJez";
        public const string Tabela120FKRejestryRodzaje = "FKRejestryRodzaje";
        public const string Tabela140FKObrotySaldaWzorceSzablony = "FKObrotySaldaWzorceSzablony";
        public const string Tabela145FKKwotyDoDekretacji = "FKKwotyDoDekretacji";
        public const string Tabela147FKPozEwidencjiVat = "FKPozEwidencjiVat";
        public const string Tabela148FKWskVatOpod = "FKWskVatOpod";
        public const string Tabela150FKSchematyWykaz = "FKSchematyWykaz";
        public const string Tabela160FKKlasyfikatoryPozDok = "FKKlasyfikatoryPozDok";
        public const string Tabela162FKGrupyDok = "FKGrupyDok";
        public const string Tabela165FKFormatyNumDok = "FKFormatyNumDok";
        /// <summary>
        /// XTabKursowBanki is the one table whose loader takes no period, so its case filters the
        /// rows by period in memory.
        /// </summary>
        public const string Tabela167XTabKursowBanki = "XTabKursowBanki";
        public const string Tabela170FKRejestry = "FKRejestry";
        public const string Tabela180FKRejestryRodzajeJez = "FKRejestryRodzajeJez";
        public const string Tabela190FKRejestryObEw = "FKRejestryObEw";
        public const string Tabela200FKRejestryJez = "FKRejestryJez";
        /// <summary>
        /// FKDokumenty and FKDokumentyJez are separate entries; each is copied only when an
        /// instance with that exact name calls KopiujTabele.
        /// </summary>
        public const string Tabela205FKDokumenty = "FKDokumenty";
        public const string Tabela210FKRejestryDokumenty = "FKRejestryDokumenty";
        /// <summary>
        /// XTabKonwWyk and XTabKonwSymbole rows carry a second period field, okresODocelowy, which
        /// their cases move forward by the same distance as okresO.
        /// </summary>
        public const string Tabela214XTabKonwWyk = "XTabKonwWyk";
        public const string Tabela215XTabKonwSymbole = "XTabKonwSymbole";
        public const string Tabela220FKSchematyDef = "FKSchematyDef";
        public const string Tabela230FKWyborDokWyk = "FKWyborDokWyk";
        public const string Tabela240FKSchematyDefDU = "FKSchematyDefDU";
        public const string Tabela250FKSchematyDefKont = "FKSchematyDefKont";
        public const string Tabela260FKWyborDokDef = "FKWyborDokDef";
        public const string Tabela270FKWyborKontWyk = "FKWyborKontWyk";
        public const string Tabela275FKWyborObEwWyk = "FKWyborObEwWyk";
        public const string Tabela276FKWyborObEwDef = "FKWyborObEwDef";
        public const string Tabela280FKZarzadzanieDowGrupy = "FKZarzadzanieDowGrupy";
        public const string Tabela290FKWyborKontDef = "FKWyborKontDef";
        public const string Tabela300FKZarzadzanieDowGlob = "FKZarzadzanieDowGlob";
        public const string Tabela310FKZarzadzanieDowOper = "FKZarzadzanieDowOper";
        public const string Tabela320FKZarzadzanieDowOperKlucze = "FKZarzadzanieDowOperKlucze";
        public const string Tabela330FKKartotekiWzorce = "FKKartotekiWzorce";
        public const string Tabela340FKKragKosztowyWyk = "FKKragKosztowyWyk";
        public const string Tabela350FKKartotekiWzorceSzablony = "FKKartotekiWzorceSzablony";
        public const string Tabela360FKKragKosztowyDef = "FKKragKosztowyDef";
        public const string Tabela370FKKragKosztowyRejestry = "FKKragKosztowyRejestry";
        public const string Tabela380FKOkresyStatusyRejestracji = "FKOkresyStatusyRejestracji";
        public const string Tabela400FKParGrunty = "FKParGrunty";
        /// <summary>
        /// FKEtykietyFunkcjeWyk has the most involved case: it reads two periods, writes "BO"
        /// labels and their selections into poprzOkr, and writes the other labels into okres.
        /// </summary>
        public const string Tabela410FKEtykietyFunkcjeWyk = "FKEtykietyFunkcjeWyk";
        public const string Tabela420FKDokumentyJez = "FKDokumentyJez";
        public const string Tabela430FKDziennikiWzorce = "FKDziennikiWzorce";
        public const string Tabela440FKDziennikiWzorceSzablony = "FKDziennikiWzorceSzablony";
        public const string Tabela450FKGeneratorPKAlgorytmy = "FKGeneratorPKAlgorytmy";
        public const string Tabela460FKGeneratorPKRodzaj = "FKGeneratorPKRodzaj";
        /// <summary>
        /// FKGeneratorPKWykaz and FKGeneratorPKDef rows carry a label period that their cases shift
        /// together with okresO, keeping the distance between the two.
        /// </summary>
        public const string Tabela470FKGeneratorPKWykaz = "FKGeneratorPKWykaz";
        public const string Tabela480FKGeneratorPKDef = "FKGeneratorPKDef";
        public const string Tabela500FKKontaDU = "FKKontaDU";
        public const string Tabela510FKOkresyWarstwyRoz = "FKOkresyWarstwyRoz";
        public const string Tabela540FKVatSumyWzorzec = "FKVatSumyWzorzec";
        public const string Tabela550FKVatSumy = "FKVatSumy";
        public const string Tabela560FKRejVatSumy = "FKRejVatSumy";
        public const string Tabela570FKRejVatSumyStawki = "FKRejVatSumyStawki";
        public const string Tabela580FKRozrachunkiWzorce = "FKRozrachunkiWzorce";
        public const string Tabela590FKRozrachunkiWzorceJez = "FKRozrachunkiWzorceJez";
        public const string Tabela600FKRozrachunkiWzorceSzablony = "FKRozrachunkiWzorceSzablony";
        public const string Tabela620FKVatSymbOperacji = "FKVatSymbOperacji";
        public const string Tabela630FKVatWzorce = "FKVatWzorce";
        public const string Tabela640FKVatWzorceSzablony = "FKVatWzorceSzablony";
        public const string Tabela650FKWartDomObrotyOkresy = "FKWartDomObrotyOkresy";
        public const string Tabela660FKWartDomyslneFun = "FKWartDomyslneFun";
        public const string Tabela665FKObrotySaldaSelekcjaWyk = "FKObrotySaldaSelekcjaWyk"; 
        public const string Tabela666FKObrotySaldaSelekcjaDef = "FKObrotySaldaSelekcjaDef";
        /// <summary>
        /// FKWartDomyslnePar rows with any of nine listed symbols are skipped by its case without a
        /// count or a message.
        /// </summary>
        public const string Tabela670FKWartDomyslnePar = "FKWartDomyslnePar";
        public const string Tabela710FKZnacznikiGrupa = "FKZnacznikiGrupa";
        public const string Tabela720FKZnacznikiWykaz = "FKZnacznikiWykaz";
        public const string Tabela730XIDokObceGrupy = "XIDokObceGrupy";
        public const string Tabela740XIDokObceKwoty = "XIDokObceKwoty";
        public const string Tabela750XIDokObceObiekty = "XIDokObceObiekty";
        public const string Tabela760XIDokObceRejestrySchematy = "XIDokObceRejestrySchematy";
        public const string Tabela770XRaportySort = "XRaportySort";
        public const string Tabela800XTabWskWyk = "XTabWskWyk";
        public const string Tabela810XTabWskWart = "XTabWskWart";
        public const string Tabela820XTabWskSymbole = "XTabWskSymbole";
        public const string Tabela840FKEtykietyFunkcjeGdzie = "FKEtykietyFunkcjeGdzie";
        public const string Tabela850FKEtykietyFunkcjeJakKonta = "FKEtykietyFunkcjeJakKonta";
        public const string Tabela860FKEtykietyFunkcjeJakSlowniki = "FKEtykietyFunkcjeJakSlowniki";
        /// <summary>
        /// FKEtykietyFunkcjeParam skips "BO" rows and four listed symbols; the other label tables
        /// with this prefix skip only "BO" rows.
        /// </summary>
        public const string Tabela870FKEtykietyFunkcjeParam = "FKEtykietyFunkcjeParam";
        public const string Tabela881FKFormularzePodatkowePozDef = "FKFormularzePodatkowePozDef";
        public const string Tabela882HBParGlob = "HBParGlob";
        public const string Tabela883HBWBKontoParametr = "HBWBKontoParametr";
        /// <summary>
        /// For HBWBOperacjaSchemat the count grows only when Dopisz returns true, unlike the other
        /// cases, which count every write that does not throw.
        /// </summary>
        public const string Tabela884HBWBOperacjaSchemat = "HBWBOperacjaSchemat";
        public const string Tabela885HBWBKontrahentSchemat = "HBWBKontrahentSchemat";
        
        /// <summary>
        /// Tab ponizej to wiazanie ksiegi
        /// </summary>
        public const string Tabela890XSlObiektyDekretacjiKP = "XSlObiektyDekretacjiKP";
        /// <summary>
        /// XSlObiektyDekretacjiKP2 is handled like XSlObiektyDekretacjiKP: loaded into an untyped
        /// DataSet and written without a per-row try.
        /// </summary>
        public const string Tabela891XSlObiektyDekretacjiKP2 = "XSlObiektyDekretacjiKP2";

        /// <summary>
        /// Supplies the Login stamped as oper on every copied row. It is read inside the try
        /// blocks, so a null upr shows up as error text in wyjatek rather than as an exception
        /// leaving KopiujTabele.
        /// </summary>
        private Uprawnienia upr;
        #region Properties Nazwa,WyswietlanaNazwa
        /// <summary>
        /// Set once in the constructor and never changed in this class; it selects the switch
        /// branch and decides equality.
        /// </summary>
        private string nazwa; /// <summary>Wlasciwosc: Nazwa.</summary>
        /// <summary>
        /// Starts equal to nazwa. ToString and GetHashCode read this field while Equals reads
        /// nazwa; since both hold the same string from construction on, equal instances hash alike.
        /// </summary>
        private string wyswietlanaNazwa; /// <summary>Wlasciwosc: Wyswietlana nazwa.</summary>

        /// <summary>
        /// Both name fields take the same argument, so the display name is the table name itself.
        /// The name is not checked. A null name gives a null ToString result, makes GetHashCode
        /// throw NullReferenceException, and sends KopiujTabele to its default branch. A name that
        /// matches no constant is only noticed when KopiujTabele runs.
        /// </summary>
        public NFKTabelaDoKopiowania(string nazwa, Uprawnienia upr)
        {
            // Assigned first because the switch in KopiujTabele and both Equals overloads read
            // this field.
            this.nazwa = nazwa;
            this.wyswietlanaNazwa = nazwa;
            // Kept for the whole life of the instance; each call to KopiujTabele reads Login from
            // it again, so a later change to the login would show in later copies.
            this.upr = upr;
        }

        /// <summary>
        /// The private setter is not called anywhere in this class, so the value stays the one
        /// given to the constructor.
        /// </summary>
        public string Nazwa
        {
            get { return nazwa; }
            private set { nazwa = value; }
        }

        /// <summary>
        /// Like Nazwa, this can only be set in this class and is never reassigned after
        /// construction, so it always equals Nazwa here.
        /// </summary>
        public string WyswietlanaNazwa
        {
            get { return wyswietlanaNazwa; }
            private set { wyswietlanaNazwa = value; }
        }

        #endregion Properties
        #region ToString,HashCode,Equals

        /// <summary>
        /// Returns the display name, so text built from an instance shows the table name passed to
        /// the constructor; for a null name the result is null.
        /// </summary>
        public override string ToString()
        {
            return wyswietlanaNazwa;
        }

        /// <summary>
        /// Hashes the display name with string.GetHashCode. This agrees with Equals only because
        /// the display name and nazwa are the same string; a null name throws here.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return wyswietlanaNazwa.GetHashCode();
        }

        /// <summary>
        /// Two instances are equal when their nazwa strings match under string ==, which is ordinal
        /// and case-sensitive. Null or an object of another type gives false. Example: instances
        /// built from "FKObEw" and "fkobew" are not equal.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            // The as-cast yields null for both a null argument and a non-matching type, so one
            // null check covers both cases.
            NFKTabelaDoKopiowania toBeCompared = obj as NFKTabelaDoKopiowania;
            return toBeCompared != null && toBeCompared.nazwa == nazwa;
        }

        /// <summary>
        /// Same rule as the object overload without the cast; the compiler picks this overload when
        /// the argument's static type is this class.
        /// </summary>
        public Boolean Equals(NFKTabelaDoKopiowania tabela)
        {
            // A null argument gives false, which matches what the object overload returns for
            // null.
            return tabela != null && tabela.nazwa == nazwa;
        }

        #endregion ToString,HashCode,Equals

        /// <summary>
        /// Copies every row of this table that the loader finds for period poprzOkr into period
        /// okres and returns the number of rows written. wyjatek receives all collected error
        /// messages, or an empty string when none occurred. Most cases load, convert, overwrite
        /// okresO, dataCzas and oper, and call Dopisz for each row. A row failure is recorded and
        /// the loop goes on; a load failure ends that case. Example: 10 rows in poprzOkr 12 with
        /// one failing write returns 9, and wyjatek holds that one message.
        /// </summary>
        public virtual int KopiujTabele(int poprzOkr, int okres, out string wyjatek)
        {
            // Collects every error message of this call and becomes wyjatek after the switch.
            // Appending only through DopiszBladDoStringBuildera keeps the separators between
            // messages.
            StringBuilder sbWyjatek = new StringBuilder();
            // A fresh typed dataset for each call, so each case starts from empty tables and
            // iterates only the rows its own loader added.
            DSOtwarciexsd dsOtwarcie = new DSOtwarciexsd();
            // Counts only writes that finished without an exception (for HBWBOperacjaSchemat, only
            // those where Dopisz returned true). The XTPKOpis case assigns it from a bulk copy
            // instead of counting.
            int dodanychRekordow = 0;
            // Matching is exact and case-sensitive against the constants, and exactly one case
            // runs per call. Every constant declared above has its own case, so only a null or
            // foreign name reaches default.
            switch (nazwa)
            {
                
                // FKRozrachTran rows of poprzOkr are loaded with DajWszystko and each is rewritten
                // under okres. This load, convert, re-stamp and Dopisz pattern is the one most
                // later cases repeat with their own loader and converter.
                case Tabela010FKRozrachTran:
                    // The outer try catches failures of the load itself, or of anything outside
                    // the per-row try, so the problem becomes one entry in wyjatek instead of an
                    // exception for the caller.
                    try
                    {
                        // Fills dsOtwarcie.FKRozrachTran with the rows of poprzOkr; the loop below
                        // sees only what this call added to the fresh dataset.
                        FKRozrachTran.DajWszystko(poprzOkr, dsOtwarcie);
                        // The foreach casts each element of Rows to the typed row class, which
                        // gives the converter a typed argument.
                        foreach (DSOtwarciexsd.FKRozrachTranRow row in dsOtwarcie.FKRozrachTran.Rows)
                        {
                            // Per-row try: a failed conversion or write is recorded, the row is
                            // not counted, and the loop moves on, so one bad row does not stop the
                            // copy of the rest.
                            try
                            {
                                // The converter builds an object from the row's values, which
                                // still belong to poprzOkr; the next three assignments make it a
                                // row of the new period.
                                FKRozrachTran kplRozrachTranNowyOkr = FKRozrachTran.DataRow2FKRozrachTran(row);
                                // Re-keys the copy to the target period; without this assignment
                                // the written copy would still carry poprzOkr.
                                kplRozrachTranNowyOkr.okresO = okres;
                                // dataCzas and oper record when and by whom this copy was made,
                                // replacing whatever the source row held.
                                kplRozrachTranNowyOkr.dataCzas = DateTime.Now;
                                kplRozrachTranNowyOkr.oper = upr.Login;
                                // If Dopisz throws, the increment below is skipped, so the count
                                // reflects only completed writes.
                                kplRozrachTranNowyOkr.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                // Only the exception's Message is kept, after a separator when
                                // earlier messages exist.
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reached when loading fails. dodanychRekordow keeps whatever was counted
                        // before the failure, so the call can still return a non-zero number.
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // Same pattern for FKObEw: load the rows of poprzOkr, then re-stamp okresO,
                // dataCzas and oper on each and write it.
                case Tabela020FKObEw:
                    try
                    {
                        // The loader takes the period first and the dataset second, while loaders
                        // such as FKTPKDefinicjaKonta's take them the other way round; each call
                        // follows its own class's signature.
                        FKObEw.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKObEwRow row in dsOtwarcie.FKObEw.Rows)
                        {
                            try
                            {
                                // Only okresO, dataCzas and oper change below; every other value
                                // the converter sets stays as it came from poprzOkr.
                                FKObEw kpoNowyOkres = FKObEw.DataRow2FKObEw(row);
                                kpoNowyOkres.okresO = okres;
                                kpoNowyOkres.dataCzas = DateTime.Now;
                                kpoNowyOkres.oper = upr.Login;
                                // An exception here skips the count and lands in the per-row
                                // catch, so the next row is still tried.
                                kpoNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                #region Tabela030XTPKOpis
                // Unlike the row-by-row cases, XTPKOpis is copied by one bulk call whose return
                // value becomes the count. No per-row errors can be collected, and this method
                // does not stamp dataCzas or oper on these copies.
                case Tabela030XTPKOpis:
                    try
                    {
                        // Assigned, not incremented: the bulk method's return value is the number
                        // this call reports for the table.
                        dodanychRekordow = XTPKOpis.KopiujDoNowegoOkresu(poprzOkr, okres);
                        // Called only after the copy returned. If it throws, the count assigned
                        // above is still returned and the message is added to wyjatek.
                        XTPKOpis.WywolajUpdateStatistics();
                    }
                    catch (Exception ex)
                    {
                        // Any failure of the bulk copy ends up here as a single message, with no
                        // way to tell which rows were affected.
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                #endregion Tabela030XTPKOpis
                // This case loads twice. The first call may throw, and that is ignored; the table
                // is then cleared again so that only the second load's rows are copied.
                case Tabela040FKRozrachunkiCechy:
                    try
                    {
                        // Empties the table before the first load so it starts without rows from
                        // anywhere else.
                        dsOtwarcie.FKRozrachunkiCechy.Clear();
                        // The empty catch discards any exception from the first load; only the
                        // second load below decides whether the case fails.
                        try
                        {
                            FKRozrachunkiCechy.DajWszystko(poprzOkr, dsOtwarcie); // dlatego 2 razy wywolujemy nie przez pomylke, ale z powodu moze byc wyjatek podczas pierwszego wywolania
                        } catch(Exception){}
                        // Drops whatever the first load added, so its rows are not iterated twice
                        // together with the second load's rows.
                        dsOtwarcie.FKRozrachunkiCechy.Clear();
                        // AcceptChanges marks every table in dsOtwarcie as unchanged, so the
                        // second load starts with clean change tracking.
                        dsOtwarcie.AcceptChanges();
                        // The deciding load: if it throws, the outer catch records it and no row
                        // of this table is copied.
                        FKRozrachunkiCechy.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKRozrachunkiCechyRow row in dsOtwarcie.FKRozrachunkiCechy.Rows)
                        {
                            try
                            {
                                // Each row becomes an object; the re-stamping below matches the
                                // other cases.
                                FKRozrachunkiCechy kplRozrachunkiCechyNowyOkres = FKRozrachunkiCechy.DataRow2FKRozrachunkiCechy(row);
                                kplRozrachunkiCechyNowyOkres.okresO = okres;
                                kplRozrachunkiCechyNowyOkres.dataCzas = DateTime.Now;
                                kplRozrachunkiCechyNowyOkres.oper = upr.Login;
                                // A failed write is recorded per row and not counted, and the loop
                                // continues with the next row.
                                kplRozrachunkiCechyNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // Besides the usual three fields, FKRozrachunkiGrupy copies also get dataCzasZaloz
                // and operZaloz, so both the creation and the change stamps point to this copy
                // run.
                case Tabela041FKRozrachunkiGrupy:
                    try
                    {
                        // Loads the FKRozrachunkiGrupy rows of poprzOkr into the typed table
                        // iterated below.
                        FKRozrachunkiGrupy.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKRozrachunkiGrupyRow row in dsOtwarcie.FKRozrachunkiGrupy.Rows)
                        {
                            try
                            {
                                FKRozrachunkiGrupy kplRozrachunkiGrupyNowyOkres = FKRozrachunkiGrupy.DataRow2FKRozrachunkiGrupy(row);
                                kplRozrachunkiGrupyNowyOkres.okresO = okres;
                                kplRozrachunkiGrupyNowyOkres.dataCzas = DateTime.Now;
                                kplRozrachunkiGrupyNowyOkres.oper = upr.Login;
                                // DateTime.Now is read again here, so dataCzas and dataCzasZaloz
                                // can differ by a few ticks.
                                kplRozrachunkiGrupyNowyOkres.dataCzasZaloz = DateTime.Now;
                                // The same login goes into both oper and operZaloz.
                                kplRozrachunkiGrupyNowyOkres.operZaloz = upr.Login;
                                kplRozrachunkiGrupyNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKTPKDefinicjaKonta uses its own loader, DajWszystkoKopiowanieOkresu, which
                // takes the dataset first and the period second; the rows are then copied like the
                // others.
                case Tabela050FKTPKDefinicjaKonta:
                    try
                    {
                        // Only the rows this loader puts into dsOtwarcie.FKTPKDefinicjaKonta are
                        // copied, so it alone decides which definitions reach the new period.
                        FKTPKDefinicjaKonta.DajWszystkoKopiowanieOkresu(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKTPKDefinicjaKontaRow row in dsOtwarcie.FKTPKDefinicjaKonta.Rows)
                        {
                            try
                            {
                                FKTPKDefinicjaKonta nfkTPKDefinicjaKontaNowyOkres = FKTPKDefinicjaKonta.DataRow2FKTPKDefinicjaKonta(row);
                                // The copy moves to okres while keeping every other value the
                                // converter read from the row.
                                nfkTPKDefinicjaKontaNowyOkres.okresO = okres;
                                nfkTPKDefinicjaKontaNowyOkres.dataCzas = DateTime.Now;
                                nfkTPKDefinicjaKontaNowyOkres.oper = upr.Login;
                                nfkTPKDefinicjaKontaNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // XTPKOpisJez is copied row by row, separately from the bulk XTPKOpis case;
                // copying one of the two does not copy the other.
                case Tabela060XTPKOpisJez:
                    try
                    {
                        // Dataset first, period second for this loader.
                        XTPKOpisJez.DajWszystko(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.XTPKOpisJezRow row in dsOtwarcie.XTPKOpisJez.Rows)
                        {
                            try
                            {
                                XTPKOpisJez xTPKOpisJezNowyOkres = XTPKOpisJez.DataRow2XTPKOpisJez(row);
                                xTPKOpisJezNowyOkres.okresO = okres;
                                xTPKOpisJezNowyOkres.dataCzas = DateTime.Now;
                                xTPKOpisJezNowyOkres.oper = upr.Login;
                                xTPKOpisJezNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // XSlAnal rows of poprzOkr are copied unchanged apart from okresO, dataCzas and
                // oper.
                case Tabela070XSlAnal:
                    try
                    {
                        XSlAnal.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.XSlAnalRow row in dsOtwarcie.XSlAnal.Rows)
                        {
                            try
                            {
                                XSlAnal xSlAnalNowyOkres = XSlAnal.DataRow2XSlAnal(row);
                                xSlAnalNowyOkres.okresO = okres;
                                xSlAnalNowyOkres.dataCzas = DateTime.Now;
                                xSlAnalNowyOkres.oper = upr.Login;
                                // A write that throws is recorded and the loop continues, so the
                                // count may be lower than the number of loaded rows.
                                xSlAnalNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // XTPKPrzeciwstawne rows are copied with no filtering beyond what the loader
                // applies for poprzOkr.
                case Tabela080XTPKPrzeciwstawne:
                    try
                    {
                        XTPKPrzeciwstawne.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.XTPKPrzeciwstawneRow row in dsOtwarcie.XTPKPrzeciwstawne.Rows)
                        {
                            try
                            {
                                XTPKPrzeciwstawne xTPKPrzeciwstawneNowyOkres = XTPKPrzeciwstawne.DataRow2XTPKPrzeciwstawne(row);
                                xTPKPrzeciwstawneNowyOkres.okresO = okres;
                                xTPKPrzeciwstawneNowyOkres.dataCzas = DateTime.Now;
                                xTPKPrzeciwstawneNowyOkres.oper = upr.Login;
                                // The count rises only after this write returns without an
                                // exception.
                                xTPKPrzeciwstawneNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKObrotySaldaWzorce is copied with the common pattern; its Szablony table is a
                // separate case further down.
                case Tabela100FKObrotySaldaWzorce:
                    try
                    {
                        // Period first, dataset second, like most DajWszystko loaders here.
                        FKObrotySaldaWzorce.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKObrotySaldaWzorceRow row in dsOtwarcie.FKObrotySaldaWzorce.Rows)
                        {
                            try
                            {
                                FKObrotySaldaWzorce nfkObrotySaldaWzorceNowyOkres = FKObrotySaldaWzorce.DataRow2FKObrotySaldaWzorce(row);
                                nfkObrotySaldaWzorceNowyOkres.okresO = okres;
                                nfkObrotySaldaWzorceNowyOkres.dataCzas = DateTime.Now;
                                nfkObrotySaldaWzorceNowyOkres.oper = upr.Login;
                                nfkObrotySaldaWzorceNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // XSlAnalJez is copied on its own; copying XSlAnal does not copy this table or the
                // other way round.
                case Tabela110XSlAnalJez:
                    try
                    {
                        XSlAnalJez.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.XSlAnalJezRow row in dsOtwarcie.XSlAnalJez.Rows)
                        {
                            try
                            {
                                // The converter's output keeps the row's other values, and only
                                // the three stamped fields differ in the copy.
                                XSlAnalJez xSlAnalJezNowyOkres = XSlAnalJez.DataRow2XSlAnalJez(row);
                                xSlAnalJezNowyOkres.okresO = okres;
                                xSlAnalJezNowyOkres.dataCzas = DateTime.Now;
                                xSlAnalJezNowyOkres.oper = upr.Login;
                                xSlAnalJezNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKRejestryRodzaje rows move to okres unchanged apart from the period, time and
                // login.
                case Tabela120FKRejestryRodzaje:
                    try
                    {
                        FKRejestryRodzaje.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKRejestryRodzajeRow row in dsOtwarcie.FKRejestryRodzaje.Rows)
                        {
                            try
                            {
                                FKRejestryRodzaje nfkRejestryRodzajeNowyOkres = FKRejestryRodzaje.DataRow2FKRejestryRodzaje(row);
                                nfkRejestryRodzajeNowyOkres.okresO = okres;
                                nfkRejestryRodzajeNowyOkres.dataCzas = DateTime.Now;
                                nfkRejestryRodzajeNowyOkres.oper = upr.Login;
                                // Row errors are caught just below, so one failing register type
                                // does not stop the others.
                                nfkRejestryRodzajeNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKObrotySaldaWzorceSzablony is copied independently of FKObrotySaldaWzorce; the
                // caller decides which instances run and in what order.
                case Tabela140FKObrotySaldaWzorceSzablony:
                    try
                    {
                        FKObrotySaldaWzorceSzablony.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKObrotySaldaWzorceSzablonyRow row in dsOtwarcie.FKObrotySaldaWzorceSzablony.Rows)
                        {
                            try
                            {
                                // Built from the old row; the three fields set below are the only
                                // changes.
                                FKObrotySaldaWzorceSzablony nfkObrotySaldaWzorceSzablonyNowyOkres = FKObrotySaldaWzorceSzablony.DataRow2FKObrotySaldaWzorceSzablony(row);
                                nfkObrotySaldaWzorceSzablonyNowyOkres.okresO = okres;
                                nfkObrotySaldaWzorceSzablonyNowyOkres.dataCzas = DateTime.Now;
                                nfkObrotySaldaWzorceSzablonyNowyOkres.oper = upr.Login;
                                nfkObrotySaldaWzorceSzablonyNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKSchematyWykaz is copied with the common pattern; its related FKSchematyDef,
                // DefDU and DefKont tables each have their own case.
                case Tabela150FKSchematyWykaz:
                    try
                    {
                        FKSchematyWykaz.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKSchematyWykazRow row in dsOtwarcie.FKSchematyWykaz.Rows)
                        {
                            
                            try
                            {
                                FKSchematyWykaz nfkSchematyWykazNowyOkres = FKSchematyWykaz.DataRow2FKSchematyWykaz(row);
                                nfkSchematyWykazNowyOkres.okresO = okres;
                                nfkSchematyWykazNowyOkres.dataCzas = DateTime.Now;
                                nfkSchematyWykazNowyOkres.oper = upr.Login;
                                // A failed write is recorded per row and the row is not counted.
                                nfkSchematyWykazNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKKlasyfikatoryPozDok rows of poprzOkr are copied one by one into okres.
                case Tabela160FKKlasyfikatoryPozDok:
                    try
                    {
                        FKKlasyfikatoryPozDok.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKKlasyfikatoryPozDokRow row in dsOtwarcie.FKKlasyfikatoryPozDok.Rows)
                        {
                            try
                            {
                                FKKlasyfikatoryPozDok nfkKlasyfikatoryPozDokNowyOkres = FKKlasyfikatoryPozDok.DataRow2FKKlasyfikatoryPozDok(row);
                                nfkKlasyfikatoryPozDokNowyOkres.okresO = okres;
                                nfkKlasyfikatoryPozDokNowyOkres.dataCzas = DateTime.Now;
                                nfkKlasyfikatoryPozDokNowyOkres.oper = upr.Login;
                                // Writes the copy; the per-row catch keeps the loop going if it
                                // throws.
                                nfkKlasyfikatoryPozDokNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                
                // FKRejestry rows are copied with the common pattern; FKRejestryJez,
                // FKRejestryObEw and FKRejestryDokumenty are separate cases.
                case Tabela170FKRejestry:
                    try
                    {
                        FKRejestry.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKRejestryRow row in dsOtwarcie.FKRejestry.Rows)
                        {
                            try
                            {
                                FKRejestry nfkRejestryNowyOkres = FKRejestry.DataRow2FKRejestry(row);
                                // Target period for the copy; the source row in poprzOkr is not
                                // touched by this method.
                                nfkRejestryNowyOkres.okresO = okres;
                                nfkRejestryNowyOkres.dataCzas = DateTime.Now;
                                nfkRejestryNowyOkres.oper = upr.Login;
                                nfkRejestryNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKRejestryRodzajeJez is loaded through a method named GetAllByPeriod, with the
                // period first, and copied like the rest.
                case Tabela180FKRejestryRodzajeJez:
                    try
                    {
                        // Fills dsOtwarcie.FKRejestryRodzajeJez, the table iterated below.
                        FKRejestryRodzajeJez.GetAllByPeriod(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKRejestryRodzajeJezRow row in dsOtwarcie.FKRejestryRodzajeJez.Rows)
                        {
                            try
                            {
                                FKRejestryRodzajeJez nfkRejestryRodzajeJezNowyOkres = FKRejestryRodzajeJez.DataRow2FKRejestryRodzajeJez(row);
                                nfkRejestryRodzajeJezNowyOkres.okresO = okres;
                                nfkRejestryRodzajeJezNowyOkres.dataCzas = DateTime.Now;
                                nfkRejestryRodzajeJezNowyOkres.oper = upr.Login;
                                nfkRejestryRodzajeJezNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKRejestryObEw rows move to okres with fresh dataCzas and oper.
                case Tabela190FKRejestryObEw:
                    try
                    {
                        FKRejestryObEw.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKRejestryObEwRow row in dsOtwarcie.FKRejestryObEw.Rows)
                        {
                            try
                            {
                                FKRejestryObEw nfkRejestryObEwNowyOkres = FKRejestryObEw.DataRow2FKRejestryObEw(row);
                                nfkRejestryObEwNowyOkres.okresO = okres;
                                nfkRejestryObEwNowyOkres.dataCzas = DateTime.Now;
                                nfkRejestryObEwNowyOkres.oper = upr.Login;
                                // Rows that fail to write are reported in wyjatek and left out of
                                // the count.
                                nfkRejestryObEwNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKRejestryJez is copied independently of FKRejestry; copying only one of them
                // leaves the other table's rows in poprzOkr alone.
                case Tabela200FKRejestryJez:
                    try
                    {
                        FKRejestryJez.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKRejestryJezRow row in dsOtwarcie.FKRejestryJez.Rows)
                        {
                            try
                            {
                                FKRejestryJez nfkRejestryJezNowyOkres = FKRejestryJez.DataRow2FKRejestryJez(row);
                                // Only these three fields differ between the copy and its source
                                // row.
                                nfkRejestryJezNowyOkres.okresO = okres;
                                nfkRejestryJezNowyOkres.dataCzas = DateTime.Now;
                                nfkRejestryJezNowyOkres.oper = upr.Login;
                                nfkRejestryJezNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKDokumenty uses DajWszystkoOkresO with the dataset first; the loop is the
                // common one.
                case Tabela205FKDokumenty:
                    try
                    {
                        // Loads the FKDokumenty rows of poprzOkr into the typed table iterated
                        // below.
                        FKDokumenty.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKDokumentyRow row in dsOtwarcie.FKDokumenty.Rows)
                        {
                            try
                            {
                                FKDokumenty nfkDokumentyNowyOkres = FKDokumenty.DataRow2FKDokumenty(row);
                                nfkDokumentyNowyOkres.okresO = okres;
                                nfkDokumentyNowyOkres.dataCzas = DateTime.Now;
                                nfkDokumentyNowyOkres.oper = upr.Login;
                                nfkDokumentyNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKRejestryDokumenty rows are copied with the common pattern.
                case Tabela210FKRejestryDokumenty:
                    try
                    {
                        FKRejestryDokumenty.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKRejestryDokumentyRow row in dsOtwarcie.FKRejestryDokumenty.Rows)
                        {
                            try
                            {
                                FKRejestryDokumenty nfkRejestryDokumentyNowyOkres = FKRejestryDokumenty.DataRow2FKRejestryDokumenty(row);
                                nfkRejestryDokumentyNowyOkres.okresO = okres;
                                nfkRejestryDokumentyNowyOkres.dataCzas = DateTime.Now;
                                nfkRejestryDokumentyNowyOkres.oper = upr.Login;
                                // One failing write does not stop the loop, because the per-row
                                // catch records it and continues.
                                nfkRejestryDokumentyNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // XTabKonwWyk rows carry okresODocelowy as well as okresO. Both are moved forward
                // by the same amount, so the distance between them is kept.
                case Tabela214XTabKonwWyk:
                    try
                    {
                        // Dataset first, period second for this loader.
                        XTabKonwWyk.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.XTabKonwWykRow row in dsOtwarcie.XTabKonwWyk.Rows)
                        {
                            try
                            {
                                XTabKonwWyk nfkKonwZlecWykNowyOkres = XTabKonwWyk.DataRow2XTabKonwWyk(row);
                                // The offset between the target period and the row's own period,
                                // taken before okresO is overwritten. Example: okresO 12 and
                                // okresODocelowy 14 give 2. A null okresO makes this cast throw,
                                // which the per-row catch records.
                                int roznicaOkresowRozw = (int)nfkKonwZlecWykNowyOkres.okresODocelowy - (int)nfkKonwZlecWykNowyOkres.okresO;
                                // Moving the row first lets the next line add the offset to the
                                // new period.
                                nfkKonwZlecWykNowyOkres.okresO = okres;
                                // Keeps the same distance in the new period: with okres 13 and
                                // offset 2 the target becomes 15. A negative offset works the same
                                // way.
                                nfkKonwZlecWykNowyOkres.okresODocelowy = nfkKonwZlecWykNowyOkres.okresO.Value + roznicaOkresowRozw;
                                nfkKonwZlecWykNowyOkres.dataCzas = DateTime.Now;
                                nfkKonwZlecWykNowyOkres.oper = upr.Login;
                                nfkKonwZlecWykNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // XTabKonwSymbole gets the same okresODocelowy shift as XTabKonwWyk.
                case Tabela215XTabKonwSymbole:
                    try
                    {
                        XTabKonwSymbole.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.XTabKonwSymboleRow row in dsOtwarcie.XTabKonwSymbole.Rows)
                        {
                            try
                            {
                                XTabKonwSymbole emKonwZlSymbNowyOkres = XTabKonwSymbole.DataRow2XTabKonwSymbole(row);
                                // Offset taken from the source row before okresO changes. Example:
                                // okresO 12 and okresODocelowy 12 give 0, so the target becomes
                                // the new period itself.
                                int roznicaOkresowRozw = (int)emKonwZlSymbNowyOkres.okresODocelowy - (int)emKonwZlSymbNowyOkres.okresO;
                                emKonwZlSymbNowyOkres.okresO = okres;
                                // New target equals the new period plus the offset: okres 13 with
                                // offset 0 gives 13.
                                emKonwZlSymbNowyOkres.okresODocelowy = emKonwZlSymbNowyOkres.okresO.Value + roznicaOkresowRozw;
                                emKonwZlSymbNowyOkres.dataCzas = DateTime.Now;
                                emKonwZlSymbNowyOkres.oper = upr.Login;
                                emKonwZlSymbNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKSchematyDef rows are copied with the common pattern, independently of
                // FKSchematyWykaz.
                case Tabela220FKSchematyDef:
                    try
                    {
                        FKSchematyDef.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKSchematyDefRow row in dsOtwarcie.FKSchematyDef.Rows)
                        {
                            try
                            {
                                FKSchematyDef nfkSchematyDefNowyOkres = FKSchematyDef.DataRow2FKSchematyDef(row);
                                nfkSchematyDefNowyOkres.okresO = okres;
                                nfkSchematyDefNowyOkres.dataCzas = DateTime.Now;
                                nfkSchematyDefNowyOkres.oper = upr.Login;
                                // A write that throws is recorded and not counted.
                                nfkSchematyDefNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKWyborDokWyk rows of poprzOkr are copied into okres. The FKEtykietyFunkcjeWyk
                // case can also write rows of this table into poprzOkr, so whether those rows are
                // carried into okres depends on which case the caller runs first.
                case Tabela230FKWyborDokWyk:
                    try
                    {
                        FKWyborDokWyk.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKWyborDokWykRow row in dsOtwarcie.FKWyborDokWyk.Rows)
                        {
                            try
                            {
                                // The converter builds the copy from the old row; the period, time
                                // and login are replaced below.
                                FKWyborDokWyk nfkWyborDokWykNowyOkres = FKWyborDokWyk.DataRow2FKWyborDokWyk(row);
                                nfkWyborDokWykNowyOkres.okresO = okres;
                                nfkWyborDokWykNowyOkres.dataCzas = DateTime.Now;
                                nfkWyborDokWykNowyOkres.oper = upr.Login;
                                nfkWyborDokWykNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKSchematyDefDU rows are copied with the common pattern.
                case Tabela240FKSchematyDefDU:
                    try
                    {
                        FKSchematyDefDU.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKSchematyDefDURow row in dsOtwarcie.FKSchematyDefDU.Rows)
                        {
                            try
                            {
                                FKSchematyDefDU nfkSchematyDefDUNowyOkres = FKSchematyDefDU.DataRow2FKSchematyDefDU(row);
                                nfkSchematyDefDUNowyOkres.okresO = okres;
                                nfkSchematyDefDUNowyOkres.dataCzas = DateTime.Now;
                                nfkSchematyDefDUNowyOkres.oper = upr.Login;
                                // Errors are reported per row, so the other rows of the table are
                                // still tried.
                                nfkSchematyDefDUNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKSchematyDefKont rows move to okres like the other schema tables.
                case Tabela250FKSchematyDefKont:
                    try
                    {
                        FKSchematyDefKont.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKSchematyDefKontRow row in dsOtwarcie.FKSchematyDefKont.Rows)
                        {
                            try
                            {
                                FKSchematyDefKont nfkSchematyDefKontNowyOkres = FKSchematyDefKont.DataRow2FKSchematyDefKont(row);
                                nfkSchematyDefKontNowyOkres.okresO = okres;
                                nfkSchematyDefKontNowyOkres.dataCzas = DateTime.Now;
                                nfkSchematyDefKontNowyOkres.oper = upr.Login;
                                // The count rises only after a write that does not throw.
                                nfkSchematyDefKontNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKWyborDokDef rows are copied with the common pattern; the FKEtykietyFunkcjeWyk
                // case can also add definitions of this table to poprzOkr through KopiujDefinicje.
                case Tabela260FKWyborDokDef:
                    try
                    {
                        FKWyborDokDef.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKWyborDokDefRow row in dsOtwarcie.FKWyborDokDef.Rows)
                        {
                            try
                            {
                                FKWyborDokDef nfkWyborDokDefNowyOkres = FKWyborDokDef.DataRow2FKWyborDokDef(row);
                                nfkWyborDokDefNowyOkres.okresO = okres;
                                nfkWyborDokDefNowyOkres.dataCzas = DateTime.Now;
                                nfkWyborDokDefNowyOkres.oper = upr.Login;
                                // A failed write is recorded and the loop continues.
                                nfkWyborDokDefNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKWyborKontWyk rows of poprzOkr are copied into okres; the label case can add
                // rows of this table to poprzOkr.
                case Tabela270FKWyborKontWyk:
                    try
                    {
                        FKWyborKontWyk.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKWyborKontWykRow row in dsOtwarcie.FKWyborKontWyk.Rows)
                        {
                            try
                            {
                                FKWyborKontWyk nfkWyborKontWykNowyOkres = FKWyborKontWyk.DataRow2FKWyborKontWyk(row);
                                nfkWyborKontWykNowyOkres.okresO = okres;
                                nfkWyborKontWykNowyOkres.dataCzas = DateTime.Now;
                                nfkWyborKontWykNowyOkres.oper = upr.Login;
                                // Rows that fail here are reported and not counted.
                                nfkWyborKontWykNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKWyborObEwWyk uses DajWszystkoOkresO with the dataset first.
                case Tabela275FKWyborObEwWyk:
                    try
                    {
                        // Loads the FKWyborObEwWyk rows of poprzOkr for the loop below.
                        FKWyborObEwWyk.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKWyborObEwWykRow row in dsOtwarcie.FKWyborObEwWyk.Rows)
                        {
                            try
                            {
                                FKWyborObEwWyk nfkWyborObEwWykNowyOkres = FKWyborObEwWyk.DataRow2FKWyborObEwWyk(row);
                                nfkWyborObEwWykNowyOkres.okresO = okres;
                                nfkWyborObEwWykNowyOkres.dataCzas = DateTime.Now;
                                nfkWyborObEwWykNowyOkres.oper = upr.Login;
                                nfkWyborObEwWykNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKWyborObEwDef rows are copied with the common pattern after a dataset-first
                // load.
                case Tabela276FKWyborObEwDef:
                    try
                    {
                        FKWyborObEwDef.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKWyborObEwDefRow row in dsOtwarcie.FKWyborObEwDef.Rows)
                        {
                            try
                            {
                                FKWyborObEwDef nfkWyborObEwDefNowyOkres = FKWyborObEwDef.DataRow2FKWyborObEwDef(row);
                                nfkWyborObEwDefNowyOkres.okresO = okres;
                                nfkWyborObEwDefNowyOkres.dataCzas = DateTime.Now;
                                nfkWyborObEwDefNowyOkres.oper = upr.Login;
                                // A write that throws skips the increment and goes to the per-row
                                // catch.
                                nfkWyborObEwDefNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKZarzadzanieDowGrupy is loaded through LoadByPeriod, with the period first, and
                // copied like the rest.
                case Tabela280FKZarzadzanieDowGrupy:
                    try
                    {
                        // Fills dsOtwarcie.FKZarzadzanieDowGrupy, the table the loop reads.
                        FKZarzadzanieDowGrupy.LoadByPeriod(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKZarzadzanieDowGrupyRow row in dsOtwarcie.FKZarzadzanieDowGrupy.Rows)
                        {
                            try
                            {
                                FKZarzadzanieDowGrupy nfkZarzadzanieDowGrupyNowyOkres = FKZarzadzanieDowGrupy.DataRow2FKZarzadzanieDowGrupy(row);
                                nfkZarzadzanieDowGrupyNowyOkres.okresO = okres;
                                nfkZarzadzanieDowGrupyNowyOkres.dataCzas = DateTime.Now;
                                nfkZarzadzanieDowGrupyNowyOkres.oper = upr.Login;
                                nfkZarzadzanieDowGrupyNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKWyborKontDef rows are copied with the common pattern, separately from
                // FKWyborKontWyk.
                case Tabela290FKWyborKontDef:
                    try
                    {
                        FKWyborKontDef.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKWyborKontDefRow row in dsOtwarcie.FKWyborKontDef.Rows)
                        {
                            try
                            {
                                FKWyborKontDef nfkWyborKontDefNowyOkres = FKWyborKontDef.DataRow2FKWyborKontDef(row);
                                nfkWyborKontDefNowyOkres.okresO = okres;
                                nfkWyborKontDefNowyOkres.dataCzas = DateTime.Now;
                                nfkWyborKontDefNowyOkres.oper = upr.Login;
                                // The per-row catch below keeps one failing definition from
                                // stopping the others.
                                nfkWyborKontDefNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKZarzadzanieDowGlob rows move to okres with fresh dataCzas and oper.
                case Tabela300FKZarzadzanieDowGlob:
                    try
                    {
                        FKZarzadzanieDowGlob.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKZarzadzanieDowGlobRow row in dsOtwarcie.FKZarzadzanieDowGlob.Rows)
                        {
                            try
                            {
                                FKZarzadzanieDowGlob nfkZarzadzanieDowGlobNowyOkres = FKZarzadzanieDowGlob.DataRow2FKZarzadzanieDowGlob(row);
                                nfkZarzadzanieDowGlobNowyOkres.okresO = okres;
                                nfkZarzadzanieDowGlobNowyOkres.dataCzas = DateTime.Now;
                                nfkZarzadzanieDowGlobNowyOkres.oper = upr.Login;
                                // Counted only if this write does not throw.
                                nfkZarzadzanieDowGlobNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKZarzadzanieDowOper rows are copied with the common pattern; its Klucze table
                // is a separate case.
                case Tabela310FKZarzadzanieDowOper:
                    try
                    {
                        FKZarzadzanieDowOper.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKZarzadzanieDowOperRow row in dsOtwarcie.FKZarzadzanieDowOper.Rows)
                        {
                            try
                            {
                                FKZarzadzanieDowOper nfkZarzadzanieDowOperNowyOkres = FKZarzadzanieDowOper.DataRow2FKZarzadzanieDowOper(row);
                                nfkZarzadzanieDowOperNowyOkres.okresO = okres;
                                nfkZarzadzanieDowOperNowyOkres.dataCzas = DateTime.Now;
                                nfkZarzadzanieDowOperNowyOkres.oper = upr.Login;
                                // A failed write is recorded and the loop continues.
                                nfkZarzadzanieDowOperNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKZarzadzanieDowOperKlucze is copied on its own; running the
                // FKZarzadzanieDowOper case does not copy it.
                case Tabela320FKZarzadzanieDowOperKlucze:
                    try
                    {
                        FKZarzadzanieDowOperKlucze.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKZarzadzanieDowOperKluczeRow row in dsOtwarcie.FKZarzadzanieDowOperKlucze.Rows)
                        {
                            try
                            {
                                FKZarzadzanieDowOperKlucze nfkZarzadzanieDowOperKluczeNowyOkres = FKZarzadzanieDowOperKlucze.DataRow2FKZarzadzanieDowOperKlucze(row);
                                nfkZarzadzanieDowOperKluczeNowyOkres.okresO = okres;
                                nfkZarzadzanieDowOperKluczeNowyOkres.dataCzas = DateTime.Now;
                                nfkZarzadzanieDowOperKluczeNowyOkres.oper = upr.Login;
                                // A failing row is recorded and not counted.
                                nfkZarzadzanieDowOperKluczeNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKKartotekiWzorce rows of poprzOkr are copied into okres.
                case Tabela330FKKartotekiWzorce:
                    try
                    {
                        FKKartotekiWzorce.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKKartotekiWzorceRow row in dsOtwarcie.FKKartotekiWzorce.Rows)
                        {
                            try
                            {
                                FKKartotekiWzorce nfkKartotekiWzorceNowyOkres = FKKartotekiWzorce.DataRow2FKKartotekiWzorce(row);
                                nfkKartotekiWzorceNowyOkres.okresO = okres;
                                nfkKartotekiWzorceNowyOkres.dataCzas = DateTime.Now;
                                nfkKartotekiWzorceNowyOkres.oper = upr.Login;
                                // Errors from this write are kept per row.
                                nfkKartotekiWzorceNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKKragKosztowyWyk rows are copied with the common pattern; the Def and Rejestry
                // tables have their own cases.
                case Tabela340FKKragKosztowyWyk:
                    try
                    {
                        FKKragKosztowyWyk.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKKragKosztowyWykRow row in dsOtwarcie.FKKragKosztowyWyk.Rows)
                        {
                            try
                            {
                                FKKragKosztowyWyk nfkKragKosztowyWykNowyOkres = FKKragKosztowyWyk.DataRow2FKKragKosztowyWyk(row);
                                nfkKragKosztowyWykNowyOkres.okresO = okres;
                                nfkKragKosztowyWykNowyOkres.dataCzas = DateTime.Now;
                                nfkKragKosztowyWykNowyOkres.oper = upr.Login;
                                // Rows that fail are reported and not counted.
                                nfkKragKosztowyWykNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKKartotekiWzorceSzablony is copied separately from FKKartotekiWzorce.
                case Tabela350FKKartotekiWzorceSzablony:
                    try
                    {
                        FKKartotekiWzorceSzablony.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKKartotekiWzorceSzablonyRow row in dsOtwarcie.FKKartotekiWzorceSzablony.Rows)
                        {
                            try
                            {
                                FKKartotekiWzorceSzablony nfkKartotekiWzorceSzablonyNowyOkres = FKKartotekiWzorceSzablony.DataRow2FKKartotekiWzorceSzablony(row);
                                nfkKartotekiWzorceSzablonyNowyOkres.okresO = okres;
                                nfkKartotekiWzorceSzablonyNowyOkres.dataCzas = DateTime.Now;
                                nfkKartotekiWzorceSzablonyNowyOkres.oper = upr.Login;
                                // A write that throws goes to the per-row catch.
                                nfkKartotekiWzorceSzablonyNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKKragKosztowyDef rows move to okres like the other tables.
                case Tabela360FKKragKosztowyDef:
                    try
                    {
                        FKKragKosztowyDef.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKKragKosztowyDefRow row in dsOtwarcie.FKKragKosztowyDef.Rows)
                        {
                            try
                            {
                                FKKragKosztowyDef nfkKragKosztowyDefNowyOkres = FKKragKosztowyDef.DataRow2FKKragKosztowyDef(row);
                                nfkKragKosztowyDefNowyOkres.okresO = okres;
                                nfkKragKosztowyDefNowyOkres.dataCzas = DateTime.Now;
                                nfkKragKosztowyDefNowyOkres.oper = upr.Login;
                                // Counted only after a write that does not throw.
                                nfkKragKosztowyDefNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKKragKosztowyRejestry rows are copied with the common pattern.
                case Tabela370FKKragKosztowyRejestry:
                    try
                    {
                        FKKragKosztowyRejestry.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKKragKosztowyRejestryRow row in dsOtwarcie.FKKragKosztowyRejestry.Rows)
                        {
                            try
                            {
                                FKKragKosztowyRejestry nfkKragKosztowyRejestryNowyOkres = FKKragKosztowyRejestry.DataRow2FKKragKosztowyRejestry(row);
                                nfkKragKosztowyRejestryNowyOkres.okresO = okres;
                                nfkKragKosztowyRejestryNowyOkres.dataCzas = DateTime.Now;
                                nfkKragKosztowyRejestryNowyOkres.oper = upr.Login;
                                // One failing row does not stop the loop.
                                nfkKragKosztowyRejestryNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKOkresyStatusyRejestracji rows of poprzOkr are copied into okres like any other
                // table; no status value is changed here.
                case Tabela380FKOkresyStatusyRejestracji:
                    try
                    {
                        FKOkresyStatusyRejestracji.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKOkresyStatusyRejestracjiRow row in dsOtwarcie.FKOkresyStatusyRejestracji.Rows)
                        {
                            try
                            {
                                FKOkresyStatusyRejestracji nfkOkresyStatusyRejestracjiNowyOkres = FKOkresyStatusyRejestracji.DataRow2FKOkresyStatusyRejestracji(row);
                                nfkOkresyStatusyRejestracjiNowyOkres.okresO = okres;
                                nfkOkresyStatusyRejestracjiNowyOkres.dataCzas = DateTime.Now;
                                nfkOkresyStatusyRejestracjiNowyOkres.oper = upr.Login;
                                // A failed write is recorded and not counted.
                                nfkOkresyStatusyRejestracjiNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKParGrunty uses DajWszystkoOkresO with the dataset first; the loop is the
                // common one.
                case Tabela400FKParGrunty:
                    try
                    {
                        FKParGrunty.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKParGruntyRow row in dsOtwarcie.FKParGrunty.Rows)
                        {
                            try
                            {
                                FKParGrunty xnfkParGruntyNew = FKParGrunty.DataRow2FKParGrunty(row);
                                xnfkParGruntyNew.okresO = okres;
                                xnfkParGruntyNew.dataCzas = DateTime.Now;
                                xnfkParGruntyNew.oper = upr.Login;
                                // Errors are recorded per row.
                                xnfkParGruntyNew.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                case Tabela410FKEtykietyFunkcjeWyk:
                    // przy okazji kopiowania okresu - dla etykiet - z ub trzeba te ktore wystepuja do atualnego okresowi dodac
                    try
                    {
                        // Loads the labels of the period before poprzOkr: with okres 13 and
                        // poprzOkr 12 this reads period 11. These rows feed only the first loop.
                        FKEtykietyFunkcjeWyk.DajWszystkoOkresO(poprzOkr - 1, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKEtykietyFunkcjeWykRow row in dsOtwarcie.FKEtykietyFunkcjeWyk.Rows)
                        {
                            // Only labels whose GrupaEtykiet equals "BO", ignoring case under the
                            // current culture, are handled in this first pass; all others are left
                            // to the second pass.
                            if (String.Equals(row.GrupaEtykiet, "BO", StringComparison.CurrentCultureIgnoreCase))
                            {
                                // An account selection is brought forward only when the label
                                // names both its symbol and operator and poprzOkr has no selection
                                // under that pair yet, so a selection already in poprzOkr is not
                                // overwritten.
                                if (!row.IsWyborKontSymbDefNull() && !row.IsWyborKontOperatorNull() &&
                                    !FKWyborKontWyk.CzyIstnieje(poprzOkr, row.WyborKontOperator, row.WyborKontSymbDef))
                                {
                                    // Looks the selection up in the older period. A null result
                                    // means there is nothing to bring forward, and the label
                                    // itself is still copied below.
                                    FKWyborKontWyk wyborKontWyk = FKWyborKontWyk.DajObiekt(poprzOkr - 1, row.WyborKontOperator, row.WyborKontSymbDef);
                                    if (wyborKontWyk != null)
                                    {
                                        // Re-keyed to poprzOkr, not okres, matching the period the
                                        // "BO" label is written to below.
                                        wyborKontWyk.okresO = poprzOkr;
                                        // Neither this write nor the definition copy sits in a
                                        // per-row try, so a failure here ends the whole case
                                        // through the outer catch and the second pass does not
                                        // run.
                                        wyborKontWyk.Dopisz();
                                        // Copies the selection's definitions from poprzOkr - 1 to
                                        // poprzOkr under the same symbol and operator. The
                                        // arguments are the source period, symbol and operator,
                                        // then the target period, symbol and operator.
                                        FKWyborKontDef.KopiujDefinicje(poprzOkr - 1, row.WyborKontSymbDef, row.WyborKontOperator, poprzOkr, row.WyborKontSymbDef, row.WyborKontOperator);
                                    }
                                }
                                // The same bring-forward step for a document selection, taken only
                                // when both its symbol and operator are present and poprzOkr lacks
                                // it.
                                if (!row.IsWyborDokSymbDefNull() && !row.IsWyborDokOperatorNull() &&
                                    !FKWyborDokWyk.CzyIstnieje(poprzOkr, row.WyborDokOperator, row.WyborDokSymbDef)) 
                                {
                                    // A null result skips the document selection without an error.
                                    FKWyborDokWyk wyborDokWyk = FKWyborDokWyk.DajObiekt(poprzOkr - 1, row.WyborDokOperator, row.WyborDokSymbDef);
                                    if (wyborDokWyk != null)
                                    {
                                        // Moved to poprzOkr, like the account selection above.
                                        wyborDokWyk.okresO = poprzOkr;
                                        wyborDokWyk.Dopisz();
                                        // Copies the document selection's definitions between the
                                        // same two periods, keeping its symbol and operator.
                                        FKWyborDokDef.KopiujDefinicje(poprzOkr - 1, row.WyborDokSymbDef, row.WyborDokOperator, poprzOkr, row.WyborDokSymbDef, row.WyborDokOperator);
                                    } 
                                }
                                // The same bring-forward step for an ObEw selection, under the
                                // same conditions.
                                if (!row.IsWyborObEwSymbDefNull() && !row.IsWyborObEwOperatorNull() &&
                                    !FKWyborObEwWyk.CzyIstnieje(poprzOkr, row.WyborObEwOperator, row.WyborObEwSymbDef))
                                {
                                    // Taken from poprzOkr - 1; null means there is nothing to
                                    // bring forward.
                                    FKWyborObEwWyk wyborObEwWyk = FKWyborObEwWyk.DajObiekt(poprzOkr - 1, row.WyborObEwOperator, row.WyborObEwSymbDef);
                                    if (wyborObEwWyk != null)
                                    {
                                        // Re-keyed to poprzOkr before writing.
                                        wyborObEwWyk.okresO = poprzOkr;
                                        wyborObEwWyk.Dopisz();
                                        // Definitions follow the ObEw selection into poprzOkr
                                        // under the same symbol and operator.
                                        FKWyborObEwDef.KopiujDefinicje(poprzOkr - 1, row.WyborObEwSymbDef, row.WyborObEwOperator, poprzOkr, row.WyborObEwSymbDef, row.WyborObEwOperator);
                                    }
                                }
                                // The label itself is copied under its own try, so a failure here
                                // is recorded for this row only.
                                try
                                {
                                    FKEtykietyFunkcjeWyk nfkEtykietyFunkcjeWykNowyOkres = FKEtykietyFunkcjeWyk.DataRow2FKEtykietyFunkcjeWyk(row);
                                    // Written to poprzOkr, not okres. These rows still count
                                    // toward the returned total even though they land in the
                                    // previous period.
                                    nfkEtykietyFunkcjeWykNowyOkres.okresO = poprzOkr;
                                    nfkEtykietyFunkcjeWykNowyOkres.dataCzas = DateTime.Now;
                                    nfkEtykietyFunkcjeWykNowyOkres.oper = upr.Login;
                                    nfkEtykietyFunkcjeWykNowyOkres.Dopisz();
                                    dodanychRekordow++;
                                }
                                catch (Exception ex)
                                {
                                    DopiszBladDoStringBuildera(sbWyjatek, ex);
                                }
                            }
                        }
                        // Clears the older period's rows so the next load does not mix with them;
                        // without it the second loop would also see labels of poprzOkr - 1.
                        dsOtwarcie.FKEtykietyFunkcjeWyk.Clear();
                        // Second pass: the labels of poprzOkr, which are copied into okres.
                        FKEtykietyFunkcjeWyk.DajWszystkoOkresO(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKEtykietyFunkcjeWykRow row in dsOtwarcie.FKEtykietyFunkcjeWyk.Rows)
                        {
                            // "BO" labels are excluded here, so this case never writes them into
                            // okres; only other labels move forward one period.
                            if (!String.Equals(row.GrupaEtykiet, "BO", StringComparison.CurrentCultureIgnoreCase))
                            {
                                try
                                {
                                    FKEtykietyFunkcjeWyk nfkEtykietyFunkcjeWykNowyOkres = FKEtykietyFunkcjeWyk.DataRow2FKEtykietyFunkcjeWyk(row);
                                    // Non-"BO" labels go to the new period, unlike the "BO" labels
                                    // of the first pass.
                                    nfkEtykietyFunkcjeWykNowyOkres.okresO = okres;
                                    nfkEtykietyFunkcjeWykNowyOkres.dataCzas = DateTime.Now;
                                    nfkEtykietyFunkcjeWykNowyOkres.oper = upr.Login;
                                    nfkEtykietyFunkcjeWykNowyOkres.Dopisz();
                                    dodanychRekordow++;
                                }
                                catch (Exception ex)
                                {
                                    DopiszBladDoStringBuildera(sbWyjatek, ex);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKDokumentyJez uses DajWszystkoOkresO with the dataset first, independently of
                // the FKDokumenty case.
                case Tabela420FKDokumentyJez:
                    try
                    {
                        FKDokumentyJez.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKDokumentyJezRow row in dsOtwarcie.FKDokumentyJez.Rows)
                        {
                            try
                            {
                                FKDokumentyJez xNfkDokumentyJezNew = FKDokumentyJez.DataRow2FKDokumentyJez(row);
                                xNfkDokumentyJezNew.okresO = okres;
                                xNfkDokumentyJezNew.dataCzas = DateTime.Now;
                                xNfkDokumentyJezNew.oper = upr.Login;
                                // A failing row is recorded and not counted.
                                xNfkDokumentyJezNew.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKDziennikiWzorce rows of poprzOkr are copied into okres.
                case Tabela430FKDziennikiWzorce:
                    try
                    {
                        FKDziennikiWzorce.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKDziennikiWzorceRow row in dsOtwarcie.FKDziennikiWzorce.Rows)
                        {
                            try
                            {
                                FKDziennikiWzorce nfkDziennikiWzorceNowyOkres = FKDziennikiWzorce.DataRow2FKDziennikiWzorce(row);
                                nfkDziennikiWzorceNowyOkres.okresO = okres;
                                nfkDziennikiWzorceNowyOkres.dataCzas = DateTime.Now;
                                nfkDziennikiWzorceNowyOkres.oper = upr.Login;
                                // Errors are kept per row, so the remaining rows are still tried.
                                nfkDziennikiWzorceNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKDziennikiWzorceSzablony is copied separately from FKDziennikiWzorce.
                case Tabela440FKDziennikiWzorceSzablony:
                    try
                    {
                        FKDziennikiWzorceSzablony.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKDziennikiWzorceSzablonyRow row in dsOtwarcie.FKDziennikiWzorceSzablony.Rows)
                        {
                            try
                            {
                                FKDziennikiWzorceSzablony nfkDziennikiWzorceSzablonyNowyOkres = FKDziennikiWzorceSzablony.DataRow2FKDziennikiWzorceSzablony(row);
                                nfkDziennikiWzorceSzablonyNowyOkres.okresO = okres;
                                nfkDziennikiWzorceSzablonyNowyOkres.dataCzas = DateTime.Now;
                                nfkDziennikiWzorceSzablonyNowyOkres.oper = upr.Login;
                                // Counted only if the write does not throw.
                                nfkDziennikiWzorceSzablonyNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKGrupyDok is handled here even though its constant's number is lower; the order
                // of cases in the switch does not affect which one runs.
                case Tabela162FKGrupyDok:
                    try
                    {
                        FKGrupyDok.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKGrupyDokRow row in dsOtwarcie.FKGrupyDok.Rows)
                        {
                            try
                            {
                                FKGrupyDok nfkGrupyDokNowyOkres = FKGrupyDok.DataRow2FKGrupyDok(row);
                                nfkGrupyDokNowyOkres.okresO = okres;
                                nfkGrupyDokNowyOkres.dataCzas = DateTime.Now;
                                nfkGrupyDokNowyOkres.oper = upr.Login;
                                // A failed write is recorded and the loop continues.
                                nfkGrupyDokNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKFormatyNumDok rows move to okres with the common pattern.
                case Tabela165FKFormatyNumDok:
                    try
                    {
                        FKFormatyNumDok.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKFormatyNumDokRow row in dsOtwarcie.FKFormatyNumDok.Rows)
                        {
                            try
                            {
                                FKFormatyNumDok nfkFormatyNumDokNowyOkres = FKFormatyNumDok.DataRow2FKFormatyNumDok(row);
                                nfkFormatyNumDokNowyOkres.okresO = okres;
                                nfkFormatyNumDokNowyOkres.dataCzas = DateTime.Now;
                                nfkFormatyNumDokNowyOkres.oper = upr.Login;
                                // Rows that fail are reported and not counted.
                                nfkFormatyNumDokNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // This loader takes no period, so rows of every period arrive and the period
                // filter is applied in memory below.
                case Tabela167XTabKursowBanki:
                    try
                    {
                        XTabKursowBanki.DajWszystko(dsOtwarcie);
                        // Enumerates the typed table itself rather than its Rows collection; each
                        // element is a typed row.
                        foreach (DSOtwarciexsd.XTabKursowBankiRow row in dsOtwarcie.XTabKursowBanki)
                        {
                            // Rows of other periods are skipped without a count or message.
                            // Example: with poprzOkr 12, a row of period 11 or 13 is ignored.
                            if (row.OkresO == poprzOkr)
                            {
                                try
                                {
                                    XTabKursowBanki xTabKursowBankiNowyOkres = XTabKursowBanki.DataRow2XTabKursowBanki(row);
                                    xTabKursowBankiNowyOkres.okresO = okres;
                                    xTabKursowBankiNowyOkres.dataCzas = DateTime.Now;
                                    xTabKursowBankiNowyOkres.oper = upr.Login;
                                    // Only rows of poprzOkr reach this write; a failure is
                                    // recorded per row.
                                    xTabKursowBankiNowyOkres.Dopisz();
                                    dodanychRekordow++;
                                }
                                catch (Exception ex)
                                {
                                    DopiszBladDoStringBuildera(sbWyjatek, ex);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKGeneratorPKAlgorytmy rows of poprzOkr are copied with the common pattern.
                case Tabela450FKGeneratorPKAlgorytmy:
                    try
                    {
                        FKGeneratorPKAlgorytmy.DajWszystkoOkresO(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKGeneratorPKAlgorytmyRow row in dsOtwarcie.FKGeneratorPKAlgorytmy.Rows)
                        {
                            try
                            {
                                FKGeneratorPKAlgorytmy nfkGeneratorPKAlgorytmyNowyOkres = FKGeneratorPKAlgorytmy.DataRow2FKGeneratorPKAlgorytmy(row);
                                nfkGeneratorPKAlgorytmyNowyOkres.okresO = okres;
                                nfkGeneratorPKAlgorytmyNowyOkres.dataCzas = DateTime.Now;
                                nfkGeneratorPKAlgorytmyNowyOkres.oper = upr.Login;
                                // One failing row does not stop the loop.
                                nfkGeneratorPKAlgorytmyNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKGeneratorPKRodzaj rows are copied like the algorithm table above, through
                // their own loader and converter.
                case Tabela460FKGeneratorPKRodzaj:
                    try
                    {
                        FKGeneratorPKRodzaj.DajWszystkoOkresO(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKGeneratorPKRodzajRow row in dsOtwarcie.FKGeneratorPKRodzaj.Rows)
                        {
                            try
                            {
                                FKGeneratorPKRodzaj nfkGeneratorPKRodzajNowyOkres = FKGeneratorPKRodzaj.DataRow2FKGeneratorPKRodzaj(row);
                                nfkGeneratorPKRodzajNowyOkres.okresO = okres;
                                nfkGeneratorPKRodzajNowyOkres.dataCzas = DateTime.Now;
                                nfkGeneratorPKRodzajNowyOkres.oper = upr.Login;
                                // A write that throws is recorded and not counted.
                                nfkGeneratorPKRodzajNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKGeneratorPKWykaz rows carry okresOEtykiet, which is moved forward together
                // with okresO so the distance between them is kept.
                case Tabela470FKGeneratorPKWykaz:
                    try
                    {
                        FKGeneratorPKWykaz.DajWszystkoOkresO(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKGeneratorPKWykazRow row in dsOtwarcie.FKGeneratorPKWykaz.Rows)
                        {
                            try
                            {
                                FKGeneratorPKWykaz nfkGeneratorPKWykazzNowyOkres = FKGeneratorPKWykaz.DataRow2FKGeneratorPKWykaz(row);
                                // Distance from the row's period to its okresOEtykiet, taken
                                // before okresO changes. Example: okresO 12 and okresOEtykiet 11
                                // give -1.
                                int delta = (int)nfkGeneratorPKWykazzNowyOkres.okresOEtykiet - (int)nfkGeneratorPKWykazzNowyOkres.okresO;
                                nfkGeneratorPKWykazzNowyOkres.okresO = okres;
                                // Applies the same distance in the new period: okres 13 with delta
                                // -1 gives 12.
                                nfkGeneratorPKWykazzNowyOkres.okresOEtykiet = nfkGeneratorPKWykazzNowyOkres.okresO + delta;
                                nfkGeneratorPKWykazzNowyOkres.dataCzas = DateTime.Now;
                                nfkGeneratorPKWykazzNowyOkres.oper = upr.Login;
                                nfkGeneratorPKWykazzNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKGeneratorPKDef rows get the same shift, on the field okresOEtykiety.
                case Tabela480FKGeneratorPKDef:
                    try
                    {
                        FKGeneratorPKDef.DajWszystkoOkresO(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKGeneratorPKDefRow row in dsOtwarcie.FKGeneratorPKDef.Rows)
                        {
                            try
                            {
                                FKGeneratorPKDef nfkGeneratorPKDefNowyOkres = FKGeneratorPKDef.DataRow2FKGeneratorPKDef(row);
                                // Example: okresO 12 and okresOEtykiety 12 give delta 0.
                                int delta = (int)nfkGeneratorPKDefNowyOkres.okresOEtykiety - (int)nfkGeneratorPKDefNowyOkres.okresO;
                                nfkGeneratorPKDefNowyOkres.okresO = okres;
                                // With okres 13 and delta 0 the label period becomes 13, the new
                                // period itself.
                                nfkGeneratorPKDefNowyOkres.okresOEtykiety = nfkGeneratorPKDefNowyOkres.okresO + delta;
                                nfkGeneratorPKDefNowyOkres.dataCzas = DateTime.Now;
                                nfkGeneratorPKDefNowyOkres.oper = upr.Login;
                                nfkGeneratorPKDefNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKKontaDU uses DajWszystkoDlaOkresuO with the dataset first; the loop is the
                // common one.
                case Tabela500FKKontaDU:
                    try
                    {
                        FKKontaDU.DajWszystkoDlaOkresuO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKKontaDURow row in dsOtwarcie.FKKontaDU.Rows)
                        {
                            try
                            {
                                FKKontaDU nfkKontaDUNowyOkres = FKKontaDU.DataRow2FKKontaDU(row);
                                nfkKontaDUNowyOkres.okresO = okres;
                                nfkKontaDUNowyOkres.dataCzas = DateTime.Now;
                                nfkKontaDUNowyOkres.oper = upr.Login;
                                // A failed write is recorded and not counted.
                                nfkKontaDUNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKKwotyDoDekretacji rows of poprzOkr move to okres, loaded dataset-first.
                case Tabela145FKKwotyDoDekretacji:
                    try
                    {
                        FKKwotyDoDekretacji.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKKwotyDoDekretacjiRow row in dsOtwarcie.FKKwotyDoDekretacji.Rows)
                        {
                            try
                            {
                                FKKwotyDoDekretacji nfkKwotyDoDekretacjiNowyOkres = FKKwotyDoDekretacji.DataRow2FKKwotyDoDekretacji(row);
                                nfkKwotyDoDekretacjiNowyOkres.okresO = okres;
                                nfkKwotyDoDekretacjiNowyOkres.dataCzas = DateTime.Now;
                                nfkKwotyDoDekretacjiNowyOkres.oper = upr.Login;
                                // Errors are recorded per row and the loop continues.
                                nfkKwotyDoDekretacjiNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKOkresyWarstwyRoz rows are copied with the common pattern.
                case Tabela510FKOkresyWarstwyRoz:
                    try
                    {
                        FKOkresyWarstwyRoz.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKOkresyWarstwyRozRow row in dsOtwarcie.FKOkresyWarstwyRoz.Rows)
                        {
                            try
                            {
                                FKOkresyWarstwyRoz nfkOkresyWarstwyRozNowyOkres = FKOkresyWarstwyRoz.DataRow2FKOkresyWarstwyRoz(row);
                                nfkOkresyWarstwyRozNowyOkres.okresO = okres;
                                nfkOkresyWarstwyRozNowyOkres.dataCzas = DateTime.Now;
                                nfkOkresyWarstwyRozNowyOkres.oper = upr.Login;
                                // Counted only after a write that does not throw.
                                nfkOkresyWarstwyRozNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKPozEwidencjiVat rows of poprzOkr are copied into okres.
                case Tabela147FKPozEwidencjiVat:
                    try
                    {
                        FKPozEwidencjiVat.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKPozEwidencjiVatRow row in dsOtwarcie.FKPozEwidencjiVat.Rows)
                        {
                            try
                            {
                                FKPozEwidencjiVat nfkPozEwidencjiVatNowyOkres = FKPozEwidencjiVat.DataRow2FKPozEwidencjiVat(row);
                                nfkPozEwidencjiVatNowyOkres.okresO = okres;
                                nfkPozEwidencjiVatNowyOkres.dataCzas = DateTime.Now;
                                nfkPozEwidencjiVatNowyOkres.oper = upr.Login;
                                // One failing row does not stop the rest.
                                nfkPozEwidencjiVatNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKWskVatOpod uses DajWszystkoOkresO with the period first.
                case Tabela148FKWskVatOpod:
                    try
                    {
                        FKWskVatOpod.DajWszystkoOkresO(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKWskVatOpodRow row in dsOtwarcie.FKWskVatOpod.Rows)
                        {
                            try
                            {
                                FKWskVatOpod nfkWskVatOpodNowyOkres = FKWskVatOpod.DataRow2FKWskVatOpod(row);
                                nfkWskVatOpodNowyOkres.okresO = okres;
                                nfkWskVatOpodNowyOkres.dataCzas = DateTime.Now;
                                nfkWskVatOpodNowyOkres.oper = upr.Login;
                                // A write that throws is recorded and not counted.
                                nfkWskVatOpodNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKVatSumyWzorzec rows are copied with the common pattern, separately from
                // FKVatSumy.
                case Tabela540FKVatSumyWzorzec:
                    try
                    {
                        FKVatSumyWzorzec.DajWszystkoOkresO(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKVatSumyWzorzecRow row in dsOtwarcie.FKVatSumyWzorzec.Rows)
                        {
                            try
                            {
                                FKVatSumyWzorzec nfkVatSumyWzorzecNowyOkres = FKVatSumyWzorzec.DataRow2FKVatSumyWzorzec(row);
                                nfkVatSumyWzorzecNowyOkres.okresO = okres;
                                nfkVatSumyWzorzecNowyOkres.dataCzas = DateTime.Now;
                                nfkVatSumyWzorzecNowyOkres.oper = upr.Login;
                                // Rows that fail are reported per row.
                                nfkVatSumyWzorzecNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKVatSumy rows of poprzOkr are copied into okres unchanged apart from the three
                // stamped fields.
                case Tabela550FKVatSumy:
                    try
                    {
                        FKVatSumy.DajWszystkoOkresO(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKVatSumyRow row in dsOtwarcie.FKVatSumy.Rows)
                        {
                            try
                            {
                                FKVatSumy nfkVatSumyNowyOkres = FKVatSumy.DataRow2FKVatSumy(row);
                                nfkVatSumyNowyOkres.okresO = okres;
                                nfkVatSumyNowyOkres.dataCzas = DateTime.Now;
                                nfkVatSumyNowyOkres.oper = upr.Login;
                                // Errors here are recorded and the loop moves on.
                                nfkVatSumyNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKRejVatSumy rows are copied with the common pattern; its Stawki table is a
                // separate case.
                case Tabela560FKRejVatSumy:
                    try
                    {
                        FKRejVatSumy.DajWszystkoOkresO(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKRejVatSumyRow row in dsOtwarcie.FKRejVatSumy.Rows)
                        {
                            try
                            {
                                FKRejVatSumy nfkRejVatSumyNowyOkres = FKRejVatSumy.DataRow2FKRejVatSumy(row);
                                nfkRejVatSumyNowyOkres.okresO = okres;
                                nfkRejVatSumyNowyOkres.dataCzas = DateTime.Now;
                                nfkRejVatSumyNowyOkres.oper = upr.Login;
                                // A failed write is not counted.
                                nfkRejVatSumyNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKRejVatSumyStawki is copied on its own, independently of FKRejVatSumy.
                case Tabela570FKRejVatSumyStawki:
                    try
                    {
                        FKRejVatSumyStawki.DajWszystkoOkresO(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKRejVatSumyStawkiRow row in dsOtwarcie.FKRejVatSumyStawki.Rows)
                        {
                            try
                            {
                                FKRejVatSumyStawki nfkRejVatSumyStawkiNowyOkres = FKRejVatSumyStawki.DataRow2FKRejVatSumyStawki(row);
                                nfkRejVatSumyStawkiNowyOkres.okresO = okres;
                                nfkRejVatSumyStawkiNowyOkres.dataCzas = DateTime.Now;
                                nfkRejVatSumyStawkiNowyOkres.oper = upr.Login;
                                // One failing row does not stop the loop.
                                nfkRejVatSumyStawkiNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKRozrachunkiWzorce rows are loaded dataset-first and copied with the common
                // pattern.
                case Tabela580FKRozrachunkiWzorce:
                    try
                    {
                        FKRozrachunkiWzorce.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKRozrachunkiWzorceRow row in dsOtwarcie.FKRozrachunkiWzorce.Rows)
                        {
                            try
                            {
                                FKRozrachunkiWzorce nfkRozrachunkiWzorceNowyOkres = FKRozrachunkiWzorce.DataRow2FKRozrachunkiWzorce(row);
                                nfkRozrachunkiWzorceNowyOkres.okresO = okres;
                                nfkRozrachunkiWzorceNowyOkres.dataCzas = DateTime.Now;
                                nfkRozrachunkiWzorceNowyOkres.oper = upr.Login;
                                // Counted only if the write does not throw.
                                nfkRozrachunkiWzorceNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKRozrachunkiWzorceJez is copied separately from FKRozrachunkiWzorce.
                case Tabela590FKRozrachunkiWzorceJez:
                    try
                    {
                        FKRozrachunkiWzorceJez.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKRozrachunkiWzorceJezRow row in dsOtwarcie.FKRozrachunkiWzorceJez.Rows)
                        {
                            try
                            {
                                FKRozrachunkiWzorceJez nfkRozrachunkiWzorceJezNowyOkres = FKRozrachunkiWzorceJez.DataRow2FKRozrachunkiWzorceJez(row);
                                nfkRozrachunkiWzorceJezNowyOkres.okresO = okres;
                                nfkRozrachunkiWzorceJezNowyOkres.dataCzas = DateTime.Now;
                                nfkRozrachunkiWzorceJezNowyOkres.oper = upr.Login;
                                // A failing row is recorded and not counted.
                                nfkRozrachunkiWzorceJezNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKRozrachunkiWzorceSzablony rows move to okres like the other template tables.
                case Tabela600FKRozrachunkiWzorceSzablony:
                    try
                    {
                        FKRozrachunkiWzorceSzablony.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKRozrachunkiWzorceSzablonyRow row in dsOtwarcie.FKRozrachunkiWzorceSzablony.Rows)
                        {
                            try
                            {
                                FKRozrachunkiWzorceSzablony nfkRozrachunkiWzorceSzablonyNowyOkres = FKRozrachunkiWzorceSzablony.DataRow2FKRozrachunkiWzorceSzablony(row);
                                nfkRozrachunkiWzorceSzablonyNowyOkres.okresO = okres;
                                nfkRozrachunkiWzorceSzablonyNowyOkres.dataCzas = DateTime.Now;
                                nfkRozrachunkiWzorceSzablonyNowyOkres.oper = upr.Login;
                                // Errors are recorded per row.
                                nfkRozrachunkiWzorceSzablonyNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKVatSymbOperacji rows of poprzOkr are copied into okres.
                case Tabela620FKVatSymbOperacji:
                    try
                    {
                        FKVatSymbOperacji.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKVatSymbOperacjiRow row in dsOtwarcie.FKVatSymbOperacji.Rows)
                        {
                            try
                            {
                                FKVatSymbOperacji nfkVatSymbOperacjiNowyOkres = FKVatSymbOperacji.DataRow2FKVatSymbOperacji(row);
                                nfkVatSymbOperacjiNowyOkres.okresO = okres;
                                nfkVatSymbOperacjiNowyOkres.dataCzas = DateTime.Now;
                                nfkVatSymbOperacjiNowyOkres.oper = upr.Login;
                                // A write that throws is recorded and the loop continues.
                                nfkVatSymbOperacjiNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // The constant's value is FKVatWzorce, but the class and the dataset table used
                // below are spelled FKVATWzorce; the switch matches the constant, and everything
                // after it uses the upper-case spelling.
                case Tabela630FKVatWzorce:
                    try
                    {
                        FKVATWzorce.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKVATWzorceRow row in dsOtwarcie.FKVATWzorce.Rows)
                        {
                            try
                            {
                                FKVATWzorce nfkVatWzorceNowyOkres = FKVATWzorce.DataRow2FKVATWzorce(row);
                                nfkVatWzorceNowyOkres.okresO = okres;
                                nfkVatWzorceNowyOkres.dataCzas = DateTime.Now;
                                nfkVatWzorceNowyOkres.oper = upr.Login;
                                // Counted only after a write that does not throw.
                                nfkVatWzorceNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKVatWzorceSzablony rows are copied separately from the VAT templates
                // themselves.
                case Tabela640FKVatWzorceSzablony:
                    try
                    {
                        FKVatWzorceSzablony.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKVatWzorceSzablonyRow row in dsOtwarcie.FKVatWzorceSzablony.Rows)
                        {
                            try
                            {
                                FKVatWzorceSzablony nfkVatWzorceSzablonyNowyOkres = FKVatWzorceSzablony.DataRow2FKVatWzorceSzablony(row);
                                nfkVatWzorceSzablonyNowyOkres.okresO = okres;
                                nfkVatWzorceSzablonyNowyOkres.dataCzas = DateTime.Now;
                                nfkVatWzorceSzablonyNowyOkres.oper = upr.Login;
                                // A failed write is recorded per row.
                                nfkVatWzorceSzablonyNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKWartDomObrotyOkresy rows are copied with the common pattern.
                case Tabela650FKWartDomObrotyOkresy:
                    try
                    {
                        FKWartDomObrotyOkresy.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKWartDomObrotyOkresyRow row in dsOtwarcie.FKWartDomObrotyOkresy.Rows)
                        {
                            try
                            {
                                FKWartDomObrotyOkresy nfkWartDomObrotyOkresyNowyOkres = FKWartDomObrotyOkresy.DataRow2FKWartDomObrotyOkresy(row);
                                nfkWartDomObrotyOkresyNowyOkres.okresO = okres;
                                nfkWartDomObrotyOkresyNowyOkres.dataCzas = DateTime.Now;
                                nfkWartDomObrotyOkresyNowyOkres.oper = upr.Login;
                                // One failing row does not stop the loop.
                                nfkWartDomObrotyOkresyNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKWartDomyslneFun rows move to okres; the related FKWartDomyslnePar table has
                // its own filtered case.
                case Tabela660FKWartDomyslneFun:
                    try
                    {
                        FKWartDomyslneFun.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKWartDomyslneFunRow row in dsOtwarcie.FKWartDomyslneFun.Rows)
                        {
                            try
                            {
                                FKWartDomyslneFun nfkWartDomyslneFunNowyOkres = FKWartDomyslneFun.DataRow2FKWartDomyslneFun(row);
                                nfkWartDomyslneFunNowyOkres.okresO = okres;
                                nfkWartDomyslneFunNowyOkres.dataCzas = DateTime.Now;
                                nfkWartDomyslneFunNowyOkres.oper = upr.Login;
                                // Rows that fail are reported and not counted.
                                nfkWartDomyslneFunNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKObrotySaldaSelekcjaWyk rows are loaded period-first and copied with the common
                // pattern.
                case Tabela665FKObrotySaldaSelekcjaWyk:
                    try
                    {
                        FKObrotySaldaSelekcjaWyk.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKObrotySaldaSelekcjaWykRow row in dsOtwarcie.FKObrotySaldaSelekcjaWyk.Rows)
                        {
                            try
                            {
                                FKObrotySaldaSelekcjaWyk nfkObrSaldaSelWyk = FKObrotySaldaSelekcjaWyk.DataRow2FKObrotySaldaSelekcjaWyk(row);
                                nfkObrSaldaSelWyk.okresO = okres;
                                nfkObrSaldaSelWyk.dataCzas = DateTime.Now;
                                nfkObrSaldaSelWyk.oper = upr.Login;
                                // A write that throws is recorded per row.
                                nfkObrSaldaSelWyk.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKObrotySaldaSelekcjaDef is copied separately from the Wyk table above.
                case Tabela666FKObrotySaldaSelekcjaDef:
                    try
                    {
                        FKObrotySaldaSelekcjaDef.DajWszystko(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKObrotySaldaSelekcjaDefRow row in dsOtwarcie.FKObrotySaldaSelekcjaDef.Rows)
                        {
                            try
                            {
                                FKObrotySaldaSelekcjaDef nfkObrSaldaSelDef = FKObrotySaldaSelekcjaDef.DataRow2FKObrotySaldaSelekcjaDef(row);
                                nfkObrSaldaSelDef.okresO = okres;
                                nfkObrSaldaSelDef.dataCzas = DateTime.Now;
                                nfkObrSaldaSelDef.oper = upr.Login;
                                // Counted only if the write does not throw.
                                nfkObrSaldaSelDef.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKWartDomyslnePar rows are copied except for a fixed list of symbols, which stay
                // in poprzOkr only.
                case Tabela670FKWartDomyslnePar:
                    try
                    {
                        FKWartDomyslnePar.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKWartDomyslneParRow row in dsOtwarcie.FKWartDomyslnePar.Rows)
                        {
                            try
                            {
                                FKWartDomyslnePar nfkWartDomyslneParNowyOkres = FKWartDomyslnePar.DataRow2FKWartDomyslnePar(row);
                                // Rows whose wDomSymbPar is one of the nine listed symbols are not
                                // carried over: continue jumps to the next row, so they are
                                // neither written, counted nor reported. The comparison is exact
                                // and case-sensitive, and a null symbol matches none of them.
                                if (nfkWartDomyslneParNowyOkres.wDomSymbPar == "20EwObr01" ||
                                    nfkWartDomyslneParNowyOkres.wDomSymbPar == "210Rozr01" ||
                                    nfkWartDomyslneParNowyOkres.wDomSymbPar == "230Rozr01" ||
                                    nfkWartDomyslneParNowyOkres.wDomSymbPar == "200Vat01" ||
                                    nfkWartDomyslneParNowyOkres.wDomSymbPar == "200EwDz01" ||
                                    nfkWartDomyslneParNowyOkres.wDomSymbPar == "200EwDz02" ||
                                    nfkWartDomyslneParNowyOkres.wDomSymbPar == "400EwDz01" ||
                                    nfkWartDomyslneParNowyOkres.wDomSymbPar == "410EwDz01" ||
                                    nfkWartDomyslneParNowyOkres.wDomSymbPar == "20EwKar01")
                                    continue;
                                // Only rows that passed the filter are re-stamped and written.
                                nfkWartDomyslneParNowyOkres.okresO = okres;
                                nfkWartDomyslneParNowyOkres.dataCzas = DateTime.Now;
                                nfkWartDomyslneParNowyOkres.oper = upr.Login;
                                // A failed write is recorded and not counted.
                                nfkWartDomyslneParNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKZnacznikiGrupa rows of poprzOkr are copied with the common pattern.
                case Tabela710FKZnacznikiGrupa:
                    try
                    {
                        FKZnacznikiGrupa.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKZnacznikiGrupaRow row in dsOtwarcie.FKZnacznikiGrupa.Rows)
                        {
                            try
                            {
                                FKZnacznikiGrupa nfkZnacznikiGrupaNowyOkres = FKZnacznikiGrupa.DataRow2FKZnacznikiGrupa(row);
                                nfkZnacznikiGrupaNowyOkres.okresO = okres;
                                nfkZnacznikiGrupaNowyOkres.dataCzas = DateTime.Now;
                                nfkZnacznikiGrupaNowyOkres.oper = upr.Login;
                                // Errors are recorded per row.
                                nfkZnacznikiGrupaNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKZnacznikiWykaz is copied separately from FKZnacznikiGrupa.
                case Tabela720FKZnacznikiWykaz:
                    try
                    {
                        FKZnacznikiWykaz.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKZnacznikiWykazRow row in dsOtwarcie.FKZnacznikiWykaz.Rows)
                        {
                            try
                            {
                                FKZnacznikiWykaz nfkZnacznikiWykazNowyOkres = FKZnacznikiWykaz.DataRow2FKZnacznikiWykaz(row);
                                nfkZnacznikiWykazNowyOkres.okresO = okres;
                                nfkZnacznikiWykazNowyOkres.dataCzas = DateTime.Now;
                                nfkZnacznikiWykazNowyOkres.oper = upr.Login;
                                // One failing row does not stop the loop.
                                nfkZnacznikiWykazNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // XIDokObceGrupy rows are loaded dataset-first and copied into okres.
                case Tabela730XIDokObceGrupy:
                    try
                    {
                        XIDokObceGrupy.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.XIDokObceGrupyRow row in dsOtwarcie.XIDokObceGrupy.Rows)
                        {
                            try
                            {
                                XIDokObceGrupy xIDokObceGrupyNowyOkres = XIDokObceGrupy.DataRow2XIDokObceGrupy(row);
                                xIDokObceGrupyNowyOkres.okresO = okres;
                                xIDokObceGrupyNowyOkres.dataCzas = DateTime.Now;
                                xIDokObceGrupyNowyOkres.oper = upr.Login;
                                // A write that throws is recorded and not counted.
                                xIDokObceGrupyNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // XIDokObceKwoty rows move to okres with the common pattern.
                case Tabela740XIDokObceKwoty:
                    try
                    {
                        XIDokObceKwoty.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.XIDokObceKwotyRow row in dsOtwarcie.XIDokObceKwoty.Rows)
                        {
                            try
                            {
                                XIDokObceKwoty xIDokObceKwotyNowyOkres = XIDokObceKwoty.DataRow2XIDokObceKwoty(row);
                                xIDokObceKwotyNowyOkres.okresO = okres;
                                xIDokObceKwotyNowyOkres.dataCzas = DateTime.Now;
                                xIDokObceKwotyNowyOkres.oper = upr.Login;
                                // Counted only after a write that does not throw.
                                xIDokObceKwotyNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // XIDokObceObiekty rows of poprzOkr are copied into okres.
                case Tabela750XIDokObceObiekty:
                    try
                    {
                        XIDokObceObiekty.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.XIDokObceObiektyRow row in dsOtwarcie.XIDokObceObiekty.Rows)
                        {
                            try
                            {
                                XIDokObceObiekty xIDokObceObiektyNowyOkres = XIDokObceObiekty.DataRow2XIDokObceObiekty(row);
                                xIDokObceObiektyNowyOkres.okresO = okres;
                                xIDokObceObiektyNowyOkres.dataCzas = DateTime.Now;
                                xIDokObceObiektyNowyOkres.oper = upr.Login;
                                // Rows that fail are reported per row.
                                xIDokObceObiektyNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // XIDokObceRejestrySchematy rows are copied like the other XIDokObce tables.
                case Tabela760XIDokObceRejestrySchematy:
                    try
                    {
                        XIDokObceRejestrySchematy.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.XIDokObceRejestrySchematyRow row in dsOtwarcie.XIDokObceRejestrySchematy.Rows)
                        {
                            try
                            {
                                XIDokObceRejestrySchematy xIDokObceRejestrySchematyNowyOkres = XIDokObceRejestrySchematy.DataRow2XIDokObceRejestrySchematy(row);
                                xIDokObceRejestrySchematyNowyOkres.okresO = okres;
                                xIDokObceRejestrySchematyNowyOkres.dataCzas = DateTime.Now;
                                xIDokObceRejestrySchematyNowyOkres.oper = upr.Login;
                                // A failed write is recorded and the loop continues.
                                xIDokObceRejestrySchematyNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // XRaportySort rows of poprzOkr are copied with the common pattern.
                case Tabela770XRaportySort:
                    try
                    {
                        XRaportySort.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.XRaportySortRow row in dsOtwarcie.XRaportySort.Rows)
                        {
                            try
                            {
                                XRaportySort xIRaportySortyNowyOkres = XRaportySort.DataRow2XRaportySort(row);
                                xIRaportySortyNowyOkres.okresO = okres;
                                xIRaportySortyNowyOkres.dataCzas = DateTime.Now;
                                xIRaportySortyNowyOkres.oper = upr.Login;
                                // Errors are recorded per row.
                                xIRaportySortyNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // XTabWskWyk uses DajWszystkoOkresO with the period first.
                case Tabela800XTabWskWyk:
                    try
                    {
                        XTabWskWyk.DajWszystkoOkresO(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.XTabWskWykRow row in dsOtwarcie.XTabWskWyk.Rows)
                        {
                            try
                            {
                                XTabWskWyk xTabWskWykNowyOkres = XTabWskWyk.DataRow2XTabWskWyk(row);
                                xTabWskWykNowyOkres.okresO = okres;
                                xTabWskWykNowyOkres.dataCzas = DateTime.Now;
                                xTabWskWykNowyOkres.oper = upr.Login;
                                // One failing row does not stop the others.
                                xTabWskWykNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // XTabWskWart rows are loaded dataset-first and copied into okres.
                case Tabela810XTabWskWart:
                    try
                    {
                        XTabWskWart.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.XTabWskWartRow row in dsOtwarcie.XTabWskWart.Rows)
                        {
                            try
                            {
                                XTabWskWart xTabWskWartNowyOkres = XTabWskWart.DataRow2XTabWskWart(row);
                                xTabWskWartNowyOkres.okresO = okres;
                                xTabWskWartNowyOkres.dataCzas = DateTime.Now;
                                xTabWskWartNowyOkres.oper = upr.Login;
                                // Counted only if the write does not throw.
                                xTabWskWartNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // XTabWskSymbole uses a period-first loader and the common loop.
                case Tabela820XTabWskSymbole:
                    try
                    {
                        XTabWskSymbole.DajWszystkoOkresO(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.XTabWskSymboleRow row in dsOtwarcie.XTabWskSymbole.Rows)
                        {
                            try
                            {
                                XTabWskSymbole xTabWskSymboleNowyOkres = XTabWskSymbole.DataRow2XTabWskSymbole(row);
                                xTabWskSymboleNowyOkres.okresO = okres;
                                xTabWskSymboleNowyOkres.dataCzas = DateTime.Now;
                                xTabWskSymboleNowyOkres.oper = upr.Login;
                                // A write that throws is recorded and not counted.
                                xTabWskSymboleNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKEtykietyFunkcjeGdzie skips "BO" rows and shifts okresODocelowy by the same
                // amount as okresO.
                case Tabela840FKEtykietyFunkcjeGdzie:
                    try
                    {
                        FKEtykietyFunkcjeGdzie.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKEtykietyFunkcjeGdzieRow row in dsOtwarcie.FKEtykietyFunkcjeGdzie.Rows)
                        {
                            // "BO" rows are left out, in line with the FKEtykietyFunkcjeWyk case,
                            // which never writes "BO" labels into okres. The test ignores case
                            // under the current culture.
                            if (!String.Equals(row.GrupaEtykiet, "BO", StringComparison.CurrentCultureIgnoreCase))
                            {
                                try
                                {
                                    FKEtykietyFunkcjeGdzie nfkEtykietyFunkcjeGdzieNowyOkres = FKEtykietyFunkcjeGdzie.DataRow2FKEtykietyFunkcjeGdzie(row);
                                    // Offset taken before okresO changes. Example: okresO 12 and
                                    // okresODocelowy 13 give 1.
                                    int roznicaOkresowRozw = (int)nfkEtykietyFunkcjeGdzieNowyOkres.okresODocelowy - (int)nfkEtykietyFunkcjeGdzieNowyOkres.okresO;
                                    nfkEtykietyFunkcjeGdzieNowyOkres.okresO = okres;
                                    // With okres 13 and offset 1 the target period becomes 14.
                                    nfkEtykietyFunkcjeGdzieNowyOkres.okresODocelowy = nfkEtykietyFunkcjeGdzieNowyOkres.okresO.Value + roznicaOkresowRozw;
                                    nfkEtykietyFunkcjeGdzieNowyOkres.dataCzas = DateTime.Now;
                                    nfkEtykietyFunkcjeGdzieNowyOkres.oper = upr.Login;
                                    nfkEtykietyFunkcjeGdzieNowyOkres.Dopisz();
                                    dodanychRekordow++;
                                }
                                catch (Exception ex)
                                {
                                    DopiszBladDoStringBuildera(sbWyjatek, ex);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKEtykietyFunkcjeJakKonta follows the same rules: no "BO" rows, and the target
                // period is shifted with the row.
                case Tabela850FKEtykietyFunkcjeJakKonta:
                    try
                    {
                        FKEtykietyFunkcjeJakKonta.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKEtykietyFunkcjeJakKontaRow row in dsOtwarcie.FKEtykietyFunkcjeJakKonta.Rows)
                        {
                            if (!String.Equals(row.GrupaEtykiet, "BO", StringComparison.CurrentCultureIgnoreCase))
                            {
                                try
                                {
                                    FKEtykietyFunkcjeJakKonta nfkEtykietyFunkcjeJakKontaNowyOkres = FKEtykietyFunkcjeJakKonta.DataRow2FKEtykietyFunkcjeJakKonta(row);
                                    // Offset from the source row, computed before okresO is
                                    // replaced; a null okresO throws in the cast and is recorded
                                    // as a row error.
                                    int roznicaOkresowRozw = (int)nfkEtykietyFunkcjeJakKontaNowyOkres.okresODocelowy - (int)nfkEtykietyFunkcjeJakKontaNowyOkres.okresO;
                                    nfkEtykietyFunkcjeJakKontaNowyOkres.okresO = okres;
                                    // New target equals okres plus the offset, keeping the source
                                    // row's distance.
                                    nfkEtykietyFunkcjeJakKontaNowyOkres.okresODocelowy = nfkEtykietyFunkcjeJakKontaNowyOkres.okresO.Value + roznicaOkresowRozw;
                                    nfkEtykietyFunkcjeJakKontaNowyOkres.dataCzas = DateTime.Now;
                                    nfkEtykietyFunkcjeJakKontaNowyOkres.oper = upr.Login;
                                    nfkEtykietyFunkcjeJakKontaNowyOkres.Dopisz();
                                    dodanychRekordow++;
                                }
                                catch (Exception ex)
                                {
                                    DopiszBladDoStringBuildera(sbWyjatek, ex);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKEtykietyFunkcjeJakSlowniki is handled like the other label function tables:
                // "BO" rows skipped and okresODocelowy shifted.
                case Tabela860FKEtykietyFunkcjeJakSlowniki:
                    try
                    {
                        FKEtykietyFunkcjeJakSlowniki.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKEtykietyFunkcjeJakSlownikiRow row in dsOtwarcie.FKEtykietyFunkcjeJakSlowniki.Rows)
                        {
                            // Rows of the "BO" group fall through without a count or message.
                            if (!String.Equals(row.GrupaEtykiet, "BO", StringComparison.CurrentCultureIgnoreCase))
                            {
                                try
                                {
                                    FKEtykietyFunkcjeJakSlowniki nfkEtykietyFunkcjeJakSlownikiNowyOkres = FKEtykietyFunkcjeJakSlowniki.DataRow2FKEtykietyFunkcjeJakSlowniki(row);
                                    // Example: okresO 12 and okresODocelowy 10 give -2.
                                    int roznicaOkresowRozw = (int)nfkEtykietyFunkcjeJakSlownikiNowyOkres.okresODocelowy - (int)nfkEtykietyFunkcjeJakSlownikiNowyOkres.okresO;
                                    nfkEtykietyFunkcjeJakSlownikiNowyOkres.okresO = okres;
                                    // With okres 13 and offset -2 the target becomes 11.
                                    nfkEtykietyFunkcjeJakSlownikiNowyOkres.okresODocelowy = nfkEtykietyFunkcjeJakSlownikiNowyOkres.okresO.Value + roznicaOkresowRozw;
                                    nfkEtykietyFunkcjeJakSlownikiNowyOkres.dataCzas = DateTime.Now;
                                    nfkEtykietyFunkcjeJakSlownikiNowyOkres.oper = upr.Login;
                                    nfkEtykietyFunkcjeJakSlownikiNowyOkres.Dopisz();
                                    dodanychRekordow++;
                                }
                                catch (Exception ex)
                                {
                                    DopiszBladDoStringBuildera(sbWyjatek, ex);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKEtykietyFunkcjeParam skips "BO" rows and, of the rest, four listed parameter
                // symbols.
                case Tabela870FKEtykietyFunkcjeParam:
                    try
                    {
                        FKEtykietyFunkcjeParam.DajWszystkoOkresO(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.FKEtykietyFunkcjeParamRow row in dsOtwarcie.FKEtykietyFunkcjeParam.Rows)
                        {
                            if (!String.Equals(row.GrupaEtykiet, "BO", StringComparison.CurrentCultureIgnoreCase))
                            {
                                try
                                {
                                    FKEtykietyFunkcjeParam nfkEtykietyFunkcjeParamNowyOkres = FKEtykietyFunkcjeParam.DataRow2FKEtykietyFunkcjeParam(row);
                                    // Four of the symbols skipped for FKWartDomyslnePar are
                                    // skipped here as well; such rows are dropped without a count
                                    // or message, and the comparison is exact and case-sensitive.
                                    if (nfkEtykietyFunkcjeParamNowyOkres.symbParam == "20EwObr01" ||
                                        nfkEtykietyFunkcjeParamNowyOkres.symbParam == "210Rozr01" ||
                                        nfkEtykietyFunkcjeParamNowyOkres.symbParam == "230Rozr01" ||
                                        nfkEtykietyFunkcjeParamNowyOkres.symbParam == "200Vat01")
                                        continue;
                                    // Reached only by non-"BO" rows whose symbol is not in the
                                    // list.
                                    nfkEtykietyFunkcjeParamNowyOkres.okresO = okres;
                                    nfkEtykietyFunkcjeParamNowyOkres.dataCzas = DateTime.Now;
                                    nfkEtykietyFunkcjeParamNowyOkres.oper = upr.Login;
                                    nfkEtykietyFunkcjeParamNowyOkres.Dopisz();
                                    dodanychRekordow++;
                                }
                                catch (Exception ex)
                                {
                                    DopiszBladDoStringBuildera(sbWyjatek, ex);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // FKFormularzePodatkowePozDef rows are loaded period-first and copied with the
                // common pattern.
                case Tabela881FKFormularzePodatkowePozDef:
                    try
                    {
                        FKFormularzePodatkowePozDef.DajWszystkoOkresO(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.FKFormularzePodatkowePozDefRow row in dsOtwarcie.FKFormularzePodatkowePozDef.Rows)
                        {
                            try
                            {
                                FKFormularzePodatkowePozDef nfkFormPodPozDefNowyOkres = FKFormularzePodatkowePozDef.DataRow2FKFormularzePodatkowePozDef(row);
                                nfkFormPodPozDefNowyOkres.okresO = okres;
                                nfkFormPodPozDefNowyOkres.dataCzas = DateTime.Now;
                                nfkFormPodPozDefNowyOkres.oper = upr.Login;
                                // A failed write is recorded and not counted.
                                nfkFormPodPozDefNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // HBParGlob is named with its full namespace, Infra.NFK.Przelewy, which this file
                // does not import. Its loader takes the dataset first.
                case Tabela882HBParGlob:
                    try
                    {
                        Infra.NFK.Przelewy.HBParGlob.DajWszystko(dsOtwarcie, poprzOkr);
                        foreach (DSOtwarciexsd.HBParGlobRow row in dsOtwarcie.HBParGlob.Rows)
                        {
                            try
                            {
                                Infra.NFK.Przelewy.HBParGlob nfkHBParGlobNowyOkres = Infra.NFK.Przelewy.HBParGlob.DataRow2HBParGlob(row);
                                nfkHBParGlobNowyOkres.okresO = okres;
                                nfkHBParGlobNowyOkres.dataCzas = DateTime.Now;
                                nfkHBParGlobNowyOkres.oper = upr.Login;
                                // Errors are recorded per row.
                                nfkHBParGlobNowyOkres.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // HBWBKontoParametr rows are iterated through the typed table's own enumerator
                // instead of Rows.
                case Tabela883HBWBKontoParametr:
                    try
                    {
                        HBWBKontoParametr.DajWszystkoOkresO(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.HBWBKontoParametrRow row in dsOtwarcie.HBWBKontoParametr)
                        {
                            try
                            {
                                HBWBKontoParametr nhbWBKontoParametr = HBWBKontoParametr.DataRow2HBWBKontoParametr(row);
                                nhbWBKontoParametr.okresO = okres;
                                nhbWBKontoParametr.dataCzas = DateTime.Now;
                                nhbWBKontoParametr.oper = upr.Login;
                                // Counted only if the write does not throw.
                                nhbWBKontoParametr.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // For HBWBOperacjaSchemat, Dopisz returns a bool that decides whether the row is
                // counted.
                case Tabela884HBWBOperacjaSchemat:
                    try
                    {
                        HBWBOperacjaSchemat.DajWszystkoOkresO(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.HBWBOperacjaSchematRow row in dsOtwarcie.HBWBOperacjaSchemat)
                        {
                            try
                            {
                                HBWBOperacjaSchemat nhbWBOperacjaSchemat = HBWBOperacjaSchemat.DataRow2HBWBOperacjaSchemat(row);
                                nhbWBOperacjaSchemat.okresO = okres;
                                nhbWBOperacjaSchemat.dataCzas = DateTime.Now;
                                nhbWBOperacjaSchemat.oper = upr.Login;
                                // A false result is neither counted nor reported in wyjatek; only
                                // an exception adds a message.
                                if(nhbWBOperacjaSchemat.Dopisz()) dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;

                // HBWBKontrahentSchemat rows are copied with the common pattern, counting every
                // write that does not throw.
                case Tabela885HBWBKontrahentSchemat:
                    try
                    {
                        HBWBKontrahentSchemat.DajWszystkoOkresO(poprzOkr, dsOtwarcie);
                        foreach (DSOtwarciexsd.HBWBKontrahentSchematRow row in dsOtwarcie.HBWBKontrahentSchemat)
                        {
                            try
                            {
                                HBWBKontrahentSchemat nhbWBKontrahentSchemat = HBWBKontrahentSchemat.DataRow2HBWBKontrahentSchemat(row);
                                nhbWBKontrahentSchemat.okresO = okres;
                                nhbWBKontrahentSchemat.dataCzas = DateTime.Now;
                                nhbWBKontrahentSchemat.oper = upr.Login;
                                // A failed write goes to the per-row catch below.
                                nhbWBKontrahentSchemat.Dopisz();
                                dodanychRekordow++;
                            }
                            catch (Exception ex)
                            {
                                DopiszBladDoStringBuildera(sbWyjatek, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // XSlObiektyDekretacjiKP is loaded into an untyped DataSet and converted in one
                // pass by Bazy.Narzedzia.DataTable2Obiekt; there is no per-row try.
                case Tabela890XSlObiektyDekretacjiKP:
                    try
                    {
                        // Declared inside the try block, so the next case can declare its own
                        // dsSchematy.
                        DataSet dsSchematy = new DataSet();
                        XSlObiektyDekretacjiKP.DajWszystkoOkresO(dsSchematy, poprzOkr);
                        // DataTable2Obiekt turns rows of the first table into objects with the
                        // converter passed as a delegate. Tables[0] needs the loader to have added
                        // at least one table; otherwise the indexing throws and the outer catch
                        // records it.
                        foreach (XSlObiektyDekretacjiKP emSchemat in Bazy.Narzedzia.DataTable2Obiekt<XSlObiektyDekretacjiKP>(dsSchematy.Tables[0], XSlObiektyDekretacjiKP.DataRow2XSlObiektyDekretacjiKP))
                        {
                            emSchemat.okresO = okres;
                            emSchemat.dataCzas = DateTime.Now;
                            emSchemat.oper = upr.Login;
                            // Without a per-row try, the first failing write ends the loop. Rows
                            // written before it stay counted, and the rest of the table is not
                            // copied.
                            emSchemat.Dopisz();
                            dodanychRekordow++;
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // XSlObiektyDekretacjiKP2 follows exactly the same steps as the
                // XSlObiektyDekretacjiKP case, with its own class and converter.
                case Tabela891XSlObiektyDekretacjiKP2:
                    try
                    {
                        DataSet dsSchematy = new DataSet();
                        XSlObiektyDekretacjiKP2.DajWszystkoOkresO(dsSchematy, poprzOkr);
                        // Reads the first table of the untyped set; an empty set makes the
                        // indexing throw into the outer catch.
                        foreach (XSlObiektyDekretacjiKP2 emSchemat in Bazy.Narzedzia.DataTable2Obiekt<XSlObiektyDekretacjiKP2>(dsSchematy.Tables[0], XSlObiektyDekretacjiKP2.DataRow2XSlObiektyDekretacjiKP2))
                        {
                            emSchemat.okresO = okres;
                            emSchemat.dataCzas = DateTime.Now;
                            emSchemat.oper = upr.Login;
                            // A failure here stops the remaining rows of this table; the count
                            // keeps the rows already written.
                            emSchemat.Dopisz();
                            dodanychRekordow++;
                        }
                    }
                    catch (Exception ex)
                    {
                        DopiszBladDoStringBuildera(sbWyjatek, ex);
                    }
                    break;
                // Reached only for a null name or one that matches no constant, since every
                // constant has a case. The call then returns 0.
                default:
                    // The message includes the unmatched name, so the caller can see which table
                    // was not recognised.
                    DopiszBladDoStringBuildera(sbWyjatek, "Brak tabeli " + nazwa + " w definicjach kopiowania");
                    break;
            }
            // An empty string when nothing was recorded; StringBuilder.ToString does not return
            // null.
            wyjatek = sbWyjatek.ToString();
            // Returned even when errors occurred, so the caller needs both the count and wyjatek
            // to judge the result.
            return dodanychRekordow;
        }

        /// <summary>
        /// Appends one message and puts a line of dashes, on its own line, between it and any
        /// earlier text; the first message gets no separator. Example: messages A then B give A, a
        /// newline, the dashes, a newline, then B. It is protected, so classes overriding
        /// KopiujTabele can add messages in the same format.
        /// </summary>
        protected void DopiszBladDoStringBuildera(StringBuilder sbWyjatek, string tresc)
        {
            // A length of 0 means this is the first message, which must not start with a
            // separator.
            if (sbWyjatek.Length > 0)
            {
                sbWyjatek.AppendLine();
                sbWyjatek.Append("--------------------------------------------");
                sbWyjatek.AppendLine();
            }
            // A null tresc appends nothing, though a separator may already have been added for it.
            sbWyjatek.Append(tresc);
        }

        /// <summary>
        /// Records only exc.Message. The exception type, stack trace and inner exceptions are
        /// dropped, so two failures with the same message look identical in wyjatek.
        /// </summary>
        protected void DopiszBladDoStringBuildera(StringBuilder sbWyjatek, Exception exc)
        {
            DopiszBladDoStringBuildera(sbWyjatek, exc.Message);
        }
    }
}
