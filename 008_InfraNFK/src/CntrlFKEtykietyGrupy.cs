/*
 * Manages the dictionary of label groups. Permission-gated entry points open FrmFKEtykietyGrupy
 * for one group type or for all types, and Szukaj opens the same form as a picker that returns the
 * chosen group. DajDane fills a dataset and adds a readable type description to each row, while
 * adding, changing and deleting a group is passed to the group object itself. The Uprawnienia and
 * XOkresy given to the constructor are passed to every form created here, together with this
 * controller instance. Rights are checked at two levels: the menu entry points show a standard
 * dialog and return, while PokazSlownik and Szukaj throw BrakUprawnienException.
 */
namespace Infra.NFK
{
        using Infra.Standardy;
        using System.Windows.Forms;
        using System.Transactions;
        using Infra.Bezpieczenstwo;
        using Infra.Formy;
        using Infra.Typy;
		using Infra.XInfra;

        [InfraExecutable("Infra", "Grupy etykiet")]
        public class CntrlFKEtykietyGrupy
        {
                // UPRAWNIENIA //

                private Uprawnienia upr;

                // STAŁE //

                public const char TypGrupyGeneratorPK = 'P';
                /// <summary>
                /// 'W' groups fall under the same right as 'P' groups: PokazSlownik and Szukaj
                /// require GENPKGRUPYKWOT for either code.
                /// </summary>
                public const char TypGrupyGeneratorPKWskaznik = 'W';
                public const char TypGrupyGeneratorCAS = 'C';


                /// <summary>
                /// Period handed unchanged to each FrmFKEtykietyGrupy constructed by this
                /// controller.
                /// </summary>
                private XOkresy okres;

                public CntrlFKEtykietyGrupy(Uprawnienia upr, XOkresy okres)
                {
                        this.upr = upr;
                        this.okres = okres;
                }

                /// <summary>
                /// Creates a new instance on every call; nothing is cached or shared between
                /// handles.
                /// </summary>
                public static CntrlFKEtykietyGrupy DajUchwyt(Uprawnienia upr, XOkresy okres)
                {
                        return new CntrlFKEtykietyGrupy(upr, okres);
                }


                // SŁOWNIK //

                [InfraExecutable("Infra", "Generator poleceń księgowań - grupy kwot (PK)")]
                [InfraPerm("FK", "SLOW", "GENPKGRUPYKWOT")]
                public void PokazSlownikGeneratorPK()
                {
                        // A missing right ends here with the standard dialog, so the exception
                        // inside PokazSlownik is not reached from this entry point.
                        if (!upr.CzyUprawniony("FK", "SLOW", "GENPKGRUPYKWOT"))
                        {
                                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                                return;
                        }

                        PokazSlownik(TypGrupyGeneratorPK, null);
                }

                [InfraExecutable("Infra", "Grupy etykiet (CAS)")]
                [InfraPerm("FK", "CAS", "ETYKIETYGRUPY")]
                public void PokazSlownikGeneratorCAS()
                {
                        if (!upr.CzyUprawniony("FK", "CAS", "ETYKIETYGRUPY"))
                        {
                                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                                return;
                        }

                        PokazSlownik(TypGrupyGeneratorCAS, null);
                }

                [InfraExecutable("Infra", "Grupy etykiet (wszystkie)")]
                [InfraPerm("FK", "SLOW", "GENPKGRUPYKWOT")]
                public void PokazSlownikWszystkieGrupy()
                {
                        // The all-groups view needs both rights, because PokazSlownik with a null
                        // filter checks both and would otherwise throw.
                        if (!upr.CzyUprawniony("FK", "SLOW", "GENPKGRUPYKWOT") || !upr.CzyUprawniony("FK", "CAS", "ETYKIETYGRUPY"))
                        {
                                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                                return;
                        }

                        // A null filter shows every group type, and a null parent window is used.
                        PokazSlownik(null, null);
                }

                /// <summary>
                /// Passes no filter, so both rights are required and a missing one throws instead
                /// of showing a dialog.
                /// </summary>
                public void PokazSlownik(IWin32Window oknoRodzica)
                {
                        PokazSlownik(null, oknoRodzica);
                }

                public void PokazSlownik(char? filtrTypGrupy, IWin32Window oknoRodzica)
                {
                        // A null filter runs both checks. For example, filter 'W' requires only
                        // GENPKGRUPYKWOT, and filter 'C' requires only ETYKIETYGRUPY.
                        if (filtrTypGrupy == null || filtrTypGrupy == TypGrupyGeneratorPK || filtrTypGrupy == TypGrupyGeneratorPKWskaznik)
							if (!upr.CzyUprawniony("FK", "SLOW", "GENPKGRUPYKWOT"))
                                    throw new BrakUprawnienException("Brak uprawnień do grup kwot (Generator PK)");

                        if (filtrTypGrupy == null || filtrTypGrupy == TypGrupyGeneratorCAS)
							if (!upr.CzyUprawniony("FK", "CAS", "ETYKIETYGRUPY"))
                                    throw new BrakUprawnienException("Brak uprawnień do grup etykiet (CAS)");

						using (var f = new FrmFKEtykietyGrupy(upr, this, okres))
						{
								f.FiltrTypGrupy = filtrTypGrupy;
								// In dictionary mode the OK button is disabled and the dialog
								// result is not read.
								f.PrzyciskOKDostepny = false;

								f.ShowDialog(oknoRodzica);
						}
                }

