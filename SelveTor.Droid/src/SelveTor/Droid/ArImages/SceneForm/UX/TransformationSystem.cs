using System.Collections.Generic;
using Android.Util;
using Android.Views;
using Google.AR.Sceneform;

namespace SelveTor.Droid.ArImages.SceneForm.UX
{
    /// <summary>
    /// The gesture recognizers of a scene and the node the user has selected. Every touch on the
    /// scene goes to all recognizers; the selected node's controllers act on what they make.
    /// </summary>
    public class TransformationSystem
    {
        private readonly GesturePointersUtility _gesturePointersUtility;
        private readonly DragGestureRecognizer _dragRecognizer;
        private readonly TwistGestureRecognizer _twistRecognizer;
        private readonly PinchGestureRecognizer _pinchRecognizer;
        private readonly List<IBaseGestureRecognizer> _recognizers = new List<IBaseGestureRecognizer>();

        private BaseTransformableNode _selectedNode;

        public TransformationSystem(DisplayMetrics displayMetrics)
        {
            _gesturePointersUtility = new GesturePointersUtility(displayMetrics);

            _dragRecognizer = new DragGestureRecognizer(_gesturePointersUtility);
            _recognizers.Add(_dragRecognizer);

            _twistRecognizer = new TwistGestureRecognizer(_gesturePointersUtility);
            _recognizers.Add(_twistRecognizer);

            _pinchRecognizer = new PinchGestureRecognizer(_gesturePointersUtility);
            _recognizers.Add(_pinchRecognizer);
        }

        public DragGestureRecognizer GetDragRecognizer()
        {
            return _dragRecognizer;
        }

        public TwistGestureRecognizer GetTwistRecognizer()
        {
            return _twistRecognizer;
        }

        public PinchGestureRecognizer GetPinchRecognizer()
        {
            return _pinchRecognizer;
        }

        public BaseTransformableNode GetSelectedNode()
        {
            return _selectedNode;
        }

        /// <summary>
        /// Selects the node, or clears the selection with null. Refused while the selected node is
        /// still being transformed.
        /// </summary>
        public bool SelectNode(BaseTransformableNode node)
        {
            if (_selectedNode == node)
            {
                return true;
            }

            if (_selectedNode != null && _selectedNode.IsTransforming())
            {
                return false;
            }

            _selectedNode = node;
            return true;
        }

        public void OnTouch(HitTestResult hitTestResult, MotionEvent motionEvent)
        {
            foreach (var recognizer in _recognizers)
            {
                recognizer.OnTouch(hitTestResult, motionEvent);
            }
        }
    }
}
