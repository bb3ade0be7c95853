using Android.OS;
using Android.Views;
using Android.Widget;
using Google.AR.Core;
using Google.AR.Core.Exceptions;
using Fragment = AndroidX.Fragment.App.Fragment;
using ArSceneView = SelveTor.Droid.ArImages.SceneForm.Core.ArSceneView;

namespace SelveTor.Droid.ArImages.SceneForm.UX
{
    /// <summary>
    /// A fragment showing an AR scene view with a transformation system fed by the scene's
    /// touches. On resume it makes an AR session with the subclass's configuration, unless the
    /// view already has one; where ARCore is missing the view stays without a session.
    /// </summary>
    public abstract class BaseArFragment : Fragment
    {
        /// <summary>
        /// Told of the configuration a session is given.
        /// </summary>
        public interface OnSessionConfigurationListener
        {
            void OnSessionConfiguration(Session session, Config config);
        }

        private ArSceneView _arSceneView;
        private TransformationSystem _transformationSystem;

        public ArSceneView GetArSceneView()
        {
            return _arSceneView;
        }

        public TransformationSystem GetTransformationSystem()
        {
            return _transformationSystem;
        }

        protected abstract Config GetSessionConfiguration(Session session);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var frameLayout = new FrameLayout(Context);
            _arSceneView = new ArSceneView(Context);
            frameLayout.AddView(_arSceneView);

            _transformationSystem = new TransformationSystem(Resources.DisplayMetrics);
            _arSceneView.Scene.Touch += (sender, e) => _transformationSystem.OnTouch(e.HitTestResult, e.MotionEvent);

            return frameLayout;
        }

        public override void OnResume()
        {
            base.OnResume();

            if (_arSceneView.Session == null)
            {
                InitializeSession();
            }

            _arSceneView.Resume();
        }

        public override void OnPause()
        {
            base.OnPause();
            _arSceneView?.Pause();
        }

        public override void OnDestroy()
        {
            _arSceneView?.Destroy();
            base.OnDestroy();
        }

        private void InitializeSession()
        {
            try
            {
                var session = new Session(RequireContext());
                var config = GetSessionConfiguration(session);
                session.Configure(config);

                // The subclass may have set the session up already while configuring it.
                if (_arSceneView.Session == null)
                {
                    _arSceneView.SetupSession(session);
                }
            }
            catch (UnavailableException)
            {
                // No ARCore here: the scene shows nothing and gets no frames.
            }
        }
    }
}
