using System.Text.Json.Serialization;

namespace Library.SelveTor.Portable.Models.RmAppGateway
{
    /// <summary>
    /// Body sent when registering a device for push notifications; the names are sent unchanged, in
    /// PascalCase.
    /// </summary>
    public class RmAppGatewayRegisterDeviceRequestModel
    {
        [JsonPropertyName("PushNotificationDeviceId")]
        public string PushNotificationDeviceId { get; set; } //Device ID returned by Xamarin MC SDK is null on Android, also this is a property in the request interface and may need to be populated

        [JsonPropertyName("PushNotificationProviderId")]
        public int PushNotificationProviderId { get; set; }

        [JsonPropertyName("IsNotificationsEnabled")]
        public bool IsNotificationsEnabled { get; set; }

        [JsonPropertyName("InstallationId")]
        public string InstallationId { get; set; }

        [JsonPropertyName("AzureRegisterDeviceHttpMethod")]
        public string AzureRegisterDeviceHttpMethod { get; set; }

        [JsonPropertyName("ApplicationVersion")]
        public string ApplicationVersion { get; set; }

        /// <summary>
        /// Result of making a PATCH request (parameterless constructor)
        /// </summary>
        [JsonPropertyName("HttpStatusCode")]
        public int? HttpStatusCode { get; set; }

        /// <summary>
        /// Result of making a PATCH request (parameterless constructor)
        /// </summary>
        [JsonPropertyName("ResponseString")]
        public string ResponseString { get; set; }

        /// <summary>
        /// Used by System.Text.Json when deserialising; the constructor with parameters is for
        /// building the model in code.
        /// </summary>
        [JsonConstructor]
        public RmAppGatewayRegisterDeviceRequestModel() { }

        /// <summary>
        /// Copies each argument to the property of the same name without validation, so nulls pass
        /// through.
        /// </summary>
        public RmAppGatewayRegisterDeviceRequestModel(
            string pushNotificationDeviceId,
            int pushNotificationProviderId,
            bool isNotificationsEnabled,
            string installationId,
            //Used to determine the Azure registration method 
            string azureRegisterDeviceHttpMethod,
            string applicationVersion,
            //Result of making a PATCH request (parameterless constructor)
            int? httpStatusCode,
            //Result of making a PATCH request (parameterless constructor)
            string responseString)
        {
            PushNotificationDeviceId = pushNotificationDeviceId;
            PushNotificationProviderId = pushNotificationProviderId;
            IsNotificationsEnabled = isNotificationsEnabled;
            InstallationId = installationId;
            AzureRegisterDeviceHttpMethod = azureRegisterDeviceHttpMethod;
            ApplicationVersion = applicationVersion;
            HttpStatusCode = httpStatusCode;
            ResponseString = responseString;
        }
    }
}
