/*
 * Moves a selected node across detected AR planes while the user drags it. When a drag begins on
 * the node or one of its children, the node is selected and its forward direction is recorded.
 * Each drag update hit-tests the touch point against the camera frame and stores a target position
 * and an upright rotation from the first hit on an allowed plane. Every frame OnUpdated eases the
 * node toward those targets and clears each one once it is reached. When the drag ends, the parent
 * anchor node is moved to a new anchor at the last hit while the node's world pose is kept, and
 * the targets are reset so the node eases onto the anchor.
 */
using System;
using System.Linq;
using Google.AR.Core;
using Google.AR.Sceneform;
using Google.AR.Sceneform.Math;
using Google.AR.Sceneform.Utilities;

namespace SelveTor.Droid.ArImages.SceneForm.UX
{
    /// <summary>
    /// Controls translation of a BaseTransformableNode via a DragGesture.
    /// The pose of the node is updated to match the hit result on an ArPlane.
    /// </summary>
    public class TranslationController : BaseTransformationController<DragGesture>
    {
        /// <summary>
        /// Multiplies frame time into the easing factor used by UpdatePosition and UpdateRotation.
        /// </summary>
        private const float lerpSpeed = 12f;
        /// <summary>
        /// Distance at or below which the position snaps to its target.
        /// </summary>
        private const float positionLengthThreshold = 0.01f;
        /// <summary>
        /// Absolute quaternion dot product at or above which the rotation snaps to its target.
        /// </summary>
        private const float rotationDotThreshold = 0.99f;

        /// <summary>
        /// Last hit accepted during the drag; onEndTransformation creates the new anchor from it.
        /// </summary>
        private HitResult _lastArHitResult;

        /// <summary>
        /// Target local position; null means no movement is pending, which UpdatePosition and
        /// IsTransforming rely on.
        /// </summary>
        private Vector3 _desiredLocalPosition;

        private Quaternion _desiredLocalRotation;

        /// <summary>
        /// A readonly reference changed in place with Set; holds the node's forward direction in
        /// its parent's space, used to keep its heading.
        /// </summary>
        private readonly Vector3 _initialForwardInLocal = new Vector3();

        /// <summary>
        /// A hit is accepted only when its plane type equals this value.
        /// </summary>
        private Plane.Type _allowedPlaneTypes;

        public TranslationController(BaseTransformableNode transformableNode, DragGestureRecognizer gestureRecognizer)
            : base(transformableNode, gestureRecognizer)
        {
        }

        public void SetAllowedPlaneTypes(Plane.Type allowedPlaneTypes)
        {
            _allowedPlaneTypes = allowedPlaneTypes;
        }

        public Plane.Type GetAllowedPlaneTypes()
        {
            return _allowedPlaneTypes;
        }

        /// <summary>
        /// Position and rotation ease independently, so either may reach its target first.
        /// </summary>
        public override void OnUpdated(Node node, FrameTime frameTime)
        {
            UpdatePosition(frameTime);
            UpdateRotation(frameTime);
        }

        public override bool IsTransforming()
        {
            // Counts as transforming while the gesture runs or while either easing target is still
            // set.
            return base.IsTransforming() || _desiredLocalRotation != null || _desiredLocalPosition != null;
        }

        protected override bool canStartTransformation(DragGesture gesture)
        {
            var node = gesture.GetTargetNode();
            if (node == null)
            {
                return false;
            }

            var transformableNode = GetTransformableNode();
            if (transformableNode == null)
            {
                return false;
            }

            // Drags on unrelated nodes are rejected; a drag on any descendant still moves this
            // node.
            if (node != transformableNode && !node.IsDescendantOf(transformableNode))
            {
                return false;
            }

            if (!transformableNode.IsSelected())
            {
                // If selection is refused, the drag does not start.
                if (!transformableNode.Select())
                {
                    return false;
                }
            }

            // AR objects should only be rotated on their Y axis. Keep track of the current "right"
            // direction, this will be used along with the surface normal to calculate the new
            // rotation.
            var forwardWorld = transformableNode.Forward;
            var parent = transformableNode.Parent;
            if (parent != null)
            {
                // Stored in parent space so it stays valid when the parent moves.
                _initialForwardInLocal.Set(parent.WorldToLocalDirection(forwardWorld));
            }
            else
            {
                _initialForwardInLocal.Set(forwardWorld);
            }

            return true;
        }

