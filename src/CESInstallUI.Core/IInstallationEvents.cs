/*
 * Exposes the WiX Burn bootstrapper callbacks as standard .NET events. Each event uses the
 * argument type from the Microsoft.Tools.WindowsInstallerXml.Bootstrapper namespace, so a
 * subscriber receives the sender and the engine's data for that callback. Burn runs its work in
 * phases: detect finds what is installed, plan decides what to do with each package, and apply
 * carries the plan out through caching and execution. Code that drives the wizard or reports
 * progress can listen here without deriving from the bootstrapper application class.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;

namespace CESInstallUI.Core
{
    public interface IInstallationEvents
    {
        /// <summary>
        /// Apply events bracket the whole apply phase, and ApplyPhaseCount reports how many phases
        /// it contains.
        /// </summary>
        event EventHandler<ApplyBeginEventArgs> ApplyBegin;
        event EventHandler<ApplyCompleteEventArgs> ApplyComplete;
        event EventHandler<ApplyPhaseCountArgs> ApplyPhaseCount;
        /// <summary>
        /// Cache events report the acquisition and verification of payloads before any package is
        /// executed.
        /// </summary>
        event EventHandler<CacheAcquireBeginEventArgs> CacheAcquireBegin;
        event EventHandler<CacheAcquireCompleteEventArgs> CacheAcquireComplete;
        event EventHandler<CacheAcquireProgressEventArgs> CacheAcquireProgress;
        event EventHandler<CacheBeginEventArgs> CacheBegin;
        event EventHandler<CacheCompleteEventArgs> CacheComplete;
        event EventHandler<CachePackageBeginEventArgs> CachePackageBegin;
        event EventHandler<CachePackageCompleteEventArgs> CachePackageComplete;
        event EventHandler<CacheVerifyBeginEventArgs> CacheVerifyBegin;
        event EventHandler<CacheVerifyCompleteEventArgs> CacheVerifyComplete;
        /// <summary>
        /// Detect events report packages, MSI features, related bundles, prior bundles and
        /// available updates found on the machine.
        /// </summary>
        event EventHandler<DetectBeginEventArgs> DetectBegin;
        event EventHandler<DetectCompatiblePackageEventArgs> DetectCompatiblePackage;
        event EventHandler<DetectCompleteEventArgs> DetectComplete;
        event EventHandler<DetectForwardCompatibleBundleEventArgs> DetectForwardCompatibleBundle;
        event EventHandler<DetectMsiFeatureEventArgs> DetectMsiFeature;
        event EventHandler<DetectPackageBeginEventArgs> DetectPackageBegin;
        event EventHandler<DetectPackageCompleteEventArgs> DetectPackageComplete;
        event EventHandler<DetectPriorBundleEventArgs> DetectPriorBundle;
        event EventHandler<DetectRelatedBundleEventArgs> DetectRelatedBundle;
        event EventHandler<DetectRelatedMsiPackageEventArgs> DetectRelatedMsiPackage;
        event EventHandler<DetectTargetMsiPackageEventArgs> DetectTargetMsiPackage;
        event EventHandler<DetectUpdateEventArgs> DetectUpdate;
        event EventHandler<DetectUpdateBeginEventArgs> DetectUpdateBegin;
        event EventHandler<DetectUpdateCompleteEventArgs> DetectUpdateComplete;
        /// <summary>
        /// Elevate comes before the per-machine work that needs administrator rights, and Error
        /// reports engine failures to the UI.
        /// </summary>
        event EventHandler<ElevateEventArgs> Elevate;
        event EventHandler<ErrorEventArgs> Error;
        /// <summary>
        /// Execute events report package installs, files in use, MSI messages and execution
        /// progress.
        /// </summary>
        event EventHandler<ExecuteBeginEventArgs> ExecuteBegin;
        event EventHandler<ExecuteCompleteEventArgs> ExecuteComplete;
        event EventHandler<ExecuteFilesInUseEventArgs> ExecuteFilesInUse;
        event EventHandler<ExecuteMsiMessageEventArgs> ExecuteMsiMessage;
        event EventHandler<ExecutePackageBeginEventArgs> ExecutePackageBegin;
        event EventHandler<ExecutePackageCompleteEventArgs> ExecutePackageComplete;
        event EventHandler<ExecutePatchTargetEventArgs> ExecutePatchTarget;
        event EventHandler<ExecuteProgressEventArgs> ExecuteProgress;
        event EventHandler<LaunchApprovedExeBeginArgs> LaunchApprovedExeBegin;
        event EventHandler<LaunchApprovedExeCompleteArgs> LaunchApprovedExeComplete;
        /// <summary>
        /// Plan events let subscribers see, and through their event arguments change, what is
        /// planned for each package, feature or related bundle.
        /// </summary>
        event EventHandler<PlanBeginEventArgs> PlanBegin;
        event EventHandler<PlanCompatiblePackageEventArgs> PlanCompatiblePackage;
        event EventHandler<PlanCompleteEventArgs> PlanComplete;
        event EventHandler<PlanMsiFeatureEventArgs> PlanMsiFeature;
        event EventHandler<PlanPackageBeginEventArgs> PlanPackageBegin;
        event EventHandler<PlanPackageCompleteEventArgs> PlanPackageComplete;
        event EventHandler<PlanRelatedBundleEventArgs> PlanRelatedBundle;
        event EventHandler<PlanTargetMsiPackageEventArgs> PlanTargetMsiPackage;
        /// <summary>
        /// Progress carries overall progress and is separate from the per-phase progress events.
        /// </summary>
        event EventHandler<ProgressEventArgs> Progress;
        /// <summary>
        /// Register and Unregister events bracket the bundle's registration with the system.
        /// </summary>
        event EventHandler<RegisterBeginEventArgs> RegisterBegin;
        event EventHandler<RegisterCompleteEventArgs> RegisterComplete;
        event EventHandler<ResolveSourceEventArgs> ResolveSource;
        /// <summary>
        /// Not the same member as the RestartRequired flag on IInstallationEnvironment.
        /// </summary>
        event EventHandler<RestartRequiredEventArgs> RestartRequired;
        /// <summary>
        /// Shutdown is raised when the engine closes the application, while SystemShutdown is
        /// raised when Windows itself is ending the session.
        /// </summary>
        event EventHandler<ShutdownEventArgs> Shutdown;
        event EventHandler<StartupEventArgs> Startup;
        event EventHandler<SystemShutdownEventArgs> SystemShutdown;
        event EventHandler<UnregisterBeginEventArgs> UnregisterBegin;
        event EventHandler<UnregisterCompleteEventArgs> UnregisterComplete;
    }
}
