/*
 * Reads, lists and inserts account definitions of table FKTPKDefinicjaKonta, keyed by period and
 * account, through the static baza set by SetBaza. DajObiekt returns one definition or null.
 * DajWszystkoKopiowanieOkresu loads a whole period into a DataSet. DataRow2FKTPKDefinicjaKonta
 * turns a row back into an object that Dopisz can write.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>
    /// Definicja konta planu kont okresu (tabela FKTPKDefinicjaKonta): jak tworzy się analityki kolejnego poziomu konta -
    /// rodzaj definicji (RodzDefAnal, 'L' - wg listy obiektów słownika SySlow), aktualizacja wg listy, typ i długość
    /// symbolu, obraz. Kluczem jest okres i konto (wzorzec analityk: FKTPKDefinicjaKontaWzorce).
    /// </summary>
    [InitDb]
    public class FKTPKDefinicjaKonta
    {
        public int? okresO;
        public string konto;
        public int poziom;
        public char rodzDefAnal;
        public char rodzAktWgListy;
        public string sySlow;
        public char typSymb;
        public int dlSymb;
        public string obraz;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        const string Kolumny = "OkresO, Konto, Poziom, RodzDefAnal, RodzAktWgListy, SySlow, TypSymb, DlSymb, Obraz, OperZaloz, DataCzasZaloz, Oper, DataCzas";

        public static FKTPKDefinicjaKonta DajObiekt(int okresO, string konto)
        {
            // A null account is sent as an empty string, and string parameters in this class pass
            // size 0 rather than their length.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from FKTPKDefinicjaKonta where OkresO=@0 and Konto=@1",
                okresO, DbType.Int16, 2, konto ?? "", DbType.AnsiString, 0);
            return dt.Rows.Count > 0 ? DataRow2FKTPKDefinicjaKonta(dt.Rows[0]) : null;
        }

        /// <summary>Definicje kont okresu do tabeli FKTPKDefinicjaKonta (kopiowanie do nowego okresu)</summary>
        public static DataSet DajWszystkoKopiowanieOkresu(DataSet ds, int okresO)
        {
            // Rows arrive sorted by account in table FKTPKDefinicjaKonta of the given DataSet.
            baza.PolDajDS_DA("select " + Kolumny + " from FKTPKDefinicjaKonta where OkresO=@0 order by Konto", "FKTPKDefinicjaKonta", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        public bool Dopisz()
        {
            // Character codes go through PolaFK.Znak as one-character fixed strings. Timestamps
            // and operators come from the fields, so an object built from a row is written with
            // that row's creation and change data.
            baza.PolBezW("insert into FKTPKDefinicjaKonta (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12)",
                okresO, DbType.Int16, 2, konto, DbType.AnsiString, 0, poziom, DbType.Int16, 2, PolaFK.Znak(rodzDefAnal), DbType.AnsiStringFixedLength, 1,
                PolaFK.Znak(rodzAktWgListy), DbType.AnsiStringFixedLength, 1, sySlow, DbType.AnsiString, 0, PolaFK.Znak(typSymb), DbType.AnsiStringFixedLength, 1,
                dlSymb, DbType.Int16, 2, obraz, DbType.AnsiString, 0, operZaloz, DbType.AnsiString, 0, dataCzasZaloz, DbType.DateTime, 8,
                oper, DbType.AnsiString, 0, dataCzas, DbType.DateTime, 8);
            return true;
        }

        public static FKTPKDefinicjaKonta DataRow2FKTPKDefinicjaKonta(DataRow dr)
        {
            // Nullable helper results feed nullable fields directly. poziom, dlSymb and the
            // character codes fall back to 0 or '\0' when a column yields null.
            return new FKTPKDefinicjaKonta
            {
                okresO = PolaFK.I(dr, "OkresO"), konto = PolaFK.T(dr, "Konto"), poziom = PolaFK.I(dr, "Poziom") ?? 0,
                rodzDefAnal = PolaFK.Z(dr, "RodzDefAnal") ?? '\0', rodzAktWgListy = PolaFK.Z(dr, "RodzAktWgListy") ?? '\0',
                sySlow = PolaFK.T(dr, "SySlow"), typSymb = PolaFK.Z(dr, "TypSymb") ?? '\0', dlSymb = PolaFK.I(dr, "DlSymb") ?? 0,
                obraz = PolaFK.T(dr, "Obraz"), operZaloz = PolaFK.T(dr, "OperZaloz"), dataCzasZaloz = PolaFK.D(dr, "DataCzasZaloz"),
                oper = PolaFK.T(dr, "Oper"), dataCzas = PolaFK.D(dr, "DataCzas")
            };
        }
    }
}
