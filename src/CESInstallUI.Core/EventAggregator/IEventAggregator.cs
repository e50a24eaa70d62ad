/*
 * Routes published events of any type to registered subscriber objects.
 */
namespace CESInstallUI.Core.EventAggregator
{
    public interface IEventAggregator
    {
        void Subscribe(object subscriber);

        void Publish<TEvent>(TEvent eventToPublish);
    }
}
