// Stand-in for the ePodatnik application's API contracts (eDeklaracje.API.Contracts), with the members the tax-forms
// code (008 FormularzePodatkowe/EPodatnik) calls.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace eDeklaracje.API.Contracts
{
    /// <summary>Brama API aplikacji: wersja API i usługi (moduły) po nazwie</summary>
    public interface IApiGateway
    {
        Version ApiVersion { get; }
        object GetService(string nazwaUslugi);
    }

    public enum UpdateStatusEnum
    {
        NO_UPDATE = 0,
        USER_CAN_UPDATE,
        API_IS_OUTDATED,
    }

    /// <summary>Odbiorca postępu długiej pracy (pobieranie aktualizacji)</summary>
    public interface IProgressReporter
    {
        void ReportStartWork(int liczbaKrokow);
        void ReportProgress(int kroki);
        void ReportMessage(string wiadomosc);
        void ReportEndWork();
        bool IsCancellationPending();
    }

    [Serializable]
    public class TaxPayer
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public interface IApplication
    {
        TaxPayer[] GetAllTaxPayers();
        TaxPayer AddTaxPayer(string nazwa);
        UpdateStatusEnum UpdateGetStatus();
        bool UpdateIsUpdateAvailableOnLine();
        int UpdateBeginUpdateProgram();
        object UpdateDownload(IProgressReporter raport);
    }

    public interface IApplication2 : IApplication
    {
        /// <summary>Podatnik, dla którego moduły przyjmują dokumenty</summary>
        TaxPayer TaxPayer { get; set; }
        IMainWindow GetMainWindow2();
    }

    /// <summary>Okno główne aplikacji: dokumenty modułu podatnika</summary>
    public interface IMainWindow
    {
        event EventHandler VisibleChanged;
        DialogResult ShowDialog(IWin32Window owner);
        void SetActiveModule(string modul);
        void SelectObjectInActiveModule(int id);
    }
}

namespace eDeklaracje.API.Contracts.DeclarationsModule
{
    public interface IDeclarationsModule
    {
        /// <summary>Dopisuje deklarację (wartości pól wg numerów pól) i zwraca jej identyfikator</summary>
        int AddDeclaration(string typ, int? wersja, string nazwa, Dictionary<string, string> pola);
        /// <summary>Okno deklaracji, null gdy jej nie ma</summary>
        Form GetEditTaxDeclarationWindow(int id);
    }
}

namespace eDeklaracje.API.Contracts.JPKModule
{
    public interface IJPKModule
    {
        int AddJPKDocument(string nazwa, string xml);
        Form GetEditJPKDocumentWindow(int id);
    }
}

namespace eDeklaracje.API.Contracts.ETwModule
{
    public interface IETwModule
    {
        int AddETwDocument(string nazwa, string xml);
        Form GetEditETwDocumentWindow(int id);
    }
}
