using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// List of known senders with their logo addresses. Senders starts empty, so a new instance
    /// can be filled without a null check.
    /// </summary>
    public class SenderLogoMappingModel
    {
        [JsonProperty(PropertyName = "senders")]
        public List<SenderLogoDetails> Senders { get; set; } = new List<SenderLogoDetails>();
    }
}
