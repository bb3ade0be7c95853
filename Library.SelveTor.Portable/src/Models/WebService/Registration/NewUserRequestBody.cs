using Library.SelveTor.Portable.Models.MyAccount;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService.Registration
{
    /// <summary>
    /// Request body for creating a user. MarketingPreferences starts as a new instance, so every
    /// channel is opted in until the user turns it off.
    /// </summary>
    public class NewUserRequestBody
    {
        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        [JsonProperty(PropertyName = "firstName")]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        [JsonProperty(PropertyName = "lastName")]
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the mobile number.
        /// </summary>
        [JsonProperty(PropertyName = "mobileNumber")]
        public string MobileNumber { get; set; }

        /// <summary>
        /// Gets or sets the marketing preferences.
        /// </summary>
        [JsonProperty(PropertyName = "marketingPreferences")]
        public MarketingPreferences MarketingPreferences { get; set; } = new MarketingPreferences();

        /// <summary>
        /// Gets or sets the home address, which becomes the account's primary address.
        /// </summary>
        [JsonProperty(PropertyName = "address")]
        public UserAddressModel Address { get; set; }
    }
}
