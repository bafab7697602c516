/*
 * Builds ZUS registration, deregistration and RPA forms inside the CntrlExpZus export controller.
 * It works on the controller's shared DataSet ds, the form period okres and the running counter
 * nrKolejny, which is raised before each form uses it. Two helpers fill in and inspect the
 * insurance-title rows in ds.KPKUPiCUZUS. The ZWUA and ZCNA builders take the ticked rows of
 * ds.RetListaOsob, load the person and an identity document, create the form and record each sent
 * document through KPZUSDOK_Zglosz. The RPA builder reads the RCA working rows in ds.RobRCZA.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infra.KP.Dziedzinowa;
using Infra.KP.FormularzeZUS_2_1;
using Infra.KP.FormularzeZUS_2_10;
using Infra.XInfra.XKP;
using Infra.XInfra.XKP.Dziedzinowa;

namespace Infra.KP.ExportZUS
{
    partial class CntrlExpZus
    {
        /// <summary>Dokument tożsamości osoby do dokumentów ZUS: najpóźniej wydany; bez dokumentów - pusty</summary>
        private XKOPDokId DajDokument(int nrEwid, string sySlow)
        {
            XKOPDokId[] dok = Infra.Bazy.Narzedzia.DataTable2Obiekt(XKOPDokId.DajWszystkoNrEwid(nrEwid, sySlow), XKOPDokId.DataRow2XKOPDokId);
            // Documents with no issue date sort as DateTime.MinValue, so dated documents win. With
            // no document, an empty object for the person is returned, so callers read its fields
            // without a null check.
            return dok.OrderByDescending(d => d.dataWyd ?? DateTime.MinValue).FirstOrDefault() ?? new XKOPDokId { sySlow = sySlow, nrEwid = nrEwid };
        }

        /// <summary>
        /// Osoby z wczytanych list płac bez tytułu ubezpieczenia w zbiorze (np. wypłata po końcu umowy) dostają w nim ostatni tytuł
        /// umowy wypłaty; gdy go nie ma, a kodUmowyZakonczonej - tytuł kodZusUMZAK na cały miesiąc listy
        /// </summary>
        private void DopiszBrakujaceOsobyWystepujaceNaListach(bool kodUmowyZakonczonej)
        {
            // ToList takes a snapshot of the payroll registers before the loop.
            foreach (DSExportZus.KPWyplatyRejestrRow lista in ds.KPWyplatyRejestr.ToList())
            {
                // Uses the month of the payment date, or the accounting month when no payment date
                // is stored. DataWyplaty 2024-04-10 gives 2024-04-01, and the title is looked up
                // as of 2024-04-30.
                DateTime poczatek = lista.IsDataWyplatyNull() ? new DateTime(lista.RokObrach, lista.McObrach, 1) : new DateTime(lista.DataWyplaty.Year, lista.DataWyplaty.Month, 1);
                DataSet osoby = KPWyplatyOsoby.DajWszystkoDlaRejestru(lista.OkresO, lista.RejestrLP[0], new Infra.Typy.RokMiesiac(lista.RokObrach, lista.McObrach), lista.NrListy, false, new DataSet());
                foreach (KPWyplatyOsoby osoba in Infra.Bazy.Narzedzia.DataTable2Obiekt(osoby, KPWyplatyOsoby.DataRow2KPWyplatyOsoby))
                {
                    // Matches on person and contract number only. Rows added below also land in
                    // ds, so a person on several lists gets one added row per contract.
                    if (ds.KPKUPiCUZUS.Any(u => u.NrEwid == osoba.nrEwid && u.NrUmowy == osoba.nrUmowyWyplaty))
                        continue;
                    KPKUPiCUZUS tytul = KPKUPiCUZUS.DajObiektNajmłodszyDlaUmowy(osoba.typUmowy, osoba.nrEwid, osoba.nrUmowyWyplaty, (osoba.podsDodat ?? 'P').ToString(), poczatek.AddMonths(1).AddDays(-1));
                    // Without a title and without kodUmowyZakonczonej, the person is left out.
                    if (tytul == null && !kodUmowyZakonczonej)
                        continue;
                    DSExportZus.KPKUPiCUZUSRow r = ds.KPKUPiCUZUS.NewKPKUPiCUZUSRow();
                    r.NrEwid = osoba.nrEwid.Value;
                    // A missing contract type defaults to '1' and a missing group to 'P', as in
                    // the lookup above.
                    r.TypUmowy = (osoba.typUmowy ?? '1').ToString();
                    r.NrUmowy = osoba.nrUmowyWyplaty;
                    r.UbPodstDodat = (osoba.podsDodat ?? 'P').ToString();
                    // With no title, the row gets status "0", the kodZusUMZAK code and the whole
                    // month of poczatek. With a title, an open end is closed at that month's last
                    // day.
                    r.StatusUb = tytul == null ? "0" : (tytul.statusUb ?? '0').ToString();
                    r.KodUbZUS = tytul == null ? kodZusUMZAK : tytul.kodUbZUS;
                    r.OkresOd = tytul == null ? poczatek : tytul.okresOd.Value;
                    r.OkresDo = tytul == null || !tytul.okresDo.HasValue ? poczatek.AddMonths(1).AddDays(-1) : tytul.okresDo.Value;
                    ds.KPKUPiCUZUS.AddKPKUPiCUZUSRow(r);
                }
            }
        }

        /// <summary>Czy osoba ma w zbiorze inny tytuł (o innym kodzie) trwający w miesiącu wiersza albo później</summary>
        private bool SprawdzCzyJestInnaWaznaUmowaWDataSet(DSExportZus.KPKUPiCUZUSRow wiersz)
        {
            // The comparison uses the first day of the row's start month, so a title ending
            // anywhere in that month still counts.
            DateTime poczatek = new DateTime(wiersz.OkresOd.Year, wiersz.OkresOd.Month, 1);
            // RowState is checked before any column is read, because reading a deleted DataRow's
            // fields throws. The row itself and rows with the same KodUbZUS are excluded.
            return ds.KPKUPiCUZUS.Any(u => u != wiersz && u.RowState != DataRowState.Deleted && u.NrEwid == wiersz.NrEwid && u.KodUbZUS != wiersz.KodUbZUS
                && (u.IsOkresDoNull() || u.OkresDo >= poczatek));
        }

        /// <summary>ZUS ZWUA zaznaczonych osób: wyrejestrowanie z tytułu od dnia po jego końcu, z kodem przyczyny tytułu ("100" - ustanie stosunku pracy)</summary>
        private void KPEkspZUS_Form_ZWUA(DateTime parDataDok, string parCelDokumentu, char parTypUmowy)
        {
            // Only ticked rows are used, and each gets its own form and its own record.
            foreach (DSExportZus.RetListaOsobRow retRow in ds.RetListaOsob.Where(r => r.Zaznaczenie))
            {
                XKOP objXKOP = XKOP.DajObiekt("XKP", retRow.NrEwid);
                XKOPDokId dok = DajDokument(retRow.NrEwid, "XKP");
                KPKUPiCUZUS tytul = KPKUPiCUZUS.DajObiekt(retRow.TypUmowy[0], retRow.NrEwid, retRow.NrUmowy, retRow.KodUbZUS, retRow.OkresOd);
                // The reason code comes from the stored title, or is "100" when the title is
                // missing or has none.
                string kodPrzyczyny = tytul == null || string.IsNullOrEmpty(tytul.kodWyrej) ? "100" : tytul.kodWyrej;
                // The surname is cut to 30 characters and the first name to 22, both uppercased.
                // Deregistration is dated the day after the title's end: OkresDo 2024-05-31 gives
                // 2024-06-01, and an open title gives null.
                ZUS_ZWUA_Item item = new ZUS_ZWUA_Item(objXKOP.pESEL, objXKOP.nIP, dok.typDokum, dok.nrDokum, objXKOP.nazwisko.Left(30).ToUpper(), objXKOP.imie1.Left(22).ToUpper(),
                    objXKOP.dataUrodz, retRow.KodUbZUS, retRow.IsOkresDoNull() ? (DateTime?)null : retRow.OkresDo.AddDays(1), kodPrzyczyny);
                // Purpose "2" is passed on and any other purpose as null; nrKolejny is raised
                // before the form uses it.
                new ZUS_ZWUA(okres).TworzFormularz(item, parCelDokumentu == "2" ? "2" : null, ++nrKolejny, parDataDok);
                // Recorded with LpCzR 0, the person themselves.
                KPZUSDOK_Zglosz("ZWUA", retRow.NrEwid, 0, parDataDok, objXKOP);
            }
        }

        /// <summary>ZUS ZCNA zaznaczonych członków rodziny, jeden dokument na osobę: zgłoszenie (cel "1") od dnia objęcia ubezpieczeniem, inaczej wyrejestrowanie</summary>
        private void KPEkspZUS_Form_ZCNA(DateTime parDataDok, string parCelDokumentu)
        {
            bool zgloszenie = parCelDokumentu == "1";
            // Grouping by NrEwid puts all ticked family members of one person on one form.
            foreach (var osoba in ds.RetListaOsob.Where(r => r.Zaznaczenie).GroupBy(r => r.NrEwid))
            {
                XKOP objXKOP = XKOP.DajObiekt("XKP", osoba.Key);
                XKOPDokId dok = DajDokument(osoba.Key, "XKP");
                List<ZUS_ZCNA_Item> pozycje = new List<ZUS_ZCNA_Item>();
                foreach (DSExportZus.RetListaOsobRow retRow in osoba)
                {
                    XKOPRodzina c = XKOPRodzina.DajObiekt("XKP", osoba.Key, retRow.LpCzR);
                    // Rows whose family member no longer exists are skipped.
                    if (c == null)
                        continue;
                    // Uses the insurance start date for registration and the end date for
                    // deregistration, or parDataDok when that date is unset.
                    DateTime data = (zgloszenie ? c.dataUbezpOd : c.dataUbezpDo) ?? parDataDok;
                    pozycje.Add(new ZUS_ZCNA_Item(objXKOP.pESEL, objXKOP.nIP, dok.typDokum, dok.nrDokum, objXKOP.nazwisko.Left(30).ToUpper(), objXKOP.imie1.Left(22).ToUpper(),
                        objXKOP.dataUrodz, zgloszenie ? "Z" : "W", data, c.pesel, c.nIP, "", "", c.nazwisko.Left(30).ToUpper(), c.imie1.Left(22).ToUpper(),
                        c.dataUrodz ?? DateTime.MinValue, c.kodPokrew, c.czyWspGospDom == 'T', c.kodStNiepelnospr.ToString(),
                        objXKOP.adStKod, "", "", objXKOP.adStUlica, objXKOP.adStNrDomu, objXKOP.adStNrMiesz, "", objXKOP.adStKraj));
                    // Each member is recorded under its own LpCzR as it is added, before the form
                    // is created.
                    KPZUSDOK_Zglosz("ZCNA", osoba.Key, c.lpCzR, parDataDok, objXKOP);
                }
                // No form is created, and the counter is not raised, when none of the person's
                // members was found.
                if (pozycje.Count > 0)
                    new ZUS_ZCNA(okres).TworzFormularz(pozycje.ToArray(), zgloszenie ? null : parCelDokumentu, ++nrKolejny, parDataDok);
            }
        }

        /// <summary>
        /// ZUS RPA po RCA miesiąca: osoby z wierszy RCA o kodzie tytułu "12…" (urlopy wychowawcze, zasiłki macierzyńskie), których
        /// składki emerytalna i rentowa są finansowane z budżetu państwa
        /// </summary>
        private bool KPEkspZUS_Form_RPA(int vMcRaportu, int vRokRaportu, string vNrRaportu, DateTime vDataDok, string kodZusUMZAK)
        {
            List<ZUS_RPA_Item> pozycje = new List<ZUS_RPA_Item>();
            // Deleted rows are skipped before any column is read. A title code starting with "12"
            // qualifies only when the state funds part of the pension or disability contribution.
            foreach (DSExportZus.RobRCZARow r in ds.RobRCZA.Where(r => r.RowState != DataRowState.Deleted && r.KodUbZUS.StartsWith("12") && (r.OE_Budzet != 0 || r.OR_Budzet != 0)))
            {
                XKOP xkop = XKOP.DajObiekt("XKP", r.NrEwid);
                string typ, identyfikator;
                // The identifier type and value depend on the report month and year.
                DajIdentyfikatorOsobyDoKEDU(vMcRaportu, vRokRaportu, xkop, out typ, out identyfikator);
                // Names are uppercased here but not truncated.
                pozycje.Add(new ZUS_RPA_Item(xkop.nazwisko.ToUpper(), xkop.imie1.ToUpper(), typ, identyfikator, r.KodUbZUS, r.OE_Podst, r.OE_Budzet, r.OR_Budzet));
            }
            // false tells the caller that no RPA was created.
            if (pozycje.Count == 0)
                return false;
            new ZUS_RPA(okres).TworzFormularz(pozycje.ToArray(), vNrRaportu, vMcRaportu.ToString(), vRokRaportu.ToString(), vDataDok);
            return true;
        }
    }
}
