using System;
using System.Data;

namespace Infra.NFK
{
    /// <summary>Obiekty rozrachunkowe (widok FKViewObiektyRozrachunkowe) dla kartoteki rozrachunków</summary>
    public partial class FKObEw
    {
        /// <summary>Obiekty rozrachunkowe okresu (null: wszystkich okresów) do tabeli dt jej zbioru danych</summary>
        public static void DajWszystkoFKViewObiektyRozrachunkowe(int? okresO, DataTable dt)
        {
            baza.PolDajDS_DA("select OkresO, SySlow, SyAnal, NzPelna, NIP, NzMiejscowosc, NzPocztaMiejsc, KodPoczt, Ulica, NrDomu, NrLokalu " +
                "from FKViewObiektyRozrachunkowe where (@0 is null or OkresO = @0)", dt.TableName, dt.DataSet,
                okresO.HasValue ? (object)okresO.Value : DBNull.Value, DbType.Int32, 4);
        }
    }
}
