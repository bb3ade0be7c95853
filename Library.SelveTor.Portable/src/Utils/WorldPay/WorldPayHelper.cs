/*
 * Helps with a hosted payment page. It adds the same return address for every outcome to the
 * payment link, reads the paymentStatus query parameter from the address the page returns to, and
 * turns a parsed status into a message for the user.
 */
using System;
using Library.SelveTor.Portable.Enums;
using System.Web;

namespace Library.SelveTor.Portable.Utils.WorldPay
{
    public class WorldPayHelper
    {
        /// <summary>
        /// The parameters are added with a leading "&amp;", so hostedPaymentUrl is expected to
        /// already contain a query string. Because all five outcomes share one address, only the
        /// query string tells them apart.
        /// </summary>
        public static string GetWorldPayUrl(string hostedPaymentUrl)
        {
            const string dummyUrl = "https://payment-return.example";

            return hostedPaymentUrl + $"&successURL={dummyUrl}" +
                                      $"&pendingURL={dummyUrl}" +
                                      $"&failureURL={dummyUrl}" +
                                      $"&cancelURL={dummyUrl}" +
                                      $"&errorURL={dummyUrl}";
        }

        public static string GetWorldPayStatus(string url)
        {
            // Null or whitespace input gives "". If the parameter is missing, Get returns null,
            // and a relative or malformed url throws from new Uri. For example, a query of
            // "?paymentStatus=REFUSED&x=1" gives "REFUSED".
            return string.IsNullOrWhiteSpace(url) ? string.Empty : HttpUtility.ParseQueryString(new Uri(url).Query).Get("paymentStatus");
        }

        public static string GetWordPayMessage(WorldPayStatusType worldPayStatus)
        {
            // Redirected and sent-for-authorisation statuses share the pending message, and both
            // cancelled statuses share one text. Any other value falls to the default message.
            switch (worldPayStatus)
            {
                case WorldPayStatusType.AUTHORISED:
                    return "Your payment has been authorised and we are now processing it.\nPlease wait a few moments for it to go through.";

                case WorldPayStatusType.SHOPPER_REDIRECTED:
                case WorldPayStatusType.SENT_FOR_AUTHORISATION:
                    return "Payment status: Pending.\nYour payment is being processed.\nYou can proceed to the next page to generate your label.";

                case WorldPayStatusType.REFUSED:
                    return "Your payment has been refused.\nPlease check if you have entered your details correctly and try again.";

                case WorldPayStatusType.CANCELLED:
                case WorldPayStatusType.CUSTOM_CANCELLED:
                    return "Your payment has been cancelled.\nNo charges have been added to your card.";

                case WorldPayStatusType.ERROR:
                    return "Payment status: Error.\nNo charges have been added to your card.";

                default:
                    return "Can't determine the status of your payment.\nNo charges have been added to your card.";
            }
        }
    }
}
