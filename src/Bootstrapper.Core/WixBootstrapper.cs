/*
 * Runs a WiX Burn bootstrapper application and reacts to the engine's detect, plan, apply and
 * shutdown callbacks. Run parses the command line, sets the UI culture and default layout
 * directory, has the subclass build the package manager, then runs the interactive or quiet
 * installer and passes its return code to Engine.Quit. After a successful detect, a license is
 * fetched with command-line credentials or copied from beside the bundle into a fresh temp folder.
 * Loading it publishes a LicenseProviderChanged event and marks licensed packages. Planning primes
 * per-package install-condition and language variables, a successful plan starts Apply, and the
 * temp folder is deleted after apply. The IInstallationEvents members at the end forward
 * subscriptions straight to the base class events.
 */
using System;
using System.Globalization;
using CESInstall.Model.Licensing;

namespace Bootstrapper.Core
{
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading;

    using CESInstallUI.Core.EventAggregator.Events;

    using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

    using CESInstallUI.Core;
    using CESInstallUI.Core.CommandLine;
    using CESInstallUI.Core.EventAggregator;

    using CESInstall.Model;
    using CESInstall.Model.MyMelrezo;
    using CESInstall.PersistenceModel;
    using CESInstall.PersistenceModel.MyMelrezo;

    using Melrezo.Net35Support;
    using Melrezo.Web.RestClient;

    /// <summary>
    /// Subclasses supply RunInteractiveInstaller and CreatePackageManager; the callbacks below
    /// dereference PackageManager without null checks, so it has to be assigned before the engine
    /// starts detecting.
    /// </summary>
    public abstract class WixBootstrapper<TPackageManager> : BootstrapperApplication, IInstallationEvents where TPackageManager : IPackageManager
    {
        /// <summary>
        /// The same file name is used in the bundle's source folder, in the temp folder and in the
        /// layout directory, so all three copies line up by name.
        /// </summary>
        protected static readonly string licenseFileName = "license.lic";
        /// <summary>
        /// Null until a license has been copied or downloaded; OnPlanBegin copies the license out
        /// of it for layouts and OnApplyComplete deletes it, both skipping the work while it is
        /// null.
        /// </summary>
        private string tempFolder;
        /// <summary>
        /// Static, so each new instance replaces it for every reader, including the static
        /// InstallationLogger property.
        /// </summary>
        protected static IInstallationEnvironment installationEnvironment;
        protected readonly IInstallationEvents installationEvents;
        protected readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Set when an update check ends with a non-zero status, so that the second detect pass
        /// started from OnDetectUpdateComplete skips accepting the update check again.
        /// </summary>
        private bool updateFailed;

        public TPackageManager PackageManager { get; protected set; }


        /// <summary>
        /// Returns the environment from the most recently constructed instance, or null if none has
        /// been built yet.
        /// </summary>
        public static IInstallationLogger InstallationLogger
        {
            get
            {
                return installationEnvironment;
            }
        }

