using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using C1.Win.C1Report;
using Infra.Typy;
using Infra.Obliczenia;
using Infra.Formy;
using Infra.KP.Slowniki;
using Infra.KP.Dziedzinowa;
using Infra.XInfra;
using Infra.XInfra.XKPSlowniki;
namespace Infra.KP.ListaPlac
{
	public partial class CntrlListaPlac
	{
		#region Metody Dziedzinowe
		/// <summary>
		/// Metoda ta szuka w bazie danych listy płacy dla danego rodzaju listy, waluty wyplaty oraz rokuObrach, miesiaca obrachunkowego i zawraca kompletny Wiersz Danych dla kazdej z znalezionych list,
		/// sprawdza czy wyplata zostala wykonana i czy nie zostala wykonana drugi raz dla tego samego okresu.
		/// Zapisuje ta informacje w wierszu danych.
		/// </summary>
		/// <param name="rejestrLP">'P' , 'E'</param>
		/// <param name="rokMiesiacObrach">{Infra.Typy.RokMiesiac}Rok i miesiąc obrachunkowy</param>
		/// <param name="walutaLp">Waluta wyplaty.</param>
		/// <param name="dt">{Infra.KP.ListaPlac.Wydruki.DSWarunkiWydrukuListyPlac.KPWyplatyRejestrDataTable}Tabela danych.</param>
		/// <returns>{System.Data.DataTable} Wiersze danych spelniajace kryteria.</returns>
		public void DajListyPlacDlaRejestruWalutyMcaObrachBezListy0(char rejestrLP, RokMiesiac rokMiesiacObrach, string walutaLp, Wydruki.DSWarunkiWydrukuListyPlac.KPWyplatyRejestrDataTable dt)
		{
			// The table is emptied first, so that rows from an earlier query are not mixed with
			// the new result.
			dt.Clear();
			KPWyplatyRejestr.DajListyPlacDlaRejestruWalutyMcaObrachBezListy0(rejestrLP, rokMiesiacObrach, walutaLp, dt);

			//zbuduj custNrListy dla kazdego wiersza.
			foreach (Wydruki.DSWarunkiWydrukuListyPlac.KPWyplatyRejestrRow wr in dt)
			{
				// The list label is built from the register in upper case, the year padded to four
				// digits, the month to two and the list number to four. For example, register 'p',
				// year 5, month 3 and list 12 give "P/0005/03/0012".
				wr.CustNrListy = string.Format("{0}/{1:0000}/{2:00}/{3:0000}", wr.RejestrLP.ToUpper(), wr.RokObrach, wr.McObrach, wr.NrListy);
			}
		}

		/// <summary>
		/// Metoda ta szuka w bazie danych listy płacy dla danego rodzaju listy, waluty wyplaty oraz rokuWyplaty, miesiaca wyplaty i zawraca kompletny Wiersz Danych dla kazdej z znalezionych list,
		/// sprawdza czy wyplata zostala wykonana i czy nie zostala wykonana drugi raz dla tego samego okresu.
		/// Zapisuje ta informacje w wierszu danych. Pracuje po miesiacu wyplaty.
		/// </summary>
		/// <param name="rejestrLP">'P' , 'E'</param>
		/// <param name="rokMiesiacWyplaty">{Infra.Typy.RokMiesiac}Rok i miesiąc wypłaty.</param>
		/// <param name="dt">{Infra.KP.ListaPlac.Wydruki.DSWarunkiWydrukuListyPlac.KPWyplatyRejestrDataTable}Tabela wynikowa</param>
		/// <returns>{System.Data.DataTable} Wiersze danych spelniajace kryteria.</returns>
		public void DajListyPlacDlaRejestruMcaWyplatyBezListy0(char rejestrLP, RokMiesiac rokMiesiacWyplaty, Wydruki.DSWarunkiWydrukuListyPlac.KPWyplatyRejestrDataTable dt)
		{
			// The table is emptied before it is filled, as in the other list queries.
			dt.Clear();
			KPWyplatyRejestr.DajListyPlacDlaRejestruMcaWyplatyBezListy0(rejestrLP, rokMiesiacWyplaty, dt);
			//zbuduj custNrListy dla kazdego wiersza.
			foreach (Wydruki.DSWarunkiWydrukuListyPlac.KPWyplatyRejestrRow wr in dt)
			{
				// The same label format is used even though this query selects by payment month.
				// The label still carries the settlement year and month.
				wr.CustNrListy = string.Format("{0}/{1:0000}/{2:00}/{3:0000}", wr.RejestrLP.ToUpper(), wr.RokObrach, wr.McObrach, wr.NrListy);
			}
		}

		/// <summary>
		/// Metoda ta szuka w bazie danych listy płacy dla danego rodzaju listy, waluty wyplaty oraz roku i miesiaca wyplaty i zawraca kompletny Wiersz Danych dla kazdej z znalezionych list.
		/// Pracuje po miesiacu wyplaty.
		/// </summary>
		/// <param name="rejestrLP">'P' , 'E'</param>
		/// <param name="rokMiesiacWyplaty">{Infra.Typy.RokMiesiac}Rok i miesiąc wypłaty.</param>
		/// <param name="walutaLp">Waluta wyplaty.</param>
		/// <param name="dt">{Infra.KP.ListaPlac.Wydruki.DSWarunkiWydrukuListyPlac.KPWyplatyRejestrDataTable}Tabela wynikowa</param>
		public void DajListyPlacDlaRejestruWalutyMcaWyplatyBezListy0(char rejestrLP, RokMiesiac rokMiesiacWyplaty, string walutaLp, Wydruki.DSWarunkiWydrukuListyPlac.KPWyplatyRejestrDataTable dt)
		{
			// The table is emptied before it is filled, so that only the lists for this register,
			// currency and payment month remain.
			dt.Clear();
			KPWyplatyRejestr.DajListyPlacDlaRejestruWalutyMcaWyplatyBezListy0(rejestrLP, rokMiesiacWyplaty, walutaLp, dt);
			//zbuduj custNrListy dla kazdego wiersza.
			foreach (Wydruki.DSWarunkiWydrukuListyPlac.KPWyplatyRejestrRow wr in dt)
			{
				// This builds the same label as the other list queries, so lists from different
				// queries can be told apart in the same way.
				wr.CustNrListy = string.Format("{0}/{1:0000}/{2:00}/{3:0000}", wr.RejestrLP.ToUpper(), wr.RokObrach, wr.McObrach, wr.NrListy);
			}
		}

