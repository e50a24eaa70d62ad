/*
 * Extends the shared finished page with two banner flags, which SetBanner computes when the page
 * becomes current and which stay false until then.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using CESInstall.Model.EduPack;
using CESInstallUI.Core;
using CESInstallUI.Core.EventAggregator;
using CESInstallUI.Core.ViewModels;
using System.Windows;

namespace CESInstallUI.EduPack.ViewModels
{
    public class EduPackFinishedViewModel : FinishedViewModel
    {
        #region Constructor
        public EduPackFinishedViewModel(IInstallationEnvironment installationEnvironment, IEventAggregator eventAggregator)
            : base(installationEnvironment, eventAggregator)
        {
        }
        #endregion

        #region View Support Properties
        public bool ShowEduInstallBanner { get; set; }
        public bool ShowEduFaqBanner { get; set; }
        #endregion

        #region Private Methods

        private void SetBanner()
        {
            // Both flags need a successful run: the install banner follows an install, the FAQ
            // banner follows a layout run, and both are false on failure.
            ShowEduInstallBanner = Successful && InstallationEnvironment.IsInstalling;
            ShowEduFaqBanner = Successful && InstallationEnvironment.IsLayout;
        }

        #endregion

        #region Base Overrides
        /// <summary>
        /// Logs entry, then recomputes the banners on each visit.
        /// </summary>
        protected override void OnCurrentPage()
        {
            InstallationEnvironment.Log("Entering EduPackFinishedViewModel", LogLevel.Verbose);
            SetBanner();
        }
        #endregion
    }
}
