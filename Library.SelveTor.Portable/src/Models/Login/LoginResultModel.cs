/*
 * Deserializes a token response with the snake_case keys access_token, refresh_token, token_type,
 * expires_in and guid. expires_in stays a string, and any absent key leaves an empty string.
 */
using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.Login
{
    public class LoginResultModel
    {
        [JsonProperty(PropertyName = "access_token")]
        public string AccessToken { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "refresh_token")]
        public string RefreshToken { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "token_type")]
        public string TokenType { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "expires_in")]
        public string ExpiresIn { get; set; } = string.Empty;

        [JsonProperty(PropertyName = "guid")]
        public string Guid { get; set; } = string.Empty;
    }
}
