using System.Collections.Generic;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.MyAccount.DeliveryPreferenceModels
{
    /// <summary>
    /// All delivery preferences of the account.
    /// </summary>
    public class DeliveryPreferenceTopModel
    {
        [JsonProperty(PropertyName = "deliveryPreferenceModel")]
        public List<DeliveryPreferenceModel> DeliveryPreferenceModel { get; set; }
    }
}
