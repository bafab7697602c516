/*
 * Maps a row of the AMNKaSTra table, where a środek is identified by year, month, krst and nrInw.
 * Static methods read through a shared DostepBd that SetBaza must set first. Instance methods
 * write the object's own fields through Parametry, whose order fixes the @0…@8 placeholders.
 * Modyfikuj throws when no row matched, and Usun hands the delete to AMUsuniete together with a
 * text key and the operator data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Infra.Bazy;
using Infra.Formy;
using Infra.Typy;

namespace Infra.Amor.KartotekaSrodkowTrwalych
{
    /// <summary>
    /// Środek trwały w kartotece (tabela AMNKaSTra): stan kartoteki prowadzony na rok i miesiąc,
    /// środek wskazany grupą KŚT i numerem inwentarzowym
    /// </summary>
    [InitDb]
    public class AMNKaSTra
    {
        /// <summary>
        /// Shared by all instances; it is null until SetBaza runs, so any query made earlier throws
        /// NullReferenceException.
        /// </summary>
        static DostepBd baza;

        public int rok;
        public int mies;
        public int krst;
        /// <summary>Numer inwentarzowy</summary>
        public string nrInw;
        public string nazwa;
        /// <summary>Data przyjęcia do używania</summary>
        public DateTime? dataPrzyj;
        /// <summary>Wartość początkowa</summary>
        public decimal wartosc;
        public string oper;
        public DateTime? dataCzas;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public AMNKaSTra(RokMiesiac rokMiesiac, int krst, string nrInw, string nazwa)
        {
            rok = rokMiesiac.Rok;
            mies = rokMiesiac.Miesiac;
            this.krst = krst;
            this.nrInw = nrInw;
            this.nazwa = nazwa;
        }

        public AMNKaSTra(DataRow r)
            : this(new RokMiesiac(Convert.ToInt32(r["Rok"]), Convert.ToInt32(r["Mies"])), Convert.ToInt32(r["KRST"]), Convert.ToString(r["NrInw"]), Convert.ToString(r["Nazwa"]))
        {
            // oper is read with "as string", so a database null becomes null instead of throwing.
            dataPrzyj = AMUsuniete.Data(r["DataPrzyj"]);
            wartosc = Convert.ToDecimal(r["Wartosc"]);
            oper = r["Oper"] as string;
            dataCzas = AMUsuniete.Data(r["DataCzas"]);
        }

        /// <summary>Lata i miesiące, w których kartoteka ma środki, rosnąco</summary>
        public static RokMiesiac[] DajLataIMiesiace()
        {
            List<RokMiesiac> lista = new List<RokMiesiac>();
            // distinct together with order by lists each month once, oldest first; rows for months
            // 5, 3 and 5 of one year give 3 and then 5.
            foreach (DataRow r in baza.PolDajDT_DA("select distinct Rok, Mies from AMNKaSTra order by Rok, Mies").Rows)
                lista.Add(new RokMiesiac(Convert.ToInt32(r["Rok"]), Convert.ToInt32(r["Mies"])));
            return lista.ToArray();
        }

        /// <summary>Wczytuje środki kartoteki z miesiąca (tylko grupy KŚT krst, gdy podana) do tabeli AMNKaSTra</summary>
        public static void DajWszystko(RokMiesiac rokMiesiac, int? krst, DataSet ds)
        {
            // The "@2 is null or KRST=@2" condition lets one statement serve both cases: a null
            // krst matches every group, and a value matches only that group. Each parameter is
            // given as a value, a DbType and a size.
            baza.PolDajDS_DA("select Rok, Mies, KRST, NrInw, Nazwa, DataPrzyj, Wartosc, Oper, DataCzas from AMNKaSTra "
                + "where Rok=@0 and Mies=@1 and (@2 is null or KRST=@2) order by KRST, NrInw", "AMNKaSTra", ds,
                rokMiesiac.Rok, DbType.Int32, 4, rokMiesiac.Miesiac, DbType.Int32, 4, krst, DbType.Int32, 4);
        }

        public void Dopisz()
        {
            baza.PolBezW("insert into AMNKaSTra (Rok, Mies, KRST, NrInw, Nazwa, DataPrzyj, Wartosc, Oper, DataCzas) "
                + "values (@0, @1, @2, @3, @4, @5, @6, @7, @8)", Parametry());
        }

        public void Modyfikuj()
        {
            // Rok, Mies, KRST and NrInw select the row and only the other fields change. When zero
            // rows are affected, an InvalidOperationException names the number and the month.
            if (baza.PolBezW("update AMNKaSTra set Nazwa=@4, DataPrzyj=@5, Wartosc=@6, Oper=@7, DataCzas=@8 "
                + "where Rok=@0 and Mies=@1 and KRST=@2 and NrInw=@3", Parametry()) == 0)
                throw new InvalidOperationException("Nie ma środka " + nrInw + " w kartotece " + mies + "/" + rok);
        }

        /// <summary>Usuwa środek z kartoteki miesiąca, zapisując kto (oper) i kiedy (dataCzas) go usunął</summary>
        public bool Usun()
        {
            // The text key joins year, month, krst and nrInw with slashes; for example month 3,
            // krst 5 and nrInw A7 give a key ending in 3/5/A7.
            return AMUsuniete.Usun(baza, "AMNKaSTra", rok + "/" + mies + "/" + krst + "/" + nrInw, nazwa, oper, dataCzas,
                "delete from AMNKaSTra where Rok=@0 and Mies=@1 and KRST=@2 and NrInw=@3", Parametry());
        }

        object[] Parametry()
        {
            // Positions 0–8 match @0…@8 in all three statements, each followed by its DbType and
            // size. The sizes 20 and 200 for nrInw and nazwa equal the MaxLength of the edit
            // dialog's text boxes.
            return new object[] { rok, DbType.Int32, 4, mies, DbType.Int32, 4, krst, DbType.Int32, 4, nrInw, DbType.AnsiString, 20,
                nazwa, DbType.AnsiString, 200, dataPrzyj, DbType.DateTime, 8, wartosc, DbType.Decimal, 0,
                oper, DbType.AnsiString, 10, dataCzas, DbType.DateTime, 8 };
        }
    }
}
