/*
 * Base for login pages that collect a user name and a SecureString password and store them as the
 * environment's credentials. An unsecured copy of the credentials goes to the downloader inherited
 * from LicenseViewModel. Continue is enabled only while no login is in progress and both fields
 * are non-empty, and each field setter re-evaluates it. A successful download advances the wizard
 * with the logged-in trigger. A failed one sets LoginUnauthorized, and the base class also clears
 * the busy flag and shows the error.
 */
using System;
using System.Security;
using System.Windows.Input;
using System.Windows.Threading;
using CESInstall.Model;
using CESInstall.Model.MyMelrezo;
using CESInstallUI.Core.InstallationFlow.StateMachine;
using Melrezo.Net35Support;

namespace CESInstallUI.Core.ViewModels
{
    public abstract class CredentialsViewModel<T> : LicenseViewModel<T>
    {
        private bool loginUnauthorized;
        private SecureString password;
        private string userName;

        protected CredentialsViewModel(IInstallationEnvironment installationEnvironment, IDownloaderAsync<T> downloader)
            : base(installationEnvironment, downloader)
        {
        }

        protected override void OnCurrentPage()
        {
            installationEnvironment.Log("Entering CredentialsViewModel");
            base.OnCurrentPage();
           
            // Removing first keeps the handler single when the page is entered again.
            downloader.DownloadUnsuccessful -= OnLoginUnauthorized;
            downloader.DownloadUnsuccessful += OnLoginUnauthorized;
        }

        private void OnLoginUnauthorized(string error)
        {
            // Set on every failed download whatever the error text; nothing in this class sets it
            // back to false.
            LoginUnauthorized = true;
        }

        public bool LoginUnauthorized
        {
            get { return loginUnauthorized; }
            private set
            {
                loginUnauthorized = value;
                RaisePropertyChanged(() => LoginUnauthorized);
            }
        }

        protected override void OnDownloadSuccessful(T value)
        {
            OnRequestNext(CoreStateTriggers.LoggedIn);
        }

        public string UserName
        {
            get { return userName; }
            set
            {
                userName = value;
                ContinueCommand.RaiseCanExecuteChanged();
            }
        }

        public SecureString Password
        {
            get { return password; }
            set
            {
                password = value;
                ContinueCommand.RaiseCanExecuteChanged();
            }
        }

        protected override bool CanExecuteContinue()
        {
            // attemptingLogin is set in OnContinue and cleared by the base class only on failure,
            // so after a success Continue stays disabled while the wizard moves on.
            return !attemptingLogin && UsernameValid() && PasswordValid();
        }

        private bool UsernameValid()
        {
            return !string.IsNullOrEmpty(UserName);
        }

        private bool PasswordValid()
        {
            return Password != null && Password.Length > 0;
        }

        protected override void OnContinue()
        {
            // The wait cursor is queued on the current thread's dispatcher. The base class queues
            // the reset when the download either succeeds or fails.
            Dispatcher.CurrentDispatcher.BeginInvoke((Action) (() =>
            {
                Mouse.OverrideCursor = Cursors.Wait;
            }));
            attemptingLogin = true;

            ContinueCommand.RaiseCanExecuteChanged();

            installationEnvironment.Log("Logging in to download site");

            installationEnvironment.UserCredentials = new SecureCredentials(UserName, Password);
            downloader.Download(installationEnvironment.UserCredentials.ToUnsecure());
        }
    }
}
