/*
 * Generates accounting entries from the definitions of a posting scheme into a document dataset,
 * and collects errors and notices along the way. GeneratorOknoDokument works on one document
 * header already in the dataset and sends every accepted definition to a handler chosen by the
 * scheme's register type. GeneratorOknoSchemat opens a modal form that receives this instance.
 * GeneratorBezOkna sets the same state without a form and calls GeneratorOknoSchematStart, which
 * copies its many parameters into fields and runs GeneratorOknoSchemat per definition. Before
 * generating, each run scans existing entries for the document's highest item number, and the
 * handlers share that number and the other fields.
 */
using System;
using Infra.Narzedzia;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.XInfra;

namespace Infra.NFK.SchematyDekretacji.WykonanieSchematow
{
	public partial class Generator
	{
		/// <summary>
		/// Loaded by the scheme-symbol constructor or replaced by GeneratorOknoSchematStart.
		/// GeneratorOknoDokument reads it with no null check, so that method needs the constructor
		/// that takes a scheme symbol.
		/// </summary>
		private FKSchematyWykaz schemat;
		private List<FKSchematyDef> definicje;
		/// <summary>
		/// These strings start empty and are only filled by GeneratorOknoSchematStart; on the
		/// document path the header supplies the text instead.
		/// </summary>
		private string dowodNrSchemat = "";
		private string wDokTrescSchemat = "";
		private string wNrParySchemat = "";
		private string wDokNrSchemat = "";
		private string nrKsef = "";
		public bool PokazujPowiadomienia { get; set; }
		private FKDokNag naglowek;
		private DSFKObslugaDowodu dsDowod;
		private FKDokNagWaluta naglowekWaluta;
		private bool oknoDokument;
		/// <summary>
		/// Both lists are replaced by new ones at the start of every run, so each run reports only
		/// its own errors and notices.
		/// </summary>
		private List<InformacjaZGeneratora> bledyWykonania = new List<InformacjaZGeneratora>();
		private List<InformacjaZGeneratora> uwagiWykonania = new List<InformacjaZGeneratora>();
		/// <summary>
		/// Highest item number already used in the current document, starting at 0. The scan loops
		/// only ever raise it and never reset it, so a reused instance keeps the largest value seen
		/// in any earlier run.
		/// </summary>
		short nrPozKsStart;
		char vJakLiczycVat;
		bool vPozWaluta;
		private Infra.Bezpieczenstwo.Uprawnienia upr;
		VDaneWalutowe vDaneWalutowe;

		#region Rejestr SK

		/// <summary>
		/// Fields in this region are set only by GeneratorOknoSchematStart and hold the values the
		/// scheme form or caller passed in.
		/// </summary>
		DSWykonanieSchematow dsSchemat;
		bool wAnalityki;
		bool wWalutaSchemat;
		FKRejestry rejestrSchemat;
		FKOkresySprawozdawcze okresSchemat;
		int wDokIloscDniZapSchemat;
		DateTime wDokTermZaplSchemat;
		DateTime wDokDtWysSchemat;
		DateTime wDokDtZaplatySchemat;
		bool wRozrachunek;
		char wRozrachTranSchemat;
		decimal wKwotaSchemat;
		decimal wKwotaWalSchemat;
		decimal wKwotaWalSchematRozl;
		XOkresy okres;
		#endregion
		/// <summary>
		/// Loads the scheme header and all its definitions for the period's okresO, so
		/// GeneratorOknoDokument can run right away.
		/// </summary>
		public Generator(string sySchematu, Infra.Bezpieczenstwo.Uprawnienia upr, Infra.XInfra.XOkresy okres)
		{
			this.okres = okres;
			schemat = FKSchematyWykaz.DajObiekt(okres.okresO, sySchematu);
			definicje = FKSchematyDef.DajWszystkoOkresOSySchematu(okres.okresO, sySchematu);
			this.upr = upr;
			PokazujPowiadomienia = true;
		}
		/// <summary>
		/// Leaves the scheme and definitions unset; they arrive later through
		/// GeneratorOknoSchematStart.
		/// </summary>
		public Generator(Infra.Bezpieczenstwo.Uprawnienia upr, Infra.XInfra.XOkresy okres)
		{
			this.okres = okres;
			this.upr = upr;
			PokazujPowiadomienia = true;
		}

