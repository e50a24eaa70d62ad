/*
 * Base for wizard pages. The wizard sets IsCurrentPage, which calls the OnCurrentPage hook only on
 * a change to true. Pages ask to advance or close by raising RequestNext or RequestClose. Both are
 * queued on the application dispatcher, or run at once when there is no WPF application.
 */
using System;
using System.Windows;
using CESInstallUI.Core.InstallationFlow.StateMachine;
using Melrezo.Net35Support;

namespace CESInstallUI.Core.Wizard
{
    public abstract class WizardPageViewModel : ViewModel
    {
        private bool isCurrentPage;
        public bool IsCurrentPage
        {
            get
            {
                return isCurrentPage;
            }
            set
            {
                if (value == isCurrentPage)
                {
                    return;
                }

                isCurrentPage = value;
                RaisePropertyChanged(() => IsCurrentPage);
                if (isCurrentPage)
                {
                    OnCurrentPage();
                }
            }
        }

        public event EventHandler<StateTransitionEventArgs> RequestNext;

        protected virtual void OnCurrentPage()
        {
        }

        public void OnRequestNext(IStateTrigger stateTrigger)
        {
            // The handler list is captured now, so handlers added after this call but before the
            // dispatched action runs are not invoked.
            var requestNext = RequestNext;
            Dispatch(() =>
            {
                requestNext?.Invoke(this, new StateTransitionEventArgs(stateTrigger));
            });
        }

        public event EventHandler RequestClose;
        protected void OnRequestClose()
        {
            var requestClose = RequestClose;
            Dispatch(() =>
            {
                requestClose?.Invoke(this, EventArgs.Empty);
            });
        }

        /// <summary>
        /// Without Application.Current, the action runs synchronously on the caller's thread
        /// instead of being queued.
        /// </summary>
        protected void Dispatch(Action methodToDispatch)
        {
            if (Application.Current == null)
            {
                methodToDispatch();
                return;
            }

            Application.Current.Dispatcher.BeginInvoke(methodToDispatch);
        }
    }
}
