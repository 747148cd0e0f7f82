/*
 * Publish/subscribe contract keyed by an event name together with a source name.
 */
using System;

namespace Talrotro.OfficeTools.Infrastructure.Services.Contracts
{
    public interface IEventService
    {
        void Subscribe(string eventName, string source, Action<object> handler);
        void PublishEvent(string eventName, string source, object args);
    }
}
