/*
 * Holds one device's push-notification registration: the device id, the provider id, whether
 * notifications are on, and a network status field. The nested class carries the same three values
 * without the status. In both constructors, firebaseInstanceId is stored as
 * PushNotificationDeviceId.
 */
using Library.SelveTor.Portable.Enums;

namespace Library.SelveTor.Portable.Models.Firebase
{
    public class FireBaseDeviceRegistrationModel
    {
        public FireBaseDeviceRegistrationModel(string firebaseInstanceId, int pushNotificationProviderId, bool isNotificationsEnabled)
        {
            PushNotificationDeviceId = firebaseInstanceId;
            PushNotificationProviderId = pushNotificationProviderId;
            IsNotificationsEnabled = isNotificationsEnabled;
        }

        /// <summary>
        /// Leaves the id null, the provider 0 and notifications off until the properties are set.
        /// </summary>
        public FireBaseDeviceRegistrationModel()
        {

        }

        public string PushNotificationDeviceId { get; set; }
        public int PushNotificationProviderId { get; set; }
        public bool IsNotificationsEnabled { get; set; }
        /// <summary>
        /// This is a public field that neither constructor sets, so it keeps the enum's default
        /// value until a caller assigns it.
        /// </summary>
        public HttpStatusCodeType NetworkErrorStatus;

        public class FireBaseDeviceRegistrationJson
        {
            public string PushNotificationDeviceId { get; set; }
            public int PushNotificationProviderId { get; set; }
            public bool IsNotificationsEnabled { get; set; }

            public FireBaseDeviceRegistrationJson(string firebaseInstanceId, int pushNotificationProviderId, bool isNotificationsEnabled)
            {
                PushNotificationDeviceId = firebaseInstanceId;
                PushNotificationProviderId = pushNotificationProviderId;
                IsNotificationsEnabled = isNotificationsEnabled;
            }
        }
    }
}
