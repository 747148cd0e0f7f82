/*
 * Adapts the ITool runtime calls to an application context created by the Bootstrapper.
 * InitializeAction stores the owner window and tool id. ActivateAction or AsyncInvokeAction then
 * builds the context on first use and calls a method, named by string parameters, on an object
 * resolved from the context's container. The context is shared across calls and is disposed and
 * cleared by DeactivateAction or on dialog close, so the next invocation bootstraps a new one.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using Talrotro.OfficeTools.CLRHost;
using Talrotro.OfficeTools.Infrastructure.Bootstrapping.Types;
using Talrotro.OfficeTools.Infrastructure.Common.Extensions;
using Talrotro.OfficeTools.Infrastructure.Hosts.Contracts;
using Talrotro.OfficeTools.Infrastructure.Services.Contracts;

namespace Talrotro.OfficeTools.Infrastructure.Adapters
{
    public class ToolProxyAdapter : ITool
    {
        private nint _hwndOwner;
        /// <summary>
        /// Holds the parameters of the call that created the context; they are passed to deactivate
        /// listeners and to the published Closed event.
        /// </summary>
        private string[] _activateActionParameters;
        private IApplicationContext _appContext;

        public string ToolID { get; private set; }
        public bool IsModal { get; private set; }

        #region OfficeToolRuntime interface implementation

        public void InitializeAction(IClient client, IntPtr hwndOwner, string toolID)
        {
            _hwndOwner = hwndOwner;
            ToolID = toolID;
        }

        public void ActivateAction(string[] parameters)
        {
           // Arrays with one entry or none are ignored.
           if (parameters.Length > 1)
            {
                AsyncInvokeAction(null, parameters);

                //  Subscribe to Bootstrap Dialog Close event
                _appContext.Container.Resolve<IEventService>().Subscribe("Closed", "DialogViewContainerForm", (obj) =>
                {
                    if (OnDeactivateAction != null)
                    {
                        OnDeactivateAction(_activateActionParameters);
                        _appContext?.Dispose();
                        _appContext = null;
                    }
                });
            }
        }

        public void ActivateModal()
        {
        }

        public event DeactivateActionHandler OnDeactivateAction;
        public void DeactivateAction()
        {
            if (OnDeactivateAction != null)
            {
                OnDeactivateAction(_activateActionParameters);
            }

            if (_appContext != null)
            {
                // The event is published before disposal because the event service comes from the
                // context's own container.
                _appContext.Container.Resolve<IEventService>().PublishEvent("Closed", "Application", _activateActionParameters);

                _appContext.Dispose();
                _appContext = null;
            }
        }

        public void AsyncInvokeAction(IAsyncInvokeReturn callback, string[] parameters)
        {
            try
            {
                if (_appContext == null)
                {
                    _activateActionParameters = parameters;

                    var toolTheme = parameters[0];
                    // The process id comes from the owner handle stored by InitializeAction.
                    var processId = _hwndOwner.GetWindowThreadProcessId(); 
                    
                    _appContext = Bootstrapper.GetApplicationContext(toolTheme, processId);
                }

                // Layout: [0] theme, [1] type name, [2] resolve name, [3] method name, then one
                // string per method parameter in order; a two-parameter method needs six entries.
                int currentParamIndex = 1;

                var type = Type.GetType(parameters[currentParamIndex++], true);
                var resolveName = parameters[currentParamIndex++];
                var method = type.GetMethod(parameters[currentParamIndex++]);

                var invokeParams = new List<object>();

                foreach (ParameterInfo param in method.GetParameters())
                {
                    var paramValue = parameters[currentParamIndex++];

                    // Each string is converted to its parameter's declared type by the GetValue
                    // extension.
                    invokeParams.Add(param.ParameterType.GetValue(paramValue));
                }

                var objectInstance = _appContext.Container.Resolve<object>(type, resolveName);
                method.Invoke(objectInstance, invokeParams.ToArray());
            }
            catch (Exception ex)
            {
                // Failures, such as an unknown type or too few entries, are logged and not
                // rethrown, so callers see no error.
                ex.Log(MethodBase.GetCurrentMethod());
            }
        }

        public void OrderManagerEventHandler(int orderManagerAction, int orderItemState, string[] parameters)
        {
           
        }

        public void OrderManagerInvokeAction(int command, int orderManagerAction, int value, string[] parameters)
        {
       
        }

        #endregion
    }
}
