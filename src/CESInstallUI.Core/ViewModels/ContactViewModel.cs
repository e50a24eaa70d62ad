/*
 * Abstract license page that collects a contact id and validates it as a GUID. On continue it
 * stores the id on the installation environment and starts a download with it. Continue is enabled
 * only while no login attempt is running and the id parses. A successful download fires the
 * LoggedIn trigger.
 */
using System;
using System.Windows.Input;
using CESInstall.Model.MyMelrezo;
using Melrezo.Net35Support;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace CESInstallUI.Core.ViewModels
{
    using CESInstall.Model;

    public abstract class ContactViewModel<TResponse> : LicenseViewModel<TResponse>
    {
        private string contactId;

        protected ContactViewModel(IInstallationEnvironment installationEnvironment,
            IDownloaderAsync<TResponse> downloader) : base(installationEnvironment, downloader)
        {
        }

        public string ContactId
        {
            get { return contactId; }
            set
            {
                // Assigning the same value returns early, so no validation, change notification or
                // command refresh happens.
                if (value == contactId)
                {
                    return;
                }

                contactId = value;
                // The id is checked again on each change; the error text is cleared when it parses
                // as a GUID.
                ErrorMessage = ContactIdIsValidGuid() ? "" : "Contact id is not valid";
                RaisePropertyChanged(() => ContactId);
                ContinueCommand.RaiseCanExecuteChanged();
            }
        }

        private bool ContactIdIsValidGuid()
        {
            try
            {
                // The Guid constructor throws for null or malformed text, so any exception means
                // invalid; for example, "abc" gives false.
                new Guid(contactId);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected override bool CanExecuteContinue()
        {
            return !attemptingLogin && ContactIdIsValidGuid();
        }

        protected override void OnContinue()
        {
            // The wait cursor is queued on the current thread's dispatcher rather than set
            // immediately.
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                Mouse.OverrideCursor = Cursors.Wait;
            }));

            // Setting attemptingLogin before refreshing the command disables Continue while the
            // download runs.
            attemptingLogin = true;
            ContinueCommand.RaiseCanExecuteChanged();

            installationEnvironment.Log("Logging in to download site", LogLevel.Verbose);

            installationEnvironment.UserId = new CRMContactID(contactId);
            downloader.Download(new CRMContactID(contactId), null);
        }

        protected override void OnDownloadSuccessful(TResponse value)
        {
            OnRequestNext(InstallationFlow.StateMachine.CoreStateTriggers.LoggedIn);
        }
    }
}