		/// <summary>
		/// Metoda ta szuka listy płacy z danego rejestru o podanym zakresie miesięcy należnych (numer listy jest większy od zera).
		/// </summary>
		/// <param name="rejestrLP">{char?}
		/// Określa jakie rejestry powinny być uwzględnione w wyszukiwaniu.
		/// W przypadku podania wartości <paramref name="rejestrLP"/> zostaną zwrócone jedynie wiersze z podanego rejestru. 
		/// W przypadku pozostawienia <value>null</value> zostaną zwrócone wiersze ze wszystkich rejestrów.</param>
		/// <param name="rokMiesiacNaleznyOd">Rok i miesiąc należny od którego będą wybrane wiersze.</param>
		/// <param name="rokMiesiacnaleznyDo">Rok i miesiąc należny do którego będą wybrane wiersze.</param>
		/// <param name="dt">Tabela wynikowa.</param>
		public void DajListyPlacDlaRejestruMcyNaleznychBezListy0(char? rejestrLP, RokMiesiac rokMiesiacNaleznyOd, RokMiesiac rokMiesiacnaleznyDo, Wydruki.DSWarunkiWydrukuListyPlac.KPWyplatyRejestrDataTable dt)
		{
			// The table is emptied before it is filled. A null register selects rows from all
			// registers.
			dt.Clear();
			KPWyplatyRejestr.DajListyPlacDlaRejestruMcyNaleznychBezListy0(rejestrLP, rokMiesiacNaleznyOd, rokMiesiacnaleznyDo, dt);
			//zbuduj custNrListy dla kazdego wiersza.
			foreach (Wydruki.DSWarunkiWydrukuListyPlac.KPWyplatyRejestrRow wr in dt)
			{
				// Each row's own register is used in the label. With a null register the rows can
				// come from several registers.
				wr.CustNrListy = string.Format("{0}/{1:0000}/{2:00}/{3:0000}", wr.RejestrLP.ToUpper(), wr.RokObrach, wr.McObrach, wr.NrListy);
			}
		}

		#region SS
		/// <summary>
		/// Metoda pobiera sumę skałdnika o kodzie <paramref name="kodSkl"/> z podanej listy w walucie określonej za pomocą parametru <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc obrachunkowy.</param>
		/// <param name="nrListy">Numer listy.</param>
		/// <param name="kodSkl">Kod składnika.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SS_LP(int nrEwid, char rejestr, RokMiesiac rokMiesiac, int nrListy, string kodSkl, char walutaSumowania)
		{
			return KPWyplatySkladniki.SumujSkladnikZJednejListy_SS_LP(nrEwid, rejestr, rokMiesiac, nrListy, kodSkl, walutaSumowania);
		}

		/// <summary>
		/// Metoda pobiera sumę skałdnika o kodzie <paramref name="kodSkl"/> z podanej listy w walucie określonej za pomocą parametru <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc obrachunkowy.</param>
		/// <param name="nrListy">Numer listy.</param>
		/// <param name="kodSkl">Kod składnika.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SS_LP(int nrEwid, char rejestr, RokMiesiac rokMiesiac, int nrListy, string kodSkl, char walutaSumowania, char podstDodat)
		{
			return KPWyplatySkladniki.SumujSkladnikZJednejListy_SS_LP(nrEwid, rejestr, rokMiesiac, nrListy, kodSkl, walutaSumowania, podstDodat);
		}

		/// <summary>
		/// Metoda pobiera sumę skałdnika o kodzie <paramref name="kodSkl"/> z podanej listy w walucie określonej za pomocą parametru <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc obrachunkowy.</param>
		/// <param name="nrListy">Numer listy.</param>
		/// <param name="kodSkl">Kod składnika.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <param name="nrUmowyWyplaty">Pole umowa wypłaty. Wartość nullable.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SS_LP(int nrEwid, char rejestr, RokMiesiac rokMiesiac, int nrListy, string kodSkl, char walutaSumowania, char podstDodat, string nrUmowyWyplaty)
		{
			return KPWyplatySkladniki.SumujSkladnikZJednejListy_SS_LP(nrEwid, rejestr, rokMiesiac, nrListy, kodSkl, walutaSumowania, podstDodat, nrUmowyWyplaty);
		}


		/// <summary>
		/// Metoda pobiera sumę skałdnika o kodzie <paramref name="kodSkl"/> z podanego miesiąca kalendarzowego (wszystkich list) w walucie określonej za pomocą parametru <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc obrachunkowy.</param>
		/// <param name="kodSkl">Kod składnika.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <param name="listaDoPominiecia">Listy o podanych numerach nie będą sumowane.</param>
		/// <param name="etapWgOsoby">Sumuj składnik wg miesiąca rozliczeń pracownika, nie wg miesiąca rozliczenia. Pracownik może być rozliczany z różnych miejsc pracy w różnych miesiącach. Parametr domyślnie niezaznaczony.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SS_MK(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodSkl, char walutaSumowania, KluczPaskaLP listaDoPominiecia = null, bool etapWgOsoby = false)
		{
			return KPWyplatySkladniki.SumujSkladnikZMcaKal_SS_MK(nrEwid, rejestr, rokMiesiac, kodSkl, walutaSumowania, listaDoPominiecia, etapWgOsoby);
		}

		/// <summary>
		/// Metoda pobiera sumę skałdnika o kodzie <paramref name="kodSkl"/> z podanego okresu kalendarzowego (wszystkich list) w walucie określonej za pomocą parametru <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiacOd">Suma zostanie pobrana z okresu od tego miesiąca.</param>
		/// <param name="rokMiesiacDo">Suma zostanie pobrana z okresu do tego miesiąca.</param>
		/// <param name="kodSkl">Kod składnika.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <param name="listaDoPominiecia">Listy o podanych numerach nie będą sumowane.</param>
		/// <param name="etapWgOsoby">Sumuj składnik wg miesiąca rozliczeń pracownika, nie wg miesiąca rozliczenia. Pracownik może być rozliczany z różnych miejsc pracy w różnych miesiącach. Parametr domyślnie niezaznaczony.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SS_OK(int nrEwid, char rejestr, RokMiesiac rokMiesiacOd, RokMiesiac rokMiesiacDo, string kodSkl, char walutaSumowania, KluczPaskaLP listaDoPominiecia = null, bool etapWgOsoby = false)
		{
			return KPWyplatySkladniki.SumujSkladnikZMcaKal_SS_OK(nrEwid, rejestr, rokMiesiacOd, rokMiesiacDo, kodSkl, walutaSumowania, listaDoPominiecia, etapWgOsoby);
		}

		/// <summary>
		/// Metoda pobiera sumę skałdnika o kodzie <paramref name="kodSkl"/> danego osobę z listy o podanym numer w walucie określonej za pomocą parametru <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc obrachunkowy.</param>
		/// <param name="kodSkl">Kod składnika.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		public decimal SSO_MK(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodSkl, char walutaSumowania, string opisPozycji)
		{
			// The description filter is passed on, with no list skipped and without grouping by
			// the employee's settlement stage.
			return KPWyplatySkladniki.SumujSkladnikZMcaKal_SSO_MK(nrEwid, rejestr, rokMiesiac, kodSkl, walutaSumowania, opisPozycji, null, false);
		}


