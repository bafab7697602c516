/*
 * Opens the register dictionary and related windows after checking the user's rights, supplies
 * those windows with data, and writes their changes to the database. Each window receives this
 * controller. The GetData methods filter by the rdRejestru and rdDziennika fields, which the
 * PokazSlownik, Szukaj and kasa entry points set before creating the window. A Szukaj call clears
 * znaleziony, shows the window modally and returns whatever BtnOKClick stored while it was open.
 * Multi-row writes open a connection and transaction from upr, commit on success, and on any
 * exception roll back, close the connection and rethrow. No method here resets either filter
 * field, so a filter set by one call stays in force for later calls on the same instance.
 */
using System;
using System.Windows.Forms;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;
using Infra.Formy;

namespace Infra.NFK.Rejestry
{
  [InfraExecutable("Infra", "Wykaz rejestrów")]
  public class CntrlRejestry
  {

    /// <summary>
    /// Result of a Szukaj call; BtnOKClick is the only method that sets it, and every Szukaj method
    /// clears it before opening the form.
    /// </summary>
    private FKRejestry znaleziony;
    /// <summary>
    /// Form opened by the non-modal branches of PokazSlownik, PokazSlownikRdDziennika and
    /// PokazSlownikRdRejestru; the modal branches use a local of the same name and leave this field
    /// as it was.
    /// </summary>
    private FrmRejestry f;
    private Uprawnienia upr;
    /// <summary>
    /// Filter on rdRejestru values; null means no filter. The string overloads store a one-element
    /// array, while the array overload of SzukajRdRejestru stores the caller's array reference.
    /// </summary>
    private string[] rdRejestru = null;
    /// <summary>
    /// Filter on rdDziennika; the empty string means no filter. When it is set, it takes precedence
    /// over rdRejestru in the GetData methods that check both.
    /// </summary>
    private String rdDziennika = "";
    /// <summary>
    /// Period passed to every form and data load; GetDataWykDodaj and DopiszNumery also read its
    /// okresO, dataOd and dataDo.
    /// </summary>
    private XOkresy okres;

    public CntrlRejestry(Uprawnienia upr, XOkresy okres) 
    {
      this.upr = upr;
      this.okres = okres;
    }

    /// <summary>
    /// Returns a new controller on every call, so filters and the Szukaj result are not shared
    /// between handles.
    /// </summary>
    public static CntrlRejestry DajUchwyt(Uprawnienia upr, XOkresy okres)
    {
      return new CntrlRejestry(upr, okres);
    }

    [InfraExecutable("KA", "Wykaz kas - rejestrów kasowych")]
    public void PokazSlownikKasy()
    {
      // Restricts the list to rdRejestru "KA" and opens it modally with no owner window, after the
      // same permission check as the other entry points.
      PokazSlownikRdRejestru("KA", null);
    }

    [InfraExecutable("Infra", "Wykaz rejestrów")]
    [InfraPerm("FK", "SLOW", "REJESTRY")]
    public void PokazSlownik()
    {
      // Modal, with no owner window.
      PokazSlownik(true, null);
    }

    public void PokazSlownik(bool modal, IWin32Window oknoRodzica)
    {
      // This is the same FK/SLOW/REJESTRY right named by the InfraPerm attribute; without it the
      // user gets a message and no window opens.
      if (!upr.CzyUprawniony("FK", "SLOW", "REJESTRY"))
      {
        OknaDialogowe.BrakUprawnieniaDoFunkcji();
        return;
      }
      if (modal)
      {
        // The modal form is disposed as soon as ShowDialog returns; the non-modal one is kept in f
        // and is not disposed here.
        using (FrmRejestry f = new FrmRejestry(upr, this, false, okres))
        {
          f.ShowDialog(oknoRodzica);
        }
      }
      else
      {
        f = new FrmRejestry(upr, this, false,okres);
        f.Show(oknoRodzica);
      }
    }

    public void PokazSlownikRdDziennika(string rdDziennika, IWin32Window oknoRodzica)
    {
      PokazSlownikRdDziennika(rdDziennika, true, oknoRodzica);
    }

