/*
 * Wizard shell view model. It hands the page conductor to the base wizard and subscribes itself to
 * the event aggregator. It exposes the bundle display name as the window title and passes the
 * window handle to the environment as the parent handle.
 */
using System;
using CESInstallUI.Core.EventAggregator;
using CESInstallUI.Core.Wizard;

namespace CESInstallUI.Core.ViewModels
{
    public class MainPageViewModel: WizardViewModel
    {
        private readonly IInstallationEnvironment installationEnvironment;

        public MainPageViewModel(IInstallationEnvironment installationEnvironment, IInstallationEvents installationEvents, IViewModelConductor<WizardPageViewModel> viewModelConductor, IEventAggregator eventAggregator) : base(viewModelConductor)
        {
            this.installationEnvironment = installationEnvironment ?? throw new ArgumentNullException(nameof(installationEnvironment));
            eventAggregator.Subscribe(this);
        }

        public string Title => installationEnvironment.BundleDisplayName;
        public IntPtr WindowHandle { set => installationEnvironment.HwndParent = value; }

    }
}
