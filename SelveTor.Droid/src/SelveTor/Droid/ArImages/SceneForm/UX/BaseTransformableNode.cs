using System.Collections.Generic;
using System.Linq;
using Google.AR.Sceneform;

namespace SelveTor.Droid.ArImages.SceneForm.UX
{
    /// <summary>
    /// A node the user can select and transform through the controllers added to it.
    /// </summary>
    public abstract class BaseTransformableNode : Node
    {
        private readonly TransformationSystem _transformationSystem;
        private readonly List<IBaseTransformationController> _controllers = new List<IBaseTransformationController>();

        protected BaseTransformableNode(TransformationSystem transformationSystem)
        {
            _transformationSystem = transformationSystem;
        }

        public TransformationSystem GetTransformationSystem()
        {
            return _transformationSystem;
        }

        public bool IsTransforming()
        {
            return _controllers.Any(controller => controller.IsTransforming());
        }

        public bool IsSelected()
        {
            return _transformationSystem.GetSelectedNode() == this;
        }

        /// <summary>
        /// Makes this the selected node; false when another node is still being transformed.
        /// </summary>
        public bool Select()
        {
            return _transformationSystem.SelectNode(this);
        }

        protected void AddTransformationController(IBaseTransformationController controller)
        {
            _controllers.Add(controller);
        }

        public override void SetParent(NodeParent parent)
        {
            base.SetParent(parent);

            // A node taken out of the scene is no longer selected.
            if (parent == null && IsSelected())
            {
                _transformationSystem.SelectNode(null);
            }
        }
    }
}
