/*
 * Raises app-wide foreground and background events from a single observer that is created on first
 * access and registered with the process lifecycle owner. Callers subscribe to the two events on
 * Instance. The lifecycle calls the two exported methods when the process starts or stops.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Lifecycle;
using Java.Interop;

namespace SelveTor.Droid.Base
{
    public class LifeCycleObserver : Java.Lang.Object, ILifecycleObserver
    {
        public static LifeCycleObserver Instance
        {
            get
            {
                // Creation and registration happen together on first access only, so the observer
                // is added to the lifecycle once.
                if (instance == null)
                {
                    instance = new LifeCycleObserver();
                    ProcessLifecycleOwner.Get().Lifecycle.AddObserver(instance);
                }
                return instance;
            }
        }

        [Lifecycle.Event.OnStop]
        [Export]
        public void OnEnterBackground()
        {
            // The null check skips raising when nothing is subscribed.
            OnAppEntersBackground?.Invoke(this, new EventArgs());
        }

        [Lifecycle.Event.OnStart]
        [Export]
        public void OnEnterForeground()
        {
            OnAppEntersForeground?.Invoke(this, new EventArgs());
        }

        public event EventHandler OnAppEntersBackground;
        public event EventHandler OnAppEntersForeground;

        private static LifeCycleObserver instance;
    }
}
