using Library.SelveTor.Portable.Enums;
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.Login
{
    /// <summary>
    /// Maps the anonymous token response, read by both the app's JSON readers (Newtonsoft in the
    /// token request, JsonHelper in the login service), so each field carries its name for both.
    /// Unlike the login result, the lifetime is a number of seconds.
    /// </summary>
    public class AnonLoginResultModel
    {
        [JsonProperty(PropertyName = "access_token")]
        [System.Text.Json.Serialization.JsonPropertyName("access_token")]
        public string AccessToken { get; set; } = string.Empty;

        /// <summary>
        /// Seconds from now until the token expires; zero when the JSON has none.
        /// </summary>
        [JsonProperty(PropertyName = "expires_in")]
        [System.Text.Json.Serialization.JsonPropertyName("expires_in")]
        public long ExpiresIn { get; set; }

        /// <summary>
        /// Not part of the response. The requester sets it to the kind of token it asked for, so
        /// the receiver knows where to store the token. The name is lowercase, as its users write
        /// it.
        /// </summary>
        [JsonIgnore]
        public AnonTokenType anonTokenType { get; set; }
    }
}
