using System;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// A sender and its logo. SenderLogo holds the downloaded image and CacheExpiry how long it
    /// may be cached; both are set when the logo is downloaded and kept with the cached copy.
    /// </summary>
    public class SenderLogoDetails
    {
        [JsonProperty(PropertyName = "senderName")]
        public string SenderName { get; set; }

        [JsonProperty(PropertyName = "senderLogoUrl")]
        public string SenderLogoUrl { get; set; }

        public byte[] SenderLogo { get; set; }

        public TimeSpan CacheExpiry { get; set; }
    }
}