		/// <summary>
		/// Metoda pobiera sumę skałdnika o kodzie <paramref name="kodSkl"/> z podanego miesiąca obrachunkowego (wszystkich list) w walucie określonej za pomocą parametru <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc obrachunkowy.</param>
		/// <param name="kodSkl">Kod składnika.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <param name="pListaDoPominiecia">Numer listy do pominięcia.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SS_MO(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodSkl, char walutaSumowania, int pListaDoPominiecia)
		{
			// pListaDoPominiecia is passed through unchanged, so the meaning of its value is
			// decided by the summing routine.
			return KPWyplatySkladniki.SumujSkladnikZMcaObrach_SS_MO(nrEwid, rejestr, rokMiesiac, kodSkl, walutaSumowania, pListaDoPominiecia);
		}

		/// <summary>
		/// Metoda pobiera sumę skałdnika o kodzie <paramref name="kodSkl"/> z podanego miesiąca obrachunkowego (wszystkich list) w walucie określonej za pomocą parametru <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc obrachunkowy.</param>
		/// <param name="kodSkl">Kod składnika.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <param name="pListaDoPominiecia">Numer listy do pominięcia.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SS_MO(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodSkl, char walutaSumowania, int pListaDoPominiecia, char podstDodat)
		{
			return KPWyplatySkladniki.SumujSkladnikZMcaObrach_SS_MO(nrEwid, rejestr, rokMiesiac, kodSkl, walutaSumowania, pListaDoPominiecia, podstDodat);
		}

		/// <summary>
		/// Metoda pobiera sumę skałdnika o kodzie <paramref name="kodSkl"/> z podanego miesiąca wypłaty (wszystkich list) w walucie określonej za pomocą parametru <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc wypłaty.</param>
		/// <param name="kodSkl">Kod składnika.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <param name="nrListyDoPominiecia">Numer listy do pominięcia.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SS_MN(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodSkl, char walutaSumowania, int? nrListyDoPominiecia = null)
		{
			return KPWyplatySkladniki.SumujSkladnikZMcaNal_SS_MN(nrEwid, rejestr, rokMiesiac, kodSkl, walutaSumowania, nrListyDoPominiecia);
		}

		/// <summary>
		/// Metoda pobiera sumę skałdnika o kodzie <paramref name="kodSkl"/> z podanego miesiąca wypłaty (wszystkich list) w walucie określonej za pomocą parametru <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc wypłaty.</param>
		/// <param name="kodSkl">Kod składnika.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <param name="pPodstDodat">Podstawa dodatkowa</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SS_MN1(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodSkl, char walutaSumowania, char pPodstDodat)
		{
			return KPWyplatySkladniki.SumujSkladnikZMcaNal_SS_MN1(nrEwid, rejestr, rokMiesiac, kodSkl, walutaSumowania, pPodstDodat);
		}

		/// <summary>
		/// Metoda pobiera sumę skałdnika o kodzie <paramref name="kodSkl"/> z podanego roku kalendarzowego (wszystkich list) w walucie określonej za pomocą parametru <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rok">Rok.</param>
		/// <param name="kodSkl">Kod składnika.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SS_RK(int nrEwid, char rejestr, int rok, string kodSkl, char walutaSumowania)
		{
			return KPWyplatySkladniki.SumujSkladnikZRokuKal_SS_RK(nrEwid, rejestr, rok, kodSkl, walutaSumowania);
		}

		/// <summary>
		/// Metoda pobiera sumę skałdnika o kodzie <paramref name="kodSkl"/> z podanego roku obrachunkowego (wszystkich list) w walucie określonej za pomocą parametru <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rok">Rok.</param>
		/// <param name="kodSkl">Kod składnika.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SS_RO(int nrEwid, char rejestr, int rok, string kodSkl, char walutaSumowania)
		{
			return KPWyplatySkladniki.SumujSkladnikZRokuObrach_SS_RO(nrEwid, rejestr, rok, kodSkl, walutaSumowania);
		}

		/// <summary>
		/// Metoda pobiera sumę skałdnika o kodzie <paramref name="kodSkl"/> z podanego roku wypłaty (wszystkich list) w walucie określonej za pomocą parametru <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rok">Rok.</param>
		/// <param name="kodSkl">Kod składnika.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SS_RN(int nrEwid, char rejestr, int rok, string kodSkl, char walutaSumowania)
		{
			return KPWyplatySkladniki.SumujSkladnikZRokuNal_SS_RN(nrEwid, rejestr, rok, kodSkl, walutaSumowania);
		}
		#endregion

		#region SK
		/// <summary>
		/// Metoda pobiera sumę składników z danej listy dla pracownika wchodzących w skład danego klucza podliczenia listy w walurcie określonej parametrem 
		/// <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc obrachunkowy.</param>
		/// <param name="nrListy">Numer listy.</param>
		/// <param name="kodKlucza">Kod klucza podliczenia listy.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SK_LP(int nrEwid, char rejestr, RokMiesiac rokMiesiac, int nrListy, string kodKlucza, char walutaSumowania, string pnrumowyWyplaty ="")
		{
			// An empty contract number is the default passed on when no contract is given.
			return KPWyplatySkladniki.SumujSkladnikNalDoKluczaListy_SK_LP(nrEwid, rejestr, rokMiesiac, nrListy, kodKlucza, walutaSumowania, pnrumowyWyplaty);
		}

		/// <summary>
		/// Metoda pobiera sumę składników z danej listy dla pracownika wchodzących w skład danego klucza podliczenia listy i przypisanych jednocześnie do danego algorytmu podstawy dodatkowej w walurcie określonej parametrem 
		/// <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc obrachunkowy.</param>
		/// <param name="nrListy">Numer listy.</param>
		/// <param name="kodKlucza">Kod klucza podliczenia listy.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <param name="pPodstDodat">Podstawa dodatkowa.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SK_LP_PodstDodat(int nrEwid, char rejestr, RokMiesiac rokMiesiac, int nrListy, string kodKlucza, char walutaSumowania, char pPodstDodat)
		{
			return KPWyplatySkladniki.SumujSkladnikNalDoKluczaListy_SK_LP_PodstDodat(nrEwid, rejestr, rokMiesiac, nrListy, kodKlucza, walutaSumowania, pPodstDodat);
		}

