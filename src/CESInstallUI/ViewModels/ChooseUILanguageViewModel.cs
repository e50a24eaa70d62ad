using Melrezo.Net35Support;
using CESInstallUI.Core;
using CESInstallUI.Core.Wizard;
using CESInstallUI.EduPack.InstallationFlow.StateMachine;

namespace CESInstallUI.ViewModels
{
    /// <summary>
    /// Lets the user choose which additional UI languages to install.
    /// </summary>
    public class ChooseUILanguageViewModel : WizardPageViewModel
    {
        private readonly IInstallationEnvironment installationEnvironment;

        /// <summary>
        /// Closes the installer
        /// </summary>
        public DelegateCommand CloseCommand { get; }

        /// <summary>
        /// Stores the chosen UI languages and moves on to the next page in the installation
        /// </summary>
        public DelegateCommand ContinueCommand { get; }

        /// <summary>
        /// Instantiates a new instance of the <see cref="ChooseUILanguageViewModel"/> class.
        /// </summary>
        /// <param name="installationEnvironment">Installation Environment</param>
        public ChooseUILanguageViewModel(IInstallationEnvironment installationEnvironment)
        {
            this.installationEnvironment = installationEnvironment;
            // The check boxes start from the values already held by the environment, so going back
            // to this page keeps earlier choices.
            InstallFrenchUILanguage = installationEnvironment.InstallFrenchUILanguage;
            InstallGermanUILanguage = installationEnvironment.InstallGermanUILanguage;
            InstallSpanishUILanguage = installationEnvironment.InstallSpanishUILanguage;
            CloseCommand = new DelegateCommand(OnClose);
            ContinueCommand = new DelegateCommand(OnContinue);            
        }

        /// <summary>
        /// Gets or sets a value indicating that we should install the French UI Language
        /// </summary>
        public bool InstallFrenchUILanguage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating that we should install the German UI Language
        /// </summary>
        public bool InstallGermanUILanguage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating that we should install the Spanish UI Language
        /// </summary>
        public bool InstallSpanishUILanguage { get; set; }

        /// <summary>
        /// The choices are written to the environment only on Continue; closing the installer
        /// discards any changes made on this page.
        /// </summary>
        private void OnContinue()
        {
            installationEnvironment.InstallFrenchUILanguage = InstallFrenchUILanguage;
            installationEnvironment.InstallGermanUILanguage = InstallGermanUILanguage;
            installationEnvironment.InstallSpanishUILanguage = InstallSpanishUILanguage;
            // The environment is updated before the trigger fires, so the next state already sees
            // the chosen languages.
            OnRequestNext(EduPackStateTriggers.UILanguageChosen);
        }
        
        private void OnClose()
        {
            OnRequestClose();
        }
    }
}
