using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Google.AR.Core;
using Google.AR.Sceneform;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Torvarel.ViewTypes;
using Library.SelveTor.Shared.ConnectionManager;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.SqlLite;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.JourneyPennyBlack;

namespace SelveTor.Droid.ArImages.Views
{
    /// <summary>
    /// The AR special stamps camera: when the camera finds a special stamp's image, the video that
    /// the app config links to the image is fetched and played. A guest has a number of videos for
    /// each anonymous token before being asked to log in.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ArImageActivity : BaseActivity, Scene.IOnUpdateListener
    {
        /// <summary>
        /// This value is sent as the platform with each video request.
        /// </summary>
        private const int AndroidPlatform = 1;
        /// <summary>
        /// A guest is refused once today's count reaches 3, so the fourth video asks for a login.
        /// </summary>
        private const int GuestVideosPerToken = 3;

        private ArImageFragment arFragment;
        private VideoView videoView;

        public override TorvarelViewType ViewToTrackOnRender => new TorvarelViewTypeScanArSpecialStamps();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_ar_image);

            new CustomToolbar(this, StringResource.ar_special_stamps);
            videoView = FindViewById<VideoView>(Resource.Id.video_view);
            arFragment = SupportFragmentManager.FindFragmentById(Resource.Id.ar_image_fragment).JavaCast<ArImageFragment>();
            // Registering here makes OnUpdate run on every scene update.
            arFragment.GetArSceneView().Scene.AddOnUpdateListener(this);
        }

        public void OnUpdate(FrameTime frameTime)
        {
            var frame = arFragment.GetArSceneView().ArFrame;
            // There is no frame yet, so there is nothing to check.
            if (frame == null)
            {
                return;
            }

            // Only trackables updated in this frame are looked at.
            foreach (AugmentedImage image in frame.GetUpdatedTrackables(Java.Lang.Class.FromType(typeof(AugmentedImage))))
            {
                // An image with no video linked in the app config is left alone.
                if (image.TrackingState == TrackingState.Tracking && PennyBlackManager.Instance.ARStampVideos.TryGetValue(image.Name, out var video))
                {
                    PlayVideoAsync(video.VideoReferenceId);
                }
            }
        }

        /// <summary>
        /// OnUpdate does not wait for this call to finish.
        /// </summary>
        private async void PlayVideoAsync(string videoReferenceId)
        {
            // The guest status is read once, so the limit check, the request and the count all use
            // the same value across the awaits.
            var isGuest = LoginTokenHelper.IsAnonymousUser;
            var countDatabase = await AnonArStampCountDatabase.Instance;
            // The limit is checked before the dialog and the request, so a refused guest makes no
            // network call.
            if (isGuest && await countDatabase.GetTodayCountAsync() >= GuestVideosPerToken)
            {
                ShowLoginRegisterDialog(StringResource.you_reached_your_daily_usage_limit, StringResource.to_get_started_youll_need_to_log_in_to_your_, () => { }, false);
                return;
            }

            ShowLoadingDialog();
            var response = await new ARStampsConnectionManager(isGuest, HttpClientHelper.Instance).GetVideoPathAsync(videoReferenceId, DeviceHelper.GetIdentifier(), AndroidPlatform);
            // The dialog is hidden before success is checked, so it closes on failure too.
            HideLoadingDialog();
            if (!response.IsSuccess)
            {
                TooltipDialog.Show(this, StringResource.oops, response.ErrorMessage);
                return;
            }

            // The count rises only after a successful fetch, so failed fetches do not use up guest
            // views. The PennyBlack anon token's expiry goes with it.
            if (isGuest)
            {
                await countDatabase.IncreaseCountByOneAsync(LoginTokenHelper.GetAnonToken(new KeyChainHelper(), AnonTokenType.PennyBlack).ExpirationTime);
            }
            videoView.SetVideoPath(response.ResponseBody.VideoPath);
            videoView.Start();
        }
    }
}
