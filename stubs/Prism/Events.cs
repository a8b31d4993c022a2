// Stand-in for Prism 4's Microsoft.Practices.Prism.Events: the event aggregator the view models take.
namespace Microsoft.Practices.Prism.Events
{
    public interface IEventAggregator
    {
    }

    /// <summary>Registered by the shell; this module only takes it from the container.</summary>
    public class EventAggregator : IEventAggregator
    {
    }
}
