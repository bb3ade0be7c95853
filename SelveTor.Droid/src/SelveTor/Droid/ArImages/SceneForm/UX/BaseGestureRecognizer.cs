using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Google.AR.Sceneform;

namespace SelveTor.Droid.ArImages.SceneForm.UX
{
    /// <summary>
    /// Makes candidate gestures of one kind from the scene's touches, passes every touch on to
    /// them and reports each one that starts.
    /// </summary>
    public abstract class BaseGestureRecognizer<T> : IBaseGestureRecognizer where T : BaseGesture<T>
    {
        protected readonly GesturePointersUtility gesturePointersUtility;
        protected readonly List<T> gestures = new List<T>();

        public event EventHandler<T> GestureStarted;

        protected BaseGestureRecognizer(GesturePointersUtility gesturePointersUtility)
        {
            this.gesturePointersUtility = gesturePointersUtility;
        }

        public void OnTouch(HitTestResult hitTestResult, MotionEvent motionEvent)
        {
            // Candidates are made first, so a gesture created by this event also receives it.
            TryCreateGestures(hitTestResult, motionEvent);

            // The loop runs over a copy, so GestureStarted handlers can touch the list without
            // breaking it.
            foreach (var gesture in gestures.ToList())
            {
                gesture.OnTouch(hitTestResult, motionEvent);

                if (gesture.JustStarted())
                {
                    GestureStarted?.Invoke(this, gesture);
                }
            }

            // Finished gestures are dropped only after every gesture has seen the event.
            gestures.RemoveAll(gesture => gesture.HasFinished());
        }

        protected abstract void TryCreateGestures(HitTestResult hitTestResult, MotionEvent motionEvent);
    }
}
