using Google.AR.Sceneform.Math;

namespace SelveTor.Droid.ArImages.SceneForm.UX
{
    /// <summary>
    /// Turns the selected node round its up axis as two fingers twist.
    /// </summary>
    public class RotationController : BaseTransformationController<TwistGesture>
    {
        /// <summary>
        /// Degrees the node turns for each degree the fingers turn.
        /// </summary>
        private const float rotationRateDegrees = 2.5f;

        public RotationController(BaseTransformableNode transformableNode, TwistGestureRecognizer gestureRecognizer)
            : base(transformableNode, gestureRecognizer)
        {
        }

        protected override bool canStartTransformation(TwistGesture gesture)
        {
            return GetTransformableNode().IsSelected();
        }

        protected override void onContinueTransformation(TwistGesture gesture)
        {
            // Fingers turning anticlockwise on screen turn the node anticlockwise seen from above.
            var rotationAmount = -gesture.GetDeltaRotationDegrees() * rotationRateDegrees;
            var rotationDelta = new Quaternion(Vector3.Up(), rotationAmount);
            var node = GetTransformableNode();
            node.LocalRotation = Quaternion.Multiply(node.LocalRotation, rotationDelta);
        }

        protected override void onEndTransformation(TwistGesture gesture) {}
    }
}