		/// <summary>
		/// Metoda pobiera sumę składników z podanego miesiąca kalendarzowego (wszystkich list) dla pracownika wchodzących w skład danego klucza podliczenia listy w walurcie określonej parametrem 
		/// <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc obrachunkowy.</param>
		/// <param name="kodKlucza">Kod klucza podliczenia listy.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <param name="listaDoPominiecia">Listy o podanych numerach nie będą sumowane.</param>
		/// <param name="etapWgOsoby">Sumuj składnik wg miesiąca rozliczeń pracownika, nie wg miesiąca rozliczenia. Pracownik może być rozliczany z różnych miejsc pracy w różnych miesiącach. Parametr domyślnie niezaznaczony.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SK_MK(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodKlucza, char walutaSumowania, KluczPaskaLP listaDoPominiecia = null, bool etapWgOsoby = false)
		{
			return KPWyplatySkladniki.SumujSkladnikNalDoKluczaZMcaKal_SK_MK(nrEwid, rejestr, rokMiesiac, kodKlucza, walutaSumowania, listaDoPominiecia, etapWgOsoby);
		}

		/// <summary>
		/// Metoda pobiera sumę składników przypisanych jednocześnie do danego klucza i algorytmu Podstawa dodatkowa z podanego miesiąca kalendarzowego (wszystkich list) dla pracownika wchodzących w skład danego klucza podliczenia listy w walurcie określonej parametrem 
		/// <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc obrachunkowy.</param>
		/// <param name="kodKlucza">Kod klucza podliczenia listy.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <param name="podstDodat">Algorytm podstawy dodatkowej.</param>
		/// <param name="nrListyDoPominiecia">Listy o podanym numerze nie będą sumowane.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal PodstDodat_SK_MK(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodKlucza, char walutaSumowania, char podstDodat, int? nrListyDoPominiecia = null)
		{
			return KPWyplatySkladniki.SumujSkladnikNalDoKluczaZMcaKalPodstDodat_SK_MK(nrEwid, rejestr, rokMiesiac, kodKlucza, walutaSumowania, podstDodat, nrListyDoPominiecia);
		}
		/// <summary>
		/// Metoda pobiera sumę składników z podanego miesiąca obrachunkowego (wszystkich list) dla pracownika wchodzących w skład danego klucza podliczenia listy w walurcie określonej parametrem 
		/// <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc obrachunkowy.</param>
		/// <param name="kodKlucza">Kod klucza podliczenia listy.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <param name="pNrListyDoPominiecia">Listy o podanym numerze nie będą sumowane.</param>
		/// <param name="pOpisPozycjiDoPominiecia">Składniki o tej nazwie nie będą sumowane.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SK_MO(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodKlucza, char walutaSumowania, int pNrListyDoPominiecia = -1, string pOpisPozycjiDoPominiecia = null)
		{
			// By default -1 is passed for the list to skip, and null for the item description to
			// skip.
			return KPWyplatySkladniki.SumujSkladnikNalDoKluczaZMcaObrach_SK_MO(nrEwid, rejestr, rokMiesiac, kodKlucza, walutaSumowania, pNrListyDoPominiecia, pOpisPozycjiDoPominiecia);
		}

		/// <summary>
		/// Metoda pobiera sumę składników z podanego miesiąca obrachunkowego (wszystkich list) dla pracownika wchodzących w skład danego klucza podliczenia listy w walurcie określonej parametrem 
		/// <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc obrachunkowy.</param>
		/// <param name="kodKlucza">Kod klucza podliczenia listy.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <param name="pNrListyDoPominiecia">Listy o podanym numerze nie będą sumowane.</param>
		/// <param name="pOpisPozycjiDoPominiecia">Składniki o tej nazwie nie będą sumowane.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SK_MO(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodKlucza, char walutaSumowania, int pNrListyDoPominiecia, char podstDodat, string pOpisPozycjiDoPominiecia = null)
		{
			// The description and the extra base are passed in a different order from this
			// method's parameters, so their positions must match the overload that is called.
			return KPWyplatySkladniki.SumujSkladnikNalDoKluczaZMcaObrach_SK_MO(nrEwid, rejestr, rokMiesiac, kodKlucza, walutaSumowania, pNrListyDoPominiecia, pOpisPozycjiDoPominiecia, podstDodat);
		}
		/// <summary>
		/// Metoda pobiera sumę składników z podanego miesiąca wypłaty (wszystkich list) dla pracownika wchodzących w skład danego klucza podliczenia listy w walurcie określonej parametrem 
		/// <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc wypłaty.</param>
		/// <param name="kodKlucza">Kod klucza podliczenia listy.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <param name="nrListyDoPominiecia">Listy o podanym numerze nie będą sumowane.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SK_MN(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodKlucza, char walutaSumowania, int? nrListyDoPominiecia = null)
		{
			return KPWyplatySkladniki.SumujSkladnikNalDoKluczaZMcaNal_SK_MN(nrEwid, rejestr, rokMiesiac, kodKlucza, walutaSumowania, nrListyDoPominiecia);
		}

		/// <summary>
		/// Metoda pobiera sumę składników z podanego miesiąca wypłaty (wszystkich list) dla pracownika wchodzących w skład danego klucza podliczenia listy w walurcie określonej parametrem 
		/// <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc wypłaty.</param>
		/// <param name="kodKlucza">Kod klucza podliczenia listy.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <param name="podstDodat">Algorytm - podstawa dodatkowa.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SK_MN(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodKlucza, char walutaSumowania, char podstDodat)
		{
			return KPWyplatySkladniki.SumujSkladnikNalDoKluczaZMcaNal_SK_MN(nrEwid, rejestr, rokMiesiac, kodKlucza, walutaSumowania, podstDodat);
		}

		/// <summary>
		/// Metoda pobiera sumę składników z podanego roku kalendarzowego (wszystkich list) dla pracownika wchodzących w skład danego klucza podliczenia listy w walurcie określonej parametrem 
		/// <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rok">Rok.</param>
		/// <param name="kodKlucza">Kod klucza podliczenia listy.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <param name="listaDoPominiecia">Listy o podanym numerze nie będą sumowane.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SK_RK(int nrEwid, char rejestr, int rok, string kodKlucza, char walutaSumowania, KluczPaskaLP listaDoPominiecia = null)
		{
			return KPWyplatySkladniki.SumujSkladnikNalDoKluczaZRokuKal_SK_RK(nrEwid, rejestr, rok, kodKlucza, walutaSumowania, listaDoPominiecia);
		}

		/// <summary>
		/// Metoda pobiera sumę składników z podanego roku obrachunkowego (wszystkich list) dla pracownika wchodzących w skład danego klucza podliczenia listy w walurcie określonej parametrem 
		/// <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rok">Rok.</param>
		/// <param name="kodKlucza">Kod klucza podliczenia listy.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SK_RO(int nrEwid, char rejestr, int rok, string kodKlucza, char walutaSumowania)
		{
			return KPWyplatySkladniki.Sumuj_SK_RO(nrEwid, rejestr, rok, kodKlucza, walutaSumowania);
		}

