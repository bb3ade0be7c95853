/*
 * Lists ten navigation targets for the More menu, from TrackItem at zero to PrivacyPolicy at nine.
 */
namespace Library.SelveTor.Portable.Enums
{
    public enum MoreNavigationType
    {
        TrackItem,
        BookRedelivery,
        FindPostOffice,
        CustomerServicePoints,
        FindPostcodeAddress,
        GetPrice,
        HelpSupport,
        GiveUsFeedback,
        TermsOfUse,
        PrivacyPolicy
    }
}
