/*
 * Defines token kinds whose implicit values follow declaration order, from None at 0 to
 * AnonStampValidate at 25.
 */
namespace Library.SelveTor.Portable.Enums
{
    /// <summary>
    /// None is 0, so it is the value of an unset field.
    /// </summary>
    public enum AnonTokenType
    {
        None,
        /// <summary>
        /// Tracking is 1 and each later member adds one, so inserting or reordering members changes
        /// every value after it.
        /// </summary>
        Tracking,
        Options,
        Redelivery,
        PennyBlack,
        SenderLogo,
        CustRefTrack,
        StampValidate,
        RedeliveryOptions,
        RefreshAndShareToken,
        ProgressToken,
        Torvevio,
        PennyBlackEDMToken,
        AnonToken,
        SendersLogoToken,
        SendItemDetailsToToken,
        TrackingBasedAnon,
        UiTracking,
        UiRedeliveryOptions,
        UiRedelivery,
        SenderLogos,
        UiStamps,
        AnonDigitalMedia,
        AnonRedeliveryContent,
        AnonRedelivery,
        AnonStampValidate
    }
}
