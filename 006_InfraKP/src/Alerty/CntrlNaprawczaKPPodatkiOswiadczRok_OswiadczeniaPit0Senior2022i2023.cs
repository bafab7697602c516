/*
 * Performs a one-time repair of the yearly tax declaration records for 2022 and 2023, guarded by a
 * stored parameter. Alert runs the repair only when the parameter is missing, empty or false-like,
 * and then stores "T" so later calls skip it. When the parameter does not exist yet, the static
 * upr must first be set through SetUprawnienia or the constructor, because its Login is written
 * into the new parameter.
 */
using Infra.Automaty;
using Infra.Bazy;
using Infra.Formy;
using System.Linq;
using Infra.XInfra;
using Infra.KP.Dziedzinowa;
using Infra.Bezpieczenstwo;
using System;
using System.Data;

namespace Infra.KP.Alerty
{
   [InitDb]
   [InitUpr]
   [InfraAlert]
   public class CntrlNaprawczaKPPodatkiOswiadczRok_OswiadczeniaPit0Senior2022i2023
   {
      static Uprawnienia upr;
      static DostepBd baza;
      private const string LoginModulNPK = "MODUL_NKP";
      private const string KodParamCzyWykonano = "NAPR_PIT0_SENIOR2022";
      public static void SetUprawnienia(Uprawnienia upr1)
      {
         upr = upr1;
      }
      public static void SetBaza(DostepBd baza1)
      {
         baza = baza1;
      }
      public static CntrlKPKUPICKontrola DajUchwyt(Uprawnienia upr, XOkresy okres)
      {
         return new CntrlKPKUPICKontrola(upr, okres);
      }

      public CntrlNaprawczaKPPodatkiOswiadczRok_OswiadczeniaPit0Senior2022i2023(Uprawnienia upr)
      {
         CntrlNaprawczaKPPodatkiOswiadczRok_OswiadczeniaPit0Senior2022i2023.upr = upr;
      }
      public static void Alert()
      {
         UtilParams param = UtilParams.DajObiekt(LoginModulNPK, KodParamCzyWykonano);
         // The values are compared after ToUpper, so "f", "False" and "n" also start the repair,
         // while any other non-empty value, such as "T", skips it.
         if (param is null || string.IsNullOrEmpty(param.wartosc) || param.wartosc.ToUpper() == "F" || param.wartosc.ToUpper() == "FALSE" || param.wartosc.ToUpper() == "N")
         {
            // Any exception is swallowed, and the flag is written only after the loop. A failure
            // therefore leaves the flag unset and the repair runs again on the next call.
            try
            {
               var lata = new int[] { 2022, 2023 };
               for (int i = 0; i < lata.Length; i++)
               {
                  int rok = lata[i];
                  // A record qualifies when its relinquishment start date falls in rok or later
                  // and pIT0Senior is not true, with null counted as false. For example, with rok
                  // 2022 a start date in 2023 qualifies and one in 2021 does not.
                  foreach (var o in Infra.Bazy.Narzedzia.DataTable2Obiekt(KPPodatkiOswiadczRok.DajWszystkoRok(rok, new DataSet()), KPPodatkiOswiadczRok.DataRow2KPPodatkiOswiadczRok)
                     .Where(o => o.dataOdZaniechaniaPodatku is not null
                        && o.dataOdZaniechaniaPodatku.Value.Year >= rok
                        && !o.pIT0Senior.GetValueOrDefault(false)
                        ))
                  {
                     o.pIT0Senior = true;
                     o.pIT0SeniorOdDnia = o.dataOdZaniechaniaPodatku;
                     o.pIT0SeniorDoDnia = o.dataDoZaniechaniaPodatku;
                     o.Modyfikuj();
                  }
               }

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
   }
}
