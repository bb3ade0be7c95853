/*
 * Which corners are rounded for an inner shadow: none, top, bottom or all.
 */
namespace SelveTor.Droid.Enums
{
    public enum InnerShadowRoundedCornersType
    {
        None,
        Top,
        Bottom,
        All
    }
}
