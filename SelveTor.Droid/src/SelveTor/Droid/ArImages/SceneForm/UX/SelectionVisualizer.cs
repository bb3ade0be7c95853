using Google.AR.Sceneform;

namespace SelveTor.Droid.ArImages.SceneForm.UX
{
    /**
 * Interface for a class that manages the visual feedback of a TransformableNode when it's
 * attached, detached, selected or unselected.
 */
    public interface SelectionVisualizer
    {
        /// <summary>
        /// Adds the visual effects that show the node as selected.
        /// </summary>
        void ApplySelectionVisual(BaseTransformableNode node);

        /** Remove visual effects from the node. */
        void RemoveSelectionVisual(BaseTransformableNode node);
    }
}
