/*
 * Hides a LinearLayout once an animation finishes; attach it as that animation's listener.
 */
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

namespace SelveTor.Droid.General;

internal class CollapseNotificationListener : Java.Lang.Object, Animation.IAnimationListener
{
    private readonly LinearLayout _view;

    public CollapseNotificationListener(LinearLayout view)
    {
        _view = view;
    }

    public void OnAnimationEnd(Animation animation)
    {
        _view.Visibility = ViewStates.Gone;
    }

    public void OnAnimationRepeat(Animation animation)
    {
    }

    public void OnAnimationStart(Animation animation)
    {
    }
}
