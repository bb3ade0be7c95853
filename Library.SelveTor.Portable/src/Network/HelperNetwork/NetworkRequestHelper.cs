using System;
using System.Net.Http;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Torvarel.Errors;

namespace Library.SelveTor.Portable.Network.HelperNetwork
{
    /// <summary>
    /// Helper class to handle Network error responses
    /// </summary>
    public class NetworkRequestHelper
    {
        /// <summary>
        /// Gets the proof of posting error message.
        /// </summary>
        /// <param name="httpStatusCode">The HTTP status code.</param>
        /// <param name="errorCode">The error code.</param>
        /// <returns></returns>
        internal static NetworkError GetProofOfPostingErrorMessage(HttpStatusCodeType? httpStatusCode = null, string errorCode = null)
        {
            return TorvarelProofOfPostingError.Network.GetNetworkErrorModel(httpStatusCode, errorCode);
        }

        /// <summary>
        /// Gets the redelivery inflight error message.
        /// </summary>
        /// <param name="httpMethod">The HTTP method.</param>
        /// <param name="errorCode">The error code.</param>
        /// <param name="errorDescription">The error description.</param>
        /// <returns></returns>
        internal static NetworkError GetRedeliveryInflightErrorMessage(HttpMethod httpMethod, string errorCode = null, string errorDescription = null)
        {
            return TorvarelRedeliveryInflightError.Network.GetNetworkErrorModel(httpMethod, errorCode, errorDescription);
        }

        /// <summary>
        /// Gets the send an item error message.
        /// </summary>
        /// <param name="httpStatusCode">The HTTP status code.</param>
        /// <param name="errorCode">The error code.</param>
        /// <returns></returns>
        internal static NetworkError GetSendAnItemErrorMessage(HttpStatusCodeType? httpStatusCode = null, string errorCode = null)
        {
            return TorvarelSendAnItemError.Network.GetNetworkErrorModel(httpStatusCode, errorCode);
        }

        /// <summary>
        /// Gets the login error message.
        /// </summary>
        /// <param name="httpStatusCode">The HTTP status code.</param>
        /// <param name="errorCode">The error code.</param>
        /// <returns></returns>
        public static NetworkError GetLoginMessage(HttpStatusCodeType? httpStatusCode = null, string errorCode = null)
        {
            return TorvarelLoginError.Network.GetNetworkErrorModel(httpStatusCode, errorCode);
        }

        /// <summary>
        /// Gets the postcode anywhere message.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="isCaptureFindWebservice">The is capture find webservice.</param>
        /// <returns></returns>
        internal static NetworkError GetPostcodeAnywhereMessage(string errorCode = null, bool? isCaptureFindWebservice = null)
        {
            return TorvarelAddressFinderError.Network.GetNetworkErrorModel(errorCode, isCaptureFindWebservice);
        }

        /// <summary>
        /// Gets the tracking error message.
        /// </summary>
        /// <param name="httpStatusCode">The HTTP status code.</param>
        /// <param name="errorCode">The error code.</param>
        /// <returns></returns>
        internal static NetworkError GetTrackingErrorMessage(HttpStatusCodeType? httpStatusCode = null, string errorCode = null)
        {
            return TorvarelTrackAnItemError.Network.GetNetworkErrorModel(httpStatusCode, errorCode);
        }

        /// <summary>
        /// Gets HTTP status code error message services near you.
        /// </summary>
        /// <param name="httpStatusCode">The HTTP status code.</param>
        /// <param name="errorCode">The error code.</param>
        /// <returns></returns>
        internal static NetworkError GetHttpCodeErrorMessageServicesNearYou(HttpStatusCodeType? httpStatusCode = null, string errorCode = null)
        {
            return TorvarelServicesNearYouError.Network.GetNetworkErrorModel(httpStatusCode, errorCode);
        }

