/*
 * Shows and manages attachments for one order (idZamow) or one commission (nrZlec). Both
 * PokazSlownik overloads check the "CRM/ZALACZNIKI/WIDOK" permission, store the key pair in
 * idZamowGetData and nrZlecGetData, and open FrmZalaczniki modally, passing this controller to it.
 * GetData and GetDataPliki then fill a DSCRMZalaczniki dataset from those stored keys. PokazPlik
 * writes a stored file's bytes to a temporary file and opens it through the shell.
 */
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.Standardy;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.IO;

namespace CRM
{
   internal class CntrlZalaczniki
   {
      Uprawnienia upr;
      XOkresy okres;
      public CRMZalaczniki crmZalacznik;
      /// <summary>
      /// Keys read by GetData; both PokazSlownik overloads set them just before the dialog opens.
      /// </summary>
      public int? idZamowGetData;
      public string nrZlecGetData;
      /// <summary>
      /// Current context; the parameterless PokazSlownik reads these, and Modyfikuj overwrites them
      /// from the edited entity.
      /// </summary>
      public int? idZamow;
      public string nrZlec;
      FrmZalaczniki frmMain;      
      public CntrlZalaczniki(Uprawnienia pUpr, XOkresy okres)
      {
         this.upr = pUpr;
         this.okres = okres;
      }

      //Metoda statyczna dzięki której pobieramy uchwyt do obiektu tej klasy
      public static CntrlZalaczniki DajUchwyt(Uprawnienia pUpr, XOkresy okres)
      {
         return new CntrlZalaczniki(pUpr, okres);
      }

      public void PokazSlownik(int pIdZamow, string pNrZlec, IWin32Window oknoRodzica)
      {      
         // Without the permission nothing is loaded and only the standard no-permission message is
         // shown.
         if (upr.CzyUprawniony("CRM", "ZALACZNIKI", "WIDOK"))
         {
            idZamowGetData = pIdZamow;
            nrZlecGetData = pNrZlec;
            this.idZamow = pIdZamow;
            this.nrZlec = pNrZlec;
            using (frmMain = new FrmZalaczniki(upr, this, okres))
            {
               frmMain.ShowDialog(oknoRodzica);
            }
         }   
         else
         {
            OknaDialogowe.BrakUprawnieniaDoFunkcji();
         }
      }

      public void PokazSlownik(IWin32Window oknoRodzica)
      {
         if (upr.CzyUprawniony("CRM", "ZALACZNIKI", "WIDOK"))
         {
            // At least one key is required; if only nrZlec is set, the order id is looked up
            // below.
            if (nrZlec == null && idZamow == null)
            {
               MessageBox.Show("Nie wybrano zamówienia i zlecenia", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Hand);
               return;
            }

            if (idZamow == null)
            {
               CRMZamow_Zlec crmzamow_zlec = CRMZamow_Zlec.DajObiekt(nrZlec);

               // If no object is found, idZamow stays null, and GetData then works from nrZlec
               // alone.
               if (crmzamow_zlec != null)
               {
                  idZamow = crmzamow_zlec.idZamow.Value;
               }
            }

            idZamowGetData = idZamow;
            nrZlecGetData = nrZlec;

            using (frmMain = new FrmZalaczniki(upr, this, okres))
            {
               frmMain.ShowDialog(oknoRodzica);
            }
         }
         else
         {
            OknaDialogowe.BrakUprawnieniaDoFunkcji();
         }
      }

      public DSCRMZalaczniki GetData(DSCRMZalaczniki ds)
      {
         // Both tables are cleared first so that a repeated refresh does not duplicate rows.
         ds.CRMZalaczniki.Clear();
         ds.CRMZalacznikiPliki.Clear();

         // nrZlecGetData takes precedence over idZamowGetData; if both are null, the cleared
         // dataset is returned empty.
         if (nrZlecGetData != null)
         {
            CRMZalaczniki.DajWszystkoJestZalacznik(ds, nrZlecGetData);
         }
         else if(idZamowGetData != null)
         {
            CRMZalaczniki.DajWszystkoJestZalacznik(ds, idZamowGetData);
         }

         return ds;
      }

