using System.Web;

namespace Infra.KP.FormularzeZUS_2_2
{
	/// <summary>
	/// Obiekt przechowujący informacje o pojedynczej pozycji w deklaracji RCA.
	/// </summary>
	public class ZUS_RCA_Item : FormularzZUS_Osoba
	{
		/// <summary>
		/// Numer kategorii zatrudnionego (właściwy dla ubezpieczeń emerytalnego i rentowych, 
		/// ubezpieczenia chorobowego i wypadkowego oraz funduszu emerytur pomostowych).
		/// </summary>
		internal string kodTytuluUb_B_P1;
		/// <summary>
		/// Informacja o przekroczeniu wskaźnika zgłoszonego w deklaracji ZUS IWA, uprawniającego płatnika składek 
		/// do zaliczenia za dany miesiąc zgłoszonych w deklaracji ZUS IWA ubezpieczonych w wymiarze średnim i dużym 
		/// do grupy ubezpieczonych w wymiarze małym.
		/// </summary>
		internal string kodPrzekroczenia_B_P2;
		/// <summary>
		/// Wymiar czasu pracy.
		/// </summary>
		internal string wymiarCzasuPracy_B_P3;
		/// <summary>
		/// Kwota podstawy wymiaru składek na ubezpieczenia emerytalne i rentowe.
		/// </summary>
		internal decimal podstawaWymiaruSklUbER_B_P4;
		/// <summary>
		/// Kwota podstawy wymiaru składki na ubezpieczenie chorobowe.
		/// </summary>
		internal decimal podstawaWymiaruSklUbC_B_P5;
		/// <summary>
		/// Kwota podstawy wymiaru składki na ubezpieczenie wypadkowe.
		/// </summary>
		internal decimal podstawaWymiaruSklUbW_B_P6;
		/// <summary>
		/// Kwota składki na ubezpieczenie emerytalne.
		/// </summary>
		internal decimal kwotaSkladkaUbEUb_B_P7;
		/// <summary>
		/// Kwota składki na ubezpieczenie rentowe.
		/// </summary>
		internal decimal kwotaSkladkaUbRUb_B_P8;
		/// <summary>
		/// Kwota składki na ubezpieczenie chorobowe.
		/// </summary>
		internal decimal kwotaSkladkaUbCUb_B_P9;
		/// <summary>
		/// Kwota składki na ubezpieczenie wypadkowe.
		/// </summary>
		internal decimal kwotaSkladkaUbWUb_B_P10;
		/// <summary>
		/// Kwota składki na ubezpieczenie emerytalne, podlegającej opłaceniu przez płatnika.
		/// </summary>
		internal decimal kwotaSkladkaUbEPl_B_P11;
		/// <summary>
		/// Kwota składki na ubezpieczenie rentowe, podlegającej opłaceniu przez płatnika.
		/// </summary>
		internal decimal kwotaSkladkaUbRPl_B_P12;
		/// <summary>
		/// Kwota składki na ubezpieczenie chorobowe, podlegającej opłaceniu przez płatnika.
		/// </summary>
		internal decimal kwotaSkladkaUbCPl_B_P13;
		/// <summary>
		/// Kwota składki na ubezpieczenie wypadkowe, podlegającej opłaceniu przez płatnika.
		/// </summary>
		internal decimal kwotaSkladkaUbWPl_B_P14;
		/// <summary>
		/// Kwota składki na ubezpieczenie emerytalne, podlegającej obniżeniu.
		/// </summary>
		internal decimal kwotaSkladkaUbEBp_B_P15;
		/// <summary>
		/// Kwota składki na ubezpieczenie rentowe, podlegającej obniżeniu.
		/// </summary>
		internal decimal kwotaSkladkaUbRBp_B_P16;
		/// <summary>
		/// Kwota składki na ubezpieczenie chorobowe, podlegającej obniżeniu.
		/// </summary>
		internal decimal kwotaSkladkaUbCBp_B_P17;
		/// <summary>
		/// Kwota składki na ubezpieczenie wypadkowe, podlegającej obniżeniu.
		/// </summary>
		internal decimal kwotaSkladkaUbWBp_B_P18;
		/// <summary>
		/// Kwota składki na ubezpieczenie emerytalne, finansowanej z funduszu emerytur pomostowych.
		/// </summary>
		internal decimal kwotaSkladkaUbEPF_B_P19;
		/// <summary>
		/// Kwota składki na ubezpieczenie rentowe, finansowanej z funduszu emerytur pomostowych.
		/// </summary>
		internal decimal kwotaSkladkaUbRPF_B_P20;
		/// <summary>
		/// Kwota składki na ubezpieczenie chorobowe, finansowanej z funduszu emerytur pomostowych.
		/// </summary>
		internal decimal kwotaSkladkaUbCPF_B_P21;
		/// <summary>
		/// Kwota składki na ubezpieczenie wypadkowe, finansowanej z funduszu emerytur pomostowych.
		/// </summary>
		internal decimal kwotaSkladkaUbWPF_B_P22;
		/// <summary>
		/// Kwota składki na ubezpieczenie emerytalne, finansowanej z funduszu gwarantowanych 
		/// świadczeń pracowniczych.
		/// </summary>
		internal decimal kwotaSkladkaUbEFK_B_P23;
		/// <summary>
		/// Kwota składki na ubezpieczenie rentowe, finansowanej z funduszu gwarantowanych
		/// świadczeń pracowniczych.
		/// </summary>
		internal decimal kwotaSkladkaUbRFK_B_P24;
		/// <summary>
		/// Kwota składki na ubezpieczenie chorobowe, finansowanej z funduszu gwarantowanych
		/// świadczeń pracowniczych.
		/// </summary>
		internal decimal kwotaSkladkaUbCFK_B_P25;
		/// <summary>
		/// Kwota składki na ubezpieczenie wypadkowe, finansowanej z funduszu gwarantowanych
		/// świadczeń pracowniczych.
		/// </summary>
		internal decimal kwotaSkladkaUbWFK_B_P26;
		/// <summary>
		/// Podstawa wymiaru składki za zatrudnionego zwolnionego lub uwolnionego 
		/// od obowiązku opłacania składek na ubezpieczenia społeczne.
		/// </summary>
		internal decimal kwotaObnizeniaPodstWym_B_P27;
		/// <summary>
		/// Łączna kwota składek na ubezpieczenia społeczne (kol. 7+8+9+10).
		/// </summary>
		internal decimal lacznaKwotaSkladek_B_P28;
		/// <summary>
		/// Kwota podstawy wymiaru składek na pracownicze ubezpieczenia 
		/// za zatrudnionego zwolnionego lub uwolnionego od obowiązku 
		/// opłacania składek na ubezpieczenia społeczne.
		/// </summary>
		internal decimal podstawaWymiaruSklUbZ_C_P1;
		/// <summary>
		/// Kwota składek na pracownicze ubezpieczenia płatnika.
		/// </summary>
		internal decimal kwotaNaleznejSkladki_Pl_C_P2;
		/// <summary>
		/// Kwota składek płatnika podlegająca obniżeniu.
		/// </summary>
		internal decimal kwotaNaleznejSkladki_Bp_C_P3;
		/// <summary>
		/// Kwota składek na pracownicze ubezpieczenia ubezpieczonego.
		/// </summary>
		internal decimal kwotaNaleznejSkladki_Ub_C_P4;
		/// <summary>
		/// Kwota składek finansowanych ze środków funduszu gwarantowanych świadczeń pracowniczych. 
		/// </summary>
		internal decimal kwotaNaleznejSkladki_FK_C_P5;
		/// <summary>
		/// Kwota wypłaconego zasiłku rodzinnego i opiekuńczego oraz tzw. becikowego.
		/// </summary>
		internal decimal kwotaWyplaconegoZasRodz_D_P1;
		/// <summary>
		/// Kwota wypłaconego zasiłku wychowawczego.
		/// </summary>
		internal decimal kwotaWyplaconegoZasWych_D_P2;
		/// <summary>
		/// Kwota wypłaconego zasiłku pielęgnacyjnego.
		/// </summary>
		internal decimal kwotaWyplaconegoZasPielegn_D_P3;
		/// <summary>
		/// Łączna kwota wypłaconych świadczeń, o których mowa w ustawie o świadczeniach rodzinnych (7+8+9).
		/// </summary>
		internal decimal lacznaKwotaWyplaconegoZas_D_P4;

