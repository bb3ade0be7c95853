/*
 * Builds the URLs and request headers for the content-metadata media service, plus a set of fixed
 * web pages. The media endpoints share one base URL, and query values are inserted as given.
 * GetMediaSearch picks its query from the parsed barcode in one of three ways: a 16- or
 * 17-character barcode, any other parsed barcode, or no parser at all. GetHeaders pairs a token
 * and an email under the inherited header names for calls to these URLs.
 */
using System.Collections.Generic;

using Library.SelveTor.Portable.Utils.PennyBlack;

namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class PennyBlackUrl : BaseUrl
    {
        /// <summary>
        /// As a static readonly field, this is evaluated once when the type is first used and then
        /// stays fixed for the life of the process.
        /// </summary>
        private static readonly string BaseUrl = Library.SelveTor.Portable.Network.ApiUrls.BaseUrl.GetSelveTorUrl() + "/content-metadata/v2";

        // get medias for campaign id and platform
        public static string GetMedias(string campaignId, int platform)
        {
            return BaseUrl + $"/medias?campaignId={campaignId}&platform={platform}";
        }

        // search medias for barcode, user and platform
        public static string GetMediaSearch(PBBarcodeParser pBBarcode, string userGuid, string userEmail, int platform)
        {
            // For example, a 16-character barcode skips the campaign, supply chain, item and week
            // fields and sends only userGuid, platform and username. A null Barcode fails both
            // length checks and falls through to the next branch.
            if (pBBarcode != null && (pBBarcode.Barcode?.Length == 17 || pBBarcode.Barcode?.Length == 16))
            {
                return BaseUrl + $"/medias/search?" +
                                $"&userGuid={userGuid}" +
                                $"&platform={platform}" +
                                $"&username={userEmail}";
            }
            if (pBBarcode != null)
            {
                return BaseUrl + $"/medias/search?" +
                                    $"&campaignId={pBBarcode.Campaign}" +
                                    $"&supplyChainId={pBBarcode.SupplyChainID}" +
                                    $"&itemId={pBBarcode.ItemId}" +
                                    $"&weekOfProduction={pBBarcode.WeekOfProduction}" +
                                    $"&userGuid={userGuid}" +
                                    $"&platform={platform}" +
                                    $"&username={userEmail}";
            }

            // With no parser, only the platform and isRecipient are sent, and C# formats the
            // boolean as True.
            return BaseUrl + $"/medias/search?&platform={platform}&isRecipient={true}";
        }

        // get media for media campaignId and platform
        public static string GetMedia(string campaignId, int platformType, string referenceId)
        {
            return $"{BaseUrl}/media?campaignId={campaignId}&platform={platformType}&referenceId={referenceId}";
        }

        // get media map for id and platform
        public static string GetMediaMap(string id, int platform)
        {
            return BaseUrl + $"/medias/{id}/map?platform={platform}";
        }

        // get sunday stamp upgrade url
        public static string GetSundayUpgradeUrl(PBBarcodeParser pBBarcode)
        {
            // pBBarcode must not be null here, because its Barcode is read without a check.
            return "https://send.postal.example/stampupgrade/?mode=app&barcodeId=" + pBBarcode.Barcode;
        }

        // get stamp enhancements url
        public static string GetStampEnhancementUrl()
        {
            return "https://personal.help.postal.example/app/webforms/fee_refund";
        }

        // get postage packaging URL
        public static string GetSelveTorPostagePackagingUrl()
        {
            return "https://shop.postal.example/postage-and-packaging";
        }

        // get shop URL
        public static string GetSelveTorShopUrl()
        {
            return "https://shop.postal.example/postage-and-packaging/barcoded-stamps/?RMApp=1";
        }

        /// <summary>
        /// The header names come from constants inherited from BaseUrl.
        /// </summary>
        public static Dictionary<string, string> GetHeaders(string token, string email)
        {
            var headers = new Dictionary<string, string>
            {
                [HeaderNameXHybridToken] = token,
                [HeaderNameEmailAddress] = email
            };
            return headers;
        }

        public static string GetShopUrl()
        {
            return "https://shop.postal.example/?RMApp=1";
        }
    }
}
