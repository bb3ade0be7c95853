/*
 * Seven card kinds with explicit values 0 to 6, DefaultCard last.
 */
namespace SelveTor.Droid.Enums
{
    public enum HomeVerticalCardType
    {
        Track = 0,
        Send = 1,
        Redelivery = 2,
        ProofOfPosting = 3,
        ViewDeliveryPreference = 4,
        SetDeliveryPreference = 5,
        DefaultCard = 6
    }
}