		/// <summary>
		/// Metoda pobiera sumę składników z podanego roku wypłaty (wszystkich list) dla pracownika wchodzących w skład danego klucza podliczenia listy w walurcie określonej parametrem 
		/// <paramref name="walutaSumowania"/>.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rok">Rok wypłaty.</param>
		/// <param name="kodKlucza">Kod klucza podliczenia listy.</param>
		/// <param name="walutaSumowania">Waluta sumowania.</param>
		/// <returns>Suma składnika o podanym kodzie.</returns>
		public decimal SK_RN(int nrEwid, char rejestr, int rok, string kodKlucza, char walutaSumowania)
		{
			return KPWyplatySkladniki.SumujSkladnikNalDoKluczaZRokuNal_SK_RN(nrEwid, rejestr, rok, kodKlucza, walutaSumowania);
		}
		#endregion
		#region SP
		/// <summary>
		/// Metoda pobiera sumę składników z podanej listy dla pracownika wchodzących w skład danego rodzaju przychodu.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc obrachunkowy.</param>
		/// <param name="nrListy">Numer listy.</param>
		/// <param name="kodPrzych">Kod rodzaju przychodu.</param>
		/// <returns>Suma składników należących do danego rodzaju przychodu i wypłaconych w podanej liście</returns>
		public decimal SP_LP(int nrEwid, char rejestr, RokMiesiac rokMiesiac, int nrListy, string kodPrzych)
		{
			return KPWyplatySkladniki.SumujSkladnikZJednejListyKodPrzych_SP_LP(nrEwid, rejestr, rokMiesiac, nrListy, kodPrzych);
		}

		/// <summary>
		/// Metoda pobiera sumę składników z podanej listy dla pracownika wchodzących w skład danego rodzaju przychodu.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc obrachunkowy.</param>
		/// <param name="kodPrzych">Kod rodzaju przychodu.</param>
		/// <param name="listaDoPominiecia">Listy o podanym numerze nie będą sumowane.</param>
		/// <returns>Suma składników należących do danego rodzaju przychodu i wypłaconych w podanej liście</returns>
		public decimal SP_MK(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodPrzych, KluczPaskaLP listaDoPominiecia)
		{
			return KPWyplatySkladniki.SumujSkladnikKodPrzychZMcaKal_SP_MK(nrEwid, rejestr, rokMiesiac, kodPrzych, listaDoPominiecia);
		}

		/// <summary>
		/// Metoda pobiera sumę składników z podanego miesiąca obrachunkowego (wszystkich list) dla pracownika wchodzących w skład danego rodzaju przychodu.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc obrachunkowy.</param>
		/// <param name="kodPrzych">Kod rodzaju przychodu.</param>
		/// <returns>Suma składników należących do danego rodzaju przychodu i wypłaconych w podanej liście</returns>
		public decimal SP_MO(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodPrzych)
		{
			return KPWyplatySkladniki.SumujSkladnikKodPrzychZMcaObrach_SP_MO(nrEwid, rejestr, rokMiesiac, kodPrzych);
		}
		/// <summary>
		/// Metoda pobiera sumę składników z podanego roku kalendarzowego (wszystkich list) dla pracownika wchodzących w skład danego rodzaju przychodu.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rok">Rok.</param>
		/// <param name="kodPrzych">Kod rodzaju przychodu.</param>
		/// <returns>Suma składników należących do danego rodzaju przychodu i wypłaconych w podanej liście</returns>
		public decimal SP_RK(int nrEwid, char rejestr, int rok, string kodPrzych)
		{
			return KPWyplatySkladniki.SumujSkladnikKodPrzychZRokuKal_SP_RK(nrEwid, rejestr, rok, kodPrzych);
		}

		/// <summary>
		/// Metoda pobiera sumę składników z podanego roku obrachunkowego (wszystkich list) dla pracownika wchodzących w skład danego rodzaju przychodu.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rok">Rok.</param>
		/// <param name="kodPrzych">Kod rodzaju przychodu.</param>
		/// <returns>Suma składników należących do danego rodzaju przychodu i wypłaconych w podanej liście</returns>
		public decimal SP_RO(int nrEwid, char rejestr, int rok, string kodPrzych)
		{
			return KPWyplatySkladniki.SumujSkladnikKodPrzychZRokuObrach_SP_RO(nrEwid, rejestr, rok, kodPrzych);
		}
		#endregion
		#region SSOB
		/// <summary>
		/// Funkcja sumująca składniki przekazane w parametrze.
		/// </summary>
		/// <param name="kodSkl">Kod składnika, którego suma będzie liczona.</param>
		/// <param name="walutaSumowania">Znak waluty sumowania.</param>
		/// <param name="robSkladniki">Tabela składników stosowana przy obliczeniach w algorytmie.</param>
		/// <returns>Zwraca sumę składników o kodzie <paramref name="kodSkl"/>.</returns>
		public decimal SS_OB(string kodSkl, char walutaSumowania, DataTable robSkladniki)
		{
			decimal suma = 0;
			// The measure is looked up once for the code, because every summed row has this same
			// code.
			char rodzMiEw = XSlSkPl.DajRodzajMiaryEw(kodSkl);
			foreach (DataRow row in robSkladniki.Rows)
			{
				if ((string)row["KodSkPl"] == kodSkl)
				{
					// Only components measured as 'W' depend on walutaSumowania. All others add
					// WartoscLP, whatever currency is requested.
					if (rodzMiEw != 'W')
						suma = suma + (decimal)row["WartoscLP"];
					else if (walutaSumowania == 'B')
						suma = suma + (decimal)row["WartoscBilansowa"];
					else
						suma = suma + (decimal)row["WartoscWalutyLP"];
				}
			}
			return suma;
		}

		/// <summary>
		/// Funkcja sumująca składniki o podonym kodzie dla pracownika i podstawy dodatkowej.
		/// </summary>
		/// <param name="kodSkl">Kod składnika, którego suma będzie liczona.</param>
		/// <param name="walutaSumowania">Znak waluty sumowania.</param>
		/// <param name="pPodsDodat">Kod podstawy dodatkowej.</param>
		/// <param name="robSkladniki">Tabela składników stosowana przy obliczeniach w algorytmie.</param>
		/// <returns>Zwraca sumę składników o kodzie <paramref name="kodSkl" /> wchodzących 
		/// z podstawy dodatkowej <paramref name="pPodsDodat" />.</returns>
		public decimal SS_OB1(string kodSkl, char walutaSumowania, char pPodsDodat, DataTable robSkladniki)
		{
			decimal suma = 0;
			// The measure is looked up once, since every summed row has the code kodSkl.
			char rodzMiEw = XSlSkPl.DajRodzajMiaryEw(kodSkl);
			foreach (DataRow row in robSkladniki.Rows)
			{
				// Both values are compared as strings. A DBNull in PodstDodat becomes an empty
				// string, so such rows never match.
				if (row["PodstDodat"].ToString() == pPodsDodat.ToString() && (string)row["KodSkPl"] == kodSkl)
				{
					if (rodzMiEw != 'W')
						suma = suma + (decimal)row["WartoscLP"];
					else if (walutaSumowania == 'B')
						suma = suma + (decimal)row["WartoscBilansowa"];
					else
						suma = suma + (decimal)row["WartoscWalutyLP"];
				}
			}
			return suma;
		}

