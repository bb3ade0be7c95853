using System;
using Android.Views;
using Google.AR.Sceneform;

namespace SelveTor.Droid.ArImages.SceneForm.UX
{
    /// <summary>
    /// A gesture made from the touches on a scene. It waits until CanStart allows it, then reports
    /// each update until it is completed or cancelled.
    /// </summary>
    public abstract class BaseGesture<T> where T : BaseGesture<T>
    {
        protected readonly GesturePointersUtility gesturePointersUtility;

        /// <summary>
        /// The node the gesture began on; null when it began on empty space.
        /// </summary>
        protected Node targetNode;

        private bool _hasStarted;
        private bool _justStarted;
        private bool _hasFinished;
        private bool _wasCancelled;

        /// <summary>
        /// Raised on start and on every update after.
        /// </summary>
        public event EventHandler<T> Updated;

        /// <summary>
        /// Raised once, when the gesture is completed or cancelled after it started.
        /// </summary>
        public event EventHandler<T> Finished;

        protected BaseGesture(GesturePointersUtility gesturePointersUtility)
        {
            this.gesturePointersUtility = gesturePointersUtility;
        }

        public bool HasStarted()
        {
            return _hasStarted;
        }

        public bool JustStarted()
        {
            return _justStarted;
        }

        public bool HasFinished()
        {
            return _hasFinished;
        }

        public bool WasCancelled()
        {
            return _wasCancelled;
        }

        public Node GetTargetNode()
        {
            return targetNode;
        }

        public void OnTouch(HitTestResult hitTestResult, MotionEvent motionEvent)
        {
            _justStarted = false;

            if (_hasFinished)
            {
                return;
            }

            if (!_hasStarted)
            {
                if (CanStart(hitTestResult, motionEvent))
                {
                    _hasStarted = true;
                    _justStarted = true;
                    OnStart(hitTestResult, motionEvent);
                    Updated?.Invoke(this, GetSelf());
                }
            }
            else if (UpdateGesture(hitTestResult, motionEvent))
            {
                Updated?.Invoke(this, GetSelf());
            }
        }

        protected void Cancel()
        {
            _wasCancelled = true;
            OnCancel();
            Complete();
        }

        protected void Complete()
        {
            _hasFinished = true;

            // A gesture that never started owns no pointers and has no one to tell.
            if (_hasStarted)
            {
                OnFinish();
                Finished?.Invoke(this, GetSelf());
            }
        }

        protected abstract bool CanStart(HitTestResult hitTestResult, MotionEvent motionEvent);

        protected abstract void OnStart(HitTestResult hitTestResult, MotionEvent motionEvent);

        protected abstract bool UpdateGesture(HitTestResult hitTestResult, MotionEvent motionEvent);

        protected abstract void OnCancel();

        protected abstract void OnFinish();

        protected abstract T GetSelf();
    }
}
