using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.MyAccount
{
    /// <summary>
    /// The account details, returned by the details request and by the name change.
    /// </summary>
    public class UserDetailsResponseModel
    {
        [JsonPropertyName("firstName")]
        public string FirstName { get; set; }

        [JsonPropertyName("lastName")]
        public string LastName { get; set; }

        [JsonPropertyName("email")]
        public string Email { get; set; }

        [JsonPropertyName("mobileNumber")]
        public string MobileNumber { get; set; }

        [JsonPropertyName("homeNumber")]
        public string HomeNumber { get; set; }
    }
}