    public void PokazSlownikRdDziennika(string rdDziennika, bool modal, IWin32Window oknoRodzica)
    {
      if (!upr.CzyUprawniony("FK", "SLOW", "REJESTRY"))
      {
        OknaDialogowe.BrakUprawnieniaDoFunkcji();
        return;
      }
      // Set before the form is constructed, so any data the form loads through this controller is
      // already filtered.
      this.rdDziennika = rdDziennika;
      if (modal)
      {
        using (FrmRejestry f = new FrmRejestry(upr, this, false,okres))
        {
          f.ShowDialog(oknoRodzica);
        }
      }
      else
      {
        f = new FrmRejestry(upr, this, false,okres);
        f.Show(oknoRodzica);
      }
    }

    public void PokazSlownikRdRejestru(string rdRejestru, IWin32Window oknoRodzica)
    {
      PokazSlownikRdRejestru(rdRejestru, true, oknoRodzica);
    }

    public void PokazSlownikRdRejestru(string rdRejestru, bool modal, IWin32Window oknoRodzica)
    {
      if (!upr.CzyUprawniony("FK", "SLOW", "REJESTRY"))
      {
        OknaDialogowe.BrakUprawnieniaDoFunkcji();
        return;
      }
      // Wrapped in an array because the data loaders take an array of rdRejestru values; for
      // example, "KA" becomes {"KA"}.
      this.rdRejestru = new string[]{rdRejestru};
      if (modal)
      {
        using (FrmRejestry f = new FrmRejestry(upr, this, false, okres))
        {
          f.ShowDialog(oknoRodzica);
        }
      }
      else
      {
        f = new FrmRejestry(upr, this, false, okres);
        f.Show(oknoRodzica);
      }
    }

    /// <summary>
    /// Returns the register picked through BtnOKClick, or null if nothing was picked. znaleziony is
    /// cleared before the form opens, so an earlier pick is not returned again.
    /// </summary>
    public FKRejestry Szukaj(IWin32Window oknoRodzica)
    {
      if (!upr.CzyUprawniony("FK", "SLOW", "REJESTRY"))
      {
        OknaDialogowe.BrakUprawnieniaDoFunkcji();
        return null;
      }
      znaleziony = null;
      // The third constructor argument is true in every Szukaj method and false in every
      // PokazSlownik method.
      using (FrmRejestry f = new FrmRejestry(upr, this, true,okres))
      {
        f.ShowDialog(oknoRodzica);
        return znaleziony;
      }
    }

    public FKRejestry SzukajRdDziennika(string rdDziennika, IWin32Window oknoRodzica)
    {
      if (!upr.CzyUprawniony("FK", "SLOW", "REJESTRY"))
      {
        OknaDialogowe.BrakUprawnieniaDoFunkcji();
        return null;
      }
      // The filter is stored before znaleziony is cleared and the form opened, and it remains set
      // after the call returns.
      this.rdDziennika = rdDziennika;
      znaleziony = null;
      using (FrmRejestry f = new FrmRejestry(upr, this, true,okres))
      {
        f.ShowDialog(oknoRodzica);
        return znaleziony;
      }
    }

    public FKRejestry SzukajRdRejestru(string rdRejestru, IWin32Window oknoRodzica)
    {
      if (!upr.CzyUprawniony("FK", "SLOW", "REJESTRY"))
      {
        OknaDialogowe.BrakUprawnieniaDoFunkcji();
        return null;
      }
      this.rdRejestru = new string[]{rdRejestru};
      znaleziony = null;
      using (FrmRejestry f = new FrmRejestry(upr, this, true,okres))
      {
        f.ShowDialog(oknoRodzica);
        return znaleziony;
      }
    }

    public FKRejestry SzukajRdRejestru(string[] rdRejestru, IWin32Window oknoRodzica)
    {
      if (!upr.CzyUprawniony("FK", "SLOW", "REJESTRY"))
      {
        OknaDialogowe.BrakUprawnieniaDoFunkcji();
        return null;
      }
      // The caller's array is stored as is; null leaves the list unfiltered when rdDziennika is
      // also empty.
      this.rdRejestru = rdRejestru;
      znaleziony = null;
      using (FrmRejestry f = new FrmRejestry(upr, this, true,okres))
      {
        f.ShowDialog(oknoRodzica);
        return znaleziony;
      }
    }

