/*
 * Groups eight settable values into one key object, filled either property by property or copied
 * from one of three domain records. Two constructors copy all eight values from a
 * KPWyplatySkladniki or a KPWyplatyOsoby record. The third takes five values from a
 * KPWyplatyRejestr and the other three from its arguments.
 */
using System;


namespace Infra.KP.ListaPlac
{
    public class KluczPaskaLP
    {
        public int OkresO { get; set; }
        public Char RejestrLP { get; set; }
        public int RokObrach { get; set; }
        public int McObrach { get; set; }
        public int NrListy { get; set; }
        public int NrEwid { get; set; }
        public string NrUmowyWyplaty { get; set; }
        public Char TypUmowy { get; set; }

        public KluczPaskaLP() { }

        /// <summary>
        /// Every value read through .Value must be present on the source, while NrUmowyWyplaty is
        /// copied directly and may stay null.
        /// </summary>
        public KluczPaskaLP(Infra.KP.Dziedzinowa.KPWyplatySkladniki kpws)
        {
            OkresO = kpws.okresO.Value;
            RejestrLP = kpws.rejestrLP.Value;
            RokObrach = kpws.rokObrach.Value;
            McObrach = kpws.mcObrach.Value;
            NrListy = kpws.nrListy.Value;
            NrEwid = kpws.nrEwid.Value;
            NrUmowyWyplaty = kpws.nrUmowyWyplaty;
            TypUmowy = kpws.typUmowy.Value;
        }

        public KluczPaskaLP(Infra.KP.Dziedzinowa.KPWyplatyOsoby wypOs)
        {
            OkresO = wypOs.okresO.Value;
            RejestrLP = wypOs.rejestrLP.Value;
            RokObrach = wypOs.rokObrach.Value;
            McObrach = wypOs.mcObrach.Value;
            NrListy = wypOs.nrListy.Value;
            NrEwid = wypOs.nrEwid.Value;
            NrUmowyWyplaty = wypOs.nrUmowyWyplaty;
            TypUmowy = wypOs.typUmowy.Value;
        }

        /// <summary>
        /// Only OkresO, RejestrLP, RokObrach, McObrach and NrListy come from rej, so NrEwid,
        /// NrUmowyWyplaty and TypUmowy are exactly what the caller passes.
        /// </summary>
        public KluczPaskaLP(Infra.KP.Dziedzinowa.KPWyplatyRejestr rej, int nrEwid, string nrUmowyWyplaty, Char typUmowy)
        {
            OkresO = rej.okresO.Value;
            RejestrLP = rej.rejestrLP.Value;
            RokObrach = rej.rokObrach.Value;
            McObrach = rej.mcObrach.Value;
            NrListy = rej.nrListy.Value;
            NrEwid = nrEwid;
            NrUmowyWyplaty = nrUmowyWyplaty;
            TypUmowy = typUmowy;
        }
    }
}
