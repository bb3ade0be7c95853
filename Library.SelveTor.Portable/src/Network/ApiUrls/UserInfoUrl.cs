namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class UserInfoUrl : BaseUrl
    {
        /// <summary>
        /// Built once, on first use of the type, from the inherited SelveTor base URL.
        /// </summary>
        private static readonly string baseUrl = GetSelveTorUrl() + "/login/v1/userinfo";

        public static string GetUserInfoUrl()
        {
            return baseUrl;
        }
    }
}