		/// <summary>
		/// Each entry becomes its text plus the entry key when there is one, and Distinct then
		/// merges repeats: the same message reported twice for the same entry shows once.
		/// </summary>
		public string[] BledyWykonaniaSchematu
		{
			get { 
				return bledyWykonania.Select(b => b.Informacja + (b.Dekret != null ? "(dekret: "+b.Dekret.ToString()+")" : "")).Distinct().ToArray();
			}
		}

		public string[] UwagiWykonaniaSchematu
		{
			get { 
				return uwagiWykonania.Select(b => b.Informacja + (b.Dekret != null ? "(dekret: "+b.Dekret.ToString()+")" : "")).Distinct().ToArray();
			}
		}

		/// <summary>
		/// Builds the key from the entry row itself; a null row gives a message with no key.
		/// </summary>
		private void DodajBladWykonania(DSFKObslugaDowodu.FKDekretyRow dekret, string blad)
		{
			bledyWykonania.Add(new InformacjaZGeneratora()
			{
				Dekret = dekret != null ? new Pomocnicze.KluczDekretu(dekret.OkresO, dekret.Rok, dekret.Mies, dekret.DowodNr, dekret.NrPozycjiKs, dekret.NrDekretu) : null,
				Informacja = blad
			});
		}
		/// <summary>
		/// Builds the key from the current header and the definition's item and entry numbers. The
		/// header is only assigned by GeneratorOknoDokument, so on the scheme paths the key is null
		/// unless an earlier document run left one behind.
		/// </summary>
		private void DodajBladWykonania(FKSchematyDef definicja, string blad)
		{
			bledyWykonania.Add(new InformacjaZGeneratora()
			{
				Dekret = (naglowek != null && definicja != null ? new Pomocnicze.KluczDekretu((short)naglowek.okresO, (short)naglowek.rok, (short)naglowek.mies, naglowek.dowodNr, (short)definicja.nrPozycjiKs, (short)definicja.nrDekretu) : null),
				Informacja = blad
			});
		}
		private void DodajUwageWykonania(DSFKObslugaDowodu.FKDekretyRow dekret, string uwaga)
		{
			uwagiWykonania.Add(new InformacjaZGeneratora()
			{
				Dekret = (dekret != null ? new Pomocnicze.KluczDekretu(dekret.OkresO, dekret.Rok, dekret.Mies, dekret.DowodNr, dekret.NrPozycjiKs, dekret.NrDekretu) : null),
				Informacja = uwaga
			});
		}
		/// <summary>
		/// Runs the scheme against the header whose DokLp matches. It stores the VAT mode and
		/// currency flags for the handlers, resets the message lists, and finally reports the
		/// number of added entries as a notification.
		/// </summary>
		public void GeneratorOknoDokument(DSFKObslugaDowodu ds, int dokLp, char vJakLiczycVat, bool vPozWaluta, VDaneWalutowe vDaneWalutowe)
		{
			this.oknoDokument = true;
			this.bledyWykonania = new List<InformacjaZGeneratora>();
			this.uwagiWykonania = new List<InformacjaZGeneratora>();
			this.vJakLiczycVat = vJakLiczycVat;
			this.vPozWaluta = vPozWaluta;
			dsDowod = ds;
			this.vDaneWalutowe = vDaneWalutowe;
			var n = ds.FKDokNag.Where(r => r.DokLp == dokLp).FirstOrDefault();
			this.naglowek = FKDokNag.DataRow2FKDokNag(n);
			DajFKDokNagWaluta();
			// Count taken before generating; it is compared with the count afterwards. It covers
			// every FKDekrety row, not only this document's.
			int liczba = ds.FKDekrety.Rows.Count;
			foreach (DSFKObslugaDowodu.FKDekretyRow r in ds.FKDekrety.Rows)
			{
				// Only rows of the same okresO, year, month and document number count. For item
				// numbers 1, 3 and 2 the value ends at 3, above any smaller starting value.
				if (r.OkresO == naglowek.okresO && r.Rok == (short) naglowek.rok && r.Mies == (short)naglowek.mies && r.DowodNr == naglowek.dowodNr && r.NrPozycjiKs > nrPozKsStart)
				{
					nrPozKsStart = r.NrPozycjiKs;
				}
			}

            string typRejestru = schemat.rdRejestru;
			// Register types not listed here generate nothing and lead to the warning about no
			// entries.
			switch (typRejestru)
			{
				case "SK":
					foreach (FKSchematyDef defi in definicje)
					{
						if (this.CheckDefinicja(defi))
						{
                            // An ApplicationException skips this definition with nothing recorded.
                            // Any other exception is recorded against the definition with its full
                            // text, and the loop goes on to the next definition.
                            try
                            {
                                GeneratorOknoDokumentRDRejestruSK(defi);
                            }
                            catch (ApplicationException )
                            {
                                //nic nie rób
                            }
                            catch (Exception e)
                            {
                                DodajBladWykonania(defi, "Wystąpił błąd przy generowaniu dekretu: " + e.ToString());
                            }
						}
					}
					break;
				case "ZK":
					foreach (FKSchematyDef defi in definicje)
					{
						if (this.CheckDefinicja(defi))
						{
                            try
                            {
                                GeneratorOknoDokumentRDRejestruZK(defi);
                            }
                            catch (ApplicationException)
                            {
                                //nic nie rób
                            }
                            catch (Exception e)
                            {
                                DodajBladWykonania(defi, "Wystąpił błąd przy generowaniu dekretu: " + e.ToString());
                            }
						}
					}
					break;
				case "IU":
					foreach (FKSchematyDef defi in definicje)
					{
						if (this.CheckDefinicja(defi))
						{
                            try
                            {
                                GeneratorOknoDokumentRDRejestruIU(defi);
                            }
                            catch (ApplicationException )
                            {
                                //nic nie rób
                            }
                            catch (Exception e)
                            {
                                DodajBladWykonania(defi, "Wystąpił błąd przy generowaniu dekretu: " + e.ToString());
                            }
						}
					}
					break;
				case "IT":
					foreach (FKSchematyDef defi in definicje)
					{
						if (this.CheckDefinicja(defi))
						{
                            try
                            {
                                GeneratorOknoDokumentRDRejestruIT(defi);
                            }
                            catch (ApplicationException)
                            {
                                //nic nie rób
                            }
                            catch (Exception e)
                            {
                                DodajBladWykonania(defi, "Wystąpił błąd przy generowaniu dekretu: " + e.ToString());
                            }
						}
					}
					break;
				case "WN":
					foreach (FKSchematyDef defi in definicje)
					{
						if (this.CheckDefinicja(defi))
						{
                            try
                            {
                                GeneratorOknoDokumentRDRejestruWN(defi);
                            }
                            catch (ApplicationException)
                            {
                                //nic nie rób
                            }
                            catch (Exception e)
                            {
                                DodajBladWykonania(defi, "Wystąpił błąd przy generowaniu dekretu: " + e.ToString());
                            }
						}
					}
					break;
				// These five register types share one handler.
				case "DN":
				case "NU":
				case "ET":
				case "SU":
				case "WD":
					foreach (FKSchematyDef defi in definicje)
					{
						if (this.CheckDefinicja(defi))
						{
                            try
                            {
                                GeneratorOknoDokumentRDRejestruDNNUETSUWD(defi);
                            }
                            catch (ApplicationException)
                            {
                                //nic nie rób
                            }
                            catch (Exception e)
                            {
                                DodajBladWykonania(defi, "Wystąpił błąd przy generowaniu dekretu: " + e.ToString());
                            }
						}
					}
					break;
			}
			bool sumujKonta = (bool)schemat.czySumaKonto;
			int liczbaPo = ds.FKDekrety.Rows.Count;
            if (PokazujPowiadomienia)
            {
                // The added count is the difference of row counts; for example, 10 rows before and
                // 13 after reports 3. Only rows added to the dataset during the run are counted.
                if (liczba == liczbaPo)
                {
                    Infra.Automaty.InfraToastNotifier.Ostrzezenie("Nie wygenerowano żadnego dekretu");
                }
                else
                {
                    var il = liczbaPo - liczba;
                    Infra.Automaty.InfraToastNotifier.Sukces("Wygenerowano " + il.ToString() + " " + Infra.Konwersje.Strings.OdmienSlowoWgLiczebnika(il, "dekret", "", "y", "ów"));
                }
            }

		}

		
		/// <summary>
		/// Reads register, period and document number from the first FKDowNag row, so the dataset
		/// must hold at least one. The form receives this generator and works with it until the
		/// dialog closes.
		/// </summary>
		public void GeneratorOknoSchemat(DSFKObslugaDowodu ds, IWin32Window oknoRodzica)
		{
			this.oknoDokument = false;
			dsDowod = ds;
			FKRejestry rej = FKRejestry.DajObiekt(okres.okresO, ds.FKDowNag[0].SyRejestru);
			this.rejestrSchemat = rej;
			FKOkresySprawozdawcze o = FKOkresySprawozdawcze.DajObiekt(ds.FKDowNag[0].OkresO, ds.FKDowNag[0].Rok, ds.FKDowNag[0].Mies);
			this.okresSchemat = o;
			this.dowodNrSchemat = ds.FKDowNag[0].DowodNr;
			
			
			using (FrmWykonanieSchematu frm = new FrmWykonanieSchematu(this, rej, upr, o, ds.FKDowNag[0].DowodDtSporzadzenia, ds.FKDowNag[0].DowodNr, ds.FKDowNag[0].DowodDtOperacji, ds, okres))
			{
				frm.ShowDialog(oknoRodzica);
			}
		}

