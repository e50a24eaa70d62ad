using System.Text.RegularExpressions;

namespace CESInstallUI.Core.InstallationFlow.StateMachine
{
    /// <summary>
    /// A page of the wizard's flow; each state is one shared instance, matched by reference.
    /// </summary>
    public interface IInstallationState
    {
    }

    /// <summary>
    /// What moves the flow from one state to the next; each trigger is one shared instance.
    /// </summary>
    public interface IStateTrigger
    {
    }

    /// <summary>
    /// Base of the state and trigger classes: ToString gives the class name less its State or
    /// Trigger suffix, for example "LegalNotice".
    /// </summary>
    public abstract class FlowElement
    {
        public override string ToString() => Regex.Replace(GetType().Name, "(State|Trigger)$", "");
    }
}
