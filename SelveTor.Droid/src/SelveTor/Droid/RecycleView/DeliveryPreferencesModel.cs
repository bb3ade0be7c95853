using Newtonsoft.Json;

namespace SelveTor.Droid.RecycleView
{
    /// <summary>
    /// One accessibility preference row of the account; the subtype tells which preference it is
    /// (knock louder or more time to answer the door).
    /// </summary>
    public class DeliveryPreferencesModel
    {
        [JsonProperty(PropertyName = "subtype")]
        public string Subtype { get; set; }
    }
}
