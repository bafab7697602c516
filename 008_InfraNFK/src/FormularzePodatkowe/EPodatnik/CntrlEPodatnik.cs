using System;
using System.Data.OleDb;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using eDeklaracje.API.Client;
using eDeklaracje.API.Contracts;
using eDeklaracje.API.Contracts.DeclarationsModule;
using eDeklaracje.API.Contracts.ETwModule;
using eDeklaracje.API.Contracts.JPKModule;
using Infra.NFK.FormularzePodatkowe.Katalog;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.FormularzePodatkowe.EPodatnik
{
    /// <summary>
    /// Kontroler do działania zintegrownaego z aplikacją ePodatnik. Aby ta klasa działała poprawnie,
    /// okno nadrzędne (macierzyste) powinno dziedziczyć jawnie po klasie MarshalByRefObject i przeciążyć
    /// metodę InitializeLifetimeService i zwrócić null. Czyli powinno wyglądać mniej więcej tak:
    /// public class Okno1: MarshalByRefObject
    ///   {
    ///   public override object InitializeLifetimeService()
    ///     {
    ///     return null;
    ///     }
    /// </summary>
    [Serializable]
    public class CntrlEPodatnik: MarshalByRefObject
      {
      #region CntrlFormularzEPodatnik_InitializeLifetimeService
      /// <summary>
      /// Zwraca null, aby obiekt nie wygasał przy odwołaniach z innej domeny aplikacji.
      /// </summary>
      public override object InitializeLifetimeService()
        {
        // A null lease means the object never expires while the other application domain still
        // holds a proxy to it.
        return null;
        }
      #endregion
      /// <summary>
      /// Key of the global per-period parameter that stores the default taxpayer's name.
      /// </summary>
      public const string ParametrXParGlobEPodatnikPodmiot = "10EpPodmiot";

      /// <summary>
      /// These fields hold the selection request only while the modal main window is open.
      /// </summary>
      private string ePodatnikModulDoWybrania;
      private int? ePodatnikIdDoWybrania;
      private IMainWindow oknoGlowneEPodatnik;
      private Control oknoParent;
      /// <summary>
      /// Metoda umożliwia przesłanie formularza PIT, CIT lub VAT (w szczegółności także JPK) 
      /// do programu ePodatnik. 
      /// Jeżeli próba przesłania się nie powiedzie, to wyświetlona zostanie właściwa informacja o przyczynie
      /// niepowodzenia.
      /// </summary>
      /// <param name="formularz">Dane opisujące formularz</param>
      /// <param name="okres">Potrzebne do ew. ustawienia wybranego podmiotu jako domyślnego</param>
      /// <returns>
      /// Zwraca identyfikator formularza w programie ePodatnik lub null w przypadku porownyania 
      /// próby przekazania formularza.
      /// </returns>
      public int? PrzekazFormularzDoEPodatnikaOtworzOknoGlowne(WynikKonstrukcjiFormularza formularz, IWin32Window oknoParent, XOkresy okres)
      {
        // Stays null only on the early-return paths; every known form type assigns it.
        int? idFormularzaWynik = null;

        using (var client = new ApiLoader())
        {
          if (!SprawdzCzyEPodatnikZainstalowanyIAktualny(client, oknoParent))
          {
            MessageBox.Show(oknoParent, "Formularz nie został przekazany do ePodatnika", "Nie przekazano formularza",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return null;
          }

          var app = WybierzPodmiotIDajAplikacjeEPodatnik(client, oknoParent, okres);
          if (app == null)
          {
            MessageBox.Show(oknoParent, "Formularz nie został przekazany do ePodatnika", "Nie przekazano formularza",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return null;
          }

          var gateway = client.ApiGateway;

          if (formularz.RodzajFormularza == RodzajFormularzaEnum.Deklaracja_PoleWartosc)
          {
            // "Nazwa" and "Typ" must both be present, or First throws. "Wersja" is optional; an
            // empty value gives a null version, while a non-numeric value makes int.Parse throw.
            var nazwa = formularz.FormularzPoleWartosc.First(p => p.NumerPolaEPodatnik == "Nazwa").WartoscPolaEPodatnik;
            var typ = formularz.FormularzPoleWartosc.First(p => p.NumerPolaEPodatnik == "Typ").WartoscPolaEPodatnik;
            var wersja = formularz.FormularzPoleWartosc.FirstOrDefault(p => p.NumerPolaEPodatnik == "Wersja")?.WartoscPolaEPodatnik;
            var wersjaInt = string.IsNullOrEmpty(wersja) ? null : (int?)int.Parse(wersja);
            // ToDictionary throws if two fields share the same NumerPolaEPodatnik, so field
            // numbers must be unique.
            var dict = formularz.FormularzPoleWartosc.ToDictionary(p => p.NumerPolaEPodatnik, p => p.WartoscPolaEPodatnik);
            var idFormularza = ((IDeclarationsModule)gateway.GetService("IDeclarationsModule")).AddDeclaration
                               (typ, wersjaInt, nazwa, dict);
            idFormularzaWynik = idFormularza;
          }
          else if (formularz.RodzajFormularza == RodzajFormularzaEnum.JPK)
          {
            var idFormularza = ((IJPKModule)gateway.GetService("IJPKModule")).AddJPKDocument
                               (formularz.Nazwa, formularz.FormularzXML.OuterXml);
            idFormularzaWynik = idFormularza;
          }
          else if (formularz.RodzajFormularza == RodzajFormularzaEnum.PlikETw_Xml)
          {
            // Enforcement titles need API version 1.2.7 or newer. This is checked before the
            // application state is changed.
            if (gateway.ApiVersion < new Version(1, 2, 7))
              throw new InvalidOperationException("Wymaga aktualizacja programu ePodatnik, aby przekazać tytuł wykonawczy");
            var idFormularza = ((IETwModule)gateway.GetService("IETwModule")).AddETwDocument
                               (formularz.Nazwa, formularz.FormularzXML.OuterXml);
            idFormularzaWynik = idFormularza;
          }
          else
            throw new ArgumentException("Nieznany rodzaj formularza: " + formularz.RodzajFormularza);

          // Blocks until the user closes the e-filing main window, then returns the id of the new
          // form.
          PokazOknoGlowneInternal(client, app, formularz.RodzajFormularza, idFormularzaWynik, oknoParent);

          return idFormularzaWynik;
        }
      }

      /// <summary>
      /// Metoda umożliwia przesłanie formularza PIT, CIT lub VAT (w szczegółności także JPK) 
      /// do programu ePodatnik. 
      /// Jeżeli próba przesłania się nie powiedzie, to wyświetlona zostanie właściwa informacja o przyczynie
      /// niepowodzenia.
      /// </summary>
      /// <param name="formularz">Dane opisujące formularz</param>
      /// <param name="okres">Potrzebne do ew. ustawienia wybranego podmiotu jako domyślnego</param>
      /// <returns>
      /// Zwraca identyfikator formularza w programie ePodatnik lub null w przypadku porownyania 
      /// próby przekazania formularza.
      /// </returns>
      public int? PrzekazFormularzDoEPodatnika(WynikKonstrukcjiFormularza formularz, XOkresy okres)
        {
        // Same hand-over as the method above, but without opening any window afterwards. Here the
        // declaration is added with a null version.
        int? idDokumentu = null;
        using(var client = new eDeklaracje.API.Client.ApiLoader())
          {
          // Uses the parent stored by the last PokazOknoGlowneInternal call, because this overload
          // takes no window parameter.
          if(!SprawdzCzyEPodatnikZainstalowanyIAktualny(client, oknoParent))
            {
            MessageBox.Show(oknoParent, "Formularz nie został przekazany do ePodatnika",
                            "Nie przekazano formularza", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return null;
            }
          var app = WybierzPodmiotIDajAplikacjeEPodatnik(client, oknoParent, okres);
          if(app == null)
            {
            MessageBox.Show(oknoParent, "Formularz nie został przekazany do ePodatnika",
                            "Nie przekazano formularza", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return null;
            }
          var gateway = client.ApiGateway;

          if(formularz.RodzajFormularza == RodzajFormularzaEnum.Deklaracja_PoleWartosc)
            {
            var nazwa = formularz.FormularzPoleWartosc.First(p => p.NumerPolaEPodatnik == "Nazwa").WartoscPolaEPodatnik;
            var typ = formularz.FormularzPoleWartosc.First(p => p.NumerPolaEPodatnik == "Typ").WartoscPolaEPodatnik;
            var dict = formularz.FormularzPoleWartosc.ToDictionary(p => p.NumerPolaEPodatnik, p => p.WartoscPolaEPodatnik);
            var idFormularza = ((IDeclarationsModule)gateway.GetService("IDeclarationsModule")).
                               AddDeclaration(typ, null, nazwa, dict);
            idDokumentu = idFormularza;
            }
          else
            if(formularz.RodzajFormularza == RodzajFormularzaEnum.JPK)
              {
              var idFormularza = ((IJPKModule)gateway.GetService("IJPKModule")).AddJPKDocument
                  (formularz.Nazwa, formularz.FormularzXML.OuterXml);
              idDokumentu = idFormularza;
              }
          else if (formularz.RodzajFormularza == RodzajFormularzaEnum.PlikETw_Xml)
          {
            if (gateway.ApiVersion < new Version(1, 2, 7))
              throw new InvalidOperationException("Wymaga aktualizacja programu ePodatnik, aby przekazać tytuł wykonawczy");
            var idFormularza = ((IETwModule)gateway.GetService("IETwModule")).AddETwDocument
                               (formularz.Nazwa, formularz.FormularzXML.OuterXml);
            idDokumentu = idFormularza;
          }
          else
              throw new ArgumentException("Nieznany rodzaj formularza: " + formularz.RodzajFormularza);
          }
        return idDokumentu;
        }

      /// <summary>
      /// Metoda pozwala na otworzenie okna z programu ePodatnik, podajac rodzaj formularza do otworzenia
      /// i opcjonalnie id tego formularza.
      /// </summary>
      public void PokazOknoGlowne(RodzajFormularzaEnum rodzajFormularza, int? idFormularzaDoZanaczenia, 
        IWin32Window oknoParent, XOkresy okres)
        {
        using(var client = new eDeklaracje.API.Client.ApiLoader())
          {
          if(!SprawdzCzyEPodatnikZainstalowanyIAktualny(client, oknoParent))
            return;
          var app = WybierzPodmiotIDajAplikacjeEPodatnik(client, oknoParent, okres);
          if(app == null)
            return;

          PokazOknoGlowneInternal(client, app, rodzajFormularza, idFormularzaDoZanaczenia, oknoParent);
          }
        }

      /// <summary>
      /// Otwiera okno edycji dokumentu (np. deklaracji) w programie ePodatnik, na podstawie parametrów.
      /// Dodaje się odpowiednie kroki sprawdzania
      /// </summary>
      public bool PokazOknoEdycjiDokumentu(string modulEPodatnik, int idDokumentu,
        IWin32Window oknoParent, XOkresy okres)
        {
        // Stays false if any check fails or the user chooses no taxpayer.
        bool rezultat = false;
        using(var client = new eDeklaracje.API.Client.ApiLoader())
          {
          if(!SprawdzCzyEPodatnikZainstalowanyIAktualny(client, oknoParent))
            return false;
          var app = WybierzPodmiotIDajAplikacjeEPodatnik(client, oknoParent, okres);
          if(app == null)
            return false;

          rezultat = PokazOknoEdycjiDokumentu(client.ApiGateway, modulEPodatnik, idDokumentu, oknoParent);
          }
        return rezultat;
        }

      /// <summary>
      /// Only one main window can be tracked at a time, because the module, id and window live in
      /// instance fields until ShowDialog returns.
      /// </summary>
      private void PokazOknoGlowneInternal(ApiLoader client, IApplication2 app,
        RodzajFormularzaEnum rodzajFormularza, int? idFormularzaDoZanaczenia, IWin32Window oknoParent)
        {
        //W pewnym momencie pojawił się błąd, w którym odwołując się do okna oknoParent (FormularzPIT) pojawia 
        //się błąd: "Podjęto próbę ponownego utworzenia obiektu portowego .Net Remoting
        //   w domenie aplikacji przez inną domenę aplikacji". Stąd wyciągnięcie tutaj tego odniesienia
        SprawdzCzyOknoPrzydzielaNieskonczonyLeaseTime(oknoParent);
        // The parent is stored as a local Control, resolved from its handle, so that
        // OknoGlowneEPodatnik_VisibleChanged can marshal through this object instead of through
        // the window passed in from another application domain.
        this.oknoParent = Control.FromHandle(oknoParent.Handle);
        var gateway = client.ApiGateway;
        if(rodzajFormularza == RodzajFormularzaEnum.Deklaracja_PoleWartosc)
          {
          ePodatnikModulDoWybrania = "Declarations";
          ePodatnikIdDoWybrania = idFormularzaDoZanaczenia;
          // Subscribing before ShowDialog is required; otherwise the first VisibleChanged would be
          // missed and nothing would get selected.
          oknoGlowneEPodatnik = app.GetMainWindow2();
          oknoGlowneEPodatnik.VisibleChanged += OknoGlowneEPodatnik_VisibleChanged;
          //Parametr Parent nie ma wpływu, ale drugi parametr podaje się w celu zastosowania mechanizmu ShowDialog
          oknoGlowneEPodatnik.ShowDialog(oknoParent);
          // The fields are reset after the modal dialog closes, so the next call starts with no
          // pending module or id to select.
          oknoGlowneEPodatnik = null;
          ePodatnikModulDoWybrania = null;
          ePodatnikIdDoWybrania = null;
          }
        else if(rodzajFormularza == RodzajFormularzaEnum.JPK)
          {
          ePodatnikModulDoWybrania = "JPK";
          ePodatnikIdDoWybrania = idFormularzaDoZanaczenia;
          oknoGlowneEPodatnik = app.GetMainWindow2();
          oknoGlowneEPodatnik.VisibleChanged += OknoGlowneEPodatnik_VisibleChanged;
          oknoGlowneEPodatnik.ShowDialog(oknoParent);
          oknoGlowneEPodatnik = null;
          ePodatnikModulDoWybrania = null;
          ePodatnikIdDoWybrania = null;
          }
        else if(rodzajFormularza == RodzajFormularzaEnum.PlikETw_Xml)
          {
          // The version is checked again here, because PokazOknoGlowne can reach this path without
          // going through the add methods.
          if(gateway.ApiVersion < new Version(1, 2, 7))
            throw new InvalidOperationException("Wymaga aktualizacja programu ePodatnik, aby wyświetlić tytuł wykonawczy");
          ePodatnikModulDoWybrania = "ETw";
          ePodatnikIdDoWybrania = idFormularzaDoZanaczenia;
          oknoGlowneEPodatnik = app.GetMainWindow2();
          oknoGlowneEPodatnik.VisibleChanged += OknoGlowneEPodatnik_VisibleChanged;
          oknoGlowneEPodatnik.ShowDialog(oknoParent);
          oknoGlowneEPodatnik = null;
          ePodatnikModulDoWybrania = null;
          ePodatnikIdDoWybrania = null;
          }
        else
          throw new ArgumentException("Nieznany rodzaj formularza: " + rodzajFormularza);
        }

      /// <summary>
      /// Returns false when the module returns no window for the id, for example when the document
      /// does not exist. An unknown module name throws instead.
      /// </summary>
      private static bool PokazOknoEdycjiDokumentu(IApiGateway gateway, string modulEPodatnik, int idDokumentu,
        IWin32Window oknoParent)
        {
        //Parametr parent nie ma wpływu, ale drugi parametr podaje się w celu zastosowania mechanizmu ShowDialog
        SprawdzCzyOknoPrzydzielaNieskonczonyLeaseTime(oknoParent);
        bool rezultat = false;
        if(modulEPodatnik == "Declarations")
          {
          var okno = ((IDeclarationsModule)gateway.GetService("IDeclarationsModule")).
                     GetEditTaxDeclarationWindow(idDokumentu);
          if(okno != null)
            {
            okno.ShowDialog(oknoParent);
            rezultat = true;
            }
          }
        else//Przypadek modułu JPK
          if(modulEPodatnik == "JPK")
            {
            var okno = ((IJPKModule)gateway.GetService("IJPKModule")).GetEditJPKDocumentWindow(idDokumentu);
            if(okno != null)
              {
              okno.ShowDialog(oknoParent);
              rezultat = true;
              }
            }
        else if (modulEPodatnik == "ETw")
          {
            var okno = ((IETwModule)gateway.GetService("IETwModule")).GetEditETwDocumentWindow(idDokumentu);
            if (okno != null)
            {
              okno.ShowDialog(oknoParent);
              rezultat = true;
            }
          }
        else
          throw new ArgumentException("Nieznany moduł: " + modulEPodatnik, "modulEPodatnik");

        return rezultat;
        }

      private static IApplication2 WybierzPodmiotIDajAplikacjeEPodatnik(ApiLoader client, IWin32Window oknoParent, XOkresy okres)
        {
        var gateway = client.ApiGateway;
        IApplication2 app = null;
        // API versions up to 1.2.5 expose only the "IApplication" service. The cast with "as"
        // yields null when the returned object is not an IApplication2.
        if(gateway.ApiVersion <= new Version(1, 2, 5))
          app = gateway.GetService("IApplication") as IApplication2;
        else//Od wersji ePodatnik 1.2.6 zmiana klasy IApplication na IApplication2. Nawet w większośći przypadków 
          //mozlidiwe jest rzutowanie do IApplication nowszego obiektu 
          app = gateway.GetService("IApplication2") as IApplication2;

        var taxPayers = app.GetAllTaxPayers();
        // With no taxpayer defined, nothing can be added. The user may launch the application to
        // create one, but this call still returns null, so the form must be sent again afterwards.
        if(taxPayers.Length == 0)
          {
          if(MessageBox.Show(oknoParent, "W programie ePodatnik " +
                                         @"nie założono podmiotu. Proszę najpierw uruchomić program ePodatnik i dodać podmiot." +
                                         Environment.NewLine + Environment.NewLine + "Czy uruchomić teraz program ePodatnik?",
                             "Brak podmiotów", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
            try
              {
              Process.Start(client.ApplicationExePath);
              }
            catch(Exception ex)
              {
              OknaDialogowe.ErrorSzablon("Wystąpił błąd przy uruchamianiu ePodatnik. " + 
                @"Proszę samemu uruchomić program ePodatnik.", "Błąd", oknoParent, ex);
              }
            }

          return null;
          }
        //Teraz nastepuje wyłuskiwanie właściwego podmiotu jako nastepny krok działania
        XParGlob parPodmiot = XParGlob.DajObiekt(okres.okresO, ParametrXParGlobEPodatnikPodmiot);
        TaxPayer taxP = null;
        //Jeżeli parametr nie istnieje, albo słownie nazwa podmiotu nie występuje po stronie ePodatnika,
        //to wyświetlane jest okno z możliwością wyboru podmiotu.
        if(parPodmiot == null || string.IsNullOrEmpty(parPodmiot.tekstParam) ||
          !taxPayers.Any(t => string.Equals(t.Name, parPodmiot.tekstParam, StringComparison.CurrentCultureIgnoreCase)))
          {
          //Jeżeli parametr globalny nie istnieje, to nie powinien być prezentowany checkbox "zapisz jako podmiot domyślny".
          using(var frm = new FrmWyborPodmiotuEPodatnik(app, okres))
            {
            // With no global parameter row there is nowhere to save a default, so the "save as
            // default" option is hidden.
            if(parPodmiot == null)
              frm._PokazOpcjeZapiszWybor = false;
            if(frm.ShowDialog() == DialogResult.OK)
              {
              // The list is fetched again only when the picker added a taxpayer. Otherwise the new
              // id would not be found in the old array.
              if(frm.DaneWprowadzoneCzyDodanoPodmiot)
                taxPayers = app.GetAllTaxPayers();//Tylko wtedy pobieram ponownie podmioty do wyświetlenia. W innym przypadku moglobyu to troche wydłużyć proces
              // A dialog result other than OK leaves taxP null, and the caller then treats the
              // hand-over as cancelled.
              taxP = taxPayers.FirstOrDefault(t => t.Id == frm.DaneWprowadzoneIdPodmiotu);
              if(frm.DaneWprowadzoneZapiszWybor && parPodmiot != null)
                {
                parPodmiot.tekstParam = taxP.Name;
                parPodmiot.Modyfikuj();
                }
              }
            //Else- jest to możliwe, jeżeli z okna wybrano przycisk "użyj innej metody przekazania formularza", 
            //ewentualnie "anuluj" (na razie brak opcji)
            }
          }
        else
          taxP = taxPayers.First(t => string.Equals(t.Name, parPodmiot.tekstParam, StringComparison.CurrentCultureIgnoreCase));

        if(taxP == null)
          return null;

        // The taxpayer must be set on the application before any form is added, so the document
        // goes to the chosen taxpayer.
        app.TaxPayer = taxP;
        return app;
        }

      private static bool SprawdzCzyEPodatnikZainstalowanyIAktualny(ApiLoader client, IWin32Window oknoParent)
        {
        if(!client.IsApplicationInstalled)
          {
          using(var frm = new FrmBrakProgramuEPodatnik())
            {
            frm.ShowDialog(oknoParent);
            return false;
            }
          }
        else
          {
          // The application is loaded into the application domain before the update check, because
          // that check is given this same client.
          client.LoadApplicationToAppDomain();

          using(var frm = new FrmAktualizacjaProgramuEPodatnik())
            {
            // Returns false when the update dialog reports that the form cannot be handed over,
            // for example when the installed version is not current.
            if(!frm.ShowDialogIfNeeded(client, oknoParent))
              return false;
            }
          }
        return true;
        }

      private static void SprawdzCzyOknoPrzydzielaNieskonczonyLeaseTime(IWin32Window okno)
        {
        // A null parent is accepted and skips the check.
        if(okno == null)
          return;
        // Throws unless the parent window keeps its remoting lease forever. A non-null lease lets
        // the proxy expire while the modal e-filing window is still using it.
        if(((MarshalByRefObject)okno).InitializeLifetimeService() != null)
          throw new ApplicationException("Do poprawnego działania, nadesłane okno nadrzędne " +
            "powinno przeciążyć metodę InitializeLifetimeService i zwrócić w niej wartość null");
        }

      /// <summary>
      /// Runs once, on the first visibility change of the main window shown by ShowDialog.
      /// Unsubscribing first keeps later show/hide changes from reselecting the module and row.
      /// </summary>
      private void OknoGlowneEPodatnik_VisibleChanged(object sender, EventArgs e)
        {
        oknoGlowneEPodatnik.VisibleChanged -= OknoGlowneEPodatnik_VisibleChanged;
        //Odwołanie przez oknoParent, ponieważ bezpośrednie odwołanie do okna nadrzędnego przekazanego
        //z innej domeny aplikacji powodowało błąd .Net Remoting
        oknoParent.BeginInvoke(new Action(() =>
          {
          if(ePodatnikModulDoWybrania != null)
            oknoGlowneEPodatnik.SetActiveModule(ePodatnikModulDoWybrania);
          if(ePodatnikIdDoWybrania != null)
            oknoGlowneEPodatnik.SelectObjectInActiveModule(ePodatnikIdDoWybrania.Value);
          }));
        }
      }
    }
