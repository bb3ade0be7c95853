/*
 * Lists fifteen footer view kinds; Other, not None or Default, is value zero, so an unset field
 * reads as Other.
 */
namespace Library.SelveTor.Portable.Enums
{
    public enum FooterViewType
    {
        Other,
        Home,
        TrackAnItem,
        SendAnItem,
        FindAnItem,
        More,
        None,
        Main,
        Default,
        Login,
        PreBooking,
        FindLocation,
        Redelivery,
        ActionButtonHome,
        Back
    }
}
