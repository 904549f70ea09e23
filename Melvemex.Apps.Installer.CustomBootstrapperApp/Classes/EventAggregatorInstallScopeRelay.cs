/*
 * A Prism event type that passes a single bool from publishers to subscribers through the event
 * aggregator.
 */
using Prism.Events;

namespace Melvemex.Apps.Installer.CustomBootstrapperApp.Classes
{
    public class EventAggregatorInstallScopeRelay : PubSubEvent<bool>
    { }
}
