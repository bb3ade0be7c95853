using Android.Content;
using Android.Net;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Portable.Models.WebService.OneLink;
using SelveTor.Droid.Activities;
using SelveTor.Droid.Enums;
using System;
using System.Linq;
using System.Text.RegularExpressions;



namespace SelveTor.Droid.HelperGeneral
{
    /// <summary>
    /// Holds one pending deep-link target in a static slot until ClearData. Each recognised link
    /// replaces the previous one.
    /// </summary>
    public static class AppLinkManager
    {
        public static AppLinkReferenceData? ReferenceData { get; private set; } = null;

        public static void CreateUriReferenceData(Android.Net.Uri data)
        {
            string uriData = data.ToString();
            // Checks run in order and the first match wins. A URI matching none leaves the earlier
            // ReferenceData unchanged.
            if (Regex.IsMatch(uriData, @"\b(track-your-item|tracking-results)\b"))
            {
                // The tracking id is the first path segment after "tracking-results/". For
                // example, ".../tracking-results/X1/more" gives "X1"; a link without it gives no id.
                var trackingData = (data.ToString().Split("tracking-results/").ElementAtOrDefault(1) ?? string.Empty).Split("/");
                ReferenceData = new AppLinkReferenceData(ActivityType.TrackItemActivity, trackingData[0]);
            }
            else if (Regex.IsMatch(uriData, @"\b(collection)\b"))
            {
                // The id is the text after the first "=", up to the next parameter. For example,
                // "...?id=42&from=mail" gives "42"; a link without it gives no id.
                var collectionId = (uriData.Split("=").ElementAtOrDefault(1) ?? string.Empty).Split("&")[0];
                ReferenceData = new AppLinkReferenceData(ActivityType.ConsumerCollection, collectionId);
            }
            else if (Regex.IsMatch(uriData, @"\b(downloadapp)\b"))
            {
                ReferenceData = new AppLinkReferenceData(ActivityType.DownloadApp, string.Empty);
            }
            else if (Regex.IsMatch(uriData, @"\b(change-your-delivery-options)\b"))
            {
                ReferenceData = new AppLinkReferenceData(ActivityType.DeliveryPreferences, string.Empty);
            }
            else if (DeepLinkHelper.CreateDeepLinkData(uriData) is { DeepLinkPageType: DeepLinkPageType.SignUpEmailConfirmation } signUpConfirmation)
            {
                // The activation e-mail's link: its token verifies the address.
                ReferenceData = new AppLinkReferenceData(ActivityType.SignUpEmailConfirmation, signUpConfirmation.Data);
            }

        }

        /// <summary>
        /// Firebase payloads are always treated as item tracking ids.
        /// </summary>
        public static void CreateFirebaseReferenceData(string data)
        {
            ReferenceData = new AppLinkReferenceData(ActivityType.TrackItemActivity, data);
        }


        public static bool HasData()
        {
            return ReferenceData != null;
        }

        public static void ClearData()
        {
            ReferenceData = null;
        }


    }
}