        protected override void onContinueTransformation(DragGesture gesture)
        {
            var node = GetTransformableNode();

            if (node == null)
            {
                return;
            }

            var scene = node.Scene;

            if (scene == null)
            {
                return;
            }

            // The cast assumes the scene's view is an ArSceneView; another view type throws
            // InvalidCastException.
            var arFrame = ((ArSceneView)scene.View).ArFrame;

            if (arFrame == null)
            {
                return;
            }

            // Without tracking no hit test is made, so the previous target stays as it was.
            if (arFrame.Camera.TrackingState != TrackingState.Tracking)
            {
                return;
            }

            var position = gesture.GetPosition();

            // ARCore returns hits nearest to the camera first; the loop takes the first one inside
            // its plane's polygon on an allowed type and stops.
            var hitList = arFrame.HitTest(position.X, position.Y).ToList();
            for (var i = 0; i < hitList.Count; i++)
            {
                var hit = hitList[i];
                var trackable = hit.Trackable;
                var hitPose = hit.HitPose;

                // If the tap is on a plane that we don't allow, we don't allow the object
                // to be moved to that plane.
                if (trackable is Plane plane)
                {
                    var planeType = plane.GetType();
                    if (plane.IsPoseInPolygon(hitPose) && _allowedPlaneTypes == planeType)
                    {
                        // The hit pose is in world space; it is converted to parent space just
                        // below when the node has a parent.
                        _desiredLocalPosition = new Vector3(hitPose.Tx(), hitPose.Ty(), hitPose.Tz());
                        _desiredLocalRotation = new Quaternion(hitPose.Qx(), hitPose.Qy(), hitPose.Qz(), hitPose.Qw());

                        var parent = GetTransformableNode().Parent;
                        if ((parent != null) &&
                            (_desiredLocalPosition != null) && (_desiredLocalRotation != null))
                        {
                            _desiredLocalPosition = parent.WorldToLocalPoint(_desiredLocalPosition);
                            // Local rotation is the inverse of the parent's world rotation times
                            // the world rotation.
                            _desiredLocalRotation = Quaternion.Multiply(
                                parent.WorldRotation.Inverted(),
                                Preconditions.CheckNotNull(_desiredLocalRotation) as Quaternion);
                        }

                        // Keeps only the surface tilt of the hit rotation and reapplies the
                        // recorded heading, so the node stays upright on the plane.
                        _desiredLocalRotation = CalculateFinalDesiredLocalRotation(
                            Preconditions.CheckNotNull(_desiredLocalRotation) as Quaternion);
                        _lastArHitResult = hit;
                        break;
                    }
                }
            }
        }

        protected override void onEndTransformation(DragGesture gesture)
        {
            // If the placement position is valid, move the node to that position. Otherwise, return
            // it to it's last valid position.
            var lastArHitResult = _lastArHitResult;
            // A drag that never hit an allowed plane leaves the anchor alone, and the easing
            // targets are not reset.
            if (lastArHitResult == null)
            {
                return;
            }

            // If the last hit's trackable stopped tracking, re-anchoring is skipped but the
            // targets below are still reset.
            if (lastArHitResult.Trackable.TrackingState == TrackingState.Tracking)
            {
                var transformableNode = GetTransformableNode();

                if (transformableNode == null)
                {
                    return;
                }

                // Throws IllegalStateException when the parent is not an AnchorNode; returns null
                // only when there is no node.
                var anchorNode = GetAnchorNodeOrDie();
                if (anchorNode == null)
                {
                    return;
                }

                var oldAnchor = anchorNode.Anchor;

                if (oldAnchor != null)
                {
                    // The old anchor is detached before the new one is created, so ARCore no
                    // longer tracks it.
                    oldAnchor.Detach();
                }

                var anchor = lastArHitResult.CreateAnchor();

                var oldPosition = transformableNode.WorldPosition;
                var oldRotation = transformableNode.WorldRotation;

                // Temporarily set the local rotation of the node with respect to its parent so that the
                // forward direction is correct with respect to the hit normal and camera.
                var worldRotation = oldRotation;
                var localRotation = _desiredLocalRotation;
                if (localRotation != null)
                {
                    transformableNode.LocalRotation = localRotation;
                    worldRotation = transformableNode.WorldRotation;
                }

                // Moving the anchor moves the anchor node and the node with it; the world pose is
                // restored right after, so nothing jumps on screen.
                anchorNode.Anchor = anchor;

                // Restore old rotation and position in world space.
                transformableNode.WorldRotation = worldRotation;

                var forwardWorld = transformableNode.Forward;
                // Recomputes the heading in the anchor node's space from the rotation applied on
                // the new anchor.
                _initialForwardInLocal.Set(anchorNode.WorldToLocalDirection(forwardWorld));

                transformableNode.WorldRotation = oldRotation;
                transformableNode.WorldPosition = oldPosition;
            }

            // Zero in the anchor node's space is the new anchor's position, so UpdatePosition
            // eases the node from its restored world position onto the anchor.
            _desiredLocalPosition = Vector3.Zero();
            // Identity means no tilt relative to the new anchor, combined with the recorded
            // heading.
            _desiredLocalRotation = CalculateFinalDesiredLocalRotation(Quaternion.Identity());
        }

