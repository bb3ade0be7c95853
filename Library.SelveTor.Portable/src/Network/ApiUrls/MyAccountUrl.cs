/*
 * Builds the user account addresses by appending fixed paths to the SelveTor base, which is read
 * once when the type initialises. Most paths sit under /user/v2.1/account, but the delivery
 * preference list uses /user/v2.1 directly.
 */
namespace Library.SelveTor.Portable.Network.ApiUrls
{
    public class MyAccountUrl : BaseUrl
    {
        private static readonly string baseUrl = GetSelveTorUrl();
        private static readonly string myAccountUrl = "/user/v2.1/account";
        private static readonly string myAccountDeliveryPreferencesUrl = "/user/v2.1";

        public static string GetUserDetails()
        {
            return baseUrl + myAccountUrl + "/details";
        }

        public static string UpdateUserName()
        {
            // Extends the details address, giving .../account/details/name.
            return GetUserDetails() + "/name";
        }
        public static string UpdatePhoneNumbers()
        {
            return GetUserDetails() + "/phone-numbers";
        }

        public static string GetAddresses()
        {
            return baseUrl + myAccountUrl + "/addresses";
        }

        public static string ChangePassword()
        {
            return baseUrl + myAccountUrl + "/change-password";
        }

        public static string DeleteAccount()
        {
            // The account root itself, with no suffix.
            return baseUrl + myAccountUrl;
        }

        public static string DeliveryPreferenceUrl()
        {
            return baseUrl + myAccountUrl + "/deliverypreference";
        }

        public static string DeliveryPreferencesUrl()
        {
            return baseUrl + myAccountDeliveryPreferencesUrl + "/deliverypreferences";
        }

        public static string DeleteDeliveryPreferenceUrl(string ID)
        {
            // For the ID "7" this gives .../account/deliverypreference/7.
            return baseUrl + myAccountUrl + "/deliverypreference/" + ID;
        }
    }
}
