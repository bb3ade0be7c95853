/*
 * Safe-place photo upload: raw image bytes plus a metadata block describing the event, device,
 * user and source system.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService
{
    public class TrackingSafePlaceApiModel
    {
        /// <summary>
        /// No JsonProperty, so Newtonsoft writes it under its C# name as a base64 string.
        /// </summary>
        public byte[] ImageBinaryData { get; set; }

        [JsonProperty(PropertyName = "metadata")]
        public Metadata Metadata { get; set; } = new Metadata();
    }

    public class Metadata
    {
        public string EventCode { get; set; } = string.Empty;

        public string GeoLocation { get; set; } = string.Empty;

        public string DeviceID { get; set; } = string.Empty;

        public string UserID { get; set; } = string.Empty;

        /// <summary>
        /// The only non-empty default; the other metadata strings start empty.
        /// </summary>
        public string SafePlaceDescription { get; set; } = "Safe Place";


        public string SourceSystem { get; set; } = string.Empty;
    }
}
