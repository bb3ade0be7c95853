/*
 * Runs the AR parcel sizer. It builds the screen's views, an ARCore session and a measurable box,
 * then hands itself to ArSizerStateMachine, whose phases are carried out by the IArSizerEvent
 * methods here: showing buttons, changing the instruction text, opening or closing the format
 * pager and switching plane finding on. Per-frame OnUpdate calls watch for changes in camera
 * tracking and in whether the screen-centre ray hits a large enough plane, and they turn each
 * change into a trigger for the machine. The first phase shows the instruction dialog, and its
 * dismissal starts plane detection and registers the update listener. Anchoring locks the box on
 * the hit plane, and Done reports the pager's current parcel format through OnFormatSelected.
 * CreateComponents must run before any lifecycle or input handler, because they use the fields it
 * sets.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.ViewPager.Widget;
using Google.AR.Core;
using Google.AR.Core.Exceptions;
using Google.AR.Sceneform;
using Google.AR.Sceneform.Collision;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.StateMachines.ArSizer;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Ar;
using SelveTor.Droid.ArImages.SceneForm.UX;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using System;
using System.Linq;
using static Google.AR.Core.Plane;
using static SelveTor.Droid.Ar.ArMeasurableBox;

namespace SelveTor.Droid.JourneySendAnItem
{
    public class ArMeasureImplementation : Java.Lang.Object, IArMeasure, Scene.IOnUpdateListener, IArSizerEvent
    {
        /// <summary>
        /// Pixels the hit-test point is raised above the screen centre; the same value is also used
        /// as the top padding of the pager tab labels.
        /// </summary>
        private const int BOX_SCREEN_OFFSET = 10;
        public event EventHandler<ParcelPage> OnFormatSelected;
        private ParcelSizePagerAdapter adapterViewPager;
        private BaseActivity activity;
        private ParcelSizePagerAdapter parcelSizePagerAdapter;
        private ArFragment arFragment;
        private ArSceneView sceneView;
        private ArMeasurableBox arBox;
        private Session session;
        /// <summary>
        /// Whether the box faces are shown; it starts true and is flipped by the faces button.
        /// </summary>
        private bool showFaces = true;
        private LinearLayout ll_control_button;
        private TextviewPrimary tv_control_button_text;
        private Google.Android.Material.Internal.CheckableImageButton anchor_button;
        private Google.Android.Material.Internal.CheckableImageButton faces_button;
        private AppCompatImageButton done_button;
        private ArSizerStateMachine arParcelSizerStateMachine;
        /// <summary>
        /// Values from the previous frame; OnUpdate compares against them so triggers fire only
        /// when tracking or hitting changes.
        /// </summary>
        private bool isTracking = false;
        private bool isHitting = false;
        /// <summary>
        /// Latest plane hit that passed the size test, or null. Anchoring, unanchoring and the
        /// faces toggle all consult it.
        /// </summary>
        private HitResult planeHit = null;
        private ViewPager viewPager;
        /// <summary>
        /// True while the box is locked to the plane; only then does UpdateHitTest look for a face
        /// to cull.
        /// </summary>
        private bool anchored;
        /// <summary>
        /// Box face the camera is looking at while anchored; it is handed to the box each frame and
        /// is null when no face qualifies.
        /// </summary>
        private Node cullFaceNode;
        private Scene scene;
        /// <summary>
        /// Fragment tag that lets ShowInstructionDialog find and replace an earlier instance of the
        /// dialog.
        /// </summary>
        private readonly string TagArMeasureInstruction = "tag_ar_measure_instruction";

        public ArMeasureImplementation(BaseActivity activity, ParcelSizePagerAdapter parcelSizePagerAdapter)
        {
            this.activity = activity;
            this.parcelSizePagerAdapter = parcelSizePagerAdapter;
        }

        public void CreateComponents()
        {
            // The content view must be set before the fragment and views below are looked up.
            activity.SetContentView(Resource.Layout.activity_ar_measure);
            new CustomToolbar(activity,
                    title: StringResource.parcel_sizer);

         new Footer(activity, FooterViewType.PreBooking);
         arFragment = activity.SupportFragmentManager.FindFragmentById(Resource.Id.ar_fragment).JavaCast<ArFragment>();
            sceneView = arFragment.GetArSceneView();
            scene = sceneView.Scene;
            // The session is created with plane finding disabled; OnPlaneDetection switches it on
            // later.
            CreateArSession();

            viewPager = activity.FindViewById<ViewPager>(Resource.Id.view_pager_parcel_format);
            adapterViewPager = parcelSizePagerAdapter;
            viewPager.Adapter = adapterViewPager;
            // The pager starts collapsed at height 0 and is opened by OnSurfaceFound once a
            // surface is hit.
            viewPager.LayoutParameters.Height = 0;

            PagerTabStrip pagerTabStrip = activity.FindViewById<PagerTabStrip>(Resource.Id.pager_title_strip);

            // Pushes each tab title down by BOX_SCREEN_OFFSET pixels.
            for (var i = 0; i < pagerTabStrip.ChildCount; i++)
            {
                if (pagerTabStrip.GetChildAt(i) is TextView child)
                {
                    child.SetPadding(0, BOX_SCREEN_OFFSET, 0, 0);
                }
            }

            pagerTabStrip.SetTabIndicatorColorResource(Resource.Color.grey_1);

            ll_control_button = activity.FindViewById<LinearLayout>(Resource.Id.ll_control_button);
            ll_control_button.SetBackgroundColor(ColorHelper.RedButtonHexDA202A);

            tv_control_button_text = activity.FindViewById<TextviewPrimary>(Resource.Id.tv_control_button_text);

            FontHelper.SetStyle(
                    activity,
                    tv_control_button_text,
                    StringResource.find_a_surface_title,
                    FontSizeType.Size2,
                    FontFaceType.SelveTorBold,
                    ColorHelper.WhiteHexFFFFFF,
                    null,
                    false
                    );


         // The anchor, faces and done buttons start hidden; the state-machine phases decide when
         // each one appears.
         anchor_button = activity.FindViewById<Google.Android.Material.Internal.CheckableImageButton>(Resource.Id.anchor_button);
            anchor_button.Click += AnchorClick;
            anchor_button.Visibility = Android.Views.ViewStates.Gone;

            activity.FindViewById<Button>(Resource.Id.info_button).Click += InfoClick;

            faces_button = activity.FindViewById<Google.Android.Material.Internal.CheckableImageButton>(Resource.Id.faces_button);
            faces_button.Click += FacesButtonClick;
            faces_button.Visibility = Android.Views.ViewStates.Gone;

            done_button = activity.FindViewById<AppCompatImageButton>(Resource.Id.done_button);
            done_button.Visibility = Android.Views.ViewStates.Gone;
            done_button.Click += DoneClick;

            // Touching anywhere in the scene selects the ghost node, so the user can transform it.
            scene.Touch += SceneTouch;

            arBox = new ArMeasurableBox(activity, arFragment, viewPager);

            // Started last because the first phase shows the dialog, and later phases use the
            // views set up above.
            InitStateMachine();
        }

        public void SceneViewResume()
        {
            // Any failure to resume closes the screen with Canceled rather than leaving a broken
            // AR view.
            try
            {
                sceneView?.Resume();
            }
            catch (Exception)
            {
                activity.SetResult(Result.Canceled);
                activity.Finish();
            }
        }

        public void SceneViewPause()
        {
            sceneView?.Pause();
        }

        public void SceneViewDestroy()
        {
         // Hides the loading dialog that DoneClick may have shown, then releases the session,
         // view, box and fragment. Each call is null-safe because setup may have stopped early.
         activity.HideLoadingDialog();
         session?.Close();
            sceneView?.Destroy();
            arBox?.Dispose();
            arFragment?.Dispose();
        }

        private void CreateArSession()
        {
            try
            {
                session = new Session(activity);
                if (session != null)
                {
                    Config sessionConfig = new Config(session);
                    sessionConfig.SetFocusMode(Config.FocusMode.Auto);
                    sessionConfig.SetUpdateMode(Config.UpdateMode.LatestCameraImage);
                    sessionConfig.SetLightEstimationMode(Config.LightEstimationMode.AmbientIntensity);

                    // Planes are not searched yet, so nothing is detected before the instruction
                    // dialog is dismissed.
                    sessionConfig.SetPlaneFindingMode(Config.PlaneFindingMode.Disabled);
                    session.Configure(sessionConfig);
                }

                // The scene view uses this configured session instead of creating its own.
                arFragment.GetArSceneView().SetupSession(session);
            }
            catch (UnavailableArcoreNotInstalledException)
            {
                // Missing ARCore and outdated ARCore each get their own toast. Every failure
                // closes the screen with Canceled.
                Toast.MakeText(activity, "Sorry! Parcel sizer is not supported on this device", ToastLength.Long).Show();
                activity.SetResult(Result.Canceled);
                activity.Finish();
            }
            catch (UnavailableApkTooOldException)
            {
                Toast.MakeText(activity, "Please update ARCore", ToastLength.Long).Show();
                activity.SetResult(Result.Canceled);
                activity.Finish();
            }
            catch (Exception)
            {
                activity.SetResult(Result.Canceled);
                activity.Finish();
            }
        }

        private void InitStateMachine()
        {
            arParcelSizerStateMachine = new ArSizerStateMachine(this);
            arParcelSizerStateMachine.Transition(ArSizerTrigger.Started);
        }

        public void SearchForPlanes()
        {
            arParcelSizerStateMachine.Transition(ArSizerTrigger.PlaneDetection);
        }

        /// <summary>
        /// Called each scene frame once OnPlaneDetection registers the listener. When tracking
        /// starts it fires PlaneFound; when tracking stops it clears the hit and fires
        /// PlaneDetection. While tracking, gaining a hit fires SurfaceHit, and the box follows the
        /// hit on every frame it lasts.
        /// </summary>
        public void OnUpdate(FrameTime p0)
        {
            if (session == null)
            {
                // Without a session there is nothing to read frames from.
                return;
            }

            if (UpdateTracking())
            {
                if (isTracking)
                {
                    arParcelSizerStateMachine.Transition(ArSizerTrigger.PlaneFound);
                }
                else
                {
                    // Clearing isHitting makes the first hit after tracking resumes count as a
                    // change.
                    isHitting = false;
                    arParcelSizerStateMachine.Transition(ArSizerTrigger.PlaneDetection);
                }
            }

            if (isTracking)
            {
                if (UpdateHitTest())
                {
                    // Only gaining a hit fires a trigger; losing one leaves the current phase in
                    // place.
                    if (isHitting)
                    {
                        arParcelSizerStateMachine.Transition(ArSizerTrigger.SurfaceHit);
                    }
                }

                if (isHitting)
                {
                    arBox.UpdateBoxPosition(planeHit, cullFaceNode);
                }
            }
        }

        /// <summary>
        /// Returns true only when the tracking state flipped since the last frame. A null frame
        /// counts as not tracking.
        /// </summary>
        private bool UpdateTracking()
        {
            var wasTracking = isTracking;
            Frame frame = sceneView.ArFrame;
            isTracking = frame != null && frame.Camera.TrackingState == TrackingState.Tracking;
            return isTracking != wasTracking;
        }

        /// <summary>
        /// Hit-tests the current frame at the raised screen centre and keeps the first plane hit
        /// whose pose lies inside the plane polygon and whose extents both exceed 0.5 m. For
        /// example, a 0.6 by 0.4 plane is skipped and a 0.7 by 0.6 plane is taken. Returns true
        /// when hitting changed.
        /// </summary>
        private bool UpdateHitTest()
        {
            Point hitTestPoint = GetScreenCenter();
            // Cleared every frame so a stale hit or face never survives a frame without a match.
            cullFaceNode = null;
            planeHit = null;
            var wasHitting = isHitting;
            isHitting = false;
            Frame frame = sceneView.ArFrame;
            if (frame != null)
            {
                foreach (var hit in frame.HitTest(hitTestPoint.X, hitTestPoint.Y))
                {
                    var trackable = hit.Trackable;
                    if (trackable is Plane plane && plane.IsPoseInPolygon(hit.HitPose))
                    {
                        if (plane.ExtentX > .5f && plane.ExtentZ > .5f)
                        {
                            isHitting = true;
                            planeHit = hit;
                            break;
                        }
                    }
                }

                // While anchored, a Sceneform ray from the camera along its forward direction
                // picks the box face in view. A top face is always taken; a side face is taken
                // only when its world Z is greater than that of the ghost node.
                if (anchored)
                {
                    var box = sceneView.Scene.Camera;
                    var ray = new Ray(box.WorldPosition, box.Forward);
                    HitTestResult result = sceneView.Scene.HitTest(ray);

                    if (result.Node != null)
                    {
                        var testNode = result.Node;
                        // Faces are matched by the upper-cased FacePosition name, for example TOP
                        // for FacePosition.Top.
                        if (testNode.Name == FacePosition.Top.ToString().ToUpper())
                        {
                            cullFaceNode = testNode;
                        }
                        else if (testNode.Name == FacePosition.Left.ToString().ToUpper() ||
                            testNode.Name == FacePosition.Right.ToString().ToUpper() ||
                            testNode.Name == FacePosition.Front.ToString().ToUpper() ||
                            testNode.Name == FacePosition.Back.ToString().ToUpper())
                        {
                            var node = (TransformableNode)sceneView.Scene.Children.FirstOrDefault(a => a.Name == "ghost");
                            if (node != null)
                            {
                                if (testNode.WorldPosition.Z > node.WorldPosition.Z)
                                {
                                    cullFaceNode = testNode;
                                }
                            }
                        }
                    }
                }
            }

            return wasHitting != isHitting;
        }

        private Point GetScreenCenter()
        {
            // Example: on a 1080 by 1920 view this gives (540, 950), which is 10 pixels above the
            // true centre.
            return new Point(sceneView.Width / 2, sceneView.Height / 2 - BOX_SCREEN_OFFSET);
        }

        private void ShowInstructionDialog()
        {
            ArMeasureInstructionDialog dialog = ArMeasureInstructionDialog.NewInstance(null);
            dialog.OnDismissed += InstructionDialog_OnDismissed;
            // Any earlier dialog with the same tag is removed in the same transaction, so only one
            // is shown.
            var ft = activity.SupportFragmentManager.BeginTransaction();
            AndroidX.Fragment.App.Fragment prev = activity.SupportFragmentManager.FindFragmentByTag(TagArMeasureInstruction);

            if (prev != null)
            {
                ft.Remove(prev);
            }
            ft.Add(dialog, TagArMeasureInstruction);
            // Allowing state loss lets the dialog be added even after the activity has saved its
            // state.
            ft.CommitAllowingStateLoss();
        }

        private void InstructionDialog_OnDismissed(object sender, EventArgs e)
        {
            // Dismissal fires PlaneDetection, both for the first dialog and for one opened from
            // the info button.
            SearchForPlanes();
        }

        private void InfoClick(object sender, EventArgs e)
        {
            ShowInstructionDialog();
        }

        private void DoneClick(object sender, EventArgs e)
        {
         activity.ShowLoadingDialog();
            // Frame updates and touch handling stop before the format is reported, so the box no
            // longer moves; SceneViewDestroy later hides the loading dialog.
            scene.RemoveOnUpdateListener(this);
            scene.Touch -= SceneTouch;

            // The selected format is whichever page the pager is currently showing.
            ParcelPage parcel = ((ParcelSizePagerAdapter)viewPager.Adapter).parcelCatalog.GetItem(viewPager.CurrentItem);

            OnFormatSelected?.Invoke(this, parcel);
            MsAppCentreAnalyticsHelper.TrackEvent(GetType(), "AR Sizer - Finishing Journey");
        }

        private void SceneTouch(object sender, Scene.TouchEventArgs e)
        {
            // The box model is found as the scene child named ghost; nothing happens if there is
            // none.
            var node = (TransformableNode)sceneView.Scene.Children.FirstOrDefault(a => a.Name == "ghost");
            if (node != null)
            {
                node.Select();
            }
        }

        private void AnchorClick(object sender, EventArgs e)
        {
            // Unlocking returns to the phase that matches current conditions: SurfaceHit with a
            // plane hit, PlaneFound when tracking without one, and PlaneDetection when tracking is
            // lost.
            if (anchored)
            {
                anchor_button.SetImageResource(Resource.Drawable.lock_open);
                arBox.UnAnchorBox();
                done_button.Visibility = Android.Views.ViewStates.Gone;
                if (isTracking)
                {
                    if (planeHit != null)
                    {
                        arParcelSizerStateMachine.Transition(ArSizerTrigger.SurfaceHit);
                    }
                    else
                    {
                        arParcelSizerStateMachine.Transition(ArSizerTrigger.PlaneFound);
                    }
                }
                else
                {
                    arParcelSizerStateMachine.Transition(ArSizerTrigger.PlaneDetection);
                }

                anchored = false;
            }
            else
            {
                // Locking needs tracking and a current plane hit; otherwise the tap only records
                // the analytics event.
                if (isTracking && planeHit != null)
                {
                    anchor_button.SetImageResource(Resource.Drawable.lock_closed);
                    arParcelSizerStateMachine.Transition(ArSizerTrigger.BoxAnchored);
                    anchored = true;
                }
                MsAppCentreAnalyticsHelper.TrackEvent(GetType(), "AR Sizer - Padlock tapped");
            }
        }

        private void FacesButtonClick(object sender, EventArgs e)
        {
            // Ignored unless the camera is tracking with a plane hit; each accepted tap flips both
            // the faces and the icon.
            if (isTracking && planeHit != null)
            {
                if (showFaces)
                {
                    faces_button.SetImageResource(Resource.Drawable.ic_face_disabled);
                    arBox.DisableFaces();
                    showFaces = false;
                }
                else
                {
                    faces_button.SetImageResource(Resource.Drawable.ic_face_enabled);
                    arBox.EnableFaces();
                    showFaces = true;
                }
            }
        }

        void IArSizerEvent.OnStarted()
        {
            // The first phase only shows instructions; plane search begins when the dialog is
            // dismissed.
            ShowInstructionDialog();
        }

        void IArSizerEvent.OnPlaneDetection()
        {
            if (session == null)
            {
                return;
            }
            // Removing the listener before adding it keeps it registered once when this phase is
            // entered again.
            sceneView.Scene.RemoveOnUpdateListener(this);
            sceneView.Scene.AddOnUpdateListener(this);
            Config sessionConfig = session.Config;
            // Resets to an unanchored box with every action button hidden and the lock icon open.
            arBox?.UnAnchorBox();
            anchored = false;
            done_button.Visibility = Android.Views.ViewStates.Gone;
            anchor_button.Visibility = Android.Views.ViewStates.Gone;
            faces_button.Visibility = Android.Views.ViewStates.Gone;
            anchor_button.SetImageResource(Resource.Drawable.lock_open);
            // Animates the pager closed over 500 ms, matching the opening animation in
            // OnSurfaceFound.
            var anim = new ResizeAnimation(viewPager, 0, viewPager.LayoutParameters.Height) { Duration = 500 };
            viewPager.StartAnimation(anim);
            done_button.Invalidate();
            anchor_button.Invalidate();
            // Horizontal plane finding is switched on only here, after the instructions.
            sessionConfig.SetPlaneFindingMode(Config.PlaneFindingMode.Horizontal);
            session.Configure(sessionConfig);
            tv_control_button_text.Text = StringResource.finding_planes;
        }

        void IArSizerEvent.OnFindingSurface()
        {
            // Hides the anchor and done buttons while a surface is sought; the faces button keeps
            // its current visibility.
            done_button.Visibility = Android.Views.ViewStates.Gone;
            anchor_button.Visibility = Android.Views.ViewStates.Gone;
            done_button.Invalidate();
            anchor_button.Invalidate();
            tv_control_button_text.Text = StringResource.searching_for_surfaces;
        }

        void IArSizerEvent.OnSurfaceFound()
        {
            tv_control_button_text.Text = StringResource.select_box_size_;
            // Opens the pager to 110 dp only when it is at height 0, so repeated surface hits do
            // not restart the animation.
            if (viewPager.LayoutParameters.Height == 0)
            {
                var anim = new ResizeAnimation(viewPager, (int)ConvertionHelper.DensityToPixels(activity, 110), 0) { Duration = 500 };
                viewPager.StartAnimation(anim);
            }
            anchor_button.Visibility = Android.Views.ViewStates.Visible;
            faces_button.Visibility = Android.Views.ViewStates.Visible;
        }

        void IArSizerEvent.OnBoxAnchored()
        {
            // Locks the box on the last plane hit, which AnchorClick required to be non-null
            // before firing BoxAnchored.
            arBox.AnchorBox(planeHit);
            done_button.Visibility = Android.Views.ViewStates.Visible;
            tv_control_button_text.Text = StringResource.check_box_size_and_confirm;
        }
   }
}
