using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    /// <summary>
    /// Why an item could not be tracked.
    /// </summary>
    public class ErrorModel
    {
        [JsonProperty(PropertyName = "errorCode")]
        public string ErrorCode { get; set; }
    }
}
