/*
 * Exception for a flow state with no handler. Its message embeds the state's ToString text in
 * place of the base message.
 */
using System;
using CESInstallUI.Core.InstallationFlow.StateMachine;

namespace CESInstallUI.Core.Wizard
{
    public class InstallationStateUnhandledException : Exception
    {
        public InstallationStateUnhandledException(IInstallationState unhandledState)
        {
            Message = $"{unhandledState} is not a handled flow state";
        }

        public override string Message { get; }
    }
}