        /// <summary>
        /// Same setup as GeneratorOknoSchemat, but with no form: the caller supplies every value
        /// the form would gather and the run starts at once. The message lists are reset here and
        /// again in GeneratorOknoSchematStart.
        /// </summary>
        public void GeneratorBezOkna(DSFKObslugaDowodu ds, DSWykonanieSchematow dsSchemat, FKSchematyWykaz schemat, bool wAnalityki,
            bool wWalutaSchemat, string wDokTrescSchemat, int wDokIloscDniZapSchemat, string wNrParySchemat,
            DateTime wDokTermZaplSchemat, VDaneWalutowe vDaneWalutowe, string wDokNrSchemat, DateTime wDokDtWysSchemat, 
            DateTime wDokDtZaplatySchemat, bool wRozrachunek, char wRozrachTranSchemat, decimal wKwotaSchemat, decimal wKwotaWalSchemat, 
            decimal wKwotaWalSchematRozl, string nrKsef)
        {
            this.oknoDokument = false;
            dsDowod = ds;
            FKRejestry rej = FKRejestry.DajObiekt(okres.okresO, ds.FKDowNag[0].SyRejestru);
            this.rejestrSchemat = rej;
            FKOkresySprawozdawcze o = FKOkresySprawozdawcze.DajObiekt(ds.FKDowNag[0].OkresO, ds.FKDowNag[0].Rok, ds.FKDowNag[0].Mies);
            this.okresSchemat = o;
            this.dowodNrSchemat = ds.FKDowNag[0].DowodNr;
            this.bledyWykonania = new List<InformacjaZGeneratora>();
            this.uwagiWykonania = new List<InformacjaZGeneratora>();
            this.GeneratorOknoSchematStart(dsSchemat, schemat, wAnalityki, wWalutaSchemat, wDokTrescSchemat, wDokIloscDniZapSchemat, wNrParySchemat, wDokTermZaplSchemat, vDaneWalutowe, wDokNrSchemat, wDokDtWysSchemat, wDokDtZaplatySchemat, wRozrachunek, wRozrachTranSchemat, wKwotaSchemat, wKwotaWalSchemat, wKwotaWalSchematRozl, nrKsef);
        }
		/// <summary>
		/// Requires dsDowod and okresSchemat to be set first, by GeneratorOknoSchemat or
		/// GeneratorBezOkna, because the scan below reads both.
		/// </summary>
		public void GeneratorOknoSchematStart( DSWykonanieSchematow dsSchemat, FKSchematyWykaz schemat, bool wAnalityki,
			bool wWalutaSchemat, string wDokTrescSchemat, int wDokIloscDniZapSchemat, string wNrParySchemat, 
			DateTime wDokTermZaplSchemat, VDaneWalutowe vDaneWalutowe, string wDokNrSchemat, DateTime wDokDtWysSchemat, 
            DateTime wDokDtZaplatySchemat, bool wRozrachunek, char wRozrachTranSchemat, decimal wKwotaSchemat, decimal wKwotaWalSchemat, 
            decimal wKwotaWalSchematRozl, string nrKsef)
		{
			this.bledyWykonania = new List<InformacjaZGeneratora>();
			this.uwagiWykonania = new List<InformacjaZGeneratora>();
			this.dsSchemat = dsSchemat;
			this.schemat = schemat;
			this.wAnalityki = wAnalityki;
			this.wWalutaSchemat = wWalutaSchemat;
			this.wDokTrescSchemat = wDokTrescSchemat;
			this.wDokIloscDniZapSchemat = wDokIloscDniZapSchemat;
			this.wNrParySchemat = wNrParySchemat;
			this.wDokTermZaplSchemat = wDokTermZaplSchemat;
			this.vDaneWalutowe = vDaneWalutowe;
			this.wDokNrSchemat = wDokNrSchemat;
			this.wDokDtWysSchemat = wDokDtWysSchemat;
			this.wDokDtZaplatySchemat = wDokDtZaplatySchemat;
			this.wRozrachunek = wRozrachunek;
			this.wRozrachTranSchemat = wRozrachTranSchemat;
			this.wKwotaSchemat = wKwotaSchemat;
			this.wKwotaWalSchemat = wKwotaWalSchemat;
			this.wKwotaWalSchematRozl = wKwotaWalSchematRozl;
			this.nrKsef = nrKsef;
			// Definitions are reloaded for the passed scheme, so the scheme given here wins over
			// the one loaded in the constructor.
			definicje = FKSchematyDef.DajWszystkoOkresOSySchematu(okres.okresO, schemat.sySchematu);
			foreach (DSFKObslugaDowodu.FKDekretyRow r in dsDowod.FKDekrety.Rows)
			{
				// Same highest-item scan as on the document path, but keyed on the reporting
				// period and the first FKDowNag row instead of a document header.
				if (r.OkresO == (short)okresSchemat.okresO && r.Rok == (short)okresSchemat.rok && r.Mies == (short)okresSchemat.mies && r.DowodNr == dsDowod.FKDowNag[0].DowodNr && r.NrPozycjiKs > nrPozKsStart)
				{
					nrPozKsStart = r.NrPozycjiKs;
				}
			}

			// Failures are handled as on the document path: ApplicationException is ignored, and
			// anything else is recorded against the definition.
			foreach (FKSchematyDef defi in definicje)
			{
				if (this.CheckDefinicja(defi))
				{
                    try
                    {
                        if (this.CheckDefinicja(defi))
                        {
                            GeneratorOknoSchemat(defi);
                        }
                    } catch (ApplicationException )
                    {
                        //nic nie rób
                    }
                    catch (Exception e)
                    {
                        DodajBladWykonania(defi, "Wystąpił błąd przy generowaniu dekretu: " + e.ToString());
                    }
				}
			}
			bool sumujKonta = (bool)schemat.czySumaKonto;
		}

