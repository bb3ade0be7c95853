using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.WebService.Registration
{
    /// <summary>
    /// Request body that finishes a registration: the token from the confirmed e-mail and the
    /// chosen password.
    /// </summary>
    public class CompleteRegistrationRequestBody
    {
        /// <summary>
        /// Gets or sets the token from the e-mail confirmation.
        /// </summary>
        [JsonProperty(PropertyName = "uuid")]
        public string Uuid { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        [JsonProperty(PropertyName = "password")]
        public string Password { get; set; }
    }
}
