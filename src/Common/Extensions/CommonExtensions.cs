/*
 * Groups stateless static helpers for window processes, string conversion, error logging and
 * container lookups.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using Unity;

namespace Talrotro.OfficeTools.Infrastructure.Common.Extensions
{
    public static class CommonExtensions
    {
        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hwnd, out uint processId);

        public static int GetWindowThreadProcessId(this IntPtr hwnd)
        {
            GetWindowThreadProcessId(hwnd, out var processId);
            return (int)processId;
        }

        public static object GetValue(this Type type, string value)
        {
            // Invariant culture makes "1.5" convert to 1.5 whatever the machine's locale.
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        public static void Log(this Exception ex, MethodBase method)
        {
            Console.Error.WriteLine($"{method.DeclaringType}.{method.Name}: {ex.GetType()}: {ex.Message}");
        }

        public static T Resolve<T>(this IUnityContainer container, Type type = null, string name = null)
        {
            // An empty name becomes null, so "" resolves the default unnamed registration; a given
            // type only replaces T for the lookup, and the result is still cast to T.
            return (T)container.Resolve(type ?? typeof(T), name == "" ? null : name);
        }
    }
}
