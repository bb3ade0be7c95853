using Newtonsoft.Json;

namespace Library.SelveTor.Portable.Models.Azure
{
    /// <summary>
    /// Body sent to create (POST) or update (PUT) the push installation of this device.
    /// </summary>
    public class AzureRegisterDeviceRequestModel
    {
        [JsonProperty(PropertyName = "installationId")]
        public string InstallationId { get; set; }

        /// <summary>
        /// The signed-in user's guid.
        /// </summary>
        [JsonProperty(PropertyName = "userId")]
        public string UserId { get; set; }

        /// <summary>
        /// The messaging token the push service delivers to.
        /// </summary>
        [JsonProperty(PropertyName = "pushChannel")]
        public string PushChannel { get; set; }

        /// <summary>
        /// Sent as its number.
        /// </summary>
        [JsonProperty(PropertyName = "platform")]
        public AzureDevicePlatformType Platform { get; set; }

        public AzureRegisterDeviceRequestModel(string installationId, string userId, string pushChannel, AzureDevicePlatformType platform)
        {
            InstallationId = installationId;
            UserId = userId;
            PushChannel = pushChannel;
            Platform = platform;
        }
    }
}
