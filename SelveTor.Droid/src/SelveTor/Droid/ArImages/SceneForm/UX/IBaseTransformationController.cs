using Google.AR.Sceneform;
using Android.Views;
using Android.Media;
using Android.Content;

namespace SelveTor.Droid.ArImages.SceneForm.UX
{
    /**
* Interface for a class that takes MotionEvents and inerpretates the motions to for rotation,
* translation, or scalingof a node.
*/
    public interface IBaseTransformationController
    {
        /// <summary>
        /// True while a gesture is changing the node's position, rotation or scale.
        /// </summary>
        bool IsTransforming();
    }
}
