using Infra.Formy;
using Infra.XInfra.XKP.Dziedzinowa;
using System;

namespace Infra.KP.Alerty
{
	/// <summary>
	/// Klasa do definiowania alertów dla obiektów CSharp związanych z kadrami i płacami
	/// </summary>
	[InfraAlert]
	public static class KPAlerty {

		/// <summary>
		/// Runs at startup and ensures the global parameter exists, so later code can rely on it;
		/// an existing value is never overwritten.
		/// </summary>
		public static void Alert() {
			if (!KPParGlob.CzyIstnieje(0, "GFRKOblicz")) {
				// Created with false ("Nie"), so every defined cost allocation object is computed
				// unless the user later switches it on.
				new KPParGlob(0, "GFRKOblicz", 'L', "Decyzyjne obliczanie wybranych kosztów dla listy płac",
					"GFRKOSZ", "Parametry rozdzielnika kosztów", bool.FalseString,
					"Nie=Oblicz wszystkie zdefiniowane obiekty rozdzielnika kosztów, \nTak=Obliczaj rodzaj kosztu wybrany przez użytkownika",
					"", "", true, "Instalacja", DateTime.Now).Dopisz();
			}
		}

	}

}
