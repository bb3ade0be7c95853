/*
 * Keeps an app-wide set of promotions on a lazily created shared instance. Init replaces the set
 * with a copy of the incoming list and, one promotion at a time, loads banner image bytes through
 * a cache helper for every entry that has an image URL. The getters then serve the stored set,
 * either sorted by position or filtered by set id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Utils.MonkeyCache;

namespace Library.SelveTor.Shared.Promotions
{
    public class PromotionCardManager
    {
        private AppPromotions _appPromotions;
        private static PromotionCardManager instance = null;

        /// <summary>
        /// Yields zero when nothing is loaded, for example after Init with a null argument.
        /// </summary>
        public int promotionCount => _appPromotions?.Promotions?.Count() ?? 0;

        public PromotionCardManager()
        {
            _appPromotions = new AppPromotions { Promotions = new List<Promotion>() };
        }

        public static PromotionCardManager Instance
        {
            get
            {
                if (instance == null)
                {   //if there is no instance available, create new one
                    instance = new PromotionCardManager();
                }

                return instance;
            }
        }

        public async Task Init(AppPromotions appPromotions, HttpClient httpClient)
        {
            // ToList copies only the list, so the items are the caller's own Promotion objects,
            // and setting ImageBytes below changes them as well; a null argument leaves Promotions
            // null.
            _appPromotions = new AppPromotions { Promotions = appPromotions?.Promotions?.ToList() };
            if (_appPromotions.Promotions != null)
            {
                foreach (var item in _appPromotions.Promotions)
                {
                    // Entries with no URL, or whose fetch returns null, keep whatever ImageBytes
                    // they already had.
                    if (!string.IsNullOrWhiteSpace(item.ImageUrl))
                    {
                        var image = await MonkeyCacheRmHostedAppConfig.GetImage(httpClient, item.PromotionId, item.ImageUrl, RmHostedAppImageType.BannerImage);
                        if (image != null)
                        {
                            item.ImageBytes = image;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty list rather than null when nothing is loaded.
        /// </summary>
        public List<Promotion> GetPromotions() => _appPromotions?.Promotions?.OrderBy(x => x.PositionIndex).ToList() ?? new List<Promotion>();

        /// <summary>
        /// Unlike GetPromotions, this returns null when nothing is loaded and keeps stored order
        /// rather than PositionIndex order.
        /// </summary>
        public List<Promotion> GetPromotionsBySetID(int id) => _appPromotions?.Promotions?.Where(x => x.PromotionSetId == id)?.ToList();
    }
}