    /// <summary>
    /// Opens the add form and returns what its Dopisz returns; the form is disposed afterwards.
    /// </summary>
    internal FKRejestry Dopisz(IWin32Window oknoRodzica)
    {
      using (FrmFKRejestryD f = new FrmFKRejestryD(upr, this, okres))
      {
        return f.Dopisz(oknoRodzica);
      }
    }

    /// <summary>
    /// Inserts the register and its numbering entries in one transaction. With jakOkresNum 'M' and
    /// jakNumeracja 'A', every row of ds.FKStosNumDok is written, stamped with the current login
    /// and time. With 'R' and 'A', a single entry built from okresO, grupaDok, syRejestru and numer
    /// is written. Any other combination writes only the register. Any failure rolls back
    /// everything and rethrows.
    /// </summary>
    internal void DopiszInt(FKRejestry ent, DSRejestry ds, int numer)
    {
      DostepBd db = upr.DajDostepBd();
      db.OtworzPolaczenie();
      db.OtworzTransakcje();
      try 
      {
        ent.Dopisz();
        if (ent.jakOkresNum == 'M')
        {
          if (ent.jakNumeracja == 'A')
          {
            foreach (DSRejestry.FKStosNumDokRow dr in ds.FKStosNumDok.Rows)
            {
              FKStosNumDok stos = FKStosNumDok.DataRow2FKStosNumDok(dr);
              stos.oper = upr.Login;
              stos.dataCzas = DateTime.Now;
              stos.Dopisz();
            }
          }
        }
        else if (ent.jakOkresNum == 'R')
        {
          if (ent.jakNumeracja == 'A')
          {
            FKStosNumDok stos = new FKStosNumDok(ent.okresO.Value, ent.grupaDok, 0, 0, ent.syRejestru, numer,
              upr.Login, DateTime.Now, upr.Login, DateTime.Now);
            stos.Dopisz();
          }
        }
        db.ZamknijTransakcje(true);
        db.ZamknijPolaczenie();
      }
      catch(Exception ex)
      {
        db.ZamknijTransakcje(false);
        db.ZamknijPolaczenie();
        throw ex;
      }
    }

    /// <summary>
    /// Updates the register and its numbering entries in one transaction, with the same 'M'/'R' and
    /// 'A' cases as DopiszInt. Each entry is first inserted; if the insert throws for any reason,
    /// it is updated instead, so existing entries are overwritten and new ones added.
    /// </summary>
    internal void ModyfikujInt(FKRejestry ent, DSRejestry ds, int numer)
    {
      DostepBd db = upr.DajDostepBd();
      db.OtworzPolaczenie();
      db.OtworzTransakcje();
      try 
      {
        ent.Modyfikuj();

        FKStosNumDok stos = null;
        if (ent.jakOkresNum == 'M')
        {
          if (ent.jakNumeracja == 'A')
          {
            foreach (DSRejestry.FKStosNumDokRow dr in ds.FKStosNumDok.Rows)
            {
              stos = FKStosNumDok.DataRow2FKStosNumDok(dr);
              stos.oper = upr.Login;
              stos.dataCzas = DateTime.Now;
              try 
              {
                stos.Dopisz();
              }
              catch
              {
                stos.Modyfikuj();
              }
            }
          }
        }
        else if (ent.jakOkresNum == 'R')
        {
          if (ent.jakNumeracja == 'A')
          {
            stos = new FKStosNumDok(ent.okresO.Value, ent.grupaDok, 0, 0, ent.syRejestru, numer,
              upr.Login, DateTime.Now, upr.Login, DateTime.Now);
            try 
            {
              stos.Dopisz();
            }
            catch
            {
              stos.Modyfikuj();
            }
          }
        }
        db.ZamknijTransakcje(true);
        db.ZamknijPolaczenie();
      }
      catch(Exception ex)
      {
        db.ZamknijTransakcje(false);
        db.ZamknijPolaczenie();
        throw ex;
      }
    }

    /// <summary>
    /// Opens the edit form for ent and returns what its Modyfikuj returns; the form is disposed
    /// afterwards.
    /// </summary>
    internal FKRejestry Modyfikuj(FKRejestry ent, IWin32Window oknoRodzica)
    {
      using (FrmFKRejestryD f = new FrmFKRejestryD(upr, this, okres))
      {
        return f.Modyfikuj(ent, oknoRodzica);
      }
    }

