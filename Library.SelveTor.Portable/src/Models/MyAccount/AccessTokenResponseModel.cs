/*
 * Wraps the accessToken JSON object, defaulting to an empty instance when the key is missing.
 */
using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.MyAccount
{
    public class AccessTokenResponseModel
    {
        [JsonPropertyName("accessToken")]
        public AccessTokenResultModel accessToken { get; set; } = new AccessTokenResultModel();
    }
}
