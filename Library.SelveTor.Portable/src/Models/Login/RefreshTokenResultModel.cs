/*
 * Deserializes a refresh response. It has the login result's keys except refresh_token, so it
 * yields only the access token, its type, its expiry and the guid.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.Login
{
    public class RefreshTokenResultModel
    {
        [JsonProperty(PropertyName = "access_token")]
        public string AccessToken { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "token_type")]
        public string TokenType { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "expires_in")]
        public string ExpiresIn { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "guid")]
        public string Guid { get; set; } = string.Empty;
    }
}
