/*
 * Three view visibility states numbered 0 to 2, unlike Android's own visibility constants, so map
 * them rather than cast.
 */
namespace SelveTor.Droid.General
{
    public enum ViewVisibility
    {
        Visible,
        Invisible,
        Gone
    }
}
