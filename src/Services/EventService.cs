/*
 * Keeps one multicast handler per event-and-source pair: subscribing combines delegates, and
 * publishing invokes whatever was combined for that exact pair.
 */
using System;
using System.Collections.Generic;
using Talrotro.OfficeTools.Infrastructure.Services.Contracts;

namespace Talrotro.OfficeTools.Infrastructure.Services
{
    public class EventService : IEventService
    {
        private readonly Dictionary<(string, string), Action<object>> _handlers = new();

        public void Subscribe(string eventName, string source, Action<object> handler)
        {
            // A new pair yields null, and null plus a handler is just that handler.
            _handlers[(eventName, source)] = _handlers.GetValueOrDefault((eventName, source)) + handler;
        }

        public void PublishEvent(string eventName, string source, object args)
        {
            _handlers.GetValueOrDefault((eventName, source))?.Invoke(args);
        }
    }
}