		/// <summary>
		/// Copies every value as passed, with no validation, rounding or recalculation. Null
		/// strings and zero or negative amounts are stored unchanged. The argument order follows
		/// the report's blocks and positions: name and identifier first, then B_P1 to B_P28, C_P1
		/// to C_P5 and D_P1 to D_P4. Because every amount is a decimal, a swapped pair of
		/// neighbouring arguments still compiles, so callers must keep this order exactly.
		/// </summary>
		public ZUS_RCA_Item(string parNazwisko, string parImiepierwsze, string parTypIdentyfikatora_AP3, string parIdentyfikator_AP4, 
			string parKodTytuluUb_BP1, string parKodPrzekroczenia_BP2, string parWymiarCzasuPracy_BP3,
			decimal parPodstawaWymiaruSklUbER_BP4, decimal parPodstawaWymiaruSklUbC_BP5, decimal parPodstawaWymiaruSklUbW_BP6, 
			decimal parKwotaSkladkaUbEUb_BP7, decimal parKwotaSkladkaUbRUb_BP8, decimal parKwotaSkladkaUbCUb_BP9, decimal parKwotaSkladkaUbWUb_BP10,
			decimal parKwotaSkladkaUbEPl_BP11, decimal parKwotaSkladkaUbRPl_BP12, decimal parKwotaSkladkaUbCPl_BP13, decimal parKwotaSkladkaUbWPl_BP14,
			decimal parKwotaSkladkaUbEBp_BP15, decimal parKwotaSkladkaUbRBp_BP16, decimal parKwotaSkladkaUbCBp_BP17, decimal parKwotaSkladkaUbWBp_BP18,
			decimal parKwotaSkladkaUbEPF_BP19, decimal parKwotaSkladkaUbRPF_BP20, decimal parKwotaSkladkaUbCPF_BP21, decimal parKwotaSkladkaUbWPF_BP22,
			decimal parKwotaSkladkaUbEFK_BP23, decimal parKwotaSkladkaUbRFK_BP24, decimal parKwotaSkladkaUbCFK_BP25, decimal parKwotaSkladkaUbWFK_BP26,
			decimal parKwotaObnizeniaPodstWym_BP27, decimal parLacznaKwotaSkladek_BP28,
			decimal parPodstawaWymiaruSklUbZ_CP1, decimal parKwotaNaleznejSkladkiPl_CP2, decimal parKwotaNaleznejSkladkiBp_CP3, decimal parKwotaNaleznejSkladkiUb_CP4, decimal parKwotaNaleznejSkladkiFK_CP5,
			decimal parKwotaWyplaconegoZasRodz_DP1, decimal parKwotaWyplaconegoZasWych_DP2, decimal parKwotaWyplaconegoZasPielegn_DP3, decimal parLacznaKwotaWyplaconegoZas_DP4
			)

