/*
 * Exposes the state of a WiX bootstrapper run to the rest of the installer and writes to its log.
 * Most properties read or write engine variables by name, or expand them through the engine, so
 * they report whatever the engine holds at the moment of the call. The install, uninstall and
 * layout checks prefer the planned action and fall back to the command-line action while nothing
 * has been planned. The language flags are seeded from the thread's UI culture at construction,
 * and setting RenewalType notifies the bootstrapper.
 */
using System;
using System.Security;
using System.Windows;
using CESInstall.Model;
using CESInstallUI.Core;
using CESInstallUI.Core.CommandLine;
using CESInstallUI.Core.Extensions;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using LaunchAction = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LaunchAction;

namespace Bootstrapper.Core
{
    public class InstallationEnvironment<TPackageManager> :
        IInstallationEnvironment,
        IInstallationLogger
        where TPackageManager : IPackageManager
    {
        private readonly WixBootstrapper<TPackageManager> bootstrapper;
        /// <summary>
        /// Holds Initial until a value is assigned through the RenewalType property.
        /// </summary>
        private RenewalType renewalType = RenewalType.Initial;

        public InstallationEnvironment(WixBootstrapper<TPackageManager> bootstrapper)
        {
            this.bootstrapper = bootstrapper ?? throw new ArgumentNullException(nameof(bootstrapper));
            // The culture is captured once, so later changes to the thread's UI culture do not
            // affect UICulture or the language flags.
            UICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // The flags start as the results of the culture checks but stay settable, so a caller
            // can override the defaults afterwards.
            InstallFrenchUILanguage = UICultureIsFrench;
            InstallGermanUILanguage = UICultureIsGerman;
            InstallSpanishUILanguage = UICultureIsSpanish;
        }

        #region IInstallationEnvironment implementation

        public System.Globalization.CultureInfo UICulture { get; }

        public bool UICultureIsFrench => UICulture.IsEqualOrParentsEqual(new System.Globalization.CultureInfo("fr"));
        public bool UICultureIsGerman => UICulture.IsEqualOrParentsEqual(new System.Globalization.CultureInfo("de"));
        public bool UICultureIsSpanish => UICulture.IsEqualOrParentsEqual(new System.Globalization.CultureInfo("es"));

        /// <summary>
        /// PlannedAction stays Unknown until a plan is made, so the command-line action decides
        /// until then. For example, with a command of Install and a planned Uninstall, IsInstalling
        /// is false and IsUninstalling is true.
        /// </summary>
        public bool IsInstalling => (bootstrapper.PlannedAction != LaunchAction.Unknown ? bootstrapper.PlannedAction : bootstrapper.Command.Action) == LaunchAction.Install;
        public bool IsUninstalling => (bootstrapper.PlannedAction != LaunchAction.Unknown ? bootstrapper.PlannedAction : bootstrapper.Command.Action) == LaunchAction.Uninstall;
        public bool IsLayout => (bootstrapper.PlannedAction != LaunchAction.Unknown ? bootstrapper.PlannedAction : bootstrapper.Command.Action) == LaunchAction.Layout;

        public ICommandLineArguments CommandLineArguments => bootstrapper.CommandLineArguments;

        public string MainPackageID => bootstrapper.Engine.StringVariables["MainPackageID"];
        public string InstallFolder
        {
            get
            {
                // FormatString expands the bracketed variable reference, so the getter returns the
                // resolved value while the setter stores the raw string. A value holding other
                // variable references therefore reads back expanded.
                return bootstrapper.Engine.FormatString("[InstallFolder]");
            }
            set
            {
                bootstrapper.Engine.StringVariables["InstallFolder"] = value;
            }
        }
        public string ProgramFilesFolder => bootstrapper.Engine.FormatString("[ProgramFilesFolder]");
        public string DownloadServiceLicenseUrl => bootstrapper.DownloadServiceLicenseUrl;
        public string BundleDisplayName => bootstrapper.BundleDisplayName;
        public Version BundleVersion => bootstrapper.Engine.VersionVariables["WixBundleVersion"];
        public string BundleTag => bootstrapper.Engine.StringVariables["WixBundleTag"];
        public string LayoutDirectory 
        {
            get { return bootstrapper.Engine.StringVariables["WixBundleLayoutDirectory"]; }
            set { bootstrapper.Engine.StringVariables["WixBundleLayoutDirectory"] = value; }
        }

        public LaunchAction PlannedAction => bootstrapper.PlannedAction;

        /// <summary>
        /// This is an exact, case-sensitive match on the bundle tag.
        /// </summary>
        public bool IsEduPack => BundleTag == "EduPack";
        public bool IsSelector => BundleTag == "Selector";
        public bool InstallFrenchUILanguage { get; set; }
        public bool InstallSpanishUILanguage { get; set; }
        public bool InstallGermanUILanguage { get; set; }
        public bool RestartRequired { get; set; }

        /// <summary>
        /// Installation window associated with this instance of WiX.
        /// </summary>
        public IntPtr HwndParent { get; set; }
        public bool UpdateAvailable { get; set; }

        public void Plan(LaunchAction action)
        {
            bootstrapper.Plan(action);
        }

        public void Plan()
        {
            // This plans the command-line action even if a different action was planned earlier.
            Plan(bootstrapper.Command.Action);
        }

        public void Detect()
        {
            bootstrapper.Engine.Detect();
        }

        public SecureCredentials UserCredentials { get; set; }
        public CRMContactID? UserId { get; set; }

        #endregion

        public void Log(string message, LogLevel logLevel = LogLevel.Verbose)
        {
            bootstrapper.Engine.Log(logLevel, message);
        }

        public void Log(Exception e, LogLevel logLevel = LogLevel.Verbose)
        {
            // Walks the inner-exception chain from the outermost exception inward, logging each
            // message as a separate entry through the bootstrapper's static InstallationLogger.
            while (e != null)
            {
                WixBootstrapper<TPackageManager>.InstallationLogger.Log(e.Message, logLevel);

                e = e.InnerException;
            }
        }

        public RenewalType RenewalType
        {
            get
            {
                return renewalType;
            }
            set
            {
                // The field is assigned before the notification, so anything that reads
                // RenewalType during it sees the new value. The notification fires even when the
                // value is unchanged.
                renewalType = value;
                bootstrapper.RenewalTypeUpdated();
            }
        }
    }
}
