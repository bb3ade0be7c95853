namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class UserUrl : BaseUrl
    {
        /// <summary>
        /// Sign-up routes sit beside the account routes under the same user API version.
        /// </summary>
        private static readonly string baseUrl = GetSelveTorUrl();
        private static readonly string userUrl = "/user/v2.1/users";

        public static string CreateNewUser()
        {
            return baseUrl + userUrl;
        }

        /// <summary>
        /// The token from the confirmation email is appended unescaped as the last path segment.
        /// </summary>
        public static string VerifyEmail(string emailVerificationToken)
        {
            return baseUrl + userUrl + "/verify-email/" + emailVerificationToken;
        }

        public static string CompleteRegistration()
        {
            return baseUrl + userUrl + "/complete-registration";
        }
    }
}
