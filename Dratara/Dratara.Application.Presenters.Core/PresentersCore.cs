using System;

namespace Dratara.Application.Presenters.Core
{
    /// <summary>
    /// Creates presenters by interface and keeps each one under its key, so a document window can
    /// be found again and reused.
    /// </summary>
    public interface IViewPresenterManager
    {
        T CreatePresenterInstance<T>() where T : class;

        T CreatePresenterInstance<T>(string key) where T : class;

        T GetPresenterInstance<T>() where T : class;

        T GetPresenterInstance<T>(string key) where T : class;
    }

    /// <summary>
    /// A modal dialog. ShowDialog returns when the dialog is closed, after it has called the
    /// callback with its result (an AddViewDialogResult, EditViewDialogResult, ...).
    /// </summary>
    public interface IDialogPresenter
    {
        void ShowDialog(Action<object> resultCallback, object parameters = null, object owner = null);
    }

    public enum ShowMode
    {
        Normal,
        ShowAndCreateIfNotExists,
        MainMdiChildWindow,
        Individual,
        Free
    }

    /// <summary>
    /// The add dialogs' result; the parts name success Ok, OK, Added and DialogResultOk.
    /// </summary>
    public enum AddViewDialogResult
    {
        Ok,
        OK = Ok,
        Added = Ok,
        DialogResultOk = Ok,
        Canceled,
        Error
    }

    /// <summary>
    /// The assign dialogs' result; the parts name success Ok, OK and Assigned.
    /// </summary>
    public enum AssignViewDialogResult
    {
        Ok,
        OK = Ok,
        Assigned = Ok,
        Cancel,
        Error
    }

    public enum EditViewDialogResult
    {
        Ok,
        Cancel,
        Error
    }

    public enum AcceptQueryMessageDialogResult
    {
        Ok,
        Cancel
    }

    public enum OptimisticConcurrencyViewDialogResult
    {
        Ok,
        Cancel
    }

    public static class StandardErrorMessages
    {
        public const string AssigningErrorText = "Nie udało się przypisać.";
        public const string DeletingErrorText = "Nie udało się usunąć.";
        public const string LoadingErrorText = "Nie udało się odczytać danych.";
        public const string ConcurrencyText = "Rekord został zmieniony przez innego użytkownika. Usunąć mimo to?";
    }

    public static class StandardWaitDialogMessages
    {
        public const string UpdatingViewText = "Odświeżanie widoku...";
        public const string PleaseWaitTitle = "Proszę czekać";
    }

    public static class StandardMessageBoxTitles
    {
        public const string Confirmation = "Potwierdzenie";
        public const string Error = "Błąd";
    }
}
