/*
 * Exposes the tool's container; disposing the context releases it.
 */
using System;
using Unity;

namespace Talrotro.OfficeTools.Infrastructure.Hosts.Contracts
{
    public interface IApplicationContext : IDisposable
    {
        IUnityContainer Container { get; }
    }
}