        private AnchorNode GetAnchorNodeOrDie()
        {
            var node = GetTransformableNode();
            if (node == null)
            {
                return null;
            }
            var parent = node.Parent;
            if (!(parent is AnchorNode anchorNode))
            {
                throw new Java.Lang.IllegalStateException("TransformableNode must have an AnchorNode as a parent.");
            }
            return anchorNode;
        }

        private void UpdatePosition(FrameTime frameTime)
        {
            try
            {
                if (GetTransformableNode()?.LocalPosition == null)
                {
                    return;
                }

                var desiredPosition = _desiredLocalPosition;
                if (desiredPosition == null)
                {
                    return;
                }

                var currentPosition = GetTransformableNode().LocalPosition;
                // Example: at 60 frames per second DeltaSeconds is about 0.0167, so tau is about
                // 0.2 and the node covers a fifth of the remaining distance each frame; a frame of
                // 1/12 second or longer gives tau 1 and jumps straight to the target.
                var tau = MathHelper.Clamp(frameTime.DeltaSeconds * lerpSpeed, 0f, 1f);
                currentPosition = Vector3.Lerp(currentPosition, desiredPosition, tau);

                // If the distance is close enough, lock the position and stop the movement.
                var distance = System.Math.Abs(Vector3.Subtract(desiredPosition, currentPosition).Length());
                // Snapping and clearing the target ends the easing, after which IsTransforming can
                // turn false.
                if (distance <= positionLengthThreshold)
                {
                    currentPosition = desiredPosition;
                    _desiredLocalPosition = null;
                }

                GetTransformableNode().LocalPosition = currentPosition;
            }
            catch (ObjectDisposedException) { }
        }

        private void UpdateRotation(FrameTime frameTime)
        {
            try
            {
                if (GetTransformableNode()?.LocalRotation == null)
                {
                    return;
                }

                var desiredRotation = _desiredLocalRotation;
                if (desiredRotation == null)
                {
                    return;
                }

                var currentRotation = GetTransformableNode().LocalRotation;
                var tau = MathHelper.Clamp(frameTime.DeltaSeconds * lerpSpeed, 0f, 1f);
                currentRotation = Quaternion.Slerp(currentRotation, desiredRotation, tau);

                // If the rotation is close enough, lock the rotation and stop the movement.
                var dotProduct = System.Math.Abs(DotQuaternion(currentRotation, desiredRotation));
                // q and -q are the same rotation, so the dot product's absolute value is compared.
                if (dotProduct >= rotationDotThreshold)
                {
                    currentRotation = desiredRotation;
                    _desiredLocalRotation = null;
                }

                GetTransformableNode().LocalRotation = currentRotation;
            }
            catch (ObjectDisposedException) { }
        }

        private Quaternion CalculateFinalDesiredLocalRotation(Quaternion desiredLocalRotation)
        {
            // World up rotated by the hit rotation is the surface normal.
            var directionUp = Quaternion.RotateVector(desiredLocalRotation, Vector3.Up());

            // The shortest rotation from world up to that normal, which holds the tilt alone.
            desiredLocalRotation = Quaternion.RotationBetweenVectors(Vector3.Up(), directionUp);

            // Rotation from the default forward to the recorded heading; multiplying tilt by it
            // applies the heading first and the tilt after.
            var directionRight = Quaternion.RotationBetweenVectors(Vector3.Forward(), _initialForwardInLocal);
            desiredLocalRotation = Quaternion.Multiply(desiredLocalRotation, directionRight);
           
            // Normalized to remove drift from the products.
            return desiredLocalRotation.Normalized();
        }

        /// <summary>
        /// Four-component dot product; it is 1 or -1 for identical unit rotations.
        /// </summary>
        private static float DotQuaternion(Quaternion lhs, Quaternion rhs)
        {
            return lhs.X * rhs.X +
                lhs.Y * rhs.Y +
                lhs.Z * rhs.Z +
                lhs.W * rhs.W;
        }

    }
}
