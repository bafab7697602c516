/*
 * Builds the XML for the monthly ZUS RCA contribution report. Each employee item becomes one
 * t_UBRCA block: contribution bases and amounts in section B, health insurance in C, and paid
 * benefits in D. These blocks sit between the report identifier and DIPL() on one side and OPL1()
 * on the other, and the whole is handed to the inherited Zapisz.
 */
using System;
using System.Linq;
using System.Xml;
using ZUSKedu_2_10;
using Infra.XInfra;

namespace Infra.KP.FormularzeZUS_2_2
{
    /// <summary>ZUS RCA (2014-2018) - imienny raport miesięczny o należnych składkach, plik ZUS_RCA_MM_RRRR_nr.XML</summary>
    public class ZUS_RCA : FormularzZUS
    {
        public ZUS_RCA(XOkresy okres) : base(okres) { }

        public XmlDocument TworzFormularz(ZUS_RCA_Item[] pozycje, string parNrRaportu, string parMiesiac, string parRok, DateTime parDataDokumentu)
        {
            dataDokumentu = parDataDokumentu;
            // id_dokumentu is always "1" because the report holds exactly one document. Section
            // III keeps the order of pozycje, and an empty array gives an empty section.
            t_RCA rca = new t_RCA
            {
                id_dokumentu = "1",
                I = IdentyfikatorRaportu(parNrRaportu, parMiesiac, parRok),
                II = DIPL(),
                III = pozycje.Select(p => new t_UBRCA
                {
                    A = p.DAUR,
                    B = new t_ZSNS
                    {
                        p1 = KodTytuluUbezpieczenia(p.kodTytuluUb_B_P1), p2 = DajStr(p.kodPrzekroczenia_B_P2), p3 = DajStr(p.wymiarCzasuPracy_B_P3),
                        p4 = p.podstawaWymiaruSklUbER_B_P4, p5 = p.podstawaWymiaruSklUbC_B_P5, p6 = p.podstawaWymiaruSklUbW_B_P6,
                        p7 = p.kwotaSkladkaUbEUb_B_P7, p8 = p.kwotaSkladkaUbRUb_B_P8, p9 = p.kwotaSkladkaUbCUb_B_P9, p10 = p.kwotaSkladkaUbWUb_B_P10,
                        p11 = p.kwotaSkladkaUbEPl_B_P11, p12 = p.kwotaSkladkaUbRPl_B_P12, p13 = p.kwotaSkladkaUbCPl_B_P13, p14 = p.kwotaSkladkaUbWPl_B_P14,
                        p15 = p.kwotaSkladkaUbEBp_B_P15, p16 = p.kwotaSkladkaUbRBp_B_P16, p17 = p.kwotaSkladkaUbCBp_B_P17, p18 = p.kwotaSkladkaUbWBp_B_P18,
                        p19 = p.kwotaSkladkaUbEPF_B_P19, p20 = p.kwotaSkladkaUbRPF_B_P20, p21 = p.kwotaSkladkaUbCPF_B_P21, p22 = p.kwotaSkladkaUbWPF_B_P22,
                        p23 = p.kwotaSkladkaUbEFK_B_P23, p24 = p.kwotaSkladkaUbRFK_B_P24, p25 = p.kwotaSkladkaUbCFK_B_P25, p26 = p.kwotaSkladkaUbWFK_B_P26,
                        p27 = p.kwotaObnizeniaPodstWym_B_P27, p29 = p.lacznaKwotaSkladek_B_P28
                    },
                    C = new t_ZSNZ
                    {
                        p1 = p.podstawaWymiaruSklUbZ_C_P1, p2 = p.kwotaNaleznejSkladki_Pl_C_P2, p3 = p.kwotaNaleznejSkladki_Bp_C_P3,
                        p4 = p.kwotaNaleznejSkladki_Ub_C_P4, p5 = p.kwotaNaleznejSkladki_FK_C_P5
                    },
                    D = new t_ZSWS
                    {
                        p1 = p.kwotaWyplaconegoZasRodz_D_P1, p2 = p.kwotaWyplaconegoZasWych_D_P2, p3 = p.kwotaWyplaconegoZasPielegn_D_P3,
                        p4 = p.lacznaKwotaWyplaconegoZas_D_P4
                    }
                }).ToArray(),
                IV = OPL1()
            };
            // The month is left-padded to two digits, so "3" becomes "03" in the file name,
            // followed by the year and report number as given. A null parMiesiac throws here.
            return Zapisz(ItemsChoiceType1.ZUSRCA, new object[] { rca }, "ZUS_RCA_" + parMiesiac.PadLeft(2, '0') + "_" + parRok + "_" + parNrRaportu + ".XML");
        }
    }
}
