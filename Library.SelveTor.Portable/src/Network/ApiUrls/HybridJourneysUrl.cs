/*
 * Builds fixed addresses for web pages opened inside the app. Each static method joins a constant
 * base with query parameters. All but the redirection address add mode=app, and ids are inserted
 * as given.
 */
using System;
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class HybridJourneysUrl
    {
        public static string BookCollectionUrl(bool cameraAccess = true)
        {
            var domainUrl = "https://send.selvetor.com/collect/youritems/";
            // bool.ToString gives "True" or "False", and lowering it yields camera=true or
            // camera=false, so false is sent explicitly.
            return domainUrl + "?mode=app&camera=" + cameraAccess.ToString().ToLower();
        }

		public static string CollectionHistoryUrl(string collectionId = null)
		{
			// A null id concatenates as empty, giving collection=&mode=app.
			return "https://send.selvetor.com/payment/find?collection=" + collectionId + "&mode=app";
		}

		public static string SendItemUrl(bool hasCameraSupport)
        {
            var domainUrl = string.Empty;
            domainUrl = "https://send.selvetor.com/";



            // Camera appears only when true; otherwise the parameter is omitted, not set to false.
            if (hasCameraSupport)
            {
                return domainUrl + "?mode=app&camera=true";
            }
            else
            {
                return domainUrl + "?mode=app";
            }
        }

		public static string MyBasketUrl(bool hasCameraSupport)
		{
			string domainUrl = string.Empty;
			domainUrl = "https://send.selvetor.com/basket/";

			if (hasCameraSupport)
			{
				return domainUrl + "?mode=app&camera=true";
			}
			else
			{
				return domainUrl + "?mode=app";
			}
		}

		public static string TransactionHistoryUrl(string transactionId)
        {
            return "https://send.selvetor.com/payment/thankyou?transactionId=" + transactionId + "&mode=app";
        }

        public static string RedirectionMailUrl()
        {
            return "https://www.selvetor.com/personal/receiving-mail/redirection?cid=RD0224_APP_01";
		}
	}
}