		/// <summary>
		/// Funkcja sumująca składniki wchodzące w skład klucza o podanym kodzie dla pracownika.
		/// </summary>
		/// <param name="kodKlucza">Kod sumowanego klucza.</param>
		/// <param name="walutaSumowania">Znak waluty sumowania.</param>
		/// <returns>Zwraca sumę składników wchodzących w skład klucza <paramref name="kodKlucza"/>.</returns>
		public decimal SK_OB(string kodKlucza, char walutaSumowania, DataTable robSkladniki)
		{
			decimal suma = 0;
			// Each component of the key is mapped to its measure. Components outside the key add
			// nothing.
			Dictionary<string, char> listaSkladnikowZMiaraEw = KPOpisKlZal.DajKodySkladnikowDlaKlZalWrazZMiaraEwid(kodKlucza);
			// Components that belong to key "0000003" are subtracted instead of added. This
			// applies only when their measure is 'W'.
			string[] skladnikiSumOdchCzasu = KPOpisKlZal.DajKodySkladnikowDlaKlZal("0000003");

			foreach (DataRow row in robSkladniki.Rows)
			{
				string kodSkladnika = row["KodSkPl"].ToString();
				char miaraEwid;
				if (listaSkladnikowZMiaraEw.TryGetValue(kodSkladnika, out miaraEwid))
				{
					// Components with a measure other than 'W' always add WartoscLP. For them
					// walutaSumowania has no effect.
					if (miaraEwid != 'W')
						suma += (decimal)row["WartoscLP"];
					else
					{
						// The multiplier starts at 1 and becomes -1 on the first match with the
						// "0000003" list. For example, a balance value of 40 for such a component
						// lowers the sum by 40.
						int mnoznik = 1;
						for (int i = 0; i < skladnikiSumOdchCzasu.Length; i++)
						{
							if (kodSkladnika == skladnikiSumOdchCzasu[i])
							{
								mnoznik = -1;
								break;
							}
						}
						// 'B' picks the balance value. Any other character picks the value in the
						// list's currency.
						if (walutaSumowania == 'B')
							suma += decimal.Parse(row["WartoscBilansowa"].ToString()) * mnoznik;
						else
							suma += decimal.Parse(row["WartoscWalutyLP"].ToString()) * mnoznik;
					}
				}
			}
			return suma;
		}

		/// <summary>
		/// Funkcja sumująca składniki podlegające dodaniu do podanego w paramertrze rodzjau przychodu dla pracownika. 
		/// Kwota musi być przeliczona na PLN.
		/// </summary>
		/// <param name="kodPrzych">Kod przychodu. Jeżeli kod nie zostanie podany zostaną zsumowane wszystkie składniki podlegające
		/// indywidualnej oceny pod kontem limitowania, dla pierwszego kodu rodzaju przychodu z nich wynikającego.</param>
		/// <param name="robSkladniki">Tabela składników stosowana przy obliczeniach w algorytmie.</param>
		/// <returns>Zwraca sumę składników o kodzie <paramref name="kodPrzych"/>.</returns>
		public decimal SP_OB(string kodPrzych, DataTable robSkladniki)
		{

			bool bez;
			// The flag that says whether any components matched is thrown away here, and only the
			// sum is returned.
			return SP_OB(kodPrzych, robSkladniki, out bez);

		}

		/// <summary>
		/// Funkcja sumująca składniki podlegające dodaniu do podanego w paramertrze rodzjau przychodu dla pracownika. 
		/// Kwota musi być przeliczona na PLN.
		/// </summary>
		/// <param name="kodPrzych">Kod przychodu. Jeżeli kod nie zostanie podany zostaną zsumowane wszystkie składniki podlegające
		/// indywidualnej oceny pod kontem limitowania, dla pierwszego kodu rodzaju przychodu z nich wynikającego.</param>
		/// <param name="robSkladniki">Tabela składników stosowana przy obliczeniach w algorytmie.</param>
		/// <returns>Zwraca sumę składników o kodzie <paramref name="kodPrzych"/>.</returns>
		public decimal SP_OB(string kodPrzych, DataTable robSkladniki, out bool wystepowalySkladniki)
		{
			decimal wynik = 0;
			wystepowalySkladniki = false;
			DataTable robSlRodzPrzych = new DataTable();
			// A null or empty code both mean that the income types are taken from the dictionary
			// for the register.
			bool przypisany = kodPrzych != null && kodPrzych.Length > 0;
			if (!przypisany)
			{
				// When no income code is given, the register comes from the first working row. In
				// that case robSkladniki must hold at least one row.
				robSlRodzPrzych = KPSlRodzPrzy.DajObiektyDlaRejestruTypPodatkuZ(robSkladniki.Rows[0]["RejestrLP"].ToString());
				// If no income type matches the register, the result is 0 and wystepowalySkladniki
				// stays false.
				if (robSlRodzPrzych == null || robSlRodzPrzych.Rows.Count <= 0)
					return wynik;
			}
			// With a code given, the loop body runs exactly once for that code. Without one, it
			// runs once for every income type row from robSlRodzPrzych, and all the matches are
			// added into the same total.
			int i = 0;
			do
			{
				// The next code is taken here, and i moves forward here only. That bounds the loop
				// by the row count of robSlRodzPrzych.
				if (!przypisany)//dla kazdego rodzaju przychodu pasujacego do kryteriow z tabeli w parametrze
				{
					kodPrzych = KPSlRodzPrzy.DataRow2KPSlRodzPrzy(robSlRodzPrzych.Rows[i]).kodPrzych;
					i++;
				}
				KodOpis[] skladnikiKodPrzych = XSlSkPl.DajSkladnikiDlaKodPrzych(kodPrzych);
				// The lookup below uses a binary search, so the codes are sorted by Kod first. If
				// this sort is removed, or its ordering no longer matches the ordering
				// BinarySearch uses for KodOpis, matching components can go unfound and drop out
				// of the sum.
				Array.Sort(skladnikiKodPrzych, delegate(KodOpis kodOpis1, KodOpis kodOpis2) { return string.Compare(kodOpis1.Kod, kodOpis2.Kod); });
				KodOpis szukanyKO = new KodOpis();
				foreach (DataRow row in robSkladniki.Rows)
				{
					// Only the code is filled in for the search. The description of the searched
					// item stays empty.
					szukanyKO.Kod = (string)row["KodSkPl"];
					if (Array.BinarySearch(skladnikiKodPrzych, szukanyKO) >= 0)
					{
						// This is set when at least one component matched, even if the amounts add
						// up to zero. Callers can use it to tell an empty match from a zero sum.
						wystepowalySkladniki = true;
						// The balance value is always used here, with no currency choice, because
						// the amount has to be in PLN.
						wynik += (decimal)row["WartoscBilansowa"];
					}
				}
			} while (!przypisany && i < robSlRodzPrzych.Rows.Count);//pierwszy kod z robSlRodzPrzych pasujący do kryteriow jest przypisany
			return wynik;
		}
		#endregion
		#region SKA
		/// <summary>
		/// Metoda pobiera z listy sumę absencji przekazanej w argumentach którą można łączyć z podanym kluczem.
		/// Zwracana w godzinach. Tam gdzie może się pojawić normalizowana wartość nie jest pobierana.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc obrachunkowy.</param>
		/// <param name="nrListy">Numer listy.</param>
		/// <param name="kodKlucza">Kod klucza, opis składniki.</param>
		/// <returns>Sumę absencji przekazanej w argumentach którą można łączyć z podanym kluczem z podanej listy.</returns>
		public decimal SKA_LP(int nrEwid, char rejestr, RokMiesiac rokMiesiac, int nrListy, string kodKlucza)
		{
			return KPWyplatySkladniki.SumujGodzinyAbsNalDoKluczaListy_SKA_LP(nrEwid, rejestr, rokMiesiac, nrListy, kodKlucza);
		}

