/*
 * Drives a detect, plan and apply sequence with no UI and returns the engine's final status. The
 * constructor subscribes to detect and apply completion and queues Detect, and Run then pumps the
 * dispatcher until a handler shuts it down. A successful detect leads to Plan, while a failed
 * detect or a completed apply records the status and stops the loop.
 */
using System.Windows;
using System.Windows.Threading;
using CESInstallUI.Core;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Bootstrapper.Core
{
    public class QuietInstallRunner : DispatcherObject
    {
        private readonly IInstallationEnvironment installationEnvironment;
        private readonly IInstallationEvents installationEvents;
        private int result;

        public QuietInstallRunner(IInstallationEnvironment installationEnvironment, IInstallationEvents installationEvents)
        {
            if (installationEnvironment == null)
            {
                throw new System.ArgumentNullException(nameof(installationEnvironment));
            }
            if (installationEvents == null)
            {
                throw new System.ArgumentNullException(nameof(installationEvents));
            }

            this.installationEnvironment = installationEnvironment;
            this.installationEvents = installationEvents;

            installationEvents.DetectComplete += OnDetectComplete;
            installationEvents.ApplyComplete += OnApplyComplete;

            // Detect is queued rather than called directly, so it starts only once Run begins
            // pumping this dispatcher.
            Dispatcher.BeginInvoke(DispatcherPriority.Send, (System.Action)OnStartup);
        }

        public int Run()
        {
            // This blocks until a completion handler calls InvokeShutdown.
            Dispatcher.Run();

            // dispatcher has shut down...
            return result;
        }

        private void OnStartup()
        {
            installationEnvironment.Detect();
        }

        private void OnApplyComplete(object sender, ApplyCompleteEventArgs e)
        {
            result = e.Status;

            Dispatcher.InvokeShutdown();
        }

        private void OnDetectComplete(object sender, DetectCompleteEventArgs e)
        {
            // A status of zero counts as success; any other value ends the run and becomes Run's
            // return value.
            if (e.Status == 0)
            {
                installationEnvironment.Plan();
            }
            else
            {
                result = e.Status;

                Dispatcher.InvokeShutdown();
            }
        }
    }
}
