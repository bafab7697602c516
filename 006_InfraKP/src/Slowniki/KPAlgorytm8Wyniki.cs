using Infra;
using Infra.DBSQLServer;
using Infra.Typy;


namespace Infra.KP.Slowniki
{
	/// <summary>
	/// Holds the sickness benefit base results. Each property is tied by Kolumna to a position and
	/// a second number, and positions 7 to 9 are skipped.
	/// </summary>
	public class KPAlgorytm8Wyniki
	{
		/// <summary>
		/// Podstawa wymiaru netto zas. choroby
		/// </summary>
		[Kolumna(0, 10017)]
		public decimal PodstawaNettoZaliczone { get; set; }
		/// <summary>
		/// Składki zdrowotne w podstawie
		/// </summary>
		[Kolumna(1, 10018)]
		public decimal PodstawaZUSPozaChorZaliczone { get; set; }
		/// <summary>
		/// Liczba miesięcy brana do podstawy
		/// </summary>
		[Kolumna(2, 10019)]
		public int IleMcyZaliczone { get; set; }

		/// <summary>
		/// Net base over all months, while PodstawaNettoZaliczone covers only the counted months.
		/// </summary>
		[Kolumna(3, 10020)]
		public decimal PodstawaNettoWszystkie { get; set; }
		[Kolumna(4, 10021)]
		public decimal PodstawaZUSPozaChorWszystkie { get; set; }
		/// <summary>
		/// Count of all months, the counterpart of IleMcyZaliczone.
		/// </summary>
		[Kolumna(5, 10022)]
		public int IleMcyWszystkie { get; set; }

		/// <summary>
		/// Pierwszy miesiac brany do podstawy w formacie RRRRMM
		/// </summary>
		[Kolumna(6, 10023)]
		public RokMiesiac RokMcPierwszejPodstawy { get; set; }
		/// <summary>
		/// Procent zasiłku
		/// </summary>
		[Kolumna(10, 10024)]
		public decimal ProcZas { get; set; }
		/// <summary>
		/// Procent zasiłku. True - nastąpiła zmiana etatu u aktualnego pracodawcy
		/// </summary>
		[Kolumna(11, 10025)]
		public bool NastapilaZmianaEtatu { get; set; }
	}

}