		/// <summary>
		/// Chooses the entry text by the scheme's text rule; an unknown rule gives an empty string.
		/// </summary>
		private string DajTrescDekretu(FKSchematyDef definicja)
		{
			string result = "";
			switch (schemat.trescSAlg)
			{
				// Header text comes from the document header on the document path and from the
				// value passed to GeneratorOknoSchematStart otherwise.
				case "TR-S(NAG)":
					if (oknoDokument)
					{
						result = naglowek.dokTresc;
					}
					else
					{
						result = wDokTrescSchemat;
					}
					break;
				case "TR-S(POZ)":
					{
						// A definition with an item classifier takes that classifier's name; with
						// none, or an empty one, it falls back to the header text as in the rule
						// above.
						if (definicja.syKlasyfPoz != null && definicja.syKlasyfPoz != "")
						{
							FKKlasyfikatoryPozDok poz = FKKlasyfikatoryPozDok.DajObiekt(definicja.okresO.Value, definicja.rdRejestru, definicja.syKlasyfPoz);
							result = poz.naPozDok;
						}
						else
						{
							if (oknoDokument)
							{
								result = naglowek.dokTresc;
							}
							else
							{
								result = wDokTrescSchemat;
							}
						}
					}
					break;
				// Fixed text stored on the scheme itself.
				case "TR-S(ST)":
					result = schemat.trescDoDekretu;
					break;
				// Text stored on the individual definition.
				case "TR-S(DEK)":
					result = definicja.trescDekretu;
					break;
			}
			return result;
		}

		/// <summary>
		/// Returns one more than the highest DokLp among entries of the current header's document,
		/// so it needs the document path's header. For DokLp values 1, 2 and 4 it returns 5; with
		/// no matching entries it returns 1.
		/// </summary>
		private short DajNastDokLp()
		{
			int DokLp = 0;
			foreach (DSFKObslugaDowodu.FKDekretyRow r in dsDowod.FKDekrety.Rows)
			{
				if (r.OkresO == naglowek.okresO && r.Rok == (short)naglowek.rok && r.Mies == (short)naglowek.mies && r.DowodNr == naglowek.dowodNr)
				{
					if (r.DokLp > DokLp)
					{
						DokLp = r.DokLp;

					}
				}
			}
			// The increment is done in int and only then cast to short.
			DokLp++;
			return (short)DokLp;
		}
	}
}
