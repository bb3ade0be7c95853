/*
 * Runs an action after a delay on the Android main thread, whatever thread calls it; a null action
 * does nothing when the delay ends.
 */
using System;

namespace Library.SelveTor.Shared.Helper
{
    public static class DelayHelper
    {
        public static void Delay(int delayMilliseconds, Action action)
        {
            Android.OS.Handler handler = new Android.OS.Handler(Android.OS.Looper.MainLooper);
            handler.PostDelayed(() =>
            {
                action?.Invoke();
            }, delayMilliseconds);
        }
    }
}
