// Stand-in for the OfficeTools host's CLR host contract: only what the host calls.
using System;

namespace Talrotro.OfficeTools.CLRHost
{
    public delegate void DeactivateActionHandler(string[] parameters);

    public interface IClient
    {
    }

    public interface IAsyncInvokeReturn
    {
    }

    public interface ITool
    {
        event DeactivateActionHandler OnDeactivateAction;
        void InitializeAction(IClient client, IntPtr hwndOwner, string toolID);
        void ActivateAction(string[] parameters);
        void AsyncInvokeAction(IAsyncInvokeReturn callback, string[] parameters);
        void DeactivateAction();
    }
}
