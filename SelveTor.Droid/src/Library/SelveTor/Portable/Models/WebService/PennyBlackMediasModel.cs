using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// The videos a sender can add to an item; the list is reordered in place to put the chosen
    /// one first.
    /// </summary>
    public class PennyBlackMediasModel
    {
        [JsonProperty(PropertyName = "medias")]
        public List<Media> Medias { get; set; }
    }

    public class Media
    {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// The video chosen when the sender picked none before.
        /// </summary>
        [JsonProperty(PropertyName = "isDefault")]
        public bool IsDefault { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        /// <summary>
        /// Where the video plays, opened when its thumbnail is tapped.
        /// </summary>
        [JsonProperty(PropertyName = "videoPath")]
        public string VideoPath { get; set; }
    }
}
