/*
 * Gives the tests an IInstallationEnvironment made of plain settable properties, so a test sets
 * culture, action, flags and credentials directly. Planning only records the requested action,
 * while detection and logging do nothing.
 */
using System;
using System.Globalization;
using CESInstall.Model;
using CESInstallUI.Core;
using CESInstallUI.Core.CommandLine;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace EduPack.Tests
{
    /// <summary>
    /// The installation environment without Burn: plain values the test sets.
    /// </summary>
    internal sealed class FakeInstallationEnvironment : IInstallationEnvironment
    {
        /// <summary>
        /// Starts with the invariant culture, so tests that never set it run culture-neutral.
        /// </summary>
        public CultureInfo UICulture { get; set; } = CultureInfo.InvariantCulture;
        /// <summary>
        /// These language flags are set separately and do not follow UICulture.
        /// </summary>
        public bool UICultureIsFrench { get; set; }
        public bool UICultureIsGerman { get; set; }
        public bool UICultureIsSpanish { get; set; }
        public bool IsInstalling { get; set; }
        public bool IsUninstalling { get; set; }
        public bool IsLayout { get; set; }
        public RenewalType RenewalType { get; set; } = RenewalType.Initial;
        /// <summary>
        /// Defaults to a fresh parser on which ParseAndContinue has not been called.
        /// </summary>
        public ICommandLineArguments CommandLineArguments { get; set; } = new InstallCommandLineParser();
        public string MainPackageID { get; set; }
        public string InstallFolder { get; set; }
        public string DownloadServiceLicenseUrl { get; set; }
        public string BundleDisplayName { get; set; }
        public Version BundleVersion { get; set; }
        public string LayoutDirectory { get; set; }
        public LaunchAction PlannedAction { get; set; }
        public bool IsEduPack { get; set; }
        public bool IsSelector { get; set; }
        public bool InstallFrenchUILanguage { get; set; }
        public bool InstallGermanUILanguage { get; set; }
        public bool InstallSpanishUILanguage { get; set; }
        public bool RestartRequired { get; set; }
        public bool UpdateAvailable { get; set; }
        public IntPtr HwndParent { get; set; }
        public SecureCredentials UserCredentials { get; set; }
        public CRMContactID? UserId { get; set; }

        public void Plan(LaunchAction launchAction) => PlannedAction = launchAction;
        /// <summary>
        /// The overload without an action records Install.
        /// </summary>
        public void Plan() => PlannedAction = LaunchAction.Install;
        /// <summary>
        /// Detect does nothing, so UpdateAvailable and RestartRequired keep whatever values the
        /// test set.
        /// </summary>
        public void Detect() { }
        /// <summary>
        /// Both Log overloads discard what they are given, so nothing is written during a test.
        /// </summary>
        public void Log(Exception e, LogLevel logLevel = LogLevel.Verbose) { }
        public void Log(string message, LogLevel logLevel = LogLevel.Verbose) { }
    }
}
