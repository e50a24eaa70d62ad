/*
 * Receives one event type from the event aggregator's Publish calls.
 */
namespace CESInstallUI.Core.EventAggregator
{
    public interface ISubscriber<T>
    {
        void OnEvent(T e);
    }
}
