/*
 * Performs a one-time check of the calculation order of selected algorithm entries, guarded by a
 * stored parameter. Alert loads all KPAlgorytmy rows and keeps those with algorithm number 3 for
 * four component and base code pairs. It passes each one to Spr_Algorytmy_Kolejnosc on a
 * CntrlKPAlgorytmy built from the static upr and okres, then stores "T". Only DajUchwyt sets
 * okres, so okres stays null unless DajUchwyt has run before Alert.
 */
using Infra.Automaty;
using Infra.Bazy;
using Infra.KP.Slowniki;
using Infra.Formy;
using System.Linq;
using Infra.XInfra;
using Infra.Bezpieczenstwo;
using System;
using System.Data;

namespace Infra.KP.Alerty
{
   [InitDb]
   [InitUpr]
   [InfraAlert]
   public class CntrlNaprawczaXSlSkPl_KolejnoscOblicz
   {
      static Uprawnienia upr;
      static DostepBd baza;
      static XOkresy okres;
      private const string LoginModulNPK = "MODUL_NKP";
      private const string KodParamCzyWykonano = "NAPR_XSLSKPL_KOBL";
      public static void SetUprawnienia(Uprawnienia upr1)
      {
         upr = upr1;
      }
      public static void SetBaza(DostepBd baza1)
      {
         baza = baza1;
      }
      /// <summary>
      /// Besides returning the handle, this saves okres1 in the static field that Alert later
      /// passes to CntrlKPAlgorytmy.
      /// </summary>
      public static CntrlKPKUPICKontrola DajUchwyt(Uprawnienia upr, XOkresy okres1)
      {
         okres = okres1;
         return new CntrlKPKUPICKontrola(upr, okres);
      }

      public CntrlNaprawczaXSlSkPl_KolejnoscOblicz(Uprawnienia upr)
      {
         CntrlNaprawczaXSlSkPl_KolejnoscOblicz.upr = upr;
      }
      public static void Alert()
      {
         UtilParams param = UtilParams.DajObiekt(LoginModulNPK, KodParamCzyWykonano);
         if (param is null || string.IsNullOrEmpty(param.wartosc) || param.wartosc.ToUpper() == "F" || param.wartosc.ToUpper() == "FALSE" || param.wartosc.ToUpper() == "N")
         {
            try
            {
               CntrlKPAlgorytmy cntrlKPAlgorytmy = new CntrlKPAlgorytmy(upr, okres);
               var kPAlgorytmyTable = Infra.Bazy.Narzedzia.DataTable2Obiekt(KPAlgorytmy.DajWszystko(new DataSet()), KPAlgorytmy.DataRow2KPAlgorytmy);
               int nrAlgorytmu = 3;
               // Union drops entries that repeat across the four pairs, using the default equality
               // of KPAlgorytmy, so each such entry is checked once.
               foreach (var algorytm in
                  DajAlgorytmyDlaSklISklPodst(kPAlgorytmyTable, nrAlgorytmu, "SPIT0261", "SPIT0260")
                  .Union(DajAlgorytmyDlaSklISklPodst(kPAlgorytmyTable, nrAlgorytmu, "SPIT0601", "SPIT0600"))
                  .Union(DajAlgorytmyDlaSklISklPodst(kPAlgorytmyTable, nrAlgorytmu, "SPIT04R1", "SPIT04R0"))
                  .Union(DajAlgorytmyDlaSklISklPodst(kPAlgorytmyTable, nrAlgorytmu, "SPIT0UP1", "SPIT0UP0"))
                 )
               {
                  cntrlKPAlgorytmy.Spr_Algorytmy_Kolejnosc(algorytm);
               }

               // As in the other repair alerts, the flag is written only after every check has
               // finished without throwing.
               if (param is null)
               {
                  param = new UtilParams(LoginModulNPK, KodParamCzyWykonano, "T", upr.Login, DateTime.Now);
                  param.Dopisz();
               }
               else
               {
                  param.wartosc = "T";
                  param.Modyfikuj();
               }
            }
            catch
            {
            }
         }
      }

      /// <summary>
      /// Keeps rows with exactly this algorithm number whose two codes match by case-insensitive
      /// ordinal comparison, so "spit0261" matches "SPIT0261". It returns an empty array when no
      /// row matches.
      /// </summary>
      public static KPAlgorytmy[] DajAlgorytmyDlaSklISklPodst(KPAlgorytmy[] algorytmy, int nrAlgorytmu, string kodSkladn, string kodSklPodstawy)
      => algorytmy
      .Where(a => a.kodSkladn.Equals(kodSkladn, StringComparison.OrdinalIgnoreCase) // bez konwertowania
      && a.kodSklPodstawy.Equals(kodSklPodstawy, StringComparison.OrdinalIgnoreCase)
      && a.nrAlgorytmu == nrAlgorytmu
      ).ToArray();
   }
}
