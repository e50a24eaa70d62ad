/*
 * Hosts the wizard's pages and moves between them. The constructor shows the conductor's current
 * view model. When the current page raises RequestNext, its trigger goes to the conductor, and the
 * returned view model becomes the new page. Changing CurrentPage clears the old page's
 * IsCurrentPage flag before setting the new one's, and page close requests are forwarded as the
 * wizard's own RequestClose.
 */
using System;
using CESInstallUI.Core.InstallationFlow;
using CESInstallUI.Core.InstallationFlow.StateMachine;
using Melrezo.Net35Support;

namespace CESInstallUI.Core.Wizard
{
    public abstract class WizardViewModel :  ViewModel
    {
        private WizardPageViewModel currentPage;
        protected readonly IViewModelConductor<WizardPageViewModel> ViewModelConductor;

        protected WizardViewModel(IViewModelConductor<WizardPageViewModel> viewModelConductor)
        {
            if (viewModelConductor == null)
            {
                throw new ArgumentNullException("viewModelConductor");
            }

            ViewModelConductor = viewModelConductor;
            CurrentPage = ViewModelConductor.CurrentViewModel;
        }

        public WizardPageViewModel CurrentPage
        {
            get
            {
                return currentPage;
            }
            set
            {
                // Assigning the same page does nothing, so OnCurrentPage is not run again.
                if (value == currentPage)
                {
                    return;
                }

                // The old page is deactivated, but its event handlers stay attached.
                if (currentPage != null)
                {
                    currentPage.IsCurrentPage = false;
                }

                currentPage = value;

                if (currentPage != null)
                {
                    // Subscribing before setting IsCurrentPage means the wizard already hears a
                    // page that requests next from OnCurrentPage, as an empty package page does.
                    SubscribeToPageEvents(currentPage);
                    currentPage.IsCurrentPage = true;
                }
                RaisePropertyChanged(() => CurrentPage);
            }
        }

        private void SubscribeToPageEvents(WizardPageViewModel page)
        {
            // Removing before adding keeps one subscription per handler when a page is shown
            // again, so a single RequestNext does not move the wizard twice.
            page.RequestNext -= OnRequestNext;
            page.RequestClose -= PageRequestClose;
            page.RequestNext += OnRequestNext;
            page.RequestClose += PageRequestClose;
        }

        private void OnRequestNext(object sender, StateTransitionEventArgs e)
        {
            MoveToNextPage(e.Trigger);
        }

        private void MoveToNextPage(IStateTrigger stateTrigger)
        {
            // If the trigger leads back to the same view model, the setter ignores it and the page
            // is not re-entered.
            CurrentPage = ViewModelConductor.MoveToNextView(stateTrigger);
        }

        private void PageRequestClose(object sender, EventArgs e)
        {
            OnRequestClose();
        }

        public event EventHandler RequestClose;
        protected void OnRequestClose()
        {
            RequestClose?.Invoke(this, EventArgs.Empty);
        }
    }
}
