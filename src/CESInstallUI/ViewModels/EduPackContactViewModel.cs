using CESInstall.Model;
using CESInstall.Model.EduPack.MyMelrezo;
using CESInstall.Model.MyMelrezo;
using CESInstallUI.Core;
using CESInstallUI.Core.ViewModels;
using CESInstallUI.Core.Wizard;
using CESInstallUI.EduPack.InstallationFlow.StateMachine;
using Melrezo.Net35Support;

namespace CESInstallUI.ViewModels
{
    /// <summary>
    /// Modifies the behaviour of class <see cref="ContactViewModel{TDownloadInfo}"/> for EduPack requirements
    /// </summary>
    public class EduPackContactViewModel : ContactViewModel<System.Collections.Generic.List<Edition>>
    {
        /// <summary>
        /// Initialises the <see cref="EduPackContactViewModel"/>.
        /// </summary>
        /// <param name="installationEnvironment">Installation Environment</param>
        /// <param name="downloader">Used to download the user's additional information</param>
        public EduPackContactViewModel(
            IInstallationEnvironment installationEnvironment,
            IDownloaderAsync<System.Collections.Generic.List<Edition>> downloader
            )
            : base(installationEnvironment, downloader)
        {
        }
    }
}
