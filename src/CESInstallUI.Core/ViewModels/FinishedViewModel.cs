/*
 * Final page that reports the outcome of the run. It starts with an installed or uninstalled
 * success message, chosen from the environment at construction. Through the event aggregator it
 * receives four kinds of failure: an installation error, an expired license, a license with no
 * packages, or a missing or malformed license. Any of these replaces the message and details with
 * a failure text. Each handler sets Successful to false and raises change notifications itself.
 * The finish command only asks the wizard to close.
 */
using System;
using System.Linq.Expressions;
using CESInstallUI.Core.Errors;
using CESInstallUI.Core.EventAggregator;
using CESInstallUI.Core.EventAggregator.Events;
using CESInstallUI.Core.Wizard;
using Melrezo.Net35Support;

namespace CESInstallUI.Core.ViewModels
{
    public class FinishedViewModel : WizardPageViewModel, ISubscriber<InstallationError>, ISubscriber<LicenseExpired>, ISubscriber<NoPackagesAvailable>, ISubscriber<NoLicenseFoundOrWrongFormat>
    {
        protected readonly IInstallationEnvironment InstallationEnvironment;

        /// <summary>
        /// Message and MessageDetails have plain setters with no notification, so every handler
        /// raises their change events explicitly after updating them.
        /// </summary>
        public string Message { get; set; } = "";
        private bool successful = true;

        public FinishedViewModel(IInstallationEnvironment installationEnvironment, IEventAggregator eventAggregator)
        {
            eventAggregator.Subscribe(this);
            
            this.InstallationEnvironment = installationEnvironment;
            this.FinishCommand = new DelegateCommand(OnFinish);
            this.Message = InstallationEnvironment.IsUninstalling ? Core.FINISHED_VIEW_UNINSTALLED_SUCCESSFULLY : Core.FINISHED_VIEW_INSTALLED_SUCCESSFULLY;
        }

        public string MessageDetails { get; set; }

        public bool Successful
        {
            get { return successful; }
            set
            {
                successful = value;
                // Only UnSuccessful is notified here; the handlers raise the Successful
                // notification themselves.
                RaisePropertyChanged(() => UnSuccessful);
            }
        }

        public bool UnSuccessful => !Successful;
        public DelegateCommand FinishCommand { get; }

        private void OnFinish()
        {
            OnRequestClose();
        }
        
        public void OnEvent(InstallationError e)
        {
            // The event's code is a signed int, so the unsigned constant is reinterpreted with
            // unchecked before comparing. Any other code is shown as a general error naming the
            // reported package, with the event's message as details.
            const uint cancelledByUserErrorCode = 0x80070642;

            if (e.ErrorCode == unchecked((int) cancelledByUserErrorCode))
            {
                Message = Core.FINISHED_VIEW_CANCELLED;
                MessageDetails = "";
                Successful = false;
            }
            else
            { 
                Message = Core.FINISHED_VIEW_GENERAL_ERROR(e.Package);
                MessageDetails = e.Message;
                Successful = false;
            }

            RaisePropertyChanged(() => Successful);
            RaisePropertyChanged(() => Message);
            RaisePropertyChanged(() => MessageDetails);
        }

        public void OnEvent(LicenseExpired e)
        {
            Message = Core.FINISHED_VIEW_LICENSE_EXPIRED;
            // The expiry date is written as a two-digit day, full month name and four-digit year,
            // using the current culture's month names.
            MessageDetails = Core.FINISHED_VIEW_LICENSE_EXPIRED_DETAILS(e.ExpiryDate.ToString("dd MMMM yyyy"));
            Successful = false;

            RaisePropertyChanged(() => Successful);
            RaisePropertyChanged(() => Message);
            RaisePropertyChanged(() => MessageDetails);
        }

        public void OnEvent(NoPackagesAvailable e)
        {
            Message = Core.FINISHED_VIEW_EMPTY_LICENSE;
            MessageDetails = "";
            Successful = false;


            RaisePropertyChanged(() => Successful);
            RaisePropertyChanged(() => Message);
            RaisePropertyChanged(() => MessageDetails);
        }

        public void OnEvent(NoLicenseFoundOrWrongFormat e)
        {
            Message = Core.FINISHED_VIEW_ERROR_LICENSE;
            MessageDetails = "";
            Successful = false;

            RaisePropertyChanged(() => Successful);
            RaisePropertyChanged(() => Message);
            RaisePropertyChanged(() => MessageDetails);
        }
    }
}
