namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// The app page a deep link or push notification opens. Unsupported means the link is not
    /// handled and the app opens as usual.
    /// </summary>
    public enum DeepLinkPageType
    {
        Unsupported,
        TrackAnItem,
        ProofOfPostingPushNotification,
        DownloadApp,
        DeliveryPreferences,
        ProofOfPosting,
        SignUpEmailConfirmation
    }
}
