using CESInstall.Model;
using Melrezo.Net35Support;
using CESInstallUI.Core;
using CESInstallUI.Core.Wizard;
using CESInstallUI.EduPack.InstallationFlow.StateMachine;

namespace CESInstallUI.ViewModels
{
    /// <summary>
    /// Used to select if installing enrolment or perpetual license
    /// </summary>
    sealed class EnrollmentOrPerpetualViewModel : WizardPageViewModel
    {
        private readonly IInstallationEnvironment installationEnvironment;
        /// <summary>
        /// Enrolment is the default, so Continue without any change selects the enrolment renewal
        /// type.
        /// </summary>
        private bool isEnrollmentSelected = true;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="installationEnvironment">Installation Environment</param>
        public EnrollmentOrPerpetualViewModel(IInstallationEnvironment installationEnvironment)
        {
            this.installationEnvironment = installationEnvironment;
            CloseCommand = new DelegateCommand(OnClose);
            ContinueCommand = new DelegateCommand(OnContinue);            
        }

        /// <summary>
        /// Gets or sets a value indicating that the license to be installed is the enrolment option / PLAS
        /// </summary>
        public bool IsEnrollmentSelected
        {
            get
            {
                return isEnrollmentSelected;
            }
            set
            {
                isEnrollmentSelected = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating that the license to be installed is the Perpetual License
        /// </summary>
        public bool IsPerpetualSelected
        {
            get
            {
                return !isEnrollmentSelected;
            }
            set
            {
                isEnrollmentSelected = ! value;
            }
        }

        protected override void OnCurrentPage()
        {
            base.OnCurrentPage();
        }

        /// <summary>
        /// Moves to the next page in the installation
        /// </summary>
        public DelegateCommand ContinueCommand { get; }

        /// <summary>
        /// Closes the installer
        /// </summary>
        public DelegateCommand CloseCommand { get; }

        private void OnContinue()
        {
            // Exactly two renewal types can result, and one of them is always written before the
            // page moves on.
            if (isEnrollmentSelected)
            {
                installationEnvironment.RenewalType = RenewalType.Enrollment;
            }
            else
            {
                installationEnvironment.RenewalType = RenewalType.Perpetual;
            }

            OnRequestNext(EduPackStateTriggers.LicenseTypeSelected);
        }

        private void OnClose()
        {
            OnRequestClose();
        }
    }
}