    /// <summary>
    /// Deletes the numbering stack entries for the register's grupaDok and syRejestru in the
    /// current period, then the register itself, in one transaction, so a failure in either step
    /// leaves both in place. When grupaDok is null, only the register is deleted.
    /// </summary>
    internal void Usun(FKRejestry ent)
    {
      DostepBd db = upr.DajDostepBd();
      db.OtworzPolaczenie();
      db.OtworzTransakcje();
      try 
      {
        if (ent.grupaDok != null)
        {
          FKStosNumDok.UsunStosDlaGrupaDokKluczNumeracji(ent.grupaDok, ent.syRejestru, okres);
        }
        ent.Usun();
        db.ZamknijTransakcje(true);
        db.ZamknijPolaczenie();
      }
      catch(Exception ex)
      {
        db.ZamknijTransakcje(false);
        db.ZamknijPolaczenie();
        throw ex;
      }
    }

    /// <summary>
    /// Acts only on the non-modal form held in f.
    /// </summary>
    internal void SupressKeyEvents(Boolean value)
    {
      f.SupressKeyEvents(value);
    }

    /// <summary>
    /// Chooses the loader by filter. With neither filter set, all registers for the period are
    /// loaded. A non-empty rdDziennika wins even when rdRejestru is also set; otherwise rdRejestru
    /// is used. For example, rdRejestru {"KA"} with rdDziennika "" takes the last branch.
    /// </summary>
    internal void GetDataWyk(DSRejestry ds)
    {
      ds.FKRejestry.Clear();
      if (rdRejestru == null && rdDziennika == "")
      {
        FKRejestry.DajWszystkoFrmFKRejestry(ds,okres);
      }
      else if (rdDziennika != "")
      {
        FKRejestry.DajWszystkoFrmFKRejestryRdDziennika(ds, rdDziennika, okres);
      }
      else
      {
        FKRejestry.DajWszystkoFrmFKRejestryRdRejestru(ds, rdRejestru,okres);
      }
    }

    /// <summary>
    /// If CzyJestWpisZerowy finds an entry for okresO, group "DOW", this key and the year of
    /// dataOd, the stored numbering rows are loaded. Otherwise DopiszNumery builds a fresh set of
    /// rows in memory only.
    /// </summary>
    internal void GetDataWykDodaj(DSRejestry ds, string kluczNumeracji)
    {
      ds.FKStosNumDok.Clear();
      if (FKStosNumDok.CzyJestWpisZerowy(okres.okresO,"DOW",kluczNumeracji, okres.dataOd.Year))
      {
        FKStosNumDok.DajWszystkoFrmFKRejestryD(ds, okres.okresO, kluczNumeracji);
      }
      else
      {
        DopiszNumery(kluczNumeracji, ds);
      }
    }

