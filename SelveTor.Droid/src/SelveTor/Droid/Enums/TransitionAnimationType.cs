/*
 * Transition animation kinds; None is last, so the default is SlideLeftRight.
 */
namespace SelveTor.Droid.Enums
{
    public enum TransitionAnimationType
    {
        SlideLeftRight,
        SlideUpDown,
        Fade,
        None
    }
}
