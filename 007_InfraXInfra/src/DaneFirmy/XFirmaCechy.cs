/*
 * Database access for the company data of a period. XFirmaCechy keeps the podmioty of a słownik,
 * with the flag that makes one of them active. XFirmaCechyKoresp keeps their numbered
 * correspondence addresses with one default, and XFirmaCechyLogo keeps one logo per podmiot. All
 * three share the key OkresO, SySlow, SyPodm, and deleting a podmiot removes its addresses and
 * logo too. Each class uses a static connection set by SetBaza. The first two stamp Oper from the
 * login set by SetUprawnienia, so that must run before saving.
 */
using System;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Dane firmy (podmiotu) w okresie (tabela XFirmaCechy, słownik XFC): nazwy, identyfikatory (NIP, REGON, PESEL),
    /// forma prawna, urząd skarbowy (OpisFirmy2: numer urzędu), adres siedziby; w słowniku i okresie jeden podmiot
    /// jest aktywny — to on jest firmą, dla której pracuje program
    /// </summary>
    [InitDb, InitUpr]
    public class XFirmaCechy
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? okresO;
        public string sySlow;
        public string syPodm;
        public bool? aktywny = false;
        public string naSkrFirmy;
        public string naFirmy1;
        public string naFirmy2;
        public string naFirmy3;
        public string naFirmy4;
        public string nIP;
        public string nIPUE;
        public string regon;
        public string regon2;
        public string regon3;
        public string pESEL;
        public string syFormyPraw;
        public DateTime? dataRozpDzial;
        public string opisFirmy1;
        public string opisFirmy2;
        public string ulica;
        public string nrDomu;
        public string nrLokalu;
        public string kodPoczt;
        public int? idMiejscowosc;
        public int? idPocztaMiejsc;
        public string dokRejestr;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>NIP firmy bez separatorów (same cyfry)</summary>
        public string NipKlucz => new string((nIP ?? "").Where(char.IsDigit).ToArray());

        const string Pola = "OkresO, SySlow, SyPodm, Aktywny, NaSkrFirmy, NaFirmy1, NaFirmy2, NaFirmy3, NaFirmy4, NIP, NIPUE, REGON, REGON2, REGON3, PESEL, SyFormyPraw, DataRozpDzial, OpisFirmy1, OpisFirmy2, Ulica, NrDomu, NrLokalu, KodPoczt, IdMiejscowosc, IdPocztaMiejsc, DokRejestr, Oper, DataCzas";
        const string Klucz = " where OkresO = @0 and SySlow = @1 and SyPodm = @2";

        /// <summary>Podmioty słownika XFC okresu (cechy ogólne), po symbolu</summary>
        /// <summary>Waluta bilansowa firmy w okresie: księgi firmy krajowej prowadzi się w złotych</summary>
        public static string DajWaluteBilansowa(int okresO)
        {
            // Returns "PLN" for every period; okresO is not used.
            return "PLN";
        }

        public static DataSet DajWszystkoDlaCechOgolnych(DataSet ds, int okresO)
        {
            baza.PolDajDS_DA("select " + Pola + " from XFirmaCechy where OkresO = @0 order by SySlow, SyPodm", "XFirmaCechy", ds, Par.I(okresO));
            return ds;
        }

        /// <summary>Aktywny podmiot słownika w okresie albo null</summary>
        public static XFirmaCechy DajObiektAktywny(int okresO, string sySlow)
        {
            // Returns the first row found; when no podmiot is active, the result is null.
            DataTable dt = baza.PolDajDT_DA("select " + Pola + " from XFirmaCechy where OkresO = @0 and SySlow = @1 and Aktywny = @2", Par.L(Par.I(okresO), Par.T(sySlow), Par.B(true)));
            return dt.Rows.Count > 0 ? DataRow2XFirmaCechy(dt.Rows[0]) : null;
        }

        public static XFirmaCechy DajObiekt(int okresO, string sySlow, string syPodm)
        {
            // The full three-part key gives at most the first matching row, or null.
            DataTable dt = baza.PolDajDT_DA("select " + Pola + " from XFirmaCechy" + Klucz, Par.L(Par.I(okresO), Par.T(sySlow), Par.T(syPodm)));
            return dt.Rows.Count > 0 ? DataRow2XFirmaCechy(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int okresO, string sySlow, string syPodm)
        {
            // A count greater than zero means a podmiot with this full key exists in the period.
            return baza.PolDajInt("select count(*) from XFirmaCechy" + Klucz, Par.L(Par.I(okresO), Par.T(sySlow), Par.T(syPodm))) > 0;
        }

        public static int IlePodmiotówWSySlowOkresO(string sySlow, int okresO)
        {
            // Counts all podmioty of the słownik in the period, active or not.
            return baza.PolDajInt("select count(*) from XFirmaCechy where OkresO = @0 and SySlow = @1", Par.L(Par.I(okresO), Par.T(sySlow)));
        }

        public static void UstawWszystkieNieaktywne(string sySlow, int okresO)
        {
            // Clears the flag on every podmiot of the słownik in the period, leaving none active.
            baza.PolBezW("update XFirmaCechy set Aktywny = @2 where OkresO = @0 and SySlow = @1", Par.L(Par.I(okresO), Par.T(sySlow), Par.B(false)));
        }

        /// <summary>Podany podmiot staje się jedynym aktywnym w słowniku i okresie</summary>
        public static void UstawAktywny(string sySlow, int okresO, string syPodm)
        {
            // A single update sets true for the matching SyPodm and false for all the others, so
            // both changes happen in one statement. If the symbol is absent, all rows end up
            // inactive.
            baza.PolBezW("update XFirmaCechy set Aktywny = case when SyPodm = @2 then @3 else @4 end where OkresO = @0 and SySlow = @1",
                Par.L(Par.I(okresO), Par.T(sySlow), Par.T(syPodm), Par.B(true), Par.B(false)));
        }

        object[] Wartosci()
        {
            // A null aktywny is stored as false. Oper is always the current login, not the oper
            // field, so SetUprawnienia must have run.
            return Par.L(Par.I(okresO), Par.T(sySlow), Par.T(syPodm), Par.B(aktywny ?? false), Par.T(naSkrFirmy), Par.T(naFirmy1), Par.T(naFirmy2),
                Par.T(naFirmy3), Par.T(naFirmy4), Par.T(nIP), Par.T(nIPUE), Par.T(regon), Par.T(regon2), Par.T(regon3), Par.T(pESEL), Par.T(syFormyPraw),
                Par.Dt(dataRozpDzial), Par.T(opisFirmy1), Par.T(opisFirmy2), Par.T(ulica), Par.T(nrDomu), Par.T(nrLokalu), Par.T(kodPoczt),
                Par.I(idMiejscowosc), Par.I(idPocztaMiejsc), Par.T(dokRejestr), Par.T(upr.Login));
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into XFirmaCechy(" + Pola + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26, GetDate())", Wartosci());
            return true;
        }

        /// <summary>Zapisuje dane podmiotu (okres: okres, w którym pracuje program)</summary>
        public bool Modyfikuj(XOkresy okres)
        {
            // The where clause takes the key from @0–@2, so OkresO, SySlow and SyPodm of an
            // existing podmiot are never changed here. DataCzas is set by the server.
            baza.PolBezW("update XFirmaCechy set Aktywny=@3, NaSkrFirmy=@4, NaFirmy1=@5, NaFirmy2=@6, NaFirmy3=@7, NaFirmy4=@8, NIP=@9, NIPUE=@10, REGON=@11, REGON2=@12, REGON3=@13, PESEL=@14, SyFormyPraw=@15, DataRozpDzial=@16, OpisFirmy1=@17, OpisFirmy2=@18, Ulica=@19, NrDomu=@20, NrLokalu=@21, KodPoczt=@22, IdMiejscowosc=@23, IdPocztaMiejsc=@24, DokRejestr=@25, Oper=@26, DataCzas=GetDate()" + Klucz, Wartosci());
            return true;
        }

        /// <summary>Usuwa podmiot razem z jego adresami korespondencyjnymi i logo</summary>
        public bool Usun(XOkresy okres)
        {
            object[] klucz = Par.L(Par.I(okresO), Par.T(sySlow), Par.T(syPodm));
            // The addresses and the logo are deleted before the podmiot row itself, all by the
            // same three-part key.
            baza.PolBezW("delete from XFirmaCechyKoresp" + Klucz, klucz);
            baza.PolBezW("delete from XFirmaCechyLogo" + Klucz, klucz);
            baza.PolBezW("delete from XFirmaCechy" + Klucz, klucz);
            return true;
        }

        public static XFirmaCechy DataRow2XFirmaCechy(DataRow dr)
        {
            // The initializer overwrites the field defaults, so aktywny takes whatever Kol.B
            // returns for the column.
            return new XFirmaCechy
            {
                okresO = Kol.I(dr, "OkresO"), sySlow = Kol.T(dr, "SySlow"), syPodm = Kol.T(dr, "SyPodm"), aktywny = Kol.B(dr, "Aktywny"),
                naSkrFirmy = Kol.T(dr, "NaSkrFirmy"), naFirmy1 = Kol.T(dr, "NaFirmy1"), naFirmy2 = Kol.T(dr, "NaFirmy2"), naFirmy3 = Kol.T(dr, "NaFirmy3"),
                naFirmy4 = Kol.T(dr, "NaFirmy4"), nIP = Kol.T(dr, "NIP"), nIPUE = Kol.T(dr, "NIPUE"), regon = Kol.T(dr, "REGON"), regon2 = Kol.T(dr, "REGON2"),
                regon3 = Kol.T(dr, "REGON3"), pESEL = Kol.T(dr, "PESEL"), syFormyPraw = Kol.T(dr, "SyFormyPraw"), dataRozpDzial = Kol.Dt(dr, "DataRozpDzial"),
                opisFirmy1 = Kol.T(dr, "OpisFirmy1"), opisFirmy2 = Kol.T(dr, "OpisFirmy2"), ulica = Kol.T(dr, "Ulica"), nrDomu = Kol.T(dr, "NrDomu"),
                nrLokalu = Kol.T(dr, "NrLokalu"), kodPoczt = Kol.T(dr, "KodPoczt"), idMiejscowosc = Kol.I(dr, "IdMiejscowosc"),
                idPocztaMiejsc = Kol.I(dr, "IdPocztaMiejsc"), dokRejestr = Kol.T(dr, "DokRejestr"), oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }
    }

    /// <summary>Adres korespondencyjny firmy (tabela XFirmaCechyKoresp), kolejny numer w podmiocie; jeden domyślny</summary>
    [InitDb, InitUpr]
    public class XFirmaCechyKoresp
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? okresO;
        public string sySlow;
        public string syPodm;
        public int? nrKol = 0;
        public bool? domyslny = false;
        public string naAdresata;
        public string ulica;
        public string nrDomu;
        public string nrLokalu;
        public string kodPoczt;
        public string miejscowosc;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Same scheme as in XFirmaCechy: the parameter numbers follow this column order, and
        /// DataCzas comes from GetDate().
        /// </summary>
        const string Pola = "OkresO, SySlow, SyPodm, NrKol, Domyslny, NaAdresata, Ulica, NrDomu, NrLokalu, KodPoczt, Miejscowosc, Oper, DataCzas";
        const string Podmiot = " where OkresO = @0 and SySlow = @1 and SyPodm = @2";

        /// <summary>Adresy korespondencyjne podmiotów okresu</summary>
        public static DataSet DajWszystkoDlaDFAdresyKoresp(DataSet ds, int okresO)
        {
            baza.PolDajDS_DA("select " + Pola + " from XFirmaCechyKoresp where OkresO = @0 order by SySlow, SyPodm, NrKol", "XFirmaCechyKoresp", ds, Par.I(okresO));
            return ds;
        }

        /// <summary>Następny numer adresu podmiotu</summary>
        public static int DajNrKol(int? okresO, string sySlow, string syPodm)
        {
            // The next number is one above the highest stored for the podmiot; e.g. numbers 1, 2
            // and 5 give 6. Numbers freed by deleting lower addresses are not reused.
            return baza.PolDajInt("select max(NrKol) from XFirmaCechyKoresp" + Podmiot, Par.L(Par.I(okresO), Par.T(sySlow), Par.T(syPodm))) + 1;
        }

        public static void OdznaczDomyslne(int? okresO, string sySlow, string syPodm)
        {
            // Clears the default flag on all addresses of the podmiot.
            baza.PolBezW("update XFirmaCechyKoresp set Domyslny = @3" + Podmiot, Par.L(Par.I(okresO), Par.T(sySlow), Par.T(syPodm), Par.B(false)));
        }

        object[] Wartosci()
        {
            // As in XFirmaCechy, a null domyslny becomes false and Oper is the current login;
            // @0–@3 form the full key of an address.
            return Par.L(Par.I(okresO), Par.T(sySlow), Par.T(syPodm), Par.I(nrKol), Par.B(domyslny ?? false), Par.T(naAdresata), Par.T(ulica),
                Par.T(nrDomu), Par.T(nrLokalu), Par.T(kodPoczt), Par.T(miejscowosc), Par.T(upr.Login));
        }

        public bool Dopisz()
        {
            // nrKol is stored exactly as set on the object; DajNrKol gives the next free value.
            baza.PolBezW("insert into XFirmaCechyKoresp(" + Pola + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, GetDate())", Wartosci());
            return true;
        }

        public bool Modyfikuj()
        {
            // The row is found by the podmiot key plus NrKol (@3); the number itself is not
            // updated.
            baza.PolBezW("update XFirmaCechyKoresp set Domyslny=@4, NaAdresata=@5, Ulica=@6, NrDomu=@7, NrLokalu=@8, KodPoczt=@9, Miejscowosc=@10, Oper=@11, DataCzas=GetDate()" + Podmiot + " and NrKol = @3", Wartosci());
            return true;
        }

        /// <summary>Ten adres staje się jedynym domyślnym adresem podmiotu</summary>
        public bool UstawDomyslny()
        {
            // One statement makes this address the default and clears the others. The object's own
            // flag is then set to match.
            baza.PolBezW("update XFirmaCechyKoresp set Domyslny = case when NrKol = @3 then @4 else @5 end" + Podmiot,
                Par.L(Par.I(okresO), Par.T(sySlow), Par.T(syPodm), Par.I(nrKol), Par.B(true), Par.B(false)));
            domyslny = true;
            return true;
        }

        public bool Usun()
        {
            // Removes only this address, found by the podmiot key and NrKol.
            baza.PolBezW("delete from XFirmaCechyKoresp" + Podmiot + " and NrKol = @3", Par.L(Par.I(okresO), Par.T(sySlow), Par.T(syPodm), Par.I(nrKol)));
            return true;
        }

        public static XFirmaCechyKoresp DataRow2XFirmaCechyKoresp(DataRow dr)
        {
            return new XFirmaCechyKoresp
            {
                okresO = Kol.I(dr, "OkresO"), sySlow = Kol.T(dr, "SySlow"), syPodm = Kol.T(dr, "SyPodm"), nrKol = Kol.I(dr, "NrKol"),
                domyslny = Kol.B(dr, "Domyslny"), naAdresata = Kol.T(dr, "NaAdresata"), ulica = Kol.T(dr, "Ulica"), nrDomu = Kol.T(dr, "NrDomu"),
                nrLokalu = Kol.T(dr, "NrLokalu"), kodPoczt = Kol.T(dr, "KodPoczt"), miejscowosc = Kol.T(dr, "Miejscowosc"),
                oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }
    }

    /// <summary>Logo firmy (tabela XFirmaCechyLogo)</summary>
    [InitDb]
    public class XFirmaCechyLogo
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public int? okresO;
        public string sySlow;
        public string syPodm;
        public byte[] logo;
        public string oper;
        public DateTime? dataCzas;

        public XFirmaCechyLogo() { }

        public XFirmaCechyLogo(int? okresO, string sySlow, string syPodm, byte[] logo, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.sySlow = sySlow;
            this.syPodm = syPodm;
            this.logo = logo;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public static XFirmaCechyLogo DajObiekt(int okresO, string sySlow, string syPodm)
        {
            DataTable dt = baza.PolDajDT_DA("select OkresO, SySlow, SyPodm, Logo, Oper, DataCzas from XFirmaCechyLogo where OkresO = @0 and SySlow = @1 and SyPodm = @2",
                Par.L(Par.I(okresO), Par.T(sySlow), Par.T(syPodm)));
            // A podmiot without a logo gives null.
            if (dt.Rows.Count == 0) return null;
            DataRow dr = dt.Rows[0];
            return new XFirmaCechyLogo(Kol.I(dr, "OkresO"), Kol.T(dr, "SySlow"), Kol.T(dr, "SyPodm"), Kol.Bin(dr, "Logo"), Kol.T(dr, "Oper"), Kol.Dt(dr, "DataCzas"));
        }

        /// <summary>
        /// Unlike the two classes above, Oper and DataCzas come from the object's fields, so the
        /// caller sets who saved the logo and when.
        /// </summary>
        object[] Wartosci() => Par.L(Par.I(okresO), Par.T(sySlow), Par.T(syPodm), Par.Bin(logo), Par.T(oper), Par.Dt(dataCzas));

        public bool Dopisz()
        {
            baza.PolBezW("insert into XFirmaCechyLogo(OkresO, SySlow, SyPodm, Logo, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5)", Wartosci());
            return true;
        }

        public bool Modyfikuj()
        {
            // Only the image and its stamp change; the row is found by the three-part key.
            baza.PolBezW("update XFirmaCechyLogo set Logo=@3, Oper=@4, DataCzas=@5 where OkresO = @0 and SySlow = @1 and SyPodm = @2", Wartosci());
            return true;
        }
    }
}
