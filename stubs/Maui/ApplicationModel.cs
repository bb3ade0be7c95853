// Stand-in for Microsoft.Maui.Essentials (Microsoft.Maui.ApplicationModel): app information, the main thread, the
// browser and the phone dialer. The device has neither a browser nor a phone, so opening a link or dialling a number
// writes a line saying so to the device's console.
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Microsoft.Maui.ApplicationModel
{
    public static class AppInfo
    {
        /// <summary>
        /// The version of the app's entry assembly.
        /// </summary>
        public static Version Version => (Assembly.GetEntryAssembly() ?? typeof(AppInfo).Assembly).GetName().Version ?? new Version(1, 0);

        public static string VersionString => Version.ToString();
    }

    public static class MainThread
    {
        /// <summary>
        /// Posts the action to the caller's synchronization context, which on the device's UI loop
        /// is the main thread. A caller without one runs the action at once.
        /// </summary>
        public static void BeginInvokeOnMainThread(Action action)
        {
            var context = SynchronizationContext.Current;
            if (context != null)
            {
                context.Post(_ => action(), null);
            }
            else
            {
                action();
            }
        }
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public static class Browser
    {
        public static Task<bool> OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            Console.WriteLine($"[browser] open {uri} ({launchMode})");
            return Task.FromResult(true);
        }
    }
}

namespace Microsoft.Maui.ApplicationModel.Communication
{
    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            Console.WriteLine($"[dialer] call {number}");
        }
    }
}