		/// <summary>
		/// Metoda pobiera z miesiąca obrachunkowego sumę absencji przekazanej w argumentach którą można łączyć z podanym kluczem.
		/// Zwracana w godzinach. Tam gdzie może się pojawić normalizowana wartość nie jest pobierana.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc obrachunkowy.</param>
		/// <param name="kodKlucza">Kod klucza, opis składniki.</param>
		/// <param name="nrListyDoPominiecia">Numer listy, który mają być pominięte.</param>
		/// <returns>Sumę absencji przekazanej w argumentach którą można łączyć z podanym kluczem.</returns>
		public decimal SKA_MO(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodKlucza, int? nrListyDoPominiecia)
		{
			return KPWyplatySkladniki.SumujGodzinyAbsNalDoKluczaZMcaObrach_SKA_MO(nrEwid, rejestr, rokMiesiac, kodKlucza, nrListyDoPominiecia);
		}

		/// <summary>
		/// Metoda pobiera z miesiąca kalendarzowego sumę absencji przekazanej w argumentach którą można łączyć z podanym kluczem.
		/// Zwracana w godzinach. Tam gdzie może się pojawić normalizowana wartość nie jest pobierana.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc obrachunkowy.</param>
		/// <param name="kodKlucza">Kod klucza, opis składniki.</param>
		/// <param name="nrListyDoPominiecia">Numer listy, który mają być pominięte.</param>
		/// <returns>Sumę absencji przekazanej w argumentach którą można łączyć z podanym kluczem.</returns>
		public decimal SKA_MK(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodKlucza, int? nrListyDoPominiecia)
		{
			return KPWyplatySkladniki.SumujGodzinyAbsNalDoKluczaZMcaKal_SKA_MK(nrEwid, rejestr, rokMiesiac, kodKlucza, nrListyDoPominiecia);
		}

		/// <summary>
		/// Metoda pobiera z miesiąca wypłaty sumę absencji przekazanej w argumentach którą można łączyć z podanym kluczem.
		/// Zwracana w godzinach. Tam gdzie może się pojawić normalizowana wartość nie jest pobierana.
		/// </summary>
		/// <param name="nrEwid">Numer ewidencyjny pracownika.</param>
		/// <param name="rejestr">Rejestr listy płac.</param>
		/// <param name="rokMiesiac">Rok i miesiąc obrachunkowy.</param>
		/// <param name="kodKlucza">Kod klucza, opis składniki.</param>
		/// <param name="nrListyDoPominiecia">Numer listy, który mają być pominięte.</param>
		/// <returns>Sumę absencji przekazanej w argumentach którą można łączyć z podanym kluczem.</returns>
		public decimal SKA_MN(int nrEwid, char rejestr, RokMiesiac rokMiesiac, string kodKlucza, int? nrListyDoPominiecia)
		{
			return KPWyplatySkladniki.SumujGodzinyAbsNalDoKluczaZMcaNal_SKA_MN(nrEwid, rejestr, rokMiesiac, kodKlucza, nrListyDoPominiecia);
		}

		/// <summary>
		/// Funkcja sumująca absencje, absencje sprzed zatrudnenia oraz zaległości wchodzące w skład klucza o podanym kodzie dla pracownika.
		/// </summary>
		/// <param name="kodKlucza">Kod sumowanego klucza.</param>
		/// <returns>Zwraca sumę składników wchodzących w skład klucza <paramref name="kodKlucza"/>.</returns>
		public decimal SKA_OB(string kodKlucza, DataTable robSkladniki)
		{
			decimal suma = 0;
			Dictionary<string, char> listaSkladnikowZMiaraEw = KPOpisKlZal.DajKodySkladnikowDlaKlZalWrazZMiaraEwid(kodKlucza);
			foreach (DataRow row in robSkladniki.Rows)
			{
				string kodSkladnika = row["KodSkPl"].ToString();
				// Only membership in the key matters here. The measure stored in the dictionary is
				// ignored, and every match adds its absence hours.
				if (listaSkladnikowZMiaraEw.ContainsKey(kodSkladnika))
				{
					// The hours are parsed from the text form of the cell, so the column must hold
					// a value that parses as a decimal.
					suma += decimal.Parse(row["GodzRobAbsencji"].ToString());
				}
			}
			return suma;
		}
		#endregion
		#region Przelicznia
		/// <summary>
		/// Metoda oblicza wartość numeryczną wyrażenia przekazanego jako parametr.
		/// </summary>
		/// <param name="wyrazenie">Wyrażenie. Ułamki należy oddzielać kropkami.</param>
		/// <param name="parametry">Opcjonalne parametry.</param>
		public decimal KPObliczWyrazenie(string wyrazenie, Dictionary<string, decimal> parametry = null)
		{
			// A comma is rejected outright rather than converted. The only decimal separator
			// accepted in the expression is a dot.
			if (wyrazenie.Contains(","))
			{
				throw new ArgumentException("Wyrażenie nie może zawierać znaku ','. Użyj znaku '.' aby oddzielić część ułamkową od części całkowitej.");
			}
			
			StringBuilder formula = new StringBuilder(wyrazenie.Length);
			// Square and curly brackets become round ones, so formulas may nest with any of the
			// three kinds. For example, "[2*{1+3}]" is evaluated as "(2*(1+3))".
			for (int i = 0; i < wyrazenie.Length; i++)
			{
				switch (wyrazenie[i])
				{
					case '[':
					case '{':
						formula.Append('(');
						break;
					case ']':
					case '}':
						formula.Append(')');
						break;
					default:
						formula.Append(wyrazenie[i]);
						break;
				}
			}

			// The evaluator takes parameters as objects, so the decimal values are copied into a
			// new dictionary. Null parameters stay null.
			Dictionary<string, object> p = null;
			if (parametry != null)
			{
				p = new Dictionary<string, object>();
				foreach (var pm in parametry.Keys)
				{
					p.Add(pm, parametry[pm]);
				}
			}
			// The evaluator's result is parsed back to decimal through its text form.
			return decimal.Parse(Math2.ObliczWyrazenie(formula.ToString(), p).ToString());
		}

