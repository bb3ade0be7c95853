/*
 * Direction in which a shadow view's gradient runs, top-down or bottom-up.
 */
namespace SelveTor.Droid.Enums
{
    public enum ShadowViewGradientDirection
    {
        TopToBottom,
        BottomToTop
    }
}
