using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Shared.GreenCredentials
{
    /// <summary>
    /// The green credentials file: the content shown for each kind of emission figure.
    /// </summary>
    public class GreenCredentialsJsonModel
    {
        [JsonProperty(PropertyName = "green")]
        public List<GreenCredentialsEmission> Green { get; set; }
    }

    public class GreenCredentialsEmission
    {
        /// <summary>
        /// Matched against GreenCredentialsModel.DataAccuracy.
        /// </summary>
        [JsonProperty(PropertyName = "emission")]
        public string Emission { get; set; }

        [JsonProperty(PropertyName = "content")]
        public GreenCredentialsContent Content { get; set; }
    }

    public class GreenCredentialsContent
    {
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        /// <summary>
        /// Joined for display by GreenCredentialsHelper.GetMessageFormatted.
        /// </summary>
        [JsonProperty(PropertyName = "paragraphs")]
        public List<string> Paragraphs { get; set; }
    }
}
