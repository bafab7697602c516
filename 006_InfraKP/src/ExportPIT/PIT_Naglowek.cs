/*
 * Carries the return's header strings, identification, year, office, purpose, payer data and
 * address, which the CntrlExpPit builders copy into P-keys; every field starts empty, but pRok
 * must be numeric.
 */
using System.Xml.Serialization;

namespace Infra.KP.ExportPIT {
	internal class PIT_Naglowek {
		public string pNIP="";
		public string pRok="";
		public string pUS="";
		public string pCel="";
		public string pRodzajPlatn="";
		public string pDanePl="";
		public string pKraj="";
		public string pWojew="";
		public string pPowiat="";
		public string pGmina="";
		public string pUlica="";
		public string pNrDom="";
		public string pNrLokal="";
		public string pMiasto="";
		public string pKodPoczt="";
		public string pPoczta="";
		public string pNazwaS="";
		internal PIT_Naglowek() {
		}
	}
}
