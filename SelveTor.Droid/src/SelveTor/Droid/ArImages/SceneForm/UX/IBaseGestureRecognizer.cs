using Google.AR.Sceneform;
using Android.Views;

namespace SelveTor.Droid.ArImages.SceneForm.UX
{
    /**
 * Interface for a class that handles gestures on a Node's touch and can then transform its local
 * position, rotation, and scale using a TransformationController.
 */
    public interface IBaseGestureRecognizer
    {
        /// <summary>
        /// Receives the hit-test result for the touched node together with the raw motion event.
        /// </summary>
        void OnTouch(HitTestResult hitTestResult, MotionEvent motionEvent);
    }
}