    /// <summary>
    /// Adds one row per month from dataOd to dataDo, plus a month-0 row for the first year only.
    /// Example: dataOd in March 2023 and dataDo in February 2024 give 2023/0, 2023/3 to 2023/12,
    /// 2024/1 and 2024/2; 2024/0 is skipped because 2024 is not the first year. Rows go into ds
    /// only; an exception is shown to the user and swallowed, and rows added before it are kept.
    /// </summary>
    internal void DopiszNumery(string kluczNumeracji, DSRejestry ds)
    {
      DateTime dataOd = okres.dataOd;
      DateTime dataDo = okres.dataDo;
      try
      {
        for (int rok = dataOd.Year; rok <= dataDo.Year; rok++)
        {
          for (int msc = 0; msc <= 12; msc++)
          {
            // Month 0 is exempt from this check, and no month exceeds dataDo.Month when it is 0,
            // so the first year keeps its month-0 row.
            if (rok == dataOd.Year && msc < dataOd.Month && msc != 0)
              continue;
            if (rok == dataDo.Year && msc > dataDo.Month)
              continue;
            if (rok != dataOd.Year && msc == 0)
              continue;
            ds.FKStosNumDok.AddFKStosNumDokRow((short)okres.okresO, "DOW", (short)rok, (short)msc,
              kluczNumeracji, (short)0, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
          }
        }
      }
      catch(Exception ex)
      {
        OknaDialogowe.DodawanieNiePowiodloSie(null, ex);
      }
    }

    /// <summary>
    /// Stores the confirmed register for the running Szukaj call to return.
    /// </summary>
    internal void BtnOKClick(FKRejestry ent)
    {
      znaleziony = ent;
    }

    internal void GetDataWykWydruk(DSRejestry ds, string syJezyka)
    {
    }

    /// <summary>
    /// With rdDziennika set, only its first character is passed to the kind search; otherwise the
    /// search is unfiltered. rdRejestru is not consulted.
    /// </summary>
    internal FKRejestryRodzaje SzukajRejestryRodzaje(IWin32Window oknoRodzica)
    {
      CntrlFKRejestryRodzaje f = new CntrlFKRejestryRodzaje(upr, okres);
      if (rdDziennika != "")
      {
        return f.Szukaj(rdDziennika[0],oknoRodzica);
      }
      else
      {
        return f.Szukaj(oknoRodzica);
      }
    }

    /// <summary>
    /// For grupaDok "DOW", this fills register masters and their numbering stack details with the
    /// same filter precedence as GetDataWyk. Any other group loads document groups and their stacks
    /// for the period, ignoring both filters.
    /// </summary>
    internal void GetDataNum(DSRejestry ds, string grupaDok)
    {
      ds.FKNumeryDetail.Clear();
      ds.FKRejestryMaster.Clear();
      if (grupaDok == "DOW")
      {
        if (rdRejestru == null && rdDziennika == "")
        {
          FKRejestry.DajWszystkoFrmFKRejestryNum(ds, okres);
          FKStosNumDok.DajWszystkoFrmFKRejestryNum(ds, grupaDok,okres);
        }
        else if (rdDziennika != "")
        {
          FKRejestry.DajWszystkoFrmFKRejestryNumRdDziennika(ds, rdDziennika, okres);
          FKStosNumDok.DajWszystkoFrmFKRejestryNumRdDziennika(ds, rdDziennika, grupaDok, okres);
        }
        else
        {
          FKRejestry.DajWszystkoFrmFKRejestryNumRdRejestru(ds, rdRejestru, okres);
          FKStosNumDok.DajWszystkoFrmFKRejestryNumRdRejestru(ds, rdRejestru, grupaDok,okres);
        }
      }
      else
      {
        FKGrupyDok.DajWszystkoFrmFKDokumentyNum(ds, okres);
        FKStosNumDok.DajWszystkoFrmFKDokumentyNum(ds, grupaDok, okres);
      }
    }

    internal void GetDataNumWspolna(DSRejestry ds, string grupaDok)
    {
      ds.FKNumeryDetail.Clear();
      ds.FKRejestryMaster.Clear();
      // Adds a single master row labelled as shared numbering; AcceptChanges then marks it
      // unchanged, so it is not reported as a pending insert.
      ds.FKRejestryMaster.AddFKRejestryMasterRow("", "Numeracja wspólna", "Automatyczna", "", "", "Miesięczna", "", DateTime.Today, "", DateTime.Today);
      ds.FKRejestryMaster.AcceptChanges();
      // Details follow the same filter precedence as GetDataWyk.
      if (rdRejestru == null && rdDziennika == "")
      {
        FKStosNumDok.DajWszystkoFrmFKRejestryNum(ds, grupaDok,okres);
      }
      else if (rdDziennika != "")
      {
        FKStosNumDok.DajWszystkoFrmFKRejestryNumRdDziennika(ds, rdDziennika, grupaDok, okres);
      }
      else
      {
        FKStosNumDok.DajWszystkoFrmFKRejestryNumRdRejestru(ds, rdRejestru, grupaDok, okres);
      }
    }

    /// <summary>
    /// Loads register masters and their linked documents, with the same filter precedence as
    /// GetDataWyk.
    /// </summary>
    internal void GetDataDok(DSRejestry ds)
    {
      ds.FKDokumentyDetail.Clear();
      ds.FKDokumentyMaster.Clear();
      if (rdRejestru == null && rdDziennika == "")
      {
        FKRejestry.DajWszystkoFrmFKRejestryDok(ds,okres);
        FKRejestryDokumenty.DajWszystkoFrmFKRejestryDok(ds, okres);
      }
      else if (rdDziennika != "")
      {
        FKRejestry.DajWszystkoFrmFKRejestryDokRdDziennika(ds, rdDziennika, okres);
        FKRejestryDokumenty.DajWszystkoFrmFKRejestryDokRdDziennika(ds, rdDziennika, okres);
      }
      else
      {
        FKRejestry.DajWszystkoFrmFKRejestryDokRdRejestru(ds, rdRejestru, okres);
        FKRejestryDokumenty.DajWszystkoFrmFKRejestryDokRdRejestru(ds, rdRejestru, okres);
      }
    }

    /// <summary>
    /// dsAll receives every document of the period and dsSelected only those linked to syRejestru.
    /// Both tables are cleared first, so repeated calls do not accumulate rows.
    /// </summary>
    internal void GetDataDokDM(DSRejestry dsAll, DSRejestry dsSelected, string syRejestru)
    {
      dsAll.FKDokumenty.Clear();
      dsSelected.FKDokumenty.Clear();
      FKDokumenty.DajWszystkoFrmFKRejestryDokDM(dsAll, okres);
      FKRejestryDokumenty.DajWszystkoFrmFKRejestryDokDM(dsSelected, syRejestru, okres);
    }

    internal void PowiazaniaRejestryDokumenty(FKRejestry ent, IWin32Window oknoRodzica)
    {
      using (FrmFKRejestryDokDM f = new FrmFKRejestryDokDM(upr, this, ent, okres))
      {
        f.ShowDialog(oknoRodzica);
      }
    }

    /// <summary>
    /// Reconciles links with the database in one transaction. The current links are read again into
    /// dsDB; links absent from dsSelected are deleted, and dsSelected rows not yet stored are
    /// inserted, matched by SyDokumentu. Example: stored {A, B} and selected {B, C} deletes A,
    /// inserts C and leaves B untouched.
    /// </summary>
    internal void ZapiszPowiazaniaRejestryDokumenty(DSRejestry dsAll, DSRejestry dsSelected, FKRejestry rejestr)
    {
      DostepBd db = upr.DajDostepBd();
      db.OtworzPolaczenie();
      db.OtworzTransakcje();
      try
      {
        DSRejestry dsDB = new DSRejestry();
        FKRejestryDokumenty.DajWszystkoFrmFKRejestryDokDM(dsDB, rejestr.syRejestru, okres);

        foreach (DSRejestry.FKDokumentyRow dr in dsDB.FKDokumenty.Rows)
        {
          if (dsSelected.FKDokumenty.FindBySyDokumentu(dr.SyDokumentu) == null)
          {
            FKRejestryDokumenty rd = FKRejestryDokumenty.DajObiekt(okres.okresO,
              rejestr.syRejestru, dr.SyDokumentu);
            rd.Usun();
          }
        }

        foreach (DSRejestry.FKDokumentyRow dr in dsSelected.FKDokumenty.Rows)
        {
          if (dsDB.FKDokumenty.FindBySyDokumentu(dr.SyDokumentu) == null)
          {
            FKRejestryDokumenty rd = new FKRejestryDokumenty(okres.okresO,
              rejestr.syRejestru, dr.SyDokumentu, false, false,
              upr.Login, DateTime.Now, upr.Login, DateTime.Now);
            rd.Dopisz();
          }
        }

        db.ZamknijTransakcje(true);
        db.ZamknijPolaczenie();
      }
      catch (Exception ex)
      {
        db.ZamknijTransakcje(false);
        db.ZamknijPolaczenie();
        throw ex;
      }
    }

    /// <summary>
    /// Same filter precedence as GetDataWyk; the unfiltered loaders take the master and detail
    /// tables directly, the filtered ones the whole data set.
    /// </summary>
    internal void GetDataObi(DSRejestry ds)
    {
      ds.FKObiektyDetail.Clear();
      ds.FKObiektyMaster.Clear();
      if (rdRejestru == null && rdDziennika == "")
      {
        FKRejestry.DajWszystkoFrmFKRejestryObi(ds.FKObiektyMaster, okres);
        FKRejestryObEw.DajWszystkoFrmFKRejestryObi(ds.FKObiektyDetail, okres);
      }
      else if (rdDziennika != "")
      {
        FKRejestry.DajWszystkoFrmFKRejestryObiRdDziennika(ds, rdDziennika, okres);
        FKRejestryObEw.DajWszystkoFrmFKRejestryObiRdDziennika(ds, rdDziennika, okres);
      }
      else
      {
        FKRejestry.DajWszystkoFrmFKRejestryObiRdRejestru(ds, rdRejestru, okres);
        FKRejestryObEw.DajWszystkoFrmFKRejestryObiRdRejestru(ds, rdRejestru, okres);
      }
    }

    internal void GetDataObiDM(DSRejestry dsAll, DSRejestry dsSelected, string syRejestru)
    {
      dsAll.FKObiekty.Clear();
      dsSelected.FKObiekty.Clear();
      FKObEw.DajWszystkoFrmFKRejestryObiDM(dsAll, okres);
      FKRejestryObEw.DajWszystkoFrmFKRejestryObiDM(dsSelected, syRejestru, okres);
    }

    internal void PowiazaniaRejestryObiekty(FKRejestry ent, IWin32Window oknoRodzica)
    {
      using (FrmFKRejestryObiDM f = new FrmFKRejestryObiDM(upr, this, ent, okres))
      {
        f.ShowDialog(oknoRodzica);
      }
    }

    /// <summary>
    /// Same reconciliation as ZapiszPowiazaniaRejestryDokumenty, applied to objects matched by
    /// SySlow.
    /// </summary>
    internal void ZapiszPowiazaniaRejestryObiekty(DSRejestry dsAll, DSRejestry dsSelected, FKRejestry rejestr)
    {
      DostepBd db = upr.DajDostepBd();
      db.OtworzPolaczenie();
      db.OtworzTransakcje();
      try
      {
        DSRejestry dsDB = new DSRejestry();
        FKRejestryObEw.DajWszystkoFrmFKRejestryObiDM(dsDB, rejestr.syRejestru, okres);

        foreach (DSRejestry.FKObiektyRow or in dsDB.FKObiekty.Rows)
        {
          if (dsSelected.FKObiekty.FindBySySlow(or.SySlow) == null)
          {
            FKRejestryObEw eo = FKRejestryObEw.DajObiekt(okres.okresO, rejestr.syRejestru, or.SySlow);
            eo.Usun();
          }
        }

        foreach (DSRejestry.FKObiektyRow or in dsSelected.FKObiekty.Rows)
        {
          if (dsDB.FKObiekty.FindBySySlow(or.SySlow) == null)
          {
            FKRejestryObEw eo = new FKRejestryObEw(okres.okresO, rejestr.syRejestru, or.SySlow, false, false,
              upr.Login, DateTime.Now, upr.Login, DateTime.Now);
            eo.Dopisz();
          }
        }

        db.ZamknijTransakcje(true);
        db.ZamknijPolaczenie();
      }
      catch (Exception ex)
      {
        db.ZamknijTransakcje(false);
        db.ZamknijPolaczenie();
        throw ex;
      }
    }

    /// <summary>
    /// Loads the translations for syJezyka in this period and the full list of languages, clearing
    /// both tables first.
    /// </summary>
    internal void GetDataJez(DSRejestry ds, string syJezyka)
    {
      ds.Tlumaczenia.Clear();
      ds.XJezyki.Clear();
      FKRejestryJez.DajWszystkoFrmFKRejestryJez(ds, syJezyka, okres);
      XJezyki.DajWszystko(ds);
    }

    /// <summary>
    /// Inserts a translation when none exists for okresO, syJezyka and syRejestru. Otherwise it
    /// overwrites the text and stamps the current login and time.
    /// </summary>
    internal void AktualizacjaJezyk(string syJezyka, int okresO, string syRejestru, string tlumaczenie)
    {
      FKRejestryJez rj;
      rj = FKRejestryJez.DajObiekt(okresO, syJezyka, syRejestru);
      if (rj == null)
      {
        rj = new FKRejestryJez(okresO, syJezyka, syRejestru, tlumaczenie,
          upr.Login, DateTime.Now, upr.Login, DateTime.Now);
        rj.Dopisz();
      }
      else
      {
        rj.oper = upr.Login;
        rj.dataCzas = DateTime.Now;
        rj.nzRejestruJez = tlumaczenie;
        rj.Modyfikuj();
      }
    }

    #region Rejestry-Konta

    [InfraExecutable("NFK", "Relacja Rejestr - Konto")]
    [InfraPerm("FK", "SLOW", "REJKONTO")]
    public void PokazSlownikRejestryKonta()
    {
      PokazSlownikRejestryKonta(true, null);
    }

    /// <summary>
    /// Checks its own FK/SLOW/REJKONTO right, separate from the register list. The non-modal form
    /// is held only in a local, so SupressKeyEvents does not reach it.
    /// </summary>
    public void PokazSlownikRejestryKonta(bool modal, IWin32Window oknoRodzica)
    {
      if (!upr.CzyUprawniony("FK", "SLOW", "REJKONTO"))
      {
        OknaDialogowe.BrakUprawnieniaDoFunkcji();
        return;
      }
      if (modal)
      {
        using (FrmFKRejestryKonta f = new FrmFKRejestryKonta(upr, this, okres))
        {
          f.ShowDialog(oknoRodzica);
        }
      }
      else
      {
        FrmFKRejestryKonta f = new FrmFKRejestryKonta(upr, this, okres);
        f.Show(oknoRodzica);
      }
    }

    [InfraExecutable("KA", "Konta kasy")]
    public void PokazSlownikRejestryKontaKasa()
    {
      PokazSlownikRejestryKontaKasa(null);
    }

    /// <summary>
    /// Sets the rdRejestru filter to "KA" and opens the form modally; the filter stays set on this
    /// instance afterwards.
    /// </summary>
    public void PokazSlownikRejestryKontaKasa(IWin32Window oknoRodzica)
    {
      rdRejestru = new string[] { "KA" };
      using (FrmFKRejestryKonta f = new FrmFKRejestryKonta(upr, this, okres))
      {
        f.ShowDialog(oknoRodzica);
      }
    }

    public void PokazSlownikRejestryKonta(string rdRejestru, IWin32Window oknoRodzica)
    {
      PokazSlownikRejestryKonta(true, rdRejestru, oknoRodzica);
    }

    public void PokazSlownikRejestryKonta(bool modal, string rdRejestru, IWin32Window oknoRodzica)
    {
      // The filter is stored before the permission check, so it stays set even when access is
      // refused.
      this.rdRejestru = new string[] { rdRejestru };
      if (!upr.CzyUprawniony("FK", "SLOW", "REJKONTO"))
      {
        OknaDialogowe.BrakUprawnieniaDoFunkcji();
        return;
      }
      if (modal)
      {
        using (FrmFKRejestryKonta f = new FrmFKRejestryKonta(upr, this, okres))
        {
          f.ShowDialog(oknoRodzica);
        }
      }
      else
      {
        FrmFKRejestryKonta f = new FrmFKRejestryKonta(upr, this, okres);
        f.Show(oknoRodzica);
      }
    }

    /// <summary>
    /// Only rdRejestru is consulted here; rdDziennika has no effect. The same ds is returned after
    /// filling.
    /// </summary>
    internal DSFKRejestryKonta GetDataRejestryKonta(DSFKRejestryKonta ds)
    {
      ds.RejestryKonta.Clear();
      if (rdRejestru != null)
      {
        FKRejestry.DajWszystkoFrmFKRejestryKontaRdRejestru(ds, rdRejestru, okres);
      }
      else
      {
        FKRejestry.DajWszystkoFrmFKRejestryKonta(ds, okres);
      }
      return ds;
    }

    #endregion

    #region Rodzaje raportów

    [InfraExecutable("KA", "Rodzaje raportów kasowych")]
    public void PokazSlownikDokumentyKasa()
    {
      // Restricts the list to "KA" and loads into a new, empty data set. The window title is set
      // before ShowDialog, which is called without an owner.
      rdRejestru = new string[] { "KA" };
      DSRejestry ds= new DSRejestry();
      using (FrmFKRejestryDok f = new FrmFKRejestryDok(upr, this, ds, okres))
      {
        f.Text = "Rodzaje raportów kasowych";
        f.ShowDialog();
      }
    }

    #endregion

    #region Rejestry kasowe

    /// <summary>
    /// Fills the given DataSet with register kinds for the period, restricted to rdRejestru when it
    /// is set; rdDziennika is ignored.
    /// </summary>
    internal void GetRejestryRodzaje(System.Data.DataSet ds)
    {
      if (rdRejestru != null)
      {
        FKRejestryRodzaje.DajWszystkoOkresORdRejestru(ds, rdRejestru,okres);
      }
      else
      {
        FKRejestryRodzaje.DajWszystkoOkresO(ds, okres);
      }
    }

    #endregion

  }
}
