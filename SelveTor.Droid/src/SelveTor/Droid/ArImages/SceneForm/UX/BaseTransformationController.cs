using Google.AR.Sceneform;

namespace SelveTor.Droid.ArImages.SceneForm.UX
{
    /// <summary>
    /// Changes a node's position, rotation or scale with the gestures of one recognizer. A gesture
    /// is taken on when it starts while the controller is enabled and canStartTransformation
    /// agrees; its updates and its end then go to the subclass.
    /// </summary>
    public abstract class BaseTransformationController<T> : Java.Lang.Object, IBaseTransformationController, Node.IOnUpdateListener
        where T : BaseGesture<T>
    {
        private readonly BaseTransformableNode _transformableNode;
        private readonly BaseGestureRecognizer<T> _gestureRecognizer;

        private T _activeGesture;
        private bool _enabled;

        protected BaseTransformationController(BaseTransformableNode transformableNode, BaseGestureRecognizer<T> gestureRecognizer)
        {
            _transformableNode = transformableNode;
            _gestureRecognizer = gestureRecognizer;

            _transformableNode.AddOnUpdateListener(this);
            // _enabled starts false, so this call does subscribe; the early return in SetEnabled
            // is not taken.
            SetEnabled(true);
        }

        public bool IsEnabled()
        {
            return _enabled;
        }

        public void SetEnabled(bool enabled)
        {
            // Repeat calls do nothing, so the handler is never added twice.
            if (_enabled == enabled)
            {
                return;
            }

            _enabled = enabled;

            if (enabled)
            {
                _gestureRecognizer.GestureStarted += OnGestureStarted;
            }
            else
            {
                _gestureRecognizer.GestureStarted -= OnGestureStarted;
                // Disabling lets go of the active gesture without calling onEndTransformation.
                EndActiveGesture();
            }
        }

        public T GetActiveGesture()
        {
            return _activeGesture;
        }

        public BaseTransformableNode GetTransformableNode()
        {
            return _transformableNode;
        }

        public virtual bool IsTransforming()
        {
            return _activeGesture != null;
        }

        /// <summary>
        /// Nothing is done per frame at this level.
        /// </summary>
        public virtual void OnUpdated(Node node, FrameTime frameTime)
        {
        }

        protected abstract bool canStartTransformation(T gesture);

        protected abstract void onContinueTransformation(T gesture);

        protected abstract void onEndTransformation(T gesture);

        private void OnGestureStarted(object sender, T gesture)
        {
            // One gesture at a time; the node must still be in a scene.
            if (_activeGesture != null || _transformableNode.Scene == null || !canStartTransformation(gesture))
            {
                return;
            }

            _activeGesture = gesture;
            gesture.Updated += OnGestureUpdated;
            gesture.Finished += OnGestureFinished;
            // The first step goes to the subclass at once, on the event that started the gesture.
            onContinueTransformation(gesture);
        }

        private void OnGestureUpdated(object sender, T gesture)
        {
            onContinueTransformation(gesture);
        }

        private void OnGestureFinished(object sender, T gesture)
        {
            // The subclass sees the end before the gesture is let go, so GetActiveGesture still
            // returns it there.
            onEndTransformation(gesture);
            EndActiveGesture();
        }

        /// <summary>
        /// Unhooks the gesture so its later events no longer reach this controller. It does nothing
        /// when no gesture is active.
        /// </summary>
        private void EndActiveGesture()
        {
            if (_activeGesture == null)
            {
                return;
            }

            _activeGesture.Updated -= OnGestureUpdated;
            _activeGesture.Finished -= OnGestureFinished;
            _activeGesture = null;
        }
    }
}
