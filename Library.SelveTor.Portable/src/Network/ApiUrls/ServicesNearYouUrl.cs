namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class ServicesNearYouUrl : BaseUrl
    {
        private static readonly string baseUrl = $"{GetSelveTorUrl()}/locationfinder/v1/customerServicePoints";
        
        /// <summary>
        /// The coordinates use the invariant culture's number format; type is fixed at 1.
        /// </summary>
        public static string GetUrl(string postcode, double lat, double lng)
        {
            return baseUrl + $"?postcode={postcode}&latitude={lat.ToString(System.Globalization.CultureInfo.InvariantCulture)}&longitude={lng.ToString(System.Globalization.CultureInfo.InvariantCulture)}&type=1";
        }
    }
}
