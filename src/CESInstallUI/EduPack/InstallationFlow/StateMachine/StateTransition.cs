/*
 * Pairs a state with a command, both struct types implementing IConvertible (enums qualify), and
 * bases equality and hashing on both values. Two separately created instances with equal fields
 * compare equal and hash alike, so they can serve as dictionary or set keys.
 */
using System;

namespace CESInstallUI.EduPack.InstallationFlow.StateMachine
{
    public class StateTransition<TInstallerState, TInstallerTransitionCommand>
        : IEquatable<StateTransition<TInstallerState, TInstallerTransitionCommand>>
        where TInstallerState : struct, IConvertible
        where TInstallerTransitionCommand : struct, IConvertible
    {
        private readonly TInstallerState currentState;
        private readonly TInstallerTransitionCommand command;

        public StateTransition(TInstallerState currentState, TInstallerTransitionCommand command)
        {
            this.currentState = currentState;
            this.command = command;
        }

        public bool Equals(StateTransition<TInstallerState, TInstallerTransitionCommand> other)
        {
            // No == operator is declared here, so this is a reference null check.
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;

            return currentState.Equals(other.currentState) && command.Equals(other.command);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // Requires the exact runtime type, so a derived instance is never equal to a base one
            // through this overload.
            if (obj.GetType() != GetType())
                return false;
            return Equals((StateTransition<TInstallerState,TInstallerTransitionCommand>)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying by 397 before the XOR makes swapped field values usually hash
                // differently; unchecked lets the product wrap instead of throwing in a checked
                // build.
                return (currentState.GetHashCode() * 397) ^ command.GetHashCode();
            }
        }
    }
}
