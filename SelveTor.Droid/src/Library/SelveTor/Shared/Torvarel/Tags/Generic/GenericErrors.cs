/*
 * Builds error payloads for analytics. Each method returns a new dictionary with the given page
 * name plus a fixed message, error type and source, so callers can change or merge into it without
 * affecting other calls.
 */
using System.Collections.Generic;

namespace Library.SelveTor.Shared.Torvarel.Tags.Generic
{
    public static class GenericErrors
    {
        /// <summary>
        /// Covers failures reported as coming from the API, typed as a systems error.
        /// </summary>
        public static Dictionary<string, object> DefaultMessage(string pageName)
        {
            return new Dictionary<string, object>() {
                    { "pageName", pageName },
                    { "pageErrorMessage", "Sorry, we're currently experiencing technical issues. Please try again later." },
                    { "pageErrorType", "Systems Error" },
                    { "errorSource", "API" }
                };
        }

        /// <summary>
        /// Covers connectivity failures. The source is the native app rather than the API.
        /// </summary>
        public static Dictionary<string, object> NoInternet(string pageName)
        {
            return new Dictionary<string, object>() {
                    { "pageName", pageName },
                    { "pageErrorMessage", "No internet detected - please check your connection." },
                    { "pageErrorType", "Connection Error" },
                    { "errorSource", "NativeApp" }
                };
        }

        /// <summary>
        /// Uses the same error type and source as NoInternet, so only the message tells the two
        /// apart.
        /// </summary>
        public static Dictionary<string, object> PowerSaving(string pageName)
        {
            return new Dictionary<string, object>() {
                    { "pageName", pageName },
                    { "pageErrorMessage", "We think your phone is in Power Saver mode, some features of this app may not work as expected if your phone is in power saver mode. Please see your phone setting for Power Saver Mode options." },
                    { "pageErrorType", "Connection Error" },
                    { "errorSource", "NativeApp" }
                };
        }
    }
}
