/*
 * A clickable text span that runs its stored callback when tapped; with a null callback the tap
 * does nothing.
 */
using System;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;


namespace SelveTor.Droid.General
{
    public class CallbackClickableSpan : ClickableSpan
    {
        private Action callback;
        public CallbackClickableSpan(Action callback)
        {
            this.callback = callback;
        }

        public override void OnClick(View widget)
        {
            callback?.Invoke();
        }
    }
}
