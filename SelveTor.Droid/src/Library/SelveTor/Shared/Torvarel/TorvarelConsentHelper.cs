/*
 * Wraps the Torvarel consent manager for the app. Each public entry point first sets Torvarel to
 * the shared instance from TorvarelAppInstance, then calls an _Internal method. The _Internal
 * methods catch exceptions, log them to App Center, and fall back to showing the dialog or
 * returning no categories. The URL helpers add the consent category ids, or an email cookie
 * consent flag, and then the Adobe cloud visitor id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Utils;
using Microsoft.AppCenter.Analytics;
using Torvarel;
using static Torvarel.ConsentManager;

namespace Library.SelveTor.Shared.Torvarel
{
    public partial class TorvarelConsentHelper
    {
        /// <summary>
        /// Data layer key for the consent time in Unix milliseconds. The reconsent remote command
        /// compares against it, and revoking removes it.
        /// </summary>
        public const string UserConsentUtcTimestampKey = "cookieCMTimestamp";

        static ITorvarel _torvarel;

        public static ITorvarel Torvarel
        {
            get
            {
                // Falls back to the shared instance when no instance has been set.
                return _torvarel ?? TorvarelAppInstance.GetInstance();
            }
            set
            {
                _torvarel = value;
            }
        }

        static bool ShouldShowDialog_Internal()
        {
            try
            {
                // Any status other than Consented, including Unknown, shows the dialog. Errors
                // also lead to the dialog being shown.
                if (Torvarel.ConsentManager.UserConsentStatus == ConsentStatus.Consented)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                try
                {
                    Type type = typeof(TorvarelConsentHelper);
                    MsAppCentreAnalyticsHelper.TrackEvent(type, $"'{nameof(TorvarelConsentHelper)}.{System.Reflection.MethodBase.GetCurrentMethod()?.Name}' failed. Therefore, consent manager dialog will be shown to user", ex, true, false, null, null, nameof(ShouldShowDialog_Internal));
                    return true;
                }
                catch (Exception)
                {
                    // THIS SHOULD NOT HAPPEN
                    return true;
                }
            }
        }

        static int[] GetUserConsentCategoryIds_Internal()
        {
            try
            {
                // Converts each consent category to its enum int value. On failure an empty array
                // is returned, so every category reads as not consented.
                return Torvarel.ConsentManager.UserConsentCategories.Select(x => (int)x).ToArray();
            }
            catch (Exception ex)
            {
                try
                {
                    Analytics.TrackEvent($"'{nameof(TorvarelConsentHelper)}.{MethodBase.GetCurrentMethod().Name}' failed: {ex.Message}");
                }
                catch (Exception)
                {
                    // THIS SHOULD NOT HAPPEN
                }

                return new int[] { };
            }
        }

        public static void PermanentlyRevokeUserConsentCategories_Internal()
        {
            try
            {
                // Unknown status means there is nothing to reset. Otherwise preferences are reset
                // and the timestamp is removed, so the next five-minute check in the reconsent
                // command finds no recent consent.
                if (Torvarel.ConsentManager.UserConsentStatus != ConsentStatus.Unknown)
                {
                    Torvarel.ConsentManager.ResetUserConsentPreferences();

                    Torvarel.RemoveFromDataLayer(new List<string> { UserConsentUtcTimestampKey });
                }
            }
            catch (Exception ex)
            {
                try
                {
                    Type type = typeof(TorvarelConsentHelper);
                    MsAppCentreAnalyticsHelper.TrackEvent(type, $"'{nameof(TorvarelConsentHelper)}.{System.Reflection.MethodBase.GetCurrentMethod()?.Name}' failed", ex, true, false, null, null, nameof(PermanentlyRevokeUserConsentCategories_Internal));
                }
                catch (Exception)
                {
                    // THIS SHOULD NOT HAPPEN
                }
            }
        }

        public static bool HasUserGivenConsent(ConsentCategory consentCategory)
        {
            var ids = GetUserConsentCategoryIds_Internal().ToList();
            // Returns false when the id list is empty, including after a read failure.
            return ids.Any() && ids.Exists(x => x == (int)consentCategory);
        }

        public static DateTime EpochDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static bool SaveUserConsentCategories(Application application, List<int> userConsentCategoryIds, bool consentedToAll)
        {
            Torvarel = TorvarelAppInstance.GetTorvarel(application);
            return SaveUserConsentCategories_Internal(userConsentCategoryIds, consentedToAll);
        }

        public static bool ShouldShowDialog(Application application)
        {
            Torvarel = TorvarelAppInstance.GetTorvarel(application);
            return ShouldShowDialog_Internal();
        }

        public static int[] GetUserConsentCategoryIds(Application application)
        {
            Torvarel = TorvarelAppInstance.GetTorvarel(application);
            return GetUserConsentCategoryIds_Internal();
        }

        public static string AppendConsentCategoryIdsToUrl(string url)
        {
            // USE CORRECT INSTANCE OF TORVAREL TO GET CONSENT CATEGORIES
            Torvarel = TorvarelAppInstance.GetTorvarel((global::SelveTor.Droid.App)Application.Context);

            // A null result from UrlHelper is returned as is, without the visitor id.
            var urlWithConsent = UrlHelper.AppendConsentCategoryIdsToUrl(url, GetUserConsentCategoryIds_Internal());
            if (urlWithConsent == null)
            {
                return null;
            }

            return UrlHelper.AppendAdobeCloudVisitorIdToUrl(urlWithConsent, TorvarelAppInstance.AdobeCloudVisitorId, TorvarelAppInstance.AdobeOrganizationId);
        }

        public static string AppendCookieConsentToUrl(string url)
        {
            // USE CORRECT INSTANCE OF TORVAREL TO GET CONSENT
            Torvarel = TorvarelAppInstance.GetTorvarel((global::SelveTor.Droid.App)Application.Context);

            // Only the Email category decides the cookie consent flag added to the URL.
            var urlWithConsent = UrlHelper.AppendCookieConsentToUrl(url, HasUserGivenConsent(ConsentCategory.Email));
            if (urlWithConsent == null)
            {
                return null;
            }

            return UrlHelper.AppendAdobeCloudVisitorIdToUrl(urlWithConsent, TorvarelAppInstance.AdobeCloudVisitorId, TorvarelAppInstance.AdobeOrganizationId);
        }
    }
}
