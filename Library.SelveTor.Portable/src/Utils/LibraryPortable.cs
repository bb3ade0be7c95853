/*
 * Shared helpers that run async work synchronously, map incoming URLs to deep-link page types,
 * split strings without throwing, and report analytics events with exception details. Two
 * cache-backed loaders fetch hosted HTML and JSON documents over HttpClient, keep them in the
 * MonkeyCache Barrel and return the stored copy until it expires. The HTML loader also keeps the
 * time the user agreed to the terms and privacy notice, and compares that time with each
 * document's Last-Modified header to decide whether agreement is still current. Failures in these
 * loaders are reported through the analytics helper and turned into null or a default answer
 * rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using global::MonkeyCache.FileStore;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models;
using Library.SelveTor.Portable.Network;
using HttpClientRequest = Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils.Dates;

namespace Library.SelveTor.Portable.Utils
{
    /// <summary>
    /// Blocks the calling thread on an async delegate, for callers such as the cache loaders below
    /// that must return a plain value.
    /// </summary>
    public class AsyncHelper
    {
        /// <summary>
        /// One shared factory on the default thread-pool scheduler. The async delegate therefore
        /// starts on a pool thread and does not capture the caller's synchronization context, so
        /// its continuations never need the thread that is blocked waiting for them.
        /// </summary>
        private static readonly TaskFactory TaskFactory = new TaskFactory(
            CancellationToken.None,
            TaskCreationOptions.None,
            TaskContinuationOptions.None,
            TaskScheduler.Default);

        /// <summary>
        /// Executes an async Task&lt;T&gt; method synchronously.
        /// Copied from https://stackoverflow.com/questions/5095183/how-would-i-run-an-async-task-t-method-synchronously
        /// To use: AsyncHelper.RunSync(() => MyAsyncMethod());
        /// </summary>
        /// <param name="asynchronousAction">Task method to execute</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <returns>Result of the task</returns>
        public static TResult RunSync<TResult>(Func<Task<TResult>> asynchronousAction, CancellationToken cancellationToken = default)
        {
            // StartNew on a Func<Task<T>> yields a Task<Task<T>>, and Unwrap turns it into one
            // task for the inner result. GetAwaiter().GetResult() rethrows the original exception
            // rather than an AggregateException. The token only stops the delegate from starting
            // if it is already cancelled at scheduling; it is not passed into the delegate.
            return TaskFactory
                .StartNew(asynchronousAction, cancellationToken)
                .Unwrap()
                .GetAwaiter()
                .GetResult();
        }
    }
}
namespace Library.SelveTor.Portable.Utils
{
    /// <summary>
    /// Turns a URL or push-notification payload into a DeepLinkData of page type, path and data.
    /// The branches are tested in order and the first match wins.
    /// </summary>
    public class DeepLinkHelper
    {
        public const string TrackYourItemPath = "/track-your-item";
        public const string TrackingResultsPath = "/tracking-results/";
        public const string SignUpEmailConfirmationPath = "/registerverify/";
        public const string DownloadAppPath = "/downloadapp";
        public const string ChangeDeliveryOptionsPath = "/receiving/change-your-delivery-options";
        public const string EpopPath = "/epop";

        /// <summary>
        /// One shared instance is returned for every unrecognised or incomplete link, so callers
        /// receive the same object each time.
        /// </summary>
        private static readonly DeepLinkData UnsupportedDeepLinkData = new DeepLinkData(
            deepLinkPageType: DeepLinkPageType.Unsupported,
            path: string.Empty,
            data: string.Empty);

        /// <summary>
        /// The two push flags are checked before the URL text and keep the whole URL as the path.
        /// The tracking flag wins if both are set. After that, substring tests run in a fixed
        /// order, so a URL holding both "/downloadapp" and "/epop" becomes DownloadApp.
        /// </summary>
        public static DeepLinkData CreateDeepLinkData(string url, bool isTrackingPushNotification = false, bool isEpopPushNotification = false)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return UnsupportedDeepLinkData;
            }
            else if (isTrackingPushNotification)
            {
                return new DeepLinkData(
                            deepLinkPageType: DeepLinkPageType.TrackAnItem,
                            path: url,
                            data: string.Empty);
            }
            else if (isEpopPushNotification)
            {
                return new DeepLinkData(
                            deepLinkPageType: DeepLinkPageType.ProofOfPostingPushNotification,
                            path: url,
                            data: string.Empty);
            }
            else if (url.Contains(DownloadAppPath, StringComparison.OrdinalIgnoreCase))
            {
                return new DeepLinkData(
                            deepLinkPageType: DeepLinkPageType.DownloadApp,
                            path: string.Empty,
                            data: string.Empty);
            }
            else if (url.Contains(ChangeDeliveryOptionsPath, StringComparison.OrdinalIgnoreCase))
            {
                return new DeepLinkData(
                            deepLinkPageType: DeepLinkPageType.DeliveryPreferences,
                            path: string.Empty,
                            data: string.Empty);
            }
            else if (url.Contains(EpopPath, StringComparison.OrdinalIgnoreCase))
            {
                return new DeepLinkData(
                            deepLinkPageType: DeepLinkPageType.ProofOfPosting,
                            path: string.Empty,
                            data: string.Empty);
            }
            else if (url.Contains(TrackingResultsPath, StringComparison.OrdinalIgnoreCase))
            {
                // Takes the text after the marker, up to the next slash. For
                // "x/tracking-results/AB123/extra", the second split part is "AB123/extra" and its
                // first part is "AB123".
                var itemReference = url.SafeSplitGetSecond(TrackingResultsPath)?.SafeSplitGetFirst("/");
                // An empty reference, as in "x/tracking-results/", leaves this branch and falls
                // through to the final Unsupported result.
                if (!string.IsNullOrWhiteSpace(itemReference))
                {
                    return new DeepLinkData(
                            deepLinkPageType: DeepLinkPageType.TrackAnItem,
                            path: itemReference,
                            data: string.Empty);
                }
            }
            else if (url.Contains(SignUpEmailConfirmationPath, StringComparison.OrdinalIgnoreCase))
            {
                // For "x/registerverify/abc/tok" this is "abc/tok", and the whole of it becomes
                // the path.
                var signUpConfirmationData = url.SafeSplitGetSecond(SignUpEmailConfirmationPath);
                if (string.IsNullOrWhiteSpace(signUpConfirmationData))
                {
                    return UnsupportedDeepLinkData;
                }
                // The second slash-separated part becomes the data. For "abc/tok" this is "tok",
                // and for "abc/tok/more" it is also "tok", because only element 1 is taken.
                var tokenEncoded = signUpConfirmationData.SafeSplitGetSecond("/");
                if (string.IsNullOrWhiteSpace(tokenEncoded))
                {
                    return UnsupportedDeepLinkData;
                }
                return new DeepLinkData(
                            deepLinkPageType: DeepLinkPageType.SignUpEmailConfirmation,
                            path: signUpConfirmationData,
                            data: tokenEncoded);
            }

            return UnsupportedDeepLinkData;
        }
    }
}
namespace Library.SelveTor.Portable.Utils
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Returns the only element that matches. It returns default(T) when none match or when two
        /// or more match, so it does not throw the way Single does.
        /// </summary>
        public static T SingleWhenOnly<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (predicate == null)
            {
                throw new ArgumentNullException("predicate");
            }

            // Take(2) stops enumerating after the second match, because two matches are enough to
            // know the answer is not unique. For [1,2,3] with x > 1, items becomes [2,3] and the
            // result is default(T), which is 0.
            var items = source.Where(predicate).Take(2).ToArray();

            return items.Length == 1 ? items[0] : default(T);
        }
    }
}
namespace Library.SelveTor.Portable.Utils
{
    /// <summary>
    /// An immutable pair of a success flag and a string result.
    /// </summary>
    public class DateParseResult
    {
        public DateParseResult(bool wasSuccessful, string result)
        {
            WasSuccessful = wasSuccessful;
            Result = result;
        }
        public bool WasSuccessful { get; }
        public string Result { get; }
    }
}
namespace Library.SelveTor.Portable.Utils
{
    /// <summary>
    /// Builds a property dictionary and sends named events through App Center Analytics.
    /// </summary>
    public static class SentryAnalyticsHelper
    {
        /// <summary>
        /// Each key is added only when its value is non-blank, and each key is added at most once,
        /// so Dictionary.Add cannot hit a duplicate. methodName is filled by CallerMemberName
        /// unless a caller passes it on.
        /// </summary>
        public static void TrackEvent(Type classType, string description, Exception? exception = null, bool includeTimeOfDay = true, bool prefixDescriptionWithClassAndMethod = false, string? httpStatusCode = null, string? responseBody = null, [CallerMemberName] string? methodName = null)
        {
            var data = new Dictionary<string, string>();
            if (!string.IsNullOrWhiteSpace(classType?.Name))
            {
                data.Add("ClassName", classType.Name);
            }
            if (!string.IsNullOrWhiteSpace(methodName))
            {
                data.Add("MethodName", methodName);
            }
            if (!string.IsNullOrWhiteSpace(httpStatusCode))
            {
                data.Add("HttpStatusCode", httpStatusCode);
            }
            if (!string.IsNullOrWhiteSpace(responseBody))
            {
                data.Add("ResponseBody", responseBody);
            }
            if (includeTimeOfDay)
            {
                // The value comes from TimeOfDayHelper.GetCurrentTimeHourRange.
                data.Add("TimeOfDay", TimeOfDayHelper.GetCurrentTimeHourRange());
            }
            if (exception != null)
            {
                if (!string.IsNullOrWhiteSpace(exception.GetType()?.Name))
                {
                    data.Add("ExceptionType", exception.GetType()?.Name);
                }
                if (!string.IsNullOrWhiteSpace(exception.Message))
                {
                    data.Add("ExceptionMessage", exception.Message);
                }
                if (!string.IsNullOrWhiteSpace(exception.StackTrace))
                {
                    data.Add("ExceptionStackTrace", exception.StackTrace);
                }
                // Starts at the first inner exception and follows at most 10 more links. For e ->
                // i1 -> i2, it starts at i1, moves to i2 because i1 has an inner exception, then
                // stops because i2 has none, so i2's type and message are recorded. With no inner
                // exception at all, both "DeepestInner" keys are left out.
                var innerExceptionDepth = 0;
                var innermostException = exception.InnerException;
                while (innermostException?.InnerException != null && innerExceptionDepth < 10)
                {
                    innermostException = innermostException?.InnerException;
                    innerExceptionDepth++;
                }
                if (!string.IsNullOrWhiteSpace(innermostException?.GetType()?.Name))
                {
                    data.Add("DeepestInnerExceptionType", innermostException?.GetType()?.Name);
                }
                if (!string.IsNullOrWhiteSpace(innermostException?.Message))
                {
                    data.Add("DeepestInnerExceptionMessage", innermostException?.Message);
                }
            }
            // An empty property set is sent as null rather than an empty dictionary.
            if (!data.Any())
            {
                data = null;
            }
            if (prefixDescriptionWithClassAndMethod)
            {
                // Blank parts are dropped before joining. For example, a class named
                // MonkeyCacheRmHostedHtmlResource, method GetHtmlResource and description
                // "Exception" join to "MonkeyCacheRmHostedHtmlResource - GetHtmlResource -
                // Exception".
                description = string.Join(" - ", new[] { classType?.Name, methodName, description }.Where(x => !string.IsNullOrWhiteSpace(x)));
            }
            Microsoft.AppCenter.Analytics.Analytics.TrackEvent(description, data);
        }
        /// <summary>
        /// methodName is passed on explicitly so the event records this wrapper's caller, not the
        /// wrapper's own name, which CallerMemberName would otherwise supply inside TrackEvent.
        /// </summary>
        public static void TrackEventNonSuccessStatusCode(Type classType, string httpStatusCode, string responseBody, [CallerMemberName] string? methodName = null)
        {
            TrackEvent(classType, "NonSuccessStatusCode", prefixDescriptionWithClassAndMethod: true, httpStatusCode: httpStatusCode, responseBody: responseBody, methodName: methodName);
        }
        public static void TrackEventSuccessStatusCodeFailedToDeserialize(Type classType, string responseBody, [CallerMemberName] string? methodName = null)
        {
            TrackEvent(classType, "SuccessStatusCode - Failed to deserialize", prefixDescriptionWithClassAndMethod: true, responseBody: responseBody, methodName: methodName);
        }
        public static void TrackEventUnauthorised(Type classType, HttpClientRequest.UnauthorisedException ex, [CallerMemberName] string? methodName = null)
        {
            TrackEvent(classType, "Unauthorised", exception: ex, prefixDescriptionWithClassAndMethod: true, methodName: methodName);
        }
        /// <summary>
        /// Classifies a registration response and sends one event named after the endpoint. A null
        /// response sends nothing and returns Undefined. The event's MethodName property is the
        /// literal "TrackEventRegistration".
        /// </summary>
        private static TrackEventRegistrationResult TrackEventRegistration(Type classType, string endpointName, HttpClientRequest.ApiResponse<Models.WebService.Registration.RegistrationResponse>? registrationResponse, [CallerMemberName] string? methodName = null)
        {
            if (registrationResponse != null)
            {
                if (registrationResponse.IsSuccess)
                {
                    // A success status still counts as SuccessWithErrorMessage when the body
                    // contains "error" or "user not created" in any letter case. A body like
                    // {"status":"Error"} therefore matches.
                    if (!string.IsNullOrWhiteSpace(registrationResponse.ResponseContent) &&
                        (registrationResponse.ResponseContent.IndexOf("error", StringComparison.OrdinalIgnoreCase) >= 0 ||
                         registrationResponse.ResponseContent.IndexOf("user not created", StringComparison.OrdinalIgnoreCase) >= 0))
                    {
                        TrackEvent(classType, endpointName + " - Success With Error Message", httpStatusCode: registrationResponse.HttpStatusCodeInt?.ToString(), responseBody: registrationResponse.ResponseContent, methodName: "TrackEventRegistration");
                        return TrackEventRegistrationResult.SuccessWithErrorMessage;
                    }
                    else
                    {
                        TrackEvent(classType, endpointName + " - Success", httpStatusCode: registrationResponse.HttpStatusCodeInt?.ToString(), responseBody: registrationResponse.ResponseContent, methodName: "TrackEventRegistration");
                        return TrackEventRegistrationResult.Success;
                    }
                }
                else
                {
                    TrackEvent(classType, endpointName + " - Failure", httpStatusCode: registrationResponse.HttpStatusCodeInt?.ToString(), responseBody: registrationResponse.ResponseContent, methodName: "TrackEventRegistration");
                    return TrackEventRegistrationResult.Failure;
                }
            }
            return TrackEventRegistrationResult.Undefined;
        }
        /// <summary>
        /// Each of the three public wrappers fixes the endpoint label that prefixes the event
        /// description, for example "registration/complete - Success".
        /// </summary>
        public static TrackEventRegistrationResult TrackEventRegistrationCreateUser(Type classType, HttpClientRequest.ApiResponse<Models.WebService.Registration.RegistrationResponse>? registrationResponse, [CallerMemberName] string? methodName = null)
        {
            return TrackEventRegistration(classType, "registration/create-user", registrationResponse, methodName);
        }
        public static TrackEventRegistrationResult TrackEventRegistrationVerifyEmailConfirm(Type classType, HttpClientRequest.ApiResponse<Models.WebService.Registration.RegistrationResponse>? registrationResponse, [CallerMemberName] string? methodName = null)
        {
            return TrackEventRegistration(classType, "registration/verify-email/confirm", registrationResponse, methodName);
        }
        public static TrackEventRegistrationResult TrackEventRegistrationComplete(Type classType, HttpClientRequest.ApiResponse<Models.WebService.Registration.RegistrationResponse>? registrationResponse, [CallerMemberName] string? methodName = null)
        {
            return TrackEventRegistration(classType, "registration/complete", registrationResponse, methodName);
        }
        public static void TrackException(Type classType, Exception ex, [CallerMemberName] string? methodName = null)
        {
            TrackEvent(classType, "Exception", exception: ex, prefixDescriptionWithClassAndMethod: true, methodName: methodName);
        }
        public static void TrackExtendedEvent(string v, Dictionary<string, string> dictionary)
        {
        }
        public static void TrackEvent(string v)
        {
        }
        public static void TrackEvent(string title, Dictionary<string, string> data)
        {
        }
        /// <summary>
        /// NoInlining keeps this method in its own stack frame, so frame 1 is always the method
        /// that called it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCurrentMethod()
        {
            var st = new System.Diagnostics.StackTrace();
            var sf = st.GetFrame(1);
            return sf.GetMethod().Name;
        }
    }
}
namespace Library.SelveTor.Portable.Utils
{
    public static class StringExtensions
    {
        public static readonly CultureInfo CultureEnGb = new CultureInfo("en-GB");
        /// <summary>
        /// Splits on a literal delimiter, case-insensitive by default. A blank source gives an
        /// empty array, and a source without the delimiter gives a one-element array holding the
        /// source.
        /// </summary>
        public static string[] SafeSplit(this string source, string delimiter, bool ignoreCase = true)
        {
            if (string.IsNullOrWhiteSpace(source))
            {
                return [];
            }

            if (source.Contains(delimiter, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) is false)
            {
                return [source];
            }

            // The delimiter is escaped so characters such as "." or "|" match literally. A source
            // that starts with the delimiter gives a leading empty part, so "/a" split on "/" is
            // ["", "a"].
            return ignoreCase
                ? Regex.Split(source, Regex.Escape(delimiter), RegexOptions.IgnoreCase)
                : Regex.Split(source, Regex.Escape(delimiter));
        }

        public static string SafeSplitGetFirst(this string source, string delimiter)
        {
            // ElementAtOrDefault yields null when the part is missing, which is mapped to an empty
            // string. Callers therefore never receive null.
            return source.SafeSplit(delimiter).ElementAtOrDefault(0) ?? string.Empty;
        }

        public static string SafeSplitGetSecond(this string source, string delimiter)
        {
            return source.SafeSplit(delimiter).ElementAtOrDefault(1) ?? string.Empty;
        }
    }
}
namespace Library.SelveTor.Portable.Utils.MonkeyCache
{
    /// <summary>
    /// A cached HTML document and the Last-Modified time from its response. The time is
    /// DateTime.MinValue when the header was absent or could not be parsed.
    /// </summary>
    public class HtmlResourceResult
    {
        public string Html { get; }
        public DateTime LastModified { get; }
        public HtmlResourceResult(string html, DateTime lastModified)
        {
            Html = html;
            LastModified = lastModified;
        }
    }
}
namespace Library.SelveTor.Portable.Utils.MonkeyCache
{
    /// <summary>
    /// Pairs a Barrel cache key with the URL to fetch when the key is missing.
    /// </summary>
    public class HtmlResourceRequest
    {
        public string KeyHtml { get; }
        public string Url { get; }
        public HtmlResourceRequest(string keyHtml, string url)
        {
            KeyHtml = keyHtml;
            Url = url;
        }
    }
}
namespace Library.SelveTor.Portable.Utils.MonkeyCache
{
    /// <summary>
    /// Loads the hosted terms of use and privacy notice through the Barrel cache, and stores or
    /// clears the time the user last agreed to them.
    /// </summary>
    public class MonkeyCacheRmHostedHtmlResource : MonkeyCacheBase
    {
        /// <summary>
        /// The URLs are read once, when the type is initialised, so later changes to what ApiUrls
        /// returns are not seen by these requests.
        /// </summary>
        private static HtmlResourceRequest htmlResourceTermsOfUse = new HtmlResourceRequest("keyTermsOfUseHtml", Network.ApiUrls.RmHostedTermsOfUseUrl.Get());
        private static HtmlResourceRequest htmlResourcePrivacyNotice = new HtmlResourceRequest("keyPrivacyNoticeHtml", Network.ApiUrls.RmHostedPrivacyNoticeUrl.Get());
        private const string keyLastAgreedTermsAndPrivacy = "keyLastAgreedTermsAndPrivacy";
        /// <summary>
        /// Per-request time budget used when a caller supplies no token.
        /// </summary>
        private const int networkCallTimeoutSeconds = 5;
        private static CancellationToken GetCancellationToken()
        {
            return new CancellationTokenSource(TimeSpan.FromSeconds(networkCallTimeoutSeconds)).Token;
        }
        /// <summary>
        /// Order matters. Expired entries are purged before the lookup, a cached copy is returned
        /// with no network call, and only on a miss is the URL fetched and the result cached. Any
        /// failure, including a non-success status from EnsureSuccessStatusCode or a timeout, is
        /// reported and returns null.
        /// </summary>
        private static async Task<HtmlResourceResult?> GetHtmlResource(HttpClient httpClient, HtmlResourceRequest resource, CancellationToken cancellationToken)
        {
            if (httpClient == null)
            {
                return null;
            }
            try
            {
                BarrelCheck();
                Barrel.Current.EmptyExpired();
                var cachedHtml = Barrel.Current.Get<HtmlResourceResult>(resource.KeyHtml);
                if (cachedHtml != null)
                {
                    return cachedHtml;
                }
                if (string.IsNullOrWhiteSpace(resource.Url))
                {
                    return null;
                }
                using var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, resource.Url);
                httpRequestMessage.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("text/html"));
                // Asks for a fresh copy rather than an intermediate cached response, because this
                // method keeps its own cache.
                httpRequestMessage.Headers.CacheControl = new System.Net.Http.Headers.CacheControlHeaderValue { NoCache = true };
                // A default token equals CancellationToken.None, so callers that pass nothing get
                // the 5-second timeout instead of an unbounded wait.
                if (cancellationToken == CancellationToken.None)
                {
                    cancellationToken = GetCancellationToken();
                }
                using var httpResponseMessage = await httpClient.SendAsync(httpRequestMessage, cancellationToken);
                httpResponseMessage?.EnsureSuccessStatusCode();
                var lastModified = DateTime.MinValue;
                if (httpResponseMessage?.Content?.Headers != null && httpResponseMessage.Content.Headers.TryGetValues("Last-Modified", out var headerValues))
                {
                    // The "r" format is the RFC 1123 pattern used by HTTP date headers. If parsing
                    // fails, TryParseExact leaves lastModified at DateTime.MinValue.
                    DateTime.TryParseExact(headerValues?.FirstOrDefault(), "r", CultureInfo.InvariantCulture, DateTimeStyles.None, out lastModified);
                }
                var html = await httpResponseMessage?.Content?.ReadAsStringAsync(cancellationToken);
                // An empty body is rejected only when a date was parsed. An empty body with no
                // usable date goes on and is cached as an empty document.
                if (string.IsNullOrWhiteSpace(html) && lastModified != DateTime.MinValue)
                {
                    return null;
                }
                // Anchors that point at the resource-string URLs are rewritten, ignoring case, to
                // the hosted URLs, so links between the two documents lead to the hosted copies.
                html = html.Replace($"<a href=\"{UrlStringResource.term_of_use}\"", $"<a href=\"{Network.ApiUrls.RmHostedTermsOfUseUrl.Get()}\"", true, CultureInfo.InvariantCulture);
                html = html.Replace($"<a href=\"{UrlStringResource.privacy_policy}\"", $"<a href=\"{Network.ApiUrls.RmHostedPrivacyNoticeUrl.Get()}\"", true, CultureInfo.InvariantCulture);
                var result = new HtmlResourceResult(html, lastModified);
                // The result is stored with the expiry from TimeUntilMidnight, and later calls are
                // served from the Barrel until that entry expires.
                Barrel.Current.Add(resource.KeyHtml, result, TimeUntilMidnight());
                return result;
            }
            catch (Exception ex)
            {
                SentryAnalyticsHelper.TrackException(classType: typeof(MonkeyCacheRmHostedHtmlResource), ex, nameof(GetHtmlResource));
                return null;
            }
        }
        public static async Task<HtmlResourceResult?> GetPrivacyNotice(HttpClient httpClient, CancellationToken cancellationToken = default)
        {
            return await GetHtmlResource(httpClient, htmlResourcePrivacyNotice, cancellationToken);
        }
        public static async Task<HtmlResourceResult?> GetTermsOfUse(HttpClient httpClient, CancellationToken cancellationToken = default)
        {
            return await GetHtmlResource(httpClient, htmlResourceTermsOfUse, cancellationToken);
        }
        /// <summary>
        /// Returns true when a recorded agreement is at least as new as both documents. A failure
        /// returns true, so an error never forces the user to agree again.
        /// </summary>
        public static bool GetAgreedTermsOfUseAndPrivacyNotice(HttpClient httpClient)
        {
            try
            {
                BarrelCheck();
                Barrel.Current.EmptyExpired();
                DateTime? lastAgreedTermsAndPrivacy = Barrel.Current.Get<DateTime>(keyLastAgreedTermsAndPrivacy);
                // DateTime.MinValue is treated as "no agreement recorded", and the method returns
                // false without any network call.
                if (lastAgreedTermsAndPrivacy == DateTime.MinValue)
                {
                    return false;
                }
                // One 5-second token is shared by both fetches, so together they must finish
                // within that budget.
                var cancellationToken = GetCancellationToken();
                var htmlResourceTermsOfUse = AsyncHelper.RunSync(() => GetTermsOfUse(httpClient, cancellationToken), cancellationToken);
                var htmlResourcePrivacyNotice = AsyncHelper.RunSync(() => GetPrivacyNotice(httpClient, cancellationToken), cancellationToken);
                // A lifted comparison with a null result is false, so a document that could not be
                // loaded never forces re-agreement on its own. Only a document modified after the
                // agreement time does.
                if (htmlResourceTermsOfUse?.LastModified > lastAgreedTermsAndPrivacy ||
                   htmlResourcePrivacyNotice?.LastModified > lastAgreedTermsAndPrivacy)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                SentryAnalyticsHelper.TrackException(classType: typeof(MonkeyCacheRmHostedHtmlResource), ex, nameof(GetAgreedTermsOfUseAndPrivacyNotice));
                return true;
            }
        }
        public static void SetAgreedTermsOfUseAndPrivacyNotice()
        {
            try
            {
                BarrelCheck();
                // Stores local DateTime.Now with a 3650-day expiry, so the agreement stays in the
                // Barrel for about ten years unless it is reset.
                Barrel.Current.Add(keyLastAgreedTermsAndPrivacy, DateTime.Now, TimeSpan.FromDays(3650));
            }
            catch (Exception ex)
            {
                SentryAnalyticsHelper.TrackException(classType: typeof(MonkeyCacheRmHostedHtmlResource), ex, nameof(SetAgreedTermsOfUseAndPrivacyNotice));
            }
        }
        public static void ResetAgreedTermsOfUseAndPrivacyNotice()
        {
            try
            {
                BarrelCheck();
                // Removes only the agreement key. The cached documents stay, and the next check
                // returns false.
                Barrel.Current.Empty(new string[] { keyLastAgreedTermsAndPrivacy });
            }
            catch (Exception ex)
            {
                SentryAnalyticsHelper.TrackException(classType: typeof(MonkeyCacheRmHostedHtmlResource), ex, nameof(ResetAgreedTermsOfUseAndPrivacyNotice));
            }
        }
    }
}
namespace Library.SelveTor.Portable.Utils.MonkeyCache
{
    /// <summary>
    /// Raw JSON text as stored in the Barrel.
    /// </summary>
    public class JsonResourceResult
    {
        public string Json { get; }
        public JsonResourceResult(string json)
        {
            Json = json;
        }
    }
}
namespace Library.SelveTor.Portable.Utils.MonkeyCache
{
    /// <summary>
    /// Pairs a Barrel cache key with the URL to fetch when the key is missing.
    /// </summary>
    public class JsonResourceRequest
    {
        public string KeyJson { get; }
        public string Url { get; }
        public JsonResourceRequest(string keyJson, string url)
        {
            KeyJson = keyJson;
            Url = url;
        }
    }
}
namespace Library.SelveTor.Portable.Utils.MonkeyCache
{
    /// <summary>
    /// Loads the hosted size guide as JSON through the same cache-then-network steps as the HTML
    /// loader.
    /// </summary>
    public class MonkeyCacheRmHostedJsonResource : MonkeyCacheBase
    {
        private static JsonResourceRequest jsonResourceSizeGuide = new JsonResourceRequest("keySizeGuideJson", Network.ApiUrls.RmHostedSizeGuideUrl.Get());
        private const int networkCallTimeoutSeconds = 5;
        private static CancellationToken GetCancellationToken()
        {
            return new CancellationTokenSource(TimeSpan.FromSeconds(networkCallTimeoutSeconds)).Token;
        }
        /// <summary>
        /// Purges expired entries, returns a cached copy when present, and otherwise fetches with a
        /// JSON Accept header. Unlike the HTML loader, an empty body is never cached and returns
        /// null. Errors are reported and return null.
        /// </summary>
        private static async Task<JsonResourceResult?> GetJsonResource(HttpClient httpClient, JsonResourceRequest resource, CancellationToken cancellationToken)
        {
            if (httpClient == null)
            {
                return null;
            }
            try
            {
                BarrelCheck();
                Barrel.Current.EmptyExpired();
                var cachedJson = Barrel.Current.Get<JsonResourceResult>(resource.KeyJson);
                if (cachedJson != null)
                {
                    return cachedJson;
                }
                if (string.IsNullOrWhiteSpace(resource.Url))
                {
                    return null;
                }
                using var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, resource.Url);
                httpRequestMessage.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                httpRequestMessage.Headers.CacheControl = new System.Net.Http.Headers.CacheControlHeaderValue { NoCache = true };
                if (cancellationToken == CancellationToken.None)
                {
                    cancellationToken = GetCancellationToken();
                }
                using var httpResponseMessage = await httpClient.SendAsync(httpRequestMessage, cancellationToken);
                httpResponseMessage?.EnsureSuccessStatusCode();
                var html = await httpResponseMessage?.Content?.ReadAsStringAsync(cancellationToken);
                if (string.IsNullOrWhiteSpace(html))
                {
                    return null;
                }
                var result = new JsonResourceResult(html);
                Barrel.Current.Add(resource.KeyJson, result, TimeUntilMidnight());
                return result;
            }
            catch (Exception ex)
            {
                SentryAnalyticsHelper.TrackException(classType: typeof(MonkeyCacheRmHostedJsonResource), ex, nameof(GetJsonResource));
                return null;
            }
        }
        /// <summary>
        /// Runs the fetch synchronously with a fresh 5-second token, then deserializes. A missing
        /// body or any exception, including one from deserializing, gives null.
        /// </summary>
        public static Library.SelveTor.Portable.Models.WebService.RmHostedSizeGuide? GetSizeGuide(HttpClient httpClient)
        {
            try
            {
                var json = AsyncHelper.RunSync(() => GetJsonResource(httpClient, jsonResourceSizeGuide, GetCancellationToken()))?.Json;
                if (string.IsNullOrWhiteSpace(json))
                {
                    return null;
                }
                return JsonHelper.Deserialize<Library.SelveTor.Portable.Models.WebService.RmHostedSizeGuide>(json);
            }
            catch (Exception ex)
            {
                SentryAnalyticsHelper.TrackException(classType: typeof(MonkeyCacheRmHostedJsonResource), ex, nameof(GetSizeGuide));
                return null;
            }
        }
    }
}
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    /// <summary>
    /// Guest stamps page with the scan buttons toggled off. The step string is the three tags
    /// joined with "|".
    /// </summary>
    public class TorvarelViewTypeAnonScanABarcodeNoScanButtons : TorvarelViewTypeAnonScanABarcodeBase
    {
        public override string PageApplicationStep => "Guest|Stamps|ToggledOff";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.StampsPage;
        /// <summary>
        /// A new array is built on each read, so callers may change it without affecting later
        /// reads.
        /// </summary>
        public override string[] Tags => new string[] { "Guest", "Stamps", "ToggledOff" };
        public TorvarelEventType ShopEvent { get; }
        /// <summary>
        /// The event is built after the base constructor has run, so BuildEvent receives a fully
        /// constructed base part.
        /// </summary>
        public TorvarelViewTypeAnonScanABarcodeNoScanButtons() : base()
        {
            ShopEvent = TorvarelEventType.BuildEvent(this, "Shop");
        }
    }
}
namespace Library.SelveTor.Portable.Torvarel.ViewTypes
{
    /// <summary>
    /// Guest counterfeit-stamp checker on the stamps template. Its tag list is wider than its
    /// two-part step string.
    /// </summary>
    public class TorvarelViewTypeAnonCounterfeitStampsChecker : TorvarelViewTypeAnonScanABarcodeBase
    {
        public override string PageApplicationStep => "Guest|CounterfeitStampChecker";
        public override TorvarelTemplateType PageTemplate => TorvarelTemplateType.StampsPage;
        public override string[] Tags => new string[] { "Guest", "Stamps", "CounterfeitStampScanner", "StampChecker" };
        public TorvarelEventType TooltipEvent { get; }
        /// <summary>
        /// Builds a StampScan event that is triggered by a tooltip.
        /// </summary>
        public TorvarelViewTypeAnonCounterfeitStampsChecker() : base()
        {
            TooltipEvent = TorvarelEventType.BuildEvent(this, "StampScan", TorvarelActionTriggerType.Tooltip);
        }
    }
}
