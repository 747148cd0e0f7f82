/*
 * Drives the tool adapter as a host would and checks what deactivation passes back. Each test
 * starts from a fresh, initialized adapter. Parameter arrays carry a theme, an assembly-qualified
 * type, a registration name, a method name, then arguments.
 */
using System;
using System.IO;
using Talrotro.OfficeTools.Infrastructure.Adapters;
using Talrotro.OfficeTools.Infrastructure.Services.Contracts;
using Xunit;

public class Listener
{
    /// <summary>
    /// Static so the test can read the received value without holding the Listener instance.
    /// </summary>
    public static object Received;

    public Listener(IEventService events)
    {
        events.Subscribe("Closed", "Application", args => Received = args);
    }

    public void Listen()
    {
    }
}

public class ToolProxyAdapterTests
{
    private const string EventServiceType = "Talrotro.OfficeTools.Infrastructure.Services.Contracts.IEventService, Talrotro.OfficeTools.Infrastructure";

    private readonly ToolProxyAdapter _tool = new();
    private string[] _deactivated;

    public ToolProxyAdapterTests()
    {
        _tool.OnDeactivateAction += parameters => _deactivated = parameters;
        _tool.InitializeAction(null, IntPtr.Zero, "Test");
    }

    /// <summary>
    /// Publishes Closed from the given source with "bye" as argument.
    /// </summary>
    private static string[] Publish(string source) => new[] { "Dark", EventServiceType, "", "PublishEvent", "Closed", source, "bye" };

    [Fact]
    public void ClosingTheDialogDeactivatesTheTool()
    {
        var parameters = Publish("DialogViewContainerForm");
        _tool.ActivateAction(parameters);
        _tool.AsyncInvokeAction(null, Publish("Application"));
        // Closed from Application is expected not to deactivate the tool.
        Assert.Null(_deactivated);

        _tool.AsyncInvokeAction(null, parameters);
        // Closed from the dialog source is expected to deactivate, handing back the very
        // activation array.
        Assert.Same(parameters, _deactivated);
        _tool.ActivateAction(parameters);
    }

    [Fact]
    public void DeactivateActionPublishesClosedFromApplication()
    {
        string[] parameters = { "Dark", typeof(Listener).AssemblyQualifiedName, "", "Listen" };
        _tool.ActivateAction(parameters);
        _tool.DeactivateAction();

        Assert.Same(parameters, _deactivated);
        // The listener receives that same array as the Closed event's argument.
        Assert.Same(parameters, Listener.Received);
        _tool.ActivateAction(parameters);
    }

    [Fact]
    public void AFailedCallIsLoggedNotThrown()
    {
        var error = new StringWriter();
        Console.SetError(error);
        _tool.AsyncInvokeAction(null, new[] { "Dark", EventServiceType, "", "Missing" });

        // The error line is expected to start with the failing method, as Log formats it.
        Assert.Contains("ToolProxyAdapter.AsyncInvokeAction", error.ToString());
    }
}
