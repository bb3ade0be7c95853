/*
 * Caches item-tracking data in the file barrel: the senders list with logo URLs, per-sender logo
 * details, and per-mail-piece image strings. The senders list is stored as JSON under a fixed key.
 * GetSenderLogoDetails looks a sender up in that list, downloads the logo and stores the result as
 * JSON under the sender name, with a lifetime taken from the HTTP Expires header. The cached list
 * also decides whether a stored logo is stale, and without it no new logo entry is built. Errors
 * are tracked or logged and turn into null results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Models.WebService;
using Microsoft.AppCenter.Analytics;
using MonkeyCache.FileStore;

namespace Library.SelveTor.Portable.Utils.MonkeyCache
{
    public class MonkeyCacheTrackAnItem : MonkeyCacheBase
    {
        private static readonly string sendersListCacheKey = "Senders_List_Key";
        private static readonly int SendersListCacheExpiryTimeInHours = 24;

        /// <summary>
        /// Reports whether the senders list entry is past its stored expiry, using the barrel's
        /// IsExpired.
        /// </summary>
        public static bool ShouldUpdateCache()
        {
            BarrelCheck();
            return Barrel.Current.IsExpired(sendersListCacheKey);
        }

        /// <summary>
        /// Replaces the senders list. On an anonymous journey it is stored with zero lifetime, so
        /// it counts as expired at once and ShouldUpdateCache reports true on the next check.
        /// Otherwise it lasts 24 hours.
        /// </summary>
        public static void SetCache(SenderLogoMappingModel model, bool isAnonJourney = false)
        {
            try
            {
                // Purges expired entries first, which includes a zero-lifetime list left by an
                // earlier anonymous journey.
                Barrel.Current.EmptyExpired();

                if (isAnonJourney)
                {
                    Barrel.Current.Add(sendersListCacheKey, JsonHelper.Serialize(model), new TimeSpan(0, 0, 0));
                }
                else
                {
                    Barrel.Current.Add(sendersListCacheKey, JsonHelper.Serialize(model), new TimeSpan(SendersListCacheExpiryTimeInHours, 0, 0));
                }
            }
            catch (Exception ex)
            {
                Analytics.TrackEvent(
                    "Monkey Cache Application - Exception",
                    new Dictionary<string, string>()
                    {
                        { "ExceptionMessage", ex.Message },
                    });
            }
        }

        /// <summary>
        /// Returns null for a missing or blank entry and for any read or deserialize failure.
        /// </summary>
        public static SenderLogoMappingModel GetCachedSendersList()
        {
            try
            {
                var json = Barrel.Current.Get<string>(sendersListCacheKey);
                if (!string.IsNullOrWhiteSpace(json))
                {
                    return JsonHelper.Deserialize<SenderLogoMappingModel>(json);
                }
            }
            catch (Exception ex)
            {
                MsAppCentreAnalyticsHelper.TrackException(typeof(MonkeyCacheTrackAnItem), ex);
                Console.WriteLine(ex.Message);
            }

            return null;
        }

        /// <summary>
        /// A cached entry is returned unless it has expired or the senders list now holds a
        /// different logo URL for that sender. Otherwise the sender is taken from the cached list,
        /// its logo is downloaded and the entry is stored again under senderName.
        /// </summary>
        public static async Task<SenderLogoDetails> GetSenderLogoDetails(HttpClient httpClient, string senderName)
        {
            if (string.IsNullOrEmpty(senderName))
            {
                return null;
            }

            try
            {
                BarrelCheck();

                var json = Barrel.Current.Get<string>(senderName);
                if (!string.IsNullOrWhiteSpace(json))
                {
                    var model = JsonHelper.Deserialize<SenderLogoDetails>(json);

                    // An expired entry or a changed URL removes the entry and clears json, so the
                    // code falls through and rebuilds it.
                    if (Barrel.Current.IsExpired(model.SenderName) || HasSenderImageUrlChanged(model))
                    {
                        Barrel.Current.Empty(model.SenderName);
                        json = string.Empty;
                    }
                    else
                    {
                        return JsonHelper.Deserialize<SenderLogoDetails>(json);
                    }
                }

                // A sender missing from the cached list leaves json empty, and nothing is stored.
                var sender = GetSenderDetailsFromSenderList(senderName);
                if (sender != null)
                {
                    sender = await GetSenderLogoImage(httpClient, sender);
                    json = JsonHelper.Serialize(sender);

                    // The lifetime is the sender's CacheExpiry. GetSenderLogoImage may set it from
                    // the Expires header, or to zero on failure.
                    Barrel.Current.Add(senderName, json, (sender.CacheExpiry));
                }

                return JsonHelper.Deserialize<SenderLogoDetails>(json);
            }
            catch (Exception ex)
            {
                MsAppCentreAnalyticsHelper.TrackException(typeof(MonkeyCacheTrackAnItem), ex);
                Console.WriteLine(ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Compares the cached logo URL with the one in the current senders list. With no list, or
        /// no sender of that name, it reports no change.
        /// </summary>
        private static bool HasSenderImageUrlChanged(SenderLogoDetails senderDetails)
        {
            var localSenderDetails = GetCachedSendersList();
            if (localSenderDetails != null)
            {
                var updatedSender = localSenderDetails.Senders.FirstOrDefault(x => x.SenderName == senderDetails.SenderName);
                if (updatedSender != null)
                {
                    return updatedSender.SenderLogoUrl != senderDetails.SenderLogoUrl;
                }
            }

            return false;
        }

        /// <summary>
        /// Downloads the logo into SenderLogo. An Expires header in the future sets CacheExpiry to
        /// the time left, so Expires two hours ahead gives about 2 h. A missing, unparsable or past
        /// header leaves CacheExpiry as it was.
        /// </summary>
        private static async Task<SenderLogoDetails> GetSenderLogoImage(HttpClient httpClient, SenderLogoDetails senderLogoDetails)
        {
            try
            {
                var result = await httpClient.GetAsync(senderLogoDetails.SenderLogoUrl);
                result.EnsureSuccessStatusCode();

                if (result.Content.Headers.Contains("Expires"))
                {
                    if (DateTime.TryParse(result.Content.Headers.GetValues("Expires").FirstOrDefault(), out var expires)
                        && expires > DateTime.Now)
                    {
                        senderLogoDetails.CacheExpiry = expires - DateTime.Now;
                    }
                }

                var source = await result.Content.ReadAsStreamAsync();
                using var ms = new System.IO.MemoryStream();
                await source.CopyToAsync(ms).ConfigureAwait(false);
                senderLogoDetails.SenderLogo = ms.ToArray();
            }
            catch (Exception ex)
            {
                MsAppCentreAnalyticsHelper.TrackException(typeof(MonkeyCacheTrackAnItem), ex);
                // A zero lifetime makes the stored entry expired at once, so the next call
                // downloads the logo again.
                senderLogoDetails.CacheExpiry = TimeSpan.Zero;
                Console.WriteLine(ex.Message);
            }

            return senderLogoDetails;
        }

        /// <summary>
        /// Matches SenderName exactly, with case counting. Returns null when the list is missing or
        /// empty or has no match.
        /// </summary>
        private static SenderLogoDetails GetSenderDetailsFromSenderList(string senderName)
        {
            var cachedSendersList = GetCachedSendersList();
            if (cachedSendersList != null && cachedSendersList.Senders?.Count > 0)
            {
                try
                {
                    var senderDetails = cachedSendersList.Senders.FirstOrDefault(x => x.SenderName == senderName);
                    if (senderDetails != null)
                    {
                        return senderDetails;
                    }
                }
                catch (Exception ex)
                {
                    MsAppCentreAnalyticsHelper.TrackException(typeof(MonkeyCacheTrackAnItem), ex);
                    Console.WriteLine(ex.Message);
                }
            }

            return null;
        }

        /// <summary>
        /// Reads the image string cached for a mail piece. Expired entries are purged first, so an
        /// entry stored before the last midnight is gone.
        /// </summary>
        public static string GetPoDCache(string mailPieceId)
        {
            if (string.IsNullOrEmpty(mailPieceId))
            {
                return null;
            }

            try
            {
                BarrelCheck();
                Barrel.Current.EmptyExpired();
                return Barrel.Current.Get<string>(key: mailPieceId);
            }
            catch (Exception ex)
            {
                Analytics.TrackEvent(
                    "Monkey Cache Application - Exception",
                    new Dictionary<string, string>()
                    {
                        { "ExceptionMessage", ex.Message },
                    });
            }

            return null;
        }

        /// <summary>
        /// Gives the same span as TimeUntilMidnight, reached through tomorrow's date, so 22:30:00
        /// gives 5400 seconds.
        /// </summary>
        private static TimeSpan GetTimeTillMidnight()
        {
            var now = DateTime.Now;
            var midnight = now.AddDays(1).Date;
            var diff = (midnight - now).TotalSeconds;

            var timespan = TimeSpan.FromSeconds(diff);
            return timespan;
        }

        /// <summary>
        /// Stores the image string for a mail piece until the next local midnight. Errors are sent
        /// as an analytics event and ignored.
        /// </summary>
        public static void SetPoDCache(string mailPieceId, string safeplaceImage)
        {
            try
            {
                BarrelCheck();
                Barrel.Current.EmptyExpired();
                Barrel.Current.Add(
                    key: mailPieceId,
                    data: safeplaceImage,
                    expireIn: GetTimeTillMidnight());
            }
            catch (Exception ex)
            {
                Analytics.TrackEvent(
                    "Monkey Cache Application - Exception",
                    new Dictionary<string, string>()
                    {
                        { "ExceptionMessage", ex.Message },
                    });
            }
        }
    }
}
