namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// Numbering starts at 1, so the first five run from 1 to 5 and the later ones follow on.
    /// TrackAnItem is another name for LoggedInTrackAnItem.
    /// </summary>
    public enum ShowMeHowItWorksType
    {
        LoggedInTrackAnItem = 1,
        LoggedInSendAnItem,
        LoggedInRedelivery,
        LoggedInProofOfPostage,
        LoggedInDeliveryPreferences,
        SignForParcel,
        CheckInPOBoxNoInterractions,
        ManageMailAccounts,
        ManageMailMult,
        HelpPageCertMult,
        TrackAnItem = LoggedInTrackAnItem
    }
}