      public DSCRMZalaczniki GetDataPliki(DSCRMZalaczniki ds)
      {
         ds.CRMZalacznikiPliki.Clear();

         // Reloads file rows for every attachment row currently in CRMZalaczniki, parsing
         // IdZalacznika through its string form.
         foreach(DataRow dr in ds.CRMZalaczniki.Rows)
         {
            CRMZalacznikiPliki.DajWszystkoDlaZalacznika(int.Parse(dr["IdZalacznika"].ToString()), ds);
         }

         return ds;
      }

      public CRMZalaczniki Dodaj(IWin32Window oknoRodzica)
      {
         using (FrmZalacznikiDM frmMain = new FrmZalacznikiDM(upr, this, okres))
         {
             return frmMain.Dodaj(oknoRodzica);
         }
      }

      public CRMZalaczniki Modyfikuj(CRMZalaczniki ent, IWin32Window oknoRodzica)
      {
         // The entity's keys become the controller's context before the edit form opens.
         this.idZamow = ent.idZamow;
         this.nrZlec = ent.nrZlec;

         using (FrmZalacznikiDM frmMain = new FrmZalacznikiDM(upr, this, okres))
         {           
             return frmMain.Modyfikuj(ent, oknoRodzica);            
         }
      }

      public void PokazPlik(CRMZalaczniki ent, IWin32Window oknoRodzica)
      {
         int ilosc = CRMZalacznikiPliki.DajIloscPlikow(ent.idZalacznika.Value);

         // An attachment with no files returns without showing anything.
         if (ilosc == 0)
         {
            return;
         }

         DataSet ds = new DataSet();
         ds = CRMZalacznikiPliki.DajWszystkoDlaZalacznika(ent.idZalacznika.Value, ds);
            
         // From here ilosc is reused as a row index: with several files the picker supplies it,
         // and a negative retLp means nothing was chosen; with exactly one file the index is 0.
         if (ilosc > 1)
         {
            using (FrmWyborPliku frmWybor = new FrmWyborPliku(ds))
            {
                frmWybor.ds = ds;
                frmWybor.ShowDialog(oknoRodzica);

                if (frmWybor.retLp < 0)
                {
                    return;
                }

                ilosc = frmWybor.retLp;
            }
         }
         else
         {
            ilosc = 0;
         }

         PokazPlik(ds.Tables[0].Rows[ilosc]["PlikNazwa"].ToString(), (byte[])ds.Tables[0].Rows[ilosc]["Plik"]);
      }

      public void PokazPlik(string pNazwaPliku, byte[] pPlik)
      {
         // The name is the temp path, a new GUID, and the original name without its directory, so
         // "raport.pdf" keeps its extension and the shell can choose the associated program.
         string nazwaPlikuTemp = Path.GetTempPath() + System.Guid.NewGuid().ToString() + Path.GetFileName(pNazwaPliku);

         FileStream f = new FileStream(nazwaPlikuTemp, FileMode.Create);
         BinaryWriter r = new BinaryWriter(f);
         r.Write(pPlik);
         r.Close();
         f.Close();

         // Starting a file path opens the file in its associated application rather than executing
         // it as a program.
         Process.Start(nazwaPlikuTemp);
      }

      /// <summary>
      /// Metoda służąca do wczytywania plików załączników (usprawnienie pracy z załącznikami).
      /// </summary>
      /// <param name="plik">Adres pliku źródłowego do wczytania</param>
      /// <param name="oknoRodzica">Okno które zostanie zablokowane na czas działania formularza pobierania</param>
      /// <returns>"nazwaPliku" - stringa przechowująca nazwę wczytywanego pliku</returns>
      public string WczytajNazwePliku(string plik, IWin32Window oknoRodzica)
      {
         using (FrmPobierzNazwePliku frmMain = new FrmPobierzNazwePliku(plik))
         {
            frmMain.ShowDialog(oknoRodzica);
            // The form's nazwaPliku is returned once the dialog closes, however it was closed.
            return frmMain.nazwaPliku;
         }
      }     
   }
}
