/*
 * Turns string codes back into enum values for six report settings, with one static class per
 * enum. Each Parse compares the input with the code that DajKod gives for each listed member, in a
 * fixed order. It returns the first member that matches and throws ArgumentException when none
 * does, so a member that is not listed can never come back.
 */
using System;

namespace Infra.NFK.ZarzadzanieRaportami
{
    public static class ObiektyEwidencyjneEnumParser
    {
        public static ObiektyEwidencyjneEnum Parse(string kod)
        {
            // Comparison uses string ==, which is ordinal and case-sensitive, so a code that
            // differs only in case or has surrounding spaces falls through to the throw.
            if (kod == ObiektyEwidencyjneEnum.Wszystkie.DajKod())
                return ObiektyEwidencyjneEnum.Wszystkie;
            else if (kod == ObiektyEwidencyjneEnum.BezWybranychObiektow.DajKod())
                return ObiektyEwidencyjneEnum.BezWybranychObiektow;
            else if (kod == ObiektyEwidencyjneEnum.TylkoWybraneObiekty.DajKod())
                return ObiektyEwidencyjneEnum.TylkoWybraneObiekty;
            else if (kod == ObiektyEwidencyjneEnum.Niezdefiniowane.DajKod())
                return ObiektyEwidencyjneEnum.Niezdefiniowane;

            // The message holds only the text kod, not the rejected input.
            throw new ArgumentException("kod");
        }
    }

    public static class OkresRodzajEnumParser
    {
        public static OkresRodzajEnum Parse(string kod)
        {
            // Only these two members are checked, so any other OkresRodzajEnum value can never be
            // returned.
            if (kod == OkresRodzajEnum.Miesiac.DajKod())
                return OkresRodzajEnum.Miesiac;
            else if (kod == OkresRodzajEnum.Dzien.DajKod())
                return OkresRodzajEnum.Dzien;

            throw new ArgumentException("kod");
        }
    }

    public static class PoziomKontEnumParser
    {
        public static PoziomKontEnum Parse(string kod)
        {
            if (kod == PoziomKontEnum.KontaDoPoziomu.DajKod())
                return PoziomKontEnum.KontaDoPoziomu;
            else if (kod == PoziomKontEnum.KontaTylkoZPoziomu.DajKod())
                return PoziomKontEnum.KontaTylkoZPoziomu;

            throw new ArgumentException("kod");
        }
    }

    public static class RozrachunkoweEnumParser
    {
        public static RozrachunkoweEnum Parse(string kod)
        {
            // NiezdefiniowanyWybor is not a fallback: it needs an exact code match like the
            // others, and unknown input still throws.
            if (kod == RozrachunkoweEnum.NiezdefiniowanyWybor.DajKod())
                return RozrachunkoweEnum.NiezdefiniowanyWybor;
            else if (kod == RozrachunkoweEnum.WszystkieRozrachunkowe.DajKod())
                return RozrachunkoweEnum.WszystkieRozrachunkowe;
            else if (kod == RozrachunkoweEnum.RozrachunkoweDlaObiektuEwid.DajKod())
                return RozrachunkoweEnum.RozrachunkoweDlaObiektuEwid;

            throw new ArgumentException("kod");
        }
    }

    public static class SaldaEnumParser
    {
        public static SaldaEnum Parse(string kod)
        {
            // If two members ever gave the same code, the earlier test would win, so TPK is
            // matched before TPKi.
            if (kod == SaldaEnum.TPK.DajKod())
                return SaldaEnum.TPK;
            else if (kod == SaldaEnum.TPKi.DajKod())
                return SaldaEnum.TPKi;
            else if (kod == SaldaEnum.Persaldo.DajKod())
                return SaldaEnum.Persaldo;

            throw new ArgumentException("kod");
        }
    }

    public static class WalutaPozionPrezentacjiEnumParser
    {
        public static WalutaPozionPrezentacjiEnum Parse(string kod)
        {
            if (kod == WalutaPozionPrezentacjiEnum.NaNajnizszejWybranejAnalityce.DajKod())
                return WalutaPozionPrezentacjiEnum.NaNajnizszejWybranejAnalityce;
            else if (kod == WalutaPozionPrezentacjiEnum.NaWszystkichPoziomachKonta.DajKod())
                return WalutaPozionPrezentacjiEnum.NaWszystkichPoziomachKonta;

            throw new ArgumentException("kod");
        }
    }
}
