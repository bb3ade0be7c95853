/*
 * Detects a two-finger twist and reports how many degrees the line between the fingers turned.
 * Each instance tracks one pair of pointers: CanStart follows move events until that line has
 * turned at least 15 degrees from the starting positions, then OnStart claims both pointers so
 * other gestures leave them alone. While active, UpdateGesture records the turn since the previous
 * move event, and lifting either finger completes the gesture so OnFinish can release both
 * pointers.
 */
using Android.Views;
using Google.AR.Sceneform;
using Google.AR.Sceneform.Math;
using System;

namespace SelveTor.Droid.ArImages.SceneForm.UX
{
    public class TwistGesture : BaseGesture<TwistGesture>
    {
        /// <summary>
        /// Minimum total turn, measured from the start positions, before the twist may start.
        /// </summary>
        private const float slopRotationDegrees = 15f;

        /// <summary>
        /// The pointer that triggered creation; the second one is the other finger picked by the
        /// recognizer.
        /// </summary>
        private readonly int _pointerId1;
        private readonly int _pointerId2;

        private readonly Vector3 _startPosition1;
        private readonly Vector3 _startPosition2;
        /// <summary>
        /// Readonly references updated in place with Set after each move event.
        /// </summary>
        private readonly Vector3 _previousPosition1;
        private readonly Vector3 _previousPosition2;

        /// <summary>
        /// Written only in UpdateGesture; holds the turn between the last two move events, and
        /// reading it does not reset it.
        /// </summary>
        private float _deltaRotationDegrees;

        public TwistGesture(GesturePointersUtility gesturePointersUtility, MotionEvent motionEvent, int pointerId2) : base(gesturePointersUtility)
        {
            _pointerId1 = motionEvent.GetPointerId(motionEvent.ActionIndex);
            _pointerId2 = pointerId2;
            _startPosition1 = GesturePointersUtility.MotionEventToPosition(motionEvent, _pointerId1);
            _startPosition2 = GesturePointersUtility.MotionEventToPosition(motionEvent, pointerId2);
            _previousPosition1 = new Vector3(_startPosition1);
            _previousPosition2 = new Vector3(_startPosition2);
        }

        /// <summary>
        /// Returns the current change in rotation. This will be the change since the last time this method
        /// was called, or from when the gesture is started if this is the first time querying the
        /// data.
        /// </summary>
        /// <returns>Change in rotation over time in degrees.</returns>
        public float GetDeltaRotationDegrees()
        {
            return _deltaRotationDegrees;
        }

        protected override bool CanStart(HitTestResult hitTestResult, MotionEvent motionEvent)
        {
            // If either of the pointers is owned by any other gesture, cancel the gesture.
            if (gesturePointersUtility.IsPointerIdRetained(_pointerId1) || gesturePointersUtility.IsPointerIdRetained(_pointerId2))
            {
                Cancel();
                return false;
            }

            var pointerId = motionEvent.GetPointerId(motionEvent.ActionIndex);

            // If a finger lifts or the whole gesture cancels, end the gesture.
            var action = motionEvent.ActionMasked;
            switch (action)
            {
                case MotionEventActions.Cancel:
                    Cancel();
                    return false;

                case MotionEventActions.Up:
                case MotionEventActions.PointerUp:
                    // A lifted finger that is not part of this pair is ignored.
                    if (pointerId == _pointerId1 || pointerId == _pointerId2)
                    {
                        Cancel();
                    }
                    return false;

                case MotionEventActions.Move:
                    break;

                default:
                    return false;
            }

            // Continue to accumulate distance until a movement is detected that breaks the
            // slop requirement.
            var currentPosition1 = GesturePointersUtility.MotionEventToPosition(motionEvent, _pointerId1);
            var currentPosition2 = GesturePointersUtility.MotionEventToPosition(motionEvent, _pointerId2);
            var deltaPosition1 = Vector3.Subtract(currentPosition1, _previousPosition1);
            var deltaPosition2 = Vector3.Subtract(currentPosition2, _previousPosition2);

            _previousPosition1.Set(currentPosition1);
            _previousPosition2.Set(currentPosition2);

            // Both fingers must move in the same event; if either stood still, this event cannot
            // start the twist.
            if (Vector3.Equals(deltaPosition1, Vector3.Zero()) || Vector3.Equals(deltaPosition2, Vector3.Zero()))
            {
                return false;
            }

            // Break slop requirement when a large enough rotation is detected.
            if (Math.Abs(CalculateDeltaRotation(
                currentPosition1, currentPosition2, _startPosition1, _startPosition2)) < slopRotationDegrees)
            {
                return false;
            }

            return true;
        }

        protected override void OnStart(HitTestResult hitTestResult, MotionEvent motionEvent)
        {
            // Claimed pointers make other twists cancel in CanStart and are skipped by the
            // recognizer.
            gesturePointersUtility.RetainPointerId(_pointerId1);
            gesturePointersUtility.RetainPointerId(_pointerId2);
        }

        protected override bool UpdateGesture(HitTestResult hitTestResult, MotionEvent motionEvent)
        {
            var pointerId = motionEvent.GetPointerId(motionEvent.ActionIndex);

            var action = motionEvent.ActionMasked;
            switch (action)
            {
                case MotionEventActions.Cancel:
                    Cancel();
                    return false;

                case MotionEventActions.Up:
                case MotionEventActions.PointerUp:
                    if (pointerId == _pointerId1 || pointerId == _pointerId2)
                    {
                        // Once active, lifting a finger of the pair completes the gesture instead
                        // of cancelling it.
                        Complete();
                    }
                    return false;

                case MotionEventActions.Move:
                    break;

                default:
                    return false;
            }

            var currentPosition1 = GesturePointersUtility.MotionEventToPosition(motionEvent, _pointerId1);
            var currentPosition2 = GesturePointersUtility.MotionEventToPosition(motionEvent, _pointerId2);
            // Measured against the previous event, so each update yields one small step.
            _deltaRotationDegrees = CalculateDeltaRotation(currentPosition1, currentPosition2, _previousPosition1, _previousPosition2);
            _previousPosition1.Set(currentPosition1);
            _previousPosition2.Set(currentPosition2);
            return true;
        }

        protected override void OnCancel() {}

        protected override void OnFinish()
        {
            gesturePointersUtility.ReleasePointerId(_pointerId1);
            gesturePointersUtility.ReleasePointerId(_pointerId2);
        }

        protected override TwistGesture GetSelf()
        {
            return this;
        }

        private static float CalculateDeltaRotation(
            Vector3 currentPosition1, Vector3 currentPosition2, Vector3 previousPosition1, Vector3 previousPosition2)
        {
            var currentDirection = Vector3.Subtract(currentPosition1, currentPosition2).Normalized();
            var previousDirection = Vector3.Subtract(previousPosition1, previousPosition2).Normalized();

            // Sign of the 2D cross product: positive when the line turned from +x toward +y,
            // negative the other way, zero when the directions are parallel.
            var crossProductZ = Math.Sign(previousDirection.X * currentDirection.Y - previousDirection.Y * currentDirection.X);
            // Example: previous direction (1,0) and current (0,1) give a cross of 1 and 90
            // degrees; swapping them gives -90.
            var angleDegrees = Vector3.AngleBetweenVectors(currentDirection, previousDirection) * crossProductZ;
            return angleDegrees;
        }
    }
}