                /// <summary>
                /// Picker mode applies the same permission rules as PokazSlownik. The current
                /// selection is passed in through DaneWprowadzone, and the form's DaneWprowadzone
                /// is returned only when the dialog ends with OK. Cancel or close returns null.
                /// </summary>
                public FKEtykietyGrupy Szukaj(FKEtykietyGrupy etykietaZaznaczona, char? filtrTypGrupy, IWin32Window oknoRodzica)
                {
                        if (filtrTypGrupy == null || filtrTypGrupy == TypGrupyGeneratorPK || filtrTypGrupy == TypGrupyGeneratorPKWskaznik)
                                if (!upr.CzyUprawniony("FK", "SLOW", "GENPKGRUPYKWOT"))
                                        throw new BrakUprawnienException("Brak uprawnień do grup kwot (Generator PK)");

                        if (filtrTypGrupy == null || filtrTypGrupy == TypGrupyGeneratorCAS)
                                if (!upr.CzyUprawniony("FK", "CAS", "ETYKIETYGRUPY"))
                                        throw new BrakUprawnienException("Brak uprawnień do grup etykiet (CAS)");

                        FKEtykietyGrupy wynik = null;


                        using (var f = new FrmFKEtykietyGrupy(upr, this, okres))
                        {
                                f.DaneWprowadzone = etykietaZaznaczona;
                                f.FiltrTypGrupy = filtrTypGrupy;
                                // OK is enabled here, unlike in PokazSlownik, so the user can
                                // confirm a choice.
                                f.PrzyciskOKDostepny = true;
                                f.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

                                var wynikDialogu = f.ShowDialog(oknoRodzica);
                                if (wynikDialogu == System.Windows.Forms.DialogResult.OK)
                                        wynik = f.DaneWprowadzone;
                        }

                        return wynik;
                }


                // POBIERANIE DANYCH //

                public void DajDane(DSFKEtykietyGrupy ds)
                {
                        DajDane(ds, null);
                }

                public void DajDane(DSFKEtykietyGrupy ds, char? filtrTypGrupy)
                {
                        // Clearing first makes repeated calls replace the table contents instead
                        // of appending to them.
                        ds.FKEtykietyGrupy.Clear();
                        if (filtrTypGrupy != null)
                                FKEtykietyGrupy.DajWszystko(filtrTypGrupy.Value, ds);
                        else
                                FKEtykietyGrupy.DajWszystko(ds);


                        foreach (var row in ds.FKEtykietyGrupy)
                        {
                                // The type is read from the first character of TypGrEtykiet. Codes
                                // other than P, W or C leave CustTypGrEtykietOpis as loaded. The
                                // texts match those returned by DajWszystkieTypyGrupy.
                                switch (row.TypGrEtykiet[0])
                                {
                                        case 'P':
                                                row.CustTypGrEtykietOpis = "Generator PK";
                                                break;
                                        case 'W':
                                                row.CustTypGrEtykietOpis = "Generator PK - wskaźniki";
                                                break;
                                        case 'C':
                                                row.CustTypGrEtykietOpis = "CAS";
                                                break;
                                }
                        }
                }

                public KodOpis[] DajWszystkieTypyGrupy()
                {
                        // Builds a new array on each call, with codes as one-character strings in
                        // the order P, W, C.
                        return new KodOpis[] { new KodOpis(TypGrupyGeneratorPK.ToString(), "Generator PK"),
                                new KodOpis(TypGrupyGeneratorPKWskaznik.ToString(), "Generator PK - wskaźniki"),
                                new KodOpis(TypGrupyGeneratorCAS.ToString(), "CAS") };
                }


                // OPERACJE NA GRUPACH //

                public void DopiszGrupe(FKEtykietyGrupy grupa)
                {
                        // No permission check is made here; the group object performs the insert
                        // itself.
                        grupa.Dopisz();
                }

                public void ZmienGrupe(FKEtykietyGrupy grupa)
                {
                        // Changes are written through the group object's own Modyfikuj method.
                        grupa.Modyfikuj();
                }

                public void UsunGrupe(FKEtykietyGrupy grupa)
                {
                        // Deletion is delegated to the group object's Usun method, again without a
                        // rights check here.
                        grupa.Usun();
                }


                // POMOCNICZE //

                public FKEtykietyGrupy DajObiekt(string kodGrupy)
                {
                        // Looks up a single group by its code through the static method of the
                        // group class.
                        return FKEtykietyGrupy.DajObiekt(kodGrupy);
                }

                public bool CzyIstnieje(string kodGrupy)
                {
                        // Existence check by code, delegated to the group class.
                        return FKEtykietyGrupy.CzyIstnieje(kodGrupy);
                }
        }
}
