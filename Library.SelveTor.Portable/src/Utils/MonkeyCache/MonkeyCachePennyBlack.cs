/*
 * Caches stamp video thumbnail images in the file barrel for 24 hours. A static map from video id
 * to its web service model is shared by the two public methods.
 * EmptyCacheForBarcodedStampVideoThumbnails evicts thumbnails and replaces the map, and GetImage
 * uses the map to find which URL to download when an id is not cached. Errors go to the analytics
 * helper and become null results rather than being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Library.SelveTor.Portable.Models.WebService;
using Microsoft.AppCenter.Analytics;
using MonkeyCache.FileStore;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Utils.MonkeyCache
{
    public class MonkeyCachePennyBlack : MonkeyCacheBase
    {
        /// <summary>
        /// Holds the last map passed to EmptyCacheForBarcodedStampVideoThumbnails, and GetImage
        /// reads it to resolve thumbnail URLs. It is static, so every caller shares it for the life
        /// of the process.
        /// </summary>
        private static Dictionary<string, ApiBarcodedStampVideo> _barcodedStampVideos = new Dictionary<string, ApiBarcodedStampVideo>();
        private const int CacheExpiryTimeInHours = 24;
        /// <summary>
        /// Image fetched when an id has no entry in the map or its thumbnail URL is blank.
        /// </summary>
        private const string defaultImageUrl = "https://www.mailservice.example/files/2023-05/app-video-default-image.jpg";

        /// <summary>
        /// Stores the bytes under the id for CacheExpiryTimeInHours. A failure is tracked and
        /// swallowed, so GetImage still returns the image it downloaded.
        /// </summary>
        private static void SetCache(string id_key, byte[] image)
        {
            try
            {
                Barrel.Current.Add<byte[]>(
                    key: id_key,
                    data: image,
                    expireIn: new TimeSpan(CacheExpiryTimeInHours, 0, 0));
            }
            catch (Exception ex)
            {
                MsAppCentreAnalyticsHelper.TrackException(typeof(MonkeyCachePennyBlack), ex);
            }
        }

        /// <summary>
        /// Returns null both for a missing key and for a read failure.
        /// </summary>
        private static byte[] GetCache(string id)
        {
            try
            {
                return Barrel.Current.Get<byte[]>(
                    key: id);
            }
            catch (Exception ex)
            {
                MsAppCentreAnalyticsHelper.TrackException(typeof(MonkeyCachePennyBlack), ex);
                return null;
            }
        }

        public static void EmptyCacheForBarcodedStampVideoThumbnails(Dictionary<string, ApiBarcodedStampVideo> incomingBarcodedStampVideos)
        {
            // A null or empty map returns before anything is evicted, and the previous map stays
            // in place.
            if (incomingBarcodedStampVideos == null || !incomingBarcodedStampVideos.Any())
            {
                // If no incoming stamps exist, do not empty the cache
                return;
            }

            BarrelCheck();
            // Evicts the thumbnails of both the previous and the incoming ids, so an id whose
            // thumbnail URL changed is downloaded again. Only then does the incoming map become
            // the current one.
            if (_barcodedStampVideos != null)
            {
                foreach (KeyValuePair<string, ApiBarcodedStampVideo> item in _barcodedStampVideos)
                {
                    Barrel.Current?.Empty(item.Key);
                }
            }

            foreach (KeyValuePair<string, ApiBarcodedStampVideo> video in incomingBarcodedStampVideos)
            {
                Barrel.Current?.Empty(video.Key);
            }

            _barcodedStampVideos = incomingBarcodedStampVideos;
        }

        public static async Task<byte[]> GetImage(HttpClient httpClient, string id)
        {
            // A null client or empty id gives null without touching the cache.
            if (httpClient == null || string.IsNullOrEmpty(id))
            {
                return null;
            }

            try
            {
                BarrelCheck();
                // Expired entries are purged first, so a thumbnail older than 24 hours reads as a
                // miss and is fetched again.
                Barrel.Current.EmptyExpired();
                var image = GetCache(id);

                if (image != null)
                {
                    return image;
                }

                string imageUrl;
                // Uses the thumbnail URL from the map if there is one, else the default image. An
                // id missing from the map still downloads the default image and caches it under
                // that id.
                if (_barcodedStampVideos != null && _barcodedStampVideos.TryGetValue(id, out var apiStampVideo))
                    imageUrl = string.IsNullOrWhiteSpace(apiStampVideo?.ThumbnailImageUrl) ? defaultImageUrl : apiStampVideo?.ThumbnailImageUrl;

                else
                {
                    imageUrl = defaultImageUrl;
                }

                var httpResponseMessage = await httpClient.GetAsync(imageUrl);
                if (httpResponseMessage == null)
                {
                    return null;
                }
                
                // A non-success status throws into the catch, so the result is null.
                httpResponseMessage.EnsureSuccessStatusCode();

                var stream = await httpResponseMessage.Content?.ReadAsStreamAsync();
                // An empty body returns null and nothing is cached.
                if (stream == null || stream.Length == 0)
                {
                    return null;
                }

                var ms = new MemoryStream();
                await stream.CopyToAsync(ms).ConfigureAwait(false);
                var imageArray = ms?.ToArray();

                if (imageArray == null || imageArray.Length == 0)
                {
                    return null;
                }

                // Only a non-empty download is cached, and it is keyed by id, not by URL.
                SetCache(id, imageArray);

                return imageArray;
            }
            catch (Exception ex)
            {
                MsAppCentreAnalyticsHelper.TrackException(typeof(MonkeyCachePennyBlack), ex);
                return null;
            }
        }
    }
}
