namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// Numbering starts at 1, so these run from 1 to 5.
    /// </summary>
    public enum ShowMeHowItWorksType
    {
        LoggedInTrackAnItem = 1,
        LoggedInSendAnItem,
        LoggedInRedelivery,
        LoggedInProofOfPostage,
        LoggedInDeliveryPreferences,
    }
}
