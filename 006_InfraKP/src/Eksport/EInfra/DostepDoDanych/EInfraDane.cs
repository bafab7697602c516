/*
 * Reads personnel, contract, absence and absence-code data from the database into typed tables of
 * an export DataSet. Each method builds one fixed SQL query and passes it to the shared DostepBd's
 * PolDajDS_DA together with the target table's name and its owning DataSet, so rows land in the
 * caller's table rather than being returned. The methods share no state beyond that injected
 * database object, so they can be called in any order.
 */
using Infra.Bazy;
using Infra.XInfra.XKP;
using System.Data;

namespace Infra.KP.Eksport.EInfra.DostepDoDanych
{
    public class EInfraDane : IEInfraDane
    {
        /// <summary>
        /// Database access used by every query method; it is set once in the constructor.
        /// </summary>
        private DostepBd baza;
        public EInfraDane(Infra.Bazy.DostepBd baza)
        {
            this.baza = baza;
        }

        public void DajKPPersonalne(Infra.KP.Eksport.EInfra.Model.DSEksport.KPPersonalneDataTable dt)
        {
            // Left joins keep every XKOP row with SySlow @0 and Status 'P' even when dictionary
            // rows are missing, and COALESCE turns those missing names into ''. The KPSlRozne
            // dictionary is joined four times, each time filtered by its own symbol; @2 serves
            // both the learned and the performed profession. Birth date, parents' names, PESEL,
            // NIP and the tax office columns are selected as NULL or '' constants, so those
            // columns in dt stay blank.
            string sql = @"SELECT XKOP.NrEwid, XKOP.Nazwisko, XKOP.Imie1, XKOP.Imie2, XKOP.NazwaSkr, null as DataUrodz, XKOP.Plec, XKOP.NrAkt, '' ImieOjca, '' ImieMatki, '' NazRodMatki, '' NazRod, '' MiejsceUrodz, COALESCE(XPanstwaObywKraj.NaPL, '') ObywKraj, COALESCE(SlRozneNarodowosc.Nazwa, '') Narodowosc, COALESCE(KPKOP.StanCyw, '') StanCyw, COALESCE(SlRozneWykszt.Nazwa, '') PoziomWykszt, COALESCE(KPKOP.TytulNauk, '') TytulNauk, COALESCE(SlRozneZawodWyucz.Nazwa, '') ZawodWyucz, COALESCE(SlRozneZawodWykon.Nazwa, '') ZawodWykon, '' PESEL, '' NIP, '' NrUs, '' NZUS, XKOP.AdStKraj, COALESCE(XPanstwaAdSt.NaPl, '') AdStKrajNaPL, XKOP.AdStNrMiasta, COALESCE(XSlMiastAdSt.NMiasta, '') AdStNMiasta, XKOP.AdStNrPoczta, COALESCE(XSlMiastAdStPoczta.NMiasta, '') AdStNPoczta, XKOP.AdStKod, XKOP.AdStUlica, XKOP.AdStNrDomu, XKOP.AdStNrMiesz, XKOP.AdTKraj, COALESCE(XPanstwaAdT.NaPL, '') AdTKrajNaPL, XKOP.AdTNrMiasta, COALESCE(XSlMiastAdT.NMiasta, '') AdTNMiasta, XKOP.AdTNrPoczta, COALESCE(XSlMiastAdTPoczta.NMiasta, '') AdTNPoczta, XKOP.AdTKod, XKOP.AdTUlica, XKOP.AdTNrDomu, XKOP.AdTNrMiesz, XKOP.AdKKraj, COALESCE(XPanstwaAdK.NaPL, '') AdKKrajNaPL, XKOP.AdKNrMiasta, COALESCE(XSlMiastAdK.NMiasta, '') AdKNMiasta, XKOP.AdNrKPoczta, COALESCE(XSlMiastAdKPoczta.NMiasta, '') AdKNPoczta, XKOP.AdKKod, XKOP.AdKUlica, XKOP.AdKNrDomu, XKOP.AdKNrMiesz
FROM	XKOP
LEFT OUTER JOIN XSlUS XUS
	ON	XKOP.NrUS = XUS.NrUS
LEFT OUTER JOIN XPanstwa XPanstwaAdSt
	ON	XPanstwaAdSt.SyKraj = XKOP.AdStKraj
LEFT OUTER JOIN XSlMiast XSlMiastAdSt
	ON	XSlMiastAdSt.NrMiasta = XKOP.AdStNrMiasta
LEFT OUTER JOIN XSlMiast XSlMiastAdStPoczta
	ON	XSlMiastAdStPoczta.NrMiasta = XKOP.AdStNrPoczta
LEFT OUTER JOIN XPanstwa XPanstwaAdT
	ON	XPanstwaAdT.SyKraj = XKOP.AdTKraj
LEFT OUTER JOIN XSlMiast XSlMiastAdT
	ON	XSlMiastAdT.NrMiasta = XKOP.AdTNrMiasta
LEFT OUTER JOIN XSlMiast XSlMiastAdTPoczta
	ON	XSlMiastAdTPoczta.NrMiasta = XKOP.AdTNrPoczta
LEFT OUTER JOIN XPanstwa XPanstwaAdK
	ON	XPanstwaAdK.SyKraj = XKOP.AdKKraj
LEFT OUTER JOIN XSlMiast XSlMiastAdK
	ON	XSlMiastAdK.NrMiasta = XKOP.AdKNrMiasta
LEFT OUTER JOIN XSlMiast XSlMiastAdKPoczta
	ON	XSlMiastAdKPoczta.NrMiasta = XKOP.AdNrKPoczta
LEFT OUTER JOIN KPKOP
    ON  XKOP.NrEwid = KPKOP.NrEwid
    AND XKOP.SySlow = KPKOP.SySlow
LEFT OUTER JOIN XPanstwa XPanstwaObywKraj
	ON	XPanstwaObywKraj.SyKraj = KPKOP.ObywKraj
LEFT OUTER JOIN KPSlRozne SlRozneWykszt
	ON	SlRozneWykszt.SymbSlow = @1
	AND	SlRozneWykszt.Kod = KPKOP.KodWykszt
LEFT OUTER JOIN KPSlRozne SlRozneZawodWyucz
	ON	SlRozneZawodWyucz.SymbSlow = @2
	AND	SlRozneZawodWyucz.Kod = KPKOP.KodZawoduWyucz
LEFT OUTER JOIN KPSlRozne SlRozneZawodWykon
	ON	SlRozneZawodWykon.SymbSlow = @2
	AND	SlRozneZawodWykon.Kod = KPKOP.KodZawoduWykon
LEFT OUTER JOIN KPSlRozne SlRozneNarodowosc
	ON	SlRozneNarodowosc.SymbSlow = @3
	AND	SlRozneNarodowosc.Kod = KPKOP.Narodowosc
WHERE	XKOP.SySlow = @0
    AND XKOP.Status = 'P'";

            // The four value, type and length groups appear in the same order as @0 to @3 in the
            // query, so swapping them would look names up in the wrong dictionary. Each length is
            // taken from its own symbol string.
            baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet,
                XKPConst.SymbolXNagObEw, DbType.AnsiString, XKPConst.SymbolXNagObEw.Length,
                XKPConst.KPSlRozneSymbSlowKodWykszt, DbType.AnsiString, XKPConst.KPSlRozneSymbSlowKodWykszt.Length,
                XKPConst.KPSlRozneSymbSlowKodZawodu, DbType.AnsiString, XKPConst.KPSlRozneSymbSlowKodZawodu.Length,
                XKPConst.KPSlRozneSymbSlowNarodowosc, DbType.AnsiString, XKPConst.KPSlRozneSymbSlowNarodowosc.Length);
        }

