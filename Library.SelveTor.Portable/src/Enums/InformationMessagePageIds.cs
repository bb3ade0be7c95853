/*
 * Lists page ids for information messages, from None at zero up to Home at seven.
 */
namespace Library.SelveTor.Portable.Enums
{
    public enum InformationMessagePageIds
    {
        None,
        TrackYourItem,
        SendAnItem,
        BookARedelivery,
        ServicesNearYou,
        FindAPostcodeOrAddress,
        SendingHistory,
        Home
    }
}
