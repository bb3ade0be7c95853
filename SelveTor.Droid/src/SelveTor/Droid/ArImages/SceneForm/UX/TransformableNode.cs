namespace SelveTor.Droid.ArImages.SceneForm.UX
{
    /// <summary>
    /// A node that can be dragged across planes, twisted round its up axis and pinched to scale.
    /// </summary>
    public class TransformableNode : BaseTransformableNode
    {
        private readonly TranslationController _translationController;
        private readonly RotationController _rotationController;
        private readonly ScaleController _scaleController;

        public TransformableNode(TransformationSystem transformationSystem) : base(transformationSystem)
        {
            // Each controller listens to its recognizer from the shared transformation system and
            // starts enabled through its base constructor.
            _translationController = new TranslationController(this, transformationSystem.GetDragRecognizer());
            AddTransformationController(_translationController);

            _rotationController = new RotationController(this, transformationSystem.GetTwistRecognizer());
            AddTransformationController(_rotationController);

            _scaleController = new ScaleController(this, transformationSystem.GetPinchRecognizer());
            AddTransformationController(_scaleController);
        }

        public TranslationController GetTranslationController()
        {
            return _translationController;
        }

        public RotationController GetRotationController()
        {
            return _rotationController;
        }

        public ScaleController GetScaleController()
        {
            return _scaleController;
        }
    }
}
