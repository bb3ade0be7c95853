/*
 * Newtonsoft.Json types for the body of a send-an-item request. PackageRequestModel adds nothing
 * to PackageCommonModel. Recipient and Sender each wrap a SendAnItemAddress, which extends
 * AddressCommonModel with a name and an optional hide flag.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService.SendAnItem
{
    /// <summary>
    /// Model to request for the "Send An Item" API
    /// </summary>
    public class PackageRequestModel : PackageCommonModel
    {
    }

    public class Recipient
    {
        [JsonProperty("address")]
        public SendAnItemAddress Address { get; set; }

        [JsonProperty("phoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty("emailAddress")]
        public string EmailAddress { get; set; }

        [JsonProperty("safePlace")]
        public string SafePlace { get; set; }
    }

    public class SendAnItemAddress : AddressCommonModel
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Nullable, so a null value is written as JSON null under Newtonsoft's default null
        /// handling, while DisplayAddressOnLabel below is a plain bool that always serializes.
        /// </summary>
        [JsonProperty("hideAddress")]
        public bool? HideAddress { get; set; }
    }

    public class Sender
    {
        [JsonProperty("address")]
        public SendAnItemAddress Address { get; set; }

        [JsonProperty("displayAddressOnLabel")]
        public bool DisplayAddressOnLabel { get; set; }
    }
}
