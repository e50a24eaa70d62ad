/*
 * Event data carrying the state-machine trigger that a wizard page asks to fire when it requests
 * the next page.
 */
using System;
using CESInstallUI.Core.InstallationFlow.StateMachine;

namespace CESInstallUI.Core.Wizard
{
    public class StateTransitionEventArgs : EventArgs
    {
        public StateTransitionEventArgs(IStateTrigger trigger)
        {
            Trigger = trigger;
        }

        public IStateTrigger Trigger { get; }
    }
}
