// Stands in for the OfficeTools host: drives ToolProxyAdapter as the host does.
#:project ../src/Infrastructure.csproj
using Talrotro.OfficeTools.Infrastructure.Adapters;

var tool = new ToolProxyAdapter();
var active = true;
tool.OnDeactivateAction += parameters =>
{
    active = false;
    Console.WriteLine("Deactivated: " + string.Join(" ", parameters ?? []));
};
tool.InitializeAction(null, IntPtr.Zero, "Example");
tool.ActivateAction(args);
// An empty line or end of input ends the loop.
while (active && Console.ReadLine() is { Length: > 0 } line)
{
    tool.AsyncInvokeAction(null, line.Split(' '));
}
// Deactivate only if the tool has not already raised OnDeactivateAction itself.
if (active)
{
    tool.DeactivateAction();
}
