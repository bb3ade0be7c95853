namespace Library.SelveTor.Portable.Network.ApiUrls
{
    /// <summary>
    /// Service Message (alert message) URL
    /// </summary>
    public class AlertMessageUrl : BaseUrl
    {
        /// <summary>
        /// Base URl
        /// </summary>
        private static readonly string BaseUrl = $"{ApiUrls.BaseUrl.GetGatewayUrl()}/servicemessage/api/v2/servicemessage";

        /// <summary>
        /// Gets the alert message URL.
        /// </summary>
        /// <param name="serviceMessagePageId">The service message page identifier.</param>
        /// <returns></returns>
        public static string GetAlertMessageUrl(int serviceMessagePageId)
        {
          // This static field is set from the gateway URL once, the first time the class is used,
          // so later changes to the gateway URL are not picked up.
          return $"{BaseUrl}?serviceMessagePageId={serviceMessagePageId}";
        }
    }

}