        public void DajKPKontaB(Infra.KP.Eksport.EInfra.Model.DSEksport.KPKontaBDataTable dt)
        {
        }

        public void DajKPKUPiC(Infra.KP.Eksport.EInfra.Model.DSEksport.KPKUPiCDataTable dt)
        {
            // Selects only type '1' contracts that are still active on the server's current date.
            // Without DataZakoncz, DataUmowyDo must be NULL or today or later; with it,
            // DataZakoncz must be today or later. For example, a contract ended yesterday is left
            // out, and an open-ended one is kept. CzyZawieszona is 1 when any absence on the same
            // contract covers today, with both ends of BETWEEN counted.
            string sql = @"SELECT KP.NrEwid, KP.PodstDodat, KP.TypUmowy, KP.NrUmowy, KP.KodUmowy, COALESCE(Umowy.Nazwa, '') NazwaUmowy, KP.DataUmowyOd, KP.DataUmowyDo, KP.DataZakoncz,
	(SELECT CASE WHEN COUNT (*) > 0 THEN 1 ELSE 0 END
	FROM KPAbsenc 
	WHERE	KPAbsenc.NrEwid = KP.NrEwid 
		AND KPAbsenc.TypUmowy = KP.TypUmowy
		AND KPAbsenc.NrUmowy = KP.NrUmowy
		AND CAST(GETDATE() AS DATE) BETWEEN KPAbsenc.DataOd AND KPAbsenc.DataDo) CzyZawieszona
FROM	KPKUPiC KP
LEFT OUTER JOIN KPSlUmowy Umowy
	ON	KP.KodUmowy = Umowy.Kod
	AND	KP.TypUmowy = Umowy.TypUmowy
WHERE	KP.TypUmowy = '1'
		AND	((KP.DataZakoncz IS NULL 
				AND (DataUmowyDo IS NULL
					OR DataUmowyDo >= CAST(GETDATE() AS DATE)))
			OR	(KP.DataZakoncz IS NOT NULL 
				AND KP.DataZakoncz >= CAST(GETDATE() AS DATE)))";

            baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet);

        }

        public void DajKPAbsenc(Infra.KP.Eksport.EInfra.Model.DSEksport.KPKAbsencDataTable dt)
        {
            // Takes type '1' absences whose DataOd falls in the server's current calendar year, so
            // an absence that started in December of the previous year is left out even if it runs
            // into January. Zawiesza becomes 0 only for 'F'; any other value, NULL included,
            // becomes 1.
            string sql = @"SELECT	KPA.TypUmowy, KPA.NrEwid, KPA.NrAbsencji, KPA.NrUmowy, KPA.PodstDodat, KPA.KodAbsencji KodSkl, KPA.DataOd, KPA.DataDo, KPA.DniKalend, KPA.DniRobocze, KPA.TrybUdzielenia TrybUdzielenie, KPA.Opis10, CONVERT(BIT, CASE WHEN KPA.Zawiesza = 'F' THEN 0 ELSE 1 END) Zawiesza, KPA.LLMMDD, KPA.Anulowanie, KPA.DataAnul, KPA.NrAbsAnul, KPA.NrDokumentu, KPA.SyDokumentu, KPA.WniosekAkceptacja, KPA.WniosekDataAkcept, KPA.WniosekData, KPA.WniosekOperAkcept
FROM	KPAbsenc KPA
WHERE	KPA.TypUmowy = '1'
	AND	DATEPART(YEAR, KPA.DataOd) = DATEPART(YEAR, GETDATE())";

            baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet);
        }

        public void DajXSlSkPl(Infra.KP.Eksport.EInfra.Model.DSEksport.XSlSkPlDataTable dt)
        {
            // Reads the absence dictionary (SySlowSkPl 'A') and aliases its columns to the absence
            // names expected by the export table.
            string sql = @"SELECT XSlSkPl.KodSkl KodAbsencji, XSlSkPl.NazwaSkr NazwaAbsencji, XSlSkPl.TypSkPl TypAbsencji
FROM	XSlSkPl
WHERE	SySlowSkPl = 'A'";

            baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet);
        }

        public void DajKodyAbsencjiEksport(Infra.KP.Eksport.EInfra.Model.DSKodyAbsencji.XSlSkPlDataTable dt)
        {
            // Uses the same dictionary, narrowed to TypSkPl 'W', and fills a table of the separate
            // DSKodyAbsencji DataSet with only the code and short name.
            string sql = @"SELECT	KodSkl, NazwaSkr
FROM	XSlSkPl
WHERE	SySlowSkPl = 'A'
	AND	TypSkPl = 'W'";

            baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet);
        }
    }
}
