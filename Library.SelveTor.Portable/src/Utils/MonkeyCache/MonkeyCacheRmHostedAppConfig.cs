/*
 * Caches images from the hosted app configuration in the file barrel until the next local
 * midnight. GetImage builds a cache key from the placeholder id and the optional image type, and
 * returns a cached copy if there is one. Otherwise it downloads the URL, stores the bytes and
 * returns them. Failures are tracked and give null.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Enums;
using Microsoft.AppCenter.Analytics;
using MonkeyCache.FileStore;

namespace Library.SelveTor.Portable.Utils.MonkeyCache
{
    public class MonkeyCacheRmHostedAppConfig : MonkeyCacheBase
    {
        /// <summary>
        /// Placeholder id for the homepage top image. With no image type it maps to the key
        /// "iv_overlay_2147483647".
        /// </summary>
        public const int HomepageTopImageKey = int.MaxValue;

        /// <summary>
        /// The lifetime comes from TimeUntilMidnight, so an image saved at 23:00 lasts one hour.
        /// Write errors are tracked and ignored.
        /// </summary>
        private static void SetCache(string key, byte[] image)
        {
            try
            {
                Barrel.Current.Add(
                    key: key,
                    data: image,
                    expireIn: TimeUntilMidnight());
            }
            catch (Exception ex)
            {
                MsAppCentreAnalyticsHelper.TrackException(typeof(MonkeyCacheRmHostedAppConfig), ex);
            }
        }

        private static byte[] GetCache(string id)
        {
            try
            {
                return Barrel.Current.Get<byte[]>(
                    key: id);
            }
            catch (Exception ex)
            {
                MsAppCentreAnalyticsHelper.TrackException(typeof(MonkeyCacheRmHostedAppConfig), ex);
                return null;
            }
        }

        /// <summary>
        /// Placeholder 7, for example, gives "iv_overlay_7".
        /// </summary>
        private static string GetKey(int imagePlaceholderId)
        {
            return $"iv_overlay_{imagePlaceholderId}";
        }

        /// <summary>
        /// An image of a given type is cached under its own key, apart from the overlays.
        /// </summary>
        public static async Task<byte[]> GetImage(HttpClient httpClient, int imagePlaceholderId, string imageUrl, RmHostedAppImageType? imageType = null)
        {
            if (httpClient == null)
            {
                return null;
            }

            // With an image type, the key is the enum name, an underscore and the id. The same id
            // can therefore hold an overlay and a typed image at the same time.
            var key = imageType == null ? GetKey(imagePlaceholderId) : $"{imageType}_{imagePlaceholderId}";

            try
            {
                BarrelCheck();
                Barrel.Current.EmptyExpired();
                // The cache is read before imageUrl is checked, so a cached image is returned even
                // when the URL is blank.
                var image = GetCache(key);

                if (image != null)
                {
                    return image;
                }

                if (string.IsNullOrWhiteSpace(imageUrl))
                {
                    return null;
                }

                // The using declarations dispose the response, the body stream and the memory
                // stream when the method exits.
                using var httpResponseMessage = await httpClient.GetAsync(imageUrl);
                if (httpResponseMessage == null)
                {
                    return null;
                }

                // A non-success status throws into the catch, so the result is null.
                httpResponseMessage.EnsureSuccessStatusCode();
                if (httpResponseMessage.Content == null)
                {
                    return null;
                }

                using var stream = await httpResponseMessage.Content.ReadAsStreamAsync();
                if (stream == null || stream.Length == 0)
                {
                    return null;
                }

                await using var memoryStream = new MemoryStream();
                await stream.CopyToAsync(memoryStream).ConfigureAwait(false);

                var imageArray = memoryStream?.ToArray();
                if (imageArray == null || imageArray.Length == 0)
                {
                    return null;
                }

                // Only non-empty bytes reach the cache.
                SetCache(key, imageArray);
                return imageArray;
            }
            catch (Exception ex)
            {
                MsAppCentreAnalyticsHelper.TrackException(typeof(MonkeyCacheRmHostedAppConfig), ex);
                return null;
            }
        }
    }
}
