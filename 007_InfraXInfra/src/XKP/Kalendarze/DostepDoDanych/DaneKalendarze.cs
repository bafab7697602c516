using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Infra.Bazy;
using Infra.Typy;
using Infra.XInfra.XKPSlowniki;
using Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.XInfra.XKP.Kalendarze.DostepDoDanych
{
    public class DaneKalendarze : IDaneKalendarze
    {
        DostepBd baza;
        public DaneKalendarze(DostepBd baza)
        {
            this.baza = baza;
        }

        /// <summary>
        /// Pobiera obiekt <see cref="KPKalenNorRok"/> dla danego roku i kalendarza.
        /// </summary>
        /// <param name="rok">Rok.</param>
        /// <param name="nrKal">Numer kalendarza.</param>
        public KPKalenNorRok DajObiektKPKalenNorRok(int rok, int nrKal)
        {
            // DajObiekt takes the calendar number first, the reverse of this method's parameter
            // order.
            return KPKalenNorRok.DajObiekt(nrKal, rok);
        }

        /// <summary>
        /// Pobiera wymiar godzin rozliczenia okresowego z kalendarza w danym dniu.
        /// </summary>
        public WymiarCzasuHMS DajGodzNomZKPKalenDaty(DateTime dataDD, int nrKal)
        {
            string sql = @"SELECT	GodzNom
FROM	KPKalenDaty
WHERE	NrKal = @0
	AND	DataDD = @1";

            DataTable dt = baza.PolDajDT_DA(sql, nrKal, DbType.Int32, 4, dataDD, DbType.DateTime, 4);
            WymiarCzasuHMS result = new WymiarCzasuHMS(0, 0, 0);
            // Zero is returned unless exactly one row matches, so a day with no entry yields
            // 0:00:00.
            if (dt.Rows.Count == 1)
            {
                // GodzNom is unboxed as decimal, so a NULL value throws InvalidCastException.
                result = WymiarCzasuHMS.FromInfraSqlHM((decimal)dt.Rows[0][0]);
            }
            return result;
        }
        /// <summary>
        /// Pobiera listę kalendarzy o wybranym okresie obowiązywania (KPSlKalen)
        /// </summary>
        /// <param name="okresCzasu">Wybrany przedział czasu, kalendarze obowiązujące w tym okresie</param>
        /// <returns>Tablica struktur <see cref="SymbolOpis"/> z informacjami 
        /// o wszystkich znalezionych kalendarzach</returns>
        public SymbolOpis[] DajKalendarze(PrzedzialCzasu okresCzasu)
        {
            // A calendar passes when its validity overlaps @0..@1 inclusive; a NULL bound is
            // treated as open.
            string sql = @"SELECT	NrKal, NazwaSkr
FROM	KPSlKalen
WHERE	(OdDnia IS NULL 
		OR	OdDnia <= @1)
	AND	(DoDnia IS NULL
		OR @0 <= DoDnia)
		
select * from kpslkalen";
            // Both DataOd and DataDo must have values, or Value throws InvalidOperationException.
            DataTable dt = baza.PolDajDT_DA(sql,
                okresCzasu.DataOd.Value, DbType.DateTime, 4, okresCzasu.DataDo.Value, DbType.DateTime, 4);
            var result = new List<SymbolOpis>();
            foreach (DataRow row in dt.Rows)
            {
                // NrKal becomes the symbol as text; a NULL NazwaSkr makes the string cast throw.
                SymbolOpis symOp = new SymbolOpis(row[0].ToString(), (string)row[1]);
                result.Add(symOp);
            }
            return result.ToArray();
        }
    }
}
