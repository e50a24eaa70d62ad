/*
 * Central contract for installer session state and settings: UI culture and language flags, the
 * current mode, command-line arguments, bundle details, paths, credentials and restart or update
 * flags. It also starts the bootstrapper's detect and plan steps. Because it extends
 * IInstallationLogger, any holder of an environment can also write to the log.
 */
using CESInstall.Model;
using CESInstallUI.Core.CommandLine;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;
using System.Globalization;

namespace CESInstallUI.Core
{
    public interface IInstallationEnvironment : IInstallationLogger
    {
        CultureInfo UICulture { get; }
        bool UICultureIsFrench { get; }
        bool UICultureIsGerman { get; }
        bool UICultureIsSpanish { get; }
        bool IsInstalling { get; }
        bool IsUninstalling { get; }
        bool IsLayout { get; }
        /// <summary>
        /// Settable, so the wizard can change the renewal choice after startup.
        /// </summary>
        RenewalType RenewalType { get; set; }
        CommandLine.ICommandLineArguments CommandLineArguments { get; }
        string MainPackageID { get; }
        string InstallFolder { get; set; }
        string DownloadServiceLicenseUrl { get; }
        string BundleDisplayName { get; }
        Version BundleVersion { get; }
        string LayoutDirectory { get; set; }
        LaunchAction PlannedAction { get; }
        bool IsEduPack { get; }
        bool IsSelector { get; }
        bool InstallFrenchUILanguage { get; set; }
        bool InstallGermanUILanguage { get; set; }
        bool InstallSpanishUILanguage { get; set; }
        bool RestartRequired { get; set; }
        bool UpdateAvailable { get; set; }
        IntPtr HwndParent { get; set; }
        /// <summary>
        /// This overload takes the launch action to plan, while the parameterless overload plans
        /// without one.
        /// </summary>
        void Plan(LaunchAction launchAction);
        void Plan();
        void Detect();
        SecureCredentials UserCredentials { get; set; }
        /// <summary>
        /// Nullable, so a missing contact identifier is kept apart from any real value.
        /// </summary>
        CESInstall.Model.CRMContactID? UserId { get; set; }
    }
}
