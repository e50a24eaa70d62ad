using System;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace CESInstallUI.Core
{
    /// <summary>
    /// Forwards every engine event straight to the bootstrapper, so handlers are attached to and
    /// removed from the bootstrapper itself and no event is raised or stored here.
    /// </summary>
    public class InstallationEvents : IInstallationEvents
    {
        private readonly BootstrapperApplication bootstrapper;

        public InstallationEvents(BootstrapperApplication bootstrapper)
        {
            // Checked up front because every add and remove below dereferences the bootstrapper; a
            // null one would otherwise fail only on the first subscription.
            if (bootstrapper == null)
            {
                throw new ArgumentNullException("bootstrapper");
            }
            this.bootstrapper = bootstrapper;
        }

        /// <summary>
        /// Unsubscribing must pass the same delegate instance that was added, exactly as with the
        /// bootstrapper's own event.
        /// </summary>
        public event EventHandler<DetectPackageBeginEventArgs> DetectPackageBegin
        {
            add { bootstrapper.DetectPackageBegin += value; }
            remove { bootstrapper.DetectPackageBegin -= value; }
        }
        public event EventHandler<DetectPackageCompleteEventArgs> DetectPackageComplete
        {
            add { this.bootstrapper.DetectPackageComplete += value; }
            remove { this.bootstrapper.DetectPackageComplete -= value; }
        }

        // Occurs when Detect finds a previous installation of this bundle.
        public event EventHandler<DetectPriorBundleEventArgs> DetectPriorBundle
        {
            add { bootstrapper.DetectPriorBundle += value; }
            remove { bootstrapper.DetectPriorBundle -= value; }
        }

        // Occurs when Detect finds a bundle related to this bundle, such as an Addon or a Patch.
        public event EventHandler<DetectRelatedBundleEventArgs> DetectRelatedBundle
        {
            add { bootstrapper.DetectRelatedBundle += value; }
            remove { bootstrapper.DetectRelatedBundle -= value; }
        }

        // Occurs when Detect finds a related MSI package that is not present.
        public event EventHandler<DetectRelatedMsiPackageEventArgs> DetectRelatedMsiPackage
        {
            add { bootstrapper.DetectRelatedMsiPackage += value; }
            remove { bootstrapper.DetectRelatedMsiPackage -= value; }
        }

        // Occurs when Detect finds a target MSI package that is not present.
        public event EventHandler<DetectTargetMsiPackageEventArgs> DetectTargetMsiPackage
        {
            add { bootstrapper.DetectTargetMsiPackage += value; }
            remove { bootstrapper.DetectTargetMsiPackage -= value; }
        }

        // Occurs when Detect finds this bundle installed as a compatible package.
        public event EventHandler<DetectCompatiblePackageEventArgs> DetectCompatiblePackage
        {
            add { bootstrapper.DetectCompatiblePackage += value; }
            remove { bootstrapper.DetectCompatiblePackage -= value; }
        }
        /// <summary>
        /// Subscribers see detection results only through the engine's own sequence; this class
        /// adds no ordering or buffering of its own.
        /// </summary>
        public event EventHandler<DetectCompleteEventArgs> DetectComplete
        {
            add { this.bootstrapper.DetectComplete += value; }
            remove { this.bootstrapper.DetectComplete -= value; }
        }

        // Occurs when a newer version of this bundle is detected but is not uninstallable. This mean that most likely a newer
        // bundle has updated a shared component (like the .NET Framework) in a non-backwards compatible way. If the Suppress
        // flag is set the related bundle will not be invoked for patch plan and uninstall.
        public event EventHandler<DetectForwardCompatibleBundleEventArgs> DetectForwardCompatibleBundle
        {
            add { bootstrapper.DetectForwardCompatibleBundle += value; }
            remove { bootstrapper.DetectForwardCompatibleBundle -= value; }
        }

        // Occurs when the package detection phase detects an MSI feature.
        public event EventHandler<DetectMsiFeatureEventArgs> DetectMsiFeature
        {
            add { bootstrapper.DetectMsiFeature += value; }
            remove { bootstrapper.DetectMsiFeature -= value; }
        }

        public event EventHandler<ExecutePackageCompleteEventArgs> ExecutePackageComplete
        {
            add { this.bootstrapper.ExecutePackageComplete += value; }
            remove { this.bootstrapper.ExecutePackageComplete -= value; }
        }

        // Occurs immediately before a target package is executed.
        public event EventHandler<ExecutePatchTargetEventArgs> ExecutePatchTarget
        {
            add { bootstrapper.ExecutePatchTarget += value; }
            remove { bootstrapper.ExecutePatchTarget -= value; }
        }

        // Occurs when the plan phase detects a compatible package is present.
        public event EventHandler<PlanCompatiblePackageEventArgs> PlanCompatiblePackage
        {
            add { bootstrapper.PlanCompatiblePackage += value; }
            remove { bootstrapper.PlanCompatiblePackage -= value; }
        }

        public event EventHandler<PlanCompleteEventArgs> PlanComplete
        {
            add { this.bootstrapper.PlanComplete += value; }
            remove { this.bootstrapper.PlanComplete -= value; }
        }

        // Occurs when the plan phase detects an MSI feature.
        public event EventHandler<PlanMsiFeatureEventArgs> PlanMsiFeature
        {
            add { bootstrapper.PlanMsiFeature += value; }
            remove { bootstrapper.PlanMsiFeature -= value; }
        }

        public event EventHandler<PlanPackageBeginEventArgs> PlanPackageBegin
        {
            add { this.bootstrapper.PlanPackageBegin += value; }
            remove { this.bootstrapper.PlanPackageBegin -= value; }
        }

        public event EventHandler<PlanPackageCompleteEventArgs> PlanPackageComplete
        {
            add { this.bootstrapper.PlanPackageComplete += value; }
            remove { this.bootstrapper.PlanPackageComplete -= value; }
        }

        // Occurs when the plan phase detects a related bundle that should be applied.
        public event EventHandler<PlanRelatedBundleEventArgs> PlanRelatedBundle
        {
            add { bootstrapper.PlanRelatedBundle += value; }
            remove { bootstrapper.PlanRelatedBundle -= value; }
        }

        // Occurs when the plan phase detects a target MSI package that is not present.
        public event EventHandler<PlanTargetMsiPackageEventArgs> PlanTargetMsiPackage
        {
            add { bootstrapper.PlanTargetMsiPackage += value; }
            remove { bootstrapper.PlanTargetMsiPackage -= value; }
        }

        /// <summary>
        /// Progress handlers run on whatever thread the engine raises them on, so user interface
        /// updates from them need dispatching.
        /// </summary>
        public event EventHandler<ProgressEventArgs> Progress
        {
            add { bootstrapper.Progress += value; }
            remove { bootstrapper.Progress -= value; }
        }

        /// <summary>
        /// Forwarded unchanged; any answer set on the arguments goes straight back to the engine.
        /// </summary>
        public event EventHandler<RestartRequiredEventArgs> RestartRequired
        {
            add { bootstrapper.RestartRequired += value; }
            remove { bootstrapper.RestartRequired -= value; }
        }

        /// <summary>
        /// Handlers attached here stay on the bootstrapper, so they outlive this wrapper unless
        /// removed explicitly.
        /// </summary>
        public event EventHandler<ShutdownEventArgs> Shutdown
        {
            add { this.bootstrapper.Shutdown += value; }
            remove { this.bootstrapper.Shutdown -= value; }
        }

        /// <summary>
        /// Subscribing after the engine has already started does not replay the event.
        /// </summary>
        public event EventHandler<StartupEventArgs> Startup
        {
            add { bootstrapper.Startup += value; }
            remove { bootstrapper.Startup -= value; }
        }

        public event EventHandler<SystemShutdownEventArgs> SystemShutdown
        {
            add { bootstrapper.SystemShutdown += value; }
            remove { bootstrapper.SystemShutdown -= value; }
        }

        public event EventHandler<UnregisterBeginEventArgs> UnregisterBegin
        {
            add { bootstrapper.UnregisterBegin += value; }
            remove { bootstrapper.UnregisterBegin -= value; }
        }

        public event EventHandler<UnregisterCompleteEventArgs> UnregisterComplete
        {
            add { bootstrapper.UnregisterComplete += value; }
            remove { bootstrapper.UnregisterComplete -= value; }
        }

        // Occurs per bundle update detection. This allows the engine to skip update detection completely
        public event EventHandler<DetectUpdateEventArgs> DetectUpdate
        {
            add { this.bootstrapper.DetectUpdate += value; }
            remove { this.bootstrapper.DetectUpdate -= value; }
        }

        // Occurs at the start of checking a bundle for available updates.
        public event EventHandler<DetectUpdateBeginEventArgs> DetectUpdateBegin
        {
            add { this.bootstrapper.DetectUpdateBegin += value; }
            remove { this.bootstrapper.DetectUpdateBegin -= value; }
        }

        // Occurs when a bundle has completed checking for available updates.
        public event EventHandler<DetectUpdateCompleteEventArgs> DetectUpdateComplete
        {
            add { this.bootstrapper.DetectUpdateComplete += value; }
            remove { this.bootstrapper.DetectUpdateComplete -= value; }
        }

        // Occurs when something needs to be elevated.
        public event EventHandler<ElevateEventArgs> Elevate
        {
            add { bootstrapper.Elevate += value; }
            remove { bootstrapper.Elevate -= value; }
        }

        /// <summary>
        /// Any result a handler sets on the error arguments reaches the engine directly, since the
        /// same arguments object is passed through.
        /// </summary>
        public event EventHandler<ErrorEventArgs> Error
        {
            add { bootstrapper.Error += value; }
            remove { bootstrapper.Error -= value; }
        }

        public event EventHandler<ExecuteBeginEventArgs> ExecuteBegin
        {
            add { bootstrapper.ExecuteBegin += value; }
            remove { bootstrapper.ExecuteBegin -= value; }
        }

        public event EventHandler<ExecuteCompleteEventArgs> ExecuteComplete
        {
            add { bootstrapper.ExecuteComplete += value; }
            remove { bootstrapper.ExecuteComplete -= value; }
        }

        // Occurs when Windows Installer detects that a file to be updated is in use
        public event EventHandler<ExecuteFilesInUseEventArgs> ExecuteFilesInUse
        {
            // Handlers can decide how in-use files are dealt with through the arguments they
            // receive.
            add { this.bootstrapper.ExecuteFilesInUse += value; }
            remove { this.bootstrapper.ExecuteFilesInUse -= value; }
        }

        public event EventHandler<ExecuteMsiMessageEventArgs> ExecuteMsiMessage
        {
            add { bootstrapper.ExecuteMsiMessage += value; }
            remove { bootstrapper.ExecuteMsiMessage -= value; }
        }

        // Occurs when Register has finished installing the bundle.
        public event EventHandler<RegisterCompleteEventArgs> RegisterComplete
        {
            add { bootstrapper.RegisterComplete += value; }
            remove { bootstrapper.RegisterComplete -= value; }
        }

        // Occurs when a container or payload is resolved allowing the BA the ability to change the source path.
        public event EventHandler<ResolveSourceEventArgs> ResolveSource
        {
            // Changes a handler makes to the source path take effect in the engine, because the
            // arguments are not copied.
            add { this.bootstrapper.ResolveSource += value; }
            remove { this.bootstrapper.ResolveSource -= value; }
        }

        // Occurs when the engine has begun to register the bundle.
        public event EventHandler<RegisterBeginEventArgs> RegisterBegin
        {
            add { this.bootstrapper.RegisterBegin += value; }
            remove { this.bootstrapper.RegisterBegin -= value; }
        }

        /// <summary>
        /// The phase count is the engine's value, passed through unchanged.
        /// </summary>
        public event EventHandler<ApplyPhaseCountArgs> ApplyPhaseCount
        {
            add { this.bootstrapper.ApplyPhaseCount += value; }
            remove { this.bootstrapper.ApplyPhaseCount -= value; }
        }

        public event EventHandler<CacheAcquireBeginEventArgs> CacheAcquireBegin
        {
            add { bootstrapper.CacheAcquireBegin += value; }
            remove { bootstrapper.CacheAcquireBegin -= value; }
        }

        public event EventHandler<CacheAcquireCompleteEventArgs> CacheAcquireComplete
        {
            add { bootstrapper.CacheAcquireComplete += value; }
            remove { bootstrapper.CacheAcquireComplete -= value; }
        }

        public event EventHandler<CacheAcquireProgressEventArgs> CacheAcquireProgress
        {
            add { bootstrapper.CacheAcquireProgress += value; }
            remove { bootstrapper.CacheAcquireProgress -= value; }
        }

        public event EventHandler<CacheBeginEventArgs> CacheBegin
        {
            add { bootstrapper.CacheBegin += value; }
            remove { bootstrapper.CacheBegin -= value; }
        }

        public event EventHandler<CacheCompleteEventArgs> CacheComplete
        {
            add { bootstrapper.CacheComplete += value; }
            remove { bootstrapper.CacheComplete -= value; }
        }

        // Occurs when the cache phase begins to acquire/copy/layout/verify a specific package.
        public event EventHandler<CachePackageBeginEventArgs> CachePackageBegin
        {
            add { bootstrapper.CachePackageBegin += value; }
            remove { bootstrapper.CachePackageBegin -= value; }
        }

        // Occurs when the cache phase finishes acquiring/copying/layout/verify a specific package.
        public event EventHandler<CachePackageCompleteEventArgs> CachePackageComplete
        {
            add { bootstrapper.CachePackageComplete += value; }
            remove { bootstrapper.CachePackageComplete -= value; }
        }

        public event EventHandler<CacheVerifyBeginEventArgs> CacheVerifyBegin
        {
            add { bootstrapper.CacheVerifyBegin += value; }
            remove { bootstrapper.CacheVerifyBegin -= value; }
        }

        public event EventHandler<CacheVerifyCompleteEventArgs> CacheVerifyComplete
        {
            add { bootstrapper.CacheVerifyComplete += value; }
            remove { bootstrapper.CacheVerifyComplete -= value; }
        }

        // Occurs when Detect begins detecting packages and related bundles.
        public event EventHandler<DetectBeginEventArgs> DetectBegin
        {
            add { bootstrapper.DetectBegin += value; }
            remove { bootstrapper.DetectBegin -= value; }
        }

        public event EventHandler<ExecutePackageBeginEventArgs> ExecutePackageBegin
        {
            add { bootstrapper.ExecutePackageBegin += value; }
            remove { bootstrapper.ExecutePackageBegin -= value; }
        }

        public event EventHandler<ExecuteProgressEventArgs> ExecuteProgress
        {
            add { bootstrapper.ExecuteProgress += value; }
            remove { bootstrapper.ExecuteProgress -= value; }
        }

        /// <summary>
        /// Both approved-executable events use argument types without the usual EventArgs suffix;
        /// they are still forwarded like the rest.
        /// </summary>
        public event EventHandler<LaunchApprovedExeBeginArgs> LaunchApprovedExeBegin
        {
            add { bootstrapper.LaunchApprovedExeBegin += value; }
            remove { bootstrapper.LaunchApprovedExeBegin -= value; }
        }

        public event EventHandler<LaunchApprovedExeCompleteArgs> LaunchApprovedExeComplete
        {
            add { bootstrapper.LaunchApprovedExeComplete += value; }
            remove { bootstrapper.LaunchApprovedExeComplete -= value; }
        }

        public event EventHandler<PlanBeginEventArgs> PlanBegin
        {
            add { bootstrapper.PlanBegin += value; }
            remove { bootstrapper.PlanBegin -= value; }
        }

        // Occurs when apply begins.
        public event EventHandler<ApplyBeginEventArgs> ApplyBegin
        {
            add { bootstrapper.ApplyBegin += value; }
            remove { bootstrapper.ApplyBegin -= value; }
        }

        // Occurs when apply completes.
        public event EventHandler<ApplyCompleteEventArgs> ApplyComplete
        {
            add { this.bootstrapper.ApplyComplete += value; }
            remove { this.bootstrapper.ApplyComplete -= value; }
        }
    }
}
