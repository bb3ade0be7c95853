using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.MyAccount
{
    /// <summary>
    /// Body of the request that changes the account phone numbers.
    /// </summary>
    public class UpdatePhoneNumberRequestModel
    {
        [JsonPropertyName("mobileNumber")]
        public string MobileNumber { get; set; }

        [JsonPropertyName("homeNumber")]
        public string HomeNumber { get; set; }
    }
}
