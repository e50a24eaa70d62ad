using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using CESInstall.Model;
using CESInstall.Model.EduPack;
using CESInstall.Model.EduPack.MyMelrezo;
using CESInstall.Model.MyMelrezo;
using CESInstallUI.Core;
using CESInstallUI.Core.EventAggregator;
using CESInstallUI.Core.InstallationFlow;
using CESInstallUI.Core.Wizard;
using CESInstallUI.Core.ViewModels;
using CESInstallUI.EduPack.InstallationFlow;
using CESInstallUI.EduPack.InstallationFlow.StateMachine;
using CESInstallUI.Views.EduPack;

namespace CESInstallUI
{
    /// <summary>
    /// A WPF application object which provides an environment for installing the EduPack
    /// </summary>
    public class EduPackInstallApplication : Application
    {
        /// <summary>
        /// Injected once here and passed on unchanged to the view model provider in OnStartup; the
        /// application itself never calls these services.
        /// </summary>
        private readonly IDownloaderAsync<List<Edition>> editionsDownloader;
        private readonly IInstallationEnvironment installationEnvironment;
        private readonly IEditionPackageManager packageManager;
        private readonly IInstallationEvents installationEvents;
        private readonly IEventAggregator eventAggregator;
        private readonly IDownloaderAsync<LicenseDownloadInfo> licenseDownloader;

        /// <summary>
        /// Initializes a new instance of the <see cref="EduPackInstallApplication"/> class.
        /// </summary>
        /// <param name="installationEnvironment">The Installation Environment</param>
        /// <param name="packageManager">An implementation of <see cref="IEditionPackageManager"/> used to track package
        /// state</param>
        /// <param name="installationEvents">Used to subscribe to lifetime events for the Installation</param>
        /// <param name="aggregator">Used for the aggregation of events</param>
        /// <param name="licenseDownloader">Used to download the user's license information</param>
        /// <param name="editionsDownloader">Used to download the user's editions information</param>
        public EduPackInstallApplication(
            IInstallationEnvironment installationEnvironment,
            IEditionPackageManager packageManager,
            IInstallationEvents installationEvents,
            IEventAggregator aggregator,
            IDownloaderAsync<LicenseDownloadInfo> licenseDownloader,
            IDownloaderAsync<List<Edition>> editionsDownloader)
        {
            // Every dependency is checked up front, so a missing one fails at construction rather
            // than later, when OnStartup builds the view models.
            this.editionsDownloader = editionsDownloader ?? throw new ArgumentNullException(nameof(editionsDownloader));
            this.installationEnvironment = installationEnvironment ?? throw new ArgumentNullException(nameof(installationEnvironment));
            this.packageManager = packageManager ?? throw new ArgumentNullException(nameof(packageManager));
            this.installationEvents = installationEvents ?? throw new ArgumentNullException(nameof(installationEvents));
            this.eventAggregator = aggregator ?? throw new ArgumentNullException(nameof(aggregator));
            this.licenseDownloader = licenseDownloader ?? throw new ArgumentNullException(nameof(licenseDownloader));

            // WPF resolves relative pack URIs against ResourceAssembly; it is set before the
            // dictionary below is loaded, so the relative path resolves against this assembly.
            ResourceAssembly = Assembly.GetExecutingAssembly();
            // Merged at application level, so every window and page created afterwards can resolve
            // the EduPack styles and images by key.
            Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri("Resources\\EduPackResources.xaml", UriKind.Relative) });
        }

        /// <summary>
        /// Raises the System.Windows.Application.Startup event.
        /// </summary>
        /// <param name="e">A <see cref="StartupEventArgs"/> that contains the event data.</param>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // Build order matters: the conductor needs the state machine and the view model
            // provider, and the main page model needs the conductor.
            var viewModelProvider = new EduPackViewModelProvider(installationEnvironment, packageManager, installationEvents, eventAggregator, licenseDownloader, editionsDownloader);
            var stateMachineFactory = new EduPackStateMachineFactory();
            var viewModelConductor = new ViewModelConductor<WizardPageViewModel>(stateMachineFactory.Create(installationEnvironment, packageManager), viewModelProvider);
            var mainPageModel = new MainPageViewModel(installationEnvironment, installationEvents, viewModelConductor, eventAggregator);
            // The window is created only after the page model exists, because its constructor sets
            // the DataContext and subscribes to RequestClose.
            Current.MainWindow = new MainWindowEduPack(mainPageModel);

            // The launch is logged before Show so the message is written ahead of any activity the
            // window starts.
            installationEnvironment.Log("Launching Installation Interface", Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose);
            Current.MainWindow.Show();
        }
    }
}