		{
			// The identifier type and identifier come in as the third and fourth arguments but are
			// stored first. The order of these assignments has no effect, since each one only
			// writes its own field.
			typIdentyfikatora = parTypIdentyfikatora_AP3;
			identyfikator = parIdentyfikator_AP4;
			nazwisko = parNazwisko;
			imiePierwsze = parImiepierwsze;
			// The three codes are kept as strings and never parsed. A malformed or missing code is
			// not caught here.
			kodTytuluUb_B_P1 = parKodTytuluUb_BP1;
			kodPrzekroczenia_B_P2 = parKodPrzekroczenia_BP2;
			wymiarCzasuPracy_B_P3 = parWymiarCzasuPracy_BP3;
			// The bases in P4 to P6 are stored separately. Nothing here checks that they relate to
			// each other or to the contribution amounts.
			podstawaWymiaruSklUbER_B_P4 = parPodstawaWymiaruSklUbER_BP4;
			podstawaWymiaruSklUbC_B_P5 = parPodstawaWymiaruSklUbC_BP5;
			podstawaWymiaruSklUbW_B_P6 = parPodstawaWymiaruSklUbW_BP6;
			// P7 to P10 hold the full amounts for each insurance type. P11 to P26 split them by
			// who pays: the payer, the reduced part, the bridging pension fund and the guaranteed
			// employee benefits fund. That split is not checked against the totals here.
			kwotaSkladkaUbEUb_B_P7 = parKwotaSkladkaUbEUb_BP7;
			kwotaSkladkaUbRUb_B_P8 = parKwotaSkladkaUbRUb_BP8;
			kwotaSkladkaUbCUb_B_P9 = parKwotaSkladkaUbCUb_BP9;
			kwotaSkladkaUbWUb_B_P10 = parKwotaSkladkaUbWUb_BP10;
			kwotaSkladkaUbEPl_B_P11 = parKwotaSkladkaUbEPl_BP11;
			kwotaSkladkaUbRPl_B_P12 = parKwotaSkladkaUbRPl_BP12;
			kwotaSkladkaUbCPl_B_P13 = parKwotaSkladkaUbCPl_BP13;
			kwotaSkladkaUbWPl_B_P14 = parKwotaSkladkaUbWPl_BP14;
			kwotaSkladkaUbEBp_B_P15 = parKwotaSkladkaUbEBp_BP15;
			kwotaSkladkaUbRBp_B_P16 = parKwotaSkladkaUbRBp_BP16;
			kwotaSkladkaUbCBp_B_P17 = parKwotaSkladkaUbCBp_BP17;
			kwotaSkladkaUbWBp_B_P18 = parKwotaSkladkaUbWBp_BP18;
			kwotaSkladkaUbEPF_B_P19 = parKwotaSkladkaUbEPF_BP19;
			kwotaSkladkaUbRPF_B_P20 = parKwotaSkladkaUbRPF_BP20;
			kwotaSkladkaUbCPF_B_P21 = parKwotaSkladkaUbCPF_BP21;
			kwotaSkladkaUbWPF_B_P22 = parKwotaSkladkaUbWPF_BP22;
			kwotaSkladkaUbEFK_B_P23 = parKwotaSkladkaUbEFK_BP23;
			kwotaSkladkaUbRFK_B_P24 = parKwotaSkladkaUbRFK_BP24;
			kwotaSkladkaUbCFK_B_P25 = parKwotaSkladkaUbCFK_BP25;
			kwotaSkladkaUbWFK_B_P26 = parKwotaSkladkaUbWFK_BP26;
			kwotaObnizeniaPodstWym_B_P27 = parKwotaObnizeniaPodstWym_BP27;
			// The total is not derived from P7 to P10. It is stored exactly as given, so the
			// caller must supply the sum. For example, 100.00 + 15.00 + 24.50 + 1.67 = 141.17. A
			// wrong total is kept without any error.
			lacznaKwotaSkladek_B_P28 = parLacznaKwotaSkladek_BP28;
			// Block C holds contributions on the separately reported base in C_P1, and it is kept
			// apart from the block B amounts.
			podstawaWymiaruSklUbZ_C_P1 = parPodstawaWymiaruSklUbZ_CP1;
			kwotaNaleznejSkladki_Pl_C_P2 = parKwotaNaleznejSkladkiPl_CP2;
			kwotaNaleznejSkladki_Bp_C_P3 = parKwotaNaleznejSkladkiBp_CP3;
			kwotaNaleznejSkladki_Ub_C_P4 = parKwotaNaleznejSkladkiUb_CP4;
			kwotaNaleznejSkladki_FK_C_P5 = parKwotaNaleznejSkladkiFK_CP5;
			// The family benefit amounts in D_P1 to D_P3 are reported independently of the
			// contribution blocks.
			kwotaWyplaconegoZasRodz_D_P1 = parKwotaWyplaconegoZasRodz_DP1;
			kwotaWyplaconegoZasWych_D_P2 = parKwotaWyplaconegoZasWych_DP2;
			kwotaWyplaconegoZasPielegn_D_P3 = parKwotaWyplaconegoZasPielegn_DP3;
			// As with P28, the total is taken as passed rather than computed from D_P1 to D_P3.
			// For example, 500.00 + 0.00 + 215.84 gives 715.84 only if the caller adds it
			// correctly.
			lacznaKwotaWyplaconegoZas_D_P4 = parLacznaKwotaWyplaconegoZas_DP4;
		}
	}
}
