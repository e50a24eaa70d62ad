using System.Linq;
using System.Collections.Generic;
using CESInstall.Model.EduPack.MyMelrezo;
using CESInstall.Model.MyMelrezo;
using CESInstallUI.Core.EventAggregator;
using CESInstallUI.Core.EventAggregator.Events;
using CESInstallUI.Core.ViewModels;
using CESInstallUI.Core.Wizard;
using CESInstallUI.Core.InstallationFlow.StateMachine;
using CESInstallUI.Core;

namespace CESInstallUI.ViewModels
{
    /// <summary>
    /// Modifies the behaviour of class <see cref="CredentialsViewModel{TDownloadInfo}"/> for EduPack requirements.
    /// </summary>
    public class EduPackCredentialsViewModel : CredentialsViewModel<List<Edition>>
    {
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// Initializes a new instance of the <see cref="EduPackCredentialsViewModel"/> class.
        /// </summary>
        /// <param name="installationEnvironment">Installation Environment</param>
        /// <param name="downloader">Used to download the user's additionan information</param>
        /// <param name="eventAggregator">Used for aggregation of events</param>
        public EduPackCredentialsViewModel(
            IInstallationEnvironment installationEnvironment,
            IDownloaderAsync<List<Edition>> downloader,
            IEventAggregator eventAggregator)
            : base(installationEnvironment, downloader)
        {
            this.eventAggregator = eventAggregator;
        }

        /// <summary>
        /// An empty list means a successful download that offers nothing to install; the event is
        /// published and the flow leaves through NoPackagesAvailable.
        /// </summary>
        protected override void OnDownloadSuccessful(List<Edition> editions)
        {
            if (!editions.Any())
            {
                eventAggregator.Publish(new NoPackagesAvailable());
                OnRequestNext(CoreStateTriggers.NoPackagesAvailable);
                // Returning here means the base handling never runs for an empty list.
                return;
            }

            base.OnDownloadSuccessful(editions);
        }
    }
}
