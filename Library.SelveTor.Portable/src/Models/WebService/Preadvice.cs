using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// What the sender told about an item before sending it: who the sender is and the address of
    /// the sender's logo.
    /// </summary>
    public class Preadvice
    {
        [JsonProperty(PropertyName = "senderName")]
        public string SenderName { get; set; }

        [JsonProperty(PropertyName = "senderLogo")]
        public string SenderLogo { get; set; }
    }
}