        /// <summary>
        /// Gets the consumer collections error message.
        /// </summary>
        /// <param name="httpStatusCode">The HTTP status code.</param>
        /// <param name="errorCode">The error code.</param>
        /// <returns></returns>
        internal static NetworkError GetConsumerCollectionsErrorMessage(HttpStatusCodeType? httpStatusCode = null, string errorCode = null)
        {
            return TorvarelConsumerCollectionsError.Network.GetNetworkErrorModel(httpStatusCode, errorCode);
        }

        /// <summary>
        /// Gets the consumer collection orders error message.
        /// </summary>
        /// <param name="httpStatusCode">The HTTP status code.</param>
        /// <param name="errorCode">The error code.</param>
        /// <returns></returns>
        internal static NetworkError GetConsumerCollectionOrdersErrorMessage(HttpStatusCodeType? httpStatusCode = null, string errorCode = null)
        {
            return TorvarelConsumerCollectionOrdersError.Network.GetNetworkErrorModel(httpStatusCode, errorCode);
        }

        /// <summary>
        /// Gets the consumer collection details error message.
        /// </summary>
        /// <param name="httpStatusCode">The HTTP status code.</param>
        /// <param name="errorCode">The error code.</param>
        /// <returns></returns>
        internal static NetworkError GetConsumerCollectionDetailsErrorMessage(HttpStatusCodeType? httpStatusCode = null, string errorCode = null)
        {
            return TorvarelConsumerCollectionsDetailsError.Network.GetNetworkErrorModel(httpStatusCode, errorCode);
        }

        /// <summary>
        /// Gets the address find error message.
        /// </summary>
        internal static NetworkError GetAddressFindMessage(HttpStatusCodeType? httpStatusCode = null, string errorCode = null)
        {
            return TorvarelAddressFindError.Network.GetNetworkErrorModel(httpStatusCode, errorCode);
        }

        /// <summary>
        /// Gets the postie error message.
        /// </summary>
        internal static NetworkError GetPostieErrorMessage(HttpMethod httpMethod, string errorCode = null, string errorMessage = null)
        {
            return TorvarelPostieError.Network.GetNetworkErrorModel(httpMethod, errorCode);
        }

        /// <summary>
        /// Gets the redelivery error message.
        /// </summary>
        internal static NetworkError GetRedeliveryErrorMessage(HttpMethod httpMethod, string errorCode = null, string errorDescription = null)
        {
            return TorvarelRedeliveryError.Network.GetNetworkErrorModel(httpMethod, errorCode, errorDescription);
        }

        /// <summary>
        /// Gets the stamp validate error message.
        /// </summary>
        internal static NetworkError GetStampValidateErrorMessage(HttpStatusCodeType? httpStatusCode = null, string errorCode = null)
        {
            return TorvarelStampValidateError.Network.GetNetworkErrorModel(httpStatusCode, errorCode);
        }

        /// <summary>
        /// Method used to identify if Network Connection Error is due to no connection
        /// </summary>
        /// <param name="exception"></param>
        /// <returns></returns>
        public static bool NetworkNoConnectionError(Exception exception)
        {
            // Detection relies on matching message text from the platform network stacks, so a
            // change in wording on any platform changes the result. A null exception throws here.
            if (string.IsNullOrWhiteSpace(exception.Message)) return false;

            // All the matches are case-insensitive substring searches.
            if (exception.Message.IndexOf("Error: ConnectFailure (Network is unreachable)", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }
            else if (exception.Message.IndexOf("An error occurred while sending the request", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                // A TLS trust failure shares the same generic message but is not a lack of
                // connection, so it is excluded.
                if (exception.InnerException is System.Net.WebException webException && webException.Status == System.Net.WebExceptionStatus.TrustFailure)
                {
                    return false;
                }
                else return true;
            }
            else if (exception.Message.IndexOf("The operation couldn’t be completed. Network is down", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return true;
            }

            return false;
        }
    }
}