        /// <summary>
        /// The order matters: the aggregator exists before anything can publish, and the
        /// environment is created and registered as the global logger before the events wrapper and
        /// the subscription that use this instance.
        /// </summary>
        public WixBootstrapper()
        {
            eventAggregator = new SingleThreadedEventAggregator();
            installationEnvironment = new InstallationEnvironment<TPackageManager>(this);

            // Code that logs through InstallationLoggerProvider.Current writes to this environment
            // from here on.
            InstallationLoggerProvider.Current = installationEnvironment;

            installationEvents = new InstallationEvents(this);
            // Registers this instance as a subscriber of the same aggregator that ReadLicenseFile
            // and OnExecutePackageComplete publish to.
            eventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Runs after parsing and before the parser is stored in CommandLineArguments, so
        /// subclasses can read extra options while the standard ones are still unchanged.
        /// </summary>
        protected virtual void OnParseCommandLine(InstallCommandLineParser cl)
        {
        }

        /// <summary>
        /// Single entry point: each step below has to happen before RunApplication, and the method
        /// ends by handing the runner's return code to Engine.Quit.
        /// </summary>
        protected override void Run()
        {
            var cmdLineArgs = Command.GetCommandLineArgs();

            var cl = new InstallCommandLineParser();
            cl.ParseAndContinue(cmdLineArgs);

            OnParseCommandLine(cl);
            CommandLineArguments = cl;

            // Only a non-empty language switches culture; for example "de-DE" becomes both the
            // thread UI culture and the default culture, while a name CultureInfo does not
            // recognize throws here.
            if (!String.IsNullOrEmpty(CommandLineArguments.Language))
            {
                var cultureInfo = new CultureInfo(CommandLineArguments.Language);
                Thread.CurrentThread.CurrentUICulture = cultureInfo;
                CultureInfoExtension.SetDefaultCulture(cultureInfo);
            }

            // This will write a diagnostic line to the log file. Diagnostic lines are prefixed with '=='.
            Engine.Log(LogLevel.Verbose, "Starting Bootstrapper Application");

            // An explicit command-line value wins; otherwise the bundle's secure
            // DownloadServiceLicense variable is read and converted to a plain string.
            DownloadServiceLicenseUrl = cl.DownloadServiceLicense ?? Engine.SecureStringVariables["DownloadServiceLicense"].ConvertToUnsecureString();

            // Set default layout directory
            if (String.IsNullOrEmpty(Command.LayoutDirectory))
            {
                // With no layout directory given, for example a working directory of C:\work
                // yields C:\work\distribution, which OnPlanBegin later reads back when copying the
                // license into a layout.
                string downloadPath = Path.Combine(Directory.GetCurrentDirectory(), "distribution");
                Engine.StringVariables["WixBundleLayoutDirectory"] = downloadPath;
            }

            // Must run before RunApplication because the detect and plan callbacks raised while a
            // runner is active use PackageManager.
            CreatePackageManager();

            var returnCode = RunApplication();
            Engine.Quit(returnCode);
        }

        private int RunApplication()
        {
            // Chooses the runner from the display level; a quiet installation gets the quiet
            // runner and every other level gets the subclass's interactive runner.
            return !IsQuietInstallation ?
                RunInteractiveInstaller() :
                RunQuietInstaller();

        }

        /// <summary>
        /// Overridable; the default hands the shared environment and event wrapper to a
        /// QuietInstallRunner and returns its exit code unchanged.
        /// </summary>
        protected virtual int RunQuietInstaller()
        {
            var runner = new QuietInstallRunner(installationEnvironment,installationEvents);
            return runner.Run();
        }

        public string DownloadServiceLicenseUrl { get; protected set; }
        public string BundleDisplayName { get; protected set; }
        /// <summary>
        /// Any display level ordered below Display.Full counts as quiet, so only a full UI run is
        /// interactive.
        /// </summary>
        public bool IsQuietInstallation { get { return Command.Display < Display.Full; } }

        public ICommandLineArguments CommandLineArguments { get; protected set; }

        protected abstract int RunInteractiveInstaller();

        /// <summary>
        /// Writes one verbose line per entry, identified by its LicenseId; an empty sequence writes
        /// nothing.
        /// </summary>
        protected void LogMissingPackages(System.Collections.Generic.IEnumerable<PackageDownloadUri> missingPackages)
        {
            foreach (var missingPackage in missingPackages)
            {
                Engine.Log(LogLevel.Verbose, "Missing package with key/condition: " + missingPackage.LicenseId);
            }
        }

        /// <summary>
        /// Entries without a DownloadUri are filtered out, and entries the package manager cannot
        /// map to one of its packages are skipped silently.
        /// </summary>
        protected void SetDownloadSources(System.Collections.Generic.IEnumerable<PackageDownloadUri> downloadPackages)
        {
            foreach (var package in downloadPackages.Where(p => p.DownloadUri != null))
            {
                // The mapped package's Id serves as both the package id and the payload id passed
                // to SetDownloadSource.
                var melrezoPackage = PackageManager.GetMelrezoPackage(package);

                if (melrezoPackage != null)
                {
                    // id is used to find the payload by name within the install engine, then SetPayloadDownloadSource is called to update it
                    Engine.SetDownloadSource(melrezoPackage.Id, melrezoPackage.Id, package.DownloadUri.ToString(), null, null);
                }
            }
        }

        protected override void OnDetectComplete(DetectCompleteEventArgs args)
        {
            // License loading only happens for a successful detect (status 0) of an install or a
            // layout.
            if (args.Status == 0)
            {
                if (installationEnvironment.IsInstalling || installationEnvironment.IsLayout)
                {
                    // Credentials on the command line take priority; reading license.lic from disk
                    // is a fallback used only for installs, so a layout without credentials loads
                    // no license.
                    if (!TryLoadLicenseFromCommandLine())
                    {
                        if (installationEnvironment.IsInstalling)
                        {
                            TryLoadLicenseFromDisk();
                        }
                    }
                }
            }
            // The base call raises DetectComplete to subscribers after the license attempt above,
            // and the detect status is logged after that.
            base.OnDetectComplete(args);
            installationEnvironment.Log(String.Format("Detect complete (status = {0})", args.Status),LogLevel.Verbose);
         }

        private bool TryLoadLicenseFromCommandLine()
        {
            var commandLineArguments = installationEnvironment.CommandLineArguments;

            // Both username and password must be non-empty; if either is missing this returns
            // false so the caller can fall back to the disk license.
            var commandLineCanDownload = !String.IsNullOrEmpty(commandLineArguments.Username) &&
                                         !String.IsNullOrEmpty(commandLineArguments.Password);
            if (!commandLineCanDownload)
            {
                return false;
            }
            return TryLoadLicenseWithCredentials(new Credentials(commandLineArguments.Username, commandLineArguments.Password));
        }

        /// <summary>
        /// Returns true as soon as Download has been called, whatever its outcome; a failed
        /// download is only logged, so OnDetectComplete does not try the disk fallback once
        /// credentials were given.
        /// </summary>
        private bool TryLoadLicenseWithCredentials(Credentials credentials)
        {
            Engine.Log(LogLevel.Verbose, "Using provided username and password to download license");

            // The REST client factory targets the environment's DownloadServiceLicenseUrl; a
            // successful download continues in LicenseDownloadedSuccessfully.
            var downloader = new LicenseDownloader(new Downloader<string>(new ProxyRestClientFactory(installationEnvironment.DownloadServiceLicenseUrl)));
            downloader.Download(credentials,
                LicenseDownloadedSuccessfully,
                error => Engine.Log(LogLevel.Verbose, "Failed to download license: " + error));
            return true;
        }

        private bool TryLoadLicenseFromDisk()
        {
            string source;

            // When resuming after a reboot, license.lic is looked up in
            // WixBundleOriginalSourceFolder; otherwise it is looked up in
            // WixBundleSourceProcessFolder.
            if (Command.Resume == ResumeType.Reboot)
            {
                source = Path.Combine(Engine.StringVariables["WixBundleOriginalSourceFolder"], licenseFileName);
            }
            else
            {
                source = Path.Combine(Engine.StringVariables["WixBundleSourceProcessFolder"], licenseFileName);
            }

            // A missing license file is logged and reported as false without creating a temp
            // folder, so tempFolder stays as it was.
            if (!File.Exists(source))
            {
                Engine.Log(LogLevel.Verbose, "No license file found");
                return false;
            }

            // A new GUID-named folder under the user temp path keeps each run's license copy
            // separate from other runs.
            tempFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(tempFolder);

            string target = Path.Combine(tempFolder, licenseFileName);
            // Copies with overwrite and returns whatever ReadLicenseFile reports, so a file that
            // exists but fails to load still yields false.
            File.Copy(source, target, true);
            return ReadLicenseFile(target);
        }

        /// <summary>
        /// Download success callback: writes the license text as UTF-8 into a new temp folder,
        /// loads it, then points packages at the returned download URIs.
        /// </summary>
        protected void LicenseDownloadedSuccessfully(LicenseDownloadInfo downloadInfo)
        {
            Engine.Log(LogLevel.Verbose, "license downloaded successfully");

            tempFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(tempFolder);

            var licensePath = Path.Combine(tempFolder, licenseFileName);
            File.WriteAllText(licensePath, downloadInfo.LicenseFile, Encoding.UTF8);
            // The result of ReadLicenseFile is ignored here, so SetDownloadSources runs even when
            // the downloaded license could not be loaded.
            ReadLicenseFile(licensePath);
            SetDownloadSources(downloadInfo.DownloadUris);
        }


        /// <summary>
        /// Returns true only if every step succeeds; any exception is logged with its message and
        /// turned into false. Steps before the throw, such as publishing the event, stay done.
        /// </summary>
        private bool ReadLicenseFile(string path)
        {
            Engine.Log(LogLevel.Verbose, "Checking license info from " + path);
            try
            {
                // If the main package is unknown, the null-conditional passes a null LicenseId to
                // LicenseLoader.
                var melrezoPackage = PackageManager.GetMelrezoPackage(installationEnvironment.MainPackageID);
                var provider = LicenseLoader.LoadFromFile(path, melrezoPackage?.LicenseId);

                var e = new CESInstallUI.Core.Events.LicenseProviderChanged(provider);
                // Listeners are told about the new provider before the licensed package list is
                // updated below.
                eventAggregator.Publish(e);

                // The ids of the provider's active licenses become the package manager's licensed
                // set, which OnPlanBegin iterates.
                PackageManager.SetLicensedPackages(provider.ActiveLicenses.Select(l => l.Id).ToList());
                // Points the engine's LicenseFolder variable at the temp folder, for example
                // %TEMP%\<guid>, and not at the file itself.
                Engine.StringVariables["LicenseFolder"] = Path.GetDirectoryName(path);
                return true;
            }
            catch (Exception ex)
            {
                Engine.Log(LogLevel.Verbose, "Error loading license file: " + ex.Message);
            }


            return false;
        }

        /// <summary>
        /// The base call comes first, so ApplyComplete subscribers run while the temp license still
        /// exists.
        /// </summary>
        protected override void OnApplyComplete(ApplyCompleteEventArgs args)
        {
            base.OnApplyComplete(args);
            if (tempFolder == null)
            {
                return;
            }

            try
            {
                // The license file is deleted first because Directory.Delete without recursion
                // fails on a folder that still has content.
                File.Delete(Path.Combine(tempFolder, licenseFileName));
                Directory.Delete(tempFolder);
            }
            catch (Exception)
            {
                // Any other file left in the folder makes the delete fail; that is logged at
                // Standard level and tempFolder keeps its value.
                Engine.Log(LogLevel.Standard,"couldn't remove temp folder " + tempFolder);
            }

        }

        /// <summary>
        /// In an interactive run whose update check has not failed, the update check is accepted
        /// with Result.Ok; quiet runs keep whatever result the base handler left.
        /// </summary>
        protected override void OnDetectUpdateBegin(DetectUpdateBeginEventArgs args)
        {
            base.OnDetectUpdateBegin(args);

            if (updateFailed || IsQuietInstallation)
            {
                return;
            }

            args.Result = Result.Ok;
        }

        protected override void OnDetectUpdate(DetectUpdateEventArgs args)
        {
            base.OnDetectUpdate(args);

            // For example, a feed version 2.1 against an installed bundle version 2.0 registers
            // the update with the engine and flags UpdateAvailable; an equal or lower version
            // clears the flag.
            if (args.Version > installationEnvironment.BundleVersion)
            {
                // Setting the update path will override the bundle version, giving us a higher version number.
                // We need to set a version number as doing so will make the version on the control panel visible
                Engine.SetUpdate(null, args.UpdateLocation, args.Size, UpdateHashType.None, null);
                installationEnvironment.UpdateAvailable = true;
            }
            else
            {
                installationEnvironment.UpdateAvailable = false;
            }

            // Set after the base call, so this Ok replaces whatever a DetectUpdate subscriber
            // returned.
            args.Result = Result.Ok;
        }

        protected override void OnDetectUpdateComplete(DetectUpdateCompleteEventArgs args)
        {
            // Only a non-zero status reacts; a successful update check changes nothing here.
            if (args.Status != 0)
            {
                updateFailed = true;
                // DetectUpdate goes before DetectComplete, which kicks off the plan, so
                // we need to re-call detect at this point
                installationEnvironment.Detect();
            }
        }

        /// <summary>
        /// A missing local file with a non-empty download source is switched to Result.Download;
        /// otherwise the result is left as it came in.
        /// </summary>
        protected override void OnResolveSource(ResolveSourceEventArgs args)
        {
            if (!File.Exists(args.LocalSource))
            {
                // If the file does not exist locally check the downloadUrl
                if (!string.IsNullOrEmpty(args.DownloadSource))
                { 
                    args.Result = Result.Download;
                }
            }
            base.OnResolveSource(args);
        }

        protected override void OnPlanBegin(PlanBeginEventArgs args)
        {
            // Layout only: every licensed package is selected, and the license, if one was loaded,
            // is copied into the layout directory.
            if (installationEnvironment.IsLayout)
            {
                // Always select  everything for the layout (i.e. headless download)
                foreach (var package in PackageManager.LicensedPackages)
                {
                    package.Selected = true;
                }

                var layoutPath = Engine.StringVariables["WixBundleLayoutDirectory"];

                // Without a downloaded license there is nothing to copy beside the layout.
                if (tempFolder != null)
                {
                    var licensePath = Path.Combine(layoutPath, licenseFileName);
                    var tempPath = Path.Combine(tempFolder, licenseFileName);

                    // Creates the layout directory first, since File.Copy will not create it; an
                    // existing license.lic there is overwritten.
                    Directory.CreateDirectory(layoutPath);
                    File.Copy(tempPath, licensePath, true);
                }
            }

            // We need to ensure that all install conditions are false to keep a stable machine state
            foreach (var package in PackageManager.MelrezoPackages)
            {
                Engine.NumericVariables[package.InstallCondition] = 0;
            }

            // And prime install conditions for installing packages
            foreach (var package in PackageManager.LicensedPackages)
            {
                // For example, a required package gets 1, an optional selected package gets 1, and
                // an optional unselected package keeps the 0 set above.
                if (package.InstallCondition != null &&
                    (!package.Optional || package.Selected))
                {
                    Engine.NumericVariables[package.InstallCondition] = 1;
                }
            }

            // Language variables are written before the base call raises PlanBegin, so subscribers
            // see the final values.
            SetLanguageEngineVariables();

            base.OnPlanBegin(args);
        }

        /// <summary>
        /// Records each known package's detected state for OnPlanPackageBegin; only Present maps to
        /// Present, and every other state maps to Absent.
        /// </summary>
        protected override void OnDetectPackageComplete(DetectPackageCompleteEventArgs args)
        {
            var package = PackageManager.GetMelrezoPackage(args.PackageId);
            if (package != null)
            {
                package.InitialState = args.State == PackageState.Present
                    ? InitialState.Present
                    : InitialState.Absent;
            }
            base.OnDetectPackageComplete(args);
        }

        protected override void OnPlanPackageBegin(PlanPackageBeginEventArgs args)
        {
            // Layout handling runs first, so a main package it set to None is not switched to
            // Repair below.
            if (installationEnvironment.IsLayout)
            {
                OnLayoutPlanPackageBegin(args);
            }

            string mainPackageID = installationEnvironment.MainPackageID;
            if (args.PackageId == mainPackageID)
            {
                // if main package is already installed and state is install, keep the repair state set in ui.cs                
                if ((PackageManager.GetMelrezoPackage(args.PackageId).InitialState == InitialState.Present) && (args.State == RequestState.Present))
                {
                    args.State = RequestState.Repair;
                }
            }

            base.OnPlanPackageBegin(args);
        }

        /// <summary>
        /// Overridable; by default, packages the manager knows but that are not selected get
        /// RequestState.None and are not planned, and unknown packages keep their state.
        /// </summary>
        protected virtual void OnLayoutPlanPackageBegin(PlanPackageBeginEventArgs args)
        {            
            var package = PackageManager.GetMelrezoPackage(args.PackageId);
            if (package != null && !package.Selected)
            {
                args.State = RequestState.None;
            }
        }

        protected override void OnExecutePackageComplete(ExecutePackageCompleteEventArgs args)
        {
            // The flag set here is read again in OnShutdown, so one package that needs a restart
            // makes the whole bundle report a restart.
            if (args.Restart == ApplyRestart.RestartRequired)
            {
                installationEnvironment.RestartRequired = true;
                var package = PackageManager.GetPackage(args.PackageId);
                // Aggregator listeners get the package that caused the restart, separately from
                // the engine's own RestartRequired event.
                eventAggregator.Publish(new RestartRequired(package));
                // Ensure we don't return System.ComponentModel.Win32Exception (-2147467259)
                // This is mainly happens when apply restart policy defaults to "input required" (needed by VSTools - https://wix.codeplex.com/workitem/6397)
                args.Result = Result.Restart;
            }
            base.OnExecutePackageComplete(args);
        }

        protected override void OnPlanComplete(PlanCompleteEventArgs args)
        {
            base.OnPlanComplete(args);
            // A negative status is logged and Apply is never started.
            if (args.Status < 0)
            {
                Engine.Log(LogLevel.Verbose, String.Format("Plan failed. Status code: {0}", args.Status));
                // Stop
                return;
            }
            Engine.Log(LogLevel.Verbose, "Plan complete");
            // Plan therefore leads straight into Apply without a separate call, using the
            // environment's parent window handle.
            Engine.Apply(installationEnvironment.HwndParent);
        }

        protected override void OnShutdown(ShutdownEventArgs args)
        {
            base.OnShutdown(args);
            // Overrides the result after the base call, so Shutdown subscribers cannot prevent the
            // restart result once a package required one.
            if (installationEnvironment.RestartRequired)
            {
                // Ensure we don't return System.ComponentModel.Win32Exception (-2147467259)
                // This is mainly happens when apply restart policy defaults to "input required" (needed by VSTools - https://wix.codeplex.com/workitem/6397)
                args.Result = Result.Restart;
            }
        }

        /// <summary>
        /// Stores the action before Engine.Plan so PlannedAction is already set when the plan
        /// callbacks run; OnPlanComplete then starts Apply.
        /// </summary>
        public virtual void Plan(LaunchAction action)
        {
            this.PlannedAction = action;
            Engine.Plan(action);
        }

        /// <summary>
        /// Copies the license's organization name and key into the Organization and PidKey bundle
        /// string variables.
        /// </summary>
        protected void SetLicenceEngineVariables(License license)
        {
            Engine.StringVariables["Organization"] = license.OrganizationName;
            Engine.StringVariables["PidKey"] = license.Key;
        }

        private void SetLanguageEngineVariables()
        {
            // The default is reset to en-US on every call. Each enabled language can override it,
            // with later checks winning: French plus Spanish with a Spanish UI culture gives
            // "es-ES".
            Engine.StringVariables["DefaultUICultureCode"] = "en-US";
            if (installationEnvironment.InstallFrenchUILanguage)
            {
                // These string flags are written only when the language is enabled and are never
                // set to anything else here.
                Engine.StringVariables["InstallLanguageFrench"] = "True";
                if (installationEnvironment.UICultureIsFrench)
                    Engine.StringVariables["DefaultUICultureCode"] = "fr-FR";
            }

            if (installationEnvironment.InstallGermanUILanguage)
            {
                Engine.StringVariables["InstallLanguageGerman"] = "True";
                if (installationEnvironment.UICultureIsGerman)
                    Engine.StringVariables["DefaultUICultureCode"] = "de-DE";
            }

            if (installationEnvironment.InstallSpanishUILanguage)
            {
                Engine.StringVariables["InstallLanguageSpanish"] = "True";
                if (installationEnvironment.UICultureIsSpanish)
                    Engine.StringVariables["DefaultUICultureCode"] = "es-ES";
            }

            // The numeric language-pack variables are always written, 1 when the language is
            // enabled and 0 otherwise, so a disabled language is explicitly 0.
            Engine.NumericVariables["NetFramework451FrenchLanguagePack"] = installationEnvironment.InstallFrenchUILanguage ? 1 : 0;
            Engine.NumericVariables["NetFramework462GermanLanguagePack"] = installationEnvironment.InstallGermanUILanguage ? 1 : 0;
            Engine.NumericVariables["NetFramework462SpanishLanguagePack"] = installationEnvironment.InstallSpanishUILanguage ? 1 : 0;
            Engine.NumericVariables["ReportViewer2010FrLangPack"] = installationEnvironment.InstallFrenchUILanguage ? 1 : 0;
            Engine.NumericVariables["ReportViewer2010DeLangPack"] = installationEnvironment.InstallGermanUILanguage ? 1 : 0;
            Engine.NumericVariables["ReportViewer2010EsLangPack"] = installationEnvironment.InstallSpanishUILanguage ? 1 : 0;
        }

        /// <summary>
        /// Holds the action most recently passed to Plan.
        /// </summary>
        public LaunchAction PlannedAction { get; protected set; }

        /// <summary>
        /// Empty hook; subclasses override it to react when the renewal type changes.
        /// </summary>
        public virtual void RenewalTypeUpdated()
        {
        }

        /// <summary>
        /// Each interface event forwards add and remove straight to the matching base event, so
        /// handlers attached through IInstallationEvents run whenever the base On method raises
        /// that event.
        /// </summary>
        event EventHandler<ApplyBeginEventArgs> IInstallationEvents.ApplyBegin
        {
            add
            {
                base.ApplyBegin += value;
            }
            remove
            {
                base.ApplyBegin -= value;
            }
        }


        /// <summary>
        /// Raised by the base call at the start of OnApplyComplete, before the temp license folder
        /// is deleted.
        /// </summary>
        event EventHandler<ApplyCompleteEventArgs> IInstallationEvents.ApplyComplete
        {
            add
            {
                base.ApplyComplete += value;
            }
            remove
            {
                base.ApplyComplete -= value;
            }
        }

        event EventHandler<ApplyPhaseCountArgs> IInstallationEvents.ApplyPhaseCount
        {
            add
            {
                base.ApplyPhaseCount += value;
            }
            remove
            {
                base.ApplyPhaseCount -= value;
            }
        }

        event EventHandler<CacheAcquireBeginEventArgs> IInstallationEvents.CacheAcquireBegin
        {
            add
            {
                base.CacheAcquireBegin += value;
            }
            remove
            {
                base.CacheAcquireBegin -= value;
            }
        }

        event EventHandler<CacheAcquireCompleteEventArgs> IInstallationEvents.CacheAcquireComplete
        {
            add
            {
                base.CacheAcquireComplete += value;
            }
            remove
            {
                base.CacheAcquireComplete -= value;
            }
        }

        event EventHandler<CacheAcquireProgressEventArgs> IInstallationEvents.CacheAcquireProgress
        {
            add
            {
                base.CacheAcquireProgress += value;
            }
            remove
            {
                base.CacheAcquireProgress -= value;
            }
        }

        event EventHandler<CacheBeginEventArgs> IInstallationEvents.CacheBegin
        {
            add
            {
                base.CacheBegin += value;
            }
            remove
            {
                base.CacheBegin -= value;
            }
        }

        event EventHandler<CacheCompleteEventArgs> IInstallationEvents.CacheComplete
        {
            add
            {
                base.CacheComplete += value;
            }
            remove
            {
                base.CacheComplete -= value;
            }
        }

        event EventHandler<CachePackageBeginEventArgs> IInstallationEvents.CachePackageBegin
        {
            add
            {
                base.CachePackageBegin += value;
            }
            remove
            {
                base.CachePackageBegin -= value;
            }
        }

        event EventHandler<CachePackageCompleteEventArgs> IInstallationEvents.CachePackageComplete
        {
            add
            {
                base.CachePackageComplete += value;
            }
            remove
            {
                base.CachePackageComplete -= value;
            }
        }

        event EventHandler<CacheVerifyBeginEventArgs> IInstallationEvents.CacheVerifyBegin
        {
            add
            {
                base.CacheVerifyBegin += value;
            }
            remove
            {
                base.CacheVerifyBegin -= value;
            }
        }

        event EventHandler<CacheVerifyCompleteEventArgs> IInstallationEvents.CacheVerifyComplete
        {
            add
            {
                base.CacheVerifyComplete += value;
            }
            remove
            {
                base.CacheVerifyComplete -= value;
            }
        }

        event EventHandler<DetectBeginEventArgs> IInstallationEvents.DetectBegin
        {
            add
            {
                base.DetectBegin += value;
            }
            remove
            {
                base.DetectBegin -= value;
            }
        }

        event EventHandler<DetectCompatiblePackageEventArgs> IInstallationEvents.DetectCompatiblePackage
        {
            add
            {
                base.DetectCompatiblePackage += value;
            }
            remove
            {
                base.DetectCompatiblePackage -= value;
            }
        }

        /// <summary>
        /// Raised from OnDetectComplete after the license attempt and before the detect status is
        /// logged.
        /// </summary>
        event EventHandler<DetectCompleteEventArgs> IInstallationEvents.DetectComplete
        {
            add
            {
                base.DetectComplete += value;
            }
            remove
            {
                base.DetectComplete -= value;
            }
        }

        event EventHandler<DetectForwardCompatibleBundleEventArgs> IInstallationEvents.DetectForwardCompatibleBundle
        {
            add
            {
                base.DetectForwardCompatibleBundle += value;
            }
            remove
            {
                base.DetectForwardCompatibleBundle -= value;
            }
        }

        event EventHandler<DetectMsiFeatureEventArgs> IInstallationEvents.DetectMsiFeature
        {
            add
            {
                base.DetectMsiFeature += value;
            }
            remove
            {
                base.DetectMsiFeature -= value;
            }
        }

        event EventHandler<DetectPackageBeginEventArgs> IInstallationEvents.DetectPackageBegin
        {
            add
            {
                base.DetectPackageBegin += value;
            }
            remove
            {
                base.DetectPackageBegin -= value;
            }
        }

        /// <summary>
        /// Handlers run after the package's InitialState has been recorded.
        /// </summary>
        event EventHandler<DetectPackageCompleteEventArgs> IInstallationEvents.DetectPackageComplete
        {
            add
            {
                base.DetectPackageComplete += value;
            }
            remove
            {
                base.DetectPackageComplete -= value;
            }
        }

        event EventHandler<DetectPriorBundleEventArgs> IInstallationEvents.DetectPriorBundle
        {
            add
            {
                base.DetectPriorBundle += value;
            }
            remove
            {
                base.DetectPriorBundle -= value;
            }
        }

        event EventHandler<DetectRelatedBundleEventArgs> IInstallationEvents.DetectRelatedBundle
        {
            add
            {
                base.DetectRelatedBundle += value;
            }
            remove
            {
                base.DetectRelatedBundle -= value;
            }
        }

        event EventHandler<DetectRelatedMsiPackageEventArgs> IInstallationEvents.DetectRelatedMsiPackage
        {
            add
            {
                base.DetectRelatedMsiPackage += value;
            }
            remove
            {
                base.DetectRelatedMsiPackage -= value;
            }
        }

        event EventHandler<DetectTargetMsiPackageEventArgs> IInstallationEvents.DetectTargetMsiPackage
        {
            add
            {
                base.DetectTargetMsiPackage += value;
            }
            remove
            {
                base.DetectTargetMsiPackage -= value;
            }
        }

        /// <summary>
        /// Handlers run before OnDetectUpdate overwrites args.Result with Ok.
        /// </summary>
        event EventHandler<DetectUpdateEventArgs> IInstallationEvents.DetectUpdate
        {
            add
            {
                base.DetectUpdate += value;
            }
            remove
            {
                base.DetectUpdate -= value;
            }
        }

        /// <summary>
        /// Handlers run before OnDetectUpdateBegin possibly sets args.Result to Ok.
        /// </summary>
        event EventHandler<DetectUpdateBeginEventArgs> IInstallationEvents.DetectUpdateBegin
        {
            add
            {
                base.DetectUpdateBegin += value;
            }
            remove
            {
                base.DetectUpdateBegin -= value;
            }
        }

        event EventHandler<DetectUpdateCompleteEventArgs> IInstallationEvents.DetectUpdateComplete
        {
            add
            {
                base.DetectUpdateComplete += value;
            }
            remove
            {
                base.DetectUpdateComplete -= value;
            }
        }

        event EventHandler<ElevateEventArgs> IInstallationEvents.Elevate
        {
            add
            {
                base.Elevate += value;
            }
            remove
            {
                base.Elevate -= value;
            }
        }

        event EventHandler<Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ErrorEventArgs> IInstallationEvents.Error
        {
            add
            {
                base.Error += value;
            }
            remove
            {
                base.Error -= value;
            }
        }

        event EventHandler<ExecuteBeginEventArgs> IInstallationEvents.ExecuteBegin
        {
            add
            {
                base.ExecuteBegin += value;
            }
            remove
            {
                base.ExecuteBegin -= value;
            }
        }

        event EventHandler<ExecuteCompleteEventArgs> IInstallationEvents.ExecuteComplete
        {
            add
            {
                base.ExecuteComplete += value;
            }
            remove
            {
                base.ExecuteComplete -= value;
            }
        }

        event EventHandler<ExecuteFilesInUseEventArgs> IInstallationEvents.ExecuteFilesInUse
        {
            add
            {
                base.ExecuteFilesInUse += value;
            }
            remove
            {
                base.ExecuteFilesInUse -= value;
            }
        }

        event EventHandler<ExecuteMsiMessageEventArgs> IInstallationEvents.ExecuteMsiMessage
        {
            add
            {
                base.ExecuteMsiMessage += value;
            }
            remove
            {
                base.ExecuteMsiMessage -= value;
            }
        }

        event EventHandler<ExecutePackageBeginEventArgs> IInstallationEvents.ExecutePackageBegin
        {
            add
            {
                base.ExecutePackageBegin += value;
            }
            remove
            {
                base.ExecutePackageBegin -= value;
            }
        }

        /// <summary>
        /// Handlers see args.Result already set to Restart when the package required a restart.
        /// </summary>
        event EventHandler<ExecutePackageCompleteEventArgs> IInstallationEvents.ExecutePackageComplete
        {
            add
            {
                base.ExecutePackageComplete += value;
            }
            remove
            {
                base.ExecutePackageComplete -= value;
            }
        }

        event EventHandler<ExecutePatchTargetEventArgs> IInstallationEvents.ExecutePatchTarget
        {
            add
            {
                base.ExecutePatchTarget += value;
            }
            remove
            {
                base.ExecutePatchTarget -= value;
            }
        }

        event EventHandler<ExecuteProgressEventArgs> IInstallationEvents.ExecuteProgress
        {
            add
            {
                base.ExecuteProgress += value;
            }
            remove
            {
                base.ExecuteProgress -= value;
            }
        }

        event EventHandler<LaunchApprovedExeBeginArgs> IInstallationEvents.LaunchApprovedExeBegin
        {
            add
            {
                base.LaunchApprovedExeBegin += value;
            }
            remove
            {
                base.LaunchApprovedExeBegin -= value;
            }
        }

        event EventHandler<LaunchApprovedExeCompleteArgs> IInstallationEvents.LaunchApprovedExeComplete
        {
            add
            {
                base.LaunchApprovedExeComplete += value;
            }
            remove
            {
                base.LaunchApprovedExeComplete -= value;
            }
        }

        /// <summary>
        /// Handlers run after install conditions and language variables have been primed, because
        /// OnPlanBegin calls its base last.
        /// </summary>
        event EventHandler<PlanBeginEventArgs> IInstallationEvents.PlanBegin
        {
            add
            {
                base.PlanBegin += value;
            }
            remove
            {
                base.PlanBegin -= value;
            }
        }

        event EventHandler<PlanCompatiblePackageEventArgs> IInstallationEvents.PlanCompatiblePackage
        {
            add
            {
                base.PlanCompatiblePackage += value;
            }
            remove
            {
                base.PlanCompatiblePackage -= value;
            }
        }

        /// <summary>
        /// Handlers run before OnPlanComplete checks the status and possibly starts Apply.
        /// </summary>
        event EventHandler<PlanCompleteEventArgs> IInstallationEvents.PlanComplete
        {
            add
            {
                base.PlanComplete += value;
            }
            remove
            {
                base.PlanComplete -= value;
            }
        }

        event EventHandler<PlanMsiFeatureEventArgs> IInstallationEvents.PlanMsiFeature
        {
            add
            {
                base.PlanMsiFeature += value;
            }
            remove
            {
                base.PlanMsiFeature -= value;
            }
        }

        /// <summary>
        /// Handlers see the request state after the layout and Repair adjustments.
        /// </summary>
        event EventHandler<PlanPackageBeginEventArgs> IInstallationEvents.PlanPackageBegin
        {
            add
            {
                base.PlanPackageBegin += value;
            }
            remove
            {
                base.PlanPackageBegin -= value;
            }
        }

        event EventHandler<PlanPackageCompleteEventArgs> IInstallationEvents.PlanPackageComplete
        {
            add
            {
                base.PlanPackageComplete += value;
            }
            remove
            {
                base.PlanPackageComplete -= value;
            }
        }

        event EventHandler<PlanRelatedBundleEventArgs> IInstallationEvents.PlanRelatedBundle
        {
            add
            {
                base.PlanRelatedBundle += value;
            }
            remove
            {
                base.PlanRelatedBundle -= value;
            }
        }

        event EventHandler<PlanTargetMsiPackageEventArgs> IInstallationEvents.PlanTargetMsiPackage
        {
            add
            {
                base.PlanTargetMsiPackage += value;
            }
            remove
            {
                base.PlanTargetMsiPackage -= value;
            }
        }

        event EventHandler<ProgressEventArgs> IInstallationEvents.Progress
        {
            add
            {
                base.Progress += value;
            }
            remove
            {
                base.Progress -= value;
            }
        }

        event EventHandler<RegisterBeginEventArgs> IInstallationEvents.RegisterBegin
        {
            add
            {
                base.RegisterBegin += value;
            }
            remove
            {
                base.RegisterBegin -= value;
            }
        }

        event EventHandler<RegisterCompleteEventArgs> IInstallationEvents.RegisterComplete
        {
            add
            {
                base.RegisterComplete += value;
            }
            remove
            {
                base.RegisterComplete -= value;
            }
        }

        /// <summary>
        /// Handlers see args.Result already switched to Download when the local file was missing
        /// and a download source exists.
        /// </summary>
        event EventHandler<ResolveSourceEventArgs> IInstallationEvents.ResolveSource
        {
            add
            {
                base.ResolveSource += value;
            }
            remove
            {
                base.ResolveSource -= value;
            }
        }

        /// <summary>
        /// This is the engine's restart event, separate from the RestartRequired message published
        /// on the aggregator.
        /// </summary>
        event EventHandler<RestartRequiredEventArgs> IInstallationEvents.RestartRequired
        {
            add
            {
                base.RestartRequired += value;
            }
            remove
            {
                base.RestartRequired -= value;
            }
        }

        /// <summary>
        /// Handlers run before OnShutdown forces Result.Restart, so their result can be replaced.
        /// </summary>
        event EventHandler<ShutdownEventArgs> IInstallationEvents.Shutdown
        {
            add
            {
                base.Shutdown += value;
            }
            remove
            {
                base.Shutdown -= value;
            }
        }

        event EventHandler<StartupEventArgs> IInstallationEvents.Startup
        {
            add
            {
                base.Startup += value;
            }
            remove
            {
                base.Startup -= value;
            }
        }

        event EventHandler<SystemShutdownEventArgs> IInstallationEvents.SystemShutdown
        {
            add
            {
                base.SystemShutdown += value;
            }
            remove
            {
                base.SystemShutdown -= value;
            }
        }

        event EventHandler<UnregisterBeginEventArgs> IInstallationEvents.UnregisterBegin
        {
            add
            {
                base.UnregisterBegin += value;
            }
            remove
            {
                base.UnregisterBegin -= value;
            }
        }

        event EventHandler<UnregisterCompleteEventArgs> IInstallationEvents.UnregisterComplete
        {
            add
            {
                base.UnregisterComplete += value;
            }
            remove
            {
                base.UnregisterComplete -= value;
            }
        }

        /// <summary>
        /// Called once from Run, before either runner starts; implementations must assign
        /// PackageManager.
        /// </summary>
        protected abstract void CreatePackageManager();
    }
}
