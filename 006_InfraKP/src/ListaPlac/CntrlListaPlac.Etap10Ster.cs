/*
 * Converts payroll component amounts between the component's currency, the list's currency and the
 * balance currency, and runs stage 10 of payroll list processing. KPLPOblicz_WyplatyWaluty fills
 * the rates and values on a KPWyplatySkladniki using rates from KPWyplatyKursyWalut, and
 * KPOblicz_Waluty does the same arithmetic on plain decimals. KPLPEtap10_Ster first checks that
 * the list has no closing date, has not gone past stage 10 and has no transfers. It then gathers
 * contracts valid in the month, filters them by register, pay system, payment place, operator
 * permissions and bank accounts, and keeps one contract per employee. Finally it adds new people
 * to the list and passes the list's rows to KPLPEtap10Petla, using the class's upr and okres
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using Infra.Bazy;
using Infra.KP.Dziedzinowa;
using Infra.XInfra;
using Infra.Typy;
using Infra.KP.Slowniki;


namespace Infra.KP.ListaPlac
{
    /// <summary>
    /// Klasa zawiera metody obsługi Wypłaty (LP-Lista płac)
    /// </summary>
    public partial class CntrlListaPlac
    {
        /// <summary>
        /// Zwraca we wskazanym walucie kwoty listy płac i waluty bilansowej
        /// </summary>
        /// <param name="syWalutyBilansowej"></param>
        /// <param name="skladnik"></param>
        /// <param name="pSyWalutyLP"></param>
        public void KPLPOblicz_WyplatyWaluty( string syWalutyBilansowej,
                                              KPWyplatySkladniki skladnik,
                                              string pSyWalutyLP )
        {
            // A component with no currency symbol is left unchanged, so none of its rates or
            // values are set.
            if( skladnik.syWaluty == null ) return;

            // When the list is in the balance currency, the list value equals the balance value,
            // so both rates are always the same.
            if( pSyWalutyLP == syWalutyBilansowej )     //Waluta listy jest walulą bilansową (PLN)
            {
                if( skladnik.syWaluty == syWalutyBilansowej )
                {
                    skladnik.kursDoWalutyBilansowej = 1;
                    skladnik.kursDoWalutyLP = 1;
                }
                else //Waluta składnika jest inna niż po PLN
                {
                    // The rate for the component's currency is looked up by the list's period,
                    // register, month and number.
                    skladnik.kursDoWalutyBilansowej = KPWyplatyKursyWalut.DajKursDoWalutyBilansowej( skladnik.okresO.Value, skladnik.rejestrLP.Value, new RokMiesiac( skladnik.rokObrach.Value, skladnik.mcObrach.Value ), skladnik.nrListy.Value, skladnik.syWaluty );
                    skladnik.kursDoWalutyLP = skladnik.kursDoWalutyBilansowej;
                }
                // For example, wartoscLP 100 at a rate of 4.20 gives 420 in the balance currency,
                // which is also the value in the list currency.
                skladnik.wartoscBilansowa = skladnik.wartoscLP.Value * skladnik.kursDoWalutyBilansowej.Value;
                skladnik.wartoscWalutyLP = skladnik.wartoscBilansowa;
            }
            else    //Waluta listy jest inna niż PLN
            {
                if( skladnik.syWaluty == syWalutyBilansowej )
                {
                    skladnik.kursDoWalutyBilansowej = 1;
                    // The component is already in the balance currency, so kursDoWalutyLP is the
                    // list currency's rate, used below to divide the balance value back.
                    skladnik.kursDoWalutyLP = KPWyplatyKursyWalut.DajKursDoWalutyBilansowej( skladnik.okresO.Value, skladnik.rejestrLP.Value, new RokMiesiac( skladnik.rokObrach.Value, skladnik.mcObrach.Value ), skladnik.nrListy.Value, pSyWalutyLP );
                }
                else
                {
                    // Both rates are expressed against the balance currency; when the component's
                    // currency is the list's own, one lookup serves both.
                    skladnik.kursDoWalutyBilansowej = KPWyplatyKursyWalut.DajKursDoWalutyBilansowej( skladnik.okresO.Value, skladnik.rejestrLP.Value, new RokMiesiac( skladnik.rokObrach.Value, skladnik.mcObrach.Value ), skladnik.nrListy.Value, skladnik.syWaluty );
                    if( skladnik.syWaluty == pSyWalutyLP )
                        skladnik.kursDoWalutyLP = skladnik.kursDoWalutyBilansowej;
                    else
                        skladnik.kursDoWalutyLP = KPWyplatyKursyWalut.DajKursDoWalutyBilansowej( skladnik.okresO.Value, skladnik.rejestrLP.Value, new RokMiesiac( skladnik.rokObrach.Value, skladnik.mcObrach.Value ), skladnik.nrListy.Value, pSyWalutyLP );
                }
                skladnik.wartoscBilansowa = skladnik.wartoscLP.Value * skladnik.kursDoWalutyBilansowej.Value;
                // The cross conversion goes through the balance currency: 100 at a component rate
                // of 4.50 gives 450, and dividing by a list rate of 4.00 gives 112.5. A zero list
                // rate gives 0 instead of a division error.
                skladnik.wartoscWalutyLP = skladnik.kursDoWalutyLP.Value == 0m ? 0m : skladnik.wartoscBilansowa.Value / skladnik.kursDoWalutyLP.Value;
            }
        }

        /// <summary>
        /// Metoda użyta w kilku miejscach.
        /// </summary>
        /// <param name="kursWB"></param>
        /// <param name="kursPB"></param>
        /// <param name="wartP"></param>
        /// <param name="wynB"></param>
        /// <param name="wynP"></param>
        public void KPOblicz_Waluty( decimal kursWB,
                                     decimal kursPB,
                                     decimal wartP,
                                     out decimal wynB,
                                     out decimal wynP )
        {
            // This is the same arithmetic as the foreign-list branch above: wartP 10 with kursPB 4
            // and kursWB 2 gives wynB 40 and wynP 20, and a zero kursWB gives wynP 0.
            wynB = wartP * kursPB;
            wynP = kursWB == 0m ? 0m : wynB / kursWB;
        }

        //============================================================================================

        public void KPLPEtap10_Ster(
            char pRejestr,
            int pOkres,
            int pRok,
            int pMiesiac,
            int pNrListy,
            char pPodstDodat,
            string pSystPlacy,
            string pMiejsceWyplaty,
            bool pNieDopisujOsob,
            bool pROR,
            bool pBrakROR,
            int pRokNalezny,
            int pMiesNalezny,
            string pWzorzecLP,
            IRaportPostepu raporter )
        {
            // Built from the class's upr and okres; it narrows the allowed org-unit and pay-system
            // codes.
            CntrlXSlowOperator operatToDBMngr = new CntrlXSlowOperator( upr, okres );

            //Wyznaczanie operatorów po komórce organizacyjnej i systemie płacy
            KPSlKOrg[] komorki = Infra.Bazy.Narzedzia.DataTable2Obiekt( KPSlKOrg.DajWszystko( new DataSet() ), KPSlKOrg.DataRow2KPSlKOrg );
            KPSlSysPl[] sysPlac = Infra.Bazy.Narzedzia.DataTable2Obiekt( KPSlSysPl.DajWszystko( new DataSet() ), KPSlSysPl.DataRow2KPSlSysPl );
            List<string> kodOrg, kodSysPl;
            // With no pay system chosen, only the org units the operator may select and the pay
            // systems the operator may edit are allowed. With a pay system given, every code
            // passes here and the pay-system filter below does the narrowing.
            if( string.IsNullOrEmpty( pSystPlacy ) )
            {
                kodOrg = new List<string>( operatToDBMngr.DajUprawnioneSymboleOperatora( "XSK", upr.Login, "Wybor", komorki.Select( k => k.kod ).ToArray() ) );
                kodSysPl = new List<string>( operatToDBMngr.DajUprawnioneSymboleOperatora( "XSW", upr.Login, "PlaceEdycja", sysPlac.Select( k => k.kod ).ToArray() ) );
            }
            else
            {
                kodOrg = new List<string>( komorki.Select( k => k.kod ) );
                kodSysPl = new List<string>( sysPlac.Select( k => k.kod ) );
            }

            //Główna praca etapu 10                  
            KPWyplatyRejestr lp = KPWyplatyRejestr.DajObiekt( pOkres, pRejestr, pRok, pMiesiac, pNrListy );
            // A list that has a closing date cannot be regenerated, so an error is shown and
            // nothing is changed.
            if( lp.dataZamkniecia != null )
            {
                OknaDialogowe.ErrorSzablon( "Lista zamknieta" );
                return;
            }

            // This is the highest stage reached for the list; a value above 10 stops the run. If
            // the value does not convert to a number, the exception is swallowed and processing
            // continues.
            string max = KPWyplatyOsoby.DajMaksymalnyEtapDlaRejestru( pOkres, pRejestr, new RokMiesiac( pRok, pMiesiac ), pNrListy );
            try
            {
                if( Convert.ToInt32( max ) > 10 )
                {
                    OknaDialogowe.ErrorSzablon( "Wykonano już dalsze etapy przetwarzania dla listy płac" );
                    return;
                }
            }
            catch { }
            // Existing transfers for the list also block this stage.
            if( KPWyplatyPrzelewy.CzyIstnieje( pOkres, pRejestr, pRok, pMiesiac, pNrListy ) )
            {
                OknaDialogowe.ErrorSzablon( "Wykonano już dalsze etapy przetwarzania dla listy płac" );
                return;
            }

            DateTime month1 = new DateTime( pRok, pMiesiac, 1 );
            // DataKonMc is the last day of the month, for example the 29th for February of a leap
            // year.
            DateTime DataPoczMc = month1, DataKonMc = month1.AddMonths( 1 ).AddDays( -1 );

            DataTable umowyOsobBiezacych = KPKUPiC.DajWazneUmowyWOkresie( DataPoczMc, DataKonMc, pPodstDodat, null, "" );            
            // The loops run backwards so that removing a row does not shift rows not yet visited.
            // With pNieDopisujOsob, only contracts already on the list are kept.
            if( pNieDopisujOsob )   //Jeżeli wybrano tylko osoby istniejące
                for( int j = umowyOsobBiezacych.Rows.Count - 1; j >= 0; j-- )
                {
                    DataRow dr = umowyOsobBiezacych.Rows[j];
                    if( !KPWyplatyOsoby.CzyIstnieje( pOkres, pRejestr, pRok, pMiesiac, pNrListy, int.Parse( dr[ "NrEwid" ].ToString() ), dr[ "NrUmowy" ].ToString(), dr[ "TypUmowy" ].ToString()[ 0 ] ) )
                        umowyOsobBiezacych.Rows.Remove( dr );
                }

            for( int j = umowyOsobBiezacych.Rows.Count - 1; j >= 0; j-- )
            {
                DataRow dr = umowyOsobBiezacych.Rows[ j ];
                // Register 'P' keeps only contract type "1"; any other register keeps only the
                // other types.
                if( !( pRejestr == 'P' && dr[ "TypUmowy" ].ToString() == "1" ) &&
                    !( pRejestr != 'P' && dr[ "TypUmowy" ].ToString() != "1" ) )
                    umowyOsobBiezacych.Rows.Remove( dr );
            }

            for( int j = umowyOsobBiezacych.Rows.Count - 1; j >= 0; j-- )
            {
                DataRow dr = umowyOsobBiezacych.Rows[ j ];
                // The last history record up to the end of the month supplies the pay system,
                // payment place and org unit for the tests below.
                KPKHP hp = KPKHP.DajObiektOstatniPrzedDataTylkoUA( int.Parse( dr[ "nrEwid" ].ToString() ), dr[ "TypUmowy" ].ToString()[ 0 ], dr[ "NrUmowy" ].ToString(), DataKonMc );
                // An empty pay system or payment place means that field is not filtered. In the
                // permission test && binds tighter than ||, so an empty org unit skips the org
                // check but not the pay-system check.
                if( pSystPlacy.Length > 0 && hp.sysWynagr != pSystPlacy )
                    umowyOsobBiezacych.Rows.Remove( dr );
                else if( pMiejsceWyplaty.Length > 0 && hp.miejsceWypl != pMiejsceWyplaty )
                    umowyOsobBiezacych.Rows.Remove( dr );
                else if( !kodSysPl.Contains( hp.sysWynagr, StringComparer.CurrentCultureIgnoreCase ) || !kodOrg.Contains( hp.komorka, StringComparer.CurrentCultureIgnoreCase ) && hp.komorka != "" )
                    umowyOsobBiezacych.Rows.Remove( dr );
                else if( !( pROR & pBrakROR ) )
                {//Czy w okresie na liście płac pleca się ROR lub nie placi się ROR
                    // Bank accounts are checked only when pROR and pBrakROR are not both set,
                    // because setting both means keeping everyone.
                    DataTable dtROR = Infra.XInfra.XKP.XKOPBank.DajObiekty( int.Parse( dr[ "NrEwid" ].ToString() ), "XKP" );
                    bool czyPlacilPrzezDzien = false;
                    for( int i = 0; i < dtROR.Rows.Count; i++ )
                    {//Sprawdza tylko aktywne ROR
                        // An account counts only if it is in the list's currency, has a positive
                        // fixed amount or percentage, and its date range covers the list's payment
                        // date.
                        if( dtROR.Rows[ i ][ "SyWaluty" ].ToString() != lp.syWaluty ) continue;
                        if( decimal.Parse( dtROR.Rows[ i ][ "ZlStKwota" ].ToString() ) <= 0m && decimal.Parse( dtROR.Rows[ i ][ "ZlStProc" ].ToString() ) <= 0m ) continue;
                        if( !( ( DateTime )dtROR.Rows[ i ][ "OdDnia" ] <= lp.dataWyplaty ) ) continue;
                        if( !( ( DateTime )dtROR.Rows[ i ][ "DoDnia" ] >= lp.dataWyplaty ) ) continue;
                        czyPlacilPrzezDzien = true;
                    }

                    // pROR keeps only people paid through such an account, and pBrakROR keeps only
                    // people without one.
                    if( pROR && !czyPlacilPrzezDzien ||
                         pBrakROR && czyPlacilPrzezDzien )
                        umowyOsobBiezacych.Rows.Remove( dr );
                }
            }
            // Sorting by NrEwid and then by newest contract start puts the latest contract first,
            // so the loop below keeps that one for each employee.
            umowyOsobBiezacych.DefaultView.Sort = "NrEwid, DataUmowyOd desc";//bardzo istotne aby umowa z OD sprzed roku tez byla brana pod uwage - poganiacze URLOPOWE, DODATKI DO PENS.      
            int inrEwid = -1;
            // i advances only on a new NrEwid; after a delete, the next row moves into position i,
            // so i stays put.
            for( int i = 0; i < umowyOsobBiezacych.DefaultView.Count; )
            {
                int cnrEwid = int.Parse( umowyOsobBiezacych.DefaultView[ i ][ "NrEwid" ].ToString() );
                if( cnrEwid != inrEwid ) { inrEwid = cnrEwid; i++; }
                else umowyOsobBiezacych.DefaultView.Delete( i );
            }
            // Rows deleted through the view can still sit in the table in the Deleted state; this
            // takes them out of Rows before the loop below.
            foreach( DataRow dr in umowyOsobBiezacych.Select( "", "", DataViewRowState.Deleted ) )
                umowyOsobBiezacych.Rows.Remove( dr );

            //Dopisuje nowe osoby (musi być za procedurą sprawdzającą bo coś się wtedy kasuje. Galopujący fenomen.
            for( int j = umowyOsobBiezacych.Rows.Count - 1; j >= 0; j-- )
            {
                DataRow dr = umowyOsobBiezacych.Rows[ j ];
                // Each remaining contract is passed to KPWyplaty_Osoby_Dopisz only when adding new
                // people is allowed.
                if( !pNieDopisujOsob )
                    KPWyplaty_Osoby_Dopisz( pRejestr, pOkres, pRok, pMiesiac, pNrListy, int.Parse( dr[ "NrEwid" ].ToString() ), dr[ "TypUmowy" ].ToString()[ 0 ], dr[ "NrUmowy" ].ToString(), pPodstDodat, "" );
            }

            //Teraz pobiera wszystkie umowy nanowo - te id? biz? gorsze lepsze i dodane od tyłu
            DataTable dt = KPWyplatyOsoby.DajWiersze( pOkres, pRejestr, pRok, pMiesiac, pNrListy );
            // The rows are reread from the list, so they include earlier and newly added people;
            // unless the choice is 'W', only rows whose PodsDodat matches are kept.
            for( int j = dt.Rows.Count - 1; j >= 0; j-- )
            {
                DataRow dr = dt.Rows[ j ];
                if( pPodstDodat != 'W' )
                    if( dr[ "PodsDodat" ].ToString()[ 0 ] != pPodstDodat )
                        dt.Rows.Remove( dr );
            }

            // With nothing left, the message names basic contracts for 'P' and additional
            // contracts otherwise, and the method stops before reporting progress or opening a
            // connection.
            if( dt.Rows.Count == 0 )
            {
                string komunikat = "";
                if( pPodstDodat == 'P' )
                    komunikat = "Po wykonaniu wstępnej weryfikacji okazało się, że nie ma nikogo komu można by wygenerować dane do listy (umowy podstawowe)";
                else
                    komunikat = "Po wykonaniu wstępnej weryfikacji okazało się, że nie ma nikogo komu można by wygenerować dane do listy (umowy dodatkowe)";
                System.Windows.Forms.MessageBox.Show( komunikat, "Lista płac",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk );
                return;
            }

            // raporter is optional; when given, it receives the row count before the loop starts.
            if( raporter != null )
                raporter.RaportPoczatekPracy( dt.Rows.Count );

            // The database connection stays open for the whole KPLPEtap10Petla call and is closed
            // after it.
            upr.DajDostepBd().OtworzPolaczenie();
            KPLPEtap10Petla( dt, DataPoczMc, DataKonMc, pWzorzecLP, pRejestr, pRok, pMiesiac, pNrListy, pOkres, pRokNalezny, pMiesNalezny, pPodstDodat, raporter );
            upr.DajDostepBd().ZamknijPolaczenie();

            if( raporter != null )
                raporter.RaportKoniecPracy();
        }
    }
}
