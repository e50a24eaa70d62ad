/*
 * Abstract base for pages that fetch a result of type T through an asynchronous downloader.
 * Subclasses supply the continue action and its enabled check. Entering the page wires download
 * success and failure to overridable handlers and to a cursor reset. A failure clears
 * attemptingLogin, re-evaluates Continue and shows the error text. Success does nothing here
 * unless a subclass overrides it.
 */
using System;
using System.Windows.Input;
using System.Windows.Threading;
using CESInstall.Model.MyMelrezo;
using CESInstallUI.Core.Wizard;
using Melrezo.Net35Support;

namespace CESInstallUI.Core.ViewModels
{
    public abstract class LicenseViewModel<T> : WizardPageViewModel
    {
        protected bool attemptingLogin;
        protected readonly IInstallationEnvironment installationEnvironment;
        protected readonly IDownloaderAsync<T> downloader;
        private string errorMessage;

        protected LicenseViewModel(IInstallationEnvironment installationEnvironment, IDownloaderAsync<T> downloader)
        {
            this.installationEnvironment = installationEnvironment
                                           ?? throw new ArgumentNullException(nameof(installationEnvironment));
            this.downloader = downloader;

            ExitCommand = new DelegateCommand(OnExit);
            ContinueCommand = new DelegateCommand(OnContinue, CanExecuteContinue);
        }

        protected abstract bool CanExecuteContinue();
        protected abstract void OnContinue();
        public DelegateCommand ContinueCommand { get; }
        public DelegateCommand ExitCommand { get; }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set
            {
                errorMessage = value;
                RaisePropertyChanged(() => ErrorMessage);
            }
        }

        protected override void OnCurrentPage()
        {
            // Removing first keeps the handlers single when the page is entered again.
            downloader.DownloadSuccessful -= OnDownloadSuccessful;
            downloader.DownloadSuccessful -= RevertCursor;
            downloader.DownloadUnsuccessful -= OnDownloadUnsuccessful;
            downloader.DownloadUnsuccessful -= RevertCursor;
            downloader.DownloadSuccessful += OnDownloadSuccessful;
            downloader.DownloadSuccessful += RevertCursor;

            downloader.DownloadUnsuccessful += OnDownloadUnsuccessful;
            downloader.DownloadUnsuccessful += RevertCursor;
            
            base.OnCurrentPage();
        }

        protected virtual void OnDownloadSuccessful(T value)
        {
            
        }

        protected virtual void OnDownloadUnsuccessful(string error)
        {
            // Clearing the flag before re-evaluating lets Continue become enabled again, so the
            // user can retry.
            attemptingLogin = false;
            ContinueCommand.RaiseCanExecuteChanged();
            ErrorMessage = error;
        }

        /// <summary>
        /// Generic so this one method can be attached to both the success and the failure event
        /// whatever their argument type. The reset is queued on the current thread's dispatcher,
        /// the same way subclasses set the wait cursor.
        /// </summary>
        private static void RevertCursor<TResult>(TResult result)
        {
            Dispatcher.CurrentDispatcher.BeginInvoke((Action) (() =>
            {
                Mouse.OverrideCursor = null;
            }));
        }

        protected void OnExit()
        {
            OnRequestClose();
        }
    }
}