		/// <summary>
		/// Metoda sprawdza czy wyrażenie przekazane jako parametr jest poprawne.
		/// </summary>
		/// <param name="wyrazenie">Wyrażenie. Ułamki należy oddzielać kropkami.</param>
		/// <param name="parametry">Opcjonalne parametry.</param>
		public bool KPSprawdzWyrazenie(string wyrazenie, Dictionary<string, decimal> parametry = null)
		{
			// The same comma rule and bracket conversion as in KPObliczWyrazenie are applied here,
			// so that a formula which passes this check is handled the same way when it is
			// evaluated.
			if (wyrazenie.Contains(","))
			{
				throw new ArgumentException("Wyrażenie nie może zawierać znaku ','. Użyj znaku '.' aby oddzielić część ułamkową od części całkowitej.");
			}

			StringBuilder formula = new StringBuilder(wyrazenie.Length);
			for (int i = 0; i < wyrazenie.Length; i++)
			{
				switch (wyrazenie[i])
				{
					case '[':
					case '{':
						formula.Append('(');
						break;
					case ']':
					case '}':
						formula.Append(')');
						break;
					default:
						formula.Append(wyrazenie[i]);
						break;
				}
			}

			Dictionary<string, object> p = null;
			if (parametry != null)
			{
				p = new Dictionary<string, object>();
				foreach (var pm in parametry.Keys)
				{
					p.Add(pm, parametry[pm]);
				}
			}
			// Only the validity of the formula is returned here. No value is computed.
			return Math2.SprawdzWyrazenie(formula.ToString(), p);
		}
		#endregion

		/// <summary>
		/// Obsługuje zaokrąglanie po kwotach składników.
		/// </summary>
		/// <param name="kodSkl">Symbol składnika.</param>
		/// <param name="wartosc">Kwota poddana zaokrągleniu.</param>
		/// <returns>Zaokrąglona wartość.</returns>
		public decimal KPAlg_ZaokrWyniku(string kodSkl, decimal wartosc)
		{
			XSlSkPl skladnik = XSlSkPl.DajObiekt(kodSkl);
			decimal dokladnosc = 0.01m;
			decimal wynik;

			// An unknown component code is an error. It is not rounded with default settings.
			if (skladnik == null)
				throw new ArgumentException("Brak składnika o podanym kodzie: " + kodSkl);

			// A null or zero precision in the dictionary falls back to 0.01. Rounding to a step of
			// zero would have no meaning.
			if (skladnik.dokladnosc != null && skladnik.dokladnosc != 0)
				dokladnosc = skladnik.dokladnosc.Value;

			// The sign is removed before rounding and put back afterwards. That way '+' and '-'
			// act on the size of the amount, so results are mirror images around zero: -x rounds
			// to the negative of what x rounds to.
			bool minus = wartosc < 0;

			if (minus)
				wartosc *= -1;

			// A rounding method other than '+' or '-', or none at all, uses ordinary mathematical
			// rounding.
			if (skladnik.metodaZaokr != null)
				switch (skladnik.metodaZaokr.Value)
				{
					case '+':
						wynik = Math2.ZaokraglijWGore(wartosc, dokladnosc);
						break;
					case '-':
						wynik = Math2.ZaokraglijWDol(wartosc, dokladnosc);
						break;
					default:
						wynik = Math2.ZaokraglijMat(wartosc, dokladnosc);
						break;
				}
			else
				wynik = Math2.ZaokraglijMat(wartosc, dokladnosc);

			if (minus)
				wynik *= -1;

			return wynik;
		}

		/// <summary>
		/// Wykonywanie kontroli wyniku składnika z algorytmu na zasadach określonych w parametrze przekazywanym do algorytmu.
		/// </summary>
		/// <param name="kpAlgorytm">Algorytm, którego składnik kontrolujemy.</param>
		/// <param name="pKPWS">Składnik listy płac, kontrolowany.</param>
		/// <param name="pDataWyplaty">Data wplaty w wysylanego składnika.</param>
		/// <param name="pRobSkladniki">Tabela składników stosowana przy obliczeniach w algorytmie w której 
		/// umieszczona jest zawsze linia składnika do kontroli.</param>
		/// <returns>Wynik po kontroli.</returns>
		public decimal KPAlg_KontrolujWynik(KPAlgorytmy kpAlgorytm, KPWyplatySkladniki pKPWS, DateTime pDataWyplaty, DataTable pRobSkladniki, decimal wynik)
		{
			// Checking is skipped when the result is already zero, or when the algorithm does not
			// ask for checking. In both cases the result comes back unchanged.
			if (kpAlgorytm.kontrolujWynik.Value && wynik != 0)
			{
				// The time-based check runs first, and it may change the result through ref. The
				// range check below then works on that changed value, so the two calls cannot swap
				// places without changing the outcome.
				KPAlg_KontrolujWynik_T(pKPWS.nrEwid.Value, pKPWS.rejestrLP.Value, new RokMiesiac(pKPWS.rokObrach.Value, pKPWS.mcObrach.Value), pDataWyplaty, kpAlgorytm.kodSkladn, kpAlgorytm.okresKontrolny.Value, pKPWS.nrListy.Value, ref wynik);
				KPAlg_KontrolujWynik_S(kpAlgorytm.sklZakresuWyniku, pKPWS.nrEwid.Value, pKPWS.rejestrLP.Value, new RokMiesiac(pKPWS.rokObrach.Value, pKPWS.mcObrach.Value), pKPWS.nrListy.Value, ref wynik, pRobSkladniki);
			}
			return wynik;
		}
		
		#endregion
	}
}
