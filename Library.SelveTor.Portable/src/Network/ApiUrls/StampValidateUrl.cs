namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class StampValidateUrl : BaseUrl
    {
        private static readonly string stampValidateUrl = "/barcodedstamps/v1/validate";

        public static string GetValidateUrl()
        {
            return GetSelveTorUrl() + stampValidateUrl;
        }

        /// <summary>
        /// Same path on the protected host, for requests that carry the sensor data header.
        /// </summary>
        public static string GetProtectedValidateUrl()
        {
            return GetProtectedSelveTorUrl() + stampValidateUrl;
        }
    }
}
