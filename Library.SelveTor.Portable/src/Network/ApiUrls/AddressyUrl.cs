namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class AddressyUrl
    {
        /// <summary>
        /// Reverse geocode endpoint. Returns a postcode with the given coordinates.
        /// </summary>
        private static readonly string baseReversedGeocodeingUrl = $"https://api.addressy.com/Geocoding/UK/ReverseGeocode/v1.10/json3.ws";

        /// <summary>
        /// Geocode endpoint. Returns a coordinate pair with the given postcode.
        /// </summary>
        private static readonly string baseGeocodeingUrl = $"https://api.addressy.com/Geocoding/UK/Geocode/v2.00/json.ws";

        /// <summary>
        /// Returns an Addressy url for an reverse geocode request.
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="lat">latitude</param>
        /// <param name="lng">longitude</param>
        /// <returns></returns>
        public static string GetUrl(string key, double lat, double lng)
        {
            // The key and coordinates are inserted without URL encoding. The coordinates use the
            // invariant culture's number format.
            return $"{baseReversedGeocodeingUrl}?Key={key}&CentrePoint={lat.ToString(System.Globalization.CultureInfo.InvariantCulture)},{lng.ToString(System.Globalization.CultureInfo.InvariantCulture)}";
        }

        /// <summary>
        /// Returns an Addressy url for an geocode request.
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="postcode">postcode</param>
        /// <returns></returns>
        public static string GetUrl(string key, string postcode)
        {
            // The postcode is inserted as is. A space or other reserved character in it is not
            // escaped.
            return $"{baseGeocodeingUrl}?Key={key}&Location={postcode}";
        }
    }
}
