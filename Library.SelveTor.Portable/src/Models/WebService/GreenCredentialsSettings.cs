using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// The "greenCredentials" section of the app config.
    /// </summary>
    public class GreenCredentialsSettings
    {
        /// <summary>
        /// False when the key is missing, since a bool cannot stay null.
        /// </summary>
        [JsonProperty(PropertyName = "showTrackAnItemBanner")]
        public bool ShowTrackAnItemBanner { get; set; }

        /// <summary>
        /// Null when the key is missing.
        /// </summary>
        [JsonProperty(PropertyName = "trackAnItemBannerMessages")]
        public List<string> TrackAnItemBannerMessages { get; set; }
    }
}
