using Google.AR.Sceneform.Math;

namespace SelveTor.Droid.ArImages.SceneForm.UX
{
    /// <summary>
    /// Scales the selected node evenly as two fingers pinch, between 0.75 and 1.75 of its size.
    /// </summary>
    public class ScaleController : BaseTransformationController<PinchGesture>
    {
        private const float minScale = 0.75f;
        private const float maxScale = 1.75f;

        /// <summary>
        /// Change of scale for each inch the fingers open or close.
        /// </summary>
        private const float sensitivity = 0.75f;

        public ScaleController(BaseTransformableNode transformableNode, PinchGestureRecognizer gestureRecognizer)
            : base(transformableNode, gestureRecognizer)
        {
        }

        protected override bool canStartTransformation(PinchGesture gesture)
        {
            return GetTransformableNode().IsSelected();
        }

        protected override void onContinueTransformation(PinchGesture gesture)
        {
            var node = GetTransformableNode();
            var scale = MathHelper.Clamp(node.LocalScale.X + gesture.GetGapDeltaInches() * sensitivity, minScale, maxScale);
            node.LocalScale = new Vector3(scale, scale, scale);
        }

        protected override void onEndTransformation(PinchGesture gesture) {}
    }
}
