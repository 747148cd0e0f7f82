/*
 * Builds the dependency container for one tool run. It registers the theme string and process id
 * as named instances and one shared event service, then wraps the container in a context whose
 * disposal disposes it.
 */
using Talrotro.OfficeTools.Infrastructure.Hosts.Contracts;
using Talrotro.OfficeTools.Infrastructure.Services;
using Talrotro.OfficeTools.Infrastructure.Services.Contracts;
using Unity;

namespace Talrotro.OfficeTools.Infrastructure.Bootstrapping.Types
{
    public static class Bootstrapper
    {
        public static IApplicationContext GetApplicationContext(string toolTheme, int processId)
        {
            var container = new UnityContainer();
            container.RegisterInstance("ToolTheme", toolTheme);
            container.RegisterInstance("ProcessId", processId);
            // Registered as a singleton so every resolved consumer shares one handler table.
            container.RegisterSingleton<IEventService, EventService>();
            return new ApplicationContext(container);
        }

        private class ApplicationContext(IUnityContainer container) : IApplicationContext
        {
            public IUnityContainer Container => container;

            public void Dispose() => container.Dispose();
        }
    }
}
