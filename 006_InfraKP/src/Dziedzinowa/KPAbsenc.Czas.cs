using System;
using System.Data;
using System.Linq;

namespace Infra.KP.Dziedzinowa
{
    // Absencje w okresie i czas absencji godzinowej (godziny rozpoczęcia i zakończenia, godziny robocze absencji)
    public partial class KPAbsenc
    {
        public bool? godzinowa;
        /// <summary>Godziny robocze absencji (godziny.minuty)</summary>
        public decimal? godzRobocze;
        public DateTime? godzRozpocz;
        public DateTime? godzZakoncz;
        /// <summary>Rodzaj godzin pracy, za które jest absencja (KPAbsenc.RodzGodz; pusty - nieokreślony)</summary>
        public Infra.XInfra.XKP.StrukturyDanychKP.RodzajGodzinPracyEnum? rodzGodz;

        private const string KolumnyCzasu = ", Godzinowa, GodzRobocze, GodzRozpocz, GodzZakoncz, RodzGodz, DCiagAbsencji";

        private static KPAbsenc[] DajWOkresie(string warunek, DateTime dataOd, DateTime dataDo, bool bezAnulowanych, params object[][] parametry)
        {
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + KolumnyCzasu + " from KPAbsenc where DataOd<=@1 and DataDo>=@0 and (@2=0 or isnull(Anulowanie, 'N')<>'T') and " +
                warunek + " order by DataOd, NrAbsencji", Par.L(new[] { Par.Dt(dataOd.Date), Par.Dt(dataDo.Date), Par.I(bezAnulowanych ? 1 : 0) }.Concat(parametry).ToArray()));
            return dt.AsEnumerable().Select(DataRow2KPAbsenc).ToArray();
        }

        /// <summary>Absencje umowy zachodzące na okres od - do (bezAnulowanych - bez anulowanych)</summary>
        public static KPAbsenc[] DajAbsencjeUmowyWOkresie(int nrEwid, char typUmowy, string nrUmowy, DateTime dataOd, DateTime dataDo, bool bezAnulowanych)
        {
            return DajWOkresie("NrEwid=@3 and TypUmowy=@4 and NrUmowy=@5", dataOd, dataDo, bezAnulowanych, Par.I(nrEwid), Par.C(typUmowy), Par.T(nrUmowy ?? ""));
        }

        /// <summary>Absencje osoby w umowach typu i rodzaju (podstawowa/dodatkowa) zachodzące na okres od - do (bezAnulowanych - bez anulowanych)</summary>
        public static KPAbsenc[] DajAbsencjeWOkresie(int nrEwid, char typUmowy, char podstDodat, DateTime dataOd, DateTime dataDo, bool bezAnulowanych)
        {
            return DajWOkresie("NrEwid=@3 and TypUmowy=@4 and isnull(PodstDodat, 'P')=@5", dataOd, dataDo, bezAnulowanych, Par.I(nrEwid), Par.C(typUmowy), Par.C(podstDodat));
        }

        /// <summary>Zapisuje czas absencji (godzinowa, godziny robocze, rozpoczęcie, zakończenie)</summary>
        public bool ZapiszCzas()
        {
            baza.PolBezW("update KPAbsenc set Godzinowa=@3, GodzRobocze=@4, GodzRozpocz=@5, GodzZakoncz=@6, RodzGodz=@7 where TypUmowy=@0 and NrEwid=@1 and NrAbsencji=@2",
                Par.L(Par.C(typUmowy), Par.I(nrEwid), Par.I(nrAbsencji), Par.B(godzinowa ?? false), Par.D(godzRobocze ?? 0), Par.Dt(godzRozpocz), Par.Dt(godzZakoncz),
                Par.T(rodzGodz == null ? "" : Infra.XInfra.XKP.StrukturyDanychKP.KPEnumRozszerzenia.DajKod(rodzGodz.Value))));
            return true;
        }
    }
}
