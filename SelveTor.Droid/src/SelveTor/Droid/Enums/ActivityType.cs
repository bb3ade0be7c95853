namespace SelveTor.Droid.Enums
{
    /// <summary>
    /// Records which screen or journey opened the current activity.
    /// </summary>
    public enum ActivityType
    {
        TrackItemActivity, // coming from tracking a item, will need to prompt for login
        ConsumerCollection, //coming from landingPageFragment 
        DownloadApp,
        DeliveryPreferences, //coming from deliveryPreferences
        SignUpEmailConfirmation // coming from the activation e-mail of a registration
    }
}
