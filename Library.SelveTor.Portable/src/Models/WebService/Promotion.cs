using Library.SelveTor.Portable.Models.WebService.AppConfig;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// One promotion card. Cards of the same set share PromotionSetId and are shown in
    /// PositionIndex order. The button leads to ButtonNavigationUrl when it has one, else to the
    /// journey ButtonJourneyTypeId.
    /// </summary>
    public class Promotion
    {
        [JsonProperty(PropertyName = "promotionId")]
        public int PromotionId { get; set; }

        [JsonProperty(PropertyName = "promotionSetId")]
        public int PromotionSetId { get; set; }

        [JsonProperty(PropertyName = "positionIndex")]
        public int PositionIndex { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "subtitle")]
        public string Subtitle { get; set; }

        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }

        [JsonProperty(PropertyName = "imageUrl")]
        public string ImageUrl { get; set; }

        /// <summary>
        /// Not part of the response: the image downloaded from ImageUrl.
        /// </summary>
        [JsonIgnore]
        public byte[] ImageBytes { get; set; }

        [JsonProperty(PropertyName = "buttonTypeId")]
        public int? ButtonTypeId { get; set; }

        [JsonProperty(PropertyName = "buttonText")]
        public string ButtonText { get; set; }

        [JsonProperty(PropertyName = "buttonNavigationUrl")]
        public string ButtonNavigationUrl { get; set; }

        [JsonProperty(PropertyName = "buttonJourneyTypeId")]
        public JourneyType? ButtonJourneyTypeId { get; set; }
    }
}
