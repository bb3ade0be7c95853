/*
 * Keeps the adverts from the app config in the local database and turns them back into cards for
 * display. InitAsync replaces every stored advert with the supported ones from a fresh config,
 * downloading each missing image into the image cache unless the config uses local images.
 * GetAdverts later reads the stored adverts and cached images, joins them by image id, hides
 * export adverts unless delivery preferences are shown, and sorts by position. AdvertCount applies
 * the same filter, so it matches the length of the list GetAdverts returns. One shared instance is
 * reached through Instance.
 */
using Library.SelveTor.Portable.Models.SqlLite;
using Library.SelveTor.Portable.Models.WebService.AppConfig;
using Library.SelveTor.Shared.SqlLite;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Library.SelveTor.Shared.RmAppGateway;

namespace Library.SelveTor.Shared.Adverts
{    
    public class AdvertCardManager
    {
        static AdvertCardManager instance;

        private readonly SqlImageCache imageCacheService = new SqlImageCache();
        private readonly ImageDownloadService imageDownloadService = new ImageDownloadService();
        private readonly SqlAdvert advertService = new SqlAdvert();

        /// <summary>
        /// Returns the caching task itself, so a caller that awaits it sees the store fully
        /// rebuilt.
        /// </summary>
        public Task InitAsync(AppAdverts appAdverts) => CacheAdvertsAsync(appAdverts);

        /// <summary>
        /// An advert with no journey type counts, because only Export adverts are hidden, and only
        /// when the delivery preferences option is off.
        /// </summary>
        public int AdvertCount => advertService.GetAll().Count(x => RmAppGatewayGeneralSettingsManager.Instance.ShowDeliveryPreferencesMenuOption || x.JourneyType != JourneyType.Export);

        private async Task CacheAdvertsAsync(AppAdverts appAdverts)
        {
            // Old adverts are removed first, so adverts dropped from the config vanish; cached
            // images are left in place and reused by id.
            advertService.RemoveAll();
            var deviceSupportValidator = new DeviceValidator();
            // Positions are renumbered from 1 over kept adverts only: server positions 2, 5 and 9,
            // with the card at 5 unsupported, are stored as 1 and 2.
            int sequentialPosition = 1;

            var adverts = appAdverts.Adverts.OrderBy(x => x.Position).ToList();

            foreach (var advert in adverts)
            {
                if (!deviceSupportValidator.IsSupported(advert.Name))
                {
                    continue;
                }

                // With local images nothing is downloaded; the card later names a bundled resource
                // through ImageResourceName.
                if (!appAdverts.UseLocalImages)
                {
                    var isCached = imageCacheService.Get(advert.ImageId) is not null;
                    if (!isCached)
                    {
                        // If the download throws, the exception leaves this method, and only the
                        // adverts added before it remain stored.
                        var fileContent = await imageDownloadService.DownloadAsync(advert.ImageId);
                        imageCacheService.Add(new AdvertImageModel
                        { ResourceId = advert.ImageId, Content = fileContent });
                    }
                }

                var cachedAdvert = new AdvertContentModel
                {
                    Id = advert.Id,
                    Name = advert.Name,
                    Text = advert.Text,
                    TextAlignment = advert.TextAlignment,
                    ButtonAlignment = advert.ButtonAlignment,
                    LogoAlignment = advert.LogoAlignment,
                    AdvertType = advert.AdvertType,
                    ButtonText = advert.ButtonText,
                    JourneyType = advert.JourneyType,
                    Link = advert.Link,
                    Position = sequentialPosition++,
                    ImageId = advert.ImageId,
                    IsOnline = advert.IsOnline,
                    ForegroundColor = advert.ForegroundColor,
                    ImageResourceName = advert.ImageResourceName,
                    UseLocalImageResource = appAdverts.UseLocalImages,
                    GradientColor = advert.GradientColor,
                    GradientPosition = advert.GradientPosition
                };

                advertService.Add(cachedAdvert);
            }
        }

        public List<AdvertCard> GetAdverts()
        {
            List<AdvertCard> adverts = new();
            var cachedAdverts = advertService.GetAll();
            var cachedImages = imageCacheService.GetAll();

            foreach (var cachedAdvert in cachedAdverts)
            {
                // No matching image leaves cachedImage null, giving an image with null id and
                // content, as with local resources.
                var cachedImage = cachedImages.FirstOrDefault(x => x.ResourceId.Equals(cachedAdvert.ImageId));

                adverts.Add(new AdvertCard()
                {
                    Description = cachedAdvert.Text,
                    Image = new AdvertImage()
                    {
                        id = cachedImage?.ResourceId,
                        Content = cachedImage?.Content,
                        IsLocalResource = cachedAdvert.UseLocalImageResource,
                        Name = cachedAdvert.ImageResourceName,
                        GradientColor = cachedAdvert.GradientColor,
                        GradientPosition = cachedAdvert.GradientPosition
                    },
                    Link = cachedAdvert.Link,
                    TextAlignment = cachedAdvert.TextAlignment,
                    ButtonAlignment = cachedAdvert.ButtonAlignment,
                    LogoAlignment = cachedAdvert.LogoAlignment,
                    ButtonText = cachedAdvert.ButtonText,
                    AdvertType = cachedAdvert.AdvertType,
                    JourneyType = cachedAdvert.JourneyType,
                    IsOnline = cachedAdvert.IsOnline,
                    Position = cachedAdvert.Position,
                    ForegroundColor = cachedAdvert.ForegroundColor
                });
            }

            // Same rule as AdvertCount.
            adverts = adverts.Where(x => RmAppGatewayGeneralSettingsManager.Instance.ShowDeliveryPreferencesMenuOption ||
                                         x.JourneyType != JourneyType.Export).ToList();

            // Sorting restores the 1-based order set during caching, whatever order the store
            // returns.
            return adverts.OrderBy(x => x.Position).ToList();
        }

        public static AdvertCardManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AdvertCardManager();
                }
                return instance;
            }
        }
    }
}
