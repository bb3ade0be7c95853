using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// The user's sending history: the shipments bought in the app.
    /// </summary>
    public class MyHistoryModel
    {
        [JsonProperty(PropertyName = "shipments")]
        public List<MyHistoryShipment> Shipments { get; set; } = new List<MyHistoryShipment>();
    }
}
