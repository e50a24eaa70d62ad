/*
 * An event with no data; subscribers react to its type alone.
 */
namespace CESInstallUI.Core.EventAggregator.Events
{
    public class NoPackagesAvailable
    {
        public NoPackagesAvailable() { }
    }
}
